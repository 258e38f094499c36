/*
 * Lets the user pick potreby or agregace rows from another variant and hand them back to the
 * caller, chosen through a tree of units, contracts and variants shown in cmbStavba. The
 * constructor calls VratData, which loads the tree tables into dsStrom and the first grid data
 * into ds from the current variant or from the archive variant. NactiComboStavba and
 * NactiChildNodes then build the unit tree, and cmbStavba_BeforeTreeExpand fills in variant nodes
 * on first expansion. Picking a variant reloads ds into ucSkeletDoplneni11, and btnOK_Click stores
 * the selected rows in table_prevzit. The nacitamCombo flag must be set around every tree rebuild
 * so selection changes made during the build do not fetch data.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpad.Doplneni;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    public partial class frmDoplneni : AspeBaseForm
    {
        /// <summary>
        /// Tag object stored on every tree node: kod is a unit code for C_UTVAR, a variant code for
        /// R_VARIANTA and -1 for the ERR placeholder.
        /// </summary>
        private class Uzel
        {
            private Int32 kod;
            private AspeSdilene.Enums.TYP_UZLU typ_uzlu;

            public Uzel(Object kod, AspeSdilene.Enums.TYP_UZLU typ_uzlu)
            {
                // Unboxing needs the value to be a boxed Int32; a DataRow value of any other
                // numeric type throws InvalidCastException here.
                this.kod = (Int32)kod;
                this.typ_uzlu = typ_uzlu;
            }

            public Int32 Kod
            {
                get
                {
                    return kod;
                }
            }

            public TYP_UZLU Typ_uzlu
            {
                get
                {
                    return typ_uzlu;
                }
            }
        }


        /// <summary>
        /// Holds copies of the c_utvary, r_zakazky and ikony tables that the tree is built from.
        /// </summary>
        private DataSet dsStrom;
        
        /// <summary>
        /// Holds the potreby and agregace tables shown by ucSkeletDoplneni11; it is replaced on
        /// each variant change.
        /// </summary>
        private DataSet ds;
        
        private ImageList imageList;
        
        public object znacka;
        
        /// <summary>
        /// Type code used for the server queries; in archive mode VratData replaces it with the
        /// code looked up in the archive by znacka.
        /// </summary>
        private object k_typ_pkv;
        
        /// <summary>
        /// Znacka of the type, needed to resolve the type code inside the archive.
        /// </summary>
        private object k_typ_pkv_znacka;
        
        /// <summary>
        /// Code passed to the constructor, kept so that toggling the archive checkbox can always
        /// start again from it.
        /// </summary>
        private object k_typ_pkv_puvodni;
        
        private DataTable table_prevzit;
        
        /// <summary>
        /// Code of the unit whose variants are loaded eagerly and which holds the preselected
        /// current variant.
        /// </summary>
        private object k_provadi;
        
        /// <summary>
        /// True while the tree is being rebuilt, which makes cmbStavba_SelectedIndexChanged return
        /// at once.
        /// </summary>
        private bool nacitamCombo;
        
        /// <summary>
        /// First variant of the archive module; set only when the archive connection was obtained,
        /// and used instead of the current variant while chbArchiv is checked.
        /// </summary>
        private IVarianta varArchiv;

        public DataTable Table_prevzit
        {
            get { return table_prevzit; }
        }

        public bool ZArchivu
        {
            get { return chbArchiv.Checked; }
        }

        public IVarianta VarinataArchiv
        {
            get { return varArchiv; }
        }

        //Filtr aggregaci:
        String[] filtrAgr = new String[7];
        /// <summary>
        /// Index 0 to 6 of both arrays maps to znacka, nazev, MJ, unit price, supplier, JHm1 and
        /// JHm2; frm is created once and reused every time the filter checkbox is ticked.
        /// </summary>
        int[] trideniAgr = new int[7];
        frmFiltrAgr frm = new frmFiltrAgr();

        /// <summary>
        /// Grid controls get their images and callbacks before any data is loaded, then the archive
        /// connection is set up, then the tree is built; the grids are filled later in
        /// frmDoplneni_Load.
        /// </summary>
        public frmDoplneni(object k_typ_pkv, object znacka,
            ImageList imageList, ArrayList imageIndexes)
            : base()
        {
            InitializeComponent();
            this.k_typ_pkv = k_typ_pkv;
            this.k_typ_pkv_puvodni = k_typ_pkv;
            this.k_typ_pkv_znacka = znacka;
            this.ucSkeletDoplneni11.ImageList = imageList;
            this.ucSkeletDoplneni11.ImageIndexes = imageIndexes;
            this.ucSkeletDoplneni11.ImageAgregace = imageList1.Images[0];
            this.ucSkeletDoplneni11.Hlavni = this;
            this.ucSkeletDoplneni11.onChange += new ucSkeletDoplneni1.ZalozkaArg(onZalozkaChangeCallBack);
            // The agregace filter stays hidden until ucSkeletDoplneni11 reports through
            // onZalozkaChangeCallBack that it may be shown.
            chbFiltrAgr.Visible = false;
            lFiltrAgregaci.Visible = false;
            lFiltrAgregaci.Text = StringResource.GetString("strLFiltrAgregDoplneni");

            // The archive checkbox is offered only when the global parameter archiv_db is set; the
            // archive server connection is shared through SdileneObjekty and is opened just once
            // until Vycisti releases it.
            if (SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["archiv_db"] != System.DBNull.Value)
            {
                chbArchiv.Visible = true;
                try
                {
                    if (SdileneObjekty.ModulASPESpravceArchiv == null)
                    {
                        SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                    }
                }
                catch (AspeSdilene.AspeException)
                {
                    // On any failure to reach the archive the checkbox is hidden, so archive mode
                    // cannot be entered.
                    chbArchiv.Visible = false;
                }
                catch (Exception)
                {
                    chbArchiv.Visible = false;
                }


                if (SdileneObjekty.ModulASPESpravceArchiv != null)
                {
                    AspeServer.Interface.ImodulAspe modulAspeArch = SdileneObjekty.ModulASPESpravceArchiv.VratModulAspe();
                    varArchiv = modulAspeArch.OtevriPrvniVarianatu();
                }
            }
            else
            {
                chbArchiv.Visible = false;
            }
            // Setting nacitamCombo while building keeps the preselection done in NactiChildNodes
            // from triggering a second server fetch.
            VratData(k_typ_pkv, k_typ_pkv_znacka);
            nacitamCombo = true;
            NactiComboStavba();
            nacitamCombo = false;
            // In archive mode nothing is preselected during the build, so the first variant found
            // in the tree is chosen instead.
            if (this.chbArchiv.Checked)
            {
                this.cmbStavba.SelectedNode = null;
                this.ucSkeletDoplneni11.VyprazdniTabulky();
                this.SelectFirstVar(cmbStavba.Nodes);
            }

            // Starts empty so the caller gets rows only after a successful OK.
            table_prevzit = null;
        }

        /// <summary>
        /// The parameter k_typ_pkv hides the field of the same name; the field receives either it
        /// or the archive code. Tables are copied because a DataTable can belong to only one
        /// DataSet, and adding the originals would throw.
        /// </summary>
        private void VratData(object k_typ_pkv, object znacka)
        {
            this.Cursor = Cursors.WaitCursor;

            AspeServer.Interface.IVarianta varTmp = AktualniV.Varianta.IVar;

            if ((chbArchiv.Checked) && (varArchiv != null))
            {
                varTmp = varArchiv;
                
                // Null, DBNull or an empty znacka gives -1 as the type code in the archive;
                // otherwise the code is looked up by the trimmed znacka.
                if ((znacka == null) || (znacka == System.DBNull.Value) || (znacka.ToString() == ""))
                {
                    this.k_typ_pkv = -1;
                }
                else
                {
                    this.k_typ_pkv = varTmp.VratKodCKvTypDleZnacky(znacka.ToString().Trim());
                }

            }
            else
            {
                this.k_typ_pkv = k_typ_pkv;
            }

            DataSet tmpStrom = varTmp.VratData_DoplneniRozpadu_strom(this.k_typ_pkv);
            dsStrom = new DataSet();
            dsStrom.Tables.Add(tmpStrom.Tables["c_utvary"].Copy());
            dsStrom.Tables.Add(tmpStrom.Tables["r_zakazky"].Copy());
            dsStrom.Tables.Add(tmpStrom.Tables["ikony"].Copy());

            ds = new DataSet();
            ds.Tables.Add(tmpStrom.Tables["potreby"].Copy());
            ds.Tables.Add(tmpStrom.Tables["agregace"].Copy());
            // The sixth returned table holds a single value, the unit code that NactiChildNodes
            // expands and searches for the current variant.
            k_provadi = tmpStrom.Tables[5].Rows[0][0];

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds an image list from the distinct k_ikona values of the KV types; an icon that
        /// throws or comes back null is skipped.
        /// </summary>
        private void NaplnImageListZDb()
        {
            ImodulCiselnik modulCiselnikArchTypy =
                SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
            ArrayList indexes = null;
            ImageList imageList = new ImageList();

            indexes = modulCiselnikArchTypy.VratPoleDistinctHodnot("k_ikona");

            // Only keys whose image was added are passed on, so they stay aligned with the list.
            ArrayList pridaneIkony = new ArrayList();
            int i = 0;
            foreach (object item_i in indexes)
            {
                i = (int)item_i;
                try
                {
                    Bitmap bitmapa = (Bitmap)(Image)SdileneObjekty.VratImage(i);

                    if (bitmapa != null)
                    {
                        imageList.Images.Add(bitmapa);
                        pridaneIkony.Add(item_i);
                    }                 
                }
                catch
                { 
                }
            }


            // The code-list module is released before the images are handed to the grid control.
            SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();

            this.ucSkeletDoplneni11.ImageIndexes = pridaneIkony;
            this.ucSkeletDoplneni11.ImageList = imageList;
        }

        /// <summary>
        /// Image positions follow the row order of ikony; NactiChildNodes takes positions from the
        /// indx column, and variant nodes use the last image.
        /// </summary>
        private void VytvorImageList()
        {
            imageList = new ImageList();
            foreach (DataRow dr in dsStrom.Tables["ikony"].Rows)
            {
                imageList.Images.Add
                    (SdileneObjekty.VytvorImage(dr["bitmapa"] as byte[]));
            }
            cmbStavba.TreeView.ImageList = imageList;
        }

        private void NactiComboStavba()
        {
            VytvorImageList();
            // Root units are rows with no k_predch, sorted by znacka; they always use image 0 and
            // are expanded right after their subtree is built.
            foreach (DataRow drStavba in dsStrom.Tables["c_utvary"].Select("k_predch is null", "znacka"))
            {
                TreeNode tnStavba = new TreeNode(
                    String.Format("{0} - {1}",
                        drStavba["znacka"].ToString().Trim(),
                        drStavba["nazev"].ToString().Trim()), 0, 0
                );
                tnStavba.Tag = new Uzel(drStavba["kod"], AspeSdilene.Enums.TYP_UZLU.C_UTVAR);
                cmbStavba.Nodes.Add(tnStavba);
                NactiChildNodes("c_utvary", tnStavba);
                tnStavba.Expand();

            }
        }

        /// <summary>
        /// Depth-first search for the first variant: each node is expanded through the lazy-load
        /// handler, and if its first child is a variant that child is selected. Example: root A has
        /// child unit B whose placeholder expands into variants V1 and V2, so V1 is selected and
        /// the search stops at every level.
        /// </summary>
        private void SelectFirstVar(TreeNodeCollection nod)
        {
            
            foreach (TreeNode uzel in nod)
            {
                cmbStavba_BeforeTreeExpand(null, new TreeViewCancelEventArgs(uzel, false, TreeViewAction.Expand));
                uzel.Expand();
                if (uzel.Nodes.Count > 0)
                {
                    if ((uzel.Nodes[0].Tag as Uzel).Typ_uzlu == TYP_UZLU.R_VARIANTA)
                    {
                        this.cmbStavba.SelectedNode = uzel.Nodes[0];
                        return;
                    }
                    else
                    {
                        SelectFirstVar(uzel.Nodes);
                    }

                }
                if (cmbStavba.SelectedNode != null)
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Adds the child units of parent recursively. A unit with no child units gets a single ERR
        /// placeholder, so the tree shows it as expandable and cmbStavba_BeforeTreeExpand can later
        /// replace the placeholder with variants.
        /// </summary>
        private void NactiChildNodes(String tab, TreeNode parent)
        {
            if (tab == "c_utvary")
            {
                DataRow[] pole = dsStrom.Tables[tab].Select(
                    String.Format("k_predch = {0}",
                        (parent.Tag as Uzel).Kod), "znacka");

                if (pole.Length != 0)
                {
                    foreach (DataRow drUtvar in pole)
                    {
                        // Rows.Find looks up the ikony row by its primary key using the unit's
                        // k_ikona; the indx column of that row gives the image position.
                        int imageIndex = Convert.ToInt32(
                            dsStrom.Tables["ikony"].Rows.Find(drUtvar["k_ikona"])["indx"]);
                        TreeNode tnUtvar = new TreeNode(
                            String.Format("{0} - {1}",
                                drUtvar["znacka"].ToString().Trim(),
                                drUtvar["nazev"].ToString().Trim()), imageIndex, imageIndex);
                        tnUtvar.Tag = new Uzel(drUtvar["kod"], TYP_UZLU.C_UTVAR);
                        parent.Nodes.Add(tnUtvar);
                        NactiChildNodes(tab, tnUtvar);
                        
                        // Outside archive mode the k_provadi unit gets its variants at once, so
                        // the current variant can be preselected.
                        if ((chbArchiv.Checked != true) && (drUtvar["kod"].Equals(k_provadi)))
                        {
                            tnUtvar.Expand();
                            // When the unit has no child units, index 0 is the placeholder added
                            // by the recursive call just above.
                            tnUtvar.Nodes.RemoveAt(0);
                            DataRow[] pole2 = dsStrom.Tables["r_zakazky"].Select(
                                String.Format("k_provadi = {0}",
                                    (tnUtvar.Tag as Uzel).Kod), "znacka_zak");
                            imageIndex = cmbStavba.TreeView.ImageList.Images.Count - 1;
                            foreach (DataRow drZak in pole2)
                            {
                                TreeNode tnZak = new TreeNode(
                                    String.Format("[{0} - {1}] {2} - {3}",
                                        drZak["znacka_zak"].ToString().Trim(),
                                        drZak["nazev_zak"].ToString().Trim(),
                                        drZak["znacka_var"].ToString().Trim(),
                                        drZak["nazev_var"].ToString().Trim()),
                                    imageIndex, imageIndex);
                                tnZak.Tag = new Uzel(drZak["k_varianta"], TYP_UZLU.R_VARIANTA);
                                tnUtvar.Nodes.Add(tnZak);
                                // Preselects the variant the user currently works in, so the grids
                                // start with that variant's data.
                                if (drZak["k_varianta"].Equals(AktualniV.Varianta.KodVety))
                                {
                                    cmbStavba.SelectedNode = tnZak;
                                }
                            }
                        }
                    }
                }
                else
                {
                    TreeNode tnFiktivni = new TreeNode("", 0, 0);
                    tnFiktivni.Tag = new Uzel(-1, TYP_UZLU.ERR);
                    parent.Nodes.Add(tnFiktivni);
                }
            }
        }

        /// <summary>
        /// Fills the grids with the ds loaded in the constructor; tables must be created before
        /// they are filled.
        /// </summary>
        private void frmDoplneni_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.ucSkeletDoplneni11.VytvorTabulky();
            this.ucSkeletDoplneni11.NaplnTabulky(ds);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Unit nodes cannot be selected, so a selection always lands on a variant node.
        /// </summary>
        private void cmbStavba_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if ((e.Node.Tag as Uzel).Typ_uzlu == TYP_UZLU.C_UTVAR)
            {
                e.Cancel = true;
            }
        }

        private void cmbStavba_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (nacitamCombo) return;
            this.Cursor = Cursors.WaitCursor;
            
            AspeServer.Interface.IVarianta varTmp = AktualniV.Varianta.IVar;
            
            if ((chbArchiv.Checked) && (varArchiv != null))
            {
                varTmp = varArchiv;
            }
            
            // The selected node's kod is a variant code, because unit nodes are blocked in
            // cmbStavba_BeforeSelect; the grid tables are emptied before the new data is loaded.
            ds = varTmp.VratData_DoplneniRozpadu(
                ((Uzel)cmbStavba.SelectedNode.Tag).Kod, k_typ_pkv);
            this.ucSkeletDoplneni11.VyprazdniTabulky();
            this.ucSkeletDoplneni11.NaplnTabulky(ds);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Lazy loading happens only while the first child is the ERR placeholder; after it is
        /// replaced, later expansions find no placeholder and add nothing twice. A unit with no
        /// contracts ends up with no children.
        /// </summary>
        private void cmbStavba_BeforeTreeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode tnUtvar = e.Node;
            if (tnUtvar.Nodes.Count > 0
                && (tnUtvar.Nodes[0].Tag as Uzel).Typ_uzlu == TYP_UZLU.ERR)
            {
                tnUtvar.Nodes.RemoveAt(0);
                DataRow[] pole = dsStrom.Tables["r_zakazky"].Select(
                    String.Format("k_provadi = {0}",
                        (tnUtvar.Tag as Uzel).Kod), "znacka_zak");
                int imageIndex = cmbStavba.TreeView.ImageList.Images.Count - 1;
                foreach (DataRow drZak in pole)
                {
                    TreeNode tnZak = new TreeNode(
                        String.Format("[{0} - {1}] {2} - {3}",
                            drZak["znacka_zak"].ToString().Trim(),
                            drZak["nazev_zak"].ToString().Trim(),
                            drZak["znacka_var"].ToString().Trim(),
                            drZak["nazev_var"].ToString().Trim()),
                        imageIndex, imageIndex);
                    tnZak.Tag = new Uzel(drZak["k_varianta"], TYP_UZLU.R_VARIANTA);
                    tnUtvar.Nodes.Add(tnZak);
                }
            }
        }

        /// <summary>
        /// Metoda provádí funkci tlačkítka OK 
        /// </summary>
        /// <param name="sender">Odesílatel události</param>
        /// <param name="e">Informace o události</param>
        /// <remarks>
        /// 1. zjistí, zda byly označeny potřeby/agregace 2. pokud ano uloží převzaté 
        /// položky do tabulky table_prevzit a vrátí výsledek OK. pokud ne dá upozornění 
        /// </remarks>
        public void btnOK_Click(object sender, EventArgs e)
        {
            DataTable dtPrivzatPol;
            // A null result means no row was marked; the dialog then stays open with a message.
            dtPrivzatPol = this.ucSkeletDoplneni11.Prevzit();
            if (dtPrivzatPol == null)
            {
                MessageBox.Show(StringResource.GetString("strNoRowSel"));
                return;
            }
            table_prevzit = dtPrivzatPol;



            // Setting DialogResult closes the modal form with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The grid configuration is saved on every close, including Storno.
        /// </summary>
        private void frmDoplneni_FormClosing(object sender, FormClosingEventArgs e)
        {
            ucSkeletDoplneni11.UlozKonfiguraci();
        }

        /// <summary>
        /// Drops the archive variant and the shared archive connection; a later frmDoplneni sees
        /// ModulASPESpravceArchiv as null and reconnects.
        /// </summary>
        public void Vycisti()
        {
            varArchiv = null;
            SdileneObjekty.AspeServer.UkonciAspeServerSpravceArchiv();
            SdileneObjekty.ModulASPESpravceArchiv = null;
        }

        /// <summary>
        /// Ticking opens the filter dialog and passes its texts and sort settings to the agregace
        /// grid; Cancel or an all-empty, all-zero result unticks the box again. Unticking runs this
        /// handler once more, which clears both arrays and reloads the grid unfiltered.
        /// </summary>
        private void chbFiltrAgr_CheckedChanged(object sender, EventArgs e)
        {
            if (chbFiltrAgr.Checked)
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //Mam z formulare vyfiltrovat kritéria z textBoxů:
                    filtrAgr[0] = frm.tbZnacka.Text;
                    filtrAgr[1] = frm.tbNazev.Text;
                    filtrAgr[2] = frm.tbMJ.Text;
                    filtrAgr[3] = frm.tbJednCena.Text;
                    filtrAgr[4] = frm.tbDodavatel.Text;
                    filtrAgr[5] = frm.tbJHm1.Text;
                    filtrAgr[6] = frm.tbJHm2.Text;

                    trideniAgr[0] = frm.trideniZnacka;
                    trideniAgr[1] = frm.trideniNazev;
                    trideniAgr[2] = frm.trideniMJ;
                    trideniAgr[3] = frm.trideniJC;
                    trideniAgr[4] = frm.trideniDodavatel;
                    trideniAgr[5] = frm.trideniJHm1;
                    trideniAgr[6] = frm.trideniJHm2;


                    //A ted je všechno přenačteno v ucSkeletDoplneni (panel Agregace):
                    this.ucSkeletDoplneni11.prenactiDataGrid2(filtrAgr,trideniAgr);

                    //Kontrola, zda je z vyfiltrovano neco:
                    if ((filtrAgr[0] == "") && (filtrAgr[1] == "") && (filtrAgr[2] == "")
                        && filtrAgr[3] == "" && filtrAgr[4] == "" && filtrAgr[5] == "" && filtrAgr[6] == ""
                         && trideniAgr[0] == 0 && trideniAgr[1] == 0 && trideniAgr[2] == 0 && trideniAgr[3] == 0
                        && trideniAgr[4] == 0 && trideniAgr[5] == 0 && trideniAgr[6] == 0)
                    {
                        chbFiltrAgr.Checked = false;
                        return;
                    }

                }
                else
                {//Uzivatel klikl na cancel:
                    chbFiltrAgr.Checked = false;
                    return;
                }
            }
            else
            {
                // Chained assignments reset all seven filter texts to empty and all seven sort
                // values to zero.
                filtrAgr[0] = filtrAgr[1] = filtrAgr[2] = filtrAgr[3] = filtrAgr[4] = filtrAgr[5] = filtrAgr[6] = "";
                trideniAgr[0] = trideniAgr[1] = trideniAgr[2] = trideniAgr[3] = trideniAgr[4] = trideniAgr[5] = trideniAgr[6] = 0;
                this.ucSkeletDoplneni11.prenactiDataGrid2(filtrAgr, trideniAgr);
            }
        }

        /// <summary>
        /// Called by ucSkeletDoplneni11 when its tab changes; povolit decides whether the agregace
        /// filter controls are shown.
        /// </summary>
        private void onZalozkaChangeCallBack(bool povolit)
        {
            chbFiltrAgr.Visible = povolit;
            lFiltrAgregaci.Visible = povolit;
        }

        /// <summary>
        /// Rebuilds the tree from the original type code, since archive mode overwrites k_typ_pkv.
        /// Outside archive mode the preselected current variant is loaded explicitly, because
        /// nacitamCombo suppressed the fetch during the build.
        /// </summary>
        private void chbArchiv_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbStavba.Nodes.Clear();
            VratData(k_typ_pkv_puvodni, k_typ_pkv_znacka);
            nacitamCombo = true;
            NactiComboStavba();
            nacitamCombo = false;
            if (this.chbArchiv.Checked)
            {
                this.cmbStavba.SelectedNode = null;
                this.ucSkeletDoplneni11.VyprazdniTabulky();
                this.SelectFirstVar(cmbStavba.Nodes);
            }
            else
            {
                if (this.cmbStavba.SelectedNode != null)
                {
                    this.cmbStavba_SelectedIndexChanged(null, EventArgs.Empty);
                }
                else
                {
                    this.ucSkeletDoplneni11.VyprazdniTabulky();
                }
            }

            // Any rows picked before the switch are dropped, since they came from the other
            // source.
            table_prevzit = null;
        }
    }
}
