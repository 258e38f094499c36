namespace AspeClient.SdileneCtrls
{
	/// <summary>
	/// Jméno, pod kterým moduly (028 StromDodatky, 029 RozpocetStrom, 035) čtou společné barvy
	/// (PRObycejna, PRZalozenaDodatkem, PRCerpanaDodatkovana, …) z QuareNia.SdileneCtrls.Barvy (038): tatáž paleta.
	/// </summary>
	public class Barvy : QuareNia.SdileneCtrls.Barvy
	{
	}
}
