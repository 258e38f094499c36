/*
 * Wizard dialog that builds a calculation formula for one item of a tree-shaped data set held in
 * ds.Tables[0]. The constructor finds that item's row (cdr) by its znacka. The first page chooses
 * between starting a new formula and adding to the existing Vzorec. Next records that choice in
 * radio, fills table with the kod values that may not be inserted, and rebuilds the tree grid. On
 * the second page the user adds bracketed item references to textVzorec by double-click or drag
 * and drop, and may enter a coefficient in koef1. Finish turns these into the Vzorec string and
 * adds coefficient rows to the table the caller supplies through DATA.
 */
namespace AspeClient.modulAspe.UzitecneTridy.KVSR
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using AspeClient.modulAspe.Properties;
    using AspeClient.SdileneCtrls.Expander;
    using AspeClient.SdileneCtrls.C1Ex;
    using AspeClient.SdileneCtrls.TextBoxs;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1Input;
    using Crownwood.Magic.Controls;

    public class frmSR_Vzorec : AspeClient.Tools.AspeBaseForm
    {
        private System.ComponentModel.Container components;

        private System.Data.DataSet ds;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelVychoziKV;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textVzorec;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// kod of the item last chosen through AfterSelect, or null when that item is listed in
        /// table.
        /// </summary>
        private object kod;
        /// <summary>
        /// Row of ds.Tables[0] for the item whose formula is built; its k_vzorec value links the
        /// coefficient rows written to dt.
        /// </summary>
        private DataRow cdr;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.Panel panel2;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZpusPridVz;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private DataTable dt;
        /// <summary>
        /// Set by NextClick: 0 when radioButton2 is checked, so Finish calls NovyVzorec; 1
        /// otherwise, so Finish calls PridameVzorec.
        /// </summary>
        private int radio;
        private int[] table;
        private C1.Win.C1FlexGrid.C1FlexGrid FlexGrid1;
        private System.Windows.Forms.Label label1;
        private ImageListIntelligent imageListMhd;
        /// <summary>
        /// True from a mouse press on the grid until the release or until a drag starts.
        /// </summary>
        private bool Drag;
        private Label label6;
        public C1ExTextBox koef1;
        /// <summary>
        /// znacka of the grid row most recently pressed or clicked, without its brackets.
        /// </summary>
        private string znacka;
        private string _Vzorec;
        /// <summary>
        /// Outcome of AfterSelect. It is false when the selected item's kod is listed in table,
        /// which blocks insertion by double-click and by drag.
        /// </summary>
        private bool pretahnut = true;

        public frmSR_Vzorec()
        {
            InitializeComponent();
        }


        /// <summary>
        /// CisloVetve may be a bare znacka or grid text starting with '['. Grid text is cut down to
        /// what lies inside the brackets. An empty CisloVetve, or a znacka with no matching row,
        /// makes the indexing throw IndexOutOfRangeException. If several rows share the znacka,
        /// only the first match is used.
        /// </summary>
        public frmSR_Vzorec(DataSet ds, string CisloVetve, ImageListIntelligent image)
        {
            InitializeComponent();
            imageListMhd = image;

            this.ds = ds;
            this.textVzorec.AllowDrop = true;
            

            // For example "[P12] - Walls" becomes "P12".
            if (CisloVetve.Trim()[0]=='[')
            {
                CisloVetve = VratZnacku(CisloVetve);
            }


            cdr = ds.Tables[0].Select("znacka='" + CisloVetve.Trim() + "'")[0];
            wizardControl1.Title = StringResource.GetString("strSestavKalkVzorceProPol") + @" [" + cdr["znacka"].ToString().Trim() + "]";

           

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Formula text the caller reads and can preset. On Finish, NovyVzorec replaces it and
        /// PridameVzorec appends a term to it. The preset value is also shown in the append-mode
        /// heading.
        /// </summary>
        public string Vzorec
        {
            get
            {
                return _Vzorec;
            }
            set
            {
                _Vzorec = value;
            }
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSR_Vzorec));
            this.textVzorec = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.asPanelVychoziKV = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.koef1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.asPanelZpusPridVz = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelVychoziKV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.koef1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.asPanelZpusPridVz.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
            //
            // textVzorec
            //
            this.textVzorec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textVzorec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textVzorec.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textVzorec.EmptyORFull = true;
            resources.ApplyResources(this.textVzorec, "textVzorec");
            this.textVzorec.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textVzorec.MaxLength = 32767;
            this.textVzorec.Multiline = false;
            this.textVzorec.Name = "textVzorec";
            this.textVzorec.PasswordChar = '\0';
            this.textVzorec.ReadOnly = false;
            this.textVzorec.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textVzorec, ((bool)(resources.GetObject("textVzorec.ShowHelp"))));
            this.textVzorec.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textVzorec.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textVzorec, resources.GetString("textVzorec.ToolTipTitle"));
            this.textVzorec.DragDrop += new System.Windows.Forms.DragEventHandler(this.textVzorec_DragDrop);
            this.textVzorec.DragOver += new System.Windows.Forms.DragEventHandler(this.textVzorec_DragOver);
            //
            // asPanelVychoziKV
            //
            this.asPanelVychoziKV.BackColor = System.Drawing.Color.White;
            this.asPanelVychoziKV.Controls.Add(this.koef1);
            this.asPanelVychoziKV.Controls.Add(this.label6);
            this.asPanelVychoziKV.Controls.Add(this.label5);
            this.asPanelVychoziKV.Controls.Add(this.label3);
            this.asPanelVychoziKV.Controls.Add(this.label2);
            this.asPanelVychoziKV.Controls.Add(this.textVzorec);
            resources.ApplyResources(this.asPanelVychoziKV, "asPanelVychoziKV");
            this.asPanelVychoziKV.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVychoziKV.HeaderHeight = 24;
            this.asPanelVychoziKV.HomeLocation = new System.Drawing.Point(16, 320);
            this.asPanelVychoziKV.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelVychoziKV.Name = "asPanelVychoziKV";
            this.helpProvider.SetShowHelp(this.asPanelVychoziKV, ((bool)(resources.GetObject("asPanelVychoziKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelVychoziKV, resources.GetString("asPanelVychoziKV.ToolTipTitle"));
            //
            // koef1
            //
            this.koef1.AcceptsTab = false;
            this.koef1.AllowDbNull = true;
            this.koef1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.koef1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.koef1.CaseSensitive = false;
            this.koef1.CopyWithLiterals = true;
            this.koef1.Culture = 1029;
            this.koef1.CurrentTimeZone = true;
            this.koef1.CustomFormat = "";
            this.koef1.DataSource = null;
            this.koef1.DataType = typeof(decimal);
            this.koef1.DateTimeInput = true;
            this.koef1.EditMask = null;
            this.koef1.EmptyAsNull = false;
            resources.ApplyResources(this.koef1, "koef1");
            this.koef1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.koef1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.koef1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.koef1.MaxLength = 32767;
            this.koef1.Multiline = false;
            this.koef1.Name = "koef1";
            this.koef1.NullText = "";
            this.koef1.PasswordChar = '\0';
            this.koef1.ReadOnly = false;
            this.koef1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.koef1, ((bool)(resources.GetObject("koef1.ShowHelp"))));
            this.koef1.Tag = "4";
            this.koef1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.koef1, resources.GetString("koef1.ToolTipTitle"));
            this.koef1.TrimEnd = true;
            this.koef1.TrimStart = false;
            this.koef1.UserCultureOverride = true;
            this.koef1.Value = resources.GetObject("koef1.Value");
            this.koef1.WordWrap = true;
            this.koef1.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.koef1_CultureInfoSetup);
            //
            // label6
            //
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            //
            // label4
            //
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            //
            // panel1
            //
            this.panel1.Controls.Add(this.FlexGrid1);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            //
            // FlexGrid1
            //
            this.FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.FlexGrid1, "FlexGrid1");
            this.FlexGrid1.Name = "FlexGrid1";
            this.helpProvider.SetShowHelp(this.FlexGrid1, ((bool)(resources.GetObject("FlexGrid1.ShowHelp"))));
            this.FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTipTitle"));
            this.FlexGrid1.Click += new System.EventHandler(this.FlexGrid1_Click);
            this.FlexGrid1.DoubleClick += new System.EventHandler(this.FlexGrid1_DoubleClick);
            this.FlexGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlexGrid1_MouseDown);
            this.FlexGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FlexGrid1_MouseMove);
            this.FlexGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FlexGrid1_MouseUp);
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            //
            // wizardControl1
            //
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 1;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            //
            // wizardPage1
            //
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.panel2);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            //
            // panel2
            //
            this.panel2.Controls.Add(this.asPanelZpusPridVz);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            //
            // asPanelZpusPridVz
            //
            this.asPanelZpusPridVz.BackColor = System.Drawing.Color.White;
            this.asPanelZpusPridVz.Controls.Add(this.radioButton2);
            this.asPanelZpusPridVz.Controls.Add(this.radioButton1);
            this.asPanelZpusPridVz.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZpusPridVz.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelZpusPridVz, "asPanelZpusPridVz");
            this.asPanelZpusPridVz.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelZpusPridVz.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZpusPridVz.Name = "asPanelZpusPridVz";
            this.helpProvider.SetShowHelp(this.asPanelZpusPridVz, ((bool)(resources.GetObject("asPanelZpusPridVz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZpusPridVz, resources.GetString("asPanelZpusPridVz.ToolTipTitle"));
            //
            // radioButton2
            //
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            //
            // radioButton1
            //
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            //
            // wizardPage2
            //
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.panel1);
            this.wizardPage2.Controls.Add(this.asPanelVychoziKV);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            //
            // frmSR_Vzorec
            //
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmSR_Vzorec";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmSestaveniVzorce_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelVychoziKV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.koef1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.asPanelZpusPridVz.ResumeLayout(false);
            this.asPanelZpusPridVz.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Udalosti

        private void frmSestaveniVzorce_Load(object sender, System.EventArgs e)
        {
            
        }


        


        /// <summary>
        /// Finds the kod of the row whose znacka equals row. When that kod is listed in table, it
        /// sets pretahnut to false and kod to null. It reads table, so it only works after the
        /// first Next has filled it. Any exception is caught and ignored.
        /// </summary>
        private void AfterSelect(string row)
        {
           try
           {
                kod = VratKodPodleHodnoty(row, "znacka");

                
                for (int i = 0; i < table.Length; i++)
                {
                    // The flag is reset for each entry, so it stays true after the loop unless a
                    // match caused the break.
                    pretahnut = true;
                    if (kod.ToString().Trim() == table[i].ToString().Trim())
                    {
                        pretahnut = false;
                        break;
                    }
                }

                if (pretahnut == false)
                {
                    kod = null;
                }
           }
           catch (Exception)
           {
           }
        }


        #endregion

        #region TextBox

        /// <summary>
        /// Adds the dropped string as a bracketed reference, joined with '+' when the box already
        /// has text. Dropping "P3" onto "[P1]" gives "[P1]+[P3]". Only string data is taken; the
        /// grid drag supplies znacka in that form.
        /// </summary>
        private void textVzorec_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.StringFormat))
            {
                if (textVzorec.Text != "")
                {
                    textVzorec.Text = textVzorec.Text + @"+[" + e.Data.GetData(System.Windows.Forms.DataFormats.StringFormat).ToString().Trim() + "]" ;
                }
                else
                {
                    textVzorec.Text = @"[" + e.Data.GetData(System.Windows.Forms.DataFormats.StringFormat).ToString().Trim() + @"]";
                }

                
            }

         }

        private void textVzorec_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every effect is allowed, so any drag shows as droppable here; DragDrop decides what
            // is used.
            e.Effect = DragDropEffects.All;
        }

        #endregion

        #region Metody
        

        private void NovyVzorec()
        {
               
            //Smaž. V poli k_vzorec může být více řádek s tímto číslem. Ty jsou danému vzorci podřízeny.
            //Obsahují vzorce pro příslušné položky.
            if (dt.Rows.Count != 0)
            {
                // DataRow.Delete removes a row in the Added state from dt.Rows at once. The index
                // is therefore stepped back to revisit the row that moved into slot i. Rows in
                // other states stay in the collection marked Deleted and are skipped by the
                // RowState check.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].RowState != DataRowState.Deleted && dt.Rows[i]["k_vzorec"].ToString().Trim() == cdr["k_vzorec"].ToString().Trim())
                    {
                        bool hodnota = false;

                        if (dt.Rows[i].RowState == DataRowState.Added)
                        {
                            hodnota = true;
                        }

                        dt.Rows[i].Delete();

                        if (hodnota == true)
                        {
                            i--;
                        }
                    }
                }
            }

            string _vzorec;
            _vzorec = "";

            //Následuje základní koef. k vzorci.

            if (koef1.Text.Trim() != "")
            {
                // The new formula always numbers its only coefficient K1. The old K rows were
                // deleted just above, so no number clashes.
                _vzorec = @"{K1}";

                DataRow row = dt.NewRow();



                row["k_vzorec"] = cdr["k_vzorec"];
                row["znacka"] = "K1";
                // The coefficient is stored as koef1's text here, while PridameVzorec stores
                // koef1.Value.
                row["koef"] = koef1.Text;

                dt.Rows.Add(row);
            }



            // With koef1 "2" and text "[P1]+[P2]" the result is "{K1}*([P1]+[P2])". With no
            // coefficient it is "([P1]+[P2])".
            if (textVzorec.Text.Trim() != "")
            {
                if (_vzorec != "")
                {
                    _vzorec = _vzorec + "*(" + textVzorec.Text.Trim() + ")";
                }
                else
                {
                    _vzorec = "(" + textVzorec.Text.Trim() + ")";
                }
            }

            
            // When both inputs are blank, Vzorec keeps its previous value.
            if (_vzorec != "")
            {
                _Vzorec = _vzorec;
            }


            
        }


        /// <summary>
        /// Adds a term to the existing formula without deleting any rows. The coefficient gets the
        /// next free K number among this item's rows, and the new term is joined to Vzorec with
        /// '+'.
        /// </summary>
        private void PridameVzorec()
        {
            string _vzorec;
            _vzorec = "";

            string zacatek;
            zacatek="K";

            int pocet;
            pocet = 1;
            

            if (koef1.Text.Trim() != "")
            {
                if (dt.Rows.Count != 0)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Only live rows of this item whose znacka starts with K are counted. The
                        // rest of the znacka must parse as an integer, or Convert.ToInt32 throws.
                        if (dt.Rows[i].RowState != DataRowState.Deleted && dt.Rows[i]["k_vzorec"].ToString().Trim() == cdr["k_vzorec"].ToString().Trim() && dt.Rows[i]["znacka"].ToString().Substring(0, 1) == "K")
                        {
                            int a = Convert.ToInt32(dt.Rows[i]["znacka"].ToString().Trim().Substring(1));
                            // pocet ends one above the highest number found. With K1 and K3
                            // present the new row is K4; with none it stays K1.
                            if (pocet <= a)
                            {
                                pocet = a + 1;
                            }
                        }
                    }
                }


                DataRow row = dt.NewRow();
                row["k_vzorec"] = cdr["k_vzorec"];
                row["znacka"] = zacatek.Trim() + pocet.ToString().Trim();
                row["koef"] = koef1.Value;

                dt.Rows.Add(row);

                _vzorec = "{" +  zacatek.Trim() + pocet.ToString().Trim() + "}";

            }



            if (textVzorec.Text.Trim() != "")
            {
                if (_vzorec != "")
                {
                    _vzorec = _vzorec + "*(" + textVzorec.Text.Trim() + ")";
                }
                else
                {
                    _vzorec = "(" + textVzorec.Text.Trim() + ")" ;
                }
            }

            
            // Example: Vzorec "{K1}*([P1])" plus the new term "{K2}" gives "{K1}*([P1])+{K2}". An
            // empty or null Vzorec simply takes the new term.
            if(_Vzorec!=null && _Vzorec!="" )
            {
                if(_vzorec.Trim()!="" && _Vzorec.Trim()!="")
                {
                    _Vzorec = _Vzorec + "+" + _vzorec;
                }
                else
                {
                    _Vzorec = _vzorec;
                }
            }
            else
            {
                if (_vzorec != "")
                {
                    _Vzorec = _vzorec;
                }
            }

        
        }

        #endregion

        #region Metody

        /// <summary>
        /// Parses koef1's text as a double under the current culture, only to show a message when
        /// that fails; the parsed value is discarded.
        /// </summary>
        private void koef_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double a = Convert.ToDouble(koef1.Text);
            }
            catch
            {
                MessageBox.Show(StringResource.GetString("strZkontrolujteUdaje"));
            }
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// On the first page the dialog closes as Cancel. On the second it builds the formula the
        /// way radio selects and closes with OK, or closes as Cancel when both koef1 and textVzorec
        /// are empty.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }

            if (wizardControl1.SelectedIndex == 1)
            {
                if (this.koef1.Text != "" || this.textVzorec.Text != "")
                {
                    if (radio == 0)
                    {
                        NovyVzorec();
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        PridameVzorec();
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                }
            }

            
        }

        /// <summary>
        /// Runs when Next is pressed. From the first page it stores the mode in radio, sets the
        /// second page's heading and fills table. The grid is then rebuilt, after table is filled,
        /// because VytvorPodvetveFlexi greys rows by reading table.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                if (radioButton2.Checked == true)
                {
                    radio = 0;
                }
                else
                {
                    radio = 1;
                }

                if (radio == 1)
                {
                    // The heading shows the current Vzorec after the resource prefix, closed by an
                    // apostrophe.
                    this.asPanelVychoziKV.Text = StringResource.GetString("strPridavameCastDoVzorce") + this.Vzorec + @"'";
                }
                else
                {
                    this.asPanelVychoziKV.Text = StringResource.GetString("strNovyVzorec");
                }

                object hodnota;
                hodnota = cdr["kod"];

                // table lists the kod values the user may not insert into this item's formula. It
                // has room for two entries per data row, and unused slots stay 0.
                table = new int[2 * ds.Tables[0].Rows.Count];
                int pocitadlo=0;

                try
                {
                    object k_sr;
                    // Each VratHodnotu call passes a column, a table and a condition. The two type
                    // values read from c_sr_seznam count as 0 when they come back as DBNull.
                    k_sr = GlobalObj.modulAspeI.VratHodnotu("k_sr", "c_sr_pol", "kod=" + cdr["kod"].ToString().Trim());

                    object typ_inv_dod;
                    typ_inv_dod = GlobalObj.modulAspeI.VratHodnotu("typ_inv_dod", "c_sr_seznam", "kod=" + k_sr.ToString().Trim());

                    int inv_dod;
                    inv_dod = 0;

                    if (typ_inv_dod != System.DBNull.Value)
                    {
                        inv_dod = Convert.ToInt16(typ_inv_dod);
                    }

                    object typ_sr;
                    typ_sr = GlobalObj.modulAspeI.VratHodnotu("typ_sr", "c_sr_seznam", "kod=" + k_sr.ToString().Trim());

                    int typs_tv;
                    typs_tv = 0;


                    if (typ_sr != System.DBNull.Value)
                    {
                        typs_tv = Convert.ToInt16(typ_sr);
                    }

                    // Choice of exclusions. If both type values are 0, or typ_inv_dod is 1, the
                    // item and its chain of k_predch ancestors are excluded. If typ_inv_dod is 0
                    // and typ_sr is 1, every row with a nonzero k_predch is excluded. If
                    // typ_inv_dod is 1, rows whose infocislo is "4" are excluded as well.
                    if ((inv_dod == 0 && typs_tv == 0) || inv_dod == 1)
                    {
                        // The walk moves upward until k_predch is null, DBNull or 0. For item 7
                        // whose parent 3 has k_predch 0, table gets 7 and then 3. The (int)
                        // unboxing needs kod values stored as Int32.
                        while(hodnota != null && hodnota != System.DBNull.Value && Convert.ToInt32(hodnota) != 0)
                        {
                            
                            table[pocitadlo] = (int)hodnota;
                            hodnota = VratHodnotuPodleKodu(table[pocitadlo], "k_predch");
                            pocitadlo++;
                        }
                    }

                    if(inv_dod==0 && typs_tv==1)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if(row["k_predch"]!=System.DBNull.Value && Convert.ToInt32(row["k_predch"])!=0)
                            {
                                table[pocitadlo] = (int)row["kod"];
                                pocitadlo = pocitadlo + 1;
                            }
                        }
                    }

                    if(inv_dod==1)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if (row["infocislo"].ToString().Trim() == "4")
                            {
                                table[pocitadlo] = (int)row["kod"];
                                pocitadlo = pocitadlo + 1;
                            }
                        }
                     }


                }
                catch (Exception a)
                {
                    // Any error shows its full text. Whatever entries were filled so far remain in
                    // table, and the grid is still rebuilt.
                    MessageBox.Show(a.ToString());
                }

            }

            NactiStromFlexi();


        }

        /// <summary>
        /// Table that Finish writes coefficient rows into. It needs the columns k_vzorec, znacka
        /// and koef, and must be set before Finish runs.
        /// </summary>
        public DataTable DATA
        {
            get
            {
                return dt;
            }

            set
            {
                dt = value;
            }
        }

        private void NewVzorec()
        {
            // Adds one K1 row for this item with koef1's text, without removing earlier rows.
            DataRow row = dt.NewRow();
            row["k_vzorec"] = cdr["k_vzorec"];
            row["znacka"] = "K1";
            row["koef"] = this.koef1.Text;

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Scans ds.Tables[0] in order, comparing kod as trimmed text. Returns the pole value of
        /// the first match, or null when nothing matches.
        /// </summary>
        private object VratHodnotuPodleKodu(int kod, string pole)
        {
            object hodnota=null;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (row["kod"].ToString().Trim() == kod.ToString().Trim())
                {
                    hodnota=row[pole];
                    break;
                }
            }
            return hodnota;
        }

        /// <summary>
        /// Finds the first row whose trimmed znacka equals the trimmed hodnota and returns its kod,
        /// or null when none matches.
        /// </summary>
        private object VratKodPodleHodnoty(object hodnota, string pole)
        {
            object kod = null;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (hodnota.ToString().Trim() == row["znacka"].ToString().Trim())
                {
                    kod = row["kod"];
                    break;
                }
            }
            return kod;
        }

        
        /// <summary>
        /// Rebuilds the grid from nothing. It clears the cells and every row but the header,
        /// empties the image list, and hides row 0 and column 0. Column 1 becomes the read-only
        /// tree column, and the top-level items are then added with their subtrees.
        /// </summary>
        public void NactiStromFlexi()
        {
            FlexGrid1.Clear();
            if (FlexGrid1.Rows.Count > 1)
            {
                FlexGrid1.Rows.RemoveRange(1, FlexGrid1.Rows.Count - 1);
            }
            if (imageListMhd != null)
            {
                imageListMhd.Clear();
            }
            FlexGrid1.BeginInit();

            FlexGrid1.Cols[0].Visible = false;
            FlexGrid1.Rows[0].Visible =false;
       
            FlexGrid1.Tree.Column = 1;
            FlexGrid1.Cols[1].Caption = StringResource.GetString("strMoznePolozky");
            FlexGrid1.Cols[1].Width = 400;
            FlexGrid1.Cols[1].AllowEditing = false;
            FlexGrid1.Tree.Style = TreeStyleFlags.Lines | TreeStyleFlags.Symbols | TreeStyleFlags.Leaf;
       
            CellStyle s = FlexGrid1.Styles.Normal;
            s.Border.Direction = BorderDirEnum.Vertical;
            s.TextAlign = TextAlignEnum.LeftCenter;
            s.WordWrap = false;
       
            // create "Neaktivni" style
            FlexGrid1.Styles.Add("Neaktivni").ForeColor = Color.Gray;
            if (ds != null)
            {
                VytvorPodvetveFlexi(0, 1);
            }
            FlexGrid1.EndInit();

          
        }


        /// <summary>
        /// Adds, as tree nodes at AktualniLevel, the rows whose k_predch equals iParent, or at the
        /// top level is null or 0. Each node is followed at once by its own subtree, so grid order
        /// is depth-first. A top item A with child B gives A at level 1, then B at level 2.
        /// </summary>
        private void VytvorPodvetveFlexi(int iParent, int AktualniLevel)
        {
            // choose rows to display
            DataView dv = new DataView(ds.Tables[0]);
            if (iParent == 0)
            {
                // IsNull maps a null k_predch to 0, so both null and 0 mark a top-level item.
                dv.RowFilter = "IsNull(k_predch, 0) = 0";
            }
            else
            {
                dv.RowFilter = "[k_predch] = " + iParent;
            }

            string sNazevPol;
            foreach (DataRowView drv in dv)
            {
                // add key,parent,name record to grid
                sNazevPol = "[" + drv["znacka"].ToString().Trim() + "] - " + drv["popis"].ToString().Trim();

               
                C1.Win.C1FlexGrid.Row newRow = FlexGrid1.Rows.Add();
                int iGridRow = FlexGrid1.Rows.Count - 1;


                // Rows whose kod is listed in table get the grey Neaktivni style. They stay in the
                // tree, but AfterSelect blocks inserting them.
                for (int i = 0; i < table.Length; i++)
                {
                    if (drv["kod"].ToString().Trim() == table[i].ToString().Trim())
                    {
                        FlexGrid1.SetCellStyle(iGridRow, 1, FlexGrid1.Styles["Neaktivni"]);
                    }
                }


                // The text has the form "[znacka] - popis", which VratZnacku later cuts back to
                // the znacka.
                FlexGrid1[iGridRow, "Strom"] = sNazevPol;
                //ADO-record
                newRow.UserData = drv.Row;
                // add node
                newRow.IsNode = true;
                newRow.Node.Level = AktualniLevel;
                if (imageListMhd != null)
                {
                    int ikonaindex = imageListMhd.VlozitIkonuSKodem((int) drv["k_ikona"]);
                    newRow.Node.Image = imageListMhd.imikList.Images[ikonaindex];
                }
                // Recurses with this row's kod as the parent, one level deeper.
                VytvorPodvetveFlexi(int.Parse(drv["kod"].ToString()), AktualniLevel + 1);
            }
        }


        /// <summary>
        /// Appends the current row's znacka as a bracketed reference, joined with '+' as a drop
        /// would be. This happens only if AfterSelect did not block the item.
        /// </summary>
        private void FlexGrid1_DoubleClick(object sender, EventArgs e)
        {
            int hodnota = FlexGrid1.Row;

            znacka = VratZnacku(this.FlexGrid1[hodnota, "Strom"].ToString());
            AfterSelect(znacka);

            if (pretahnut == true)
            {
                if (textVzorec.Text != "")
                {
                    textVzorec.Text = textVzorec.Text + @"+[" + znacka + "]";
                }
                else
                {
                    textVzorec.Text = @"[" + znacka + "]";
                }

            }
        }

        /// <summary>
        /// Takes znacka from the grid's current row and sets Drag, so that the next move with the
        /// left button can start a drag.
        /// </summary>
        private void FlexGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            int hodnota = FlexGrid1.Row;

            znacka = VratZnacku(this.FlexGrid1[hodnota, "Strom"].ToString());
            Drag = true;
        }

        private void FlexGrid1_MouseUp(object sender, MouseEventArgs e)
        {
            Drag = false;
        }

        private void FlexGrid1_MouseMove(object sender, MouseEventArgs e)
        {

            // The first qualifying move starts one drag carrying znacka as a string, which
            // textVzorec_DragDrop accepts. Drag is then cleared so one press starts at most one
            // drag. For a blocked item no drag starts and Drag stays set until the button is
            // released.
            if ((e.Button & MouseButtons.Left) != 0 && Drag == true)
            {
                this.AfterSelect(znacka);

                if (pretahnut == true)
                {
                    DoDragDrop(znacka, System.Windows.Forms.DragDropEffects.Copy);
                    Drag = false;
                }
            }
        }

        /// <summary>
        /// Refreshes znacka, kod and pretahnut for the selected row without changing the formula.
        /// </summary>
        private void FlexGrid1_Click(object sender, EventArgs e)
        {
            int hodnota = FlexGrid1.Row;

            znacka = VratZnacku(this.FlexGrid1[hodnota, "Strom"].ToString());
            AfterSelect(znacka);

          
        }
       
        #endregion

        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            // Finish is disabled on the mode page and enabled on the formula page.
            switch (this.wizardControl1.SelectedIndex)
            {
                case 0:
                    this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    break;
                case 1:
                    this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                    break;
                default:
                    break;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void koef2_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {

        }

        /// <summary>
        /// Sets the number of decimal places in koef1's number format from its Tag, which the
        /// designer sets to "4". A Tag whose type cannot convert to int raises
        /// InvalidCastException, which is answered with a message.
        /// </summary>
        private void koef1_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            System.Globalization.CultureInfo newCulture = e.CultureInfo;
            try
            {
                if (((sender as SdileneCtrls.C1Ex.C1ExTextBox).Tag) != null)
                {
                    newCulture.NumberFormat.NumberDecimalDigits = Convert.ToInt32((sender as SdileneCtrls.C1Ex.C1ExTextBox).Tag);
                }
            }
            catch (InvalidCastException)
            {
                MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTag"));
            }
        }

        /// <summary>
        /// Trims zn, then collects the characters from the second one up to the first ']'. "[P12] -
        /// Walls" gives "P12". The first character is skipped whatever it is. Text with no ']'
        /// after it runs past the end and throws IndexOutOfRangeException.
        /// </summary>
        private string VratZnacku(string zn)
        {
            string znac=string.Empty;
            zn = zn.Trim();

            for(int i=1;zn[i]!=']';i++)
            {
                znac += zn[i].ToString();
            }

            return znac;
        }
    }
}
