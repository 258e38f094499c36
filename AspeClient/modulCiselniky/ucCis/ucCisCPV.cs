/*
 * Panel that shows and edits one code-list entry with WinForms labels and custom text boxes. The
 * constructor builds the controls through InitializeComponent. DoDatabindings later ties the code
 * label and the name and mark boxes to columns of a DataTable, then hands the table to the base
 * class.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QuareNia.SdileneCtrls;
using QuareNia.SdileneCtrls.TextBoxs;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Editor panel for one code-list entry; the layout and all help and tooltip texts are loaded
    /// from localized resources in InitializeComponent.
    /// </summary>
    public class ucCisCPV: ucCisBase
    {
        private Label lblkod;
        private Label lblznacka;
        private AldemexTextBox editznacka;
        private Label lblnazev;
        private AldemexTextBox editnazev;
        private AldemexTextBox editExtkod;
        private Label lblExtKod;
        private System.ComponentModel.IContainer components;


        public ucCisCPV()
        {
            // This must run first, because the fields that DoDatabindings binds stay null until it
            // creates them.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal and only when it
            // exists; the base call then finishes the cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisCPV));
            this.lblkod = new System.Windows.Forms.Label();
            this.lblznacka = new System.Windows.Forms.Label();
            this.editznacka = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editnazev = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.editExtkod = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.lblExtKod = new System.Windows.Forms.Label();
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
            this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
            this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
            // 
            // lblznacka
            // 
            resources.ApplyResources(this.lblznacka, "lblznacka");
            this.errorProvider.SetError(this.lblznacka, resources.GetString("lblznacka.Error"));
            this.helpProvider.SetHelpKeyword(this.lblznacka, resources.GetString("lblznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblznacka, resources.GetString("lblznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblznacka, ((int)(resources.GetObject("lblznacka.IconPadding"))));
            this.lblznacka.Name = "lblznacka";
            this.helpProvider.SetShowHelp(this.lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
            // 
            // editznacka
            // 
            resources.ApplyResources(this.editznacka, "editznacka");
            this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editznacka.EmptyORFull = true;
            this.errorProvider.SetError(this.editznacka, resources.GetString("editznacka.Error"));
            this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editznacka, resources.GetString("editznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editznacka, resources.GetString("editznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.editznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editznacka, ((int)(resources.GetObject("editznacka.IconPadding"))));
            this.editznacka.MaxLength = 32767;
            this.editznacka.Multiline = false;
            this.editznacka.Name = "editznacka";
            this.editznacka.PasswordChar = '\0';
            this.editznacka.ReadOnly = false;
            this.editznacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editznacka, ((bool)(resources.GetObject("editznacka.ShowHelp"))));
            this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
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
            this.toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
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
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
            // 
            // editExtkod
            // 
            resources.ApplyResources(this.editExtkod, "editExtkod");
            this.editExtkod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editExtkod.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editExtkod.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editExtkod.EmptyORFull = true;
            this.errorProvider.SetError(this.editExtkod, resources.GetString("editExtkod.Error"));
            this.editExtkod.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editExtkod, resources.GetString("editExtkod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editExtkod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editExtkod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editExtkod, resources.GetString("editExtkod.HelpString"));
            this.errorProvider.SetIconAlignment(this.editExtkod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editExtkod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editExtkod, ((int)(resources.GetObject("editExtkod.IconPadding"))));
            this.editExtkod.MaxLength = 32767;
            this.editExtkod.Multiline = false;
            this.editExtkod.Name = "editExtkod";
            this.editExtkod.PasswordChar = '\0';
            this.editExtkod.ReadOnly = false;
            this.editExtkod.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editExtkod, ((bool)(resources.GetObject("editExtkod.ShowHelp"))));
            this.editExtkod.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editExtkod.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editExtkod, resources.GetString("editExtkod.ToolTip"));
            this.toolTip1.SetToolTip(this.editExtkod, resources.GetString("editExtkod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editExtkod, resources.GetString("editExtkod.ToolTipTitle"));
            // 
            // lblExtKod
            // 
            resources.ApplyResources(this.lblExtKod, "lblExtKod");
            this.errorProvider.SetError(this.lblExtKod, resources.GetString("lblExtKod.Error"));
            this.helpProvider.SetHelpKeyword(this.lblExtKod, resources.GetString("lblExtKod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblExtKod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblExtKod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblExtKod, resources.GetString("lblExtKod.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblExtKod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblExtKod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblExtKod, ((int)(resources.GetObject("lblExtKod.IconPadding"))));
            this.lblExtKod.Name = "lblExtKod";
            this.helpProvider.SetShowHelp(this.lblExtKod, ((bool)(resources.GetObject("lblExtKod.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblExtKod, resources.GetString("lblExtKod.ToolTip"));
            this.toolTip1.SetToolTip(this.lblExtKod, resources.GetString("lblExtKod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblExtKod, resources.GetString("lblExtKod.ToolTipTitle"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.editExtkod);
            this.Controls.Add(this.lblExtKod);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisCPV";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        public override void DoDatabindings(System.Data.DataTable dt)
        {
             // The code is bound to a label, so it is shown but the user cannot edit it.
             BindThis(this.lblkod,"Text",dt,"kod");
             // Name and mark go through the fixed-char binding rather than BindThis.
             BindFixedCharAsTextBox(this.editnazev, "Text", dt, "nazev");
             BindFixedCharAsTextBox(this.editznacka, "Text", dt, "znacka");
             // The base bindings run after this panel's own bindings.
             base.DoDatabindings(dt);
         }
    }
}
