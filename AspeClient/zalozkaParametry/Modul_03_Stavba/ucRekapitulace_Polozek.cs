/*
 * Shows the print options for an item recapitulation report and turns them into a one-row
 * parameter table for the report caller. The constructor picks a default report type from the node
 * type of the given element. radioButton_changed keeps x_cislo_sestavy, the displayed report
 * number and the enabled state of the option groups in step with the checked report-type button.
 * DejParametry reads the same buttons again when called, so the report type it returns follows the
 * current selection, and it takes the period from monthPicker1.
 */
using System;
using System.Windows.Forms;
using System.Data;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

using AspeClient.SdileneCtrls;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    /// <summary>
    /// /Modul_03_Stavba
    /// Příprava - příprava stavby / Rekapitulace položek
    /// </summary>
    public partial class ucRekapitulace_Polozek : UserControl, IParametrySestavy
    {
        // ukazatel na vybraný strom -> 1. úroveň je aplikace
        private IPrvek prvek;
        //pro tisk sestavy
        private int x_cislo_sestavy;

        // konstruktor
        public ucRekapitulace_Polozek(IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;
            //přizpůsobení podle typu položky
            if (prvek.TypPrvku == TYP_UZLU.Varianta)
            {//je to soupis prací
                rb_rekap_pol_objektu.Checked = false;
                rb_rekap_pol_objektu.Enabled = false;
                chBox_datum.Enabled = false;
                chBox_stranky.Enabled = false;

                //nastavení čísla sestavy
                x_cislo_sestavy = 2;
                Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                // The designer wires CheckedChanged of all three report-type buttons to
                // radioButton_changed, which also applies the option-group states for the checked
                // button.
                rb_rekap_cerp_pol_ZBV.Checked = true;
                rb_rekap_cerp_pol_ZBV.Enabled = true;
            }
            else
            {//je to něco jiného       
                //nastavení čísla sestavy
                x_cislo_sestavy = 1;
                Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
                chBox_datum.Enabled = true;
                chBox_stranky.Enabled = true;
                rb_rekap_pol_objektu.Checked = true;
                rb_rekap_pol_objektu.Enabled = true;
                rb_rekap_cerp_pol_ZBV.Checked = false;
                rb_rekap_cerp_pol_ZBV.Enabled = true;              

            }
            // The period panel is usable only when the starting report is type 2.
            if(x_cislo_sestavy == 1)
            {
                asPanelObdobi.Enabled = false;
            }
            else
            {
                asPanelObdobi.Enabled = true;
            }
            // Replaces the fixed value set in the designer, so the default period is the current
            // month.
            DateTime now = DateTime.Today;
            monthPicker1.Value = now;
        }

        /// <summary>
        /// This control supplies no extra tab.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
        }

        /// <summary>
        /// The column names and types here are what the report consumer reads, so renaming one
        /// changes the parameter contract.
        /// </summary>
        public DataTable DejParametry()
        {
            DataTable tabulka = new DataTable("Parametry") { Columns = {   
                {"Tisk_datum", typeof (Boolean)},
                {"Tisk_stranky", typeof (Boolean)},                
                {"Typ_sestavy",typeof (Int32)},
                {"Obdobi_OD_Rok", typeof (Int32)},
                {"Obdobi_OD_Mesic", typeof (Int32)},
                {"JenZmenene", typeof (Boolean)},
                {"TridZnacka", typeof (Boolean)} 
            }};

            // doplnění prvku do tabulky
            DataRow radek = tabulka.NewRow();

            // The checks run in this order, so if several buttons were checked, type 3 would win.
            // If none is checked, the value left by the constructor or handler is kept.
            if (rb_rekap_pol_objektu.Checked)
            {
                x_cislo_sestavy = 1;                
            }
            if (rb_rekap_cerp_pol_ZBV.Checked)
            {
                x_cislo_sestavy = 2;                
            }
            if (rbRekapZmenPolozek.Checked)
            {
                x_cislo_sestavy = 3;
            } 

            radek["Typ_sestavy"] = x_cislo_sestavy;
            radek["Tisk_datum"] = chBox_datum.Checked;
            radek["Tisk_stranky"] = chBox_stranky.Checked;
            radek["JenZmenene"] = chBJenZmenene.Checked;
            radek["TridZnacka"] = rbTridPodleZnacky.Checked;
            // Year and month both come from monthPicker1; for example, a value in March gives
            // Obdobi_OD_Mesic 3.
            radek["Obdobi_OD_Rok"] = monthPicker1.Value.Year;
            radek["Obdobi_OD_Mesic"] = monthPicker1.Value.Month;

            

            tabulka.Rows.Add(radek);

            return tabulka;
        }

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

        /// <summary>
        /// This control never blocks printing.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            get
            {
                // Returns the literal key-style name, in the same form as the names passed to
                // StringResource.GetString.
                return "strNejsouParametry";
            }
        }

        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            // Shows the report number after a fixed prefix; for example, 2 gives "3.10.2".
            cislo_sestavy.Text = "3.10." + cislo.ToString();
        }

        /// <summary>
        /// Each branch sets every option group for its report type. Type 1 enables the date and
        /// page checkboxes and the month panel. Type 2 enables the period and month panels. Type 3
        /// enables sorting and the changed-only option and disables the month panel.
        /// </summary>
        private void radioButton_changed(object sender, EventArgs e)
        {
            if (rb_rekap_pol_objektu.Checked)
            {
                x_cislo_sestavy = 1;
                asPanelObdobi.Enabled = false;
                chBox_datum.Enabled = true;
                chBox_stranky.Enabled = true;
                asPanelTrideni.Enabled = false;
                chBJenZmenene.Enabled = false;
                aspePanel1.Enabled = true;
            }
            if (rb_rekap_cerp_pol_ZBV.Checked)
            {
                x_cislo_sestavy = 2;
                asPanelObdobi.Enabled = true;
                chBox_datum.Enabled = false;
                chBox_stranky.Enabled = false;
                asPanelTrideni.Enabled = false;
                chBJenZmenene.Enabled = false;
                aspePanel1.Enabled = true;
            }
            if (rbRekapZmenPolozek.Checked)
            {
                x_cislo_sestavy = 3;
                asPanelObdobi.Enabled = false;
                chBox_datum.Enabled = false;
                chBox_stranky.Enabled = false;
                asPanelTrideni.Enabled = true;
                chBJenZmenene.Enabled = true;
                aspePanel1.Enabled = false;
            }

            Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
        }

        private void ucRekapitulace_Polozek_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click shows the year currently held by monthPicker1.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                MessageBox.Show(monthPicker1.Value.Year.ToString());
            }
        }



    }
}
