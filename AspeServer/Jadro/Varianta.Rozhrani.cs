using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeShared;
using AspeShared.Importy;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Členy rozhraní, které žádný jiný díl třídy nenese. Ty, jejichž tabulky ukazují volající a sousední
    /// členy, tu mají tělo (faktury VELNEVIO varianty VelnevioInvoicesData pro ucVelnevioInvoices). Pět členů žádný
    /// soubor stromu nevolá (ani díly klienta mimo build), proto hlásí NotSupportedException se jménem členu: storno
    /// a zdroje faktur VELNEVIO (CancellationInvoiceResourcesData, zdrojeFAaROKForVelnevioInvoices), chybné MJ pro SAP
    /// (SAPCybneMjLim, SAPCybneMjPr; průvodce exportem SAP kontroluje MJ přes KontrolaMJSap) a data činností TM
    /// (vratDataCinnosti). Totéž hlásí export LORRATIX (VratDataExportExcelLORRATIX), který volá frmExpExcelLORRATIX
    /// z modulRozpocetControl. Jejich tabulky a procedury strom neukazuje.
    /// Data formuláře VELNEVIO (dataVELNEVIO) skládá tento díl z tabulek, které čtou a píší sousední členy VELNEVIO.
    /// Převody potřeb na kódy SAP (SapNastavPrevod…) drží tabulky v_prevod_hmoty_sap a v_prevod_subdodavky_sap
    /// (znacka, znacka_sap, k_typ_pkv, mj): strom jejich jméno nikde neuvádí, dává ho tento díl podle v_hmoty_sap a v_subdodavky_sap.
    /// Finanční plán TM (NactiFP, UlozFP) čte a píše tabulku tm_fp_rozpis, kterou strom jmenuje (mazání činnosti, nová verze TM);
    /// její sloupce kromě k_tm_cinnost (typ_zobrazeni, rok, mesic, cena, cena_real) jsou nejprostší jména podle volajícího (FPRozpisTM_dto).
    /// </summary>
    public partial class Varianta
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("Varianta." + clen);
        }

        /// <summary>Zapíše skutečný termín (od, do) do doplňujících údajů VELNEVIO (r_zakazky_dopln_udaje); null nebo DBNull termín smaže.</summary>
        public void AktualizujVELNEVIOSkTermin(int kod, object o_termin_sk_real_od, object o_termin_sk_real_do)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "update r_zakazky_dopln_udaje set termin_sk_real_od = @od, termin_sk_real_do = @do where kod = @kod",
                new SqlParameter[] { new SqlParameter("@od", o_termin_sk_real_od ?? DBNull.Value), new SqlParameter("@do", o_termin_sk_real_do ?? DBNull.Value), new SqlParameter("@kod", kod) });
        }
        public void CancellationInvoiceResourcesData(DateTime dat_platby, int kFaktury, int kStornoFaktury) { throw NeniNaServeru("CancellationInvoiceResourcesData"); }
        /// <summary>Založí věty faktur VELNEVIO; tabulku dává jméno předané tabulky (jako u zapisDataVELNEVIO…).</summary>
        public void CreateInvoicesData(DataTable dataSet)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dataSet, true);
        }
        /// <summary>Smaže věty faktur VELNEVIO podle kódu a razítka; tabulku dává jméno předané tabulky.</summary>
        public void DeleteInvoicesData(DataTable dataSet)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(DatasetTabulky(dataSet));
        }
        /// <summary>Dataset s kopií tabulky (pod jejím jménem) pro zápis přes AspeTabulky.</summary>
        private static DataSet DatasetTabulky(DataTable tabulka)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(tabulka.Copy());
            return ds;
        }
        /// <summary>Má faktura rozpis podle zdrojů (f_faktury_fin_zdroje).</summary>
        public bool DoesInvoiceVELNEVIOResources(int kod)
        {
            return ExistujeRozpisNaFaktureVELNEVIO(kod);
        }
        /// <summary>Má vydaná faktura (výzisk) rozpis podle zdrojů (f_faktury_inv_vydane_zdroje).</summary>
        public bool DoesIssuedInvoiceVELNEVIOResources(int kod)
        {
            return MaVyziskRozpisPodleZdrojuVELNEVIO(kod);
        }
        /// <summary>Kód faktury varianty podle značky a pořadového čísla (f_faktury), -1 když taková není.</summary>
        public int GetKfaktury(string znacka, int por_cislo)
        {
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select top 1 kod from f_faktury where k_varianta = @k_varianta and rtrim(znacka) = @znacka and por_cislo = @por_cislo",
                new SqlParameter[] { new SqlParameter("@k_varianta", KodVety), new SqlParameter("@znacka", (znacka ?? string.Empty).TrimEnd()), new SqlParameter("@por_cislo", por_cislo) });
            return o is int ? (int)o : -1;
        }
        /// <summary>Je v SQL Serveru zapnuto CLR (sys.configurations 'clr enabled').</summary>
        public bool IsClrEnabled()
        {
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select cast(value_in_use as int) from sys.configurations where name = 'clr enabled'", new SqlParameter[0]);
            return o != null && o != DBNull.Value && Convert.ToInt32(o) == 1;
        }
        /// <summary>Položky rozpočtu (r_polozky) pod etapami nákladového objektu SAP (v_etapy_no, uzly typu 12).</summary>
        private const string SapPolozkyNO =
            "select n.k_vety from r_strom s cross apply dbo.uf_Nasledniky(s.kod, 15) n " +
            "where s.k_typ_uzlu = 12 and s.k_vety in (select k_etapa from v_etapy_no where k_no = @k_no)";
        /// <summary>
        /// Kontrola MJ před exportem do SAP: položky a potřeby kalkulací pod nákladovým objektem bez MJ
        /// nebo s MJ bez jazykové (anglické) značky, kterou SAP přebírá. Každou vypíše do logu;
        /// vrací 0, když je vše v pořádku, 1 u chybné MJ (průvodce pak nepustí dál a nabídne opravu).
        /// </summary>
        public int KontrolaMJSap(int kodNo, ref StringBuilder log)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select 'PR' as druh, rtrim(p.znacka) as znacka, m.znacka as mj from r_polozky p left join c_mj m on m.kod = p.k_mj " +
                "where p.kod in (" + SapPolozkyNO + ") and (p.k_mj is null or isnull(rtrim(m.znacka_jazyk), '') = '') " +
                "union all select 'KV', rtrim(k.znacka), m.znacka from r_polozky_kalk k left join c_mj m on m.kod = k.k_mj " +
                "where k.k_polozka in (" + SapPolozkyNO + ") and (k.k_mj is null or isnull(rtrim(m.znacka_jazyk), '') = '') order by 1, 2",
                new SqlParameter[] { new SqlParameter("@k_no", kodNo) });
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                log.AppendLine(string.Format("{0} {1}: {2}", dr["druh"], dr["znacka"],
                    dr["mj"] == DBNull.Value ? "chybí MJ" : "MJ " + dr["mj"].ToString().Trim() + " nemá značku pro SAP"));
            }
            return ds.Tables[0].Rows.Count == 0 ? 0 : 1;
        }
        /// <summary>
        /// Finanční plán technologického modelu varianty k_var: řádky jsou činnosti (tm_cinnosti; ty bez předchůdce pod
        /// variantou, ostatní pod svou nadřízenou činností k_predch), rozpis je měsíční plán a skutečnost činností
        /// z tm_fp_rozpis (k_tm_cinnost, typ_zobrazeni, rok, mesic, cena, cena_real) pro každý typ zobrazení;
        /// zaokrouhlení je typ_tm_zaokrouhleni varianty (jako vrací usp_tm_settings).
        /// </summary>
        public FinPlanTMData NactiFP(int k_var)
        {
            SqlParameter[] par = new SqlParameter[] { new SqlParameter("@k_varianta", k_var) };
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select kod, k_predch, znacka, nazev, zahajeni, dokonceni from tm_cinnosti where k_varianta = @k_varianta order by kod; " +
                "select r.kod, r.k_tm_cinnost, r.typ_zobrazeni, r.rok, r.mesic, r.cena, r.cena_real from tm_fp_rozpis r " +
                "inner join tm_cinnosti c on c.kod = r.k_tm_cinnost where c.k_varianta = @k_varianta order by r.k_tm_cinnost, r.rok, r.mesic; " +
                "select typ_tm_zaokrouhleni from r_zakazky_var where kod = @k_varianta", par);
            return SestavFinPlanTM(ds);
        }

        /// <summary>Skládá FinPlanTMData z tabulek, které čte NactiFP (činnosti, rozpis, zaokrouhlení).</summary>
        public static FinPlanTMData SestavFinPlanTM(DataSet ds)
        {
            FinPlanTMData vysledek = new FinPlanTMData { Radky = new List<GridTreeRow_dto>(), Rozpis = new List<FPRozpisTM_dto>() };
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                int kod = Convert.ToInt32(dr["kod"]);
                int? predch = dr["k_predch"] == DBNull.Value ? (int?)null : Convert.ToInt32(dr["k_predch"]);
                vysledek.Radky.Add(new GridTreeRow_dto
                {
                    Kod = kod,
                    Parent = predch,
                    KodRStrom = kod,
                    K_Rstrom = predch ?? kod,
                    Znacka = (dr["znacka"] as string)?.TrimEnd(),
                    Nazev = (dr["nazev"] as string)?.TrimEnd(),
                    Zahajeni = dr["zahajeni"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["zahajeni"]),
                    Dokonceni = dr["dokonceni"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["dokonceni"])
                });
            }
            foreach (DataRow dr in ds.Tables[1].Rows)
            {
                vysledek.Rozpis.Add(new FPRozpisTM_dto
                {
                    Kod = Convert.ToInt32(dr["kod"]),
                    K_cinnost = Convert.ToInt32(dr["k_tm_cinnost"]),
                    TypZobrazeniFP = dr["typ_zobrazeni"] == DBNull.Value ? 0 : Convert.ToInt32(dr["typ_zobrazeni"]),
                    Rok = Convert.ToInt32(dr["rok"]),
                    Mesic = Convert.ToInt32(dr["mesic"]),
                    Cena = dr["cena"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(dr["cena"]),
                    CenaReal = dr["cena_real"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(dr["cena_real"])
                });
            }
            if (ds.Tables.Count > 2 && ds.Tables[2].Rows.Count > 0 && ds.Tables[2].Rows[0][0] != DBNull.Value)
                vysledek.FaktorZaokrouhleni = Convert.ToDecimal(ds.Tables[2].Rows[0][0]);
            return vysledek;
        }
        /// <summary>Nastaví typ dodatku (r_dodatky.typ_dodatku) daným dodatkům.</summary>
        public void NastavTypyDodatku(int[] kody, TYP_DODATKU typ)
        {
            foreach (int kod in kody)
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("update r_dodatky set typ_dodatku = @typ where kod = @kod",
                    new SqlParameter[] { new SqlParameter("@typ", (byte)typ), new SqlParameter("@kod", kod) });
        }
        /// <summary>
        /// Párování kategorie 1 pod vybraným uzlem: položkám dodatků (r_polozky_dod) u položek pod uzlem,
        /// které ještě nemají množství skupiny 1, se do ní spáruje jejich množství bez části skupiny 5.
        /// </summary>
        public void ParovaniKategorieJedna(int k_r_strom)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "update r_polozky_dod set mnozstvi_skup_1 = mnozstvi - isnull(mnozstvi_skup_5, 0) " +
                "where k_polozka in (select k_vety from dbo.uf_Nasledniky(@k_r_strom, 15)) and mnozstvi_skup_1 is null and mnozstvi is not null",
                new SqlParameter[] { new SqlParameter("@k_r_strom", k_r_strom) });
        }
        /// <summary>
        /// Párování kategorie 5 v celé variantě: zbytek množství položek dodatků po skupině 1 jde do skupiny 5
        /// (kde ještě není); vrací položky rozpočtu, jejichž množství ve skupinách 1 a 5 nesedí s množstvím
        /// dodatků (znacka, varianta, joc, znacka_mj, suma = nedopárované množství).
        /// </summary>
        public DataSet ParovaniKategoriePet()
        {
            SqlParameter[] p = new SqlParameter[] { new SqlParameter("@k_r_strom", KodRStrom) };
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "update r_polozky_dod set mnozstvi_skup_5 = mnozstvi - isnull(mnozstvi_skup_1, 0) " +
                "where k_polozka in (select k_vety from dbo.uf_Nasledniky(@k_r_strom, 15)) and mnozstvi_skup_5 is null and mnozstvi is not null", p);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select p.znacka, p.varianta, p.joc, m.znacka as znacka_mj, " +
                "sum(isnull(d.mnozstvi, 0) - isnull(d.mnozstvi_skup_1, 0) - isnull(d.mnozstvi_skup_5, 0)) as suma " +
                "from r_polozky_dod d inner join r_polozky p on p.kod = d.k_polozka left join c_mj m on m.kod = p.k_mj " +
                "where d.k_polozka in (select k_vety from dbo.uf_Nasledniky(@k_r_strom, 15)) " +
                "group by p.znacka, p.varianta, p.joc, m.znacka " +
                "having sum(isnull(d.mnozstvi, 0) - isnull(d.mnozstvi_skup_1, 0) - isnull(d.mnozstvi_skup_5, 0)) <> 0",
                new SqlParameter[] { new SqlParameter("@k_r_strom", KodRStrom) });
        }
        /// <summary>
        /// Zatřídění (akce 1): položky dodatků u položek pod vybranými objekty (kodObjekt = r_etapy_var, uzel typu 12)
        /// dostanou výchozí kategorii dodatku akce 1 (c_kateg_dod.vychozi_akce1) s celým množstvím, pokud ji ještě nemají.
        /// Skupiny přiřazení (prirazeni) jdou v pořadí, jak je strom objektů poslal.
        /// </summary>
        public void ParovaniKategorieZatrideniObjekty(DataTable dtObjekty, int prirazeni)
        {
            for (int skupina = 0; skupina <= prirazeni; skupina++)
            {
                foreach (DataRow dr in dtObjekty.Select("prirazeni = " + skupina))
                {
                    ZatridDoVychoziKategorie("vychozi_akce1",
                        "select k_vety from dbo.uf_Nasledniky((select top 1 kod from r_strom where k_typ_uzlu = 12 and k_vety = @k_objekt), 15)",
                        new SqlParameter("@k_objekt", Convert.ToInt32(dr["kodObjekt"])));
                }
            }
        }
        /// <summary>Zatřídění (akce 2): všechny položky dodatků varianty do výchozí kategorie akce 2 (c_kateg_dod.vychozi_akce2).</summary>
        public void ParovaniKategorieZatrideniVarianta()
        {
            ZatridDoVychoziKategorie("vychozi_akce2", "select k_vety from dbo.uf_Nasledniky(@k_r_strom, 15)", new SqlParameter("@k_r_strom", KodRStrom));
        }
        /// <summary>Zapíše položkám dodatků vybraných položek (dotaz na kódy r_polozky) výchozí kategorii dodatku, kterou ještě nemají.</summary>
        private void ZatridDoVychoziKategorie(string sloupecVychozi, string polozky, SqlParameter parametr)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "insert into r_polozky_dod_kateg_dod (k_polozka_dod, k_kateg_dod, mnozstvi) " +
                "select d.kod, k.kod, d.mnozstvi from r_polozky_dod d cross join (select top 1 kod from c_kateg_dod where " + sloupecVychozi + " = 1) k " +
                "where d.k_polozka in (" + polozky + ") " +
                "and not exists (select 1 from r_polozky_dod_kateg_dod x where x.k_polozka_dod = d.kod and x.k_kateg_dod = k.kod)",
                new SqlParameter[] { parametr });
        }
        public DataSet SAPCybneMjLim(int kodNo) { throw NeniNaServeru("SAPCybneMjLim"); }
        public DataSet SAPCybneMjPr(int kodNo) { throw NeniNaServeru("SAPCybneMjPr"); }
        /// <summary>Změní MJ položek rozpočtu (r_polozky) se značkou, typem PKV a MJ pod danými objekty (kódy r_strom); MJ 0 a méně = bez MJ.</summary>
        public bool SAPUlozMjNaObjektu(ArrayList RkodyObjektu, int k_typ_pkv, int k_mj, string znacka, int k_mj_nova)
        {
            SAPZmenMj("update r_polozky set k_mj = @k_mj_nova where kod in (select k_vety from uf_Nasledniky(@k_rstrom, 15))",
                RkodyObjektu, k_typ_pkv, k_mj, znacka, k_mj_nova);
            return true;
        }
        /// <summary>Nastaví MJ položce rozpočtu.</summary>
        public bool SAPUlozMjNaPolozce(int k_pr, int k_mj)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("update r_polozky set k_mj = @k_mj where kod = @kod",
                new SqlParameter[] { new SqlParameter("@k_mj", k_mj > 0 ? (object)k_mj : DBNull.Value), new SqlParameter("@kod", k_pr) });
            return true;
        }
        /// <summary>Změní MJ potřeb kalkulací (r_polozky_kalk) se značkou, typem PKV a MJ v položkách pod danými objekty.</summary>
        public bool SAPUlozMjNaPolozkyKalk(ArrayList RkodyObjektu, int k_typ_pkv, int k_mj, string znacka, int k_mj_nova)
        {
            SAPZmenMj("update r_polozky_kalk set k_mj = @k_mj_nova where k_polozka in (select k_vety from uf_Nasledniky(@k_rstrom, 15))",
                RkodyObjektu, k_typ_pkv, k_mj, znacka, k_mj_nova);
            return true;
        }
        /// <summary>Společná podmínka změn MJ pro SAP: značka, typ PKV a dosavadní MJ (0 a méně = bez MJ), pro každý objekt zvlášť.</summary>
        private void SAPZmenMj(string prikaz, ArrayList RkodyObjektu, int k_typ_pkv, int k_mj, string znacka, int k_mj_nova)
        {
            prikaz += " and rtrim(znacka) = @znacka and k_typ_pkv = @k_typ_pkv and " + (k_mj > 0 ? "k_mj = @k_mj" : "k_mj is null");
            foreach (object kodObjektu in RkodyObjektu)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(prikaz, new SqlParameter[] {
                    new SqlParameter("@k_mj_nova", k_mj_nova > 0 ? (object)k_mj_nova : DBNull.Value), new SqlParameter("@k_rstrom", Convert.ToInt32(kodObjektu)),
                    new SqlParameter("@znacka", (znacka ?? string.Empty).TrimEnd()), new SqlParameter("@k_typ_pkv", k_typ_pkv), new SqlParameter("@k_mj", k_mj) });
            }
        }
        /// <summary>
        /// Potřeby kalkulací položek pod danými objekty (kódy r_strom), jednou za značku, typ PKV a MJ
        /// (se značkami typu PKV a MJ) - podle nich se mění MJ v SAPUlozMjNaPolozkyKalk.
        /// </summary>
        public DataSet SAPVratSeznamPolozkyKalk(ArrayList RkodyObjektu)
        {
            DataSet vysledek = null;
            foreach (object kodObjektu in RkodyObjektu)
            {
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "select distinct rtrim(k.znacka) as znacka, k.k_typ_pkv, t.znacka as znacka_pkv, k.k_mj, m.znacka as mj from r_polozky_kalk k " +
                    "left join c_kv_typy t on t.kod = k.k_typ_pkv left join c_mj m on m.kod = k.k_mj " +
                    "where k.k_polozka in (select k_vety from uf_Nasledniky(@k_rstrom, 15)) and k.k_typ_pkv is not null",
                    new SqlParameter[] { new SqlParameter("@k_rstrom", Convert.ToInt32(kodObjektu)) });
                if (vysledek == null)
                    vysledek = ds;
                else
                    vysledek.Tables[0].Merge(ds.Tables[0]);
            }
            if (vysledek == null)
                return null;
            // stejná potřeba z více objektů jen jednou
            DataTable dt = vysledek.Tables[0].DefaultView.ToTable(true, "znacka", "k_typ_pkv", "znacka_pkv", "k_mj", "mj");
            dt.TableName = "r_polozky_kalk";
            DataSet ret = new DataSet();
            ret.Tables.Add(dt);
            return ret;
        }
        /// <summary>
        /// Export limitky nákladového objektu do SAP: materiál (SAPVratPrevodHmot) a práce (SAPVratPrevodLimitek).
        /// Vrací 0 nebo součet chyb: 1 = limitku nelze sestavit (plánování), 2 = potřeba bez převodu na SAP,
        /// 4 = MJ nesouhlasí s MJ v SAP; podrobnosti jdou do logů.
        /// </summary>
        public int SapExport(StreamWriter sw, int kodNo,string znackaNO, ref string logPlannig, ref string logLim, ref string logMJ, bool bZbyvajiciMN)
        {
            DataSet dsHmoty = SAPVratPrevodHmot(kodNo);
            DataSet dsPrace = SAPVratPrevodLimitek(kodNo);
            logPlannig = logLim = logMJ = "";
            if (dsHmoty == null || dsPrace == null)
            {
                logPlannig = "Limitku nákladového objektu " + znackaNO + " nelze sestavit." + Environment.NewLine;
                return 1;
            }
            return SapZapisLimitku(sw, znackaNO, dsHmoty.Tables[0], ref logLim, ref logMJ, bZbyvajiciMN)
                 | SapZapisLimitku(sw, znackaNO, dsPrace.Tables[0], ref logLim, ref logMJ, bZbyvajiciMN);
        }
        /// <summary>
        /// Zapíše věty limitky (typ_sap, znacka_sap, množství, mj_sap; oddělené tabulátorem) za nákladový objekt.
        /// Potřebu bez značky SAP (2) nebo s jinou MJ než v SAP (4) nezapíše a uvede v logu; se zbývajícím
        /// množstvím (bZbyvajiciMN) bere mnozstvi_zbyva, je-li ve větě, a nulové vynechá.
        /// </summary>
        public static int SapZapisLimitku(TextWriter sw, string znackaNO, DataTable limitka, ref string logLim, ref string logMJ, bool bZbyvajiciMN)
        {
            int chyba = 0;
            string sloupecMnozstvi = bZbyvajiciMN && limitka.Columns.Contains("mnozstvi_zbyva") ? "mnozstvi_zbyva" : "mnozstvi";
            foreach (DataRow dr in limitka.Rows)
            {
                string znacka = dr["znacka_potreby"].ToString().Trim();
                string znackaSap = dr["znacka_sap"].ToString().Trim();
                string mjSap = dr["mj_sap"].ToString().Trim();
                if (znackaSap.Length == 0)
                {
                    logLim += znacka + ": chybí převod na SAP" + Environment.NewLine;
                    chyba |= 2;
                    continue;
                }
                if (!string.Equals(dr["mj_angl"].ToString().Trim(), mjSap, StringComparison.OrdinalIgnoreCase))
                {
                    logMJ += znacka + ": MJ " + dr["mj_angl"].ToString().Trim() + " x SAP " + mjSap + Environment.NewLine;
                    chyba |= 4;
                    continue;
                }
                decimal mnozstvi = dr[sloupecMnozstvi] == DBNull.Value ? 0m : Convert.ToDecimal(dr[sloupecMnozstvi]);
                if (bZbyvajiciMN && mnozstvi == 0m)
                    continue;
                sw.WriteLine(string.Join("\t", new string[] { znackaNO, dr["typ_sap"].ToString().Trim(), znackaSap,
                    mnozstvi.ToString(System.Globalization.CultureInfo.InvariantCulture), mjSap }));
            }
            return chyba;
        }
        /// <summary>Převod potřeby (materiál) na kód SAP; "null" v typu PKV nebo MJ = bez nich. Vrací počet zapsaných převodů.</summary>
        public int SapNastavPrevodHmot(string znackaAspe, string znackaSap, string k_typ_pkv, string k_mj)
        {
            return SapNastavPrevod("v_prevod_hmoty_sap", znackaAspe, znackaSap, k_typ_pkv, k_mj);
        }
        /// <summary>Převod potřeby (subdodávka) na kód SAP; "null" v typu PKV nebo MJ = bez nich. Vrací počet zapsaných převodů.</summary>
        public int SapNastavPrevodSubdodavek(string znackaAspe, string znackaSap, string k_typ_pkv, string k_mj)
        {
            return SapNastavPrevod("v_prevod_subdodavky_sap", znackaAspe, znackaSap, k_typ_pkv, k_mj);
        }
        /// <summary>Nahradí převod značky ASPE (s typem PKV a MJ) na značku SAP v dané tabulce převodů.</summary>
        private int SapNastavPrevod(string tabulka, string znackaAspe, string znackaSap, string k_typ_pkv, string k_mj)
        {
            Func<string, object> hodnota = t => t == null || t.Trim() == "null" ? (object)DBNull.Value : t.Trim();
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "delete from " + tabulka + " where znacka = @znacka and isnull(k_typ_pkv, '') = isnull(@k_typ_pkv, '') and isnull(mj, '') = isnull(@mj, ''); " +
                "insert into " + tabulka + " (znacka, znacka_sap, k_typ_pkv, mj) values (@znacka, @znacka_sap, @k_typ_pkv, @mj); select @@rowcount",
                new SqlParameter[] { new SqlParameter("@znacka", (znackaAspe ?? string.Empty).Trim()), new SqlParameter("@znacka_sap", (znackaSap ?? string.Empty).Trim()),
                    new SqlParameter("@k_typ_pkv", hodnota(k_typ_pkv)), new SqlParameter("@mj", hodnota(k_mj)) });
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }
        /// <summary>Smaže prvky daného typu podle kódů vět (volá se jednou za celý výběr).</summary>
        public void SmazPrvkyVSeznamu(ArrayList al_vybrano, TYP_UZLU tu)
        {
            foreach (object kod in al_vybrano)
                AspeVratInterface.VratIPrvek(tu, Convert.ToInt32(kod)).SmazPrvek();
        }
        /// <summary>
        /// Smlouvy varianty, k nimž lze fakturu přiřadit (tabulka 0: r_zakazky_smluvni_vztahy bez dodatků a výzisků,
        /// s dodavatelem), a pro danou fakturu její vazba na smlouvu (tabulka 1: r_zakazky_smluvni_vztahy_fa se
        /// značkou smlouvy). Bez vazby má tabulka 1 jen kod a razitko s jednou prázdnou větou (nová vazba se založí);
        /// bez faktury se vrací jen tabulka 0.
        /// </summary>
        public DataSet SmlouvaFakturaVELNEVIO(int? k_faktura)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select sv.*, p.nazev as dodavatel from r_zakazky_smluvni_vztahy sv left join c_partneri p on p.kod = sv.k_dodavatel " +
                "where sv.k_varianta = @k_varianta and sv.k_predch is null and (sv.typ_smlouvy <> 5 or sv.typ_smlouvy is null) order by sv.smlouva",
                new SqlParameter[] { new SqlParameter("@k_varianta", KodVety) });
            ds.Tables[0].TableName = "r_zakazky_smluvni_vztahy";
            if (k_faktura == null)
                return ds;

            DataTable dtVazba = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select fa.kod, fa.k_smlouva, fa.k_varianta, fa.k_faktura, fa.razitko, sv.smlouva from r_zakazky_smluvni_vztahy_fa fa " +
                "inner join r_zakazky_smluvni_vztahy sv on sv.kod = fa.k_smlouva where fa.k_faktura = @k_faktura",
                new SqlParameter[] { new SqlParameter("@k_faktura", k_faktura.Value) }).Tables[0].Copy();
            if (dtVazba.Rows.Count == 0)
            {
                dtVazba = new DataTable();
                dtVazba.Columns.Add("kod", typeof(int));
                dtVazba.Columns.Add("razitko", typeof(byte[]));
                dtVazba.Rows.Add(DBNull.Value, DBNull.Value);
            }
            dtVazba.TableName = "r_zakazky_smluvni_vztahy_fa";
            ds.Tables.Add(dtVazba);
            return ds;
        }
        /// <summary>
        /// Uloží měsíce finančního plánu TM pro typ zobrazení typ_zobrazeni: klient posílá měsíce činností bez kódu, řádek
        /// tm_fp_rozpis se hledá podle činnosti, typu zobrazení, roku a měsíce; existující se přepíše, chybějící se založí.
        /// Smazané měsíce (rozpis_smaz) se mažou stejně. Vše v jedné transakci.
        /// </summary>
        public void UlozFP(List<FPRozpisTM_dto> rozpis, List<FPRozpisTM_dto> rozpis_smaz, int typ_zobrazeni)
        {
            var tabulky = modulAspeServer.modulAspeSpravce.AspeTabulky;
            tabulky.ZacniTransakci();
            try
            {
                foreach (FPRozpisTM_dto r in rozpis_smaz ?? new List<FPRozpisTM_dto>())
                    tabulky.ProvedPrikazVracejiciHodnotu("delete from tm_fp_rozpis where k_tm_cinnost = @k_tm_cinnost and typ_zobrazeni = @typ_zobrazeni and rok = @rok and mesic = @mesic",
                        ParametryMesiceFP(r, typ_zobrazeni));
                foreach (FPRozpisTM_dto r in rozpis ?? new List<FPRozpisTM_dto>())
                    tabulky.ProvedPrikazVracejiciHodnotu(
                        "if exists (select 1 from tm_fp_rozpis where k_tm_cinnost = @k_tm_cinnost and typ_zobrazeni = @typ_zobrazeni and rok = @rok and mesic = @mesic) " +
                        "update tm_fp_rozpis set cena = @cena, cena_real = @cena_real where k_tm_cinnost = @k_tm_cinnost and typ_zobrazeni = @typ_zobrazeni and rok = @rok and mesic = @mesic " +
                        "else insert into tm_fp_rozpis (k_tm_cinnost, typ_zobrazeni, rok, mesic, cena, cena_real) values (@k_tm_cinnost, @typ_zobrazeni, @rok, @mesic, @cena, @cena_real)",
                        ParametryMesiceFP(r, typ_zobrazeni,
                            new SqlParameter("@cena", (object)r.Cena ?? DBNull.Value),
                            new SqlParameter("@cena_real", (object)r.CenaReal ?? DBNull.Value)));
                tabulky.PotvrdTransakci();
            }
            catch
            {
                tabulky.ZrusTransakci();
                throw;
            }
        }

        private static SqlParameter[] ParametryMesiceFP(FPRozpisTM_dto r, int typ_zobrazeni, params SqlParameter[] dalsi)
        {
            List<SqlParameter> par = new List<SqlParameter> {
                new SqlParameter("@k_tm_cinnost", r.K_cinnost),
                new SqlParameter("@typ_zobrazeni", typ_zobrazeni),
                new SqlParameter("@rok", r.Rok),
                new SqlParameter("@mesic", r.Mesic) };
            par.AddRange(dalsi);
            return par.ToArray();
        }
        /// <summary>Aktualizuje věty faktur VELNEVIO (kontrola razítka); tabulku dává jméno předané tabulky.</summary>
        public void UpdateInvoicesData(DataTable dataSet)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(DatasetTabulky(dataSet), true);
        }
        /// <summary>
        /// Cena smlouvy s dodatky (cena_smlouva) a kolik z ní zbývá (zbyva) po rozpisech zdrojů VELNEVIO
        /// (f_faktury_fin_zdroje.cena_DPH) faktur přiřazených ke smlouvě (r_zakazky_smluvni_vztahy_fa).
        /// </summary>
        public DataSet VELNEVIORozpisCastky(int kodSmlouvy)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select s.cena_smlouva, s.cena_smlouva - isnull(f.rozepsano, 0) as zbyva from " +
                "(select isnull(sum(cena_dph), 0) as cena_smlouva from r_zakazky_smluvni_vztahy where kod = @kod or k_predch = @kod) s cross join " +
                "(select sum(ffz.cena_DPH) as rozepsano from r_zakazky_smluvni_vztahy_fa fa inner join f_faktury_fin_zdroje ffz on ffz.k_faktura = fa.k_faktura " +
                "inner join c_cinnost_fzdroje ccf on ccf.kod = ffz.k_zdroj where fa.k_smlouva = @kod and ccf.velnevio = 1) f",
                new SqlParameter[] { new SqlParameter("@kod", kodSmlouvy) });
        }
        /// <summary>Typ výběrového řízení (r_zakazky_dopln_udaje.typ_vr), u něhož se neoslovují dodavatelé a nejsou termíny ukončení VR.</summary>
        private const int TYP_VR_IN_HOUSE = 6;
        /// <summary>Je v platné verzi doplňujících údajů VELNEVIO varianty zadávání in-house (typ_vr 6).</summary>
        public bool VELNEVIOTypVRIsInHouse()
        {
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select top 1 typ_vr from r_zakazky_dopln_udaje where k_varianta = @k_varianta order by verze_datum desc",
                new SqlParameter[] { new SqlParameter("@k_varianta", KodVety) });
            return o != null && o != DBNull.Value && Convert.ToInt32(o) == TYP_VR_IN_HOUSE;
        }
        /// <summary>
        /// Faktury varianty (f_faktury) pro záložku faktur VELNEVIO (ucVelnevioInvoices); tabulka nese jméno
        /// f_faktury, takže ji UpdateInvoicesData / CreateInvoicesData / DeleteInvoicesData zapíší zpět.
        /// </summary>
        public DataSet VelnevioInvoicesData()
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select * from f_faktury where k_varianta = @k_varianta order by dat_platby, kod",
                new SqlParameter[] { new SqlParameter("@k_varianta", KodVety) });
            if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = "f_faktury";
            return ds;
        }
        public DataSet VratDataExportExcelLORRATIX(DataTable dt) { throw NeniNaServeru("VratDataExportExcelLORRATIX"); }
        /// <summary>Grid položek dodatku na zjišťovacím protokolu; konfigurace podle g_param.velnevio (klient volí stejně).</summary>
        public Ixgrid VratIXGridDodatekPolozkyZP(int kodZP)
        {
            object hodnotaVELNEVIO = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("velnevio", "g_param");
            bool velnevio = hodnotaVELNEVIO is bool ? Convert.ToBoolean(hodnotaVELNEVIO) : false;
            DodatekPolozkyZP result = new DodatekPolozkyZP(velnevio ? "Dodatek-SeznamZPSFDI" : "Dodatek-SeznamZP");
            result.KodZP = kodZP;
            return result;
        }
        /// <summary>Grid uhrazených faktur VELNEVIO varianty (konfigurace, kterou mu dává klient).</summary>
        public Ixgrid VratIXGridUhrazeneFaktury()
        {
            UhrazeneFakturyVELNEVIOXgrid result = new UhrazeneFakturyVELNEVIOXgrid("VELNEVIOUhrazeneFakturyXGrid10");
            result.KodVarianty = KodVety;
            return result;
        }
        /// <summary>Skutečný termín (kod, termin_sk_real_od, termin_sk_real_do) z platné verze doplňujících údajů VELNEVIO varianty.</summary>
        public DataSet VratVELNEVIOSkTermin()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select top 1 kod, termin_sk_real_od, termin_sk_real_do from r_zakazky_dopln_udaje where k_varianta = @k_varianta order by verze_datum desc",
                new SqlParameter[] { new SqlParameter("@k_varianta", KodVety) });
        }
        /// <summary>Věty daného typu pod uzlem stromu (kód věty, kód a předchůdce uzlu).</summary>
        public DataSet VyberVratDSDleTypu(int kodRStromu, TYP_UZLU typ)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select k_vety as kod, kod as k_r_strom, k_predch from uf_nasledniky(@kod_r_strom, @typ) order by k_vety",
                new SqlParameter[] { new SqlParameter("@kod_r_strom", kodRStromu), new SqlParameter("@typ", (int)typ) });
        }
        /// <summary>Kódy vět daného typu pod uzlem stromu (uf_nasledniky), jako VratKodyVsechEtapVarianty.</summary>
        public ArrayList VyberVratKodyDleTypu(int kodRStromu, TYP_UZLU typ)
        {
            ArrayList kody = new ArrayList();
            foreach (DataRow dr in VyberVratDSDleTypu(kodRStromu, typ).Tables[0].Rows)
                kody.Add((int)dr["kod"]);
            return kody;
        }
        /// <summary>Zařadí stavbu do plánu útvaru na rok a finanční zdroj (r_zakazky_zarad_plan_utvar), není-li tam už.</summary>
        public void ZaradStavbyDoPlanu(int k_zakazka, int rok, int k_isprofond)
        {
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select count(*) from r_zakazky_zarad_plan_utvar where k_zakazka = @k_zakazka and k_isprofond = @k_isprofond and rok = @rok",
                new SqlParameter[] { new SqlParameter("@k_zakazka", k_zakazka), new SqlParameter("@k_isprofond", k_isprofond), new SqlParameter("@rok", rok) });
            if (Convert.ToInt32(o) > 0)
                return;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky_zarad_plan_utvar");
            ds.Tables[0].Rows[0]["k_zakazka"] = k_zakazka;
            ds.Tables[0].Rows[0]["k_isprofond"] = k_isprofond;
            ds.Tables[0].Rows[0]["rok"] = rok;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
        }
        /// <summary>Změní typ zaokrouhlení finančního plánu technologického modelu v nastavení TM varianty (usp_tm_settings / usp_tm_save_settings).</summary>
        public void ZmenTypZaokrouhleniFPproTM(int typ, int kVarianta)
        {
            TM_Settings settings = NactiDataTMSettings(kVarianta);
            settings.TypZaokrouhleniFP = typ;
            UlozTMSettings(settings);
        }
        /// <summary>Uloží typ výběrového řízení do věty doplňujících údajů VELNEVIO.</summary>
        public void aktualizujVELNEVIOTypVR(int kod, int hodnota)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "update r_zakazky_dopln_udaje set typ_vr = @typ_vr where kod = @kod",
                new SqlParameter[] { new SqlParameter("@typ_vr", hodnota), new SqlParameter("@kod", kod) });
        }
        /// <summary>
        /// Data formuláře VELNEVIO varianty (ucVELNEVIO). Klient čte tabulky 0 (poslední verze doplňujících údajů),
        /// 13 (věta varianty) a 14 (způsoby ukončení) podle pořadí, ostatní podle jména. Číselníky combo jsou
        /// s__vyctove_typy (hodnota, popis) daného sloupce; zobrazované sloupce (dodavatel, zdroj, smlouva_ID,
        /// typ_smlouvy_popis, ico, znacka, velnevio) zápisy VELNEVIO před uložením odeberou.
        /// </summary>
        public DataSet dataVELNEVIO()
        {
            string[,] dotazy = {
                { "r_zakazky_dopln_udaje", "select top 1 * from r_zakazky_dopln_udaje where k_varianta = @k_varianta order by verze_datum desc" },
                { "r_zakazky_smluvni_vztahy", "select sv.*, t.popis as typ_smlouvy_popis, p.nazev as dodavatel, p.ico from r_zakazky_smluvni_vztahy sv " +
                    "left join c_partneri p on p.kod = sv.k_dodavatel " +
                    "left join s__vyctove_typy t on t.tabulka = 'r_zakazky_smluvni_vztahy' and t.sloupec = 'typ_smlouvy' and t.hodnota = sv.typ_smlouvy " +
                    "where sv.k_varianta = @k_varianta order by sv.smlouva, sv.kod" },
                { "f_faktury_inv_vydane", "select fi.*, p.nazev as dodavatel, '' as zdroj, sv.ID as smlouva_ID from f_faktury_inv_vydane fi " +
                    "left join c_partneri p on p.kod = fi.k_odberatel left join r_zakazky_smluvni_vztahy sv on sv.kod = fi.k_smlouva " +
                    "where fi.k_varianta = @k_varianta order by fi.kod" },
                { "f_faktury_inv_vydane_zdroje", "select z.*, c.znacka, c.nazev, isnull(c.velnevio, 0) as velnevio from f_faktury_inv_vydane_zdroje z " +
                    "inner join f_faktury_inv_vydane fi on fi.kod = z.k_f_faktury_inv_vydane left join c_cinnost_fzdroje c on c.kod = z.k_zdroj " +
                    "where fi.k_varianta = @k_varianta" },
                { "r_zakazky_oslov_dod", "select dodavat.kod, partn.ico, partn.znacka, partn.nazev, dodavat.k_dodavatel, dodavat.poznamka, dodavat.razitko " +
                    "from r_zakazky_oslov_dod dodavat inner join c_partneri partn on dodavat.k_dodavatel = partn.kod where dodavat.k_varianta = @k_varianta" },
                { "combo_typ_vr", VyctovyTyp("r_zakazky_dopln_udaje", "typ_vr") },
                { "combo_typ_smlouvy", VyctovyTyp("r_zakazky_smluvni_vztahy", "typ_smlouvy") },
                { "kod_podakce", VyctovyTyp("r_zakazky_dopln_udaje", "kod_podakce") },
                { "typ_podakce", VyctovyTyp("r_zakazky_dopln_udaje", "typ_podakce") },
                { "r_zakazky", "select z.* from r_zakazky z inner join r_zakazky_var v on v.k_zakazka = z.kod where v.kod = @k_varianta" },
                { "r_zakazky_fin_zdroje", "select fz.*, c.znacka, isnull(c.velnevio, 0) as velnevio from r_zakazky_fin_zdroje fz " +
                    "left join c_cinnost_fzdroje c on c.kod = fz.k_zdroj where fz.k_varianta = @k_varianta" },
                { "r_zakazky_smluvni_vztahy_fa", "select * from r_zakazky_smluvni_vztahy_fa where k_varianta = @k_varianta" },
                { "f_faktury_fin_zdroje", "select ffz.*, isnull(ccf.velnevio, 0) as velnevio from f_faktury_fin_zdroje ffz " +
                    "inner join f_faktury fak on fak.kod = ffz.k_faktura left join c_cinnost_fzdroje ccf on ccf.kod = ffz.k_zdroj where fak.k_varianta = @k_varianta" },
                { "r_zakazky_var", "select * from r_zakazky_var where kod = @k_varianta" },
                { "typ_zpusob_ukonceni", VyctovyTyp("r_zakazky_dopln_udaje", "typ_zpusob_ukonceni") },
                { "c_cinnost_fzdroje", "select * from c_cinnost_fzdroje order by rok, znacka" },
                { "r_zakazky_zarad_plan_utvar", "select * from r_zakazky_zarad_plan_utvar where k_varianta = @k_varianta" },
                { "vyzisky", "select kod, smlouva, ID from r_zakazky_smluvni_vztahy where k_varianta = @k_varianta and typ_smlouvy = 5 order by smlouva, kod" },
            };
            DataSet ds = new DataSet();
            for (int i = 0; i < dotazy.GetLength(0); i++)
            {
                DataTable dt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotazy[i, 1],
                    new SqlParameter[] { new SqlParameter("@k_varianta", KodVety) }).Tables[0].Copy();
                dt.TableName = dotazy[i, 0];
                ds.Tables.Add(dt);
            }
            return ds;
        }
        /// <summary>Hodnoty a popisy výčtového typu sloupce (s__vyctove_typy), seřazené podle hodnoty.</summary>
        private static string VyctovyTyp(string tabulka, string sloupec)
        {
            return "select hodnota, popis from s__vyctove_typy where tabulka = '" + tabulka + "' and sloupec = '" + sloupec + "' order by hodnota";
        }
        /// <summary>Smaže věty VELNEVIO (tabulku dává jméno tabulky datasetu) podle kódu a razítka.</summary>
        public void smazVELNEVIO(DataSet smaz)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(smaz);
        }
        /// <summary>Smaže rozpis vydané faktury (výzisku) podle zdrojů.</summary>
        public void smazVELNEVIOVyziskZdroje(int k_f_faktury_inv_vydane)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "delete from f_faktury_inv_vydane_zdroje where k_f_faktury_inv_vydane = @k_f_faktury_inv_vydane",
                new SqlParameter[] { new SqlParameter("@k_f_faktury_inv_vydane", k_f_faktury_inv_vydane) });
        }
        public List<CinnostiTM_Det_Dto> vratDataCinnosti(string where, string order) { throw NeniNaServeru("vratDataCinnosti"); }
        /// <summary>Přerušení přiřazená činnostem technologického modelu varianty (p_preruseni_vazby nad tm_cinnosti, s přerušením z p_preruseni).</summary>
        public DataSet vratPreruseniCinnosti()
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select v.kod, v.k_preruseni, v.k_tm_cinnost, v.razitko, p.znacka, p.nazev, p.typ_preruseni, p.den, p.mesic, p.rok, p.weekday, p.delka, p.zakladni, p.jednoraz " +
                "from p_preruseni_vazby v inner join tm_cinnosti c on c.kod = v.k_tm_cinnost inner join p_preruseni p on p.kod = v.k_preruseni " +
                "where c.k_varianta = @k_varianta order by v.k_tm_cinnost, v.kod",
                new SqlParameter[] { new SqlParameter("@k_varianta", KodVety) });
            ds.Tables[0].TableName = "p_preruseni_vazby";
            return ds;
        }
        /// <summary>
        /// Činnosti technologického modelu varianty (tm_cinnosti) vybrané podmínkou where a seřazené podle order;
        /// obojí je výraz nad sloupci kod, znacka, nazev, jak ho skládá klient (prázdný = bez omezení, podle kódu).
        /// </summary>
        public List<VybranneCinnosti_Det_Dto> vratVybranneCinnosti(string order, string where)
        {
            string prikaz = "select kod, znacka, nazev, razitko from tm_cinnosti where k_varianta = @k_varianta";
            if (!string.IsNullOrEmpty(where))
                prikaz += " and (" + where + ")";
            prikaz += " order by " + (string.IsNullOrEmpty(order) ? "" : order + ", ") + "kod";
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz,
                new SqlParameter[] { new SqlParameter("@k_varianta", KodVety) });
            List<VybranneCinnosti_Det_Dto> vysledek = new List<VybranneCinnosti_Det_Dto>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                vysledek.Add(new VybranneCinnosti_Det_Dto
                {
                    Kod = (int)dr["kod"],
                    Znacka = dr["znacka"] as string,
                    Nazev = dr["nazev"] as string,
                    Razitko = dr["razitko"] as byte[]
                });
            }
            return vysledek;
        }
        /// <summary>
        /// Zapíše doplňující údaje VELNEVIO (tabulka r_zakazky_dopln_udaje datasetu): update aktualizuje platnou
        /// verzi, jinak se založí nová verze. Ostatní tabulky datasetu ukládají jejich vlastní volání.
        /// </summary>
        public void zapisDataVELNEVIO(DataSet sd, bool update)
        {
            DataSet dsUdaje = new DataSet();
            dsUdaje.Tables.Add(sd.Tables["r_zakazky_dopln_udaje"].Copy());
            zapisDataVELNEVIOSmluvniVztahy(dsUdaje, update);
        }
        /// <summary>
        /// Rozpis faktury podle zdrojů (tabulka 0: znacka, nazev, cena_DPH) a součty zdrojů za rok její platby
        /// přes všechny faktury téhož druhu na variantě (tabulka 1). jeKodFA: kodFA je přijatá faktura
        /// (f_faktury_fin_zdroje), jinak vydaná faktura - výzisk (f_faktury_inv_vydane_zdroje).
        /// </summary>
        public DataSet zdrojeFAaROK(int kodFA, bool jeKodFA)
        {
            string prikaz = jeKodFA
                ? "select cin.znacka, cin.nazev, z.cena_DPH from f_faktury_fin_zdroje z inner join c_cinnost_fzdroje cin on cin.kod = z.k_zdroj " +
                  "where z.k_faktura = @kod order by cin.znacka " +
                  "select cin.znacka, cin.nazev, sum(z.cena_DPH) as cena_DPH from f_faktury_fin_zdroje z inner join c_cinnost_fzdroje cin on cin.kod = z.k_zdroj " +
                  "inner join f_faktury f on f.kod = z.k_faktura where f.k_varianta = @k_varianta " +
                  "and year(f.dat_platby) = (select year(dat_platby) from f_faktury where kod = @kod) group by cin.znacka, cin.nazev order by cin.znacka"
                : "select cin.znacka, cin.nazev, z.cena as cena_DPH from f_faktury_inv_vydane_zdroje z inner join c_cinnost_fzdroje cin on cin.kod = z.k_zdroj " +
                  "where z.k_f_faktury_inv_vydane = @kod order by cin.znacka " +
                  "select cin.znacka, cin.nazev, sum(z.cena) as cena_DPH from f_faktury_inv_vydane_zdroje z inner join c_cinnost_fzdroje cin on cin.kod = z.k_zdroj " +
                  "inner join f_faktury_inv_vydane f on f.kod = z.k_f_faktury_inv_vydane where f.k_varianta = @k_varianta " +
                  "and year(f.dat_platby) = (select year(dat_platby) from f_faktury_inv_vydane where kod = @kod) group by cin.znacka, cin.nazev order by cin.znacka";
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz,
                new SqlParameter[] { new SqlParameter("@kod", kodFA), new SqlParameter("@k_varianta", KodVety) });
        }
        public DataSet zdrojeFAaROKForVelnevioInvoices(int kFaktura) { throw NeniNaServeru("zdrojeFAaROKForVelnevioInvoices"); }
    }
}
