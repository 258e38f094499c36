using System;
using System.Windows.Forms;

using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Akce TELDAREL-STOP (tlačítko STOP hlavního okna, jen pro plánovače): ukáže, zda je STOP
    /// aktivní, zašle zprávu přihlášeným uživatelům firmy a STOP spustí nebo ukončí. Spuštění
    /// odpojí uživatele firmy a odebere práva HARM_edit a VP_edit všem kromě plánovačů (server
    /// je zálohuje), ukončení je ze zálohy vrátí.
    /// </summary>
    public partial class frmSTOP : AspeBaseForm
    {
        #region Construct.

        /// <summary>
        /// Konstruktor okna.
        /// </summary>
        public frmSTOP()
        {
            InitializeComponent();
        }

        #endregion

        #region Událost Form load.

        /// <summary>
        /// Událost při načtení okna.
        /// </summary>
        private void frmSTOP_Load(object sender, EventArgs e)
        {
            nactiStav();
        }

        #endregion

        /// <summary>
        /// Zjistí na serveru, zda je STOP aktivní, a podle toho povolí tlačítka.
        /// </summary>
        private void nactiStav()
        {
            bool stop = SdileneObjekty.AspeServer.ZjistiZdaJeTeldarelSTOP();

            lblStav.Text = stop ? StringResourceSA.LoadString("strAktivniSTOP") : "STOP není aktivní.";
            btnSpustitStop.Enabled = !stop;
            btnUkoncitStop.Enabled = stop;
        }

        #region Akce na serveru.

        /// <summary>
        /// Zašle zprávu všem přihlášeným uživatelům firmy.
        /// </summary>
        public void ZasliZpravu(string zprava, int kodFirmy)
        {
            SdileneObjekty.AspeServer.ZasliZpravuTeldarelSTOP(zprava, kodFirmy);
        }

        /// <summary>
        /// Spustí STOP pro firmu.
        /// </summary>
        public void SpustStop(int kodFirmy)
        {
            SdileneObjekty.AspeServer.ProvedAkciTeldarelSTOP(kodFirmy);
        }

        /// <summary>
        /// Ukončí STOP pro firmu.
        /// </summary>
        public void UkonciStop(int kodFirmy)
        {
            SdileneObjekty.AspeServer.VypniAkciTeldarelStop(kodFirmy);
        }

        #endregion

        #region Button.

        /// <summary>
        /// Událost při kliku na tlačítko Odeslat zprávu.
        /// </summary>
        private void btnOdeslatZpravu_Click(object sender, EventArgs e)
        {
            if (tbZprava.Text.Trim().Length == 0)
            {
                return;
            }

            ZasliZpravu(tbZprava.Text, SdileneObjekty.ModulASPESpravce.idFirmy);
            tbZprava.Clear();
        }

        /// <summary>
        /// Událost při kliku na tlačítko Spustit STOP.
        /// </summary>
        private void btnSpustitStop_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Spuštěním STOP budou odpojeni přihlášení uživatelé firmy a práva HARM_edit a VP_edit zůstanou jen plánovačům. Pokračovat?",
                "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            SpustStop(SdileneObjekty.ModulASPESpravce.idFirmy);
            nactiStav();
        }

        /// <summary>
        /// Událost při kliku na tlačítko Ukončit STOP.
        /// </summary>
        private void btnUkoncitStop_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Ukončením STOP budou odpojeni přihlášení uživatelé firmy a práva uživatelů se obnoví ze zálohy. Pokračovat?",
                "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            UkonciStop(SdileneObjekty.ModulASPESpravce.idFirmy);
            nactiStav();
        }

        #endregion
    }
}
