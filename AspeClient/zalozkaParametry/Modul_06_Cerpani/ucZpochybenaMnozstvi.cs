/*
 * Supplies print parameters for a report that has two variants, chosen with two radio buttons
 * inside a panel. A red label shows the variant code, "6.14.1" or "6.14.2". The constructor either
 * lets the user pick the variant or forces the second one and disables the panel. A CheckedChanged
 * handler keeps the label in step with the buttons. DejParametry turns the current choice into a
 * one-row table.
 */
namespace AspeClient.zalozkaParametry.Modul_06_Cerpani
{
    using QuareNia.SdileneCtrls;
    using AspeClient.SdileneCtrls;
    using AspeClient.SdileneCtrls.Expander;
    using QuareNia.SdileneCtrls.TextBoxs;
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class ucZpochybenaMnozstvi : AspeBaseControl, IParametrySestavy
    {
        private IContainer components;
        private Label cislo_sestavy;
        private AspePanel groupBox1;
        private IPrvek prvek;
        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        private int typTisku;
        private int x_cislo_sestavy;

        /// <summary>
        /// The designer-host check skips this setup while the control is hosted in the designer.
        /// InitializeComponent checks radioButton1, so in the enabled case the label starts at
        /// "6.14.1".
        /// </summary>
        public ucZpochybenaMnozstvi(bool Cerpani_rozdilene)
        {
            this.InitializeComponent();
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                if (Cerpani_rozdilene)
                {
                    this.groupBox1.Enabled = true;
                    if (this.radioButton1.Checked)
                    {
                        this.cislo_sestavy.Text = "6.14.1";
                    }
                    else
                    {
                        this.cislo_sestavy.Text = "6.14.2";
                    }
                }
                else
                {
                    // Both buttons sit in the same panel, so checking radioButton2 unchecks
                    // radioButton1. That fires the handler, which already sets "6.14.2".
                    this.radioButton2.Checked = true;
                    this.groupBox1.Enabled = false;
                    this.cislo_sestavy.Text = "6.14.2";
                }
            }
        }

        /// <summary>
        /// Only radioButton1 is wired to this handler. It still covers both buttons, because
        /// CheckedChanged fires on uncheck as well as on check.
        /// </summary>
        private void chBTiskVsechnyPolozky_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton1.Checked)
            {
                this.cislo_sestavy.Text = "6.14.1";
            }
            else
            {
                this.cislo_sestavy.Text = "6.14.2";
            }
        }

        /// <summary>
        /// Builds a new table on every call, so callers never share state with the control.
        /// </summary>
        public DataTable DejParametry()
        {
            return this.NaplnTabulku();
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ucZpochybenaMnozstvi));
            this.groupBox1 = new AspePanel();
            this.radioButton2 = new AspeRadioButton();
            this.radioButton1 = new AspeRadioButton();
            this.cislo_sestavy = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.errorProvider, "errorProvider");
            manager.ApplyResources(this.helpProvider, "helpProvider");
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = Color.White;
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.errorProvider.SetError(this.groupBox1, manager.GetString("groupBox1.Error"));
            this.groupBox1.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.groupBox1, manager.GetString("groupBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox1, (HelpNavigator) manager.GetObject("groupBox1.HelpNavigator"));
            this.helpProvider.SetHelpString(this.groupBox1, manager.GetString("groupBox1.HelpString"));
            this.groupBox1.HomeLocation = new Point(0x10, 0x10);
            this.groupBox1.HotTrackStyle = HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.groupBox1, (ErrorIconAlignment) manager.GetObject("groupBox1.IconAlignment"));
            this.errorProvider.SetIconPadding(this.groupBox1, (int) manager.GetObject("groupBox1.IconPadding"));
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, (bool) manager.GetObject("groupBox1.ShowHelp"));
            this.toolTip.SetToolTip(this.groupBox1, manager.GetString("groupBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox1, manager.GetString("groupBox1.ToolTipTitle"));
            manager.ApplyResources(this.radioButton2, "radioButton2");
            this.errorProvider.SetError(this.radioButton2, manager.GetString("radioButton2.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton2, manager.GetString("radioButton2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton2, (HelpNavigator) manager.GetObject("radioButton2.HelpNavigator"));
            this.helpProvider.SetHelpString(this.radioButton2, manager.GetString("radioButton2.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton2, (ErrorIconAlignment) manager.GetObject("radioButton2.IconAlignment"));
            this.errorProvider.SetIconPadding(this.radioButton2, (int) manager.GetObject("radioButton2.IconPadding"));
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, (bool) manager.GetObject("radioButton2.ShowHelp"));
            this.radioButton2.Tag = "X";
            this.toolTip.SetToolTip(this.radioButton2, manager.GetString("radioButton2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton2, manager.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.errorProvider.SetError(this.radioButton1, manager.GetString("radioButton1.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton1, manager.GetString("radioButton1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton1, (HelpNavigator) manager.GetObject("radioButton1.HelpNavigator"));
            this.helpProvider.SetHelpString(this.radioButton1, manager.GetString("radioButton1.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton1, (ErrorIconAlignment) manager.GetObject("radioButton1.IconAlignment"));
            this.errorProvider.SetIconPadding(this.radioButton1, (int) manager.GetObject("radioButton1.IconPadding"));
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, (bool) manager.GetObject("radioButton1.ShowHelp"));
            this.radioButton1.TabStop = true;
            this.radioButton1.Tag = "X";
            this.toolTip.SetToolTip(this.radioButton1, manager.GetString("radioButton1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton1, manager.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.chBTiskVsechnyPolozky_CheckedChanged);
            manager.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.errorProvider.SetError(this.cislo_sestavy, manager.GetString("cislo_sestavy.Error"));
            this.cislo_sestavy.ForeColor = Color.FromArgb(0xc0, 0, 0);
            this.helpProvider.SetHelpKeyword(this.cislo_sestavy, manager.GetString("cislo_sestavy.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cislo_sestavy, (HelpNavigator) manager.GetObject("cislo_sestavy.HelpNavigator"));
            this.helpProvider.SetHelpString(this.cislo_sestavy, manager.GetString("cislo_sestavy.HelpString"));
            this.errorProvider.SetIconAlignment(this.cislo_sestavy, (ErrorIconAlignment) manager.GetObject("cislo_sestavy.IconAlignment"));
            this.errorProvider.SetIconPadding(this.cislo_sestavy, (int) manager.GetObject("cislo_sestavy.IconPadding"));
            this.cislo_sestavy.Name = "cislo_sestavy";
            this.helpProvider.SetShowHelp(this.cislo_sestavy, (bool) manager.GetObject("cislo_sestavy.ShowHelp"));
            this.toolTip.SetToolTip(this.cislo_sestavy, manager.GetString("cislo_sestavy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cislo_sestavy, manager.GetString("cislo_sestavy.ToolTipTitle"));
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.cislo_sestavy);
            this.errorProvider.SetError(this, manager.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, manager.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, (HelpNavigator) manager.GetObject("$this.HelpNavigator"));
            this.helpProvider.SetHelpString(this, manager.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, (ErrorIconAlignment) manager.GetObject("$this.IconAlignment"));
            this.errorProvider.SetIconPadding(this, (int) manager.GetObject("$this.IconPadding"));
            base.Name = "ucZpochybenaMnozstvi";
            this.helpProvider.SetShowHelp(this, (bool) manager.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTip(this, manager.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, manager.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Typ_sestavy is written as 1 for either variant. The choice itself goes into
        /// VsechnyPolozky as radioButton1.Checked.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable table = new DataTable("Parametry") {
                Columns = { 
                    { "Typ_sestavy", typeof(int) },
                    { "VsechnyPolozky", typeof(bool) }
                }
            };
            DataRow row = table.NewRow();
            row["Typ_sestavy"] = 1;
            row["VsechnyPolozky"] = this.radioButton1.Checked;
            table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// This panel never blocks printing.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public IPrvek VratPrvek
        {
            get
            {
                return this.prvek;
            }
        }

        public string TextChyby
        {
            get
            {
                return "strNejsouParametry";
            }
        }

        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
            this.cislo_sestavy.Text = "6.14";
        }
    }
}
