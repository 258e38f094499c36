using System;
using System.Collections;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Kopie objektu (nebo označených objektů seznamu) v aktuálním rozpočtu: každý se zkopíruje pod svého
	/// nadřízeného (ImodulRozpocet.KopirujObjekt) se značkou doplněnou o zadanou příponu a týmž názvem, volitelně
	/// i se zatříděním. ZmenaAktRozpoctu říká volajícímu, že se má strom postavit znovu.
	/// Napsáno podle volajícího (modulRozpocetControl.OnKopirujPrvky).
	/// </summary>
	public class KopieObjektu : DialogRozpoctu
	{
		private readonly ArrayList kody = new ArrayList();
		private readonly TYP_UZLU typ;
		private readonly TextBox tbPripona = new TextBox { Text = "_K" };
		private readonly CheckBox chbZatrideni = new CheckBox { Text = "Včetně zatřídění", AutoSize = true, Checked = true };

		/// <summary>Kopie změnila aktuální rozpočet.</summary>
		public bool ZmenaAktRozpoctu;

		/// <param name="kod">k_vety vybraného uzlu</param>
		/// <param name="oznacene">k_vety označených řádků seznamu (prázdné: kopíruje se uzel)</param>
		/// <param name="doAktualnihoRozpoctu">kopie zůstávají v aktuálním rozpočtu</param>
		public KopieObjektu(int kod, ArrayList oznacene, TYP_UZLU typ, bool doAktualnihoRozpoctu)
		{
			this.typ = typ;
			if (oznacene != null && oznacene.Count > 0)
				kody.AddRange(oznacene);
			else
				kody.Add(kod);
			Text = "Kopie objektu";
			PridejRadek("Přípona značky kopie", tbPripona, 20);
			chbZatrideni.Location = new System.Drawing.Point(150, 55);
			Obsah.Controls.Add(chbZatrideni);
		}

		protected override bool Proved()
		{
			IVarianta varianta = AktualniV.Varianta.IVar;
			ImodulRozpocet modul = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
			foreach (object k in kody)
			{
				IRstrom co = varianta.VratIPrvek(typ, Convert.ToInt32(k)) as IRstrom;
				IRstrom kam = co != null ? ((IPrvek)co).Parent as IRstrom : null;
				if (co == null || kam == null) continue;
				string znacka = Convert.ToString(co.VratVlastnost("znacka")).TrimEnd() + tbPripona.Text.Trim();
				string nazev = Convert.ToString(co.VratVlastnost("nazev")).TrimEnd();
				bool dualita;
				modul.KopirujObjekt(co.KodRStrom, co.KodPredchudceRStrom, kam.KodRStrom, kam.KodPredchudceRStrom, znacka, nazev, out dualita, chbZatrideni.Checked);
				ZmenaAktRozpoctu = true;
			}
			return true;
		}
	}
}
