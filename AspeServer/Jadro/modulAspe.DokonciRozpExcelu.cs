/*
 * Finishes a spreadsheet import on the server by turning a DataSet of imported rows, keyed by
 * temporary codes, into real database records. It first maps unit symbols, and when TELDAREL is on
 * three further lookup values, onto database codes. Between ZacniTransakci and ZrusTransakci it
 * then creates or reuses an order, creates a variant with its root r_strom node and copied formula
 * templates, and then creates objects, building parts, addenda, items and addendum items. Each
 * created node's real code is written back into its in-memory r_strom row as kod_real, and later
 * rows read their parent's kod_real from there, so this creation order is required. Afterwards it
 * may renumber items, trims the list of created item codes, builds the log text and returns the
 * new variant code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace AspeServer.Jadro
{
    #region modulAspe

    public partial class modulAspe
    {
        /// <summary>
        /// Reads these tables of the rebuilt DataSet by name, so each must exist when its step
        /// runs: merne_jednotky, r_polozky, r_zakazky_var, r_strom, temp, kod_typu_sr and
        /// r_polozky_dod. r_zakazky and import are also needed when typ_importu is 10. dopocitat_nc
        /// chooses between the parameter codes named nerozvinuty and rozvinuty, and it also chooses
        /// how item prices are derived. kodMonitoring of -1 turns off the monitoring handling for
        /// typ_excelu 9. log_server3 receives the log text, and kodyPolozek receives the codes of
        /// the created items separated by ';'.
        /// </summary>
        public int DokonciImportZExcelu2(AspeSdilene.Struct.DataSetSurrogate dss, int typ_importu, int typ_excelu, Boolean dopocitat_nc,
            int kodMonitoring, out String log_server3, out String kodyPolozek)
        {
            // Both out parameters are set at the start, so every path that completes returns
            // defined strings. kodyPolozek is then built up one entry per item in the item loop.
            log_server3 = "";
            kodyPolozek = "";
            // Collects the main log text. log_monitoring is kept apart and is only appended to it
            // at the end, for monitoring imports.
            StringBuilder log_string = new StringBuilder();

            //pro monitoring
            StringBuilder log_monitoring = new StringBuilder();

            // Every later step reads tables of this rebuilt DataSet by name. A table missing at
            // the step that reads it throws.
            DataSet ds = dss.ConvertToDataSet();

            // Holds a comma-separated list of mandatory values missing in a typ_excelu 20 import,
            // for example "S-KÓD, ISPROFIN, JKSO". It is appended to the log once near the end.
            String chybyImportuS20 = "";
            // These flags ensure each missing-field label is added to chybyImportuS20 only once,
            // even when many objects lack that value.
            Boolean jeSetMajitel = false;
            Boolean jeSetJKSO = false;
            Boolean jeSetCPD = false;

            // The same index is reused by most of the loops in the method.
            int i;

            //pokud by se naimportoval typ SR s tímto názvem tak se zde převede
            for (i = 0; i < ds.Tables["merne_jednotky"].Rows.Count; i++)
            {
                // A row flagged vytvorit gets a new c_mj record, and the new code is stored in
                // kod_nova. A row not flagged must already carry an int kod_nova, because the next
                // loop casts it without a check.
                if ((Boolean)ds.Tables["merne_jednotky"].Rows[i]["vytvorit"] == true)
                {
                    // VytvorDefaultniVetu returns a one-row DataSet filled with the table's
                    // defaults. Element [0][0] of ZalozNovouVetu's result is used throughout as
                    // the code of the record just inserted.
                    DataSet novaMerJed = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                    novaMerJed.Tables[0].Rows[0]["znacka"] = ds.Tables["merne_jednotky"].Rows[i]["znacka"];
                    ds.Tables["merne_jednotky"].Rows[i]["kod_nova"] = AspeSpravce.AspeTabulky.ZalozNovouVetu(novaMerJed)[0][0];
                    // One log line is written for each unit this loop creates.
                    log_string.Append("\n" + StringResource.LoadStringCLI("strZalozenaNovaMJ") + " : " + ds.Tables["merne_jednotky"].Rows[i]["znacka"].ToString().Trim() + "\n");
                }
            }

            //nahradí mernou jednotku v položkách jejím kódem
            for (i = 0; i < ds.Tables["merne_jednotky"].Rows.Count; i++)
            {
                // The item's mj value is trimmed but znacka is not. A unit therefore only matches
                // items if its znacka is stored without surrounding spaces.
                String znackaMJ = ds.Tables["merne_jednotky"].Rows[i]["znacka"].ToString();
                // Every item whose text unit equals this symbol gets the unit's numeric code in
                // k_mj. The cost is units times items comparisons.
                int kodNovaMJ = (int)ds.Tables["merne_jednotky"].Rows[i]["kod_nova"];

                for (int j = 0; j < ds.Tables["r_polozky"].Rows.Count; j++)
                {
                    if (ds.Tables["r_polozky"].Rows[j]["mj"].ToString().Trim() == znackaMJ)
                    {
                        // When an item matches two rows with the same symbol, the later unit row's
                        // code wins.
                        ds.Tables["r_polozky"].Rows[j]["k_mj"] = kodNovaMJ;
                    }
                }

            }

            // After mapping, the text column is dropped. Later steps copy only k_mj into the item
            // records.
            ds.Tables["r_polozky"].Columns.Remove("mj");

            //pokud je TELDAREL povinné tak se převedou číselníky
            if (modulAspeServer.modulAspeSpravce.TELDAREL)
            {
                // Three passes of the same shape follow. Each replaces a text value in r_etapy_var
                // with the matching code, then drops the source column. Both sides are trimmed
                // here, unlike in the unit mapping.
                for (i = 0; i < ds.Tables["teldarel_spp_v"].Rows.Count; i++)
                {
                    // kod_nova is cast to int, so every row of the lookup table must already carry
                    // a code.
                    String znacka = ds.Tables["teldarel_spp_v"].Rows[i]["znacka"].ToString();
                    int kodNova = (int)ds.Tables["teldarel_spp_v"].Rows[i]["kod_nova"];

                    for (int j = 0; j < ds.Tables["r_etapy_var"].Rows.Count; j++)
                    {
                        if (ds.Tables["r_etapy_var"].Rows[j]["vcka"].ToString().Trim() == znacka.Trim())
                        {
                            ds.Tables["r_etapy_var"].Rows[j]["k_teldarel_spp_v"] = kodNova;
                        }
                    }
                }

                // The column is dropped only after all lookup rows have been compared. The same
                // holds for komponent and typObjektu below.
                ds.Tables["r_etapy_var"].Columns.Remove("vcka");

                for (i = 0; i < ds.Tables["teldarel_komponenty"].Rows.Count; i++)
                {
                    String znacka = ds.Tables["teldarel_komponenty"].Rows[i]["znacka"].ToString();
                    int kodNova = (int)ds.Tables["teldarel_komponenty"].Rows[i]["kod_nova"];

                    for (int j = 0; j < ds.Tables["r_etapy_var"].Rows.Count; j++)
                    {
                        if (ds.Tables["r_etapy_var"].Rows[j]["komponent"].ToString().Trim() == znacka.Trim())
                        {
                            ds.Tables["r_etapy_var"].Rows[j]["k_teldarel_komponent"] = kodNova;
                        }
                    }
                }

                // Objects whose komponent matched no lookup row keep whatever k_teldarel_komponent
                // they already had.
                ds.Tables["r_etapy_var"].Columns.Remove("komponent");

                for (i = 0; i < ds.Tables["teldarel_typy_objektu"].Rows.Count; i++)
                {
                    String znacka = ds.Tables["teldarel_typy_objektu"].Rows[i]["znacka"].ToString();
                    int kodNova = (int)ds.Tables["teldarel_typy_objektu"].Rows[i]["kod_nova"];

                    for (int j = 0; j < ds.Tables["r_etapy_var"].Rows.Count; j++)
                    {
                        if (ds.Tables["r_etapy_var"].Rows[j]["typObjektu"].ToString().Trim() == znacka.Trim())
                        {
                            ds.Tables["r_etapy_var"].Rows[j]["k_teldarel_typ_objektu"] = kodNova;
                        }
                    }
                }

                // These three codes are copied into each object record in the object loop when
                // TELDAREL is on.
                ds.Tables["r_etapy_var"].Columns.Remove("typObjektu");
            }

            // All database writes from here up to ZrusTransakci follow this call. The item
            // renumbering runs only after ZrusTransakci.
            AspeSpravce.AspeTabulky.ZacniTransakci();

            // kod_kv selects the calculation formula set, whose templates are copied to the
            // variant. kod_sr is first the variant's SR code and is reassigned further down.
            int kod_kv;
            int kod_sr;

            //načtu  do datasetu parametry modulu
            DataSet ds_param = AspeSpravce.AspeTabulky.VratDataTabulky("g_param", new String[] { "*" });

            // g_param is read as a single row. The choice here must agree with the SR code chosen
            // below and with the price type written into typ_ceny.
            if (dopocitat_nc)
                kod_kv = (int)ds_param.Tables[0].Rows[0]["k_kv_nerozvinuty"];
            else
                kod_kv = (int)ds_param.Tables[0].Rows[0]["k_kv_rozvinuty"];

            // Stays 0 when typ_importu is neither 10 nor 20. The variant is then created with
            // k_zakazka 0.
            int kod_zakazka = 0;

            // For typ_importu 10 a new order is created from the first r_zakazky row. Any further
            // rows of that table are ignored.
            if (typ_importu == 10)
            {
                // kod_real holds the database code next to the imported row, in the same way as
                // for the variant and the tree rows.
                ds.Tables["r_zakazky"].Columns.Add("kod_real", typeof(int));
                DataSet ds_zakazka = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky");
                ds_zakazka.Tables[0].Rows[0]["znacka"] = ds.Tables["r_zakazky"].Rows[0]["znacka"];
                ds_zakazka.Tables[0].Rows[0]["nazev"] = ds.Tables["r_zakazky"].Rows[0]["nazev"];

                //pokud import neobsahuje sazby tak se nastaví z parametrů modulu
                if (!(Boolean)ds.Tables["import"].Columns.Contains("sazba1"))
                {
                    // When the import table has no sazba1 column, the three rates and the five
                    // decimal-place settings come from g_param. Otherwise the block below takes
                    // them from the imported order row, which must then contain all eight columns.
                    ds_zakazka.Tables[0].Rows[0]["sazba1"] = ds_param.Tables[0].Rows[0]["sazba1"];
                    ds_zakazka.Tables[0].Rows[0]["sazba2"] = ds_param.Tables[0].Rows[0]["sazba2"];
                    ds_zakazka.Tables[0].Rows[0]["sazba3"] = ds_param.Tables[0].Rows[0]["sazba3"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_mnoz_pr"] = ds_param.Tables[0].Rows[0]["pocet_des_mnoz_pr"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"] = ds_param.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_celk_oc_pr"] = ds_param.Tables[0].Rows[0]["pocet_des_celk_oc_pr"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"] = ds_param.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"] = ds_param.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"];
                }
                else
                {
                    ds_zakazka.Tables[0].Rows[0]["sazba1"] = ds.Tables["r_zakazky"].Rows[0]["sazba1"];
                    ds_zakazka.Tables[0].Rows[0]["sazba2"] = ds.Tables["r_zakazky"].Rows[0]["sazba2"];
                    ds_zakazka.Tables[0].Rows[0]["sazba3"] = ds.Tables["r_zakazky"].Rows[0]["sazba3"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_mnoz_pr"] = ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"] = ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr_cerp"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_celk_oc_pr"] = ds.Tables["r_zakazky"].Rows[0]["pocet_des_celk_oc_pr"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"] = ds.Tables["r_zakazky"].Rows[0]["pocet_des_jedn_oc_pr"];
                    ds_zakazka.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"] = ds.Tables["r_zakazky"].Rows[0]["pocet_des_celk_oc_pr_cerp"];
                }

                // These order fields are set to fixed values and are not taken from the import.
                ds_zakazka.Tables[0].Rows[0]["zaokrou_jc"] = 4;
                ds_zakazka.Tables[0].Rows[0]["alt_jazyk"] = 0;
                ds_zakazka.Tables[0].Rows[0]["k_jazyk"] = 1;
                ds_zakazka.Tables[0].Rows[0]["typ_valorizace"] = 0;
                ds_zakazka.Tables[0].Rows[0]["za_zhotov"] = "";
                ds_zakazka.Tables[0].Rows[0]["za_objedn"] = "";
                ds_zakazka.Tables[0].Rows[0]["za_zhot_f"] = "";
                ds_zakazka.Tables[0].Rows[0]["za_obje_f"] = "";
                ds_zakazka.Tables[0].Rows[0]["za_zhotov2"] = "";
                ds_zakazka.Tables[0].Rows[0]["za_objedn2"] = "";
                ds_zakazka.Tables[0].Rows[0]["za_zhot_f2"] = "";
                ds_zakazka.Tables[0].Rows[0]["za_obje_f2"] = "";
                ds_zakazka.Tables[0].Rows[0]["cerpani_dodatku"] = 0;

                // For typ_excelu 20 the order's evid_cis comes from the first object that has a
                // non-empty value. If no object has one, "S-KÓD" is recorded as missing and the
                // default value stays.
                if (typ_excelu == 20)
                {
                    Boolean jeSet = false;
                    foreach (DataRow row in ds.Tables["r_etapy_var"].Rows)
                    {
                        if (row["evid_cis"] != null && row["evid_cis"] != DBNull.Value && row["evid_cis"] != "")
                        {
                            jeSet = true;
                            ds_zakazka.Tables[0].Rows[0]["evid_cis"] = row["evid_cis"].ToString().Trim();
                            break;
                        }
                    }

                    if (jeSet == false)
                    {
                        chybyImportuS20 = "S-KÓD";
                    }
                }

                // The executing unit comes from the first temp row, which carries the import's
                // settings.
                ds_zakazka.Tables[0].Rows[0]["k_provadi"] = ds.Tables["temp"].Rows[0]["kod_utvaru"];

                // The new order code is needed by the variant, by the monitoring link and by the
                // k_var_zakl update after the variant exists.
                kod_zakazka = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_zakazka)[0][0];
                log_string.Append("\n" + StringResource.LoadStringCLI("strZalozenaZakazka") + " : " + ds.Tables["r_zakazky"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["r_zakazky"].Rows[0]["nazev"].ToString().Trim() + "\n");
                // Kept alongside the imported row, in the same way as the other kod_real values.
                ds.Tables["r_zakazky"].Rows[0]["kod_real"] = kod_zakazka;

                // Only typ_excelu 9 with a given kodMonitoring links the monitoring to the new
                // order. The item loop later reads that monitoring's levels back by order code.
                if (typ_excelu == 9 && kodMonitoring != -1)
                {
                    AspeSpravce.NahradMonitoringVeStavbe(kod_zakazka, kodMonitoring, true);
                }
            }
            else if (typ_importu == 20) //doplnění do variant
            {
                // typ_importu 20 adds a variant to an existing order whose code the caller put
                // into temp.
                kod_zakazka = (int)ds.Tables["temp"].Rows[0]["kod_zakazka"];
            }

            // typ_skpr and skup_polozky come from g_param. The item loop reads them again to
            // decide each item's group type.
            int kod_var = 0;
            byte typ_skpr = 0;
            Boolean skup_polozky = false;

            // The variant is always created, from the first r_zakazky_var row only.
            ds.Tables["r_zakazky_var"].Columns.Add("kod_real", typeof(int));
            DataSet ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky_var");
            ds_var.Tables[0].Rows[0]["k_zakazka"] = kod_zakazka;
            ds_var.Tables[0].Rows[0]["znacka"] = ds.Tables["r_zakazky_var"].Rows[0]["znacka"];
            ds_var.Tables[0].Rows[0]["nazev"] = ds.Tables["r_zakazky_var"].Rows[0]["nazev"];
            ds_var.Tables[0].Rows[0]["k_kv"] = kod_kv;

            // typ_excelu 3 and 4 carry their own SR code in temp. The other types take it from
            // g_param according to dopocitat_nc. The value chosen here is used for copying the SR
            // formula templates.
            if (typ_excelu == 3 || typ_excelu == 4)
            {
                ds_var.Tables[0].Rows[0]["k_sr"] = ds.Tables["temp"].Rows[0]["kod_SR"];
                kod_sr = Convert.ToInt32(ds.Tables["temp"].Rows[0]["kod_SR"]);
            }
            else
                if (dopocitat_nc)
                {
                    ds_var.Tables[0].Rows[0]["k_sr"] = ds_param.Tables[0].Rows[0]["k_sr_nerozvinuty"];
                    kod_sr = Convert.ToInt32(ds_param.Tables[0].Rows[0]["k_sr_nerozvinuty"]);
                }
                else
                {
                    ds_var.Tables[0].Rows[0]["k_sr"] = ds_param.Tables[0].Rows[0]["k_sr_rozvinuty"];
                    kod_sr = Convert.ToInt32(ds_param.Tables[0].Rows[0]["k_sr_rozvinuty"]);
                }

            // The currency and the remaining defaults come from g_param. kurz is fixed at 1.
            ds_var.Tables[0].Rows[0]["k_mena"] = ds_param.Tables[0].Rows[0]["k_mena"];
            ds_var.Tables[0].Rows[0]["kurz"] = 1;
            ds_var.Tables[0].Rows[0]["k_dz_def"] = ds_param.Tables[0].Rows[0]["k_dz_def"];
            ds_var.Tables[0].Rows[0]["kop_vv_dod"] = ds_param.Tables[0].Rows[0]["kop_vv_dod"];
            ds_var.Tables[0].Rows[0]["vklad_pr_dz"] = ds_param.Tables[0].Rows[0]["vklad_pr_dz"];
            ds_var.Tables[0].Rows[0]["priraz_pr_sd"] = ds_param.Tables[0].Rows[0]["priraz_pr_sd"];
            ds_var.Tables[0].Rows[0]["typ_sazby_def"] = ds_param.Tables[0].Rows[0]["typ_sazby"];
            ds_var.Tables[0].Rows[0]["typ_ceny_pr_def"] = ds_param.Tables[0].Rows[0]["typ_ceny_pr_def"];
            ds_var.Tables[0].Rows[0]["typ_pcis"] = ds_param.Tables[0].Rows[0]["typ_pcis"];
            ds_var.Tables[0].Rows[0]["typ_setrpc"] = ds_param.Tables[0].Rows[0]["typ_setrpc"];
            ds_var.Tables[0].Rows[0]["typ_udrpc"] = ds_param.Tables[0].Rows[0]["typ_udrpc"];
            ds_var.Tables[0].Rows[0]["koef_uspechu"] = 1;
            // The same group setting is stored on the variant and reused for each item, so the
            // variant and its items agree.
            skup_polozky = Convert.ToBoolean(ds_param.Tables[0].Rows[0]["skupina_polozek"]);
            ds_var.Tables[0].Rows[0]["skupina_polozek"] = skup_polozky;
            typ_skpr = Convert.ToByte(ds_param.Tables[0].Rows[0]["typ_skupina_pr_def"]);
            ds_var.Tables[0].Rows[0]["typ_skupina_pr_def"] = typ_skpr;
            ds_var.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"] = ds_param.Tables[0].Rows[0]["kontrola_duplicit_PR_vSD"];

            // Both dates are set to now. For typ_excelu 20 they are overwritten after the object
            // loop with the earliest start and latest end of the objects.
            ds_var.Tables[0].Rows[0]["zahajeni"] = DateTime.Now;
            ds_var.Tables[0].Rows[0]["dokonceni"] = DateTime.Now;

            // typ_ceny records how prices were obtained: 2 when net prices are computed with
            // dopocitat_nc, 3 otherwise.
            if (dopocitat_nc)
            {
                ds_var.Tables[0].Rows[0]["typ_ceny"] = (byte)2;
            }
            else
            {
                ds_var.Tables[0].Rows[0]["typ_ceny"] = (byte)3;
            }

            // ISPROFIN is handled in the same way as evid_cis on the order: the first object with
            // a value supplies it, and otherwise the label is added to the missing list.
            if (typ_excelu == 20)
            {
                Boolean jeSet = false;
                foreach (DataRow row in ds.Tables["r_etapy_var"].Rows)
                {
                    if (row["isprofin"] != null && row["isprofin"] != DBNull.Value && row["isprofin"] != "")
                    {
                        jeSet = true;
                        ds_var.Tables[0].Rows[0]["isprofin"] = row["isprofin"].ToString().Trim();
                        break;
                    }
                }

                if (jeSet == false)
                {
                    if (chybyImportuS20 == "")
                    {
                        chybyImportuS20 = "ISPROFIN";
                    }
                    else
                    {
                        chybyImportuS20 += ", ISPROFIN";
                    }
                }

                {
                    // Fills item numbers missing in a typ_excelu 20 import. maxVal starts at 1 and
                    // ends at the largest number present. Each blank row then gets the next value:
                    // with 3 and 7 present, two blank rows get 8 and 9. With no numbered rows,
                    // blanks get 2, 3 and so on.
                    int maxVal = 1;
                    foreach (DataRow row in ds.Tables["r_polozky"].Rows)
                    {
                        if (row["por_cislo"] != null && row["por_cislo"] != DBNull.Value && row["por_cislo"] != "")
                        {
                            // The cast requires non-empty por_cislo values to be stored as int.
                            if (maxVal < (int)row["por_cislo"])
                            {
                                maxVal = (int)row["por_cislo"];
                            }
                        }
                    }

                    // Rows are numbered in table order, so blank items keep their relative order.
                    foreach (DataRow row in ds.Tables["r_polozky"].Rows)
                    {
                        if (row["por_cislo"] == null || row["por_cislo"] == DBNull.Value || row["por_cislo"] == "")
                        {
                            row["por_cislo"] = ++maxVal;
                        }
                    }
                }
            }



            // The variant code is the method's return value, and it is the k_varianta of every
            // item.
            kod_var = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];
            log_string.Append("\n" + StringResource.LoadStringCLI("strZalozenaVarianta") + " : " + ds.Tables["r_zakazky_var"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["r_zakazky_var"].Rows[0]["nazev"].ToString().Trim() + "\n");
            ds.Tables["r_zakazky_var"].Rows[0]["kod_real"] = kod_var;

            //Vetev R_STROM VARIANTA = 11  k_typ = 11 
            ds.Tables["r_strom"].Columns.Add("kod_real", typeof(int));
            // The tree node's code comes from NovyKod_RStrom and is set explicitly rather than
            // taken from the insert's return value. The node written here is the root, with
            // k_predch 0.
            int kod_r_strom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
            ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
            ds_var.Tables[0].Rows[0]["kod"] = kod_r_strom; //RStrom
            ds_var.Tables[0].Rows[0]["k_predch"] = 0; //0
            ds_var.Tables[0].Rows[0]["k_typ_uzlu"] = (int)VrstvyStromu.Var; //=11 proměnná VARIANTA viz.commonTypes
            ds_var.Tables[0].Rows[0]["k_vety"] = kod_var; //KOD_REAL z GRidu
            int kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];
            // Writes into row 0 of the imported tree, so that row must be the variant node.
            // Objects whose k_predch points to it find the new root through this kod_real, and the
            // item renumbering also starts from it.
            ds.Tables["r_strom"].Rows[0]["kod_real"] = kod_r_strom;

            //Založím defaultní věty v dílčích IPrvek.
            AspeServer.Interface.IVarianta var;
            // Must follow the creation of the root tree node, because the variant object is
            // fetched by that node's code. Its price calculator is taken from this object before
            // the item loop.
            var = (AspeServer.Interface.IVarianta)AspeVratInterface.VratIPrvek(kod_r_strom, 0);

            //Pokud se jedná o zakázku tak se u zakázky uloží kód výchozí varianty
            if (typ_importu == 10)
            {
                // Only a newly created order gets its base variant set. An existing order used by
                // typ_importu 20 keeps its own.
                ds_var = AspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", new String[] { "*" }, "kod = " + kod_zakazka.ToString());
                ds_var.Tables[0].Rows[0]["k_var_zakl"] = kod_var;
                AspeSpravce.AspeTabulky.AktualizujVety(ds_var);
            }
            //Kopie šablon kalkulačního vzorce z číselníkù pro novou variantu r_kv_vzorce
            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format(@"insert into r_kv_vzorce(k_varianta, k_pkv, vzorec) select {0} as k_varianta, kod, vzorec from c_kv_pkv where k_kv = {1} and typ_vypoctu = 1", kod_var, kod_kv), "r_kv_vzorce");
            // Copies the coefficients of each template row. The join relies on the r_kv_vzorce
            // rows this variant just received, so this must run after the insert above. Only
            // formulas with typ_vypoctu 1 are copied.
            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format(@"insert into r_kv_koef(znacka, koef, k_vzorec)	SELECT c_kv_koef.znacka, c_kv_koef.koef, r_kv_vzorce.kod FROM r_kv_vzorce INNER JOIN c_kv_pkv ON r_kv_vzorce.k_pkv = c_kv_pkv.kod INNER JOIN c_kv_koef ON c_kv_pkv.kod = c_kv_koef.k_pkv WHERE (c_kv_pkv.k_kv = {0}) AND (c_kv_pkv.typ_vypoctu = 1)  AND (r_kv_vzorce.k_varianta = {1})", kod_kv, kod_var), "r_kv_koef");

            //Kopie šablon vzorce skupiny z číselníkù pro novou variantu r_sr_vzorce
            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format(@"insert into r_sr_vzorce(k_varianta, k_psr, vzorec) select {0} as k_varianta, kod, vzorec from c_sr_pol where k_sr = {1} and typ_vypoctu = 0", kod_var, kod_sr), "r_sr_vzorce");
            // Does the same as above for the SR coefficients, using typ_vypoctu 0 and the SR code
            // chosen for the variant.
            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format(@"insert into r_sr_koef(znacka, koef, k_vzorec)	SELECT c_sr_koef.znacka, c_sr_koef.koef, r_sr_vzorce.kod FROM r_sr_vzorce INNER JOIN c_sr_pol ON r_sr_vzorce.k_psr = c_sr_pol.kod INNER JOIN c_sr_koef ON c_sr_pol.kod = c_sr_koef.k_psr WHERE (c_sr_pol.k_sr = {0}) AND (c_sr_pol.typ_vypoctu = 0)  AND (r_sr_vzorce.k_varianta = {1})", kod_sr, kod_var), "r_sr_koef");

            // From here kod_sr serves only the lookup of the fallback SR type. Outside types 3 and
            // 4 it uses k_sr_nerozvinuty whatever dopocitat_nc is.
            if (typ_excelu == 3 || typ_excelu == 4)
            {
                kod_sr = (int)ds.Tables["temp"].Rows[0]["kod_SR"];
            }
            else
            {
                kod_sr = (int)ds_param.Tables[0].Rows[0]["k_sr_nerozvinuty"];
            }

            // A value of 0 in kod_typu_sr means no usable SR type came with the import. The first
            // active c_sr_typy row referenced by this SR's typ_vypoctu 2 items then becomes the
            // fallback type for parts and items without k_typ_sr.
            if ((int)ds.Tables["kod_typu_sr"].Rows[0][0] == 0)//byl importován nepovolený typ SR
            {
                DataSet ds_typ_sr = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select * from c_sr_typy where kod  = any (select k_typ_sr from c_sr_pol where k_sr = {0} and typ_vypoctu = 2)  and pouzivat = 1", kod_sr));
                if (ds_typ_sr != null)//nepovedl se k_typ_sr importovat
                {
                    ds.Tables["kod_typu_sr"].Rows[0][0] = ds_typ_sr.Tables[0].Rows[0]["kod"];
                }
            }

            //Insert a Update DataSetů Stavební díly a Dodatky
            log_string.Append("\n" + StringResource.LoadStringCLI("strImportStrukturuRozp") + "\n");

            // Objects, building parts, addenda and items are all created only when r_etapy_var is
            // present.
            if (ds.Tables.Contains("r_etapy_var"))
            {
                log_string.Append("\n" + StringResource.LoadStringCLI("strImportujObjekty") + "\n\n");

                int kod_etapa, k_predch;
                // The sentinels MaxValue and MinValue make the first object set both extremes. The
                // update after the loop is skipped while a value still equals its sentinel.
                DateTime datZahajeni = DateTime.MaxValue, datDokonceni = DateTime.MinValue;
                DateTime datSkutZahajeni;
                for (i = 0; i < ds.Tables["r_etapy_var"].Rows.Count; i++)
                {
                    //Vložení Objektù Do R_ETAPY_VAR
                    ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
                    ds_var.Tables[0].Rows[0]["znacka"] = ds.Tables["r_etapy_var"].Rows[i]["znacka"];
                    ds_var.Tables[0].Rows[0]["nazev"] = ds.Tables["r_etapy_var"].Rows[i]["nazev"];
                    ds_var.Tables[0].Rows[0]["def_typ_sazby"] = ds_param.Tables[0].Rows[0]["typ_sazby"];

                    //naplnění nového pole zahájení a dokončení a default
                    datSkutZahajeni = DateTime.Now;
                    // The start date is the imported one when present and otherwise now.
                    // datSkutZahajeni keeps it as the lower bound for the end date.
                    if (ds.Tables["r_etapy_var"].Rows[i]["zahajeni"] != null && ds.Tables["r_etapy_var"].Rows[i]["zahajeni"] != DBNull.Value && ds.Tables["r_etapy_var"].Rows[i]["zahajeni"] != "")
                    {
                        ds_var.Tables[0].Rows[0]["zahajeni"] = ds.Tables["r_etapy_var"].Rows[i]["zahajeni"];
                        datSkutZahajeni = (DateTime) ds.Tables["r_etapy_var"].Rows[i]["zahajeni"];
                    }
                    else
                    {
                        ds_var.Tables[0].Rows[0]["zahajeni"] = DateTime.Now;
                    }

                    // The end date is never earlier than the start. With zahajeni on the 10th and
                    // dokonceni on the 5th, the 10th is stored. Without an imported end date, now
                    // is used, or the start if the start lies in the future.
                    if (ds.Tables["r_etapy_var"].Rows[i]["dokonceni"] != null && ds.Tables["r_etapy_var"].Rows[i]["dokonceni"] != DBNull.Value && ds.Tables["r_etapy_var"].Rows[i]["dokonceni"] != "")
                    {
                        if ((DateTime) ds.Tables["r_etapy_var"].Rows[i]["dokonceni"] < datSkutZahajeni)
                        {
                            ds_var.Tables[0].Rows[0]["dokonceni"] = datSkutZahajeni;
                        }
                        else
                        {
                            ds_var.Tables[0].Rows[0]["dokonceni"] = ds.Tables["r_etapy_var"].Rows[i]["dokonceni"];
                        }
                    }
                    else
                    {
                        if (DateTime.Now < datSkutZahajeni)
                        {
                            ds_var.Tables[0].Rows[0]["dokonceni"] = datSkutZahajeni;
                        }
                        else
                        {
                            ds_var.Tables[0].Rows[0]["dokonceni"] = DateTime.Now;
                        }
                    }

                    // Tracks the earliest start and latest end over all objects for the variant.
                    // Only typ_excelu 20 uses this.
                    if (typ_excelu == 20) //nejmenší datum jinak zůstane 1.1.0001 0:00:00
                    {
                        if ((DateTime) ds_var.Tables[0].Rows[0]["zahajeni"] < datZahajeni)
                        {
                            datZahajeni = (DateTime) ds_var.Tables[0].Rows[0]["zahajeni"];
                        }

                        //max
                        if ((DateTime) ds_var.Tables[0].Rows[0]["dokonceni"] > datDokonceni)
                        {
                            datDokonceni = (DateTime) ds_var.Tables[0].Rows[0]["dokonceni"];
                        }
                    }

                    //Pokud je TELDAREL povinné naplnit
                    if (modulAspeServer.modulAspeSpravce.TELDAREL == true)
                    {
                        // Copies the codes resolved by the TELDAREL mapping earlier in the method.
                        ds_var.Tables[0].Rows[0]["k_teldarel_spp_v"] = ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_spp_v"];
                        ds_var.Tables[0].Rows[0]["k_teldarel_komponent"] = ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_komponent"];
                        ds_var.Tables[0].Rows[0]["k_teldarel_typ_objektu"] = ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_typ_objektu"];
                    }
                    // Each classification code is copied only when present, so an absent one keeps
                    // the default from VytvorDefaultniVetu.
                    if (ds.Tables["r_etapy_var"].Rows[i]["k_czcpa"] != DBNull.Value)
                    {
                        ds_var.Tables[0].Rows[0]["k_czcpa"] = ds.Tables["r_etapy_var"].Rows[i]["k_czcpa"];
                    }

                    if (ds.Tables["r_etapy_var"].Rows[i]["k_cpv"] != DBNull.Value)
                    {
                        ds_var.Tables[0].Rows[0]["k_cpv"] = ds.Tables["r_etapy_var"].Rows[i]["k_cpv"];
                    }

                    if (ds.Tables["r_etapy_var"].Rows[i]["k_jkso"] != DBNull.Value)
                    {
                        ds_var.Tables[0].Rows[0]["k_jkso"] = ds.Tables["r_etapy_var"].Rows[i]["k_jkso"];
                    }

                    // The majitel text is matched against trimmed c_partneri symbols, with quotes
                    // doubled inside the SQL literal. A symbol that matches no partner leaves
                    // k_investor at its default without a log entry. A blank value adds the label
                    // to the missing list once.
                    if (typ_excelu == 20)
                    {
                        if (ds.Tables["r_etapy_var"].Rows[i]["majitel"] != null && ds.Tables["r_etapy_var"].Rows[i]["majitel"] != DBNull.Value && ds.Tables["r_etapy_var"].Rows[i]["majitel"] != "")
                        {
                            DataSet ds_investor = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_partneri WHERE LTRIM(RTRIM(znacka)) = '" + ds.Tables["r_etapy_var"].Rows[i]["majitel"].ToString().Trim().Replace("'", "''") + "'");
                            if (ds_investor != null && ds_investor.Tables.Count != 0 && ds_investor.Tables[0].Rows.Count != 0)
                            {
                                ds_var.Tables[0].Rows[0]["k_investor"] = ds_investor.Tables[0].Rows[0][0];
                            }
                        }
                        else
                        {
                            if (jeSetMajitel == false)
                            {
                                jeSetMajitel = true;

                                if (chybyImportuS20 == "")
                                {
                                    chybyImportuS20 = "budoucí majitel objektu";
                                }
                                else
                                {
                                    chybyImportuS20 += ", budoucí majitel objektu";
                                }
                            }
                        }

                        // A JKSO code found by symbol here overrides any k_jkso already copied
                        // above. A blank value adds "JKSO" to the missing list once.
                        if (ds.Tables["r_etapy_var"].Rows[i]["jkso"] != null && ds.Tables["r_etapy_var"].Rows[i]["jkso"] != DBNull.Value && ds.Tables["r_etapy_var"].Rows[i]["jkso"] != "")
                        {
                            DataSet ds_jkso = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_jkso WHERE LTRIM(RTRIM(znacka)) = '" + ds.Tables["r_etapy_var"].Rows[i]["jkso"].ToString().Trim().Replace("'", "''") + "'");
                            if (ds_jkso != null && ds_jkso.Tables.Count != 0 && ds_jkso.Tables[0].Rows.Count != 0)
                            {
                                ds_var.Tables[0].Rows[0]["k_jkso"] = ds_jkso.Tables[0].Rows[0][0];
                            }
                        }
                        else
                        {
                            if (jeSetJKSO == false)
                            {
                                jeSetJKSO = true;

                                if (chybyImportuS20 == "")
                                {
                                    chybyImportuS20 = "JKSO";
                                }
                                else
                                {
                                    chybyImportuS20 += ", JKSO";
                                }
                            }
                        }
                    }

                    // kod_etapa becomes k_vety of the object's tree node and k_veta1 of its
                    // classification records.
                    kod_etapa = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];

                    //Vetev RSTROM ETAPA_VAR = k_omzobs 12
                    DataRow[] selected_rows_etapa = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 12", ds.Tables["r_etapy_var"].Rows[i]["kod"].ToString()));
                    // Reads the parent's kod_real through the imported tree. The parent, the
                    // variant root or an earlier object, must already have been created, so a
                    // parent object's row must come before its children in r_etapy_var.
                    k_predch = (int)ds.Tables["r_strom"].Select(string.Format("kod = {0}", selected_rows_etapa[0]["k_predch"].ToString()))[0]["kod_real"];
                    ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                    kod_r_strom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
                    ds_var.Tables[0].Rows[0]["kod"] = kod_r_strom; //RStrom
                    ds_var.Tables[0].Rows[0]["k_predch"] = k_predch;
                    ds_var.Tables[0].Rows[0]["k_typ_uzlu"] = (int)VrstvyStromu.EtapaVar; //=12 proměnná ETAPA_VAR viz.commonTypes
                    ds_var.Tables[0].Rows[0]["k_vety"] = kod_etapa; //KOD_REAL z GRidu
                    kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];
                    // Written back so that building parts, whose tree parent is this object node,
                    // can find its real code.
                    selected_rows_etapa[0]["kod_real"] = kod_r_strom;

                    // Finds the classification type whose symbol is ČPD, and under its root
                    // category the child category with the object's cpd symbol. It then links the
                    // object to that category through a new c_zatrideni row. Nothing is created
                    // when no match exists. A blank cpd adds "ČPD" to the missing list once.
                    if (typ_excelu == 20)
                    {
                        if (ds.Tables["r_etapy_var"].Rows[i]["cpd"] != null && ds.Tables["r_etapy_var"].Rows[i]["cpd"] != DBNull.Value && ds.Tables["r_etapy_var"].Rows[i]["cpd"] != "")
                        {
                            DataSet ds_ZarazeniObjektuDoCPD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                "SELECT ctz.kod as kod_typ_zatrideni, ck2.kod FROM c_typy_zatrideni ctz INNER JOIN c_kategorie ck ON ck.kod = ctz.k_kategorie AND ck.k_predch is null INNER JOIN c_kategorie ck2 ON ck.kod = ck2.k_predch AND LTRIM(RTRIM(ck2.znacka)) = '" + ds.Tables["r_etapy_var"].Rows[i]["cpd"].ToString().Trim().Replace("'", "''") + "' WHERE LTRIM(RTRIM(ctz.znacka)) = 'ČPD'");
                            if (ds_ZarazeniObjektuDoCPD != null && ds_ZarazeniObjektuDoCPD.Tables.Count != 0 && ds_ZarazeniObjektuDoCPD.Tables[0].Rows.Count != 0)
                            {
                                ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_zatrideni");
                                ds_var.Tables[0].Rows[0]["k_typ_zatrideni"] = ds_ZarazeniObjektuDoCPD.Tables[0].Rows[0][0];
                                ds_var.Tables[0].Rows[0]["k_veta1"] = kod_etapa;
                                ds_var.Tables[0].Rows[0]["k_veta2"] = ds_ZarazeniObjektuDoCPD.Tables[0].Rows[0][1];
                                AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var);
                            }
                        }
                        else
                        {
                            if (jeSetCPD == false)
                            {
                                jeSetCPD = true;

                                if (chybyImportuS20 == "")
                                {
                                    chybyImportuS20 = "ČPD";
                                }
                                else
                                {
                                    chybyImportuS20 += ", ČPD";
                                }
                            }
                        }

                        // A second classification of type MajitelObj for r_etapy_var links the
                        // object to the same partner found for k_investor. It is created only when
                        // both the partner and that type exist.
                        if (ds.Tables["r_etapy_var"].Rows[i]["majitel"] != null && ds.Tables["r_etapy_var"].Rows[i]["majitel"] != DBNull.Value && ds.Tables["r_etapy_var"].Rows[i]["majitel"] != "")
                        {
                            DataSet ds_ZarazeniObjektuDoMajitelObj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                "SELECT kod FROM c_partneri WHERE LTRIM(RTRIM(znacka)) = '" + ds.Tables["r_etapy_var"].Rows[i]["majitel"].ToString().Trim().Replace("'", "''") + "'");
                            if (ds_ZarazeniObjektuDoMajitelObj != null && ds_ZarazeniObjektuDoMajitelObj.Tables.Count != 0 && ds_ZarazeniObjektuDoMajitelObj.Tables[0].Rows.Count != 0)
                            {
                                DataSet ds_ZarazeniObjektuDoM = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                    "SELECT kod as kod_typ_zatrideni FROM c_typy_zatrideni WHERE znacka = 'MajitelObj' and tabulka1 = 'r_etapy_var'");
                                if (ds_ZarazeniObjektuDoM != null && ds_ZarazeniObjektuDoM.Tables.Count != 0 && ds_ZarazeniObjektuDoM.Tables[0].Rows.Count != 0)
                                {
                                    ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_zatrideni");
                                    ds_var.Tables[0].Rows[0]["k_typ_zatrideni"] = ds_ZarazeniObjektuDoM.Tables[0].Rows[0][0];
                                    ds_var.Tables[0].Rows[0]["k_veta1"] = kod_etapa;
                                    ds_var.Tables[0].Rows[0]["k_veta2"] = ds_ZarazeniObjektuDoMajitelObj.Tables[0].Rows[0][0];
                                    AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var);
                                }
                            }
                        }
                    }

                    // One tab-indented log line is written for each object.
                    log_string.Append("\t" + ds.Tables["r_etapy_var"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["r_etapy_var"].Rows[i]["nazev"].ToString().Trim() + "\n");
                }

                if (typ_excelu == 20)
                {
                    if (datZahajeni != DateTime.MaxValue)
                    {
                        // The dates are written as SQL literals in yyyy-MM-dd HH:mm:ss form,
                        // directly into the variant record created earlier.
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zakazky_var SET zahajeni = '" + datZahajeni.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE kod = " + kod_var, "r_zakazky_var");
                    }

                    if (datDokonceni != DateTime.MinValue)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zakazky_var SET dokonceni = '" + datDokonceni.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE kod = " + kod_var, "r_zakazky_var");
                    }
                }

                //stavebni dily
                if (ds.Tables.Contains("r_stav_dily"))
                {
                    // Building parts, and inside this block also the addenda and the items, are
                    // only imported when r_stav_dily exists.
                    log_string.Append("\n" + StringResource.LoadStringCLI("strImportujStavDily") + "\n\n");
                    int kod_sd = -1000;
                    for (i = 0; i < ds.Tables["r_stav_dily"].Rows.Count; i++)
                    {
                        //Vložení Stavebního dilu do R_STAV_DILY
                        ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_stav_dily");
                        ds_var.Tables[0].Rows[0]["znacka"] = ds.Tables["r_stav_dily"].Rows[i]["znacka"];
                        if (ds.Tables["r_stav_dily"].Rows[i]["nazev"] != DBNull.Value)
                        {
                            ds_var.Tables[0].Rows[0]["nazev"] = ds.Tables["r_stav_dily"].Rows[i]["nazev"];
                        }
                        if (ds.Tables["r_stav_dily"].Rows[i]["k_stav_dil"] != DBNull.Value)
                        {
                            ds_var.Tables[0].Rows[0]["k_stav_dil"] = ds.Tables["r_stav_dily"].Rows[i]["k_stav_dil"];
                        }

                        // A part without its own SR type gets the fallback from kod_typu_sr, which
                        // may have been replaced by the lookup above.
                        if (ds.Tables["r_stav_dily"].Rows[i]["k_typ_sr"] != DBNull.Value)
                        {
                            ds_var.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["r_stav_dily"].Rows[i]["k_typ_sr"];
                        }
                        else
                        {
                            //pokud není povolený typ SR tak bude v řádku parametrů defaultní
                            ds_var.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["kod_typu_sr"].Rows[0][0];
                        }

                        kod_sd = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];

                        //Vetev RSTROM STAVEBNI_DIL = k_omzobs 14
                        DataRow[] selected_rows_sd = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 14", ds.Tables["r_stav_dily"].Rows[i]["kod"].ToString()));
                        // The parent node is the object's tree node, whose kod_real was set in the
                        // object loop.
                        k_predch = (int)ds.Tables["r_strom"].Select(string.Format("kod = {0}", selected_rows_sd[0]["k_predch"].ToString()))[0]["kod_real"];
                        ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                        kod_r_strom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
                        ds_var.Tables[0].Rows[0]["kod"] = kod_r_strom; //RStrom
                        ds_var.Tables[0].Rows[0]["k_predch"] = k_predch; //kod_real etapy
                        ds_var.Tables[0].Rows[0]["k_typ_uzlu"] = (int)VrstvyStromu.StavebniDil; //=14 proměnná STAVEBNI_DIL viz.commonTypes
                        ds_var.Tables[0].Rows[0]["k_vety"] = kod_sd; //KOD_REAL z GRidu
                        kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];
                        // Items look up this building part's node as their tree parent through
                        // kod_real.
                        selected_rows_sd[0]["kod_real"] = kod_r_strom;
                        log_string.Append("\t" + ds.Tables["r_stav_dily"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["r_stav_dily"].Rows[i]["nazev"].ToString().Trim() + "\n");
                    }//konec cyklu stavebni dil

                    // The addenda loop sits inside the building-parts block, so addenda are
                    // skipped when r_stav_dily is absent.
                    log_string.Append("\n" + StringResource.LoadStringCLI("strImportujDodatky") + "\n\n");
                    //Vložení Dodatku do R_DODATKY
                    for (i = 0; i < ds.Tables["r_dodatky"].Rows.Count; i++)
                    {
                        DataSet ds_dodatky = new DataSet();
                        ds_dodatky = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");
                        DataRow r = ds.Tables["r_dodatky"].Rows[i];
                        // The imported kod is copied into the new addendum record.
                        ds_dodatky.Tables[0].Rows[0]["kod"] = r["kod"];
                        ds_dodatky.Tables[0].Rows[0]["znacka"] = r["znacka"];
                        ds_dodatky.Tables[0].Rows[0]["nazev"] = r["nazev"];
                        ds_dodatky.Tables[0].Rows[0]["dat_vyprac"] = r["dat_vyprac"];

                        kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_dodatky)[0][0];

                        //Vetev RSTROM DODATKY = k_omzobs 17
                        DataRow[] selected_rows_dod = ds.Tables["r_strom"].Select(string.Format("k_vety = '{0}' and k_typ_uzlu = 17", ds.Tables["r_dodatky"].Rows[i]["kod"].ToString()));
                        // Unlike the other nodes, an addendum's tree row gets the code of the
                        // addendum record as kod_real, not the code of the new tree node. Items
                        // and addendum items read it later as their k_dodatek.
                        selected_rows_dod[0]["kod_real"] = kod;
                        // The codes are quoted in these filters, unlike in the object and
                        // building-part lookups.
                        int k_predch_dod = (int)ds.Tables["r_strom"].Select(string.Format("kod = '{0}'", selected_rows_dod[0]["k_predch"].ToString()))[0]["kod_real"];
                        ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                        kod_r_strom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
                        ds_var.Tables[0].Rows[0]["kod"] = kod_r_strom; //RStrom
                        ds_var.Tables[0].Rows[0]["k_predch"] = k_predch_dod;
                        ds_var.Tables[0].Rows[0]["k_typ_uzlu"] = (int)VrstvyStromu.Dodatek; //=17 proměnná DODATKY viz.commonTypes
                        ds_var.Tables[0].Rows[0]["k_vety"] = kod; //KOD_REAL z GRidu
                        // kod is reused here for the tree insert. The addendum code was already
                        // stored in kod_real.
                        kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];

                        log_string.Append("\t" + ds.Tables["r_dodatky"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["r_dodatky"].Rows[i]["nazev"].ToString().Trim() + "\n");
                    }//konec cyklu dodatky

                    //Položky rozpočtu. Musím jít nadřazeně až na vetev R_STROM kterou mám v dseti ds jinak se situace opakuje a přepisuje a to
                    //mi napovídá Varianta předför :)

                    if (ds.Tables.Contains("r_polozky"))
                    {
                        log_string.Append("\n" + StringResource.LoadStringCLI("strImportujPolRozp") + "\n\n");
                        // kod_polo receives the code of each inserted item.
                        int kod_polo = -10000;
                        //Potřebují pro variantu IPocitadlo pro výpočet ceny položek
                        AspeServer.Interface.IPocitadloOdhadovadloCen pocitadlo_cen =
                        var.VratPocitadloOdhadovadloCen;

                        //v této ho foru budu zjišťovat zda skupina bude vypočítávána dle NC, nebo pokud se bude kalkulovat dle PKV: zkopírujeme procentuální sazbu ze skupiny

                        String SQL =
                        "select top 1 c.kod from c_kv_pkv p " +
                        " inner join c_kv_typy c on c.kod = p.k_typ_pkv " +
                        " where p.k_kv = " + kod_kv + " AND c.typ_pkv = 7";
                        // Looks up the first PKV type of the formula set whose typ_pkv is 7.
                        // Without dopocitat_nc it is stored as k_typ_pkv on each item, on its
                        // subdivision row and on its r_kv_hodnoty row, and it is passed to the
                        // price calculator.
                        object kodPKV_temp = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(SQL);
                        decimal jc_puv = 0;
                        DataSet monitoring = null;
                        // The query returns each monitoring root with its child and grandchild as
                        // one row. The left joins leave the deeper levels null, so an item can be
                        // matched at one, two or three levels.
                        if (typ_excelu == 9 && kodMonitoring != -1)
                        {
                            monitoring = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                string.Format(
                                    "SELECT LTRIM(RTRIM(mmp1.znacka)) AS uroven1, LTRIM(RTRIM(mmp2.znacka)) AS uroven2, LTRIM(RTRIM(mmp3.znacka)) AS uroven3, mmp1.kod AS kod1, mmp2.kod AS kod2, mmp3.kod AS kod3 FROM m_monitoring mm LEFT OUTER JOIN m_monitoring_polozky mmp1 ON mmp1.k_monitoring = mm.kod LEFT OUTER JOIN m_monitoring_polozky mmp2 ON mmp2.k_predch = mmp1.kod LEFT OUTER JOIN m_monitoring_polozky mmp3 ON mmp3.k_predch = mmp2.kod WHERE mmp1.k_predch is null AND mm.k_zakazka = {0}", kod_zakazka)
                                );
                        }

                        // Each item becomes a record, a tree node under its building part, and a
                        // subdivision row. Without dopocitat_nc it also gets a value row.
                        for (i = 0; i < ds.Tables["r_polozky"].Rows.Count; i++)
                        {
                            ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
                            //Vetev RSTROM Položka = k_omzobs 15
                            DataRow[] selected_rows_pol = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", ds.Tables["r_polozky"].Rows[i]["kod"].ToString()));
                            // The parent node row, normally the building part. Its kod_real must
                            // already be set.
                            DataRow[] selected_rows_predch_pol = ds.Tables["r_strom"].Select(string.Format("kod = {0}", selected_rows_pol[0]["k_predch"].ToString()));
                            DataRow row = ds.Tables["r_polozky"].Rows[i];
                            ds_var.Tables[0].Rows[0]["znacka"] = row["znacka"];
                            ds_var.Tables[0].Rows[0]["nazev"] = row["nazev"];
                            ds_var.Tables[0].Rows[0]["varianta"] = row["varianta"];
                            ds_var.Tables[0].Rows[0]["por_cislo"] = row["por_cislo"];
                            ds_var.Tables[0].Rows[0]["typ_ciselniku"] = row["typ_ciselniku"];

                            // k_mj was filled from the unit symbol by the mapping at the start.
                            ds_var.Tables[0].Rows[0]["k_mj"] = row["k_mj"];
                            ds_var.Tables[0].Rows[0]["mnozstvi_puv"] = row["mnozstvi"];
                            ds_var.Tables[0].Rows[0]["pol_dod"] = row["pol_dod"];

                            ds_var.Tables[0].Rows[0]["k_varianta"] = kod_var;

                            //pokud se jedná o pol. dod. vyhledám odpovídající pák rodič tak aní kód dodatku a vypočtu vazbu na kód_real r_strom
                            if (Convert.ToInt32(row["pol_dod"]) == 1)
                            {
                                // An addendum item takes the addendum of its first r_polozky_dod
                                // row. The addendum's tree node holds the addendum record code in
                                // kod_real.
                                int kod_last_dodatky = Convert.ToInt32(ds.Tables["r_polozky_dod"].Select(string.Format("kod_polozky = '{0}'", row["kod"].ToString()))[0]["kod_last_dodatky"]);
                                int kod_real_last_dodatky = Convert.ToInt32(ds.Tables["r_strom"].Select(string.Format("k_vety = '{0}' and k_typ_uzlu = 17", kod_last_dodatky.ToString()))[0]["kod_real"]);
                                ds_var.Tables[0].Rows[0]["k_dodatek"] = kod_real_last_dodatky;
                            }

                            //při vkládání poznamenám množství u položek které jsou dodatky
                            decimal mnoz = 0;
                            // plati marks that the quantity was summed from addenda. The
                            // subdivision row then uses that sum.
                            Boolean plati = false;
                            //mě mám datasetu odpovídající položku do DODATKŮ a vypočítám
                            if (ds.Tables.Contains("r_polozky_dod") && ds.Tables["r_polozky_dod"].Rows.Count > 0)
                            {
                                // The quantity is the original quantity plus all addendum
                                // quantities of this item. For example mnozstvi 10 with addendum
                                // rows 2 and -3 gives 9. Items without addendum rows keep the
                                // imported quantity.
                                int kod_pol = Convert.ToInt32(ds.Tables["r_polozky"].Rows[i]["kod"]);
                                DataRow[] mnos = ds.Tables["r_polozky_dod"].Select(string.Format("kod_polozky = '{0}'", kod_pol.ToString()));
                                if (mnos.Length != 0)
                                {
                                    plati = true;
                                    decimal mnozDod = 0;
                                    foreach (DataRow mn in mnos) mnozDod += Convert.ToDecimal(mn["mnozstvi"]);
                                    decimal mnozPuv = Convert.ToDecimal(ds_var.Tables[0].Rows[0]["mnozstvi_puv"]);
                                    //vypočítám
                                    mnoz = mnozDod + mnozPuv;
                                    ds_var.Tables[0].Rows[0]["mnozstvi"] = mnoz.ToString();
                                }
                                else
                                {
                                    ds_var.Tables[0].Rows[0]["mnozstvi"] = row["mnozstvi"];
                                }
                            }
                            else
                            {
                                ds_var.Tables[0].Rows[0]["mnozstvi"] = row["mnozstvi"];
                            }

                            ds_var.Tables[0].Rows[0]["vymera"] = row["vymera"];

                            decimal jc;
                            decimal jnc;

                            // The columns are read crosswise: the local jnc holds the imported joc
                            // and the local jc holds the imported jnc.
                            jnc = Convert.ToDecimal(row["joc"]); //v pomocnách neposílán kvůli DOSS
                            jc = Convert.ToDecimal(row["jnc"]);
                            if (dopocitat_nc)
                            {
                                // The calculator takes jnc by ref. pom restores it, so joc keeps
                                // the imported value, while jc gets the net price derived from it.
                                decimal pom = jnc;
                                jc = pocitadlo_cen.VratNCvPrimychCenach(ref jnc);
                                jnc = pom;
                            }
                            else
                            {
                                decimal sazba;
                                // Without dopocitat_nc the calculator may change jc through ref.
                                // It returns jc_puv, which is written to r_kv_hodnoty after the
                                // item. The item is marked with a fixed price and the PKV type.
                                jc_puv = pocitadlo_cen.ZjistiHodnotuPKVNaZakladeNC(kodPKV_temp, ref jc, out sazba);
                                ds_var.Tables[0].Rows[0]["fix_cena"] = 1;
                                ds_var.Tables[0].Rows[0]["k_typ_pkv"] = kodPKV_temp;
                            }

                            // Stores the imported joc and the derived or adjusted jc.
                            ds_var.Tables[0].Rows[0]["joc"] = jnc;
                            ds_var.Tables[0].Rows[0]["jnc"] = jc;

                            ds_var.Tables[0].Rows[0]["joc_mena"] = row["joc_mena"];
                            ds_var.Tables[0].Rows[0]["jhm1"] = row["jhm1"];
                            ds_var.Tables[0].Rows[0]["jhm2"] = row["jhm2"];
                            ds_var.Tables[0].Rows[0]["k_pol_dz"] = DBNull.Value; //dz nemám ve vstupním excelu
                            ds_var.Tables[0].Rows[0]["dz"] = row["dz"];

                            //nastavit skupinu  u položek
                            if (skup_polozky && row["nadrizena"] != DBNull.Value && Convert.ToInt32(row["nadrizena"]) != 0)
                            {
                                ds_var.Tables[0].Rows[0]["typ_skupina"] = typ_skpr;
                            }

                            // Optional texts are copied only when present, so the defaults stay
                            // otherwise.
                            if (row["nazev_jazyk"] != DBNull.Value)
                                ds_var.Tables[0].Rows[0]["nazev_jazyk"] = row["nazev_jazyk"];
                            if (row["popis"] != DBNull.Value)
                                ds_var.Tables[0].Rows[0]["popis"] = row["popis"];
                            if (row["popis_jazyk"] != DBNull.Value)
                                ds_var.Tables[0].Rows[0]["popis_jazyk"] = row["popis_jazyk"];

                            // The quantity mnozstvi_prov is copied only for typ_excelu 1.
                            if (typ_excelu == 1 && row["mnozstvi_prov"] != DBNull.Value)
                            {
                                ds_var.Tables[0].Rows[0]["mnozstvi_prov"] = row["mnozstvi_prov"];
                            }

                            // specifikace is copied only for these spreadsheet types and only when
                            // it is present.
                            if (typ_excelu == 2 || typ_excelu == 4 || typ_excelu == 7 || typ_excelu == 8
                                || typ_excelu == 9 || typ_excelu == 10 || typ_excelu == 20)
                            {

                                if (row["specifikace"] != DBNull.Value)
                                {
                                    ds_var.Tables[0].Rows[0]["specifikace"] = row["specifikace"];
                                }
                            }

                            //Nastavení typu SR, které je vygenerováno při importu z SMV-í
                            if (typ_excelu == 3 || typ_excelu == 4 || typ_excelu == 5)
                            {
                                // For types 3, 4 and 5, DOD and MON items take SR type codes
                                // prepared in temp. Other items take the type of their building
                                // part, found by kod_stav_dilu among the imported parts, or the
                                // fallback from kod_typu_sr.
                                if (row["typ_pkv"].ToString().Trim() == "DOD")
                                {
                                    ds_var.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["temp"].Rows[0]["kod_DOD"];
                                }
                                else if (ds.Tables["r_polozky"].Rows[i]["typ_pkv"].ToString().Trim() == "MON")
                                {
                                    ds_var.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["temp"].Rows[0]["kod_MON"];
                                }
                                else
                                {
                                    DataRow[] dataRowSD = ds.Tables["r_stav_dily"].Select(string.Format("kod = {0}", ds.Tables["r_polozky"].Rows[i]["kod_stav_dilu"]));
                                    if (dataRowSD[0]["k_typ_sr"] != DBNull.Value)
                                        ds_var.Tables[0].Rows[0]["k_typ_sr"] = dataRowSD[0]["k_typ_sr"];
                                    else
                                    {
                                        //pokud není povolený typ SR tak bude v řádku parametrů defaultní
                                        ds_var.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["kod_typu_sr"].Rows[0][0];
                                    }
                                }
                            }
                            else
                            {
                                // The other types also take the rate type from g_param and then
                                // resolve the SR type in the same way, through the building part.
                                DataRow[] dataRowSD = ds.Tables["r_stav_dily"].Select(string.Format("kod = {0}", ds.Tables["r_polozky"].Rows[i]["kod_stav_dilu"]));
                                ds_var.Tables[0].Rows[0]["typ_sazby"] = ds_param.Tables[0].Rows[0]["typ_sazby"];

                                if (dataRowSD[0]["k_typ_sr"] != DBNull.Value)
                                    ds_var.Tables[0].Rows[0]["k_typ_sr"] = dataRowSD[0]["k_typ_sr"];
                                else
                                {
                                    //pokud není povolený typ SR tak bude v řádku parametrů defaultní
                                    ds_var.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["kod_typu_sr"].Rows[0][0];
                                }
                            }

                            //monitoring
                            if (typ_excelu == 9 && monitoring != null && monitoring.Tables.Count != 0 &&
                                monitoring.Tables[0].Rows.Count != 0)
                            {
                                // The deepest filled level decides the match. With three levels
                                // filled, the row with all three symbols gives kod3. With two, a
                                // row without a third level gives kod2. With one, a root-only row
                                // gives kod1. An item that matches nothing gets a log line
                                // instead.
                                if (row["m_Uroven1"] != "" && row["m_Uroven2"] != "" && row["m_Uroven3"] != "")
                                {
                                    if (
                                        monitoring.Tables[0].Select("uroven1 = '" + row["m_Uroven1"].ToString().Trim() +
                                                                    "' and uroven2 = '" + row["m_Uroven2"].ToString().Trim() +
                                                                    "' and uroven3 = '" + row["m_Uroven3"].ToString().Trim() +
                                                                    "'").Length != 0)
                                    {
                                        DataRow dta =
                                            monitoring.Tables[0].Select("uroven1 = '" +
                                                                        row["m_Uroven1"].ToString().Trim() +
                                                                        "' and uroven2 = '" +
                                                                        row["m_Uroven2"].ToString().Trim() +
                                                                        "' and uroven3 = '" +
                                                                        row["m_Uroven3"].ToString().Trim() + "'")[0];

                                        ds_var.Tables[0].Rows[0]["k_monitoring_polozka"] = dta["kod3"];
                                    }
                                    else
                                    {
                                        // The heading and the error caption are written only
                                        // before the first item that fails to match.
                                        if (log_monitoring.Length == 0)
                                        {
                                            log_monitoring.Append("\n" +
                                                                  StringResource.LoadStringCLI(
                                                                      "strImportujZatrideniMonitoring") + "\n\n");
                                            log_monitoring.Append(
                                                StringResource.LoadStringCLI("strImportujZatrideniMonitoringErr") +
                                                "\n\n");
                                        }

                                        log_monitoring.Append("\t" + ds.Tables["r_polozky"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["r_polozky"].Rows[i]["nazev"].ToString().Trim() + "\n");
                                    }
                                }
                                else if (row["m_Uroven1"] != "" && row["m_Uroven2"] != "")
                                {
                                    if (
                                        monitoring.Tables[0].Select("uroven1 = '" + row["m_Uroven1"].ToString().Trim() +
                                                                    "' and uroven2 = '" + row["m_Uroven2"].ToString().Trim() +
                                                                    "' and uroven3 is null").Length != 0)
                                    {
                                        DataRow dta =
                                            monitoring.Tables[0].Select("uroven1 = '" +
                                                                        row["m_Uroven1"].ToString().Trim() +
                                                                        "' and uroven2 = '" +
                                                                        row["m_Uroven2"].ToString().Trim() +
                                                                        "' and uroven3 is null")[0];

                                        ds_var.Tables[0].Rows[0]["k_monitoring_polozka"] = dta["kod2"];
                                    }
                                    else
                                    {
                                        if (log_monitoring.Length == 0)
                                        {
                                            log_monitoring.Append("\n" +
                                                                  StringResource.LoadStringCLI(
                                                                      "strImportujZatrideniMonitoring") + "\n\n");
                                            log_monitoring.Append(
                                                StringResource.LoadStringCLI("strImportujZatrideniMonitoringErr") +
                                                "\n\n");
                                        }

                                        log_monitoring.Append("\t" + ds.Tables["r_polozky"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["r_polozky"].Rows[i]["nazev"].ToString().Trim() + "\n");
                                    }

                                }
                                else if (row["m_Uroven1"] != "")
                                {
                                    if (
                                        monitoring.Tables[0].Select("uroven1 = '" + row["m_Uroven1"].ToString().Trim() +
                                                                    "' and uroven2 is null and uroven3 is null").Length !=
                                        0)
                                    {
                                        DataRow dta =
                                            monitoring.Tables[0].Select("uroven1 = '" +
                                                                        row["m_Uroven1"].ToString().Trim() +
                                                                        "' and uroven2 is null and uroven3 is null")[0];

                                        ds_var.Tables[0].Rows[0]["k_monitoring_polozka"] = dta["kod1"];
                                    }
                                    else
                                    {
                                        if (log_monitoring.Length == 0)
                                        {
                                            log_monitoring.Append("\n" +
                                                                  StringResource.LoadStringCLI(
                                                                      "strImportujZatrideniMonitoring") + "\n\n");
                                            log_monitoring.Append(
                                                StringResource.LoadStringCLI("strImportujZatrideniMonitoringErr") +
                                                "\n\n");
                                        }

                                        log_monitoring.Append("\t" + ds.Tables["r_polozky"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["r_polozky"].Rows[i]["nazev"].ToString().Trim() + "\n");
                                    }
                                }
                            }

                            // typ_mnozstvi is copied only for typ_excelu 10.
                            if (typ_excelu == 10)
                            {
                                ds_var.Tables[0].Rows[0]["typ_mnozstvi"] = row["typ_mnozstvi"];
                            }

                            // The item code feeds the tree node, the subdivision row, the value
                            // row and the kodyPolozek list.
                            kod_polo = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];

                            //Kód Real otce je:
                            int kod_real = (int)selected_rows_predch_pol[0]["kod_real"];


                            // Normal items add "code;". A MON item adds "^code;" as its own entry.
                            // A DOD item removes the previous entry's trailing ';' and joins it
                            // with "^". For example item 5, then DOD 6, then MON 7 gives
                            // "5^6;^7;", which is trimmed to "5^6;^7" at the end.
                            if ((typ_excelu == 3 || typ_excelu == 4 || typ_excelu == 5) && row["typ_pkv"].ToString().Trim() == "DOD")
                            {
                                kodyPolozek = kodyPolozek.Substring(0, kodyPolozek.Length - 1) + "^" + kod_polo + ";";
                            }
                            else if ((typ_excelu == 3 || typ_excelu == 4 || typ_excelu == 5) && row["typ_pkv"].ToString().Trim() == "MON")
                            {
                                kodyPolozek = kodyPolozek + "^" + kod_polo + ";";
                            }
                            else
                            {
                                kodyPolozek = kodyPolozek + kod_polo + ";";
                            }

                            //insertneme Položky do R_Strom pod polozky_rozp Otec kod_real a mame kod_real pro podslození
                            ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                            // The item node goes under the parent's kod_real and is flagged varOk
                            // 1.
                            kod_r_strom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
                            ds_var.Tables[0].Rows[0]["kod"] = kod_r_strom;
                            ds_var.Tables[0].Rows[0]["k_predch"] = kod_real;
                            ds_var.Tables[0].Rows[0]["k_typ_uzlu"] = (int)VrstvyStromu.Polozka; //=15 proměnná POLOZKA viz.commonTypes
                            ds_var.Tables[0].Rows[0]["k_vety"] = kod_polo;
                            ds_var.Tables[0].Rows[0]["varOk"] = 1;

                            kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];
                            // Addendum items later look up this kod_real by the item's import code
                            // and node type.
                            selected_rows_pol[0]["kod_real"] = kod_r_strom;

                            // Each item gets one subdivision at 100 percent. Its quantity is the
                            // addendum sum when plati is set and otherwise the imported quantity,
                            // and its jc is the same price as on the item.
                            ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_subd");
                            ds_var.Tables[0].Rows[0]["k_polozka"] = kod_polo;
                            ds_var.Tables[0].Rows[0]["procento"] = 100;
                            if (plati)//madaná pol_dod
                            {
                                ds_var.Tables[0].Rows[0]["mnozstvi"] = mnoz;
                            }
                            else
                            {
                                ds_var.Tables[0].Rows[0]["mnozstvi"] = ds.Tables["r_polozky"].Rows[i]["mnozstvi"];
                            }
                            ds_var.Tables[0].Rows[0]["jc"] = jc;//v položce
                            if (!dopocitat_nc)
                            {
                                ds_var.Tables[0].Rows[0]["k_typ_pkv"] = kodPKV_temp;
                            }

                            kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];

                            // Only the fixed-price path stores the calculator's returned value for
                            // the item and its PKV type.
                            if(!dopocitat_nc)
                            {
                                ds_var = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                                ds_var.Tables[0].Rows[0]["k_polozka"] = kod_polo;
                                ds_var.Tables[0].Rows[0]["k_typ_pkv"] = kodPKV_temp;
                                ds_var.Tables[0].Rows[0]["jc"] = jc_puv;
                                kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var)[0][0];
                            }

                            // One log line is written for each item.
                            log_string.Append("\t" + ds.Tables["r_polozky"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["r_polozky"].Rows[i]["nazev"].ToString().Trim() + "\n");
                        }//konec cyklu polozky
                    }
                }
            }//konec Tables.Contains("r_etapy_var")

            // Accepts the in-memory edits, such as the kod_real values, so all rows are Unchanged
            // before the addendum items are read.
            ds.AcceptChanges();

            //Položky dodatku do r_polozky_dod
            log_string.Append("\n" + StringResource.LoadStringCLI("strImportujPOlozkyDodatku") + "\n\n");
            // This loop sits outside the r_etapy_var block, so r_polozky_dod must exist in every
            // import.
            for (i = 0; i < ds.Tables["r_polozky_dod"].Rows.Count; i++)
            {
                DataRow row = ds.Tables["r_polozky_dod"].Rows[i];
                int kod_pol = Convert.ToInt32(row["kod_polozky"]);
                // This looks up by k_vety and the item node type, so a node of another type with
                // the same source code is not used instead.
                int kod_real_pol = Convert.ToInt32(ds.Tables["r_strom"].Select(string.Format("k_vety = '{0}' and k_typ_uzlu = 15", kod_pol.ToString()))[0]["kod_real"]);
                // This kod_real holds the addendum record code, not a tree node code, as stored in
                // the addenda loop.
                int kod_real_last_dodatky = Convert.ToInt32(ds.Tables["r_strom"].Select(string.Format("k_vety  = '{0}' and k_typ_uzlu = 17", ds.Tables["r_polozky_dod"].Rows[i]["kod_last_dodatky"].ToString()))[0]["kod_real"]);
                // Reads the item's tree node back from the database to get the item record code
                // stored in its k_vety.
                int kod_polozky = Convert.ToInt32(AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_vety from r_strom where kod = " + kod_real_pol + "and k_typ_uzlu = 15").Tables[0].Rows[0]["k_vety"]);
                // The item's name is used only for the log line.
                DataSet ds_znacka_polozky = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select nazev from r_polozky where kod = " + kod_polozky);
                DataSet ds_var_dod = new DataSet();
                ds_var_dod = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");
                // The imported code is kept, and the addendum and item links are replaced by their
                // real codes.
                ds_var_dod.Tables[0].Rows[0]["kod"] = row["kod"];
                ds_var_dod.Tables[0].Rows[0]["mnozstvi"] = row["mnozstvi"];
                ds_var_dod.Tables[0].Rows[0]["mnozstvi_prov"] = row["mnozstvi_prov"];
                ds_var_dod.Tables[0].Rows[0]["k_dodatek"] = kod_real_last_dodatky;
                ds_var_dod.Tables[0].Rows[0]["k_polozka"] = kod_polozky;
                // vymera is copied to addendum items only for typ_excelu 2.
                if (typ_excelu == 2)
                {
                    ds_var_dod.Tables[0].Rows[0]["vymera"] = row["vymera"];
                }
                kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_var_dod)[0][0];
                // The log line combines the imported polozka text with the stored item name.
                log_string.Append("\t" + ds.Tables["r_polozky_dod"].Rows[i]["polozka"].ToString().Trim() + " - " + ds_znacka_polozky.Tables[0].Rows[0]["nazev"].ToString().Trim() + "\n");
            }

            // Accepts the in-memory state again after the addendum items.
            ds.AcceptChanges();

            //další chyby importu s 20 (P-Kóld, S-Kód)
            if (chybyImportuS20 != "")
                log_string.Append("\n" + StringResource.LoadStringCLI("strImportujChybaSmernice20") + chybyImportuS20 + "\n\n");

            // Closes the transaction begun with ZacniTransakci. The renumbering below runs after
            // it.
            AspeSpravce.AspeTabulky.ZrusTransakci();

            #region Pořadová čísla

            // Renumbering runs only when the temp flag poradova_cisla is set, and not for
            // typ_excelu 20, which filled its numbers before the variant was created. The
            // lowest-level stages are read below the root node from row 0 of r_strom, and each
            // stage is passed to usp_AktualizacePoradiPolozek.
            if ((Boolean)ds.Tables["temp"].Rows[0]["poradova_cisla"] && typ_excelu != 20)
            {
                // VratStoredParams supplies the parameter array for the procedure, and its first
                // element receives the root's kod_real.
                SqlParameter[] paramsN = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Vrat_r_etapy_nejnizsi_urovne");
                paramsN[0].Value = ds.Tables["r_strom"].Rows[0]["kod_real"];
                DataSet ds_etapy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_Vrat_r_etapy_nejnizsi_urovne", paramsN);
                if (ds_etapy != null && ds_etapy.Tables.Count != 0)
                {
                    foreach (DataRow rowE in ds_etapy.Tables[0].Rows)
                    {
                        paramsN = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozek");
                        // The stage code from the procedure result is passed with the values 1 and
                        // 0 as the other two parameters.
                        paramsN[0].Value = (int)rowE["kod"];
                        paramsN[1].Value = 1;
                        paramsN[2].Value = 0;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozek", paramsN);
                    }
                }
            }

            #endregion

            // Removes the final ';', so the list ends with the last code.
            if (kodyPolozek != "")
            {
                kodyPolozek = kodyPolozek.Substring(0, kodyPolozek.Length - 1);
            }

            //log pro monitoring
            if (typ_excelu == 9 && kodMonitoring != -1)
            {
                // Writes the monitoring heading when no item failed, so monitoring imports always
                // end with that section.
                if (log_monitoring.Length == 0)
                {
                    log_monitoring.Append("\n" + StringResource.LoadStringCLI("strImportujZatrideniMonitoring") + "\n\n");
                }

                // The monitoring section follows the main log.
                log_server3 = log_string + log_monitoring.ToString();
            }
            else
            {
                log_server3 = log_string.ToString();
            }

            // Returns the code of the new variant, which the caller can use to open the imported
            // budget.
            return kod_var;
        }
    }
    #endregion
}
