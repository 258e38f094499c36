/*
 * Fills and adjusts calculation datasets for the KV and SR matrices, flattens the unit, contract
 * and variant tree into DataTables, and reads summed amounts for budget items from stored
 * procedures. KVSR_VytvorVypocetniDataset is the entry point for calculation: it loads structure,
 * items, formulas and coefficients into new datasets, then picks a filling routine by the
 * variant's price type. The tree builders recurse over IPrvek or IUtvar nodes and append rows to
 * one shared DataTable, passing parent codes down and price totals back up. The amount readers
 * return fixed-length decimal arrays, and callers must know what each slot holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR;
using System.Data;
using AspeServer;
using AspeSdilene.Enums;
using AspeShared.Vypocet_KVSR.SR;
using System.Security.Cryptography;
using AspeServer.Interface;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    public partial class modulAspe:Modul, ImodulAspe
    {
        /// <summary>
        /// Passes no SR dataset, the Aktualni price type and -1 as the object code, so the shared
        /// routine works without an object filter.
        /// </summary>
        public DataSet KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny(VypocetniDataset_KV datasetKV, CVypocet_KVSR vypoc, IPrvek prvekThis, int flags)
        {
            return this.KV_PrictiHodnotyDoVypocetnihoDatasetuPodleCeny(datasetKV, null,  vypoc,  prvekThis,  flags, TypCeny_Varianta.Aktualni, -1);
        }
        /// <summary>
        /// Same as the overload above, but forwards KodObjektuNO instead of -1.
        /// </summary>
        public DataSet KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny(VypocetniDataset_KV datasetKV, CVypocet_KVSR vypoc, IPrvek prvekThis, int flags, int KodObjektuNO)
        {
            return this.KV_PrictiHodnotyDoVypocetnihoDatasetuPodleCeny(datasetKV, null, vypoc, prvekThis, flags, TypCeny_Varianta.Aktualni, KodObjektuNO);
        }
        /// <summary>
        /// Scales CENA in each POL row by decNasobek and rounds it with RoundNorm's default
        /// precision. Both the CENA value and the factor must be decimal, or the cast fails.
        /// </summary>
        public void KV_VynasobAllMnozstvimAZaokrouhli(VypocetniDataset_KV datasetKV, decimal decNasobek)
        {
            foreach (DataRow row in datasetKV.POL.Rows)
            {
                row["CENA"] = Roundy.RoundNorm((decimal)row["CENA"] * decNasobek);
            }
        }

        /// <summary>
        /// Scales every POL row like KV_VynasobAllMnozstvimAZaokrouhli, then rebalances two special
        /// rows so rounding drift ends up in the typ_pkv 6 row. Rows of type 1, 2, 5 and 6 are
        /// remembered. If a type appears more than once, the last row of that type wins. A type 5
        /// row only works together with a type 6 row, because the rebalance writes to both.
        /// </summary>
        public void KV_VynasobAllMnozstvimAZaokrouhli222(VypocetniDataset_KV datasetKV, decimal decNasobek, int pJOC, int pCOC)
        {
            DataRow rowUcetSlev = null;
            DataRow rowUcetry = null;
            decimal cenaZakladni = 0.0M;
            decimal cenaPolozek = 0.0M;

            foreach (DataRow row in datasetKV.POL.Rows)
            {
                switch ((int)row["typ_pkv"])
                {
                    case 2:
                        // Type 2 rows are rounded twice: once with pJOC before scaling, and once
                        // with pCOC after it. The result becomes the base amount for the
                        // rebalance.
                        row["CENA"] = Roundy.RoundNorm(Roundy.RoundNorm((decimal)row["CENA"], pJOC)* decNasobek, pCOC);

                        cenaZakladni = (decimal)row["CENA"];
                        break;
                    case 5:
                        row["CENA"] = Roundy.RoundNorm((decimal)row["CENA"] * decNasobek);
                        rowUcetry = row;
                        break;
                    case 6:
                        row["CENA"] = Roundy.RoundNorm((decimal)row["CENA"] * decNasobek);
                        rowUcetSlev = row;
                        break;
                    case 1:
                        row["CENA"] = Roundy.RoundNorm((decimal)row["CENA"] * decNasobek);

                        cenaPolozek = (decimal)row["CENA"];
                        break;
                    default:
                        row["CENA"] = Roundy.RoundNorm((decimal)row["CENA"] * decNasobek);
                        break;
                }
            }

            // Rebalance example: base 100.00, type 1 amount 60.00, type 5 rounded to 39.99. Then
            // ost = 0.01, the type 5 row becomes exactly 40.00, and 0.01 is added to the type 6
            // row.
            if (rowUcetry != null)
            {
                // ost is the gap between the exact remainder (base minus type 1) and the
                // separately rounded type 5 value. It has to be taken before the type 5 row is
                // overwritten.
                decimal ost = cenaZakladni - cenaPolozek - (decimal)rowUcetry["CENA"];

                rowUcetry["CENA"] = cenaZakladni - cenaPolozek;
                rowUcetSlev["CENA"] = (decimal)rowUcetSlev["CENA"] + ost;
            }
        }

        /// <summary>
        /// Walks the element tree depth first. Only leaf OBJEKT nodes add values; inner nodes just
        /// recurse, and leaves of any other type do nothing. Each leaf's values are added on top of
        /// the POL totals already built up in the dataset.
        /// </summary>
        public void KV_PrictiAktHodnotyDoVypocetnihoDatasetu(VypocetniDataset_KV datasetKV, CVypocet_KVSR vypoc, bool boolOverovatKoef, IPrvek prvekThis)
        {
            IIterator it = prvekThis.CreateChildIterator();
            IPrvek prvek = null;
            int nPocetDetiNemSoucPostaveni;

            nPocetDetiNemSoucPostaveni = it.Count;

            if (nPocetDetiNemSoucPostaveni > 0)
            {
                for (int p = 0; p < nPocetDetiNemSoucPostaveni; p++)
                {
                    prvek = it[p];


                    // OBJEKT children are visited with coefficient reloading off, and other
                    // children with it on. Coefficients are therefore reloaded only when a caller
                    // passes true for a leaf OBJEKT.
                    if (prvek.TypPrvku == TYP_UZLU.OBJEKT)
                    {
                        KV_PrictiAktHodnotyDoVypocetnihoDatasetu(datasetKV, vypoc, false, prvek);
                    }
                    else
                    {
                        KV_PrictiAktHodnotyDoVypocetnihoDatasetu(datasetKV, vypoc, true, prvek);
                    }
                }
            }
            else
            {
                if (prvekThis.TypPrvku == TYP_UZLU.OBJEKT)
                {
                    // Keeps the running CENA totals and clears the column, so the insert below
                    // writes only this object's own values.
                    List<decimal> listCenyPuvodni = new List<decimal>();
                    foreach (DataRow row in datasetKV.Tables["POL"].Rows)
                    {
                        listCenyPuvodni.Add((decimal)row["CENA"]);
                        row["CENA"] = 0.0M;
                    }

                    if (boolOverovatKoef)
                    {
                        modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, prvekThis);
                    }

                    // Must leave POL with the same rows in the same order, because the restore
                    // loop matches the saved totals to rows by index.
                    KV_VlozAktHodnotyDoVypocetnihoDatasetu(datasetKV, vypoc, prvekThis);

                    for (int p = 0; p < datasetKV.Tables["POL"].Rows.Count; p++)
                    {
                        DataRow row = datasetKV.Tables["POL"].Rows[p];
                        // Adds the saved totals back. Example: the saved value is 150, this object
                        // writes 40, so the row ends at 190.
                        row["CENA"] = (decimal)row["CENA"] + (decimal)listCenyPuvodni[p];
                    }
                    listCenyPuvodni.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the k_ikona value of the c_typy_uzlu row whose kod equals k_typ_uzlu, or -1 when
        /// the value is DBNull. A non-null value must be a boxed int.
        /// </summary>
        public int KodIkonyPodleTypuUzlu(int k_typ_uzlu)
        {
            int k_ikona = -1;
            object hodnota = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_ikona", "c_typy_uzlu", "kod=" + k_typ_uzlu.ToString());
            if (!(hodnota is System.DBNull))
            {
                k_ikona = (int)hodnota;
            }
            return k_ikona;
        }
        /// <summary>
        /// Runs usp_DZ_CU and renames its first two result tables, so the procedure must return at
        /// least two. The first table gets a popis column and its kod column is renamed to hodnota.
        /// A null result is returned unchanged.
        /// </summary>
        public DataSet VratSeznamCenovychUrovni()
        {
            DataSet dsCU = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_CU", null);
            if (dsCU != null)
            {
                dsCU.Tables[0].TableName = "d_cu";
                dsCU.Tables[1].TableName = "d_dz_aktualni_cu";

                dsCU.Tables["d_cu"].Columns.Add("popis", typeof(String));
                dsCU.Tables["d_cu"].Columns["kod"].ColumnName = "hodnota";

                foreach (DataRow row in dsCU.Tables["d_cu"].Rows)
                {
                    // Null fields become empty strings. For example, znacka "A1 " and a null nazev
                    // give popis "A1 - ".
                    string znacka = row["znacka"] == System.DBNull.Value ? "" : row["znacka"].ToString().Trim();
                    string nazev = row["nazev"] == System.DBNull.Value ? "" : row["nazev"].ToString().Trim();
                    row["popis"] = string.Format("{0} - {1}", znacka, nazev);
                }
            }
            return dsCU;
        }

        /// <summary>
        /// Reads the uv_r_etapy_SeznamDZ view and keeps rows by their typ_dz. An empty typ_dz is
        /// always kept. URS types are kept only when vazba equals LicenseHash(), and OTSKP69 and
        /// TSPSK types are kept unconditionally. Returns an empty DataTable when the view yields
        /// nothing.
        /// </summary>
        public DataTable VratSeznamDostupnychDZ()
        {
            string[] polOznac = new string[] { "*" };

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("uv_r_etapy_SeznamDZ", polOznac);

            // Clone copies the schema only, so the filtered table starts empty with the same
            // columns.
            DataSet dsFiltered = ds != null ? ds.Clone() : null;
  
            if (ds != null && ds.Tables.Count > 0)
            {
               
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (row["typ_dz"] == null || row["typ_dz"] == DBNull.Value || row["typ_dz"].ToString().Trim() == string.Empty)
                    {
                        dsFiltered.Tables[0].Rows.Add(row.ItemArray);
                    }
                    else
                    {
                        if (modulAspeServer.JeToURS(row["typ_dz"].ToString().Trim()) && row["vazba"] != null && row["vazba"] != DBNull.Value && modulAspeServer.LicenseHash() == row["vazba"].ToString().Trim())
                        {
                            dsFiltered.Tables[0].Rows.Add(row.ItemArray);
                        }
                        // The three checks run independently. A typ_dz accepted by more than one
                        // of them is copied once per match.
                        if (modulAspeServer.JeToOTSKP69(row["typ_dz"].ToString().Trim()))
                        {
                            dsFiltered.Tables[0].Rows.Add(row.ItemArray);
                        }
                        if (modulAspeServer.JeToTSPSK(row["typ_dz"].ToString().Trim()))
                        {
                            dsFiltered.Tables[0].Rows.Add(row.ItemArray);
                        }
                    }
                }
                // typ_dz and vazba are used only for filtering, so they are removed from the
                // returned table.
                dsFiltered.Tables[0].Columns.Remove("typ_dz");
                dsFiltered.Tables[0].Columns.Remove("vazba");
                return dsFiltered.Tables[0];
            }

            return new DataTable();
        }



        /// <summary>
        /// Returns a prvky table with the ancestor chain first, then the element and its CU
        /// descendants. Example: a VARIANTA V has a child CU1, which has a child CU2. Starting at
        /// CU2, the upward pass inserts CU1 and then V at the top, and the downward pass appends
        /// CU2 and its CU subtree, giving V, CU1, CU2, ...
        /// </summary>
        public DataSet VratHorniDolniStrukturu(IPrvek prvek)
        {

            DataSet ds = new DataSet();
            DataTable dt = null;

            ds.Tables.Add(dt = new DataTable("prvky"));
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("k_predch", typeof(int));
            dt.Columns.Add("k_vety", typeof(int));
            dt.Columns.Add("typ_uzlu", typeof(int));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("nazev", typeof(string));

            // The upward pass must run first, because it inserts at index 0 in front of whatever
            // the downward pass later appends.
            this.NaplStrukturuRekurzneNahoru(dt, prvek);
            this.NaplStrukturuRekurzne(dt, prvek);

            return ds;
        }
        /// <summary>
        /// Same schema as VratHorniDolniStrukturu, but without the ancestor rows.
        /// </summary>
        public DataSet VratDolniStrukturu(IPrvek prvek)
        {

            DataSet ds = new DataSet();
            DataTable dt = null;

            ds.Tables.Add(dt = new DataTable("prvky"));
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("k_predch", typeof(int));
            dt.Columns.Add("k_vety", typeof(int));
            dt.Columns.Add("typ_uzlu", typeof(int));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("nazev", typeof(string));

            this.NaplStrukturuRekurzne(dt, prvek);

            return ds;
        }

        /// <summary>
        /// Runs only while the current node is a CU. It inserts the node's parent at the top of the
        /// table and then climbs on from that parent. The last parent added is the first non-CU
        /// ancestor. The parent must be a Trida, or the casts fail.
        /// </summary>
        public void NaplStrukturuRekurzneNahoru(DataTable dt, IPrvek prvek)
        {

            if (prvek.TypPrvku != TYP_UZLU.CU)
                return;

            IPrvek cu = prvek.Parent;

            DataRow dr = dt.NewRow();

            string[] SL = { "znacka", "nazev" };

            dr["kod"] = ((Trida)cu).KodRStrom;
            dr["k_predch"] = ((Trida)cu).KodPredchudceRStrom;
            dr["k_vety"] = ((Trida)cu).KodVety;
            dr["typ_uzlu"] = (int)cu.TypPrvku;
            DataSet vlSl = ((Trida)cu).VratVlastnosti(SL);
            dr["znacka"] = vlSl.Tables[0].Rows[0]["znacka"];
            dr["nazev"] = vlSl.Tables[0].Rows[0]["nazev"];            

            // Inserting at 0 on each climb keeps the table ordered from the root downwards.
            dt.Rows.InsertAt(dr, 0);

            NaplStrukturuRekurzneNahoru(dt, cu);

        }
        /// <summary>
        /// Adds a pre-order row for a VARIANTA or CU node and then recurses only into its CU
        /// children. Nodes of any other type, and everything below them, are skipped.
        /// </summary>
        public void NaplStrukturuRekurzne(DataTable dt, IPrvek prvek)
        {
            if (prvek.TypPrvku != TYP_UZLU.VARIANTA && prvek.TypPrvku != TYP_UZLU.CU)
                return;

            DataRow dr = dt.NewRow();

            string[] SL = { "znacka", "nazev" };

            dr["kod"] = ((Trida)prvek).KodRStrom;
            dr["k_predch"] = ((Trida)prvek).KodPredchudceRStrom;
            dr["k_vety"] = ((Trida)prvek).KodVety;
            dr["typ_uzlu"] = (int)prvek.TypPrvku;
            DataSet vlSl = ((Trida)prvek).VratVlastnosti(SL);
            dr["znacka"] = vlSl.Tables[0].Rows[0]["znacka"];
            dr["nazev"] = vlSl.Tables[0].Rows[0]["nazev"];
            dt.Rows.Add(dr);

            // The iterator is filtered to CU children, so recursion never reaches other child
            // types.
            IIterator it = prvek.CreateChildIterator(TYP_UZLU.CU);
            int n = it.Count;
            for (int p = 0; p < n; p++)
            {
                NaplStrukturuRekurzne(dt, it[p]);
            }
        }
        /// <summary>
        /// Resolves the budget item's r_strom node (k_typ_uzlu 15) and then the variant's k_zakazka
        /// through usp_VratKodVariantyPodleKoduPRzRStrom. The cerpani_dodatku flag of that row then
        /// chooses which stored procedure supplies the three result slots.
        /// </summary>
        public decimal[] VratCerpaniNaPolozceRozpoctu(int iKodPolozkyRozpoctu)
        {
            int iKodPolozkyRzVRStrom = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select kod from r_strom where k_vety=" + iKodPolozkyRozpoctu + " and k_typ_uzlu=15");
            int iKodVarianty = (int)VratKodVariantyPodleKoduPolozkyRzRStrom(iKodPolozkyRzVRStrom).Tables[0].Rows[0]["k_zakazka"];
            bool boolCerpaniDodatku = false;
            object objCerpaniDodatku = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select cerpani_dodatku from r_zakazky where kod=" + iKodVarianty);
            // Any conversion failure is swallowed, which leaves the flag false and selects the
            // first branch.
            try
            {
                boolCerpaniDodatku = Convert.ToBoolean(objCerpaniDodatku);
            }
            catch { }

            // Without the flag, slots 0 and 1 come from the first row of usp_VratSoucetCerpaniPR
            // and slot 2 copies slot 0. If the procedure returns no row, all three slots stay
            // zero.
            decimal[] returnValue = new decimal[3];

            if (!boolCerpaniDodatku)
            {

                SqlDataReader sqlReader = null;
                SqlParameter[] paramsProc = new SqlParameter[1];
                returnValue[0] = 0.0M;
                returnValue[1] = 0.0M;
                returnValue[2] = 0.0M;

                paramsProc[0] = new SqlParameter("@KodPolozkyRozpoctu", iKodPolozkyRozpoctu);

                try
                {
                    sqlReader = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciReader("usp_VratSoucetCerpaniPR", paramsProc);
                    if (sqlReader.Read())
                    {
                        returnValue[0] = sqlReader.GetDecimal(0);
                        returnValue[1] = sqlReader.GetDecimal(1);

                        returnValue[2] = returnValue[0];
                    }
                }
                finally
                {
                    // The reader is closed even when reading throws, so the connection behind it
                    // is released.
                    if (sqlReader != null && !sqlReader.IsClosed)
                    {
                        sqlReader.Close();
                    }
                }
            }
            else
            {
                returnValue[0] = 0.0M;
                returnValue[1] = 0.0M;

                // With the flag set, the bezDodatku procedure supplies slots 0 and 1 from its
                // first table. Slot 2 is taken from its second table, so it can differ from slot
                // 0.
                SqlParameter[] paramsProc = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratSoucetCerpaniPRbezDodatku");
                paramsProc[0].Value = iKodPolozkyRozpoctu;
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSoucetCerpaniPRbezDodatku", paramsProc);
                returnValue[0] = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
                returnValue[1] = Convert.ToDecimal(ds.Tables[0].Rows[0][1]);

                returnValue[2] = Convert.ToDecimal(ds.Tables[1].Rows[0][0]);
            }
            return returnValue;
        }
        /// <summary>
        /// Same as the overload above, but the caller supplies the r_zakazky code directly, so the
        /// r_strom and variant lookups are skipped. Slot 2 is not set explicitly in the first
        /// branch; it starts at zero from array creation and is overwritten only when a row is
        /// read.
        /// </summary>
        public decimal[] VratCerpaniNaPolozceRozpoctu(int iKodPolozkyRozpoctu, int kodZakazky)
        {
            int iKodVarianty = kodZakazky;
            bool boolCerpaniDodatku = false;
            object objCerpaniDodatku = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select cerpani_dodatku from r_zakazky where kod=" + iKodVarianty);
            try
            {
                boolCerpaniDodatku = Convert.ToBoolean(objCerpaniDodatku);
            }
            catch { }

            decimal[] returnValue = new decimal[3];

            if (!boolCerpaniDodatku)
            {

                SqlDataReader sqlReader = null;
                SqlParameter[] paramsProc = new SqlParameter[1];
                returnValue[0] = 0.0M;
                returnValue[1] = 0.0M;

                paramsProc[0] = new SqlParameter("@KodPolozkyRozpoctu", iKodPolozkyRozpoctu);

                try
                {
                    sqlReader = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciReader("usp_VratSoucetCerpaniPR", paramsProc);
                    if (sqlReader.Read())
                    {
                        returnValue[0] = sqlReader.GetDecimal(0);
                        returnValue[1] = sqlReader.GetDecimal(1);

                        returnValue[2] = returnValue[0];
                    }
                }
                finally
                {
                    if (sqlReader != null && !sqlReader.IsClosed)
                    {
                        sqlReader.Close();
                    }
                }
            }
            else
            {
                returnValue[0] = 0.0M;
                returnValue[1] = 0.0M;

                SqlParameter[] paramsProc = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratSoucetCerpaniPRbezDodatku");
                paramsProc[0].Value = iKodPolozkyRozpoctu;
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSoucetCerpaniPRbezDodatku", paramsProc);
                returnValue[0] = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
                returnValue[1] = Convert.ToDecimal(ds.Tables[0].Rows[0][1]);

                returnValue[2] = Convert.ToDecimal(ds.Tables[1].Rows[0][0]);
            }
            return returnValue;
        }

        /// <summary>
        /// Fills the first stored parameter of usp_VratKodVariantyPodleKoduPRzRStrom and returns
        /// the procedure's dataset. VratCerpaniNaPolozceRozpoctu passes an r_strom kod here and
        /// reads k_zakazka from the first row.
        /// </summary>
        public DataSet VratKodVariantyPodleKoduPolozkyRzRStrom(int iKodPolozkyRozpoctu)
        {
            SqlParameter[] paramsProc = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKodVariantyPodleKoduPRzRStrom");
            paramsProc[0].Value = iKodPolozkyRozpoctu;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratKodVariantyPodleKoduPRzRStrom", paramsProc);
        }
        /// <summary>
        /// Returns five slots from usp_VratSoucetCerpaniPRzDodatku. Slots 0, 1, 3 and 4 come from
        /// columns 0 to 3 of the first table's first row, and slot 2 comes from the second table.
        /// Any value that is not a decimal, such as DBNull, becomes 0.
        /// </summary>
        public decimal[] VratCerpaniNaPolozceRozpoctuZDodatku(int iKodPolozkyRozpoctu, int k_dodatek)
        {
            decimal[] cerpaniPolRoz = new decimal[5];

            SqlParameter[] paramsProc = new SqlParameter[2];
            cerpaniPolRoz[0] = 0.0M;
            cerpaniPolRoz[1] = 0.0M;
            cerpaniPolRoz[2] = 0.0M;
            cerpaniPolRoz[3] = 0.0M;
            cerpaniPolRoz[4] = 0.0M;

            paramsProc[0] = new SqlParameter("@KodPolozkyRozpoctu", iKodPolozkyRozpoctu);
            paramsProc[1] = new SqlParameter("@kodDodatku", k_dodatek);

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSoucetCerpaniPRzDodatku", paramsProc);
            cerpaniPolRoz[0] = ds.Tables[0].Rows[0][0] is decimal ? (decimal)ds.Tables[0].Rows[0][0] : 0.0M;
            cerpaniPolRoz[1] = ds.Tables[0].Rows[0][1] is decimal ? (decimal)ds.Tables[0].Rows[0][1] : 0.0M;

            cerpaniPolRoz[2] = ds.Tables[1].Rows[0][0] is decimal ? (decimal)ds.Tables[1].Rows[0][0] : 0.0M;

            cerpaniPolRoz[3] = ds.Tables[0].Rows[0][2] is decimal ? (decimal)ds.Tables[0].Rows[0][2] : 0.0M;
            cerpaniPolRoz[4] = ds.Tables[0].Rows[0][3] is decimal ? (decimal)ds.Tables[0].Rows[0][3] : 0.0M;

            return cerpaniPolRoz;
        }

        /// <summary>
        /// Creates the prvky_stromu table and fills it from the root unit with prices switched on.
        /// Its primary key is the pair kod_vety and typ_uzlu, so the same code may appear once per
        /// node type.
        /// </summary>
        public DataSet VratCenyAspeKompletTree(int TypStavby, DateTime Od, DateTime Do)
        {
            DataSet dsAspeCenyTree = new DataSet();
            DataTable dt = null;

            dsAspeCenyTree.Tables.Add(dt = new DataTable("prvky_stromu"));
            DataColumn[] dcPK = new DataColumn[2];
            dcPK[0] = dt.Columns.Add("kod_vety", typeof(int));
            dcPK[1] = dt.Columns.Add("typ_uzlu", typeof(int));
            dt.Columns.Add("zahajeni", typeof(DateTime));
            dt.Columns.Add("dokonceni", typeof(DateTime));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("nazev", typeof(string));
            dt.Columns.Add("cena_puv", typeof(decimal));
            dt.Columns.Add("cena_dod", typeof(decimal));
            dt.Columns.Add("cena", typeof(decimal));
            dt.Columns.Add("cena_cerp", typeof(decimal));
            dt.Columns.Add("uroven", typeof(int));
            dt.Columns.Add("cena_je_aktualni", typeof(bool));
            dt.Columns.Add("typ_stavby", typeof(int));
            dt.Columns.Add("tento_rok", typeof(decimal));
            dt.Columns.Add("pristi_rok", typeof(decimal));
            dt.Columns.Add("vybrane_obdobi", typeof(decimal));
            dt.Columns.Add("kod_predch", typeof(int));

            dt.PrimaryKey = dcPK;

            IUtvar root = this.VratRootUtvar();

            NactiStrukturuOdUtvaruDoluAzPoVariantyRekurz(root, dsAspeCenyTree, true, 0, 0);

            return dsAspeCenyTree;

        }

        /// <summary>
        /// Adds a row for unit ut and then either recurses into its subunits or, for a unit without
        /// subunits, adds rows for its contracts and their variants. It returns [original,
        /// amendment, current, drawdown] totals, which the parent adds into its own row. The unit's
        /// row is added before its children, but its prices are filled only after the children's
        /// totals are known.
        /// </summary>
        public decimal[] NactiStrukturuOdUtvaruDoluAzPoVariantyRekurz(IUtvar ut, DataSet dsAspeCenyTree, bool plnitCenama, int kod_predch_ut, int kod_predch_zak)
        {

            // A nonzero contract parent code takes the place of the unit parent code for this row.
            if (kod_predch_zak != 0)
                kod_predch_ut = kod_predch_zak;


            DataTable dt = dsAspeCenyTree.Tables["prvky_stromu"];

            DataRow dr = dt.NewRow();

            dr["kod_vety"] = ut.KodVety;
            dr["typ_uzlu"] = (int)TYP_UZLU.UTVAR;

            string[] SL = { "znacka", "nazev" };
            DataRow row_sl = ((IPrvek)ut).VratVlastnosti(SL).Tables[0].Rows[0];

            dr["znacka"] = VratJakoTextIDBnull(row_sl["znacka"]);
            dr["nazev"] = VratJakoTextIDBnull(row_sl["nazev"]);
            dr["uroven"] = ut.VratUroven();
            dr["kod_predch"] = kod_predch_ut;

            dt.Rows.Add(dr);

            decimal cenaTotalAkt;
            cenaTotalAkt = 0.0M;
            decimal cenaTotalOriz;
            cenaTotalOriz = 0.0M;
            decimal cenaTotalDodat;
            cenaTotalDodat = 0.0M;
            decimal cenaTotalCerpani;
            cenaTotalCerpani = 0.0M;

            // predani kod_predch
            kod_predch_ut = ut.KodVety;

            IUtvar[] vsechnyUt = ut.VratVsechnyPodUtvary();
            // A null subunit array is the signal that this unit holds contracts instead of
            // subunits.
            if (vsechnyUt == null)
            {
                IZakazka[] zakazky = ut.VratVsechnyZakazky();
                if (zakazky != null)
                {
                    for (int p = 0; p < zakazky.Length; p++)
                    {
                        // Contract rows of this unit all point to the unit's code, fixed on the
                        // first contract.
                        if (p == 0)
                            kod_predch_zak = kod_predch_ut;

                        IVarianta VA = zakazky[p].VratAktualniVariantu();

                        decimal cenaAkt;
                        cenaAkt = 0.0M;
                        decimal cenaOriz;
                        cenaOriz = 0.0M;
                        decimal cenaDodat;
                        cenaDodat = 0.0M;
                        decimal cenaCerpani;
                        cenaCerpani = 0.0M;


                        if(VA != null )

                        {
                            // cena_dod and cena_cerp come from uf_VratCenuDodaCerp and the
                            // original price from VratPuvodniCenuVarianty. The current price is
                            // their sum; for example, original 1000 and cena_dod 200 give cena
                            // 1200.
                            DataSet ds = VA.ProvedPrikazVracejiciData("select * from dbo.uf_VratCenuDodaCerp(" + ((IRstrom)VA).KodVety + ")");
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                try
                                {
                                    cenaDodat = Convert.ToDecimal(ds.Tables[0].Rows[0]["cena_dod"]);
                                    cenaCerpani = Convert.ToDecimal(ds.Tables[0].Rows[0]["cena_cerp"]);
                                    cenaOriz = (decimal)this.VratPuvodniCenuVarianty(((IRstrom)VA).KodVety).Tables[0].Rows[0][0];
                                    cenaAkt = cenaOriz + cenaDodat;

                                    cenaTotalAkt += cenaAkt;
                                    cenaTotalOriz += cenaOriz;
                                    cenaTotalDodat += cenaDodat;
                                    cenaTotalCerpani += cenaCerpani;
                                } 
                                catch{};
                            }


                            DataRow drVA = dt.NewRow();

                            // The contract row is keyed by its active variant's code and typed
                            // ZAKAZKA.
                            drVA["kod_vety"] = ((IRstrom)VA).KodVety;
                            drVA["cena_puv"] = cenaOriz;
                            drVA["cena_dod"] = cenaDodat;
                            drVA["cena"] = cenaAkt;
                            drVA["cena_cerp"] = cenaCerpani;

                            row_sl = ((IPrvek)VA).VratVlastnosti(new string[] { "znacka", "nazev", "zahajeni", "dokonceni", "typ_stav" }).Tables[0].Rows[0];
                            drVA["znacka"] = VratJakoTextIDBnull(row_sl["znacka"]);
                            drVA["nazev"] = VratJakoTextIDBnull(row_sl["nazev"]);
                            drVA["zahajeni"] = row_sl["zahajeni"];
                            drVA["dokonceni"] = row_sl["dokonceni"];
                            drVA["typ_uzlu"] = (int)TYP_UZLU.ZAKAZKA;
                            drVA["cena_je_aktualni"] = true;
                            drVA["typ_stavby"] = row_sl["typ_stav"];
                            drVA["kod_predch"] = kod_predch_zak;

                            dt.Rows.Add(drVA);

                            // Later variant rows of this contract point to the active variant.
                            kod_predch_ut = ((IRstrom)VA).KodVety;

                            int[] konecneVarianty = zakazky[p].VratKodyVariant();
                            if (konecneVarianty != null)
                            {
                                for (int g = 0; g < konecneVarianty.Length; g++)
                                {
                                    // The active variant already has its ZAKAZKA row. The other
                                    // variants are added as VARIANTA rows with a zero price and
                                    // cena_je_aktualni set to false.
                                    if (konecneVarianty[g] != ((IRstrom)VA).KodVety)
                                    {
                                        drVA = dt.NewRow();

                                        drVA["kod_vety"] = konecneVarianty[g];
                                        drVA["typ_uzlu"] = (int)TYP_UZLU.VARIANTA;
                                        drVA["cena"] = 0.0M;
                                        drVA["cena_je_aktualni"] = false;
                                        drVA["kod_predch"] = kod_predch_ut;

                                        dt.Rows.Add(drVA);

                                    }
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                for (int p = 0; p < vsechnyUt.Length; p++)
                {
                    // projiti jednotlivych utvaru
                    decimal[] koncovyrezZakazek = NactiStrukturuOdUtvaruDoluAzPoVariantyRekurz(vsechnyUt[p], dsAspeCenyTree, plnitCenama, kod_predch_ut, kod_predch_zak);
                    // The child returns its totals in the order original, amendment, current,
                    // drawdown, so index 1 goes to the amendment total and index 0 to the
                    // original.
                    cenaTotalDodat += koncovyrezZakazek[1];
                    cenaTotalOriz += koncovyrezZakazek[0];
                    cenaTotalAkt += koncovyrezZakazek[2];
                    cenaTotalCerpani += koncovyrezZakazek[3];
                }
            }

            if (plnitCenama)
            {
                dr["cena_puv"] = cenaTotalOriz;
                dr["cena_dod"] = cenaTotalDodat;
                dr["cena"] = cenaTotalAkt;
                dr["cena_cerp"] = cenaTotalCerpani;
                dr["cena_je_aktualni"] = true;
            }
            else
            {
                // With prices switched off, the unit row carries zeros and is marked as not
                // current. The totals are still returned to the caller.
                dr["cena_puv"] = 0.0M;
                dr["cena_dod"] = 0.0M;
                dr["cena"] = 0.0M;
                dr["cena_cerp"] = 0.0M;
                dr["cena_je_aktualni"] = false;
            }

            return new decimal[]{cenaTotalOriz, cenaTotalDodat, cenaTotalAkt, cenaTotalCerpani};
        }

        /// <summary>
        /// Builds only the KV dataset: the SR matrix code is passed as -1 and the SR output is
        /// discarded.
        /// </summary>
        public DataSet KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, IPrvek prvekThis, bool boolPoPrepoctuSejvovatPolozky, bool boolTvoritAPosilatMezisoucty)
        {
            VypocetniDataset_SR datasetSR = null;

            return this.KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodMatriceKV, -1, iKodVarianty, prvekThis, boolPoPrepoctuSejvovatPolozky, boolTvoritAPosilatMezisoucty);
        }

        /// <summary>
        /// Builds only the SR dataset: the KV matrix code is passed as -1 and the KV output is
        /// discarded.
        /// </summary>
        public DataSet SR_VytvorVypocetniDataset(out VypocetniDataset_SR datasetSR, int iKodMatriceSR, int iKodVarianty, IPrvek prvekThis, bool boolPoPrepoctuSejvovatPolozky, bool boolTvoritAPosilatMezisoucty)
        {
            VypocetniDataset_KV datasetKV = null;

            return this.KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, -1, iKodMatriceSR, iKodVarianty, prvekThis, boolPoPrepoctuSejvovatPolozky, boolTvoritAPosilatMezisoucty);
        }

        /// <summary>
        /// Bit 1 of flagNastaveni turns on saving items after recalculation, and bit 2 turns on
        /// creating and sending subtotals. A matrix code of -1 skips that dataset, and its out
        /// parameter is then null.
        /// </summary>
        public DataSet KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, 
            int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, IPrvek prvekThis, int flagNastaveni)
        {
            bool boolPoPrepoctuSejvovatPolozky = ((flagNastaveni & 1) > 0);
            bool boolTvoritAPosilatMezisoucty = ((flagNastaveni & 2) > 0);

            DataSet resultDs = null;

            VypocetniDataset_KV new_datasetKV = null;
            VypocetniDataset_SR new_datasetSR = null;

            // One structure table is read for both datasets.
            DataTable dtRStrom = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(prvekThis);



            if (iKodMatriceKV != -1)
            {
                new_datasetKV = new VypocetniDataset_KV();
                KV_NactiStrukturu_PolozkyAVzorce(new_datasetKV, iKodMatriceKV, iKodVarianty);

                // The coefficient table is copied and renamed AllKoef before it is added, because
                // a DataTable can belong to only one DataSet.
                DataTable dtKoefKV = KV_NactiVsechnyKoeficienty(new_datasetKV, iKodVarianty).Tables["r_kv_koef"].Copy();
                dtKoefKV.TableName = "AllKoef";
                new_datasetKV.Tables.Add(dtKoefKV);

                dtRStrom.TableName = "Struktura";
                new_datasetKV.Tables.Add(dtRStrom);
            }
            if (iKodMatriceSR != -1)
            {
                new_datasetSR = new VypocetniDataset_SR();
                SR_NactiStrukturu_PolozkyAVzorce(new_datasetSR, iKodMatriceSR, iKodVarianty);

                DataTable dtKoefSR = SR_NactiVsechnyKoeficienty(new_datasetSR, iKodVarianty).Tables["r_sr_koef"].Copy();
                dtKoefSR.TableName = "AllKoef";
                new_datasetSR.Tables.Add(dtKoefSR);

                // The SR dataset gets its own copy of the structure, since the original may
                // already belong to the KV dataset.
                DataTable dtStructure = dtRStrom.Copy();
                dtStructure.TableName = "Struktura";
                new_datasetSR.Tables.Add(dtStructure);
            }

            CVypocet_KVSR vypoc = new CVypocet_KVSR();

            IVarianta V = OtevriVariantu(iKodVarianty);
            // The variant's kurz property must be a boxed decimal, or the cast fails.
            vypoc._decKurz = (decimal)((IRstrom)V).VratVlastnost("kurz");

            // The variant's price type chooses the calculation routine. Any other type leaves the
            // result null, while the out datasets are still returned.
            TypCeny_Varianta typCeny = V.TypCeny;
            switch (typCeny)
            {
                case TypCeny_Varianta.Aktualni:
                    // Repacks the two flags into bits 1 and 2. For example, flagNastaveni 7
                    // becomes 3, because higher bits are dropped. Only the KV dataset is passed on
                    // this path.
                    int iFlags = (boolPoPrepoctuSejvovatPolozky ? 1 : 0)
                        | (boolTvoritAPosilatMezisoucty ? 2 : 0);

                    VratZpusobyVypoctuKVSR(TypCeny_Varianta.Aktualni, out vypoc._preferZpusobVypoctuKV, out vypoc._preferZpusobVypoctuSR);
                    resultDs = this.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny(new_datasetKV, vypoc, prvekThis, iFlags);                    
                    break;
                case TypCeny_Varianta.Normova:
                    VratZpusobyVypoctuKVSR(TypCeny_Varianta.Normova, out vypoc._preferZpusobVypoctuKV, out vypoc._preferZpusobVypoctuSR);
                    // The Normova and Kalkulace paths receive both datasets and the two flags as
                    // separate booleans.
                    resultDs = this.KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny(new_datasetKV, new_datasetSR, vypoc, false, prvekThis, boolPoPrepoctuSejvovatPolozky, boolTvoritAPosilatMezisoucty);
                    break;
                case TypCeny_Varianta.Kalkulace:
                    VratZpusobyVypoctuKVSR(TypCeny_Varianta.Kalkulace, out vypoc._preferZpusobVypoctuKV, out vypoc._preferZpusobVypoctuSR);

                    bool boolPoPrepoctuSejvovatPolozkyKalk = boolPoPrepoctuSejvovatPolozky;

                    resultDs = this.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2ObjektovaRekurz(new_datasetKV, new_datasetSR, vypoc, false, prvekThis, boolPoPrepoctuSejvovatPolozkyKalk, boolTvoritAPosilatMezisoucty);
                    break;
                default:
                    break;
            }

            // The out parameters are assigned only at the end, after the chosen routine has filled
            // the datasets.
            datasetSR = new_datasetSR;
            datasetKV = new_datasetKV;

            return resultDs;
        }
    }
}
