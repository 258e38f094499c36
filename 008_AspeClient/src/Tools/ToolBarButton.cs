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
									dbZvetaseni = 17};
}
