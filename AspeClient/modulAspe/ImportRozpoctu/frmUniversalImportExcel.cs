/*
 * Imports one or more Excel workbooks, or a workbook held in memory, into a form where the rows
 * get marked by type before they are imported or priced. Setting VstupniExcel or BigData starts
 * the load at once through NactiVstupniExcelDoUIE. That method runs nactiVstupniExcel on a worker
 * thread while a modal progress window blocks the UI thread. In pricing mode it first builds
 * gridDesktop3 on the UI thread through NastavGridProOceneni. The constructor sets both Aspose
 * licenses before InitializeComponent, then creates the row-type background styles, fills the
 * object, building-part and item grids, and reads the user configuration. RezimOceneni, and any
 * other flag the load reads, must be set before VstupniExcel or BigData, because those setters
 * start the load immediately. A failed or cancelled load ends with the form closing itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Forms;
using System.IO;
using System.Data.SqlClient;
using AspeClient.SdileneCtrls.Buttons;
using Aspose.Cells.GridDesktop;
using Aspose.Cells;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using C1.Win.C1TrueDBGrid;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Reflection;
using System.Globalization;
using System.Resources;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using AspeClient;
using Style = Aspose.Cells.GridDesktop.Style;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    /// <summary>
    /// Form for Import general Excel
    /// </summary>
    public partial class frmUniversalImportExcel : AspeClient.Tools.AspeBaseForm
    {
        private int indexRadku = 0; //Nastavení aktuálního indexu řádku přeneseného do procedury 
        /// <summary>
        /// boolean value whether am in the process of loading upload Excel or not
        /// </summary>
        private bool probihaNacitaniExcelu = false;  //true probíhá načítání uploadovaného Excelu
        private bool vybranObarvenyRadek = false;   //true řádek je obarven
        private bool oknoMaximalizovano = false;    //true okno je maximalizváno
        private int pametFormWidth = 0; //šířka formuláře pro ochranu před maximalizací
        private int pametFormHeight = 0; //výška formuláře pro ochranu před maximalizací
        private bool kontrolaProvedena = false; //true proběhla kontrola CTRL X
        /// <summary>
        /// Set back to false on the UI thread just before the worker starts, and again when the
        /// worker's work method begins, so a value left by an earlier load does not carry over.
        /// </summary>
        private bool th_end = false;
        /// <summary>
        /// string progress status
        /// </summary>
        private string hlaska_progressu = "";   
        private MsgTextBox msg = null;
        /// <summary>
        /// message ArrayList
        /// </summary>
        private List<string> zprava = null;
        /// <summary>
        /// Helper for import free Excel
        /// </summary>
        private IImportHelper _impHelper;
        /// <summary>
        /// is there need for saving
        /// </summary>
        private bool Ulozit = false;    
        /// <summary>
        /// true není možné spárovat všechny sloupce
        /// </summary>
        private bool nesparPol = false; 
        private bool nalezenaKritickaChyba = false; //byla nalezena kritická chyba
        private bool nalezenoVarovani = false;  //bylo nalezeno varování
        private System.Collections.ArrayList IsolateStorageStavy = new System.Collections.ArrayList();
        private bool nacitaSeKonfigurace = false;   //nacitá se konfigurace 
        private object obj_konfig;      
        /// <summary>
        /// byla nastavena konfigurace
        /// </summary>
        private bool confReadSucc = false;
        /// <summary>
        /// šablona vybrána z ComboBoxu
        /// </summary>
        private bool sablonaZComboBoxu = false;
        /// <summary>
        /// probíhá ukládání do paměti
        /// </summary>
        private bool probihaUkladaniDoPameti = false; 
        private int dataGridViewRowIndex = 0;   //hodnota dataGridView vybraného řádku
        /// <summary>
        /// tabulka Objekt ZBV
        /// </summary>
        private DataTable dtObjektyZBV;        
        /// <summary>
        /// tabulka Stavebni dil ZBV
        /// </summary>
        private DataTable dtSDZBV;  
        /// <summary>
        /// tabulka Polozky ZBV
        /// </summary>
        private DataTable dtPolozkyZBV;       
        /// <summary>
        /// pozadi polozky
        /// </summary>
        private Style polozkaBackgroudStyle;
        /// <summary>
        /// pozadi navazujici polozky
        /// </summary>
        private Style navazujiciPolozkaBackgroudStyle;
        /// <summary>
        /// pozadi stavebni dil
        /// </summary>
        private Style stavebniDilBackgroudStyle;
        /// <summary>
        /// pozadi objekt
        /// </summary>
        private Style objektBackgroudStyle;
        /// <summary>
        /// pozadi popis
        /// </summary>
        private Style popisBackgroudStyle;
        /// <summary>
        /// pozadi VV
        /// </summary>
        private Style vykazVymerBackgroudStyle;
        /// <summary>
        /// pozadi TS
        /// </summary>
        private Style TechSpecBackgroudStyle;
        /// <summary>
        /// pozadi volny radek
        /// </summary>
        private Style volnyBackgroudStyle;
        /// <summary>
        /// modul rozpocet
        /// </summary>
        private ImodulRozpocet modulR = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
        /// <summary>
        /// typy Radku
        /// </summary>        
        private System.Data.DataTable DtMapaTypuRadku = new System.Data.DataTable();  
        /// <summary>
        /// puvodni obarveni radku
        /// </summary>
        private DataTable DtPuvodniObarveniRadku = new System.Data.DataTable();   
        /// <summary>
        /// dt kontrola
        /// </summary>
        private DataTable dtKontrola = new System.Data.DataTable(); 
        /// <summary>
        /// sloupece objekt
        /// </summary>
        private ArrayList pametSloupceObjekt = new ArrayList(); 
        /// <summary>
        /// sloupce stavebni dil
        /// </summary>
        private ArrayList pametSloupceSD = new ArrayList(); 
        /// <summary>
        /// sloupce polozka
        /// </summary>
        private ArrayList pametSloupcePolozka = new ArrayList();                
        /// <summary>
        /// start end rows cols VV
        /// </summary>
        private ArrayList pametStartEndRowColVV = new ArrayList();                
        /// <summary>
        /// matrice pole objekt
        /// </summary>
        private ArrayList MatriceObjekt = new ArrayList();             
        /// <summary>
        /// matrice pole objekt rada 1
        /// </summary>
        private ArrayList MatriceObjekt1 = new ArrayList();             
        /// <summary>
        /// matrice pole objekt rada 2
        /// </summary>
        private ArrayList MatriceObjekt2 = new ArrayList();             
        /// <summary>
        /// matrice pole objekt rada 3
        /// </summary>
        private ArrayList MatriceObjekt3 = new ArrayList();             
        /// <summary>
        /// matrice pole objekt rada 4
        /// </summary>
        private ArrayList MatriceObjekt4 = new ArrayList();             
        /// <summary>
        /// matrice pole SD
        /// </summary>
        private ArrayList MatriceStavebniDil = new ArrayList();   
        /// <summary>
        /// matrice pole Polozka
        /// </summary>
        private ArrayList MatricePolozka = new ArrayList();                     
        /// <summary>
        /// matrice pole navazujici Polozka
        /// </summary>
        private ArrayList MatriceNavazujiciPolozka = new ArrayList();                     
        /// <summary>
        /// matrite pole Popis polozky
        /// </summary>
        private ArrayList MatricePopisPol = new ArrayList();                    
        /// <summary>
        /// matric pole Vykaz vymer
        /// </summary>
        private ArrayList MatriceVykazVymer = new ArrayList();             
        /// <summary>
        /// matrice pole TS
        /// </summary>
        private ArrayList MatriceTechSpecifikace = new ArrayList(); 
        /// <summary>
        /// max sloupec
        /// </summary>
        private ArrayList pametMaxSloupec = new ArrayList();                         
        /// <summary>
        /// max radek
        /// </summary>
        private ArrayList pametMaxRadek = new ArrayList();                           
        /// <summary>
        /// oceneni kody polozek
        /// </summary>
        private ArrayList oceneniKodyPolozek = new ArrayList();                 
        /// <summary>
        /// oceneni kody polozek navazujicich
        /// </summary>
        private ArrayList oceneniKodyPolozekNavazujicich = new ArrayList();
        #region item
        /// <summary>
        /// item
        /// </summary>
        public string Path = "";
        /// <summary>
        /// sablony
        /// </summary>
        private DataTable DtSablony = new System.Data.DataTable();
        /// <summary>
        /// sablony Grid Sesity
        /// </summary>
        private DataTable DtSablonyGridSesity = new System.Data.DataTable();
        /// <summary>
        /// timer
        /// </summary>
        private System.Timers.Timer myTimer = new System.Timers.Timer();

            #region nazvy uroven
            /// <summary>
            /// objekty uroven 1
            /// </summary>
            private string strUIObjektyUroven1 = "";
            /// <summary>
            /// objekty uroven 2
            /// </summary>
            private string strUIObjektyUroven2 = "";
            /// <summary>
            /// objekty uroven 3
            /// </summary>
            private string strUIObjektyUroven3 = "";
            /// <summary>
            /// objekty uroven 4
            /// </summary>
            private string strUIObjektyUroven4 = "";
            /// <summary>
            /// objekty uroven 5
            /// </summary>
            private string strUIObjektyUroven5 = "";
            #endregion
        #endregion
        
        /// <summary>
        /// start row col   
        /// </summary>
        private int startRowCol = -1;
        /// <summary>
        /// end row col
        /// </summary>
        private int endRowCol = -1;
        /// <summary>
        /// column Sablona
        /// </summary>
        private DataGridViewComboBoxColumn ColumnSablona = new DataGridViewComboBoxColumn();
                
        /// <summary>
        /// databaze pro posledni data
        /// </summary>
        private string dataExcelPamet = "";
        
        private bool provedNastaveniSplitter = true;
        /// <summary>
        /// vstupni Excely
        /// </summary>
        private string[] vstupniExcely;
        /// <summary>
        /// array Vstupni Excel
        /// </summary>
        public string[] VstupniExcel
        {
            // The form keeps the caller's array itself, not a copy, and sorts it in place, so the
            // caller's array is reordered too. A null array makes Array.Sort throw before any
            // loading happens.
            set
            {
                vstupniExcely = value;
                // Sorts with the invariant culture rather than by ordinal, so for example "a.xlsx"
                // comes before "B.xlsx", where an ordinal sort would put "B.xlsx" first. In
                // pricing mode the sheets of several files are imported in this sorted order.
                Array.Sort(vstupniExcely, StringComparer.InvariantCulture);
                // The load starts here, synchronously from the setter, so rezimOceneni and the
                // other flags must already hold their final values when this property is assigned.
                NactiVstupniExcelDoUIE();
            }
        }
        private int indexSesituDodavkaMontaz = -1;
        private string nazevNoveSablony = "";
        private int kodSablona = -1;
        private string dataExcelOcenDoc = "";
        /// <summary>
        /// kod varianty
        /// </summary>
        private int kodVarianty = -1;
        /// <summary>
        /// existuje dodavka montaz
        /// </summary>
        private bool existujeDodavkaMontaz = false;    
        /// <summary>
        /// rozpracovana data
        /// </summary>
        private bool rozpracovanaData = false; 
        
        /// <summary>
        /// existuje dodavka montaz
        /// </summary>
        public bool ExistujeDodavkaMontaz
        {
            get
            {
                return existujeDodavkaMontaz;
            }
        }

        /// <summary>
        /// processed data
        /// </summary>
        public bool RozpracovanaData
        {
            set
            {
                rozpracovanaData = value;
            }
        }
        /// <summary>
        /// rezim Oceneni
        /// </summary>
        private bool rezimOceneni = false;
       /// <summary>
       /// rezim Oceneni
       /// </summary>
       public bool RezimOceneni
        {
            // NactiVstupniExcelDoUIE reads this flag to decide whether to build gridDesktop3 first
            // and whether to stop the autosave timer on cancel, so it has no effect if set after
            // VstupniExcel or BigData.
            set
            {
                rezimOceneni = value;
            }
        }
        /// <summary>
        /// import ZBV
        /// </summary>
        private bool importZBV = false;
        /// <summary>
        /// import ZBV
        /// </summary>
        public bool ImportZBV
        {
            // The setter applies every layout change below on any assignment, including false;
            // only the stored flag depends on the value, so assigning false does not restore the
            // default layout.
            set
            {
                importZBV = value;

                // Replaces the caption of the import button and of label2 with the ZBV resource
                // strings, then moves and resizes label2 to fit the new text.
                buttonImportovatRozpocet.Text = StringResource.GetString("strUIImportovatZBV");
                label2.Text = StringResource.GetString("strUIZBV");
                label2.Location = new Point(24, 9);
                label2.Size = new Size(57, 24);

                // Hides the follow-on item button and moves the remaining marking buttons up to
                // fill its place. They step down by 30 pixels (121, 151, 181, 211), then a wider
                // gap leads to the second group at 262, 292, 322 and 352.
                buttonNavazujiciPolozka.Visible = false;
                buttonPopisPol.Location = new Point(4, 121);
                buttonVykazVymerPol.Location = new Point(4, 151);
                buttonTechnickaSpecPol.Location = new Point(4, 181);
                buttonVolnyRadek.Location = new Point(4, 211);
                buttonDooznacitAutomaticky.Location = new Point(4, 262);
                buttonOdznacRadek.Location = new Point(4, 292);
                buttonZrusitVybranaOznaceni.Location = new Point(4, 322);
                buttonZrusitVsechnaOznaceni.Location = new Point(4, 352);

                // Shrinks the expander to 383 pixels high so that it ends just below the last
                // moved button instead of leaving the space of the hidden one.
                dropDownPanel2.Size = new Size(275, 383);
                // Indexing rows 18 and 19 requires the item grid to hold at least 20 rows at this
                // point; with fewer rows this throws ArgumentOutOfRangeException.
                dataGridViewPolozka.Rows[18].Visible = false;
                dataGridViewPolozka.Rows[19].Visible = false;

                // Limits what the user can type to 10 characters for the mark and 60 for the name
                // in ZBV mode.
                aspeTextBoxZnackaZak.MaxLength = 10;
                aspeTextBoxNazevZak.MaxLength = 60;
            }
        }
        
        /// <summary>
        /// data groupware document
        /// </summary>
        public string DataExcelOcenDoc
        {
            get{return dataExcelOcenDoc;}
            set{dataExcelOcenDoc = value;}
        }
        /// <summary>
        /// kod variantni
        /// </summary>
        public int KodVarianty
        {
            set{kodVarianty = value;}
        }

        

        /// <summary>
        /// array data
        /// </summary>
        private byte[] bigData;
        /// <summary>
        /// array data
        /// </summary>
        public byte[] BigData
        {
            // Loads a workbook from raw bytes instead of from files; like VstupniExcel it starts
            // the load immediately.
            set
            {
                bigData = value;
                // A one-element array holding an empty string keeps the checks on
                // vstupniExcely.Length working: NastavGridProOceneni then takes the in-memory
                // branch, and the autosave check in NactiVstupniExcelDoUIE sees one input rather
                // than none.
                vstupniExcely = new string[] { "" };
                NactiVstupniExcelDoUIE();
            }
        }
        /// <summary>
        /// obecny import zrusen
        /// </summary>
        private bool obecnyImportZrusen = false; 
        /// <summary>
        /// obecny import zrusen
        /// </summary>
        public bool ObecnyImportZrusen
        {
            get { return obecnyImportZrusen; }
        }

        /// <summary>
        /// Stavby znacka
        /// </summary>
        /// <!-- Stavby znacka -->
        public string ZnackaStavby
        {
            set { this.aspeTextBoxZnackaZak.Text = value; }
        }
        /// <summary>
        /// Stavby nazev
        /// </summary>
        /// <!-- Stavby nazev -->
        public string NazevStavby
        {
            set { this.aspeTextBoxNazevZak.Text = value; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonZrusitVsechnaOznaceni;
        private System.Windows.Forms.Button buttonZrusitVybranaOznaceni;
        private System.Windows.Forms.Button buttonPolozka;
        private System.Windows.Forms.Button buttonStavebniDil;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabPageControl1;
        private System.Windows.Forms.TabPage tabPageListy;
        private AspeClient.Tools.mySplitter mySplitter1;
        private System.Windows.Forms.Button buttonOdznacitVsechnyListy;
        private System.Windows.Forms.Button buttonOznacVsechnyListy;
        private System.Windows.Forms.Button buttonInvertovatOznaceniListu;
        private System.Windows.Forms.TabPage tabPageSablony;
        private System.Windows.Forms.Button buttonSmazSablonu;
        private System.Windows.Forms.Button buttonNactiSablonu;
        private System.Windows.Forms.DataGridView dataGridViewSablony;
        private System.Windows.Forms.Button buttonNovaSablona;
        private System.Windows.Forms.Button buttonNavazujiciPolozka;
        private System.Windows.Forms.Button buttonOdznacRadek;
        private Aspose.Cells.GridDesktop.GridDesktop gridDesktop1;
        private Aspose.Cells.GridDesktop.GridDesktop gridDesktop2;
        /// <summary>
        /// In pricing mode NastavGridProOceneni assigns a brand-new GridDesktop to this field,
        /// discarding whatever it held before.
        /// </summary>
        private Aspose.Cells.GridDesktop.GridDesktop gridDesktop3;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel2;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel3;
        private System.Windows.Forms.Panel panel6;
        private SdileneCtrls.TextBoxs.AspeTextBox2 aspeTextBoxNazevZak;
        private System.Windows.Forms.Label label3;
        private SdileneCtrls.TextBoxs.AspeTextBox2 aspeTextBoxZnackaZak;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TabPage tabPageHistorie;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private AspeClient.Tools.mySplitter mySplitter2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private SdileneCtrls.TextBoxs.AspeTextBox atbPocetOznacenychListu;
        private SdileneCtrls.TextBoxs.AspeTextBox atbCelkovyPocetListu;
        private SdileneCtrls.Buttons.DropDownButton ddbObjekt;
        private System.Windows.Forms.Button buttonVykazVymerPol;
        private System.Windows.Forms.Button buttonPopisPol;
        private System.Windows.Forms.Button buttonTechnickaSpecPol;
        private System.Windows.Forms.Button buttonVolnyRadek;
        private System.Windows.Forms.Button buttonDooznacitAutomaticky;
        private System.Windows.Forms.DataGridView dataGridViewObjekt;
        private System.Windows.Forms.DataGridView dataGridViewSD;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label lVyberUmisteniSloupce;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel4;
        private System.Windows.Forms.DataGridView dataGridViewPolozka;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView dataGridViewSesity;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Button buttonImportovatRozpocet;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel12;
        private SdileneCtrls.TextBoxs.AspeTextBox atbStavovyRadek;
        private System.Windows.Forms.Button buttonUlozitSablonu;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label lBunka;
        private C1TrueDBGrid c1TrueDBGrid1;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel17;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbGridVyslednyExcel;
        private System.Windows.Forms.Button buttonUlozit;
        private System.Windows.Forms.Button buttonOcenit;
        private SdileneCtrls.TextBoxs.AspeCheckBox achbDODBezMON;
        private System.Windows.Forms.Label lDni;
        private System.Windows.Forms.Label lMin;
        private System.Windows.Forms.NumericUpDown nudDobaUchovaniDat;
        private System.Windows.Forms.Label lDobaUchovaniDat;
        private System.Windows.Forms.Label lIntervalUkladani;
        private System.Windows.Forms.NumericUpDown nudIntervalUkladani;
        private SdileneCtrls.TextBoxs.AspeCheckBox achbPrubezneUkladani;
        private System.Windows.Forms.Button bAktualizovat;
        private System.Windows.Forms.Button bUlozit;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonImport;

        /// <summary>
        /// Builds gridDesktop3 for pricing mode from the same inputs as the main load. A single
        /// file or the in-memory bytes are imported whole; several files are merged sheet by sheet.
        /// Any exception cancels the import through obecnyImportZrusen, which the caller checks.
        /// </summary>
        private void NastavGridProOceneni()
        {
            // A fresh grid on every call means that a second load never keeps sheets from the
            // first.
            gridDesktop3 = new GridDesktop();
            FileStream fs = null;
            try
            {
                // A non-null bigData wins over the file list, because BigData has already replaced
                // vstupniExcely with a single empty name, which could not be opened as a file.
                if (vstupniExcely.Length == 1 || bigData != null)
                {
                    if (bigData == null)
                    {
                        fs = System.IO.File.OpenRead(vstupniExcely[0]);
                        gridDesktop3.ImportExcelFile(fs);
                    }
                    else
                    {
                        MemoryStream ms = new MemoryStream(bigData);
                        gridDesktop3.ImportExcelFile(ms);
                    }
                }
                else
                {
                    // This second grid is used only to count each file's sheets; the sheets
                    // themselves are imported into gridDesktop3 by file name and index.
                    GridDesktop gridDesktop4 = new GridDesktop();
                    int sheetsCount;
                    foreach (string excelName in vstupniExcely)
                    {
                        // fs is reused for every file, so the previous file's stream is closed
                        // here before the next is opened; the finally block closes the last one.
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        fs = System.IO.File.OpenRead(excelName);
                        // Clear resets the counting grid so that each file's count is not mixed
                        // with the sheets of earlier files.
                        gridDesktop4.Clear();
                        gridDesktop4.ImportExcelFile(fs);
                        sheetsCount = gridDesktop4.Worksheets.Count;

                        // Each sheet is imported separately into gridDesktop3. For two files with
                        // 2 and 3 sheets this loop runs 2 + 3 = 5 imports in total.
                        for (int j = 0; j < sheetsCount; j++)
                        {
                            gridDesktop3.ImportExcelFile(excelName, j);
                        }
                    }
                    // Drops the worksheet at index 0 once every file's sheets are imported; this
                    // runs only on the multi-file path.
                    gridDesktop3.Worksheets.Remove(0);
                }
            }
            catch
            {
                // Any failure while opening or importing a file ends here: the user sees a
                // message, and the flags are set so that the caller closes the form.
                MessageBox.Show(StringResource.GetString("strUIChybaOtevreniSouboruExcel"), StringResource.GetString("strASPE"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Unhooking the FormClosing handler means that the Close() which the caller issues
                // next does not run frmUniversalImportExcel_FormClosing.
                this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.frmUniversalImportExcel_FormClosing);
                obecnyImportZrusen = true;
            }
            finally
            {
                // Closes the last stream opened, whether the imports succeeded or threw.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// nacteni vstupnich Excelu do formulare ve vlakne s progressem
        /// </summary>
        private void NactiVstupniExcelDoUIE()
        {
            // Pricing mode builds gridDesktop3 synchronously on the UI thread first. If that
            // fails, the form closes and returns before any worker thread or progress window is
            // created.
            if (rezimOceneni)
            {
                NastavGridProOceneni();
                if (obecnyImportZrusen)
                {
                    this.Close();
                    return;
                }
            }

            // Captured on the UI thread and handed to ObecnyThread, so the worker can put the same
            // "ASPE" value back into its own call context (see threadNactiVstupniExcelDoUIE).
            object context = CallContext.GetData("ASPE");
            th_end = false;
            AspeClient.SdileneCtrls.PS.ObecnyThread vlakno = new AspeClient.SdileneCtrls.PS.ObecnyThread(context);
            // OperaceProved carries the actual load, threadNactiVstupniExcelDoUIE; OperaceHotova
            // is wired to VlaknoHotovo for when that work ends.
            vlakno.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(threadNactiVstupniExcelDoUIE);
            vlakno.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(VlaknoHotovo);
            Thread thread = new Thread(new ThreadStart(vlakno.Starter));
            // The worker gets the application's current culture for both formatting and UI
            // resources, so that numbers and strings it produces match the UI thread.
            string culture = SdileneObjekty.VratAktualniCulture();
            thread.CurrentCulture = new CultureInfo(culture);
            thread.CurrentUICulture = new CultureInfo(culture);
            thread.Start();

            // The progress window runs in infinite mode. DoSomeWorkZalozHarm is queued on the
            // thread pool with the window as its state, and hlaska_progressu is set just before it
            // is queued.
            AspeClient.SdileneCtrls.Progress.ProgressWindow progress = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
            hlaska_progressu = StringResource.GetString("strUIProbihaNacitaniExcelu");
            progress.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), progress);
            // ShowDialog blocks this method until the progress window closes, so the cancellation
            // check below runs only after that.
            progress.ShowDialog(this);

            // When the load was cancelled, the autosave timer is stopped only outside pricing
            // mode, with autosave checked and at least one input entry; then the form closes
            // itself.
            if (obecnyImportZrusen)
            {
                if (!rezimOceneni && achbPrubezneUkladani.Checked && vstupniExcely.Length != 0)
                {
                    myTimer.Stop();
                }
                this.Close();
            }
        }

        /// <summary>
        /// vlakno nacteni vstupniho Excelu
        /// </summary>
        private void threadNactiVstupniExcelDoUIE(object context, object status)
        {
            // Runs on the worker thread, so everything nactiVstupniExcel does runs off the UI
            // thread while the progress window is shown.
            th_end = false;
            // Restores the call context value captured on the UI thread before any code that reads
            // it runs on this thread.
            CallContext.SetData("ASPE", context);
            nactiVstupniExcel();
        }


        /// <summary>
        /// konstruktor
        /// </summary>
        /// <!-- konstruktor -->
        public frmUniversalImportExcel()
        {
            // Both license files are read as embedded resources from the assembly that holds the
            // Resource type. GetManifestResourceStream returns null for a resource name it cannot
            // find.
            Assembly assembly = Assembly.GetAssembly(typeof(Resource));
            Stream st = assembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            Stream s = assembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");

            //set license for GridDesktop
            Aspose.Cells.GridDesktop.License license_GridDesktop = new Aspose.Cells.GridDesktop.License();
            // Both licenses are set before InitializeComponent, so the GridDesktop controls
            // created there are already licensed.
            license_GridDesktop.SetLicense(st);

            //set license for Cells
            Aspose.Cells.License myLicense = new Aspose.Cells.License();
            myLicense.SetLicense(s);

            InitializeComponent();

            // The rest of the setup runs only at run time; in the designer, only the licenses and
            // InitializeComponent run.
            if (System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                NastaveniStringu();

                //Uvodni Nastaveni
                navazujiciPolozkaBackgroudStyle = new Style(gridDesktop1);
                polozkaBackgroudStyle = new Style(gridDesktop1);
                stavebniDilBackgroudStyle = new Style(gridDesktop1);
                objektBackgroudStyle = new Style(gridDesktop1);
                popisBackgroudStyle = new Style(gridDesktop1);
                vykazVymerBackgroudStyle = new Style(gridDesktop1);
                TechSpecBackgroudStyle = new Style(gridDesktop1);
                volnyBackgroudStyle = new Style(gridDesktop1);

                //Nastaveni povolení duplikace názvů objektů
                ddbObjekt.ObecnyImportExcel = true;

                //Naplneni gridu OBJEKT; SD; POLOZKA
                NaplnSeznamRadkuObjekt();
                // Fills the building-part grid and the item grid after the object grid. The
                // ImportZBV setter later indexes rows 18 and 19 of the item grid, so those rows
                // must exist after NaplnSeznamRadkuPolozka has run.
                NaplnSeznamRadkuSD();
                NaplnSeznamRadkuPolozka();

                //nacteni konfigurace uživatele
                nactiKonfiguraci();

            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
