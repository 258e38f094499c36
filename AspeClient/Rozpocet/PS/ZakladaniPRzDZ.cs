/*
 * A modal dialog that gathers what is needed to create a new item from a data record: a type code,
 * a quantity, an optional sequence number and a measurement sheet as XML. Each constructor sets
 * the fields and then calls InitializeComponent and MyInit. MyInit preselects the type from a
 * query, formats the quantity from the order's decimal places, decides whether numbering applies,
 * proposes a number from the parent object, and embeds a VykazVymerEdit whose result drives the
 * quantity. OtevriDialog writes a header describing the target and source, then shows the form.
 * Both confirm buttons validate the type through KontrolSR, and callers read the public properties
 * once the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeShared;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.PS.RuzneDefinice;
using AspeClient.SdileneCtrls.MR;

namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// The form declares no errorProvider, helpProvider or toolTip of its own, so the ones used
    /// below come from AspeBaseForm.
    /// </summary>
    public class ZakladaniPRzDZ : AspeBaseForm
    {
        /// <summary>
        /// A drop-down that is opened from the type field's three-dot button. When it closes, its
        /// value is copied into ucSRTypy as the type code.
        /// </summary>
        private C1.Win.C1Input.C1DropDownControl c1Drop;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucSRTypy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1BoxMnozstvi;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        private RichTextBox richTextBox1;
        /// <summary>
        /// The variant that supplies settings, the query results, the proposed number and the
        /// source record data.
        /// </summary>
        private IVarianta _var;
        /// <summary>
        /// Set once in MyInit from typ_udrpc, and read by _Por_cis and the number proposal.
        /// </summary>
        private bool p_c;
        /// <summary>
        /// Null when the two-argument constructor is used. Only HarmonogramNewStavax changes the
        /// layout.
        /// </summary>
        private PrebiraniAkce? _akce;
        private Panel panel2;
        /// <summary>
        /// Created in MyInit rather than in the designer, and docked into panelVV. Its Xml is what
        /// _Vymera returns.
        /// </summary>
        private VykazVymerEdit vve;
        private Panel panel3;
        private Panel panelVV;

        /// <summary>
        /// výsledné pořadové číslo
        /// </summary>
        public int _Por_cis
        {
            get
            {
                if (p_c)
                {
                    // Reading this property has a side effect: it returns the shown number and
                    // advances the field by one, so each read takes the next number. For example,
                    // if the field shows 7, the read returns 7 and the field then shows 8. It is
                    // -1 only when numbering is hidden.
                    int por_cis = (int)c1TextBox1.Value;
                    c1TextBox1.Value = por_cis + 1;
                    return por_cis;
                }
                else
                    return -1;
            }
        }

        /// <summary>
        /// Určuje výslednou výměru stavební řady jako XML výkazu výměr.
        /// </summary>
        public string _Vymera
        {
            // MyInit starts the sheet from the empty XML marker, so this returns that marker until
            // the user edits the sheet.
            get { return vve.Xml; }
        }

        /// <summary>
        /// Určuje množství pro SŘ odpovídající položce z DZ v cenové úrovni.
        /// </summary>
        public double _Mnozstvi
        {
            // MyInit sets the box to 0, and vve_VymeraChanged overwrites it whenever the sheet has
            // a numeric result.
            get { return Convert.ToDouble(c1BoxMnozstvi.Value); }
        }

        /// <summary>
        /// Určuje typ SŘ.
        /// </summary>
        public int _KodSR
        {
            // The code comes either from the query in MyInit or from c1Drop_DropDownClosed.
            get { return Convert.ToInt32(ucSRTypy.likeTextBox.KodX); }
        }

        /// <summary>
        /// False after button1, true after button2, and left false when the dialog is cancelled.
        /// </summary>
        private bool _proVsechny;
        /// <summary>
        /// Určuje, zda se SŘ má aplikovat i pro všechny zadané druhy dat na stavbě.
        /// </summary>
        public bool _ProVsechny
        {
            get { return _proVsechny; }
        }

        private Label label3;
        /// <summary>
        /// Integer field for the sequence number. It keeps its designer value of 1 unless MyInit
        /// proposes one.
        /// </summary>
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
        private ComboBox comboBox1;
        /// <summary>
        /// Určuje, zda chci předpis převzít přímo(výkaz výměřového listu), anebo jako výměru.
        /// </summary>
        public bool _PrimoZadane
        {
            // True when index 0 is selected. The combo is shown only for the harmonogram action,
            // and in every other case it keeps the value it got at startup.
            get { return comboBox1.SelectedIndex == 0; }
        }

        /// <summary>
        /// _akce must be assigned before MyInit runs, because MyInit decides whether to show the
        /// mode combo from it.
        /// </summary>
        public ZakladaniPRzDZ(IVarianta var, IPrvek aktPr, PrebiraniAkce akce)
        {
            _var = var;
            _akce = akce;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            MyInit(aktPr);
        }

        /// <summary>
        /// With no action, _akce is null, so the mode combo stays hidden.
        /// </summary>
        public ZakladaniPRzDZ(IVarianta var, IPrvek aktPr)
        {
            _var = var;
            _akce = null;
            InitializeComponent();
            MyInit(aktPr);
        }

        private void MyInit(IPrvek aktPR)
        {
            // The variant's k_sr is cast to int and concatenated into the text. The query takes
            // the first row by setrid among the items with typ_vypoctu 2.
            string sql = " select top 1 p.k_typ_sr from c_sr_pol p " +
                " where k_sr = " +
                (int)_var.VratVlastnost("k_sr")
                + " AND typ_vypoctu = 2 " +
                " order by setrid ";
            DataSet ds = _var.ProvedPrikazVracejiciData(sql);
            // If no matching row is found, the type stays empty, and KontrolSR will block
            // confirmation.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ucSRTypy.likeTextBox.KodX = ds.Tables[0].Rows[0]["k_typ_sr"];
            }

            // The number of decimal places for quantities set on the order. It is used only to
            // build the display format.
            int cislice = _var.VratPoctyDesMistMnozstviZeZakazky();
            // Builds one fixed decimal digit per configured place. For example, 3 gives "### ###
            // ### ### ##0.000".
            string custom = "### ### ### ### ##0.";
            for (int i = 0; i < cislice; i++)
            { custom += "0"; }
            c1BoxMnozstvi.CustomFormat = custom;

            // One setting drives both the numbering flag and the visibility of its label and
            // field. Numbering applies only when typ_udrpc is 0.
            p_c = label3.Visible = c1TextBox1.Visible = Convert.ToByte(_var.VratVlastnost("typ_udrpc")) == 0;

            // The is test fails when _akce is null, so a dialog opened without an action always
            // takes the else branch.
            if(_akce is PrebiraniAkce && ((PrebiraniAkce)_akce) == 
                PrebiraniAkce.HarmonogramNewStavax)
            {
                comboBox1.Visible = true;
                // Index 1 selects the measurement mode, which is why the quantity box starts
                // disabled here.
                comboBox1.SelectedIndex = 1;
                label2.Enabled = c1BoxMnozstvi.Enabled = false;
            }
            else
            {
                comboBox1.Visible = false;
            }

            if (p_c)
            {
                // zjistí objekt
                IPrvek objekt = aktPR;
                // Walks up the parents until it reaches an object or the order. A number is
                // proposed only when the node sits under an object.
                while (objekt.TypPrvku != TYP_UZLU.E_ZAKAZKA &&
                    objekt.TypPrvku != TYP_UZLU.E_OBJ)
                { objekt = objekt.Parent; }

                // If the walk stopped at the order instead, no number is proposed and the field
                // keeps its designer value of 1.
                if (objekt.TypPrvku == TYP_UZLU.E_OBJ)
                {
                    // The object node is treated as an IEtapa, and its KodRStrom is passed to get
                    // the next free number under that object.
                    c1TextBox1.Value = _var.Prirad_PR_nove_por_cislo(((IEtapa)objekt).KodRStrom);
                }
            }

            // Replaces the designer default of 1, so a new item starts at quantity 0.
            c1BoxMnozstvi.Value = (int)0;

            vve = new VykazVymerEdit();
            vve.Size = new System.Drawing.Size(10, 10);
            panelVV.Controls.Add(vve);
            vve.Dock = DockStyle.Fill;
            vve.VymeraChanged += new VykazVymerEdit.VymeraChangedHandler(vve_VymeraChanged);
            // Both events share one handler, so the quantity follows the sheet's last result
            // whichever event fires.
            vve.PosledniVysledekChanged += new VykazVymerEdit.PosledniVysledekChangedHandler(vve_VymeraChanged);

            // In harmonogram mode the window title is replaced with the resource text for that
            // mode.
            if(StringResource.Harmonogram)
            {
                Text = StringResource.GetString("H_ZaklCinZDZ");
            }

            // This is set after the handlers are attached, so any change event it raises already
            // reaches vve_VymeraChanged.
            vve.Xml = AspeShared.Dodatky.Znacky.XMLEmpty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called through Dispose rather
            // than from a finalizer.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZakladaniPRzDZ));
            this.c1Drop = new C1.Win.C1Input.C1DropDownControl();
            this.ucSRTypy = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.c1BoxMnozstvi = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelVV = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Drop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxMnozstvi)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1Drop
            // 
            this.c1Drop.DropDownFormClassName = "AspeClient.Rozpocet.ucUdaje.DropDownT4";
            resources.ApplyResources(this.c1Drop, "c1Drop");
            this.c1Drop.Name = "c1Drop";
            this.helpProvider.SetShowHelp(this.c1Drop, ((bool)(resources.GetObject("c1Drop.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1Drop, resources.GetString("c1Drop.ToolTipTitle"));
            this.c1Drop.DropDownClosed += new System.EventHandler(this.c1Drop_DropDownClosed);
            // 
            // ucSRTypy
            // 
            this.ucSRTypy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucSRTypy.ExpressionFilter = null;
            this.ucSRTypy.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucSRTypy, "ucSRTypy");
            this.ucSRTypy.Name = "ucSRTypy";
            this.ucSRTypy.ReadOnly = false;
            this.ucSRTypy.SecondTextBoxVisible = true;
            this.ucSRTypy.SecondTextExpression = "\"nazev\"";
            this.helpProvider.SetShowHelp(this.ucSRTypy, ((bool)(resources.GetObject("ucSRTypy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucSRTypy, resources.GetString("ucSRTypy.ToolTipTitle"));
            this.ucSRTypy.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.PS_SR_TYP;
            this.ucSRTypy.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucSRTypy_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // c1BoxMnozstvi
            // 
            this.c1BoxMnozstvi.AcceptsTab = false;
            this.c1BoxMnozstvi.AllowDbNull = true;
            this.c1BoxMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxMnozstvi.CaseSensitive = false;
            this.c1BoxMnozstvi.CopyWithLiterals = true;
            this.c1BoxMnozstvi.Culture = 0;
            this.c1BoxMnozstvi.CurrentTimeZone = true;
            this.c1BoxMnozstvi.CustomFormat = "### ### ### ##0.000000";
            this.c1BoxMnozstvi.DataSource = null;
            this.c1BoxMnozstvi.DataType = typeof(double);
            this.c1BoxMnozstvi.DateTimeInput = true;
            this.c1BoxMnozstvi.EditMask = null;
            this.c1BoxMnozstvi.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxMnozstvi, "c1BoxMnozstvi");
            this.c1BoxMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1BoxMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxMnozstvi.MaxLength = 32767;
            this.c1BoxMnozstvi.Multiline = false;
            this.c1BoxMnozstvi.Name = "c1BoxMnozstvi";
            this.c1BoxMnozstvi.NullText = "";
            this.c1BoxMnozstvi.PasswordChar = '\0';
            this.c1BoxMnozstvi.PovinnePole = false;
            this.c1BoxMnozstvi.ReadOnly = false;
            this.c1BoxMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxMnozstvi, ((bool)(resources.GetObject("c1BoxMnozstvi.ShowHelp"))));
            this.c1BoxMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxMnozstvi, resources.GetString("c1BoxMnozstvi.ToolTipTitle"));
            this.c1BoxMnozstvi.TrimEnd = true;
            this.c1BoxMnozstvi.TrimStart = false;
            this.c1BoxMnozstvi.UserCultureOverride = true;
            this.c1BoxMnozstvi.Value = 1d;
            this.c1BoxMnozstvi.WordWrap = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.richTextBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.c1TextBox1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.richTextBox1);
            this.panel2.Controls.Add(this.ucSRTypy);
            this.panel2.Controls.Add(this.c1BoxMnozstvi);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.c1Drop);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1")});
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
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
            this.c1TextBox1.CustomFormat = "### ### ### ##0";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(int);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.PovinnePole = false;
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = 1;
            this.c1TextBox1.WordWrap = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panelVV);
            this.panel3.Controls.Add(this.panel1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // panelVV
            // 
            resources.ApplyResources(this.panelVV, "panelVV");
            this.panelVV.Name = "panelVV";
            this.helpProvider.SetShowHelp(this.panelVV, ((bool)(resources.GetObject("panelVV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelVV, resources.GetString("panelVV.ToolTipTitle"));
            // 
            // ZakladaniPRzDZ
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "ZakladaniPRzDZ";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Drop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxMnozstvi)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events (UI & dalsi)

        /// <summary>
        /// Returns false and marks the type field when no type is chosen. _KodSR should be read
        /// only after this passes, because KodX may be DBNull.
        /// </summary>
        private bool KontrolSR()
        {
            // An empty type is stored as DBNull.Value, which is checked here by reference.
            if (ucSRTypy.likeTextBox.KodX == DBNull.Value)
            {
                this.errorProvider.SetError(ucSRTypy,
                  StringResource.GetString("strGBitemMustBeFilled"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a styled header in three parts: the target node name, the source label and, when
        /// one is found, a source record line. It then shows the form modally and returns its
        /// result. For example, an aggregation record with znacka 123, varianta 4, nazev Wall and
        /// unit m2 is shown as "123.4 - Wall - m2".
        /// </summary>
        public DialogResult OtevriDialog(int kod, TYP_UZLU typ, string nazevUzlu,
            IWin32Window owner)
        {
            // Clears text left over from an earlier call, so the header is rebuilt from scratch.
            richTextBox1.Text = "";
            NastaveVzhledTextu(StringResource.GetString("strCreateUnder") + ": ",
                Color.Blue, FontStyle.Bold);
            NastaveVzhledTextu(nazevUzlu + "\n", Color.Black, FontStyle.Regular);
            NastaveVzhledTextu(StringResource.GetString("strDataFrom") + ": ",
                Color.Blue, FontStyle.Bold);

            string tabulka = "";
            switch (typ)
            {
                case TYP_UZLU.E_DATA_AGREG:
                    tabulka = "d_agregace";
                    break;
                case TYP_UZLU.E_DATA_HMOTY:
                    tabulka = "d_hmoty";
                    break;
                case TYP_UZLU.E_DATA_PROFESE:
                    tabulka = "d_profese";
                    break;
                case TYP_UZLU.E_DATA_STROJE:
                    tabulka = "d_stroje";
                    break;
                case TYP_UZLU.E_DATA_OSTATNI:
                    tabulka = "d_ostatni";
                    break;
            }
            // For a node type without a data table, the header still shows the labels, but no
            // source line is added.
            if (tabulka != "")
            {
                DataSet data = _var.VratDataProPrebiraniPolozekZDZ(kod, tabulka);
                // If the lookup returns nothing or no rows, the header ends after the "data from"
                // label.
                if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                {
                    string znacka = data.Tables[0].Rows[0]["znacka"].ToString().Trim();
                    string nazev = data.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    string mj = data.Tables[0].Rows[0]["mj_znacka"].ToString().Trim();
                    string s;
                    // Aggregation records are identified by code plus variant, so the variant is
                    // shown as code.variant.
                    if (tabulka == "d_agregace")
                    {
                        string varianta = data.Tables[0].Rows[0]["varianta"].ToString().Trim();
                        s = string.Format("{0}.{1} - {2}", znacka, varianta, nazev);
                    }
                    else
                    {
                        s = string.Format("{0} - {1}", znacka, nazev);
                    }
                    // The unit is appended only when it is not blank. For example, a record with
                    // no unit shows as "123 - Wall".
                    if (!string.IsNullOrWhiteSpace(mj))
                    {
                        s += string.Format(" - {0}", mj);
                    }
                    NastaveVzhledTextu(s, Color.Black, FontStyle.Regular);
                }

            }

            return this.ShowDialog(owner);
        }

        /// <summary>
        /// Appends one piece of text and gives it the default font family and size with the
        /// requested style and colour. Calls add up in order, so the header is built piece by
        /// piece.
        /// </summary>
        private void NastaveVzhledTextu(string text, Color barva, FontStyle font)
        {
            // The old length is taken before appending, so only the newly appended range is
            // selected and restyled.
            int povud = richTextBox1.Text.Length;
            richTextBox1.SuspendLayout();
            richTextBox1.AppendText(text);
            richTextBox1.SelectionStart = povud;
            richTextBox1.SelectionLength = richTextBox1.Text.Length - povud;
            // A new Font is created for each appended piece.
            richTextBox1.SelectionFont = new Font(Control.DefaultFont.FontFamily,
                    Control.DefaultFont.Size, font);
            richTextBox1.SelectionColor = barva;
            richTextBox1.ResumeLayout();
        }

        /// <summary>
        /// The lookup field's three-dot button does not open its own picker here. It opens the
        /// c1Drop list instead.
        /// </summary>
        private void ucSRTypy_OnThreeDotButtonClick(object sender)
        {
            this.c1Drop.OpenDropDown();
        }

        /// <summary>
        /// vstupuje do textboxu s typem SR tím drop-donem na závodu
        /// </summary>
        private void c1Drop_DropDownClosed(object sender, EventArgs e)
        {
            // The value is converted to a number. On an InvalidCastException the type field and
            // its error mark are left as they were.
            if (c1Drop.Value != null && c1Drop.Value != (object)"")
            {
                try
                {
                    // The error mark is cleared only after a successful conversion, so a rejected
                    // value leaves any earlier error shown.
                    ucSRTypy.likeTextBox.KodX =
                        Convert.ToInt32(c1Drop.Value);
                    errorProvider.SetError(ucSRTypy, "");
                }
                catch (InvalidCastException)
                {
                }
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so the caller sees Cancel, and the public values
        /// should not be used.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Confirms for the current item only. Because the button's DialogResult is OK, the dialog
        /// closes with OK once the type check passes.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Resetting DialogResult to None keeps the dialog open even though the button's
            // DialogResult is OK.
            if (!KontrolSR())
                this.DialogResult = DialogResult.None;
            else
                _proVsechny = false;
        }

        /// <summary>
        /// Same validation as button1, but it marks the setting to apply to all data types on the
        /// construction.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            if (!KontrolSR())
                this.DialogResult = DialogResult.None;
            else
                _proVsechny = true;
        }

        /// <summary>
        /// Runs on both VymeraChanged and PosledniVysledekChanged. It also runs once in MyInit when
        /// the empty XML is assigned, if that assignment raises either event.
        /// </summary>
        private void vve_VymeraChanged(object sender, EventArgs e)
        {
            // NaN means the sheet has no result. Manual quantity entry is then allowed, and
            // otherwise the quantity mirrors the sheet's last result.
            c1BoxMnozstvi.Enabled = double.IsNaN(vve.PosledniVysledek);
            // The quantity is written only for a numeric result. After a NaN result, the last
            // value stays and can be edited by hand.
            if(!double.IsNaN(vve.PosledniVysledek))
            {
                c1BoxMnozstvi.Value = vve.PosledniVysledek;
            }
        }

        /// <summary>
        /// vve_VymeraChanged also sets Enabled on the quantity box, so whichever of the two
        /// handlers runs last decides whether it can be edited. In measurement mode (index 1), this
        /// handler disables the box and its label.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means direct entry, the only mode in which the quantity is typed by hand.
            label2.Enabled = c1BoxMnozstvi.Enabled = comboBox1.SelectedIndex == 0;
        }

        #endregion
    }
}
