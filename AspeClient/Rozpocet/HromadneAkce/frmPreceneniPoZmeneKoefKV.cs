using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.HromadneAkce
{
	/// <summary>
	/// Přecenění položek aktuální varianty po změně koeficientu KV (jen varianty se smluvním typem ceny, to hlídá
	/// volající): zadaný koeficient dostanou všechny položky varianty (IVarianta.ProvedPreceneniPRNovymKoeficientem,
	/// položky z VratNaslednikyObecne varianty). Napsáno podle volajícího (RozpocetStrom._mnCmd_PreceneniPoZmeneKoefKV).
	/// </summary>
	public class frmPreceneniPoZmeneKoefKV : DialogRozpoctu
	{
		private readonly TextBox tbKoef = new TextBox { Text = "1" };

		public frmPreceneniPoZmeneKoefKV()
		{
			Text = "Přecenění po změně koeficientu KV";
			PridejRadek("Nový koeficient KV", tbKoef, 20);
		}

		protected override bool Proved()
		{
			decimal koef;
			if (!decimal.TryParse(tbKoef.Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out koef) || koef <= 0)
			{
				MessageBox.Show("Zadejte kladný koeficient.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			var varianta = AktualniV.Varianta.IVar;
			ArrayList kody = new ArrayList();
			DataSet ds = varianta.VratNaslednikyObecne(varianta.KodVety, TYP_UZLU.Varianta);
			foreach (DataRow dr in ds.Tables[0].Rows)
				kody.Add(Convert.ToInt32(dr["kod"]));
			varianta.ProvedPreceneniPRNovymKoeficientem(koef, kody);
			return true;
		}
	}
}
