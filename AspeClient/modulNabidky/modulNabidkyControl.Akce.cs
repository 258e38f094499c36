/*
 * Carries out the offer module's menu actions and lets a document be dragged onto an offer.
 * ProvedAkci handles each SeznamAkciNabidek value. Imports open a modal dialog and then refresh
 * the view. Filter and sort actions update menu check marks together with the nastaveniFiltr,
 * nastaveniFiltrPol and nastaveniTrideniNab fields, then re-run filtracePolozky or
 * bPorovnejNab_Click. The Excel export runs on a worker thread behind a modal progress window. The
 * referenced-documents view and the drag handlers use the grid's "vybrano" column to mark the
 * chosen offer: Grid_MouseMove leaves exactly one row checked there, and referencovaneDokumenty
 * reads the first checked row.
 */
namespace AspeClient.modulNabidky {
   using System;
   using System.Windows.Forms;
   using System.Data;
   using System.IO;
   using System.Runtime.Remoting.Messaging;
   using System.Text;
   using Microsoft.Win32;
   using System.Threading;
   using C1.Win.C1List;
   using C1.Win.C1FlexGrid;
   using C1.Win.C1TrueDBGrid;
   using AspeServer.Interface;
   using AspeClient.Tools;
   using SdileneCtrls.MenuControl;
   
	public partial class modulNabidkyControl : AspeControl, IAspeModul
	{

      #region ExportExcelAspose
      /// <summary>Export datové sady do souboru ve formátu MS Excel</summary>
    
      public void ExportExcelAspose()
      {
         // The export dialog only collects the target path; any result other than OK ends the
         // method before a thread is created.
         modulNabidky.Sehrani.ExportExcel dlgExportExcel = new AspeClient.modulNabidky.Sehrani.ExportExcel();
         if (dlgExportExcel.ShowDialog() != DialogResult.OK) return;

         // Kept in a field rather than a local and written before the worker starts; the success
         // message below appends it.
         path = dlgExportExcel.Path;
         // Value stored under "ASPE" in the call context of the calling thread, captured here and
         // handed to the worker object built next.
         object data = CallContext.GetData("ASPE");
       
        // Reset before every export so the flag starts at false for this run.
        th_end = false;
        // The worker object receives the captured context; both event handlers are attached before
        // Starter runs on the new thread, so neither callback can be missed.
        SdileneCtrls.PS.ObecnyThread th = new SdileneCtrls.PS.ObecnyThread(data);
        // ExportExcelAsposeThreadCall is the work step the worker invokes.
        th.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ExportExcelAsposeThreadCall);
        // OperaceHotova is attached as the completion handler.
        th.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.OperaceHotova);
        // Progress text is set before the progress window is created below.
        hlaska_progressu = AspeClient.StringResource.GetString("strModulNabHlaskaProgresuExportExcel");

        // Culture name of the application, applied to the worker so that formatting and localized
        // resources there match the UI thread; a newly created Thread does not take the caller's
        // culture on its own.
        string lang = AspeClient.Tools.SdileneObjekty.VratAktualniCulture();

        Thread newThread = new Thread(th.Starter);
        newThread.CurrentCulture = new System.Globalization.CultureInfo(lang);
        newThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
        // Start does not wait, so the export runs at the same time as the progress window shown
        // below.
        newThread.Start();

        AspeClient.SdileneCtrls.Progress.ProgressWindow G_Progress = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
        // Infinite mode shows ongoing activity instead of a percentage.
        G_Progress.InfiniteMode = true;
        // DoSomeWork runs on a pool thread and receives the progress window itself as its state
        // argument.
        ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), G_Progress);

        // ShowDialog blocks this method until the progress window closes, so the result check
        // below runs only after that.
        G_Progress.ShowDialog(this);

         // exportExcelOK is read only after the modal window has returned; it alone chooses
         // between the success and the error message.
         if (exportExcelOK)
         {
            // The path is appended directly after the resource text, so a target named report.xlsx
            // ends the success message.
            MessageBox.Show(StringResource.GetString("strModulNabExportOK") + path, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         else
         {
            MessageBox.Show(StringResource.GetString("strModulNabExportError"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
			
      }
      #endregion

      #region ProvedAkci
      ///<summary>Provede akci (otevře okno apod.)</summary>
      public void ProvedAkci(SeznamAkciNabidek akce)
      {
         // Read before any dialog opens. The V8-based import branches replace it with the offer
         // their dialog reports and reselect that row after refreshing; all other branches leave
         // it unused.
         int currentRowID = xGrid1.KodVybranehoRadku;
         
         // Every case ends in break, so one call performs one action; a value with no case does
         // nothing.
         switch (akce)
         {
            case SeznamAkciNabidek.ImportV7:    // Import nabídek ve formátu V7
               {
                  // The using statement disposes the dialog once it closes; RefreshAll runs
                  // afterwards however the dialog was closed.
                  using (modulNabidky.ImportNabidek.frmImportNabidek dlgImpNaby = new AspeClient.modulNabidky.ImportNabidek.frmImportNabidek(_var))
                     dlgImpNaby.ShowDialog();
                  RefreshAll();
                  break;
               }
            case SeznamAkciNabidek.ImportV8:    // Import nabídek ve formátu V8
               {
                  // In the V8-based imports the second argument selects the TELDAREL variant, and the
                  // third selects the transformation (V8XML, MMR or XDC).
                  using (modulNabidky.ImportNabidek.frmImportNabidek8 dlgImpNaby = new AspeClient.modulNabidky.ImportNabidek.frmImportNabidek8(_var, false, AspeSdilene.Enums.Transformace.V8XML))
                  {
                     dlgImpNaby.ShowDialog();
                     // KodNabidka is read inside the using block, before the dialog is disposed,
                     // and replaces the row captured at the start.
                     currentRowID = dlgImpNaby.KodNabidka;
                  }
                  RefreshAll();
                  // Applied only after RefreshAll, so the selection points into the refreshed
                  // data; if the dialog reports offer 42, the row with code 42 is selected.
                  xGrid1.KodVybranehoRadku = currentRowID;
                  break;
               }
            // This uses the same dialog as ImportV8, with the TELDAREL flag set to true.
            case SeznamAkciNabidek.ImportTELDAREL:    // Import nabídek ve formátu V8
               {
                  // Same flow as ImportV8: read KodNabidka, refresh, then reselect.
                  using (modulNabidky.ImportNabidek.frmImportNabidek8 dlgImpNaby = new AspeClient.modulNabidky.ImportNabidek.frmImportNabidek8(_var, true, AspeSdilene.Enums.Transformace.V8XML))
                  {
                     dlgImpNaby.ShowDialog();
                     currentRowID = dlgImpNaby.KodNabidka;
                  }
                  RefreshAll();
                  xGrid1.KodVybranehoRadku = currentRowID;
                  break;
               }


            case SeznamAkciNabidek.ImportMMR:    // Import nabídek ve formátu MMR
               {
			    // MMR transformation with the TELDAREL flag false; the reported offer is
			    // reselected after refreshing, as in ImportV8.
			    using (modulNabidky.ImportNabidek.frmImportNabidek8 dlgImpNaby = new AspeClient.modulNabidky.ImportNabidek.frmImportNabidek8(_var, false, AspeSdilene.Enums.Transformace.MMR))
                  {
                     dlgImpNaby.ShowDialog();
					 currentRowID = dlgImpNaby.KodNabidka;
                  }
                  RefreshAll();
				  xGrid1.KodVybranehoRadku = currentRowID;
                  break;
               }
            case SeznamAkciNabidek.ImportXDC:    // Import nabídek ve formátu XDC
               {
                  // XDC transformation; otherwise the same as the MMR branch.
                  using (modulNabidky.ImportNabidek.frmImportNabidek8 dlgImpNaby = new AspeClient.modulNabidky.ImportNabidek.frmImportNabidek8(_var, false, AspeSdilene.Enums.Transformace.XDC))
                  {
                     dlgImpNaby.ShowDialog();
                     currentRowID = dlgImpNaby.KodNabidka;
                  }
                  RefreshAll();
                  xGrid1.KodVybranehoRadku = currentRowID;
                  break;
               }
            case SeznamAkciNabidek.ImportXLS:    // Import nabídek z XLS
               {
                  // As with ImportV7, no selection is restored after this import.
                  using (modulNabidky.ImportNabidek.ImportNabidekMaterialu dlgImpNaby = new AspeClient.modulNabidky.ImportNabidek.ImportNabidekMaterialu(_var))
                     dlgImpNaby.ShowDialog();
                  RefreshAll();
                  break;
               }
            case SeznamAkciNabidek.Excel:        // export dat do MS Excelu
               {
                 // Returns only after the export's progress window has closed and its result
                 // message has been shown.
                 ExportExcelAspose();
                 break;
               }
            case SeznamAkciNabidek.FiltrObjekty:		// filtrace objektů
               {
                  // nastaveniFiltr holds nested levels: 0 none, 1 objects, 2 SD, 3 items, and each
                  // level keeps the buttons of the levels below it checked. Switching objects off
                  // therefore unchecks all three buttons and returns to 0.
                  if (menuButtonFiltrObjekty.Checked)     // vypnu
                  {
                     menuButtonFiltrObjekty.Checked = false;
                     menuButtonFiltrSD.Checked = false;
                     menuButtonFiltrPolozky.Checked = false;
                     // Level 0 with all three buttons unchecked means no level filter applies.
                     nastaveniFiltr = 0;
                  }
                  else  // zapnu
                  {
                     // Switching on sets level 1 and checks only this button; the deeper buttons
                     // are left as they are.
                     menuButtonFiltrObjekty.Checked = true;
                     nastaveniFiltr = 1;
                  }
                  // Runs after either branch so the grid reflects the new level.
                  filtracePolozky();
                  break;
               }
            case SeznamAkciNabidek.FiltrSD:			// filtrace SO
               {
                  // Switching SD off unchecks SD and items and falls back to level 1, while the
                  // objects button stays checked; from level 3 this gives level 1 with only
                  // objects checked.
                  if (menuButtonFiltrSD.Checked)     // vypnu
                  {
                     menuButtonFiltrSD.Checked = false;
                     menuButtonFiltrPolozky.Checked = false;
                     nastaveniFiltr = 1;
                  }
                  else  // zapnu
                  {
                     // Switching SD on also checks objects, keeping the nesting; the items button
                     // is left unchanged.
                     menuButtonFiltrObjekty.Checked = true;
                     menuButtonFiltrSD.Checked = true;
                     nastaveniFiltr = 2;
                  }
                  filtracePolozky();
                  break;
               }
            case SeznamAkciNabidek.FiltrPolozky:	// filtrace polozek
               {
                  // Switching items off falls back to level 2, with objects and SD still checked.
                  if (menuButtonFiltrPolozky.Checked)     // vypnu
                  {
                     menuButtonFiltrPolozky.Checked = false;
                     nastaveniFiltr = 2;
                  }
                  else  // zapnu
                  {
                     // Switching items on checks all three buttons and sets level 3, so a jump
                     // from level 0 straight to 3 is possible.
                     menuButtonFiltrObjekty.Checked = true;
                     menuButtonFiltrSD.Checked = true;
                     menuButtonFiltrPolozky.Checked = true;
                     nastaveniFiltr = 3;
                  }
                  filtracePolozky();
                  break;
               }
            case SeznamAkciNabidek.TrideniNabDleSehrani:
               // The offer sort modes exclude each other: 0 for Sehrani, 1 for Uchazece, 2 and 3
               // for the price modes. A mode's buttons and number are set only when it was not
               // already active.
               if (!menuButtonTrideniNabDleSehrani.Checked)
               {
                  menuButtonTrideniNabDleSehrani.Checked = true;
                  menuButtonTrideniNabDleUchazece.Checked = false;
                  menuButtonTrideniNabDleCeny.Checked = false;
                  nastaveniTrideniNab = 0;
               }
               // Called with null sender and arguments, and also when the mode was already active,
               // so choosing the same mode again re-runs the comparison.
               bPorovnejNab_Click(null, null);
               break;

            case SeznamAkciNabidek.TrideniNabDleUchazece:
               // Same pattern as the Sehrani mode, with mode number 1.
               if (!this.menuButtonTrideniNabDleUchazece.Checked)
               {
                  this.menuButtonTrideniNabDleUchazece.Checked = true;
                  this.menuButtonTrideniNabDleSehrani.Checked = false;
                  this.menuButtonTrideniNabDleCeny.Checked = false;
                  this.nastaveniTrideniNab = 1;
               }
               bPorovnejNab_Click(null, null);
               break;

            case SeznamAkciNabidek.TrideniNabDleCenyVzestupne:
               // Ascending and descending share one menu button, so the test uses
               // nastaveniTrideniNab rather than Checked, since the button alone cannot tell 2
               // from 3. Going from 2 to 3 leaves the button checked but changes the mode.
               if (this.nastaveniTrideniNab != 2)
               {
                  this.menuButtonTrideniNabDleCeny.Checked = true;
                  this.menuButtonTrideniNabDleUchazece.Checked = false;
                  this.menuButtonTrideniNabDleSehrani.Checked = false;
                  this.nastaveniTrideniNab = 2;
               }
               // Runs for every choice of this mode, including a repeat.
               bPorovnejNab_Click(null, null);
               break;

            case SeznamAkciNabidek.TrideniNabDleCenySestupne:
               // Shares the price button with the ascending mode; a change from 2 to 3 or back
               // re-runs sorting in the new direction.
               if (this.nastaveniTrideniNab != 3)
               {
                  this.menuButtonTrideniNabDleCeny.Checked = true;
                  this.menuButtonTrideniNabDleUchazece.Checked = false;
                  this.menuButtonTrideniNabDleSehrani.Checked = false;
                  this.nastaveniTrideniNab = 3;
               }
               bPorovnejNab_Click(null, null);
               break;

            case SeznamAkciNabidek.TrideniPolDleCislaPol:
               // The two item sort buttons exclude each other. Unlike the offer sort, the
               // comparison re-runs only when the choice changes, so choosing the active option
               // does nothing.
               if (!this.menuButtonTrideniPolDleCislaPol.Checked)
               {
                  this.menuButtonTrideniPolDleCislaPol.Checked = true;
                  this.menuButtonTrideniPolDlePorC.Checked = false;
                  bPorovnejNab_Click(null, null);
               }
               break;

            case SeznamAkciNabidek.TrideniPolDlePorC:
               // Mirror of the previous case with the buttons swapped.
               if (!this.menuButtonTrideniPolDlePorC.Checked)
               {
                  this.menuButtonTrideniPolDlePorC.Checked = true;
                  this.menuButtonTrideniPolDleCislaPol.Checked = false;
                  bPorovnejNab_Click(null, null);
               }
               break;

            case SeznamAkciNabidek.FiltrRozdilPol:
               // Index 0 (the RozdilPol filter) and index 14 (the detailed filter group) exclude
               // each other. Enabling this filter unchecks the group button and clears 14, but the
               // detailed indices 1 to 13 keep their stored values.
               if (!this.menuButtonFiltrRozdilPol.Checked)
               {
                  menuButtonFiltrRozdilPol.Checked = true;
                  menuButtonFiltrPol.Checked = false;
                  nastaveniFiltrPol[14] = false;
                  nastaveniFiltrPol[0] = true;
               }
               else
               {
                  // Turning it off only clears index 0; the detailed group is not switched back
                  // on.
                  this.menuButtonFiltrRozdilPol.Checked = false;
                  this.nastaveniFiltrPol[0] = false;
               }
               // filtracePolozky runs in both branches.
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrChybejiciVDodVar:
               // The group is switched on here only when its button is unchecked and this filter
               // is off, which is when this click turns the filter on; index 0 and the RozdilPol
               // button are cleared to keep the two modes exclusive.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[1])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  nastaveniFiltrPol[0] = false;
               }
               // Toggles index 1. If index 1 was the only true flag, this turns it off and the
               // check below finds everything false, so the group is switched off.
               if (!nastaveniFiltrPol[1])
               {
                  nastaveniFiltrPol[1] = true;
               }
               else
               {
                  // After turning one off, the group is deactivated only if no other detailed
                  // filter remains. Indices 10 and 11 count only when SELDARO is set. Example:
                  // with SELDARO off and only index 10 still true, the group is turned off.
                  nastaveniFiltrPol[1] = false;
                  if(nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     // Otherwise the group stays on; clearing index 1 while index 5 is true keeps
                     // FiltrPol checked and index 14 true.
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               // Filtering re-runs after every toggle, whether or not the group state changed.
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrJinePorCislo:
               // Same pattern as FiltrChybejiciVDodVar, for index 2.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[2])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               // A flag can stay stored while the group is off. If the group was switched off
               // through RozdilPol while index 2 stayed true, this click skips the block above,
               // clears index 2, and the group stays off when no other flag is set.
               if (!nastaveniFiltrPol[2])
               {
                  nastaveniFiltrPol[2] = true;
               }
               else
               {
                  nastaveniFiltrPol[2] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrJinaMJ:
               // Same toggle-and-recheck pattern, for index 3.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[3])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[3])
               {
                  nastaveniFiltrPol[3] = true;
               }
               else
               {
                  nastaveniFiltrPol[3] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrJinyNazev:
               // Same pattern, for index 4.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[4])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[4])
               {
                  nastaveniFiltrPol[4] = true;
               }
               else
               {
                  nastaveniFiltrPol[4] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrJineMnozstvi:
               // Same pattern, for index 5.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[5])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[5])
               {
                  nastaveniFiltrPol[5] = true;
               }
               else
               {
                  nastaveniFiltrPol[5] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrJinyDoplnujiciPopis:
               // Same pattern, for index 6.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[6])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[6])
               {
                  nastaveniFiltrPol[6] = true;
               }
               else
               {
                  nastaveniFiltrPol[6] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrJinyVykazVymer:
               // Same pattern, for index 7.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[7])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[7])
               {
                  nastaveniFiltrPol[7] = true;
               }
               else
               {
                  nastaveniFiltrPol[7] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrJinaTechSpecifikace:
               // Same pattern, for index 8.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[8])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[8])
               {
                  nastaveniFiltrPol[8] = true;
               }
               else
               {
                  nastaveniFiltrPol[8] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrNeocenene:
               // Same pattern, for index 9.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[9])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[9])
               {
                  nastaveniFiltrPol[9] = true;
               }
               else
               {
                  nastaveniFiltrPol[9] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            //špeciálne pre SELDARO
            case SeznamAkciNabidek.FiltrMimoCS:
               // Index 10 is toggled like the others. When SELDARO is off, however, it does not
               // keep the group active once the other filters are cleared.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[10])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               // The flag is stored whatever the SELDARO setting; only the group check below
               // ignores it when SELDARO is off.
               if (!nastaveniFiltrPol[10])
               {
                  nastaveniFiltrPol[10] = true;
               }
               else
               {
                  nastaveniFiltrPol[10] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrSNulovymMnozstvim:
               // Index 11 follows the same SELDARO-dependent rule as index 10.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[11])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[11])
               {
                  nastaveniFiltrPol[11] = true;
               }
               else
               {
                  // With SELDARO on, clearing index 11 while index 10 is still true keeps the
                  // group on.
                  nastaveniFiltrPol[11] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrJinaVar:
               // Same pattern, for index 12, which the group check counts regardless of SELDARO.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[12])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[12])
               {
                  nastaveniFiltrPol[12] = true;
               }
               else
               {
                  nastaveniFiltrPol[12] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.FiltrRozdilnaCenaO:
               // Same pattern, for index 13, also counted regardless of SELDARO.
               if (!menuButtonFiltrPol.Checked && !nastaveniFiltrPol[13])
               {
                  menuButtonFiltrPol.Checked = true;
                  menuButtonFiltrRozdilPol.Checked = false;
                  nastaveniFiltrPol[14] = true;
                  this.nastaveniFiltrPol[0] = false;
               }
               if (!nastaveniFiltrPol[13])
               {
                  nastaveniFiltrPol[13] = true;
               }
               else
               {
                  nastaveniFiltrPol[13] = false;
                  if (nastaveniFiltrPol[1] == false &&
                     nastaveniFiltrPol[2] == false &&
                     nastaveniFiltrPol[3] == false &&
                     nastaveniFiltrPol[4] == false &&
                     nastaveniFiltrPol[5] == false &&
                     nastaveniFiltrPol[6] == false &&
                     nastaveniFiltrPol[7] == false &&
                     nastaveniFiltrPol[8] == false &&
                     nastaveniFiltrPol[9] == false &&
                     nastaveniFiltrPol[12] == false &&
                     nastaveniFiltrPol[13] == false &&
                     (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO ?
                     nastaveniFiltrPol[10] == false &&
                     nastaveniFiltrPol[11] == false : true)
                     )
                  {
                     menuButtonFiltrPol.Checked = false;
                     nastaveniFiltrPol[14] = false;
                  }
                  else
                  {
                     menuButtonFiltrPol.Checked = true;
                     nastaveniFiltrPol[14] = true;
                  }
               }
               filtracePolozky();
               break;

            case SeznamAkciNabidek.ImportExcelSELDARO:    // Import nabídek z tabulkového procesoru
               {
                  // The boolean selects the MIDELOR variant of the same spreadsheet import. This
                  // branch passes false.
                  using (modulNabidky.ImportNabidek.ImportNabidekSELDARO dlgImpNaby = new AspeClient.modulNabidky.ImportNabidek.ImportNabidekSELDARO(_var, false))
                     dlgImpNaby.ShowDialog();
                  // The refresh runs after the dialog has been disposed; no row is reselected.
                  RefreshAll();
                  break;
               }
            case SeznamAkciNabidek.ImportExcelMIDELOR:    // Import nabídek z tabulkového procesoru
               {
                  // The same dialog as the SELDARO import, with the MIDELOR flag set to true.
                  using (modulNabidky.ImportNabidek.ImportNabidekSELDARO dlgImpNaby = new AspeClient.modulNabidky.ImportNabidek.ImportNabidekSELDARO(_var, true))
                     dlgImpNaby.ShowDialog();
                  RefreshAll();
                  break;
               }
            case SeznamAkciNabidek.PARAMETRY_SOUTEZE:
               // Opens the wizard; this branch does not refresh the view.
               SpustitWizarda();

               break;

            case SeznamAkciNabidek.OCENENI:
               // The form receives this control as its constructor argument and is shown modally.
               frmOceneni G_Oceneni = new frmOceneni(this);
               G_Oceneni.ShowDialog();         
               break;

			case SeznamAkciNabidek.RefDok: 
			   // The licence and selection checks are done inside referencovaneDokumenty.
			   referencovaneDokumenty();
		     break;
         }
      }
      #endregion

      #region RefDokumenty
      /// <summary>V případě 1 vybrané nabídky, lze zobrazit RefDok.</summary>
      private void referencovaneDokumenty()
      {
		// The licence is checked first, so without it no selection is inspected.
		if (!AspeClient.modulDMS.wpfModulDMSControl.Licensed())
		{
			System.Windows.Forms.MessageBox.Show("Nemáte licenci pro přístup do modulu DMS", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
			return;
		}
		// SelectedRows must count exactly one; zero or several rows lead to the message below.
		if(this.xGrid1.grid.SelectedRows.Count == 1)
		{
			// The offer is located through the "vybrano" column, not through SelectedRows. Only
			// the first row found checked among all grid rows is used.
			for (int i = 0; i < xGrid1.grid.Splits[0].Rows.Count; i++)
			{
				bool vybrano = false;
				// TryParse leaves false for text that is not a boolean, such as an empty cell, so
				// such rows count as unchecked.
				bool.TryParse(xGrid1.grid[i, "vybrano"].ToString(), out vybrano);
				if (vybrano)
				{
                    // The table name and the row code are passed together to identify the offer
                    // record to the document module.
                    string romeTable = "n_zakazky_var";
                    // The "kod" cell must hold integer text for int.Parse.
                    int nRowIdVar = int.Parse(xGrid1.grid[i, "kod"].ToString());
                    string nazevUchazece = xGrid1.grid[i, "Q3_nazev_uchazec"].ToString();

                    // A second licence step, separate from Licensed above, must succeed before the
                    // window opens; if it fails, a warning is shown instead.
                    if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu())
                    {
						// Passes the table name, the offer code, true and the bidder name from
						// Q3_nazev_uchazec to the window.
						new AspeClient.modulDMS.Akce.ReferencovaneDokumenty(romeTable, nRowIdVar, true, nazevUchazece).showWindow();
                    }
                    else
           		    {
         		 	    MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
		 		    }
				    // Returns after the first checked row whether or not the window opened; if no
				    // row is checked, the loop ends without any message.
				    return;
				}
			}
		}
		else
		{
			// Shown whenever the selected row count is not exactly one.
			System.Windows.Forms.MessageBox.Show("Dokumenty lze zobrazit pouze za jednu nabídku.");  
		}
      }
      #endregion
      
      #region Metody pro DragDrop
      /// <summary>
      /// Runs the same preparation as a drop, but without coordinates, and only while a document
      /// transfer is in progress: the sources are prepared first, then beforePripojDokument.
      /// </summary>
      public void AddDokumentToRefDokDto_ClickAddDokToRefDok()
      {
          if (AspeClient.modulDMS.DragDropDokumentDto.InProgress)
          {
              // Same order as in Strom_DragEnter: prepare the sources, then attach.
              setZdrojeProDragDropDokumentu();
              beforePripojDokument();
          }
      }

      private void Strom_DragEnter(object sender, DragEventArgs e)
      {
          // Outside a transfer the drag effect is left untouched.
          if (AspeClient.modulDMS.DragDropDokumentDto.InProgress)
          {
              // Prepared before the test below, which reads lbiDokument.
              this.setZdrojeProDragDropDokumentu();

              // The drop is refused when lbiDokument is null or the data has no text; passing true
              // to GetDataPresent also accepts data that can be converted to text.
              if (this.lbiDokument == null || !e.Data.GetDataPresent(DataFormats.Text, true))
              {
                  e.Effect = DragDropEffects.None;
                  return;
              }

              // Copy is the only effect offered to the drag source.
              e.Effect = DragDropEffects.Copy;
          }
      }

      private void Strom_DragDrop(object sender, DragEventArgs e)
      {
          if (AspeClient.modulDMS.DragDropDokumentDto.InProgress)
          {
              // DragEventArgs carries screen coordinates, which are passed on unchanged.
              DragDropDokumentu(e.X, e.Y);
          }
      }

      private void Grid_MouseMove(object sender, MouseEventArgs e)
      {
          // provedenDragDrop marks that a drop has just happened; only the first mouse move after
          // it can select the offer under the cursor.
          if (provedenDragDrop)
          {
              //pokud jde o posun kurzoru v gridu, lze tuto nabídku zobrazit
              if (xGrid1.grid.PointAt(e.X, e.Y) == PointAtEnum.AtDataArea)
              {
                  // Repaints the row remembered from before, and rowIndex is then replaced by the
                  // row under the pointer.
                  xGrid1.grid.RefreshRow(rowIndex);
                  // RowContaining uses the mouse event's Y in client coordinates and returns -1
                  // when no row lies there.
                  rowIndex = xGrid1.grid.RowContaining(e.Y);
                  if (rowIndex != -1)
                  {
                      // Unchecks and deselects every offer so that exactly one row ends up
                      // checked, which matches the single-row rule in referencovaneDokumenty.
                      this.clearCheckXGrid();
                      xGrid1.grid.SelectedRows.Add(rowIndex);
                      // Checking "vybrano" marks this offer for the first-checked-row lookup used
                      // by referencovaneDokumenty.
                      xGrid1.grid[rowIndex, "vybrano"] = true;
                      // Attaching starts only after the row is both selected and checked.
                      beforePripojDokument();
                  }
                  // Repaints the newly chosen row so its check mark is shown.
                  xGrid1.grid.RefreshRow(rowIndex);
              }
          }
          // Reset on every mouse move, whether or not a row was chosen, so one drop leads to at
          // most one selection.
          provedenDragDrop = false; //zrušena dragDrop akce
          // -1 means no remembered row until the next move that follows a drop.
          rowIndex = -1;
      }

      /// <summary>odškrtnutí v gridu všech nabídek.</summary>
      private void clearCheckXGrid()
      {
          // All grid rows are unchecked, the range that referencovaneDokumenty scans.
          for (int i = 0; i < xGrid1.grid.Splits[0].Rows.Count; i++)
          {
              // Rows are indexed from 0 to Rows.Count - 1 of the first split, the same range
              // referencovaneDokumenty scans.
              xGrid1.grid[i, "vybrano"] = false;
          }
          // The selection is cleared as well, so SelectedRows counts zero before the caller adds
          // one row.
          xGrid1.grid.SelectedRows.Clear();
      }
      #endregion

	}
}
