/*
 * A dialog that prices a variant from a ranked list of offers. On construction it reads the parent
 * job's key and base variant, fetches the competition and evaluation data from the owning module
 * control, and shows the ranking table in a read-only grid. It then fills a combo with variants
 * joined to their jobs and preselects the base variant. Each loader ends by calling Enable, which
 * uses the grid and combo state to decide which controls are usable. OK takes an offer key from
 * the grid, applies its prices, stores the text box as the selected variant's note, recalculates
 * the variant and closes.
 */
namespace AspeClient.modulNabidky
{
    using AspeClient;
    using AspeClient.modulAspe;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1List;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmOceneni : AspeBaseForm
    {
        private Button button1;
        private C1FlexGrid fg;
        /// <summary>
        /// Variant handed over by the owning control. Its Parent is cast to IZakazka, it runs the
        /// queries, and it receives the price update.
        /// </summary>
        private IVarianta _var;
        /// <summary>
        /// Ranking table returned by the owning control. It is appended to _ds and becomes the
        /// grid's data source.
        /// </summary>
        private DataTable _dt;
        private DataSet _ds;
        /// <summary>
        /// Key of the current job. FetchRowStyle compares it with each combo row's kz column.
        /// </summary>
        private int _kz;
        /// <summary>
        /// Base variant key of the current job. It is preselected in the combo and coloured
        /// green-yellow.
        /// </summary>
        private int _var_zakl;
        private modulNabidkyControl _hlavni;
        private IContainer components;
        private C1Combo c1Combo1;
        private Label label1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Button button2;
        private TextBox textBox1;
        private Label label2;

        public frmOceneni(modulNabidkyControl hlavni)
        {
            this.InitializeComponent();
            this._hlavni = hlavni;
            this._var = this._hlavni._var;
            // InitializeComponent must create fg and c1Combo1, and _var must be set, before
            // NactiDataPoradi binds the controls and reads the parent job.
            this.NactiDataPoradi();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Enable()
        {
            // OK needs at least one data row below the header and a selected variant.
            this.button1.Enabled = (this.fg.Rows.Count > 1) && (this.c1Combo1.SelectedIndex != -1);
            // The combo is enabled only when it is bound to a DataTable that has rows. If the
            // variant query returns nothing, NaplnComboBoxVarianty leaves it unbound and it stays
            // disabled.
            if ((this.c1Combo1.DataSource is DataTable) && (((DataTable) this.c1Combo1.DataSource).Rows.Count > 0))
            {
                this.c1Combo1.Enabled = true;
            }
            else
            {
                this.c1Combo1.Enabled = false;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOceneni));
            C1.Win.C1List.Style style = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.button1 = new Button();
            this.panel1 = new Panel();
            this.button2 = new Button();
            this.fg = new C1FlexGrid();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.c1Combo1 = new C1Combo();
            this.label1 = new Label();
            ((ISupportInitialize) this.errorProvider).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.fg).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize) this.c1Combo1).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, (bool) resources.GetObject("button1.ShowHelp"));
            this.button1.Click += new EventHandler(this.button1_Click);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, (bool) resources.GetObject("panel1.ShowHelp"));
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, (bool) resources.GetObject("button2.ShowHelp"));
            this.button2.Click += new EventHandler(this.button2_Click);
            this.fg.AllowEditing = false;
            this.fg.AllowResizing = AllowResizingEnum.None;
            this.fg.AllowSorting = AllowSortingEnum.None;
            this.fg.BackColor = SystemColors.Window;
            resources.ApplyResources(this.fg, "fg");
            this.fg.ForeColor = SystemColors.WindowText;
            this.fg.Name = "fg";
            this.fg.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.helpProvider.SetShowHelp(this.fg, (bool) resources.GetObject("fg.ShowHelp"));
            this.fg.Styles = new CellStyleCollection(resources.GetString("fg.Styles"));
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.c1Combo1);
            this.panel2.Controls.Add(this.label1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, (bool) resources.GetObject("panel2.ShowHelp"));
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Controls.Add(this.label2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, (bool) resources.GetObject("panel3.ShowHelp"));
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.helpProvider.SetShowHelp(this.textBox1, (bool) resources.GetObject("textBox1.ShowHelp"));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, (bool) resources.GetObject("label2.ShowHelp"));
            this.c1Combo1.AddItemCols = 0;
            this.c1Combo1.AddItemSeparator = ';';
            this.c1Combo1.AllowColMove = true;
            this.c1Combo1.AllowRowSizing = RowSizingEnum.AllRows;
            this.c1Combo1.AllowSort = true;
            this.c1Combo1.AlternatingRows = false;
            this.c1Combo1.AutoCompletion = true;
            this.c1Combo1.BackColor = SystemColors.Window;
            this.c1Combo1.BorderStyle = BorderStyle.Fixed3D;
            this.c1Combo1.Caption = "";
            this.c1Combo1.CaptionHeight = 0x11;
            this.c1Combo1.CaptionStyle = style;
            this.c1Combo1.CellTips = CellTipEnum.NoCellTips;
            this.c1Combo1.CellTipsWidth = 0;
            this.c1Combo1.ColumnCaptionHeight = 0x11;
            this.c1Combo1.ColumnFooterHeight = 0x11;
            this.c1Combo1.ColumnWidth = -1;
            this.c1Combo1.Cursor = Cursors.IBeam;
            this.c1Combo1.DataMode = DataModeEnum.Normal;
            this.c1Combo1.DeadAreaBackColor = Color.Empty;
            this.c1Combo1.DefColWidth = 0;
            this.c1Combo1.EditBackColor = SystemColors.Window;
            this.c1Combo1.EditFont = new Font("Microsoft Sans Serif", 8.25f);
            this.c1Combo1.EditForeColor = SystemColors.WindowText;
            this.c1Combo1.EditorHeight = 0x15;
            this.c1Combo1.EvenRowStyle = style2;
            this.c1Combo1.FooterStyle = style3;
            this.c1Combo1.GapHeight = 2f;
            this.c1Combo1.HeadingStyle = style4;
            this.c1Combo1.HighLightRowStyle = style5;
            this.c1Combo1.IntegralHeight = false;
            this.c1Combo1.ItemHeight = 15;
            resources.ApplyResources(this.c1Combo1, "c1Combo1");
            this.c1Combo1.MatchEntryTimeout = 100.0;
            this.c1Combo1.MaxDropDownItems = 5;
            this.c1Combo1.MaxLength = 0x7fff;
            this.c1Combo1.MouseCursor = Cursors.Default;
            this.c1Combo1.Name = "c1Combo1";
            this.c1Combo1.OddRowStyle = style6;
            this.c1Combo1.PartialRightColumn = true;
            this.c1Combo1.PropBag = resources.GetString("c1Combo1.PropBag");
            this.c1Combo1.RowDivider.Color = Color.DarkGray;
            this.c1Combo1.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo1.RowSubDividerColor = Color.DarkGray;
            this.c1Combo1.RowTracking = true;
            this.c1Combo1.ScrollTips = false;
            this.c1Combo1.SelectedStyle = style7;
            this.c1Combo1.SelectedText = "";
            this.c1Combo1.SelectionLength = 0;
            this.c1Combo1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.c1Combo1, (bool) resources.GetObject("c1Combo1.ShowHelp"));
            this.c1Combo1.Style = style8;
            this.c1Combo1.FetchRowStyle += new FetchRowStyleEventHandler(this.c1Combo1_FetchRowStyle);
            this.c1Combo1.SelectedValueChanged += new EventHandler(this.c1Combo1_SelectedValueChanged);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, (bool) resources.GetObject("label1.ShowHelp"));
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.fg);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.Name = "frmOceneni";
            this.helpProvider.SetShowHelp(this, (bool) resources.GetObject("$this.ShowHelp"));
            base.ShowInTaskbar = false;
            ((ISupportInitialize) this.errorProvider).EndInit();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize) this.fg).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize) this.c1Combo1).EndInit();
            base.ResumeLayout(false);
        }

        private void NactiDataPoradi()
        {
            IPrvek parent = this._var.Parent;
            DataSet vlastnostiZakazky = ((IZakazka) parent).VratVlastnosti(new string[] { "kod", "k_var_zakl" });
            // Both values are unboxed straight to int, so a DBNull kod or k_var_zakl throws here.
            this._kz = (int) vlastnostiZakazky.Tables[0].Rows[0]["kod"];
            this._var_zakl = (int) vlastnostiZakazky.Tables[0].Rows[0]["k_var_zakl"];
            this._ds = null;
            // _ds is reset to null before this ref call and is used afterwards without a check, so
            // the call must supply the data set as well as the ranking table.
            this._hlavni.VratDataSoutezeAVyhodnoceni(ref this._ds, out this._dt, true);
            // VzhledGridu binds the last table of _ds, so the ranking table must be added before
            // it runs.
            this._ds.Tables.Add(this._dt);
            this.VzhledGridu();
            this.NaplnComboBoxVarianty();
        }

        private void VzhledGridu()
        {
            // Because the ranking table was added last, Count - 1 selects it. For example, if the
            // control returned two tables, _dt sits at index 2.
            this.fg.DataSource = this._ds.Tables[this._ds.Tables.Count - 1];
            this.fg.Cols[0].Visible = false;
            // Column 2 is hidden but still read by button1_Click as the offer key.
            this.fg.Cols[2].Visible = false;
            foreach (Row row in this.fg.Rows)
            {
                if (row.Index == 1)
                {
                    // The top-ranked row gets the "First" style and later rows get "Next"; the
                    // header row is left alone.
                    row.Style = this.fg.Styles["First"];
                }
                else if (row.Index > 1)
                {
                    row.Style = this.fg.Styles["Next"];
                }
            }
            // At this point the combo is still unbound, so this call leaves it disabled until
            // NaplnComboBoxVarianty calls Enable again.
            this.Enable();
        }

        private void NaplnComboBoxVarianty()
        {
            // The query has no where clause, so variants of every job are listed. FetchRowStyle
            // then marks the ones that belong to the current job.
            string prikaz = "select st.znacka as st_znacka,st.nazev as st_nazev,var.znacka,var.nazev,var.kod,st.kod as kz from r_zakazky_var var inner join r_zakazky st on st.kod = var.k_zakazka";
            DataSet dsVarianty = this._var.ProvedPrikazVracejiciData(prikaz);
            if ((dsVarianty != null) && (dsVarianty.Tables.Count > 0))
            {
                DataTable tabulkaVariant = dsVarianty.Tables[0];
                if ((tabulkaVariant != null) && (tabulkaVariant.Rows.Count > 0))
                {
                    this.c1Combo1.DataSource = tabulkaVariant;
                    // Indexes 4 and 5 are kod and kz in the query's column order. Reordering the
                    // select shifts them, and FetchRowStyle reads these columns by name.
                    this.c1Combo1.Splits[0].DisplayColumns[4].Visible = false;
                    this.c1Combo1.Splits[0].DisplayColumns[5].Visible = false;
                    this.c1Combo1.DropdownWidth = 500;
                    this.c1Combo1.Splits[0].DisplayColumns[0].AutoSize();
                    this.c1Combo1.Splits[0].DisplayColumns[1].AutoSize();
                    this.c1Combo1.Splits[0].DisplayColumns[2].AutoSize();
                    this.c1Combo1.Splits[0].DisplayColumns[3].AutoSize();
                    this.c1Combo1.Splits[0].DisplayColumns[0].DataColumn.Caption = StringResource.GetString("strZnackaStavby");
                    this.c1Combo1.Splits[0].DisplayColumns[1].DataColumn.Caption = StringResource.GetString("strNazevStavby");
                    this.c1Combo1.Splits[0].DisplayColumns[2].DataColumn.Caption = StringResource.GetString("strZnackaVarianty");
                    this.c1Combo1.Splits[0].DisplayColumns[3].DataColumn.Caption = StringResource.GetString("strNazevVarianty");
                    this.c1Combo1.DisplayMember = "znacka";
                    // Rows are sorted by job code, so variants of the same job stay together.
                    this.c1Combo1.Sort("st_znacka", SortDirEnum.Ascending);
                    // SelectedValue is therefore the variant key. button1_Click and
                    // c1Combo1_SelectedValueChanged both read it as an int.
                    this.c1Combo1.ValueMember = "kod";
                    this.c1Combo1.MaxDropDownItems = 10;
                    this.c1Combo1.FetchRowStyles = true;
                    // Preselects the base variant of the current job.
                    this.c1Combo1.SelectedValue = this._var_zakl;
                }
            }
            // Enable runs whether or not the combo was filled.
            this.Enable();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Row 0 is the header, so row 1 is the top-ranked offer and column 2 holds its key.
            // That offer is the default; a selected data row (Row > 0) overrides it. The OK button
            // is enabled only when Rows.Count > 1, so row 1 exists.
            int kodNabidky = (int) this.fg[1, 2];
            if (this.fg.Row > 0)
            {
                kodNabidky = (int) this.fg[this.fg.Row, 2];
            }
            // The variant chosen in the combo is opened separately from _var, and the write check
            // applies to that opened variant.
            IVarianta varianta = GlobalObj.modulAspeI.OtevriVariantu((int) this.c1Combo1.SelectedValue);
            if (varianta.PravoAktualnihoUzivaka_Zapis)
            {
                // Looks up the r_strom node with k_typ_uzlu 11 for the chosen variant. Its key
                // goes to AktualizujCenyZNabidek together with the offer key, and at least one
                // matching row is required.
                string prikaz = "select kod from r_strom where k_vety = " + ((int) this.c1Combo1.SelectedValue) + " AND k_typ_uzlu = " + 11;
                // The price update runs on _var. The tree node key comes from the variant selected
                // in the combo.
                this._var.AktualizujCenyZNabidek(kodNabidky, (int) this._var.ProvedPrikazVracejiciData(prikaz).Tables[0].Rows[0][0]);
                DataSet vlastnostiVarianty = varianta.VratVlastnosti(new string[] { "*" });
                vlastnostiVarianty.Tables[0].TableName = "r_zakazky_var";
                // Every column is read back, so the saved row keeps its current values and only
                // poznamka changes.
                vlastnostiVarianty.Tables[0].Rows[0]["poznamka"] = this.textBox1.Text;
                varianta.UlozVlastnosti(vlastnostiVarianty);
                // Recalculation runs after the prices and the note are saved, so it works on the
                // updated variant.
                GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(varianta);
                MessageBox.Show(StringResource.GetString("strVariantaBylaUspesneOcenena"), "Info");
                // The form closes only after a successful pricing.
                base.Close();
            }
            else
            {
                // Without write access nothing is saved, and the form stays open so the user can
                // choose another variant.
                MessageBox.Show(StringResource.VratString("modulRozpocet", "strYouHaventWriteAccess"), "Info");
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void c1Combo1_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            // Only variants of the current job are coloured: its base variant green-yellow, its
            // other variants red. Other jobs keep the default style.
            if (int.Parse(this.c1Combo1.Columns["kz"].CellText(e.Row)) == this._kz)
            {
                if (int.Parse(this.c1Combo1.Columns["kod"].CellText(e.Row)) == this._var_zakl)
                {
                    e.CellStyle.ForeColor = Color.Black;
                    e.CellStyle.BackColor = Color.GreenYellow;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.Black;
                    e.CellStyle.BackColor = Color.Red;
                }
            }
        }

        private void c1Combo1_SelectedValueChanged(object sender, EventArgs e)
        {
            // A negative SelectedIndex means no row is selected, so neither the text nor the note
            // is loaded.
            if (this.c1Combo1.SelectedIndex >= 0)
            {
                int dstKODVety = (int) this.c1Combo1.SelectedValue;
                // The full row is looked up by key in the bound table to build the edit text from
                // znacka and nazev.
                DataRow[] radkyVarianty = ((DataTable) this.c1Combo1.DataSource).Select("kod = " + dstKODVety);
                if (radkyVarianty.Length != 0)
                {
                    // The edit text shows "znacka - nazev", for example "V2 - Alt".
                    this.c1Combo1.SelectedText = radkyVarianty[0]["znacka"].ToString().Trim() + " - " + radkyVarianty[0]["nazev"].ToString().Trim();
                }
                // The note is read from the database by variant key. Rows[0] is taken directly, so
                // a key with no matching row throws.
                object poznamka = GlobalObj.modulAspeI.VratVlastnostiZTabulky("r_zakazky_var", new string[] { "poznamka" }, "kod = " + dstKODVety).Tables[0].Rows[0]["poznamka"];
                // A null note leaves the text box unchanged, so it keeps whatever text it already
                // had.
                if ((poznamka != DBNull.Value) && (poznamka != null))
                {
                    this.textBox1.Text = poznamka.ToString().Trim();
                }
            }
        }
    }
}
