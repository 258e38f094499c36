/*
 * Builds in-memory lookup lists that map the code (znacka) of an entry in a code list to its
 * database key (kod), so later steps can attach related objects by key without reloading the
 * tables. The three constructors fill the same SortedList fields at different stages. The first
 * compares most of the incoming A8ds tables with the rows already in the database and writes its
 * verdict into added helper columns (kod_nova, znacka_nova, vytvorit, existuje and others). The
 * second and third read a dsVoleb dataset whose tables carry those helper columns. They map rows
 * not to be created straight to kod_nova, insert the rest through AspeTabulky and map them to the
 * keys the inserts produce. The remaining lists are loaded read-only, from the database through
 * VratDataTabulky or from the type tables in KVds, SRds and SRInvDS.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Struktura obsahuje sortedlisty nejpoužívanějších číselníků s kódy cizích číselníků a odpovídajícímy hodnotami 
    /// register je získán metodou proto rychlý přístup => nenačitáme zbytečná data= použitelná pouze pro připojování svázaných objektů  
	/// </summary>
	public struct SortedLists_Ciselniku
	{
		/// <summary>
		/// Every list keys an entry by a znacka string, normalised the way its loader does it
		/// (always trimmed, sometimes upper- or lower-cased), and holds a kod value. A lookup must
		/// apply the same normalisation, because SortedList's default comparer compares strings
		/// case-sensitively. This is a struct, so copying it copies only the references: every copy
		/// shares and mutates the same list objects.
		/// </summary>
		public SortedList sl_sr_typy;
		/// <summary>
		/// Filled from the KVds table c_kv_typy with upper-cased, trimmed znacka keys; sl_sr_typy
		/// and sl_srInv_typy are built the same way from the c_sr_typy tables of SRds and SRInvDS.
		/// </summary>
		public SortedList sl_kv_typy;
		/// <summary>
		/// The first constructor only creates this list. The other two fill it with keys that are
		/// trimmed and lower-cased, unlike most lists here. A unit that is reused maps to its
		/// kod_nova, and a unit that is inserted maps to the kod its row holds after the insert
		/// call.
		/// </summary>
		public SortedList sl_mj;
		public SortedList sl_kategorie;
        /// <summary>
        /// Each constructor shown here leaves this list empty.
        /// </summary>
        public SortedList sl_kategorie_cesty;
		public SortedList sl_cpv;
		public SortedList sl_jkso;
		/// <summary>
		/// Empty after the first constructor. The other two map the trimmed znacka of a reused
		/// partner to kod_nova, and that of an inserted partner to kod.
		/// </summary>
		public SortedList sl_partneri;
		public SortedList sl_utvary;
        /// <summary>
        /// In the second and third constructors this list is keyed by the trimmed cesta column of
        /// c_utvary rows and holds the same kod values that sl_utvary gets.
        /// </summary>
        public SortedList sl_utvary_cesty;
		/// <summary>
		/// Each constructor here creates this list and adds nothing to it.
		/// </summary>
		public SortedList sl_dodatky;
		/// <summary>
		/// Maps the trimmed znacka of a c_kv_typy row to its typ_pkv value. Only rows whose typ_pkv
		/// is 3 or 4 are included, and only if they have at least one c_kv_pkv child row.
		/// </summary>
		public SortedList sl_subd;
		public SortedList sl_odpady;
		public SortedList sl_srInv_typy;
		public SortedList sl_czcpa;
		public SortedList sl_czcc;
		public SortedList sl_kategDOd;
		public SortedList sl_kategDOd2;
        public SortedList sl_c_teldarel_spp_v;
        public SortedList sl_c_teldarel_typy_objektu;
        public SortedList sl_c_teldarel_komponenty;
        /// <summary>
        /// The first constructor stores kod.ToString() values here, in sl_skupinyDodSZ and in
        /// sl_kategDOd2. The other constructors store the raw kod_nova or kod objects, so a caller
        /// that casts a value must allow for both forms.
        /// </summary>
        public SortedList sl_skupinyDod;
        public SortedList sl_skupinyDodSZ;
        /// <summary>
        /// Only the second constructor fills this list. Its keys are the trimmed, lower-cased
        /// kod_stary values, and each maps to the kod of the reused or newly inserted p_preruseni
        /// row.
        /// </summary>
        public SortedList SlPreruseni;

		/// <summary>
		/// Matching stage: adds helper columns to several A8ds tables and fills them row by row,
		/// leaving the choice between reuse (vytvorit false, kod_nova set) and creation (vytvorit
		/// true, kod_nova -1) stored in the rows themselves. Nothing is inserted here. A8ds must
		/// contain c_mj, c_torlador_kateg_dod, c_skupiny_dod, c_skupiny_dod_SZ, c_kateg_dod,
		/// c_partneri, c_utvary and p_preruseni without the helper columns, because Columns.Add
		/// throws on a duplicate column name.
		/// </summary>
		public SortedLists_Ciselniku(DataSet A8ds, DataSet KVds, DataSet SRds,DataSet SRInvDS,bool r)
		{
			//objekty- čísla typů ze tří ciselniku
			sl_kv_typy = new SortedList();
			DataSet ds;
			// The indexer sets rather than adds, so a later row with the same normalised znacka
			// silently replaces an earlier one instead of throwing.
			foreach (DataRow dr in KVds.Tables["c_kv_typy"].Rows )
			{
				sl_kv_typy[dr["znacka"].ToString().ToUpper().Trim()] = dr["kod"];
			}

			sl_sr_typy = new SortedList();
			foreach (DataRow dr in SRds.Tables["c_sr_typy"].Rows )
			{
				sl_sr_typy[dr["znacka"].ToString().ToUpper().Trim().ToUpper()] = dr["kod"];
			}

			sl_srInv_typy = new SortedList();
			foreach (DataRow dr in SRInvDS.Tables["c_sr_typy"].Rows )
			{
				sl_srInv_typy[dr["znacka"].ToString().Trim().ToUpper()] = dr["kod"];
			}

			//Číselníky, které se mohou vytvořit při volbách nebo načíst, pokud možno všechny s cestach víme, že jde o tabulky a ne typ výčtu=menší výtah dat)

			//ćíselník jednotek all
			sl_mj = new SortedList();
			// ds holds every c_mj row with kod above zero. Each A8ds unit is matched against it by
			// exact znacka, and when several database rows share a znacka, r02[0], the first row
			// Select returns, is used.
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj",new string [] {"znacka","nazev","kod"},"kod>0");

            // The four helper columns carry the verdict that the later constructors read. kod_nova
            // and znacka_nova come from the matched database row, vytvorit is true when the unit
            // must be created, and existuje is always its opposite.
            A8ds.Tables["c_mj"].Columns.Add("kod_nova", typeof(int));
            A8ds.Tables["c_mj"].Columns.Add("znacka_nova", typeof(string));
            A8ds.Tables["c_mj"].Columns.Add("vytvorit", typeof(bool));
            A8ds.Tables["c_mj"].Columns.Add("existuje", typeof(bool));

			for (int i=A8ds.Tables["c_mj"].Rows.Count-1; i >= 0; i--)
			{
                DataRow dr = A8ds.Tables["c_mj"].Rows[i];
				string ff=string.Format("znacka = '{0}'",dr["znacka"].ToString()); 
				DataRow [] r02 = ds.Tables[0].Select(ff);
                
				if (r02.Length>0)
				{
					dr["kod_nova"]=r02[0]["kod"];
					dr["znacka_nova"]=r02[0]["znacka"];
					dr["vytvorit"]=false;
					dr["existuje"]=true;
				}
				else
				{
					// -1 means "no database key yet". The later constructors decide on vytvorit
					// rather than on this value; the exception is c_utvary, where a kod_nova of -1
					// suppresses the mapping.
					dr["kod_nova"]=-1;
					dr["znacka_nova"]=DBNull.Value;
					dr["vytvorit"]=true;
					dr["existuje"]=false;
				}
			}
			// AcceptChanges commits the helper values, so the rows report Unchanged rather than
			// Modified to whatever reads their row state next.
			A8ds.Tables["c_mj"].AcceptChanges();

			//c_torlador_kategorie_dod
			sl_kategDOd = new SortedList();
            // This code list is also loaded into sl_kategDOd, keyed by trimmed znacka. The A8ds
            // rows are then matched by exact znacka the same way the units were.
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_torlador_kateg_dod",new string [] {"znacka","nazev","kod"},"kod>0");

			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_kategDOd[dr["znacka"].ToString().Trim()] = dr["kod"];
			}

			A8ds.Tables["c_torlador_kateg_dod"].Columns.Add("kod_nova",typeof(int));
			A8ds.Tables["c_torlador_kateg_dod"].Columns.Add("znacka_nova",typeof(string));
			A8ds.Tables["c_torlador_kateg_dod"].Columns.Add("vytvorit",typeof(bool));
			A8ds.Tables["c_torlador_kateg_dod"].Columns.Add("existuje",typeof(bool));

			for (int i=A8ds.Tables["c_torlador_kateg_dod"].Rows.Count-1; i >= 0; i--)
			{
                DataRow dr = A8ds.Tables["c_torlador_kateg_dod"].Rows[i];
				string ff=string.Format("znacka = '{0}'",dr["znacka"].ToString()); 
				DataRow [] r02 = ds.Tables[0].Select(ff);
                
				if (r02.Length>0)
				{
					dr["kod_nova"]=r02[0]["kod"];
					dr["znacka_nova"]=r02[0]["znacka"];
					dr["vytvorit"]=false;
					dr["existuje"]=true;
				}
				else
				{
					dr["kod_nova"]=-1;
					dr["znacka_nova"]=DBNull.Value;
					dr["vytvorit"]=true;
					dr["existuje"]=false;
				}
			}
			A8ds.Tables["c_torlador_kateg_dod"].AcceptChanges();

            // c_skupiny_dod
            sl_skupinyDod = new SortedList();
            // rtrim on the server side removes trailing blanks from the database znacka before the
            // filters below compare it, and '' as popis gives the result an empty popis column.
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_skupiny_dod", new string[] { "rtrim(znacka) as znacka", "typ_zmeny", "'' as popis", "nazev", "kod" }, "kod>0");

            A8ds.Tables["c_skupiny_dod"].Columns.Add("kod_nova", typeof(int));
            A8ds.Tables["c_skupiny_dod"].Columns.Add("znacka_nova", typeof(string));
            A8ds.Tables["c_skupiny_dod"].Columns.Add("nazev_nova", typeof(string));
            A8ds.Tables["c_skupiny_dod"].Columns.Add("popis_nova", typeof(string));
            A8ds.Tables["c_skupiny_dod"].Columns.Add("typ_zmeny_nova", typeof(string));
            // dsViz holds the s__vyctove_typy rows whose tabulka is c_skupiny_dod. It supplies the
            // popis text for each typ_zmeny value, looked up by hodnota.
            DataSet dsViz = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("s__vyctove_typy", new string[] { "hodnota", "popis" }, "tabulka = 'c_skupiny_dod'");            
            A8ds.Tables["c_skupiny_dod"].Columns.Add("vytvorit", typeof(bool));
            
            for (int i = A8ds.Tables["c_skupiny_dod"].Rows.Count - 1; i >= 0; i--)
            {                
                DataRow dr = A8ds.Tables["c_skupiny_dod"].Rows[i];
                DataRow[] r02 = { };
                string ff = string.Empty;
                
                // Matching cascade where the first hit wins: the same typ_zmeny when the row has
                // one, otherwise the same znacka and nazev, otherwise the same znacka alone,
                // otherwise creation. Example: a row with znacka A, nazev X and typ_zmeny 2,
                // checked against a database row with kod 7 and typ_zmeny 2, gets kod_nova 7 even
                // if that database row's znacka is B.
                if (dr["typ_zmeny"] != DBNull.Value)
                {
                    // typ_zmeny is written without quotes, so the filter compares it as a number.
                    ff = string.Format("typ_zmeny = {0}", dr["typ_zmeny"].ToString());
                    r02 = ds.Tables[0].Select(ff);
                }

                if (r02.Length > 0)
                {
                    dr["kod_nova"] = r02[0]["kod"];
                    dr["znacka_nova"] = r02[0]["znacka"];
                    dr["nazev_nova"] = r02[0]["nazev"];

                    dr["vytvorit"] = false;
                }
                else 
                {
                    ff = string.Format("znacka = '{0}' AND nazev = '{1}'", dr["znacka"].ToString(), dr["nazev"].ToString());
                    r02 = ds.Tables[0].Select(ff);
                    if (r02.Length > 0)
                    {
                        dr["kod_nova"] = r02[0]["kod"];
                        dr["znacka_nova"] = r02[0]["znacka"];
                        dr["nazev_nova"] = r02[0]["nazev"];

                        dr["vytvorit"] = false;
                    }
                    else
                    {
                        ff = string.Format("znacka = '{0}'", dr["znacka"].ToString());
                        r02 = ds.Tables[0].Select(ff);
                        if (r02.Length > 0)
                        {
                            dr["kod_nova"] = r02[0]["kod"];
                            dr["znacka_nova"] = r02[0]["znacka"];
                            dr["nazev_nova"] = r02[0]["nazev"];

                            dr["vytvorit"] = false;
                        }
                        else
                        {
                            dr["kod_nova"] = -1;
                            dr["znacka_nova"] = DBNull.Value;
                            dr["nazev_nova"] = DBNull.Value;
                            dr["vytvorit"] = true;
                        }
                    }
                }

                // The change type is checked against dsViz separately from the match above. A
                // known value copies the type and its popis into the row. An unknown value clears
                // typ_zmeny and sets popis to the fixed unknown-type text, leaving typ_zmeny_nova
                // and popis_nova unset.
                if (dr["typ_zmeny"] != DBNull.Value)
                {
                    DataRow[] r03 = dsViz.Tables[0].Select("hodnota=" + dr["typ_zmeny"]);
                    if (r03.Length > 0)
                    {
                        dr["typ_zmeny_nova"] = dr["typ_zmeny"];
                        dr["popis_nova"] = r03[0]["popis"];
                        dr["popis"] = r03[0]["popis"];
                    }
                    else
                    {
                        dr["typ_zmeny"] = DBNull.Value;
                        dr["popis"] = "Neznamý typ";
                    }
                }
            }            
            A8ds.Tables["c_skupiny_dod"].AcceptChanges();
            // The lookup list is filled from every database group, not only from the matched A8ds
            // rows, with each kod turned into a string.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                this.sl_skupinyDod[dr["znacka"].ToString()] = dr["kod"].ToString();
            }

            // c_skupiny_dod_sz
            this.sl_skupinyDodSZ = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_skupiny_dod_SZ", new string[] { "rtrim(znacka) as znacka", "'' as popis", "nazev", "kod" }, "kod>0");

            A8ds.Tables["c_skupiny_dod_SZ"].Columns.Add("kod_nova", typeof(int));
            A8ds.Tables["c_skupiny_dod_SZ"].Columns.Add("znacka_nova", typeof(string));
            A8ds.Tables["c_skupiny_dod_SZ"].Columns.Add("nazev_nova", typeof(string));
            A8ds.Tables["c_skupiny_dod_SZ"].Columns.Add("popis_nova", typeof(string));
            A8ds.Tables["c_skupiny_dod_SZ"].Columns.Add("vytvorit", typeof(bool));

            for (int i = A8ds.Tables["c_skupiny_dod_SZ"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = A8ds.Tables["c_skupiny_dod_SZ"].Rows[i];
                DataRow[] r02 = { };
                string ff = string.Empty;

                // Same cascade as for c_skupiny_dod without the typ_zmeny step: znacka together
                // with nazev first, then znacka alone, then creation. This table gets no existuje
                // column, so only vytvorit carries the verdict.
                ff = string.Format("znacka = '{0}' AND nazev = '{1}'", dr["znacka"].ToString(), dr["nazev"].ToString());
                r02 = ds.Tables[0].Select(ff);
                if (r02.Length > 0)
                {
                    dr["kod_nova"] = r02[0]["kod"];
                    dr["znacka_nova"] = r02[0]["znacka"];
                    dr["nazev_nova"] = r02[0]["nazev"];

                    dr["vytvorit"] = false;
                }
                else
                {
                    ff = string.Format("znacka = '{0}'", dr["znacka"].ToString());
                    r02 = ds.Tables[0].Select(ff);
                    if (r02.Length > 0)
                    {
                        dr["kod_nova"] = r02[0]["kod"];
                        dr["znacka_nova"] = r02[0]["znacka"];
                        dr["nazev_nova"] = r02[0]["nazev"];

                        dr["vytvorit"] = false;
                    }
                    else
                    {
                        dr["kod_nova"] = -1;
                        dr["znacka_nova"] = DBNull.Value;
                        dr["nazev_nova"] = DBNull.Value;
                        dr["vytvorit"] = true;
                    }
                }
            }
            A8ds.Tables["c_skupiny_dod_SZ"].AcceptChanges();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                this.sl_skupinyDodSZ[dr["znacka"].ToString()] = dr["kod"].ToString();
            }

			// c_kateg_dod
            this.sl_kategDOd2= new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kateg_dod", new string[] { "rtrim(znacka) as znacka", "nazev", "kod" }, "kod>0");

			// c_kateg_dod is matched with the same two steps, znacka together with nazev and then
			// znacka alone. Afterwards sl_kategDOd2 is filled from every database row with string
			// kod values, as for the supplier groups.
			A8ds.Tables["c_kateg_dod"].Columns.Add("kod_nova",typeof(int));
			A8ds.Tables["c_kateg_dod"].Columns.Add("znacka_nova",typeof(string));
			A8ds.Tables["c_kateg_dod"].Columns.Add("nazev_nova",typeof(string));
			A8ds.Tables["c_kateg_dod"].Columns.Add("vytvorit",typeof(bool));

			for (int i=A8ds.Tables["c_kateg_dod"].Rows.Count-1; i >= 0; i--)
			{
                DataRow dr = A8ds.Tables["c_kateg_dod"].Rows[i];
				string ff=string.Format("znacka = '{0}' AND nazev = '{1}'",dr["znacka"].ToString(),dr["nazev"].ToString()); 
				DataRow [] r02 = ds.Tables[0].Select(ff);
				
				if (r02.Length>0)
				{
					dr["kod_nova"]=r02[0]["kod"];
					dr["znacka_nova"]=r02[0]["znacka"];
					dr["nazev_nova"]=r02[0]["nazev"];
					dr["vytvorit"]=false;
				}
				else
				{
					ff=string.Format("znacka = '{0}'",dr["znacka"].ToString()); 
					r02 = ds.Tables[0].Select(ff);
					
					if (r02.Length>0)
					{
						dr["kod_nova"]=r02[0]["kod"];
						dr["znacka_nova"]=r02[0]["znacka"];
						dr["nazev_nova"]=r02[0]["nazev"];

						dr["vytvorit"]=false;
					}
					else
					{
						dr["kod_nova"]=-1;
						dr["znacka_nova"]=DBNull.Value;
						dr["nazev_nova"]=DBNull.Value;

						dr["vytvorit"]=true;
					}
				}
			}

			A8ds.Tables["c_kateg_dod"].AcceptChanges();

            foreach (DataRow dr in ds.Tables[0].Rows)
			{
                sl_kategDOd2[dr["znacka"].ToString()] = dr["kod"].ToString();
			}

			//ćíselník kategorie
			sl_kategorie = new SortedList();
            // DISTINCT applies to znacka, the trimmed _znacka and kod together, so one znacka with
            // two kod values comes back as two rows and the one later in the result wins. The same
            // loading pattern fills the c_odpady, c_cpv, c_jkso, c_czcpa, c_czcc and the three
            // c_teldarel lists.
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kategorie", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_kategorie[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}
            sl_kategorie_cesty = new SortedList(); //bude se plnit v leader

			//ćíselník odpady
			sl_odpady = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_odpady", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_odpady[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník cpv
			sl_cpv = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_cpv", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_cpv[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník jkso
			sl_jkso = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_jkso", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_jkso[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník czcpa
			sl_czcpa = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_czcpa", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_czcpa[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník czcc
			sl_czcc = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_czcc", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_czcc[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

            // SlPreruseni stays empty in this constructor; the p_preruseni rows further down only
            // receive helper columns.
            SlPreruseni = new SortedList();

			//Dodatky (SD2002)
			sl_dodatky = new SortedList();

			//SubdPrJasne(SD2002)
			sl_subd= new SortedList();
			// GetParentRow follows the Rel_c_kv_pkv__c_kv_typy relation, so KVds must define it. A
			// c_kv_pkv row without a parent returns null, and reading typ_pkv from null throws.
			// Comparing with a boxed Byte matches only when typ_pkv is stored as a byte holding 3
			// or 4. Several children of one type simply write the same entry again.
			foreach (DataRow dr in KVds.Tables["c_kv_pkv"].Rows )
			{
				DataRow drT = dr.GetParentRow("Rel_c_kv_pkv__c_kv_typy" );
				if (Equals(drT["typ_pkv"],(Byte)3) || Equals(drT["typ_pkv"],(Byte)4))
				{
					sl_subd[drT["znacka"].ToString().Trim()]=drT["typ_pkv"];
				}
			}

			//Partneri
			sl_partneri = new SortedList();

            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_partneri", new string[] { "znacka", "nazev", "kod", "ico", "k_zastupce" }, "kod>0 order by znacka");
            // dsFK holds the contact people that have a partner, sorted by k_partner, so that
            // FindRows with a partner kod returns all contacts of that partner.
            DataView dsFK = new DataView(modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kont_osoby", new string[] { "k_partner", "jmeno", "prijmeni" }, "kod>0 order by kod").Tables[0], "k_partner>0", "k_partner ASC", DataViewRowState.CurrentRows);

            A8ds.Tables["c_partneri"].Columns.Add("kod_nova", typeof(int));
            A8ds.Tables["c_partneri"].Columns.Add("znacka_nova", typeof(string));
            A8ds.Tables["c_partneri"].Columns.Add("nazev_nova", typeof(string));
            A8ds.Tables["c_partneri"].Columns.Add("ico_nova", typeof(string));
            A8ds.Tables["c_partneri"].Columns.Add("kont_osoba", typeof(string));
            A8ds.Tables["c_partneri"].Columns.Add("vytvorit", typeof(bool));
            A8ds.Tables["c_partneri"].Columns.Add("existuje", typeof(bool));

            for (int i = A8ds.Tables["c_partneri"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = A8ds.Tables["c_partneri"].Rows[i];
                // Partners are matched by ICO first. The trimmed A8ds ico is compared with the
                // database ico, with NULL counted as an empty string, so a row without an ico
                // matches every database partner that lacks one.
                string ff = string.Format("ISNULL(ico, '') = '{0}'", dr["ico"].ToString().Trim());
                DataRow[] r02 = ds.Tables[0].Select(ff);

                if (r02.Length > 0)
                {
                    // A single ico hit is taken as the partner. The contact name is filled only
                    // when that partner has k_zastupce set, and if FindRows returns several
                    // contacts, the last one written stays in kont_osoba.
                    if (r02.Length == 1)
                    {
                        dr["kod_nova"] = r02[0]["kod"];
                        dr["znacka_nova"] = r02[0]["znacka"];
                        dr["nazev_nova"] = r02[0]["nazev"];
                        dr["ico_nova"] = r02[0]["ico"];
                        if (r02[0]["k_zastupce"] != DBNull.Value && r02[0]["k_zastupce"] != null)
                        {
                            foreach (DataRowView drv in dsFK.FindRows(r02[0]["kod"]))
                            {
                                dr["kont_osoba"] = drv["jmeno"].ToString().Trim()+" "+drv["prijmeni"].ToString().Trim();
                            }
                        }
                        dr["vytvorit"] = false;
                        dr["existuje"] = true;
                    }
                    if (r02.Length > 1)
                    { 
                        // Several partners share the ico, so the trimmed znacka must also match.
                        // Example: a row with an empty ico, checked against two database partners
                        // with NULL ico and znacka ABC and XYZ. With znacka ABC the row matches
                        // ABC; with znacka QQ it is marked for creation.
                        ff = string.Format("ISNULL(ico, '') = '{0}' and ISNULL(TRIM(znacka), '') = '{1}'", dr["ico"].ToString().Trim(), dr["znacka"].ToString().Trim());
                        DataRow[] r03 = ds.Tables[0].Select(ff);
                        if (r03.Length != 0)
                        {
                            dr["kod_nova"] = r03[0]["kod"];
                            dr["znacka_nova"] = r03[0]["znacka"];
                            dr["nazev_nova"] = r03[0]["nazev"];
                            dr["ico_nova"] = r03[0]["ico"];
                            if (r03[0]["k_zastupce"] != DBNull.Value && r03[0]["k_zastupce"] != null)
                            {
                                foreach (DataRowView drv in dsFK.FindRows(r03[0]["kod"]))
                                {
                                    dr["kont_osoba"] = drv["jmeno"].ToString().Trim() + " " + drv["prijmeni"].ToString().Trim();
                                } 
                            }
                            dr["vytvorit"] = false;
                            dr["existuje"] = true;
                        }
                        else
                        {
                            dr["kod_nova"] = -1;
                            dr["znacka_nova"] = DBNull.Value;
                            dr["vytvorit"] = true;
                            dr["existuje"] = false;
                        }
                        // vice is written only if A8ds already has that column, which this
                        // constructor does not add. It is set only when ico and znacka together
                        // still match more than one partner.
                        if (A8ds.Tables["c_partneri"].Columns.Contains("vice") && r03.Length > 1)
                        {
                            dr["vice"] = true;
                        }
                    }
                }
                else 
                {
                    // With no ico hit, the match falls back to the trimmed znacka. This branch
                    // joins first and last name with a hyphen, while the ico branches use a space.
                    ff = string.Format("ISNULL(znacka, '') = '{0}'", dr["znacka"].ToString().Trim());
                    r02 = ds.Tables[0].Select(ff);
                    if (r02.Length > 0)
                    {
                        dr["kod_nova"] = r02[0]["kod"];
                        dr["znacka_nova"] = r02[0]["znacka"];
                        dr["nazev_nova"] = r02[0]["nazev"];
                        dr["ico_nova"] = r02[0]["ico"];
                        if (r02[0]["k_zastupce"] != DBNull.Value && r02[0]["k_zastupce"] != null)
                        {
                            foreach (DataRowView drv in dsFK.FindRows(r02[0]["kod"]))
                            {
                                dr["kont_osoba"] = drv["jmeno"].ToString().Trim() + "-" + drv["prijmeni"].ToString().Trim();
                            }
                        }
                        dr["vytvorit"]=false;
                        dr["existuje"]=true;
                    }
                    else
                    {
                        // The creation branches leave nazev_nova, ico_nova and kont_osoba at
                        // DBNull, the value new columns give existing rows.
                        dr["kod_nova"]=-1;
                        dr["znacka_nova"]=DBNull.Value;
                        dr["vytvorit"]=true;
                        dr["existuje"]=false;
                    }
                }
			}
            

			A8ds.Tables["c_partneri"].AcceptChanges();
			
			//Ustáv
            this.sl_utvary = new SortedList();
			A8ds.Tables["c_utvary"].Columns.Add("kod_nova",typeof(int));
			A8ds.Tables["c_utvary"].Columns.Add("znacka_nova",typeof(string));
			A8ds.Tables["c_utvary"].Columns.Add("nazev_nova",typeof(string));
			A8ds.Tables["c_utvary"].Columns.Add("vytvorit",typeof(bool));

            for (int i = A8ds.Tables["c_utvary"].Rows.Count - 1; i >= 0; i--)
            {
			    DataRow dr=A8ds.Tables["c_utvary"].Rows[i];

                // c_utvary is not compared with the database. Rows without a pouzit value are
                // deleted, rows with a positive kod keep their own key and name, and the rest are
                // marked for creation. The (int) cast requires kod to be stored as an int.
                if (dr["pouzit"]==DBNull.Value)
                    dr.Delete();
                else
                if ((int)dr["kod"]>0)
			    {
				    dr["kod_nova"]=dr["kod"];
				    dr["znacka_nova"]=dr["znacka"];
				    dr["nazev_nova"]=dr["nazev"];
				    dr["vytvorit"]=false;
			    }
			    else
			    {
				    dr["kod_nova"]=-1;
				    dr["znacka_nova"]=DBNull.Value;
				    dr["nazev_nova"]=DBNull.Value;
				    dr["vytvorit"]=true;
			    }
			}

			// pouzit is dropped once it has been read; AcceptChanges then removes the deleted rows
			// from the table for good.
			A8ds.Tables["c_utvary"].Columns.Remove("pouzit");
			A8ds.Tables["c_utvary"].AcceptChanges();
            this.sl_utvary_cesty = new SortedList(); //bude se plnit v leader

            // Teldarel komponenty 
            sl_c_teldarel_spp_v = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_spp_v", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                sl_c_teldarel_spp_v[dr["_znacka"].ToString().Trim()] = dr["kod"];
            }

            //ćíselník teldarel komponenty
            sl_c_teldarel_komponenty = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_komponenty", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                sl_c_teldarel_komponenty[dr["_znacka"].ToString().Trim()] = dr["kod"];
            }

            //ćíselník teldarel objekty
            sl_c_teldarel_typy_objektu = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_typy_objektu", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                sl_c_teldarel_typy_objektu[dr["_znacka"].ToString().Trim()] = dr["kod"];
            }

            // p_preruseni
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("p_preruseni", new string[] { "znacka", "nazev", "kod" }, "kod>0");

            A8ds.Tables["p_preruseni"].Columns.Add("kod_nova", typeof(int));
            A8ds.Tables["p_preruseni"].Columns.Add("znacka_nova", typeof(string));
            A8ds.Tables["p_preruseni"].Columns.Add("vytvorit", typeof(bool));
            A8ds.Tables["p_preruseni"].Columns.Add("existuje", typeof(bool));

            for (int i = A8ds.Tables["p_preruseni"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = A8ds.Tables["p_preruseni"].Rows[i];
                string ff = string.Format("znacka = '{0}'", dr["znacka"]);
                DataRow[] r02 = ds.Tables[0].Select(ff);

                // The (bool) unboxing requires jednoraz to hold a bool; a DBNull value there
                // throws. A row flagged jednoraz is marked for creation even when its znacka
                // already exists in the database.
                if (r02.Length > 0 && !(bool)dr["jednoraz"])//pokud se jedná o jednorázové přerušení, aplikace nezná jeho význam
                {
                    dr["kod_nova"] = r02[0]["kod"];
                    dr["znacka_nova"] = r02[0]["znacka"];
                    dr["vytvorit"] = false;
                    dr["existuje"] = true;
                }
                else
                {
                    dr["kod_nova"] = -1;
                    dr["znacka_nova"] = DBNull.Value;
                    dr["vytvorit"] = true;
                    dr["existuje"] = false;
                }
            }
		}
		/// <summary>
		/// Creation stage: for each matched table in dsVoleb, rows whose vytvorit is false are
		/// mapped to kod_nova and removed, and the remaining rows are stripped of helper columns
		/// and inserted. Equals(x, false) holds only for a boxed false, so rows with vytvorit true
		/// or DBNull stay and are inserted. Insert errors are caught and discarded, so what a list
		/// then holds depends on whether its mapping loop sits inside or after the try.
		/// </summary>
		public SortedLists_Ciselniku(DataSet A8ds, DataSet KVds, DataSet SRds,DataSet SRInvDS,DataSet dsVoleb,DataSet PrerCis)
		{
			//objekty- čísla typů ze tří ciselniku
			sl_kv_typy = new SortedList();
			foreach (DataRow dr in KVds.Tables["c_kv_typy"].Rows )
			{
				sl_kv_typy[dr["znacka"].ToString().ToUpper().Trim()] = dr["kod"];
			}

			sl_sr_typy = new SortedList();
			foreach (DataRow dr in SRds.Tables["c_sr_typy"].Rows )
			{
				sl_sr_typy[dr["znacka"].ToString().ToUpper().Trim().ToUpper()] = dr["kod"];
			}

			sl_srInv_typy = new SortedList();
			foreach (DataRow dr in SRInvDS.Tables["c_sr_typy"].Rows )
			{
				sl_srInv_typy[dr["znacka"].ToString().Trim().ToUpper()] = dr["kod"];
			}

			//Číselníky, které se mohou vytvořit při volbách nebo načíst, pokud možno všechny s cestach víme, že jde o tabulky a ne typ výčtu=menší výtah dat)

			//ćíselník jednotek
			sl_mj = new SortedList();
			// Iterating backwards keeps the indices of unvisited rows valid, since Delete removes
			// an Added row from the collection at once and only marks other rows.
			for (int i=dsVoleb.Tables["c_mj"].Rows.Count-1; i >=0; i--)
			{
				DataRow dr=dsVoleb.Tables["c_mj"].Rows[i];

				if (Equals(dr["vytvorit"],false))
				{
					sl_mj[dr["znacka"].ToString().Trim().ToLower()] =dr["kod_nova"] ;
					dr.Delete();
				}
			}

			// AcceptChanges turns the deletions into real removals, so only the rows to be created
			// reach the insert call.
			dsVoleb.Tables["c_mj"].AcceptChanges();

			try
			{
                // The Contains guards let each removal run whether or not that helper column is
                // present.
                if (dsVoleb.Tables["c_mj"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_mj"].Columns.Remove("vytvorit");
                if (dsVoleb.Tables["c_mj"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_mj"].Columns.Remove("kod_nova");
                if (dsVoleb.Tables["c_mj"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_mj"].Columns.Remove("znacka_nova");
                if (dsVoleb.Tables["c_mj"].Columns.Contains("existuje")) dsVoleb.Tables["c_mj"].Columns.Remove("existuje");

                // Inserts the remaining units. The loop below reads kod from each row and relies
                // on this call to have written the new keys back into the table.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_mj"], true);

			}
			catch (Exception err)
            { 
            }

			// This loop is outside the try, so after a failed insert every remaining unit is still
			// mapped, to whatever kod its row held before.
			foreach (DataRow dr in dsVoleb.Tables["c_mj"].Rows)
			{
				sl_mj[dr["znacka"].ToString().Trim().ToLower()]=dr["kod"];
			}

            DataSet ds;

			//c_torlador_kategorie_dod
			sl_kategDOd = new SortedList();
            // c_torlador_kateg_dod is only loaded here; dsVoleb is not consulted for it and
            // nothing is inserted.
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_torlador_kateg_dod", new string[] { "znacka", "nazev", "kod" }, "kod>0");

			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_kategDOd[dr["znacka"].ToString().Trim()] = dr["kod"];
			}

            //c_skupiny_dod
            this.sl_skupinyDod = new SortedList();
            for (int i = dsVoleb.Tables["c_skupiny_dod"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dsVoleb.Tables["c_skupiny_dod"].Rows[i];

                if (Equals(dr["vytvorit"], false))
                {
                    this.sl_skupinyDod[dr["znacka"].ToString().Trim()] = dr["kod_nova"];
                    dr.Delete();
                }
            }

            dsVoleb.Tables["c_skupiny_dod"].AcceptChanges();
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("vytvorit");
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("kod_nova");
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("znacka_nova");
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("nazev_nova")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("nazev_nova");
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("typ_zmeny_nova")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("typ_zmeny_nova");
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("popis_nova")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("popis_nova");
            // Here the mapping is inside the try: if the insert throws, groups that were to be
            // created get no entry, while the reused groups added above remain.
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_skupiny_dod"], true);

                foreach (DataRow dr in dsVoleb.Tables["c_skupiny_dod"].Rows)
                {
                    this.sl_skupinyDod[dr["znacka"].ToString().Trim()] = dr["kod"];
                }
            }
            catch (Exception ex)
            {
            }

            // c_skupiny_dod_SZ
            this.sl_skupinyDodSZ = new SortedList();
            for (int i = dsVoleb.Tables["c_skupiny_dod_SZ"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dsVoleb.Tables["c_skupiny_dod_SZ"].Rows[i];

                if (Equals(dr["vytvorit"], false))
                {
                    this.sl_skupinyDodSZ[dr["znacka"].ToString().Trim()] = dr["kod_nova"];
                    dr.Delete();
                }
            }

            dsVoleb.Tables["c_skupiny_dod_SZ"].AcceptChanges();
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("vytvorit");
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("kod_nova");
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("znacka_nova");
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("nazev_nova")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("nazev_nova");
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("popis_nova")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("popis_nova");
            // Same handling as c_skupiny_dod: kept rows map to kod_nova, and created rows map to
            // kod only if the insert succeeds.
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_skupiny_dod_SZ"], true);
                foreach (DataRow dr in dsVoleb.Tables["c_skupiny_dod_SZ"].Rows)
                {
                    this.sl_skupinyDodSZ[dr["znacka"].ToString().Trim()] = dr["kod"];
                }
            }
            catch (Exception ex)
            {
            }

			//c_kateg_dod
			sl_kategDOd2= new SortedList();
			for (int i=dsVoleb.Tables["c_kateg_dod"].Rows.Count-1; i >=0; i--)
			{
				DataRow dr=dsVoleb.Tables["c_kateg_dod"].Rows[i];

				if (Equals(dr["vytvorit"],false))
				{
					sl_kategDOd2[dr["znacka"].ToString().Trim()] =dr["kod_nova"] ;
					dr.Delete();
				}
			}

			dsVoleb.Tables["c_kateg_dod"].AcceptChanges();

			// Here the column removal is outside the try, so an exception from it is not
			// swallowed; only the insert and its mapping loop are guarded.
			if (dsVoleb.Tables["c_kateg_dod"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_kateg_dod"].Columns.Remove("vytvorit");
			if (dsVoleb.Tables["c_kateg_dod"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_kateg_dod"].Columns.Remove("kod_nova");
			if (dsVoleb.Tables["c_kateg_dod"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_kateg_dod"].Columns.Remove("znacka_nova");
			if (dsVoleb.Tables["c_kateg_dod"].Columns.Contains("nazev_nova")) dsVoleb.Tables["c_kateg_dod"].Columns.Remove("nazev_nova");

			try
			{
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_kateg_dod"], true);

					foreach (DataRow dr in dsVoleb.Tables["c_kateg_dod"].Rows)
					{
						sl_kategDOd2[dr["znacka"].ToString().Trim()]=dr["kod"];
					}
			}
			catch (Exception err)
            {
            }

			//ćíselník kategorie
			sl_kategorie_cesty = new SortedList();
			sl_kategorie = new SortedList();
            // The remaining code lists are read from the database exactly as in the matching
            // constructor, and nothing is inserted for them.
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kategorie", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_kategorie[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník odpady
			sl_odpady = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_odpady", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_odpady[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník cpv
			sl_cpv = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_cpv", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_cpv[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník czcpa
			sl_czcpa = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_czcpa", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_czcpa[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník czcc
			sl_czcc = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_czcc", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_czcc[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník jkso
			sl_jkso = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_jkso", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_jkso[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//SubdPrJasne(SD2002)
			sl_subd= new SortedList();
			foreach (DataRow dr in KVds.Tables["c_kv_pkv"].Rows )
			{
				DataRow drT = dr.GetParentRow("Rel_c_kv_pkv__c_kv_typy" );
				if (Equals(drT["typ_pkv"],(Byte)3) || Equals(drT["typ_pkv"],(Byte)4))
				{
					sl_subd[drT["znacka"].ToString().Trim()]=drT["typ_pkv"];
				}
			}

			//Dodatky (SD2002)
			sl_dodatky = new SortedList();

			//Partneri
			sl_partneri = new SortedList();
			for (int i=dsVoleb.Tables["c_partneri"].Rows.Count-1; i >= 0; i--)
			{
				DataRow dr=dsVoleb.Tables["c_partneri"].Rows[i];

				if (Equals(dr["vytvorit"],false))
				{
					// Unlike the indexer, Add throws ArgumentException on a key that is already
					// present. Two kept partners with the same trimmed znacka therefore end the
					// constructor here, outside any try.
					sl_partneri.Add(dr["znacka"].ToString().Trim(),dr["kod_nova"]);
					dr.Delete();
				}
			}

			dsVoleb.Tables["c_partneri"].AcceptChanges();

			if (dsVoleb.Tables["c_partneri"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_partneri"].Columns.Remove("vytvorit");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("existuje")) dsVoleb.Tables["c_partneri"].Columns.Remove("existuje");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_partneri"].Columns.Remove("kod_nova");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_partneri"].Columns.Remove("znacka_nova");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("nazev_nova")) dsVoleb.Tables["c_partneri"].Columns.Remove("nazev_nova");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("ico_nova")) dsVoleb.Tables["c_partneri"].Columns.Remove("ico_nova");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("kont_osoba")) dsVoleb.Tables["c_partneri"].Columns.Remove("kont_osoba");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("vice")) dsVoleb.Tables["c_partneri"].Columns.Remove("vice");
			
			try
			{
                // Created partners are mapped through the indexer, so a new partner replaces a
                // reused one that has the same trimmed znacka.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_partneri"], true);
                foreach (DataRow dr in dsVoleb.Tables["c_partneri"].Rows)
				{
					sl_partneri[dr["znacka"].ToString().Trim()]=dr["kod"];
				}
			}
			catch (Exception ex)
            {
            }
			//Ustáv
			sl_utvary_cesty = new SortedList();
			sl_utvary = new SortedList();
			for (int i=dsVoleb.Tables["c_utvary"].Rows.Count-1; i >= 0;i--)
			{
				DataRow dr=dsVoleb.Tables["c_utvary"].Rows[i];

				// A row leaves the insert set when its k_uroven is -1 or it is not to be created.
				// Equals with a boxed int matches only when the column holds an Int32 -1. The row
				// is mapped only if kod_nova is not -1, so a row with k_uroven -1 that was marked
				// for creation disappears without any mapping.
				if (Equals(dr["k_uroven"],-1) ||Equals(dr["vytvorit"],false) ) 
				{
					if (!Equals(dr["kod_nova"],-1))
					{
						string znack=dr["znacka"].ToString().Trim();
						// Contains keeps the first mapping per znacka, and because the loop runs
						// backwards, that is the kept row nearest the end of the table. Example:
						// rows 0 and 1, both U1 with kod_nova 5 and 9, give U1 -> 9.
						if (!sl_utvary.Contains(znack)) 
						{
							sl_utvary[znack]=dr["kod_nova"];
						}
                        string cesta = dr["cesta"].ToString().Trim();
                        if (!sl_utvary_cesty.Contains(cesta))
                        {
                            sl_utvary_cesty[cesta] = dr["kod_nova"];
                        }
					}
					dr.Delete();
				}
			}
			dsVoleb.Tables["c_utvary"].AcceptChanges();

			// ds, last filled by the c_jkso query, loses all its rows and receives a copy of the
			// remaining c_utvary rows. The emptied earlier table stays inside ds, so the copy is
			// reached by its name, not by index 0.
			ds.Clear();
			ds.Tables.Add(dsVoleb.Tables["c_utvary"].Copy());
			foreach (DataRow dr in ds.Tables["c_utvary"].Rows) 
			{	
				// Passing znacka through ToString turns a DBNull into an empty string and leaves
				// text unchanged.
				dr["znacka"]=dr["znacka"].ToString();
			}
			// Helper, cesta and uroven columns are dropped from the copy only; dsVoleb keeps cesta
			// for the pairing below.
			if (ds.Tables["c_utvary"].Columns.Contains("vytvorit"))
				ds.Tables["c_utvary"].Columns.Remove("vytvorit");
			if (ds.Tables["c_utvary"].Columns.Contains("kod_nova"))
				ds.Tables["c_utvary"].Columns.Remove("kod_nova");
			if (ds.Tables["c_utvary"].Columns.Contains("znacka_nova"))
				ds.Tables["c_utvary"].Columns.Remove("znacka_nova");
			if (ds.Tables["c_utvary"].Columns.Contains("nazev_nova"))
				ds.Tables["c_utvary"].Columns.Remove("nazev_nova");
			if (ds.Tables["c_utvary"].Columns.Contains("cesta"))
				ds.Tables["c_utvary"].Columns.Remove("cesta");
			if (ds.Tables["c_utvary"].Columns.Contains("uroven"))
				ds.Tables["c_utvary"].Columns.Remove("uroven");
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(ds, true);
 			int j=0;
			// j pairs each copied row with the dsVoleb row at the same position to recover its
			// cesta, which the copy no longer has. This holds only while both tables keep the same
			// rows in the same order. Example: remaining rows B and C give j 0 -> B's cesta and j
			// 1 -> C's cesta. These assignments overwrite any entry set from kod_nova above.
			foreach (DataRow dr in ds.Tables["c_utvary"].Rows)
			{
				string znack=dr["znacka"].ToString().Trim();
				sl_utvary[znack]=dr["kod"];
				string cesta=dsVoleb.Tables["c_utvary"].Rows[j]["cesta"].ToString().Trim();
				sl_utvary_cesty[cesta]=dr["kod"];
				j=j+1;
			}

			//c_teldarel_komponenty
			sl_c_teldarel_spp_v = new SortedList();
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_spp_v", new string [] {"distinct znacka","RTRIM(znacka) as _znacka","kod"}, "LEN(znacka)>0 order by znacka"); 
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_c_teldarel_spp_v[dr["_znacka"].ToString().Trim()]=dr["kod"];
			}

			//ćíselník komponenty
			sl_c_teldarel_komponenty = new SortedList();
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_komponenty", new string [] {"distinct znacka","RTRIM(znacka) as _znacka","kod"}, "LEN(znacka)>0 order by znacka"); 
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_c_teldarel_komponenty[dr["_znacka"].ToString().Trim()]=dr["kod"];
			}

			//ćíselník teldarel objekty
			sl_c_teldarel_typy_objektu = new SortedList();
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_typy_objektu", new string [] {"distinct znacka","RTRIM(znacka) as _znacka","kod"}, "LEN(znacka)>0 order by znacka"); 
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_c_teldarel_typy_objektu[dr["_znacka"].ToString().Trim()]=dr["kod"];
			}

            // ciselnik prerusei
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("p_preruseni", new string[] { "znacka", "nazev", "kod" }, "kod>0");

            this.SlPreruseni = new SortedList();
            // Reused interruptions are keyed by trimmed, lower-cased kod_stary rather than by
            // znacka.
            for (int i = dsVoleb.Tables["p_preruseni"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dsVoleb.Tables["p_preruseni"].Rows[i];
                if (Equals(dr["vytvorit"], false))
                {
                    this.SlPreruseni[dr["kod_stary"].ToString().Trim().ToLower()] = dr["kod_nova"];
                    dr.Delete();
                }
            }

            dsVoleb.Tables["p_preruseni"].AcceptChanges();
            try
            {
                if (dsVoleb.Tables["p_preruseni"].Columns.Contains("vytvorit")) dsVoleb.Tables["p_preruseni"].Columns.Remove("vytvorit");
                if (dsVoleb.Tables["p_preruseni"].Columns.Contains("kod_nova")) dsVoleb.Tables["p_preruseni"].Columns.Remove("kod_nova");
                if (dsVoleb.Tables["p_preruseni"].Columns.Contains("znacka_nova")) dsVoleb.Tables["p_preruseni"].Columns.Remove("znacka_nova");
                if (dsVoleb.Tables["p_preruseni"].Columns.Contains("existuje")) dsVoleb.Tables["p_preruseni"].Columns.Remove("existuje");
                          
                // Each remaining row is inserted separately, with parameter values taken straight
                // from its columns; a DBNull value is sent as SQL NULL.
                foreach (DataRow dr in dsVoleb.Tables["p_preruseni"].Rows)
                {
                    List<System.Data.SqlClient.SqlParameter> sqlParametry = new List<System.Data.SqlClient.SqlParameter>() {
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@znacka", Value = dr["znacka"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@nazev", Value = dr["nazev"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@typ_preruseni", Value = dr["typ_preruseni"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@den", Value = dr["den"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@mesic", Value = dr["mesic"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@rok", Value = dr["rok"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@weekday", Value = dr["weekday"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@delka", Value = dr["delka"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@zakladni", Value = dr["zakladni"] },
                        new System.Data.SqlClient.SqlParameter() { ParameterName = "@jednoraz", Value = dr["jednoraz"] }};

                    // OUTPUT INSERTED.kod INTO a table variable captures the generated kod, and
                    // SQL Server accepts this form even on a table with enabled triggers, where a
                    // bare OUTPUT is refused. The final SELECT returns that value as newId.
                    object newId = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                        " DECLARE @i TABLE (kod int)\n" +
					    "INSERT INTO p_preruseni (znacka,nazev,typ_preruseni,den,mesic,rok,weekday,delka,zakladni,jednoraz)\n" +
					    "OUTPUT INSERTED.kod INTO @i  \n" +
					    "VALUES (@znacka,@nazev,@typ_preruseni,@den,@mesic,@rok,@weekday,@delka,@zakladni,@jednoraz)\n" +
					    "SELECT kod FROM @i", sqlParametry.ToArray());
                    // The first failing insert jumps to the catch and ends the loop, so the rows
                    // after it keep their original kod.
                    dr["kod"] = newId;
                }
            }
            catch (Exception ex)
            {
            }

            // This loop is outside the try, so every remaining row is mapped, whether it was
            // inserted or not.
            foreach (DataRow dr in dsVoleb.Tables["p_preruseni"].Rows)
            {
                this.SlPreruseni[dr["kod_stary"].ToString().Trim().ToLower()] = dr["kod"];
            }
		}
		/// <summary>
		/// Same creation stage as the constructor above, except that no p_preruseni rows are
		/// handled and SlPreruseni stays empty.
		/// </summary>
		public SortedLists_Ciselniku(DataSet A8ds,DataSet KVds,DataSet SRds,DataSet SRInvDS,DataSet dsVoleb)
		{
			//objekty- čísla typů ze tří ciselniku
			sl_kv_typy = new SortedList();
			foreach (DataRow dr in KVds.Tables["c_kv_typy"].Rows )
			{
				sl_kv_typy[dr["znacka"].ToString().ToUpper().Trim()] = dr["kod"];
			}

			sl_sr_typy = new SortedList();
			foreach (DataRow dr in SRds.Tables["c_sr_typy"].Rows )
			{
				sl_sr_typy[dr["znacka"].ToString().ToUpper().Trim().ToUpper()] = dr["kod"];
			}

            sl_srInv_typy = new SortedList();
			foreach (DataRow dr in SRInvDS.Tables["c_sr_typy"].Rows )
			{
				sl_srInv_typy[dr["znacka"].ToString().Trim().ToUpper()] = dr["kod"];
			}

			//Číselníky, které se mohou vytvořit při volbách nebo načíst, pokud možno všechny s cestach víme, že jde o tabulky a ne typ výčtu=menší výtah dat)

			//ćíselník jednotek
			sl_mj = new SortedList();
			for (int i=dsVoleb.Tables["c_mj"].Rows.Count-1; i >=0; i--)
			{
				DataRow dr=dsVoleb.Tables["c_mj"].Rows[i];

				if (Equals(dr["vytvorit"],false))
				{
					sl_mj[dr["znacka"].ToString().Trim().ToLower()] =dr["kod_nova"] ;
					dr.Delete();
				}
			}

			dsVoleb.Tables["c_mj"].AcceptChanges();

			try
			{
                if (dsVoleb.Tables["c_mj"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_mj"].Columns.Remove("vytvorit");
                if (dsVoleb.Tables["c_mj"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_mj"].Columns.Remove("kod_nova");
                if (dsVoleb.Tables["c_mj"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_mj"].Columns.Remove("znacka_nova");
                if (dsVoleb.Tables["c_mj"].Columns.Contains("existuje")) dsVoleb.Tables["c_mj"].Columns.Remove("existuje");

                // As above, the mapping loop after this try maps every remaining unit even when
                // the insert throws.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_mj"], true);

			}
			catch (Exception err)
            { 
            }

			foreach (DataRow dr in dsVoleb.Tables["c_mj"].Rows)
			{
				sl_mj[dr["znacka"].ToString().Trim().ToLower()]=dr["kod"];
			}

            DataSet ds;

			//c_torlador_kategorie_dod
			sl_kategDOd = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_torlador_kateg_dod", new string[] { "znacka", "nazev", "kod" }, "kod>0");

			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_kategDOd[dr["znacka"].ToString().Trim()] = dr["kod"];
			}

            //c_skupiny_dod
            this.sl_skupinyDod = new SortedList();
            for (int i = dsVoleb.Tables["c_skupiny_dod"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dsVoleb.Tables["c_skupiny_dod"].Rows[i];

                if (Equals(dr["vytvorit"], false))
                {
                    this.sl_skupinyDod[dr["znacka"].ToString().Trim()] = dr["kod_nova"];
                    dr.Delete();
                }
            }

            dsVoleb.Tables["c_skupiny_dod"].AcceptChanges();
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("vytvorit");
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("kod_nova");
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("znacka_nova");
            if (dsVoleb.Tables["c_skupiny_dod"].Columns.Contains("nazev_nova")) dsVoleb.Tables["c_skupiny_dod"].Columns.Remove("nazev_nova");
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_skupiny_dod"], true);
                foreach (DataRow dr in dsVoleb.Tables["c_skupiny_dod"].Rows)
                {
                    this.sl_skupinyDod[dr["znacka"].ToString().Trim()] = dr["kod"];
                }
            }
            catch (Exception ex)
            {
            }

            // c_skupiny_dod_SZ
            this.sl_skupinyDodSZ = new SortedList();
            for (int i = dsVoleb.Tables["c_skupiny_dod_SZ"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dsVoleb.Tables["c_skupiny_dod_SZ"].Rows[i];

                if (Equals(dr["vytvorit"], false))
                {
                    this.sl_skupinyDodSZ[dr["znacka"].ToString().Trim()] = dr["kod_nova"];
                    dr.Delete();
                }
            }

            dsVoleb.Tables["c_skupiny_dod_SZ"].AcceptChanges();
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("vytvorit");
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("kod_nova");
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("znacka_nova");
            if (dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Contains("nazev_nova")) dsVoleb.Tables["c_skupiny_dod_SZ"].Columns.Remove("nazev_nova");
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_skupiny_dod_SZ"], true);
                foreach (DataRow dr in dsVoleb.Tables["c_skupiny_dod_SZ"].Rows)
                {
                    this.sl_skupinyDodSZ[dr["znacka"].ToString().Trim()] = dr["kod"];
                }
            }
            catch (Exception ex)
            {
            }

			//c_kateg_dod
			sl_kategDOd2= new SortedList();
			for (int i=dsVoleb.Tables["c_kateg_dod"].Rows.Count-1; i >=0; i--)
			{
				DataRow dr=dsVoleb.Tables["c_kateg_dod"].Rows[i];

				if (Equals(dr["vytvorit"],false))
				{
					sl_kategDOd2[dr["znacka"].ToString().Trim()] =dr["kod_nova"] ;
					dr.Delete();
				}
			}

			dsVoleb.Tables["c_kateg_dod"].AcceptChanges();

			if (dsVoleb.Tables["c_kateg_dod"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_kateg_dod"].Columns.Remove("vytvorit");
			if (dsVoleb.Tables["c_kateg_dod"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_kateg_dod"].Columns.Remove("kod_nova");
			if (dsVoleb.Tables["c_kateg_dod"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_kateg_dod"].Columns.Remove("znacka_nova");
			if (dsVoleb.Tables["c_kateg_dod"].Columns.Contains("nazev_nova")) dsVoleb.Tables["c_kateg_dod"].Columns.Remove("nazev_nova");

			try
			{
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_kateg_dod"], true);

					foreach (DataRow dr in dsVoleb.Tables["c_kateg_dod"].Rows)
					{
						sl_kategDOd2[dr["znacka"].ToString().Trim()]=dr["kod"];
					}
			}
			catch (Exception err)
            {
            }

			//ćíselník kategorie
			sl_kategorie_cesty = new SortedList();
			sl_kategorie = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kategorie", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_kategorie[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník odpady
			sl_odpady = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_odpady", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_odpady[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník cpv
			sl_cpv = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_cpv", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_cpv[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník czcpa
			sl_czcpa = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_czcpa", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_czcpa[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník czcc
			sl_czcc = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_czcc", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows )
			{
				sl_czcc[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//ćíselník jkso
			sl_jkso = new SortedList();
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_jkso", new string[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_jkso[dr["_znacka"].ToString().Trim()] = dr["kod"];
			}

			//Dodatky (SD2002)
			sl_dodatky = new SortedList();
            // SlPreruseni is only created here; this constructor reads no p_preruseni data.
            SlPreruseni = new SortedList();

			//SubdPrJasne(SD2002)
			sl_subd= new SortedList();
			foreach (DataRow dr in KVds.Tables["c_kv_pkv"].Rows )
			{
				DataRow drT = dr.GetParentRow("Rel_c_kv_pkv__c_kv_typy" );
				if (Equals(drT["typ_pkv"],(Byte)3) || Equals(drT["typ_pkv"],(Byte)4))
				{
					sl_subd[drT["znacka"].ToString().Trim()]=drT["typ_pkv"];
				}
			}

			//Partneri
			sl_partneri = new SortedList();
			for (int i=dsVoleb.Tables["c_partneri"].Rows.Count-1; i >= 0; i--)
			{
				DataRow dr=dsVoleb.Tables["c_partneri"].Rows[i];

				if (Equals(dr["vytvorit"],false))
				{
					// Add throws on a duplicate trimmed znacka among kept partners, and this call
					// is outside any try.
					sl_partneri.Add(dr["znacka"].ToString().Trim(),dr["kod_nova"]);
					dr.Delete();
				}
			}

			dsVoleb.Tables["c_partneri"].AcceptChanges();

			if (dsVoleb.Tables["c_partneri"].Columns.Contains("vytvorit")) dsVoleb.Tables["c_partneri"].Columns.Remove("vytvorit");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("existuje")) dsVoleb.Tables["c_partneri"].Columns.Remove("existuje");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("kod_nova")) dsVoleb.Tables["c_partneri"].Columns.Remove("kod_nova");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("znacka_nova")) dsVoleb.Tables["c_partneri"].Columns.Remove("znacka_nova");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("nazev_nova")) dsVoleb.Tables["c_partneri"].Columns.Remove("nazev_nova");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("ico_nova")) dsVoleb.Tables["c_partneri"].Columns.Remove("ico_nova");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("kont_osoba")) dsVoleb.Tables["c_partneri"].Columns.Remove("kont_osoba");
			if (dsVoleb.Tables["c_partneri"].Columns.Contains("vice")) dsVoleb.Tables["c_partneri"].Columns.Remove("vice");
			
			try
			{
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(dsVoleb.Tables["c_partneri"], true);
                foreach (DataRow dr in dsVoleb.Tables["c_partneri"].Rows)
				{
					sl_partneri[dr["znacka"].ToString().Trim()]=dr["kod"];
				}
			}
			catch (Exception ex)
            {
            }
			//Ustáv
			sl_utvary_cesty = new SortedList();
			sl_utvary = new SortedList();
			for (int i=dsVoleb.Tables["c_utvary"].Rows.Count-1; i >= 0;i--)
			{
				DataRow dr=dsVoleb.Tables["c_utvary"].Rows[i];

				// Same rule as above: rows with an Int32 k_uroven of -1 or vytvorit false are
				// removed from the insert set, and mapped only when kod_nova is not -1.
				if (Equals(dr["k_uroven"],-1) ||Equals(dr["vytvorit"],false) ) 
				{
					if (!Equals(dr["kod_nova"],-1))
					{
						string znack=dr["znacka"].ToString().Trim();
						if (!sl_utvary.Contains(znack)) 
						{
							sl_utvary[znack]=dr["kod_nova"];
						}
                        string cesta = dr["cesta"].ToString().Trim();
                        if (!sl_utvary_cesty.Contains(cesta))
                        {
                            sl_utvary_cesty[cesta] = dr["kod_nova"];
                        }
					}

					dr.Delete();
				}
			}
			dsVoleb.Tables["c_utvary"].AcceptChanges();

			// ds is emptied and receives a copy of the remaining c_utvary rows, which is reached
			// by name because the earlier empty table stays in ds.
			ds.Clear();
			ds.Tables.Add(dsVoleb.Tables["c_utvary"].Copy());
			foreach (DataRow dr in ds.Tables["c_utvary"].Rows) 
			{	
				dr["znacka"]=dr["znacka"].ToString();
			}
			if (ds.Tables["c_utvary"].Columns.Contains("vytvorit"))
				ds.Tables["c_utvary"].Columns.Remove("vytvorit");
			if (ds.Tables["c_utvary"].Columns.Contains("kod_nova"))
				ds.Tables["c_utvary"].Columns.Remove("kod_nova");
			if (ds.Tables["c_utvary"].Columns.Contains("znacka_nova"))
				ds.Tables["c_utvary"].Columns.Remove("znacka_nova");
			if (ds.Tables["c_utvary"].Columns.Contains("nazev_nova"))
				ds.Tables["c_utvary"].Columns.Remove("nazev_nova");
			if (ds.Tables["c_utvary"].Columns.Contains("cesta"))
				ds.Tables["c_utvary"].Columns.Remove("cesta");
			if (ds.Tables["c_utvary"].Columns.Contains("uroven"))
				ds.Tables["c_utvary"].Columns.Remove("uroven");
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(ds, true);
 			int j=0;
			// Copied rows are paired by position with the dsVoleb rows to recover cesta; the
			// pairing needs both tables to hold the same rows in the same order.
			foreach (DataRow dr in ds.Tables["c_utvary"].Rows)
			{
				string znack=dr["znacka"].ToString().Trim();
				sl_utvary[znack]=dr["kod"];
				string cesta=dsVoleb.Tables["c_utvary"].Rows[j]["cesta"].ToString().Trim();
				sl_utvary_cesty[cesta]=dr["kod"];
				j=j+1;
			}
			//c_teldarel_komponenty
			sl_c_teldarel_spp_v = new SortedList();
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_spp_v", new string [] {"distinct znacka","RTRIM(znacka) as _znacka","kod"}, "LEN(znacka)>0 order by znacka"); 
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_c_teldarel_spp_v[dr["_znacka"].ToString().Trim()]=dr["kod"];
			}

			//ćíselník komponenty
			sl_c_teldarel_komponenty = new SortedList();
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_komponenty", new string [] {"distinct znacka","RTRIM(znacka) as _znacka","kod"}, "LEN(znacka)>0 order by znacka"); 
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_c_teldarel_komponenty[dr["_znacka"].ToString().Trim()]=dr["kod"];
			}

			//ćíselník teldarel objekty
			sl_c_teldarel_typy_objektu = new SortedList();
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_typy_objektu", new string [] {"distinct znacka","RTRIM(znacka) as _znacka","kod"}, "LEN(znacka)>0 order by znacka"); 
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				sl_c_teldarel_typy_objektu[dr["_znacka"].ToString().Trim()]=dr["kod"];
			}

		}
	}
}
