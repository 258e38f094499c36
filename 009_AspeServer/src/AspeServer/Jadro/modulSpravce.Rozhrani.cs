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
    public partial class modulSpravce
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("modulSpravce." + clen);
        }

        public int AddRightTemplate(string strName) { throw NeniNaServeru("AddRightTemplate"); }
        public int AddWinUserLogin(string strName, int k_utvar) { throw NeniNaServeru("AddWinUserLogin"); }
        public void AktualizujLoginUzivatele(int k_uzivatel, string login, string heslo, byte[] razitko) { throw NeniNaServeru("AktualizujLoginUzivatele"); }
        public void AktualizujRoleSablony(int k_sablona, int[] k_roli) { throw NeniNaServeru("AktualizujRoleSablony"); }
        public void AktualizujRoleUzivatele(int k_uzivatel, int[] k_roli) { throw NeniNaServeru("AktualizujRoleUzivatele"); }
        public bool ChceckWinUserLogin(string name) { throw NeniNaServeru("ChceckWinUserLogin"); }
        public bool DbExistence(string strConnectionString, string db_name) { throw NeniNaServeru("DbExistence"); }
        public string GetRightTemplateName(int iKod) { throw NeniNaServeru("GetRightTemplateName"); }
        public void GetWinUserLogin(int iKod, out string strName, out int k_utvar) { throw NeniNaServeru("GetWinUserLogin"); }
        public bool JeMozneZalozitAspeUzivatele(string jmeno) { throw NeniNaServeru("JeMozneZalozitAspeUzivatele"); }
        public string JmenoPracovnika(int kod) { throw NeniNaServeru("JmenoPracovnika"); }
        public bool MazaniDatabaze(string strServer, string strDBname) { throw NeniNaServeru("MazaniDatabaze"); }
        public bool RemoveRightTemplate(int iKod) { throw NeniNaServeru("RemoveRightTemplate"); }
        public bool RemoveWinUserLogin(int iKod) { throw NeniNaServeru("RemoveWinUserLogin"); }
        public bool RoleAktualnihoUzivateleObsahuje(string co, string stringLocal) { throw NeniNaServeru("RoleAktualnihoUzivateleObsahuje"); }
        public void SetRightTemplateName(int iKod, string strName) { throw NeniNaServeru("SetRightTemplateName"); }
        public void SetWinUserLogin(int iKod, string strName, int k_utvar) { throw NeniNaServeru("SetWinUserLogin"); }
        public DataSet SeznamRoli  { get { throw NeniNaServeru("SeznamRoli"); } }
        public int[] SeznamRoliSablony(int kod) { throw NeniNaServeru("SeznamRoliSablony"); }
        public int[] SeznamRoliUzivatele(int kod) { throw NeniNaServeru("SeznamRoliUzivatele"); }
        public Hashtable SeznamSablonRoli  { get { throw NeniNaServeru("SeznamSablonRoli"); } }
        public void SmazLogin(int k_pracovnik) { throw NeniNaServeru("SmazLogin"); }
        public void VratPrihlasovaciUdajePracovnika(int k_pracovnik, out string jmeno, out string heslo, out byte [] razitko) { throw NeniNaServeru("VratPrihlasovaciUdajePracovnika"); }
        public int ZalozLogin(int k_pracovnik, string login, string heslo) { throw NeniNaServeru("ZalozLogin"); }
        public bool ExistujeZatridenaMeneprace() { throw NeniNaServeru("ExistujeZatridenaMeneprace"); }
        public DataSet KontrolaMatric(DataSet ds) { throw NeniNaServeru("KontrolaMatric"); }
        public bool LzeMazatKategDod(int kod) { throw NeniNaServeru("LzeMazatKategDod"); }
        public System.Data.DataSet NastavArchivaci(ArrayList _seznam, bool archivace) { throw NeniNaServeru("NastavArchivaci"); }
        public void NastavSouvisiSKladnymyZmeny(int k_varianta, object priznak) { throw NeniNaServeru("NastavSouvisiSKladnymyZmeny"); }
        public object ProvedKontroluDuplicitNaPolozkachStavbyAgr(int kodVar, bool kontrola) { throw NeniNaServeru("ProvedKontroluDuplicitNaPolozkachStavbyAgr"); }
        public void SmazArchivCSVGParam() { throw NeniNaServeru("SmazArchivCSVGParam"); }
        public void SmazArchivDBVGParam() { throw NeniNaServeru("SmazArchivDBVGParam"); }
        public void SmazFazeZPaFA(int kodVar) { throw NeniNaServeru("SmazFazeZPaFA"); }
        public void SmazInformaceOStavuZP(int kodVar) { throw NeniNaServeru("SmazInformaceOStavuZP"); }
        public void SmazKontrolniDBVGParam() { throw NeniNaServeru("SmazKontrolniDBVGParam"); }
        public void SmazVsechnyAktivityNaPolozkach(int kodVar) { throw NeniNaServeru("SmazVsechnyAktivityNaPolozkach"); }
        public void SmazVsechnyZatrideniPolDoKategoriiStavby(int kodVar) { throw NeniNaServeru("SmazVsechnyZatrideniPolDoKategoriiStavby"); }
        public void SmazVsechnyZatrideniPolDoSkupinyZBVStavby(int kodVar) { throw NeniNaServeru("SmazVsechnyZatrideniPolDoSkupinyZBVStavby"); }
        public void SmazVsechnyZatrideniPolDoSkupinyZBVStavbySZ(int kodVar) { throw NeniNaServeru("SmazVsechnyZatrideniPolDoSkupinyZBVStavbySZ"); }
        public void SmazVychoziAkceKategDod(bool akce1, bool akce2, bool meneprace, int kod) { throw NeniNaServeru("SmazVychoziAkceKategDod"); }
        public void SmazZapocitatelne(int KodVar, int check) { throw NeniNaServeru("SmazZapocitatelne"); }
        public DataSet Tisk(TISK_TYP_SESTAVY jmenoSestavy, object[] parametry) { throw NeniNaServeru("Tisk"); }
        public DataSetSurrogate Tisk2(TISK_TYP_SESTAVY jmenoSestavy, object[] parametry) { throw NeniNaServeru("Tisk2"); }
        public byte[] Tisk3(TISK_TYP_SESTAVY jmenoSestavy, object[] parametry) { throw NeniNaServeru("Tisk3"); }
        public DataSet TiskRekapitulaceVarianty(int k_varianta) { throw NeniNaServeru("TiskRekapitulaceVarianty"); }
        public DataSet TiskRozpoctu(int k_etapa) { throw NeniNaServeru("TiskRozpoctu"); }
        public void UlozTiskOblibeneSetting(DataSet ds) { throw NeniNaServeru("UlozTiskOblibeneSetting"); }
        public int VlastniIkonyRozliseni(int kodPol) { throw NeniNaServeru("VlastniIkonyRozliseni"); }
        public int VratKodIkonyPodleTypuUzlu(int k_typ_uzlu) { throw NeniNaServeru("VratKodIkonyPodleTypuUzlu"); }
        public DataSet VratNabidkuPrioritKategDod(int kod) { throw NeniNaServeru("VratNabidkuPrioritKategDod"); }
        public int VratNejvyssiHodnotuAktivity(int kodVar) { throw NeniNaServeru("VratNejvyssiHodnotuAktivity"); }
        public System.Data.DataSet VratPopisySetrideneZakazek(ArrayList _seznam) { throw NeniNaServeru("VratPopisySetrideneZakazek"); }
        public string VratTiskOblibeneSetting(int kodOblib) { throw NeniNaServeru("VratTiskOblibeneSetting"); }
        public DataSet VratTiskOblibeneUzivatele() { throw NeniNaServeru("VratTiskOblibeneUzivatele"); }
        public bool ZbeznaKontrolaKV(int k_kv, out string resultstr) { throw NeniNaServeru("ZbeznaKontrolaKV"); }
        public bool existujeZnackaNoveKategDod(string znacka, int kod) { throw NeniNaServeru("existujeZnackaNoveKategDod"); }
        public bool existujeZnackaNovyIsprofond(string znacka, int kod) { throw NeniNaServeru("existujeZnackaNovyIsprofond"); }
        public bool existujiAktivityNaPolozkachVar(int kodVar) { throw NeniNaServeru("existujiAktivityNaPolozkachVar"); }
        public int existujiNaStavbeSkupinyZBV(int kodVar) { throw NeniNaServeru("existujiNaStavbeSkupinyZBV"); }
        public bool existujiNaStavbeSkupinyZBVSZ(int kodVar) { throw NeniNaServeru("existujiNaStavbeSkupinyZBVSZ"); }
        public bool existujiNaStavbeZPNeboVar(int kodVar) { throw NeniNaServeru("existujiNaStavbeZPNeboVar"); }
        public bool existujiNaStavbeZatridenePolDod(int kodVar) { throw NeniNaServeru("existujiNaStavbeZatridenePolDod"); }
        public bool kategorizacePolozekDodatku(int kodVar) { throw NeniNaServeru("kategorizacePolozekDodatku"); }
        public bool pouzivatZmenyStavby(int kodVar) { throw NeniNaServeru("pouzivatZmenyStavby"); }
        public void povolSledovaniStavuZP(int kodVar) { throw NeniNaServeru("povolSledovaniStavuZP"); }
        public bool skupinyZBV(int kodVar) { throw NeniNaServeru("skupinyZBV"); }
        public bool skupinyZBVSZ(int kodVar) { throw NeniNaServeru("skupinyZBVSZ"); }
        public bool sledovatStavZP(int kodVar) { throw NeniNaServeru("sledovatStavZP"); }
    }
}
