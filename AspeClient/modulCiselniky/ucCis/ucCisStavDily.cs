/*
 * Builds a Windows Forms editor panel with three text boxes, two lookup boxes and a collapsible
 * description box, all laid out from the class's resources in InitializeComponent. After
 * construction, a caller passes a DataTable to DoDatabindings, which ties each control to a named
 * column and then hands the table on to ucCisBase. The table is expected to supply the columns
 * k_typ_sr, k_typ_sr_ps, znacka, nazev, nazev_jazyk and popis.
 */
#pragma warning disable 108, 114

using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using AspeShared;

using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Buttons;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.modulCiselniky.ucCis
{
	/// <summary>
	/// Editor for one spare-part state row; DoDatabindings ties each control to a column of the
	/// given table.
	/// </summary>
	public class ucCisStavDily : ucCisBase 
	{
		private System.Windows.Forms.Label lblznacka;
		private System.Windows.Forms.Label lblnazev;
		/// <summary>
		/// The code box accepts at most 10 characters and each name box 150, limits set in
		/// InitializeComponent.
		/// </summary>
		private AspeTextBox editznacka;
		private AspeTextBox editnazev;
		private System.Windows.Forms.Label lblnazev_jazyk;
		private System.Windows.Forms.Label lbltyp_sd;
		private AspeTextBox editnazev_jazyk;
		/// <summary>
		/// Both lookup boxes are set to the CisSRTypy list and show its nazev in a visible second
		/// box; they differ only in the column they bind to.
		/// </summary>
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTypKL_SO;
		private System.Windows.Forms.Label label2;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTypKL_PS;
		private AspeClient.SdileneCtrls.AspeDescriptionDDP DDPPopis;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucCisStavDily()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
        
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the base class handles the rest.
			if ( disposing )
			{
				// InitializeComponent never creates components, so it stays null here and the
				// check keeps Dispose from failing.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisStavDily));
            this.lblznacka = new System.Windows.Forms.Label();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblnazev_jazyk = new System.Windows.Forms.Label();
            this.lbltyp_sd = new System.Windows.Forms.Label();
            this.editnazev_jazyk = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.ucAutoLookUpTypKL_SO = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTypKL_PS = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.DDPPopis = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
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
            this.editznacka.MaxLength = 10;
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
            this.editnazev.MaxLength = 150;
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
            // lblnazev_jazyk
            // 
            resources.ApplyResources(this.lblnazev_jazyk, "lblnazev_jazyk");
            this.errorProvider.SetError(this.lblnazev_jazyk, resources.GetString("lblnazev_jazyk.Error"));
            this.helpProvider.SetHelpKeyword(this.lblnazev_jazyk, resources.GetString("lblnazev_jazyk.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblnazev_jazyk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblnazev_jazyk.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblnazev_jazyk, resources.GetString("lblnazev_jazyk.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblnazev_jazyk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblnazev_jazyk.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblnazev_jazyk, ((int)(resources.GetObject("lblnazev_jazyk.IconPadding"))));
            this.lblnazev_jazyk.Name = "lblnazev_jazyk";
            this.helpProvider.SetShowHelp(this.lblnazev_jazyk, ((bool)(resources.GetObject("lblnazev_jazyk.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblnazev_jazyk, resources.GetString("lblnazev_jazyk.ToolTip"));
            this.toolTip1.SetToolTip(this.lblnazev_jazyk, resources.GetString("lblnazev_jazyk.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblnazev_jazyk, resources.GetString("lblnazev_jazyk.ToolTipTitle"));
            // 
            // lbltyp_sd
            // 
            resources.ApplyResources(this.lbltyp_sd, "lbltyp_sd");
            this.errorProvider.SetError(this.lbltyp_sd, resources.GetString("lbltyp_sd.Error"));
            this.helpProvider.SetHelpKeyword(this.lbltyp_sd, resources.GetString("lbltyp_sd.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbltyp_sd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltyp_sd.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbltyp_sd, resources.GetString("lbltyp_sd.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbltyp_sd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltyp_sd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbltyp_sd, ((int)(resources.GetObject("lbltyp_sd.IconPadding"))));
            this.lbltyp_sd.Name = "lbltyp_sd";
            this.helpProvider.SetShowHelp(this.lbltyp_sd, ((bool)(resources.GetObject("lbltyp_sd.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbltyp_sd, resources.GetString("lbltyp_sd.ToolTip"));
            this.toolTip1.SetToolTip(this.lbltyp_sd, resources.GetString("lbltyp_sd.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbltyp_sd, resources.GetString("lbltyp_sd.ToolTipTitle"));
            // 
            // editnazev_jazyk
            // 
            resources.ApplyResources(this.editnazev_jazyk, "editnazev_jazyk");
            this.editnazev_jazyk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev_jazyk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev_jazyk.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editnazev_jazyk.EmptyORFull = true;
            this.errorProvider.SetError(this.editnazev_jazyk, resources.GetString("editnazev_jazyk.Error"));
            this.editnazev_jazyk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editnazev_jazyk, resources.GetString("editnazev_jazyk.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editnazev_jazyk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editnazev_jazyk.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editnazev_jazyk, resources.GetString("editnazev_jazyk.HelpString"));
            this.errorProvider.SetIconAlignment(this.editnazev_jazyk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editnazev_jazyk.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editnazev_jazyk, ((int)(resources.GetObject("editnazev_jazyk.IconPadding"))));
            this.editnazev_jazyk.MaxLength = 150;
            this.editnazev_jazyk.Multiline = false;
            this.editnazev_jazyk.Name = "editnazev_jazyk";
            this.editnazev_jazyk.PasswordChar = '\0';
            this.editnazev_jazyk.ReadOnly = false;
            this.editnazev_jazyk.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev_jazyk, ((bool)(resources.GetObject("editnazev_jazyk.ShowHelp"))));
            this.editnazev_jazyk.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev_jazyk.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editnazev_jazyk, resources.GetString("editnazev_jazyk.ToolTip"));
            this.toolTip1.SetToolTip(this.editnazev_jazyk, resources.GetString("editnazev_jazyk.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editnazev_jazyk, resources.GetString("editnazev_jazyk.ToolTipTitle"));
            // 
            // ucAutoLookUpTypKL_SO
            // 
            resources.ApplyResources(this.ucAutoLookUpTypKL_SO, "ucAutoLookUpTypKL_SO");
            this.ucAutoLookUpTypKL_SO.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookUpTypKL_SO, resources.GetString("ucAutoLookUpTypKL_SO.Error"));
            this.ucAutoLookUpTypKL_SO.ExpressionFilter = null;
            this.ucAutoLookUpTypKL_SO.FirstBoxWidth = 0;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookUpTypKL_SO, resources.GetString("ucAutoLookUpTypKL_SO.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookUpTypKL_SO, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookUpTypKL_SO.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookUpTypKL_SO, resources.GetString("ucAutoLookUpTypKL_SO.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookUpTypKL_SO, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookUpTypKL_SO.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookUpTypKL_SO, ((int)(resources.GetObject("ucAutoLookUpTypKL_SO.IconPadding"))));
            this.ucAutoLookUpTypKL_SO.Name = "ucAutoLookUpTypKL_SO";
            this.ucAutoLookUpTypKL_SO.ReadOnly = false;
            this.ucAutoLookUpTypKL_SO.SecondTextBoxVisible = true;
            this.ucAutoLookUpTypKL_SO.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTypKL_SO, ((bool)(resources.GetObject("ucAutoLookUpTypKL_SO.ShowHelp"))));
            this.toolTip1.SetToolTip(this.ucAutoLookUpTypKL_SO, resources.GetString("ucAutoLookUpTypKL_SO.ToolTip"));
            this.toolTip.SetToolTip(this.ucAutoLookUpTypKL_SO, ((string)(resources.GetObject("ucAutoLookUpTypKL_SO.ToolTip1"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTypKL_SO, resources.GetString("ucAutoLookUpTypKL_SO.ToolTipTitle"));
            this.ucAutoLookUpTypKL_SO.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisSRTypy;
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
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // ucAutoLookUpTypKL_PS
            // 
            resources.ApplyResources(this.ucAutoLookUpTypKL_PS, "ucAutoLookUpTypKL_PS");
            this.ucAutoLookUpTypKL_PS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookUpTypKL_PS, resources.GetString("ucAutoLookUpTypKL_PS.Error"));
            this.ucAutoLookUpTypKL_PS.ExpressionFilter = null;
            this.ucAutoLookUpTypKL_PS.FirstBoxWidth = 0;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookUpTypKL_PS, resources.GetString("ucAutoLookUpTypKL_PS.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookUpTypKL_PS, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookUpTypKL_PS.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookUpTypKL_PS, resources.GetString("ucAutoLookUpTypKL_PS.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookUpTypKL_PS, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookUpTypKL_PS.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookUpTypKL_PS, ((int)(resources.GetObject("ucAutoLookUpTypKL_PS.IconPadding"))));
            this.ucAutoLookUpTypKL_PS.Name = "ucAutoLookUpTypKL_PS";
            this.ucAutoLookUpTypKL_PS.ReadOnly = false;
            this.ucAutoLookUpTypKL_PS.SecondTextBoxVisible = true;
            this.ucAutoLookUpTypKL_PS.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTypKL_PS, ((bool)(resources.GetObject("ucAutoLookUpTypKL_PS.ShowHelp"))));
            this.toolTip1.SetToolTip(this.ucAutoLookUpTypKL_PS, resources.GetString("ucAutoLookUpTypKL_PS.ToolTip"));
            this.toolTip.SetToolTip(this.ucAutoLookUpTypKL_PS, ((string)(resources.GetObject("ucAutoLookUpTypKL_PS.ToolTip1"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTypKL_PS, resources.GetString("ucAutoLookUpTypKL_PS.ToolTipTitle"));
            this.ucAutoLookUpTypKL_PS.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisSRTypy;
            // 
            // DDPPopis
            // 
            resources.ApplyResources(this.DDPPopis, "DDPPopis");
            this.DDPPopis.Akce = false;
            this.DDPPopis.AutoCollapseDelay = -1;
            this.DDPPopis.BackColor = System.Drawing.Color.White;
            this.DDPPopis.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.DDPPopis, resources.GetString("DDPPopis.Error"));
            this.DDPPopis.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.TurboSpeed;
            this.DDPPopis.Expanded = true;
            this.DDPPopis.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.DDPPopis.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.DDPPopis.HeaderHeight = 24;
            this.DDPPopis.HeaderIconNormal = null;
            this.DDPPopis.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.DDPPopis, resources.GetString("DDPPopis.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.DDPPopis, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("DDPPopis.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.DDPPopis, resources.GetString("DDPPopis.HelpString"));
            this.DDPPopis.HomeLocation = new System.Drawing.Point(72, 156);
            this.DDPPopis.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Lines;
            this.errorProvider.SetIconAlignment(this.DDPPopis, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DDPPopis.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.DDPPopis, ((int)(resources.GetObject("DDPPopis.IconPadding"))));
            this.DDPPopis.ManageControls = false;
            this.DDPPopis.Moveable = false;
            this.DDPPopis.Name = "DDPPopis";
            this.DDPPopis.ReadOnly = false;
            this.DDPPopis.RoundedCorners = false;
            this.toolTip.SetToolTip(this.DDPPopis, resources.GetString("DDPPopis.ToolTip"));
            this.toolTip1.SetToolTip(this.DDPPopis, resources.GetString("DDPPopis.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.DDPPopis, resources.GetString("DDPPopis.ToolTipTitle"));
            // 
            // ucCisStavDily
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.DDPPopis);
            this.Controls.Add(this.ucAutoLookUpTypKL_SO);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.lblnazev_jazyk);
            this.Controls.Add(this.lbltyp_sd);
            this.Controls.Add(this.editnazev_jazyk);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ucAutoLookUpTypKL_PS);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisStavDily";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public override void DoDatabindings(DataTable dt) 
		{
			// Both lookups bind their likeTextBox's KodX to a key column, so the row stores the
			// code, not the shown name; the second box shows the lookup's "nazev".
			this.BindThis(ucAutoLookUpTypKL_SO.likeTextBox, "KodX", dt, "k_typ_sr");
			this.BindThis(ucAutoLookUpTypKL_PS.likeTextBox, "KodX", dt, "k_typ_sr_ps");

			// These three go through BindFixedCharAsTextBox rather than BindThis, unlike the
			// lookups and description; keep that split when adding columns.
			BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
			BindFixedCharAsTextBox(editnazev, "Text", dt, "nazev");
			BindFixedCharAsTextBox(editnazev_jazyk, "Text", dt, "nazev_jazyk");

			// The description is bound through the panel's inner txtBox, not the panel itself.
			this.BindThis(DDPPopis.txtBox, "Text", dt, "popis");

			// The base binding runs last, after every field of this editor is bound.
			base.DoDatabindings(dt);
		}

	}
}
