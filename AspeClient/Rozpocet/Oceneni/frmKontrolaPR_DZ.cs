using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.Oceneni
{
	/// <summary>
	/// Kontrola položek rozpočtu podle datové základny: položky aktuální varianty se porovnají s vybranou DZ a
	/// převezmou její údaje (průvodce ocenění podle DZ, frmOceneniDZ_wizard typ 0, nad celou variantou);
	/// strom se pak obnoví. Napsáno podle volajícího (RozpocetStrom._mnCmdKontrolaPRPodleDZ_Click).
	/// </summary>
	public class frmKontrolaPR_DZ : frmOceneniDZ_wizard
	{
		public frmKontrolaPR_DZ()
			: base(TYP_UZLU.TY_neurcen, null, 0)
		{
			Text = "Kontrola PR podle DZ";
		}
	}
}
