/*
 * A four-page wizard that takes amounts per object, year, budget item and investor loaded for the
 * current variant and writes them back as a per-investor, per-year split of the budget items. The
 * pages run in a fixed order: unmatched investors, then mapping of source investors to the
 * variant's investors, then mapping of source items to budget items, then a percentage grid per
 * object or for the whole variant. The shared DataSet ds carries the rows through every step and
 * is rewritten in place whenever a page is left. On Finish, PrepocetnaPolozkach turns the
 * percentages back into amounts and UlozenidoDB replaces the stored values of the checked objects.
 * Window size, position and splitter positions are kept in the user configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using System.Threading;
using AspeShared.Dodatky;

using AspeSdilene;
using System.Runtime.Remoting;
using AspeClient.modulCiselniky;
using AspeClient.Tools;


namespace AspeClient.modulSouhrnyRozpocet
{
    public class WizardKL : AspeBaseForm
    {
        #region Components
        private WizardControl wizardControl1;
        private WizardPage wizardPage1;
        private WizardPage wizardPage2;
        private C1FlexGrid FGInvestor;
        private C1FlexGrid FGStromPolozek;
        private C1FlexGrid FGRozpisHodnot;
        private CheckBox cBInvestori;
        private CheckBox cBObdobi;
        /// <summary>
        /// Investor mapping table: kod1 and nazev1 describe a source investor, and kod2 and nazev2
        /// the investor chosen for it. A null kod2 blocks the Next button on the investor page.
        /// </summary>
        private DataSet dsPrirazeneINV;
        /// <summary>
        /// The percentage table currently bound to FGRozpisHodnot. It is always one of the tables
        /// of dsRozpis, so edits in the grid change that table directly.
        /// </summary>
        private DataTable dtViewProcento;
        /// <summary>
        /// Object code, label and summed amount for each object found in ds. The object tree shows
        /// these amounts next to the node names.
        /// </summary>
        private DataTable TabulkaVypocetInvestory;
        private DataTable dtViewProcentoInv;
        private WizardPage wizardPage3;
        /// <summary>
        /// Rows of the import with the columns k_etapa, rok, k_typ_sr, k_investor, oc and oc_mena.
        /// Leaving the investor page rewrites the investor codes, and leaving the item page
        /// rewrites the item codes and merges rows. Finish replaces the rows with the split result
        /// before saving.
        /// </summary>
        public DataSet ds;
        /// <summary>
        /// Investors already assigned to the variant, with kod, znacka and nazev. They serve as the
        /// default targets for the mapping and as the source of the "nazev - znacka" labels.
        /// </summary>
        private DataTable ZnackyInv;
        /// <summary>
        /// The whole partner table, in its first table. It supplies labels for source investors
        /// that are not yet in the variant, and for the investor rows of the overview tree.
        /// </summary>
        private DataSet Vsechny_Partneri;
        /// <summary>
        /// The owning budget module. The variant code, the budget codes and the database access
        /// (ivar) are all read through it.
        /// </summary>
        private AspeClient.modulSouhrnyRozpocet.modulSRControl _hlavni;
        private C1FlexGrid FGPolozky;
        /// <summary>
        /// Distinct item codes from ds, in order of first appearance. Vytvor_Strom reuses this list
        /// for each year, so it is filled again from ds before every use that needs all items.
        /// </summary>
        private ArrayList Polozky;
        /// <summary>
        /// Item mapping table with kod1, nazev1, kod2, nazev2 and zapis. Finish and the save both
        /// look up target codes and zapis values in it.
        /// </summary>
        private DataSet dsPrirazenePolozky;
        private GroupBox groupBox2;
        private Label label1;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private RadioButton rBObjekty;
        private RadioButton rBVarianta;
        private GroupBox groupBox4;
        /// <summary>
        /// Distinct investor codes. This list is filled from different sources at different times:
        /// the raw import, the tree build, and VratInvestory. UlozenidoDB then shrinks it to the
        /// investors that are new to the variant.
        /// </summary>
        private ArrayList Arr_INV = new ArrayList();
        /// <summary>
        /// Every year of the variant's period, in ascending order. Each percentage table has one
        /// column per entry, named by the year's text, for example "2021".
        /// </summary>
        private ArrayList Arr_Year = new ArrayList();
        /// <summary>
        /// Years that occur in ds. JesteJednaKontrolaObdobi reduces this list to the years that lie
        /// outside Arr_Year.
        /// </summary>
        private ArrayList ArrYear_KL = new ArrayList();
        private Button button1;
        /// <summary>
        /// Completion flag written by the loader thread. The progress dialog's pool thread polls it
        /// to know when to close.
        /// </summary>
        private bool hotovo;
        /// <summary>
        /// The c_sr_typy table, which holds item codes with znacka and nazev. It is loaded when the
        /// investor page is left, and the item mapping and the tree labels both depend on it.
        /// </summary>
        private DataSet ZnackyPOL;
        /// <summary>
        /// Distinct object codes (k_etapa) in ds. Each entry gets its own percentage table in
        /// dsRozpis.
        /// </summary>
        private ArrayList AObj = new ArrayList();
        private Panel panel1;
        private Splitter splitter1;
        private Panel panel2;
        private Panel panel3;
        /// <summary>
        /// True only while the constructor runs. During that time UlozKonfiguraci ignores the size
        /// and move events caused by restoring the layout.
        /// </summary>
        private bool Nacitase = true;
        /// <summary>
        /// Drop-down map for the target investor column. It maps integer partner codes to display
        /// labels and grows when a partner is picked from the full list.
        /// </summary>
        private SortedList vybraneInv = new SortedList();
        private Panel panel5;
        private Splitter splitter2;
        private Panel panel6;
        private Panel panel4;
        private Splitter splitter3;
        private WizardPage wizardPage4;
        private C1FlexGrid dGChybiInvestori; 
        /// <summary>
        /// Investors that could not be matched, passed in by the caller. When its first table has
        /// rows, the wizard stops on the first page and lists them.
        /// </summary>
        private DataSet dsChyby;
        private TreeView treeView1;
        private bool vshechno1 = true;
        private bool SucConfig;
        /// <summary>
        /// Percentage tables for the last page. Table 0, "Varianta", covers all checked objects,
        /// and each further table is named by an object code. Row 0 is "Celkem" and the other rows
        /// are investors.
        /// </summary>
        private DataSet dsRozpis = new DataSet();
        /// <summary>
        /// Set by the loader thread from the variant's building. It chooses the data sources, and
        /// it makes the last page read-only.
        /// </summary>
        private bool HGM;
        /// <summary>
        /// Result of the last consistency check of the percentage grid. It gates Finish, switching
        /// objects and changing the mode check boxes.
        /// </summary>
        private bool Spravna_data = true;
        private Button btnInverze;
        private Button btnVsechny;
        private Button btnNic;
        /// <summary>
        /// Codes of the checked leaf objects. Every method that needs this list clears it and
        /// refills it with VybraneObjekty.
        /// </summary>
        private ArrayList ArrayVybraneObjekty = new ArrayList();
        /// <summary>
        /// False while a mode switch is being reverted. Radio-button handlers then skip their
        /// dialogs and recalculation.
        /// </summary>
        private bool Aktualizovat = true;
        private CheckBox checkBox1;
        /// <summary>
        /// True until UkazData has run once. Before that, tree selection does not reload the grid
        /// or check the data.
        /// </summary>
        private bool prvniZmena = true;
        /// <summary>
        /// Last accepted state of cBInvestori. The state-change handler restores it when the data
        /// is invalid.
        /// </summary>
        private bool PuvodnicBInvestori;
        /// <summary>
        /// Last accepted state of cBObdobi. It is restored in the same way as PuvodnicBInvestori.
        /// </summary>
        private bool PuvodnicBObdobi = true;
        /// <summary>
        /// True while the object tree is being built. The tree selection handlers do nothing while
        /// it is set.
        /// </summary>
        private bool nacitase = true;
        private DataSet dsPOlzSR;
        /// <summary>
        /// Budget items that may take values, with their row code zapis. It is filled by
        /// VytvorDSPolozek and offered by the item picker.
        /// </summary>
        private DataSet dsStruktura;
        /// <summary>
        /// The variant's objects with kod, znacka and nazev. It is used for the labels in the tree
        /// and in the tables.
        /// </summary>
        private DataSet ZnackyObjektu;
        /// <summary>
        /// Remainder that UpravaDat adds to one cell so that the grand total reads exactly 100.
        /// </summary>
        decimal ProZarovnani = 0;
        private ImageList imageList; 
        /// <summary>
        /// The variant's objects while the tree is built. An added "stav" column marks the objects
        /// that already have a node.
        /// </summary>
        private DataTable objekty;
        /// <summary>
        /// Set once the first object with an amount has been found, so Proselect keeps that first
        /// object.
        /// </summary>
        private bool prvni = false;
        /// <summary>
        /// Node that is selected after the object tree has loaded.
        /// </summary>
        private TreeNode Proselect;
        /// <summary>
        /// While set, AfterCheck ignores check changes. This lets ancestors be updated without
        /// cascading back down.
        /// </summary>
        private bool jenJeden = false;
        /// <summary>
        /// Amounts per object and item, loaded again at Finish and merged. Each split is checked
        /// against these totals.
        /// </summary>
        private DataSet dsBezRozpisu;
        /// <summary>
        /// Investor code and "nazev - znacka" label for each investor that gets a row in the
        /// percentage tables. Grid rows are mapped back to codes by this label.
        /// </summary>
        private DataTable dtInv_naz_zn;
        /// <summary>
        /// True after the user has switched to variant mode. It tells the uncheck handler to switch
        /// back when the data is invalid.
        /// </summary>
        private bool Prechod_Z_Varianty = false;
        private bool storno;
        private System.ComponentModel.Container components;

        #endregion
        #region konstruktor

        /// <summary>
        /// Receives the owning module and the table of unmatched investors. It builds the controls
        /// and restores the saved layout. Loading the data waits until the wizard control raises
        /// Load.
        /// </summary>
        public WizardKL(AspeClient.modulSouhrnyRozpocet.modulSRControl _hlavni, DataSet dsChyby)
        {
            // The controls must exist before NactiKonfiguraci sets the splitter positions and the
            // form's bounds.
            InitializeComponent();

            this.dsChyby = dsChyby; 
            this._hlavni = _hlavni;
            this.NactiKonfiguraci();
            // From here on, every move, resize or splitter drag is saved.
            Nacitase = false;     
        }

        #endregion
        #region Kod

       /// <summary>
        /// Slouží pro ulozeni pozice dialogu v konfiguraci
        /// </summary>
        private void UlozKonfiguraci()
        {
            // Nothing is saved while the constructor restores the layout, so restored values are
            // not written straight back.
            if (!Nacitase)
            {
                // All seven values are written on every size, move or splitter event, not only the
                // one that changed. The saved layout is therefore always complete.
                Tools.Konfigurace.ZapisKonfiguraci("PrvniSplitKLSR", splitter1.SplitPosition, true);
                Tools.Konfigurace.ZapisKonfiguraci("DruhySplitKLSR", splitter2.SplitPosition, true);
                Tools.Konfigurace.ZapisKonfiguraci("TretiSplitKLSR", splitter3.SplitPosition, true);
                Tools.Konfigurace.ZapisKonfiguraci("VyskaKLSR", this.Size.Height, true);
                Tools.Konfigurace.ZapisKonfiguraci("SirkaKLSR", this.Size.Width, true);
                Tools.Konfigurace.ZapisKonfiguraci("PoziceXKLSR", this.Location.X, true);
                Tools.Konfigurace.ZapisKonfiguraci("PoziceYKLSR", this.Location.Y, true);
            } 
        }
        /// <summary>
        /// Slouží pro načtení pozice dialogu z konfigurace
        /// </summary>
        private void NactiKonfiguraci()
        {
            // Each stored value is read on its own. A missing or unreadable one leaves the
            // designer value. Position and size are applied only when both of their parts are
            // present.
            object o = 0;
            object o2 = 0;
            try
            {
                o = Tools.Konfigurace.VratKonfiguraci("PrvniSplitKLSR", false);
            }
            catch
            {
                o = null;
            }
            if (o != null)
            {
                splitter1.SplitPosition = Convert.ToInt32(o);
            }
            try
            {
                o = Tools.Konfigurace.VratKonfiguraci("DruhySplitKLSR", false);
            }
            catch
            {
                o = null;
            }
            if (o != null)
            {
                splitter2.SplitPosition = Convert.ToInt32(o);
            }
            try
            {
                o = Tools.Konfigurace.VratKonfiguraci("TretiSplitKLSR", false);
            }
            catch
            {
                o = null;
            }
            if (o != null)
            {
                splitter3.SplitPosition = Convert.ToInt32(o);
            }

            try
            {
                o = Tools.Konfigurace.VratKonfiguraci("PoziceXKLSR", false);
            }
            catch
            {
                o = null;
            }
            try
            {
                o2 = Tools.Konfigurace.VratKonfiguraci("PoziceYKLSR", false);
            }
            catch
            {
                o2 = null;
            }
            if (o != null && o2 != null)
            {
                // Setting Location raises LocationChanged. Nacitase is still true at this point,
                // so nothing is saved back.
                this.Location = new Point(Convert.ToInt32(o), Convert.ToInt32(o2));
            }
            try
            {
                o = Tools.Konfigurace.VratKonfiguraci("SirkaKLSR", false);
            }
            catch
            {
                o = null;
            }
            try
            {
                o2 = Tools.Konfigurace.VratKonfiguraci("VyskaKLSR", false);
            }
            catch
            {
                o2 = null;
            }
            if (o != null && o2 != null)
            {
                // Setting Size raises SizeChanged, which UlozKonfiguraci also ignores during
                // construction.
                this.Size = new Size(Convert.ToInt32(o), Convert.ToInt32(o2));
            }

        }


        /// <summary>
        /// Kontrola zda byly přehrány všechny položky jestliže ne zobrazíme upozornění a prarstranku zavřeme
        /// </summary>
        private void PrvniStranka()
        {

            // When some investors could not be matched, the wizard stays on the first page listing
            // them and Finish stays disabled. ContiS firms skip this page.
            if (this.dsChyby != null && this.dsChyby.Tables.Count > 0 && this.dsChyby.Tables[0].Rows.Count > 0 && AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.ContiS)
            {
                // The caller's table is shown directly. The grid expects columns named znacka and
                // nazev in it.
                dGChybiInvestori.DataSource = dsChyby.Tables[0];

                dGChybiInvestori.Cols["znacka"].Caption = StringResource.GetString("strZnackaMal");
                dGChybiInvestori.Cols["nazev"].Caption = StringResource.GetString("strNazevMAl");

               
                // Column 0 of a C1FlexGrid is the fixed row-header column, so only the bound
                // columns stay visible.
                dGChybiInvestori.Cols[0].Visible = false;
                dGChybiInvestori.Cols["znacka"].Width = 100;
                dGChybiInvestori.Cols["nazev"].Width = 100;

                dGChybiInvestori.Cols["znacka"].AllowEditing = false;
                dGChybiInvestori.Cols["nazev"].AllowEditing = false;


                // The user can only go on with Next, whose handler for page 0 loads the data.
                wizardControl1.EnableFinishButton = WizardControl.Status.No;
            }
            else if (this.ZahajitImportDat() == true)
            {
                // With nothing to report, the first page is skipped and the investor mapping page
                // is shown at once.
                this.wizardControl1.SelectedIndex += 1;
                this.wizardControl1.EnableFinishButton = WizardControl.Status.No;

                // The mapping grid is filled from the data that ZahajitImportDat has just loaded.
                this.PraceSInvestory();
            }
            else
            {
                // ZahajitImportDat returned false after finding no rows and has already shown the
                // message.
                this.Close();
                return;
            }
        }
        /// <summary>
        /// Načtení dat pro import, jestliže nejsou žádná data, formulář se zavře
        /// </summary> 
        private bool ZahajitImportDat()
        {
            // Loading is skipped in the designer, where no service connection exists.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.hotovo = false;
                // The call context is captured here and set again on the worker thread
                // (Vrat_Data_pro_Import). CallContext data set with SetData does not pass to a new
                // Thread by itself.
                object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                this.hotovo = false;
                // The loader object receives the captured context. Its events are wired to
                // Vrat_Data_pro_Import and OperaceHotova, and both of them set hotovo when they
                // finish.
                ObecnyThread st = new ObecnyThread(context);
                st.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(Vrat_Data_pro_Import);
                st.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
                // A separate thread runs the load, so the UI thread is free to show the progress
                // dialog.
                Thread t = new Thread(new ThreadStart(st.Starter));
                t.Start();
                // The same ProgressWindow is handed to DoSomeWork as its IProgressCallback. It
                // shows an endless progress bar because the amount of work is unknown.
                ProgressWindow p = new ProgressWindow();
                p.ShowInTaskbar = false;
                p.StartPosition = FormStartPosition.CenterParent;
                p.InfiniteMode = true;
                p.Text = StringResource.GetString("strProbihaNacitaniDat");
                // The progress dialog is modal. The pool thread polls hotovo every 500 ms and ends
                // the dialog when loading completes or the user aborts. Only then does ShowDialog
                // return and ds get read.
                ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWork), p);
                p.ShowDialog();
                

                // An empty result or no result closes the wizard with a message.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                  
                    // The period table of the variant. Its znacka values are read as whole years.
                    DataTable t1 = modulSRControl.AktualniModulSR.VratObdobi(_hlavni._kodVarianty);

                    int min = 0;
                    int max = 0;

                    // The period table is expected to have at least two rows holding the start and
                    // end years in either order. Arr_Year then lists every year from min to max
                    // inclusive, for example 2020, 2021, 2022.
                    if (Convert.ToInt32(t1.Rows[0]["znacka"].ToString()) <= Convert.ToInt32(t1.Rows[1]["znacka"].ToString()))
                    {

                        min = Convert.ToInt32(t1.Rows[0]["znacka"].ToString());
                        max = Convert.ToInt32(t1.Rows[1]["znacka"].ToString());

                    }
                    else
                    {

                        min = Convert.ToInt32(t1.Rows[1]["znacka"].ToString());
                        max = Convert.ToInt32(t1.Rows[0]["znacka"].ToString());

                    }

                    Arr_Year = new ArrayList() ;

                    for (int i = min; i <= max; i++)
                    {
                        Arr_Year.Add(i);
                    }

                    

                   

                    // Every partner is loaded so that labels can be built for investors that are
                    // not yet assigned to the variant.
                    Vsechny_Partneri = _hlavni.ivar.ProvedPrikazVracejiciData("select * from c_partneri");
                    ZnackyInv = modulSRControl.AktualniModulSR.VratInvestory(_hlavni._kodVarianty);

                    Arr_INV = new ArrayList();
                    // Distinct source investors, items and objects are gathered here from the
                    // loaded rows, including DBNull where the column is empty.
                    VyberInvzKL();


                    Polozky = new ArrayList();
                    VyberPolozekzKL();


                    // Objects are collected later, in Vytvor_Tabulku_Rozpis_objekty, after the
                    // mappings have rewritten ds.
                    AObj = new ArrayList(); 
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strNoData"));
                    this.Close();
                    return false;
                }



                // This runs in both the data and the no-data branch, but the no-data branch
                // returns before reaching it.
                wizardControl1.TabIndex = 0;

                 
            }
            // In the designer no data is loaded, and true is still returned.
            return true;

        }
        /// <summary>
        /// Informace je odeslána do threadu, že práce je hotová
        /// </summary>
        /// <param name="status"></param>
        private void OperaceHotova(object status)
        {
            // Raised when the loader reports completion. The pool thread in DoSomeWork sees the
            // flag on its next poll.
            hotovo = true;
        }
        /// <summary>
        /// Provedení poslední práce cyklu
        /// </summary>
        /// <param name="status"></param>
        private void DoSomeWork(object status)
        {
            // status is the ProgressWindow passed from ZahajitImportDat. The cast yields null if
            // it does not implement the interface.
            IProgressCallback callback = status as IProgressCallback;

            try
            {
                callback.Begin();
                callback.SetText(StringResource.GetString("strDeletingInProgress"));

                // The loop waits until the loader sets hotovo or the user aborts. The finally
                // block closes the dialog in every case.
                while (true)
                {

                    if (callback.IsAborting)
                    {
                        return;
                    }
                    if (hotovo)
                    {
                        return;
                    }
                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException e)
            {
                // An abort or interrupt of the pool thread ends the wait quietly. The finally
                // block still closes the dialog.
                return;
            }
            catch (ThreadInterruptedException e)
            {
                return;
            }
            finally
            {
                if (callback != null)
                {
                    // End closes the progress dialog, which makes ShowDialog in ZahajitImportDat
                    // return.
                    callback.End();
                }
            }
        }
        /// <summary>
        /// Načtení dat do struktury
        /// </summary>
        /// <param name="context"></param>
        /// <param name="status"></param>
        private void Vrat_Data_pro_Import(System.Object context, System.Object status) 
        {
            // HGM buildings use a separate data source. The same HGM flag later switches how
            // amounts are split.
            hotovo = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

            // This runs on the loader thread after the call context has been restored, so the
            // remote call carries the same context.
            HGM = _hlavni.ivar.JestavbaHGM(); 

            if (HGM)
            {
                ds = modulSRControl.AktualniModulSR.VratDataKLHGM(_hlavni._kodVarianty); 
            }
            else
            {
                ds = modulSRControl.AktualniModulSR.VratDataKL(_hlavni._kodVarianty); 

            }
            // Setting the flag here lets the progress dialog close even before OperaceHotova runs.
            hotovo = true;
        }
        /// <summary>
        /// Výběr Investorů z KL
        /// </summary>
        private void VyberInvzKL()
        { 
            // ArrayList.Contains compares with Equals. Two boxed ints of equal value match, and
            // DBNull.Value matches itself, so each code and at most one null entry are kept.
            // Example: rows with investors 5, 7, 5 and null give [5, 7, DBNull].
            Arr_INV = new ArrayList(); 
            foreach (DataRow R in ds.Tables[0].Rows)
            {
                if (!Arr_INV.Contains(R["k_investor"]))
                {

                    Arr_INV.Add(R["k_investor"]);
                }
            }     
        }
        /// <summary>
        /// výběr položek, které se vyskytli v načtených datech
        /// </summary>
        private void VyberPolozekzKL()
        {
            // Distinct item codes in order of first appearance. The same Equals rule as
            // VyberInvzKL applies.
            Polozky = new ArrayList();

            foreach (DataRow R in ds.Tables[0].Rows)
            {
                if (!Polozky.Contains(R["k_typ_sr"]))
                {

                    Polozky.Add(R["k_typ_sr"]);
                }
            }

        }

        /// <summary>
        /// Distinct object codes of ds go into AObj. Callers rely on it to name the per-object
        /// percentage tables and to loop over objects.
        /// </summary>
        private void VyberObjektuzKL()
        {
            AObj = new ArrayList();

            foreach (DataRow R in ds.Tables[0].Rows)
            {
                if (!AObj.Contains(R["k_etapa"]))
                {

                    AObj.Add(R["k_etapa"]);
                }
            }

        }

        /// <summary>
        /// Distinct years present in ds, kept so the period check can find years outside the
        /// variant's range.
        /// </summary>
        private void VyberObdobizKL()
        {
            ArrYear_KL = new ArrayList();

            foreach (DataRow R in ds.Tables[0].Rows)
            {
                if (!ArrYear_KL.Contains(R["rok"]))
                {

                    ArrYear_KL.Add(R["rok"]);
                }
            }

        }
        #endregion Kod
        #region rizeni tridy



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. The base form disposes the child
            // controls.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
               
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardKL));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.dGChybiInvestori = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.FGInvestor = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.FGPolozky = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cBObdobi = new System.Windows.Forms.CheckBox();
            this.cBInvestori = new System.Windows.Forms.CheckBox();
            this.FGRozpisHodnot = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rBObjekty = new System.Windows.Forms.RadioButton();
            this.rBVarianta = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnInverze = new System.Windows.Forms.Button();
            this.btnVsechny = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.FGStromPolozek = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGChybiInvestori)).BeginInit();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FGInvestor)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FGPolozky)).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FGRozpisHodnot)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FGStromPolozek)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::modulSouhrnyRozpocet.Properties.Resources.aspe_logo_66x66;
            this.wizardControl1.SelectedIndex = 0;
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage4,
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.dGChybiInvestori);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // dGChybiInvestori
            // 
            this.dGChybiInvestori.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.dGChybiInvestori, "dGChybiInvestori");
            this.dGChybiInvestori.Name = "dGChybiInvestori";
            this.dGChybiInvestori.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dGChybiInvestori.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dGChybiInvestori.Styles"));
            this.toolTip.SetToolTipTitle(this.dGChybiInvestori, resources.GetString("dGChybiInvestori.ToolTipTitle"));
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.FGInvestor);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // FGInvestor
            // 
            this.FGInvestor.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.FGInvestor, "FGInvestor");
            this.FGInvestor.Name = "FGInvestor";
            this.FGInvestor.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.FGInvestor.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FGInvestor.Styles"));
            this.toolTip.SetToolTipTitle(this.FGInvestor, resources.GetString("FGInvestor.ToolTipTitle"));
            this.FGInvestor.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGInvestor_AfterEdit);
            this.FGInvestor.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGInvestor_CellButtonClick);
            this.FGInvestor.ComboCloseUp += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGInvestor_ComboCloseUp_1);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.FGPolozky);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // FGPolozky
            // 
            this.FGPolozky.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.FGPolozky, "FGPolozky");
            this.FGPolozky.Name = "FGPolozky";
            this.FGPolozky.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.FGPolozky.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FGPolozky.Styles"));
            this.toolTip.SetToolTipTitle(this.FGPolozky, resources.GetString("FGPolozky.ToolTipTitle"));
            this.FGPolozky.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGPolozky_CellButtonClick);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.panel2);
            this.wizardPage3.Controls.Add(this.splitter1);
            this.wizardPage3.Controls.Add(this.panel1);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.splitter2);
            this.panel2.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel3);
            this.panel6.Controls.Add(this.splitter3);
            this.panel6.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.FGRozpisHodnot);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.cBObdobi);
            this.groupBox2.Controls.Add(this.cBInvestori);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cBObdobi
            // 
            this.cBObdobi.Checked = true;
            this.cBObdobi.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cBObdobi, "cBObdobi");
            this.cBObdobi.Name = "cBObdobi";
            this.toolTip.SetToolTipTitle(this.cBObdobi, resources.GetString("cBObdobi.ToolTipTitle"));
            this.cBObdobi.CheckedChanged += new System.EventHandler(this.cBObdobi_CheckedChanged);
            this.cBObdobi.CheckStateChanged += new System.EventHandler(this.cBObdobi_CheckStateChanged);
            // 
            // cBInvestori
            // 
            resources.ApplyResources(this.cBInvestori, "cBInvestori");
            this.cBInvestori.Name = "cBInvestori";
            this.toolTip.SetToolTipTitle(this.cBInvestori, resources.GetString("cBInvestori.ToolTipTitle"));
            this.cBInvestori.CheckedChanged += new System.EventHandler(this.cBInvestori_CheckedChanged);
            this.cBInvestori.CheckStateChanged += new System.EventHandler(this.cBInvestori_CheckStateChanged);
            // 
            // FGRozpisHodnot
            // 
            resources.ApplyResources(this.FGRozpisHodnot, "FGRozpisHodnot");
            this.FGRozpisHodnot.BackColor = System.Drawing.SystemColors.Window;
            this.FGRozpisHodnot.Name = "FGRozpisHodnot";
            this.FGRozpisHodnot.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FGRozpisHodnot.Styles"));
            this.toolTip.SetToolTipTitle(this.FGRozpisHodnot, resources.GetString("FGRozpisHodnot.ToolTipTitle"));
            this.FGRozpisHodnot.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGRozpisHodnot_BeforeEdit);
            this.FGRozpisHodnot.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGRozpisHodnot_AfterEdit);
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.splitter3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitter3, "splitter3");
            this.splitter3.Name = "splitter3";
            this.splitter3.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter3, resources.GetString("splitter3.ToolTipTitle"));
            this.splitter3.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter3_SplitterMoved);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBox3);
            this.panel4.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rBObjekty);
            this.groupBox3.Controls.Add(this.rBVarianta);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // rBObjekty
            // 
            this.rBObjekty.Checked = true;
            resources.ApplyResources(this.rBObjekty, "rBObjekty");
            this.rBObjekty.Name = "rBObjekty";
            this.rBObjekty.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBObjekty, resources.GetString("rBObjekty.ToolTipTitle"));
            this.rBObjekty.CheckedChanged += new System.EventHandler(this.rBObjekty_CheckedChanged);
            // 
            // rBVarianta
            // 
            resources.ApplyResources(this.rBVarianta, "rBVarianta");
            this.rBVarianta.Name = "rBVarianta";
            this.toolTip.SetToolTipTitle(this.rBVarianta, resources.GetString("rBVarianta.ToolTipTitle"));
            this.rBVarianta.CheckedChanged += new System.EventHandler(this.rBVarianta_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnNic);
            this.groupBox1.Controls.Add(this.btnInverze);
            this.groupBox1.Controls.Add(this.btnVsechny);
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.toolTip.SetToolTipTitle(this.btnNic, resources.GetString("btnNic.ToolTipTitle"));
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnInverze
            // 
            resources.ApplyResources(this.btnInverze, "btnInverze");
            this.btnInverze.Name = "btnInverze";
            this.toolTip.SetToolTipTitle(this.btnInverze, resources.GetString("btnInverze.ToolTipTitle"));
            this.btnInverze.Click += new System.EventHandler(this.btnInverze_Click);
            // 
            // btnVsechny
            // 
            resources.ApplyResources(this.btnVsechny, "btnVsechny");
            this.btnVsechny.Name = "btnVsechny";
            this.toolTip.SetToolTipTitle(this.btnVsechny, resources.GetString("btnVsechny.ToolTipTitle"));
            this.btnVsechny.Click += new System.EventHandler(this.btnVsechny_Click);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.CheckBoxes = true;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.HotTracking = true;
            this.treeView1.ItemHeight = 16;
            this.treeView1.LabelEdit = true;
            this.treeView1.Name = "treeView1";
            this.treeView1.Sorted = true;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
            this.splitter2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter2_SplitterMoved);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.FGStromPolozek);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox4, resources.GetString("groupBox4.ToolTipTitle"));
            // 
            // FGStromPolozek
            // 
            this.FGStromPolozek.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.FGStromPolozek, "FGStromPolozek");
            this.FGStromPolozek.Name = "FGStromPolozek";
            this.FGStromPolozek.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FGStromPolozek.Styles"));
            this.toolTip.SetToolTipTitle(this.FGStromPolozek, resources.GetString("FGStromPolozek.ToolTipTitle"));
            // 
            // WizardKL
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "WizardKL";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.LocationChanged += new System.EventHandler(this.WizardKL_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.WizardKL_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGChybiInvestori)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FGInvestor)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FGPolozky)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FGRozpisHodnot)).EndInit();
            this.panel4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FGStromPolozek)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #endregion
        #region metody

        /// <summary>
        /// Page indexes follow the order in which the pages were added: 0 unmatched investors, 1
        /// investor mapping, 2 item mapping, 3 percentage split.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            switch (wizardControl1.SelectedIndex)
            {
                // Pages 0 and 1 both rebuild the investor mapping grid from the loaded data.
                case 0:
                case 1:
                    this.wizardControl1.EnableFinishButton = WizardControl.Status.No;
                    this.PraceSInvestory();
                    break;
                case 2:
                    // The back button is disabled because the previous step has already rewritten
                    // investor codes in ds. Going back would map them a second time.
                    this.wizardControl1.EnableFinishButton = WizardControl.Status.No;
                    this.wizardControl1.EnableBackButton = WizardControl.Status.No;
                    this.PraceSPolozkami();
                    break;
                case 3:
                    groupBox3.Enabled = true;
                    panel3.Enabled = true;
                    this.wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
                    // Back stays disabled here too, since item codes and merged rows in ds cannot
                    // be undone.
                    this.wizardControl1.EnableBackButton = WizardControl.Status.No;
                    this.Vytvor_Strom();

                    

                    // Grey marks cells that the current mode locks, and white marks editable ones.
                    // The check methods apply these styles by name.
                    CellStyle styleN = FGRozpisHodnot.Styles.Add("NeEditovat");
                    styleN.BackColor = Color.LightGray;
                    CellStyle styleE = FGRozpisHodnot.Styles.Add("Editovat");
                    styleE.BackColor = Color.White;
                    styleE.ForeColor = Color.Black;
                    

                   // Both boxes start checked, so the user begins in cell-by-cell editing.
                   cBObdobi.Checked = true;
                    cBInvestori.Checked = true;

                    // Rows and columns mirror the percentage table and must not change shape, so
                    // adding, deleting and sorting are turned off.
                    FGRozpisHodnot.AllowAddNew = false;
                    FGRozpisHodnot.AllowDelete = false;
                    FGRozpisHodnot.AllowSorting = AllowSortingEnum.None;

                    CellStyle styleI = FGRozpisHodnot.Styles.Add("Neaktivni");
                    styleI.BackColor = Color.LightSlateGray;
                    styleI.ForeColor = Color.Black;
                    // Column 1 holds the investor names and is drawn in the inactive style.
                    FGRozpisHodnot.Cols[1].Style = FGRozpisHodnot.Styles["Neaktivni"];

                    // The first check colours the grid and sets the flag that Finish and the
                    // object tree rely on.
                    Spravna_data = PrepocetProcent_AfterEdit();

                    // HGM data is shown read-only, because its amounts are saved without a
                    // percentage split.
                    if (HGM)
                    {
                        FGRozpisHodnot.AllowEditing = false;
                    }
                    // The mode check boxes and the object/variant switch are disabled for HGM
                    // data.
                    groupBox2.Enabled = !HGM;
                    groupBox3.Enabled = !HGM;
                    break;
            }
        }


        /// <summary>
        /// The wizard's Load event is the point where the first page decides between listing
        /// unmatched investors, loading data, or closing.
        /// </summary>
        private void wizardControl1_Load(object sender, System.EventArgs e)
        {
            this.PrvniStranka();
        }

        /// <summary>
        /// The handler acts on the page being left. Setting e.Cancel keeps the wizard on that page.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int i = wizardControl1.SelectedIndex;
            switch (i)
            {
                case 0:
                    // When the first page listed unmatched investors, the data has not been loaded
                    // yet, so it is loaded on the way to the investor page.
                    this.ZahajitImportDat();
                    break;
                case 1:
                    // dtInv_naz_zn and Arr_INV are rebuilt from the current mapping, so they
                    // contain the chosen target investors.
                    this.VratInvestory();
                    // Moving on requires every source investor to have a target assigned.
                    if (dsPrirazeneINV.Tables[0].Select("kod2 is NULL").Length > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strPriradInvestora"));
                        e.Cancel = true;
                    }
                    else
                    {

                        // Replaces each source investor code with the one chosen by the user. Rows
                        // without an investor use the mapping row whose kod1 is null. Each code
                        // must occur exactly once in kod1, which VyberInvzKL ensures.
                        foreach (DataRow Dr in ds.Tables[0].Rows)
                        {
                            if (Dr["k_investor"] != DBNull.Value)
                            {
                                // The filter compares kod1 with the code as written in the text,
                                // for example "kod1=5". The first matching mapping row supplies
                                // the new code.
                                Dr["k_investor"] = dsPrirazeneINV.Tables[0].Select("kod1=" + Dr["k_investor"].ToString())[0]["kod2"];
                            }
                            else
                            { 
                                // The null mapping row exists only if some loaded row had no
                                // investor, because only then does VyberInvzKL add DBNull.
                                Dr["k_investor"] = dsPrirazeneINV.Tables[0].Select("kod1 is NULL")[0]["kod2"];

                            }
                        }
                    } 
                          
                     // Item codes are loaded here because VytvorDSPolozek needs them when the next
                     // page opens.
                     ZnackyPOL = _hlavni.ivar.ProvedPrikazVracejiciData("select * from c_sr_typy"); 
                    break;
                case 2:
                    // Years outside the variant's period are clamped before the item mapping and
                    // the merge.
                    this.JesteJednaKontrolaObdobi();

                    // Each item must have a target before the codes can be rewritten. Otherwise
                    // the lookup in the loop below would find no kod2.
                    if (dsPrirazenePolozky.Tables[0].Select("kod2 is NULL").Length > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strPriradPolozku"));
                        e.Cancel = true;
                    }
                    else
                    {
                       
                        // Every source item code is mapped to its target. The null check above
                        // guarantees that a target exists.
                        foreach (DataRow Dr in ds.Tables[0].Rows)
                        {
                            // Several source items may now carry the same target code, which the
                            // merge below resolves.
                            Dr["k_typ_sr"] = dsPrirazenePolozky.Tables[0].Select("kod1=" + Dr["k_typ_sr"].ToString())[0]["kod2"];
                        }


                        // sjednocení polozek podle druhů akcí a objektů
                        DataSet dsOK = ds.Clone();

                        // The first row for each key is copied into dsOK, and every later row with
                        // the same key is added into it.
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {

                            // Merges rows with the same object, year, item and investor, because
                            // several source items may have been mapped onto one target item. The
                            // amounts "oc" and "oc_mena" are summed.
                            DataRow[] rows = dsOK.Tables[0].Select("k_etapa=" + row["k_etapa"] + " and rok=" + row["rok"] + " and k_typ_sr=" + row["k_typ_sr"] + "  and k_investor= " + row["k_investor"] + "");
                            if (rows.Length == 0)
                            {
                                // Only the key and amount columns are copied. Any other column of
                                // the cloned schema stays null in the merged rows.
                                DataRow DrN = dsOK.Tables[0].NewRow();

                                DrN["k_etapa"] = row["k_etapa"];
                                DrN["rok"] = row["rok"];
                                DrN["k_typ_sr"] = row["k_typ_sr"];
                                DrN["k_investor"] = row["k_investor"];
                                DrN["oc"] = row["oc"];
                                DrN["oc_mena"] = row["oc_mena"];
                                dsOK.Tables[0].Rows.Add(DrN);


                            }
                            else
                            {

                                // This finds the merged row by reference to add the amounts into
                                // it.
                                foreach (DataRow row1 in dsOK.Tables[0].Rows)
                                {
                                    if (row1 == rows[0])
                                    {
                                        row1["oc"] = Convert.ToDecimal(row1["oc"]) + Convert.ToDecimal(row["oc"]);
                                        row1["oc_mena"] = Convert.ToDecimal(row1["oc_mena"]) + Convert.ToDecimal(row["oc_mena"]);

                                    }
                                }
                            }

                        }

                        // All later steps, including the tree and the percentage tables, work on
                        // the merged rows.
                        ds = dsOK;
                    }
                    break;

                case 3:

                    // Leaving the last page needs no action, because saving happens on Finish.
                    break;
            }
        }
        /// <summary>
        /// Grid columns after binding: 0 fixed, 1 kod1 and 3 kod2 (hidden), 2 source name, 4 target
        /// name, and 5 an added button column. The target column uses a code-to-label DataMap.
        /// </summary>
        private void PraceSInvestory()
        {

            // The mapping is rebuilt from scratch. Earlier choices in the grid are therefore lost
            // each time this method runs.
            dsPrirazeneINV = VytvorDSINvestoru(Vsechny_Partneri, ZnackyInv, Arr_INV);



            FGInvestor.DataSource = dsPrirazeneINV.Tables[0];
            FGInvestor.Cols[1].Visible = false;
            FGInvestor.Cols[3].Visible = false;
            // The two code columns and the fixed column are hidden, so only the source and target
            // labels show.
            FGInvestor.Cols[0].Visible = false;
           
            FGInvestor.Cols[2].Caption = StringResource.GetString("strPartnerZKl");
            FGInvestor.Cols[4].Caption = StringResource.GetString("strPartnerdoSR");

            // Keys are partner codes as int, so SortedList keeps them in code order.
            vybraneInv = new SortedList();

            foreach (DataRow R in ZnackyInv.Rows)
            {
                // Labels are "nazev - znacka"; FGInvestor_AfterEdit builds the same format.
                vybraneInv.Add(Convert.ToInt32(R["kod"]), R["nazev"].ToString().Trim() + " - " + R["znacka"].ToString().Trim());
            }

            // The column holds label text from nazev2. The map supplies the drop-down choices, and
            // a chosen entry is written as its integer key, which FGInvestor_AfterEdit turns back
            // into a label and a kod2.
            FGInvestor.Cols[4].DataMap = vybraneInv;


            // The added column becomes index 5 after the fixed column and the four bound ones.
            FGInvestor.Cols.Add();
            // A ComboList of "..." makes C1FlexGrid show an ellipsis button, which raises
            // CellButtonClick instead of opening a list.
            FGInvestor.Cols[5].ComboList = "...";
            FGInvestor.Cols[5].Width = 20;
            FGInvestor.Cols[2].Width = 200;
            FGInvestor.Cols[4].Width = 200;
            // Mapping rows come only from the source investors, so the user cannot add rows.
            FGInvestor.AllowAddNew = false;

            FGInvestor.Cols[5].AllowResizing = false;
            FGInvestor.Cols[5].AllowDragging = false;


        }

     
        private void FGInvestor_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Only the "..." column opens the partner picker. For clicks in other columns the
            // event is cancelled.
            if (FGInvestor.Cols[e.Col].ComboList == "...")
            {
                DataTable Zbylé_Partneri = Vsechny_Partneri.Tables[0].Copy();

             
                for (int i = 0; i < Zbylé_Partneri.Rows.Count; i++)
                {
                    DataRow R = Zbylé_Partneri.Rows[i];

                    if (vybraneInv.ContainsKey(R["kod"]))
                    {
                        R.Delete();
                    }

                }
                Zbylé_Partneri.AcceptChanges();


                // The partner picker opens modally, and KodVety is read only after it has closed.
                frmCisPartneri f = new frmCisPartneri();
                f.pgsCisPartneri1.SetCheckableGrid = true;
                f.ShowDialog();

                int k = f.pgsCisPartneri1.KodVety;

                // A partner chosen from the full list is added to the drop-down map so it can be
                // shown as a target.
                if (!vybraneInv.ContainsKey(k))
                {
                    vybraneInv.Add(k, f.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + f.pgsCisPartneri1.Veta["nazev"].ToString().Trim());

                    DataRow v = ZnackyInv.NewRow();
                    v["kod"] = k;
                    v["znacka"] = f.pgsCisPartneri1.Veta["znacka"].ToString().Trim();
                    v["nazev"] = f.pgsCisPartneri1.Veta["nazev"].ToString().Trim();

            
                }

                FGInvestor.Cols[4].DataMap = vybraneInv;


                // Grid row 0 is the header, so data row e.Row - 1 gets the new target.
                dsPrirazeneINV.Tables[0].Rows[(e.Row - 1)]["kod2"] = k;
                 

                // The label is built as "nazev - znacka" from the full partner table, the same
                // format that VratInvestory reads back. Partner k must exist there.
                dsPrirazeneINV.Tables[0].Rows[(e.Row - 1)]["nazev2"] = Vsechny_Partneri.Tables[0].Select("kod=" + k + "")[0]["nazev"] + " - " + Vsechny_Partneri.Tables[0].Select("kod=" + k + "")[0]["znacka"];

                // The picker is disposed only after its selected record has been read.
                f.Dispose();
            }
            else
            {
                // Cancelling stops any other cell button from starting an edit.
                e.Cancel = true;
            }
        }
        /// <summary>
        /// One mapping row per distinct source investor. Investors that already belong to the
        /// variant are pre-mapped to themselves. Unknown ones are left with kod2 null and must be
        /// assigned. A null source investor gives an all-null row.
        /// </summary>
        private DataSet VytvorDSINvestoru(DataSet Vsechny_Partneri, DataTable ZnackyInv, ArrayList Arr_INV)
        {
            // This local ds hides the field of the same name. The loaded rows are not touched
            // here.
            DataSet ds = new DataSet();

            ds.Tables.Add();
            ds.Tables[0].Columns.Add("kod1", typeof(int));
            ds.Tables[0].Columns.Add("nazev1", typeof(string));
            ds.Tables[0].Columns.Add("kod2", typeof(int));
            ds.Tables[0].Columns.Add("nazev2", typeof(string));

            for (int i = 0; i < Arr_INV.Count; i++)
            {
                DataRow R = ds.Tables[0].NewRow();
                if (Arr_INV[i] != DBNull.Value)
                {
                    // The code is inserted into a filter expression, for example "kod=5", so codes
                    // must be numeric.
                    DataRow[] sel = ZnackyInv.Select("kod=" + Arr_INV[i].ToString());
                    if (sel.Length > 0)
                    {
                        R["kod1"] = sel[0]["kod"];
                        // Both sides get the same code, so an investor that is already known needs
                        // no action from the user.
                        R["kod2"] = sel[0]["kod"];
                        R["nazev1"] = sel[0]["nazev"] + " - " + sel[0]["znacka"];
                        R["nazev2"] = sel[0]["nazev"] + " - " + sel[0]["znacka"];
                    }
                    else
                    {
                        R["kod1"] = Arr_INV[i];
                        // An unknown investor must exist in c_partneri, because Select(...)[0]
                        // otherwise fails.
                        R["nazev1"] = Vsechny_Partneri.Tables[0].Select("kod=" + Arr_INV[i].ToString())[0]["nazev"] + " - " + Vsechny_Partneri.Tables[0].Select("kod=" + Arr_INV[i].ToString())[0]["znacka"];
                        R["kod2"] = DBNull.Value;
                        R["nazev2"] = DBNull.Value;
                    }
                }
                else
                {
                    R["kod1"] = DBNull.Value;
                    R["nazev1"] = DBNull.Value;
                    R["kod2"] = DBNull.Value;
                    R["nazev2"] = DBNull.Value;

                }
                // Every entry of Arr_INV gets exactly one row, including the null entry.
                ds.Tables[0].Rows.Add(R);
            }
            return ds;

        }



        /// <summary>
        /// Column 5 (zapis) is hidden and column 6 is the added button column.
        /// </summary>
        private void PraceSPolozkami()
        {
            // The mapping is rebuilt each time the item page opens. ZnackyPOL and Polozky must
            // already be loaded.
            dsPrirazenePolozky = VytvorDSPolozek();
            FGPolozky.DataSource = dsPrirazenePolozky.Tables[0];
            FGPolozky.Cols[1].Visible = false;
            FGPolozky.Cols[3].Visible = false;
            FGPolozky.Cols[0].Visible = false;
            FGPolozky.Cols[5].Visible = false;
            // The added column becomes index 6 and carries the picker button.
            FGPolozky.Cols.Add();
            FGPolozky.Cols[2].Caption = StringResource.GetString("strPolozkaZKL");
            FGPolozky.Cols[4].Caption = StringResource.GetString("strPolozkaDoSR");
            FGPolozky.Cols[6].ComboList = "...";
            FGPolozky.Cols[6].Width = 20;
            FGPolozky.Cols[2].Width = 200;
            FGPolozky.Cols[4].Width = 200;
            FGPolozky.AllowAddNew = false;
            FGPolozky.Cols[6].AllowResizing = false;
            FGPolozky.Cols[6].AllowDragging = false;



        }
        /// <summary>
        /// Maps source items to the budget's items by matching znacka. Only items with
        /// typ_vypoctu=1 and typ_psr=0 are offered. "zapis" is the budget item row code that the
        /// values are later saved under.
        /// </summary>
        private DataSet VytvorDSPolozek()
        {
            DataSet dsP = new DataSet();
            // Only items of the budget whose code is _hlavni._invRozpocet[0] are read. The join
            // yields each item with the budget row code that values are stored against.
            dsStruktura = _hlavni.ivar.ProvedPrikazVracejiciData("select c_sr_typy.kod as kod, c_sr_typy.znacka as znacka, c_sr_typy.nazev as nazev,c_sr_pol.kod as zapis  from c_sr_typy, c_sr_pol where k_typ_sr=c_sr_typy.kod and k_sr=" + _hlavni._invRozpocet[0] + " and typ_vypoctu=1 and typ_psr=0");

            // Close is called here, but the method still builds and returns the mapping table.
            if (dsStruktura.Tables[0].Rows.Count==0)
            {
                MessageBox.Show(StringResource.GetString("strNejsouPolozky"));
                this.Close();
            }


            dsP.Tables.Add();
            dsP.Tables[0].Columns.Add("kod1", typeof(int));
            dsP.Tables[0].Columns.Add("nazev1", typeof(string));
            dsP.Tables[0].Columns.Add("kod2", typeof(int));
            dsP.Tables[0].Columns.Add("nazev2", typeof(string));
            dsP.Tables[0].Columns.Add("zapis", typeof(int));
            
      
            for (int i = 0; i < Polozky.Count; i++)
            {



                DataRow R = dsP.Tables[0].NewRow();
                // Null item codes produce no mapping row.
                if (Polozky[i] != DBNull.Value)
                {

                    // Each source item must exist in c_sr_typy, because its znacka is needed for
                    // the match.
                    DataRow[] sel = ZnackyPOL.Tables[0].Select("kod = " + Polozky[i] + "");
                    // Items are matched by trimmed znacka text, so a source item and a budget item
                    // with the same znacka are paired automatically.
                    DataRow[] sel1 = dsStruktura.Tables[0].Select("znacka='" + sel[0]["znacka"].ToString().Trim() + "'");




                    // Items without a match keep kod2 null and block Next until the user picks
                    // one.
                    if (sel1.Length != 0)
                    {
                        R["kod1"] = Polozky[i];
                        R["kod2"] = sel1[0]["kod"]; ;
                        R["nazev1"] = sel[0]["znacka"].ToString().Trim() + " - " + sel[0]["nazev"].ToString().Trim();
                        R["nazev2"] = sel1[0]["znacka"].ToString().Trim() + " - " + sel1[0]["nazev"].ToString().Trim();
                        R["zapis"] = sel1[0]["zapis"];


                    }

                    else
                    {

                        R["kod1"] = Polozky[i];
                        R["nazev1"] = ((ZnackyPOL.Tables[0].Select("kod=" + Polozky[i].ToString()))[0]["znacka"].ToString()).Trim() + " - " + ((ZnackyPOL.Tables[0].Select("kod=" + Polozky[i].ToString()))[0]["nazev"].ToString()).Trim();
                        R["kod2"] = DBNull.Value;
                        R["nazev2"] = DBNull.Value;
                        R["zapis"] = DBNull.Value;

                    }


                    // Rows are added only inside the null check, so null item codes get no mapping
                    // row.
                    dsP.Tables[0].Rows.Add(R);



                }
            }

            return dsP;

        }

        /// <summary>
        /// Columns 3, 4 and 5 hold kod2, the target label and zapis. All three are set together so
        /// that the save can find zapis by kod2.
        /// </summary>
        private void FGPolozky_CellButtonClick(object sender, RowColEventArgs e)
        {

            // The picker offers only the items of dsStruktura, so any chosen code comes with a
            // zapis value.
            vyber_polozek vp = new vyber_polozek(dsStruktura);
            vp.ShowDialog();

            // The code picked in the dialog is looked up again to get its znacka, nazev and zapis.
            DataRow[] drV = dsStruktura.Tables[0].Select("kod=" + vp.kodPol);

            FGPolozky[e.Row, 3] = drV[0]["kod"];
            FGPolozky[e.Row, 4] = drV[0]["znacka"].ToString().Trim() + " - " + drV[0]["nazev"].ToString().Trim();
            FGPolozky[e.Row, 5] = drV[0]["zapis"];
        }
        /// <summary>
        /// Builds the read-only overview tree: year (level 2), item (3), object (4), investor (5).
        /// n counts grid rows because row 0 is the hidden header, so n matches the index of each
        /// added row.
        /// </summary>
        private void Vytvor_Strom()
        {

            // Arr_INV is refilled below with the investors that actually appear under the tree's
            // nodes.
            Arr_INV = new ArrayList();
            ArrayList Arr_Year = new ArrayList();
            // The objects are reloaded so that tree labels match the current variant.
            ZnackyObjektu = modulSRControl.AktualniModulSR.VratObjektyVarianty(_hlavni._kodVarianty);


            // Clear empties the cells, and the RemoveRange calls then keep only the first row and
            // the first column.
            FGStromPolozek.Clear();
            if (FGStromPolozek.Rows.Count > 0)
            {
                FGStromPolozek.Rows.RemoveRange(1, FGStromPolozek.Rows.Count - 1);
            }
            if (FGStromPolozek.Cols.Count > 0)
            {
                FGStromPolozek.Cols.RemoveRange(1, FGStromPolozek.Cols.Count - 1);
            }

            // Three columns are added: 1 holds the tree and codes, 2 the names, and 3 the amounts.
            for (int i = 1; i < 4; i++)
            {
                FGStromPolozek.Cols.Add();
            }


            // The tree's outline lines and expand buttons are drawn in column 1.
            FGStromPolozek.Tree.Column = 1;

            CellStyle style_n = FGStromPolozek.Styles.Normal;
            style_n.Border.Direction = BorderDirEnum.Vertical;
            style_n.TextAlign = TextAlignEnum.LeftCenter;
            style_n.WordWrap = false;
          
            CellStyle styleN = FGStromPolozek.Styles.Add("Neaktivni");
            styleN.ForeColor = Color.Gray;

            // styleII is the same Normal style object as style_n. Its border setting replaces the
            // vertical one, and the number format applies to every normal cell.
            CellStyle styleII = FGStromPolozek.Styles.Normal;
            styleII.Border.Direction = BorderDirEnum.Both;
            styleII.WordWrap = false;
            styleII.Format = "### ### ### ### ### ##0.00";

            CellStyle styleIII = FGStromPolozek.Styles.Add("normalni");
            styleIII.ForeColor = Color.Gray;

            

            // These two styles are created on the percentage grid for the consistency checks.
            // ZamenS is red on white and Ok is red on grey.
            CellStyle styleZ = FGRozpisHodnot.Styles.Add("ZamenS");
            styleZ.ForeColor = Color.Red;
            styleZ.BackColor = Color.White;

            CellStyle styleOk = FGRozpisHodnot.Styles.Add("Ok");
            styleOk.ForeColor = Color.Red;
            styleOk.BackColor = Color.LightGray;

            ArrayList Sroky = new ArrayList();

         
            // n is the index of the newest grid row. It starts at 0 because row 0 already exists.
            int n = 0;
            decimal _celkovaData = 0;

            for (int f = 0; f < ds.Tables[0].Rows.Count; f++)
            {
                decimal _dataRok = 0;

                // Years appear in the order in which they first occur in ds, not sorted.
                if (!Sroky.Contains(ds.Tables[0].Rows[f]["rok"]))
                {
                    Sroky.Add(ds.Tables[0].Rows[f]["rok"]);

                    DataRow rr = ds.Tables[0].Rows[f];

                    Row r = FGStromPolozek.Rows.Add();

                    n++;

                    FGStromPolozek.SetCellStyle(n, 1, FGStromPolozek.Styles["Neaktivni"]);
                    FGStromPolozek.SetCellStyle(n, 2, FGStromPolozek.Styles["Neaktivni"]);
                    FGStromPolozek.SetCellStyle(n, 3, FGStromPolozek.Styles["normalni"]);

                    r.IsNode = true;
                    r.Node.Level = 2;
                    r.Node.Key = rr["rok"];

                    
                    

                    FGStromPolozek[n, 1] = rr["rok"].ToString();

                    DataRow[] RowSr = ds.Tables[0].Select("rok=" + rr["rok"].ToString());

                    // The shared item list is reused for each year. PrepocetnaPolozkach fills it
                    // again from ds before it needs all items.
                    Polozky = new ArrayList();


                  

                    decimal _dataSr = 0;


                  

                    for (int i = 0; i < RowSr.Length; i++)
                    {
                        if (!Polozky.Contains(RowSr[i]["k_typ_sr"]))
                        {

                            Polozky.Add(RowSr[i]["k_typ_sr"]);

                            Row ra = FGStromPolozek.Rows.Add();
                            n++;

                            FGStromPolozek.SetCellStyle(n, 1, FGStromPolozek.Styles["Neaktivni"]);
                            FGStromPolozek.SetCellStyle(n, 2, FGStromPolozek.Styles["Neaktivni"]);
                            FGStromPolozek.SetCellStyle(n, 3, FGStromPolozek.Styles["normalni"]);

                            ra.IsNode = true;
                            ra.Node.Level = 3;
                            ra.Node.Key = RowSr[i]["k_typ_sr"];




                            // Item labels come from c_sr_typy, which was loaded when the investor
                            // page was left.
                            string _kod_ta = ZnackyPOL.Tables[0].Select("kod=" + RowSr[i]["k_typ_sr"])[0]["znacka"].ToString();

                            FGStromPolozek[n, 1] = _kod_ta;
                            FGStromPolozek[n, 2] = ZnackyPOL.Tables[0].Select("kod=" + RowSr[i]["k_typ_sr"])[0]["nazev"].ToString();


                            DataRow[] RovS = ds.Tables[0].Select("rok=" + rr["rok"] + " AND k_typ_sr=" + RowSr[i]["k_typ_sr"]);

                            ArrayList Ar_Eta = new ArrayList();

                            decimal _dataPol = 0;


                            for (int s = 0; s < RovS.Length; s++)
                            {
                                if (!Ar_Eta.Contains(RovS[s]["k_etapa"]))
                                {
                                    Ar_Eta.Add(RovS[s]["k_etapa"]);

                                    Row rb = FGStromPolozek.Rows.Add();
                                    n++;

                                    FGStromPolozek.SetCellStyle(n, 2, FGStromPolozek.Styles["Neaktivni"]);
                                    FGStromPolozek.SetCellStyle(n, 3, FGStromPolozek.Styles["normalni"]);



                                    FGStromPolozek.SetCellStyle(n, 1, FGStromPolozek.Styles["Neaktivni"]);
                                    rb.IsNode = true;
                                    rb.Node.Level = 4;
                                    rb.Node.Key = RovS[s]["k_etapa"];

                                    // An object code missing from the variant's objects is
                                    // labelled with the building name instead.
                                    if (ZnackyObjektu.Tables[0].Rows.Count != 0)
                                    {
                                        try
                                        {
                                            string _kod_obj = ZnackyObjektu.Tables[0].Select("kod=" + RovS[s]["k_etapa"])[0]["znacka"].ToString();
                                            FGStromPolozek[n, 1] = _kod_obj;
                                            FGStromPolozek[n, 2] = ZnackyObjektu.Tables[0].Select("kod=" + RovS[s]["k_etapa"])[0]["nazev"].ToString();
                                        }
                                        catch
                                        {
                                            FGStromPolozek[n, 1] = modulSRControl.AktualniModulSR.VratNazevStavby(_hlavni._kodVarianty);
                                        }
                                    }
                                    else
                                    {
                                        FGStromPolozek[n, 1] = modulSRControl.AktualniModulSR.VratNazevStavby(_hlavni._kodVarianty);


                                    }


                                    // After the merge done when leaving the item page, each
                                    // investor appears at most once per year, item and object.
                                    DataRow[] Rql = ds.Tables[0].Select("rok=" + rr["rok"] + " AND k_typ_sr=" + RowSr[i]["k_typ_sr"] + " AND k_etapa=" + RovS[s]["k_etapa"]);
                                    decimal _dataOb = 0;


                                    for (int t = 0; t < Rql.Length; t++)
                                    {
                                        if (!Arr_INV.Contains(Rql[t]["k_investor"]))
                                        {
                                            Arr_INV.Add(Rql[t]["k_investor"]);
                                        }

                                        Row rc = FGStromPolozek.Rows.Add();
                                        n++;

                                        FGStromPolozek.SetCellStyle(n, 2, FGStromPolozek.Styles["Neaktivni"]);
                                        FGStromPolozek.SetCellStyle(n, 3, FGStromPolozek.Styles["normalni"]);
                                        FGStromPolozek.SetCellStyle(n, 1, FGStromPolozek.Styles["Neaktivni"]);

                                        rc.IsNode = true;
                                        rc.Node.Level = 5;
                                        rc.Node.Key = Rql[t]["k_investor"];

                                      
                                        // Only investor rows carry an amount. The upper levels
                                        // show names only.
                                        FGStromPolozek[n, 3] = Convert.ToDecimal(Rql[t]["oc"]);
                                        _dataOb += Convert.ToDecimal(Rql[t]["oc"]);

                                        // Investor labels need the code to exist in c_partneri.
                                        FGStromPolozek[n, 1] = Vsechny_Partneri.Tables[0].Select("kod=" + Rql[t]["k_investor"].ToString())[0]["znacka"].ToString();
                                        FGStromPolozek[n, 2] = Vsechny_Partneri.Tables[0].Select("kod=" + Rql[t]["k_investor"].ToString())[0]["nazev"].ToString();

                                        
                                    }

                                    _dataPol += _dataOb;

                                }


                            }

                            _dataSr += _dataPol;

                        }
                    }

                    _dataRok += _dataSr;
                }
                _celkovaData += _dataRok;
            }

            // The fixed column and the header row are hidden, so only the tree itself shows.
            FGStromPolozek.Cols[0].Visible = false;
            FGStromPolozek.Rows[0].Visible = false;
                               
            FGStromPolozek.Cols[1].Width = 250;
            FGStromPolozek.Cols[2].Width = 200;
            FGStromPolozek.Cols[3].Width = 120;
            FGStromPolozek.AllowAddNew = false;
            FGStromPolozek.AllowDelete = false;
            // The tree is only an overview. All editing happens in the percentage grid.
            FGStromPolozek.AllowEditing = false;

           

            // The per-object totals must exist before the tables, because the object tree shows
            // them and VytvorTabulkuVypocet reads the tree's checked leaves.
            Vytvor_Tabulku_Rozpis_objekty();
            VytvorTabulkuVypocet();

     

            dtViewProcentoInv = new DataTable();
            dtViewProcentoInv = TabulkaVypocetInvestory.Copy();

            for (int i = 0; i < TabulkaVypocetInvestory.Rows.Count; i++)
            {
                dtViewProcentoInv.Rows[i]["castka"] = TabulkaVypocetInvestory.Rows[i]["castka"];

            }

            // UkazData chooses which dsRozpis table is shown, based on the mode.
            dtViewProcento = new DataTable();

            UkazData();
            

        }
        /// <summary>
        /// Converts the amounts in dsRozpis to percentages in place and binds the table chosen by
        /// the mode. It then aligns and rounds that table and sets the number format.
        /// </summary>
        private void UkazData()
        {

            if (rBObjekty.Checked)
            {
                // Table 0 is the variant table; each later table belongs to one object, so the
                // loop starts at 1.
                for (int t = 1; t < dsRozpis.Tables.Count; t++)
                {
                    // The object's total is read once, before the loop, because row 0's own
                    // "celkem" is overwritten during the first pass.
                    decimal _rozpis = Convert.ToDecimal(dsRozpis.Tables[t].Rows[0]["celkem"]);
                    decimal pom = 100;
                    for (int i = 0; i < dsRozpis.Tables[t].Rows.Count; i++)
                    {
                        decimal _Radek = 0; 
                        // The last column is "celkem", which is written below as the row sum, so
                        // the loop stops before it.
                        for (int j = 1; j < dsRozpis.Tables[t].Columns.Count - 1; j++)
                        {
                            // An object with a zero total keeps its raw values, which avoids
                            // division by zero.
                            if (_rozpis != 0)
                            {
                                // Overwrites each amount in place with its share of the object's
                                // total, in percent, rounded to 4 places. Example: total 200000
                                // and cell 50000 give 25.0000. The row's "celkem" is then rebuilt
                                // as the sum of the rounded year cells.
                                dsRozpis.Tables[t].Rows[i][j] = Znacky.Round5(Convert.ToDecimal(dsRozpis.Tables[t].Rows[i][j]) / _rozpis * pom, 4);
                                _Radek += Convert.ToDecimal(dsRozpis.Tables[t].Rows[i][j]);
                            }
                        }
                        // When the object's total is 0, _Radek stays 0. The year cells keep their
                        // raw amounts while "celkem" becomes 0.
                        dsRozpis.Tables[t].Rows[i][dsRozpis.Tables[t].Columns.Count - 1] = _Radek;
                    }
                }
                // The shown table is looked up by the selected node's object code, so an object
                // node must be selected in this mode.
                dtViewProcento = dsRozpis.Tables[((DataRow)treeView1.SelectedNode.Tag)["kod"].ToString().Trim()];
                // The group box caption names the object whose split is shown.
                groupBox2.Text = StringResource.GetString("strRozpisHodnotVProcentech") + ((DataRow)treeView1.SelectedNode.Tag)["znacka"].ToString().Trim() + " - " + ((DataRow)treeView1.SelectedNode.Tag)["nazev"].ToString().Trim();
            }
            if (rBVarianta.Checked)
            {
                // This is the sum over all checked objects, from row 0 of the variant table.
                decimal _rozpis = Convert.ToDecimal(dsRozpis.Tables[0].Rows[0]["celkem"]);
                decimal pom = 100;
                

                for (int i = 0; i < dsRozpis.Tables[0].Rows.Count; i++)
                {
                    if (i == 1)
                    {
                        ProZarovnani = 100;
                    }
                    for (int j = 1; j < dsRozpis.Tables[0].Columns.Count; j++)
                    {
                        if (_rozpis != 0)
                        {
                            // Unlike the object tables, the variant table is not rounded here and
                            // "celkem" is divided too. This gives the Celkem row a total of 100
                            // when the total is nonzero.
                            dsRozpis.Tables[0].Rows[i][j] = Convert.ToDecimal(dsRozpis.Tables[0].Rows[i][j]) / _rozpis * pom;
                        }
                    }
                }
                // In variant mode the grid edits table 0 directly, and Finish reads the
                // percentages from the grid.
                dtViewProcento = dsRozpis.Tables[0];
                groupBox2.Text = StringResource.GetString("strRozpisHodnotVProcentechProVariantu");

            }
            // Binding makes grid row 1 the Celkem row and grid column 1 the investor names,
            // because row 0 and column 0 are fixed.
            FGRozpisHodnot.DataSource = dtViewProcento;
            FGRozpisHodnot.AllowAddNew = false;
            FGRozpisHodnot.AllowDelete = false;
            // The remainder is added before ChytraTabulka rounds, so the rounding also covers the
            // adjusted cell.
            UpravaDat();
            int npr = ChytraTabulka();
            String format = "##0.00";
            // The format gets one extra "0" for each place beyond two, so its decimals equal npr.
            // Example: npr 6 gives "##0.000000", and the column width becomes 40 + 6 * 8 = 88.
            if (npr > 2)
            {
                for (int u = 3; u <= npr; u++)
                {
                    format += "0";
                }
            }

            // Columns from 2 on are the years and the final "celkem" column. They all share the
            // same format and width.
            for (int k = 2; k < FGRozpisHodnot.Cols.Count; k++)
            {


                FGRozpisHodnot.Cols[k].Format = format;
                FGRozpisHodnot.Cols[k].Width = 40 + npr * 8;
            }
            FGRozpisHodnot.Cols[0].Visible = false;
           
            // From now on, selecting another object reloads the grid, and the selection handlers
            // check the data.
            prvniZmena = false;
        }
        /// <summary>
        /// Pushes the rounding remainder into one cell so the grand total reads exactly 100.
        /// Example: grand total 99.9998 gives ProZarovnani 0.0002. The first positive investor cell
        /// found scanning from the bottom-right is raised by that amount, along with its year total
        /// and its row total.
        /// </summary>
        private void UpravaDat()
        {
            // Row 1 is the "Celkem" row and the last column is "celkem", so this cell is the grand
            // total percentage.
            if (Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]) != 100)
            {
                ProZarovnani = 100 - Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]);

                // Rows are scanned from the last investor up to row 2. The Celkem row is never the
                // cell that takes the remainder.
                for (int i = FGRozpisHodnot.Rows.Count - 1; i >= 2; i--)
                {
                    // Columns are scanned from the last year leftwards. The "celkem" column and
                    // the name column are skipped.
                    for (int j = FGRozpisHodnot.Cols.Count - 2; j > 1; j--)
                    {
                        if (Convert.ToDecimal(FGRozpisHodnot[i, j]) > 0)
                        {
                            FGRozpisHodnot[i, j] = Convert.ToDecimal(FGRozpisHodnot[i, j]) + ProZarovnani;
                            FGRozpisHodnot[1, j] = Convert.ToDecimal(FGRozpisHodnot[1, j]) + ProZarovnani;
                            FGRozpisHodnot[i, FGRozpisHodnot.Cols.Count - 1] = Convert.ToDecimal(FGRozpisHodnot[i, FGRozpisHodnot.Cols.Count - 1]) + ProZarovnani;
                            // The grand total is set to exactly 100 instead of being summed again,
                            // which avoids a new rounding difference.
                            FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1] = 100;
                            // Only one cell takes the remainder, so the method stops after the
                            // first positive cell it changes.
                            return;
                        }

                    }

                }
            }
        }
        /// <summary>
        /// Builds object code, label and total amount for each object in the data. It then loads
        /// the object tree with those totals and selects the first object that has one.
        /// </summary>
        private void Vytvor_Tabulku_Rozpis_objekty()
        {





            // The table is built anew on each call, so it holds no totals from earlier visits.
            TabulkaVypocetInvestory = new DataTable();
            TabulkaVypocetInvestory.Columns.Add("kod", typeof(int));
            TabulkaVypocetInvestory.Columns.Add("znacka", typeof(string));
            TabulkaVypocetInvestory.Columns.Add("castka", typeof(decimal));

            // AObj is refilled from the merged ds so that it matches the objects present in the
            // data.
            VyberObjektuzKL();

            DataRowCollection rows = modulSRControl.AktualniModulSR.VratObjektyVarianty(_hlavni._kodVarianty).Tables[0].Rows;


            ZnackyObjektu = modulSRControl.AktualniModulSR.VratObjektyVarianty(_hlavni._kodVarianty);

            for (int j = 0; j < AObj.Count; j++)
            {
                DataRow r = TabulkaVypocetInvestory.NewRow();
                r["kod"] = AObj[j];
                DataRow[] rA = ZnackyObjektu.Tables[0].Select("kod=" + AObj[j]);

                // Object codes that are not among the variant's objects are labelled with the
                // building name.
                r["znacka"] = rA.Length > 0 ? rA[0]["znacka"] + " - " + rA[0]["nazev"] : modulSRControl.AktualniModulSR.VratNazevStavby(_hlavni._kodVarianty);

                DataRow[] rowsA = ds.Tables[0].Select("k_etapa=" + AObj[j].ToString());

                r["castka"] = 0;
                foreach (DataRow R in rowsA)
                {

                    // The amount sums oc over every year, item and investor of the object.
                    r["castka"] = Convert.ToDecimal(r["castka"]) + Convert.ToDecimal(R["oc"]);

                }
                TabulkaVypocetInvestory.Rows.Add(r);

            }
         
            // The tree is not built in the designer, where the module is unavailable.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                treeView1.ImageList = imageList;


                vshechno1 = true;

                nactiObjekty();
                vshechno1 = false;
            }

            // From here on tree selection events are handled; before this they are ignored.
            nacitase = false;

            // nacitase is already false, so this selection goes through BeforeSelect. prvniZmena
            // is still true, so AfterSelect does not reload the grid yet.
            treeView1.SelectedNode = Proselect;
        }



        /// <summary>
        /// Reloads the object tree through NactiObjekty.
        /// </summary>
        private void nactiObjekty()
        {
            modulSRControl.AktualniModulSR.VratObjektyVarianty(_hlavni._kodVarianty);

            NactiObjekty();



        }

        /// <summary>
        /// Objects whose predecessor is not among the variant's objects become top-level nodes
        /// under the building node. Their descendants are added recursively through k_predch =
        /// k_kod.
        /// </summary>
        private void NactiObjekty()
        {
            // The tree is emptied and repainted before the rebuild, so no stale nodes remain
            // visible while data loads.
            treeView1.Nodes.Clear();
            treeView1.Refresh();
            this.Update();

            // The root node stands for the building. It has no Tag, so code that reads object rows
            // from Tags must skip it.
            treeView1.Nodes.Add(modulSRControl.AktualniModulSR.VratNazevStavby(_hlavni._kodVarianty)).ForeColor = System.Drawing.Color.Gray;

            // A fresh copy of the objects is loaded, so the added "stav" column does not clash
            // with an earlier load.
            objekty = modulSRControl.AktualniModulSR.VratObjektyVarianty(_hlavni._kodVarianty).Tables[0];
            // "stav" marks objects already placed in the tree.
            objekty.Columns.Add("stav", typeof(Boolean));
            foreach (DataRow row in objekty.Rows)
            {
                row["stav"] = false;

            }

            if (objekty.Rows.Count > 0)
            {
                foreach (DataRow row in objekty.Rows)
                {
                    if (row["stav"].Equals(false))
                    {
                        if (objekty.Select("k_kod=" + row["k_predch"]).Length == 0)
                        {



                            // Each node keeps its object row in Tag. Selection, checking and table
                            // lookups read the code from there.
                            TreeNode pr = new TreeNode(row["znacka"].ToString().Trim() + "-" + row["nazev"].ToString().Trim(), 0, 0);
                            pr.Tag = row;

                            row["stav"] = true;

                            pr.ImageIndex = 0;
                            pr.ForeColor = System.Drawing.Color.Gray;
                            DataRow[] prRow = TabulkaVypocetInvestory.Select("kod = " + row["kod"]);
                            if (prRow.Length > 0)
                            {
                                // Nodes of objects with data show their total rounded to two
                                // places.
                                pr.Text += " : " + Znacky.Round5(Convert.ToDecimal(prRow[0]["castka"]), 2);
                                // The first object that has an amount is remembered and selected
                                // after loading.
                                if (!prvni)
                                {
                                    prvni = !prvni;
                                    Proselect = pr;
                                }
                            }

                            treeView1.Nodes[0].Nodes.Add(pr);
                            // Children are added at once, so each branch is complete before the
                            // next root object is handled.
                            PridatObjekty(pr);
                        }


                    }
                }

            }

            treeView1.Nodes[0].ExpandAll();
            treeView1.Refresh();
            this.Update();
            // The root is selected while nacitase is still true, so the selection handlers ignore
            // it.
            treeView1.SelectedNode = treeView1.Nodes[0];
            // All nodes start checked, so by default every object takes part.
            nastavCheck(treeView1.Nodes[0], true, true);
            treeView1.Nodes[0].Checked = true;
        }

        /// <summary>
        /// Adds the objects whose k_predch equals this node's k_kod as children, then recurses into
        /// each one. A node with no children is marked as a leaf.
        /// </summary>
        private void PridatObjekty(TreeNode nodes)
        {

            // Children are found by comparing k_predch with the parent's k_kod, not with its kod.
            DataRow[] rows = objekty.Select("k_predch=" + ((DataRow)nodes.Tag)["k_kod"].ToString());
            if (rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow row = rows[i];
                    TreeNode pr = new TreeNode(row["znacka"].ToString().Trim() + "-" + row["nazev"].ToString().Trim(), 0, 0);
                    pr.ForeColor = System.Drawing.Color.Gray;
                    pr.Tag = row;

                    // Marking the row stops the root loop in NactiObjekty from adding this object
                    // a second time.
                    row["stav"] = true;


                    pr.ImageIndex = 0;
                    nodes.Nodes.Add(pr);

                    DataRow[] prRow = TabulkaVypocetInvestory.Select("kod = " + row["kod"]);

                    if (prRow.Length > 0)
                    {

                        pr.Text += " : " + Znacky.Round5(Convert.ToDecimal(prRow[0]["castka"]), 2);

                        if (!prvni)
                        {
                            prvni = !prvni;
                            Proselect = pr;
                        }
                    }


                    PridatObjekty(pr);

                }
            }
            else
            {

                // Leaf objects are drawn black and inner nodes grey. Only leaves can be selected
                // (treeView1_BeforeSelect) and only leaves count as selected objects
                // (VybraneObjekty).
                nodes.ForeColor = System.Drawing.Color.Black;


            }
        }
        private void VytvorStromVTabulceObjektu(DataSet dsTemp, int k_predch, int level)
        {


        }

     


        /// <summary>
        /// Toggles only leaves; parent check boxes are not recalculated.
        /// </summary>
        private void NastavCheckProInverzi(TreeNode node)
        {
            // Children are handled first, so the deepest leaves toggle before their parents are
            // reached.
            foreach (TreeNode nod in node.Nodes)
            {
                NastavCheckProInverzi(nod);

                if (nod.Nodes.Count == 0)
                {
                    // Each toggled leaf raises AfterCheck, which runs nastavCheck on it and so
                    // updates its ancestors through NastavCheckNadrizeny.
                    nod.Checked = !nod.Checked;
                }
            }
        }
        /// <summary>
        /// With vshechno the check state is copied to the whole subtree. Otherwise it is also
        /// pushed to descendants and then the ancestors are updated. jenJeden stops AfterCheck from
        /// recursing while the ancestors change.
        /// </summary>
        private void nastavCheck(TreeNode node, bool check, bool vshechno)
        {
            if (vshechno)
            {
                foreach (TreeNode nod in node.Nodes)
                {
                    if (nod.Checked != check)
                    {
                        // Changing Checked raises AfterCheck, which runs the non-bulk branch for
                        // this node as well. The call below then visits the subtree again.
                        nod.Checked = check;

                    }

                    nastavCheck(nod, check, vshechno);

                }
            }
            else
            {
                if (check)
                {
                    foreach (TreeNode nod in node.Nodes)
                    {
                        if (nod.Checked != check)
                        {
                            nod.Checked = check;

                        }

                        nastavCheck(nod, check, vshechno);

                    }
                    if (node.Parent != null)
                    {
                        jenJeden = true;
                        // Ancestors change only after the whole subtree has been set, so the
                        // all-children test sees the final states.
                        NastavCheckNadrizeny(node.Parent, check);
                        jenJeden = false;
                    }
                }
                else
                {

                    foreach (TreeNode nod in node.Nodes)
                    {
                        if (nod.Checked != check)
                        {
                            nod.Checked = check;

                        }

                        nastavCheck(nod, check, vshechno);

                    }
                    if (node.Parent != null)
                    {

                        jenJeden = true;
                        NastavCheckNadrizeny(node.Parent, check);
                        jenJeden = false;
                    }

                }
            }



        }
        /// <summary>
        /// rekurzivně nastavuje zaškrtnutí nadřízených uzlů
        /// </summary>
        /// <param name="noudik"></param>
        private void NastavCheckNadrizeny(TreeNode noudik, bool check)
        {
            // Unchecking a node unchecks all its ancestors. Checking one checks a parent only when
            // all of its children are checked, and repeats upward.
            if (!check)
            {
                // jenJeden is set during this call, so the AfterCheck raised here does not push
                // the change back down.
                noudik.Checked = check;

                if (noudik.Parent != null)
                {
                    this.NastavCheckNadrizeny(noudik.Parent, check);
                }
                
            }
            else
            {
                bool vse = true;
                // The parent is checked only if no child is still unchecked. Example: two of three
                // children checked leaves the parent unchanged.
                foreach (TreeNode nod in noudik.Nodes)
                {
                    if (!nod.Checked)
                    {
                        vse = false;
                        break;
                    }
                }
                if (vse)
                {
                    noudik.Checked = check;

                    if (noudik.Parent != null)
                    {
                        this.NastavCheckNadrizeny(noudik.Parent, check);
                    }
                }
            }
        }

        /// <summary>
        /// Check changes only mark objects. The percentage tables use the new selection when they
        /// are rebuilt or when Finish runs.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!jenJeden)
            {
                nastavCheck(e.Node, e.Node.Checked, false);


            }


        }
        /// <summary>
        /// Rebuilds only the variant table from the checked objects and leaves the per-object
        /// tables as they are.
        /// </summary>
        private void PrepocetJenVarianty()
        {
            // Only the checked leaves count, so the variant totals follow the current ticks.
            ArrayVybraneObjekty = new ArrayList();
            VybraneObjekty(treeView1.Nodes[0]);

            // Rows are cleared in place, so the table keeps its name and index 0 within dsRozpis.
            dsRozpis.Tables[0].Rows.Clear();


            DataTable t = new DataTable();
            t.TableName = "Varianta";
            t.Columns.Add("investor", typeof(string));

            // Year columns are named by the year's text, which is what the filter below uses.
            for (int i = 0; i < Arr_Year.Count; i++)
            {

                t.Columns.Add(Arr_Year[i].ToString(), typeof(Decimal));


            }

            t.Columns.Add("celkem", typeof(decimal));


            DataRow R = t.NewRow();
            R["investor"] = "Celkem";
            R["celkem"] = 0;

            for (int i = 0; i < Arr_Year.Count; i++)
            {

                DataRow[] rows = ds.Tables[0].Select("rok=" + Arr_Year[i].ToString());
                R[Arr_Year[i].ToString()] = 0;
                foreach (DataRow row in rows)
                {
                    // ArrayList.Contains compares boxed values, so object codes in the tree and
                    // k_etapa in ds must be of the same numeric type.
                    if (ArrayVybraneObjekty.Contains(row["k_etapa"]))
                    {

                        R[Arr_Year[i].ToString()] = Convert.ToDecimal(R[Arr_Year[i].ToString()]) + Convert.ToDecimal(row["oc"]);
                        R["celkem"] = Convert.ToDecimal(R["celkem"]) + Convert.ToDecimal(row["oc"]);


                    }



                }
            }

            t.Rows.Add(R);


            // Investor rows are matched back to codes through the "nz_zn" label. Labels must
            // therefore be unique.
            foreach (DataRow r in dtInv_naz_zn.Rows)
            {
                R = t.NewRow();
                R["celkem"] = 0;
                R["investor"] = r["nz_zn"];



                for (int i = 0; i < Arr_Year.Count; i++)
                {

                    DataRow[] rows = ds.Tables[0].Select("rok=" + Arr_Year[i].ToString() + "AND k_investor=" + r["kod"]);
                    R[Arr_Year[i].ToString()] = 0;
                    foreach (DataRow row in rows)
                    {
                        if (ArrayVybraneObjekty.Contains(row["k_etapa"]))
                        {
                            R[Arr_Year[i].ToString()] = Convert.ToDecimal(R[Arr_Year[i].ToString()]) + Convert.ToDecimal(row["oc"]);
                            R["celkem"] = Convert.ToDecimal(R["celkem"]) + Convert.ToDecimal(row["oc"]);
                        }


                    }
                }
                t.Rows.Add(R);


            }

            foreach (DataRow row in t.Rows)
            {
                // ImportRow copies values by column name into the cleared table 0.
                dsRozpis.Tables[0].ImportRow(row);
            }

        }

        /// <summary>
        /// Rebuilds all percentage tables. Table 0 "Varianta" sums the checked objects only. One
        /// table per object, named by its code, sums that object alone. Each table has row 0
        /// "Celkem" and one row per investor from dtInv_naz_zn. Its columns are investor, one per
        /// year, and celkem.
        /// </summary>
        private void VytvorTabulkuVypocet()
        {
            // Every table is rebuilt from the raw amounts in ds. Any edited percentages are lost.
            ArrayVybraneObjekty = new ArrayList();
            VybraneObjekty(treeView1.Nodes[0]);
            // The tables themselves are removed, not only their rows, because the set of objects
            // may have changed.
            dsRozpis.Tables.Clear();
            dsRozpis.Clear();

            DataTable t = new DataTable();
            t.TableName = "Varianta";
            t.Columns.Add("investor", typeof(string));

            for (int i = 0; i < Arr_Year.Count; i++)
            {

                t.Columns.Add(Arr_Year[i].ToString(), typeof(Decimal));


            }

            t.Columns.Add("celkem", typeof(decimal));


            DataRow R = t.NewRow();
            R["investor"] = "Celkem";
            R["celkem"] = 0;

            for (int i = 0; i < Arr_Year.Count; i++)
            {

                DataRow[] rows = ds.Tables[0].Select("rok=" + Arr_Year[i].ToString());
                R[Arr_Year[i].ToString()] = 0;
                foreach (DataRow row in rows)
                {
                    if (ArrayVybraneObjekty.Contains(row["k_etapa"]))
                    {

                        R[Arr_Year[i].ToString()] = Convert.ToDecimal(R[Arr_Year[i].ToString()]) + Convert.ToDecimal(row["oc"]);
                        R["celkem"] = Convert.ToDecimal(R["celkem"]) + Convert.ToDecimal(row["oc"]);


                    }



                }
            }

            t.Rows.Add(R);


            foreach (DataRow r in dtInv_naz_zn.Rows)
            {
                R = t.NewRow();
                R["celkem"] = 0;
                R["investor"] = r["nz_zn"];



                for (int i = 0; i < Arr_Year.Count; i++)
                {

                    DataRow[] rows = ds.Tables[0].Select("rok=" + Arr_Year[i].ToString() + "AND k_investor=" + r["kod"]);
                    R[Arr_Year[i].ToString()] = 0;
                    foreach (DataRow row in rows)
                    {
                        if (ArrayVybraneObjekty.Contains(row["k_etapa"]))
                        {
                            R[Arr_Year[i].ToString()] = Convert.ToDecimal(R[Arr_Year[i].ToString()]) + Convert.ToDecimal(row["oc"]);
                            R["celkem"] = Convert.ToDecimal(R["celkem"]) + Convert.ToDecimal(row["oc"]);
                        }


                    }
                }
                t.Rows.Add(R);


            }

            // Table 0 must be added first, because the variant code reads it by index 0.
            dsRozpis.Tables.Add(t);


            for (int j = 0; j < AObj.Count; j++)
            {

                DataTable tt = new DataTable();
                // Object tables are named by the object code, for example "12". The selected tree
                // node finds its table by that name.
                tt.TableName = AObj[j].ToString().Trim();
                tt.Columns.Add("investor", typeof(string));

                for (int i = 0; i < Arr_Year.Count; i++)
                {

                    tt.Columns.Add(Arr_Year[i].ToString(), typeof(Decimal));


                }

                tt.Columns.Add("celkem", typeof(decimal));


                DataRow RR = tt.NewRow();
                RR["investor"] = "Celkem";
                RR["celkem"] = 0;

                for (int i = 0; i < Arr_Year.Count; i++)
                {

                    // Per-object tables include every object in AObj, checked or not.
                    DataRow[] rows = ds.Tables[0].Select("rok=" + Arr_Year[i].ToString() + " and k_etapa=" + AObj[j]);
                    RR[Arr_Year[i].ToString()] = 0;
                    foreach (DataRow row in rows)
                    {

                        RR[Arr_Year[i].ToString()] = Convert.ToDecimal(RR[Arr_Year[i].ToString()]) + Convert.ToDecimal(row["oc"]);
                        RR["celkem"] = Convert.ToDecimal(RR["celkem"]) + Convert.ToDecimal(row["oc"]);


                    }

                }

                tt.Rows.Add(RR);


                foreach (DataRow r in dtInv_naz_zn.Rows)
                {
                    RR = tt.NewRow();
                    RR["celkem"] = 0;
                    RR["investor"] = r["nz_zn"];



                    for (int i = 0; i < Arr_Year.Count; i++)
                    {

                        DataRow[] rows = ds.Tables[0].Select("rok=" + Arr_Year[i].ToString() + "AND k_investor=" + r["kod"] + " and k_etapa=" + AObj[j]);
                        RR[Arr_Year[i].ToString()] = 0;
                        foreach (DataRow row in rows)
                        {
                            RR[Arr_Year[i].ToString()] = Convert.ToDecimal(RR[Arr_Year[i].ToString()]) + Convert.ToDecimal(row["oc"]);
                            RR["celkem"] = Convert.ToDecimal(RR["celkem"]) + Convert.ToDecimal(row["oc"]);


                        }
                    }
                    tt.Rows.Add(RR);


                }

                dsRozpis.Tables.Add(tt);
            }
        }

       
        private void cBObdobi_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void cBInvestori_CheckedChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Picks how many decimals the percentage grid shows, from the smallest positive value
        /// below 1. If no value is below 1, it rounds to 4 places. Otherwise it multiplies by 10
        /// until the product exceeds 1 and adds 3. Example: smallest 0.004 gives 0.04, then 0.4,
        /// then 4, so npr = 3 + 3 = 6 and every cell is rounded to 6 places.
        /// </summary>
        private int ChytraTabulka()
        {
            // mensi starts at 1, so only values below 1 can lower it.
            decimal mensi = 1;
            foreach (DataRow drow in dtViewProcento.Rows)
            {
                // Column 0 of the table holds the investor name and is skipped. The years and
                // "celkem" are examined.
                for (int i = 1; i < dtViewProcento.Columns.Count; i++)
                {
                    if (mensi > Convert.ToDecimal(drow[i]) && Convert.ToDecimal(drow[i]) > 0)
                    {
                        mensi = Convert.ToDecimal(drow[i]);

                    }
                }
            }
            if (mensi >= 1)
            {
                foreach (DataRow drow in dtViewProcento.Rows)
                {
                    for (int i = 1; i < dtViewProcento.Columns.Count; i++)
                    {
                        drow[i] = Znacky.Round5(Convert.ToDecimal(drow[i]), 4);

                    }
                }


                // With no share below 1, four decimal places are enough.
                return 4;
            }
            else
            {
                int npr = 1;
                decimal pom = 10;
                decimal test1 = mensi * pom;
                // Each step adds one decimal place. This counts how far the first nonzero digit of
                // the smallest share lies behind the decimal point.
                while (test1 <= 1)
                {
                    npr++;
                    pom = pom * 10;
                    test1 = mensi * pom;
                }


                // The three extra places keep at least three significant digits of the smallest
                // share after rounding.
                npr += 3;

                foreach (DataRow drow in dtViewProcento.Rows)
                {
                    for (int i = 1; i < dtViewProcento.Columns.Count; i++)
                    {
                        drow[i] = Znacky.Round5(Convert.ToDecimal(drow[i]), npr);

                    }
                }
                return npr;
            }
        }

        /// <summary>
        /// Redistributes percentages after an edit, following which totals are locked by the two
        /// check boxes. Only data cells qualify: row 0 is the header and column 1 holds investor
        /// names.
        /// </summary>
        private void FGRozpisHodnot_AfterEdit(object sender, RowColEventArgs e)
        {
            // Only cells right of the name column and below the header are handled.
            if (e.Col > 1 && e.Row > 0)
            {
                // In year-only mode only the Celkem row is edited. Each investor's cell in that
                // year becomes the investor's row total times the edited year share / 100.
                // Example: investor total 40 and year 30 give 12. The grand total is then
                // re-summed from the year totals.
                if (!cBInvestori.Checked && cBObdobi.Checked)
                {
                    for (int i = 2; i < FGRozpisHodnot.Rows.Count; i++)
                    {


                        FGRozpisHodnot[i, e.Col] = Convert.ToDecimal(FGRozpisHodnot[i, FGRozpisHodnot.Cols.Count - 1]) / 100 * Convert.ToDecimal(FGRozpisHodnot[e.Row, e.Col]);

                    }
                    // The grand total is summed again from the year totals of the Celkem row.
                    FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1] = 0;
                    for (int i = 2; i < FGRozpisHodnot.Cols.Count - 1; i++)
                    {
                        FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1] = Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]) + Convert.ToDecimal(FGRozpisHodnot[1, i]);
                    }



                }
                // In investor-only mode only the "celkem" column is edited. The investor's row is
                // spread across the years in proportion to the Celkem row. Example: investor 40
                // and year 25 give 10. The grand total is then re-summed from the investor totals.
                if (cBInvestori.Checked && !cBObdobi.Checked)
                {
                    for (int i = 2; i < FGRozpisHodnot.Cols.Count - 1; i++)
                    {


                        FGRozpisHodnot[e.Row, i] = Convert.ToDecimal(FGRozpisHodnot[e.Row, FGRozpisHodnot.Cols.Count - 1]) / 100 * Convert.ToDecimal(FGRozpisHodnot[1, i]);

                    }
                    // The grand total is summed again from the investor totals in the last column.
                    FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1] = 0;
                    for (int i = 2; i < FGRozpisHodnot.Rows.Count; i++)
                    {
                        FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1] = Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]) + Convert.ToDecimal(FGRozpisHodnot[i, FGRozpisHodnot.Cols.Count - 1]);
                    }
                }
                // With both boxes checked a single investor/year cell is edited. Its column total,
                // its row total and the grand total are rebuilt by summing.
                if (cBInvestori.Checked && cBObdobi.Checked)
                {
                    // The Celkem row, the name column and the total column cannot be edited in
                    // this mode.
                    if (e.Row != 1 && e.Col != 1 && e.Col != FGRozpisHodnot.Cols.Count - 1)
                    {
                        FGRozpisHodnot[1, e.Col] = 0;
                        FGRozpisHodnot[e.Row, FGRozpisHodnot.Cols.Count - 1] = 0;
                        FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1] = 0;

                        for (int i = 2; i < FGRozpisHodnot.Rows.Count; i++)
                        {
                            FGRozpisHodnot[1, e.Col] = Convert.ToDecimal(FGRozpisHodnot[1, e.Col]) + Convert.ToDecimal(FGRozpisHodnot[i, e.Col]);
                        }

                        for (int i = 2; i < FGRozpisHodnot.Cols.Count - 1; i++)
                        {
                            FGRozpisHodnot[e.Row, FGRozpisHodnot.Cols.Count - 1] = Convert.ToDecimal(FGRozpisHodnot[e.Row, FGRozpisHodnot.Cols.Count - 1]) + Convert.ToDecimal(FGRozpisHodnot[e.Row, i]);
                        }
                        for (int i = 2; i < FGRozpisHodnot.Cols.Count - 1; i++)
                        {
                            FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1] = Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]) + Convert.ToDecimal(FGRozpisHodnot[1, i]);
                        }
                    }
                }



            }

            // Every edit is checked at once, so the cell colours and the Finish gate follow the
            // latest values.
            Spravna_data = PrepocetProcent_AfterEdit();

        }


        /// <summary>
        /// The data is valid only when every column sum and every row sum match their totals and
        /// the grand total is 100 or 0. Both checks also restyle the grid, so they run even when
        /// the first one fails? No: &amp;&amp; skips the second check when the first returns false.
        /// </summary>
        private bool PrepocetProcent_AfterEdit()
        {
            // When a column fails, the row check does not run, and the row styles keep their
            // previous state.
            return Kontrola_rozpis_Investoru() && Kontrola_rozpis_Obdobi();
            
        }

        /// <summary>
        /// Checks each column. The investor rows (from 2) must add up to the Celkem row. On a
        /// mismatch the column is coloured red: red on white (ZamenS) where that cell is editable
        /// in the current mode, red on grey (Ok) elsewhere. When the sums agree, cells get the
        /// white (Editovat) or grey (NeEditovat) style that matches the editing rules.
        /// </summary>
        private bool Kontrola_rozpis_Investoru()
        {


            bool spravna_data = true;
            decimal sloupec = 0;

            // The last column is included, so the investor totals are also checked against the
            // grand total.
            for (int i = 2; i < FGRozpisHodnot.Cols.Count; i++)
            {
                 sloupec = 0;
                // Rows from 2 are the investors. The Celkem row is the target, not a term of the
                // sum.
                for (int j = 2; j < FGRozpisHodnot.Rows.Count; j++)
                {

                    sloupec += Convert.ToDecimal(FGRozpisHodnot[j, i]);
                }



                // Exact decimal equality is required, so values must be rounded consistently
                // before this comparison.
                if (sloupec != Convert.ToDecimal(FGRozpisHodnot[1, i]))
                {



                    for (int k = 1; k < FGRozpisHodnot.Rows.Count; k++)
                    {
                        // Three kinds of cell are styled separately: investor/year cells, investor
                        // totals in the last column, and Celkem-row year cells. The grand total is
                        // styled after the loop.
                        if (k != 1 && i != FGRozpisHodnot.Cols.Count - 1)
                        {
                            if (cBInvestori.Checked && cBObdobi.Checked)
                            {
                                FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["ZamenS"]);

                            }
                            else
                            {
                                FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Ok"]);
                            }

                        }
                        else
                        {
                            if (k != 1 && i == FGRozpisHodnot.Cols.Count - 1)
                            {

                                if (cBInvestori.Checked && !cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["ZamenS"]);
                                }
                                if (cBInvestori.Checked && cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Ok"]);
                                }
                                if (!cBInvestori.Checked && !cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Ok"]);
                                }

                                if (!cBInvestori.Checked && cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Ok"]);
                                }


                            }
                            if (i != FGRozpisHodnot.Cols.Count - 1 && k == 1)
                            {
                                if (cBObdobi.Checked && !cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["ZamenS"]);
                                }
                                if (!cBObdobi.Checked && !cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Ok"]);
                                }

                                if (cBObdobi.Checked && cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Ok"]);
                                }

                                if (!cBObdobi.Checked && cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Ok"]);
                                }

                            }
                        }



                    }

                    // One failing column is enough to mark the data as invalid, but the remaining
                    // columns are still styled.
                    spravna_data = false;


                }
                else
                {

                    // A matching column gets the normal styles again, which clears any red left
                    // from an earlier failure.
                    for (int k = 1; k < FGRozpisHodnot.Rows.Count; k++)
                    {
                        if (k != 1 && i != FGRozpisHodnot.Cols.Count - 1)
                        {
                            if (cBInvestori.Checked && cBObdobi.Checked)
                            {
                                FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Editovat"]);

                            }
                            else
                            {
                                FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["NeEditovat"]);

                            }
                        }
                        else
                        {
                            if (k > 1 && i == FGRozpisHodnot.Cols.Count - 1)
                            {

                                if (cBInvestori.Checked && !cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Editovat"]);
                                }
                                if (cBInvestori.Checked && cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["NeEditovat"]);
                                }
                                if (!cBInvestori.Checked && cBObdobi.Checked || (!cBInvestori.Checked && !cBObdobi.Checked))
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["NeEditovat"]);
                                }


                            }
                            if (i < FGRozpisHodnot.Cols.Count - 1 && k == 1)
                            {
                                if (cBObdobi.Checked && !cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["Editovat"]);
                                }
                                if (!cBObdobi.Checked && cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["NeEditovat"]);
                                }

                                if (cBObdobi.Checked && cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["NeEditovat"]);
                                }

                                if (!cBObdobi.Checked && !cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(k, i, FGRozpisHodnot.Styles["NeEditovat"]);
                                }
                            }
                        }



                    }


                }

            }
            // The grand total is checked on its own, because a column sum can match while the
            // grand total is not 100.
            sloupec = 0;

            // A grand total of 0 is accepted, which covers objects without any amount.
            if (Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]) != 100 && Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]) != 0)
            {
                FGRozpisHodnot.SetCellStyle(1, FGRozpisHodnot.Cols.Count - 1, FGRozpisHodnot.Styles["Ok"]);
                spravna_data = false;
            }
            else
            {
                FGRozpisHodnot.SetCellStyle(1, FGRozpisHodnot.Cols.Count - 1, FGRozpisHodnot.Styles["NeEditovat"]);
            }
            return spravna_data; ;


        }
        /// <summary>
        /// Checks each row, Celkem included. The year cells must add up to the row's "celkem"
        /// value. Styles follow the same scheme as the column check.
        /// </summary>
        private bool Kontrola_rozpis_Obdobi()
        {


            bool spravna_data = true;
            decimal sloupec = 0;


            // Row 1 is the Celkem row. Its year cells must add up to the grand total.
            for (int i = 1; i < FGRozpisHodnot.Rows.Count; i++)
            {
                sloupec = 0;
                // Only year columns are summed. The last column is the value that they are
                // compared against.
                for (int j = 2; j < FGRozpisHodnot.Cols.Count - 1; j++)
                {

                    sloupec += Convert.ToDecimal(FGRozpisHodnot[i, j]);
                }

                // Exact decimal equality is required here as well, so rounded shares must add up
                // precisely.
                if (sloupec != Convert.ToDecimal(FGRozpisHodnot[i, FGRozpisHodnot.Cols.Count - 1]))
                {
                    for (int k = 2; k < FGRozpisHodnot.Cols.Count; k++)
                    {
                        if (i != 1 || k != FGRozpisHodnot.Cols.Count - 1)
                        {
                            if (cBInvestori.Checked && cBObdobi.Checked)
                            {
                                FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["ZamenS"]);

                            }
                            else
                            {
                                FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Ok"]);
                            }

                        }
                        else
                        {
                            if (k != FGRozpisHodnot.Cols.Count - 1 && i == 1)
                            {
                                if (cBObdobi.Checked && !cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["ZamenS"]);
                                }
                                if (!cBObdobi.Checked && !cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Ok"]);

                                }
                                if (!cBObdobi.Checked && cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Ok"]);
                                }
                                if (cBObdobi.Checked && cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Ok"]);
                                }


                            }
                            if (i != 1 && k == FGRozpisHodnot.Cols.Count - 1)
                            {
                                if (cBInvestori.Checked && !cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["ZamenS"]);
                                }
                                if (!cBInvestori.Checked && !cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Ok"]);

                                }
                                if (!cBInvestori.Checked && cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Ok"]);
                                }
                                if (cBInvestori.Checked && cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Ok"]);
                                }

                            }
                        }



                    }
                    // Remaining rows are still styled after a failure, so every wrong row is shown
                    // in red.
                    spravna_data = false;
                }
                else
                {
                    for (int k = 2; k < FGRozpisHodnot.Cols.Count; k++)
                    {
                        if (i != 1 && k != FGRozpisHodnot.Cols.Count - 1)
                        {
                            if (cBInvestori.Checked && cBObdobi.Checked)
                            {
                                FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Editovat"]);

                            }
                            else
                            {
                                FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["NeEditovat"]);
                            }

                        }
                        else
                        {
                            if (k != FGRozpisHodnot.Cols.Count - 1 && i == 1)
                            {
                                if (cBObdobi.Checked && !cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Editovat"]);
                                }
                                if (!cBObdobi.Checked && cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["NeEditovat"]);
                                }

                                if (!cBObdobi.Checked && !cBInvestori.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["NeEditovat"]);

                                }
                                if ((cBObdobi.Checked && cBInvestori.Checked))
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["NeEditovat"]);
                                }


                            }
                            if (i != 1 && k == FGRozpisHodnot.Cols.Count - 1)
                            {
                                if (cBInvestori.Checked && !cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["Editovat"]);
                                }
                                if (!cBInvestori.Checked && cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["NeEditovat"]);
                                }

                                if (!cBInvestori.Checked && !cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["NeEditovat"]);

                                }
                                if (cBInvestori.Checked && cBObdobi.Checked)
                                {
                                    FGRozpisHodnot.SetCellStyle(i, k, FGRozpisHodnot.Styles["NeEditovat"]);
                                }

                            }
                        }



                    }

                }

            }
            sloupec = 0;
            // The grand total cell gets the same style as in Kontrola_rozpis_Investoru, so the
            // order of the two checks does not change it.
            if (Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]) != 100 && Convert.ToDecimal(FGRozpisHodnot[1, FGRozpisHodnot.Cols.Count - 1]) != 0)
            {
                FGRozpisHodnot.SetCellStyle(1, FGRozpisHodnot.Cols.Count - 1, FGRozpisHodnot.Styles["Ok"]);
                spravna_data = false;
            }
            else
            {
                FGRozpisHodnot.SetCellStyle(1, FGRozpisHodnot.Cols.Count - 1, FGRozpisHodnot.Styles["NeEditovat"]);
            }
            return spravna_data; ;


        }

        /// <summary>
        /// Collects the codes of checked leaf objects only.
        /// </summary>
        private void VybraneObjekty(TreeNode tn)
        {
            // Only leaves with a tick count. Inner objects are not added even when checked.
            if (tn.Nodes.Count == 0 && tn.Checked)
            {

                // Codes are stored as boxed values from the object row. Contains against ds then
                // needs the same numeric type.
                ArrayVybraneObjekty.Add(((DataRow)tn.Tag)["kod"]);
            }

            foreach (TreeNode node in tn.Nodes)
            {


                VybraneObjekty(node);


            }

        }

        /// <summary>
        /// Nothing happens without at least one checked object. When the flag is stale, the data is
        /// checked again before saving.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            // The list is filled again so that only the objects ticked at this moment are saved.
            ArrayVybraneObjekty = new ArrayList();
            VybraneObjekty(treeView1.Nodes[0]);
            if (ArrayVybraneObjekty.Count > 0)
            {
                if (Spravna_data)
                {
                    // The split must run before the save, because it replaces ds with the rows to
                    // store.
                    PrepocetnaPolozkach();

                    UlozenidoDB();
                    this.Close();
                    // The dialog result is set after Close, while the form's handlers are still
                    // attached.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // The data is checked again, because edits made without a recheck may have
                    // left the flag stale.
                    Spravna_data = Kontrola_rozpis_Investoru() && Kontrola_rozpis_Obdobi();
                    
                    if (Spravna_data)
                    {
                        PrepocetnaPolozkach();
                        UlozenidoDB();
                        this.Close();
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // Nothing is saved and the wizard stays open for corrections.
                        MessageBox.Show(StringResource.GetString("strChybaData"));
                    }

                }
            }

        }


        /// <summary>
        /// Turns the percentage split into amounts per object, item, investor and year, replacing
        /// ds. Example: an item worth 1000 with 30 % in one year for one investor gives a row of
        /// 300.
        /// </summary>
        private void PrepocetnaPolozkach()
        {
           
         
            // The reference totals come from the same kind of source as the import, HGM or not.
            if (HGM)
            {
                dsBezRozpisu = modulSRControl.AktualniModulSR.VratDataKLbezRozpisuHGM(_hlavni._kodVarianty);
            }
            else
            {
                dsBezRozpisu = modulSRControl.AktualniModulSR.VratDataKLbezRozpisu(_hlavni._kodVarianty);
            }
            
            // The reference totals come from a second load and are put into the same item codes
            // that were chosen on the item page. Every loaded item code must therefore have a row
            // in dsPrirazenePolozky.
            foreach (DataRow row in dsBezRozpisu.Tables[0].Rows)
            {
                row["k_typ_sr"] = dsPrirazenePolozky.Tables[0].Select("kod1=" + row["k_typ_sr"].ToString())[0]["kod2"];
            }

            ArrayList PolUk = new ArrayList();

            // A copy is kept for reading while the original table is emptied and refilled with
            // merged rows.
            DataSet ds1 = dsBezRozpisu.Copy();

            dsBezRozpisu.Tables[0].Rows.Clear();
            // Accepting the changes removes the deleted rows for good before the merged rows are
            // imported.
            dsBezRozpisu.AcceptChanges();
            // Merges the reference rows so that each object/item pair holds a single summed row.
            // The key is the text "object-item", for example "12-5".
            foreach (DataRow row in ds1.Tables[0].Rows)
            {
                // The key is the text "object-item", because PolUk is an ArrayList of strings.
                if (PolUk.Contains(row["k_etapa"].ToString().Trim()+"-"+ row["k_typ_sr"].ToString()))
                {

                    DataRow[] rows = dsBezRozpisu.Tables[0].Select("k_etapa = " + row["k_etapa"] + " and k_typ_sr=" + row["k_typ_sr"]);
                    if (rows.Length > 0)
                    {
                        rows[0]["oc"] = Convert.ToDecimal(rows[0]["oc"]) + Convert.ToDecimal(row["oc"]);
                        rows[0]["oc_mena"] = Convert.ToDecimal(rows[0]["oc_mena"]) + Convert.ToDecimal(row["oc_mena"]);
                    }
                }
                else
                {
                    PolUk.Add(row["k_etapa"].ToString().Trim() + "-" + row["k_typ_sr"].ToString());
                    dsBezRozpisu.Tables[0].ImportRow(row);

                }
            }

            // Only checked leaf objects are split and saved.
            ArrayVybraneObjekty = new ArrayList();
            VybraneObjekty(treeView1.Nodes[0]);

            DataSet Zaloha_ds = new DataSet();
            // The clone keeps the column layout of ds, including rok, with no rows.
            Zaloha_ds = ds.Clone();


            if (rBObjekty.Checked)
            {
                // dtInv_naz_zn is rebuilt, so the labels in the percentage tables can be mapped
                // back to investor codes.
                VratInvestory();
                // AObj and Polozky are refilled from ds, because Vytvor_Strom left Polozky holding
                // only one year's items.
                VyberObjektuzKL();
                VyberPolozekzKL();

                DataTable t = new DataTable();
                t.Columns.Add("k_etapa", typeof(int));
                t.Columns.Add("k_typ_sr", typeof(int));
                t.Columns.Add("k_investor", typeof(int));
                t.Columns.Add("oc", typeof(decimal));
                t.Columns.Add("oc_mena", typeof(decimal));

                //hledám jedinečné záznamy
                for (int i = 0; i < ArrayVybraneObjekty.Count; i++)
                {
                    for (int j = 0; j < Polozky.Count; j++)
                    {
                        // Only rows with a positive amount count. An object/item pair whose
                        // amounts are all zero gets no row in t and produces no output.
                        DataRow[] rowsPoUnikat = ds.Tables[0].Select("k_etapa=" + ArrayVybraneObjekty[i] + "   and k_typ_sr=" + Polozky[j] + " and (oc>0 or oc_mena>0)");
                        if (rowsPoUnikat.Length > 0)
                        {
                            DataRow R = t.NewRow();
                            R["k_etapa"] = ArrayVybraneObjekty[i];
                            R["k_typ_sr"] = Polozky[j];
                            R["oc"] = 0;
                            R["oc_mena"] = 0;
                            for (int p = 0; p < rowsPoUnikat.Length; p++)
                            {
                                R["oc"] = Convert.ToDecimal(R["oc"]) + Convert.ToDecimal(rowsPoUnikat[p]["oc"]);
                                R["oc_mena"] = Convert.ToDecimal(R["oc_mena"]) + Convert.ToDecimal(rowsPoUnikat[p]["oc_mena"]);
                            }

                            t.Rows.Add(R);

                        }
                    }

                }
                // jedinečné hodnoty mám načteny

                for (int i = 0; i < ArrayVybraneObjekty.Count; i++)
                {
                    // The object code as text is also the name of that object's percentage table.
                    string pom = ArrayVybraneObjekty[i].ToString().Trim();

                    for (int j = 0; j < Polozky.Count; j++)
                    {
                       
                       
                        DataRow[] rowsP;
                        // For HGM buildings the loaded rows are copied unchanged, without applying
                        // percentages.
                        if (HGM)
                        {
                             // For HGM data every loaded row of the pair is taken, with its own
                             // year and investor.
                             rowsP = ds.Tables[0].Select("k_etapa=" + Convert.ToInt32(pom) + " and k_typ_sr=" + Convert.ToInt32(Polozky[j]) + "");

                        }
                        else
                        {
                            rowsP = t.Select("k_etapa=" + Convert.ToInt32(pom) + " and k_typ_sr=" + Convert.ToInt32(Polozky[j]) + "");

                        }

                        // The reference total for the pair, which is used below to correct
                        // rounding.
                        DataRow[] RowObj = dsBezRozpisu.Tables[0].Select("k_etapa=" + Convert.ToInt32(pom) + " and k_typ_sr=" + Convert.ToInt32(Polozky[j]));

                        if (HGM)
                        {
                           
                            foreach (DataRow r1 in rowsP)
                            {
                                int b = Convert.ToInt32(r1["k_investor"]);
                              

                                DataRow t1 = Zaloha_ds.Tables[0].NewRow();
                                t1["k_etapa"] = r1["k_etapa"];
                                t1["k_typ_sr"] = r1["k_typ_sr"];
                                t1["k_investor"] = b;
                                t1["rok"] = r1["rok"];
                                t1["oc"] = r1["oc"];
                                t1["oc_mena"] = r1["oc_mena"];

                           
                                Zaloha_ds.Tables[0].Rows.Add(t1);
 
                            }
                            
                        }
                        else
                        {
                            // The collection's name indexer returns null for a missing table, so
                            // objects without a table give no rows.
                            for (int k = 1; dsRozpis.Tables[pom] != null && k < dsRozpis.Tables[pom].Rows.Count; k++)
                            {
                             
                                // Row k of the table is found by its investor label. A label
                                // missing from dtInv_naz_zn means the row is skipped.
                                DataRow[] rowsInv = dtInv_naz_zn.Select("nz_zn='" + dsRozpis.Tables[pom].Rows[k][0].ToString().Trim() + "'");

                                if (rowsInv.Length > 0)
                                {
                                    // kód investora
                                    int pom_inv = Convert.ToInt32(rowsInv[0]["kod"]);



                                    // Columns from 1 up to the last but one are the years. The
                                    // investor name and "celkem" are skipped.
                                    for (int l = 1; l < dsRozpis.Tables[pom].Columns.Count - 1; l++)
                                    {

                                        // Cells with zero percent produce no rows, so an
                                        // investor/year pair with 0 % is absent from the result
                                        // rather than present as zero.
                                        if (Convert.ToDecimal(dsRozpis.Tables[pom].Rows[k][l]) != 0)
                                        {
                                            // Outside HGM, rowsP holds at most one row, the summed
                                            // amount of the object/item pair from t.
                                            for (int p = 0; p < rowsP.Length; p++)
                                            {

                                                DataRow row1 = rowsP[p];
                                                DataRow r1 = Zaloha_ds.Tables[0].NewRow();
                                                r1["k_etapa"] = row1["k_etapa"];
                                                r1["k_typ_sr"] = row1["k_typ_sr"];
                                                r1["k_investor"] = pom_inv;
                                                // The year is taken from the column name, because
                                                // each percentage column is named after its year.
                                                r1["rok"] = dsRozpis.Tables[pom].Columns[l].ColumnName;
                                                if (HGM)
                                                {
                                                    r1["oc"] = row1["oc"];
                                                    r1["oc_mena"] = row1["oc_mena"];
                                                }
                                                else
                                                {
                                                    r1["oc"] = Convert.ToDecimal(row1["oc"]) * Convert.ToDecimal(dsRozpis.Tables[pom].Rows[k][l]) / 100;
                                                    r1["oc_mena"] = Convert.ToDecimal(row1["oc_mena"]) * Convert.ToDecimal(dsRozpis.Tables[pom].Rows[k][l]) / 100;
                                                }




                                                Zaloha_ds.Tables[0].Rows.Add(r1);

                                            }

                                        }

                                    }

                                }
                            }
                        }

                        // The rounding difference against the reference total goes into the last
                        // generated row. This makes the parts add up exactly. Example: 1000 split
                        // 33.3333/33.3333/33.3334 % sums to exactly 1000 here, but any leftover is
                        // added to the last row. RowObj must hold a row for every pair that has
                        // rowsP.
                        if (rowsP.Length>0)
                        {
                            decimal rozd_oc = Convert.ToDecimal(RowObj[0]["oc"]);
                            decimal rozd_oc_mena = Convert.ToDecimal(RowObj[0]["oc_mena"]);        

                            // rA holds every generated row of the pair, across all investors and
                            // years.
                            DataRow[] rA = Zaloha_ds.Tables[0].Select("k_etapa = " + rowsP[0]["k_etapa"].ToString().Trim() + " and  k_typ_sr = " + rowsP[0]["k_typ_sr"].ToString().Trim());

                            if (rA.Length > 0)
                            {
                                foreach (DataRow row in rA)
                                {
                                    rozd_oc -= Convert.ToDecimal(row["oc"]);
                                    rozd_oc_mena -= Convert.ToDecimal(row["oc_mena"]);

                                }

                                if (rozd_oc != 0 || rozd_oc_mena != 0)
                                {

                                    // The last row in Select order takes the difference. Example:
                                    // reference 1000 with generated rows summing to 999.99 adds
                                    // 0.01 there.
                                    rA[rA.Length - 1]["oc"] = Convert.ToDecimal(rA[rA.Length - 1]["oc"]) + rozd_oc;
                                    rA[rA.Length - 1]["oc_mena"] = Convert.ToDecimal(rA[rA.Length - 1]["oc_mena"]) + rozd_oc_mena;

                                }
                            }       
                        } 
                    }
                }

            }
            // In variant mode one percentage grid (the one shown) applies to every selected object
            // and item.
            if (rBVarianta.Checked)
            {


                VratInvestory();
                VyberObjektuzKL();
                VyberPolozekzKL();

                DataTable t = new DataTable();
                t.Columns.Add("k_etapa", typeof(int));
                t.Columns.Add("k_typ_sr", typeof(int));
                t.Columns.Add("k_investor", typeof(int));
                t.Columns.Add("oc", typeof(decimal));
                t.Columns.Add("oc_mena", typeof(decimal));

                //hledám jedinečné záznamy
                for (int i = 0; i < ArrayVybraneObjekty.Count; i++)
                {
                    for (int j = 0; j < Polozky.Count; j++)
                    {
                        DataRow[] rowsPoUnikat = ds.Tables[0].Select("k_etapa=" + ArrayVybraneObjekty[i] + "   and k_typ_sr=" + Polozky[j] + " and (oc>0 or oc_mena>0)");
                        if (rowsPoUnikat.Length > 0)
                        {
                            DataRow R = t.NewRow();
                            R["k_etapa"] = ArrayVybraneObjekty[i];
                            R["k_typ_sr"] = Polozky[j];
                            R["oc"] = 0;
                            R["oc_mena"] = 0;
                            for (int p = 0; p < rowsPoUnikat.Length; p++)
                            {
                                R["oc"] = Convert.ToDecimal(R["oc"]) + Convert.ToDecimal(rowsPoUnikat[p]["oc"]);
                                R["oc_mena"] = Convert.ToDecimal(R["oc_mena"]) + Convert.ToDecimal(rowsPoUnikat[p]["oc_mena"]);
                            }

                            t.Rows.Add(R);

                        }
                    }

                }
                // jedinečné hodnoty mám načteny

                DataSet dsNov = new DataSet();

                dsNov.Tables.Add(t);

                for (int i = 0; i < ArrayVybraneObjekty.Count; i++)
                {
                    for (int j = 0; j < Polozky.Count; j++)
                    {
                        DataRow[] rowsP = t.Select("k_etapa=" + Convert.ToInt32( ArrayVybraneObjekty[i]) + " and k_typ_sr=" + Convert.ToInt32(Polozky[j]) + "");
                        DataRow[] RowObj = dsBezRozpisu.Tables[0].Select("k_etapa=" + Convert.ToInt32(ArrayVybraneObjekty[i]) + " and k_typ_sr=" + Convert.ToInt32(Polozky[j]));
                        // Grid rows from 2 are the investors. Row 1 is Celkem and is not split.
                        for (int pom = 2; pom < FGRozpisHodnot.Rows.Count; pom++)
                        {

                            // The label in the name column is mapped back to the investor code.
                            DataRow[] rowsInv = dtInv_naz_zn.Select("nz_zn='" + FGRozpisHodnot[pom, 1].ToString().Trim() + "'");

                            if (rowsInv.Length > 0)
                            {
                                // kód investora
                                int pom_inv = Convert.ToInt32(rowsInv[0]["kod"]);


                                // Grid columns from 2 up to the last but one are the years.
                                for (int k = 2; k < FGRozpisHodnot.Cols.Count - 1; k++)
                                {
                                    if (Convert.ToDecimal(FGRozpisHodnot[pom, k]) != 0)
                                    {
                                        for (int l = 0; l < rowsP.Length; l++)
                                        {

                                            DataRow row1 = rowsP[l];
                                            DataRow r1 = Zaloha_ds.Tables[0].NewRow();
                                            r1["k_etapa"] = row1["k_etapa"];
                                            r1["k_typ_sr"] = row1["k_typ_sr"];
                                            r1["k_investor"] = pom_inv;
                                            // Header row 0 holds the column captions, which are
                                            // the year names.
                                            r1["rok"] = FGRozpisHodnot[0, k];
                                            // The variant's percentages apply to each object and
                                            // item. Example: a share of 12.5 on 8000 gives 1000.
                                            r1["oc"] = Convert.ToDecimal(row1["oc"]) * Convert.ToDecimal(FGRozpisHodnot[pom, k]) / 100;
                                            r1["oc_mena"] = Convert.ToDecimal(row1["oc_mena"]) * Convert.ToDecimal(FGRozpisHodnot[pom, k]) / 100;


                                            Zaloha_ds.Tables[0].Rows.Add(r1);
                                        }
                                    }

                                }

                            }
                        }
                        // The same rounding correction as in object mode, against the reference
                        // total of the pair.
                        if (rowsP.Length > 0)
                        {


                            decimal rozd_oc = Convert.ToDecimal(RowObj[0]["oc"]);
                            decimal rozd_oc_mena = Convert.ToDecimal(RowObj[0]["oc_mena"]);

                           

                            DataRow[] rA = Zaloha_ds.Tables[0].Select("k_etapa = " + rowsP[0]["k_etapa"].ToString().Trim() + " and  k_typ_sr = " + rowsP[0]["k_typ_sr"].ToString().Trim());

                            if (rA.Length>0)
                            {
                                foreach (DataRow row in rA)
                                {
                                    rozd_oc -= Convert.ToDecimal(row["oc"]);
                                    rozd_oc_mena -= Convert.ToDecimal(row["oc_mena"]);

                           


                                }
                            

                                if (rozd_oc != 0 || rozd_oc_mena != 0)
                                {
                                   
                                    rA[rA.Length - 1]["oc"] = Convert.ToDecimal(rA[rA.Length - 1]["oc"]) + rozd_oc;
                                    rA[rA.Length - 1]["oc_mena"] = Convert.ToDecimal(rA[rA.Length - 1]["oc_mena"]) + rozd_oc_mena;

                                    
                                }
                            }
                        }
                    }
                }
            }
            // From here on ds holds split rows with a year and an investor, and UlozenidoDB saves
            // them.
            ds = Zaloha_ds.Copy();

        }

        /// <summary>
        /// Lists the variant's investors plus any assigned targets outside the variant as code and
        /// "nazev - znacka" label. Arr_INV is refilled with the same codes.
        /// </summary>
        private void VratInvestory()
        {


            // The table is created new on each call, so labels from a previous mapping do not
            // remain.
            dtInv_naz_zn = new DataTable();
            dtInv_naz_zn.Columns.Add("kod", typeof(int));
            dtInv_naz_zn.Columns.Add("nz_zn", typeof(string));
            // The shared list is cleared in place, so every other reference to it sees the new
            // content.
            Arr_INV.Clear();
            foreach (DataRow row in ZnackyInv.Rows)
            {
                DataRow R = dtInv_naz_zn.NewRow();
                R["kod"] = row["kod"];
                // This label format must match the one the mapping page writes into nazev2,
                // because rows are matched by label.
                R["nz_zn"] = row["nazev"].ToString().Trim() + " - " + row["znacka"].ToString().Trim();
                dtInv_naz_zn.Rows.Add(R);


                if (!Arr_INV.Contains(row["kod"]))
                {
                    Arr_INV.Add(row["kod"]);
                }
            }

            foreach (DataRow row in dsPrirazeneINV.Tables[0].Rows)
            {

                // Targets that are not among the variant's investors are added, so they also get a
                // row in the percentage tables.
                if (!Arr_INV.Contains(row["kod2"]))
                {
                    DataRow R = dtInv_naz_zn.NewRow();
                    R["kod"] = row["kod2"];
                    R["nz_zn"] = row["nazev2"];
                    dtInv_naz_zn.Rows.Add(R);
                    Arr_INV.Add(row["kod2"]);
                }
            }
        }


        /// <summary>
        /// Saves the split. Investors not yet in the variant are added first. The stored values of
        /// the selected objects are deleted, and the new rows are written.
        /// </summary>
        private void UlozenidoDB()
        {
            ArrayList InvBezZnacek = new ArrayList();

            // Both names refer to the same list, so removing codes also shrinks Arr_INV.
            InvBezZnacek = Arr_INV;

            foreach (DataRow row in ZnackyInv.Rows)
            {
                // Arr_INV is the same list that is shrinking here, so the test checks codes that
                // are still left.
                if (Arr_INV.Contains(row["kod"]))
                {
                    InvBezZnacek.Remove(row["kod"]);

                }
            }

            // What remains are target investors outside the variant. They are added to it before
            // the values are written.
            if (InvBezZnacek.Count > 0)
            {
                MessageBox.Show(StringResource.GetString("strNoviInvestori"));
                modulSRControl.AktualniModulSR.ZmenInvestory(InvBezZnacek, null, _hlavni._kodVarianty);


            }

            ArrayVybraneObjekty = new ArrayList();
            VybraneObjekty(treeView1.Nodes[0]);

            // The old values of the checked objects are deleted first, so the rows written below
            // replace them.
            modulSRControl.AktualniModulSR.Smaz_Hodnoty_Objektu(ArrayVybraneObjekty);

            // Values are stored against the budget item row (zapis), found through the target item
            // code.
            ds.Tables[0].Columns.Add("k_psr", typeof(int));

            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // Several mapping rows can share a kod2. The first one supplies zapis.
                r["k_psr"] = dsPrirazenePolozky.Tables[0].Select("kod2=" + r["k_typ_sr"])[0]["zapis"];

            }

            // The target table expects k_partner and no k_typ_sr column.
            ds.Tables[0].Columns.Remove("k_typ_sr");
            ds.Tables[0].Columns["k_investor"].ColumnName = "k_partner";

            // The clone has the renamed columns and no rows. It receives only the rows of the
            // checked objects.
            DataTable missed = ds.Tables[0].Clone();

            // Only rows of the checked objects are saved, matching the deletion above.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (ArrayVybraneObjekty.Contains(row["k_etapa"]))
                {
                    missed.ImportRow(row);
                }
            }


            ds.Tables.Remove(ds.Tables[0]);
            // The filtered table takes the place of the full one, so the save sees only the
            // checked objects.
            ds.Tables.Add(missed);


            // The data is written to the split table by its name, r_sr_hodnoty_rozpis_eta.
            modulSRControl.AktualniModulSR.AktualizujDBSR(null, ds, "r_sr_hodnoty_rozpis_eta");
            // Formulas and coefficients are replaced only when the user ticks this box.
            if (checkBox1.Checked)
            {
                modulSRControl.AktualniModulSR.NahradVzorceAKoeficientyZKL(_hlavni._kodVarianty);
            }

            // Success is reported after the optional replacement of formulas and coefficients.
            MessageBox.Show(StringResource.GetString("strUspeshnyImport"));

        }

        /// <summary>
        /// Moves amounts from years outside the variant period to its nearest end. Example: for
        /// period 2020–2023, rows of 2019 become 2020 and rows of 2025 become 2023. This relies on
        /// Arr_Year being ascending.
        /// </summary>
        private void JesteJednaKontrolaObdobi()
        {

            // ArrYear_KL lists the years found in ds, then loses every year that lies inside the
            // period.
            VyberObdobizKL();
            for (int i = 0; i < Arr_Year.Count; i++)
            {
                if (ArrYear_KL.Contains(Arr_Year[i]))
                {
                    ArrYear_KL.Remove(Arr_Year[i]);
                }
            }
            // The user is told that periods were adjusted before the rows are changed.
            if (ArrYear_KL.Count > 0)
            {
                MessageBox.Show(StringResource.GetString("strJineObdobi"));
                for (int i = 0; i < ArrYear_KL.Count; i++)
                {
                    // Years before the start of the period are moved to its first year.
                    if (Convert.ToInt32(ArrYear_KL[i]) < Convert.ToInt32(Arr_Year[0]))
                    {

                        DataRow[] rows = ds.Tables[0].Select("rok=" + ArrYear_KL[i]);
                        foreach (DataRow row in rows)
                        {
                            row["rok"] = Arr_Year[0];
                        }
                    }
                    else if (Convert.ToInt32(ArrYear_KL[i]) > Convert.ToInt32(Arr_Year[Arr_Year.Count - 1]))
                    {

                        DataRow[] rows = ds.Tables[0].Select("rok=" + ArrYear_KL[i]);
                        foreach (DataRow row in rows)
                        {
                            row["rok"] = Arr_Year[Arr_Year.Count - 1];
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Editable cells per mode: both boxes allow only investor/year cells; years-only allows
        /// only Celkem-row year cells; investors-only allows only investor "celkem" cells; neither
        /// box allows nothing. The grand total and the name column are never editable.
        /// </summary>
        private void FGRozpisHodnot_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Several conditions can cancel the same edit, and none of them re-enables it. The
            // order of the checks therefore does not matter.
            if (e.Row == 1 && e.Col == FGRozpisHodnot.Cols.Count - 1)
            {
                e.Cancel = true;
            }
            if (e.Col == 1)
            {
                e.Cancel = true;
            }
            if (!cBInvestori.Checked && cBObdobi.Checked)
            {
                if (e.Col == FGRozpisHodnot.Cols.Count - 1 || e.Row > 1)
                {
                    e.Cancel = true;
                }
            }
            if (!cBObdobi.Checked && cBInvestori.Checked)
            {
                if (e.Row == 1 || e.Col < FGRozpisHodnot.Cols.Count - 1)
                {
                    e.Cancel = true;
                }
            }
            if (!cBObdobi.Checked && !cBInvestori.Checked)
            {
                e.Cancel = true;
            }

            if (cBObdobi.Checked && cBInvestori.Checked)
            {
                if (e.Row == 1 || e.Col == FGRozpisHodnot.Cols.Count - 1)
                {
                    e.Cancel = true;
                }
            }


        }

       
       
       


        /// <summary>
        /// Cancel closes the wizard without saving. The rows in ds may already have been remapped.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            this.Close();
        }


      
        /// <summary>
        /// Blocks every edit in the grid it is attached to.
        /// </summary>
        private void FGObjekty_BeforeEdit(object sender, RowColEventArgs e)
        {
            e.Cancel = true;
        }

        private void FGObjekty_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The flags control the mode switch. Leaving the variant mode with invalid percentages
        /// switches back to it and asks for a correction. Aktualizovat = false prevents the dialogs
        /// and recalculation from running again during that switch-back.
        /// </summary>
        private void rBVarianta_CheckedChanged(object sender, EventArgs e)
        {
            if (rBVarianta.Checked)
            {
                // Remembers that variant mode was entered, so leaving it with invalid data can
                // switch back.
                Prechod_Z_Varianty = true;

                if (Aktualizovat)
                {
                    // One grid applies to all objects in variant mode, so object selection is
                    // disabled.
                    treeView1.Enabled = false;
                    groupBox2.Text = StringResource.GetString("strRozpisHodnotVProcentechProVariantu");
                    // Declining keeps the previously computed variant table.
                    if (MessageBox.Show(this, StringResource.GetString("strVypocitatRozpisVarianty"), StringResource.GetString("strDotaz"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // Only the amounts of table 0 are recomputed from the checked objects.
                        // UkazData then converts them to percentages.
                        PrepocetJenVarianty();
                    }
                    this.UkazData();
                    this.PrepocetProcent_AfterEdit();
                    // The grand total cell and the name column get their fixed styles again after
                    // the check has restyled the grid.
                    FGRozpisHodnot.SetCellStyle(1, FGRozpisHodnot.Cols.Count - 1, FGRozpisHodnot.Styles["NeEditovat"]);
                    FGRozpisHodnot.Cols[1].Style = FGRozpisHodnot.Styles["Neaktivni"];
                }
            }

            else
            {
                if (storno)
                {
                    storno = false;
                    Aktualizovat = false;
                }
                else
                {
                    // Leaving variant mode requires consistent percentages.
                    Spravna_data = Kontrola_rozpis_Investoru() && Kontrola_rozpis_Obdobi();

                    if (Spravna_data)
                    {
                        Aktualizovat = true;
                        // The grid is repainted so that the styles set by the check show at once.
                        FGRozpisHodnot.Refresh();
                    }
                    else
                    {
                        Aktualizovat = false;
                        if (Prechod_Z_Varianty)
                        {
                            rBVarianta.Checked = true;
                            MessageBox.Show(StringResource.GetString("strOpravaDat"));
                        }
                    }
                }


            }
        }

        /// <summary>
        /// The variant split can be copied to each checked object before the object view is shown.
        /// </summary>
        private void rBObjekty_CheckedChanged(object sender, EventArgs e)
        {

            if (rBObjekty.Checked)
            {
                if (Aktualizovat)
                {
                    if (MessageBox.Show(this, StringResource.GetString("strChcetePrebratRozpisVarianty"), StringResource.GetString("strPrechodZVarianty"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // Each checked object's table is replaced by a copy of the variant
                        // percentages.
                        Zkopirovat_Data_Varianty_do_Objektu();
                    }
                    // Object mode has now been entered, so a later uncheck does not switch back.
                    Prechod_Z_Varianty = false;
                    treeView1.Enabled = true;
                    // The caption names the selected object, so a node with a Tag must be
                    // selected.
                    groupBox2.Text = StringResource.GetString("strRozpisHodnotVProcentechProObjekt") + ((DataRow)treeView1.SelectedNode.Tag)["znacka"].ToString().Trim() + " - " + ((DataRow)treeView1.SelectedNode.Tag)["nazev"].ToString().Trim();
                    Aktualizovat = true;
                    this.UkazData();
                    this.Spravna_data = PrepocetProcent_AfterEdit();
                    FGRozpisHodnot.SetCellStyle(1, FGRozpisHodnot.Cols.Count - 1, FGRozpisHodnot.Styles["NeEditovat"]);
                    FGRozpisHodnot.Cols[1].Style = FGRozpisHodnot.Styles["Neaktivni"];


                }


            }
            else
            {
                // Outside a pending switch-back, updates are allowed again.
                if (!Prechod_Z_Varianty)
                {
                    Aktualizovat = true;
                }
            }
        }

        /// <summary>
        /// Discards the edits. In variant mode all tables are rebuilt. In object mode only the
        /// selected object's amounts are reloaded, and UkazData turns them into percentages.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (rBVarianta.Checked)
            {
                // All tables are rebuilt, which also discards edits made in the per-object tables.
                VytvorTabulkuVypocet();
            }
            else
            {


                // Only the selected object's table is reset to raw amounts. The other objects keep
                // their edits.
                Nacist_Puvodni_Data_objektu();
            }

            UkazData();
            PrepocetProcent_AfterEdit();

            this.FGRozpisHodnot.SetCellStyle(1, this.FGRozpisHodnot.Cols.Count - 1, this.FGRozpisHodnot.Styles["NeEditovat"]);
            this.FGRozpisHodnot.Cols[1].Style = this.FGRozpisHodnot.Styles["Neaktivni"];

            
        }
       
        private void Nacist_Puvodni_Data_objektu() 
        {
            // The selected node's object code, which is also the name of its table.
            int v = Convert.ToInt32(((DataRow)treeView1.SelectedNode.Tag)["kod"]);
            DataTable d = dsRozpis.Tables[v.ToString().Trim()];
            DataRow R = d.Rows[0];
            // The Celkem row is recomputed first from every row of the object, whatever the
            // investor.
            R["celkem"] = 0;
          

            for (int i = 0; i < Arr_Year.Count; i++)
            {

                DataRow[] rows = ds.Tables[0].Select("rok=" + Arr_Year[i].ToString() + " and k_etapa=" + v);
                R[Arr_Year[i].ToString()] = 0;
                foreach (DataRow row in rows)
                {

                    R[Arr_Year[i].ToString()] = Convert.ToDecimal(R[Arr_Year[i].ToString()]) + Convert.ToDecimal(row["oc"]);
                    R["celkem"] = Convert.ToDecimal(R["celkem"]) + Convert.ToDecimal(row["oc"]);
                }
            }

            // dtInv_naz_zn is rebuilt, so the investor labels in the table can be resolved to
            // codes.
            VratInvestory();


            // Rows from 1 are the investors. Row 0 was handled above.
            for (int i = 1; i < d.Rows.Count; i++)
            {
                DataRow R1 = d.Rows[i];



                R1["celkem"] = 0;



                for (int j = 0; j < Arr_Year.Count; j++)
                {
                    // Each row's investor code is found by its label, so the labels must match
                    // dtInv_naz_zn exactly.
                    object Kod_Inv = dtInv_naz_zn.Select("nz_zn='" + R1["investor"] + "'")[0]["kod"];

                    DataRow[] rows = ds.Tables[0].Select("rok=" + Arr_Year[j].ToString() + " AND k_investor=" + Kod_Inv + " and k_etapa=" + v);
                    R1[Arr_Year[j].ToString()] = 0;
                    foreach (DataRow row in rows)
                    {





                        R1[Arr_Year[j].ToString()] = Convert.ToDecimal(R1[Arr_Year[j].ToString()]) + Convert.ToDecimal(row["oc"]);
                        R1["celkem"] = Convert.ToDecimal(R1["celkem"]) + Convert.ToDecimal(row["oc"]);

                    }

                }

            }

            // The reloaded amounts become the table's current state. UkazData then turns them into
            // percentages.
            dsRozpis.AcceptChanges();
        }
        
        /// <summary>
        /// Each checked object's table is replaced by a copy of the variant table under the
        /// object's code. Percentages therefore carry over unchanged.
        /// </summary>
        private void Zkopirovat_Data_Varianty_do_Objektu()
        {
            ArrayVybraneObjekty = new ArrayList();
            VybraneObjekty(treeView1.Nodes[0]);

            // Accepting changes first means the copies start without pending edits.
            dsRozpis.Tables[0].AcceptChanges();
            for (int i = 0; i < ArrayVybraneObjekty.Count; i++)
            {


                DataTable r = dsRozpis.Tables[0].Copy();
                r.TableName = ArrayVybraneObjekty[i].ToString().Trim();
                // Remove by name throws if no table has that name. Each checked object must
                // therefore already have its own table from VytvorTabulkuVypocet.
                dsRozpis.Tables.Remove(r.TableName);
                dsRozpis.Tables.Add(r);



            }
            // The copies already hold percentages. UkazData divides again by their Celkem total of
            // about 100, which leaves the values almost unchanged.
            UkazData();

            PrepocetProcent_AfterEdit();

            FGRozpisHodnot.SetCellStyle(1, FGRozpisHodnot.Cols.Count - 1, FGRozpisHodnot.Styles["NeEditovat"]);
            FGRozpisHodnot.Cols[1].Style = FGRozpisHodnot.Styles["Neaktivni"];
        }




        /// <summary>
        /// Blocks moving to another row or column while the data is invalid.
        /// </summary>
        private void FGObjekty_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            if (!prvniZmena)
            {
                if (Spravna_data)
                {
                    panel3.Visible = false;

                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strChybaData"));
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// While the data is invalid, the mode box cannot be changed; it snaps back to its last
        /// value.
        /// </summary>
        private void cBObdobi_CheckStateChanged(object sender, EventArgs e)
        {
            // Setting Checked back raises this handler again. The value then equals the stored
            // one, so nothing more happens.
            if (!Spravna_data)
            {
                if (cBObdobi.Checked != PuvodnicBObdobi)
                {
                    cBObdobi.Checked = PuvodnicBObdobi;
                    MessageBox.Show(StringResource.GetString("strChybaData"));

                }
            }
            else
            {
                // The new mode is accepted, and the grid is checked and restyled for it.
                PuvodnicBObdobi = cBObdobi.Checked;
                Spravna_data = PrepocetProcent_AfterEdit();
            }
        }

        /// <summary>
        /// Same rule as for cBObdobi.
        /// </summary>
        private void cBInvestori_CheckStateChanged(object sender, EventArgs e)
        {
            if (!Spravna_data)
            {
                if (cBInvestori.Checked != PuvodnicBInvestori)
                {
                    // The check box is set back to its last accepted state when the data is
                    // invalid.
                    cBInvestori.Checked = PuvodnicBInvestori;
                    MessageBox.Show(StringResource.GetString("strChybaData"));

                }
            }
            else
            {
                PuvodnicBInvestori = cBInvestori.Checked;
                // The new mode is accepted, and the grid is checked again under its rules.
                Spravna_data = PrepocetProcent_AfterEdit();
            }
        }


       
       
        private void FGInvestor_ComboCloseUp_1(object sender, RowColEventArgs e)
        {

        }

        /// <summary>
        /// A value picked from the DataMap arrives as a bare code without "-". It is copied into
        /// kod2 and replaced by its "nazev - znacka" label. Errors here are ignored.
        /// </summary>
        private void FGInvestor_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                // Every label contains " - ", so a value without a dash must be a code picked from
                // the drop-down.
                if (FGInvestor[FGInvestor.Row, 4].ToString().Trim().IndexOf("-", 0) == -1)
                {
                    int k = Convert.ToInt32(FGInvestor[FGInvestor.Row, 4]);

                    // The code goes into the hidden kod2 column, which the Next check and
                    // VratInvestory read.
                    FGInvestor[FGInvestor.Row, "kod2"] = FGInvestor[FGInvestor.Row, 4];
                    // The label is taken from the variant's investors. A code outside ZnackyInv
                    // throws, and the empty catch ignores that.
                    FGInvestor[FGInvestor.Row, 4] = ZnackyInv.Select("kod = " + k + "")[0]["nazev"].ToString().Trim() + " - " + ZnackyInv.Select("kod = " + k + "")[0]["znacka"].ToString().Trim();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Only leaf objects can be selected. Once editing has begun, switching objects is blocked
        /// until the current percentages are valid.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Nothing happens while the tree is being built.
            if (!nacitase)
            {
                // Inner nodes are not objects with their own split, so only leaves can be
                // selected.
                if (e.Node.Nodes.Count > 0)
                {
                    e.Cancel = true;
                }
                
                if (!prvniZmena)
                {
                    if (!Spravna_data)
                    {
                        MessageBox.Show(StringResource.GetString("strChybaData"));
                        e.Cancel = true;
                    
                    }
                }
            }
        }

        /// <summary>
        /// Loads the selected object's table. It aligns the total and rounds, then sets the decimal
        /// format in the same way as UkazData.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The grid is reloaded only after the initial setup is done and the tree is complete.
            if (!nacitase)
            {
                if (!prvniZmena)
                {
                    // The panel is hidden while the grid is rebound, then shown again at the end.
                    panel3.Visible = false;

                    groupBox2.Text = StringResource.GetString("strRozpisHodnotVProcentechProObjekt") + ((DataRow)treeView1.SelectedNode.Tag)["znacka"];

                    dtViewProcento = dsRozpis.Tables[((DataRow)treeView1.SelectedNode.Tag)["kod"].ToString().Trim()];
                    // Objects without rows in ds have no table, and then the panel stays hidden.
                    if (dtViewProcento == null)
                    {
                        return;
                    }
                    FGRozpisHodnot.DataSource = dtViewProcento;

                    
                    // The remainder is added and the data is checked before rounding. The cell
                    // styles therefore reflect unrounded values.
                    UpravaDat();
                    PrepocetProcent_AfterEdit();
                    int npr = ChytraTabulka();
                    String format = "##0.00";
                    if (npr > 2)
                    {
                        for (int u = 3; u <= npr; u++)
                        {
                            format += "0";
                        }
                    }

                    for (int k = 2; k < FGRozpisHodnot.Cols.Count; k++)
                    {


                        FGRozpisHodnot.Cols[k].Format = format;
                        FGRozpisHodnot.Cols[k].Width = 40 + npr * 8;
                    }
                    this.FGRozpisHodnot.SetCellStyle(1, this.FGRozpisHodnot.Cols.Count - 1, this.FGRozpisHodnot.Styles["NeEditovat"]);
                    this.FGRozpisHodnot.Cols[1].Style = this.FGRozpisHodnot.Styles["Neaktivni"];
                    // The panel shows again once the new table is bound and formatted.
                    this.panel3.Visible = true;
                }
            }
        }

        private void btnVsechny_Click(object sender, EventArgs e)
        {
            // vshechno1 is set while everything is checked or cleared in bulk.
            vshechno1 = true;
            // The tree has a single root, so this loop visits the whole tree.
            foreach (TreeNode node in treeView1.Nodes)
            {


                nastavCheck(node, true, true);


            }

            // The root is checked last, after all its descendants have been set.
            treeView1.Nodes[0].Checked = true;
            vshechno1 = false;
        }

        private void btnInverze_Click(object sender, EventArgs e)
        {
            // Inversion starts from the root and toggles every leaf object.
            NastavCheckProInverzi(treeView1.Nodes[0]);
        }

        private void btnNic_Click(object sender, EventArgs e)
        {
            vshechno1 = true;
            foreach (TreeNode node in treeView1.Nodes)
            {


                // Every node is cleared, in the same way as everything is checked in
                // btnVsechny_Click.
                nastavCheck(node, false, true);


            }

            treeView1.Nodes[0].Checked = false;
            vshechno1 = false;
        }

        private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {

        }

        private void WizardKL_SizeChanged(object sender, EventArgs e)
        {
            // Each resize saves the whole layout once the constructor has finished.
            this.UlozKonfiguraci();
        }

        private void WizardKL_LocationChanged(object sender, EventArgs e)
        {
            // Each move saves the whole layout once the constructor has finished.
            this.UlozKonfiguraci();
        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Dragging any of the three splitters saves all three positions together with the
            // window bounds.
            this.UlozKonfiguraci();
        }

        private void splitter2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.UlozKonfiguraci();
        }

        private void splitter3_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.UlozKonfiguraci();
        }
        #endregion         
}
}
