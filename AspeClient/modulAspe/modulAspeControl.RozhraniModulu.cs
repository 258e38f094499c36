/*
 * Hosts the ASPE module in the client: starting and stopping it, reacting to right-hand tab
 * changes, searching the tree, refreshing the tree, and wiring toolbar and drag-and-drop events.
 * StartModul and StopModul form a pair. Whatever the first registers (the tab-change handler, the
 * timer, the toolbar and drag handlers), the second removes again, and StopModul also saves
 * pending edits and writes the tree state to XML. State shared across methods sits in fields and
 * in GlobalObj: the active right tab, the write right, the tree cache, and the last search text
 * and result. The search pair reuses that stored result until the search text changes.
 */
namespace AspeClient.modulAspe
{
    using AspeClient.modulAspe.UzitecneTridy.cache;
    using AspeClient.modulDMS;
    using AspeClient.SdileneCtrls.MR.xgrid;
    using AspeClient.Tools;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeServer.Interface;
    using C1.Win.C1Command;
    using C1.Win.C1FlexGrid;
    using ICSharpCode.SharpZipLib.GZip;
    using System;
    using System.Configuration;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using ToolBarButton = AspeClient.Tools.ToolBarButton;

    public partial class modulAspeControl : AspeControl , IAspeModul
    {
        #region Implementation of IAspeForm
        //**************************************************************
        #region Start stop modulu
        public bool StartModul(object param1)
        {
            // Clears the stop flag set by StopModul so that code checking it treats the module as
            // running again.
            stopModul = false;
            bool bRefreshStrom = true;
            // Passing the string "nenacitej_strom" skips the full tree load. The tree is reopened
            // from its saved XML state and the job tabs are reset instead. Any other value,
            // including null, loads the tree.
            if (param1 is string && (string) param1 == "nenacitej_strom")
            {
                bRefreshStrom = false;
            }

            // The grid refresh flag follows the tree choice here. It may be switched on again near
            // the end of this method.
            refresXGrid = bRefreshStrom;
            // modulIsStarting stays true for the whole start-up and is cleared just before the
            // cursor is restored.
            modulIsStarting = true;
            var kurs = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The module interface must be obtained before the right check and the tree load,
            // because both use the manager and later code calls through GlobalObj.modulAspeI.
            GlobalObj.modulAspeI = SdileneObjekty.ModulASPESpravce.VratModulAspe();
            // Zjistění, zda má přihlášený uživatel právo měnit data
            GlobalObj.PravoZapisu = ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje(
                "ASPE_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
            // Only the message text for a missing write right is stored here. Whether it is shown
            // is decided elsewhere via GlobalObj.PravoZapisu.
            GlobalObj.PravoHlaska = StringResource.GetString("strNemateOpravneniKZapisu");

            // The tree cache is created once and kept across restarts. Refreshing the tree clears
            // it rather than replacing it.
            if (GlobalObj.aspeTreeCache == null)
            {
                GlobalObj.aspeTreeCache = new AspeTreeCache();
            }

            // registrace událostí
            this.TabControlHlavni.SelectedIndexChanged+=new EventHandler(tcPravy_SelectionChanged);

            // Start-up always begins on the detail tab. The tab Enter handlers compare against
            // this value to decide whether to do any work.
            GlobalObj._AktivniZalozkaVpravo = EnumZalozkyVpravo.Detail;

            aspeFlexGrid_Seznam1.VytvorGrid();

            NaplnTextyfiltrovaniStaveb();

            if (bRefreshStrom)
            {
                stromUtvary1.NactiStrom();
            }
            else
            {
                if (udajeZakazka!=null)
                    udajeZakazka.ResetujZalozky();
                stromUtvary1.OpenStromDleNastaveniXML();
            }

            // The search panel is added to this control and positioned near the top-left corner,
            // then raised above the other child controls.
            this.Controls.Add(hledani1);
            hledani1.Location = new Point(30, 30);

            hledani1.BringToFront();
            hledani1.BringToFront();
            hledani1.BringToFront();
            hledani1.BringToFront();
            hledani1.BringToFront();
            hledani1.BringToFront();
            hledani1.BringToFront();
            hledani1.BringToFront();

            // Toolbar and drag-and-drop handlers are attached once per start. UdalostiRegister
            // guards the toolbar ones so they are not added twice.
            UdalostiRegister();
            // Without the "ASPE_edit" role, the buttons for a new job, saving, commissioning and
            // VELNEVIO are disabled for the whole session of the module.
            if (!GlobalObj.PravoZapisu)
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.NovaZakazky, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Zapsat, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Zprovoznit, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.VELNEVIO, false);
            }

            modulIsStarting = false;
            Cursor.Current = kurs;
            _modulIsActive = true;
            // The Tycky button is made visible but unchecked and disabled.
            // tcPravy_SelectionChanged enables it only when the selection-based list tab is shown
            // for a variant node.
            SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.Tycky, false);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tycky, false);
            SdileneObjekty.AppToolBar.VisibleToolBarButton(ToolBarButton.Tycky, true);
            c1CmdMenu_Popup(null,null);

            // When the tree was not reloaded but a job grid argument already exists, the grid
            // refresh flag is turned back on, although it was set false above.
            if (_iXGridZakazka != null &&!bRefreshStrom)
            {
                refresXGrid = true;
            }
            // The timer is started last, after the tree and the handlers are ready. StopModul
            // stops it before releasing anything.
            timer1.Start();
            return true;
        }
        /// <summary>
        /// Saving order matters: the VELNEVIO data and any unsaved job or variant changes are written
        /// before the tree state is stored and the module is released.
        /// </summary>
        public void StopModul()
        {
            // The VELNEVIO data is saved first, while the job detail still stands on that view.
            if (udajeZakazka != null)
            {
                if (udajeZakazka.StojimNaVELNEVIO)
                    udajeZakazka.UlozVELNEVIO();
            }


            stopModul = true;
            timer1.Stop();
            // The removal works even with a new delegate instance, because .NET delegates compare
            // equal by target and method.
            this.TabControlHlavni.SelectedIndexChanged -= new EventHandler(tcPravy_SelectionChanged);
            _modulIsActive = false;
            if (udajeZakazka != null)
            {
                // SaveUdaje(true) runs only when the job or its variant has unsaved changes. Its
                // dialog result is ignored here, so a cancel does not stop the shutdown.
                if (udajeZakazka._boolJeZmena || udajeZakazka._boolJeZmenaVar)
                {
                    udajeZakazka.SaveUdaje(true);
                }
            }
            // The tree state is written to XML before the grid and the module are released, so a
            // later restart with "nenacitej_strom" can reopen it.
            stromUtvary1.ZapisStromDoXML();
            aspeFlexGrid_Seznam1.ZrusGrid();
            SdileneObjekty.ModulASPESpravce.UvolniModulAspe();

            if (udajeUtvar!=null)
            {
                udajeUtvar.Ukonci();
                if (udajeUtvar!=null)
                {
                    udajeUtvar.Dispose();
                    udajeUtvar = null;
                }
            }
            UdalostiUnRegister();

            // Resets the copy state of the grid control and clears its list of variant codes
            // queued for an action.
            if (ucXGrid1 != null)
            {
                ucXGrid1.kopirovat = true;
                ucXGrid1.neniKopirovano=true;
                ucXGrid1.kodVariantyKAkci.Clear();
            }
            if (ucXGrid1.xGrid1.DataSet != null)
            {
                ucXGrid1.xGrid1.vyberOdOznacVsechny();
            }
        }

        #endregion Start stop modulu

        //***************************************************************
        #region UdalostiTV
        private void tabPageUdaje_Enter(object sender, EventArgs e)
        {
            // Each Enter handler acts only when the active tab actually changes. Re-entering the
            // same tab does not reload its data.
            if (GlobalObj._AktivniZalozkaVpravo != EnumZalozkyVpravo.Detail)
            {
                GlobalObj._AktivniZalozkaVpravo = EnumZalozkyVpravo.Detail;
                tabPageUdaje.Select();
            }
        }
        private void tabPageSeznam_Enter(object sender, EventArgs e)
        {
            if (GlobalObj._AktivniZalozkaVpravo != EnumZalozkyVpravo.AspeGrid)
            {
                GlobalObj._AktivniZalozkaVpravo = EnumZalozkyVpravo.AspeGrid;

                // The list grid is rebuilt from the current tree selection each time its tab
                // becomes active, and also on every resize below.
                stromUtvary1.AktualizujGrid();

                tabPageSeznam.Select();
             }
        }

        private void tabPageSeznamDleVyberu_Enter(object sender, EventArgs e)
        {
            if (GlobalObj._AktivniZalozkaVpravo != EnumZalozkyVpravo.SouhrnnySeleGrid)
            {
                GlobalObj._AktivniZalozkaVpravo = EnumZalozkyVpravo.SouhrnnySeleGrid;
                RefreshXGridDleVyberu();
                tabPageSeznamDleVyberu.Select();
            }
        }

        private void tabPageSeznam_Resize(object sender, EventArgs e)
        {
            stromUtvary1.AktualizujGrid();
        }
        
        private void tcPravy_SelectionChanging(object sender, TabControlCancelEventArgs e)
        {

        }
        #endregion UdalostiTV

        //***************************************************************
        #region Hledani
        public Hledani Hled
        {
            get { return hled; }
            set { hled = value; }
        }

        /// <summary>
        /// A new server search runs only when no search is stored or the text has changed.
        /// Otherwise the stored result and the current position in hled are reused. Column 1 of a
        /// result row gives the kind (1 job, 2 variant) and column 0 gives its code. Positions are
        /// 1-based, hence the minus one. For example, with three hits this direction starts at
        /// position 1, which is row 0.
        /// </summary>
        public void  Vyhledano_AspeNahoru(object sender, EventArgs e)
        {
            if (refText == "" || hled.hledanyVyraz!=refText)
            {
                hled.celek = 0;
                hled.aktualniPozice = 0;
                hled.pocty = "";
                nalezeno = vyhledejVeStromuAspe(true);
            }

            if (nalezeno)
            {
                TYP_UZLU typ_uzlu = 0;
                if (Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][1]) == 1)
                {
                    typ_uzlu = TYP_UZLU.UDAJE_ZAKAZKY;
                    // A job node is looked up and selected directly. A variant goes through
                    // NajdiAVyber, which finds and selects it in the tree.
                    stromUtvary1.treeUtvary.SelectedNode = stromUtvary1.NajdiUzel(typ_uzlu, Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][0]));
                }
                else if (Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][1]) == 2)
                {
                    typ_uzlu = TYP_UZLU.VARIANTA;
                    stromUtvary1.NajdiAVyber(typ_uzlu, Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][0]));
                }
            }
        }
        /// <summary>
        /// Same flow as the upward search, but a fresh search starts at the last hit. With three
        /// hits the position is 3, which is row 2.
        /// </summary>
        public void Vyhledano_AspeDolu(object sender, EventArgs e)
        {
            if (refText == "" || hled.hledanyVyraz!=refText)
            {
                hled.celek = 0;
                hled.aktualniPozice = 0;
                hled.pocty = "";
                nalezeno = vyhledejVeStromuAspe(false);
            }

            if (nalezeno)
            {
                TYP_UZLU typ_uzlu = 0;
                if (Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][1]) == 1)
                {
                    typ_uzlu = TYP_UZLU.UDAJE_ZAKAZKY;
                    stromUtvary1.treeUtvary.SelectedNode = stromUtvary1.NajdiUzel(typ_uzlu, Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][0]));
                }
                else if (Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][1]) == 2)
                {
                    typ_uzlu = TYP_UZLU.VARIANTA;
                    stromUtvary1.NajdiAVyber(typ_uzlu, Convert.ToInt32(vyhledano.Tables[0].Rows[hled.aktualniPozice - 1][0]));
                }
            }
        }

        /// <summary>
        /// Stores the search text in refText first, so the callers can detect a changed text next
        /// time. An empty text returns false without querying.
        /// </summary>
        private bool vyhledejVeStromuAspe(bool vzest )
        {
            refText = hled.hledanyVyraz;
            if (hled.hledanyVyraz != "")
            {
                // The sort-by-registration-number setting falls back to false when the
                // configuration value is missing or not a boolean.
                bool dleEvidCis = false;
                try
                {
                    dleEvidCis = Convert.ToBoolean(Konfigurace.VratKonfiguraci("radit_dle_evid_cis"));
                }
                catch (Exception)
                {
                    dleEvidCis = false;
                }
                // The state filter check boxes are passed along, so the hits depend on which job
                // states are currently ticked.
                vyhledano = GlobalObj.modulAspeI.VratVyskytyVyrazuVeStromuAspe(hled.hledanyVyraz, MozneChecked, ProvadeneChecked, DokonceneChecked, NeziskaneChecked,dleEvidCis);
                if (vyhledano.Tables[0].Rows.Count > 0)
                {
                    hled.celek = vyhledano.Tables[0].Rows.Count;
                    if (vzest)
                        hled.aktualniPozice = 1;
                    else
                        hled.aktualniPozice = hled.celek;

                    // The counter text has the form "position z total", for example "1 z 3" for an
                    // upward search with three hits.
                    hled.pocty = hled.aktualniPozice + " z " + hled.celek;

                    return true;
                }

                // With no hits, the user is told, the search panel is reset, and refText is
                // cleared. This forces the next call to search again even with the same text.
                MessageBox.Show(string.Format(StringResource.GetString("strPolVeStromuAspeObsahujiciZnakyNebylaNalezena"), refText));
                hled.doPuvodnihoStavu();
                refText = "";
                return false;
            }

            return false;
        }

        #endregion

        //***************************************************************
        #region ToolBar
        private void tcPravy_SelectionChanged(object sender, EventArgs e)
        {

            // On the documents tab, the documents of the selected node are loaded by its code and
            // node type. A code of zero or less loads with 0,0.
            if (this.tabPageDokumenty == (sender as AspeClient.Tools.AspeBaseTabControl).TabPages[(sender as AspeClient.Tools.AspeBaseTabControl).SelectedIndex]
                && ((TreeView)stromUtvary1.treeUtvary).SelectedNode != null)
            {
                NODEDATA nodeData = (NODEDATA)((TreeView)stromUtvary1.treeUtvary).SelectedNode.Tag;

                int nKodRefDokumentu = nodeData.kod;
                if (nKodRefDokumentu > 0)
                {
                    ctrlDokumenty1.RefreshDokumenty(nKodRefDokumentu, (int)nodeData.TypDatUzlu);
                }
                else
                {
                    ctrlDokumenty1.RefreshDokumenty(0,0);
                }

            }
            // Everything below needs a selected tree node. Without one, the method ends before the
            // licence release and the tree position correction.
            if (((TreeView)stromUtvary1.treeUtvary).SelectedNode == null)
                return;

            if (this.tabPageSeznamDleVyberu == (sender as AspeClient.Tools.AspeBaseTabControl).TabPages[(sender as AspeClient.Tools.AspeBaseTabControl).SelectedIndex]
                && ((NODEDATA)((TreeView)stromUtvary1.treeUtvary).SelectedNode.Tag).TypDatUzlu == TYP_UZLU.VARIANTA)
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tycky, true);
            }
            else if (this.TabControlHlavni.SelectedTab == tabPageUdaje)
            {

                TreeNode uzel = ((TreeView)stromUtvary1.treeUtvary).SelectedNode;
                // For a variant or PODTRIDA node, the job code comes from the parent node's data,
                // so such a node is expected to have a parent. The revision code is read from the
                // variant's parent job and stays -1 when the node code is -1 or the variant cannot
                // be opened.
                if ((uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.VARIANTA
                    || (uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.PODTRIDA)
                {
                    NODEDATA nd = (NODEDATA)uzel.Parent.Tag;
                    int kodRevize = -1;
                    // kod revize, do které patǭí varianta nebo ÚŘ
                    if ((uzel.Tag as NODEDATA).kod != -1)
                    {
                        IVarianta varianta = GlobalObj.modulAspeI.OtevriVariantu((uzel.Tag as NODEDATA).kod);
                        if (varianta != null)
                        {
                            kodRevize = (varianta.Parent as IZakazka).KodVety;
                        }
                    }
                    udajeZakazka.ZobrazVetu(nd.kod, kodRevize, (uzel.Tag as NODEDATA).kod, uzel);
                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tycky, false);
                }
            }
            else
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tycky, false);
            }

            // On the selection-based tab, the grid gets the argument and configuration name that
            // match the node type. Other node types leave the grid arguments unchanged.
            if (this.tabPageSeznamDleVyberu == (sender as AspeClient.Tools.AspeBaseTabControl).TabPages[(sender as AspeClient.Tools.AspeBaseTabControl).SelectedIndex])
            {
                TreeNode uzel = ((TreeView)stromUtvary1.treeUtvary).SelectedNode;
                NODEDATA nodeData = (NODEDATA)uzel.Tag;
                if (nodeData.TypDatUzlu == TYP_UZLU.VARIANTA)
                {
                    ucXGrid1.xGrid1.NastavArgumenty(_iXGridZakazka, GlobalObj.modulAspeI.VratJmenoKonfigurace(TYP_UZLU.VARIANTA));
                }
                else if (nodeData.TypDatUzlu == TYP_UZLU.UDAJE_ZAKAZKY)
                {
                    ucXGrid1.xGrid1.NastavArgumenty(_iXGridUtvar, GlobalObj.modulAspeI.VratJmenoKonfigurace(TYP_UZLU.UDAJE_ZAKAZKY));
                }
                else if (nodeData.TypDatUzlu == TYP_UZLU.PODTRIDA)
                {
                    ucXGrid1.xGrid1.NastavArgumenty(_iXGridVarianta, GlobalObj.modulAspeI.VratJmenoKonfigurace(TYP_UZLU.PODTRIDA));
                }

                // If setting the grid arguments moved the tree selection, the originally selected
                // node is selected again before the grid is filtered.
                if (uzel != ((TreeView)stromUtvary1.treeUtvary).SelectedNode)
                {
                    if (uzel != null)
                    {
                        ((TreeView)stromUtvary1.treeUtvary).SelectedNode = uzel;
                    }
                }

                FiltrovaniGriduPodleZnacky();
            }
            ((ILicence)SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(ModulyHWKlice.XevioSpravceObsahuAspe);
            // Puts the tree back at its standard vertical position and grows its height by the
            // shift, which keeps its bottom edge in place. For example, with Y 50 and a standard
            // of 30, the difference is 20, so the tree moves to 30 and grows by 20.
            if (((Control)stromUtvary1.treeUtvary).Location.Y != iStandardPozStromuY)
            {
                int diff = ((Control)stromUtvary1.treeUtvary).Location.Y - iStandardPozStromuY;

                ((Control)stromUtvary1.treeUtvary).SetBounds(((Control)stromUtvary1.treeUtvary).Location.X, iStandardPozStromuY, ((Control)stromUtvary1.treeUtvary).Width, ((Control)stromUtvary1.treeUtvary).Height + diff);
            }
        }

        /// <summary>
        /// Always returns the index of the detail tab, whatever tab is actually selected.
        /// </summary>
        public override int VybranaZalozkaVpravo
        {
            get
            {
                return base.TabControlHlavni.TabPages.IndexOf(tabPageUdaje);
            }
        }

        #endregion ToolBar

        //***************************************************************
        #region FiltracePodleZnacky
        //***************************************************************
        public void RefreshStromuAspe()
        {
            // ulożeni rozdělané variantY - pokud ji aplikace  neuloží
            // automaticky se zpětvou vazbou na stavbu.
            if (udajeZakazka != null)
            {
                // A Cancel in the save dialog aborts the whole refresh, so the tree stays as it
                // was. After a save, the change flags are cleared so the edit is not offered
                // again.
                if (udajeZakazka._boolJeZmena || udajeZakazka._boolJeZmenaVar)
                {
                    if (udajeZakazka.SaveUdaje(true) == DialogResult.Cancel)
                        return;
                    udajeZakazka.AktivujJeZmena(false);
                }
            }
            // The open state is written to XML before the tree is dropped and the cache is
            // cleared, so the reload works from fresh data.
            stromUtvary1.ZapisStromDoXML();
            stromUtvary1.ZrusStrom();
            GlobalObj.aspeTreeCache.Clear();

            modulIsStarting = true;
            Cursor kurs = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (GlobalObj.aspeTreeCache == null)
            {
                GlobalObj.aspeTreeCache = new AspeTreeCache();
            }
            // As at start-up, the refresh returns the right side to the detail tab before the tree
            // is loaded again.
            GlobalObj._AktivniZalozkaVpravo = EnumZalozkyVpravo.Detail;
            GlobalObj.aspeTreeCache.Clear();
            stromUtvary1.NactiStrom();

            modulIsStarting = false;
        }

        /// <summary>
        /// Routes the standard control refresh to a full tree reload, including the save prompt for
        /// pending edits.
        /// </summary>
        public override void Refresh()
        {
            RefreshStromuAspe();
        }
        #endregion FiltracePodleZnacky

        //***************************************************************
        #region IAspeModul,event - ToolBarButtonClicked
        public TYP_MODULU TypModulu
        {
            get { return TYP_MODULU.Aspe; }
        }
        //UDALOST pro požadavek modulů - tlačítka ToolBaru

        private event ToolBarInterpret.ToolBarButtonClicked eventProToolBarButtonClicked;
        /// <summary>
        /// The toolbar delegates are kept in fields so that the exact instances added can later be
        /// removed. A null field means the handler is not attached.
        /// </summary>
        private event ToolBarInterpret.ToolBarButonMenuExpanding eventToolBarButtonMenuExpandingEvent;
        public  void UdalostiRegister()
        {
            // událost pro tlačítka toolBaru
            if (eventToolBarButtonMenuExpandingEvent == null)
            {
                // Each toolbar handler is attached only if its field is null, so calling this
                // twice does not add a second subscription.
                eventToolBarButtonMenuExpandingEvent = new ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
                SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += eventToolBarButtonMenuExpandingEvent;
            }
            if (eventProToolBarButtonClicked == null)
            {
                eventProToolBarButtonClicked = new ToolBarInterpret.ToolBarButtonClicked(AppToolBar_OnToolBarButtonClickedEvent);
                SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += eventProToolBarButtonClicked;
            }

            // Unlike the toolbar handlers, the drag-and-drop and document handlers have no guard,
            // so each call adds them again. UdalostiUnRegister removes one subscription of each.
            stromUtvary1.treeUtvary.DragDrop += new DragEventHandler(stromUtvary1_DragDrop);
            stromUtvary1.treeUtvary.DragEnter += new DragEventHandler(stromUtvary1_DragEnter);
            DragDropDokumentDto.ClickAddDokToRefDok +=
                new DragDropDokumentDto.ClickAddDokToRefDokHandler(DragDropDokumentDto_ClickAddDokToRefDok);
        }
        public void UdalostiUnRegister()
        {
            if (eventToolBarButtonMenuExpandingEvent != null)
            {
                // Setting the fields back to null after detaching lets the next UdalostiRegister
                // attach the handlers again.
                SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= eventToolBarButtonMenuExpandingEvent;
                eventToolBarButtonMenuExpandingEvent = null;
            }
            if (eventProToolBarButtonClicked != null)
            {
                SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= eventProToolBarButtonClicked;
                eventProToolBarButtonClicked = null;
            }
            stromUtvary1.treeUtvary.DragDrop -= new DragEventHandler(stromUtvary1_DragDrop);
            stromUtvary1.treeUtvary.DragEnter -= new DragEventHandler(stromUtvary1_DragEnter);

            DragDropDokumentDto.ClickAddDokToRefDok -=
                new DragDropDokumentDto.ClickAddDokToRefDokHandler(DragDropDokumentDto_ClickAddDokToRefDok);
        }
        #endregion IAspeModul,event - ToolBarButtonClicked

        /// <summary>
        /// The current element of the module is whatever the tree reports as its current element.
        /// </summary>
        public override AspeServer.Interface.IPrvek Aktualni_IPrvek()
        {
            return stromUtvary1.AktualniPrvekStromu();
        }
        #endregion Implementation of IAspeForm
    }

}
