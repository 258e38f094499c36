using System.Collections;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.Oceneni
{
	/// <summary>
	/// Ocenění podle dodavatelské varianty: ceny položek se převezmou z jiné varianty (dodavatelské) vybrané stavby;
	/// je to průvodce ocenění podle jiné stavby (frmOceneniDZ_wizard, typ ocenění 1) nad vybranými položkami.
	/// Napsáno podle volajícího (modulRozpocetControl: ocenění podle dodavatelské varianty).
	/// </summary>
	public class frmOceneniPodleDodavatelskeVarianty : frmOceneniDZ_wizard
	{
		public frmOceneniPodleDodavatelskeVarianty(TYP_UZLU typSeznamu, ArrayList seznamKodu)
			: base(typSeznamu, seznamKodu, 1)
		{
			Text = "Ocenění podle dodavatelské varianty";
		}
	}
}
