/*
 * Collects the print options for a report and hands them back as a one-row DataTable. The
 * constructor builds the designer controls, sets the header panel caption from the firm's role
 * when not hosted in a designer, and then calls Nastav to set the print type and show the report
 * number. DejParametry is the entry point for callers: each call reads the current checkbox and
 * radio button states through NaplnTabulku. PovolTisk and TextChyby complete the parameter
 * interface.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeServer;
using AspeClient.Tools;
using AspeClient.ZalozkaVolitelne;
using AspeSdilene;

namespace AspeClient.zalozkaParametry
{
  /// <summary>
  /// Zprava souhrnne o pradaci ckum a investorovi
  /// </summary>
  public partial class ucSdruzeniCelkoveCerpani : System.Windows.Forms.UserControl, SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// Hlavní konstructor reportu
        /// </summary>
        public ucSdruzeniCelkoveCerpani()
        {
            Nacitase = true;
            InitializeComponent();
            // GetService returns null when no designer host is present, so the role-dependent
            // caption is set only at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
              MyInit(prvek);
            Nacitase = false;
            // Nastav runs after Nacitase is cleared, and it raises and clears the flag again
            // itself.
            Nastav(); 
        }


        /// <summary>
        /// Vrací prvek
        /// </summary>
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

        private void MyInit(AspeServer.Interface.IPrvek prvek)
        {
            // Subcontractor firms get the investor header caption, and every other firm type gets
            // the supplier caption.
            if (RoleFirmy.TypFirmy() == TYP_FIRMY.Subdodavatel)
            this.asPanelZhotVZahl.Text = StringResource.GetString("strZahlaviInv");
            else
            this.asPanelZhotVZahl.Text = StringResource.GetString("strZahlaviDod");
        }

        //-------------------------
        //Definování tabulky s parametry
        //-------------------------
        /// <summary>
        /// Metoda pro naplování  datové tabulky
        /// </summary>
        /// <returns></returns>
        private DataTable NaplnTabulku()
        {
            // The table holds one row. ZhotovitelVZahlavi is an int code rather than a bool, and
            // pouze_cerpane_pol is never filled here, so it stays DBNull.
            DataTable tabulkParametry = new DataTable("Parametry")
            {
                Columns = {
                      {"Typ_sestavy", typeof(int)},
                      {"Pouze_cerpane", typeof(bool) },
                      {"ZhotovitelVZahlavi", typeof(int) },
                      {"pouze_cerpane_pol" , typeof(bool)},
                      {"Zahlavi", typeof(bool) }

                }
            };

            DataRow row = tabulkParametry.NewRow();
            row["Typ_sestavy"] = typTisku;
            row["Pouze_cerpane"] = chBTiskJenCerpane.Checked;
            row["Zahlavi"] = cbDatumCasVZahlavi.Checked;

            // The checks run in sequence, so the last checked button wins. With the default
            // rbZKorene the value is 1. If no button is checked, the cell stays DBNull.
            if (rbNetiknout.Checked)
            {
                row["ZhotovitelVZahlavi"] = 0;
            }

            if (rbZKorene.Checked)
            {
                row["ZhotovitelVZahlavi"] = 1;
            }

            if (rBZestavby.Checked)
            {
                row["ZhotovitelVZahlavi"] = 2;

            }
            tabulkParametry.Rows.Add(row);

            return tabulkParametry;
        }

        private bool Nacitase;

        private void Nastav()
        {
            Nacitase = true;
            // This value becomes Typ_sestavy in every parameter row.
            typTisku = 1;

            asPanelZhotVZahl.Enabled = true;

            x_cislo_sestavy = 1;
            asPanelZhotVZahl.Enabled = true;
            cbDatumCasVZahlavi.Enabled = true;

            Zobrazeni_cisla_Sestavy(x_cislo_sestavy);

            Nacitase = false;
        }

        /// <summary>
        /// Vrací připravenou tabulkku kvůli "DevClienta"
        /// </summary>
        /// <returns></returns>
        public DataTable DejParametry()
        {
            // A new table is built on every call, so it reflects any option changes made since the
            // previous call.
            return NaplnTabulku();
        }

        /// <summary>
        /// Kontroluje zda sestava má tisknout
        /// </summary>
        /// <returns></returns>
        public bool PovolTisk()
        {
              // This control never blocks printing.
              return true;
        }

        /// <summary>
        /// Vrací chybu 
        /// </summary>
        public string TextChyby
        {
            get
            {
                // The value has the same form as the keys passed to StringResource.GetString
                // above, not a translated message.
                return "strNejsouParametry";
            }
        }


        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            cislo_sestavy.Text = "6.16.3"; 
        }
        private DataTable dtPovoleneUrovne;

    }
}
