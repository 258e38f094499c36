/*
 * Builds the DataSet that GenerujData returns for the element in param[0]. A flag read from the
 * parent IZakazka picks the path. On one path the result of usp_ExcelZpochybneneMnozstvi is
 * returned as it is. On the other, the raw tables of usp_ExcelZpochybneneMnozstviBR are read, and
 * each PolZP quantity of an item is split across the Dodatky rows that cover it, with one priced
 * row per split. Those rows go into a scratch table, are sorted and are copied into
 * ZpochybnenePolozky. Both paths apply pridejFirmu and pridejZavod and call AcceptChanges; null is
 * returned when the deciding table is empty.
 */
using System;

using System.Collections.Generic;

using System.Data;

using System.Linq;


using AspeServer.Interface;

using AspeSdilene.Enums;


using AspeShared;

using System.Collections;

using System.Data.SqlClient;
using Dodatky = AspeShared.Dodatky;




namespace AspeServer.Jadro

{
    class ses079S : JednoduchaTrida, ITisk

    {

        SortedList toSort = null;

        /// <summary>
        /// param[0] must be an IPrvek that is also an IVarianta and IRstrom, and its Parent must be
        /// an IZakazka. param[1] is converted to bool and becomes the second procedure parameter.
        /// </summary>
        public DataSet GenerujData(object[] param)

        {

            object[] paramsk = new object[2];

            IPrvek o = (IPrvek)param[0];



            paramsk[0] = ((IRstrom)(IVarianta)param[0]).KodVety;

            paramsk[1] = Convert.ToBoolean(param[1]);



            // The flag counts only when the returned object is a bool; a value of any other type
            // makes the condition false and takes the item-by-item path.
            object cerpaniDodatku = ((IZakazka)((IPrvek)(IVarianta)param[0]).Parent).VratVlastnost("isnull(cerpani_dodatku,0)");



            DataSet ds = null;

            if ((cerpaniDodatku is bool)?Convert.ToBoolean(cerpaniDodatku):false)

            {

                const string query = "usp_ExcelZpochybneneMnozstvi";

                var tables = new[] { "Stavba", "ZpochybnenePolozky" };

                ds = VratDataSet(query, paramsk, tables);

                // Only the second table, ZpochybnenePolozky, is checked; when it has no rows the
                // method returns null.
                if (ds != null && ds.Tables[1].Rows.Count != 0)

                {

                    ds = pridejFirmu(ds);

                    ds = pridejZavod(ds, o);

                    ds.AcceptChanges();

                    return ds;

                }

                else

                    ds = null;



            }

            else

            {

                const string query = "usp_ExcelZpochybneneMnozstviBR";

                var tables = new[] { "Stavba", "ZpochybnenePolozky", "Dodatky", "ZP", "Polozky", "PolDOD", "PolZP","Kontrola"};

                ds = VratDataSet(query, paramsk, tables);

                if (ds != null && ds.Tables["Polozky"].Rows.Count != 0)

                {

                    // These decimal-place counts come from the first Stavba row and feed every
                    // Round5 call below. Table lookups by name ignore case when only one table
                    // matches, so "stavba", "PolDod", "POlDOD" and "kontrola" resolve to the
                    // tables named in the array above.
                    int desetinneMistaMnozstvi = Convert.ToInt32(ds.Tables["stavba"].Rows[0]["mn_ZP"]);

                    int desetinneMistaCen = Convert.ToInt32(ds.Tables["stavba"].Rows[0]["zaokrOCZP"]);

                    int desetinneMistaJOC = Convert.ToInt32(ds.Tables["stavba"].Rows[0]["ZokrJOC"]);

                    int desetinneMistaMj = Convert.ToInt32(ds.Tables["stavba"].Rows[0]["zaokr_mn"]);

                    int poc = 0;

                    // dodatkyPolozky holds the PolDOD rows of the current item under the current
                    // dodatek. The selection of rows with a negative kod is the value it is reset
                    // to.
                    DataRow[] dodatkyPolozky = ds.Tables["PolDOD"].Select("kod<0");

                    DataRow dodatek = null;

                    // Clone copies only the schema. The two added columns serve as sort keys for
                    // the final ordering and are not copied back.
                    DataTable na = ds.Tables["ZpochybnenePolozky"].Clone();

                    na.Columns.Add("obdobiTR", typeof(String));
                    na.Columns.Add("znackaZP", typeof(String));

                    foreach (DataRow polozka in ds.Tables["Polozky"].Rows)

                    {

                        // State kept per item: dalsiEtapa is set once no later dodatek has PolDOD
                        // rows for the item. From then on each remaining PolZP quantity is written
                        // whole, in a single row. priste holds dodatek codes already used, so the
                        // search for the next dodatek skips them.
                        bool dalsiEtapa = false;

                        ArrayList priste = new ArrayList();

                        int kodPolozky = Convert.ToInt32(polozka["kod"]);

                        // Items lacking either stage key produce no output rows.
                        if (polozka["k_etapa_ZP"] != DBNull.Value && polozka["k_etapa_dod"] != DBNull.Value)

                        {

                            // When the item names a starting dodatek, it is used first and poc=1
                            // counts it as taken. Select(...)[0] throws if no Dodatky row has that
                            // kod.
                            if (polozka["kod_dod"] != DBNull.Value)

                            {

                                dodatek = ds.Tables["Dodatky"].Select("kod = " + polozka["kod_dod"])[0];

                                dodatkyPolozky = ds.Tables["PolDod"].Select("k_dodatek = " + polozka["kod_dod"] + " and k_polozka=" + polozka["kod"]);

                                priste.Add(polozka["kod_dod"]);

                                poc = 1;

                            }

                            else

                            {

                                dodatkyPolozky = ds.Tables["PolDOD"].Select("kod<0");

                                dodatek = null;

                                poc = 0;

                            }



                            // The ZP rows of the item's stage are visited in poradi order, so
                            // quantities are used up protocol by protocol in that order.
                            DataRow[] dpZP = ds.Tables["ZP"].Select("k_etapa=" + polozka["k_etapa_ZP"].ToString(),"poradi ASC");


                            foreach (DataRow elementZP in dpZP)

                            {

                                DataRow[] dpPolZP = ds.Tables["PolZP"].Select("k_zjist_protokol=" + elementZP["kod"] + " "

                                                                            + "and k_polozka = " + polozka["kod"]);

                                foreach (DataRow elementPZP in dpPolZP)

                                {

                                    // Each pass writes at most one row and then lowers both this
                                    // PolZP quantity and the item's pocitam. The loop ends when
                                    // the quantity reaches zero, which the dalsiEtapa branch
                                    // forces after a single pass.
                                    while (Convert.ToDecimal(elementPZP["mnozstvi"]) != 0)

                                    {

                                        // A row is written only when the current dodatek has
                                        // PolDOD rows for the item and kontrola holds a row
                                        // matching both that PolDOD kod and the dodatek kod. In
                                        // every other case the quantity is still used up below,
                                        // but nothing is output for it.
                                        if (dodatkyPolozky.Length!=0 && ds.Tables["kontrola"].Select("kod = "+dodatkyPolozky[0]["kod"]+" and k_dodatek="+dodatek["kod"]).Length != 0)
                                        {

                                            DataRow novyRadek = na.NewRow();

                                            novyRadek["znacka"] = elementZP["znackaEtapy"];


                                            if (dodatek != null)

                                            {

                                                novyRadek["Dodatek"] = dodatek["znacka"];

                                            }

                                            // Example: znacka "12 " with varianta "A" gives
                                            // "12.A"; a blank varianta gives "12".
                                            novyRadek["zn_polozka"] = polozka["znacka"].ToString().TrimEnd() + (polozka["varianta"].ToString().Trim()==string.Empty?"":"."+polozka["varianta"].ToString().Trim());

                                            novyRadek["znackaMJ"] = polozka["zn_MJ"];

                                            novyRadek["mnozstvi_puv"] = Dodatky.Znacky.Round5(Convert.ToDecimal(polozka["mnozstvi_puv"]), desetinneMistaMj);

                                            novyRadek["mnozstvi_D"] = Dodatky.Znacky.Round5(Convert.ToDecimal(dodatkyPolozky[0]["mnozstvi"]), desetinneMistaMj);

                                            decimal joc = Dodatky.Znacky.Round5(Convert.ToDecimal(polozka["joc"]), desetinneMistaJOC);

                                            novyRadek["joc"] = joc;

                                            novyRadek["obdobi"] = elementZP["obdobi"];

                                            // The row's quantity is the smaller of the remaining
                                            // PolZP quantity and pocitam, the amount still open
                                            // under the current dodatek; for example, 15 against
                                            // 10 gives 10.
                                            decimal mnozstviDD = (Convert.ToDecimal(elementPZP["mnozstvi"]) <= Convert.ToDecimal(polozka["pocitam"])) ?

                                                                        (Dodatky.Znacky.Round5(Convert.ToDecimal(elementPZP["mnozstvi"]), desetinneMistaMnozstvi)) :

                                                                        (Dodatky.Znacky.Round5(Convert.ToDecimal(polozka["pocitam"]), desetinneMistaMnozstvi));

                                            // Once no further dodatek exists, the whole remaining
                                            // quantity goes into this row.
                                            if(dalsiEtapa)

                                                mnozstviDD =Dodatky.Znacky.Round5( Convert.ToDecimal(elementPZP["mnozstvi"]),desetinneMistaMnozstvi);



                                            novyRadek["mnozstviDD"] = mnozstviDD;

                                            // Worked chain, assuming Round5 leaves these values
                                            // unchanged: mnozstviDD 10 and joc 50 give fakturovano
                                            // 500. proc_valorizace 2 gives valorizace 10. sazba 21
                                            // gives dph (510/100)*21 = 107.1, so fakturace is
                                            // 617.1. proc is rounded to 3 places and the other
                                            // amounts to the Stavba places.
                                            decimal fakturace = Dodatky.Znacky.Round5(mnozstviDD * joc, desetinneMistaCen);

                                            novyRadek["fakturovano"] = fakturace;

                                            decimal proc = Dodatky.Znacky.Round5(Convert.ToDecimal(elementZP["valor_proc"]),3);

                                            novyRadek["proc_valorizace"] = proc;

                                            decimal valorizace = Dodatky.Znacky.Round5((fakturace / 100) * proc, desetinneMistaCen);

                                            novyRadek["valorizace"] = valorizace;

                                            decimal sazba = Convert.ToDecimal(elementPZP["sazba"]);

                                            novyRadek["sazba"] = sazba;

                                            decimal dph = Dodatky.Znacky.Round5(((fakturace + valorizace) / 100) * sazba, desetinneMistaCen);

                                            novyRadek["dph"] = dph;

                                            // The total is the plain sum of the three already
                                            // rounded parts.
                                            novyRadek["fakturace"] = fakturace + valorizace + dph;

                                            novyRadek["zn_FA"] = elementZP["zn_FA"];

                                            novyRadek["znackaZP"] = elementZP["znacka"];

                                            novyRadek["obdobiTR"] = elementZP["obdobiDPH"];

                                            na.Rows.Add(novyRadek);
                                        }

                                        // zbytek becomes max(quantity - pocitam, 0) and pocitam
                                        // becomes max(pocitam - quantity, 0). Continuing 15
                                        // against 10: zbytek is 5, pocitam is 0, and the PolZP
                                        // quantity becomes 5 for the next pass. These writes
                                        // change the Polozky and PolZP rows of the returned data
                                        // set.
                                        if (Convert.ToDecimal(elementPZP["mnozstvi"]) > Convert.ToDecimal(polozka["pocitam"]))

                                        {

                                            polozka["zbytek"] = (Convert.ToDecimal(elementPZP["mnozstvi"]) - Convert.ToDecimal(polozka["pocitam"]));

                                        }

                                        else

                                        {

                                            polozka["zbytek"] = 0.0;

                                        }



                                        if (Convert.ToDecimal(polozka["pocitam"]) >= Convert.ToDecimal(elementPZP["mnozstvi"]))

                                        {

                                            polozka["pocitam"] = (Convert.ToDecimal(polozka["pocitam"]) - Convert.ToDecimal(elementPZP["mnozstvi"]));

                                        }

                                        else

                                        {

                                            polozka["pocitam"] = 0.0;

                                        }



                                        if (Convert.ToDecimal(polozka["zbytek"]) != 0)

                                        {

                                            elementPZP["mnozstvi"] = polozka["zbytek"];

                                        }

                                        else

                                        {

                                            elementPZP["mnozstvi"] = 0;

                                        }

                                        // After the switch to dalsiEtapa, zeroing the quantity
                                        // ends the loop after this single row.
                                        if (dalsiEtapa)

                                        {

                                            elementPZP["mnozstvi"] = 0;

                                        }



                                        // When the current dodatek's amount is used up, the code
                                        // looks for the next dodatek of the item's stage that has
                                        // PolDOD rows for the item.
                                        if (Convert.ToDecimal(polozka["pocitam"]) == 0)

                                        {

                                            if (poc < ds.Tables["Dodatky"].Select("k_etapa=" + polozka["k_etapa_dod"]).Length)

                                            {

                                                // fs keeps the current selection so it can be
                                                // restored if no later dodatek qualifies. The
                                                // k_dodatek=-1 selection empties dodatkyPolozky so
                                                // that the search loop runs.
                                                var fs = dodatkyPolozky;

                                                dodatkyPolozky = ds.Tables["POlDOD"].Select("k_dodatek=-1");

                                                // Walks the stage's Dodatky in poradi order from
                                                // index poc and skips codes held in priste. It stops
                                                // at the first dodatek with PolDOD rows for the
                                                // item, or when the list runs out; poc moves forward
                                                // on every dodatek it checks.
                                                while (poc < ds.Tables["Dodatky"].Select("k_etapa=" + polozka["k_etapa_dod"]).Length && dodatkyPolozky.Length == 0)
                                                    {

                                                        if (priste.Contains(ds.Tables["Dodatky"].Select("k_etapa=" + polozka["k_etapa_dod"], "poradi ASC")[poc]["kod"]))
                                                        {

                                                            poc++;

                                                            continue;

                                                        }

                                                        dodatek = ds.Tables["Dodatky"].Select("k_etapa=" + polozka["k_etapa_dod"], "poradi ASC")[poc];

                                                        poc++;

                                                        dodatkyPolozky = ds.Tables["POlDOD"].Select("k_dodatek=" + dodatek["kod"] + "and k_polozka =" + polozka["kod"]);

                                                    }


                                                    if (dodatkyPolozky.Length != 0)

                                                    {

                                                        // Found: that dodatek's PolDOD mnozstvi becomes the
                                                        // new pocitam, and the remaining quantity is charged
                                                        // to it on the next passes.
                                                        polozka["pocitam"] = dodatkyPolozky[0]["mnozstvi"];

                                                        dodatek = ds.Tables["Dodatky"].Select("kod=" + dodatkyPolozky[0]["k_dodatek"])[0];

                                                        dodatkyPolozky = ds.Tables["POlDOD"].Select("k_dodatek=" + dodatek["kod"] + "and k_polozka =" + polozka["kod"]);

                                                    }

                                                    else

                                                    {

                                                        // None found: the remaining quantity becomes
                                                        // pocitam, the previous dodatek is restored, and
                                                        // dalsiEtapa is set. Each remainder of this and
                                                        // later PolZP rows is then written against that
                                                        // dodatek.
                                                        polozka["pocitam"] = elementPZP["mnozstvi"];

                                                    dodatkyPolozky = fs;

                                                        if (dodatkyPolozky.Length != 0)
                                                            dodatek = ds.Tables["Dodatky"].Select("kod=" + dodatkyPolozky[0]["k_dodatek"])[0];

                                                        dalsiEtapa = true;

                                                    }

                                            }

                                            else

                                            {

                                                // Every dodatek of the stage has been checked, so
                                                // pocitam takes the remaining quantity. The next
                                                // pass then writes all of it and ends the loop.
                                                polozka["pocitam"] = elementPZP["mnozstvi"];

                                            }

                                        }

                                    }

                                }

                            }



                        }

                    }

                    // Rows are sorted ascending on all five columns. The copy leaves out obdobiTR
                    // and znackaZP, and Dodatek is set only when present, so otherwise the column
                    // keeps its default.
                    foreach (DataRow uaj in na.Select("", "znacka, Dodatek,zn_polozka, obdobiTR, znackaZP ASC"))
                    {

                        DataRow nd = ds.Tables["ZpochybnenePolozky"].NewRow();

                        nd["znacka"] = uaj["znacka"];

                        if (uaj["Dodatek"] != DBNull.Value)

                        {

                            nd["Dodatek"] = uaj["Dodatek"];

                        }

                        nd["zn_polozka"] = uaj["zn_polozka"];

                        nd["znackaMJ"] = uaj["znackaMJ"];

                        nd["mnozstvi_puv"] = uaj["mnozstvi_puv"];

                        nd["mnozstvi_D"] = uaj["mnozstvi_D"];

                        nd["joc"] = uaj["joc"];

                        nd["obdobi"] = uaj["obdobi"];

                        nd["mnozstviDD"] = uaj["mnozstviDD"];

                        nd["fakturovano"] = uaj["fakturovano"];

                        nd["proc_valorizace"] = uaj["proc_valorizace"];

                        nd["valorizace"] = uaj["valorizace"];

                        nd["sazba"] = uaj["sazba"];

                        nd["dph"] = uaj["dph"];

                        nd["fakturace"] = uaj["fakturace"];

                        nd["zn_FA"] = uaj["zn_FA"];

                        ds.Tables["ZpochybnenePolozky"].Rows.Add(nd);

                    }
                    ds = pridejFirmu(ds);

                    ds = pridejZavod(ds, o);

                    ds.AcceptChanges();

                    return ds;

                }

                else

                    ds = null;

            }

            // Reached only with ds set to null.
            return ds;

        }

    }

}
