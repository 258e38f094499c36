/*
 * Builds the DataSets behind printed reports. Each class implements ITisk.GenerujData, which takes
 * a loosely typed object[] of parameters. Most classes first read the selected element's "kod"
 * through IPrvek.VratVlastnosti. They then call a stored procedure through the inherited
 * VratDataSet or VratDataSetSeznam helpers, passing an array of table names that later code uses
 * to look tables up by name. Several classes also append company data with pridejFirmu. A null
 * parameter array, or a missing element where one is expected, raises AspeException with
 * neplatnyParamServer. ses001S goes further: it merges several budgets, removes duplicates,
 * derives current quantities, and fills in specifications and activity flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;
using System.Collections.Generic;
using Aldemex.Dms.Shared;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for sesFirmaS.
	/// </summary>
	[ModifyAttribute("PS","8.7.2005",TypUpravy.zmena)]
	internal class sesFirmaS : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// The param argument is ignored. The result is an empty DataSet plus whatever pridejFirmu
		/// adds to it.
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			DataSet data = new DataSet();
			data=pridejFirmu(data);
			return data;
		}
	}

	/// <summary>
	/// Summary description for ses001S.
	/// </summary>
	[ModifyAttribute("PS","12.10.2004",TypUpravy.razeni, Popis="server - Soupis praci - opraveny parametry pro SQL")]
	[ModifyAttribute("PS","11.10.2004",TypUpravy.razeni, Popis="server - Soupis praci - sql vraci vice tabulek")]
	internal class ses001S : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// The positional layout is: param[0] is an int[] of budget codes, param[1] is the budget
		/// type, param[2] is an optional int[][] with one code list per budget, and param[3] is
		/// forwarded unchanged. Entries 4 to 6 are optional, and entries 7 to 10 drive the activity
		/// lookup. Because param[3] is always read, the array needs at least four entries.
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			if (param!=null)
				{
				int[] kody=(int[])param[0];

				DataSet data=new DataSet();
				// usp_TiskRoz runs once per budget code, and each result is merged into data.
				// Same-named tables therefore accumulate rows from every budget.
				for (int i=0; i<kody.Length; i++)
					{
					string sql="usp_TiskRoz";

						// The procedure's parameters are positional, so slot order matters. Slot 3
						// is never assigned and stays null; slot 5 is always 0.
						object[] paramsSql=new object[9];
						paramsSql[0]=kody[i];
						paramsSql[1]=(int)param[1];

						paramsSql[2]=null;
                        // A new list creator is made for each budget, so codes never carry over
                        // from one budget to the next. When param[2] is null, slot 2 stays null.
                        SQLIntListCreator lc = new SQLIntListCreator();
						if (param[2]!=null)
							{
							// Inner array i is paired with kody[i], so param[2] needs at least as
							// many entries as param[0].
							int[] kody2=((int[][])param[2])[i];
							foreach (int kod in kody2)
								lc.AddValue(kod);
                            paramsSql[2] = lc.GetList();
							}

						// These length checks let callers pass shorter arrays; absent optional
						// entries leave their slots null.
						if (param.Length>4 && param[4]!=null)
							{
							paramsSql[4]=(int)param[4];
							}

						paramsSql[5]=0;

						paramsSql[6]=param[3];

						if (param.Length>5 && param[5]!=null)
							{
                            paramsSql[7] = param[5];
							}

						if (param.Length>6 && param[6]!=null)
							{
                            paramsSql[8] = param[6];
							}

					// Offer budgets (nabidkovy) return two extra result sets, Dodatky and
					// PolozkyDodatku, before Soucty, so the later names shift by two. For other
					// budgets, names 8 and 9 stay null.
					string[] nazvySql=new string[10];
						nazvySql[0]="Zakazka";
						nazvySql[1]="Varianta";
						nazvySql[2]="Objekty";
						nazvySql[3]="KryciListy";
						nazvySql[4]="StavebniDily";
						nazvySql[5]="Polozky";
						if ((int)param[1]==(int)enumRozpocetType.nabidkovy)
							{
							nazvySql[6]="Dodatky";
							nazvySql[7]="PolozkyDodatku";
							nazvySql[8]="Soucty"; 
							nazvySql[9]="MartinaZatrideni"; 
							}
						else
							{
							nazvySql[6]="Soucty"; 
							nazvySql[7]="MartinaZatrideni"; 
							}

					DataSet datak=VratDataSet(sql,paramsSql,nazvySql);
					data.Merge(datak);
					}

				// pokud bylo vybráno více rozpočtů, odstraním z tabulek duplicity
				if (kody.Length>1)
					{
					// After merging, a row shared by several budgets can appear once per budget.
					// With a single budget there is nothing to collapse, so this pass is skipped.
					data=RemoveDuplicateRows(data);
					}

				data=pridejFirmu(data);

				// přidání sloupce s aktuálním množstvím v pádě, že se jedná o dodatkový tiskopis
				if (data.Tables.Count>8 && data.Tables[7].TableName=="PolozkyDodatku")
					{
					// This branch runs only when table 7 is PolozkyDodatku, which by the name
					// order above means an offer budget.
					data.Tables["Polozky"].Columns.Add("akt_mnozstvi",typeof(decimal));
					foreach (DataRow dr_polozka in data.Tables["Polozky"].Rows)
						{
						decimal suma_mj;
						suma_mj=0;
						// For each item, this sums "mnozstvi" over the addendum rows whose
						// k_polozka equals the item's kod. Non-decimal values, such as DBNull, are
						// skipped. Example: mnozstvi_puv 10 with addenda 2 and -3 gives
						// akt_mnozstvi 9; with mnozstvi_puv null, the same addenda give -1.
						foreach (DataRow dr_dodatek in data.Tables["PolozkyDodatku"].Select("k_polozka = "+dr_polozka["kod"]))
							{
							if (dr_dodatek["mnozstvi"] is System.Decimal)
								{
								suma_mj+=System.Convert.ToDecimal(dr_dodatek["mnozstvi"]);
								}
							}
						if (dr_polozka["mnozstvi_puv"] is System.Decimal)
							{
							dr_polozka["akt_mnozstvi"]=System.Convert.ToDecimal(dr_polozka["mnozstvi_puv"])+suma_mj;
							}
						else
							{
							dr_polozka["akt_mnozstvi"]=suma_mj;
							}
						}
					}

				if (data!=null && data.Tables.Contains("Polozky"))
					{
					// The specification is fetched with a separate lookup in r_polozky for every
					// item row. Each row's kod must therefore hold an int.
					data.Tables["Polozky"].Columns.Add("specifikace",typeof(string));
					for (int i=0; i<data.Tables["Polozky"].Rows.Count; i++)
						{
						int kod=(int)data.Tables["Polozky"].Rows[i]["kod"];
						object specifikace;
						specifikace=modulAspeSpravce.AspeTabulky.VratHodnotu("specifikace","r_polozky","kod = " + kod);
						data.Tables["Polozky"].Rows[i]["specifikace"]=specifikace;
						}
					// AcceptChanges marks the added column values as unchanged, so the returned
					// set carries no pending edits.
					data.AcceptChanges();
					}

				// pokud se jedná o tisk s aktivitami, přidej do pole varianta zaškrtnutí aktivit
				if (data!=null && param.Length==11 && param[7]!=null)
					{
					// The activity lookup runs only when param has exactly 11 entries and param[7]
					// is set. Entries 10, 9 and 8 are passed in that order.
					object[] p=new object[]{param[10], param[9], param[8]};
					string nazev="usp_VratVarAktivity";
					string[] nazvy=new string[]{"VarAktivity"};
					DataSet ds=VratDataSet(nazev, p, nazvy);
					foreach (DataRow dr in ds.Tables[0].Rows)
						{
						// Every returned row writes into the first Varianta row, so with several
						// rows the last one wins. Varianta is expected to hold at least one row.
						data.Tables["Varianta"].Rows[0]["aktiv_nezarazeno"]=dr["aktiv_nezar"];
						data.Tables["Varianta"].Rows[0]["aktiv1"]=dr["aktiv_1"];
						data.Tables["Varianta"].Rows[0]["aktiv2"]=dr["aktiv_2"];
						data.Tables["Varianta"].Rows[0]["aktiv3"]=dr["aktiv_3"];
						data.Tables["Varianta"].Rows[0]["aktiv4"]=dr["aktiv_4"];
						data.Tables["Varianta"].Rows[0]["aktiv5"]=dr["aktiv_5"];
						data.Tables["Varianta"].Rows[0]["aktiv6"]=dr["aktiv_6"];
						}
					}

				return data;
				}
			else
				throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
		}

		/// <summary>
		/// For every table except PolozkyDodatku (name compared after Trim), this keeps the first
		/// row for each "kod" value and removes later ones. Example: kod values 5, 7, 5 leave 5 and
		/// 7. Rows are collected first and removed after the loop, because removing from Rows while
		/// enumerating it would break the enumeration. A table without a "kod" column raises an
		/// error on each row; the catch swallows it, so that table is left unchanged.
		/// </summary>
		public DataSet RemoveDuplicateRows(DataSet ds)
		{
			for (int i=0; i<ds.Tables.Count; i++)
				{
				if (ds.Tables[i].TableName.Trim()!="PolozkyDodatku")
					{
					// Create a hash table (for keeping track of duplicates, with the row ID
					// as the key).
					Hashtable rowIdHash = new Hashtable();
					
					// The arraylist stores rows that need to be deleted
					ArrayList rowsToDelete = new ArrayList();
					
					// Iterate through each datarow
					foreach (DataRow row in ds.Tables[i].Rows)
						{
						try
							{
							// The Hashtable serves as a set of seen kod values; the stored
							// string.Empty is never read.
							if (rowIdHash.Contains(row["kod"])) // Check if the table already contains this row - if it does, mark it for deletion
								{
								rowsToDelete.Add(row);
								}
							else // If it does not already exist, add it to the key list
								{
								rowIdHash.Add(row["kod"], string.Empty);
								}
							}
						catch
							{
							// Not much can be done here, just try/catch any issues we may have, and go on with our job
							}
						}
					
					// Delete all rows which were marked as duplicates
					foreach (DataRow row in rowsToDelete)
						{
						ds.Tables[i].Rows.Remove(row);
						}
					}
				}

			return ds;
		}
	}

	/// <summary>
	/// Summary description for ses002S.
	/// </summary>
	internal class ses002S : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// This reads param entries 0, 1, 3, 16 and 17. Entry 16 must be an int (the active
		/// places), and entry 17 is cast to bool (the textace flag).
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			if (param!=null)
				{
				if (param.Length>15 && param[16] is int)
					{
					IPrvek prvek=param[0] as IPrvek;
				
					if (prvek!=null)
						{
						DataSet dataPrvku=new DataSet();
						
						int typRozp=(int)param[1];
						
						int akt_mist=(int)param[16];
						
						bool textace=(bool)param[17];

						int kod;
						DataSet dsPrvek=prvek.VratVlastnosti(new string[]{"kod"});
						// The procedures receive the kod of the first r_strom node of type 11
						// whose k_vety matches the element's kod, not the element's own kod.
						kod=(int)modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + (int)dsPrvek.Tables[0].Rows[0]["kod"]);

						int param_3=(int)param[3];

						// param[3] values below 3, plus 4 and 5, select usp__SES_Soupis_objektu
						// with four arguments. The value 3 and values above 5 select
						// usp__SES_SoupisObjSeSD, which takes only kod.
						if (param_3<3 || param_3==4 || param_3==5)
							{
							object[] paramsSql=new object[]{kod, akt_mist, textace, 'N'};
							string[] nazvySql=new string[]{"Zakazka", "Varianta", "Objekty", "Dodatky", "SUM_Ceny"};
							string sql="usp__SES_Soupis_objektu";
							dataPrvku=VratDataSet(sql,paramsSql,nazvySql);
							}
						else 
							{
							object[] paramsSql=new object[]{kod};
							string[] nazvySql=new string[]{"Zakazka", "Varianta", "Objekty", null};
							string sql="usp__SES_SoupisObjSeSD";
							dataPrvku=VratDataSet(sql,paramsSql,nazvySql);
							}

						// If there are no tables, or the first table has no rows, the method
						// returns null rather than an empty set. Callers must handle null.
						// Otherwise, company data and then plant data for the element are added.
						if (dataPrvku!=null && dataPrvku.Tables.Count>0 && dataPrvku.Tables[0].Rows.Count>0)
							{
							dataPrvku=pridejFirmu(dataPrvku);
							dataPrvku=pridejZavod(dataPrvku,prvek);
							dataPrvku.AcceptChanges();	
							return dataPrvku;
							}
						else
							{
							dataPrvku=null;
							return dataPrvku;
							}
						}
					else
						throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
					}
				else
					throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
				}
			else
				throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
		}
	}

	/// <summary>
	/// Summary description for ses003S.
	/// </summary>
	internal class ses003S : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// Passes the element's kod and the budget type (param[1]) to usp_OpisHmot via
		/// VratDataSetSeznam. The result tables are named hmoty, firma and datovka.
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			if (param!=null)
				{
				IPrvek prvek=param[0] as IPrvek;
				
				if (prvek!=null)
					{
					int typRozp=(int)param[1];
					// ok, pustím se do prvku, vytáhnu endprvek a zjistím o co kráčí
					DataSet ds;
					ds=prvek.VratVlastnosti(new string[]{"kod"});
					
					object[] paramsSql=new object[]{(int)ds.Tables[0].Rows[0]["kod"], (int)param[1]};
					string sql="usp_OpisHmot";
					string[] nazvySql=new string[]{"hmoty","firma","datovka"};
					
					DataSet data;
					data=VratDataSetSeznam(sql,paramsSql,nazvySql);
					
					return data;
					}
				else
					throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
				}
			else
				throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
		}
	}

	/// <summary>
	/// Summary description for ses004S.
	/// </summary>
	internal class ses004S : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// Same flow as ses003S, but calls usp_OpisMezd; the first table is named mzdy.
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			if (param!=null)
				{
				IPrvek prvek=param[0] as IPrvek;
				
				if (prvek!=null)
					{
					// ok, pustím se do prvku, vytáhnu endprvek a zjistím o co kráčí
					DataSet ds;
					ds=prvek.VratVlastnosti(new string[]{"kod"});
					
					object[] paramsSql=new object[]{(int)ds.Tables[0].Rows[0]["kod"],(int)param[1]};
					string sql="usp_OpisMezd";
					string[] nazvySql=new string[]{"mzdy","firma","datovka"};
					
					DataSet data;
					data=VratDataSetSeznam(sql,paramsSql,nazvySql);
					
					return data;
					}
				else
					throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
				}
			else
				throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
		}
	}

	/// <summary>
	/// Summary description for ses005S.
	/// </summary>
	internal class ses005S : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// Same flow as ses003S, but calls usp_OpisStroju; the first table is named stroje.
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			if (param!=null)
				{
				IPrvek prvek=param[0] as IPrvek;
				
				if (prvek!=null)
					{
					// ok, pustím se do prvku, vytáhnu endprvek a zjistím o co kráčí
					DataSet ds;
					ds=prvek.VratVlastnosti(new string[]{"kod"});
					
					object[] paramsSql=new object[]{(int)ds.Tables[0].Rows[0]["kod"],(int)param[1]};
					string sql="usp_OpisStroju";
					string[] nazvySql=new string[]{"stroje","firma","datovka"};
					
					DataSet data;
					data=VratDataSetSeznam(sql,paramsSql,nazvySql);
					
					return data;
					}
				else
					throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
				}
			else
				throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
		}
	}

	/// <summary>
	/// Summary description for ses006S.
	/// </summary>
	[ModifyAttribute("PS","1.10.2004",TypUpravy.razeni, Popis="server - Seznam Ostatni")]
	internal class ses006S : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// Same flow as ses003S, but calls usp_OpisOstatni; the first table is named ostatni.
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			if (param!=null)
				{
				IPrvek prvek=param[0] as IPrvek;
				
				if (prvek!=null)
					{
					// ok, pustím se do prvku, vytáhnu endprvek a zjistím o co kráčí
					DataSet ds;
					ds=prvek.VratVlastnosti(new string[]{"kod"});
					
					object[] paramsSql=new object[]{(int)ds.Tables[0].Rows[0]["kod"],(int)param[1]};
					string sql="usp_OpisOstatni";
					string[] nazvySql=new string[]{"ostatni","firma","datovka"};
					
					DataSet data;
					data=VratDataSetSeznam(sql,paramsSql,nazvySql);
					
					return data;
					}
				else
					throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
				}
			else
				throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
		}
	}

	/// <summary>
	/// Summary description for ses007S.
	/// </summary>
	[ModifyAttribute("PS","1.10.2004",TypUpravy.razeni, Popis="server - Seznam agregaci")]
	internal class ses007S : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// Unlike the element-based printers, this takes two ints directly from param[0] and
		/// param[1]. The third procedure argument defaults to tistena.
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			if (param!=null)
				{
				// param[2]=docName
				object[] paramsSql=new object[]{(int)param[0],(int)param[1],(int)Enums.AgregaceKTisku.tistena};	
				// A document name of exactly "D.6" switches the aggregation mode to nabidkova.
				// param[2] must be non-null whenever it is present, since ToString is called on
				// it.
				if (param.Length>2 && param[2].ToString()=="D.6") {
					paramsSql[2]=(int)Enums.AgregaceKTisku.nabidkova;
				}
					
				string sql="usp_OpisAgregaci";

				
				string[] nazvySql=new string[]{"agregace","atributy","firma","datovka"};
					
				DataSet data;
				data=VratDataSetSeznam(sql,paramsSql,nazvySql);
					
				return data;
				}
			else
				throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
		}
	}

	[ModifyAttribute("PS","4.10.2004",TypUpravy.zmena,Popis="server - Rekapitulace po stavebnich dilech")]
	internal class ses008S : JednoduchaTrida , ITisk
	{
		/// <summary>
		/// Calls the same usp_TiskRoz as ses001S, but for one element with only two arguments and
		/// six table names. There is no merge, no duplicate removal and no derived columns; only
		/// company data is added.
		/// </summary>
		public DataSet GenerujData(object[] param)
		{
			if (param!=null)
				{
				IPrvek prvek=param[0] as IPrvek;
				
				if (prvek!=null)
					{
					DataSet ds;
					ds=prvek.VratVlastnosti(new string[]{"kod"});

					object[] paramsSql=new object[]{(int)ds.Tables[0].Rows[0]["kod"],(int)param[1]};
					string sql="usp_TiskRoz";
					string[] nazvySql=new string[]{"Zakazka","Varianta","Objekty","KryciListy","StavebniDily","Polozky"};
					
					ds=VratDataSet(sql,paramsSql,nazvySql);
					
					ds=pridejFirmu(ds);

					return ds;
					}
				else
					throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
				}
			else
				throw new AspeException(ErrorID.neplatnyParamServer,SdileneObjekty.ChyboveHlaseni(ErrorID.neplatnyParamServer));
		}

	}
}
