/*
 * Pairs imported data against the local c_mj and c_partneri code lists, and fills items of a data
 * base from items in r_polozky. Pairing runs in three steps. VratDataProParovaniStavData or its
 * offline variant passes the packed input to USP_STAVDATA_GET_UNPAIR_DIALS and adds the editable
 * columns "nove" and "vytvorit". VratOrigDataProParovani supplies the local records to pair
 * against. ParovaniDokonci reads those two columns back to create new records or link existing
 * ones through k_stavdata. Small SQL helpers read and set the data base stored in
 * g_param.k_dz_stavdata.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;

using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	public partial class modulDatoveZakladny : Modul, AspeServer.Interface.ImodulDatoveZakladny
	{
		#region Stavdata

		public DataSet VratDataProParovaniStavData(System.IO.MemoryStream stream)
		{
			// The caller gets the procedure's result sets, with two extra columns in every table
			// for the pairing decision.
			DataSet ds = null;
			try
			{	

				MemoryStream msVystup = new MemoryStream();
				// The input is packed. It is unpacked into a second stream, which is rewound so
				// the reader starts at its beginning.
				odzipuj(stream, msVystup);
				msVystup.Seek(0, SeekOrigin.Begin);

				System.Data.SqlClient.SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("USP_STAVDATA_GET_UNPAIR_DIALS");
				StreamReader sr = new StreamReader(msVystup);
				// The whole unpacked content is passed as one text value in the procedure's first
				// parameter.
				param[0].Value = sr.ReadToEnd();
				// The procedure gets a long timeout of 3600. The parameterless call afterwards
				// returns the timeout to its default for later commands.
				modulAspeServer.modulAspeSpravce.TimeOutNastav(3600);
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("USP_STAVDATA_GET_UNPAIR_DIALS", param);
				modulAspeServer.modulAspeSpravce.TimeOutNastav();

				if (ds != null)
				{
					foreach (DataTable dt in ds.Tables)
					{
						// "nove" holds the kod of an existing local record to link, and "vytvorit"
						// asks for a new record. ParovaniDokonci filters rows by these two
						// columns.
						dt.Columns.Add("nove", typeof(Int32));
						dt.Columns.Add("vytvorit", typeof(Boolean));
					}

				}

				ds.AcceptChanges();

			}
			catch (Exception ex)
			{
				throw ex; 
			}

            return ds;
		}

		/// <summary>
		/// Reads a password-protected zip directly and runs the pairing procedure on its content,
		/// with a longer timeout of 10800. Only the first non-blank entry name is processed. Its
		/// result is returned at once, or an error DataSet from VratChybu is returned if that entry
		/// is missing.
		/// </summary>
		public DataSet VratDataProParovaniStavDataOffline(System.IO.MemoryStream stream)
		{
			DataSet ds = null;
			ZipFile zf = null;

			try
			{				
				zf = new ZipFile(stream);
				zf.Password = "ZIP_PASSWORD_PLACEHOLDER";

				string[] zipJmena = VartJmenaSouboruAktStavdata(zf);

				// No entry names means nothing to pair, so the result built by VratChybu is
				// returned instead of data.
				if (zipJmena == null || zipJmena.Length == 0)
				{
					ds = VratChybu(ds);
					return ds;
				}

				foreach (string sZip in zipJmena)
				{
					// Blank names are skipped, so the first name with text decides the result.
					if (sZip.Trim() == string.Empty) continue;
					
					ZipEntry objektZipu = zf.GetEntry(sZip.Trim());

					if (objektZipu != null)
					{
						System.Data.SqlClient.SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("USP_STAVDATA_GET_UNPAIR_DIALS");

						param[0].Value = GetDataFromZip(ref zf, ref objektZipu);
						modulAspeServer.modulAspeSpravce.TimeOutNastav(10800);
						ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("USP_STAVDATA_GET_UNPAIR_DIALS", param);
						modulAspeServer.modulAspeSpravce.TimeOutNastav();

						objektZipu = null;

						if (ds != null)
						{
							foreach (DataTable dt in ds.Tables)
							{
								dt.Columns.Add("nove", typeof(Int32));
								dt.Columns.Add("vytvorit", typeof(Boolean));
							}
						}

						ds.AcceptChanges();

						return ds;
					}
					else
					{
						ds = VratChybu(ds);
						return ds;
					}
				}
			}
			finally
			{
				if (zf != null)
				{
					// With IsStreamOwner set, closing the ZipFile also closes the caller's input
					// stream.
					zf.IsStreamOwner = true;
					zf.Close();
				}
			}
			
			return ds;
		}

        /// <summary>
        /// Returns how much the GetTickCount value has grown since the previous call, then stores
        /// the new value in tickCount for the next call.
        /// </summary>
        private int GetTickCoun()
        {
            int tc = tickCount;
            tickCount = GetTickCount();
            return tickCount - tc;
        }
		
		
		/// <summary>
		/// Collects every unit (c_mj) and partner (c_partneri) with kod above zero into one
		/// DataSet, with each table named after its source table.
		/// </summary>
		public DataSet VratOrigDataProParovani()
		{
			DataSet orig = new DataSet();

			DataSet mj = threadSpravce.AspeTabulky.VratDataTabulky("c_mj", new string[] { "*" }, "kod>0");
			mj.Tables[0].TableName = "c_mj";
			// A DataTable can belong to only one DataSet, so a copy is added instead of the loaded
			// table.
			orig.Tables.Add(mj.Tables[0].Copy());

			DataSet part = threadSpravce.AspeTabulky.VratDataTabulky("c_partneri", new string[] { "*" }, "kod>0");
			part.Tables[0].TableName = "c_partneri";
			orig.Tables.Add(part.Tables[0].Copy());

			orig.AcceptChanges();

			return orig;
		}

		/// <summary>
		/// Applies the pairing decisions made on the data from VratDataProParovaniStavData. Each
		/// table is recognised by the "tab" value of its first row. Rows with vytvorit = 1 become
		/// new records. Rows with vytvorit = 0 and a value in "nove" link the existing record of
		/// that kod. In both cases the imported kod is written into k_stavdata. The result is
		/// always true.
		/// </summary>
		public bool ParovaniDokonci(System.Data.DataSet dsParovani)
		{
			DataTable dtMj = null;
			DataTable dtPart = null;

			if (dsParovani != null)
			{
				foreach (DataTable dt in dsParovani.Tables)
				{
					// Empty tables have no first row to read "tab" from. If two tables carry the
					// same "tab" value, the later one is used.
					if (dt.Rows.Count == 0) continue;
					switch (dt.Rows[0]["tab"].ToString().ToLower())
					{
						case "c_mj":
							dtMj = dt;
							break;
						case "c_partneri":
							dtPart = dt;
							break;
						default:
							break;
					}
				}
			}

            if (dtMj != null)
            {
                #region Mj

                // The default record serves only as a schema. Clone copies its columns without its
                // rows, so only the new rows are inserted.
                DataSet dsMj = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                //Vytvoreni
                DataRow[] rows = dtMj.Select("vytvorit = 1");
                if (rows.Length > 0)
                {
                    DataSet dsMjNove = dsMj.Clone();
                    dsMjNove.Tables[0].TableName = "c_mj";
                    foreach (DataRow row in rows)
                    {
                        DataRow dr = dsMjNove.Tables[0].NewRow();
                        dr["znacka"] = row["znacka"];
                        dr["znacka_jazyk"] = row["znacka_jazyk"];
                        dr["nazev"] = row["nazev"];
                        dr["nazev_jazyk"] = row["nazev_jazyk"];
                        dr["symbol"] = row["symbol"];
                        dr["k_stavdata"] = row["kod"];
                        dsMjNove.Tables[0].Rows.Add(dr);
                    }
                    dsMjNove.AcceptChanges();
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsMjNove);
                }

                //Aktualizace
                rows = dtMj.Select("vytvorit = 0 and nove is not null");
                if (rows.Length > 0)
                {
                    foreach (DataRow row in rows)
                    {
                        DataSet ds = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_mj", (int)row["nove"], new string[] {"*" });
                        // A kod in "nove" that no longer exists returns no row and is skipped
                        // silently.
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].TableName = "c_mj";
                            ds.Tables[0].Rows[0]["k_stavdata"] = row["kod"];
                            ds.AcceptChanges();
                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
                        }

                    }
                }

                #endregion
            }

			if (dtPart != null)
			{
				#region Partneri

				DataSet dsPart = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_partneri");
				DataSet dsKontOsoba = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kont_osoby");

				//Vytvoreni
				DataRow[] rows = dtPart.Select("vytvorit = 1");
				if (rows.Length > 0)
				{
					DataSet dsPartNove = dsPart.Clone();
					dsPartNove.Tables[0].TableName = "c_partneri";
					foreach (DataRow row in rows)
					{

						// Each new partner first gets its own contact person, inserted right away
						// with no partner link. The first id returned for it becomes the partner's
						// k_zastupce.
						DataSet dsKontOsobaNove = dsKontOsoba.Clone();
						dsKontOsobaNove.Tables[0].TableName = "c_kont_osoby";
						DataRow drKontOsoba = dsKontOsobaNove.Tables[0].NewRow();
						drKontOsoba["k_partner"] = System.DBNull.Value;
						drKontOsoba["jmeno"] = row["ko_jmeno"];
						drKontOsoba["prijmeni"] = row["ko_prijmeni"];
						drKontOsoba["titul_pred"] = row["ko_titul_pred"];
						drKontOsoba["titul_za"] = row["ko_titul_za"];
						drKontOsoba["funkce"] = row["ko_funkce"];
						drKontOsoba["mobil"] = row["ko_mobil"];
						drKontOsoba["telefon"] = row["ko_telefon"];
						drKontOsoba["fax"] = row["ko_fax"];
						drKontOsoba["e_mail"] = row["ko_e_mail"];
						dsKontOsobaNove.Tables[0].Rows.Add(drKontOsoba);
						int[][] ids = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsKontOsobaNove);
		
						
						DataRow dr = dsPartNove.Tables[0].NewRow();
						dr["znacka"] = row["znacka"];
						dr["nazev"] = row["nazev"];
						dr["nazev_jazyk"] = row["nazev_jazyk"];
						dr["typ_stav"] = row["typ_stav"];
						dr["typ_vztah"] = row["typ_vztah"];
						dr["ico"] = row["ico"];
						dr["dic"] = row["dic"];
						int vysledek = ids[0][0];
						dr["k_zastupce"] = ids[0][0];
						dr["ulice"] = row["ulice"];
						dr["mesto"] = row["mesto"];
						dr["psc"] = row["psc"];
						dr["pobox"] = row["pobox"];
						dr["telefon"] = row["telefon"];
						dr["telefon_1"] = row["telefon_1"];
						dr["telefon_2"] = row["telefon_2"];
						dr["telefon_3"] = row["telefon_3"];
						dr["fax"] = row["fax"];
						dr["fax_1"] = row["fax_1"];
						dr["e_mail"] = row["e_mail"];
						dr["telefon_1"] = row["telefon_1"];
						dr["def_k_bank_ucet"] = row["def_k_bank_ucet"];
						dr["typ_fyz_pravn"] = row["typ_fyz_pravn"];
						dr["pl_dph"] = row["pl_dph"];
						dr["poznamka"] = row["poznamka"];
						dr["typ_splatky"] = row["typ_splatky"];
						dr["fakt_misto"] = row["fakt_misto"];
						dr["pracoviste"] = row["pracoviste"];
						dr["stav_update"] = row["stav_update"];
						dr["soubor"] = row["soubor"];
						dr["nazev2"] = row["nazev2"];
						dr["registr1"] = row["registr1"];
						dr["registr2"] = row["registr2"];
						dr["icdph"] = row["icdph"];
						dr["k_stavdata"] = row["kod"];
					    dsPartNove.Tables[0].Rows.Add(dr);
					}
					dsPartNove.AcceptChanges();
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPartNove);
				}

				//Aktualizace
				rows = dtPart.Select("vytvorit = 0 and nove is not null");
				if (rows.Length > 0)
				{
					foreach (DataRow row in rows)
					{
						// Uses the same linking rule as the units: the existing partner with kod
						// "nove" gets the imported kod in k_stavdata.
						DataSet ds = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_partneri", (int)row["nove"], new string[] { "*" });
						if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
						{
							ds.Tables[0].TableName = "c_partneri";
							ds.Tables[0].Rows[0]["k_stavdata"] = row["kod"];
							ds.AcceptChanges();
							modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
						}

					}
				}

				#endregion
			}

			return true;
		}


		/// <summary>
		/// Returns the data base set in g_param together with its znacka and nazev. It matches only
		/// when that data base is a root node of d_str_dz, one with no k_predch.
		/// </summary>
		public DataSet VratDZStavdata()
		{
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select top 1 g.k_dz_stavdata, d.znacka,d.nazev from g_param g \r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tinner join d_str_dz d on d.kod = g.k_dz_stavdata and d.k_predch is null");
		}
		/// <summary>
		/// Finds root nodes of d_str_dz whose znacka is "StavData" after trimming, so a data base
		/// can be offered for pairing before g_param points to one.
		/// </summary>
		public DataSet NajdiNesparovanouDzStavdata()
		{
			return ProvedPrikazVracejiciData(@"select st.kod as kod, st.znacka as znacka, st.nazev as nazev from d_str_dz  st 
											where st.k_predch is null and RTRIM(LTRIM(st.znacka)) = 'StavData'");
		}
		
		public void NastavKodDzStavdata(int kod)
		{
			// The UPDATE has no filter, so every g_param row gets the new kod.
			SpustPrikaz(string.Format(@"UPDATE g_param SET k_dz_stavdata = {0}", kod));
		}

        public DataSet VratAtributyStavData(int kod)
        {
            // One batch returns two result sets for item kod. The first holds its attributes with
            // their numeric, text or enumeration values, ordered by type, znacka and nazev. The
            // second holds the enumeration rows used by that item.
            return ProvedPrikazVracejiciData(@"select distinct a.kod,a.znacka,a.nazev,a.typ_atributu,va.kod as k_hmoty_VTA, vhta.NUM as NUM, vhta.TEXT as TEXT,vhta.k_hmoty_atributy_vycet as k_hmoty_atributy_vycet
											from d_hmoty_atributy a
											inner join d_hmoty_VTA va on va.k_hmoty_atribut = a.kod
											inner join d_hmoty_VHTA vhta on vhta.k_hmoty_VTA = va.kod
											where vhta.k_hmoty = " + kod.ToString()+ @" order by typ_atributu, znacka ,nazev  select * from d_hmoty_atributy_vycet av
											inner join d_hmoty_VHTA vhta on vhta.k_hmoty_atributy_vycet =  av.kod and vhta.k_hmoty = " + kod.ToString());
        }
		#endregion

		public AspeServer.Interface.IImportExport VratImportEport()
		{
			// Each call returns a new ImportExport bound to the current manager.
			return new ImportExport(modulAspeServer.modulAspeSpravce);
		}

		/// <summary>
		/// Updates or creates data-base items for the r_polozky codes in kodyPR. It returns a list
		/// whose only element encodes the counts as updated + 1000 × created. For example, 3
		/// updated and 2 created gives 2003. The value stays -1 when fields has a wrong length.
		/// </summary>
		[ModifyAttribute("XY", "4.2.2005", TypUpravy.Priprava)]
		public ArrayList AktualizujDZ(ArrayList kodyPR, int _kodDZ, bool _aktualizace, bool _zalozeni, int[] fields)
		{
			this._kodDZ = _kodDZ;

			retArray = new ArrayList();
			retArray.Add(-1);
			int[] zFields = fields;

			#region Dohled nad polema polozky dz
			// fields flags which parts of an item get transferred and must have exactly 7 entries.
			// An empty array means all parts. Any other length stops the method before anything
			// changes.
			if ( zFields.Length != 7 )
			{
				if ( zFields.Length == 0 )
					zFields = new int[7] {1, 1,  1, 1, 1, 1, 1};
				else
					return retArray;
			}
			#endregion

			int aktualizacni = 0;
			int zalozeni = 0;
          
			ArrayList kody = kodyPR;
			if (kody != null && kody.Count > 0)
			{
                //Najde jazyk zakazky predane v polozkach, pro paroavani pod getem jazykove
                //mutace do KT na kterou se vazi poddstavec vyberu
                #region Najdi Jazyk Zakazky
                int k_jazyk_zakazky_k_parovani = -1;
                // The order's language is found only from the first code in the list. That code's
                // tree node (type 15) leads through uf_VratVariantuStrom to the order. The
                // language is used only when alt_jazyk is true, otherwise it stays -1.
                object stromNid = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select kod from r_strom where k_typ_uzlu = 15 and k_vety = {0}",(int)kody[0]));
                if (stromNid is int)
                {
                    //zjisteni z jake zakazky je polozka pouzita 
                    string cmd = "select " +
                        "z.alt_jazyk, " +
                        "z.k_jazyk " +
                        "from r_zakazky z, r_zakazky_var v " +
                        string.Format("where v.kod = dbo.uf_VratVariantuStrom({0}) and v.k_zakazka = z.kod",(int)stromNid);
                    DataSet dsJazyk = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);
                    if(dsJazyk != null && dsJazyk.Tables.Count > 0 &&  dsJazyk.Tables[0].Rows.Count > 0 &&  dsJazyk.Tables[0].Rows[0]["alt_jazyk"] is bool && 
                        (bool)dsJazyk.Tables[0].Rows[0]["alt_jazyk"] && dsJazyk.Tables[0].Rows[0]["k_jazyk"] is int)
                        k_jazyk_zakazky_k_parovani = (int)dsJazyk.Tables[0].Rows[0]["k_jazyk"];

                }
                #endregion


				foreach (int _kodPR in kody)
				{
					DataSet ds = VratVlastnostiZTabulky("r_polozky", new string[] { "*" },
						string.Format("(typ_ciselniku is not null) AND (kod={0})", _kodPR));
					
					if ( ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 )
					{
						DataRow dr = ds.Tables[0].Rows[0];
						string znacka = dr["znacka"].ToString().Trim();
						// Items without a znacka cannot be matched by the procedure and are
						// skipped. Items with no typ_ciselniku are not loaded at all.
						if (znacka == string.Empty) continue;

						byte typ = (byte)dr["typ_ciselniku"];
						// Type 0 is treated as 1, so both map to the aggregated item type.
						if ( typ == 0 ) typ = 1;
						string varianta = null;
						if ( ds.Tables[0].Columns.Contains("varianta") && dr["varianta"] != System.DBNull.Value )
							varianta = dr["varianta"].ToString().Trim();

                        SqlParameter[] param2 = new SqlParameter[5];
						param2[0] = new SqlParameter("@znacka", SqlDbType.VarChar);
						param2[0].Value = (object)znacka.ToString().Trim();
						param2[0].Direction = ParameterDirection.Input;

						param2[1] = new SqlParameter("@varianta", SqlDbType.VarChar);
						param2[1].Value = (object)varianta;
						param2[1].Direction = ParameterDirection.Input;

						param2[2] = new SqlParameter("@k_dz", SqlDbType.Int);
						param2[2].Value = (object)_kodDZ;
						param2[2].Direction = ParameterDirection.Input;

						param2[3] = new SqlParameter("@TYP_DZ", SqlDbType.Int);
						param2[3].Value = (object)typ;
						param2[3].Direction = ParameterDirection.Input;

						param2[4] = new SqlParameter("@k_pol_dz", SqlDbType.Int);
						param2[4].Value = System.DBNull.Value;
						param2[4].Direction = ParameterDirection.Output;

						// The procedure looks up a data-base item by znacka, varianta and type,
						// and returns its kod in the output parameter. DBNull means no match,
						// which leads to creation instead of update.
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZNajdiDleZnackyAVarianty", param2);
						if ( param2[4].Value != System.DBNull.Value )
						{
							if ( _aktualizace )
							{
								int kodDZPolozka = (int)param2[4].Value;
								TYP_UZLU typStromu = 0;
								switch (typ)
								{
									case(byte)0: typStromu = TYP_UZLU.Pol_DZ_Agrergovany; break;
									case(byte)1: typStromu = TYP_UZLU.Pol_DZ_Agrergovany; break;
									case(byte)2: typStromu = TYP_UZLU.Pol_DZ_Hmoty; break;
									case(byte)3: typStromu = TYP_UZLU.Pol_DZ_Profese; break;
									case(byte)4: typStromu = TYP_UZLU.Pol_DZ_Stroje; break;
									case(byte)5: typStromu = TYP_UZLU.Pol_DZ_Ostatni; break;
								}
								// A type above 5 leaves typStromu at 0, so that item is neither
								// updated nor counted.
								if ( typStromu != 0 )
								{
									if ( typStromu == TYP_UZLU.Pol_DZ_Agrergovany && zFields[2] == 1 )
									{
										// When flag 2 is set for an aggregated item, its whole
										// calculation breakdown is removed before the update
										// writes the new one.
										OdstranData("Cely_Rozpad_Kalkulace", kodDZPolozka);
									}

                                    aktualizacni += aktualizujPolozku(kodDZPolozka, typStromu, dr, zFields,k_jazyk_zakazky_k_parovani);
								}
							}
						}
						else
						{
							if ( _zalozeni )
							{
								int idPrvek;
                                // A new item is created only when creation is allowed. Whether
                                // _aktualizace is true is passed on to vytvorPolozku.
                                zalozeni += vytvorPolozku(_kodDZ, dr, _aktualizace, out idPrvek, 1, zFields, k_jazyk_zakazky_k_parovani);
							}
						}

					}

				}
			}
			
			retArray[0] = (int)(aktualizacni + (1000 * zalozeni));
			return retArray;
		}

		/// <summary>
		/// Vrati tabulku a odkazovany jazyk podle typu ciselniku.
		/// </summary>
		/// <param name="typCiselniku">typ ciselniku</param>
		/// <param name="tabulka">tabulka podle typu ciselniku</param>
		/// <param name="odkazJazyk">sloupec odkazujici na jazyk podle typu ciselniku</param>
		/// <returns>true - nalezeno, false - nenalezeno</returns>
		private bool getTableAndCode(byte typCiselniku, ref string tabulka, ref string odkazJazyk)
		{
			// Types 0 and 1 both map to d_agregace. Any other type returns false and leaves both
			// ref arguments unchanged.
			bool retVal = false;
			switch (typCiselniku)
			{
				case 0: tabulka = "d_agregace"; odkazJazyk = "k_agregace"; retVal = true; break;
				case 1: tabulka = "d_agregace"; odkazJazyk = "k_agregace"; retVal = true; break;
				case 2: tabulka = "d_hmoty"; odkazJazyk = "k_hmota"; retVal = true; break;
				case 3: tabulka = "d_profese"; odkazJazyk = "k_profese"; retVal = true; break;
				case 4: tabulka = "d_stroje"; odkazJazyk = "k_stroj"; retVal = true; break;
				case 5: tabulka = "d_ostatni"; odkazJazyk = "k_ostatni"; retVal = true; break;
			}
			return retVal;
		}
	}
}
