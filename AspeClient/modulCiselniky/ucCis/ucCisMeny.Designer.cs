using System;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid.Util;
using System.ComponentModel;
using AspeClient.SdileneCtrls.Buttons;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.modulCiselniky.ucCis
{
	public class ucCisMeny : ucCisBase
    {
        #region Windows Form Designer generated code
		
        private Label lblkod;
        private Label lblznacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lblnazev;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private System.Windows.Forms.Label lblmnozstvi;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1BoxMnozstvi;
        private System.ComponentModel.IContainer components;

        public ucCisMeny()
            : base()
        {
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }
       
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisMeny));
            this.lblkod = new System.Windows.Forms.Label();
            this.lblznacka = new System.Windows.Forms.Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblmnozstvi = new System.Windows.Forms.Label();
            this.c1BoxMnozstvi = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxMnozstvi)).BeginInit();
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
            this.toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
            this.toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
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
            this.editznacka.MaxLength = 5;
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
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
            // 
            // lblmnozstvi
            // 
            resources.ApplyResources(this.lblmnozstvi, "lblmnozstvi");
            this.errorProvider.SetError(this.lblmnozstvi, resources.GetString("lblmnozstvi.Error"));
            this.helpProvider.SetHelpKeyword(this.lblmnozstvi, resources.GetString("lblmnozstvi.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblmnozstvi, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblmnozstvi.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblmnozstvi, resources.GetString("lblmnozstvi.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblmnozstvi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblmnozstvi.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblmnozstvi, ((int)(resources.GetObject("lblmnozstvi.IconPadding"))));
            this.lblmnozstvi.Name = "lblmnozstvi";
            this.helpProvider.SetShowHelp(this.lblmnozstvi, ((bool)(resources.GetObject("lblmnozstvi.ShowHelp"))));
            this.toolTip1.SetToolTip(this.lblmnozstvi, resources.GetString("lblmnozstvi.ToolTip"));
            this.toolTip.SetToolTip(this.lblmnozstvi, resources.GetString("lblmnozstvi.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblmnozstvi, resources.GetString("lblmnozstvi.ToolTipTitle"));
            // 
            // c1BoxMnozstvi
            // 
            this.c1BoxMnozstvi.AcceptsTab = false;
            resources.ApplyResources(this.c1BoxMnozstvi, "c1BoxMnozstvi");
            this.c1BoxMnozstvi.AllowDbNull = true;
            this.c1BoxMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxMnozstvi.CaseSensitive = false;
            this.c1BoxMnozstvi.CopyWithLiterals = true;
            this.c1BoxMnozstvi.Culture = 1029;
            this.c1BoxMnozstvi.CurrentTimeZone = true;
            this.c1BoxMnozstvi.CustomFormat = "";
            this.c1BoxMnozstvi.DataSource = null;
            this.c1BoxMnozstvi.DataType = typeof(decimal);
            this.c1BoxMnozstvi.DateTimeInput = true;
            this.c1BoxMnozstvi.EditMask = null;
            this.c1BoxMnozstvi.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1BoxMnozstvi, resources.GetString("c1BoxMnozstvi.Error"));
            this.c1BoxMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1BoxMnozstvi, resources.GetString("c1BoxMnozstvi.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1BoxMnozstvi, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1BoxMnozstvi.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1BoxMnozstvi, resources.GetString("c1BoxMnozstvi.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1BoxMnozstvi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1BoxMnozstvi.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1BoxMnozstvi, ((int)(resources.GetObject("c1BoxMnozstvi.IconPadding"))));
            this.c1BoxMnozstvi.MaxLength = 32767;
            this.c1BoxMnozstvi.Multiline = false;
            this.c1BoxMnozstvi.Name = "c1BoxMnozstvi";
            this.c1BoxMnozstvi.NullText = "";
            this.c1BoxMnozstvi.PasswordChar = '\0';
            this.c1BoxMnozstvi.ReadOnly = false;
            this.c1BoxMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxMnozstvi, ((bool)(resources.GetObject("c1BoxMnozstvi.ShowHelp"))));
            this.c1BoxMnozstvi.Tag = "4";
            this.c1BoxMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1BoxMnozstvi, resources.GetString("c1BoxMnozstvi.ToolTip"));
            this.toolTip1.SetToolTip(this.c1BoxMnozstvi, resources.GetString("c1BoxMnozstvi.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.c1BoxMnozstvi, resources.GetString("c1BoxMnozstvi.ToolTipTitle"));
            this.c1BoxMnozstvi.TrimEnd = true;
            this.c1BoxMnozstvi.TrimStart = false;
            this.c1BoxMnozstvi.UserCultureOverride = true;
            this.c1BoxMnozstvi.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1BoxMnozstvi.WordWrap = true;
            this.c1BoxMnozstvi.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1BoxMnozstvi_CultureInfoSetup);
            // 
            // ucCisMeny
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.c1BoxMnozstvi);
            this.Controls.Add(this.lblmnozstvi);
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editnazev);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisMeny";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxMnozstvi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        public override void DoDatabindings(DataTable dt)
        {
            BindThis(lblkod, "Text", dt, "kod");
            BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
            BindFixedCharAsTextBox(editnazev, "Text", dt, "nazev");
            BindThis(c1BoxMnozstvi, "Value", dt, "mnozstvi");
            base.DoDatabindings(dt);

        }

        private void c1BoxMnozstvi_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            e.CultureInfo.NumberFormat.NumberDecimalDigits = 0;
        }

       
 	}
}
