/*
 * Represents one row of z_zjist_prot, addressed only by its kod, as a leaf tree node of type
 * VaZpKrok. It has no child iterator and no possible child types, and saving and deleting do
 * nothing. Column values are read through VratVlastnosti with a kod filter. Parent goes from the
 * row's k_varianta to a matching r_strom node. VratPopisUzlu builds a display label from znacka
 * and a day, month and year.
 */
using System;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data;


namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for ValorizacniZP.
	/// </summary>
	// implementuje rozhraní pro přístup k 1 položce z tabulky z_zjist_prot

	public class ValorizacniZP : ZaklTrida, IValorizacniZP, AspeServer.Interface.IPrvek
	{
		// název tabulky
		private string _NazevTabulky = "";
		// jednoznačný identifikátor, slouží i k rychlejší orientaci v databázi
		private int _kod = -1;

		public ValorizacniZP(int kod_vety)
		{
			_kod = kod_vety;
			_NazevTabulky = "z_zjist_prot";
		}

		#region IValorizacniZP Members

		public int KodVety
		{
			get
			{
				return _kod;
			}
		}

		public string NazevTabulky
		{
			get
			{
				return _NazevTabulky;
			}
		}

		public static ValorizacniZP Create(int Kod)
		{
			// The lookup of an existing node uses the code and the VaZpKrok type; a new instance
			// is made only when it yields nothing of this class.
			ValorizacniZP valZP = AspeVratInterface.VratVytvorenyIPrvek(Kod,TYP_UZLU.VaZpKrok) as ValorizacniZP;
			if(valZP == null)
				valZP = new ValorizacniZP(Kod);
			return valZP;
		}

		#endregion


		#region IMozneTypyNasledniku Members

		public IIterator CreateChildIterator(TYP_UZLU typ_prvku)
		{
			return null;
		}
			

		public void UlozVlastnosti(DataSet hodnoty)
		{
		}

		#endregion
		#region IMozneTypyNasledniku Members

		public TYP_UZLU[] MozneTypyNasledniku
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region INode Members

		public TYP_UZLU TypPrvku
		{
			get
			{
				return TYP_UZLU.VaZpKrok;
			}
		}

		AspeServer.Interface.IIterator AspeServer.Interface.IPrvek.CreateChildIterator()
		{
			return null;
		}

		public AspeServer.Interface.IPrvek Parent
		{
			get
			{
				DataSet ds = VratVlastnosti(new string[]{"k_varianta"});
				// The direct cast needs an int, non-null k_varianta; otherwise it throws.
				int kodVarianty = (int)ds.Tables[0].Rows[0]["k_varianta"];
				// Looks for r_strom rows whose k_vety is the variant code and whose k_typ_uzlu is
				// 11; only the first such row is used below.
				string strSQL = "select r_strom.kod, r_strom.k_predch from r_strom where r_strom.k_vety = " + kodVarianty.ToString() + " and k_typ_uzlu = 11";
				ds = AspeTabulky.ProvedPrikazVracejiciData(strSQL);
				return AspeVratInterface.VratIPrvek((int)ds.Tables[0].Rows[0]["kod"], (int)ds.Tables[0].Rows[0]["k_predch"]);
			}
		}

		#endregion
		#region IPrvek Members

		public System.Data.DataSet VratVlastnosti(System.Data.DataSet pole)
		{
			return null;
		}
		
		public System.Data.DataSet VratVlastnosti(string[] pole)
		{
			string podminka = String.Format("kod = {0}", _kod);
			return AspeTabulky.VratDataTabulky(NazevTabulky, pole, podminka);
		}

		public void SmazPrvek()
		{}
		#endregion
		public string VratPopisUzlu()
		{
			string[] nazvyVlastnosti= {"znacka","rok","mesic","vystaveni"};
			string vratitStr="";
			try
			{
				DataRow dataRow = VratVlastnosti(nazvyVlastnosti).Tables[0].Rows[0];
				int den, mesic, rok;
				// When vystaveni is set, its day, month and year are used; otherwise the day is
				// fixed to 1 and month and year come from their own columns.
				if(dataRow["vystaveni"] != DBNull.Value)
				{
					DateTime dt;
					dt = Convert.ToDateTime(dataRow["vystaveni"]);
					den = dt.Day;
					mesic = dt.Month;
					rok = dt.Year;
				}
				else
				{
					den = 1;
					mesic = Convert.ToInt32(dataRow["mesic"]);
					rok = Convert.ToInt32(dataRow["rok"]);
				}
				vratitStr = dataRow["znacka"].ToString().TrimEnd();
				// d2 pads day and month to two digits; for example, mesic 3 prints as 03.
				vratitStr +=  string.Format(" (  {0}.{1}.{2} )", den.ToString("d2"), mesic.ToString("d2"), rok.ToString());
			}
			catch(AspeException)
			{
				vratitStr = "";
			}
			return vratitStr;
		}
	}
}
