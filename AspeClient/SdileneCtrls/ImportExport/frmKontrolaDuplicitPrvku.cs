/*
 * Shows the rows of duplicate elements from dt_DUP in a grid where only the nova_znacka column can
 * be edited, and hands the edited table to var when button1 is pressed. Callers set dt_DUP and var
 * before the form loads, because Load runs Init. Init fills blank new marks, adds a prvek label
 * column and binds the table. Each edit passes through BeforeEdit, which caches the cell and its
 * position, and then ChangeEdit, which checks the dot format of Pol.rozp values while typing.
 * ValidateEdit then remembers the prior value, and AfterEdit checks uniqueness in the database and
 * length, reverting on failure. button3 writes the grid to a CSV file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using System.IO;

namespace AspeClient.SdileneCtrls.ImportExport
{
    public class frmKontrolaDuplicitPrvku : AspeBaseForm
    {
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
        private Button button1;
        private Label label1;
        private Button button2;
        private Button button3;
        private System.ComponentModel.Container components = null;

        //zakázání křížku pro uzavření formuláře
        private const int MF_BYPOSITION = 0x400;
        [System.Runtime.InteropServices.DllImport("User32")]
        private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);
        [System.Runtime.InteropServices.DllImport("User32")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [System.Runtime.InteropServices.DllImport("User32")]
        private static extern int GetMenuItemCount(IntPtr hWnd);

        /// <summary>
        /// Holds the value of the nova_znacka cell as captured in ValidateEdit, before the edit is
        /// committed; AfterEdit writes it back when a new mark is rejected.
        /// </summary>
        private string oldZnacka = string.Empty;
        /// <summary>
        /// Must be set before Load. It is bound directly as the grid's data source, so grid edits
        /// change this table, and AfterEdit reads its rows by grid row minus one.
        /// </summary>
        public DataTable dt_DUP;
        public AspeServer.Interface.IVarianta var;
        /// <summary>
        /// row, col and cacheZnacka are set in BeforeEdit so that ChangeEdit, whose arguments carry
        /// no cell position, knows which cell is being edited and what to restore.
        /// </summary>
        private int row;
        private int col;
        private string cacheZnacka;

        public frmKontrolaDuplicitPrvku()
        {
            InitializeComponent();
            button3.Text = StringResource.LoadString("strUlozLog");
        }

        /// <summary>
        /// Disables button2 (the Cancel button); Load then also removes the last system menu item
        /// to take away the title-bar close command.
        /// </summary>
        public frmKontrolaDuplicitPrvku(bool EnableStorno)
        {
            InitializeComponent();
            button2.Enabled = false;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializace DataTable a gridu.
        /// </summary>
        private void Init()
        {
            DataTable dt_DUPC = this.dt_DUP;

            if (SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(var.KodVety))
            {
                this.label1.Text = StringResource.LoadString("strDuplicitniZnackyAgr");
            }
            else
            {
                this.label1.Text = StringResource.LoadString("strDuplicitniZnacky");
            }

            // Rows without a new mark get a placeholder made of "O" and the 1-based row position,
            // so the fifth row (i = 4) becomes "O5".
            for (int i = 0; i < dt_DUPC.Rows.Count; i++)
            {
                if (dt_DUPC.Rows[i]["nova_znacka"].ToString() == "")
                {
                    dt_DUPC.Rows[i]["nova_znacka"] = "O" + (i + 1).ToString();
                }
            }

            // Adds a column for the element label; the table must not already contain prvek, so
            // Init can run only once per table.
            dt_DUPC.Columns.Add("prvek", typeof(string));

            foreach (DataRow row in dt_DUPC.Rows)
            {
                // Maps k_typ_uzlu to a display label; code 13 and any unlisted code leave prvek
                // null. The cast requires k_typ_uzlu to hold a boxed int.
                switch (((int)row["k_typ_uzlu"]))
                {
                    case 12:
                        row["prvek"] = "Objekt";
                        break;
                    case 13:
                        break;
                    case 14:
                        row["prvek"] = "Stav.Díl";
                        break;
                    case 15:
                        row["prvek"] = "Pol.rozp";
                        break;
                    case 26:
                        row["prvek"] = "Milník";
                        break;
                    case 43:
                        row["prvek"] = "Činnost";
                        break;
                }
                // The path is stored with × as separator; turning it into line breaks shows each
                // segment on its own line, and AutoSizeRows at the end grows the rows to fit.
                row["seq"] = row["seq"].ToString().Replace("×", "\r\n");
            }


            C1.Win.C1FlexGrid.CellStyle cs = this.c1FlexGrid2.Styles.Add("Editovatelne");
            cs.ForeColor = Color.Blue;
            cs.BackColor = Color.LightYellow;
            cs.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            this.c1FlexGrid2.DataSource = dt_DUPC;

            // After binding, the added prvek column is last; moving it to index 1 places it right
            // after the column at index 0.
            this.c1FlexGrid2.Cols.Move(this.c1FlexGrid2.Cols.Count - 1, 1);

            foreach (C1.Win.C1FlexGrid.Column col in this.c1FlexGrid2.Cols)
            {
                // Only the named columns stay visible, and only nova_znacka can be edited; every
                // other bound column is hidden. Merging on znacka, seq and prvek joins equal
                // adjacent cells, since the grid uses RestrictRows merging.
                switch (col.Name)
                {
                    case "znacka":
                        col.Caption = StringResource.LoadString("strZnacka");
                        col.AllowEditing = false;
                        col.AllowMerging = true;
                        break;
                    case "nazev":
                        col.Caption = StringResource.LoadString("strNazev");
                        col.AllowEditing = false;
                        col.Width = 200;
                        break;
                    case "nova_znacka":
                        col.Caption = StringResource.LoadString("strNewTag");
                        col.AllowEditing = true;
                        col.Style = this.c1FlexGrid2.Styles["Editovatelne"];

                        break;
                    case "seq":
                        col.Caption = StringResource.LoadString("strCesta");
                        col.AllowEditing = false;
                        col.AllowMerging = true;
                        break;
                    case "prvek":
                        col.Caption = StringResource.LoadString("strPrvek");
                        col.AllowEditing = false;
                        col.AllowMerging = true;
                        break;
                    // The column with an empty name is not bound to a table field and is kept
                    // narrow.
                    case "":
                        col.Width = 10;
                        break;
                    default:
                        col.Visible = false;
                        break;

                }
            }


            this.c1FlexGrid2.AutoSizeRows();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKontrolaDuplicitPrvku));
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid2.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
            this.c1FlexGrid2.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.RowsUniform;
            this.c1FlexGrid2.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.Rows.Count = 1;
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            this.c1FlexGrid2.ChangeEdit += new System.EventHandler(this.c1FlexGrid2_ChangeEdit);
            this.c1FlexGrid2.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterEdit);
            this.c1FlexGrid2.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.c1FlexGrid2_ValidateEdit);
            this.c1FlexGrid2.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_BeforeEdit);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // frmKontrolaDuplicitPrvku
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.c1FlexGrid2);
            this.Controls.Add(this.button2);
            this.Name = "frmKontrolaDuplicitPrvku";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmKontrolaDuplicitPrvku_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.ResumeLayout(false);

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The data source is dt_DUP itself, so it carries every accepted edit; button1 also
            // has DialogResult OK and closes the form after this.
            DataTable dt = c1FlexGrid2.DataSource as DataTable;
            var.UlozNoveZnackyDuplicitnichPrvku(dt);
        }

        private void frmKontrolaDuplicitPrvku_Load(object sender, EventArgs e)
        {
            Init();
            // button2 is disabled by the EnableStorno constructor, and in that case the close
            // command is removed as well.
            if (!button2.Enabled)
            {
                //zakázání křížku pro uzavření formuláře
                IntPtr hMenu = GetSystemMenu(Handle, false);
                int menuItemCount = GetMenuItemCount(hMenu);
                // The close command is taken as the last entry of the system menu and removed by
                // position.
                RemoveMenu(hMenu, menuItemCount - 1, MF_BYPOSITION);
            }
        }

        private void c1FlexGrid2_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // A new mark is accepted only if no sibling with the same parent k_predch and node
            // type already has it as its ID, and only if it fits the length limit of 19 characters
            // for Pol.rozp or 15 for others. On any rejection both the grid cell and the table row
            // are reset to oldZnacka.
            if (c1FlexGrid2.Cols[e.Col].Name == "nova_znacka")
            {
                // Grid row 0 is the header, so grid row n is table row n - 1; this holds because
                // sorting and dragging are turned off.
                DataRow row = dt_DUP.Rows[e.Row - 1];
                DataSet ds;
                // id prvku ve varianty resi funkce uf_IDPrvkuVarianty
                string strSQL = "";
                // For k_typ_uzlu 15, dots are also replaced before comparison; for all types,
                // single quotes are doubled so the value fits inside the SQL string literal.
                if (object.Equals(row["k_typ_uzlu"], 15))
                {
                    strSQL = string.Format("select count(*) from r_strom " +
                            " where k_predch = {0} and k_typ_uzlu = {1} " +
                            " and dbo.uf_IDPrvkuVarianty(r_strom.k_vety, r_strom.k_typ_uzlu) = '{2}'", row["k_predch"], row["k_typ_uzlu"], row["nova_znacka"].ToString().Replace('.', '®').Replace("'", "''"));
                }
                else
                {
                    strSQL = string.Format("select count(*) from r_strom " +
                            " where k_predch = {0} and k_typ_uzlu = {1} " +
                            " and dbo.uf_IDPrvkuVarianty(r_strom.k_vety, r_strom.k_typ_uzlu) = '{2}'", row["k_predch"], row["k_typ_uzlu"], row["nova_znacka"].ToString().Replace("'", "''"));
                }
                ds = var.ProvedPrikazVracejiciData(strSQL);

                // A missing or empty result is handled like an existing mark, and the edit is
                // reverted.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (object.Equals(ds.Tables[0].Rows[0][0], 0))
                    {

                        if (c1FlexGrid2[e.Row, "prvek"].ToString().Trim() == "Pol.rozp")
                        {
                            // With the ChangeEdit limits of 15 characters before the last dot and
                            // 3 after, a Pol.rozp mark is at most 15 + 1 + 3 = 19 characters.
                            if (c1FlexGrid2[e.Row, e.Col].ToString().Length > 19)
                            {
                                e.Cancel = true;
                                MessageBox.Show(StringResource.LoadString("strDelkaZnacky2"));
                                this.c1FlexGrid2[e.Row, e.Col] = oldZnacka;
                                row["nova_znacka"] = oldZnacka;
                                return;
                            }
                        }
                        else
                        {
                            if (c1FlexGrid2[e.Row, e.Col].ToString().Length > 15)
                            {
                                e.Cancel = true;
                                MessageBox.Show(StringResource.LoadString("strDelkaZnacky"));
                                this.c1FlexGrid2[e.Row, e.Col] = oldZnacka;
                                row["nova_znacka"] = oldZnacka;
                                return;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(StringResource.LoadString("strNelzeZnackaExistuje"));
                        this.c1FlexGrid2[e.Row, e.Col] = oldZnacka;
                        row["nova_znacka"] = oldZnacka;
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(StringResource.LoadString("strNelzeZnackaExistuje"));
                    this.c1FlexGrid2[e.Row, e.Col] = oldZnacka;
                    row["nova_znacka"] = oldZnacka;
                    return;

                }

            }
        }

        private void c1FlexGrid2_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
        {
            if (c1FlexGrid2.Cols[e.Col].Name == "nova_znacka")
            {
                // Runs before the edited value is committed, so the cell still holds the previous
                // mark.
                this.oldZnacka = this.c1FlexGrid2[e.Row, e.Col].ToString();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            SaveFileDialog diag = new SaveFileDialog();
            diag.Filter = "CSV File|*.csv";
            if(diag.ShowDialog() == DialogResult.OK)
            {
                // Opened in append mode, so choosing an existing file adds the rows after its
                // current content.
                StreamWriter swFile = new StreamWriter(diag.FileName, true, Encoding.UTF8);

                string line = "";
                bool skipFirst = false;
                // Row 0 is the header, so the first line written holds the column captions.
                for(int j = 0; j < this.c1FlexGrid2.Rows.Count; j++)
                {
                    skipFirst = false;
                    line = "";
                    foreach (C1.Win.C1FlexGrid.Column col in this.c1FlexGrid2.Cols)
                    {
                        // skipFirst is false only for the first column, so that column is never
                        // written; of the rest, only visible columns are written, each followed by
                        // a semicolon.
                        if (col.Visible & skipFirst)
                        {
                            // In data rows the column at index 6 is written as bracketed segments,
                            // so a cell "A\r\nB" becomes "[A]/[B]".
                            if (j != 0 && col.Index == 6)
                            {
                                line += "[" + this.c1FlexGrid2[j, col.Index].ToString().Trim().Replace("\r\n", "]/[") + "];";
                            }
                            else
                            {
                                line += this.c1FlexGrid2[j, col.Index].ToString() + ";";
                            }
                        }
                        skipFirst = true;
                    }
                    // Drops the trailing semicolon, then strips any remaining line breaks so each
                    // grid row stays on one CSV line.
                    line = line.Remove(line.Length - 1);
                    line = line.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                    swFile.WriteLine(line);
                }
                swFile.Close();

                MessageBox.Show(StringResource.LoadString("strSouborCSVUlozen"), "Aspe");
            }
        }

        private void c1FlexGrid2_ChangeEdit(object sender, EventArgs e)
        {
            // Runs on each change of the editor text. For Pol.rozp rows the text must contain a
            // dot, with at most 15 characters before the last dot and at most 3 after; otherwise
            // the editor and the cell fall back to cacheZnacka. For example, "ABC.12" is kept,
            // while "ABC" or "ABC.1234" is reverted.
            if(c1FlexGrid2.Cols[this.col].Name == "nova_znacka")
            {
                // Skips the header row.
                if (this.row != 0)
                {
                    if (c1FlexGrid2[this.row, "prvek"].ToString().Trim() == "Pol.rozp")
                    {
                        if (this.c1FlexGrid2.Editor.Text.Contains(".") == false)
                        {
                            this.c1FlexGrid2[this.row, this.col] = cacheZnacka;
                            this.c1FlexGrid2.Editor.Text = cacheZnacka;
                        }
                        else
                        {
                            string value = this.c1FlexGrid2.Editor.Text.ToString();
                            string part1 = this.c1FlexGrid2.Editor.Text.ToString().Substring(0, this.c1FlexGrid2.Editor.Text.ToString().LastIndexOf('.'));
                            string part2 = this.c1FlexGrid2.Editor.Text.ToString().Substring((this.c1FlexGrid2.Editor.Text.ToString().LastIndexOf('.') + 1), value.Length - this.c1FlexGrid2.Editor.Text.ToString().LastIndexOf('.') - 1);

                            if (part1.Length > 15 || part2.Length > 3)
                            {
                                this.c1FlexGrid2[this.row, this.col] = cacheZnacka;
                                this.c1FlexGrid2.Editor.Text = cacheZnacka;
                            }
                            else
                            {
                                this.c1FlexGrid2[this.row, this.col] = this.c1FlexGrid2.Editor.Text;
                            }
                        }
                    }
                }
            }
        }

        private void c1FlexGrid2_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Caches the cell's value and position before editing starts, for use by ChangeEdit.
            cacheZnacka = c1FlexGrid2[e.Row, e.Col].ToString();
            this.row = e.Row;
            this.col = e.Col;
        }
    }
}
