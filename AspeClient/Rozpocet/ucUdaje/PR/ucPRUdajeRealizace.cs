/*
 * Handlers for a realization-data panel that compare the remaining duration with the duration left
 * until the deadline, mark the result with an error or warning icon, and let a double-click on an
 * icon apply a correction. The error correction derives a minimum output per time unit from the
 * remaining quantity, and the warning correction recomputes the parent's completion date. Edits
 * set _boolJeZmena unless initialization is running. Saving copies two columns into the parent
 * row, persists them and clears the flag.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Input;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
	public partial class ucPRUdajeRealizace:ucUdajeBase
	{
		public void NastavObrProDobu(object sender, EventArgs e)
		{

				
			// Icons keep their state during initialization or while the parent UI is off.
			if (!_boolProbihaInit && ucPr.UI_On)
			{
				pbError.Visible = false;
				pbVarning.Visible = false;


				//varujici ikona doba
				if ((decimal)c1BoxDobaZbyva.Value > (decimal)c1BoxDobaZaTerminem.Value)
				{
					pbError.Visible = true;

					decimal mDecDobaZaTerminem = (decimal)c1BoxDobaZaTerminem.Value;

					if (mDecDobaZaTerminem > 0)
					{
						string mStr = StringResource.GetString("strMinVykon");
						        
						// Rounding can go down, so the next lines round up: remaining 10 over
						// duration 3 with two places gives 3.3333, rounded to 3.33, leaving a
						// positive remainder, so 3.34 is shown.
						decimal dec = Decimal.Round((decimal)c1BoxProvedenoZbyva.Value / (decimal)c1BoxDobaZaTerminem.Value, ucPr.ucPRTabCen.PocetDesMistMnozstvi);

						if ((((decimal)c1BoxProvedenoZbyva.Value) /mDecDobaZaTerminem ) - dec > 0)
						{
							dec +=	(decimal)Math.Pow(10, (-ucPr.ucPRTabCen.PocetDesMistMnozstvi));
						}

						mStr = String.Format(mStr, dec);

						toolTip.SetToolTip(pbError, mStr);
					}
					else
						toolTip.SetToolTip(pbError, StringResource.GetString("strNutnoDocerpatCinnost"));			
				}							


				// When both durations are equal, neither icon is shown.
				if ((decimal)c1BoxDobaZbyva.Value < (decimal)c1BoxDobaZaTerminem.Value)
				{
					
					pbVarning.Visible = true;


				}

			}
		}

		private void c1BoxVykon_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Pressing Enter moves focus to the next control.
			if (e.KeyChar == '\r')
				SendKeys.Send("{TAB}") ;
		}

		private void c1BoxDoba_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				SendKeys.Send("{TAB}") ;
		}

		public void AktivujJeZmena(bool boolJeZmena)
		{
			// Text changes raised while initialization runs are not counted as user edits.
			if (!_boolProbihaInit)
			{
				_boolJeZmena = boolJeZmena ;
			}		
		
		}

		public void IgnoreAllChange()
		{
			_modulRozpocetControlRef.Aktualni_IPrvek();
			_boolJeZmena = false ;		
			
		}


		private void c1BoxVykon_TextChanged(object sender, EventArgs e)
		{
			AktivujJeZmena(true);
		}

		private void c1BoxDoba_TextChanged(object sender, EventArgs e)
		{
			AktivujJeZmena(true);
		}

		public void SaveRPRealizace()
		{
			UpdateDataDoDatasetu();
			_modulRozpocetControlRef.SavePRRealizace();
			_boolJeZmena = false;
			// Calls Aktualni_IPrvek on the module and clears the flag again.
			IgnoreAllChange();

		}

		private void UpdateDataDoDatasetu()
		{

			// Both tables need a row at index 0.
			ucPr.VetaDT.Rows[0]["produktivita"] = VetaDT.Rows[0]["produktivita"];
			ucPr.VetaDT.Rows[0]["dodrzovat_vykon"] = VetaDT.Rows[0]["dodrzovat_vykon"];


		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			AktivujJeZmena(true);
		}

		private void pbError_DoubleClick(object sender, EventArgs e)
		{

			decimal mDecDobaZaTerminem = (decimal)c1BoxDobaZaTerminem.Value;

			if (mDecDobaZaTerminem > 0)
			{
				string mStr = StringResource.GetString("strMinVykon");
				        
				decimal dec = Decimal.Round((decimal)c1BoxProvedenoZbyva.Value / (decimal)c1BoxDobaZaTerminem.Value, ucPr.ucPRTabCen.PocetDesMistMnozstvi);

				if ((((decimal)c1BoxProvedenoZbyva.Value) /mDecDobaZaTerminem ) - dec > 0)
				{
					dec +=	(decimal)Math.Pow(10, (-ucPr.ucPRTabCen.PocetDesMistMnozstvi));
				}

				c1BoxVykonZbyva.Value = dec;

				// Runs the validation handler as if the user had typed the value.
				c1BoxVykon_Validated(null, EventArgs.Empty);
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strNutnoDocerpatCinnost"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);		
			}
		}

		private void pbVarning_DoubleClick(object sender, EventArgs e)
		{
			// The remaining duration is truncated to a whole number before the interruption count
			// is added.
			ucPr.Dokonceni = AspeSdilene.Kalendar.Instance.VratDokonceni(termin_cerpani, PreruseniZahTerCerp + (int)(decimal)c1BoxDobaZbyva.Value);
			DoDatabindings(true);	
		
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
