/*
 * Brings the stavdata of the current DZ up to date, either online through the SyncService web
 * service or offline from a file, and can first make sure a DZ is paired with stavdata.
 * AktualizujStavData and AktualizujStavDataOffline run on the UI thread. Each starts a worker
 * through ObecnyThread and waits behind a modal progress window while ProvedAktualizaci or
 * ProvedAktualizaciOffline does the work. The workers pass results back through form fields:
 * retAktualizace holds the response code, dsParov and dsAktiv hold pairing data for code 500,
 * msAktual holds the payload, and stavdataSync asks the online loop for another pass. The module's
 * stavdata-synchronized flag works as a busy lock: a worker sets it before changing data, and the
 * finally blocks clear it unless code 500 keeps it held for the finishing run.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

using System.Net;
using System.IO;
using System.Threading;
using System.Runtime.Remoting.Messaging;

using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;


using C1.Win.C1Command;

using AspeClient;

namespace AspeClient.DatoveZakladny 
{
  public partial class FormDZ : AspeClient.Tools.AspeBaseForm { 

    #region stavdata
    /// <summary>
    /// Returns true when a DZ paired with stavdata already exists or the dialog creates or pairs
    /// one. Returns false when the module is null, the dialog is cancelled, or the new DZ's editor
    /// is not available after creation.
    /// </summary>
    private bool KonrolaExistDzStavdata()
    {
      bool ret = false;

      if (SharedObjectsDZ.ModulDatoveZakladny != null)
      {
        // Any row in the first table counts as an existing pairing. A null set, or one with no
        // tables or no rows, sends the user to the create-or-pair dialog.
        DataSet dsDZStavdata = SharedObjectsDZ.ModulDatoveZakladny.VratDZStavdata();
        if (dsDZStavdata == null || dsDZStavdata.Tables.Count == 0 || dsDZStavdata.Tables[0].Rows.Count == 0)
        {
          //dz 
          DataSet dsDZNeSparovanaStavdata = SharedObjectsDZ.ModulDatoveZakladny.NajdiNesparovanouDzStavdata();

          // The dialog is prefilled with the default znacka and nazev taken from the string
          // resources.
          AspeClient.DatoveZakladny.StavData.ZalozeniDzStavdata dlg = new AspeClient.DatoveZakladny.StavData.ZalozeniDzStavdata(StringResource.GetString("strStavDataZnacka"), StringResource.GetString("strStavDataNazev"));

          // Only the first unpaired row is offered for pairing. When there is none, the dialog can
          // only create a new DZ.
          if (dsDZNeSparovanaStavdata != null && dsDZNeSparovanaStavdata.Tables.Count > 0 && dsDZNeSparovanaStavdata.Tables[0].Rows.Count > 0)
          {
            dlg.PouzeVytvorit = false;
            // The candidate is shown as trimmed znacka, a spaced dash, then trimmed nazev, for
            // example "A1 - Roads" for znacka "A1 " and nazev "Roads".
            dlg.NastavParovDZ(dsDZNeSparovanaStavdata.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + dsDZNeSparovanaStavdata.Tables[0].Rows[0]["nazev"].ToString().Trim());
          }
          else
          {
            dlg.PouzeVytvorit = true;
          }
          // Dialog results other than OK and Cancel match neither case and leave ret false.
          switch (dlg.ShowDialog()) 
          {
            case DialogResult.OK:
              // newDz from the dialog selects creation of a new DZ. Otherwise the user accepted
              // pairing with the offered row.
              if (dlg.newDz)
              { 
                //pouze vytvorim

                //vytvorim
                this.cmNovaDatovaZakladna(null, ClickEventArgs.Empty);
                // kod stays -1 unless the editor of the new node is found below.
                int kod = -1;
                
                // The new DZ is only named, validated and saved when upravControls[0] exists and
                // is visible after cmNovaDatovaZakladna. Otherwise nothing is saved and ret stays
                // false.
                if(this.upravControls[0] != null && this.upravControls[0].Visible)
                { 
                  //novy uzel pro DZ je zalozen
                  (this.upravControls[0] as fDatovaZakladna).NastavZnackuNazev(dlg.znacka, dlg.nazev);
                  ((ContainerControl)(this.upravControls[0] as fDatovaZakladna)).Validate();

                  (this.upravControls[0] as fDatovaZakladna).forceUloz(true);
                  
                  // The editor's Tag is cast to stNodAgr after the forced save. Its kod becomes
                  // the DZ code stored for stavdata, before ResetStavdata and reload run.
                  kod = (((this.upravControls[0] as fDatovaZakladna)).Tag as stNodAgr).kod;
                  AspeClient.DatoveZakladny.SharedObjectsDZ.ModulDatoveZakladny.NastavKodDzStavdata(kod);
                  //reset changes
                  SharedObjectsDZ.ModulDatoveZakladny.ResetStavdata();
                  reload(); 
                  ret = true;
                }
              }
              else
              { 
                //nactu parovanou
                
                //kod->sparovana stavdata
                //stavdata->sparovana dz
                SharedObjectsDZ.ModulDatoveZakladny.NastavKodDzStavdata((int) dsDZNeSparovanaStavdata.Tables[0].Rows[0]["kod"]);
                // The code stored just above comes from the same first unpaired row that the
                // dialog displayed, cast directly to int. The reset then follows, as in the create
                // branch.
                SharedObjectsDZ.ModulDatoveZakladny.ResetStavdata();
                ret = true;
              }
              break;
            case DialogResult.Cancel :
              ret = false;
              break;

          }
        }
        else
        { 
          //je zalozena spravna stavdata
          ret = true;
        }
      }
      return ret;
    }
    
    /// <summary>
    /// Offline update from the file at path. A first worker run reads and applies the file. On code
    /// 500 the pairing dialog is shown, then a second run with dokonci true completes the work.
    /// </summary>
    private void AktualizujStavDataOffline(string path)
    {
      // Kept in a field because the worker thread reads the file path from stavdataPath, not from
      // a parameter.
      stavdataPath = path;

      this.AktualizujStavDataToVThreaduOffline(false);

      // By the time the progress window closes, the worker has filled dsParov and dsAktiv for
      // StavDataParovani. The finishing run then uses ProvedAktualizaciDokonciOffline.
      if (retAktualizace == 500)//dialog
      {
        AspeClient.DatoveZakladny.StavData.StavDataParovani dlg = new AspeClient.DatoveZakladny.StavData.StavDataParovani(dsParov, dsAktiv);
        dlg.NastavFlexy();

        dlg.ShowDialog();
        this.AktualizujStavDataToVThreaduOffline(true);
      }

      // Cleared here because a 500 result leaves the busy flag set through both worker runs.
      SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);

      // The payload and pairing data sets are dropped so a later run cannot pick up stale values.
      this.msAktual = null;
      this.dsParov = null;
      this.dsAktiv = null;
    }
    /// <summary>
    /// Online update. Repeats worker passes while the server answers 100, logs every step to a file
    /// and, in archive mode, stores each applied response in a zip for offline use.
    /// </summary>
    private void AktualizujStavData()
    {
      string logPath;

      // With vytvorOffFile set, the user picks the archive that will receive one entry per applied
      // response plus an index entry.
      if (this.vytvorOffFile)
      {
        //save file dialog
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.Filter = "Zip file (*.zip)|*.zip";
        saveFileDialog.FilterIndex = 1 ;
        saveFileDialog.RestoreDirectory = true ;
        saveFileDialog.ValidateNames = true;
        
        saveFileDialog.OverwritePrompt = true;
        saveFileDialog.AddExtension = true;

        // If the user cancels the dialog, zipStream stays null and no archive is written.
        this.zipStream = null;
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
          FileStream fsZip;
          fsZip = File.Create(saveFileDialog.FileName);
          this.zipStream = new ZipOutputStream(fsZip);

          zipStream.SetLevel(3); //0-9, 9 beeing the highest level of compression

          // The password applies to entries added afterwards, both the numbered ones and the final
          // index entry.
          this.zipStream.Password = "ZIP_PASSWORD_PLACEHOLDER";
        }
        
        // In archive mode ResetStavdata runs whether or not a file was chosen.
        SharedObjectsDZ.ModulDatoveZakladny.ResetStavdata();
      }
      else
      {
        this.zipStream = null;
      }

      //spusteni
      logPath = AspeSdilene.Tools.VratCestuProUkladaniLogu("stavdataupdate");
      // append is false, so each run overwrites the log left by the previous run at this path.
      this.logFile = new StreamWriter(logPath, false, Encoding.UTF8);

      this.logFile.WriteLine("Start");
      
      // Set true only to enter the loop. Each pass clears it, and only a response of 100 in
      // ProvedAktualizaci sets it again.
      this.stavdataSync = true;//priprava pro beh cyklu
      // Makes ProvedAktualizaci ask for confirmation only on the first pass. Later passes apply
      // changes without asking.
      this.stavdataSyncFirst = true;
      this.stavdataCount = 0;
      while (this.stavdataSync)
      {
        this.logFile.WriteLine("**********  Start iterace -> " + this.stavdataCount.ToString());

        this.stavdataSync = false;
        // Reset to 0 so a worker that returns early is never taken for 500, and its finally block
        // releases the busy flag.
        this.retAktualizace = 0;
        
        // A fresh buffer for each pass, because the worker downloads the server response into
        // msAktual.
        msAktual = new MemoryStream();

        this.AktualizujStavDataToVThreadu(false);

        // On 500 the pairing dialog works with dsParov and dsAktiv. ProvedAktualizaciDokonci then
        // finishes the pass before the flag is cleared below.
        if (retAktualizace == 500)//dialog
        {
          AspeClient.DatoveZakladny.StavData.StavDataParovani dlg = new AspeClient.DatoveZakladny.StavData.StavDataParovani(dsParov, dsAktiv);
          dlg.NastavFlexy();
          dlg.ShowDialog();

          this.AktualizujStavDataToVThreadu(true);
        }

        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);

        msAktual = null;
        dsParov = null;
        dsAktiv = null;

        // If the server keeps answering 100, the loop does not stop by itself. Past 100 passes the
        // user is told, the error is logged and stavdataSync is cleared to end the loop.
        if (this.stavdataCount > 100)
        {//obrana proti cyklu
          MessageBox.Show(StringResource.GetString("strSTAVDATANeAktualizovanaChyba"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
          this.logFile.WriteLine("Error - cyklice volani");
          this.stavdataSync = false;
        }
        this.logFile.WriteLine("**********  End iterace -> " + this.stavdataCount.ToString());
        // Incremented after the guard, so the first pass runs with 0 and the guard fires on the
        // pass where the counter reads 101. ProvedAktualizaci names its zip entries stavdataCount
        // + 1, so pass 0 writes entry "1".
        this.stavdataCount++;
      }
      this.logFile.WriteLine("End");
      if (this.logFile != null)
      {
        this.logFile.Flush();
        this.logFile.Close();
      }
      if (this.fsLog != null)
      { 
        this.fsLog.Close();
      }
      this.logFile = null;
      this.fsLog = null;

      //close zip
      if (this.zipStream != null)
      {
        ZipEntry entry;
        // Written last, the index lists the numbered entries, one per line. For two archived
        // passes it holds "1" and "2".
        entry = new ZipEntry("index");
        entry.DateTime = System.DateTime.Now;
        // The index text is encoded as ASCII. The names appended by ProvedAktualizaci are digits
        // and newlines.
        MemoryStream msIndex = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(this.index));
        // Size is set before PutNextEntry so the entry header carries the length.
        entry.Size = msIndex.Length;

        msIndex.Position = 0;
        zipStream.PutNextEntry(entry);
        byte[] buffer = new byte[4096];   // 4K is optimum
        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(msIndex, zipStream, buffer);
        zipStream.CloseEntry();

        msIndex.Close();

        zipStream.IsStreamOwner = true;   // Makes the Close also Close the underlying stream
        zipStream.Close();
      }
    }

    
    
    /// <summary>
    /// Runs one worker pass on a new thread and keeps the caller waiting behind a modal progress
    /// window. dokonci selects ProvedAktualizaciDokonci instead of ProvedAktualizaci.
    /// </summary>
    private void AktualizujStavDataToVThreadu(bool dokonci)
    { 
      // The "ASPE" call context is captured on this thread and given to ObecnyThread. The worker
      // callbacks restore it with CallContext.SetData on their own thread.
      object context = CallContext.GetData("ASPE");
      th_end = false;
      AspeClient.SdileneCtrls.PS.ObecnyThread t = new AspeClient.SdileneCtrls.PS.ObecnyThread(context);
      if (dokonci)
      { 
        t.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ProvedAktualizaciDokonci);
      }
      else
      {
        t.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ProvedAktualizaci);
      }
      // AktualizaceHotova handles completion in both modes.
      t.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.AktualizaceHotova);
      Thread ot = new Thread(new ThreadStart(t.Starter));
      ot.Start();

      AspeClient.SdileneCtrls.Progress.ProgressWindow w = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
      hlaska_progressu = StringResource.GetString("strStaDataProg1");
      w.InfiniteMode = true;
      // AktualizaceWork gets the progress window as its state and runs on the thread pool,
      // separate from the worker thread.
      ThreadPool.QueueUserWorkItem(new WaitCallback(AktualizaceWork), w);
      // ShowDialog blocks here until the window closes. Callers rely on this to read
      // retAktualizace, dsParov and dsAktiv only after the pass.
      w.ShowDialog(this);
    }
    
    /// <summary>
    /// Same sequence as AktualizujStavDataToVThreadu, but wired to the offline callbacks
    /// ProvedAktualizaciOffline and ProvedAktualizaciDokonciOffline.
    /// </summary>
    private void AktualizujStavDataToVThreaduOffline(bool dokonci)
    { 
      object context = CallContext.GetData("ASPE");
      th_end = false;
      AspeClient.SdileneCtrls.PS.ObecnyThread t = new AspeClient.SdileneCtrls.PS.ObecnyThread(context);
      if (dokonci)
      { 
        t.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ProvedAktualizaciDokonciOffline);
      }
      else
      {
        t.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ProvedAktualizaciOffline);
      }
      t.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.AktualizaceHotova);
      Thread ot = new Thread(new ThreadStart(t.Starter));
      ot.Start();

      AspeClient.SdileneCtrls.Progress.ProgressWindow w = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
      hlaska_progressu = StringResource.GetString("strStaDataProg1");
      w.InfiniteMode = true;
      ThreadPool.QueueUserWorkItem(new WaitCallback(AktualizaceWork), w);
      w.ShowDialog(this);
    }

    /// <summary>
    /// Offline worker. Loads the file at stavdataPath into msAktual and applies it through the
    /// module. It stores the response code in retAktualizace, then shows a message or prepares
    /// pairing data.
    /// </summary>
    private void ProvedAktualizaciOffline(object context, object status)
    {
      this.th_end = false;
      // Restores on this thread the call context captured by the caller.
      CallContext.SetData("ASPE", context);

      // These defaults survive when dsRet is null or no table has a positive code. The default
      // branch then shows "NULL" and the unknown-error text.
      int code = -1;
      string result = "NULL";
      string txt = "Unknown Error(Neznámá chyba)";

      FileStream fsOffFile = null;
      try
      {
        if (File.Exists(this.stavdataPath))
        {
          fsOffFile = File.OpenRead(this.stavdataPath);
          this.msAktual = new MemoryStream();
          this.msAktual.SetLength(fsOffFile.Length);
          // The whole file goes into the buffer with a single Read. SetLength sizes the buffer
          // first, and the length is cast to int.
          fsOffFile.Read(this.msAktual.GetBuffer(), 0, (int)fsOffFile.Length);

          // Checked after reading but before any change. A held flag means another update is
          // running, so this one stops with a warning.
          if (SharedObjectsDZ.ModulDatoveZakladny.GetIsStavdataSynchronized() == true)
          {
            MessageBox.Show(StringResource.GetString("strStavData1"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
          }
          // Held from here to the finally block, or beyond it on code 500 until
          // AktualizujStavDataOffline clears it.
          SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(true);
          SharedObjectsDZ.ModulDatoveZakladny.ResetStavdata();
          // Each consumer gets a new stream over msAktual's buffer starting at position 0, so the
          // 500 branch can read the same bytes again.
          DataSet dsRet = SharedObjectsDZ.ModulDatoveZakladny.ProvedAktualizaciStavDataOffline(new MemoryStream(msAktual.GetBuffer()));

          if (dsRet != null)
          {
            int coderA = 0;
            // The first table whose first row has a positive "code" supplies code, result and txt.
            // For tables [code 0], [no code column], [code 200] the result is 200.
            foreach (DataTable dtTableAct in dsRet.Tables)
            {
              // A table without a "code" column keeps coderA at its previous value, which is 0
              // until a match ends the loop.
              if (dtTableAct.Columns.Contains("code") && dtTableAct.Rows.Count > 0)
              {
                coderA = (int)dtTableAct.Rows[0]["code"];
              }
              if (coderA > 0)
              {
                code = coderA;

                // When the matching table lacks a result or txt column, an empty string replaces
                // the default text.
                if (dtTableAct.Columns.Contains("result") && dtTableAct.Rows.Count > 0)
                {
                  result = dtTableAct.Rows[0]["result"].ToString();
                }
                else
                { 
                  result = "";
                }

                if (dtTableAct.Columns.Contains("txt") && dtTableAct.Rows.Count > 0)
                {
                  txt = dtTableAct.Rows[0]["txt"].ToString();
                }
                else
                { 
                  txt = "";
                }
                break;
              }
            }
          }
        }
        else
        {//aktualizace chyba
          // A missing file ends the run without setting retAktualizace, which keeps whatever value
          // it already had.
          MessageBox.Show(StringResource.GetString("strSouborNeexistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }

        // Stored before the switch so both the finally block and the caller see the code.
        this.retAktualizace = code;
        
	      switch (code)
	      {
		      // AktualizujStavDataOffline does not read stavdataSync, so in this path code 100
		      // only releases the flag and informs the user.
		      case 100:
            //vsechny zaznamy z online uz jsou
            SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
            this.stavdataSync = true;

            MessageBox.Show(StringResource.GetString("strStavData9"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
		        break;

		      // Codes 200, 300 and 400 release the busy flag and warn with their own message. Code
		      // 400 also resets stavdata after the warning.
		      case 200:
            //chyba aktualizace
            SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
            MessageBox.Show(StringResource.GetString("strStavData2"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		        break;

		      case 300:
            //vypnuty sync
            SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
            MessageBox.Show(StringResource.GetString("strStavData10"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		        break;

		      case 400:
            //chyba aktualizace
            SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
            MessageBox.Show(StringResource.GetString("strStavData11"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            SharedObjectsDZ.ModulDatoveZakladny.ResetStavdata();
		        break;

		      // The busy flag stays set. dsAktiv holds the local original data and dsParov is read
		      // from the same file buffer, both for StavDataParovani.
		      case 500:
            dsAktiv = SharedObjectsDZ.ModulDatoveZakladny.VratOrigDataProParovani();
            dsParov = SharedObjectsDZ.ModulDatoveZakladny.VratDataProParovaniStavDataOffline(new MemoryStream(msAktual.GetBuffer()));
            
            break;

		      // Covers every other code, including -1 when nothing positive came back.
		      default:
            SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
            MessageBox.Show(StringResource.GetString("strStavData12") + "\n" + result + "\n" + txt, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		        break;
	      }
      }
      finally
      { 
       	//uzivani MemoryStream zde neni problem protoze 
        //se v pouziti instance MemoryStream buffer neposouva 
        if (this.msAktual != null)
        {
          // The buffer is closed only after the 500 branch has already read it into dsParov.
          msAktual.Close();
        }
        if (fsOffFile != null)
        {
          fsOffFile.Close();
        }

        // Only code 500 keeps the lock, because the finishing run still has to apply the pairing.
        if (this.retAktualizace != 500)
        {
          SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
        }
        System.Windows.Forms.Application.DoEvents();
      }          
    }

    /// <summary>
    /// Online worker that works in two phases. Phase one asks the server what would change and
    /// counts it. After confirmation, phase two locks the data, asks again, checks the counts still
    /// agree, applies the response and optionally archives it.
    /// </summary>
    private void ProvedAktualizaci(object context, object status)
    {
      this.th_end = false;
      CallContext.SetData("ASPE", context);

      AspeClient.DatoveZakladny.StavData_SyncService.SyncService server = null;
      try
      {
        logFile.WriteLine("Create service");
        // The SOAP proxy is created first. Its URL comes from the module and is also used below to
        // derive the download address.
        server = new AspeClient.DatoveZakladny.StavData_SyncService.SyncService();
        string url = SharedObjectsDZ.ModulDatoveZakladny.VratUrlStavDataService();
        logFile.WriteLine("URL: " + url.ToString());
        if (url == string.Empty)
        {
          logFile.WriteLine("Return: URL empty");
          MessageBox.Show(StringResource.GetString("strStavData4"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        server.Url = url;
        // Timeout is in milliseconds: 10,000,000 ms is 10,000 s, about 2.8 hours, enough for long
        // server-side preparation.
        server.Timeout = 10000000;//legth timeout

        // Phase one only reads, so it checks the lock without taking it.
        if (SharedObjectsDZ.ModulDatoveZakladny.GetIsStavdataSynchronized() == true)
        {
          logFile.WriteLine("Return: DZ busy");
          MessageBox.Show(StringResource.GetString("strStavData1"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }

        this.hlaska_progressu = StringResource.GetString("strStaDataProg2");
        logFile.WriteLine("VratDotazProAktualizaciStavdata(false, false) - start");
        // The first request is built with both flags false. Its answer is only analysed by
        // ZpracujDotaz, not applied.
        string xmlKomprimovaneData = SharedObjectsDZ.ModulDatoveZakladny.VratDotazProAktualizaciStavdata(false, false);
        logFile.WriteLine("VratDotazProAktualizaciStavdata(false, false) - end");
        logFile.WriteLine(xmlKomprimovaneData.ToString());

        // The FATAL ERROR marker is checked before the empty-string test. Either one ends the pass
        // with its own message and log line.
        if (xmlKomprimovaneData.IndexOf("<FATAL ERROR=\"No SYNC found!\" />") > -1)
        {
          logFile.WriteLine("Return: in not checked DZ stavdata ");
          MessageBox.Show(StringResource.GetString("strStavData2"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }
        if (xmlKomprimovaneData == string.Empty)
        {
          logFile.WriteLine("Return: Error create reguest");
          MessageBox.Show(StringResource.GetString("strStavData3"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        this.hlaska_progressu = StringResource.GetString("strStaDataProg3");
        logFile.WriteLine("GET_SYNC_RESPONSE_ZIP - start");
        // The server returns the name of a zip it prepared. Phase one passes PripravLog("0", "0")
        // and phase two passes PripravLog("1", "1").
        string strSoubor = server.GET_SYNC_RESPONSE_ZIP(xmlKomprimovaneData, PripravLog("0", "0"));
        logFile.WriteLine("GET_SYNC_RESPONSE_ZIP - end");


        //set url
        System.Uri sUrl = new Uri(url);
        string sResultUrl = sUrl.Scheme + Uri.SchemeDelimiter + sUrl.Authority;
        for (int i = 0; i < sUrl.Segments.Length - 1; i++)
        {
          sResultUrl += sUrl.Segments[i];
        }
        sResultUrl += "Temp/";

        //load file
        logFile.WriteLine("DonwloadFile - start:" + sResultUrl + strSoubor);
        this.hlaska_progressu = StringResource.GetString("strStaDataProg4");

        // Downloads into msAktual, which AktualizujStavData created fresh for this pass.
        this.StahujSoubor(sResultUrl + strSoubor, ref msAktual);

        logFile.WriteLine("DonwloadFile - end");
        this.hlaska_progressu = StringResource.GetString("strStaDataProg5");

        logFile.WriteLine("DelFile - start");

        // The server copy is deleted right after the download, before the data is processed.
        server.DEL_SYNC_RESPONSE_ZIP(strSoubor);

        logFile.WriteLine("DelFile - end");
        this.hlaska_progressu = StringResource.GetString("strStaDataProg6");

        int deteteCount = 0;
        int changeCount = 0;
        int resetNeeded = 0;
        string error = string.Empty;

        logFile.WriteLine("ZpracujDotaz - start");
        // ZpracujDotaz returns through its ref parameters the delete and change counts, whether a
        // reset is needed, and an error text. Empty error text means success.
        this.ZpracujDotaz(new MemoryStream(msAktual.GetBuffer()), ref deteteCount, ref changeCount, ref resetNeeded, ref error);
        logFile.WriteLine("ZpracujDotaz - end");

        logFile.WriteLine("DeteteCount: " + deteteCount.ToString());
        logFile.WriteLine("ChangeCount: " + changeCount.ToString());
        logFile.WriteLine("ResetNeeded: " + resetNeeded.ToString());
        logFile.WriteLine("Error: " + error);
        
        if (error != string.Empty)
        {

          logFile.WriteLine("End error");
          
          MessageBox.Show(StringResource.GetString("strStavDataChybaAktualizace") + error, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }

        // With no deletes and no changes, stavdata are already current and the else branch only
        // informs the user.
        if (deteteCount > 0 || changeCount > 0)
        {
          string hlaska = StringResource.GetString("strStavData5");
          if (resetNeeded > 0)
          {
            hlaska = StringResource.GetString("strStavData6");
          }

            // The format gets changeCount as {0} and deteteCount as {1}. Answering No skips phase
            // two and leaves stavdataSync false, so the loop ends.
            if (!this.stavdataSyncFirst || (MessageBox.Show(string.Format(hlaska, changeCount, deteteCount), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
              this.stavdataSyncFirst = false;

              if (SharedObjectsDZ.ModulDatoveZakladny.GetIsStavdataSynchronized() == true)
              {
                logFile.WriteLine("Return1: DZ busy");
                MessageBox.Show(StringResource.GetString("strStavData1"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
              }
              // The lock is taken here, and every later early return clears it, either directly or
              // through the finally block.
              SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(true);

              hlaska_progressu = StringResource.GetString("strStaDataProg2");
              logFile.WriteLine("VratDotazProAktualizaciStavdata1 - start");
              // Phase two asks with both flags true and passes on whether a reset is needed.
              xmlKomprimovaneData = SharedObjectsDZ.ModulDatoveZakladny.VratDotazProAktualizaciStavdata(true, true, (resetNeeded > 0));
              logFile.WriteLine("VratDotazProAktualizaciStavdata1 - end");
              if (xmlKomprimovaneData.IndexOf("<FATAL ERROR=\"No SYNC found!\" />") > -1)
              {
                logFile.WriteLine("Return1: in not checked DZ stavdata ");
                SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                MessageBox.Show(StringResource.GetString("strStavData2"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
              }
              if (xmlKomprimovaneData == string.Empty)
              {
                logFile.WriteLine("Return1: Error create reguest");
                SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                MessageBox.Show(StringResource.GetString("strStavData7"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
              }
              this.hlaska_progressu = StringResource.GetString("strStaDataProg3");

              hlaska_progressu = StringResource.GetString("strStaDataProg7");
              logFile.WriteLine("GET_SYNC_RESPONSE_ZIP1 - start");
              strSoubor = server.GET_SYNC_RESPONSE_ZIP(xmlKomprimovaneData, PripravLog("1", "1"));
              logFile.WriteLine("GET_SYNC_RESPONSE_ZIP1 - end");

              hlaska_progressu = StringResource.GetString("strStaDataProg4");

              // A new buffer for the phase-two download, so ZpracujDotaz and the apply step see
              // only the second response.
              msAktual = new MemoryStream();
              logFile.WriteLine("StahujSoubor1 - start : " + sResultUrl + strSoubor);
              this.StahujSoubor(sResultUrl + strSoubor, ref msAktual);
              logFile.WriteLine("StahujSoubor1 - end");

              hlaska_progressu = StringResource.GetString("strStaDataProg5");

              logFile.WriteLine("DEL_SYNC_RESPONSE_ZIP1 - start");
              server.DEL_SYNC_RESPONSE_ZIP(strSoubor);
              logFile.WriteLine("DEL_SYNC_RESPONSE_ZIP1 - end");
              hlaska_progressu = StringResource.GetString("strStaDataProg6");

              int deteteCount1 = 0;
              int changeCount1 = 0;
              int resetNeeded1 = 0;
              string error1 = string.Empty;
              logFile.WriteLine("ZpracujDotaz1 - start");
              this.ZpracujDotaz(new MemoryStream(msAktual.GetBuffer()), ref deteteCount1, ref changeCount1, ref resetNeeded1, ref error1);
              logFile.WriteLine("ZpracujDotaz1 - end");

              logFile.WriteLine("DeteteCount1: " + deteteCount1.ToString());
              logFile.WriteLine("ChangeCount1: " + changeCount1.ToString());
              logFile.WriteLine("ResetNeeded1: " + resetNeeded1.ToString());
              logFile.WriteLine("Error1: " + error1);

              if (error1 != string.Empty)
              {
                logFile.WriteLine("End error1");
                MessageBox.Show(StringResource.GetString("strStavDataChybaAktualizace") + error1, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
              }
              // Without a reset both phases must agree. For example, 3 changes and 1 delete in
              // phase one against 4 changes and 1 delete in phase two means the server data
              // changed, and nothing is applied.
              if (resetNeeded == 0)
              {
                if (deteteCount != deteteCount1 || changeCount != changeCount1)
                {
                  logFile.WriteLine("Return1: Error data(server data changed)");
                  SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                  MessageBox.Show(StringResource.GetString("strStavData8"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return;
                }
              }
              
              
	            logFile.WriteLine("ProvedAktualizaciStavData1 - start");
	            // The second response is applied here. Its result tables are scanned exactly as in
	            // the offline worker, with each step logged.
	            DataSet dsRet = SharedObjectsDZ.ModulDatoveZakladny.ProvedAktualizaciStavData(new MemoryStream(msAktual.GetBuffer()));
              logFile.WriteLine("ProvedAktualizaciStavData1 - end");

              int codeR = -1;
              string resultR = "NULL";
              string txtR = "Unknown Error(Neznámá chyba)";

	            if (dsRet != null)
	            {

                int coderA = 0;
                foreach(DataTable dtTableAct in dsRet.Tables)
                {
                  if (dtTableAct.Columns.Contains("code") && dtTableAct.Rows.Count > 0)
                  {
                    coderA = (int)dtTableAct.Rows[0]["code"];
                    logFile.WriteLine("Response code - " + coderA.ToString());
                  }
                  if (coderA > 0)
                  {
                    codeR = coderA;

                    if (dtTableAct.Columns.Contains("result") && dtTableAct.Rows.Count > 0)
                    {
                      resultR = dtTableAct.Rows[0]["result"].ToString();
                    }
                    else
                    { 
                      resultR = "";
                    }
                    logFile.WriteLine("Response result - " + resultR);

                    if (dtTableAct.Columns.Contains("txt") && dtTableAct.Rows.Count > 0)
                    {
                      txtR = dtTableAct.Rows[0]["txt"].ToString();
                    }
                    else
                    { 
                      txtR = "";
                    }
                    logFile.WriteLine("Response txt - " + txtR);
                    break;
                  }
                }
              }
	          
	            this.retAktualizace = codeR;
              switch (codeR)
	            {
		            // Unlike the offline path, no message is shown. stavdataSync makes
		            // AktualizujStavData start another pass, which skips the confirmation.
		            case 100:
                  //vsechny zaznamy z online uz jsou
                  SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                  this.stavdataSync = true;
		              break;

		            case 200:
                  //chyba aktualizace
                  SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                  MessageBox.Show(StringResource.GetString("strStavData2"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		              break;

		            case 300:
                  //vypnuty sync
                  SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                  MessageBox.Show(StringResource.GetString("strStavData10"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		              break;

		            case 400:
                  //chyba aktualizace
                  SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                  MessageBox.Show(StringResource.GetString("strStavData11"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  SharedObjectsDZ.ModulDatoveZakladny.ResetStavdata();
		              break;

		            // The pairing set is read from the downloaded phase-two buffer, and the lock
		            // stays held for ProvedAktualizaciDokonci.
		            case 500:
                  dsAktiv = SharedObjectsDZ.ModulDatoveZakladny.VratOrigDataProParovani();
                  dsParov = SharedObjectsDZ.ModulDatoveZakladny.VratDataProParovaniStavData(new MemoryStream(msAktual.GetBuffer()));
                  break;

		            default:
                  SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                  MessageBox.Show(StringResource.GetString("strStavData12") + "\n" + resultR + "\n" + txtR, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		              break;
	            }


              // Archiving runs after the switch whatever the code was, once phase two reached the
              // apply step. The entry is named stavdataCount + 1, and the same name is appended to
              // index.
              if (this.zipStream != null)
              {
                ZipEntry entry;
                entry = new ZipEntry((this.stavdataCount + 1).ToString());
                this.index += (this.stavdataCount + 1).ToString() + Environment.NewLine;
                entry.DateTime = System.DateTime.Now;
                MemoryStream msDotazDZ = new MemoryStream();
                // odzipuj writes from msAktual into msDotazDZ. That result is what the entry
                // stores, with its Size set before PutNextEntry.
                odzipuj(msAktual, msDotazDZ);
                entry.Size = msDotazDZ.Length;

                msDotazDZ.Position = 0;
                zipStream.PutNextEntry(entry);
                byte[] buffer = new byte[4096];   // 4K is optimum
                ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(msDotazDZ, zipStream, buffer);
                zipStream.CloseEntry();

                msDotazDZ.Close();
              }
            }

        }
        else
        {
          logFile.WriteLine("DZ stavdata is OK");
          MessageBox.Show(StringResource.GetString("strStavData13"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        logFile.WriteLine("end aktualiazace");
      }
      catch(System.Net.WebException err)
      {
        // Network failures are logged when a log is open, release the lock and show strStavData14.
        // Other exceptions below show strDZNeAktualizovana followed by the exception message.
        if (this.logFile != null)
        {
          logFile.WriteLine("ERROR WebException ******************");
          logFile.WriteLine(err.Message.ToString());
          if (err.StackTrace != null)
          {
            logFile.WriteLine(err.StackTrace.ToString());
          }
        }
        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
        MessageBox.Show(StringResource.GetString("strStavData14"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      catch(Exception err)
      {
        if (this.logFile != null)
        {
          logFile.WriteLine("ERROR Exception ******************");
          logFile.WriteLine(err.Message.ToString());
          if (err.StackTrace != null)
          {
            logFile.WriteLine(err.StackTrace.ToString());
          }
        }
        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
        MessageBox.Show(StringResource.GetString("strDZNeAktualizovana") + err.Message.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      finally
      {
        // Early returns leave retAktualizace at the 0 set by AktualizujStavData, so the lock is
        // released. Only a 500 keeps it held.
        if (this.retAktualizace != 500)
        {
          SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
        }

        System.Windows.Forms.Application.DoEvents();

        server = null;
      }          
    }
          
    #endregion
  }
}
