/*
 * Prints an activity calculation formula that has no parameters of its own: the input element goes
 * straight to the server print call, and the settings table is appended to whatever comes back.
 */
using System;
using System.Windows.Forms;
using System.Data;

using AspeSdilene;

namespace AspeClient
{
  #region PR022
  #region předpisy změn


  [ModifyAttribute("AB", "25.1.2005", TypUpravy.Zmena, Popis = "client - Kalkulacni vzorec cinnosti")]
  #endregion

  /// <summary>
  /// Kalkulacni vzorec cinnosti
  /// </summary>
  class CostFormulaReport : ReportBase
  {

    #region inicializace


    /// <summary>
    /// Konstuktor sestavy
    /// </summary>
    /// <param name="cislo"></param>
    /// <param name="vstPrvek"></param>
    public CostFormulaReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
    {

      Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.KALKULACNI_VZOREC_STANDARDNIHO_PROVEDENI_HODIN_PRACE;
      prvekVlastnost = vstPrvek;
      CisloSestavy = cislo;
    }


    #endregion

    #region Vlastnosti

    public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
    {
      get
      {
        if (_zalozka == null)
        {
          // The tab is an empty parameter control, created once and reused.
          _zalozka = new ucPrazdne();

        }
        return _zalozka;
      }
    }

    public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
    {
      get
      {
        if (_report == null)
        {
          // The report class is created on first read; unlike other reports, JmenoDataSetu is not
          // set here.
          _report = new CR_cz.Modul_08_Harmonogram.CR_Harmonogram_KV();
        }
        return _report;
      }
    }

    #endregion
    #region Metody

    public override DataSet VytvorDataSet()
    {
      DataSet kalkulace = null;                                 // tabulky s daty pro tisk

      Object[] param = new Object[1];
      param[0] = prvekVlastnost;

      // Any exception from the server call is shown to the user in full and the method returns
      // null, skipping localization.
      try
      {
        kalkulace = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, param);
      }
      catch (Exception e)
      {
        MessageBox.Show(e.ToString(), "Error");
        return null;
      }

      // The settings table is appended only when both it and the result exist; localization still
      // runs when the result is null.
      if (TabulkaNastaveni != null && kalkulace != null)
        kalkulace.Tables.Add(TabulkaNastaveni);         // tabulka nastaveni

      UpdateReportObjectsLocalization();
      return kalkulace;
    }
    #endregion
  }
  #endregion



}
