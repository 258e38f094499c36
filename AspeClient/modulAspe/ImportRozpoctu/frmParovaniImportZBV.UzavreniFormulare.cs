/*
 * Runs the server side of the import wizard and the steps around it. Edit handlers on the addendum
 * grid colour new addendum codes red when they match an existing addendum. A background worker
 * sends all grid tables to the server, then unpacks the returned zipped log into the shared stream
 * msi, which the completion handler shows in the rich text box and saves. The flag hotovo ends the
 * progress thread's polling loop. The dataset dsKody filled by the worker turns on the
 * duplicate-element check when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeClient.modulAspe.ImportRozpoctu;
using System.Data;
using System.IO;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.ImportExport;
using AspeServer.Interface;
using AspeSdilene;
using C1.Win.C1FlexGrid;
using Enums = AspeSdilene.Enums;

namespace AspeClient.modulAspe.ImportRozpoctu
{
  public partial class frmParovaniImportZBV : AspeClient.Tools.AspeBaseForm
  {
    private void c1FlexGridDodatky_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      // Only edits to the new-code column recolour rows; the flag is cleared and then rebuilt from
      // every row, so it stays true while any clash remains.
      if (c1FlexGridDodatky.Cols[e.Col].Name == "znacka_nova")
      {
        existujeDuplDod = false;
        if (c1FlexGridDodatky.DataSource != null && ((DataTable)c1FlexGridDodatky.DataSource).Rows.Count != 0)
        {
          // Grid row 0 is the fixed header, so data row 0 is grid row 1; radek moves in step with
          // the DataTable rows, e.g. the third data row is painted in grid row 3.
          int radek = 1;
          foreach (DataRow row in ((DataTable)c1FlexGridDodatky.DataSource).Rows)
          {
            // Only rows whose prvek is 0 are checked, the same rows BeforeEdit lets the user edit;
            // other rows keep their style.
            if ((int)row["prvek"] == 0)
            {
              // Resetting to black first means a row whose code no longer clashes loses its red
              // colour.
              CellStyle cs = c1FlexGridDodatky.Rows[radek].StyleNew;
              cs.ForeColor = Color.Black;
              c1FlexGridDodatky.Rows[radek].Style = cs;
              foreach (DataRow rowVar in dtDodVar.Rows)
              {

                // Both values are trimmed before comparing; the first match is enough, so the
                // inner loop breaks.
                if (row["znacka_nova"].ToString().Trim() == rowVar["znackaDod"].ToString().Trim())
                {
                  cs.ForeColor = Color.Red;
                  c1FlexGridDodatky.Rows[radek].Style = cs;
                  existujeDuplDod = true;
                  break;
                }
              }
            }
            radek ++;
          }
        }
      }
    }

    private void c1FlexGridDodatky_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      if (c1FlexGridDodatky.DataSource != null)
      {
        // e.Row - 1 converts the grid row to the data row; editing is cancelled for any row with a
        // non-zero prvek.
        if((int)((DataTable)c1FlexGridDodatky.DataSource).Rows[e.Row - 1]["prvek"] != 0)
          e.Cancel = true;
      }
    }

    private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      //prevzani callContextu z hl. threadu - aby se technologie dostala ke spravnym datum
      CallContext.SetData("ASPE", e.Argument);
      //ulozeni aktualniho formatu retezcu do aktualniho threadu
      string cult = SdileneObjekty.VratAktualniCulture();
      Thread.CurrentThread.CurrentCulture = new CultureInfo(cult);
      Thread.CurrentThread.CurrentUICulture = new CultureInfo(cult);

      try
      {
        byte[] buff = null;
        //aby se do tabulky nedostal filtr meny
        DataView dvMJ = c1FlexMJ.DataSource as DataView;
        // The copy takes only the view's sort and row state filter and leaves out its row filter,
        // so the server receives every row, not just the visible ones.
        DataTable dt = new DataView(dvMJ.Table, String.Empty, dvMJ.Sort, dvMJ.RowStateFilter).ToTable();
        
        // The server returns the dataset of created codes and passes the zipped log out through
        // buff; a non-null dsKody later enables the duplicate check in FormClosing.
        dsKody = var.ZalozZBVImportExcel(znackaDodatek, nazevDodatek, (DataTable)c1FlexObjekty.DataSource, (DataTable)c1FlexGridSD.DataSource, (DataTable)c1FlexPolozky.DataSource, 
                                         dt, 
                                         (DataTable)c1FlexGridDodatky.DataSource, (DataTable)c1FlexGridCerpani.DataSource,
                                         out buff);
        // Decompression appends to msi, so the stream is rewound for the completion handler to
        // read it from the start.
        zipDekomprimuj(buff, ref msi);
        msi.Seek(0, SeekOrigin.Begin);
        buff = null;
      }
      catch (Exception ex)
      {
        // On failure the error message replaces the log stream as ASCII text, so the user sees it
        // in the log box; hotovo also stops the progress loop.
        if (msi.CanWrite)
          msi = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(ex.Message));
        hotovo = true;
      }
    }

    private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // The result is checked for exception types below; only these are reported.
      Object result = e.Result;
      try
      {
        // An empty stream leaves the box unchanged, but its contents are still saved to the log
        // path; an IOException while loading or saving is swallowed so error reporting below still
        // runs.
        if (msi.Length > 0)
        {
          richTextBox1.Clear();
          richTextBox1.LoadFile(msi, RichTextBoxStreamType.PlainText);
          richTextBox1.ReadOnly = true;
        }
        string pathLog = AspeSdilene.Tools.VratCestuProUkladaniLogu("importZBVExcel");
        richTextBox1.SaveFile(pathLog, RichTextBoxStreamType.PlainText);
      }
      catch (IOException) { }

      if (result != null)
      {
        // An AspeException is passed to the error handler only when its ID is OracleError; other
        // IDs are not reported here.
        if (result is AspeException)
        {
          AspeException err = (AspeException)result;
          if (err.ID == AspeSdilene.ErrorID.OracleError)
          {

            AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(err));
          }
        }
        else if (result is System.Exception)
        {
          AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(result as Exception));
        }
      }
      
      // Setting the flag ends the polling loop in DoSomeWork_ZpracujXML.
      hotovo = true;
    }
   
    // dekomprimuj ZIP z pole Byte do memory streamu
    private void zipDekomprimuj(byte[] buff, ref MemoryStream ms2)
    {
      // Only the first zip entry is read; the loop copies it in 2048-byte chunks into ms2 until
      // Read returns 0.
      MemoryStream ms1 = new MemoryStream(buff);
      ms1.Seek(0, SeekOrigin.Begin);
      using(ICSharpCode.SharpZipLib.Zip.ZipInputStream gzipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(ms1))
      {
        int count = 2048;
        byte[] data = new byte[2048];
        gzipStream.GetNextEntry();

        while (true)
        {
          count = gzipStream.Read(data, 0, data.Length);
          if (count > 0)
            ms2.Write(data, 0, count);
          else
            break;
        }
      }
    }
  
    // progress vlakno
    private void DoSomeWork_ZpracujXML(object status)
    {
      // Runs on its own thread and refreshes the progress text from hlaska_progresu every 350 ms
      // until the user aborts or hotovo is set; any exception is swallowed, and End is called in
      // finally.
      IProgressCallback callback = status as IProgressCallback;
      try
      {
        callback.Begin();
        callback.SetText(""); //Inicializace

        while (!(callback.IsAborting || hotovo))
        {
          callback.SetText(hlaska_progresu);
          System.Threading.Thread.Sleep(350);
        }
      }
      catch (ThreadAbortException)
      {
      }
      catch (ThreadInterruptedException)
      {
      }
      catch (Exception)
      {
      }
      finally
       {
         if (callback != null)
           callback.End();
       }
    }

    private void frmParovaniImportZBV_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // The check runs only after an import produced dsKody and only when the stored property
      // kontrola_duplicit_PR_vSD is true.
      if (dsKody != null)
      {
        object obj = var.VratVlastnost("kontrola_duplicit_PR_vSD");
        if (obj != null && obj != DBNull.Value && (bool)obj)
        {          
          DataTable dtDuplicity = null;
          string OldZnackaObjekt = "";
          string OldZnackaSD = "";
          string OldZnackaPol = "";
          // The last-code strings and counters are declared outside the loop, so numbering carries
          // on across passes.
          int cisObjekt = 1;
          int cisSD = 1;
          int cisPol = 1;
          
          // The loop repeats the server check and the dialog until no duplicate left belongs to
          // this import.
          do
          {
            DataTable tbl = var.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);

            // Clone copies only the schema; rows are added selectively below.
            dtDuplicity = tbl.Clone();
            foreach (DataRow aRow in tbl.Rows)
            {
              // For each node type, a row is kept only if its k_vety appears as a kod in the
              // matching table of the imported codes.
              switch ((int)aRow["k_typ_uzlu"])
              {
                case (int)Enums.TYP_UZLU.OBJEKT:
                  if (dsKody.Tables["Objekt"].Select("kod = " + (int)aRow["k_vety"]).Length != 0)
                  {
                    // The counter restarts when the code changes, so rows with the same code in a
                    // row are numbered in sequence: codes A, A, B become A.1, A.2, B.1.
                    if (OldZnackaObjekt != aRow["znacka"].ToString().Trim())
                      cisObjekt = 1;
                    DataRow newRow = dtDuplicity.NewRow();
                    newRow["kod"] = aRow["kod"];
                    newRow["k_predch"] = aRow["k_predch"];
                    newRow["k_vety"] = aRow["k_vety"];
                    newRow["k_typ_uzlu"] = aRow["k_typ_uzlu"];
                    newRow["seq"] = aRow["seq"];
                    newRow["levelNo"] = aRow["levelNo"];
                    newRow["znacka"] = aRow["znacka"];
                    newRow["nazev"] = aRow["nazev"];
                    // Object codes are limited to 15 characters; a longer result cuts nova_znacka
                    // to 14 minus the counter's digit count and appends the suffix, e.g. counter 3
                    // keeps 13 characters plus ".3" for 15.
                    if ((aRow["znacka"].ToString().Trim() + "." + cisObjekt.ToString()).Length > 15)
                    {
                      newRow["nova_znacka"] = aRow["nova_znacka"].ToString().Trim().Substring(0, 14 - cisObjekt.ToString().Length) + "." + cisObjekt.ToString();
                    }
                    else
                    {
                      newRow["nova_znacka"] = aRow["znacka"].ToString().Trim() + "." + cisObjekt.ToString();
                    }
                    newRow["pouzit"] = aRow["pouzit"];
                    dtDuplicity.Rows.Add(newRow);
                    OldZnackaObjekt = aRow["znacka"].ToString().Trim();
                    cisObjekt++;
                  }
                  break;

                case (int)Enums.TYP_UZLU.SD:
                  if (dsKody.Tables["SD"].Select("kod = " + (int)aRow["k_vety"]).Length != 0)
                  {
                    if (OldZnackaSD != aRow["znacka"].ToString().Trim())
                      cisSD = 1;
                    DataRow newRow = dtDuplicity.NewRow();
                    newRow["kod"] = aRow["kod"];
                    newRow["k_predch"] = aRow["k_predch"];
                    newRow["k_vety"] = aRow["k_vety"];
                    newRow["k_typ_uzlu"] = aRow["k_typ_uzlu"];
                    newRow["seq"] = aRow["seq"];
                    newRow["levelNo"] = aRow["levelNo"];
                    newRow["znacka"] = aRow["znacka"];
                    newRow["nazev"] = aRow["nazev"];
                    // The SD limit is 10 characters: counter 12 keeps 7 characters plus ".12".
                    if ((aRow["znacka"].ToString().Trim() + "." + cisSD.ToString()).Length > 10)
                    {
                      newRow["nova_znacka"] = aRow["nova_znacka"].ToString().Trim().Substring(0, 9 - cisSD.ToString().Length) + "." + cisSD.ToString();
                    }
                    else
                    {
                      newRow["nova_znacka"] = aRow["znacka"].ToString().Trim() + "." + cisSD.ToString();
                    }
                    newRow["pouzit"] = aRow["pouzit"];
                    dtDuplicity.Rows.Add(newRow);
                    OldZnackaSD = aRow["znacka"].ToString().Trim();
                    cisSD++;
                  }
                  break;

                case (int)Enums.TYP_UZLU.POLOZKA:
                  if (dsKody.Tables["Pol"].Select("kod = " + (int)aRow["k_vety"]).Length != 0)
                  {
                    if (OldZnackaPol != aRow["znacka"].ToString().Trim())
                      cisPol = 1;
                    DataRow newRow = dtDuplicity.NewRow();
                    newRow["kod"] = aRow["kod"];
                    newRow["k_predch"] = aRow["k_predch"];
                    newRow["k_vety"] = aRow["k_vety"];
                    newRow["k_typ_uzlu"] = aRow["k_typ_uzlu"];
                    newRow["seq"] = aRow["seq"];
                    newRow["levelNo"] = aRow["levelNo"];
                    newRow["znacka"] = aRow["znacka"];
                    newRow["nazev"] = aRow["nazev"];
                    // Items use the same 15-character rule as objects.
                    if ((aRow["znacka"].ToString().Trim() + "." + cisPol.ToString()).Length > 15)
                    {
                      newRow["nova_znacka"] = aRow["nova_znacka"].ToString().Trim().Substring(0, 14 - cisPol.ToString().Length) + "." + cisPol.ToString();
                    }
                    else                    
                    {
                      newRow["nova_znacka"] = aRow["znacka"].ToString().Trim() + "." + cisPol.ToString();
                    }
                    
                    newRow["pouzit"] = aRow["pouzit"];
                    dtDuplicity.Rows.Add(newRow);
                    OldZnackaPol = aRow["znacka"].ToString().Trim();
                    cisPol++;
                  }
                  break;
              }
            }

            // The dialog receives the duplicates and the var object; after it closes, the do-while
            // asks the server again.
            if (dtDuplicity != null && dtDuplicity.Rows.Count > 0)
            {
              frmKontrolaDuplicitPrvku frmKont = new frmKontrolaDuplicitPrvku(false);
              frmKont.dt_DUP = dtDuplicity;
              frmKont.var = var;
              frmKont.ShowDialog();
            }
          } while (dtDuplicity != null && dtDuplicity.Rows.Count > 0);
        }
      }
      // Closing while the Finish button is enabled reports OK to the caller.
      if (wizardControl1.FinishButton.Enabled == true)
      {
        DialogResult = DialogResult.OK;
      }
     
    }

    private void panel3_Resize(object sender, System.EventArgs e)
    {
      // Reuses the header's column-resize handler to realign it with the grid after the panel
      // changes size.
      c1FlexGridObjektHlavicka_AfterResizeColumn(null, null);
    }

    private void panel10_Resize(object sender, System.EventArgs e)
    {
      // novy dodatek predchozi pod sebou
      panel11.Width = panel10.Width;
      // Column 4 takes the width left over after the other five columns and 4 px of border; with
      // panel 500 and the others at 80 each, it gets 96.
      this.c1FlexGridDodatky.Cols[4].Width = panel11.Width - this.c1FlexGridDodatky.Cols[0].Width -
        this.c1FlexGridDodatky.Cols[1].Width -
        this.c1FlexGridDodatky.Cols[2].Width -
        this.c1FlexGridDodatky.Cols[3].Width -
        this.c1FlexGridDodatky.Cols[5].Width - 4;
      // Column 4 is never narrower than 30 px; panel11 is then resized to the total of the
      // columns, so it can grow wider than panel10.
      if (this.c1FlexGridDodatky.Cols[4].Width < 30)
        this.c1FlexGridDodatky.Cols[4].Width = 30;
      panel11.Width = this.c1FlexGridDodatky.Cols[0].Width + this.c1FlexGridDodatky.Cols[1].Width + this.c1FlexGridDodatky.Cols[2].Width + this.c1FlexGridDodatky.Cols[3].Width + this.c1FlexGridDodatky.Cols[4].Width + this.c1FlexGridDodatky.Cols[5].Width + 4;
    }

    private void panel4_Resize(object sender, System.EventArgs e)
    {
      // Same realignment for the SD header grid.
      c1FlexGridSDHlavicka_AfterResizeColumn(null, null);
    }

    private void panel7_Resize(object sender, System.EventArgs e)
    {
      // Same realignment for the item header grid.
      c1FlexPolozkyHlavicka_AfterResizeColumn(null, null);
    }


    protected override void Dispose(bool disposing)
    {
      // Components are disposed only on an explicit dispose, not from the finalizer.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

  }
}
