/*
 * A WinForms editor control built on ucCisBase that binds a code box, a name box and a template
 * checkbox to one DataTable's columns. Init stores the owning pgsCisMonitoring page, and
 * DoDatabindings wires the fields before handing off to the base. ResetPriznakuModifikovano calls
 * back into the stored page, so Init must run before it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using AspeClient.modulCiselniky.pgs;
using QuareNia.SdileneCtrls.TextBoxs;

namespace AspeClient.modulCiselniky.ucCis
{
	/// <summary>
	/// Edits one monitoring code row: code, name and template flag.
	/// </summary>
	public class ucCisMonitoring : ucCisBase
	{
		#region Promenne

		private System.Windows.Forms.Label labelZnacka;
		private System.Windows.Forms.Label labelNazev;
		private QuareNia.SdileneCtrls.C1Ex.C1ExTextBox tbZnacka;
		private QuareNia.SdileneCtrls.C1Ex.C1ExTextBox tbNazev;
		private QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox checkBoxSablona;
		/// <summary>
		/// Stays null until Init runs, and ResetPriznakuModifikovano dereferences it without a
		/// check.
		/// </summary>
		private pgsCisMonitoring pgsMon;

		/// <summary>
		/// Null unless the designer adds components, which is why Dispose tests it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Konstruktor

		public ucCisMonitoring()
		{
			InitializeComponent();
		}

		#endregion

		#region CleanUp 

		/// <summary>
		/// Releases the container only on an explicit dispose, but always passes control to the
		/// base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Komponenta Windows. Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisMonitoring));
			this.labelZnacka = new System.Windows.Forms.Label();
			this.labelNazev = new System.Windows.Forms.Label();
			this.tbZnacka = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
			this.tbNazev = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
			this.checkBoxSablona = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbZnacka)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbNazev)).BeginInit();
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
			// labelZnacka
			// 
			resources.ApplyResources(this.labelZnacka, "labelZnacka");
			this.errorProvider.SetError(this.labelZnacka, resources.GetString("labelZnacka.Error"));
			this.helpProvider.SetHelpKeyword(this.labelZnacka, resources.GetString("labelZnacka.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.labelZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelZnacka.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.labelZnacka, resources.GetString("labelZnacka.HelpString"));
			this.errorProvider.SetIconAlignment(this.labelZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelZnacka.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelZnacka, ((int)(resources.GetObject("labelZnacka.IconPadding"))));
			this.labelZnacka.Name = "labelZnacka";
			this.helpProvider.SetShowHelp(this.labelZnacka, ((bool)(resources.GetObject("labelZnacka.ShowHelp"))));
			this.toolTip.SetToolTip(this.labelZnacka, resources.GetString("labelZnacka.ToolTip"));
			this.toolTip1.SetToolTip(this.labelZnacka, resources.GetString("labelZnacka.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.labelZnacka, resources.GetString("labelZnacka.ToolTipTitle"));
			// 
			// labelNazev
			// 
			resources.ApplyResources(this.labelNazev, "labelNazev");
			this.errorProvider.SetError(this.labelNazev, resources.GetString("labelNazev.Error"));
			this.helpProvider.SetHelpKeyword(this.labelNazev, resources.GetString("labelNazev.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.labelNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelNazev.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.labelNazev, resources.GetString("labelNazev.HelpString"));
			this.errorProvider.SetIconAlignment(this.labelNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNazev.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelNazev, ((int)(resources.GetObject("labelNazev.IconPadding"))));
			this.labelNazev.Name = "labelNazev";
			this.helpProvider.SetShowHelp(this.labelNazev, ((bool)(resources.GetObject("labelNazev.ShowHelp"))));
			this.toolTip.SetToolTip(this.labelNazev, resources.GetString("labelNazev.ToolTip"));
			this.toolTip1.SetToolTip(this.labelNazev, resources.GetString("labelNazev.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.labelNazev, resources.GetString("labelNazev.ToolTipTitle"));
			// 
			// tbZnacka
			// 
			this.tbZnacka.AcceptsTab = false;
			resources.ApplyResources(this.tbZnacka, "tbZnacka");
			this.tbZnacka.AllowDbNull = true;
			this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbZnacka.CaseSensitive = false;
			this.tbZnacka.CopyWithLiterals = true;
			this.tbZnacka.Culture = 0;
			this.tbZnacka.CurrentTimeZone = true;
			this.tbZnacka.CustomFormat = "";
			this.tbZnacka.DataSource = null;
			this.tbZnacka.DataType = typeof(string);
			this.tbZnacka.DateTimeInput = true;
			this.tbZnacka.EditMask = null;
			this.tbZnacka.EmptyAsNull = false;
			this.errorProvider.SetError(this.tbZnacka, resources.GetString("tbZnacka.Error"));
			this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbZnacka.FormatType = C1.Win.C1Input.FormatTypeEnum.None;
			this.tbZnacka.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.helpProvider.SetHelpKeyword(this.tbZnacka, resources.GetString("tbZnacka.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbZnacka.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbZnacka, resources.GetString("tbZnacka.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbZnacka.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbZnacka, ((int)(resources.GetObject("tbZnacka.IconPadding"))));
			this.tbZnacka.MaxLength = 15;
			this.tbZnacka.Multiline = false;
			this.tbZnacka.Name = "tbZnacka";
			this.tbZnacka.NullText = "";
			this.tbZnacka.PasswordChar = '\0';
			this.tbZnacka.ReadOnly = false;
			this.tbZnacka.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
			this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.toolTip.SetToolTip(this.tbZnacka, resources.GetString("tbZnacka.ToolTip"));
			this.toolTip1.SetToolTip(this.tbZnacka, resources.GetString("tbZnacka.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
			this.tbZnacka.TrimEnd = true;
			this.tbZnacka.TrimStart = false;
			this.tbZnacka.UserCultureOverride = true;
			this.tbZnacka.Value = resources.GetObject("tbZnacka.Value");
			this.tbZnacka.WordWrap = true;
			// 
			// tbNazev
			// 
			this.tbNazev.AcceptsTab = false;
			resources.ApplyResources(this.tbNazev, "tbNazev");
			this.tbNazev.AllowDbNull = true;
			this.tbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbNazev.CaseSensitive = false;
			this.tbNazev.CopyWithLiterals = true;
			this.tbNazev.Culture = 0;
			this.tbNazev.CurrentTimeZone = true;
			this.tbNazev.CustomFormat = "";
			this.tbNazev.DataSource = null;
			this.tbNazev.DataType = typeof(string);
			this.tbNazev.DateTimeInput = true;
			this.tbNazev.EditMask = null;
			this.tbNazev.EmptyAsNull = false;
			this.errorProvider.SetError(this.tbNazev, resources.GetString("tbNazev.Error"));
			this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbNazev.FormatType = C1.Win.C1Input.FormatTypeEnum.None;
			this.tbNazev.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.helpProvider.SetHelpKeyword(this.tbNazev, resources.GetString("tbNazev.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbNazev.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbNazev, resources.GetString("tbNazev.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbNazev.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbNazev, ((int)(resources.GetObject("tbNazev.IconPadding"))));
			this.tbNazev.MaxLength = 60;
			this.tbNazev.Multiline = false;
			this.tbNazev.Name = "tbNazev";
			this.tbNazev.NullText = "";
			this.tbNazev.PasswordChar = '\0';
			this.tbNazev.ReadOnly = false;
			this.tbNazev.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
			this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.toolTip.SetToolTip(this.tbNazev, resources.GetString("tbNazev.ToolTip"));
			this.toolTip1.SetToolTip(this.tbNazev, resources.GetString("tbNazev.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
			this.tbNazev.TrimEnd = true;
			this.tbNazev.TrimStart = false;
			this.tbNazev.UserCultureOverride = true;
			this.tbNazev.Value = resources.GetObject("tbNazev.Value");
			this.tbNazev.WordWrap = true;
			// 
			// checkBoxSablona
			// 
			resources.ApplyResources(this.checkBoxSablona, "checkBoxSablona");
			this.errorProvider.SetError(this.checkBoxSablona, resources.GetString("checkBoxSablona.Error"));
			this.helpProvider.SetHelpKeyword(this.checkBoxSablona, resources.GetString("checkBoxSablona.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.checkBoxSablona, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxSablona.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.checkBoxSablona, resources.GetString("checkBoxSablona.HelpString"));
			this.errorProvider.SetIconAlignment(this.checkBoxSablona, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxSablona.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.checkBoxSablona, ((int)(resources.GetObject("checkBoxSablona.IconPadding"))));
			this.checkBoxSablona.Name = "checkBoxSablona";
			this.helpProvider.SetShowHelp(this.checkBoxSablona, ((bool)(resources.GetObject("checkBoxSablona.ShowHelp"))));
			this.toolTip1.SetToolTip(this.checkBoxSablona, resources.GetString("checkBoxSablona.ToolTip"));
			this.toolTip.SetToolTip(this.checkBoxSablona, resources.GetString("checkBoxSablona.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.checkBoxSablona, resources.GetString("checkBoxSablona.ToolTipTitle"));
			// 
			// ucCisMonitoring
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.checkBoxSablona);
			this.Controls.Add(this.tbNazev);
			this.Controls.Add(this.tbZnacka);
			this.Controls.Add(this.labelNazev);
			this.Controls.Add(this.labelZnacka);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "ucCisMonitoring";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbZnacka)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbNazev)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Funkce

		/// <summary>
		/// Call this after construction and before any reset of the modified flags.
		/// </summary>
		public void Init(pgsCisMonitoring pgsMonit)
		{
			pgsMon = pgsMonit;
		}

		public override void DoDatabindings(System.Data.DataTable dt)
		{
			// The two text boxes cap input at 15 and 60 characters and trim trailing spaces, so
			// padded fixed-width column values show without their padding.
			BindFixedCharAsTextBox(tbZnacka, "Value", dt, "znacka");
			BindFixedCharAsTextBox(tbNazev, "Value", dt, "nazev");
			// The checkbox uses BindThis on the Checked property, not the fixed-width text helper.
			BindThis(checkBoxSablona, "Checked", dt, "sablona");

			// Binds the fields here first, then lets the base class finish its own bindings.
			base.DoDatabindings(dt);
		}		

		public override void ResetPriznakuModifikovano()
		{
			// Refreshes the owning page's item list before the base resets the modified flags, so
			// the list reflects the edits just confirmed. Init must have been called first; pgsMon
			// is only set there.
			pgsMon.RefreshPolozek();
			base.ResetPriznakuModifikovano();
		}

		/// <summary>
		/// Hides the checkbox only, and its binding to the template column stays in place.
		/// </summary>
		public void HideSablonaCheckBox()
		{
			checkBoxSablona.Visible = false;
		}

		#endregion
	}
}
