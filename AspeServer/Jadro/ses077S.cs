/*
 * Builds a report DataSet for the variant that owns the element passed in `param[0]`. It first
 * climbs the `Parent` chain to an `IVarianta` and reads the stage codes below it in `znacka`
 * order. It then adds one detail table for each cost object of the variant, plus one extra entry
 * with `kod` -1. For each table, `zpracujEtapu` is called once per stage and fills the table
 * through `ds` passed by reference. The same call returns running sums through `ref` arguments,
 * and those sums become that object's row in the summary table (table 0). The grand-total row of
 * the summary is filled last.
 */
using System;
using AspeServer.Interface;
using AspeSdilene;
using System.Data;
using AspeServer.Jadro;

namespace AspeServer.Jadro
{
    partial class ses077S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        /// <summary>
        /// `param[0]` is expected to be an `IPrvek` and `param[1]` a boxed `DateTime`; the cast of
        /// `param[1]` throws if it holds anything else. In the returned DataSet, table 0 is the
        /// summary, and each later table belongs to one cost object, in the order of `strojeDs`
        /// rows.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                IPrvek objekt = param[0] as IPrvek;
                DateTime datum = (DateTime)param[1];

                // An element that already implements `IVarianta` is used as is; otherwise its
                // ancestors are tried one by one.
                while (!(objekt is IVarianta))
                    objekt = objekt.Parent;
                if (objekt != null)
                {
                    DataSet ds = new DataSet();
                    DataTable table = ds.Tables.Add();
                    table.Columns.Add("SPP", typeof(String));
                    table.Columns.Add("oznaceni", typeof(String));
                    table.Columns.Add("ceny", typeof(decimal));
                    table.Columns.Add("zbyva", typeof(decimal));
                    table.Columns.Add("fakturovano", typeof(decimal));
                    // The first summary row describes the variant's parent, not the variant
                    // itself. `Rows[0]` requires the query to return at least one row.
                    DataSet objVarDs = objekt.Parent.VratVlastnosti(new String[] { "znacka", "nazev" });
                    DataRow SPPRow = table.NewRow();
                    SPPRow["SPP"] = objVarDs.Tables[0].Rows[0]["znacka"].ToString().Trim();
                    SPPRow["oznaceni"] = objVarDs.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    table.Rows.Add(SPPRow);
                    #region Úvodní sklad varianty
                    // Stage codes are read once into `etapyOrg`, so every cost object processes
                    // the same stages in the same `znacka` order.
                    DataSet etapyDs = ((objekt as IVarianta)).ProvedPrikazVracejiciData(String.Format(@"select e.kod, e.znacka from r_strom r inner join r_etapy_var e on e.kod = r.k_vety where r.k_predch = {0} order by e.znacka", (objekt as IVarianta).KodRStrom));
                    Int32[] etapyOrg = new Int32[etapyDs.Tables[0].Rows.Count];
                    for (int i = 0; i < etapyDs.Tables[0].Rows.Count; i++)
                        etapyOrg[i] = (Int32)etapyDs.Tables[0].Rows[i]["kod"];

                    // `celkem*` accumulate over all cost objects, while `poradi` and the `radek_*`
                    // sums are reset for each object inside the loop.
                    Int32 poradi = 0;
                    decimal celkem = 0, celkemZbyva = 0, celkemFakturovano = 0;
                    decimal radek_sumZbyva = 0, radek_sumFakturovano = 0, radek_sumSmluvniCeny = 0;

                    DataSet strojeDs = ((objekt as IVarianta)).ProvedPrikazVracejiciData(String.Format("SELECT kod, znacka, nazev FROM v_nakl_objekty WHERE k_varianta = {0} ORDER BY znacka", (objekt as IVarianta).KodVety));
                    // The extra row with `kod` -1 is appended after the queried objects. It
                    // therefore gets the last detail table and the last summary row, and -1 is
                    // what `zpracujEtapu` receives as its object code for it.
                    DataRow nezarazenoRow = strojeDs.Tables[0].NewRow();
                    nezarazenoRow["kod"] = -1;
                    nezarazenoRow["znacka"] = "Nezařazeno";
                    nezarazenoRow["nazev"] = "Nezařazeno";
                    strojeDs.Tables[0].Rows.Add(nezarazenoRow);

                    // The total row is added before the per-object rows, so it stays the second
                    // summary row. Its amounts stay empty until after the loop, where they are
                    // written through the kept `celkemRow` reference.
                    DataRow celkemRow = table.NewRow();
                    celkemRow["SPP"] = StringResource.LoadString("SPPCelkem");
                    celkemRow["oznaceni"] = objVarDs.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + objVarDs.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    table.Rows.Add(celkemRow);
                    #endregion

                    foreach (DataRow row in strojeDs.Tables[0].Rows)
                    {
                        // The detail table is added to `ds` before processing, so its position can
                        // be passed to `zpracujEtapu` as `ds.Tables.IndexOf(strojTable)`.
                        DataTable strojTable = ds.Tables.Add();
                        strojTable.Columns.Add("typ_radku", typeof(String));
                        strojTable.Columns.Add("por_cislo", typeof(String));
                        strojTable.Columns.Add("polozka", typeof(String));
                        strojTable.Columns.Add("mj", typeof(String));
                        strojTable.Columns.Add("jedn_cena", typeof(decimal));
                        strojTable.Columns.Add("mnozstviSmluvniCena", typeof(decimal));
                        strojTable.Columns.Add("castkaSmluvniCena", typeof(decimal));
                        strojTable.Columns.Add("mnozstviZbyva", typeof(decimal));
                        strojTable.Columns.Add("castkaZbyva", typeof(decimal));
                        strojTable.Columns.Add("mnozstviFakturovano", typeof(decimal));
                        strojTable.Columns.Add("castkaFakturovano", typeof(decimal));

                        // `sorter` is a fresh helper table for each cost object and is handed to
                        // every stage call by reference.
                        DataTable sorter = new DataTable();
                        sorter.Columns.Add("typ_radku", typeof(String));
                        sorter.Columns.Add("por_cislo", typeof(String));
                        sorter.Columns.Add("polozka", typeof(String));
                        sorter.Columns.Add("pridan", typeof(bool));
                        sorter.Columns.Add("kod", typeof(int));

                        poradi = 0;
                        radek_sumSmluvniCeny = 0;
                        radek_sumFakturovano = 0;
                        radek_sumZbyva = 0;
                        for (int i = 0; i < etapyOrg.Length; i++)
                        {
                            IEtapa etapa = ((objekt as IVarianta)).VratEtapu(etapyOrg[i]);
                            // The three sums arrive here at zero and are raised by the calls. For
                            // example, if two stages add 100 and 50 to `radek_sumSmluvniCeny`,
                            // this object's summary row shows 150 in `ceny` and `celkem` grows by
                            // 150.
                            zpracujEtapu(etapa, (objekt as IVarianta), (Int32)row["kod"], datum, ds.Tables.IndexOf(strojTable), ref ds, ref poradi, ref radek_sumSmluvniCeny, ref radek_sumZbyva, ref radek_sumFakturovano, ref sorter);
                        }
                        DataRow radekSumace = table.NewRow();
                        radekSumace["SPP"] = row["znacka"].ToString().Trim();
                        radekSumace["oznaceni"] = row["nazev"].ToString().Trim();
                        radekSumace["ceny"] = radek_sumSmluvniCeny;
                        radekSumace["zbyva"] = radek_sumZbyva;
                        radekSumace["fakturovano"] = radek_sumFakturovano;

                        table.Rows.Add(radekSumace);
                        celkem += radek_sumSmluvniCeny;
                        celkemZbyva += radek_sumZbyva;
                        celkemFakturovano += radek_sumFakturovano;

                    }
                    // With stage sums of 150 and 40 for two objects, the total row ends with 190
                    // in `ceny`.
                    celkemRow["ceny"] = celkem;
                    celkemRow["zbyva"] = celkemZbyva;
                    celkemRow["fakturovano"] = celkemFakturovano;
                    return ds;
                }
                else
                    throw new AspeException(ErrorID.JadroError, SdileneObjekty.ChyboveHlaseni(ErrorID.JadroError));
            }
            else
                throw new AspeException(ErrorID.JadroError, SdileneObjekty.ChyboveHlaseni(ErrorID.JadroError));
        }

        #endregion
    }
}
