/*
 * Extends xgrid so that a grid's XML configuration and its filter condition depend on a node type
 * and an array of filter values. NastavProFiltrovani stores both values, and the two overrides
 * read them, so it has to be called before the grid builds its configuration or filter. The
 * meaning of each array index depends on the node type.
 */
namespace AspeServer.Jadro
{
	using System;

	/// <summary>
	/// Implementer can alter XML configuration of grid using identified data and stored parameters.
	/// </summary>
	[AspeSdilene.Modify("AB", "10.11.2004")]
	public class modifiedXGridModulAspe : xgrid
	{
		/// <summary>
		/// Initializes a new instance of the xgrid class.
		/// </summary>
		/// <param name="configName">Name of the configuration</param>
		public modifiedXGridModulAspe(string configName) : base(configName)
		{
		}//konstr


		/// <summary>
		/// Until NastavProFiltrovani is called, this holds the enum's default value and the filter
		/// array is null.
		/// </summary>
		private AspeSdilene.Enums.TYP_UZLU _typ_uzlu;
		private object[] _poleFiltracnichHodnot = null;

		public void NastavProFiltrovani(AspeSdilene.Enums.TYP_UZLU typ_uzlu, object[] poleFiltracnichHodnot)
		{
			_typ_uzlu = typ_uzlu;
			_poleFiltracnichHodnot = poleFiltracnichHodnot;
		}


		protected override string DoplnXMLKonfiguraciParametry(string konfig)
		{
			//podle typu 
			if (_typ_uzlu == AspeSdilene.Enums.TYP_UZLU.RATING)
			{
                // For RATING, placeholder {1} is index 0 and {0} is -1 in single mode, otherwise
                // index 5; OPERATIVNI_PLAN fills {0} with index 1.
                if (modulAspeServer.RezimSingle())
                {
                    return string.Format(konfig, -1, _poleFiltracnichHodnot[0]);
                }
                else
                {
                    return string.Format(konfig, _poleFiltracnichHodnot[5], _poleFiltracnichHodnot[0]);
                }
			}
			else if (_typ_uzlu == AspeSdilene.Enums.TYP_UZLU.OPERATIVNI_PLAN)
			{
				return string.Format(konfig, _poleFiltracnichHodnot[1]);
			}
			// Other node types return the configuration unchanged.
			return konfig;
		}

		[AspeSdilene.Modify("AB", "10.11.2004")]
		protected override string SestavRetezecFiltrovacichSloupcu(AspeServer.Interface.NastaveniGridu nastaveni)
		{
			string resultString = base.SestavRetezecFiltrovacichSloupcu(nastaveni);

			// Without filter values, the base filter string is returned as is.
			if (_poleFiltracnichHodnot == null)
				return resultString;
			switch (_typ_uzlu)
			{
				case AspeSdilene.Enums.TYP_UZLU.OPERATIVNI_PLAN:

					// A DBNull parent at index 0 filters to the top level with k_predch IS NULL;
					// otherwise the filter matches that parent code.
					if (_poleFiltracnichHodnot[0] == DBNull.Value)
						if (resultString != string.Empty)
							resultString += " and " + string.Format("k_predch IS NULL", tableName);
						else
							resultString += string.Format("k_predch IS NULL", tableName);
					else
					{
						int k_predch = (int)_poleFiltracnichHodnot[0];
						if (resultString != string.Empty)
							resultString += " and " + string.Format("k_predch = {0}", k_predch);
						else
							resultString += string.Format("k_predch = {0}", k_predch);
					}
					break;
				case AspeSdilene.Enums.TYP_UZLU.RATING:
					string stavString = "";
					int pocetZaskrtlychFiltru = 0;
					// Indexes 1 to 4 are flags, and 0 excludes a state. Example: flags 0,1,0,1
					// give "typ_stav <> ZV and typ_stav <> R" in terms of the TYP_STAVU values.
					if ((int)_poleFiltracnichHodnot[1] == 0)
					{
						if (stavString != string.Empty)
							stavString += " and ";
						pocetZaskrtlychFiltru++;
						stavString += string.Format("typ_stav <> {0} ", (int)AspeSdilene.Enums.TYP_STAVU.ZV);
					}
					if ((int)_poleFiltracnichHodnot[2] == 0)
					{
						if (stavString != string.Empty)
							stavString += " and ";
						pocetZaskrtlychFiltru++;
						stavString += string.Format("typ_stav <> {0} ", (int)AspeSdilene.Enums.TYP_STAVU.M);
					}
					if ((int)_poleFiltracnichHodnot[3] == 0)
					{
						if (stavString != string.Empty)
							stavString += " and ";
						pocetZaskrtlychFiltru++;
						stavString += string.Format("typ_stav <> {0} ", (int)AspeSdilene.Enums.TYP_STAVU.R);
					}
					if ((int)_poleFiltracnichHodnot[4] == 0)
					{
						if (stavString != string.Empty)
							stavString += " and ";
						pocetZaskrtlychFiltru++;
						stavString += string.Format("typ_stav <> {0} ", (int)AspeSdilene.Enums.TYP_STAVU.P);
					}
					// When all flags are non-zero, no state condition is added.
					if (pocetZaskrtlychFiltru == 0)
					{
						break;
					}
					if (resultString != string.Empty)
						resultString += " and " + stavString;
					else
						resultString += stavString;
					break;
				case AspeSdilene.Enums.TYP_UZLU.ZAKAZKA:
					// These node types append a condition on the code at index 0 directly to the
					// base string.
					int k_zak = (int)_poleFiltracnichHodnot[0];
					resultString += string.Format("{0}.k_zakazka = {1}", tableName, k_zak);
					break;
				case AspeSdilene.Enums.TYP_UZLU.RADKY_DODATKU_JRBU:
					int k_if = (int)_poleFiltracnichHodnot[0];
					resultString += string.Format("r_dodatky_jrbu.k_varianta = {0}", k_if);
					break;
				case AspeSdilene.Enums.TYP_UZLU.RADKY_JRBU:
					int k_jrbu = (int)_poleFiltracnichHodnot[0];
					resultString += string.Format("r_jrbu.k_varianta = {0}", k_jrbu);
					break;
				case AspeSdilene.Enums.TYP_UZLU.RADKY_ZMENOVYCH_LISTU:
					int k_zm = (int)_poleFiltracnichHodnot[0];
					resultString += string.Format("uv__r_zmeny_stavby.k_varianta = {0}", k_zm);
					break;
				default:
					break;
			}

			return resultString;
		}


	}//xgrid
}
