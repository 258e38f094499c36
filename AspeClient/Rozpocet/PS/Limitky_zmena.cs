using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.PS
{
	/// <summary>
	/// Změna ceny položek (limitky): vybraným položkám (kódy r_polozky ze seznamu termínu kalkulace) nebo, bez výběru,
	/// všem položkám aktuální varianty nastaví zadanou jednotkovou cenu; s volbou fixní ceny jako u kalkulace
	/// (IVarianta.HromadnaZmenaJednotkoveCenyPolozek). Napsáno podle volajících (RozpocetStrom: změna ceny limitek,
	/// MenuTisk: sestava limitek bez výběru).
	/// </summary>
	public class Limitky_zmena : DialogRozpoctu
	{
		private readonly ArrayList kody;
		private readonly TextBox tbCena = new TextBox();
		private readonly CheckBox chbFix = new CheckBox { Text = "Fixní cena", AutoSize = true, Checked = true };

		public Limitky_zmena(ArrayList vybrane)
		{
			kody = vybrane;
			Text = "Změna ceny";
			PridejRadek("Nová jednotková cena", tbCena, 20);
			chbFix.Location = new System.Drawing.Point(150, 55);
			Obsah.Controls.Add(chbFix);
		}

		/// <param name="vsechnyPolozky">true: bez výběru ze seznamu, změna platí pro všechny položky varianty</param>
		public Limitky_zmena(bool vsechnyPolozky)
			: this((ArrayList)null)
		{
		}

		protected override bool Proved()
		{
			decimal cena;
			if (!decimal.TryParse(tbCena.Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out cena))
			{
				MessageBox.Show("Zadejte cenu.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			var varianta = AktualniV.Varianta.IVar;
			ArrayList polozky = kody;
			if (polozky == null || polozky.Count == 0)
			{
				polozky = new ArrayList();
				foreach (DataRow dr in varianta.VratNaslednikyObecne(varianta.KodVety, TYP_UZLU.Varianta).Tables[0].Rows)
					polozky.Add(Convert.ToInt32(dr["kod"]));
			}
			DataTable dt = new DataTable();
			dt.Columns.Add("kod", typeof(int));
			dt.Columns.Add("cena", typeof(decimal));
			foreach (object kod in polozky)
				dt.Rows.Add(Convert.ToInt32(kod), cena);
			varianta.HromadnaZmenaJednotkoveCenyPolozek(dt, chbFix.Checked);
			return true;
		}
	}
}
