/*
 * Shows a dialog that lists the items of one variant and one addendum code that still have a
 * quantity left to pair, and returns the picked rows as a DataTable. The caller creates it with a
 * variant, sets the write-only properties and then calls NactiDataGridView. That method builds the
 * grid columns, runs one SQL query through the variant and fills one grid row per result row. The
 * paired and unpaired quantities come from the pairing-memory table when it has an entry for the
 * item, and are otherwise computed from the query. OK copies every checked row into
 * _VybraneMeneprace, while a double-click copies only the clicked row and closes with
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;

using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.MR.vv
{
    /// <summary>
    /// Selection dialog derived from AspeBaseForm; the errorProvider, helpProvider and toolTip used
    /// in InitializeComponent are inherited members.
    /// </summary>
    public class frmSkupinyZBVPolozkyVyber : AspeClient.Tools.AspeBaseForm
    {
        private System.ComponentModel.IContainer components;
        private Button bStorno;
        private Button bOK;
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Data source: its ProvedPrikazVracejiciData runs the SQL, and cast to IRstrom its KodVety
        /// gives the variant key for the WHERE clause, so the object passed in must also implement
        /// IRstrom or the cast throws.
        /// </summary>
        private AspeServer.Interface.IVarianta iVar;

        /// <summary>
        /// Result table exposed by _VybraneMeneprace; it has no columns until OK or a row
        /// double-click builds its schema.
        /// </summary>
        private DataTable dtVybraneMeneprace = new DataTable();
        /// <summary>
        /// Codes kept out of the query through NOT IN; entries that do not parse as int are dropped
        /// when the list is joined.
        /// </summary>
        private List<string> kodyPridanychMenepraci = new List<string>();
        /// <summary>
        /// Decimal places passed to Matika.Round for JOC and both quantity columns; 2 unless
        /// _PocetDesetinnychMist is set.
        /// </summary>
        private int pocetDesetinnychMist = 2;
        /// <summary>
        /// Value matched against k_dodatek in the query; -1 until _KodDodatku is set.
        /// </summary>
        private int kodDodatku = -1;
        /// <summary>
        /// Pairing memory keyed by k_polozka_dod_meneprace; it has no default, so it must be
        /// assigned before NactiDataGridView reads its Rows.
        /// </summary>
        DataTable pametMnozstviSparovanePolozky;

        /// <summary>
        /// Kód dodání, pro které se mají filtrovat polozky
        /// </summary>
        public int _KodDodatku
        {
            set { kodDodatku = value; }
        }

        /// <summary>
        /// Vráti vybrané položky
        /// </summary>
        public DataTable _VybraneMeneprace
        { 
            get { return dtVybraneMeneprace; }
        }

        /// <summary>
        /// Kódy přidaných menepráci
        /// </summary>
        public List<string> _KodyPridanychMenepraci
        {
            // Stores the caller's list reference, so later changes to that same list are still
            // seen when NactiDataGridView builds the query.
            set { kodyPridanychMenepraci = value; }
        }

        /// <summary>
        /// Počet zobrazovaných desetinnych míst nákladů a výnosů
        /// </summary>
        public int _PocetDesetinnychMist
        {
            set { pocetDesetinnychMist = value; }
        }

        // Párování množství položek ZBV (přidání nových položek)
        public DataTable _PametMnozstviSparovanePolozky
        {
            // Looked up per row in NactiDataGridView by k_polozka_dod_meneprace, expecting decimal
            // columns mnozstvi_sparovane and mnozstvi_nesparovane.
            set { pametMnozstviSparovanePolozky = value; }
        }

        public frmSkupinyZBVPolozkyVyber(AspeServer.Interface.IVarianta IVar)
        {
            this.iVar = IVar;
            // Nothing is loaded here; the grid stays empty until the caller sets the properties
            // and calls NactiDataGridView.
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds the columns and then the rows, so it should run once per instance, after every
        /// property it reads (addendum code, excluded codes, decimals, pairing memory) has been
        /// set.
        /// </summary>
        public void NactiDataGridView()
        {
            // Základní nastavení

            // Checkbox vybrano
            DataGridViewCheckBoxColumn colCheckBox = new DataGridViewCheckBoxColumn();
            colCheckBox.HeaderText = StringResource.LoadString("strVybrano");
            colCheckBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colCheckBox.FlatStyle = FlatStyle.Standard;
            colCheckBox.CellTemplate.Style.BackColor = Color.Honeydew;
            colCheckBox.Width = 80;
            // Added first, so the checkbox is column 0; bOK_Click reads the selection through
            // Cells[0].
            dataGridView1.Columns.Add(colCheckBox);

            // Objekt cesta k objektu
            dataGridView1.Columns.Add("OBJmax_cesta_objektu", StringResource.LoadString("strSkupZBVObjektCesta"));
            dataGridView1.Columns["OBJmax_cesta_objektu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["OBJmax_cesta_objektu"].Width = 130;
            dataGridView1.Columns["OBJmax_cesta_objektu"].ReadOnly = true;

            // Objekt název objektu
            dataGridView1.Columns.Add("OBJmax_cesta_objektu_nazev", StringResource.LoadString("strSkupZBVObjektNazev"));
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].Width = 130;
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].ReadOnly = true;

            // Položka znacka
            dataGridView1.Columns.Add("pol_znacka", StringResource.LoadString("strSkupZBVPolozkaZnacka"));
            dataGridView1.Columns["pol_znacka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_znacka"].Width = 130;
            dataGridView1.Columns["pol_znacka"].ReadOnly = true;

            // Položka nazev
            dataGridView1.Columns.Add("pol_nazev", StringResource.LoadString("strSkupZBVPolozkaNazev"));
            dataGridView1.Columns["pol_nazev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_nazev"].Width = 130;
            dataGridView1.Columns["pol_nazev"].ReadOnly = true;

            // Položka varianta
            dataGridView1.Columns.Add("pol_varianta", StringResource.LoadString("strSkupZBVPolozkaVarianta"));
            dataGridView1.Columns["pol_varianta"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_varianta"].Width = 130;
            dataGridView1.Columns["pol_varianta"].ReadOnly = true;

            // Položka joc
            dataGridView1.Columns.Add("pol_joc", StringResource.LoadString("strSkupZBVPolozkaJOC"));
            dataGridView1.Columns["pol_joc"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_joc"].Width = 130;
            dataGridView1.Columns["pol_joc"].ReadOnly = true;

            // Položka mj
            dataGridView1.Columns.Add("pol_mj", StringResource.LoadString("strSkupZBVPolozkaMJ"));
            dataGridView1.Columns["pol_mj"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_mj"].Width = 130;
            dataGridView1.Columns["pol_mj"].ReadOnly = true;

            // Položka k_kateg_dod
            dataGridView1.Columns.Add("k_kateg_dod", "k_kateg_dod");
            // Hidden key column; it is not shown, but its value is copied into the result's int
            // k_kateg_dod column on selection.
            dataGridView1.Columns["k_kateg_dod"].Visible = false;

            // Množství sparované
            dataGridView1.Columns.Add("mnozstvi_sparovane", StringResource.LoadString("strSkupZBVMnozstviSparovane"));
            dataGridView1.Columns["mnozstvi_sparovane"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_sparovane"].ReadOnly = true;

            // Množství nesparované
            dataGridView1.Columns.Add("mnozstvi_nesparovane", StringResource.LoadString("strSkupZBVMnozstviKeSparovani"));
            dataGridView1.Columns["mnozstvi_nesparovane"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_nesparovane"].ReadOnly = true;

            // Nacteni polozek
            DataSet ds = null;
            // An empty exclusion list takes the second query form, which has no NOT IN clause.
            if (kodyPridanychMenepraci.Count != 0)
            {
                StringBuilder sbKodyMenepraci = new StringBuilder("");
                for (int i = 0; i < kodyPridanychMenepraci.Count; i++)
                {
                    int kodMeneprace;
                    // Only integers reach the SQL text; for example ["12", "x", "7"] is joined to
                    // "12, 7".
                    if (!int.TryParse(kodyPridanychMenepraci[i], out kodMeneprace))
                        continue;
                    // The separator goes before every code except the first, so there is no
                    // leading or trailing comma.
                    if (sbKodyMenepraci.Length != 0)
                        sbKodyMenepraci.Append(", ");
                    sbKodyMenepraci.Append(kodMeneprace);
                }

                // Excludes rows whose paired quantity equals minus DODATEK_mnozstvi, which are
                // exactly the rows whose unpaired amount computed below would be 0, and rows with
                // JOC 0. Sorting by object path, object name and znacka fixes the grid order.
                ds = iVar.ProvedPrikazVracejiciData(
                    "SELECT * FROM uv_parMpVp__list_Mp_obj_SkupZBV" +
                    " WHERE k_varianta = " + ((AspeServer.Interface.IRstrom)iVar).KodVety +
                    " AND k_dodatek = " + kodDodatku +
                    " AND mnozstvi_sparovane <> -DODATEK_mnozstvi" +
                    " AND joc <> 0" +
                    " AND k_kateg_dod NOT IN (" + sbKodyMenepraci.ToString() + ") " +
                    "ORDER BY OBJmax_cesta_objektu, OBJmax_cesta_objektu_nazev, znacka");
            }
            else
            {
                // Same query as above without the exclusion clause.
                ds = iVar.ProvedPrikazVracejiciData(
                    "SELECT * FROM uv_parMpVp__list_Mp_obj_SkupZBV" +
                    " WHERE k_varianta = " + ((AspeServer.Interface.IRstrom)iVar).KodVety +
                    " AND k_dodatek = " + kodDodatku +
                    " AND mnozstvi_sparovane <> -DODATEK_mnozstvi" +
                    " AND joc <> 0" +
                    " ORDER BY OBJmax_cesta_objektu, OBJmax_cesta_objektu_nazev, znacka");
            }

            // Pridame prislusny pocet Rows do dataGridView1
            foreach (DataRow tmpDR in ds.Tables[0].Rows)
            {
                // Empty rows are added first and filled by position below; because
                // AllowUserToAddRows is false there is no extra new-row line, so grid rows and
                // result rows match one to one.
                dataGridView1.Rows.Add();
            }

            // Position shared by the grid row being filled and ds.Tables[0].Rows; it moves forward
            // once per grid row.
            int index = 0;
            // Naplneni Rows
            foreach (DataGridViewRow tmpDGVR in dataGridView1.Rows)
            {
                // An explicit false rather than null, so the (bool) unboxing in bOK_Click works
                // for rows the user never touched.
                tmpDGVR.Cells[0].Value = false;

                tmpDGVR.Cells["OBJmax_cesta_objektu"].Value = ds.Tables[0].Rows[index]["OBJmax_cesta_objektu"].ToString();
                tmpDGVR.Cells["OBJmax_cesta_objektu_nazev"].Value = ds.Tables[0].Rows[index]["OBJmax_cesta_objektu_nazev"].ToString();

                tmpDGVR.Cells["pol_znacka"].Value = ds.Tables[0].Rows[index]["znacka"].ToString();
                tmpDGVR.Cells["pol_nazev"].Value = ds.Tables[0].Rows[index]["nazev"].ToString();
                tmpDGVR.Cells["pol_varianta"].Value = ds.Tables[0].Rows[index]["varianta"].ToString();
                // The (decimal) unboxing requires joc to arrive as a decimal column, otherwise it
                // throws InvalidCastException; the same holds for both quantity columns below.
                tmpDGVR.Cells["pol_joc"].Value = Matika.Round((decimal)ds.Tables[0].Rows[index]["joc"], pocetDesetinnychMist);
                tmpDGVR.Cells["pol_mj"].Value = ds.Tables[0].Rows[index]["mj"].ToString();
                tmpDGVR.Cells["k_kateg_dod"].Value = ds.Tables[0].Rows[index]["k_kateg_dod"].ToString();

                // Přiřazení množství sparovaného a nesparovaného položky
                if (pametMnozstviSparovanePolozky.Rows.Count > 0
                    && pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + ds.Tables[0].Rows[index]["k_kateg_dod"].ToString().Trim()).Length > 0)
                {
                    // When the memory has an entry, the first memory row whose
                    // k_polozka_dod_meneprace equals this row's trimmed k_kateg_dod supplies both
                    // quantities instead of the database values; the same Select filter is run for
                    // the check and for each of the two cells.
                    tmpDGVR.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + ds.Tables[0].Rows[index]["k_kateg_dod"].ToString().Trim())[0]["mnozstvi_sparovane"], pocetDesetinnychMist);
                    tmpDGVR.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + ds.Tables[0].Rows[index]["k_kateg_dod"].ToString().Trim())[0]["mnozstvi_nesparovane"], pocetDesetinnychMist);
                }
                else
                {
                    // Without a memory entry the unpaired amount is derived: for
                    // mnozstvi_sparovane 2 and DODATEK_mnozstvi -5 it is -(2 + -5) = 3; the query
                    // has already dropped rows where this would be 0.
                    tmpDGVR.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)ds.Tables[0].Rows[index]["mnozstvi_sparovane"], pocetDesetinnychMist);
                    tmpDGVR.Cells["mnozstvi_nesparovane"].Value = Matika.Round(-((decimal)ds.Tables[0].Rows[index]["mnozstvi_sparovane"] + (decimal)ds.Tables[0].Rows[index]["DODATEK_mnozstvi"])
                        , pocetDesetinnychMist);
                }

                index = index + 1;
            }

            // With no rows there is nothing to pick, so OK is disabled.
            if (dataGridView1.Rows.Count == 0)
            {
                this.bOK.Enabled = false;
            }
        }

        /// <summary>
        /// bOK has DialogResult.OK set in the designer, so the dialog ends with OK even when
        /// nothing is checked, leaving _VybraneMeneprace with columns but no rows.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            // The result schema reuses the grid column names, with JOC and both quantities typed
            // decimal and k_kateg_dod typed int.
            dtVybraneMeneprace.Columns.Add("OBJmax_cesta_objektu", typeof(string));
            dtVybraneMeneprace.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));

            dtVybraneMeneprace.Columns.Add("pol_znacka", typeof(string));
            dtVybraneMeneprace.Columns.Add("pol_nazev", typeof(string));
            dtVybraneMeneprace.Columns.Add("pol_varianta", typeof(string));
            dtVybraneMeneprace.Columns.Add("pol_joc", typeof(decimal));
            dtVybraneMeneprace.Columns.Add("pol_mj", typeof(string));
            dtVybraneMeneprace.Columns.Add("k_kateg_dod", typeof(int));
            dtVybraneMeneprace.Columns.Add("mnozstvi_sparovane", typeof(decimal));
            dtVybraneMeneprace.Columns.Add("mnozstvi_nesparovane", typeof(decimal));

            // Rows keep grid order, which is the query's sort order unless the user re-sorted the
            // grid by a header click.
            foreach (DataGridViewRow tmpDGVR in dataGridView1.Rows)
            {
                // Pokud je položka vybrána, přeneseme ji do dtVybraneMeneprace
                if ((bool)tmpDGVR.Cells[0].Value == true)
                {
                    // Each checked row is copied cell by cell into a new row of the result.
                    DataRow dr = dtVybraneMeneprace.NewRow();
                    dr["OBJmax_cesta_objektu"] = tmpDGVR.Cells["OBJmax_cesta_objektu"].Value;
                    dr["OBJmax_cesta_objektu_nazev"] = tmpDGVR.Cells["OBJmax_cesta_objektu_nazev"].Value;

                    dr["pol_znacka"] = tmpDGVR.Cells["pol_znacka"].Value;
                    dr["pol_nazev"] = tmpDGVR.Cells["pol_nazev"].Value;
                    dr["pol_varianta"] = tmpDGVR.Cells["pol_varianta"].Value;
                    dr["pol_joc"] = tmpDGVR.Cells["pol_joc"].Value;
                    dr["pol_mj"] = tmpDGVR.Cells["pol_mj"].Value;
                    dr["k_kateg_dod"] = tmpDGVR.Cells["k_kateg_dod"].Value;
                    dr["mnozstvi_sparovane"] = tmpDGVR.Cells["mnozstvi_sparovane"].Value;
                    dr["mnozstvi_nesparovane"] = tmpDGVR.Cells["mnozstvi_nesparovane"].Value;

                    dtVybraneMeneprace.Rows.Add(dr);
                }
            }

            // Close alone ends the dialog; the OK result comes from the button's designer
            // DialogResult.
            this.Close();
        }

        private void bStorno_Click(object sender, EventArgs e)
        {
            // Nothing is added to _VybraneMeneprace, so the caller sees a table with no columns.
            this.Close();
        }

        /// <summary>
        /// Picks exactly the clicked row, ignoring any checkboxes, and closes the dialog at once.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on a column header, which is ignored.
            if (e.RowIndex >= 0)
            {
                // Same schema as in bOK_Click, so callers read both paths the same way.
                dtVybraneMeneprace.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                dtVybraneMeneprace.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));

                dtVybraneMeneprace.Columns.Add("pol_znacka", typeof(string));
                dtVybraneMeneprace.Columns.Add("pol_nazev", typeof(string));
                dtVybraneMeneprace.Columns.Add("pol_varianta", typeof(string));
                dtVybraneMeneprace.Columns.Add("pol_joc", typeof(decimal));
                dtVybraneMeneprace.Columns.Add("pol_mj", typeof(string));
                dtVybraneMeneprace.Columns.Add("k_kateg_dod", typeof(int));
                dtVybraneMeneprace.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                dtVybraneMeneprace.Columns.Add("mnozstvi_nesparovane", typeof(decimal));

                DataRow dr = dtVybraneMeneprace.NewRow();
                dr["OBJmax_cesta_objektu"] = dataGridView1.Rows[e.RowIndex].Cells["OBJmax_cesta_objektu"].Value;
                dr["OBJmax_cesta_objektu_nazev"] = dataGridView1.Rows[e.RowIndex].Cells["OBJmax_cesta_objektu_nazev"].Value;

                dr["pol_znacka"] = dataGridView1.Rows[e.RowIndex].Cells["pol_znacka"].Value;
                dr["pol_nazev"] = dataGridView1.Rows[e.RowIndex].Cells["pol_nazev"].Value;
                dr["pol_varianta"] = dataGridView1.Rows[e.RowIndex].Cells["pol_varianta"].Value;
                dr["pol_joc"] = dataGridView1.Rows[e.RowIndex].Cells["pol_joc"].Value;
                dr["pol_mj"] = dataGridView1.Rows[e.RowIndex].Cells["pol_mj"].Value;
                dr["k_kateg_dod"] = dataGridView1.Rows[e.RowIndex].Cells["k_kateg_dod"].Value;
                dr["mnozstvi_sparovane"] = dataGridView1.Rows[e.RowIndex].Cells["mnozstvi_sparovane"].Value;
                dr["mnozstvi_nesparovane"] = dataGridView1.Rows[e.RowIndex].Cells["mnozstvi_nesparovane"].Value;

                dtVybraneMeneprace.Rows.Add(dr);
                // Set explicitly because this close does not go through bOK, whose designer
                // DialogResult would otherwise supply OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and only the
            // base class disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bStorno = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // bStorno
            // 
            this.bStorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bStorno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bStorno.Location = new System.Drawing.Point(660, 161);
            this.bStorno.Name = "bStorno";
            this.helpProvider.SetShowHelp(this.bStorno, true);
            this.bStorno.Size = new System.Drawing.Size(75, 23);
            this.bStorno.TabIndex = 5;
            this.bStorno.Text = "Storno";
            this.toolTip.SetToolTipTitle(this.bStorno, "");
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bOK.Location = new System.Drawing.Point(579, 161);
            this.bOK.Name = "bOK";
            this.helpProvider.SetShowHelp(this.bOK, true);
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "OK";
            this.toolTip.SetToolTipTitle(this.bOK, "");
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.helpProvider.SetShowHelp(this.dataGridView1, true);
            this.dataGridView1.Size = new System.Drawing.Size(777, 143);
            this.dataGridView1.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.dataGridView1, "");
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // frmSkupinyZBVPolozkyVyber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 196);
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmSkupinyZBVPolozkyVyber";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Výběr položek";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
