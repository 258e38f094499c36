/*
 * Reacts to a change of selection in the tree of units, contracts and variants and sets up the
 * rest of the module to match. A tree change first gives the contract or unit editor on the detail
 * tab a chance to save pending edits. If the user cancels, the previous node is selected again and
 * the handler stops. Otherwise the detail tab gets the editor for the new node type, which is
 * loaded, and ObsluhaVyberuAspe is raised for stored records. Toolbar and menu buttons are then
 * switched off and recomputed from the node and the user's write rights. The shared
 * isCancelingSave flag keeps these reselections from running the save logic twice, and the same
 * partial class also loads the variant's calendar, builds the toolbar of unit types lazily and
 * fills the texts of the phase filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using UtilityLibrary.CommandBars;
using AspeClient.SdileneCtrls;
using AspeClient.modulCiselniky;
using System.Linq;
using AspeSdilene;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using AspeClient.modulDMS;
using AspeClient.Tools;
using AspeServer.Interface;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.modulAspe
{
    public partial class modulAspeControl : AspeControl, IAspeModul
    {
        /// <summary>
        /// The steps run in a fixed order: the re-entry guard, the guard for a contract without a
        /// code, the save prompts, the switch that shows the editor, the refresh of the current
        /// tab, and then the button rights. Every early return comes before the editor on the
        /// detail tab is swapped, so the editor of the previous node stays shown.
        /// </summary>
        private void ObsluhaZmenyStromu(object zdroj, ArgumentyEventuZmenyStromu e)
        {
            var uzelStromu = e.uzelStromu;
            bool boolNacitat = true;

            // Every tree node's Tag must hold NODEDATA; with any other Tag the as-cast gives null
            // and the first member access below throws.
            NODEDATA dataUzlu = (uzelStromu.Tag as NODEDATA);
            // When this handler reselects a node itself, that reselection can raise this handler
            // again; the flag makes the nested call clear itself and return at once, so nothing is
            // saved or prompted twice.
            if (isCancelingSave)
            {
                isCancelingSave = false;
                return;
            }

            // If the new node is a contract while the open contract record still has no "kod"
            // value (null or DBNull), the move is refused by selecting the parent of the requested
            // node, and nothing else runs.
            if (udajeZakazka != null && dataUzlu.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZAKAZKA && udajeZakazka._var != null)
            {
                var kod = udajeZakazka._var.VratVlastnost("kod");
                if(kod == null || kod == DBNull.Value)
                {
                    stromUtvary1.treeUtvary.SelectedNode = uzelStromu.Parent;
                    return;
                }
            }

            // Save prompts run only when the target node is not marked fictitious; for a
            // fictitious target the contract editor is just switched back to its data tab.
            if (!dataUzlu.boolJeFiktivni)
            {
                // u metody NahledVELNEVIO potrebuji mit objekt udajeZakazka zavolan metodu  ObsluhaVyberuAspe()
                if (udajeZakazka != null)
                {
                    // This runs before the VELNEVIO save and the unsaved-changes prompt, so the
                    // contract data is prepared before any of them is decided.
                    udajeZakazka.vyvolejSaveZmenaStavby();

                    // ulozim VELNEVIO, pokud je na nem zakazka, na ktorou se prave prechazi
                    if (udajeZakazka.StojimNaVELNEVIO && !udajeZakazka.UlozVELNEVIO())
                    {
                        // If the VELNEVIO save fails, the tree goes back to the contract node. The
                        // flag is set and cleared around the reselection so the nested change
                        // event is skipped.
                        stromUtvary1.VELNEVIOStorno = true;
                        isCancelingSave = true;
                        stromUtvary1.treeUtvary.SelectedNode = udajeZakazka._uzelZak;
                        isCancelingSave = false;
                        Prekreslit();
                        return;
                    }
                }

                // Either the contract record or its variant having changed triggers the prompt;
                // Yes, No and Cancel from SaveUdaje are each handled below.
                if (udajeZakazka != null)
                {
                    // neni nutno pouzivat probiehajici zmeny stromeVELNEVIO, protoze pokud prave probiha zmena VELNEVIO, 
                    // tak se uzamkne strom a doba mezi startem a koncem nemuze byt  tak dlouha, 
                    // aby se nekdo sem dostal "behem teto doby"  - default () System.Data.SqlClient.SqlConnection: 30s  nebo sql "SET LOCK..." : 15s 
                    if (udajeZakazka._boolJeZmena || udajeZakazka._boolJeZmenaVar)
                    {
                        var res = udajeZakazka.SaveUdaje(true);
                        if (res == System.Windows.Forms.DialogResult.No)
                        {
                            //instance byla vytvorena PRIDAT, ale uzivatel si situace rozmyslel
                            if (udajeZakazka._boolJeFiktivni || udajeZakazka._boolJeFiktivniVar)
                            {
                                // On No, a record that was added but never saved loses its tree
                                // node, and both fictitious flags are cleared so the editor no
                                // longer treats it as new.
                                udajeZakazka._uzelZak.Remove();
                                udajeZakazka._boolJeFiktivni = false;
                                udajeZakazka._boolJeFiktivniVar = false;
                            }
                        }

                        // On Cancel, the editor's own node is selected again under the
                        // isCancelingSave guard, the view is redrawn and the handler returns, so
                        // the user stays on the unsaved record.
                        if (res == System.Windows.Forms.DialogResult.Cancel)
                        {
                            isCancelingSave = true;
                            stromUtvary1.treeUtvary.SelectedNode = udajeZakazka._uzelZak;
                            isCancelingSave = false;
                            Prekreslit();
                            return;
                        }
                        else if (res == System.Windows.Forms.DialogResult.Yes)
                        {
                            try
                            {
                                // After a confirmed save, the cached tree entry of the variant is
                                // given the new start and end dates; any exception here is
                                // ignored, so the tree change still goes ahead.
                                GlobalObj.aspeTreeCache.UpdatePrvekVTree_Varianta(
                                    udajeZakazka._iKodVarianty, udajeZakazka.Zahajeni, udajeZakazka.Dokonceni);

                            }
                            catch (Exception) { } //to be on the safe side
                        }
                        // The redraw runs for Yes and No alike, after any node removal above.
                        Prekreslit();
                    }
                }

                // The unit editor prompts when its record is new or its form reports a change; the
                // same No and Cancel handling as for contracts follows.
                if (udajeUtvar != null && (udajeUtvar._boolJeFiktivni || udajeUtvar.ucCisUtvary1.JeZmenena()))
                {
                    var res = udajeUtvar.SaveUdaje(true, true);

                    //instance byla vytvorena PRIDAT, ale uzivatel si situace rozmyslel
                    if (res == System.Windows.Forms.DialogResult.No && udajeUtvar._boolJeFiktivni)
                    {
                        udajeUtvar._uzelUt.Remove();
                        udajeUtvar._boolJeFiktivni = false;
                    }

                    if (res == System.Windows.Forms.DialogResult.Cancel)
                    {
                        isCancelingSave = true;
                        stromUtvary1.treeUtvary.SelectedNode = udajeUtvar._uzelUt;
                        isCancelingSave = false;
                        Prekreslit();
                        return;
                    }

                    Prekreslit();
                }
            }
            else
            {
                // protoze jsem odebal event
                if (udajeZakazka != null)
                    udajeZakazka.tabControlZakazka.SelectedTab = udajeZakazka.TabPageUdajeZakazky;
            }
            // All module menu buttons and the Add button start disabled here; only the variant
            // case turns Add back on, and NastavMenuButtony(null) at the end recomputes the menu
            // for the new node.
            NastavMenuButtony(false);
            ArgumentyEventuVyberuAspe eventArgs = null;
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Add, false);

            switch (dataUzlu.TypDatUzlu)
            {
                // The contract editor instance is reused between selections; it is stored in
                // GlobalObj.hlavniAspeControl only when that reference is still empty.
                case AspeSdilene.Enums.TYP_UZLU.ZAKAZKA:
                    //vytvoř instanci nebo ji nastav
                    if (udajeZakazka == null)
                    {
                        //vytvorim instanci udajeZakazka
                        udajeZakazka = new UdajeZakazka();
                        udajeZakazka.Name = "Zakazka";
                        udajeZakazka.TabIndex = 0;
                    }
                    else
                        // uz instance udajeZakazka existuje
                        if (GlobalObj.hlavniAspeControl.udajeZakazka == null)
                            GlobalObj.hlavniAspeControl.udajeZakazka = udajeZakazka;
                    // The detail tab holds a single editor at index 0; it is replaced only when it
                    // is not already an UdajeZakazka, so moving between contract nodes keeps the
                    // same control and its state.
                    if (tabPageUdaje.Controls.Count == 0 || !(tabPageUdaje.Controls[0] is UdajeZakazka))
                    {
                        tabPageUdaje.Controls.Clear();
                        tabPageUdaje.Controls.Add(udajeZakazka);
                        udajeZakazka.Dock = DockStyle.Fill;
                    }
                    if (boolNacitat)
                    {
                        IZakazka zak = null;
                        // A kod of -1 marks a node with no stored record; the variant is then
                        // opened through the parent node's code. For example, a new node under a
                        // parent with kod 57 opens variant 57, whose parent contract and that
                        // contract's parent unit supply the codes passed to ZobrazVetu.
                        if (dataUzlu.kod != -1)
                        {
                            zak = GlobalObj.modulAspeI.OtevriVariantu(dataUzlu.kod).Parent as IZakazka;
                        }
                        else
                        {
                            NODEDATA dataUzluTatka = (NODEDATA)(dataUzlu.uzel.Parent.Tag);
                            zak = GlobalObj.modulAspeI.OtevriVariantu(dataUzluTatka.kod).Parent as IZakazka;
                        }
                        IUtvar ut = null;
                        ut = zak.Parent as IUtvar;
                        udajeZakazka.ZobrazVetu(ut.KodVety, zak.KodVety, dataUzlu.kod, uzelStromu);
                        // For a new node the cursor is put on the variant mark field, so the user
                        // can type it in straight away.
                        if (dataUzlu.kod == -1)
                        {
                            udajeZakazka.udajeZakazka_Udaje1.NastavitFocusNaZnackuVarianty();
                        }
                    }
                    // The selection event is raised only for stored records; its last argument is
                    // true unless the node is drawn in gray.
                    if (dataUzlu.kod != -1)
                    {
                        eventArgs = new ArgumentyEventuVyberuAspe(dataUzlu.kod, dataUzlu.TypDatUzlu, dataUzlu.uzel.ForeColor != Color.Gray);
                        if (ObsluhaVyberuAspe != null) ObsluhaVyberuAspe(this, eventArgs);
                    }
                    // NastavDoKalendareDatumy reads udajeZakazka, which is set at this point
                    // because it was created or reused above.
                    NastavDoKalendareDatumy();
                    break;
                // The contract editor reference is dropped here, so on the next tree change the
                // contract save prompt at the top is skipped and only the unit editor is checked.
                case AspeSdilene.Enums.TYP_UZLU.UTVAR:
                    if (udajeUtvar == null)
                    {
                        udajeUtvar = new UdajeUtvar();
                        udajeUtvar.Name = "UTVAR";
                        udajeUtvar.TabIndex = 0;
                        // StartujUtvar runs only when the unit editor is first created, not on
                        // later unit selections.
                        udajeUtvar.StartujUtvar();
                    }
                    if (udajeZakazka != null) udajeZakazka = null;
                    if (tabPageUdaje.Controls.Count == 0 || !(tabPageUdaje.Controls[0] is UdajeUtvar))
                    {
                        tabPageUdaje.Controls.Clear();
                        tabPageUdaje.Controls.Add(udajeUtvar);
                        udajeUtvar.Dock = DockStyle.Fill;
                    }
                    // tuto instanci udajeUtvar vytvarim jako prvni pri startu, a v tecne dobe modulu ji muzu potrebovat soucasne 
                    // v modulu v2UdajeZakazkyControl, pokud na dany okamzik neni zobrazen modulAspeControl, proto tuto situaci 
                    // resim zde vytvorenim instance
                    else
                        if (GlobalObj.hlavniAspeControl.udajeUtvar == null)
                            GlobalObj.hlavniAspeControl.udajeUtvar = udajeUtvar;

                    // Storing the node lets a later Cancel in the save prompt reselect exactly
                    // this unit node.
                    udajeUtvar._uzelUt = dataUzlu.uzel;
                    // A stored unit is loaded by its code and announced through the event; a node
                    // with kod -1 starts a new record bound to that node.
                    if (dataUzlu.kod != -1)
                    {
                        udajeUtvar.NastavUtvar(dataUzlu.kod);
                        eventArgs = new ArgumentyEventuVyberuAspe(
                            dataUzlu.kod, dataUzlu.TypDatUzlu, dataUzlu.uzel.ForeColor != Color.Gray);
                        if (ObsluhaVyberuAspe != null) ObsluhaVyberuAspe(this, eventArgs);
                    }
                    else
                        udajeUtvar.ZalozNovouVetu(dataUzlu.uzel);
                    break;
                // Add is enabled only for variant nodes, and only while the list-by-selection tab
                // is the one shown.
                case AspeSdilene.Enums.TYP_UZLU.VARIANTA:
                    if (TabControlHlavni.TabPages.Count != 0 && tabPageSeznamDleVyberu == TabControlHlavni.SelectedTab)
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Add, true);
                    //vytvoř instanci nebo ji nastav
                    if (udajeZakazka == null)
                    {
                        //vytvorim instanci udajeZakazka
                        udajeZakazka = new UdajeZakazka();
                        udajeZakazka.Name = "Zakazka";
                        udajeZakazka.TabIndex = 0;
                        // Unlike the contract case, a newly created editor is always stored in
                        // GlobalObj.hlavniAspeControl here.
                        GlobalObj.hlavniAspeControl.udajeZakazka = udajeZakazka;
                    }
                    else
                        // uz instance udajeZakazka existuje
                        if (GlobalObj.hlavniAspeControl.udajeZakazka == null)
                            GlobalObj.hlavniAspeControl.udajeZakazka = udajeZakazka;
                    if (tabPageUdaje.Controls.Count == 0 || !(tabPageUdaje.Controls[0] is UdajeZakazka))
                    {
                        tabPageUdaje.Controls.Clear();
                        tabPageUdaje.Controls.Add(udajeZakazka);
                        udajeZakazka.Dock = DockStyle.Fill;
                    }
                    if (boolNacitat)
                    {
                        // For a node with a parent, the parent's code is passed first, and kodVety
                        // holds the contract code of the variant; it stays -1 for a new node or
                        // when the variant cannot be opened.
                        if (dataUzlu.uzel.Parent != null)
                        {
                            NODEDATA dataUzluTatkaVarianty = (NODEDATA)(dataUzlu.uzel.Parent.Tag);
                            int kodVety = -1;
                            if (dataUzlu.kod != -1)
                            {
                                IVarianta Var = GlobalObj.modulAspeI.OtevriVariantu(dataUzlu.kod);
                                if (Var != null)
                                {
                                    kodVety = (Var.Parent as IZakazka).KodVety;
                                }
                            }

                            // Both branches load the same record; the data tab being visible only
                            // adds focus on the contract mark for a new node.
                            if (TabControlHlavni.SelectedTab == tabPageUdaje)
                            {
                                udajeZakazka.ZobrazVetu(dataUzluTatkaVarianty.kod, kodVety, dataUzlu.kod, uzelStromu);
                                if (dataUzlu.kod == -1)
                                {
                                    udajeZakazka.udajeZakazka_Udaje1.NastavitFocusNaZnackuZakazky();
                                }
                            }
                            else
                                udajeZakazka.ZobrazVetu(dataUzluTatkaVarianty.kod, kodVety, dataUzlu.kod, uzelStromu);
                        }
                        else
                        {
                            if (dataUzlu.kod != -1)
                            {
                                IVarianta Var = GlobalObj.modulAspeI.OtevriVariantu(dataUzlu.kod);
                                if (Var != null)
                                {
                                    int kodVety = (Var.Parent as IZakazka).KodVety;
                                }
                            }
                            //kvuli zp nove zakazce se strom neaktualizuje a nepovi se novy uzel, proto musim provest jeste rekurzi na sobe
                            //strom varianty nutno aktualizovat v ostatnich programech, kterymi se v tomto programu pracuje 
                            //(v Zakazkach (View Nove Zakazky), Projektovani a RTS, v Projektovani i RTS)
                            if (TabControlHlavni.SelectedTab == tabPageUdaje)
                            {
                                // A variant node without a parent is loaded by its own code alone.
                                udajeZakazka.ZobrazVetu(dataUzlu.kod);
                                // A node that is new or not yet loaded gets focus on the contract
                                // mark once the data tab is shown.
                                if (dataUzlu.kod == -1 || !dataUzlu.boolNacteno)
                                {
                                    if (!dataUzlu.boolNacteno)
                                        //v pripade ze jdeme do modulu z jineho okna a je zobrazen dany objekt ve stromu, chci mit ve stromu tento objekt i zde
                                        stromUtvary1.NajdiAVyber(dataUzlu.TypDatUzlu, dataUzlu.kod);
                                    udajeZakazka.udajeZakazka_Udaje1.NastavitFocusNaZnackuZakazky();
                                }
                            }
                            else
                                udajeZakazka.ZobrazVetu(dataUzlu.kod);
                        }


                    }
                    // The event is raised with the contract type even though the node is a
                    // variant, so listeners handle variant nodes as contract selections.
                    if (dataUzlu.kod != -1)
                    {
                        eventArgs = new ArgumentyEventuVyberuAspe(dataUzlu.kod, AspeSdilene.Enums.TYP_UZLU.ZAKAZKA, dataUzlu.uzel.ForeColor != Color.Gray);
                        if (ObsluhaVyberuAspe != null) ObsluhaVyberuAspe(this, eventArgs);
                    }
                    NastavDoKalendareDatumy();
                    break;
                // For other node types the unit editor is told to end and the detail tab is
                // emptied; udajeUtvar itself is kept for later reuse.
                default:
                    if (udajeUtvar != null) udajeUtvar.Ukonci();
                    tabPageUdaje.Controls.Clear();
                    break;
            }
            //aktualizace gridu SetTrida
            if (tabPageSeznamDleVyberu == TabControlHlavni.TabPages[TabControlHlavni.SelectedIndex])
                this.RefreshXGridDleVyberu();
            //dokumenty
            if (tabPageDokumenty == TabControlHlavni.TabPages[TabControlHlavni.SelectedIndex])
            {
                // The documents tab is refreshed with the node's code together with its node type
                // as an int, so the same code can be told apart across types.
                int kod = dataUzlu.kod;
                ctrlDokumenty1.RefreshDokumenty(kod, (int)dataUzlu.TypDatUzlu);
            }
            // Refresh stays available for every node type except a unit.
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.RefreshData, dataUzlu.TypDatUzlu != AspeSdilene.Enums.TYP_UZLU.UTVAR);
            // With general write rights Save is enabled first; for contract and variant nodes it
            // is then narrowed to the right of the unit that owns the variant.
            if (GlobalObj.PravoZapisu)
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save, true);
                IVarianta var = null;
                switch (dataUzlu.TypDatUzlu)
                {
                    case AspeSdilene.Enums.TYP_UZLU.ZAKAZKA:
                        // A new contract node uses its parent's variant code, the same way the
                        // display branch above does.
                        if (dataUzlu.kod != -1)
                        {
                            var = GlobalObj.modulAspeI.OtevriVariantu(dataUzlu.kod);
                        }
                        else
                        {
                            NODEDATA dataTatka = (NODEDATA)dataUzlu.uzel.Parent.Tag;
                            var = GlobalObj.modulAspeI.OtevriVariantu(dataTatka.kod);
                        }
                        break;
                    case AspeSdilene.Enums.TYP_UZLU.VARIANTA:
                        if (dataUzlu.kod != -1)
                        {
                            var = GlobalObj.modulAspeI.OtevriVariantu(dataUzlu.kod);
                        }
                        break;
                }
                if (var != null)
                {
                    // The walk climbs parents until it reaches a unit. For variant → contract →
                    // unit it starts at the contract, moves up once and stops at the unit.
                    var par = var.Parent;
                    while (par != null)
                    {
                        if (par.TypPrvku == AspeSdilene.Enums.TYP_UZLU.UTVAR) break; //kod 18 
                        par = par.Parent;
                    }
                    // If no unit is found, Save stays enabled and Edit and Delete keep the state
                    // they had before.
                    if (par != null)
                    {
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save, (par as IUtvar).PravoAktualnihoUzivaka_Zapis);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit, (par as IUtvar).PravoAktualnihoUzivaka_Zapis);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Delete, (par as IUtvar).PravoAktualnihoUzivaka_Zapis);
                    }
                }
            }
            else
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Delete, false);
            }
            // The rights check runs before the menu is recomputed, and the Save rule for the
            // TELDAREL tab is applied last.
            this.PravoAPoradek();


            NastavMenuButtony(null);

            //pokud uzel 'Udaje o zakazce' nema zodpovidajici data, tak smazu tlacitko Save
            if (udajeZakazka != null) udajeZakazka.povolSaveProZalozkuTELDAREL();
        }

        /// <summary>
        /// A non-null argument forces every listed button to that value, and null derives each
        /// button from the selected node through MenuCache. The backup-copy caption is refreshed on
        /// every call.
        /// </summary>
        private void NastavMenuButtony(bool? enable)
        {
            menuButtonKopDoZalohy.Text = StringResource.GetString("strKopieSdoArch");
            
            if (enable != null)
            {
                this.menuButtonImpOstatni.MyEnabled = enable.Value;
                this.menuButtonKontrolaKV.MyEnabled = enable.Value;
                this.menuButtonImpXC4.MyEnabled = enable.Value;
                this.menuButtonImpExcel.MyEnabled = enable.Value;
                this.menuButtonKopDoZalohy.MyEnabled = enable.Value;
                this.menuButtonExpVar.MyEnabled = enable.Value;
                this.menuButtonZmenaFazeSatvby.MyEnabled = enable.Value;
                this.menuButtonZmenaTypuCeny.MyEnabled = enable.Value;
                this.menuButtonVytvoreniDodVariant.MyEnabled = enable.Value;
                this.menuButtonVytvoreniNaklVariant.MyEnabled = enable.Value;
                this.menuButtonPrepocetCen.MyEnabled = enable.Value;
                this.menuButtonUzavreniKDatu.MyEnabled = enable.Value;
                this.menuButtonLWCHgm.MyEnabled = enable.Value;
                but_referencovaneDokumenty.MyEnabled = enable.Value;
            }
            else
            {
                TreeNode aktivniUzel = stromUtvary1.treeUtvary.SelectedNode;
                // With no selected node the buttons keep whatever state the last call gave them.
                if (aktivniUzel == null)
                {
                    return;
                }
                MenuCache cache = new MenuCache(aktivniUzel.Tag as NODEDATA, this);

                // kvuli tomu, aby se neschovaly polozky
                this.menuButtonImpOstatni.MyEnabled = true;
                this.menuButtonKontrolaKV.MyEnabled = true;
                // Each button follows the same rule: it is disabled when muzuPridatMenu refuses
                // the action; otherwise it takes vratEnableMenuButtonu's answer, and a null answer
                // counts as enabled.
                this.menuButtonImpXC4.MyEnabled = muzuPridatMenu(SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4, cache)? vratEnableMenuButtonu(SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4, cache) ?? true : false;
                this.menuButtonImpExcel.MyEnabled = muzuPridatMenu(SeznamAkci.HromadneAkce_ImportExcel, cache) ? vratEnableMenuButtonu(SeznamAkci.HromadneAkce_ImportExcel, cache) ?? true : false; ;
                this.menuButtonKopDoZalohy.MyEnabled = muzuPridatMenu(SeznamAkci.KopieStavebDoArchivu, cache) ? vratEnableMenuButtonu(SeznamAkci.KopieStavebDoArchivu, cache) ?? true : false; ;
                this.menuButtonExpVar.MyEnabled = muzuPridatMenu(SeznamAkci.HromadneAkce_ExportVar8, cache) ? vratEnableMenuButtonu(SeznamAkci.HromadneAkce_ExportVar8, cache) ?? true : false; ;
                this.menuButtonZmenaFazeSatvby.MyEnabled = muzuPridatMenu(SeznamAkci.ZmenaFazeStavby, cache) ? vratEnableMenuButtonu(SeznamAkci.ZmenaFazeStavby, cache) ?? true : false; ;
                this.menuButtonZmenaTypuCeny.MyEnabled = muzuPridatMenu(SeznamAkci.PrevodTypuCenyVar, cache) ? vratEnableMenuButtonu(SeznamAkci.PrevodTypuCenyVar, cache) ?? true : false; ;
                this.menuButtonVytvoreniDodVariant.MyEnabled = muzuPridatMenu(SeznamAkci.VytvoreniDodVariant, cache) ? vratEnableMenuButtonu(SeznamAkci.VytvoreniDodVariant, cache) ?? true : false; ;
                this.menuButtonVytvoreniNaklVariant.MyEnabled = muzuPridatMenu(SeznamAkci.VytvoreniNaklVariant, cache) ? vratEnableMenuButtonu(SeznamAkci.VytvoreniNaklVariant, cache) ?? true : false;

                this.menuButtonPrepocetCen.MyEnabled = muzuPridatMenu(SeznamAkci.PrepocetCen, cache) ? vratEnableMenuButtonu(SeznamAkci.PrepocetCen, cache) ?? true : false; ;
                // For SetTU a null answer from vratEnableMenuButtonu counts as disabled, unlike
                // the other actions.
                this.menuButtonUzavreniKDatu.MyEnabled = muzuPridatMenu(SeznamAkci.SetTU, cache) ? vratEnableMenuButtonu(SeznamAkci.SetTU, cache) ?? false : false; ;
                this.menuButtonLWCHgm.MyEnabled = muzuPridatMenu(SeznamAkci.ZobrazLWCHarmonogram, cache) ? vratEnableMenuButtonu(SeznamAkci.ZobrazLWCHarmonogram, cache) ?? true : false;
                // The referenced-documents button depends only on the DMS licence, not on the
                // selected node.
                but_referencovaneDokumenty.MyEnabled = wpfModulDMSControl.Licensed();
            }
        }

        /// <summary>
        /// Loads holiday and weekend rows for the open variant into the shared calendar.
        /// udajeZakazka must not be null, and nothing happens when it has no variant.
        /// </summary>
        private void NastavDoKalendareDatumy()
        {
            if (udajeZakazka._var != null)
            {
                int kodVariantyZakazky = udajeZakazka._var.KodVety;
                bool? proVariantuNastaveni = null;
                // For a variant with KodVety 120 the query reads the rows with k_varianta 120;
                // only when there are none are the shared rows with 0 or null read instead.
                string dotazKalendar = " select * from r_kalendar where k_varianta = " + kodVariantyZakazky;

                //Najdi svatky/vikendy pro aktualni variantu
                DataSet rsetKalendar = udajeZakazka._var.ProvedPrikazVracejiciData(dotazKalendar);
                if (rsetKalendar != null && rsetKalendar.Tables.Count > 0 && rsetKalendar.Tables[0].Rows.Count > 0)
                {
                    proVariantuNastaveni = true;
                }
                else
                {
                    //Pokud pro variantu nic neexistuje, knihovna kalendare si nacte ze systemu
                    dotazKalendar = " select * from r_kalendar where k_varianta = 0 OR k_varianta is null ";
                    rsetKalendar = udajeZakazka._var.ProvedPrikazVracejiciData(dotazKalendar);
                    if (rsetKalendar != null && rsetKalendar.Tables.Count > 0 && rsetKalendar.Tables[0].Rows.Count > 0)
                    {
                        proVariantuNastaveni = true;
                    }
                }


                DataTable dtNalezenaData = null;
                // proVariantuNastaveni stays null when both queries return no rows, so a null
                // table is passed to both calendar calls below.
                if (proVariantuNastaveni == true)
                    dtNalezenaData = rsetKalendar.Tables[0];

                //Vytavri instanci kalendare a nastaveni stavby vi 

                AspeSdilene.Kalendar.Instance.NastavSvatkyVikendy(dtNalezenaData, true);
                udajeZakazka._var.NastavDatumyDoInstanceKalendare(dtNalezenaData);
            }
            
        }

        /// <summary>
        /// To se vola externe pri potreze da si modul aktualne zobrazeny strom. Napr pri exportu barseznamu
        /// </summary>
        /// <param name="iKod"></param>
        /// <param name="typUzlu"></param>
        /// <param name="UtvarUzivatele"></param>
        public void ExterniVyvolaniUdalosti_ObsluhaVyberuAspe(int iKod, AspeSdilene.Enums.TYP_UZLU typUzlu, bool UtvarUzivatele)
        {
            // Raises the same selection event as a tree click, without touching the tree; a code
            // of -1 is ignored, as for unsaved nodes in the tree handler.
            if (iKod != -1)
            {
                ArgumentyEventuVyberuAspe eventArgs = new ArgumentyEventuVyberuAspe(iKod, typUzlu, UtvarUzivatele);
                if (ObsluhaVyberuAspe != null) ObsluhaVyberuAspe(this, eventArgs);
            }
        }

        /// <summary>
        /// Passes the list of nodes straight to the list grid.
        /// </summary>
        void OnAktualizujGridAspe(object zdroj, System.Collections.ArrayList nodes)
        {
            aspeFlexGrid_Seznam1.AktualizujGrid(nodes);
        }
        /// <summary>
        /// Builds the toolbar of unit types only once; a non-null stromToolBar means it already
        /// exists, and later calls return immediately.
        /// </summary>
        private void InitializeToolBars()
        {
            if (stromToolBar != null)
                return;
            this.stromToolBar = new ToolBarEx(BarType.ToolBar, false);
            this.imageListStrom = new System.Windows.Forms.ImageList();

            //Naplneni typy utvaru ------------------------------------------------------
            AspeServer.Interface.ITypUtvaru[] arrTypy = null;
            AspeServer.Interface.ITypUtvaru nalezenyTyp;
            ToolBarItem[] toolBarItems = null;
            arrTypy = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
            if (arrTypy != null)
            {
                // One button is made for each unit type; for this one-dimensional array
                // GetLength(0) equals its length.
                toolBarItems = new ToolBarItem[arrTypy.GetLength(0)];
                for (int iIndexPole = 0; iIndexPole < arrTypy.GetLength(0); iIndexPole++)
                {
                    nalezenyTyp = arrTypy[iIndexPole];
                    int iIkona = nalezenyTyp.KodIkony();
                    imageListStrom.Images.Add(AspeClient.Tools.SdileneObjekty.VratImage(iIkona)); //toto je z resourcu
                    //Nastav obrázek a vyvolávanou akci
                    toolBarItems[iIndexPole] = new ToolBarItem(imageListStrom.Images[iIndexPole], new EventHandler(OnToolbarButtonClicked), Keys.None, nalezenyTyp.VratNazev());
                    toolBarItems[iIndexPole].Style = ToolBarItemStyle.PushButton;
                }
            }

            this.stromToolBar.Items.AddRange(toolBarItems);
            //--------------------------------------------------------------------------

        }
        /// <summary>
        /// Sets the captions of the four construction-phase filter commands from the values listed
        /// for r_zakazky.typ_stav. Values 0 to 3 each map to one command and any other value is
        /// skipped. The "hodnota" column must hold boxed ints or the cast throws. The custom-filter
        /// caption is set in any case.
        /// </summary>
        public void NaplnTextyfiltrovaniStaveb()
        {
            //Naplneni textu
            foreach (object radek in Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky", "typ_stav").Rows)
            {
                switch (((int)((System.Data.DataRow)radek)["hodnota"]))
                {
                    case 0: c1Command1_mozne.Text = StringResource.GetString("strFazeStavbyMozna"); ; break;
                    case 1: c1Command1_provadene.Text = StringResource.GetString("strFazeStavbyProvadena"); ; break;
                    case 2: c1Command1_dokoncene.Text = StringResource.GetString("strFazeStavbyDokoncena"); ; break;
                    case 3: c1Command1_neziskane.Text = StringResource.GetString("strFazeStavbyNeziskana"); ; break;
                }
            }
            c1Command1_FSvlastni.Text = StringResource.GetString("strFazeSVlastniFiltr");
        }
        [Obsolete]
        public override ToolBarEx[] VratToolbary()
        {
            // The toolbar is built on the first call only, so repeated calls return the same
            // single-element array content.
            this.InitializeToolBars();

            return new ToolBarEx[] { this.stromToolBar };
        }

        private void OnToolbarButtonClicked(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The designer components container is disposed only on an explicit dispose, and the base
        /// class is disposed after it in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
