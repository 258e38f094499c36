/*
 * A WinForms panel that collects print settings for a report: the report kind, the sort order, the
 * header option, a currency check box, and, for the first kind, objects checked in a tree. The
 * constructor builds the controls. Outside the designer, MyInit then sets the header caption from
 * the company role and loads the tree from the variant found by walking up from prvek. PovolTisk
 * stores the checked tree objects in alObjekty, which NaplnTabulku reuses. DejParametry packs
 * every choice into a one-row table named "Parametry".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeSdilene.Enums;

using AspeServer.Interface;

using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.ZalozkaVolitelne;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;

using AspeClient.zalozkaParametry.obecne;

namespace AspeClient.zalozkaParametry.Modul_06_Cerpani
{
	/// <b>Třída: <c>ucHistorie_cerpani</c></b>
	/// <summary>
	/// Třída uživatelského rozhraní pro volbu parametrů.
	/// </summary>
	public class ucHistorie_cerpani : AspeBaseControl, IParametrySestavy
	{
		private IPrvek prvek;

		/// <summary>
		/// Filled by PovolTisk; NaplnTabulku reads the tree again only when this is null or empty.
		/// </summary>
		private System.Collections.ArrayList alObjekty = new System.Collections.ArrayList();

		/// <summary>
		/// Tag of the last checked report-kind button, 0 or 1.
		/// </summary>
		private int x_cislo_sestavy;
		/// <summary>
		/// Tag plus one of the last checked report-kind button, so 1 or 2.
		/// </summary>
		private int typTisku;

		private System.ComponentModel.IContainer components;
		private Label cislo_sestavy;
		private AspePanel asPanelTypSestavy;
		private AspeRadioButton radioButton2;
		private AspeRadioButton radioButton1;
		private AspePanel asPanelTridPolPod;
		private AspeRadioButton rB_TriditDlePoradCisla;
		private AspeRadioButton rB_TriditDleZnacky;
		private AspeCheckBox chBMena;
		private AspePanel asPanel_Zhotovitel_v_zahlavi;
		private AspeRadioButton rBZeStavbyZ;
		private AspeRadioButton rBZKoreneZ;
		private AspeRadioButton rbNetiknoutZ;
		private zalozkaParametry.obecne.ucStromObjektuNew ucStromObjektu1;
		/// <summary>
		/// konstructor
		/// </summary>
		/// <param name="_prvek">předáno parametrem</param>
		public ucHistorie_cerpani(IPrvek _prvek)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			prvek = _prvek;
			// GetService returns a designer host only at design time; MyInit needs a real prvek
			// and string resources, so it runs only at run time.
			if(GetService(typeof(IDesignerHost)) == null)
			{
				MyInit(prvek);
			}
			// radioButton1 is checked in InitializeComponent before its CheckedChanged handler is
			// attached, so the handler never ran for the starting state; this line applies that
			// state to the tree.
			ucStromObjektu1.Enabled = radioButton1.Checked;
		}

		#region IParametrySestavy Members

		public Control GetOptionalTab()
		{
			// The points are positions on the returned tab; the tab's own label and combo box move
			// to x=400, right of the controls placed at x=16 and x=208.
			Volitelne volControl = new Volitelne();
			volControl.pridejControl(asPanelTridPolPod, new Point(16,16));
			volControl.pridejControl(asPanel_Zhotovitel_v_zahlavi, new Point(208,16));
			volControl.pridejControl(chBMena, new Point(28,131));
			volControl.label1.Location = new Point(400,16);
			volControl.comboBox1.Location = new Point(400,33);
			return volControl;

		}

		public IPrvek VratPrvek
		{
			get
			{
				return prvek;
			}
		}

		public string TextChyby
		{
			get
			{
				return "strNejsouParametry";
			}
		}

		public bool PovolTisk()
		{
			// True for the second kind, or for the first kind with at least one checked object;
			// for example, the first kind with nothing checked gives false.
			alObjekty = ucStromObjektu1.GetCheckedObjects();
			return (alObjekty.Count > 0 && radioButton1.Checked) || radioButton1.Checked == false;
		}

		public DataTable DejParametry()
		{
			return NaplnTabulku();
		}

		#endregion

		private void MyInit(IPrvek prvek)
		{
			radioButton1.Tag = 0;
			radioButton2.Tag = 1;
			if(RoleFirmy.TypFirmy() == TYP_FIRMY.Investor)
			{
				asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv");
			}
			else
			{
				asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");
			}

			IPrvek kodvar = prvek;
			// Climbs to the nearest Projekt ancestor, or to the root if there is none; the cast
			// below needs that node to be an IVarianta.
			while (kodvar.Parent != null && kodvar.TypPrvku != TYP_UZLU.Projekt)
			{
				kodvar = kodvar.Parent;
			}

			// A project node loads the tree by variant code only; any other node is cast to IEtapa
			// and passed as well.
			if (prvek.TypPrvku == TYP_UZLU.Projekt)
				ucStromObjektu1.MyInit(((IVarianta)(kodvar as IVarianta)).KodVety);
			else 
				ucStromObjektu1.MyInit(((IVarianta)(kodvar as IVarianta)).KodVety, (IEtapa)prvek);

		}

		private DataTable NaplnTabulku()
		{
			// == Typ_sestavy
			// .0 - neuvedeno
			// .1 - KSO
			// .2 - CZKAi
			// ==Jazyk
			// .0 - CZ
			// .1 - EN
			// ==V_mene
			// .false
			// .true
			// == Trideni
			// .0 - dle značky
			// .1 - dle pořad. čísla
			// == ZhotovitelVZahlavi
			// .0 - neuvedeno
			// .1 - z kořene stromu
			// .2 - ze stavby
			// == ZvoleneObjekty
			//    int array se Kódy vybraných objektů



			DataTable dtNastaveniParametruTisku = new DataTable("Parametry");
			dtNastaveniParametruTisku.Columns.Add("Typ_sestavy", typeof(int));
			dtNastaveniParametruTisku.Columns.Add("Jazyk", typeof(int));
			dtNastaveniParametruTisku.Columns.Add("V_mene", typeof(bool));
			dtNastaveniParametruTisku.Columns.Add("Trideni", typeof(int));
			dtNastaveniParametruTisku.Columns.Add("ZhotovitelVZahlavi", typeof(int));
			dtNastaveniParametruTisku.Columns.Add("ZvoleneObjekty", typeof(object));

			//ziskani vlastnosti RadioButton a ulozeni do Tabulky

			DataRow row = dtNastaveniParametruTisku.NewRow();

			// Stays 0 only if neither report-kind button is checked.
			row["Typ_sestavy"] = 0;
			if(radioButton1.Checked)
			{
				row["Typ_sestavy"] = 1;
			}
			if(radioButton2.Checked)
			{
				row["Typ_sestavy"] = 2;
			}
			row["Jazyk"] = 0;

			row["V_mene"] = chBMena.Checked;

			// Trideni and ZhotovitelVZahlavi are written only for a checked button; if none is
			// checked, the cell stays DBNull.
			if(rB_TriditDleZnacky.Checked)
			{
				row["Trideni"] = 0;
			}
			if(rB_TriditDlePoradCisla.Checked)
			{
				row["Trideni"] = 1;
			}

			if(rbNetiknoutZ.Checked)
			{
				row["ZhotovitelVZahlavi"] = 0;
			}
			if(rBZKoreneZ.Checked)
			{
				row["ZhotovitelVZahlavi"] = 1;
			}
			if(rBZeStavbyZ.Checked)
			{
				row["ZhotovitelVZahlavi"] = 2;
			}

			// Only the first kind stores codes; for the second kind, ZvoleneObjekty stays DBNull.
			// For example, checked nodes with Kod 5 and 9 give int[] {5, 9}.
			if (radioButton1.Checked == true)
			{
				if(alObjekty == null || alObjekty.Count <= 0)
					alObjekty = ucStromObjektu1.GetCheckedObjects();
				int[] v_kody = new int[alObjekty.Count];
				int i = 0;
				// foreach casts each item to NODEETAPA.
				foreach(NODEETAPA uzel in alObjekty)
				{
					v_kody[i] = uzel.Kod;
					i++;
				}
				row["ZvoleneObjekty"] = v_kody;
			}

			dtNastaveniParametruTisku.Rows.Add(row);
			return dtNastaveniParametruTisku;
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Switching the selection raises CheckedChanged on both buttons; only the newly
			// checked one acts.
			if((sender as RadioButton).Checked)
			{
				typTisku = (int)(sender as RadioButton).Tag+1;
				// Disabled first; Tags 0 and 1 both enable it again, so it stays disabled only for
				// any other Tag.
				chBMena.Enabled = false;
				x_cislo_sestavy = (int)(sender as RadioButton).Tag; // Druh sestavy 0==KSO 1==CZKAI
				switch(x_cislo_sestavy)
				{
					case 0:
					{
						chBMena.Enabled = true;
						ucStromObjektu1.Enabled = true;
						Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
						break;
					}
					case 1:
					{
						chBMena.Enabled = true;
						ucStromObjektu1.Enabled = false;
						Zobrazeni_cisla_Sestavy(x_cislo_sestavy);
						break;
					}
				}
			}
		}

		private void Zobrazeni_cisla_Sestavy(int cislo)
		{
			cislo++;
			// Shows "6.3." plus Tag+1: Tag 0 gives "6.3.1", Tag 1 gives "6.3.2", matching
			// typTisku.
			cislo_sestavy.Text = "6.3." + cislo.ToString();
		}

		#region Windows Form Designer generated code

		/// <b>Metoda (Windows Form Designer Support):</b>
		/// <summary>
		/// vyčištění použitých počítačových zdrojů
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <b>Metoda (Windows Form Designer Support):</b>
		/// <summary>
		/// Metoda pro Windows Form Designer support - nemodifikovat !
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucHistorie_cerpani));
			cislo_sestavy = new Label();
			asPanelTypSestavy = new AspePanel();
			radioButton2 = new AspeRadioButton();
			radioButton1 = new AspeRadioButton();
			asPanelTridPolPod = new AspePanel();
			rB_TriditDlePoradCisla = new AspeRadioButton();
			rB_TriditDleZnacky = new AspeRadioButton();
			chBMena = new AspeCheckBox();
			asPanel_Zhotovitel_v_zahlavi = new AspePanel();
			rBZeStavbyZ = new AspeRadioButton();
			rBZKoreneZ = new AspeRadioButton();
			rbNetiknoutZ = new AspeRadioButton();
			ucStromObjektu1 = new zalozkaParametry.obecne.ucStromObjektuNew();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			asPanelTypSestavy.SuspendLayout();
			asPanelTridPolPod.SuspendLayout();
			asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
			this.SuspendLayout();
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cislo_sestavy.Name = "cislo_sestavy";
			this.helpProvider.SetShowHelp(this.cislo_sestavy, ((bool)(resources.GetObject("cislo_sestavy.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cislo_sestavy, resources.GetString("cislo_sestavy.ToolTipTitle"));
			// 
			// asPanelTypSestavy
			// 
			this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
			this.asPanelTypSestavy.Controls.Add(this.radioButton2);
			this.asPanelTypSestavy.Controls.Add(this.radioButton1);
			resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
			this.asPanelTypSestavy.HeaderHeight = 24;
			this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(16, 16);
			this.asPanelTypSestavy.HotTrackStyle = HotTrackStyle.BackColorTrack;
			this.asPanelTypSestavy.Name = "asPanelTypSestavy";
			this.helpProvider.SetShowHelp(this.asPanelTypSestavy, ((bool)(resources.GetObject("asPanelTypSestavy.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelTypSestavy, resources.GetString("asPanelTypSestavy.ToolTipTitle"));
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Checked = true;
			this.radioButton1.Name = "radioButton1";
			this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
			this.radioButton1.TabStop = true;
			this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// asPanelTridPolPod
			// 
			this.asPanelTridPolPod.BackColor = System.Drawing.Color.White;
			this.asPanelTridPolPod.Controls.Add(this.rB_TriditDlePoradCisla);
			this.asPanelTridPolPod.Controls.Add(this.rB_TriditDleZnacky);
			resources.ApplyResources(this.asPanelTridPolPod, "asPanelTridPolPod");
			this.asPanelTridPolPod.HeaderHeight = 24;
			this.asPanelTridPolPod.HomeLocation = new System.Drawing.Point(540, 82);
			this.asPanelTridPolPod.HotTrackStyle = HotTrackStyle.BackColorTrack;
			this.asPanelTridPolPod.Name = "asPanelTridPolPod";
			this.helpProvider.SetShowHelp(this.asPanelTridPolPod, ((bool)(resources.GetObject("asPanelTridPolPod.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelTridPolPod, resources.GetString("asPanelTridPolPod.ToolTipTitle"));
			// 
			// rB_TriditDlePoradCisla
			// 
			resources.ApplyResources(this.rB_TriditDlePoradCisla, "rB_TriditDlePoradCisla");
			this.rB_TriditDlePoradCisla.Name = "rB_TriditDlePoradCisla";
			this.helpProvider.SetShowHelp(this.rB_TriditDlePoradCisla, ((bool)(resources.GetObject("rB_TriditDlePoradCisla.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rB_TriditDlePoradCisla, resources.GetString("rB_TriditDlePoradCisla.ToolTipTitle"));
			// 
			// rB_TriditDleZnacky
			// 
			resources.ApplyResources(this.rB_TriditDleZnacky, "rB_TriditDleZnacky");
			this.rB_TriditDleZnacky.Checked = true;
			this.rB_TriditDleZnacky.Name = "rB_TriditDleZnacky";
			this.helpProvider.SetShowHelp(this.rB_TriditDleZnacky, ((bool)(resources.GetObject("rB_TriditDleZnacky.ShowHelp"))));
			this.rB_TriditDleZnacky.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rB_TriditDleZnacky, resources.GetString("rB_TriditDleZnacky.ToolTipTitle"));
			// 
			// chBMena
			// 
			resources.ApplyResources(this.chBMena, "chBMena");
			this.chBMena.Checked = true;
			this.chBMena.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBMena.Name = "chBMena";
			this.helpProvider.SetShowHelp(this.chBMena, ((bool)(resources.GetObject("chBMena.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBMena, resources.GetString("chBMena.ToolTipTitle"));
			// 
			// asPanel_Zhotovitel_v_zahlavi
			// 
			this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
			this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
			this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
			this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
			resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
			this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
			this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(540, 206);
			this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = HotTrackStyle.BackColorTrack;
			this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
			this.helpProvider.SetShowHelp(this.asPanel_Zhotovitel_v_zahlavi, ((bool)(resources.GetObject("asPanel_Zhotovitel_v_zahlavi.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanel_Zhotovitel_v_zahlavi, resources.GetString("asPanel_Zhotovitel_v_zahlavi.ToolTipTitle"));
			// 
			// rBZeStavbyZ
			// 
			resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
			this.rBZeStavbyZ.Name = "rBZeStavbyZ";
			this.helpProvider.SetShowHelp(this.rBZeStavbyZ, ((bool)(resources.GetObject("rBZeStavbyZ.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rBZeStavbyZ, resources.GetString("rBZeStavbyZ.ToolTipTitle"));
			// 
			// rBZKoreneZ
			// 
			resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
			this.rBZKoreneZ.Name = "rBZKoreneZ";
			this.helpProvider.SetShowHelp(this.rBZKoreneZ, ((bool)(resources.GetObject("rBZKoreneZ.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rBZKoreneZ, resources.GetString("rBZKoreneZ.ToolTipTitle"));
			// 
			// rbNetiknoutZ
			// 
			resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
			this.rbNetiknoutZ.Checked = true;
			this.rbNetiknoutZ.Name = "rbNetiknoutZ";
			this.helpProvider.SetShowHelp(this.rbNetiknoutZ, ((bool)(resources.GetObject("rbNetiknoutZ.ShowHelp"))));
			this.rbNetiknoutZ.TabStop = true;
			this.toolTip.SetToolTipTitle(this.rbNetiknoutZ, resources.GetString("rbNetiknoutZ.ToolTipTitle"));
			// 
			// ucStromObjektu1
			// 
			resources.ApplyResources(this.ucStromObjektu1, "ucStromObjektu1");
			this.ucStromObjektu1.Name = "ucStromObjektu1";
			this.helpProvider.SetShowHelp(this.ucStromObjektu1, ((bool)(resources.GetObject("ucStromObjektu1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucStromObjektu1, resources.GetString("ucStromObjektu1.ToolTipTitle"));
			// 
			// ucHistorie_cerpani
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucStromObjektu1);
			this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
			this.Controls.Add(this.chBMena);
			this.Controls.Add(this.asPanelTridPolPod);
			this.Controls.Add(this.asPanelTypSestavy);
			this.Controls.Add(this.cislo_sestavy);
			this.Name = "ucHistorie_cerpani";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.asPanelTypSestavy.ResumeLayout(false);
			this.asPanelTypSestavy.PerformLayout();
			this.asPanelTridPolPod.ResumeLayout(false);
			this.asPanelTridPolPod.PerformLayout();
			this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
			this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
