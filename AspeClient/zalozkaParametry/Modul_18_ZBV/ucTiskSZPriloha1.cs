/*
 * Collects print parameters for a report on the changes of a variant. The constructor climbs from
 * the given element to its variant ancestor, loads its changes and shows them in a two-column tree
 * grid, where the user ticks changes and, separately, extended printing. DejParametry packs the
 * ticked change codes, the attachment checkboxes and the per-attachment texts and page counts into
 * a single-row DataTable. Both DejParametry and PovolTisk call VratOznaceneZmeny, which rebuilds
 * the selection lists and the povolTisk flag each time. The CheckedChanged handlers enable
 * dependent controls only while their parent checkbox is ticked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry.Modul_18_ZBV
{
    public partial class ucTiskSZPriloha1 : UserControl, SdileneCtrls.IParametrySestavy
    {

        #region DEKLARACE
        private int kodRprvku;
        private bool _afterCheckBloked;
        /// <summary>
        /// Number of tree rows below the fixed header row; stays 0 when no variant or no change
        /// table was found.
        /// </summary>
        private int pocetUzlu;
        private bool varianta;
        /// <summary>
        /// Updated by VratOznaceneZmeny: true when at least one change row is ticked in the
        /// description column.
        /// </summary>
        public bool povolTisk;
        private int kodZmeny = -1;
        /// <summary>
        /// Nearest IVarianta ancestor of the element passed to the constructor, or null when the
        /// Parent chain has none.
        /// </summary>
        private IVarianta var;
        /// <summary>
        /// Stays null when no variant ancestor exists, and the tree is then not built.
        /// </summary>
        private DataSet dsZmeny;
        /// <summary>
        /// Kod values of rows ticked in column 1; replaced by a new list on every VratOznaceneZmeny
        /// call.
        /// </summary>
        ArrayList arrOznacene;
        /// <summary>
        /// Kod values of rows ticked in the "tisk" column; filled in the same pass as arrOznacene.
        /// </summary>
        ArrayList arrSPodrobnosti;
        #endregion

        #region IPARSESTAVY
        public string TextChyby { get { return "strNejsouParametry"; } }
        public IPrvek VratPrvek { get { return null; } }
        #endregion

        #region KONSTRUKTOR
        /// <summary>
        /// Záložka tisku souhrnu změn (přílohy 1 a 3): strom změn varianty, nad jejímž prvkem se tiskne
        /// (uzly 11 varianta, 100 změny z VratZmenyVarianty); změna kodZmeny je předem označena (-1 = žádná).
        /// </summary>
        public ucTiskSZPriloha1(IPrvek prvek, int kodZmeny)
        {
            InitializeComponent();
            this.kodZmeny = kodZmeny;
            IPrvek prv = prvek;
            // The starting element itself counts when it is already a variant.
            while (prv != null && !(prv is IVarianta))
                prv = prv.Parent;
            var = prv as IVarianta;
            if (var != null)
            {
                kodRprvku = var.KodRStrom;
                dsZmeny = var.VratZmenyVarianty();
            }
            if (dsZmeny != null && dsZmeny.Tables.Count > 0)
            {
                vytvorStrom();
                // Subtracts the single fixed row, so for one variant and three changes the grid
                // has 5 rows and pocetUzlu is 4.
                pocetUzlu = flexStrom.Rows.Count - 1;
            }
        }
        #endregion

        #region METODY



        private void vytvorStrom()
        {
            DataRow[] dre = dsZmeny.Tables[0].Select("k_typ_uzlu = 11");
            // Clears everything except column 0 and row 0, so rebuilding never duplicates columns
            // or nodes.
            while (flexStrom.Cols.Count > 1)
                flexStrom.Cols.Remove(flexStrom.Cols.Count - 1);
            while (flexStrom.Rows.Count > 1)
                flexStrom.Rows.Remove(flexStrom.Rows.Count - 1);

            // Column 0 stays as the fixed column but is hidden by zero width.
            flexStrom.Cols[0].Width = 0;

            flexStrom.Cols.Add();
            Column colName = flexStrom.Cols[1];
            colName.Name = "znacka";
            colName.Caption = "popis";
            colName.DataType = typeof(string);
            flexStrom.Cols.Add();
            Column colProp = flexStrom.Cols[2];
            colProp.Name = "tisk";
            colProp.Caption = "rozšířený tisk";
            // A bool column is drawn by the grid as a checkbox, which is what VratOznaceneZmeny
            // reads with GetCellCheck.
            colProp.DataType = typeof(bool);

            flexStrom.Tree.Column = 1;

            // Nodes are inserted at consecutive rows from 1, so the first level-0 node lands on
            // row 1. AfterEdit uses that row as a select-all row, and the change scan starts at
            // row 2.
            int i = 1;
            foreach (DataRow dr in dre)
            {
                flexStrom.Rows.InsertNode(i, 0);
                NactiRadek(i, dr);
                i++;
            }

            // Changes go in at tree level 1 under the variant node, ordered by znacka and then
            // nazev.
            dre = dsZmeny.Tables[0].Select("k_typ_uzlu = 100", "znacka, nazev ASC");
            foreach (DataRow dr in dre)
            {
                flexStrom.Rows.InsertNode(i, 1);
                NactiRadek(i, dr);
                i++;
            }

        }

        private void NactiRadek(int i, DataRow dr)
        {
            int radek = i;
            // E.g. znacka "Z01  " and nazev "Road " give "Z01 - Road".
            flexStrom[radek, 1] = dr["znacka"].ToString().TrimEnd() + " - " + dr["nazev"].ToString().TrimEnd();
            // Row 1 is never pre-checked, even if its kod equals kodZmeny; with kodZmeny = -1
            // every row starts unchecked unless a kod is -1.
            if (Convert.ToInt32(dr["kod"]) == kodZmeny && i != 1)
                flexStrom.SetCellCheck(radek, 1, CheckEnum.Checked);
            else
                flexStrom.SetCellCheck(radek, 1, CheckEnum.Unchecked);
            flexStrom[radek, 2] = false;
            // The source DataRow is kept on the row so its kod can be read back when collecting
            // the selection.
            flexStrom.Rows[radek].UserData = dr;
        }

        private ArrayList VratOznaceneZmeny()
        {
            varianta = true;
            arrOznacene = new ArrayList();
            arrSPodrobnosti = new ArrayList();
            // Row 1 is skipped, so ticking the variant row alone selects nothing. E.g. rows 2–4
            // with kod 7, 9 and 12, with rows 2 and 4 ticked, return [7, 12].
            for (int i = 2; i < flexStrom.Rows.Count; i++)
            {
                if (flexStrom.GetCellCheck(i, 1) == CheckEnum.Checked)
                {
                    arrOznacene.Add(((System.Data.DataRow)flexStrom.Rows[i].UserData)["kod"]);
                }
                if (flexStrom.GetCellCheck(i, 2) == CheckEnum.Checked)
                {
                    arrSPodrobnosti.Add(((System.Data.DataRow)flexStrom.Rows[i].UserData)["kod"]);
                }
            }
            if (arrOznacene.Count == 0)
                povolTisk = false;
            else
                povolTisk = true;
            return arrOznacene;
        }
        #endregion
        #region IPARSESTAVY
        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            DataTable vratTab = new DataTable("Parametry")
            {
                Columns = { 
                { "kody_zmen", typeof(object) },
                { "TiskPodrobnosti", typeof(object) },
                {"Priloha1", typeof(bool)},
                {"Priloha2", typeof(bool) },
                {"Priloha3", typeof(bool) },
                { "Typ_sestavy", typeof(int)},
                { "IKX1", typeof(bool) },
                { "IKX2", typeof(bool) },
                { "TiskPril31", typeof(bool) },
                { "TiskPril32", typeof(bool) },
                { "TiskPril33", typeof(bool) },
                { "TiskPril34", typeof(bool) },
                { "TiskPril35", typeof(bool) },
                { "TextPril31", typeof(string) },
                { "TextPril32", typeof(string) },
                { "TextPril33", typeof(string) },
                { "TextPril34", typeof(string) },
                { "TextPril35", typeof(string) },
                {"StranyPril31", typeof(int) },
                { "StranyPril32", typeof(int) },
                { "StranyPril33", typeof(int) },
                { "StranyPril34", typeof(int) },
                { "StranyPril35", typeof(int) }
                }
            };
            DataRow dr = vratTab.NewRow();
            // Must run before the next line: VratOznaceneZmeny is what fills arrSPodrobnosti. The
            // cell holds the ArrayList itself, hence the object column type.
            dr["kody_zmen"] = VratOznaceneZmeny();
            dr["TiskPodrobnosti"] = arrSPodrobnosti;
            dr["Priloha1"] = chBPriloha1.Checked;
            // When Priloha1 is unticked, the TiskPril, TextPril and StranyPril cells are left as
            // DBNull rather than false, empty or 0.
            if (chBPriloha1.Checked == true)
            {
                dr["TiskPril31"] = chBPril31.Checked;
                dr["TiskPril32"] = chBPril32.Checked;
                dr["TiskPril33"] = chBPril33.Checked;
                dr["TiskPril34"] = chBPril34.Checked;
                dr["TiskPril35"] = chBPril35.Checked;
                // Defaults for every attachment first; only ticked attachments overwrite them
                // below.
                dr["TextPril31"] = string.Empty;
                dr["TextPril32"] = string.Empty;
                dr["TextPril33"] = string.Empty;
                dr["TextPril34"] = string.Empty;
                dr["TextPril35"] = string.Empty;
                dr["StranyPril31"] = 0;
                dr["StranyPril32"] = 0;
                dr["StranyPril33"] = 0;
                dr["StranyPril34"] = 0;
                dr["StranyPril35"] = 0;
                if (chBPril31.Checked == true)
                {
                    dr["TextPril31"] = tbPril31.txtBox.Text;
                    // An empty box gives 0 pages; otherwise the text is converted, so "12" gives
                    // 12.
                    dr["StranyPril31"] = tbPrilCS31.txtBox.Text == string.Empty ? 0 : Convert.ToInt32(tbPrilCS31.txtBox.Text);
                }

                if (chBPril32.Checked == true)
                {
                    dr["TextPril32"] = tbPril32.txtBox.Text;
                    dr["StranyPril32"] = tbPrilCS32.txtBox.Text == string.Empty ? 0 : Convert.ToInt32(tbPrilCS32.txtBox.Text);
                }

                if (chBPril33.Checked == true)
                {
                    dr["TextPril33"] = tbPril33.txtBox.Text;
                    dr["StranyPril33"] = tbPrilCS33.txtBox.Text == string.Empty ? 0 : Convert.ToInt32(tbPrilCS33.txtBox.Text);
                }

                if (chBPril34.Checked == true)
                {
                    dr["TextPril34"] = tbPril34.txtBox.Text;
                    dr["StranyPril34"] = tbPrilCS34.txtBox.Text == string.Empty ? 0 : Convert.ToInt32(tbPrilCS34.txtBox.Text);
                }

                if (chBPril35.Checked == true)
                {
                    dr["TextPril35"] = tbPril35.txtBox.Text;
                    dr["StranyPril35"] = tbPrilCS35.txtBox.Text == string.Empty ? 0 : Convert.ToInt32(tbPrilCS35.txtBox.Text);
                }

                
            }
	        dr["Priloha2"] = true;
            dr["Priloha3"] = chbPril3.Checked;
            dr["Typ_sestavy"] = -1;
            // The IKX boxes keep their Checked state while disabled, so they count only when
            // chbPril3 is ticked too.
            dr["IKX1"] = chbPril3.Checked && chBIKX1.Checked;
            dr["IKX2"] = chbPril3.Checked && chBIKX2.Checked;
            vratTab.Rows.Add(dr);
            
            return vratTab;
        }

        public Control GetOptionalTab()
        {
            // No extra tab is offered for this report.
            return null;
        }

        #endregion

        public bool PovolTisk()
        {
            // Calling VratOznaceneZmeny also refreshes povolTisk and both selection lists.
            // Printing needs at least one ticked change and at least one of the two attachment
            // checkboxes.
            if (VratOznaceneZmeny().Count > 0)
            {

                if (chBPriloha1.Checked || chbPril3.Checked)
                {
                    return true;
                }
            }
            return false;
        }

        #region udalosti



        private void flexStrom_AfterEdit(object sender, RowColEventArgs e)
        {
            // Editing the variant row in either column copies its check state to every change row
            // in that column, so it works as select-all or clear-all.
            if (e.Row == 1)
            {
                for (int i = 2; i < flexStrom.Rows.Count; i++)
                {
                    flexStrom.SetCellCheck(i, e.Col, flexStrom.GetCellCheck(e.Row, e.Col));
                }
            }
        }

        #endregion

        private void chbPril3_CheckedChanged(object sender, EventArgs e)
        {
            chBIKX1.Enabled = chBIKX2.Enabled = chbPril3.Checked;
        }

        private void chBPriloha1_CheckedChanged(object sender, EventArgs e)
        {
            // Each text and page box needs both the master and its own checkbox. Otherwise a box
            // ticked earlier would stay enabled after the master is cleared.
            chBPril31.Enabled = chBPril32.Enabled = chBPril33.Enabled = chBPril34.Enabled = chBPril35.Enabled = chBPriloha1.Checked;
            tbPrilCS31.Enabled = tbPril31.Enabled = chBPriloha1.Checked && chBPril31.Checked;
            tbPrilCS32.Enabled = tbPril32.Enabled = chBPriloha1.Checked && chBPril32.Checked;
            tbPrilCS33.Enabled = tbPril33.Enabled = chBPriloha1.Checked && chBPril33.Checked;
            tbPrilCS34.Enabled = tbPril34.Enabled = chBPriloha1.Checked && chBPril34.Checked;
            tbPrilCS35.Enabled = tbPril35.Enabled = chBPriloha1.Checked && chBPril35.Checked;

        }

        private void chBPril31_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as in chBPriloha1_CheckedChanged, applied to one attachment row; the next
            // handlers repeat it for rows 32–35.
            tbPrilCS31.Enabled = tbPril31.Enabled = chBPriloha1.Checked && chBPril31.Checked;
        }

        private void chBPril32_CheckedChanged(object sender, EventArgs e)
        {
            tbPrilCS32.Enabled = tbPril32.Enabled = chBPriloha1.Checked && chBPril32.Checked;
        }

        private void chBPril33_CheckedChanged(object sender, EventArgs e)
        {
            tbPrilCS33.Enabled = tbPril33.Enabled = chBPriloha1.Checked && chBPril33.Checked;
        }

        private void chBPril34_CheckedChanged(object sender, EventArgs e)
        {
            tbPrilCS34.Enabled = tbPril34.Enabled = chBPriloha1.Checked && chBPril34.Checked;
        }

        private void tbPrilS31_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }

        private void chBPril35_CheckedChanged(object sender, EventArgs e)
        {
            tbPrilCS35.Enabled = tbPril35.Enabled = chBPriloha1.Checked && chBPril35.Checked;
        }
    }
}
