using System;
using System.Windows.Forms;
using AspeClient;
using AspeServer;
using AspeClient.Tools;
using System.Collections;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulMonitoring.Page2
{
	public class MonitoringPage2 : AspeBaseControl
	{
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownPodklady;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button btPodklady;
        private System.Windows.Forms.RadioButton rbPlan;
        private System.Windows.Forms.RadioButton rbRealizace;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel groupBox2;
        private System.Windows.Forms.Button btExcel;
        private System.Windows.Forms.Button btSoubor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        public C1.Win.C1FlexGrid.C1FlexGrid fg;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components;

        private AspeServer.Interface.IVarianta varianta;
        private AspeServer.Interface.ImodulMonitoring monitoring;
        private int pocetDesetinychMistCeny;
        private int pocetDesetinychMistMnozstvi;
        private int kodVarianty;
        private int mesic = 1;
        private int mesic_do = 12;
        private int rok = 1990;
        private int rok_do = 2030;
        private System.Data.DataSet dsTisk;
        private System.Data.DataTable dtTisk;
        #region Windows Forms Designer generated code

        public MonitoringPage2()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoringPage2));
            this.dropDownPodklady = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rbRealizace = new System.Windows.Forms.RadioButton();
            this.rbPlan = new System.Windows.Forms.RadioButton();
            this.btPodklady = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.btExcel = new System.Windows.Forms.Button();
            this.btSoubor = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.dropDownPodklady.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // dropDownPodklady
            // 
            resources.ApplyResources(this.dropDownPodklady, "dropDownPodklady");
            this.dropDownPodklady.Akce = false;
            this.dropDownPodklady.AutoCollapseDelay = -1;
            this.dropDownPodklady.BackColor = System.Drawing.Color.White;
            this.dropDownPodklady.Controls.Add(this.checkBox1);
            this.dropDownPodklady.Controls.Add(this.groupBox4);
            this.dropDownPodklady.Controls.Add(this.groupBox3);
            this.dropDownPodklady.Controls.Add(this.rbRealizace);
            this.dropDownPodklady.Controls.Add(this.rbPlan);
            this.dropDownPodklady.Controls.Add(this.btPodklady);
            this.dropDownPodklady.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.dropDownPodklady, resources.GetString("dropDownPodklady.Error"));
            this.dropDownPodklady.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.dropDownPodklady.Expanded = true;
            this.dropDownPodklady.HeaderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dropDownPodklady.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPodklady.HeaderHeight = 24;
            this.dropDownPodklady.HeaderIconNormal = null;
            this.dropDownPodklady.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.dropDownPodklady, resources.GetString("dropDownPodklady.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dropDownPodklady, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownPodklady.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dropDownPodklady, resources.GetString("dropDownPodklady.HelpString"));
            this.dropDownPodklady.HomeLocation = new System.Drawing.Point(16, 8);
            this.dropDownPodklady.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.dropDownPodklady, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownPodklady.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dropDownPodklady, ((int)(resources.GetObject("dropDownPodklady.IconPadding"))));
            this.dropDownPodklady.ManageControls = false;
            this.dropDownPodklady.Moveable = false;
            this.dropDownPodklady.Name = "dropDownPodklady";
            this.dropDownPodklady.RoundedCorners = false;
            this.toolTip.SetToolTip(this.dropDownPodklady, resources.GetString("dropDownPodklady.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dropDownPodklady, resources.GetString("dropDownPodklady.ToolTipTitle"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorProvider.SetError(this.checkBox1, resources.GetString("checkBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.checkBox1, resources.GetString("checkBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.checkBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.checkBox1, resources.GetString("checkBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.checkBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBox1, ((int)(resources.GetObject("checkBox1.IconPadding"))));
            this.checkBox1.Name = "checkBox1";
            this.toolTip.SetToolTip(this.checkBox1, resources.GetString("checkBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.comboBox2);
            this.groupBox4.Controls.Add(this.numericUpDown2);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label4);
            this.errorProvider.SetError(this.groupBox4, resources.GetString("groupBox4.Error"));
            this.helpProvider.SetHelpKeyword(this.groupBox4, resources.GetString("groupBox4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox4, resources.GetString("groupBox4.HelpString"));
            this.errorProvider.SetIconAlignment(this.groupBox4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox4, ((int)(resources.GetObject("groupBox4.IconPadding"))));
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox4, resources.GetString("groupBox4.ToolTipTitle"));
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.errorProvider.SetError(this.comboBox2, resources.GetString("comboBox2.Error"));
            this.comboBox2.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.comboBox2, resources.GetString("comboBox2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.comboBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBox2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.comboBox2, resources.GetString("comboBox2.HelpString"));
            this.errorProvider.SetIconAlignment(this.comboBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox2, ((int)(resources.GetObject("comboBox2.IconPadding"))));
            this.comboBox2.Name = "comboBox2";
            this.toolTip.SetToolTip(this.comboBox2, resources.GetString("comboBox2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.comboBox2, resources.GetString("comboBox2.ToolTipTitle"));
            this.comboBox2.Click += new System.EventHandler(this.comboBox2_Click);
            // 
            // numericUpDown2
            // 
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.errorProvider.SetError(this.numericUpDown2, resources.GetString("numericUpDown2.Error"));
            this.helpProvider.SetHelpKeyword(this.numericUpDown2, resources.GetString("numericUpDown2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.numericUpDown2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("numericUpDown2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.numericUpDown2, resources.GetString("numericUpDown2.HelpString"));
            this.errorProvider.SetIconAlignment(this.numericUpDown2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDown2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDown2, ((int)(resources.GetObject("numericUpDown2.IconPadding"))));
            this.numericUpDown2.Maximum = new decimal(new int[] {
            2300,
            0,
            0,
            0});
            this.numericUpDown2.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.toolTip.SetToolTip(this.numericUpDown2, resources.GetString("numericUpDown2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.numericUpDown2, resources.GetString("numericUpDown2.ToolTipTitle"));
            this.numericUpDown2.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.helpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.numericUpDown1);
            this.groupBox3.Controls.Add(this.comboBox1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label5);
            this.errorProvider.SetError(this.groupBox3, resources.GetString("groupBox3.Error"));
            this.helpProvider.SetHelpKeyword(this.groupBox3, resources.GetString("groupBox3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox3, resources.GetString("groupBox3.HelpString"));
            this.errorProvider.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.errorProvider.SetError(this.numericUpDown1, resources.GetString("numericUpDown1.Error"));
            this.helpProvider.SetHelpKeyword(this.numericUpDown1, resources.GetString("numericUpDown1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.numericUpDown1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("numericUpDown1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.numericUpDown1, resources.GetString("numericUpDown1.HelpString"));
            this.errorProvider.SetIconAlignment(this.numericUpDown1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDown1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDown1, ((int)(resources.GetObject("numericUpDown1.IconPadding"))));
            this.numericUpDown1.Maximum = new decimal(new int[] {
            2300,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.toolTip.SetToolTip(this.numericUpDown1, resources.GetString("numericUpDown1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.numericUpDown1, resources.GetString("numericUpDown1.ToolTipTitle"));
            this.numericUpDown1.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.errorProvider.SetError(this.comboBox1, resources.GetString("comboBox1.Error"));
            this.comboBox1.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.comboBox1, resources.GetString("comboBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.comboBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.comboBox1, resources.GetString("comboBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.comboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox1, ((int)(resources.GetObject("comboBox1.IconPadding"))));
            this.comboBox1.Name = "comboBox1";
            this.toolTip.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.Click += new System.EventHandler(this.comboBox1_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.helpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // rbRealizace
            // 
            resources.ApplyResources(this.rbRealizace, "rbRealizace");
            this.errorProvider.SetError(this.rbRealizace, resources.GetString("rbRealizace.Error"));
            this.helpProvider.SetHelpKeyword(this.rbRealizace, resources.GetString("rbRealizace.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbRealizace, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbRealizace.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbRealizace, resources.GetString("rbRealizace.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbRealizace, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbRealizace.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbRealizace, ((int)(resources.GetObject("rbRealizace.IconPadding"))));
            this.rbRealizace.Name = "rbRealizace";
            this.toolTip.SetToolTip(this.rbRealizace, resources.GetString("rbRealizace.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbRealizace, resources.GetString("rbRealizace.ToolTipTitle"));
            this.rbRealizace.CheckedChanged += new System.EventHandler(this.rbRealizace_CheckedChanged);
            // 
            // rbPlan
            // 
            resources.ApplyResources(this.rbPlan, "rbPlan");
            this.rbPlan.Checked = true;
            this.errorProvider.SetError(this.rbPlan, resources.GetString("rbPlan.Error"));
            this.helpProvider.SetHelpKeyword(this.rbPlan, resources.GetString("rbPlan.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbPlan, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbPlan.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbPlan, resources.GetString("rbPlan.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbPlan, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbPlan.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbPlan, ((int)(resources.GetObject("rbPlan.IconPadding"))));
            this.rbPlan.Name = "rbPlan";
            this.rbPlan.TabStop = true;
            this.toolTip.SetToolTip(this.rbPlan, resources.GetString("rbPlan.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbPlan, resources.GetString("rbPlan.ToolTipTitle"));
            this.rbPlan.CheckedChanged += new System.EventHandler(this.rbPlan_CheckedChanged);
            // 
            // btPodklady
            // 
            resources.ApplyResources(this.btPodklady, "btPodklady");
            this.errorProvider.SetError(this.btPodklady, resources.GetString("btPodklady.Error"));
            this.helpProvider.SetHelpKeyword(this.btPodklady, resources.GetString("btPodklady.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btPodklady, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btPodklady.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btPodklady, resources.GetString("btPodklady.HelpString"));
            this.errorProvider.SetIconAlignment(this.btPodklady, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btPodklady.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btPodklady, ((int)(resources.GetObject("btPodklady.IconPadding"))));
            this.btPodklady.Name = "btPodklady";
            this.toolTip.SetToolTip(this.btPodklady, resources.GetString("btPodklady.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btPodklady, resources.GetString("btPodklady.ToolTipTitle"));
            this.btPodklady.Click += new System.EventHandler(this.btPodklady_Click);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.errorProvider.SetError(this.checkBox2, resources.GetString("checkBox2.Error"));
            this.helpProvider.SetHelpKeyword(this.checkBox2, resources.GetString("checkBox2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.checkBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBox2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.checkBox2, resources.GetString("checkBox2.HelpString"));
            this.errorProvider.SetIconAlignment(this.checkBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBox2, ((int)(resources.GetObject("checkBox2.IconPadding"))));
            this.checkBox2.Name = "checkBox2";
            this.toolTip.SetToolTip(this.checkBox2, resources.GetString("checkBox2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Akce = false;
            this.groupBox2.AutoCollapseDelay = -1;
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.btExcel);
            this.groupBox2.Controls.Add(this.btSoubor);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.checkBox2);
            this.groupBox2.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
            this.groupBox2.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.groupBox2.Expanded = true;
            this.groupBox2.HeaderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.groupBox2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HeaderIconNormal = null;
            this.groupBox2.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.groupBox2, resources.GetString("groupBox2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox2, resources.GetString("groupBox2.HelpString"));
            this.groupBox2.HomeLocation = new System.Drawing.Point(16, 763);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
            this.groupBox2.ManageControls = false;
            this.groupBox2.Moveable = false;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RoundedCorners = false;
            this.toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // btExcel
            // 
            resources.ApplyResources(this.btExcel, "btExcel");
            this.errorProvider.SetError(this.btExcel, resources.GetString("btExcel.Error"));
            this.helpProvider.SetHelpKeyword(this.btExcel, resources.GetString("btExcel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btExcel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btExcel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btExcel, resources.GetString("btExcel.HelpString"));
            this.errorProvider.SetIconAlignment(this.btExcel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btExcel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btExcel, ((int)(resources.GetObject("btExcel.IconPadding"))));
            this.btExcel.Name = "btExcel";
            this.toolTip.SetToolTip(this.btExcel, resources.GetString("btExcel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btExcel, resources.GetString("btExcel.ToolTipTitle"));
            this.btExcel.Click += new System.EventHandler(this.btExcel_Click);
            // 
            // btSoubor
            // 
            resources.ApplyResources(this.btSoubor, "btSoubor");
            this.errorProvider.SetError(this.btSoubor, resources.GetString("btSoubor.Error"));
            this.helpProvider.SetHelpKeyword(this.btSoubor, resources.GetString("btSoubor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btSoubor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btSoubor.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btSoubor, resources.GetString("btSoubor.HelpString"));
            this.errorProvider.SetIconAlignment(this.btSoubor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btSoubor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btSoubor, ((int)(resources.GetObject("btSoubor.IconPadding"))));
            this.btSoubor.Name = "btSoubor";
            this.toolTip.SetToolTip(this.btSoubor, resources.GetString("btSoubor.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btSoubor, resources.GetString("btSoubor.ToolTipTitle"));
            this.btSoubor.Click += new System.EventHandler(this.btSoubor_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.errorProvider.SetError(this.textBox1, resources.GetString("textBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.textBox1, resources.GetString("textBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.textBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.textBox1, resources.GetString("textBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.textBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBox1, ((int)(resources.GetObject("textBox1.IconPadding"))));
            this.textBox1.Name = "textBox1";
            this.toolTip.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // fg
            // 
            resources.ApplyResources(this.fg, "fg");
            this.fg.AllowEditing = false;
            this.fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.fg.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this.fg, resources.GetString("fg.Error"));
            this.helpProvider.SetHelpKeyword(this.fg, resources.GetString("fg.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.fg, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fg.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.fg, resources.GetString("fg.HelpString"));
            this.errorProvider.SetIconAlignment(this.fg, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fg.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.fg, ((int)(resources.GetObject("fg.IconPadding"))));
            this.fg.Name = "fg";
            this.fg.Rows.Count = 1;
            this.fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this.fg, resources.GetString("fg.ToolTip"));
            this.toolTip.SetToolTipTitle(this.fg, resources.GetString("fg.ToolTipTitle"));
            this.fg.Tree.Column = 1;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownPodklady, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.fg, 0, 1);
            this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // MonitoringPage2
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "MonitoringPage2";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.dropDownPodklady.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        #region Vlastni kod
        public void Init(AspeServer.Interface.IVarianta varianta, AspeServer.Interface.ImodulMonitoring monitoring, int kodVarianty)
        {
            this.varianta = varianta;
            this.monitoring = monitoring;
            this.kodVarianty = kodVarianty;
            pocetDesetinychMistCeny = this.varianta.VratPoctyDesMistCenyZeZakazky();
            pocetDesetinychMistMnozstvi = this.varianta.VratPoctyDesMistMnozstviZeZakazky();

            naplnMesice(comboBox1);
            naplnMesice(comboBox2);
            dsProTisk(true);                 // DataSet pro tisk (taky se sem automaticky v prvni casti prida pole pro realizaci)
            nastavGrid();
            smazGrid();
            DateTime dt = DateTime.Today;
            comboBox1.SelectedIndex = dt.Month - 1;
            comboBox2.SelectedIndex = dt.Month - 1;
            numericUpDown1.Value = (decimal)dt.Year;
            numericUpDown2.Value = (decimal)dt.Year;
        }

        private void nastavObdobi()
        {
            DateTime dtOd = new DateTime(int.Parse(numericUpDown1.Value.ToString()), comboBox1.SelectedIndex + 1, 1);
            DateTime dtDo = new DateTime(int.Parse(numericUpDown2.Value.ToString()), comboBox2.SelectedIndex + 1, 1);

            if (dtOd <= dtDo)
            {
                rok = Convert.ToInt32(numericUpDown1.Value);
                mesic = comboBox1.SelectedIndex + 1;
                rok_do = Convert.ToInt32(numericUpDown2.Value);
                mesic_do = comboBox2.SelectedIndex + 1;
            }
            else
            {
                rok = Convert.ToInt32(numericUpDown2.Value);
                mesic = comboBox2.SelectedIndex + 1;
                rok_do = Convert.ToInt32(numericUpDown1.Value);
                mesic_do = comboBox1.SelectedIndex + 1;
            }
        }

        private void naplnMesice(System.Windows.Forms.ComboBox combo)
        {
            combo.Items.Clear();
            combo.Items.Add(StringResource.LoadString("strLeden"));
            combo.Items.Add(StringResource.LoadString("strUnor"));
            combo.Items.Add(StringResource.LoadString("strBrezen"));
            combo.Items.Add(StringResource.LoadString("strDuben"));
            combo.Items.Add(StringResource.LoadString("strKveten"));
            combo.Items.Add(StringResource.LoadString("strCerven"));
            combo.Items.Add(StringResource.LoadString("strCervenec"));
            combo.Items.Add(StringResource.LoadString("strSrpen"));
            combo.Items.Add(StringResource.LoadString("strZari"));
            combo.Items.Add(StringResource.LoadString("strRijen"));
            combo.Items.Add(StringResource.LoadString("strListopad"));
            combo.Items.Add(StringResource.LoadString("strProsinec"));
        }

        private void smazGrid()
        {
            fg.DataSource = dsTisk;
            fg.DataMember= dsTisk.Tables[0].TableName;

            for (int i = fg.Rows.Count - 1; i > 0; i--)
            {
                fg.Rows.Remove(i);
            }
            fg.Cols.RemoveRange(0, fg.Cols.Count);
        }

        private void nastavGrid()
        {
            smazGrid();
            string formatMnozstvi = "############,0.";
            string formatCeny;
            for (int i = 0; i < pocetDesetinychMistMnozstvi; i++)
            {
                formatMnozstvi = formatMnozstvi + "0";
            }
            formatCeny = "############,0.";
            for (int i = 0; i < pocetDesetinychMistCeny; i++)
            {
                formatCeny = formatCeny + "0";
            }

            // sloupce
            if (dsTisk != null)
            {
                if (dsTisk.Tables.Count > 0)
                {
                    for (int i = 0; i < dsTisk.Tables[0].Columns.Count; i++)
                    {
                        string colCaption = dsTisk.Tables[0].Columns[i].Caption.ToString().Trim();
                        string colName = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim();
                        fg.Cols.Add();
                        fg.Cols[i].Name = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim();
                        fg.Cols[i].Caption = dsTisk.Tables[0].Columns[i].Caption.ToString().Trim();
                        (fg.Cols[i]).DataType = dsTisk.Tables[0].Columns[i].DataType;
                        if (fg.Cols[i].Caption.ToString() == "") (fg.Cols[i]).Visible = false;
                        if (fg.Cols[i].Name.Substring(0, 2) == "mn")
                        {
                            (fg.Cols[i]).Format = formatMnozstvi;
                        }
                        if (fg.Cols[i].Name.Substring(0, 2) == "ce" || fg.Cols[i].Name.ToString() == "joc")
                        {
                            (fg.Cols[i]).Format = formatCeny;
                        }
                    }
                }
            }
            if(dsTisk.Tables[0].Rows.Count > 0)
            {
                foreach(System.Data.DataRow r in dsTisk.Tables[0].Rows)
                {
                    C1.Win.C1FlexGrid.Row newRow = fg.Rows.Add();
                    C1.Win.C1FlexGrid.CellStyle style1 = fg.Styles.Add("backColor");
                    style1.BackColor = System.Drawing.Color.Silver;

                    for(int i = 0; i < dsTisk.Tables[0].Columns.Count; i++)
                    {
                        string colName = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim();
                        string colType = r[colName].GetType().ToString().Trim();
                        C1.Win.C1FlexGrid.CellRange cr = fg.GetCellRange(newRow.Index,i);
                        if (r["k_predch"].GetType().ToString().Trim() != "System.DBNull")
                        {
                            if ((int)r["k_predch"] == 0)
                            {
                                cr.Style = style1;
                            }
                        }
                        else
                        {
                            cr.Style = style1;
                        }
                        switch (r[colName].GetType().ToString().Trim())
                        {
                            case "System.Decimal":
                                fg[newRow.Index, colName] = (decimal)r[colName];
                                break;
                            case "System.String":
                                fg[newRow.Index, colName] = r[colName].ToString();
                                break;
                            case "System.Int32":
                                fg[newRow.Index, colName] = (int)r[colName];
                                break;
                        }
                    }
                }
            }
        }

        private void dsProTisk(bool realizace)
        {
            dsTisk = new System.Data.DataSet();
            dtTisk = new System.Data.DataTable("tisk");
            dsTisk.Tables.Add(dtTisk);
            dsTisk.Tables[0].Columns.Add("kod", System.Type.GetType("System.Int32"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = "";
            dsTisk.Tables[0].Columns.Add("k_predch", System.Type.GetType("System.Int32"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = "";
            dsTisk.Tables[0].Columns.Add("znacka", System.Type.GetType("System.String"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strZnacka");
            dsTisk.Tables[0].Columns.Add("nazev", System.Type.GetType("System.String"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strNazev");
            dsTisk.Tables[0].Columns.Add("mj", System.Type.GetType("System.String"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strMJ");
            dsTisk.Tables[0].Columns.Add("mnozstvi", System.Type.GetType("System.Decimal"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strPocJednotiek");
            dsTisk.Tables[0].Columns.Add("joc", System.Type.GetType("System.Decimal"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strJednCena");
            dsTisk.Tables[0].Columns.Add("cena", System.Type.GetType("System.Decimal"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strCelkovaCena");
            if(realizace)doplnRealizace();
        }

        private void doplnRealizace()
        {
            dsTisk.Tables[0].Columns.Add("mnozstvi_c", System.Type.GetType("System.Decimal"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strMnozstviCerpano");
            dsTisk.Tables[0].Columns.Add("cena_c", System.Type.GetType("System.Decimal"));
            dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strCenaCerpano");

            // mesice v intervalu "od" "do"
            string str_mesic;
            if (mesic < 10)
            {
                str_mesic = "0" + mesic.ToString().Trim();
            }
            else
            {
                str_mesic = mesic.ToString().Trim();
            }
            string str_rok = rok.ToString().Trim();

            int cisloMesice = mesic;
            int mesicu = ((mesic_do - mesic) +1);
            mesicu = mesicu + (rok_do - rok) * 12; // minimum bude 1

            for (int i = 0; i < mesicu; i++)
            {
                dsTisk.Tables[0].Columns.Add("mnx_" + str_mesic + "_" + str_rok, System.Type.GetType("System.Decimal"));
                dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strMN") + " " + str_mesic + "/" + str_rok;
                dsTisk.Tables[0].Columns.Add("cex_" + str_mesic + "_" + str_rok, System.Type.GetType("System.Decimal"));
                dsTisk.Tables[0].Columns[dsTisk.Tables[0].Columns.Count - 1].Caption = StringResource.LoadString("strCE") + " " + str_mesic + "/" + str_rok;

                cisloMesice = Convert.ToInt32(str_mesic);
                if (cisloMesice == 12)
                {
                    str_mesic = "01";
                    rok = rok + 1;
                    str_rok = rok.ToString().Trim();
                }
                else
                {
                    cisloMesice = cisloMesice + 1;
                    if (cisloMesice < 10)
                    {
                        str_mesic = "0" + cisloMesice.ToString().Trim();
                    }
                    else
                    {
                        str_mesic = cisloMesice.ToString().Trim();
                    }
                }
            }
        }

        private void dataProTisk(int vkod, System.Data.DataTable dt)
        {
            dsTisk.Tables[0].Rows.Clear();
            if (vkod == 0)
            {
                dalsiDataProTisk(0, dt);
            }
            else
            {
                System.Data.DataView dv = new System.Data.DataView(dt);
                System.Data.DataRow r = dsTisk.Tables[0].NewRow();
                dv.RowFilter = vkod == 0 ? "IsNull(kod, 0) = 0" : "[kod] = " + vkod;
                foreach (System.Data.DataRowView row in dv)
                {
                    r = dsTisk.Tables[0].NewRow();
                    dsTisk.Tables[0].Rows.Add(r);

                    pridejPolozku(row, r);
                    // podrizene polozky
                    dalsiDataProTisk((int)row["kod"], dt);
                }
            }
            // doplneni cen do nadpolozek
            sectiCeny();
            if (checkBox1.Checked) smazNulove();
        }

        private void dalsiDataProTisk(int kodPredchudce, System.Data.DataTable dt)
        {
            System.Data.DataView dvPolozky = new System.Data.DataView(dt);
            System.Data.DataRow r = dsTisk.Tables[0].NewRow();
            dvPolozky.RowFilter = kodPredchudce == 0 ? "IsNull(k_predch, 0) = 0" : "[k_predch] = " + kodPredchudce;
            dvPolozky.Sort = "znacka";

            foreach (System.Data.DataRowView row in dvPolozky)
            {
                r = dsTisk.Tables[0].NewRow();
                dsTisk.Tables[0].Rows.Add(r);

                pridejPolozku(row, r);

                // podrizene polozky
                dalsiDataProTisk((int)row["kod"], dt);
            }
        }

        private void pridejPolozku(System.Data.DataRowView row, System.Data.DataRow r)
        {
            if (row["kod"].GetType().ToString() != "System.DBNull")
                r["kod"] = Convert.ToInt32(row["kod"]);
            else
                r["kod"] = 0;
            if (row["k_predch"].GetType().ToString() != "System.DBNull")
                r["k_predch"] = Convert.ToInt32(row["k_predch"]);
            else
                r["k_predch"] = 0;
            r["znacka"] = row["znacka"].ToString().Trim();
            r["nazev"] = row["nazev"].ToString().Trim();
            r["mj"] = row["mj"].ToString().Trim();
            doplnMnozstviCena((int)r["kod"], r);
        }

        private void doplnMnozstviCena(int kodMon, System.Data.DataRow r)
        {
            decimal mnozstvi = 0;
            decimal cena = 0;
            // data pro cenu z polozek monitoringu
            System.Data.DataView dv = new System.Data.DataView(modulMonitoringControl.dsPolozky.Tables[0]);
            dv.RowFilter = kodMon == 0 ? "IsNull(k_monitoring_polozka, 0) = 0" : "[k_monitoring_polozka] = " + kodMon;

            if (rbRealizace.Checked)
            {
                for (int i = 8; i < dsTisk.Tables[0].Columns.Count; i++)
                {
                    r[dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim()] = 0;  // inicializace
                }
            }
            foreach (System.Data.DataRowView row in dv)
            {
                if ((bool)row["monitoring_ridici"] && row["monitoring_ridici_mnozstvi"].GetType().ToString() != "System.DBNull")
                    mnozstvi = mnozstvi + Convert.ToDecimal(row["monitoring_ridici_mnozstvi"]);

                if (row["cena"].GetType().ToString() != "System.DBNull")
                    cena = cena + Convert.ToDecimal(row["cena"]);

                if (rbRealizace.Checked)  // zadat hodnoty z realizace
                {
                    for (int i = 8; i < dsTisk.Tables[0].Columns.Count; i++)
                    {
                        string str1 = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim();
                        string radMesic = "";
                        if (str1 == "mnozstvi_c")
                        {
                            decimal mnozstviZ = vratMnozstviRealizace((int)row["kod"], radMesic);
                            if ((bool)row["monitoring_ridici"])
                            {
                                if (r["mnozstvi_c"].GetType().ToString() != "System.DBNull")
                                {
                                    r["mnozstvi_c"] = (decimal)r["mnozstvi_c"] + mnozstviZ;
                                }
                                else
                                {
                                    r["mnozstvi_c"] = mnozstviZ;
                                }
                            }
                            if (row["joc"].GetType().ToString() != "System.DBNull")
                            {
                                if (r["cena_c"].GetType().ToString() != "System.DBNull")
                                {
                                    r["cena_c"] = (decimal)r["cena_c"] + (mnozstviZ * (decimal)row["joc"]);
                                }
                                else
                                {
                                    r["cena_c"] = mnozstviZ * (decimal)row["joc"];
                                }
                            }
                        }
                        if (str1.Substring(0, 3) == "mnx")
                        {
                            radMesic = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim().Substring(7, 4) + dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim().Substring(4, 2); // 4 z datumu a 2 z poradi
                            decimal mnozstviZ = vratMnozstviRealizace((int)row["kod"], radMesic);
                            string str2 = dsTisk.Tables[0].Columns[i + 1].ColumnName.ToString().Trim();
                            if ((bool)row["monitoring_ridici"])
                            {
                                if (r[str1].GetType().ToString() != "System.DBNull")
                                {
                                    r[str1] = (decimal)r[str1] + mnozstviZ;
                                }
                                else
                                {
                                    r[str1] = mnozstviZ;
                                }
                            }
                            if (row["joc"].GetType().ToString() != "System.DBNull")
                            {
                                if (r[str2].GetType().ToString() != "System.DBNull")
                                {
                                    r[str2] = (decimal)r[str2] + (mnozstviZ * (decimal)row["joc"]);
                                }
                                else
                                {
                                    r[str2] = (mnozstviZ * (decimal)row["joc"]);
                                }
                            }
                        }
                    }
                }
            }
            r["mnozstvi"] = mnozstvi;
            r["cena"] = cena;
            if (mnozstvi != 0)
            {
                r["joc"] = cena / mnozstvi;
            }
            else
            {
                r["joc"] = 0;
            }
        }

        private decimal vratMnozstviRealizace(int kodPol, string obdobi)
        {
            decimal stav = 0;

            if (modulMonitoringControl.dsMon != null && modulMonitoringControl.dsMon.Tables.Count > 1 && modulMonitoringControl.dsMon.Tables[1].Rows.Count > 0)
            {
                System.Data.DataView dv = new System.Data.DataView(modulMonitoringControl.dsMon.Tables[1]);
                dv.RowFilter = kodPol == 0 ? "IsNull(k_vety, 0) = 0" : "[k_vety] = " + kodPol;

                foreach (System.Data.DataRowView row in dv)
                {
                    if (obdobi == "")
                    {
                        if (row["mnozstvi"].GetType().ToString() != "System.DBNull")
                            stav = stav + Convert.ToDecimal(row["mnozstvi"]);
                    }
                    else
                    {
                        if (obdobi == row["obdobi"].ToString().Trim() && row["mnozstvi"].GetType().ToString() != "System.DBNull")
                            stav = stav + Convert.ToDecimal(row["mnozstvi"]);
                    }
                }
            }

            return stav;
        }

        private void sectiCeny()
        {
            if (dsTisk != null)
            {
                if (dsTisk.Tables.Count > 0)
                {
                    if (dsTisk.Tables[0].Rows.Count > 0)
                    {
                        // sloupce pro secteni: cena, cena_c, ce%
                        System.Collections.ArrayList cols = new ArrayList();
                        foreach (System.Data.DataColumn col in dsTisk.Tables[0].Columns)
                        {
                            if (col.ColumnName.Length > 3)
                            {
                                if (col.ColumnName == "cena" || col.ColumnName=="cena_c" || col.ColumnName.Substring(0, 3) == "cex")
                                {
                                    cols.Add(col.ColumnName);
                                }
                            }
                        }
                        if (cols.Count > 0)
                        {
                            System.Data.DataRow[] rows = dsTisk.Tables[0].Select("k_predch = 0");
                            if (rows.Length > 0)
                            {
                                foreach (System.Data.DataRow r in rows)
                                {
                                    sectiCenuRadku(r, cols);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void sectiCenuRadku(System.Data.DataRow row, System.Collections.ArrayList alColumns)
        {
            System.Data.DataRow[] rows = dsTisk.Tables[0].Select(string.Format("k_predch = {0}", (int)row["kod"]));
            if (rows.Length > 0)
            {
                foreach (System.Data.DataRow r in rows)
                {
                    sectiCenuRadku(r, alColumns);

                    foreach (string colName in alColumns)
                    {
                        row[colName] = (row[colName] is decimal ? (decimal)row[colName] : 0) + (r[colName] is decimal ? (decimal)r[colName] : (decimal)0);
                    }
                }
            }
        }

        private void smazNulove()
        {
            if (dsTisk != null)
            {
                if (dsTisk.Tables.Count > 0)
                {
                    if (dsTisk.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j < dsTisk.Tables[0].Rows.Count; j++)
                        {
                            if (dsTisk.Tables[0].Rows[j]["cena"].GetType().ToString() != "System.DBNull")
                            {
                                if (Convert.ToDecimal(dsTisk.Tables[0].Rows[j]["cena"]) == 0)
                                {
                                    dsTisk.Tables[0].Rows[j].Delete();
                                    dsTisk.Tables[0].AcceptChanges();
                                    smazNulove();
                                }
                            }
                            else    // když je cena DBNull -- smaže se
                            {
                                dsTisk.Tables[0].Rows[j].Delete();
                                dsTisk.Tables[0].AcceptChanges();
                                smazNulove();
                            }
                        }
                    }
                }
            }
        }

        private void exportExcel(string jmenoSouboru)
        {
            Excel.ApplicationClass objApp = null;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string formatMnozstvi = pocetDesetinychMistMnozstvi > 0 ? "#,##0." : "#,##0";
                for (int i = 0; i < pocetDesetinychMistMnozstvi; i++)
                {
                    formatMnozstvi = formatMnozstvi + "0";
                }
                string formatCeny;
                formatCeny = pocetDesetinychMistCeny > 0 ? "#,##0." : "#,##0";
                for (int i = 0; i < pocetDesetinychMistCeny; i++)
                {
                    formatCeny = formatCeny + "0";
                }
                string[] arSloupec = { "0", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

                objApp = new Excel.ApplicationClass();

                Excel.Workbook objBook = objApp.Workbooks.Add(true);

                objApp.ScreenUpdating = false;
                Excel.Worksheet objSheet;
                Excel.Range objRange;

                objSheet = (Excel.Worksheet)objBook.Worksheets[1];
                objSheet.Name = StringResource.LoadString("strList1");
                objSheet.Cells.Font.Size = 8;
                // nadpis citoveho forutu
                objRange = objSheet.get_Range(arSloupec[2].ToString() + 2.ToString(), arSloupec[2] + 2.ToString());
                objRange.Cells.MergeCells = true;
                objRange.Font.Size = 12;
                objRange.Font.Bold = true;
                if (rbRealizace.Checked)
                {
                    objSheet.Cells[2,2] = StringResource.LoadString("strMTRealizace");
                }
                else
                {
                    objSheet.Cells[2,2] = StringResource.LoadString("strMTViteznaNabidka");
                }
                // nazev zakazky
                objRange = objSheet.get_Range(arSloupec[1].ToString() + 4.ToString(), arSloupec[1].ToString() + 4.ToString());
                objRange.Cells.MergeCells = true;
                objRange.Font.Size = 12;
                objRange.Font.Bold = true;
                if (modulMonitoringControl.dsZakazka != null && modulMonitoringControl.dsZakazka.Tables.Count > 0 && modulMonitoringControl.dsZakazka.Tables[0].Rows.Count > 0)
                {
                    objSheet.Cells[4,1] = StringResource.LoadString("strZakazka")
                                 + ": " + modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["znacka"].ToString().TrimEnd() + " - " + modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["nazev"].ToString().TrimEnd();
                }
                int sloupeczek = 0;
                bool pis = false;
                int his = 1;
                int his1 = 0;
                string outVarr = "";

                if (dsTisk != null)
                {
                    if (dsTisk.Tables.Count > 0)
                    {
                        if (dsTisk.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < dsTisk.Tables[0].Columns.Count; i++)
                            {
                                if (dsTisk.Tables[0].Columns[i].Caption.ToString().Trim() != "")
                                {
                                    sloupeczek++;
                                    if (pis)
                                    {
                                        outVarr = arSloupec[his1].ToString() + arSloupec[his].ToString();
                                    }
                                    else
                                    {
                                        outVarr = arSloupec[his].ToString();
                                    }
                                    string colName = dsTisk.Tables[0].Columns[i].ColumnName.ToString().Trim();
                                    objApp.Cells[6, sloupeczek] = dsTisk.Tables[0].Columns[i].Caption.ToString().Trim();
                                    objRange = objSheet.get_Range(outVarr + 6.ToString(), outVarr + 6.ToString());
                                    objRange.Cells.MergeCells = true;
                                    objRange.Font.Size = 9;
                                    objRange.Font.Bold = true;
                                    objRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                                    objRange.Columns.AutoFit();
                                    if (colName == "mj") objRange.ColumnWidth = 5;
                                    if (colName == "nazev") objRange.ColumnWidth = 15;

                                    int radek = 6;
                                    foreach (System.Data.DataRow r1 in dsTisk.Tables[0].Rows)
                                    {
                                        radek = radek + 1;
                                        if (colName == "znacka")
                                        {
                                            objApp.Cells[radek, sloupeczek] = "'" + r1[colName].ToString().Trim();
                                        }
                                        else
                                        {
                                            objApp.Cells[radek, sloupeczek] = r1[colName].ToString().Trim();
                                        }
                                        objRange = objSheet.get_Range(outVarr + radek.ToString(), outVarr + radek.ToString());
                                        objRange.Cells.MergeCells = true;
                                        objRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                                        objRange.Cells.NumberFormat = "@";
                                        if (r1["k_predch"].ToString().Trim() == "0")
                                        {
                                            objRange.Font.Bold = true;
                                            objRange.Cells.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray);
				                            if (colName.Substring(0, 2) == "mn" || colName.TrimEnd() == "joc")
                                            {
                                                objApp.Cells[radek, sloupeczek] = "";
                                            }
                                            if (checkBox2.Checked && (colName.Substring(0, 2) == "ce"))
                                            {
                                                objApp.Cells[radek, sloupeczek] = "";
                                            }
                                            else
                                            {
                                                if (colName.Substring(0, 2) == "ce") objRange.Cells.NumberFormat = formatCeny;
                                            }
                                        }
                                        else
                                        {
                                            if (colName.Substring(0, 2) == "mn") objRange.Cells.NumberFormat = formatMnozstvi;
                                            if (colName.Substring(0, 2) == "ce" || colName.TrimEnd() == "joc")
                                            {
                                                if (!checkBox2.Checked)
                                                {
                                                    objRange.Cells.NumberFormat = formatCeny;
                                                }
                                                else
                                                {
                                                    objApp.Cells[radek, sloupeczek] = "";
                                                }
                                            }
                                        }
                                    }
                                    if (arSloupec[his].ToString() == "Z")
                                    {
                                        pis = true;
                                        his = 1;
                                        his1 = his1 + 1;
                                    }
                                    else
                                    {
                                        his = his + 1;
                                    }
                                }
                            }						// for konec
                        }
                    }
                }

                this.Cursor = Cursors.Default;
                if (rbRealizace.Checked)
                {
                    objSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                }
                else
                {
                    objSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlPortrait;
                }
                objSheet.PageSetup.Zoom = false;
                objSheet.PageSetup.FitToPagesTall = false;
                objSheet.PageSetup.FitToPagesWide = 1;
                objSheet.PageSetup.CenterHorizontally = true;
                objSheet.PageSetup.CenterVertically = false;
                objSheet.PageSetup.LeftMargin = 25;
                objSheet.PageSetup.RightMargin = 25;
                objSheet.PageSetup.TopMargin = 45;
                objSheet.PageSetup.BottomMargin = 45;
                //nastaveni hlavicky a paty stranky
                objSheet.PageSetup.LeftHeader = "Aspe";
                objSheet.PageSetup.RightFooter = StringResource.LoadString("strStrana") + " &P / &N";
                objApp.ScreenUpdating = true;
                if (jmenoSouboru != null && jmenoSouboru.Trim() != "")
                {
                    objBook.SaveAs(jmenoSouboru.Trim(), Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                objApp.Visible = true;

            }
            catch (Exception e)
            {
                this.Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show(e.ToString(), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion

        private void btExcel_Click(object sender, EventArgs e)
        {
            exportExcel(textBox1.Text);
        }


        private void btSoubor_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBox1.Text = saveFileDialog1.FileName;
            }
        }

        private void rbPlan_CheckedChanged(object sender, EventArgs e)
        {
            smazGrid();
        }

        private void rbRealizace_CheckedChanged(object sender, EventArgs e)
        {
            smazGrid();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            smazGrid();
        }

        private void btPodklady_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            nastavObdobi();
            dsProTisk(rbRealizace.Checked);                 // DataSet pro tisk (taky se sem automaticky v prvni casti prida pole pro realizaci)
            dataProTisk(0, modulMonitoringControl.dsMonitoring.Tables[0]);     // DataSet pro tisk
            nastavGrid();
            this.Cursor = Cursors.Default;
        }

        private void comboBox1_Click(object sender, EventArgs e)
        {
            smazGrid();
        }

        private void comboBox2_Click(object sender, EventArgs e)
        {
            smazGrid();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            smazGrid();
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            smazGrid();
        }
    }
}
