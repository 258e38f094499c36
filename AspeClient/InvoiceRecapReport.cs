/*
 * Prepares data for an invoice recapitulation whose layout depends on the typ_sestavy value in the
 * first row of the settings table. That value chooses the Crystal report class and data-set name
 * and forms the last part of the report number. In VytvorDataSet it drives the seven server
 * parameters and the per-type filters, which return null when nothing would print. For some
 * company types the customer data is replaced by the supplier's own details, and for type 6 each
 * invoice's dph1 to dph3 totals are recomputed from its items. The settings table must exist with
 * a first row before Report, CisloSestavy or VytvorDataSet are read.
 */
using System;
using System.Windows.Forms;
using System.Data;

using AspeSdilene;

namespace AspeClient {
  #region předpisy změn
  [ModifyAttribute("AB", "14.1.2005", TypUpravy.Zmena, Popis = "client - Rekapitulace faktur")]
  [ModifyAttribute("AB", "14.1.2005", TypUpravy.Pridani, Popis = "client - Pridan pozadovany report")]
  #endregion

  #region zdrojový kód
  /// <summary>
  /// Rekapitulace faktur
  /// </summary>
  class InvoiceRecapReport : ReportBase {

    /// <summary>
    /// Holds only the base number set through CisloSestavy; the getter appends the report type on
    /// every read. It starts empty, so without a setter call the number begins with a dot.
    /// </summary>
    private string _cisloSestavy = "";
    /// <summary>
    /// Konstuktor sestavy
    /// </summary>
    /// <param name="cislo"></param>
    /// <param name="vstPrvek"></param>
    public InvoiceRecapReport(string cislo, AspeServer.Interface.IPrvek vstPrvek) {
      // The CisloSestavy assignment here goes through the override setter below, so only the base
      // part is stored.
      this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.FAKTURACE_Rekapitulace;
      this.prvekVlastnost = vstPrvek;
      this.CisloSestavy = cislo;
    }

    /// <summary>
    /// Vraci zalozku parametru sestavy
    /// </summary>
    public override Control ZalozkaNastaveniSestavy {
      get {
        // The tab is created once and reused, and it receives the element being printed.
        if (_zalozka == null) {
          _zalozka = new zalozkaParametry.ucFakturace_Rekapitulace(this.prvekVlastnost);
        }
        return _zalozka;
      }
    }

    /// <summary>
    /// Vraci rpt dokument sestavy
    /// </summary>
    public override CrystalDecisions.CrystalReports.Engine.ReportClass Report {
      get {
        if (_report == null) {
          // The layout is fixed on first read: whatever typ_sestavy holds then chooses the class
          // for the life of this object. Types 7 and 8 share one class, and any value not listed
          // falls back to the general recapitulation; later changes to the setting don't swap the
          // report.
          if ((int)this.TabulkaNastaveni.Rows[0]["typ_sestavy"] ==  6) {
            _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_RekapitulaceMTS();
            this.JmenoDataSetu = "FakturaceMTS";
          } else if ((int)this.TabulkaNastaveni.Rows[0]["typ_sestavy"] == 7 || (int)this.TabulkaNastaveni.Rows[0]["typ_sestavy"] == 8) {
            _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_RekapitulaceDPH();
            this.JmenoDataSetu = "FakturaceRekapDPH";              
          }else if ((int)this.TabulkaNastaveni.Rows[0]["typ_sestavy"] == 9) {                    
             _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_Rekap_ZAlohovychFA();
             this.JmenoDataSetu = "FakturaceRekapzalohovychFA";
          }       
          else if ((int)this.TabulkaNastaveni.Rows[0]["typ_sestavy"] == 10) {
             _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_RekapitulaceSlev();
             this.JmenoDataSetu = "RekapSlevFA";
          }
          else if ((int)this.TabulkaNastaveni.Rows[0]["typ_sestavy"] == 1) {
            _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_RekapitulaceTyp1();
            this.JmenoDataSetu = "RekapFASFDI";
          }
          else {
            _report = new CR_cz.Modul_07_Fakturace.CR_Fakturace_Rekapitulace();
            this.JmenoDataSetu = "FakturaceRekap";              
          }
        }
        return _report;
      }
    }


    /// <summary>
    /// Vraci nebo nastavuje cislo sestavy
    /// cislo modulu + cislo sestavy + cislo editace
    /// </summary>
    public override string CisloSestavy {
      get {
        // The type is read on every call, so a base of 12 and Typ_sestavy 6 give 12.6; Trim
        // removes padding from the stored text.
        string cislo = this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
        cislo = this._cisloSestavy + "." + cislo;
        return cislo;
      }
      set {
        _cisloSestavy = value;
      }
    }

    /// <summary>
    /// Vytvari tiskove DataSety
    /// </summary>
    /// <returns></returns>
    public override DataSet VytvorDataSet() {
      DataSet _vtisk = null;
      // The server call takes its parameters by position: element, a 0/1 flag, type, period start,
      // period end, tridDOD and BankovniSpojeni.
      Object[] param = new object[7];
      param[0] = this.prvekVlastnost;
      param[1] = 0;
        // The flag is 1 only for types 7 and 8, the two types that share the DPH report class.
        if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 8 || (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 7)
        {param[1] = 1; }
      // The type goes to the server as an int; the cast throws if the column holds another type.
      param[2] = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
      // Year and month are joined as text with no separator, so the period string depends on how
      // the settings store the month; a month stored as 03 follows the year as 03.
      param[3] = this.TabulkaNastaveni.Rows[0]["RokOd"].ToString() + this.TabulkaNastaveni.Rows[0]["MesicOd"].ToString();
      param[4] = this.TabulkaNastaveni.Rows[0]["RokDo"].ToString() + this.TabulkaNastaveni.Rows[0]["MesicDo"].ToString();
      // tridDOD and BankovniSpojeni are passed exactly as stored, including DBNull.
      param[5] = this.TabulkaNastaveni.Rows[0]["tridDOD"];
      param[6] = this.TabulkaNastaveni.Rows[0]["BankovniSpojeni"];

      _vtisk = Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, param);
      // A null server result skips this whole block and the MTS step, and reaches the final null
      // return.
      if (this.TabulkaNastaveni != null && _vtisk != null) {
        _vtisk.Tables.Add(this.TabulkaNastaveni);
          
          #region filtr pro rekapitulaci DPH
          // For type 7 all customer rows are removed, leaving only the table's columns for the
          // report.
          if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 7) {
            {
                _vtisk.Tables["Objednatel"].Clear();
            }
          }
          #endregion
          #region filtr pro zaloh. FA
          if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 9) {
            // Type 9 prints only advance invoices; when none is loaded the method returns null
            // before localization runs.
            if (_vtisk.Tables["Faktura"].Select("zalohova_f=true").Length == 0) {
              return null;
            }
          }
          #endregion
        if (_vtisk != null) {
                        #region filtr investorovi FA
                if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 8)
                {
                
                    // Type 8 needs at least one invoice whose k_investor equals the customer
                    // chosen in the settings; that value is pasted into the filter text as it
                    // stands.
                    if (_vtisk.Tables["Faktura"].Select("k_investor = " + this.TabulkaNastaveni.Rows[0]["Objednatel"]).Length == 0)
                { return null; }
                }
                #endregion
                
                #region filtr investor-rok FA
                if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 3)
                {
                   
                    // Type 3 further limits the check to the year and two-digit month of the
                    // settings Datum, compared with rok+mesic as text: month 3 becomes 03 after
                    // the year.
                    if (_vtisk.Tables["Faktura"].Select("k_investor = " + this.TabulkaNastaveni.Rows[0]["Objednatel"] + " and rok+mesic ='" + Convert.ToDateTime(this.TabulkaNastaveni.Rows[0]["Datum"]).Year + Convert.ToDateTime(this.TabulkaNastaveni.Rows[0]["Datum"]).Month.ToString().PadLeft(2, '0') + "'").Length == 0)
                    { return null; }
                }
                #endregion
            // For AlriRen, only the supplier's znacka is replaced by its trimmed name. The
            // customer data stays as loaded.
            if (Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.AlriRen) {
            // Only the first Firma row is changed, so the table must have at least one row.
            if (_vtisk.Tables.Contains("Firma")) {
              _vtisk.Tables["Firma"].Rows[0]["znacka"] = _vtisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
            }
          }
          else if (Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.TorsaRel ||	Tools.SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.ElleFen) {
            #region nahrada zadani dodavatele udaji  objednatele
            // For the other two company types the same znacka change comes first, and then the
            // customer rows are rewritten.
            if (_vtisk.Tables.Contains("Firma")) {
              _vtisk.Tables["Firma"].Rows[0]["znacka"] = _vtisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
              if (_vtisk.Tables.Contains("Objednatel")) {
                #region zaporny objednatel je vycistek
                // For TorsaRel and ElleFen, the customer shown is filled with the supplier's own
                // data in all three cases below.
                if (_vtisk.Tables["Parametry"].Rows[0]["Objednatel"] != System.DBNull.Value) {
                  // The customer code from the Parametry row selects the matching Objednatel row;
                  // the conversion throws if the value isn't numeric.
                  int kod = Convert.ToInt32(_vtisk.Tables["Parametry"].Rows[0]["Objednatel"]);
                  DataRow[] drs = _vtisk.Tables["Objednatel"].Select(String.Format("kod = {0}", kod));
                  // Exactly one match is overwritten in place; no match, or more than one, adds a
                  // new row with that code instead.
                  if (drs.Length == 1) {
                    // The ten empty strings are defaults, so a supplier field that is DBNull
                    // becomes empty text in the existing row rather than keeping the customer's
                    // old value.
                    string[] values = new string[10] { "", "", "", "", "", "", "", "", "", "" };
                    #region set values
                    if (_vtisk.Tables["Firma"].Rows[0]["nazev"] != System.DBNull.Value) { values[0] = _vtisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["ico"] != System.DBNull.Value) { values[1] = _vtisk.Tables["Firma"].Rows[0]["ico"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["dic"] != System.DBNull.Value) { values[2] = _vtisk.Tables["Firma"].Rows[0]["dic"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["ulice"] != System.DBNull.Value) { values[3] = _vtisk.Tables["Firma"].Rows[0]["ulice"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["mesto"] != System.DBNull.Value) { values[4] = _vtisk.Tables["Firma"].Rows[0]["mesto"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["psc"] != System.DBNull.Value) { values[5] = _vtisk.Tables["Firma"].Rows[0]["psc"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["ucet"] != System.DBNull.Value) { values[6] = _vtisk.Tables["Firma"].Rows[0]["ucet"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["kod_banky"] != System.DBNull.Value) { values[7] = _vtisk.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["znacka_banky"] != System.DBNull.Value) { values[8] = _vtisk.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["nazev_banky"] != System.DBNull.Value) { values[9] = _vtisk.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim(); }
                    #endregion
                    drs[0]["nazev"] = values[0];
                    drs[0]["ico"] = values[1];
                    drs[0]["dic"] = values[2];
                    drs[0]["ulice"] = values[3];
                    drs[0]["mesto"] = values[4];
                    drs[0]["psc"] = values[5];
                    drs[0]["ucet"] = values[6];
                    drs[0]["kod_banky"] = values[7];
                    drs[0]["znacka_banky"] = values[8];
                    drs[0]["nazev_banky"] = values[9];
                  }
                  else {
                    // In a new row, any field whose supplier value is DBNull stays DBNull rather
                    // than becoming empty text.
                    DataRow dr = _vtisk.Tables["Objednatel"].NewRow();
                    #region set values
                    dr["kod"] = kod;
                    if (_vtisk.Tables["Firma"].Rows[0]["nazev"] != System.DBNull.Value) { dr["nazev"] = _vtisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["ico"] != System.DBNull.Value) { dr["ico"] = _vtisk.Tables["Firma"].Rows[0]["ico"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["dic"] != System.DBNull.Value) { dr["dic"] = _vtisk.Tables["Firma"].Rows[0]["dic"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["ulice"] != System.DBNull.Value) { dr["ulice"] = _vtisk.Tables["Firma"].Rows[0]["ulice"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["mesto"] != System.DBNull.Value) { dr["mesto"] = _vtisk.Tables["Firma"].Rows[0]["mesto"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["psc"] != System.DBNull.Value) { dr["psc"] = _vtisk.Tables["Firma"].Rows[0]["psc"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["ucet"] != System.DBNull.Value) { dr["ucet"] = _vtisk.Tables["Firma"].Rows[0]["ucet"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["kod_banky"] != System.DBNull.Value) { dr["kod_banky"] = _vtisk.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["znacka_banky"] != System.DBNull.Value) { dr["znacka_banky"] = _vtisk.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim(); }
                    if (_vtisk.Tables["Firma"].Rows[0]["nazev_banky"] != System.DBNull.Value) { dr["nazev_banky"] = _vtisk.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim(); }
                    #endregion
                    _vtisk.Tables["Objednatel"].Rows.Add(dr);
                  }
                }
                else {
                  // With no customer in the settings, every existing customer row is deleted and
                  // one row with code 1 is added, and the Parametry row's Objednatel is set to 1
                  // to match that code.
                  foreach (DataRow dr1 in _vtisk.Tables["Objednatel"].Rows) { dr1.Delete(); }
                  DataRow dr = _vtisk.Tables["Objednatel"].NewRow();
                  #region set values
                  dr["kod"] = 1;
                  _vtisk.Tables["Parametry"].Rows[0]["Objednatel"] = 1;
                  if (_vtisk.Tables["Firma"].Rows[0]["nazev"] != System.DBNull.Value) { dr["nazev"] = _vtisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["ico"] != System.DBNull.Value) { dr["ico"] = _vtisk.Tables["Firma"].Rows[0]["ico"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["dic"] != System.DBNull.Value) { dr["dic"] = _vtisk.Tables["Firma"].Rows[0]["dic"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["ulice"] != System.DBNull.Value) { dr["ulice"] = _vtisk.Tables["Firma"].Rows[0]["ulice"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["mesto"] != System.DBNull.Value) { dr["mesto"] = _vtisk.Tables["Firma"].Rows[0]["mesto"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["psc"] != System.DBNull.Value) { dr["psc"] = _vtisk.Tables["Firma"].Rows[0]["psc"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["ucet"] != System.DBNull.Value) { dr["ucet"] = _vtisk.Tables["Firma"].Rows[0]["ucet"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["kod_banky"] != System.DBNull.Value) { dr["kod_banky"] = _vtisk.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["znacka_banky"] != System.DBNull.Value) { dr["znacka_banky"] = _vtisk.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim(); }
                  if (_vtisk.Tables["Firma"].Rows[0]["nazev_banky"] != System.DBNull.Value) { dr["nazev_banky"] = _vtisk.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim(); }
                  #endregion
                  _vtisk.Tables["Objednatel"].Rows.Add(dr);
                }
                #endregion
              }
            }
            #endregion
          }
        }
      }
      #region filtr MTS faktur
      // This step runs after the company-type changes. It needs at least one non-advance invoice
      // whose rok+mesic lies between the settings start and end, compared as text, or the method
      // returns null.
      if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 6 && _vtisk != null) {
         //filtr na FA - MTS z catalogu faktur
         if (_vtisk.Tables["Faktura"].Select("rok+mesic >= '" + this.TabulkaNastaveni.Rows[0]["RokOd"] + this.TabulkaNastaveni.Rows[0]["MesicOd"] +
                                             "' and rok+mesic<='" + this.TabulkaNastaveni.Rows[0]["RokDo"] + this.TabulkaNastaveni.Rows[0]["MesicDo"] + "' and not(zalohova_f)").Length == 0) {
            return null;
         }
         //pro kazdou FA se dopocita MTS soucty dph_1, dph_2, dph_3 z polozek FA
         foreach (DataRow row in _vtisk.Tables["Faktura"].Rows) {
            // Items belong to an invoice when their k_faktura equals its kod.
            DataRow[] polozkyFA = _vtisk.Tables["FPolozky"].Select("k_faktura=" + row["kod"]);
            if (polozkyFA.Length > 0) {
               decimal dph1 = (decimal)0;
               decimal dph2 = (decimal)0;
               decimal dph3 = (decimal)0;
               foreach (DataRow rowFPolozka in polozkyFA) {
                  // The decimal test skips DBNull values, so a missing amount adds nothing: items
                  // with dph1 of 10.50, DBNull and 4.50 give 15.00.
                  if (rowFPolozka["dph1"] is decimal) {
                     dph1 += (decimal)rowFPolozka["dph1"];
                  }
                  if (rowFPolozka["dph2"] is decimal) {
                     dph2 += (decimal)rowFPolozka["dph2"];
                  }
                  if (rowFPolozka["dph3"] is decimal) {
                     dph3 += (decimal)rowFPolozka["dph3"];
                  }
               }
               // Totals are written only when the invoice has items; an invoice without items
               // keeps the dph values it was loaded with.
               row["dph1"] = dph1;
               row["dph2"] = dph2;
               row["dph3"] = dph3;
            }
         }
      }
      #endregion
      // Every null path skips UpdateReportObjectsLocalization; only a data set that exists is
      // localized and returned.
      if (_vtisk == null) {return null;}
      UpdateReportObjectsLocalization();
      return _vtisk;
    }



  }
#endregion

}
