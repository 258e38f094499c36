/*
 * A WinForms parameter panel for a change-order report. The constructor runs MyInit, which reads
 * the Stavba ancestor's JRBU flag, places a shared change-order grid (gridDod) in panel1 and
 * labels the header panels by firm role. It then binds dataGrid1 to the caller's dataset. The
 * attachment checkboxes (chBcislo2 to chBcislo9) enable and disable option panels through their
 * CheckedChanged handlers. PovolTisk and DejParametry each query gridDod again and keep its table
 * in dtVraceny. DejParametry turns the current control states, gridDod's first row and the
 * selected "kod" values into a one-row "Parametry" table.
 */
using System;
using System.Collections;
using System.Data;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;
using AspeSdilene;
using Enums = AspeSdilene.Enums;
using System.Windows.Forms;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
	/// <summary>
	/// Reporty Změnový list dle SOD
	/// </summary>
	public class ucZBV_dle_SGR_18_2016_TORLADOR : System.Windows.Forms.UserControl, IParametrySestavy, IParametrySestavyDod
	{
		#region Nove metody ADDressu k c1FlexGridu
		/// <summary>
		/// Created in MyInit. PovolTisk and DejParametry read row 0 of the table it returns.
		/// </summary>
		private ucObecnyGridDodatky2 gridDod;
		private int x_cislo_sestavy =1;				//Promenna pro cislovani sestavy  !!! Zmena - kazda sestava musi mit tuto promennou nastavenou na cislo sestavy!!
		/// <summary>
		/// Set once in MyInit before gridDod is built, because its value is passed to gridDod's
		/// constructor. DejParametry also writes it as JRBU_Stavba.
		/// </summary>
		private bool PouzivatJRBU = false;
    
		private int FirmaDodavatel = (int)Enums.TYP_FIRMY.FIrmaDodavatel;
		private AspeServer.Interface.IPrvek prvek; 
		/// <summary>
		/// Holds the last table from gridDod.DejParametry. Each call to DejParametry or PovolTisk
		/// overwrites it.
		/// </summary>
		private System.Data.DataTable dtVraceny;
		/// <summary>
		/// The constructor replaces this empty set with the caller's. Its first table must have
		/// "vyber" and "kod" columns for the select buttons and DejParametry.
		/// </summary>
		private System.Data.DataSet dsDodatky = new System.Data.DataSet();

		#endregion

		#region HLAVNÍ
		/// <summary>
		/// cisloSestavy is shown unchanged in the cislo_sestavy label. _ds must contain at least
		/// one table, because Tables[0] is bound to dataGrid1.
		/// </summary>
		public ucZBV_dle_SGR_18_2016_TORLADOR(AspeServer.Interface.IPrvek _prvek, System.Data.DataSet _ds, string cisloSestavy)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// MyInit gets the original node, not the adjusted one. It walks up to the Stavba
			// ancestor on its own.
			MyInit(_prvek);
			Zobrazeni_cisla_Sestavy(cisloSestavy);
			dsDodatky = _ds;
			this.prvek = _prvek;

			// A Rozpocet or Stavba node is kept as is. Any other node is walked up to its Rozpocet
			// ancestor, which VratPrvek then returns.
			if(this.prvek.TypPrvku != Enums.TYP_UZLU.Rozpocet && this.prvek.TypPrvku != Enums.TYP_UZLU.Stavba ) {
				// The loop has no other exit, so a node that is neither Rozpocet nor Stavba must
				// have a Rozpocet ancestor.
				while(this.prvek.TypPrvku != Enums.TYP_UZLU.Rozpocet) {
					this.prvek = this.prvek.Parent;
				}
			}

			// The grid is bound to the same table that the select buttons edit and DejParametry
			// reads, so changes show without a rebind.
			this.dataGrid1.DataSource = dsDodatky.Tables[0];

			// Column 0 and every column other than vyber, znacka and cesta are hidden. Only vyber
			// stays editable.
			this.dataGrid1.Cols[0].Visible = false;

			string[] columnNames = new string[] { "vyber", "znacka", "cesta", "" };
			foreach(C1.Win.C1FlexGrid.Column c in dataGrid1.Cols) 
			{
				// Names are compared exactly, so a column named "Vyber" would not match and would
				// be hidden.
				if(c.Name.ToString() == "vyber"|| c.Name.ToString() == "znacka"|| c.Name.ToString() == "cesta") 
				{
					// Captions and widths are set after DataSource is assigned, so they replace
					// the headers taken from the column names.
					if(c.Name.ToString() == "vyber") {c.Caption = "Vybráno";c.Width = 50;}

					if(c.Name.ToString() == "znacka") {c.Caption = "Značka ZBV";c.AllowEditing=false; c.Width = 120; }
					if(c.Name.ToString() == "cesta") {c.Caption = "Objekt ZBV";c.AllowEditing=false; c.Width = 160; }
					
				}
				else
				{
					c.Visible = false;
				}
			}
			// These start disabled. The chBcislo8/9 handlers enable the change-order list, and the
			// chBcislo3/4/5 handlers enable aspePanel2.
			aspePanel1.Enabled = false;
			aspePanel2.Enabled = false;
		}
	
		
		#endregion

		#region NEZAV_ MEODY
		/// <summary>
		/// Vrati komplet ovladacich prvku pro zarazeni do volitelneho tisku
		/// </summary>
		/// <returns></returns>
		public Control GetOptionalTab() 
		{
			// The header-company panel goes at x=16 and the header panel at x=190. The host's
			// label and combo box move to x=360, with the combo box 17 pixels below the label.
			AspeClient.ZalozkaVolitelne.Volitelne c = new AspeClient.ZalozkaVolitelne.Volitelne();
			c.pridejControl(this.asPanelZhotovitelvZahlavi,new System.Drawing.Point(16,16));
			c.pridejControl(this.asPanelZhotVHl,new System.Drawing.Point(190,16));
			c.label1.Location = new System.Drawing.Point(360,16);
			c.comboBox1.Location = new System.Drawing.Point(360,33);
			
			return c;
		}
		/// <summary>
		/// Both checkboxes always end unchecked. The unchecks raise their CheckedChanged handlers
		/// when the state changes, which recomputes asPanelZhotVHl and aspePanel2. Nastav only
		/// decides whether the user may check them again.
		/// </summary>
		public void FeedbackAppendix2(bool Nastav)
		{
			this.chBcislo2.Enabled = true;
			this.chBcislo4.Enabled = true;

			this.chBcislo2.Checked = false;
			this.chBcislo4.Checked = false;

			this.chBcislo2.Enabled = Nastav;
			this.chBcislo4.Enabled = Nastav;
		}

		/// <summary>
		/// Does nothing, and Nastav is ignored.
		/// </summary>
		public void ZPetnaVazba (bool Nastav)
		{

		}
		#endregion

		#region PRIVATNI METODY
		/// <summary>
		/// zakladni inicializacni metoda pro ovladací prvky reportu, se vstupnim parametrem je pocatečni aktualni prvek v ramci jerarchie rozpočtu
		/// </summary>
		/// <param name="prvek"></param>
		private void MyInit(AspeServer.Interface.IPrvek prvek)
		{
			#region zjisteni zda se jedna o prvek rozpočtu...
        
			// If prvek is itself a Stavba, the loop does not run. Otherwise prvek must have a
			// Stavba ancestor.
			var v = prvek;
			while(v.TypPrvku != Enums.TYP_UZLU.Stavba)
			{
				v = (IPrvek) v.Parent;
			}

			// Only a real bool sets PouzivatJRBU. A null or other value leaves it false. Needs at
			// least one row.
			var v2 = v.VratVlastnosti(new[] {"pouzivat_jrbu"}).Tables[0].Rows[0][0];
			if(v2 is bool) PouzivatJRBU = (bool) v2;
			
			// The roles are swapped for a supplier firm, whose headers name the client
			// (Objednatel) instead of the contractor.
			if(AspeClient.Tools.RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.FIrmaDodavatel)
			{
				// HeaderText is set here, and the panels' Text is set by role further down, so
				// both follow the same firm-type test.
				this.asPanelZhotVHl.HeaderText = "Objednatel v hlavičce";
				this.asPanelZhotovitelvZahlavi.HeaderText = "Objednatel z záhlaví";
			}
			else
			{
				this.asPanelZhotVHl.HeaderText = "Zhotovitel v hlavičce";
				this.asPanelZhotovitelvZahlavi.HeaderText = "Zhotovitel v záhlaví";
			}

			// The chBcislo2..5 boxes still hold designer state here, which is unchecked, so this
			// starts the header panel disabled.
			if(this.chBcislo2.Checked || this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}

			// gridDod receives the original prvek, not the Rozpocet ancestor kept in this.prvek.
			// It must be built after PouzivatJRBU is read.
			this.gridDod = new ucObecnyGridDodatky2(prvek,true,  PouzivatJRBU,this);
			this.checkBox4.Text = StringResource.GetString("strJenZmPOl");
			System.Windows.Forms.Control ucko = this.gridDod;
        
			// Clear() takes the designer-placed header panels out of panel1 so gridDod can fill
			// it. They stay alive as fields, still feed DejParametry, and GetOptionalTab re-hosts
			// them on the optional-print tab.
			panel1.Controls.Clear();
			if(ucko!=null){
				panel1.Controls.Add(ucko);
				ucko.Location = new System.Drawing.Point(0,0);
				ucko.Dock = DockStyle.Fill;
			}

			this.gridDod.Podleselect = false;


			// Starts disabled because chBcislo5 is unchecked in the designer. After this, only the
			// chBcislo7 handler changes panel2.
			this.panel2.Enabled = this.chBcislo5.Checked;
			this.rbJenaktZBV.Text = StringResource.GetString("strAktZBV");
			this.radioButton6.Text = StringResource.GetString("strpredchZBV");

			// Same enable rule as the chBcislo2/3/4/5 handlers. The header-company panel is
			// enabled when attachment 2 is checked, or when 3, 4 or 5 is checked and the firm is
			// not a supplier. Keep all copies identical.
			this.asPanelZhotVHl.Enabled = (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && AspeClient.Tools.RoleFirmy.TypFirmy() != Enums.TYP_FIRMY.FIrmaDodavatel) || this.chBcislo2.Checked);

			if(AspeClient.Tools.RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.FIrmaDodavatel)
			{
				this.asPanelZhotovitelvZahlavi.Text=StringResource.GetString("strZahlaviInv");
				this.asPanelZhotVHl.Text = StringResource.GetString("strFirmaVHlavicce");
			}
			else
			{
				this.asPanelZhotovitelvZahlavi.Text=StringResource.GetString("strZahlaviDod");
				this.asPanelZhotVHl.Text = StringResource.GetString("strZhotovitelVHlavicce");
			}

			#endregion

		}

		#endregion

		#region METODY PRO :IParametrySestavy
		/// <summary>
		/// Returns the node the constructor settled on: the given node if it is a Rozpocet or
		/// Stavba, otherwise its Rozpocet ancestor.
		/// </summary>
		public AspeServer.Interface.IPrvek VratPrvek
		{
			get {return this.prvek;}
		}

		/// <summary>
		/// For example, checkBox1 and checkBox4 checked gives [2, 5].
		/// </summary>
		public ArrayList GetCheckedObjects()
		{
			ArrayList Vracene = new ArrayList();
			// The values are added in this fixed order. The list is empty when no box is checked.
			if(checkBox1.Checked) { Vracene.Add(2); }
			if(checkBox3.Checked) { Vracene.Add(4); }
			if(checkBox4.Checked) { Vracene.Add(5); }

			return Vracene;
		}

		/// <summary>
		/// Calls gridDod.DejParametry, which needs at least one returned row. Attachment flags are
		/// shifted: chBcislo2 feeds Priloha3, chBcislo3 to chBcislo9 feed Priloha5 to Priloha11,
		/// and no column is named Priloha4.
		/// </summary>
		public DataTable DejParametry()
		{
			DataTable table = new DataTable("Parametry");
			table.Columns.Add("Typ_sestavy" ,typeof(int));
			table.Columns.Add("chci_dodatky", typeof(int[]));
			table.Columns.Add("Zmena", typeof(String));
			table.Columns.Add("Zmena_pr", typeof(String));
			table.Columns.Add("Por_cislo", typeof(string));
			table.Columns.Add("Tisk_v_mene", typeof(string));
			table.Columns.Add("Tisk_ceny", typeof(string));
			table.Columns.Add("Jen_zmenene", typeof(string));
			table.Columns.Add("Priloha3", typeof(int));
			table.Columns.Add("Priloha5", typeof(int));
			table.Columns.Add("Priloha6", typeof(int));
			table.Columns.Add("Priloha7", typeof(int));
			table.Columns.Add("Priloha8", typeof(int));
			table.Columns.Add("Priloha9", typeof(int));
			table.Columns.Add("Priloha10", typeof(int));
			table.Columns.Add("akt_dod", typeof(int));
			table.Columns.Add("tisk_akt", typeof(bool));
			table.Columns.Add("tisk_vsechny_zmeny", typeof(bool));
			table.Columns.Add("JRBU_Firma", typeof(bool));
			table.Columns.Add("JRBU_Stavba", typeof(bool));

			table.Columns.Add("zarad_neschvalene", typeof(bool));
			table.Columns.Add("zhotovitel_typ", typeof(int));
			table.Columns.Add("ZhotovitelVZahlavi", typeof(int));
			table.Columns.Add("TiskPOl", typeof(bool));
			table.Columns.Add("Dodatky", typeof(Object));
			table.Columns.Add("Iniciator", typeof(bool));
			
			table.Columns.Add("Par132", typeof(bool));
			table.Columns.Add("Priloha11", typeof(int));
			table.Columns.Add("Typ_firmy", typeof(int));
			table.Columns.Add("DleSOD", typeof(bool));

			// Typ_sestavy, zarad_neschvalene and TiskPOl are never assigned below, so they stay
			// DBNull in the returned row.
			DataRow newRow = table.NewRow();

			// Requires gridDod to return at least one row. Rows[0] is read for both chci_dodatky
			// and akt_dodatek.
			dtVraceny = gridDod.DejParametry();

			newRow["chci_dodatky"] = dtVraceny.Rows[0]["chci_dodatky"];

			// Any role other than supplier is reported as investor.
			if(AspeClient.Tools.RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.FIrmaDodavatel)
			{
				newRow["Typ_firmy"] = (int)Enums.TYP_FIRMY.FIrmaDodavatel;
			}
			else
			{
				newRow["Typ_firmy"] = (int)Enums.TYP_FIRMY.FirmaInvestor;
			}


			newRow["akt_dod"]   = dtVraceny.Rows[0]["akt_dodatek"];
		
			// These flags are stored as the strings "true"/"false", while the later flags are bool
			// or int. Consumers must read each column by its own type.
			newRow["Zmena"] = (this.radioButton1.Checked)?"true":"false";
			newRow["Zmena_pr"] = (this.radioButton3.Checked)?"true":"false";
        
			// checkBox3 also adds 4 to GetCheckedObjects, so Por_cislo and that list agree.
			newRow["Por_cislo"] = (this.checkBox3.Checked)?"true":"false";
        
			newRow["Tisk_v_mene"] = "false";
			// Inverted: a checked checkBox1 writes "false".
			newRow["Tisk_ceny"] = (this.checkBox1.Checked)?"false":"true";
			newRow["Jen_zmenene"] = (this.checkBox4.Checked)?"true":"false";

			newRow["Priloha3"] = this.chBcislo2.Checked;
			newRow["Priloha5"] = this.chBcislo3.Checked;
			newRow["Priloha6"] = this.chBcislo4.Checked;
			newRow["Priloha7"] = this.chBcislo5.Checked;

			newRow["Priloha8"] = this.chBcislo6.Checked;
			newRow["Priloha9"] = this.chBcislo7.Checked;
			newRow["Priloha10"] = this.chBcislo8.Checked;
			newRow["Priloha11"] = this.chBcislo9.Checked;
			// rbJenaktZBV is checked in the designer. Selecting radioButton6 makes this false.
			newRow["tisk_akt"] = this.rbJenaktZBV.Checked;

			ArrayList al = new ArrayList();
			// Example: rows (kod 7, vyber true) and (kod 9, vyber false) give Dodatky = [7]. The
			// list follows the table's row order.
			foreach(DataRow dr in dsDodatky.Tables[0].Rows)
			{
				// Convert.ToBoolean needs a convertible value in "vyber". The unboxing cast needs
				// "kod" to be a boxed Int32. With nothing selected the stored list is empty.
				if(Convert.ToBoolean(dr["vyber"])) al.Add((int)dr["kod"]);
			}

			newRow["Dodatky"] = al;
			newRow["tisk_vsechny_zmeny"] = this.checkBox5.Checked;
       		// The firm-level flag comes from the shared module, and the Stavba flag was read in
       		// MyInit. The two are independent.
       		newRow["JRBU_Firma"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU;
			newRow["JRBU_Stavba"] = PouzivatJRBU;

			// A disabled header panel always yields Netiskne, whatever radio is selected. The
			// radios share one panel, so at most one branch applies, and rBZKoreneH is checked by
			// default.
			if(!this.asPanelZhotVHl.Enabled) newRow["zhotovitel_typ"] = (int)Enums.Zhotovitel.Netiskne; //netiskne se
			else
			{
				if(this.rBZeStavbyH.Checked) newRow["zhotovitel_typ"] = (int)Enums.Zhotovitel.ZeStavby;
				if(this.rbNetiknoutH.Checked) newRow["zhotovitel_typ"] = (int)Enums.Zhotovitel.Netiskne;
				if(this.rBZKoreneH.Checked) newRow["zhotovitel_typ"] = (int)Enums.Zhotovitel.Korenovy;   //koreny rozpoctu
			}

			// Unlike the header setting, this is taken whatever the panel's enabled state.
			if(this.rbNetiknoutZ.Checked) newRow["ZhotovitelVZahlavi"] = (int)Enums.Zhotovitel.Netiskne;
			if(this.rBZKoreneZ.Checked) newRow["ZhotovitelVZahlavi"] = (int)Enums.Zhotovitel.Korenovy;   //koreny rozpoctu
			if(this.rBZeStavbyZ.Checked) newRow["ZhotovitelVZahlavi"] = (int)Enums.Zhotovitel.ZeStavby;
			
			// rbZhotovitel is checked by default. Choosing rbObjednatel writes false.
			newRow["Iniciator"] = this.rbZhotovitel.Checked;
			newRow["Par132"] = this.chBZmena132.Checked;

			newRow["DleSOD"] = this.aChBDleSOD.Checked;

			// The table always has exactly one row.
			table.Rows.Add(newRow);
			return table;
		}

		/// <summary>
		/// Example: with only chBcislo2 checked and akt_dodatek 0, the message is shown and false
		/// is returned. With chBcislo8 and chBcislo9 both checked, true is returned without
		/// querying gridDod.
		/// </summary>
		public bool PovolTisk()
		{
			if (this.chBcislo2.Checked || this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked || this.chBcislo6.Checked || this.chBcislo7.Checked || this.chBcislo8.Checked||this.chBcislo9.Checked)
			{
				// With attachments 8 and 9 both checked, printing is allowed without requiring a
				// current change order.
				if(this.chBcislo8.Checked && this.chBcislo9.Checked) return true;
				// As a side effect, dtVraceny is refreshed here.
				dtVraceny = gridDod.DejParametry();
				// Requires at least one row from gridDod. When nothing is checked, false is
				// returned without a message.
				if (Convert.ToInt32(dtVraceny.Rows[0]["akt_dodatek"]) != 0)
				{
					return true;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Aktuální objekt neobsahuje žádné ZBV", "Aspe", System.Windows.Forms.MessageBoxButtons.OK);
					return false;
				}
			}
			return false;
		}

		public string TextChyby
		{
			get
			{
				// This is a resource key, in the same form as those passed to
				// StringResource.GetString, not display text.
				return "strNejsouParametry";
			}
		}

		#endregion

		/// <summary>
		/// Vypise cislo sestavy jako nadpis na zaklade zadaneho cisla sestavy
		/// </summary>
		/// <param name="cislo"></param>
		private void Zobrazeni_cisla_Sestavy(string cislo)
		{
			// The text is shown as given, with no formatting.
			this.cislo_sestavy.Text = cislo;
		}
    
		#region EVENTY A OSTATNI METODY
		#region Clean Up

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );

		}
		#endregion

		#region Component Designer generated code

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
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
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
		public System.Windows.Forms.Button button3;
		private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
		public System.Windows.Forms.Button button2;
		public System.Windows.Forms.Button button1;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel2;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbObjednatel;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZhotovitel;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZmena132;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo9;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox aChBDleSOD;
		#endregion
		
		/// <summary>
		/// Wires CheckedChanged handlers for chBcislo2 to chBcislo5, chBcislo7, chBcislo8,
		/// chBcislo9 and aChBDleSOD. chBcislo6 has no handler, so it only feeds Priloha8. Defaults:
		/// rBZKoreneH, rBZKoreneZ, radioButton1, radioButton3, rbJenaktZBV, rbZhotovitel and
		/// chBZmena132 start checked.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZBV_dle_SGR_18_2016_TORLADOR));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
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
            this.panel1.SuspendLayout();
            this.asPanelZhotVHl.SuspendLayout();
            this.asPanelZhotovitelvZahlavi.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.asPanel_vyjadr_zmen.SuspendLayout();
            this.asPanelTisknoutNa.SuspendLayout();
            this.asPanel_vyj_proc_zmen.SuspendLayout();
            this.aspePanel2.SuspendLayout();
            this.aspePanel3.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.BackColor = System.Drawing.Color.Transparent;
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.asPanelZhotVHl);
            this.panel1.Controls.Add(this.asPanelZhotovitelvZahlavi);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Name = "panel1";
            // 
            // asPanelZhotVHl
            // 
            this.asPanelZhotVHl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVHl.Controls.Add(this.rbNetiknoutH);
            this.asPanelZhotVHl.Controls.Add(this.rBZeStavbyH);
            this.asPanelZhotVHl.Controls.Add(this.rBZKoreneH);
            resources.ApplyResources(this.asPanelZhotVHl, "asPanelZhotVHl");
            this.asPanelZhotVHl.HeaderHeight = 24;
            this.asPanelZhotVHl.HomeLocation = new System.Drawing.Point(147, 21);
            this.asPanelZhotVHl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZhotVHl.Name = "asPanelZhotVHl";
            // 
            // rbNetiknoutH
            // 
            resources.ApplyResources(this.rbNetiknoutH, "rbNetiknoutH");
            this.rbNetiknoutH.Name = "rbNetiknoutH";
            this.rbNetiknoutH.TabStop = true;
            this.rbNetiknoutH.UseVisualStyleBackColor = true;
            // 
            // rBZeStavbyH
            // 
            resources.ApplyResources(this.rBZeStavbyH, "rBZeStavbyH");
            this.rBZeStavbyH.Name = "rBZeStavbyH";
            // 
            // rBZKoreneH
            // 
            resources.ApplyResources(this.rBZKoreneH, "rBZKoreneH");
            this.rBZKoreneH.Checked = true;
            this.rBZKoreneH.Name = "rBZKoreneH";
            this.rBZKoreneH.TabStop = true;
            // 
            // asPanelZhotovitelvZahlavi
            // 
            this.asPanelZhotovitelvZahlavi.BackColor = System.Drawing.Color.White;
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rbNetiknoutZ);
            resources.ApplyResources(this.asPanelZhotovitelvZahlavi, "asPanelZhotovitelvZahlavi");
            this.asPanelZhotovitelvZahlavi.HeaderHeight = 24;
            this.asPanelZhotovitelvZahlavi.HomeLocation = new System.Drawing.Point(359, 21);
            this.asPanelZhotovitelvZahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZhotovitelvZahlavi.Name = "asPanelZhotovitelvZahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            // 
            // rBZKoreneZ
            // 
            resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Checked = true;
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Maroon;
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Name = "panel2";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.aChBDleSOD);
            this.groupBox3.Controls.Add(this.asPanel_vyjadr_zmen);
            this.groupBox3.Controls.Add(this.checkBox4);
            this.groupBox3.Controls.Add(this.checkBox5);
            this.groupBox3.Controls.Add(this.checkBox3);
            this.groupBox3.Controls.Add(this.asPanelTisknoutNa);
            this.groupBox3.Controls.Add(this.asPanel_vyj_proc_zmen);
            this.groupBox3.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.HeaderHeight = 24;
            this.groupBox3.HomeLocation = new System.Drawing.Point(0, 0);
            this.groupBox3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox3.Name = "groupBox3";
            // 
            // aChBDleSOD
            // 
            resources.ApplyResources(this.aChBDleSOD, "aChBDleSOD");
            this.aChBDleSOD.Name = "aChBDleSOD";
            this.aChBDleSOD.CheckedChanged += new System.EventHandler(this.aChBDleSOD_CheckedChanged);
            // 
            // asPanel_vyjadr_zmen
            // 
            this.asPanel_vyjadr_zmen.BackColor = System.Drawing.Color.White;
            this.asPanel_vyjadr_zmen.Controls.Add(this.radioButton2);
            this.asPanel_vyjadr_zmen.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.asPanel_vyjadr_zmen, "asPanel_vyjadr_zmen");
            this.asPanel_vyjadr_zmen.HeaderHeight = 24;
            this.asPanel_vyjadr_zmen.HomeLocation = new System.Drawing.Point(12, 31);
            this.asPanel_vyjadr_zmen.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_vyjadr_zmen.Name = "asPanel_vyjadr_zmen";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            // 
            // asPanelTisknoutNa
            // 
            this.asPanelTisknoutNa.BackColor = System.Drawing.Color.White;
            this.asPanelTisknoutNa.Controls.Add(this.radioButton6);
            this.asPanelTisknoutNa.Controls.Add(this.rbJenaktZBV);
            resources.ApplyResources(this.asPanelTisknoutNa, "asPanelTisknoutNa");
            this.asPanelTisknoutNa.HeaderHeight = 24;
            this.asPanelTisknoutNa.HomeLocation = new System.Drawing.Point(12, 117);
            this.asPanelTisknoutNa.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTisknoutNa.Name = "asPanelTisknoutNa";
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            // 
            // rbJenaktZBV
            // 
            resources.ApplyResources(this.rbJenaktZBV, "rbJenaktZBV");
            this.rbJenaktZBV.Checked = true;
            this.rbJenaktZBV.Name = "rbJenaktZBV";
            this.rbJenaktZBV.TabStop = true;
            // 
            // asPanel_vyj_proc_zmen
            // 
            this.asPanel_vyj_proc_zmen.BackColor = System.Drawing.Color.White;
            this.asPanel_vyj_proc_zmen.Controls.Add(this.radioButton3);
            this.asPanel_vyj_proc_zmen.Controls.Add(this.radioButton4);
            resources.ApplyResources(this.asPanel_vyj_proc_zmen, "asPanel_vyj_proc_zmen");
            this.asPanel_vyj_proc_zmen.HeaderHeight = 24;
            this.asPanel_vyj_proc_zmen.HomeLocation = new System.Drawing.Point(164, 31);
            this.asPanel_vyj_proc_zmen.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_vyj_proc_zmen.Name = "asPanel_vyj_proc_zmen";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // chBcislo9
            // 
            resources.ApplyResources(this.chBcislo9, "chBcislo9");
            this.chBcislo9.Name = "chBcislo9";
            this.chBcislo9.Tag = "X";
            this.chBcislo9.UseVisualStyleBackColor = true;
            this.chBcislo9.CheckedChanged += new System.EventHandler(this.aspeCheckBox1_CheckedChanged);
            // 
            // aspePanel2
            // 
            resources.ApplyResources(this.aspePanel2, "aspePanel2");
            this.aspePanel2.BackColor = System.Drawing.Color.White;
            this.aspePanel2.Controls.Add(this.aspePanel3);
            this.aspePanel2.Controls.Add(this.chBZmena132);
            this.aspePanel2.HeaderHeight = 24;
            this.aspePanel2.HomeLocation = new System.Drawing.Point(362, 384);
            this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel2.Name = "aspePanel2";
            // 
            // aspePanel3
            // 
            this.aspePanel3.BackColor = System.Drawing.Color.White;
            this.aspePanel3.Controls.Add(this.rbObjednatel);
            this.aspePanel3.Controls.Add(this.rbZhotovitel);
            resources.ApplyResources(this.aspePanel3, "aspePanel3");
            this.aspePanel3.HeaderHeight = 24;
            this.aspePanel3.HomeLocation = new System.Drawing.Point(9, 65);
            this.aspePanel3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel3.Name = "aspePanel3";
            // 
            // rbObjednatel
            // 
            resources.ApplyResources(this.rbObjednatel, "rbObjednatel");
            this.rbObjednatel.Name = "rbObjednatel";
            // 
            // rbZhotovitel
            // 
            resources.ApplyResources(this.rbZhotovitel, "rbZhotovitel");
            this.rbZhotovitel.Checked = true;
            this.rbZhotovitel.Name = "rbZhotovitel";
            this.rbZhotovitel.TabStop = true;
            // 
            // chBZmena132
            // 
            resources.ApplyResources(this.chBZmena132, "chBZmena132");
            this.chBZmena132.Checked = true;
            this.chBZmena132.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBZmena132.Name = "chBZmena132";
            this.chBZmena132.Tag = "X";
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.button3);
            this.aspePanel1.Controls.Add(this.dataGrid1);
            this.aspePanel1.Controls.Add(this.button2);
            this.aspePanel1.Controls.Add(this.button1);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 384);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // dataGrid1
            // 
            resources.ApplyResources(this.dataGrid1, "dataGrid1");
            this.dataGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.dataGrid1.ExtendLastCol = true;
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dataGrid1.Styles"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chBcislo5
            // 
            resources.ApplyResources(this.chBcislo5, "chBcislo5");
            this.chBcislo5.Name = "chBcislo5";
            this.chBcislo5.Tag = "X";
            this.chBcislo5.CheckedChanged += new System.EventHandler(this.chBcislo5_CheckedChanged);
            // 
            // chBcislo4
            // 
            resources.ApplyResources(this.chBcislo4, "chBcislo4");
            this.chBcislo4.Name = "chBcislo4";
            this.chBcislo4.Tag = "X";
            this.chBcislo4.CheckedChanged += new System.EventHandler(this.chBcislo4_CheckedChanged);
            // 
            // chBcislo3
            // 
            resources.ApplyResources(this.chBcislo3, "chBcislo3");
            this.chBcislo3.Name = "chBcislo3";
            this.chBcislo3.Tag = "X";
            this.chBcislo3.CheckedChanged += new System.EventHandler(this.chBcislo3_CheckedChanged);
            // 
            // chBcislo2
            // 
            resources.ApplyResources(this.chBcislo2, "chBcislo2");
            this.chBcislo2.Name = "chBcislo2";
            this.chBcislo2.Tag = "X";
            this.chBcislo2.CheckedChanged += new System.EventHandler(this.chBcislo2_CheckedChanged);
            // 
            // chBcislo6
            // 
            resources.ApplyResources(this.chBcislo6, "chBcislo6");
            this.chBcislo6.Name = "chBcislo6";
            this.chBcislo6.Tag = "X";
            this.chBcislo6.UseVisualStyleBackColor = true;
            // 
            // chBcislo7
            // 
            resources.ApplyResources(this.chBcislo7, "chBcislo7");
            this.chBcislo7.Name = "chBcislo7";
            this.chBcislo7.Tag = "X";
            this.chBcislo7.UseVisualStyleBackColor = true;
            this.chBcislo7.CheckedChanged += new System.EventHandler(this.chBcislo7_CheckedChanged);
            // 
            // chBcislo8
            // 
            resources.ApplyResources(this.chBcislo8, "chBcislo8");
            this.chBcislo8.Name = "chBcislo8";
            this.chBcislo8.Tag = "X";
            this.chBcislo8.UseVisualStyleBackColor = true;
            this.chBcislo8.CheckedChanged += new System.EventHandler(this.aspeCheckBox2_CheckedChanged);
            // 
            // ucZBV_dle_SGR_18_2016_TORLADOR
            // 
            this.Controls.Add(this.chBcislo9);
            this.Controls.Add(this.aspePanel2);
            this.Controls.Add(this.aspePanel1);
            this.Controls.Add(this.chBcislo8);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.chBcislo7);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chBcislo6);
            this.Controls.Add(this.chBcislo5);
            this.Controls.Add(this.chBcislo4);
            this.Controls.Add(this.chBcislo3);
            this.Controls.Add(this.chBcislo2);
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "ucZBV_dle_SGR_18_2016_TORLADOR";
            this.panel1.ResumeLayout(false);
            this.asPanelZhotVHl.ResumeLayout(false);
            this.asPanelZhotVHl.PerformLayout();
            this.asPanelZhotovitelvZahlavi.ResumeLayout(false);
            this.asPanelZhotovitelvZahlavi.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Example: for a supplier firm with only chBcislo3 checked, aspePanel2 is enabled and
		/// asPanelZhotVHl is disabled.
		/// </summary>
		private void chBcislo5_CheckedChanged(object sender, System.EventArgs e) 
		{
			// aspePanel2 (chBZmena132 and the initiator radios) follows attachments 3, 4 and 5.
			this.aspePanel2.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked);

			if (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && 
				AspeClient.Tools.RoleFirmy.TypFirmy() != Enums.TYP_FIRMY.FIrmaDodavatel) || this.chBcislo2.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
		}

		/// <summary>
		/// Attachment 2 does not control aspePanel2, so only the header panel is recomputed here.
		/// </summary>
		private void chBcislo2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && 
				AspeClient.Tools.RoleFirmy.TypFirmy() != Enums.TYP_FIRMY.FIrmaDodavatel) || this.chBcislo2.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
		}

		private void chBcislo3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspePanel2.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked);

			if (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && 
                AspeClient.Tools.RoleFirmy.TypFirmy() != Enums.TYP_FIRMY.FIrmaDodavatel) || this.chBcislo2.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
		}

		private void chBNeschvalZmeny_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Handler for chBcislo8. aspeCheckBox1_CheckedChanged uses the same rule for chBcislo9.
		/// </summary>
		private void aspeCheckBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// The change-order list and its select buttons are usable only while attachment 8 or 9
			// is checked.
			this.aspePanel1.Enabled = (this.chBcislo8.Checked || this.chBcislo9.Checked);
		}

		/// <summary>
		/// Writes go to the bound table, so dataGrid1 shows the change and the next DejParametry
		/// collects every kod.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			foreach (DataRow dr in dsDodatky.Tables[0].Rows)
			{
				dr["vyber"]=true;	
			}
		}

		/// <summary>
		/// After this, DejParametry stores an empty Dodatky list.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			foreach (DataRow dr in dsDodatky.Tables[0].Rows)
			{
				dr["vyber"]=false;	
			}
		}

		/// <summary>
		/// Each "vyber" must convert to bool, as in DejParametry.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			foreach (DataRow dr in dsDodatky.Tables[0].Rows)
			{
				// This inverts every row, not only the visible ones.
				dr["vyber"]=!Convert.ToBoolean(dr["vyber"]);	
			}
		}

		/// <summary>
		/// Uses the same rules as the chBcislo3 and chBcislo5 handlers.
		/// </summary>
		private void chBcislo4_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspePanel2.Enabled = (this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked );

			if (((this.chBcislo3.Checked || this.chBcislo4.Checked || this.chBcislo5.Checked) && 
				AspeClient.Tools.RoleFirmy.TypFirmy() != Enums.TYP_FIRMY.FIrmaDodavatel) || this.chBcislo2.Checked)
			{
				this.asPanelZhotVHl.Enabled = true;
			}
			else
			{
				this.asPanelZhotVHl.Enabled = false;
			}
		}

	
		/// <summary>
		/// Handler for chBcislo9, sharing the rule with chBcislo8's handler.
		/// </summary>
		private void aspeCheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspePanel1.Enabled = (this.chBcislo8.Checked || this.chBcislo9.Checked);
		}

		/// <summary>
		/// panel1 holds gridDod after MyInit, so checking aChBDleSOD also locks the change-order
		/// picker inside it.
		/// </summary>
		private void aChBDleSOD_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking aChBDleSOD locks the change-expression, print-scope and header-host panels.
			// Their last values still go into DejParametry.
			panel1.Enabled = asPanelTisknoutNa.Enabled = 
				asPanel_vyjadr_zmen.Enabled= asPanel_vyj_proc_zmen.Enabled= 
				!this.aChBDleSOD.Checked;
            
			// aChBDleSOD sits in groupBox3, so the user can toggle it only while chBcislo7 keeps
			// that group enabled.
			checkBox4.Enabled=checkBox5.Enabled=!this.aChBDleSOD.Checked;

		}

		/// <summary>
		/// chBcislo7 controls the whole options block. panel2 starts disabled, so the block stays
		/// locked until attachment 8 (chBcislo7) is checked.
		/// </summary>
		private void chBcislo7_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chBcislo7.Checked)
			{
				asPanel_vyjadr_zmen.Enabled = true;
				asPanel_vyj_proc_zmen.Enabled = true;
				this.panel2.Enabled = true;
				this.groupBox3.Enabled = true;
				// This runs after the forced enables so that a checked aChBDleSOD disables its
				// panels again. Reversing the order would leave them editable. The handler ignores
				// its arguments, so passing nulls is fine.
				aChBDleSOD_CheckedChanged(null,null);
			}
			else
			{
				// panel1, checkBox4 and checkBox5 are not touched here, so they keep the state
				// last set by aChBDleSOD.
				asPanel_vyjadr_zmen.Enabled = false;
				asPanel_vyj_proc_zmen.Enabled = false;
				this.panel2.Enabled = false;
				this.groupBox3.Enabled = false;
			}
		}
	}
}
