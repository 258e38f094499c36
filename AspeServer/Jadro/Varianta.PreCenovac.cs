/*
 * Gathers data-access helpers for a budget variant and a nested repricing engine. The Varianta
 * members run stored procedures or SQL through AspeTabulky to return named result tables for
 * trees, breakdowns and item lookups, or to write single columns back. CPreCenovac reprices budget
 * items of a chosen element in one of three ways: one stored procedure, a per-item lookup in a
 * supplier specification (DZ), or prices from an Excel-derived DataSet. While a pricing method
 * runs it writes progress into _percent, _state and _counterOCPR, which callers read through
 * Percent, State and StavbaCounterOcPR. Setting Interupt stops the DZ loop after the current item.
 * The stored-procedure and DZ paths finish with a recalculation and save on the start element,
 * followed by releasing the module.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using AspeSdilene.Enums;
using AspeShared;
using System.Windows.Forms;
using System.Linq;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Runs usp_AgrKalkDotazeni and expects exactly two result tables, naming them potreby and
        /// agregace. Any other shape, including a null result, throws, so callers can rely on both
        /// names existing.
        /// </summary>
        public DataSet VratData_DoplneniRozpadu(int? k_varianta, object k_typ_pkv)
        {
            System.Data.SqlClient.SqlParameter[] p = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AgrKalkDotazeni");
            // A null k_varianta falls back to this variant's own KodVety. For example, with
            // KodVety 42, VratData_DoplneniRozpadu(null, x) sends 42 as the first parameter.
            p[0].Value = k_varianta == null ? this.KodVety : k_varianta;
            p[1].Value = k_typ_pkv;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_AgrKalkDotazeni", p);
            if (ds != null && ds.Tables.Count == 2)
            {
                ds.Tables[0].TableName = "potreby";
                ds.Tables[1].TableName = "agregace";
                // Keying potreby on kod lets callers use Rows.Find. If the procedure returned
                // duplicate kod values, assigning the key would throw an ArgumentException.
                ds.Tables["potreby"].PrimaryKey = new DataColumn[] { ds.Tables["potreby"].Columns["kod"] };
            }
            else
                throw new Exception("Zle data");
            return ds;
        }

        /// <summary>
        /// Returns the five pocet_des_* columns of the r_zakazky row that this variant points to
        /// through k_zakazka. The filter on vari.kod means at most one row comes back per variant.
        /// </summary>
        public DataSet destinnaMistaVsechna()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                @"SELECT zaky.pocet_des_mnoz_pr, 
                         zaky.pocet_des_mnoz_pr_cerp, 
                         zaky.pocet_des_celk_oc_pr, 
                         zaky.pocet_des_celk_oc_pr_cerp, 
                         zaky.pocet_des_jedn_oc_pr 
                         FROM r_zakazky_var vari 
                    INNER JOIN r_zakazky zaky 
                           ON vari.k_zakazka = zaky.kod 
                        WHERE vari.kod = " + KodVety);
        }

        /// <summary>
        /// Loads the ZBV export tree for this variant. When the first result table has no rows it
        /// returns null instead of an empty DataSet, so callers must test for null.
        /// </summary>
        public DataSet vratStromExportZBV()
        {
            System.Data.SqlClient.SqlParameter[] p = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp__Strom_export_ZBV");
            p[0].Value = KodVety;
            p[1].Value = 11; //pro ZBV se potřebuje zobrazit polozky vsech CU
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__Strom_export_ZBV", p);
            if (ds.Tables[0].Rows.Count > 0)
                return ds;
            return null;
        }

        /// <summary>
        /// Sends the node code, node type as an int, percentage, overwrite flag, protocol code and
        /// a fixed 0 to usp__Uloz_procento_synchroCerpani. The result is read from the first cell
        /// of the second result table and unboxed to bool, so the procedure must return at least
        /// two tables with a bit value there, or indexing or the cast throws.
        /// </summary>
        public bool zadejProcentoNaZP(int k_vety, AspeSdilene.Enums.TYP_UZLU typ_uzlu, decimal procento, bool prepisovatCerpane, int k_zjist_protokol)
        {
            System.Data.SqlClient.SqlParameter[] p = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp__Uloz_procento_synchroCerpani");
            p[0].Value = k_vety;
            p[1].Value = (int)typ_uzlu;
            p[2].Value = procento;
            p[3].Value = prepisovatCerpane;
            p[4].Value = k_zjist_protokol;
            p[5].Value = 0;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__Uloz_procento_synchroCerpani", p);
            return (bool)ds.Tables[1].Rows[0][0];
        }

        /// <summary>
        /// Loads the tree filtered by the current user's rights, passing the user code, the
        /// single-user flag and the department-rights flag. It expects exactly three tables, named
        /// in order c_utvary, r_zakazky and ikony, and throws on any other shape.
        /// </summary>
        public DataSet VratStromASPE()
        {
            System.Data.SqlClient.SqlParameter[] p = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStromASPE_prava");
            p[0].Value = modulAspeServer.modulAspeSpravce.KodAktualnihoUzivatele;
            p[2].Value = modulAspeServer.modulAspeSpravce.JeToSingl;
            p[3].Value = modulAspeServer.modulAspeSpravce.PouzivatPravaNaUtvary;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStromASPE_prava", p);
            if (ds != null && ds.Tables.Count == 3)
            {
                ds.Tables[0].TableName = "c_utvary";
                ds.Tables[1].TableName = "r_zakazky";
                ds.Tables[2].TableName = "ikony";
                // Keying ikony on k_ikona lets the tree look up an icon row by its code with
                // Rows.Find.
                ds.Tables["ikony"].PrimaryKey = new DataColumn[] { ds.Tables[2].Columns["k_ikona"] };
            }
            else
                throw new Exception("Zle data");
            return ds;
        }

        /// <summary>
        /// Reads one row by kod from a caller-named table, plus the unit mark from c_mj.
        /// QuoteIdentifier wraps the table name in brackets, so d_polozky becomes [d_polozky]. The
        /// LEFT JOIN keeps the row even when k_mj has no match, with mj_znacka then DBNull.
        /// </summary>
        public DataSet VratDataProPrebiraniPolozekZDZ(int kod, string table)
        {
            string prikaz;
            string tabulka = new SqlCommandBuilder().QuoteIdentifier(table);
            // The comparison uses the raw, unquoted name and is case-sensitive. Only d_agregace
            // adds the varianta column to the select list.
            if (table == "d_agregace")
                prikaz = string.Format("select tabulkaPolDZ.znacka, tabulkaPolDZ.varianta, tabulkaPolDZ.nazev, c_mj.znacka as mj_znacka from {0} tabulkaPolDZ LEFT JOIN c_mj ON tabulkaPolDZ.k_mj=c_mj.kod where tabulkaPolDZ.kod = {1}", tabulka, kod);
            else
                prikaz = string.Format("select tabulkaPolDZ.znacka, tabulkaPolDZ.nazev, c_mj.znacka as mj_znacka from {0} tabulkaPolDZ LEFT JOIN c_mj ON tabulkaPolDZ.k_mj=c_mj.kod where tabulkaPolDZ.kod = {1}", tabulka, kod);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);
        }

        /// <summary>
        /// Names the two result tables objekty and r_zakazky_var. Unlike the other loaders, any
        /// other result shape is returned unchanged instead of throwing.
        /// </summary>
        public DataSet VratUdajeStromTechObj()
        {
            System.Data.SqlClient.SqlParameter[] p = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajeStromTEchObj");
            p[0].Value = KodVety;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajeStromTEchObj", p);
            if (ds != null && ds.Tables.Count == 2)
            {
                ds.Tables[0].TableName = "objekty";
                ds.Tables[1].TableName = "r_zakazky_var";
            }
            return ds;
        }

        /// <summary>
        /// Issues one UPDATE per code: typ_sdruzeni 0 for techObj and 1 for procObj. A code present
        /// in both lists ends as 1 because the second loop runs later. A non-numeric entry makes
        /// Convert.ToInt32 throw, and updates already issued stay applied.
        /// </summary>
        public void UlozObjektySdruzeni(ArrayList techObj, ArrayList procObj)
        {
            foreach (object kod in techObj)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update r_etapy_var set typ_sdruzeni = 0 where kod = " + System.Convert.ToInt32(kod), "r_etapy_var");
            }
            foreach (object kod in procObj)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update r_etapy_var set typ_sdruzeni = 1 where kod = " + System.Convert.ToInt32(kod), "r_etapy_var");
            }
        }

        /// <summary>
        /// Builds "znacka - nazev" from the partner row, trimming each part and treating DBNull as
        /// empty. For example, "AB1 " and " Stavby" give "AB1 - Stavby". A missing row gives an
        /// empty string, and a row with both columns DBNull gives " - ".
        /// </summary>
        public string VratZnackaNazevPartnera(int kod)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka, nazev FROM c_partneri WHERE kod = " + kod);
            if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                string znacka = row["znacka"] != null && row["znacka"] != DBNull.Value ? row["znacka"].ToString().Trim() : "";
                string nazev = row["nazev"] != null && row["nazev"] != DBNull.Value ? row["nazev"].ToString().Trim() : "";
                return znacka + " - " + nazev;
            }
            return "";
        }

        /// <summary>
        /// Static, so a single list is shared by every Varianta instance and every thread in the
        /// process.
        /// </summary>
        private static System.Collections.Generic.List<DayOfWeek> FreeDayOfWeek = new System.Collections.Generic.List<DayOfWeek>();
        private static System.Collections.Generic.List<DateTime> FreeDayDate = new System.Collections.Generic.List<DateTime>();

        #region CPreCenovac
        /// <summary>
        /// Zodpovída za obsluhu formuláře předceňování stavby
        /// frmSFC_PreCenovaniStavby
        /// </summary>
        [AspeSdilene.ModifyAttribute("AS", "3.11.2004", AspeSdilene.TypUpravy.Zakladni)]
        public partial class CPreCenovac : RemotingObject, IPreCenovac
        {
            /// <summary>
            /// The variant being repriced. PrecenUdajePodleDZ uses it to convert node codes to item
            /// codes and to resolve the PKV type through KalkVzorec.
            /// </summary>
            private IVarianta var;
            /// <summary>
            /// Set true only at the end of PrecenUdajePodleDZ and cleared by Inicializuj, so a
            /// caller polling Done sees completion of that method.
            /// </summary>
            private bool _done;
            private string _state;
            private Byte _percent;
            /// <summary>
            /// Written by the caller through Interupt and read by PrecenUdajePodleDZ after each
            /// item. That method clears it once it has acted on it, so the next run starts
            /// uninterrupted.
            /// </summary>
            private bool _interupt;
            private int _KodUzivatele;
            /// <summary>
            /// In PrecenPotrebyPodleDZ this holds fixed milestones (10, 20, 50, 85). In the
            /// per-item methods it holds the number of rows processed so far.
            /// </summary>
            private int _counterOCPR;

            public int StavbaCounterOcPR { get { return _counterOCPR; } }

            DataRow stavbaRowPolozka = null;
            /// <summary>
            /// Returns the table that the selected row belongs to. If stavbaRowPolozka is still
            /// null, this throws a NullReferenceException.
            /// </summary>
            public System.Data.DataTable StavbaVratRowPolozka()
            {
                return stavbaRowPolozka.Table;
            }

            DataRow[] stavbaRowsPolozky = null;
            /// <summary>
            /// Returns the candidate rows as a standalone table, or null when there are none. The
            /// copied table keeps the schema of the first row's table, is emptied, and then
            /// refilled from each row's ItemArray. The original table is not modified, and every
            /// row must fit that first schema.
            /// </summary>
            public System.Data.DataTable StavbaVratRowsPolozky()
            {
                if (stavbaRowsPolozky == null || stavbaRowsPolozky.Length == 0)
                {
                    return null;
                }
                DataTable dt = (DataTable)stavbaRowsPolozky[0].Table.Copy();
                dt.Rows.Clear();
                foreach (DataRow rowPolozky in stavbaRowsPolozky)
                {
                    dt.Rows.Add(rowPolozky.ItemArray);
                }
                return dt;
            }

            bool stavbaCekaSeNaVyber = false;
            /// <summary>
            /// Použité v případě že je vyhodnoceno více stejných NS je potřeba klientovi zavolat 
            /// fci VratRowPolozka a RowsPolozky k nalezeným položkám
            /// a vybrat požadovanou a na ten index se zavola fce StavbaIndexPolozky se zadaným index položky
            /// a a tímto nastavením se přerušená činnost obnoví
            /// </summary>
            public bool StavbaCekaSeNaVyber { get { return stavbaCekaSeNaVyber; } set { stavbaCekaSeNaVyber = value; } }
            /// <summary>
            /// Defaults to 0, meaning the first candidate, until a client sets StavbaIndexPolozky.
            /// </summary>
            int stavbaIndexPolozky = 0;
            /// <summary>
            /// Index položky nastavit pokud je potřeba, aby klient někmu posloužil
            /// 
            /// </summary>
            public int StavbaIndexPolozky { set { stavbaIndexPolozky = value; } }

            /// <summary>
            /// Only the variant and _done are set here. _state stays null until Inicializuj or a
            /// pricing method assigns it.
            /// </summary>
            public CPreCenovac(IVarianta _var)
            {
                var = _var;
                _done = false;
            }

            public int KodUzivatele
            {
                get { return _KodUzivatele; }
                set { _KodUzivatele = value; }
            }

            /// <summary>
            /// Write-only. Setting it true makes PrecenUdajePodleDZ stop after the item it is
            /// currently saving.
            /// </summary>
            public bool Interupt { set { _interupt = value; } }

            public string State { get { return _state; } }

            public Byte Percent { get { return _percent; } }

            public bool Done { get { return _done; } }

            /// <summary>
            /// Resets the values a poller reads. _counterOCPR and _interupt are left untouched.
            /// </summary>
            private void Inicializuj()
            {
                _done = false;
                _percent = 0;
                _state = "";
            }

            /// <summary>
            /// Ocení potřeby podle konstrukčních dílů stavby/objektu/užitné podskupiny s přádaním variant PKV a přebíráním kalkulací
            /// </summary>
            /// <param name="Start_IPrvek">Stavba na které se má předceňování provést</param>
            /// <param name="typPolozek">Typ uzlu (potřeby/podskupiny/objekty) které se mají oceňovat</param>
            /// <param name="kodyPolozek">Uzly, které se mají oceňovat (Pokud je null pak se oceňují všechny)</param>
            /// <param name="zvolenaDZ">DZ, která se má dotahovat. -1 při nebrat v potaz hlohouru </param>
            /// <param name="kodCU">CU vybrané pro ocenění</param>
            /// <param name="vybrane_pkv">Vybrané pkv, které se mají brát v potaz. Pokud je zaslán null nebo zeroRow, použijí se všechny</param>
            /// <param name="RozliseniDodavatele">True pokud se má při předceňování rozlišovat dodavatel</param>
            /// <param name="OcenitAgregace">True pokud se mají agregace přecenit</param>
            /// <param name="OcenitPotreby">True pokud se mají potřeby přecenit</param>
            /// <param name="OcenitPotrebyAgregaci">True pokud se mají potřeby v agregacích přecenit</param>
            /// <returns></returns>
            public DataSet PrecenPotrebyPodleDZ(
            IPrvek Start_IPrvek
            , AspeSdilene.Enums.TYP_UZLU typPolozek
            , ArrayList kodyPolozek
            , int zvolenaDZ
            , int kodCU
            , ArrayList vybrane_pkv
            , bool RozliseniDodavatele
            , bool OcenitAgregace
            , bool OcenitPotreby
            , bool OcenitPotrebyAgregaci
            , bool DotahnoutVykon
                )
            {
                // The work is one procedure call that cannot report inner progress, so progress
                // moves through fixed milestones. With maxPocetCyklu 100, _percent equals
                // _counterOCPR: 10, 20, 50, then 85. This method never sets _done.
                _percent = 0;
                _counterOCPR = 1;


                _state = "Ocennění potřeb";

                SqlParameter[] holder = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_OceneniPotreb");

                // Start_IPrvek is converted with "as IRstrom". An element that does not implement
                // IRstrom yields null, and reading KodRStrom then throws.
                holder[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
                holder[1].Value = typPolozek;
                holder[2].Value = zvolenaDZ;
                holder[3].Value = RozliseniDodavatele;
                holder[4].Value = OcenitAgregace;
                holder[5].Value = OcenitPotreby;
                holder[6].Value = OcenitPotrebyAgregaci;

                SQLIntListCreator listaVybranychKV = new SQLIntListCreator();
                int maxPocetCyklu = 100;

                _counterOCPR = 10;
                _percent = (Byte)(((100 * _counterOCPR) / maxPocetCyklu));
                // A null or empty PKV selection sends null. Otherwise SQLIntListCreator turns the
                // values into one list argument, for example codes 3 and 7.
                if (vybrane_pkv != null && vybrane_pkv.Count != 0)
                {
                    for (int i = 0; i < vybrane_pkv.Count; i++)
                    {
                        listaVybranychKV.AddValue(System.Convert.ToInt32(vybrane_pkv[i]));
                    }
                    holder[6].Value = listaVybranychKV.GetList();
                }
                else
                {
                    holder[6].Value = null;
                }
                // A fresh creator keeps the PKV codes out of the item-code list built next.
                listaVybranychKV = new SQLIntListCreator();
                // A null kodyPolozek sends null for the item list. Non-integer entries make
                // Convert.ToInt32 throw before the procedure runs.
                if (kodyPolozek != null)
                {
                    for (int i = 0; i < kodyPolozek.Count; i++)
                    {
                        listaVybranychKV.AddValue(System.Convert.ToInt32(kodyPolozek[i]));
                    }
                    holder[7].Value = listaVybranychKV.GetList();
                }
                else
                {
                    holder[7].Value = null;
                }
                holder[8].Value = kodCU;
                holder[9].Value = OcenitPotrebyAgregaci;

                _counterOCPR = 20;
                _percent = (Byte)(((100 * _counterOCPR) / maxPocetCyklu));

                // This single call performs the repricing. Its DataSet is returned to the caller
                // unchanged after the recalculation.
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_OceneniPotreb", holder);

                _counterOCPR = 50;
                _percent = (Byte)(((100 * _counterOCPR) / maxPocetCyklu));

                _state = "Přepočet";

                // Recalculates and saves the start element after pricing. The module obtained by
                // VratModulAspe is released by UvolniModulAspe right afterwards, so keep these two
                // calls paired.
                modulAspeServer.modulAspeSpravce.VratModulAspe().KVSR_PrepocetSeSejvem(Start_IPrvek);
                modulAspeServer.modulAspeSpravce.UvolniModulAspe();

                _counterOCPR = 85;
                _percent = (Byte)(((100 * _counterOCPR) / maxPocetCyklu));
                return ds;
            }

            #region 13.6.2005

            /// <summary>
            /// Předceňování podle DZ
            /// </summary>
            /// <param name="Start_IPrvek">Stavba na které se má předceňování provést</param>
            /// <param name="typPolozek">Typ uzlu (potřeby/podskupiny/objekty) které se mají oceňovat</param>
            /// <param name="kodyPolozek">Uzly, které se mají oceňovat (Pokud je null pak se oceňují všechny)</param>
            /// <param name="zvolenaDZ">DZ, která se má dotahovat. -1 při nebrat v potaz hlohouru </param>
            /// <param name="kodCU">CU vybrané pro ocenění</param>
            /// <param name="prebirani_s_kalkulacemi">Definuje zda se u položek, které mají kalkulaci při aktualizacích má nebo nemá kalkulace přepisovat. Další hodnotou je automat kdy se zjišťují vlastnosti kalkulace stavby (při aktualizacích) a v závislosti na těchto vlastnostech se kalkulace zpracuje nebo ne.</param>
            /// <param name="prebirani_Polozek_SFixCenou">Definuje zda se u fixních položek načítá nebo nenačítá fixní cena z dz nebo ne</param>
            /// <param name="DotahnoutFIXzDZ">True pokud se mají fixní položky z dz dotahnout, jen u an stavbu</param>
            /// <param name="RozliseniNavaznosti">True pokud se mají položky s různými navaznostmi rozlišovat, jen u an stavbu</param>
            /// <param name="RozliseniMJ">True pokud se má rozlišovat mj, jen u an stavbu</param>
            /// <param name="pouzivatArchiv">True pokud se má dotahovat archivovaná dz</param>
            /// <param name="log">očekává true v case ocenení byla provedena nějaká akce, false - prázdný string, žádná chyba</param>
            /// <returns>log</returns> 
            public void PrecenUdajePodleDZ(
            IPrvek Start_IPrvek
            , AspeSdilene.Enums.TYP_UZLU typPolozek
            , ArrayList kodyPolozek
            , int zvolenaDZ
            , int kodCU
            , AspeShared.Common_enum.Prebirani_S_Kalkulacemi prebirani_s_kalkulacemi
            , AspeShared.Common_enum.Prebirani_Polozek_SFixCenou prebirani_Polozek_SFixCenou
            , bool u_pr_bez_dotahnout
            , bool DotahnoutFIXzDZ
            , bool RozliseniNavaznosti
            , bool RozliseniMJ
            , bool pouzivatArchiv
            , bool DotahnoutVykon
            , out string log
                )
            {
                // Resets _done, _percent and _state so a poller does not see values left by a
                // previous run.
                Inicializuj();
                System.Text.StringBuilder sbPredceneni = new System.Text.StringBuilder();
                string dotahneno;
                bool vykonyAVyrobniProcesy = true;
                int CisloDZ = -1;
                sbPredceneni.Append("\r\n " + StringResource.LoadStringCLI("strOcenovaniPodleDZ"));
                sbPredceneni.AppendFormat("\r\n " + StringResource.LoadStringCLI("strOcenovanyPrvek") + ": {0}", Start_IPrvek.TypPrvku.ToString());
                sbPredceneni.AppendFormat("\r\n " + StringResource.LoadStringCLI("strPrebiranisKalkulacemi") + ": {0}", prebirani_s_kalkulacemi.ToString());
                sbPredceneni.AppendFormat("\r\n " + StringResource.LoadStringCLI("strPrebiraniPolsFixniCenou") + ": {0}", prebirani_Polozek_SFixCenou.ToString());
                sbPredceneni.AppendFormat("\r\n " + StringResource.LoadStringCLI("strDotahovaniKalkuNekalk") + ": {0}", u_pr_bez_dotahnout.ToString());

                // usp_SoucetCenRstrom lists the items under the start element. Its second table
                // (index 1) is what the loop below iterates. The node type switches to the
                // SD-distinguishing variant when RozliseniNavaznosti is set.
                SqlParameter[] holder = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");

                // Nastavení polozkem a jen polozkam
                holder[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
                holder[1].Value = (int)AspeSdilene.Enums.TYP_UZLU.PotrebaKVaPolozkuRozpoctu;
                if (RozliseniNavaznosti)
                    holder[1].Value = (int)AspeSdilene.Enums.TYP_UZLU.PotrebaKVaPolozkuRozpoctuRozliseniSD;


                DataSet ds;
                // Without explicit codes, the procedure supplies the items. With codes, a DataSet
                // of the same shape is built by hand.
                if (kodyPolozek == null)
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", holder);
                else
                {
                    ds = new DataSet();
                    // An empty placeholder table keeps the item table at index 1, matching the
                    // procedure's output.
                    ds.Tables.Add();
                    DataTable t = ds.Tables.Add();
                    t.Columns.Add("kod", typeof(int));
                    t.Columns.Add("k_predch", typeof(int));
                    t.Columns.Add("k_vety", typeof(int));
                    //pokud je RozliseniNavaznosti == true pak je zde potřeba ošetřit, že si dotahnu SD a načtu znacku stavebního dilu podle které pak rozliším položky v DZ, jinak by se navazoval stejný SD na všechny položky

                    t.Columns.Add("znackaSD", typeof(string));


                    // For any type other than Polozka, the selected node codes are first expanded
                    // by the variant into item codes.
                    if (typPolozek != TYP_UZLU.Polozka)
                        kodyPolozek = var.VyberVratKodyDleTypu(kodyPolozek, typPolozek);
                    for (int i = 0; i < kodyPolozek.Count; i++)
                    {
                        DataRow row = t.NewRow();
                        row["k_vety"] = kodyPolozek[i];
                        DataSet dsSD;
                        // Looks up the item's tree row (k_typ_uzlu = Polozka) together with the
                        // znacka from r_stav_dily for the parent node's k_vety. The DZ lookup
                        // later uses this znacka to match the construction part.
                        if (RozliseniNavaznosti)
                        {
                            dsSD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                "select kod, k_predch, " + Environment.NewLine
                                + "(select znacka from r_stav_dily where kod in (select k_vety from r_strom where kod = rs.k_predch)) as 'znackaSD'" + Environment.NewLine
                                + " from r_strom rs " + Environment.NewLine
                                + "where k_vety = " + System.Convert.ToInt32(kodyPolozek[i]).ToString() + Environment.NewLine
                                + "and k_typ_uzlu = " + ((int)TYP_UZLU.Polozka).ToString()
                                );
                            // Only the first matching tree row is used. An item with no tree row
                            // makes Rows[0] throw.
                            row["znackaSD"] = dsSD.Tables[0].Rows[0]["znackaSD"];
                        }
                        else
                        {
                            // Without SD distinction only kod and k_predch are read, so znackaSD
                            // stays DBNull for these rows.
                            dsSD = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                                "r_strom",
                                new string[] { "kod", "k_predch" },
                                string.Format(
                                "k_vety = {0} and k_typ_uzlu = {1}",
                                System.Convert.ToInt32(kodyPolozek[i]),
                                ((int)TYP_UZLU.Polozka).ToString())
                                );
                        }
                        row["kod"] = dsSD.Tables[0].Rows[0]["kod"];
                        row["k_predch"] = dsSD.Tables[0].Rows[0]["k_predch"];
                        t.Rows.Add(row);
                    }
                }



                // The row count is the progress divisor. With zero rows the loop body never runs,
                // so no division happens.
                int maxPocetCyklu = ds.Tables[1].Rows.Count;
                _counterOCPR = 0;

                if (ds != null)
                {
                    foreach (DataRow r in ds.Tables[1].Rows)
                    {
                        _counterOCPR++;
                        int kodPolozky = (int)r["kod"];
                        int kodPredchPolozky = (int)r["k_predch"];
                        int kVetyPolozky = (int)r["k_vety"];
                        // Each item is opened from its tree code and parent code. Its property
                        // DataSet is then edited in place and saved at the end of the iteration.
                        IPolozkaRozpoctu PolRozpoctu = AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.Polozka, kodPolozky, kodPredchPolozky) as PolozkaRozpoctu;
                        DataSet dsVlastnostiPolozky = PolRozpoctu.VratVlastnostiProUdaje();
                        sbPredceneni.Append("\r\n  ");

                        // Progress uses the count after incrementing. For example, item 3 of 8
                        // gives 300 / 8 = 37 by integer division, and the last item gives 100.
                        _percent = (Byte)(((100 * _counterOCPR) / maxPocetCyklu));

                        _state = string.Format("\r\n" + StringResource.LoadStringCLI("strZpracovavaPolSeZnackou") + ":\r\n\n {0}.{1} ({2}/{3})", dsVlastnostiPolozky.Tables[0].Rows[0]["znacka"], dsVlastnostiPolozky.Tables[0].Rows[0]["varianta"], _counterOCPR, maxPocetCyklu);
                        sbPredceneni.AppendFormat("\r\n" + StringResource.LoadStringCLI("strZpracovavaPolSeZnackou") + ": {0}", dsVlastnostiPolozky.Tables[0].Rows[0]["znacka"]);
                        sbPredceneni.Append("\r\n-----------------------------------------------------------------------------------");

                        // The PKV type comes from the item's k_typ_pkv through the variant's
                        // calculation formula. When the item has none, it defaults to CC_FC_TTT.
                        AspeSdilene.Enums.TypCiselniku_C_KV_TYPY pkvDesityzlu;
                        if (dsVlastnostiPolozky.Tables[0].Rows[0]["k_typ_pkv"] != DBNull.Value)
                            pkvDesityzlu = var.KalkVzorec.VratTypCiselniku(dsVlastnostiPolozky.Tables[0].Rows[0]["k_typ_pkv"]);
                        else
                            pkvDesityzlu = TypCiselniku_C_KV_TYPY.CC_FC_TTT;

                        // DBNull in s means "not found in DZ". CisloDZ is reset for every item so
                        // a previous item's DZ number is never reused.
                        object s = DBNull.Value;
                        CisloDZ = -1;

                        // The static SdileneObjekty.IsArchiv flag is switched on only around the
                        // DZ lookup and switched off again after it, whichever branch runs.
                        if (pouzivatArchiv)
                            SdileneObjekty.IsArchiv = true;
                        // With -1, each item is searched in the DZ named in its own dz column.
                        // When that column is DBNull, no search runs and the item is logged as not
                        // found.
                        if (zvolenaDZ == -1)
                        {
                            object odl2 = dsVlastnostiPolozky.Tables[0].Rows[0]["dz"];
                            if (odl2 != DBNull.Value)
                            {

                                // Parameters are item znacka, DZ mark, PKV type, SD znacka, unit,
                                // and two outputs: the found DZ item code and the DZ number.
                                holder = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VyhledejPolozkyDZPodleZadanychArgumentu_DZZnackou");

                                holder[0].Value = dsVlastnostiPolozky.Tables[0].Rows[0]["znacka"];
                                holder[1].Value = (String)odl2;
                                holder[2].Value = (int)pkvDesityzlu;

                                holder[3].Value = DBNull.Value;
                                if (RozliseniNavaznosti)
                                {
                                    holder[3].Value = r["znackaSD"].ToString();
                                }
                                // When units are distinguished and the archive is in use, the unit
                                // is translated by its mark. The znacka of k_mj is read while
                                // IsArchiv is true, the kod with that znacka is read while
                                // IsArchiv is false, and then the flag is set back to true. A
                                // missing or non-int result sends DBNull. Apostrophes are doubled
                                // for the SQL literal, so O'm becomes 'O''m'.
                                if (RozliseniMJ)
                                {
                                    if (pouzivatArchiv && 
                                        dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"] != null &&
                                        dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"] != DBNull.Value && 
                                        dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"] is int)
                                    {
                                        object mjZnacka = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(
                                           "znacka",
                                           "c_mj",
                                           "kod = " + (int)dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"]);

                                        AspeServer.SdileneObjekty.IsArchiv = false;
                                        object MJ = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                            string.Format("select kod from c_mj where znacka = '{0}'", System.Convert.ToString(mjZnacka).Replace("'", "''")));
                                        AspeServer.SdileneObjekty.IsArchiv = true;
                                        if (MJ == null || MJ == DBNull.Value || !(MJ is int))
                                            holder[4].Value = DBNull.Value;
                                        else
                                        {
                                            holder[4].Value = MJ;
                                        }
                                    }
                                    else
                                    {
                                        holder[4].Value = dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"];
                                    }
                                }
                                else
                                {
                                    // -1 tells the procedure not to filter by unit.
                                    holder[4].Value = -1;
                                }
                                // Both outputs go in as DBNull and are InputOutput, so they stay
                                // DBNull when the procedure finds nothing.
                                holder[5].Value = DBNull.Value;
                                holder[5].Direction = System.Data.ParameterDirection.InputOutput;
                                holder[6].Value = DBNull.Value;
                                holder[6].Direction = System.Data.ParameterDirection.InputOutput;

                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_VyhledejPolozkyDZPodleZadanychArgumentu_DZZnackou", holder);
                                // CisloDZ is taken from the second output only when the procedure
                                // filled it. Otherwise it stays -1.
                                s = holder[5].Value;
                                if (holder[6].Value != DBNull.Value)
                                    CisloDZ = (int)holder[6].Value;
                                if (s != DBNull.Value)
                                {
                                    sbPredceneni.AppendFormat("\r\n " + StringResource.LoadStringCLI("strNalezenaDZ") + ": {0} ", odl2.ToString());
                                }
                            }
                        }
                        else
                        {
                            // With an explicit DZ, the lookup uses the DZ code instead of its
                            // mark, has only one output, and the DZ number is simply zvolenaDZ.
                            holder = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VyhledejPolozkyDZPodleZadanychArgumentu");
                            holder[0].Value = dsVlastnostiPolozky.Tables[0].Rows[0]["znacka"];
                            holder[1].Value = zvolenaDZ;
                            holder[2].Value = (int)pkvDesityzlu;

                            holder[3].Value = DBNull.Value;
                            if (RozliseniNavaznosti)
                            {
                                holder[3].Value = r["znackaSD"].ToString();
                            }
                            if (RozliseniMJ)
                            {
                                if (pouzivatArchiv && 
                                    dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"] != null &&
                                    dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"] != DBNull.Value && 
                                    dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"] is int)
                                {
                                    object mjZnacka = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(
                                       "znacka",
                                       "c_mj",
                                       "kod = " + (int)dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"]);
                                    AspeServer.SdileneObjekty.IsArchiv = false;
                                    object MJ = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                        string.Format("select kod from c_mj where znacka = '{0}'", System.Convert.ToString(mjZnacka).Replace("'", "''")));
                                    AspeServer.SdileneObjekty.IsArchiv = true;
                                    if (MJ == null || MJ == DBNull.Value || !(MJ is int))
                                        holder[4].Value = DBNull.Value;
                                    else
                                    {
                                        holder[4].Value = MJ;
                                    }
                                }
                                else
                                {
                                    holder[4].Value = dsVlastnostiPolozky.Tables[0].Rows[0]["k_mj"];
                                }
                            }
                            else
                            {
                                holder[4].Value = -1;
                            }
                            holder[5].Value = DBNull.Value;
                            holder[5].Direction = System.Data.ParameterDirection.InputOutput;

                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_VyhledejPolozkyDZPodleZadanychArgumentu", holder);
                            s = holder[5].Value; CisloDZ = (int)zvolenaDZ;

                        }
                        if (pouzivatArchiv)
                            SdileneObjekty.IsArchiv = false;


                        // A found item has its data pulled from the DZ into dsVlastnostiPolozky,
                        // passed by ref. The returned text is appended to the log.
                        if (s != DBNull.Value)
                        {
                            int kod_polozky_v_dz = (int)holder[5].Value;
                            dotahneno = PolRozpoctu.PrevezmiPrislusneUdajeZDZ(
                                ref dsVlastnostiPolozky,
                                kod_polozky_v_dz,
                                CisloDZ,
                                AspeSdilene.Enums.TYP_UZLU.DodavatelskeZadaniBudouci,
                                kodCU,
                                prebirani_s_kalkulacemi,
                                prebirani_Polozek_SFixCenou,
                                u_pr_bez_dotahnout,
                                DotahnoutFIXzDZ,
                                pouzivatArchiv,
                                DotahnoutVykon,
                                out vykonyAVyrobniProcesy);
                            sbPredceneni.Append(dotahneno);
                        }
                        else
                        {
                            sbPredceneni.Append("\r\n " + StringResource.LoadStringCLI("strPolozkaNenalezenavDZ"));
                        }
                        // These unit columns are dropped from r_polozky before saving, so they are
                        // not passed to UpdateVlastnosti. The save runs whether or not the item
                        // was found.
                        if (dsVlastnostiPolozky.Tables["r_polozky"].Columns.Contains("k_mj"))
                            dsVlastnostiPolozky.Tables["r_polozky"].Columns.Remove("k_mj");
                        if (dsVlastnostiPolozky.Tables["r_polozky"].Columns.Contains("k_mj-c_mj-znacka"))
                            dsVlastnostiPolozky.Tables["r_polozky"].Columns.Remove("k_mj-c_mj-znacka");
                        PolRozpoctu.UpdateVlastnosti(dsVlastnostiPolozky);

                        // The flag is checked only after the current item is saved, so an
                        // interrupt never leaves an item half-processed.
                        if (_interupt)
                            break;
                    }

                }

                // Clearing the flag here lets the next run start normally. The interruption is
                // noted in the log.
                if (_interupt)
                {
                    _interupt = false;
                    sbPredceneni.Append("\r\n");
                    sbPredceneni.Append("\r\n " + StringResource.LoadStringCLI("strOperaceOceneniPrerusena"));
                }

                sbPredceneni.Append("\r\n");
                sbPredceneni.Append("\r\n " + StringResource.LoadStringCLI("strPrepocetPodleKV"));

                // Recalculation and release run even after an interrupt, so items already priced
                // are still recalculated and saved.
                modulAspeServer.modulAspeSpravce.VratModulAspe().KVSR_PrepocetSeSejvem(Start_IPrvek);
                modulAspeServer.modulAspeSpravce.UvolniModulAspe();

                log = sbPredceneni.ToString();
                // _done is set only after the log is complete, so a poller seeing Done can rely on
                // log having been assigned.
                _done = true;
            }
            #endregion

            #region 26.8.2005
            /// <summary>
            /// Předcení podle Excel
            /// </summary>
            /// <param name="Start_IPrvek">Stavba na které se má předceňování provést</param>
            /// <param name="typPolozek">Typ uzlu (potřeby/podskupiny/objekty) které se mají oceňovat</param>
            /// <param name="kodyPolozek">Uzly, které se mají oceňovat (Pokud je null pak se oceňují všechny)</param>
            /// <param name="dsPO">DataSet s daty z excel </param>
            /// <param name="vicePolozek">1 Všechny položky/2 1 položka</param>
            /// <param name="ZohlednitVariantu">True pokud se má zohlednít varianta</param>
            /// <param name="prebirani_Polozek_SFixCenou">Definuje zda se u fixních položek načítá nebo nenačítá fixní cena z dz nebo ne</param>
            /// <param name="log">očekává true v case ocenení byla provedena nějaká akce, false - prázdný string, žádná chyba</param>
            [AspeSdilene.ModifyAttribute("HO", "13.6.2005", AspeSdilene.TypUpravy.Zakladni)]
            public void PrecenUdajeAUER(
                            IPrvek Start_IPrvek
                , AspeSdilene.Enums.TYP_UZLU typPolozek
                , ArrayList kodyPolozek
                , DataSet dsPO
                , Byte vicePolozek
                , bool ZohlednitVariantu
                , AspeShared.Common_enum.Prebirani_Polozek_SFixCenou prebirani_Polozek_SFixCenou
                , DataSet dsZExcel
                , out string log
                )
            {
                log = string.Empty;
                // Walks up the Parent chain to the nearest Varianta, stopping at the root if none
                // is found. The cast assumes the element reached implements IVarianta, and its
                // kurz is used for every item.
                IPrvek klicDatVar = Start_IPrvek;
                while (klicDatVar.Parent != null && klicDatVar.TypPrvku != TYP_UZLU.Varianta)
                {
                    klicDatVar = klicDatVar.Parent;
                }
                IVarianta klicDatovyProstorVar = (IVarianta)klicDatVar;
                _percent = 0;
                _state = StringResource.LoadStringCLI("strInicializaceDat");
                // Resets _done, _percent and _state before processing. This method does not set
                // _done back to true at the end.
                Inicializuj();
                System.Text.StringBuilder sbPredceneni = new System.Text.StringBuilder();
                sbPredceneni.Append("\r\n Ocenění podle Excel");
                sbPredceneni.AppendFormat("\r\n Oceňovaný prvek: {0}", Start_IPrvek.TypPrvku.ToString());
                sbPredceneni.AppendFormat("\r\n " + StringResource.LoadStringCLI("strPrebiraniPolsFixniCenou") + ": {0}", prebirani_Polozek_SFixCenou.ToString());
                sbPredceneni.AppendFormat("\r\n Zohlednít variantu: {0}", ZohlednitVariantu.ToString());

                // The procedure returns the items under the start element, optionally matched by
                // variant. When kodyPolozek is null or empty, holder[2] keeps whatever value
                // VratStoredParams gave it.
                System.Data.SqlClient.SqlParameter[] holder = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyVariantyKlicAUER");
                holder[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
                holder[1].Value = ZohlednitVariantu;

                SQLIntListCreator listaVybranychPoloz = new SQLIntListCreator();
                if (kodyPolozek != null && kodyPolozek.Count > 0)
                {
                    for (int i = 0; i < kodyPolozek.Count; i++)
                    {
                        // Zero codes are skipped. For example, [5, 0, 7] sends only 5 and 7.
                        if (System.Convert.ToInt32(kodyPolozek[i]) != 0)
                        {
                            listaVybranychPoloz.AddValue(System.Convert.ToInt32(kodyPolozek[i]));
                        }
                    }
                    holder[2].Value = listaVybranychPoloz.GetList();
                }
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyVariantyKlicAUER", holder);
                _counterOCPR = 0;

                foreach (DataRow rowPol in ds.Tables[0].Rows)
                {
                    sbPredceneni.Append("\r\n");
                    sbPredceneni.Append("\r\n " + StringResource.LoadStringCLI("strOcenujeSePolozka") + ":  \t" + rowPol["cesta"]);
                    // Progress is computed before the counter moves, so the first item shows 0%.
                    // Skipped fixed-price items do not advance the counter.
                    _percent = (Byte)(((100 * _counterOCPR) / ds.Tables[0].Rows.Count));
                    _state = string.Format("\r\n" + StringResource.LoadStringCLI("strZpracovavaPolSeZnackou") +
                        ":\r\n\n {0}.{1} ({2}/{3})", rowPol["znacka"].ToString().Trim(), rowPol["varianta"].ToString().Trim(),
                        _counterOCPR, ds.Tables[0].Rows.Count);
                    // fix_cena is unboxed to bool, so a DBNull value throws. Fixed-price items are
                    // skipped only when the mode is Neoceňovat.
                    if ((bool)rowPol["fix_cena"] && prebirani_Polozek_SFixCenou == AspeShared.Common_enum.Prebirani_Polozek_SFixCenou.Neoceňovat)
                    {
                        sbPredceneni.Append("\r\n\r\n" + rowPol["znacka"].ToString().Trim() + "." + rowPol["varianta"].ToString().Trim()
                            + " - " + StringResource.LoadStringCLI("strPolFixniNeoceni"));
                    }
                    else
                    {
                        // Excel rows are matched by their trimmed cesta string. When several rows
                        // match, only the first is used.
                        DataRow[] rowsPol = dsZExcel.Tables[0].Select("cesta ='" + rowPol["cesta"].ToString().Trim() + "'");
                        _counterOCPR++;
                        if (rowsPol.Length > 0)
                        {
                            sbPredceneni.Append("\r\n " + StringResource.LoadStringCLI("strOcenujeSePodlePolozky") +
                                ": \t" + rowsPol[0]["znacka"].ToString().Trim() + "." + rowsPol[0]["varianta"].ToString().Trim());
                            IPolozkaRozpoctu IPolRozpoctu = modulAspeServer.modulAspeSpravce.VratPolozkuRozpoctu(
                                System.Convert.ToInt32(rowPol["kod_strom"]),
                                System.Convert.ToInt32(rowPol["k_predch"])
                                );

                            DataSet dsVlastnostiPolozky = IPolRozpoctu.VratVlastnostiProUdaje();
                            // kurz is unboxed directly to decimal, so the property must hold a
                            // decimal value, not another numeric type.
                            decimal variantaKurzVarianty = (decimal)((IRstrom)klicDatovyProstorVar).VratVlastnost("kurz");

                            // The new unit price from Excel is written to joc. Shares are then
                            // recalculated from the item's quantity, that price and the variant
                            // rate, and the properties are saved.
                            dsVlastnostiPolozky.Tables[0].Rows[0]["joc"] = rowsPol[0]["JOC"];
                            IPolRozpoctu.PrepoctiAUlozPodilySubd(
                                        ref dsVlastnostiPolozky,
                                        System.Convert.ToDecimal(dsVlastnostiPolozky.Tables[0].Rows[0]["mnozstvi"]),
                                        System.Convert.ToDecimal(rowsPol[0]["JOC"]),
                                        variantaKurzVarianty
                                        );
                            ((IPrvek)IPolRozpoctu).UlozVlastnosti(dsVlastnostiPolozky);
                            sbPredceneni.Append("\r\n Oceňuje se, nová cena: \tOC:" + rowsPol[0]["JOC"].ToString());
                        }
                        else
                        {
                            sbPredceneni.Append("\r\n " + StringResource.LoadStringCLI("strNenalezenaPolStejneZnacky"));
                        }
                    }
                }
                // Unlike the DZ path, no recalculation or module release follows, and the
                // interrupt flag is never checked during this loop.
                log = sbPredceneni.ToString();
            }
            #endregion
        }
        #endregion

    }
}
