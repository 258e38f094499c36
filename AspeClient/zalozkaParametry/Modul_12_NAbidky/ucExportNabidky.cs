/*
 * Turns one report option into parameters. Three radio buttons in a collapsible panel map to 0, 1
 * or 2, and DejParametry writes that choice into a one-row "Parametry" table with an integer
 * ZhotovitelVZahlavi column. GetOptionalTab places that same panel on a new optional-settings
 * control, so the user edits the choice there and DejParametry reads those buttons. Printing is
 * always allowed, and the error text is a fixed resource key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry.Modul_12_NAbidky
{
    public partial class ucExportNabidky : System.Windows.Forms.UserControl, IParametrySestavy
    {
		private int x_cislo_sestavy = 1;  // cislo_sestavy
		private int FirmaDodavatel = 1;
		ucObecnyGridDodatky gridDod;
        private bool  PouzivatJRBU = false;

        private IPrvek prvek;

        #region Implementace Entizy IParametrySestavy

		/// <summary>
		/// Each call builds a new Volitelne and adds asPanelZhotovitelvZahlavi to it at (16,16).
		/// Its label and combo box are then moved to x = 360, with the label at y = 16 and the
		/// combo box just below it at y = 33.
		/// </summary>
		public Control GetOptionalTab()
		{
			AspeClient.ZalozkaVolitelne.Volitelne controlV = new AspeClient.ZalozkaVolitelne.Volitelne();
            controlV.pridejControl(asPanelZhotovitelvZahlavi, new System.Drawing.Point(16, 16));


			controlV.label1.Location = new System.Drawing.Point(360, 16);
			controlV.comboBox1.Location = new System.Drawing.Point(360, 33);
			return controlV;
		}

        public ucExportNabidky()
        {
            this.InitializeComponent();

        }


        private void MyInit(IPrvek prvek)
        {
        }     
        public IPrvek VratPrvek
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// The three checks below are independent, so a later match overwrites an earlier one. If
        /// none is checked, the cell stays DBNull. With the designer default, rBZKoreneZ is checked
        /// and the row holds 1.
        /// </summary>
        public DataTable DejParametry()
        {
            // Vytvoření tabulky
            System.Data.DataTable tabulka = new System.Data.DataTable("Parametry");
            tabulka.Columns.Add("ZhotovitelVZahlavi", typeof(System.Int32));
            // Vytvoření nového řádku
            System.Data.DataRow drNova = tabulka.NewRow();
            // Naplnění řádku

            if (this.rbNetiknoutZ.Checked == true)
            {
                // netisk
                drNova["ZhotovitelVZahlavi"] = 0;


            }
            if (this.rBZKoreneZ.Checked == true)
            {
                drNova["ZhotovitelVZahlavi"] = 1;

            }
            if (this.rBZeStavbyZ.Checked == true)
            {
                // vlastni
                drNova["ZhotovitelVZahlavi"] = 2;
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
        /// <summary>
        /// Returns a resource key rather than translated text, and it is the same whatever state
        /// the control is in.
        /// </summary>
        public string TextChyby
        {
            get
            {
                return "strNejsouParametry";
            }
        }


		private void Zobrazeni_cisla_Sestavy(int cislo)
		{
		}

        #endregion
  }
}
