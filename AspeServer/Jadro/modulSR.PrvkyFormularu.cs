/*
 * Matches an imported XML budget structure against budget lists stored in the database, and builds
 * the report tables for the PS and SO forms from fixed lists of budget markers.
 * VyhledavaniVhodnehoSR_import finds candidate lists by the marker and name in inv_rozpocet_zn and
 * inv_rozp. It passes each one to KontrolaSR_db_xml, which compares the rows through temporary
 * negative codes and, on a match, rewrites the XML rows to the real database codes. VratVhodnySR
 * and VratStrukturuSR_import then return the result from the shared fields polozky_c_sr_pol,
 * polozky_c_sr_pol_akt, polozky_hodnoty and ret_rozp_db. The form methods first call
 * vytvor_Array_List to fill the shared prvky_sr list and then build one row per marker from it.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using AspeServer.Interface;
using System.Linq;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Implementace spravce modulu SR
    /// </summary>
    public partial class modulSR : Modul, ImodulSR
    {
        #region metody pouze pro import do XML
        /// <summary>
        /// Kontrola pozic a znacek nacteneho XML rozpoctu s rozpoctem pod SR v DB. Pokud dojde k nesouladu, pokusi se o doplneni pozd dle znacky
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="dsStruktura"></param>
        /// <returns></returns>
        public Boolean KontrolaSR_db_xml(int sr, DataSet dsStruktura)
        {
            // Reads the items of budget list sr from the database into polozky_c_sr_pol_akt,
            // replacing whatever an earlier candidate left there; the list code goes into the
            // first stored-procedure parameter.
            SqlParameter[] p = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkySR");

            p[0].Value = sr;
            polozky_c_sr_pol_akt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkySR", p);

            // The structures can only match when the XML table and the database table have the
            // same number of rows; otherwise false is returned before either table is touched.
            if (polozky_c_sr_pol.Tables[0].Rows.Count == polozky_c_sr_pol_akt.Tables[0].Rows.Count)
            {
                // Each database row gets a temporary negative code in reading order (-1, -2, ...),
                // so it can be paired with the XML row carrying the same temporary code. Example:
                // database codes 105 and 107 become -1 and -2.
                int kod = -1;
                // Maps each real code to its temporary code; it is local and only used to rewrite
                // predecessors inside this loop.
                Hashtable h_updatovane_kody = new Hashtable();
                // h_kody_obr and h_kody_obr_kpsr map each temporary code back to the real code;
                // they are recreated on every call, so only the last candidate's mapping survives.
                h_kody_obr = new Hashtable();
                h_kody_obr_kpsr = new Hashtable();

                foreach (DataRow row in polozky_c_sr_pol_akt.Tables[0].Rows)
                {
                    h_updatovane_kody[row["kod"]] = kod;
                    h_kody_obr[kod] = row["kod"];
                    h_kody_obr_kpsr[kod] = row["kod"];
                    row["kod"] = kod--;

                    // The predecessor is rewritten through the same mapping, which finds it when
                    // the predecessor row came earlier in the result. Example: row 107 with
                    // predecessor 105 ends up with k_predch -1. If the assignment throws, the
                    // exception is swallowed and the real code stays in place.
                    if (row["k_predch"] != System.DBNull.Value)
                    {
                        try
                        {
                            row["k_predch"] = h_updatovane_kody[row["k_predch"]];
                        }
                        catch 
                        {
                        }
                    }
                }
                // Composite key on code and type for the comparison loop; the second pass replaces
                // it with a key on code alone.
                polozky_c_sr_pol.Tables[0].PrimaryKey = new DataColumn[] { polozky_c_sr_pol.Tables[0].Columns["kod"], polozky_c_sr_pol.Tables[0].Columns["k_typ_sr"] };
                // Every database row must have an XML row with the same temporary code and the
                // same marker, or both markers null. The first miss, or any exception from
                // building or running the filter, rejects the candidate, and the database table
                // keeps its temporary codes.
                foreach(DataRow radek in polozky_c_sr_pol_akt.Tables[0].Rows)
                {
                    try
                    {
                        string vyhl = string.Empty;

                        if (radek["znacka"] == System.DBNull.Value)
                        {
                            vyhl = "kod=" +  radek["kod"] + " AND znacka is null";
                        }
                        else
                        {
                            vyhl = "kod=" + radek["kod"] + " AND znacka='" + radek["znacka"].ToString().Trim()+ "'";
                        }

                        if (polozky_c_sr_pol.Tables[0].Select(vyhl).Length == 0) { return false; }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                // At this point every database row is known to have its XML counterpart, so
                // rady_del[0] below is always present.
                polozky_c_sr_pol.Tables[0].PrimaryKey = new DataColumn[] { polozky_c_sr_pol.Tables[0].Columns["kod"] };
                // Second pass: restores the real codes on the database rows and copies them,
                // together with the type, onto the matching XML rows and onto every row that
                // refers to them.
                foreach(DataRow radek in polozky_c_sr_pol_akt.Tables[0].Rows)
                {
                    string vyhl = "kod=" +  radek["kod"];
                    // Keeps the temporary code, which is still needed after kod is restored to
                    // find the value rows in polozky_hodnoty.
                    int puv_k = Convert.ToInt32(radek["kod"]);
                    DataRow[] rady_del = polozky_c_sr_pol.Tables[0].Select(vyhl);

                    // Example: temporary -2 goes back to 107 through h_kody_obr, and the XML row
                    // selected by kod=-2 then also becomes 107.
                    radek["kod"] = h_kody_obr[radek["kod"]];

                    rady_del[0]["kod"] = radek["kod"];
                    rady_del[0]["k_typ_sr"] = radek["k_typ_sr"];

                    // The predecessor is copied to the XML row only when that row already has one;
                    // an XML row without a predecessor keeps DBNull.
                    if (radek["k_predch"] != System.DBNull.Value) { radek["k_predch"] = h_kody_obr[radek["k_predch"]]; }
                    if (rady_del[0]["k_predch"] != System.DBNull.Value)
                    {
                        rady_del[0]["k_predch"] = radek["k_predch"];
                    }

                    // Rows in the second and third XML tables that still carry the temporary code
                    // in kod are moved to the real code, so they stay linked to their item.
                    rady_del = polozky_c_sr_pol.Tables[1].Select(vyhl);
                    foreach (DataRow r in rady_del)
                    {
                        r["kod"] = radek["kod"];
                    }

                    rady_del = polozky_c_sr_pol.Tables[2].Select(vyhl);
                    foreach (DataRow r in rady_del)
                    {
                        r["kod"] = radek["kod"];
                    }

                    // Value rows point to the item through k_psr, which still holds the temporary
                    // code, hence the lookup by puv_k rather than by the restored code.
                    rady_del = polozky_hodnoty.Tables[0].Select("k_psr=" + puv_k);
                    foreach (DataRow r in rady_del)
                    {
                        r["k_psr"] = radek["kod"];
                    }

                }

                // Records the matched list for VratVhodnySR.
                ret_rozp_db = Convert.ToInt32(sr);
                
                return true;
                
            }

            return false;
        }
        
        /// <summary>
        /// Reseni nalezu struktury pod SR v DB
        /// </summary>
        /// <returns></returns>
        public object VyhledavaniVhodnehoSR_import(DataSet dsStrukturaSR)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "*" }, "kod>0");

            // Marks the XML rows as unchanged, so the code rewrites made by a later successful
            // check are the only pending modifications in RowState.
            polozky_c_sr_pol.Tables[0].AcceptChanges();
            // Candidates must have the XML budget's marker and name and typ_inv_dod equal to 1;
            // null values become empty strings and single quotes are doubled so the filter text
            // stays valid.
            string vyhledavani = String.Format("znacka = '{0}' and nazev = '{1}' and typ_inv_dod=1", (inv_rozpocet_zn ?? string.Empty).Replace("'", "''"), (inv_rozp ?? string.Empty).Replace("'", "''"), 1);
            DataSet seznam_sr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_seznam", new string[] { "*" }, vyhledavani);
            // When no candidate is found the result is false, boxed because the method returns
            // object.
            if (seznam_sr == null || seznam_sr.Tables[0].Rows.Count == 0) return false;
            // Candidates are tried in the order the query returns them; the first one that passes
            // KontrolaSR_db_xml wins and later ones are never checked.
            foreach (DataRow radkas in seznam_sr.Tables[0].Rows)
            {
                if (KontrolaSR_db_xml(Convert.ToInt32(radkas["kod"]), dsStrukturaSR))
                {
                    ret_rozp_db = Convert.ToInt32(radkas["kod"]);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Vraci nalezeny vhodny SR
        /// </summary>
        /// <returns></returns>
        public int VratVhodnySR()
        {
            // Holds the list code from the last successful check; a failed search does not reset
            // it, so a value from an earlier search can remain.
            return ret_rozp_db;
        }
        /// <summary>
        /// Packages the XML structure table as polozky_c_sr_pol_xml and the database structure
        /// table as polozky_c_sr_pol_db; after a successful check both carry real database codes.
        /// polozky_c_sr_pol_akt must already have been loaded by KontrolaSR_db_xml.
        /// </summary>
        public DataSet VratStrukturuSR_import()
        {
            DataSet ds = new DataSet();

            DataTable dt = new DataTable();


            // Copies are added because a DataTable can belong to only one DataSet; they also keep
            // the working tables separate from the returned ones.
            dt = polozky_c_sr_pol.Tables[0].Copy();
            dt.TableName = "polozky_c_sr_pol_xml";
            ds.Tables.Add(dt);

            dt = new DataTable();

            dt = polozky_c_sr_pol_akt.Tables[0].Copy();
            dt.TableName = "polozky_c_sr_pol_db";
            ds.Tables.Add(dt);

            return ds;
        }
        #endregion
        /// <summary>
        /// Replaces the classification rows that link record var to the investors in investori. The
        /// type code is looked up where typ_zatrideni is 1, existing rows for var and that type are
        /// deleted, and then one row per investor is inserted. If no such type exists, nothing
        /// changes.
        /// </summary>
        private void ZapisInvestoryZXml(ArrayList investori, int var)
        {
            string cripr = "typ_zatrideni=1";
            object vrat;
            int k_typ;

            vrat = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_zatrideni", cripr);
            if (vrat != null)
            {
                // The cast needs the value boxed as an int; any other boxed type throws here.
                k_typ = (int)vrat;
                // Deleting first makes the write a replacement, so repeating the call does not
                // duplicate rows, and an empty list only clears the links.
                string vratPink = "DELETE FROM c_zatrideni WHERE " + "k_veta1" + "= " + var + " AND " + "k_typ_zatrideni" + " = " + k_typ;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(vratPink, "c_zatrideni");


                DataSet ds1;
                DataTable dt1;
                DataRow r1;
                DataColumn c1;
                int i;

                ds1 = new DataSet();

                dt1 = new DataTable("c_zatrideni");

                c1 = new DataColumn("k_typ_zatrideni", System.Type.GetType("System.Int32"));
                dt1.Columns.Add(c1);
                c1 = new DataColumn("k_veta1", System.Type.GetType("System.Int32"));
                dt1.Columns.Add(c1);
                c1 = new DataColumn("k_veta2", System.Type.GetType("System.Int32"));
                dt1.Columns.Add(c1);
                ds1.Tables.Add(dt1);

                // Each item goes through Convert.ToInt32, so numbers and numeric strings are
                // accepted; a non-numeric item throws after the delete has already run.
                for (i = 0; i < investori.Count; i++)
                {
                    r1 = dt1.NewRow();
                    r1["k_typ_zatrideni"] = k_typ;
                    r1["k_veta1"] = var;
                    r1["k_veta2"] = Convert.ToInt32(investori[i]);
                    dt1.Rows.Add(r1);
                }

                // All new rows are handed over in a single dataset built with the c_zatrideni
                // table name and columns.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds1, false);


            }
        }

        /// <summary>
        /// Fills prvky_sr with the marker list for a form type; values outside 1 to 11 leave
        /// prvky_sr as it was. VratData_Formular_SO passes 5 and VratData_Formular_PS passes 6.
        /// </summary>
        private void vytvor_Array_List(Int32 typ_array)
        {
            switch (typ_array)
            {
                case 1:
                    //rozp_stavby
                    Array_List_a();
                    break;
                case 2:
                    //rozp_stavby
                    Array_List_b();
                    break;
                case 3: //Inv_SO
                    Array_List_c();
                    break;
                case 4: //Inv_KployvekNeJS
                    Array_List_d();
                    break;
                case 5: //SO
                    Array_List_SO();
                    break;
                case 6: //PS
                    Array_List_PS();
                    break;
                case 7: //SO REKAPITULACE
                    Array_List_SO_rekapitulace();
                    break;
                case 8: //PS REVAPITLACE
                    Array_List_PS_Rekapitulace();
                    break;
                case 9: //SO REKAPITULACE INV
                    Array_List_SO_RekapitulaceInv();
                    break;
                case 10://PS REKAPITULACE INV
                    Array_List_PS_rekapitulace_Inv();
                    break;
                case 11://Registr_akci
                    Array_List_Registr_akci();
                    break;
            }
        }

        /// <summary>
        /// 27 markers from the 812 group, kept in insertion order.
        /// </summary>
        private void Array_List_Registr_akci()
        {
            prvky_sr = new ArrayList(27);
            prvky_sr.Add("8121.1");
            prvky_sr.Add("8121.2");
            prvky_sr.Add("8121.3");
            prvky_sr.Add("8121.4");
            prvky_sr.Add("8121.9");
            prvky_sr.Add("8121.S");
            
            prvky_sr.Add("8124.2");
            prvky_sr.Add("8125");
           
            prvky_sr.Add("8126.1");
            prvky_sr.Add("8126.2");
            prvky_sr.Add("8126.9");
            prvky_sr.Add("8126.S");

            prvky_sr.Add("8127.1");
            prvky_sr.Add("8127.2");
            prvky_sr.Add("8127.3");
            prvky_sr.Add("8127.9");
            prvky_sr.Add("8127.S");

            prvky_sr.Add("8128.1");
            prvky_sr.Add("8128.2");
            prvky_sr.Add("8128.3");
            prvky_sr.Add("8128.4");
            prvky_sr.Add("8128.5");
            prvky_sr.Add("8128.6");
            prvky_sr.Add("8128.9");
            prvky_sr.Add("8128.S");
            
            prvky_sr.Add("8129");

            prvky_sr.Add("812.S");
        }
        /// <summary>
        /// Markers of the A branch, each parent followed by its children, ending with A.6 and A.7.
        /// </summary>
        private void Array_List_a()
        {
            prvky_sr = new ArrayList(51);
            prvky_sr.Add("A");
            prvky_sr.Add("A.1");
            prvky_sr.Add("A.1.1");

            prvky_sr.Add("A.2");

            prvky_sr.Add("A.2.1");
            prvky_sr.Add("A.2.1.1");
            prvky_sr.Add("A.2.1.1.1");
            prvky_sr.Add("A.2.1.1.2");
            prvky_sr.Add("A.2.1.1.3");
            prvky_sr.Add("A.2.1.1.4");
            prvky_sr.Add("A.2.1.1.5");
            prvky_sr.Add("A.2.1.1.6");
            prvky_sr.Add("A.2.1.1.7");

            prvky_sr.Add("A.2.1.2");

            prvky_sr.Add("A.2.2");
            prvky_sr.Add("A.2.2.1");
            prvky_sr.Add("A.2.2.1.1");
            prvky_sr.Add("A.2.2.1.2");
            prvky_sr.Add("A.2.2.1.3");
            prvky_sr.Add("A.2.2.1.4");
            prvky_sr.Add("A.2.2.1.5");
            
            prvky_sr.Add("A.2.2.2");
            prvky_sr.Add("A.2.2.3");
            prvky_sr.Add("A.2.2.4");
            prvky_sr.Add("A.2.2.5");
            prvky_sr.Add("A.2.2.6");

            prvky_sr.Add("A.2.3");
            prvky_sr.Add("A.2.4");

            prvky_sr.Add("A.3");
            
            prvky_sr.Add("A.4");
            prvky_sr.Add("A.4.1");
            prvky_sr.Add("A.4.2");
            prvky_sr.Add("A.4.3");

            prvky_sr.Add("A.5");
            prvky_sr.Add("A.5.1");
            prvky_sr.Add("A.5.1.1");
            prvky_sr.Add("A.5.1.2");
            
            prvky_sr.Add("A.5.2");
            prvky_sr.Add("A.5.2.1");
            prvky_sr.Add("A.5.2.2");
            prvky_sr.Add("A.5.2.3");
           
            prvky_sr.Add("A.5.3");
            prvky_sr.Add("A.5.3.1");
            prvky_sr.Add("A.5.3.1.1");
            prvky_sr.Add("A.5.3.1.2");
            prvky_sr.Add("A.5.3.1.3");

            prvky_sr.Add("A.5.3.2");

            prvky_sr.Add("A.5.3.3");
            prvky_sr.Add("A.5.3.4");
            prvky_sr.Add("A.5.3.5");

            prvky_sr.Add("A.6");
            prvky_sr.Add("A.7");
        }
        /// <summary>
        /// Markers of the B branch, 52 entries, each parent followed by its children.
        /// </summary>
        private void Array_List_b()
        {
            prvky_sr = new ArrayList(52);
            prvky_sr.Add("B");
            prvky_sr.Add("B.1");
            prvky_sr.Add("B.1.1");
            prvky_sr.Add("B.1.1.1");
            prvky_sr.Add("B.1.1.1.1");
            prvky_sr.Add("B.1.1.1.2");
            prvky_sr.Add("B.1.1.1.3");
            prvky_sr.Add("B.1.1.1.4");
            prvky_sr.Add("B.1.1.2");
            prvky_sr.Add("B.1.1.2.1");
            prvky_sr.Add("B.1.1.2.2");
            prvky_sr.Add("B.1.1.3");
            prvky_sr.Add("B.1.1.4");
            prvky_sr.Add("B.1.1.5");
            prvky_sr.Add("B.1.1.6");
            prvky_sr.Add("B.1.1.7");
            prvky_sr.Add("B.1.1.8");
            prvky_sr.Add("B.1.2");
            prvky_sr.Add("B.1.3");

            prvky_sr.Add("B.2");
            
            prvky_sr.Add("B.2.1");
            prvky_sr.Add("B.2.1.1");
            prvky_sr.Add("B.2.1.1.1");
            prvky_sr.Add("B.2.1.1.2");
            prvky_sr.Add("B.2.1.1.3");
            prvky_sr.Add("B.2.1.1.4");
            prvky_sr.Add("B.2.1.2");
            prvky_sr.Add("B.2.1.2.1");
            prvky_sr.Add("B.2.1.2.2");
            prvky_sr.Add("B.2.1.3");
            prvky_sr.Add("B.2.1.4");
            prvky_sr.Add("B.2.1.5");
            prvky_sr.Add("B.2.1.6");
            prvky_sr.Add("B.2.1.7");
            prvky_sr.Add("B.2.2");
            prvky_sr.Add("B.2.3");
            prvky_sr.Add("B.2.4");

            prvky_sr.Add("B.3");
            prvky_sr.Add("B.3.1");
            prvky_sr.Add("B.3.1.1");
            prvky_sr.Add("B.3.1.2");
            prvky_sr.Add("B.3.1.3");
            prvky_sr.Add("B.3.2");

            prvky_sr.Add("B.4");
            prvky_sr.Add("B.4.1");
            prvky_sr.Add("B.4.2");
            prvky_sr.Add("B.4.3");

            prvky_sr.Add("B.5");
            prvky_sr.Add("B.5.1");
            prvky_sr.Add("B.5.2");

            prvky_sr.Add("B.6");
            
            prvky_sr.Add("B.7");
        }
        /// <summary>
        /// Markers C, D, E, F, G and H with their sub-items, 40 entries; C.1.2 is followed directly
        /// by C.1.2.2.
        /// </summary>
        private void Array_List_c()
        {
            prvky_sr = new ArrayList(40);
            prvky_sr.Add("C");
            prvky_sr.Add("C.1");
            prvky_sr.Add("C.1.1");
            
            prvky_sr.Add("C.1.2");
            prvky_sr.Add("C.1.2.2");
            prvky_sr.Add("C.1.2.3");

            prvky_sr.Add("C.1.3");
            prvky_sr.Add("C.1.3.1");
            prvky_sr.Add("C.1.3.2");
            prvky_sr.Add("C.1.4");

            prvky_sr.Add("C.2");
            prvky_sr.Add("C.2.1");
            prvky_sr.Add("C.2.2");
            prvky_sr.Add("C.2.3");

            prvky_sr.Add("C.3");

            prvky_sr.Add("D");
            prvky_sr.Add("D.1");
            prvky_sr.Add("D.1.1");
            prvky_sr.Add("D.1.2");
            prvky_sr.Add("D.1.3");
            
            prvky_sr.Add("D.2");
            
            prvky_sr.Add("D.3");

            prvky_sr.Add("E");
            prvky_sr.Add("E.1");
            prvky_sr.Add("E.2");
            prvky_sr.Add("E.3");
            prvky_sr.Add("E.4");
            prvky_sr.Add("E.5");
            prvky_sr.Add("E.6");
            prvky_sr.Add("E.7");
            prvky_sr.Add("E.8");
            prvky_sr.Add("E.9");

            prvky_sr.Add("E.10");

            prvky_sr.Add("E.10.1");
            prvky_sr.Add("E.10.2");
            prvky_sr.Add("E.10.3");
            prvky_sr.Add("E.11");

            prvky_sr.Add("F");
            prvky_sr.Add("G");
            prvky_sr.Add("H");
        }
        /// <summary>
        /// Seven entries, with DBNull.Value at positions 0, 3 and 6 around two pairs of markers.
        /// Code reading this list must allow for DBNull, whose ToString gives an empty string.
        /// </summary>
        private void Array_List_d()
        {
            prvky_sr = new ArrayList(7);
            prvky_sr.Add(System.DBNull.Value);
            prvky_sr.Add("A.5.3.1.1");
            prvky_sr.Add("B.1.1");
            prvky_sr.Add(System.DBNull.Value);
            prvky_sr.Add("A.5.3.1.2");
            prvky_sr.Add("B.2.1");
            prvky_sr.Add(System.DBNull.Value);
        }

        private void Array_List_0()
        {
            prvky_sr = new ArrayList(10);

            prvky_sr.Add("D");
            prvky_sr.Add("D.1");
            prvky_sr.Add("D.1.1");
            prvky_sr.Add("D.1.2");
            prvky_sr.Add("D.1.3");
            prvky_sr.Add("D.2");
            prvky_sr.Add("E");
            prvky_sr.Add("F");
            prvky_sr.Add("G");
            prvky_sr.Add("H");
        }
        /// <summary>
        /// PS list: B.2.1 and its sub-items, then A.5.3.1.2; 15 entries, one row each in
        /// VratData_Formular_PS.
        /// </summary>
        private void Array_List_PS()
        {
            prvky_sr = new ArrayList(15);
            prvky_sr.Add("B.2.1");
            prvky_sr.Add("B.2.1.1");
            prvky_sr.Add("B.2.1.1.1");
            prvky_sr.Add("B.2.1.1.2");
            prvky_sr.Add("B.2.1.1.3");
            prvky_sr.Add("B.2.1.1.4");
            prvky_sr.Add("B.2.1.2");
            prvky_sr.Add("B.2.1.2.1");
            prvky_sr.Add("B.2.1.2.2");
            prvky_sr.Add("B.2.1.3");
            prvky_sr.Add("B.2.1.4");
            prvky_sr.Add("B.2.1.5");
            prvky_sr.Add("B.2.1.6");
            prvky_sr.Add("B.2.1.7");
            prvky_sr.Add("A.5.3.1.2");
        }
        /// <summary>
        /// Same 15 entries in the same order as Array_List_PS.
        /// </summary>
        private void Array_List_PS_Rekapitulace()
        {
            prvky_sr = new ArrayList(15);
            prvky_sr.Add("B.2.1");
            prvky_sr.Add("B.2.1.1");
            prvky_sr.Add("B.2.1.1.1");
            prvky_sr.Add("B.2.1.1.2");
            prvky_sr.Add("B.2.1.1.3");
            prvky_sr.Add("B.2.1.1.4");
            prvky_sr.Add("B.2.1.2");
            prvky_sr.Add("B.2.1.2.1");
            prvky_sr.Add("B.2.1.2.2");
            prvky_sr.Add("B.2.1.3");
            prvky_sr.Add("B.2.1.4");
            prvky_sr.Add("B.2.1.5");
            prvky_sr.Add("B.2.1.6");
            prvky_sr.Add("B.2.1.7");
            prvky_sr.Add("A.5.3.1.2");
        }
        /// <summary>
        /// Same 15 entries in the same order as Array_List_PS.
        /// </summary>
        private void Array_List_PS_rekapitulace_Inv()
        {
            prvky_sr = new ArrayList(15);
            prvky_sr.Add("B.2.1");
            prvky_sr.Add("B.2.1.1");
            prvky_sr.Add("B.2.1.1.1");
            prvky_sr.Add("B.2.1.1.2");
            prvky_sr.Add("B.2.1.1.3");
            prvky_sr.Add("B.2.1.1.4");
            prvky_sr.Add("B.2.1.2");
            prvky_sr.Add("B.2.1.2.1");
            prvky_sr.Add("B.2.1.2.2");
            prvky_sr.Add("B.2.1.3");
            prvky_sr.Add("B.2.1.4");
            prvky_sr.Add("B.2.1.5");
            prvky_sr.Add("B.2.1.6");
            prvky_sr.Add("B.2.1.7");
            prvky_sr.Add("A.5.3.1.2");
        }
        /// <summary>
        /// SO list: B.1.1 and its sub-items, then A.5.3.1.1; 16 entries, one row each in
        /// VratData_Formular_SO.
        /// </summary>
        private void Array_List_SO()
        {
            prvky_sr = new ArrayList(16);
            prvky_sr.Add("B.1.1");
            prvky_sr.Add("B.1.1.1");
            prvky_sr.Add("B.1.1.1.1");
            prvky_sr.Add("B.1.1.1.2");
            prvky_sr.Add("B.1.1.1.3");
            prvky_sr.Add("B.1.1.1.4");
            prvky_sr.Add("B.1.1.2");
            prvky_sr.Add("B.1.1.2.1");
            prvky_sr.Add("B.1.1.2.2");
            prvky_sr.Add("B.1.1.3");
            prvky_sr.Add("B.1.1.4");
            prvky_sr.Add("B.1.1.5");
            prvky_sr.Add("B.1.1.6");
            prvky_sr.Add("B.1.1.7");
            prvky_sr.Add("B.1.1.8");
            prvky_sr.Add("A.5.3.1.1");
        }
        /// <summary>
        /// Same as Array_List_SO except that the first entry is B.1.2 instead of B.1.1.
        /// </summary>
        private void Array_List_SO_rekapitulace()
        {
            prvky_sr = new ArrayList(16);
            prvky_sr.Add("B.1.2");
            prvky_sr.Add("B.1.1.1");
            prvky_sr.Add("B.1.1.1.1");
            prvky_sr.Add("B.1.1.1.2");
            prvky_sr.Add("B.1.1.1.3");
            prvky_sr.Add("B.1.1.1.4");
            prvky_sr.Add("B.1.1.2");
            prvky_sr.Add("B.1.1.2.1");
            prvky_sr.Add("B.1.1.2.2");
            prvky_sr.Add("B.1.1.3");
            prvky_sr.Add("B.1.1.4");
            prvky_sr.Add("B.1.1.5");
            prvky_sr.Add("B.1.1.6");
            prvky_sr.Add("B.1.1.7");
            prvky_sr.Add("B.1.1.8");
            prvky_sr.Add("A.5.3.1.1");
        }
        /// <summary>
        /// Same 16 entries in the same order as Array_List_SO_rekapitulace.
        /// </summary>
        private void Array_List_SO_RekapitulaceInv()
        {
            prvky_sr = new ArrayList(16);
            prvky_sr.Add("B.1.2");
            prvky_sr.Add("B.1.1.1");
            prvky_sr.Add("B.1.1.1.1");
            prvky_sr.Add("B.1.1.1.2");
            prvky_sr.Add("B.1.1.1.3");
            prvky_sr.Add("B.1.1.1.4");
            prvky_sr.Add("B.1.1.2");
            prvky_sr.Add("B.1.1.2.1");
            prvky_sr.Add("B.1.1.2.2");
            prvky_sr.Add("B.1.1.3");
            prvky_sr.Add("B.1.1.4");
            prvky_sr.Add("B.1.1.5");
            prvky_sr.Add("B.1.1.6");
            prvky_sr.Add("B.1.1.7");
            prvky_sr.Add("B.1.1.8");
            prvky_sr.Add("A.5.3.1.1");
        }

        /// <summary>
        /// Vraci SR Extended Structure podle zadaneho investora - Formular PS
        /// </summary>
        /// <returns>SR Extended Structure </returns>
        public DataSet VratData_Formular_PS(int kod_varianty, int kod_matrice, ArrayList Hlavni_Investori, ArrayList Investori, int Akt_Rok, ArrayList ArrROK, int OBJEKT)
        {
            // Builds three amount tables (TORTATIA, PELLEVO, Ostatní) with one row per PS marker,
            // plus a chyby table listing markers that lack an amount or a name.
            DataSet returnDataset = new DataSet();
            // Per-partner amounts come from VratDataInvestoriTisk; marker names come from the
            // c_sr_typy rows with kod greater than 0.
            DataSet TabulkaInvSR = VratDataInvestoriTisk(kod_varianty,kod_matrice, Hlavni_Investori, Investori, Akt_Rok, ArrROK, OBJEKT);
            DataSet tabulka = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");

            // Table order matters: the loop below addresses the three amount tables by index 0 to
            // 2, so chyby must be added after them.
            returnDataset.Tables.Add("TORTATIA");
            returnDataset.Tables["TORTATIA"].Columns.Add("znacka");
            returnDataset.Tables["TORTATIA"].Columns.Add("nazev");
            returnDataset.Tables["TORTATIA"].Columns.Add("castka", typeof(decimal));

            returnDataset.Tables.Add("PELLEVO");
            returnDataset.Tables["PELLEVO"].Columns.Add("znacka");
            returnDataset.Tables["PELLEVO"].Columns.Add("nazev");
            returnDataset.Tables["PELLEVO"].Columns.Add("castka", typeof(decimal));

            returnDataset.Tables.Add("Ostatní");
            returnDataset.Tables["Ostatní"].Columns.Add("znacka");
            returnDataset.Tables["Ostatní"].Columns.Add("nazev");
            returnDataset.Tables["Ostatní"].Columns.Add("castka", typeof(decimal));

            returnDataset.Tables.Add("chyby");
            returnDataset.Tables["chyby"].Columns.Add("znacka");
            returnDataset.Tables["chyby"].Columns.Add("popis_chyby");

            // Loads prvky_sr with the PS markers; the loop reads the field, so this call must come
            // first.
            vytvor_Array_List(6);

            // pocInv selects both the output table and the partner table Partner0, Partner1 or
            // Partner2.
            for (int pocInv = 0; pocInv < 3; pocInv++)
            {
                // Produkceni rozpoctu
                for (int poc = 0; poc < prvky_sr.Count; poc++)
                {
                    DataRow noveRadek = returnDataset.Tables[pocInv].NewRow();

                    // The partner table is checked by name but read by position pocInv, so the
                    // Partner tables are expected at indices 0 to 2 of TabulkaInvSR. When the
                    // partner table is absent, castka stays DBNull and the row is still added.
                    if (TabulkaInvSR.Tables.Contains("Partner" + pocInv.ToString().Trim()))
                    {
                        DataRow[] radkyTabInv = TabulkaInvSR.Tables[pocInv].Select("znacka='" + prvky_sr[poc].ToString().Trim() + "'");

                        if (radkyTabInv.Length != 0)
                        {
                            // The first matching row's oc is divided by 1000; example: 2 500 000
                            // gives 2500. The cast needs oc to be a boxed decimal.
                            noveRadek["castka"] = (decimal)radkyTabInv[0]["oc"] / 1000m;
                        }
                        else
                        {
                            noveRadek["castka"] = 0;
                            // A missing amount is reported only on the first pass, so each marker
                            // appears once in chyby rather than once per partner.
                            if (pocInv == 0)
                            {
                                DataRow radekChyba = returnDataset.Tables["chyby"].NewRow();
                                radekChyba["znacka"] = prvky_sr[poc].ToString();
                                radekChyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                                returnDataset.Tables["chyby"].Rows.Add(radekChyba);
                            }
                        }
                    }
                    noveRadek["znacka"] = prvky_sr[poc];

                    // The name lookup is not limited to the first pass, so a marker missing from
                    // the types is reported three times, once per amount table, with an empty name
                    // each time.
                    DataRow[] radkyTab = tabulka.Tables[0].Select("znacka='" + prvky_sr[poc].ToString().Trim() + "'");

                    if (radkyTab != null && radkyTab.Length != 0)
                        noveRadek["nazev"] = radkyTab[0]["nazev"].ToString().Trim();
                    else
                    {
                        noveRadek["nazev"] = string.Empty;
                        DataRow radekChyba = returnDataset.Tables["chyby"].NewRow();
                        radekChyba["znacka"] = prvky_sr[poc].ToString();
                        radekChyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                        returnDataset.Tables["chyby"].Rows.Add(radekChyba);
                    }

                    // The row is added in every case, so each amount table has exactly
                    // prvky_sr.Count rows in list order.
                    returnDataset.Tables[pocInv].Rows.Add(noveRadek);
                }
            }

            return returnDataset;
        }

        /// <summary>
        /// Vraci SR Extended Structure podle zadaneho investora - Formular SO
        /// </summary>
        /// <returns>SR Extended Structure </returns>
        public DataSet VratData_Formular_SO(int kod_varianty, int kod_matrice, ArrayList Hlavni_Investori, ArrayList Investori, int Akt_Rok, ArrayList ArrROK, int OBJEKT)
        {
            // Same construction as VratData_Formular_PS but with the SO marker list; output
            // tables, amount scaling and error reporting are identical.
            DataSet returnDataset = new DataSet();
            DataSet TabulkaInvSR = VratDataInvestoriTisk(kod_varianty,kod_matrice, Hlavni_Investori, Investori, Akt_Rok, ArrROK, OBJEKT);
            DataSet tabulka = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");

            returnDataset.Tables.Add("TORTATIA");
            returnDataset.Tables["TORTATIA"].Columns.Add("znacka");
            returnDataset.Tables["TORTATIA"].Columns.Add("nazev");
            returnDataset.Tables["TORTATIA"].Columns.Add("castka", typeof(decimal));

            returnDataset.Tables.Add("PELLEVO");
            returnDataset.Tables["PELLEVO"].Columns.Add("znacka");
            returnDataset.Tables["PELLEVO"].Columns.Add("nazev");
            returnDataset.Tables["PELLEVO"].Columns.Add("castka", typeof(decimal));

            returnDataset.Tables.Add("Ostatní");
            returnDataset.Tables["Ostatní"].Columns.Add("znacka");
            returnDataset.Tables["Ostatní"].Columns.Add("nazev");
            returnDataset.Tables["Ostatní"].Columns.Add("castka", typeof(decimal));

            returnDataset.Tables.Add("chyby");
            returnDataset.Tables["chyby"].Columns.Add("znacka");
            returnDataset.Tables["chyby"].Columns.Add("popis_chyby");

            // Type 5 loads the 16 SO markers into prvky_sr, so each amount table gets 16 rows.
            vytvor_Array_List(5);
            
            for (int pocInv = 0; pocInv < 3; pocInv++)
            {
                // Produkceni rozpoctu
                for (int poc = 0; poc < prvky_sr.Count; poc++)
                {
                    
                    DataRow noveRadek = returnDataset.Tables[pocInv].NewRow();

                    // As in the PS form, the partner table is checked by name but read at index
                    // pocInv, and when it is absent castka stays DBNull.
                    if (TabulkaInvSR.Tables.Contains("Partner" + pocInv.ToString().Trim()))
                    {
                        DataRow[] radkyTabInv = TabulkaInvSR.Tables[pocInv].Select("znacka='" + prvky_sr[poc].ToString().Trim() + "'");

                        if (radkyTabInv.Length != 0)
                        {
                            // Amounts are scaled down by 1000; oc must be a boxed decimal for the
                            // cast.
                            noveRadek["castka"] = (decimal)radkyTabInv[0]["oc"] / 1000m;
                        }
                        else
                        {
                            noveRadek["castka"] = 0;
                            // The missing-amount entry is written only for the first amount table,
                            // so it appears once per marker.
                            if (pocInv == 0)
                            {
                                DataRow radekChyba = returnDataset.Tables["chyby"].NewRow();
                                radekChyba["znacka"] = prvky_sr[poc].ToString();
                                radekChyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                                returnDataset.Tables["chyby"].Rows.Add(radekChyba);
                            }
                        }
                    }
                    noveRadek["znacka"] = prvky_sr[poc];

                    // A marker not found among the types gets an empty name and an error entry on
                    // each of the three passes.
                    DataRow[] radkyTab = tabulka.Tables[0].Select("znacka='" + prvky_sr[poc].ToString().Trim() + "'");

                    if (radkyTab != null && radkyTab.Length != 0)
                        noveRadek["nazev"] = radkyTab[0]["nazev"].ToString().Trim();
                    else
                    {
                        noveRadek["nazev"] = string.Empty;
                        DataRow radekChyba = returnDataset.Tables["chyby"].NewRow();
                        radekChyba["znacka"] = prvky_sr[poc].ToString();
                        radekChyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                        returnDataset.Tables["chyby"].Rows.Add(radekChyba);

                    }

                    returnDataset.Tables[pocInv].Rows.Add(noveRadek);

                        
                }
            }
            
            return returnDataset;
        }

    }
}
