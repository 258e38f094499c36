/*
 * A WinForms user control that displays and edits one data row through a tab control with a
 * main-data page, a supplementary-data page and, for rows without k_etapa, an extra valorization
 * page. The two ZobrazVetu overloads store the variant and tree node, read variant flags, then
 * call NactiData, ZobrazAktualniData and EnabledPrvku in that order. NactiData either opens an
 * existing row via _ImodulAspe or builds a default row filled from the stage and contract, then
 * snapshots it into _dsUdaje_Save. SaveUdaje pulls edits back from the child controls, creates or
 * saves the row, and updates the tree node. Child controls get this instance through their hlavni
 * field and read its public fields as shared state.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Resources;

namespace AspeClient.modulRealizace.Controls.ZjistovaciProtokoly
{
	/// <summary>
	/// Child controls hold a back-reference to this control, so its public fields act as shared
	/// state for the whole editor.
	/// </summary>
	public class Udaje_ZjistovaciProtokol : AspeBaseControl
    {
        public AspeClient.SdileneCtrls.TabControls.AspeTabControl2	tabControlZjistovaciProtokol;
		private System.Windows.Forms.TabPage						tabPageZjistovaciProtokol_Udaje;
		public Controls.ZjistovaciProtokoly.Udaje.Udaje_ZjistovaciProtokol_Udaje udaje_ZjistovaciProtokol_Udaje1;
        /// <summary>
        /// Created lazily in NactiData, and only when the loaded row has no k_etapa; it stays null
        /// otherwise, which is why SaveUdaje and the tab-change handler touch it only on that path.
        /// </summary>
        Controls.ZjistovaciProtokoly.Udaje.Udaje_ValorizacniZP udajeValorizacniZP; 
		private System.Windows.Forms.TabPage						tabPageZjistovaciProtokol_DoplnujiciUdaje;
		private System.Windows.Forms.TabPage tabPageValorizacniZP;
		private Controls.ZjistovaciProtokoly.Udaje.Udaje_ZjistovaciProtokol_DoplnujiciUdaje udaje_ZjistovaciProtokol_DoplnujiciUdaje1;
		/// <summary>
		/// The three bases are reset to 0 by both ZobrazVetu overloads and filled from
		/// VratCerpaniNaPoloz only for existing rows, so new rows keep 0.
		/// </summary>
		public decimal 		_decZaklad1 = 0;
		public decimal 		_decZaklad2 = 0;
		public decimal 		_decZaklad3 = 0;
		/// <summary>
		/// Filled in NactiData from the contract's typ_pozastavka value cast to the enum.
		/// </summary>
		public Zakazky_typ_pozastavka _typ_pozastavky;
        /// <summary>
        /// True only after the three-argument ZobrazVetu overload and false after the five-argument
        /// one.
        /// </summary>
        public bool ValorizacniZP = false;
        /// <summary>
        /// Decimal count passed to Round5 when computing castka; it is assigned only while loading
        /// an existing row.
        /// </summary>
        public int ZaokrouhliCerpani; 
        public int typ_obdobi_cerpani = 0;
        public int typ_cerpani = 0;
        /// <summary>
        /// DateTime.MinValue.Date means the variant has no dat_uzaverky_fa; the date-of-issue logic
        /// treats that as today.
        /// </summary>
        public DateTime dat_uzaverky = DateTime.MinValue; 
        public void SelectUdaje()
        {
            // Switches the tab control to the main-data page.
            tabControlZjistovaciProtokol.SelectedTab = tabPageZjistovaciProtokol_Udaje;
        }
		
		#region Attributes
		/// <summary>
		/// For rows that have a k_etapa, true makes the valorization percent box read-only and
		/// false makes it editable.
		/// </summary>
		public bool	JeVetevValorizace = false;
		
		private ImodulRealizace modulRealizac = null;
		/// <summary>
		/// Stored by the five-argument ZobrazVetu so RefreshVsechnaData can repeat the same call.
		/// </summary>
		private int kodVarianty = 0;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor
		public Udaje_ZjistovaciProtokol()
		{
			// InitializeComponent must run first, because the back-references below are set on
			// child controls it creates.
			InitializeComponent();
			// The back-references are wired only when no designer host service is returned, so the
			// child controls are not linked while the control is hosted in a designer.
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				udaje_ZjistovaciProtokol_Udaje1.udaje_ZjistovaciProtokol_Rekapitulace1.hlavni = this;
				udaje_ZjistovaciProtokol_Udaje1.hlavni = this;
			}
		    modulRealizac = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Live data for the displayed row: Tables[0] holds one row, and rows without k_etapa also
		/// get a second table named z_obj_valor.
		/// </summary>
		public DataSet			_dsUdaje						= null;
		/// <summary>
		/// Copy of _dsUdaje taken at the end of NactiData; SaveUdaje sends this copy to the server
		/// and then rebuilds _dsUdaje from it after a successful save.
		/// </summary>
		public DataSet			_dsUdaje_Save					= null;
		/// <summary>
		/// A value above 0 means an existing row; 0 or below makes NactiData build a new default
		/// row.
		/// </summary>
		public int				_iAktualKodZjistovacihoProtokolu	= -1;
		public TreeNode			_uzelZP							= null;
		public bool				_boolJeFiktivni					= false;
		public bool				_boolJeZmena					= false;
		/// <summary>
		/// Set only by the two-argument AktivujJeZmena, and only when the change is accepted.
		/// </summary>
		public bool				_RefreshPolozkyPoSave			= false;
		/// <summary>
		/// While true, both AktivujJeZmena overloads return without changing any flag, so values
		/// written during loading are not reported as user edits.
		/// </summary>
		public bool				_boolProbihaInicializace		= false;

		public ImodulAspe		_ImodulAspe						= null;
		public IZjistovaciProtokol	_zjiPr						= null;
		public IEtapa			_etParent						= null;
        public IVarianta        _var                            = null;
        public IZakazka         _Zakazka                        = null;
		/// <summary>
		/// Gates AktivujJeZmena only; SaveUdaje checks modulAspe.GlobalObj.PravoZapisu instead.
		/// </summary>
		public bool				PravoZapisu						= false;
		/// <summary>
		/// Read from the contract in the five-argument ZobrazVetu; a nonzero value makes a new row
		/// take its supplier from the member with poradi = 1.
		/// </summary>
		private int				typSdruzeni						= 0;

        /// <summary>
        /// Taken from the variant's cerp_zapocitatelne; when true, new rows get zapocitatelne =
        /// true.
        /// </summary>
        private bool            Rozlisovat_Zapocitatelne        = false;

        #endregion

		#region Dispose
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
		#endregion

		public void tbDopln()
		{
			// Moves focus to the tbJmeno box of the supplementary-data control.
			udaje_ZjistovaciProtokol_DoplnujiciUdaje1.tbJmeno.Focus();
		}

		public void nactiDoplnujiciUdaje()
		{
			// Passes null sender and args because the handler ignores both.
			InitDoplnujiciUdaje(null,null);
		}

        /// <summary>
        /// Filled from vratProvedenoZP for existing rows and reset to 0 for new ones.
        /// </summary>
        private decimal provedeno = 0;
        public decimal Provedeno { get { return provedeno; } }
      
        

		/// <summary>
		/// Builds the supplementary-data child if needed and refreshes it from the current data.
		/// The Contains check keeps repeated reloads from adding the same control twice. The flag
		/// is set false on exit whatever its value on entry, including when called from inside
		/// ZobrazVetu.
		/// </summary>
		private void InitDoplnujiciUdaje(object sender, System.EventArgs e)
		{
			_boolProbihaInicializace = true;

            if (udaje_ZjistovaciProtokol_DoplnujiciUdaje1 == null)
                udaje_ZjistovaciProtokol_DoplnujiciUdaje1 = new Controls.ZjistovaciProtokoly.Udaje.Udaje_ZjistovaciProtokol_DoplnujiciUdaje();
			if(!this.tabPageZjistovaciProtokol_DoplnujiciUdaje.Controls.Contains(udaje_ZjistovaciProtokol_DoplnujiciUdaje1))
				this.tabPageZjistovaciProtokol_DoplnujiciUdaje.Controls.Add(udaje_ZjistovaciProtokol_DoplnujiciUdaje1);
			// 
			// udaje_ZjistovaciProtokol_DoplnujiciUdaje1
			// 
            this.udaje_ZjistovaciProtokol_DoplnujiciUdaje1.AccessibleDescription = null;
            this.udaje_ZjistovaciProtokol_DoplnujiciUdaje1.AccessibleName = null;
            this.udaje_ZjistovaciProtokol_DoplnujiciUdaje1.BackgroundImage = null;
            this.udaje_ZjistovaciProtokol_DoplnujiciUdaje1.Font = null;
            this.udaje_ZjistovaciProtokol_DoplnujiciUdaje1.Name = "udaje_ZjistovaciProtokol_DoplnujiciUdaje1";
			// hlavni must be set before ZobrazAktualniData, because the child reads this control's
			// state through it.
			udaje_ZjistovaciProtokol_DoplnujiciUdaje1.hlavni = this;
			
			udaje_ZjistovaciProtokol_DoplnujiciUdaje1.ZobrazAktualniData();
			
			_boolProbihaInicializace = false;

		}
		#region Initialize Component
        /// <summary>
        /// Designer-generated layout: creates only the main-data and supplementary-data pages. The
        /// valorization page is added later by NactiData, and the SelectedIndexChanged handler is
        /// attached after SelectedIndex is set to 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Udaje_ZjistovaciProtokol));
            this.tabPageZjistovaciProtokol_Udaje = new System.Windows.Forms.TabPage();
            this.udaje_ZjistovaciProtokol_Udaje1 = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje.Udaje_ZjistovaciProtokol_Udaje();
            this.tabPageZjistovaciProtokol_DoplnujiciUdaje = new System.Windows.Forms.TabPage();
            this.tabControlZjistovaciProtokol = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPageZjistovaciProtokol_Udaje.SuspendLayout();
            this.tabControlZjistovaciProtokol.SuspendLayout();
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
            // tabPageZjistovaciProtokol_Udaje
            // 
            resources.ApplyResources(this.tabPageZjistovaciProtokol_Udaje, "tabPageZjistovaciProtokol_Udaje");
            this.tabPageZjistovaciProtokol_Udaje.Controls.Add(this.udaje_ZjistovaciProtokol_Udaje1);
            this.errorProvider.SetError(this.tabPageZjistovaciProtokol_Udaje, resources.GetString("tabPageZjistovaciProtokol_Udaje.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageZjistovaciProtokol_Udaje, resources.GetString("tabPageZjistovaciProtokol_Udaje.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageZjistovaciProtokol_Udaje, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageZjistovaciProtokol_Udaje.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageZjistovaciProtokol_Udaje, resources.GetString("tabPageZjistovaciProtokol_Udaje.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageZjistovaciProtokol_Udaje, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageZjistovaciProtokol_Udaje.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageZjistovaciProtokol_Udaje, ((int)(resources.GetObject("tabPageZjistovaciProtokol_Udaje.IconPadding"))));
            this.tabPageZjistovaciProtokol_Udaje.Name = "tabPageZjistovaciProtokol_Udaje";
            this.helpProvider.SetShowHelp(this.tabPageZjistovaciProtokol_Udaje, ((bool)(resources.GetObject("tabPageZjistovaciProtokol_Udaje.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageZjistovaciProtokol_Udaje, resources.GetString("tabPageZjistovaciProtokol_Udaje.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageZjistovaciProtokol_Udaje, resources.GetString("tabPageZjistovaciProtokol_Udaje.ToolTipTitle"));
            // 
            // udaje_ZjistovaciProtokol_Udaje1
            // 
            resources.ApplyResources(this.udaje_ZjistovaciProtokol_Udaje1, "udaje_ZjistovaciProtokol_Udaje1");
            this.errorProvider.SetError(this.udaje_ZjistovaciProtokol_Udaje1, resources.GetString("udaje_ZjistovaciProtokol_Udaje1.Error"));
            this.helpProvider.SetHelpKeyword(this.udaje_ZjistovaciProtokol_Udaje1, resources.GetString("udaje_ZjistovaciProtokol_Udaje1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.udaje_ZjistovaciProtokol_Udaje1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("udaje_ZjistovaciProtokol_Udaje1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.udaje_ZjistovaciProtokol_Udaje1, resources.GetString("udaje_ZjistovaciProtokol_Udaje1.HelpString"));
            this.errorProvider.SetIconAlignment(this.udaje_ZjistovaciProtokol_Udaje1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("udaje_ZjistovaciProtokol_Udaje1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.udaje_ZjistovaciProtokol_Udaje1, ((int)(resources.GetObject("udaje_ZjistovaciProtokol_Udaje1.IconPadding"))));
            this.udaje_ZjistovaciProtokol_Udaje1.Name = "udaje_ZjistovaciProtokol_Udaje1";
            this.helpProvider.SetShowHelp(this.udaje_ZjistovaciProtokol_Udaje1, ((bool)(resources.GetObject("udaje_ZjistovaciProtokol_Udaje1.ShowHelp"))));
            this.toolTip.SetToolTip(this.udaje_ZjistovaciProtokol_Udaje1, resources.GetString("udaje_ZjistovaciProtokol_Udaje1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.udaje_ZjistovaciProtokol_Udaje1, resources.GetString("udaje_ZjistovaciProtokol_Udaje1.ToolTipTitle"));
            // 
            // tabPageZjistovaciProtokol_DoplnujiciUdaje
            // 
            resources.ApplyResources(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, "tabPageZjistovaciProtokol_DoplnujiciUdaje");
            this.errorProvider.SetError(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, resources.GetString("tabPageZjistovaciProtokol_DoplnujiciUdaje.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, resources.GetString("tabPageZjistovaciProtokol_DoplnujiciUdaje.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageZjistovaciProtokol_DoplnujiciUdaje.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, resources.GetString("tabPageZjistovaciProtokol_DoplnujiciUdaje.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageZjistovaciProtokol_DoplnujiciUdaje.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, ((int)(resources.GetObject("tabPageZjistovaciProtokol_DoplnujiciUdaje.IconPadding"))));
            this.tabPageZjistovaciProtokol_DoplnujiciUdaje.Name = "tabPageZjistovaciProtokol_DoplnujiciUdaje";
            this.helpProvider.SetShowHelp(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, ((bool)(resources.GetObject("tabPageZjistovaciProtokol_DoplnujiciUdaje.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, resources.GetString("tabPageZjistovaciProtokol_DoplnujiciUdaje.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageZjistovaciProtokol_DoplnujiciUdaje, resources.GetString("tabPageZjistovaciProtokol_DoplnujiciUdaje.ToolTipTitle"));
            // 
            // tabControlZjistovaciProtokol
            // 
            resources.ApplyResources(this.tabControlZjistovaciProtokol, "tabControlZjistovaciProtokol");
            this.tabControlZjistovaciProtokol.Controls.Add(this.tabPageZjistovaciProtokol_Udaje);
            this.tabControlZjistovaciProtokol.Controls.Add(this.tabPageZjistovaciProtokol_DoplnujiciUdaje);
            this.errorProvider.SetError(this.tabControlZjistovaciProtokol, resources.GetString("tabControlZjistovaciProtokol.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControlZjistovaciProtokol, resources.GetString("tabControlZjistovaciProtokol.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControlZjistovaciProtokol, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControlZjistovaciProtokol.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControlZjistovaciProtokol, resources.GetString("tabControlZjistovaciProtokol.HelpString"));
            this.tabControlZjistovaciProtokol.HotTrack = true;
            this.errorProvider.SetIconAlignment(this.tabControlZjistovaciProtokol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControlZjistovaciProtokol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControlZjistovaciProtokol, ((int)(resources.GetObject("tabControlZjistovaciProtokol.IconPadding"))));
            this.tabControlZjistovaciProtokol.Name = "tabControlZjistovaciProtokol";
            this.tabControlZjistovaciProtokol.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControlZjistovaciProtokol, ((bool)(resources.GetObject("tabControlZjistovaciProtokol.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControlZjistovaciProtokol, resources.GetString("tabControlZjistovaciProtokol.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControlZjistovaciProtokol, resources.GetString("tabControlZjistovaciProtokol.ToolTipTitle"));
            this.tabControlZjistovaciProtokol.SelectedIndexChanged += new System.EventHandler(this.tabControlZjistovaciProtokol_SelectionChanged);
            // 
            // Udaje_ZjistovaciProtokol
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControlZjistovaciProtokol);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "Udaje_ZjistovaciProtokol";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPageZjistovaciProtokol_Udaje.ResumeLayout(false);
            this.tabControlZjistovaciProtokol.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		#region Zobrazeni vety
		/// <summary>
		/// Shows a row that belongs to a stage node; etapa is taken only when the node's Tag
		/// reports ZJISTOVACI_PROTOKOL, and kodVar is kept for refreshes.
		/// </summary>
		public void ZobrazVetu(int iKodZjistovacihoProtokolu,IEtapa etapa,IVarianta varka, TreeNode uzelZP, int kodVar)
		{
            
            kodVarianty = kodVar;
		    _var = varka;
            // isnull makes cerp_zapocitatelne non-null, so Convert.ToBoolean gets a value rather
            // than DBNull.
            DataSet varToGetRo = _var.VratVlastnosti(new string[] { "isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne", "uzavirat_cerpani", "dat_uzaverky_fa" });
            Rozlisovat_Zapocitatelne = Convert.ToBoolean(varToGetRo.Tables[0].Rows[0]["cerp_zapocitatelne"]);
            // Anything other than a stored bool, including DBNull, becomes false.
            uzavirat_cerpani  =  varToGetRo.Tables[0].Rows[0]["uzavirat_cerpani"] is bool ? Convert.ToBoolean(varToGetRo.Tables[0].Rows[0]["uzavirat_cerpani"]) : false;
            // Only the date part is kept; a non-date value gives DateTime.MinValue.Date, meaning
            // no closing date.
            this.dat_uzaverky = varToGetRo.Tables[0].Rows[0]["dat_uzaverky_fa"] is DateTime ? Convert.ToDateTime(varToGetRo.Tables[0].Rows[0]["dat_uzaverky_fa"]).Date : DateTime.MinValue.Date;

			// The state is loaded before the initialization flag is raised and before the data are
			// read, so EnabledPrvku later sees the current KodStavu.
			this.udaje_ZjistovaciProtokol_Udaje1.NastavStav(modulRealizac.zobrazitStavZP(kodVarianty,false),modulRealizac.VratDataStavZP(iKodZjistovacihoProtokolu), iKodZjistovacihoProtokolu);
			
            ValorizacniZP = false; 
            _Zakazka = _var.Parent as IZakazka;            
			// From here until EnabledPrvku returns, change notifications from the child controls
			// are ignored.
			_boolProbihaInicializace = true;
            typSdruzeni = GlobalObj.VratJakoIntIDBnull(_Zakazka.VratVlastnost("typ_sdruzeni"));
            udaje_ZjistovaciProtokol_Udaje1.TypSdruzeni = typSdruzeni;
			_decZaklad1 = 0;
			_decZaklad2 = 0;
			_decZaklad3 = 0;
			
			// The cast requires the node's Tag to be a NODEDATA; for other node types _etParent
			// keeps its previous value.
			if(((NODEDATA)uzelZP.Tag).TypDatUzlu == TYP_UZLU.ZJISTOVACI_PROTOKOL)
			{
				_etParent = etapa;	
			}
            
			_zjiPr						= null;
			_uzelZP						= uzelZP;
			_iAktualKodZjistovacihoProtokolu	= iKodZjistovacihoProtokolu;
			
			// A new row starts with _boolJeZmena set, so it counts as changed before any edit.
			if(_iAktualKodZjistovacihoProtokolu > 0)
			{
				_boolJeFiktivni			= false;
				_boolJeZmena			= false;
			}	
			else
			{
				_boolJeFiktivni			= true;
				_boolJeZmena			= true;
			}
			
			// Order matters: ZobrazAktualniData and EnabledPrvku both read the row that NactiData
			// puts in _dsUdaje.
			NactiData();
			
			ZobrazAktualniData();

			EnabledPrvku();
			_boolProbihaInicializace	= false;

			
				
		}

        /// <summary>
        /// Overload for rows shown without a stage: it leaves _etParent, typSdruzeni and
        /// kodVarianty untouched and passes _var.KodVety where the other overload passes kodVar.
        /// </summary>
        public void ZobrazVetu(int iKodZjistovacihoProtokolu, IVarianta varka, TreeNode uzelZP)
        {
            this.ValorizacniZP = true; 
            
            _var = varka;
            DataSet varToGetRo = _var.VratVlastnosti(new string[] { "isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne", "uzavirat_cerpani", "dat_uzaverky_fa" });
            Rozlisovat_Zapocitatelne = Convert.ToBoolean(varToGetRo.Tables[0].Rows[0]["cerp_zapocitatelne"]);
            uzavirat_cerpani = varToGetRo.Tables[0].Rows[0]["uzavirat_cerpani"] is bool ? Convert.ToBoolean(varToGetRo.Tables[0].Rows[0]["uzavirat_cerpani"]) : false;
            // Only DBNull maps to DateTime.MinValue.Date here; any other value goes through
            // Convert.ToDateTime.
            this.dat_uzaverky = varToGetRo.Tables[0].Rows[0]["dat_uzaverky_fa"] == DBNull.Value ? DateTime.MinValue.Date : Convert.ToDateTime(varToGetRo.Tables[0].Rows[0]["dat_uzaverky_fa"]).Date;
            
            this._Zakazka = _var.Parent as IZakazka;
            _boolProbihaInicializace = true;
            this.udaje_ZjistovaciProtokol_Udaje1.NastavStav(modulRealizac.zobrazitStavZP(_var.KodVety, false), modulRealizac.VratDataStavZP(iKodZjistovacihoProtokolu), iKodZjistovacihoProtokolu);
            _decZaklad1 = 0;
            _decZaklad2 = 0;
            _decZaklad3 = 0;

            _zjiPr = null;
            _uzelZP = uzelZP;
            _iAktualKodZjistovacihoProtokolu = iKodZjistovacihoProtokolu;

            if (_iAktualKodZjistovacihoProtokolu > 0)
            {
                _boolJeFiktivni = false;
                _boolJeZmena = false;
            }
            else
            {
                _boolJeFiktivni = true;
                _boolJeZmena = true;
            }

            NactiData();

            ZobrazAktualniData();

            EnabledPrvku();
            _boolProbihaInicializace = false;
        }
              

		#endregion
        
		#region EnabledPrvku
		private void EnabledPrvku()
		{
            // A closed drawing period locks editing: with uzavirat_cerpani set, a closing date on
            // the 31st and a vystaveni on the 15th of the same month give a disabled editor, while
            // a vystaveni on the 1st of the next month falls through to the checks below.
            if (uzavirat_cerpani && dat_uzaverky.Date >= Convert.ToDateTime(_dsUdaje.Tables[0].Rows[0]["vystaveni"]).Date)
                udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
            else
            {
                // When state display is on, editability depends on KodStavu and the user's role;
                // otherwise it depends only on whether the row is linked.
                if (modulRealizac.zobrazitStavZP(_var.KodVety))
                {
                    switch (udaje_ZjistovaciProtokol_Udaje1.KodStavu)
                    {
                        // States 0 and 3 check the same role, state 2 checks a different one, and
                        // state 1 always disables editing; any other KodStavu leaves the editor's
                        // enabled state unchanged because the switch has no default.
                        case 0: //rozpracovany
                            if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
                            {
                                // A row linked through k_faktura or k_zp_sdruzeni stays read-only
                                // even for permitted users; NactiData reads both links as -1 when
                                // they are null, so an unlinked row passes this test.
                                if (GlobalObj.VratJakoIntIDBnull(_dsUdaje.Tables[0].Rows[0]["k_faktura"]) > 0 ||
                                    GlobalObj.VratJakoIntIDBnull(_dsUdaje.Tables[0].Rows[0]["k_zp_sdruzeni"]) > 0)
                                {
                                    udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
                                }
                                else
                                {
                                    udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(true);
                                }
                            }
                            else
                                udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
                            break;
                        case 1: //ukonceny - schvalovani...
                            udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
                            break;
                        case 2: //schvaleny
                            if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
                            {
                                if (GlobalObj.VratJakoIntIDBnull(_dsUdaje.Tables[0].Rows[0]["k_faktura"]) > 0 ||
                                    GlobalObj.VratJakoIntIDBnull(_dsUdaje.Tables[0].Rows[0]["k_zp_sdruzeni"]) > 0)
                                {
                                    udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
                                }
                                else
                                {
                                    udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(true);
                                }
                            }
                            else
                                udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
                            break;
                        case 3: //neschvaleny
                            if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
                            {
                                if (GlobalObj.VratJakoIntIDBnull(_dsUdaje.Tables[0].Rows[0]["k_faktura"]) > 0 ||
                                    GlobalObj.VratJakoIntIDBnull(_dsUdaje.Tables[0].Rows[0]["k_zp_sdruzeni"]) > 0)
                                {
                                    udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
                                }
                                else
                                {
                                    udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(true);
                                }
                            }
                            else
                                udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
                            break;
                    }
                }
                else
                {
                    // The same link test as in the state branches, without any role check.
                    if (GlobalObj.VratJakoIntIDBnull(_dsUdaje.Tables[0].Rows[0]["k_faktura"]) > 0 ||
                        GlobalObj.VratJakoIntIDBnull(_dsUdaje.Tables[0].Rows[0]["k_zp_sdruzeni"]) > 0)
                    {
                        udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(false);
                    }
                    else
                    {
                        udaje_ZjistovaciProtokol_Udaje1.enabledPrvku(true);
                    }
                }
            }    
		}
		#endregion

		#region ZobrazAktualniData
		public void ZobrazAktualniData()
		{
			// Refreshes the recapitulation before the main-data child.
			udaje_ZjistovaciProtokol_Udaje1.udaje_ZjistovaciProtokol_Rekapitulace1.ZobrazAktualniData();
			udaje_ZjistovaciProtokol_Udaje1.ZobrazAktualniData();
		}
	
		#endregion
		
		#region NactiData
		/// <summary>
		/// Loads the row shown by the editor. Existing rows come from the server, and rows without
		/// a stage get their z_obj_valor table with computed amounts. New rows start from a default
		/// row, with supplier, investor, signatories and percentages pulled from the stage, its
		/// parent stages and the contract. The method ends by snapshotting the data and rebuilding
		/// the valorization and supplementary pages.
		/// </summary>
		public void NactiData()
		{
            Cursor = Cursors.WaitCursor;
            
            _typ_pozastavky = (Zakazky_typ_pozastavka)Convert.ToInt32((_var.Parent as IZakazka).VratVlastnost("typ_pozastavka"));
			
			_ImodulAspe = SdileneObjekty.ModulASPESpravce.VratModulAspe();

            // Used only for new rows when typSdruzeni is nonzero, to pick the member with poradi =
            // 1.
            DataSet vsechnySeskupeni = _var.VratClenoveSdruzeni(_var.KodVety);

            DataRow radek = null;
			
			if(!_boolJeFiktivni)
			{
				_zjiPr			= _ImodulAspe.OtevriZjistovaciProtokol(_iAktualKodZjistovacihoProtokolu);
				
                // The isnull aliases supply defaults: zapocitatelne reads 1 and k_faktura and
                // k_ZP_sdruzeni read -1 when the stored values are null.
                string[] vlastnosti = {"kod","znacka","mesic","rok","k_investor","k_dodavatel","k_provadi",
                                           "misto_stavby","okres","smlouva","smlouva_objednatel","za_zhotovitele","za_objednatele",
                                           "za_zhot_f","za_obje_f","za_zhotov2","za_objedn2","za_zhot_f2","za_obje_f2","kde","kurz",
                                           "valorizace_p","pozastavka","pozastavka_p","zadrzne","zadrzne_p","typ_pozastavka","k_etapa",
                                           "k_varianta", "k_dodatek","vystaveni","razitko","k_vyr_fak","ing_popis_f","k_ing_st",
                                           "ing_stavby","ing_funkce","valor_mesic_od","valor_rok_od", "valor_k_vyr_fak_od",
                                           "valor_vystaveni_od","isnull(zapocitatelne,1) as zapocitatelne","rok_dan_obdobi","mesic_dan_obdobi","storno",
                                           "datum_valor_vyprac","varOk", "prenes_DPH", "nerozl_inv", "typ_teldarel_faze_ZP",
                                           "isnull(k_faktura,-1) as k_faktura", "isnull(k_ZP_sdruzeni,-1) as k_ZP_sdruzeni"};
				
				_dsUdaje = ((IPrvek)_zjiPr).VratVlastnosti(vlastnosti);
				radek = _dsUdaje.Tables[0].Rows[0];
                
                ZaokrouhliCerpani = GlobalObj.VratJakoIntIDBnull(_Zakazka.VratVlastnost("pocet_des_celk_oc_pr_cerp"));

                // A row with no k_etapa gets a second table of z_obj_valor rows joined to
                // r_etapy_var; that table later drives the valorization tab and the RefreshRazitko
                // call after saving.
                if (radek["k_etapa"] == DBNull.Value)
                {
                    DataSet ds = _var.ProvedPrikazVracejiciData(
                                    "select v.kod as kod,v.k_zjist_protokol as k_zjist_protokol,v.k_objekt as k_objekt, v.procento as procento," +
                                    "v.razitko as razitko,r.znacka, r.nazev " +
                                    "from z_obj_valor v " +
                                    "inner join r_etapy_var r on v.k_objekt = r.kod " + 
                                    " where k_zjist_protokol = " + Convert.ToInt32(radek["kod"]));

                    _dsUdaje.Tables.Add(ds.Tables[0].Copy());
                    _dsUdaje.Tables[1].TableName = "z_obj_valor";
                    // The server returns drawn amounts for the period from valor_vystaveni_od to
                    // vystaveni; prenes_DPH falls back to 0 unless stored as a byte, and
                    // nerozl_inv falls back to false unless stored as a bool.
                    DataSet dsCerp = _zjiPr.VratDataProVytvoreniValorizacnehoZP((int)radek["k_varianta"], Convert.ToDateTime(radek["valor_vystaveni_od"]), Convert.ToDateTime(radek["vystaveni"]), (int)radek["k_investor"],
                                    radek["prenes_DPH"] is byte?(byte)radek["prenes_DPH"]:(byte)0,
                                    radek["nerozl_inv"] is bool ? (bool)radek["nerozl_inv"] : false);

                    // These three columns are computed on the client and do not come from the
                    // query.
                    _dsUdaje.Tables[1].Columns.Add("castka", typeof(decimal));
                    _dsUdaje.Tables[1].Columns.Add("cerpano", typeof(decimal));
                    _dsUdaje.Tables[1].Columns.Add("zn_predch", typeof(string));
                    foreach (DataRow row in _dsUdaje.Tables[1].Rows)
                    {
                        // Matches by object code; if several rows match, the last one wins, and if
                        // none match the three columns stay DBNull.
                        DataRow[] radky = dsCerp.Tables[0].Select("kod = " + row["k_objekt"]);
                        foreach (DataRow r in radky)
                        {
                            row["cerpano"] = r["cerpano"];
                            // castka is that percentage of the drawn amount, rounded by Round5 to
                            // ZaokrouhliCerpani decimals: cerpano 250000 with procento 4 gives
                            // 250000 / 100 * 4 = 10000 before rounding.
                            row["castka"] = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(r["cerpano"]) / 100 * GlobalObj.VratJakoDecimalIDBnull(row["procento"]),this.ZaokrouhliCerpani);
                            row["zn_predch"] = r["predch_znacka"];
                        }
                    }
                                         
                }


				// An existing row with no vystaveni gets one now. With uzavirat_cerpani set, the
				// date is the day after dat_uzaverky, or today when no closing date exists; rok
				// and mesic are derived from the same date.
				if(radek["vystaveni"] == DBNull.Value)
				{
					DateTime dan_obdobi_od = VratDatumVystaveni();
                    if (uzavirat_cerpani)
                        dan_obdobi_od = this.dat_uzaverky == DateTime.MinValue.Date ? DateTime.Now.Date : this.dat_uzaverky.AddDays(1);
					radek["vystaveni"]				= dan_obdobi_od;
					radek["rok"]					= dan_obdobi_od.Year;
					radek["mesic"]					= dan_obdobi_od.Month;
				}

                // Three amounts are read back: indexes 0, 1 and 2 fill _decZaklad1, _decZaklad2
                // and _decZaklad3.
                decimal[] castky = _zjiPr.VratCerpaniNaPoloz();
                _decZaklad1 = castky[0];
                _decZaklad2 = castky[1];
                _decZaklad3 = castky[2];

                this.provedeno = _zjiPr.vratProvedenoZP();

                
			}
			else
			{
                _zjiPr = _ImodulAspe.OtevriZjistovaciProtokol(_iAktualKodZjistovacihoProtokolu);
                // Tells the main-data child that the row's number is being assigned.
                this.udaje_ZjistovaciProtokol_Udaje1.ZmenaCisla = true;

				// A default row for table z_zjist_prot; the fields below overwrite parts of it.
				_dsUdaje		= _ImodulAspe.VytvorDefaultniVetu("z_zjist_prot");
				radek			= _dsUdaje.Tables[0].Rows[0];
				        
				radek["znacka"]				= "";
				// Requires _etParent to be set, which only the five-argument ZobrazVetu does.
				radek["k_etapa"]				= _etParent.KodVety;			
				radek["k_varianta"]			= _var.KodVety;

                DataSet ds3 = _Zakazka.VratVlastnosti(new string[] { "teldarel_EUfondy", "typ_teldarel_faze" });
                // The EU-funds VAT phase is copied from the contract only when teldarel_EUfondy is
                // true. A non-integer phase type defaults to 2.
                if (ds3.Tables[0].Rows[0]["teldarel_EUfondy"] is bool ? Convert.ToBoolean(ds3.Tables[0].Rows[0]["teldarel_EUfondy"]) : false) 
                    radek["typ_teldarel_faze_ZP"] = ds3.Tables[0].Rows[0]["typ_teldarel_faze"] is int ? Convert.ToInt32(ds3.Tables[0].Rows[0]["typ_teldarel_faze"]) : (int)2;
                
				// Loading stops with an exception if the variant code did not reach the row.
				if(radek["k_varianta"] != DBNull.Value && radek["k_varianta"] != null)
					radek["varOk"] = 1;
				else throw new Exception("Neznama k_varianta");

                // valorizace_p comes from the first g_param row; an empty result or a null value
                // gives 0.00.
                DataSet ds1 = _var.ProvedPrikazVracejiciData("select valorizace_p,pozastavka_p,zadrzne_p from g_param");
                if (ds1 != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                {
                    radek["valorizace_p"]   = (ds1.Tables[0].Rows[0]["valorizace_p"] == DBNull.Value ? 0.00M : (decimal)ds1.Tables[0].Rows[0]["valorizace_p"]);
                }
                else
                {
                    radek["valorizace_p"]   = 0.00M; //g_param ma povinne vyplneny 0 u valorizace_p, pokud neni, default je 0
                }					
				
				
				
				// Same date rule as for existing rows: VratDatumVystaveni, or with
				// uzavirat_cerpani the day after the closing date (today when none).
				DateTime dan_obdobi_od = VratDatumVystaveni();
                if (uzavirat_cerpani)
                    dan_obdobi_od = this.dat_uzaverky == DateTime.MinValue.Date ? DateTime.Now.Date : this.dat_uzaverky.AddDays(1);
				radek["vystaveni"]				= dan_obdobi_od;
				radek["rok"]					= dan_obdobi_od.Year;
				radek["mesic"]					= dan_obdobi_od.Month;
                this.provedeno = 0;

				string[] vlastnostiZakazky = {"kod","misto_stavby","okres","smlouva","smlouva_objednatel","cerpani_dodatku","pozastavka_p","zadrzne_p",
												  "k_dodavatel","k_investor"};
				string[] vlastnostiEtapy = {"kod","za_zhotovitele","za_objednatele","za_zhot_f","za_obje_f","za_zhotov2","za_objedn2","za_zhot_f2",
											   "za_obje_f2","kde","ing_popis_f","k_ing_st","ing_stavby","ing_funkce","k_investor","k_dodavatel"};
								
				DataSet dsEt				= ((IPrvek)_etParent).VratVlastnosti(vlastnostiEtapy);

                //precist prenes DPH
                int prenes_DPH_zmlouva = _var.JeFirmaPlatcemDPH();
                radek["prenes_DPH"] = prenes_DPH_zmlouva;
				
				DataRow radekEt			    = dsEt.Tables[0].Rows[0];
				
                // pokud je organizace <> sdruzeni firem, vezmu hodnotu dodavatel+investor a null

                if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.TFAspe)
                {
                    radek["k_dodavatel"]    = radekEt["k_dodavatel"];
                }

                // kodInv also receives the stage's investor here, but it is reassigned below after
                // the parent walk and the contract fallback.
                kodInv                  = radek["k_investor"]   = radekEt["k_investor"];
                
                IEtapa prnt = _etParent;

                if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.TFAspe)
                {
                    // Walks up through parent stages while the supplier is still DBNull: if stage
                    // A has none and its parent stage B has one, B's value is used. The walk stops
                    // at the first parent that is not a stage.
                    while (radek["k_dodavatel"] == System.DBNull.Value
                         && prnt.Parent.TypPrvku == TYP_UZLU.ETAPA)
                    {
                        prnt = prnt.Parent as IEtapa;
                        object tmp = prnt.VratVlastnost("k_dodavatel");
                        radek["k_dodavatel"] = tmp;
                    }
                }

                if (typSdruzeni != 0)
                {
                    // The Select must return at least one row with poradi = 1, because the code
                    // indexes [0] directly.
                    radek["k_dodavatel"] = vsechnySeskupeni.Tables[0].Select("poradi = 1")[0]["kod"];
                }

                prnt = _etParent;
                // The investor walk runs for every company type, unlike the supplier walk above.
                while (radek["k_investor"] == System.DBNull.Value
                         && prnt.Parent.TypPrvku == TYP_UZLU.ETAPA)
                {
                    prnt = prnt.Parent as IEtapa;
                    object tmp = prnt.VratVlastnost("k_investor");
                    radek["k_investor"] = tmp;
                }

			
				IZakazka P					= (_var.Parent as IZakazka);
				DataSet dsZak				= ((IPrvek)P).VratVlastnosti(vlastnostiZakazky);
			
				DataRow radekZak			= dsZak.Tables[0].Rows[0];

                // pokud je organizace <> sdruzeni firem, vezmu hodnotu dodavatel + investor a null z etapy a z zakazky
                if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.TFAspe)
                {
                    if (radek["k_dodavatel"] == System.DBNull.Value)
                    {
                        radek["k_dodavatel"] = radekZak["k_dodavatel"];
                    }
                }

				if(radek["k_investor"] == System.DBNull.Value)
				{
					radek["k_investor"] = radekZak["k_investor"];
				}

                // Stored so kod_dod and kod_inv expose the final supplier and investor.
                kodDod = radek["k_dodavatel"];
                kodInv = radek["k_investor"];

                if (_boolJeFiktivni)
                {
                    var z = _ImodulAspe.OtevriZjistovaciProtokol(_iAktualKodZjistovacihoProtokolu);

                    // prenes_DPH stays 1 only when PreneseniDPH returns true for this investor and
                    // supplier and the variant reported 1; in every other case it becomes 0.
                    if (z.PreneseniDPH(GlobalObj.VratJakoIntIDBnull(kodInv), GlobalObj.VratJakoIntIDBnull(kodDod)) && prenes_DPH_zmlouva == 1)
                    {
                        radek["prenes_DPH"] = prenes_DPH_zmlouva;
                    }
                    else
                    {
                        radek["prenes_DPH"] = 0;
                    }
                }
                else
                {
                    if (_zjiPr.PreneseniDPH(GlobalObj.VratJakoIntIDBnull(kodInv), GlobalObj.VratJakoIntIDBnull(kodDod)) && prenes_DPH_zmlouva == 1)
                    {
                        radek["prenes_DPH"] = prenes_DPH_zmlouva; 
                    }
                    else
                    {
                        radek["prenes_DPH"] = 0;
                    }
                }
                

				object typCerpHodnota = _etParent.VratVlastnost("typ_cerpani");
				// typ_cerpani counts only when stored as a byte; anything else is treated as 0,
				// and only 0 copies the retention percentages from the contract.
				int typCerp = typCerpHodnota is byte ? Convert.ToInt32(typCerpHodnota) : 0;
				if(typCerp == 0)
				{
					radek["pozastavka_p"]	= radekZak["pozastavka_p"];
					radek["zadrzne_p"]		= radekZak["zadrzne_p"];
				}
				
				radek["misto_stavby"]       = radekZak["misto_stavby"];
				radek["okres"]				= radekZak["okres"];
				radek["smlouva"]			= radekZak["smlouva"];
				radek["smlouva_objednatel"] = radekZak["smlouva_objednatel"];

                if (Rozlisovat_Zapocitatelne)
                    radek["zapocitatelne"] = true;
				
				// Signatory and engineer fields are always copied from the direct parent stage,
				// with no walk up the tree.
				radek["za_zhotovitele"	]	= radekEt["za_zhotovitele"];
				radek["za_objednatele"	]	= radekEt["za_objednatele"];
				radek["za_zhot_f"		]	= radekEt["za_zhot_f"];
				radek["za_obje_f"		]	= radekEt["za_obje_f"];
				radek["za_zhotov2"		]	= radekEt["za_zhotov2"];
				radek["za_objedn2"		]	= radekEt["za_objedn2"];
				radek["za_zhot_f2"		]	= radekEt["za_zhot_f2"];
				radek["za_obje_f2"		]	= radekEt["za_obje_f2"];
				radek["kde"				]	= radekEt["kde"];
				
				radek["ing_popis_f"		]	= radekEt["ing_popis_f"];
				radek["k_ing_st"		]	= radekEt["k_ing_st"];
				radek["ing_stavby"		]	= radekEt["ing_stavby"];
				radek["ing_funkce"		]	= radekEt["ing_funkce"];
			}
			
			// Snapshot taken after all defaults and the z_obj_valor table are in place; SaveUdaje
			// sends this copy.
			_dsUdaje_Save = _dsUdaje.Copy();

			// Rows without a stage get the valorization page. It is added at most once, because
			// the Contains check finds it after the first time, but its data are reloaded on every
			// call.
			if(radek["k_etapa"] == DBNull.Value)
			{
				udaje_ZjistovaciProtokol_Udaje1.udaje_ZjistovaciProtokol_Rekapitulace1.c1TextBox_ValorizaceProcento.ReadOnly = false;
                if (!this.tabControlZjistovaciProtokol.Contains(this.tabPageValorizacniZP))
                {
                    this.tabPageValorizacniZP = new TabPage(StringResource.GetString("strHlavickaSeznValor"));
                    this.udajeValorizacniZP = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje.Udaje_ValorizacniZP();
                    this.tabPageValorizacniZP.Controls.Add(this.udajeValorizacniZP);
                    this.udajeValorizacniZP.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.tabControlZjistovaciProtokol.TabPages.Add(this.tabPageValorizacniZP);
                }
                if (this.udajeValorizacniZP != null)
                {
                    this.udajeValorizacniZP.NactiData(this);
                }
			}
			else
			{
                // Rows with a stage lose the page; the valorization control object itself is kept.
                if (this.tabControlZjistovaciProtokol.Contains(this.tabPageValorizacniZP))
                {
                    this.tabControlZjistovaciProtokol.TabPages.Remove(this.tabPageValorizacniZP);
                }

				if(this.JeVetevValorizace)
				{
					udaje_ZjistovaciProtokol_Udaje1.udaje_ZjistovaciProtokol_Rekapitulace1.c1TextBox_ValorizaceProcento.ReadOnly = true;
				}
				else
				{
					udaje_ZjistovaciProtokol_Udaje1.udaje_ZjistovaciProtokol_Rekapitulace1.c1TextBox_ValorizaceProcento.ReadOnly = false;
				}
			}
			// Runs after the snapshot, so the supplementary page reads the finished data.
			nactiDoplnujiciUdaje();
            Cursor = Cursors.Default;
		}

        /// <summary>
        /// Vrati datum vystaveni podle aktualniho obddobi danoho.
        /// </summary>
        /// <returns></returns>
        private DateTime VratDatumVystaveni()
        {
            // If the contract's typ_obdobi_cerpani is null or 2, the variant's termin_cerpani is
            // used, falling back to dokonceni; any other value gives the current date and time. A
            // non-null value is cast to byte.
            object tmp = (_var.Parent as IZakazka).VratVlastnost("typ_obdobi_cerpani");
            if (tmp != DBNull.Value && (byte)tmp != 2)
            {
                return DateTime.Now;
            }
            else
            {
                object termin = _var.VratVlastnost("termin_cerpani");
                return (termin != DBNull.Value) ? (DateTime)termin : (DateTime)_var.VratVlastnost("dokonceni");
            }
        }
		#endregion

		#region SaveUdaje
		/// <summary>
		/// Returns No without write rights, the user's answer when it is not Yes, Yes after a
		/// successful create or save, and Cancel when saving fails or is refused.
		/// </summary>
		public DialogResult SaveUdaje(bool boolVznestDotazNaSave)
		{
			if(!modulAspe.GlobalObj.PravoZapisu)
			{
				MessageBox.Show(modulAspe.GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return DialogResult.No;
			}
			Cursor	tmpCur = Cursor.Current;
			
			if(boolVznestDotazNaSave)
			{
				// The prompt names the row by its trimmed znacka.
				string	ZnackaZP		= ((string)_dsUdaje.Tables[0].Rows[0]["znacka"]).Trim();
				string	textOtazDosku	= StringResource.GetString("strDeclaratoryProtocol") + ZnackaZP + StringResource.GetString("str_NN_WasChanged_N");
				DialogResult	dlgResult		= MessageBox.Show(textOtazDosku,StringResource.GetString("strDeclaratoryProtocolSave"),MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				if(dlgResult != DialogResult.Yes)
				{
					return dlgResult;
				}
			}
	
			DialogResult	retDlgResult	= DialogResult.Cancel;
			
			// Edits must be pulled from the supplementary, recapitulation and main-data children
			// before TestDat and the save run.
			UpdateUdajeDoDataSetu();
	
			if(TestDat() == false)
			{
				return retDlgResult;
			}
				
			if(_boolJeFiktivni)
			{
                // A new row is created under _etParent from the snapshot; on success it becomes an
                // existing row with the code the server assigned.
                _zjiPr = _etParent.VytvorNovyZjistovaciProtokol(_dsUdaje_Save);
				if(_zjiPr != null)
				{
					_boolJeFiktivni					= false;
					_boolJeZmena					= false;
					_iAktualKodZjistovacihoProtokolu	= _zjiPr.KodVety;
					
					if(_uzelZP != null)
					{
						// The node gets an empty child and its NODEDATA is marked as not loaded
						// and updated with the new code.
						_uzelZP.Nodes.Add(new TreeNode());
						NODEDATA	tmp				= _uzelZP.Tag as NODEDATA;
						tmp.boolJeFiktivni			= false;
						tmp.boolNacteno				= false;
						tmp.kod						= _iAktualKodZjistovacihoProtokolu;
					}

					UpdateUzelStromu();
					Cursor.Current = tmpCur;
					return DialogResult.Yes;
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strDataSaveFailed"), StringResource.GetString("strASPE"));
				}
			}
			else
			{

				// A row whose stored k_vyr_fak is set cannot be saved; the message is shown and
				// the whole editor is reloaded from the server.
				if (_zjiPr.VratVlastnost("k_vyr_fak")!= DBNull.Value) 
				{
					MessageBox.Show(this, StringResource.VratString("strZPNelzeUlozit"), StringResource.GetString("strError1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					RefreshVsechnaData();
					return DialogResult.Cancel;
				}

				if(_zjiPr.SaveUdaje(_dsUdaje_Save))
				{
					_boolJeZmena						= false;				
					// The server's new razitko is written into the snapshot first, so the _dsUdaje
					// copy made next carries it too.
					_dsUdaje_Save.Tables[0].Rows[0]["razitko"] = _zjiPr.VratRazitko();
					_dsUdaje.Dispose();
					_dsUdaje							= _dsUdaje_Save.Copy();

					UpdateUzelStromu();
                    // A second table exists only for rows without a stage, which are exactly the
                    // rows whose valorization control was created.
                    if (_dsUdaje_Save.Tables.Count > 1)
                    {
                        this.udajeValorizacniZP.RefreshRazitko();

                    }
					return DialogResult.Yes;
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strDataSaveFailed"), StringResource.GetString("strASPE"));
				}
			}
			
			return retDlgResult;
		}

		public bool TestDat()
		{
			// Always returns true, so the validation branch in SaveUdaje never stops a save.
			return true;
		}
		#endregion

		public void RefreshVsechnaData()
		{
			// Repeats the last display with the stored arguments through the five-argument
			// overload, then refreshes the tree when it sits in a StromCerpani.
			ZobrazVetu(_iAktualKodZjistovacihoProtokolu, _etParent, _var, _uzelZP,kodVarianty);
            if (_uzelZP.TreeView != null)
                if (_uzelZP.TreeView.Parent is AspeClient.modulRealizace.Controls.StromCerpani)
                    (_uzelZP.TreeView.Parent as AspeClient.modulRealizace.Controls.StromCerpani).RefreshStrom();
		}

		public void UpdateUzelStromu()
		{
			if(_uzelZP != null)
			{
				// The node text comes from _zjiPr, so this needs an opened row.
				_uzelZP.Text			 = _zjiPr.VratPopisUzlu();
				_uzelZP.ForeColor		 = Control.DefaultForeColor;
				// After the text changes, the StromCerpani parent repositions the node.
				if (_uzelZP.TreeView.Parent is AspeClient.modulRealizace.Controls.StromCerpani)
                    (_uzelZP.TreeView.Parent as AspeClient.modulRealizace.Controls.StromCerpani).OsetriSortUzlu(_uzelZP);
			}
		}

		public void UpdateUdajeDoDataSetu()
		{
			// The supplementary child may not exist yet, so it is checked for null; the other two
			// are created in InitializeComponent.
			if(udaje_ZjistovaciProtokol_DoplnujiciUdaje1!=null)udaje_ZjistovaciProtokol_DoplnujiciUdaje1.UpdateUdajeDoDataSetu();
			udaje_ZjistovaciProtokol_Udaje1.udaje_ZjistovaciProtokol_Rekapitulace1.UpdateUdajeDoDataSetu();
			udaje_ZjistovaciProtokol_Udaje1.UpdateUdajeDoDataSetu();	
		}

		public bool DoplnujiciUdajeSelected
		{
			get
			{
				// True when the supplementary-data page is the selected tab.
				return tabControlZjistovaciProtokol.SelectedTab == tabPageZjistovaciProtokol_DoplnujiciUdaje;
			}
		}

		#region AktivujJeZmena
		/// <summary>
		/// Metoda se vola z bunek na grid jen pokud se zmena doopravdy stala.
		/// </summary>
		/// <param name="boolJeZmena"></param>
		/// <param name="Refresh"></param>
		public void AktivujJeZmena(bool boolJeZmena, bool Refresh)
		{
			// Ignored during loading; otherwise a reported change sets _boolJeZmena only when
			// PravoZapisu is true, and the same call records whether a full refresh is needed
			// after saving.
			if(_boolProbihaInicializace)
				return;

			if(boolJeZmena)
			{

				if(PravoZapisu==true)
				{
					_boolJeZmena		= true;

					// Urci zda se ma po ulozeni provest refresh cele vety Zj.pr. 
					// chci to provest jen tehdy kdyz se zmeni polozka, ktera musi prepocitat Zj.pr.
					_RefreshPolozkyPoSave = Refresh;
				}
				else
				{
					_boolJeZmena		= false;
				}
			}
			else
			{
				_boolJeZmena			= false;
			}
		}

        /// <summary>
        /// Same rules as the two-argument overload, but _RefreshPolozkyPoSave is left as it was.
        /// </summary>
        public void AktivujJeZmena(bool boolJeZmena)
		{
			if(_boolProbihaInicializace)
				return;

			if(boolJeZmena)
			{

				if(PravoZapisu==true)
				{
					_boolJeZmena		= true;
				}
				else
				{
					_boolJeZmena		= false;
				}
			}
			else
			{
				_boolJeZmena			= false;
			}
		}
		#endregion

        private void tabControlZjistovaciProtokol_SelectionChanged(object sender, System.EventArgs e)
        {
            // Only rows without a stage have the valorization page; returning to the first tab
            // after a change there redisplays the recapitulation once and clears the change flag.
            if (_dsUdaje.Tables[0].Rows[0]["k_etapa"] == DBNull.Value)
            {
                if (this.tabControlZjistovaciProtokol.SelectedIndex == 0 && this.udajeValorizacniZP.BylaZmena)
                {

                    this.udaje_ZjistovaciProtokol_Udaje1.udaje_ZjistovaciProtokol_Rekapitulace1.ZobrazAktualniData();
                    this.udajeValorizacniZP.BylaZmena = false;
                }
            }
        }

        private object kodInv = null;
        /// <summary>
        /// Set by NactiData to the final investor of a new row; the setter lets other code replace
        /// it.
        /// </summary>
        public object kod_inv { get { return kodInv; } set { this.kodInv = value; } }

        private object kodDod = null;
        /// <summary>
        /// Set by NactiData to the final supplier of a new row.
        /// </summary>
        public object kod_dod { get { return kodDod; } set { this.kodDod = value; } }

        /// <summary>
        /// Read from the variant in both ZobrazVetu overloads; when true it locks rows dated on or
        /// before the closing date and moves new issue dates past it.
        /// </summary>
        public bool uzavirat_cerpani = false; 
	}
}
