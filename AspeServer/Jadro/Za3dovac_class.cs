using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;



using AspeSdilene;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Obecné metody zatřiďovače.
	/// </summary>
	public class Za3dovac_class : RemotingObject, AspeServer.Interface.Iza3dovac
	{
		private string _ZatridovanaTabulka;
		private object _KodVariantyPriZatrideniNaObjektu;

		public Za3dovac_class() : base()
		{
		}
		public string ZatridovanaTabulka
		{
			get{ return _ZatridovanaTabulka;}
			set{ _ZatridovanaTabulka = value;}
		}
		public object KodVariantyPriZatrideniNaObjektu
		{
			get{ return _KodVariantyPriZatrideniNaObjektu;}
			set{ _KodVariantyPriZatrideniNaObjektu = value;}
		}

		/// <summary>
		/// Zdvoji apostrofy, aby hodnota mohla byt bezpecne vlozena do SQL retezce.
		/// </summary>
		private static string OsetriRetezec(string hodnota)
		{
			return hodnota == null ? null : hodnota.Replace("'", "''");
		}

		/// <summary>
		/// Zjisti, jsou-li definovany v tabulce c_typy_zatrideni vazby k zatridovane tabulce.
		/// </summary>
		/// <returns>Zda existuji vazby.</returns>
		public bool ExistujiVazbyProZa3deni()
		{
			return ((int)modulAspeSpravce.AspeTabulky.ProvedPrikaz("COUNT(*)","c_typy_zatrideni", string.Format(" tabulka1 = '{0}'", OsetriRetezec(_ZatridovanaTabulka)))>0);
		}

		public TypZatrideni_c_typy_zatrideni TypZa3deni(int k_c_typy_zatrideni)
		{
			return (TypZatrideni_c_typy_zatrideni)(byte)modulAspeSpravce.AspeTabulky.VratHodnotu("typ_zatrideni","c_typy_zatrideni","kod = "+k_c_typy_zatrideni.ToString());
		}
		/// <summary>
		/// Vrati vazby v tabulke c_typy_zatrideni, pro zatridovanou tabulku.
		/// </summary>
		/// <returns>Tabulka vazeb.</returns>
		public virtual DataTable VratPouziteTypyZa3deni()
		{
            string sqlPodminka = string.Format(" where tabulka1 = '{0}'", OsetriRetezec(_ZatridovanaTabulka));

            string sql = "select c_typy_zatrideni.*, "
                       + "  c_kategorie.k_predch [c_kategorie.k_predch], "
                       + "  c_kategorie.znacka [c_kategorie.znacka], "
                       + "  c_kategorie.nazev [c_kategorie.nazev] "
                       + "from " 
                       + " c_typy_zatrideni left join c_kategorie " 
                       + "on "
                       + "   c_typy_zatrideni.k_kategorie = c_kategorie.kod";

            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql + sqlPodminka);
            ds.Tables[0].TableName = "c_typy_zatrideni";// pak se to chybne zpracovava v UheVyhledavaciFormular->Vyhledej...
            return ds.Tables[0];
		}
		/// <summary>
		/// Vrati hierarchii podkategorii dane kategorie.
		/// </summary>
		/// <returns>Hierarchie kategorie.</returns>
		public virtual DataSet VratSubKategorieZa3deni(int kodkategorie, byte trideni)
		{
			DataSet ds;
			string sql = "usp_VratHierarchiiKategorie";
			SqlParameter[] parametry = modulAspeSpravce.AspeTabulky.VratStoredParams(sql);
			try	
			{
				parametry[0].Value   = kodkategorie;
				parametry[1].Value   = trideni;
				ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sql, parametry); 
			}
			catch (System.IndexOutOfRangeException)
			{
				throw new AspeException(ErrorID.Chyba_aplikace,  AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.Chyba_aplikace));
			}
			return ds; 
		}
		/// <summary>
		/// Vrati definovane vazby zatrideni pro veta na pozici 1, typ zatrideni
		/// </summary>
		/// <param name="k_veta1">Zatrizovana entita</param>
		/// <param name="k_typ_zatrideni">Typ zatrideni</param>
		/// <returns>vazby</returns>
		public DataSet VratVazbyZa3deni(int k_veta1, int k_typ_zatrideni)
		{
			DataSet ds;
			string sql = "usp_VratPodrobnostiZatrideni";
			SqlParameter[] parametry = modulAspeSpravce.AspeTabulky.VratStoredParams(sql);
			try	
			{
				parametry[0].Value   = k_typ_zatrideni;
				parametry[1].Value   = k_veta1;
				ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sql, parametry); 
			}
			catch (System.IndexOutOfRangeException)
			{
				throw new AspeException(ErrorID.Chyba_aplikace,  AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.Chyba_aplikace));
			}
			return ds; 		
		}
		/// <summary>
		/// Vrati za38ni pro veta
		/// </summary>
		/// <param name="k_veta1">Zatrizovana entita</param>
		/// <param name="k_typ_zatrideni">Typ zatrideni</param>
		/// <returns>definovane vazby zatrizeni pro dany typ zatrizeni</returns>
		public DataTable VratZa3deni(int k_veta1, int k_typ_zatrideni)
		{
			string[] poleune = new string[]{"*"};
			string kond = string.Format("k_veta1 = {0} AND k_typ_zatrideni = {1}", k_veta1, k_typ_zatrideni);
			return modulAspeSpravce.AspeTabulky.VratDataTabulky("c_zatrideni", poleune, kond).Tables[0];
		}
		/// <summary>
		/// Prida veta za3deni
		/// </summary>
		/// <param name="k_veta1">Zatrizovana tabulka</param>
		/// <param name="k_veta2">Typ zatrideni</param>
		/// <param name="k_typ_zatrideni">Zatrizovaci tabulka</param>
		public void PridejDoZa3deni(int k_veta1, int k_veta2, int k_typ_zatrideni)
		{
			string[] poleune = new string[]{"*"};
			string kond = string.Format("k_veta1 = {0} AND k_veta2 = {1} AND k_typ_zatrideni = {2}", k_veta1,k_veta2, k_typ_zatrideni);
			DataSet ds = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_zatrideni", new string[]{"*"}, kond);
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0)
			{
				ds = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_zatrideni"); 
				DataRow dr = ds.Tables[0].Rows[0];
				dr["k_typ_zatrideni"] = k_typ_zatrideni;
				dr["k_veta1"]         = k_veta1;
				dr["k_veta2"]         = k_veta2;
				modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
			}
		}
		/// <summary>
		/// Odebere vazby zatrideni
		/// </summary>
		///  <param name="k_veta1">Zatrizovana entita</param>
		/// <param name="k_veta2">Typ zatrideni</param>
		/// <param name="k_typ_zatrideni">Zatrizovaci tabulka</param>
		public void OdeberZeZa3deni(int k_veta1, int k_veta2, int k_typ_zatrideni)
		{
			string kond;
			// pokud byla odebrana cela kategorie subkategorii:
			// do DS pak add rows (bez kopie !)
			if (k_veta2 == -1)	
			{
				kond = string.Format("k_veta1 = {0} AND k_typ_zatrideni = {2}", k_veta1, k_veta2, k_typ_zatrideni);
				DataSet ds = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_zatrideni", new string[]{"*"}, kond);
				modulAspeSpravce.AspeTabulky.SmazVety(ds);
			}
			else
			{
				kond = string.Format("k_veta1 = {0} AND k_veta2 = {1} AND k_typ_zatrideni = {2}", k_veta1,k_veta2, k_typ_zatrideni);
				DataSet ds = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_zatrideni", new string[]{"*"}, kond);
				modulAspeSpravce.AspeTabulky.SmazVety(ds);
			}
		}
		/// <summary>
		/// Odebere vazby zatrideni
		/// </summary>
		/// <param name="k_veta1">Zatrizovana entita</param>
		/// <param name="k_vet2">Vysledky vyberu z KategorieZatrizeni</param>
		/// <param name="k_typ_zatrideni">Zatrizovaci tabulka</param>
		public void OdeberZeZa3deni(int k_veta1, int[] k_vet2, int k_typ_zatrideni)
		{
			StringBuilder kond = new StringBuilder();
			kond.AppendFormat("k_veta1 = {0} AND k_typ_zatrideni = {1}", k_veta1, k_typ_zatrideni);
			if (k_vet2.Length != 0)
			{
				kond.Append("AND k_veta2 IN (");
				foreach (object kod in k_vet2)
				{
					kond.AppendFormat("{0},", kod);
				}
				kond.Remove(kond.Length-1,1);
				kond.Append(")");
			}
			
			modulAspeSpravce.AspeTabulky.ZacniTransakci(); //pokud se provadi vetsi mnozstvi uprav
			try
			{
				DataSet ds = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_zatrideni", new string[]{"*"}, kond.ToString());
				modulAspeSpravce.AspeTabulky.SmazVety(ds);
				
				modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			}
			catch
			{
				modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw;
			}
		}
		/// <summary>
		/// Vraci hodnotu ze sloupce.
		/// </summary>
		/// <param name="kod">Identifikator vety (vzdy podle sloupce kod).</param>
		/// <param name="nazev_tabulky2">Nazev jiz navazane tabulky.</param>
		/// <param name="pole">Pole jmen vlastnosti.</param>
		/// <returns>Pozadovana hodnota.</returns>
		public object VratHodnotuPodleKodu(int kod, string nazev_tabulky2, string pole)
		{
			string sqlPodminka = string.Format("kod = {0}", kod);
			return modulAspeSpravce.AspeTabulky.VratHodnotu(pole,nazev_tabulky2, sqlPodminka);
		}
		/// <summary>
		/// Vrací vlastnosti z tabulky _ZatridovanaTabulka podle pozadavku pole.
		/// </summary>
		/// <param name="pole">Pole s jmény vlastností.</param>
		/// <param name="podminka">Where klausule.</param>
		/// <returns>Kolekci s požadovanými vlastnostmi.</returns>
		public DataSet VratVlastnosti(string[] pole, string podminka)
		{
			return modulAspeSpravce.AspeTabulky.VratDataTabulky(_ZatridovanaTabulka, pole, podminka);
		}
		/// <summary>
		/// Vrací vlastnosti z tabulky _NazevTabulky2 podle pozadavku pole.
		/// </summary>
		/// <param name="nazev_tabulky2">Nazev Tabulky.</param>
		/// <param name="pole">Pole s jmény vlastností.</param>
		/// <param name="podminka">Where klausule.</param>
		/// <returns>Kolekci s požadovanými vlastnostmi.</returns>
		public DataSet VratVlastnosti(string nazev_tabulky2, string[] pole, string podminka)
		{
			return modulAspeSpravce.AspeTabulky.VratDataTabulky(nazev_tabulky2, pole, podminka);
		}

		/// <summary>
		/// vrati true pokud je subdodavatel uveden na fakture v polozce pro editaci
		/// </summary>
		public bool JsouPartneriVRozpisuFa(int kodPartnera, int kodVarianty)
		{
			object o = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select isnull(count(I.kod),0) from f_inv_rozpis I inner join f_faktury F on I.k_faktura = F.kod and F.k_varianta =  " + kodVarianty + " where I.k_partner =" + kodPartnera);
			return ((int)o > 0);
		}

		/// <summary>
		/// Ulozi zadanou hodnotu include z0143ovani
		/// </summary>
		public void UpdateN1(DataTable dt, int k_typ_zatrideni, int k_tabulka_1)
		{
			if (dt != null)
			{
				string sql =
					" select cz.* from c_zatrideni cz inner join c_typy_zatrideni ctz on ctz.kod = cz.k_typ_zatrideni " +
					" where k_veta1 = " + k_tabulka_1 + " AND ctz.kod = " + k_typ_zatrideni;
				DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
				ds.Tables[0].TableName = "c_zatrideni";

				foreach(DataRow dr in dt.Rows)
				{
					DataRow[] souradnice = ds.Tables[0].Select("k_veta2 = "+dr["k_veta2"]);
					if (souradnice.Length > 0)
						souradnice[0]["n1"] = dr["n1"];
				}
				modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
			}
		}
	}

}
