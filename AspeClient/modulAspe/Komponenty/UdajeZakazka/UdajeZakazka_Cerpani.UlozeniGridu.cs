/*
 * Manages the grid fgBankSpojInvestor. Edits to four of its columns tell the parent (hlavni) that
 * something has changed. Keystrokes in the account-number and contact columns are filtered. When
 * the control loses focus, the names and widths of its sized columns are saved to configuration.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
	public partial class UdajeZakazka_Cerpani : AspeBaseControl
	{
		private void fgBankSpojInvestor_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Only these four columns mark a pending change. Edits in any other column leave the
			// flag untouched.
			if (e.Col == fgBankSpojInvestor.Cols["znacka"].Index || e.Col == fgBankSpojInvestor.Cols["kod_banky"].Index || e.Col == fgBankSpojInvestor.Cols["kont_osoba"].Index || e.Col == fgBankSpojInvestor.Cols["cis_uctu"].Index)
			{
				// With no parent attached, the edit is kept but nothing is flagged.
				if (hlavni!=null) hlavni.AktivujJeZmena(true);
			}
		}

		private void fgBankSpojInvestor_KeyPressEdit(object sender, C1.Win.C1FlexGrid.KeyPressEditEventArgs e)
		{
			if (e.Col == fgBankSpojInvestor.Cols["cis_uctu"].Index)
			{
				TextBox txtBox = fgBankSpojInvestor.Editor as TextBox;
				if(txtBox != null)
				{
					// Once the text is over 16 characters, only codes 13, 8 and 46 get through.
					// For example, at 16 characters one more digit is allowed, giving 17.
					if ((txtBox.Text.Length > 16) && e.KeyChar !=13 && e.KeyChar!=8 && e.KeyChar!=46)
					{
						e.Handled = true;
						return;
					}
					// A hyphen is accepted only while none is present. A second hyphen falls
					// through and is rejected below.
					if (e.KeyChar==45 && txtBox.Text.ToString().LastIndexOf('-')==-1)
					{
						return;
					}
				}
				if (Char.IsNumber(e.KeyChar) || e.KeyChar==13 || e.KeyChar==8 || e.KeyChar==46)
				{
					return;
				}
				else
				{
					e.Handled = true;
					return;
				}
			}
			else if (e.Col == fgBankSpojInvestor.Cols["kont_osoba"].Index)
			{
				TextBox txtBox = fgBankSpojInvestor.Editor as TextBox;
				if (txtBox !=null)
				{
					// Same cap, at 60 characters.
					if (txtBox.Text.Length > 59 && e.KeyChar!=13 && e.KeyChar!=8 && e.KeyChar!=46)
					{
						e.Handled = true;
					}
				}
			}
			
		}
		
		public void UlozGrid()
		{
			ArrayList all = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
			// When no column is sized, nothing is written, so the stored layout stays as it was.
			if(all.Count > 0)
			{
				Konfigurace.ZapisKonfiguraci("al_fgBankSpojInvestor",all,true);
			}
		}
		private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
		{
			ArrayList reallistWidth = new ArrayList();
			foreach (C1.Win.C1FlexGrid.Column column in fgBankSpojInvestor.Cols)
			{
				// Columns at width -1 use the grid default and are not stored.
				if (column.Width != -1)
				{
					SloupecGridu sl;
					sl = new AspeClient.modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_Cerpani.SloupecGridu();
					sl.nazev = column.Name;
					sl.width = column.Width;
					reallistWidth.Add(sl);
				}
			}
			return reallistWidth;
		}

		private void UdajeZakazka_Cerpani_Leave(object sender, System.EventArgs e)
		{
			UlozGrid();
		}

		[Serializable]
		private struct SloupecGridu
		{
			public string nazev;
			public Int32 width;
		}
	}
}
