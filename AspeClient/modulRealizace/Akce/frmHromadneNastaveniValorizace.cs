/*
 * Shows a tickable list of items so the user can set one percentage on many of them at once. Init
 * copies the rows of the caller's first table into its own table, adds a tick column that starts
 * true, binds that table to the grid, and then applies a saved column layout or falls back to
 * default captions. Three buttons tick all rows, untick all rows or invert the ticks, and button4
 * writes the entered value into the procento of every ticked row. Resizing or dragging a column
 * saves the layout under "HromNastaveniProcValorizace". After OK, the caller reads the edited
 * table through VratNastaveneProcento.
 */
using System;
using System.Text;
using System.Windows.Forms;

using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using System.Data;
using AspeClient.modulAspe;
using System.Collections;
using AspeClient.modulRealizace.Controls;

namespace AspeClient.modulRealizace.Akce
{
    public class frmHromadneNastaveniValorizace : AspeBaseForm
    {
        private Panel panelNastaveni;
        private Panel panelTlacitka;
        private Panel panelSeznam;
        private Button btnStorno;
        private Button btnOK;
        private Button btnVsechno;
        private Button btnNic;
        private Button btnInverze;

        /// <summary>
        /// pocet desetinnych mist u ceny
        /// </summary>
        int desCena;
        /// <summary>
        /// pocet desetinnych mist u mnoystvi
        /// </summary>
        int desMnozstvi;

        private Label label8;
        private Button button4;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZadavanProcValor;
        private C1FlexGrid flex;
        private DataSet dsZobraz;




        bool Nacitase = true;

        // konfigurace
        object obj_konfig = null;
        /// <summary>
        /// Becomes true only when the stored configuration casts to an ArrayList with at least one
        /// entry. Init then skips its default captions and settings.
        /// </summary>
        bool confReadSucc = false;
        // nacitase se konfigurace
        bool nacitaSeKonfigurace = false;
        // zakladni pole konfigurace - v poradi podle zobrazeni ve fle
        [Serializable]
        struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public int iSirkaSloupce;
            public C1.Win.C1FlexGrid.TextAlignEnum TextAlign;
            public Type DataType;
            public bool visible;
        }       

        public frmHromadneNastaveniValorizace()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// btnStorno closes the dialog through its DialogResult of Cancel, with no handler. The
        /// grid's resize, drag and click events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHromadneNastaveniValorizace));
            this.panelNastaveni = new System.Windows.Forms.Panel();
            this.asPanelZadavanProcValor = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.panelTlacitka = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            this.panelSeznam = new System.Windows.Forms.Panel();
            this.btnInverze = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnVsechno = new System.Windows.Forms.Button();
            this.flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelNastaveni.SuspendLayout();
            this.asPanelZadavanProcValor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.panelTlacitka.SuspendLayout();
            this.panelSeznam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).BeginInit();
            this.SuspendLayout();
            // 
            // panelNastaveni
            // 
            this.panelNastaveni.Controls.Add(this.asPanelZadavanProcValor);
            resources.ApplyResources(this.panelNastaveni, "panelNastaveni");
            this.panelNastaveni.Name = "panelNastaveni";
            this.helpProvider.SetShowHelp(this.panelNastaveni, ((bool)(resources.GetObject("panelNastaveni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelNastaveni, resources.GetString("panelNastaveni.ToolTipTitle"));
            // 
            // asPanelZadavanProcValor
            // 
            resources.ApplyResources(this.asPanelZadavanProcValor, "asPanelZadavanProcValor");
            this.asPanelZadavanProcValor.BackColor = System.Drawing.Color.White;
            this.asPanelZadavanProcValor.Controls.Add(this.c1TextBox1);
            this.asPanelZadavanProcValor.Controls.Add(this.label8);
            this.asPanelZadavanProcValor.Controls.Add(this.button4);
            this.asPanelZadavanProcValor.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZadavanProcValor.HeaderHeight = 24;
            this.asPanelZadavanProcValor.HomeLocation = new System.Drawing.Point(224, 12);
            this.asPanelZadavanProcValor.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
            this.asPanelZadavanProcValor.Name = "asPanelZadavanProcValor";
            this.helpProvider.SetShowHelp(this.asPanelZadavanProcValor, ((bool)(resources.GetObject("asPanelZadavanProcValor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZadavanProcValor, resources.GetString("asPanelZadavanProcValor.ToolTipTitle"));
            // 
            // c1TextBox1
            // 
            this.c1TextBox1.AcceptsTab = false;
            this.c1TextBox1.AllowDbNull = true;
            this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.CaseSensitive = false;
            this.c1TextBox1.CopyWithLiterals = true;
            this.c1TextBox1.Culture = 0;
            this.c1TextBox1.CurrentTimeZone = true;
            this.c1TextBox1.CustomFormat = "";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(decimal);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox1.WordWrap = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // panelTlacitka
            // 
            this.panelTlacitka.Controls.Add(this.btnOK);
            this.panelTlacitka.Controls.Add(this.btnStorno);
            resources.ApplyResources(this.panelTlacitka, "panelTlacitka");
            this.panelTlacitka.Name = "panelTlacitka";
            this.helpProvider.SetShowHelp(this.panelTlacitka, ((bool)(resources.GetObject("panelTlacitka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelTlacitka, resources.GetString("panelTlacitka.ToolTipTitle"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStorno.Name = "btnStorno";
            this.helpProvider.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            // 
            // panelSeznam
            // 
            resources.ApplyResources(this.panelSeznam, "panelSeznam");
            this.panelSeznam.Controls.Add(this.btnInverze);
            this.panelSeznam.Controls.Add(this.btnNic);
            this.panelSeznam.Controls.Add(this.btnVsechno);
            this.panelSeznam.Controls.Add(this.flex);
            this.panelSeznam.Name = "panelSeznam";
            this.helpProvider.SetShowHelp(this.panelSeznam, ((bool)(resources.GetObject("panelSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelSeznam, resources.GetString("panelSeznam.ToolTipTitle"));
            // 
            // btnInverze
            // 
            resources.ApplyResources(this.btnInverze, "btnInverze");
            this.btnInverze.Name = "btnInverze";
            this.helpProvider.SetShowHelp(this.btnInverze, ((bool)(resources.GetObject("btnInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnInverze, resources.GetString("btnInverze.ToolTipTitle"));
            this.btnInverze.Click += new System.EventHandler(this.btnInverze_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.helpProvider.SetShowHelp(this.btnNic, ((bool)(resources.GetObject("btnNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnNic, resources.GetString("btnNic.ToolTipTitle"));
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnVsechno
            // 
            resources.ApplyResources(this.btnVsechno, "btnVsechno");
            this.btnVsechno.Name = "btnVsechno";
            this.helpProvider.SetShowHelp(this.btnVsechno, ((bool)(resources.GetObject("btnVsechno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnVsechno, resources.GetString("btnVsechno.ToolTipTitle"));
            this.btnVsechno.Click += new System.EventHandler(this.btnVsechno_Click);
            // 
            // flex
            // 
            resources.ApplyResources(this.flex, "flex");
            this.flex.BackColor = System.Drawing.SystemColors.Window;
            this.flex.ExtendLastCol = true;
            this.flex.Name = "flex";
            this.helpProvider.SetShowHelp(this.flex, ((bool)(resources.GetObject("flex.ShowHelp"))));
            this.flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.flex, resources.GetString("flex.ToolTipTitle"));
            this.flex.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.flex_AfterDragColumn);
            this.flex.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_AfterResizeColumn);
            this.flex.Click += new System.EventHandler(this.flex_Click);
            // 
            // frmHromadneNastaveniValorizace
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelSeznam);
            this.Controls.Add(this.panelTlacitka);
            this.Controls.Add(this.panelNastaveni);
            this.MinimizeBox = false;
            this.Name = "frmHromadneNastaveniValorizace";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelNastaveni.ResumeLayout(false);
            this.asPanelZadavanProcValor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.panelTlacitka.ResumeLayout(false);
            this.panelSeznam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flex)).EndInit();
            this.ResumeLayout(false);

        }

        #region Init

        /// <summary>
        /// The first table of ds must have the columns kod, znacka, nazev and procento. Every
        /// copied row starts ticked.
        /// </summary>
        public void Init(DataSet ds)
        {
            dsZobraz = new DataSet();
            dsZobraz.Tables.Add("Seznam");
            dsZobraz.Tables[0].Columns.Add("kod", typeof(int));
            dsZobraz.Tables[0].Columns.Add("vyber", typeof(bool));
            dsZobraz.Tables[0].Columns.Add("znacka", typeof(string));
            dsZobraz.Tables[0].Columns.Add("nazev", typeof(string));
            dsZobraz.Tables[0].Columns.Add("procento", typeof(decimal));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                DataRow nova = dsZobraz.Tables[0].NewRow();
                nova["kod"] = dr["kod"];
                nova["vyber"] = true;
                nova["znacka"] = dr["znacka"];
                nova["nazev"] = dr["nazev"];
                nova["procento"] = dr["procento"];
                dsZobraz.Tables[0].Rows.Add(nova);
            }
            // Accepting the changes leaves every row Unchanged, so the rows the user edits later
            // show as Modified to the caller.
            dsZobraz.AcceptChanges();
            
            desCena = 2;
            desMnozstvi = 6;

            nacitaSeKonfigurace = true;
            // Clearing the columns before binding lets the grid build its columns from the table.
            // A saved layout then replaces them.
            this.flex.Cols.RemoveRange(0, this.flex.Cols.Count);
            this.flex.DataSource = dsZobraz.Tables["Seznam"];
            nactiKonfiguraci();
            // Used with no saved layout: kod is hidden, the captions come from resources, and only
            // vyber and procento stay editable.
            if (!confReadSucc)
            {
                this.flex.Cols["kod"].Visible = false;
                this.flex.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
                this.flex.Cols["nazev"].Caption = StringResource.GetString("strNZ");
                this.flex.Cols["procento"].Caption = StringResource.GetString("strprocentoM");
                this.flex.Cols["vyber"].Caption = StringResource.GetString("strVyber");

                this.flex.Cols["procento"].Format = "### ##0.###";
                this.flex.Cols["znacka"].AllowEditing = false;
                this.flex.Cols["nazev"].AllowEditing = false;
            }
            Nacitase = false;
        }
        #endregion

        #region tlacitka
        private void btnVsechno_Click(object sender, EventArgs e)
        {
            // The loop starts at 1 to skip the header row 0.
            for (int i = 1; i < this.flex.Rows.Count; i++)
            {
                this.flex[i, "vyber"] = true;
            }
        }

        private void btnNic_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < this.flex.Rows.Count; i++)
            {
                this.flex[i, "vyber"] = false;
            }
        }

        private void btnInverze_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < this.flex.Rows.Count; i++)
            {
                // The cast needs a bool in each cell. Init fills every row with true.
                this.flex[i, "vyber"] = !(bool)this.flex[i, "vyber"];
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region Flex

        #region konfigurace
        // zjisti aktualni konfiguraci gridu do arraylistu
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            // Captures every column in its current display order, hidden ones such as kod
            // included.
            ArrayList ar = new ArrayList();
            SloupecGridu sl;
            int i = 0;
            foreach (C1.Win.C1FlexGrid.Column column in this.flex.Cols)
            {
                sl = new SloupecGridu();
                sl.id = column.Name;
                sl.nazev_sloupce = column.Caption;
                sl.visible = column.Visible;
                sl.iSirkaSloupce = column.Width;
                sl.DataType = column.DataType;
                sl.TextAlign = column.TextAlign;
                ar.Add(sl);
                i++;
            }
            return ar;
        }

        // nacte konfiguraci do gridu
        private void nactiKonfiguraci()
        {
            nacitaSeKonfigurace = true;
            ArrayList ar = new ArrayList();
            // ziskani konfigurace
            try
            {
                // Any failure while reading counts as no saved configuration.
                obj_konfig = Konfigurace.VratKonfiguraci("HromNastaveniProcValorizace", false);
            }
            catch (Exception)
            {
                obj_konfig = null;
            }

            // konverze na arraylist
            if (obj_konfig != null)
            {
                try
                {
                     // If the cast fails, ar stays the empty list, so confReadSucc stays false.
                     ar = (ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    obj_konfig = null;
                }
                if (ar.Count > 0) confReadSucc = true;
            }

            // nacteni konfigurace
            if (confReadSucc)
            {
                // The columns are rebuilt in the saved order. Each column keeps its source struct
                // in UserData.
                this.flex.Cols.RemoveRange(0, this.flex.Cols.Count);
                this.flex.Clear();
                foreach (SloupecGridu sl in ar)
                {
                    C1.Win.C1FlexGrid.Column c1Col = this.flex.Cols.Add();
                    c1Col.Name = sl.id;
                    c1Col.Caption = sl.nazev_sloupce;
                    c1Col.TextAlign = sl.TextAlign;
                    c1Col.Width = sl.iSirkaSloupce;
                    c1Col.Visible = sl.visible;
                    c1Col.DataType = sl.DataType;
                    c1Col.UserData = sl;
                }

            }
            nacitaSeKonfigurace = false;
        }

        // ulozi konfiguraci gridu do databaze
        private void ulozKonfiguraci()
        {
            ArrayList ar = this.ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            // An empty list is never written.
            if (ar.Count > 0) Konfigurace.ZapisKonfiguraci("HromNastaveniProcValorizace", (object)ar, true);
        }

        #endregion // konfigurace

        // uzivatel zmenil velikost sloupce
        private void flex_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // na zakladni konfiguraci se neuklada - respektuje se, ale nepise
            if (!nacitaSeKonfigurace) ulozKonfiguraci();
        }

        // sloupce prohozeny
        private void flex_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            // Unlike a resize, a drag saves whether or not the configuration is loading. This
            // keeps the new column order.
            ulozKonfiguraci();
        }

        #endregion


        private void flex_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {

        }

        private void button4_Click(object sender, EventArgs e)
        {
            // A single value is applied to all ticked rows, and unticked rows keep their own
            // percentage. Example: with rows 1 and 3 ticked and 5 entered, rows 1 and 3 get 5 and
            // row 2 is unchanged.
            decimal procento = GlobalObj.VratJakoDecimalIDBnull(this.c1TextBox1.Value);
            for (int i = 1; i < this.flex.Rows.Count; i++)
            {
                if ((bool)this.flex[i, "vyber"])
                {
                    this.flex[i, "procento"] = procento;
                }
            }
        }

        public DataSet VratNastaveneProcento()
        {
            // Returns the DataSet that the grid is bound to, not a copy, so it carries the values
            // edited in the grid.
            return this.dsZobraz;
        }

        private void flex_Click(object sender, EventArgs e)
        {

        }
    }
}
