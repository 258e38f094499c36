/*
 * Lists the addenda of an Etapa element in a read-only DataGrid and turns the user's row selection
 * into report parameters. NaplnDodatky fetches a two-table DataSet from IEtapa.VratDodatky. It
 * copies the addenda in table 1 into a separate grid table of display columns, looking up each
 * addendum's parent in table 0 by kod, and builds a column style for every grid column. Selection
 * is handled by hand: MouseDown snapshots the hit row and the current selection, MouseUp
 * re-applies Shift and Ctrl logic, and the three buttons select all, clear, or invert.
 * DejParametry packs the chosen addendum codes and the active code into a one-row table. In
 * investment-proposal mode, the grid also reports the state of the current row to the hlavni
 * object. Once oznacovaniRadku has set either lock flag, the bulk selection methods do nothing.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.modulAspe;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// A parameter panel whose mode is fixed by the constructor used: the plain mode lists only
    /// investment addenda, sorted by znacka, while the NavrhInv mode lists every addendum with
    /// extra type, approval and optionally JRBU columns.
    /// </summary>
    public class ucObecnyGridDodatky : UserControl, IParametrySestavy
    {
        /// <summary>
        /// Number of rows in the grid table built by the last NaplnDodatky call; every row loop and
        /// the last-row selection use it as the bound.
        /// </summary>
        private int radek;
        private bool rowSelected;
        /// <summary>
        /// Set by MouseDown only for a left click on a data cell; MouseUp does nothing unless it is
        /// true.
        /// </summary>
        private bool proceedSelect;
        private int rowIndex;
        /// <summary>
        /// Anchor row for Shift-click ranges; MouseUp updates it on every click except a
        /// Shift-click that extends an existing selection.
        /// </summary>
        private int lastHitedRow;
        /// <summary>
        /// Indices of the rows that were selected when the mouse went down, taken before the grid's
        /// own click handling runs.
        /// </summary>
        private ArrayList alRows;

        private Panel panel1;
        public Button button1;
        public Button button2;
        public Button button3;
        private System.Windows.Forms.DataGrid dataGridDodatky;
        private GroupBox groupBox1;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Lock flags stored by oznacovaniRadku; while either is true, OznacitVse, OdznacitVse and
        /// OznacVybrane return without touching the selection.
        /// </summary>
        private bool pametUzavren;
        private bool pametUzavren2;

        /// <summary>
        /// Pokud je parametr prvni navrh investice true.
        /// </summary>
        private bool _NavrhInv;

        /// <summary>
        /// When true, NaplnDodatky adds a JRBU column and the feedback code also reports that
        /// column to hlavni.
        /// </summary>
        private bool _PouzivatJRBU;

        /// <summary>
        /// Vlastni prvek
        /// </summary>
        private object hlavni;

        /// <summary>
        /// Set only when NaplnDodatky receives an Etapa; oznacovaniRadku casts it back to IEtapa to
        /// reload the addenda.
        /// </summary>
        private IPrvek prvek;
        /// <summary>
        /// Addenda DataSet kept after loading; VyberDodatkyDoVybraneho reads dat_vyprac from its
        /// table 1, and OznacPrvniradek needs it loaded first.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Id dodatku ze kterego prichazime
        /// </summary>
        private int aktivni;
        public Control GetOptionalTab()
        {
            return null;
        }
        public bool _PametUzavren
        {
            get
            {
                return pametUzavren;
            }
        }
        public bool _PametUzavren2
        {
            get
            {
                return pametUzavren2;
            }
        }
        /// <summary>
        /// Chooses how VyberDodatkyDoVybraneho finds its target row: true takes the first selected
        /// row, false takes the current row.
        /// </summary>
        private bool _vybratSelect = true;

        public ucObecnyGridDodatky()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Loading is skipped whenever a designer host service is found, so the control can be
            // opened in the Forms designer without server data.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit();
            }
        }
        public ucObecnyGridDodatky(IPrvek prvek)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit();
                NaplnDodatky(prvek, false);
            }
        }
        public ucObecnyGridDodatky(IPrvek prvek, bool NavrhInv, bool PouzivatJRBU, object _hlavni)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // The flags and hlavni must be stored before MyInit and NaplnDodatky run, because
                // NaplnDodatky reads _PouzivatJRBU, _NavrhInv and hlavni.
                _NavrhInv = NavrhInv;
                _PouzivatJRBU = PouzivatJRBU;
                hlavni = _hlavni;
                MyInit();
                NaplnDodatky(prvek, NavrhInv);
            }
        }
        /// <summary>
        /// Vrati buduci Prvek, kteremu patri grid s dodatky
        /// </summary>
        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }


        /// <summary>
        /// Leaves the buttons and the grid disabled until Enablovani(true) is called, and picks the
        /// grid caption from the TORLADOR flag.
        /// </summary>
        private void MyInit()
        {
            button1.Enabled = false;
            button2.Enabled = false;
            button3.Enabled = false;
            dataGridDodatky.Enabled = false;
            dataGridDodatky.ReadOnly = true;
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                dataGridDodatky.CaptionText = StringResource.GetString("strSeznZmen");
            }
            else
            {
                dataGridDodatky.CaptionText =  StringResource.GetString("strSeznamDodatku");
            }
            this.ZmenVelikost();
        }
        /// <summary>
        /// Jestli podle selektu nebo podle tabulky obe 
        /// </summary>
        public bool Podleselect
        {
            set
            {
                this._vybratSelect = value;
            }
        }

        /// <summary>
        /// Has no body, so the wired Resize handler changes nothing in the layout.
        /// </summary>
        private void ZmenVelikost()
        {
        }

   

        // naplneni gridu daty
        public void NaplnDodatky(IPrvek prvek, bool NavrhInt)
        {
            // Only an Etapa element is handled; for any other type, the grid, ds and prvek are
            // left as they were.
            if (prvek.TypPrvku == TYP_UZLU.Etapa)
            {
                ds = ((IEtapa)prvek).VratDodatky();
                this.prvek = prvek;
                // Outside proposal mode, every addendum whose typ_dodatku is not Investice is
                // marked deleted.
                if (!NavrhInt)
                {
                    foreach (DataRow drx in ds.Tables[1].Rows)
                    {
                        if (GlobalObj.VratJakoIntIDBnull(drx["typ_dodatku"]) != (int)TYP_DODATKU.Investice)
                        {
                            drx.Delete();
                        }
                    }
                }
                // AcceptChanges drops the rows marked deleted, so the loops below and later Select
                // calls on ds never meet a deleted row, whose values could not be read.
                ds.AcceptChanges();
                DataSet dsGrid = new DataSet();
                dsGrid.Tables.Add();
                // kod is typed as int so that later reads such as (int)dataGridDodatky[i, 0] can
                // unbox the cell value directly.
                dsGrid.Tables[0].Columns.Add("kod", typeof(int));
                dsGrid.Tables[0].Columns.Add("dodatek");
                dsGrid.Tables[0].Columns.Add("rozpocet");
                // The type column exists only in proposal mode; as grid column 3 it pushes
                // schvaleno to index 4 and JRBU to index 5, the indices the feedback code reads.
                if (NavrhInt)
                {
                    dsGrid.Tables[0].Columns.Add("typ_dod");
                }

                string znacka = "";
                string nazev = "";
                string znackanazev = "";
                if (NavrhInt)
                {
                    dsGrid.Tables[0].Columns.Add("schvaleno", typeof(DateTime));
                    if (_PouzivatJRBU)
                    {
                        dsGrid.Tables[0].Columns.Add("JRBU");
                    }
 
                    // Proposal mode keeps the order of table 1, and VyberDodatkyDoVybraneho treats
                    // rows above the current one as the preceding addenda.
                    foreach (DataRow dr in ds.Tables[1].Rows)
                    {
                        DataRow drGrid = dsGrid.Tables[0].NewRow();
                        drGrid["kod"] = dr["kod"];

                        znacka = dr["znacka"].ToString().Trim();
                        nazev = dr["nazev"].ToString().Trim();
                        // Joins the mark and the name, dropping the separator when either part is
                        // empty: "D1" and "" give "D1", while "D1" and "Změna" give "D1 - Změna".
                        if (znacka == "")
                        {
                            znackanazev = nazev;
                        }
                        else
                        {
                            if (nazev == "")
                            {
                                znackanazev = znacka;
                            }
                            else
                            {
                                znackanazev = znacka + " - " + nazev;
                            }
                        }
                        drGrid["dodatek"] = znackanazev;
                        drGrid["schvaleno"] = dr["schvaleno"];
                        // Rows.Find needs a primary key, so table 0 is keyed on kod before each
                        // addendum's k_objektu is looked up there; the parent row must exist,
                        // because its fields are read at once.
                        DataColumn[] clms = { ds.Tables[0].Columns["kod"] };
                        ds.Tables[0].PrimaryKey = clms;
                        DataRow dRozpocet = ds.Tables[0].Rows.Find(dr["k_objektu"]);
                        string rozpocetZ = dRozpocet["znacka"] + " - " + dRozpocet["nazev"];
                        drGrid["rozpocet"] = rozpocetZ;
                        // Type code 0 shows the proposal label and Investice shows the investment
                        // label; any other code falls to the internal label.
                        switch (GlobalObj.VratJakoIntIDBnull(dr["typ_dodatku"]))
                        {
                            case 0:
                                drGrid["typ_dod"] = StringResource.GetString("strNavrh");
                                break;
                            case (int)TYP_DODATKU.Investice:
                                drGrid["typ_dod"] = StringResource.GetString("strInvest");
                                break;
                            default:
                                drGrid["typ_dod"] = StringResource.GetString("strInterni");
                                break;
                        }
                        
                        if (_PouzivatJRBU)
                        {
                            // Only an int value of 1 shows the JRBU label; any other int, and any
                            // non-int value such as DBNull, shows the other label.
                            if (dr["JRBU"] is int)
                            {
                                if ((int)dr["JRBU"] == 1)
                                {
                                    drGrid["JRBU"] = StringResource.GetString("strJRBU");
                                }
                                else
                                {
                                    drGrid["JRBU"] = StringResource.GetString("STRzBV");
                                }
                            }
                            else
                            {
                                drGrid["JRBU"] = StringResource.GetString("STRzBV");
                            }

                        }

                        dsGrid.Tables[0].Rows.Add(drGrid);
                    }
                }
                else
                {
                    // Outside proposal mode, rows are taken in ascending znacka order through
                    // Select with an empty filter.
                    foreach (DataRow dr in ds.Tables[1].Select("", "znacka"))
                    {
                        DataRow drGrid = dsGrid.Tables[0].NewRow();
                        drGrid["kod"] = dr["kod"];

                        znacka = dr["znacka"].ToString().Trim();
                        nazev = dr["nazev"].ToString().Trim();
                        if (znacka == "")
                        {
                            znackanazev = nazev;
                        }
                        else
                        {
                            if (nazev == "")
                            {
                                znackanazev = znacka;
                            }
                            else
                            {
                                znackanazev = znacka + " - " + nazev;
                            }
                        }
                        drGrid["dodatek"] = znackanazev;

                        DataColumn[] clms = { ds.Tables[0].Columns["kod"] };
                        ds.Tables[0].PrimaryKey = clms;
                        DataRow dRozpocet = ds.Tables[0].Rows.Find(dr["k_objektu"]);
                        string rozpocetZ = dRozpocet["znacka"] + " - " + dRozpocet["nazev"];
                        drGrid["rozpocet"] = rozpocetZ;
                        dsGrid.Tables[0].Rows.Add(drGrid);
                    }
                }

                DataGridTableStyle tableStyle = new DataGridTableStyle();
                // The data source is detached and the old styles cleared first, so a repeated call
                // starts from an empty style list.
                dataGridDodatky.DataSource = null;
                dataGridDodatky.TableStyles.Clear();

                string column;
                string caption = "";
                int columnwidth = 0;

                // A table style applies only when its MappingName equals the bound table's name,
                // here the default name given by Tables.Add().
                tableStyle.MappingName = dsGrid.Tables[0].TableName;
                for (int i = 0; i < dsGrid.Tables[0].Columns.Count; i++)
                {
                    column = dsGrid.Tables[0].Columns[i].ColumnName;
                    switch (column)
                    {
                        case "kod":
                            // Width 0 hides the code while keeping it as column 0, which the
                            // selection and parameter methods read through the grid indexer.
                            columnwidth = 0;
                            caption = "Kód";
                            break;
                        case "dodatek":
                            // The grid width minus 40 is split into quarters: a 440-pixel grid
                            // gives (440 - 40) / 4 = 100 pixels per text column.
                            columnwidth = (this.dataGridDodatky.Size.Width - 40) / 4;
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
                            {
                                caption = StringResource.GetString("strZnacka");
                            }
                            else
                            {
                                caption = StringResource.GetString("strDodatek");
                            }
                            break;
                        case "rozpocet":
                            columnwidth = (this.dataGridDodatky.Size.Width - 40) / 4;
                            if (NavrhInt)
                            {
                                caption = StringResource.GetString("strObjrkt");
                            }
                            else
                            {
                                caption = StringResource.GetString("strRoypocet");
                            }
                            break;
                        case "typ_dod":
                            columnwidth = (this.dataGridDodatky.Size.Width - 40) / 4;
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
                            {
                                caption = StringResource.GetString("strTyp");
                            }
                            else
                            {
                                caption = StringResource.GetString("strTypDod");
                            }
                            break;
                        case "schvaleno":
                            columnwidth = (this.dataGridDodatky.Size.Width - 40) / 4;
                            caption = StringResource.GetString("strSchvaleno");
                            break;

                            case "JRBU":
                            columnwidth = 40;
                            caption = StringResource.GetString("strTzpYmenz");
                            break;
                        default:
                            // A column not listed here gets no column style and so is not
                            // displayed.
                            continue;
                    }

                    DataGridTextBoxColumn ts = new DataGridTextBoxColumn();
                    ts.MappingName = column;
                    ts.HeaderText = caption;
                    ts.Width = columnwidth;
                    ts.Alignment = HorizontalAlignment.Left;
                    ts.NullText = "";
                    tableStyle.GridColumnStyles.Add(ts);
                }

                // Sorting is turned off so that grid row i always matches row i of the built
                // table, which the index-based selection logic relies on.
                tableStyle.AllowSorting = false;
                dataGridDodatky.TableStyles.Add(tableStyle);
                dataGridDodatky.DataSource =dsGrid.Tables[0];
                // Stores the row count used as the loop bound by the selection methods.
                radek = dsGrid.Tables[0].Rows.Count;

                // In proposal mode with at least one addendum, the last row becomes current and
                // selected, and its state is reported to hlavni straight away.
                if (_NavrhInv && ds.Tables[1].Rows.Count > 0)
                {
                    dataGridDodatky.CurrentRowIndex = radek - 1;
                    dataGridDodatky.Select(radek - 1);
                    if (this.hlavni != null)
                    {
                        // Column 4 is schvaleno: an empty approval date reports false to
                        // ZPetnaVazba, and any date reports true.
                        if (this.dataGridDodatky[radek - 1, 4].ToString().Trim() == string.Empty)
                        {
                            (this.hlavni as IParametrySestavyDod).ZPetnaVazba(false);
                        }
                        else
                        {
                            (this.hlavni as IParametrySestavyDod).ZPetnaVazba(true);
                        }
                        if (this._PouzivatJRBU)
                        {
                            // Column 5 is the JRBU text: the JRBU label reports false to
                            // FeedbackAppendix2, and anything else reports true.
                            if (this.dataGridDodatky[radek - 1, 5].ToString().Trim() == StringResource.GetString("strJRBU"))
                            {
                                (this.hlavni as IParametrySestavyDod).FeedbackAppendix2(false);
                            }
                            else
                            {
                                (this.hlavni as IParametrySestavyDod).FeedbackAppendix2(true);
                            }
                        }
                    }
                }
                // Re-applies the stored lock flags; this first clears every row's selection, so it
                // undoes the selection made just above.
                oznacovaniRadku(this.pametUzavren, this.pametUzavren2);
                // The last row is selected again only when no lock flag is set, because a locked
                // grid must show the marking from oznacovaniRadku.
                if (_NavrhInv && ds.Tables[1].Rows.Count > 0 && !this.pametUzavren && !this.pametUzavren2)
                {
                    dataGridDodatky.Select(radek - 1);
                }
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucObecnyGridDodatky));
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridDodatky = new System.Windows.Forms.DataGrid();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDodatky)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Name = "panel1";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridDodatky
            // 
            resources.ApplyResources(this.dataGridDodatky, "dataGridDodatky");
            this.dataGridDodatky.DataMember = "";
            this.dataGridDodatky.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridDodatky.Name = "dataGridDodatky";
            this.dataGridDodatky.ReadOnly = true;
            this.dataGridDodatky.Tag = "";
            this.dataGridDodatky.CurrentCellChanged += new System.EventHandler(this.dataGridDodatky_CurrentCellChanged);
            this.dataGridDodatky.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridDodatky_MouseDown);
            this.dataGridDodatky.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridDodatky_MouseUp);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.dataGridDodatky);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ucObecnyGridDodatky
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "ucObecnyGridDodatky";
            this.Resize += new System.EventHandler(this.ucObecnyGridDodatky_Resize_1);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDodatky)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Builds one row with the chosen codes in chci_dodatky as int[] and aktivni in
        /// akt_dodatek; only VyberDodatkyDoVybraneho changes aktivni.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable dtParametry = new DataTable("Parametry");
            dtParametry.Columns.Add("chci_dodatky", typeof(int[]));
            dtParametry.Columns.Add("akt_dodatek", typeof (int));
            DataRow drParametry = dtParametry.NewRow();
            if (_NavrhInv)
            {
                drParametry["chci_dodatky"] = VyberDodatkyDoVybraneho();
                drParametry["akt_dodatek"] = aktivni;
            }
            else
            {
                bool vse = true;
                // vse starts true and VyberDodatky can only clear it; its result is not used here.
                drParametry["chci_dodatky"] = VyberDodatky(ref vse);
                drParametry["akt_dodatek"] = aktivni;
            }
            dtParametry.Rows.Add(drParametry);

            return dtParametry;
        }
        // vratim selectnute
        public int[] VyberDodatky(ref bool vse)
        {
            // Collects the codes of the selected rows in grid order, and sets vse to false if any
            // row is unselected. Example: three rows with codes 5, 7 and 9, where rows 0 and 2 are
            // selected, give [5, 9] and vse false. With no data source or no selection, the result
            // is empty.
            if (dataGridDodatky.DataSource == null)
            {
                return new int[0];
            }
            int[] kody = new int[0];
            ArrayList alKody = new ArrayList();
            for (int i = 0; i < radek; i++)
            {
                if (dataGridDodatky.IsSelected(i))
                {
                    //Kod hlavicky
                    alKody.Add((int)dataGridDodatky[i, 0]);
                }
                else
                {
                    vse = false;
                }
            }
            //kody de fakto k_vybraneho_rozp
            if (alKody.Count != 0)
            {
                kody = new int[alKody.Count];
                alKody.CopyTo(kody);
            }

            return kody;
        }

        /// <summary>
        /// Walks rows 0 through the current row, adding each code. At the first target row it
        /// records aktivni, adds every addendum whose dat_vyprac date is on or before that row's
        /// date, and stops. Example: codes 3, 5 and 8 with the current row 2, and row 1 selected,
        /// give 3, then 5 (which becomes aktivni), then 8 only if its date is not later than the
        /// date of 5. With no target row, the codes up to the current row are returned and aktivni
        /// is unchanged.
        /// </summary>
        private int [] VyberDodatkyDoVybraneho()
        {
            int[] kody = new int[0];
            ArrayList alKody = new ArrayList();
            for (int i = 0; i < dataGridDodatky.CurrentRowIndex + 1; i++)
            {
                //Kod dodatku
                alKody.Add((int)dataGridDodatky[i, 0]);

                //Uz jenom pokud je to targetovej
                if ((_vybratSelect && dataGridDodatky.IsSelected(i) || (!_vybratSelect && dataGridDodatky.CurrentRowIndex == i)))
                {
                    aktivni = (int)dataGridDodatky[i, 0];
                    // The cast requires every row of table 1 to hold a DateTime in dat_vyprac;
                    // only the date part is compared, so the time of day is ignored.
                    DateTime dat = ((DateTime) ds.Tables[1].Select("kod = " + aktivni.ToString())[0]["dat_vyprac"]).Date;

                    foreach (DataRow dr in ds.Tables[1].Rows)
                    {
                        if (((DateTime) dr["dat_vyprac"]).Date <= dat)
                        {
                            // Codes already added from the rows above are not added again, so each
                            // code appears once.
                            if (!alKody.Contains((int)dr["kod"]))
                            {
                                alKody.Add((int)dr["kod"]);
                            }
                        }
                    }
                    break;
                }
            }
            
            //kody de fakto k_vybraneho_rozp
            if (alKody.Count != 0)
            {
                kody = new int[alKody.Count];
                alKody.CopyTo(kody);
            }

            return kody;
        }
        
        // vycisteni dodatku
        public void VycistiGrid()
        {
            // After this, VyberDodatky returns an empty array and Count returns 0; radek keeps its
            // old value.
            dataGridDodatky.DataSource = null;
        }
        /// <summary>
        /// Always allows printing, because every selection, including an empty one, is valid here.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }


        /// <summary>
        /// Ve svaznem ucObecnyGridDodatky musi byt primo OznacVse a OdznacVse nemuzu podtahovat
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OznacitVse();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            OdznacitVse();
        }

        /// <summary>
        /// Inverts the selection: every selected row is unselected and every other row is selected,
        /// with radek keeping the index within the existing rows.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // select na neexistujici hodnote vyvola chybu
            for (int i = 0; i < radek; i++)
            {
                if (dataGridDodatky.IsSelected(i))
                {
                    dataGridDodatky.UnSelect(i);
                }
                else
                {
                    dataGridDodatky.Select(i);
                }
            }
        }

        /// <summary>
        /// Re-running MyInit would disable the buttons and the grid again until Enablovani is
        /// called.
        /// </summary>
        private void ucObecnyGridDodatky_Resize(object sender, EventArgs e)
        {
            MyInit();
        }
        public string TextChyby
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// Switches all three buttons and the grid together; MyInit leaves them all off.
        /// </summary>
        public void Enablovani(bool co)
        {
            button1.Enabled = co;
            button2.Enabled = co;
            button3.Enabled = co;
            dataGridDodatky.Enabled = co;
        }

        private void ucObecnyGridDodatky_Resize_1(object sender, EventArgs e)
        {
            ZmenVelikost();
        }

        #region Mouse - MultiSelect stuff

        /// <summary>
        /// Rebuilds the selection from the snapshot taken in MouseDown instead of keeping what the
        /// grid's own click handling left.
        /// </summary>
        private void dataGridDodatky_MouseUp(object sender, MouseEventArgs e)
        {
            if (proceedSelect)
            {

                // Shift with an existing selection selects every row between the anchor and the
                // clicked row, in either direction: anchor 2 and a click on row 5 select rows 2 to
                // 5. The anchor is not moved.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    if (alRows.Count > 0)
                    {
                        if (rowIndex > lastHitedRow)
                        {
                            for (int i = lastHitedRow; i <= rowIndex; i++)
                            {
                                dataGridDodatky.Select(i);
                            }
                        }
                        else
                        {
                            for (int i = rowIndex; i <= lastHitedRow; i++)
                            {
                                dataGridDodatky.Select(i);
                            }
                        }
                    }
                    else
                    {
                        // Shift with nothing selected makes the clicked row the anchor and leaves
                        // it unselected.
                        lastHitedRow = rowIndex;
                        dataGridDodatky.UnSelect(rowIndex);
                    }
                }
                else
                {
                    lastHitedRow = rowIndex;

                    if (rowSelected)
                    {
                        // Ctrl-clicking a row that was already selected re-selects every other
                        // previously selected row and leaves out the clicked one, so the click
                        // acts as a toggle.
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            for (int i = 0; i < alRows.Count; i++)
                            {
                                if ((int)alRows[i] != rowIndex)
                                    dataGridDodatky.Select((int)alRows[i]);
                            }
                        }
                        else
                        {
                            if (alRows.Count > 0)
                            {
                                dataGridDodatky.Select(rowIndex);
                            }
                            else
                            {
                                dataGridDodatky.UnSelect(rowIndex);
                            }
                        }
                    }
                    else
                    {
                        // Ctrl-clicking an unselected row restores the earlier selection and adds
                        // the clicked row; a plain click only selects the clicked row.
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            for (int i = 0; i < alRows.Count; i++)
                            {
                                dataGridDodatky.Select((int)alRows[i]);
                            }
                            dataGridDodatky.Select(rowIndex);
                        }
                        else
                        {
                            dataGridDodatky.Select(rowIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets proceedSelect on every press, so a right click or a click on a header or an empty
        /// area makes MouseUp do nothing.
        /// </summary>
        private void dataGridDodatky_MouseDown(object sender, MouseEventArgs e)
        {
            proceedSelect = false;
            if (e.Button == MouseButtons.Left)
            {
                DataGrid.HitTestInfo hitInfo;
                hitInfo = dataGridDodatky.HitTest(new Point(e.X, e.Y));
                if (hitInfo.Type.Equals(DataGrid.HitTestType.Cell))
                {
                    if (hitInfo.Row >= 0)
                    {
                        proceedSelect = true;
                        rowSelected = dataGridDodatky.IsSelected(hitInfo.Row);
                        rowIndex = hitInfo.Row;
                        // The snapshot is taken here, before the click changes the selection, so
                        // MouseUp can tell what was selected beforehand.
                        alRows = getSelectedRows();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the indices of the selected rows among rows 0 to radek - 1.
        /// </summary>
        private ArrayList getSelectedRows()
        {
            ArrayList oldSelected = new ArrayList();
            for (int i = 0; i < this.radek; i++)
            {
                if (dataGridDodatky.IsSelected(i))
                {
                    oldSelected.Add(i);
                }
            }
            return oldSelected;
        }

        private void dataGridDodatky_CurrentCellChanged(object sender, EventArgs e)
        {
            // Repeats the feedback that NaplnDodatky gives for the last row, now for whichever row
            // becomes current. It reads columns 4 and, with JRBU, 5, which exist only when the
            // grid was built in proposal mode.
            int rowVyber = this.dataGridDodatky.CurrentRowIndex;
            if (this.hlavni != null)
            {
                if (this.dataGridDodatky[rowVyber, 4].ToString().Trim() == string.Empty)
                {
                    (this.hlavni as IParametrySestavyDod).ZPetnaVazba(false);
                }
                else
                {
                    (this.hlavni as IParametrySestavyDod).ZPetnaVazba(true);
                }
                if (this._PouzivatJRBU)
                {
                    if (this.dataGridDodatky[rowVyber, 5].ToString().Trim() == StringResource.GetString("strJRBU"))
                    {
                        (this.hlavni as IParametrySestavyDod).FeedbackAppendix2(false);
                    }
                    else
                    {
                        (this.hlavni as IParametrySestavyDod).FeedbackAppendix2(true);
                    }
                }
            }
        }

        #endregion
        #region Parametrymojedodatky
        /// <summary> Vraci pocet dodatku.
        /// 
        /// Z datasetu ktery mame nastaven nezjistuji pocet dodatku, z datagridu ano
        /// abychom nemeli problemy s pocitanim radku. Zjisti se jen viditelne, takze vse je v poradku
        public int Count
        {
            get 
            {
                // Without a data source, no rows are counted.
                if (dataGridDodatky.DataSource == null)
                {
                    return 0;
                }
                else
                {
                    return dataGridDodatky.VisibleRowCount;
                }
            }
        }

        /// <summary> Oznacuje prvni radek
        public void OznacPrvniradek()
        {
            // ds must already be loaded by NaplnDodatky; row 0 is selected only when table 1 has
            // rows.
            if (ds.Tables[1].Rows.Count > 0)
            {
                dataGridDodatky.Select(0);
            }
        }

        /// <summary> Oznacuje vsechny radky celeho GRIDu
        public void OznacitVse()
        {
            // Locked grids keep their marking; otherwise every row from 0 to radek - 1 is
            // selected.
            if (pametUzavren || pametUzavren2)
            {
                return;
            }
            if (this.Count > 0)
            {
                for (int i = 0; i < radek; i++)
                {
                    this.dataGridDodatky.Select(i);
                }
            }
        }

        /// <summary> Odznacuje vsechny radky celeho GRIDu
        public void OdznacitVse()
        {
            if (pametUzavren || pametUzavren2)
            {
                return;
            }
            for (int i = 0; i < radek; i++)
            {
                this.dataGridDodatky.UnSelect(i);
            }
        }
        #endregion
        /// <summary>
        /// Selektne zadane kody dodatku.
        /// </summary>
        public void OznacVybrane(int[] vybrane)
        {
            // Adds to the current selection the rows whose code is in vybrane, leaving other rows
            // as they are. Example: [4, 9] selects the rows with kod 4 or 9, and codes not in the
            // grid are ignored.
            if (dataGridDodatky.DataSource != null)
            {
                if ((pametUzavren  == true) || (pametUzavren2 == true))
                {
                    return;
                }
                
                
                // Boxed ints compare by value through Equals, so Contains matches the int code
                // stored in column 0.
                ArrayList al = new ArrayList(vybrane);
                for (int i = 0; i < radek; i++)
                {
                    if (al.Contains(dataGridDodatky[i, 0]))
                    {
                        dataGridDodatky.Select(i);
                    }
                }
            }
        }

        /// <summary>
        /// Oznaceni uzavrenych a nezmenenych
        /// </summary>
        public void oznacovaniRadku(bool uzavrene, bool prekontrolovane)
        {
            // Stores the lock flags, then reloads the addenda from the element rather than using
            // ds, and marks rows by their closed state. Every row is unselected first; a row is
            // then selected when uzavrene is set and the row is closed, or when prekontrolovane is
            // set and the row is checked but not closed. With both flags false, the result is an
            // empty selection.
            this.pametUzavren = uzavrene;
            this.pametUzavren2 = prekontrolovane;
            if (this.dataGridDodatky.DataSource != null)
            {
                //oznacit uzavrene
                //odznacit vsechny
                DataTable dt = ((AspeServer.Interface.IEtapa)this.prvek).VratDodatky().Tables[1];
                for (int i = 0; i < this.radek; i++)
                {
                    // Each grid code must still exist in the reloaded table, because the first
                    // match is read directly.
                    DataRow dr = dt.Select("kod = " + this.dataGridDodatky[i, 0].ToString())[0];
                    bool Uzavren = false;
                    bool Uzavren2 = false;
                    if (dr["uzavren"] != System.DBNull.Value)
                    {
                        // TryParse accepts only the text "True" or "False" in any case; any other
                        // text leaves the flag false.
                        bool.TryParse(dr["uzavren"].ToString(), out Uzavren);
                    }
                    if (dr["uzavren2"] != System.DBNull.Value)
                    {
                        bool.TryParse(dr["uzavren2"].ToString(), out Uzavren2);
                    }
                    this.dataGridDodatky.UnSelect(i);
                    //pokud je entita uzavrena, tak se vsem uzavrenym dodatkum nastavi viditelnost
                    if (uzavrene && Uzavren)
                    {
                        this.dataGridDodatky.Select(i);
                    }
                        //pokud pracuji v investicni zese tak nastavim viditelnost cisla prekontrolovanych dodatku
                    else if (prekontrolovane && Uzavren2 && !Uzavren)
                    {
                        this.dataGridDodatky.Select(i);
                    }
                }
            }
        }
    }
}
