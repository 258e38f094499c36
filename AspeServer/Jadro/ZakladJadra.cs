/*
 * Wraps one row of table z_polozky, identified by _kod, and its split rows in z_polozky_subd.
 * Create reuses an instance held by AspeVratInterface or makes a new one. Reads go through the
 * VratVlastnosti overloads. Delete and SaveUdaje write inside an AspeTabulky transaction, then run
 * usp_OpravMnozstviSkupinyPolozekZP so that the quantities of the related item group are
 * recalculated. All database access goes through modulAspeServer.modulAspeSpravce.
 */
namespace AspeServer.Jadro
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Runtime.Remoting;
	using AspeSdilene;
	using AspeSdilene.Enums;
	using System.Collections.Generic;

	/// <summary>
	/// Abstraktní třída pro všechny objekty, které budou dědit z třídy RemotingObject.	
	/// </summary>
	public abstract partial class ZaklTrida : RemotingObject
	{
		protected ZaklTrida()
		{
		}
	}//Zakl

/// <summary>
/// Summary description for PolozkuZP.
/// </summary>
public partial class PolozkaZP: ZaklTrida, AspeServer.Interface.IPolozkaZP, AspeServer.Interface.IPrvek
{
	#region IPrvek Members

	private string _NazevTabulky = "";
	private int _kod = -1;//kód 
	/// <summary>
	/// Fixed column list that VratVlastnosti(string[]) always reads, whatever columns the caller
	/// passes in.
	/// </summary>
	string[] pole1 = new string[]{"kod","k_zjist_protokol","k_polozka","k_typ_pkv","k_dodavatel","mnozstvi","provedeno","nakl_cena","vymera","typ_sazby","razitko","typ_tisku","tisk_z_mn"};


	/// <summary>
	/// Private, so instances are obtained only through Create; the table name is fixed to
	/// z_polozky.
	/// </summary>
	private PolozkaZP(int kod_vety)
	{
		_kod = kod_vety;
		_NazevTabulky = "z_polozky";
	}
	public int KodVety
	{
		get{return _kod;}
	}
	
	public string NazevTabulky
	{
		get{return _NazevTabulky;}
	}

	public static PolozkaZP Create(int Kod)
	{
		// Looks for an existing instance by code and node type; a missing one, or one that is not
		// a PolozkaZP, makes the `as` cast yield null.
		PolozkaZP polozkaZP =  AspeVratInterface.VratVytvorenyIPrvek(Kod, AspeSdilene.Enums.TYP_UZLU.POLOZKA_ZJISTOVACIHO_PROTOKOLU)
			as PolozkaZP;
			
		if(polozkaZP == null)//pokud neexistuje v cachi
			polozkaZP = new PolozkaZP(Kod);
		
		return polozkaZP;
	}//Create

	public byte[] VratRazitko()
	{
		string[] pole1 = new string[]{"razitko"};
		// Rows[0] throws when no row has this kod; the returned stamp is put into the delete row
		// built in Delete.
		return (byte[])VratVlastnosti(pole1).Tables[0].Rows[0]["razitko"];
	}

	/// <summary>
	/// Vrátí textový popis položky ZP
	/// </summary>
	/// <returns>Popis položky ZP</returns>
	public string VratPopisUzlu()
	{
		string popisUzlu="";
		// Joins the item to this z_polozky row and to its r_strom node of type POLOZKA; trideni is
		// the typ_setrideni_cerpani flag of the variant returned by uf_VratVariantuStrom.
		string cmdSelect = @" select rp.znacka,rp.nazev,rp.varianta,rp.por_cislo  
			,(select typ_setrideni_cerpani from r_zakazky_var where kod = (select dbo.uf_VratVariantuStrom(rs.kod))) as trideni 
			 from r_polozky 
			 rp 
			 inner join z_polozky zp on zp.k_polozka = rp.kod AND zp.kod = " + KodVety +
			" inner join r_strom rs on rs.k_vety = rp.kod AND rs.k_typ_uzlu = " + (int)AspeSdilene.Enums.TYP_UZLU.POLOZKA;
		
		DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdSelect);

		// With no matching row the method returns an empty string.
		if(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
		{
			DataRow dr = ds.Tables[0].Rows[0];
			// Example with znacka "101", varianta "2", nazev "Beton", por_cislo 5: a false flag
			// gives "101.2 - Beton" and a true flag gives "(5)101.2 - Beton".
			if (!Convert.ToBoolean(dr["trideni"]))
			{
				popisUzlu = string.Format("{0}.{1} - {2}"
					,dr["znacka"].ToString().Trim()
					,dr["varianta"].ToString().Trim()
					,dr["nazev"].ToString().Trim());
			}
			else
			{
				popisUzlu = string.Format("({3}){0}.{1} - {2}"
					,dr["znacka"].ToString().Trim()
					,dr["varianta"].ToString().Trim()
					,dr["nazev"].ToString().Trim()
					,dr["por_cislo"].ToString().Trim());
			}
		}
		return popisUzlu;
	}


	/// <summary>
	/// Maže položku Zjišťovacího protokolu
	/// </summary>
	/// <returns>Úspěch</returns>
	public bool Delete(bool boolZahajitVlastniTransakci)
	{
		// When boolZahajitVlastniTransakci is true, the method opens and commits its own
		// transaction; when it is false, it runs inside the caller's transaction.
		bool b_smazano = false;

		try
		{
	
			if (boolZahajitVlastniTransakci)modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
			
			DataSet _dsPolozkaSubd = new DataSet();
			DataSet _dsProtokol;
			DataTable _dt;

			//Smazání rozdělení položky PZP do souborů
			_dsProtokol = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky_subd", new string[] { "kod", "razitko" }, string.Format("k_z_polozka = {0}", _kod));
			if (_dsProtokol != null && _dsProtokol.Tables.Count > 0 && _dsProtokol.Tables[0].Rows.Count > 0)
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(_dsProtokol, false);


			//Smazání položky PZP
			_dt = _dsPolozkaSubd.Tables.Add("z_polozky");
			_dt.Columns.Add("kod", typeof(int));
			_dt.Columns.Add("razitko", typeof(byte[]));

			DataRow dr1 = _dt.NewRow();
			dr1["kod"] = _kod;
			dr1["razitko"] = VratRazitko();
			
			// k_polozka and k_zjist_protokol must be read before the row is deleted, because the
			// group check and the stored procedure need them.
			DataSet ds = VratVlastnosti(new string[] {"k_polozka", "k_zjist_protokol"});
			int polozka = (int)ds.Tables[0].Rows[0]["k_polozka"];
			int PZP = (int)ds.Tables[0].Rows[0]["k_zjist_protokol"];

			_dt.Rows.Add(dr1);
			modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(_dsPolozkaSubd, false);

			//Zjistí, zda náhodou jako smazanou neodstraňuje položku skupiny položek
			string testString = "select isnull(kod,0) from z_polozky where "
				+ " k_zjist_protokol = " + PZP
				+ " and k_polozka in (select isnull(k_vety,0) from r_strom where kod in (select k_predch from r_strom where k_vety = " + polozka + " and k_typ_uzlu = "
				+ (int)AspeSdilene.Enums.TYP_UZLU.POLOZKA + ") and k_typ_uzlu = " 
				+ (int)AspeSdilene.Enums.TYP_UZLU.POLOZKA+")";

			object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(testString);

			int i = 0;
			// When no row is found or the value is not an int, i stays 0 and the group
			// recalculation is skipped.
			if (o is int)
				i = (int)o;
									
			if (i > 0)//pokud je položka z položek, kterých se netýká postup prací
			{
				//Aktualizuje antecedenty těch položek, kterých se netýká postup prací/skupiny položek
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(_dsPolozkaSubd, false);
				
				// The parameters are positional: first the item code, then the protocol code.
				SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_OpravMnozstviSkupinyPolozekZP");
				param[0].Value = polozka;
				param[1].Value = PZP;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_OpravMnozstviSkupinyPolozekZP", param);
			}
	
			if (boolZahajitVlastniTransakci) modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			b_smazano = true;
		}
		catch (AspeException ex)
		{
			// AspeException rolls back even when the caller owns the transaction; other exceptions
			// roll back only a transaction this method opened.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
			throw(ex);
		}
		catch (Exception)
		{
			if (boolZahajitVlastniTransakci) modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
			throw;
		}

		// A failure always ends in a rethrown exception, so a returned value is always true.
		return b_smazano;
	}//Delete

	#region Úlohy - KRPUT K4
	/// <summary>
	/// Uložení údajů
	/// </summary>
	/// <param name="_dsUdaje">Data</param>
	/// <returns></returns>
	public bool SaveUdaje(DataSet _dsUdaje)
	{
		// Expects Tables[0] to hold the z_polozky row(s) and Tables[1] the z_polozky_subd rows,
		// tracked as DataSet changes.
		bool b_ok = false;

		//V případě, že trošku nepozorná aplikace si sem pošle nevhodné sloupce, bude z nich smazáno toto:
		if (_dsUdaje.Tables[1].Columns.Contains("nonDB_typ_pkv")) _dsUdaje.Tables[1].Columns.Remove("nonDB_typ_pkv");
		// Display columns are dropped so that the table layer receives only columns it writes;
		// "k_typ_pkv-c_kv_typy-znacka" is the name that PridejOdpovidajiSloupecTabulky produces.
		if (_dsUdaje.Tables[1].Columns.Contains("k_typ_pkv-c_kv_typy-znacka")) _dsUdaje.Tables[1].Columns.Remove("k_typ_pkv-c_kv_typy-znacka");
		if (_dsUdaje.Tables[1].Columns.Contains("nonDB_dodavatel_znacka")) _dsUdaje.Tables[1].Columns.Remove("nonDB_dodavatel_znacka");
		if (_dsUdaje.Tables[0].Columns.Contains("zaklad")) _dsUdaje.Tables[0].Columns.Remove("zaklad");
		if (_dsUdaje.Tables[0].Columns.Contains("zaklad_provedeno")) _dsUdaje.Tables[0].Columns.Remove("zaklad_provedeno");

		//Ulození vlastností
		try
		{
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
	
			DataSet _ds = new DataSet();

			// In the deleted-rows copy, RejectChanges restores the rows, because a deleted
			// DataRow's current values cannot be read; SmazVety then sees their kod values.
			DataTable _dt = _dsUdaje.Tables[1].GetChanges(DataRowState.Deleted);
			if (_dt != null)
			{
				_dt.RejectChanges();
				_dt.TableName = "z_polozky_subd";
				_ds.Tables.Add(_dt);

				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(_ds);
				_ds.Tables.Clear();
			}

			_dt = _dsUdaje.Tables[1].GetChanges(DataRowState.Added);
			if (_dt != null)
			{
				_dt.TableName = "z_polozky_subd";
				// If any new split row carries a negative k_z_polozka, every added row is
				// re-pointed to the kod of the first Tables[0] row.
				if(_dt.Select("k_z_polozka<0").Length!=0)
				{
					foreach(DataRow dr in _dt.Rows)
						dr["k_z_polozka"] = _dsUdaje.Tables[0].Rows[0]["kod"];
				}
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(_dt, false);
			}

			// The write order is deletes, then inserts, then updates of z_polozky, then updates of
			// z_polozky_subd, all within one transaction.
			DataTable _dtZaklad = _dsUdaje.Tables[0].GetChanges(DataRowState.Modified);
			if (_dtZaklad != null)
			{
				_dtZaklad.AcceptChanges();
				_dtZaklad.TableName = "z_polozky";
				_ds.Tables.Add(_dtZaklad);
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(_ds, false);
				_ds.Tables.Clear();
			}

			_dt = _dsUdaje.Tables[1].GetChanges(DataRowState.Modified);
			if (_dt != null)
			{
				_dt.AcceptChanges();
				_dt.TableName = "z_polozky_subd";
				_ds.Tables.Add(_dt);
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(_ds, false);				
			}

			
			// The group quantities are recalculated once for each row in Tables[0], and before the
			// commit, so they are part of the same transaction.
			foreach (DataRow dr in _dsUdaje.Tables[0].Rows)
			{	// v tabulce z_polozky je upravené množství, procento a mj, aktualizovat
				SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_OpravMnozstviSkupinyPolozekZP");
				param[0].Value = dr["k_polozka"];
				param[1].Value = dr["k_zjist_protokol"];
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_OpravMnozstviSkupinyPolozekZP", param);
			}
			
			b_ok = true;

			// The commit happens before KontrolaPrecerpani, so the saved data stays committed
			// whatever the limit check reports.
			modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

			// Upozornění na překročenou mez útratnosti
			modulRealizace.KontrolaPrecerpani((int)_dsUdaje.Tables[0].Rows[0]["k_zjist_protokol"]);

		}
		catch (AspeException ex)
		{
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
			b_ok = false;
			throw(ex);
		}

		return b_ok;
	}//SaveUdaje
	#endregion


	/// <summary>
	/// Metoda, která zjistí potřebné vlastnosti prvku/uzlu.
	/// Vrací vlastnosti potřebné při dotazu IPrvek.VratVlastnosti()
	/// </summary>
	/// <param name="pole"></param>
	/// <returns></returns>
	public DataSet VratVlastnosti(DataSet pole)
	{
		// Always returns null.
		return null;
	}

	/// <summary>
	/// Metoda, která zjistí potřebné vlastnosti prvku/uzlu.
	/// Vrací vlastnosti potřebné při dotazu IPrvek.VratVlastnosti()
	/// </summary>
	/// <param name="pole"></param>
	/// <returns></returns>
	public System.Data.DataSet VratVlastnosti(string[] pole)
	{
		string s = string.Format("kod = {0}",_kod);	
		// Returns a DataSet with the pole1 columns for the row whose kod equals _kod.
		return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(NazevTabulky, pole1, s);
	}//VratVlastnosti

	#region Úlohy - KRPUT K4

	/// <summary>
	/// Metoda, která zjistí potřebné vlastnosti prvku/uzlu.
	/// Vrací všechny vlastnosti (+popis vazby na položce ZP).
	/// </summary>
	/// <returns></returns>
	public DataSet VratVlastnosti()
	{
		SqlParameter[] parametry = new SqlParameter[1];
		parametry[0] = new SqlParameter("@kod_polozky", _kod);

		//Vrácíme data z tabulek Z_POLOZKY a Z_POLOZKY_SUBD
		DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratData_PolozkyZP", parametry);
		ds.Tables[1].TableName = "z_polozky_subd";
		ds.Tables[0].TableName = "z_polozky";

		//Stará se o případ, kdy k položce nejsou nastaveny žádné subdata
		if(ds.Tables[1].Rows.Count==0 && ds.Tables[0].Rows.Count!=0)
		{
			DataRow drZakl = ds.Tables[0].Rows[0];
			DataTable dtVyp = ds.Tables[1];
			//dataset s VSB položky ROZPOČTU k Z_POLOŽCE
			DataSet dsPRsub = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriPolozkuRozpoctu((int)drZakl["k_polozka"]).VratVlastnostiProUdaje();
			int ii = -1;
			foreach (DataRow dr in dsPRsub.Tables[1].Rows)
			{
				DataRow newRow = dtVyp.NewRow();
				// Generated rows get negative kod values -1, -2, … so that they do not collide
				// with stored keys.
				newRow["kod"] = ii;
				ii--;
				newRow["k_z_polozka"] = drZakl["kod"];
				newRow["k_typ_pkv"] = dr["k_typ_pkv"];
				newRow["k_dodavatel"] = dr["k_dodavatel"];
				newRow["procento"] = dr["procento"];				
				// Example: mnozstvi 200 with procento 25 gives 200 / 100 * 25 = 50.
				newRow["mnozstvi"] = (decimal)drZakl["mnozstvi"] / 100 * (decimal)dr["procento"];
				newRow["provedeno"] = (decimal)drZakl["provedeno"] / 100 * (decimal)dr["procento"];
				newRow["jc"] = dr["jc"];
				dtVyp.Rows.Add(newRow);
			}
		}

		//Naplní dataset dodatkovými
		if (ds.Tables[0].Rows.Count!=0)
		{
			// Runs only when an item row exists, and the returned DataSet replaces ds.
			ds = PridejDalsiSloupce_dsSubd(ds);
		}
		return ds;
	}//VratVlastnosti

	protected void PridejOdpovidajiSloupecTabulky(DataTable dt, string ColName, string LookTableName, string LookColName, Type NewColType)
	{
		string key;
		// Example: ColName "k_typ_pkv", LookTableName "c_kv_typy" and LookColName "znacka" make
		// the column "k_typ_pkv-c_kv_typy-znacka".
		string NewColumnName = ColName + "-" + LookTableName + "-" + LookColName;

		if (!dt.Columns.Contains(NewColumnName))
			dt.Columns.Add(NewColumnName, NewColType);
		
		foreach (DataRow dr in dt.Rows)
		{
			// Deleted rows and rows with a null key are skipped; each remaining row costs one
			// lookup by kod, and a null or DBNull result leaves the cell empty.
			if (dr.RowState != DataRowState.Deleted)
			{				
				if (dr[ColName] != DBNull.Value)
				{
					key = string.Format("kod={0}",dr[ColName]);
					object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(LookColName, LookTableName, key);
					if (obj != System.DBNull.Value && obj != null)
						dr[NewColumnName] = obj;
				}
			}
		}
	}//PridejOdpovidajiSloupecTabulky

	#endregion
	
	/// <summary>
	/// Smaže prvek
	/// </summary>
	public void SmazPrvek()
	{
		// Runs Delete in its own transaction.
		Delete(true);
	}//SmazPrvek


	public void UlozVlastnosti(DataSet hodnoty)
	{
		// Does nothing.
		;
	}//UlozVlastnosti

		
	public TYP_UZLU[] MozneTypyNasledniku
	{
		get{return null;}
	}

	/// <summary>
	/// Vrací typ prvku POLOZKA_ZJISTOVACIHO_PROTOKOLU
	/// </summary>
	public TYP_UZLU TypPrvku
		{get{return TYP_UZLU.POLOZKA_ZJISTOVACIHO_PROTOKOLU;}}

	/// <summary>
	/// Metoda, která vrací potomky daného prvku.
	/// Vrací null pokud pro daný objekt není podporováno.
	/// </summary>
	/// <returns></returns>
	public AspeServer.Interface.IIterator CreateChildIterator(TYP_UZLU typ_prvku)
	{
		return null;
	}//VratIterator

	AspeServer.Interface.IIterator AspeServer.Interface.IPrvek.CreateChildIterator()
	{
		return null;
	}//VratIterator

	/// <summary>
	/// Metoda, která vrací rodičovský prvek.
	/// Vrací null pokud pro daný objekt není podporováno.
	/// </summary>
	/// <returns></returns>
	public AspeServer.Interface.IPrvek Parent
	{
		get 
		{
			// Each access queries the protocol code and then resolves the ZJISTOVACI_PROTOKOL
			// object.
			int k_PZP = (int)this.VratVlastnosti(new string[] { "k_zjist_protokol" }).Tables[0].Rows[0]["k_zjist_protokol"];

			return (AspeServer.Interface.IPrvek) AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.ZJISTOVACI_PROTOKOL, k_PZP);
		}
	}

	public int VratKodPolozkyZP(int k_polozky, int k_zjist_protokolu, object dodavatel, object k_typ_pkv )
	{
		string whereC = string.Empty;
		
		// DBNull values become IS NULL, because an equality test against NULL never matches in
		// SQL.
		if (dodavatel == System.DBNull.Value)
		{
			 whereC = "k_zjist_protokol =" + k_zjist_protokolu
										+ "  and k_polozka =" + k_polozky
										+ "  and k_dodavatel is null ";
		}
		else 
		{
			 
			whereC = "k_zjist_protokol =" + k_zjist_protokolu  
				+ "  and k_polozka ="+ k_polozky 
				+  "  and k_dodavatel=" + Convert.ToInt32(dodavatel);
		}

		if (k_typ_pkv != System.DBNull.Value)
			whereC += " and k_typ_pkv = " + Convert.ToInt32(k_typ_pkv);
		else
			whereC += " and k_typ_pkv is null";

		// Example: protocol 4, item 9, supplier 3 and a DBNull type give "k_zjist_protokol =4 and
		// k_polozka =9 and k_dodavatel=3 and k_typ_pkv is null".
		return Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select kod from z_polozky where " + whereC));	    
	}

	public DataSet VratUdajeProPolozkuZPCerpaniDodatku(int k_polozky, int kod_ZP, int kod_dodatku)
	{
		SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DataPolozkyZPCerpaniZDodatku");
		// The parameters are filled by position: addendum, item, then ZP.
		param[0].Value = kod_dodatku;
		param[1].Value = k_polozky;
		param[2].Value = kod_ZP;
		DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataPolozkyZPCerpaniZDodatku", param);
		// Four result sets are expected; fewer would make the indexing throw.
		ds.Tables[0].TableName = "MNDod";
		ds.Tables[1].TableName = "typDod";
		ds.Tables[2].TableName = "CerpMnJineZP";
		ds.Tables[3].TableName = "CerpMnAllZP";

		return ds;
	}
	#endregion
}//PolozkaZP
}
