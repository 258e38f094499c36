/*
 * Provides an edit panel for a module's name, typed into a text box limited to 15 characters, and
 * its description, shown in an expandable description panel. The TextChanged events of both
 * controls set one flag, zmeneno, which callers read through the read-only Zmeneno property. The
 * init flag gates that flag: while init is true, text changes are ignored. The NazevModulu and
 * PopisModulu setters raise init around their own assignments and then lower it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Buttons;
using System.Data.SqlClient;

namespace AspeClient.Spravce
{
    /// <summary>
    /// Summary description for ModulControl.
    /// </summary>
    public class ModulControl : AspeBaseControl
    {
        private AspeTextBox tb_nazev;
        private System.Windows.Forms.Label label1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Nothing here sets this back to false. Once an edit is seen, Zmeneno stays true.
        /// </summary>
        private bool zmeneno;

        private SdileneCtrls.AspeDescriptionDDP aspeDescriptionDDP1;
        /// <summary>  2010-07-27 Ošetření změny textu v ovládacím panelu popisku </summary>
        private bool init = true;  

        /// <summary>
        /// init is still true after construction, so edits made before either setter first runs are
        /// not recorded in Zmeneno.
        /// </summary>
        public ModulControl()
        {
            //
            // Required for Windows Form Designer support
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModulControl));
            this.tb_nazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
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
            // tb_nazev
            // 
            resources.ApplyResources(this.tb_nazev, "tb_nazev");
            this.tb_nazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_nazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_nazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tb_nazev.EmptyORFull = true;
            this.errorProvider.SetError(this.tb_nazev, resources.GetString("tb_nazev.Error"));
            this.tb_nazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.tb_nazev, resources.GetString("tb_nazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tb_nazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tb_nazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tb_nazev, resources.GetString("tb_nazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.tb_nazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tb_nazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tb_nazev, ((int)(resources.GetObject("tb_nazev.IconPadding"))));
            this.tb_nazev.MaxLength = 15;
            this.tb_nazev.Multiline = false;
            this.tb_nazev.Name = "tb_nazev";
            this.tb_nazev.PasswordChar = '\0';
            this.tb_nazev.ReadOnly = false;
            this.tb_nazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tb_nazev, ((bool)(resources.GetObject("tb_nazev.ShowHelp"))));
            this.tb_nazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_nazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.tb_nazev, resources.GetString("tb_nazev.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tb_nazev, resources.GetString("tb_nazev.ToolTipTitle"));
            this.tb_nazev.TextChanged += new System.EventHandler(this.tb_nazev_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // aspeDescriptionDDP1
            // 
            resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            this.aspeDescriptionDDP1.Akce = false;
            this.aspeDescriptionDDP1.AutoCollapseDelay = -1;
            this.aspeDescriptionDDP1.BackColor = System.Drawing.Color.White;
            this.aspeDescriptionDDP1.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.Error"));
            this.aspeDescriptionDDP1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.aspeDescriptionDDP1.Expanded = true;
            this.aspeDescriptionDDP1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDescriptionDDP1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspeDescriptionDDP1.HeaderHeight = 24;
            this.aspeDescriptionDDP1.HeaderIconNormal = null;
            this.aspeDescriptionDDP1.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.aspeDescriptionDDP1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aspeDescriptionDDP1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.HelpString"));
            this.aspeDescriptionDDP1.HomeLocation = new System.Drawing.Point(91, 48);
            this.aspeDescriptionDDP1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderSimple;
            this.errorProvider.SetIconAlignment(this.aspeDescriptionDDP1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aspeDescriptionDDP1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.aspeDescriptionDDP1, ((int)(resources.GetObject("aspeDescriptionDDP1.IconPadding"))));
            this.aspeDescriptionDDP1.ManageControls = false;
            this.aspeDescriptionDDP1.Moveable = false;
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.ReadOnly = false;
            this.aspeDescriptionDDP1.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionDDP1, ((bool)(resources.GetObject("aspeDescriptionDDP1.ShowHelp"))));
            this.toolTip.SetToolTip(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTipTitle"));
            this.aspeDescriptionDDP1.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.tb_popis_TextChanged);
            // 
            // ModulControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.aspeDescriptionDDP1);
            this.Controls.Add(this.tb_nazev);
            this.Controls.Add(this.label1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ModulControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        // 2010-07-27 ChangedText event TextBoxu
        private void tb_popis_TextChanged(object sender, System.EventArgs e)
        {
            // Handles the description panel's TextChanged. The name box's handler below applies
            // the same init check.
            if (!init) zmeneno = true;
        }
        private void tb_nazev_TextChanged(object sender, System.EventArgs e)
        {
            if (!init) zmeneno = true;
        }

        #region Properties

        public bool Zmeneno
        {
            get { return zmeneno; }
        }

        public string NazevModulu
        {
            get
            {
                return tb_nazev.Text;
            }
            set
            {
                // The programmatic assignment is wrapped in init = true, so its TextChanged does
                // not set zmeneno. Setting the value does not clear a change recorded earlier.
                init = true;
                tb_nazev.Text = value;                
                init = false;
            }
        }             
        public string PopisModulu
        {
            get
            {
                return this.aspeDescriptionDDP1.Text;
            }
            set
            {
                init = true;
                this.aspeDescriptionDDP1.Text = value;
                // Lowering init here also starts tracking edits to the name box, because both
                // handlers read the same flag.
                init = false;
            }
        }
        #endregion
    }
}
