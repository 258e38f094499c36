/*
 * Both public methods split the variant's year range around akt_rok into past years, the current
 * year and future years. They merge, row by row on kod, one-column recalculations for past-year
 * groups and for future years with the current year's budget data. The result is one table with
 * skut_do, skut1, oc, oc_skutecnost, plan1 to plan4 and plan_po. VratRegistrAkci then keeps rows
 * in the order of the entries in prvky_sr and lists unmatched entries in a "chyby" table.
 * VratBilanci adds derived balance columns, splits rows into four named tables by the leading
 * digits of cislo, and appends a computed last row, with KOnvertDecimal turning non-decimal cells
 * into zero.
 */
using AspeServer.Interface;
using Aldemex.Dms.DataLayer;

using System;
using System.Data;
using System.Collections;
using System.Xml.Serialization;
using AspeShared;
using System.Linq;
using AspeServer.Jadro.Rozpocty;

namespace AspeServer.Jadro
{
	public partial class modulSR : Modul, ImodulSR
	{
		/// <summary>
		/// vrací data registrace akcí
		/// </summary>
		/// <param name="k_varianta">kód varianty</param>
		/// <param name="inv_sr">číslo strukturní matrice</param>
		/// <param name="investori">seznam investorů</param>
		/// <param name="akt_rok">aktuální rok</param>
		/// <returns>vrací data registrace akcí</returns>
		public System.Data.DataSet VratRegistrAkci(int k_varianta, int inv_sr, System.Collections.ArrayList investori, int akt_rok)
		{
			// Row 0 and row 1 of the period table give the start and end year through their nazev
			// values, so it must have at least two rows and nazev must convert to int.
			DataTable data=VratObdobi(k_varianta);
			ArrayList ra_pole=new ArrayList();
			ArrayList roky_predkontrola=new ArrayList();
			ArrayList roky_prepocet=new ArrayList();
			DataSet ds=null;
			DataSet ds_pom=new DataSet();

			int rok_od=Convert.ToInt32(data.Rows[0]["nazev"]);
			int rok_do=Convert.ToInt32(data.Rows[1]["nazev"]);

            // Example: rok_od=2018, rok_do=2024 and akt_rok=2021 give roky_predkontrola 2018,
            // 2019, 2020 and roky_prepocet 2022, 2023, 2024. akt_rok itself goes into neither
            // list.
            for (int i = rok_od; i <= rok_do; i++)
            {
                if (i < akt_rok)
                {
                    roky_predkontrola.Add(i);
                }
                else if (i > akt_rok)
                {
                    roky_prepocet.Add(i);
                }
                ra_pole.Add(i);
            }

			//ty roky do, které jsou před akt_rok provedu jednoduchý přepočet -> jsou jim přiřazeny sloupce SKUT_
			if(roky_predkontrola.Count!=0)
			{
				// With several past years, all but the last are fetched together and their oc
				// becomes skut_do, while the last past year alone fills skut1. For 2018–2020,
				// skut_do covers 2018 and 2019 and skut1 covers 2020.
				if(roky_predkontrola.Count>1)
				{
                    System.Collections.ArrayList roky = new System.Collections.ArrayList();
                    for (int i = 0; i < roky_predkontrola.Count - 1; i++)
                    {
                        roky.Add(roky_predkontrola[i]);
                    }
					// Past-year calls pass true as the third argument and false as the last; the
					// future-year calls below pass the opposite pair.
					ds=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, true, roky, investori, akt_rok, false);
					roky=new ArrayList();
					roky.Add(roky_predkontrola[roky_predkontrola.Count - 1]);
					ds_pom=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, true, roky, investori, akt_rok, false);
					ds.Tables[0].Columns["oc"].ColumnName="skut_do";
					ds.Tables[0].Columns.Add("skut1", typeof(decimal));
					// The filter is built as "kod=" plus the value, so kod must be numeric. Codes
					// found only in ds_pom are dropped, and ds rows with no match keep skut1 as
					// DBNull.
					foreach (DataRow dr in ds_pom.Tables[0].Rows)
						foreach(DataRow dr1 in ds.Tables[0].Select("kod="+dr["kod"]))
							dr1["skut1"]=dr["oc"];
				}
				else
				{
					// With one past year its total goes into skut1, and an empty skut_do is added
					// so both branches produce the same columns.
					ArrayList roky=new ArrayList();
					roky.Add(roky_predkontrola[0]);
					ds=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, true, roky, investori, akt_rok, false);
					ds.Tables[0].Columns["oc"].ColumnName="skut1";
					ds.Tables[0].Columns.Add("skut_do", typeof(decimal));
				}
			}

            
            // From here ra_pole holds only akt_rok, so the budget data below covers the current
            // year alone.
            ra_pole = new ArrayList();
            ra_pole.Add(akt_rok);

            // ds is still null when no year in the range lies before akt_rok. The current-year
            // budget then becomes the base table, its kod values decide the rows, and the skut
            // columns stay empty.
            if (ds == null)
            {
                ds = VratDataRozpoctu(k_varianta, inv_sr, investori, ra_pole, 0);
                // The key may arrive as k_psr; renaming it to kod lets every "kod=" filter work on
                // this table.
                if (ds.Tables[0].Columns.Contains("k_psr"))
                    ds.Tables[0].Columns["k_psr"].ColumnName = "kod";

                ds.Tables[0].Columns.Add("skut_do", typeof(decimal));
                ds.Tables[0].Columns.Add("skut1", typeof(decimal));
            }
            else
            {
                // Otherwise the past-year table stays the base, and codes present only in the
                // current-year budget are not added.
                ds_pom = VratDataRozpoctu(k_varianta, inv_sr, investori, ra_pole, 0);
                if (ds_pom.Tables[0].Columns.Contains("k_psr"))
                    ds_pom.Tables[0].Columns["k_psr"].ColumnName = "kod";

                // Adding oc works only because the recalculated oc column was renamed to skut_do
                // or skut1 above; a second column named oc would make Add throw.
                ds.Tables[0].Columns.Add("oc", typeof(decimal));
                ds.Tables[0].Columns.Add("oc_skutecnost", typeof(decimal));

                foreach (DataRow dr in ds_pom.Tables[0].Rows)
                    foreach (DataRow dr1 in ds.Tables[0].Select("kod=" + dr["kod"]))
                    {
                        dr1["oc"] = dr["oc"];
                        dr1["oc_skutecnost"] = dr["oc_skutecnost"];
                    }
            }

            // All five plan columns always exist, so the result has a fixed shape; the ones with
            // no future year behind them stay DBNull.
            ds.Tables[0].Columns.Add("plan1", typeof(decimal));
            ds.Tables[0].Columns.Add("plan2", typeof(decimal));
            ds.Tables[0].Columns.Add("plan3", typeof(decimal));
            ds.Tables[0].Columns.Add("plan4", typeof(decimal));
            ds.Tables[0].Columns.Add("plan_po", typeof(decimal));

            //provedu pro prvni nasledujici rok_plan1 až rok_plan4
            for (int i = 0; i < 4 && i < roky_prepocet.Count; i++)
			{
				// Each of the first four future years gets its own call, and index i maps to
				// plan{i+1}. With akt_rok=2021, 2022 goes to plan1 and 2025 to plan4.
				ArrayList roky=new ArrayList();
				roky.Add(roky_prepocet[i]);
				ds_pom=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, false, roky, investori, akt_rok, true);

				foreach (DataRow dr in ds_pom.Tables[0].Rows)
					foreach(DataRow dr1 in ds.Tables[0].Select("kod="+dr["kod"]))
					{
						string pom = Convert.ToString(i + 1);
						string nazev_sm = "plan" + pom;
						dr1[nazev_sm] = dr["oc"];
					}
			}

			// Future years after the fourth are fetched in a single call, and its oc goes into
			// plan_po.
			if(roky_prepocet.Count > 4)
			{
                System.Collections.ArrayList roky = new System.Collections.ArrayList();
                for (int i = 4; i < roky_prepocet.Count; i++)
                {
                    roky.Add(roky_prepocet[i]);
                }
				ds_pom=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, false, roky, investori, akt_rok, true);
				foreach (DataRow dr in ds_pom.Tables[0].Rows)
					foreach(DataRow dr1 in ds.Tables[0].Select("kod="+dr["kod"]))
						dr1["plan_po"]=dr["oc"];
			}
            

			// This call comes before the loop over prvky_sr; each entry's trimmed text is matched
			// against cislo there.
			vytvor_Array_List(11);
			// Pairs every item kod of matrix inv_sr with its type's cislo, znacka and nazev;
			// inv_sr is inserted as an integer into the SQL text.
			DataSet ds_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT c_sr_pol.kod , c_sr_typy.cislo , c_sr_typy.znacka, c_sr_typy.nazev FROM c_sr_pol, c_sr_typy WHERE c_sr_pol.k_sr=" + inv_sr + " AND c_sr_pol.k_typ_sr=c_sr_typy.kod ");

			// cislo and nazev are added only when the merged data lacks them, so the writes below
			// have a target either way.
			if(!ds.Tables[0].Columns.Contains("cislo"))
				ds.Tables[0].Columns.Add("cislo",typeof(string),String.Empty);

			if(!ds.Tables[0].Columns.Contains("nazev"))
				ds.Tables[0].Columns.Add("nazev",typeof(string),String.Empty);

			// Clone copies only the schema, so the output starts empty and fills in prvky_sr
			// order. Rows whose cislo is not listed are left out, and "chyby" becomes the second
			// table.
			ds_pom=ds.Clone();
			ds_pom.Tables.Add("chyby");
			ds_pom.Tables["chyby"].Columns.Add("znacka", typeof(string));
			ds_pom.Tables["chyby"].Columns.Add("popis_chyby", typeof(string));

			foreach(object pol in prvky_sr)
			{
				// Only the first matching matrix item is used. A listed number with no matrix item
				// produces an error row, while an item with no data row for its kod adds nothing.
				DataRow[] dr=ds_sr.Tables[0].Select("cislo = '"+pol.ToString().Trim()+"'");
				if(dr.Length!=0)
				{
					DataRow[] dr1=ds.Tables[0].Select("kod="+dr[0]["kod"]);
					if(dr1.Length!=0)
					{
						// cislo and nazev are set on the ds row before ImportRow, so the imported
						// copy carries them.
						dr1[0]["cislo"]=dr[0]["cislo"];
						dr1[0]["nazev"]=dr[0]["nazev"];
						//add to datatable
						ds_pom.Tables[0].ImportRow(dr1[0]);

					}
				}
				else
				{
					// The error row stores the listed text as znacka next to a localized message.
					DataRow dr1=ds_pom.Tables["chyby"].NewRow();
					dr1["znacka"]=pol.ToString().Trim();
					dr1["popis_chyby"]= StringResource.LoadStringCLI("strChybiCisloStrMatrice");
					ds_pom.Tables["chyby"].Rows.Add(dr1);
				}

			}
			// The caller receives a copy holding the ordered rows and the error table.
			ds=ds_pom.Copy();

			return ds;			
		}
		/// <summary>
		/// Repeats VratRegistrAkci's year split and merge, then adds prevzato_min_let, celkem,
		/// rozdil and SUM, and returns four tables sorted by matrix number groups instead of
		/// prvky_sr order.
		/// </summary>
		public System.Data.DataSet VratBilanci(int k_varianta, int inv_sr, System.Collections.ArrayList investori, int akt_rok)
		{
			DataTable data=VratObdobi(k_varianta);
			ArrayList ro_pole=new ArrayList();
			ArrayList roky_predkontrola=new ArrayList();
			ArrayList roky_prepocet=new ArrayList();
			DataSet ds=null;
			DataSet ds_pom=new DataSet();

			int rok_od=Convert.ToInt32(data.Rows[0]["nazev"]);
			int rok_do=Convert.ToInt32(data.Rows[1]["nazev"]);

            for (int i = rok_od; i <= rok_do; i++)
            {
                if (i < akt_rok)
                {
                    roky_predkontrola.Add(i);
                }
                else if (i > akt_rok)
                {
                    roky_prepocet.Add(i);
                }
                ro_pole.Add(i);
            }
            //ty roky do, které jsou před akt_rok provedu jednoduchý přepočet -> jsou jim přiřazeny sloupce SKUT_
            if(roky_predkontrola.Count!=0)
			{
				if(roky_predkontrola.Count>1)
				{
                    System.Collections.ArrayList roky = new System.Collections.ArrayList();
                    for (int i = 0; i < roky_predkontrola.Count - 1; i++)
                    {
                        roky.Add(roky_predkontrola[i]);
                    }
                    ds = ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, true, roky, investori, akt_rok, false);
					roky=new ArrayList();
					roky.Add(roky_predkontrola[roky_predkontrola.Count - 1]);
					ds_pom=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, true, roky, investori, akt_rok, false);
					ds.Tables[0].Columns["oc"].ColumnName="skut_do";
					ds.Tables[0].Columns.Add("skut1", typeof(decimal));
					foreach (DataRow dr in ds_pom.Tables[0].Rows)
						foreach(DataRow dr1 in ds.Tables[0].Select("kod="+dr["kod"]))
							dr1["skut1"]=dr["oc"];
				}
				else
				{
					ArrayList roky=new ArrayList();
					roky.Add(roky_predkontrola[0]);
					ds=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, true, roky, investori, akt_rok, false);
					ds.Tables[0].Columns["oc"].ColumnName="skut1";
					ds.Tables[0].Columns.Add("skut_do", typeof(decimal));
				}
			}

            
            ro_pole = new ArrayList();
            ro_pole.Add(akt_rok);

            if (ds == null)
            {
                ds = VratDataRozpoctu(k_varianta, inv_sr, investori, ro_pole, 0);
                if (ds.Tables[0].Columns.Contains("k_psr"))
                    ds.Tables[0].Columns["k_psr"].ColumnName = "kod";

                ds.Tables[0].Columns.Add("skut_do", typeof(decimal));
                ds.Tables[0].Columns.Add("skut1", typeof(decimal));
            }
            else
            {
                ds_pom = VratDataRozpoctu(k_varianta, inv_sr, investori, ro_pole, 0);
                if (ds_pom.Tables[0].Columns.Contains("k_psr"))
                    ds_pom.Tables[0].Columns["k_psr"].ColumnName = "kod";

                ds.Tables[0].Columns.Add("oc", typeof(decimal));
                ds.Tables[0].Columns.Add("oc_skutecnost", typeof(decimal));

                foreach (DataRow dr in ds_pom.Tables[0].Rows)
                    foreach (DataRow dr1 in ds.Tables[0].Select("kod=" + dr["kod"]))
                    {
                        dr1["oc"] = dr["oc"];
                        dr1["oc_skutecnost"] = dr["oc_skutecnost"];
                    }
            }
			
            //zde zůstávají pouze roky do akt_roku
            //jde o pomocné sloupce k přepočtu roku (které za tento rok prevezmeme)
            ds_pom = ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, false, roky_predkontrola, investori, akt_rok, false);

            // This call covers every past year at once with both flags false; its oc is the
            // reference total that the past-year columns are subtracted from.
            if (ds_pom.Tables[0].Columns.Contains("k_psr"))
                ds_pom.Tables[0].Columns["k_psr"].ColumnName = "kod";

            // The derived columns are filled only for kods returned by that call; all other rows
            // keep DBNull there.
            ds.Tables[0].Columns.Add("prevzato_min_let", typeof(decimal));
            ds.Tables[0].Columns.Add("celkem", typeof(decimal));
            ds.Tables[0].Columns.Add("rozdil", typeof(decimal));
            ds.Tables[0].Columns.Add("SUM", typeof(decimal));

            foreach (DataRow dr in ds_pom.Tables[0].Rows)
                foreach (DataRow dr1 in ds.Tables[0].Select("kod=" + dr["kod"]))
                {
                    // patch na chybejici data v plneni, pokud jsou NULL
                    if (!(dr1["skut1"] is decimal))
                        dr1["skut1"] = 0;

                    // Empty cells are written back as 0 in both tables, because Convert.ToDecimal
                    // throws on DBNull; the zeros therefore appear in the output.
                    if (!(dr1["skut_do"] is decimal))
                        dr1["skut_do"] = 0;

                    if (!(dr1["oc"] is decimal))
                        dr1["oc"] = 0;

                    if (!(dr1["oc_skutecnost"] is decimal))
                        dr1["oc_skutecnost"] = 0;

                    if (!(dr["oc"] is decimal))
                        dr["oc"] = 0;

                    //roky než akt_rok-1 se do prevzato_min_let prevezmou celkem-(skut1+skut_do)                                  
                    dr1["prevzato_min_let"] = Convert.ToDecimal(dr["oc"]) - Convert.ToDecimal(dr1["skut_do"]) - Convert.ToDecimal(dr1["skut1"]);
                    // Example: reference oc 1000, skut_do 300 and skut1 200 give prevzato_min_let
                    // 500. Current oc 800 then gives celkem 300, oc_skutecnost 250 gives rozdil
                    // 50, and SUM = 300+200+300 = 800.
                    dr1["celkem"] = Convert.ToDecimal(dr1["oc"]) - Convert.ToDecimal(dr1["prevzato_min_let"]);
                    dr1["rozdil"] = Convert.ToDecimal(dr1["celkem"]) - Convert.ToDecimal(dr1["oc_skutecnost"]);
                    dr1["SUM"] = Convert.ToDecimal(dr1["skut_do"]) + Convert.ToDecimal(dr1["skut1"]) + Convert.ToDecimal(dr1["celkem"]);
                }
            

            ds.Tables[0].Columns.Add("plan1", typeof(decimal));
            ds.Tables[0].Columns.Add("plan2", typeof(decimal));
            ds.Tables[0].Columns.Add("plan3", typeof(decimal));
            ds.Tables[0].Columns.Add("plan4", typeof(decimal));
            ds.Tables[0].Columns.Add("plan_po", typeof(decimal));

            //provedu pro prvni nasledujici rok_plan1 až rok_plan4
            for (int i = 0; i < 4 && i < roky_prepocet.Count; i++)
			{
				ArrayList roky=new ArrayList();
				roky.Add(roky_prepocet[i]);
				// Every future-year value is also added to SUM. With plan1=100 and plan_po=50, the
				// example's SUM grows from 800 to 950.
				ds_pom=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, false, roky, investori, akt_rok, true);
				foreach (DataRow dr in ds_pom.Tables[0].Rows)
					foreach (DataRow dr1 in ds.Tables[0].Select("kod=" + dr["kod"]))
					{
						// A missing value becomes 0 before it is copied and summed.
						if(!(dr["oc"] is decimal))//patch na zapomnuty zaznam, pokud je NULL
							dr["oc"]=0;

						string pom = Convert.ToString(i+1);
						string nazev_sm = "plan" + pom;
						dr1[nazev_sm] = dr["oc"];
						dr1["SUM"] = Convert.ToDecimal(dr1["SUM"]) + Convert.ToDecimal(dr["oc"]); ;

					}
			}

			if(roky_prepocet.Count > 4)
			{
                System.Collections.ArrayList roky = new System.Collections.ArrayList();
                for (int i = 4; i < roky_prepocet.Count; i++)
                {
                    roky.Add(roky_prepocet[i]);
                }
				// The combined later years go to plan_po and are added to SUM like the single plan
				// years.
				ds_pom=ProvedPrepocetSRJenJedenSloupec(k_varianta, inv_sr, false, roky, investori, akt_rok, true);
				foreach (DataRow dr in ds_pom.Tables[0].Rows)
					foreach(DataRow dr1 in ds.Tables[0].Select("kod="+dr["kod"]))
					{
						if(!(dr["oc"] is decimal))//patch na zapomnuty zaznam, pokud je NULL
							dr["oc"]=0;

						dr1["plan_po"]=dr["oc"];
                        dr1["SUM"] = Convert.ToDecimal(dr1["SUM"]) + Convert.ToDecimal(dr["oc"]); ;
					}
			}

		
			// Same matrix query as in VratRegistrAkci, used here to label rows and assign them to
			// groups.
			DataSet ds_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT c_sr_pol.kod , c_sr_typy.cislo , c_sr_typy.znacka, c_sr_typy.nazev FROM c_sr_pol, c_sr_typy WHERE c_sr_pol.k_sr=" + inv_sr + " AND c_sr_pol.k_typ_sr=c_sr_typy.kod ");

			ds.Tables[0].Columns.Add("cislo",typeof(string));
			ds.Tables[0].Columns.Add("nazev",typeof(string));

			// All four tables share the ds schema and start empty. Each one is a separate Copy
			// because a DataTable can belong to only one DataSet.
			ds_pom=new DataSet();
			DataTable dt_pom=new DataTable();
			dt_pom=ds.Tables[0].Clone();
			ds_pom.Tables.Add(dt_pom.Copy());
			ds_pom.Tables[0].TableName= "Potreby";
			ds_pom.Tables.Add(dt_pom.Copy());
			ds_pom.Tables[1].TableName= "ZdrojeST";
			ds_pom.Tables.Add(dt_pom.Copy());
			ds_pom.Tables[2].TableName= "ZdrojeOst";
			ds_pom.Tables.Add(dt_pom.Copy());
			ds_pom.Tables[3].TableName= "PosledniRadek";

			// cislo_bez holds the first three characters after spaces are removed, but only for
			// trimmed cislo longer than three characters. "60 1s" becomes "601", while plain "600"
			// keeps cislo_bez empty and matches no group.
			ds_sr.Tables[0].Columns.Add("cislo_bez",typeof(string));
		
			foreach(DataRow dr in ds_sr.Tables[0].Rows)
			{
				string pom=dr["cislo"].ToString().Trim();
				if(pom.Length>3)
					dr["cislo_bez"]=pom.Replace(" ", "").Substring(0,3);
			}
			// Potreby collects the 600 and 601 items in ascending text order of cislo; rows are
			// imported in that order after cislo and nazev are copied onto them.
			foreach(DataRow dr in ds_sr.Tables[0].Select("cislo_bez = '600' or cislo_bez = '601'", "cislo asc"))
			{
				foreach(DataRow dr1 in ds.Tables[0].Select("kod = "+dr["kod"]))
				{
					dr1["cislo"]=dr["cislo"];
					dr1["nazev"]=dr["nazev"];
					ds_pom.Tables["Potreby"].ImportRow(dr1);
				}
			}

			// ZdrojeST collects the 602 items, sorted the same way.
			foreach(DataRow dr in ds_sr.Tables[0].Select("cislo_bez = '602'", "cislo asc"))
			{
				foreach(DataRow dr1 in ds.Tables[0].Select("kod = "+dr["kod"]))
				{
					dr1["cislo"]=dr["cislo"];
					dr1["nazev"]=dr["nazev"];
					ds_pom.Tables["ZdrojeST"].ImportRow(dr1);
				}
			}

			// ZdrojeOst collects the 603 items.
			foreach(DataRow dr in ds_sr.Tables[0].Select("cislo_bez = '603'", "cislo asc"))
			{
				foreach(DataRow dr1 in ds.Tables[0].Select("kod = "+dr["kod"]))
				{
					dr1["cislo"]=dr["cislo"];
					dr1["nazev"]=dr["nazev"];
					ds_pom.Tables["ZdrojeOst"].ImportRow(dr1);
				}
			}
			// Both spellings of 601s and of 603s are matched exactly, and only the first match of
			// each is used.
			DataRow[] dr_nef=ds_sr.Tables[0].Select("cislo = '601s' or cislo = '60 1s'");
			DataRow[] dr_ms=ds_sr.Tables[0].Select("cislo = '603s' or cislo = '60 3s'");
			// The summary row gets kod -1 and a localized nazev. Its numeric cells start as
			// DBNull, which KOnvertDecimal reads as 0.
			DataRow dr_posledni_radek=ds_pom.Tables["PosledniRadek"].NewRow();
			dr_posledni_radek["kod"]=-1;
			ds_pom.Tables["PosledniRadek"].Rows.Add(dr_posledni_radek);
			dr_posledni_radek["nazev"]= StringResource.LoadStringCLI("strNekryteFinancniPotreby");
			// The last row ends as the 601s values minus the 603s values, column by column. celkem
			// 500 and 200 give 300; without a 603s row it equals 601s, and with neither row its
			// numbers stay empty.
			if(dr_nef.Length!=0 && ds.Tables[0].Select("kod = "+dr_nef[0]["kod"]).Length!=0)
			{
				// A 601s item with no row in ds adds nothing to the last row.
				DataRow[] dr1=ds.Tables[0].Select("kod = "+dr_nef[0]["kod"]);

				dr_posledni_radek["skut_do"]= this.KOnvertDecimal(dr_posledni_radek["skut_do"]) + this.KOnvertDecimal(dr1[0]["skut_do"]);
				dr_posledni_radek["skut1"]=this.KOnvertDecimal(dr_posledni_radek["skut1"]) + this.KOnvertDecimal(dr1[0]["skut1"]);
				dr_posledni_radek["oc"]=this.KOnvertDecimal(dr_posledni_radek["oc"]) + this.KOnvertDecimal(dr1[0]["oc"]);
				dr_posledni_radek["oc_skutecnost"]=this.KOnvertDecimal(dr_posledni_radek["oc_skutecnost"]) + this.KOnvertDecimal(dr1[0]["oc_skutecnost"]); 
				dr_posledni_radek["plan1"]=this.KOnvertDecimal(dr_posledni_radek["plan1"]) + this.KOnvertDecimal(dr1[0]["plan1"]);
				dr_posledni_radek["plan2"]=this.KOnvertDecimal(dr_posledni_radek["plan2"]) + this.KOnvertDecimal(dr1[0]["plan2"]);
				dr_posledni_radek["plan3"]=this.KOnvertDecimal(dr_posledni_radek["plan3"]) + this.KOnvertDecimal(dr1[0]["plan3"]);
				dr_posledni_radek["plan4"]=this.KOnvertDecimal(dr_posledni_radek["plan4"]) + this.KOnvertDecimal(dr1[0]["plan4"]);
				dr_posledni_radek["plan_po"]=this.KOnvertDecimal(dr_posledni_radek["plan_po"]) + this.KOnvertDecimal(dr1[0]["plan_po"]);
				dr_posledni_radek["prevzato_min_let"]=this.KOnvertDecimal(dr_posledni_radek["prevzato_min_let"]) + this.KOnvertDecimal(dr1[0]["prevzato_min_let"]);
				dr_posledni_radek["celkem"]=this.KOnvertDecimal(dr_posledni_radek["celkem"]) + this.KOnvertDecimal(dr1[0]["celkem"]);
				dr_posledni_radek["rozdil"]=this.KOnvertDecimal(dr_posledni_radek["rozdil"]) + this.KOnvertDecimal(dr1[0]["rozdil"]);
				dr_posledni_radek["SUM"]=this.KOnvertDecimal(dr_posledni_radek["SUM"]) + this.KOnvertDecimal(dr1[0]["SUM"]);
			}
			// Subtracts the 603s row when it exists and has a data row.
			if(dr_ms.Length!=0 && ds.Tables[0].Select("kod = "+dr_ms[0]["kod"]).Length!=0)
			{
				DataRow[] dr1=ds.Tables[0].Select("kod = "+dr_ms[0]["kod"]);

				dr_posledni_radek["skut_do"]= this.KOnvertDecimal(dr_posledni_radek["skut_do"]) - this.KOnvertDecimal(dr1[0]["skut_do"]);
				dr_posledni_radek["skut1"]=this.KOnvertDecimal(dr_posledni_radek["skut1"]) - this.KOnvertDecimal(dr1[0]["skut1"]);
				dr_posledni_radek["oc"]=this.KOnvertDecimal(dr_posledni_radek["oc"]) - this.KOnvertDecimal(dr1[0]["oc"]);
				dr_posledni_radek["oc_skutecnost"]=this.KOnvertDecimal(dr_posledni_radek["oc_skutecnost"]) - this.KOnvertDecimal(dr1[0]["oc_skutecnost"]); 
				dr_posledni_radek["plan1"]=this.KOnvertDecimal(dr_posledni_radek["plan1"]) - this.KOnvertDecimal(dr1[0]["plan1"]);
				dr_posledni_radek["plan2"]=this.KOnvertDecimal(dr_posledni_radek["plan2"]) - this.KOnvertDecimal(dr1[0]["plan2"]);
				dr_posledni_radek["plan3"]=this.KOnvertDecimal(dr_posledni_radek["plan3"]) - this.KOnvertDecimal(dr1[0]["plan3"]);
				dr_posledni_radek["plan4"]=this.KOnvertDecimal(dr_posledni_radek["plan4"]) - this.KOnvertDecimal(dr1[0]["plan4"]);
				dr_posledni_radek["plan_po"]=this.KOnvertDecimal(dr_posledni_radek["plan_po"]) - this.KOnvertDecimal(dr1[0]["plan_po"]);
				dr_posledni_radek["prevzato_min_let"]=this.KOnvertDecimal(dr_posledni_radek["prevzato_min_let"]) - this.KOnvertDecimal(dr1[0]["prevzato_min_let"]);
				dr_posledni_radek["celkem"]=this.KOnvertDecimal(dr_posledni_radek["celkem"]) - this.KOnvertDecimal(dr1[0]["celkem"]);
				dr_posledni_radek["rozdil"]=this.KOnvertDecimal(dr_posledni_radek["rozdil"]) - this.KOnvertDecimal(dr1[0]["rozdil"]);
				dr_posledni_radek["SUM"]=this.KOnvertDecimal(dr_posledni_radek["SUM"]) - this.KOnvertDecimal(dr1[0]["SUM"]);
			}

			// Only the four grouped tables are returned, so rows outside the 600–603 groups do not
			// appear.
			ds=ds_pom.Copy();
			return ds;
		}

		/// <summary>
		/// Returns the value only when it is a boxed decimal; DBNull, null, or a boxed int or
		/// double all yield zero rather than their value.
		/// </summary>
		private decimal KOnvertDecimal(object cislo)
		{
			if(cislo is decimal)
				return Convert.ToDecimal(cislo);
			return decimal.Zero;
		}


	}
}
