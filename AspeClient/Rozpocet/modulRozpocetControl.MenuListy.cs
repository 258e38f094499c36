/*
 * Builds toolbar drop-down menus for the budget module each time one is about to expand. The
 * handler gets the button and an args object, and appends ToolBarButtonCommand entries through
 * AddCommand, AddSubCommand, pridejMenu and pridejSubMenu. The View menu is handed to the tree
 * control. History mirrors the links of c1CmdMenu. Tools builds one of five menus, chosen by which
 * C1CommandMenu raised the event. Each entry pairs a localized label with an action key. Its
 * Enabled state comes from write rights, a role check, flags on ModulASPESpravce and properties of
 * the current variant. Several Enabled values are assigned twice, and the later assignment is the
 * one that holds.
 */
using System;
using System.Configuration;
using System.Data;
using C1.Win.C1Command;
using AspeClient.Tools;
using AspeClient.Rozpocet.Properties;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet {
    public partial class modulRozpocetControl : AspeControl, IAspeModul {
        /// <summary>
        /// Runs on every expansion, so commands and MenuCache objects are created anew each time
        /// and reflect the variant, selection and rights of that moment. DotazPredUlozenim is
        /// called first, before any menu content is read or built.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc) {
            DotazPredUlozenim();
            switch (tbbc.Button) {
                case ToolBarButton.View: 
                {     
                    // The View menu is built entirely by the tree control from the same args
                    // object; this method adds nothing to it.
                    tvRozpocet.SestaveniGlobalnihoMenuNovy(tbbc);
                    break;
                }
                case ToolBarButton.Tools:
                    // Read once at the top of the Tools case, before the sender is inspected, so
                    // every Tools branch shares it. The general branch uses it to close import for
                    // Uzavrena variants, to drop AUER pricing and serial numbers for Nabidka, and
                    // to gate the TELDAREL HGM backup on Aktualni.
                    AspeSdilene.Enums.Zakazky_VAR_typ_stav typStav_akt = AktualniV.Varianta.IVar.TypStav;
                    // The sender is compared with Equals against four specific menus in turn. A
                    // sender that is none of them, or not a C1CommandMenu, falls through to the
                    // general branch that builds the full Tools tree. This branch is a short flat
                    // pricing list with four entries. The oceneni submenu of the general branch
                    // can also carry object-composition, Excel and AUER pricing.
                    if (sender is C1CommandMenu && ((C1CommandMenu) sender).Equals(c1CommandMenuOceneni)) {
                        ToolBarButtonCommand escByDb = new ToolBarButtonCommand(StringResource.GetString("strByDataBase"), "PDZ");
                        escByDb.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        tbbc.AddCommand(escByDb);

                        ToolBarButtonCommand escByOtherBud = new ToolBarButtonCommand(StringResource.GetString("strByOtherBuilding"), "PStavby");
                        escByOtherBud.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        escByOtherBud.Image = Resources.stavba_ikony_23;
                        tbbc.AddCommand(escByOtherBud);

                        // The command held in escDleObjSkladby carries the supplier-variant label
                        // and action here, not the object-composition pair used under that name in
                        // the general branch.
                        ToolBarButtonCommand escDleObjSkladby = new ToolBarButtonCommand(StringResource.GetString("strOcenDleDodVari"), "OceneniPodleDodavatelskeVarianty");
                        escDleObjSkladby.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        escDleObjSkladby.Image = Resources.stavba_ikony_25;
                        tbbc.AddCommand(escDleObjSkladby);

                        ToolBarButtonCommand escPotrebPodlDZ = new ToolBarButtonCommand(StringResource.GetString("OceneniPotrebPodleDZ"), "OceneniPotrebPodleDZ");
                        // Needs write rights and a typ_ceny of exactly 3 as returned by
                        // VratJakoIntIDBnull. Any other value, for example 2, leaves the entry
                        // listed but disabled.
                        escPotrebPodlDZ.Enabled = modulAspe.GlobalObj.PravoZapisu && modulAspe.GlobalObj.VratJakoIntIDBnull(AktualniV.Varianta.IVar.VratVlastnost("typ_ceny")) == 3;
                        tbbc.AddCommand(escPotrebPodlDZ);
                    }

                    else if (sender is C1CommandMenu && ((C1CommandMenu) sender).Equals(c1CommandMenu_ImpOst)) {
                        // One MenuCache is created per expansion and passed to every pridejMenu
                        // call of this branch, so all entries of this one menu share it.
                        MenuCache cache = new MenuCache();
                        pridejMenu(tbbc, StringResource.GetString("strFromASPE9"),"ImpA8", cache);
                        pridejMenu(tbbc, StringResource.GetString("strXC4"), "ImpA8_bezKalkXC4", cache);
                        // The TELDAREL and MMR entries share the ImpA8_bezKalk action and differ only
                        // in label.
                        pridejMenu(tbbc, StringResource.GetString("strTELDAREL"),"ImpA8_bezKalk", cache);
                        pridejMenu(tbbc, StringResource.GetString("strToMMR"), "ImpA8_bezKalk", cache);
                        pridejMenu(tbbc, StringResource.GetString("strToXDC"), "ImpA8_XDC", cache);
                        // The import list keeps separate actions for the plain and C4 variants
                        // (Imp and ImpC4), whereas both export lists map the two labels to
                        // ExpRozp7.
                        pridejMenu(tbbc, StringResource.GetString("strFromAspe7"), "Imp", cache);
                        pridejMenu(tbbc, StringResource.GetString("strFromAspe7C4"), "ImpC4", cache);
                        pridejMenu(tbbc, StringResource.GetString("strFromExcel"),"ImpExcel", cache);
                        pridejMenu(tbbc, StringResource.GetString("strImportExcelSELDARO20"), "ImpExcelSELDARO20", cache);
                        pridejMenu(tbbc, StringResource.GetString("strFromXLSRozpad"),"ImpXLSRozpad", cache);
                    }
                    else if (sender is C1CommandMenu && ((C1CommandMenu) sender).Equals(c1CommandMenu_ExpOst)) {
                        // Export menu for budgets. The SELDARO entries are added only under that
                        // option, but SAP and AUER are always listed here, unlike the general
                        // branch below, which gates them on the Sap and MIROTRA options.
                        MenuCache cache = new MenuCache();
                        pridejMenu(tbbc, StringResource.GetString("strToASPE9"), "ExpRozp8", cache);
                        pridejMenu(tbbc, StringResource.GetString("strXC4"), "ExpRozp8XC4", cache);
                        pridejMenu(tbbc, StringResource.GetString("strTELDAREL"), "ExpRozp8TELDAREL", cache);
                        pridejMenu(tbbc, StringResource.GetString("strToMMR"), "ExpRozp8MMR", cache);
                        pridejMenu(tbbc, StringResource.GetString("strToXDC"), "ExpRozpToXDC", cache);
                        pridejMenu(tbbc, StringResource.GetString("strToAspe7"), "ExpRozp7", cache);
                        // The plain and the C4 label lead to the same ExpRozp7 action, so these
                        // two entries differ only in text.
                        pridejMenu(tbbc, StringResource.GetString("strToAspe7C4"), "ExpRozp7", cache);
                        pridejMenu(tbbc, StringResource.GetString("strTender"), "Tender", cache);
                        // Compared with the export submenu of the general branch, this flat list
                        // has no ExpExcel entry.
                        pridejMenu(tbbc, StringResource.GetString("strExportOHL"), "ExpOHL", cache);
                        if (SdileneObjekty.ModulASPESpravce.SELDARO) {
                            pridejMenu(tbbc, StringResource.GetString("strSELDAROTvorbaPodkladu2"), "ExpRozpToXDCSZDC", cache);
                            pridejMenu(tbbc, StringResource.GetString("strSELDAROTvorbaPodkladu"), "SELDAROTvorbaPodkladu", cache);
                        }
                        pridejMenu(tbbc, StringResource.GetString("strBudgetExportToSAP"), "expSAP", cache);
                        pridejMenu(tbbc, "Export rozpočtu do AUER", "expAUER", cache);
                    }
                    else if(sender is C1CommandMenu && ((C1CommandMenu) sender).Equals(c1CommandMenu_ExpNabOst)) {
                        // Export menu for offers. MIDELOR adds one extra entry.
                        MenuCache cache = new MenuCache();
                        // The first entry uses the strXC4 label for the ExpNab8 action, where the
                        // general branch labels the same action strExportOfOffersV8. The rest of
                        // this list matches the offer-export submenu there.
                        pridejMenu(tbbc, StringResource.GetString("strXC4"), "ExpNab8", cache);
                        pridejMenu(tbbc, StringResource.GetString("strTELDAREL"), "ExpNab8TELDAREL", cache);
                        pridejMenu(tbbc, StringResource.GetString("strToMMR"), "ExpNab8MMR", cache);
                        pridejMenu(tbbc, StringResource.GetString("strToXDC"), "ExpNab8XDC", cache);
                        pridejMenu(tbbc, StringResource.GetString("strExportOfOffersV7"), "ExpNab", cache);
                        pridejMenu(tbbc, StringResource.GetString("strExportOfOffersMXLS"), "ExpNabMatXLS", cache);
                        pridejMenu(tbbc, StringResource.GetString("strOcenMSExcel"), "OcenMSExcel", cache);
                        pridejMenu(tbbc, StringResource.GetString("strUNIXMLOcen"), "OcenUNIXML", cache);
                        if (SdileneObjekty.ModulASPESpravce.MIDELOR) pridejMenu(tbbc, StringResource.GetString("strMIDELORTvorbaPodkladu"), "MIDELORTvorbaPodkladu", cache);
                    }
                    else {
                        // General Tools menu. All commands are created and given Enabled states
                        // first, then attached into a tree, and finally several Enabled values are
                        // overwritten. At top level it can show data transfer, waste takeover,
                        // prices and update, Kooperace scheduling entries, the SPP check, category
                        // pairing and the online HGM entry.
                        MenuCache cache = new MenuCache();

                        // dataTransfer, import, export and exportOfOffers are created with a label
                        // only and serve as submenu parents; the leaf commands carry an action key
                        // as second argument.
                        ToolBarButtonCommand dataTransfer = new ToolBarButtonCommand(StringResource.GetString("strDataTransfer"));
                        ToolBarButtonCommand needForWaste = new ToolBarButtonCommand(StringResource.GetString("strPrevzetiOdpadu"), "PrevzetiOdpadu");
                        ToolBarButtonCommand import = new ToolBarButtonCommand(StringResource.GetString("strImportOfBudgets"));
                        ToolBarButtonCommand expRizikKom = new ToolBarButtonCommand(StringResource.GetString("strRizikovaKomise"), "ExpRizikovaKomise");
                        ToolBarButtonCommand impORF = new ToolBarButtonCommand(StringResource.GetString("strFromORF"));
                        // impORF gets write rights here, but after the tree is built it is set to
                        // false, so it always ends disabled.
                        expRizikKom.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        impORF.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        ToolBarButtonCommand export = new ToolBarButtonCommand(StringResource.GetString("strExportOfBudgets"));
                        ToolBarButtonCommand exportOfOffers = new ToolBarButtonCommand(StringResource.GetString("strExportOfOffers"));
                        ToolBarButtonCommand kontrolaPolozek = new ToolBarButtonCommand(StringResource.GetString("strCheckingOfItemsByDB"), "K-PR-DZ");
                        kontrolaPolozek.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        ToolBarButtonCommand expTELDAREL = new ToolBarButtonCommand(StringResource.GetString("strExpSPP2IP"), "ExpSPP2IP");
                        ToolBarButtonCommand cena = new ToolBarButtonCommand(StringResource.GetString("strPrices"));
                        ToolBarButtonCommand oceneni = new ToolBarButtonCommand(StringResource.GetString("strEvaluationOfBudgets"));
                        // The whole pricing submenu is gated by pravoOcenRozp, while each pricing
                        // entry inside it is gated separately by write rights.
                        oceneni.Enabled = pravoOcenRozp;
                        ToolBarButtonCommand escByDb = new ToolBarButtonCommand(StringResource.GetString("strByDataBase"), "PDZ");
                        ToolBarButtonCommand escByOtherBud = new ToolBarButtonCommand(StringResource.GetString("strByOtherBuilding"), "PStavby");
                        ToolBarButtonCommand escDleObjSkladby = new ToolBarButtonCommand(StringResource.GetString("strOcenDleObjSkladby"), "OceneniPodleObjektoveSkladby");
                        ToolBarButtonCommand escDleObjDodVari = new ToolBarButtonCommand(StringResource.GetString("strOcenDleDodVari"), "OceneniPodleDodavatelskeVarianty");
                        ToolBarButtonCommand escPotrebPodlDZ = new ToolBarButtonCommand(StringResource.GetString("OceneniPotrebPodleDZ"), "OceneniPotrebPodleDZ");
                        ToolBarButtonCommand escPodlExcEurovi = new ToolBarButtonCommand(StringResource.GetString("strPodleExceluEuro"), "OceneniPodleExcPeldaria");
                        ToolBarButtonCommand escPodlAUER = new ToolBarButtonCommand(StringResource.GetString("OceneniPodleAUER"), "OceneniPodleAUER");
                        escByDb.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        escByOtherBud.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        escDleObjSkladby.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        escDleObjDodVari.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        escPodlExcEurovi.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        // Pricing by AUER needs both the MIROTRA option and write rights. It is
                        // also added further down only when the variant is not Nabidka.
                        escPodlAUER.Enabled = SdileneObjekty.ModulASPESpravce.MIROTRA && modulAspe.GlobalObj.PravoZapisu
                                ;
                        // Same rule as in the flat pricing menu: the entry needs write rights and
                        // typ_ceny equal to 3.
                        escPotrebPodlDZ.Enabled = modulAspe.GlobalObj.PravoZapisu
                                  && modulAspe.GlobalObj.PravoZapisu
                                  && modulAspe.GlobalObj.VratJakoIntIDBnull(AktualniV.Varianta.IVar.VratVlastnost("typ_ceny")) == 3;
                        // The TELDAREL SPP export is disabled whenever the server reports TELDAREL STOP.
                        expTELDAREL.Enabled = !AspeClient.Tools.SdileneObjekty.AspeServer.ZjistiZdaJeTeldarelSTOP();

                        // prepocetCen starts with write rights but is disabled further down unless
                        // the selected element is RozpPolozka or RozpDodavka. With no selected
                        // element, it is always disabled.
                        ToolBarButtonCommand prepocetCen = new ToolBarButtonCommand(StringResource.GetString("strPricesRecalculation"), "PreCen");
                        prepocetCen.Enabled = modulAspe.GlobalObj.PravoZapisu;

                        ToolBarButtonCommand update = new ToolBarButtonCommand(StringResource.GetString("strUpdate"));
                        ToolBarButtonCommand groupModif = new ToolBarButtonCommand(StringResource.GetString("strGroupModifications"));
                        ToolBarButtonCommand objektyHZ = new ToolBarButtonCommand(StringResource.GetString("strObjects_2nd_case2"), "HromadnaZmenaObjektu");
                        // TORLADOR changes only the label; the action key HromadnaZmenaDodatku is
                        // the same. dodatkyPrHZ gets no Enabled assignment in this method, unlike
                        // its siblings in groupModif.
                        ToolBarButtonCommand dodatkyPrHZ =  new ToolBarButtonCommand(StringResource.GetString(SdileneObjekty.ModulASPESpravce.TORLADOR ? "strDodatek_2nd_case2Torlador":"strDodatek_2nd_case2") , "HromadnaZmenaDodatku");
                        ToolBarButtonCommand polozkyPrHZ = new ToolBarButtonCommand(StringResource.GetString("strItems_2nd_case"), "HromadnaZmenaPR");
                        ToolBarButtonCommand porCislaPR = new ToolBarButtonCommand(StringResource.GetString("strSerialNumbersOfItems"), "PoradCislaPR");
                        ToolBarButtonCommand prirazeniPSO = new ToolBarButtonCommand(StringResource.GetString("strAssignmentToBuildingParts"));
                        ToolBarButtonCommand zamenaPolozekKalkulace = new ToolBarButtonCommand(StringResource.GetString("strItemsOfCalculationExchange"), "zmenaPolozekKalkulace");
                        ToolBarButtonCommand zamenaPolozekKV = new ToolBarButtonCommand(StringResource.GetString("strCFI_TransferInBreakUp"), "ZamenaPKV");
                        ToolBarButtonCommand koefKV = new ToolBarButtonCommand(StringResource.GetString("strKoefKVobjektuDleVar"), "KoefKVobjektuDleVar");
                        ToolBarButtonCommand KoefZiskNaklOOPS = new ToolBarButtonCommand(StringResource.GetString("strLimitky"), "Limitky");

                        // Group modifications need both write rights and the ZAK_ROZP_SD_PR_edit
                        // role in the mode named by the rezim app setting. For example, a user
                        // with write rights but without the role gets all eight commands below
                        // disabled.
                        bool prepocetKoef = modulAspe.GlobalObj.PravoZapisu &&
                                (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_SD_PR_edit", ConfigurationSettings.AppSettings["rezim"]);
                        objektyHZ.Enabled = prepocetKoef;
                        polozkyPrHZ.Enabled = prepocetKoef;
                        porCislaPR.Enabled = prepocetKoef;
                        prirazeniPSO.Enabled = prepocetKoef;
                        zamenaPolozekKalkulace.Enabled = prepocetKoef;
                        zamenaPolozekKV.Enabled = prepocetKoef;
                        koefKV.Enabled = prepocetKoef;
                        KoefZiskNaklOOPS.Enabled = prepocetKoef;

                        // The occurrence-history parent and its two children are attached to
                        // update only when the selected element is a Rozpocet node.
                        ToolBarButtonCommand historieVyskytu = new ToolBarButtonCommand(StringResource.GetString("strOccurrenceHistory"));
                        ToolBarButtonCommand historieVyskytu_tato = new ToolBarButtonCommand(StringResource.GetString("strOccurrenceHistory_Other"), "HistorieVyskytu");
                        ToolBarButtonCommand historieVysktu_opac_tato = new ToolBarButtonCommand(StringResource.GetString("strReverseOccurrenceHistory_This"), "OpacnaHistorieVyskytu");
                        ToolBarButtonCommand critWay = new ToolBarButtonCommand(StringResource.GetString("strKritickaCesta"), "CritWay");
                        ToolBarButtonCommand calendar = new ToolBarButtonCommand(StringResource.GetString("strKalendar"), "Calendar");
                        ToolBarButtonCommand obalKrivka = new ToolBarButtonCommand(StringResource.GetString("strObalKrivka"), "ObalKrivka");
                        ToolBarButtonCommand nelinRozp = new ToolBarButtonCommand(StringResource.GetString("strNelinearniRozp"), "NelinearniRozp");
                        // These four scheduling entries are added only for Kooperace variants, and
                        // nelinRozp additionally needs a Rozpocet node selected in the tree.
                        critWay.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        calendar.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        obalKrivka.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        nelinRozp.Enabled = modulAspe.GlobalObj.PravoZapisu;

                    
                        // impExcelZBV and impSAP are attached to the data-transfer menu only under
                        // their own conditions below: a price type other than AspeNabidkovaCena,
                        // and the Sap flag.
                        ToolBarButtonCommand impExcelZBV = new ToolBarButtonCommand(StringResource.GetString("strImportZBVExcel"), "impExcelZBV");
                        ToolBarButtonCommand impSAP = new ToolBarButtonCommand(StringResource.GetString("strImportOfSAPmaterials"), "impSAP");
                        ToolBarButtonCommand teldarelZalohaHgmMenu = new ToolBarButtonCommand(StringResource.GetString("strTELDARELZalohaHGM"), "TELDARELZalohaHGM");
                        // sppKontrolaMenu and parCategoryZatrid start as empty commands and are
                        // replaced below. sppKontrolaMenu is added only under TELDAREL, and
                        // parCategoryZatrid only under the same check that replaces it.
                        ToolBarButtonCommand sppKontrolaMenu = new ToolBarButtonCommand();
                        ToolBarButtonCommand parCategorySpl = new ToolBarButtonCommand(StringResource.GetString("strParovaniKategorieJedna"), "ParovaniKategorieJedna");
                        ToolBarButtonCommand parCategorieHrom = new ToolBarButtonCommand(StringResource.GetString("strParovaniKategoriePet"), "ParovaniKategoriePet");

                        // RunningAsHGM picks only the label; both choices run the same SPPKontrola
                        // action.
                        if (RunningAsHGM) {
                            sppKontrolaMenu = new ToolBarButtonCommand(StringResource.GetString("strSPPKontrolaHGM"), "SPPKontrola");
                        }
                        else {
                            sppKontrolaMenu = new ToolBarButtonCommand(StringResource.GetString("strSPPKontrola"), "SPPKontrola");
                        }

                        ToolBarButtonCommand parCategoryZatrid = new ToolBarButtonCommand();
                        // With item categorization active for this variant, a two-action submenu
                        // for classification pairing is built. It is added at top level further
                        // down under the same check.
                        if (SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(kodVarianty)) {
                            parCategoryZatrid = new ToolBarButtonCommand(StringResource.GetString("strParovaniKategZatrid"));
                            ToolBarButtonCommand parCategoryZatridAkce1 = new ToolBarButtonCommand(StringResource.GetString("strParovaniKategZatridAkce1"), "ParovaniKategZatridAkce1");
                            ToolBarButtonCommand parCategoryZatridAkce2 = new ToolBarButtonCommand(StringResource.GetString("strParovaniKategZatridAkce2"), "ParovaniKategZatridAkce2");
                            parCategoryZatrid.AddSubCommand(parCategoryZatridAkce1);
                            parCategoryZatrid.AddSubCommand(parCategoryZatridAkce2);
                        }

                        // Import is attached to the data-transfer menu only with variant write
                        // rights. Its submenu is still filled below either way, but it is then
                        // never shown.
                        if (Var_pravo_zapisu) {
                            dataTransfer.AddSubCommand(import);
                            import.Enabled = true;
                        }
                        
                        pridejSubMenu(import, StringResource.GetString("strFromASPE9"), "ImpA8", cache);
                        pridejSubMenu(import, StringResource.GetString("strFromASPE9XC4"), "ImpA8_bezKalkXC4", cache);
                        pridejSubMenu(import, StringResource.GetString("strTELDAREL"), "ImpA8_bezKalk", cache);
                        pridejSubMenu(import, StringResource.GetString("strToMMR"), "ImpA8_bezKalk", cache);
                        pridejSubMenu(import, StringResource.GetString("strToXDC"), "ImpA8_XDC", cache);
                        pridejSubMenu(import, StringResource.GetString("strFromAspe7"), "Imp", cache);
                        pridejSubMenu(import, StringResource.GetString("strFromAspe7C4"), "ImpC4", cache);
                        pridejSubMenu(import, StringResource.GetString("strFromExcel"), "ImpExcel", cache);
                        pridejSubMenu(import, StringResource.GetString("strImportExcelSELDARO20"), "ImpExcelSELDARO20", cache);
                        import.AddSubCommand(impORF);
                        // impORF sits just before this entry and is the one import missing from
                        // the flat import menu; it ends disabled.
                        pridejSubMenu(import, StringResource.GetString("strFromXLSRozpad"), "ImpXLSRozpad", cache);

                        // This runs after import.Enabled was set to true, so a Uzavrena variant
                        // keeps the import submenu disabled even with write rights.
                        if (typStav_akt == AspeSdilene.Enums.Zakazky_VAR_typ_stav.Uzavrena) {
                            import.Enabled = false;
                        }
                        dataTransfer.AddSubCommand(export);
                        dataTransfer.AddSubCommand(exportOfOffers);
                        if (SdileneObjekty.ModulASPESpravce.TELDAREL) dataTransfer.AddSubCommand(expTELDAREL);
                        // The ZBV Excel import is hidden for variants priced as AspeNabidkovaCena
                        // and shown for any other price type.
                        if (AktualniV.Varianta.IVar.TypCeny != TypCeny_Varianta.AspeNabidkovaCena) {
                            dataTransfer.AddSubCommand(impExcelZBV);
                        }
                        if (SdileneObjekty.ModulASPESpravce.Sap) {
                            dataTransfer.AddSubCommand(impSAP);
                        }

                        pridejSubMenu(export, StringResource.GetString("strToASPE9"), "ExpRozp8", cache);
                        pridejSubMenu(export, StringResource.GetString("strToASPE9XC4"), "ExpRozp8XC4", cache);
                        pridejSubMenu(export, StringResource.GetString("strTELDAREL"), "ExpRozp8TELDAREL", cache);
                        pridejSubMenu(export, StringResource.GetString("strToMMR"), "ExpRozp8MMR", cache);
                        pridejSubMenu(export, StringResource.GetString("strToXDC"), "ExpRozpToXDC", cache);
                        pridejSubMenu(export, StringResource.GetString("strToAspe7"), "ExpRozp7", cache);
                        pridejSubMenu(export, StringResource.GetString("strToAspe7C4"), "ExpRozp7", cache);
                        pridejSubMenu(export, StringResource.GetString("strToExcel"), "ExpExcel", cache);
                        pridejSubMenu(export, StringResource.GetString("strTender"), "Tender", cache);
                        pridejSubMenu(export, StringResource.GetString("strExportOHL"), "ExpOHL", cache);
                        if (SdileneObjekty.ModulASPESpravce.SELDARO) {
                            pridejSubMenu(export, StringResource.GetString("strSELDAROTvorbaPodkladu2"), "ExpRozpToXDCSZDC", cache);
                            pridejSubMenu(export, StringResource.GetString("strSELDAROTvorbaPodkladu"), "SELDAROTvorbaPodkladu", cache);
                        }

                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Sap) {
                            pridejSubMenu(export, StringResource.GetString("strBudgetExportToSAP"), "expSAP", cache);
                        }
                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.MIROTRA) {
                            pridejSubMenu(export, "Export rozpočtu do AUER", "expAUER", cache);
                        }
                        // expRizikKom is added to data transfer only under GARROLIX, and its
                        // Enabled state follows write rights.
                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX) {
                            dataTransfer.AddSubCommand(expRizikKom);
                        }

                        pridejSubMenu(exportOfOffers, StringResource.GetString("strExportOfOffersV8"), "ExpNab8", cache);
                        pridejSubMenu(exportOfOffers, StringResource.GetString("strTELDAREL"), "ExpNab8TELDAREL", cache);
                        pridejSubMenu(exportOfOffers, StringResource.GetString("strToMMR"), "ExpNab8MMR", cache);
                        pridejSubMenu(exportOfOffers, StringResource.GetString("strToXDC"), "ExpNab8XDC", cache);
                        pridejSubMenu(exportOfOffers, StringResource.GetString("strExportOfOffersV7"), "ExpNab", cache);
                        pridejSubMenu(exportOfOffers, StringResource.GetString("strExportOfOffersMXLS"), "ExpNabMatXLS", cache);
                        pridejSubMenu(exportOfOffers, StringResource.GetString("strOcenMSExcel"), "OcenMSExcel", cache);
                        pridejSubMenu(exportOfOffers, StringResource.GetString("strUNIXMLOcen"), "OcenUNIXML", cache);

                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.MIDELOR) {
                            pridejSubMenu(exportOfOffers, StringResource.GetString("strMIDELORTvorbaPodkladu"), "MIDELORTvorbaPodkladu", cache);
                        }

                        // Pricing by database and by another building are always listed; the
                        // remaining pricing entries depend on the variant as below.
                        oceneni.AddSubCommand(escByDb);
                        oceneni.AddSubCommand(escByOtherBud);
                        // typ_ceny is queried from r_zakazky_var by kodVarianty and read from the
                        // first row. The object-composition entry is added only when the trimmed
                        // text is "2". A DBNull or any other value, such as 3, leaves it out.
                        DataSet dfiltr = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select typ_ceny from r_zakazky_var where kod = " + kodVarianty);
                        if (dfiltr.Tables[0].Rows[0][0] != DBNull.Value && dfiltr.Tables[0].Rows[0][0].ToString().Trim() == "2") {
                            oceneni.AddSubCommand(escDleObjSkladby);
                        }
                        oceneni.AddSubCommand(escDleObjDodVari);
                        oceneni.AddSubCommand(escPotrebPodlDZ);
                        oceneni.AddSubCommand(escPodlExcEurovi);
                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.MIROTRA && typStav_akt != AspeSdilene.Enums.Zakazky_VAR_typ_stav.Nabidka) {
                            oceneni.AddSubCommand(escPodlAUER);
                        }

                        // oceneni becomes the first child of cena, followed by the price
                        // adjustments and prepocetCen.
                        cena.AddSubCommand(oceneni);

                        pridejSubMenu(cena, StringResource.GetString("strLimitsPriceAdjustment"), "LZC", cache);
                        pridejSubMenu(cena, StringResource.GetString("strRevaluationOfItems"), "OC", cache);
                        pridejSubMenu(cena, StringResource.GetString("strPrepocetPodleKoef"), "PreCenKoef", cache);
                        pridejSubMenu(cena, StringResource.GetString("strPrepocetRozpusteni"), "PreRozpusteni", cache);
                        pridejSubMenu(cena, StringResource.GetString("strPrumerCenPol"), "PrumCenPol", cache);
                        cena.AddSubCommand(prepocetCen);

                        // update gets groupModif first, then the two DZ entries. Depending on the
                        // selection and flags, occurrence history, date corrections, TORLADOR
                        // checks, NO and the SELDARO waste entry are appended later.
                        update.AddSubCommand(groupModif);
                        pridejSubMenu(update, StringResource.GetString("strDataFromDZ"), "DataFromDZ", cache);
                        pridejSubMenu(update, StringResource.GetString("strDB_UpdateByBudget"), "AktDZ", cache);
                        groupModif.AddSubCommand(objektyHZ);
                        groupModif.AddSubCommand(polozkyPrHZ);
                        groupModif.AddSubCommand(KoefZiskNaklOOPS);
                        groupModif.AddSubCommand(dodatkyPrHZ);
                        groupModif.AddSubCommand(porCislaPR);
                        groupModif.AddSubCommand(prirazeniPSO);
                        groupModif.AddSubCommand(zamenaPolozekKalkulace);
                        groupModif.AddSubCommand(zamenaPolozekKV);
                        groupModif.AddSubCommand(kontrolaPolozek);
                        groupModif.AddSubCommand(koefKV);

                        // dataTransfer is always added at top level, even when its only children
                        // are the export and offer-export submenus.
                        tbbc.AddCommand(dataTransfer);
                        // The waste-takeover entry needs the SELDARO option and a parent order in
                        // the Realizace state. The parent is cast to IZakazka without a null
                        // check.
                        if (SdileneObjekty.ModulASPESpravce.SELDARO && ((AktualniV.Varianta.IVar.Parent as IZakazka).TypStav == AspeSdilene.Enums.Zakazky_typ_stav.Realizace)) {
                            tbbc.AddCommand(needForWaste);
                        }
                        // Without variant write rights the prices and update menus are left out
                        // entirely, though their children were built above.
                        if ( Var_pravo_zapisu) {
                            tbbc.AddCommand(cena);
                            tbbc.AddCommand(update);
                        }

                        // object.Equals compares boxed values together with their types. This
                        // block therefore runs only when typ_hgm comes back as a byte equal to
                        // Kooperace; the same number boxed as an int would not match.
                        if (object.Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_hgm"), (byte)AspeSdilene.Enums.Typ_Hgm.Kooperace)) {
                            tbbc.AddCommand(critWay);
                            tbbc.AddCommand(calendar);
                            tbbc.AddCommand(obalKrivka);
                            // Reads the Tag of the tree's selected node as a Uzel, so this check
                            // needs a node to be selected.
                            if (((Uzel)tvRozpocet.SelectedNode.Tag).TypUzlu == AspeSdilene.Enums.TYP_UZLU.Rozpocet)
                                tbbc.AddCommand(nelinRozp); 

                            if (typStav_akt == AspeSdilene.Enums.Zakazky_VAR_typ_stav.Aktualni && SdileneObjekty.ModulASPESpravce.TELDAREL) {
                                tbbc.AddCommand(teldarelZalohaHgmMenu);
                                // The TELDAREL HGM backup is enabled only when no backup variant is
                                // linked yet (k_varianta_zaloha is not an int) and the user has
                                // write rights. It is set after AddCommand and still applies,
                                // because the same object was added.
                                teldarelZalohaHgmMenu.Enabled = !(AktualniV.Varianta.IVar.VratVlastnost("k_varianta_zaloha") is int) && modulAspe.GlobalObj.PravoZapisu;
                            }
                        }

                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL) tbbc.AddCommand(sppKontrolaMenu);
                        // These assignments run after the tree is built and override earlier ones.
                        // impORF, kontrolaPolozek and prirazeniPSO end disabled regardless of
                        // rights, and update and cena end enabled. porCislaPR also needs a variant
                        // not in the Nabidka state. For example, a Nabidka variant with write
                        // rights and the role still gets porCislaPR disabled.
                        impORF.Enabled = false;

                        kontrolaPolozek.Enabled = false;
                        update.Enabled = true;
                        cena.Enabled = true;
                        porCislaPR.Enabled = typStav_akt != AspeSdilene.Enums.Zakazky_VAR_typ_stav.Nabidka && prepocetKoef;
                        prirazeniPSO.Enabled = false;
                        zamenaPolozekKalkulace.Enabled = prepocetKoef;
                        zamenaPolozekKV.Enabled = prepocetKoef;
                        // Aktualni_IPrvek gives the element in focus. With none, prepocetCen is
                        // disabled and neither the history nor the date-correction entries are
                        // added.
                        IPrvek aktualni_prvek = Aktualni_IPrvek();

                        if (aktualni_prvek != null) {
                            TYP_UZLU uzTyp = aktualni_prvek.TypPrvku;
                            if (uzTyp == AspeSdilene.Enums.TYP_UZLU.Rozpocet) {
                                update.AddSubCommand(historieVyskytu);
                                historieVyskytu.AddSubCommand(historieVyskytu_tato);
                                historieVyskytu.AddSubCommand(historieVysktu_opac_tato);
                            }
                            // Only RozpPolozka and RozpDodavka keep prepocetCen at its
                            // write-rights value; any other type, including Rozpocet, disables it.
                            if (uzTyp != AspeSdilene.Enums.TYP_UZLU.RozpPolozka &&
                                 uzTyp != AspeSdilene.Enums.TYP_UZLU.RozpDodavka) {
                                prepocetCen.Enabled = false;
                            }
                            // Date corrections appear for any selected element type, but not when
                            // nothing is selected.
                            pridejSubMenu(update, StringResource.GetString("strDateCorrections"), "opravyDatumu", cache);
                        }
                        else {
                            prepocetCen.Enabled = false;
                        }

                       // The extra trailing true on the TORLADOR entries is passed through to
                       // pridejSubMenu.
                       if (SdileneObjekty.ModulASPESpravce.TORLADOR) pridejSubMenu(update, StringResource.GetString("strKontrolaPOlozek"), "KontrolaZpochybnenehoMnozstvi", cache, true);

                       if (SdileneObjekty.ModulASPESpravce.TORLADOR) pridejSubMenu(update, StringResource.GetString("strFazovani"), "FazovaniRozpoctu", cache, true);

                        // NO is always appended to update, after the optional TORLADOR entries.
                        pridejSubMenu(update, StringResource.GetString("strNaklObjekty"), "NO", cache);
                        if (SdileneObjekty.ModulASPESpravce.SELDARO) {
                            pridejSubMenu(update, "Odpady - NEOCEŇOVAT", "NeOcenovatOdpady", cache);
                        }
                        // The simple and bulk pairing entries and the classification submenu
                        // exclude each other. The pair needs ZBVskupiny without item
                        // categorization, and the submenu needs categorization.
                        // kategorizacePolozekDodatku is called again for each check.
                        if (SdileneObjekty.ModulASPESpravce.ZBVskupiny && !AspeClient.Tools.SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(kodVarianty)) {
                            tbbc.AddCommand(parCategorySpl);
                            tbbc.AddCommand(parCategorieHrom);
                        }
                        if (SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(kodVarianty)) {
                            tbbc.AddCommand(parCategoryZatrid);
                        }
                        // Any exception while reading the parameter or the variant properties is
                        // swallowed, so the online HGM entry is simply left out and the rest of
                        // the menu is kept. Convert.ToString of a null parameter gives an empty
                        // string, which skips the block without an exception.
                        try
                        {
                            // The online HGM entry is offered only when the urllwc g_param is set.
                            // The variant must be URS or MIDELOR priced, not Kooperace, and in the
                            // Aktualni or Nabidka state.
                            if (!string.IsNullOrEmpty(Convert.ToString(modulAspe.GlobalObj.modulAspeI.VratHodnotu("urllwc", "g_param"))))
                            {
                                // The three properties are read in one call, and each is converted
                                // to its enum with Convert.ToInt32. A DBNull in any of these
                                // columns throws, and the empty catch absorbs it.
                                DataSet dat = AktualniV.Varianta.IVar.VratVlastnosti("typ_ceny", "typ_hgm", "typ_stav");
                                TypCeny_Varianta typCeny = (TypCeny_Varianta)Convert.ToInt32(dat.Tables[0].Rows[0]["typ_ceny"]);
                                Typ_Hgm typHgm = (Typ_Hgm)Convert.ToInt32(dat.Tables[0].Rows[0]["typ_hgm"]);
                                Zakazky_VAR_typ_stav typ_stav = (Zakazky_VAR_typ_stav)Convert.ToInt32(dat.Tables[0].Rows[0]["typ_stav"]);

                                if (typCeny == TypCeny_Varianta.URSKalkulace ||
                                    typCeny == TypCeny_Varianta.KalkulaceMIDELOR)
                                {
                                    if (typHgm != Typ_Hgm.Kooperace)
                                    {
                                        if (typ_stav == Zakazky_VAR_typ_stav.Aktualni ||
                                            typ_stav == Zakazky_VAR_typ_stav.Nabidka)
                                        {
                                            ToolBarButtonCommand showLwcHgm = new ToolBarButtonCommand(StringResource.GetString("strAspeOnlineHGM") , "showLwcHgm");
                                            tbbc.AddCommand(showLwcHgm);
                                            showLwcHgm.Enabled = true;
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                        
                    }
                    // Ends the Tools case; all five Tools branches share this break.
                    break;
                case ToolBarButton.History: {
                    // The popup handler of c1CmdMenu is called directly with null sender and
                    // arguments. The links copied below are those present once it has run.
                    this.c1CmdMenu_Popup(null, null);
                    foreach (C1CommandLink lnk in this.c1CmdMenu.CommandLinks) {
                        // Each link of c1CmdMenu becomes an entry with its text and the
                        // Rozvazovani action. The source C1Command is kept in Tag, and its Checked
                        // state is copied as it is at this expansion.
                        ToolBarButtonCommand item = new ToolBarButtonCommand(lnk.Text, "Rozvazovani");
                        item.Enabled = modulAspe.GlobalObj.PravoZapisu;
                        item.Tag = lnk.Command;
                        item.Checked = lnk.Command.Checked;
                        tbbc.AddCommand(item);
                    }
                     
                    break;
                }
            }
        }
    }
}
