/*
 * Represents one income or expense item, a row of i_prijmy or i_vydaje identified by kod and
 * k_inv_zamer, as a node in a tree of items. znacka, nazev and skupina are loaded lazily. The
 * first getter that finds its field unset calls propInit, which reads only the still-missing
 * columns in one query and caches them. Setters fill the cache directly, as IteratorPohyb does
 * when it builds children. cena is either a group total from a stored procedure or the item's own
 * cena column. Children come from IteratorPohyb, and SmazPrvek uses it to delete the subtree depth
 * first before removing its own row.
 */
using System;
using System.Data;
using Aldemex.Dms.DataLayer;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for Pohyb.
	/// </summary>
	
	public class Pohyb : RemotingObject, IFinancniPohyb
	{
		

		#region Proměnné

		// kód položky
		public int kodPohybu;
		// kód investičního záměru
		public int kodInvZameru;
		// potomek definovaný typ uzlu, rozlišuje mezi výdaji/příjmy
		public TYP_UZLU typPrvku;
		// pomocná proměnná zajišťující zpřehlednění programu
		private string jmenoTabulky;
		// pomocné proměnné - zamezují přístupu k databázi
		private string _znacka = null;
		private string _nazev = null;
		/// <summary>
		/// -1 means not yet loaded; once loaded, 0 reads as false and any other value as true.
		/// </summary>
		private int _skupina = -1;

		#endregion

		public Pohyb(TYP_UZLU typPrvku, int kodPohybu, int kodInvZameru)
		{
			this.typPrvku = typPrvku;
			this.kodInvZameru = kodInvZameru;
			this.kodPohybu = kodPohybu;
			// Any type other than Prijem maps to i_vydaje.
			jmenoTabulky = (typPrvku == TYP_UZLU.Prijem) ? "i_prijmy" : "i_vydaje";
		}

		/// <summary>
		/// Loads only the columns still uncached and fills just those fields from the row.
		/// </summary>
		private void propInit()
		{
			// propInit is only reached when at least one field is unset, so the resized array
			// holds 1 to 3 names. For example, with only _nazev unset it becomes {"nazev"}.
			string[] poleJmenPolozek = new string[3];
			int pocetPolozek = 0;
			if (_znacka == null)
				poleJmenPolozek[pocetPolozek++] = "znacka";
			if (_nazev == null)
				poleJmenPolozek[pocetPolozek++] = "nazev";
			if (_skupina == -1)
				poleJmenPolozek[pocetPolozek++] = "skupina";
			// Only the requested column names are passed, and only those columns are read back.
			Array.Resize(ref poleJmenPolozek, pocetPolozek);
			DataSet result = VratVlastnosti(poleJmenPolozek);
			if (_znacka == null)
				_znacka =  result.Tables[0].Rows[0]["znacka"].ToString().TrimEnd();
			if (_nazev == null)
				_nazev =  result.Tables[0].Rows[0]["nazev"].ToString().TrimEnd();
			if (_skupina == -1)
				_skupina = System.Convert.ToInt32(result.Tables[0].Rows[0]["skupina"]);
		}

		#region IFinancniPohyb Members

		#region Vlastnosti

		public int kod
		{
			get
			{
				return kodPohybu;
			}
		}

		public string znacka
		{
			get
			{
				if(_znacka == null)
					propInit();
				return _znacka;
			}
			set
			{
				_znacka = value;
			}
		}

		public string nazev
		{
			get
			{
				if(_nazev == null)
					propInit();
				return _nazev;
			}
			set
			{
				_nazev = value;
			}
		}
		
		public bool skupina
		{
			get
			{
				if(_skupina == -1)
					propInit();
				return _skupina == 0 ? false: true;
			}
			set
			{
				// Convert.ToInt32 maps true to 1 and false to 0, which matches the getter's test
				// against 0.
				_skupina = Convert.ToInt32(value);
			}
		}

		public double cena
		{
			get
			{
				// cena is not cached; each read queries the database again, either for the group
				// sum or for the cena column.
				return skupina ? VratSoucetSkupiny() : Convert.ToDouble(VratVlastnosti(new string[] {"cena"}).Tables[0].Rows[0]["cena"]);
			}
		}

		private double VratSoucetSkupiny()
		{
			System.Data.SqlClient.SqlParameter[] parametry = AspeTabulky.VratStoredParams("usp_IZ_VratSoucetSkupiny");
			// Parameters are filled by position: a 0/1 flag for expense or income, then the item
			// code, then the investment plan code.
			parametry[0].Value =  typPrvku == TYP_UZLU.Vydaj ? 0 : 1;
			parametry[1].Value =  kodPohybu;
			parametry[2].Value =  kodInvZameru;
			DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_IZ_VratSoucetSkupiny", parametry);
				
			// Any failure reading the sum, such as no rows or a DBNull value, yields 0.
			try
			{
				return System.Convert.ToDouble(ds.Tables[0].Rows[0]["cena"]);
			}
			catch
			{
				return 0;
			}
		}

		public TYP_UZLU TypPrvku
		{
			get 
			{ 
				return typPrvku; 
			}
		}

		#endregion

		#region Metody


		#region VlastnostiIPrvku
		public DataSet VratVlastnosti(string[] pole)
		{
			DataSet result;
			// Both codes are written as quoted literals in the filter text.
			string podminka = string.Format("kod ='{0}' and k_inv_zamer='{1}'", kodPohybu, kodInvZameru);
			result = AspeTabulky.VratDataTabulky(this.jmenoTabulky,pole,podminka);
			// The DataRow indexer throws ArgumentException when a column was not requested, so
			// callers that ask for neither znacka nor nazev pass through untouched.
			try
			{
				result.Tables[0].Rows[0]["znacka"] = result.Tables[0].Rows[0]["znacka"].ToString().TrimEnd();
			}
			catch(ArgumentException)
			{}
			try
			{
				result.Tables[0].Rows[0]["nazev"] = result.Tables[0].Rows[0]["nazev"].ToString().TrimEnd();
			}
			catch(ArgumentException)
			{}
			// Marks the trimmed values as unchanged, so the trimming does not show up as pending
			// edits when this DataSet is later saved or deleted.
			result.AcceptChanges();
			return result;
		}

		public DataSet VratVlastnosti(DataSet pole)
		{
			return null;
		}
		#endregion

		/// <summary>
		///			uloží vlastnosti daného prvku
		/// </summary>
		/// <param name="hodnoty">DataSet s hodnotami vlastností k uložení</param>
		public void UlozVlastnosti(DataSet hodnoty)
		{
			AspeTabulky.AktualizujVety(hodnoty);
		}

		/// <summary>
		///			maže prvek
		/// </summary>
		public void SmazPrvek()
		{
			// nejprve smažu všechny potomky
			IIterator iterator = this.CreateChildIterator();
			// Each child deletes its own descendants first, so the whole subtree is removed before
			// this row.
			while(!iterator.IsDone())
			{
				Pohyb pohyb = iterator.CurrentItem() as Pohyb;
				pohyb.SmazPrvek();
				iterator.Next();
			}
			// The row is deleted through a DataSet holding kod and razitko, fetched right before
			// deletion.
			DataSet table = VratVlastnosti(new string[]{"kod","razitko"});
			AspeTabulky.SmazVety(table,true);
		}
		#endregion 
		#endregion

		#region INode Members

		#region Vlastnosti
		public IPrvek Parent
		{
			get
			{
				DataSet result = this.VratVlastnosti(new string[]{"k_predch"});
				try
				{
					// A NULL k_predch fails Convert.ToInt32, and a missing row fails Rows[0]; both
					// land in the catch and give null.
					int kodVlastnika = Convert.ToInt32(result.Tables[0].Rows[0]["k_predch"]);
					// The parent is always built as a plain Pohyb of the same type and plan, not
					// taken from PohybPrijem/PohybVydaj Create.
					return new Pohyb(typPrvku,kodVlastnika, kodInvZameru);
				}
				catch // vlastník neexistuje
				{ 
					return null;
				} 
			}
		}



		#endregion

		#region Metody
		public IIterator CreateChildIterator()
		{
			IteratorPohyb iterator = new IteratorPohyb(this);
			// The children are loaded here, so IsDone on the returned iterator is already
			// meaningful.
			iterator.Reset();
			return iterator;
		}

		public IIterator CreateChildIterator(TYP_UZLU typ_prvku)
		{
			// v podstatě lhostejné typ_prvku
			return this.CreateChildIterator(); // všechno budou položky stejného typu jako jejich rodič
		}
			
		#endregion

		#endregion

		#region IMozneTypyNasledniku Members

		public TYP_UZLU[] MozneTypyNasledniku
		{
			get
			{
				return new TYP_UZLU[] {TYP_UZLU.Prijem, TYP_UZLU.Vydaj};
			}
		}

		#endregion

	}
}
