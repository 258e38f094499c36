/*
 * Binds one DataTable row to an editor for a classification type and keeps the dependent parts of
 * the form in step with it. NaplnCombaJmenyTabulek fills the link-type and first-table combos.
 * DoDatabindings binds each control to its column, replays the link-type handler to set up the
 * panels, then locks panels for rows that are in use or marked system. The link-type handler
 * writes its choice and clears the unused column directly in Row0, and the category lookup swaps a
 * picked category for its root.
 */
#region

using System;
using System.Data;
using QuareNia.SdileneCtrls.TextBoxs;
using System.Windows.Forms;
using static AspeClient.Tools.SdileneObjekty;

#endregion

namespace AspeClient.modulCiselniky.ucCis
{
	public class ucCisTypyZatrideni : ucCisBase
	{
		#region Fields

		private Label lblkod;
		private Label lblznacka;
		private Label lblnazev;
		private AldemexTextBox editznacka;
		private AldemexTextBox editnazev;
		private Panel panel1;
		/// <summary>
		/// Value 0 selects a category link and 1 selects a second fixed table; the handler throws
		/// on any other value.
		/// </summary>
		private AspeClient.SdileneCtrls.ASPEdbCombo cmbTypVazby;
		private ComboBox cmbTabulka1;
		private Panel panelKategorie;
		private Label lblk_kategorie;
		private ucAutoLookUpTextBox ucAutoLookKategorie;
		private Label lbltabulka1;
		private Label lbltyp_vazby;
		private AldemexCheckBox chkmultivyber;
		private AldemexCheckBox chkpovinne;
		private Panel panelTabulka2;
		private Label lbltabulka2;
		private ComboBox cmbTabulka2;
		private AldemexCheckBox chkSystem;
		private Panel panel2;

		#endregion Fields

		#region Constructors

		public ucCisTypyZatrideni()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Clearing first keeps repeated calls from stacking duplicate table names, while the
		/// link-type combo is filled from the enumerated values of typ_vazby.
		/// </summary>
		public void NaplnCombaJmenyTabulek()
		{
			DataTable dt = ModulASPESpravce.VratSeznamVyctovychTypu("c_typy_zatrideni", "typ_vazby");
			cmbTypVazby.FillCombo(dt);
			cmbTabulka1.Items.Clear();
			string[] tabulky = modulCiselnik.VratSeznamMoznychTabulekProZatrideni();
			cmbTabulka1.Items.AddRange(tabulky);
		}

		/// <summary>
		/// Datove vazby prvku na databazi
		/// </summary>
		public override void DoDatabindings(DataTable dt)
		{
			BindThis(lblkod, "Text", dt, "kod");
			BindFixedCharAsTextBox(editnazev, "Text", dt, "nazev");
			BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
			BindThis(chkmultivyber, "Checked", dt, "multivyber");
			BindThis(chkpovinne, "Checked", dt, "povinne");
			BindThis(chkSystem, "Checked", dt, "system");
			// tabulka1 binds through Text because this combo is editable, while tabulka2 binds
			// through SelectedItem of a drop-down list that holds only its seven resource items.
			BindThis(cmbTabulka1, "Text", dt, "tabulka1");

			BindThis(cmbTabulka2, "SelectedItem", dt, "tabulka2");

			BindThis(ucAutoLookKategorie.likeTextBox, "KodX", dt, "k_kategorie");

			// Detached while binding so that loading a row does not run the handler, which writes
			// typ_vazby and clears tabulka2 or k_kategorie in Row0.
			cmbTypVazby.SelectedValueChanged -= lbTypVazby_SelectedIndexChanged;
			BindThis(cmbTypVazby, "SelectedValue", dt, "typ_vazby");
			cmbTypVazby.SelectedValueChanged += lbTypVazby_SelectedIndexChanged;

			// Run once by hand so the panels and label match the loaded typ_vazby. Any value other
			// than 0 or 1 throws.
			lbTypVazby_SelectedIndexChanged(null, null);

			// A new row has no kod yet, so it skips the usage query and stays editable.
			if ((Row0["kod"] != DBNull.Value) && (JePouziteZa3deni((int)Row0["kod"])))
			{
				panel1.Enabled = false;
			}
			else
			{
				panel1.Enabled = true;
			}

			// Checked after the in-use test so that a system row always leaves both panels locked.
			if (Equals(Row0["system"], true))
			{
				panel1.Enabled = false;
				panel2.Enabled = false;
			}
			else
			{
				panel2.Enabled = true;
			}

			// Called last, once the panels already reflect the loaded row.
			base.DoDatabindings(dt);
		}

		/// <summary>
		/// Provister jestli zatrideni je pouzito v nejakem zatrideni vozidla
		/// </summary>
		/// <param name="kod">
		/// k_typ_zatrideni
		/// </param>
		/// <returns>
		/// True = je pouzito
		/// </returns>
		private bool JePouziteZa3deni(int kod)
		{
			// Only a result equal to a boxed int 0 counts as unused.
			return !Equals(modulCiselnik.VratHodnotu("count(*) as pocet", "c_zatrideni", "k_typ_zatrideni=" + kod), (object)0);
		}

		/// <summary>
		/// Runs on SelectedValueChanged and also once from DoDatabindings; VybranaHodnota picks the
		/// case.
		/// </summary>
		private void lbTypVazby_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (cmbTypVazby.VybranaHodnota)
			{
				case 0: //kategorie
					panelKategorie.Visible = true;
					panelTabulka2.Visible = false;

					Row0["typ_vazby"] = 0;
					Row0["tabulka2"] = DBNull.Value;
					lbltabulka1.Text = StringResource.GetString("strTable");

					break;
				case 1: //fixni tabulka -> reference tabulky
					panelKategorie.Visible = false;
					panelTabulka2.Visible = true;
					lbltabulka1.Text = StringResource.GetString("strTabel1");

					// The lookup is cleared as well, so its KodX binding does not write the old
					// category back.
					ucAutoLookKategorie.likeTextBox.KodX = DBNull.Value;
					Row0["typ_vazby"] = 1;
					Row0["k_kategorie"] = DBNull.Value;
					break;
				default:
					throw new InvalidOperationException(StringResource.GetString("strZlyTypVazby"));
			}
		}

		/// <summary>
		/// Replaces the picked category code with the result of dbo.uf_VratRootKategorie for it, so
		/// picking 12 whose root is 3 hands 3 back; if either value is not an int, the pick stays
		/// as it was.
		/// </summary>
		private void ucAutoLookKategorie_OnAfterSelectRow(object sender, AfterSelectRowArgs e)
		{
			if (e.Kod is int)
			{
				var kod = (int)e.Kod;
				//vratim jeho root
				object oRoot = modulCiselnik.VratHodnotu("dbo.uf_VratRootKategorie(kod)", "c_kategorie", "kod=" + kod);
				if (oRoot is int)
				{
					e.Kod = (int)oRoot;
				}
			}
		}

		#endregion Methods

		#region WindowsDesigner

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes the designer container before the base control.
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

		/// <summary>
		/// Lays out the controls from the resources. panel1 groups the link-type, table, category
		/// and flag controls, and panel2 groups the znacka and nazev fields; these two panels are
		/// what DoDatabindings locks. znacka is capped at 15 characters.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisTypyZatrideni));
			this.lblkod = new System.Windows.Forms.Label();
			this.lblznacka = new System.Windows.Forms.Label();
			this.lblnazev = new System.Windows.Forms.Label();
			this.editznacka = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
			this.editnazev = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelTabulka2 = new System.Windows.Forms.Panel();
			this.lbltabulka2 = new System.Windows.Forms.Label();
			this.cmbTabulka2 = new System.Windows.Forms.ComboBox();
			this.cmbTypVazby = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.cmbTabulka1 = new System.Windows.Forms.ComboBox();
			this.lbltabulka1 = new System.Windows.Forms.Label();
			this.lbltyp_vazby = new System.Windows.Forms.Label();
			this.chkmultivyber = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
			this.chkpovinne = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
			this.chkSystem = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
			this.panelKategorie = new System.Windows.Forms.Panel();
			this.lblk_kategorie = new System.Windows.Forms.Label();
			this.ucAutoLookKategorie = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.panelTabulka2.SuspendLayout();
			this.panelKategorie.SuspendLayout();
			this.panel2.SuspendLayout();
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
			this.editznacka.MaxLength = 15;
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
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.panelTabulka2);
			this.panel1.Controls.Add(this.cmbTypVazby);
			this.panel1.Controls.Add(this.cmbTabulka1);
			this.panel1.Controls.Add(this.lbltabulka1);
			this.panel1.Controls.Add(this.lbltyp_vazby);
			this.panel1.Controls.Add(this.chkmultivyber);
			this.panel1.Controls.Add(this.chkpovinne);
			this.panel1.Controls.Add(this.chkSystem);
			this.panel1.Controls.Add(this.panelKategorie);
			this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
			this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// panelTabulka2
			// 
			resources.ApplyResources(this.panelTabulka2, "panelTabulka2");
			this.panelTabulka2.Controls.Add(this.lbltabulka2);
			this.panelTabulka2.Controls.Add(this.cmbTabulka2);
			this.errorProvider.SetError(this.panelTabulka2, resources.GetString("panelTabulka2.Error"));
			this.helpProvider.SetHelpKeyword(this.panelTabulka2, resources.GetString("panelTabulka2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panelTabulka2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelTabulka2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panelTabulka2, resources.GetString("panelTabulka2.HelpString"));
			this.errorProvider.SetIconAlignment(this.panelTabulka2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelTabulka2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelTabulka2, ((int)(resources.GetObject("panelTabulka2.IconPadding"))));
			this.panelTabulka2.Name = "panelTabulka2";
			this.helpProvider.SetShowHelp(this.panelTabulka2, ((bool)(resources.GetObject("panelTabulka2.ShowHelp"))));
			this.toolTip.SetToolTip(this.panelTabulka2, resources.GetString("panelTabulka2.ToolTip"));
			this.toolTip1.SetToolTip(this.panelTabulka2, resources.GetString("panelTabulka2.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panelTabulka2, resources.GetString("panelTabulka2.ToolTipTitle"));
			// 
			// lbltabulka2
			// 
			resources.ApplyResources(this.lbltabulka2, "lbltabulka2");
			this.errorProvider.SetError(this.lbltabulka2, resources.GetString("lbltabulka2.Error"));
			this.helpProvider.SetHelpKeyword(this.lbltabulka2, resources.GetString("lbltabulka2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lbltabulka2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltabulka2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lbltabulka2, resources.GetString("lbltabulka2.HelpString"));
			this.errorProvider.SetIconAlignment(this.lbltabulka2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltabulka2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbltabulka2, ((int)(resources.GetObject("lbltabulka2.IconPadding"))));
			this.lbltabulka2.Name = "lbltabulka2";
			this.helpProvider.SetShowHelp(this.lbltabulka2, ((bool)(resources.GetObject("lbltabulka2.ShowHelp"))));
			this.toolTip.SetToolTip(this.lbltabulka2, resources.GetString("lbltabulka2.ToolTip"));
			this.toolTip1.SetToolTip(this.lbltabulka2, resources.GetString("lbltabulka2.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.lbltabulka2, resources.GetString("lbltabulka2.ToolTipTitle"));
			// 
			// cmbTabulka2
			// 
			resources.ApplyResources(this.cmbTabulka2, "cmbTabulka2");
			this.cmbTabulka2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errorProvider.SetError(this.cmbTabulka2, resources.GetString("cmbTabulka2.Error"));
			this.helpProvider.SetHelpKeyword(this.cmbTabulka2, resources.GetString("cmbTabulka2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cmbTabulka2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbTabulka2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.cmbTabulka2, resources.GetString("cmbTabulka2.HelpString"));
			this.errorProvider.SetIconAlignment(this.cmbTabulka2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbTabulka2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cmbTabulka2, ((int)(resources.GetObject("cmbTabulka2.IconPadding"))));
			this.cmbTabulka2.Items.AddRange(new object[] {
			resources.GetString("cmbTabulka2.Items"),
			resources.GetString("cmbTabulka2.Items1"),
			resources.GetString("cmbTabulka2.Items2"),
			resources.GetString("cmbTabulka2.Items3"),
			resources.GetString("cmbTabulka2.Items4"),
			resources.GetString("cmbTabulka2.Items5"),
			resources.GetString("cmbTabulka2.Items6")});
			this.cmbTabulka2.Name = "cmbTabulka2";
			this.helpProvider.SetShowHelp(this.cmbTabulka2, ((bool)(resources.GetObject("cmbTabulka2.ShowHelp"))));
			this.toolTip.SetToolTip(this.cmbTabulka2, resources.GetString("cmbTabulka2.ToolTip"));
			this.toolTip1.SetToolTip(this.cmbTabulka2, resources.GetString("cmbTabulka2.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.cmbTabulka2, resources.GetString("cmbTabulka2.ToolTipTitle"));
			// 
			// cmbTypVazby
			// 
			resources.ApplyResources(this.cmbTypVazby, "cmbTypVazby");
			this.cmbTypVazby.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errorProvider.SetError(this.cmbTypVazby, resources.GetString("cmbTypVazby.Error"));
			this.helpProvider.SetHelpKeyword(this.cmbTypVazby, resources.GetString("cmbTypVazby.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cmbTypVazby, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbTypVazby.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.cmbTypVazby, resources.GetString("cmbTypVazby.HelpString"));
			this.errorProvider.SetIconAlignment(this.cmbTypVazby, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbTypVazby.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cmbTypVazby, ((int)(resources.GetObject("cmbTypVazby.IconPadding"))));
			this.cmbTypVazby.Name = "cmbTypVazby";
			this.helpProvider.SetShowHelp(this.cmbTypVazby, ((bool)(resources.GetObject("cmbTypVazby.ShowHelp"))));
			this.toolTip1.SetToolTip(this.cmbTypVazby, resources.GetString("cmbTypVazby.ToolTip"));
			this.toolTip.SetToolTip(this.cmbTypVazby, resources.GetString("cmbTypVazby.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.cmbTypVazby, resources.GetString("cmbTypVazby.ToolTipTitle"));
			// 
			// cmbTabulka1
			// 
			resources.ApplyResources(this.cmbTabulka1, "cmbTabulka1");
			this.errorProvider.SetError(this.cmbTabulka1, resources.GetString("cmbTabulka1.Error"));
			this.helpProvider.SetHelpKeyword(this.cmbTabulka1, resources.GetString("cmbTabulka1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cmbTabulka1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbTabulka1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.cmbTabulka1, resources.GetString("cmbTabulka1.HelpString"));
			this.errorProvider.SetIconAlignment(this.cmbTabulka1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbTabulka1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.cmbTabulka1, ((int)(resources.GetObject("cmbTabulka1.IconPadding"))));
			this.cmbTabulka1.Name = "cmbTabulka1";
			this.helpProvider.SetShowHelp(this.cmbTabulka1, ((bool)(resources.GetObject("cmbTabulka1.ShowHelp"))));
			this.toolTip.SetToolTip(this.cmbTabulka1, resources.GetString("cmbTabulka1.ToolTip"));
			this.toolTip1.SetToolTip(this.cmbTabulka1, resources.GetString("cmbTabulka1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.cmbTabulka1, resources.GetString("cmbTabulka1.ToolTipTitle"));
			// 
			// lbltabulka1
			// 
			resources.ApplyResources(this.lbltabulka1, "lbltabulka1");
			this.errorProvider.SetError(this.lbltabulka1, resources.GetString("lbltabulka1.Error"));
			this.helpProvider.SetHelpKeyword(this.lbltabulka1, resources.GetString("lbltabulka1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lbltabulka1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltabulka1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lbltabulka1, resources.GetString("lbltabulka1.HelpString"));
			this.errorProvider.SetIconAlignment(this.lbltabulka1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltabulka1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbltabulka1, ((int)(resources.GetObject("lbltabulka1.IconPadding"))));
			this.lbltabulka1.Name = "lbltabulka1";
			this.helpProvider.SetShowHelp(this.lbltabulka1, ((bool)(resources.GetObject("lbltabulka1.ShowHelp"))));
			this.toolTip.SetToolTip(this.lbltabulka1, resources.GetString("lbltabulka1.ToolTip"));
			this.toolTip1.SetToolTip(this.lbltabulka1, resources.GetString("lbltabulka1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.lbltabulka1, resources.GetString("lbltabulka1.ToolTipTitle"));
			// 
			// lbltyp_vazby
			// 
			resources.ApplyResources(this.lbltyp_vazby, "lbltyp_vazby");
			this.errorProvider.SetError(this.lbltyp_vazby, resources.GetString("lbltyp_vazby.Error"));
			this.helpProvider.SetHelpKeyword(this.lbltyp_vazby, resources.GetString("lbltyp_vazby.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lbltyp_vazby, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbltyp_vazby.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lbltyp_vazby, resources.GetString("lbltyp_vazby.HelpString"));
			this.errorProvider.SetIconAlignment(this.lbltyp_vazby, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbltyp_vazby.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbltyp_vazby, ((int)(resources.GetObject("lbltyp_vazby.IconPadding"))));
			this.lbltyp_vazby.Name = "lbltyp_vazby";
			this.helpProvider.SetShowHelp(this.lbltyp_vazby, ((bool)(resources.GetObject("lbltyp_vazby.ShowHelp"))));
			this.toolTip.SetToolTip(this.lbltyp_vazby, resources.GetString("lbltyp_vazby.ToolTip"));
			this.toolTip1.SetToolTip(this.lbltyp_vazby, resources.GetString("lbltyp_vazby.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.lbltyp_vazby, resources.GetString("lbltyp_vazby.ToolTipTitle"));
			// 
			// chkmultivyber
			// 
			resources.ApplyResources(this.chkmultivyber, "chkmultivyber");
			this.errorProvider.SetError(this.chkmultivyber, resources.GetString("chkmultivyber.Error"));
			this.helpProvider.SetHelpKeyword(this.chkmultivyber, resources.GetString("chkmultivyber.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.chkmultivyber, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkmultivyber.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.chkmultivyber, resources.GetString("chkmultivyber.HelpString"));
			this.errorProvider.SetIconAlignment(this.chkmultivyber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkmultivyber.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.chkmultivyber, ((int)(resources.GetObject("chkmultivyber.IconPadding"))));
			this.chkmultivyber.Name = "chkmultivyber";
			this.helpProvider.SetShowHelp(this.chkmultivyber, ((bool)(resources.GetObject("chkmultivyber.ShowHelp"))));
			this.toolTip1.SetToolTip(this.chkmultivyber, resources.GetString("chkmultivyber.ToolTip"));
			this.toolTip.SetToolTip(this.chkmultivyber, resources.GetString("chkmultivyber.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.chkmultivyber, resources.GetString("chkmultivyber.ToolTipTitle"));
			// 
			// chkpovinne
			// 
			resources.ApplyResources(this.chkpovinne, "chkpovinne");
			this.errorProvider.SetError(this.chkpovinne, resources.GetString("chkpovinne.Error"));
			this.helpProvider.SetHelpKeyword(this.chkpovinne, resources.GetString("chkpovinne.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.chkpovinne, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkpovinne.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.chkpovinne, resources.GetString("chkpovinne.HelpString"));
			this.errorProvider.SetIconAlignment(this.chkpovinne, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkpovinne.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.chkpovinne, ((int)(resources.GetObject("chkpovinne.IconPadding"))));
			this.chkpovinne.Name = "chkpovinne";
			this.helpProvider.SetShowHelp(this.chkpovinne, ((bool)(resources.GetObject("chkpovinne.ShowHelp"))));
			this.toolTip1.SetToolTip(this.chkpovinne, resources.GetString("chkpovinne.ToolTip"));
			this.toolTip.SetToolTip(this.chkpovinne, resources.GetString("chkpovinne.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.chkpovinne, resources.GetString("chkpovinne.ToolTipTitle"));
			// 
			// chkSystem
			// 
			resources.ApplyResources(this.chkSystem, "chkSystem");
			this.errorProvider.SetError(this.chkSystem, resources.GetString("chkSystem.Error"));
			this.helpProvider.SetHelpKeyword(this.chkSystem, resources.GetString("chkSystem.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.chkSystem, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkSystem.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.chkSystem, resources.GetString("chkSystem.HelpString"));
			this.errorProvider.SetIconAlignment(this.chkSystem, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSystem.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.chkSystem, ((int)(resources.GetObject("chkSystem.IconPadding"))));
			this.chkSystem.Name = "chkSystem";
			this.helpProvider.SetShowHelp(this.chkSystem, ((bool)(resources.GetObject("chkSystem.ShowHelp"))));
			this.toolTip1.SetToolTip(this.chkSystem, resources.GetString("chkSystem.ToolTip"));
			this.toolTip.SetToolTip(this.chkSystem, resources.GetString("chkSystem.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.chkSystem, resources.GetString("chkSystem.ToolTipTitle"));
			// 
			// panelKategorie
			// 
			resources.ApplyResources(this.panelKategorie, "panelKategorie");
			this.panelKategorie.Controls.Add(this.lblk_kategorie);
			this.panelKategorie.Controls.Add(this.ucAutoLookKategorie);
			this.errorProvider.SetError(this.panelKategorie, resources.GetString("panelKategorie.Error"));
			this.helpProvider.SetHelpKeyword(this.panelKategorie, resources.GetString("panelKategorie.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panelKategorie, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelKategorie.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panelKategorie, resources.GetString("panelKategorie.HelpString"));
			this.errorProvider.SetIconAlignment(this.panelKategorie, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelKategorie.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelKategorie, ((int)(resources.GetObject("panelKategorie.IconPadding"))));
			this.panelKategorie.Name = "panelKategorie";
			this.helpProvider.SetShowHelp(this.panelKategorie, ((bool)(resources.GetObject("panelKategorie.ShowHelp"))));
			this.toolTip.SetToolTip(this.panelKategorie, resources.GetString("panelKategorie.ToolTip"));
			this.toolTip1.SetToolTip(this.panelKategorie, resources.GetString("panelKategorie.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panelKategorie, resources.GetString("panelKategorie.ToolTipTitle"));
			// 
			// lblk_kategorie
			// 
			resources.ApplyResources(this.lblk_kategorie, "lblk_kategorie");
			this.errorProvider.SetError(this.lblk_kategorie, resources.GetString("lblk_kategorie.Error"));
			this.helpProvider.SetHelpKeyword(this.lblk_kategorie, resources.GetString("lblk_kategorie.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lblk_kategorie, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblk_kategorie.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lblk_kategorie, resources.GetString("lblk_kategorie.HelpString"));
			this.errorProvider.SetIconAlignment(this.lblk_kategorie, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblk_kategorie.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblk_kategorie, ((int)(resources.GetObject("lblk_kategorie.IconPadding"))));
			this.lblk_kategorie.Name = "lblk_kategorie";
			this.helpProvider.SetShowHelp(this.lblk_kategorie, ((bool)(resources.GetObject("lblk_kategorie.ShowHelp"))));
			this.toolTip.SetToolTip(this.lblk_kategorie, resources.GetString("lblk_kategorie.ToolTip"));
			this.toolTip1.SetToolTip(this.lblk_kategorie, resources.GetString("lblk_kategorie.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.lblk_kategorie, resources.GetString("lblk_kategorie.ToolTipTitle"));
			// 
			// ucAutoLookKategorie
			// 
			resources.ApplyResources(this.ucAutoLookKategorie, "ucAutoLookKategorie");
			this.ucAutoLookKategorie.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.errorProvider.SetError(this.ucAutoLookKategorie, resources.GetString("ucAutoLookKategorie.Error"));
			this.ucAutoLookKategorie.ExpressionFilter = null;
			this.ucAutoLookKategorie.FirstBoxWidth = 80;
			this.helpProvider.SetHelpKeyword(this.ucAutoLookKategorie, resources.GetString("ucAutoLookKategorie.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.ucAutoLookKategorie, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookKategorie.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.ucAutoLookKategorie, resources.GetString("ucAutoLookKategorie.HelpString"));
			this.errorProvider.SetIconAlignment(this.ucAutoLookKategorie, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookKategorie.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.ucAutoLookKategorie, ((int)(resources.GetObject("ucAutoLookKategorie.IconPadding"))));
			this.ucAutoLookKategorie.Name = "ucAutoLookKategorie";
			this.ucAutoLookKategorie.ReadOnly = false;
			this.ucAutoLookKategorie.SecondTextBoxVisible = true;
			this.ucAutoLookKategorie.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookKategorie, ((bool)(resources.GetObject("ucAutoLookKategorie.ShowHelp"))));
			this.toolTip.SetToolTip(this.ucAutoLookKategorie, resources.GetString("ucAutoLookKategorie.ToolTip"));
			this.toolTip1.SetToolTip(this.ucAutoLookKategorie, resources.GetString("ucAutoLookKategorie.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.ucAutoLookKategorie, resources.GetString("ucAutoLookKategorie.ToolTipTitle"));
			this.ucAutoLookKategorie.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisKategorie;
			this.ucAutoLookKategorie.OnAfterSelectRow += new ucAutoLookUpTextBox.AfterSelectRowDelg(ucAutoLookKategorie_OnAfterSelectRow);
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.editznacka);
			this.panel2.Controls.Add(this.editnazev);
			this.panel2.Controls.Add(this.lblznacka);
			this.panel2.Controls.Add(this.lblnazev);
			this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
			this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// ucCisTypyZatrideni
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.lblkod);
			this.Controls.Add(this.panel1);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "ucCisTypyZatrideni";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelTabulka2.ResumeLayout(false);
			this.panelKategorie.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion WindowsDesigner
	}
}
