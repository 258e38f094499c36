/*
 * Represents one node of the r_strom tree by its kod, predecessor code and node type, and reads
 * everything else from the database on demand through AspeTabulky. Parent, KodyNasledniku and
 * PocetNasledniku query rows related to this node by kod or k_predch. VratVlastnostUzlu and
 * VratVlastnostiUzlu select the node's own row by both kod and k_predch. VratNaslednika resolves a
 * child row by its referenced record code and builds the matching Etapa, StavebniDil or
 * PolozkaRozpoctu object bound to that tree position. Static helpers answer questions about a node
 * code without needing an instance.
 */
using System;
using AspeShared;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Nodes cache no database values, so each property read issues a new query.
	/// </summary>
	public class RStromUzel
	{

		private int _kod;
		/// <summary>
		/// A value of 0 marks a root node.
		/// </summary>
		private int _k_predch;
		private Enums.TYP_UZLU _t_uzlu;


		/// <summary>
		/// The node type defaults to NEPRIRAZEN.
		/// </summary>
		public RStromUzel(int kod, int k_predch):this(kod, k_predch, Enums.TYP_UZLU.NEPRIRAZEN)
		{}

		public RStromUzel(int kod, int k_predch, Enums.TYP_UZLU t_uzlu)
		{
			_kod = kod;
			_k_predch = k_predch;
			_t_uzlu = t_uzlu;
		}

		/// <summary>
		/// Returns null for a root (predecessor 0). Otherwise it reads the r_strom row whose kod
		/// equals this node's predecessor and builds a node from the first returned row. A DBNull
		/// k_predch is mapped to 0, so that parent is itself recognised as a root.
		/// </summary>
		public RStromUzel Parent
		{
			get
			{
				if (_k_predch == 0)
				{
					return null;
				}
				RStromUzel[] uzly = null;

                string[] s_sloupce = new string[] {"kod", "k_predch", "k_typ_uzlu"};
                string s_filtr = string.Format("kod = {0}", _k_predch);
                System.Data.DataSet ds_DS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(nazevTabulky, s_sloupce, s_filtr);

                System.Data.DataTable dt = ds_DS.Tables[0];

				int i = 0;
				uzly = new RStromUzel[dt.Rows.Count];
				foreach (System.Data.DataRow r in dt.Rows)
				{
					if (!(r["k_predch"] == null || r["k_predch"] == DBNull.Value))
					{
                        uzly[i] = new RStromUzel((int) r["kod"], (int) r["k_predch"], (Enums.TYP_UZLU) r["k_typ_uzlu"]);
					}
					else
					{
                        uzly[i] = new RStromUzel((int)r["kod"], 0, (Enums.TYP_UZLU)r["k_typ_uzlu"]);
					}
					i++;
				}
				return uzly[0];
			}
		}

		public int Kod
		{
			get
			{
				return _kod;
			}
		}

		public int KodPredchudce
		{
			get
			{
				return _k_predch;
			}
		}

        public Enums.TYP_UZLU TypUzlu
		{
			get
			{
				return _t_uzlu;
			}
		}

		
		/// <summary>
		/// Metoda vrací počet následníků daného kódu, kteří jsou daného typu. 
		/// </summary>
		public int PocetNasledniku(Enums.TYP_UZLU typ_uzlu)
		{
            // The scalar from ProvedPrikaz is cast straight to int.
            return (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikaz("COUNT(*)", nazevTabulky, string.Format("k_predch = {0} AND k_typ_uzlu = {1}", _kod, (int)typ_uzlu));
		}

		/// <summary>
		/// Metoda vrací pole kodů všech přímých následníků.
		/// Pro zjištění typu následníků lze využít metody Vrat_Nasledniky(bool cil_rstrom).
		/// </summary>
		public int[] KodyNasledniku
		{
			// Returns the direct children of any type, in the order the query returns them, or an
			// empty array when there are none.
			get
			{
				int[] kody_nas = null;
				int i = 0;
                string[] s_sloupce = new string[] { "kod" };
                string s_filtr = string.Format("k_predch = {0}", _kod);
                System.Data.DataSet ds_DS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(nazevTabulky, s_sloupce, s_filtr);

				kody_nas = new int[ds_DS.Tables[0].Rows.Count];
				foreach (System.Data.DataRow r_uzel in ds_DS.Tables[0].Rows)
				{
					kody_nas[i++] = (int) r_uzel["kod"];
				}
				return kody_nas;
			}
		}

		/// <summary>
		/// Metoda vrací konkrétní data uzlu dle zadaného DataSetu
		/// </summary>
		/// <param name="pole">DataSet s polozkami které se mají vyřídit</param>
		public System.Data.DataSet VratVlastnostiUzlu(string[] pole)
		{
			// Both kod and k_predch are in the filter, so the row must still sit under the
			// predecessor given when this node was created.
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(nazevTabulky, pole, string.Format("kod = {0} AND k_predch = {1}", _kod, _k_predch));
		}

		/// <summary>
		/// Metoda vrací konkrétní data uzlu dle zadaného DataSetu
		/// </summary>
		/// <param name="pole">DataSet s polozkami které se mají vyřídit</param>
		public object VratVlastnostUzlu(string pole)
		{
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(pole, nazevTabulky, string.Format("kod = {0} AND k_predch = {1}", _kod, _k_predch));
		}

		/// <summary>
		/// Metoda vrací odkaz na konkrétního následníka daného uzlu. Je možná pouze jeho využití byl-li uzel načten z metod vracejících Interface následníků.
		/// </summary>
		public object VratNaslednika(int kod_xxx)
		{
			// The child row is looked up with this node's own type, and the switch also chooses by
			// this node's type. For example, an ETAPA node returns an Etapa bound through
			// NastavOdkazRStrom to the child's r_strom code, with this node as predecessor.
			int nod_kod = VratKodVetyNaslednikaRStrom(kod_xxx, TypUzlu);

			switch (_t_uzlu)
			{
				case Enums.TYP_UZLU.ETAPA:
					Etapa e;
					e = AspeVratInterface.VratIPrvek(Enums.TYP_UZLU.ETAPA, nod_kod, _kod) as Etapa;
					e.NastavOdkazRStrom(nod_kod, _kod, Enums.TYP_UZLU.ETAPA);
					return e;
				case Enums.TYP_UZLU.STAV_DIL:
					StavebniDil sd;
					sd = AspeVratInterface.VratIPrvek(Enums.TYP_UZLU.STAV_DIL, nod_kod, _kod) as StavebniDil;
					sd.NastavOdkazRStrom(nod_kod, _kod, Enums.TYP_UZLU.STAV_DIL);
					return sd;
				case Enums.TYP_UZLU.POLOZKA_ROZPOCTU:
					PolozkaRozpoctu pr;
					pr = AspeVratInterface.VratIPrvek(Enums.TYP_UZLU.POLOZKA_ROZPOCTU, nod_kod, _kod) as PolozkaRozpoctu;
					pr.NastavOdkazRStrom(nod_kod, _kod, Enums.TYP_UZLU.POLOZKA_ROZPOCTU);
					return pr;
				default:
                    // Node types other than ETAPA, STAV_DIL and POLOZKA_ROZPOCTU are rejected with
                    // Prisla_nepodporovana_operace.
                    throw new AspeException(ErrorID.Prisla_nepodporovana_operace, SdileneObjekty.ChyboveHlaseni(ErrorID.Prisla_nepodporovana_operace));
			}

		}

		/// <summary>
		/// Metoda vrací jako výsledek popis typu uzlu v lidsky čitelné podobě.
		/// </summary>
		public string ObecnyPopisUzlu
		{
			get
			{
				// Uses the stored k_typ_uzlu rather than _t_uzlu, then looks up its description in
				// c_typy_uzlu.
				int k_typ_uzlu = (int)VratVlastnostUzlu("k_typ_uzlu");

				string filter = string.Format("kod = {0}", k_typ_uzlu);
				return (string)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("popis_uzlu", "c_typy_uzlu", filter);
			}
		}

		#region private, protected, internal members

		

		/// <summary>
		/// Převzato funkce ZobrazRStromKod a upraveno. Metoda vrací pole kodů 
		/// VŠECH následníků od daného uzlu, tzn. jeho následníků a následníků těchto následníků.
		/// </summary>
		/// <param name="_kod"></param>
		/// <returns>pole kodů následníků nebo prázdné pole</returns>
		private static int[] _KodyNasledniku(int _kod)
		{
			int[] kody_nas = null;
			int i = 0;
			string[] sloupce = new string[] { "TOP 1 kod" };
            string filtr = string.Format("k_predch = {0} AND ", _kod);
            System.Data.DataSet rS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(nazevTabulky, sloupce, filtr);

			kody_nas = new int[rS.Tables[0].Rows.Count];
			foreach (System.Data.DataRow r_uzel in rS.Tables[0].Rows)
			{
				kody_nas[i++] = (int) r_uzel["kod"];
			}
			return kody_nas;
		}


        /// <summary>
        /// Metoda vrací typ uzlu za uzlem rStrom, jenž je na cestě z listuse
        /// </summary>
        [ModifyAttribute("JD", "14.2.2005", TypUpravy.Oprava, Popis="jako naslednik se na objektech uvazoval i dodatek.")]
        public static Enums.TYP_UZLU VratPouzityTypPrvnihoNaslednika(int kodRStromu)
        {
			// Returns the k_typ_uzlu of a child of kodRStromu that is neither STAV_DILDODATEK nor
			// POLOZKA_ROZPOCTU_DODATEK, or NEPRIRAZEN when the lookup returns null.
			object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_typ_uzlu", nazevTabulky, "k_predch = " + kodRStromu + " AND k_typ_uzlu <> " + (int)Enums.TYP_UZLU.STAV_DILDODATEK + " AND k_typ_uzlu <> " + (int)Enums.TYP_UZLU.POLOZKA_ROZPOCTU_DODATEK);
            if (obj != null)
            {
                return (Enums.TYP_UZLU)obj;
            }
            else
            {
                return Enums.TYP_UZLU.NEPRIRAZEN;
            }
		}

		/// <summary>
		/// Lists the successor types allowed in c_vazby_uzlu for tree type 'R' and a k_uzel equal
		/// to the argument; the array is empty when no link rows exist.
		/// </summary>
		public static Enums.TYP_UZLU[] VratMozneTypyNasledniku(int kodRStromu)
		{
			Enums.TYP_UZLU[] typy = null;
			int i = 0;
			string[] s_sloupce = new string[] { "k_naslednik" };
			string s_filtr = string.Format("typ_stromu = 'R' AnD k_uzel= {0}", kodRStromu);
			System.Data.DataSet ds_DS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_vazby_uzlu", s_sloupce, s_filtr);

			typy = new Enums.TYP_UZLU[ds_DS.Tables[0].Rows.Count];
			foreach (System.Data.DataRow r_uzel in ds_DS.Tables[0].Rows)
			{
                typy[i++] = (Enums.TYP_UZLU)r_uzel["k_naslednik"];
			}
			return typy;
		}

		/// <summary>
		/// Reads nazev from the v_r_strom view for this node's kod and predecessor.
		/// </summary>
		public string NazevOdkazTabulky
		{
			get
			{
				string filter = string.Format("kod = {0} AND k_predch = {1}", _kod, _k_predch);
				return (string)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("nazev", "v_r_strom", filter);
			}
		}

		private bool JeNaslednikDanehoTypuPovolen(int k_naslednika)
		{
			string tabu = "c_vazby_uzlu";
			string filter = string.Format("k_uzel = {0} AND  k_naslednik = {1}", TypUzlu, k_naslednika);

			if (modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", tabu, filter) != DBNull.Value)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the r_strom kod of this node's child that references kod_odkazovane_vety with
		/// the given type, and throws AspeException with Prisla_nepodporovana_operace when the
		/// lookup returns null.
		/// </summary>
		private int VratKodVetyNaslednikaRStrom(int kod_odkazovane_vety, Enums.TYP_UZLU typ_uzlu)
		{

			string filtr = string.Format("k_vety = {0} AND k_typ_uzlu = {1} AND k_predch = {2}", kod_odkazovane_vety, (int)typ_uzlu, _kod);
			object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazevTabulky, filtr);

			if (o != null)
			{
				return (int)o;
			}
			else
			{
                throw new AspeException(ErrorID.Prisla_nepodporovana_operace, SdileneObjekty.ChyboveHlaseni(ErrorID.Prisla_nepodporovana_operace));
			}
		}
		#endregion

        #region Konstanty
        /// <summary>
        /// Table read by the node, parent, child and property queries.
        /// </summary>
        private const string nazevTabulky = "r_strom";
        #endregion
    }
}
