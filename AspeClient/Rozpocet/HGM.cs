namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Harmonogram varianty (r_zakazky_var.typ_hgm), jak ho čte modul rozpočtu (modulRozpocetControl): 0 varianta
	/// harmonogram nemá, 1 má (server: Varianta.JestavbaHGM bere nenulu jako ano, modulAspe vybírá typ_hgm = 1).
	/// </summary>
	public enum HGM : byte
	{
		Neaktivni = 0,
		Aktivni = 1
	}
}
