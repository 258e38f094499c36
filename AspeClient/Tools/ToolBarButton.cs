namespace AspeClient.Tools
{
	/// <summary>
	/// Nedefinovano = 0 is the default value, meaning no button; navigation buttons occupy 1 to 4.
	/// </summary>
	public enum ToolBarButton   {	Nedefinovano = 0,
									Prvni = 1, 
									Predchozi = 2, 
									Dalsi = 3, 
									Posledni = 4,
									Novy = 5,
									Ulozit = 6,
									Smazat = 7,
									Aktualizovat = 8,
									Tisk = 9,
									Akce = 10,
									Kopie = 11,
									Rozvazovani = 12,
									TiskOblibene = 13,
									// names under which the main window and the modules use the same buttons
									NEASIG = Nedefinovano,
									tbbNone = Nedefinovano,
									tbbFirst = Prvni,
									tbbPrevious = Predchozi,
									tbbNext = Dalsi,
									tbbLast = Posledni,
									tbbFirstInsert = Novy,
									tbbUpdate = Ulozit,
									tbbDelete = Smazat,
									tbbRefresh = Aktualizovat,
									tbbPrint = Tisk,
									Print = Tisk,
									tbbCommand = Akce,
									tbbCopy = Kopie,
									tbbRozvazovani = Rozvazovani,
									EKONOM = Rozvazovani,
									tbbTiskyOblibene = TiskOblibene,
									TISK_OBLIBENE = TiskOblibene,
									ReportParameters = TiskOblibene,
									// names under which the print menu (037, MenuTisk) asks for the favourites' list
									TisknutiSetting = TiskOblibene,
									TiskOblibenych = TiskOblibene,
									// names under which the investment plan (025) uses them
									TLACITKO_PRVNI_STRANKA = Prvni,
									TLACITKO_PREDCHOZI_STRANKA = Predchozi,
									TLACITKO_DALSI_STRANKA = Dalsi,
									TLACITKO_POSLEDNI_STRANKA = Posledni,
									TLACITKO_MENU_ZALOZIT = Novy,
									TLACITKO_ULOZIT = Ulozit,
									TLACITKO_ODSTRANIT = Smazat,
									TLACITKO_PREKRESLIT_STROM = Aktualizovat,
									TLACITKO_MENU_AKCE = Akce,
									// names under which monitoring (026) uses them: its tool commands hang on the actions button
									Refresh = Aktualizovat,
									Save = Ulozit,
									AppBarNastroj = Akce,
									AppBarNastrojExe = Akce,
									// names under which the group budget (030) uses them: its actions and import/export menus hang on the actions button
									dbSR = Akce,
									dbNab = Akce,
									dbTiskni = Tisk,
									dbAktualizovat = Aktualizovat,
									dbUlozit = Ulozit,
									// buttons of the group budget that the main toolbar does not have (it enables and disables them)
									dbEditFormuly = 14,
									dbRegenerovat = 15,
									dbBilance = 16,
									dbZvetaseni = 17,
									// používá klient (029, rozpočet): tlačítka, která enum neměl
									Add = 18,
									BTN_ZAPIS = 19,
									Copy_Polozka = 20,
									Create = 21,
									DalsiParent = Posledni, // 029's tree: last sibling (RozpocetStrom PohybPoStromu, enabled when it is not the last)
									Edit_NewPolozka = 24,
									Edit_Remove = Smazat, // 029's tree: deletes the item (the main toolbar's delete)
									Edit_Save = 26,
									File_Print = 27,
									HarmonogramRozvazeni = 28,
									History = Rozvazovani, // 029: the unbinding menu (copied from c1CmdMenu)
									NasledujiciUroven = Dalsi, // 029's tree: next visible node
									NovaCena = 31,
									Ocenovani = 32,
									PredchoziUroven = Predchozi, // 029's tree: previous visible node
									Seskupeni = 34,
									Slouceni = 35,
									StejnyParent = Prvni, // 029's tree: first sibling
									Tools = Akce, // 029: the actions and pricing menus
									View = Novy, // 029: the New menu (SestaveniGlobalnihoMenuNovy)
									VolbaStavu = 39,
									akce_rozvazani = 40,
									// names under which the offers (027) use them: its menu buttons and drop-down menus report
									// as the print button, whose click carries the chosen SeznamAkciNabidek in its Tag
									Next = Dalsi,
									First = Prvni,
									Prev = Predchozi,
									Last = Posledni,
									Delete = Smazat,
									None = Nedefinovano,
									Homar = Tisk,
									MenuButton = Tisk,
									// buttons of the offers that the main toolbar does not have
									ZarazeniDoDms = 41,
									FilterOnOff = 42,
									Tl_porovnejNabidkyObj = 43,
									Tl_porovnejNabidkyPOl = 44,
									Tl_Excel_ZiskejNabidku = 45,
									Tl_Excel_OdesliVyzvuKUprave = 46,
									Tl_Excel_OdesliVysledek = 47,
									// the actions button as the schedule (024) and the technological model (032) name it: their panel buttons and
									// undo/redo menus carry it (BackUp, Vzdy), their menu handlers fill the undo/redo lists and the main actions
									// menu (c1comAkce) under it (Undo, UndoRedo), 024's click handler runs them all under VolbaTisku
									KrokZpet = Akce,
									BackUp = Akce,
									Undo = Akce,
									UndoRedo = Akce,
									Vzdy = Akce,
									VolbaTisku = Akce,
									// other names under which 024 and 032 use the buttons: the print menu (024 fills it under Print and runs its
									// commands under VolbaTiskRTF), the insert menu (Novy; 032's DepartmentContextBar), refresh, save;
									// Nikdy marks a panel button whose clicks go only through its own command
									ExportExcel = Tisk,
									VolbaTiskRTF = Tisk,
									DepartmentContextBar = Novy,
									Properties = Novy,
									Pridat = Novy,
									Obnov = Aktualizovat,
									UlozitPolozkuCtrlS = Ulozit,
									Nikdy = Nedefinovano,
									// names under which the production plan (033) uses them
									Previous = Predchozi,
									Insert = Novy,
									// navigation of the production plan's overview tree (ucPrehled.Navigate): first, up, down, last
									NavHome = Prvni,
									NavNahoru = Predchozi,
									NavDolu = Dalsi,
									NavEnd = Posledni,
									// names under which 019, 028, 032, 033, 035 use the buttons (aliases by role), and their own buttons the main toolbar does not have
									DeleteChild = Smazat,
									BtSmazat = Smazat,
									BtnSmaz = Smazat,
									Del = Smazat,
									SmazNaser = Smazat,
									AddChild = Novy,
									BtNove = Novy,
									BtnPridat = Novy,
									NewRecord = Novy,
									New = Novy,
									Ins = Novy,
									Zalozit = Novy,
									NovaZakazky = Novy,
									Edit = Ulozit,
									SAVE = Ulozit,
									Zapsat = Ulozit,
									BtnUloz_a_Opustit = Ulozit,
									btnRozvazani = Rozvazovani,
									btnRozvazovani = Rozvazovani,
									RozvazovaniRealizace = Rozvazovani,
									BtSlozit = Rozvazovani, // "vyvolanoRozvazani"
									BtKopirovat = Kopie,
									KopirujUzel = Kopie,
									BtnPrvni = Prvni,
									stromcerpani_prvni = Prvni,
									BtnPosledni = Posledni,
									stromcerpani_posledni = Posledni,
									BtnDalsi = Dalsi,
									stromcerpani_dalsi = Dalsi,
									JednaDolClicked = Dalsi,
									BtnPredchozi = Predchozi,
									stromcerpani_predchozi = Predchozi,
									JednaNahoruClicked = Predchozi,
									Uroven_Vyse = Prvni, // 019's tree (StromUtvary PohybPoStromu): first sibling
									Uroven_Hlouběji = Posledni, // last sibling
									JednaVlevoClicked = Prvni,
									JednaVpravoClicked = Posledni,
									BtnReload = Aktualizovat,
									RefreshData = Aktualizovat,
									Obnovit = Aktualizovat,
									F8PrefreshVar = Aktualizovat,
									BtnNahledTisku = Akce, // 028's amendments tree: the module's action buttons and menus (below)
									Ostatni = Akce, // menu tlačítka importů a exportů (019)
									importOstatni = Akce,
									Filtr = Akce, // menu tlačítka filtrů zakázek (019)
									PrevzitPolozkyZRozpoctu = Akce, // menu tlačítka (028)
									AplikovatFiltr = Akce, // menu importů a exportů ostatních (028)
									Sep = Akce, // 028's drop-down menus (their UserData)
									Export = Akce, // 028's drawdown tree: the module's action buttons and menus
									Menu = Akce,
									MenuItem = Rozvazovani, // 019: the unbinding menu (copied from c1CmdMenu)
									MenuAkci = Akce,
									Hit = 51,
									Find = 52,
									FindADocument = 53,
									Tycky = 56,
									List = 57,
									Load = 58,
									Blokovani = 59,
									VELNEVIO = 60,
									Zprovoznit = 61,
									Zalohovat = Rozvazovani, // 019: runs the unbinding command (c1CmdRozvazovani_Click)
									Existuje_zmena = 63,
									ZbvRealizacePredat = 64,
									Toolbar_Odstran_Komponentu = 65,
									AddMultiplyPolozkaZP = 66,
									BtMinusneRadek = 67,
									// 028's drawdown tree (StromCerpani) under its own names for the main toolbar's buttons
									GenerujVZP = Novy, // new (valorisation) protocol
									ModulStromCerpaniMenu = Rozvazovani, // the unbinding menu (c1CmdMenu)
									Treenode_imort_Data = 71,
									validiratReport = Aktualizovat, // RefreshAktual
									OverenaKniha = Ulozit, // SaveAktual
									ViewProtocol = Prvni, // these four: PohybPoStromu (stromcerpani_*)
									ViewGraf = Predchozi,
									GenerujDokument = Dalsi,
									ORP2 = Posledni,
									Sync_Database = Kopie, // OnKopirujPrvky
									RozpusteniPrecerpanychPolozekZP = Smazat, // SmazatAktUzel
									BtnZmenaTypuDodatku = 80,
									ZmenaTypuDod = BtnZmenaTypuDodatku,
									BtnShowEvents = 81,
									BtnEmail = 82,
									RozdelitNaObjekty = 83,
									realizace_ImportSoubor = 84,
									ExportSoubor = 85,
									POVOLENI_OVERENI = 86,
									Preferences = 88,
									// used by 019 (ucVELNEVIO)
									ZpetNaVARForm = 90,};
}
