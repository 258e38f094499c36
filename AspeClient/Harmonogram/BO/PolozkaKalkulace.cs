/*
 * Represents a schedule calculation item. It is read through the server item interface and mostly
 * kept in the static BaseItem cache, so every instance with the same code sees the same values.
 * The Mnozstvi setter writes only to the cache and clears the per-day split. The Faktor and Norma
 * setters recompute the quantity from the parent's quantity through AktualizujMnozstvi, which also
 * walks the child items when this item aggregates others. Cena, the per-day amounts and the
 * average are all derived from Mnozstvi and Trvani.
 */
using System;
using System.Data;
using AspeClient.Harmonogram.Definice;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;


namespace AspeClient.Harmonogram.BO
{
	public class PolozkaKalkulace : BaseItem
	{
		public PolozkaKalkulace(int kod) : base(kod)
		{
		  InitPrvek ();
		}

		public override TYP_UZLU Typ
		{
			get
			{
				return TYP_UZLU.POLOZKA_KALKULACE;
			}
		}


    public DataSet SeznamPolozekKalkulace()
    {
      return InterfacePolozky.SeznamPolozekKalkulace();
    }

		protected override IPrvek ServerInterface
		{
			get
			{
				return InterfacePolozky;
			}
		}



		private IPolozkaKalkulace InterfacePolozky
		{
			get
			{
				IPolozkaKalkulace pk;
				object obj = GetCacheItem ("interface");
				if (obj == null)
				{
					if (HarmonogramSingleton.Instance.InterfaceHarmonogram != null)
					{
						pk = HarmonogramSingleton.Instance.InterfaceHarmonogram.VratPolozku (this.Kod);
						InsertCacheItem ("interface", pk);
						return pk;
					}
					return null;
				}
				return obj as IPolozkaKalkulace;
			}
		}
		public decimal PrumerMnozstviNaDen
		{
			get
			{
				if (Trvani > 0)
					return Mnozstvi / Trvani;
				return 0;
			}
		}

		#region Mnozstvi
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
			set
			{
				InsertCacheItem ("mnozstvi", value);
				// The per-day split is rebuilt from the new quantity on the next MnozstviNaDen.
				InsertCacheItem ("mnozstvi_dny", null);
			}
		}

		/// <summary>
		/// Builds an even split with one entry per day of Trvani, each set to the average. For
		/// example, Trvani 4 and Mnozstvi 10 give {2.5, 2.5, 2.5, 2.5}. The array is cached under
		/// "mnozstvi_dny", and MnozstviNaDen reads it back from there.
		/// </summary>
		public decimal[] InitRozpocitaneMnozstvi ()
		{
			decimal[] mnoz = new decimal[Trvani];
			for(int i =0; i < Trvani; i++)
				mnoz[i] = PrumerMnozstviNaDen;

			InsertCacheItem ("mnozstvi_dny", mnoz);
			return mnoz;
		}


		/// <summary>
		/// For a date inside the inclusive range, returns the entry at the date's whole-day offset
		/// from Zahajeni. For example, Zahajeni on the 1st and a date on the 3rd give index 2. The
		/// split is built on first use, and offsets past the array end give zero.
		/// </summary>
		[ModifyAttribute("XY", "14.10.2004")]
		public decimal MnozstviNaDen (DateTime datum)
		{
			if (datum >= Zahajeni && datum <= Dokonceni)
			{
				decimal[] mnoz;
				object obj = GetCacheItem ("mnozstvi_dny");
				if (obj != null)
					mnoz = (decimal[])obj;
				else
				{
					mnoz = InitRozpocitaneMnozstvi ();
				}
				int index = (int)(datum - Zahajeni).Days;
				if (index >= 0 && index < mnoz.Length)
					return mnoz[index];
			}
			return decimal.Zero;
		}
		#endregion

		public int PocetNasledniku
		{
			get
			{
				int pocet = 0;
				object obj = GetCacheItem ("pocetNasledniku");
				if (obj == null)
				{
					pocet = InterfacePolozky.PocetNasledniku;
					InsertCacheItem ("pocetNasledniku", pocet);
				}
				else
					pocet = (int)obj;

				return pocet;
			}
		}

		/// <summary>
		/// The item counts as aggregated when it has successors. The successor count is cached
		/// after the first server read.
		/// </summary>
		public bool AgregovanaPolozka
		{
			get 
			{ 
				return ( this.PocetNasledniku > 0 );
			}
		}

		/// <summary>
		/// Odkaz na MJ
		/// </summary>
		public int KodMJ
		{
			get
			{
				object obj = this.VratVlastnost ("k_mj", false);
				if (obj == null)
					return -1;
				else
					return (int)obj;
			}
		}

		

		private void FireEvent (EventHandler handler)
		{
			System.EventHandler eh = handler;
			if (eh != null)
				handler (this, EventArgs.Empty);
		}


		/// <summary>
		/// The getter reads without caching, but the setter caches the value, so later reads return
		/// the set value. Setting it reruns AktualizujMnozstvi.
		/// </summary>
		public decimal Faktor
		{
			get
			{
				return (decimal)this.VratVlastnost ("faktor", false);
			}
			set
			{
				this.InsertCacheItem ("faktor", value);
				this.AktualizujMnozstvi ();
			}

		}

		public decimal Norma
		{
			get
			{
				return (decimal)this.VratVlastnost ("norma", false);
			}
			set
			{
				this.InsertCacheItem ("norma", value);
				this.AktualizujMnozstvi ();
			}
		}

		public decimal JC
		{
			get
			{
				return (decimal)this.VratVlastnost ("jc", false);
			}
			set
			{
				this.InsertCacheItem ("jc", value);
			}
		}

		/// <summary>
		/// Computed as JC times Mnozstvi. Setting it stores value / JC as the new quantity, so Cena
		/// 100 with JC 4 sets Mnozstvi 25. A JC of zero makes the setter throw
		/// DivideByZeroException.
		/// </summary>
		public decimal Cena
		{
			get
			{
				return (decimal)(this.JC * this.Mnozstvi);
			}
			set
			{
				this.Mnozstvi = (value / this.JC);
			}
		}

		/// <summary>
		/// Nastavi jakym zpusobem se provede vypocet mnozstvi
		/// </summary>
		public byte TypVykon
		{
			get
			{
				return (byte) (this.VratVlastnost ("typ_vykon", false));
			}
		}

	

		public decimal MnozstviZbyva
		{
			get
			{
				//zatim vracim nula
				return 0;
			}
		}

		public decimal CenaSkutecna
		{
			get
			{
				//cena skutečně provedených prací
				return this.JC * this.MnozstviZbyva;
			}
		}

		#region Rozsireni

	 /// <summary>
	 /// Reads k_predch and k_cinnost in one call. With no predecessor, the parent is the activity
	 /// k_cinnost; otherwise it is the predecessor item. Each access builds a new parent object.
	 /// </summary>
	 public IPrvekHarmonogramu Parent
	 {
		 get
		 {
			 DataTable dt = this.InterfacePolozky.VratVlastnosti ("k_predch", "k_cinnost").Tables[0];
			 DataRow dr = dt.Rows[0];
			 
				 if (dr["k_predch"] == DBNull.Value)
					 return HarmonogramSingleton.Instance.VratPrvek (TYP_UZLU.CINNOST, (int)dr["k_cinnost"]);
				 else
					 return HarmonogramSingleton.Instance.VratPrvek (TYP_UZLU.POLOZKA_KALKULACE, (int)dr["k_predch"]);
				 
		 }
	 }
		/// <summary>
		/// Zero when there is no parent, or when the parent is neither a calculation item nor an
		/// activity.
		/// </summary>
		private decimal MnozstviParenta
		{
			get
			{

				decimal koef = 0;

				IPrvekHarmonogramu parent = this.Parent;
				if (parent != null)
				{
					switch (parent.Typ)
					{
						case TYP_UZLU.POLOZKA_KALKULACE:
							koef = ((PolozkaKalkulace)parent).Mnozstvi;
							break;
						case TYP_UZLU.CINNOST:
							koef = ((Cinnost)parent).Mnozstvi;
							break;
					}
				}
				return koef;
			}
		}



		/// <summary>
		/// TypVykon 0 multiplies the parent quantity by Faktor and Norma; any other value divides
		/// by Norma instead. For example, parent 100, Faktor 2 and Norma 5 give 1000 or 40. Going
		/// through the Mnozstvi setter also clears the per-day split. For an aggregated item, each
		/// row of SeznamPolozekKalkulace becomes a new item whose quantity is recomputed the same
		/// way, recursively.
		/// </summary>
		public void AktualizujMnozstvi()
		{
			if (this.TypVykon == 0)
				this.Mnozstvi = this.MnozstviParenta * this.Faktor * this.Norma;
			else
				this.Mnozstvi = this.MnozstviParenta * this.Faktor / this.Norma;

			//jestlize je agregovana znamena ze se prenasti zmena do vsech nasledniku
			if (this.AgregovanaPolozka)
			{
				foreach(DataRow dr in this.SeznamPolozekKalkulace().Tables[0].Rows)
				{
					Harmonogram.BO.PolozkaKalkulace pk = new Harmonogram.BO.PolozkaKalkulace((int)dr["kod"]);
					pk.AktualizujMnozstvi ();
				}
			}
		}
		#endregion rozsireni

		public void NastavMnozstviNaDen (DateTime datum, decimal mnozstvi)
		{
		}

	}
}
