/*
 * Assembles, for one calculation variant, a DataSet whose r_kv_vzorce table holds formulas and
 * whose r_kv_koef table holds their coefficients. The data comes either from rows saved for the
 * variant or, when founding a new variant, from the catalogue tables c_kv_pkv and c_kv_koef.
 * VratVzorceAKoefProVariantu3 delegates to VratVzorceAKoefProVariantu4, which filters saved
 * coefficients by node, partner and unit, either in memory through VratZDatasetuJakoDataSet or
 * through a stored procedure. It then hands each result to OdstranDuplicityKoef, which drops the
 * less specific of duplicate coefficients and appends the survivors to one shared table. Newly
 * built formula and coefficient rows get keys counting down from -1, and each coefficient points
 * at its formula through k_vzorec; DeleteOldCopyOfKalkVzorec removes a variant's saved formulas,
 * coefficients and r_rv_rozpust rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using Aldemex.Dms.Shared;
using System.IO.Compression;
using Aldemex.Dms.DataLayer;
using NLog;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using AspeShared.Vypocet_KVSR.KV;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, AspeServer.Interface.ImodulAspe
    {
        #region nove mimo transakci

        /// <summary>
        /// Older form of the lookup that, outside founding, also drives the calculation dataset:
        /// formula texts are copied into POL rows, KV_NaplnVypocetniDatasetKoeficienty fills
        /// r_kv_koef, and those coefficients become the returned r_kv_koef rows. OlddatasetKV and
        /// dsKoefka are reused when given, which spares loading the structure and all coefficients
        /// again, and OlddatasetKV is changed in place. In that branch KodStrom and
        /// KodPredchudceStrom must be boxed ints, as must KodObjektu when it is not null.
        /// </summary>
        public DataSet xxxVratVzorceAKoefProVariantu3(int iKodC_KV_SEZNAM, int iKodVarianty,
            object KodObjektu, object KodPartnera, object KodUtvaru, object KodStrom, object KodPredchudceStrom,
            bool JeToZakladani, AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV OlddatasetKV, DataSet dsKoefka)
        {
            DataSet VzorecKalk = new DataSet();
            DataTable dtVzorec = null;
            DataTable dtKoef = null;
            DataSet dsPKV = null;

            // A null KodObjektu marks a Zakazka calculation; any other value is taken as the stage
            // key and cast to int further down.
            TYP_UZLU TypUzlu;
            if (KodObjektu == null)
            {
                TypUzlu = TYP_UZLU.Zakazka;
            }
            else
            {
                TypUzlu = TYP_UZLU.Etapa;
            }
            string[] slVzorec = new string[] { "kod", "vzorec", "razitko", "k_pkv" };
            string[] slKoef = new string[] { "kod", "k_etapa", "k_partner", "k_utvar", "razitko", "k_vzorec", "znacka", "koef" };
            string strPodminka;
            // The first condition limits r_kv_vzorce rows to the requested variant; strPodminka is
            // reused for other conditions later.
            strPodminka = string.Format("k_varianta = {0}", iKodVarianty);

            if (JeToZakladani == false)
            {
                // Copy detaches the table from the DataSet returned by VratVlastnostiZTabulky,
                // because a DataTable can belong to only one DataSet and it is added to VzorecKalk
                // next.
                dtVzorec = VratVlastnostiZTabulky("r_kv_vzorce", slVzorec, strPodminka).Tables[0].Copy();
                VzorecKalk.Tables.Add(dtVzorec);

                dtKoef = new DataTable("r_kv_koef");
                // The key counts down from -1, so new rows get -1, -2, -3 and so on and stay
                // distinct from one another before they are saved.
                DataColumn dataColumn = dtKoef.Columns.Add("kod", typeof(System.Int32));
                dataColumn.AutoIncrement = true;
                dataColumn.AutoIncrementSeed = -1;
                dataColumn.AutoIncrementStep = -1;
                dtKoef.Columns.Add("k_etapa", typeof(int));
                dtKoef.Columns.Add("k_partner", typeof(int)).DefaultValue = System.DBNull.Value;
                dtKoef.Columns.Add("k_utvar", typeof(int)).DefaultValue = System.DBNull.Value;
                dtKoef.Columns.Add("k_vzorec", typeof(int));
                dtKoef.Columns.Add("znacka", typeof(string));
                dtKoef.Columns.Add("koef", typeof(decimal));
                dtKoef.Columns.Add("razitko", typeof(Byte[]));

                // These defaults fill the partner, unit and stage columns of the coefficient rows
                // added at the end, since those rows set only znacka, koef and k_vzorec; a Zakazka
                // calculation leaves k_etapa empty, an Etapa calculation stamps the stage key.
                if (KodPartnera != null)
                    dtKoef.Columns["k_partner"].DefaultValue = KodPartnera;
                if (KodUtvaru != null)
                    dtKoef.Columns["k_utvar"].DefaultValue = KodUtvaru;
                if (TypUzlu == TYP_UZLU.Zakazka)
                    dtKoef.Columns["k_etapa"].DefaultValue = System.DBNull.Value;
                else if (TypUzlu == TYP_UZLU.Etapa)
                    dtKoef.Columns["k_etapa"].DefaultValue = (int)KodObjektu;

                VzorecKalk.Tables.Add(dtKoef);

                VypocetniDataset_KV datasetKV;

                // A prepared calculation dataset is reused as is; otherwise a fresh one is loaded
                // with the structure, items and formulas of list iKodC_KV_SEZNAM for this variant.
                if (OlddatasetKV != null)
                    datasetKV = OlddatasetKV;
                else
                {
                    datasetKV = new VypocetniDataset_KV();
                    modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodC_KV_SEZNAM, iKodVarianty);
                }

                DataSet dsKoeficienty;
                if (dsKoefka != null)
                    dsKoeficienty = dsKoefka;
                else
                    dsKoeficienty = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);


                // An AllKoef table left by an earlier call on the same dataset is dropped, because
                // adding a second table of that name would fail; AcceptChanges also commits all
                // pending row changes of the dataset.
                if (datasetKV.Tables.Contains("AllKoef"))
                {
                    datasetKV.Tables.Remove("AllKoef");
                    datasetKV.AcceptChanges();
                }
                // The first coefficient table is copied, so the caller's table is not moved out of
                // dsKoeficienty, and is stored in datasetKV under the name AllKoef.
                DataTable dtKoef2 = dsKoeficienty.Tables[0].Copy();
                dtKoef2.TableName = "AllKoef";
                datasetKV.Tables.Add(dtKoef2);

                // The tree node is resolved from the node key and its predecessor key; it is used
                // only when datasetKV has no Struktura table yet.
                IPrvek prvek = AspeVratInterface.VratIPrvek((int)KodStrom, (int)KodPredchudceStrom);

                DataTable dtStrukturaOriginalBezVypoctu;

                // An existing Struktura table is kept; otherwise the structure is loaded for the
                // node and added under that name, so a reused dataset already carries it on the
                // next call.
                if (datasetKV.Tables.Contains("Struktura"))
                    dtStrukturaOriginalBezVypoctu = datasetKV.Tables["Struktura"];
                else
                {
                    dtStrukturaOriginalBezVypoctu = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(prvek);
                    dtStrukturaOriginalBezVypoctu.TableName = "Struktura";
                    datasetKV.Tables.Add(dtStrukturaOriginalBezVypoctu);
                }

                // For each formula, only the first POL row whose k_vzorec matches the formula key
                // receives its text; because of the break, later POL rows with the same k_vzorec
                // keep their own vzorec.
                int numPola = datasetKV.POL.Rows.Count;

                foreach (DataRow drVzorec in datasetKV.r_kv_vzorce.Rows)
                {
                    for (int i = 0; i < numPola; i++)
                    {
                        DataRow drPol = datasetKV.POL.Rows[i];
                        if (drPol["k_vzorec"] != System.DBNull.Value && (int)drPol["k_vzorec"] == (int)drVzorec["kod"])
                        {
                            //pokud je to parametr s opakile zadanym parametrem
                            //tak musíme zaznamenat vzorce i do DS kalkulačky v hodnotë drPol["vzorec"]
                            drPol["vzorec"] = drVzorec["vzorec"];
                            break;
                        }
                    }
                }

                // Fills datasetKV.r_kv_koef for this partner, unit and node; the loop below copies
                // only znacka, koef and k_vzorec from it.
                KV_NaplnVypocetniDatasetKoeficienty(datasetKV, KodPartnera, KodUtvaru, (int)KodStrom);

                foreach (DataRow dr in datasetKV.r_kv_koef.Rows)
                {
                    // NewRow supplies the next negative kod and the partner, unit and stage
                    // defaults set above, so only the three copied columns come from the
                    // calculation.
                    DataRow newRowK = dtKoef.NewRow();
                    newRowK["znacka"] = dr["znacka"];
                    newRowK["koef"] = dr["koef"];
                    newRowK["k_vzorec"] = dr["k_vzorec"];
                    dtKoef.Rows.Add(newRowK);
                }
            }
            else
            //zakladani
            {
                // Founding builds both tables from the catalogue: each c_kv_pkv row of list
                // iKodC_KV_SEZNAM with typ_vypoctu 1 becomes a formula, and each c_kv_koef row of
                // that item becomes one of its coefficients.
                VzorecKalk = new DataSet();
                DataSet dsNew = null;
                DataTable dtVzorce = new DataTable("r_kv_vzorce");
                DataTable dtKoeficienty = new DataTable("r_kv_koef");
                VzorecKalk.Tables.Add(dtVzorce);
                VzorecKalk.Tables.Add(dtKoeficienty);

                string[] slPKV = new string[] { "kod", "vzorec" };
                strPodminka = string.Format("k_kv = {0} AND typ_vypoctu = {1}", iKodC_KV_SEZNAM, 1);
                dsPKV = VratVlastnostiZTabulky("c_kv_pkv", slPKV, strPodminka);
                string[] slKoef2 = new string[] { "kod", "znacka", "koef", "k_pkv" };
                strPodminka = "";
                // Builds one OR condition over the item keys; keys 5 and 7 give "k_pkv = 5 OR
                // k_pkv = 7 OR ", and TrimEnd then strips the trailing O, R and space characters,
                // leaving "k_pkv = 5 OR k_pkv = 7".
                foreach (DataRow dr in dsPKV.Tables[0].Rows)
                {
                    strPodminka += string.Format("k_pkv = {0} OR ", dr["kod"]);
                }
                string orToTrim = "OR ";
                strPodminka = strPodminka.TrimEnd(orToTrim.ToCharArray());
                dsNew = VratVlastnostiZTabulky("c_kv_koef", slKoef2, strPodminka);

                int iPocR = dsNew.Tables[0].Rows.Count;

                DataRow newRow;

                DataColumn dataColumn = dtVzorce.Columns.Add("kod", typeof(System.Int32));
                dataColumn.AutoIncrement = true;
                dataColumn.AutoIncrementSeed = -1;
                dataColumn.AutoIncrementStep = -1;
                // k_varianta defaults to the variant being founded, so no formula row has to set
                // it.
                dtVzorce.Columns.Add("k_varianta", typeof(int)).DefaultValue = iKodVarianty;
                dtVzorce.Columns.Add("vzorec", typeof(string));
                dtVzorce.Columns.Add("razitko", typeof(Byte[]));
                dtVzorce.Columns.Add("k_pkv", typeof(int));

                foreach (DataRow dr in dsPKV.Tables[0].Rows)
                {
                    newRow = dtVzorce.NewRow();
                    // A missing catalogue formula is written back into the source row as an empty
                    // string, so no new formula row holds DBNull in vzorec.
                    if (dr["vzorec"] == System.DBNull.Value) { dr["vzorec"] = ""; }
                    newRow["vzorec"] = dr["vzorec"];
                    newRow["k_pkv"] = dr["kod"];
                    dtVzorce.Rows.Add(newRow);
                }


                DataColumn dataColumn2 = dtKoeficienty.Columns.Add("kod", typeof(System.Int32));
                dataColumn2.AutoIncrement = true;
                dataColumn2.AutoIncrementSeed = -1;
                dataColumn2.AutoIncrementStep = -1;
                // Founded coefficients carry no stage, partner or unit, and koef defaults to 0.
                dtKoeficienty.Columns.Add("k_etapa", typeof(int)).DefaultValue = System.DBNull.Value;
                dtKoeficienty.Columns.Add("k_partner", typeof(int)).DefaultValue = System.DBNull.Value;
                dtKoeficienty.Columns.Add("k_utvar", typeof(int)).DefaultValue = System.DBNull.Value;
                dtKoeficienty.Columns.Add("k_vzorec", typeof(int));
                dtKoeficienty.Columns.Add("znacka", typeof(string));
                dtKoeficienty.Columns.Add("koef", typeof(decimal)).DefaultValue = 0m;
                dtKoeficienty.Columns.Add("razitko", typeof(Byte[]));


                // Links coefficients to the new formulas by item: every c_kv_koef row whose k_pkv
                // equals a formula's k_pkv gets that formula's negative kod, so formula -2 built
                // from item 7 receives each coefficient of item 7.
                for (int i = 0; i < dtVzorce.Rows.Count; i++)
                {
                    DataRow drPKV = dtVzorce.Rows[i];
                    foreach (DataRow dr in dsNew.Tables[0].Rows)
                    {
                        if ((int)dr["k_pkv"] == (int)drPKV["k_pkv"])
                        {
                            newRow = dtKoeficienty.NewRow();
                            newRow["k_vzorec"] = dtVzorce.Rows[i]["kod"];
                            newRow["znacka"] = dr["znacka"];
                            newRow["koef"] = dr["koef"];
                            dtKoeficienty.Rows.Add(newRow);
                        }
                    }
                }

                // The founding branch returns here, so the return after the if is reached only by
                // the other branch.
                return VzorecKalk;
            }
            return VzorecKalk;

        }


        /// <summary>
        /// Vrací dataset s tabulkou vzorců v r_kv_vzorce a tabulkou koeficientů   r_kv_koef
        /// </summary>
        public DataSet VratVzorceAKoefProVariantu3(int iKodC_KV_SEZNAM, int iKodVarianty,
            object KodObjektu, object KodPartnera, object KodUtvaru, object KodStrom, object KodPredchudceStrom,
            bool JeToZakladani)
        {
            // Passes no prepared coefficients, so outside founding VratVzorceAKoefProVariantu4
            // fetches them through the usp_VratVzorceKoef procedure.
            return VratVzorceAKoefProVariantu4(iKodC_KV_SEZNAM, iKodVarianty,
             KodObjektu, KodPartnera, KodUtvaru, KodStrom, KodPredchudceStrom,
             JeToZakladani, null);

        }


        /// <summary>
        /// Returns the formulas and coefficients of a variant as tables r_kv_vzorce and r_kv_koef.
        /// Outside founding, coefficients come either from dsKoefka, filtered per formula in
        /// memory, or from the usp_VratVzorceKoef procedure, and both routes pass through
        /// OdstranDuplicityKoef into a freshly built dtKoef. Founding first calls
        /// usp_VratVzorceKoefZakl and falls back to building from the catalogue tables when the
        /// call returns no tables.
        /// </summary>
        public DataSet VratVzorceAKoefProVariantu4(int iKodC_KV_SEZNAM, int iKodVarianty,
          object KodObjektu, object KodPartnera, object KodUtvaru, object KodStrom, object KodPredchudceStrom,
          bool JeToZakladani, DataSet dsKoefka)
        {
            DataSet VzorecKalk = new DataSet();
            DataTable dtVzorec = null;
            DataTable dtKoef = null;
            DataSet dsPKV = null;
            TYP_UZLU TypUzlu;

            if (KodObjektu == null)
            {
                TypUzlu = TYP_UZLU.Zakazka;
            }
            else
            {
                TypUzlu = TYP_UZLU.Etapa;
            }
            string[] slVzorec = new string[] { "kod", "vzorec", "razitko", "k_pkv" };
            string[] slKoef = new string[] { "kod", "k_etapa", "k_partner", "k_utvar", "razitko", "k_vzorec", "znacka", "koef" };
            string strPodminka;
            strPodminka = string.Format("k_varianta = {0}", iKodVarianty);

            if (JeToZakladani == false)
            {
                dtKoef = new DataTable("r_kv_koef");
                DataColumn dataColumn = dtKoef.Columns.Add("kod", typeof(System.Int32));
                dataColumn.AutoIncrement = true;
                dataColumn.AutoIncrementSeed = -1;
                dataColumn.AutoIncrementStep = -1;
                dtKoef.Columns.Add("k_etapa", typeof(int));
                dtKoef.Columns.Add("k_partner", typeof(int)).DefaultValue = System.DBNull.Value;
                dtKoef.Columns.Add("k_utvar", typeof(int)).DefaultValue = System.DBNull.Value;
                dtKoef.Columns.Add("k_vzorec", typeof(int));
                dtKoef.Columns.Add("znacka", typeof(string));
                dtKoef.Columns.Add("koef", typeof(decimal));
                dtKoef.Columns.Add("razitko", typeof(Byte[]));

                if (KodPartnera != null)
                    dtKoef.Columns["k_partner"].DefaultValue = KodPartnera;
                if (KodUtvaru != null)
                    dtKoef.Columns["k_utvar"].DefaultValue = KodUtvaru;
                if (TypUzlu == TYP_UZLU.Zakazka)
                    dtKoef.Columns["k_etapa"].DefaultValue = System.DBNull.Value;
                else if (TypUzlu == TYP_UZLU.Etapa)
                    dtKoef.Columns["k_etapa"].DefaultValue = (int)KodObjektu;

                // With a prepared coefficient set, the variant's formulas are read and each
                // formula's coefficients are picked from dsKoefka, which must contain a table
                // named r_kv_koef.
                if (dsKoefka != null)
                {
                    // Copy is needed here too, because a DataTable can belong to at most one
                    // DataSet.
                    dtVzorec = VratVlastnostiZTabulky("r_kv_vzorce", slVzorec, strPodminka).Tables[0].Copy();
                    VzorecKalk.Tables.Add(dtVzorec);

                    for (int j = 0; j < dtVzorec.Rows.Count; j++)
                    {
                        int ivzorec = (int)dtVzorec.Rows[j]["kod"]; //kód hledaného vzorce

                        // For a Zakazka calculation only coefficients with no stage (null or 0)
                        // apply.
                        if (TypUzlu == TYP_UZLU.Zakazka)
                        {
                            strPodminka = string.Format("k_vzorec = {0} AND isnull(k_etapa,0)=0",
                                ivzorec);

                        }
                        else
                            if (TypUzlu == TYP_UZLU.Etapa)
                            {
                                // For a stage, the node is looked up in the tree, and stage-less
                                // rows are admitted together with its own stage key and every
                                // ancestor stage up to the Zakazka. For example, stage 12 under
                                // stage 5 under a Zakazka, with formula 7, gives "k_vzorec = 7 AND
                                // (k_etapa = 12 OR isnull(k_etapa,0)=0 OR k_etapa = 5)". The walk
                                // relies on each chain of parents ending at a Zakazka node.
                                IPrvek etapa = AspeVratInterface.VratIPrvek((int)KodStrom, (int)KodPredchudceStrom);
                                string conditionPrvek1;
                                if (etapa.TypPrvku == TYP_UZLU.Etapa)
                                {
                                    int koefEtapa = (etapa as Etapa).KodVety;
                                    conditionPrvek1 = string.Format("k_etapa = {0} OR isnull(k_etapa,0)=0", koefEtapa);
                                    etapa = etapa.Parent;
                                    while (etapa.TypPrvku != TYP_UZLU.Zakazka)
                                    {
                                        conditionPrvek1 += string.Format(" OR k_etapa = {0}", (etapa as Etapa).KodVety);
                                        etapa = etapa.Parent;
                                    }
                                }
                                else
                                {
                                    // When the resolved node is not a stage, only stage-less
                                    // coefficients apply, as for a Zakazka.
                                    conditionPrvek1 = "isnull(k_etapa,0)=0";
                                }
                                strPodminka = string.Format("k_vzorec = {0} AND ({1})",
                                   ivzorec, conditionPrvek1);
                            }

                        // With a partner, rows for no partner or for that partner are kept, but
                        // only those without a unit; with a unit, the mirror rule holds; with
                        // both, the two clauses together admit only rows having neither; with
                        // neither, only rows without partner and unit remain.
                        if (KodPartnera != null)
                        {
                            strPodminka = strPodminka + string.Format(" AND (isnull(k_partner,0)=0 OR k_partner={0}) AND isnull(k_utvar,0)=0",
                                (int)KodPartnera);
                        }
                        if (KodUtvaru != null)
                        {
                            strPodminka = strPodminka + string.Format(" AND (isnull(k_utvar,0)=0 OR k_utvar={0}) AND isnull(k_partner,0)=0", (int)KodUtvaru);
                        }
                        if (KodUtvaru == null && KodPartnera == null)
                        {
                            strPodminka = strPodminka + " AND isnull(k_utvar,0)=0 AND isnull(k_partner,0)=0";
                        }


                        // VratZDatasetuJakoDataSet returns null when no row matches, and then this
                        // formula contributes no coefficients.
                        DataSet dsTemp = VratZDatasetuJakoDataSet(dsKoefka, "r_kv_koef", strPodminka);

                        if (dsTemp != null && dsTemp.Tables.Count > 0)
                            OdstranDuplicityKoef(dsTemp.Tables[0], KodUtvaru, KodPartnera, KodObjektu, dtKoef);
                    }

                }

                else
                {

                    // The parameters are filled by position: variant, object key or DBNull, tree
                    // node, partner or DBNull, unit or DBNull.
                    SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratVzorceKoef");
                    parametry[0].Value = iKodVarianty;
                    parametry[1].Value = KodObjektu == null ? System.DBNull.Value : KodObjektu;
                    parametry[2].Value = KodStrom;
                    parametry[3].Value = KodPartnera == null ? System.DBNull.Value : KodPartnera;
                    parametry[4].Value = KodUtvaru == null ? System.DBNull.Value : KodUtvaru;
                    dsPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratVzorceKoef", parametry);

                    // A non-empty result must hold the formulas in table 0 and the coefficients in
                    // table 1.
                    if (dsPKV != null && dsPKV.Tables.Count > 0)
                    {
                        VzorecKalk.Tables.Add(dsPKV.Tables[0].Copy());
                        // The coefficients are deduplicated for this node, partner and unit and
                        // appended to dtKoef.
                        OdstranDuplicityKoef(dsPKV.Tables[1], KodUtvaru, KodPartnera, KodObjektu, dtKoef);
                    }
                }
                // dtKoef is always added second, so the names set below rely on formulas being
                // table 0. If the lookup returned nothing, the formulas of the variant are read
                // from r_kv_vzorce first.
                if (VzorecKalk.Tables.Count == 0)
                    VzorecKalk.Tables.Add(VratVlastnostiZTabulky("r_kv_vzorce", slVzorec, strPodminka).Tables[0].Copy());
                VzorecKalk.Tables.Add(dtKoef);

                // Names are set by position and override whatever names the procedure or the
                // lookup gave the tables.
                VzorecKalk.Tables[0].TableName = "r_kv_vzorce";
                VzorecKalk.Tables[1].TableName = "r_kv_koef";
                return VzorecKalk;
            }
            else
            //zakladani
            {
                VzorecKalk = new DataSet();
                // Founding first calls usp_VratVzorceKoefZakl with the list key, the value 1 and
                // the variant.
                SqlParameter[] dsPKV2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratVzorceKoefZakl");
                dsPKV2[0].Value = iKodC_KV_SEZNAM;
                dsPKV2[1].Value = 1;
                dsPKV2[2].Value = iKodVarianty;

                VzorecKalk = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratVzorceKoefZakl", dsPKV2);
                // Any returned tables are taken as formulas in table 0 and coefficients in table
                // 1.
                if (VzorecKalk != null && VzorecKalk.Tables.Count > 0)
                {
                    VzorecKalk.Tables[0].TableName = "r_kv_vzorce";
                    VzorecKalk.Tables[1].TableName = "r_kv_koef";
                    return VzorecKalk;
                }
                else
                {
                    // Fallback when the procedure returns nothing: the same catalogue build as in
                    // xxxVratVzorceAKoefProVariantu3, with a guard for an empty item list.
                    VzorecKalk = new DataSet();
                    DataSet dsNew = null;
                    DataTable dtVzorce = new DataTable("r_kv_vzorce");
                    DataTable dtKoeficienty = new DataTable("r_kv_koef");
                    VzorecKalk.Tables.Add(dtVzorce);
                    VzorecKalk.Tables.Add(dtKoeficienty);

                    string[] slPKV = new string[] { "kod", "vzorec" };
                    strPodminka = string.Format("k_kv = {0} AND typ_vypoctu = {1}", iKodC_KV_SEZNAM, 1);
                    dsPKV = VratVlastnostiZTabulky("c_kv_pkv", slPKV, strPodminka);
                    string[] slKoef2 = new string[] { "kod", "znacka", "koef", "k_pkv" };
                    strPodminka = "";
                    foreach (DataRow dr in dsPKV.Tables[0].Rows)
                    {
                        strPodminka += string.Format("k_pkv = {0} OR ", dr["kod"]);
                    }
                    string orToTrim = "OR ";
                    strPodminka = strPodminka.TrimEnd(orToTrim.ToCharArray());


                    // With no catalogue items the OR list comes out empty, so a fixed k_pkv
                    // condition is used in its place before c_kv_koef is queried.
                    if (strPodminka == string.Empty)
                    {
                        strPodminka = "k_pkv=-99999";
                    }
                    dsNew = VratVlastnostiZTabulky("c_kv_koef", slKoef2, strPodminka);

                    int iPocR = dsNew.Tables[0].Rows.Count;

                    DataRow newRow;

                    DataColumn dataColumn = dtVzorce.Columns.Add("kod", typeof(System.Int32));
                    dataColumn.AutoIncrement = true;
                    dataColumn.AutoIncrementSeed = -1;
                    dataColumn.AutoIncrementStep = -1;
                    dtVzorce.Columns.Add("k_varianta", typeof(int)).DefaultValue = iKodVarianty;
                    dtVzorce.Columns.Add("vzorec", typeof(string));
                    dtVzorce.Columns.Add("razitko", typeof(Byte[]));
                    dtVzorce.Columns.Add("k_pkv", typeof(int));

                    foreach (DataRow dr in dsPKV.Tables[0].Rows)
                    {
                        newRow = dtVzorce.NewRow();
                        if (dr["vzorec"] == System.DBNull.Value) { dr["vzorec"] = ""; }
                        newRow["vzorec"] = dr["vzorec"];
                        newRow["k_pkv"] = dr["kod"];
                        dtVzorce.Rows.Add(newRow);
                    }


                    DataColumn dataColumn2 = dtKoeficienty.Columns.Add("kod", typeof(System.Int32));
                    dataColumn2.AutoIncrement = true;
                    dataColumn2.AutoIncrementSeed = -1;
                    dataColumn2.AutoIncrementStep = -1;
                    dtKoeficienty.Columns.Add("k_etapa", typeof(int)).DefaultValue = System.DBNull.Value;
                    dtKoeficienty.Columns.Add("k_partner", typeof(int)).DefaultValue = System.DBNull.Value;
                    dtKoeficienty.Columns.Add("k_utvar", typeof(int)).DefaultValue = System.DBNull.Value;
                    dtKoeficienty.Columns.Add("k_vzorec", typeof(int));
                    dtKoeficienty.Columns.Add("znacka", typeof(string));
                    dtKoeficienty.Columns.Add("koef", typeof(decimal)).DefaultValue = 0m;
                    dtKoeficienty.Columns.Add("razitko", typeof(Byte[]));


                    // As in the older method, formula kod -1, -2 and so on is written into
                    // k_vzorec of each coefficient with the matching k_pkv.
                    for (int i = 0; i < dtVzorce.Rows.Count; i++)
                    {
                        DataRow drPKV = dtVzorce.Rows[i];
                        foreach (DataRow dr in dsNew.Tables[0].Rows)
                        {
                            if ((int)dr["k_pkv"] == (int)drPKV["k_pkv"])
                            {
                                newRow = dtKoeficienty.NewRow();
                                newRow["k_vzorec"] = dtVzorce.Rows[i]["kod"];
                                newRow["znacka"] = dr["znacka"];
                                newRow["koef"] = dr["koef"];
                                dtKoeficienty.Rows.Add(newRow);
                            }
                        }
                    }

                    return VzorecKalk;
                }
            }
        }

        /// <summary>
        /// Among rows that share k_vzorec and trimmed znacka, deletes the less specific ones for
        /// this calculation, then appends every surviving row of dtTemp to tabKoeficientu. With a
        /// partner or unit, a duplicate having neither is dropped first. Otherwise, or when the row
        /// has one of them, an Etapa calculation drops duplicates without a stage and a Zakazka
        /// calculation drops those with one.
        /// </summary>
        private void OdstranDuplicityKoef(DataTable dtTemp, object KodUtvaru, object KodPartnera, object KodObjektu, DataTable tabKoeficientu)
        {
            int iPocR = dtTemp.Rows.Count;

            DataRow drRedukova = null;

            // Walking from the last row keeps the indices of rows not yet visited valid after a
            // Delete. Select skips deleted rows, so once one row of a pair is deleted the other
            // counts as unique and stays. For example, with two rows for formula 7 and mark A in
            // an Etapa calculation, if the later row has no stage it is deleted and the earlier
            // one is kept.
            for (int i = iPocR - 1; i >= 0; i--)
            {
                drRedukova = dtTemp.Rows[i];

                if (dtTemp.Select(string.Format("k_vzorec={0} AND znacka='{1}'", (int)drRedukova["k_vzorec"],
                    ((string)drRedukova["znacka"]).Trim())).Length > 1)
                {
                    //mám dva stejné záznamy

                    if (KodUtvaru != null || KodPartnera != null)
                    {
                        //jsme v nejake cerne tabulce a duplicity by se mely lisit pouze
                        //v tom ze duplicita z kmene je global, zatimco ta z projektu
                        //je lokalni => chci odstranit globalni zaznam
                        if (drRedukova["k_utvar"] == System.DBNull.Value
                            && drRedukova["k_partner"] == System.DBNull.Value)
                        {//chci odstranit tento radek
                            drRedukova.Delete();
                            continue;
                        }

                    }

                    //pokud mám kalkulaci na etape, tak nechci lokalni vzorec celé zakázky
                    //naopak u kalkulace zakázky nechci lokalni vzorce etap
                    if (KodObjektu != null)
                    {
                        if (drRedukova["k_etapa"] == System.DBNull.Value)
                        {
                            //chci odstranit tento radek
                            drRedukova.Delete();
                        }
                    }
                    else
                    {
                        //Zakazkova kalkulace
                        if (drRedukova["k_etapa"] != System.DBNull.Value)
                        {
                            //chci odstranit tento radek ze vzorcu pro zakazku
                            drRedukova.Delete();
                        }
                    }
                }
            }
            // AcceptChanges removes the deleted rows from the table, so the import below copies
            // only survivors into tabKoeficientu.
            dtTemp.AcceptChanges();
            //importuju do jednoho spolecneho datasetu (abý nebylo vice tabulek pro c_kv_koef
            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                tabKoeficientu.ImportRow(dtTemp.Rows[i]);
            }
        }

        /// <summary>
        /// Returns a new DataSet with one table that has the columns of NazevTabulky and holds only
        /// the rows matching podminka. It returns null when nothing matches, and the named table
        /// must exist in dsKoefka.
        /// </summary>
        public DataSet VratZDatasetuJakoDataSet(DataSet dsKoefka, string NazevTabulky, string podminka)
        {
            DataSet dsFiltrovany = null;
            DataRow[] arrRadky = dsKoefka.Tables[NazevTabulky].Select(podminka);
            if (arrRadky.Length > 0)
            {
                dsFiltrovany = new DataSet();
                DataTable tabKoeficienty = dsKoefka.Tables[NazevTabulky].Clone();
                foreach (DataRow radka in arrRadky)
                {
                    tabKoeficienty.ImportRow(radka);
                }
                dsFiltrovany.Tables.Add(tabKoeficienty);
            }
            return dsFiltrovany;
        }


        #endregion


        #region volana vypocty KV pri cislovani varianty
        /// <summary>
        /// Removes a variant's saved formulas, the coefficients pointing at them and the variant's
        /// r_rv_rozpust rows. The rows are read before any transaction starts, and when
        /// ZahajitTransakci is false no transaction is begun or committed here.
        /// </summary>
        public void DeleteOldCopyOfKalkVzorec(int iKodVarianty, bool ZahajitTransakci)
        {
            // Only kod and razitko are read, since these rows are passed straight to SmazVety.
            string[] slPartnerRow = new string[] { "kod", "razitko" };

            string strPodminka = string.Format("k_varianta = {0}", iKodVarianty);

            DataSet dsVzorecRows = VratVlastnostiZTabulky("r_kv_vzorce", slPartnerRow, strPodminka);

            if (ZahajitTransakci)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            }

            foreach (DataRow drVzorec in dsVzorecRows.Tables[0].Rows)
            {
                // The coefficients of each formula are deleted one formula at a time, before the
                // formulas they refer to through k_vzorec.
                strPodminka = string.Format("k_vzorec = {0}", (int)drVzorec["kod"]);
                DataSet dsKoefRows = VratVlastnostiZTabulky("r_kv_koef", slPartnerRow, strPodminka);
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsKoefRows, false);
            }
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsVzorecRows, false);

            strPodminka = string.Format("k_varianta = {0}", iKodVarianty);
            // The variant's r_rv_rozpust rows are deleted last, inside the same transaction when
            // ZahajitTransakci is true.
            DataSet dsRedukova = VratVlastnostiZTabulky("r_rv_rozpust", slPartnerRow, strPodminka);

            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsRedukova, false);

            if (ZahajitTransakci)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
        }


        #endregion


        #region VOLANO pri podavani nabidky

        /// <summary>
        /// Price types 0 and 1 read the SR formula key from g_param column k_sr_nerozvinuty, and
        /// any other value reads it from k_sr_rozvinuty; the value is returned as read, possibly
        /// null.
        /// </summary>
        public object VratKodImplicitnihoVzorceSR(int iTypCenyZakazky)
        {
            object ivSR = null;

            if (iTypCenyZakazky == 0 || iTypCenyZakazky == 1)
            {   //nerozv a J-SP
                ivSR = this.VratHodnotu("k_sr_nerozvinuty", "g_param");
            }
            else
            {   //J
                ivSR = this.VratHodnotu("k_sr_rozvinuty", "g_param");
            }

            return ivSR;
        }

        /// <summary>
        /// Reads k_sr_inv from g_param the same way, without a price type to choose between
        /// columns.
        /// </summary>
        public object VratKodImplicitnihoVzorceSRINV()
        {
            return this.VratHodnotu("k_sr_inv", "g_param");
        }

        #endregion


        #region nove vypocty KV pri zmene stromu
        /// <summary>
        /// Returns the m_monitoring kod of the row whose k_zakazka is kodZak, or -1 when the lookup
        /// gives null. A value that does not parse as int yields 0, because TryParse sets its out
        /// argument to 0 on failure, while a stored 42 gives 42.
        /// </summary>
        public int VratKodMonitoring(int kodZak)
        {
            int iKod = -1;

            object temp = VratHodnotu("kod", "m_monitoring", "k_zakazka = " + kodZak);

            if (temp != null)
            {
                int.TryParse(temp.ToString(), out iKod);
            }
            return iKod;
        }
        #endregion
    }
}
