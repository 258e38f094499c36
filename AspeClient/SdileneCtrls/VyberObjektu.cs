/*
 * Lets the user pick a variant, then an object from a lazily loaded tree, then one building part
 * of that object, and turns the choice into lists of record codes. InicializujVariantu or
 * InicializujZakazku fills the variant table bound to cbVarianta and then calls
 * cbVarianta_SelectedIndexChanged. That handler fetches the variant and rebuilds the tree root
 * with a "*" placeholder child. Expanding a node loads its children in cbObjekt_BeforeTreeExpand,
 * and picking an object fills cbSD through NactiDataDo_cbSD. The shared field varianta is fetched
 * again at several of these points and is used by every code-returning method. The variant's
 * "vyssi_agregace" property keeps cbSD disabled and unselected, and checking radioButton2 disables
 * all three combos.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel.Design;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// UserControl pro vyber varianty, objektu a stavebniho dilu
    /// </summary>
    public class VyberObjektu : AspeBaseControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set by InicializujVariantu and passed from there to VratVariantu; ResetVyberObjektu puts
        /// it back to -1.
        /// </summary>
        private int kodVarianty = -1;
        /// <summary>
        /// Only false takes effect at once; true is applied the next time
        /// cbVarianta_SelectedIndexChanged or radioButton1_CheckedChanged re-enables the combos.
        /// </summary>
        private bool vyberObj = true; // priznak pro povoleni vyberu objektu
        private bool vyberVar = true; // priznak pro povoleni vyberu varianty
        private System.Windows.Forms.ComboBox cbVarianta;
        public System.Windows.Forms.ComboBox comboBoxTCeny;
        private System.Windows.Forms.Label labelTCeny;
        /// <summary>
        /// Each node's Tag holds an int object key (the view's kod column, used as k_vety in
        /// r_strom lookups); the root holds -1 and stands for all objects. A node whose only child
        /// is "*" has not been loaded yet.
        /// </summary>
        private comboTreeView cbObjekt;
        /// <summary>
        /// Item 0 is the "all building parts" entry, so item i (i &gt; 0) matches row i-1 of
        /// dsStavDily; KodStavDilu and KodRSStavDilu rely on this offset.
        /// </summary>
        private System.Windows.Forms.ComboBox cbSD;
        /// <summary>
        /// Read from the variant's "vyssi_agregace" property; while true every path that touches
        /// cbSD forces it disabled with SelectedIndex -1.
        /// </summary>
        private bool pouzivatVyssiAgregace = false;
        /// <summary>
        /// ANDed into cbSD.Enabled by cbSD_EnabledChanged, so while false any attempt to enable the
        /// combo is turned back off.
        /// </summary>
        private bool stavebniDilyEnabled = true;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Chooses between ModulASPESpravce and ModulASPESpravceArchiv for every variant, order and
        /// object lookup in this control.
        /// </summary>
        private bool dataZArchivu = false;
        /// <summary>
        /// When true, cbObjekt_BeforeSelect cancels selection of any object that has child objects.
        /// </summary>
        private bool vyberJenPoslednichObjektu = true;
        /// <summary>
        /// Changes only the text of the root node built in cbVarianta_SelectedIndexChanged.
        /// </summary>
        private bool ZobrazVyberObjektu = false;

        /// <summary>
        /// Nastaviti na true pokud mame overene pri volbe varainty pouzivat databazi archiv
        /// </summary>
        public bool PouzivatDataZArchivu
        {
            // Write-only; it should be set before any Inicializuj call because those calls read
            // dataZArchivu to pick the manager. Setting false leaves the archive manager as it is.
            set
            {
                this.dataZArchivu = value;
                if (this.dataZArchivu)
                {
                    // v tomhle pripade je mozne ze ta SDILENE instance nevnitrne neni nastavena jako databaze archiv'
                    // proto zde tohle vyvolenim nastavujeme
                    if (SdileneObjekty.ModulASPESpravceArchiv == null)
                    {
                        // The archive manager is requested from the server only once; later sets
                        // of true reuse it.
                        SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                    }
                }
            }
        }

        /// <summary>
        /// Current variant; reassigned by the Inicializuj methods, by a variant change and by every
        /// tree expansion. After the loop in InicializujZakazku it holds the last variant fetched
        /// until the change handler replaces it with the selected one.
        /// </summary>
        private IVarianta varianta;
        /// <summary>
        /// Children returned by the most recent tree expansion.
        /// </summary>
        private DataSet dsEtapy;
        /// <summary>
        /// Building parts of the last object loaded by NactiDataDo_cbSD; its row order matches cbSD
        /// items shifted by one.
        /// </summary>
        private DataSet dsStavDily;
        /// <summary>
        /// Data source of cbVarianta with columns kod and nazev, so a combo index is also a row
        /// index.
        /// </summary>
        private DataTable dtVarianty;
        /// <summary>
        /// Set by NastavCheckVyberVarianty; when true the object tree and part combo stay cleared
        /// and disabled after each variant change.
        /// </summary>
        bool VolbaJenVarianta = false;

        /// <summary>
        /// Konstruktor - inicializace. 
        /// </summary>
        public VyberObjektu()
        {
            // Must run first, since the combos used below are created inside it.
            InitializeComponent();

            // The data table and icon are set up only when no designer host is returned, so
            // design-time use does not reach SdileneObjekty.
            if (this.GetService(typeof(IDesignerHost)) == null)
            {

                // pro datasource
                dtVarianty = new DataTable("r_zakazky_var");
                // priprava
                dtVarianty.Columns.Add("kod", typeof (int));
                dtVarianty.Columns.Add("nazev", typeof(string));

                // Bound before any rows exist; rows are added later by the Inicializuj methods.
                cbVarianta.DataSource = dtVarianty;
                cbVarianta.DisplayMember = "nazev";

                // imagelist je nutne velikostne sladit s velikosti pouzitych obrazku
                Image ikonka = SdileneObjekty.VratImage("obj");
                if (ikonka != null)
                {
                    cbObjekt.ImageList.Images.Add(ikonka);
                }
            }

            // puvodni text RB2
            radioButton2.Tag = radioButton2.Text;
        }

        /// <summary>
        /// Popis uzlu na kterem je provedena editace.
        /// </summary>
        public string PopisObjektu
        {
            // Requires a selected node; SelectedNode is null after a reset, in variant-only mode
            // or when no variant is selected.
            get { return cbObjekt.SelectedNode.Text; }
        }

        /// <summary>
        /// Uvolneni prostredku
        /// </summary>
        /// <param name="disposing"></param>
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
        /// Designer setup: texts, positions and help come from the resource file, and the event
        /// handlers are wired here. radioButton1 is checked before its handler is attached, so that
        /// handler does not run during setup. comboBoxTCeny starts with a single resource item and
        /// no data source until NaplnCombaTypCeny binds it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VyberObjektu));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSD = new System.Windows.Forms.ComboBox();
            this.cbVarianta = new System.Windows.Forms.ComboBox();
            this.comboBoxTCeny = new System.Windows.Forms.ComboBox();
            this.labelTCeny = new System.Windows.Forms.Label();
            this.cbObjekt = new AspeClient.SdileneCtrls.GALVOTO.comboTreeView();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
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
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // VyberObjektu
            // 
            this.Controls.Add(this.cbVarianta);
            this.Controls.Add(this.cbSD);
            this.Controls.Add(this.cbObjekt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.comboBoxTCeny);
            this.Controls.Add(this.labelTCeny);
            this.Controls.Add(this.label3);
            this.Name = "VyberObjektu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Vraci vybrany prvek.
        /// </summary>
        public IPrvek VybranyPrvek
        {
            // Returns the most specific selection: the building part if one is chosen, otherwise
            // the object, otherwise the variant itself.
            get
            {
                if (this.KodStavDilu > 0)
                {
                    // The r_strom row is found by k_vety and node type to get kod and k_predch,
                    // which VratStavebniDil needs; e.g. KodStavDilu 42 gives the filter "k_vety =
                    // 42 and k_typ_uzlu = <StavebniDil as int>". At least one row must exist,
                    // because Rows[0] is read without a check.
                    DataSet ds = this.varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, string.Format("k_vety = {0} and k_typ_uzlu = {1}", KodStavDilu, (int)TYP_UZLU.StavebniDil));
                    return this.varianta.VratStavebniDil((int)ds.Tables[0].Rows[0]["kod"], (int)ds.Tables[0].Rows[0]["k_predch"]);
                }
                else if (this.KodObjektu > 0)
                {
                    // Same lookup for the object, using the Etapa node type; it runs when no part
                    // is selected, including when cbSD shows the "all" item.
                    DataSet ds = this.varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, string.Format("k_vety = {0} and k_typ_uzlu = {1}", KodObjektu, (int)TYP_UZLU.Etapa));
                    return this.varianta.VratEtapu((int)ds.Tables[0].Rows[0]["kod"], (int)ds.Tables[0].Rows[0]["k_predch"]);
                }
                else
                    return this.varianta;
            }
        }

        /// <summary>
        /// Klíč (k_vety) vybrané varianty
        /// </summary>
        public int KodVarianty
        {
            get
            {
                // The index is used directly as a row index of dtVarianty, which is valid because
                // the combo is bound to that table.
                if (cbVarianta.SelectedIndex >= 0)
                {
                    return (int)dtVarianty.Rows[cbVarianta.SelectedIndex]["kod"];
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Klíč (k_vety) vybraného objektu
        /// </summary>
        public int KodObjektu
        {
            get
            {
                // The root node carries -1, so "all objects" returns -1 just like no selection.
                if (cbObjekt.SelectedNode != null)
                {
                    return (int)cbObjekt.SelectedNode.Tag;
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                // Zero and negative keys are ignored and leave the current selection unchanged.
                if (value <= 0)
                    return;

                // najdu si kod r_strom
                string sql = string.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = {1}", value, (int)TYP_UZLU.Etapa);
                // Takes the object's r_strom kod, which uf_Predchudci needs; the code expects the
                // row to exist.
                DataSet ds = this.varianta.ProvedPrikazVracejiciData(sql);
                // predci vybraneho objektu
                sql = string.Format("select k_vety from uf_Predchudci({0})", ds.Tables[0].Rows[0][0]);
                ds = this.varianta.ProvedPrikazVracejiciData(sql);

                // nyni expandi cestu
                TreeNode tn = cbObjekt.Nodes[0];
                // Walks down from the root. Row 0 is treated as the object itself and the last row
                // as the level the root node represents, so the walk runs from Count-2 down to 0.
                // E.g. rows [12, 5, variant]: i=1 finds 5 under the root, then i=0 finds 12 under
                // 5.
                for (int i = ds.Tables[0].Rows.Count - 2; i >= 0; i--)
                {
                    TreeViewCancelEventArgs ee = new TreeViewCancelEventArgs(tn, false, TreeViewAction.Expand);
                    // Runs the expand handler directly so the "*" placeholder is replaced by real
                    // children before they are searched; nodes already loaded are left alone by
                    // the handler.
                    cbObjekt_BeforeTreeExpand(null, ee);
                    tn.Expand();
                    // If no child matches, tn stays where it is and the next row is searched among
                    // the same children, so the walk stops at the deepest match.
                    foreach (TreeNode tn2 in tn.Nodes)
                    {
                        if ((int)ds.Tables[0].Rows[i][0] == (int)tn2.Tag)
                        {
                            tn = tn2;
                            break;
                        }
                    }
                }

                // Selects the node reached by the walk, which is the root when nothing along the
                // path matched.
                cbObjekt.SelectedNode = tn;
            }
        }


        /// <summary>
        /// Klíč (k_vety) vybraného stavebního dílu
        /// </summary>
        public int KodStavDilu
        {
            get
            {
                // Index 0 is the "all" entry and -1 is no selection; both return -1.
                if (cbSD.SelectedIndex > 0)
                {
                    return (int)dsStavDily.Tables[0].Rows[cbSD.SelectedIndex - 1]["k_vety"];
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                // Like the KodObjektu setter: ignores keys of zero and below, finds the part's
                // r_strom kod, then reads the ancestors together with their node types.
                if (value <= 0)
                    return;

                string sql = string.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = {1}", value, (int)TYP_UZLU.StavebniDil);
                DataSet ds = this.varianta.ProvedPrikazVracejiciData(sql);
                sql = string.Format("select k_vety,k_typ_uzlu from uf_Predchudci({0})", ds.Tables[0].Rows[0][0]);
                ds = this.varianta.ProvedPrikazVracejiciData(sql);
                // Goes through the ancestors from the top down, skipping the last row. Each object
                // row reassigns KodObjektu, so the deepest object wins and cbSD is reloaded for it
                // before the part itself is matched.
                for (int i = ds.Tables[0].Rows.Count - 2; i >= 0; i--)
                {
                    // object.Equals on the boxed cell is true only when the column value is an int
                    // equal to the Etapa value.
                    if (object.Equals(ds.Tables[0].Rows[i]["k_typ_uzlu"], (int)TYP_UZLU.Etapa))
                    {
                        KodObjektu = (int)ds.Tables[0].Rows[i]["k_vety"];
                    }
                    else
                    {
                        int kode = (int)ds.Tables[0].Rows[i]["k_vety"];
                        // Searches dsStavDily, which holds the parts of the object selected just
                        // before, for the matching k_vety.
                        for (int j = 0; j != dsStavDily.Tables[0].Rows.Count; j++)
                        {
                            if (object.Equals(dsStavDily.Tables[0].Rows[j]["k_vety"], kode))
                            {
                                // The +1 skips the "all building parts" item at index 0.
                                cbSD.SelectedIndex = j + 1;

                                // Without higher aggregation the part stays selected; otherwise the
                                // selection is cleared to -1 again right after it was set.
                                if (!this.pouzivatVyssiAgregace)
                                {
                                    // The break ends the search for this ancestor once a match is
                                    // found; the outer loop continues with the next row.
                                    break;
                                }
                                else
                                {
                                    // Setting the index raises cbSD_SelectedIndexChanged even
                                    // though the selection is cleared right after.
                                    cbSD.SelectedIndex = -1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Klíč (kod) vybraného stavebního dílu v r_strom
        /// </summary>
        public int KodRSStavDilu
        {
            get
            {
                // Same index shift as KodStavDilu, but returns the part's r_strom kod rather than
                // its k_vety.
                if (cbSD.SelectedIndex > 0)
                {
                    return (int)dsStavDily.Tables[0].Rows[cbSD.SelectedIndex - 1]["kod"];
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Vrací zda je vybráno ze seznamu
        /// </summary>
        public bool vyberZeSeznamu
        {
            get
            {
                return radioButton2.Checked;
            }
            // True enables and checks radioButton2; false disables it and checks radioButton1.
            // Changing radioButton1 runs radioButton1_CheckedChanged, which updates the combos and
            // raises the events.
            set
            {
                radioButton2.Enabled = value;
                radioButton2.Checked = value;
                radioButton1.Checked = !value;
            }
        }

        /// <summary>
        /// Nastavuje hodnotu poctu vybranych seznamu
        /// </summary>
        public void InfoPoctuPrvkuSeznamu(int poc, TYP_UZLU tu)
        {
            // Starts from the text kept in Tag, so repeated calls replace the count. E.g. a count
            // of 3 with Etapa gives the original text followed by " (3x" + the strObj resource +
            // ")".
            radioButton2.Text = (string)radioButton2.Tag + string.Format(" ({0}x{1})", poc, TUtoStr(tu));
        }

        /// <summary>
        /// Prevod TYP_UZLU na zkraceny string
        /// </summary>
        private string TUtoStr(TYP_UZLU tu)
        {
            // Node types not listed here give an empty string, so the label reads e.g. " (3x)".
            switch (tu)
            {
                case TYP_UZLU.Varianta:
                    return StringResource.LoadString("strVar");
                case TYP_UZLU.Etapa:
                    return StringResource.LoadString("strObj");
                case TYP_UZLU.StavebniDil:
                    return StringResource.LoadString("strSD");
                case TYP_UZLU.PolozkaRozpoctu:
                    return StringResource.LoadString("strPR");
                case TYP_UZLU.ZakazkovaPolozka:
                    return StringResource.LoadString("strZP");
            }
            return string.Empty;
        }
        /// <summary>
        /// povolit vyber objektu
        /// </summary>
        public bool VyberObj
        {
            get
            {
                return this.vyberObj;
            }
            // Stores the flag; only false disables cbObjekt here, while true waits for the next
            // enabling path.
            set
            {
                this.vyberObj = value;
                if (!this.vyberObj)
                {
                    cbObjekt.Enabled = vyberObj;
                }
            }
        }


        /// <summary>
        /// povolit vyber verze
        /// </summary>
        public bool VyberVar
        {
            get
            {
                return this.vyberVar;
            }
            // Same rule as VyberObj, for the variant combo.
            set
            {
                this.vyberVar = value;
                if (!this.vyberVar)
                {
                    cbVarianta.Enabled = vyberVar;
                }
            }
        }

        /// <summary>
        /// typ ceny
        /// </summary>
        public int TypCenyVybrPolozek
        {
            // With the list bound by NaplnCombaTypCeny, SelectedValue is the int hodnota; with the
            // single designer item it is not an int, so index 0 gives 1.
            get
            {
                // The price type is the bound value of the combo entry (the 1-based position when
                // the list is not filled), and no selection gives 1.
                if (this.comboBoxTCeny.SelectedIndex != -1)
                    return this.comboBoxTCeny.SelectedValue is int ? (int)this.comboBoxTCeny.SelectedValue : this.comboBoxTCeny.SelectedIndex + 1;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Připraví data pro cbVariantaverzi
        /// </summary>
        /// <param name="_kodVarianty">Kód varianty z r_zakazky_var</param>
        public void InicializujVariantu(int _kodVarianty)
        {
            // Stores the key, replaces the variant list with this one variant and fetches it from
            // the manager chosen by dataZArchivu.
            this.kodVarianty = _kodVarianty;
            // The list ends up empty when the variant cannot be fetched; in that case the change
            // handler is not called either.
            dtVarianty.Rows.Clear();

            // vytvoreni AspeServeru
            if (this.dataZArchivu == false)
            {
                varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(kodVarianty);
            }
            else
            {
                varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu(kodVarianty);
            }

            if (varianta != null)
            {
                // DBNull counts as false. Otherwise the text is parsed with Boolean.TryParse,
                // which leaves false on failure: "True" gives true, while "1" gives false.
                object vlastnost = varianta.VratVlastnost("vyssi_agregace");
                bool vyssiAgregace = false;
                if (vlastnost == DBNull.Value)
                {
                    pouzivatVyssiAgregace = false;
                }
                else
                {
                    Boolean.TryParse(vlastnost.ToString(), out vyssiAgregace);
                    pouzivatVyssiAgregace = vyssiAgregace;
                }

                // nastaveni editace vyssiAgregace
                cbSD.Enabled = !pouzivatVyssiAgregace;
                // Clears the part selection as soon as the variant uses higher aggregation.
                if (pouzivatVyssiAgregace) cbSD.SelectedIndex = -1;

                DataRow dr = dtVarianty.NewRow();
                dr["kod"] = varianta.KodVety;
                dr["nazev"] = varianta.VratPopisDoStromu();
                dtVarianty.Rows.Add(dr);
                
                // Rebuilds the object tree and part combo for the new row; it is called directly
                // with null sender and args rather than waiting for a combo event.
                cbVarianta_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Připraví data pro cbVariantaverzi
        /// </summary>
        /// <param name="_kodVarianty">AspeServer varianty</param>
        /// <param name="VisibleSD">True pokud ma byt zobrazen i stavebni dil, false pokud ne</param>
        public void InicializujVariantu(int _kodVarianty, bool VisibleSD)
        {
            // Only hides or shows the part combo and its label; the part logic still runs either
            // way.
            cbSD.Visible = VisibleSD;
            label3.Visible = VisibleSD;
            this.InicializujVariantu(_kodVarianty);
        }


        /// <summary>
        /// Připraví data pro cbVariantaverzi pro vybrany uzel
        /// </summary>        
        public void InicializujProVybranyUzel()
        {
            // Goes through the KodObjektu setter, so the variant and the tree root must already be
            // set up.
            this.KodObjektu = 10;
        }


        /// <summary>
        /// Připraví data pro cbVariantaverzi podle zakázky, nevraci DataSet. 
        /// </summary>
        /// <param name="_kodZakazky">Kód zakázky</param>
        public void InicializujZakazku(int _kodZakazky)
        {
            // The order is expected to exist, since its variant codes are read without a null
            // check on zak.
            IZakazka zak = null;

            // vytvoreni AspeServeru
            if (this.dataZArchivu == false)
            {
                zak = SdileneObjekty.ModulASPESpravce.VratZakazku(_kodZakazky);
            }
            else
            {
                zak = SdileneObjekty.ModulASPESpravceArchiv.VratZakazku(_kodZakazky);
            }

            // A null code array leaves the list empty; the change handler then sees SelectedIndex
            // -1 and disables the object and part combos.
            int[] variantyKody = zak.VratKodyVariant();
            dtVarianty.Rows.Clear();

            if (variantyKody != null)
            {
                foreach (int kodVar in variantyKody)
                {
                    // vytvoreni AspeServeru
                    if (this.dataZArchivu == false)
                    {
                        varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(kodVar);
                    }
                    else
                    {
                        varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu(kodVar);
                    }

                    // Only variants the current user may read are listed; this is the only
                    // difference from the other overload.
                    if (varianta != null && varianta.PravoAktualnihoUzivaka_Cteni)
                    {
                        DataRow dr = dtVarianty.NewRow();
                        dr["kod"] = varianta.KodVety;
                        dr["nazev"] = varianta.VratPopisDoStromu();
                        dtVarianty.Rows.Add(dr);
                    }
                }
            }

            // Refreshes the tree and part combo for whatever variant the combo now selects, after
            // varianta was left on the last one fetched.
            cbVarianta_SelectedIndexChanged(null, null);
        }


        /// <summary>
        /// Připraví data pro cbVariantaverzi podle zakázky, nevraci DataSet. 
        /// </summary>
        /// <param name="_kodZakazky">Kód zakázky</param>
        public void InicializujZakazku(int _kodZakazky, bool TestujPravoZApisu)
        {
            // Same flow as the one-argument overload, but it lists only variants the current user
            // may write.
            IZakazka zak = null;

            // vytvoreni AspeServeru
            if (this.dataZArchivu == false)
            {
                zak = SdileneObjekty.ModulASPESpravce.VratZakazku(_kodZakazky);
            }
            else
            {
                zak = SdileneObjekty.ModulASPESpravceArchiv.VratZakazku(_kodZakazky);
            }

            int[] variantyKody = zak.VratKodyVariant();
            dtVarianty.Rows.Clear();

            if (variantyKody != null)
            {
                foreach (int kodVar in variantyKody)
                {
                    // vytvoreni AspeServeru
                    if (this.dataZArchivu == false)
                    {
                        varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(kodVar);
                    }
                    else
                    {
                        varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu(kodVar);
                    }

                    // Variants without the write right, and variants that could not be fetched,
                    // are left out of the list.
                    if (varianta != null && varianta.PravoAktualnihoUzivaka_Zapis)
                    {
                        DataRow dr = dtVarianty.NewRow();
                        dr["kod"] = varianta.KodVety;
                        dr["nazev"] = varianta.VratPopisDoStromu();
                        dtVarianty.Rows.Add(dr);
                    }
                }
            }

            // Same refresh as in the other overload.
            cbVarianta_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Naplni combo stavebnimi dily pro dany objekt
        /// </summary>
        /// <param name="kodEtapy"></param>
        private void NactiDataDo_cbSD(int kodEtapy)
        {
            // nalezneme kod v r_strom
            string sqlPridavek = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, kodEtapy);
            // Finds the object's r_strom kod and k_predch, which VratEtapu needs. Items are
            // appended without clearing, so the caller must clear cbSD and add the "all" item
            // first.
            DataSet dsR_RStrom = varianta.VratVlastnostiZTabulky("r_strom",
                new string[] { "kod", "k_predch" }, sqlPridavek);

            // The k_predch check also rejects DBNull, so an object without a parent node loads no
            // parts.
            if (dsR_RStrom != null && dsR_RStrom.Tables.Count > 0 &&
                dsR_RStrom.Tables[0].Rows.Count > 0 &&
                dsR_RStrom.Tables[0].Rows[0]["k_predch"] is int)
            {
                IEtapa etapa = null;

                // vytvoreni AspeServeru
                if (this.dataZArchivu == false)
                {
                    // The object is fetched through the manager chosen by dataZArchivu, not
                    // through varianta.
                    etapa = SdileneObjekty.ModulASPESpravce.VratEtapu(
                (int)dsR_RStrom.Tables[0].Rows[0]["kod"],
                (int)dsR_RStrom.Tables[0].Rows[0]["k_predch"]);
                }
                else
                {
                    etapa = SdileneObjekty.ModulASPESpravceArchiv.VratEtapu(
                (int)dsR_RStrom.Tables[0].Rows[0]["kod"],
                (int)dsR_RStrom.Tables[0].Rows[0]["k_predch"]);
                }

                if (etapa != null)
                {
                    // The parts are taken as direct successors of the object's tree node; their
                    // row order fixes the combo order.
                    dsStavDily = ((IRstrom)etapa).VratDSNasledniku
                        (TYP_UZLU.StavebniDil);

                    if (dsStavDily != null && dsStavDily.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsStavDily.Tables[0].Rows)
                        {
                            // Each item reads "znacka-nazev" with both values trimmed.
                            cbSD.Items.Add(string.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets cbSD to just the "all" entry and disables it before loading, so an object without
        /// parts, or the root, leaves only that entry.
        /// </summary>
        private void cbObjekt_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbSD.Items.Clear();
            cbSD.Items.Add(StringResource.LoadString("strVsechnyStavebniDily"));
            cbSD.SelectedIndex = 0;
            cbSD.Enabled = false;

            // The root (Tag -1) stands for all objects, so no parts are loaded for it.
            if (this.cbObjekt.SelectedNode != null && (int)this.cbObjekt.SelectedNode.Tag != -1)
            {
                NactiDataDo_cbSD((int)this.cbObjekt.SelectedNode.Tag);

                if (!this.pouzivatVyssiAgregace)
                {

                    // Enabling goes through cbSD_EnabledChanged, which can switch the combo off
                    // again when stavebniDilyEnabled is false.
                    cbSD.Enabled = true;
                    cbSD.SelectedIndex = 0;
                }
            }
            // Overrides the index 0 set above whenever higher aggregation is on, both for the root
            // and for a real object.
            if (this.pouzivatVyssiAgregace) cbSD.SelectedIndex = -1;
            //vyvol udalost, ze se zmenil objekt
            vyvolejZmenaObjektu(sender);
        }

        /// <summary>
        /// Vrací kódy stavebních dílů.
        /// </summary>
        /// <returns>Kódy od ASPE Serveru</returns>
        public ArrayList vratKodyStavDilu()
        {
            // No variant gives null. A chosen part gives a one-item list with its k_vety, a chosen
            // object gives the parts under its r_strom node, and no object gives all parts of the
            // variant.
            if (varianta == null)
                return null;

            if (KodStavDilu < 0)
            {
                // vsechny stavebni dily
                if (KodObjektu < 0)
                {
                    // Starts from the variant's own r_strom node, so the whole variant is
                    // searched.
                    return varianta.VyberVratKodyDleTypu(varianta.KodRStrom, TYP_UZLU.StavebniDil);
                }
                else
                {
                    // nalezneme kod v r_strom
                    string sqlPridavek = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, KodObjektu);
                    DataSet dsR_RStrom = varianta.VratVlastnostiZTabulky("r_strom",
                        new string[] { "kod" }, sqlPridavek);

                    if (dsR_RStrom != null && dsR_RStrom.Tables.Count > 0 &&
                        dsR_RStrom.Tables[0].Rows.Count > 0 &&
                        dsR_RStrom.Tables[0].Rows[0]["kod"] is int)
                    {
                        // Null is returned further down when the object's r_strom row is missing
                        // or its kod is not an int.
                        return varianta.VyberVratKodyDleTypu((int)dsR_RStrom.Tables[0].Rows[0]["kod"], TYP_UZLU.StavebniDil);
                    }
                }
            }
            else
            {
                // jeden vybrany stavebni dil
                return new ArrayList(new object[] { KodStavDilu });
            }

            return null;
        }

        /// <summary>
        /// Vrací kódy položek rozpočtu.
        /// </summary>
        /// <returns>Kódy položek</returns>
        public ArrayList VratKodyPolozek()
        {
            // Same three-way choice as vratKodyStavDilu, but for budget items. When VolbaTypuCeny
            // is on, items are also filtered by the selected price type.
            if (varianta == null)
                return null;

            if (KodStavDilu < 0)
            {
                // vsechny nasledniky pro Rozpoctovou polozku

                if (KodObjektu < 0)
                {
                    //vsechny stavebni dily
                    ArrayList seznamPolozek = null;
                    // The cast to int below expects comboBoxTCeny to have been bound by
                    // NaplnCombaTypCeny, so that SelectedValue holds hodnota.
                    if (VolbaTypuCeny)
                    {
                        seznamPolozek = varianta.VyberVratKodyPR(varianta.KodRStrom, (int)comboBoxTCeny.SelectedValue);
                    }
                    else
                    {
                        seznamPolozek = varianta.VyberVratKodyDleTypu(varianta.KodRStrom, TYP_UZLU.PolozkaRozpoctu);
                    }
                    return seznamPolozek;
                }

                // nalezneme r_strom pro objekt
                string sqlPridavek = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, KodObjektu);
                DataSet dsR_RStrom = varianta.VratVlastnostiZTabulky("r_strom",
                    new string[] { "kod" }, sqlPridavek);
                // A missing r_strom row for the object ends in the null at the end of the method.
                if (dsR_RStrom != null && dsR_RStrom.Tables.Count > 0 &&
                    dsR_RStrom.Tables[0].Rows.Count > 0 &&
                    dsR_RStrom.Tables[0].Rows[0]["kod"] is int)
                {
                    ArrayList seznamPolozek = null;
                    if (VolbaTypuCeny)
                    {
                        seznamPolozek = varianta.VyberVratKodyPR(
                            (int)dsR_RStrom.Tables[0].Rows[0]["kod"], (int)comboBoxTCeny.SelectedValue);
                    }
                    else
                    {
                        seznamPolozek = varianta.VyberVratKodyDleTypu(
                            (int)dsR_RStrom.Tables[0].Rows[0]["kod"], TYP_UZLU.PolozkaRozpoctu);
                    }
                    return seznamPolozek;
                }
            }
            else
            {
                // vsechny nasledniky pro Stavebni dil
                // nalezneme r_strom pro stavebni dil
                string sqlPridavek = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.StavebniDil, KodStavDilu);
                DataSet dsR_RStrom = varianta.VratVlastnostiZTabulky("r_strom",
                    new string[] { "kod" }, sqlPridavek);
                if (dsR_RStrom != null && dsR_RStrom.Tables.Count > 0 &&
                    dsR_RStrom.Tables[0].Rows.Count > 0 &&
                    dsR_RStrom.Tables[0].Rows[0]["kod"] is int)
                {
                    ArrayList seznamPolozek = null;
                    if (VolbaTypuCeny)
                    {
                        seznamPolozek = varianta.VyberVratKodyPR(
                            (int)dsR_RStrom.Tables[0].Rows[0]["kod"], (int)comboBoxTCeny.SelectedValue);
                    }
                    else
                    {
                        seznamPolozek = varianta.VyberVratKodyDleTypu(
                            (int)dsR_RStrom.Tables[0].Rows[0]["kod"], TYP_UZLU.PolozkaRozpoctu);
                    }
                    return seznamPolozek;
                }
            }
            return null;
        }

        /// <summary>
        /// Pokud zaskrtnuto, tak se povolí combobox pro výběr.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Runs both when radioButton1 is checked and when it is cleared. Checking restores the
            // enabled state from vyberVar, vyberObj and the tree selection; clearing disables all
            // three combos.
            if (radioButton1.Checked)
            {
                cbVarianta.Enabled = vyberVar;
                cbObjekt.Enabled = vyberObj;
                
                // The part combo is enabled only for a real object, never for the root or when
                // nothing is selected; this goes through cbSD_EnabledChanged.
                cbSD.Enabled = cbObjekt.SelectedNode != null && !((int)cbObjekt.SelectedNode.Tag == -1);
                if (pouzivatVyssiAgregace) 
                { 
                    cbSD.Enabled = false; 
                    cbSD.SelectedIndex = -1; 
                }
                
                // OnCheck is raised only when radioButton1 becomes checked, not when it is
                // cleared.
                if (OnCheck != null)
                {
                    OnCheck();
                }
            }
            else
            {
                cbVarianta.Enabled = false;
                cbObjekt.Enabled = false;
                cbSD.Enabled = false;
            }

            // Both events below fire on every change of radioButton1, whichever way it goes.
            if (OnVybratNeboSeznam != null)
                OnVybratNeboSeznam(sender, new EventArgs());

            vyvolejZmenaObjektu(sender);
        }

        /// <summary>
        /// Event na změnu zaškrtnutí RadioButton1
        /// </summary>
        public event VybratNeboSeznamChg OnVybratNeboSeznam;

        /// <summary>
        /// VyberNeboSeznam
        /// </summary>
        public delegate void VybratNeboSeznamChg(object sender, System.EventArgs e);

        /// <summary>
        /// Event na změnu zaškrtnutí
        /// </summary>
        public event MyCheckVyberPolozky OnCheck;

        public delegate void MyCheckVyberPolozky();

        /// <summary>
        /// Raised after an object change, a part change and each radioButton1 change, sometimes
        /// several times for one user action.
        /// </summary>
        public event ZmenaObjektu zmenenObjekt;

        public delegate void ZmenaObjektu(object sender, System.EventArgs e);

        /// <summary>
        /// Raises zmenenObjekt with the given sender and new, empty EventArgs.
        /// </summary>
        private void vyvolejZmenaObjektu(object sender)
        {
            if (zmenenObjekt != null)
            {
                zmenenObjekt(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Nastaví controly podle toho zda je check: vybírat pouze varianty (true), nebo cela struktura (false)
        /// </summary>
        public void NastavCheckVyberVarianty(bool NN)
        {
            // True leaves only the variant combo active and clears the object and part selection.
            // False re-enables both and selects the root and the "all" item when they exist.
            this.VolbaJenVarianta = NN;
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
                // Still subject to cbSD_EnabledChanged, so higher aggregation or a false
                // stavebniDilyEnabled keeps the combo disabled.
                cbSD.Enabled = true;

                // nastaveni na ALL
                if (cbObjekt.Nodes.Count > 0)
                {
                    cbObjekt.SelectedNode = cbObjekt.Nodes[0];
                }
                if (cbSD.Items.Count > 0)
                {
                    cbSD.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// A part change is reported through the same event as an object change.
        /// </summary>
        private void cbSD_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.vyvolejZmenaObjektu(sender);
        }

        /// <summary>
        /// Z dodaneho typu uzlu a dodaneho seznamu vraci seznam pozadovanych polozek (PR)
        /// </summary>
        /// <param name="typ">Typ uzlu</param>
        /// <param name="kody">Kody (kde je typ prvek)</param>
        /// <returns>Seznam kodu polo</returns>
        public ArrayList VratSeznamPR(TYP_UZLU typ, ArrayList kody)
        {
            // Descends level by level through recursive calls: variant keys become all their
            // object keys, objects become their parts' k_vety, and parts become budget item codes.
            // PolozkaRozpoctu input is returned as is, and other types give null. Duplicate input
            // keys are processed again and appear twice.
            if (kody == null)
            {
                return null;
            }

            ArrayList seznam;
            switch (typ)
            {
                case TYP_UZLU.Varianta:
                    seznam = new ArrayList();
                    // nejdriv VSECHNY etapy
                    foreach (int kod in kody)
                    {
                        // vytvoreni AspeServeru
                        IVarianta variantaObsahuji = null;
                        // Each variant in the input is fetched separately only to list its
                        // objects; the deeper levels look everything up through the field
                        // varianta, which must be set.
                        if (!dataZArchivu)
                        {
                            variantaObsahuji = SdileneObjekty.ModulASPESpravce.VratVariantu(kod);
                        }
                        else
                        {
                            variantaObsahuji = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu(kod);
                        }
                        if (variantaObsahuji != null)
                        {
                            ArrayList tmp = variantaObsahuji.VratKodyVsechEtapVarianty();
                            if (tmp != null)
                            {
                                seznam.AddRange(tmp);
                            }
                        }
                    }
                    // a ted jim najit etapy
                    return VratSeznamPR(TYP_UZLU.Etapa, seznam);
                // Objects whose r_strom row is missing or lacks an int k_predch add nothing.
                case TYP_UZLU.Etapa:
                    seznam = new ArrayList();
                    foreach (int kod in kody)
                    {
                        // najedu na r_strom
                        string sqlPridavek = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, kod);
                        DataSet dsR_RStrom = varianta.VratVlastnostiZTabulky("r_strom",
                            new string[] { "kod", "k_predch" }, sqlPridavek);
                        if (dsR_RStrom != null && dsR_RStrom.Tables.Count > 0 &&
                            dsR_RStrom.Tables[0].Rows.Count > 0 &&
                            dsR_RStrom.Tables[0].Rows[0]["k_predch"] is int)
                        {
                            IEtapa etapaMa = varianta.VratEtapu(
                                (int)dsR_RStrom.Tables[0].Rows[0]["kod"],
                                (int)dsR_RStrom.Tables[0].Rows[0]["k_predch"]);
                            if (etapaMa != null)
                            {
                                DataSet ds = ((IRstrom)etapaMa).VratDSNasledniku(TYP_UZLU.StavebniDil);
                                if (ds != null && ds.Tables.Count > 0)
                                {
                                    foreach (DataRow dr in ds.Tables[0].Rows)
                                    {
                                        seznam.Add((int)dr["k_vety"]);
                                    }
                                }
                            }
                        }
                    }
                    // Passes the collected part keys on to the building part branch.
                    return VratSeznamPR(TYP_UZLU.StavebniDil, seznam);
                case TYP_UZLU.StavebniDil:
                    seznam = new ArrayList();
                    foreach (int kod in kody)
                    {
                        // najedu na r_strom
                        string sqlPridavek = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.StavebniDil, kod);
                        DataSet dsR_RStrom = varianta.VratVlastnostiZTabulky("r_strom",
                            new string[] { "kod", "k_predch" }, sqlPridavek);
                        if (dsR_RStrom != null && dsR_RStrom.Tables.Count > 0 &&
                            dsR_RStrom.Tables[0].Rows.Count > 0 &&
                            dsR_RStrom.Tables[0].Rows[0]["k_predch"] is int)
                        {
                            IStavebniDil sdMa = varianta.VratStavebniDil(
                                (int)dsR_RStrom.Tables[0].Rows[0]["kod"],
                                (int)dsR_RStrom.Tables[0].Rows[0]["k_predch"]);
                            if (sdMa != null)
                            {
                                int[] kodyK = sdMa.VratKodyPolozekRozpoctu();
                                if (kodyK != null)
                                {
                                    // The part's own item codes come first, then the successor
                                    // items of each of them, one level deep.
                                    seznam.AddRange(kodyK);
                                    // pridani nasledniku jednotlivych polozek rozpoctu
                                    foreach (int kodRP in kodyK)
                                    {
                                        // najedu na r_strom
                                        sqlPridavek = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.PolozkaRozpoctu, kodRP);
                                        DataSet dsR_RStrom2 = varianta.VratVlastnostiZTabulky("r_strom",
                                            new string[] { "kod", "k_predch" }, sqlPridavek);
                                        if (dsR_RStrom2 != null && dsR_RStrom2.Tables.Count > 0 &&
                                            dsR_RStrom2.Tables[0].Rows.Count > 0 &&
                                            dsR_RStrom2.Tables[0].Rows[0]["k_predch"] is int)
                                        {
                                            IPolozkaRozpoctu prMa = varianta.VratPolozkuRozpoctu(
                                                (int)dsR_RStrom2.Tables[0].Rows[0]["kod"],
                                                (int)dsR_RStrom2.Tables[0].Rows[0]["k_predch"]);
                                            if (prMa != null)
                                            {
                                                DataSet ds = ((IRstrom)prMa).VratDSNasledniku(TYP_UZLU.PolozkaRozpoctu);
                                                if (ds != null && ds.Tables.Count > 0)
                                                {
                                                    foreach (DataRow dr in ds.Tables[0].Rows)
                                                    {
                                                        // Successor rows with no k_vety are skipped.
                                                        if (dr["k_vety"] != DBNull.Value)
                                                        {
                                                            seznam.Add((int)dr["k_vety"]);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return seznam;
                case TYP_UZLU.PolozkaRozpoctu:
                    // Returns the same ArrayList instance that was passed in.
                    return kody;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Vrací kody pro objektu (k_vety). Pokud je vybrán nějaký objekt prohledá se tato cíl-větev (nehledá substromy, potomky). Pokud není vybrán, pak se zde vrací ALL.
        /// </summary>
        public ArrayList vratKodyObjektu()
        {
            // With no object selected, returns all objects under the variant's r_strom node;
            // otherwise only the selected key, without its child objects.
            if (varianta == null)
                return null;

            if (KodObjektu < 0)
            {
                return varianta.VyberVratKodyDleTypu(varianta.KodRStrom, TYP_UZLU.Etapa);
            }
            // A list of capacity 1 that holds only the selected object's key.
            return new ArrayList(1) { KodObjektu };
        }

        /// <summary>
        /// Vrací kody pro objektu (k_vety). Pokud je vybrán nějaký objekt prohledá se tato cíl-větev 
        /// a všechny objekty v jejím podstromě.
        /// </summary>
        public ArrayList vratKodyObjektuVcetnePodObj()
        {
            // Like vratKodyObjektu, but a selected object is widened to the objects found under
            // its r_strom node; a missing row gives null.
            if (varianta == null)
                return null;

            if (KodObjektu < 0)
            {
                return varianta.VyberVratKodyDleTypu(varianta.KodRStrom, TYP_UZLU.Etapa);
            }

            ArrayList seznam = null;
            // nalezneme kod v r_strom
            string sqlPridavek = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)TYP_UZLU.Etapa, KodObjektu);
            DataSet dsR_RStrom = 
                varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, sqlPridavek);

            if (dsR_RStrom != null && dsR_RStrom.Tables.Count > 0 &&
                dsR_RStrom.Tables[0].Rows.Count > 0 &&
                dsR_RStrom.Tables[0].Rows[0]["kod"] is int)
            {
                seznam = varianta.VyberVratKodyDleTypu(
                        (int)dsR_RStrom.Tables[0].Rows[0]["kod"], TYP_UZLU.Etapa);
            }
            return seznam;
        }

        /// <summary>
        /// With no variant selected it only disables and clears the object and part controls.
        /// Otherwise it rebuilds the tree, fetches the variant and applies the higher aggregation,
        /// variant-only and list-mode rules in that order, so the later rules win.
        /// </summary>
        private void cbVarianta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbVarianta.SelectedIndex < 0)
            {
                cbObjekt.Enabled = false;
                cbSD.Enabled = false;
                this.cbObjekt.SelectedNode = null;
                this.cbSD.SelectedIndex = -1;
                return;
            }

            // The new root gets a "*" placeholder, so the first expansion loads the variant's
            // top-level objects.
            this.cbObjekt.Nodes.Clear();
            cbObjekt.Enabled = vyberObj;
            // The root text is a fixed literal when _ZobrazVyberObjektu was called, and a resource
            // string otherwise.
            TreeNode tn = new TreeNode(ZobrazVyberObjektu ? "Výběr objektu" : StringResource.LoadString("strVsechnyObjekty"));
            tn.Tag = -1;
            tn.Nodes.Add("*");
            tn.ImageIndex = 0;
            this.cbObjekt.Nodes.Add(tn);
            cbObjekt.SelectedNode = tn;

            // Variant-only mode drops the selection that was just made and disables the tree.
            if (this.VolbaJenVarianta) { this.cbObjekt.SelectedNode = null; this.cbObjekt.Enabled = false; }

            // vytvoreni AspeServeru
            if (this.dataZArchivu == false)
            {
                // The row at the combo index gives the key of the variant to fetch.
                varianta = SdileneObjekty.ModulASPESpravce.VratVariantu((int)dtVarianty.Rows[this.cbVarianta.SelectedIndex]["kod"]);
            }
            else
            {
                varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu((int)dtVarianty.Rows[this.cbVarianta.SelectedIndex]["kod"]);
            }

            if (varianta != null)
            {
                object vlastnost = varianta.VratVlastnost("vyssi_agregace");

                bool vyssiAgregace = false;

                if (vlastnost == DBNull.Value)
                {
                    pouzivatVyssiAgregace = false;
                }
                else
                {
                    Boolean.TryParse(vlastnost.ToString(), out vyssiAgregace);
                    pouzivatVyssiAgregace = vyssiAgregace;
                }

                // nastaveni editace vyssiAgregace
                cbSD.Enabled = !pouzivatVyssiAgregace;
                // Without higher aggregation the "all" entry is selected.
                if (pouzivatVyssiAgregace) 
                    cbSD.SelectedIndex = -1; 
                else 
                    cbSD.SelectedIndex = 0;


            // Variant-only mode also clears and disables the part combo, after the higher
            // aggregation rule was applied.
            if (this.VolbaJenVarianta){ this.cbSD.SelectedIndex = -1; this.cbSD.Enabled = false; }
            }

            // kontrola pokud je chackovan RB 2
            if (radioButton2.Checked)
            {
                cbVarianta.Enabled = false;
                cbObjekt.Enabled = false;
                cbSD.Enabled = false;
            }
        }

        /// <summary>
        /// Rozbaluje dalsi uroven do stromu (nacita potomky...)
        /// </summary>
        private void cbObjekt_BeforeTreeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Loads children only when the node's sole child is the "*" placeholder, so a node is
            // queried once. The root queries the objects under the variant's r_strom node; other
            // nodes first look up their own r_strom kod.
            if (e.Node == null) return;

            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "*")
            {

                string sql = string.Empty;

                // vytvoreni AspeServeru
                if (this.dataZArchivu == false)
                {
                    // The variant is fetched again from the selected row, so a variant must be
                    // selected when a node is expanded.
                    varianta = SdileneObjekty.ModulASPESpravce.VratVariantu((int)dtVarianty.Rows[this.cbVarianta.SelectedIndex]["kod"]);
                }
                else
                {
                    varianta = SdileneObjekty.ModulASPESpravceArchiv.VratVariantu((int)dtVarianty.Rows[this.cbVarianta.SelectedIndex]["kod"]);
                }

                if ((int)e.Node.Tag == -1)
                {
                    sql = "select kod,znacka,nazev from dbo.uv_R_r_etapy_var where k_predch = " + varianta.KodRStrom.ToString();
                }
                else
                {
                    string sqlPridavek = string.Format("k_vety = {0} AND k_typ_uzlu = {1}", e.Node.Tag, (int)TYP_UZLU.Etapa);
                    DataSet ds = varianta.VratVlastnostiZTabulky("r_strom",
                       new string[] { "kod", "k_predch" }, sqlPridavek);

                    // When the node's r_strom row is not found, sql stays empty and the
                    // placeholder is kept.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        sql = "select kod,znacka,nazev from dbo.uv_R_r_etapy_var where k_predch = " + ds.Tables[0].Rows[0]["kod"].ToString();
                    }
                }
                if (sql != string.Empty)
                {
                    this.dsEtapy = varianta.ProvedPrikazVracejiciData(sql);
                    // The placeholder is removed only once a query has run; a node with no child
                    // objects ends up with no children.
                    e.Node.Nodes.Clear();
                    if (this.dsEtapy != null && dsEtapy.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsEtapy.Tables[0].Rows)
                        {
                            TreeNode tn = e.Node.Nodes.Add(string.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                            // Each new child gets its own placeholder, so every node looks
                            // expandable until it is opened.
                            tn.Nodes.Add("*");
                            tn.Tag = dr["kod"];
                            tn.ImageIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The root and null nodes are always allowed. With VyberJenPoslednichObjektu set, only
        /// objects without child objects may be selected.
        /// </summary>
        private void cbObjekt_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == null || (int)e.Node.Tag == -1)
                return;

            // With the flag off, any node may be selected.
            if (!this.VyberJenPoslednichObjektu) return; //any node is valid

            //vybrat lze jen bunky ktere jsou poslednimi  v uzlu
            if (e.Node.Nodes.Count > 0 && e.Node.Nodes[0].Text != "*")
            {
                //node obsahuje nejaky uzel, nemuze byt tedy poslednim, zrusme jej
                e.Cancel = true;
                return;
            }

            //obsahuje nebo neobsahuje it uzly

            else if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "*")
            {
                //obsahuje nedefinovany uzel, nalozme jej
                e.Node.Expand();

                // Any child left after Expand, the placeholder included, marks the node as not a
                // leaf. E.g. a node whose query returns no objects loses its placeholder and can
                // be selected.
                if (e.Node.Nodes.Count > 0)
                {
                    //uzel obsahuje podpolozky....nemuze byt poslednim
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Runs on every Enabled change, including those made here. Setting false inside the
        /// handler raises it once more, and that pass keeps false, so it does not loop.
        /// </summary>
        private void cbSD_EnabledChanged(object sender, EventArgs e)
        {
            // A false stavebniDilyEnabled vetoes any enabling that happens elsewhere.
            cbSD.Enabled = (cbSD.Enabled && this.stavebniDilyEnabled);

            if (this.pouzivatVyssiAgregace)
            {
                cbSD.Enabled = false;
                cbSD.SelectedIndex = -1;
            }

            // kontrola pokud je chackovan RB 2
            if (radioButton2.Checked)
            {
                cbVarianta.Enabled = false;
                cbObjekt.Enabled = false;
                cbSD.Enabled = false;
            }
        }

        /// <summary>
        /// Nastaveni/Test stavebni dilů pokud jsou enable/disable
        /// </summary>
        public bool StavebniDilyEnabled
        {
            // Sets the combo state and the flag together; with higher aggregation the flag is
            // forced back to false along with the combo.
            set
            {
                cbSD.Enabled = value;
                this.stavebniDilyEnabled = value;
                if (this.pouzivatVyssiAgregace)
                {
                    cbSD.Enabled = false;
                    cbSD.SelectedIndex = -1;
                    this.stavebniDilyEnabled = false;
                }
            }
        }

        /// <summary>
        /// Nastaveni/Test zda pouzivame jen posledni uzly.
        /// </summary>
        public bool VyberJenPoslednichObjektu
        {
            get
            {
                return vyberJenPoslednichObjektu;
            }
            set
            {
                vyberJenPoslednichObjektu = value;
            }
        }

        /// <summary>
        /// Flag, který nám oznamuje, že se bude provádět hromadná změna
        /// </summary>
        private bool _hromZmena;
        /// <summary>
        /// Hidden from the designer and its serialization; each set rebuilds the price-type list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool FceHromZmena
        {
            get
            {
                return this._hromZmena;
            }
            set
            {
                this._hromZmena = value;
                // Rebinding replaces the whole list, so the price-type selection starts over.
                NaplnCombaTypCeny();
            }
        }

        /// <summary>
        /// Flag, který nám oznamuje, zda se bude zobrazovat volba typu ceny
        /// </summary>
        private bool _VolbaTypuCeny = false;
        /// <summary>
        /// Hidden from the designer. Its value is checked by VratKodyPolozek to decide whether to
        /// filter by price type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool VolbaTypuCeny
        {
            get
            {
                return this._VolbaTypuCeny;
            }
            set
            {
                // Only a real change does anything. Both branches select index 0, so hiding the
                // combo also resets TypCenyVybrPolozek to its first entry.
                if (this._VolbaTypuCeny != value)
                {
                    this._VolbaTypuCeny = value;
                    if (this._VolbaTypuCeny)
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
        /// Naplní combo s typem ceny
        /// </summary>
        public void NaplnCombaTypCeny()
        {
            // Builds a three-row table; in both modes the first row is TypCeny.Vsechny, and the
            // other two come from TypCenyHromZm or TypCeny depending on _hromZmena.
            DataTable tbTypCeny = new DataTable();
            tbTypCeny.Columns.Add("hodnota", typeof(int));
            tbTypCeny.Columns.Add("popis", typeof(string));

            if (this._hromZmena)
            {
                DataRow dr = tbTypCeny.NewRow();
                dr["hodnota"] = (int)TypCeny.Vsechny;
                dr["popis"] = StringResource.LoadString("strVsechny");
                tbTypCeny.Rows.Add(dr);

                dr = tbTypCeny.NewRow();
                dr["hodnota"] = (int)TypCenyHromZm.Nekalkulovana;
                dr["popis"] = StringResource.LoadString("strPKVNaklad");
                tbTypCeny.Rows.Add(dr);

                dr = tbTypCeny.NewRow();
                dr["hodnota"] = (int)TypCenyHromZm.RozpisPKV;
                dr["popis"] = StringResource.LoadString("strRozpisPKV");
                tbTypCeny.Rows.Add(dr);
            }
            else
            {
                DataRow dr = tbTypCeny.NewRow();
                dr["hodnota"] = (int)TypCeny.Vsechny;
                dr["popis"] = StringResource.LoadString("strVsechny");
                tbTypCeny.Rows.Add(dr);

                dr = tbTypCeny.NewRow();
                dr["hodnota"] = (int)TypCeny.Nekalkulovana;
                dr["popis"] = StringResource.LoadString("strNekalkulovane");
                tbTypCeny.Rows.Add(dr);

                dr = tbTypCeny.NewRow();
                dr["hodnota"] = (int)TypCeny.Kalkulovana;
                dr["popis"] = StringResource.LoadString("strKalkulovane");
                tbTypCeny.Rows.Add(dr);
            }

            // DisplayMember and ValueMember are set before DataSource, so SelectedValue yields the
            // int hodnota that TypCenyVybrPolozek and VratKodyPolozek read.
            comboBoxTCeny.DisplayMember = "popis";
            comboBoxTCeny.ValueMember = "hodnota";
            comboBoxTCeny.DataSource = tbTypCeny;
        }

        /// <summary>
        /// Nastavuje zobrazení textu výběru objektu
        /// </summary>
        public void _ZobrazVyberObjektu()
        {
            // Takes effect the next time the root node is rebuilt on a variant change.
            ZobrazVyberObjektu = true;
        }

        /// <summary>
        /// Reset hodnot ve výběru objektu
        /// </summary>
        public void ResetVyberObjektu()
        {
            // Empties the variant list, so a variant must be loaded again before any
            // code-returning method is used.
            this.dtVarianty.Rows.Clear();

            kodVarianty = -1;
            // Both setters return at once for values of zero or below; the selection is cleared by
            // the lines that follow.
            this.KodObjektu = -1;
            this.KodStavDilu = -1;
            this.cbObjekt.SelectedNode = null;
            this.cbObjekt.Nodes.Clear();
            // Removes the "all" entry as well; it comes back the next time an object is selected.
            this.cbSD.Items.Clear();
        }
    }
}
