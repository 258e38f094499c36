/*
 * Lets one evaluator score each competing offer variant against each criterion in an editable
 * grid, then checks the scores and writes them back into the shared competition DataSet.
 * NactiGridUdaje builds table_udaje from the tables s_kriteria, n_zakazky_var and s_kriteria_body
 * and binds it to the grid. UlozGridUdaje reads the cells back while walking variants and criteria
 * in the same order, so the two methods must visit rows identically. An edit raises zmena through
 * AfterEdit, and a save only happens when that flag is set or table_udaje has pending changes.
 * table_udaje, data and zmena are static, so every instance of the control shares them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.modulNabidky;

using AspeClient.Tools;

using System.Data;

using System.Data.SqlClient;


namespace AspeClient.modulNabidky.Soutez
{
    /// <summary>
    /// Summary description for ucSoutezHodnoceni.
    /// </summary>
    /// 
    public class ucSoutezHodnoceni : AspeBaseControl
    {
        public System.ComponentModel.Container components;
        /// <summary>
        /// Shared by all instances; column 0 is the offer label and there is one column per
        /// criterion after it. ucStromSoutez sets it to null when the variant changes, which makes
        /// UlozGridUdaje skip saving.
        /// </summary>
        public static System.Data.DataTable table_udaje;
        /// <summary>
        /// The DataSet as it stood after the last save that got through.
        /// </summary>
        public static System.Data.DataSet data;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        /// <summary>
        /// Set by AfterEdit in any instance and cleared by each save; it forces a save even when
        /// table_udaje reports no changes.
        /// </summary>
        public static bool zmena;
        /// <summary>
        /// Grid row and table column of the last cell rejected by UlozGridUdaje; both are reset to
        /// 0 at the start of every save.
        /// </summary>
        public int[] SelBunka = new int[2];

        public ucSoutezHodnoceni()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSoutezHodnoceni));
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            // 
            // ucSoutezHodnoceni
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.c1FlexGrid1);
            this.Name = "ucSoutezHodnoceni";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ucSoutezHodnoceni_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public C1FlexGrid Pokus()
        {
            // Hands out the live scoring grid, so callers can change its visibility and cells
            // directly.
            return(this.c1FlexGrid1);
        }


        /// <summary>
        /// Rebuilds table_udaje for the evaluator whose s_kriteria_body key is pracovnik: one row
        /// per variant flagged soutez and one column per criterion. Each cell is filled from the
        /// matching score row, or left empty when there is none.
        /// </summary>
        public void NactiGridUdaje(int pracovnik, System.Data.DataSet _complete)
        {         

            table_udaje = new System.Data.DataTable("Udaje");

            // Column 0 holds the offer label, so criterion i lands in table column i + 1.
            DataColumn column = new DataColumn("Nabidka", typeof(string));
            table_udaje.Columns.Add(column);
            for (int i = 0; i < _complete.Tables["s_kriteria"].Rows.Count; i++)
            {
                // The header joins the criterion's znacka, read from its parent row over the
                // ckrit_skrit relation, with its maximum, e.g. znacka K1 and max_hodnota 10 give
                // "K1 (max. 10 bodů)"; DataTable rejects a second column with the same name.
                column = new DataColumn((_complete.Tables["s_kriteria"].Rows[i].GetParentRow("ckrit_skrit")["znacka"].ToString()) + " (max. " + _complete.Tables["s_kriteria"].Rows[i]["max_hodnota"].ToString() + " bodů)", typeof(string)); table_udaje.Columns.Add(column);
            }

            foreach (DataRow dr in _complete.Tables["n_zakazky_var"].Rows)
            {
                // Variants whose soutez is null or false are not in the competition and get no
                // row.
                if (!Convert.IsDBNull(dr["soutez"]) && (bool)dr["soutez"])
                {
                    DataRow row = table_udaje.NewRow();
                    string str_row = dr["znacka_var"].ToString().Trim() + " - " + dr["varianta"].ToString().Trim() + " - " + dr["znacka_dod"].ToString().Trim() + " - " + dr["dodavatel"].ToString();
                    row["Nabidka"] = str_row;

                    for (int i = 0; i < _complete.Tables["s_kriteria"].Rows.Count; i++)
                    {
                        // The codes are pasted into the filter unquoted, so they are compared as
                        // numeric literals.
                        string sel = "k_s_kriterium=" + _complete.Tables["s_kriteria"].Rows[i]["kod"].ToString() + " AND " +
                                     "k_n_varianta=" + dr["kod"].ToString() + " AND " +
                                     "k_hodnotitel=" + pracovnik.ToString();

                        DataRow[] vybrane_radky = _complete.Tables["s_kriteria_body"].Select(sel);
                        // Only the first match is used; with no match the cell stays DBNull.
                        if (vybrane_radky.Length > 0)
                        {
                            try
                            {
                               // The score goes through byte and the string column stores its
                               // text; a value that is not numeric or falls outside 0–255 throws,
                               // and the raw value is stored instead.
                               row[i + 1] = Convert.ToByte(vybrane_radky[0]["hodnoceni"]);
                            }
                            catch
                            {
                                row[i + 1] = vybrane_radky[0]["hodnoceni"];
                            }

                        }
                    }
                    table_udaje.Rows.Add(row);
                }

            }

         
            // Marking the freshly loaded rows unchanged means GetChanges in UlozGridUdaje reports
            // only the user's later edits.
            table_udaje.AcceptChanges();

            c1FlexGrid1.AutoSizeCols();
            c1FlexGrid1.AutoSizeRows();

            c1FlexGrid1.DataSource = table_udaje;

        }

      

        /// <summary>
        /// Returns true when a cell was rejected, after zeroing and selecting it so the caller can
        /// keep the user on this evaluator. Returns false when nothing needed saving or the save
        /// went through. Nothing reaches _complete unless every cell passes.
        /// </summary>
        public bool UlozGridUdaje(int pracovnik, System.Data.DataSet _complete, bool isMessage)
        {
            SelBunka[0] = 0;
            SelBunka[1] = 0;

            // Copy followed by Clear gives an empty table with the schema of s_kriteria_body,
            // which collects the new rows.
            DataTable kriteria_body = _complete.Tables["s_kriteria_body"].Copy();
            kriteria_body.Clear();

            if (table_udaje != null)
            {
                if (table_udaje.GetChanges() != null || zmena)
                {
                    // The flag is cleared before validation, so a rejected save also leaves it
                    // false.
                    zmena = false;
                    // ii is the table row and jj the table column; jj starts at 1 because column 0
                    // is the offer label.
                    int ii = 0; int jj = 1; int a = 0;
                    string msg;

                    // Must visit variants and criteria in exactly the order NactiGridUdaje used,
                    // or ii and jj would point at another offer's or criterion's cell.
                    foreach (DataRow dr in _complete.Tables["n_zakazky_var"].Rows)
                    {
                        if (!Convert.IsDBNull(dr["soutez"]) && (bool)dr["soutez"])
                        {

                            foreach (DataRow kriterium in _complete.Tables["s_kriteria"].Rows)
                            {
                                try
                                {
                                    // Empty cells, text, negative numbers and values above 255 all
                                    // fail to convert and land in the catch.
                                    a = Convert.ToByte(table_udaje.Rows[ii][jj].ToString());
                                }
                                catch
                                {
                                    // Grid coordinates are one higher than table ones on both
                                    // axes, since the grid's row 0 is the header and its column 0
                                    // is the fixed column.
                                    c1FlexGrid1.Select(ii + 1, jj + 1);
                                    c1FlexGrid1[ii + 1, jj + 1] = 0;

                                    if (isMessage)
                                    {
                                        msg = StringResource.GetString("strKladneCislo");
                                        MessageBox.Show(this, msg, StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    VyznacBunky(ii + 1, jj);
                                    SelBunka[0] = ii + 1;
                                    SelBunka[1] = jj;
                                    return (true);
                                }

                                // A score equal to max_hodnota passes; only a larger one is
                                // rejected.
                                if (a > (decimal)kriterium["max_hodnota"])
                                {
                                    c1FlexGrid1.Select(ii + 1, jj + 1);
                                    c1FlexGrid1[ii + 1, jj + 1] = 0;
                                    if (isMessage)
                                    {
                                        msg = StringResource.GetString("strVelkaHodnotaVBunce");
                                        MessageBox.Show(this, msg, StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    VyznacBunky(ii + 1, jj);
                                    SelBunka[0] = ii + 1;
                                    SelBunka[1] = jj;
                                    return (true);
                                }

                                DataRow row = kriteria_body.NewRow();
                                row["k_s_kriterium"] = kriterium["kod"];
                                row["k_n_varianta"] = dr["kod"];
                                row["k_hodnotitel"] = pracovnik;
                                row["hodnoceni"] = a;
                                // Points are the score's share of the maximum times the weight:
                                // score 8, max_hodnota 10 and vaha 30 give 8 / 10 × 30 = 24. The
                                // casts unbox, so max_hodnota and vaha must be stored as decimal.
                                row["body"] = (a / (decimal)kriterium["max_hodnota"]) * (decimal)kriterium["vaha"];
                                kriteria_body.Rows.Add(row);

                                jj++;
                            }
                            // Next variant: one row down and back to the first criterion column.
                            jj = 1; ii++;

                        }

                    }

                    // Only after the whole grid has passed are this evaluator's rows in
                    // s_kriteria_body replaced. The DataSet is changed in place and kept in the
                    // static data field before it is handed to the module.
                    _complete = AktualizujDataComplete(_complete, kriteria_body, pracovnik);
                    data = _complete;
                    modulNabidkyControl.AktualniModulNabidky.AktualizujVety(kriteria_body, _complete, pracovnik);


                }
            }
            zmena = false;
            return (false);
        }


        /// <summary>
        /// Replaces, in place, every s_kriteria_body row whose k_hodnotitel is pracovnik with the
        /// rows of kriteria_body, and returns the same DataSet.
        /// </summary>
        private DataSet AktualizujDataComplete(DataSet _complete, DataTable kriteria_body, int pracovnik)
        {
            string selRow = "k_hodnotitel=" + pracovnik.ToString();
            DataRow[] vybrane_radky = _complete.Tables["s_kriteria_body"].Select(selRow);
            foreach (DataRow zaznam in vybrane_radky)
            {
                // Rows.Remove detaches each row outright instead of marking it Deleted, so the
                // table keeps no deletion record for it.
                _complete.Tables["s_kriteria_body"].Rows.Remove(zaznam);
            }

            foreach (DataRow dr in kriteria_body.Rows)
            {
                // ImportRow copies values and row state, so the new rows stay Added.
                _complete.Tables["s_kriteria_body"].ImportRow(dr);
            }

            return(_complete);
        }



        /// <summary>
        /// col1 is a table column index and the +1 turns it into the grid column, matching the cell
        /// UlozGridUdaje already selected. Opening the editor, writing 0 and selecting the cell
        /// leaves it ready for a new value.
        /// </summary>
        public void VyznacBunky(int row1, int col1)
        {
            c1FlexGrid1.StartEditing(row1, col1 + 1);
            c1FlexGrid1[row1, col1 + 1] = 0;
            c1FlexGrid1.Select(row1, col1 + 1);

        }

        private void c1FlexGrid1_LeaveCell(object sender, System.EventArgs e)
        {
        }

        private void c1FlexGrid1_Click(object sender, System.EventArgs e)
        {
        }

        private void ucSoutezHodnoceni_Leave(object sender, System.EventArgs e)
        {
        }

        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // The flag is static, so an edit in any instance marks a save as pending.
            ucSoutezHodnoceni.zmena = true;
        }

        private void ucSoutezHodnoceni_Load(object sender, System.EventArgs e)
        {
        }
    }
}
