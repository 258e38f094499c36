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
        public bool IsClrEnabled() { throw NeniNaServeru("IsClrEnabled"); }
        public int KontrolaMJSap(int kodNo, ref StringBuilder log) { throw NeniNaServeru("KontrolaMJSap"); }
        public FinPlanTMData NactiFP(int k_var) { throw NeniNaServeru("NactiFP"); }
        public void NastavTypyDodatku(int[] kody, TYP_DODATKU typ) { throw NeniNaServeru("NastavTypyDodatku"); }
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
        public void SmazPrvkyVSeznamu(ArrayList al_vybrano, TYP_UZLU tu) { throw NeniNaServeru("SmazPrvkyVSeznamu"); }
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
        public DataSet VyberVratDSDleTypu(int kodRStromu, TYP_UZLU typ) { throw NeniNaServeru("VyberVratDSDleTypu"); }
        public ArrayList VyberVratKodyDleTypu(int kodRStromu, TYP_UZLU typ) { throw NeniNaServeru("VyberVratKodyDleTypu"); }
        public void ZaradStavbyDoPlanu(int k_zakazka, int rok, int k_isprofond) { throw NeniNaServeru("ZaradStavbyDoPlanu"); }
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
