/*
 * Connects the budget tree, the item grid, the right tab control and the shared application
 * toolbar to this module's handlers, and disconnects the same set of handlers again. When a tree
 * node is selected, ZobrazUdaje picks a detail user control by the node's TYP_UZLU, creates it
 * once, and re-initialises it with the current variant's IVar. It swaps that control into the
 * tpRozpocetUdaje tab and records it in both ucBaseStrongRef and tvRozpocet.ucBaseStrongRef so the
 * tree and this control share it. The remaining handlers run AUER pricing, item copying, object
 * saving and addendum refreshes, and each reloads the tree afterwards where needed. A few
 * accessors pass progress and invoice sums through to modulRozpocet.
 */
#region Using Directives
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using Excel = Microsoft.Office.Interop.Excel;
using AspeClient.Rozpocet.PS;
using AspeClient.Rozpocet.ucUdaje.PR;

#endregion
namespace AspeClient.Rozpocet
{
    public partial class modulRozpocetControl : AspeClient.Tools.AspeControl, IAspeModul
    {
        #region inicializace

        /// <summary>
        /// Subscribes every tree, grid, tab and toolbar event this module handles. It must be
        /// paired with UnRegistraceHandleru, which removes exactly the same delegates; any handler
        /// added here but not removed there stays attached after the module is done.
        /// </summary>
        private void RegistraceHandleru()
        {
            tvRozpocet.OnOceneniPodleDZ += new RozpocetStrom.OceneniPodleDZ(OnOceneniPodleDZ);
            tvRozpocet.OnOceneniPotrebPodleDZ += new RozpocetStrom.OceneniPotrebPodleDZ(OnOceneniPotrebPodleDZ);
            tvRozpocet.OnOceneniPodleStavby += new RozpocetStrom.OceneniPodleStavby(OnOceneniPodleStavby);
            tvRozpocet.OnOceneniPodleObjektoveSkladby += new RozpocetStrom.OceneniPodleObjektoveSkladby(OnOceneniPodleObjektoveSkladby);
            tvRozpocet.OnOceneniPodleDodavatelskeVarianty += new RozpocetStrom.OceneniPodleDodavatelskeVarianty(OnOceneniPodleDodavatelskeVarianty);
            tvRozpocet.OnOceneniPodleExcPeldaria += new RozpocetStrom.OceneniPodleExcPeldaria(OnOceneniPodleExcPeldaria);
            tvRozpocet.OnOceneniPodleAUER += new AspeClient.Rozpocet.RozpocetStrom.OceneniPodleAUER(OnOceneniPodleAUER);
            tvRozpocet.OnTender += new RozpocetStrom.Tender(OnTender);
            tvRozpocet.OnImportExcel += new RozpocetStrom.ImportExcel(OnImportExcel);
            tvRozpocet.OnImportExcelSELDARO20 += new RozpocetStrom.ImportExcelSELDARO20(OnImportExcelSELDARO20);
            tvRozpocet.OnImportXLSRozpad += new RozpocetStrom.ImportXLSRozpad(OnImportXLSRozpad);
            tvRozpocet.OnExportExcel += new RozpocetStrom.ExportExcel(OnExportExcel);
            tvRozpocet.OnExportOHL += new RozpocetStrom.ExportOHL(OnExportOHL);
            tvRozpocet.OnExportRozpoctu7 += new RozpocetStrom.ExportRozpoctu7(OnExportRozpoctu7);
            tvRozpocet.OnExportRozpoctu8 += new RozpocetStrom.ExportRozpoctu8(OnExportRozpoctu8);
            tvRozpocet.OnExportNabidky7 += new RozpocetStrom.ExportNabidky7(OnExportNabidky7);
            tvRozpocet.OnExportNabidky8 += new RozpocetStrom.ExportNabidky8(OnExportNabidky8);
            tvRozpocet.OnPreceneniZmenouOC += new RozpocetStrom.PreceneniZmenouOC(OnPreceneniZmenouOC);
            tvRozpocet.OnPrepocetPodleKoef += new RozpocetStrom.PrepocetPodleKoef(OnPrepocetPodleKoef);
            tvRozpocet.OnPrepocetRozpusteni += new RozpocetStrom.PrepocetRozpusteni(OnPrepocetRozpusteni);
            tvRozpocet.OnHromadnaZmenaPR += new RozpocetStrom.HromadnaZmenaPR(OnHromadnaZmenaPR);
            tvRozpocet.OnHromadnaZmenaObjektu += new RozpocetStrom.HromadnaZmenaObjektu(OnHromadnaZmenaObjektu);
            tvRozpocet.OnHromadnaZmenaDodatku += new RozpocetStrom.HromadnaZmenaDodatku(OnHromadnaZmenaDodatku);
            tvRozpocet.OnAktualizaceDZ += new RozpocetStrom.AktualizaceDZ(OnAktualizaceDZ);
            tvRozpocet.OnSmazPrvky += new RozpocetStrom.SmazPrvky(OnSmazPrvky);
            tvRozpocet.OnKopirujPrvky += new RozpocetStrom.KopirujPrvky(OnKopirujPrvky);
            tvRozpocet.OnAktualizujGrid += new RozpocetStrom.AktualizujGridCallBack(OnAktualizujGrid);
            tvRozpocet.OnAktualizujZmenuVybrane += new RozpocetStrom.AktualizujZmenuVybraneCallBack(OnAktualizujZmenuVybrane);
            tvRozpocet.BeforeSelect += new TreeViewCancelEventHandler(tvRozpocetBeforeSelect);
            dgRozpocet.OnSynchronizujPolozky += new RozpocetGrid.SynchronizaceVybranychPolozekCallBack(OnSynchronizujPolozky);
            tvRozpocet.OnBeforeZalozeniNove += new RozpocetStrom.BeforeZalozeniNoveCallBack(tvRozpocetBeforeZalozeniNove);
            tpRozpocetSeznam.Resize += new System.EventHandler(this.tpRozpocetSeznam_Resize);
            // AppToolBar is a shared object outside this control, so this delegate keeps a
            // reference to tvRozpocet until UnRegistraceHandleru removes it. Toolbar clicks go
            // straight to the tree, not to this control.
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += new ToolBarInterpret.ToolBarButtonClicked(this.tvRozpocet.AppToolBar_OnToolBarButtonClickedEvent);
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += new ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
            tcPravy.SelectedIndexChanged += new EventHandler(tcPravy_SelectionChanged);
            tcPravy.Selecting += new TabControlCancelEventHandler(tcPravy_SelectionChanging);

            dgRozpocet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgRozpocet_MouseUp);

            dgRozpocet.DoubleClick += new System.EventHandler(this.dgRozpocet_DoubleClick);


        }


        /// <summary>
        /// Opens the AUER pricing form for the selected node. It runs only when the variant's
        /// typ_ceny property is 2; the (byte) cast unboxes, so VratVlastnost must return a boxed
        /// byte there or the cast throws.
        /// </summary>
        private void OnOceneniPodleAUER(object sender)
        {

            if ((byte)(AktualniV.Varianta.IVar as AspeServer.Interface.IRstrom).VratVlastnost("typ_ceny") != 2)
            {
                MessageBox.Show(StringResource.GetString("strAkciLzeSpusitiNaStavPrimCen"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            TreeNode tnUzel = tvRozpocet.SelectedNode;
            // Nodes[0] assumes the tree has at least one root node. With an empty tree this
            // indexer throws before the selected-node check below is reached.
            TreeNode tnVybrany = tvRozpocet.Nodes[0];

            if (tnUzel == null)
            {
                MessageBox.Show(StringResource.GetString("strNoKnotSelected"));
                return;
            }

            if (tnUzel != null && tnVybrany != null  && tnUzel.Tag is Uzel)
            {
                Rozpocet.Oceneni.frmOceneniAUER frmOc;
                // When the item detail control is showing, the user is asked about unsaved item
                // changes first. Both No and Cancel stop the pricing, so it only continues on Yes
                // or on any other result.
                if (this.ucBaseStrongRef is AspeClient.Rozpocet.ucUdaje.PR.ucPRUdaje)
                {
                    DialogResult dr = DialogResult.None;
                    dr = DotazPredUlozenimPR();
                    if (dr == DialogResult.No || dr == DialogResult.Cancel)
                        return;
                }
                // With the list tab active and a grid present, the form gets the node type and the
                // items marked in the grid. Otherwise it gets the default TYP_UZLU and a null
                // selection.
                if (JeAktualniSeznam && this.grid != null)
                    frmOc = new AspeClient.Rozpocet.Oceneni.frmOceneniAUER((tnUzel.Tag as Uzel).TypUzlu, this.grid.vyberVratOznacene());
                else
                    frmOc = new AspeClient.Rozpocet.Oceneni.frmOceneniAUER(default(TYP_UZLU), null);

                // A form whose DialogResult is already Cancel right after construction is never
                // shown. A shown form always triggers a tree refresh after it closes, whatever the
                // user chose.
                if (frmOc.DialogResult != DialogResult.Cancel)
                { 
                    frmOc.ucBaseStrongRef = ucBaseStrongRef;
                    frmOc.ShowDialog();
                    tvRozpocet.RefresniStrom();
                }

            }
        }

        /// <summary>
        /// Mirrors RegistraceHandleru, only in a slightly different order. Removing a freshly
        /// created delegate works because delegate equality compares the target object and the
        /// method, and removing one that was never added does nothing.
        /// </summary>
        private void UnRegistraceHandleru()
        {
            tvRozpocet.OnOceneniPodleDZ -= new RozpocetStrom.OceneniPodleDZ(OnOceneniPodleDZ);
            tvRozpocet.OnOceneniPotrebPodleDZ -= new RozpocetStrom.OceneniPotrebPodleDZ(OnOceneniPotrebPodleDZ);
            tvRozpocet.OnOceneniPodleStavby -= new RozpocetStrom.OceneniPodleStavby(OnOceneniPodleStavby);
            tvRozpocet.OnOceneniPodleObjektoveSkladby -= new RozpocetStrom.OceneniPodleObjektoveSkladby(OnOceneniPodleObjektoveSkladby);
            tvRozpocet.OnOceneniPodleDodavatelskeVarianty -= new RozpocetStrom.OceneniPodleDodavatelskeVarianty(OnOceneniPodleDodavatelskeVarianty);
            tvRozpocet.OnOceneniPodleExcPeldaria -= new RozpocetStrom.OceneniPodleExcPeldaria(OnOceneniPodleExcPeldaria);
            tvRozpocet.OnOceneniPodleAUER -= new AspeClient.Rozpocet.RozpocetStrom.OceneniPodleAUER(OnOceneniPodleAUER);
            tvRozpocet.OnTender -= new RozpocetStrom.Tender(OnTender);
            tvRozpocet.OnImportExcel -= new RozpocetStrom.ImportExcel(OnImportExcel);
            tvRozpocet.OnImportExcelSELDARO20 -= new RozpocetStrom.ImportExcelSELDARO20(OnImportExcelSELDARO20);
            tvRozpocet.OnImportXLSRozpad -= new RozpocetStrom.ImportXLSRozpad(OnImportXLSRozpad);
            tvRozpocet.OnExportExcel -= new RozpocetStrom.ExportExcel(OnExportExcel);
            tvRozpocet.OnExportRozpoctu7 -= new RozpocetStrom.ExportRozpoctu7(OnExportRozpoctu7);
            tvRozpocet.OnExportRozpoctu8 -= new RozpocetStrom.ExportRozpoctu8(OnExportRozpoctu8);
            tvRozpocet.OnExportNabidky7 -= new RozpocetStrom.ExportNabidky7(OnExportNabidky7);
            tvRozpocet.OnExportNabidky8 -= new RozpocetStrom.ExportNabidky8(OnExportNabidky8);
            tvRozpocet.OnExportOHL -= new RozpocetStrom.ExportOHL(OnExportOHL);
            tvRozpocet.OnPreceneniZmenouOC -= new RozpocetStrom.PreceneniZmenouOC(OnPreceneniZmenouOC);
            tvRozpocet.OnPrepocetPodleKoef -= new RozpocetStrom.PrepocetPodleKoef(OnPrepocetPodleKoef);
            tvRozpocet.OnPrepocetRozpusteni -= new RozpocetStrom.PrepocetRozpusteni(OnPrepocetRozpusteni);
            tvRozpocet.OnHromadnaZmenaPR -= new RozpocetStrom.HromadnaZmenaPR(OnHromadnaZmenaPR);
            tvRozpocet.OnHromadnaZmenaObjektu -= new RozpocetStrom.HromadnaZmenaObjektu(OnHromadnaZmenaObjektu);
            tvRozpocet.OnHromadnaZmenaDodatku -= new RozpocetStrom.HromadnaZmenaDodatku(OnHromadnaZmenaDodatku);
            tvRozpocet.OnAktualizaceDZ -= new RozpocetStrom.AktualizaceDZ(OnAktualizaceDZ);
            tvRozpocet.OnSmazPrvky -= new RozpocetStrom.SmazPrvky(OnSmazPrvky);
            tvRozpocet.OnKopirujPrvky -= new RozpocetStrom.KopirujPrvky(OnKopirujPrvky);
            tvRozpocet.OnAktualizujGrid -= new RozpocetStrom.AktualizujGridCallBack(OnAktualizujGrid);
            tvRozpocet.OnAktualizujZmenuVybrane -= new RozpocetStrom.AktualizujZmenuVybraneCallBack(OnAktualizujZmenuVybrane);
            tvRozpocet.BeforeSelect -= new TreeViewCancelEventHandler(tvRozpocetBeforeSelect);
            dgRozpocet.OnSynchronizujPolozky -= new RozpocetGrid.SynchronizaceVybranychPolozekCallBack(OnSynchronizujPolozky);
            tvRozpocet.OnBeforeZalozeniNove -= new RozpocetStrom.BeforeZalozeniNoveCallBack(tvRozpocetBeforeZalozeniNove);
            tpRozpocetSeznam.Resize -= new System.EventHandler(this.tpRozpocetSeznam_Resize);
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= new ToolBarInterpret.ToolBarButtonClicked(this.tvRozpocet.AppToolBar_OnToolBarButtonClickedEvent);
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= new ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
            tcPravy.SelectedIndexChanged -= new EventHandler(tcPravy_SelectionChanged);
            tcPravy.Selecting -= new TabControlCancelEventHandler(tcPravy_SelectionChanging);

            dgRozpocet.DoubleClick -= new System.EventHandler(this.dgRozpocet_DoubleClick);
            dgRozpocet.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.dgRozpocet_MouseUp);

        }


        #endregion


        /// <summary>
        /// Shows the detail panel for the selected tree node, or does nothing when no node is
        /// selected. The node's Tag is cast directly to Uzel, so any other tag type throws here.
        /// </summary>
        public void ZobrazUdaje()
        {
            //wait
            bool confirm = false; 
            if (tvRozpocet.SelectedNode != null)
            {
                // confirm is true only when this call switched the cursor to waiting. A nested
                // call that finds the wait cursor already set leaves restoring it to the outer
                // caller.
                confirm = WaitingCursor(this, true);
                Uzel uzel = (Uzel)tvRozpocet.SelectedNode.Tag;
                // If ZadnaZmena returns false the panel is not switched; the cursor is restored
                // and the previous detail control stays visible.
                if (!tvRozpocet.ZadnaZmena(tvRozpocet.SelectedNode, uzel, true))   // zalozeno, zda se jedna o zmenu nebo ne
                {
                    if (confirm)
                        WaitingCursor(this, false);
                    return;
                }

                // Root nodes get a null parent. The dodatek and planPrimRezijni branches read
                // uzelParent.TypUzlu without a null check, so they expect the node to have a
                // parent.
                Uzel uzelParent;
                if (tvRozpocet.SelectedNode.Parent != null)
                    uzelParent = (Uzel)tvRozpocet.SelectedNode.Parent.Tag;
                else uzelParent = null;

                TYP_UZLU tu = uzel.TypUzlu;
                switch (tu)
                {
                    #region variantni zakazka
                    // Each branch follows the same pattern: the tab page is cleared only when a
                    // different control type is showing, the cached control is reused, and the
                    // shared references are updated. Only then is the node's data loaded.
                    case TYP_UZLU.zakazka:
                        if (!(ucBaseStrongRef is AspeClient.modulAspe.UdajeZakazka))
                        {
                            if (this.ucBaseStrongRef != null)
                            {
                                this.tpRozpocetUdaje.Controls.Clear();
                            }

                            if (ucVZ == null)
                                ucVZ = new AspeClient.modulAspe.UdajeZakazka();

                            tvRozpocet.ucBaseStrongRef = ucBaseStrongRef = ucVZ;
                            tpRozpocetUdaje.Controls.Add(ucVZ);
                            ucVZ.Dock = DockStyle.Fill;
                        }
                        // Runs on every selection, including when the zakazka control was already
                        // visible. It reloads the record for kodVarianty and the tree's mark and
                        // name.
                        ucVZ.ZobrazVetu(kodVarianty);
                        NactiZnackaNazevZakStrom();
                        break;
                    #endregion
                    #region stavebni dil
                    case TYP_UZLU.stavDil:
                        if (!(ucBaseStrongRef is AspeClient.Rozpocet.ucUdaje.ucSDudaje))
                        {
                            if (this.ucBaseStrongRef != null)
                            {
                                this.tpRozpocetUdaje.Controls.Clear();
                            }
                            // The control is built once per module. On later switches Init rebinds
                            // it to the current variant's IVar, because the variant may have
                            // changed since it was created.
                            if (ucSD == null)
                                this.ucSD = new AspeClient.Rozpocet.ucUdaje.ucSDudaje(AktualniV.Varianta.IVar);
                            else
                                this.ucSD.Init(AktualniV.Varianta.IVar);

                            tpRozpocetUdaje.Controls.Add(this.ucSD);
                            tvRozpocet.ucBaseStrongRef = ucBaseStrongRef = ucSD;

                            ucSD.OnAktualniUdajeZmeneny += new AspeClient.Rozpocet.ucUdaje.ucUdajeBase.AktualniUdajeZmenenyCallBack(AktualizujStavIkon);
                            ucSD.Dock = DockStyle.Fill;
                        }
                        // Pumps pending window messages so the newly docked control is laid out
                        // before Zobraz fills it with data.
                        Application.DoEvents();
                        ucSD.Zobraz(uzel, uzelParent);
                        break;
                    #endregion
                    #region dodatek
                    case TYP_UZLU.dodatek:
                        // Layout is suspended for the whole branch and resumed only after Zobraz,
                        // so clearing, adding and docking cause a single relayout.
                        this.tpRozpocetUdaje.SuspendLayout();
                        if (this.zmenaDod && ucOb != null)
                            ucOb.ZmenaDod = true;

                        // The object control is rebuilt when the parent node is itself a dodatek,
                        // even if that control type is already showing. For other parents this
                        // happens only when a different control type is showing.
                        if (uzelParent.TypUzlu == TYP_UZLU.dodatek || !(ucBaseStrongRef is AspeClient.Rozpocet.ucUdaje.ucObjektUdaje))
                        {
                            // The first creation wires the supplier subcontrol back to the tree
                            // and hands it to tvRozpocet._ucDodavateleSplitRef. It also connects
                            // the save, addendum-change and provisional-price events that the
                            // later handlers rely on.
                            if (ucOb == null)
                            {
                                ucOb = new AspeClient.Rozpocet.ucUdaje.ucObjektUdaje(AktualniV.Varianta.IVar);
                                ucOb.ZmenaDod = tvRozpocet.ZmenaDod;
                                ucOb.ucDodavatele1.ucRozpocetStrom = this.tvRozpocet;
                                tvRozpocet._ucDodavateleSplitRef = ucOb.ucDodavatele1;
                                ucOb.OnAktualniUdajeZmeneny += new AspeClient.Rozpocet.ucUdaje.ucUdajeBase.AktualniUdajeZmenenyCallBack(AktualizujStavIkon);
                                ucOb.clickZmenaDodatky += new AspeClient.Rozpocet.ucUdaje.ucObjektUdaje.ClickZmenaDodatky(ZmenaDodatkuNaObjektu);
                                ucOb.clickUloz += new AspeClient.Rozpocet.ucUdaje.ucObjektUdaje.ClickUloz(UlozANactiObjekt);
                                ucOb.AfterSchvaleniPolozekSProzatimniCenou += new EventHandler(ucOb_AfterSchvaleniPolozekSProzatimniCenou);
                            }
                            else
                            {
                                ucOb.Init(AktualniV.Varianta.IVar);
                                // A ZmenaDod already set to true on the reused control is kept;
                                // only a false value is refreshed from the tree.
                                if (!ucOb.ZmenaDod)
                                    ucOb.ZmenaDod = tvRozpocet.ZmenaDod;
                            }
                            // The page is cleared only when ucOb is not already on it, so a nested
                            // dodatek selection keeps the same control instance in place.
                            if (!this.tpRozpocetUdaje.Controls.Contains(this.ucOb))
                            {
                                tpRozpocetUdaje.Controls.Clear();
                                this.tpRozpocetUdaje.Controls.Add(this.ucOb);
                            }
                            tvRozpocet.ucBaseStrongRef = ucBaseStrongRef = ucOb;
                            ucOb.Dock = DockStyle.Fill;
                        }
                        Application.DoEvents();
                        ucOb.Zobraz(uzel, uzelParent);
                        this.tpRozpocetUdaje.ResumeLayout();
                        // ZmenaDod is reset after every dodatek display, so it affects only the
                        // next display.
                        ZmenaDod = false;
                        break;
                    #endregion
                    #region PR
                    case TYP_UZLU.polSoupisu:
                        // Unlike the other branches, the page is not cleared when the PR control
                        // is already showing. The control is always re-initialised below, because
                        // it is bound to the specific node.
                        if (this.ucBaseStrongRef != null)
                        {
                            if (!(ucBaseStrongRef is AspeClient.Rozpocet.ucUdaje.PR.ucPRUdaje))
                                this.tpRozpocetUdaje.Controls.Clear();
                        }
                        if (ucPR == null)
                            this.ucPR = new AspeClient.Rozpocet.ucUdaje.PR.ucPRUdaje(AktualniV.Varianta.IVar, uzel);
                        else
                            this.ucPR.Init(AktualniV.Varianta.IVar, uzel);
                        ucPR.modulRozpocetControl = this;

                        // The realization subcontrol is owned by ucPR and is created or rebound
                        // together with it, passing ucPR as its owner.
                        if (ucPR.ucPRRealizace == null)
                            ucPR.ucPRRealizace = new AspeClient.Rozpocet.ucUdaje.PR.ucPRUdajeRealizace(AktualniV.Varianta.IVar, ucPR);
                        else
                            ucPR.ucPRRealizace.Init(AktualniV.Varianta.IVar, ucPR);

                        // object.Equals compares the boxed values with their types, so this
                        // matches only when typ_hgm is a boxed byte 0; an int 0 would fall into
                        // the else branch. In that case the realization and RC tabs are removed,
                        // along with the HGM strip in the left panel.
                        if (object.Equals((AktualniV.Varianta.IVar as AspeServer.Interface.IRstrom).VratVlastnost("typ_hgm"), (byte)0))
                        {
                            if (ucPR != null)
                                ucPR.RemoveTabPages(new TabPage[] { ucPR.tpRealizace, ucPR.tpRC });
                            if (LevyPanel.Controls.Contains(ucDolniListaHGMStrom1))
                                LevyPanel.Controls.Remove(ucDolniListaHGMStrom1);
                        }
                        else
                        {
                            if (ucPR != null)
                                if (!object.Equals((AktualniV.Varianta.IVar as AspeServer.Interface.IRstrom).VratVlastnost("typ_stav"), (byte)2))
                                {
                                    ucPR.RemoveTabPages(new TabPage[] { ucPR.tpRealizace });
                                }
                                else
                                {
                                    if (ucPR.tcPR != null && ucPR.tpRealizace != null && !ucPR.tcPR.TabPages.Contains(ucPR.tpRealizace))
                                        ucPR.InsertTabPage(ucPR.tpRealizace, 1);

                                }
                        }

                        // tabControl1 is physically moved: into the realization split container
                        // when that tab is selected, otherwise back to panel10. The date editors
                        // update the realization view only while it is the selected tab, and
                        // removing handlers that are not attached does nothing.
                        if (ucPR.tcPR.SelectedTab == ucPR.tpRealizace)
                        {
                            ucPR.tabControl1.Parent = ucPR.ucPRRealizace.splitContainer1.Panel2;
                            ucPR.c1DateEditDokonceni.ValueChanged += new EventHandler(ucPR.ucPRRealizace.NastavObrProDobu);
                            ucPR.c1DateEditZahajeni.ValueChanged += new EventHandler(ucPR.ucPRRealizace.NastavObrProDobu);
                        }
                        else
                        {
                            ucPR.tabControl1.Parent = ucPR.panel10;
                            ucPR.c1DateEditDokonceni.ValueChanged -= new EventHandler(ucPR.ucPRRealizace.NastavObrProDobu);
                            ucPR.c1DateEditZahajeni.ValueChanged -= new EventHandler(ucPR.ucPRRealizace.NastavObrProDobu);
                        }

                        tvRozpocet.ucBaseStrongRef = ucBaseStrongRef = ucPR;
                        // Defaults to an item not created by an addendum. For a Kod other than -1
                        // the stored item is looked up by its tree code and predecessor code; a
                        // ZalozenaDodatkem other than -1 marks it as an addendum item.
                        DataPRsDodatkem dataDod = new DataPRsDodatkem();
                        if (uzel.Kod != -1)
                        {
                            if (AktualniV.Varianta.IVar.VratPolozkuRozpoctu(uzel.KodRStrom, uzel.KodPredchudceRStrom).ZalozenaDodatkem != -1)
                            {
                                dataDod.s_dodatkem = true;
                                // navazujici is true only when the parent node is also a
                                // polSoupisu, meaning an item nested under another item.
                                if (uzelParent.TypUzlu == TYP_UZLU.polSoupisu)
                                    dataDod.navazujici = true;
                                else dataDod.navazujici = false;
                            }
                        }

                        // The addendum data must be set before Zobraz so the control shows the
                        // item in the right addendum mode.
                        ucPR.InicializujProDodatky(dataDod);

                        ucPR.Dock = DockStyle.Fill;
                        this.tpRozpocetUdaje.Controls.Add(this.ucPR);
                        ucPR.OnAktualniUdajeZmeneny += new AspeClient.Rozpocet.ucUdaje.ucUdajeBase.AktualniUdajeZmenenyCallBack(AktualizujStavIkon);

                        ucPR.tpRealizace.Controls.Add(ucPR.ucPRRealizace);
                        ucPR.ucPRRealizace.Dock = DockStyle.Fill;
                        ucPR.ucPRRealizace.OnAktualniUdajeZmeneny += new AspeClient.Rozpocet.ucUdaje.ucUdajeBase.AktualniUdajeZmenenyCallBack(AktualizujStavIkon);
                        ucPR.Zobraz(uzel, uzelParent);

                        Application.DoEvents();
                        // The realization subcontrol is filled only when its tab is selected, so
                        // hidden realization data is not loaded.
                        if (ucPR.tcPR.SelectedTab == ucPR.tpRealizace)
                            ucPR.ucPRRealizace.Zobraz(uzel, uzelParent);
                        break;
                    #endregion
                    #region dodatkova PR
                    case TYP_UZLU.planPrimRezijni:
                        // The node's own Uzel is changed in place, since Uzel is a reference type
                        // stored in the node's Tag. From then on this node goes through the
                        // polSoupisu branch, while this call continues here.
                        uzel.TypUzlu = TYP_UZLU.polSoupisu;
                        // This branch always clears the page when any control is showing, even if
                        // the PR control is already there.
                        if (this.ucBaseStrongRef != null)
                        {
                            this.tpRozpocetUdaje.Controls.Clear();
                        }
                        if (ucPR == null)
                            ucPR = new AspeClient.Rozpocet.ucUdaje.PR.ucPRUdaje(AktualniV.Varianta.IVar, uzel);
                        else
                            ucPR.Init(AktualniV.Varianta.IVar, uzel);


                        ucPR.Dock = DockStyle.Fill;
                        tpRozpocetUdaje.Controls.Add(ucPR);
                        tvRozpocet.ucBaseStrongRef = ucBaseStrongRef = ucPR;
                        ucPR.OnAktualniUdajeZmeneny += new AspeClient.Rozpocet.ucUdaje.ucUdajeBase.AktualniUdajeZmenenyCallBack(AktualizujStavIkon);
                        // Loads the addenda of the dodatek ancestor found from the parent node's
                        // codes. Only the second table of the returned DataSet is used below, so
                        // it must have at least two tables.
                        DataSet dataSet = ((AktualniV.Varianta.IVar as AspeServer.Interface.IRstrom).ParentSpecif(TYP_UZLU.dodatek, uzelParent.KodRStrom, uzelParent.KodPredchudceRStrom) as AspeServer.Interface.IEtapa).VratDodatky();

                        if (dataSet.Tables[1].Rows.Count > 0)
                        {
                            DataPRsDodatkem dataDodatek = new DataPRsDodatkem();
                            dataDodatek.s_dodatkem = true;
                            if (uzelParent.TypUzlu == TYP_UZLU.polSoupisu)
                                dataDodatek.navazujici = true;
                            else dataDodatek.navazujici = false;

                            // The rows are sorted ascending by znacka and the last one is taken,
                            // so the kod of the highest znacka is used. For example, with znacka
                            // values 1, 2 and 3 the row with 3 is chosen. Invoiced and billed
                            // quantities start at zero for the new item.
                            DataRow[] datRadky = dataSet.Tables[1].Select("", "znacka");
                            dataDodatek.KodDod = (int)datRadky[datRadky.Length - 1]["kod"];
                            dataDodatek.mnozstviFak = 0;
                            dataDodatek.mnozstviPro = 0;
                            ucPR.InicializujProDodatky(dataDodatek);
                        }
                        else ucPR.InicializujProDodatky(new DataPRsDodatkem());

                        Application.DoEvents();
                        ucPR.Zobraz(uzel, uzelParent);
                        break;
                    #endregion
                    #region rozpocet
                    // Neither rozpocet nor kapitola shows anything; whatever detail control was
                    // visible before stays on the page.
                    case TYP_UZLU.rozpocet:
                        break;
                    #endregion
                    #region milnik
                    case TYP_UZLU.milnik:
                        // Same create-once, Init-later pattern as the other branches. The
                        // icon-state handler is attached only when switching to this control type.
                        if (!(ucBaseStrongRef is AspeClient.Rozpocet.ucUdaje.PR.ucMilnik))
                        {
                            if (this.ucBaseStrongRef != null)
                            {
                                this.tpRozpocetUdaje.Controls.Clear();
                            }
                            if (ucMil == null)
                                ucMil = new ucMilnik(AktualniV.Varianta.IVar);
                            else
                                ucMil.Init(AktualniV.Varianta.IVar);
                            tpRozpocetUdaje.Controls.Add(ucMil);
                            tvRozpocet.ucBaseStrongRef = ucBaseStrongRef = ucMil;
                            ucMil.Dock = DockStyle.Fill;
                            ucMil.OnAktualniUdajeZmeneny += new AspeClient.Rozpocet.ucUdaje.ucUdajeBase.AktualniUdajeZmenenyCallBack(AktualizujStavIkon);
                        }
                        Application.DoEvents();
                        ucMil.Zobraz(uzel, uzelParent);

                        break;
                    #endregion
                    #region kapitola
                    case TYP_UZLU.kapitola:
                        break;
                    #endregion
                }
                // Restores the default cursor only when this call set the wait cursor. An
                // exception in the switch skips this line.
                if (confirm)
                    WaitingCursor(this, false);
            }
        }


        /// <summary>
        /// Sets or clears the wait cursor on the top-level window, preferring AppForm over the
        /// given control and climbing to the root parent. Asking for waiting while it is already
        /// set returns false and changes nothing, which ZobrazUdaje uses to avoid resetting a
        /// cursor that an outer call owns.
        /// </summary>
        private bool WaitingCursor(Control c, bool Waiting)
        {
            if (AspeClient.Tools.SdileneObjekty.AppForm != null)
                c = AspeClient.Tools.SdileneObjekty.AppForm;
            while (c.Parent != null)
                c = c.Parent;
            if (c != null)
            {
                if (Waiting)
                    if (c.Cursor == Cursors.WaitCursor)
                        return false;

                c.Cursor = Waiting ? Cursors.WaitCursor : Cursors.Default;
                return true;
            }
            return false;
        }

        /// <summary>
        /// When the main form is maximized, this control is resized to the form's client width
        /// minus the left panel, with the left panel's height. For example, a 1280-pixel client
        /// width with a 300-pixel left panel gives 980.
        /// </summary>
        public void SrovnejOkno()
        {
            if (AspeClient.Tools.SdileneObjekty.AppForm.WindowState == FormWindowState.Maximized)
                base.UpdateBounds(base.Left, base.Top, AspeClient.Tools.SdileneObjekty.AppForm.ClientSize.Width - this.LevyPanel.Width, LevyPanel.Height);
            else
            {  // hack protoze winforms ma problemy kdyz se zmeni size za velikost formu
                // Shrinking the form by one pixel and growing it back forces a full relayout; the
                // final size equals the starting size.
                AspeClient.Tools.SdileneObjekty.AppForm.Size = new Size(AspeClient.Tools.SdileneObjekty.AppForm.Size.Width - 1,
                            AspeClient.Tools.SdileneObjekty.AppForm.Size.Height - 1);
                AspeClient.Tools.SdileneObjekty.AppForm.Size = new Size(AspeClient.Tools.SdileneObjekty.AppForm.Size.Width + 1,
                    AspeClient.Tools.SdileneObjekty.AppForm.Size.Height + 1);
            }

        }

        /// <summary>
        /// This and the following four accessors pass their arguments unchanged to modulRozpocet
        /// and return its result without further processing.
        /// </summary>
        public decimal VratProvedeno(int kod)
        {
            return modulRozpocet.VratProvedeno(kod);
        }

        public decimal VratProvedenoObdobi(int kod, DateTime zah, DateTime dok)
        {
            return modulRozpocet.VratProvedenoObdobi(kod, zah, dok);
        }

        public decimal VratCenuFakturyNC(int kod)
        {
            return modulRozpocet.VratCenuFakturyNC(kod);
        }

        public decimal VratCenuFakturyOC(int kod)
        {
            return modulRozpocet.VratCenuFakturyOC(kod);
        }

        public decimal VratCerpano(int kod)
        {
            return modulRozpocet.VratCerpano(kod);
        }

        [ModifyAttribute("JD", "22.2.2005", TypUpravy.doplneni)]
        [ModifyAttribute("JD", "23.2.2005", TypUpravy.uprava, Popis = "Pridana podminka zda je grid == null")]
        private void OnKopirujPrvky(object sender)
        {
            // Copies the selected node's object. SelectedNode must be non-null here, since its Tag
            // is read without a check.
            tvRozpocet.Focus();
            Uzel uzel = (Uzel)tvRozpocet.SelectedNode.Tag;
            KopieObjektu kop;
            // Marked grid items are passed only when the list tab is active and a grid exists;
            // otherwise the copy dialog gets an empty list instead of null.
            if (JeAktualniSeznam && this.grid != null)
                kop = new KopieObjektu(uzel.Kod, grid.vyberVratOznacene(), uzel.TypUzlu, true);
            else
                kop = new KopieObjektu(uzel.Kod, new ArrayList(), uzel.TypUzlu, true);
            kop.ShowDialog();
            // When the dialog reports a change to the current budget, the whole tree is destroyed
            // and rebuilt rather than refreshed.
            if (kop.ZmenaAktRozpoctu)
            {
                tvRozpocet.ZrusStrom();
                tvRozpocet.VytvorStrom();
                if (pso != null && object.Equals((AktualniV.Varianta.IVar as AspeServer.Interface.IRstrom).VratVlastnost("typ_hgm"), (byte)1))//smerujici na ps i na osu
                    pso.Refresh();
            }
        }

        /// <summary>
        /// Attached to ucObjektUdaje.clickUloz in the dodatek branch of ZobrazUdaje. It saves the
        /// current tree node through the tree, passing DialogResult.Yes.
        /// </summary>
        private void UlozANactiObjekt(object sender, EventArgs e)
        {
            tvRozpocet.UlozeniAktUzlu(DialogResult.Yes);
        }

        /// <summary>
        /// Attached to ucObjektUdaje.clickZmenaDodatky. Only the code 2 triggers a tree refresh;
        /// any other value of co is ignored.
        /// </summary>
        [ModifyAttribute("JD", "1.6.2005", TypUpravy.doplneni)]
        private void ZmenaDodatkuNaObjektu(object sender, int co)
        {
            if (co == 2) //bylo provedeno mazani objektu se zmenou(mazal se objekt na zakaz. dil)
                tvRozpocet.RefresniStrom();
        }
    }
}
