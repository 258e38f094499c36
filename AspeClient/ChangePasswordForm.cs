using System;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient
{
    /// <summary>
    /// Změna hesla přihlášeného uživatele (přihlášení SQL). Hlavní okno ji nabídne po přihlášení,
    /// zaškrtl-li si ji uživatel, nebo je-li heslo starší než nastavení "DaysCnt".
    /// Nové heslo se uloží přes ISecurity.AktualizujLoginUzivatele (s razítkem, které vrátí
    /// VratPrihlasovaciUdajePracovnika) a datum změny přes NastavDatumZmenyHesla.
    /// </summary>
    public partial class ChangePasswordForm : AspeBaseForm
    {
        #region Construct.

        /// <summary>Přihlašovací jméno uživatele.</summary>
        private string _jmeno;

        /// <summary>Heslo, kterým se uživatel přihlásil.</summary>
        private string _heslo;

        /// <summary>
        /// Konstruktor okna.
        /// </summary>
        /// <param name="jmeno">přihlašovací jméno</param>
        /// <param name="heslo">heslo, kterým se uživatel přihlásil</param>
        public ChangePasswordForm(string jmeno, string heslo)
        {
            InitializeComponent();

            _jmeno = jmeno;
            _heslo = heslo;
            tbJmeno.Text = jmeno;
        }

        #endregion

        #region Kontrola hesla.

        /// <summary>
        /// Zkontroluje zadaná hesla: původní heslo musí souhlasit s tím, kterým se uživatel
        /// přihlásil, nové heslo nesmí být prázdné, musí být zadáno dvakrát stejně.
        /// </summary>
        /// <returns>text chyby, nebo null, jsou-li hesla v pořádku</returns>
        public static string ZkontrolujHesla(string heslo, string puvodniHeslo, string noveHeslo, string noveHesloZnovu)
        {
            if ((puvodniHeslo ?? string.Empty).Trim() != (heslo ?? string.Empty).Trim())
            {
                return "Původní heslo není správné.";
            }

            string nove = (noveHeslo ?? string.Empty).Trim();
            if (nove.Length == 0)
            {
                return "Nové heslo nesmí být prázdné.";
            }

            if (nove != (noveHesloZnovu ?? string.Empty).Trim())
            {
                return "Nové heslo a jeho potvrzení se neshodují.";
            }

            return null;
        }

        #endregion

        #region Button.

        /// <summary>
        /// Uloží nové heslo, jsou-li zadaná hesla v pořádku.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string chyba = ZkontrolujHesla(_heslo, tbPuvodniHeslo.Text, tbNoveHeslo.Text, tbNoveHesloZnovu.Text);
            if (chyba != null)
            {
                MessageBox.Show(chyba, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ulozHeslo(tbNoveHeslo.Text.Trim());

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        /// <summary>
        /// Zapíše nové heslo aktuálního uživatele a datum jeho změny.
        /// </summary>
        private void ulozHeslo(string noveHeslo)
        {
            ISecurity security = (ISecurity)SdileneObjekty.ModulASPESpravce;

            string login;
            string heslo;
            byte[] razitko;
            security.VratPrihlasovaciUdajePracovnika(SdileneObjekty.ModulASPESpravce.KodAktualnihoPracovnika, out login, out heslo, out razitko);
            if (string.IsNullOrEmpty(login))
            {
                login = _jmeno;
            }

            security.AktualizujLoginUzivatele(SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele, login, noveHeslo, razitko);
            SdileneObjekty.AspeServer.NastavDatumZmenyHesla(login, DateTime.Now);

            _heslo = noveHeslo;
        }
    }
}
