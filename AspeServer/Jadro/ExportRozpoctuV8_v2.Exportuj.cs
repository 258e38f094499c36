/*
 * Writes one budget variant as an XML document. Exportuj stores the settings, loads every table
 * the export needs through NactiDataExportu, and turns the settings row and the job rows into flag
 * fields in NastavVolby. It can then strip prices, marks the code lists and writes the sections in
 * a fixed order. NactiDataExportu must run before NastavVolby, which reads rows that only it
 * loads. The flags that NastavVolby sets decide which sections Exportuj writes.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml;
using AspeServer.Interface;
using AspeSdilene.Struct;

namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {
        /// <summary>
        /// Výsledné sady usp_VytvorDocasneTabulkyStruktur v pořadí, v jakém je pojmenovává import
        /// (ImportCteniXMLA8_v2.VytvorDSStruktur); ExportSuperSR čte r_zakazky_var jako Tables[1].
        /// </summary>
        private static readonly string[] TabulkyStruktur = {
            "Table", "r_strom", "Table1", "r_zakazky_var", "Table2", "r_kv_vzorce", "Table3", "r_kv_koef",
            "Table4", "r_sr_hodnoty", "Table5", "r_sr_hodnoty_rozpis", "Table6", "r_sr_vzorce", "Table7", "r_sr_koef",
            "Table8", "r_etapy_var", "Table9", "r_dodatky", "Table10", "r_polozky_dod", "Table11", "r_stav_dily",
            "Table12", "r_polozky", "Table13", "r_kv_hodnoty", "Table14", "r_polozky_kalk", "Table15", "r_polozky_kalk_rozpis",
            "Table16", "r_polozky_subd", "Table17", "r_polozky_odpady", "Table18", "z_zjist_prot", "Table19", "z_polozky",
            "Table20", "z_polozky_subd", "Table21", "f_faktury", "Table22", "f_faktury_polozky", "Table23", "f_faktury_subd",
            "Table24", "r_vyr_fak", "Table25", "r_vyr_fak_pkv", "Table26", "n_zakazky_var", "Table27", "n_kr_listy",
            "Table28", "n_sr_hodnoty", "Table29", "n_stav_dily", "Table30", "n_polozky", "Table31", "s_kriteria_body",
            "Table32", "s_hodnotitele", "Table33", "s_kriteria", "Table34", "vp_zak_subd", "Table35", "vp_eta_subd",
            "Table36", "r_vp_popis_krivky_var", "Table37", "r_vp_popis_krivky_var_subd", "Table38", "r_vp_popis_krivky_eta",
            "Table39", "r_vp_popis_krivky_eta_subd", "Table40", "r_popisy", "Table41", "r_vazby", "Table42", "r_sr_koef_inv",
            "Table43", "r_sr_vzorce_inv", "Table44", "r_vyber_var_nabidky", "Table45", "r_milniky", "Table46", "r_polozky_preruseni",
            "Table47", "r_polozky_rozpis", "Table48", "c_zatrideni", "Table49", "f_inv_rozpis", "Table50", "r_polozky_atributy",
            "Table51", "r_sr_hodnoty_rozpis_eta", "Table52", "r_sr_hodnoty_rozpis_zaloha", "Table53", "r_sr_hodnoty_rozpis_eta_zaloha",
            "Table54", "f_inv_splatky", "Table55", "r_dodatky_jrbu", "Table56", "v_nakl_objekty", "Table57", "v_polozky_no",
            "Table58", "z_obj_valor", "Table59", "r_teldarel_charakteristiky", "Table60", "r_teldarel_zf",
            "Table70", "r_polozky_dod_kateg_dod", "Table71", "r_jrbu", "Table72", "r_polozky_jrbu", "Table73", "r_zmeny_stavby",
            "Table74", "hgm_fp_rozpis", "Table75", "hgm_fp_ver", "Table76", "hgm_fp_ver_rozpis", "Table77", "hgm_fp_ver_data",
            "Table78", "p_preruseni_vazby", "Table79", "r_polozky_dod_kontrola", "Table80", "r_polozky_dod_skupiny_dod",
            "Table81", "r_polozky_dod_skupiny_dod_vazba", "Table82", "r_dodatky_popis_skupin", "Table97", "hgm_cinnosti",
            "Table98", "r_zakazky_clenove_sdruzeni", "Table99", "z_zjist_prot_sdruzeni", "Table100", "f_faktury_sdruzeni",
            "Table101", "r_polozky_historie_cef", "Table102", "r_polozky_procento_sdruzeni", "Table103", "r_polozky_dod_skupiny_dod_sz",
            "Table104", "r_zakazky_var_ucet_investor" };

        /// <summary>
        /// Číselníky, na které odkazuje prevedID; řádky, které export potřebuje, dostanou
        /// exportovat = 1 a zapíší se v sekcích číselníků.
        /// </summary>
        private static readonly string[] CiselnikyExportu = {
            "c_partneri", "c_utvary", "c_mj", "c_kv_typy", "c_sr_typy", "c_kategorie", "c_kateg_dod", "c_torlador_kateg_dod",
            "c_skupiny_dod", "c_skupiny_dod_SZ", "c_odpady", "c_pracovnici", "c_kont_osoby", "c_cpv", "c_jkso", "c_czcpa",
            "c_czcc", "c_teldarel_komponenty", "c_teldarel_spp_v", "c_teldarel_typy_objektu" };

        /// <summary>
        /// Zápis celého exportu varianty do proudu: kořen StavData a v něm sekce v pořadí, v jakém
        /// je čte import (ImportCteniXMLA8_v2._import): verze, zdroj, KV, SR, SuperSR, Partneri,
        /// Utvary, MerneJednotky, kategorieDodatku, kategorie_poldod, SeznamPreruseni,
        /// skupiny_poldod, skupiny_poldodSZ, Monitoring, SeznamKategorii, Odpady, Stavba a
        /// Realizace. Číselníky se označí (predPripravCiselniky) před zápisem. Proud zůstane
        /// otevřený, volající ho přetočí na začátek.
        /// </summary>
        private void Exportuj(Stream vystup, DataSet nastaveni, KONFIGURACE_EXPORTU8 konfigurace)
        {
            // Kept in fields rather than passed on. The nastaveni table must have at least one
            // row, or Rows[0] throws.
            this.dsSetup = nastaveni;
            this.ke = konfigurace;
            DataRow volby = nastaveni.Tables["nastaveni"].Rows[0];

            // Loaded first because NastavVolby needs the job and variant rows. Both tables must
            // contain a row, and only the first row of each is used.
            DataSet ds = NactiDataExportu();
            DataRow zakazka = ds.Tables["r_zakazky"].Rows[0];
            DataRow zakazkaVar = ds.Tables["r_zakazky_var"].Rows[0];

            NastavVolby(volby, zakazka, zakazkaVar);

            // Volba returns false when the bez_cen column is missing or DBNull, so prices are kept
            // by default.
            if (Volba(volby, "bez_cen", false))
                NastaveniBezCen(ds);
            // Marks the code lists only after prices may have been stripped and before anything is
            // written, so the sections see the final rows.
            predPripravCiselniky(ds);

            // The writer is never closed, only flushed at the end, which leaves the caller's
            // stream open.
            XmlTextWriter xWrite = new XmlTextWriter(vystup, Encoding.UTF8);
            xWrite.Formatting = Formatting.Indented;
            xWrite.WriteStartDocument();
            xWrite.WriteStartElement("StavData");
            // The version is that of the assembly containing this class.
            xWrite.WriteElementString("verze", typeof(ExportRozpoctuV8_v2).Assembly.GetName().Version.ToString());
            xWrite.WriteElementString("zdroj", "Aspe");

            ExportKV(xWrite, ds);
            ExportSR(xWrite, ds);
            ExportSuperSR(xWrite, ds);

            xWrite.WriteStartElement("Partneri");
            ExportPartneri(xWrite, ds, null);
            xWrite.WriteEndElement();

            xWrite.WriteStartElement("Utvary");
            ExportUtvary(xWrite, ds, null);
            xWrite.WriteEndElement();

            xWrite.WriteStartElement("MerneJednotky");
            ExportMJ(xWrite, ds);
            xWrite.WriteEndElement();

            // The two category sections are controlled separately. kategorieDodatku is dropped
            // when bez_kateg_dod is set or ZBVskupiny is off. kategorie_poldod is dropped when
            // bez_kateg_dod is set or the variant does not use pouzivat_kateg_dod.
            if (!BezKategDod1)
            {
                xWrite.WriteStartElement("kategorieDodatku");
                ExportKategTORLADOR(xWrite, ds);
                xWrite.WriteEndElement();
            }
            if (!BezKategDod2)
            {
                xWrite.WriteStartElement("kategorie_poldod");
                ExportKategDodatku(xWrite, ds);
                xWrite.WriteEndElement();
            }

            xWrite.WriteStartElement("SeznamPreruseni");
            ExportSeznamuPreruseni(xWrite, ds);
            xWrite.WriteEndElement();

            // At most one group section is written. It is the SZ variant when
            // SZ_pouzivat_skupiny_dod is true for the variant.
            if (!BezSkupiny)
            {
                if (ZBVproSZ)
                {
                    xWrite.WriteStartElement("skupiny_poldodSZ");
                    ExportSkupinyDodatkuSZ(xWrite, ds);
                    xWrite.WriteEndElement();
                }
                else
                {
                    xWrite.WriteStartElement("skupiny_poldod");
                    ExportSkupinyDodatku(xWrite, ds);
                    xWrite.WriteEndElement();
                }
            }

            xWrite.WriteStartElement("Monitoring");
            ExportMonitoring(xWrite, ds);
            xWrite.WriteEndElement();

            xWrite.WriteStartElement("SeznamKategorii");
            ExportKategorie(xWrite, ds, null);
            xWrite.WriteEndElement();

            xWrite.WriteStartElement("Odpady");
            ExportOdpady(xWrite, ds);
            xWrite.WriteEndElement();

            ExportStavba(xWrite, ds);

            // Realizace needs three things: ImportRealizace, dsObdobi set, and KodClenaSdruzeni
            // still -1. NastavVolby changes KodClenaSdruzeni only when kod_clena_sdruzeni holds an
            // int.
            if (ImportRealizace && KodClenaSdruzeni == -1 && dsObdobi != null)
            {
                xWrite.WriteStartElement("Realizace");
                ExportRealizace(xWrite, ds);
                xWrite.WriteEndElement();
            }

            // Closes StavData. Flush pushes the buffered XML into the stream.
            xWrite.WriteEndElement();
            xWrite.WriteEndDocument();
            xWrite.Flush();
        }

        /// <summary>
        /// Volby exportu z tabulky nastaveni (sloupce, které posílají dialogy exportu; chybějící
        /// sloupec znamená výchozí hodnotu pole) a údaje zakázky a varianty, na kterých export
        /// závisí.
        /// </summary>
        private void NastavVolby(DataRow volby, DataRow zakazka, DataRow zakazkaVar)
        {
            BezPOdrizPol = Volba(volby, "bez_podrizenych", false);
            BezPolozekBezMn = Volba(volby, "bez_polozek_bez_mnozstvi", false);
            BezPolozekSMn0 = Volba(volby, "bez_polozek_s_mnozstvim_nula", false);
            // These two options fall back to the field's current value, so a missing column keeps
            // whatever was set earlier. The three options above fall back to false.
            BezHistorieCEF = Volba(volby, "bez_HistorieCEF", BezHistorieCEF);
            BezSkupiny = Volba(volby, "bez_skupiny_dod", BezSkupiny);

            // The default is true, so without the column both category sections are left out.
            bool bezKategDod = Volba(volby, "bez_kateg_dod", true);
            // Object.Equals with true makes both DBNull and false count as false.
            PouzivatKategDod = Object.Equals(zakazkaVar["pouzivat_kateg_dod"], true);
            BezKategDod1 = bezKategDod || !modulAspeServer.modulAspeSpravce.ZBVskupiny;
            BezKategDod2 = bezKategDod || !PouzivatKategDod;
            ZBVproSZ = Object.Equals(zakazkaVar["SZ_pouzivat_skupiny_dod"], true);

            TELDAREL_EU_fondy = Object.Equals(zakazka["teldarel_EUfondy"], true);
            // Becomes -1 when the column is DBNull or not an int.
            TELDAREL_Faze = zakazka["typ_teldarel_faze"] is int ? (int)zakazka["typ_teldarel_faze"] : -1;

            // The column check lets settings tables that lack the column pass through.
            // KodClenaSdruzeni then keeps its value.
            if (volby.Table.Columns.Contains("kod_clena_sdruzeni") && volby["kod_clena_sdruzeni"] is int)
                KodClenaSdruzeni = (int)volby["kod_clena_sdruzeni"];

            // The list is filled only while it is still null, so a list set earlier wins. Example:
            // "12, 15" splits and trims to 12 and 15. A part that is not a number makes
            // Convert.ToInt32 throw.
            if (dodatkyKExportu == null && volby.Table.Columns.Contains("kody_dod_k_exp") && !string.IsNullOrEmpty(volby["kody_dod_k_exp"] as string))
            {
                dodatkyKExportu = new ArrayList();
                foreach (string kod in ((string)volby["kody_dod_k_exp"]).Split(','))
                    dodatkyKExportu.Add(Convert.ToInt32(kod.Trim()));
            }
        }

        /// <summary>
        /// Returns vychozi when the column is missing or DBNull. Otherwise Convert.ToBoolean
        /// decides: 0 or 1 and "True" or "False" convert, while other strings throw
        /// FormatException.
        /// </summary>
        private static bool Volba(DataRow volby, string sloupec, bool vychozi)
        {
            if (!volby.Table.Columns.Contains(sloupec) || volby[sloupec] == DBNull.Value)
                return vychozi;
            return Convert.ToBoolean(volby[sloupec]);
        }

        /// <summary>
        /// Data varianty: usp_VytvorDocasneTabulkyStruktur s akcí 4 nad uzlem varianty (import
        /// volá tutéž akci nad neexistujícím uzlem, aby dostal prázdné tabulky stejného tvaru),
        /// zakázka, kalkulační vzorec a stavební recept varianty, monitoring zakázky, přerušení
        /// varianty a číselníky se sloupcem exportovat.
        /// </summary>
        private DataSet NactiDataExportu()
        {
            SpravceTabulek tabulky = modulAspeServer.modulAspeSpravce.AspeTabulky;
            SqlParameter[] parms = tabulky.VratStoredParams("usp_VytvorDocasneTabulkyStruktur");
            // The parameters are set by position: index 0 is the action, 4 here, and index 3 is
            // the variant's node code. This relies on the order VratStoredParams returns.
            parms[0].Value = 4;
            parms[3].Value = ((IRstrom)varianta).KodRStrom;
            DataSet ds;
            // The timeout is raised to 600 only for this call. The finally block resets it even
            // when the procedure throws.
            modulAspeServer.modulAspeSpravce.TimeOutNastav(600);
            try
            {
                ds = tabulky.ProvedProceduruVracejiciData("usp_VytvorDocasneTabulkyStruktur", parms);
            }
            finally
            {
                modulAspeServer.modulAspeSpravce.TimeOutReset();
            }
            // Pairs are read as even index = default result-set name and odd index = real table
            // name; for example, Table3 becomes r_kv_koef. Result sets that did not come back are
            // skipped. The list jumps from Table60 to Table70 and from Table82 to Table97, so any
            // sets numbered in between keep their default names.
            for (int i = 0; i < TabulkyStruktur.Length; i += 2)
            {
                if (ds.Tables.Contains(TabulkyStruktur[i]))
                    ds.Tables[TabulkyStruktur[i]].TableName = TabulkyStruktur[i + 1];
            }

            // The first variant row supplies k_zakazka, k_kv and k_sr, which key every query
            // below.
            DataRow zakazkaVar = ds.Tables["r_zakazky_var"].Rows[0];
            object kodZakazky = zakazkaVar["k_zakazka"];

            // PridejTabulky names result sets by position, so the order of the select statements
            // must match the order of the names.
            PridejTabulky(ds, tabulky.ProvedPrikazVracejiciData(
                "select * from r_zakazky where kod = @k_zakazka; " +
                "select * from m_monitoring where k_zakazka = @k_zakazka; " +
                "select * from m_monitoring_polozky where k_monitoring in (select kod from m_monitoring where k_zakazka = @k_zakazka)",
                new SqlParameter[] { new SqlParameter("@k_zakazka", kodZakazky) }),
                "r_zakazky", "m_monitoring", "m_monitoring_polozky");

            PridejTabulky(ds, tabulky.ProvedPrikazVracejiciData(
                "select * from c_kv_seznam where kod = @k_kv; " +
                "select * from c_kv_pkv where k_kv = @k_kv; " +
                "select c_kv_koef.* from c_kv_koef inner join c_kv_pkv on c_kv_koef.k_pkv = c_kv_pkv.kod where c_kv_pkv.k_kv = @k_kv; " +
                "select * from c_sr_seznam where kod = @k_sr; " +
                "select * from c_sr_pol where k_sr = @k_sr; " +
                "select c_sr_koef.* from c_sr_koef inner join c_sr_pol on c_sr_koef.k_psr = c_sr_pol.kod where c_sr_pol.k_sr = @k_sr",
                new SqlParameter[] { new SqlParameter("@k_kv", zakazkaVar["k_kv"]), new SqlParameter("@k_sr", zakazkaVar["k_sr"]) }),
                "c_kv_seznam", "c_kv_pkv", "c_kv_koef", "c_sr_seznam", "c_sr_pol", "c_sr_koef");
            // c_kv_pkv also gets the exportovat column that the code lists below receive.
            ds.Tables["c_kv_pkv"].Columns.Add("exportovat", typeof(int));

            foreach (string ciselnik in CiselnikyExportu)
            {
                // Each whole code list is loaded. Copy detaches it from the DataSet it came in,
                // since a DataTable can belong to only one DataSet.
                DataTable dt = tabulky.VratDataTabulky(ciselnik, new string[] { "*" }).Tables[0].Copy();
                dt.TableName = ciselnik;
                dt.Columns.Add("exportovat", typeof(int));
                ds.Tables.Add(dt);
            }
            // kod_root starts as DBNull on every category row.
            ds.Tables["c_kategorie"].Columns.Add("kod_root", typeof(int));

            // Přerušení, na která varianta odkazuje, a základní (svátky).
            DataTable preruseni = tabulky.VratDataTabulky("p_preruseni", new string[] { "*" }).Tables[0].Copy();
            preruseni.TableName = "p_preruseni";
            // Collects the interruptions the variant links to. ArrayList.Contains uses Equals, so
            // boxed ints compare by value.
            ArrayList pouzita = new ArrayList();
            foreach (DataRow dr in ds.Tables["p_preruseni_vazby"].Rows)
                pouzita.Add(dr["k_preruseni"]);
            // Select() returns a snapshot array, so rows can be removed from the table inside the
            // loop. A row survives if it is linked or marked zakladni; for example, an unlinked
            // row with zakladni null is removed.
            foreach (DataRow dr in preruseni.Select())
            {
                if (!pouzita.Contains(dr["kod"]) && !Object.Equals(dr["zakladni"], true))
                    preruseni.Rows.Remove(dr);
            }
            ds.Tables.Add(preruseni);

            return ds;
        }

        /// <summary>
        /// Gives the i-th name to the i-th result set of zdroj. If there are more names than sets,
        /// Tables[i] throws.
        /// </summary>
        private static void PridejTabulky(DataSet ds, DataSet zdroj, params string[] nazvy)
        {
            for (int i = 0; i < nazvy.Length; i++)
            {
                DataTable dt = zdroj.Tables[i].Copy();
                dt.TableName = nazvy[i];
                ds.Tables.Add(dt);
            }
        }
    }
}
