/*
 * Drives this part of the Aspe module control. It enables toolbar buttons from read, write and
 * delete rights and user roles, forwards take-over events, and exposes the base panels through
 * IAspeModul. It also toggles the menu filter commands and refreshes the right-hand grid after
 * prices change in the tree. MenuCache evaluates per-node menu conditions lazily and remembers
 * each answer. Dragging onto the unit tree either links a DMS document, when
 * DragDropDokumentDto.InProgress is set, or imports a dropped file. Document linking runs
 * setZdrojeProDragDropDokumentu, then DragDropDokumentu or the click handler, then
 * beforePripojDokument, pripojDokument and finally errorSavingReferences.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using System.Collections.Generic;

using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.PS.RuzneDefinice;
using C1.Win.C1Input;
using Aldemex.Dms.Shared.DataTransferObjects;
using AspeClient.modulDMS;

namespace AspeClient.modulAspe
{
    /// \BM{ALA_M_200,ALA_M_210}UserControl obsahující modul Aspe. 
    public partial class modulAspeControl : AspeClient.Tools.AspeControl, IAspeModul
    {
        #region Private proměnné
        /// <summary>
        /// Sets toolbar button states in three passes, and later passes can overwrite Edit and List
        /// from earlier ones. With povol true, every touched button follows povol combined with the
        /// global write right where one applies. With povol false and both read and write rights
        /// held, Save, Delete, Insert and Blokovani keep their state. Load, Edit and List then fall
        /// back to the unit write right.
        /// </summary>
        private void EnablujToolBar(bool povol)
        {
            // Save and Delete change only when enabling, or when the control lacks the read or the
            // write right. Delete is touched only when Pravo_Mazani is false.
            if ((povol == true) || ((povol == false) && ((this.Pravo_Cteni == false) || (this.Pravo_Zapis == false))))
            {
                if (this.Pravo_Mazani == false)
                    AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Delete, povol && GlobalObj.PravoZapisu);
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save, povol && GlobalObj.PravoZapisu);
            }
            // Insert, Blokovani, Edit and List change when enabling or when the read right is
            // missing. For example, povol false with Pravo_Cteni false disables all four here.
            if ((povol == true) || ((povol == false) && (this.Pravo_Cteni == false)))
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Insert, povol);
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Blokovani, povol);
                AspeServer.Interface.ISecurity vlastnostiRole = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
                // Edit can be enabled only if the current user's role contains "ZAK_new" for the
                // mode named by the "rezim" app setting. Otherwise it is always disabled.
                if (vlastnostiRole.RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
                    AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit, povol && GlobalObj.PravoZapisu);
                else
                    AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit, false);
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.List, povol);
            }
            // This pass always runs, so its Edit and List values are the final ones.
            if (povol)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Load, povol && GlobalObj.PravoZapisu);
                AspeServer.Interface.ISecurity vlastnostiRole = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
                if (vlastnostiRole.RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
                    AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit, povol && GlobalObj.PravoZapisu);
                else
                    AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit, false);

                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.List, povol);
            }
            else
            {
                // When disabling, Load, Edit and List stay available only with the unit write
                // right. Edit and List also need the read right, and Edit and Load need the global
                // write right.
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Load, this._Pravo_Zapis_Utvar && GlobalObj.PravoZapisu);
                AspeServer.Interface.ISecurity vlastnostiRole = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
                if (vlastnostiRole.RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
                    AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit, (this._Pravo_Zapis_Utvar) && (this.Pravo_Cteni) && GlobalObj.PravoZapisu);
                else
                    AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit, false);

                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.List, (this._Pravo_Zapis_Utvar) && (this.Pravo_Cteni));
 
            }
        }

        #region Blok funkcí pro prebirani
        /// <summary>
        /// Raised by PrebiraniZDZ. With no subscribers the call does nothing.
        /// </summary>
        public event Prebirat OnPrebirat;
        public void PrebiraniZDZ(PrebiraniArg e)
        {
            if (OnPrebirat != null)
                OnPrebirat(e);
        }
        #endregion
        #endregion

        #region Implementace IAspeModul

        /// \BM{ALA_M_360}Dodává kontrole modulu úchyt na tabulátorový pravý panel.
        AspeClient.Tools.AspeBaseTabControl IAspeModul.PravyTabControl
        {
            get
            {
                // Each IAspeModul member passes straight through to the matching member of the
                // AspeControl base.
                return base.PravyTabControl;
            }
        }
        /// \BM{ALA_M_350}Dodává kontrole modulu úchyt na stavový levý panel.
        Panel IAspeModul.ZalozkaVlevo
        {
            get
            {
                return base.ZalozkaVlevo;
            }
        }
        /// \BM{ALA_M_340}Dodává kontrole modulu úchyt na tabulátorový hlavní panel.
        AspeClient.Tools.AspeBaseTabControl IAspeModul.TabControlHlavni
        {
            get
            {
                return base.TabControlHlavni;
            }
            set
            {
                base.TabControlHlavni = value;
            }
        }
        /// \BM{ALA_M_370}Dodává kontrole modulu úchyt na stránky pravého panelu.
        TabPage[] IAspeModul.ZalozkyVpravo
        {
            get
            {
                return base.ZalozkyVpravo;
            }
        }

        #endregion


        #region ostatní

        #region Timer events

        /// <summary>
        /// Resizes the data tab once to fit its parent, then stops the timer, so each Start gives
        /// one resize. A 500×300 parent gives a 496×273 page.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (tabPageUdaje.Parent != null)
            {
                tabPageUdaje.Height = tabPageUdaje.Parent.Height - 27;
                tabPageUdaje.Width = tabPageUdaje.Parent.Width - 4;
            }
            timer1.Stop();
        }

        public void NastavTypStavby(byte typ_stavby)
        {
            // Forwards the construction type only while the data tab is selected and its
            // UdajeZakazka exists. Otherwise the call is ignored.
            if (base.TabControlHlavni.SelectedTab == tabPageUdaje)
                if (udajeZakazka != null)
                    udajeZakazka.NastavTypStavby(typ_stavby);
        }

        #endregion

        #endregion

        #region Async reakce

        /// <summary>
        /// Flips the command's check state, mirrors it onto the matching menu button and repaints.
        /// The four handlers below follow the same pattern for their own filters.
        /// </summary>
        public void c1Command1_dokoncene_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            this.c1Command1_dokoncene.Checked = !this.c1Command1_dokoncene.Checked;
            menuButtonDokoncena.Checked = c1Command1_dokoncene.Checked;
            this.Refresh();
        }

        public void c1Command1_mozne_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            this.c1Command1_mozne.Checked = !this.c1Command1_mozne.Checked;
            menuButtonMozna.Checked = c1Command1_mozne.Checked;
            this.Refresh();
        }

        public void c1Command1_neziskane_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            this.c1Command1_neziskane.Checked = !this.c1Command1_neziskane.Checked;
            menuButtonNeziskana.Checked = c1Command1_neziskane.Checked;
            this.Refresh();
        }
        public void c1Command1_provadene_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            this.c1Command1_provadene.Checked = !this.c1Command1_provadene.Checked;
            menuButtonProvadena.Checked = c1Command1_provadene.Checked;
            this.Refresh();
        }

        public void c1Command1_FSvlastni_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            this.c1Command1_FSvlastni.Checked = !this.c1Command1_FSvlastni.Checked;
            menuButtonVlastni.Checked = c1Command1_FSvlastni.Checked;
            this.Refresh();
        }

        /// <summary>
        /// Aktualizuj ceny xgridu po refreshi stromu stavividit
        /// </summary>
        private void Async() {

            // Skipped during bulk changes on the tree, because RefreshSelectNode can also fire
            // then.
            if (stromUtvary1.HromadnaZmena) return;//RefreshSelectNode muze nastat i pri hromadne akci, takze nechci,aby se tady provadel pri hromadne akci
            // A fast exit before taking the lock when a pass is already running.
            if (block) return;
            // Monitor locks are reentrant on the same thread, so the block flag set inside is what
            // stops a nested call on this thread from running a second pass.
            lock (locker) { //hodnoty treenodu se nastavuji za jejich vybrani,proto musi byt pouzit lock,jinak by doslo k nespravnemu filtrovani
                this.block = true;
                // i is incremented here and decremented in finally, so it returns to its earlier
                // value on every exit, including the early returns below.
                i++;
                try
                {
                    TreeNode uzel = stromUtvary1.treeUtvary.SelectedNode;
                    // No selection means nothing to refresh. The finally block still resets block
                    // and i.
                    if (uzel == null) return;

                    TreeNode parent = uzel.Parent;
                    if (stopModul)
                        return;

                    //pokud neni parent tak uroven var/zak -> nejedna se o uroven stavby ani o uroven varianty -> skoncit
                    if (parent == null)
                        return;

                    // Prices are recalculated for the parent of the selected node, and only a
                    // construction or variant parent qualifies. Nodes directly under the root stop
                    // at the null-parent check above.
                    NODEDATA parent_nd = (NODEDATA)parent.Tag;
                    if (parent_nd.TypDatUzlu != TYP_UZLU.STAVBA && parent_nd.TypDatUzlu != TYP_UZLU.VARIANTA)
                        return;

                    // A true result from AktualizujCenyGridu means grid data changed. Only then is
                    // the right-hand grid reloaded.
                    if (GlobalObj.modulAspeI.AktualizujCenyGridu(parent_nd.kod, (int)parent_nd.TypDatUzlu)) {//pokud v gridu byly nejake zmeny

                    // Selection is read again after the price update. The grid refreshes only if
                    // it is visible and the selected node's parent matches the updated parent in
                    // both kod and type.
                    TreeNode selNode = stromUtvary1.treeUtvary.SelectedNode;
                    if (selNode == null || selNode.Parent == null) return;

                    NODEDATA parentND = (NODEDATA)selNode.Parent.Tag;

                    //jestli je aktualizovany uzel otevren v grid listu na pravo
                    if (!(this.ucXGrid1.xGrid1.Visible && parent_nd.kod == parentND.kod && parent_nd.TypDatUzlu == parentND.TypDatUzlu))
                        return;
                    
                    this.RefreshXgrid = true;
                    // Current grid filters are kept only when at least one is set. Otherwise
                    // _xGridFilters stays null.
                    this._xGridFilters = null;
                    if (this.ucXGrid1.xGrid1.FiltryExistuji())
                    {
                        this._xGridFilters = ucXGrid1.xGrid1.getFilters();
                        if (_xGridFilters.Count < 1) this._xGridFilters = null;//ukladam filtry, az pokud je vybrano nejake filtrovani
                    }
                    // The parent's type picks the refresh routine. It is passed the selected
                    // node's own NODEDATA, not the parent's.
                    if (parentND.TypDatUzlu == TYP_UZLU.VARIANTA)
                        this.RefreshXGridVarianta((NODEDATA)selNode.Tag);
                    else
                        this.RefreshXGridStavba((NODEDATA)selNode.Tag);
                    }
                }
                finally
                {
                    i--;
                    // Always cleared, so a failure inside the pass does not block later calls.
                    block = false;
                }
            }
        }
        #endregion

        private partial class MenuCache
        {
            private UdajeZakazka _udajeZakazka;
            private NODEDATA _info;
            private modulAspeControl _mac;
            /// <summary>
            /// Each nullable field stays null until its property first computes it. From then on
            /// the stored answer is returned, so values reflect rights and data at first read.
            /// </summary>
            private bool? _UrovenUtvaru;
            private bool? _PovolVyssiAgregace;
            private bool? _ASPE_exp_fin;
            private bool? _ZalohovaVar;
            private bool? _IsHGMConvert;
            private bool? _PrepocetCen;
            private bool? _VytvoreniDodVar;
            private bool? _VytvoreniNaklVar;
            private bool? _NastavitVarJakoZakladni;
            private DataSet _gParam;
            private bool? _KopieDoArchivu;
            private bool? _OdeslaniKeKontrole;
            private bool? _VP_uzavirani;


            /// <summary>
            /// Keeps the node and control and captures the control's current UdajeZakazka. Later
            /// replacement of that object on the control is not seen by this cache.
            /// </summary>
            public MenuCache(NODEDATA info, modulAspeControl mac)
            {
                this._info = info;
                this._mac = mac;
                this._udajeZakazka = this._mac.udajeZakazka;
            }

            public NODEDATA Info
            {
                get { return _info; }
            }

            public bool UrovenUtvaru
            {
                get
                {
                    // True when the node's unit sits at the deepest level defined in c_typy_utvaru
                    // (kod>0). For example, unit level 3 with max(uroven) 3 gives true, and 2
                    // gives false.
                    if (!_UrovenUtvaru.HasValue)
                        _UrovenUtvaru = provedKontroluUrovneUtvaru(_info.kod);
                    return this._UrovenUtvaru ?? false;
                }
            }

            private bool provedKontroluUrovneUtvaru(int kodUtvaru)
            {
                int aktualniUrovenUtvaru = GlobalObj.modulAspeI.OtevriUtvar(kodUtvaru).VratUroven();
                // The maximum level read from c_typy_utvaru is cast to byte before comparing with
                // the unit's level.
                byte maxUrovenUtvaru = (byte)GlobalObj.modulAspeI.VratHodnotu("max(uroven)", "c_typy_utvaru", "kod>0");

                return (aktualniUrovenUtvaru == maxUrovenUtvaru);
            }

            public bool PovolVyssiAgregace
            {
                get
                {
                    // Asks the shared module manager once per cache whether higher aggregation is
                    // allowed for this node's code.
                    if (!_PovolVyssiAgregace.HasValue)
                        _PovolVyssiAgregace = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(this._info.kod);
                    return this._PovolVyssiAgregace ?? false;
                }
            }

            public bool ASPE_exp_fin
            {
                get
                {
                    // True only when the global write right is set and the role check finds
                    // "ASPE_exp_fin" in the current mode. A missing ISecurity implementation
                    // counts as no role.
                    if (!_ASPE_exp_fin.HasValue)
                    {
                        _ASPE_exp_fin = GlobalObj.PravoZapisu;
                        AspeServer.Interface.ISecurity vlastnostiRole = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
                        if (vlastnostiRole == null || !vlastnostiRole.RoleAktualnihoUzivateleObsahuje("ASPE_exp_fin", ConfigurationSettings.AppSettings["rezim"]))
                            _ASPE_exp_fin = false;
                    }
                    return this._ASPE_exp_fin ?? false;
                }
            }

            public bool ZalohovaVar
            {
                get
                {
                    // True when the variant's type-state is Zalohova. NastavitVarJakoZakladni
                    // reads this too.
                    if (!_ZalohovaVar.HasValue)
                        _ZalohovaVar = _udajeZakazka._var.TypStav == Zakazky_VAR_typ_stav.Zalohova;
                    return this._ZalohovaVar ?? false;
                }
            }

            public bool IsHGMConvert
            {
                get
                {
                    // Stays false unless the variant is not fictitious and both the control's and
                    // the global write rights are held. Then it turns true if the variant's
                    // typ_varianty is 1 or the order's typ_stav is 1.
                    if (!_IsHGMConvert.HasValue)
                    {
                        this._IsHGMConvert = false;
                        if (!_udajeZakazka._boolJeFiktivniVar
                            && _mac.Pravo_Zapis
                             && GlobalObj.PravoZapisu)
                        {
                            if (System.Convert.ToInt32(this._udajeZakazka._var.VratVlastnost("typ_varianty")) == 1)
                                this._IsHGMConvert = true;
                            if ((byte)this._udajeZakazka._zak.VratVlastnost("typ_stav") == 1)
                                this._IsHGMConvert = true;
                        }
                        else
                        {
                            this._IsHGMConvert = false;
                        }
                    }
                    return this._IsHGMConvert ?? false;
                }
            }


            public bool PrepocetCen
            {
                get
                {
                    // Without UdajeZakazka this returns false and caches nothing, so the next read
                    // checks again.
                    if (!_PrepocetCen.HasValue)
                    {
                        if (this._udajeZakazka == null)
                            return false;
                        _PrepocetCen = true;
                        // Reads typ_stav from the first row of the first table in the saved
                        // variant data. Anything other than Provadena gives false.
                        if (System.Convert.ToInt32(this._udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0]["typ_stav"]) != (int)Zakazky_VAR_typ_stav.Provadena)
                            _PrepocetCen = false;
                        else if (!this._udajeZakazka._boolJeFiktivniVar
                                 && _mac.Pravo_Zapis
                                 && GlobalObj.PravoZapisu)
                        {
                            // The net result is true only for a Provadena variant that is not
                            // fictitious and has both write rights. A Provadena variant with
                            // Pravo_Zapis false yields false through the else branch.
                            if ((int)TypCeny_Varianta.HGM != System.Convert.ToInt32(this._udajeZakazka._dsUdajeSaveVar.Tables["r_zakazky_var"].Rows[0]["typ_ceny"]) ||
                                  2 != System.Convert.ToInt32(this._udajeZakazka._dsUdajeSaveVar.Tables["r_zakazky_var"].Rows[0]["typ_ceny"]) //byl problem s disablenim, pokud nebyly ceny vubec prepocitane
                                  )
                            {
                                _PrepocetCen = true;
                            }
                        }
                        else
                        {
                            _PrepocetCen = false;
                        }

                    }

                    return this._PrepocetCen ?? false;
                }
            }
            public bool VytvoreniDodVar
            {
                get
                {
                    // Without UdajeZakazka this returns false uncached. Otherwise it is true only
                    // with the global write right, an order in Dokonceni, a variant that is not
                    // fictitious and the control's write right.
                    if (!_VytvoreniDodVar.HasValue)
                    {
                        if (this._udajeZakazka == null)
                            return false;
                        this._VytvoreniDodVar = GlobalObj.PravoZapisu;
                        if (this._udajeZakazka._zak.TypStav != Zakazky_typ_stav.Dokonceni ||
                                 this._udajeZakazka._boolJeFiktivniVar ||
                                 !this._mac.Pravo_Zapis)
                        {
                            this._VytvoreniDodVar = false;
                        }
                    }
                    return this._VytvoreniDodVar ?? false;
                }
            }

            public bool VytvoreniNaklVar
            {
                get
                {
                    if (!_VytvoreniNaklVar.HasValue)
                    {
                        // Same conditions as VytvoreniDodVar, checked in a different order.
                        this._VytvoreniNaklVar = GlobalObj.PravoZapisu;
                        if (this._udajeZakazka._boolJeFiktivniVar ||
                            !this._mac.Pravo_Zapis ||
                            this._udajeZakazka._zak.TypStav != Zakazky_typ_stav.Dokonceni)
                        {
                            this._VytvoreniNaklVar = false;
                        }
                    }
                    return this._VytvoreniNaklVar ?? false;
                }
            }

            public bool NastavitVarJakoZakladni
            {
                get
                {
                    if (!_NastavitVarJakoZakladni.HasValue)
                    {
                        // Starts from the global write right. It is cleared for a fictitious
                        // variant, for missing control write right, or for a deposit variant
                        // (ZalohovaVar).
                        this._NastavitVarJakoZakladni = GlobalObj.PravoZapisu;
                        if (this._udajeZakazka._boolJeFiktivniVar ||
                            !this._mac.Pravo_Zapis ||
                            ZalohovaVar)
                        {
                            this._NastavitVarJakoZakladni = false;
                        }
                    }
                    return this._NastavitVarJakoZakladni ?? false;
                }
            }

            public DataSet gParam
            {
                get
                {
                    // Fetched on first read and then reused. A null result is fetched again on the
                    // next read.
                    if (this._gParam == null)
                    {
                        this._gParam = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
                    }
                    return _gParam;
                }
            }

            bool? _CIS_SlouceniMJ;
            public bool CIS_SlouceniMJ
            {
                get
                {
                    if (!_CIS_SlouceniMJ.HasValue)
                    {
                        // True only when ISecurity is available and the role contains
                        // "CIS_SlouceniMJ" for the current mode.
                        _CIS_SlouceniMJ = true;
                        AspeServer.Interface.ISecurity vlastnostiRole = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
                        if (vlastnostiRole == null || !vlastnostiRole.RoleAktualnihoUzivateleObsahuje("CIS_SlouceniMJ", ConfigurationSettings.AppSettings["rezim"]))
                            _CIS_SlouceniMJ = false;
                    }
                    return _CIS_SlouceniMJ ?? false;
                }

            }

            bool? _CIS_SlouceniPartneri;
            public bool CIS_SlouceniPartneri
            {
                get
                {
                    if (!_CIS_SlouceniPartneri.HasValue)
                    {
                        // Same rule as CIS_SlouceniMJ, with the "CIS_SlouceniPartneri" role name.
                        _CIS_SlouceniPartneri = true;
                        AspeServer.Interface.ISecurity vlastnostiRole = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
                        if (vlastnostiRole == null || !vlastnostiRole.RoleAktualnihoUzivateleObsahuje("CIS_SlouceniPartneri", ConfigurationSettings.AppSettings["rezim"]))
                            _CIS_SlouceniPartneri = false;
                    }
                    return _CIS_SlouceniPartneri ?? false;
                }
            }
        }

        /// <summary>
        /// Creates the documents control on first entry, or if it was never created, and docks it
        /// to fill the tab.
        /// </summary>
        private void tabPageDokumenty_Enter(object sender, EventArgs e)
        {
            //pokud je control k dispozici, a je zaveden do pravé lišty
            if (ctrlDokumenty1 == null)//null, pokud nebyl ctrl v minulosti vůbec zaveden ...
                ctrlDokumenty1 = new AspeClient.SdileneCtrls.Dokumenty.ctrlDokumenty();
            ctrlDokumenty1.Dock = DockStyle.Fill;
            // The handler is detached while the control is added and attached again afterwards.
            // This leaves exactly one subscription after the method, however many there were
            // before.
            tabPageDokumenty.Enter -= new System.EventHandler(tabPageDokumenty_Enter);

            // The Contains check stops the control being added twice on repeated entries.
            if (!tabPageDokumenty.Controls.Contains(ctrlDokumenty1))
                tabPageDokumenty.Controls.Add(ctrlDokumenty1);
            tabPageDokumenty.Enter += new System.EventHandler(tabPageDokumenty_Enter);

            ctrlDokumenty1.Editovatelne = true;
            ctrlDokumenty1.Name = "ctrlDokumenty1";
            // The final editable state follows the global write right and overrides the true set
            // just above.
            ctrlDokumenty1.Editovatelne = GlobalObj.PravoZapisu; ;

        }

        /// <summary>
        /// Resizing the right tab control triggers no action.
        /// </summary>
        private void tcPravy_Resize(object sender, EventArgs e)
        {
        }

        #region drag&drop dokumentu

        /// <summary>
        /// During a document drag the sources are refreshed first. Copy is allowed only when a list
        /// item is being dragged and text data is available, converted if needed.
        /// </summary>
        private void stromUtvary1_DragEnter(object sender, DragEventArgs e)
        {
            //custom dragNdrop pro dokumenty
            if (DragDropDokumentDto.InProgress)
            {
                setZdrojeProDragDropDokumentu();
                
                if (lbiDokument == null ||
                    !e.Data.GetDataPresent(DataFormats.Text, true))
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Copy;
                }
                return;
            }

            //pokracuje puvodni drag and drop pro Excelovske tabulky pro varianty, kdyz se nejedna o drag&drop dokumentu
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// A document drop links the document to the node under the drop point. Any other drop
        /// imports the first dropped file into the target construction or variant.
        /// </summary>
        private void stromUtvary1_DragDrop(object sender, DragEventArgs e)
        {
            //custom dragNdrop dokumentu do dokumentačního modulu
            if (DragDropDokumentDto.InProgress)
            {
                DragDropDokumentu(e.X, e.Y);
                return;
            }

            //pokracuje puvodni drag and drop pro Excelovske tabulky pro varianty, kdyz se nejedna o drag&drop dokumentu
            TYP_UZLU typ_uzlu = TYP_UZLU.Nedefinovano;
            TreeNode target_nd = null;
            TreeNode parent_nd = null;
            int kodVarianty;
            int kodZakazky = -1;
            // The whole import runs inside try. Any exception is caught and ignored, so a failed
            // import leaves the tree unchanged. The drop position is shifted up by PosunStromu
            // before being converted to tree coordinates.
            try
            {
                //pozice drop operace ... vzhledem k formulari
                Point formulPos = stromUtvary1.PointToClient(new Point(e.X, e.Y - stromUtvary1.PosunStromu));
                //uzel na kterem jsem provedl dropnuti
                target_nd = stromUtvary1.treeUtvary.GetNodeAt(formulPos);
                // A drop on empty tree space is ignored.
                if (target_nd == null)
                    return;

                // FileDrop data is an array of paths, and only the first one is used.
                object data = e.Data.GetData(DataFormats.FileDrop, false);

                typ_uzlu = ((NODEDATA)target_nd.Tag).TypDatUzlu;
                kodVarianty = ((NODEDATA)target_nd.Tag).kod;
                parent_nd = target_nd.Parent;
                int kodUtvaru = -1;
                // For a variant target the unit code comes from its parent construction. For any
                // other target it is the node's own code.
                if (typ_uzlu == TYP_UZLU.VARIANTA)
                {
                    kodUtvaru = ((NODEDATA)parent_nd.Tag).kod;//stavba
                }
                else//typ_uzlu == STAVBA
                {
                    kodUtvaru = ((NODEDATA)target_nd.Tag).kod;//stavba
                }

                string[] excelSoubor = (string[])data;
                // The extension is the text after the last dot. "Report.v2.XLSX" splits to three
                // parts, and "XLSX" lowercases to "xlsx", which picks the Excel import. A name
                // with no dot uses the whole name.
                string[] s = excelSoubor[0].Split('.');
                string excelkoncovka = s[s.Length - 1];
                if (excelkoncovka.ToLower() == "xls" || excelkoncovka.ToLower() == "xlsx")
                {
                    int kodUtvaruNadrZak = 0;
                    if (typ_uzlu == TYP_UZLU.STAVBA)
                    {
                        // For a construction target the unit is resolved by
                        // VratUtvarProImportStavby and no variant is passed. A result of -1
                        // cancels the import.
                        kodUtvaru = GlobalObj.modulAspeI.VratUtvarProImportStavby(kodUtvaru);
                        kodVarianty = 0;
                        if (kodUtvaru == -1)
                        {
                            return;
                        }
                    }
                    if (typ_uzlu == TYP_UZLU.VARIANTA)
                    {
                        // For a variant target the order code is read from the variant's parent
                        // element.
                        kodUtvaruNadrZak = ((AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratVariantu(kodVarianty)).Parent).KodVety;
                    }
                    using (AspeClient.modulAspe.HromadneAkce.frmImpExcel importDlg = new AspeClient.modulAspe.HromadneAkce.frmImpExcel(kodUtvaru, kodUtvaruNadrZak, kodVarianty, excelSoubor, false))
                    {
                        // The dialog is shown only if it was not disposed while being built. On OK
                        // the tree is saved to XML and reloaded, then the new order is selected
                        // when its code is neither -1 nor 0.
                        if (!importDlg.IsDisposed && importDlg.ShowDialog() == DialogResult.OK)
                        {
                            kodZakazky = importDlg.KodZakazky;

                            stromUtvary1.ZapisStromDoXML();
                            stromUtvary1.NactiStrom();
                            if (kodZakazky != -1 && kodZakazky != 0)//pokud pridavam variantu kodZakazky budu mit vzdy 0
                                stromUtvary1.NajdiAVyber(TYP_UZLU.VARIANTA, kodZakazky);
                        }
                    }
                }
                else
                {
                    // Non-Excel files open the other import dialog with the first path.
                    using (AspeClient.modulAspe.HromadneAkce.frmImpVar_v8 importDlg = new AspeClient.modulAspe.HromadneAkce.frmImpVar_v8(excelSoubor[0], typ_uzlu, kodVarianty, kodUtvaru))
                    {
                        if (!importDlg.IsDisposed)
                        {
                            importDlg.ShowDialog();
                            if (importDlg.DialogResult == DialogResult.OK)
                            {
                                // A nonzero id is selected as a variant when rbZakZalozit is
                                // checked, otherwise as an order.
                                int id = importDlg.iKodPrvkuUzlu;
                                stromUtvary1.ZapisStromDoXML();
                                stromUtvary1.NactiStrom();
                                if (id != 0)
                                {
                                    if (importDlg.rbZakZalozit.Checked)
                                        stromUtvary1.NajdiAVyber(TYP_UZLU.VARIANTA, id);
                                    else
                                        stromUtvary1.NajdiAVyber(TYP_UZLU.ZAKAZKA, id);
                                }

                                // After reloading, the drop target is refreshed for a
                                // construction, and its parent is refreshed for a variant.
                                if (typ_uzlu == TYP_UZLU.STAVBA)
                                    stromUtvary1.RefreshujUzel(target_nd);
                                else
                                    stromUtvary1.RefreshujUzel(parent_nd);
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                
            }
        }

        /// <summary>
        /// Links the dragged document to the node already selected, without changing the selection
        /// as a drop does.
        /// </summary>
        private void DragDropDokumentDto_ClickAddDokToRefDok()
        {
            if (DragDropDokumentDto.InProgress)
            {
                setZdrojeProDragDropDokumentu();
                this.beforePripojDokument();
            }
        }

        private void beforePripojDokument()
        {
            // Needs both a selected node and a dragged list item. Only items whose DataContext is
            // a DocumentRowDto are offered, after a Yes/No confirmation.
            if (this.stromUtvary1.treeUtvary.SelectedNode == null || lbiDokument == null)
                return;
            NODEDATA selectedNODEDATA = this.stromUtvary1.treeUtvary.SelectedNode.Tag as NODEDATA;

            if (((System.Windows.Controls.ListBoxItem)lbiDokument).DataContext is DocumentRowDto)
            {
                DocumentRowDto doc = ((System.Windows.Controls.ListBoxItem)lbiDokument).DataContext as DocumentRowDto;

                int kodDokumentu = doc.Code;
                string docName = doc.Name;
                string zakazka = this.stromUtvary1.treeUtvary.SelectedNode.Text;
                if (MessageBox.Show(string.Format("Připojit dokument {0} k {1}?", docName, zakazka),
                    "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //volam metodu pro prihlaseni a novou referenci na dokument
                    pripojDokument(selectedNODEDATA, kodDokumentu);
                }
            }
        }

        /// <summary>
        /// Converts the screen drop point to tree coordinates and selects the node there. If the
        /// point hits no node, the selection becomes null and nothing is linked.
        /// </summary>
        private void DragDropDokumentu(int posX, int posY)
        {
            //pozice drop operace ... vzhledem k formulari
            Point formulPos = this.stromUtvary1.treeUtvary.PointToClient(new Point(posX, posY));
            //uzel na kterem jsem provedl dropnuti
            this.stromUtvary1.treeUtvary.SelectedNode = this.stromUtvary1.treeUtvary.GetNodeAt(formulPos);
            if (this.stromUtvary1.treeUtvary.SelectedNode == null)
                return;

            this.beforePripojDokument();
        }

        /// <summary>
        /// Links the document to the node's record in the fixed table r_zakazky_var.
        /// </summary>
        private void pripojDokument(NODEDATA u, int kodDokumentu)
        {
            int kod = u.kod;

            String tableName;

            tableName = "r_zakazky_var";

            if (!tableName.Equals(string.Empty))
            {
                int tableCode = 0;
                try
                {
                    // Looks up the code of the reference table. If the lookup throws, a message is
                    // shown and the code stays 0, which ends the method without saving.
                    tableCode = DragDropDokumentDto.getReferenceTableCode(tableName);
                }
                catch (Exception)
                {
                    MessageBox.Show("Chybová hláška...");
                }

                if (tableCode == 0)
                    return;

                //Save reference
                NewLinkDto newLinkDto = new NewLinkDto(-1, Aldemex.Dms.Shared.Enums.ObjectState.Inserted, string.Empty);
                newLinkDto.DocumentCode = kodDokumentu;
                newLinkDto.RecordCode = kod;
                newLinkDto.TableCode = tableCode;

                NewLinkDtoList collectionToSave = new NewLinkDtoList();
                collectionToSave.Items.Add(newLinkDto);

                List<SaveResultDto> saveResults = CommunicationsContainer.NewLinksSave(collectionToSave);
                // Every result code other than 0 counts as a failure and triggers the error
                // message.
                if (saveResults.Any(r => (int)r.Result != 0))
                {
                    errorSavingReferences(saveResults.ToList());
                }
            }
        }

        private void errorSavingReferences(List<SaveResultDto> saveResults)
        {
            string message;
            string caption;
            // If any result has code 900, the message includes the internal error of the first
            // such result. Every other failing code shows the duplicate-reference text.
            if (saveResults.Any(r => (int)r.Result == 900))
            {
                var errResult = saveResults.First(r => (int)r.Result == 900);
                message = string.Format(AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesMessage, errResult.InternalError, Environment.NewLine);
                caption = AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesHeader;
            }
            else
            {
                message = string.Format(AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesMessage, Environment.NewLine);
                caption = AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesHeader;
            }

            MessageBox.Show(message, caption, MessageBoxButtons.OK);
        }

        private void setZdrojeProDragDropDokumentu()
        {
            // Reads the drag sources from DragDropDokumentDto. The dragged item is taken from the
            // list box's Tag, and a Tag that is not a ListBoxItem leaves lbiDokument null.
            this.lbDokumenty = DragDropDokumentDto.getSources();
            this.lbiDokument = ((System.Windows.Controls.ListBox)lbDokumenty).Tag as System.Windows.Controls.ListBoxItem;
        }
        #endregion


        /// <summary>
        /// Loading this panel triggers no action.
        /// </summary>
        private void buttonPanel3_Load(object sender, EventArgs e)
        {

        }

        private void buttonPanel2_Load(object sender, EventArgs e)
        {
            //v gui vzhled a chovani tlacitek dle zadaneho techto vlastnosti
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO)
            {
                menuButtonImpXC4.Image = global::AspeClient.modulAspe.Properties.Resources.XDC;
                menuButtonImpXC4.Text = StringResource.GetString("strXDC");
                toolTip.SetToolTipTitle(menuButtonImpXC4, StringResource.GetString("strXDC"));
                toolTip.SetToolTip(menuButtonImpXC4, StringResource.GetString("strXDCToolTip"));
                menuButtonImpXC4.Tag = 45;
                menuButtonImpXC4.ToolBarButtonAkce = SeznamAkci.HromadneAkce_ImportXDC.ToString();
            }
        }

    }
}
