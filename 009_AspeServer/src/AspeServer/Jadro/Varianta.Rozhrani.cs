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
    /// Členy rozhraní, které žádný díl třídy nenese a jejichž logiku (tabulky, procedury) strom
    /// nikde neukazuje: hlásí NotSupportedException se jménem členu.
    /// </summary>
    public partial class Varianta
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("Varianta." + clen);
        }

        public void AktualizujVELNEVIOSkTermin(int kod, object o_termin_sk_real_od, object o_termin_sk_real_do) { throw NeniNaServeru("AktualizujVELNEVIOSkTermin"); }
        public void CancellationInvoiceResourcesData(DateTime dat_platby, int kFaktury, int kStornoFaktury) { throw NeniNaServeru("CancellationInvoiceResourcesData"); }
        public void CreateInvoicesData(DataTable dataSet) { throw NeniNaServeru("CreateInvoicesData"); }
        public void DeleteInvoicesData(DataTable dataSet) { throw NeniNaServeru("DeleteInvoicesData"); }
        public bool DoesInvoiceVELNEVIOResources(int kod) { throw NeniNaServeru("DoesInvoiceVELNEVIOResources"); }
        public bool DoesIssuedInvoiceVELNEVIOResources(int kod) { throw NeniNaServeru("DoesIssuedInvoiceVELNEVIOResources"); }
        public int GetKfaktury(string znacka, int por_cislo) { throw NeniNaServeru("GetKfaktury"); }
        /// <summary>Je v SQL Serveru zapnuto CLR (sys.configurations 'clr enabled').</summary>
        public bool IsClrEnabled()
        {
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select cast(value_in_use as int) from sys.configurations where name = 'clr enabled'", new SqlParameter[0]);
            return o != null && o != DBNull.Value && Convert.ToInt32(o) == 1;
        }
        public int KontrolaMJSap(int kodNo, ref StringBuilder log) { throw NeniNaServeru("KontrolaMJSap"); }
        public FinPlanTMData NactiFP(int k_var) { throw NeniNaServeru("NactiFP"); }
        /// <summary>Nastaví typ dodatku (r_dodatky.typ_dodatku) daným dodatkům.</summary>
        public void NastavTypyDodatku(int[] kody, TYP_DODATKU typ)
        {
            foreach (int kod in kody)
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("update r_dodatky set typ_dodatku = @typ where kod = @kod",
                    new SqlParameter[] { new SqlParameter("@typ", (byte)typ), new SqlParameter("@kod", kod) });
        }
        public void ParovaniKategorieJedna(int k_r_strom) { throw NeniNaServeru("ParovaniKategorieJedna"); }
        public DataSet ParovaniKategoriePet() { throw NeniNaServeru("ParovaniKategoriePet"); }
        public void ParovaniKategorieZatrideniObjekty(DataTable dtObjekty, int prirazeni) { throw NeniNaServeru("ParovaniKategorieZatrideniObjekty"); }
        public void ParovaniKategorieZatrideniVarianta() { throw NeniNaServeru("ParovaniKategorieZatrideniVarianta"); }
        public DataSet SAPCybneMjLim(int kodNo) { throw NeniNaServeru("SAPCybneMjLim"); }
        public DataSet SAPCybneMjPr(int kodNo) { throw NeniNaServeru("SAPCybneMjPr"); }
        public bool SAPUlozMjNaObjektu(ArrayList RkodyObjektu, int k_typ_pkv, int k_mj, string znacka, int k_mj_nova) { throw NeniNaServeru("SAPUlozMjNaObjektu"); }
        public bool SAPUlozMjNaPolozce(int k_pr, int k_mj) { throw NeniNaServeru("SAPUlozMjNaPolozce"); }
        public bool SAPUlozMjNaPolozkyKalk(ArrayList RkodyObjektu, int k_typ_pkv, int k_mj, string znacka, int k_mj_nova) { throw NeniNaServeru("SAPUlozMjNaPolozkyKalk"); }
        public DataSet SAPVratSeznamPolozkyKalk(ArrayList RkodyObjektu) { throw NeniNaServeru("SAPVratSeznamPolozkyKalk"); }
        public int SapExport(StreamWriter sw, int kodNo,string znackaNO, ref string logPlannig, ref string logLim, ref string logMJ, bool bZbyvajiciMN) { throw NeniNaServeru("SapExport"); }
        public int SapNastavPrevodHmot(string znackaAspe, string znackaSap, string k_typ_pkv, string k_mj) { throw NeniNaServeru("SapNastavPrevodHmot"); }
        public int SapNastavPrevodSubdodavek(string znackaAspe, string znackaSap, string k_typ_pkv, string k_mj) { throw NeniNaServeru("SapNastavPrevodSubdodavek"); }
        /// <summary>Smaže prvky daného typu podle kódů vět (volá se jednou za celý výběr).</summary>
        public void SmazPrvkyVSeznamu(ArrayList al_vybrano, TYP_UZLU tu)
        {
            foreach (object kod in al_vybrano)
                AspeVratInterface.VratIPrvek(tu, Convert.ToInt32(kod)).SmazPrvek();
        }
        public DataSet SmlouvaFakturaVELNEVIO(int? k_faktura) { throw NeniNaServeru("SmlouvaFakturaVELNEVIO"); }
        public void UlozFP(List<FPRozpisTM_dto> rozpis, List<FPRozpisTM_dto> rozpis_smaz, int typ_zobrazeni) { throw NeniNaServeru("UlozFP"); }
        public void UpdateInvoicesData(DataTable dataSet) { throw NeniNaServeru("UpdateInvoicesData"); }
        public DataSet VELNEVIORozpisCastky(int kodSmlouvy) { throw NeniNaServeru("VELNEVIORozpisCastky"); }
        public bool VELNEVIOTypVRIsInHouse() { throw NeniNaServeru("VELNEVIOTypVRIsInHouse"); }
        public DataSet VelnevioInvoicesData() { throw NeniNaServeru("VelnevioInvoicesData"); }
        public DataSet VratDataExportExcelLORRATIX(DataTable dt) { throw NeniNaServeru("VratDataExportExcelLORRATIX"); }
        public Ixgrid VratIXGridDodatekPolozkyZP(int kodZP) { throw NeniNaServeru("VratIXGridDodatekPolozkyZP"); }
        public Ixgrid VratIXGridUhrazeneFaktury() { throw NeniNaServeru("VratIXGridUhrazeneFaktury"); }
        public DataSet VratVELNEVIOSkTermin() { throw NeniNaServeru("VratVELNEVIOSkTermin"); }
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
        public void ZmenTypZaokrouhleniFPproTM(int typ, int kVarianta) { throw NeniNaServeru("ZmenTypZaokrouhleniFPproTM"); }
        public void aktualizujVELNEVIOTypVR(int kod, int hodnota) { throw NeniNaServeru("aktualizujVELNEVIOTypVR"); }
        public DataSet dataVELNEVIO() { throw NeniNaServeru("dataVELNEVIO"); }
        public void smazVELNEVIO(DataSet smaz) { throw NeniNaServeru("smazVELNEVIO"); }
        public void smazVELNEVIOVyziskZdroje(int k_f_faktury_inv_vydane) { throw NeniNaServeru("smazVELNEVIOVyziskZdroje"); }
        public List<CinnostiTM_Det_Dto> vratDataCinnosti(string where, string order) { throw NeniNaServeru("vratDataCinnosti"); }
        public DataSet vratPreruseniCinnosti() { throw NeniNaServeru("vratPreruseniCinnosti"); }
        public List<VybranneCinnosti_Det_Dto> vratVybranneCinnosti(string order, string where) { throw NeniNaServeru("vratVybranneCinnosti"); }
        public void zapisDataVELNEVIO(DataSet sd, bool update) { throw NeniNaServeru("zapisDataVELNEVIO"); }
        public DataSet zdrojeFAaROK(int kodFA, bool jeKodFA) { throw NeniNaServeru("zdrojeFAaROK"); }
        public DataSet zdrojeFAaROKForVelnevioInvoices(int kFaktura) { throw NeniNaServeru("zdrojeFAaROKForVelnevioInvoices"); }
    }
}
