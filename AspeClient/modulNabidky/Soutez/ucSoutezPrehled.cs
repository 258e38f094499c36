/*
 * Shows, for one competing variant picked in comboBox2, each evaluator's score on each criterion
 * in c1FlexGrid1, and the overall evaluation of the variants in c1FlexGrid2. NactiGridPrehled
 * stores the evaluator code and DataSet it is given, rebuilds the variant list when asked and
 * fills the score table. It then highlights the current evaluator's column and reloads the
 * evaluation on the first load or when the DataSet has pending changes. The evaluation table comes
 * from _hlavni, so that field must be set first. comboBox1 chooses the flag for that call, and
 * SELECTED mutes comboBox2's handler during rebinding.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.modulNabidky;
using AspeClient.Tools;

using System.Data.SqlClient;
using System.Data;

namespace AspeClient.modulNabidky.Soutez
{
    /// <summary>
    /// Summary description for ucSoutezPrehled.
    /// </summary>
    public class ucSoutezPrehled : AspeClient.Tools.AspeBaseControl
    {
        public System.Windows.Forms.ComboBox comboBox1;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Main module control; it supplies the evaluation table and must be assigned before
        /// NactiGridPrehled runs.
        /// </summary>
        public modulNabidkyControl _hlavni;
        public System.Windows.Forms.ComboBox comboBox2;
        /// <summary>
        /// s_hodnotitele code of the evaluator whose column is highlighted, kept for reloads
        /// started from comboBox2.
        /// </summary>
        private int pracovnik;
        /// <summary>
        /// The DataSet from the last NactiGridPrehled call; NactiGridVyhodnoceni may replace it
        /// through its ref argument.
        /// </summary>
        private DataSet _complete;
        public  bool konecnePoradi = true;


        public ucSoutezPrehled()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSoutezPrehled));
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowEditing = false;
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.c1FlexGrid1.Tag = "0";
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.AllowEditing = false;
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1")});
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            this.helpProvider.SetShowHelp(this.comboBox2, ((bool)(resources.GetObject("comboBox2.ShowHelp"))));
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // ucSoutezPrehled
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.c1FlexGrid2);
            this.Controls.Add(this.c1FlexGrid1);
            this.Name = "ucSoutezPrehled";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ucSoutezPrehled_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion



        /// <summary>
        /// kodVarianty 0 means no variant has been chosen yet, so the first listed variant is
        /// shown.
        /// </summary>
        public void NactiGridPrehled(int pracovnik, System.Data.DataSet _complete, int kodVarianty)
        {
            this.pracovnik = pracovnik;
            this._complete = _complete;

            // The list is rebuilt when it is empty or kodVarianty is 0; a nonzero code coming from
            // comboBox2 keeps the current list and selection.
            if (comboBox2.Items.Count == 0 || kodVarianty == 0)
            {
                System.Data.DataTable auxTable = new System.Data.DataTable("source");
                System.Data.DataColumn newColumn = new System.Data.DataColumn("nazev", System.Type.GetType("System.String"));
                auxTable.Columns.Add(newColumn);
                System.Data.DataColumn kod = new System.Data.DataColumn("kod", typeof(int));
                auxTable.Columns.Add(kod);

                foreach (DataRow dr in _complete.Tables["n_zakazky_var"].Rows)
                {
                    if (!Convert.IsDBNull(dr["soutez"]) && (bool)dr["soutez"])
                    {
                        DataRow dr1 = auxTable.NewRow();
                        dr1["nazev"] = dr["znacka_var"].ToString().Trim() + " - " + dr["varianta"].ToString().Trim() + " - " + dr["znacka_dod"].ToString().Trim() + " - " + dr["dodavatel"].ToString().Trim();
                        dr1["kod"] = dr["kod"];
                        auxTable.Rows.Add(dr1);
                    }
                }

                // Binding a new DataSource can raise SelectedIndexChanged; clearing SELECTED makes
                // that handler do nothing until the end of this method.
                SELECTED = false;

                DataView view = new DataView(auxTable);
                comboBox2.DataSource = view;
                comboBox2.DisplayMember = "nazev";

                comboBox2.Width = 500;
            }

            if (comboBox2.Items.Count > 0)
            {
                if (kodVarianty == 0) kodVarianty = (int)((System.Data.DataRowView)comboBox2.Items[0]).Row["kod"];

                string pracovniky = "";
                int key = 0;
                System.Data.DataTable table_udaje = new System.Data.DataTable("Udaje");
                DataColumn dc = new DataColumn("kriterium", typeof(string));
                table_udaje.Columns.Add(dc);
                // One int column per evaluator, in s_hodnotitele row order; the row loop below
                // fills them in that same order.
                foreach (DataRow dr in _complete.Tables["s_hodnotitele"].Rows)
                {
                    int id_pracovnik = (int)dr["k_pracovnik"];
                    DataRow pracantRow = dr.GetParentRow("hodn_prac");
                    if (pracantRow != null)
                    {
                        // If an evaluator has no parent row, the column gets a default name.
                        pracovniky = string.Concat(pracantRow["titul_pred"], pracantRow["jmeno"], " ", pracantRow["prijmeni"], "-", pracantRow["kod"]);
                    }
                    else
                    {
                        pracovniky = "";
                    }

                    try
                    {
                        dc = new DataColumn(pracovniky, typeof(int));
                    }
                    catch { }

                    table_udaje.Columns.Add(dc);

                }

                foreach (DataRow dr in _complete.Tables["s_kriteria"].Rows)
                {
                    DataRow new_row = table_udaje.NewRow();
                    DataRow krit_row = dr.GetParentRow("ckrit_skrit");
                    if (krit_row != null) { new_row["kriterium"] = krit_row["znacka"]; }

                    // digit is the table column of the evaluator being visited, starting at 1
                    // after the criterion label column.
                    int digit = 1;
                    foreach (DataRow krit_row1 in _complete.Tables["s_hodnotitele"].Rows)
                    {

                        // k_hodnotitel is compared with the evaluator's s_hodnotitele kod, the
                        // same kind of code that pracovnik carries.
                        string sel = "k_s_kriterium=" + dr["kod"].ToString() + " AND " +
                                     "k_n_varianta=" + kodVarianty + " AND " +
                                     "k_hodnotitel=" + krit_row1["kod"].ToString();

                        DataRow[] vybrane_radky = _complete.Tables["s_kriteria_body"].Select(sel);


                        // Only the first matching score row is used.
                        if (vybrane_radky.Length > 0)
                        {
                            // Each score is written to its evaluator's column; a missing score
                            // leaves that column empty.
                            new_row[digit] = vybrane_radky[0]["hodnoceni"];

                        }
                        digit++;

                        // key is set after the increment, so it is one past the evaluator's table
                        // column, which is that column's index in the grid with its fixed first
                        // column: the first evaluator sits in table column 1 and gets key 2. If no
                        // evaluator has the code pracovnik, key stays 0.
                        if ((int)krit_row1["kod"] == pracovnik) key = digit;
                    }

                    table_udaje.Rows.Add(new_row);
                }

                c1FlexGrid1.DataSource = table_udaje;

                {
                    CellStyle cs = c1FlexGrid1.Styles.Add("MyStyle");
                    cs.BackColor = System.Drawing.Color.AliceBlue;

                    {
                        // The range runs from grid row 0, the header, to row Rows.Count, the last
                        // data row, in the evaluator's column.
                        CellRange columnRange = c1FlexGrid1.GetCellRange(0, key, table_udaje.Rows.Count, key);
                        if (columnRange.IsValid)
                        {
                            columnRange.Style = cs;
                        }

                        // The evaluation grid is reloaded on the first call, while Tag still holds
                        // the designer value "0", or when the DataSet has pending changes, e.g.
                        // after a save from the scoring grid.
                        if (_complete.HasChanges() || string.Compare(c1FlexGrid1.Tag.ToString(), "0") == 0)
                        {
                            c1FlexGrid1.Tag = "1";
                            NactiGridVyhodnoceni(true);
                            // Accepting changes resets row states across the whole shared DataSet,
                            // so later calls skip the reload until something changes again.
                            _complete.AcceptChanges();
                        }
                    }
                }
            }
            else
            {
                // Reached when no variant is flagged for the competition.
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strStavbaNemaZadnouVariantu"));
            }

            // Turns the comboBox2 handler back on now that the list and grids are in place.
            SELECTED = true;

            PrekladSloupcu();
       
        }

        DataTable table_vyhodnoceni;


        /// <summary>
        /// Fetches and binds the evaluation table for _complete. The handlers take the flag from
        /// comboBox1, and the automatic reload in NactiGridPrehled passes true.
        /// </summary>
        private void NactiGridVyhodnoceni(bool konecnePoradi)
        {
            _hlavni.VratDataSoutezeAVyhodnoceni(ref _complete, out table_vyhodnoceni, konecnePoradi);
            c1FlexGrid2.DataSource = table_vyhodnoceni;

            // The returned table is expected to have a kod column, which is hidden here.
            Column col = c1FlexGrid2.Cols[("kod")];
            col.Visible = false;
            SELECTED = true;
            PrekladSloupcu();
         }

        /// <summary>
        /// Puts the row of the variant selected in comboBox2 at the top of the evaluation table and
        /// returns the same table. A copy holding kod, nabidka, body and poradi is inserted at
        /// position 0 and the original removed; other columns of the copy keep their defaults. With
        /// nothing selected the table comes back unchanged; otherwise the selected kod must have a
        /// matching row.
        /// </summary>
        private DataTable ZmenaPoradi(DataTable table_vyhodnoceni)
        {
           

            DataRowView drv = (DataRowView)this.comboBox2.SelectedItem;
            if (drv != null)
            {
                int item_kod = (int)drv.Row["kod"];
                {
                    string item_sel = "kod = " + item_kod;
                    DataRow[] selected_row = table_vyhodnoceni.Select(item_sel);
                    DataRow new_row = table_vyhodnoceni.NewRow();

                    new_row["kod"] = selected_row[0]["kod"];
                    new_row["nabidka"] = selected_row[0]["nabidka"];
                    new_row["body"] = selected_row[0]["body"];
                    new_row["poradi"] = selected_row[0]["poradi"];

                    table_vyhodnoceni.Rows.Remove(selected_row[0]);
                    table_vyhodnoceni.Rows.InsertAt(new_row, 0);
                }

            }

            return (table_vyhodnoceni);
        }

        /// <summary>
        /// Sets localized captions on whichever of these columns the bound tables have; the
        /// Contains checks let it run after any rebind.
        /// </summary>
        private void PrekladSloupcu()
        {
            if (c1FlexGrid2.Cols.Contains("nabidka")) c1FlexGrid2.Cols["nabidka"].Caption = StringResource.GetString("strOffer");
            if (c1FlexGrid2.Cols.Contains("body")) c1FlexGrid2.Cols["body"].Caption = StringResource.GetString("strBody");
            if (c1FlexGrid2.Cols.Contains("poradi")) c1FlexGrid2.Cols["poradi"].Caption = StringResource.GetString("strPoradi");


            if (c1FlexGrid2.Cols.Contains("kriterium")) c1FlexGrid2.Cols["kriterium"].Caption = StringResource.GetString("strKriterium");
            if (c1FlexGrid1.Cols.Contains("kriterium")) c1FlexGrid1.Cols["kriterium"].Caption = StringResource.GetString("strKriterium");
        }


        private void ucSoutezPrehled_Load(object sender, System.EventArgs e)
        {
            
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0, or -1 when nothing is selected, requests the evaluation with true; any
            // later item requests it with false.
            if (comboBox1.SelectedIndex > 0)
            {
                NactiGridVyhodnoceni(false);
            }
            else
            {
                NactiGridVyhodnoceni(true);
            }

        }

        /// <summary>
        /// False while NactiGridPrehled rebinds comboBox2, so index changes raised by the binding
        /// are ignored.
        /// </summary>
        bool SELECTED = true;
       
        private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (SELECTED)
            {
                
                // A user pick passes a nonzero code, so NactiGridPrehled keeps the list and only
                // refills the score grid.
                int kodVarianty = (int) ((DataRowView)comboBox2.SelectedItem).Row["kod"];

                NactiGridPrehled(pracovnik, _complete, kodVarianty);           

                // The evaluation is then reloaded with the flag matching comboBox1, replacing any
                // reload NactiGridPrehled did with true.
                if (comboBox1.SelectedIndex > 0)
                    NactiGridVyhodnoceni(false);
                else
                    NactiGridVyhodnoceni(true);         
            }

            

        }
    }
}
