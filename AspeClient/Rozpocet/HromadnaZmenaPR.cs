/*
 * Collects every item under the chosen nodes and applies one bulk change to them. The change is
 * either the price type, sent as the selected index of a three-entry list, or the PKV type, sent
 * as the kod of the selected c_kv_typy row. The constructor builds both lists and a switch list
 * that enables only the matching one. Proved gathers the items on OK and makes a single server
 * call.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Hromadná změna položek rozpočtu pod uzlem (nebo pod označenými objekty seznamu): typ ceny nebo typ PKV všech
	/// jejich položek (položky dává IVarianta.VratNaslednikyObecne, změnu HromadnaZmenaPR se sloupcem typ_ceny nebo
	/// k_typ_pkv). Napsáno podle volajícího (modulRozpocetControl.OnHromadnaZmenaPR).
	/// </summary>
	public class HromadnaZmenaPR : DialogRozpoctu
	{
		private readonly TYP_UZLU typUzlu;
		private readonly ArrayList kodyUzlu = new ArrayList();
		private readonly ComboBox cbCo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly ComboBox cbTypCeny = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly ComboBox cbPKV;

		/// <summary>Položky pod označenými uzly (kódy k_vety) typu typUzlu.</summary>
		public HromadnaZmenaPR(TYP_UZLU typUzlu, ArrayList oznacene)
		{
			this.typUzlu = typUzlu;
			// A null selection leaves the list empty, so Proved finds no items and closes without
			// a change.
			if (oznacene != null) kodyUzlu.AddRange(oznacene);
			Text = "Hromadná změna položek";
			cbCo.Items.Add(StringResource.GetString("strTypCeny2"));
			cbCo.Items.Add(StringResource.GetString("strTypPkv"));
			cbCo.SelectedIndex = 0;
			cbTypCeny.Items.Add(StringResource.GetString("strPkvNaklad1"));
			cbTypCeny.Items.Add(StringResource.GetString("strRozpisPKV1"));
			cbTypCeny.Items.Add(StringResource.GetString("strRozpad1"));
			cbTypCeny.SelectedIndex = 0;
			DataTable dt = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("c_kv_typy", new string[] { "kod", "znacka", "nazev" }, "kod > 0").Tables[0];
			// The computed popis column joins the trimmed znacka and the nazev, e.g. 'A1 - Steel',
			// or 'A1 - ' when nazev is null.
			dt.Columns.Add("popis", typeof(string), "TRIM(znacka) + ' - ' + ISNULL(nazev, '')");
			cbPKV = SeznamZTabulky(dt, "popis");
			PridejRadek("Změnit", cbCo, 10);
			PridejRadek(StringResource.GetString("strTypCeny2"), cbTypCeny, 45);
			PridejRadek(StringResource.GetString("strTypPkv"), cbPKV, 80);
			cbCo.SelectedIndexChanged += delegate { cbTypCeny.Enabled = cbCo.SelectedIndex == 0; cbPKV.Enabled = cbCo.SelectedIndex == 1; };
			// The handler is attached after SelectedIndex was set to 0, so it never ran for that
			// value and the PKV list must be disabled by hand.
			cbPKV.Enabled = false;
		}

		/// <summary>Položky pod uzlem kod (k_vety) typu typUzlu.</summary>
		public HromadnaZmenaPR(TYP_UZLU typUzlu, int kod)
			: this(typUzlu, new ArrayList { kod })
		{
		}

		protected override bool Proved()
		{
			var varianta = AktualniV.Varianta.IVar;
			ArrayList polozky = new ArrayList();
			foreach (object kod in kodyUzlu)
			{
				foreach (DataRow dr in varianta.VratNaslednikyObecne(Convert.ToInt32(kod), typUzlu).Tables[0].Rows)
				{
					int k = Convert.ToInt32(dr["kod"]);
					// Selected nodes can share items, so an item reached twice is added once;
					// Contains compares the boxed ints by value.
					if (!polozky.Contains(k)) polozky.Add(k);
				}
			}
			if (polozky.Count == 0) return true;
			if (cbCo.SelectedIndex == 0)
				varianta.HromadnaZmenaPR(AspeClient.Tools.SdileneObjekty.ClientGuid, polozky, "typ_ceny", cbTypCeny.SelectedIndex);
			else if (cbPKV.SelectedValue != null)
				varianta.HromadnaZmenaPR(AspeClient.Tools.SdileneObjekty.ClientGuid, polozky, "k_typ_pkv", cbPKV.SelectedValue);
			return true;
		}
	}
}
