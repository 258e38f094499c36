/*
 * Holds an immutable four-part key of record code, node type, firm and user, set only by the
 * constructor, and gives it a full ordering through CompareTo.
 */
using System;
using AspeSdilene;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for Klic.
	/// </summary>
	internal struct Klic: IComparable
	{
		private int _kod_vety;
		private AspeSdilene.Enums.TYP_UZLU _typ_uzlu;
		private int _kod_firmy;
		private int _kod_uzivatele;

		public Klic(int kodVety, AspeSdilene.Enums.TYP_UZLU typUzlu, int kodFirmy, int kodUzivatele)
		{
			_kod_vety = kodVety;
			_kod_firmy = kodFirmy;
			_typ_uzlu = typUzlu;
			_kod_uzivatele = kodUzivatele;
		}

		public int KodVety
		{
			get{return _kod_vety;}
		}

		public AspeSdilene.Enums.TYP_UZLU TypUzlu
		{
			get{return _typ_uzlu;}
		}

		public int KodFirmy
		{
			get{return _kod_firmy;}
		}

		public int KodUzivatele
		{
			get{return _kod_uzivatele;}
		}

		/// <summary>
		/// Compares firm first, then user, node type and record code. Each step returns -1 when the
		/// other key's value is smaller, so keys sort in descending order; for example, this firm 5
		/// against other firm 3 gives -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			if(obj is Klic)
			{
				Klic klic = (Klic)obj;
				if(klic.KodFirmy < KodFirmy) return -1;
				if(klic.KodFirmy > KodFirmy) return 1;

				if(klic.KodUzivatele < KodUzivatele) return -1;
				if(klic.KodUzivatele > KodUzivatele) return 1;

				if(klic.TypUzlu < TypUzlu) return -1;
				if(klic.TypUzlu > TypUzlu) return 1;

				if(klic.KodVety < KodVety) return -1;
				if(klic.KodVety > KodVety) return 1;

				return 0;
				
			}

			// Any argument that is not a Klic, null included, ends here.
			throw new ArgumentException( AspeServer.Jadro.StringResource.LoadString("strObjektNeniTypuKlic") );
		}//CompareTo
	}//Klic
}//AspeServer.Jadro
