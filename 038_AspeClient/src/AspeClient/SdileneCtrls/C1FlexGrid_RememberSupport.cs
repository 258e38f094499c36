namespace AspeClient.SdileneCtrls
{
	/// <summary>
	/// Jméno, pod kterým moduly (029 DodatkyTabsUdaje a formuláře rozpočtu, 019, 020) zakládají mřížku
	/// s pamětí rozvržení C1FlexGrid_RememberSupport (QuareNia.SdileneCtrls, 038): tentýž ovládací prvek.
	/// </summary>
	public class C1FlexGrid_RememberSupport : QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport
	{
	}
}
