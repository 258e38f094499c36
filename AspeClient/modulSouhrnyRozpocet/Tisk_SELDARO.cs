/*
 * Builds Excel reports for the current variant of the module that the constructor receives. It
 * does so by loading variant data, choosing one of fifteen form types, filling a new Excel
 * workbook and then showing it. The constructor gathers the investor codes, the inclusive year
 * range and the leaf objects of the variant. It then asks for a year or partners where the form
 * type needs them and fetches a DataSet for that form. Next it opens Excel through InitExcel and
 * hands over to a form-specific fill method. All fill steps share the fields set here, chiefly
 * Pro_Zobrazeni, Akt_rok, Arr_Year and the live excel instance, so InitExcel must run before any
 * method that writes cells or adds sheets.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using System.Globalization;
using System.Reflection;
using System.Threading;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.PS;

namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class Tisk_SELDARO
    {
        /// <summary>
        /// Owning module control; supplies the variant code (_kodVarianty), the budget list whose
        /// first element picks the budget, and the data access object used for direct queries.
        /// </summary>
        private modulSRControl _hlavni;
        // pro zobrazeni vybranych formularu
        private System.Data.DataSet Pro_Zobrazeni;
        /// <summary>
        /// Excel instance created by InitExcel; null until a form case runs, and every cell write
        /// in this class goes through it.
        /// </summary>
        public Excel.ApplicationClass excel;
        // kody investoru pro variantu
        private ArrayList Inv;
        /// <summary>
        /// Allocated by the constructor but not read anywhere in this class.
        /// </summary>
        private ArrayList Year;
        /// <summary>
        /// Year the report is built for; starts as the current calendar year and is replaced only
        /// when the year dialog returns OK.
        /// </summary>
        private int Akt_rok = DateTime.Today.Year;
        /// <summary>
        /// Every year of the variant period, inclusive of both ends, as boxed ints in ascending
        /// order.
        /// </summary>
        private ArrayList Arr_Year;
        /// <summary>
        /// Codes of the variant's objects that no other object names as its predecessor, that is,
        /// objects without children.
        /// </summary>
        private ArrayList OBJ;
        /// <summary>
        /// Full object set of the variant; its first table is searched by k_predch to find the leaf
        /// objects placed in OBJ.
        /// </summary>
        private System.Data.DataSet objekty;
        /// <summary>
        /// One-based index of the last sheet added; PridatStranku inserts each new sheet after this
        /// index and then increments it, so sheets keep their creation order.
        /// </summary>
        private int Pocet_Sheet = 1;
        /// <summary>
        /// Localized form title; InitExcel uses it as the first sheet's name and Nacti_frm2a writes
        /// it into the header.
        /// </summary>
        private string Nazev_formularu = "";
        /// <summary>
        /// Selected partners, passed to the form 3 and SO/PS data queries after Vyber_Partneru
        /// returns true.
        /// </summary>
        private System.Collections.ArrayList Partneri_Pro_Tisk;
        private int pocet_pridanych_radku;
        /// <summary>
        /// Completion flag; the SO and PS paths reset it to false just before their background load
        /// starts.
        /// </summary>
        private bool hotovo;
        private string znacka_Obj;
        private string cislo_Obj;
        private string nazev_stavby;

        #region Konstruktor
        
        /// <summary>
        /// Builds and shows the report chosen by typ_formulare, while the thread culture is set to
        /// Czech for the whole build. Cancelling a dialog returns early and leaves Excel unopened.
        /// Any exception is shown as a message box rather than thrown to the caller.
        /// </summary>
        public Tisk_SELDARO(modulSRControl hlavni, int typ_formulare)
        {
            // The current culture is stored so that the finally block can restore it after every
            // exit path, including early returns and exceptions.
            Thread aktualniVlakno = Thread.CurrentThread;
            CultureInfo puvodniKultura = aktualniVlakno.CurrentCulture;
            try
            {
                // Czech culture makes the number and date formatting of the values sent to Excel
                // follow Czech conventions during the build.
                aktualniVlakno.CurrentCulture = new CultureInfo("cs-CZ");
                _hlavni = hlavni;
                Inv = new ArrayList();
                Year = new ArrayList();
                // nacteni kodu investoru z aktualni vaianty
                foreach (System.Data.DataRow Zaznam in modulSRControl.AktualniModulSR.VratInvestory(this._hlavni._kodVarianty).Rows)
                    Inv.Add(Zaznam["kod"]);
                // The period table is read by position: row 0 holds the first year and row 1 the
                // last, both as text in znacka; fewer than two rows throws and ends in the catch
                // block.
                System.Data.DataTable obdobiTB = modulSRControl.AktualniModulSR.VratObdobi(this._hlavni._kodVarianty);

                // Example: if row 0 says N and row 1 says N+3, the loop below fills Arr_Year with
                // four years, N to N+3; a last year before the first leaves the list empty.
                int rok_odS = System.Convert.ToInt32(obdobiTB.Rows[0]["znacka"].ToString());
                int rok_doS = System.Convert.ToInt32(obdobiTB.Rows[1]["znacka"].ToString());
                Arr_Year = new ArrayList();
                Arr_Year.Clear();
                for (int kr = rok_odS; kr <= rok_doS; kr++)
                    Arr_Year.Add(kr);
                OBJ = new ArrayList();
                // Only leaf objects are kept. An object goes into OBJ when no row has its k_kod as
                // k_predch, so parent objects are dropped.
                objekty = modulSRControl.AktualniModulSR.VratObjektyVarianty(this._hlavni._kodVarianty);
                foreach (System.Data.DataRow Objekt in objekty.Tables[0].Rows)
                {
                    // The filter is built from the raw k_kod text, so it depends on that value
                    // forming a valid DataTable expression.
                    if (objekty.Tables[0].Select("k_predch=" + Objekt["k_kod"].ToString()).Length == 0)
                        OBJ.Add((int)Objekt["kod"]);
                }
                // Types 1 to 13 are built for a single chosen year. Types 14 and 15 skip the
                // dialog and instead pass the first year of Arr_Year to the data query.
                if (typ_formulare < 14)
                {
                    // The dialog gets the full year range; OK stores the chosen year, and any
                    // other result returns before any data is loaded or Excel is started.
                    using (Vyber_akt_obdobi VyberObdobi = new Vyber_akt_obdobi(Arr_Year))
                    {
                        VyberObdobi.ShowDialog();
                        if (VyberObdobi.DialogResult == DialogResult.OK)
                            Akt_rok = VyberObdobi.rok;
                        else
                            return;
                    }
                }
                // Each case follows the same order: fetch data into Pro_Zobrazeni, set the title,
                // create the workbook, then fill it. The fill methods read the workbook and data
                // built in the steps before them.
                switch (typ_formulare)
                {
                    // Cases 1 to 3 share one query and one fill method and differ only in the last
                    // but one query argument (1, 2 or 3) and in the title.
                    case 1:
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok, Arr_Year, 1, 0);
                        Nazev_formularu = StringResource.GetString("strForm2a");
                        InitExcel(Nazev_formularu);
                        Nacti_frm2a();
                        break;
                    case 2:
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok, Arr_Year, 2, 0);
                        Nazev_formularu = StringResource.GetString("strForm2b");
                        InitExcel(Nazev_formularu);
                        Nacti_frm2a();
                        break;
                    case 3:
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok, Arr_Year, 3, 0);
                        Nazev_formularu = StringResource.GetString("strForm2c");
                        InitExcel(Nazev_formularu);
                        Nacti_frm2a();
                        break;
                    case 4:
                        // The 2d form has its own query and fill method, with no mode argument.
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2d(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok, Arr_Year);
                        Nazev_formularu = StringResource.GetString("strForm2d");
                        InitExcel(Nazev_formularu);
                        Nacti_frm2d();
                        break;
                    // Cases 5 to 8 need a partner selection first; if Vyber_Partneru returns
                    // false, the constructor returns without opening Excel.
                    case 5:
                        if (Vyber_Partneru())
                        {
                            Nazev_formularu = StringResource.GetString("strForm3a");
                            // Cases 5 to 7 call the same form 3 query with mode 1, 2 or 3;
                            // Partneri_Pro_Tisk and Inv limit the result to the chosen partners
                            // and the variant's investors.
                            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, Akt_rok, Arr_Year, 1);
                            InitExcel(Nazev_formularu);
                            Nacti_frm3ac();
                        }
                        else
                            return;
                        break;
                    case 6:
                        if (Vyber_Partneru())
                        {
                            Nazev_formularu = StringResource.GetString("strForm3b");
                            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, Akt_rok, Arr_Year, 2);
                            InitExcel(Nazev_formularu);
                            Nacti_frm3ac();
                        }
                        else
                            return;
                        break;
                    case 7:
                        if (Vyber_Partneru())
                        {
                            Nazev_formularu = StringResource.GetString("strForm3c");
                            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, Akt_rok, Arr_Year, 3);
                            InitExcel(Nazev_formularu);
                            Nacti_frm3ac();
                        }
                        else
                            return;
                        break;
                    case 8:
                        if (Vyber_Partneru())
                        {
                            Nazev_formularu = StringResource.GetString("strForm3d");
                            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3d(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, Akt_rok, Arr_Year);
                            InitExcel(Nazev_formularu);
                            Nacti_frm3d();
                        }
                        else
                            return;
                        break;
                    // Cases 9 to 11 share the form 1 query and fill method and differ only in the
                    // mode argument (1, 2 or 3).
                    case 9:
                        Nazev_formularu = StringResource.GetString("strForm1a");
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_1a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok, Arr_Year, 1);
                        InitExcel(Nazev_formularu);
                        Nacti_frm1ac();
                        break;
                    case 10:
                        Nazev_formularu = StringResource.GetString("strForm1b");
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_1a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok, Arr_Year, 2);
                        InitExcel(Nazev_formularu);
                        Nacti_frm1ac();
                        break;
                    case 11:
                        Nazev_formularu = StringResource.GetString("strForm1c");
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_1a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok, Arr_Year, 3);
                        InitExcel(Nazev_formularu);
                        Nacti_frm1ac();
                        break;
                    case 12:
                        Nazev_formularu = StringResource.GetString("strForm1d");
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_1d(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok, Arr_Year);
                        InitExcel(Nazev_formularu);
                        Nacti_frm1d();
                        break;
                    // Form 0 gets no year list, only the chosen year.
                    case 13:
                        Nazev_formularu = StringResource.GetString("strForm0");
                        Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_0(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Akt_rok);
                        InitExcel(Nazev_formularu);
                        Nacti_frm0();
                        break;
                    // Cases 14 and 15 reuse the form 3 query with modes 4 and 5. They fill the
                    // sheet on a background thread while a modal progress window runs on the
                    // calling thread.
                    case 14:
                        if (Vyber_Partneru())
                        {
                            Nazev_formularu = StringResource.GetString("strFormSO");
                            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Arr_Year, 4);
                            InitExcel(Nazev_formularu);
                            // styly() is called right after InitExcel, so it can use the new
                            // workbook before the background filling begins.
                            styly();

                            #region Vypis chyb
                            // Problems reported in the chyby table are shown in a modal window
                            // before the sheet is filled; the report continues after the window
                            // closes.
                            if (Pro_Zobrazeni.Tables["chyby"].Rows.Count != 0)
                            {
                                using (chyby Okno_chyby = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy")))
                                    Okno_chyby.ShowDialog();
                            }
                            #endregion Vypis chyb

                            hotovo = false;
                            // The value stored in the logical call context under "ASPE" is read
                            // here and passed to the worker, because the new thread does not run
                            // inside this call's context.
                            object ppppp = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                            hotovo = false;

                            // The worker calls ZobrazDataSO to write the data and OperaceHotova
                            // when it finishes; both handlers are attached before Start so that no
                            // callback is missed.
                            ObecnyThread objNactiDataObjekty = new ObecnyThread(ppppp);
                            objNactiDataObjekty.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.ZobrazDataSO);
                            objNactiDataObjekty.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.OperaceHotova);

                            Thread nactiDataSouboru3 = new Thread(new ThreadStart(objNactiDataObjekty.Starter));
                            nactiDataSouboru3.Start();
                            // pri nacitani dat zobrazit progress
                            ProgressWindow progressPanel = new ProgressWindow();
                            progressPanel.ShowInTaskbar = false;
                            progressPanel.InfiniteMode = true;
                            progressPanel.Text = StringResource.GetString("strProbihaNacitaniDat");
                            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWork), progressPanel);

                            // ShowDialog blocks the constructor until the progress window closes,
                            // so Excel is made visible only after that point.
                            progressPanel.ShowDialog();
                        }
                        else
                            return;
                        break;
                    // Same flow as case 14, except for query mode 5 and the ZobrazDataPS handler
                    // that writes the data.
                    case 15:
                        if (Vyber_Partneru())
                        {
                            Nazev_formularu = StringResource.GetString("strFormPS");
                            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(this._hlavni._kodVarianty, (int)this._hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Arr_Year, 5);
                            InitExcel(Nazev_formularu);
                            styly();

                            #region Vypis chyb
                            if (Pro_Zobrazeni.Tables["chyby"].Rows.Count != 0)
                            {
                                using (chyby Okno_chyby = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy")))
                                    Okno_chyby.ShowDialog();
                            }
                            #endregion Vypis chyb

                            hotovo = false;
                            object ppppp = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                            hotovo = false;

                            ObecnyThread objNactiDataObjekty = new ObecnyThread(ppppp);
                            objNactiDataObjekty.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.ZobrazDataPS);
                            objNactiDataObjekty.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.OperaceHotova);

                            Thread nactiDataSouboru3 = new Thread(new ThreadStart(objNactiDataObjekty.Starter));
                            nactiDataSouboru3.Start();
                            // pri nacitani dat zobrazit progress
                            ProgressWindow progressPanel = new ProgressWindow();
                            progressPanel.ShowInTaskbar = false;
                            progressPanel.InfiniteMode = true;
                            progressPanel.Text = StringResource.GetString("strProbihaNacitaniDat");
                            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWork), progressPanel);

                            progressPanel.ShowDialog();
                        }
                        else
                            return;
                        break;
                }
                // Excel is shown only after the fill has finished, and the active sheet is brought
                // forward to give it focus.
                excel.Visible = true;
                ((Excel._Worksheet)excel.ActiveSheet).Activate();
                
            }

            catch (Exception ex)
            {
                // Errors from data loading, dialogs or Excel automation end the build here, and
                // only the message text is shown.
                MessageBox.Show(ex.Message.ToString());
                return;
            }
            finally
            {
                // Restoring the stored culture here keeps the Czech setting from leaking to the
                // caller's thread.
                aktualniVlakno.CurrentCulture = puvodniKultura;
            }
        }
        #endregion

        #region Porovnani Excel

        /// <summary>
        /// Inicializuje aplikaci Excel pøidáním nového listu, kam bude uložen formuláø z metody VratData_Formular_2a.
        /// </summary>
        private void InitExcel(string NazevFormularu)
        {
            // Every call starts a new Excel process and workbook. The first worksheet is renamed
            // to the form title, so the title must be a valid sheet name.
            excel = new Excel.ApplicationClass();
            //inicializace excel workbooku
            Excel.Workbook sesit = excel.Application.Workbooks.Add(true);
            //zmena nazvu prvniho sheetu
            ((Excel.Worksheet)sesit.Worksheets[1]).Name = NazevFormularu;
            excel.ActiveWindow.FreezePanes = true;
        }
        /// <summary>
        /// Adds a worksheet after sheet number Pocet_Sheet and names it from NazevObjektu when
        /// something remains after cleanup.
        /// </summary>
        private void PridatStranku(string NazevObjektu)
        {
            // Missing.Value leaves the optional Before, Count and Type arguments at their
            // defaults, and the After argument places the sheet behind the last one this class
            // added.
            Excel.Worksheet PQ = (Excel.Worksheet)excel.Worksheets.Add(System.Reflection.Missing.Value,
                excel.Worksheets[Pocet_Sheet], System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            // Trim strips these characters only from the two ends of the name; characters inside
            // the name stay.
            char[] tecka = { '/', '\\', '*', '?' };
            NazevObjektu = NazevObjektu.Trim(tecka);
            // Excel sheet names are limited to 31 characters, so longer names are cut to their
            // first 31 characters.
            if (NazevObjektu.Length > 31)
            {
                NazevObjektu = NazevObjektu.Substring(0, 31);
            }
            // An empty name after trimming keeps the default name Excel gives the new sheet.
            if (NazevObjektu != String.Empty)
                PQ.Name = NazevObjektu;

            excel.ActiveWindow.FreezePanes = true;

            // Counting here makes the next call insert after this sheet. Example: after two calls,
            // sheets 2 and 3 are the added ones and Pocet_Sheet is 3.
            Pocet_Sheet++;
        }
        #endregion Porovnani Excel

        #region Data
        /// <summary>
        /// Fills the active sheet with forms 2a to 2c. It writes a bordered header block in rows 3
        /// to 6 and column headings in row 7, then one row per sestava record starting at row 8,
        /// with the name indented by the length of its code and the amount in column 9.
        /// </summary>
        private void Nacti_frm2a()
        {

            #region Vypis chyb
            // Problems in chyby are shown first; the sheet is filled afterwards whatever the
            // window returns.
            if (Pro_Zobrazeni.Tables["chyby"].Rows.Count != 0)
            {
                using (chyby Okno_chyby = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy")))
                    Okno_chyby.ShowDialog();
            }
            #endregion Vypis chyb
            // Missing.Value stands in for the optional based-on argument of Styles.Add.
            object misValue = System.Reflection.Missing.Value;
            // Pocet_Radek is the record count plus one. With startRow 8, row Pocet_Radek + 6 is
            // the last data row: for 3 records, Pocet_Radek is 4 and data fills rows 8 to 10.
            int Pocet_Radek = Pro_Zobrazeni.Tables["sestava"].Rows.Count + 1;
            // Style names must be unique within a workbook, so this method expects a workbook that
            // has no "list" or "hlavni" style yet, which a new one from InitExcel does not have.
            Excel.Style NavStylList = (Excel.Style)excel.Workbooks[1].Styles.Add("list", misValue);
            // Excel stores colors as B×65536 + G×256 + R, so the channels are shifted in that
            // order; black gives 0.
            NavStylList.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            // A FontStyle enum is assigned to Bold here; Regular is 0 and Bold is 1, which the COM
            // call reads as false and true.
            NavStylList.Font.Bold = System.Drawing.FontStyle.Regular;
            NavStylList.Font.Size = 8;
            NavStylList.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            Excel.Style NavStylH = (Excel.Style)excel.Workbooks[1].Styles.Add("hlavni", misValue);
            NavStylH.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            NavStylH.Font.Bold = System.Drawing.FontStyle.Bold;
            NavStylH.Font.Size = 10;
            NavStylH.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            // Data rows start at row 8. Rows 1 to 7 hold the title, the year, the header block and
            // the column headings.
            int startRow = 8;
            int PocetRadekRozpVbarvuj = startRow;
            excel.Cells[1, 8] = Nazev_formularu;
            // The title goes into column 8 of row 1, and the small left-aligned "list" style is
            // applied across columns 1 to 8 of that row.
            excel.get_Range(excel.Cells[1, 1], excel.Cells[1, 8]).Style = excel.Workbooks[1].Styles["list"];
            // The variant's name array is read by position: element 0 goes to column 9 of row 4
            // and element 1 is the construction name shown in column 3.
            ArrayList ARR_DATA = modulSRControl.AktualniModulSR.VratNazevStavbyArray(this._hlavni._kodVarianty);
            excel.Cells[3, 1] = ARR_DATA[0].ToString().Trim();
            excel.Cells[3, 3] = ARR_DATA[1].ToString().Trim();

            excel.Cells[3, 1] = StringResource.GetString("strNakladyStavby");
            excel.get_Range(excel.Cells[3, 1], excel.Cells[3, 8]).Style = excel.Workbooks[1].Styles["hlavni"];
            excel.get_Range(excel.Cells[3, 1], excel.Cells[3, 6]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            // Every BorderAround in this method passes the same shifted Yellow value as its color
            // argument, alongside the automatic color index.
            excel.get_Range(excel.Cells[3, 8], excel.Cells[3, 9]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.Cells[4, 1] = StringResource.GetString("strNazevStavby");
            excel.get_Range(excel.Cells[4, 1], excel.Cells[4, 2]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.Cells[5, 1] = StringResource.GetString("strInvestor");
            excel.get_Range(excel.Cells[5, 1], excel.Cells[5, 2]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.Cells[6, 1] = StringResource.GetString("strKraj");
            excel.get_Range(excel.Cells[6, 1], excel.Cells[6, 2]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.Cells[4, 7] = StringResource.GetString("strCisloStavby");
            Excel.Range CisloStavby = excel.get_Range(excel.Cells[4, 7], excel.Cells[4, 7]);
            CisloStavby.BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            /*-------- Velikost zarovnání --------*/
            CisloStavby.Columns.AutoFit();
            excel.Cells[5, 7] = StringResource.GetString("strICO");
            excel.get_Range(excel.Cells[5, 7], excel.Cells[5, 7]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.Cells[6, 6] = StringResource.GetString("strKategorieDrahy");
            excel.get_Range(excel.Cells[6, 6], excel.Cells[6, 7]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.Cells[3, 7] = StringResource.GetString("strCU");
            excel.Cells[5, 9] = StringResource.GetString("strZistenaUdajeUkazatelu");
            excel.Cells[4, 3] = ARR_DATA[1].ToString().Trim();

            // Draws one thin box per header row 4 to 6 over columns 3 to 6 and one over columns 8
            // to 9, framing the value cells beside their labels.
            for (int ss = 4; ss < 7; ss++)
                excel.get_Range(excel.Cells[ss, 3], excel.Cells[ss, 6]).BorderAround(
                    Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            for (int ss = 4; ss < 7; ss++)
                excel.get_Range(excel.Cells[ss, 8], excel.Cells[ss, 9]).BorderAround(
                    Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            string nazev_investor = string.Empty;
            string ico = string.Empty;
            // The row of c_utvary with no k_predch supplies the investor name and ICO. Only the
            // first matching row is used, and an empty result throws and is caught by the
            // constructor.
            System.Data.DataSet pomDS =
                    this._hlavni.ivar.ProvedPrikazVracejiciData(
                        "select nazev, ico from c_utvary where k_predch is null");
            nazev_investor = pomDS.Tables[0].Rows[0]["nazev"].ToString();
            ico = pomDS.Tables[0].Rows[0]["ico"].ToString();
            excel.Cells[5, 3] = nazev_investor;
            excel.Cells[5, 8] = ico;
            excel.Cells[4, 9] = ARR_DATA[0].ToString().Trim();
            // The chosen report year goes into the top-right corner, above the header block.
            excel.Cells[2, 9] = Akt_rok;
            // A thick outline around rows 3 to 6 and columns 1 to 9 frames the whole header block.
            excel.get_Range(excel.Cells[3, 1], excel.Cells[6, 9]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            /*-------- Hlavièka "tabulky" --------*/
            excel.get_Range(excel.Cells[startRow, 1], excel.Cells[Pocet_Radek + startRow, 8]).Style = excel.Workbooks[1].Styles["list"];

            /*-------- Tabulka pro data --------*/
            excel.get_Range(excel.Cells[startRow, 2], excel.Cells[Pocet_Radek + 6, 2]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.get_Range(excel.Cells[startRow, 3], excel.Cells[Pocet_Radek + 6, 3]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            // A medium frame around columns 2 to 8 of the data rows holds the indented names.
            excel.get_Range(excel.Cells[startRow, 2], excel.Cells[Pocet_Radek + 6, 8]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            // RozpKa holds the indent level of the previous record, so that a deeper record can be
            // marked; it starts at 1, the top level.
            int RozpKa = 1;
            foreach (System.Data.DataRow Radek in Pro_Zobrazeni.Tables["sestava"].Rows)
            {
                excel.Cells[PocetRadekRozpVbarvuj, 1] = Radek["znacka"];
                // The indent level is half the trimmed code length, and at least 1. Example: a
                // 2-character code gives level 1 with the name in column 2, and a 4-character code
                // gives level 2 with the name in column 3.
                int x = System.Convert.ToInt32(Radek["znacka"].ToString().Trim().Length / 2);
                if (x < 1) x = 1;
                // When a record is deeper than the one before it and not at the top level, the "of
                // which" label goes into column x, just left of the name. Example: a 2-character
                // code followed by a 4-character code puts the label in column 2.
                if (RozpKa < x && x != 1)
                {
                    excel.Cells[PocetRadekRozpVbarvuj, x] = StringResource.GetString("strZToho");
                }
                excel.Cells[PocetRadekRozpVbarvuj, x + 1] = Radek["nazev"];
                // Inner borders are removed from the name span and only an outline is drawn, so
                // the name reads as one box up to column 8; a second box reaches column 9 to
                // include the amount.
                Excel.Range ra = (Excel.Range)excel.get_Range(excel.Cells[PocetRadekRozpVbarvuj, x + 1], excel.Cells[PocetRadekRozpVbarvuj, 8]);
                ra.Cells.Borders.LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                ra.Cells.Borders.LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                ra.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                excel.get_Range(excel.Cells[PocetRadekRozpVbarvuj, x + 1], excel.Cells[PocetRadekRozpVbarvuj, 9]).BorderAround(
                    Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                // The amount always goes into column 9 whatever the indent, so all amounts line up
                // in one column.
                excel.Cells[PocetRadekRozpVbarvuj, 9] = Radek["castka"];

                PocetRadekRozpVbarvuj++;
                // Storing this record's level lets the next record compare against it for the "of
                // which" label.
                RozpKa = x;
            }

            // Column 9 is widened to 12 for amounts and column 8 is narrowed to 2 to act as a
            // spacer before them; the widths apply to the whole columns.
            Excel.Range CastkaNakl = excel.get_Range(excel.Cells[3, 9], excel.Cells[Pocet_Radek + 6, 9]);
            CastkaNakl.Columns.ColumnWidth = 12;
            Excel.Range Pocatecni = excel.get_Range(excel.Cells[3, 8], excel.Cells[Pocet_Radek + 6, 8]);
            Pocatecni.Columns.ColumnWidth = 2;

            // The code column gets inner borders on every cell plus a medium outline around the
            // data rows.
            Excel.Range H15 = excel.get_Range(excel.Cells[startRow, 1], excel.Cells[Pocet_Radek + 6, 1]);
            H15.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            H15.Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            Excel.Range S10 = (Excel.Range)excel.get_Range(excel.Cells[startRow, 9], excel.Cells[Pocet_Radek + 6, 9]);
            S10.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            S10.Borders.Weight = Excel.XlBorderWeight.xlThin;
            S10.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            // The whole data table is outlined first with a medium and then with a thick border;
            // the later call sets the final line weight.
            excel.get_Range(excel.Cells[startRow, 1], excel.Cells[Pocet_Radek + 6, 9]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.get_Range(excel.Cells[startRow, 1], excel.Cells[Pocet_Radek + 6, 9]).BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            // Row 7 holds the column headings: the units label over the amount column and the
            // construction-work label over columns 1 to 8, each in a thick box.
            Excel.Range CelaStavba = excel.get_Range(excel.Cells[7, 9], excel.Cells[7, 9]);
            excel.Cells[7, 9] = StringResource.GetString("strNakladyVTis");
            CelaStavba.Font.Size = 8;
            CelaStavba.BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            Excel.Range NakladStavba = excel.get_Range(excel.Cells[7, 1], excel.Cells[7, 8]);
            excel.Cells[7, 1] = StringResource.GetString("strRealizaceStavby");
            NakladStavba.BorderAround(
                Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);


            excel.get_Range(excel.Cells[7, 1], excel.Cells[Pocet_Radek + 6, 9]).get_Resize(12, 10);
        }
        #endregion Data
    }
}
