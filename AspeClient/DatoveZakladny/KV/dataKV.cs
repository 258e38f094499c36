/*
 * Loads one KV list for a DZ and a node, and keeps three views of it: _dsKV holds the list's
 * positions from c_kv_pkv, _datasetVzorceAKoef holds the formulas and coefficients, and
 * _vypocetDataSetKV holds the POL, formula and coefficient rows used for calculation. InitData
 * fills all three and must run before any other method, because they all read this state.
 * OsetritZmenuVzorce keeps the working set and the calculation set in step when a formula is
 * edited. A snapshot taken during loading lets either SaveData overload tell new, changed and
 * removed rows apart: one writes directly through the module, the other queues the differences
 * into a multi-save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeShared;
using AspeShared.Vypocet_KVSR.KV;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV;


namespace AspeClient.DatoveZakladny.KV
{
    public class dataKV : IKV_Control_Data, IKVSR_Control_Data
    {
        /// <summary>
        /// Key of the KV list; InitData selects c_kv_pkv rows whose k_kv equals it.
        /// </summary>
        public int _iKod_do_C_KV_SEZNAM;
        /// <summary>
        /// DZ code, -1 until InitData runs; SaveData() writes it into formula rows whose k_str_dz
        /// is null or -1.
        /// </summary>
        public int _kodDZ = -1;
        /// <summary>
        /// Node code; SaveData() stores new coefficient rows under it and re-saves rows whose
        /// k_str_dz differs from it.
        /// </summary>
        public int _kodUzlu = -1;
        /// <summary>
        /// Working set with tables d_kv_vzorce and d_kv_koef. It comes from VratVzorceAKoef, is cut
        /// down to non-negative keys, and is then extended with missing formulas and coefficients.
        /// </summary>
        private DataSet _datasetVzorceAKoef = null;
        /// <summary>
        /// Copy of the working set, taken after negative-keyed rows are dropped but before InitData
        /// adds rows; both SaveData overloads compare against it.
        /// </summary>
        private DataSet _OLD_datasetVzorceAKoef = null;
        /// <summary>
        /// Positions of the list, read with the columns in IN and ordered by setrid; VratDataStromu
        /// and JePovolenaEditace read it.
        /// </summary>
        private DataSet _dsKV = null;
        /// <summary>
        /// Calculation dataset; InitData disposes it and builds it again on each call.
        /// </summary>
        public VypocetniDataset_KV _vypocetDataSetKV = null;

        public dataKV() { }

        public DataTable VratStrukturuObjektu()
        {
            return null; // není implementováno.
        }
        /// <summary>
        /// Counts how often s2 occurs in s. Each search starts one character after the last hit, so
        /// overlapping hits count. Example: s "{a}+{b}" with s2 "{" finds index 0, then index 4,
        /// then nothing from 5, so it returns 2.
        /// </summary>
        private int vratPocet(string s, string s2)
        {
            int iOd = -1;
            int i;
            int pocet = 0;
            while ((i = s.IndexOf(s2, iOd + 1)) != -1)
            {
                iOd = i;
                pocet++;
            }
            return pocet;
        }

        /// <summary>
        /// Rebuilds every field from the server for the given list, DZ and node, and may store new
        /// formula rows on the server while doing so. A second call replaces all earlier state.
        /// </summary>
        public void InitData(int iKod_do_C_KV_SEZNAM /* pro vzorce - kotveni*/, int KodDZ, int kodUzlu)
        {
            _iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;
            _kodDZ = KodDZ;
            _kodUzlu = kodUzlu;

            string[] IN = {"kod",
                           "vzorec",
                           "k_predch",
                           "k_typ_pkv",
                           "setrid",
                           "typ_vypoctu",
                           "poradi_vypoctu"
                              };
            // The ORDER BY travels inside the predicate, so POL rows and tree rows follow setrid
            // order.
            string predikat = string.Format("k_kv={0} ORDER by setrid", iKod_do_C_KV_SEZNAM);

            // On a repeated call the previous sets are released before new ones are loaded.
            if (_dsKV != null)
            {
                _dsKV.Dispose();
                _datasetVzorceAKoef.Dispose();
                _OLD_datasetVzorceAKoef.Dispose();
            }

            ImodulDatoveZakladny modulDatoveZaklady = SharedObjectsDZ.ModulDatoveZakladny;
            _dsKV = modulDatoveZaklady.VratVlastnostiZTabulky("c_kv_pkv", IN, predikat);
            // Formulas stored at DZ level; when a position has no formula in the working set, its
            // text is taken from here first.
            string Pred = string.Format("(k_str_dz={0})", KodDZ);
            string[] csloupce = { "*" };
            DataSet dsTmpVzorce2 = (DataSet)modulDatoveZaklady.VratVlastnostiZTabulky("d_kv_vzorce", csloupce, Pred);

            _datasetVzorceAKoef = modulDatoveZaklady.VratVzorceAKoef(iKod_do_C_KV_SEZNAM, KodDZ, kodUzlu);

            int iRadek;
            ////odebereni nepotrebnych koeficientu
            for( iRadek=0;iRadek<_datasetVzorceAKoef.Tables["d_kv_koef"].Rows.Count;)
            {
                // The index moves on only when no row was removed, because RemoveAt shifts the
                // next row into the same index. Coefficient rows with a negative k_vzorec are
                // dropped.
                if((int)_datasetVzorceAKoef.Tables["d_kv_koef"].Rows[iRadek]["k_vzorec"]<0)
                {
                    _datasetVzorceAKoef.Tables["d_kv_koef"].Rows.RemoveAt(iRadek);
                }
                else
                {
                    iRadek++;
                }
            }
            //odebereni nepotrebnych vzorcu
            for( iRadek=0;iRadek<_datasetVzorceAKoef.Tables["d_kv_vzorce"].Rows.Count;)
            {
                // Same pattern for formulas: rows with a negative kod are dropped, and the
                // snapshot below is taken right after this.
                if((int)_datasetVzorceAKoef.Tables["d_kv_vzorce"].Rows[iRadek]["kod"]<0)
                {
                    _datasetVzorceAKoef.Tables["d_kv_vzorce"].Rows.RemoveAt(iRadek);
                }
                else
                {
                    iRadek++;
                }
            }


            //pro ulozene poznacime stare stavy
            _OLD_datasetVzorceAKoef = _datasetVzorceAKoef.Copy();

            // The snapshot now holds only loaded rows. Formulas and coefficients added below exist
            // only in the working set, so SaveData(CSaveMultiPriprava) sees them as new.
            if (_vypocetDataSetKV != null)
                _vypocetDataSetKV.Dispose();
            _vypocetDataSetKV = new VypocetniDataset_KV();
            DataRow r_pol = null;
            DataRow[] rows_vzorce = null;

            string[] inPom = { "znacka", "typ_pkv" };
            DataRow rowC_kv_typy = null;
            // For each position: build a POL row, find its formula by k_pkv, and create the
            // formula with its catalogue coefficients if the position has formula text but no
            // formula row.
            foreach (DataRow rowCKVpkv in _dsKV.Tables[0].Rows)
            {
                r_pol = _vypocetDataSetKV.POL.NewPOLRow();
                r_pol["kod"] = (int)rowCKVpkv["kod"];
                r_pol["k_predch"] = rowCKVpkv["k_predch"];
                // Convert.ToInt32 accepts any numeric column type.
                r_pol["typ_vypoctu"] = System.Convert.ToInt32(rowCKVpkv["typ_vypoctu"]);
                rows_vzorce = _datasetVzorceAKoef.Tables["d_kv_vzorce"].Select(string.Format("k_pkv = {0}", rowCKVpkv["kod"]));
                // Only positions with non-empty vzorec text get a missing formula created; the
                // others keep whatever rows_vzorce already found.
                if (rowCKVpkv["vzorec"] != DBNull.Value && rowCKVpkv["vzorec"].ToString() != "")
                {
                    //pokud vzorec pro pozici neexistuje, je nutno jej pridat.
                    if (rows_vzorce == null || rows_vzorce.Length == 0)
                    {
                        DataSet dsTabulka = modulDatoveZaklady.VytvorNovouVetu("d_kv_vzorce");
                        dsTabulka.Tables[0].Rows[0]["k_str_dz"] = kodUzlu;
                        dsTabulka.Tables[0].Rows[0]["k_pkv"] = rowCKVpkv["kod"];
                        if (dsTmpVzorce2 != null && dsTmpVzorce2.Tables.Count > 0)
                        {

                            // The new formula's text is the first DZ-level formula for the same
                            // k_pkv if one exists; otherwise it is the position's own vzorec text.
                            DataRow[] nNajii = dsTmpVzorce2.Tables[0].Select(string.Format("k_pkv={0}", rowCKVpkv["kod"]));
                            if (nNajii != null && nNajii.Length > 0)
                            {
                                dsTabulka.Tables[0].Rows[0]["vzorec"] = nNajii[0]["vzorec"];
                            }
                            else
                            {
                                dsTabulka.Tables[0].Rows[0]["vzorec"] = rowCKVpkv["vzorec"];
                            }

                        }
                        else
                        {
                            dsTabulka.Tables[0].Rows[0]["vzorec"] = rowCKVpkv["vzorec"];
                        }

                        dsTabulka.AcceptChanges();

                        // The new formula is stored on the server only when the node code is not
                        // -1; with -1 it stays local under the kod that VytvorNovouVetu gave it.
                        if ((int)dsTabulka.Tables[0].Rows[0]["k_str_dz"] != -1)
                        {
                            modulDatoveZaklady.UlozData(dsTabulka);
                        }

                        // From here on the position's vzorec column holds the formula's kod
                        // instead of its text; the coefficient rows below use it as k_vzorec.
                        rowCKVpkv["vzorec"] = dsTabulka.Tables[0].Rows[0]["kod"];
                        // Values follow the column order of d_kv_vzorce: kod, vzorec, k_str_dz,
                        // razitko, k_pkv.
                        _datasetVzorceAKoef.Tables["d_kv_vzorce"].Rows.Add(new object[]
                                        {
                                            dsTabulka.Tables[0].Rows[0]["kod"],
                                            dsTabulka.Tables[0].Rows[0]["vzorec"],
                                            dsTabulka.Tables[0].Rows[0]["k_str_dz"],
                                            dsTabulka.Tables[0].Rows[0]["razitko"],
                                            dsTabulka.Tables[0].Rows[0]["k_pkv"]
                                        });

                        // Selected again so that the new formula is found by the check below.
                        rows_vzorce = _datasetVzorceAKoef.Tables["d_kv_vzorce"].Select(string.Format("k_pkv = {0}", (int)rowCKVpkv["kod"]));
                        //vyhledani a pridani pripadnych koeficientu.
                        string PredikatC_KV_koef = string.Format("(k_pkv={0})", r_pol["kod"]);
                        string[] sl = { "*" };
                        // Every catalogue coefficient of the position is copied into d_kv_koef
                        // under the new formula.
                        DataSet ciselnikKoefi = modulDatoveZaklady.VratVlastnostiZTabulky("c_kv_koef", sl, PredikatC_KV_koef);
                        if ((ciselnikKoefi != null) && (ciselnikKoefi.Tables.Count > 0))
                        {
                            //prochazeni najitych rozpetek a pridani jejich definic do d_kv_koef.
                            foreach (DataRow rowCKVKoef2 in ciselnikKoefi.Tables[0].Rows)
                            {
                                //pridani noveho radku rozpetky
                                dsTabulka = modulDatoveZaklady.VratPrazdnouVetu("d_kv_koef");
                                dsTabulka.Tables[0].Rows[0]["znacka"] = rowCKVKoef2["znacka"];
                                dsTabulka.Tables[0].Rows[0]["koef"] = rowCKVKoef2["koef"];
                                dsTabulka.Tables[0].Rows[0]["k_vzorec"] = rowCKVpkv["vzorec"];
                                dsTabulka.Tables[0].Rows[0]["k_str_dz"] = kodUzlu;
                                // The row gets a server-side identity from VytvorNovouVetu only
                                // for a real node; for -1 the empty row is used as it is.
                                if (kodUzlu != -1)
                                {
                                    dsTabulka = modulDatoveZaklady.VytvorNovouVetu(dsTabulka);
                                }
                                // Values follow the column order of d_kv_koef: kod, znacka, koef,
                                // razitko, k_vzorec, k_str_dz.
                                _datasetVzorceAKoef.Tables["d_kv_koef"].Rows.Add(new object[]
                                        {
                                            dsTabulka.Tables[0].Rows[0]["kod"],
                                            dsTabulka.Tables[0].Rows[0]["znacka"],
                                            dsTabulka.Tables[0].Rows[0]["koef"],
                                            dsTabulka.Tables[0].Rows[0]["razitko"],
                                            dsTabulka.Tables[0].Rows[0]["k_vzorec"],
                                            dsTabulka.Tables[0].Rows[0]["k_str_dz"]
                                        });

                            }
                        }
                    }

                }

                if (rows_vzorce != null && rows_vzorce.Length != 0)
                {
                    // When several formula rows match, only the first is linked to the position.
                    r_pol["k_vzorec"] = (int)rows_vzorce[0]["kod"];
                    /*********** vzorec pro edit box se stejnymi radky jako po vypoctu *****************/
                    if (KodDZ == kodUzlu)
                    {
                        DataRow[] rows_koef = _datasetVzorceAKoef.Tables["d_kv_koef"].Select(string.Format("k_vzorec={0}", r_pol["k_vzorec"]));
                        DataRow[] rows_vzorec = _datasetVzorceAKoef.Tables["d_kv_vzorce"].Select(string.Format("kod={0}", r_pol["k_vzorec"]));
                        if (rows_vzorec.Length != 0)
                        {
                            // Number of rows to add is the count of "{" minus the existing
                            // coefficient rows. Example: "{A}*{B}+{C}" with a row for A gives 3 -
                            // 1 = 2.
                            int pocetProStandardniVzorec = vratPocet(rows_vzorec[0]["vzorec"].ToString(), "{") - rows_koef.Length;
                            int x1 = -1;
                            int x2 = -1;
                            string str = "";
                            bool existuje = false;
                            for (int iVyskyt = 0; iVyskyt < pocetProStandardniVzorec; iVyskyt++)
                            {
                                // Moves to the next {...} pair while the current name is empty or
                                // already has a row, and stops when no pair is left. Trace for
                                // "{A}*{B}+{C}" with A present: braces at 0 and 2 give A, which
                                // exists, so braces at 4 and 6 give B, which is added. On the next
                                // pass B is found again as the row just added, so the loop moves
                                // on to C at 8 and 10.
                                while (((str == "") || (_datasetVzorceAKoef.Tables["d_kv_koef"].Select(string.Format("(znacka='{0}')AND(k_vzorec={1})", str, r_pol["k_vzorec"])).Length != 0)) && (!existuje || ((x1 != -1) && (x2 != -1))))
                                {
                                    existuje = true;
                                    x1 = (rows_vzorec[0]["vzorec"].ToString()).IndexOf("{", x1 + 1);
                                    x2 = (rows_vzorec[0]["vzorec"].ToString()).IndexOf("}", x2 + 1);
                                    // A name is cut out only when the closing brace lies after the
                                    // opening one; otherwise str becomes "" and nothing is added.
                                    if (((x1 != -1) || (x2 != -1)) && (x2 > x1))
                                    {
                                        str = rows_vzorec[0]["vzorec"].ToString().Substring(x1 + 1, x2 - x1 - 1);
                                    }
                                    else
                                        str = "";
                                }
                                if (str != "")
                                {
                                    // Apostrophes in the name are doubled inside the quoted
                                    // literal.
                                    string PredikatC_KV_koef = string.Format("(k_pkv={0})AND(znacka='{1}')", r_pol["kod"], str.Replace("'", "''"));
                                    string[] sl = { "koef" };
                                    DataSet ciselnikKoefi = modulDatoveZaklady.VratVlastnostiZTabulky("c_kv_koef", sl, PredikatC_KV_koef);
                                    // The coefficient is 1 when the catalogue has no row; the
                                    // failed lookup is swallowed.
                                    decimal dc_Koef_v_pomocny = 1;
                                    try
                                    {
                                        dc_Koef_v_pomocny = ((decimal)(ciselnikKoefi.Tables[0].Rows[0]["koef"]));
                                    }
                                    catch { } //pokud nenajde tak to vyhodi mala NULL chybu, kterou probrat nepotrebuje, na aktualni vzorec v programu to nema vliv
                                    // Placeholder row with kod -1 and no razitko; SaveData()
                                    // stores rows with kod -1 as new rows of the node.
                                    _datasetVzorceAKoef.Tables["d_kv_koef"].Rows.Add(new object[]
                                                    {
                                                        -1,
                                                        str,
                                                        dc_Koef_v_pomocny,
                                                        DBNull.Value,
                                                        r_pol["k_vzorec"],
                                                        KodDZ
                                                    });
                                }
                            }
                        }

                    }
                    /*********** vzorec pro edit box se stejnymi radky jako po vypoctu *****************/

                }

                // poradi_vypoctu is copied only when it is a boxed Int32; otherwise the POL column
                // keeps its default.
                if (rowCKVpkv["poradi_vypoctu"] is Int32)
                {
                    r_pol["poradi_vypoctu"] = System.Convert.ToInt32(rowCKVpkv["poradi_vypoctu"]);

                }
                // Every position starts with a price of 0; VratAktualniCeny reports this column.
                r_pol["CENA"] = 0M;
                r_pol["k_typ_pkv"] = (int)rowCKVpkv["k_typ_pkv"];

                // Position type lookup by k_typ_pkv; Rows[0] requires that the type row exists.
                rowC_kv_typy = AspeClient.modulAspe.GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)rowCKVpkv["k_typ_pkv"], inPom).Tables[0].Rows[0];
                r_pol["znacka"] = (string)rowC_kv_typy["znacka"];
                r_pol["typ_pkv"] = System.Convert.ToInt32(rowC_kv_typy["typ_pkv"]);

                try
                {// někdy hlásí chybu, protože je kolize v PK, hlavně na záznamech pravé/levé položky -> pokud rozdílné k_predch, nemelo by byt kolizi, PK je "kod", "k_predch"
                    _vypocetDataSetKV.Tables["POL"].Rows.Add(r_pol);
                }
                catch
                { }
            }


            // Null formula texts are also written back as "" into the working set, which lets
            // VratDataStromu cast them to string later.
            foreach (DataRow rowC_KV_vzorce in _datasetVzorceAKoef.Tables["d_kv_vzorce"].Rows)
            {
                r_pol = _vypocetDataSetKV.r_kv_vzorce.Newr_kv_vzorceRow();
                r_pol["kod"] = (int)rowC_KV_vzorce["kod"];
                if (rowC_KV_vzorce["vzorec"] == DBNull.Value)
                    rowC_KV_vzorce["vzorec"] = "";
                r_pol["vzorec"] = (string)rowC_KV_vzorce["vzorec"];
                _vypocetDataSetKV.Tables["r_kv_vzorce"].Rows.Add(r_pol);
            }
            // Non-decimal coefficients become 0 and non-string marks become "" in the calculation
            // set.
            foreach (DataRow rowC_KV_koef in _datasetVzorceAKoef.Tables["d_kv_koef"].Rows)
            {
                r_pol = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
                r_pol["k_vzorec"] = (int)rowC_KV_koef["k_vzorec"];
                r_pol["koef"] = rowC_KV_koef["koef"] is decimal ? (decimal)rowC_KV_koef["koef"] : 0M;
                r_pol["znacka"] = rowC_KV_koef["znacka"] is string ? (string)rowC_KV_koef["znacka"] : "";
                _vypocetDataSetKV.r_kv_koef.Rows.Add(r_pol);
            }
        }


        public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce,
            DropDownFormInKV dropik, int iKodVzorce)
        {

        }




        /// <summary>
        /// Builds the tree data from state filled by InitData: one PolozkyStromu row per position
        /// in _dsKV order, with mark, name, icon and formula link, followed by all formulas and
        /// coefficients of the working set.
        /// </summary>
        public KVSR_Dataset VratDataStromu()
        {
            KVSR_Dataset dt = new KVSR_Dataset();

            string[] inP = { "znacka", "nazev", "k_ikona", "typ_pkv" };
            DataRow DataRow_znacek = null;
            DataRow[] row_V = null;
            foreach (DataRow rowCKVpkv in _dsKV.Tables[0].Rows)
            {
                DataSet ds = AspeClient.modulAspe.GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)rowCKVpkv["k_typ_pkv"], inP);
                DataRow_znacek = ds.Tables[0].Rows[0];
                DataRow lRow = null;
                lRow = dt.PolozkyStromu.NewRow();
                lRow["kod"] = (int)rowCKVpkv["kod"];
                lRow["k_predch"] = rowCKVpkv["k_predch"];
                lRow["znacka"] = DataRow_znacek["znacka"].ToString();
                lRow["popis"] = DataRow_znacek["nazev"].ToString();
                // infocislo stays unset when poradi_vypoctu cannot be converted, for example when
                // it is DBNull.
                try
                {
                    lRow["infocislo"] = System.Convert.ToInt32(rowCKVpkv["poradi_vypoctu"]);
                }
                catch { }
                lRow["k_ikona"] = (int)DataRow_znacek["k_ikona"];
                dt.PolozkyStromu.Rows.Add(lRow);
                row_V = _datasetVzorceAKoef.Tables["d_kv_vzorce"].Select(string.Format("k_pkv = {0}", (int)rowCKVpkv["kod"]));
                if (row_V != null && row_V.Length != 0)
                {
                    // The row is already in the table; it is the same object, so k_vzorec set here
                    // stays on it.
                    lRow["k_vzorec"] = (int)row_V[0]["kod"];
                }
            }



            foreach (DataRow rowkvVzorce2 in _datasetVzorceAKoef.Tables["d_kv_vzorce"].Rows)
            {
                // The cast relies on InitData having replaced null formula texts with "".
                dt.Vzorce.AddVzorceRow((int)rowkvVzorce2["kod"], (string)rowkvVzorce2["vzorec"]);
            }

            foreach (DataRow rowkvKoef in _datasetVzorceAKoef.Tables["d_kv_koef"].Rows)
            {
                DataRow lRow = null;
                lRow = dt.Koeficienty.NewRow();
                lRow["k_vzorec"] = (int)rowkvKoef["k_vzorec"];
                lRow["koef"] = rowkvKoef["koef"] is decimal ? (decimal)rowkvKoef["koef"] : 0M;
                lRow["znacka"] = rowkvKoef["znacka"] is string ? (string)rowkvKoef["znacka"] : "";
                dt.Koeficienty.Rows.Add(lRow);
            }





            return dt;
        }




        /// <summary>
        /// Applies an edited formula: stores the trimmed text, sets or deletes existing coefficient
        /// rows by mark, adds rows for marks not present yet, then rebuilds the formula's r_kv_koef
        /// rows from the result. Keys of tableKoef must be strings and values decimals, because of
        /// the casts. An unknown formula code changes nothing.
        /// </summary>
        public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec, System.Collections.Hashtable tableKoef)
        {
            DataRow[] rows;
            DataRow[] dr_systemKoef;
            System.Collections.IDictionaryEnumerator isystemKoef;

            rows = _datasetVzorceAKoef.Tables["d_kv_vzorce"].Select(string.Format("kod = {0}", iKodVzorce.ToString()));
            //jestli radek s timto kodem neni, tak je blbost dal seznum 
            if (rows == null || rows.Length == 0) return;
            // The working set gets the trimmed text, while the calculation set below gets the text
            // as passed.
            rows[0]["vzorec"] = novyVzorec.Trim();
            _datasetVzorceAKoef.Tables["d_kv_vzorce"].AcceptChanges();

            // vyhleda vsechny koeficienty tykajici se daneho vzorce
            rows = _datasetVzorceAKoef.Tables["d_kv_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            if (rows == null) return;

            DataRow r_koef; //radek z tabulky koeficientu
            bool existuje;

            // projede tabulku s koeficientama
            for (int i = 0; i < rows.Length; i++)
            {
                r_koef = rows[i];
                existuje = false;
                isystemKoef = tableKoef.GetEnumerator(); //nacte systemove koeficienty
                while (isystemKoef.MoveNext() == true)
                {
                    // Only the row's mark is trimmed before comparing; the key is used as it is.
                    if (r_koef["znacka"].ToString().Trim() == isystemKoef.Key.ToString())
                    { //nasel se radek s koeficientem, takze nastavi koeficient dle systemoveho
                        r_koef["koef"] = (decimal)isystemKoef.Value;
                        existuje = true;
                        break; //konci se napsanim
                    }
                }
                //overeni jestli se se to napsalo
                if (!existuje)
                    r_koef.Delete();
                //jestli ne, tak se smaze
            }
            // Rows with no matching key were marked deleted in the loop and are removed from the
            // table by AcceptChanges. Example: rows A and B with keys {A, C} leave A updated and B
            // gone; C is added next.
            _datasetVzorceAKoef.Tables["d_kv_koef"].AcceptChanges();

            // vyhleda vsechny koeficienty tykajici se daneho vzorce
            rows = _datasetVzorceAKoef.Tables["d_kv_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));

            // Second pass: adds a row for each key that none of the remaining rows of the formula
            // carries.
            isystemKoef = tableKoef.GetEnumerator();
            while (isystemKoef.MoveNext() == true)
            {
                // najde o jestli se v danem seznamu nachazi hodnota koeficientu
                existuje = false;
                for (int i = 0; i < rows.Length; i++)
                {
                    r_koef = rows[i];
                    if (r_koef["znacka"].ToString().Trim() == isystemKoef.Key.ToString())
                    {  // pokud se tam nachazi, koef se tam dal neprida
                        existuje = true;
                        break;
                    }
                }

                if (!existuje)
                {  // pokud koeficient se v nangenerovanem koeficientu nenachazi, tak se pouze 
                    r_koef = _datasetVzorceAKoef.Tables["d_kv_koef"].NewRow();
                    r_koef["k_vzorec"] = iKodVzorce;
                    r_koef["znacka"] = (string)isystemKoef.Key;
                    r_koef["koef"] = (decimal)isystemKoef.Value;
                    _datasetVzorceAKoef.Tables["d_kv_koef"].Rows.Add(r_koef);
                }
            }
            _datasetVzorceAKoef.Tables["d_kv_koef"].AcceptChanges();

            rows = _vypocetDataSetKV.r_kv_vzorce.Select(string.Format("kod = {0}", iKodVzorce.ToString()));
            if (rows.Length != 0)
            {
                rows[0]["vzorec"] = novyVzorec;
            }
            _vypocetDataSetKV.r_kv_vzorce.AcceptChanges();

            // All calculation coefficients of the formula are deleted and rebuilt from the working
            // set, so both sets end up with the same marks and values.
            dr_systemKoef = _vypocetDataSetKV.r_kv_koef.Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            if (dr_systemKoef != null && dr_systemKoef.Length != 0)
            {
                for (int i = 0; i < dr_systemKoef.Length; i++)
                {
                    dr_systemKoef[i].Delete();
                }
            }
            _vypocetDataSetKV.r_kv_koef.AcceptChanges();

            // Vlozi upraveny zaznam o vzorci do _vypocetDataSetKV
            dr_systemKoef = _datasetVzorceAKoef.Tables["d_kv_koef"].Select(string.Format("k_vzorec = {0}", iKodVzorce.ToString()));
            for (int i = 0; i < dr_systemKoef.Length; i++)
            {
                DataRow dr_vypKoef = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
                dr_vypKoef["k_vzorec"] = (int)dr_systemKoef[i]["k_vzorec"];
                // Every working row of this formula got its koef from a tableKoef value above, so
                // the decimal cast holds.
                dr_vypKoef["koef"] = (decimal)dr_systemKoef[i]["koef"];
                dr_vypKoef["znacka"] = (string)dr_systemKoef[i]["znacka"];
                _vypocetDataSetKV.r_kv_koef.Rows.Add(dr_vypKoef);
            }

            _vypocetDataSetKV.r_kv_koef.AcceptChanges();
        }




        /// <summary>
        /// Only column index 2 can be edited, and only for a position whose typ_vypoctu is 1; an
        /// unknown row code or any other column gives false.
        /// </summary>
        public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
        {
            //timto a principy CKV a CSR ovladame editovatelnost
            DataRow[] rows = null;
            switch (iIndexSloupce)
            {
                case 2:
                    rows = _dsKV.Tables["c_kv_pkv"].Select(string.Format("kod = {0}", iKodRadku));
                    if ((rows.Length != 0) && (System.Convert.ToInt32(rows[0]["typ_vypoctu"]) == 1))
                    {
                        return true;
                    }
                    break;
                default:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Sends the changes directly. Old coefficients whose kod is gone from the current set are
        /// deleted on the server. Coefficients that are new, or that belong to another node, are
        /// stored as new rows of this node and then removed from the set, so that the final
        /// UlozData does not save them a second time. Any exception from that final save is
        /// passed on to the caller.
        /// </summary>
        public System.Data.DataSet SaveData()
        {
            // Returns null on every path.
            ImodulDatoveZakladny modulDatoveZakladny = SharedObjectsDZ.ModulDatoveZakladny;
            if (_datasetVzorceAKoef != null)
            {
                // The direct per-row handling runs only when the set has more than one table;
                // otherwise only the final UlozData runs.
                if (_datasetVzorceAKoef.Tables.Count > 1)
                {
                    foreach (DataRow rkvVz in _datasetVzorceAKoef.Tables["d_kv_vzorce"].Rows)
                    {
                        if (rkvVz["k_str_dz"] == DBNull.Value || rkvVz["k_str_dz"].ToString() == "-1")
                        {
                            rkvVz["k_str_dz"] = _kodDZ;
                        }
                    }

                    ////// smazani neexistujiciho koeficientu
                    for (int i = 0; i < _OLD_datasetVzorceAKoef.Tables["d_kv_koef"].Rows.Count; i++)
                    {
                        // An old coefficient whose int kod is no longer in the working set is
                        // deleted on the server. Example: snapshot kods 10 and 11 with working kod
                        // 10 deletes 11.
                        DataRow rOldKoef = _OLD_datasetVzorceAKoef.Tables["d_kv_koef"].Rows[i];
                        if (rOldKoef["kod"] is int)
                        {
                            if (_datasetVzorceAKoef.Tables["d_kv_koef"].Select("kod = " + rOldKoef["kod"].ToString()).Length == 0)
                            {
                                modulDatoveZakladny.OdstranData("KV_Koef", (int)rOldKoef["kod"]);
                            }
                        }
                    }


                    // vyhleda jestli se v datech nachazi koeficient pro ulozeni
                    bool[] pole = new bool[_datasetVzorceAKoef.Tables["d_kv_koef"].Rows.Count];
                    // pole[i] records that row i was stored separately as a new row, so it can be
                    // removed before the final save.
                    for (int i = 0; i < _datasetVzorceAKoef.Tables["d_kv_koef"].Rows.Count; i++)
                    {
                        DataRow r_koef = _datasetVzorceAKoef.Tables["d_kv_koef"].Rows[i];
                        pole[i] = false;
                        //pokud je novy kdef, ulozi se. pokud je stary, ale v jinem datovem zakl, ulozi se take.
                        if (r_koef["kod"].ToString() == "-1" || (r_koef["k_str_dz"] != DBNull.Value && (int)r_koef["k_str_dz"] != _kodUzlu))
                        {
                            // The new row copies mark, value and formula link, and is stored under
                            // the current node.
                            DataSet dsKoef = modulDatoveZakladny.VytvorNovouVetu("d_kv_koef");
                            dsKoef.Tables["d_kv_koef"].Rows[0]["k_str_dz"] = _kodUzlu;
                            dsKoef.Tables["d_kv_koef"].Rows[0]["znacka"] = r_koef["znacka"];
                            dsKoef.Tables["d_kv_koef"].Rows[0]["koef"] = r_koef["koef"];
                            dsKoef.Tables["d_kv_koef"].Rows[0]["k_vzorec"] = r_koef["k_vzorec"];

                            foreach (DataRow rowC_kv_koef in dsKoef.Tables["d_kv_koef"].Rows)
                            {
                                if ((rowC_kv_koef["k_vzorec"] is Int32) && (int)rowC_kv_koef["k_vzorec"] < 0)
                                {
                                    rowC_kv_koef["k_vzorec"] = (int)rowC_kv_koef["k_vzorec"];
                                }
                            }

                            // Only rows in Modified state are sent; when GetChanges finds none,
                            // nothing is stored.
                            DataSet ds = dsKoef.GetChanges(DataRowState.Modified);
                            if (ds != null)
                            { //vyse ulozime znovu vytvoreny zaznam
                                modulDatoveZakladny.UlozData(ds);
                            }

                            pole[i] = true;
                        }
                    }


                    // pole indexes follow the original row order, while poz advances only past
                    // kept rows, because RemoveAt shifts later rows down. Example: pole {true,
                    // false, true} removes at 0, moves poz to 1, then removes at 1, so only the
                    // middle row remains.
                    int poz = 0;
                    foreach (bool t in pole)
                    {
                        if (t)
                        {
                            _datasetVzorceAKoef.Tables["d_kv_koef"].Rows.RemoveAt(poz);
                        }
                        else
                        {
                            poz++;
                        }
                    }
                }
                try
                {
                    modulDatoveZakladny.UlozData(_datasetVzorceAKoef);
                }
                catch
                {
                    throw;
                }
            }

            return null;
        }

        /// <summary>
        /// Queues the differences into MultiSejvik instead of saving directly. Nothing is queued
        /// when the snapshot has no formula rows. If anything throws, the finally block calls
        /// RemoveAllData on MultiSejvik, and the exception still reaches the caller.
        /// </summary>
        public void SaveData(CSaveMultiPriprava MultiSejvik)
        {
            bool bUspech = false;
            try
            {
                CPrvekSaveMultiPriprava SejvikVzorce = null;
                if ((_OLD_datasetVzorceAKoef != null) && (_OLD_datasetVzorceAKoef.Tables["d_kv_vzorce"] != null) &&
                    (_OLD_datasetVzorceAKoef.Tables["d_kv_vzorce"].Rows.Count > 0))
                {
                    // The formula element is filled by comparing the snapshot with the current
                    // rows and is linked to the coefficient element through k_vzorec.
                    SejvikVzorce = MultiSejvik.NovyPrvek("d_kv_vzorce");
                    SejvikVzorce.PridatTabulkuPorovnanim(
                        _OLD_datasetVzorceAKoef.Tables["d_kv_vzorce"],
                        _datasetVzorceAKoef.Tables["d_kv_vzorce"]);
                    SejvikVzorce.PridejVazbuNaJinyPrvek("d_kv_koef", "k_vzorec");
                    SejvikVzorce = MultiSejvik.NovyPrvek("d_kv_koef");

                    // Coefficient rows with a null or blank mark are deleted, and the
                    // AcceptChanges below commits this before the comparison, so they are treated
                    // as absent. Example: a mark of " " trims to "" and its row is deleted.
                    for (int iKoef2 = 0; iKoef2 < _datasetVzorceAKoef.Tables["d_kv_koef"].Rows.Count; iKoef2++)
                    {
                        DataRow rSpecifikace = null;
                        rSpecifikace = _datasetVzorceAKoef.Tables["d_kv_koef"].Rows[iKoef2];
                        string sZnackaKoef;
                        if (rSpecifikace["znacka"] == DBNull.Value)
                        {
                            sZnackaKoef = "";
                        }
                        else
                        {
                            sZnackaKoef = ((string)rSpecifikace["znacka"]).Trim();
                        }
                        if (sZnackaKoef == "")
                        {
                            rSpecifikace.Delete();
                            continue;
                        }
                    }
                    _datasetVzorceAKoef.Tables["d_kv_koef"].AcceptChanges();
                    SejvikVzorce.PridatTabulkuPorovnanim(
                        _OLD_datasetVzorceAKoef.Tables["d_kv_koef"],
                        _datasetVzorceAKoef.Tables["d_kv_koef"]);
                }

                bUspech = true;
            }
            finally
            {
                if (!bUspech)
                {
                    MultiSejvik.RemoveAllData();
                }
            }
        }

        #region IKVSR_Control_Data Members

        /// <summary>
        /// One CENY row per POL row with its kod and CENA; the decimal cast relies on the CENA that
        /// InitData writes for every position.
        /// </summary>
        public KV_Dataset VratAktualniCeny()
        {
            KV_Dataset dt = new KV_Dataset();

            foreach (DataRow r_pol in _vypocetDataSetKV.Tables["POL"].Rows)
            {
                DataRow lRow = null;
                lRow = dt.CENY.NewRow();
                lRow["kod"] = (int)r_pol["kod"];

                lRow["CENA"] = (decimal)r_pol["CENA"];
                dt.CENY.Rows.Add(lRow);
            }



            return dt;
        }

        public void OsetritZmenuCeny(int kodRadku, decimal NovaCena)
        {

        }
        #endregion
    }
}
