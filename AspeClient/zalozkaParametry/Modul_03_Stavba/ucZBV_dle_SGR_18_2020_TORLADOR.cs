/*
 * Builds a WinForms options panel that gathers settings for a printout of change records (ZBV) for
 * the selected variant or construction, and hands them back as one row of a table named
 * "Parametry". The constructor climbs the element tree to a variant and to the construction, reads
 * the construction's typ_fidic, binds the caller's record table to a checkbox grid and creates the
 * embedded ucObecnyGridDodatky2 in MyInit. CheckedChanged handlers keep the dependent panels
 * enabled according to the numbered appendix checkboxes, the firm role and typFidic. The host
 * calls PovolTisk to gate printing and DejParametry to collect the row. Both methods query gridDod
 * again on every call, so neither may be called before the constructor has finished.
 */
using AspeSdilene.Enums;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
	/// <summary>
	/// Implements both parameter interfaces of the host. Construct it with the element, a DataSet
	/// whose first table holds vyber, kod, znacka and cesta columns, and the report number string.
	/// </summary>
	public class ucZBV_dle_SGR_18_2020_TORLADOR : UserControl, AspeClient.SdileneCtrls.IParametrySestavy, AspeClient.SdileneCtrls.IParametrySestavyDod
	{
		private ucObecnyGridDodatky2 gridDod;
		/// <summary>
		/// Set to 1 for every report number except "3.6.21", which gives 2. DejParametry turns it
		/// into TiskIniciator.
		/// </summary>
		private int x_cislo_sestavy = 1;
		private int FirmaDodavatel = 1;
		/// <summary>
		/// Read from the construction with nulls mapped to 0. Only the value 2 changes behaviour:
		/// it disables the §132 option, makes pPoverenaOsoba usable and fills the fidic_* columns.
		/// </summary>
		private int typFidic;
		/// <summary>
		/// Replaced by the constructor's _ds. Its first table is the grid's data source, so grid
		/// edits and the select buttons change the same rows that DejParametry reads.
		/// </summary>
		private DataSet dsDodatky = new DataSet();
		/// <summary>
		/// Stays false unless the construction's pouzivat_jrbu value is a real bool. A DBNull or
		/// other type leaves it false.
		/// </summary>
		private bool PouzivatJRBU;
		/// <summary>
		/// Ancestor of type construction, found in MyInit. Emitted as PrvekVar.
		/// </summary>
		private AspeServer.Interface.IPrvek ItempPrvek;
		/// <summary>
		/// Either a variant or a construction after the constructor runs. Emitted as PrvekAkt.
		/// </summary>
		private AspeServer.Interface.IPrvek prvek;
		/// <summary>
		/// Holds only the latest gridDod.DejParametry result. DejParametry and PovolTisk overwrite
		/// it and read row 0 of it.
		/// </summary>
		private DataTable dtVraceny;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label cislo_sestavy;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotovitelvZahlavi;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotVHl;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutH;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyH;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneH;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo5;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo4;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo2;
		private Panel panel1;
		private Panel panel2;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox3;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_vyjadr_zmen;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox5;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTisknoutNa;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbJenaktZBV;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_vyj_proc_zmen;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo6;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo7;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo8;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
		public Button button3;
		private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
		public Button button2;
		public Button button1;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel2;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbObjednatel;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZhotovitel;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZmena132;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo9;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox aChBDleSOD;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBrazeniZBV;
		internal AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskDatumu;
		private AspeClient.SdileneCtrls.Expander.AspePanel pPoverenaOsoba;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbPoverOsobaVolit;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbPoverOsobaStand;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbxVolitelnaPoverenaOsoba;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBDAtumSChvaleni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBJenSChvalene;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbTridDatumSchvaleni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPril11;
		/// <summary>
		/// InitializeComponent must run first, because every later step touches designer-created
		/// controls.
		/// </summary>
		public ucZBV_dle_SGR_18_2020_TORLADOR(AspeServer.Interface.IPrvek _prvek, DataSet _ds, string cisloSestavy)
		{
			this.InitializeComponent();
			this.prvek = _prvek;
			// A construction or variant is kept as it is. Any other node climbs until it reaches a
			// variant, so prvek never ends below variant level.
			if (this.prvek.TypPrvku != TYP_UZLU.TYP_VARIANTA && this.prvek.TypPrvku != TYP_UZLU.TYP_STAVBA)
			{
				while (this.prvek.TypPrvku != TYP_UZLU.TYP_VARIANTA)
				{
					this.prvek = this.prvek.Parent;
				}
			}
			// Uses a separate walk so that prvek keeps its variant level, while typ_fidic is read
			// from the construction.
			AspeServer.Interface.IPrvek parent = this.prvek;
			while (parent.TypPrvku != TYP_UZLU.TYP_STAVBA)
			{
				parent = parent.Parent;
			}
			this.typFidic = System.Convert.ToInt32(((AspeServer.Interface.IRstrom)(AspeServer.Interface.IVarianta)parent).VratVlastnost("isnull(typ_fidic,0)"));
			// Both branches set Enabled and Checked together. With typ 2 the §132 box is off and
			// locked, and DejParametry then writes Par132 = false.
			if (this.typFidic == 2)
			{
				this.chBZmena132.Checked = false;
				this.chBZmena132.Enabled = false;
			}
			else
			{
				this.chBZmena132.Enabled = true;
				this.chBZmena132.Checked = true;
			}
			this.MyInit(this.prvek);
			// For example, "3.6.21" hides aspePanel3 and sets x_cislo_sestavy to 2, so
			// TiskIniciator becomes false. "3.6.20" shows the panel and keeps 1.
			this.aspePanel3.Visible = (cisloSestavy != "3.6.21");
			this.x_cislo_sestavy = ((!(cisloSestavy != "3.6.21")) ? 2 : 1);
			this.Zobrazeni_cisla_Sestavy(cisloSestavy);
			this.dsDodatky = _ds;
			this.dataGrid1.DataSource = this.dsDodatky.Tables[0];
			// Afterwards only vyber, znacka and cesta stay visible. The two text columns are
			// read-only, so the checkbox column vyber is the only one a user edits.
			this.dataGrid1.Cols[0].Visible = false;
			foreach (C1.Win.C1FlexGrid.Column column in this.dataGrid1.Cols)
			{
				if (column.Name.ToString() == "vyber" || column.Name.ToString() == "znacka" || column.Name.ToString() == "cesta")
				{
					if (column.Name.ToString() == "vyber")
					{
						column.Caption = "Vybráno";
						column.Width = 50;
					}
					if (column.Name.ToString() == "znacka")
					{
						column.Caption = "Značka ZBV";
						column.AllowEditing = false;
						column.Width = 120;
					}
					if (column.Name.ToString() == "cesta")
					{
						column.Caption = "Objekt ZBV";
						column.AllowEditing = false;
						column.Width = 160;
					}
				}
				else
				{
					column.Visible = false;
				}
			}
			// The record grid and aspePanel2 start disabled.
			// aspeCheckBox2/aspeCheckBox1_CheckedChanged (chBcislo8/9) and the chBcislo3/4/5
			// handlers turn them on later. chBrazeniZBV is synced with chBcislo9 here, because its
			// handler has not fired yet.
			this.aspePanel1.Enabled = false;
			this.aspePanel2.Enabled = false;
			this.chBrazeniZBV.Enabled = this.chBcislo9.Checked;
		}
		/// <summary>
		/// Creates the optional tab and passes it the header and footer radio panels, the person
		/// panel and chBTiskDatumu at fixed points. MyInit removed these controls from panel1.
		/// pPoverenaOsoba is always added, but it is visible only for typFidic 2. The tab's own
		/// label and combo box are moved to the x = 360 column above chBTiskDatumu.
		/// </summary>
		public Control GetOptionalTab()
		{
			AspeClient.ZalozkaVolitelne.Volitelne volitelne = new AspeClient.ZalozkaVolitelne.Volitelne();
			volitelne.pridejControl(this.asPanelZhotovitelvZahlavi, new Point(16, 16));
			volitelne.pridejControl(this.asPanelZhotVHl, new Point(190, 16));
			if (this.typFidic == 2)
			{
				this.pPoverenaOsoba.Visible = true;
				volitelne.pridejControl(this.pPoverenaOsoba, new Point(16, 125));
			}
			else
			{
				this.pPoverenaOsoba.Visible = false;
				volitelne.pridejControl(this.pPoverenaOsoba, new Point(16, 125));
			}
			volitelne.label1.Location = new Point(360, 16);
			volitelne.comboBox1.Location = new Point(360, 33);
			volitelne.pridejControl(this.chBTiskDatumu, new Point(360, 63));
			return volitelne;
		}
		/// <summary>
		/// Unchecks appendices 2, 4 and Pril11 first. Those changes raise their CheckedChanged
		/// handlers, which recompute the dependent panels. Only after that does Enabled follow
		/// Nastav, so that disabling never leaves a hidden checked box behind.
		/// </summary>
		public void FeedbackAppendix2(bool Nastav)
		{
			this.chBPril11.Enabled = true;
			this.chBcislo2.Enabled = true;
			this.chBcislo4.Enabled = true;
			this.chBcislo2.Checked = false;
			this.chBPril11.Checked = false;
			this.chBcislo4.Checked = false;
			this.chBcislo2.Enabled = Nastav;
			this.chBPril11.Enabled = Nastav;
			this.chBcislo4.Enabled = Nastav;
		}
		public void ZPetnaVazba(bool Nastav)
		{
		}
		/// <summary>
		/// Climbs from the given element to the construction and reads the JRBU flag from the first
		/// cell of the property table. It sets header texts by firm role and then swaps panel1's
		/// contents for a new gridDod.
		/// </summary>
		private void MyInit(AspeServer.Interface.IPrvek prvek)
		{
			this.ItempPrvek = prvek;
			while (this.ItempPrvek.TypPrvku != TYP_UZLU.TYP_STAVBA)
			{
				this.ItempPrvek = this.ItempPrvek.Parent;
			}
			object obj = this.ItempPrvek.VratVlastnosti(new string[]
			{
				"pouzivat_jrbu"
			}).Tables[0].Rows[0][0];
			if (obj is bool)
			{
				this.PouzivatJRBU = (bool)obj;
			}
			if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.FIRMA_INVESTOR)
			{
				this.asPanelZhotVHl.HeaderText = "Objednatel v hlavičce";
				this.asPanelZhotovitelvZahlavi.HeaderText = "Objednatel z záhlaví";
			}
			else
			{
				this.asPanelZhotVHl.HeaderText = "Zhotovitel v hlavičce";
				this.asPanelZhotovitelvZahlavi.HeaderText = "Zhotovitel v záhlaví";
			}
			// Superseded by the broader rule a few lines below, which also considers the firm
			// role.
			if (this.chBPril11.Checked || this.chBcislo2.Checked || this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
			this.gridDod = new ucObecnyGridDodatky2(prvek, true, this.PouzivatJRBU, this);
			this.checkBox4.Text = StringResource.GetString("strJenZmPOl");
			Control control = this.gridDod;
			// Clear detaches the designer children (chBTiskDatumu and the two header/footer
			// panels) without disposing them. From then on they reach the screen only through
			// GetOptionalTab.
			this.panel1.Controls.Clear();
			if (control != null)
			{
				this.panel1.Controls.Add(control);
				control.Location = new Point(0, 0);
				control.Dock = DockStyle.Fill;
			}
			this.gridDod.Podleselect = false;
			this.panel2.Enabled = this.chBcislo5.Checked;
			this.rbJenaktZBV.Text = StringResource.GetString("strAktZBV");
			this.radioButton6.Text = StringResource.GetString("strpredchZBV");
			// The header panel is enabled when appendix 3, 4 or 5 is checked and the firm is not
			// an investor, or when appendix 2 or Pril11 is checked, whatever the role. The
			// chBcislo2/3/4/5 handlers repeat the same rule.
			this.asPanelZhotVHl.Enabled = ((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != TYP_FIRMY.FIRMA_INVESTOR) || (this.chBcislo2.Checked || this.chBPril11.Checked);
			// Investor firms get the investor texts and return early. Every other role falls
			// through to the supplier texts.
			if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.FIRMA_INVESTOR)
			{
				this.asPanelZhotovitelvZahlavi.Text = StringResource.GetString("strZahlaviInv");
				this.asPanelZhotVHl.Text = StringResource.GetString("strFirmaVHlavicce");
				return;
			}
			this.asPanelZhotovitelvZahlavi.Text = StringResource.GetString("strZahlaviDod");
			this.asPanelZhotVHl.Text = StringResource.GetString("strZhotovitelVHlavicce");
		}
		public AspeServer.Interface.IPrvek VratPrvek
		{
			get
			{
				return this.prvek;
			}
		}
		/// <summary>
		/// Maps three checkboxes to fixed codes: checkBox1 → 2, checkBox3 → 4, checkBox4 → 5. For
		/// example, checking 1 and 4 yields [2, 5]. If none is checked, the list is empty.
		/// </summary>
		public ArrayList GetCheckedObjects()
		{
			ArrayList arrayList = new ArrayList();
			if (this.checkBox1.Checked)
			{
				arrayList.Add(2);
			}
			if (this.checkBox3.Checked)
			{
				arrayList.Add(4);
			}
			if (this.checkBox4.Checked)
			{
				arrayList.Add(5);
			}
			return arrayList;
		}
		/// <summary>
		/// Builds a fresh one-row table on every call. Columns the code never assigns keep DBNull.
		/// </summary>
		public DataTable DejParametry()
		{
			DataTable dataTable = new DataTable("Parametry");
			dataTable.Columns.Add("Typ_sestavy", typeof(int));
			dataTable.Columns.Add("chci_dodatky", typeof(int[]));
			dataTable.Columns.Add("Zmena", typeof(string));
			dataTable.Columns.Add("Zmena_pr", typeof(string));
			dataTable.Columns.Add("Por_cislo", typeof(string));
			dataTable.Columns.Add("Tisk_v_mene", typeof(string));
			dataTable.Columns.Add("Tisk_ceny", typeof(string));
			dataTable.Columns.Add("Jen_zmenene", typeof(string));
			dataTable.Columns.Add("Priloha3", typeof(int));
			dataTable.Columns.Add("Priloha5", typeof(int));
			dataTable.Columns.Add("Priloha6", typeof(int));
			dataTable.Columns.Add("Priloha7", typeof(int));
			dataTable.Columns.Add("Priloha8", typeof(int));
			dataTable.Columns.Add("Priloha9", typeof(int));
			dataTable.Columns.Add("Priloha10", typeof(int));
			dataTable.Columns.Add("Priloha11", typeof(int));
			dataTable.Columns.Add("akt_dod", typeof(int));
			dataTable.Columns.Add("tisk_akt", typeof(bool));
			dataTable.Columns.Add("tisk_vsechny_zmeny", typeof(bool));
			dataTable.Columns.Add("JRBU_Firma", typeof(bool));
			dataTable.Columns.Add("JRBU_Stavba", typeof(bool));
			dataTable.Columns.Add("zarad_neschvalene", typeof(bool));
			dataTable.Columns.Add("zhotovitel_typ", typeof(int));
			dataTable.Columns.Add("ZhotovitelVZahlavi", typeof(int));
			dataTable.Columns.Add("TiskPOl", typeof(bool));
			dataTable.Columns.Add("Dodatky", typeof(object));
			dataTable.Columns.Add("Iniciator", typeof(bool));
			dataTable.Columns.Add("Par132", typeof(bool));
			dataTable.Columns.Add("Priloha11c2", typeof(int));
			dataTable.Columns.Add("Typ_firmy", typeof(int));
			dataTable.Columns.Add("DleSOD", typeof(bool));
			dataTable.Columns.Add("TridDleZBV", typeof(bool));
			dataTable.Columns.Add("TiskDatumACas", typeof(bool));
			dataTable.Columns.Add("fidic", typeof(int));
			dataTable.Columns.Add("fidic_volba", typeof(bool));
			dataTable.Columns.Add("fidic_nahrada", typeof(string));
			dataTable.Columns.Add("TiskDatumSchvaleni", typeof(bool));
			dataTable.Columns.Add("TridDatumSchvaleni", typeof(bool));
			dataTable.Columns.Add("JenSchvalene", typeof(bool));
			dataTable.Columns.Add("PrvekVar", typeof(object));
			dataTable.Columns.Add("PrvekAkt", typeof(object));
			dataTable.Columns.Add("TiskIniciator", typeof(bool));
			DataRow dataRow = dataTable.NewRow();
			// PrvekVar is the construction ancestor, while PrvekAkt is the variant-level element
			// chosen in the constructor.
			dataRow["PrvekVar"] = this.ItempPrvek;
			dataRow["PrvekAkt"] = this.prvek;
			dataRow["TiskDatumSchvaleni"] = this.chBDAtumSChvaleni.Checked;
			dataRow["JenSchvalene"] = this.chBJenSChvalene.Checked;
			dataRow["TiskIniciator"] = (this.x_cislo_sestavy == 1);
			// The sort-by-approval-date choice counts only while the approval date is printed.
			// Otherwise the value is forced to false.
			if (this.chBDAtumSChvaleni.Checked)
			{
				dataRow["TridDatumSchvaleni"] = this.chbTridDatumSchvaleni.Checked;
			}
			else
			{
				dataRow["TridDatumSchvaleni"] = false;
			}
			dataRow["fidic"] = this.typFidic;
			// With typ 2, fidic_nahrada is filled only when the optional person is chosen, with
			// trailing whitespace trimmed. If the standard person is chosen, that column stays
			// DBNull. Other types get false and an empty string.
			if (this.typFidic == 2)
			{
				dataRow["fidic_volba"] = this.rbPoverOsobaVolit.Checked;
				if (this.rbPoverOsobaVolit.Checked)
				{
					dataRow["fidic_nahrada"] = this.tbxVolitelnaPoverenaOsoba.Text.ToString().TrimEnd(new char[0]);
				}
			}
			else
			{
				dataRow["fidic_volba"] = false;
				dataRow["fidic_nahrada"] = string.Empty;
			}
			// Sorting by ZBV needs both appendix 9 and chBrazeniZBV.
			dataRow["TridDleZBV"] = (this.chBcislo9.Checked && this.chBrazeniZBV.Checked);
			// Queried again here, so the embedded grid's current selection is used. Row 0 of its
			// result must exist for chci_dodatky and akt_dodatek.
			this.dtVraceny = this.gridDod.DejParametry();
			dataRow["TiskDatumACas"] = this.chBTiskDatumu.Checked;
			dataRow["chci_dodatky"] = this.dtVraceny.Rows[0]["chci_dodatky"];
			if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.FIRMA_INVESTOR)
			{
				dataRow["Typ_firmy"] = 1;
			}
			else
			{
				dataRow["Typ_firmy"] = 0;
			}
			dataRow["akt_dod"] = this.dtVraceny.Rows[0]["akt_dodatek"];
			// These columns take the strings "true" and "false". Tisk_ceny is inverted, so a
			// checked checkBox1 gives "false". Tisk_v_mene is always "false".
			dataRow["Zmena"] = (this.radioButton1.Checked ? "true" : "false");
			dataRow["Zmena_pr"] = (this.radioButton3.Checked ? "true" : "false");
			dataRow["Por_cislo"] = (this.checkBox3.Checked ? "true" : "false");
			dataRow["Tisk_v_mene"] = "false";
			dataRow["Tisk_ceny"] = (this.checkBox1.Checked ? "false" : "true");
			dataRow["Jen_zmenene"] = (this.checkBox4.Checked ? "true" : "false");
			// The column numbers are offset from the checkbox names: chBcislo2 → Priloha3,
			// chBcislo3 → Priloha5, and so on up to chBcislo9 → Priloha11. chBPril11 goes to
			// Priloha11c2.
			dataRow["Priloha3"] = this.chBcislo2.Checked;
			dataRow["Priloha11c2"] = this.chBPril11.Checked;
			dataRow["Priloha5"] = this.chBcislo3.Checked;
			dataRow["Priloha6"] = this.chBcislo4.Checked;
			dataRow["Priloha7"] = this.chBcislo5.Checked;
			dataRow["Priloha8"] = this.chBcislo6.Checked;
			dataRow["Priloha9"] = this.chBcislo7.Checked;
			dataRow["Priloha10"] = this.chBcislo8.Checked;
			dataRow["Priloha11"] = this.chBcislo9.Checked;
			dataRow["tisk_akt"] = this.rbJenaktZBV.Checked;
			// Collects kod from every row whose vyber is true. kod is unboxed directly, so it must
			// be stored as int.
			ArrayList arrayList = new ArrayList();
			foreach (DataRow dataRow2 in this.dsDodatky.Tables[0].Rows)
			{
				if (System.Convert.ToBoolean(dataRow2["vyber"]))
				{
					arrayList.Add((int)dataRow2["kod"]);
				}
			}
			dataRow["Dodatky"] = arrayList;
			dataRow["tisk_vsechny_zmeny"] = this.checkBox5.Checked;
			dataRow["JRBU_Firma"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU;
			dataRow["JRBU_Stavba"] = this.PouzivatJRBU;
			// Uses 0 while the header panel is disabled. Otherwise the radio gives the value:
			// ZeStavby 2, Netiknout 0, ZKorene 1.
			if (!this.asPanelZhotVHl.Enabled)
			{
				dataRow["zhotovitel_typ"] = 0;
			}
			else
			{
				if (this.rBZeStavbyH.Checked)
				{
					dataRow["zhotovitel_typ"] = 2;
				}
				if (this.rbNetiknoutH.Checked)
				{
					dataRow["zhotovitel_typ"] = 0;
				}
				if (this.rBZKoreneH.Checked)
				{
					dataRow["zhotovitel_typ"] = 1;
				}
			}
			// Uses the same 0/1/2 mapping for the footer, but it is not gated by the panel's
			// Enabled state.
			if (this.rbNetiknoutZ.Checked)
			{
				dataRow["ZhotovitelVZahlavi"] = 0;
			}
			if (this.rBZKoreneZ.Checked)
			{
				dataRow["ZhotovitelVZahlavi"] = 1;
			}
			if (this.rBZeStavbyZ.Checked)
			{
				dataRow["ZhotovitelVZahlavi"] = 2;
			}
			// Taken from rbZhotovitel even when aspePanel3 is hidden for report "3.6.21".
			dataRow["Iniciator"] = this.rbZhotovitel.Checked;
			dataRow["Par132"] = this.chBZmena132.Checked;
			dataRow["DleSOD"] = this.aChBDleSOD.Checked;
			dataTable.Rows.Add(dataRow);
			return dataTable;
		}
		/// <summary>
		/// Returns false when no appendix box is checked. With both 8 and 9 checked it returns true
		/// without asking the grid. Any other mix needs a non-zero akt_dodatek. For example,
		/// appendix 3 alone with akt_dodatek 0 shows the message and returns false.
		/// </summary>
		public bool PovolTisk()
		{
			if (this.chBcislo2.Checked || this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked || this.chBcislo7.Checked || this.chBcislo8.Checked || this.chBcislo9.Checked || this.chBPril11.Checked)
			{
				if (!this.chBcislo8.Checked || !this.chBcislo9.Checked)
				{
					this.dtVraceny = this.gridDod.DejParametry();
					if (System.Convert.ToInt32(this.dtVraceny.Rows[0]["akt_dodatek"]) != 0)
					{
						return true;
					}
					MessageBox.Show("Aktuální objekt neobsahuje žádné ZBV", "Aspe", MessageBoxButtons.OK);
					return false;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns a constant string in the same form as the keys passed to
		/// StringResource.GetString.
		/// </summary>
		public string TextChyby
		{
			get
			{
				return "strNejsouParametry";
			}
		}
		private void Zobrazeni_cisla_Sestavy(string cislo)
		{
			this.cislo_sestavy.Text = cislo;
		}
		/// <summary>
		/// Appendices 3, 4 and 5 share aspePanel2, while aspePanel3 follows appendix 5 alone.
		/// Unless typFidic is 2, pPoverenaOsoba is always disabled. Otherwise any of 3, 4, 5, 6 or
		/// Pril11 enables it. The same rule appears in the 2, 3, 4 and 6 handlers, so a change must
		/// be made in all of them.
		/// </summary>
		private void chBcislo5_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspePanel2.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked);
			if (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != TYP_FIRMY.FIRMA_INVESTOR) || this.chBcislo2.Checked || this.chBPril11.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
			this.aspePanel3.Enabled = this.chBcislo5.Checked;
			if (this.typFidic == 2)
			{
				this.pPoverenaOsoba.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked || this.chBPril11.Checked);
				return;
			}
			this.pPoverenaOsoba.Enabled = false;
		}
		/// <summary>
		/// Also wired to chBPril11. Both branches do the same thing, and neither touches
		/// aspePanel2.
		/// </summary>
		private void chBcislo2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != TYP_FIRMY.FIRMA_INVESTOR) || this.chBcislo2.Checked || this.chBPril11.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
			if (this.chBPril11.Checked)
			{
				if (this.typFidic == 2)
				{
					this.pPoverenaOsoba.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked || this.chBPril11.Checked);
					return;
				}
				this.pPoverenaOsoba.Enabled = false;
				return;
			}
			else
			{
				if (this.typFidic == 2)
				{
					this.pPoverenaOsoba.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked || this.chBPril11.Checked);
					return;
				}
				this.pPoverenaOsoba.Enabled = false;
				return;
			}
		}
		/// <summary>
		/// Same logic as the chBcislo5 handler, except that aspePanel3 is left alone.
		/// </summary>
		private void chBcislo3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspePanel2.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked);
			if (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != TYP_FIRMY.FIRMA_INVESTOR) || this.chBcislo2.Checked || this.chBPril11.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
			if (this.typFidic == 2)
			{
				this.pPoverenaOsoba.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked || this.chBPril11.Checked);
				return;
			}
			this.pPoverenaOsoba.Enabled = false;
		}
		private void chBNeschvalZmeny_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Wired to chBcislo8. The record grid panel is usable whenever appendix 8 or 9 is checked.
		/// </summary>
		private void aspeCheckBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspePanel1.Enabled = (this.chBcislo8.Checked || this.chBcislo9.Checked);
		}
		/// <summary>
		/// Marks all rows of the bound table. button2 clears them all and button3 toggles each one.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			foreach (System.Data.DataRow dataRow in this.dsDodatky.Tables[0].Rows)
			{
				dataRow["vyber"] = true;
			}
		}
		private void button2_Click(object sender, System.EventArgs e)
		{
			foreach (System.Data.DataRow dataRow in this.dsDodatky.Tables[0].Rows)
			{
				dataRow["vyber"] = false;
			}
		}
		private void button3_Click(object sender, System.EventArgs e)
		{
			foreach (System.Data.DataRow dataRow in this.dsDodatky.Tables[0].Rows)
			{
				dataRow["vyber"] = !System.Convert.ToBoolean(dataRow["vyber"]);
			}
		}
		/// <summary>
		/// Same rules as chBcislo3_CheckedChanged, wired to chBcislo4.
		/// </summary>
		private void chBcislo4_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspePanel2.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked);
			if (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != TYP_FIRMY.FIRMA_INVESTOR) || this.chBcislo2.Checked || this.chBPril11.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
			if (this.typFidic == 2)
			{
				this.pPoverenaOsoba.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked || this.chBPril11.Checked);
				return;
			}
			this.pPoverenaOsoba.Enabled = false;
		}
		/// <summary>
		/// Wired to chBcislo9. ZBV sorting, approval-date printing and approved-only follow
		/// appendix 9. Sorting by approval date needs both the date box and appendix 9, so
		/// unchecking 9 disables all four.
		/// </summary>
		private void aspeCheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspePanel1.Enabled = (this.chBcislo8.Checked || this.chBcislo9.Checked);
			AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox aspeCheckBox = this.chBrazeniZBV;
			bool enabled;
			this.chBDAtumSChvaleni.Enabled = (enabled = (this.chBJenSChvalene.Enabled = this.chBcislo9.Checked));
			aspeCheckBox.Enabled = enabled;
			this.chbTridDatumSchvaleni.Enabled = (this.chBDAtumSChvaleni.Checked && this.chBcislo9.Checked);
		}
		/// <summary>
		/// Checking "DleSOD" disables the change-expression panels, the print-on panel, panel1
		/// (which hosts gridDod) and checkBoxes 4 and 5. Unchecking re-enables them.
		/// </summary>
		private void aChBDleSOD_CheckedChanged(object sender, System.EventArgs e)
		{
			Panel panel = this.panel1;
			AspeClient.SdileneCtrls.Expander.AspePanel aspePanel = this.asPanelTisknoutNa;
			bool enabled;
			this.asPanel_vyjadr_zmen.Enabled = (this.asPanel_vyj_proc_zmen.Enabled = (enabled = !this.aChBDleSOD.Checked));
			bool enabled2;
			aspePanel.Enabled = (enabled2 = enabled);
			panel.Enabled = enabled2;
			AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox aspeCheckBox = this.checkBox4;
			this.checkBox5.Enabled = (enabled = !this.aChBDleSOD.Checked);
			aspeCheckBox.Enabled = enabled;
		}
		/// <summary>
		/// After enabling everything, the DleSOD rule is reapplied, so controls that DleSOD locks
		/// stay disabled. The null arguments are fine, because that handler ignores them.
		/// Unchecking does not touch panel1 or checkBoxes 4 and 5.
		/// </summary>
		private void chBcislo7_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chBcislo7.Checked)
			{
				this.asPanel_vyjadr_zmen.Enabled = true;
				this.asPanel_vyj_proc_zmen.Enabled = true;
				this.panel2.Enabled = true;
				this.groupBox3.Enabled = true;
				this.aChBDleSOD_CheckedChanged(null, null);
				return;
			}
			this.asPanel_vyjadr_zmen.Enabled = false;
			this.asPanel_vyj_proc_zmen.Enabled = false;
			this.panel2.Enabled = false;
			this.groupBox3.Enabled = false;
		}
		/// <summary>
		/// Appendix 6 affects only the person panel, using the shared typ 2 rule.
		/// </summary>
		private void chBcislo6_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.typFidic == 2)
			{
				this.pPoverenaOsoba.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked || this.chBPril11.Checked);
				return;
			}
			this.pPoverenaOsoba.Enabled = false;
		}
		/// <summary>
		/// Unlike the appendix 9 handler, this one enables sorting by approval date without
		/// checking chBcislo9.
		/// </summary>
		private void chBDAtumSChvaleni_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chbTridDatumSchvaleni.Enabled = this.chBDAtumSChvaleni.Checked;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Generated layout that also wires the handlers: chBcislo8 → aspeCheckBox2, chBcislo9 →
		/// aspeCheckBox1, and chBPril11 shares chBcislo2's handler. chBJenSChvalene, chBrazeniZBV,
		/// chbTridDatumSchvaleni and chBTiskDatumu have no handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.zalozkaParametry.Modul_03_Stavba.ucZBV_dle_SGR_18_2020_TORLADOR));
			this.cislo_sestavy = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chBTiskDatumu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanelZhotVHl = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbNetiknoutH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rBZeStavbyH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rBZKoreneH = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanelZhotovitelvZahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.pPoverenaOsoba = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.tbxVolitelnaPoverenaOsoba = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.rbPoverOsobaVolit = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbPoverOsobaStand = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.aChBDleSOD = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanel_vyjadr_zmen = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanelTisknoutNa = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbJenaktZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanel_vyj_proc_zmen = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBcislo9 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.aspePanel3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbObjednatel = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbZhotovitel = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.chBZmena132 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.button3 = new System.Windows.Forms.Button();
			this.dataGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.chBcislo5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBcislo4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBcislo3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBcislo2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBcislo6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBcislo7 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBcislo8 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBrazeniZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBDAtumSChvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBJenSChvalene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chbTridDatumSchvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBPril11 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.panel1.SuspendLayout();
			this.asPanelZhotVHl.SuspendLayout();
			this.asPanelZhotovitelvZahlavi.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.pPoverenaOsoba.SuspendLayout();
			this.asPanel_vyjadr_zmen.SuspendLayout();
			this.asPanelTisknoutNa.SuspendLayout();
			this.asPanel_vyj_proc_zmen.SuspendLayout();
			this.aspePanel2.SuspendLayout();
			this.aspePanel3.SuspendLayout();
			this.aspePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataGrid1).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.BackColor = System.Drawing.Color.Transparent;
			this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.cislo_sestavy.Name = "cislo_sestavy";
			componentResourceManager.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.chBTiskDatumu);
			this.panel1.Controls.Add(this.asPanelZhotVHl);
			this.panel1.Controls.Add(this.asPanelZhotovitelvZahlavi);
			this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
			this.panel1.Name = "panel1";
			componentResourceManager.ApplyResources(this.chBTiskDatumu, "chBTiskDatumu");
			this.chBTiskDatumu.Name = "chBTiskDatumu";
			this.asPanelZhotVHl.BackColor = System.Drawing.Color.White;
			this.asPanelZhotVHl.Controls.Add(this.rbNetiknoutH);
			this.asPanelZhotVHl.Controls.Add(this.rBZeStavbyH);
			this.asPanelZhotVHl.Controls.Add(this.rBZKoreneH);
			componentResourceManager.ApplyResources(this.asPanelZhotVHl, "asPanelZhotVHl");
			this.asPanelZhotVHl.HeaderHeight = 24;
			this.asPanelZhotVHl.HomeLocation = new System.Drawing.Point(147, 21);
			this.asPanelZhotVHl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.asPanelZhotVHl.Name = "asPanelZhotVHl";
			componentResourceManager.ApplyResources(this.rbNetiknoutH, "rbNetiknoutH");
			this.rbNetiknoutH.Name = "rbNetiknoutH";
			this.rbNetiknoutH.TabStop = true;
			this.rbNetiknoutH.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.rBZeStavbyH, "rBZeStavbyH");
			this.rBZeStavbyH.Name = "rBZeStavbyH";
			componentResourceManager.ApplyResources(this.rBZKoreneH, "rBZKoreneH");
			this.rBZKoreneH.Checked = true;
			this.rBZKoreneH.Name = "rBZKoreneH";
			this.rBZKoreneH.TabStop = true;
			this.asPanelZhotovitelvZahlavi.BackColor = System.Drawing.Color.White;
			this.asPanelZhotovitelvZahlavi.Controls.Add(this.rBZeStavbyZ);
			this.asPanelZhotovitelvZahlavi.Controls.Add(this.rBZKoreneZ);
			this.asPanelZhotovitelvZahlavi.Controls.Add(this.rbNetiknoutZ);
			componentResourceManager.ApplyResources(this.asPanelZhotovitelvZahlavi, "asPanelZhotovitelvZahlavi");
			this.asPanelZhotovitelvZahlavi.HeaderHeight = 24;
			this.asPanelZhotovitelvZahlavi.HomeLocation = new System.Drawing.Point(359, 21);
			this.asPanelZhotovitelvZahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.asPanelZhotovitelvZahlavi.Name = "asPanelZhotovitelvZahlavi";
			componentResourceManager.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
			this.rBZeStavbyZ.Name = "rBZeStavbyZ";
			componentResourceManager.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
			this.rBZKoreneZ.Checked = true;
			this.rBZKoreneZ.Name = "rBZKoreneZ";
			this.rBZKoreneZ.TabStop = true;
			componentResourceManager.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
			this.rbNetiknoutZ.Name = "rbNetiknoutZ";
			componentResourceManager.ApplyResources(this.panel2, "panel2");
			this.panel2.BackColor = System.Drawing.Color.Maroon;
			this.panel2.Controls.Add(this.groupBox3);
			this.panel2.Name = "panel2";
			this.groupBox3.BackColor = System.Drawing.Color.White;
			this.groupBox3.Controls.Add(this.pPoverenaOsoba);
			this.groupBox3.Controls.Add(this.aChBDleSOD);
			this.groupBox3.Controls.Add(this.asPanel_vyjadr_zmen);
			this.groupBox3.Controls.Add(this.checkBox4);
			this.groupBox3.Controls.Add(this.checkBox5);
			this.groupBox3.Controls.Add(this.checkBox3);
			this.groupBox3.Controls.Add(this.asPanelTisknoutNa);
			this.groupBox3.Controls.Add(this.asPanel_vyj_proc_zmen);
			this.groupBox3.Controls.Add(this.checkBox1);
			componentResourceManager.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.HeaderHeight = 24;
			this.groupBox3.HomeLocation = new System.Drawing.Point(0, 0);
			this.groupBox3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.groupBox3.Name = "groupBox3";
			this.pPoverenaOsoba.BackColor = System.Drawing.Color.White;
			this.pPoverenaOsoba.Controls.Add(this.tbxVolitelnaPoverenaOsoba);
			this.pPoverenaOsoba.Controls.Add(this.rbPoverOsobaVolit);
			this.pPoverenaOsoba.Controls.Add(this.rbPoverOsobaStand);
			componentResourceManager.ApplyResources(this.pPoverenaOsoba, "pPoverenaOsoba");
			this.pPoverenaOsoba.HeaderHeight = 24;
			this.pPoverenaOsoba.HomeLocation = new System.Drawing.Point(496, 111);
			this.pPoverenaOsoba.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.pPoverenaOsoba.Name = "pPoverenaOsoba";
			this.tbxVolitelnaPoverenaOsoba.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tbxVolitelnaPoverenaOsoba.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tbxVolitelnaPoverenaOsoba.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.tbxVolitelnaPoverenaOsoba.EmptyORFull = true;
			componentResourceManager.ApplyResources(this.tbxVolitelnaPoverenaOsoba, "tbxVolitelnaPoverenaOsoba");
			this.tbxVolitelnaPoverenaOsoba.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbxVolitelnaPoverenaOsoba.MaxLength = 32767;
			this.tbxVolitelnaPoverenaOsoba.Multiline = false;
			this.tbxVolitelnaPoverenaOsoba.Name = "tbxVolitelnaPoverenaOsoba";
			this.tbxVolitelnaPoverenaOsoba.PasswordChar = '\0';
			this.tbxVolitelnaPoverenaOsoba.PovinnePole = false;
			this.tbxVolitelnaPoverenaOsoba.ReadOnly = false;
			this.tbxVolitelnaPoverenaOsoba.SelectionStart = 0;
			this.tbxVolitelnaPoverenaOsoba.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbxVolitelnaPoverenaOsoba.TextBoxColor = System.Drawing.SystemColors.Window;
			componentResourceManager.ApplyResources(this.rbPoverOsobaVolit, "rbPoverOsobaVolit");
			this.rbPoverOsobaVolit.Name = "rbPoverOsobaVolit";
			componentResourceManager.ApplyResources(this.rbPoverOsobaStand, "rbPoverOsobaStand");
			this.rbPoverOsobaStand.Checked = true;
			this.rbPoverOsobaStand.Name = "rbPoverOsobaStand";
			this.rbPoverOsobaStand.TabStop = true;
			componentResourceManager.ApplyResources(this.aChBDleSOD, "aChBDleSOD");
			this.aChBDleSOD.Name = "aChBDleSOD";
			this.aChBDleSOD.CheckedChanged += new System.EventHandler(this.aChBDleSOD_CheckedChanged);
			this.asPanel_vyjadr_zmen.BackColor = System.Drawing.Color.White;
			this.asPanel_vyjadr_zmen.Controls.Add(this.radioButton2);
			this.asPanel_vyjadr_zmen.Controls.Add(this.radioButton1);
			componentResourceManager.ApplyResources(this.asPanel_vyjadr_zmen, "asPanel_vyjadr_zmen");
			this.asPanel_vyjadr_zmen.HeaderHeight = 24;
			this.asPanel_vyjadr_zmen.HomeLocation = new System.Drawing.Point(12, 31);
			this.asPanel_vyjadr_zmen.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.asPanel_vyjadr_zmen.Name = "asPanel_vyjadr_zmen";
			componentResourceManager.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			componentResourceManager.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Checked = true;
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabStop = true;
			componentResourceManager.ApplyResources(this.checkBox4, "checkBox4");
			this.checkBox4.Name = "checkBox4";
			componentResourceManager.ApplyResources(this.checkBox5, "checkBox5");
			this.checkBox5.Name = "checkBox5";
			componentResourceManager.ApplyResources(this.checkBox3, "checkBox3");
			this.checkBox3.Name = "checkBox3";
			this.asPanelTisknoutNa.BackColor = System.Drawing.Color.White;
			this.asPanelTisknoutNa.Controls.Add(this.radioButton6);
			this.asPanelTisknoutNa.Controls.Add(this.rbJenaktZBV);
			componentResourceManager.ApplyResources(this.asPanelTisknoutNa, "asPanelTisknoutNa");
			this.asPanelTisknoutNa.HeaderHeight = 24;
			this.asPanelTisknoutNa.HomeLocation = new System.Drawing.Point(12, 117);
			this.asPanelTisknoutNa.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.asPanelTisknoutNa.Name = "asPanelTisknoutNa";
			componentResourceManager.ApplyResources(this.radioButton6, "radioButton6");
			this.radioButton6.Name = "radioButton6";
			componentResourceManager.ApplyResources(this.rbJenaktZBV, "rbJenaktZBV");
			this.rbJenaktZBV.Checked = true;
			this.rbJenaktZBV.Name = "rbJenaktZBV";
			this.rbJenaktZBV.TabStop = true;
			this.asPanel_vyj_proc_zmen.BackColor = System.Drawing.Color.White;
			this.asPanel_vyj_proc_zmen.Controls.Add(this.radioButton3);
			this.asPanel_vyj_proc_zmen.Controls.Add(this.radioButton4);
			componentResourceManager.ApplyResources(this.asPanel_vyj_proc_zmen, "asPanel_vyj_proc_zmen");
			this.asPanel_vyj_proc_zmen.HeaderHeight = 24;
			this.asPanel_vyj_proc_zmen.HomeLocation = new System.Drawing.Point(164, 31);
			this.asPanel_vyj_proc_zmen.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.asPanel_vyj_proc_zmen.Name = "asPanel_vyj_proc_zmen";
			componentResourceManager.ApplyResources(this.radioButton3, "radioButton3");
			this.radioButton3.Checked = true;
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.TabStop = true;
			componentResourceManager.ApplyResources(this.radioButton4, "radioButton4");
			this.radioButton4.Name = "radioButton4";
			componentResourceManager.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			componentResourceManager.ApplyResources(this.chBcislo9, "chBcislo9");
			this.chBcislo9.Name = "chBcislo9";
			this.chBcislo9.Tag = "X";
			this.chBcislo9.UseVisualStyleBackColor = true;
			this.chBcislo9.CheckedChanged += new System.EventHandler(this.aspeCheckBox1_CheckedChanged);
			componentResourceManager.ApplyResources(this.aspePanel2, "aspePanel2");
			this.aspePanel2.BackColor = System.Drawing.Color.White;
			this.aspePanel2.Controls.Add(this.aspePanel3);
			this.aspePanel2.Controls.Add(this.chBZmena132);
			this.aspePanel2.HeaderHeight = 24;
			this.aspePanel2.HomeLocation = new System.Drawing.Point(362, 399);
			this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.aspePanel2.Name = "aspePanel2";
			this.aspePanel3.BackColor = System.Drawing.Color.White;
			this.aspePanel3.Controls.Add(this.rbObjednatel);
			this.aspePanel3.Controls.Add(this.rbZhotovitel);
			componentResourceManager.ApplyResources(this.aspePanel3, "aspePanel3");
			this.aspePanel3.HeaderHeight = 24;
			this.aspePanel3.HomeLocation = new System.Drawing.Point(9, 65);
			this.aspePanel3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.aspePanel3.Name = "aspePanel3";
			componentResourceManager.ApplyResources(this.rbObjednatel, "rbObjednatel");
			this.rbObjednatel.Name = "rbObjednatel";
			componentResourceManager.ApplyResources(this.rbZhotovitel, "rbZhotovitel");
			this.rbZhotovitel.Checked = true;
			this.rbZhotovitel.Name = "rbZhotovitel";
			this.rbZhotovitel.TabStop = true;
			componentResourceManager.ApplyResources(this.chBZmena132, "chBZmena132");
			this.chBZmena132.Checked = true;
			this.chBZmena132.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBZmena132.Name = "chBZmena132";
			this.chBZmena132.Tag = "X";
			this.aspePanel1.BackColor = System.Drawing.Color.White;
			this.aspePanel1.Controls.Add(this.button3);
			this.aspePanel1.Controls.Add(this.dataGrid1);
			this.aspePanel1.Controls.Add(this.button2);
			this.aspePanel1.Controls.Add(this.button1);
			componentResourceManager.ApplyResources(this.aspePanel1, "aspePanel1");
			this.aspePanel1.HeaderHeight = 24;
			this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 399);
			this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gradient;
			this.aspePanel1.Name = "aspePanel1";
			componentResourceManager.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			componentResourceManager.ApplyResources(this.dataGrid1, "dataGrid1");
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Window;
			this.dataGrid1.ExtendLastCol = true;
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(componentResourceManager.GetString("dataGrid1.Styles"));
			componentResourceManager.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			componentResourceManager.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			componentResourceManager.ApplyResources(this.chBcislo5, "chBcislo5");
			this.chBcislo5.Name = "chBcislo5";
			this.chBcislo5.Tag = "X";
			this.chBcislo5.CheckedChanged += new System.EventHandler(this.chBcislo5_CheckedChanged);
			componentResourceManager.ApplyResources(this.chBcislo4, "chBcislo4");
			this.chBcislo4.Name = "chBcislo4";
			this.chBcislo4.Tag = "X";
			this.chBcislo4.CheckedChanged += new System.EventHandler(this.chBcislo4_CheckedChanged);
			componentResourceManager.ApplyResources(this.chBcislo3, "chBcislo3");
			this.chBcislo3.Name = "chBcislo3";
			this.chBcislo3.Tag = "X";
			this.chBcislo3.CheckedChanged += new System.EventHandler(this.chBcislo3_CheckedChanged);
			componentResourceManager.ApplyResources(this.chBcislo2, "chBcislo2");
			this.chBcislo2.Name = "chBcislo2";
			this.chBcislo2.Tag = "X";
			this.chBcislo2.CheckedChanged += new System.EventHandler(this.chBcislo2_CheckedChanged);
			componentResourceManager.ApplyResources(this.chBcislo6, "chBcislo6");
			this.chBcislo6.Name = "chBcislo6";
			this.chBcislo6.Tag = "X";
			this.chBcislo6.UseVisualStyleBackColor = true;
			this.chBcislo6.CheckedChanged += new System.EventHandler(this.chBcislo6_CheckedChanged);
			componentResourceManager.ApplyResources(this.chBcislo7, "chBcislo7");
			this.chBcislo7.Name = "chBcislo7";
			this.chBcislo7.Tag = "X";
			this.chBcislo7.UseVisualStyleBackColor = true;
			this.chBcislo7.CheckedChanged += new System.EventHandler(this.chBcislo7_CheckedChanged);
			componentResourceManager.ApplyResources(this.chBcislo8, "chBcislo8");
			this.chBcislo8.Name = "chBcislo8";
			this.chBcislo8.Tag = "X";
			this.chBcislo8.UseVisualStyleBackColor = true;
			this.chBcislo8.CheckedChanged += new System.EventHandler(this.aspeCheckBox2_CheckedChanged);
			componentResourceManager.ApplyResources(this.chBrazeniZBV, "chBrazeniZBV");
			this.chBrazeniZBV.Name = "chBrazeniZBV";
			this.chBrazeniZBV.Tag = "X";
			this.chBrazeniZBV.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.chBDAtumSChvaleni, "chBDAtumSChvaleni");
			this.chBDAtumSChvaleni.Name = "chBDAtumSChvaleni";
			this.chBDAtumSChvaleni.Tag = "X";
			this.chBDAtumSChvaleni.UseVisualStyleBackColor = true;
			this.chBDAtumSChvaleni.CheckedChanged += new System.EventHandler(this.chBDAtumSChvaleni_CheckedChanged);
			componentResourceManager.ApplyResources(this.chBJenSChvalene, "chBJenSChvalene");
			this.chBJenSChvalene.Name = "chBJenSChvalene";
			this.chBJenSChvalene.Tag = "X";
			this.chBJenSChvalene.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.chbTridDatumSchvaleni, "chbTridDatumSchvaleni");
			this.chbTridDatumSchvaleni.Name = "chbTridDatumSchvaleni";
			this.chbTridDatumSchvaleni.Tag = "X";
			this.chbTridDatumSchvaleni.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.chBPril11, "chBPril11");
			this.chBPril11.Name = "chBPril11";
			this.chBPril11.Tag = "X";
			this.chBPril11.UseVisualStyleBackColor = true;
			this.chBPril11.CheckedChanged += new System.EventHandler(this.chBcislo2_CheckedChanged);
			base.Controls.Add(this.chBPril11);
			base.Controls.Add(this.chbTridDatumSchvaleni);
			base.Controls.Add(this.chBJenSChvalene);
			base.Controls.Add(this.chBDAtumSChvaleni);
			base.Controls.Add(this.chBrazeniZBV);
			base.Controls.Add(this.chBcislo9);
			base.Controls.Add(this.aspePanel2);
			base.Controls.Add(this.aspePanel1);
			base.Controls.Add(this.chBcislo8);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.chBcislo7);
			base.Controls.Add(this.cislo_sestavy);
			base.Controls.Add(this.chBcislo6);
			base.Controls.Add(this.chBcislo5);
			base.Controls.Add(this.chBcislo4);
			base.Controls.Add(this.chBcislo3);
			base.Controls.Add(this.chBcislo2);
			base.Controls.Add(this.panel1);
			componentResourceManager.ApplyResources(this, "$this");
			base.Name = "ucZBV_dle_SGR_18_2020_TORLADOR";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.asPanelZhotVHl.ResumeLayout(false);
			this.asPanelZhotVHl.PerformLayout();
			this.asPanelZhotovitelvZahlavi.ResumeLayout(false);
			this.asPanelZhotovitelvZahlavi.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.pPoverenaOsoba.ResumeLayout(false);
			this.pPoverenaOsoba.PerformLayout();
			this.asPanel_vyjadr_zmen.ResumeLayout(false);
			this.asPanel_vyjadr_zmen.PerformLayout();
			this.asPanelTisknoutNa.ResumeLayout(false);
			this.asPanelTisknoutNa.PerformLayout();
			this.asPanel_vyj_proc_zmen.ResumeLayout(false);
			this.asPanel_vyj_proc_zmen.PerformLayout();
			this.aspePanel2.ResumeLayout(false);
			this.aspePanel2.PerformLayout();
			this.aspePanel3.ResumeLayout(false);
			this.aspePanel3.PerformLayout();
			this.aspePanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dataGrid1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
