using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.PS
{
	/// <summary>
	/// Záměna typu PKV vybraných položek (kódy ze seznamu termínu kalkulace; bez výběru všech položek varianty):
	/// nový typ z c_kv_typy nastaví IVarianta.HromadnaZmenaPR se sloupcem k_typ_pkv.
	/// Napsáno podle volajícího (RozpocetStrom.ZamenaPKV).
	/// </summary>
	public class Zamena_PKV : DialogRozpoctu
	{
		private readonly ArrayList kody;
		private readonly ComboBox cbPKV;

		public Zamena_PKV(ArrayList vybrane)
		{
			kody = vybrane;
			Text = "Záměna PKV";
			DataTable dt = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("c_kv_typy", new string[] { "kod", "znacka", "nazev" }, "kod > 0").Tables[0];
			dt.Columns.Add("popis", typeof(string), "TRIM(znacka) + ' - ' + ISNULL(nazev, '')");
			cbPKV = SeznamZTabulky(dt, "popis");
			PridejRadek("Nový typ PKV", cbPKV, 20);
		}

		protected override bool Proved()
		{
			if (cbPKV.SelectedValue == null) return false;
			var varianta = AktualniV.Varianta.IVar;
			ArrayList polozky = kody;
			if (polozky == null || polozky.Count == 0)
			{
				polozky = new ArrayList();
				foreach (DataRow dr in varianta.VratNaslednikyObecne(varianta.KodVety, TYP_UZLU.Varianta).Tables[0].Rows)
					polozky.Add(Convert.ToInt32(dr["kod"]));
			}
			varianta.HromadnaZmenaPR(AspeClient.Tools.SdileneObjekty.ClientGuid, polozky, "k_typ_pkv", cbPKV.SelectedValue);
			return true;
		}
	}
}
