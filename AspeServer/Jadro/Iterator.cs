/*
 * Iterates over the children of a CUtvar: CIteratorUtvar presents one flat sequence with the
 * sub-units first and then the zakázky, delegating to a CIteratorUtvarUtvar and a
 * CIteratorUtvarZakazka that it creates on its first Reset. CIteratorUtvarUtvar loads the sub-unit
 * codes on each Reset and opens each unit by code on every access. Reset has to run before Next,
 * CurrentItem, Count or the indexer return anything, because until then the code array or the
 * sub-iterators are null. IsDone returns true while the position lies inside the data.
 */
using System;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Zprostředkovává iteraci na útvaru tzn. pod-útvary a zakázky
	/// </summary>
	public class CIteratorUtvar : RemotingObject, AspeServer.Interface.IIterator
	{
		/// <summary>
		/// Created by the first Reset and kept afterwards; while both are null, Count is 0 and
		/// CurrentItem and the indexer return null.
		/// </summary>
		public CIteratorUtvarUtvar _iteratorUtvaru;
		public CIteratorUtvarZakazka _iteratorZakazekNaUtvaru;

		private CUtvar _utvar;
		/// <summary>
		/// Position in the combined sequence: 0..n-1 are sub-units and n onwards are zakázky, where
		/// n is the sub-unit count; -1 means not positioned.
		/// </summary>
		private int	iAktualniIndex = -1;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="utvar">Útvar, na kterém se provádí iterace</param>
		public CIteratorUtvar(CUtvar utvar)
		{
			_utvar = utvar;
		}
		/// <summary>
		/// Udává, zda je aktuální pozice platná
		/// </summary>
		/// <returns>true (pozice je platná), nebo false (pozice je mimo data)</returns>
		public bool IsDone()
		{
			// True only when there is data and the position is within 0..Count-1; e.g. Count 5
			// gives true for positions 0 to 4.
			int count = this.Count;
			if(count==0)
				return false;
			if(iAktualniIndex>=count)
				return false;
			if(iAktualniIndex==-1)
				return false;
			else
				return true;
		}


		public AspeServer.Interface.IPrvek Reset()
		{
			AspeServer.Interface.IPrvek prvek = null;
			AspeServer.Interface.IPrvek prvekUtvaru = null;
			// Only the first call builds and resets the sub-iterators; later calls reuse them
			// without resetting and just take their element 0, so the lists loaded the first time
			// stay in use.
			if(this._iteratorUtvaru==null)
			{
				this._iteratorUtvaru = new CIteratorUtvarUtvar(this._utvar);
				prvek = this._iteratorUtvaru.Reset();
			}
			else
				prvek = this._iteratorUtvaru.Count > 0 ? this._iteratorUtvaru[0] : null;
			if(_iteratorZakazekNaUtvaru==null)
			{
				this._iteratorZakazekNaUtvaru = new CIteratorUtvarZakazka(this._utvar);
				prvekUtvaru = this._iteratorZakazekNaUtvaru.Reset();
			}
			else
				prvekUtvaru = this._iteratorZakazekNaUtvaru.Count > 0 ? this._iteratorZakazekNaUtvaru[0] : null;
			// With no sub-units the first element comes from the zakázky, which then start at
			// index 0 of the combined sequence.
			if(prvek == null)
				prvek  = prvekUtvaru;
				
			if(prvek != null)
			{
				iAktualniIndex = 0;
				return prvek;
			}
			iAktualniIndex = -1;
			return null;
		}
		/// <summary>
		/// Inkremetuje iterovanou pozici.
		/// </summary>
		/// <returns>Prvek na aktuálně iterované pozici</returns>
		public AspeServer.Interface.IPrvek Next()
		{
			iAktualniIndex++;
			// Index 0 here means Next ran from position -1, i.e. before a Reset that found data,
			// so nothing is returned; the first element is only delivered by Reset.
			if(iAktualniIndex >= this.Count || iAktualniIndex == 0)
				return null;

			int count;
			
			if(_iteratorUtvaru != null)
			{
				count = this._iteratorUtvaru.Count;
				if(iAktualniIndex < count)//utvar
					return _iteratorUtvaru[iAktualniIndex];
			}
			else
				count = 0;

			if(_iteratorZakazekNaUtvaru != null)
			{
				// Maps the combined position onto the zakázky: with 2 sub-units and 3 zakázky,
				// position 3 gives 3-2 = 1, the second zakázka.
				if(iAktualniIndex - count < this._iteratorZakazekNaUtvaru.Count)//zakazky
					return _iteratorZakazekNaUtvaru[iAktualniIndex-count];
			}
			return null;
		}

		/// <summary>
		/// Metoda vraci prvek na aktualni pozici iteratoru
		/// </summary>
		/// <returns>Prvek na aktualní pozici</returns>
		public AspeServer.Interface.IPrvek CurrentItem()
		{
			if(this.Count > 0)
			{
				int pom;

				// The zakázky branch sits inside the sub-unit check, so zakázky are reached only
				// once Reset has created the sub-unit iterator.
				if(_iteratorUtvaru != null)
				{
					pom = _iteratorUtvaru.Count;
					if(iAktualniIndex < pom)//utvar
						return _iteratorUtvaru[iAktualniIndex];
					else
					{
						if(_iteratorZakazekNaUtvaru != null)	
						{
							if((iAktualniIndex - pom) < this._iteratorZakazekNaUtvaru.Count)//zakazka
								return _iteratorZakazekNaUtvaru[iAktualniIndex-pom];
						}
					}
				}

			}
			return null;
		}
		/// <summary>
		/// vrací počet vsech prvků (útvary + zakázky) v iteratoru
		/// </summary>
		/// <value>Počet prvků v iteratoru</value>
		public int Count
		{
			get
			{
				int count  = 0;
				if(this._iteratorUtvaru != null)
				{
					count = this._iteratorUtvaru.Count;	
				}
				if(this._iteratorZakazekNaUtvaru != null)
				{
					count = count +  this._iteratorZakazekNaUtvaru.Count;
				}
				return count;
			}
		}
		/// <summary>
		/// Navrací prvek na daném indexu.
		/// </summary>
		/// <value>Prvek, který se nachází na daném indexu</value>
		public AspeServer.Interface.IPrvek this[int index]
		{
			get
			{
				int pom;

				if(_iteratorUtvaru != null)
				{
					pom = _iteratorUtvaru.Count;
					// A negative index takes this branch and reaches CIteratorUtvarUtvar's
					// indexer, which throws IndexOutOfRangeException; an index past the total
					// returns null.
					if(index < pom)//utvar
						return _iteratorUtvaru[index];
					else
					{
						if(_iteratorZakazekNaUtvaru != null)	
						{
							if((index - pom) < this._iteratorZakazekNaUtvaru.Count)//zakazka
								return _iteratorZakazekNaUtvaru[index-pom];
						}
					}
				}

				return null;
			}
		}
	};

	/// <summary>
	/// slouzi pro namapovani struktury aspe, pouziva se v IUtvar
	/// </summary>
	public class CIteratorUtvarUtvar : RemotingObject, AspeServer.Interface.IIterator
	{
		private CUtvar _utvar;

		/// <summary>
		/// Codes of the direct sub-units in the order VratKodyVsechPodUtvaru returns them (sorted
		/// by znacka); null until Reset.
		/// </summary>
		private int[] poleKoduChild;

		private int iAktualniIndex = -1;

		public CIteratorUtvarUtvar(CUtvar utvar)
		{
			_utvar = utvar;
		}


		public bool IsDone()
		{
			if(poleKoduChild == null)
				return false;
			if(iAktualniIndex >= poleKoduChild.Length)
				return false;
			if(iAktualniIndex == -1)
				return false;
			else
				return true;
		}

		public AspeServer.Interface.IPrvek Reset()
		{
			// Each Reset reloads the codes from the database, so Count reflects the sub-units
			// present at that moment.
			poleKoduChild = _utvar.VratKodyVsechPodUtvaru();
			iAktualniIndex = 0;
			// Units are opened by code through AspeAspe.OtevriUtvar on every access; no opened
			// element is kept in this class.
			if(poleKoduChild != null && poleKoduChild.Length!=0)
				return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriUtvar(poleKoduChild[iAktualniIndex]);
			else
				return null;
		}

		public AspeServer.Interface.IPrvek Next()
		{
			iAktualniIndex++;
			// Past the end the position keeps growing, so IsDone stays false until the next Reset.
			if(poleKoduChild == null || iAktualniIndex >= poleKoduChild.Length)
				return null;
			else
				return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriUtvar(poleKoduChild[iAktualniIndex]);
		}

		public AspeServer.Interface.IPrvek CurrentItem()
		{
			if(poleKoduChild != null && poleKoduChild.Length !=0 && this.IsDone())
				return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriUtvar(poleKoduChild[iAktualniIndex]);
			return null;
		}

		public int Count
		{
			get
			{
				if(poleKoduChild != null)
					return poleKoduChild.Length;
				else
					return 0;
			}
		}

		public AspeServer.Interface.IPrvek this[int index]
		{
			get
			{
				// Unlike the combined iterator, an out-of-range index throws here instead of
				// returning null.
				if(poleKoduChild == null || index < 0 || index > poleKoduChild.Length - 1)
					throw new IndexOutOfRangeException();
				return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriUtvar(poleKoduChild[index]);
			}
		}
	}
}
