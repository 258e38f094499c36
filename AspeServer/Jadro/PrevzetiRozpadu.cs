/*
 * Rebuilds the breakdown table of one budget item from aggregation rows, then fills in the
 * computed quantities, prices and weights. VlozPKVVRamciAgregace first marks the existing
 * breakdown rows deleted. _PridejPKVVRamciAgregace then adds one row per source row and recurses
 * into the aggregation template of rows that point to a data-base item but carry no PKV type.
 * Child rows are linked to their parent's new negative kod through k_predch. For archive sources,
 * the shared SdileneObjekty.IsArchiv flag is raised around archive reads and dropped for current
 * lookups, and archived codes are remapped to current ones by znacka. Finally
 * _DopocitejHodnotyMnozstvi walks the tree top-down from the roots.
 */
using System;
using AspeServer.Interface;
using System.Data;
using System.Text;

using AspeSdilene;
using System.Collections;
using AspeShared;




namespace AspeServer.Jadro
{
	/// <summary>
	/// Zajistuje prevzeti rozpadu
	/// Tato konkretni trida ma jeden udajovy element -- kolekci typu v_tatulka, ktera v pripade prevzeti predstavuje dt_Rozpad
	/// </summary>
	[ModifyAttribute("JD", "13.10.2004", TypUpravy.Zmena )]	
	public class PrevzetiRozpadu   
	{
		/// <summary>
		/// Budget item that supplies the default values for new breakdown rows and receives the
		/// finished table; it is also cast to IRstrom to find the variant when archived PKV types
		/// are remapped.
		/// </summary>
		private IPolozkaRozpoctu pr;
		/// <summary>
		/// Breakdown table edited in place; its rows form a tree through kod and k_predch, and root
		/// rows have k_predch null or 0.
		/// </summary>
		private DataTable dt_Rozpad; //sem se budou vkl. dilci polozky
		/// <summary>
		/// Quantity of the item as a whole; each row's nonDB_mnozstvi_celkem is its mnozstvi
		/// multiplied by this value.
		/// </summary>
		private decimal mn_vv;
		/// <summary>
		/// Passed to VratKalkAgregace when aggregation templates are loaded; VlozPKVVRamciAgregace
		/// sets it before any rows are added.
		/// </summary>
		private object obj_kodCU = null;
		System.Text.StringBuilder sb;

        Common_enum.Prebirani_S_Kalkulacemi psk;
		/// <summary>
		/// Optional map from a source k_typ_pkv to the type written into the breakdown; a key
		/// mapped to null stores DBNull, and a null map skips the pairing.
		/// </summary>
		Hashtable sl_parovani_pkv;
		/// <summary>
		/// Created in PridejPKVVRamciAgregace and reused by every level of the recursion.
		/// </summary>
		private ImodulDatoveZakladny modulDZ;

        #region konstruktory
        public PrevzetiRozpadu(IPolozkaRozpoctu _pr, DataTable _dtRozpad, decimal _mn_vv, Common_enum.Prebirani_S_Kalkulacemi _psk, Hashtable _sl_parovani_pkv, StringBuilder _sb)
		{
			pr = _pr;
			dt_Rozpad = _dtRozpad;
			mn_vv = _mn_vv;
			sb = _sb;
            psk = _psk;
            sl_parovani_pkv = _sl_parovani_pkv;
		}


        /// <summary>
        /// Leaves sb, psk and sl_parovani_pkv null, so no PKV type pairing is applied by this
        /// instance.
        /// </summary>
        public PrevzetiRozpadu(IPolozkaRozpoctu _pr, DataTable _dtRozpad, decimal _mn_vv)
        {
            pr = _pr;
            dt_Rozpad = _dtRozpad;
            mn_vv = _mn_vv;
        }

        #endregion


		#region veřejné metody

		/// <summary>
		/// Metoda prida polozky agregace do tabulky rozpadu
		/// </summary>
		public void VlozPKVVRamciAgregace(DataTable dt_z_dz, object _obj_kodCU, bool isArchiv)
		{

            #region Nejdříve smaž stávající záznamy dilčích položek značky

            // Walks backwards so that indexes stay valid when Delete removes a newly added row
            // outright. Rows already marked Deleted are skipped, because deleting them again would
            // throw.
            for (int i = dt_Rozpad.Rows.Count - 1; i >= 0; i--)
			{
                DataRow dr = dt_Rozpad.Rows[i];
				if (dr.RowState != DataRowState.Deleted)
				{
					dr.Delete();
				}
			}
            #endregion

            // Must be set before rows are added, since template loading reads it.
            obj_kodCU = _obj_kodCU;

			// Rows are added first and quantities are computed afterwards, because the quantity
			// pass finds children through their parent's kod.
			PridejPKVVRamciAgregace(dt_z_dz, false, 1, isArchiv);
			DopocitejHodnotyMnozstvi();
		}

		#endregion

		#region privátní metody

		/// <summary>
		/// Returns one below the smallest kod in the table, or -1 when no code is negative.
		/// Example: codes 5, -1 and -3 give -4; codes 5 and 7 give -1. An empty table yields DBNull
		/// from min, which also gives -1.
		/// </summary>
		private int NewNegativeCode(DataTable dt)
		{
			int minCode = -1;
			object oMin = dt.Compute("min(kod)", "");
			if (oMin != DBNull.Value && (int)oMin < 0)
			{
				minCode = (int)oMin - 1;
			}

			return minCode;
		}

		/// <summary>
		/// Adds one breakdown row per row of dt_z_dz, with k_predch set to obj_k_predch and
		/// Tree-Level set to uroven. A row with no k_typ_pkv but with both k_pol_dz and k_dz is
		/// expanded: its aggregation template is loaded and added one level deeper, with this row's
		/// new kod as the parent.
		/// </summary>
		private void _PridejPKVVRamciAgregace(DataTable dt_z_dz, bool JenVetev, int uroven, object obj_k_predch, bool isArchiv)
		{
			DataRow dr_base;

            // dt_z_dz tabulka d_skladba, radek uroven

			foreach (DataRow r_zdz in dt_z_dz.Rows)  
			{
				// The row starts from the budget item's default values, which the copied source
				// values below then overwrite.
				dr_base = dt_Rozpad.Rows.Add((object[])pr.VratDefaultNoveUdajePolozkyRozpadu());

				{
					#region Nastavení dalších atributv

					// Each added row gets a fresh negative code, and its children reference that
					// code through k_predch.
					dr_base["kod"] = NewNegativeCode(dt_Rozpad);
					dr_base["znacka"] = r_zdz["znacka"];
                    dr_base["nazev"] = r_zdz["nazev"];
                    dr_base["k_predch"] = obj_k_predch;
                    dr_base["typ_vykon"] = r_zdz["typ_vykon"];
                    dr_base["faktor"] = r_zdz["faktor"];
                    // Missing unit weights become 0 rather than DBNull, so the weight totals
                    // depend only on whether the quantity is present.
                    dr_base["jhm1"] = (r_zdz["jhm1"] == DBNull.Value ? 0.0m : (decimal)r_zdz["jhm1"]);
                    dr_base["jhm2"] = (r_zdz["jhm2"] == DBNull.Value ? 0.0m : (decimal)r_zdz["jhm2"]);
                    dr_base["k_typ_pkv"] = r_zdz["k_typ_pkv"];
                    // A source type found in the pairing map replaces the copied type; types
                    // absent from the map keep their copied value.
                    if(sl_parovani_pkv != null)
                    {
                        if (sl_parovani_pkv.ContainsKey(r_zdz["k_typ_pkv"]))
                        {
                            object kodTypuPKV = sl_parovani_pkv[r_zdz["k_typ_pkv"]];
                            dr_base["k_typ_pkv"] = kodTypuPKV == null ? System.DBNull.Value : kodTypuPKV;
                        }
                    }
                    
                    dr_base["norma"] = r_zdz["norma"];
					dr_base["vymera"] = r_zdz["vymera"];
					dr_base["jc"] = r_zdz["jc"];
					// jc_puv keeps the source price alongside jc.
					dr_base["jc_puv"] = r_zdz["jc"];
                    // The supplier is copied only when typ_dodavatele is the byte 2 and
                    // k_dodavatel holds an int. Its display text is built in SQL as '[' + trimmed
                    // znacka + '] ' + nazev from c_partneri.
                    if (object.Equals(r_zdz["typ_dodavatele"], (byte)2) && r_zdz["k_dodavatel"] is int)
                    {
                        dr_base["k_dodavatel"] = r_zdz["k_dodavatel"];

                        string Filter = "kod = " + r_zdz["k_dodavatel"].ToString();
                        dr_base["k_dodavatel-c_utvary-znacka"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("'['+RTRIM(ISNULL(znacka,''))+'] '+ ISNULL(nazev,'')", "c_partneri", Filter);
                    }
                    dr_base["k_mj"] = r_zdz["k_mj"];
                    dr_base["k_pol_dz"] = r_zdz["k_pol_dz"];

                    // DZ gets the trimmed znacka of the root d_str_dz record with this k_dz; for
                    // archive sources the flag is raised only for this read.
                    if (r_zdz["k_dz"] != DBNull.Value)
                    {
                        if (isArchiv) SdileneObjekty.IsArchiv = true;
                        dr_base["DZ"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "d_str_dz", "k_predch is null and kod = " + r_zdz["k_dz"].ToString()).ToString().TrimEnd(' ');
                        if (isArchiv) SdileneObjekty.IsArchiv = false;
                    }

                    dr_base["Tree-Level"] = uroven;



                    //a rekurzivni vnoreni...
                    if (r_zdz["k_typ_pkv"] == DBNull.Value && r_zdz["k_pol_dz"] != DBNull.Value && r_zdz["k_dz"] != DBNull.Value)
                    {

                        // Reached only for rows with no PKV type but with k_pol_dz and k_dz; rows
                        // that already carry a PKV type stay leaves. For archive sources the flag
                        // stays raised through the template load below.
                        if (isArchiv) SdileneObjekty.IsArchiv = true;

                        if (modulDZ == null)
                        {
                            modulDZ = new modulDatoveZakladny();
                        }

                        // a získám všechny definice pkv agregace položky dz
                        DataSet dsSablonaKalkAgregace = modulDZ.VratKalkAgregace((int)r_zdz["k_pol_dz"], (int)r_zdz["k_dz"], obj_kodCU);


                        // For archive sources the flag is dropped again, and each template row's
                        // PKV type, unit and supplier is translated into current codes before the
                        // recursion uses them.
                        if (isArchiv)
                        {
                        SdileneObjekty.IsArchiv = false;
                        //* začátek úvodních úprav získaných dat *
                        foreach (DataRow dtR in dsSablonaKalkAgregace.Tables["d_agregace_kalk"].Rows)
                        {

                            if (dtR["k_typ_pkv"] != DBNull.Value)
                            {

                                #region Mapování kódu typu PKV
                                SdileneObjekty.IsArchiv = true;
                                // Reads the archived type's znacka, typ_ciselniku and typ_pkv; if
                                // the archived row is missing, the code is left unchanged.
                                DataSet dsTypPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select znacka,typ_ciselniku,typ_pkv from c_kv_typy where kod = {0}", (int)dtR["k_typ_pkv"]));
                                SdileneObjekty.IsArchiv = false;
                                if (dsTypPKV != null && dsTypPKV.Tables.Count > 0 && dsTypPKV.Tables[0].Rows.Count > 0)
                                {
                                    string kodtPKV = dsTypPKV.Tables[0].Rows[0]["znacka"].ToString().Trim();

                                    // Finds the current type with the same trimmed znacka; quotes
                                    // are doubled so the value stays a single SQL literal.
                                    object o_kodtPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_kv_typy where znacka = '{0}'", kodtPKV.Replace("'", "''")));

                                    // No current type matches, so a substitute is chosen.
                                    if (o_kodtPKV == null || o_kodtPKV == System.DBNull.Value || (o_kodtPKV is int) == false)
                                    {
                                        #region Hledání podobného typu PKV

                                        if (dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"] != DBNull.Value && dsTypPKV.Tables[0].Rows[0]["typ_pkv"] != DBNull.Value)
                                        {
                                            string q;
                                            // The variant comes from the stored item row when
                                            // KodVety is positive; otherwise it comes from a
                                            // database function applied to the predecessor node.
                                            if(((IRstrom)pr).KodVety > 0)
                                            {
                                                q = String.Format("select k_varianta from r_polozky where kod = {0}", ((IRstrom)pr).KodVety);
                                            }
                                            else
                                            {
                                                q = String.Format("select dbo.uf_VratVariantuStrom({0})", ((IRstrom)pr).KodPredchudceRStrom);
                                            }

                                            object o_kod_var = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(q);

                                            // Picks the smallest k_typ_pkv among the variant's kv
                                            // definitions with typ_vypoctu 0 whose type has the
                                            // same typ_ciselniku and typ_pkv as the archived one.
                                            object oSimilarPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format(@"select min(pkv.k_typ_pkv) k_typ_pkv
																													from c_kv_pkv pkv
																													inner join c_kv_typy t on t.kod = pkv.k_typ_pkv
																													where pkv.k_kv in (select k_kv from r_zakazky_var where kod = {0})
																													and pkv.typ_vypoctu = 0 and t.typ_ciselniku = {1} and t.typ_pkv = {2}
																													group by t.typ_ciselniku, t.typ_pkv", o_kod_var, (byte)dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"], (byte)dsTypPKV.Tables[0].Rows[0]["typ_pkv"]));

                                            // With no similar type, the first type with typ_pkv 7
                                            // is used; if none exists, the archived code is kept.
                                            if (oSimilarPKV == null || oSimilarPKV == System.DBNull.Value)
                                            {
                                                DataSet dSpkvDefaultTyp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
                                                if (dSpkvDefaultTyp != null && dSpkvDefaultTyp.Tables.Count > 0 && dSpkvDefaultTyp.Tables[0].Rows.Count > 0)
                                                {
                                                    dtR["k_typ_pkv"] = (int)dSpkvDefaultTyp.Tables[0].Rows[0]["kod"];
                                                }
                                            }
                                            else
                                            {
                                                dtR["k_typ_pkv"] = (int)oSimilarPKV;
                                            }
                                        }
                                        else
                                        {
                                            //defaultní pkv "žádný"			
                                            DataSet dSpkvDefaultTyp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
                                            // Reached when the archived type lacks typ_ciselniku
                                            // or typ_pkv; the first type with typ_pkv 7 replaces
                                            // the code when one exists.
                                            if (dSpkvDefaultTyp != null && dSpkvDefaultTyp.Tables.Count > 0 && dSpkvDefaultTyp.Tables[0].Rows.Count > 0)
                                            {
                                                dtR["k_typ_pkv"] = (int)dSpkvDefaultTyp.Tables[0].Rows[0]["kod"];
                                            }
                                        }

                                        #endregion
                                    }
                                    else
                                    {
                                        dtR["k_typ_pkv"] = o_kodtPKV;
                                    }
                                }
                                #endregion
                            }

                            //kontrola a mapování kódu MJ
                            if (dtR["k_mj"] != DBNull.Value)
                            {
                                SdileneObjekty.IsArchiv = true;
                                // The unit is remapped by znacka in the same way, but an unmatched
                                // unit is cleared to DBNull instead of falling back.
                                object objMJ = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_mj", "kod = " + (int)dtR["k_mj"]);
                                SdileneObjekty.IsArchiv = false;
                                object o_kod_mj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_mj where znacka = '{0}'", Convert.ToString(objMJ).Replace("'", "''")));
                                if (o_kod_mj == null || o_kod_mj == System.DBNull.Value || (o_kod_mj is int) == false)
                                {
                                    dtR["k_mj"] = DBNull.Value;		// toto je nutné jelikož PKV je definováno pro nejšpecifičtější položku dz (GREC, URSUS) a v archivu je (JKSO/POPIS/MJ)
                                    //jenže aplikace by spadla kvůli odkazu na dodavatele 
                                }
                                else
                                {
                                    dtR["k_mj"] = o_kod_mj;
                                }

                            }

                            // kontrola a mapování dodavatelů
                            if (dtR["k_dodavatel"] != DBNull.Value)
                            {
                                SdileneObjekty.IsArchiv = true;

                                // The supplier is remapped by znacka. If the archived supplier row
                                // is missing, the code is left as it is; if no current supplier
                                // matches, the code is cleared.
                                DataSet dDodavatele = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select znacka from c_partneri where kod = {0}", (int)dtR["k_dodavatel"]));
                                SdileneObjekty.IsArchiv = false;
                                if (dDodavatele != null && dDodavatele.Tables.Count > 0 && dDodavatele.Tables[0].Rows.Count > 0)
                                {
                                    string znackaDodavatele = dDodavatele.Tables[0].Rows[0]["znacka"].ToString().Trim();

                                    object o_kodDodavatele = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_partneri where znacka = '{0}'", znackaDodavatele.Replace("'", "''")));
                                    if (o_kodDodavatele == null || o_kodDodavatele == System.DBNull.Value || (o_kodDodavatele is int) == false)
                                    {
                                        dtR["k_dodavatel"] = DBNull.Value;		// toto je nutné
                                    }
                                    else
                                    {
                                        dtR["k_dodavatel"] = o_kodDodavatele;
                                    }
                                }
                            }
                        }
                        //* konec úvodních úprav získaných dat *
                        }
                        // Recursion runs only when the template set contains d_agregace_kalk, and
                        // the parent is the int code just given to this row.
                        if (dsSablonaKalkAgregace.Tables["d_agregace_kalk"] != null)
                        {
                            _PridejPKVVRamciAgregace(dsSablonaKalkAgregace.Tables["d_agregace_kalk"], true, uroven + 1, (int)dr_base["kod"], isArchiv);	//rekurzivní volání
                        }
                    }
                    #endregion
					
                        
                }
			
			}
		}

        /// <summary>
        /// Builds the text 'znacka - nazev' for a PKV type code; SQL turns a null znacka or nazev
        /// into an empty string.
        /// </summary>
        private string ZnackaPKVDleKPKV(object kod)
        {
            string Filter = "kod = " + kod.ToString();
            return (string)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("RTRIM(ISNULL(znacka,''))+' - '+ ISNULL(nazev,'')", "c_kv_typy", Filter);
        }

        /// <summary>
        /// Rekurzivní volání serveru, které postupně dodává položky agregace dle URSU. na serveru se (v závislosti na stavu) tyto položky slučují.
        /// </summary>
        private void PridejPKVVRamciAgregace(DataTable dt_z_dz, bool JenVetev, int uroven, bool isArchiv)
        {
			// A fresh data-base module for each top-level pass; the recursive worker creates one
			// only when it is missing.
			modulDZ = new modulDatoveZakladny();
			// Top-level rows get DBNull as their parent.
			_PridejPKVVRamciAgregace(dt_z_dz, JenVetev, uroven, DBNull.Value, isArchiv);
            // Hands the filled table to the budget item once every level has been added.
            pr.PridejPomocnaDataTabulkyRozpad(dt_Rozpad, true);

        }

		/// <summary>
		/// Recomputes each child of parRow and then descends into it; a null parRow selects the
		/// roots (k_predch null or 0) with a parent quantity of 1. Children use the parent's
		/// freshly computed mnozstvi. Example: a root with a per-unit amount of 2 gets mnozstvi 2,
		/// and its child with a per-unit amount of 3 gets 6. A parent without mnozstvi counts as 1
		/// through FO2D.
		/// </summary>
		private void _DopocitejHodnotyMnozstvi(DataRowView parRow, int level, decimal mn_vv)
		{
			decimal actual_mnozstvi;
            DataView dv = new DataView(dt_Rozpad);
			int kod = 0;
			if (parRow == null)
			{
				actual_mnozstvi = 1;
			}
			else
			{
				kod = (parRow["kod"] != DBNull.Value ? (int)parRow["kod"] : 0);
				actual_mnozstvi = FO2D(parRow["mnozstvi"]);
			}
			dv.RowFilter = kod == 0 ? "IsNull(k_predch, 0) = 0" : "[k_predch] = " + kod;
			foreach (DataRowView drv in dv)
			{
				_PrepocetMnozstviZ_VV(drv.Row, actual_mnozstvi);
				// The last argument does not reach the totals; _PrepocetMnozstviZ_VV multiplies by
				// the mn_vv field.
				_DopocitejHodnotyMnozstvi(drv, level + 1, 0);
			}
            dv.Dispose();
			dv = null;
		}

		/// <summary>
		/// Projde se rekurzivně celý rozpad a dopočítají se odpovídající hodnoty datového pole nonDB_mnozstvi_celkem
		/// </summary>
		public void DopocitejHodnotyMnozstvi()
		{
			this._DopocitejHodnotyMnozstvi(null, 0, mn_vv);
		}

		/// <summary>
		/// Metoda dopocítá množství v jednom datovém řádku s ohledem na množství v datovém řádku nadřazené agregace
		/// a hodnotu definice rozpadu. Metoda dále zajišťuje výpočet hm1; hm2; cen a to vždy nad množstvím celkem.
		/// </summary>
		private void _PrepocetMnozstviZ_VV(DataRow dr, decimal mn_agr)
		{
			// Per-unit amounts and quantities are rounded to six decimals; deleted rows are left
			// untouched.
			byte round_digit = 6;
			if (dr.RowState == DataRowState.Deleted)
			{
				return;
			}
			TYP_VYKON typ_vykon;

			try
			{
				// A missing typ_vykon counts as Vykon.
				if (dr["typ_vykon"] != DBNull.Value)
				{
					typ_vykon = (TYP_VYKON)((byte)dr["typ_vykon"]);
				}
				else
				{
					typ_vykon = TYP_VYKON.Vykon;
				}
				if (dr["norma"] != DBNull.Value)
				{
					// For Vykon the amount per aggregation unit is faktor / norma, and a norma of
					// 0 gives 0 instead of a division. Example: faktor 2 and norma 4 give 0.5;
					// with a parent quantity of 10, mnozstvi is 5, and with mn_vv 3 the total is
					// 15.
					if (typ_vykon == TYP_VYKON.Vykon)
					{
                        if (object.Equals(dr["norma"], 0.0m))
						{
							dr["nonDB_mn_na_j_agr"] = 0.0m;
						}
						else
						{
							dr["nonDB_mn_na_j_agr"] = Roundy.Round(FO2D(dr["faktor"]) / (decimal)dr["norma"], round_digit);
						}
					}
					else if ((int)typ_vykon == (int)TYP_VYKON.Norma)
					{
						// For Norma the amount per unit is norma × faktor, for example 4 × 2 = 8.
						// A missing faktor counts as 1 in both cases.
						dr["nonDB_mn_na_j_agr"] = Roundy.Round((decimal)dr["norma"] * FO2D(dr["faktor"]), round_digit);
					}
					dr["mnozstvi"] = Roundy.Round((mn_agr * FO2D(dr["nonDB_mn_na_j_agr"])), round_digit);
					dr["nonDB_mnozstvi_celkem"] = Roundy.Round((mn_vv * FO2D(dr["mnozstvi"])), round_digit);
				}
				else
				{	//neni NORMA zadna
					// Without a norma all three values are cleared, yet the total is then set to
					// mn_vv, because FO2D reads the cleared mnozstvi as 1.
					dr["nonDB_mn_na_j_agr"] = dr["nonDB_mnozstvi_celkem"] = dr["mnozstvi"] = DBNull.Value;
					dr["nonDB_mnozstvi_celkem"] = Roundy.Round((mn_vv * FO2D(dr["mnozstvi"])), round_digit);
				}
			}
			catch
			{
				// Any failure, such as a stored value of another type than the cast expects,
				// clears the three values; the price and weight steps below then yield DBNull.
				dr["nonDB_mn_na_j_agr"] = dr["nonDB_mnozstvi_celkem"] = dr["mnozstvi"] = DBNull.Value;
			}

			// Prices and weights are derived after the quantities, because they read the values
			// just written.
			PrepocetMnozstvi_x_JC(dr);
			PrepocetMnozstvi_x_Jhm(dr);
		}

		/// <summary>
		/// nonDB_cena_na_j_agr is jc times the per-unit amount, and nonDB_Cena_Celkem is jc times
		/// the total, both through Roundy.RoundNorm; each becomes DBNull when one of its inputs is
		/// missing.
		/// </summary>
		private void PrepocetMnozstvi_x_JC(DataRow dr)
		{
			if (dr.RowState == DataRowState.Deleted || dr == null)
			{
				return;
			}

			if (dr["jc"] != DBNull.Value && dr["nonDB_mn_na_j_agr"] != DBNull.Value)
			{
				dr["nonDB_cena_na_j_agr"] = Roundy.RoundNorm((decimal)dr["jc"] * (decimal)dr["nonDB_mn_na_j_agr"]);
			}
			else
			{
				dr["nonDB_cena_na_j_agr"] = DBNull.Value;
			}

			if (dr["jc"] != DBNull.Value && dr["nonDB_mnozstvi_celkem"] != DBNull.Value)
			{
				dr["nonDB_Cena_Celkem"] = Roundy.RoundNorm((decimal)dr["jc"] * (decimal)dr["nonDB_mnozstvi_celkem"]);
			}
			else
			{
				dr["nonDB_Cena_Celkem"] = DBNull.Value;
			}

		}

		/// <summary>
		/// Weights are the unit weight times the total quantity, without rounding; a missing input
		/// gives DBNull.
		/// </summary>
		private void PrepocetMnozstvi_x_Jhm(DataRow dr)
		{
			if (dr.RowState == DataRowState.Deleted || dr == null)
			{
				return;
			}
			if (dr["jhm1"] != DBNull.Value && dr["nonDB_mnozstvi_celkem"] != DBNull.Value)
			{
				dr["nonDB_hm1"] = (decimal)dr["jhm1"] * (decimal)dr["nonDB_mnozstvi_celkem"];
			}
			else
			{
				dr["nonDB_hm1"] = DBNull.Value;
			}

			if (dr["jhm2"] != DBNull.Value && dr["nonDB_mnozstvi_celkem"] != DBNull.Value)
			{
				dr["nonDB_hm2"] = (decimal)dr["jhm2"] * (decimal)dr["nonDB_mnozstvi_celkem"];
			}
			else
			{
				dr["nonDB_hm2"] = DBNull.Value;
			}
		}


		#endregion

		/// <summary>
		/// Reads a nullable decimal with DBNull as 1, so a missing faktor, per-unit amount or
		/// parent quantity leaves a product unchanged. A value that is not a decimal makes the cast
		/// throw.
		/// </summary>
		private decimal FO2D(object obj1)
		{
			if (obj1 == System.DBNull.Value)
				return 1.0m; //15.01.2008 - faktor nesmí být nulový - na odbornost (OP) to nemá vliv. (kvůli nedostatečnosti dat se uděluje faktor 1)
			else
				return (decimal)obj1;
		}

		/// <summary>
		/// Same conversion, but DBNull becomes 0.
		/// </summary>
		public decimal O2D(object obj1)
		{
			if (obj1 == System.DBNull.Value)
				return 0.0m;
			else
				return (decimal)obj1;
		}


		/// <summary>
		/// The values match the byte stored in typ_vykon.
		/// </summary>
		private enum TYP_VYKON
		{
			Norma = 0,
			Vykon = 1
		}

	}
}
