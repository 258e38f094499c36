/*
 * Runs the Excel export work, shows progress while it runs, and supports the export with Aspose
 * licensing, name cleanup and logo loading from embedded resources. Each ProvedExport method runs
 * on a worker. It clears th_end, stores the context in the logical call context under "ASPE", then
 * runs one export routine. ExportHotovo sets th_end. DoSomeWork polls that flag every 250 ms to
 * end the progress display. The Nastav_logo methods pick an embedded resource stream by name
 * fragment into logo fields.
 */
using AspeClient.SdileneCtrls.Progress;
using AspeClient.Tools;
using System;
using System.Reflection;
using System.Threading;

namespace AspeClient.Rozpocet.in_ex
{
  public partial class frmExpExcel : AspeBaseForm
  {
    /// <summary>
    /// Reads two license XML files embedded in the assembly that defines Resource. It applies one
    /// to the GridDesktop control and the other to the Cells library, since each has its own
    /// License class.
    /// </summary>
    public void Nastav_licenci_ASPOSE()
    {
      System.Reflection.Assembly a = System.Reflection.Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));
      System.IO.Stream gridstream = a.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
      System.IO.Stream xlsstream = a.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
      Aspose.Cells.GridDesktop.License grisc = new Aspose.Cells.GridDesktop.License();
      grisc.SetLicense(gridstream);
      Aspose.Cells.License lcsense = new Aspose.Cells.License();
      lcsense.SetLicense(xlsstream);
    }

    /// <summary>
    /// Replaces every listed character with '_'. For example, "a.b/c" becomes "a_b_c". A null name
    /// throws on the first Replace.
    /// </summary>
    private string KontrolaNazvu(string nazev)
    {
      char[] retezce = new char[] { '*', '.', '\"', '/', '[', '\\', ']', ':', ';', '|', '=', ',', '?' };
      char zamena = '_';
      foreach(char znak in retezce)
        nazev = nazev.Replace(znak, zamena);
      return nazev;
    }

    /// <summary>
    /// Uses a different character set meant for sheet names, so "List (1)" becomes "List _1_".
    /// </summary>
    private string KontrolaNazvuListu(string nazev)
    {
      char[] retezce = new char[] { '?', '\\', '*', '/', ']', '[', '\'', ':', '(', ')' };
      char zamena = '_';
      foreach(char znak in retezce)
        nazev = nazev.Replace(znak, zamena);
      return nazev;
    }
    #region metody, ktere zobrazi progress bar.

    private void ProvedExportAspe10(Object context, Object status)
    {
      System.Threading.Thread.CurrentThread.CurrentUICulture = culture;

      // Cleared before the export so the DoSomeWork loop keeps running until ExportHotovo sets it.
      th_end = false;

      // Makes the passed context reachable under the key "ASPE" for code called from the export on
      // this thread.
      System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

      ExportToExcelAspe10();
    }

    private void ProvedExportSELDARO(Object context, Object status)
    {
      System.Threading.Thread.CurrentThread.CurrentUICulture = culture;

      th_end = false;

      System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

      ExportToExcelSELDARO();
    }

    private void ProvedExportSELDARO20(Object context, Object status)
    {
      th_end = false;

      System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

      ExportToExcelSELDARO20();
    }

    /// <summary>
    /// Completion callback. Setting th_end lets DoSomeWork leave its loop within about 250 ms.
    /// </summary>
    private void ExportHotovo(Object status)
    {
      th_end = true;
    }

    private void DoSomeWork(Object status)
    {
      // A status that is not an IProgressCallback leaves callback null. Begin then throws, the
      // catch returns, and the finally skips End.
      IProgressCallback callback = status as IProgressCallback;
      try
      {
        callback.Begin();

        while (true)
        {
          // Refreshed on each pass, so the export can change hlaska_progressu at any time.
          callback.SetText(hlaska_progressu);

          if (callback.IsAborting)
            return;

          if (th_end)
            return;

          Thread.Sleep(250);
        }
      }
      catch
      {
        return;
      }
      finally
      {
        if (callback != null)
          callback.End();
      }
    }
    #endregion

    /// <summary>
    /// Every resource name containing the fragment overwrites the previous match, so the last one
    /// listed wins. The stream goes to logoASPE10.
    /// </summary>
    protected void Nastav_logo_ASPE(string nazev_bmp_souboru)
    {
      #region pokus o ziskani loga

      System.Reflection.Assembly thisExe;
      thisExe = System.Reflection.Assembly.GetExecutingAssembly();
      string[] sImeta = thisExe.GetManifestResourceNames();
      string jmenologa = "";
      foreach(string soubor in sImeta)
      {
        if(soubor.Contains(nazev_bmp_souboru))
          jmenologa = soubor;
      }

      logoASPE10 = thisExe.GetManifestResourceStream(jmenologa);
      #endregion
    }

    /// <summary>
    /// Same search as Nastav_logo_ASPE, but stores the stream in logoASPE.
    /// </summary>
    protected void Nastav_logo_ASPE2(string nazev_bmp_souboru)
    {
      #region pokus o ziskani loga

      System.Reflection.Assembly thisExe;
      thisExe = System.Reflection.Assembly.GetExecutingAssembly();
      string[] sImeta = thisExe.GetManifestResourceNames();
      string jmenologa = "";
      foreach (string soubor in sImeta)
      {
        if (soubor.Contains(nazev_bmp_souboru))
          jmenologa = soubor;
      }

      logoASPE = thisExe.GetManifestResourceStream(jmenologa);
      #endregion
    }

    /// <summary>
    /// Same search again, storing the stream in logoSELDARO.
    /// </summary>
    protected void Nastav_logo_SELDARO(string nazev_bmp_souboru)
    {
      #region pokus o ziskani loga

      System.Reflection.Assembly thisExe;
      thisExe = System.Reflection.Assembly.GetExecutingAssembly();
      string[] sImeta = thisExe.GetManifestResourceNames();
      string jmenologa = "";
      foreach (string soubor in sImeta)
      {
        if (soubor.Contains(nazev_bmp_souboru))
          jmenologa = soubor;
      }

      logoSELDARO = thisExe.GetManifestResourceStream(jmenologa);
      #endregion
    }

  }
}
