/*
 * Keeps the prices of an object record in step with its KV and SR calculation data sets, which
 * live in the child controls ucKalkVzorec1 and ucSouhrnRozp1, and with the subcontract control.
 * InicializujAll resets state when a record is shown. It either loads the child controls and
 * recomputes, or reads stored totals through NastavCenyVytahemZDat. Price edits go through
 * vypocetKVSR, and NastavAllCenyDleSR2 then reads the root SR row into the _dec fields.
 * NastavCenyVUdajichNaZakladeOCaNC pushes those fields into the text boxes. The shared flag
 * _boolProbihaInit mutes change tracking and OC recalculation during initialisation, and each
 * child's _boolJizNacteno flag lets tab changes load data lazily. VratDataKVaSRproSave collects
 * whatever was loaded for saving.
 */
namespace AspeClient.Rozpocet.ucUdaje{using System;using System.Data;using System.ComponentModel;using AspeServer;using AspeSdilene;using AspeClient.Tools;using AspeClient.modulCiselniky;using System.Windows.Forms;using AspeServer.Interface;using AspeClient.SdileneCtrls;using AspeClient.SdileneCtrls.C1Ex;using AspeShared;using Vypocet_KVSR = AspeShared.Vypocet_KVSR;using C1.Win.C1Input;using C1.Win.C1TrueDBGrid;using C1.Win.C1FlexGrid;using Crownwood.Magic.Menus;using StringResource = AspeSdilene.StringResource;
public partial class ucObjektUdaje:ucUdajeBase,AspeClient.modulAspe.UzitecneTridy.Subdodavky.IUdajeHlavni{
#region events
/// <summary>
/// Passes the code chosen in the addenda control on to clickZmenaDodatky subscribers.
/// </summary>
[Modify("XY","20.1.2005")] private void dodatky1_Click(object sender,int co){OnClickZmenaDodatky(this,co);
}
public event ClickUloz clickUloz;
/// <summary>
/// Raises clickUloz with this control as sender, whatever sender is passed in. It does nothing when
/// there are no subscribers.
/// </summary>
protected virtual void OnClickUloz(object sender,System.EventArgs e){if(clickUloz!=null){clickUloz(this,e);
}
}
public event ClickZmenaDodatky clickZmenaDodatky;
protected virtual void OnClickZmenaDodatky(object sender,int co){if(clickZmenaDodatky!=null){clickZmenaDodatky(this,co);
}
}
/// <summary>
/// Only opens c1Drop2; the chosen value is handled in c1Drop2_DropDownClosed.
/// </summary>
private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender){c1Drop2.OpenDropDown();
}
/// <summary>
/// When the dropdown closes with a non-empty value, that value becomes an int code and the selected
/// row of DropDownKV_SubdVV configures the firm lookup. With an empty value, the firm is reset to
/// the contract's k_provadi, selection is disabled and k_typ_pkv is cleared.
/// </summary>
private void c1Drop2_DropDownClosed(object sender,System.EventArgs e){if(((C1TextBox)(c1Drop2)).Value!=null&&((C1TextBox)(c1Drop2)).Value.ToString()!=""){object intKod=((C1TextBox)(c1Drop2)).Value!=null&&((C1TextBox)(c1Drop2)).Value!=System.DBNull.Value?(object)System.Convert.ToInt32(((C1TextBox)(c1Drop2)).Value):System.DBNull.Value;
if(((C1TextBox)(c1Drop2)).Value!=null){var drop=c1Drop2.DropDownForm as DropDownKV_SubdVV;
// Only the two listed typ_pkv values reconfigure the firm lookup. Any other value leaves it as it
// is, but k_typ_pkv is still copied into Row0.
if(drop.GetActuallySelectedRow!=null){ulozTypPkv=(byte)drop.GetActuallySelectedRow["typ_pkv"];
switch(ulozTypPkv){case(byte)AspeSdilene.Enums.TypPKV_C_KV_TYPY.TypPKV_INTERN_VEREJ_VV:ucAutoLookUpFirma.typCiselniku=TypCiselnika.TypPKV_Dodavatel;
lookPKV.likeTextBox.Text=AspeClient.Rozpocet.StringResource.GetString("strCe");
ucAutoLookUpFirma.buttonVyber.Enabled=true;
// For this type the lookup is preset to the k_dodavatel code of the record row.
ucAutoLookUpFirma.likeTextBox.KodX=VetaDT.Rows[0]["k_dodavatel"];
break;
case(byte)AspeSdilene.Enums.TypPKV_C_KV_TYPY.TypPKV_VLASTNY:ucAutoLookUpFirma.typCiselniku=TypCiselnika.Firma;
lookPKV.likeTextBox.Text=StringResource.GetString("strCi");
ucAutoLookUpFirma.buttonVyber.Enabled=true;
// Only the display text is set here, from nonDB_provadi in the third table; KodX is left
// unchanged.
ucAutoLookUpFirma.likeTextBox.Text=VetaDS.Tables[2].Rows[0]["nonDB_provadi"].ToString();
break;
}
Row0["k_typ_pkv"]=drop.GetActuallySelectedRow["k_typ_pkv"];
}
else{Row0["k_typ_pkv"]=DBNull.Value;
}
lookPKV.likeTextBox.Focus();
// Outside initialisation the firm code is cleared so a new one has to be picked; during init the
// loaded code stays.
if(!_boolProbihaInit){
ucAutoLookUpFirma.likeTextBox.KodX=System.DBNull.Value;
}
// If assigning KodX throws InvalidCastException, the exception is swallowed and Row0 k_dodavatel
// keeps its value, because the next line is skipped.
try{lookPKV.likeTextBox.KodX=intKod;
Row0["k_dodavatel"]=DBNull.Value;
}catch(System.InvalidCastException){}
lookPKV.buttonVyber.Focus();
return;
}
}else{ucAutoLookUpFirma.likeTextBox.Text=VetaDS.Tables[2].Rows[0]["nonDB_provadi"].ToString();
ucAutoLookUpFirma.typCiselniku=TypCiselnika.Firma;
ucAutoLookUpFirma.likeTextBox.KodX=((IZakazka)AktVarianta.Parent).VratVlastnost("k_provadi");
ucAutoLookUpFirma.buttonVyber.Enabled=false;
lookPKV.likeTextBox.Text=AspeClient.Rozpocet.StringResource.GetString("strVV");
VetaDT.Rows[0]["k_typ_pkv"]=DBNull.Value;
((C1TextBox)(c1Drop2)).Value=null;
}
}
/// <summary>
/// A single CSaveMultiPriprava is reused and emptied on each call. Only controls already loaded add
/// data, so tabs never opened contribute nothing. Coefficients are saved only when subcontracts are
/// loaded, the KV recompute flag is set and the record already exists.
/// </summary>
public AspeShared.CSaveMultiPriprava VratDataKVaSRproSave(){if(_MultiSejvik!=null){_MultiSejvik.RemoveAllData();
}
else{_MultiSejvik=new AspeShared.CSaveMultiPriprava();
}
if(ucKalkVzorec1._boolJizNacteno){ucKalkVzorec1.AllDataKV.SaveData(_MultiSejvik);
}
if(ucSouhrnRozp1._boolJizNacteno){ucSouhrnRozp1.AllDataSR.SaveData(_MultiSejvik);
}
if(ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno){ucDodavatele1.udajeZakazka_Subdodavky1.SaveData(_MultiSejvik);
if(ucKalkVzorec1.AllDataKV._boolProvestPriNacteniSavePrepoctu){if(!isNew()){
SaveKoefs(ref _MultiSejvik);
}
}
}
return _MultiSejvik;
}
#endregion
#region pomocné metody
/// <summary>
/// _boolProbihaInit stays true through the whole reset, so AktivujJeZmena and ZmenaOdbytoveCeny2
/// ignore the changes it causes. The final AktivujJeZmena(false) runs after the flag is cleared, so
/// it really resets _boolJeZmena.
/// </summary>
public void InicializujAll(){_boolProbihaInit=true;
_MultiSejvik=null;
_boolJeZmena=false;
ucSouhrnRozp1._boolJizNacteno=false;
ucKalkVzorec1._boolJizNacteno=false;
ucObjCenySouhrn1.Zaokrouhlovani();
Zaokrouhlovani();
_typCenyVar=AktVarianta.TypCeny;
if(isNew()){_KodObjektu=-1;
}
else{_KodObjektu=KodVety;
}
// The out modes chosen from the variant's price type are passed to every Prepocet call in this
// class.
AspeClient.modulAspe.GlobalObj.modulAspeI.VratZpusobyVypoctuKVSR(_typCenyVar,out _zpusobVypoctuKV,out _zpusobVypoctuSR);
ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno=false;
// The parent subcontract type comes from the third table and falls back to Neznamy when it is
// DBNull.
if(VetaDS.Tables[2].Rows[0]["k_typ_pkv_c_kv_typy_typ_pkv"]!=System.DBNull.Value){
ucDodavatele1.udajeZakazka_Subdodavky1._nadrazenyTypSubdKV=(AspeSdilene.Enums.TypPKV_C_KV_TYPY)VetaDS.Tables[2].Rows[0]["k_typ_pkv_c_kv_typy_typ_pkv"];
}
else{
ucDodavatele1.udajeZakazka_Subdodavky1._nadrazenyTypSubdKV=AspeSdilene.Enums.TypPKV_C_KV_TYPY.Neznamy;
}
// On a KV, SR or subcontract tab the data is loaded and recomputed now. Otherwise stored totals
// are read, and the tab handler loads the controls later.
if(tcUdajeObjektu.SelectedTab==tpKV||tcUdajeObjektu.SelectedTab==tpSR||tcUdajeObjektu.SelectedTab==tpSubdodavky){ucKalkVzorec1.ZobrazAktualniData();
ucSouhrnRozp1.ZobrazAktualniData();
NastavCeny();
ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
}
else{
NastavCenyVytahemZDat();
}
_boolProbihaInit=false;
AktivujJeZmena(false);
}
public void NastavCeny(){OsetriZmenuHodnotySR2();
}
/// <summary>
/// Runs only for TypCeny_VAR_CT variants; for other types nothing changes, and the text boxes are
/// not refreshed either.
/// </summary>
public void NastavCenyVytahemZDat(){
// A new record starts at zero, except sazba3, which comes from the global parameters; sazba1 and
// sazba2 keep their previous values.
if(AktVarianta.TypCeny==AspeSdilene.Enums.TypCeny_Varianta.TypCeny_VAR_CT){if(isNew()){_decOC=0m;
_decNC=0m;
decTempNC=0m;
_decOC_mena=0m;
_decDph_Mena=0m;
_decCenaSDph_Mena=0m;
_decZaklad1=0m;
_decZaklad2=0m;
_decZaklad3=0m;
var dsParam=AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
_decSazba3=(decimal)dsParam.Tables[0].Rows[0]["sazba3"];
_decDph=0m;
_decCenaSDph=0m;
}
else{var k_typ_pkv=AktVarianta.Vrat_k_typ_sr_RootuZMatrice(ucSouhrnRozp1._iKod_do_C_SR_SEZNAM);
DataRow dr=null;
var dt=(Aktualni_IPrvek as IEtapa).VratCenySoucet(k_typ_pkv,ucSouhrnRozp1._iKod_do_C_SR_SEZNAM);
if(dt.Rows.Count>0){
var dsParam=AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
_decSazba1=(decimal)dsParam.Tables[0].Rows[0]["sazba1"];
_decSazba2=(decimal)dsParam.Tables[0].Rows[0]["sazba2"];
_decSazba3=(decimal)dsParam.Tables[0].Rows[0]["sazba3"];
dr=dt.Rows[0];
_decOC=(decimal)dr["OC"];
decTempNC=(decimal)dr["NC"];
_decNC=(decimal)dr["NC"];
_decOC_mena=(decimal)dr["oc_mena"];
_decZaklad1=(decimal)dr["Zaklad1"];
_decZaklad2=(decimal)dr["Zaklad2"];
_decZaklad3=(decimal)dr["Zaklad3"];
// Each base is multiplied by its rate as a percentage. Zaklad1=1000 at 21 gives 210 and
// Zaklad2=500 at 15 gives 75, so _decDph=285 and _decCenaSDph=285+OC.
_decDph=_decZaklad1*(_decSazba1/100)+_decZaklad2*(_decSazba2/100)+_decZaklad3*(_decSazba3/100);
_decCenaSDph=_decDph+_decOC;
}
else{
// With no summed row, every price, base and rate is zeroed.
_decOC=0m;
decTempNC=0m;
_decNC=0m;
_decOC_mena=0m;
_decDph_Mena=0m;
_decCenaSDph_Mena=0m;
_decSazba1=0m;
_decSazba2=0m;
_decSazba3=0m;
_decZaklad1=0m;
_decZaklad2=0m;
_decZaklad3=0m;
_decDph=0m;
_decCenaSDph=0m;
}
}
NastavCenyVUdajichNaZakladeOCaNC();
}
}
/// <summary>
/// Handles a new OC for the whole order. It is ignored during init or when SR data is missing, and
/// missing KV/SR data is loaded first.
/// </summary>
public void ZmenaOdbytoveCeny2(decimal decNewOC){
if(_boolProbihaInit){return;
}
if(ucSouhrnRozp1.AllDataSR==null){return;
}
if(!ucKalkVzorec1._boolJizNacteno){OsetriNenactenaDataProVypocty();
}
// The root SR row (k_predch null or 0) is the header, and its kod is the item being changed. If
// there is no root row, nothing is recomputed.
System.Data.DataRow[] adr=((DataTable)ucSouhrnRozp1.AllDataSR._vypocetDataSetSR.POL).Select("IsNull(k_predch, 0) = 0");
if(adr==null||adr.Length==0){return;
}
var iKodPolHeader=(int)adr[0]["kod"];
// KurzNaV is used only when the variant uses the alternative currency; otherwise the rate is 1.
if(AktualniV.Varianta.IVar.altMena()){vypocetKVSR._decKurz=ucObjCenySouhrn1.KurzNaV;
}
else{vypocetKVSR._decKurz=1;
}
vypocetKVSR.Prepocet_KVSR_ZmenaSR(ucKalkVzorec1.AllDataKV._vypocetDataSetKV,ucSouhrnRozp1.AllDataSR._vypocetDataSetSR,_zpusobVypoctuKV,_zpusobVypoctuSR,decNewOC,iKodPolHeader,Vypocet_KVSR.enumTypZmeneneHodnotySR.ZakazkaOC);
// Results are written back into both value tables before the summary fields and both grids read
// them.
ucSouhrnRozp1.AllDataSR.UpdateVysledekVypoctuDoTabulkyHodnot();
ucKalkVzorec1.AllDataKV.UpdateVysledekVypoctuDoTabulkyHodnot();
NastavAllCenyDleSR2();
ucSouhrnRozp1.sR_Control1.AktualizujCeny(ucSouhrnRozp1.AllDataSR.VratAktualniCeny(),false);
ucKalkVzorec1.kV_Control1.AktualizujCeny(ucKalkVzorec1.AllDataKV.VratAktualniCeny(),false);
}
/// <summary>
/// Without subcontract editing rights, prices come from the stored totals instead. In KV mode
/// nothing is recomputed. SR_KV computes KV and SR separately, passing null for the other set.
/// Every other type computes both together.
/// </summary>
public void OsetriZmenuHodnotySR2(){
if(!VratJePovolenaEditaceSubdodavek()){NastavCenyVytahemZDat();
return;
}
vypocetKVSR._decKurz=ucObjCenySouhrn1.KurzNaV;
switch(_typCenyVar){case AspeSdilene.Enums.TypCeny_Varianta.TypCeny_KV:
break;
case AspeSdilene.Enums.TypCeny_Varianta.TypCeny_SR_KV:
vypocetKVSR.Prepocet_KVSR(ucKalkVzorec1.AllDataKV._vypocetDataSetKV,null,_zpusobVypoctuKV,_zpusobVypoctuSR);
vypocetKVSR.Prepocet_KVSR(null,ucSouhrnRozp1.AllDataSR._vypocetDataSetSR,_zpusobVypoctuKV,_zpusobVypoctuSR);
break;
default:
vypocetKVSR.Prepocet_KVSR(ucKalkVzorec1.AllDataKV._vypocetDataSetKV,ucSouhrnRozp1.AllDataSR._vypocetDataSetSR,_zpusobVypoctuKV,_zpusobVypoctuSR);
break;
}
NastavAllCenyDleSR2();
ucSouhrnRozp1.sR_Control1.AktualizujCeny(ucSouhrnRozp1.AllDataSR.VratAktualniCeny(),false);
ucKalkVzorec1.kV_Control1.AktualizujCeny(ucKalkVzorec1.AllDataKV.VratAktualniCeny(),false);
}
/// <summary>
/// Recomputes after one SR item changed. Both switch branches compute SR only, with KV passed as
/// null.
/// </summary>
public void ZmenaVybraneCenySR(decimal decNewOC,int iKodPolozky,Vypocet_KVSR.enumTypZmeneneHodnotySR typZmeneneHodnotySR){
vypocetKVSR._decKurz=ucObjCenySouhrn1.KurzNaV;
switch(_typCenyVar){case AspeSdilene.Enums.TypCeny_Varianta.TypCeny_KV:
vypocetKVSR.Prepocet_KVSR_ZmenaSR(null,ucSouhrnRozp1.AllDataSR._vypocetDataSetSR,_zpusobVypoctuKV,_zpusobVypoctuSR,decNewOC,iKodPolozky,typZmeneneHodnotySR);
ucSouhrnRozp1.AllDataSR.UpdateVysledekVypoctuDoTabulkyHodnot();
ucKalkVzorec1.AllDataKV.UpdateVysledekVypoctuDoTabulkyHodnot();
break;
default:
vypocetKVSR.Prepocet_KVSR_ZmenaSR(null,ucSouhrnRozp1.AllDataSR._vypocetDataSetSR,_zpusobVypoctuKV,_zpusobVypoctuSR,decNewOC,iKodPolozky,typZmeneneHodnotySR);
break;
}
ucSouhrnRozp1.AllDataSR.UpdateVysledekVypoctuDoTabulkyHodnot();
ucKalkVzorec1.AllDataKV.UpdateVysledekVypoctuDoTabulkyHodnot();
NastavAllCenyDleSR2();
ucSouhrnRozp1.sR_Control1.AktualizujCeny(ucSouhrnRozp1.AllDataSR.VratAktualniCeny(),false);
ucKalkVzorec1.kV_Control1.AktualizujCeny(ucKalkVzorec1.AllDataKV.VratAktualniCeny(),false);
ucSouhrnRozp1.AllDataSR.UpdateVysledekVypoctuDoTabulkyHodnot();
ucKalkVzorec1.AllDataKV.UpdateVysledekVypoctuDoTabulkyHodnot();
NastavAllCenyDleSR2();
ucSouhrnRozp1.sR_Control1.AktualizujCeny(ucSouhrnRozp1.AllDataSR.VratAktualniCeny(),false);
}
/// <summary>
/// DPH here uses the rates already held in _decSazba1..3, which NastavCenyVytahemZDat sets. Nothing
/// changes if there is no root row.
/// </summary>
public void NastavAllCenyDleSR2(){System.Data.DataRow[] adr=((DataTable)ucSouhrnRozp1.AllDataSR._vypocetDataSetSR.POL).Select("IsNull(k_predch, 0) = 0");
if(adr==null||adr.Length==0){return;
}
System.Data.DataRow dr=adr[0];
_decOC=(decimal)dr["OC"];
decTempNC=(decimal)dr["NC"];
_decNC=(decimal)dr["NC"];
_decOC_mena=(decimal)dr["oc_mena"];
_decZaklad1=(decimal)dr["Zaklad1"];
_decZaklad2=(decimal)dr["Zaklad2"];
_decZaklad3=(decimal)dr["Zaklad3"];
_decDph=((decimal)dr["Zaklad1"])*(_decSazba1/100)+((decimal)dr["Zaklad2"])*(_decSazba2/100)+((decimal)dr["Zaklad3"])*(_decSazba3/100);
_decCenaSDph=_decDph+_decOC;
NastavCenyVUdajichNaZakladeOCaNC();
}
public void NastavCenyVUdajichNaZakladeOCaNC(){
// For a subcontractor firm, only the currency OC total and the DPH sum are refreshed, and the
// other boxes keep their values.
if(RoleFirmy.TypFirmy()==AspeSdilene.Enums.TYP_FIRMY.TypFirmyDodavatelSubdod){
decTempMarze=_decOC-decTempNC;
ucObjCenySouhrn1.c1TextBoxOC_Celk_Mena.Value=_decOC_mena;
//aby se v deleniPRocentech cena dph nenulovala
_decCenaSDph=_decDph+_decOC;
}
else{decTempMarze=_decOC-decTempNC;
if((decimal)c1TextBox_OC.Value!=_decOC_mena){c1TextBox_OC.Value=_decOC_mena;
}
// For VAR_CT variants the displayed DPH is recomputed from the third base alone.
if(TypCeny==AspeSdilene.Enums.TypCeny_Varianta.TypCeny_VAR_CT){_decDph=_decZaklad3*(_decSazba3/100);
}
c1TextBox_DPH.Value=_decDph;
_decCenaSDph=_decDph+_decOC;
c1TextBox_CenaSDPH.Value=_decCenaSDph;
c1TextBox_Marze.Value=decTempMarze;
// Per-unit OC is OC divided by quantity, so 1000 over 4 gives 250. A zero quantity shows 0 through
// the catch.
try{ucObjCenySouhrn1.c1TextBoxOC_Mena.Value=_decOC/(decimal)ucObjCenySouhrn1.c1BoxMnozstvi.Value;
}catch(System.DivideByZeroException){ucObjCenySouhrn1.c1TextBoxOC_Mena.Value=0m;
}
c1TextBox_NC.Value=_decNC;
}
}
/// <summary>
/// Divides the source value by KurzNaV and rounds to 2 places, so 250 at a rate of 25 gives 10.00.
/// A non-decimal source or a zero rate sets DBNull and returns false.
/// </summary>
bool _CenyVlevoPodleKurzu(C1ExTextBox dest_c1,C1ExTextBox source_c1){try{dest_c1.Value=decimal.Round((decimal)source_c1.Value/ucObjCenySouhrn1.KurzNaV,2);
return true;
}catch(System.InvalidCastException){dest_c1.Value=System.DBNull.Value;
return false;
}catch(System.DivideByZeroException){dest_c1.Value=System.DBNull.Value;
return false;
}
}
/// <summary>
/// The change flag moves only outside initialisation.
/// </summary>
public void AktivujJeZmena(bool boolJeZmena){if(!_boolProbihaInit){_boolJeZmena=boolJeZmena;
}
}
/// <summary>
/// Subcontracts are loaded before KV, then SR, and only controls not yet loaded are touched.
/// </summary>
public void OsetriNenactenaDataProVypocty(){if(!ucKalkVzorec1._boolJizNacteno){if(!ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno){ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
}
ucKalkVzorec1.ZobrazAktualniData();
}
if(!ucSouhrnRozp1._boolJizNacteno){ucSouhrnRozp1.ZobrazAktualniData();
}
}
#region Zatřídění
/// <summary>
/// The classification control is created once and reused. It is hidden for new records and when the
/// stage has no classification links; otherwise it is initialised with the current write right and
/// shown.
/// </summary>
private void VytvorUCZatrideni(){
IEtapa etapa=Aktualni_IPrvek as IEtapa;
if(etapa.VratZa3dovac.ExistujiVazbyProZa3deni()){if(ucCisZatrideniCHK1==null){ucCisZatrideniCHK1=new ucCisZatrideniCHK();
ucCisZatrideniCHK1.Dock=DockStyle.Fill;
ucCisZatrideniCHK1.DockPadding.All=3;
ucCisZatrideniCHK1.Name="ucCisZatrideniCHK1";
tpZatrideni.Controls.Add(ucCisZatrideniCHK1);
}
if(!isNew()){ucCisZatrideniCHK1.InitUI(etapa.VratZa3dovac,KodVety,AktVarianta.KodVety);
ucCisZatrideniCHK1.Editovatelne=AspeClient.modulAspe.GlobalObj.PravoZapisu;
ucCisZatrideniCHK1.Show();
}
else{
// skrytí
ucCisZatrideniCHK1.Hide();
}
}
else{if(ucCisZatrideniCHK1!=null){ucCisZatrideniCHK1.Hide();
}
}
}
#endregion Zatřídění
private void tcUdajeObjektu_SelectedIndexChanged(object sender,System.EventArgs e){
var pageVybrana=tcUdajeObjektu.TabPages[tcUdajeObjektu.SelectedIndex];
// On the addenda tab the ZmenaDod flag is passed once and then reset.
if(tcUdajeObjektu.SelectedTab==tabPageDodatky){if(tabPageDodatky.Controls.Count>0){if(tabPageDodatky.Controls[0] is AspeClient.MR.dodatky.Dodatky){
var ddt=tabPageDodatky.Controls[0] as AspeClient.MR.dodatky.Dodatky;
ddt._IModulRozpocet=AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
ddt._Prepni(uzelVybrane.KodRStrom,ZmenaDod);
ZmenaDod=false;
}
}
}
// In KV mode, leaving the KV tab with unsaved KV changes asks the user. Cancel goes back to KV and
// stops. No rebinds and drops the pending flags. Yes raises clickUloz.
if(AktVarianta.TypCeny==AspeSdilene.Enums.TypCeny_Varianta.TypCeny_KV){// jen v tomhle režimu se musí osetřovat.
if(_bylaPageKV){if(pageVybrana!=tpKV){if(_boolJeZmena){if(ucKalkVzorec1.AllDataKV._boolZmenaKV){var resultDialog=MessageBox.Show(AspeClient.Rozpocet.StringResource.VratString("strDotazKV"),AspeClient.Rozpocet.StringResource.VratString("strHlava"),MessageBoxButtons.YesNoCancel);
if(resultDialog==DialogResult.Cancel){tcUdajeObjektu.SelectedTab=tpKV;
_bylaPageKV=true;
return;
}
else if(resultDialog==DialogResult.No){DoDatabindings(true);
ucKalkVzorec1.AllDataKV._boolProvestPriNacteniSavePrepoctu=false;
ucKalkVzorec1.AllDataKV._boolZmenaKV=false;
}
else{OnClickUloz(this,null);
ucKalkVzorec1.AllDataKV._boolZmenaKV=false;
}
}
}
}
}
// _bylaPageKV records whether KV was the tab last shown, and it is kept only in KV mode.
if(pageVybrana==tpKV){_bylaPageKV=true;
}
else{_bylaPageKV=false;
}
}
if(pageVybrana==tpZatrideni){VytvorUCZatrideni();
}
// Leaving the subcontract tab while a coefficient recompute is pending asks through
// SaveProAllKoef; Cancel returns to that tab.
if(pageVybrana!=tpSubdodavky&&_bylaPageSubdodavky){_bylaPageSubdodavky=false;
if(ucKalkVzorec1.AllDataKV._boolProvestPriNacteniSavePrepoctu){var resultDialogSubd=SaveProAllKoef(true);
if(resultDialogSubd==DialogResult.Cancel){tcUdajeObjektu.SelectedTab=tpSubdodavky;
return;
}
else if(resultDialogSubd==DialogResult.No){DoDatabindings(true);
ucKalkVzorec1.AllDataKV._boolProvestPriNacteniSavePrepoctu=false;
}
}
}
// The currency label is appended to the caption of SR grid column 4.
if(pageVybrana==tpSR){ucSouhrnRozp1.sR_Control1.FlexGrid1.Cols[4].Caption=StringResource.GetString("strOC")+" ["+ucObjCenySouhrn1.LabelMena.Text.Trim()+"]";
}
if(pageVybrana==tpSubdodavky){_bylaPageSubdodavky=true;
// On the first visit for these three price types, KV and SR are loaded and recomputed before the
// subcontracts are loaded. Later visits only recompute the tree.
if(!ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno){if(AktVarianta.TypCeny==AspeSdilene.Enums.TypCeny_Varianta.TypCeny_KV||AktVarianta.TypCeny==AspeSdilene.Enums.TypCeny_Varianta.TypCeny_SR_KV||AktVarianta.TypCeny==AspeSdilene.Enums.TypCeny_Varianta.TypCeny_VAR_CT){// prepocitani !!!!
if(!ucKalkVzorec1._boolJizNacteno){ucKalkVzorec1.ZobrazAktualniData();
}
if(!ucSouhrnRozp1._boolJizNacteno){ucSouhrnRozp1.ZobrazAktualniData();
}
NastavCeny();
ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
ucDodavatele1.udajeZakazka_Subdodavky1.PrepocetCenStromu(); // spusti prepocet kvuli podpokladum v pripade, ve pomocne matici mame jiny kurz a KV gridu
}
else{
ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
}
}
else{
ucDodavatele1.udajeZakazka_Subdodavky1.PrepocetCenStromu();
}
}
if(pageVybrana==tpKV||pageVybrana==tpSR){OsetreniPageKVneboSR();
}
}
/// <summary>
/// Loads KV and SR if needed. Subcontracts are loaded here only for types other than KV and SR_KV,
/// then prices are recomputed.
/// </summary>
public void OsetreniPageKVneboSR(){if(!ucKalkVzorec1._boolJizNacteno){ucKalkVzorec1.ZobrazAktualniData();
if(!ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno){if(AktVarianta.TypCeny!=AspeSdilene.Enums.TypCeny_Varianta.TypCeny_KV&&AktVarianta.TypCeny!=AspeSdilene.Enums.TypCeny_Varianta.TypCeny_SR_KV){ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
}
}
}
if(!ucSouhrnRozp1._boolJizNacteno){ucSouhrnRozp1.ZobrazAktualniData();
}
NastavCeny();
}
/// <summary>
/// Passes k_typ_pkv and the contract's k_provadi to the lookup filter. If either cast fails, for
/// example on DBNull, both parameters become null.
/// </summary>
private void ucAutoLookUpFirma_OnBeforeSelectRow(object sender,AspeClient.modulCiselniky.BeforeSelectRowArgs e){object iZakazka_K_DODAVATEL=((IZakazka)AktVarianta.Parent).VratVlastnost("k_provadi");
try{e.Param1=(int)Row0["k_typ_pkv"];
e.Param2=(int)iZakazka_K_DODAVATEL;
}catch(System.InvalidCastException){e.Param1=null;
e.Param2=null;
}
}
private void ucAutoLookUpTypKV_OnKodXChanged(object zdroj){}
public int VratKodDoC_KV_Seznam(){return ucKalkVzorec1._iKod_do_C_KV_SEZNAM;
}
/// <summary>
/// Applies only to PRIPRAVOVANA orders. A new object counts as lowest level, and an existing one
/// does when it has no tuEtapa successors. For other states the method returns false without
/// setting _objektNejnizsiUrovne.
/// </summary>
public bool VratJeObjektNejnizsiUrovne(){if(System.Convert.ToInt32((m_AktVarianta.Parent as IZakazka).VratVlastnost("typ_stav"))==(int)AspeSdilene.Enums.Zakazky_typ_stav.PRIPRAVOVANA){if(isNew()){_objektNejnizsiUrovne=true;
return _objektNejnizsiUrovne;
}
else{// onačili jsme, že objekt je nejnižší úrovně a píše se do něj a jsou v něm přiřazeny etapy 
if((m_Aktualni_IPrvek as IEtapa).PocetNasledniku(AspeSdilene.Enums.TYP_UZLU.tuEtapa)!=0){_objektNejnizsiUrovne=false;
return _objektNejnizsiUrovne;
}
else{_objektNejnizsiUrovne=true;
return _objektNejnizsiUrovne;
}
}
}
else{return false;
}
}
/// <summary>
/// Uses the same rule as VratJeObjektNejnizsiUrovne, but for orders in the Dokoncena state.
/// </summary>
public bool VratJeObjektNejnizsiUrovneDokoncenaStavba(){if(System.Convert.ToInt32((m_AktVarianta.Parent as IZakazka).VratVlastnost("typ_stav"))==(int)AspeSdilene.Enums.Zakazky_typ_stav.Dokoncena){if(isNew()){_objektNejnizsiUrovne=true;
return _objektNejnizsiUrovne;
}
else{// onačili jsme, že objekt je nejnižší úrovně a píše se do něj a jsou v něm přiřazeny etapy 
if((m_Aktualni_IPrvek as IEtapa).PocetNasledniku(AspeSdilene.Enums.TYP_UZLU.tuEtapa)!=0){_objektNejnizsiUrovne=false;
return _objektNejnizsiUrovne;
}
else{_objektNejnizsiUrovne=true;
return _objektNejnizsiUrovne;
}
}
}
else{return false;
}
}
#endregion pomocné metody
}
}
