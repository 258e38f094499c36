namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Akce, pro kterou chceme přepočítat rozpočet
	/// </summary>
	public enum TypAkce
	{
		/// <summary>
		/// nenastala žádná akce nebo chceme provést očíslování
		/// </summary>
		Nic,
		/// <summary>
		/// Nový dodavatel v PKV
		/// </summary>
		PKV_Vlozit_Dodavatele,
		/// <summary>
		/// dotaženo něco z datovky
		/// </summary>
		PKV_Dotahnout_Z_Datovky,
		/// <summary>
		/// Dotaženo hodnota z datovky automaticky při otevření dokumentu
		/// </summary>
		PKV_Dotahnout_Z_Datovky_Automaticky,
		/// <summary>
		/// a. změněná norma PKV (Výkon)
		/// b. změněný výkon čety
		/// </summary>
		PKV_Znena_Norma_Vykon,
		/// <summary>
		/// a. změna jednotkové hmotnosti PKV
		/// </summary>
		PKV_Zmena_Jhm,
		/// <summary>
		/// a. Z normy a pracného postupu se uložil výkon pro PR
		/// </summary>
		PR_Prebrat_Vykon,
		/// <summary>
		/// a. a oceně PKV na PR je nastaven příznak F
		/// b. změna v dodávce PR
		/// c. změna pomocní materiál PR
		/// </summary>
		PR_Fixni,
		/// <summary>
		/// a. Při změně JOC PR
		/// </summary>
		PR_Zmena_JOC,
		/// <summary>
		/// a. Při změně JOC v cizí měně PR
		/// </summary>
		PR_Zmena_JOC_mena,
		/// <summary>
		/// Změna MJ PR
		/// </summary>
		PR_Zmena_MJ,
		/// <summary>
		/// změna množství PR
		/// </summary>
		PR_Zmena_Mnozstvi,
		/// <summary>
		/// Změna doby u PR
		/// </summary>
		PR_Zmena_Doby,
		/// <summary>
		/// Změna výkonu PR
		/// </summary>
		PR_Zmena_Vykonu,
		/// <summary>
		/// Pokud je příznak SS na false
		/// </summary>
		PR_Vykon_Vymera,

		/// <summary>
		/// <para>a. Po akci focusin na modulu UzelTreeview</para>
		/// <para>b. After node select treeview</para>
		/// </summary>
		TREE_Selected,
		/// <summary>
		/// The tree and grid members follow the PKV and PR members, so code that stores or compares
		/// these values by number depends on this declaration order.
		/// </summary>
		TREE_Smaz,
		TREE_Zaloz,
		TREE_Copy,
		/// <summary>
		/// Listed last; inserting a member before it changes the numeric value of every later
		/// member.
		/// </summary>
		GRID_Prekresli
	}
}
