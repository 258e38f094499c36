/*
 * Keeps the data for one object or stage in the SR (surcharge-rate) part of the budget editor,
 * including its coefficients and values. InitData runs first. It loads the SR items of one list
 * and the formulas, coefficients and values for the variant and object, and it keeps an untouched
 * copy of them. It then builds the calculation dataset (POL, r_sr_vzorce, r_sr_koef) that the
 * recalculation in hlavni works on. Price and formula edits are passed to hlavni to recalculate,
 * and the results are then copied back into r_sr_hodnoty. SaveData queues the differences between
 * the copy and the edited data into a multi-save batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using AspeClient.modulAspe;
using System.Windows.Forms;

using AspeShared;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.SR;
using AspeShared.Vypocet_KVSR.KV;

using AspeClient.modulAspe.UzitecneTridy.KVSR;

using AspeClient.Rozpocet.ucUdaje;

using AspeSdilene.Enums;

using AspeServer.Interface;
using AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV;


namespace AspeClient.Rozpocet.ucUdaje.Obj
{
  /// <summary>
  /// Serves both the SR control and the tree control interfaces. Every method except InitData
  /// expects InitData to have filled _dsSR and _datasetVzorceAKoef first, and most of them also
  /// need _vypocetDataSetSR.
  /// </summary>
  public class objDataSR : ISR_Control_Data, IKVSR_Control_Data
  {
      /// <summary>
      /// Key of the SR list whose items are loaded. InitData sets it.
      /// </summary>
      public int _iKod_do_C_SR_SEZNAM = 0;
      /// <summary>
      /// Working copy of the tables r_sr_vzorce, r_sr_koef and r_sr_hodnoty. It is edited in place
      /// by the change handlers and by SaveData.
      /// </summary>
      private System.Data.DataSet  _datasetVzorceAKoef = null;
      /// <summary>
      /// Snapshot taken right after loading. SaveData compares the working tables against it to
      /// find what changed.
      /// </summary>
      private System.Data.DataSet _OLD_datasetVzorceAKoef = null;
      /// <summary>
      /// The SR items of the list, sorted by setrid. UpdateVysledekVypoctuDoTabulkyHodnot relies on
      /// this row order matching the POL rows by index.
      /// </summary>
      private DataSet _dsSR = null;
      /// <summary>
      /// Must be assigned before InitData, which calls it straight away.
      /// </summary>
      public ucObjektUdaje hlavni = null;

      /// <summary>
      /// Price type passed to InitData and read only by JePovolenaEditace. The other methods check
      /// hlavni._typCenyVar instead.
      /// </summary>
      private TypCeny_Varianta _typCeny;

      /// <summary>
      /// Calculation dataset, either built by InitData or handed over by an existing stage through
      /// an out parameter.
      /// </summary>
      public VypocetniDataset_SR _vypocetDataSetSR = null;

      /// <summary>
      /// Set from hlavni in InitData. While it is false, JePovolenaEditace returns false for every
      /// cell.
      /// </summary>
      private bool _ObjektNejnizsiUrovne;

      #region IKVSR_Control_Data Members

      /// <summary>
      /// Loads all data for the given SR list, variant and object. boolJeToZakladani is passed on
      /// to the server query for formulas and coefficients. Whether a calculation dataset gets
      /// built depends on whether the element is new and on hlavni._typCenyVar.
      /// </summary>
      public void InitData(int iKod_do_C_SR_SEZNAM, int iKodVarianty,
                            TypCeny_Varianta  typCeny, int iKodObjektu, bool boolJeToZakladani)
      {
          // The return value of this call is not used here.
          hlavni.VratJePovolenaEditaceSubdodavek();
          if (hlavni.VratJeObjektNejnizsiUrovne())
              _ObjektNejnizsiUrovne = true;
          else
              _ObjektNejnizsiUrovne = false;

          _iKod_do_C_SR_SEZNAM = iKod_do_C_SR_SEZNAM;

          _typCeny = typCeny;          

          //nacist si polozky SR
          string[] sLoadVlastnosti = new string[6] { "kod", "k_predch", "k_typ_sr", "setrid", "vzorec", "typ_vypoctu" };
          // ORDER by setrid fixes the item order. POL is built in this same order later, and other
          // methods pair the two tables by row index.
          string sLoadWhere = "k_sr=" + iKod_do_C_SR_SEZNAM.ToString() + " ORDER by setrid";

          _dsSR = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_pol", sLoadVlastnosti, sLoadWhere);

          //rstrom ctene z etapy/varianty
          int iKodRstrom = -1;
          int iKodPredch = -1;

          // An existing element takes its tree keys from itself. A new one takes them from the
          // predecessor node selected in the tree.
          if (!hlavni.isNew())
          {
              // This requires the current element to implement IEtapa, because its properties are
              // read without a null check.
              IEtapa etapa = hlavni.Aktualni_IPrvek as IEtapa;
              //jedna se o etapu,
              //nacita se znaceni podle etapy
              iKodPredch = etapa.KodPredchudceRStrom;
              iKodRstrom = etapa.KodRStrom;
              
          }

          else
          {
              //rstrom nove pridavane etapy/pred.subjektu
              iKodPredch = hlavni.uzelPredchVybrane.KodPredchudceRStrom;
              iKodRstrom = hlavni.uzelPredchVybrane.KodRStrom;
          }

          // The result holds at least the tables r_sr_vzorce, r_sr_koef and r_sr_hodnoty, which
          // the rest of the class reads by name.
          _datasetVzorceAKoef = GlobalObj.modulAspeI.VratVzorceAKoefSRProVariantu2(iKod_do_C_SR_SEZNAM,
                                                                               iKodVarianty, 
                                                                               iKodObjektu,
                                                                               iKodRstrom,
                                                                               iKodPredch,
                                                                               boolJeToZakladani);
          // DataSet.Copy copies structure and rows, so later edits to the working tables leave
          // this snapshot unchanged.
          _OLD_datasetVzorceAKoef = _datasetVzorceAKoef.Copy();

          //nacist data pro vypocet
          //a inicializovat vypocetni dataset SR

          if (!hlavni.isNew() && hlavni._typCenyVar == TypCeny_Varianta.Poptavka)
          {
              //existujici etapa si vypocetni dataset SR vytvori sama
              IEtapa etapa = hlavni.Aktualni_IPrvek as IEtapa;

              // An existing element priced as Poptavka fills _vypocetDataSetSR itself through the
              // out parameter. The early return then skips the local build below.
              IDatasety_KVSR i = etapa as IDatasety_KVSR;
              i.SR_VytvorVypocetniDataset(out _vypocetDataSetSR,
                                             _iKod_do_C_SR_SEZNAM, 
                                             iKodVarianty);
              return;
          }

          // The local build runs for a new element, or for an existing one whose price type is
          // neither Prekalkulace nor Oceneni. For an existing element with one of those two types,
          // InitData leaves _vypocetDataSetSR as it was.
          if (hlavni.isNew() ||
              (hlavni._typCenyVar != TypCeny_Varianta.Prekalkulace &&
               hlavni._typCenyVar != TypCeny_Varianta.Oceneni))
          {
              // Releases the dataset from an earlier InitData call before replacing it.
              if (_vypocetDataSetSR != null)
                  _vypocetDataSetSR.Dispose();
              _vypocetDataSetSR = new VypocetniDataset_SR();


              DataRow row = null;
              DataRow[] rowyVzorce = null;
              string[] smda = new string[1] { "znacka" };
              DataRow rowCSR = null;

              #region POL

              // One view is reused for every item, with only its RowFilter changed, to look up the
              // stored values of each SR type.
              DataView SRhodnoty = new DataView(_datasetVzorceAKoef.Tables["r_sr_hodnoty"]);
              
              // Adds one POL row per SR item, in the same order as _dsSR.
              foreach (DataRow mrow in _dsSR.Tables[0].Rows)
              {
                  row = _vypocetDataSetSR.POL.NewPOLRow();
                  row["kod"] = (int)mrow["kod"];
                  row["k_predch"] = mrow["k_predch"];
                  row["typ_vypoctu"] = Convert.ToInt32(mrow["typ_vypoctu"]);
                  // Links the item to the first formula whose k_psr equals the item key. If no
                  // formula matches, k_vzorec stays unset.
                  rowyVzorce = _datasetVzorceAKoef.Tables["r_sr_vzorce"].Select(string.Format("k_psr = {0}", ((int)mrow["kod"]).ToString()));
                  if (rowyVzorce != null && rowyVzorce.Length != 0)
                      row["k_vzorec"] = (int)rowyVzorce[0]["kod"];

                  // Only the first value row for the item's SR type is used. When none exists, the
                  // price columns keep their defaults.
                  SRhodnoty.RowFilter = string.Format("k_typ_sr = {0}", (int)mrow["k_typ_sr"]);
                  if (SRhodnoty.Count > 0)
                  {
                      row["oc"] = (decimal)SRhodnoty[0]["oc"];
                      row["nc"] = (decimal)SRhodnoty[0]["nc"];
                      row["oc_mena"] = (decimal)SRhodnoty[0]["oc_mena"];
                      row["zaklad1"] = (decimal)SRhodnoty[0]["zaklad1"];
                      row["zaklad2"] = (decimal)SRhodnoty[0]["zaklad2"];
                      row["zaklad3"] = (decimal)SRhodnoty[0]["zaklad3"];
                  }


                  // Makes one lookup per item to get the type's znacka. Rows[0] requires that a
                  // c_sr_typy row exists for every k_typ_sr.
                  rowCSR = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_typy",
                                                                       (int)mrow["k_typ_sr"],
                                                                       smda).Tables[0].Rows[0];

                  row["znacka"] =  (string)rowCSR["znacka"];

                  row["k_typ_sr"] = mrow["k_typ_sr"];

                  _vypocetDataSetSR.Tables["POL"].Rows.Add(row);
              }
              #endregion
              #region VZORCE

              // Copies every loaded formula into the calculation dataset unchanged.
              foreach (DataRow mrow in _datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows)
              {
                  row = _vypocetDataSetSR.r_sr_vzorce.Newr_sr_vzorceRow();
                  row["kod"] = (int)mrow["kod"];
                  row["vzorec"] = (string)mrow["vzorec"];

                  _vypocetDataSetSR.Tables["r_sr_vzorce"].Rows.Add(row);
              }

              #endregion
              #region KOEFICIENTY

              //pokud jde o otevirani existujici etapy, rovnou vezmeme jeji prvek
              IPrvek prvek;
              // Picks the element where the coefficient walk starts: the open element, or else the
              // stage found by tree keys. If the keys equal the variant's own, the walk starts at
              // the variant and adds no coefficients.
              if(! hlavni.isNew())
              {
                  prvek = hlavni.Aktualni_IPrvek;
              }
                  
              else
              {
                  //jinak bude vybrany v pridavani novych etap
                  //a ze stromu
                  if (iKodRstrom != hlavni.AktVarianta.KodRStrom)
                  {
                      // Looks up the stage under the variant by the tree keys taken from the
                      // selected predecessor node.
                      prvek = hlavni.AktVarianta.VratEtapu(iKodRstrom, iKodPredch);
                  }
                  else
                      prvek = hlavni.AktVarianta;
              }
                  

              //prochazi se od prvku smerem nahoru az k variante
              while (prvek.TypPrvku != TYP_UZLU.Variantu)
              {
                  // Each level of the walk scans all loaded coefficients. For example, with stage
                  // E2 under stage E1 under the variant, E2's own rows (typ_vety 1 and k_vety
                  // equal to E2.KodVety) are added first. E1's rows are then added only for
                  // formula and znacka pairs not yet present. The nearest stage therefore wins.
                  foreach (DataRow mrow in _datasetVzorceAKoef.Tables["r_sr_koef"].Rows)
                  {
                      if (prvek.TypPrvku == TYP_UZLU.Etapa)
                      {
                          //jde o etapu a hodnota typ_vety je 1 -> to znamena, ze koeficienty priradime
                          //jen pokud je kod etapy a k_vety shodny
                          if (Convert.ToInt32(mrow["typ_vety"]) == 1 &&
                              ((int)mrow["k_vety"] == ((IEtapa)prvek).KodVety))
                          {
                              // existuji li dva koeficienty se stejnou znackou, vezme se jen prvni
                              if (_vypocetDataSetSR.r_sr_koef.Select(string.Format("k_vzorec = {0} AND TRIM(znacka) = '{1}'",
                                                            ((int)mrow["k_vzorec"]).ToString(),
                                                            ((string)mrow["znacka"]).Trim())).Length == 0)
                              {
                                  row = _vypocetDataSetSR.r_sr_koef.Newr_sr_koefRow();

                                  row["k_vzorec"] = (int)mrow["k_vzorec"];
                                  row["koef"] = (decimal)mrow["koef"];

                                  row["znacka"] = ((string)mrow["znacka"]);



                                  _vypocetDataSetSR.r_sr_koef.Rows.Add(row);
                              }
                          }
                      }
                      else
                      {
                          //koeficient s typ_vety 0 se prevezme jen tehdy, neexistuje-li
                          //pro stejny vzorec a znacku koeficient etapy (typ_vety 1)
                          if (Convert.ToInt32(mrow["typ_vety"]) == 0)
                          {
                              // General rows (typ_vety 0) are taken at levels that are not stages.
                              // This check is made against the loaded table, not the rows already
                              // added, so a stage row with the same formula and znacka from any
                              // stage blocks the general row.
                              if (_datasetVzorceAKoef.Tables["r_sr_koef"].Select(string.Format("k_vzorec = {0} AND typ_vety = {1} AND znacka = '{2}'",
                                                                                       ((int)mrow["k_vzorec"]).ToString(),
                                                                                       1,
                                                                                       (string)mrow["znacka"])).Length == 0)
                              {
                                  row = _vypocetDataSetSR.r_sr_koef.Newr_sr_koefRow();

                                  row["k_vzorec"] = (int)mrow["k_vzorec"];
                                  row["koef"] = (decimal)mrow["koef"];

                                  row["znacka"] = ((string)mrow["znacka"]);



                                  _vypocetDataSetSR.r_sr_koef.Rows.Add(row);
                              }
                          }
                      }
                  }

                  // Moves one level up. The loop ends when it reaches the variant node.
                  prvek = prvek.Parent;
              }

              #endregion
          }
      }
      

      /// <summary>
      /// Uklada vysledek vypoctu z komponentu VypocetniTridySR
      /// (VypocetniDataset_SR) do datasetu, ktery ma strukturu
      /// r_sr_hodnoty
      /// </summary>
      public void UpdateVysledekVypoctuDoTabulkyHodnot()
      {
          // Copies prices from POL back into r_sr_hodnoty, one item at a time, matching POL row i
          // to _dsSR row i.
          DataRow rowPol = null;
          DataRow rowHod = null;
          DataRow rowHodZmena = null;
          DataView SRhodnoty = new DataView(_datasetVzorceAKoef.Tables["r_sr_hodnoty"]);

          // Goes from the last item to the first. Index i is valid for both tables only because
          // POL was built in the same order as _dsSR.
          for (int i = _dsSR.Tables[0].Rows.Count - 1; i >= 0; i--)
          {
              rowPol = _dsSR.Tables[0].Rows[i];

              SRhodnoty.RowFilter = string.Format("k_typ_sr = {0}", (int)rowPol["k_typ_sr"]);
              rowHod = _vypocetDataSetSR.POL.Rows[i];
              // A value row is kept if the price type is Prekalkulace or Nabidka, or if the item
              // is ProjektovaSR. SeZadaniDilKalkul items are never kept, and TaktovanaPrace items
              // are kept only at top level. For example, a TaktovanaPrace item with a parent
              // always goes to the else branch.
              if ((hlavni._typCenyVar == TypCeny_Varianta.Prekalkulace ||
                   hlavni._typCenyVar == TypCeny_Varianta.Nabidka ||
                   (int)rowHod["typ_vypoctu"] == (int)TypVypoctuSR.ProjektovaSR) &&
                  (int)rowHod["typ_vypoctu"] != (int)TypVypoctuSR.SeZadaniDilKalkul &&
                  ((int)rowHod["typ_vypoctu"] != (int)TypVypoctuSR.TaktovanaPrace ||
                   rowHod["k_predch"] == System.DBNull.Value))
              {
                  // An existing value row for the SR type is overwritten in place with all six
                  // price columns.
                  if (SRhodnoty.Count > 0)
                  {
                      SRhodnoty[0]["nc"] = (decimal)rowHod["nc"];
                      SRhodnoty[0]["oc"] = (decimal)rowHod["oc"];
                      SRhodnoty[0]["oc_mena"] = (decimal)rowHod["oc_mena"];
                      SRhodnoty[0]["zaklad1"] = (decimal)rowHod["zaklad1"];
                      SRhodnoty[0]["zaklad2"] = (decimal)rowHod["zaklad2"];
                      SRhodnoty[0]["zaklad3"] = (decimal)rowHod["zaklad3"];
                  }

                  else
                      if ((decimal)rowHod["nc"] != 0 ||
                          (decimal)rowHod["oc"] != 0 ||
                          (decimal)rowHod["oc_mena"] != 0 ||
                          (decimal)rowHod["zaklad1"] != 0 ||
                          (decimal)rowHod["zaklad2"] != 0 ||
                          (decimal)rowHod["zaklad3"] != 0)
                      {
                          // A new value row is created only if at least one of the six values is
                          // nonzero. An all-zero result adds nothing.
                          rowHodZmena = _datasetVzorceAKoef.Tables["r_sr_hodnoty"].NewRow();
                          rowHodZmena["k_typ_sr"] = (int)rowPol["k_typ_sr"];
                          rowHodZmena["nc"] = (decimal)rowHod["nc"];
                          rowHodZmena["oc"] = (decimal)rowHod["oc"];
                          rowHodZmena["oc_mena"] = (decimal)rowHod["oc_mena"];
                          rowHodZmena["zaklad1"] = (decimal)rowHod["zaklad1"];
                          rowHodZmena["zaklad2"] = (decimal)rowHod["zaklad2"];
                          rowHodZmena["zaklad3"] = (decimal)rowHod["zaklad3"];

                          _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows.Add(rowHodZmena);
                      }
              }
              else
              {
                  //existuje-li pro tuto polozku zaznam v r_sr_hodnoty, smazeme jej
                  if (SRhodnoty.Count > 0)
                  {
                      // Removes the first row of the SR type, the same row the view found.
                      DataRow row = _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Select(string.Format("k_typ_sr = {0}", (int)rowPol["k_typ_sr"]))[0];
                      _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows.Remove(row);
                  }

              }
          }
      }

      /// <summary>
      /// Osetreni zmeny ceny v editovatelne tabulce 
      /// </summary>
      /// <param name="iKodRadku">kod v c_sr_pol</param>
      /// <param name="decNoveCena">hodnota nove zadane ceny</param>
      /// <param name="sloupecStromu">sloupec, kde byla provedena zmena</param>
      public void OsetritZmenuCeny(int iKodRadku, decimal decNoveCena, SloupceSR_Ext sloupecStromu)
      {
          // Maps the edited grid column to the kind of value change for the recalculation. Any
          // other column returns early and nothing changes.
          enumTypZmeneneHodnotySR  typZmenyHodnoty;
          switch (sloupecStromu)
          {
              case SloupceSR_Ext.Oc:
                  typZmenyHodnoty = enumTypZmeneneHodnotySR.OC_mena;
                  break;
              case SloupceSR_Ext.Oc_SR_D  :
                  typZmenyHodnoty =  enumTypZmeneneHodnotySR.OC;
                  break;
              case SloupceSR_Ext.Zaklad :
                  typZmenyHodnoty =  enumTypZmeneneHodnotySR.NC;
                  break;
              case SloupceSR_Ext.SA  :
                  typZmenyHodnoty =  enumTypZmeneneHodnotySR.HSR;
                  break;
              case SloupceSR_Ext.C  :
                  typZmenyHodnoty = enumTypZmeneneHodnotySR.MSR;
                  break;
              case SloupceSR_Ext.ZakladPrace  :
                  typZmenyHodnoty =  enumTypZmeneneHodnotySR.Zaklad2;
                  break;
              case SloupceSR_Ext.ZakladMech :
                  typZmenyHodnoty =  enumTypZmeneneHodnotySR.Zaklad3;
                  break;
              default :
                  return;
                  
          }

          // The order matters: mark the element changed, apply the new price to the given row,
          // recalculate, and then write the results to r_sr_hodnoty.
          hlavni.AktivujJeZmena(true);
          hlavni.ZmenaVybraneCenySR(decNoveCena, iKodRadku, typZmenyHodnoty);
          hlavni.OsetriZmenuHodnotySR2();
          UpdateVysledekVypoctuDoTabulkyHodnot();


      }

      /// <summary>
      /// Returns a new SR_Dataset with one CENY row per POL row, holding the current prices. The
      /// mixed-case names such as OC_mena still resolve, because DataTable column lookup falls back
      /// to case-insensitive matching.
      /// </summary>
      public SR_Dataset VratAktualniCeny()
      {
          SR_Dataset ds = new SR_Dataset();
          DataRow rowVyt = null;

          foreach (DataRow rowHod in _vypocetDataSetSR.Tables["POL"].Rows)
          {
              rowVyt = ds.CENY.NewRow();
              rowVyt["kod"] = (int)rowHod["kod"];
              rowVyt["OC_mena"] = (decimal)rowHod["OC_mena"];
              rowVyt["OC"] = (decimal)rowHod["OC"];
              rowVyt["NC"] = (decimal)rowHod["NC"];
              rowVyt["Zaklad1"] = (decimal)rowHod["Zaklad1"];
              rowVyt["Zaklad2"] = (decimal)rowHod["Zaklad2"];
              rowVyt["Zaklad3"] = (decimal)rowHod["Zaklad3"];


              ds.CENY.Rows.Add(rowVyt);
          }

          return ds;
      }
     
      /// <summary>
      /// Returns null. The actual saving goes through the overload that takes a CSaveMultiPriprava.
      /// </summary>
      public DataSet SaveData()
      {


          return null;
      }
      /// <summary>
      /// Queues changes to formulas, coefficients and values into MultiSejvik by comparing the
      /// working tables with the snapshot. The working tables are pruned and accepted along the
      /// way.
      /// </summary>
      public void SaveData(CSaveMultiPriprava MultiSejvik)
      {
          // If any step throws, the finally block clears everything queued in MultiSejvik and the
          // exception still propagates.
          bool ok = false;
          try
          {

              CPrvekSaveMultiPriprava PrvekSaveMultiPriprava=null;
              
              // Formulas and coefficients are queued only if the snapshot held at least one
              // formula.
              if (_OLD_datasetVzorceAKoef != null &&
                  _OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"] != null &&
                  _OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows.Count > 0)
              {
              PrvekSaveMultiPriprava = MultiSejvik.NovyPrvek("r_sr_vzorce"); 

              PrvekSaveMultiPriprava.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_sr_vzorce"], _datasetVzorceAKoef.Tables["r_sr_vzorce"]);
              // Links r_sr_koef to r_sr_vzorce through k_vzorec, so coefficient rows can refer to
              // the keys of saved formulas.
              PrvekSaveMultiPriprava.PridejVazbuNaJinyPrvek("r_sr_koef","k_vzorec" );

              PrvekSaveMultiPriprava = MultiSejvik.NovyPrvek("r_sr_koef");

              //koeficienty bez znacky se neukladaji
              for (int e = 0; e < _datasetVzorceAKoef.Tables["r_sr_koef"].Rows.Count; e++)
              {
                  DataRow row = null;
                  // A coefficient whose znacka is DBNull, empty or only spaces is deleted.
                  row = _datasetVzorceAKoef.Tables["r_sr_koef"].Rows[e];
                  if (((row["znacka"] == System.DBNull.Value ? "" : ((string)row["znacka"]).Trim())) == "")
                      row.Delete();
              }
              // AcceptChanges drops the deleted rows and marks the rest unchanged. The comparison
              // therefore works against the snapshot, not against row states.
              _datasetVzorceAKoef.Tables["r_sr_koef"].AcceptChanges();
              PrvekSaveMultiPriprava.PridatTabulkuPorovnanim(_OLD_datasetVzorceAKoef.Tables["r_sr_koef"], _datasetVzorceAKoef.Tables["r_sr_koef"]);
              }

              if (_OLD_datasetVzorceAKoef != null)
              {
                  for (int e = 0; e < _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows.Count; e++)
                  {
                      DataRow row = null;
                      row = _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows[e];
                      // A value row is dropped when both oc and nc are zero, even if another
                      // column is nonzero. For example, oc 0, nc 0 and zaklad1 5 is still dropped.
                      if (((decimal)(row["oc"]) == 0) && ((decimal)(row["nc"])) == 0)
                      {
                          _datasetVzorceAKoef.Tables["r_sr_hodnoty"].Rows[e].Delete();
                      }
                  }
                  _datasetVzorceAKoef.Tables["r_sr_hodnoty"].AcceptChanges();
                  
                  
                  PrvekSaveMultiPriprava = MultiSejvik.NovyPrvek("r_sr_hodnoty");
                  // Compares value rows by k_typ_sr, keeping the original key of each matched row.
                  PrvekSaveMultiPriprava.PridatTabulkuPorovnanimSeZachovanimPuvodnihoKodu(
                      _OLD_datasetVzorceAKoef.Tables["r_sr_hodnoty"],
                      _datasetVzorceAKoef.Tables["r_sr_hodnoty"],
                      "k_typ_sr");
              }
              // Reached only if every step above succeeded, which stops the finally block from
              // clearing the batch.
              ok = true;
          }
          finally
          {
              if (!ok)
                  MultiSejvik.RemoveAllData();
          }
      }

      #endregion

      #region IKVSR_Control_Data Members


      /// <summary>
      /// Builds the dataset shown in the tree. It holds one PolozkyStromu row per SR item, every
      /// loaded formula with trimmed text, and the coefficients currently in the calculation
      /// dataset rather than the raw loaded ones.
      /// </summary>
      public AspeClient.modulAspe.UzitecneTridy.KVSR.KVSR_Dataset VratDataStromu()
      {
          AspeClient.modulAspe.UzitecneTridy.KVSR.KVSR_Dataset dskvsr = new AspeClient.modulAspe.UzitecneTridy.KVSR.KVSR_Dataset();
          #region POL
          string[] sLoadVlastnosti = new string[] { "znacka", "nazev", "k_ikona" };
          DataRow row = null;
          DataRow[] rowyVzorec = null;
          

          foreach (DataRow mrow in _dsSR.Tables[0].Rows)
          {
              // Makes one lookup per item for the type's mark, name and icon. This assumes the
              // c_sr_typy row exists.
              row = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_sr_typy",(int)mrow["k_typ_sr"], sLoadVlastnosti).Tables[0].Rows[0];

              DataRow row2 = null;
              
              row2 = dskvsr.PolozkyStromu.NewRow();
              row2["kod"] = (int)mrow["kod"];
              row2["k_predch"] = mrow["k_predch"];
              row2["znacka"] = (string)row["znacka"];
              row2["popis"] = GlobalObj.VratJakoTextIDBnull(row["nazev"]);
              // infocislo carries the item's typ_vypoctu as a number.
              row2["infocislo"] = Convert.ToInt32(mrow["typ_vypoctu"]);
	          // A type without an icon gets icon key 1.
	          if (row["k_ikona"] == DBNull.Value)
	              row2["k_ikona"] = 1;
	          else
		        row2["k_ikona"] = (int)row["k_ikona"];

              dskvsr.PolozkyStromu.Rows.Add(row2);

              //vzorce a koeficienty
              rowyVzorec = _datasetVzorceAKoef.Tables["r_sr_vzorce"].Select(
                                                    string.Format("k_psr = {0}", (int)mrow["kod"]));
              // The formula link is the first formula whose k_psr is the item key. It is set after
              // the row has already been added to the table.
              if (rowyVzorec != null && rowyVzorec.Length != 0)
                  row2["k_vzorec"] = (int)rowyVzorec[0]["kod"];
              
              
          }

          #endregion
          #region r_sr_vzorce
          foreach (DataRow mrow in _datasetVzorceAKoef.Tables["r_sr_vzorce"].Rows)
          {
              dskvsr.Vzorce.AddVzorceRow((int)mrow["kod"],
                            Convert.ToString(mrow["vzorec"]).Trim());
          }
          #endregion
          #region r_sr_koef
          // Requires _vypocetDataSetSR to exist, so this fails if InitData did not build or
          // receive it.
          foreach (DataRow mrow in _vypocetDataSetSR.r_sr_koef.Rows)
          {
              DataRow row2 = null;
              row2 = dskvsr.Koeficienty.NewRow();

              row2["k_vzorec"] = (int)mrow["k_vzorec"];
              row2["koef"] = (decimal)mrow["koef"];
              row2["znacka"] = ((string)mrow["znacka"]);


              dskvsr.Koeficienty.Rows.Add(row2);
          }
          #endregion

          return dskvsr;
      }



      /// <summary>
      /// Handles an edited formula. tableKoef maps each mark in the new formula to its decimal
      /// value. The method updates the loaded coefficients, sets the new formula text, rebuilds
      /// that formula's calculation coefficients and recalculates for some price types.
      /// </summary>
      public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec,
          Hashtable tableKoef)
      {
          // Returns without changes if the formula key is not among the loaded formulas.
          DataRow[] selRows = _datasetVzorceAKoef.Tables["r_sr_vzorce"].Select(string.Format("kod = {0}",
                                                    ((int)iKodVzorce).ToString()));
          if (selRows == null || selRows.Length == 0)
              return;

          //najit v _datasetVzorceAKoef koeficienty modifikovaneho vzorce
          //a v nich udelat pripadnou zmenu
          string strfind = string.Format("k_vzorec = {0} AND (typ_vety = {1} OR (typ_vety = {2} AND k_vety = {3}))",
              ((int)iKodVzorce).ToString(), 0, 1, hlavni._KodObjektu);


          
          //najit tyto radky a projit je (pripadne
          //zmenit hodnotu nebo smazat)

          DataRow[] selRows2 = _datasetVzorceAKoef.Tables["r_sr_koef"].Select(strfind);
          if (selRows2 == null)
              return;
          // Each general coefficient, and each stage coefficient keyed by hlavni._KodObjektu, is
          // matched by trimmed znacka against tableKoef. Keys in tableKoef that match no existing
          // row are not added by this loop. For example, if the formula is now a*c and the rows
          // are a and b, then b is deleted and c is not created.
          for (int i = 0; i < selRows2.Length; i++)
          {

              DataRow row = selRows2[i];
              bool existuje = false;
              var hta = tableKoef.GetEnumerator();
              while (hta.MoveNext())
              {
                  // A stage coefficient with a matching mark takes the new value directly.
                  if (((string)row["znacka"]).Trim() ==  ((string)hta.Key).Trim())
                  {
                      if (Convert.ToInt32(row["typ_vety"]) == 1)
                      {
                          //existuje znacka v etape, uprav hodnotu
                          row["koef"] = (decimal)hta.Value;
                          existuje = true;
                          break;
                      }
                      // A general coefficient keeps its value. If the new value differs and no
                      // stage coefficient for this object has the mark, a new row with the new
                      // value is added instead.
                      if (Convert.ToInt32(row["typ_vety"]) == 0)
                      {
                          //hodnota se zmenila a pro etapu neexistuje koeficient se stejnou
                          //znackou, pak definuj novy koeficient
                          if ((decimal)row["koef"] != (decimal)hta.Value &&
                              _datasetVzorceAKoef.Tables["r_sr_koef"].Select(string.Format("k_vzorec = {0} AND (typ_vety = {1} AND k_vety = {2} AND znacka = '{3}')",
                                  ((int)iKodVzorce).ToString(), 1, hlavni._KodObjektu, (string)row["znacka"])).Length == 0)
                          {
                              DataRow newRow = _datasetVzorceAKoef.Tables["r_sr_koef"].NewRow();
                              newRow["k_vzorec"] = (int)iKodVzorce;
                              newRow["znacka"] = ((string)hta.Key).Trim();

                              newRow["koef"] = (decimal)hta.Value;
                              _datasetVzorceAKoef.Tables["r_sr_koef"].Rows.Add(newRow);

                              existuje = true;
                              break;
                          }
                          // A general row whose mark is still in the formula is kept even when no
                          // new row was created.
                          existuje = true;
                          break;
                      }
                  }
              }
              // The mark no longer appears in the formula, so its coefficient is removed.
              if (!existuje)
              {
                  //znacka uz ve vzorci neni => 
                  //koeficient muzu smazat
                  row.Delete(); 
              }
          }

          // Makes the deletions final, so the loops below never read fields from a row in the
          // Deleted state.
          _datasetVzorceAKoef.Tables["r_sr_koef"].AcceptChanges();


          // Updates the formula text only in the calculation dataset. Indexing [0] assumes the
          // formula is present there.
          selRows = _vypocetDataSetSR.r_sr_vzorce.Select(string.Format("kod = {0}", ((int)iKodVzorce).ToString()) );
          selRows[0]["vzorec"] = (string)novyVzorec;
          _vypocetDataSetSR.r_sr_vzorce.AcceptChanges();

          //smazat koeficienty vzorce ve vypocetnim datasetu

          DataRow[] selRows1 = _vypocetDataSetSR.r_sr_koef.Select(string.Format("k_vzorec = {0}", ((int)iKodVzorce).ToString()));
          // Clears every calculation coefficient of this formula before the coefficients are
          // copied again below.
          if (selRows1 != null && selRows1.Length != 0)
          {
              for (int i = 0; i < selRows1.Length; i++)
              {
                  DataRow row = (DataRow)selRows1[i];
                  row.Delete();
              }
          }
          _vypocetDataSetSR.r_sr_koef.AcceptChanges();
          


          #region koeficienty, ktere budou do vypocetniho datasetu nove pridany
          // Stage coefficients (typ_vety 1) are copied first. General ones follow only where no
          // stage coefficient shares the same formula and znacka, which gives stage values
          // priority, as in InitData.
          foreach (DataRow row in _datasetVzorceAKoef.Tables["r_sr_koef"].Rows)
          {
              if (Convert.ToInt32(row["typ_vety"]) == 1)
              {
                  DataRow newRow = _vypocetDataSetSR.r_sr_koef.Newr_sr_koefRow();
                  newRow["k_vzorec"] = (int)row["k_vzorec"];

                  newRow["koef"] = (decimal)row["koef"];

                  newRow["znacka"] = (string)row["znacka"];
                  _vypocetDataSetSR.r_sr_koef.Rows.Add(newRow);
              }

          }
          foreach (DataRow row in _datasetVzorceAKoef.Tables["r_sr_koef"].Rows)
          {
              if (Convert.ToInt32(row["typ_vety"]) == 0)
              {
                  //neni tam koeficient etapy se stejnou znackou, ktery
                  //ma prednost
                  if (_datasetVzorceAKoef.Tables["r_sr_koef"].Select(string.Format("k_vzorec = {0} AND typ_vety = {1} AND znacka = '{2}'",
                                      ((int)row["k_vzorec"]).ToString(), 1, (string)row["znacka"])).Length == 0)
                  {
                      DataRow newRow = _vypocetDataSetSR.r_sr_koef.Newr_sr_koefRow();
                      newRow["k_vzorec"] = (int)row["k_vzorec"];

                      newRow["koef"] = (decimal)row["koef"];

                      newRow["znacka"] = (string)row["znacka"];
                      _vypocetDataSetSR.r_sr_koef.Rows.Add(newRow);
                  }
              }

          }
          
          #endregion

          // Marks the rebuilt coefficient rows as unchanged.
          _vypocetDataSetSR.r_sr_koef.AcceptChanges();

          //tady prepocitej
          if (hlavni._typCenyVar == TypCeny_Varianta.Oceneni || hlavni._typCenyVar == TypCeny_Varianta.Prekalkulace)
          {
              hlavni.AktivujJeZmena(true);
              hlavni.NastavCeny();
              hlavni.OsetriZmenuHodnotySR2();
              UpdateVysledekVypoctuDoTabulkyHodnot();
              return;
          }
          else if (hlavni._typCenyVar == TypCeny_Varianta.Poptavka)
          {
              hlavni.AktivujJeZmena(true);
              hlavni.NastavCeny();
              hlavni.vypocetKVSR.Prepocet_KVSR(null, hlavni.ucSouhrnRozp1.AllDataSR._vypocetDataSetSR, hlavni._zpusobVypoctuKV, 
                  hlavni._zpusobVypoctuSR);
              hlavni.OsetriZmenuHodnotySR2();
              UpdateVysledekVypoctuDoTabulkyHodnot();
          }
      }

      /// <summary>
      /// Decides whether a grid cell of an SR item may be edited. The rules depend on the item's
      /// typ_vypoctu, the price type passed to InitData and the column.
      /// </summary>
      public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
      {
          
          // Only an object at the lowest level has editable cells.
          if (_ObjektNejnizsiUrovne)
          {
              // The column index is read directly as a SloupceSR_Ext value.
              SloupceSR_Ext sloupec =  (SloupceSR_Ext)iIndexSloupce;

              // Returns false for a row key that is not among the loaded items.
              DataRow[] selRows = _dsSR.Tables[0].Select("kod = " + iKodRadku.ToString());
              if (selRows == null || selRows.Length == 0)
                  return false;

              TypVypoctuSR typ_vypoctu = (TypVypoctuSR)Convert.ToInt32(selRows[0]["typ_vypoctu"]);
              // ProjektovaSR items are editable under Prekalkulace, Oceneni or Poptavka, in the
              // price columns other than Zaklad.
              if(typ_vypoctu == TypVypoctuSR.ProjektovaSR)
              {
                  if ((_typCeny == TypCeny_Varianta.Prekalkulace || _typCeny == TypCeny_Varianta.Oceneni || _typCeny == TypCeny_Varianta.Poptavka) &&
                      (sloupec == SloupceSR_Ext.Oc || sloupec == SloupceSR_Ext.Oc_SR_D ||
                      sloupec == SloupceSR_Ext.SA ||
                      sloupec == SloupceSR_Ext.C || sloupec == SloupceSR_Ext.ZakladPrace ||
                      sloupec == SloupceSR_Ext.ZakladMech))
                      return true;
                  
              }
              else if (typ_vypoctu == TypVypoctuSR.VypocitavanaSR)
              {
                  // VypocitavanaSR items are editable only under Prekalkulace. The check then
                  // looks at the other items that share the same parent.
                  if (_typCeny == TypCeny_Varianta.Prekalkulace &&
                      (sloupec == SloupceSR_Ext.Oc || sloupec == SloupceSR_Ext.Oc_SR_D ||
                               sloupec == SloupceSR_Ext.SA ||
                               sloupec == SloupceSR_Ext.C || sloupec == SloupceSR_Ext.ZakladPrace ||
                               sloupec == SloupceSR_Ext.ZakladMech))
                  {
                      DataRow[] dr = _dsSR.Tables[0].Select("k_predch = "+ selRows[0]["k_predch"].ToString());
                      if (dr == null || dr.Length == 0)
                      {
                          return false;
                      }

                      // The item itself is among its siblings, so this loop always finds a match.
                      // For example, with siblings A and B both VypocitavanaSR, A is read-only and
                      // B is editable.
                      for (int i = 0; i < dr.Length; i++ )
                      {
                          //editovat nelze prvni polozku se stejnym typem vypoctu ve skupine
                          if (typ_vypoctu.Equals((TypVypoctuSR)Convert.ToInt32(dr[i]["typ_vypoctu"])))
                          {
                              if (selRows[0] != dr[i])
                                  return true;
                              else
                                  return false;
                          }
                      }
                  }
              }
              else if (typ_vypoctu == TypVypoctuSR.TaktovanaPrace)
              {
                  // A TaktovanaPrace item is editable only at top level, under Prekalkulace, and
                  // not in the SA column.
                  if (selRows[0]["k_predch"] == System.DBNull.Value &&
                      _typCeny ==  TypCeny_Varianta.Prekalkulace &&
                                (sloupec == SloupceSR_Ext.Oc || sloupec == SloupceSR_Ext.Oc_SR_D ||
                                sloupec == SloupceSR_Ext.C || sloupec == SloupceSR_Ext.ZakladPrace ||
                                 sloupec == SloupceSR_Ext.ZakladMech))

                      return true;
              }
              else if (typ_vypoctu == TypVypoctuSR.SeZadaniDilKalkul)
              {
                  // A SeZadaniDilKalkul item allows only its formula to be edited, whatever the
                  // price type.
                  if(sloupec == SloupceSR_Ext.Vzorec)
                      return true;
              }
              // Any other combination is read-only.
              return false;
          }
          else
              return false;

      }

      #endregion
      #region IKVSR_Control_Data Members


      /// <summary>
      /// Does nothing, so no drop-down form is prepared for any cell.
      /// </summary>
      public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, 
          DropDownFormInKV dropik, int iKodVzorce)
      {
      }
      #endregion
  }
}
