/*
 * Shows a dialog for picking rows from the uv_parMpVp__list_Mp_obj view for the current variant,
 * with their paired and still-to-pair quantities. The caller sets the three write-only properties,
 * calls NactiDataGridView to build the columns and fill the grid, then shows the form. When the
 * form closes through OK or a double-click, the chosen rows are copied into dtVybraneMeneprace,
 * which the caller reads through _VybraneMeneprace. Quantities held in the caller's memory table
 * take precedence over the database values for matching keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.MR.vv
{

    public class frmKategDodPolozkyVyber : AspeBaseForm
    {
        /// <summary>
        /// Supplies the variant key (KodVety) for the query and runs the SQL through
        /// ProvedPrikazVracejiciData.
        /// </summary>
        private IVarianta iVar = null;
        /// <summary>
        /// Has no columns until bOK_Click or dataGridView1_CellDoubleClick adds them, so it stays
        /// empty if the dialog is cancelled.
        /// </summary>
        private DataTable dtVybraneMeneprace = new DataTable();
        /// <summary>
        /// Keys compared with k_polozka_dod; rows whose key is in this list are left out of the
        /// grid.
        /// </summary>
        private List<string> kodyPridanychMenepraci = new List<string>();
        /// <summary>
        /// Decimal places passed to Matika.Round for every numeric cell; it stays 2 unless the
        /// caller sets it.
        /// </summary>
        private int pocetDesetinnychMist = 2;
        /// <summary>
        /// Must be set before NactiDataGridView runs, because that method reads its Rows.Count.
        /// </summary>
        private DataTable pametMnozstviSparovanePolozky = null;

        private IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private Button bOK;
        private Button bStorno;


        /// <summary>
        /// Read by the caller after the dialog closes.
        /// </summary>
        public DataTable _VybraneMeneprace
        {
            get { return dtVybraneMeneprace; }
        }

        public List<String> _KodyPridanychMenepraci
        {
            set { kodyPridanychMenepraci = value; }
        }

        public int _PocetDesetinnychMist
        {
            set { pocetDesetinnychMist = value; }
        }

        public DataTable _PametMnozstviSparovanePolozky
        {
            set { pametMnozstviSparovanePolozky = value; }
        }

        /// <summary>
        /// The variant is stored first; the grid columns are built later, in NactiDataGridView, not
        /// by InitializeComponent.
        /// </summary>
        public frmKategDodPolozkyVyber(IVarianta IVar)
        {
            iVar = IVar;

            InitializeComponent();
        }

        public void NactiDataGridView()
        {
            // Column 0 is the check box that bOK_Click reads by index.
            DataGridViewCheckBoxColumn cbCol = new DataGridViewCheckBoxColumn();
            cbCol.HeaderText = StringResource.LoadString("strVybrano");
            cbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            cbCol.FlatStyle = FlatStyle.Standard;
            cbCol.CellTemplate.Style.BackColor = Color.Honeydew;
            cbCol.Width = 80;
            dataGridView1.Columns.Add(cbCol);

            dataGridView1.Columns.Add("OBJmax_cesta_objektu", "Objekt cesta");
            dataGridView1.Columns["OBJmax_cesta_objektu"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["OBJmax_cesta_objektu"].Width = 130;
            dataGridView1.Columns["OBJmax_cesta_objektu"].ReadOnly = true;

            dataGridView1.Columns.Add("OBJmax_cesta_objektu_nazev", "Objekt název");
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].Width = 130;
            dataGridView1.Columns["OBJmax_cesta_objektu_nazev"].ReadOnly = true;

            dataGridView1.Columns.Add("pol_znacka", "Položka značka");
            dataGridView1.Columns["pol_znacka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_znacka"].Width = 130;
            dataGridView1.Columns["pol_znacka"].ReadOnly = true;

            dataGridView1.Columns.Add("pol_nazev", "Položka název");
            dataGridView1.Columns["pol_nazev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_nazev"].Width = 130;
            dataGridView1.Columns["pol_nazev"].ReadOnly = true;

            dataGridView1.Columns.Add("pol_varianta", "Položka varianta");
            dataGridView1.Columns["pol_varianta"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_varianta"].Width = 130;
            dataGridView1.Columns["pol_varianta"].ReadOnly = true;

            dataGridView1.Columns.Add("pol_joc", "Položka JOC");
            dataGridView1.Columns["pol_joc"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_joc"].Width = 130;
            dataGridView1.Columns["pol_joc"].ReadOnly = true;

            dataGridView1.Columns.Add("pol_mj", "Položka MJ");
            dataGridView1.Columns["pol_mj"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["pol_mj"].Width = 130;
            dataGridView1.Columns["pol_mj"].ReadOnly = true;

            // Hidden key column that carries k_polozka_dod into the selection result.
            dataGridView1.Columns.Add("k_kateg_dod", "k_kateg_dod");
            dataGridView1.Columns["k_kateg_dod"].Visible = false;

            dataGridView1.Columns.Add("mnozstvi_sparovane", "Množství spárované");
            dataGridView1.Columns["mnozstvi_sparovane"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_sparovane"].ReadOnly = true;

            dataGridView1.Columns.Add("mnozstvi_nesparovane", "Množství ke spárování");
            dataGridView1.Columns["mnozstvi_nesparovane"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns["mnozstvi_nesparovane"].ReadOnly = true;


            // There are two query branches because an empty list would produce "NOT IN ()", which
            // is not valid SQL. Rows are left out when their joc is zero, or when
            // mnozstvi_sparovane equals minus DODATEK_mnozstvi, which means the quantity still to
            // pair would be zero.
            DataSet ds = null;
            if (kodyPridanychMenepraci.Count != 0)
            {
                StringBuilder stringKodyPridanychMeneprací = new StringBuilder("");
                for (int i = 0; i < kodyPridanychMenepraci.Count; i++)
                {
                    if (stringKodyPridanychMeneprací.Length != 0)
                    {
                        stringKodyPridanychMeneprací.Append(", ");
                    }
                    // Each key is wrapped in apostrophes, and any apostrophe inside it is doubled.
                    // A null entry becomes an empty string. For example, the list {"12", "34"}
                    // gives '12', '34'.
                    stringKodyPridanychMeneprací.Append("'" + (kodyPridanychMenepraci[i] ?? string.Empty).Replace("'", "''") + "'");
                }

                ds = iVar.ProvedPrikazVracejiciData(
                    "SELECT * FROM uv_parMpVp__list_Mp_obj " +
                    "WHERE k_varianta = " + iVar.KodVety + " " +
                    "AND mnozstvi_sparovane <> -DODATEK_mnozstvi " +
                    "AND joc <> 0 " +
                    "AND k_polozka_dod NOT IN (" + stringKodyPridanychMeneprací.ToString() + ") " +
                    "ORDER BY OBJmax_cesta_objektu, OBJmax_cesta_objektu_nazev, znacka");
            }
            else
            {
                ds = iVar.ProvedPrikazVracejiciData(
                    "SELECT * FROM uv_parMpVp__list_Mp_obj " +
                    "WHERE k_varianta = " + iVar.KodVety + " " +
                    "AND mnozstvi_sparovane <> -DODATEK_mnozstvi " +
                    "AND joc <> 0 " +
                    "ORDER BY OBJmax_cesta_objektu, OBJmax_cesta_objektu_nazev, znacka");
            }

            // The grid rows are created first and filled afterwards by position. This works only
            // because AllowUserToAddRows is false, so the grid has no extra new-row placeholder
            // and its row count equals the result's row count.
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                dataGridView1.Rows.Add();
            }

            int index = 0;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                // Every check box starts unchecked, so the (bool) cast in bOK_Click always finds a
                // value.
                r.Cells[0].Value = false;

                r.Cells["OBJmax_cesta_objektu"].Value = ds.Tables[0].Rows[index]["OBJmax_cesta_objektu"].ToString();
                r.Cells["OBJmax_cesta_objektu_nazev"].Value = ds.Tables[0].Rows[index]["OBJmax_cesta_objektu_nazev"].ToString();
                r.Cells["pol_znacka"].Value = ds.Tables[0].Rows[index]["znacka"].ToString();
                r.Cells["pol_nazev"].Value = ds.Tables[0].Rows[index]["nazev"].ToString();
                r.Cells["pol_varianta"].Value = ds.Tables[0].Rows[index]["varianta"].ToString();
                // The (decimal) casts here and below expect joc, mnozstvi_sparovane and
                // DODATEK_mnozstvi to be non-null decimal columns; any other value throws.
                r.Cells["pol_joc"].Value = Matika.Round((decimal)ds.Tables[0].Rows[index]["joc"], pocetDesetinnychMist);
                r.Cells["pol_mj"].Value = ds.Tables[0].Rows[index]["mj"].ToString();
                r.Cells["k_kateg_dod"].Value = ds.Tables[0].Rows[index]["k_polozka_dod"].ToString();

                // The key is put into the filter without quotes, so DataTable.Select compares it
                // as a number against k_polozka_dod_meneprace. When a match exists, the first
                // matching row's stored quantities replace the database values for that row.
                if (pametMnozstviSparovanePolozky.Rows.Count != 0 &&
                    pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + ds.Tables[0].Rows[index]["k_polozka_dod"].ToString().Trim()).Length != 0)
                {
                    r.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + ds.Tables[0].Rows[index]["k_polozka_dod"].ToString().Trim())[0]["mnozstvi_sparovane"], pocetDesetinnychMist);
                    r.Cells["mnozstvi_nesparovane"].Value = Matika.Round((decimal)pametMnozstviSparovanePolozky.Select("k_polozka_dod_meneprace = " + ds.Tables[0].Rows[index]["k_polozka_dod"].ToString().Trim())[0]["mnozstvi_nesparovane"], pocetDesetinnychMist);
                }
                else
                {
                    r.Cells["mnozstvi_sparovane"].Value = Matika.Round((decimal)ds.Tables[0].Rows[index]["mnozstvi_sparovane"], pocetDesetinnychMist);
                    // The quantity still to pair is -(mnozstvi_sparovane + DODATEK_mnozstvi). For
                    // example, paired 4 and DODATEK -10 gives -(4 - 10) = 6. A pair like 4 and -4
                    // would give 0, but the query's WHERE clause has already removed such rows.
                    r.Cells["mnozstvi_nesparovane"].Value = Matika.Round(-((decimal)ds.Tables[0].Rows[index]["mnozstvi_sparovane"] + (decimal)ds.Tables[0].Rows[index]["DODATEK_mnozstvi"]), pocetDesetinnychMist);
                }

                ++index;
            }

            // With nothing to choose, OK is disabled, leaving only Storno or closing the window.
            if (dataGridView1.Rows.Count == 0)
            {
                bOK.Enabled = false;
            }

        }

        /// <summary>
        /// Copies every checked row into dtVybraneMeneprace. The designer sets bOK.DialogResult to
        /// OK, so a modal caller receives OK even if no row is checked.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            dtVybraneMeneprace.Columns.Add("OBJmax_cesta_objektu", typeof(string));
            dtVybraneMeneprace.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
            dtVybraneMeneprace.Columns.Add("pol_znacka", typeof(string));
            dtVybraneMeneprace.Columns.Add("pol_nazev", typeof(string));
            dtVybraneMeneprace.Columns.Add("pol_varianta", typeof(string));
            dtVybraneMeneprace.Columns.Add("pol_joc", typeof(decimal));
            dtVybraneMeneprace.Columns.Add("pol_mj", typeof(string));
            // The grid stores k_kateg_dod as a string; the DataRow setter converts it to int when
            // the value is assigned.
            dtVybraneMeneprace.Columns.Add("k_kateg_dod", typeof(int));
            dtVybraneMeneprace.Columns.Add("mnozstvi_sparovane", typeof(decimal));
            dtVybraneMeneprace.Columns.Add("mnozstvi_nesparovane", typeof(decimal));

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if ((bool)r.Cells[0].Value == true)
                {
                    DataRow drVybranaKategorie = dtVybraneMeneprace.NewRow();
                    drVybranaKategorie["OBJmax_cesta_objektu"] = r.Cells["OBJmax_cesta_objektu"].Value;
                    drVybranaKategorie["OBJmax_cesta_objektu_nazev"] = r.Cells["OBJmax_cesta_objektu_nazev"].Value;
                    drVybranaKategorie["pol_znacka"] = r.Cells["pol_znacka"].Value;
                    drVybranaKategorie["pol_nazev"] = r.Cells["pol_nazev"].Value;
                    drVybranaKategorie["pol_varianta"] = r.Cells["pol_varianta"].Value;
                    drVybranaKategorie["pol_joc"] = r.Cells["pol_joc"].Value;
                    drVybranaKategorie["pol_mj"] = r.Cells["pol_mj"].Value;
                    drVybranaKategorie["k_kateg_dod"] = r.Cells["k_kateg_dod"].Value;
                    drVybranaKategorie["mnozstvi_sparovane"] = r.Cells["mnozstvi_sparovane"].Value;
                    drVybranaKategorie["mnozstvi_nesparovane"] = r.Cells["mnozstvi_nesparovane"].Value;
                    dtVybraneMeneprace.Rows.Add(drVybranaKategorie);
                }
            }

            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, so a modal ShowDialog returns Cancel and
        /// dtVybraneMeneprace stays without columns or rows.
        /// </summary>
        private void bStorno_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Double-clicking a row selects only that row and ignores the check boxes. The RowIndex
        /// test skips header clicks, which report -1.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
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

                DataRow drVybranaKategorie = dtVybraneMeneprace.NewRow();
                drVybranaKategorie["OBJmax_cesta_objektu"] = dataGridView1.Rows[e.RowIndex].Cells["OBJmax_cesta_objektu"].Value;
                drVybranaKategorie["OBJmax_cesta_objektu_nazev"] = dataGridView1.Rows[e.RowIndex].Cells["OBJmax_cesta_objektu_nazev"].Value;
                drVybranaKategorie["pol_znacka"] = dataGridView1.Rows[e.RowIndex].Cells["pol_znacka"].Value;
                drVybranaKategorie["pol_nazev"] = dataGridView1.Rows[e.RowIndex].Cells["pol_nazev"].Value;
                drVybranaKategorie["pol_varianta"] = dataGridView1.Rows[e.RowIndex].Cells["pol_varianta"].Value;
                drVybranaKategorie["pol_joc"] = dataGridView1.Rows[e.RowIndex].Cells["pol_joc"].Value;
                drVybranaKategorie["pol_mj"] = dataGridView1.Rows[e.RowIndex].Cells["pol_mj"].Value;
                drVybranaKategorie["k_kateg_dod"] = dataGridView1.Rows[e.RowIndex].Cells["k_kateg_dod"].Value;
                drVybranaKategorie["mnozstvi_sparovane"] = dataGridView1.Rows[e.RowIndex].Cells["mnozstvi_sparovane"].Value;
                drVybranaKategorie["mnozstvi_nesparovane"] = dataGridView1.Rows[e.RowIndex].Cells["mnozstvi_nesparovane"].Value;
                dtVybraneMeneprace.Rows.Add(drVybranaKategorie);

                // Set explicitly here because this path does not go through the bOK button's
                // DialogResult.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Disposes the designer container and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resource file. Setting AllowUserToAddRows to false
        /// here keeps the row-by-index filling in NactiDataGridView aligned with the query result.
        /// The button and double-click handlers are also attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmKategDodPolozkyVyber));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.bOK = new Button();
            this.bStorno = new Button();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Name = "dataGridView1";
            this.toolTip.SetToolTipTitle(this.dataGridView1, resources.GetString("dataGridView1.ToolTipTitle"));
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Name = "bOK";
            this.toolTip.SetToolTipTitle(this.bOK, resources.GetString("bOK.ToolTipTitle"));
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            // 
            // bStorno
            // 
            resources.ApplyResources(this.bStorno, "bStorno");
            this.bStorno.Name = "bStorno";
            this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new EventHandler(this.bStorno_Click);
            // 
            // frmKategDodPolozkyVyber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmKategDodPolozkyVyber";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
