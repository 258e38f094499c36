/*
 * Builds and reloads the drawdown tree for the current variant, attaches the synchronized list
 * control to it, builds a context menu for each node type, and maps the selected node to a server
 * element. NactiStrom opens the variant through the module from ModulASPESpravce and stores it in
 * _var. It then seeds the root node and the variant cache row, and re-expands the nodes saved in
 * ViditelneUzly. GenerujContextMenu reads the node's NODEDATA tag, the write right in
 * GlobalObj.PravoZapisu and role checks done through ISecurity, and wires each command to a
 * handler below. The handlers, SmazatAktUzel and the VratAktualni methods all act on
 * treeView1.SelectedNode, which GenerujContextMenu sets to the clicked node before any command can
 * be clicked. State shared between the methods includes _var, _ImodulAspe, tnSelect and
 * KodZPNadSD.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using Crownwood.Magic.Menus;

using AspeServer.Interface;
using AspeClient.modulRealizace.Controls.ZjistovaciProtokoly;
using AspeClient.modulRealizace.Properties;
using AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani;
using AspeClient.modulAspe.Komponenty;
using AspeClient.Tools;

namespace AspeClient.modulRealizace.Controls
{
    /// <summary>
    /// Implements the strom cerpani usercontrol
    /// </summary>
    public partial class StromCerpani : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Metoda vytvori a vlozi synchro seznam do stromu
        /// </summary>
        public void VlozSynchroGrid()
        {
            // The list control is created and its event handlers attached only on the first call;
            // later calls reuse it and only refresh its settings and parent.
            if (ucSynchroSeznam == null)
            {
                ucSynchroSeznam = new SynchroSeznamProStromCerpani();
                // The list gets a back-reference to this control before its grid is built.
                ucSynchroSeznam.hlavni = this;
                ucSynchroSeznam.VytvorGridD();


                // These four delegates send double-click, collapse, expand and up/down key events
                // from the list back to this control's handlers.
                ucSynchroSeznam.MyDoubleClick += new modulRealizace.Controls.SynchroSeznam_proStromCerpani.SynchroSeznamProStromCerpani.RozklikniNode(DoubleClick);
                ucSynchroSeznam.MyCollapse += new modulRealizace.Controls.SynchroSeznam_proStromCerpani.SynchroSeznamProStromCerpani.CollapseNode(ucSynchroSeznam_MyCollapse);
                ucSynchroSeznam.MyExpand += new modulRealizace.Controls.SynchroSeznam_proStromCerpani.SynchroSeznamProStromCerpani.ExpandNode(ucSynchroSeznam_MyExpand);
                ucSynchroSeznam.MySmer += new modulRealizace.Controls.SynchroSeznam_proStromCerpani.SynchroSeznamProStromCerpani.NahoruDolu(KeyUpDown);
            }
            // Reads cerp_zapocitatelne from the variant, with NULL mapped to 0 so
            // Convert.ToBoolean yields false; _var must already be open, which NactiStrom does.
            ucSynchroSeznam.Zpusobilost = Convert.ToBoolean(this._var.VratVlastnost("isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne"));
            ucSynchroSeznam.RozlisovatStornoZP = this.RozlisovatStornoZP;
            ucSynchroSeznam.PovolitPrecerpaniFakt = this.PovolitPrecerpaniFakt;
            ucSynchroSeznam.PovolitPrecerpaniProv = this.PovolitPrecerpaniProv;
            ucSynchroSeznam.Dock = DockStyle.Fill;
            _hlavni.tabPageSynchroSeznamGrid.Controls.Add(ucSynchroSeznam);

            // Unlike the subscriptions in the creation block, these two are made on every call of
            // this method.
            ucSynchroSeznam.MyZmenaNode += new SynchroSeznamProStromCerpani.ZmenFormatNode(MyZmena);
            ucSynchroSeznam.MyZmenaNode2 += new SynchroSeznamProStromCerpani.ZmenFormatNode2(MyZmena2);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="kody"></param>
        /// <param name="tn"></param>
        /// <returns></returns>
        private Boolean RefreshPodleKoduObjektu(System.Collections.ArrayList kody, TreeNode tn)
        {
            // Walks the subtree depth-first and, for each ETAPA node whose kod is in kody, removes
            // that code and reloads the node's children. A matching stage is not searched further
            // down. STAVEBNI_DIL and POLOZKA_ROZPOCTU nodes, nodes without a NODEDATA tag (such as
            // the untagged dummy child) and an empty kody all return false. A false from a child
            // stops the loop over its remaining siblings. Example: kody {5,7}, and a root with
            // stage children 5 and 7: both codes are removed and the method returns true. If a
            // building-part child sits between them, its false breaks the loop and stage 7 is
            // skipped.
            if (tn != null &&
                tn.Tag != null &&
                tn.Tag is NODEDATA)
            {
                NODEDATA Nd = (NODEDATA)tn.Tag;
                if (Nd.TypDatUzlu == (AspeSdilene.Enums.TYP_UZLU.ETAPA) &&
                    kody.Contains(Nd.kod))
                {
                    // Removing the code means each code is handled once, and lets the Count check
                    // end the walk early once all codes are found.
                    kody.Remove(Nd.kod);
                    if (Nd.boolNacteno)
                    {
                        // A stage is reloaded only if its children were already loaded;
                        // collapsing, clearing boolNacteno and expanding again makes the next
                        // expand see the node as not loaded.
                        tn.Collapse();
                        Nd.boolNacteno = false;
                        tn.Expand();
                    }
                }
                else
                {
                    if (Nd.TypDatUzlu == (AspeSdilene.Enums.TYP_UZLU.STAVEBNI_DIL) ||
                        Nd.TypDatUzlu == (AspeSdilene.Enums.TYP_UZLU.POLOZKA_ROZPOCTU))
                    {
                        return false;
                    }

                    foreach (TreeNode t in tn.Nodes)
                    {
                        if (kody.Count > 0)
                        {
                            if (RefreshPodleKoduObjektu(kody, t) == false)
                                break;
                        }
                        else
                            return false;
                    }
                }
            }
            else
                return false;

            return true;
        }
        /// <summary>
        /// Metoda nacist strom
        /// </summary>
        public void NactiStrom()
        {

            // With no main form set, nothing is loaded.
            if (_hlavni != null)
            {

                // Whether the tree is shown without building parts depends on whether higher
                // aggregation is allowed for the open variant.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(_hlavni.varianta.KodVety))
                    ZobrazeniBezSD = true;
                else
                    ZobrazeniBezSD = false;


                // If the same variant is already loaded and no import has been flagged, the
                // existing tree is kept. Example: a second call for variant 12 does nothing, but
                // after bylProvedenImport is set to true it reloads. The flag is false again after
                // either branch.
                if (_LastEditVar != null &&
                    _LastEditVar.KodVety == _hlavni.kodVarianty &&
                    bylProvedenImport == false)
                {
                    bylProvedenImport = false;
                }
                else
                {
                    bylProvedenImport = false;

                    VycistitData();

                    // The module reference is kept in _ImodulAspe, which later serves icon lookups
                    // and the opening of protocols.
                    _ImodulAspe = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulAspe();
                    AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulAspe();

                    _var = _ImodulAspe.OtevriVariantu(_hlavni.kodVarianty);
                    // kodVarianty is joined into the SQL text. Row 0 must exist, and columns 0 and
                    // 1 are read by position as cerpani_dodatku and cerp_zapocitatelne, with NULL
                    // turned into 0.
                    DataSet dsp = _var.ProvedPrikazVracejiciData("select isnull(z.cerpani_dodatku,0), isnull(v.cerp_zapocitatelne,0), v.znacka, v.nazev, isnull(typ_sdruzeni,0) as typ_sdruzeni from r_zakazky z " +
                                                            " inner join r_zakazky_var v on z.kod = v.k_zakazka where v.kod=" + _hlavni.kodVarianty);
                    this.typ_cerpani_dod = Convert.ToBoolean(dsp.Tables[0].Rows[0][0]);
                    this.Cerpani_Zapocitatelne = Convert.ToBoolean(dsp.Tables[0].Rows[0][1]);
                    _LastEditVar = _var;
                    // The contract comes from the variant's Parent; KodZakazky and TypSdruzeni are
                    // read from it, not from the dataset above.
                    _zak = (IZakazka)_var.Parent;
                    KodZakazky = Convert.ToInt32(this._zak.VratVlastnost("kod"));
                    TypSdruzeni = Convert.ToInt32(this._zak.VratVlastnost("isnull(typ_sdruzeni,0) as typ_sdruzeni"));
                    VytvorImageList();

                    // BeginUpdate and EndUpdate suppress redrawing while the tree is cleared and
                    // the root is rebuilt.
                    treeView1.BeginUpdate();

                    treeView1.Nodes.Clear();

                    NODEDATA Nd = new NODEDATA(AspeSdilene.Enums.TYP_UZLU.VARIANTA, _var.KodVety);
                    Nd.KodRStrom = _var.KodRStrom;
                    Nd.KodRStromPredchudce = _var.KodPredchudceRStrom;

                    TreeNode tn = new TreeNode(_var.VratPopisDoStromu());
                    tn.Tag = Nd;
                    tn.NodeFont = _BoldFont;
                    treeView1.Nodes.Add(tn);

                    //dummy node aby byl ke stromu zobrazen zobaceci symbol
                    TreeNode tnDummy = new TreeNode();
                    tn.Nodes.Add(tnDummy);


                    // The variant cache is cleared so it holds only this variant's row, with its
                    // name and mark taken from the query and all amounts set to zero.
                    dtCacheVarianta.Clear();
                    DataRow drV = dtCacheVarianta.NewRow();
                    drV["kod"] = _var.KodVety;
                    drV["znacka"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dsp.Tables[0].Rows[0]["znacka"]);
                    drV["nazev"] = modulAspe.GlobalObj.VratJakoTextIDBnull(dsp.Tables[0].Rows[0]["nazev"]);
                    drV["cena_fakturovano_obdobi"] = Decimal.Zero;
                    drV["cena_provedeno_celkem"] = Decimal.Zero;
                    drV["oc"] = Decimal.Zero;
                    dtCacheVarianta.Rows.Add(drV);

                    PriradIkonu(tn, AspeSdilene.Enums.TYP_UZLU.VARIANTA);

                    treeView1.EndUpdate();
                    // The root is expanded after EndUpdate so its first level exists before the
                    // saved nodes are matched below.
                    tn.Expand();

                    // Restores the earlier view. i is the position of each saved node in
                    // ViditelneUzly. A node is matched first by kod and type, then by row position
                    // through NajitUzelPodleRadku, and it is expanded if the saved node was.
                    // Example: if the third saved node (i = 2) no longer exists by code, the node
                    // at row 2 takes its expanded state. Any exception for one entry is swallowed,
                    // and the loop moves on to the next.
                    int i = -1;
                    foreach (TreeNode tn2 in ViditelneUzly)
                    {
                        i++;
                        try
                        {
                            TreeNode tn1 = NAjdi_UzelPodleKOdu(((NODEDATA)tn2.Tag).kod, ((NODEDATA)tn2.Tag).TypDatUzlu);

                            if (tn1 != null)
                            {
                                if (tn2.IsExpanded)
                                {
                                    tn1.Expand();
                                }
                            }
                            else
                            {
                                tn1 = NajitUzelPodleRadku(i);
                                if (tn1 != null)
                                {
                                    if (tn2.IsExpanded)
                                    {
                                        tn1.Expand();
                                    }
                                }
                            }


                            // The selection is restored from tnSelect inside the loop, so it runs
                            // once per saved node and not at all when ViditelneUzly is empty.
                            if (this.tnSelect != null)
                            {
                                tn1 = NAjdi_UzelPodleKOdu(((NODEDATA)tnSelect.Tag).kod, ((NODEDATA)tnSelect.Tag).TypDatUzlu);
                                if (tn1 != null)
                                {
                                    treeView1.SelectedNode = tn1;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

            }
        }

        #region odlozene prirazeni ikon podle typu uzlu

        /// <summary>
        /// Metoda vytvori image list s ikonami podle typu uzlu
        /// </summary>
        private void VytvorImageList()
        {
            // The icon list is built only once per control; later calls leave it as is.
            if (imgList == null)
            {
                imgList = new ImageList();
                indexList = new System.Collections.ArrayList();
                System.Collections.ArrayList typyUzlu = new System.Collections.ArrayList();
                typyUzlu.Add((int)AspeSdilene.Enums.TYP_UZLU.VARIANTA);
                typyUzlu.Add((int)AspeSdilene.Enums.TYP_UZLU.ETAPA);
                typyUzlu.Add((int)AspeSdilene.Enums.TYP_UZLU.STAVEBNI_DIL);
                typyUzlu.Add((int)AspeSdilene.Enums.TYP_UZLU.POLOZKA_ROZPOCTU);
                typyUzlu.Add((int)AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL);
                typyUzlu.Add((int)AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZP);

                foreach (int typ in typyUzlu)
                {
                    // Each icon comes from the module's icon code for the node type. A missing
                    // image is skipped, while indexList still receives all six type codes, so its
                    // positions match image indexes only when every icon is found.
                    Bitmap obrazek = (Bitmap)AspeClient.Tools.SdileneObjekty.VratImage(_ImodulAspe.KodIkonyPodleTypuUzlu(typ));
                    if (obrazek != null)
                        imgList.Images.Add(obrazek);
                }
                indexList.AddRange(typyUzlu);
            }
        }

        /// <summary>
        /// Metoda priradi ikonu 
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="typ"></param>
        private void PriradIkonu(TreeNode tn, AspeSdilene.Enums.TYP_UZLU typ)
        {
        }

        #endregion

        #region kontext menu

        /// <summary>
        /// Metoda generuje context menu
        /// </summary>
        /// <param name="uzel"></param>
        /// <returns></returns>
        private PopupMenu GenerujContextMenu(TreeNode uzel)
        {
            // Selecting the clicked node first matters because every command handler acts on
            // treeView1.SelectedNode.
            treeView1.SelectedNode = uzel;
            PopupMenu p_Menu = new PopupMenu();
            MenuCommand p_Command = null;

            NODEDATA pohlednyUzel = uzel.Tag as NODEDATA;

            // Image 0 marks the create commands and image 1 marks the delete commands.
            ImageList myImageListin = new ImageList();
            myImageListin.Images.Add(global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11);
            myImageListin.Images.Add(global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13);

            // Node types without a case (such as VARIANTA, STAVEBNI_DIL and POLOZKA_ROZPOCTU) get
            // null, meaning no menu. Listed types return an empty menu when the user has no write
            // right.
            switch (pohlednyUzel.TypDatUzlu)
            {
                #region etapa
                case (AspeSdilene.Enums.TYP_UZLU.ETAPA): 

                    p_Menu.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkBlue;
                    p_Menu.MenuCommands.ExtraFont = new System.Drawing.Font("Arial", 10.0F,
                        System.Drawing.FontStyle.Bold);

                    /// v techto uzlech je mozno zakladat zjistovaci protokoly
                    if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
                    {
                        // Before UzelMaNadSebouZjistovaciProtokol runs, the command is disabled
                        // whenever the stage already has a protocol above it (up to three levels
                        // up) or the stage does not allow one. That call also sets KodZPNadSD as a
                        // side effect.
                        p_Command = new MenuCommand(StringResource.VratString("strCreateDeclaratoryProtocol"), myImageListin, 0);
                        p_Menu.MenuCommands.Add(p_Command);
                        p_Command.Click += new EventHandler(OnEventZalozitProtokol);
                        IEtapa etapa = this._var.VratEtapu(pohlednyUzel.KodRStrom, pohlednyUzel.KodRStromPredchudce);
                        if (!UzelMaNadSebouZjistovaciProtokol(uzel) && etapa.LzePodObjektZalozitZjistovaciProtokol())
                        { 
                            p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu; 
                        }
                        else
                        { 
                            p_Command.Enabled = false; 
                        }
                    }

                    AspeServer.Interface.ImodulRealizace m = null;
                    m = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                    // When the server reports that protocol states are shown for this variant, a
                    // user without the REAL_NESCHV_ZP_edit role in the configured rezim mode gets
                    // the create command disabled; this check can only disable it, never enable
                    // it.
                    if (p_Command != null && m.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                    {
                        if (!((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje(
                            "REAL_NESCHV_ZP_edit", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim"))) p_Command.Enabled = false;
                    }

                    break;
                #endregion
                #region zjistovaci protokoly
                case (AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL):
                        if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
                        {
                            // No menu is shown for a protocol node unless the protocol editor
                            // control and its protocol are loaded.
                            if (this.ucZjistovaciProkol == null || this.ucZjistovaciProkol._zjiPr == null)
                                return null;
                            p_Menu.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkBlue;
                            p_Menu.MenuCommands.ExtraFont = new System.Drawing.Font("Arial", 10.0F,
                                System.Drawing.FontStyle.Bold);

                            p_Command = new MenuCommand(StringResource.VratString("strCreateDeclaratoryProtocol"), myImageListin, 0);
                            p_Menu.MenuCommands.Add(p_Command);
                            p_Command.Click += new EventHandler(OnEventZalozitProtokol);
                            // A protocol node without a parent gets no menu, even though a command
                            // was already built.
                            if (uzel.Parent == null)
                                return null;
                            // The parent stage's rules decide whether a further protocol may be
                            // created next to this one.
                            TreeNode TUzel = uzel.Parent;
                            NODEDATA nd = (NODEDATA)TUzel.Tag;
                            IEtapa Etapa = this._var.VratEtapu(nd.KodRStrom, nd.KodRStromPredchudce);
                            if (Etapa.LzePodObjektZalozitZjistovaciProtokol())
                            {
                                p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            }
                            else
                            {
                                p_Command.Enabled = false;
                            }

                            AspeServer.Interface.ImodulRealizace modulReal = null;

                            modulReal = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                            if (modulReal.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                            {
                                if (!((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje(
                                    "REAL_NESCHV_ZP_edit", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim"))) p_Command.Enabled = false;
                            }

                            // The delete command starts from the write right and may be disabled
                            // by the state checks below.
                            p_Command = new MenuCommand(StringResource.VratString("strDeleteDeclaratoryProtocol"), myImageListin, 1);
                            p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu;

                            if (modulReal.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                            {
                                // The state code comes from the open protocol editor, not from the
                                // node. State 1 always disables delete, state 2 needs
                                // REAL_SCHVAL_ZP_del, and states 0 and 3 need REAL_NESCHV_ZP_del.
                                // Any other code keeps the write-right value. Example: state 2 and
                                // a user lacking that role gives a disabled delete.
                                switch (this.ucZjistovaciProkol.udaje_ZjistovaciProtokol_Udaje1.KodStavu)
                                {
                                    case 1:
                                        p_Command.Enabled = false;
                                        break;
                                    case 2:
                                        if (!((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje(
                                            "REAL_SCHVAL_ZP_del", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim"))) p_Command.Enabled = false;
                                        break;
                                    case 0:
                                    case 3:
                                        if (!((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje(
                                            "REAL_NESCHV_ZP_del", AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim"))) p_Command.Enabled = false;
                                        break;

                                }
                            }
                            p_Menu.MenuCommands.Add(p_Command);
                            p_Command.Click += new EventHandler(OnEventSmazatProtokol);

                            // The approval item is added disabled. It is enabled only for a user
                            // with the REAL_SCHVAL_ZP role when the cached protocol row is not yet
                            // marked teldarel_schvaleno (the value is false or DBNull), and the user
                            // has write rights. Rows.Find returning null for an uncached protocol
                            // would throw.
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                            {
                                p_Command = new MenuCommand(StringResource.GetString("strSchvaleniZP"));
                                p_Menu.MenuCommands.Add(p_Command);
                                p_Command.Click += new EventHandler(OnSchvaleniZP);
                                p_Command.Enabled = false;
                                AspeServer.Interface.ISecurity iSec = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
                                // Storing the node in tnSelect also makes NactiStrom reselect it
                                // after a reload.
                                tnSelect = treeView1.SelectedNode;
                                if (iSec != null && iSec.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                                {
                                    if (dtCacheZjistovaciProtokoly.Rows.Find(((NODEDATA)tnSelect.Tag).kod)["teldarel_schvaleno"] != System.DBNull.Value)
                                    {
                                        if (!((Boolean)dtCacheZjistovaciProtokoly.Rows.Find(((NODEDATA)tnSelect.Tag).kod)["teldarel_schvaleno"])) p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu;
                                    }
                                    else
                                        p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu;
                                }
                            }



                        }
                        break;
                #endregion
                #region polozka zp
                // A protocol item node offers only one command, deleting the item.
                case (AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZP):
                        if (modulAspe.GlobalObj.PravoZapisu)
                        {

                            p_Menu.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkBlue;
                            p_Menu.MenuCommands.ExtraFont = new System.Drawing.Font("Arial", 10.0F,
                                System.Drawing.FontStyle.Bold);

                            p_Command = new MenuCommand(StringResource.GetString("strSmazatCerpanouPol"), myImageListin, 1);
                            p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            p_Menu.MenuCommands.Add(p_Command);
                            p_Command.Click += new EventHandler(OnEventSmazatPolozkuZP);
                        }
                        break;
                #endregion
                #region ostatni
                // A document node offers creating a valorization protocol through the same handler
                // as the VALORIZACNI_ZP case.
                case (AspeSdilene.Enums.TYP_UZLU.DOCUMENT):
                        if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
                        {
                            p_Command = new MenuCommand(StringResource.VratString("strZalozValZP"), myImageListin, 0);
                            p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            p_Menu.MenuCommands.Add(p_Command);
                            p_Command.Click += new EventHandler(OnEventZalozitValorizacniZProtokol);                            
                        }
                        break;
                #endregion
                #region valorizacni protokoly
                case (AspeSdilene.Enums.TYP_UZLU.VALORIZACNI_ZP):
                        if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
                        {
                            p_Command = new MenuCommand(StringResource.VratString("strZalozValZP"), myImageListin, 0);
                            p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu;
                            p_Menu.MenuCommands.Add(p_Command);
                            p_Command.Click += new EventHandler(OnEventZalozitValorizacniZProtokol);

                            p_Command = new MenuCommand(StringResource.VratString("strMayaniValorYP"), myImageListin, 1);
                            // Deleting a valorization protocol is enabled unless the editor's
                            // state code is 5; ucZjistovaciProkol must be loaded here, as it is
                            // read without a null check.
                            p_Command.Enabled = modulAspe.GlobalObj.PravoZapisu && this.ucZjistovaciProkol.udaje_ZjistovaciProtokol_Udaje1.KodStavu != 5;
                            p_Menu.MenuCommands.Add(p_Command);
                            p_Command.Click += new EventHandler(OnEventSmazatProtokol);
                        }
                        break;
                #endregion
            default:
                    return null;
            }
            return p_Menu;
        }

        #endregion

        #region events - kontext menu

        /// <summary>
        /// metoda pro zalozeni zjistovaciho protokolu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnEventZalozitProtokol(object sender, System.EventArgs e)
        {
            // The right-hand tab page's size is saved and set back at the end, undoing any change
            // the creation steps make to it.
            int xx = _hlavni.tabPageVpravo_Udaje.Width;
            int yy = _hlavni.tabPageVpravo_Udaje.Height;


            // Nodes whose kod is -1 create nothing, yet the saved page size is still restored.
            if (((NODEDATA)this.treeView1.SelectedNode.Tag).kod != -1)
            {
                // On a stage node the protocol is created under that stage; on a protocol node it
                // is created under the parent stage. The synchronized data is refreshed only while
                // the first main tab is active.
                if (((NODEDATA)this.treeView1.SelectedNode.Tag).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ETAPA)
                {
                    ZalozitZjiProPodUzel(this.treeView1.SelectedNode);
                    if (this._hlavni.TabControlHlavni.SelectedIndex == 0)
                    {
                        NastavSynchroData();
                    }
                }
                else
                {
                    ZalozitZjiProPodUzel(this.treeView1.SelectedNode.Parent);
                    if (this._hlavni.TabControlHlavni.SelectedIndex == 0)
                    {
                        NastavSynchroData();
                    }
                }
            }

            _hlavni.tabPageVpravo_Udaje.Width = xx;
            _hlavni.tabPageVpravo_Udaje.Height = yy;
        }


        /// <summary>
        /// Zalozi valorizacni zjistovaci protokol. Pokud je uzel z agregace etapa, kopiuji se do valorizacniho protokolu i navazane valorizace
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnEventZalozitValorizacniZProtokol(object sender, System.EventArgs e)
        {
            int xx = _hlavni.tabPageVpravo_Udaje.Width;
            int yy = _hlavni.tabPageVpravo_Udaje.Height;


            // Both document and valorization-protocol nodes pass the selected node itself to
            // ZalozitValorizacniZP.
            if (((NODEDATA)this.treeView1.SelectedNode.Tag).kod != -1)
            {
                        ZalozitValorizacniZP(this.treeView1.SelectedNode);
            }
        
            _hlavni.tabPageVpravo_Udaje.Width = xx;
            _hlavni.tabPageVpravo_Udaje.Height = yy;
        }

        #endregion

        /// <summary>
        /// Metoda pro smazani aktualniho uzlu
        /// </summary>
        public void SmazatAktUzel()
        {
            // A node must be selected. Fictitious nodes are ignored, and the same handlers as the
            // menu are called with null EventArgs.
            TreeNode tnSmazat = treeView1.SelectedNode;
            NODEDATA ndSmazat = (tnSmazat.Tag as NODEDATA);
            if (ndSmazat.boolJeFiktivni)
                return;
            switch (ndSmazat.TypDatUzlu)
            {
                case (AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZP):
                    OnEventSmazatPolozkuZP(this, null);
                    break;
                case (AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL):
                    OnEventSmazatProtokol(this, null);
                    break;
                case (AspeSdilene.Enums.TYP_UZLU.VALORIZACNI_ZP):
                    OnEventSmazatProtokol(this, null);
                    break;
            }
            // staryParent is cleared for every non-fictitious node, including types that trigger
            // no delete.
            staryParent = null;
        }

        #region citelni promenne pro menu

        /// <summary>
        /// metoda zjisti kod zjistovaciho protokolu nad sebou
        /// </summary>
        /// <param name="uzel"></param>
        /// <returns></returns>
        public Boolean UzelMaNadSebouZjistovaciProtokol(TreeNode uzel)
        {
            // Checks only the parent, grandparent and great-grandparent, never the node itself.
            // KodZPNadSD is reset to -1 and holds the kod of the first protocol found. Example: an
            // item under a building part under protocol 42 sets KodZPNadSD to 42 and returns true.
            KodZPNadSD = -1;
            NODEDATA pohlednyUzelRodic = null;
            NODEDATA pohlednyUzelPrarodic = null;
            NODEDATA pohlednyUzelPraPrarodic = null;
            if (uzel.Parent != null)
            {
                pohlednyUzelRodic = uzel.Parent.Tag as NODEDATA;
                //pokud jsem polozka v zjistovacim protokolu
                if (pohlednyUzelRodic.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
                {
                    KodZPNadSD = pohlednyUzelRodic.kod;
                    return true;
                }


                if (uzel.Parent.Parent != null)
                {
                    pohlednyUzelPrarodic = uzel.Parent.Parent.Tag as NODEDATA;
                    if (pohlednyUzelPrarodic.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
                    {
                        KodZPNadSD = pohlednyUzelPrarodic.kod;
                        return true;
                    }


                    if (uzel.Parent.Parent.Parent != null)
                    {
                        pohlednyUzelPraPrarodic = uzel.Parent.Parent.Parent.Tag as NODEDATA;
                        if (pohlednyUzelPraPrarodic.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
                        {
                            KodZPNadSD = pohlednyUzelPraPrarodic.kod;
                            return true;
                        }

                    }

                }
            }
            return false;
        }

        /// <summary>
        /// metoda zjisti kod zjistovaciho protokolu nad sebou
        /// </summary>
        /// <param name="uzel"></param>
        /// <returns></returns>
        public Int32 ZjistiKodZjistovakuZUzlu(TreeNode uzel)
        {

            // A protocol or valorization-protocol node returns its own kod. Any other node climbs
            // through its parents until a protocol (returning its kod) or the variant (returning
            // -1) is reached. Example: a protocol item whose parent is protocol 42 returns 42. A
            // valorization protocol met as an ancestor is not matched.
            NODEDATA pohlednyUzelRodic = uzel.Tag as NODEDATA;


            if (pohlednyUzelRodic.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
            {
                return pohlednyUzelRodic.kod;
            }

            if (pohlednyUzelRodic.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.VALORIZACNI_ZP)
            {
                //valorizacni zjistovaci protokol
                return pohlednyUzelRodic.kod;
            }

            while (pohlednyUzelRodic.TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.VARIANTA && pohlednyUzelRodic.TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
            {
                uzel = uzel.Parent;
                pohlednyUzelRodic = uzel.Tag as NODEDATA;

                if (pohlednyUzelRodic.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
                {
                    return pohlednyUzelRodic.kod;
                }
            }

            return -1;

        }



        #endregion
        /// <summary>
        /// Metoda, ktera vrati instanci rozhrani aktualniho uzlu
        /// </summary>
        /// <returns>instance rozhrani aktualniho uzlu</returns>
        public AspeServer.Interface.IPrvek VratAktualniIPrvek()
        {
            // Returns null when nothing is selected or the node is fictitious. Protocols, their
            // items and valorization protocols are opened through the module by kod. Stages,
            // building parts and budget items come from _var by their KodRStrom pair. Variant and
            // document nodes both map to the variant itself, and any other type gives null.
            TreeNode Tuzel = this.treeView1.SelectedNode;
            if (Tuzel != null)
            {
                NODEDATA tuzelND = (Tuzel.Tag as NODEDATA);
                if (tuzelND.boolJeFiktivni)
                {
                    return null;
                }

                switch (tuzelND.TypDatUzlu)
                {

                    case (AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL):
                        return _ImodulAspe.OtevriZjistovaciProtokol(tuzelND.kod) as AspeServer.Interface.IPrvek;
                    case (AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZP):
                        return _ImodulAspe.OtevriPolozkuZP(tuzelND.kod) as AspeServer.Interface.IPrvek;
                    case (AspeSdilene.Enums.TYP_UZLU.POLOZKA_ROZPOCTU):
                        return _var.VratPolozkuRozpoctu(tuzelND.KodRStrom, tuzelND.KodRStromPredchudce);
                    case (AspeSdilene.Enums.TYP_UZLU.STAVEBNI_DIL):
                        return _var.VratStavebniDil(tuzelND.KodRStrom, tuzelND.KodRStromPredchudce);
                    case (AspeSdilene.Enums.TYP_UZLU.ETAPA):
                        return _var.VratEtapu(tuzelND.KodRStrom, tuzelND.KodRStromPredchudce);
                    case (AspeSdilene.Enums.TYP_UZLU.VARIANTA):
                        return _var;
                    case (AspeSdilene.Enums.TYP_UZLU.DOCUMENT):
                        return _var;
                    case (AspeSdilene.Enums.TYP_UZLU.VALORIZACNI_ZP):
                        return _ImodulAspe.OtevriValorizacniZP(tuzelND.kod) as AspeServer.Interface.IPrvek;
                }
            }
            return null;
        }

        /// <summary>
        /// Metoda, ktera vrati instanci rozhrani aktualniho uzlu pro tisk
        /// </summary>
        /// <returns>instance rozhrani aktualniho uzlu</returns>
        public AspeServer.Interface.IPrvek VratAktualniIPrvekProTisk()
        {
            // Differs from VratAktualniIPrvek only for budget items and building parts: these
            // print through the nearest protocol above them and fall back to the element itself
            // when there is none. Example: a building part under protocol 17 returns protocol 17.
            TreeNode Tuzel = treeView1.SelectedNode;
            if (Tuzel != null)
            {
                NODEDATA tuzelND = (Tuzel.Tag as NODEDATA);
                if (tuzelND.boolJeFiktivni)
                {
                    return null;
                }

                switch (tuzelND.TypDatUzlu)
                {

                    case (AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL):
                        return _ImodulAspe.OtevriZjistovaciProtokol(tuzelND.kod) as AspeServer.Interface.IPrvek;
                    case (AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZP):
                        return _ImodulAspe.OtevriPolozkuZP(tuzelND.kod) as AspeServer.Interface.IPrvek;
                    case (AspeSdilene.Enums.TYP_UZLU.POLOZKA_ROZPOCTU):
                        //instance pro tisk je pro polozky rozpoctu ve vetvi aktuální zjišťovací protokol
                        while (Tuzel != null && (Tuzel.Tag as NODEDATA).TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
                        {
                            Tuzel = Tuzel.Parent;
                        }
                        if (Tuzel != null && (Tuzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
                        {
                            return _ImodulAspe.OtevriZjistovaciProtokol((Tuzel.Tag as NODEDATA).kod) as AspeServer.Interface.IPrvek;
                        }
                        return _var.VratPolozkuRozpoctu(tuzelND.KodRStrom, tuzelND.KodRStromPredchudce);
                    case (AspeSdilene.Enums.TYP_UZLU.STAVEBNI_DIL):
                        //instance pro tisk je pro stavebni dily ve vetvi aktuální zjišťovací protokol
                        while (Tuzel != null && (Tuzel.Tag as NODEDATA).TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
                        {
                            Tuzel = Tuzel.Parent;
                        }
                        if (Tuzel != null && (Tuzel.Tag as NODEDATA).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL)
                        {
                            return _ImodulAspe.OtevriZjistovaciProtokol((Tuzel.Tag as NODEDATA).kod) as AspeServer.Interface.IPrvek;
                        }
                        return _var.VratStavebniDil(tuzelND.KodRStrom, tuzelND.KodRStromPredchudce);
                    case (AspeSdilene.Enums.TYP_UZLU.ETAPA):
                        return _var.VratEtapu(tuzelND.KodRStrom, tuzelND.KodRStromPredchudce);
                    case (AspeSdilene.Enums.TYP_UZLU.VARIANTA):
                        return _var;
                    case (AspeSdilene.Enums.TYP_UZLU.VALORIZACNI_ZP):
                        return _ImodulAspe.OtevriValorizacniZP(tuzelND.kod) as AspeServer.Interface.IPrvek;
                    case (AspeSdilene.Enums.TYP_UZLU.DOCUMENT):
                        return _var;
                }
            }
            return null;
        }
    }
}
