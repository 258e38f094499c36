/*
 * Fills the detail panel for a calculation item. SetDataBinding builds a PolozkaKalkulace for the
 * selected code and binds each control to one of its properties, so edits pass through the
 * property setters into the shared item cache. Aggregated items hide the type panel and show the
 * option to take over output. Other items show the type mark, which is looked up by code in a
 * code-list module. The bindings are cleared and rebuilt for every new selection.
 */
using System;
using System.Windows.Forms;
using AspeClient.Harmonogram.BO;
using AspeClient.Harmonogram.Helper;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.Harmonogram.Controls
{
	public partial class UdajePotreba : AspeBaseControl, IControlUdaje
	{
		public void SetDataBinding (VybranyPrvekHarmonogramu prvek)
		{
			panelProvadeno.Visible = false;

			// The selected item's type is not used; the code is always looked up as a calculation
			// item.
			PolozkaKalkulace pk = HarmonogramSingleton.Instance.VratPrvek(TYP_UZLU.POLOZKA_KALKULACE, prvek.Kod) as PolozkaKalkulace;
      
			if (pk.AgregovanaPolozka)
			{
				panelPKV.Visible = false;
				cbPrebiratVykon.Visible = true;
			}
			else 
			{
				panelPKV.Visible = true;
				ImodulCiselnik modulCiselnikKVTypy = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();  
				tbTypPkv.Text = (string) modulCiselnikKVTypy.VratHodnotuPodleKodu (prvek.Kod, modulCiselnikKVTypy.NazevTabulky, "znacka");

				SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
				cbPrebiratVykon.Visible = false;
			}
			tbMJ.likeTextBox.KodX = pk.KodMJ;

			// Each binding is cleared before it is added, because WinForms throws when a second
			// binding targets the same control property. This lets SetDataBinding run again for
			// each selection.
			c1tbTrvani.DataBindings.Clear();					
			c1tbTrvani.DataBindings.Add("Value", pk, "Trvani");


			c1tbCena.DataBindings.Clear();
			c1tbCena.DataBindings.Add("Value", pk, "Cena");

			c1tbNaDen.DataBindings.Clear();
			c1tbNaDen.DataBindings.Add("Value", pk, "PrumerMnozstviNaDen");

			tbZnacka.DataBindings.Clear();
			tbZnacka.DataBindings.Add("Text", pk, "Znacka");
			tbNazev.DataBindings.Clear();
			tbNazev.DataBindings.Add("Text", pk, "Nazev");
            
			comboTyp.DataBindings.Clear();
			// TypVykon feeds SelectedIndex, so the combo's item order must match its values; index
			// 0 is the multiply mode of AktualizujMnozstvi.
			comboTyp.DataBindings.Add("SelectedIndex", pk, "TypVykon");

			c1tbFaktor.DataBindings.Clear();
			// Faktor and Norma have setters that recompute Mnozstvi, so editing either one updates
			// the quantity of this item and of its successors.
			c1tbFaktor.DataBindings.Add("Value", pk, "Faktor");
    
			c1tbNormaVykon.DataBindings.Clear();
			c1tbNormaVykon.DataBindings.Add("Value", pk, "Norma");

			c1tbMnozstvi.DataBindings.Clear();
			c1tbMnozstvi.DataBindings.Add("Value", pk, "Mnozstvi");

			dtZahajeni.DataBindings.Clear();
			dtZahajeni.DataBindings.Add("Value", pk, "Zahajeni");
			dtDokonceni.DataBindings.Clear();
			dtDokonceni.DataBindings.Add("Value", pk, "Dokonceni");

			c1tbJC.DataBindings.Clear();
			c1tbJC.DataBindings.Add("Value", pk, "JC");

			c1tbJCProvadeno.DataBindings.Clear();
			// Shows the same JC value as c1tbJC in the executed-work panel.
			c1tbJCProvadeno.DataBindings.Add("Value", pk, "JC");

			c1tbMnozstviZbyva.DataBindings.Clear();
			c1tbMnozstviZbyva.DataBindings.Add("Value", pk, "MnozstviZbyva");

			c1tbCenaSkutecna.DataBindings.Clear();
			c1tbCenaSkutecna.DataBindings.Add("Value", pk, "CenaSkutecna");
		}

		public void ResetDataBinding ()
		{
		}

		private void btnVyberTypPKV_Click(object sender, System.EventArgs e)
		{
		}

		private void btnVyberPolozky_Click(object sender, System.EventArgs e)
		{
			 // Opens the data base form for budget items, with code -1, as a modal dialog. Its
			 // result is not read.
			 using(DatoveZakladny.FormDZ formDZ = new DatoveZakladny.FormDZ (TYP_UZLU.POLOZKA_ROZPOCTU, -1))
			 {
				 formDZ.ShowDialog();
			 }
		}

		private void btnVykazFaktor_Click(object sender, System.EventArgs e)
		{
		}

		private void btnVykazNormaVykon_Click(object sender, System.EventArgs e)
		{
		}

		private void c1tbFaktor_Validated(object sender, EventArgs e)
		{
		}

		private void c1tbNormaVykon_Validated(object sender, EventArgs e)
		{
		}

		#region IControlUdaje Members

		public event VybranyPrvekEventHandler UdajeChanged
		{
			add
			{
				 onUdajeChanged += value;
			}
			remove
			{
				onUdajeChanged -= value;
			}
		}

		private void FireUdajeChanged (VybranyPrvekEventArgs e)
		{
			
		}

		#endregion
	}
}
