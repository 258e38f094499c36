/*
 * Decides cell by cell whether the item grid and its header row may be edited, then saves the grid
 * rows as addendum items and runs checks on them. GridCellEnabled works through a fixed sequence
 * of rules built from the addendum's approval state, the current user's roles, the mode flags
 * (kategoriePolDod, skupinyZBV, Reklamace, RozlisovatZapocitatelne) and the row quantity; for the
 * quantity cells it asks PrimyZapis. The parameterless _UlozPolozkyDod updates changed rows,
 * deletes emptied ones, inserts rows whose kod is -1, then stores category and group assignments
 * using the new keys, refreshes the parent item and calls Prepni. _UlozPolozkyDod(kod) sets
 * kodPolozky first because that save depends on it. The three check methods return false at the
 * first offending row and share the data and dataHead DataSets with the save.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared.Dodatky;

using C1.Win.C1TrueDBGrid;

using AspeServer.Interface;


namespace AspeClient.SdileneCtrls.MR
{
  #region *** VykazVymerDodatky ***
  
  /// <summary>
  /// Vykaz vymer pro dodatky
  /// </summary>
  public partial class VykazVymerDodatky : AspeBaseControl
  {
    #region Zapisovatelne a pozice datagridu

    #region Implementace volby kategorie dodatku a skupin ZBV
    /// <summary>
    /// Returns whether a cell may be edited; head selects the header grid, whose only editable row
    /// is 1. The rules are tried in order and the first one that returns decides, so moving a block
    /// changes which rule wins; any case no rule allows ends as false.
    /// </summary>
    private bool GridCellEnabled(bool head, int col, int row)
    {
      // TryParse leaves _mnozstvo at 0 when the text is empty or not a number, so in the numeric
      // tests below an empty cell behaves like zero.
      decimal _mnozstvo = 0;
      decimal.TryParse(c1TrueDBGridData[row, "mnozstvi"].ToString(), out _mnozstvo);


      //2019-6-20 – test, zda je dodatek jako takový editovatelný
      if (kodObjektu != -1 && data.Tables[0].Rows.Count != 0 && (data.Tables[0].Rows.Count > row))
        dataDodatek = iModulRozpocet.VratSouvisejiciDodatky(kodObjektu, Convert.ToInt32(data.Tables[0].Rows[row]["kod_dodatku"]));

      // dataDodatek is reloaded only when kodObjektu is set and the row exists in data; otherwise
      // the set loaded earlier is used. The approval rules apply only when table 0 has
      // sledovat_stav_dodatku true and table 1 holds a state row.
      if (dataDodatek.Tables[0].Rows.Count > 0 && dataDodatek.Tables[1].Rows.Count > 0 && Convert.ToBoolean(dataDodatek.Tables[0].Rows[0]["sledovat_stav_dodatku"]))
      {

        // A null stav means no decision yet; editing then requires the role ZAK_DOD_NESCHV_edit,
        // whether or not datum_neschvaleno is filled.
        if (dataDodatek.Tables[1].Rows[0]["stav"] == DBNull.Value)
        {

          if (dataDodatek.Tables[1].Rows[0]["datum_neschvaleno"] == DBNull.Value)
          {
            if (!(SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
              return false;
          }
          else
          {
            if (!(SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
              return false;
          }
        }
        else
        {

          // An approved addendum (stav true) needs ZAK_DOD_SCHVAL_edit, while stav false locks
          // every cell, header included, because this return comes before all other rules.
          if (Convert.ToBoolean(dataDodatek.Tables[1].Rows[0]["stav"]))
          {
            if (!(SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_SCHVAL_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
              return false;
          }
          else
          {
            return false;
          }
        }
      }

      // 2. editovatelnost KRSDK
      if (!head && kategoriePolDod && _mnozstvo < 0 && col == 4)
      {
        // kontrola zda se jedná o polozku menepráce
        System.Data.DataSet kontrolaMP = iVar.ProvedPrikazVracejiciData("SELECT kod FROM c_kateg_dod WHERE meneprace = 1");
        // The query only tests whether any category flagged meneprace exists; the cell is not
        // compared with its codes. If one exists, column 4 of a negative-quantity row stays
        // editable only while it still holds -1; if none exists, the column is editable.
        if (kontrolaMP != null && kontrolaMP.Tables[0].Rows.Count > 0)
        {
          if (c1TrueDBGridData[row, col].ToString().Trim() != "-1")//VKRSD = 0 povolene aby se opravil dodavek 2 se spatnym vyberem
            return false;
        }
        return true;
      }

      //3. test prázdnosti množství
      if (!head && kategoriePolDod)
      {
        // Category rows with an empty or non-positive quantity lock columns 4 to 6. Column 4 with
        // a negative quantity never gets here because the rule above already returned, so here it
        // is locked only for zero or empty quantity.
        if (c1TrueDBGridData[row, "mnozstvi"].ToString() == "" || _mnozstvo <= 0)
        {
          if (col == 4 || col == 5 || col == 6)//za uvedených podmínek nesmí do KRSDK
            return false;
        }
      }

      // 4. ZBV zda je radek jen s mnozstvim nebo mnozstvim == 0 a kateg_dod < 0 
      if (!head)
      {
        // In group or claim mode, category rows with an empty quantity lock columns 7 and 8, and
        // the next block locks columns 4 and 5 for non-category rows.
        if (skupinyZBV || Reklamace)
        {
          if (kategoriePolDod && c1TrueDBGridData[row, "mnozstvi"].ToString() == "")
          {
            if (col == 7 || col == 8)
              return false;
          }
        }
      }

      if (!head)
      {
        if (skupinyZBV || Reklamace)
        {
          if (!kategoriePolDod && c1TrueDBGridData[row, "mnozstvi"].ToString() == "")
          {
            if (col == 4 || col == 5)
              return false;
          }
        }
      }
      // konec 4.

      // 5. test, zda položka ani její předchůdci, pokud jsou na R-stromu nejsou nadřazeny
      // položce s množstvím (tzn. zda není aktuálně editovaná položka "Systém" nebo "Rozpis systému"
     if (kodPolozkyRStrom != -1)
     {
        // The item is locked when _ProvedEnable is set and the item is a parent on the R-tree,
        // either of items with summed quantities or of items without a sum; if it is neither kind
        // of parent, no lock is applied here.
        if (iModulRozpocet.ExistujeZaznamVRStrom(kodPolozkyRStrom))
        {
          IPolozkaRozpoctu pol = iModulRozpocet.VratPRneboPredchudceTypuPR(kodPolozkyRStrom, kodPolozkyPredchRStrom);

          if (pol.JeNadrazenaPolSeSouctemMnozstvi(kodPolozkyRStrom, kodPolozkyPredchRStrom, this.kodPolozky) == false ? (pol.JeNadrazenaPolBezSouctuMnozstvi(kodPolozkyRStrom, kodPolozkyPredchRStrom, this.kodPolozky) == true ? _ProvedEnable : false) : _ProvedEnable)
            return false; // položka je nadřazena jiné (zamkni editaci)
        }
      }
      // konec 5.

      // 6. zapocitatelne
      if (((skupinyZBV || Reklamace) ? (col == 15) : (col == 13)) && RozlisovatZapocitatelne && !head)
      {
        if (c1TrueDBGridData[row, "mnozstvi"].ToString() == "" || _mnozstvo == 0 || !(SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_UZNAT_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
          return false;

        return !System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"]);
      }
      //konec 6.

      // 7. sZ Reklamace
      if (RozlisovatZapocitatelne)
      {
        // Reklamace makes the mode test true, so the claim column is 16 when the counted column is
        // shown and 15 when it is not; both cases need a nonzero quantity and an open row.
        if (((skupinyZBV || Reklamace) ? (col == 16) : (col == 14)) && Reklamace && !head)
        {
          if (c1TrueDBGridData[row, "mnozstvi"].ToString() == "" || _mnozstvo == 0)
            return false;

          return !System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"]);
        }
      }
      else if (((skupinyZBV || Reklamace) ? (col == 15) : (col == 13)) && Reklamace && !head)
      {
        if (c1TrueDBGridData[row, "mnozstvi"].ToString() == "" || _mnozstvo == 0)
          return false;

        return !System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"]);
      }
      // 8. souvislost s vícepracemi lze editovat jen u záporného množství
      if (skupinyZBV && (c1TrueDBGridData.Columns.Count > col) && (c1TrueDBGridData.Columns[col].DataField.ToString().Trim() == "souvislost_s_vicepraci" && !head))
      {
        if (_mnozstvo < 0)
          return true;

        return false;
      }

      // konec 7.

      // definice pro editaci hlavicky gridu pro MenePraci a ZBV
      // --- Editovatelnost hlavicky ---
      if (head && RozlisovatZapocitatelne && (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_UZNAT_edit", SdileneObjekty.GetAppConfigSettings("rezim")))
      {
        if (!Reklamace)
        {
          if (((skupinyZBV) ? (col == 9) : (col == 7)) && row == 1 && kategoriePolDod)
            return true;
          if (((skupinyZBV) ? (col == 6) : (col == 4)) && row == 1 && !kategoriePolDod)
            return true;
        }
        else
        {
          if (col == 8 && row == 1 && kategoriePolDod)
            return true;
          if (col == 5 && row == 1 && !kategoriePolDod)
            return true;
        }
      }

      // In claim mode, this block needs no role; the header columns move one place right when the
      // counted column is shown (9 and 6 instead of 8 and 5).
      if (head && Reklamace)
      {
        if (RozlisovatZapocitatelne)
        {
          if (col == 9 && row == 1 && kategoriePolDod)
            return true;
          if (col == 6 && row == 1 && !kategoriePolDod)
            return true;
        }
        else
        {
          if (col == 8 && row == 1 && kategoriePolDod)
            return true;
          if (col == 5 && row == 1 && !kategoriePolDod)
            return true;
        }
      }

      // All remaining rules apply only when comboBox1's selected value is 0; with any other value,
      // cells not opened above stay locked.
      if (comboBox1.VybranaHodnota == 0)
      {
        if (!head)
        {
          switch (col)
          {
            case 2: // pole množství
              // The quantity is editable only in an open row whose vymera PrimyZapis accepts for
              // direct entry.
              return (!System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"]) && PrimyZapis(row));
            case 3: // pole množství prov.
              return (!System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"]));
            case 4: // pole krsdk 
              //nefunkční pro skup ZBV či Reklamace, neprovádí se na položkách Menepraci, ale na položkách,
              //které byly do dodatku zařazeny jako Menepráce
              if (kategoriePolDod && c1TrueDBGridData[row, "k_torlador_kateg_dod"].ToString() == "-2")
                return false;
              // aby položky Menepráce se zapornym mnozstvim netahaly misto krsdk "Menepřáce" ale skupinu ZBV
              if (skupinyZBV || Reklamace)
              {
                if (!kategoriePolDod && c1TrueDBGridData[row, "k_skupiny_zbv"].ToString() == "-2")
                  return false;
              }
              // konec testu
              return (skupinyZBV || Reklamace) ? (!System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"])) : (!kategoriePolDod || !System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"]));

            case 5: // pole krsdk text
              if (kategoriePolDod)
                return true;
              if (skupinyZBV || Reklamace)
              {
                if (!kategoriePolDod)
                  return true;
              }
              // Otherwise the text is editable when column 4 holds no int, when kodKategNula is -2
              // or less, or when column 4 holds a non-negative code other than kodKategNula; for
              // example, with kodKategNula 3, a code of 3 or -1 locks the cell.
              return !(this.data.Tables[0].Rows[row][col - 1] is System.Int32) || (kodKategNula <= -2) || ((int)this.data.Tables[0].Rows[row][col - 1] != kodKategNula && (int)this.data.Tables[0].Rows[row][col - 1] >= 0);
            case 6: // pole Rds_mnozstvi_kateg
              //povolit pouze tam kde není menepráce
              if (kategoriePolDod && c1TrueDBGridData[row, "k_torlador_kateg_dod"].ToString() == "-1")
                return false;

              // In category mode only an open row counts; otherwise col - 4 is column 2, and the
              // cell is locked only when that holds a negative double.
              if (kategoriePolDod)
                return (!System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"]));
              else
                return (!(this.data.Tables[0].Rows[row][col - 4] is System.Double) || !((double)this.data.Tables[0].Rows[row][col - 4] < 0));
            case 7: // pole k_skup_zbv 
              //nefunkční pro ZBV a Reklamace , použito pouze u kategorií
              if (skupinyZBV || Reklamace)
              {
                if (kategoriePolDod && c1TrueDBGridData[row, "k_skupiny_zbv"].ToString() == "-2")
                  return false;
              }
              if (skupinyZBV || Reklamace)
              {
                if (kategoriePolDod)
                  return (!System.Convert.ToBoolean(this.data.Tables[0].Rows[row]["uzavren"]));
              }
              // col - 5 again points at column 2, so a negative double quantity locks the cell.
              return (!(this.data.Tables[0].Rows[row][col - 5] is System.Double) || !((double)this.data.Tables[0].Rows[row][col - 5] < 0));
            case 8: // pole k_skup_zbv_text
              if (skupinyZBV || Reklamace)
                if (kategoriePolDod)
                  return true;
              return false;
            case 9: // pole skup_zbv_mnozstvi 
              // Here col - 5 is column 4, so a negative double in column 4 locks the cell.
              return (!(this.data.Tables[0].Rows[row][col - 5] is System.Double) || !((double)this.data.Tables[0].Rows[row][col - 5] < 0));
            default: return false;
          }
        }
        else
        {
          // hlavička
          bool zapis = (!ZakazatZmenuMnozstvi && stavVarianty == Zakazky_VAR_typ_stav.Nezadany && col == 2 && row == 1 && PrimyZapis(-1));
          return (zapis);
        }
      }

      return false;
    }

    #endregion

    #region Implementace primého zápisu
    /// <summary>
    /// A row of -1 means the header and reads _VymeraPol; any other row reads that data row's
    /// vymera. If comboBox1 is not 0, direct entry is refused.
    /// </summary>
    private bool PrimyZapis(int row)
    {
      if (comboBox1.VybranaHodnota == 0)
      {
        object hodnota;
        if (row == -1)
          hodnota = _VymeraPol;
        else
          hodnota = this.data.Tables[0].Rows[row]["vymera"];

        // ZmenaPOl is true only while Znacky.VymeraEditovatelna runs; if that call throws, the
        // flag stays true.
        ZmenaPOl = true;
        bool testP = Znacky.VymeraEditovatelna(hodnota);
        ZmenaPOl = false;
        return (testP);
      }
      return false;
    }
    #endregion

    #endregion

    #region *** _UlozPolozkyDod ***
    /// <summary>
    /// Uloží položky dodatku zadané do tohoto výkazu.
    /// <param name="kod">Kód podložky dodatku, k níž se mají uložené položky dodatku vztahovat.</param>
    /// </summary>
    [Modify("AB", "8.3.2005")]
    public void _UlozPolozkyDod(int kod)
    {
      // nastav kod nadpolozky dodatku, do niz se ulozi polozky dodatku
      this.kodPolozky = kod;
      // kodPolozky must be set before saving because new rows are inserted under it and the parent
      // item refreshed at the end is opened by it.
      _UlozPolozkyDod();
    }
    #endregion

    #region *** KontrolaPrecerpani ***
    /// <summary>
    /// Metoda zkontroluje, zda je aktuálně zpracovávaná nadpoložka nebo závislé položky menší-rovny než dostupné potvrzené zakázky.
    /// </summary>
    /// <returns>False, pokud je některá položka větší než dostupné potvrzené zakázky, jinak true.</returns>
    public bool KontrolaPrecerpani()
    {
      // The check runs only when over-drawing is forbidden for the ordered quantity, the executed
      // quantity, or both; with both allowed it returns true at once.
      if (PovolitPrecerpaniFakt == false || PovolitPrecerpaniProv == false)
      {
        if (data.Tables[0].Rows.Count > 0)
        {
          // With CerpaniDodatku every row is checked against its own drawing; otherwise only the
          // first row's drawing is checked, against the header totals.
          if (CerpaniDodatku)
          {
            foreach (DataRow dataRow in this.data.Tables[0].Rows)
            {
              // test na dostupne zakazky vzhledem zakazku
              DataSet sdpr = iVar.CerpaniPolozky(Convert.ToInt32(dataRow["kod"]));

              // The drawn mnozstvi is compared with column 2 and the drawn provedeno with column
              // 3, where null counts as 0; for example, drawn 12 against 10 shows the message with
              // the row's column 1 value in brackets and returns false.
              if (sdpr != null && sdpr.Tables.Count > 0 && sdpr.Tables[0].Rows.Count != 0)
              {
                // zakazka
                if (PovolitPrecerpaniFakt == false && Convert.ToDecimal(sdpr.Tables[0].Rows[0]["mnozstvi"]) > Convert.ToDecimal((dataRow)[2]))
                {
                  MessageBox.Show(StringResource.LoadString("strPrecFaktZBV") + " [" + (dataRow)[1] + "]", StringResource.LoadString("strASPE"), MessageBoxButtons.OK);
                  return false;
                }

                // provedení
                if (PovolitPrecerpaniProv == false && Convert.ToDecimal(sdpr.Tables[0].Rows[0]["provedeno"]) > Convert.ToDecimal((dataRow)[3] == System.DBNull.Value ? 0 : (dataRow)[3]))
                {
                  MessageBox.Show(StringResource.LoadString("strPrecProvZBV") + " [" + (dataRow)[1] + "]", StringResource.LoadString("strASPE"), MessageBoxButtons.OK);
                  return false;
                }
              }
            }
          }
          else
          {
            // test na dostupne zakazky
            DataSet sdpr = iVar.CerpaniPolozky(Convert.ToInt32(this.data.Tables[0].Rows[0]["kod"]));

            if (sdpr != null && sdpr.Tables.Count > 0 && sdpr.Tables[0].Rows.Count != 0)
            {
              // Columns 2 and 3 of the header's first row hold the totals for ordered and executed
              // quantity.
              decimal fakt = Convert.ToDecimal(this.dataHead.Tables[0].Rows[0][2]);
              decimal prov = Convert.ToDecimal(this.dataHead.Tables[0].Rows[0][3]);

              // The test depends on the sign: a non-negative drawing fails when it exceeds the
              // total, a negative one when it is below it; for example, drawn -5 against fakt -3
              // fails, while drawn 4 against fakt 6 passes.
              bool test1 = ((Convert.ToDecimal(sdpr.Tables[0].Rows[0]["mnozstvi"]) >= 0 && Convert.ToDecimal(sdpr.Tables[0].Rows[0]["mnozstvi"]) > fakt) ? true :
                            (Convert.ToDecimal(sdpr.Tables[0].Rows[0]["mnozstvi"]) < 0 && Convert.ToDecimal(sdpr.Tables[0].Rows[0]["mnozstvi"]) < fakt) ? true : false);


              if (PovolitPrecerpaniFakt == false && test1 == true)
              {
                MessageBox.Show(StringResource.LoadString("String3"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK);
                return false;
              }

              // Same rule for the executed quantity, compared against the drawn provedeno.
              bool test2 = ((Convert.ToDecimal(sdpr.Tables[0].Rows[0]["provedeno"]) >= 0 && Convert.ToDecimal(sdpr.Tables[0].Rows[0]["provedeno"]) > prov) ? true :
                            (Convert.ToDecimal(sdpr.Tables[0].Rows[0]["provedeno"]) < 0 && Convert.ToDecimal(sdpr.Tables[0].Rows[0]["provedeno"]) < prov) ? true : false);

              if (PovolitPrecerpaniProv == false && test2 == true)
              {
                MessageBox.Show(StringResource.LoadString("String4"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK);
                return false;
              }
            }
          }
        }
      }
      return true;
    }
    #endregion

    #region *** _UlozPolozkyDod ***
    /// <summary>
    /// Uloží položky dodatku zadané do tohoto výkazu.
    /// </summary>
    [ModifyAttribute("AB", "24.1.2005", TypUpravy.Pridani, Popis = "Uprava: pokud je ukladano mnozstvi a mnozstvi_puv = 0 pak se polozka dodatku odmaze")]
    public void _UlozPolozkyDod()
    {
      // UpdateData writes the cell still being edited into data, so the save below includes it.
      DataSet ds;

      // zapiš aktuálně editované pole
      this.c1TrueDBGridData.UpdateData();

      // A selected value above 1 zeroes both quantities in every row first, so those rows then
      // follow the zero-quantity rules below.
      if (comboBox1.VybranaHodnota > 1)
      {
        foreach (DataRow dataRow in this.data.Tables[0].Rows)
        {
          dataRow["mnozstvi"] = 0;
          dataRow["mnozstvi_prov"] = 0;
        }
      }


      // pracuji na kopii dat
      DataSet dsOld = this.data.Copy();

      // AcceptChanges turns the copied new rows from Added to Unchanged; ImportRow keeps that
      // state, and the real inserts are done later from data, not from this copy.
      foreach (DataRow dataRow in ((dsOld)).Tables[0].Rows)
      {
        if (Convert.ToInt32(dataRow["kod"]) == -1) // pokud se jedná o nově zadán do výkazu v cut/paste
        {
          dataRow.AcceptChanges(); // zajistí se editace jako nového záznamu
        }
      }


      // z kopie pro update r_polozky_dod odstraním sloupce, které se neukládají

      DataSet ds1 = dsOld.Copy();
      // Display-only columns are dropped so that the table passed to the update holds only stored
      // fields; in group or claim mode the group columns are dropped too.
      if (ds1 != null)
      {
        ds1.Tables[0].Columns.Remove("nazev");
        ds1.Tables[0].Columns.Remove("kod_dodatku");
        ds1.Tables[0].Columns.Remove("typ_dodatku");
        ds1.Tables[0].Columns.Remove("uzavren");
        ds1.Tables[0].Columns.Remove("muzunulovat");
        if (skupinyZBV || Reklamace)
        {
          ds1.Tables[0].Columns.Remove("k_skupiny_zbv");
          ds1.Tables[0].Columns.Remove("button_skupiny_zbv");
        }

        // Clone copies only the schema, so ds1P starts empty and receives just the rows to update.
        DataSet ds1P = ds1.Clone();

        // deleteSet holds kod and razitko of the rows to delete, in a table named r_polozky_dod.
        DataSet deleteSet = new DataSet();
        deleteSet.Tables.Add("r_polozky_dod");
        deleteSet.Tables[0].Columns.Add("kod", typeof(System.Int32));
        deleteSet.Tables[0].Columns.Add("razitko", typeof(System.Byte[]));

        foreach (DataRow dataRow in ds1.Tables[0].Rows)
        {
          // A negative k_torlador_kateg_dod is stored as null together with its value; the zero
          // quantities below are likewise stored as null.
          if ((int)dataRow["k_torlador_kateg_dod"] < 0)
          {
            dataRow["k_torlador_kateg_dod"] = DBNull.Value;
            dataRow["hodnota_torlador_kateg_dod"] = DBNull.Value;
          }

          //pro skup ZBV 1 a 5
          if (dataRow["mnozstvi_skup_1"] is System.Decimal && (decimal)dataRow["mnozstvi_skup_1"] == 0)
          {
            dataRow["mnozstvi_skup_1"] = DBNull.Value;
          }
          //konec
          if (dataRow["mnozstvi_skup_5"] is System.Decimal && (decimal)dataRow["mnozstvi_skup_5"] == 0)
          {
            dataRow["mnozstvi_skup_5"] = DBNull.Value;
          }
          //konec
          if (dataRow["hodnota_torlador_kateg_dod"] is System.Decimal && (decimal)dataRow["hodnota_torlador_kateg_dod"] == 0)
          {
            dataRow["hodnota_torlador_kateg_dod"] = DBNull.Value;
          }
          //konec


          if (dataRow["mnozstvi"] != System.DBNull.Value)
          {
            // A row with zero quantity, zero or null executed quantity and an empty vymera (null,
            // empty or "<vv />") is not updated. It is queued for deletion only when it has a
            // razitko, so a row not yet stored is simply skipped. Rows with a null mnozstvi are
            // neither updated nor deleted.
            if (Convert.ToDecimal(dataRow["mnozstvi"]) == 0 && (dataRow["mnozstvi_prov"] == System.DBNull.Value || Convert.ToDecimal(dataRow["mnozstvi_prov"]) == 0))
            {
              // pokud je mnozstvi a mnozstvi_prov = 0 a vymera = "" tak odmaž polozku dodatku
              if (dataRow["vymera"] == DBNull.Value || dataRow["vymera"].ToString() == "" || dataRow["vymera"].ToString().Trim() == "<vv />")
              {
                DataRow newRow = deleteSet.Tables[0].NewRow();
                newRow["kod"] = dataRow["kod"];
                newRow["razitko"] = dataRow["razitko"];

                if (dataRow["razitko"] != DBNull.Value) // pokud neni nove zadana
                {
                  deleteSet.Tables[0].Rows.Add(newRow); // smaz polozku dodatku
                }

                continue;
              }
            }

            ds1P.Tables[0].ImportRow(dataRow);
          }
        }

        // In category mode, the group 1 quantity is moved into a new hotovo column and the
        // category code is cleared before the update.
        if (kategoriePolDod)
        {
          ds1P.Tables[0].Columns.Add("hotovo", typeof(System.Boolean));

          foreach (DataRow dataRow in ds1P.Tables["r_polozky_dod"].Rows)
          {
            dataRow["k_torlador_kateg_dod"] = DBNull.Value;
            dataRow["hotovo"] = dataRow["mnozstvi_skup_1"];
            dataRow["mnozstvi_skup_1"] = DBNull.Value;
          }
        }
        ds = ds1P;
        // Updates are sent before deletions; both sets were built from the same copy, so a row is
        // in only one of them.
        iModulRozpocet.UlozPolozkaDodVlastnosti(ds, skupinyZBV);
        iModulRozpocet.SmazPolokuDod(deleteSet);
      }

      // Inserts read data itself, whose new rows still have kod -1. The key returned for each
      // inserted row is written back into kod, which the category and group loops below need.
      foreach (DataRow dataRow in ((data)).Tables[0].Rows)
      {
        if (dataRow.RowState != DataRowState.Deleted)
        {
          object souvislostVicepraci = dataRow.Table.Columns.Contains("souvislost_s_vicepraci") ? dataRow["souvislost_s_vicepraci"] : DBNull.Value;

          if (Convert.ToInt32(dataRow["kod"]) == -1)
          {
            // A row is inserted only when both quantities are present and it is not empty in the
            // sense used above.
            if (dataRow["mnozstvi"] != System.DBNull.Value && dataRow["mnozstvi_prov"] != System.DBNull.Value) // pokud existuje množství
            {
              // jestliže je dodatek mnozstvi a mnozstvi_prov = 0 a vymera = "<vv />" tak nevlazuj polokzu dodatku
              if ((Convert.ToDecimal(dataRow["mnozstvi"]) == 0 && Convert.ToDecimal(dataRow["mnozstvi_prov"]) == 0 && (dataRow["vymera"] == DBNull.Value || dataRow["vymera"].ToString().Trim() == "" || dataRow["vymera"].ToString().Trim() == "<vv />")) == false)
              {
                // In category mode, the category and group values are sent as -1 and zeros;
                // otherwise the row's own values are sent, with null sent as 0.
                if (kategoriePolDod)
                  dataRow["kod"] = iModulRozpocet.UlozPolozkaDodZalozenouVetu(Convert.ToInt32(dataRow["kod_dodatku"]), this.kodPolozky, dataRow["vymera"], dataRow["mnozstvi"], dataRow["mnozstvi_prov"], -1, 0, 0, 0, data.Tables[0].Columns.Contains("zapocitatelne") ? dataRow["zapocitatelne"] : DBNull.Value, data.Tables[0].Columns.Contains("SZ_reklamace") ? dataRow["SZ_reklamace"] : DBNull.Value, souvislostVicepraci);
                else
                  dataRow["kod"] = iModulRozpocet.UlozPolozkaDodZalozenouVetu(Convert.ToInt32(dataRow["kod_dodatku"]), this.kodPolozky, dataRow["vymera"], dataRow["mnozstvi"], dataRow["mnozstvi_prov"], (int)dataRow["k_torlador_kateg_dod"], (dataRow["hodnota_torlador_kateg_dod"]) == DBNull.Value ? 0 : (decimal)dataRow["hodnota_torlador_kateg_dod"], (dataRow["mnozstvi_skup_1"]) == DBNull.Value ? 0 : (decimal)dataRow["mnozstvi_skup_1"], (dataRow["mnozstvi_skup_5"]) == DBNull.Value ? 0 : (decimal)dataRow["mnozstvi_skup_5"], data.Tables[0].Columns.Contains("zapocitatelne") ? dataRow["zapocitatelne"] : DBNull.Value, data.Tables[0].Columns.Contains("SZ_reklamace") ? dataRow["SZ_reklamace"] : DBNull.Value, souvislostVicepraci);
              }
            }
          }
        }
      }

      if (this.kategoriePolDod && (dataZatrideniKateg != null))
      {
        foreach (DataRow row in dataZatrideniKateg.Rows)
        {
          // Assignments made before their row existed carry kodDod -1 and point to a grid row
          // through cisloRadku; for example, cisloRadku 2 takes the key just stored in data row 2.
          if ((int)row["kodDod"] == -1)
          {
            row["kodDod"] = data.Tables["r_polozky_dod"].Rows[(int)(row["cisloRadku"])]["kod"];
          }
        }
        iModulRozpocet.UlozKategorieDodPolozkyDod(dataZatrideniKateg, dataPolozkyMeneprace);
      }

      if ((skupinyZBV || Reklamace) && dataZatrideniSkupinyZBV != null)
      {
        foreach (DataRow row in dataZatrideniSkupinyZBV.Rows)
        {
          if ((int)row["kodDod"] == -1)
          {
            row["kodDod"] = data.Tables["r_polozky_dod"].Rows[(int)(row["cisloRadku"])]["kod"];
          }
        }
        // Without Reklamace the groups are saved together with dataPolMenepraceSkupinyZBV; in
        // claim mode only the assignments are saved.
        if (!Reklamace)
        {
          iModulRozpocet.UlozSkupinyZBV(dataZatrideniSkupinyZBV, dataPolMenepraceSkupinyZBV);
        }
        else
        {
          iModulRozpocet.UlozSkupinyZBVSZ(dataZatrideniSkupinyZBV);
        }
      }

      // update nadpolsozky
      IPolozkaRozpoctu polozkaRozpoctu = iModulRozpocet.OtevriPolozku(kodPolozky);
      // The parent item is refreshed only after all rows and assignments are stored, using its
      // R-tree code and predecessor code.
      polozkaRozpoctu.AktualizaceDodNadpolozky(((IRstrom)polozkaRozpoctu).KodRStrom, ((IRstrom)polozkaRozpoctu).KodPredchudceRStrom, false);

      // AcceptChanges marks every row as unchanged, so the next save does not send these edits
      // again.
      data.AcceptChanges();

      // prepni řádek pgridu na zaznam -1 a přidej novy radek
      this.Prepni();
    }
    #endregion

    #region *** _KontrolaRDS_k_kategorie ***
    /// <summary>
    /// Metoda slouží pro kontrolu, zda je všem vložným položkám přidělena kategorie dodatku.
    /// </summary>
    /// <returns>V případě, že jsou všem položkám s množstvím != 0 přidělena kategorie dodatku, je navrácena true, jinak false.</returns>
    public bool _KontrolaRDS_k_kategorie()
    {
      // UpdateData makes the cell still being edited count in the check.
      this.c1TrueDBGridData.UpdateData();

      foreach (DataRow dataRow in this.data.Tables[0].Rows)
      {
        decimal mnMnoz = dataRow["mnozstvi"] == DBNull.Value ? 0 : Convert.ToDecimal(dataRow["mnozstvi"]);
        decimal mnMnozProv = dataRow["mnozstvi_prov"] == DBNull.Value ? 0 : Convert.ToDecimal(dataRow["mnozstvi_prov"]);
        // Only rows with no quantity at all are checked; such a row fails if it still has a
        // category code of 0 or more or a nonzero group 1 or group 5 quantity. For example,
        // quantities 0 and 0 with category 2 return false.
        if (mnMnoz == 0 && mnMnozProv == 0)
        {
          // pamatuj - porovnání jednopísmenného keyfieldu se stringem způsobuje chybu a proto explicitní přetypování
          if ((int)dataRow["k_torlador_kateg_dod"] >= 0)
            return false;

          decimal mn1 = dataRow["mnozstvi_skup_1"] == DBNull.Value ? 0 : Convert.ToDecimal(dataRow["mnozstvi_skup_1"]);
          decimal mn5 = dataRow["mnozstvi_skup_5"] == DBNull.Value ? 0 : Convert.ToDecimal(dataRow["mnozstvi_skup_5"]);

          if (mn1 != 0 || mn5 != 0)
            return false;
        }
      }

      return true;
    }
    #endregion

    #region *** _KontrolaRDS_k_kategorie_Mnozstvi ***
    /// <summary>
    /// Metoda slouží pro kontrolu, zda součet kategorií dodatku není větší než jejich množství.
    /// </summary>
    /// <returns>V případě, že je menší nebo rovný, je navrácena true, jinak false.</returns>
    public bool _KontrolaRDS_k_kategorie_Mnozstvi()
    {
      // UpdateData makes the cell still being edited count in the check.
      this.c1TrueDBGridData.UpdateData();
      foreach (DataRow dataRow in this.data.Tables[0].Rows)
      {
        decimal mnMnoz = dataRow["mnozstvi"] == DBNull.Value ? 0 : Convert.ToDecimal(dataRow["mnozstvi"]);

        decimal mn1hotovo = dataRow["hodnota_torlador_kateg_dod"] == DBNull.Value ? 0 : Convert.ToDecimal(dataRow["hodnota_torlador_kateg_dod"]);
        decimal mn1 = dataRow["mnozstvi_skup_1"] == DBNull.Value ? 0 : Convert.ToDecimal(dataRow["mnozstvi_skup_1"]);
        decimal mn5 = dataRow["mnozstvi_skup_5"] == DBNull.Value ? 0 : Convert.ToDecimal(dataRow["mnozstvi_skup_5"]);

        // Only rows with a non-negative quantity are checked: the category value and both group
        // quantities together must not exceed it; for example, 10 - 4 - 3 - 4 = -1 returns false.
        // Negative quantities always pass.
        if (mnMnoz >= 0)
        {
          if ((mnMnoz - mn1hotovo - mn1 - mn5) < 0)
            return false;
        }

      }

      return true;
    }
    #endregion



  }
  #endregion

}
