using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.HromadneAkce
{
	/// <summary>
	/// Hromadná změna typu PKV (k_typ_pkv) vybraných položek rozpočtu: typ se vybírá z c_kv_typy, změnu provede
	/// IVarianta.HromadnaZmenaPR se sloupcem k_typ_pkv. Napsáno podle volajícího (modulRozpocetControl.hromadnaZmenaPKV,
	/// který předem ověří zjistiZdaLzeZmenitPKV).
	/// </summary>
	public class frmHromadnaZmenaPKV : DialogRozpoctu
	{
		private readonly IVarianta varianta;
		private readonly ArrayList kody;
		private readonly ComboBox cbPKV;

		public frmHromadnaZmenaPKV(IVarianta varianta, ArrayList kody)
		{
			this.varianta = varianta;
			this.kody = kody ?? new ArrayList();
			Text = StringResource.GetString("strTypPkv");
			DataTable dt = varianta.VratVlastnostiZTabulky("c_kv_typy", new string[] { "kod", "znacka", "nazev" }, "kod > 0").Tables[0];
			dt.Columns.Add("popis", typeof(string), "TRIM(znacka) + ' - ' + ISNULL(nazev, '')");
			cbPKV = SeznamZTabulky(dt, "popis");
			PridejRadek(StringResource.GetString("strTypPkv"), cbPKV, 20);
		}

		protected override bool Proved()
		{
			if (cbPKV.SelectedValue == null)
				return false;
			if (kody.Count > 0)
				varianta.HromadnaZmenaPR(AspeClient.Tools.SdileneObjekty.ClientGuid, kody, "k_typ_pkv", cbPKV.SelectedValue);
			return true;
		}
	}
}
