/*
 * Turns one header-printing option into parameters for a report. Three radio buttons in a
 * collapsible panel map to 0, 1 or 2, and NaplnTabulku writes that value into a one-row
 * "Parametry" table. When RoleFirmy reports the firm type VINARSKA, the value is fixed at 1
 * whatever the buttons show. GetOptionalTab places the radio panel on a freshly built
 * optional-settings control, and the constructor sets the report-number label only outside the
 * designer. Printing is always allowed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry.Modul_17_Technologicky_model
{
    [Modify("AB", "16.11.2004", TypUpravy.Uprava, Popis = "pridani moznosti Jazyky a Phare")]
    public partial class ucTMZatrideniPolozek : System.Windows.Forms.UserControl, IParametrySestavy
    {
		private int  pocet_aktivit = 0;
        private IPrvek prvek;

        #region Implementace Entizy IParametrySestavy
        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

		/// <summary>
		/// A new Volitelne is created on each call. Its combo box is resized to 180×21, and both
		/// the combo box and its label are moved to x = 233. Then asPanelZhotVZahl is added at
		/// (16,16).
		/// </summary>
		public Control GetOptionalTab()
		{

			AspeClient.ZalozkaVolitelne.Volitelne controlV = new AspeClient.ZalozkaVolitelne.Volitelne();
			controlV.comboBox1.Size = new Size(180, 21);
			controlV.comboBox1.Location = new Point(233, 31);
			controlV.label1.Location = new Point(233, 16);
			controlV.pridejControl(asPanelZhotVZahl, new System.Drawing.Point(16, 16));

			return controlV;
		}


        /// <summary>
        /// This runs after InitializeComponent, so "9.4" replaces whatever text the resources
        /// applied to cislo_sestavy.
        /// </summary>
        private void NastavCisloSestavy()
        {
            cislo_sestavy.Text = "9.4";
        }

        public ucTMZatrideniPolozek()
        {
            this.InitializeComponent();

            // GetService returns null when no designer host is available, which is the case at run
            // time. Inside the designer, the label keeps its resource text.
            if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
                this.NastavCisloSestavy();
        }


        /// <summary>
        /// Each call builds and returns a new table from the current state of the buttons.
        /// </summary>
        public DataTable DejParametry()
        {
            return this.NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            // Vytvoření tabulky
            System.Data.DataTable tabulka = new System.Data.DataTable("Parametry");
            tabulka.Columns.Add("tisk_zhotovitele_zahlavi", typeof(System.Int32));
            tabulka.Columns.Add("zhotovitel", typeof(string));
            // Vytvoření nového řádku
            System.Data.DataRow drNova = tabulka.NewRow();

            // Naplnění řádku
            if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.VINARSKA)
            {
                // zhotovitel podle firmy - firma vinarska se zhotovitel nemeni              
                drNova["tisk_zhotovitele_zahlavi"] = 1;
            }
            else
            {
                // The first checked button in this else-if chain decides the value. If none is
                // checked, the cell stays DBNull. With the designer default, radioButton19 is
                // checked and the value is 1.
                if (this.radioButton18.Checked == true)
                {
                    // netisk
                    drNova["tisk_zhotovitele_zahlavi"] = 0;
                }
                else if (this.radioButton19.Checked == true)
                {
                    drNova["tisk_zhotovitele_zahlavi"] = 1;
                }
                else if (this.radioButton20.Checked == true)
                {
                    // vlastni
                    drNova["tisk_zhotovitele_zahlavi"] = 2;                    
                }
            }

            // Naplnění tabulky
            tabulka.Rows.Add(drNova);
            // Vrácení tabulky
            return tabulka;
        }

        public bool PovolTisk()
        {
            return true;
        }
        public string TextChyby
        {
            get
            {
                return "strNejsouParametry";
            }
        }
        #endregion
    }
}
