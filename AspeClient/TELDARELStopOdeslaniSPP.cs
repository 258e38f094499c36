using System;
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Odeslání SPP při TELDAREL-STOP (tlačítko hlavního okna, jen pro plánovače): pro zvolený rok
    /// spustí na serveru export věcného plánu (OdesliSPPTeldarelStop, procedura
    /// USP_TELDAREL_EXPORT_VECNEHO_PLANU pod UID aktuálního uživatele) a ukáže, co vrátil.
    /// </summary>
    public partial class TELDARELStopOdeslaniSPP : AspeBaseForm
    {
        #region Construct.

        /// <summary>
        /// Konstruktor okna: rok je předvyplněn letošní.
        /// </summary>
        public TELDARELStopOdeslaniSPP()
        {
            InitializeComponent();

            nudRok.Value = DateTime.Now.Year;
        }

        #endregion

        /// <summary>
        /// Odešle SPP za daný rok a výsledek ukáže v gridu.
        /// </summary>
        /// <returns>data vrácená serverem, nebo null, nevrátil-li server žádnou tabulku</returns>
        public DataSet OdesliSPP(int rok)
        {
            DataSet spp = SdileneObjekty.AspeServer.OdesliSPPTeldarelStop(rok);

            c1TrueDBGrid1.DataSource = (spp != null) ? spp.Tables[0] : null;

            return spp;
        }

        #region Button.

        /// <summary>
        /// Událost při kliku na tlačítko Odeslat.
        /// </summary>
        private void btnOdeslat_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                if (OdesliSPP((int)nudRok.Value) == null)
                {
                    MessageBox.Show("Server nevrátil žádná data.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
