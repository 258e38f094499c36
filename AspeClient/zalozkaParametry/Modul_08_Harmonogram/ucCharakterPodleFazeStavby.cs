using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;

namespace AspeClient.zalozkaParametry.Modul_08_Harmonogram
{
    public partial class ucCharakterPodleFazeStavby : System.Windows.Forms.UserControl, IParametrySestavy
    {
        private IPrvek prvek;

        public ucCharakterPodleFazeStavby()
        {

            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        #region Implementace Entizy IParametrySestavy
        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        /// <summary>
        /// This report has no optional tab, so callers get null.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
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

        /// <summary>
        /// Typ_sestavy is an Int32 column, so the strings "1" and "0" assigned below are converted
        /// to integers when they are stored in the row.
        /// </summary>
        public DataTable DejParametry()
        {
            System.Data.DataTable tabulka = new System.Data.DataTable("Parametry");
            tabulka.Columns.Add("Typ_sestavy", typeof(System.Int32));
            // Vytvoření nového řádku
            System.Data.DataRow drNova = tabulka.NewRow();

            // Naplnění řádku
            if (this.chBoxCharakt.Checked == true)
            {

                drNova["Typ_sestavy"] = "1";
            }
            else
            {

                drNova["Typ_sestavy"] = "0";
            }
            // Naplnění tabulky
            tabulka.Rows.Add(drNova);
            // Vrácení tabulky
            return tabulka;
        }
        /// <summary>
        /// cislo is zero-based and shown one higher. For example, 0 becomes "3.9.1".
        /// </summary>
        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            cislo += 1;
            this.cislo_sestavy.Text = "3.9." + cislo.ToString();
        }

        #endregion
    }
}
