/*
 * Sets up a multi-step import wizard form. The constructor lays out the wizard and picks label
 * texts based on the ModulASPESpravce flags. It then loads two saved settings into pairs of radio
 * buttons, with NAcitase raised for the duration. The write-only properties let a caller preset
 * behaviour flags before the form is used. Dispose releases the designer-created components before
 * the base form.
 */
namespace AspeClient.modulAspe.HromadneAkce
{
	public partial class frmImp_v8 : AspeClient.Tools.AspeBaseForm
	{
		#region Fields
		private bool nahrazeni;
		private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0 dropDownKV_T0;
		private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4 dropDownSR_T0;
		private bool prvniPruchodKontrolaVyssiAgr;
		private bool kontrolaVyssiAgrProvedena;
		private bool pouzeStavbyBezKalkulace;
		private bool disableComboBoxVyberZak;
		private bool kalkZBVDoPrimeStavby;
		private bool primeZBVDoKalkStavby;
		private bool boolXDC;
		private bool boolUNI;
		public int iKodPrvkuUzlu;
		private AspeSdilene.Enums.TYP_UZLU odkud;
		private int KodUzlu;
		private bool zeStavby;
		private bool bezKalk;
		private bool _realizace;
		private bool doplnKalk;
		private bool _KamPouzivaKateg;
		private bool _KamPouzivaSkupiny;
		private bool _KamRozlisovatZapocitatelne;
		private bool _KamFinancovaniCEF;
		private int _KamPocetAktivit;
		private bool BezKAtegorieDodatku2;
		private bool StavbaSeZmenouStavby;
		private bool NastavitFinancovaniCEF;
		private AspeServer.Interface.IVarianta @var;
		private int wizard_end_index;
		private string hlaska_progressu;
		private bool spustitRefresh;
		private System.Data.DataTable dt;
		private bool th_end;
		private bool hotovo;
		private AspeServer.Interface.IImportovacRozpA8 iA8;
		private bool bylaChybaEtapaSD;
		private System.Data.DataSet dsVoleb;
		private int[] k_kvsr;
		private System.Data.DataTable dtObjekty;
		private System.Data.DataTable dtDodatky;
		private System.Data.DataTable dtJRBU;
		private bool StavbaJRBU;
		private bool BylaHlaska;
		private bool Nast;
		private bool NAcitase;
		private bool boolAspe;
		/// <summary>
		/// Both start at -1 rather than the int default of 0.
		/// </summary>
		private int vybranaVar = -1;
		private int kodUtvaru = -1;
		private string Hlaseni = string.Empty;
		private bool ImportovatZapocitatelne = true;
		private bool ImportovatAktivity = true;
		private int srInv_novy = -1;
		private string hlaska_progresu = "";
		private string vypisSDChyba = "";
		private System.IO.MemoryStream msi = new System.IO.MemoryStream();
		private bool ImportPolozekDodOK = true;
		private bool BezKAtegorieDodatku = true;
		private bool BezSkupinDodatku = true;
		private System.Collections.ArrayList DodatkyZakazaneVyber = new System.Collections.ArrayList();
		private System.Drawing.Pen _bdrPen = new System.Drawing.Pen(System.Drawing.Color.Brown);
		#endregion

		#region Properties
		/// <summary>
		/// This property and the three below have only a setter, so callers can preset the stored
		/// flag but cannot read it back through the property.
		/// </summary>
		public bool _PouzeStavbyBezKalkulace
		{
			set
			{
				pouzeStavbyBezKalkulace = value;
			}
		}

		public bool _DisableComboBoxVyberZak
		{
			set
			{
				disableComboBoxVyberZak = value;
			}
		}

		public bool _BoolXDC
		{
			set
			{
				boolXDC = value;
			}
		}

		public bool _BoolUNI
		{
			set
			{
				boolUNI = value;
			}
		}
		#endregion

		#region Constructor
		public frmImp_v8()
		{
			InitializeComponent();

			// Docking the wizard's inner tab control with Fill makes the pages take the whole
			// wizard area.
			wizardControl1.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			// The inner text box of ucAutoLookSoubor is made read-only, so its text cannot be
			// changed by typing into it.
			ucAutoLookSoubor.likeTextBox.ReadOnly = true;
			// When JRBU is set, both radio button texts use the ZBV resource strings; otherwise
			// they use the amendment strings.
			radioButtonZRVcetneDod.Text =  AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU ? StringResource.GetString("strRozpocetVcZBV") : StringResource.GetString("strRozpVcDod");
			radioButtonJenDodatky.Text =  AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU ? StringResource.GetString("strPouzeZBV") : StringResource.GetString("strPouzeDod");
			// Under TORLADOR the category panel header refers to construction-change items,
			// otherwise to amendment items. The text is fixed here and is not taken from the
			// string resources.
			if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
			{
				panel2.HeaderText = "Kategorie pol.ZBV";
			}
			else
			{
				panel2.HeaderText = "Kategorie pol.dod.";
			}

			// NAcitase stays true while the saved settings are applied to the radio buttons, which
			// can raise their CheckedChanged events, and is reset to false once setup ends.
			NAcitase = true;
			#region načtu zda se mají zadávat položky bez variantního zatřídění
			// načtu zda se mají zadávat položky bez variantního zatřídění
			object hodnota = AspeClient.Tools.Konfigurace.VratKonfiguraci("chbBezZatrideni", false);
			// A non-bool value falls back to rbBezZatrideni. For example, stored true checks
			// rbBezZatrideni, stored false checks rbSeZatridenim, and any other value behaves like
			// true.
			if (hodnota is bool)
			{
				if (System.Convert.ToBoolean(hodnota))
					rbBezZatrideni.Checked = true;
				else
					rbSeZatridenim.Checked = true;
			}
			else
				rbBezZatrideni.Checked = true;
			#endregion
			// The panel is enabled before the category setting is applied and is recalculated
			// after it.
			panel2.Enabled = true;
			#region načtu zda se má importovat skupina položek bez kategorie
			// načtu zda se má importovat skupina položek bez kategorie
			hodnota = AspeClient.Tools.Konfigurace.VratKonfiguraci("chbSKAtegoriemi", false);
			// Same rule as above: true checks rbSKategoriemy, false checks rbBezkateg, and a
			// non-bool value also checks rbBezkateg.
			if (hodnota is bool)
			{
				if (System.Convert.ToBoolean(hodnota))
					rbSKategoriemy.Checked = true;
				else
					rbBezkateg.Checked = true;
			}
			else
				rbBezkateg.Checked = true;
			#endregion
			// The category panel is usable only while radioButtonZaklRozp is unchecked. If it is
			// checked, the panel is disabled.
			panel2.Enabled = !radioButtonZaklRozp.Checked;
			NAcitase = false;
		}
		#endregion

		#region Disposing
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit Dispose call (disposing true)
			// and only if the container was created.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Runs in every case so the base form always releases its own resources.
			base.Dispose(disposing);
		}
		#endregion
	}
}
