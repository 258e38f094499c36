/*
 * Holds one tree node's row key, table name and node type, and reads that node's columns through
 * the shared table service. Subclasses override Parent, which returns null here, and may override
 * OverUzivatele, which VratVlastnosti(string[]) calls before each read.
 */
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro 
{
	public class Base : AspeServer.RemotingObject, AspeServer.Interface.IPrvek
	{
		private string _tabulka;
		private int _kod;
		private TYP_UZLU _typ;

		public Base(int kod, string tabulka, TYP_UZLU typ)
		{
			_tabulka = tabulka;
			_kod = kod;
			_typ = typ;
		}

		virtual protected void OverUzivatele()
		{
		}

		public int Kod
		{get{return _kod;}}

		public DataSet VratVlastnosti(DataSet pole)
		{
			return null;
		}


		public DataSet VratVlastnosti(string[] pole)
		{
			OverUzivatele();
			// The filter selects only the row whose kod equals the constructor's key, e.g. key 42
			// gives "kod = 42"; the requested column names are passed on as given.
			string filtr = string.Format("kod = {0}",_kod);

			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_tabulka,pole,filtr);
		}
		
		public void SmazPrvek()
		{

		}
		
		public void UlozVlastnosti(DataSet hodnoty)
		{
		}

		public AspeSdilene.Enums.TYP_UZLU[] MozneTypyNasledniku
		{
			get{return null;}
		}

		public AspeSdilene.Enums.TYP_UZLU TypPrvku
		{
			get
			{
				return _typ;
			}
		}

		public AspeServer.Interface.IIterator CreateChildIterator(TYP_UZLU typ_prvku)
		{
			return null;
		}

		AspeServer.Interface.IIterator IPrvek.CreateChildIterator()
		{
			return null;
		}

		public virtual IPrvek Parent
		{
			get{return null;}
		}
	}
}
