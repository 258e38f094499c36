/*
 * PolozkaDodatek wraps one r_polozky_dod row, identified by its kod, as a leaf element of type
 * POLOZKA_DODATEK. Reading, saving and deleting go through AspeTabulky. It has no children: Parent
 * and MozneTypyNasledniku return null, and IteratorPolozkaDodatek reports done, a count of 0, and
 * null for every item.
 */
using System.Data;

namespace AspeServer.Jadro
{
	public class PolozkaDodatek : RemotingObject, Interface.IPolozkaDodatek, Interface.IPrvek
	{
		private int kodPolozkaDodatku= -1;

		public PolozkaDodatek(int kodPolozkaDodatku)
		{
			this.kodPolozkaDodatku= kodPolozkaDodatku;
		}

		/// <summary>
		/// Reuses an existing element from VratVytvorenyIPrvek when it is a PolozkaDodatek;
		/// otherwise it builds a new instance.
		/// </summary>
		public static PolozkaDodatek Create(int kodPolozkyDod)
		{
			PolozkaDodatek result = AspeVratInterface.VratVytvorenyIPrvek(kodPolozkyDod, AspeSdilene.Enums.TYP_UZLU.POLOZKA_DODATEK) as PolozkaDodatek;
			if (result == null)
			{
				result = new PolozkaDodatek(kodPolozkyDod);
			}
			return result;
		}

		#region Implementace IPrvek

        public AspeSdilene.Enums.TYP_UZLU TypPrvku
        {
            get
            {
                return AspeSdilene.Enums.TYP_UZLU.POLOZKA_DODATEK;
            }
        }


		/// <summary>
		/// Returns the requested columns of the r_polozky_dod row whose kod is this item's code.
		/// </summary>
		public DataSet VratVlastnosti(string[] pole)
		{
			string wherePodminka = string.Format("kod='{0}'",kodPolozkaDodatku);
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_dod",pole,wherePodminka);
		}

		public DataSet VratVlastnosti(DataSet pole)
		{
			return null;
		}

		public void UlozVlastnosti(DataSet hodnoty)
		{
			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(hodnoty);
		}

		public AspeServer.Interface.IIterator CreateChildIterator()
		{
			IteratorPolozkaDodatek it = new IteratorPolozkaDodatek(this);
			it.Reset();
			return it;
		}

		public AspeServer.Interface.IIterator CreateChildIterator(AspeSdilene.Enums.TYP_UZLU typPrvku)
		{
			IteratorPolozkaDodatek it = new IteratorPolozkaDodatek(this,typPrvku);
			it.Reset();
			return it;
		}

		public AspeSdilene.Enums.TYP_UZLU[] MozneTypyNasledniku
		{
			get
			{
				return null;
			}
		}

		public AspeServer.Interface.IPrvek Parent
		{
			get { return null; }
		}

		/// <summary>
		/// Reads kod and razitko first, so SmazVety receives the row with both columns.
		/// </summary>
		public void SmazPrvek()
		{
			System.Data.DataSet ds = VratVlastnosti(new string[] { "kod", "razitko" });
			modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, true);
		}

		#endregion
	}

	public class IteratorPolozkaDodatek:RemotingObject,Interface.IIterator
	{
        #region Implementace IIterator
		public AspeServer.Interface.IPrvek Reset()
		{
			return null;
		}

		public AspeServer.Interface.IPrvek Next()
		{
			return null;
		}

		public AspeServer.Interface.IPrvek CurrentItem()
		{
			return null;
		}

		public bool IsDone()
		{
			return true;
		}
				
		#endregion

		public int Count 
		{
			get {return 0;}
		}

		public AspeServer.Interface.IPrvek this[int index]
		{
			get 
			{
				return null;
			}
		}
		
		/// <summary>
		/// Both constructors ignore their arguments; unlike IteratorDodatek, the second one does
		/// not check typ.
		/// </summary>
		public IteratorPolozkaDodatek(PolozkaDodatek polozkaDodatek)
		{
		}

		public IteratorPolozkaDodatek(PolozkaDodatek polozkaDodatek, AspeSdilene.Enums.TYP_UZLU typ)
		{
		}
	}
}
