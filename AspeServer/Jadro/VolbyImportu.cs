/*
 * Turns an import-options DataSet into read-only settings, writing a start message and OK to the
 * log on success, or an error line before rethrowing. The co column of the dz table picks a fresh
 * import, an update or a CU import, and only that kind's fields are read; the others keep their
 * defaults. Tables cu and cu_puv carry the current and the original CU choice, each either a new
 * CU given by mark and name or an existing one given by code.
 */
using System;
using System.Data;
using System.IO;
using AspeSdilene;

namespace AspeServer.Jadro
{
	public class VolbyImportu
	{
		public enum CU_Volby
		{
			NOVA = 0,
			AKTUALIZOVAT = 1
		}

		public enum ImportVolby
		{
			NOVA = 0,
			AKTUALIZOVAT = 1,
			CU = 2
		}

		private ImportVolby typ_importu;
		private int kod_dz;
		private string znacka;
		private string znacka_dz_puv;
		private string nazev;
		private bool nove;
		private bool aktualizovat;
		private CU_Volby cu_volby;
		private int kod_cu;
		private string znacka_cu;
		private string nazev_cu;
		private CU_Volby cu_volby_puv;
		private int kod_cu_puv;
		private string znacka_cu_puv;
		private string nazev_cu_puv;
		private bool zaloz_puvodni_cu;
		private bool aktualni_cu;

		public VolbyImportu(DataSet dsVolby, StreamWriter logWriter)
		{
			try
			{
				logWriter.Write(StringResource.LoadString("strVolbyImportuSuccess"));

				// co 1 means update, 2 a CU import, and any other value, e.g. 0 or 5, a fresh
				// import.
				switch((int)dsVolby.Tables["dz"].Rows[0]["co"])
				{
					case 1:
						typ_importu = ImportVolby.AKTUALIZOVAT;
						break;
					case 2:
						typ_importu = ImportVolby.CU;
						break;
					default:
						typ_importu = ImportVolby.NOVA;
						break;
				}

				if(typ_importu == ImportVolby.NOVA)
				{
					DataRow dz = dsVolby.Tables["dz"].Rows[0];
					znacka = dz["znacka"].ToString().Trim();
					nazev = dz["nazev"].ToString().Trim();
					znacka_dz_puv = dz["znacka_puv"].ToString().Trim();
				}
				else
				{
					if(typ_importu == ImportVolby.AKTUALIZOVAT)
					{
						nove = PrectiPriznak(dsVolby.Tables["dz"].Rows[0], "pol_nove");
						aktualizovat = PrectiPriznak(dsVolby.Tables["dz"].Rows[0], "pol_opravit");
					}

					if(typ_importu == ImportVolby.CU)
					{
						DataRow cu = dsVolby.Tables["cu"].Rows[0];
						// cu_co 1 selects an existing CU by cu_kod; any other value creates one
						// from cu_znacka and cu_nazev.
						cu_volby = ((int)cu["cu_co"] == 1) ? CU_Volby.AKTUALIZOVAT : CU_Volby.NOVA;

						if(cu_volby == CU_Volby.NOVA)
						{
							znacka_cu = cu["cu_znacka"].ToString().Trim();
							nazev_cu = cu["cu_nazev"].ToString().Trim();
						}
						else
						{
							kod_cu = (int)cu["cu_kod"];
						}

						// A DBNull cu_kod_puv leaves kod_cu_puv at zero.
						if(cu["cu_kod_puv"] != System.DBNull.Value)
							kod_cu_puv = (int)cu["cu_kod_puv"];

						aktualni_cu = PrectiPriznak(cu, "akt_cu");

						// The mere presence of a cu_puv table switches on creating the original
						// CU; if that row picks an existing CU, its cu_kod overwrites the
						// kod_cu_puv read above.
						if(dsVolby.Tables.Contains("cu_puv"))
						{
							zaloz_puvodni_cu = true;
							DataRow cuPuv = dsVolby.Tables["cu_puv"].Rows[0];
							cu_volby_puv = ((int)cuPuv["cu_co"] == 1) ? CU_Volby.AKTUALIZOVAT : CU_Volby.NOVA;

							if(cu_volby_puv == CU_Volby.NOVA)
							{
								znacka_cu_puv = cuPuv["cu_znacka"].ToString().Trim();
								nazev_cu_puv = cuPuv["cu_nazev"].ToString().Trim();
							}
							else
							{
								kod_cu_puv = (int)cuPuv["cu_kod"];
							}
						}
					}

					// The DZ code is read only for update and CU imports, and from the set's first
					// table, not by the name dz.
					kod_dz = (int)dsVolby.Tables[0].Rows[0]["kod"];
				}

				logWriter.WriteLine("OK");
			}
			catch(Exception ex)
			{
				logWriter.WriteLine(StringResource.LoadString("strError"));
				logWriter.WriteLine(string.Format(StringResource.LoadString("strVolbyImportuError"), ex.Message));
				// The bare throw passes on the original exception and its stack after the error
				// has been logged.
				throw;
			}
		}

		/// <summary>
		/// Returns false when the column is missing, DBNull or not convertible, so an absent flag
		/// counts as off.
		/// </summary>
		private static bool PrectiPriznak(DataRow radek, string sloupec)
		{
			try
			{
				return Convert.ToBoolean(radek[sloupec]);
			}
			catch
			{
				return false;
			}
		}

		public ImportVolby Typ_importu
		{
			get{return typ_importu;}
		}

		public int Kod_dz
		{
			get{return kod_dz;}
		}

		public string Znacka
		{
			get{return znacka;}
		}

		public string Znacka_dz_puv
		{
			get{return znacka_dz_puv;}
		}

		public string Nazev
		{
			get{return nazev;}
		}

		public bool Nove
		{
			get{return nove;}
		}

		public bool Aktualizovat
		{
			get{return aktualizovat;}
		}

		public CU_Volby Cu_volby
		{
			get{return cu_volby;}
		}

		public int Kod_cu
		{
			get{return kod_cu;}
			set{kod_cu = value;}
		}

		public bool Aktualni_cu
		{
			get{return aktualni_cu;}
		}

		public string Znacka_cu
		{
			get{return znacka_cu;}
		}

		public string Nazev_cu
		{
			get{return nazev_cu;}
		}

		public CU_Volby Cu_volby_puv
		{
			get{return cu_volby_puv;}
		}

		public int Kod_cu_puv
		{
			get{return kod_cu_puv;}
			set{kod_cu_puv = value;}
		}

		public string Znacka_puv
		{
			get{return znacka_cu_puv;}
		}

		public string Nazev_puv
		{
			get{return nazev_cu_puv;}
		}

		public bool Zaloz_puvodni_cu
		{
			get{return zaloz_puvodni_cu;}
		}
	}
}
