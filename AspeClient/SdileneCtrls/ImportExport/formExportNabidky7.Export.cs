/*
 * Writes an export in the format of FoxPro free tables in the folder cesta through the VFPOLEDB
 * provider. The data comes from one server data set. zapisData walks items, budgets, objects, the
 * building and the variant, and derives summed prices from one to the next. Each row goes through
 * zapisRadek, which reads the target table's column list from an empty query. Each column value
 * comes from an override hashtable, or else from the same-named source column. Lookups go through
 * Najdi and Hodnota, which return null or DBNull for missing tables, columns or rows instead of
 * throwing. The fields cesta, jmeno, log_dt and dt_chyba_mnozstvi are shared with the rest of the
 * form.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using AspeClient.SdileneCtrls.Progress;

namespace AspeClient.SdileneCtrls.ImportExport
{
    /// <summary>
    /// Zápis exportu ve formátu verze 7 (volné tabulky FoxPro přes VFPOLEDB) z datasetu, který pro
    /// zvolenou stavbu, variantu a objekty vrací server (IExportNab7.VratDSProExport: r_zakazky,
    /// r_zakazky_var, r_etapy_var, r_dodatky, r_stav_dily, r_polozky, m_monitoring*, c_mj,
    /// c_partneri, c_sr_typy, c_kv_typy). Sloupec tabulky, pro který není uvedeno odkud se bere,
    /// se plní ze stejnojmenného sloupce zdrojové věty; chybějící hodnotu zkonvertuj doplní výchozí.
    /// </summary>
    public partial class formExportNabidky7
    {
        /// <summary>
        /// Export nabídky: vytvoří tabulky (vytvorTabulky), naplní je, přejmenuje na soubory .dn?
        /// a výsledek zkontroluje (ProvedKontrolu). Běží ve vlákně poolu, proto chybu nevyhazuje:
        /// zapíše ji do protokolu a vrátí false.
        /// </summary>
        private bool exportNabidky(string path, int kZak, int kVar, ArrayList objekty, IProgressCallback callback)
        {
            // This is cleared so the loop after the check logs only quantity errors from this run.
            dt_chyba_mnozstvi = null;
            try
            {
                if (callback != null)
                    callback.Begin();
                // One data set serves every table written below.
                DataSet ds = iExpNab.VratDSProExport(kZak, kVar, objekty);
                // Data Source is a folder, and each free table is a .dbf file inside it.
                using (OleDbConnection conn = new OleDbConnection(string.Format("Provider=VFPOLEDB.1; Data Source={0};", cesta)))
                {
                    conn.Open();
                    OleDbCommand comm = conn.CreateCommand();
                    vytvorTabulky(comm);
                    // zapisData returns false only when the user aborts through the callback. The
                    // using block still closes the connection.
                    if (!zapisData(comm, ds, false, callback))
                        return false;
                }

                // přípony souborů nabídky: z.dnz, n.dnn, m.dnm, e.dne, .dnr, v.dnv, c.dnc
                foreach (string pripona in new string[] { "z", "n", "m", "e", "", "v", "c" })
                {
                    // With jmeno "ABC", suffix "z" renames ABCz.dbf to ABCz.dnz, and the empty
                    // suffix renames ABC.dbf to ABC.dnr. Delete runs first because File.Move
                    // throws when the target already exists.
                    string cil = string.Format("{0}{1}{2}.dn{3}", cesta, jmeno, pripona, pripona == "" ? "r" : pripona);
                    File.Delete(cil);
                    File.Move(string.Format("{0}{1}{2}.dbf", cesta, jmeno, pripona), cil);
                }

                // The check runs on the renamed .dn? files.
                bool ok = ProvedKontrolu(kVar, cesta, jmeno);
                // množství s více než třemi desetinnými místy (KontrolaMnozstvi) jdou do protokolu
                if (dt_chyba_mnozstvi != null)
                {
                    // Each quantity error becomes one log row, built from its et, ro and pr
                    // markings and its quantity.
                    foreach (DataRow r in dt_chyba_mnozstvi.Rows)
                    {
                        DataRow drLog = log_dt.NewRow();
                        drLog["kontrola_typ"] = StringResource.LoadString("strChyba") + ":";
                        drLog["veta"] = string.Format("etapa: {0} / c_rozpoctu: {1} / polozka: {2}", r["et"], r["ro"], r["pr"]);
                        drLog["chybna h."] = r["mnozstvi"];
                        log_dt.Rows.Add(drLog);
                    }
                }
                return ok;
            }
            catch (Exception ex)
            {
                // The log is created here when the failure happened before anything else created
                // it.
                if (log_dt == null)
                {
                    log_dt = new DataTable("log");
                    log_dt.Columns.Add(new DataColumn("kontrola_typ", typeof(string)));
                    log_dt.Columns.Add(new DataColumn("vysledek", typeof(string)));
                }
                DataRow drLog = log_dt.NewRow();
                drLog["kontrola_typ"] = StringResource.LoadString("strExportChyba");
                drLog["vysledek"] = ex.Message;
                log_dt.Rows.Add(drLog);
                return false;
            }
        }

        /// <summary>
        /// Export rozpočtu verze 7: tabulky vytvorTabulkyProRozpocet (soubory .dbf) naplněné stejně
        /// jako u nabídky, navíc partneři (p), typy karet vazeb (3), monitoring u položek a stavby.
        /// Tabulky, pro které server data nevrací (1, 2, 4, d, k), zůstanou prázdné.
        /// </summary>
        private void exportRozpoctu7(string path, int kZak, int kVar, ArrayList objekty)
        {
            // The callback is null, so zapisData cannot abort and its result is always true.
            // Exceptions are not caught here.
            DataSet ds = iExpNab.VratDSProExport(kZak, kVar, objekty);
            using (OleDbConnection conn = new OleDbConnection(string.Format("Provider=VFPOLEDB.1; Data Source={0};", cesta)))
            {
                conn.Open();
                OleDbCommand comm = conn.CreateCommand();
                vytvorTabulkyProRozpocet(comm);
                // With rozpocet true, the price radio buttons apply, the m and n tables are
                // skipped, and monitoring columns are filled.
                zapisData(comm, ds, true, null);

                if (ds.Tables.Contains("c_partneri"))
                {
                    DataTable schema = schemaTabulky(comm, "p");
                    foreach (DataRow r in ds.Tables["c_partneri"].Rows)
                        zapisRadek(comm, "p", schema, new Hashtable(), r);
                }
                if (ds.Tables.Contains("c_kv_typy"))
                {
                    DataTable schema = schemaTabulky(comm, "3");
                    foreach (DataRow r in ds.Tables["c_kv_typy"].Rows)
                    {
                        Hashtable h = new Hashtable();
                        // Only the columns whose names differ from the source are mapped. The rest
                        // copy by name.
                        h["pkv"] = r["znacka"];
                        h["popis"] = Hodnota(r, "nazev");
                        h["typ_ciseln"] = Hodnota(r, "typ_ciselniku");
                        zapisRadek(comm, "3", schema, h, r);
                    }
                }
            }
        }

        /// <summary>
        /// Naplní tabulky stavby (z), varianty (n), objektů (e), rozpočtů (bez přípony), přiřazení
        /// rozpočtů k variantě (m), položek (v) a kategorií monitoringu (c). False, když uživatel
        /// export přerušil.
        /// </summary>
        private bool zapisData(OleDbCommand comm, DataSet ds, bool rozpocet, IProgressCallback callback)
        {
            // Only the first building row and the first variant row are used.
            DataRow zak = ds.Tables["r_zakazky"].Rows[0];
            DataRow var = ds.Tables["r_zakazky_var"].Rows[0];
            string zakZnacka = zak["znacka"].ToString().Trim();
            // sloupce dnm V0..V9 odpovídají číslu varianty
            string cVar = var["znacka"].ToString().Trim();
            // For example, "3" stays "3", while "12" or "A" becomes "0".
            if (cVar.Length != 1 || !char.IsDigit(cVar[0]))
                cVar = "0";
            // A plain offer export always keeps prices. "Bez cen" also zeroes the cost price, so
            // bezCen implies bezNakladoveCeny.
            bool bezCen = rozpocet && rbBezCen.Checked;
            bool bezNakladoveCeny = rozpocet && (rbBezCen.Checked || rbBezNakladoveCeny.Checked);

            DataTable dtObjekty = ds.Tables["r_etapy_var"];
            DataTable dtRozpocty = ds.Tables["r_dodatky"];
            DataTable dtSD = ds.Tables["r_stav_dily"];
            DataTable dtPolozky = ds.Tables["r_polozky"];
            // The step count is items plus budgets plus one final step, matching the increments
            // below.
            if (callback != null)
                callback.Begin(0, dtPolozky.Rows.Count + dtRozpocty.Rows.Count + 1);

            // položky (v) a součty jejich cen po rozpočtech
            Hashtable sumyRozpoctu = new Hashtable();
            DataTable schema = schemaTabulky(comm, "v");
            int krok = 0;
            foreach (DataRow p in dtPolozky.Rows)
            {
                if (callback != null)
                {
                    if (callback.IsAborting)
                        return false;
                    callback.StepTo(++krok);
                }
                // This chain runs item → section → budget → object. A missing link makes Najdi
                // return null, and Hodnota on null gives DBNull, so later markings become empty
                // instead of throwing.
                DataRow sd = Najdi(dtSD, Hodnota(p, "k_stav_dil", "k_stav_dily"));
                DataRow ro = Najdi(dtRozpocty, Hodnota(sd, "k_dodatek", "k_rozpocet"));
                DataRow ob = Najdi(dtObjekty, Hodnota(ro, "k_etapa", "k_etapa_var"));
                string et = Znacka(ob), rz = Znacka(ro);
                KontrolaMnozstvi(p, et, rz);

                decimal mnozstvi = Cislo(Hodnota(p, "mnozstvi"));
                // The alternative column names are tried in order, as Hodnota does.
                decimal joc = bezCen ? 0m : Cislo(Hodnota(p, "joc", "jedn_cena"));
                if (ro != null)
                    sumyRozpoctu[ro["kod"]] = (sumyRozpoctu[ro["kod"]] is decimal ? (decimal)sumyRozpoctu[ro["kod"]] : 0m) + decimal.Round(joc * mnozstvi, 2);

                Hashtable h = new Hashtable();
                h["zakazka"] = zakZnacka;
                h["etapa"] = et;
                h["c_rozpoctu"] = rz;
                h["cis_sd"] = Znacka(sd);
                h["popis_sd"] = Hodnota(sd, "nazev");
                h["typ_sd"] = Hodnota(Najdi(ds.Tables["c_sr_typy"], Hodnota(sd, "k_typ_sr")), "znacka");
                h["polozka"] = p["znacka"];
                h["typ"] = Hodnota(p, "varianta");
                h["popis"] = Hodnota(p, "nazev");
                h["popis1"] = Hodnota(p, "nazev_jazyk");
                h["text"] = Hodnota(p, "popis");
                h["pc_pol"] = Hodnota(p, "por_cislo");
                h["mj"] = Hodnota(Najdi(ds.Tables["c_mj"], Hodnota(p, "k_mj")), "znacka");
                h["mnozstvi"] = mnozstvi;
                h["vyraz"] = Hodnota(p, "vymera");
                h["jedn_cena"] = joc;
                h["nakl_cena"] = bezNakladoveCeny ? 0m : Cislo(Hodnota(p, "jnc", "nakl_cena"));
                h["jedn_hmot"] = Hodnota(p, "jhm1", "jedn_hmot");
                h["jedn_hmot2"] = Hodnota(p, "jhm2", "jedn_hmot2");
                if (rozpocet && dtPolozky.Columns.Contains("k_monitoring_polozka") && ds.Tables.Contains("m_monitoring_polozky"))
                    h["monitoring"] = rozvinMonitoring(ds, "", dtPolozky.Rows.IndexOf(p));
                zapisRadek(comm, "v", schema, h, p);
            }

            // rozpočty (bez přípony) a jejich přiřazení k variantě (m)
            decimal cenaVarianty = 0m;
            Hashtable cenyObjektu = new Hashtable();
            schema = schemaTabulky(comm, "");
            // The m table is written only for an offer export.
            DataTable schemaM = rozpocet ? null : schemaTabulky(comm, "m");
            foreach (DataRow ro in dtRozpocty.Rows)
            {
                if (callback != null)
                    callback.StepTo(++krok);
                DataRow ob = Najdi(dtObjekty, Hodnota(ro, "k_etapa", "k_etapa_var"));
                object oc = bezCen ? (object)0m : Hodnota(ro, "oc");
                // A budget with an empty oc takes its summed item totals. Under bezCen, oc is 0m
                // rather than DBNull, so the base price is 0.
                decimal zaklCena = oc == DBNull.Value ? (sumyRozpoctu[ro["kod"]] is decimal ? (decimal)sumyRozpoctu[ro["kod"]] : 0m) : Cislo(oc);
                cenaVarianty += zaklCena;
                if (ob != null)
                    cenyObjektu[ob["kod"]] = (cenyObjektu[ob["kod"]] is decimal ? (decimal)cenyObjektu[ob["kod"]] : 0m) + zaklCena;
                decimal pocetMJ = Cislo(Hodnota(ob, "pocet_mj"));

                Hashtable h = new Hashtable();
                h["cis_rozp"] = Znacka(ro);
                h["rozpocet_i"] = Znacka(ro);
                h["text"] = Hodnota(ro, "nazev");
                h["cstavby"] = zakZnacka;
                h["nazevs"] = zak["nazev"];
                h["cobjektu"] = Znacka(ob);
                h["nazevo"] = Hodnota(ob, "nazev");
                h["investor"] = Hodnota(Najdi(ds.Tables["c_partneri"], Hodnota(ob, "k_investor")), "nazev");
                h["projektant"] = Hodnota(Najdi(ds.Tables["c_partneri"], Hodnota(ob, "k_projektant")), "nazev");
                h["dodavatel"] = Hodnota(Najdi(ds.Tables["c_partneri"], Hodnota(ob, "k_dodavatel")), "nazev");
                h["zakl_cena"] = zaklCena;
                h["dph"] = bezCen ? 0m : Hodnota(ro, "dph");
                h["pocet_mj"] = pocetMJ;
                h["mj"] = Hodnota(Najdi(ds.Tables["c_mj"], Hodnota(ob, "k_mj")), "znacka");
                // The unit price is base price divided by unit count, for example 1000 / 3 =
                // 333.33. It is 0 when pocet_mj is 0 or missing.
                h["jc"] = pocetMJ > 0 ? decimal.Round(zaklCena / pocetMJ, 2) : 0m;
                h["dat_zad"] = Hodnota(ro, "dat_zadani");
                h["dat_nab"] = Hodnota(ro, "dat_nabidky");
                h["utvary"] = Hodnota(zak, "utvary");
                zapisRadek(comm, "", schema, h, ro);

                if (schemaM != null)
                {
                    Hashtable m = new Hashtable();
                    m["c_rozpoctu"] = Znacka(ro);
                    m["etapa"] = Znacka(ob);
                    m["zakazka"] = zakZnacka;
                    for (int i = 0; i <= 9; i++)
                        m["v" + i] = cVar == i.ToString();
                    zapisRadek(comm, "m", schemaM, m, null);
                }
            }

            // objekty (e): hlavní objekty a listy pod nimi (k_predch >= 0), ne vnořené součty
            schema = schemaTabulky(comm, "e");
            foreach (DataRow ob in dtObjekty.Rows)
            {
                // Only rows with a negative int k_predch are skipped. A null k_predch, or no such
                // column, still writes the row.
                if (dtObjekty.Columns.Contains("k_predch") && ob["k_predch"] is int && (int)ob["k_predch"] < 0)
                    continue;
                Hashtable h = new Hashtable();
                h["zakazka"] = zakZnacka;
                h["etapa"] = Znacka(ob);
                h["mj"] = Hodnota(Najdi(ds.Tables["c_mj"], Hodnota(ob, "k_mj")), "znacka");
                // An object that no budget points to gets price 0.
                h["cena"] = cenyObjektu[ob["kod"]] is decimal ? (decimal)cenyObjektu[ob["kod"]] : 0m;
                h["utvary"] = Hodnota(zak, "utvary");
                zapisRadek(comm, "e", schema, h, ob);
            }

            // stavba (z)
            Hashtable hz = new Hashtable();
            hz["zakazka"] = zakZnacka;
            // The building and variant price is the sum of every budget's base price computed
            // above.
            hz["cena"] = cenaVarianty;
            hz["odberatel"] = Hodnota(Najdi(ds.Tables["c_partneri"], Hodnota(zak, "k_investor")), "znacka");
            if (rozpocet && ds.Tables.Contains("m_monitoring") && ds.Tables["m_monitoring"].Rows.Count > 0)
                hz["monitoring"] = ds.Tables["m_monitoring"].Rows[0]["znacka"];
            zapisRadek(comm, "z", schemaTabulky(comm, "z"), hz, zak);

            // varianta (n)
            if (!rozpocet)
            {
                Hashtable hn = new Hashtable();
                hn["cena"] = cenaVarianty;
                hn["c_var"] = cVar;
                hn["popis"] = var["nazev"];
                hn["zakazka"] = zakZnacka;
                // The single exported variant is written as the base one.
                hn["zakladni"] = true;
                zapisRadek(comm, "n", schemaTabulky(comm, "n"), hn, var);
            }

            // kategorie monitoringu (c)
            if (ds.Tables.Contains("m_monitoring_dnc"))
            {
                schema = schemaTabulky(comm, "c");
                foreach (DataRow r in ds.Tables["m_monitoring_dnc"].Rows)
                    zapisRadek(comm, "c", schema, new Hashtable(), r);
            }
            if (callback != null)
                callback.StepTo(++krok);
            return true;
        }

        /// <summary>
        /// Sloupce a typy vytvořené tabulky jmeno + pripona.
        /// </summary>
        private DataTable schemaTabulky(OleDbCommand comm, string pripona)
        {
            DataTable dt = new DataTable();
            OleDbDataAdapter adapter = new OleDbDataAdapter(
                new OleDbCommand(string.Format("SELECT * FROM '{0}{1}{2}.dbf' WHERE .F.", cesta, jmeno, pripona), comm.Connection));
            adapter.FillSchema(dt, SchemaType.Source);
            return dt;
        }

        /// <summary>
        /// Vloží jednu větu: hodnotu sloupce bere z hodnoty (klíč je jméno sloupce malými písmeny),
        /// jinak ze stejnojmenného sloupce zdroje; převod na literál dělá zkonvertuj podle typu.
        /// </summary>
        private void zapisRadek(OleDbCommand comm, string pripona, DataTable schema, Hashtable hodnoty, DataRow zdroj)
        {
            System.Text.StringBuilder sloupce = new System.Text.StringBuilder();
            System.Text.StringBuilder literaly = new System.Text.StringBuilder();
            foreach (DataColumn col in schema.Columns)
            {
                string jmenoSloupce = col.ColumnName.ToLower();
                // Override keys must be lowercase, because column names are lowercased before the
                // lookup. A column found neither in the overrides nor in the source gets DBNull.
                object hodnota = hodnoty.ContainsKey(jmenoSloupce) ? hodnoty[jmenoSloupce] : Hodnota(zdroj, jmenoSloupce);
                // Any type other than string, DateTime or bool is converted as numeric.
                string typ = col.DataType == typeof(string) ? "string"
                    : col.DataType == typeof(DateTime) ? "date"
                    : col.DataType == typeof(bool) ? "bool"
                    : "numeric";
                if (sloupce.Length > 0)
                {
                    sloupce.Append(",");
                    literaly.Append(",");
                }
                sloupce.Append(col.ColumnName);
                literaly.Append(zkonvertuj(hodnota, typ));
            }
            // Names and literals are appended in the same schema order, so they line up position
            // by position.
            comm.CommandText = string.Format("INSERT INTO '{0}{1}{2}.dbf' ({3}) VALUES ({4})", cesta, jmeno, pripona, sloupce, literaly);
            comm.ExecuteNonQuery();
        }

        /// <summary>
        /// Hodnota prvního ze sloupců, který věta má a který není prázdný; jinak DBNull.
        /// </summary>
        private static object Hodnota(DataRow r, params string[] sloupce)
        {
            if (r != null)
            {
                foreach (string s in sloupce)
                {
                    // For example, Hodnota(p, "joc", "jedn_cena") returns joc when that column
                    // exists and is not DBNull, and jedn_cena otherwise.
                    if (r.Table.Columns.Contains(s) && r[s] != DBNull.Value)
                        return r[s];
                }
            }
            return DBNull.Value;
        }

        /// <summary>
        /// Věta tabulky s daným kódem, nebo null.
        /// </summary>
        private static DataRow Najdi(DataTable dt, object kod)
        {
            if (dt == null || kod == null || kod == DBNull.Value || !dt.Columns.Contains("kod"))
                return null;
            // The code is converted to int for the filter, and the first matching row is returned.
            DataRow[] radky = dt.Select(string.Format("kod = {0}", Convert.ToInt32(kod)));
            return radky.Length > 0 ? radky[0] : null;
        }

        private static string Znacka(DataRow r)
        {
            // DBNull.ToString() is an empty string, so a missing row or column gives "".
            return Hodnota(r, "znacka").ToString().Trim();
        }

        private static decimal Cislo(object hodnota)
        {
            // Null and DBNull both count as 0.
            return hodnota == null || hodnota == DBNull.Value ? 0m : Convert.ToDecimal(hodnota);
        }
    }
}
