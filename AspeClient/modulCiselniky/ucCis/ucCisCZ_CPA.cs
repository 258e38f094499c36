/*
 * Builds an edit panel on ucCisBase that shows the kod, nazev and znacka columns of a DataTable.
 * The constructor runs InitializeComponent, which creates a label and two text boxes and loads
 * their layout, error-icon, help and tooltip settings from resources through the inherited
 * providers. A caller then passes the table to DoDatabindings, which binds each control to its
 * column and then hands the table on to the base class.
 */
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using C1.Win.C1TrueDBGrid;
using System.ComponentModel;
using System.Data;

namespace AspeClient.modulCiselniky.ucCis
{
	/// <summary>
	/// Edit panel for one list entry. The code is only displayed; the mark and name are editable.
	/// </summary>
	public class ucCisCZ_CPA : ucCisBase
	{
		private Label lblkod;
		private Label lblznacka;
		private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editznacka;
		private Label lblnazev;
		private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editnazev;
		
		/// <summary>
		/// InitializeComponent has to run here, before any DoDatabindings call, because the binding
		/// calls use the controls it creates.
		/// </summary>
		public ucCisCZ_CPA() : base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// InitializeComponent never assigns components, so it may be null here. Without
				// this check Dispose would throw.
				if (!(components == null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		private System.ComponentModel.IContainer components;
		
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisCZ_CPA));
			this.lblkod = new System.Windows.Forms.Label();
			this.lblznacka = new System.Windows.Forms.Label();
			this.editznacka = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
			this.lblnazev = new System.Windows.Forms.Label();
			this.editnazev = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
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
			errorProvider.SetError(this.lblkod, resources.GetString("lblkod.Error"));
			helpProvider.SetHelpKeyword(this.lblkod, resources.GetString("lblkod.HelpKeyword"));
			helpProvider.SetHelpNavigator(this.lblkod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblkod.HelpNavigator"))));
			helpProvider.SetHelpString(this.lblkod, resources.GetString("lblkod.HelpString"));
			errorProvider.SetIconAlignment(this.lblkod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblkod.IconAlignment"))));
			errorProvider.SetIconPadding(this.lblkod, ((int)(resources.GetObject("lblkod.IconPadding"))));
			this.lblkod.Name = "lblkod";
			helpProvider.SetShowHelp(this.lblkod, ((bool)(resources.GetObject("lblkod.ShowHelp"))));
			toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
			toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
			toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
			// 
			// lblznacka
			// 
			resources.ApplyResources(this.lblznacka, "lblznacka");
			errorProvider.SetError(this.lblznacka, resources.GetString("lblznacka.Error"));
			helpProvider.SetHelpKeyword(this.lblznacka, resources.GetString("lblznacka.HelpKeyword"));
			helpProvider.SetHelpNavigator(this.lblznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblznacka.HelpNavigator"))));
			helpProvider.SetHelpString(this.lblznacka, resources.GetString("lblznacka.HelpString"));
			errorProvider.SetIconAlignment(this.lblznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblznacka.IconAlignment"))));
			errorProvider.SetIconPadding(this.lblznacka, ((int)(resources.GetObject("lblznacka.IconPadding"))));
			this.lblznacka.Name = "lblznacka";
			helpProvider.SetShowHelp(this.lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
			toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
			toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
			toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
			// 
			// editznacka
			// 
			resources.ApplyResources(this.editznacka, "editznacka");
			this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.editznacka.EmptyORFull = true;
			errorProvider.SetError(this.editznacka, resources.GetString("editznacka.Error"));
			this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
			helpProvider.SetHelpKeyword(this.editznacka, resources.GetString("editznacka.HelpKeyword"));
			helpProvider.SetHelpNavigator(this.editznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editznacka.HelpNavigator"))));
			helpProvider.SetHelpString(this.editznacka, resources.GetString("editznacka.HelpString"));
			errorProvider.SetIconAlignment(this.editznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editznacka.IconAlignment"))));
			errorProvider.SetIconPadding(this.editznacka, ((int)(resources.GetObject("editznacka.IconPadding"))));
			this.editznacka.MaxLength = 32767;
			this.editznacka.Multiline = false;
			this.editznacka.Name = "editznacka";
			this.editznacka.PasswordChar = '\0';
			this.editznacka.ReadOnly = false;
			this.editznacka.SelectionStart = 0;
			helpProvider.SetShowHelp(this.editznacka, ((bool)(resources.GetObject("editznacka.ShowHelp"))));
			this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
			toolTip.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip"));
			toolTip1.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip1"));
			toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
			// 
			// lblnazev
			// 
			resources.ApplyResources(this.lblnazev, "lblnazev");
			errorProvider.SetError(this.lblnazev, resources.GetString("lblnazev.Error"));
			helpProvider.SetHelpKeyword(this.lblnazev, resources.GetString("lblnazev.HelpKeyword"));
			helpProvider.SetHelpNavigator(this.lblnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblnazev.HelpNavigator"))));
			helpProvider.SetHelpString(this.lblnazev, resources.GetString("lblnazev.HelpString"));
			errorProvider.SetIconAlignment(this.lblnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblnazev.IconAlignment"))));
			errorProvider.SetIconPadding(this.lblnazev, ((int)(resources.GetObject("lblnazev.IconPadding"))));
			this.lblnazev.Name = "lblnazev";
			helpProvider.SetShowHelp(this.lblnazev, ((bool)(resources.GetObject("lblnazev.ShowHelp"))));
			toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
			toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
			toolTip.SetToolTipTitle(this.lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
			// 
			// editnazev
			// 
			resources.ApplyResources(this.editnazev, "editnazev");
			this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.editnazev.EmptyORFull = true;
			errorProvider.SetError(this.editnazev, resources.GetString("editnazev.Error"));
			this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
			helpProvider.SetHelpKeyword(this.editnazev, resources.GetString("editnazev.HelpKeyword"));
			helpProvider.SetHelpNavigator(this.editnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editnazev.HelpNavigator"))));
			helpProvider.SetHelpString(this.editnazev, resources.GetString("editnazev.HelpString"));
			errorProvider.SetIconAlignment(this.editnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editnazev.IconAlignment"))));
			errorProvider.SetIconPadding(this.editnazev, ((int)(resources.GetObject("editnazev.IconPadding"))));
			this.editnazev.MaxLength = 32767;
			this.editnazev.Multiline = false;
			this.editnazev.Name = "editnazev";
			this.editnazev.PasswordChar = '\0';
			this.editnazev.ReadOnly = false;
			this.editnazev.SelectionStart = 0;
			helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
			this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
			toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
			toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
			toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
			// 
			// ucCisCZ_CPA
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lblkod);
			this.Controls.Add(this.lblznacka);
			this.Controls.Add(this.editznacka);
			this.Controls.Add(this.lblnazev);
			this.Controls.Add(this.editnazev);
			errorProvider.SetError(this, resources.GetString("$this.Error"));
			helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "ucCisCZ_CPA";
			helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
			toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
		
		public override void DoDatabindings(System.Data.DataTable dt)
		{
			this.BindThis(this.lblkod, "Text", dt, "kod");
			this.BindThis(this.editnazev, "Text", dt, "nazev");
			// znacka is the only column bound through BindFixedCharAsTextBox. The other two use
			// BindThis.
			this.BindFixedCharAsTextBox(this.editznacka, "Text", dt, "znacka");
			// Called after this panel's own bindings, so they already exist when the base call
			// runs.
			base.DoDatabindings(dt);
		}
	}
}
