/*
 * Collects the parameters for repricing the needs of a chosen element of the current variant, then
 * runs that repricing on a worker thread while a progress window polls it. The constructor fills
 * the DZ combo, then the CU combo that depends on the selected DZ, and for type 2 loads the PKV
 * types into ComboPKV. The wizard's Cancel button is wired to ProvedAkci. ProvedAkci starts
 * UdelejPreceni on a new thread and DoSomeWork on the thread pool, which share the hotovo flag.
 * After the progress dialog closes, the last table of dsVyslednyLog is remapped through dsZAmeny
 * and formatted into a log shown to the user.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Command;
using Crownwood.Magic.Controls;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using System.Data;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Progress;
using AspeSdilene.Enums;
using AspeSdilene;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.Rozpocet.Oceneni
{
	/// <summary>
	/// Two wizard pages: the first holds the element picker, the DZ/CU panel and the repricing
	/// options, and Next and Back are hidden, so the user starts the run from this page.
	/// </summary>
	public class frmOceneniPotreb_wizard : AspeBaseForm
	{
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private Crownwood.Magic.Controls.WizardPage wizardPage3;
		private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private AspePanel asPanelOcenitDleDZ;
        public ASPEdbCombo aspeDbComboSeznamDZ;
        public ASPEdbCombo aspedbComboSeznamCU;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButtonUP;
        private SdileneCtrls.TextBoxs.AspeRadioButton radioButtonDZ;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxSCU;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Node type of the list passed in; together with seznamKodu it decides whether the picker
		/// works from that list.
		/// </summary>
		private TYP_UZLU typSeznamu;
		/// <summary>
		/// Codes handed to the repricer only when vyberObjektu2.vyberZeSeznamu is true, otherwise
		/// null is passed.
		/// </summary>
		private ArrayList seznamKodu;
		private IVarianta Akt_Varianta;
		private IPrvek Akt_Prvek;
        /// <summary>
        /// Written by the worker, the polling loop and the completion callback; DoSomeWork exits
        /// its loop once it is true.
        /// </summary>
        private bool hotovo;
        private ToolTip toolTip1;
        private AspePanel asPanelOcenitPolozky;
        private SdileneCtrls.VyberObjektu vyberObjektu2;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoRozlisNavaznosti;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbRozlisMJPolozky;
        private AspePanel gbParametryOceneni;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBOcenitPodlePotreby;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBOcenitAgregace;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBRozlisovatDodavatele;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbPKV;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbOcenitPotreby;
        private AspeClient.SdileneCtrls.Ja.CheckedComboBox ComboPKV;
        /// <summary>
        /// Repricing type. Only value 2 configures the options in the constructor and calls
        /// PrecenPotrebyPodleDZ.
        /// </summary>
        private byte typOceneni;

		private TreeNode rootNode;
		/// <summary>
		/// True while the DZ combo is being filled, so the selection change raised by filling does
		/// not overwrite the saved configuration.
		/// </summary>
		private bool NAcitam;

		/// <summary>
		/// Lazily loaded cache behind DataSetCU; null until first read.
		/// </summary>
		private DataSet dsCU;
		/// <summary>
		/// PKV types for type 2. Row i matches item i of ComboPKV, and UdelejPreceni relies on that
		/// when it maps checked indices to codes.
		/// </summary>
		private DataSet drT = new DataSet();

        private string log_str = "";
        /// <summary>
        /// Result of the repricing. Only its last table is read when the log is built.
        /// </summary>
        private DataSet dsVyslednyLog = new DataSet();

        private IPreCenovac precenovac;
		#region Konstruktoy
        /// <summary>
        /// Progress window of the current run, kept so DoSomeWork can make it the owner of the
        /// item-selection dialog.
        /// </summary>
        private ProgressWindow _progress;
        /// <summary>
        /// End flag for the DoSomeWorkStavba polling loop, set by OperaceHotova.
        /// </summary>
        private bool th_end;

        /// <summary>
        /// Pairs of old and new PKV codes chosen in the pairing dialog, applied to the result log
        /// in ProvedAkci.
        /// </summary>
        private DataSet dsZAmeny = new DataSet();

        /// <summary>
        /// When non-empty, DoSomeWork shows this text instead of the repricer's state.
        /// </summary>
        private string _provadimPrepocet = string.Empty;
        private string hlaska_progressu = "";

        [AspeSdilene.Modify("XY", "11.5.2005",TypUpravy.Pridana,Popis="Pridani typu oceneni")]
		public frmOceneniPotreb_wizard(TYP_UZLU _typSeznamu, ArrayList _seznamKodu,byte _typOceneni)
		{
			InitializeComponent();

            // Lets the wizard's tab area fill the form.
            wizardControl1.TabControl.Dock = DockStyle.Fill;

            this.vyberObjektu2.VyberJenPoslednichObjektu = false;

            typSeznamu = _typSeznamu;
			seznamKodu = _seznamKodu;

			// The form always works on the globally current variant, and the picker is initialised
			// with its key.
			Akt_Varianta = AktualniV.Varianta.IVar;
			this.vyberObjektu2.InicializujVariantu(Akt_Varianta.KodVety);

            this.vyberObjektu2.StavebniDilyEnabled = true;
            // The picker works from the passed list only when both a non-default node type and a
            // code list were supplied.
            this.vyberObjektu2.vyberZeSeznamu = _typSeznamu != default(TYP_UZLU) && _seznamKodu != null;

            ModulASPESpravce.VratGParam();

			// Order matters: the CU combo is filled from the selected DZ, so the DZ combo and its
			// restored selection must come first.
			NaplnComboBoxSeznamDZ();
			NaplnComboBoxSeznamCUDZ();
            
            // The Cancel button starts the run, so it stays disabled until needs or aggregations
            // are chosen for pricing.
            wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;

            this.typOceneni = _typOceneni;
            // Only type 2 sets the dependent enabled states here. The same rules are repeated in
            // the CheckedChanged handlers, because those do not fire for the initial designer
            // values.
            switch (this.typOceneni)
            {
                case 2:
                    {
                        if (chBOcenitAgregace.Checked)
                        {
                            chBOcenitPodlePotreby.Enabled = true;
                        }

                        else
                        {
                            chBOcenitPodlePotreby.Enabled = false;
                        }

                        if (chbOcenitPotreby.Checked)
                        {
                            chbPKV.Enabled = true;
                            ComboPKV.Enabled = chbPKV.Checked;
                            chBRozlisovatDodavatele.Enabled = true;
                        }
                        else
                        {
                            chbPKV.Enabled = false;
                            ComboPKV.Enabled = false;
                            chBRozlisovatDodavatele.Enabled = false;
                        }

                        // Distinct PKV types used by the items of the current variant, ordered by
                        // name. The items are added unchecked in the same order, which keeps combo
                        // indices aligned with drT rows.
                        drT = this.Akt_Varianta.ProvedPrikazVracejiciData("select distinct k.k_typ_pkv as kod, rtrim(c.znacka)+'-'+rtrim(c.nazev) as nazev from r_polozky_kalk k inner join r_polozky on k.k_polozka = r_polozky.kod inner join c_kv_typy c on k.k_typ_pkv = c.kod " +
                        " where r_polozky.k_varianta = " + Akt_Varianta.KodVety + " and k.k_typ_pkv is not null order by nazev");
                        foreach (DataRow dr in drT.Tables[0].Rows)
                        {
                            ComboPKV.Items.Add(dr["nazev"].ToString(),false);
                        }
                    } break;
                }
          
                
		}

		#endregion

		#region metody
		/// <summary>
		/// Builds a tree of units from the root unit, with orders as leaves, then prunes units that
		/// ended up without children.
		/// </summary>
		private void nactiStromZakazek()
		{
			IUtvar root = GlobalObj.modulAspeI.VratRootUtvar();
			rootNode = new TreeNode(root.VratPopisDoStromu());
			rootNode.Tag = root;

			rootNode.ImageIndex = 0;

			nactiPodUtvary(root,rootNode);
			smazPrazdneUtvary(rootNode);
		}

		/// <summary>
		/// Recurses through sub-units. The image index is the parent's plus one, capped at 3, so
		/// depths 0,1,2,3,4 get images 0,1,2,3,3. A unit is attached only if the user may read it
		/// or the system runs single-user. Recursion still fills a non-attached node, but that
		/// subtree never reaches the tree. Units with no sub-units get their orders instead.
		/// </summary>
		private void nactiPodUtvary(IUtvar utvar,TreeNode node)
		{
			IUtvar[] podUtvary = utvar.VratVsechnyPodUtvary();
			if(podUtvary!=null && podUtvary.Length>0)
			{
				foreach(IUtvar ut in podUtvary)
				{
					TreeNode ut1 = new TreeNode(ut.VratPopisDoStromu());
					ut1.Tag = ut;

					int indexImage = node.ImageIndex+1;
					if(indexImage>3)
						indexImage = 3;

					ut1.ImageIndex = indexImage;
					ut1.SelectedImageIndex = indexImage;

					if(ut.PravoAktualnihoUzivaka_Cteni || ModulASPESpravce.JeToSingl)
					{
						node.Nodes.Add(ut1);
					}

					this.nactiPodUtvary(ut,ut1);
				}
			}
			else
			{
				this.nactiZakazky(utvar,node);
			}
		}

		/// <summary>
		/// Adds an order, with image 4, only when at least one of its variants is readable, or in
		/// single-user mode. Orders whose variant list is null are skipped.
		/// </summary>
		private void nactiZakazky(IUtvar utvar,TreeNode node)
		{
			IZakazka[] zakazky = utvar.VratVsechnyZakazky();
			if(zakazky!=null)
			{
				foreach(IZakazka za in zakazky)
				{
					bool prazdnaZakazka = false;
					IVarianta[] varianty = za.VratVsechnyVarianty();
					if(varianty!=null)
					{
						foreach(IVarianta v in varianty)
						{
							if(v.PravoAktualnihoUzivaka_Cteni || ModulASPESpravce.JeToSingl)
							{
								prazdnaZakazka = true;
								break;
							}
						}
						if(prazdnaZakazka)
						{
							TreeNode zaka = new TreeNode(za.VratPopisDoStromu());
							zaka.Tag = za;

							zaka.ImageIndex = 4;
							zaka.SelectedImageIndex = 4;

							node.Nodes.Add(zaka);
						}
					}
				}
			}
		}

		/// <summary>
		/// Post-order pruning. Children are visited only when the first child is a unit, not an
		/// order, and in reverse because removal shifts the indices. Any node left with no children
		/// removes itself, including the root.
		/// </summary>
		private void smazPrazdneUtvary(TreeNode node)
		{
			if(node.Nodes.Count>0 && (node.Nodes[0].Tag as IPrvek).TypPrvku==TYP_UZLU.UTVAR)
			{
				// procinat od konce
				for(int i=node.Nodes.Count-1;i>=0;i--)
				{
					smazPrazdneUtvary(node.Nodes[i]);
				}
			}

			if(node.Nodes.Count==0)
			{
				node.Remove();
			}
		}

		/// <summary>
		/// Restores the last used DZ index only if the stored value is an int within range. For
		/// example, a saved 5 with three items is ignored and no item is selected.
		/// </summary>
		private void NaplnComboBoxSeznamDZ()
		{
			this.NAcitam = true;
			aspeDbComboSeznamDZ.FillCombo(Akt_Varianta.VratSeznamDostupnychDZPrava());

            object ulozenaKonfigurace = AspeClient.Tools.Konfigurace.VratKonfiguraci("OceneniPOtrebDZ");
            int indexUlozenehoComba = ulozenaKonfigurace is int ? (int)ulozenaKonfigurace : -1;
            if (indexUlozenehoComba > -1 && indexUlozenehoComba < aspeDbComboSeznamDZ.Items.Count)
                aspeDbComboSeznamDZ.SelectedIndex = indexUlozenehoComba;

			this.NAcitam = false;
		}
		
		/// <summary>
		/// First read loads the price levels, names the two tables, renames kod to hodnota and adds
		/// popis as "znacka - nazev". A DBNull part becomes empty, giving for example " - name".
		/// </summary>
		private DataSet DataSetCU
		{
			get
			{
				if(dsCU==null)
				{
					DataSet _dsCU = Akt_Varianta.VratSeznamCenovychUrovni();
					_dsCU.Tables[0].TableName = "d_cu";
					_dsCU.Tables[1].TableName = "d_dz_aktualni_cu";

					_dsCU.Tables["d_cu"].Columns.Add("popis",typeof(string));
					_dsCU.Tables["d_cu"].Columns["kod"].ColumnName = "hodnota";
					foreach(DataRow dr in _dsCU.Tables["d_cu"].Rows)
					{
						string znacka = dr["znacka"]==System.DBNull.Value ? "" : dr["znacka"].ToString().Trim();
						string nazev = dr["nazev"]==System.DBNull.Value ? "" : dr["nazev"].ToString().Trim();
						dr["popis"] = String.Format("{0} - {1}",znacka,nazev);
					}
					
					dsCU = _dsCU;
				}
				return dsCU;
			}
		}

		/// <summary>
		/// Without a selected DZ, the CU combo and the checkbox that enables it are disabled.
		/// Otherwise the CU combo is refilled from the levels available for that DZ.
		/// </summary>
		private void NaplnComboBoxSeznamCUDZ()
		{

			if ( aspeDbComboSeznamDZ.SelectedIndex == -1 || aspeDbComboSeznamDZ.SelectedValue == null || this.DataSetCU == null)
			{
				aspedbComboSeznamCU.Enabled=false;
				checkBoxSCU.Enabled=false;
				return;
			}

			aspedbComboSeznamCU.FillCombo(Akt_Varianta.VratSeznamDostupnychCUDZ(aspeDbComboSeznamDZ.VybranaHodnota));
			aspedbComboSeznamCU.Enabled=true;
			checkBoxSCU.Enabled=true;
		}
		#endregion

		#region Overrides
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOceneniPotreb_wizard));
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.gbParametryOceneni = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.ComboPKV = new AspeClient.SdileneCtrls.Ja.CheckedComboBox();
			this.chBOcenitPodlePotreby = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBOcenitAgregace = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBRozlisovatDodavatele = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chbPKV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chbOcenitPotreby = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanelOcenitPolozky = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.vyberObjektu2 = new AspeClient.SdileneCtrls.VyberObjektu();
			this.asPanelOcenitDleDZ = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.chbRozlisMJPolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBoRozlisNavaznosti = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.aspeDbComboSeznamDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.aspedbComboSeznamCU = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.radioButtonUP = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButtonDZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.checkBoxSCU = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
			this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage1.SuspendLayout();
			this.gbParametryOceneni.SuspendLayout();
			this.asPanelOcenitPolozky.SuspendLayout();
			this.asPanelOcenitDleDZ.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
			this.SuspendLayout();
			// 
			// wizardControl1
			// 
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			this.wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
			this.wizardControl1.SelectedIndex = 0;
			this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			this.wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
			helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
			this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
			this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage3});
			this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
			this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
			// 
			// wizardPage1
			// 
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.Controls.Add(this.gbParametryOceneni);
			this.wizardPage1.Controls.Add(this.asPanelOcenitPolozky);
			this.wizardPage1.Controls.Add(this.asPanelOcenitDleDZ);
			this.wizardPage1.FullPage = false;
			this.wizardPage1.Name = "wizardPage1";
			helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
			toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// gbParametryOceneni
			// 
			this.gbParametryOceneni.BackColor = System.Drawing.Color.White;
			this.gbParametryOceneni.Controls.Add(this.ComboPKV);
			this.gbParametryOceneni.Controls.Add(this.chBOcenitPodlePotreby);
			this.gbParametryOceneni.Controls.Add(this.chBOcenitAgregace);
			this.gbParametryOceneni.Controls.Add(this.chBRozlisovatDodavatele);
			this.gbParametryOceneni.Controls.Add(this.chbPKV);
			this.gbParametryOceneni.Controls.Add(this.chbOcenitPotreby);
			resources.ApplyResources(this.gbParametryOceneni, "gbParametryOceneni");
			this.gbParametryOceneni.HeaderHeight = 24;
			this.gbParametryOceneni.HomeLocation = new System.Drawing.Point(16, 307);
			this.gbParametryOceneni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HotAccent;
			this.gbParametryOceneni.Name = "gbParametryOceneni";
			helpProvider.SetShowHelp(this.gbParametryOceneni, ((bool)(resources.GetObject("gbParametryOceneni.ShowHelp"))));
			toolTip.SetToolTipTitle(this.gbParametryOceneni, resources.GetString("gbParametryOceneni.ToolTipTitle"));
			// 
			// ComboPKV
			// 
			this.ComboPKV.CheckOnClick = true;
			this.ComboPKV.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.ComboPKV.DropDownHeight = 1;
			this.ComboPKV.FormattingEnabled = true;
			resources.ApplyResources(this.ComboPKV, "ComboPKV");
			this.ComboPKV.Name = "ComboPKV";
			helpProvider.SetShowHelp(this.ComboPKV, ((bool)(resources.GetObject("ComboPKV.ShowHelp"))));
			toolTip.SetToolTipTitle(this.ComboPKV, resources.GetString("ComboPKV.ToolTipTitle"));
			this.ComboPKV.ValueSeparator = ", ";
			// 
			// chBOcenitPodlePotreby
			// 
			resources.ApplyResources(this.chBOcenitPodlePotreby, "chBOcenitPodlePotreby");
			this.chBOcenitPodlePotreby.Name = "chBOcenitPodlePotreby";
			helpProvider.SetShowHelp(this.chBOcenitPodlePotreby, ((bool)(resources.GetObject("chBOcenitPodlePotreby.ShowHelp"))));
			toolTip.SetToolTipTitle(this.chBOcenitPodlePotreby, resources.GetString("chBOcenitPodlePotreby.ToolTipTitle"));
			// 
			// chBOcenitAgregace
			// 
			resources.ApplyResources(this.chBOcenitAgregace, "chBOcenitAgregace");
			this.chBOcenitAgregace.Name = "chBOcenitAgregace";
			helpProvider.SetShowHelp(this.chBOcenitAgregace, ((bool)(resources.GetObject("chBOcenitAgregace.ShowHelp"))));
			toolTip.SetToolTipTitle(this.chBOcenitAgregace, resources.GetString("chBOcenitAgregace.ToolTipTitle"));
			this.chBOcenitAgregace.CheckedChanged += new System.EventHandler(this.chBOcenitAgregace_CheckedChanged);
			// 
			// chBRozlisovatDodavatele
			// 
			resources.ApplyResources(this.chBRozlisovatDodavatele, "chBRozlisovatDodavatele");
			this.chBRozlisovatDodavatele.Name = "chBRozlisovatDodavatele";
			helpProvider.SetShowHelp(this.chBRozlisovatDodavatele, ((bool)(resources.GetObject("chBRozlisovatDodavatele.ShowHelp"))));
			toolTip.SetToolTipTitle(this.chBRozlisovatDodavatele, resources.GetString("chBRozlisovatDodavatele.ToolTipTitle"));
			// 
			// chbPKV
			// 
			resources.ApplyResources(this.chbPKV, "chbPKV");
			this.chbPKV.Name = "chbPKV";
			helpProvider.SetShowHelp(this.chbPKV, ((bool)(resources.GetObject("chbPKV.ShowHelp"))));
			toolTip.SetToolTipTitle(this.chbPKV, resources.GetString("chbPKV.ToolTipTitle"));
			this.chbPKV.CheckedChanged += new System.EventHandler(this.chbPKV_CheckedChanged);
			// 
			// chbOcenitPotreby
			// 
			resources.ApplyResources(this.chbOcenitPotreby, "chbOcenitPotreby");
			this.chbOcenitPotreby.Name = "chbOcenitPotreby";
			helpProvider.SetShowHelp(this.chbOcenitPotreby, ((bool)(resources.GetObject("chbOcenitPotreby.ShowHelp"))));
			toolTip.SetToolTipTitle(this.chbOcenitPotreby, resources.GetString("chbOcenitPotreby.ToolTipTitle"));
			this.chbOcenitPotreby.CheckedChanged += new System.EventHandler(this.chbOcenitPotreby_CheckedChanged);
			// 
			// asPanelOcenitPolozky
			// 
			this.asPanelOcenitPolozky.BackColor = System.Drawing.Color.White;
			this.asPanelOcenitPolozky.Controls.Add(this.vyberObjektu2);
			resources.ApplyResources(this.asPanelOcenitPolozky, "asPanelOcenitPolozky");
			this.asPanelOcenitPolozky.HeaderHeight = 24;
			this.asPanelOcenitPolozky.HomeLocation = new System.Drawing.Point(16, 12);
			this.asPanelOcenitPolozky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HotAccent;
			this.asPanelOcenitPolozky.Name = "asPanelOcenitPolozky";
			helpProvider.SetShowHelp(this.asPanelOcenitPolozky, ((bool)(resources.GetObject("asPanelOcenitPolozky.ShowHelp"))));
			toolTip.SetToolTipTitle(this.asPanelOcenitPolozky, resources.GetString("asPanelOcenitPolozky.ToolTipTitle"));
			// 
			// vyberObjektu2
			// 
			this.vyberObjektu2.KodObjektu = -1;
			this.vyberObjektu2.KodStavDilu = -1;
			resources.ApplyResources(this.vyberObjektu2, "vyberObjektu2");
			this.vyberObjektu2.Name = "vyberObjektu2";
			helpProvider.SetShowHelp(this.vyberObjektu2, ((bool)(resources.GetObject("vyberObjektu2.ShowHelp"))));
			toolTip.SetToolTipTitle(this.vyberObjektu2, resources.GetString("vyberObjektu2.ToolTipTitle"));
			this.vyberObjektu2.VyberJenPoslednichObjektu = false;
			this.vyberObjektu2.VyberObj = true;
			this.vyberObjektu2.VyberVar = true;
			this.vyberObjektu2.vyberZeSeznamu = false;
			// 
			// asPanelOcenitDleDZ
			// 
			this.asPanelOcenitDleDZ.BackColor = System.Drawing.Color.White;
			this.asPanelOcenitDleDZ.Controls.Add(this.chbRozlisMJPolozky);
			this.asPanelOcenitDleDZ.Controls.Add(this.checkBoRozlisNavaznosti);
			this.asPanelOcenitDleDZ.Controls.Add(this.aspeDbComboSeznamDZ);
			this.asPanelOcenitDleDZ.Controls.Add(this.aspedbComboSeznamCU);
			this.asPanelOcenitDleDZ.Controls.Add(this.radioButtonUP);
			this.asPanelOcenitDleDZ.Controls.Add(this.radioButtonDZ);
			this.asPanelOcenitDleDZ.Controls.Add(this.checkBoxSCU);
			resources.ApplyResources(this.asPanelOcenitDleDZ, "asPanelOcenitDleDZ");
			this.asPanelOcenitDleDZ.HeaderHeight = 24;
			this.asPanelOcenitDleDZ.HomeLocation = new System.Drawing.Point(16, 175);
			this.asPanelOcenitDleDZ.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HotAccent;
			this.asPanelOcenitDleDZ.Name = "asPanelOcenitDleDZ";
			helpProvider.SetShowHelp(this.asPanelOcenitDleDZ, ((bool)(resources.GetObject("asPanelOcenitDleDZ.ShowHelp"))));
			toolTip.SetToolTipTitle(this.asPanelOcenitDleDZ, resources.GetString("asPanelOcenitDleDZ.ToolTipTitle"));
			// 
			// chbRozlisMJPolozky
			// 
			resources.ApplyResources(this.chbRozlisMJPolozky, "chbRozlisMJPolozky");
			this.chbRozlisMJPolozky.Name = "chbRozlisMJPolozky";
			helpProvider.SetShowHelp(this.chbRozlisMJPolozky, ((bool)(resources.GetObject("chbRozlisMJPolozky.ShowHelp"))));
			toolTip.SetToolTipTitle(this.chbRozlisMJPolozky, resources.GetString("chbRozlisMJPolozky.ToolTipTitle"));
			// 
			// checkBoRozlisNavaznosti
			// 
			resources.ApplyResources(this.checkBoRozlisNavaznosti, "checkBoRozlisNavaznosti");
			this.checkBoRozlisNavaznosti.Name = "checkBoRozlisNavaznosti";
			helpProvider.SetShowHelp(this.checkBoRozlisNavaznosti, ((bool)(resources.GetObject("checkBoRozlisNavaznosti.ShowHelp"))));
			toolTip.SetToolTipTitle(this.checkBoRozlisNavaznosti, resources.GetString("checkBoRozlisNavaznosti.ToolTipTitle"));
			// 
			// aspeDbComboSeznamDZ
			// 
			this.aspeDbComboSeznamDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
			this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
			helpProvider.SetShowHelp(this.aspeDbComboSeznamDZ, ((bool)(resources.GetObject("aspeDbComboSeznamDZ.ShowHelp"))));
			toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
			this.aspeDbComboSeznamDZ.SelectedIndexChanged += new System.EventHandler(this.aspeDbComboSeznamDZ_SelectedIndexChanged);
			// 
			// aspedbComboSeznamCU
			// 
			this.aspedbComboSeznamCU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.aspedbComboSeznamCU, "aspedbComboSeznamCU");
			this.aspedbComboSeznamCU.Name = "aspedbComboSeznamCU";
			helpProvider.SetShowHelp(this.aspedbComboSeznamCU, ((bool)(resources.GetObject("aspedbComboSeznamCU.ShowHelp"))));
			toolTip.SetToolTipTitle(this.aspedbComboSeznamCU, resources.GetString("aspedbComboSeznamCU.ToolTipTitle"));
			// 
			// radioButtonUP
			// 
			resources.ApplyResources(this.radioButtonUP, "radioButtonUP");
			this.radioButtonUP.Name = "radioButtonUP";
			helpProvider.SetShowHelp(this.radioButtonUP, ((bool)(resources.GetObject("radioButtonUP.ShowHelp"))));
			toolTip.SetToolTipTitle(this.radioButtonUP, resources.GetString("radioButtonUP.ToolTipTitle"));
			// 
			// radioButtonDZ
			// 
			resources.ApplyResources(this.radioButtonDZ, "radioButtonDZ");
			this.radioButtonDZ.Checked = true;
			this.radioButtonDZ.Name = "radioButtonDZ";
			helpProvider.SetShowHelp(this.radioButtonDZ, ((bool)(resources.GetObject("radioButtonDZ.ShowHelp"))));
			this.radioButtonDZ.TabStop = true;
			toolTip.SetToolTipTitle(this.radioButtonDZ, resources.GetString("radioButtonDZ.ToolTipTitle"));
			this.radioButtonDZ.CheckedChanged += new System.EventHandler(this.radioButtonDZ_CheckedChanged);
			// 
			// checkBoxSCU
			// 
			resources.ApplyResources(this.checkBoxSCU, "checkBoxSCU");
			this.checkBoxSCU.Name = "checkBoxSCU";
			helpProvider.SetShowHelp(this.checkBoxSCU, ((bool)(resources.GetObject("checkBoxSCU.ShowHelp"))));
			toolTip.SetToolTipTitle(this.checkBoxSCU, resources.GetString("checkBoxSCU.ToolTipTitle"));
			this.checkBoxSCU.CheckedChanged += new System.EventHandler(this.checkBoxSCU_CheckedChanged);
			// 
			// wizardPage3
			// 
			resources.ApplyResources(this.wizardPage3, "wizardPage3");
			this.wizardPage3.FullPage = false;
			this.wizardPage3.Name = "wizardPage3";
			((Crownwood.Magic.Controls.TabPage)(this.wizardPage3)).Selected = false;
			helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
			toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
			// 
			// c1CommandHolder1
			// 
			this.c1CommandHolder1.ImageList = this.imageList1;
			this.c1CommandHolder1.Owner = this;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageList1, "imageList1");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// openFileDialog1
			// 
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.MaximizeBox = false;
			this.Name = "frmOceneniPotreb_wizard";
			helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.FormClosing += new FormClosingEventHandler(frmOceneniDZ_wizard_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage1.ResumeLayout(false);
			this.gbParametryOceneni.ResumeLayout(false);
			this.gbParametryOceneni.PerformLayout();
			this.asPanelOcenitPolozky.ResumeLayout(false);
			this.asPanelOcenitDleDZ.ResumeLayout(false);
			this.asPanelOcenitDleDZ.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region metody formulare
		/// <summary>
		/// Keeps Finish visible but disabled and Next hidden whenever the page changes.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
			wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
		}

		/// <summary>
		/// Never sets e.Cancel, so navigation proceeds unchanged for every page.
		/// </summary>
		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int akt = wizardControl1.SelectedIndex;
			switch(akt)
			{
				case 1:
				{
					return;
				}
			}
			return;
		}

		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Cancel starts the repricing run rather than closing the form.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			ProvedAkci();	
		}


       
		#region vybrany_objekt
		/// <summary>
		/// Re-applies the button states set on page change.
		/// </summary>
		private void c1Reload_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
            wizardControl1_SelectionChanged(null, null);	
		}
 
		#endregion

		/// <summary>
		/// Runs the whole repricing: starts the worker and the progress polling, blocks on the
		/// modal progress window, then builds and shows the log and closes the form.
		/// </summary>
		private void ProvedAkci()
		{
			Akt_Prvek = vyberObjektu2.VybranyPrvek;
			// The call context is captured on the UI thread because UdelejPreceni installs it on
			// the worker thread.
			object context = CallContext.GetData("ASPE");
			// The repricer is fetched once per form and shared by the worker and the polling loop.
			if(precenovac==null)
                precenovac = ((IVarianta)((IRstrom)AktualniV.Varianta.IVar)).VratPrecenovac;

			PreceneniThread th = new PreceneniThread(context);
			th.OnOperace += new PreceneniThread.OperaceCallBack(UdelejPreceni);
			th.OnOperaceHotova += new PreceneniThread.OperaceHotovaCallBack(ts_OnOperaceHotova);
			// Reset before both threads start, so a previous run's true value cannot end the new
			// polling loop at once.
			hotovo = false;

			
			Thread t = new Thread(new ThreadStart(th.Starter));
            t.Start();
			ProgressWindow pw = new ProgressWindow();
			pw.Text = "";
			pw.ShowInTaskbar = false;
			pw.InfiniteMode = false;

			// The progress window doubles as the IProgressCallback that DoSomeWork drives.
			ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
			
			this._progress = pw;

			// Blocks until the progress window closes, after which the result and replacement
			// datasets are read.
			pw.ShowDialog();


            #region kontrola ameny konkretnich polozek
            // For each old-to-new pair, log rows with the old PKV code get the new code and the
            // new type's znacka, fetched with one query per pair.
            if(dsZAmeny.Tables.Count > 0 && dsVyslednyLog.Tables.Count > 0)
            foreach (DataRow dr in dsZAmeny.Tables[0].Rows)
            {

                DataRow[] rows =  dsVyslednyLog.Tables[dsVyslednyLog.Tables.Count - 1].Select(String.Format("k_typ_pkv={0}",dr["old"].ToString()));

                string new_pkv = this.Akt_Varianta.ProvedPrikazVracejiciData(String.Format(@"select znacka from c_kv_typy where kod={0}", Convert.ToInt32(dr["new"]))).Tables[0].Rows[0][0].ToString();
                
                
                foreach (DataRow dro in rows)
                {
                    dro["k_typ_pkv"] = dr["new"];
                    dro["zn_pkv"] = new_pkv;                    
                }
            }
            #endregion
       
            // Builds the text log. Header lines describe the variant, the chosen element and its
            // node type; other node types add no type line.
            log_str = string.Empty;

			log_str = "Aktualizují se potřeby \r\n";
			log_str += "Varianta: " + Akt_Varianta.Znacka.Trim() + "-" + Akt_Varianta.Nazev;
			DataSet dsV = Akt_Prvek.VratVlastnosti(new string[]{"znacka","nazev"});
			log_str += "\r\nPrvek: " + dsV.Tables[0].Rows[0]["znacka"].ToString().Trim() + "-" + dsV.Tables[0].Rows[0]["nazev"].ToString().Trim();
			switch(Akt_Prvek.TypPrvku)
			{
				case TYP_UZLU.VARIANTA:  
				{
					log_str += "\r\nTyp uzlu: Varianta";
					break;
				}
				case TYP_UZLU.OBJEKT_SKLADEB:  
				{
					log_str += "\r\nTyp uzlu: Objekt";
					break;
				}
				case TYP_UZLU.STAV_DIL:
				{
					log_str += "\r\nTyp uzlu: Stavební dil";
					break;
				}
			}
            ArrayList zarazene_zakazky = new ArrayList();
            ArrayList zarazene_agregace = new ArrayList();
            ArrayList zarazene_pkvs = new ArrayList();

			// Groups the last result table by item k_pol, writing each item once. Under it come
			// distinct aggregations (agregace > 0), then distinct needs by znacka (agregace < 0).
			// Rows with agregace 0 appear only through their item line. Example: rows for item 7
			// with agregace 3, 3, -1 give one item line, one aggregation line and one need line.
			if(dsVyslednyLog.Tables.Count > 0)
			foreach(DataRow dr in dsVyslednyLog.Tables[dsVyslednyLog.Tables.Count-1].Rows)
			{
                if (!(zarazene_zakazky.Contains(dr["k_pol"])))
                {
                    log_str += "\r\n";
                    zarazene_zakazky.Add(dr["k_pol"]);
                    log_str += "\r\n  Aktualizovaná položka: " + dr["nazev_pol"].ToString().Trim();
                    zarazene_agregace = new ArrayList();
                    foreach (DataRow dr_arg in dsVyslednyLog.Tables[dsVyslednyLog.Tables.Count - 1].Select(String.Format("agregace>0 and k_pol = {0}", dr["k_pol"])))
                    {
                        if (!(zarazene_agregace.Contains(dr_arg["agregace"])))
                        {
                            zarazene_agregace.Add(dr_arg["agregace"]);
                            // An int PKV type on an aggregation row marks updated needs of that
                            // aggregation rather than the aggregation itself.
                            if (dr_arg["k_typ_pkv"] is int)
                                log_str += "\r\n    Aktualizované potřeby agregací: " + dr_arg["znacka_arg"].ToString().Trim();
                            else
                                log_str += "\r\n    Aktualizovaná agregace: " + dr_arg["znacka_arg"].ToString().Trim();
                        }
                    }
                    DataRow[] pkvs = dsVyslednyLog.Tables[dsVyslednyLog.Tables.Count - 1].Select(String.Format("agregace <0 and k_pol = {0}", dr["k_pol"]));
                    zarazene_pkvs = new ArrayList();
                    foreach(DataRow dr_pkv in pkvs)
                    {
                        if (!(zarazene_pkvs.Contains(dr_pkv["znacka"])))
                        {
                            zarazene_pkvs.Add(dr_pkv["znacka"]);
                            log_str += "\r\n    Aktualizovaná potřeba: " + dr_pkv["zn_pkv"].ToString().Trim() + " " + dr_pkv["znacka"].ToString().Trim();
                        }
                    }
                    
                }
			}
			frmLog frm = new frmLog(log_str,this.Text);
			frm.ShowDialog();
			
			this.Close();
		}

		private void checkBoxSCU_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}


		/// <summary>
		/// Body of the repricing worker thread. It reads the current option values, calls the
		/// repricer, resolves invalid PKV references, recalculates, and always signals completion
		/// in finally.
		/// </summary>
		private void UdelejPreceni(object _context,object status)
		{
			hotovo = false;
			this.log_str = "";
			
			IProgressCallback call = status as IProgressCallback;

            CallContext.SetData("ASPE",_context);
			ArrayList seznamPKV = new ArrayList();
            // Checked combo indices are turned into PKV codes through the drT row at the same
            // index.
            foreach (int index in ComboPKV.CheckedIndices)
            {
                seznamPKV.Add(drT.Tables[0].Rows[index]["kod"]);
            }

            // -1 replaces the DZ code when the UP option is chosen, and the CU code when the CU
            // checkbox is off.
            int KodDodaciZakazky = this.aspeDbComboSeznamDZ.VybranaHodnota;
            if (radioButtonUP.Checked) KodDodaciZakazky = -1;
            int KodCU = this.aspedbComboSeznamCU.VybranaHodnota;
            if (!this.checkBoxSCU.Checked) KodCU = -1;
            dsVyslednyLog = new DataSet();


            try
            {
                // For any type other than 2, no repricing call is made and the log stays an empty
                // DataSet.
                if (this.typOceneni == 2)
                {
                    // The last flag combines the two checkboxes: pricing by need counts only when
                    // aggregations are priced too.
                    dsVyslednyLog = this.precenovac.PrecenPotrebyPodleDZ(vyberObjektu2.VybranyPrvek, vyberObjektu2.VybranyPrvek.TypPrvku, vyberObjektu2.vyberZeSeznamu ? this.seznamKodu : null, KodDodaciZakazky, KodCU, chbPKV.Checked ? seznamPKV : null, this.chBRozlisovatDodavatele.Checked, this.chBOcenitAgregace.Checked, this.chbOcenitPotreby.Checked, this.chBOcenitAgregace.Checked && this.chBOcenitPodlePotreby.Checked,false);
                }


                // After repricing, invalid PKV references of the variant are looked up. If any
                // exist, the user pairs them in a dialog. On OK the pairs are kept for the log,
                // the references are updated, and the variant is recalculated with the progress
                // text switched to the recalculation message.
                ImodulDatoveZakladny md = ModulASPESpravce.VratModulDatoveZakladny();

                if (md!=null)
                {
                    IVarianta varianta = AktualniV.Varianta.IVar;
                    DataSet dsVadnaPKV = varianta.VratVadnaPKV(((IRstrom)varianta).KodRStrom, (int)varianta.KalkVzorec.k_kv, 0);
                    dsZAmeny = new DataSet();
                    if (dsVadnaPKV.Tables[0].Rows.Count > 0)
                    {
                        dsVadnaPKV.Tables[0].Columns[0].ColumnName = "kod";
                        dsVadnaPKV.Tables[0].Columns[1].ColumnName = "popis";
                        dsVadnaPKV.Tables[0].Columns[2].ColumnName = "typ_ciselniku";
                        AspeClient.SdileneCtrls.frmParovaniPKV frm = new AspeClient.SdileneCtrls.frmParovaniPKV();
                        frm.Init(md, dsVadnaPKV, (int)varianta.KalkVzorec.k_kv);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            dsZAmeny = frm.ds;
                            varianta.ZaktualizujVadneOdkazyPKV(((IRstrom)varianta).KodRStrom, (int)varianta.KalkVzorec.k_kv, frm.ds);
                            this._provadimPrepocet = StringResource.GetString("strProvadimPrepocet");
                            GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(AktualniV.Varianta.IVar);
                        }
                    }
                }
                // The selected element is recalculated in every successful run, after any variant
                // recalculation above.
                GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(Akt_Prvek);
            }
            catch (AspeException asE)
            {
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(asE));
            }
            catch (System.Exception error)
            {
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(error));
            }
            finally
            {
                // Setting hotovo ends DoSomeWork's loop. End is also called here, so the progress
                // window closes even if polling is slow.
                hotovo = true;
                if (call != null)
                    call.End();
            }
		}

		/// <summary>
		/// Polls the repricer every 500 ms on a pool thread. Each pass copies its Percent (range
		/// 0–100) and state text to the progress window. An abort from the window sets the
		/// repricer's interrupt flag and ends the loop.
		/// </summary>
		private void DoSomeWork(object status)
		{
			IProgressCallback call = status as IProgressCallback;
			try
			{
				call.Begin(0, 100);
				while (true)
				{
					if(call.IsAborting)
					{
                        this.precenovac.Interupt = true;
						hotovo = true;
					}
					
					if (hotovo) break;

					call.StepTo((int)this.precenovac.Percent);

					if (!call.IsAborting)
					{
                        if (this._provadimPrepocet.Length > 0)
                        {
                            call.SetText(this._provadimPrepocet);
                        }
                        else
                        {
                            call.SetText(this.precenovac.State);
                        }
					}
					Thread.Sleep(500);
                    // When the repricer waits for the user to pick an item, a dialog owned by the
                    // disabled progress window asks for it. OK passes the chosen index and any
                    // other result passes -1. Abort also stops the run. Clearing the flag lets the
                    // repricer continue.
                    if (this.precenovac.StavbaCekaSeNaVyber)
                    {
                        frmOceneniDleStavbyVyberPolozky f = new frmOceneniDleStavbyVyberPolozky(this.precenovac);
                        this._progress.Enabled = false;
                        f.ShowDialog(this._progress);
                        this._progress.Enabled = true;

                        if (f.DialogResult == DialogResult.OK)
                        {
                            this.precenovac.StavbaIndexPolozky = f.IndexPolozky;
                        }
                        else
                        {
                            this.precenovac.StavbaIndexPolozky = -1;
                        }

                        if (f.DialogResult == DialogResult.Abort)
                        {
                            this.hotovo = true;

                            this.precenovac.Interupt = true;
                        }

                        this.precenovac.StavbaCekaSeNaVyber = false;
                    }
				}
			}
			catch (ThreadAbortException)
			{
				// je to ok
			}
			catch (ThreadInterruptedException)
			{
				// je to ok
			}
			finally
			{
				if (call != null) 
					call.End();
			}
		}
		/// <summary>
		/// Completion callback of the worker, ending the polling loop.
		/// </summary>
		private void ts_OnOperaceHotova(object status)
		{
			hotovo = true;
		}

		/// <summary>
		/// The DZ combo is usable only while the DZ option is selected.
		/// </summary>
		private void radioButtonDZ_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspeDbComboSeznamDZ.Enabled = this.radioButtonDZ.Checked;
		}

		/// <summary>
		/// Refills the CU combo for the new DZ and saves the index as the default for next time,
		/// except while NAcitam marks the initial fill.
		/// </summary>
		private void aspeDbComboSeznamDZ_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			NaplnComboBoxSeznamCUDZ();

            if (!NAcitam)
                Konfigurace.ZapisKonfiguraci("OceneniPOtrebDZ", aspeDbComboSeznamDZ.SelectedIndex, true);
			
		}

		/// <summary>
		/// Ends the DoSomeWorkStavba loop.
		/// </summary>
		private void OperaceHotova(object status)
		{
			th_end = true;
		}

		/// <summary>
		/// Shows hlaska_progressu every 500 ms until the user aborts or th_end is set. Any
		/// exception just ends the loop, and the callback is ended in finally.
		/// </summary>
		private void DoSomeWorkStavba(object status)
		{
			IProgressCallback call = status as IProgressCallback;
			try
			{
				call.Begin();
				while (true)
				{
					call.SetText(hlaska_progressu);
					if(call.IsAborting)
						return;
					
					if (th_end) return;

					Thread.Sleep(500);
				}
			}
			catch
			{
				// je to ok
				return;
			}
			finally
			{
				if (call != null) 
					call.End();
			}
		}

		/// <summary>
		/// Clears th_end, installs the captured call context on this thread and builds the unit and
		/// order tree.
		/// </summary>
		private void ProvedNacteniStaveb(object context, object status)
		{
			th_end = false;

			CallContext.SetData("ASPE",context);
			NactiStavby();
		}

		private void NactiStavby()
		{
			nactiStromZakazek();
		}

		private void rBOcenitPodleOBJSkladby_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		#endregion	

        /// <summary>
        /// Drops the shared archive module reference when the form closes.
        /// </summary>
        private void frmOceneniDZ_wizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SdileneObjekty.ModulASPESpravceArchiv != null)
                SdileneObjekty.ModulASPESpravceArchiv = null;
        }

        /// <summary>
        /// The PKV filter and the supplier option apply only when needs are priced, and the PKV
        /// combo also needs its checkbox. The run button stays enabled while either needs or
        /// aggregations are checked.
        /// </summary>
        private void chbOcenitPotreby_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbOcenitPotreby.Checked)
            {
                this.chbPKV.Enabled = true;
                this.ComboPKV.Enabled = chbPKV.Checked;
                this.chBRozlisovatDodavatele.Enabled = true;
                this.wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;

            }
            else
            {
                this.chbPKV.Enabled = false;
                this.ComboPKV.Enabled = false;
                this.chBRozlisovatDodavatele.Enabled = false;
                if (!(chBOcenitAgregace.Checked))
                    this.wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
        }

        /// <summary>
        /// Pricing by need applies only to aggregations. The run button is disabled only when both
        /// this and the needs option are off.
        /// </summary>
        private void chBOcenitAgregace_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chBOcenitAgregace.Checked)
            {
                this.chBOcenitPodlePotreby.Enabled = true;
                this.wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
            }
            else
            {
                this.chBOcenitPodlePotreby.Enabled = false;
                if (!(chbOcenitPotreby.Checked))
                    this.wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
        }

        /// <summary>
        /// The PKV list is editable only while its filter checkbox is on.
        /// </summary>
        private void chbPKV_CheckedChanged(object sender, EventArgs e)
        {
            this.ComboPKV.Enabled = chbPKV.Checked;
        }

	}
}
