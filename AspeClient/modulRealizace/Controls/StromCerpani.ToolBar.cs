/*
 * Handles two application-toolbar events for the tree control, and acts only while the left tab
 * control shows tabPageCerpani. When a button's drop-down is about to expand, the expanding
 * handler fills the event args with commands. Which commands appear, and whether they are enabled,
 * depends on the button, the selected node's TYP_UZLU, the sender menu's name, write permission,
 * user roles and module flags. When a button or command is clicked, the clicked handler reads
 * tbbc.Tag and dispatches to protocol creation, ProvedAkci, the copy dialog in OnKopirujPrvky or
 * the main form's menu handler. Most data-changing paths end by reloading the tree with NactiStrom
 * and, when the synchro grid tab is shown, rebuilding that grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using System.Web.Services.Protocols;
using System.Collections;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeServer;
using AspeServer.Interface;

using AspeClient;

using AspeClient.Tools;
using AspeClient.modulRealizace.Akce;
using AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani;
using AspeClient.modulRealizace.Controls.ZjistovaciProtokoly;
using AspeClient.modulAspe;


using System.Text;
using Aldemex.Dms.Shared;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Command;
using AspeClient.modulWorkflow;
using AspeClient.modulAspe.Komponenty;


namespace AspeClient.modulRealizace.Controls
{
    public partial class StromCerpani : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Builds the drop-down for the expanding toolbar button. It adds nothing when another left
        /// tab is active or no node is selected. The Export case of the click handler tests
        /// tbbc.Tag for the same "pol_z_rozp" string, ints and SeznamAkciCerpani values used here,
        /// so the values passed to the commands must stay in step with that handler and with
        /// ProvedAkci.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
        {



            // Only the tabPageCerpani tab of the left tab control is served; for any other tab
            // this handler leaves the drop-down untouched.
            if (_hlavni.tcLevy.SelectedTab != _hlavni.tabPageCerpani)
            {
                return;
            }

            if (treeView1.SelectedNode == null)
                return;

            // SaveAktual(true) runs on every expansion that passes both guards, before any item is
            // added.
            SaveAktual(true);

            // The main form's c1CmdMenu is first refreshed through c1CmdMenu_Popup with argument
            // 1. Each of its links is then mirrored as a command whose Tag is the underlying
            // C1Command, and on click that Tag goes to c1CmdRozvazovani_Click. The switch below
            // has no case for this button.
            if (tbbc.Button == ToolBarButton.ModulStromCerpaniMenu)
            {
                _hlavni.c1CmdMenu_Popup(null, null, 1);

                foreach (C1CommandLink cmd in _hlavni.c1CmdMenu.CommandLinks)
                {
                    ToolBarButtonCommand cmdTemp = new ToolBarButtonCommand(cmd.Text, "Rozvazovani");
                    cmdTemp.Enabled = GlobalObj.PravoZapisu;
                    cmdTemp.Tag = cmd.Command;
                    cmdTemp.Checked = cmd.Command.Checked;
                    tbbc.AddCommand(cmdTemp);
                }
            }

            // tbcTemp holds the command just added, so its Enabled or Checked can be set right
            // after AddCommand. The assignment inside the AddCommand call adds and captures in one
            // step.
            ToolBarButtonCommand tbcTemp = null;

            switch (tbbc.Button)
            {
                // No protocol-creation item is offered while the shown protocol control is flagged
                // _boolJeFiktivni.
                case ToolBarButton.GenerujVZP:
                    if (ucZjistovaciProkol != null && ucZjistovaciProkol._boolJeFiktivni)
                    {
                        return;
                    }

                    TreeNode tn = treeView1.SelectedNode;

                    if (tn == null)
                    {
                        return;
                    }

                    // mn is used without a null check, so every node reaching this point must
                    // carry a NODEDATA Tag.
                    NODEDATA mn = tn.Tag as NODEDATA;

                    AspeServer.Interface.IEtapa etapa = null;

                    switch (mn.TypDatUzlu)
                    {
                        // For an Etapa node the command is added only if no ancestor already has a
                        // protocol and the stage returned by VratEtapu allows one below it. The
                        // click handler applies the same test before calling ZalozitZjiProPodUzel.
                        case AspeSdilene.Enums.TYP_UZLU.Etapa:

                            etapa = null;

                            etapa = _var.VratEtapu(mn.KodRStrom, mn.KodRStromPredchudce);

                            if ((!UzelMaNadSebouZjistovaciProtokol(tn)) && etapa.LzePodObjektZalozitZjistovaciProtokol())
                            {
                                tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.VratString("strNewDeclaratoryProtocol"), tn));
                                tbcTemp.Enabled = GlobalObj.PravoZapisu;

                                // When zobrazitStavZP is true for the variant kod in the first
                                // cached Varianta row, the item is also disabled unless the user's
                                // roles include REAL_NESCHV_ZP_edit for the configured rezim. In
                                // that case write permission alone is not enough.
                                if (SdileneObjekty.ModulASPESpravce.VratModulRealizace().zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                                {
                                    if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
                                        tbcTemp.Enabled = false;
                                }
                            }

                            break;

                        // A DilciPolozka node always gets the item, under the same permission and
                        // role rules as Etapa. On click, the protocol is created under this node's
                        // parent.
                        case AspeSdilene.Enums.TYP_UZLU.DilciPolozka:

                            AspeServer.Interface.ImodulRealizace modul = null;

                            modul = SdileneObjekty.ModulASPESpravce.VratModulRealizace();

                            tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.VratString("strNewDeclaratoryProtocol"), tn));
                            tbcTemp.Enabled = GlobalObj.PravoZapisu;

                            if (modul.zobrazitStavZP((int)dsTreeCache.Tables["Varianta"].Rows[0]["kod"]))
                            {
                                if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL_NESCHV_ZP_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
                                    tbcTemp.Enabled = false;
                            }


                            break;

                        // Agregace and ZakazkaPolozka nodes get strZalozValZP instead; the click
                        // handler routes these two types to ZalozitValorizacniZP.
                        case AspeSdilene.Enums.TYP_UZLU.Agregace:
                        case AspeSdilene.Enums.TYP_UZLU.ZakazkaPolozka:

                            tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.VratString("strZalozValZP"), tn));
                            tbcTemp.Enabled = GlobalObj.PravoZapisu;

                            break;
                    }

                    break;
                // Export serves several drop-down menus, and the sender C1CommandMenu's Name picks
                // which list is built. Any other sender, including a non-menu sender, gets the
                // full menu in the final else.
                case ToolBarButton.Export:

                    // tnSelect and Typ_CErpaneho_Obdobi are fields, so the node and period type
                    // captured here stay set after this handler returns.
                    tnSelect = treeView1.SelectedNode;
                    if (tnSelect == null) return;
                    Typ_CErpaneho_Obdobi = _hlavni.NastavTypObdobiCerpani;

                    if (sender is C1CommandMenu && (sender as C1CommandMenu).Name == "c1CommandMenuImpZPOst")
                    {

                        // Each int becomes the action on click by a direct cast to
                        // SeznamAkciCerpani; for example, strImportXC4 carries 10.
                        tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportZP"), 5));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("ImportZP8");


                        tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportXC4"), 10));
                        tbcTemp.Enabled = GlobalObj.PravoZapisu;

                        tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportTELDAREL"), 17));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("ImportTELDAREL");

                        //Import XDC
                        tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportXDC"), 22));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("ImportXDC");

                        tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportOfDeclaratoryProtocols"), 3));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("Import");

                    }
                    else if (sender is C1CommandMenu && (sender as C1CommandMenu).Name == "c1CommandMenuExpZPOst")
                    {

                        // Of the export items, only the protocol export gets an Enabled setting,
                        // and that depends on VratEnableMenuButtonu("Export").
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strExportZP"), 4));
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strExportXC4"), 9));
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strExportTELDAREL"), 16));

                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strExportXDC"), 21));

                        tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strExportOfDeclaratoryProtocols"), 2));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("Export");


                        // strExportKROSS (11) is listed only with the GARROLIX flag set, both here
                        // and in the full menu below.
                        if (SdileneObjekty.ModulASPESpravce.GARROLIX)
                            tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strExportKROSS"), 11));

                    }
                    else if (sender is C1CommandMenu && (sender as C1CommandMenu).Name == "c1CommandMenu_Filter2")
                    {

                        // The filter items show the main form's current filter flags as check
                        // marks. The second item is offered only when both EnableCerpFiltr and
                        // EnableFiltCerpKCerp are true.
                        if (_hlavni.EnableCerpFiltr)
                        {
                            tbcTemp = new ToolBarButtonCommand("Zobrazit čerpané položky", 19);
                            tbcTemp.Checked = _hlavni.FiltCerpCerpane;
                            tbbc.AddCommand(tbcTemp);
                            tbcTemp = null;

                            if (_hlavni.EnableFiltCerpKCerp)
                            {

                                tbcTemp = new ToolBarButtonCommand("Zobrazit položky k čerpání", 20);
                                tbcTemp.Checked = _hlavni.FiltCerpKCerpani;
                                tbbc.AddCommand(tbcTemp);
                                tbcTemp = null;
                            }
                        }

                    }
                    else
                    {
                        // Only period type 2, as read from NastavTypObdobiCerpani above, adds
                        // strCompletedTasks with code 1 as the first entry.
                        if (Typ_CErpaneho_Obdobi == 2)
                        {
                            tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.VratString("strCompletedTasks"), 1));
                            tbcTemp.Enabled = GlobalObj.PravoZapisu;

                        }

                        //PrevzetiPolozekRozpoctu
                        ToolBarButtonCommand tbcPolozkyRozp = null;
                        // Taking budget items carries the string "pol_z_rozp". The click handler
                        // checks for this string before any enum parse, so it reaches polozkyZRozp
                        // rather than ProvedAkci.
                        tbbc.AddCommand(tbcPolozkyRozp = new ToolBarButtonCommand(StringResource.GetString("strPrevzetiPolRozpoctu"), "pol_z_rozp"));
                        tbcPolozkyRozp.Enabled = _hlavni.VratEnableMenuButtonu("pol_z_rozp");

                        ToolBarButtonCommand tbcAktualizace = null;
                        ToolBarButtonCommand tbcImportExport = null;

                        // Two parent entries group the remaining items: tbcAktualizace holds the
                        // bulk changes, and tbcImportExport holds each export next to its import.
                        tbbc.AddCommand(tbcAktualizace = new ToolBarButtonCommand(StringResource.VratString("strAktualizace")));
                        tbbc.AddCommand(tbcImportExport = new ToolBarButtonCommand(StringResource.VratString("strPrenosDat")));

                        tbcAktualizace.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.VratString("strHromadnaZmenaZP"), 7));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("HromadnaZmenaZP");

                        tbcAktualizace.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.VratString("strHromadnaZmenaObjektu"), 13));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("HromadnaZmenaObjektu");

                        tbcImportExport.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strExportZP"), 4));
                        tbcImportExport.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportZP"), 5));
                        tbcTemp.Enabled = GlobalObj.PravoZapisu;

                        tbcImportExport.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strExportXC4"), 9));
                        tbcImportExport.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportXC4"), 10));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("ImprotXC4");

                        tbcImportExport.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strExportTELDAREL"), 16));
                        tbcImportExport.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportTELDAREL"), 17));
                        tbcTemp.Enabled = GlobalObj.PravoZapisu;

                        tbcImportExport.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strExportXDC"), 21));
                        tbcTemp.Enabled = GlobalObj.PravoZapisu;
                        tbcImportExport.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportXDC"), 22));
                        tbcTemp.Enabled = GlobalObj.PravoZapisu;

                        tbcImportExport.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strExportOfDeclaratoryProtocols"), 2));
                        tbcTemp.Enabled = _hlavni.VratEnableMenuButtonu("Export");

                        tbcImportExport.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strImportOfDeclaratoryProtocols"), 3));
                        tbcTemp.Enabled = GlobalObj.PravoZapisu;

                        // This replaces the value set just above, so the protocol import item ends
                        // enabled exactly when ZobrazeniBezSD is false, whatever PravoZapisu is.
                        tbcTemp.Enabled = (!ZobrazeniBezSD);

                        if (SdileneObjekty.ModulASPESpravce.GARROLIX)
                            tbcImportExport.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strExportKROSS"), 11));

                        // The items below apply only to a DilciPolozka node. tnSelect.Tag is cast
                        // directly, so a node without NODEDATA throws at this point.
                        if (((NODEDATA)tnSelect.Tag).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.DilciPolozka)
                        {
                            #region Nastaveni hodnot v ZP pro poradni cislo a stpo

                            tbcAktualizace.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strNastavZP"), 14));
                            tbcTemp.Enabled = GlobalObj.PravoZapisu;

                            tbcAktualizace.AddSubCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strNastavZPv2"), 15));
                            tbcTemp.Enabled = GlobalObj.PravoZapisu;
                            #endregion

                            // The LANTABEX flag adds strRozpusteniPrecerpanychPolZP with code 6 at
                            // the top level, not under a group.
                            if (SdileneObjekty.ModulASPESpravce.LANTABEX)
                            {
                                tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strRozpusteniPrecerpanychPolZP"), 6);
                                tbbc.AddCommand(tbcTemp);
                                tbcTemp.Enabled = GlobalObj.PravoZapisu;
                            }

                            if (SdileneObjekty.ModulASPESpravce.TELDAREL)
                            {
                                // The approval item starts disabled. It is enabled only when
                                // ISecurity is available, the user holds REAL_SCHVAL_ZP for the
                                // rezim in the app settings, the node is drawn in red, and the
                                // cached protocol is not yet approved; even then, PravoZapisu has
                                // the final say.
                                ToolBarButtonCommand cmd = new ToolBarButtonCommand(StringResource.GetString("strSchvaleniZP"), SeznamAkciCerpani.SchvalovaniZP);
                                tbbc.AddCommand(cmd);
                                cmd.Enabled = false;

                                ISecurity sByla_schvalena = SdileneObjekty.ModulASPESpravce as ISecurity;

                                tnSelect = treeView1.SelectedNode;
                                if (sByla_schvalena != null && sByla_schvalena.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP", System.Configuration.ConfigurationSettings.AppSettings["rezim"]) && tnSelect.ForeColor == System.Drawing.Color.Red)
                                {
                                    // An empty teldarel_schvaleno counts as not yet approved. Rows.Find
                                    // returns null when the node's kod is not in the cached
                                    // protocols, and indexing that null row throws.
                                    if (!(dtCacheZjistovaciProtokoly.Rows.Find(((NODEDATA)tnSelect.Tag).kod)["teldarel_schvaleno"] == DBNull.Value))
                                    {
                                        if (!(bool)dtCacheZjistovaciProtokoly.Rows.Find(((NODEDATA)tnSelect.Tag).kod)["teldarel_schvaleno"])
                                            cmd.Enabled = GlobalObj.PravoZapisu;
                                    }
                                    else
                                        cmd.Enabled = GlobalObj.PravoZapisu;

                                }
                            }
                        }
                        if (_hlavni.Harmonogram)
                        {
                            // With Harmonogram set on the main form, bulk protocol creation is
                            // added at the top level and follows write permission.
                            tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand(StringResource.GetString("strVytvareni"), SeznamAkciCerpani.HromadneVytvoreniZP));
                            tbcTemp.Enabled = GlobalObj.PravoZapisu;
                        }

                        // TypSdruzeni 1 adds the shared-protocol items. The overview item gets no
                        // Enabled setting here.
                        if (TypSdruzeni == 1)
                        {
                            tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand("Tvorba společného ZP", SeznamAkciCerpani.SpolecnyZP));
                            tbcTemp.Enabled = GlobalObj.PravoZapisu;

                            tbbc.AddCommand(tbcTemp = new ToolBarButtonCommand("Přehled společných ZP", SeznamAkciCerpani.PrehledSpolecnychZP));
                        }

                        // This pass works on top-level entries by position: indices 0, 2, 4 and 6,
                        // skipping any entry tagged SchvalovaniZP. With the variant write right,
                        // index 2 is always enabled and the others follow PravoZapisu; without it,
                        // 0, 4 and 6 are disabled and 2 keeps its state. With period type 2, index
                        // 0 is strCompletedTasks and index 2 is tbcAktualizace; otherwise index 0
                        // is pol_z_rozp and index 2 is tbcImportExport.
                        if (_var.PravoAktualnihoUzivaka_Zapis)
                        {


                            for (int i = 0; i < tbbc.Count; i++)
                            {
                                if ((i == 0 || i == 2 || i == 4 || i == 6) && (!(tbbc[i].Tag is SeznamAkciCerpani) || ((SeznamAkciCerpani)tbbc[i].Tag) != SeznamAkciCerpani.SchvalovaniZP))
                                {
                                    tbbc[i].Enabled = GlobalObj.PravoZapisu || i == 2;

                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < tbbc.Count; i++)
                            {
                                if ((i == 0 || i == 4 || i == 6) && (!(tbbc[i].Tag is SeznamAkciCerpani) || ((SeznamAkciCerpani)tbbc[i].Tag) != SeznamAkciCerpani.SchvalovaniZP))
                                {

                                    tbbc[i].Enabled = false;

                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs the action for a clicked toolbar button or drop-down command, again only while
        /// tabPageCerpani is the left tab.
        /// </summary>
        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            if (_hlavni.tcLevy.SelectedTab != _hlavni.tabPageCerpani)
            {
                return;
            }

            switch (tbbc.Button)
            {
                case ToolBarButton.validiratReport:
                    // probihaAktualizace is true exactly for the duration of RefreshAktual.
                    probihaAktualizace = true;
                    RefreshAktual();
                    probihaAktualizace = false;
                    break;
                // Saves with false rather than the true used on expansion, and only when the main
                // tab is not the synchro grid.
                case ToolBarButton.OverenaKniha:
                    if (_hlavni.TabControlHlavni.SelectedTab != _hlavni.tabPageSynchroSeznamGrid)
                    {
                        SaveAktual(false);
                    }
                    break;
                // These four buttons share PohybPoStromu, which is given the button to act on.
                case ToolBarButton.ViewProtocol:
                case ToolBarButton.ViewGraf:
                case ToolBarButton.GenerujDokument:
                case ToolBarButton.ORP2:
                    PohybPoStromu(tbbc.Button);
                    break;
                case ToolBarButton.Sync_Database:

                    // On a DilciPolozka node the copy dialog opens only when a protocol control
                    // with a loaded _zjiPr exists. SelectedNode is dereferenced without a null
                    // check.
                    if (((NODEDATA)treeView1.SelectedNode.Tag).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.DilciPolozka
                        && (ucZjistovaciProkol == null || ucZjistovaciProkol._zjiPr == null))
                        return;

                    OnKopirujPrvky(tbbc.Button);
                    break;
                case ToolBarButton.GenerujVZP:

                    if (ucZjistovaciProkol != null && ucZjistovaciProkol._boolJeFiktivni)
                    {
                        return;
                    }

                    // The size of tabPageVpravo_Udaje is saved here and restored after creation,
                    // so the page ends at its earlier size whatever creation did to it.
                    int width = _hlavni.tabPageVpravo_Udaje.Width;
                    int height = _hlavni.tabPageVpravo_Udaje.Height;

                    TreeNode tn = treeView1.SelectedNode;
                    NODEDATA mn = tn.Tag as NODEDATA;

                    // Agregace and ZakazkaPolozka create a valorization protocol and then return
                    // at the next check, because they are neither Etapa nor DilciPolozka. That
                    // return also skips the size restore and the staryParent reset.
                    if (mn.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.Agregace
                        || mn.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZakazkaPolozka)
                    {
                        ZalozitValorizacniZP(tn);
                    }

                    if (mn.TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.Etapa && mn.TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.DilciPolozka)
                    {
                        return;
                    }

                    if (mn.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.Etapa)
                    {
                        AspeServer.Interface.IEtapa etapa = null;

                        etapa = _var.VratEtapu(mn.KodRStrom, mn.KodRStromPredchudce);

                        // This repeats the test used when the menu was built, so clicking cannot
                        // create a protocol under a node that already has one above it.
                        if ((!UzelMaNadSebouZjistovaciProtokol(tn)) && etapa.LzePodObjektZalozitZjistovaciProtokol())
                        {
                            ZalozitZjiProPodUzel(tn);
                        }
                    }
                    else
                    {
                        // For DilciPolozka the protocol is created under the parent node, without
                        // the ancestor test used for Etapa.
                        ZalozitZjiProPodUzel(tn.Parent);
                    }

                    _hlavni.tabPageVpravo_Udaje.Width = width;
                    _hlavni.tabPageVpravo_Udaje.Height = height;

                    staryParent = null;

                    break;

                case ToolBarButton.RozpusteniPrecerpanychPolozekZP:
                    SmazatAktUzel();
                    break;
                case ToolBarButton.Export:
                    // A null Tag does nothing, so the tree is not reloaded. "pol_z_rozp" goes to
                    // polozkyZRozp. An int is cast straight to SeznamAkciCerpani, so 10 becomes
                    // the member with value 10; any other Tag is parsed by its ToString name.
                    if (tbbc.Tag != null)
                    {
                        if (tbbc.Tag is string && (string)tbbc.Tag == "pol_z_rozp")
                            polozkyZRozp(null, null);
                        else
                        {
                            SeznamAkciCerpani cer_akce = SeznamAkciCerpani.Nic;

                            if (!(tbbc.Tag is int))
                            {

                                try
                                {
                                    cer_akce = (SeznamAkciCerpani)Enum.Parse(typeof(SeznamAkciCerpani), tbbc.Tag.ToString());
                                }
                                catch
                                {
                                    // After this message, cer_akce is still Nic and execution goes
                                    // on, so ProvedAkci is called with Nic.
                                    MessageBox.Show(StringResource.GetString("strPozadAkciNelzeVyhledat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                            }
                            else
                            {
                                cer_akce = (SeznamAkciCerpani)tbbc.Tag;
                            }
                            // SchvalovaniZP is refused when VratTypOvereni is false for the
                            // current user. The break leaves the switch, so in this case the tree
                            // is not reloaded.
                            if (!SdileneObjekty.AspeServer.VratTypOvereni(SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele) && cer_akce == SeznamAkciCerpani.SchvalovaniZP)
                            {
                                MessageBox.Show(StringResource.GetString("strWindOvereni"), StringResource.GetString("strASPE"));
                                break;
                            }

                            ProvedAkci(treeView1.SelectedNode, cer_akce);
                        }

                        // Every other Export path, including pol_z_rozp and a failed parse,
                        // reloads the tree, and rebuilds the synchro grid when it is the visible
                        // tab.
                        NactiStrom();
                        if (ucSynchroSeznam != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageSynchroSeznamGrid)
                        {
                            ucSynchroSeznam.VytvorGridD();
                            NastavSynchroData();
                        }

                    }
                    break;
                case ToolBarButton.ModulStromCerpaniMenu:
                    // Mirrored menu commands carry their C1Command as Tag. Clicking the button
                    // itself, with no Tag, passes the whole c1CmdMenu as sender.
                    if (tbbc.Tag != null)
                        _hlavni.c1CmdRozvazovani_Click(tbbc.Tag, EventArgs.Empty);
                    else
                    {
                        _hlavni.c1CmdRozvazovani_Click(_hlavni.c1CmdMenu, EventArgs.Empty);
                    }
                    break;
            }
        }
        /// <summary>
        /// Opens the KopieZP dialog for the selected node, then reloads the tree and, when it is
        /// visible, the synchro grid.
        /// </summary>
        private void OnKopirujPrvky(object sender)
        {
            tnSelect = treeView1.SelectedNode;

            // For DodavkaPDP or ZjistovaciProtokol nodes, tnSelect climbs to the nearest
            // DilciPolozka ancestor; the loop requires that such an ancestor exists.
            if (((NODEDATA)tnSelect.Tag).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.DodavkaPDP ||
                        ((NODEDATA)tnSelect.Tag).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZjistovaciProtokol)
            {
                while (!(((NODEDATA)tnSelect.Tag).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.DilciPolozka))
                {
                    tnSelect = tnSelect.Parent;
                }
            }


            #region polozkyZRozp

            // ViditelneUzly is rebuilt from the current tree before the dialog opens.
            ViditelneUzly = VytvorSeznamViditelnychUzlu();

            #endregion polozkyZRozp
            treeView1.Focus();

            // mn comes from SelectedNode, not from the climbed tnSelect, so the dialog gets the
            // clicked node's own kod and type even for a protocol node.
            NODEDATA mn = (NODEDATA)treeView1.SelectedNode.Tag;

            KopieZP f;

            // With xGrid1 present, the marked grid rows from vyberVratOznacene are passed on;
            // otherwise the dialog gets an empty ArrayList.
            if (_hlavni.xGrid1 != null)
            {
                _hlavni.xGrid1.vyberVratOznacene();
                f = new KopieZP(mn.kod, _hlavni.xGrid1.vyberVratOznacene(), mn.TypDatUzlu, true, _hlavni.modulRealizace);
            }
            else
            {
                f = new KopieZP(mn.kod, new System.Collections.ArrayList(), mn.TypDatUzlu, true, _hlavni.modulRealizace);
            }

            // The dialog result is not read. bylProvedenImport is set and the tree reloaded
            // however the dialog was closed.
            f.ShowDialog();

            bylProvedenImport = true;
            NactiStrom();
            if (ucSynchroSeznam != null && _hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageSynchroSeznamGrid)
            {
                ucSynchroSeznam.VytvorGridD();
                NastavSynchroData();
            }


        }
    }
}
