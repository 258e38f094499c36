using System.Collections.Generic;
using System.Drawing;
using System.Collections.Specialized;
using System.Data;
using System;
using AspeClient.Harmonogram.Definice;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.Harmonogram.BO
{
	/// <summary>
	/// Popisuje prvek harmonogramu
	/// </summary>
	public abstract class BaseItem : IPrvekHarmonogramu
	{
		/// <summary>
		/// Cache key. Two keys are equal only when type, code and field name all match.
		/// </summary>
		private struct KEY
		{
			public TYP_UZLU typ;
			public int kod;
			public string pole;

			public override bool Equals(object obj)
			{
				if (obj == null) 
					return false;

				if (obj is KEY)
					return ((((KEY)obj).kod == kod) && (((KEY)obj).pole == pole) && (((KEY)obj).typ == typ));

				return base.Equals (obj);
			}

			public override int GetHashCode()
			{
				return base.GetHashCode ();
			}
		}


		private Color _barvaPozadi = Color.Green;
		private Color _barvaRamu = Color.Black;
		private float _silaRamu = 1;

		private int _kod = -1;

		/// <summary>
		/// Fields that InitPrvek fetches in a single server call, instead of one call per property.
		/// </summary>
		private static string[] _defVlastnosti = new string[] {"zahajeni", "dokonceni", "znacka", "nazev"};
		/// <summary>
		/// Static, so a new instance for the same type and code sees values cached by earlier
		/// instances.
		/// </summary>
		private static HybridDictionary _cache = new HybridDictionary();

		public abstract TYP_UZLU Typ
		{
			get;
		}




		public BaseItem(int kod)
		{
			_kod = kod;
		}

		///<summary>
		/// Vrati jednoznacny identifikator prvku
		///</summary>
		public int Kod
		{
			get
			{
				return _kod;
			}
		}

		/// <summary>
		/// Vyprazdni cache
		/// </summary>
		public static void ResetCache()
		{
			// Clears the values of every item of every type at once.
			_cache.Clear();
		}


		protected bool ObsahujeKlic(string pole)
		{
			KEY k = new KEY();
			k.kod = Kod;
			k.typ = Typ;
			k.pole = pole;
			return _cache.Contains (k);
		}

		/// <summary>
		/// Vlozi hodnotu do cache
		/// </summary>
		public static void InsertCacheItem(string pole, object value, TYP_UZLU typ, int kod)
		{
			KEY k = new KEY();
			k.kod =kod;
			k.typ = typ;
			k.pole = pole;

			// Removing first makes this an overwrite. Add on an existing key would throw.
			if (_cache.Contains (k))
				_cache.Remove (k);
			_cache.Add (k, value);
		}

		/// <summary>
		/// Overi zda je objekt v cache a vrati jej
		/// </summary>
		protected object GetCacheItem(string pole)
		{
			KEY k = new KEY();
			k.kod = Kod;
			k.typ = Typ;
			k.pole = pole;
			// A missing key and a cached null both return null, so callers fetch a null value from
			// the server again.
			if (_cache.Contains (k))
				return _cache[k];
			return null;
		}

		/// <summary>
		/// Vlozi hodnotu do cache
		/// </summary>
		protected void InsertCacheItem(string pole, object value)
		{
			InsertCacheItem (pole, value, Typ, Kod);
		}

		/// <summary>
		/// Serverove rozhrani
		/// </summary>
		protected virtual IPrvek ServerInterface
		{
			get
			{
				return null;
			}
		}
									 
		/// <summary>
		/// Provede inicializaci ukladani informace do cache
		/// </summary>
		protected virtual void InitPrvek ()
		{
			IPrvek prvek = ServerInterface;
			if (prvek != null && !ObsahujeKlic("_init"))
			{
				// The marker is stored before the load, so a later instance will not retry, even
				// if the load returns no rows.
				InsertCacheItem ("_init", true);
				//sdilene informace se nactou jednoratove pro vsechny instance a ulozi se do chache
				using (DataSet data = prvek.VratVlastnosti (_defVlastnosti))
				{
					
					if (data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
					{
						DataRow r = data.Tables[0].Rows[0];

						InsertCacheItem ("zahajeni", r.IsNull ("zahajeni") ? null : r["zahajeni"]);
						InsertCacheItem ("dokonceni", r.IsNull ("dokonceni") ? null : r["dokonceni"]);
						// String fields are trimmed at the end. A DBNull in znacka or nazev is
						// cached as null.
						InsertCacheItem ("znacka", r.IsNull ("znacka") ? null : ((string)(r["znacka"])).TrimEnd());
						InsertCacheItem ("nazev", r.IsNull ("nazev") ? null : ((string)(r["nazev"])).TrimEnd());
					}
				}
			} 
		}


		/// <summary>
		/// Vrati hodnotu zadane vlastnosti polozky kalkulace, pokud se jedna o uzel, ktery je v cache tak mu ji nastavi
		/// </summary>
		protected object VratVlastnost (IPrvek prvek, string vlastnost, bool insertInCache)
		{
			object obj = null;
			if (prvek != null)
			{
				obj = GetCacheItem (vlastnost);
				if (obj == null)
				{
					// Only reached on a cache miss. Without a server interface the result is
					// always null.
					using (DataSet data = prvek.VratVlastnosti (vlastnost))
					{
						if (data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
						{
							obj = data.Tables[0].Rows[0][0];
							// DBNull is turned into null so callers can use one null check.
							if (obj == System.DBNull.Value)
								obj = null;
							if (insertInCache)
								InsertCacheItem (vlastnost, obj);
						}
					}
				}
			}

			return obj;
		}

		/// <summary>
		/// Metoda zajistujici ziskani vlastnosti
		/// </summary>
		protected virtual object VratVlastnost (string vlastnost, bool insertInCache)
		{
			return VratVlastnost (ServerInterface, vlastnost, insertInCache);
		}

		/// <summary>
		/// Znacka prvku
		/// </summary>
		public virtual string Znacka
		{
			get
			{
				object z = VratVlastnost ("znacka", true);
				if (z != null)
					return ((string) z).TrimEnd();
				return string.Empty;
			}
			set
			{                 
			}
		}

		/// <summary>
		/// Nazev prvku
		/// </summary>
		public virtual string Nazev
		{
			get
			{
				object z = VratVlastnost ("nazev", true);
				if (z != null)
					return (string)z;
				return string.Empty;
			}
			set
			{                 
			}
		}


		public virtual DateTime Zahajeni
		{
			get
			{
				object z = VratVlastnost ("zahajeni", true);
				if (z != null)
					return (DateTime)z;
				// With no start date, DateTime.MinValue is returned. With no end date,
				// DateTime.MaxValue is returned, so an undated bar spans the whole range.
				return DateTime.MinValue;
			}
			set
			{                 
			}
		}

		public virtual DateTime Dokonceni
		{
			get
			{
				object z = VratVlastnost ("dokonceni", true);
				if (z != null)
					return (DateTime)z;
				return DateTime.MaxValue;
			}
			set
			{                 
			}
		}

		public virtual int Trvani
		{
			get
			{
				// Both ends count as days: start 1 March and end 3 March give 3.
				return (int)(Dokonceni - Zahajeni).Days + 1;
			}
		}

		public virtual string Popis
		{
			get
			{
				return string.Format ("{0} - {1}", Znacka, Nazev);
			}
		}




		public virtual Color BarvaPozadi
		{
			get
			{
				return _barvaPozadi;
			}
			set
			{
				_barvaPozadi = value;
			}
		}

		public virtual Color BarvaRamu
		{
			get
			{
				return _barvaRamu;
			}
			set
			{
				_barvaRamu = value;
			}
		}

		public virtual float SilaRamu
		{
			get
			{
				return _silaRamu;
			}
			set
			{
				_silaRamu = value;
			}
		}

		


		/// <summary>
		/// Vykresluje rastr (vola se pred tim nez se vykresli svisly vykreslovaci kurzor)
		/// </summary>
		public virtual void VykresliZaRastr (Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic)
		{
		
			RectangleF rct = fceVypoctuSouradnic (radek, Zahajeni, Dokonceni);
		
			//vykreslit pouze v pripade ze je visible
			if (gr.IsVisible (rct))
			{
				using(SolidBrush brush = new SolidBrush (this.BarvaPozadi))
				using(Pen pen = new Pen (this.BarvaRamu, SilaRamu))
				{
					// Inset keeps the border inside the rectangle, so wide frames do not spill
					// into the next row.
					pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
					gr.FillRectangle (brush, rct );
					gr.DrawRectangle (pen, rct.X, rct.Y, rct.Width, rct.Height);
				}
			}
		}

		public virtual void VykresliPredRastr (Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic)
		{
			//Plati analogicke pravidlo jako u metody VykresliZaRastr
		}
	}
}
