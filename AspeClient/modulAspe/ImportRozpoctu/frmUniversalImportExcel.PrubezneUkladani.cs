/*
 * Saves the import's work in progress to XML files in the ASPEDATA folder under the system temp
 * path, restores it from there, and loads the settings that control saving. A save or restore runs
 * on a worker thread started through ObecnyThread while a modal progress window blocks the form,
 * and every control access from that thread is marshalled back with Invoke. Saved files are
 * matched to the current import by an ID made by joining the input workbook paths. The flag
 * nacitaSeKonfigurace is set while stored settings are applied, so the change handlers update only
 * the controls and leave the timer and the result workbook alone.
 */
namespace AspeClient.modulAspe.ImportRozpoctu
{
  using System;
  using System.Data;
  using System.Globalization;
  using System.Collections;
  using System.Text;
  using System.Threading;
  using System.Timers;
  using System.Drawing;
  using System.Windows.Forms;
  using C1.Win.C1List;
  using System.Linq;
  using SdTextBox = AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2;
  using SdCheckBox = AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox;
  using System.IO;
  using GemBox.Spreadsheet;
  using Aspose.Cells.GridDesktop;
  using Aspose.Cells;
  using System.Xml;
  using Aspose.Cells.Rendering;
  using AspeClient.SdileneCtrls.PS;
  using AspeClient.SdileneCtrls.Progress;
  using AspeClient.SdileneCtrls.Buttons;
  using Sloupec = Aspose.Cells.GridDesktop.GridColumn;
  using System.Data.SqlClient;
  using AspeClient.Tools;

  // telo tridy rozsirujici aspe formular
  // zacatek tridy rozsirujici aspe formular  
  public partial class frmUniversalImportExcel : AspeBaseForm
  {
    #region STRUKTURA -- NASTAVENÍ ===================================================================
    #region Metoda "ZjistiAktualniKonfiguraci" -----------------------------
    /// <summary>
    /// Metoda, která zjistí aktuální konfiguraci checkboxů a vrátí její stav
    /// </summary>
    /// <returns>Momentální stavy</returns>
    private ArrayList ZjistiAktualniKonfiguraci()
    {
      // Each entry pairs a name with a value: bool for the two checkboxes, decimal for the two
      // numeric boxes. NactiKonfig looks entries up by these same names and casts to these same
      // types, so the two methods must change together.
      ArrayList stavy = new ArrayList()
      {
        new SloupecCheckbox()
        { nazev_checkboxu = "DODBezMON", stav = achbDODBezMON.Checked },
        new SloupecCheckbox()
        { nazev_checkboxu = "PrubezneUkladani", stav = achbPrubezneUkladani.Checked },
        new SloupecCheckbox()
        { nazev_checkboxu = "IntervalUkladani", stav = nudIntervalUkladani.Value },
        new SloupecCheckbox()
        { nazev_checkboxu = "DobaUchovaniDat", stav = nudDobaUchovaniDat.Value }
      };
      return stavy;
    }

    /// <summary>
    /// Applies defaults first (interval 5, retention 30, saving on), so they remain when no stored
    /// configuration can be read or when it is empty. Stored values are applied only when they
    /// arrive as a non-empty ArrayList.
    /// </summary>
    private void nactiKonfiguraci()
    {
      // Set before any control is changed, so the CheckedChanged and ValueChanged handlers fired
      // by the assignments below return before touching the timer or rebuilding the result
      // workbook.
      this.nacitaSeKonfigurace = true;
      ArrayList ar_konfigu = new ArrayList();

      this.nudIntervalUkladani.Value = 5;
      this.nudDobaUchovaniDat.Value = 30;
      this.achbPrubezneUkladani.Checked = true;

      try
      {
        this.obj_konfig = Tools.Konfigurace.VratKonfiguraci("frmUniversalImportExcel", false);
      }
      catch(Exception) 
      {
        this.obj_konfig = null;
      }

      if (this.obj_konfig != null)
      {
        // If the cast fails, ar_konfigu stays the empty list created above, so the Count test
        // fails and the defaults are kept.
        try { ar_konfigu = (ArrayList)this.obj_konfig; }
        catch (Exception) { this.obj_konfig = null; }

        if (ar_konfigu.Count > 0)        
          this.confReadSucc = true;                
      }
      if (this.confReadSucc)
      {
        this.IsolateStorageStavy = ar_konfigu;
        this.NactiKonfig();
      }
      this.nacitaSeKonfigurace = false;
    }
    
    /// <summary>
    /// Walks the stored list and sets each control whose name matches; unknown names are ignored. A
    /// stored checkbox value that is not a bool makes the cast throw. A missing or non-decimal
    /// interval becomes 0, and nudIntervalUkladani_ValueChanged then raises it to 1, because that
    /// check runs before the loading flag is tested.
    /// </summary>
    private void NactiKonfig()
    {
      if (this.IsolateStorageStavy == null)
        return;

      foreach (SloupecCheckbox stav in this.IsolateStorageStavy)
      {
        if (stav.nazev_checkboxu == "DODBezMON")
        {
          this.achbDODBezMON.Checked = (bool)stav.stav;
        }
        if (stav.nazev_checkboxu == "PrubezneUkladani")
        {
          this.achbPrubezneUkladani.Checked = (bool)stav.stav;

          // Only enabling is done here; when a false value replaces the default true,
          // achbPrubezneUkladani_CheckedChanged fires and disables the controls before it returns
          // on the loading flag.
          if (this.achbPrubezneUkladani.Checked)
          {
            this.lIntervalUkladani.Enabled = true;
            this.nudIntervalUkladani.Enabled = true;
            this.lMin.Enabled = true;
          }
        }
        if (stav.nazev_checkboxu == "IntervalUkladani")
        {
          if (stav.stav != null && stav.stav is decimal) 
            this.nudIntervalUkladani.Value = (decimal)stav.stav;
          else this.nudIntervalUkladani.Value = 0;              
        }
        if (stav.nazev_checkboxu == "DobaUchovaniDat")
        {
          if (stav.stav != null && stav.stav is decimal)
            this.nudDobaUchovaniDat.Value = (decimal)stav.stav;
          else this.nudDobaUchovaniDat.Value = 0;
        }
      }
    }

    #endregion
    #endregion ==========================================================================================


    #region UDALOSTI-UI ==========================================================================
    #region Udalost "achbDODBezMON_CheckedChanged" --------------------------

    /// <summary>
    /// Rebuilds the result workbook only when its grid is shown, and never while settings are being
    /// applied.
    /// </summary>
    private void achbDODBezMON_CheckedChanged(object sender, System.EventArgs e)
    {
      if (nacitaSeKonfigurace)
        return;

      if (this.chbGridVyslednyExcel.Checked)
        this.NaplnNovyExcel();
    }
    #endregion

    #region Udalost "achbPrubezneUkladani_CheckedChanged" --------------------------

    /// <summary>
    /// Label and numeric box enabling follows the checkbox even during loading; only the timer
    /// waits for normal operation.
    /// </summary>
    private void achbPrubezneUkladani_CheckedChanged(object sender, System.EventArgs e)
    {
      if (this.achbPrubezneUkladani.Checked)
      {
        this.lIntervalUkladani.Enabled = true;
        this.nudIntervalUkladani.Enabled = true;
        this.lMin.Enabled = true;

        // kontrola proti nacitani konfigurace
        if (nacitaSeKonfigurace)
          return;

        this.myTimer.Stop();

        // Toto nastavuje casovac pro opetovne ukladani do drive nastaveneho intervalu
        myTimer.Interval = 1000 * 60 * (int)this.nudIntervalUkladani.Value;
        this.myTimer.Start();
      }
      else
      {
        this.lIntervalUkladani.Enabled = false;
        this.nudIntervalUkladani.Enabled = false;
        this.lMin.Enabled = false;

        // kontrola proti nacitani konfigurace
        if (nacitaSeKonfigurace)
          return;

        // Toto zrusi dalsi provedeni ukladani dokumentu casovacem
        this.myTimer.Stop();
      }
    }
    
    #endregion

    #region Udalost "bUlozit_Click" --------------------------

    /// <summary>
    /// Starts a save unless one is already running. ShowDialog blocks here until the progress
    /// window closes, and the flag is cleared only after that, so timer ticks or clicks that arrive
    /// during the save return at once.
    /// </summary>
    private void bUlozit_Click(object sender, System.EventArgs e)
    {
      if(this.probihaUkladaniDoPameti)
        return;
      this.probihaUkladaniDoPameti = true;

      // CallContext data does not move to a new thread by itself, so it is captured here and
      // passed into ObecnyThread; threadUlozDataDoPameti stores it again on the worker thread.
      object applicationContext = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");

      this.th_end = false;
      ObecnyThread readData = new ObecnyThread(applicationContext);
      readData.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(threadUlozDataDoPameti);
      readData.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.VlaknoHotovo);
      Thread t1 = new Thread(new ThreadStart(readData.Starter));
      string aktualniCulture = SdileneObjekty.VratAktualniCulture();
      // The worker thread gets the application's culture instead of the system default, so
      // formatting and resource lookups there match the UI thread.
      t1.CurrentCulture = new CultureInfo(aktualniCulture);
      t1.CurrentUICulture = new CultureInfo(aktualniCulture);
      t1.Start();

      ProgressWindow progressWindow = new ProgressWindow();
      this.hlaska_progressu = StringResource.GetString("strUIUlozeniRozpracovanychDat");
      progressWindow.InfiniteMode = true;
      System.Threading.ThreadPool.QueueUserWorkItem(this.DoSomeWorkZalozHarm, progressWindow);
      progressWindow.ShowDialog(this);

      this.probihaUkladaniDoPameti = false;
    }
        
    /// <summary>
    /// Runs on the worker thread: it restores the captured CallContext data and then does the save.
    /// </summary>
    private void threadUlozDataDoPameti(object context, object status)
    {
      this.th_end = false;
      System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
      this.ulozDataDoPameti();
    }

    /// <summary>
    /// Builds the ID by concatenating the input paths with no separator, deletes the first existing
    /// file whose ID matches it, and writes a new file named from the current time. Spaces, colons,
    /// slashes, backslashes and dots in that time string become underscores or hyphens so it can be
    /// used as a file name.
    /// </summary>
    private void ulozDataDoPameti()
    {
      //nacteni jmena pro ulozeni
      string id = "";
      string cesta = System.IO.Path.GetTempPath() + @"ASPEDATA";
      string pom_cesta = System.IO.Path.GetTempPath();
      string nazev_dokumentu = @"ASPEDATA\AspeObecnyImportExcel-";
      string dokument = pom_cesta + nazev_dokumentu + System.DateTime.Now.ToString().Replace(' ', '_').Replace(':', '-').Replace(@"\", '-'.ToString()).Replace('/', '-').Replace('.', '-') + ".xml";
      string path_found = "";
      int found = 0;

      foreach (string soubor in vstupniExcely)
      {
        id += soubor;
      }

      if (!Directory.Exists(cesta))
      {
        Directory.CreateDirectory(cesta);
      }

      FileInfo[] info = null;

      DirectoryInfo dir = new DirectoryInfo(cesta);
      info = dir.GetFiles();

      // found is 0 while the current file's ID is still unread, 1 on a match and 2 on a mismatch.
      // A value of 2 stops reading that file, the next pass resets it to 0, and 1 ends the scan,
      // so at most one old file is deleted per save. Every file in the folder is opened as XML.
      for (int i = 0; i < info.Length; i++)
      {
        if (found == 1)
          break;
        found = 0;
        using (XmlReader reader = XmlReader.Create(info[i].FullName))
        {
          while (reader.Read())
          {
            if (found == 2)
              break;
            if (reader.IsStartElement())
            {
              string aktualni_node = reader.Name;
              if (aktualni_node == "ID")
              {
                // Read moves to the node inside ID, normally its text, and both sides are compared
                // after trimming.
                if (reader.Read())
                {
                  if (id.Trim() == reader.Value.Trim())
                  {
                    found = 1;
                    path_found = info[i].FullName;
                  }
                  else
                    found = 2;
                }
              }
            }
          }
        }
        // The delete comes after the using block has closed the reader, because the file is open
        // while it is being read.
        if (found == 1 && File.Exists(path_found))
          File.Delete(path_found);
      }

      //ulozDataExcelPameti
      this.VytvorStringDataExcelPamet();

      // Layout: root IMPORT containing ID, SOUBORY with one SOUBOR per input path, ZNACKA, NAZEV
      // and DATA. aktualizaceDatZPameti relies on ID coming before the other elements.
      using (XmlWriter writer = XmlWriter.Create(dokument))
      {
        writer.WriteStartDocument();
        writer.WriteStartElement("IMPORT");

        writer.WriteElementString("ID", id);
        //soubory
        writer.WriteStartElement("SOUBORY");
        foreach (var soubor in vstupniExcely)
        {
          writer.WriteElementString("SOUBOR", soubor);
        }
        writer.WriteEndElement();
        //soubory
        writer.WriteElementString("ZNACKA", (string)this.Invoke((Func<string>)(() => this.aspeTextBoxZnackaZak.Text)));
        writer.WriteElementString("NAZEV", (string)this.Invoke((Func<string>)(() => this.aspeTextBoxNazevZak.Text)));
        writer.WriteElementString("DATA", this.dataExcelPamet);

        writer.WriteEndElement();
        writer.WriteEndDocument();
      }

      // The restore button becomes usable once a file has been written.
      this.Invoke((MethodInvoker)delegate
      {
        if(!this.bAktualizovat.Enabled)
          this.bAktualizovat.Enabled = true;
      });
    }
    #endregion

    #region Udalost "bAktualizovat_Click" --------------------------

    /// <summary>
    /// Same thread and progress-window pattern as bUlozit_Click, but without its guard flag.
    /// </summary>
    private void bAktualizovat_Click(object sender, System.EventArgs e)
    {
      object applicationContext = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");

      this.th_end = false;
      ObecnyThread readData = new ObecnyThread(applicationContext);
      readData.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(threadAktualizaceDatZPameti);
      readData.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.VlaknoHotovo);
      Thread t1 = new Thread(new ThreadStart(readData.Starter));
      string aktualniCulture = SdileneObjekty.VratAktualniCulture();
      t1.CurrentCulture = new CultureInfo(aktualniCulture);
      t1.CurrentUICulture = new CultureInfo(aktualniCulture);
      t1.Start();

      ProgressWindow progressWindow = new ProgressWindow();
      this.hlaska_progressu = StringResource.GetString("strUIObnovaRozpracovanychDat");
      progressWindow.InfiniteMode = true;
      System.Threading.ThreadPool.QueueUserWorkItem(this.DoSomeWorkZalozHarm, progressWindow);
      progressWindow.ShowDialog(this);
    }

    /// <summary>
    /// Runs on the worker thread: it restores the captured CallContext data and then does the
    /// restore.
    /// </summary>
    private void threadAktualizaceDatZPameti(object context, object status)
    {
      this.th_end = false;
      System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
      this.aktualizaceDatZPameti();
    }

    /// <summary>
    /// Scans the saved files for one whose ID equals the current concatenated path string and reads
    /// ZNACKA, NAZEV and DATA from it. Because ID is written first and a mismatch (found = 2) stops
    /// reading that file, values from other imports are not applied. After a match, the rest of
    /// that file is still read before the outer loop stops.
    /// </summary>
    private void aktualizaceDatZPameti()
    {
      string id = "";
      int found = 0;
      string cesta = System.IO.Path.GetTempPath() + @"ASPEDATA";

      foreach (string soubor in vstupniExcely)
      {
        id += soubor;
      }

      if (Directory.Exists(cesta))
      {
        FileInfo[] info = null;

        DirectoryInfo dir = new DirectoryInfo(cesta);
        info = dir.GetFiles();

        for (int i = 0; i < info.Length; i++)
        {
          if (found == 1)
            break;
          found = 0;
          using (XmlReader reader = XmlReader.Create(info[i].FullName))
          {
            while (reader.Read())
            {
              if (found == 2)
                break;
              if (reader.IsStartElement())
              {
                switch (reader.Name)
                {
                  case "ID":
                    {
                      if (reader.IsEmptyElement)
                        break;

                      if (reader.Read())
                      {
                        if (id.Trim() == reader.Value.Trim())
                        {
                          found = 1;
                          string path_found = info[i].FullName;
                          break;
                        }
                        else
                          found = 2;
                      }
                      break;
                    }
                  case "ZNACKA":
                    {
                      // nacteni znacky
                      if (reader.IsEmptyElement)
                        break;

                      if (reader.Read())
                      {
                        // The mark and name go into the text boxes as soon as they are read,
                        // through Invoke because this runs on the worker thread.
                        this.Invoke((MethodInvoker)delegate { this.aspeTextBoxZnackaZak.Text = reader.Value.Trim(); });
                      }
                      break;
                    }
                  case "NAZEV":
                    {
                      // nacteni nazvu
                      if (reader.IsEmptyElement)
                        break;

                      if (reader.Read())
                      {
                        this.Invoke((MethodInvoker)delegate { this.aspeTextBoxNazevZak.Text = reader.Value.Trim(); });
                      }
                      break;
                    }
                  case "DATA":
                    {
                      // nacteni dat
                      if (reader.IsEmptyElement)
                        break;

                      if (reader.Read())
                      {
                        this.dataExcelPamet = reader.Value.Trim();
                      }
                      break;
                    }
                }
              }
            }
          }
        }
      }

      //ulozbDataExcelPameti
      if (found != 1)
        return;

      this.Invoke((MethodInvoker)delegate
      {
        // Runs on the UI thread, and only when DATA was non-empty.
        if (this.dataExcelPamet != null && this.dataExcelPamet != "")
        {
          // smazani stavajicich obarveni
          Aspose.Cells.GridDesktop.Style style = null;
          // Restores each mapped row's original colours before the map is rebuilt. The stored
          // string has one pipe-separated entry per column: "0" means white, a known colour name
          // such as "Yellow" is used as is, and a name FromName does not know (A, G and B all 0)
          // is read as hex, so "FFC000" becomes "#FFC000". Hidden columns, and columns past the
          // end of the stored string, keep their current style. A row in DtPuvodniObarveniRadku
          // must exist for each mapped row, or the [0] index throws.
          foreach(DataRow dr in this.DtMapaTypuRadku.Rows)
          {
            string [] ps = this.DtPuvodniObarveniRadku.Select("radek = " + Convert.ToInt32(dr["radek"]) + " AND list = " + Convert.ToInt32(dr["list"]))[0]["retezec"].ToString().Split('|');
            for (int i = 0; i < this.gridDesktop1.Worksheets[Convert.ToInt32(dr["list"])].ColumnsCount; i++)
            {
              if (this.gridDesktop1.Worksheets[Convert.ToInt32(dr["list"])].Columns[i].Hidden == false)
              {
                if (ps.Length > i)
                {
                  style = this.gridDesktop1.Worksheets[Convert.ToInt32(dr["list"])].Cells[Convert.ToInt32(dr["radek"]), i].GetStyle();
                  if (ps[i] == "0")
                  {
                    style.Color = Color.White;
                  }
                  else
                  {
                    style.Color = Color.FromName(ps[i]);
                    if (style.Color.A == 0 && style.Color.B == 0 && style.Color.G == 0)
                      style.Color = ColorTranslator.FromHtml("#" + ps[i]);
                  }
                  this.gridDesktop1.Worksheets[Convert.ToInt32(dr["list"])].Cells[Convert.ToInt32(dr["radek"]), i].SetStyle(style);
                }
              }
            }
          }

          this.DtMapaTypuRadku.Clear();
          this.oceneniKodyPolozek.Clear();
          this.oceneniKodyPolozekNavazujicich.Clear();

          int index = -1;
          int i1 = 0;
          
          // DATA holds three '?'-separated sections: checked sheet row indexes split by '|', row
          // types as "list;radek;typ" split by '|', and one "objekt-SD-polozka" triple per sheet
          // row. For example "0|2?0;5;PN?1-2-3|4-5-6" checks rows 0 and 2, marks sheet 0 row 5 as
          // PN, and gives the first sheet 1, 2, 3.
          string[] splitData  = this.dataExcelPamet.Split('?');
          string[] splitCheck = splitData[0].Split('|');
          string[] splitTypy  = splitData[1].Split('|');
          string[] splitSloupce = splitData[2].Split('|');
          
          // Every sheet row is unchecked first, and column settings are taken by position, so the
          // third section needs at least as many entries as the grid has rows.
          foreach (DataGridViewRow dgr in this.dataGridViewSesity.Rows)
          {
            dgr.Cells["check"].Value = false;
            string pomRadek = splitSloupce[i1];
            string[] pomCisla = pomRadek.Split('-');
            this.pametSloupceObjekt[i1] = pomCisla[0];
            this.pametSloupceSD[i1] = pomCisla[1];
            this.pametSloupcePolozka[i1] = pomCisla[2];
            i1++;
          }

          foreach (string txt in splitCheck)
          {
            if(txt == "")
              continue;
            int.TryParse(txt, out index);
            ((DataTable)this.dataGridViewSesity.DataSource).Rows[index]["check"] = true;
          }

          // Splitting an empty string yields one empty element, so that case is counted as 0;
          // "0|2" counts 2.
          if (splitCheck.Length == 1 && splitCheck[0] == "")
          {
            this.atbPocetOznacenychListu.Text = "0";
          }
          else
            this.atbPocetOznacenychListu.Text = splitCheck.Length.ToString();


          foreach (string str in splitTypy)
          {
            if (str == "")
              continue;

            string[] typy = str.Split(';');

            // In importZBV mode, saved rows of type PN are left out of the rebuilt map.
            if (this.importZBV && typy[2].ToString().Trim() == "PN")
              continue;

            DataRow rw = this.DtMapaTypuRadku.NewRow();            
            rw["list"] = typy[0];
            rw["radek"] = typy[1];
            rw["typ"] = typy[2];
            this.DtMapaTypuRadku.Rows.Add(rw);
          }


          // Recolouring and sheet column settings are then applied from the rebuilt map.
          this.Obarvi(-1);
          this.NastavSloupceSesitu();
          this.dataGridViewSesity.Refresh();
        }
      });

    }
    #endregion
    #endregion


    #region UDALOSTI-TIMER =======================================================================
    #region Udalost "TimerEventProcessor" ------------------------------

    /// <summary>
    /// Slouží k automatickému spuštění manuálního ukládání dat do paměti, a to v předem daném čase,
    /// navíc jen v případě, že právě neprobíhá jiné ukládání.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TimerEventProcessor(Object sender, ElapsedEventArgs e)
    {
      // Skips the tick while a save is running. The timer is stopped during the save because
      // bUlozit_Click blocks until its progress window closes, and it is restarted afterwards, so
      // the next interval counts from the end of the save.
      if (this.probihaUkladaniDoPameti)
        return;

      myTimer.Stop();
      this.bUlozit_Click(null, null);

      // Toto nastavuje casovac pro opetovne ukladani do drive nastaveneho intervalu
      myTimer.Start(); 
    }

    #endregion
    #endregion


    #region Udalost "nudIntervalUkladani_ValueChanged" ----------------------------

    /// <summary>
    /// A value of 0 is raised to 1, so the timer interval is never 0 ms. That assignment raises
    /// this handler again with 1. The timer is reset only when saving is on and settings are not
    /// being loaded.
    /// </summary>
    private void nudIntervalUkladani_ValueChanged(object sender, System.EventArgs e)
    {
      if ((int)nudIntervalUkladani.Value == 0)
        nudIntervalUkladani.Value = 1;

      if (nacitaSeKonfigurace)
        return;

      if (!achbPrubezneUkladani.Checked)
        return;

      // Toto nastavuje casovac
      myTimer.Stop();
      myTimer.Interval = 1000 * 60 * (int)this.nudIntervalUkladani.Value; 
      // Toto nastavuje casovac pro opetovne ukladani do drive nastaveneho intervalu
      myTimer.Start();
    }

    #endregion

    #region Udalost "nudDobaUchovaniDat_ValueChanged" ----------------------------

    /// <summary>
    /// Keeps the retention period at 1 or more.
    /// </summary>
    private void nudDobaUchovaniDat_ValueChanged(object sender, System.EventArgs e)
    {
      if((int)nudDobaUchovaniDat.Value == 0)
        nudDobaUchovaniDat.Value = 1;
    }
    #endregion
    #region Event --------------------------

    /// <summary>
    /// Opens the template dialog in import mode over DtSablony and then reloads the template list,
    /// so imported templates show up.
    /// </summary>
    private void buttonImport_Click(object sender, EventArgs e)
    {
      using (frmObecnyImportExcelSablonaExport excelSablonaForm = new frmObecnyImportExcelSablonaExport(this.DtSablony, true))
      {
        if (!excelSablonaForm.IsDisposed)
          excelSablonaForm.ShowDialog();
      }

      this.ReloadSablon();
    }
        
    /// <summary>
    /// The same dialog opened in export mode; the template list is not reloaded afterwards.
    /// </summary>
    private void buttonExport_Click(object sender, EventArgs e)
    {
      using (frmObecnyImportExcelSablonaExport excelSablonaForm = new frmObecnyImportExcelSablonaExport(this.DtSablony, false))
      {
        excelSablonaForm.ShowDialog();
      }
    }   


    #endregion


    #region Metoda "Dispose" ------------------------------------------

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer's component container only when called from Dispose, not from a
      // finalizer.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
