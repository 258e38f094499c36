/*
 * A WinForms form control built on ucCisBase that shows one record: InitializeComponent builds the
 * labels and text boxes and loads their layout, help and tooltip settings from resources, then
 * DoDatabindings binds the nazev, uroven and kod columns of a DataTable to them.
 */
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.modulCiselniky.ucCis
{
    public class ucCisTypyUtvaru : modulCiselniky.ucCis.ucCisBase
    {
        
        private System.Windows.Forms.Label lblkod;
        private System.Windows.Forms.Label lbluroven;
        private AspeTextBox edituroven;
        private System.Windows.Forms.Label lblnazev;
        private AspeTextBox editnazev;
        private AspeTextBox editk_ikona;
        private System.ComponentModel.IContainer components = null;

        public ucCisTypyUtvaru()
            : base()
        {

            this.InitializeComponent();
            // With no IDesignerHost service the control is running outside the designer, so the
            // level box is locked read-only, overriding the false set in InitializeComponent.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // když to nebyl design time preview, tak v runtime disableujeme
          
                     this.edituroven.ReadOnly = true;
          
            }

        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this branch is
            // skipped.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.modulCiselniky.ucCis.ucCisTypyUtvaru));
            this.lblkod = new System.Windows.Forms.Label();
            this.lbluroven = new System.Windows.Forms.Label();
            this.edituroven = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editk_ikona = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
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
            // lblkod
            // 
            resources.ApplyResources(this.lblkod, "lblkod");
            this.errorProvider.SetError(this.lblkod, resources.GetString("lblkod.Error"));
            this.helpProvider.SetHelpKeyword(this.lblkod, resources.GetString("lblkod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblkod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblkod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblkod, resources.GetString("lblkod.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblkod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblkod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblkod, ((int)(resources.GetObject("lblkod.IconPadding"))));
            this.lblkod.Name = "lblkod";
            this.helpProvider.SetShowHelp(this.lblkod, ((bool)(resources.GetObject("lblkod.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
            this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
            // 
            // lbluroven
            // 
            resources.ApplyResources(this.lbluroven, "lbluroven");
            this.errorProvider.SetError(this.lbluroven, resources.GetString("lbluroven.Error"));
            this.helpProvider.SetHelpKeyword(this.lbluroven, resources.GetString("lbluroven.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbluroven, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbluroven.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbluroven, resources.GetString("lbluroven.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbluroven, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbluroven.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbluroven, ((int)(resources.GetObject("lbluroven.IconPadding"))));
            this.lbluroven.Name = "lbluroven";
            this.helpProvider.SetShowHelp(this.lbluroven, ((bool)(resources.GetObject("lbluroven.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lbluroven, resources.GetString("lbluroven.ToolTip"));
            this.toolTip.SetToolTip(this.lbluroven, resources.GetString("lbluroven.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbluroven, resources.GetString("lbluroven.ToolTipTitle"));
            // 
            // edituroven
            // 
            resources.ApplyResources(this.edituroven, "edituroven");
            this.edituroven.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.edituroven.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.edituroven.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.edituroven.EmptyORFull = true;
            this.errorProvider.SetError(this.edituroven, resources.GetString("edituroven.Error"));
            this.edituroven.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.edituroven, resources.GetString("edituroven.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.edituroven, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("edituroven.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.edituroven, resources.GetString("edituroven.HelpString"));
            this.errorProvider.SetIconAlignment(this.edituroven, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edituroven.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edituroven, ((int)(resources.GetObject("edituroven.IconPadding"))));
            this.edituroven.MaxLength = 32767;
            this.edituroven.Multiline = false;
            this.edituroven.Name = "edituroven";
            this.edituroven.PasswordChar = '\0';
            this.edituroven.PovinnePole = false;
            this.edituroven.ReadOnly = false;
            this.edituroven.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.edituroven, ((bool)(resources.GetObject("edituroven.ShowHelp"))));
            this.edituroven.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.edituroven.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.edituroven, resources.GetString("edituroven.ToolTip"));
            this.toolTip1.SetToolTip(this.edituroven, resources.GetString("edituroven.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.edituroven, resources.GetString("edituroven.ToolTipTitle"));
            // 
            // lblnazev
            // 
            resources.ApplyResources(this.lblnazev, "lblnazev");
            this.errorProvider.SetError(this.lblnazev, resources.GetString("lblnazev.Error"));
            this.helpProvider.SetHelpKeyword(this.lblnazev, resources.GetString("lblnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblnazev, resources.GetString("lblnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblnazev, ((int)(resources.GetObject("lblnazev.IconPadding"))));
            this.lblnazev.Name = "lblnazev";
            this.helpProvider.SetShowHelp(this.lblnazev, ((bool)(resources.GetObject("lblnazev.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
            this.toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
            // 
            // editnazev
            // 
            resources.ApplyResources(this.editnazev, "editnazev");
            this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editnazev.EmptyORFull = true;
            this.errorProvider.SetError(this.editnazev, resources.GetString("editnazev.Error"));
            this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editnazev, resources.GetString("editnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editnazev, resources.GetString("editnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.editnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editnazev, ((int)(resources.GetObject("editnazev.IconPadding"))));
            this.editnazev.MaxLength = 32767;
            this.editnazev.Multiline = false;
            this.editnazev.Name = "editnazev";
            this.editnazev.PasswordChar = '\0';
            this.editnazev.PovinnePole = false;
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
            // 
            // editk_ikona
            // 
            resources.ApplyResources(this.editk_ikona, "editk_ikona");
            this.editk_ikona.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_ikona.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editk_ikona.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editk_ikona.EmptyORFull = true;
            this.errorProvider.SetError(this.editk_ikona, resources.GetString("editk_ikona.Error"));
            this.editk_ikona.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editk_ikona, resources.GetString("editk_ikona.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editk_ikona, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editk_ikona.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editk_ikona, resources.GetString("editk_ikona.HelpString"));
            this.errorProvider.SetIconAlignment(this.editk_ikona, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editk_ikona.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editk_ikona, ((int)(resources.GetObject("editk_ikona.IconPadding"))));
            this.editk_ikona.MaxLength = 32767;
            this.editk_ikona.Multiline = false;
            this.editk_ikona.Name = "editk_ikona";
            this.editk_ikona.PasswordChar = '\0';
            this.editk_ikona.PovinnePole = false;
            this.editk_ikona.ReadOnly = true;
            this.editk_ikona.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editk_ikona, ((bool)(resources.GetObject("editk_ikona.ShowHelp"))));
            this.editk_ikona.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editk_ikona.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.editk_ikona, resources.GetString("editk_ikona.ToolTip"));
            this.toolTip1.SetToolTip(this.editk_ikona, resources.GetString("editk_ikona.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editk_ikona, resources.GetString("editk_ikona.ToolTipTitle"));
            // 
            // ucCisTypyUtvaru
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.lbluroven);
            this.Controls.Add(this.edituroven);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.editk_ikona);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisTypyUtvaru";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// kod is bound to a label, so it is shown but cannot be edited.
        /// </summary>
        public override void DoDatabindings(System.Data.DataTable dt)
        {
            this.BindThis(this.editnazev, "Text", dt, "nazev");
            this.BindThis(this.edituroven, "Text", dt, "uroven");
            this.BindThis(this.lblkod, "Text", dt, "kod");
            base.DoDatabindings(dt);

        }
    }
}
