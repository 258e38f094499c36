/*
 * Lets the user map the units of measure used in a set of Visual FoxPro source tables onto the
 * target unit codebook c_mj. Init stores the table prefix and source directory, removes the tab at
 * index 1 and runs MJ_Fill. MJ_Fill reads the distinct source units over OLE DB, matches each one
 * to c_mj by znacka and binds the result to c1FlexMJ. It also keeps that table in dsZamen, which
 * Vrat_sl_mj later reads to create any missing units and return a map from unit to code. Handlers
 * on c1FlexPartneri keep each partner row's target code, znacka, nazev and vytvorit flag
 * consistent with one another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using QuareNia.SdileneCtrls.TextBoxs;
using QuareNia.Tools;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using AspeShared.Importy;
using AspeSdilene;
using AspeClient.Tools;

namespace QuareNia.modulAldemex.HromadneAkce
{
    public partial class ucZamenyNabidky : AldemexBaseControl
    {
        #region Konstruktory a destruktory

        public ucZamenyNabidky()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose( disposing );
        }

        #endregion

        #region Datove atributy (nestaticke)

        private IImportHelper _impHelper;
        private KonfImportuNab ki;
        /// <summary>
        /// Created empty by Init; MJ_Fill adds the unit table as Tables[0], which Vrat_sl_mj reads,
        /// so Vrat_sl_mj needs Init to have run and the source query to have succeeded.
        /// </summary>
        private DataSet dsZamen;
        /// <summary>
        /// Base name of the source files: with prefix X the units are read from X.dnr, Xe.dne and
        /// Xv.dnv.
        /// </summary>
        private string _prefix;
        /// <summary>
        /// Both OLE DB methods build their connection string from this field.
        /// </summary>
        private string _original_dir;
        #endregion

        #region Vlastnosti (nestaticke)

        /// <summary>
        /// Fetched from the rozpocet module on first access and cached for later calls.
        /// </summary>
        public IImportHelper impHelper
        {
            get
            {
                if (_impHelper == null)
                {
                    ImodulRozpocet imr = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
                    _impHelper = imr.VratImportHelper;
                }
                return _impHelper; 
            }
        }

        #endregion

        #region Init metody

        public void Init(KonfImportuNab ki, string _prefix, string _original_dir)
        {
            this.ki = ki;
            this._prefix = _prefix;
            this._original_dir = _original_dir;
            // A fresh DataSet makes the unit table added by MJ_Fill land at index 0.
            dsZamen = new DataSet();

            tabControl1.TabPages.RemoveAt(1);
            MJ_Fill();
        }

        /// <summary>
        /// Walks the unit rows and builds a map from the trimmed upper-case source unit to its
        /// target code, so "ks " becomes key "KS". Rows still marked -1 get their unit looked up or
        /// inserted into c_mj, each in a new transaction, and the resulting code is stored instead
        /// of -1.
        /// </summary>
        public SortedList Vrat_sl_mj()
        {
            string znacka = string.Empty;
            SortedList sl = new SortedList();
            foreach (DataRow r in dsZamen.Tables[0].Rows)
            {
                object kod = r["kod_nova"];
                // kod_nova is an int column, so the boxed -1 equals -1 only for rows left at
                // "[vytvořit]"; a null znacka keeps the -1 as the stored code.
                if (Equals(r["kod_nova"], -1) && r["znacka"] != DBNull.Value)
                {
                    znacka = (string) r["znacka"];
                    kod = VytvorNeboVratNavazujici("c_mj", "znacka", znacka, true);
                }
                // Only the first row of a key is stored; a key already in the list is skipped.
                // Distinct source values that differ only by case or trailing spaces collapse to
                // the first one.
                string klic = r["znacka"].ToString().Trim().ToUpper();
                if (!sl.ContainsKey(klic))
                    sl.Add(klic, kod);
            }
            return sl;
        }

        #endregion

        #region Metody posimple

        /// <summary>
        /// Builds the filter pole = 'value' with trailing spaces trimmed and single quotes doubled,
        /// so "m'2 " becomes znacka = 'm''2'. Returns null for DBNull input or when no row matches.
        /// </summary>
        public DataSet ExistujiciUdaje(string tabulka, string pole, object hodnota_source)
        {
            DataSet existujiciUdaje = null;
            if (hodnota_source != DBNull.Value)
            {
                var filtr = string.Format("{0} = '{1}'", pole,
                    hodnota_source.ToString().TrimEnd(' ').Replace("'", "''"));
                existujiciUdaje = impHelper.VratDataTabulky(tabulka, new[] { "*" }, filtr);
            }

                // Only a DataSet with at least one row is returned, so callers need to test only
                // for null.
                if (existujiciUdaje != null && existujiciUdaje.Tables.Count > 0 &&
                    existujiciUdaje.Tables[0].Rows.Count > 0)
                {
                    return existujiciUdaje;
                }
            return null;
        }

        /// <summary>
        /// Returns DBNull for an empty or space-only value, the kod of the first existing match
        /// otherwise, or the code of a newly inserted row when nothing matches. NovaTransakce is
        /// passed straight to the insert.
        /// </summary>
        public object VytvorNeboVratNavazujici(string tabulka, string hledane_pole, string hledana_hodnota, bool NovaTransakce)
        {
            object kod_fk = DBNull.Value;

            var existujiciUdaje = ExistujiciUdaje(tabulka, hledane_pole, hledana_hodnota);

            bool zalozit_nove = existujiciUdaje == null;
            if (hledana_hodnota.TrimEnd(' ').Length > 0)
            {
                if (zalozit_nove)
                {
                    // The new row starts from the helper's default template; only the searched
                    // column is filled in before insertion, and the first value of the first
                    // returned row is taken as the new code.
                    var data = impHelper.VytvorDefaultniVetu(tabulka);
                    data.Tables[0].Rows[0][hledane_pole] = hledana_hodnota.TrimEnd(' ');
                    kod_fk = impHelper.ZalozNovouVetu(data, NovaTransakce)[0][0];
                }
                else
                {
                    kod_fk = (int)existujiciUdaje.Tables[0].Rows[0]["kod"];
                }
            }
            else
            {
                kod_fk = DBNull.Value;
            }

            return kod_fk;
        }
        #endregion

        #region Naplneni ... metody

        private void MJ_Fill()
        {
            // The order by clause rides inside the filter string, and kod>0 leaves out rows with
            // zero or negative codes.
            DataSet dsc_mj = impHelper.VratDataTabulky("c_mj", new string[] { "kod", "znacka", "nazev" }, "kod>0 order by znacka");
            // UNION merges the distinct non-blank mj values of the three source files and drops
            // duplicates between them.
            string query = string.Format("SELECT DISTINCT mj AS znacka FROM  '{0}.dnr' T1 where Len(RTRIM(mj))>0 UNION SELECT DISTINCT mj AS znacka FROM  '{0}e.dne' T1 WHERE (len(RTrim(mj)) > 0) UNION SELECT DISTINCT mj AS znacka FROM\t'{0}v.dnv' T1  WHERE (len(rtrim(mj)) > 0) ", _prefix);

            DataTable dt = SelectOdbcSrvRows(_original_dir, query);
            // On a failed query nothing is bound and dsZamen stays without tables.
            if (dt == null)
                return;
            dt.TableName = "MJ";
            // Working columns: the matched target unit, its code, and whether a new unit has to be
            // created.
            dt.Columns.Add("znacka_nova", typeof(string));
            dt.Columns.Add("kod_nova", typeof(int));
            dt.Columns.Add("vytvorit", typeof(bool));

            DataView dw = new DataView(dt);

            foreach (DataRowView drw in dw)
            {
                DataRow r = drw.Row;
                if (r["znacka"] != null && r["znacka"] != DBNull.Value)
                {
                    // The unit is trimmed and quotes are doubled so it can sit inside the
                    // DataTable filter expression. Matching follows the DataTable's
                    // case-sensitivity setting.
                    var rows = dsc_mj.Tables[0].Select(string.Format("znacka='{0}'", r["znacka"].ToString().Trim().Replace("'", "''")));
                    // The first match wins; a matched unit needs no creation.
                    if (rows.Length > 0)
                    {
                        r["znacka_nova"] = rows[0]["znacka"];
                        r["kod_nova"] = rows[0]["kod"];
                        r["vytvorit"] = false;
                    }
                    else
                    {
                        // -1 is displayed as "[vytvořit]" through the DataMap built below.
                        r["kod_nova"] = -1;
                        r["vytvorit"] = true;
                    }
                }
            }
            // The checkbox handler later changes the RowFilter of this same view.
            dw.Sort = "znacka";
            if (chkChybDvojice.Checked)
                dw.RowFilter = "vytvorit = true";
            else
                dw.RowFilter = string.Empty;

            c1FlexMJ.DataSource = dw;


            // Maps each code to its znacka for the kod_nova combo, with -1 first so unmatched rows
            // can be set to create.
            ListDictionary dd = new ListDictionary();
            dd.Add(-1, "[vytvořit]");
            foreach (DataRow r in dsc_mj.Tables[0].Rows)
            {
                dd.Add((int)r["kod"], r["znacka"].ToString());
            }

            c1FlexMJ.Cols["kod_nova"].DataMap = dd;
            c1FlexMJ.Cols["kod_nova"].AllowSorting = true;
            // The working columns stay hidden; only the source unit and the chosen target code are
            // shown.
            c1FlexMJ.Cols["znacka_nova"].Visible = false;

            c1FlexMJ.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
            c1FlexMJ.Cols["znacka"].Width = 80;
            c1FlexMJ.Cols["kod_nova"].Caption = StringResource.GetString("strNova");
            c1FlexMJ.Cols["kod_nova"].Width = 150;
            c1FlexMJ.Cols["kod_nova"].TextAlign = TextAlignEnum.LeftCenter;
            c1FlexMJ.Cols["vytvorit"].Visible = false;

            // Added after binding; the grid edits go straight into this table, which Vrat_sl_mj
            // reads.
            dsZamen.Tables.Add(dt);
        }


        public bool KontrolaVyplnenychUdaju(out string message)
        {
            message = string.Empty;

            if (message == string.Empty)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// Acts only on columns whose ComboList is "...". The partner dialog opens preselected on
        /// the row's current kod_nova. On OK with a chosen record, its code, znacka and nazev are
        /// copied into the row and vytvorit is cleared; otherwise vytvorit is set true only when
        /// kod_nova equals the string "-1".
        /// </summary>
        private void c1FlexPartneri_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (c1FlexPartneri.Cols[e.Col].ComboList == "...")
            {
                object kod_urceni;
                try
                {
                    kod_urceni = c1FlexPartneri.Rows[e.Row].UserData;
                }
                catch (ArgumentOutOfRangeException)
                {
                    // A row index outside the grid ends the handler without opening the dialog.
                    return;
                }
                using (frmCisPartneri dlg = new frmCisPartneri())
                {
                    if (c1FlexPartneri[e.Row, "kod_nova"] != null && c1FlexPartneri[e.Row, "kod_nova"] != DBNull.Value)
                    {
                        dlg.pgsCisPartneri1.KodVety = (int)c1FlexPartneri[e.Row, "kod_nova"];
                    }
                    dlg.ShowDialog();
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        if (dlg.pgsCisPartneri1.KodVety != -1)
                        {
                            c1FlexPartneri[e.Row, "kod_nova"] = dlg.pgsCisPartneri1.KodVety;
                            c1FlexPartneri[e.Row, "znacka_nova"] = dlg.pgsCisPartneri1.Veta["znacka"];
                            c1FlexPartneri[e.Row, "nazev_nova"] = dlg.pgsCisPartneri1.Veta["nazev"];
                            c1FlexPartneri[e.Row, "vytvorit"] = false;
                        }
                        else if (Equals(c1FlexPartneri[e.Row, "kod_nova"], "-1"))
                        {
                            c1FlexPartneri[e.Row, "vytvorit"] = true;
                        }
                        else
                        {
                            c1FlexPartneri[e.Row, "vytvorit"] = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns true when a count(*) query on the named table runs, and false when it throws.
        /// Open sits outside the try, so a connection failure propagates to the caller.
        /// </summary>
        public bool KontrolaOdbcSrvTable(string DataSourceDirectory , string t_name)
        {
            OleDbConnection myconn = new OleDbConnection(
                    string.Format( "Provider=VFPOLEDB.1; Data Source={0};"
                                 , _original_dir ));

            myconn.Open();
            OleDbDataAdapter dadapter = new OleDbDataAdapter();
            bool vysledek = false;

            DataSet dset = new DataSet();
            string strSQL = string.Format("Select count(*) from '{0}'", t_name);
            dadapter.SelectCommand = new OleDbCommand(strSQL, myconn);

            try
            {
                dadapter.Fill(dset);
                vysledek = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                myconn.Close();
            }
            return vysledek;
        }

        /// <summary>
        /// Runs the query and returns its first result table, or null when filling failed; the
        /// exception is only written to Trace.
        /// </summary>
        public DataTable SelectOdbcSrvRows(string DataSourceDirectory, string query)
        {
            OleDbConnection myconn = new OleDbConnection(
                    string.Format( "Provider=VFPOLEDB.1; Data Source={0};"
                                 , _original_dir ));

            myconn.Open();
            OleDbDataAdapter dadapter = new OleDbDataAdapter();

            DataSet dset = new DataSet();

            dadapter.SelectCommand = new OleDbCommand(query, myconn);
            try
            {
                dadapter.Fill(dset);
            }
            catch (Exception exp)
            {
                Trace.WriteLine(exp.Message + "\r\n" + exp.StackTrace);
            }
            finally
            {
                myconn.Close();
            }
            if (dset.Tables.Count > 0)
            {
                DataTable dt = dset.Tables[0];
                // A DataTable can belong to one DataSet only, so it is detached here before
                // MJ_Fill adds it to dsZamen.
                dset.Tables.Remove(dt);
                return dt;
            }
            return null;

        }
        #endregion
        #region Auto-generovany kod

        private QuareNia.SdileneCtrls.TabControls.AldemexTabControl2 tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage4;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexPartneri;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexMJ;
        private ucFlexSeVzorcem ucFlexSeVzorcem1;
        private AldemexCheckBox chkChybDvojice;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZamenyNabidky));
            this.tabControl1 = new QuareNia.SdileneCtrls.TabControls.AldemexTabControl2();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.c1FlexMJ = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.c1FlexPartneri = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ucFlexSeVzorcem1 = new ucFlexSeVzorcem();
            this.chkChybDvojice = new AldemexCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexMJ)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexPartneri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.c1FlexMJ);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.toolTip.SetToolTipTitle(this.tabPage4, resources.GetString("tabPage4.ToolTipTitle"));
            // 
            // c1FlexMJ
            // 
            this.c1FlexMJ.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexMJ, "c1FlexMJ");
            this.c1FlexMJ.Name = "c1FlexMJ";
            this.c1FlexMJ.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexMJ.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexMJ.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexMJ, resources.GetString("c1FlexMJ.ToolTipTitle"));

            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.c1FlexPartneri);
            this.tabPage2.Controls.Add(this.c1FlexGrid1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // c1FlexPartneri
            // 
            this.c1FlexPartneri.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexPartneri, "c1FlexPartneri");
            this.c1FlexPartneri.Name = "c1FlexPartneri";
            this.c1FlexPartneri.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexPartneri.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexPartneri.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexPartneri, resources.GetString("c1FlexPartneri.ToolTipTitle"));
            this.c1FlexPartneri.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_AfterEdit);
            this.c1FlexPartneri.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_CellButtonClick);
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AutoResize = false;
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexGrid1.ShowCursor = true;
            this.c1FlexGrid1.ShowErrors = true;
            this.c1FlexGrid1.ShowSort = false;
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.Tree.Column = 0;
            this.c1FlexGrid1.Tree.Indent = 14;
            this.c1FlexGrid1.Tree.Style = ((C1.Win.C1FlexGrid.TreeStyleFlags)(
                ((C1.Win.C1FlexGrid.TreeStyleFlags.Lines | 
                    C1.Win.C1FlexGrid.TreeStyleFlags.Symbols) | 
                    C1.Win.C1FlexGrid.TreeStyleFlags.Leaf)));
        

        ucFlexSeVzorcem1.ImgIndexes = null;
        resources.ApplyResources(this.ucFlexSeVzorcem1, "ucFlexSeVzorcem1");
        this.ucFlexSeVzorcem1.Name = "ucFlexSeVzorcem1";
        this.toolTip.SetToolTipTitle(this.ucFlexSeVzorcem1, resources.GetString("ucFlexSeVzorcem1.ToolTipTitle"));

        this.chkChybDvojice.BigSquare = false;
        resources.ApplyResources(this.chkChybDvojice, "chkChybDvojice");
        this.chkChybDvojice.Name = "chkChybDvojice";
        this.toolTip.SetToolTipTitle(this.chkChybDvojice, resources.GetString("chkChybDvojice.ToolTipTitle"));
        this.chkChybDvojice.CheckedChanged += new System.EventHandler(this.chkChybDvojice_CheckedChanged);
        // 
        // ucZamenyNabidky
        // 
        this.Controls.Add(this.chkChybDvojice);
        this.Controls.Add(this.tabControl1);

            this.Name = "ucZamenyNabidky";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
        this.tabControl1.ResumeLayout(false);
        this.tabPage4.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.c1FlexMJ)).EndInit();
        this.tabPage2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.c1FlexPartneri)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
        this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Keeps vytvorit consistent with existuje: a row whose partner already exists cannot be
        /// marked for creation, and a row without one cannot be unmarked. Checking it clears the
        /// target values and sets the code to -1, while unchecking it on an existing row looks up
        /// that partner's code and copies the source znacka and nazev as the target.
        /// </summary>
        private void c1FlexPartneri_AfterEdit(object sender, RowColEventArgs e)
        {
            if (c1FlexPartneri.Cols[e.Col].Name == "vytvorit")
            {
                if (Equals(c1FlexPartneri[e.Row, "vytvorit"], true))
                {
                    if (Equals(c1FlexPartneri[e.Row, "existuje"], false))
                    {
                        c1FlexPartneri[e.Row, "kod_nova"] = -1;
                        c1FlexPartneri[e.Row, "znacka_nova"] = string.Empty;
                        c1FlexPartneri[e.Row, "nazev_nova"] = string.Empty;
                    }
                    else
                        c1FlexPartneri[e.Row, "vytvorit"] = false;
                }
                else
                {
                    if (Equals(c1FlexPartneri[e.Row, "existuje"], true))
                    {
                        // Quotes are doubled for the filter. Stored values are trimmed on both
                        // sides, but the grid values are compared as they are.
                        string filtr = string.Format("RTRIM(LTRIM(znacka)) = '{0}' and RTRIM(LTRIM(nazev))  = '{1}'", c1FlexPartneri[e.Row, "znacka"].ToString().Replace("'", "''"),
                                                            c1FlexPartneri[e.Row, "nazev"].ToString().Replace("'", "''"));
                        var kod_partneri = impHelper.VratHodnotu("kod", "c_partneri", filtr);
                        c1FlexPartneri[e.Row, "kod_nova"] = kod_partneri;
                        c1FlexPartneri[e.Row, "znacka_nova"] = c1FlexPartneri[e.Row, "znacka"];
                        c1FlexPartneri[e.Row, "nazev_nova"] = c1FlexPartneri[e.Row, "nazev"];
                    }
                    else
                    {
                        c1FlexPartneri[e.Row, "vytvorit"] = true;
                        c1FlexPartneri[e.Row, "kod_nova"] = -1;
                    }
                }
            }
        }

        
        #endregion

        /// <summary>
        /// Applies the same filter as MJ_Fill, so the grid shows only units without a match in
        /// c_mj.
        /// </summary>
        private void chkChybDvojice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkChybDvojice.Checked)
                (c1FlexMJ.DataSource as DataView).RowFilter = "vytvorit = true";
            else
                (c1FlexMJ.DataSource as DataView).RowFilter = string.Empty;
        }

    }
}
