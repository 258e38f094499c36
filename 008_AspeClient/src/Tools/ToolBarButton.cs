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
									// names under which the production plan (033) uses them
									First = Prvni,
									Prev = Predchozi,
									Previous = Predchozi,
									Next = Dalsi,
									Last = Posledni,
									Insert = Novy,
									Delete = Smazat};
}
