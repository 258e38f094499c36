/*
 * Lists and deletes rows in the database tables whose references to parent rows no longer resolve.
 * The inner tab control holds 21 pages, and each page's Name is both a table name and a case label
 * in two switch statements. Sprava_Load puts a read-only DataGrid on every page. The refresh
 * command calls nastavData for each page, which queries through
 * SharedObjectsDZ.ModulDatoveZakladny, binds the result to that page's grid and re-cases the page
 * title. The delete command calls odstranData for each page in page order, which runs a DELETE
 * built on the same condition as the listing query.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using StringResource = AspeClient.StringResource;
using QuareNia.SdileneCtrls.GALVOTO;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeServer.Interface;
using C1.Win.C1Command;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Keeps no data of its own between calls: every refresh and delete goes straight to the
    /// database through the shared module, and the grids are the only place results are kept.
    /// </summary>
    public class Sprava : QuareNia.Tools.AldemexBaseForm
    {
        /// <summary>
        /// Outer tab control with the single page tabSirotci, which carries the toolbar and the
        /// inner tab control.
        /// </summary>
        private Crownwood.Magic.Controls.TabControl tabControl1;
        private Crownwood.Magic.Controls.TabPage tabSirotci;
        private C1.Win.C1Command.C1ToolBar c1ToolBar1;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1Command c1Obnov;
        private Crownwood.Magic.Controls.TabPage d_str_dz;
        /// <summary>
        /// Filled only by Sprava_Load and read nowhere else in the class; after loading, the slots
        /// past the number of tabs stay null.
        /// </summary>
        private System.Windows.Forms.DataGrid[] grid = new DataGrid[30];
        private Crownwood.Magic.Controls.TabPage d_agregace;
        private Crownwood.Magic.Controls.TabPage d_hmoty;
        private Crownwood.Magic.Controls.TabPage d_profese;
        private Crownwood.Magic.Controls.TabPage d_stroje;
        private Crownwood.Magic.Controls.TabPage d_ostatni;
        private Crownwood.Magic.Controls.TabPage d_agregace_cu;
        private Crownwood.Magic.Controls.TabPage d_hmoty_cu;
        private Crownwood.Magic.Controls.TabPage d_profese_cu;
        private Crownwood.Magic.Controls.TabPage d_stroje_cu;
        private Crownwood.Magic.Controls.TabPage d_ostatni_cu;
        private Crownwood.Magic.Controls.TabPage d_kv_hodnoty_cu;
        private Crownwood.Magic.Controls.TabPage d_agregace_jazyk;
        private Crownwood.Magic.Controls.TabPage d_hmoty_jazyk;
        private Crownwood.Magic.Controls.TabPage d_profese_jazyk;
        private Crownwood.Magic.Controls.TabPage d_stroje_jazyk;
        private Crownwood.Magic.Controls.TabPage d_ostatni_jazyk;
        private Crownwood.Magic.Controls.TabPage d_kv_hodnoty;
        private Crownwood.Magic.Controls.TabPage d_kv_vzorce;
        private Crownwood.Magic.Controls.TabPage d_kv_koef;
        private Crownwood.Magic.Controls.TabPage d_agregace_kalk;
        /// <summary>
        /// Inner tab control. Each page Name is the string passed to nastavData and odstranData, so
        /// it must equal both a case label and the table name used in that case's query.
        /// </summary>
        private Crownwood.Magic.Controls.TabControl tabControl2;
        /// <summary>
        /// Delete command. It and c1Obnov are told apart only by Name in
        /// c1CommandHolder1_CommandClick.
        /// </summary>
        private C1.Win.C1Command.C1Command c1Odstran;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;

        private System.ComponentModel.Container components;

		/// <summary>
		/// Builds the designer controls only. The pages stay empty until Sprava_Load adds the
		/// grids, so nastavData must not run before the form has loaded, because it reads
		/// Controls[0] of the page.
		/// </summary>
		public Sprava()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; the base call runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Sprava));
            this.tabControl1 = new Crownwood.Magic.Controls.TabControl();
            this.tabSirotci = new Crownwood.Magic.Controls.TabPage();
            this.tabControl2 = new Crownwood.Magic.Controls.TabControl();
            this.d_str_dz = new Crownwood.Magic.Controls.TabPage();
            this.d_agregace = new Crownwood.Magic.Controls.TabPage();
            this.d_hmoty = new Crownwood.Magic.Controls.TabPage();
            this.d_profese = new Crownwood.Magic.Controls.TabPage();
            this.d_stroje = new Crownwood.Magic.Controls.TabPage();
            this.d_ostatni = new Crownwood.Magic.Controls.TabPage();
            this.d_agregace_cu = new Crownwood.Magic.Controls.TabPage();
            this.d_hmoty_cu = new Crownwood.Magic.Controls.TabPage();
            this.d_profese_cu = new Crownwood.Magic.Controls.TabPage();
            this.d_stroje_cu = new Crownwood.Magic.Controls.TabPage();
            this.d_ostatni_cu = new Crownwood.Magic.Controls.TabPage();
            this.d_kv_hodnoty_cu = new Crownwood.Magic.Controls.TabPage();
            this.d_agregace_jazyk = new Crownwood.Magic.Controls.TabPage();
            this.d_hmoty_jazyk = new Crownwood.Magic.Controls.TabPage();
            this.d_profese_jazyk = new Crownwood.Magic.Controls.TabPage();
            this.d_stroje_jazyk = new Crownwood.Magic.Controls.TabPage();
            this.d_ostatni_jazyk = new Crownwood.Magic.Controls.TabPage();
            this.d_kv_hodnoty = new Crownwood.Magic.Controls.TabPage();
            this.d_kv_vzorce = new Crownwood.Magic.Controls.TabPage();
            this.d_kv_koef = new Crownwood.Magic.Controls.TabPage();
            this.d_agregace_kalk = new Crownwood.Magic.Controls.TabPage();
            this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1Obnov = new C1.Win.C1Command.C1Command();
            this.c1Odstran = new C1.Win.C1Command.C1Command();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.tabControl1.SuspendLayout();
            this.tabSirotci.SuspendLayout();
            this.tabControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = resources.GetString("tabControl1.AccessibleDescription");
            this.tabControl1.AccessibleName = resources.GetString("tabControl1.AccessibleName");
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl1.Anchor")));
            this.tabControl1.AutoScroll = ((bool)(resources.GetObject("tabControl1.AutoScroll")));
            this.tabControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabControl1.AutoScrollMargin")));
            this.tabControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabControl1.AutoScrollMinSize")));
            this.tabControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl1.BackgroundImage")));
            this.tabControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl1.Dock")));
            this.tabControl1.Enabled = ((bool)(resources.GetObject("tabControl1.Enabled")));
            this.tabControl1.Font = ((System.Drawing.Font)(resources.GetObject("tabControl1.Font")));
            this.tabControl1.IDEPixelArea = true;
            this.tabControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl1.ImeMode")));
            this.tabControl1.Location = ((System.Drawing.Point)(resources.GetObject("tabControl1.Location")));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.PositionTop = true;
            this.tabControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl1.RightToLeft")));
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedTab = this.tabSirotci;
            this.tabControl1.Size = ((System.Drawing.Size)(resources.GetObject("tabControl1.Size")));
            this.tabControl1.TabIndex = ((int)(resources.GetObject("tabControl1.TabIndex")));
            this.tabControl1.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tabSirotci});
            this.tabControl1.Text = resources.GetString("tabControl1.Text");
            this.tabControl1.Visible = ((bool)(resources.GetObject("tabControl1.Visible")));
            // 
            // tabSirotci
            // 
            this.tabSirotci.AccessibleDescription = resources.GetString("tabSirotci.AccessibleDescription");
            this.tabSirotci.AccessibleName = resources.GetString("tabSirotci.AccessibleName");
            this.tabSirotci.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabSirotci.Anchor")));
            this.tabSirotci.AutoScroll = ((bool)(resources.GetObject("tabSirotci.AutoScroll")));
            this.tabSirotci.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabSirotci.AutoScrollMargin")));
            this.tabSirotci.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabSirotci.AutoScrollMinSize")));
            this.tabSirotci.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabSirotci.BackgroundImage")));
            this.tabSirotci.Controls.Add(this.tabControl2);
            this.tabSirotci.Controls.Add(this.c1ToolBar1);
            this.tabSirotci.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabSirotci.Dock")));
            this.tabSirotci.Enabled = ((bool)(resources.GetObject("tabSirotci.Enabled")));
            this.tabSirotci.Font = ((System.Drawing.Font)(resources.GetObject("tabSirotci.Font")));
            this.tabSirotci.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabSirotci.ImeMode")));
            this.tabSirotci.Location = ((System.Drawing.Point)(resources.GetObject("tabSirotci.Location")));
            this.tabSirotci.Name = "tabSirotci";
            this.tabSirotci.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabSirotci.RightToLeft")));
            this.tabSirotci.Size = ((System.Drawing.Size)(resources.GetObject("tabSirotci.Size")));
            this.tabSirotci.TabIndex = ((int)(resources.GetObject("tabSirotci.TabIndex")));
            this.tabSirotci.Text = resources.GetString("tabSirotci.Text");
            this.tabSirotci.Title = resources.GetString("tabSirotci.Title");
            this.tabSirotci.Visible = ((bool)(resources.GetObject("tabSirotci.Visible")));
            // 
            // tabControl2
            // 
            this.tabControl2.AccessibleDescription = resources.GetString("tabControl2.AccessibleDescription");
            this.tabControl2.AccessibleName = resources.GetString("tabControl2.AccessibleName");
            this.tabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl2.Anchor")));
            this.tabControl2.AutoScroll = ((bool)(resources.GetObject("tabControl2.AutoScroll")));
            this.tabControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabControl2.AutoScrollMargin")));
            this.tabControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabControl2.AutoScrollMinSize")));
            this.tabControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl2.BackgroundImage")));
            this.tabControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl2.Dock")));
            this.tabControl2.Enabled = ((bool)(resources.GetObject("tabControl2.Enabled")));
            this.tabControl2.Font = ((System.Drawing.Font)(resources.GetObject("tabControl2.Font")));
            this.tabControl2.IDEPixelArea = true;
            this.tabControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl2.ImeMode")));
            this.tabControl2.Location = ((System.Drawing.Point)(resources.GetObject("tabControl2.Location")));
            this.tabControl2.Multiline = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.PositionTop = true;
            this.tabControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl2.RightToLeft")));
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.SelectedTab = this.d_str_dz;
            this.tabControl2.Size = ((System.Drawing.Size)(resources.GetObject("tabControl2.Size")));
            this.tabControl2.TabIndex = ((int)(resources.GetObject("tabControl2.TabIndex")));
            this.tabControl2.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.d_str_dz,
            this.d_agregace,
            this.d_hmoty,
            this.d_profese,
            this.d_stroje,
            this.d_ostatni,
            this.d_agregace_cu,
            this.d_hmoty_cu,
            this.d_profese_cu,
            this.d_stroje_cu,
            this.d_ostatni_cu,
            this.d_kv_hodnoty_cu,
            this.d_agregace_jazyk,
            this.d_hmoty_jazyk,
            this.d_profese_jazyk,
            this.d_stroje_jazyk,
            this.d_ostatni_jazyk,
            this.d_kv_hodnoty,
            this.d_kv_vzorce,
            this.d_kv_koef,
            this.d_agregace_kalk});
            this.tabControl2.Text = resources.GetString("tabControl2.Text");
            this.tabControl2.Visible = ((bool)(resources.GetObject("tabControl2.Visible")));
            this.tabControl2.SelectionChanged += new System.EventHandler(this.tabControl2_SelectionChanged);
            // 
            // d_str_dz
            // 
            this.d_str_dz.AccessibleDescription = resources.GetString("d_str_dz.AccessibleDescription");
            this.d_str_dz.AccessibleName = resources.GetString("d_str_dz.AccessibleName");
            this.d_str_dz.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_str_dz.Anchor")));
            this.d_str_dz.AutoScroll = ((bool)(resources.GetObject("d_str_dz.AutoScroll")));
            this.d_str_dz.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_str_dz.AutoScrollMargin")));
            this.d_str_dz.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_str_dz.AutoScrollMinSize")));
            this.d_str_dz.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_str_dz.BackgroundImage")));
            this.d_str_dz.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_str_dz.Dock")));
            this.d_str_dz.Enabled = ((bool)(resources.GetObject("d_str_dz.Enabled")));
            this.d_str_dz.Font = ((System.Drawing.Font)(resources.GetObject("d_str_dz.Font")));
            this.d_str_dz.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_str_dz.ImeMode")));
            this.d_str_dz.Location = ((System.Drawing.Point)(resources.GetObject("d_str_dz.Location")));
            this.d_str_dz.Name = "d_str_dz";
            this.d_str_dz.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_str_dz.RightToLeft")));
            this.d_str_dz.Size = ((System.Drawing.Size)(resources.GetObject("d_str_dz.Size")));
            this.d_str_dz.TabIndex = ((int)(resources.GetObject("d_str_dz.TabIndex")));
            this.d_str_dz.Text = resources.GetString("d_str_dz.Text");
            this.d_str_dz.Title = resources.GetString("d_str_dz.Title");
            this.d_str_dz.Visible = ((bool)(resources.GetObject("d_str_dz.Visible")));
            // 
            // d_agregace
            // 
            this.d_agregace.AccessibleDescription = resources.GetString("d_agregace.AccessibleDescription");
            this.d_agregace.AccessibleName = resources.GetString("d_agregace.AccessibleName");
            this.d_agregace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_agregace.Anchor")));
            this.d_agregace.AutoScroll = ((bool)(resources.GetObject("d_agregace.AutoScroll")));
            this.d_agregace.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_agregace.AutoScrollMargin")));
            this.d_agregace.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_agregace.AutoScrollMinSize")));
            this.d_agregace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_agregace.BackgroundImage")));
            this.d_agregace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_agregace.Dock")));
            this.d_agregace.Enabled = ((bool)(resources.GetObject("d_agregace.Enabled")));
            this.d_agregace.Font = ((System.Drawing.Font)(resources.GetObject("d_agregace.Font")));
            this.d_agregace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_agregace.ImeMode")));
            this.d_agregace.Location = ((System.Drawing.Point)(resources.GetObject("d_agregace.Location")));
            this.d_agregace.Name = "d_agregace";
            this.d_agregace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_agregace.RightToLeft")));
            this.d_agregace.Selected = false;
            this.d_agregace.Size = ((System.Drawing.Size)(resources.GetObject("d_agregace.Size")));
            this.d_agregace.TabIndex = ((int)(resources.GetObject("d_agregace.TabIndex")));
            this.d_agregace.Text = resources.GetString("d_agregace.Text");
            this.d_agregace.Title = resources.GetString("d_agregace.Title");
            this.d_agregace.Visible = ((bool)(resources.GetObject("d_agregace.Visible")));
            // 
            // d_hmoty
            // 
            this.d_hmoty.AccessibleDescription = resources.GetString("d_hmoty.AccessibleDescription");
            this.d_hmoty.AccessibleName = resources.GetString("d_hmoty.AccessibleName");
            this.d_hmoty.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_hmoty.Anchor")));
            this.d_hmoty.AutoScroll = ((bool)(resources.GetObject("d_hmoty.AutoScroll")));
            this.d_hmoty.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_hmoty.AutoScrollMargin")));
            this.d_hmoty.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_hmoty.AutoScrollMinSize")));
            this.d_hmoty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_hmoty.BackgroundImage")));
            this.d_hmoty.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_hmoty.Dock")));
            this.d_hmoty.Enabled = ((bool)(resources.GetObject("d_hmoty.Enabled")));
            this.d_hmoty.Font = ((System.Drawing.Font)(resources.GetObject("d_hmoty.Font")));
            this.d_hmoty.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_hmoty.ImeMode")));
            this.d_hmoty.Location = ((System.Drawing.Point)(resources.GetObject("d_hmoty.Location")));
            this.d_hmoty.Name = "d_hmoty";
            this.d_hmoty.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_hmoty.RightToLeft")));
            this.d_hmoty.Selected = false;
            this.d_hmoty.Size = ((System.Drawing.Size)(resources.GetObject("d_hmoty.Size")));
            this.d_hmoty.TabIndex = ((int)(resources.GetObject("d_hmoty.TabIndex")));
            this.d_hmoty.Text = resources.GetString("d_hmoty.Text");
            this.d_hmoty.Title = resources.GetString("d_hmoty.Title");
            this.d_hmoty.Visible = ((bool)(resources.GetObject("d_hmoty.Visible")));
            // 
            // d_profese
            // 
            this.d_profese.AccessibleDescription = resources.GetString("d_profese.AccessibleDescription");
            this.d_profese.AccessibleName = resources.GetString("d_profese.AccessibleName");
            this.d_profese.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_profese.Anchor")));
            this.d_profese.AutoScroll = ((bool)(resources.GetObject("d_profese.AutoScroll")));
            this.d_profese.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_profese.AutoScrollMargin")));
            this.d_profese.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_profese.AutoScrollMinSize")));
            this.d_profese.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_profese.BackgroundImage")));
            this.d_profese.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_profese.Dock")));
            this.d_profese.Enabled = ((bool)(resources.GetObject("d_profese.Enabled")));
            this.d_profese.Font = ((System.Drawing.Font)(resources.GetObject("d_profese.Font")));
            this.d_profese.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_profese.ImeMode")));
            this.d_profese.Location = ((System.Drawing.Point)(resources.GetObject("d_profese.Location")));
            this.d_profese.Name = "d_profese";
            this.d_profese.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_profese.RightToLeft")));
            this.d_profese.Selected = false;
            this.d_profese.Size = ((System.Drawing.Size)(resources.GetObject("d_profese.Size")));
            this.d_profese.TabIndex = ((int)(resources.GetObject("d_profese.TabIndex")));
            this.d_profese.Text = resources.GetString("d_profese.Text");
            this.d_profese.Title = resources.GetString("d_profese.Title");
            this.d_profese.Visible = ((bool)(resources.GetObject("d_profese.Visible")));
            // 
            // d_stroje
            // 
            this.d_stroje.AccessibleDescription = resources.GetString("d_stroje.AccessibleDescription");
            this.d_stroje.AccessibleName = resources.GetString("d_stroje.AccessibleName");
            this.d_stroje.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_stroje.Anchor")));
            this.d_stroje.AutoScroll = ((bool)(resources.GetObject("d_stroje.AutoScroll")));
            this.d_stroje.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_stroje.AutoScrollMargin")));
            this.d_stroje.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_stroje.AutoScrollMinSize")));
            this.d_stroje.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_stroje.BackgroundImage")));
            this.d_stroje.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_stroje.Dock")));
            this.d_stroje.Enabled = ((bool)(resources.GetObject("d_stroje.Enabled")));
            this.d_stroje.Font = ((System.Drawing.Font)(resources.GetObject("d_stroje.Font")));
            this.d_stroje.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_stroje.ImeMode")));
            this.d_stroje.Location = ((System.Drawing.Point)(resources.GetObject("d_stroje.Location")));
            this.d_stroje.Name = "d_stroje";
            this.d_stroje.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_stroje.RightToLeft")));
            this.d_stroje.Selected = false;
            this.d_stroje.Size = ((System.Drawing.Size)(resources.GetObject("d_stroje.Size")));
            this.d_stroje.TabIndex = ((int)(resources.GetObject("d_stroje.TabIndex")));
            this.d_stroje.Text = resources.GetString("d_stroje.Text");
            this.d_stroje.Title = resources.GetString("d_stroje.Title");
            this.d_stroje.Visible = ((bool)(resources.GetObject("d_stroje.Visible")));
            // 
            // d_ostatni
            // 
            this.d_ostatni.AccessibleDescription = resources.GetString("d_ostatni.AccessibleDescription");
            this.d_ostatni.AccessibleName = resources.GetString("d_ostatni.AccessibleName");
            this.d_ostatni.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_ostatni.Anchor")));
            this.d_ostatni.AutoScroll = ((bool)(resources.GetObject("d_ostatni.AutoScroll")));
            this.d_ostatni.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_ostatni.AutoScrollMargin")));
            this.d_ostatni.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_ostatni.AutoScrollMinSize")));
            this.d_ostatni.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_ostatni.BackgroundImage")));
            this.d_ostatni.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_ostatni.Dock")));
            this.d_ostatni.Enabled = ((bool)(resources.GetObject("d_ostatni.Enabled")));
            this.d_ostatni.Font = ((System.Drawing.Font)(resources.GetObject("d_ostatni.Font")));
            this.d_ostatni.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_ostatni.ImeMode")));
            this.d_ostatni.Location = ((System.Drawing.Point)(resources.GetObject("d_ostatni.Location")));
            this.d_ostatni.Name = "d_ostatni";
            this.d_ostatni.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_ostatni.RightToLeft")));
            this.d_ostatni.Selected = false;
            this.d_ostatni.Size = ((System.Drawing.Size)(resources.GetObject("d_ostatni.Size")));
            this.d_ostatni.TabIndex = ((int)(resources.GetObject("d_ostatni.TabIndex")));
            this.d_ostatni.Text = resources.GetString("d_ostatni.Text");
            this.d_ostatni.Title = resources.GetString("d_ostatni.Title");
            this.d_ostatni.Visible = ((bool)(resources.GetObject("d_ostatni.Visible")));
            // 
            // d_agregace_cu
            // 
            this.d_agregace_cu.AccessibleDescription = resources.GetString("d_agregace_cu.AccessibleDescription");
            this.d_agregace_cu.AccessibleName = resources.GetString("d_agregace_cu.AccessibleName");
            this.d_agregace_cu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_agregace_cu.Anchor")));
            this.d_agregace_cu.AutoScroll = ((bool)(resources.GetObject("d_agregace_cu.AutoScroll")));
            this.d_agregace_cu.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_agregace_cu.AutoScrollMargin")));
            this.d_agregace_cu.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_agregace_cu.AutoScrollMinSize")));
            this.d_agregace_cu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_agregace_cu.BackgroundImage")));
            this.d_agregace_cu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_agregace_cu.Dock")));
            this.d_agregace_cu.Enabled = ((bool)(resources.GetObject("d_agregace_cu.Enabled")));
            this.d_agregace_cu.Font = ((System.Drawing.Font)(resources.GetObject("d_agregace_cu.Font")));
            this.d_agregace_cu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_agregace_cu.ImeMode")));
            this.d_agregace_cu.Location = ((System.Drawing.Point)(resources.GetObject("d_agregace_cu.Location")));
            this.d_agregace_cu.Name = "d_agregace_cu";
            this.d_agregace_cu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_agregace_cu.RightToLeft")));
            this.d_agregace_cu.Selected = false;
            this.d_agregace_cu.Size = ((System.Drawing.Size)(resources.GetObject("d_agregace_cu.Size")));
            this.d_agregace_cu.TabIndex = ((int)(resources.GetObject("d_agregace_cu.TabIndex")));
            this.d_agregace_cu.Text = resources.GetString("d_agregace_cu.Text");
            this.d_agregace_cu.Title = resources.GetString("d_agregace_cu.Title");
            this.d_agregace_cu.Visible = ((bool)(resources.GetObject("d_agregace_cu.Visible")));
            // 
            // d_hmoty_cu
            // 
            this.d_hmoty_cu.AccessibleDescription = resources.GetString("d_hmoty_cu.AccessibleDescription");
            this.d_hmoty_cu.AccessibleName = resources.GetString("d_hmoty_cu.AccessibleName");
            this.d_hmoty_cu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_hmoty_cu.Anchor")));
            this.d_hmoty_cu.AutoScroll = ((bool)(resources.GetObject("d_hmoty_cu.AutoScroll")));
            this.d_hmoty_cu.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_hmoty_cu.AutoScrollMargin")));
            this.d_hmoty_cu.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_hmoty_cu.AutoScrollMinSize")));
            this.d_hmoty_cu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_hmoty_cu.BackgroundImage")));
            this.d_hmoty_cu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_hmoty_cu.Dock")));
            this.d_hmoty_cu.Enabled = ((bool)(resources.GetObject("d_hmoty_cu.Enabled")));
            this.d_hmoty_cu.Font = ((System.Drawing.Font)(resources.GetObject("d_hmoty_cu.Font")));
            this.d_hmoty_cu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_hmoty_cu.ImeMode")));
            this.d_hmoty_cu.Location = ((System.Drawing.Point)(resources.GetObject("d_hmoty_cu.Location")));
            this.d_hmoty_cu.Name = "d_hmoty_cu";
            this.d_hmoty_cu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_hmoty_cu.RightToLeft")));
            this.d_hmoty_cu.Selected = false;
            this.d_hmoty_cu.Size = ((System.Drawing.Size)(resources.GetObject("d_hmoty_cu.Size")));
            this.d_hmoty_cu.TabIndex = ((int)(resources.GetObject("d_hmoty_cu.TabIndex")));
            this.d_hmoty_cu.Text = resources.GetString("d_hmoty_cu.Text");
            this.d_hmoty_cu.Title = resources.GetString("d_hmoty_cu.Title");
            this.d_hmoty_cu.Visible = ((bool)(resources.GetObject("d_hmoty_cu.Visible")));
            // 
            // d_profese_cu
            // 
            this.d_profese_cu.AccessibleDescription = resources.GetString("d_profese_cu.AccessibleDescription");
            this.d_profese_cu.AccessibleName = resources.GetString("d_profese_cu.AccessibleName");
            this.d_profese_cu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_profese_cu.Anchor")));
            this.d_profese_cu.AutoScroll = ((bool)(resources.GetObject("d_profese_cu.AutoScroll")));
            this.d_profese_cu.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_profese_cu.AutoScrollMargin")));
            this.d_profese_cu.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_profese_cu.AutoScrollMinSize")));
            this.d_profese_cu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_profese_cu.BackgroundImage")));
            this.d_profese_cu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_profese_cu.Dock")));
            this.d_profese_cu.Enabled = ((bool)(resources.GetObject("d_profese_cu.Enabled")));
            this.d_profese_cu.Font = ((System.Drawing.Font)(resources.GetObject("d_profese_cu.Font")));
            this.d_profese_cu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_profese_cu.ImeMode")));
            this.d_profese_cu.Location = ((System.Drawing.Point)(resources.GetObject("d_profese_cu.Location")));
            this.d_profese_cu.Name = "d_profese_cu";
            this.d_profese_cu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_profese_cu.RightToLeft")));
            this.d_profese_cu.Selected = false;
            this.d_profese_cu.Size = ((System.Drawing.Size)(resources.GetObject("d_profese_cu.Size")));
            this.d_profese_cu.TabIndex = ((int)(resources.GetObject("d_profese_cu.TabIndex")));
            this.d_profese_cu.Text = resources.GetString("d_profese_cu.Text");
            this.d_profese_cu.Title = resources.GetString("d_profese_cu.Title");
            this.d_profese_cu.Visible = ((bool)(resources.GetObject("d_profese_cu.Visible")));
            // 
            // d_stroje_cu
            // 
            this.d_stroje_cu.AccessibleDescription = resources.GetString("d_stroje_cu.AccessibleDescription");
            this.d_stroje_cu.AccessibleName = resources.GetString("d_stroje_cu.AccessibleName");
            this.d_stroje_cu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_stroje_cu.Anchor")));
            this.d_stroje_cu.AutoScroll = ((bool)(resources.GetObject("d_stroje_cu.AutoScroll")));
            this.d_stroje_cu.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_stroje_cu.AutoScrollMargin")));
            this.d_stroje_cu.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_stroje_cu.AutoScrollMinSize")));
            this.d_stroje_cu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_stroje_cu.BackgroundImage")));
            this.d_stroje_cu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_stroje_cu.Dock")));
            this.d_stroje_cu.Enabled = ((bool)(resources.GetObject("d_stroje_cu.Enabled")));
            this.d_stroje_cu.Font = ((System.Drawing.Font)(resources.GetObject("d_stroje_cu.Font")));
            this.d_stroje_cu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_stroje_cu.ImeMode")));
            this.d_stroje_cu.Location = ((System.Drawing.Point)(resources.GetObject("d_stroje_cu.Location")));
            this.d_stroje_cu.Name = "d_stroje_cu";
            this.d_stroje_cu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_stroje_cu.RightToLeft")));
            this.d_stroje_cu.Selected = false;
            this.d_stroje_cu.Size = ((System.Drawing.Size)(resources.GetObject("d_stroje_cu.Size")));
            this.d_stroje_cu.TabIndex = ((int)(resources.GetObject("d_stroje_cu.TabIndex")));
            this.d_stroje_cu.Text = resources.GetString("d_stroje_cu.Text");
            this.d_stroje_cu.Title = resources.GetString("d_stroje_cu.Title");
            this.d_stroje_cu.Visible = ((bool)(resources.GetObject("d_stroje_cu.Visible")));
            // 
            // d_ostatni_cu
            // 
            this.d_ostatni_cu.AccessibleDescription = resources.GetString("d_ostatni_cu.AccessibleDescription");
            this.d_ostatni_cu.AccessibleName = resources.GetString("d_ostatni_cu.AccessibleName");
            this.d_ostatni_cu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_ostatni_cu.Anchor")));
            this.d_ostatni_cu.AutoScroll = ((bool)(resources.GetObject("d_ostatni_cu.AutoScroll")));
            this.d_ostatni_cu.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_ostatni_cu.AutoScrollMargin")));
            this.d_ostatni_cu.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_ostatni_cu.AutoScrollMinSize")));
            this.d_ostatni_cu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_ostatni_cu.BackgroundImage")));
            this.d_ostatni_cu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_ostatni_cu.Dock")));
            this.d_ostatni_cu.Enabled = ((bool)(resources.GetObject("d_ostatni_cu.Enabled")));
            this.d_ostatni_cu.Font = ((System.Drawing.Font)(resources.GetObject("d_ostatni_cu.Font")));
            this.d_ostatni_cu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_ostatni_cu.ImeMode")));
            this.d_ostatni_cu.Location = ((System.Drawing.Point)(resources.GetObject("d_ostatni_cu.Location")));
            this.d_ostatni_cu.Name = "d_ostatni_cu";
            this.d_ostatni_cu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_ostatni_cu.RightToLeft")));
            this.d_ostatni_cu.Selected = false;
            this.d_ostatni_cu.Size = ((System.Drawing.Size)(resources.GetObject("d_ostatni_cu.Size")));
            this.d_ostatni_cu.TabIndex = ((int)(resources.GetObject("d_ostatni_cu.TabIndex")));
            this.d_ostatni_cu.Text = resources.GetString("d_ostatni_cu.Text");
            this.d_ostatni_cu.Title = resources.GetString("d_ostatni_cu.Title");
            this.d_ostatni_cu.Visible = ((bool)(resources.GetObject("d_ostatni_cu.Visible")));
            // 
            // d_kv_hodnoty_cu
            // 
            this.d_kv_hodnoty_cu.AccessibleDescription = resources.GetString("d_kv_hodnoty_cu.AccessibleDescription");
            this.d_kv_hodnoty_cu.AccessibleName = resources.GetString("d_kv_hodnoty_cu.AccessibleName");
            this.d_kv_hodnoty_cu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_kv_hodnoty_cu.Anchor")));
            this.d_kv_hodnoty_cu.AutoScroll = ((bool)(resources.GetObject("d_kv_hodnoty_cu.AutoScroll")));
            this.d_kv_hodnoty_cu.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_kv_hodnoty_cu.AutoScrollMargin")));
            this.d_kv_hodnoty_cu.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_kv_hodnoty_cu.AutoScrollMinSize")));
            this.d_kv_hodnoty_cu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_kv_hodnoty_cu.BackgroundImage")));
            this.d_kv_hodnoty_cu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_kv_hodnoty_cu.Dock")));
            this.d_kv_hodnoty_cu.Enabled = ((bool)(resources.GetObject("d_kv_hodnoty_cu.Enabled")));
            this.d_kv_hodnoty_cu.Font = ((System.Drawing.Font)(resources.GetObject("d_kv_hodnoty_cu.Font")));
            this.d_kv_hodnoty_cu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_kv_hodnoty_cu.ImeMode")));
            this.d_kv_hodnoty_cu.Location = ((System.Drawing.Point)(resources.GetObject("d_kv_hodnoty_cu.Location")));
            this.d_kv_hodnoty_cu.Name = "d_kv_hodnoty_cu";
            this.d_kv_hodnoty_cu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_kv_hodnoty_cu.RightToLeft")));
            this.d_kv_hodnoty_cu.Selected = false;
            this.d_kv_hodnoty_cu.Size = ((System.Drawing.Size)(resources.GetObject("d_kv_hodnoty_cu.Size")));
            this.d_kv_hodnoty_cu.TabIndex = ((int)(resources.GetObject("d_kv_hodnoty_cu.TabIndex")));
            this.d_kv_hodnoty_cu.Text = resources.GetString("d_kv_hodnoty_cu.Text");
            this.d_kv_hodnoty_cu.Title = resources.GetString("d_kv_hodnoty_cu.Title");
            this.d_kv_hodnoty_cu.Visible = ((bool)(resources.GetObject("d_kv_hodnoty_cu.Visible")));
            // 
            // d_agregace_jazyk
            // 
            this.d_agregace_jazyk.AccessibleDescription = resources.GetString("d_agregace_jazyk.AccessibleDescription");
            this.d_agregace_jazyk.AccessibleName = resources.GetString("d_agregace_jazyk.AccessibleName");
            this.d_agregace_jazyk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_agregace_jazyk.Anchor")));
            this.d_agregace_jazyk.AutoScroll = ((bool)(resources.GetObject("d_agregace_jazyk.AutoScroll")));
            this.d_agregace_jazyk.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_agregace_jazyk.AutoScrollMargin")));
            this.d_agregace_jazyk.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_agregace_jazyk.AutoScrollMinSize")));
            this.d_agregace_jazyk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_agregace_jazyk.BackgroundImage")));
            this.d_agregace_jazyk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_agregace_jazyk.Dock")));
            this.d_agregace_jazyk.Enabled = ((bool)(resources.GetObject("d_agregace_jazyk.Enabled")));
            this.d_agregace_jazyk.Font = ((System.Drawing.Font)(resources.GetObject("d_agregace_jazyk.Font")));
            this.d_agregace_jazyk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_agregace_jazyk.ImeMode")));
            this.d_agregace_jazyk.Location = ((System.Drawing.Point)(resources.GetObject("d_agregace_jazyk.Location")));
            this.d_agregace_jazyk.Name = "d_agregace_jazyk";
            this.d_agregace_jazyk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_agregace_jazyk.RightToLeft")));
            this.d_agregace_jazyk.Selected = false;
            this.d_agregace_jazyk.Size = ((System.Drawing.Size)(resources.GetObject("d_agregace_jazyk.Size")));
            this.d_agregace_jazyk.TabIndex = ((int)(resources.GetObject("d_agregace_jazyk.TabIndex")));
            this.d_agregace_jazyk.Text = resources.GetString("d_agregace_jazyk.Text");
            this.d_agregace_jazyk.Title = resources.GetString("d_agregace_jazyk.Title");
            this.d_agregace_jazyk.Visible = ((bool)(resources.GetObject("d_agregace_jazyk.Visible")));
            // 
            // d_hmoty_jazyk
            // 
            this.d_hmoty_jazyk.AccessibleDescription = resources.GetString("d_hmoty_jazyk.AccessibleDescription");
            this.d_hmoty_jazyk.AccessibleName = resources.GetString("d_hmoty_jazyk.AccessibleName");
            this.d_hmoty_jazyk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_hmoty_jazyk.Anchor")));
            this.d_hmoty_jazyk.AutoScroll = ((bool)(resources.GetObject("d_hmoty_jazyk.AutoScroll")));
            this.d_hmoty_jazyk.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_hmoty_jazyk.AutoScrollMargin")));
            this.d_hmoty_jazyk.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_hmoty_jazyk.AutoScrollMinSize")));
            this.d_hmoty_jazyk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_hmoty_jazyk.BackgroundImage")));
            this.d_hmoty_jazyk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_hmoty_jazyk.Dock")));
            this.d_hmoty_jazyk.Enabled = ((bool)(resources.GetObject("d_hmoty_jazyk.Enabled")));
            this.d_hmoty_jazyk.Font = ((System.Drawing.Font)(resources.GetObject("d_hmoty_jazyk.Font")));
            this.d_hmoty_jazyk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_hmoty_jazyk.ImeMode")));
            this.d_hmoty_jazyk.Location = ((System.Drawing.Point)(resources.GetObject("d_hmoty_jazyk.Location")));
            this.d_hmoty_jazyk.Name = "d_hmoty_jazyk";
            this.d_hmoty_jazyk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_hmoty_jazyk.RightToLeft")));
            this.d_hmoty_jazyk.Selected = false;
            this.d_hmoty_jazyk.Size = ((System.Drawing.Size)(resources.GetObject("d_hmoty_jazyk.Size")));
            this.d_hmoty_jazyk.TabIndex = ((int)(resources.GetObject("d_hmoty_jazyk.TabIndex")));
            this.d_hmoty_jazyk.Text = resources.GetString("d_hmoty_jazyk.Text");
            this.d_hmoty_jazyk.Title = resources.GetString("d_hmoty_jazyk.Title");
            this.d_hmoty_jazyk.Visible = ((bool)(resources.GetObject("d_hmoty_jazyk.Visible")));
            // 
            // d_profese_jazyk
            // 
            this.d_profese_jazyk.AccessibleDescription = resources.GetString("d_profese_jazyk.AccessibleDescription");
            this.d_profese_jazyk.AccessibleName = resources.GetString("d_profese_jazyk.AccessibleName");
            this.d_profese_jazyk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_profese_jazyk.Anchor")));
            this.d_profese_jazyk.AutoScroll = ((bool)(resources.GetObject("d_profese_jazyk.AutoScroll")));
            this.d_profese_jazyk.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_profese_jazyk.AutoScrollMargin")));
            this.d_profese_jazyk.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_profese_jazyk.AutoScrollMinSize")));
            this.d_profese_jazyk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_profese_jazyk.BackgroundImage")));
            this.d_profese_jazyk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_profese_jazyk.Dock")));
            this.d_profese_jazyk.Enabled = ((bool)(resources.GetObject("d_profese_jazyk.Enabled")));
            this.d_profese_jazyk.Font = ((System.Drawing.Font)(resources.GetObject("d_profese_jazyk.Font")));
            this.d_profese_jazyk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_profese_jazyk.ImeMode")));
            this.d_profese_jazyk.Location = ((System.Drawing.Point)(resources.GetObject("d_profese_jazyk.Location")));
            this.d_profese_jazyk.Name = "d_profese_jazyk";
            this.d_profese_jazyk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_profese_jazyk.RightToLeft")));
            this.d_profese_jazyk.Selected = false;
            this.d_profese_jazyk.Size = ((System.Drawing.Size)(resources.GetObject("d_profese_jazyk.Size")));
            this.d_profese_jazyk.TabIndex = ((int)(resources.GetObject("d_profese_jazyk.TabIndex")));
            this.d_profese_jazyk.Text = resources.GetString("d_profese_jazyk.Text");
            this.d_profese_jazyk.Title = resources.GetString("d_profese_jazyk.Title");
            this.d_profese_jazyk.Visible = ((bool)(resources.GetObject("d_profese_jazyk.Visible")));
            // 
            // d_stroje_jazyk
            // 
            this.d_stroje_jazyk.AccessibleDescription = resources.GetString("d_stroje_jazyk.AccessibleDescription");
            this.d_stroje_jazyk.AccessibleName = resources.GetString("d_stroje_jazyk.AccessibleName");
            this.d_stroje_jazyk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_stroje_jazyk.Anchor")));
            this.d_stroje_jazyk.AutoScroll = ((bool)(resources.GetObject("d_stroje_jazyk.AutoScroll")));
            this.d_stroje_jazyk.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_stroje_jazyk.AutoScrollMargin")));
            this.d_stroje_jazyk.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_stroje_jazyk.AutoScrollMinSize")));
            this.d_stroje_jazyk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_stroje_jazyk.BackgroundImage")));
            this.d_stroje_jazyk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_stroje_jazyk.Dock")));
            this.d_stroje_jazyk.Enabled = ((bool)(resources.GetObject("d_stroje_jazyk.Enabled")));
            this.d_stroje_jazyk.Font = ((System.Drawing.Font)(resources.GetObject("d_stroje_jazyk.Font")));
            this.d_stroje_jazyk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_stroje_jazyk.ImeMode")));
            this.d_stroje_jazyk.Location = ((System.Drawing.Point)(resources.GetObject("d_stroje_jazyk.Location")));
            this.d_stroje_jazyk.Name = "d_stroje_jazyk";
            this.d_stroje_jazyk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_stroje_jazyk.RightToLeft")));
            this.d_stroje_jazyk.Selected = false;
            this.d_stroje_jazyk.Size = ((System.Drawing.Size)(resources.GetObject("d_stroje_jazyk.Size")));
            this.d_stroje_jazyk.TabIndex = ((int)(resources.GetObject("d_stroje_jazyk.TabIndex")));
            this.d_stroje_jazyk.Text = resources.GetString("d_stroje_jazyk.Text");
            this.d_stroje_jazyk.Title = resources.GetString("d_stroje_jazyk.Title");
            this.d_stroje_jazyk.Visible = ((bool)(resources.GetObject("d_stroje_jazyk.Visible")));
            // 
            // d_ostatni_jazyk
            // 
            this.d_ostatni_jazyk.AccessibleDescription = resources.GetString("d_ostatni_jazyk.AccessibleDescription");
            this.d_ostatni_jazyk.AccessibleName = resources.GetString("d_ostatni_jazyk.AccessibleName");
            this.d_ostatni_jazyk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_ostatni_jazyk.Anchor")));
            this.d_ostatni_jazyk.AutoScroll = ((bool)(resources.GetObject("d_ostatni_jazyk.AutoScroll")));
            this.d_ostatni_jazyk.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_ostatni_jazyk.AutoScrollMargin")));
            this.d_ostatni_jazyk.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_ostatni_jazyk.AutoScrollMinSize")));
            this.d_ostatni_jazyk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_ostatni_jazyk.BackgroundImage")));
            this.d_ostatni_jazyk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_ostatni_jazyk.Dock")));
            this.d_ostatni_jazyk.Enabled = ((bool)(resources.GetObject("d_ostatni_jazyk.Enabled")));
            this.d_ostatni_jazyk.Font = ((System.Drawing.Font)(resources.GetObject("d_ostatni_jazyk.Font")));
            this.d_ostatni_jazyk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_ostatni_jazyk.ImeMode")));
            this.d_ostatni_jazyk.Location = ((System.Drawing.Point)(resources.GetObject("d_ostatni_jazyk.Location")));
            this.d_ostatni_jazyk.Name = "d_ostatni_jazyk";
            this.d_ostatni_jazyk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_ostatni_jazyk.RightToLeft")));
            this.d_ostatni_jazyk.Selected = false;
            this.d_ostatni_jazyk.Size = ((System.Drawing.Size)(resources.GetObject("d_ostatni_jazyk.Size")));
            this.d_ostatni_jazyk.TabIndex = ((int)(resources.GetObject("d_ostatni_jazyk.TabIndex")));
            this.d_ostatni_jazyk.Text = resources.GetString("d_ostatni_jazyk.Text");
            this.d_ostatni_jazyk.Title = resources.GetString("d_ostatni_jazyk.Title");
            this.d_ostatni_jazyk.Visible = ((bool)(resources.GetObject("d_ostatni_jazyk.Visible")));
            // 
            // d_kv_hodnoty
            // 
            this.d_kv_hodnoty.AccessibleDescription = resources.GetString("d_kv_hodnoty.AccessibleDescription");
            this.d_kv_hodnoty.AccessibleName = resources.GetString("d_kv_hodnoty.AccessibleName");
            this.d_kv_hodnoty.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_kv_hodnoty.Anchor")));
            this.d_kv_hodnoty.AutoScroll = ((bool)(resources.GetObject("d_kv_hodnoty.AutoScroll")));
            this.d_kv_hodnoty.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_kv_hodnoty.AutoScrollMargin")));
            this.d_kv_hodnoty.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_kv_hodnoty.AutoScrollMinSize")));
            this.d_kv_hodnoty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_kv_hodnoty.BackgroundImage")));
            this.d_kv_hodnoty.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_kv_hodnoty.Dock")));
            this.d_kv_hodnoty.Enabled = ((bool)(resources.GetObject("d_kv_hodnoty.Enabled")));
            this.d_kv_hodnoty.Font = ((System.Drawing.Font)(resources.GetObject("d_kv_hodnoty.Font")));
            this.d_kv_hodnoty.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_kv_hodnoty.ImeMode")));
            this.d_kv_hodnoty.Location = ((System.Drawing.Point)(resources.GetObject("d_kv_hodnoty.Location")));
            this.d_kv_hodnoty.Name = "d_kv_hodnoty";
            this.d_kv_hodnoty.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_kv_hodnoty.RightToLeft")));
            this.d_kv_hodnoty.Selected = false;
            this.d_kv_hodnoty.Size = ((System.Drawing.Size)(resources.GetObject("d_kv_hodnoty.Size")));
            this.d_kv_hodnoty.TabIndex = ((int)(resources.GetObject("d_kv_hodnoty.TabIndex")));
            this.d_kv_hodnoty.Text = resources.GetString("d_kv_hodnoty.Text");
            this.d_kv_hodnoty.Title = resources.GetString("d_kv_hodnoty.Title");
            this.d_kv_hodnoty.Visible = ((bool)(resources.GetObject("d_kv_hodnoty.Visible")));
            // 
            // d_kv_vzorce
            // 
            this.d_kv_vzorce.AccessibleDescription = resources.GetString("d_kv_vzorce.AccessibleDescription");
            this.d_kv_vzorce.AccessibleName = resources.GetString("d_kv_vzorce.AccessibleName");
            this.d_kv_vzorce.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_kv_vzorce.Anchor")));
            this.d_kv_vzorce.AutoScroll = ((bool)(resources.GetObject("d_kv_vzorce.AutoScroll")));
            this.d_kv_vzorce.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_kv_vzorce.AutoScrollMargin")));
            this.d_kv_vzorce.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_kv_vzorce.AutoScrollMinSize")));
            this.d_kv_vzorce.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_kv_vzorce.BackgroundImage")));
            this.d_kv_vzorce.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_kv_vzorce.Dock")));
            this.d_kv_vzorce.Enabled = ((bool)(resources.GetObject("d_kv_vzorce.Enabled")));
            this.d_kv_vzorce.Font = ((System.Drawing.Font)(resources.GetObject("d_kv_vzorce.Font")));
            this.d_kv_vzorce.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_kv_vzorce.ImeMode")));
            this.d_kv_vzorce.Location = ((System.Drawing.Point)(resources.GetObject("d_kv_vzorce.Location")));
            this.d_kv_vzorce.Name = "d_kv_vzorce";
            this.d_kv_vzorce.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_kv_vzorce.RightToLeft")));
            this.d_kv_vzorce.Selected = false;
            this.d_kv_vzorce.Size = ((System.Drawing.Size)(resources.GetObject("d_kv_vzorce.Size")));
            this.d_kv_vzorce.TabIndex = ((int)(resources.GetObject("d_kv_vzorce.TabIndex")));
            this.d_kv_vzorce.Text = resources.GetString("d_kv_vzorce.Text");
            this.d_kv_vzorce.Title = resources.GetString("d_kv_vzorce.Title");
            this.d_kv_vzorce.Visible = ((bool)(resources.GetObject("d_kv_vzorce.Visible")));
            // 
            // d_kv_koef
            // 
            this.d_kv_koef.AccessibleDescription = resources.GetString("d_kv_koef.AccessibleDescription");
            this.d_kv_koef.AccessibleName = resources.GetString("d_kv_koef.AccessibleName");
            this.d_kv_koef.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_kv_koef.Anchor")));
            this.d_kv_koef.AutoScroll = ((bool)(resources.GetObject("d_kv_koef.AutoScroll")));
            this.d_kv_koef.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_kv_koef.AutoScrollMargin")));
            this.d_kv_koef.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_kv_koef.AutoScrollMinSize")));
            this.d_kv_koef.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_kv_koef.BackgroundImage")));
            this.d_kv_koef.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_kv_koef.Dock")));
            this.d_kv_koef.Enabled = ((bool)(resources.GetObject("d_kv_koef.Enabled")));
            this.d_kv_koef.Font = ((System.Drawing.Font)(resources.GetObject("d_kv_koef.Font")));
            this.d_kv_koef.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_kv_koef.ImeMode")));
            this.d_kv_koef.Location = ((System.Drawing.Point)(resources.GetObject("d_kv_koef.Location")));
            this.d_kv_koef.Name = "d_kv_koef";
            this.d_kv_koef.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_kv_koef.RightToLeft")));
            this.d_kv_koef.Selected = false;
            this.d_kv_koef.Size = ((System.Drawing.Size)(resources.GetObject("d_kv_koef.Size")));
            this.d_kv_koef.TabIndex = ((int)(resources.GetObject("d_kv_koef.TabIndex")));
            this.d_kv_koef.Text = resources.GetString("d_kv_koef.Text");
            this.d_kv_koef.Title = resources.GetString("d_kv_koef.Title");
            this.d_kv_koef.Visible = ((bool)(resources.GetObject("d_kv_koef.Visible")));
            // 
            // d_agregace_kalk
            // 
            this.d_agregace_kalk.AccessibleDescription = resources.GetString("d_agregace_kalk.AccessibleDescription");
            this.d_agregace_kalk.AccessibleName = resources.GetString("d_agregace_kalk.AccessibleName");
            this.d_agregace_kalk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d_agregace_kalk.Anchor")));
            this.d_agregace_kalk.AutoScroll = ((bool)(resources.GetObject("d_agregace_kalk.AutoScroll")));
            this.d_agregace_kalk.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("d_agregace_kalk.AutoScrollMargin")));
            this.d_agregace_kalk.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("d_agregace_kalk.AutoScrollMinSize")));
            this.d_agregace_kalk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d_agregace_kalk.BackgroundImage")));
            this.d_agregace_kalk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d_agregace_kalk.Dock")));
            this.d_agregace_kalk.Enabled = ((bool)(resources.GetObject("d_agregace_kalk.Enabled")));
            this.d_agregace_kalk.Font = ((System.Drawing.Font)(resources.GetObject("d_agregace_kalk.Font")));
            this.d_agregace_kalk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d_agregace_kalk.ImeMode")));
            this.d_agregace_kalk.Location = ((System.Drawing.Point)(resources.GetObject("d_agregace_kalk.Location")));
            this.d_agregace_kalk.Name = "d_agregace_kalk";
            this.d_agregace_kalk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d_agregace_kalk.RightToLeft")));
            this.d_agregace_kalk.Selected = false;
            this.d_agregace_kalk.Size = ((System.Drawing.Size)(resources.GetObject("d_agregace_kalk.Size")));
            this.d_agregace_kalk.TabIndex = ((int)(resources.GetObject("d_agregace_kalk.TabIndex")));
            this.d_agregace_kalk.Text = resources.GetString("d_agregace_kalk.Text");
            this.d_agregace_kalk.Title = resources.GetString("d_agregace_kalk.Title");
            this.d_agregace_kalk.Visible = ((bool)(resources.GetObject("d_agregace_kalk.Visible")));
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.AccessibleDescription = resources.GetString("c1ToolBar1.AccessibleDescription");
            this.c1ToolBar1.AccessibleName = resources.GetString("c1ToolBar1.AccessibleName");
            this.c1ToolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("c1ToolBar1.Anchor")));
            this.c1ToolBar1.AutoSize = false;
            this.c1ToolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("c1ToolBar1.BackgroundImage")));
            this.c1ToolBar1.ButtonLookHorz = ((C1.Win.C1Command.ButtonLookFlags)(C1.Win.C1Command.ButtonLookFlags.Text));
            this.c1ToolBar1.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink1);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink2);
            this.c1ToolBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("c1ToolBar1.Dock")));
            this.c1ToolBar1.Enabled = ((bool)(resources.GetObject("c1ToolBar1.Enabled")));
            this.c1ToolBar1.Font = ((System.Drawing.Font)(resources.GetObject("c1ToolBar1.Font")));
            this.c1ToolBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("c1ToolBar1.ImeMode")));
            this.c1ToolBar1.Location = ((System.Drawing.Point)(resources.GetObject("c1ToolBar1.Location")));
            this.c1ToolBar1.Name = "c1ToolBar1";
            this.c1ToolBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("c1ToolBar1.RightToLeft")));
            this.c1ToolBar1.Size = ((System.Drawing.Size)(resources.GetObject("c1ToolBar1.Size")));
            this.c1ToolBar1.TabIndex = ((int)(resources.GetObject("c1ToolBar1.TabIndex")));
            this.c1ToolBar1.Text = resources.GetString("c1ToolBar1.Text");
            this.c1ToolBar1.Visible = ((bool)(resources.GetObject("c1ToolBar1.Visible")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1Obnov);
            this.c1CommandHolder1.Commands.Add(this.c1Odstran);
            this.c1CommandHolder1.Owner = this;
            this.c1CommandHolder1.UIStrings.Content = ((string[])(resources.GetObject("c1CommandHolder1.UIStrings.Content")));
            this.c1CommandHolder1.CommandClick += new C1.Win.C1Command.CommandClickEventHandler(this.c1CommandHolder1_CommandClick);
            // 
            // c1Obnov
            // 
            this.c1Obnov.Category = resources.GetString("c1Obnov.Category");
            this.c1Obnov.Name = "c1Obnov";
            this.c1Obnov.Text = resources.GetString("c1Obnov.Text");
            this.c1Obnov.ToolTipText = resources.GetString("c1Obnov.ToolTipText");
            // 
            // c1Odstran
            // 
            this.c1Odstran.Category = resources.GetString("c1Odstran.Category");
            this.c1Odstran.Name = "c1Odstran";
            this.c1Odstran.Text = resources.GetString("c1Odstran.Text");
            this.c1Odstran.ToolTipText = resources.GetString("c1Odstran.ToolTipText");
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.c1Obnov;
            this.c1CommandLink1.Text = resources.GetString("c1CommandLink1.Text");
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.Command = this.c1Odstran;
            this.c1CommandLink2.Text = resources.GetString("c1CommandLink2.Text");
            // 
            // Sprava
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.tabControl1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "Sprava";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.Sprava_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabSirotci.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Data Setting
        /// <summary>
        /// Fills the grid on the tab named co with the orphaned rows of the table of the same name.
        /// Tab names and case labels must match exactly. An unknown name leaves ds null and only
        /// lowercases the title.
        /// </summary>
        private void nastavData(string co)
        {
            // Stays null when co matches no case, which sends the method into the lowercase-only
            // branch below.
            DataSet ds = null;
            Crownwood.Magic.Controls.TabPage tb = null;
            // The query module is fetched on each call rather than kept in a field, so the form
            // uses whatever SharedObjectsDZ holds at that moment.
            ImodulDatoveZakladny modulDatZakl = SharedObjectsDZ.ModulDatoveZakladny;
            switch (co)
            {
                case "d_str_dz":
                    // A structure node is orphaned when its k_predch points at a kod that no
                    // longer exists. Rows with a null k_predch are roots and are never listed.
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL)");
                    break;

                // Example: node 5 has k_predch 3 and no node 3 exists, and node 7 has k_predch 5.
                // A d_agregace row with k_str_dz 5 is listed by the second part of the test. A row
                // with k_str_dz 7 is not listed until node 5 is gone.
                case "d_agregace":
                    // Besides rows whose k_str_dz has no match, this also lists rows attached to a
                    // structure node that is itself orphaned. It reaches only one level down: a
                    // node whose parent is an orphan is not caught here.
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_agregace d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_str_dz = d2.kod)) OR k_str_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;
                // A row whose key is null is listed too: its comparison with kod is never true, so
                // NOT EXISTS holds whatever the ANY part gives.
                case "d_hmoty":
                    // Same two-part test as for d_agregace, but keyed on k_dz. The same pattern
                    // repeats for d_profese, d_stroje and d_ostatni below.
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_hmoty d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_dz = d2.kod))OR k_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;
                case "d_profese":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_profese d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_dz = d2.kod))OR k_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;
                case "d_stroje":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_stroje d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_dz = d2.kod))OR k_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;
                case "d_ostatni":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_ostatni d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_dz = d2.kod))OR k_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;

                case "d_agregace_cu":
                    // Price-level rows have two parents. A missing item or a missing price level
                    // in d_cu is enough to list the row.
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_agregace_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace AS d2 WHERE d1.k_agregace = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))");
                    break;

                // Item price rows name their item in k_polozka. The parent table changes from case
                // to case, but the second test against d_cu stays the same.
                case "d_hmoty_cu":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_hmoty_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_hmoty AS d2 WHERE d1.k_polozka = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))");
                    break;

                case "d_profese_cu":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_profese_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_profese AS d2 WHERE d1.k_polozka = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))");
                    break;

                case "d_stroje_cu":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_stroje_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_stroje AS d2 WHERE d1.k_polozka = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))");
                    break;

                case "d_ostatni_cu":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_ostatni_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_ostatni AS d2 WHERE d1.k_polozka = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))");
                    break;

                case "d_kv_hodnoty_cu":
                    // These rows hang off d_agregace_cu rather than d_agregace. Their result
                    // therefore depends on that table's own orphans.
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_kv_hodnoty_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace_cu AS d2 WHERE d1.k_agregace_cu = d2.kod)) OR (NOT EXISTS (SELECT * FROM c_kv_typy AS d2 WHERE d1.k_typ_pkv = d2.kod))");
                    break;

                // Language rows have a single parent and are checked only by NOT EXISTS, so a row
                // is listed only when its item row is gone. Each table uses its own key column,
                // such as k_hmota or k_stroj.
                case "d_agregace_jazyk":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_agregace_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace AS d2 WHERE d1.k_agregace = d2.kod))");
                    break;

                case "d_hmoty_jazyk":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_hmoty_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_hmoty AS d2 WHERE d1.k_hmota = d2.kod))");
                    break;

                case "d_profese_jazyk":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_profese_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_profese AS d2 WHERE d1.k_profese = d2.kod))");
                    break;

                case "d_stroje_jazyk":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_stroje_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_stroje AS d2 WHERE d1.k_stroj = d2.kod))");
                    break;

                case "d_ostatni_jazyk":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_ostatni_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_ostatni AS d2 WHERE d1.k_ostatni = d2.kod))");
                    break;


                // Values hang off d_agregace and must also name an existing type in c_kv_typy; a
                // missing match in either table lists the row.
                case "d_kv_hodnoty":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_kv_hodnoty d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace AS d2 WHERE d1.k_agregace = d2.kod)) OR (NOT EXISTS (SELECT * FROM c_kv_typy AS d2 WHERE d1.k_typ_pkv = d2.kod))");
                    break;
                case "d_kv_vzorce":
                    // Formulas must point at a root structure node, one with a null k_predch. A
                    // formula attached to a non-root node is listed even though that node exists.
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_kv_vzorce d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE (d1.k_str_dz = d2.kod)AND(d2.k_predch is null))) OR (NOT EXISTS (SELECT * FROM c_kv_pkv AS d3 WHERE d1.k_pkv = d3.kod))");
                    break;
                case "d_kv_koef":
                    // A coefficient is listed when its structure node or its formula is missing.
                    // After formula orphans are deleted, their coefficients show up here.
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_kv_koef d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_str_dz = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_kv_vzorce AS d2 WHERE d1.k_vzorec = d2.kod))");
                    break;
                // Calculation rows are tested only against d_agregace, with no check on the
                // structure nodes above it.
                case "d_agregace_kalk":
                    ds = modulDatZakl.SpustPrikaz("SELECT * FROM d_agregace_kalk d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace AS d2 WHERE d1.k_agregace = d2.kod))");
                    break;

            }
            try
            {
                // The lookup is wrapped so that a name with no matching tab leaves tb null instead
                // of aborting. The refresh loop then simply skips it.
                tb = tabControl2.TabPages[co];
            }
            catch { }
            // Binding happens only when the query returned at least one table and the tab was
            // found. The first table of the DataSet is the one shown, in the grid that Sprava_Load
            // placed at Controls[0].
            if (ds != null && ds.Tables.Count > 0 && tb != null)
            {
                (((DataGrid)tb.Controls[0])).SetDataBinding(ds, ds.Tables[0].TableName);
                // Example: a tab titled Abc with three orphan rows becomes ABC. After a delete and
                // a refresh that finds none, it becomes abc. Only the case is changed, so the
                // mixed casing of the resource title is lost after the first refresh.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The title case is the only summary the user sees. Uppercase means the table
                    // has orphans; lowercase means it has none or the query returned nothing.
                    tb.Title = tb.Title.ToUpper();
                }
                else
                {
                    tb.Title = tb.Title.ToLower();
                }
            }
            else if (tb != null)
            {
                // Reached when the query gave null or no tables. The grid keeps its previous
                // binding, and only the title is lowercased.
                tb.Title = tb.Title.ToLower();
            }

        }
        /// <summary>
        /// Deletes the orphaned rows of one table, using the same conditions as nastavData. The two
        /// switches must be kept in step, or the list would show rows other than those deleted.
        /// </summary>
        private void odstranData(string co)
        {
            // Fetched on each call, as in nastavData.
            ImodulDatoveZakladny modulDatZakl = SharedObjectsDZ.ModulDatoveZakladny;
            try
            {
           
            switch (co)
            {
                case "d_str_dz":
                    // Only one layer of orphaned structure nodes goes per click. Their own
                    // children become orphans only after this delete, so a deeper subtree needs
                    // repeated runs.
                    modulDatZakl.SpustPrikaz("DELETE FROM d_str_dz WHERE (kod = ANY (SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL)))");
                    break;

                case "d_agregace":
                    // The second condition removes rows under nodes that are about to be, or have
                    // just been, deleted. Because d_str_dz precedes this tab, those rows usually
                    // fail the NOT EXISTS test already.
                    modulDatZakl.SpustPrikaz("DELETE FROM d_agregace WHERE (kod = ANY (SELECT kod FROM d_agregace d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_str_dz = d2.kod))))OR k_str_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;
                // Worked trace for the five item tables, with the nodes from the listing example.
                // After the d_str_dz tab deletes node 5, node 7 is an orphan. A row keyed to 5 now
                // fails NOT EXISTS and goes. A row keyed to 7 matches the ANY part and goes. A row
                // keyed to 9, whose parent is 7, stays until a later click.
                case "d_hmoty":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_hmoty WHERE (kod = ANY (SELECT kod FROM d_hmoty d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_dz = d2.kod))))OR k_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;
                case "d_profese":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_profese WHERE (kod = ANY (SELECT kod FROM d_profese d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_dz = d2.kod))))OR k_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;
                case "d_stroje":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_stroje WHERE (kod = ANY (SELECT kod FROM d_stroje d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_dz = d2.kod))))OR k_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;
                case "d_ostatni":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_ostatni WHERE (kod = ANY (SELECT kod FROM d_ostatni d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_dz = d2.kod))))OR k_dz = ANY(SELECT kod FROM d_str_dz d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_predch = d2.kod)) AND (k_predch IS NOT NULL))");
                    break;

                // Each DELETE selects the kod values to remove with the listing condition, then
                // deletes the rows whose kod is among them. The value SpustPrikaz returns is
                // ignored, so the number of rows removed is never shown.
                case "d_agregace_cu":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_agregace_cu WHERE (kod = ANY (SELECT kod FROM d_agregace_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace AS d2 WHERE d1.k_agregace = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))))");
                    break;

                case "d_hmoty_cu":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_hmoty_cu WHERE (kod = ANY (SELECT kod FROM d_hmoty_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_hmoty AS d2 WHERE d1.k_polozka = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))))");
                    break;

                case "d_profese_cu":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_profese_cu WHERE (kod = ANY (SELECT kod FROM d_profese_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_profese AS d2 WHERE d1.k_polozka = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))))");
                    break;

                case "d_stroje_cu":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_stroje_cu WHERE (kod = ANY (SELECT kod FROM d_stroje_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_stroje AS d2 WHERE d1.k_polozka = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))))");
                    break;

                case "d_ostatni_cu":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_ostatni_cu WHERE (kod = ANY (SELECT kod FROM d_ostatni_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_ostatni AS d2 WHERE d1.k_polozka = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_cu AS d2 WHERE d1.k_cen_uroven = d2.kod))))");
                    break;

                // Runs after d_agregace_cu in the same pass, so price rows removed there leave
                // their values without a parent, and those values are deleted now as well.
                case "d_kv_hodnoty_cu":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_kv_hodnoty_cu WHERE (kod = ANY (SELECT kod FROM d_kv_hodnoty_cu d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace_cu AS d2 WHERE d1.k_agregace_cu = d2.kod)) OR (NOT EXISTS (SELECT * FROM c_kv_typy AS d2 WHERE d1.k_typ_pkv = d2.kod))))");
                    break;

                // The language deletes follow the item deletes from earlier tabs, so rows of items
                // removed in this pass are caught too.
                case "d_agregace_jazyk":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_agregace_jazyk WHERE (kod = ANY (SELECT kod FROM d_agregace_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace AS d2 WHERE d1.k_agregace = d2.kod))))");
                    break;

                case "d_hmoty_jazyk":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_hmoty_jazyk WHERE (kod = ANY (SELECT kod FROM d_hmoty_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_hmoty AS d2 WHERE d1.k_hmota = d2.kod))))");
                    break;

                case "d_profese_jazyk":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_profese_jazyk WHERE (kod = ANY (SELECT kod FROM d_profese_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_profese AS d2 WHERE d1.k_profese = d2.kod))))");
                    break;

                case "d_stroje_jazyk":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_stroje_jazyk WHERE (kod = ANY (SELECT kod FROM d_stroje_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_stroje AS d2 WHERE d1.k_stroj = d2.kod))))");
                    break;

                case "d_ostatni_jazyk":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_ostatni_jazyk WHERE (kod = ANY (SELECT kod FROM d_ostatni_jazyk d1 WHERE (NOT EXISTS (SELECT * FROM d_ostatni AS d2 WHERE d1.k_ostatni = d2.kod))))");
                    break;


                // Values whose d_agregace row was removed earlier in this pass are deleted here as
                // well.
                case "d_kv_hodnoty":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_kv_hodnoty WHERE (kod = ANY (SELECT kod FROM d_kv_hodnoty d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace AS d2 WHERE d1.k_agregace = d2.kod)) OR (NOT EXISTS (SELECT * FROM c_kv_typy AS d2 WHERE d1.k_typ_pkv = d2.kod))))");
                    break;
                
                // Also removes formulas attached to structure nodes that exist but are not roots,
                // matching what the listing shows.
                case "d_kv_vzorce":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_kv_vzorce WHERE (kod = ANY (SELECT kod FROM d_kv_vzorce d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE (d1.k_str_dz = d2.kod)AND(d2.k_predch is null))) OR (NOT EXISTS (SELECT * FROM c_kv_pkv AS d3 WHERE d1.k_pkv = d3.kod))))");
                    break;
                // Comes after d_kv_vzorce, so coefficients of formulas deleted a moment ago are
                // removed in the same click.
                case "d_kv_koef":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_kv_koef WHERE (kod = ANY (SELECT kod FROM d_kv_koef d1 WHERE (NOT EXISTS (SELECT * FROM d_str_dz AS d2 WHERE d1.k_str_dz = d2.kod)) OR (NOT EXISTS (SELECT * FROM d_kv_vzorce AS d2 WHERE d1.k_vzorec = d2.kod))))");
                    break;
                // Last tab in the order and after d_agregace, so rows orphaned by this pass's
                // d_agregace delete are included.
                case "d_agregace_kalk":
                    modulDatZakl.SpustPrikaz("DELETE FROM d_agregace_kalk WHERE (kod = ANY (SELECT kod FROM d_agregace_kalk d1 WHERE (NOT EXISTS (SELECT * FROM d_agregace AS d2 WHERE d1.k_agregace = d2.kod))))");
                    break;
            }
            }
            catch (Exception ex)
            {
                // A failure is reported and swallowed per table. The calling loop goes on with the
                // remaining tabs, so one failure does not stop the rest of the deletions.
                Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strErrorDuringDeletion"));
            }
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Dispatches on the command's Name. Renaming c1Obnov or c1Odstran in the designer would
        /// silently disable that branch.
        /// </summary>
        private void c1CommandHolder1_CommandClick(object sender, C1.Win.C1Command.CommandClickEventArgs e)
        {
            // A command with any other Name falls through the switch and does nothing.
            switch (e.Command.Name)
            {
                case "c1Obnov":
                    this.Cursor = Cursors.WaitCursor;
                    // Every tab is queried in turn on the UI thread, which is why the wait cursor
                    // is shown around the loop.
                    foreach (Crownwood.Magic.Controls.TabPage t in tabControl2.TabPages)
                    {

                        // The tab's Name is the key. Its Title is only the text that nastavData
                        // re-cases.
                        nastavData(t.Name);
                    }
                    this.Cursor = Cursors.Default;
					
                    break;

                case "c1Odstran":
                    // Tabs are processed in TabPages order, and each child query tests whether its
                    // parent still exists. Putting parents before children lets one click also
                    // remove rows orphaned by earlier deletions in the same pass. For example,
                    // d_agregace rows go before d_agregace_cu, which goes before d_kv_hodnoty_cu,
                    // and d_kv_vzorce goes before d_kv_koef. Reordering the tabs changes what a
                    // single click removes.
                    foreach (Crownwood.Magic.Controls.TabPage t in tabControl2.TabPages)
                    {

                        // Nothing is requeried after the deletions. The grids keep showing the
                        // previous result until the user refreshes.
                        odstranData(t.Name);
                    }


                    break;

            }
        }

        #endregion

        /// <summary>
        /// Wired to SelectionChanged but empty, so switching tabs does not requery; data changes
        /// only through the toolbar.
        /// </summary>
        private void tabControl2_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs when the form loads, after InitializeComponent has created all 21 pages.
        /// </summary>
        private void Sprava_Load(object sender, EventArgs e)
        {
            // Grids are built only at run time. In the designer the host service is present, and
            // adding them there would put generated controls into the form.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // grid has 30 slots, enough for the 21 tabs. Slot i belongs to tab i, and more
                // tabs than slots would overflow the array.
                for (int i = 0; i < tabControl2.TabPages.Count; i++)
                {
                    // BeginInit and EndInit bracket the property setup, so the grid applies the
                    // settings as one batch.
                    this.grid[i] = new System.Windows.Forms.DataGrid();
                    this.grid[i].BeginInit();
                    // Each grid is added before any other control, so it becomes Controls[0], the
                    // control nastavData casts.
                    this.tabControl2.TabPages[i].Controls.Add(this.grid[i]);
                    // Left empty because nastavData later supplies the member, the name of the
                    // result table, through SetDataBinding.
                    this.grid[i].DataMember = "";
                    this.grid[i].Dock = System.Windows.Forms.DockStyle.Fill;
                    this.grid[i].HeaderForeColor = System.Drawing.SystemColors.ControlText;
                    this.grid[i].Location = new System.Drawing.Point(0, 0);
                    // Every grid gets the same name. Code must reach a grid through its tab, not
                    // by this name.
                    this.grid[i].Name = "dg_d_hmoty_cu";
                    // The grids only display results. Deletion goes through odstranData, not
                    // through edits in the grid.
                    this.grid[i].ReadOnly = true;
                    // With Dock set to Fill, the grid is sized to its page, so this size and the
                    // location above have no lasting effect.
                    this.grid[i].Size = new System.Drawing.Size(567, 374);
                    this.grid[i].TabIndex = 1;
                    this.grid[i].EndInit();
                }
            }
        }
    }
}
