/*
 * Iterates over the child items of one Pohyb, which are the rows of i_vydaje or i_prijmy (chosen
 * by the parent's typPrvku) whose k_predch equals the parent's kod within the same k_inv_zamer.
 * Reset loads all children at once into dt, sorted with skupina descending first and then by
 * znacka and nazev, and sets the position. Next, CurrentItem, IsDone, Count and the indexer then
 * work only on that loaded table. pozice -1 means both "nothing loaded or empty" and "ran past the
 * end", so until Reset runs every member reports an empty set.
 */
using System;
using System.Data;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for IteratorPohyb.
	/// </summary>
	public class IteratorPohyb : RemotingObject,IIterator
	{
		// odkaz na aktuální rodičovský prvek.
		private Pohyb pohyb;

		/// <summary>
		/// Holds the parent's kodInvZameru, which is passed as the last argument to VratIPrvek for
		/// every child built here.
		/// </summary>
		private int kodPredchudce;
		// aktuální nalezené prvky
		private DataTable dt;
		// aktuální pozice v poli nalezených prvků, -1 = žádný další prvek
		private int pozice = -1;

		public IteratorPohyb(Pohyb pohyb)
		{
			this.pohyb = pohyb;
			this.kodPredchudce  = pohyb.kodInvZameru;
		}

		#region IIterator Members
		public IPrvek Reset()
		{
			// The order by clause is appended to the filter text, so group rows (skupina true)
			// come before plain items.
			string stringPodminky = string.Format("k_inv_zamer={0} and k_predch={1} order by skupina desc, znacka asc, nazev asc",pohyb.kodInvZameru,  pohyb.kod); 
			DataSet data = AspeTabulky.VratDataTabulky((pohyb.typPrvku == TYP_UZLU.Vydaj ? "i_vydaje" : "i_prijmy" ),  
														new string[]{"kod","znacka","nazev","skupina"}, stringPodminky);
			dt = data.Tables[0];
			if(dt.Rows.Count == 0)
			{
				pozice = -1;
				return null;
			}
			else
			{
				pozice = 0;
				return AspeVratInterface.VratIPrvek(pohyb.typPrvku, Convert.ToInt32(dt.Rows[0]["kod"]),kodPredchudce);
			}
		}

		public IPrvek Next()
		{
			// Example: with 3 rows and pozice 2, 3 < 3 fails, so pozice drops to -1 and IsDone
			// becomes true.
			if(pozice != -1 && (pozice+1 < dt.Rows.Count))
				return AspeVratInterface.VratIPrvek(pohyb.typPrvku, Convert.ToInt32(dt.Rows[++pozice]["kod"]),kodPredchudce);
			else
			{
				pozice = -1;
				return null;
			}

		}

		public IPrvek CurrentItem()
		{
			if(pozice != -1)
			{
				// znacka, nazev and skupina are copied from the row Reset already loaded, so the
				// returned item carries them without another read.
				IFinancniPohyb pohybZdroj =AspeVratInterface.VratIPrvek(pohyb.typPrvku, Convert.ToInt32(dt.Rows[pozice]["kod"]),kodPredchudce) as IFinancniPohyb;
				pohybZdroj.znacka = dt.Rows[pozice]["znacka"].ToString().TrimEnd();
				pohybZdroj.nazev = dt.Rows[pozice]["nazev"].ToString().TrimEnd();
				pohybZdroj.skupina = Convert.ToBoolean(dt.Rows[pozice]["skupina"]);

				return pohybZdroj;
			}
			else
				return null;
		}

		public bool IsDone()
		{
			if (pozice == -1) 
				return true;
			else
				return false;
		}
		#endregion

		#region ICollection Members

		public int Count
		{
			get {
				// After Next has run past the end, this returns 0 even though dt still holds rows.
				if(pozice != -1)
					return dt.Rows.Count;
				else
					return 0;
					
			}
			
		}

		public IPrvek this[int index]
		{
			get {
				// Like Count, this gives no access once pozice is -1, even for an index below the
				// row count.
				if(pozice != -1 &&(index < dt.Rows.Count))
				{
					IFinancniPohyb pohybZdroj =AspeVratInterface.VratIPrvek(pohyb.typPrvku, Convert.ToInt32(dt.Rows[index]["kod"]),kodPredchudce) as IFinancniPohyb;
					pohybZdroj.znacka = dt.Rows[index]["znacka"].ToString().TrimEnd();
					pohybZdroj.nazev = dt.Rows[index]["nazev"].ToString().TrimEnd();
					pohybZdroj.skupina = Convert.ToBoolean(dt.Rows[index]["skupina"]);

					return pohybZdroj;
				}
				else
					throw new IndexOutOfRangeException();
			}
		}

		#endregion
	}
}
