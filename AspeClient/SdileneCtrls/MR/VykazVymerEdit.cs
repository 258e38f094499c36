/*
 * Hosts a rich-text editor whose content lives twice, as the text of richTextBox and as the znacky
 * model, which holds the same text plus an ordered list of segments (Znacky.Znacka), each with a
 * length and a MOD of plain text, expression or result. SelectionChanged records the current
 * selection in vlozit and the previous one in odstranit. TextChanged turns those two regions into
 * an inserted and a removed range and hands them to the model. Typing '=' in expression mode, or
 * the sum command, makes the model compute and insert a result, which surfaces as PosledniVysledek
 * and its change events. Programmatic edits set insideTextChangingFunc so these handlers ignore
 * them. Clipboard copy and paste support a custom XML format, and formula codes chosen from a
 * dialog or combo are kept as a short most-recent-first list in the configuration store.
 */
using System;
using AspeClient.Tools;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using AspeClient.SdileneCtrls.MR.vv;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene;
using QuareNia.SdileneCtrls.MR;
namespace AspeClient.SdileneCtrls.MR
{
	/// <summary>
	/// Summary description for VykazVymerEdit.
	/// </summary>

	public class VykazVymerEdit : AspeClient.Tools.AspeBaseControl
	{
		#region declarations
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ImageList imageListContext;
		public bool					UzProbehlo=false;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set by KeyDown when Insert is pressed and consumed in richTextBox_KeyUp, so holding the
		/// key toggles InsertModeOn only once, on release.
		/// </summary>
		private bool				keyPressed = false;
		/// <summary>
		/// When true, ObnovStatusBar appends the three values set through PrMnozstvi, PrVykon and
		/// PrPocetDni to the status panel.
		/// </summary>
		private bool				pouzivatPromenne;
		/// <summary>
		/// Guard held during programmatic edits of richTextBox: TextChanged and SelectionChanged
		/// return early while it is set, and the posledniVysledek setter does not raise its event.
		/// Code that nests it saves and restores the old value rather than clearing it.
		/// </summary>
		private bool				insideTextChangingFunc;
		/// <summary>
		/// Set by the Mod setter while it flips the radio buttons, so their CheckedChanged handlers
		/// do not treat that as a user switch of mode.
		/// </summary>
		private bool				insideRadioButtonCheckChangingFunc = false;
		/// <summary>
		/// While set, ObnovStatusBar leaves the '*' modified marker off the mode panel.
		/// </summary>
		private bool				insideSelectionChangingFunc = false;

		/// <summary>
		/// While true, the Xml getter returns null instead of serializing; VlozSumu holds it around
		/// ZnackaVlozVysledek.
		/// </summary>
		private bool				suppressXmlGeneration;
		/// <summary>
		/// Raised by CHead and restored by CTail so that nested clipboard operations raise
		/// PosledniVysledekChanged only from the outermost call.
		/// </summary>
		private bool				suppressPosledniVysledekChangedGeneration;
		/// <summary>
		/// vlozit is the selection recorded at the last selection change and odstranit the one
		/// before it; richTextBox_TextChanged derives the inserted and removed ranges from the
		/// pair, and every programmatic edit resets both to keep that derivation valid.
		/// </summary>
		private Oblast				vlozit, odstranit;

		/// <summary>
		/// Set when the mode is switched by hand (F4 or a radio button); puvodniMod keeps the mode
		/// in force before a manual switch, so UpravMod can tell whether a segment change should
		/// override it.
		/// </summary>
		private bool				rucnePrepnutyMod;
		private MOD					puvodniMod;
		private string				puvodniXml = "";
		/// <summary>
		/// Mode captured at the last selection change; TextChanged tags newly typed text with it,
		/// turning M_VYSLEDEK into M_VYRAZ.
		/// </summary>
		private MOD					modPredZmenouPozice;

		/// <summary>
		/// Box text after the last processed change, passed to ZnackaZmenOblast as the old text and
		/// restored by richTextBox_TextChanged_RestoreText.
		/// </summary>
		private string				posledniText = "";
		/// <summary>
		/// Last KeyData seen by KeyDown; TextChanged compares its value modulo 256 with Delete and
		/// Back, which strips modifier bits such as Shift (65536 % 256 = 0).
		/// </summary>
		private Keys				posledniKlavesa = Keys.Return;

		private System.Collections.ArrayList	radky = new System.Collections.ArrayList();
		/// <summary>
		/// The model behind the editor; its text must match richTextBox.Text, and KorekceTextu
		/// compares the summed segment lengths with the box length.
		/// </summary>
		private Znacky				znacky = new Znacky();

		private string				isfJmeno = "VykazVymerEdit.nastaveni";

		/// <summary>
		/// Decimal places used to round PosledniVysledek and to format the status bar;
		/// puvodniPocetDesMist is compared in the Xml setter, and any difference forces a reload
		/// even when the XML itself is unchanged.
		/// </summary>
		private int					pocetDesetinnychMist = 4;
		private int					puvodniPocetDesMist = 6;

		/// <summary>
		/// Unrounded last result; the posledniVysledek property rounds it on every read.
		/// </summary>
		private double				_posledniVysledek;
		private string				jmenoPoslednihoVysledku;

		/// <summary>
		/// One colour per MOD, indexed through ClrNdx and used by the full recolouring in
		/// ObnovBarveniTextu.
		/// </summary>
		private Color[]				textColor;	// barby M_TEXT, M_VYRAZ, M_VYSLEDEK
		/// <summary>
		/// Cached formula rows bound to comboBox1; replacing it with an empty DataSet makes the
		/// next combo Enter query the rows again.
		/// </summary>
		System.Data.DataSet			dsVzorce = new System.Data.DataSet();
		/// <summary>
		/// Upper bound on the number of formula codes kept in alVzorce, and the combo's drop-down
		/// height in items.
		/// </summary>
		private int					velHistorie = 10;
		private System.Collections.ArrayList alVzorce = new System.Collections.ArrayList(); //kody vzorcu
		private string iszoFileVzorce = "VykazVymerVzorce.historie";
		/// <summary>
		/// Serializable wrapper around the code array so it can be written to and read back from
		/// Konfigurace as one object; NacistHistoriiVzorcu accepts only a stored value of this
		/// type.
		/// </summary>
		[Serializable]
		struct sKody
		{
			public int[] _kody;
			public sKody(int[] kody)
			{
				_kody = kody;
			}
		};
		/// <summary>
		/// Snapshots of the model for stepping back and forward; historiePozice is the index of the
		/// current snapshot.
		/// </summary>
		System.Collections.ArrayList historieZnacek = new System.Collections.ArrayList(127);
		private int historiePozice;

		//toolbar
		private System.Windows.Forms.ToolTip			toolTip1;
		private C1.Win.C1Command.C1CommandDock	c1CommandDock1;
		private C1.Win.C1Command.C1ToolBar		c1ToolBar1;
		private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
		private C1.Win.C1Command.C1CommandLink c1CommandLink1;
		private C1.Win.C1Command.C1CommandLink c1CommandLink2;
		private C1.Win.C1Command.C1CommandLink c1CommandLink3;
		private C1.Win.C1Command.C1CommandLink c1CommandLink4;
		private C1.Win.C1Command.C1CommandLink c1CommandLink5;
		private C1.Win.C1Command.C1CommandLink c1CommandLink6;
		private C1.Win.C1Command.C1CommandLink c1CommandLink7;
		private C1.Win.C1Command.C1Command c1Command1;
		private C1.Win.C1Command.C1Command c1Command2;
		private C1.Win.C1Command.C1Command c1Command3;
		private C1.Win.C1Command.C1Command c1Command4;
		private C1.Win.C1Command.C1Command c1Command5;
		private C1.Win.C1Command.C1Command c1Command6;
		private C1.Win.C1Command.C1Command c1Command7;
		private C1.Win.C1Command.C1ToolBar c1ToolBar2;
		private System.Windows.Forms.Panel panel1;
		private C1.Win.C1Command.C1CommandLink c1CommandLink8;
		private System.Windows.Forms.ComboBox comboBox1;
		private C1.Win.C1Command.C1CommandControl c1CommandControl2;
		/// <summary>
		/// Visible editor; VvRichTextBox adds AllowRepaint and the scrollbar save and restore that
		/// ObnovBarveniTextu relies on during a full recolour.
		/// </summary>
		private vv.VvRichTextBox richTextBox;
		private TextBoxs.AspeRadioButton radioButtonText;
		private TextBoxs.AspeRadioButton radioButtonVyraz;
		private StatusBarPanel statusBarPanelPrebiraSe;
		private StatusBarPanel statusBarPanelLine;
		private StatusBarPanel statusBarPanelMod;
		private C1.Win.C1Command.C1CommandLink c1CommandLink11;
		private C1.Win.C1Command.C1CommandLink c1CommandLink9;
		private C1.Win.C1Command.C1Command c1Command8;
		/// <summary>
		/// Label that VlozSumu inserts as plain text in front of a generated sum.
		/// </summary>
		private string uvozujiciText;

		/// <summary>
		/// Clipboard format names: the XML format is this control's own, the others are compared
		/// against GetFormats output in GenerujContextMenu and dispatched on in CPaste.
		/// </summary>
		private const string formatXML		= "XML";
		private const string formatRT		= "Rich Text Format";
		private const string formatSTRING0	= "Text";
		private const string formatSTRING1	= "UnicodeText";
		private const string formatSTRING2	= "System.String";
		private const string formatSTRING3	= "WindowsForms10PersistentObject";
		#endregion

		#region property

		/// <summary>
		/// Each of these setters stores its value and refreshes the status bar at once, so the
		/// displayed figures follow the caller.
		/// </summary>
		public bool PouzivatPromenne
		{
			set
			{
				pouzivatPromenne = value;
				ObnovStatusBar();
			}
		}
		/// <summary>
		/// The three values are stored in the model and shown only while pouzivatPromenne is true.
		/// </summary>
		public float PrMnozstvi
		{
			set
			{
				znacky.PrMnozstvi=value;
				ObnovStatusBar();
			}
		}
		public float PrVykon
		{
			set
			{
				znacky.PrVykon=value;
				ObnovStatusBar();
			}
		}
		public float PrPocetDni
		{
			set
			{
				znacky.PrPocetDni=value;
				ObnovStatusBar();
			}
		}
		/// <summary>
		/// Kept both here and in the model; the status bar shows the new precision only on its next
		/// refresh.
		/// </summary>
		public int PocetDesetinnychMist
		{
			get
			{
				return pocetDesetinnychMist;
			}
			set
			{
				pocetDesetinnychMist = value;
				znacky.PocetDesetinnychMist = value;
			}
		}

		public string UvozujiciTextCelkem
		{
			get { return uvozujiciText; }
			set {uvozujiciText=value;}
		}

		[ModifyAttribute("AB","8.10.2004",TypUpravy.Pridani, Popis="vystup pouze finalniho vzorce pro tisk")]
		public string VyslednyText
		{
			get { return znacky.VyslednyText;}
		}

		/// <summary>
		/// vrati text rich text boxu
		/// </summary>
		public string Text
		{
			get	{return znacky.text;}
		}

		/// <summary>
		/// Reading reports the box's Modified flag; writing first recolours under the guard so that
		/// the selection changes made by recolouring are not processed, then sets the flag.
		/// </summary>
		public bool TextZmenen
		{
			get
			{
				return richTextBox.Modified;
			}
			set
			{
				insideTextChangingFunc = true;
				ObnovBarveniTextu();
				insideTextChangingFunc = false;
				richTextBox.Modified = value;
			}
		}

		/// <summary>
		/// Clears Modified under the guard so the change raises no model processing.
		/// </summary>
		public void TextZmenenReset()
		{
			insideTextChangingFunc=true;
			richTextBox.Modified=false;
			insideTextChangingFunc=false;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string Xml
		{
			// Serializes the whole model on every read, so repeated reads repeat the work.
			get
			{
				if( suppressXmlGeneration == false && znacky != null)
					return znacky.XMLGeneruj();
				else
					return null;
			}
			set
			{
				// The model is rebuilt when the value is null or empty, when no previous XML is
				// held, when it differs from the last value set, or when the precision differs
				// from puvodniPocetDesMist; setting the same XML again at the same precision only
				// resets the history.
				if(value == null || value == "" || puvodniXml == null ||
					puvodniXml.CompareTo(value)!=0 || pocetDesetinnychMist != puvodniPocetDesMist)
				{
					// promazat puvodni hodnoty
					znacky.text = "";
					// The text, segments and both edit regions are cleared first, so a null or
					// empty value leaves an empty model.
					znacky.znacky.Clear();
					vlozit = new Oblast();
					odstranit = new Oblast();

					if(znacky != null && value!=null && value!="" && value.GetType().ToString() != System.DBNull.Value.ToString())
					{
						znacky.XMLKonfiguruj(value);
						// The new text is loaded under the guard so TextChanged does not try to
						// merge it into the old segments.
						insideTextChangingFunc = true;
						richTextBox.Text = znacky.text;
						insideTextChangingFunc = false;
					}

					// SuppressChanges is on while ObnovZnacky runs, so loading a value raises no
					// PosledniVysledekChanged.
					znacky.SuppressChanges = true;
					ObnovZnacky();
					znacky.SuppressChanges = false;
					posledniText = richTextBox.Text;
					// Written to the field, not the property, so loading raises no change event.
					_posledniVysledek = znacky.InitPosledniVysledek;

					ObnovStatusBar();
					// Forces a full recolour for the loaded text, then restores the caller's flag.
					bool tempBool = priznakKeScrollu;
					priznakKeScrollu = true;
					ObnovBarveniTextu();
					priznakKeScrollu = tempBool;
					puvodniXml = value;

					// The caret is placed at the end of the loaded text with nothing selected.
					richTextBox.SelectionStart = richTextBox.TextLength;
					richTextBox.SelectionLength = 0;
				}
				// After any set, the undo history restarts from the current content.
				historieInicializuj();
			}
		}

		/// <summary>
		/// Setting the mode also moves the radio buttons under their guard: M_VYSLEDEK shows as the
		/// expression button because only two buttons exist.
		/// </summary>
		private MOD Mod
		{
			get
			{
				return mod;
			}
			set
			{
				mod = value;
				switch(value)
				{
					case MOD.M_TEXT:
						insideRadioButtonCheckChangingFunc = true;
						radioButtonText.Checked = true;
						radioButtonVyraz.Checked = false;
						insideRadioButtonCheckChangingFunc = false;
						ObnovStatusBar();
						break;
					case MOD.M_VYRAZ:
					case MOD.M_VYSLEDEK:
						insideRadioButtonCheckChangingFunc = true;
						radioButtonText.Checked = false;
						radioButtonVyraz.Checked = true;
						insideRadioButtonCheckChangingFunc = false;
						ObnovStatusBar();
						break;
				}
			}
		}

		/// <summary>
		/// True when the selection ends at the end of the text.
		/// </summary>
		private bool RTB_EOF	// je kurzor na konci?
		{
			get
			{
				if(richTextBox.TextLength == richTextBox.SelectionStart + richTextBox.SelectionLength)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Tests the character just after the selection end; RTB_EOF is checked first so the index
		/// stays inside the text.
		/// </summary>
		private bool RTB_EOL	// je kurzor na konci radku?
		{
			get
			{
				if(!RTB_EOF && richTextBox.Text[richTextBox.SelectionLength + richTextBox.SelectionStart] == '\n')
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Tests the character just before the selection end, which with no selection is the one
		/// before the caret.
		/// </summary>
		private bool RTB_BOL	// je kurzor na zacatku radku?
		{
			get
			{
				if(richTextBox.SelectionStart > 0 && richTextBox.Text[richTextBox.SelectionLength + richTextBox.SelectionStart - 1] == '\n')
					return true;
				else
					return false;
			}
		}
		/// <summary>
		/// Backing field of Mod; assigning it directly, as UpravMod does, skips the radio button
		/// and status refresh.
		/// </summary>
		MOD mod;
		#endregion property

		/// <summary>
		/// KeyUp is attached here, outside InitializeComponent; everything that reads
		/// configuration, resources or the codebook module runs only outside the designer.
		/// </summary>
		public VykazVymerEdit()
		{
			InitializeComponent();

			richTextBox.KeyUp += new KeyEventHandler(richTextBox_KeyUp);	

			if(LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				znacky.PosledniVysledekChanged +=new Znacky.PosledniVysledekChangedHandler(znacky_PosledniVysledekChanged);
				znacky.TextChanged +=new EventHandler(znacky_TextChanged);
			}

			if(LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				// Sized by the number of MOD names (three), filled with default colours, then
				// overridden by any ARGB integers stored under the configuration keys that
				// Nastaveni writes.
				textColor = new Color[Enum.GetNames(typeof(MOD)).Length]; 
				textColor[ClrNdx(MOD.M_TEXT)]		= Color.Black;
				textColor[ClrNdx(MOD.M_VYRAZ)]		= Color.Blue;
				textColor[ClrNdx(MOD.M_VYSLEDEK)]	= Color.Red;

				object o = Konfigurace.VratKonfiguraci("vykazvymer_textColor");
				if(o is int)
					textColor[ClrNdx(MOD.M_TEXT)] = Color.FromArgb((int)o);

				o = Konfigurace.VratKonfiguraci("vykazvymer_vyrazColor");
				if(o is int)
					textColor[ClrNdx(MOD.M_VYRAZ)] = Color.FromArgb((int)o);

				o = Konfigurace.VratKonfiguraci("vykazvymer_vysledekColor");
				if(o is int)
					textColor[ClrNdx(MOD.M_VYSLEDEK)] = Color.FromArgb((int)o);

				uvozujiciText=StringResource.LoadString("strCelkem");
				NactiIkony();
				NastavToolBar();

				ObnovStatusBar();
				// Editing starts in expression mode, and the first history snapshot is taken from
				// the empty model.
				Mod = MOD.M_VYRAZ;		// VYRAZ / TEXT
				historieOtiskni();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Replaces the designer's image list; index 0 is the icon of the last context-menu entry,
		/// and indexes 1 to 8 are the toolbar images assigned in NastavToolBar in command order.
		/// </summary>
		private void NactiIkony()
		{
			imageListContext=new ImageList();
			// 0
			imageListContext.Images.Add(Resource.VratIkonu("modulAspe","icNavrat"));

			// 1
			imageListContext.Images.Add(AspeClient.SdileneCtrls.Properties.Resources.PR_ikony_1_03); //image 1 
			// 2
			imageListContext.Images.Add(AspeClient.SdileneCtrls.Properties.Resources.PR_ikony_1_05);
			// 3
			imageListContext.Images.Add(AspeClient.SdileneCtrls.Properties.Resources.PR_ikony_1_07);
			//4
			imageListContext.Images.Add(AspeClient.SdileneCtrls.Properties.Resources.PR_ikony_1_09);
			//5
			imageListContext.Images.Add(AspeClient.SdileneCtrls.Properties.Resources.PR_ikony_1_11);
			//6
			imageListContext.Images.Add(AspeClient.SdileneCtrls.Properties.Resources.PR_ikony_1_13);

            //7
            imageListContext.Images.Add(AspeClient.SdileneCtrls.Properties.Resources.save);
			//8
			imageListContext.Images.Add(AspeClient.SdileneCtrls.Properties.Resources.PR_ikony_1_17);
        }
		/// <summary>
		/// Must run after NactiIkony because it indexes images 1 to 8; the formula command is
		/// enabled only if the codebook rights for the configured "rezim" mode allow display.
		/// </summary>
		private void NastavToolBar()
		{
			c1Command1.Image=imageListContext.Images[1];
			c1Command2.Image=imageListContext.Images[2];
			c1Command3.Image=imageListContext.Images[3];
			c1Command4.Image=imageListContext.Images[4];
			c1Command5.Image=imageListContext.Images[5];
			c1Command6.Image=imageListContext.Images[6];
			c1Command7.Image=imageListContext.Images[7];
			c1Command8.Image=imageListContext.Images[8];

            c1Command1.Text=StringResource.LoadString("strTbSuma");
			c1Command2.Text=StringResource.LoadString("strTbVyjmout");
			c1Command3.Text=StringResource.LoadString("strTbKopirovat");
			c1Command4.Text=StringResource.LoadString("strTbVlozit");
			c1Command5.Text=StringResource.LoadString("strTbVlozitJako");
			c1Command6.Text=StringResource.LoadString("strTbSmazat");
			c1Command7.Text=StringResource.LoadString("strTbNastavit");
			c1Command8.Text=StringResource.LoadString("strTbVzorce");

			AspeSdilene.Struct.CiselnikyUserPrava cup= ModulASPESpravce.VratModulCiselnikVzorcu().VratCisPrava(System.Configuration.ConfigurationSettings.AppSettings["rezim"]);

			c1Command8.Enabled=cup.Zobrazovat;
		}

		/// <summary>
		/// Emptying the remembered XML makes the next Xml set rebuild the model even when the value
		/// is identical.
		/// </summary>
		public void MyReload()
		{
			puvodniXml = "";
		}
		/// <summary>
		/// Raised when the model reports a text change, through znacky_TextChanged.
		/// </summary>
		public event EventHandler TextChanged;
		private void GenerateTextChanged()
		{
			if(this.TextChanged != null)
			{
				EventArgs e = new EventArgs();
				this.TextChanged(this,e);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VykazVymerEdit));
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanelPrebiraSe = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelLine = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelMod = new System.Windows.Forms.StatusBarPanel();
			this.imageListContext = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.c1CommandDock1 = new C1.Win.C1Command.C1CommandDock();
			this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
			this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
			this.c1Command1 = new C1.Win.C1Command.C1Command();
			this.c1Command2 = new C1.Win.C1Command.C1Command();
			this.c1Command3 = new C1.Win.C1Command.C1Command();
			this.c1Command4 = new C1.Win.C1Command.C1Command();
			this.c1Command5 = new C1.Win.C1Command.C1Command();
			this.c1Command6 = new C1.Win.C1Command.C1Command();
			this.c1Command7 = new C1.Win.C1Command.C1Command();
			this.c1Command8 = new C1.Win.C1Command.C1Command();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink7 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink11 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandControl2 = new C1.Win.C1Command.C1CommandControl();
			this.c1CommandLink8 = new C1.Win.C1Command.C1CommandLink();
			this.panel1 = new System.Windows.Forms.Panel();
			this.c1CommandLink9 = new C1.Win.C1Command.C1CommandLink();
			this.richTextBox = new AspeClient.SdileneCtrls.MR.vv.VvRichTextBox();
			this.radioButtonText = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButtonVyraz = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelPrebiraSe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).BeginInit();
			this.c1CommandDock1.SuspendLayout();
			this.c1ToolBar1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// statusBar
			// 
			resources.ApplyResources(this.statusBar, "statusBar");
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelPrebiraSe,
            this.statusBarPanelLine,
            this.statusBarPanelMod});
			this.helpProvider.SetShowHelp(this.statusBar, ((bool)(resources.GetObject("statusBar.ShowHelp"))));
			this.statusBar.ShowPanels = true;
			this.statusBar.SizingGrip = false;
			this.toolTip.SetToolTipTitle(this.statusBar, resources.GetString("statusBar.ToolTipTitle"));
			// 
			// statusBarPanelPrebiraSe
			// 
			this.statusBarPanelPrebiraSe.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelPrebiraSe.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			resources.ApplyResources(this.statusBarPanelPrebiraSe, "statusBarPanelPrebiraSe");
			// 
			// statusBarPanelLine
			// 
			resources.ApplyResources(this.statusBarPanelLine, "statusBarPanelLine");
			this.statusBarPanelLine.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			// 
			// statusBarPanelMod
			// 
			resources.ApplyResources(this.statusBarPanelMod, "statusBarPanelMod");
			// 
			// imageListContext
			// 
			this.imageListContext.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageListContext, "imageListContext");
			this.imageListContext.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.Name = "comboBox1";
			this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
			this.comboBox1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
			this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
			this.comboBox1.Enter += new System.EventHandler(this.comboBox1_Enter);
			// 
			// c1CommandDock1
			// 
			this.c1CommandDock1.AllowFloat = false;
			this.c1CommandDock1.Controls.Add(this.c1ToolBar1);
			this.c1CommandDock1.Controls.Add(this.panel1);
			resources.ApplyResources(this.c1CommandDock1, "c1CommandDock1");
			this.c1CommandDock1.Id = 1;
			this.c1CommandDock1.Name = "c1CommandDock1";
			this.helpProvider.SetShowHelp(this.c1CommandDock1, ((bool)(resources.GetObject("c1CommandDock1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.c1CommandDock1, resources.GetString("c1CommandDock1.ToolTipTitle"));
			// 
			// c1ToolBar1
			// 
			this.c1ToolBar1.BackColor = System.Drawing.Color.White;
			this.c1ToolBar1.CommandHolder = this.c1CommandHolder1;
			this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLinkBase[] {
            this.c1CommandLink1,
            this.c1CommandLink2,
            this.c1CommandLink3,
            this.c1CommandLink4,
            this.c1CommandLink5,
            this.c1CommandLink6,
            this.c1CommandLink7,
            this.c1CommandLink11,
            this.c1CommandLink8});
			this.c1ToolBar1.Controls.Add(this.comboBox1);
			resources.ApplyResources(this.c1ToolBar1, "c1ToolBar1");
			this.c1ToolBar1.Movable = false;
			this.c1ToolBar1.Name = "c1ToolBar1";
			this.helpProvider.SetShowHelp(this.c1ToolBar1, ((bool)(resources.GetObject("c1ToolBar1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.c1ToolBar1, resources.GetString("c1ToolBar1.ToolTipTitle"));
			// 
			// c1CommandHolder1
			// 
			this.c1CommandHolder1.Commands.AddRange(new C1.Win.C1Command.C1Command[] {
            this.c1Command1,
            this.c1Command2,
            this.c1Command3,
            this.c1Command4,
            this.c1Command5,
            this.c1Command6,
            this.c1Command7,
            this.c1Command8,
            this.c1CommandControl2});
			this.c1CommandHolder1.Owner = this;
			// 
			// c1Command1
			// 
			this.c1Command1.Name = "c1Command1";
			resources.ApplyResources(this.c1Command1, "c1Command1");
			this.c1Command1.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_Click);
			// 
			// c1Command2
			// 
			this.c1Command2.Name = "c1Command2";
			resources.ApplyResources(this.c1Command2, "c1Command2");
			this.c1Command2.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command2_Click);
			// 
			// c1Command3
			// 
			this.c1Command3.Image = AspeClient.SdileneCtrls.Properties.Resources.aspe_ikony_14;
			this.c1Command3.Name = "c1Command3";
			resources.ApplyResources(this.c1Command3, "c1Command3");
			this.c1Command3.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command3_Click);
			// 
			// c1Command4
			// 
			this.c1Command4.Name = "c1Command4";
			resources.ApplyResources(this.c1Command4, "c1Command4");
			this.c1Command4.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command4_Click);
			// 
			// c1Command5
			// 
			this.c1Command5.Name = "c1Command5";
			resources.ApplyResources(this.c1Command5, "c1Command5");
			this.c1Command5.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command5_Click);
			// 
			// c1Command6
			// 
			this.c1Command6.Image = AspeClient.SdileneCtrls.Properties.Resources.aspe_ikony_13;
			this.c1Command6.Name = "c1Command6";
			resources.ApplyResources(this.c1Command6, "c1Command6");
			this.c1Command6.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command6_Click);
			// 
			// c1Command7
			// 
			this.c1Command7.Name = "c1Command7";
			resources.ApplyResources(this.c1Command7, "c1Command7");
			this.c1Command7.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command7_Click);
			// 
			// c1Command8
			// 
			this.c1Command8.Name = "c1Command8";
			this.c1Command8.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command8_Click);
			// 
			// c1CommandLink1
			// 
			this.c1CommandLink1.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink1.Command = this.c1Command1;
			// 
			// c1CommandLink2
			// 
			this.c1CommandLink2.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink2.Command = this.c1Command2;
			// 
			// c1CommandLink3
			// 
			this.c1CommandLink3.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink3.Command = this.c1Command3;
			// 
			// c1CommandLink4
			// 
			this.c1CommandLink4.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink4.Command = this.c1Command4;
			// 
			// c1CommandLink5
			// 
			this.c1CommandLink5.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink5.Command = this.c1Command5;
			// 
			// c1CommandLink6
			// 
			this.c1CommandLink6.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink6.Command = this.c1Command6;
			// 
			// c1CommandLink7
			// 
			this.c1CommandLink7.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink7.Command = this.c1Command7;
			// 
			// c1CommandLink11
			// 
			this.c1CommandLink11.Command = this.c1CommandControl2;
			// 
			// c1CommandControl2
			// 
			this.c1CommandControl2.Control = this.comboBox1;
			this.c1CommandControl2.Name = "c1CommandControl2";
			// 
			// c1CommandLink8
			// 
			this.c1CommandLink8.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink8.Command = this.c1Command8;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.radioButtonText);
			this.panel1.Controls.Add(this.radioButtonVyraz);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// richTextBox
			// 
			this.richTextBox.AllowRepaint = true;
			this.richTextBox.DetectUrls = false;
			resources.ApplyResources(this.richTextBox, "richTextBox");
			this.richTextBox.HideSelection = false;
			this.richTextBox.Name = "richTextBox";
			this.helpProvider.SetShowHelp(this.richTextBox, ((bool)(resources.GetObject("richTextBox.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.richTextBox, resources.GetString("richTextBox.ToolTipTitle"));
			this.richTextBox.SelectionChanged += new System.EventHandler(this.richTextBox_SelectionChanged);
			this.richTextBox.TextChanged += new System.EventHandler(this.richTextBox_TextChanged);
			this.richTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox_KeyDown);
			this.richTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox_KeyPress);
			// 
			// radioButtonText
			// 
			resources.ApplyResources(this.radioButtonText, "radioButtonText");
			this.radioButtonText.Name = "radioButtonText";
			this.helpProvider.SetShowHelp(this.radioButtonText, ((bool)(resources.GetObject("radioButtonText.ShowHelp"))));
			this.toolTip.SetToolTip(this.radioButtonText, resources.GetString("radioButtonText.ToolTip"));
			this.toolTip1.SetToolTip(this.radioButtonText, resources.GetString("radioButtonText.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.radioButtonText, resources.GetString("radioButtonText.ToolTipTitle"));
			this.radioButtonText.CheckedChanged += new System.EventHandler(this.radioButtonText_CheckedChanged);
			// 
			// radioButtonVyraz
			// 
			resources.ApplyResources(this.radioButtonVyraz, "radioButtonVyraz");
			this.radioButtonVyraz.Name = "radioButtonVyraz";
			this.helpProvider.SetShowHelp(this.radioButtonVyraz, ((bool)(resources.GetObject("radioButtonVyraz.ShowHelp"))));
			this.toolTip.SetToolTip(this.radioButtonVyraz, resources.GetString("radioButtonVyraz.ToolTip"));
			this.toolTip1.SetToolTip(this.radioButtonVyraz, resources.GetString("radioButtonVyraz.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.radioButtonVyraz, resources.GetString("radioButtonVyraz.ToolTipTitle"));
			this.radioButtonVyraz.CheckedChanged += new System.EventHandler(this.radioButtonVyraz_CheckedChanged);
			// 
			// VykazVymerEdit
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.richTextBox);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.c1CommandDock1);
			this.Name = "VykazVymerEdit";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelPrebiraSe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).EndInit();
			this.c1CommandDock1.ResumeLayout(false);
			this.c1ToolBar1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#region source methods

		/// <summary>
		/// With rucne true, records the current mode as puvodniMod and marks the switch as manual;
		/// a request for M_VYSLEDEK selects text mode, since results are not typed directly.
		/// </summary>
		private void PrepniMod(MOD m, bool rucne)
		{
			if(rucne)
			{
				puvodniMod = Mod;
				rucnePrepnutyMod = true;
			}
			switch(m)
			{
				case MOD.M_TEXT:
					Mod = MOD.M_TEXT;
					break;
				case MOD.M_VYRAZ:
					Mod = MOD.M_VYRAZ;
					break;
				case MOD.M_VYSLEDEK:
					Mod = MOD.M_TEXT;
					break;
			}
		}

		/// <summary>
		/// Looks up the mode of the segment at p+1 and adopts it unless a manual switch is in force
		/// and that segment has the same mode as before the switch. If the adopted mode is
		/// M_VYSLEDEK and the selection end is at a segment end, the field is set to M_VYRAZ so
		/// typing continues as an expression.
		/// </summary>
		private void UpravMod(int p)
		{
			MOD m = znacky.ZnackaNajdi(p+1, mod);
			if( !rucnePrepnutyMod ||
				(rucnePrepnutyMod && m != puvodniMod)
				)
			{
				Mod = m;
				rucnePrepnutyMod = false;
				if(mod == MOD.M_VYSLEDEK && znacky.ZnackaKonec(richTextBox.SelectionStart + richTextBox.SelectionLength +1))
					mod = MOD.M_VYRAZ;
			}
		}

		/// <summary>
		/// Toggled by the Insert key; when on, richTextBox_TextChanged widens the removed range to
		/// the inserted length so typed characters overwrite.
		/// </summary>
		bool insertModeOn = false;

		public bool InsertModeOn
		{
			get {return insertModeOn;}
			set{insertModeOn = value;}
		}

		/// <summary>
		/// Reads round the raw value with Matika.Round to pocetDesetinnychMist places; writes raise
		/// PosledniVysledekChanged only when the raw value actually changes and no text-changing
		/// guard is held.
		/// </summary>
		private double posledniVysledek
		{
			get
			{
				return Matika.Round(_posledniVysledek, pocetDesetinnychMist);
			}
			set
			{
				bool b = (_posledniVysledek != value);
				_posledniVysledek = value;
				if(b && insideTextChangingFunc == false)
				{
					PosledniVysledekChangedGenerate();
				}
			}
		}

		public double PosledniVysledek 
		{
			get { return posledniVysledek; }
		}

		/// <summary>
		/// Does nothing while no handler is attached or while CHead suppression is active.
		/// </summary>
		private void PosledniVysledekChangedGenerate()
		{
			if(PosledniVysledekChanged	!= null	&& suppressPosledniVysledekChangedGeneration==false)
			{
				EventArgs e = new EventArgs();
				this.PosledniVysledekChanged(this,e);
			}
		}
		public	delegate void PosledniVysledekChangedHandler(object sender, System.EventArgs e);
		public event PosledniVysledekChangedHandler	PosledniVysledekChanged;

		/// <summary>
		/// Raised at the end of every processed text change, subject to the same suppression flag
		/// as PosledniVysledekChanged.
		/// </summary>
		private void VymeraChangedGenerate()
		{
			if(suppressPosledniVysledekChangedGeneration==false	&& this.VymeraChanged != null)
			{
				EventArgs e = new EventArgs();
				this.VymeraChanged(this,e);
			}
		}

		public	delegate void VymeraChangedHandler(object sender, System.EventArgs e);
		public event VymeraChangedHandler VymeraChanged;

		/// <summary>
		/// Zjisti, zda se retezec vyskytuje v XML aktualniho textu
		/// </summary>
		public bool VzorecExistuje(string co)
		{
			// Plain substring search in freshly generated XML; it returns false while XML
			// generation is suppressed and the getter gives null.
			if(this.Xml == null || this.Xml.IndexOf(co) == -1) return false;
			else  return true;
		}

		//		NASTAVENI
		// ++++++++++++++

		private string IsolatedStoragePrectiHodnotu(string jmeno)
		{
			// Returns the stored configuration value as a string, or null when nothing is stored.
			object o = Konfigurace.VratKonfiguraci(jmeno);
			if(o==null) return null;
			else return o.ToString();
		}

		private void IsolatedStorageZapisHodnotu(string jmeno, string hodnota)
		{
			Konfigurace.ZapisKonfiguraci(jmeno, hodnota, false);
		}

		/// <summary>
		/// Copies the three colours, the label and the precision into the dialog; on OK only the
		/// colours are read back and persisted as ARGB integers under the keys the constructor
		/// reads. Recolouring runs whatever the dialog result.
		/// </summary>
		private void Nastaveni()
		{
			Nastaveni dlgNst = new Nastaveni();
			dlgNst.SelectedColor[ClrNdx(MOD.M_TEXT)]	= textColor[ClrNdx(MOD.M_TEXT)];
			dlgNst.SelectedColor[ClrNdx(MOD.M_VYRAZ)]	= textColor[ClrNdx(MOD.M_VYRAZ)];
			dlgNst.SelectedColor[ClrNdx(MOD.M_VYSLEDEK)]= textColor[ClrNdx(MOD.M_VYSLEDEK)];

			dlgNst.Celkem=uvozujiciText;
			dlgNst.PocetDesetinnychMist = pocetDesetinnychMist;
			dlgNst.UpdateTestText();

			if(dlgNst.ShowDialog() == DialogResult.OK)
			{		

				textColor[ClrNdx(MOD.M_TEXT)]		= dlgNst.SelectedColor[ClrNdx(MOD.M_TEXT)];
				textColor[ClrNdx(MOD.M_VYRAZ)]		= dlgNst.SelectedColor[ClrNdx(MOD.M_VYRAZ)];
				textColor[ClrNdx(MOD.M_VYSLEDEK)]	= dlgNst.SelectedColor[ClrNdx(MOD.M_VYSLEDEK)];
				
				Konfigurace.ZapisKonfiguraci("vykazvymer_textColor",textColor[ClrNdx(MOD.M_TEXT)].ToArgb(), false);
				Konfigurace.ZapisKonfiguraci("vykazvymer_vyrazColor",textColor[ClrNdx(MOD.M_VYRAZ)].ToArgb(), false);
				Konfigurace.ZapisKonfiguraci("vykazvymer_vysledekColor",textColor[ClrNdx(MOD.M_VYSLEDEK)].ToArgb(), false);
			}
			ObnovBarveniTextu();
		}

		/// <summary>
		/// Inserts at the caret a plain-text label, an expression adding the names of every result
		/// segment that starts before the caret, an "=" result segment, and the computed value.
		/// With results A and B earlier in the text the inserted run is label, "A+B", "=", value;
		/// with none the expression is "0". Any selection is deleted first.
		/// </summary>
		private void VlozSumu()
		{
			int selS = this.richTextBox.SelectionStart;
			int oldSelS = selS;
			string text = "0";

			if(znacky.text == null)
			{
				znacky.text = new string(new char[0]);
			}
			// The whole insertion runs under the guard; the change event is raised explicitly at
			// the end because the guard silences the setter.
			insideTextChangingFunc = true;

			if(this.richTextBox.SelectionLength > 0)
			{
				znacky.text = znacky.text.Remove(this.richTextBox.SelectionStart, this.richTextBox.SelectionLength);
				znacky.ZnackaSmazOblast(new Oblast(richTextBox.SelectionStart, this.richTextBox.SelectionLength),true);
			}

			int delka=0;
			//najdi pocatek
			int znNdx = znacky.ZnackaNajdi(oldSelS, ref delka);
			// If the caret falls inside a segment, that segment is split and insertion continues
			// after its left half.
			if(znacky.ZnackaRozdel(znNdx, delka, oldSelS))
				znNdx++;
			//vloz "Celkem"
			if(UvozujiciTextCelkem==null)
				UvozujiciTextCelkem=StringResource.LoadString("strCelkem");

			// Each inserted string gets its own segment, and znNdx advances so the next segment
			// follows it.
			znacky.text = znacky.text.Insert(oldSelS, UvozujiciTextCelkem);
			znacky.znacky.Insert(znNdx++, new Znacky.Znacka( UvozujiciTextCelkem.Length, MOD.M_TEXT, "") );
			oldSelS +=  UvozujiciTextCelkem.Length;

			bool first = true;
			delka = 0;
			// Walks segments while their accumulated start offset is below the original caret; the
			// label inserted at the caret starts exactly there and is therefore excluded.
			foreach(Znacky.Znacka zn in znacky.znacky)
			{
				if(delka < selS)
				{
					if(zn.mod == MOD.M_VYSLEDEK)
					{
						if(!first)
							text = text + "+";
						else
							text = "";
						first = false;
						text = text + zn.jmeno;
					}
					delka += zn.delka;
				}
			}
			znacky.text = znacky.text.Insert(oldSelS, text);
			znacky.znacky.Insert(znNdx++, new Znacky.Znacka( text.Length, MOD.M_VYRAZ, "") );
			oldSelS += text.Length;

			znacky.text = znacky.text.Insert(oldSelS, "=");
			znacky.znacky.Insert(znNdx++, new Znacky.Znacka( 1, MOD.M_VYSLEDEK, "") );
			suppressXmlGeneration = true;
			// ZnackaVlozVysledek returns a character count by which the caret is moved; any read
			// of Xml during the call returns null.
			this.richTextBox.SelectionStart += znacky.ZnackaVlozVysledek(oldSelS+1);
			suppressXmlGeneration = false;
			// After three inserts znNdx is one past the "=" segment, so start znNdx-4 with length
			// 5 covers the segment before the label through the one after "=".
			znacky.ZnackaOptimalizujRozsah(new Oblast(znNdx-4, 5));

			// kurzor za vlozeny vysledek
			delka = 0;
			// Finds the segment at the end of the expression and puts the caret just past it, that
			// is after the inserted result.
			znNdx = znacky.ZnackaNajdi( oldSelS, ref delka);
			Znacky.Znacka z = (Znacky.Znacka)znacky.znacky[znNdx];
			oldSelS = delka + z.delka;

			this.richTextBox.Text = znacky.text;
			this.richTextBox.SelectionStart = oldSelS;
			this.richTextBox.SelectionLength = 0;
			// Both edit regions are reset to the caret so the next TextChanged measures from here.
			odstranit = this.vlozit;
			vlozit = new Oblast(oldSelS, 0);
			ObnovText(znacky.text);
			// The flag forces a full recolour of all segments instead of only setting the typing
			// colour.
			priznakKeScrollu = true;
			ObnovBarveniTextu();
			priznakKeScrollu = false;
			ObnovStatusBar();
			insideTextChangingFunc = false;
			PosledniVysledekChangedGenerate();
		}
		
		/// <summary>
		/// index do pole barev v textColor[]
		/// </summary>
		public static int ClrNdx(MOD m)
		{
			switch(m)
			{
				case MOD.M_TEXT:
					return 0;
				case MOD.M_VYRAZ:
					return 1;
				case MOD.M_VYSLEDEK:
					return 2;
				default: return -1;
			}
		}
		/// <summary>
		/// start and length are character positions in most uses, but VlozSumu, CPutXML and
		/// TextChanged also pass segment index ranges in it to ZnackaOptimalizujRozsah.
		/// </summary>
		public struct Oblast {public int start; public int length; public Oblast(int start, int length) {this.start=start; this.length=length;}};
		public enum MOD {M_TEXT, M_VYRAZ, M_VYSLEDEK};

		/// <summary>
		/// When false, ObnovBarveniTextu only sets the colour for the next typed text; when true it
		/// recolours every segment. ObnovText also sets it as a side effect.
		/// </summary>
		private bool priznakKeScrollu;
			
		/// <summary>
		/// The fast path sets a fixed colour per mode for text typed next, without using textColor.
		/// The full path walks the segments from offset 0, selecting each by its length and
		/// applying textColor for its mode: lengths 5, 3 and 1 select [0,5), [5,8) and [8,9).
		/// Repaint, selection and scroll position are saved and restored, and the guard keeps those
		/// selections from being processed.
		/// </summary>
		private void ObnovBarveniTextu()
		{
			if(priznakKeScrollu == false && mod == MOD.M_VYRAZ)
			{
				richTextBox.SelectionColor = Color.Blue;
				return;
			}
			else
				if(priznakKeScrollu == false && mod == MOD.M_TEXT)
			{
				richTextBox.SelectionColor = Color.Black;
				return;
			}
			else
				if(priznakKeScrollu == false && mod == MOD.M_VYSLEDEK)
			{
				richTextBox.SelectionColor = Color.Red;
				return;
			}

			insideTextChangingFunc = true;
			richTextBox.AllowRepaint = false;
			richTextBox.ZapamatujPoziciScrollbaru();
			int start =0, dalsi =0;
			int selS = richTextBox.SelectionStart;
			int selL = richTextBox.SelectionLength;
			for(int i=0; i<znacky.znacky.Count; i++)
			{
				Znacky.Znacka z = (Znacky.Znacka) znacky.znacky[i];
				richTextBox.Select(start, z.delka);
				dalsi = start+z.delka;
				richTextBox.SelectionColor = textColor[ClrNdx(z.mod)];
				start=dalsi;
			}
			
			richTextBox.SelectionStart = selS;
			richTextBox.SelectionLength = selL;

			richTextBox.NastavZpatkyPoziciScrollbaruKterouJsiSiPredtimZapamatoval();
			richTextBox.AllowRepaint = true;

			insideTextChangingFunc = false;
		}

		/// <summary>
		/// Shows a mode symbol with '*' when modified, the caret line as current/total with an
		/// empty box counted as one line, and the rounded last result with its name.
		/// </summary>
		private void ObnovStatusBar()
		{
			string modif;
			switch(mod)
			{
				case MOD.M_TEXT:
					modif = "abc";
					break;
				case MOD.M_VYRAZ:
					modif = "1+2";
					break;
				case MOD.M_VYSLEDEK:
					modif = "=[]";
					break;
				default:
					modif = "???";
					break;
			}
			if(!insideSelectionChangingFunc && TextZmenen)
			{
				modif = modif + "*";
			}

			statusBarPanelMod.Text = modif;
			statusBarPanelLine.Text = string.Format("{0}/{1}",(richTextBox.GetLineFromCharIndex(richTextBox.SelectionStart+richTextBox.SelectionLength)+1), (richTextBox.Lines.Length==0? 1: richTextBox.Lines.Length));
			jmenoPoslednihoVysledku = znacky.JmenoPoslednihoVysledku;

			// format digits
			StringBuilder sblm = new StringBuilder(15);
			// Builds a numeric format of "#,0." followed by one zero per decimal place; with 4
			// places it is {0:#,0.0000}, so 1234.5 is shown with a group separator and four
			// decimals in the current culture.
			sblm.Append(":#,0.");
			for(int i=0; i<pocetDesetinnychMist; i++)
				sblm.Append("0");

			// The label comes from the "strCelkem" resource on each refresh, not from
			// UvozujiciTextCelkem.
			string s = string.Format(StringResource.LoadString("strCelkem") +" {0" + sblm.ToString() + "} " + "[{1}]", PosledniVysledek, jmenoPoslednihoVysledku);
			if(pouzivatPromenne)
			{
				s = s + string.Format("    " +  StringResource.LoadString("strMnozstvi") +": {0" + sblm.ToString() + "} ["+  StringResource.LoadString("strMnozstviSkratka") +"]", znacky.PrMnozstvi);
				s = s + string.Format("    " +  StringResource.LoadString("strVykon") +": {0" + sblm.ToString() + "} ["+  StringResource.LoadString("strVykonSkratka") +"]", znacky.PrVykon);
				s = s + string.Format("    " +  StringResource.LoadString("strPocetDní") +": {0" + sblm.ToString() + "} ["+  StringResource.LoadString("strPocetDniSkratka") +"]", znacky.PrPocetDni);
			}
			statusBarPanelPrebiraSe.Text = s;
		}

		/// <summary>
		/// Replaces the box text only when it differs, keeping the selection positions; it also
		/// sets priznakKeScrollu, true after a replacement and false otherwise, so the next
		/// recolour is full only when text was replaced.
		/// </summary>
		private void ObnovText(string t)
		{
			if(richTextBox.Text.CompareTo(t) != 0)
			{
				priznakKeScrollu = true;
				int selS = richTextBox.SelectionStart;
				int selL = richTextBox.SelectionLength;
				richTextBox.Text = t;
				richTextBox.SelectionStart = selS;
				richTextBox.SelectionLength = selL;
			}
			else
			{
				priznakKeScrollu = false;
			}
		}

		private void ObnovZnacky()
		{
			// nastavi promene
			int selS = richTextBox.SelectionStart;
			int selL = richTextBox.SelectionLength;
			double oldPosledniVysledek = znacky.PosledniVysledek;
			// The guard is saved and restored instead of cleared because callers may already hold
			// it.
			bool pomIT = insideTextChangingFunc;
			insideTextChangingFunc = true;
			// nech to tady! jinak je nepresne posledni vysledek..
			znacky.ZnackaObnov();			
			ObnovText(znacky.text);
			insideTextChangingFunc = pomIT;
			// The event is raised only when the model recomputation changed the last result and
			// neither the model nor the control suppresses changes.
			if(znacky.SuppressChanges==false  && suppressPosledniVysledekChangedGeneration==false)
			{
				EventArgs e = new EventArgs();
				if(PosledniVysledekChanged != null  && oldPosledniVysledek.CompareTo(znacky.PosledniVysledek)!=0)
					this.PosledniVysledekChanged(this,e);
			}
		}
		/// <summary>
		/// Runs only when the box holds more characters than the segments cover; it recolours and
		/// then clamps the caret and selection to the box length.
		/// </summary>
		private void KorekceTextu()
		{
			// old.text a novy text se lisi!!
			int len=0;
			foreach(Znacky.Znacka zn in znacky.znacky)
			{
				len += zn.delka;
			}
			if(len != richTextBox.TextLength && richTextBox.TextLength > len)
			{
				int selS = richTextBox.SelectionStart;
				int selL = richTextBox.SelectionLength;
				ObnovBarveniTextu();
				if( selS <= richTextBox.TextLength)
					richTextBox.SelectionStart = selS;
				else
					richTextBox.SelectionStart = richTextBox.TextLength;
				if(selS + selL <= richTextBox.TextLength)
					richTextBox.SelectionLength = selL;
			}
		}

		#region cliwboard
		/// <summary>
		/// Builds a separate model holding the selected text and the segments it overlaps, trimmed
		/// to the selection, then serializes it. Segments of lengths 5, 4, 3 with a selection from
		/// 2 to 11: the first piece shrinks by 2 to 3, the last is cut to 11-9=2, giving 3+4+2=9
		/// characters.
		/// </summary>
		private string CGetXML()
		{
			Znacky neco = new Znacky();
			neco.text =znacky.text.Substring(richTextBox.SelectionStart, richTextBox.SelectionLength);
			int selE = richTextBox.SelectionStart+richTextBox.SelectionLength;
			int delkaStart = 0, delkaEnd = 0;
			// When the selection ends exactly on a segment end, the index found for selE is
			// treated as the following segment, so one is subtracted.
			bool poslEnd = znacky.ZnackaKonec(selE)==true;
			int poslStartNdx = znacky.ZnackaNajdi(richTextBox.SelectionStart, ref delkaStart),
				posledniEnd = znacky.ZnackaNajdi(selE, ref delkaEnd)- (poslEnd==true ? 1 : 0);

			Znacky.Znacka[] z = new Znacky.Znacka[posledniEnd-poslStartNdx+1];
			znacky.znacky.CopyTo(poslStartNdx, z, 0, posledniEnd-poslStartNdx+1);
			neco.znacky.AddRange(z);

			if(poslStartNdx != -1)
			{
				Znacky.Znacka zn = (Znacky.Znacka)neco.znacky[0];
				// delkaStart is treated as the offset where the first overlapped segment starts,
				// so the part before the selection is cut off.
				zn.delka-=richTextBox.SelectionStart - delkaStart;
				neco.znacky[0] = zn;
			}
			if(!poslEnd && posledniEnd != -1)
			{
				Znacky.Znacka zn = (Znacky.Znacka)neco.znacky[neco.znacky.Count-1];
				zn.delka=selE-delkaEnd;
				neco.znacky[neco.znacky.Count-1] = zn;
			}
			return neco.XMLGeneruj();
		}
		private string CGetRTF()
		{
			return richTextBox.SelectedRtf;
		}
		private string CGetUnicode()
		{
			return richTextBox.SelectedText;
		}
		/// <summary>
		/// CGetString, CGetText and CGetSerializable all return the same plain selected text.
		/// </summary>
		private string CGetString()
		{
			return CGetUnicode();
		}
		private string CGetText()
		{
			return CGetUnicode();
		}
		private string CGetSerializable()
		{
			return CGetUnicode();
		}

		/// <summary>
		/// Parses the XML into its own model, merges its segments into znacky at the selection end,
		/// inserts its text there, and puts the caret after it. Callers are expected to remove any
		/// selection first.
		/// </summary>
		private void CPutXML(string text)
		{
			Znacky vlozit = new Znacky();
			vlozit.XMLKonfiguruj(text);

			//brani spotecnym znackam "TISKNI"
			for(int i=0; i!=vlozit.znacky.Count; i++)
			{
				// A pasted result segment whose name already belongs to a result segment in this
				// text has its name set to null, so no two results share one name.
				Znacky.Znacka zn=(Znacky.Znacka)vlozit.znacky[i];
				if(zn.mod==MOD.M_VYSLEDEK)
				{
					bool kolizeRamcuVysledku=false;
					for(int j=0;j!=znacky.znacky.Count; j++)
					{
						Znacky.Znacka zn1=(Znacky.Znacka)znacky.znacky[j];
						if(zn1.mod == MOD.M_VYSLEDEK && zn1.jmeno==zn.jmeno )
							kolizeRamcuVysledku=true;
					}
					if(kolizeRamcuVysledku)
					{
						zn.jmeno=null;
						vlozit.znacky[i]=zn;	
					}
				}
			}


			int selS = this.richTextBox.SelectionStart + this.richTextBox.SelectionLength;
			int delka=0;
			int znNdx = znacky.ZnackaNajdi(selS, ref delka);
			// If the insertion point splits a segment, the pasted segments go after its left half.
			znacky.znacky.InsertRange(znNdx
				+ (znacky.ZnackaRozdel(znNdx, delka,selS) ? 1 : 0),
				vlozit.znacky);
			// Neighbouring segments around the pasted run are merged where the model allows, from
			// one before it onward.
			znacky.ZnackaOptimalizujRozsah(new Oblast(znNdx-1, znNdx + vlozit.znacky.Count + 3));

			richTextBox.SuspendLayout();
			insideTextChangingFunc = true;

			if(znacky.text == null)
			{
				znacky.text = vlozit.text;
			}
			else
			{
				// A null model text is replaced outright, since there is nothing to insert into.
				znacky.text = znacky.text.Insert(selS, vlozit.text);
			}
			richTextBox.Text = znacky.text;
			richTextBox.SelectionStart = selS+vlozit.text.Length;
			richTextBox.SelectionLength = 0;
			odstranit = this.vlozit;
			this.vlozit = new Oblast(richTextBox.SelectionStart, richTextBox.SelectionLength);
			insideTextChangingFunc = false;
			richTextBox.ResumeLayout();

		}
		/// <summary>
		/// Selects everything before the caret, splices the given RTF into the document RTF at the
		/// length of that prefix's RTF, and moves the caret by the change in text length.
		/// </summary>
		private void CPutRTF(string text)
		{
			int selS = richTextBox.SelectionStart;
			int old = richTextBox.TextLength;

			richTextBox.SuspendLayout();
			insideTextChangingFunc = true;

			richTextBox.SelectionStart = 0;
			richTextBox.SelectionLength = selS;

			richTextBox.Rtf = richTextBox.Rtf.Insert(richTextBox.SelectedRtf.Length, text );

			int rozdil = richTextBox.TextLength - old;

			int delka=0;
			znacky.ZnackaNajdi(richTextBox.SelectionStart, ref delka);
			richTextBox.SelectionStart = selS + rozdil;
			richTextBox.SelectionLength = 0;
			odstranit = this.vlozit;
			vlozit = new Oblast(richTextBox.SelectionStart, richTextBox.SelectionLength);
			insideTextChangingFunc = false;

			richTextBox.ResumeLayout();
		}
		/// <summary>
		/// Inserts plain text at the caret as one text-mode segment; ZnackaVlozAZoptimalizuj gets
		/// the segment index found for the caret. The selection is not removed here.
		/// </summary>
		private void CPutUnicode(string text)
		{
			int selStart = richTextBox.SelectionStart;
			insideTextChangingFunc = true;
			int ndx=0;
			int znNdx = znacky.ZnackaNajdi(richTextBox.SelectionStart, ref ndx);

			if(znacky.text == null)
			{
				znacky.text = text;
			}
			else
			{
				znacky.text = znacky.text.Insert(richTextBox.SelectionStart, text);
			}
			znacky.ZnackaVlozAZoptimalizuj(znNdx, text.Length, MOD.M_TEXT);

			richTextBox.Text = znacky.text;
			richTextBox.SelectionStart = selStart+text.Length;
			richTextBox.SelectionLength = 0;
			odstranit = this.vlozit;
			vlozit = new Oblast(richTextBox.SelectionStart, richTextBox.SelectionLength);
			insideTextChangingFunc = false;
		}
		private void CPutString(string text)
		{
			CPutUnicode(text);
		}
		private void CPutText(string text)
		{
			CPutUnicode(text);
		}
		private void CPutSerializable(string text)
		{
			CPutUnicode(text);
		}

		private Crownwood.Magic.Menus.PopupMenu GenerujContextMenu(string[] format)
		{
			Crownwood.Magic.Menus.PopupMenu popup = new Crownwood.Magic.Menus.PopupMenu();
			// added is not set by the XML entry, so the menu can hold the XML entry plus at most
			// one plain-text entry, the first of the four text formats present.
			bool added = false;

			if(CFormatPresent(format, formatXML))
			{
				popup.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.LoadString("strVyraz")));
				popup.MenuCommands[popup.MenuCommands.Count-1].Click +=new EventHandler(menuCommandFormatXML_Click);
			}
			if(!added && CFormatPresent(format, formatSTRING0))
			{
				popup.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.LoadString("strText")));
				popup.MenuCommands[popup.MenuCommands.Count-1].Click +=new EventHandler(menuCommandFormatSTRING0_Click);
				added = true;
			}
			if(!added && CFormatPresent(format, formatSTRING1))
			{
				popup.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.LoadString("strText")));
				popup.MenuCommands[popup.MenuCommands.Count-1].Click +=new EventHandler(menuCommandFormatSTRING1_Click);
				added = true;
			}
			if(!added && CFormatPresent(format, formatSTRING2))
			{
				popup.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.LoadString("strText")));
				popup.MenuCommands[popup.MenuCommands.Count-1].Click +=new EventHandler(menuCommandFormatSTRING2_Click);
				added = true;
			}
			if(!added && CFormatPresent(format, formatSTRING3))
			{
				popup.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.LoadString("strText")));
				popup.MenuCommands[popup.MenuCommands.Count-1].Click +=new EventHandler(menuCommandFormatSTRING3_Click);
				added = true;
			}
			// The final entry uses icon 0 and has no click handler.
			popup.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand(StringResource.LoadString("Navrat"),imageListContext,0));

			return popup;
		}

		/// <summary>
		/// Case-insensitive comparison, so "text" matches "Text".
		/// </summary>
		private bool CFormatPresent(string[] format, string which)
		{
			foreach(string s in format)
			{
				if(s.ToLower() == which.ToLower()) return true;
			}
			return false;
		}
		/// <summary>
		/// CHead and CTail bracket each clipboard operation. In CCut, CCopy's inner CTail restores
		/// the still-suppressed flag, so only the outer CTail can raise the event; any change of
		/// the result still marks the box modified.
		/// </summary>
		private void CHead(out double oldV, out bool oldS)
		{
			oldV = posledniVysledek;
			oldS = suppressPosledniVysledekChangedGeneration;

			suppressPosledniVysledekChangedGeneration = true;
		}
		private void CTail(ref double oldV, ref bool oldS)
		{
			suppressPosledniVysledekChangedGeneration = oldS;
			if(oldV != posledniVysledek)
			{
				richTextBox.Modified = true;
				PosledniVysledekChangedGenerate();
			}
		}
		/// <summary>
		/// Puts the selection on the clipboard in the XML, RTF and plain-text formats at once; the
		/// second argument keeps the data after the application exits. An empty selection leaves
		/// the clipboard untouched.
		/// </summary>
		private void CCopy()
		{
			double oldV;
			bool oldS;
			CHead(out oldV, out oldS);


			if(richTextBox.SelectionLength != 0)
			{
				System.Windows.Forms.DataObject d = new System.Windows.Forms.DataObject(formatXML, CGetXML());
				d.SetData(DataFormats.Rtf,			CGetRTF());
				d.SetData(DataFormats.UnicodeText,	CGetUnicode());
				d.SetData(DataFormats.StringFormat,	CGetString());
				d.SetData(DataFormats.Text,			CGetText());
				d.SetData(DataFormats.Serializable,	CGetSerializable());
				Clipboard.SetDataObject(d, true);
			}

            CTail(ref oldV, ref oldS);
        }

        private void CPasteLike()
        {
            double oldV;
            bool oldS;
            CHead(out oldV, out oldS);

            // Offers the formats on the clipboard in a popup at the mouse position; the chosen
            // entry's handler does the paste.
            string[] formats = Clipboard.GetDataObject().GetFormats(false);
            Crownwood.Magic.Menus.PopupMenu pm = GenerujContextMenu(formats);
            if(pm != null)
            	pm.TrackPopup(new Point(Cursor.Position.X, Cursor.Position.Y));

            CTail(ref oldV, ref oldS);
        }

        /// <summary>
        /// Removes the selected range from the segments and then from the model text, leaving the
        /// caret at the selection start; the box itself is rewritten only by the later insertion.
        /// </summary>
        private void CRemoveSelectionBeforePaste()
        {
            double oldV;
            bool oldS;
            CHead(out oldV, out oldS);

            if(richTextBox.SelectionLength != 0)
            {
                int selS = richTextBox.SelectionStart;

                Oblast o = new Oblast(richTextBox.SelectionStart, richTextBox.SelectionLength);
                insideTextChangingFunc = true;
                znacky.ZnackaSmazOblast(o, true);
                znacky.text = znacky.text.Remove(richTextBox.SelectionStart, richTextBox.SelectionLength);
                richTextBox.SelectionStart = selS;
                richTextBox.SelectionLength = 0;
                insideTextChangingFunc = false;
            }

            CTail(ref oldV, ref oldS);
        }

        /// <summary>
        /// A null formatName picks the first available of XML, string, RTF, Unicode, text and
        /// serializable, in that order; a named format takes its own branch directly. Once a branch
        /// matches, formatName is replaced, so later branches no longer match.
        /// </summary>
        private void CPaste(string formatName)
        {
            double oldV;
            bool oldS;
            CHead(out oldV, out oldS);

            CRemoveSelectionBeforePaste();

            string text = null;
            bool dataValid = false;
            System.Windows.Forms.IDataObject dat = Clipboard.GetDataObject();
            string[] availableFormats = dat.GetFormats(false);
            if ( (formatName == formatXML || (formatName == null && dataValid == false && CFormatPresent(availableFormats, formatXML))))
            {
                formatName = formatXML;
                text = (string)dat.GetData(formatXML);
                dataValid = true;
            }
            // String data is read as Text and CRLF pairs become single LF, keeping offsets aligned
            // with the box's single-character line breaks.
            if ( (formatName == formatSTRING1 || (formatName == null && dataValid == false && dat.GetDataPresent(DataFormats.StringFormat))))
            {
                formatName = formatSTRING1;
                text = (string)dat.GetData(DataFormats.Text);
                text = text.Replace("\r\n", "\n");
                dataValid = true;
            }
            if ( (formatName == formatRT || (formatName == null && dataValid == false && dat.GetDataPresent(DataFormats.Rtf))))
            {
                formatName = formatRT;
                text = (string)dat.GetData(DataFormats.Rtf);
                dataValid = true;
            }
            if ( (formatName == formatSTRING0 || (formatName == null && dataValid == false && dat.GetDataPresent(DataFormats.UnicodeText))))
            {
                formatName = formatSTRING0;
                text = (string)dat.GetData(DataFormats.UnicodeText);
                dataValid = true;
            }
            if ( (formatName == formatSTRING2 || (formatName == null && dataValid == false && dat.GetDataPresent(DataFormats.Text))))
            {
                formatName = formatSTRING2;
                text = (string)dat.GetData(DataFormats.Text);
                dataValid = true;
            }
            if ( (formatName == formatSTRING3 || (formatName == null && dataValid == false && dat.GetDataPresent(DataFormats.Serializable))))
            {
                formatName = formatSTRING3;
                text = (string)dat.GetData(DataFormats.Serializable);
                dataValid = true;
            }

            // The switch has cases only for the XML name and the four plain-text names.
            switch(formatName)
            {
                case formatXML:			CPutXML(text);				break;
                case formatSTRING0:		CPutUnicode(text);			break;
                case formatSTRING1:		CPutString(text);			break;
                case formatSTRING2:		CPutText(text);				break;
                case formatSTRING3:		CPutSerializable(text);		break;
            }
            // After insertion the whole text is recoloured, the box length is checked against the
            // segments, and the model is recomputed.
            priznakKeScrollu = true;
            ObnovBarveniTextu();
            KorekceTextu();
            ObnovZnacky();
            if(formatName != null && formatName != formatSTRING2)
            {
                int delka = 0;
                int znNdx = znacky.ZnackaNajdi(richTextBox.SelectionStart + richTextBox.SelectionLength, ref delka);
                // If the caret ended beyond the last segment and that segment is a result, the
                // caret is placed right after the result.
                if(znacky.znacky.Count > 0 && znNdx > 0 && znNdx >= znacky.znacky.Count)
                {
                    znNdx = znacky.znacky.Count - 1;
                    Znacky.Znacka z = (Znacky.Znacka)znacky.znacky[znNdx];
                    if(z.mod == MOD.M_VYSLEDEK)
                    {
                        richTextBox.SelectionStart = delka + z.delka;
                        richTextBox.SelectionLength = 0;
                    }
                }
            }

            ObnovBarveniTextu();
            ObnovStatusBar();
            CTail(ref oldV, ref oldS);
            priznakKeScrollu = false;
        }

        /// <summary>
        /// Copy, then delete the selection, then recompute and redraw, inside one CHead/CTail
        /// bracket.
        /// </summary>
        private void CCut()
        {
            double oldV;
            bool oldS;
            CHead(out oldV, out oldS);

            CCopy();

            CRemoveSelectionBeforePaste();

            ObnovZnacky();
            ObnovBarveniTextu();
            ObnovStatusBar();
            CTail(ref oldV, ref oldS);
        }
        /// <summary>
        /// Selects the whole text and removes it through the same path as cutting, then recomputes
        /// and redraws.
        /// </summary>
        private void CPurge()
        {
            double oldV;
            bool oldS;
            CHead(out oldV, out oldS);

            if(richTextBox.TextLength >0)
            {
                richTextBox.SelectionStart = 0;
                richTextBox.SelectionLength = richTextBox.TextLength;
                CRemoveSelectionBeforePaste();
            }

            ObnovZnacky();
            ObnovBarveniTextu();
            ObnovStatusBar();
            CTail(ref oldV, ref oldS);
        }

        private void richTextBox_TextChanged_RestoreText()
        {
            bool booll = insideTextChangingFunc;
            insideTextChangingFunc = true;
            // Puts the box back to the last processed text and reselects the previous region,
            // making vlozit equal to it; the guard is saved and restored around the rewrite.
            richTextBox.Text = posledniText;
            richTextBox.SelectionStart = odstranit.start;
            richTextBox.SelectionLength = odstranit.length;
            vlozit = odstranit;
            insideTextChangingFunc = booll;
            ObnovBarveniTextu();
            KorekceTextu();

            return;
		}
		#endregion

		#endregion source methods

		#region event handlers
		[ModifyAttribute("CD","29.11.2004",TypUpravy.Modifikace, Popis="pokus o opravu chyby pri oznacovani")]
		private void radioButtonText_CheckedChanged(object sender, System.EventArgs e)
		{
			if(insideRadioButtonCheckChangingFunc == false)
			{
				// A user click marks the mode as manual and switches it; the simulated selection
				// change then refreshes the edit regions.
				rucnePrepnutyMod = true;
				if(radioButtonText.Checked == true)
				{
					PrepniMod(MOD.M_TEXT, false);
				}
				else
				{
					PrepniMod(MOD.M_VYRAZ, false);
				}
			}
			this.richTextBox_SelectionChanged(null, null);
			if(richTextBox.SelectionLength != 0 && rucnePrepnutyMod == true)
			{
				// With text selected, the selection is retagged with the new mode and everything
				// is recomputed and redrawn.
				znacky.ZnackaOznacOblastJakoMod(new Oblast(richTextBox.SelectionStart, richTextBox.SelectionLength), mod);
				ObnovZnacky();
				ObnovBarveniTextu();
				ObnovStatusBar();
			}

			richTextBox.Focus();
		}

		[ModifyAttribute("CD","8.12.2004",TypUpravy.Modifikace, Popis="oprava chyby")]
		private void radioButtonVyraz_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs for user clicks and, under the guard, only when nothing is selected; the mode
			// follows radioButtonText, and any selection is retagged.
			if(insideRadioButtonCheckChangingFunc == false || richTextBox.SelectionLength == 0)
			{
				if(insideRadioButtonCheckChangingFunc == false)
				{
					if(radioButtonText.Checked == true)
					{
						PrepniMod(MOD.M_TEXT, false);
					}
					else
					{
						PrepniMod(MOD.M_VYRAZ, false);
					}
				}
				this.richTextBox_SelectionChanged(null, null);
				if(richTextBox.SelectionLength != 0)
				{
					znacky.ZnackaOznacOblastJakoMod(new Oblast(richTextBox.SelectionStart, richTextBox.SelectionLength), mod);
					ObnovZnacky();
					ObnovBarveniTextu();
					ObnovStatusBar();
				}
			}
			
			richTextBox.Focus();
		}

		/// <summary>
		/// These button handlers each run one editor action and return focus to the box.
		/// </summary>
		private void buttonSuma_Click(object sender, System.EventArgs e)
		{
			VlozSumu();
			richTextBox.Focus();
		}

		private void buttonCut_Click(object sender, System.EventArgs e)
		{
			CCut();
			richTextBox.Focus();
		}

		private void buttonKopirovat_Click(object sender, System.EventArgs e)
		{
			CCopy();
			richTextBox.Focus();
		}

		private void buttonVlozit_Click(object sender, System.EventArgs e)
		{
			CPaste(null);
			richTextBox.Focus();
		}

		private void buttonVlozitJako_Click(object sender, System.EventArgs e)
		{
			CPasteLike();
			richTextBox.Focus();
		}

		private void buttonSmazat_Click(object sender, System.EventArgs e)
		{
			CPurge();
			richTextBox.Focus();
		}

		private void buttonBarvy_Click(object sender, System.EventArgs e)
		{
			this.Nastaveni();
			richTextBox.Focus();
		}

		/// <summary>
		/// Each menu entry removes the selection and pastes in its own format; CPaste calls the
		/// removal again, which then finds an empty selection.
		/// </summary>
		private void menuCommandFormatXML_Click(object sender, System.EventArgs e)
		{
			CRemoveSelectionBeforePaste();
			CPaste(formatXML);
		}
		private void menuCommandFormatRT_Click(object sender, System.EventArgs e)
		{
			CRemoveSelectionBeforePaste();
			CPaste(formatRT);
		}
		private void menuCommandFormatSTRING0_Click(object sender, System.EventArgs e)
		{
			CRemoveSelectionBeforePaste();
			CPaste(formatSTRING0);
		}
		private void menuCommandFormatSTRING1_Click(object sender, System.EventArgs e)
		{
			CRemoveSelectionBeforePaste();
			CPaste(formatSTRING1);
		}
		private void menuCommandFormatSTRING2_Click(object sender, System.EventArgs e)
		{
			CRemoveSelectionBeforePaste();
			CPaste(formatSTRING2);
		}
		private void menuCommandFormatSTRING3_Click(object sender, System.EventArgs e)
		{
			CRemoveSelectionBeforePaste();
			CPaste(formatSTRING3);
		}

		/// <summary>
		/// Set in KeyDown for Delete and Backspace; TextChanged uses it to skip insert-mode
		/// overwrite and to force a full recolour.
		/// </summary>
		private bool DelBackPressed =false;

		/// <summary>
		/// F4 switches mode by hand and retags any selection; F5 inserts a sum; Delete first
		/// refreshes the edit regions. Copy, paste and cut shortcuts run only when editable and are
		/// marked handled so the box does not also act. Finally the event is raised if the result
		/// is a number and differs from the one read at entry, or that one was NaN.
		/// </summary>
		private void richTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DelBackPressed = false;
			double oldSuma = PosledniVysledek;
			posledniKlavesa = e.KeyData;

			// stavove promenne
			if(e.KeyData == Keys.F4)
			{
				// F4 toggles between text and expression; from result mode it goes to text.
				if(mod == MOD.M_TEXT)
				{
					PrepniMod(MOD.M_VYRAZ, true);
				}
				else
				{
					PrepniMod(MOD.M_TEXT, true);
				}
				if(richTextBox.SelectionLength != 0)
				{
					znacky.ZnackaOznacOblastJakoMod(new Oblast(richTextBox.SelectionStart, richTextBox.SelectionLength), mod);
					ObnovZnacky();
					ObnovBarveniTextu();
					ObnovStatusBar();
				}
				e.Handled = true;
			}
			if(e.KeyData == Keys.F5)
			{
				VlozSumu();
				e.Handled = true;
			}

			if(e.KeyData == Keys.Delete)
			{
				DelBackPressed = true;
				richTextBox_SelectionChanged(this, new EventArgs());
			}
			if(e.KeyData == Keys.Back)
			{
				DelBackPressed = true;
			}

			// zachytavani klavesovych zkratek

			if(!richTextBox.ReadOnly)
			{
				if(e.Control && e.KeyCode == Keys.C ||
					e.Control && e.KeyCode == Keys.Insert)
				{
					CCopy();
					e.Handled = true;
				}
			}

			if(!richTextBox.ReadOnly)
			{
				if(e.Control && e.KeyCode == Keys.V ||
					e.Shift && e.KeyCode == Keys.Insert)
				{
					// Paste runs with a forced full recolour and raises the change event
					// explicitly afterwards.
					priznakKeScrollu = true;
					CPaste(null);
					PosledniVysledekChangedGenerate();
					e.Handled = true;
					priznakKeScrollu = false;
				}
			}

			if(!richTextBox.ReadOnly)
			{
				if(e.Control && e.KeyCode == Keys.X ||
					e.Shift && e.KeyCode == Keys.Delete)
				{
					CCut();
					PosledniVysledekChangedGenerate();
					e.Handled = true;
				}
			}
			// Only a plain Insert arms the insert-mode toggle performed on key release.
			if(e.KeyData==Keys.Insert)
			{
				keyPressed=true;
			}

			// overovani zda se nezmenila cenova suma
			if(!double.IsNaN(PosledniVysledek))
				if(double.IsNaN(oldSuma) || oldSuma != PosledniVysledek)
					PosledniVysledekChangedGenerate();
		}

		private void richTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Modifikovano is true while this handler runs and is cleared at its end.
			znacky.Modifikovano = true;

			if(insideTextChangingFunc == true) return;
			double oldSuma = PosledniVysledek;

			bool kontrolaNaVysledek=false;

			// oLoad is the inserted range and oUnload the removed one. If odstranit starts at 10
			// and vlozit at 12, oLoad becomes (10,2).
			Oblast oLoad = vlozit;
			Oblast oUnload = odstranit;
			if(vlozit.start > odstranit.start)
				oLoad = new Oblast(odstranit.start, vlozit.start-odstranit.start);
			else
			{
				// With no recorded removal, one character is assumed removed; for Backspace the
				// count is the model length minus the box length, and the start moves back by it,
				// so a 20-character model over a 19-character box gives (start-1, 1).
				if(odstranit.length == 0)
				{
					oUnload.length = 1;
					if((int)posledniKlavesa %256 == (int)Keys.Back)
					{
						oUnload.length = znacky.text.Length-richTextBox.TextLength;
						oUnload.start-=oUnload.length;
					}
				}
			}

			int selStart = richTextBox.SelectionStart;
			int selLength = richTextBox.SelectionLength;

			// A single-character Delete or Backspace that lands inside a result segment removes
			// the whole segment from model and box and leaves the caret at its start.
			if(((int)posledniKlavesa %256 == (int)Keys.Delete || (int)posledniKlavesa %256 == (int)Keys.Back) &&
				richTextBox.SelectionLength<=0)
			{
				// mazani znacky vysledku
				{
					// Backspace looks one character further right; at a segment end it steps back
					// to the previous segment.
					int calculator = richTextBox.SelectionStart + ((int)posledniKlavesa %256 == (int)Keys.Back ? 1:0);
					int delka=0;
					int znN = (znacky.ZnackaKonec(calculator)
						&& (int)posledniKlavesa %256 == (int)Keys.Back)?1:0 ;
					int znNdx = (znacky.ZnackaNajdi(calculator, ref delka)- znN );
					Znacky.Znacka z=new Znacky.Znacka(0, MOD.M_TEXT, "");
					bool band=false;//false maze znacku
					bool band1=false;
					if(znacky.znacky.Count>0)
					{
						band=znacky.ZnackaZacatekKonkretniZnacky(znNdx, calculator);
						band1=znacky.ZnackaKonecKonkretniZnacky(znNdx, calculator);
						delka=0;
						for(int y=0; y<znNdx; y++)
						{
							Znacky.Znacka z1 = (Znacky.Znacka)znacky.znacky[y];
							delka+=z1.delka;
						}
						z=(Znacky.Znacka)znacky.znacky[znNdx];
					}
					bool mazani=false;
					// band and band1 tell whether the position is at the start or the end of the
					// found segment; deleting at those edges does not remove the result.
					if((int)posledniKlavesa %256 == (int)Keys.Delete &&  z.mod==MOD.M_VYSLEDEK  && band1==false)
				 		mazani=true;
					if((int)posledniKlavesa %256 == (int)Keys.Back &&  z.mod==MOD.M_VYSLEDEK  && band==false)
						mazani=true;
					if(mazani==true)
					{
						insideTextChangingFunc = true;
						znacky.text = znacky.text.Remove(delka, z.delka);
						znacky.znacky.Remove(z);
						znacky.ZnackaOptimalizujRozsah(new Oblast(znNdx-1, znNdx+1));
						richTextBox.Text = znacky.text;
						odstranit = this.vlozit;
						vlozit = new Oblast(delka, 0);
						richTextBox.Text = znacky.text;
						richTextBox.SelectionStart = delka;
						richTextBox.SelectionLength = 0;
						insideTextChangingFunc = false;
						kontrolaNaVysledek=true;
					}
				}
			}

			// pokud se vklada '=' do textu tak se ihned provede vyreseni
			bool rovnaSe=false;
			if(kontrolaNaVysledek==false)
			{
				// A '=' inside the inserted range asks for immediate evaluation.
				for(int i=oLoad.start; i<oLoad.start+oLoad.length; i++)
				{
					if(richTextBox.Text[i]=='=')
					{
						rovnaSe=true;
						break;
					}
				}
				znacky.text=richTextBox.Text;
				// insert mode
				if(InsertModeOn && DelBackPressed == false
					&& oLoad.start < richTextBox.TextLength-1
					&& richTextBox.Text[oLoad.start]>31
					&& richTextBox.Text[oLoad.start+1]>31
					)
				{
					// In insert mode with ordinary typing, the removed range takes the inserted
					// length so typed characters replace the ones after them; control characters
					// (31 or below) at the insertion point skip this.
					oUnload.length = oLoad.length;
				}
				znacky.ZnackaZmenOblast(posledniText, oUnload, oLoad, (modPredZmenouPozice == MOD.M_VYSLEDEK)? MOD.M_VYRAZ: modPredZmenouPozice);
			}

			if( mod == MOD.M_VYRAZ & rovnaSe )
			{
				insideTextChangingFunc = true;
				// Evaluation inserts the result at the selection end and moves the caret by the
				// returned count less one.
				int oldSelS = richTextBox.SelectionStart + znacky.ZnackaVlozVysledek(richTextBox.SelectionStart+richTextBox.SelectionLength)-1;
				ObnovText(znacky.text);
				richTextBox.Text = znacky.text;
				richTextBox.SelectionLength = 0;
				richTextBox.SelectionStart = oldSelS;
				odstranit = vlozit;
				vlozit = new Oblast(richTextBox.SelectionStart, 0);
				insideTextChangingFunc = false;

			}
			else
			{
				ObnovZnacky();
			}
			ObnovStatusBar();

			// The processed text becomes the baseline for the next change.
			posledniText = richTextBox.Text;
			KorekceTextu();

			// overovani zda se nezmenila cenova suma
			if(!double.IsNaN(PosledniVysledek))
				if(double.IsNaN(oldSuma) || oldSuma != PosledniVysledek)
					PosledniVysledekChangedGenerate();

			// Every processed change records a history snapshot and raises VymeraChanged.
			historieOtiskni();
			VymeraChangedGenerate();

			// A full recolour is forced after deletions, with a single segment, or when the last
			// two segments differ in mode; otherwise only the typing colour is set. The Count == 1
			// test comes first, so Count - 2 is not read with a single segment.
			if(
				DelBackPressed == true ||
				znacky.znacky.Count == 1 ||
				((Znacky.Znacka)znacky.znacky[znacky.znacky.Count - 2]).mod != ((Znacky.Znacka)znacky.znacky[znacky.znacky.Count - 1]).mod
				)
			{
				priznakKeScrollu = true;
			}
			ObnovBarveniTextu();
			if(
				DelBackPressed == true ||
				znacky.znacky.Count == 1 ||
				((Znacky.Znacka)znacky.znacky[znacky.znacky.Count - 2]).mod != ((Znacky.Znacka)znacky.znacky[znacky.znacky.Count - 1]).mod
				)
			{
				priznakKeScrollu = false;
			}

			znacky.Modifikovano = false;
		}

		/// <summary>
		/// Drops a trailing space from the selection, shifts the current region into odstranit,
		/// records the new selection and mode, clears the manual-switch flag, and refreshes the
		/// status bar without the modified marker.
		/// </summary>
		private void richTextBox_SelectionChanged(object sender, System.EventArgs e)
		{
			if(insideTextChangingFunc == true) return;

			// vyber mezery...
			if(richTextBox.SelectionLength > 0 &&
				richTextBox.SelectedText.Substring(richTextBox.SelectedText.Length-1, 1) == " ")
				richTextBox.SelectionLength = richTextBox.SelectionLength -1;

			odstranit = this.vlozit;
			if(odstranit.length>0 && richTextBox.SelectionLength>0
				&& richTextBox.TextLength > (richTextBox.SelectionStart + richTextBox.SelectionLength)
				&& richTextBox.Text[richTextBox.SelectionStart+richTextBox.SelectionLength-1] == '\n')
			{
				// When the previous region was non-empty and the new selection ends on a newline
				// before the end of the text, the previous region is shortened by one.
				odstranit.length--;
			}
			vlozit = new Oblast(richTextBox.SelectionStart, richTextBox.SelectionLength);
			modPredZmenouPozice = mod;
			rucnePrepnutyMod = false;

			insideSelectionChangingFunc = true;
			ObnovStatusBar();
			insideSelectionChangingFunc = false;
		}

		private void znacky_PosledniVysledekChanged(object sender, System.EventArgs e)
		{
            // Goes through the property so the change event fires only on a real change and
            // outside the guard.
            posledniVysledek = znacky.PosledniVysledek;
		}

		private void znacky_TextChanged(object sender, System.EventArgs e)
		{
			this.GenerateTextChanged();
		}

		private void c1Command1_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			VlozSumu();
			richTextBox.Focus();
			// The typed and erased character sends a real edit through the box so the normal
			// TextChanged path runs after the sum.
			System.Windows.Forms.SendKeys.Send("a");
			System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
		}

		private void c1Command2_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			this.CCut();
			this.PosledniVysledekChangedGenerate();
			richTextBox.Focus();
		}

		private void c1Command3_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			this.CCopy();
			richTextBox.Focus();
		}

		private void c1Command4_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			this.CPaste(null);
			PosledniVysledekChangedGenerate();
			richTextBox.Focus();
		}

		private void c1Command5_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			CPasteLike();
			PosledniVysledekChangedGenerate();
			richTextBox.Focus();
		}

		private void c1Command6_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Clearing the text outside the guard runs TextChanged before the purge.
			this.richTextBox.Text="";
			CPurge();
			richTextBox.Focus();
		}

		private void c1Command7_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			this.Nastaveni();
			richTextBox.Focus();
		}

		private void c1Command8_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Resetting the cache makes the combo load the formula rows again on its next Enter.
			dsVzorce = new System.Data.DataSet();

			AspeClient.SdileneCtrls.PS.Vzorce.frmVzorce dlg = new AspeClient.SdileneCtrls.PS.Vzorce.frmVzorce();
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				// The dialog supplies the formula as XML for CPutXML and its code for the recent
				// list.
				VlozitVzorec(dlg._Vzorec);
				// kody
				VlozitDoHistorieVzorcu(dlg._KodSelect);
				richTextBox.Focus();
				System.Windows.Forms.SendKeys.Send("a");
				System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
			}
		}

		private void richTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int caret = richTextBox.SelectionStart-1;
			Znacky.Znacka z = new Znacky.Znacka();
			if(caret < richTextBox.Text.Length-1 && caret >= 0)
            {
				int delka=0;
				caret = znacky.ZnackaNajdi(caret, ref delka);
				z = (Znacky.Znacka) znacky.znacky[caret];
			}
            // mrtve klavesy diakritiky se ignoruji
            if (e.KeyChar == 180 || e.KeyChar == 711 || e.KeyChar == 176 || e.KeyChar == 168)
            {
                // The four listed key characters are swallowed by marking them handled.
                e.Handled = true;
            }
        }
		#endregion event handlers

		#region historie vzorcu

		/// <summary>
		/// vlozi vzorec zadany v XML
		/// </summary>
		private void VlozitVzorec(string vzorec)
		{

			// After CPutXML the box is reverted to the last processed text, and ObnovZnacky writes
			// the model text back when it differs, then recolours and refreshes the status bar.
			this.CPutXML(vzorec);
			richTextBox_TextChanged_RestoreText();
			ObnovZnacky();
			ObnovBarveniTextu();
			ObnovStatusBar();
		}

		/// <summary>
		/// Loads only when the cache is empty. It reads the stored codes, builds a filter such as
		/// "kod = 3 OR kod = 7", queries c_vzorce_vykvym, and copies the found rows in stored
		/// order, most recent first, into the bound table. With no stored codes the combo is left
		/// as it was.
		/// </summary>
		private void NastavDoCombaHistorii()
		{
			string where="";
			if(dsVzorce==null || dsVzorce.Tables.Count==0)
			{
				dsVzorce = new System.Data.DataSet();
				// nacteni
				NacistHistoriiVzorcu();
				if(alVzorce.Count > 0)
				{
					for (int i=0; i<alVzorce.Count; i++)
					{
						where+= " kod = "+(int)alVzorce[i];
						if(i+1<alVzorce.Count)
							where+= " OR ";
					}
					
					System.Data.DataSet ds=ModulASPESpravce.VratModulCiselnikVzorcu().VratVlastnosti("c_vzorce_vykvym",new string[]{"*"}, where);
					ModulASPESpravce.UvolniModulCiselnikVzorcu();
					if(ds!= null && ds.Tables.Count>0)
					{
						dsVzorce.Tables.Add(ds.Tables[0].Clone());
						// The primary key on kod lets Rows.Find fetch each code's row; codes
						// without a row are skipped.
						ds.Tables[0].PrimaryKey=new System.Data.DataColumn[] {ds.Tables[0].Columns["kod"]};
						foreach(int k in alVzorce)
						{
							System.Data.DataRow dr = ds.Tables[0].Rows.Find(k);
							if(dr!=null)
								dsVzorce.Tables[0].ImportRow(dr);
						}
                        dsVzorce.Tables[0].AcceptChanges();
						comboBox1.DisplayMember="znacka";
						comboBox1.ValueMember="kod";
						comboBox1.DataSource=dsVzorce.Tables[0];
						comboBox1.MaxDropDownItems=(int)System.Int16.Parse(velHistorie.ToString());
					}
					else
					{
						comboBox1.DataSource=null;
					}
				}
			}
		}
		/// <summary>
		/// Keeps a most-recent-first list of at most velHistorie codes. An existing entry is
		/// removed first; a full list of 10 drops index 9 before the new code goes to index 0, so
		/// the count stays 10.
		/// </summary>
		private void VlozitDoHistorieVzorcu( int kod)
		{
			NacistHistoriiVzorcu();
			for(int i=0; i<alVzorce.Count;i++)
			{
				if(kod == (int)alVzorce[i])
				{
					alVzorce.RemoveAt(i);
					break;
				}
			}
			if(alVzorce.Count >= velHistorie)
			{
				// index od nuly do pocet
				alVzorce.RemoveAt(velHistorie-1);
				alVzorce.Insert(0, kod);
			}
			else
			{
				alVzorce.Insert(0, kod);
			}

			UlozitHistoriiVzorcu();
		}
		/// <summary>
		/// Rebuilds alVzorce from the stored value, leaving it empty when nothing of type sKody is
		/// stored.
		/// </summary>
		private void NacistHistoriiVzorcu()
		{
			alVzorce.Clear();
			object o= AspeClient.Tools.Konfigurace.VratKonfiguraci(iszoFileVzorce);
			if(o is sKody)
			{
				int[] kody = ((sKody)o)._kody;
				if(kody!=null)
					foreach(int k in kody)
					{
						alVzorce.Add(k);
					}
			}
		}
		/// <summary>
		/// Writes the whole list back under the same key as one sKody value.
		/// </summary>
		private void UlozitHistoriiVzorcu()
		{
			int[] kody = new int[alVzorce.Count];
			alVzorce.CopyTo(kody, 0);
			sKody so = new sKody(kody);
			Konfigurace.ZapisKonfiguraci(iszoFileVzorce, so, true);
		}

		#endregion

		#region historie vzorcu GUI
		private void comboBox1_Enter(object sender, System.EventArgs e)
		{
			// The handler is detached while the list is rebound and cleared, so those changes
			// insert no formula.
			comboBox1.SelectedValueChanged-=new EventHandler(comboBox1_SelectedValueChanged);
			this.NastavDoCombaHistorii();
			comboBox1.SelectedIndex=-1;
			comboBox1.SelectedValueChanged+=new EventHandler(comboBox1_SelectedValueChanged);
		}

		private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
		{
			// Only a positive code inserts a formula; the row's XML goes through VlozitVzorec and
			// its code moves to the front of the recent list.
			if(comboBox1.SelectedValue!=null && (int)comboBox1.SelectedValue>0)
			{
				if(dsVzorce != null && dsVzorce.Tables.Count>0)
				{
					System.Data.DataRow [] selDs = dsVzorce.Tables[0].Select("kod = " + comboBox1.SelectedValue);
					if(selDs != null && selDs.Length > 0)
					{
						int Len = richTextBox.TextLength;
                        int Ndx = richTextBox.SelectionStart;
                        this.VlozitVzorec(selDs[0]["vzorec"].ToString().Trim());

                        // vloz do historie
                        VlozitDoHistorieVzorcu((int)selDs[0]["kod"]);

                        richTextBox.Focus();
                        // The simulated keys end the inserted formula with a line break and push a
                        // real edit through TextChanged.
                        System.Windows.Forms.SendKeys.Send("{ENTER}");
                        System.Windows.Forms.SendKeys.Send("a");
                        System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
					}
				}
			}
		}
		private void historieZpet(int pocet)
		{
			// Moves back by pocet snapshots if that stays within the list, replaces the model with
			// that snapshot, and redraws.
			if(historiePozice - pocet < 0) return;
			historiePozice -= pocet;
			znacky = (Znacky)historieZnacek[historiePozice];
			ObnovZnacky();
			ObnovBarveniTextu();
		}

		private void historieDalsi(int pocet)
		{
			// Moves forward by pocet snapshots if the target exists.
			if(historiePozice+pocet >= historieZnacek.Count) return;
			historiePozice += pocet;
			znacky = (Znacky)historieZnacek[historiePozice];
			ObnovZnacky();
			ObnovBarveniTextu();
		}

		private void historieInicializuj()
		{
			historieZnacek.Clear();
			historieOtiskni();
			// After clearing, one snapshot is taken and the position points at it, index 0.
			historiePozice = 0;
		}

		private void historieOtiskni()
		{
			// pri pohybu v historii se zahodi nasledujici kroky
			if(historiePozice < historieZnacek.Count-1)
			{
				// A new snapshot while stepped back discards the later ones: with 5 snapshots at
				// position 2, indexes 3 and 4 go, the new one lands at 3, and the position becomes
				// 3.
				historieZnacek.RemoveRange(historiePozice+1, historieZnacek.Count-historiePozice-1);
			}

			Znacky s = new Znacky();
			s.XMLKonfiguruj(Xml);
			historieZnacek.Add(s);
			historiePozice += 1;
		}

		private void hBack_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			historieZpet(1);
		}

		private void hNext_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			historieDalsi(1);
		}
		#endregion historie vzorcu GUI

		/// <summary>
		/// Hides the formula combo and the formula command.
		/// </summary>
		public void HideFX()
		{
			this.comboBox1.Visible=false;

			c1Command8.Visible=false;
		}

		#region fxControl

		private void richTextBox_Click(object sender, System.EventArgs e)
		{
		}

		public void nastavEditaci(bool value)
		{
			// Toggles read-only mode, both mode buttons, all eight commands and the formula combo
			// together.
			richTextBox.ReadOnly = !value;
			radioButtonText.Enabled = value;
			radioButtonVyraz.Enabled = value;

			c1Command1.Enabled = value;
			c1Command2.Enabled = value;
			c1Command3.Enabled = value;
			c1Command4.Enabled = value;
			c1Command5.Enabled = value;
			c1Command6.Enabled = value;
			c1Command7.Enabled = value;
			c1Command8.Enabled = value;
			comboBox1.Enabled = value;

		}

		private void richTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.keyPressed)
			{
				// Runs once per key release after Insert, flipping the overwrite mode.
				this.InsertModeOn = !this.InsertModeOn;
				this.keyPressed = false;
			}
		}
		#endregion fxControl

		#region enabledControl

		public void nastavEnabled()
		{
			// Disables the whole toolbar and both mode buttons and makes the box read-only.
			this.c1ToolBar1.Enabled = radioButtonText.Enabled = radioButtonVyraz.Enabled= false;
			richTextBox.ReadOnly = true;
		}
		#endregion

		public bool jeChybaVeVykazuVymer()
		{
			// True when the box text contains the literal marker "=[CHYBA]".
			return this.richTextBox.Text.Contains("=[CHYBA]");
		}
	}
}
