/*
 * Builds the data set for a report from one stored procedure and adds a one-row Dodavateli table
 * that spreads up to six Sdruzeni rows across numbered columns. The tree code comes from an
 * r_strom lookup of node type 11 keyed by param[1]. A null param, a param[0] that is not an
 * IPrvek, an empty first table or an empty Dodavatel table each lead to null. Firm data is added
 * before Dodavateli is built and plant data after it.
 */
using AspeSdilene.Enums;
using AspeServer.Interface;
using System;
using System.Data;

namespace AspeServer.Jadro;

internal class ses094S : JednoduchaTrida, ITisk
{
    public DataSet GenerujData(object[] param)
    {
        if (param != null)
        {
            var dataSet = new DataSet();
            IPrvek k = param[0] as IPrvek;
            System.Convert.ToBoolean(param[3]);
            int type = (int)param[4];
            // param[3] must be a boxed bool, and param[4] and param[5] boxed ints, since they are
            // unboxed directly.
            bool sVolanim = (bool)param[3];
            // The lookup runs before k is checked for null, and its result is unboxed to int, so
            // it has to return a boxed int.
            int intKod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + (int)param[1]);
            if (k != null)
            {
                // Position 2 is always 1, position 3 is param[2] as text and the last position is
                // the char 'N'.
                object[] spParams = new object[9]
                {
                    intKod,
                    type,
                    1,
                    param[2].ToString(),
                    sVolanim,
                    (int)param[5],
                    param[6],
                    param[7],
                    'N'
                };
                var tn = new string[7] { "Zakazka", "Varianta", "Dodavatel", "Investor", "Objekty", "Sdruzeni", "Rady" };
                var spName = "usp__SES_SdruzeniRekap_Fakturace_za_obdobi_po_Objektech";

                dataSet = VratDataSet(spName, spParams, tn);

                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count != 0 && dataSet.Tables["Dodavatel"].Rows.Count > 0)
                {
                    dataSet = pridejFirmu(dataSet);
                    // Dodavateli has six numbered slots for each of kod, ico, znacka, nazev and p;
                    // slot i takes k_partner, ico, znacka, nazev and procento from Sdruzeni row
                    // i-1.
                    dataSet.Tables.Add("Dodavateli");
                    dataSet.Tables["Dodavateli"].Columns.Add("kod1", typeof(int));
                    dataSet.Tables["Dodavateli"].Columns.Add("kod2", typeof(int));
                    dataSet.Tables["Dodavateli"].Columns.Add("kod3", typeof(int));
                    dataSet.Tables["Dodavateli"].Columns.Add("kod4", typeof(int));
                    dataSet.Tables["Dodavateli"].Columns.Add("kod5", typeof(int));
                    dataSet.Tables["Dodavateli"].Columns.Add("kod6", typeof(int));
                    dataSet.Tables["Dodavateli"].Columns.Add("ico1", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("ico2", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("ico3", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("ico4", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("ico5", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("ico6", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("znacka1", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("znacka2", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("znacka3", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("znacka4", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("znacka5", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("znacka6", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("nazev1", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("nazev2", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("nazev3", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("nazev4", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("nazev5", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("nazev6", typeof(string));
                    dataSet.Tables["Dodavateli"].Columns.Add("p1", typeof(decimal));
                    dataSet.Tables["Dodavateli"].Columns.Add("p2", typeof(decimal));
                    dataSet.Tables["Dodavateli"].Columns.Add("p3", typeof(decimal));
                    dataSet.Tables["Dodavateli"].Columns.Add("p4", typeof(decimal));
                    dataSet.Tables["Dodavateli"].Columns.Add("p5", typeof(decimal));
                    dataSet.Tables["Dodavateli"].Columns.Add("p6", typeof(decimal));
                    // One row collects all members; it is added to the table on the first pass
                    // only when Sdruzeni has at least one row, so an empty Sdruzeni leaves
                    // Dodavateli with no rows.
                    DataRow dr = dataSet.Tables["Dodavateli"].NewRow();
                    for (int i = 1; i < 7; i++)
                    {
                        // Sdruzeni rows beyond the sixth are ignored; with three Sdruzeni rows,
                        // for example, slots 1 to 3 are filled and slots 4 to 6 keep DBNull.
                        if (i <= dataSet.Tables["Sdruzeni"].Rows.Count)
                        {
                            if (i == 1)
                            {
                                // The row is already in the table when its values are written, so
                                // the assignments below update it in place.
                                dataSet.Tables["Dodavateli"].Rows.Add(dr);
                            }
                            dr["kod" + i] = dataSet.Tables["Sdruzeni"].Rows[i - 1]["k_partner"];
                            dr["ico" + i] = dataSet.Tables["Sdruzeni"].Rows[i - 1]["ico"];
                            dr["znacka" + i] = dataSet.Tables["Sdruzeni"].Rows[i - 1]["znacka"];
                            dr["nazev" + i] = dataSet.Tables["Sdruzeni"].Rows[i - 1]["nazev"];
                            dr["p" + i] = dataSet.Tables["Sdruzeni"].Rows[i - 1]["procento"];
                        }
                    }
                    // AcceptChanges also marks the new Dodavateli row as unchanged.
                    dataSet = pridejZavod(dataSet, k);
                    dataSet.AcceptChanges();
                    return dataSet;
                }
                return null;
            }
            return null;
        }
        return null;
    }
}
