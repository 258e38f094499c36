/*
 * Represents a schedule activity on the client. It reaches the server activity object through the
 * singleton's schedule module, and it keeps that interface, the section codes and the successor
 * count in the static cache that BaseItem shares across all instances, keyed by type, code and
 * field. The constructor calls InitPrvek, so the first instance for a code loads start, finish,
 * mark and name in one server call, and later instances with the same code read them from the
 * cache. Drawing is handed to the sections.
 */
using System;
using System.Data;
using System.Drawing;
using AspeClient.Harmonogram;
using AspeClient.Harmonogram.Definice;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.Harmonogram.BO
{
	public sealed class Cinnost : BaseItem
	{
		protected override IPrvek ServerInterface
		{
			get
			{
				return InterfaceCinnosti;
			}
		}
		
		public Cinnost(int kod) : base(kod)
		{
			InitPrvek ();
		}

		/// <summary>
		/// Cached under "interface", so repeated access for one code makes one VratCinnost call.
		/// Returns null while no schedule module is started, and caches nothing in that case, so a
		/// later access tries again.
		/// </summary>
		public ICinnost InterfaceCinnosti
		{
			get
			{
				ICinnost ci;
				object obj = GetCacheItem ("interface");
				if (obj == null)
				{
					if (HarmonogramSingleton.Instance.InterfaceHarmonogram != null)
					{
						ci = HarmonogramSingleton.Instance.InterfaceHarmonogram.VratCinnost (this.Kod);
						InsertCacheItem ("interface", ci);
						return ci;
					}
					return null;
				}
				return obj as ICinnost;
			}
		}



		public override TYP_UZLU Typ
		{
			get
			{
				return TYP_UZLU.CINNOST;
			}
		}

		/// <summary>
		/// Draws nothing of its own. Each section returned by VratUseky draws its own bar, using
		/// its own start and finish, on the same row.
		/// </summary>
		public override void VykresliZaRastr (Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic)
		{
			Usek[] us = VratUseky();
			if (us != null)
			{
				foreach (Usek u in us)
				{
					u.VykresliZaRastr (gr, radek, fceVypoctuSouradnic);
				}
				
			}
		}

		/// <summary>
		/// The section codes are cached under "kodyUseku", but a new Usek is built for each code on
		/// every call. For codes {5, 9} the result holds Usek(5) and Usek(9). A null or empty code
		/// list gives null, not an empty array.
		/// </summary>
		public Usek[] VratUseky()
		{
			object obj = GetCacheItem ("kodyUseku");
			int[] useky;

			if (obj != null)
				useky = (int[])obj;
			else
			{
				useky = InterfaceCinnosti.VratKodyUseku ();
				InsertCacheItem ("kodyUseku", useky);
			}
			if (useky != null && useky.Length > 0)
			{
				Usek[] us;
				int i = 0;

				us = new Usek[useky.Length];
				foreach(int kod in useky)
				{
					us[i++] = new Usek (kod);
				}
				return us;
			}
			return null;

		}

		/// <summary>
		/// Seznam cinnosti
		/// </summary>
		public System.Data.DataSet SeznamCinnosti()
		{
			return InterfaceCinnosti.SeznamCinnosti();
		}

		public System.Data.DataSet SeznamPolozekKalkulace()
		{
			return InterfaceCinnosti.SeznamPolozekKalkulace();
		}

		public int PocetNasledniku
		{
			get
			{
				int pocet = 0;
				object obj = GetCacheItem ("pocetNasledniku");
				if (obj == null)
				{
					pocet = InterfaceCinnosti.PocetNasledniku;
					InsertCacheItem ("pocetNasledniku", pocet);
				}
				else
					pocet = (int)obj;

				return pocet;
			}
		}


		/// <summary>
		/// Spreads Mnozstvi evenly over Trvani, which counts both end days. For example, 10 units
		/// from the 1st to the 5th give Trvani 5 and 2 per day. A duration of zero or less gives 0
		/// instead of dividing.
		/// </summary>
		public decimal PrumerMnozstviNaDen
		{
			get
			{
				if (Trvani > 0)
					return Mnozstvi / Trvani;
				return 0;
			}
		}

		/// <summary>
		/// Gives the average for any date inside the inclusive range and 0 outside it. The
		/// comparison includes the time of day.
		/// </summary>
		public decimal MnozstviNaDen (DateTime datum)
		{
			if (datum >= Zahajeni && datum <= Dokonceni)
				return PrumerMnozstviNaDen;
			return 0;
		}

		/// <summary>
		/// Mnozstvi
		/// </summary>
		public decimal Mnozstvi
		{
			get
			{
				// A null cached or server value counts as zero.
				object obj = VratVlastnost ("mnozstvi", true);
				if (obj == null)
					return decimal.Zero;
				return (decimal)obj;
			}
		}

		public int KodMJ
		{
			get
			{
				object obj = VratVlastnost ("k_mj", false);
				if (obj == null)
					return -1;
				else
					return (int)obj;
			}
		}

		/// <summary>
		/// Read with insertInCache false, so the value is not stored after a server read. A missing
		/// value gives rate type 0.
		/// </summary>
		public int TypSazby
		{
			get
			{
				object obj = VratVlastnost ("typ_sazby", false);
				if (obj == null)
					return 0;
				else
					return (int)obj;
			}
		}

		/// <summary>
		/// sazba DPH
		/// </summary>
		public decimal SazbaDPH
		{
			get
			{
				// TypSazby indexes the three rates of the current variant, so only values 0 to 2
				// are valid.
				return HarmonogramSingleton.Instance.AktualniVarianta.SazbyDPH[TypSazby];
			}
		}

		/// <summary>
		/// Jednotkova cena kalulovana
		/// </summary>
		public decimal JNC
		{
			get
			{
				object obj;

				obj = VratVlastnost ("jnc", true);
				if (obj == null)
						return decimal.Zero;

				return (decimal)obj;
			}
		}

		/// <summary>
		/// Jednotkova cena obchodni v domaci menne
		/// </summary>
		public decimal JOC
		{
			get
			{
				object obj;

				obj = VratVlastnost ("joc", true);
				if (obj == null)
						return decimal.Zero;

				return (decimal)obj;
			}
		}

		/// <summary>
		/// Jednotkova cena obchodni v cizi meně
		/// </summary>
		public decimal JOCMena
		{
			get
			{
				object obj;

				obj = VratVlastnost ("joc_mena", true);
				if (obj == null)
						return decimal.Zero;

				return (decimal)obj;
			}
		}

	}
}
