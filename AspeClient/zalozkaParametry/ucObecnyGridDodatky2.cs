/*
 * Shows the dodatky of an etapa in a read-only DataGrid and turns the user's row selection into
 * report parameters. NaplnDodatky loads the etapa's dataset and keeps only TYP_DODATKU.Investice
 * rows unless NavrhInt is set. It then builds a display table whose hidden first column holds each
 * kod, and styles the grid. oznacovaniRadku then preselects rows flagged uzavren or uzavren2 and
 * stores flags that freeze later bulk selection. The mouse handlers carry the selection across a
 * click, and DejParametry reads it back as a kod array plus an active kod by one of two paths
 * chosen by _NavrhInv; when an owner object is given, a change of current row reports that row's
 * schvaleno and JRBU state to it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;



using AspeSdilene;
using AspeSdilene.Enums;

using AspeShared;
using AspeClient.SdileneCtrls;
using AspeClient.modulAspe;
using static AspeClient.Tools.SdileneObjekty;


using AspeServer.Interface;
//---------------------------------------

namespace AspeClient.zalozkaParametry
{
	/// <summary>
	/// Summary description for ucObecnyGridDodatky2.
	/// </summary>
	public class ucObecnyGridDodatky2 : UserControl,IParametrySestavy
    {
        #region komponenty
        /// <summary>
        /// Grid bound to the display table built in NaplnDodatky; its column 0 is the hidden kod,
        /// which the selection methods read back with dataGridDodatky[i, 0].
        /// </summary>
        private System.Windows.Forms.DataGrid dataGridDodatky;
        /// <summary>
        /// Row count of the last display table loaded; most row loops in this control use it as
        /// their upper bound instead of asking the grid.
        /// </summary>
        private int radek;
        /// <summary>
        /// rowSelected, proceedSelect, rowIndex and alRows are captured in
        /// dataGridDodatky_MouseDown and used in dataGridDodatky_MouseUp. They record whether the
        /// hit row was selected, whether the press was a left click on a cell, which row was hit
        /// and which rows were selected before the click.
        /// </summary>
        private bool rowSelected = false;
        private bool proceedSelect = false;
        private int rowIndex;
        /// <summary>
        /// Anchor row for Shift range selection; it moves on each plain or Ctrl click and on a
        /// Shift click made while nothing was selected.
        /// </summary>
        private int lastHitedRow;
        private ArrayList alRows;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// This flag and pametUzavren2 are the values last passed to oznacovaniRadku; while either
        /// is true, OznacitVse, OdznacitVse and OznacVybrane leave the selection unchanged.
        /// </summary>
        private bool pametUzavren = false;


        #endregion

        #region vlastnosti
        private bool pametUzavren2 = false;
        /// <summary>
        /// _NavrhInv picks the parameter path in NaplnTabulku and the last-row preselection in
        /// NaplnDodatky; _PouzivatJRBU adds the JRBU column. Both are set only by the four-argument
        /// constructor.
        /// </summary>
        private bool _NavrhInv = false;
        private bool _PouzivatJRBU = false;
        /// <summary>
        /// Owner that receives ZPetnaVazba and FeedbackAppendix2 calls when the current row
        /// changes; it must implement IParametrySestavyDod, because the result of the as cast is
        /// used without a null check.
        /// </summary>
        private object hlavni = null;
        private IPrvek prvek = null;
        /// <summary>
        /// Dataset from IEtapa.VratDodatky: Tables[1] holds the dodatky rows, and Tables[0] holds
        /// the rows found by kod through each dodatek's k_objektu.
        /// </summary>
        private DataSet ds = null;
        /// <summary>
        /// kod of the row picked as active by VyberDodatkyDoVybraneho, returned as akt_dodatek; it
        /// keeps its previous value when no row is picked.
        /// </summary>
        private int aktivni = 0;
        public Control GetOptionalTab()
        {
            return null;
        }

        public bool _PametUzavren
        {
            get
            {
                return this.pametUzavren;
            }
        }

        public bool _PametUzavren2
        {
            get
            {
                return this.pametUzavren2;
            }
        }

        /// <summary>
        /// When true, VyberDodatkyDoVybraneho takes the first selected row as the active one; when
        /// false, it takes the grid's current row.
        /// </summary>
        private bool _vybratSelect = true;
        #endregion

        public ucObecnyGridDodatky2()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit();
            }
        }

        /// <summary>
        /// Loads the etapa with NavrhInt false, so the grid shows only TYP_DODATKU.Investice rows
        /// sorted by znacka, with no owner feedback.
        /// </summary>
        public ucObecnyGridDodatky2(IPrvek prvek)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit();
                NaplnDodatky(prvek, false);
            }
        }

        public ucObecnyGridDodatky2(IPrvek prvek, bool NavrhInv, bool PouzivatJRBU, object _hlavni)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // Flags and owner are stored before NaplnDodatky runs because it reads
                // _PouzivatJRBU, _NavrhInv and hlavni while building and preselecting the grid.
                this._NavrhInv = NavrhInv;
                this._PouzivatJRBU = PouzivatJRBU;
                this.hlavni = _hlavni;
                MyInit();
                NaplnDodatky(prvek, NavrhInv);
            }

        }

        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }
        private void MyInit()
        {
            this.dataGridDodatky.Enabled = true;
            this.dataGridDodatky.CaptionText = StringResource.GetString("strSeznZmen");
            this.ZmenVelikost();
        }

        /// <summary>
        /// Setting false makes the first row current and selected and reports it to the owner; ds
        /// must already be filled by NaplnDodatky, since Tables[1] is read without a null check.
        /// </summary>
        public bool Podleselect
        {
            set
            {
                this._vybratSelect = (bool)value;
                if (!this._vybratSelect)
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        this.dataGridDodatky.Select(0);
                        this.dataGridDodatky.CurrentRowIndex = 0;
                        this.dataGridDodatky_CurrentCellChanged(null, null);
                    }
                }
            }
        }
        private void ZmenVelikost()
        {
        }

        /// <summary>
        /// Does nothing unless prvek is an etapa. NavrhInt true keeps every dodatek in table order
        /// and adds typ_dod, schvaleno and optionally JRBU columns; false keeps only
        /// TYP_DODATKU.Investice rows, taken sorted by znacka.
        /// </summary>
        public void NaplnDodatky(IPrvek prvek, bool NavrhInt)
        {
            // omezeno pouze na dodatky etapy
            if (prvek.TypPrvku == TYP_UZLU.Etapa)
            {
                ds = ((IEtapa)prvek).VratDodatky();
                this.prvek = prvek;
                // Rows of other types are only marked deleted here; AcceptChanges below removes
                // them, so the loops that follow never read a deleted row, whose values cannot be
                // accessed.
                if (!NavrhInt)
                {
                    foreach (DataRow dr in ds.Tables[1].Rows)
                    {
                        if (GlobalObj.VratJakoIntIDBnull(dr["typ_dodatku"]) != (int)TYP_DODATKU.Investice)
                        {
                            dr.Delete();
                        }
                    }
                }
                ds.AcceptChanges();
                // Columns are added in a fixed order (kod, dodatek, rozpocet, then typ_dod,
                // schvaleno and JRBU in NavrhInt mode), so grid column indexes 4 and 5 read
                // schvaleno and JRBU.
                DataSet dsNew = new DataSet();
                dsNew.Tables.Add();
                dsNew.Tables[0].Columns.Add("kod", typeof(int));
                dsNew.Tables[0].Columns.Add("dodatek", typeof(string));
                dsNew.Tables[0].Columns.Add("rozpocet", typeof(string));
                if (NavrhInt)
                {
                    dsNew.Tables[0].Columns.Add("typ_dod", typeof(string));
                }
                string znacka = "";
                string nazev = "";
                string kombinace = "";
                if (NavrhInt)
                {
                    dsNew.Tables[0].Columns.Add("schvaleno", typeof(DateTime));
                    if (this._PouzivatJRBU)
                    {
                        dsNew.Tables[0].Columns.Add("JRBU", typeof(string));
                    }

                    foreach (DataRow drOrig in ds.Tables[1].Rows)
                    {
                        DataRow drNew = dsNew.Tables[0].NewRow();
                        drNew["kod"] = drOrig["kod"];
                        znacka = drOrig["znacka"].ToString().Trim();
                        nazev = drOrig["nazev"].ToString().Trim();
                        // dodatek joins znacka and nazev and drops the separator when either is
                        // blank: "D1" and "Oprava" give "D1 - Oprava", while a blank znacka and
                        // "Oprava" give "Oprava".
                        if (znacka == "")
                        {
                            kombinace = nazev;
                        }
                        else if (nazev == "")
                        {
                            kombinace = znacka;
                        }
                        else
                        {
                            kombinace = znacka + " - " + nazev;
                        }
                        drNew["dodatek"] = kombinace;
                        drNew["schvaleno"] = drOrig["schvaleno"];
                        // kod becomes the primary key of Tables[0] so Rows.Find can look up the
                        // row for k_objektu; a k_objektu with no match leaves drFind null and the
                        // next line throws.
                        DataColumn[] dc = { ds.Tables[0].Columns["kod"] };
                        ds.Tables[0].PrimaryKey = dc;
                        DataRow drFind = ds.Tables[0].Rows.Find(drOrig["k_objektu"]);
                        string ozn = drFind["znacka"] + " - " + drFind["nazev"];
                        drNew["rozpocet"] = ozn;

                        // typ_dodatku 0 shows strNavrh, TYP_DODATKU.Investice shows strInvest, and
                        // any other value shows strInterni.
                        switch (GlobalObj.VratJakoIntIDBnull(drOrig["typ_dodatku"]))
                        {
                            case 0:
                                drNew["typ_dod"] = StringResource.GetString("strNavrh");
                                break;
                            case (int)TYP_DODATKU.Investice:
                                drNew["typ_dod"] = StringResource.GetString("strInvest");
                                break;
                            default:
                                drNew["typ_dod"] = StringResource.GetString("strInterni");
                                break;
                        }

                        if (this._PouzivatJRBU)
                        {
                            // Only an int value of 1 shows strJRBU; any other int, DBNull or
                            // non-int value shows STRzBV.
                            if (drOrig["JRBU"] is int)
                            {
                                if ((int)drOrig["JRBU"] == 1)
                                {
                                    drNew["JRBU"] = StringResource.GetString("strJRBU");
                                }
                                else
                                {
                                    drNew["JRBU"] = StringResource.GetString("STRzBV");
                                }
                            }
                            else
                            {
                                drNew["JRBU"] = StringResource.GetString("STRzBV");
                            }
                        }


                        dsNew.Tables[0].Rows.Add(drNew);
                    }
                }
                else
                {
                    // Without NavrhInt the rows are taken sorted by znacka rather than in table
                    // order; no typ_dod, schvaleno or JRBU values are filled.
                    foreach (DataRow drOrig in ds.Tables[1].Select("","znacka"))
                    {
                        DataRow drNew = dsNew.Tables[0].NewRow();
                        drNew["kod"] = drOrig["kod"];
                        znacka = drOrig["znacka"].ToString().Trim();
                        nazev = drOrig["nazev"].ToString().Trim();
                        if (znacka == "")
                        {
                            kombinace = nazev;
                        }
                        else if (nazev == "")
                        {
                            kombinace = znacka;
                        }
                        else
                        {
                            kombinace = znacka + " - " + nazev;
                        }
                        drNew["dodatek"] = kombinace;
                        DataColumn[] dc = { ds.Tables[0].Columns["kod"] };
                        ds.Tables[0].PrimaryKey = dc;
                        DataRow drFind = ds.Tables[0].Rows.Find(drOrig["k_objektu"]);
                        string ozn = drFind["znacka"] + " - " + drFind["nazev"];
                        drNew["rozpocet"] = ozn;

                        dsNew.Tables[0].Rows.Add(drNew);
                    }
                }

                DataGridTableStyle TS = new DataGridTableStyle();
                this.dataGridDodatky.DataSource = null;
                this.dataGridDodatky.TableStyles.Clear();

                string MapNam = "";
                string Hlavicka = "";
                int Width = 0;
                TS.MappingName = dsNew.Tables[0].TableName;
                for (int z = 0; z < dsNew.Tables[0].Columns.Count; z++)
                {
                    MapNam = dsNew.Tables[0].Columns[z].ColumnName;
                    switch (MapNam)
                    {
                        case "kod":
                            // Width 0 hides kod from view while keeping it as column 0 for the
                            // index reads elsewhere.
                            Width = 0;
                            Hlavicka = "Kód";
                            break;
                        case "dodatek":
                            Width = 80;
                            // With ModulASPESpravce.TORLADOR set, the dodatek and typ_dod headers
                            // use the strZnacka and strTyp texts instead.
                            if (ModulASPESpravce.TORLADOR)
                            {
                                Hlavicka = StringResource.GetString("strZnacka");
                            }
                            else
                            {
                                Hlavicka = StringResource.GetString("strDodatek");
                            }
                            break;
                        case "rozpocet":
                            Width = 180;
                            if (NavrhInt)
                            {
                                Hlavicka = StringResource.GetString("strObjrkt");
                            }
                            else
                            {
                                Hlavicka = StringResource.GetString("strRoypocet");
                            }
                            break;
                        case "typ_dod":
                            Width = 80;
                            if (ModulASPESpravce.TORLADOR)
                            {
                                Hlavicka = StringResource.GetString("strTyp");
                            }
                            else
                            {
                                Hlavicka = StringResource.GetString("strTypDod");
                            }
                            break;
                        case "schvaleno":
                            Width = 70;
                            Hlavicka = StringResource.GetString("strSchvaleno");
                            break;
                        case "JRBU":
                            Width = 40;
                            Hlavicka = StringResource.GetString("strTzpYmenz");
                            break;
                        default:
                            continue;
                    }
                    DataGridTextBoxColumn cs = new DataGridTextBoxColumn();

                    cs.MappingName = MapNam;
                    cs.HeaderText = Hlavicka;
                    cs.Width = Width;
                    cs.Alignment = HorizontalAlignment.Left;
                    cs.NullText = "";

                    TS.GridColumnStyles.Add(cs);
                }
                // With sorting off, grid row order stays the table order that
                // VyberDodatkyDoVybraneho walks from row 0 to the current row.
                TS.AllowSorting = false;
                this.dataGridDodatky.TableStyles.Add(TS);

                this.dataGridDodatky.DataSource = dsNew.Tables[0];

                radek = dsNew.Tables[0].Rows.Count;

                // In _NavrhInv mode the last row becomes current and selected, and its schvaleno
                // and JRBU cells are reported to the owner by the same rules as in
                // dataGridDodatky_CurrentCellChanged.
                if (this._NavrhInv)
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        this.dataGridDodatky.CurrentRowIndex = radek - 1;
                        this.dataGridDodatky.Select(radek - 1);
                        if (this.hlavni != null)
                        {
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
                }
                //Oznaceni zavrenych dodatku
                oznacovaniRadku(pametUzavren, pametUzavren2);
            }
        }

        #region procedury
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucObecnyGridDodatky2));
            this.dataGridDodatky = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDodatky)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridDodatky
            // 
            this.dataGridDodatky.DataMember = "";
            resources.ApplyResources(this.dataGridDodatky, "dataGridDodatky");
            this.dataGridDodatky.FlatMode = true;
            this.dataGridDodatky.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridDodatky.Name = "dataGridDodatky";
            this.dataGridDodatky.ReadOnly = true;
            this.dataGridDodatky.Tag = "";
            this.dataGridDodatky.CurrentCellChanged += new System.EventHandler(this.dataGridDodatky_CurrentCellChanged);
            this.dataGridDodatky.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridDodatky_MouseDown);
            this.dataGridDodatky.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridDodatky_MouseUp);
            this.dataGridDodatky.Resize += new System.EventHandler(this.ucObecnyGridDodatky_Resize_1);
            // 
            // ucObecnyGridDodatky2
            // 
            this.Controls.Add(this.dataGridDodatky);
            this.Name = "ucObecnyGridDodatky2";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.ucObecnyGridDodatky_Resize_1);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDodatky)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region zpracování zadaných parametrů
        /// <summary>
        /// Returns a one-row table named Parametry: chci_dodatky is an int[] of kod values and
        /// akt_dodatek is the kod held in aktivni.
        /// </summary>
        public System.Data.DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private System.Data.DataTable NaplnTabulku()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("chci_dodatky", typeof(int[]));
            dt.Columns.Add("akt_dodatek", typeof(int));
            DataRow dr = dt.NewRow();
            int[] dod;
            // _NavrhInv mode returns every dodatek up to the active one; otherwise only the
            // selected rows are returned.
            if (this._NavrhInv)
            {
                dod = this.VyberDodatkyDoVybraneho();
            }
            else
            {
                bool vse = true; // pokud TRUE, filtr dodatky neuplatni, ma smysl pro etapy
                dod = this.VyberDodatky(ref vse);
            }
            dr["chci_dodatky"] = dod;
            dr["akt_dodatek"] = this.aktivni;
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// Collects the kod of each selected row in grid order and clears vse when any row is
        /// unselected; with nothing selected, or no data source, it returns an empty array.
        /// Example: three rows with rows 0 and 2 selected give those two kod values and vse false.
        /// </summary>
        public int[] VyberDodatky(ref bool vse)
        {
            if (this.dataGridDodatky.DataSource == null)
                return new int[0];

            int[] result = new int[0];
            ArrayList alselected = new ArrayList();
            for (int i = 0; i < radek; i++)
            {
                if (dataGridDodatky.IsSelected(i))
                {
                    alselected.Add((int)dataGridDodatky[i, 0]);
                }
                else
                {
                    vse = false;
                }
            }
            if (alselected.Count != 0)
            {
                result = new int[alselected.Count];
                alselected.CopyTo(result);
            }
            return result;
        }
        /// <summary>
        /// Walks rows 0 through the current row, adding each kod, until it meets the active row.
        /// That row is the first selected one, or the current row when _vybratSelect is false. It
        /// then sets aktivni, adds every other dodatek in ds.Tables[1] dated on or before the
        /// active one, and stops. Example: current row 3, row 1 selected: kod of rows 0 and 1, then
        /// all rows dated no later than row 1. If no row qualifies, only rows 0 through the current
        /// row are returned.
        /// </summary>
        private int[] VyberDodatkyDoVybraneho()
        {
            int[] result = new int[0];
            ArrayList alselected = new ArrayList();
            int i = 0;
            for (; i < this.dataGridDodatky.CurrentRowIndex + 1; i++)
            {
                alselected.Add((int)dataGridDodatky[i, 0]);
                if ((this._vybratSelect && this.dataGridDodatky.IsSelected(i)) || (!this._vybratSelect && this.dataGridDodatky.CurrentRowIndex == i))
                { 
                    this.aktivni = (int)dataGridDodatky[i, 0];
                    // Only the date part of dat_vyprac is compared, so dodatky prepared later on
                    // the same day count as earlier; the [0] index throws if aktivni is missing
                    // from Tables[1].
                    DateTime datvyp = ((DateTime)this.ds.Tables[1].Select("kod = " + this.aktivni)[0]["dat_vyprac"]).Date;
                    foreach (DataRow dr in this.ds.Tables[1].Rows)
                    {
                        if ((((DateTime)dr["dat_vyprac"]).Date <= datvyp) && (!alselected.Contains((int)dr["kod"])))
                        {
                            alselected.Add((int)dr["kod"]);
                        }
                    }
                    break;
                }
            }
            if (alselected.Count != 0)
            {
                result = new int[alselected.Count];
                alselected.CopyTo(result);
            }
            return result;
        }
        /// <summary>
        /// Unbinds the grid; Count then reports 0, and VyberDodatky and OznacVybrane stop touching
        /// rows.
        /// </summary>
        public void VycistiGrid()
        {
            dataGridDodatky.DataSource = null;
        }
        /// <summary>
        /// Printing is never blocked by this control.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            this.OznacitVse();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.OdznacitVse();
        }

        /// <summary>
        /// Inverts the selection of each loaded row.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < radek; i++)
            {
                if (this.dataGridDodatky.IsSelected(i))
                {
                    this.dataGridDodatky.UnSelect(i);
                }
                else
                {
                    this.dataGridDodatky.Select(i);
                }
            }
        }

        private void ucObecnyGridDodatky_Resize(object sender, System.EventArgs e)
        {
            this.MyInit();
        }

        public string TextChyby
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Enables or disables the grid; MyInit enables it again when it runs.
        /// </summary>
        public void Enablovani(bool co)
        {
            this.dataGridDodatky.Enabled = co;
        }


        private void ucObecnyGridDodatky_Resize_1(object sender, EventArgs e)
        {
            this.ZmenVelikost();
        }

        /// <summary>
        /// Rebuilds the selection after a left click on a cell from the state captured in
        /// dataGridDodatky_MouseDown. Shift selects the range between lastHitedRow and the clicked
        /// row when rows were already selected. Ctrl toggles the clicked row while restoring the
        /// earlier selection. A plain click leaves the clicked row selected.
        /// </summary>
        private void dataGridDodatky_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            if (proceedSelect)
            {
                if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
                {
                    if (alRows.Count > 0)
                    {
                        // Example: with anchor 2, Shift+click on row 5 selects rows 2 to 5, and
                        // Shift+click on row 0 selects rows 0 to 2.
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
                        // With no earlier selection, Shift+click only moves the anchor and leaves
                        // the clicked row unselected.
                        lastHitedRow = rowIndex;
                        dataGridDodatky.UnSelect(rowIndex);
                    }
                }
                else
                {
                    lastHitedRow = rowIndex;
                    if (rowSelected == true)
                    {
                        // Ctrl on an already selected row reselects every other previously
                        // selected row, so only the clicked one ends up unselected.
                        if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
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
                                dataGridDodatky.Select(rowIndex);
                            else
                                dataGridDodatky.UnSelect(rowIndex);
                        }
                    }
                    else
                    {
                        // Ctrl on an unselected row reselects the earlier rows and adds the
                        // clicked one.
                        if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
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
        /// Any press other than a left click on a data cell leaves proceedSelect false, so the
        /// following MouseUp does nothing.
        /// </summary>
        private void dataGridDodatky_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            proceedSelect = false;

            if (e.Button == MouseButtons.Left)
            {
                System.Windows.Forms.DataGrid.HitTestInfo hitTest = dataGridDodatky.HitTest(e.X, e.Y);
                if ((hitTest.Type.Equals(System.Windows.Forms.DataGrid.HitTestType.Cell)) && (hitTest.Row >= 0))
                {
                    proceedSelect = true;
                    rowSelected = dataGridDodatky.IsSelected(hitTest.Row);
                    rowIndex = hitTest.Row;
                    alRows = getSelectedRows();
                }
            }
        }
        /// <summary>
        /// Returns row indexes, not kod values, of the selected rows among the first radek rows.
        /// </summary>
        private ArrayList getSelectedRows()
        {
            ArrayList selectedRows = new ArrayList();

            for (int i = 0; i < radek; i++)
            {
                if (dataGridDodatky.IsSelected(i))
                {
                    selectedRows.Add(i);
                }
            }
            return selectedRows;
        }

        /// <summary>
        /// Reports the current row to the owner: an empty schvaleno cell gives ZPetnaVazba(false)
        /// and a filled one true. With _PouzivatJRBU, a cell showing the strJRBU text gives
        /// FeedbackAppendix2(false) and any other text true. Columns 4 and 5 follow the NavrhInt
        /// layout. Podleselect also calls this directly, with null arguments.
        /// </summary>
        private void dataGridDodatky_CurrentCellChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Uses VisibleRowCount, the rows the grid currently shows, so it can be below radek;
        /// OznacitVse only checks it for being above zero.
        /// </summary>
        public int Count
        {
            get
            {
                if (this.dataGridDodatky.DataSource == null)
                {
                    return 0;
                }
                return this.dataGridDodatky.VisibleRowCount;
            }
        }

        public void OznacitVse()
        {
            if (pametUzavren || pametUzavren2)
                return;
            if (this.Count > 0)
            {
                for (int i = 0; i < radek; i++)
                {
                    dataGridDodatky.Select(i);
                }
            }
        }

        public void OdznacitVse()
        {
            if (pametUzavren || pametUzavren2)
                return;
            for (int i = 0; i < radek; i++)
            {
                dataGridDodatky.UnSelect(i);
            }
        }

        /// <summary>
        /// Adds each row whose kod is in vybrane to the selection without clearing other rows; the
        /// boxed grid value is compared with the array items by value.
        /// </summary>
        public void OznacVybrane(int[] vybrane)
        {
            if (this.dataGridDodatky.DataSource != null && !pametUzavren && !pametUzavren2)
            {
                System.Collections.ArrayList arr;
                arr = new ArrayList(vybrane);
                for (int i = 0; i < radek; i++)
                {
                    if (arr.Contains(this.dataGridDodatky[i, 0]))
                    {
                        this.dataGridDodatky.Select(i);
                    }
                }
            }
        }
        /// <summary>
        /// Stores both flags, then recomputes each row's selection from a fresh VratDodatky call.
        /// Each row is unselected, then reselected when uzavrene is set and its uzavren is true, or
        /// when prekontrolovane is set and its uzavren2 is true but uzavren is not. The flags are
        /// stored even when no data is bound.
        /// </summary>
        public void oznacovaniRadku(bool uzavrene, bool prekontrolovane)
        {
            pametUzavren = uzavrene;
            pametUzavren2 = prekontrolovane;
            if (this.dataGridDodatky.DataSource != null)
            {
                // prvek must be an etapa and each kod shown must exist in this table, since the
                // first Select match is read without a check.
                DataTable dt = ((IEtapa)this.prvek).VratDodatky().Tables[1];
                for (int i = 0; i < radek; i++)
                {
                    DataRow dr = dt.Select("kod = " + dataGridDodatky[i, 0].ToString())[0];
                    bool bUzav = false;
                    bool bPrekont = false;
                    // Values are parsed from their text, so anything other than a true or false
                    // text leaves the flag false.
                    if (dr["uzavren"] != DBNull.Value)
                        bool.TryParse(dr["uzavren"].ToString(), out bUzav);
                    if (dr["uzavren2"] != DBNull.Value)
                        bool.TryParse(dr["uzavren2"].ToString(), out bPrekont);
                    dataGridDodatky.UnSelect(i);
                    if (uzavrene & bUzav)
                        dataGridDodatky.Select(i);
                    if (prekontrolovane & bPrekont && !bUzav)
                        dataGridDodatky.Select(i);
                }
            }

        }



    }

}
