using System.Collections;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.HromadneAkce
{
	/// <summary>
	/// Hromadná změna typu ceny vybraných položek rozpočtu (typ_ceny: náklad, rozpis PKV, rozpad), stejně jako
	/// volby typu ceny kontextového menu modulu (IVarianta.HromadnaZmenaPR se sloupcem typ_ceny).
	/// Napsáno podle volajícího (modulRozpocetControl.zmenaTypuCeny).
	/// </summary>
	public class frmHromadnaZmenaTypuCeny : DialogRozpoctu
	{
		private readonly IVarianta varianta;
		private readonly ArrayList kody;
		private readonly ComboBox cbTyp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

		public frmHromadnaZmenaTypuCeny(IVarianta varianta, ArrayList kody)
		{
			this.varianta = varianta;
			this.kody = kody ?? new ArrayList();
			Text = StringResource.GetString("strTypCeny2");
			cbTyp.Items.Add(StringResource.GetString("strPkvNaklad1"));
			cbTyp.Items.Add(StringResource.GetString("strRozpisPKV1"));
			cbTyp.Items.Add(StringResource.GetString("strRozpad1"));
			cbTyp.SelectedIndex = 0;
			PridejRadek(StringResource.GetString("strTypCeny2"), cbTyp, 20);
			Obsah.Controls.Add(new Label { AutoSize = true, Location = new System.Drawing.Point(10, 60), Text = string.Format("Počet položek: {0}", this.kody.Count) });
		}

		protected override bool Proved()
		{
			if (kody.Count == 0)
				return true;
			// pořadí položek seznamu = TypCeny_PR.Naklad, CenyPKV, RozpadNaPotreby
			varianta.HromadnaZmenaPR(AspeClient.Tools.SdileneObjekty.ClientGuid, kody, "typ_ceny", cbTyp.SelectedIndex);
			return true;
		}
	}
}
