/*
 * Lets the user choose amendments for the ZBV 2017 reports, mark one as current and set two flags,
 * then returns them as one Parametry row. The constructor fills the checked list and the combo
 * from the same rows in the same order, so an index in either control is also a row index into
 * dodatky. DejParametry and PovolTisk both rely on that. The report type is not chosen here; the
 * caller passes it in and it is echoed back.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    /// <summary>
    /// Parametry sestav ZBV 2017 (krycí list 3.13.5, změnové listy 3.13.6/3.13.7, záznam o projednání): vybrané dodatky
    /// (Dodatky, chci_dodatky), aktuální dodatek (akt_dod), typ sestavy, který určí volající, jen změněné položky
    /// (Jen_zmenene "true"/"false", krycí a změnové listy) a zařazení neschválených změn (zarad_neschvalene, záznam o projednání).
    /// Dodatky dává volající (IVarianta.VratDodatky3151: kod, znacka). V žádném souboru nebyl; napsáno z volajících
    /// (ChangeSheetP100Report, ChangeSheetP222Report, CoverSheetZbvReport, ProcurementRecordReport).
    /// </summary>
    public class ucZBV_2017 : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        private readonly int typSestavy;
        private readonly DataTable dodatky;
        private CheckedListBox clbDodatky;
        private ComboBox cbAktualni;
        private CheckBox chBJenZmenene;
        private CheckBox chBNeschvalene;

        public ucZBV_2017(IPrvek prvek, DataSet dsDodatky, int typSestavy)
        {
            this.prvek = prvek;
            this.typSestavy = typSestavy;
            // Only the first table is used. Its rows must have kod and znacka columns, and their
            // order fixes the item order in both controls.
            dodatky = dsDodatky.Tables[0];
            Label lAkt = new Label();
            lAkt.Text = "Aktuální ZBV";
            lAkt.SetBounds(8, 10, 90, 20);
            cbAktualni = new ComboBox();
            cbAktualni.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAktualni.SetBounds(100, 8, 220, 20);
            clbDodatky = new CheckedListBox();
            clbDodatky.CheckOnClick = true;
            clbDodatky.SetBounds(8, 36, 312, 200);
            foreach (DataRow dr in dodatky.Rows)
            {
                string znacka = dr["znacka"].ToString().Trim();
                clbDodatky.Items.Add(znacka);
                cbAktualni.Items.Add(znacka);
            }
            // The last amendment is preselected as current. With an empty table nothing can be
            // selected, so PovolTisk stays false.
            if (cbAktualni.Items.Count > 0) cbAktualni.SelectedIndex = cbAktualni.Items.Count - 1;
            chBJenZmenene = new CheckBox();
            chBJenZmenene.Text = "Jen změněné položky";
            chBJenZmenene.SetBounds(8, 242, 312, 20);
            chBNeschvalene = new CheckBox();
            chBNeschvalene.Text = "Zařadit neschválené změny";
            chBNeschvalene.SetBounds(8, 266, 312, 20);
            Controls.AddRange(new Control[] { lAkt, cbAktualni, clbDodatky, chBJenZmenene, chBNeschvalene });
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("Typ_sestavy", typeof(int));
            dt.Columns.Add("Dodatky", typeof(object));
            dt.Columns.Add("chci_dodatky", typeof(int[]));
            dt.Columns.Add("akt_dod", typeof(int));
            dt.Columns.Add("Jen_zmenene", typeof(string));
            dt.Columns.Add("zarad_neschvalene", typeof(bool));
            ArrayList vybrane = new ArrayList();
            // Each checked index maps to the dodatky row with the same index, and that row's kod
            // is collected.
            foreach (int i in clbDodatky.CheckedIndices) vybrane.Add(Convert.ToInt32(dodatky.Rows[i]["kod"]));
            DataRow r = dt.NewRow();
            r["Typ_sestavy"] = typSestavy;
            r["Dodatky"] = vybrane;
            // The same codes are written twice: as the ArrayList under Dodatky and as an int array
            // under chci_dodatky. ToArray(typeof(int)) works because every element is a boxed int
            // from Convert.ToInt32.
            r["chci_dodatky"] = (int[])vybrane.ToArray(typeof(int));
            // akt_dod stays DBNull when nothing is selected; PovolTisk refuses that case.
            if (cbAktualni.SelectedIndex >= 0) r["akt_dod"] = Convert.ToInt32(dodatky.Rows[cbAktualni.SelectedIndex]["kod"]);
            // The column is a string, so the flag is sent as the text "true" or "false" rather
            // than as a bool.
            r["Jen_zmenene"] = chBJenZmenene.Checked ? "true" : "false";
            r["zarad_neschvalene"] = chBNeschvalene.Checked;
            dt.Rows.Add(r);
            return dt;
        }

        /// <summary>Tisk s vybraným aktuálním dodatkem, který je mezi zaškrtnutými (sestavy jej hledají v datech vybraných dodatků).</summary>
        public bool PovolTisk()
        {
            // For example, with amendments A, B and C and C current, C's box must be ticked.
            // Ticking only A and B fails even though a current amendment is chosen.
            return cbAktualni.SelectedIndex >= 0 && clbDodatky.CheckedIndices.Contains(cbAktualni.SelectedIndex);
        }

        public string TextChyby { get { return "Vyberte aktuální ZBV a zaškrtněte je mezi vybranými."; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
