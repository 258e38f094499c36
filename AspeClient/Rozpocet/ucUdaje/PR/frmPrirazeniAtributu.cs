/*
 * A dialog that lists attribute and value pairs for one item, with a check column "zvoleno2" that
 * allows at most one checked value per attribute. Init must run before the dialog is shown. It
 * fills the header label and specification text, reshapes the "atributi" table, pre-checks pairs
 * already stored for the current item, binds a shared DataView to the grid and restores saved
 * column widths. AfterEdit enforces the one-per-attribute rule, and the check box switches the
 * view to checked rows only. VratVybrane returns that same view filtered to checked rows. Every
 * column resize stores the column layout under KlicKonfigurace.
 */
namespace AspeClient.Rozpocet.ucUdaje.PR
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data.OleDb;

    using AspeClient.Tools;

    using AspeClient.SdileneCtrls.Buttons;
    using AspeClient.SdileneCtrls.TextBoxs;

    using C1.Win.C1FlexGrid;
    using C1.Win.C1FlexGrid.Util;

    /// <summary>
    /// Formulář pro přiřazení atributů položce
    /// </summary>
    public class frmPrirazeniAtributu : AspeBaseForm
    {
        C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
        private Button button1;
        private Button button2;
        private Label labelZnackaNazev;
        private AspeCheckBox checkBox1;
        private IContainer components;
        private TextBox textBoxSpecifikace;

        /// <summary>
        /// Key under which the column layout list is written and read back through Konfigurace.
        /// </summary>
        const string KlicKonfigurace = "frmPrirazeniAtributuFlex";
          
        DataView dv1;

        /// <summary>
        /// Set while AfterEdit updates the other rows of the same attribute, so the handler does
        /// not run again during those writes.
        /// </summary>
        bool _blockedAfteredit = false;
        /// <summary>
        /// Brown pen for the line drawn above the first row of each attribute group.
        /// </summary>
        private Pen _bdrPen;
        public frmPrirazeniAtributu()
        {
            InitializeComponent();
            _bdrPen = new Pen(Color.Brown);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrirazeniAtributu));
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.labelZnackaNazev = new System.Windows.Forms.Label();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.textBoxSpecifikace = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid2.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
            this.c1FlexGrid2.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.ColumnsUniform;
            this.c1FlexGrid2.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.AutoResize = false;
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid2.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.Rows.Count = 1;
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.ToolTipTitle"));
            this.c1FlexGrid2.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterResizeColumn);
            this.c1FlexGrid2.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterEdit);
            this.c1FlexGrid2.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(c1FlexGrid2_OwnerDrawCell);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            // 
            // labelZnackaNazev
            // 
            resources.ApplyResources(this.labelZnackaNazev, "labelZnackaNazev");
            this.labelZnackaNazev.Name = "labelZnackaNazev";
            this.helpProvider.SetShowHelp(this.labelZnackaNazev, ((bool)(resources.GetObject("labelZnackaNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelZnackaNazev, resources.GetString("labelZnackaNazev.ToolTipTitle"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BigSquare = false;
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            // 
            // textBoxSpecifikace
            // 
            resources.ApplyResources(this.textBoxSpecifikace, "textBoxSpecifikace");
            this.textBoxSpecifikace.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxSpecifikace.Name = "textBoxSpecifikace";
            this.textBoxSpecifikace.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.textBoxSpecifikace, ((bool)(resources.GetObject("textBoxSpecifikace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxSpecifikace, resources.GetString("textBoxSpecifikace.ToolTipTitle"));
            // 
            // frmPrirazeniAtributu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.textBoxSpecifikace);
            this.Controls.Add(this.c1FlexGrid2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.labelZnackaNazev);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrirazeniAtributu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmPrirazeniAtributu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion

        #region Veřejné metody

        /// <summary>
        /// The filter is applied to the view the grid is bound to, so the grid also shows only
        /// checked rows afterwards.
        /// </summary>
        public DataView VratVybrane()
        {
            dv1.RowFilter = "zvoleno2 = true";
            return dv1;
        }

        /// <summary>
        /// Expects Tables[0] to have a first row with znacka, nazev and specifikace, and a table
        /// "atributi" with znacka_atribut, znacka_hodnota, nazev_atribut and nazev_hodnoty. It is
        /// meant to run once per data set, because it removes columns and adds zvoleno2.
        /// </summary>
        public void Init(DataSet ds_zDZ)
        {
            ArrayList arrayKonfiguraceSloupcu = null;
            bool byloNastavenoNeconEsteJednou = false;
            object o = null;
            // Any failure while reading the saved layout is ignored, and the grid then keeps its
            // default widths.
            try
            {
                o = Konfigurace.VratKonfiguraci(KlicKonfigurace, false);
            }
            catch (Exception)
            {
                o = null;
            }
            if (o != null)
            {
                try
                {
                    // If the stored object is not an ArrayList, the flag stays false and the saved
                    // widths are skipped.
                    arrayKonfiguraceSloupcu = (ArrayList)o;
                    if (arrayKonfiguraceSloupcu.Count > 0)
                    {
                        byloNastavenoNeconEsteJednou = true;
                    }
                }
                catch (Exception)
                {
                    o = null;
                }
            }

            this.labelZnackaNazev.Text = ds_zDZ.Tables[0].Rows[0]["znacka"].ToString().Trim() + "    " + ds_zDZ.Tables[0].Rows[0]["nazev"].ToString().Trim();

            //Vyřešení automatického zjištění počtu řádků specifikace

            this.textBoxSpecifikace.Text = ds_zDZ.Tables[0].Rows[0]["specifikace"].ToString().Trim().Replace("\r","").Replace("\n","\r\n");
             
           int pocetRadkuSpec = this.textBoxSpecifikace.Lines.Length;
           
            // At most 6 lines are shown, with a scroll bar for more; at 16 px per line, 4 lines
            // give 64 px and 9 lines are capped at 96 px.
            if (pocetRadkuSpec > 6)
            {
                pocetRadkuSpec = 6;
                this.textBoxSpecifikace.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                this.textBoxSpecifikace.ScrollBars = ScrollBars.None;
            }

            //Uvolnění místa pro Specifikaci
            this.textBoxSpecifikace.Height = 16 * (pocetRadkuSpec);

            this.c1FlexGrid2.Top = this.textBoxSpecifikace.Bottom;
            // The grid is moved under the text and loses its height, plus 30 px back; for a 300 px
            // grid and 64 px of text it becomes 266 px.
            this.c1FlexGrid2.Height = this.c1FlexGrid2.Height - this.textBoxSpecifikace.Height + 30;
            

            // These columns are removed from the table so the bound grid does not show them.
            ds_zDZ.Tables["atributi"].Columns.Remove("znacka_atribut");
            ds_zDZ.Tables["atributi"].Columns.Remove("znacka_hodnota");

            ds_zDZ.Tables["atributi"].Columns.Add("zvoleno2", typeof(System.Boolean));
            ds_zDZ.Tables["atributi"].Columns["zvoleno2"].DefaultValue = false;


            // DefaultValue applies only to rows added later, so existing rows, which hold DBNull
            // in the new column, are set to false explicitly.
            foreach (DataRow dr in ds_zDZ.Tables["atributi"].Rows)
            {
                dr["zvoleno2"] = false;
            }
            
            // Pairs already stored in the current item's r_polozky_atributy table start out
            // checked.
            this.ZvolDriveVybrane(ds_zDZ.Tables["atributi"], Aktualni.PolRozp.VetaDS.Tables["r_polozky_atributy"]);

            dv1 = new DataView(ds_zDZ.Tables["atributi"]);
            // The grid cannot add or delete rows through this view.
            dv1.AllowDelete = false;
            dv1.AllowNew = false;

            c1FlexGrid2.DataSource = dv1;
         

            
            ((RowCol)c1FlexGrid2.Cols["nazev_atribut"]).AllowMerging = true;

            c1FlexGrid2.Cols["nazev_atribut"].Caption = StringResource.GetString("strAtribut");
           
            c1FlexGrid2.Cols["nazev_hodnoty"].Caption = StringResource.GetString("strHodnota");
            
            c1FlexGrid2.Cols["zvoleno2"].Caption = "";
            // The check column has a fixed 24 px width; only the two text columns take widths from
            // the saved layout.
            c1FlexGrid2.Cols["zvoleno2"].Width = 24;

            ((RowCol)c1FlexGrid2.Cols["zvoleno2"]).AllowResizing = false;
            ((RowCol)c1FlexGrid2.Cols["nazev_atribut"]).AllowEditing = false;
            ((RowCol)c1FlexGrid2.Cols["nazev_hodnoty"]).AllowEditing = false;

            if (byloNastavenoNeconEsteJednou)
            {           
                // Only the width is restored from the saved entries, and only for nazev_atribut
                // and nazev_hodnoty.
                foreach (SloupecGridu sloupecGridu in arrayKonfiguraceSloupcu)
                {
                    if (sloupecGridu.id == "nazev_atribut" || sloupecGridu.id == "nazev_hodnoty")
                    {
                        c1FlexGrid2.Cols[sloupecGridu.id].Width = sloupecGridu.iSirkaSloupce;
                    }
                }
            }
        }

        private void c1FlexGrid2_AfterEdit(object sender, RowColEventArgs e)
        {
            if (_blockedAfteredit) return;

            DataTable dt = dv1.Table;

            // DataIndex maps the grid row to its position in the possibly filtered view, and the
            // row is fetched before the check box change below alters the filter.
            int iDataIndex = c1FlexGrid2.Rows[e.Row].DataIndex;
            DataRow dr = dv1[iDataIndex].Row;
            CheckEnum ce = c1FlexGrid2.GetCellCheck(e.Row, e.Col);
            if (ce == CheckEnum.Unchecked)
            {
                dr["zvoleno2"] = false;
            }

            // Any edit turns the "checked only" filter off, and through CheckedChanged the view
            // again shows all rows.
            if (this.checkBox1.Checked)
            {
                checkBox1.Checked = false;
            }

            //ošetření pouze jednohou požadovaného atributu
            if (c1FlexGrid2.Cols[e.Col].Name == "zvoleno2")
            {
                _blockedAfteredit = true;
                if (ce == CheckEnum.Checked)
                {
                    // Single quotes are doubled for the DataTable expression; for example, the
                    // value O'Neil becomes 'O''Neil'.
                    String filter = string.Format("nazev_atribut = '{0}'", dr["nazev_atribut"].ToString().Replace("'", "''"));
                    foreach (DataRow dr2 in dt.Select(filter))
                    {
                        // Among rows of the same attribute, only those with the clicked value stay
                        // checked and all others are cleared, so checking one value unchecks its
                        // siblings.
                        if (Object.Equals(dr2["nazev_hodnoty"], dr["nazev_hodnoty"].ToString()))
                        {
                            dr2["zvoleno2"] = true;
                        }
                        else
                        {
                            dr2["zvoleno2"] = false;
                        }
                    }
                }
                _blockedAfteredit = false;
            }

             
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // All row changes are committed, so every row is Unchanged before the filter is
            // switched.
            dv1.Table.AcceptChanges();

            if (this.checkBox1.Checked)
            {
                dv1.RowFilter = "zvoleno2 = true";
            }
            else
            {
                dv1.RowFilter = "";
            }
        }



        #endregion

        #region Privátní metody
       

        /// <summary>
        /// Zaškrtne v tabulce <paramref name="tableVeFlexu"/> atributy a hodnoty, které jsou uvedeny v tabulce <paramref name="tableVybranejch"/>
        /// </summary>
        /// <param name="tableVeFlexu"></param>
        /// <param name="tableVybranejch"></param>
        private void ZvolDriveVybrane(DataTable tableVeFlexu, DataTable tableVybranejch)
        {
            foreach (DataRow dr in tableVybranejch.Rows)
            {
                // Deleted rows are skipped because their field values cannot be read.
                if (dr.RowState != DataRowState.Deleted)
                {
                    string filter = string.Format("nazev_atribut = '{0}' AND nazev_hodnoty = '{1}'", dr["nazev_atribut"].ToString().Replace("'", "''"), dr["nazev_hodnoty"].ToString().Replace("'", "''"));
                    DataRow[] drs = tableVeFlexu.Select(filter);
                    if (drs.Length > 0)
                    {
                        // Only the first matching row is checked, even if several rows match.
                        drs[0]["zvoleno2"] = true;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Marked serializable; a list of these is what UlozKonfiguraci hands to Konfigurace and
        /// what Init casts back.
        /// </summary>
        [Serializable]
        private struct SloupecGridu
        {
           public String nazev_sloupce;
           public String id;
           public int iSirkaSloupce;
           public C1.Win.C1FlexGrid.TextAlignEnum TextAlign;
           public bool visible;
        }


        public void UlozKonfiguraci()
        {   
            ArrayList arrayKonfiguraceSloupcu = ZjistiAktualniKonfiguraciSloupcuFlexGridu();

            // An empty column list is not written, so an earlier saved layout stays in place.
            if (arrayKonfiguraceSloupcu.Count > 0)
            {
                Konfigurace.ZapisKonfiguraci(KlicKonfigurace, arrayKonfiguraceSloupcu, true);
            }
        }

        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList arrayKonfiguraceSloupcu = new ArrayList();

            // Every grid column is recorded, including any fixed column.
            foreach (C1.Win.C1FlexGrid.Column col in c1FlexGrid2.Cols)
            {
                SloupecGridu sloupec = new SloupecGridu();

                    sloupec.nazev_sloupce = col.Caption;
                    sloupec.id = col.Name;
                    sloupec.visible = ((RowCol)col).Visible;
                    sloupec.iSirkaSloupce = col.Width;
                    sloupec.TextAlign = ((RowCol)col).TextAlign;
                    arrayKonfiguraceSloupcu.Add(sloupec);
            }
            return arrayKonfiguraceSloupcu;
        }

        private void c1FlexGrid2_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // The layout is saved after each column resize, not only when the dialog closes.
            UlozKonfiguraci();
        }

        private void c1FlexGrid2_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            if (e.Row > 0)
            {
                    // For data rows (row 0 is the header), the cell is drawn normally and a line
                    // is added at its top when the row starts a merged range in column 0. Every
                    // cell of that row is handled, so the line runs across the whole row and
                    // separates the attribute groups.
                    if (c1FlexGrid2.GetMergedRange(e.Row, 0).TopRow == e.Row)
                    {
                        e.DrawCell();
                        Graphics g = e.Graphics; 
                        Rectangle rc = e.Bounds;
                        g.DrawLine(_bdrPen, rc.X, rc.Y, rc.X + rc.Width, rc.Y );
                    }
            }
        }

        private void frmPrirazeniAtributu_Load(object sender, EventArgs e)
        {

        }
    }

}
