using System;
using System.Runtime.InteropServices;

namespace AspeClient.DatoveZakladny.ExportImport
{
    partial class ExportdoExcelu
    {
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox2;
        private AspeClient.SdileneCtrls.Expander.AspePanel dropDownPanel5;

        public const int TVIF_STATE = 0x8;
        public const int TVIS_STATEIMAGEMASK = 0xF000;
        public const int TV_FIRST = 0x1100;

        public struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
        public const int TVM_SETITEM = TV_FIRST + 63;
        [System.Runtime.InteropServices.DllImport("user32.dll",
            EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg,
            IntPtr wParam, IntPtr lParam);

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportdoExcelu));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.dropDownPanel5 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.dropDownPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.True;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.True;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.True;
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.dropDownPanel5);
            this.wizardPage1.Controls.Add(this.ucAutoLookUpTextBox2);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // dropDownPanel5
            // 
            resources.ApplyResources(this.dropDownPanel5, "dropDownPanel5");
            this.dropDownPanel5.BackColor = System.Drawing.Color.White;
            this.dropDownPanel5.Controls.Add(this.treeView1);
            this.dropDownPanel5.HeaderHeight = 24;
            this.dropDownPanel5.HomeLocation = new System.Drawing.Point(16, 16);
            this.dropDownPanel5.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.BackgroundImage;
            this.dropDownPanel5.Name = "dropDownPanel5";
            this.helpProvider.SetShowHelp(this.dropDownPanel5, ((bool)(resources.GetObject("dropDownPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel5, resources.GetString("dropDownPanel5.ToolTipTitle"));
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView1.Name = "treeView1";
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            // 
            // ucAutoLookUpTextBox2
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox2, "ucAutoLookUpTextBox2");
            this.ucAutoLookUpTextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox2.ExpressionFilter = "";
            this.ucAutoLookUpTextBox2.FirstBoxWidth = 112;
            this.ucAutoLookUpTextBox2.Name = "ucAutoLookUpTextBox2";
            this.ucAutoLookUpTextBox2.ReadOnly = false;
            this.ucAutoLookUpTextBox2.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox2.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(" +
                "ISNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, ((bool)(resources.GetObject("ucAutoLookUpTextBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, resources.GetString("ucAutoLookUpTextBox2.ToolTipTitle"));
            this.ucAutoLookUpTextBox2.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Adresar;
            this.ucAutoLookUpTextBox2.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox2_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.CheckFileExists = false;
            this.openFileDialog1.DefaultExt = "xls";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.FilterIndex = 0;
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // ExportdoExcelu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportdoExcelu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.ExportdoExcelu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.dropDownPanel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
