namespace AspeClient.SdileneCtrls.MR
{
	/// <summary>
	/// Jméno, pod kterým rozpočet (029: ucPRUdaje, RozpocetStrom, ucSDudaje) čte značky výkazu výměr
	/// (XMLEmpty, VymeraPrazdna) z QuareNia.SdileneCtrls.MR.Znacky (038): tatáž třída.
	/// </summary>
	public class Znacky : QuareNia.SdileneCtrls.MR.Znacky
	{
	}
}
