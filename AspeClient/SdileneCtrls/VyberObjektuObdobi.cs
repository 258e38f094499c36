/*
 * Lets the user choose what a later operation works on: one variant, an object inside it and
 * optionally one building part, or a whole list, or a date range, picked by three radio buttons.
 * InicializujVariantu or InicializujZakazku must run first; they fill the variant table, set the
 * shared varianta field and call cbVarianta_SelectedIndexChanged, which rebuilds the object tree.
 * Tree nodes carry a "*" placeholder child and are loaded from the variant only when expanded.
 * Choosing an object fills the building-part combo. The read-out properties and the Vrat...
 * methods then turn the current choice into codes. The vyssi_agregace property and dataZArchivu
 * shape every step.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Drawing;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls
{
	/// <summary>
	/// Control pro použití tam, kde se má umožnit výběr objektu (a stavebního dílu) z aktuální varianty. 
	/// </summary>
	public class VyberObjektuObdobi : AspeBaseControl
	{
		
		#region Properties
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbVyberPolozek;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbSeznam;
        private System.Windows.Forms.ComboBox cbVarianta;
        public System.Windows.Forms.ComboBox comboBoxTCeny;
        private System.Windows.Forms.Label labelTCeny;
        private AspeClient.SdileneCtrls.GALVOTO.comboTreeView cbObjekt;
        private System.Windows.Forms.ComboBox cbSD;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Read from the variant's vyssi_agregace property on each initialisation or variant
        /// change. While true, the building-part combo is kept disabled and unselected by every
        /// handler that touches it.
        /// </summary>
        private bool pouzivatVyssiAgregace;
        private System.Windows.Forms.Label label5;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDo;
        private System.Windows.Forms.Label label4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpOd;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbObdobi;
        /// <summary>
        /// Chooses which server module every lookup goes through: the archive module when true, the
        /// main module otherwise.
        /// </summary>
        private bool dataZArchivu;
        /// <summary>
        /// The variant all r_strom lookups run against. It is replaced by initialisation, by
        /// variant selection and by each tree expansion, so it always reflects the last of these.
        /// </summary>
        private IVarianta varianta;
        /// <summary>
        /// Holds the child rows fetched by the most recent tree expansion.
        /// </summary>
        private DataSet dsEtapy;
        /// <summary>
        /// Building parts of the selected object. Row j matches cbSD index j + 1, because index 0
        /// is the "all building parts" item.
        /// </summary>
        private DataSet dsStavDily;
        /// <summary>
        /// Binding source of cbVarianta, so a combo index is also a row index here.
        /// </summary>
        private DataTable dtVarianty;
        /// <summary>
        /// When true, only a variant may be chosen; the object tree and building-part combo stay
        /// cleared and disabled.
        /// </summary>
        private bool VolbaJenVarianta;

        /// <summary>
        /// Code last passed to InicializujVariantu, or -1 after ResetVyberObjektu.
        /// </summary>
        private int kodVarianty = -1;
        private bool vyberObj = true;
        private bool vyberVar = true;
        /// <summary>
        /// Mask set through StavebniDilyEnabled. cbSD_EnabledChanged ANDs it in, so later attempts
        /// to enable the combo are overridden while it is false.
        /// </summary>
        private bool stavebniDilyEnabled = true;
        /// <summary>
        /// When true, cbObjekt_BeforeSelect lets only leaf objects be selected.
        /// </summary>
        private bool vyberJenPoslednichObjektu = true;

        /// <summary>
        /// Must be set before any Inicializuj call, because those calls pick the module from
        /// dataZArchivu.
        /// </summary>
        public bool PouzivatDataZArchivu
        {
            set
            {
                this.dataZArchivu = value;

                // The archive module is fetched only once and is then shared through
                // SdileneObjekty.
                if (this.dataZArchivu && SdileneObjekty.ModulASPESpravceArchiv == null)
                {
                    SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                }
            }
        }

        /// <summary>
        /// Needs a selected node, since it reads SelectedNode.Text with no null check.
        /// </summary>
        public string PopisObjektu
        {
            get
            {
                return this.cbObjekt.SelectedNode.Text;
            }
        }
		#endregion Properties

		#region Constructors and initialization
		
		public VyberObjektuObdobi()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Data binding and the image are set up only when no designer host service is found,
			// so the form designer never touches SdileneObjekty.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				dtVarianty = new DataTable("r_zakazky_var");
				dtVarianty.Columns.Add("kod", typeof(int));
				dtVarianty.Columns.Add("nazev", typeof(string));
				this.cbVarianta.DataSource = dtVarianty;
				this.cbVarianta.DisplayMember = "nazev";
				// The image becomes index 0 of the tree's image list, and every tree node uses
				// ImageIndex 0.
				Image im = SdileneObjekty.VratImage("obj");
				if (im != null) this.cbObjekt.ImageList.Images.Add(im);
			}

            // Keeps the original caption so InfoPoctuPrvkuSeznamu can rebuild the text from it
            // instead of appending to an already extended caption.
            this.rbSeznam.Tag = this.rbSeznam.Text;
		}

		#endregion Constructors and initialization

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container, then lets the base class release its own components.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (this.components != null)
                {
                    this.components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

		#region Designer section generované editorem není určeno k úpravám - obsah metody je modifikován editorem kódu

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VyberObjektuObdobi));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSD = new System.Windows.Forms.ComboBox();
            this.cbVarianta = new System.Windows.Forms.ComboBox();
            this.comboBoxTCeny = new System.Windows.Forms.ComboBox();
            this.labelTCeny = new System.Windows.Forms.Label();
            this.cbObjekt = new AspeClient.SdileneCtrls.GALVOTO.comboTreeView();
            this.rbVyberPolozek = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSeznam = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpDo = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpOd = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.rbObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpOd)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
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
            // cbSD
            // 
            this.cbSD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSD, "cbSD");
            this.cbSD.Name = "cbSD";
            this.helpProvider.SetShowHelp(this.cbSD, ((bool)(resources.GetObject("cbSD.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbSD, resources.GetString("cbSD.ToolTipTitle"));
            this.cbSD.SelectedIndexChanged += new System.EventHandler(this.cbSD_SelectedIndexChanged);
            this.cbSD.EnabledChanged += new System.EventHandler(this.cbSD_EnabledChanged);
            // 
            // cbVarianta
            // 
            this.cbVarianta.BackColor = System.Drawing.SystemColors.Window;
            this.cbVarianta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbVarianta, "cbVarianta");
            this.cbVarianta.Name = "cbVarianta";
            this.helpProvider.SetShowHelp(this.cbVarianta, ((bool)(resources.GetObject("cbVarianta.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbVarianta, resources.GetString("cbVarianta.ToolTipTitle"));
            this.cbVarianta.SelectedIndexChanged += new System.EventHandler(this.cbVarianta_SelectedIndexChanged);
            // 
            // comboBoxTCeny
            // 
            this.comboBoxTCeny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTCeny.DropDownWidth = 250;
            resources.ApplyResources(this.comboBoxTCeny, "comboBoxTCeny");
            this.comboBoxTCeny.Items.AddRange(new object[] {
            resources.GetString("comboBoxTCeny.Items")});
            this.comboBoxTCeny.Name = "comboBoxTCeny";
            this.helpProvider.SetShowHelp(this.comboBoxTCeny, ((bool)(resources.GetObject("comboBoxTCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxTCeny, resources.GetString("comboBoxTCeny.ToolTipTitle"));
            // 
            // labelTCeny
            // 
            resources.ApplyResources(this.labelTCeny, "labelTCeny");
            this.labelTCeny.Name = "labelTCeny";
            this.helpProvider.SetShowHelp(this.labelTCeny, ((bool)(resources.GetObject("labelTCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelTCeny, resources.GetString("labelTCeny.ToolTipTitle"));
            // 
            // cbObjekt
            // 
            this.cbObjekt.DropDownHeight = 300;
            this.cbObjekt.DropDownWidth = 250;
            resources.ApplyResources(this.cbObjekt, "cbObjekt");
            this.cbObjekt.Name = "cbObjekt";
            this.cbObjekt.SelectedNode = null;
            this.helpProvider.SetShowHelp(this.cbObjekt, ((bool)(resources.GetObject("cbObjekt.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbObjekt, resources.GetString("cbObjekt.ToolTipTitle"));
            this.cbObjekt.BeforeSelect += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeSelect(this.cbObjekt_BeforeSelect);
            this.cbObjekt.BeforeTreeExpand += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeTreeExpand(this.cbObjekt_BeforeTreeExpand);
            this.cbObjekt.SelectedIndexChanged += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(this.cbObjekt_SelectedIndexChanged);
            // 
            // rbVyberPolozek
            // 
            this.rbVyberPolozek.Checked = true;
            resources.ApplyResources(this.rbVyberPolozek, "rbVyberPolozek");
            this.rbVyberPolozek.Name = "rbVyberPolozek";
            this.helpProvider.SetShowHelp(this.rbVyberPolozek, ((bool)(resources.GetObject("rbVyberPolozek.ShowHelp"))));
            this.rbVyberPolozek.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbVyberPolozek, resources.GetString("rbVyberPolozek.ToolTipTitle"));
            this.rbVyberPolozek.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // rbSeznam
            // 
            resources.ApplyResources(this.rbSeznam, "rbSeznam");
            this.rbSeznam.Name = "rbSeznam";
            this.helpProvider.SetShowHelp(this.rbSeznam, ((bool)(resources.GetObject("rbSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbSeznam, resources.GetString("rbSeznam.ToolTipTitle"));
            this.rbSeznam.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            this.label5.UseCompatibleTextRendering = true;
            // 
            // dtpDo
            // 
            this.dtpDo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDo.Checked = true;
            this.dtpDo.CustomFormat = null;
            resources.ApplyResources(this.dtpDo, "dtpDo");
            this.dtpDo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDo.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDo.Name = "dtpDo";
            this.dtpDo.NullValue = " ";
            this.dtpDo.PovinnePole = false;
            this.dtpDo.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpDo, ((bool)(resources.GetObject("dtpDo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtpDo, resources.GetString("dtpDo.ToolTipTitle"));
            this.dtpDo.Value = new System.DateTime(2015, 1, 19, 0, 0, 0, 0);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // dtpOd
            // 
            this.dtpOd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpOd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpOd.Checked = true;
            this.dtpOd.CustomFormat = null;
            resources.ApplyResources(this.dtpOd, "dtpOd");
            this.dtpOd.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpOd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpOd.Name = "dtpOd";
            this.dtpOd.NullValue = " ";
            this.dtpOd.PovinnePole = false;
            this.dtpOd.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpOd, ((bool)(resources.GetObject("dtpOd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtpOd, resources.GetString("dtpOd.ToolTipTitle"));
            this.dtpOd.Value = new System.DateTime(2015, 1, 19, 0, 0, 0, 0);
            // 
            // rbObdobi
            // 
            resources.ApplyResources(this.rbObdobi, "rbObdobi");
            this.rbObdobi.Name = "rbObdobi";
            this.helpProvider.SetShowHelp(this.rbObdobi, ((bool)(resources.GetObject("rbObdobi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbObdobi, resources.GetString("rbObdobi.ToolTipTitle"));
            this.rbObdobi.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // VyberObjektuObdobi
            // 
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtpDo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpOd);
            this.Controls.Add(this.rbObdobi);
            this.Controls.Add(this.cbVarianta);
            this.Controls.Add(this.cbSD);
            this.Controls.Add(this.cbObjekt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbVyberPolozek);
            this.Controls.Add(this.rbSeznam);
            this.Controls.Add(this.comboBoxTCeny);
            this.Controls.Add(this.labelTCeny);
            this.Controls.Add(this.label3);
            this.Name = "VyberObjektuObdobi";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpOd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion Designer section
		#endregion Component Designer generated code
        #region Internal properties

		/// <summary>
		/// Vraci vybraný prvek
		/// </summary>
		public IPrvek VybranyPrvek 
        {
			// Returns the most specific choice. A building part wins over an object, and with
			// neither chosen the variant itself is returned.
			get
            {
				// Both branches look up the node's r_strom row to get the kod and k_predch that
				// the Vrat... calls need. Each assumes that row exists.
				if(KodStavDilu > 0)
                {
					DataSet ds = varianta.VratVlastnostiZTabulky("r_strom",new string[]{"kod","k_predch"}, string.Format("k_vety = {0} and k_typ_uzlu = {1}",KodStavDilu,(int)TYP_UZLU.StavebniDil));
					return varianta.VratStavebniDil((int)ds.Tables[0].Rows[0]["kod"],(int)ds.Tables[0].Rows[0]["k_predch"]);
				}
				else 
                {
					if(KodObjektu > 0)
                    {
						DataSet ds = varianta.VratVlastnostiZTabulky("r_strom",new string[]{"kod","k_predch"}, string.Format("k_vety = {0} and k_typ_uzlu = {1}",KodObjektu,(int)TYP_UZLU.Etapa));
						return varianta.VratEtapu((int)ds.Tables[0].Rows[0]["kod"],(int)ds.Tables[0].Rows[0]["k_predch"]);
					}
				}
				return varianta;
			}
		}

        /// <summary>
        /// Kód aktuálně vybrané varianty, pokud není vybrána je -1
        /// </summary>
		public int KodVarianty 
        {
            // Example: with two variants loaded and the second one shown, SelectedIndex 1 reads
            // dtVarianty row 1 and returns its kod.
            get 
            {
                if (cbVarianta.SelectedIndex >= 0) return (int)dtVarianty.Rows[cbVarianta.SelectedIndex]["kod"];
                else return -1;
            }
		}

        /// <summary>
        /// Kód aktuálně vybraného objektu - pokud se jedná o vsechny objekty je vracena -1
        /// </summary>
        public int KodObjektu
        {
            get
            {
                // The root node "all objects" carries Tag -1, so choosing it also gives -1.
                if (cbObjekt.SelectedNode != null) return (int)cbObjekt.SelectedNode.Tag;
                return -1;

            }
            // Values of 0 or less are ignored. A positive value is first looked up as an Etapa in
            // r_strom, and then the tree is walked from the root down to it.
            set
            {
                if (value <= 0) return;
                string prikaz = string.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = {1}", value, (int)TYP_UZLU.Etapa);
                DataSet pom = varianta.ProvedPrikazVracejiciData(prikaz);
                // The loop below treats these rows as running from the node itself at index 0 up
                // to its topmost ancestor at the last index. It skips that last row because the
                // tree root stands for it.
                prikaz = string.Format("select k_vety from uf_Predchudci({0})", pom.Tables[0].Rows[0][0]);
                pom = varianta.ProvedPrikazVracejiciData(prikaz);

                TreeNode uzel = cbObjekt.Nodes[0];

                // Example: with three rows (object, parent object, top), i starts at 1. The walk
                // expands the root and steps to the parent, then at i = 0 expands the parent and
                // steps to the object. If no child matches, uzel stays where it is.
                for (int i = pom.Tables[0].Rows.Count - 2; i >= 0; i--)
                {
                    TreeViewCancelEventArgs zz = new TreeViewCancelEventArgs(uzel, false, TreeViewAction.Expand);
                    // Runs the lazy loader by hand so the placeholder is replaced by real children
                    // before Expand is called and before the children are searched.
                    cbObjekt_BeforeTreeExpand(null, zz);
                    uzel.Expand();
                    foreach (TreeNode u in uzel.Nodes)
                    {
                        if ((int)pom.Tables[0].Rows[i][0] == (int)u.Tag)
                        {
                            uzel = u;
                            break;
                        }
                    }

                }

                cbObjekt.SelectedNode = uzel;


            }
        }

        /// <summary>
        /// Kód aktuálně vybraného stavebního dílu - pokud se jedná o vsechny stavební díly je vracena -1
        /// Je to kód z tabulky r_strom
        /// </summary>
        public int KodStavDilu
        {
            // Index 0 is "all building parts" and -1 is no selection; both give -1. Example: index
            // 3 reads dsStavDily row 2.
            get
            {
                if (cbSD.SelectedIndex > 0) return (int)dsStavDily.Tables[0].Rows[cbSD.SelectedIndex - 1]["k_vety"];
                return -1;
            }
            // Walks the predecessors of the building part from the top down. Etapa rows are routed
            // through the KodObjektu setter so the tree follows. Other rows are matched against
            // dsStavDily and selected in cbSD, with the +1 offset for the "all" item.
            set
            {
                if (value <= 0) return;
                string prikaz = string.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = {1}", value, (int)TYP_UZLU.StavebniDil);
                DataSet pom = varianta.ProvedPrikazVracejiciData(prikaz);
                prikaz = string.Format("select k_vety,k_typ_uzlu from uf_Predchudci({0})", pom.Tables[0].Rows[0][0]);
                pom = varianta.ProvedPrikazVracejiciData(prikaz);
                for (int i = pom.Tables[0].Rows.Count - 2; i >= 0; i--)
                {
                    if (pom.Tables[0].Rows[i]["k_typ_uzlu"].Equals((int)TYP_UZLU.Etapa))
                    {
                        KodObjektu = (int)pom.Tables[0].Rows[i]["k_vety"];
                    }
                    else
                    {
                        int pomi = (int)pom.Tables[0].Rows[i]["k_vety"];
                        for (int j = 0; j != dsStavDily.Tables[0].Rows.Count; j++)
                        {
                            if (dsStavDily.Tables[0].Rows[j]["k_vety"].Equals(pomi))
                            {
                                cbSD.SelectedIndex = j + 1;

                                // Under higher aggregation the match is found but the selection is
                                // cleared again, so the combo keeps showing no building part.
                                if (pouzivatVyssiAgregace)
                                {
                                    cbSD.SelectedIndex = -1;
                                }

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Kód aktuálně vybraného stavebního dílu - pokud se jedná o vsechny stavební díly je vracena -1
        /// Je to jeho vlastni kód, ne kód v r_strom
        /// </summary>
        public int KodRSStavDilu
        {
            // Same offset rule as KodStavDilu, but returns the part's own kod column instead of
            // its r_strom k_vety.
            get
            {
                if (cbSD.SelectedIndex > 0) return (int)dsStavDily.Tables[0].Rows[cbSD.SelectedIndex - 1]["kod"];
                return -1;
            }
        }

        /// <summary>
        /// Urcuje zda se ma pouzit seznam varianty ,true pres radio button a
        ///                         jinak false
        /// </summary>
        public bool vyberZeSeznamu
        {
            get
            {
                return rbSeznam.Checked;
            }
            // Enabling list mode also checks it and unchecks item mode, which raises
            // radioButton1_CheckedChanged.
            set
            {
                rbSeznam.Enabled = value;
                rbSeznam.Checked = value;
                rbVyberPolozek.Checked = !value;
            }
        }

	// Vypiše celkový počet a typ všech uzlů
        public void InfoPoctuPrvkuSeznamu(int poc, TYP_UZLU tu)
        {
            // Example: poc 12 and Etapa give the stored caption followed by " (12x" plus the
            // strObj resource text and ")".
            rbSeznam.Text = rbSeznam.Tag + string.Format(" ({0}x{1})", poc, TUtoStr(tu));
        }

        /// <summary>
        /// Maps a node type to its resource label. Any type not listed gives an empty string.
        /// </summary>
        string TUtoStr(TYP_UZLU tu)
        {
            switch (tu)
            {
                case TYP_UZLU.Variantakalk: return StringResource.LoadString("strVar");
                case TYP_UZLU.Etapa: return StringResource.LoadString("strObj");
                case TYP_UZLU.StavebniDil: return StringResource.LoadString("strSD");
                case TYP_UZLU.Polozkarozpoctu: return StringResource.LoadString("strPR");
                case TYP_UZLU.ZpevnenaPolozka: return StringResource.LoadString("strZP");
            }
            return string.Empty;
        }
        #endregion Internal properties

        #region Control properties
		/// <summary>
		/// IN/OUT - Povolení výběru objektu
		/// </summary>
		public bool VyberObj
		{
			get { return vyberObj; }
			// Only disabling takes effect here. An enabled value is applied later, when
			// radioButton1_CheckedChanged or cbVarianta_SelectedIndexChanged reads vyberObj.
			set 
			{ 
				vyberObj = value;
				if(!vyberObj) cbObjekt.Enabled = vyberObj;
			}
		}

		/// <summary>
		/// IN/OUT - Povolení výběru varianty
		/// </summary>
		public bool VyberVar
		{
			get { return vyberVar; }
			// As with VyberObj, only disabling is immediate. Enabling takes effect when
			// radioButton1_CheckedChanged reads vyberVar.
			set 
			{ 
				vyberVar = value; 
				if(!vyberVar) cbVarianta.Enabled = vyberVar;
			}
		}

		/// <summary>
		/// IN/OUT - Výběr - Období
		/// </summary>
		public bool VyberObdobi
		{
			get { return rbObdobi.Checked; }
		}

		/// <summary>
		/// IN/OUT - Od
		/// </summary>
		public DateTime ObdobiOd
		{
			// Date drops the time of day, so ObdobiOd and ObdobiDo compare as whole days.
			get { return Convert.ToDateTime(this.dtpOd.Value).Date; }
		}

		/// <summary>
		/// IN/OUT - Do
		/// </summary>
		public DateTime ObdobiDo
		{
			get { return Convert.ToDateTime(this.dtpDo.Value).Date; }
		}

        /// <summary>
        /// With the NaplnCombaTypCeny table for bulk change, the second row gives 0, not 2. The
        /// index + 1 fallback applies only while no data source gives int values.
        /// </summary>
        public int TypCenyVybrPolozek
        {
            get
            {
                // The bound value is returned when the list is filled. Otherwise index + 1 is
                // used. No selection means 1, which is "all".
                if (comboBoxTCeny.SelectedIndex != -1)
                {
                    if (comboBoxTCeny.SelectedValue is int) return (int)comboBoxTCeny.SelectedValue;
                    return comboBoxTCeny.SelectedIndex + 1;
                }
                else
                {
                    return 1; // vsechny
                }
            }
        }
        #endregion Control properties

		#region public methods
		/// <summary>
		/// Inicializuje objekt
		/// </summary>
		/// <param name="_kodVarianty">kod varianty</param>
        public void InicializujVariantu(int _kodVarianty)
        {
            // Fills the variant combo with just this one variant, after clearing any earlier rows.
            kodVarianty = _kodVarianty;
            dtVarianty.Rows.Clear();
            if (!dataZArchivu)
            {
                varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(kodVarianty);
            }
            else
            {
                varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu(kodVarianty);
            }

            if (varianta != null)
            {
                // DBNull counts as false. Otherwise the text goes through bool.TryParse: "True"
                // gives true, while "1" fails to parse and leaves false.
                object pomV = varianta.VratVlastnost("vyssi_agregace");
                bool vysAgregace = false;
                if (pomV == DBNull.Value)
                {
                    pouzivatVyssiAgregace = false;
                }
                else
                {
                    bool.TryParse(pomV.ToString(), out vysAgregace);
                    pouzivatVyssiAgregace = vysAgregace;
                }

                cbSD.Enabled = !pouzivatVyssiAgregace;

                if (pouzivatVyssiAgregace)
                {
                    cbSD.SelectedIndex = -1;
                }

                DataRow dr = dtVarianty.NewRow();
                dr["kod"] = varianta.KodVety;
                dr["nazev"] = varianta.VratPopisDoStromu();
                dtVarianty.Rows.Add(dr);
                // Called directly so the object tree is rebuilt even when adding the row does not
                // raise a selection change by itself.
                cbVarianta_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
		/// Inicializuje objekt
		/// </summary>
		/// <param name="_kodVarianty">kod varianty</param>
		/// <param name="VisibleSD">zda obsahuje "všechny objekty"</param>
		public void InicializujVariantu(int _kodVarianty, bool VisibleSD) {
			// The visibility flags are set before initialisation so the label and combo stay in
			// step.
			cbSD.Visible = VisibleSD;
			label3.Visible = VisibleSD;
			InicializujVariantu(_kodVarianty);
		}


        /// <summary>
        /// Goes through the KodObjektu setter, so it needs an initialised variant that has an Etapa
        /// row for this code.
        /// </summary>
        public void InicializujProVybranyUzel()
        {
            KodObjektu = 10;
        }

        /// <summary>
        /// Inicializuje objekt pro danou zakazku - zobrazi seznam variant
        /// </summary>
        /// <param name="_kodZakazky">kod zakazky</param>
        public void InicializujZakazku(int _kodZakazky)
        {
            IZakazka zakazka = null;
            if (!dataZArchivu)
            {
                zakazka = SdileneObjekty.ModulASPESpravce.VratZakazku(_kodZakazky);
            }
            else
            {
                zakazka = SdileneObjekty.ModulASPESpravceArchiv.VratZakazku(_kodZakazky);
            }
            // The second overload below is identical except that it keeps variants the user may
            // write, not just read.
            int[] vars = zakazka.VratKodyVariant();
            dtVarianty.Rows.Clear();
            if (vars != null)
            {
                // Each variant is fetched through the module chosen by dataZArchivu. Variants that
                // are missing or not readable are left out of the combo.
                foreach (int i in vars)
                {
                    if (!dataZArchivu)
                    {
                        varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(i);
                    }
                    else
                    {
                        varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu(i);
                    }
                    if ((varianta != null) && (varianta.PravoAktualnihoUzivaka_Cteni))
                    {
                        DataRow dr = dtVarianty.NewRow();
                        dr["kod"] = varianta.KodVety;
                        dr["nazev"] = varianta.VratPopisDoStromu();
                        dtVarianty.Rows.Add(dr);
                    }
                }
            }
            // Rebuilds the tree for whatever index the combo now shows. If no variant passed the
            // filter, the handler disables the object and part pickers.
            cbVarianta_SelectedIndexChanged(null, null);
        }

        public void InicializujZakazku(int _kodZakazky, bool TestujPravoZApisu)
        {
            IZakazka zakazka = null;
            if (!dataZArchivu)
            {
                zakazka = SdileneObjekty.ModulASPESpravce.VratZakazku(_kodZakazky);
            }
            else
            {
                zakazka = SdileneObjekty.ModulASPESpravceArchiv.VratZakazku(_kodZakazky);
            }
            int[] vars = zakazka.VratKodyVariant();
            dtVarianty.Rows.Clear();
            if (vars != null)
            {
                foreach (int i in vars)
                {
                    if (!dataZArchivu)
                    {
                        varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(i);
                    }
                    else
                    {
                        varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu(i);
                    }
                    // Keeps only variants with the write right for the current user.
                    if ((varianta != null) && (varianta.PravoAktualnihoUzivaka_Zapis))
                    {
                        DataRow dr = dtVarianty.NewRow();
                        dr["kod"] = varianta.KodVety;
                        dr["nazev"] = varianta.VratPopisDoStromu();
                        dtVarianty.Rows.Add(dr);
                    }
                }
            }
            cbVarianta_SelectedIndexChanged(null, null);
        }
        #endregion public methods

		#region private methods
        /// <summary>
        /// Appends the building parts of one object after the "all" item that the caller has
        /// already added. Nothing is added when the object's r_strom row is missing or its k_predch
        /// is not an int.
        /// </summary>
        private void NactiDataDo_cbSD(int kodEtapy)
        {

            string prikaz = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, kodEtapy );
            DataSet pom = varianta.VratVlastnostiZTabulky("r_strom",new string[]{"kod","k_predch"},prikaz);

            if(pom != null && pom.Tables.Count>0 && pom.Tables[0].Rows.Count>0 && pom.Tables[0].Rows[0]["k_predch"] is int)
            {

                IEtapa etapa = null;
                if (!dataZArchivu)
                {
                    etapa = SdileneObjekty.ModulASPESpravce.VratEtapu((int)pom.Tables[0].Rows[0]["kod"], (int)pom.Tables[0].Rows[0]["k_predch"]);
                }
                else
                {
                    etapa = SdileneObjekty.ModulASPESpravceArchiv.VratEtapu((int)pom.Tables[0].Rows[0]["kod"], (int)pom.Tables[0].Rows[0]["k_predch"]);
                }

                if (etapa != null)
                {
                    dsStavDily = etapa.VratDSNasledniku(TYP_UZLU.StavebniDil);
                    if (dsStavDily != null && dsStavDily.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsStavDily.Tables[0].Rows)
                        {
                            // Items are shown as "znacka-nazev" with both parts trimmed; their
                            // order matches dsStavDily rows, which the KodStavDilu getter relies
                            // on.
                            cbSD.Items.Add(string.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The combo is first reset to the single "all" item and disabled, so choosing the root or
        /// clearing the selection leaves no stale parts.
        /// </summary>
        private void cbObjekt_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbSD.Items.Clear();
            cbSD.Items.Add(StringResource.LoadString("strVsechnyStavebniDily"));
            cbSD.SelectedIndex = 0;
            cbSD.Enabled = false;
            if (cbObjekt.SelectedNode != null)
            {
                if ((int)cbObjekt.SelectedNode.Tag != -1)
                {
                    NactiDataDo_cbSD((int)cbObjekt.SelectedNode.Tag);
                    if (!pouzivatVyssiAgregace)
                    {
                        cbSD.Enabled = true;
                        cbSD.SelectedIndex = 0;
                    }
                }
            }

            // Higher aggregation overrides the enabling above and clears the selection.
            if (pouzivatVyssiAgregace)
            {
                cbSD.SelectedIndex = -1;
            }

            // Listeners of zmenenObjekt hear of every object change, including a cleared
            // selection.
            vyvolejZmenaObjektu(sender);
        }

        /// <summary>
		/// Vraci pole IPrvek odpovídající aktuálně vybrané hodnotě KodStavDilu,což může být jak
		/// vybrané SD nebo vsechny díly v daném obejktu nebo celé variantě když je vybrané 
		/// "všechny objekty"
		/// </summary>
		/// <returns></returns>
		public ArrayList vratKodyStavDilu()
		{
			// Returns the chosen part as a one-element list; otherwise all building parts under
			// the object's r_strom node, or under the variant root when no object is chosen.
			// Returns null when there is no variant or the object's row is not found.
			if(varianta == null) return null;
			if(KodStavDilu < 0)
			{
				if(KodObjektu < 0) return varianta.VyberVratKodyDleTypu(varianta.KodRStrom,TYP_UZLU.StavebniDil);
				//jinak je IEtapa
				string prikaz = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, KodObjektu );
			    DataSet pom = varianta.VratVlastnostiZTabulky("r_strom",new string[]{"kod"},prikaz);

                if(pom != null && pom.Tables.Count>0 && pom.Tables[0].Rows.Count>0 && pom.Tables[0].Rows[0]["kod"] is int)
                {
				    return varianta.VyberVratKodyDleTypu((int)pom.Tables[0].Rows[0]["kod"],TYP_UZLU.StavebniDil);
                }

			}
			else return new ArrayList(){KodStavDilu};

			return null;
		}

        /// <summary>
        /// Vraci pole int odpovídající aktuálně vybrané hodnotě KodStavDilu, což może být jak
        /// vybraný SD nebo vsechny díly v daném obejktu nebo celé variantě když je vybrané 
        /// "všechny objekty"
        /// </summary>
        /// <returns>Pole intou, type = k_vety</returns>
        public ArrayList VratKodyPolozek()
        {
            // Same scope rules as vratKodyStavDilu, but collects budget item codes. With
            // VolbaTypuCeny on, it filters them by the price type selected in comboBoxTCeny.
            if (varianta == null) return null;
            if (KodStavDilu < 0)
            {
                if (KodObjektu < 0)
                {
                    ArrayList doc = null;
                    // The casts of SelectedValue need comboBoxTCeny bound by NaplnCombaTypCeny, so
                    // SelectedValue holds an int from the hodnota column.
                    if (VolbaTypuCeny)
                    {
                        doc = varianta.VyberVratKodyPR(varianta.KodRStrom, (int)comboBoxTCeny.SelectedValue);
                    }
                    else
                    {
                        doc = varianta.VyberVratKodyDleTypu(varianta.KodRStrom, TYP_UZLU.Polozkarozpoctu);
                    }
                    return doc;
                }
                //jinak je IEtapa
                string prikaz = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, KodObjektu);
                DataSet pom = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, prikaz);

                if (pom != null && pom.Tables.Count > 0 && pom.Tables[0].Rows.Count > 0 && pom.Tables[0].Rows[0]["kod"] is int)
                {
                    ArrayList doc = null;
                    if (VolbaTypuCeny)
                    {
                        doc = varianta.VyberVratKodyPR((int)pom.Tables[0].Rows[0]["kod"], (int)comboBoxTCeny.SelectedValue);
                    }
                    else
                    {
                        doc = varianta.VyberVratKodyDleTypu((int)pom.Tables[0].Rows[0]["kod"], TYP_UZLU.Polozkarozpoctu);
                    }
                    return doc;
                }

            }
            else 
            {
                //jinak se jedna o SD
                string prikaz = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.StavebniDil, KodStavDilu);
                DataSet pom = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, prikaz);
                if (pom != null && pom.Tables.Count > 0 && pom.Tables[0].Rows.Count > 0 && pom.Tables[0].Rows[0]["kod"] is int)
                {
                    ArrayList doc = null;
                    if (VolbaTypuCeny)
                    {
                        doc = varianta.VyberVratKodyPR((int)pom.Tables[0].Rows[0]["kod"], (int)comboBoxTCeny.SelectedValue);
                    }
                    else
                    {
                        doc = varianta.VyberVratKodyDleTypu((int)pom.Tables[0].Rows[0]["kod"], TYP_UZLU.Polozkarozpoctu);
                    }
                    return doc;
                }
            }

            return null;
        }

        /// <summary>
        /// All three radio buttons share this handler. CheckedChanged fires both for the button
        /// losing the check and the one gaining it, so listeners may be told twice per switch.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbVyberPolozek.Checked)
            {
                cbVarianta.Enabled = vyberVar;
                cbObjekt.Enabled = vyberObj;
                // Parts can be chosen only while a real object is selected, not the root with Tag
                // -1.
                cbSD.Enabled = cbObjekt.SelectedNode != null && (int)cbObjekt.SelectedNode.Tag != -1;

                if (pouzivatVyssiAgregace)
                {
                    cbSD.Enabled = false;
                    cbSD.SelectedIndex = -1;
                }

                // Raised only for item mode, before the date pickers are disabled.
                if (OnCheck != null) OnCheck();

                dtpDo.Enabled = false;
                dtpOd.Enabled = false;

            }
            else if (rbSeznam.Checked)
            {
                cbVarianta.Enabled = false;
                cbObjekt.Enabled = false;
                cbSD.Enabled = false;
                dtpDo.Enabled = false;
                dtpOd.Enabled = false;
            }
            else if (rbObdobi.Checked)
            {
                cbVarianta.Enabled = false;
                cbObjekt.Enabled = false;
                cbSD.Enabled = false;

                dtpDo.Enabled = true;
                dtpOd.Enabled = true;
            }
            // Raised in every mode, after the controls have been enabled or disabled.
            if (OnVybratNeboSeznam != null) OnVybratNeboSeznam(sender, new EventArgs());

            vyvolejZmenaObjektu(sender); 
        }


        //odesle zprávu, že je Check. Je to třeba ve vykazu modulu rozpocet
        public event MyCheckVyberPolozky OnCheck;
        /// <summary>
        /// Signature of OnCheck; it carries no arguments.
        /// </summary>
        public delegate void MyCheckVyberPolozky();

        public event VybratNeboSeznamChg OnVybratNeboSeznam;
        public delegate void VybratNeboSeznamChg(object sender, System.EventArgs e);
        
        public event ZmenaObjektu zmenenObjekt;
        public delegate void ZmenaObjektu(object sender, EventArgs e);
        /// <summary>
        /// Raises zmenenObjekt with the original sender, or null when the handler was called
        /// directly.
        /// </summary>
        private void vyvolejZmenaObjektu(object sender)
        {
            if (zmenenObjekt != null) zmenenObjekt(sender, new EventArgs());
        }

        /// <summary>
        /// True locks the control to choosing a variant only. False re-enables the pickers and
        /// selects the tree root and the first building-part item, if there are any.
        /// </summary>
        public void NastavCheckVyberVarianty(bool NN)
        {
            VolbaJenVarianta = NN;
            if (VolbaJenVarianta)
            {
                cbVarianta.Enabled = true;
                cbObjekt.SelectedNode = null;
                cbObjekt.Enabled = false;
                cbSD.SelectedIndex = -1;
                cbSD.Enabled = false;
            }
            else
            {
                cbObjekt.Enabled = true;
                cbSD.Enabled = true;

                if (cbObjekt.Nodes.Count > 0) cbObjekt.SelectedNode = cbObjekt.Nodes[0];
                if (cbSD.Items.Count > 0) cbSD.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Forwards building-part changes to zmenenObjekt listeners.
        /// </summary>
        private void cbSD_SelectedIndexChanged(object sender, EventArgs e)
        {
            vyvolejZmenaObjektu(sender);
        }

        /// <summary>
        /// Expands a list of codes of one node type into budget item codes by recursing one level
        /// at a time: variants, then objects, then building parts, then items. Item codes come back
        /// unchanged, a null list gives null and any other type gives null.
        /// </summary>
        public ArrayList VratSeznamPR(TYP_UZLU typ, ArrayList kody)
        {
            if (kody == null) return null;
            switch (typ)
            {
                case (TYP_UZLU.Variantakalk):
                    {
                        ArrayList doc3 = new ArrayList();
                        // Each variant is fetched on its own through the chosen module, but the
                        // later levels resolve objects and parts through the shared varianta
                        // field.
                        foreach (int kodVarianty in kody)
                        {
                            IVarianta vr = null;
                            if (!dataZArchivu)
                            {
                                vr = SdileneObjekty.ModulASPESpravce.VratVariantu(kodVarianty);
                            }
                            else
                            {
                                vr = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu(kodVarianty);
                            }
                            if (vr != null)
                            {
                                ArrayList pom = vr.VratKodyVsechEtapVarianty();
                                if (pom != null) doc3.AddRange(pom);
                            }
                        }


                        return this.VratSeznamPR(TYP_UZLU.Etapa, doc3);

                    }
                case (TYP_UZLU.Etapa):
                    {
                        ArrayList doc2 = new ArrayList();
                        foreach (int kodEtapy in kody)
                        {
                            string prik = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, kodEtapy);
                            // Objects whose r_strom row is missing, or whose k_predch is not an
                            // int, add nothing.
                            DataSet dod = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, prik);
                            if (dod != null && dod.Tables.Count > 0 && dod.Tables[0].Rows.Count > 0 && dod.Tables[0].Rows[0]["k_predch"] is int)
                            {

                                IEtapa et = varianta.VratEtapu((int)dod.Tables[0].Rows[0]["kod"], (int)dod.Tables[0].Rows[0]["k_predch"]);
                                if (et != null)
                                {

                                    DataSet ds = et.VratDSNasledniku(TYP_UZLU.StavebniDil);
                                    if(ds != null && ds.Tables.Count>0)
                                    {
                                        foreach(DataRow dr in ds.Tables[0].Rows)
                                        {
                                            doc2.Add((int)dr["k_vety"]);
                                        }
                                    }
                                }

                            }
                        }
                        return this.VratSeznamPR(TYP_UZLU.StavebniDil, doc2);
                    }
                
                case (TYP_UZLU.StavebniDil):
                    {
                        ArrayList doc2 = new ArrayList();
                        foreach (int kodZpue in kody)
                        {
                            string prik = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.StavebniDil, kodZpue);
                            DataSet dod = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, prik);
                            if (dod != null && dod.Tables.Count > 0 && dod.Tables[0].Rows.Count > 0 && dod.Tables[0].Rows[0]["k_predch"] is int)
                            {
                                IStavebniDil sd = varianta.VratStavebniDil((int)dod.Tables[0].Rows[0]["kod"], (int)dod.Tables[0].Rows[0]["k_predch"]);
                                if (sd != null)
                                {
                                    // Adds the part's item codes, then for each item adds the
                                    // k_vety of its own Polozkarozpoctu successors. Rows with
                                    // DBNull are skipped, so nested items are included one level
                                    // deep.
                                    int[] pole = sd.VratKodyPolozekRozpoctu();
                                    if (pole != null) 
                                    {
                                        doc2.AddRange(pole);

                                        foreach (int p in pole)
                                        {
                                            prik = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Polozkarozpoctu, p);
                                            DataSet docx = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, prik);
                                            if (docx != null && docx.Tables.Count > 0 && docx.Tables[0].Rows.Count > 0 && docx.Tables[0].Rows[0]["k_predch"] is int)
                                            {
                                                IPolozkaRozpoctu vyst = varianta.VratPolozkuRozpoctu((int)docx.Tables[0].Rows[0]["kod"], (int)docx.Tables[0].Rows[0]["k_predch"]);
                                                
                                                if (vyst != null)
                                                {
                                                    DataSet ds = vyst.VratDSNasledniku(TYP_UZLU.Polozkarozpoctu);
                                                    if (ds != null && ds.Tables.Count > 0)
                                                    {
                                                        foreach (DataRow dr in ds.Tables[0].Rows)
                                                        {
                                                            if (dr["k_vety"] != DBNull.Value) 
                                                                doc2.Add((int)dr["k_vety"]);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Building parts end the recursion because the list now holds item codes.
                        return doc2;
                    }
                case (TYP_UZLU.Polozkarozpoctu):
                    {
                        return kody;
                    }
                default: return null;
            }
        }


		/// <summary>
		/// Vraci pole IPrvek odpovídající aktuálně vybrané hodnotě KodObjektu,což může být jak
		/// jeden objekt nebo celá variantalko když je vybráno "všechny objekty"
		/// </summary>
		/// <returns></returns>
		public ArrayList vratKodyObjektu()
		{
			// Without an object this returns every Etapa code under the variant root; otherwise it
			// returns just the chosen object's code.
			if(varianta == null) return null;
			if(KodObjektu < 0)
			{
				return varianta.VyberVratKodyDleTypu(varianta.KodRStrom, TYP_UZLU.Etapa);
			}
			else return new ArrayList(1){KodObjektu};
		}

        /// <summary>
        /// Vraci pole int, které obsahuje kód objektu a všechny jeho funkčně zavislé objekty
        /// </summary>
        /// <returns></returns>
        public ArrayList vratKodyObjektuVcetnePodObj()
        {
            // Returns all Etapa codes below the object's r_strom node, or below the variant root
            // when no object is chosen. Returns null when the object's row is not found.
            if (varianta == null) return null;
            if (KodObjektu < 0)
            {
                return varianta.VyberVratKodyDleTypu(varianta.KodRStrom, TYP_UZLU.Etapa);
            }

            ArrayList al = null;

            //jinak je IEtapa
            string prikaz = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, KodObjektu);
            DataSet pom = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, prikaz);

            if (pom != null && pom.Tables.Count > 0 && pom.Tables[0].Rows.Count > 0 && pom.Tables[0].Rows[0]["kod"] is int)
            {
                al = varianta.VyberVratKodyDleTypu((int)pom.Tables[0].Rows[0]["kod"], TYP_UZLU.Etapa);
            }
            return al;
        }

		#region eventy
		/// <summary>
		/// Rebuilds the tree as a single root with Tag -1 and a "*" placeholder, refetches
		/// varianta, reads vyssi_agregace again and then applies the variant-only and list-mode
		/// locks in that order, so the later rules win.
		/// </summary>
		private void cbVarianta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no variant chosen, the pickers are cleared and disabled, and nothing is
			// fetched.
			if(cbVarianta.SelectedIndex < 0)
			{
				cbObjekt.Enabled = false;
				cbSD.Enabled = false;
				cbObjekt.SelectedNode = null;
				cbSD.SelectedIndex = -1;
				return;
			}

			cbObjekt.Nodes.Clear();
			cbObjekt.Enabled = vyberObj;
            // The root caption is "Výběr objektu" only after _ZobrazVyberObjektu has been called;
            // otherwise it is the strVsechnyObjekty resource text.
            TreeNode tn = new TreeNode(ZobrazVyberObjektu ? "Výběr objektu" : StringResource.LoadString("strVsechnyObjekty"));
			tn.Tag = -1;
			tn.Nodes.Add("*");
            tn.ImageIndex = 0;

			cbObjekt.Nodes.Add(tn);
			cbObjekt.SelectedNode = tn;
			if(VolbaJenVarianta)
			{
				cbObjekt.SelectedNode = null;
				cbObjekt.Enabled = false;
			}

			if (!dataZArchivu)
			{
				varianta = SdileneObjekty.ModulASPESpravce.VratVariantu((int)dtVarianty.Rows[cbVarianta.SelectedIndex]["kod"]);
			}
			else
			{
				varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu((int)dtVarianty.Rows[cbVarianta.SelectedIndex]["kod"]);
			}

            if (varianta != null)
            {
                object pomV = varianta.VratVlastnost("vyssi_agregace");
                bool vysAgregace = false;
                if (pomV == DBNull.Value)
                {
                    pouzivatVyssiAgregace = false;
                }
                else
                {
                    bool.TryParse(pomV.ToString(), out vysAgregace);
                    pouzivatVyssiAgregace = vysAgregace;
                }

                cbSD.Enabled = !pouzivatVyssiAgregace;

                if (pouzivatVyssiAgregace)
                {
                    cbSD.SelectedIndex = -1;
                }
                else
                {
                    // Selects the "all building parts" item when the combo has one; the combo was
                    // filled when the root was selected above.
                    cbSD.SelectedIndex = 0;
                }

                if (VolbaJenVarianta)
                {
                    cbSD.SelectedIndex = -1;
                    cbSD.Enabled = false;
                }
            }
            // List mode keeps every picker disabled whatever the steps above set.
            if (rbSeznam.Checked)
            {
                cbVarianta.Enabled = false;
                cbObjekt.Enabled = false;
                cbSD.Enabled = false;
            }
		}

		/// <summary>
		/// Loads a node's children only on its first expansion, when its only child is the "*"
		/// placeholder. Later expansions return at once.
		/// </summary>
		private void cbObjekt_BeforeTreeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if( e.Node == null || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Text != "*") return;

		    string prikaz = string.Empty;
			if(!dataZArchivu)
			{
				// Refetches the variant from the combo, so expansion needs a variant to be
				// selected.
				varianta = SdileneObjekty.ModulASPESpravce.VratVariantu((int)dtVarianty.Rows[cbVarianta.SelectedIndex]["kod"]);
			}
			else
			{
				varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu((int)dtVarianty.Rows[cbVarianta.SelectedIndex]["kod"]);
			}

			// The root lists objects directly under the variant's r_strom node. Any other node is
			// first resolved to its own r_strom kod, which becomes the k_predch filter.
			if((int)e.Node.Tag == -1)
			{
                prikaz = "select kod,znacka,nazev from dbo.uv_R_r_etapy_var where k_predch = " + varianta.KodRStrom.ToString();
            }
            else
            {
                string filtr = string.Format("k_vety = {0} AND k_typ_uzlu = {1}", e.Node.Tag, (int)TYP_UZLU.Etapa);
                DataSet pom = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, filtr);
                if (pom != null && pom.Tables[0].Rows.Count > 0)
                {
                    prikaz = "select kod,znacka,nazev from dbo.uv_R_r_etapy_var where k_predch = " + pom.Tables[0].Rows[0]["kod"].ToString();
                }
            }
            // With no query, for example when the object's row is not found, the placeholder stays
            // and the node can be expanded again later.
            if (prikaz != string.Empty)
            {
                dsEtapy = varianta.ProvedPrikazVracejiciData(prikaz);
                e.Node.Nodes.Clear();
                if (dsEtapy != null && dsEtapy.Tables.Count > 0)
                {
                    foreach (DataRow dr in dsEtapy.Tables[0].Rows)
                    {
                        TreeNode tn = e.Node.Nodes.Add(string.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                        // Each loaded child gets its own placeholder, so deeper levels load in the
                        // same lazy way.
                        tn.Nodes.Add("*");
                        tn.Tag = dr["kod"];
                        tn.ImageIndex = 0;
                    }
                }
            }
		}

		/// <summary>
		/// The root and, when VyberJenPoslednichObjektu is false, any node may be selected.
		/// Otherwise nodes with loaded children are refused, and an unloaded node is expanded
		/// first.
		/// </summary>
		private void cbObjekt_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if(e.Node == null || (int)e.Node.Tag == -1) return;

			//pokud se disabluje tak to resim tak, že se povoluje jen posledni uzel v pate
			if(!VyberJenPoslednichObjektu) return;

			if( e.Node.Nodes.Count > 0 && e.Node.Nodes[0].Text != "*")
			{
				e.Cancel = true;
				return;
			}
			else if(e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "*")
			{
				// Expanding replaces the placeholder. The selection goes ahead only if the node
				// ends up with no children.
				e.Node.Expand();
				if(e.Node.Nodes.Count > 0) 
				{
					e.Cancel = true;
					return;
				}
			}
		}
		#endregion eventy - definice metod obsluhy událostí vznikajících v tomto controlu
		#endregion private methods

		/// <summary>
		/// Re-applies the mask, the aggregation rule and the list-mode lock on every Enabled
		/// change. It only ever lowers Enabled, so the change it causes settles after one more
		/// call.
		/// </summary>
		private void cbSD_EnabledChanged(object sender, System.EventArgs e)
		{
			cbSD.Enabled = cbSD.Enabled && stavebniDilyEnabled;

            if (pouzivatVyssiAgregace)
            {
                cbSD.Enabled = false;
                cbSD.SelectedIndex = -1;
            }

            if (rbSeznam.Checked)
            {
                cbVarianta.Enabled = false;
                cbObjekt.Enabled = false;
                cbSD.Enabled = false;
            }
		}

		/// <summary>
		/// Also stores the flag, so the combo stays disabled later when other code tries to enable
		/// it. Higher aggregation forces the flag to false.
		/// </summary>
		public bool StavebniDilyEnabled
		{
			set 
			{ 
				cbSD.Enabled = value; 
				stavebniDilyEnabled = value;

                if (pouzivatVyssiAgregace)
                {
                    cbSD.Enabled = false;
                    cbSD.SelectedIndex = -1;
                    stavebniDilyEnabled = false;
                }
			}
		}

		/// <summary>
		/// Read by cbObjekt_BeforeSelect on each selection; changing it does not affect a node that
		/// is already selected.
		/// </summary>
		public bool VyberJenPoslednichObjektu
		{
			get { return vyberJenPoslednichObjektu; }
			set 
			{ 
				vyberJenPoslednichObjektu = value;
			}
		}
        /// <summary>
        /// Chooses which set of price-type rows NaplnCombaTypCeny builds.
        /// </summary>
        private bool _hromZmena;
        /// <summary>
        /// Jestli se jedná o zobrazení pro hromadnou změnu - tzn. rozpočet
        /// Jinak hárkování (false)
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool FceHromZmena
        {
            get { return _hromZmena; }
            set 
            { 
                // Setting this rebuilds the price-type list at once, even when the value is
                // unchanged.
                _hromZmena = value; 
                NaplnCombaTypCeny();
            }
        }

        private bool _VolbaTypuCeny;
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool VolbaTypuCeny 
        {
            get { return _VolbaTypuCeny; }
            set 
            {
                // Works only on a real change. Either way the combo goes back to its first row;
                // the visibility of the combo and its label follows the flag.
                if (_VolbaTypuCeny != value)
                {
                    _VolbaTypuCeny = value;
                    if (_VolbaTypuCeny)
                    {
                        comboBoxTCeny.Visible = true;
                        comboBoxTCeny.SelectedIndex = 0;
                        labelTCeny.Visible = true;
                    }
                    else
                    {
                        comboBoxTCeny.Visible = false;
                        comboBoxTCeny.SelectedIndex = 0;
                        labelTCeny.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the price-type rows, then binds them. Display and value members are set before
        /// DataSource so the binding picks them up. The first row is value 1 in both sets; the
        /// bulk-change set continues with 0 and 23, the other with 2 and 3.
        /// </summary>
        public void NaplnCombaTypCeny()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("hodnota", typeof(int));
            dt.Columns.Add("popis", typeof(string));
            if(_hromZmena)
            {
                DataRow dr = dt.NewRow();
                dr["hodnota"] = 1;
                dr["popis"] = StringResource.LoadString("strVsechny");
                dt.Rows.Add(dr);

                 dr = dt.NewRow();
                dr["hodnota"] = 0;
                dr["popis"] = StringResource.LoadString("strPKVNaklad");
                dt.Rows.Add(dr);

                 dr = dt.NewRow();
                dr["hodnota"] = 23;
                dr["popis"] = StringResource.LoadString("strRozpisPKV");
                dt.Rows.Add(dr);
            }
            else
            {
                DataRow dr = dt.NewRow();
                dr["hodnota"] = 1;
                dr["popis"] = StringResource.LoadString("strVsechny");
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["hodnota"] = 2;
                dr["popis"] = StringResource.LoadString("strNekalkulovane");
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["hodnota"] = 3;
                dr["popis"] = StringResource.LoadString("strKalkulovane");
                dt.Rows.Add(dr);
            }
            comboBoxTCeny.DisplayMember = "popis";
            comboBoxTCeny.ValueMember = "hodnota";
            comboBoxTCeny.DataSource = dt;

        }

        /// <summary>
        /// Takes effect only on the next variant selection, when the root caption is built.
        /// </summary>
        bool ZobrazVyberObjektu = false;
        public void _ZobrazVyberObjektu()
        {
            ZobrazVyberObjektu = true;
        }

        /// <summary>
        /// Nastavi v controlu data na vychozi
        /// </summary>
        public void ResetVyberObjektu()
        {
            // The KodObjektu and KodStavDilu setters return at once for values of 0 or less. The
            // visible reset comes from clearing the tree and the combo directly below.
            dtVarianty.Rows.Clear();
            kodVarianty = -1;

            KodObjektu = -1;
            KodStavDilu = -1;

            cbObjekt.SelectedNode = null;
            cbObjekt.Nodes.Clear();
            cbSD.Items.Clear();
            
        }
	}

    
}
