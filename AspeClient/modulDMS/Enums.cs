namespace AspeClient.modulDMS
{
	/// <summary>
	/// Uložované akce nad dokumentem
	/// </summary>
	public enum DocumentSaveType
	{
		/// <summary>
		/// Vložení jednoho dokumentu
		/// </summary>
		InsertSingle,
		/// <summary>
		/// Vložení několika dokumentů
		/// </summary>
		InsertMultiple,
		/// <summary>
		/// Aktualizace dokumentu
		/// </summary>
		Update,
		/// <summary>
		/// Odstranění dokumentu
		/// </summary>
		Delete,
		/// <summary>
		/// Přesun dokumentu
		/// </summary>
		Move,
		/// <summary>
		/// Práva dokumentu
		/// </summary>
		Rights,
		/// <summary>
		/// Označení dokumentu jako oblíbený
		/// </summary>
		Favorite,
		/// <summary>
		/// Jediný nový dokument: jméno, kterým ho volá DocumentHelper (dokument ve stavu New)
		/// </summary>
		Insert = InsertSingle,
		/// <summary>
		/// Jediný nový dokument: jméno, kterým ho čte wpfModulDMSControl po uložení
		/// </summary>
		New = InsertSingle
	}

	/// <summary>
	/// Uložované akce nad adresářem
	/// </summary>
	public enum DirectorySaveType
	{
		/// <summary>
		/// Vložení
		/// </summary>
		Insert,
		/// <summary>
		/// Aktualizace
		/// </summary>
		Update,
		/// <summary>
		/// Odstranění
		/// </summary>
		Delete,
		/// <summary>
		/// Přesun
		/// </summary>
		Move,
		/// <summary>
		/// Práva
		/// </summary>
		Rights,
		/// <summary>
		/// Nový adresář: jméno, kterým ho volají DirectoryHelper a wpfModulDMSControl
		/// </summary>
		New = Insert,
		/// <summary>
		/// Změna vlastností adresáře (jeho jména): jméno, kterým ho volá DirectoryHelper
		/// </summary>
		Properties = Update,
	}

	/// <summary>
	/// Akce po odeslání serveru
	/// </summary>
	public enum PostSaveAction
	{
		/// <summary>
		/// Nedefinováno
		/// </summary>
		Unspecified,
		/// <summary>
		/// Skočit na první záznam
		/// </summary>
		GoToFirst,
		/// <summary>
		/// Skočit na poslední záznam
		/// </summary>
		GoToLast,
		/// <summary>
		/// Skočit na předchozí záznam
		/// </summary>
		GoToPrevious,
		/// <summary>
		/// Skočit na další záznam
		/// </summary>
		GoToNext,
		/// <summary>
		/// Detailní okno se zavře
		/// </summary>
		LeaveDetail,
		/// <summary>
		/// Nový samostatný dokument
		/// </summary>
		NewDocument,
		/// <summary>
		/// Nový podřízený dokument
		/// </summary>
		NewSubDocument,
		/// <summary>
		/// Nová verze dokumentu
		/// </summary>
		NewDocumentVersion,
		/// <summary>
		/// Obnova dat detailu
		/// </summary>
		RefreshData,
		/// <summary>
		/// Rozbalit nebo sbalit strom dokumentů
		/// </summary>
		ExpandCollapse,
		/// <summary>
		/// Přidat dokument do clipboardu
		/// </summary>
		AddDocumentToClipboard,
		/// <summary>
		/// Přidat dokumenty z clipboardu
		/// </summary>
		AddReferencesFromClipboard,
	}

	/// <summary>
	/// Směr uspořádání
	/// </summary>
	public enum ListOrderDirection
	{
		/// <summary>
		/// Vzestupně
		/// </summary>
		Ascending,
		/// <summary>
		/// Sestupně
		/// </summary>
		Descending
	}

	/// <summary>
	/// Klíče pro sloupce seznamu
	/// </summary>
	public enum ListOrderBy
	{
		/// <summary>
		/// Dle názvu
		/// </summary>
		Name,
		/// <summary>
		/// Dle verze
		/// </summary>
		Version,
		/// <summary>
		/// Dle typu
		/// </summary>
		Type,
		/// <summary>
		/// Dle data vytvoření
		/// </summary>
		Created,
		/// <summary>
		/// Dle autora
		/// </summary>
		CreatedBy,
		/// <summary>
		/// Dle data vytvoření verze
		/// </summary>
		VersionCreated,
		/// <summary>
		/// Dle autora verze
		/// </summary>
		VersionCreatedBy,
		/// <summary>
		/// Dle velikosti souboru
		/// </summary>
		FileSize
	}

	/// <summary>
	/// Local toolbar button
	/// </summary>
	enum LocalToolBarButtonKeys
	{
		/// <summary>
		/// Add document on toc list
		/// </summary>
		AddDocToRefDoc = 100,
		/// <summary>
		/// Large icon button key
		/// </summary>
		LargeIcon,
		/// <summary>
		/// Small icon button key
		/// </summary>
		SmallIcon,
		/// <summary>
		/// Details button key
		/// </summary>
		Details,
		/// <summary>
		/// Sorting details button key
		/// </summary>
		SortDetails,
		/// <summary>
		/// Preview button key
		/// </summary>
		Preview,
	}
}
