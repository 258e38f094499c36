/*
 * Form that copies either an IVarianta into a chosen IZakazka, or an IZakazka into a chosen
 * IUtvar, for one record or for every row marked in the main grid. The constructor reads the
 * starting node and fills a lazily expanded tree, and NastavJemnoZakazky turns the tree selection
 * into the target code kodKam, whose setter enables the copy button. EnablujCB keeps the
 * what-to-copy checkboxes consistent, and ZjistiCoKopirovat turns them into KOPIE_CEHO flags.
 * KopirujVThreadu starts a KopirovaniThread on its own thread, whose callback ProvedKopirovani
 * copies each code. Meanwhile a progress window polls the volatile flag hotovo from a pool thread
 * until ts_OnOperaceHotova or an error sets it. Target codes of successful copies collect for
 * VratVeciProRefresh.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.PS;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty
{
	public class KopirovaniVarianty : AspeClient.Tools.AspeBaseForm
	{
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbObjekty;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBVyrobniPlan;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBRozpocty;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBRealizace;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBInvRozpocet;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBKopirovatJakoMoznou;
		private Panel panel1;
		private Button button1;
		private Button button2;
		private Label label1;
		private SdileneCtrls.TextBoxs.AspeTextBox textBox1;
		private SdileneCtrls.TextBoxs.AspeTextBox textBox2;
		private Label label2;
		private Label label3;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBHarmonogram;
		private Panel panel4;
		/// <summary>
		/// Static, so the values are shared by every instance of the form; no shown code assigns
		/// these two.
		/// </summary>
		public static int iImageIndexIkony_zakazka;
		public static int iImageIndexIkony_zakazka_var;
		private TreeView treeUtvary;
		private Panel panel5;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBKopieJakoAktZakazky;
		private Label label4;
		private SdileneCtrls.TextBoxs.AspeTextBox textBox3;
		/// <summary>
		/// Tree images; NaplnImageList fills it and appends one colour to
		/// GlobalObj.BarvaUtvaruDleUrovne for each image it adds.
		/// </summary>
		private ImageList imageListStromUtvary = new ImageList();
		/// <summary>
		/// Target codes of successful copies, kept without duplicates by ts_OnOperaceHotova and
		/// returned by VratVeciProRefresh.
		/// </summary>
		private ArrayList kodyZmenenychZakazek = new ArrayList();
		private int kodAktualniZakazky;
		private int kodAktualnihoUtvaru;

		/// <summary>
		/// Set to false while EnablujCB changes Checked values, so that the CheckedChanged handlers
		/// it triggers do not call EnablujCB again.
		/// </summary>
		private bool povolAkce = true;

		/// <summary>
		/// Start index of each four-image group in imageListStromUtvary, set by NaplnImageList and
		/// used by VratIndexIkonyPodleStavuVarianty.
		/// </summary>
		public static int iImageIndexIkony_ZakVar_navrh;
		public static int iImageIndexIkony_ZakVar_realizace;
		public static int iImageIndexIkony_ZakVar_dokonceno;
		public static int iImageIndexIkony_ZakVar_neziskana;
		public static int iImageIndexIkony_ZakVar_ostatni;

		private Panel panel6;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbKopirovatVariantu;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbKopirovatStavbu;
		private Label label5;
		/// <summary>
		/// True when the source variant is in STAV_REALIZACE; it controls the project-mode tooltip
		/// and whether chBKopirovatJakoMoznou may be unchecked.
		/// </summary>
		private bool var_realizovana = false;

		private SdileneCtrls.TextBoxs.AspeCheckBox chBBezDodatku;
		private SdileneCtrls.TextBoxs.AspeRadioButton rbJakoPuvRozpocet;
		private SdileneCtrls.TextBoxs.AspeRadioButton rBJakoAktRozpocet;
		private Panel pDod;

		private IZakazka zak = null;
		/// <summary>
		/// typ_stav of the IZakazka that owns the variant selected as target, set by
		/// NastavJemnoZakazky and read by EnablujCB; 0 when nothing valid is selected.
		/// </summary>
		private byte zak_typ_stav = 0;
		private IVarianta var = null;
		private string zn_zak;
		private string zn_var;
		private string var_realizovana_tooltop = "";
		/// <summary>
		/// When true, button2_Click refuses a project copy whose new mark already exists, and
		/// checkBox10_CheckedChanged forces the prefix option on in list mode.
		/// </summary>
		private bool KontrDuplStaveb = false;
		private Panel panel7;
		private RichTextBox richTextBox1;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBOznaceneNaSeznamu;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBOznacitKopii;
		private SdileneCtrls.TextBoxs.AspeTextBox textBox4;
		private string strCopyGood;
		private string strCopyBegin;
		private string strCopyError;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBKopirovaniVCZatrideni;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBZustatkovyRozpocet;
		private int _kodKam;
		private int kodKam
		{
			get { return _kodKam; }
			// A target code of zero or less disables button2, so copying is possible only after
			// NastavJemnoZakazky or checkBox8_CheckedChanged has found a valid target.
			set
			{
				_kodKam = value;
				button2.Enabled = _kodKam > 0;
			}
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public KopirovaniVarianty(IPrvek prvek,NODEDATA info)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The worker-thread callback ProvedKopirovani reads and writes this form's controls
			// directly, and this switch lets it do so without an exception.
			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

			// The marked-list option is not offered when the dialog starts from a VARIANTA node.
			// Otherwise its caption gets the count of grid rows marked, and it starts checked when
			// more than one row is marked.
			if (info.TypDatUzlu == TYP_UZLU.VARIANTA)
				chBOznaceneNaSeznamu.Enabled = false;
			else
				if (chBOznaceneNaSeznamu.Enabled)
			{
				ArrayList zak_oznac = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();
				if (zak_oznac != null)
				{
					chBOznaceneNaSeznamu.Text += string.Format(StringResource.GetString("strKopieVariantyPocetStaveb"), zak_oznac.Count);
					if (zak_oznac.Count > 1) chBOznaceneNaSeznamu.Checked = true;
				}
			}
			// In list mode each copy takes its mark from its source row, so the single mark box is
			// disabled and the prefix controls are enabled instead.
			if (chBOznaceneNaSeznamu.Checked)
			{
				textBox2.Enabled = false;
				chBOznacitKopii.Enabled = true;
				textBox4.Enabled = true;
			}
			else
			{
				textBox2.Enabled = true;
				chBOznacitKopii.Enabled = false;
				textBox4.Enabled = false;
			}

			// Inside the designer, the data-loading steps below are skipped.
			if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
			{
				chBZustatkovyRozpocet.Visible = rbKopirovatStavbu.Checked;
				return;
			}
			
			NaplnImageList();

			// The option falls back to checked when no bool is stored. Setting Checked raises
			// chBKopirovaniVCZatrideni_CheckedChanged whenever the value changes, and that handler
			// writes the value back.
			object oo = AspeClient.Tools.Konfigurace.VratKonfiguraci("ChceckBoxZatrideni", false);

			if (oo is bool)
				chBKopirovaniVCZatrideni.Checked = Convert.ToBoolean(oo);
			else
				chBKopirovaniVCZatrideni.Checked = true;

			var_realizovana_tooltop = StringResource.GetString("strCopReal");

			strCopyBegin = StringResource.GetString("strCopyBegin");
			strCopyError = StringResource.GetString("strCopyError");
			strCopyGood = StringResource.GetString("strCopyGood");

			object o;

			try
			{
				// An IZakazka node copies its current variant; a VARIANTA node uses its parent
				// IZakazka. Checking a radio button here runs its CheckedChanged handler at once,
				// so zn_var and zn_zak are read before the button is set, because the handler
				// copies them into textBox1 and textBox2.
				if (prvek.TypPrvku == TYP_UZLU.ZAKAZKA)
				{
					zak = (IZakazka)prvek;
					var = ((IZakazka)prvek).VratAktualniVariantu();
					if (var != null)
					{
						o = var.VratVlastnost("znacka");
						zn_var = o == DBNull.Value || o == null ? "" : o.ToString().Trim();
					}
					rbKopirovatVariantu.Checked = true;
				}
				else
					if (prvek.TypPrvku == TYP_UZLU.VARIANTA)
				{
					zak = (IZakazka)prvek.Parent;
					var = (IVarianta)prvek;
					o = zak.VratVlastnost("znacka");
					zn_zak = o == DBNull.Value || o == null ? "" : o.ToString().Trim();
					rbKopirovatStavbu.Checked = true;
				}
				else
					
					Close();
			}
			catch
			{
				Close();
			}

			// The code below still runs after Close, so the null checks keep the dependent fields
			// unset.
			if (var == null && zak == null) 
				Close();

			if (var == null)
				rbKopirovatVariantu.Enabled = false;
			else
			{
				var_realizovana = var.TypStav == Zakazky_VAR_typ_stav.STAV_REALIZACE;
				// A project node has already read the mark above, before its radio handler ran.
				if (zn_var == null)
				{
					o = var.VratVlastnost("znacka");
					zn_var = o == DBNull.Value || o == null ? "" : o.ToString().Trim();
				}
			}

			if (zak == null)
				rbKopirovatStavbu.Enabled = false;
			else
			{
				o = zak.VratVlastnost("znacka");
				zn_zak = o == DBNull.Value || o == null ? "" : o.ToString().Trim();

				// These codes are the fixed targets that checkBox8_CheckedChanged uses for copying
				// into the current IZakazka or its parent IUtvar.
				kodAktualniZakazky = zak.KodVety;
				kodAktualnihoUtvaru = ((IUtvar)zak.Parent).KodVety;
				KontrDuplStaveb = GlobalObj.modulAspeI.KontrolovatDuplicituStaveb();
			}

			// The tree must exist before NastavJemnoZakazky reads its selected node, and EnablujCB
			// needs zak_typ_stav from that call.
			NactiStromUtvaru();
			EnablujCB();
			NastavJemnoZakazky();

			// Variant mode wins whenever a variant exists. Checking one radio button unchecks the
			// other in panel6, so both radio handlers run.
			if (var != null && rbKopirovatVariantu.Enabled)
				rbKopirovatVariantu.Checked = true;
			else
				rbKopirovatStavbu.Checked = true;

			// The residual-budget option is shown only in project mode, as chosen above.
			chBZustatkovyRozpocet.Visible = rbKopirovatStavbu.Checked;
		}

		/// <summary>
		/// Builds the tree image list in a fixed layout. Index 0 holds the unit dots, followed by
		/// one icon per IUtvar type. After that come five groups of four images, starting at the
		/// navrh, realizace, ostatni, dokonceno and neziskana indexes. Every image added also
		/// appends a text colour to GlobalObj.BarvaUtvaruDleUrovne (null for index 0), so both
		/// lists grow by the same count.
		/// </summary>
		private void NaplnImageList()
		{
			XMLzaklad xml = null;
			xml = new XMLzaklad();		
			xml.NactiXML("AspeModulSettings");

			imageListStromUtvary.Images.Clear();
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.dotsForFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(null);

			ITypUtvaru[] sp_typu_utvaru = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
			if (sp_typu_utvaru != null)
			{
				for (int jj = 0; jj < sp_typu_utvaru.GetLength(0); jj++)
				{
					ITypUtvaru typUtvaru = sp_typu_utvaru[jj];
					Image ikonka = SdileneObjekty.VratImage(typUtvaru.KodIkony());
					// A type with no icon still takes a slot, so the group indexes stay in step
					// with the number of types.
					if (ikonka == null) ikonka =  GlobalObj.prazdnaBitmapa16x16;
					imageListStromUtvary.Images.Add(ikonka);
					Color cc = xml.CtiBarvuZXML(typUtvaru.VratNazev(), "cText");
					GlobalObj.BarvaUtvaruDleUrovne.Add(cc);
				}
			}

			Color c_zak_zal = xml.CtiBarvuZXML("zakazka", "cText");
			Color c_var_zal = xml.CtiBarvuZXML("varianta", "cText");

			// Each group starts at the current image count, so with 3 IUtvar types
			// iImageIndexIkony_ZakVar_navrh is 4, realizace 8, ostatni 12, dokonceno 16 and
			// neziskana 20.
			iImageIndexIkony_ZakVar_navrh = imageListStromUtvary.Images.Count;
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			iImageIndexIkony_ZakVar_realizace = imageListStromUtvary.Images.Count;
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_zelenaFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_zelenaFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			iImageIndexIkony_ZakVar_ostatni = imageListStromUtvary.Images.Count;
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_oranzovaFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_oranzovaFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			iImageIndexIkony_ZakVar_dokonceno = imageListStromUtvary.Images.Count;
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_modraFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_modraFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			iImageIndexIkony_ZakVar_neziskana = imageListStromUtvary.Images.Count;
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cervenaH1Filtr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cernaFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_zak_zal);
			imageListStromUtvary.Images.Add(AspeClient.modulAspe.Properties.Resources.stavba_cernaFiltr);
			GlobalObj.BarvaUtvaruDleUrovne.Add(c_var_zal);

		}

		/// <summary>
		/// Picks a tree icon by state. A completed or unobtained IZakazka (typ_stavby_zak) takes
		/// its own group. Otherwise the variant state chooses navrh (STAV_NAVRH or STAV_NABIDKA),
		/// realizace, or ostatni for any other state. The offset then adds 2 for a ZAKLADNI
		/// variant, 1 for a non-IZakazka node, and a final 1.
		/// </summary>
		private int VratIndexIkonyPodleStavuVarianty(TYP_UZLU typ, Zakazky_VAR_typ_stav typ_stavby, Typ_Varianty typ_varianty, Zakazky_typ_stav typ_stavby_zak)
		{
			int index = iImageIndexIkony_ZakVar_ostatni;
			if (typ == TYP_UZLU.ZAKAZKA && typ_stavby_zak == Zakazky_typ_stav.STAV_DOKONCENO)
				index = iImageIndexIkony_ZakVar_dokonceno;
			else if (typ == TYP_UZLU.ZAKAZKA && typ_stavby_zak == Zakazky_typ_stav.STAV_NEZISKANA)
				index = iImageIndexIkony_ZakVar_neziskana;
			else
			{
				switch (typ_stavby)
				{
					case Zakazky_VAR_typ_stav.STAV_NAVRH:
					case Zakazky_VAR_typ_stav.STAV_NABIDKA:
						index = iImageIndexIkony_ZakVar_navrh;
						break;
					case Zakazky_VAR_typ_stav.STAV_REALIZACE:
						index = iImageIndexIkony_ZakVar_realizace;
						break;
				}
			}

			// Example with 3 IUtvar types: an IZakazka node whose ZAKLADNI variant is in
			// STAV_REALIZACE gives 8 + 2 + 1 = 11, the second stavba_zelenaFiltr image.
			if (typ_varianty == Typ_Varianty.ZAKLADNI)
				index += 2;
			if (typ != TYP_UZLU.ZAKAZKA)
				index++;
			return index + 1;
		}

		/// <summary>
		/// Two lookups: the variant row gives k_zakazka, and that IZakazka row gives typ_stav.
		/// STAV_NAVRH is the result if either value is not of the expected int or byte type.
		/// </summary>
		private Zakazky_typ_stav vratStavStavby(int kodVari)
		{
			Zakazky_typ_stav stav = Zakazky_typ_stav.STAV_NAVRH;
			object hodnota = GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", string.Format("kod = {0}", kodVari));
			if (hodnota is int)
			{
				hodnota = GlobalObj.modulAspeI.VratHodnotu("typ_stav", "r_zakazky", string.Format("kod = {0}", (int)hodnota));
				if (hodnota is byte)
					stav = (Zakazky_typ_stav)(byte)hodnota;
			}
			return stav;
		}

		/// <summary>
		/// Loads a node's children the first time it is expanded. Every expandable node gets one
		/// empty NEZNAMY placeholder child so that it shows an expand arrow, and boolNacteno stops
		/// a second load from clearing and reloading the children.
		/// </summary>
		public void MyAfterExpand(NODEDATA infoUzel)
		{
			TreeNode uzel = infoUzel.uzel;
			NODEDATA info = null;
			TreeNode novyUzel, prazdnyUzel;
			string popis;
			string[] vlastnosti = new string[] { "znacka", "nazev", "zahajeni", "dokonceni", "typ_stav", "typ_varianty" };

			if (infoUzel.boolNacteno)
				return;

			infoUzel.boolNacteno = true;
			uzel.Nodes.Clear();

			switch (infoUzel.TypDatUzlu)
			{
				// Sub-units use image 0. Only units the user may write to get a placeholder; the
				// others are greyed, and treeUtvary_BeforeSelect blocks selecting them.
				case TYP_UZLU.UTVAR:
				{
					IUtvar utvar = GlobalObj.modulAspeI.OtevriUtvar(infoUzel.kod);
					IUtvar[] podUtvary = utvar.VratVsechnyPodUtvary();
					if (podUtvary != null)
					{
						for (int i = 0; i < podUtvary.GetLength(0); i++)
						{
							IUtvar podUtvar = podUtvary[i];
							popis = podUtvar.VratPopisDoStromu();
							novyUzel = new TreeNode(popis, 0, 0);
							info = new NODEDATA(TYP_UZLU.UTVAR, podUtvar.KodVety);
							info.boolNacteno = false;
							info.uzel = novyUzel;
							info.enabled = podUtvar.PravoAktualnihoUzivaka_Zapis;
							novyUzel.Tag = info;
							uzel.Nodes.Add(novyUzel);
							if (info.enabled)
							{
								info = new NODEDATA(TYP_UZLU.NEZNAMY, 0);
								prazdnyUzel = new TreeNode("");
								prazdnyUzel.Tag = info;
								info.uzel = prazdnyUzel;
								novyUzel.Nodes.Add(prazdnyUzel);
							}
							else
								novyUzel.ForeColor = Color.Gray;
						}
					}

					// Each IZakazka node stores the code of its current variant, not the IZakazka
					// code; NastavJemnoZakazky and the ZAKAZKA case below rely on that.
					IZakazka[] zakazky = utvar.VratVsechnyZakazky();
					if (zakazky == null)
						break;

					for (int i = 0; i < zakazky.GetLength(0); i++)
					{
						IZakazka zakazka = zakazky[i];
						IVarianta aktVarianta = zakazka.VratAktualniVariantu();
						// An IZakazka without a current variant gets no node at all.
						if (aktVarianta == null)
							continue;

						popis = zakazka.VratPopisDoStromu();
						DataRow radek = ((IPrvek)aktVarianta).VratVlastnosti(vlastnosti).Tables[0].Rows[0];
						// When PRISATRA is set, projects whose current variant has typ_stav 7 are
						// left out.
						if (SdileneObjekty.ModulASPESpravce.PRISATRA && Convert.ToInt32(radek["typ_stav"]) == 7)
							continue;

						int indexIkony = VratIndexIkonyPodleStavuVarianty(TYP_UZLU.ZAKAZKA,
							(Zakazky_VAR_typ_stav)Convert.ToInt32(radek["typ_stav"]),
							(Typ_Varianty)Convert.ToInt32(radek["typ_varianty"]),
							vratStavStavby(((IRstrom)aktVarianta).KodVety));
						novyUzel = new TreeNode(popis, indexIkony, indexIkony);
						info = new NODEDATA(TYP_UZLU.ZAKAZKA, ((IRstrom)aktVarianta).KodVety);
						object datum = radek["zahajeni"];
						if (datum != DBNull.Value)
							info.datePocatek = (DateTime)datum;
						datum = radek["dokonceni"];
						if (datum != DBNull.Value)
							info.dateKonec = (DateTime)datum;
						info.boolNacteno = false;
						novyUzel.Tag = info;
						info.uzel = novyUzel;
						uzel.Nodes.Add(novyUzel);

						info = new NODEDATA(TYP_UZLU.NEZNAMY, 0);
						prazdnyUzel = new TreeNode("");
						prazdnyUzel.Tag = info;
						info.uzel = prazdnyUzel;
						novyUzel.Nodes.Add(prazdnyUzel);
					}
					break;
				}
				// info.kod here is a variant code. The code goes through that variant to its
				// parent IZakazka, which lists the other variants, and the variant the node
				// already stands for is skipped.
				case TYP_UZLU.ZAKAZKA:
				{
					IVarianta otevrenaVarianta = GlobalObj.modulAspeI.OtevriVariantu(infoUzel.kod);
					IZakazka zakazka = ((IPrvek)otevrenaVarianta).Parent as IZakazka;
					IVarianta[] varianty = zakazka.VratVsechnyVarianty();
					if (varianty == null)
						break;

					for (int i = 0; i < varianty.GetLength(0); i++)
					{
						IVarianta varianta = varianty[i];
						if (((IRstrom)varianta).KodVety == ((IRstrom)otevrenaVarianta).KodVety)
							continue;

						DataRow radek = ((IPrvek)varianta).VratVlastnosti(vlastnosti).Tables[0].Rows[0];
						popis = varianta.VratPopisDoStromu();
						int indexIkony = VratIndexIkonyPodleStavuVarianty(TYP_UZLU.VARIANTA,
							(Zakazky_VAR_typ_stav)Convert.ToInt32(radek["typ_stav"]),
							(Typ_Varianty)Convert.ToInt32(radek["typ_varianty"]),
							vratStavStavby(((IRstrom)varianta).KodVety));
						novyUzel = new TreeNode(popis, indexIkony, indexIkony);
						info = new NODEDATA(TYP_UZLU.VARIANTA, ((IRstrom)varianta).KodVety);
						object datum = radek["zahajeni"];
						if (datum != DBNull.Value)
							info.datePocatek = (DateTime)datum;
						datum = radek["dokonceni"];
						if (datum != DBNull.Value)
							info.dateKonec = (DateTime)datum;
						// Variant nodes are leaves: they are marked loaded and get no placeholder.
						info.boolNacteno = true;
						info.uzel = novyUzel;
						novyUzel.Tag = info;
						uzel.Nodes.Add(novyUzel);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Fills the top tree level from the root unit's properties, sorted by znacka; each top
		/// node carries the root unit's code. If nothing is selected yet, the last node added is
		/// selected and expanded. Selecting it raises treeUtvary_AfterSelect, and whichever of the
		/// expand event and the explicit MyAfterExpand call runs second returns early because of
		/// boolNacteno.
		/// </summary>
		private void NactiStromUtvaru()
		{
			try
			{
				NaplnImageList();
				treeUtvary.ImageList = imageListStromUtvary;
				IUtvar rootUtvar = GlobalObj.modulAspeI.VratRootUtvar();
				rootUtvar.PocetVsechPodUtvaru();
				NODEDATA info;
				TreeNode prazdnyUzel;
				TreeNode uzel = null;
				string[] vlastnosti = new string[] { "znacka", "nazev", "k_uroven" };
				DataRow[] radky = ((IPrvek)rootUtvar).VratVlastnosti(vlastnosti).Tables[0].Select("", "znacka");
				treeUtvary.BeginUpdate();
				foreach (DataRow radek in radky)
				{
					uzel = new TreeNode(radek["znacka"].ToString().TrimEnd() + " - " + radek["nazev"].ToString().TrimEnd(), 0, 0);
					info = new NODEDATA(TYP_UZLU.UTVAR, rootUtvar.KodVety);
					uzel.Tag = info;
					info.uzel = uzel;
					treeUtvary.Nodes.Add(uzel);

					info = new NODEDATA(TYP_UZLU.NEZNAMY, 0);
					prazdnyUzel = new TreeNode("");
					prazdnyUzel.Tag = info;
					info.uzel = prazdnyUzel;
					uzel.Nodes.Add(prazdnyUzel);
				}

				if (uzel != null && treeUtvary.SelectedNode == null)
				{
					treeUtvary.SelectedNode = uzel;
					uzel.Expand();
					MyAfterExpand(uzel.Tag as NODEDATA);
				}
			}
			finally
			{
				// EndUpdate runs in finally so the tree repaints even if loading throws.
				if (treeUtvary != null)
					treeUtvary.EndUpdate();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(KopirovaniVarianty));
			this.chbObjekty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBVyrobniPlan = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBRozpocty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBRealizace = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBInvRozpocet = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBKopirovatJakoMoznou = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.chBHarmonogram = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.chBZustatkovyRozpocet = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBKopirovaniVCZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.textBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.chBOznacitKopii = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.rbKopirovatStavbu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbKopirovatVariantu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.chBOznaceneNaSeznamu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBBezDodatku = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.pDod = new System.Windows.Forms.Panel();
			this.rBJakoAktRozpocet = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbJakoPuvRozpocet = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.treeUtvary = new System.Windows.Forms.TreeView();
			this.panel5 = new System.Windows.Forms.Panel();
			this.chBKopieJakoAktZakazky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.panel7 = new System.Windows.Forms.Panel();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel6.SuspendLayout();
			this.pDod.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel7.SuspendLayout();
			this.SuspendLayout();
			// 
			// chbObjekty
			// 
			resources.ApplyResources(this.chbObjekty, "chbObjekty");
			this.chbObjekty.Checked = true;
			this.chbObjekty.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbObjekty.Name = "chbObjekty";
			this.helpProvider.SetShowHelp(this.chbObjekty, ((bool)(resources.GetObject("chbObjekty.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chbObjekty, resources.GetString("chbObjekty.ToolTipTitle"));
			this.chbObjekty.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// chBVyrobniPlan
			// 
			resources.ApplyResources(this.chBVyrobniPlan, "chBVyrobniPlan");
			this.chBVyrobniPlan.Name = "chBVyrobniPlan";
			this.helpProvider.SetShowHelp(this.chBVyrobniPlan, ((bool)(resources.GetObject("chBVyrobniPlan.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBVyrobniPlan, resources.GetString("chBVyrobniPlan.ToolTipTitle"));
			// 
			// chBRozpocty
			// 
			resources.ApplyResources(this.chBRozpocty, "chBRozpocty");
			this.chBRozpocty.Checked = true;
			this.chBRozpocty.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBRozpocty.Name = "chBRozpocty";
			this.helpProvider.SetShowHelp(this.chBRozpocty, ((bool)(resources.GetObject("chBRozpocty.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBRozpocty, resources.GetString("chBRozpocty.ToolTipTitle"));
			this.chBRozpocty.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// chBRealizace
			// 
			resources.ApplyResources(this.chBRealizace, "chBRealizace");
			this.chBRealizace.Checked = true;
			this.chBRealizace.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBRealizace.Name = "chBRealizace";
			this.helpProvider.SetShowHelp(this.chBRealizace, ((bool)(resources.GetObject("chBRealizace.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBRealizace, resources.GetString("chBRealizace.ToolTipTitle"));
			// 
			// chBInvRozpocet
			// 
			resources.ApplyResources(this.chBInvRozpocet, "chBInvRozpocet");
			this.chBInvRozpocet.Name = "chBInvRozpocet";
			this.helpProvider.SetShowHelp(this.chBInvRozpocet, ((bool)(resources.GetObject("chBInvRozpocet.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBInvRozpocet, resources.GetString("chBInvRozpocet.ToolTipTitle"));
			// 
			// chBKopirovatJakoMoznou
			// 
			resources.ApplyResources(this.chBKopirovatJakoMoznou, "chBKopirovatJakoMoznou");
			this.chBKopirovatJakoMoznou.Name = "chBKopirovatJakoMoznou";
			this.helpProvider.SetShowHelp(this.chBKopirovatJakoMoznou, ((bool)(resources.GetObject("chBKopirovatJakoMoznou.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBKopirovatJakoMoznou, resources.GetString("chBKopirovatJakoMoznou.ToolTipTitle"));
			this.chBKopirovatJakoMoznou.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBox1.EmptyORFull = true;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBox1.MaxLength = 15;
			this.textBox1.Multiline = false;
			this.textBox1.Name = "textBox1";
			this.textBox1.PasswordChar = '\0';
			this.textBox1.PovinnePole = false;
			this.textBox1.ReadOnly = true;
			this.textBox1.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBox1.TextBoxColor = System.Drawing.SystemColors.Control;
			this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBox2.EmptyORFull = true;
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBox2.MaxLength = 15;
			this.textBox2.Multiline = false;
			this.textBox2.Name = "textBox2";
			this.textBox2.PasswordChar = '\0';
			this.textBox2.PovinnePole = false;
			this.textBox2.ReadOnly = false;
			this.textBox2.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
			this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBox2.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// chBHarmonogram
			// 
			resources.ApplyResources(this.chBHarmonogram, "chBHarmonogram");
			this.chBHarmonogram.Name = "chBHarmonogram";
			this.helpProvider.SetShowHelp(this.chBHarmonogram, ((bool)(resources.GetObject("chBHarmonogram.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBHarmonogram, resources.GetString("chBHarmonogram.ToolTipTitle"));
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.chBZustatkovyRozpocet);
			this.panel4.Controls.Add(this.chBInvRozpocet);
			this.panel4.Controls.Add(this.chBVyrobniPlan);
			this.panel4.Controls.Add(this.chBRealizace);
			this.panel4.Controls.Add(this.chBKopirovaniVCZatrideni);
			this.panel4.Controls.Add(this.chBRozpocty);
			this.panel4.Controls.Add(this.textBox4);
			this.panel4.Controls.Add(this.chBOznacitKopii);
			this.panel4.Controls.Add(this.panel6);
			this.panel4.Controls.Add(this.label2);
			this.panel4.Controls.Add(this.label3);
			this.panel4.Controls.Add(this.chBHarmonogram);
			this.panel4.Controls.Add(this.chBKopirovatJakoMoznou);
			this.panel4.Controls.Add(this.label1);
			this.panel4.Controls.Add(this.textBox1);
			this.panel4.Controls.Add(this.chbObjekty);
			this.panel4.Controls.Add(this.textBox2);
			this.panel4.Controls.Add(this.chBBezDodatku);
			this.panel4.Controls.Add(this.pDod);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
			// 
			// chBZustatkovyRozpocet
			// 
			resources.ApplyResources(this.chBZustatkovyRozpocet, "chBZustatkovyRozpocet");
			this.chBZustatkovyRozpocet.Name = "chBZustatkovyRozpocet";
			this.helpProvider.SetShowHelp(this.chBZustatkovyRozpocet, ((bool)(resources.GetObject("chBZustatkovyRozpocet.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBZustatkovyRozpocet, resources.GetString("chBZustatkovyRozpocet.ToolTipTitle"));
			this.chBZustatkovyRozpocet.UseVisualStyleBackColor = true;
			this.chBZustatkovyRozpocet.CheckedChanged += new System.EventHandler(this.chBZustatkovyRozpocet_CheckedChanged);
			// 
			// chBKopirovaniVCZatrideni
			// 
			resources.ApplyResources(this.chBKopirovaniVCZatrideni, "chBKopirovaniVCZatrideni");
			this.chBKopirovaniVCZatrideni.Name = "chBKopirovaniVCZatrideni";
			this.toolTip.SetToolTipTitle(this.chBKopirovaniVCZatrideni, resources.GetString("chBKopirovaniVCZatrideni.ToolTipTitle"));
			this.chBKopirovaniVCZatrideni.UseVisualStyleBackColor = true;
			this.chBKopirovaniVCZatrideni.CheckedChanged += new System.EventHandler(this.chBKopirovaniVCZatrideni_CheckedChanged);
			// 
			// textBox4
			// 
			this.textBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBox4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBox4.EmptyORFull = true;
			resources.ApplyResources(this.textBox4, "textBox4");
			this.textBox4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBox4.MaxLength = 3;
			this.textBox4.Multiline = false;
			this.textBox4.Name = "textBox4";
			this.textBox4.PasswordChar = '\0';
			this.textBox4.PovinnePole = false;
			this.textBox4.ReadOnly = false;
			this.textBox4.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.textBox4, ((bool)(resources.GetObject("textBox4.ShowHelp"))));
			this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBox4.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.textBox4, resources.GetString("textBox4.ToolTipTitle"));
			// 
			// chBOznacitKopii
			// 
			resources.ApplyResources(this.chBOznacitKopii, "chBOznacitKopii");
			this.chBOznacitKopii.Name = "chBOznacitKopii";
			this.helpProvider.SetShowHelp(this.chBOznacitKopii, ((bool)(resources.GetObject("chBOznacitKopii.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBOznacitKopii, resources.GetString("chBOznacitKopii.ToolTipTitle"));
			this.chBOznacitKopii.UseVisualStyleBackColor = true;
			this.chBOznacitKopii.CheckedChanged += new System.EventHandler(this.checkBox11_CheckedChanged);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.rbKopirovatStavbu);
			this.panel6.Controls.Add(this.rbKopirovatVariantu);
			this.panel6.Controls.Add(this.label5);
			this.panel6.Controls.Add(this.chBOznaceneNaSeznamu);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
			// 
			// rbKopirovatStavbu
			// 
			resources.ApplyResources(this.rbKopirovatStavbu, "rbKopirovatStavbu");
			this.rbKopirovatStavbu.Name = "rbKopirovatStavbu";
			this.helpProvider.SetShowHelp(this.rbKopirovatStavbu, ((bool)(resources.GetObject("rbKopirovatStavbu.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rbKopirovatStavbu, resources.GetString("rbKopirovatStavbu.ToolTipTitle"));
			this.rbKopirovatStavbu.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// rbKopirovatVariantu
			// 
			resources.ApplyResources(this.rbKopirovatVariantu, "rbKopirovatVariantu");
			this.rbKopirovatVariantu.Name = "rbKopirovatVariantu";
			this.helpProvider.SetShowHelp(this.rbKopirovatVariantu, ((bool)(resources.GetObject("rbKopirovatVariantu.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rbKopirovatVariantu, resources.GetString("rbKopirovatVariantu.ToolTipTitle"));
			this.rbKopirovatVariantu.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
			// 
			// chBOznaceneNaSeznamu
			// 
			resources.ApplyResources(this.chBOznaceneNaSeznamu, "chBOznaceneNaSeznamu");
			this.chBOznaceneNaSeznamu.Name = "chBOznaceneNaSeznamu";
			this.helpProvider.SetShowHelp(this.chBOznaceneNaSeznamu, ((bool)(resources.GetObject("chBOznaceneNaSeznamu.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBOznaceneNaSeznamu, resources.GetString("chBOznaceneNaSeznamu.ToolTipTitle"));
			this.chBOznaceneNaSeznamu.UseVisualStyleBackColor = true;
			this.chBOznaceneNaSeznamu.CheckedChanged += new System.EventHandler(this.checkBox10_CheckedChanged);
			// 
			// chBBezDodatku
			// 
			resources.ApplyResources(this.chBBezDodatku, "chBBezDodatku");
			this.chBBezDodatku.Name = "chBBezDodatku";
			this.helpProvider.SetShowHelp(this.chBBezDodatku, ((bool)(resources.GetObject("chBBezDodatku.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBBezDodatku, resources.GetString("chBBezDodatku.ToolTipTitle"));
			this.chBBezDodatku.CheckedChanged += new System.EventHandler(this.checkBox9_CheckedChanged);
			// 
			// pDod
			// 
			this.pDod.Controls.Add(this.rBJakoAktRozpocet);
			this.pDod.Controls.Add(this.rbJakoPuvRozpocet);
			resources.ApplyResources(this.pDod, "pDod");
			this.pDod.Name = "pDod";
			this.helpProvider.SetShowHelp(this.pDod, ((bool)(resources.GetObject("pDod.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.pDod, resources.GetString("pDod.ToolTipTitle"));
			// 
			// rBJakoAktRozpocet
			// 
			resources.ApplyResources(this.rBJakoAktRozpocet, "rBJakoAktRozpocet");
			this.rBJakoAktRozpocet.Name = "rBJakoAktRozpocet";
			this.helpProvider.SetShowHelp(this.rBJakoAktRozpocet, ((bool)(resources.GetObject("rBJakoAktRozpocet.ShowHelp"))));
			this.toolTip.SetToolTip(this.rBJakoAktRozpocet, resources.GetString("rBJakoAktRozpocet.ToolTip"));
			this.toolTip.SetToolTipTitle(this.rBJakoAktRozpocet, resources.GetString("rBJakoAktRozpocet.ToolTipTitle"));
			// 
			// rbJakoPuvRozpocet
			// 
			this.rbJakoPuvRozpocet.Checked = true;
			resources.ApplyResources(this.rbJakoPuvRozpocet, "rbJakoPuvRozpocet");
			this.rbJakoPuvRozpocet.Name = "rbJakoPuvRozpocet";
			this.helpProvider.SetShowHelp(this.rbJakoPuvRozpocet, ((bool)(resources.GetObject("rbJakoPuvRozpocet.ShowHelp"))));
			this.rbJakoPuvRozpocet.TabStop = true;
			this.toolTip.SetToolTip(this.rbJakoPuvRozpocet, resources.GetString("rbJakoPuvRozpocet.ToolTip"));
			this.toolTip.SetToolTipTitle(this.rbJakoPuvRozpocet, resources.GetString("rbJakoPuvRozpocet.ToolTipTitle"));
			// 
			// treeUtvary
			// 
			resources.ApplyResources(this.treeUtvary, "treeUtvary");
			this.treeUtvary.HideSelection = false;
			this.treeUtvary.ItemHeight = 16;
			this.treeUtvary.Name = "treeUtvary";
			this.helpProvider.SetShowHelp(this.treeUtvary, ((bool)(resources.GetObject("treeUtvary.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.treeUtvary, resources.GetString("treeUtvary.ToolTipTitle"));
			this.treeUtvary.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeUtvary_AfterExpand);
			this.treeUtvary.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeUtvary_BeforeSelect);
			this.treeUtvary.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeUtvary_AfterSelect);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.chBKopieJakoAktZakazky);
			this.panel5.Controls.Add(this.label4);
			this.panel5.Controls.Add(this.textBox3);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
			// 
			// chBKopieJakoAktZakazky
			// 
			resources.ApplyResources(this.chBKopieJakoAktZakazky, "chBKopieJakoAktZakazky");
			this.chBKopieJakoAktZakazky.Name = "chBKopieJakoAktZakazky";
			this.helpProvider.SetShowHelp(this.chBKopieJakoAktZakazky, ((bool)(resources.GetObject("chBKopieJakoAktZakazky.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.chBKopieJakoAktZakazky, resources.GetString("chBKopieJakoAktZakazky.ToolTipTitle"));
			this.chBKopieJakoAktZakazky.CheckedChanged += new System.EventHandler(this.checkBox8_CheckedChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
			// 
			// textBox3
			// 
			this.textBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBox3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBox3.EmptyORFull = true;
			resources.ApplyResources(this.textBox3, "textBox3");
			this.textBox3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBox3.MaxLength = 15;
			this.textBox3.Multiline = false;
			this.textBox3.Name = "textBox3";
			this.textBox3.PasswordChar = '\0';
			this.textBox3.PovinnePole = false;
			this.textBox3.ReadOnly = true;
			this.textBox3.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.textBox3, ((bool)(resources.GetObject("textBox3.ShowHelp"))));
			this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBox3.TextBoxColor = System.Drawing.SystemColors.Control;
			this.toolTip.SetToolTipTitle(this.textBox3, resources.GetString("textBox3.ToolTipTitle"));
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.richTextBox1);
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.Name = "panel7";
			this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
			// 
			// richTextBox1
			// 
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.richTextBox1, "richTextBox1");
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
			this.toolTip.SetToolTip(this.richTextBox1, resources.GetString("richTextBox1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
			// 
			// KopirovaniVarianty
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.treeUtvary);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel1);
			this.Name = "KopirovaniVarianty";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.KopirovaniVarianty_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.pDod.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Copies the collected codes into an int array. This works because only int codes are ever
		/// added.
		/// </summary>
		public int[] VratVeciProRefresh()
		{
			int[] retval = new int[kodyZmenenychZakazek.Count];
			kodyZmenenychZakazek.CopyTo(retval, 0);
			return retval;
		}

		/// <summary>
		/// Applies the dependency rules between the copy options. Without objects, every dependent
		/// item is cleared; without budgets, realisation and the investor budget are cleared. pDod
		/// follows chBBezDodatku. Realisation is blocked for a copy as possible, and also in
		/// variant mode when the target IZakazka is STAV_NAVRH. A residual budget locks the options
		/// that chBZustatkovyRozpocet_CheckedChanged fixed.
		/// </summary>
		private void EnablujCB()
		{
			povolAkce = false;
			if (!chbObjekty.Checked)
			{
				chBVyrobniPlan.Checked = chBRozpocty.Checked = chBRealizace.Checked = chBInvRozpocet.Checked = false;
			}
			if (!chBRozpocty.Checked)
			{
				chBRealizace.Checked = chBInvRozpocet.Checked = false;
			}
			else
			{
				chBRealizace.Enabled = true;
			}
			pDod.Enabled = chBBezDodatku.Checked;

			if (chBKopirovatJakoMoznou.Checked || (zak_typ_stav == (byte)Zakazky_typ_stav.STAV_NAVRH && rbKopirovatVariantu.Checked))
			{
				chBRealizace.Checked = false;
				chBRealizace.Enabled = false;
			}
			if (var_realizovana && !chBKopirovatJakoMoznou.Checked)
				toolTip.SetToolTip(rbKopirovatStavbu, var_realizovana_tooltop);
			else
				toolTip.SetToolTip(rbKopirovatStavbu, "");

			if (chBZustatkovyRozpocet.Checked)
			{
				chBRealizace.Enabled = false;
				chBKopirovatJakoMoznou.Enabled = false;
				chbObjekty.Enabled = false;
				chBRozpocty.Enabled = false;
			}

			povolAkce = true;
		}


		/// <summary>
		/// Turns the checked options into KOPIE_CEHO flags in a fixed order. For example, objects,
		/// budgets and residual budget give [OBJEKTY, ROZPOCTY, REALIZACE, ZUSTATKOVY_ROZPOCET],
		/// because a residual budget also adds REALIZACE.
		/// </summary>
		private KOPIE_CEHO[] ZjistiCoKopirovat() 
		{
			ArrayList temp = new ArrayList();
			if (chbObjekty.Checked) temp.Add(KOPIE_CEHO.OBJEKTY);
			if (chBVyrobniPlan.Checked) temp.Add(KOPIE_CEHO.VYROBNI_PLAN);
			if (chBRozpocty.Checked) temp.Add(KOPIE_CEHO.ROZPOCTY);
			if (chBRealizace.Checked || chBZustatkovyRozpocet.Checked) temp.Add(KOPIE_CEHO.REALIZACE);
			if (chBInvRozpocet.Checked) temp.Add(KOPIE_CEHO.INVESTORSKY_ROZPOCET);
			if (chBKopirovatJakoMoznou.Checked) temp.Add(KOPIE_CEHO.JAKO_MOZNOU);
			if (chBHarmonogram.Checked) temp.Add(KOPIE_CEHO.HARMONOGRAM);
			if (chBZustatkovyRozpocet.Checked) temp.Add(KOPIE_CEHO.ZUSTATKOVY_ROZPOCET);
			KOPIE_CEHO[] retVal = new KOPIE_CEHO[temp.Count];
			temp.CopyTo(retVal);
			return retVal;
		}

		/// <summary>
		/// Collects the source codes: the marked grid rows in list mode, otherwise the single
		/// variant tree code or IZakazka code. It then builds a KopirovaniThread for the current
		/// mode. A variant copy goes into the kodKam IZakazka, and an IZakazka copy goes into the
		/// kodKam IUtvar.
		/// </summary>
		private void KopirujVThreadu()
		{
			ArrayList kterePrvky = new ArrayList();
			ArrayList velnevioExterniID = new ArrayList();
			if (chBOznaceneNaSeznamu.Checked)
			{
				kterePrvky = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();
			}
			else if (rbKopirovatVariantu.Checked)
				kterePrvky.Add(var.KodRStrom);
			else
				kterePrvky.Add(zak.KodVety);

			KopirovaniThread kt = null;

			// The "ASPE" call-context data belongs to this thread; it is handed over so that
			// ProvedKopirovani can set it on the worker thread.
			object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
			// Both flags are reset before the worker starts, so that the progress poller does not
			// stop at once because of an earlier run.
			povedlo_se = hotovo = false;

			if (rbKopirovatVariantu.Checked)
			{
				kt = new KopirovaniThread(
					context, textBox2.Text.Trim(), ZjistiCoKopirovat(), 
					var.KodRStrom, TYP_UZLU.VARIANTA, kodKam, TYP_UZLU.ZAKAZKA, kterePrvky, chBKopirovaniVCZatrideni.Checked, velnevioExterniID
					);
			}
			else
			{
				// When the velnevio parameter is on, an external ID is asked for each copied
				// project before anything starts. Cancelling any of these dialogs returns without
				// copying anything. The second argument tells the dialog whether several projects
				// are being copied.
				System.Data.DataSet ds_gp = SdileneObjekty.ModulASPESpravce.VratGParam();
				if (ds_gp.Tables[0].Rows[0]["velnevio"] is bool && (bool)ds_gp.Tables[0].Rows[0]["velnevio"])
				{
					if (kterePrvky.Count == 1)
					{
						foreach (int kterePrvek in kterePrvky)
						{
							frmKopieVELNEVIOExterniID kopFrm = new frmKopieVELNEVIOExterniID(this.var, false, velnevioExterniID, kterePrvek);
							if (kopFrm.ShowDialog() == DialogResult.OK)
							{
								// The ID list returned by each dialog replaces the list handed to
								// the next dialog, and later to the copy thread.
								velnevioExterniID = kopFrm.ExterniID;
							}
							else
								return;
						}
					}
					else
					{
						foreach (int kterePrvek in kterePrvky)
						{
							frmKopieVELNEVIOExterniID kopFrm = new frmKopieVELNEVIOExterniID(this.var, true, velnevioExterniID, kterePrvek);
							if (kopFrm.ShowDialog() == DialogResult.OK)
							{
								velnevioExterniID = kopFrm.ExterniID;
							}
							else
								return;
						}
					}
				}

				kt = new KopirovaniThread(
					context, textBox2.Text.Trim(), ZjistiCoKopirovat(), 
					zak.KodVety, TYP_UZLU.ZAKAZKA, kodKam, TYP_UZLU.UTVAR, kterePrvky, chBKopirovaniVCZatrideni.Checked, velnevioExterniID
					);
			}


			// ProvedKopirovani does the copying and ts_OnOperaceHotova reports the result; both
			// must be attached before the thread starts.
			kt.OnOperace += new KopirovaniThread.OperaceCallBack(
				ProvedKopirovani);

			kt.OnOperaceHotova2 += new KopirovaniThread.OperaceHotovaCallBack(
				ts_OnOperaceHotova);

			Thread workerThread_copy = new Thread(new ThreadStart(kt.Starter));
			workerThread_copy.Start();

			// ShowDialog blocks here while DoSomeWork, on a pool thread, drives the progress
			// window until hotovo is set or the user aborts.
			ProgressWindow pDialog = new ProgressWindow();
			pDialog.InfiniteMode = true;
			System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pDialog);
			pDialog.ShowDialog(this);
		}


		/// <summary>
		/// Sets hotovo before marshalling so that the progress poller stops even while the UI
		/// thread is busy. The method then calls itself on the UI thread through Invoke. After a
		/// success the user is asked whether to continue: answering No closes the form, and Yes
		/// keeps it open for another copy.
		/// </summary>
		private void ts_OnOperaceHotova( object status, bool povedlo_se)
		{
			hotovo = true;
			if (InvokeRequired)
			{
				Invoke(new KopirovaniThread.OperaceHotovaCallBack(ts_OnOperaceHotova), status, povedlo_se);
				return;
			}
			if (povedlo_se)
			{
				DialogResult res = MessageBox.Show(this, strCopyGood, StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
				// The same target can receive several copies but is recorded only once.
				if (!kodyZmenenychZakazek.Contains(kodKam))
				{
					kodyZmenenychZakazek.Add(kodKam);
				}
				if (res == DialogResult.No)
					Close();
			}
		}

		/// <summary>
		/// Checks the abort flag and hotovo every 500 ms. The finally block calls End on every exit
		/// path, including thread abort and interrupt.
		/// </summary>
		private void DoSomeWork(object status)
		{
			AspeClient.SdileneCtrls.Progress.IProgressCallback progress = status as AspeClient.SdileneCtrls.Progress.IProgressCallback; 
			
			try
			{
				progress.Begin();
				progress.SetText(strCopyBegin + " ...");

				while (true)
				{
					if (progress.IsAborting)
						return;
					if (hotovo)
						return;
					Thread.Sleep(500);
				}
			}
			catch (ThreadAbortException)
			{
				return;
			}
			catch (ThreadInterruptedException)
			{
				return;
			}
			finally
			{
				if (progress != null)
				{
					progress.End();
				}
			}
		}


		/// <summary>
		/// Runs once for all codes in seznamKodu and calls Kopiruj for each code in turn. The first
		/// exception sets hotovo, shows the error and skips the remaining codes. retVal holds only
		/// the result of the last Kopiruj call.
		/// </summary>
		private bool ProvedKopirovani(object context, object status, string znacka, KOPIE_CEHO[] co_kopirovat, int co, TYP_UZLU co_typ, int kam, TYP_UZLU kam_typ, ArrayList seznamKodu, bool ImportZatrideni, ArrayList velnevioExterniID)
		{
			hotovo = false;

			bool retVal = false;
			// The call context is per thread, so the copy calls made on this thread need the
			// context captured in KopirujVThreadu.
			CallContext.SetData("ASPE", context);
			int novyKod = -1;
			try
			{
				// index follows the position in seznamKodu, so velnevioExterniID must hold one ID
				// per code, in the same order.
				int index = -1;
				foreach (int i in seznamKodu)
				{
					index++;
					string newZnacka;
					KOPIE_S_DODATKY jakyDodatek;
					// In variant mode the list codes are IZakazka codes. The lookup finds the tree
					// code of that IZakazka's basic variant (k_var_zakl), and in list mode that
					// code becomes the source co. Outside list mode, co and znacka stay as the
					// thread passed them.
					if (this.rbKopirovatVariantu.Checked)
					{
						
						int KodStromu = 0;
						newZnacka = textBox2.Text.Trim();
						System.Data.DataSet ds_ = var.ProvedPrikazVracejiciData(
							"select kod from r_strom where k_vety = (select k_var_zakl from r_zakazky where kod =" + i +")and k_typ_uzlu = 11");
						if (ds_.Tables[0].Rows.Count > 0)
						{
							KodStromu = Convert.ToInt32(ds_.Tables[0].Rows[0]["kod"]);
						}
						if (chBOznaceneNaSeznamu.Checked)
						{
							System.Data.DataSet ds = var.ProvedPrikazVracejiciData(
								"select znacka from r_zakazky_var where kod = (select k_var_zakl from r_zakazky where kod = " + i + ")");
							if (ds.Tables[0].Rows.Count > 0)
							{
								newZnacka = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
							}
							// The new mark is the source mark, optionally prefixed. For example,
							// prefix "K-" and mark "S01" give "K-S01".
							znacka = newZnacka;
							if (chBOznacitKopii.Checked)
								znacka = textBox4.Text.Trim() + newZnacka;
						}
						if (chBOznaceneNaSeznamu.Checked)
							co = KodStromu;
					}
					else
					{
						newZnacka = textBox2.Text.Trim();
						if (chBOznaceneNaSeznamu.Checked)
						{
							newZnacka = var.ProvedPrikazVracejiciData(
								"select znacka from r_zakazky where kod = " + i).Tables[0].Rows[0]["znacka"].ToString().Trim();
							znacka = newZnacka;
							if (chBOznacitKopii.Checked)
								znacka = textBox4.Text.Trim() + newZnacka;
						}
						// In IZakazka mode each list code is copied directly.
						co = i;
					}
					// chBBezDodatku enables copying with amendments; the radio buttons in pDod
					// choose whether they follow the original or the current budget.
					jakyDodatek = KOPIE_S_DODATKY.BEZ_DODATKU;
					if (this.chBBezDodatku.Checked)
					{
						if (this.rbJakoPuvRozpocet.Checked)
							jakyDodatek = KOPIE_S_DODATKY.S_DODATKY_JAKO_U_PUVODNIHO;
						else
							jakyDodatek = KOPIE_S_DODATKY.S_DODATKY_JAKO_U_AKTUALNIHO;
					}
					retVal = SdileneObjekty.ModulASPESpravce.VratModulRozpocet().Kopiruj(
						znacka, co_kopirovat, co, co_typ, kam, kam_typ, jakyDodatek, out novyKod, chBKopirovaniVCZatrideni.Checked);
					// The budget module is released after each copy, so the next code fetches it
					// again.
					SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
					System.Data.DataSet ds_gp = SdileneObjekty.ModulASPESpravce.VratGParam();
					// External IDs are read by position, so a missing entry for this index throws
					// and ends the loop.
					if (ds_gp.Tables[0].Rows[0]["velnevio"] is bool && (bool)ds_gp.Tables[0].Rows[0]["velnevio"])
					{
						if (co_typ == TYP_UZLU.ZAKAZKA)
							SdileneObjekty.ModulASPESpravce.VratZakazku(novyKod).NastavVELNEVIOExterniID((string)velnevioExterniID[index].ToString().Trim());
					}
					// A variant copy with amendments taken from the original budget is
					// recalculated and saved afterwards.
					if (this.chBBezDodatku.Checked && this.rbJakoPuvRozpocet.Checked)
					{
						if (co_typ == TYP_UZLU.VARIANTA)
						{
							IVarianta IV = SdileneObjekty.ModulASPESpravce.VratVariantu(novyKod);
							GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(IV);
						}
					}
				}
			}
			catch (Exception e)
			{
				hotovo = true;
				MessageBox.Show(this, strCopyError + "\n" + e.ToString().Trim(), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return retVal;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// In IZakazka mode with duplicate checking on, the copy is refused when a new mark already
		/// exists. In list mode the conflicting marks are listed as 'A'; 'B', after the trailing ";
		/// " is cut.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			if (rbKopirovatStavbu.Checked && KontrDuplStaveb)
			{
				if (chBOznaceneNaSeznamu.Checked)
				{
					ArrayList zak_oznac = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();
					ArrayList I = GlobalObj.modulAspeI.ExistujeStavbaSeZnackou(zak_oznac, textBox4.Text);
					if (I != null && I.Count > 0)
					{
						string txt = "";
						foreach (object o in I)
							txt += "'" + o.ToString() + "'; ";
						txt = txt.Substring(0, txt.Length - 2);
						MessageBox.Show(
							string.Format(StringResource.GetString("strKontrDuplicitStaveb2"), txt),
							StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				else if (GlobalObj.modulAspeI.ExistujeStavbaSeZnackou(textBox2.Text.Trim(), -1))
				{
					MessageBox.Show(StringResource.GetString("strKontrDuplicitStaveb"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			KopirujVThreadu();
		}

		/// <summary>
		/// Checking chBKopirovatJakoMoznou also checks budgets and objects. Those Checked changes
		/// raise this handler again while povolAkce is true, so EnablujCB runs again with the new
		/// values.
		/// </summary>
		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			if (povolAkce)
			{
				EnablujCB();
				if (sender != null && sender is CheckBox && ((CheckBox)sender) == chBKopirovatJakoMoznou)
					if (chBKopirovatJakoMoznou.Checked)
                        chBRozpocty.Checked = chbObjekty.Checked = true;
			}
		}

		private void treeUtvary_AfterExpand(object sender, TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			NODEDATA info=null;

			info = (NODEDATA)node.Tag;

			MyAfterExpand(info);
		}

		/// <summary>
		/// Copying into the current record disables the tree and clears the target text. The target
		/// becomes the current IZakazka in variant mode, or its parent IUtvar in IZakazka mode.
		/// Unchecking recomputes the target from the tree selection.
		/// </summary>
		private void checkBox8_CheckedChanged(object sender, EventArgs e)
		{
			treeUtvary.Enabled = !chBKopieJakoAktZakazky.Checked;
			if (chBKopieJakoAktZakazky.Checked)
			{
				textBox3.Text = "";
				if (rbKopirovatVariantu.Checked)
					kodKam = kodAktualniZakazky;
				else
					kodKam = kodAktualnihoUtvaru;
			}
			else
			{
				NastavJemnoZakazky();
			}
		}

		/// <summary>
		/// The target is recomputed on every selection, and the checkbox rules follow because
		/// zak_typ_stav may have changed.
		/// </summary>
		private void treeUtvary_AfterSelect(object sender, TreeViewEventArgs e)
		{
			NastavJemnoZakazky();
			if (povolAkce)
				EnablujCB();
		}

		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			if (rbKopirovatVariantu.Checked)
			{
				chBKopieJakoAktZakazky.Checked = false;
				chBKopieJakoAktZakazky.Text = StringResource.GetString("strCopyToAS");
				label2.Text = StringResource.GetString("strCopyV");
				label4.Text = StringResource.GetString("strCopyToS");
				NastavJemnoZakazky();
				textBox1.Text = textBox2.Text = zn_var;
			}

		}

		/// <summary>
		/// Switches labels and marks to IZakazka mode; a null IZakazka or parent ends the setup
		/// silently. An unrealised variant forces a copy as possible. Leaving IZakazka mode also
		/// forces and locks that option. The final call re-applies the list-mode rules, which
		/// depend on the mode.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			if (rbKopirovatStavbu.Checked)
			{
				try
				{
					chBKopieJakoAktZakazky.Checked = false;
					chBKopieJakoAktZakazky.Enabled = ((IUtvar)zak.Parent).PravoAktualnihoUzivaka_Zapis;
					chBKopieJakoAktZakazky.Text = StringResource.GetString("strCopyToAU");
					label2.Text = StringResource.GetString("strCopyS");
					label4.Text = StringResource.GetString("strCopyToU");
					NastavJemnoZakazky();
					textBox1.Text = textBox2.Text = zn_zak;
					chBZustatkovyRozpocet.Enabled = true;
					if (!var_realizovana)
					{
						chBKopirovatJakoMoznou.Checked = true;
						chBKopirovatJakoMoznou.Enabled = false;
					}
					else
					{
						chBKopirovatJakoMoznou.Enabled = true;
					}
				}
				catch (NullReferenceException)
				{
				}
			}
			else
			{
				chBKopirovatJakoMoznou.Checked = true;chBKopirovatJakoMoznou.Enabled = false;
			}
			checkBox10_CheckedChanged(null,EventArgs.Empty);
		}

		/// <summary>
		/// Turns the selected tree node into kodKam, with 0 when the selection is not a valid
		/// target, which also disables the copy button. It also sets zak_typ_stav, the target text
		/// and the archive warning.
		/// </summary>
		private void NastavJemnoZakazky()
		{	
			int k= 0;
			zak_typ_stav = 0;
			richTextBox1.Text = "";
			textBox3.Text = "";
			TreeNode node;
			NODEDATA info=null;

			node = treeUtvary.SelectedNode;
			if (node != null)
			{
				info = (NODEDATA)node.Tag;
				if (info.kod != -1)
				{					
					// An IUtvar is a valid target only when, after loading, it has no children or
					// its first child is an IZakazka or variant node. It must also sit at the
					// deepest level: with 3 rows in c_typy_utvaru, a node at Level 1 gives 2 < 3
					// and is rejected, and one at Level 2 passes.
					if (rbKopirovatStavbu.Checked && info.TypDatUzlu == TYP_UZLU.UTVAR)
					{
						bool vrat_zaklvet = false;
						if (!node.IsExpanded)
						{
							node.Expand();
						}
						if (node.Nodes.Count == 0)
						{							
							vrat_zaklvet = true;
						}
						else
						{
							TreeNode d2 = node.Nodes[0];
							if (d2 != null)
							{
								NODEDATA ninfo2 = (NODEDATA)d2.Tag;
								if (ninfo2.TypDatUzlu == TYP_UZLU.ZAKAZKA || ninfo2.TypDatUzlu == TYP_UZLU.VARIANTA)
								{
									vrat_zaklvet = true;
								}								
							}
						}
						System.Data.DataSet ds2 = var.ProvedPrikazVracejiciData("select kod from c_typy_utvaru");
						if (ds2 != null && ds2.Tables.Count > 0)
						{
							int iii = ds2.Tables[0].Rows.Count;						
							if (node.Level + 1 < iii && vrat_zaklvet)
								vrat_zaklvet = false;
						}

						if (vrat_zaklvet)
						{
							textBox3.Text = node.Text;
							k = info.kod;
						}
					}
					// In variant mode, info.kod is a variant code. The owning IZakazka's typ_stav
					// is read, an archived IZakazka shows a message and yields no target, and
					// otherwise the target is the parent IZakazka of that variant.
					if (rbKopirovatVariantu.Checked)
					{
						if (info.TypDatUzlu == TYP_UZLU.ZAKAZKA || info.TypDatUzlu == TYP_UZLU.VARIANTA)
						{
							bool oknko=true;
							string sql = "select z.* from r_zakazky_var v " +
								" inner join r_zakazky z on z.kod = v.k_zakazka " +
								" where v.kod = " + info.kod;
							System.Data.DataSet ds = var.ProvedPrikazVracejiciData(sql);
							if (ds.Tables[0].Rows.Count > 0)
							{
								System.Data.DataRow rw = ds.Tables[0].Rows[0];
								zak_typ_stav = Convert.ToByte(rw["typ_stav"]);
								if (zak_typ_stav == (byte)Zakazky_typ_stav.STAV_ARCHIV)
								{
									richTextBox1.Text = StringResource.GetString("strCopProv");
									oknko = false;
								}
							}
							textBox3.Text = node.Text;
							if (oknko)
							{
								IVarianta iV =  GlobalObj.modulAspeI.OtevriVariantu(info.kod);
								if (iV!=null)								
									k = ((IZakazka)iV.Parent).KodVety;
							}
						}

					}

				}
			}

			kodKam = k;
		}


		private void checkBox9_CheckedChanged(object sender, EventArgs e)
		{
			if (povolAkce)
				EnablujCB();

		}

		/// <summary>
		/// Nodes whose enabled flag is false, such as units without write rights, cannot be
		/// selected.
		/// </summary>
		private void treeUtvary_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			e.Cancel = !((NODEDATA)e.Node.Tag).enabled;
		}

		/// <summary>
		/// The prefix box is usable only when list mode and the prefix option are both on.
		/// </summary>
		private void checkBox11_CheckedChanged(object sender, EventArgs e)
		{
			textBox4.Enabled =  chBOznacitKopii.Checked && chBOznaceneNaSeznamu.Checked;
		}

		/// <summary>
		/// An empty grid selection shows a warning and unchecks the option, which raises this
		/// handler again. In IZakazka mode with duplicate checking, list mode forces the prefix
		/// option on and locks it.
		/// </summary>
		private void checkBox10_CheckedChanged(object sender, EventArgs e)
		{
			if (chBOznaceneNaSeznamu.Checked)
			{
				ArrayList zak_oznac = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();

				if (zak_oznac == null)
				{
					MessageBox.Show(StringResource.GetString("strNaSeznamuNic"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					chBOznaceneNaSeznamu.Checked = false;
				}
			}

			if (chBOznaceneNaSeznamu.Checked)
			{
				textBox2.Enabled = false;
				if (KontrDuplStaveb && rbKopirovatStavbu.Checked)
				{
					chBOznacitKopii.Checked = true;
					chBOznacitKopii.Enabled = false;
				}
				else
					chBOznacitKopii.Enabled = true;
				textBox4.Enabled = chBOznacitKopii.Checked;
			}
			else
			{
				textBox2.Enabled = true;
				chBOznacitKopii.Checked = false;
				chBOznacitKopii.Enabled = false;
				textBox4.Enabled = false;
			}

		}

		/// <summary>
		/// List mode is disabled when the grid returns no selection or an empty one.
		/// </summary>
		private void KopirovaniVarianty_Load(object sender, EventArgs e)
		{
			ArrayList zak_oznac = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();

			if (zak_oznac == null)
			{
				chBOznaceneNaSeznamu.Enabled = false;
				return;
			}

			if (zak_oznac.Count < 1)
				chBOznaceneNaSeznamu.Enabled = false;
		}


		bool povedlo_se = false;
		/// <summary>
		/// Shared by the worker callback, the UI thread and the progress poller; volatile so that
		/// the polling loop in DoSomeWork sees each write.
		/// </summary>
		volatile bool hotovo = false;

		/// <summary>
		/// Stores the option on every change, so the constructor restores it next time.
		/// </summary>
		private void chBKopirovaniVCZatrideni_CheckedChanged(object sender, EventArgs e)
		{
			AspeClient.Tools.Konfigurace.ZapisKonfiguraci("ChceckBoxZatrideni", (object)chBKopirovaniVCZatrideni.Checked, true);
		}

		/// <summary>
		/// A residual budget forces objects and budgets on and realisation, copy as possible and
		/// amendments off, and locks all five. Unchecking only re-enables them and leaves their
		/// Checked values as they are. Each change here raises checkBox_CheckedChanged, which runs
		/// EnablujCB.
		/// </summary>
		private void chBZustatkovyRozpocet_CheckedChanged(object sender, EventArgs e)
		{
			if (chBZustatkovyRozpocet.Checked)
			{
				chbObjekty.Checked = true;
				chbObjekty.Enabled = false;
				chBRozpocty.Checked = true;
				chBRozpocty.Enabled = false;
				chBRealizace.Checked = false;
				chBRealizace.Enabled = false;
				chBKopirovatJakoMoznou.Checked = false;
				chBKopirovatJakoMoznou.Enabled = false;
				chBBezDodatku.Checked = false;
				chBBezDodatku.Enabled = false;
			}
			else
			{
				chBRealizace.Enabled = true;
				chBKopirovatJakoMoznou.Enabled = true;
				chBBezDodatku.Enabled = true;
				chBRozpocty.Enabled = true;
				chbObjekty.Enabled = true;
			}
		}

	}
}
