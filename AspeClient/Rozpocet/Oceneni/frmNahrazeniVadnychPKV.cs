/*
 * A dialog that lists the PKV type codes found in a dataset and lets the user pick a replacement
 * code for each, then rewrites those codes in the dataset when the form closes. One of the
 * ShowDialog entry points stores the dataset, builds the mapping table dtZameny (one row per old
 * code, keyed by kod_stara) and binds its used rows to the grid. The user fills in new codes
 * through a tree drop-down or by typing a mark prefix. On closing, ProvedZamenu applies the
 * mapping to the chosen tables and UlozTuTabZamen can save the mapping in the configuration so the
 * next opening for the same record reuses earlier choices.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using AspeClient.Properties;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using CancelEventHandler = System.ComponentModel.CancelEventHandler;
using System.Windows.Forms;
using AspeClient.Rozpocet.Oceneni;
using C1.Win.C1Input;
using AspeClient.modulCiselniky;
using C1.Win.C1TrueDBGrid.Printing;

#endregion

namespace AspeClient.Rozpocet.Oceneni
{
    /// <summary>
    /// Shared state is ds, dtZameny and pouzitiDialogu, all set by the ShowDialog/Init pair and
    /// read again in OnClosing; var must also be set, because table creation, saving and
    /// replacement all read it.
    /// </summary>
    public class frmNahrazeniVadnychPKV : frmCisBase
    {
        #region Fields (14) 

        private C1FlexGrid flex1;
        private Button button1;
        private Label label1;
        private AspeCheckBox checkBox1;
        private AspeCheckBox checkBox2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;

        /// <summary>
        /// Variant used for the configuration key (KodVety), for mark lookups during replacement
        /// and for the type query in the grid editor; only the constructor taking IVarianta assigns
        /// it.
        /// </summary>
        private IVarianta var;
        private DataSet ds;
        /// <summary>
        /// Mapping table with columns kod_stara (primary key), kod_nova, znacka_stara, znacka_nova
        /// and pouzit; only rows with pouzit true are shown and copied into Parovani.
        /// </summary>
        private DataTable dtZameny;
        /// <summary>
        /// Chooses which tables ProvedZamenu rewrites: table 0 only, or the r_polozky family of
        /// tables.
        /// </summary>
        private PouzitiDialogu pouzitiDialogu;
        /// <summary>
        /// When true, mark lookups in Init2 and Init3 query varArchiv instead of the current
        /// variant.
        /// </summary>
        private bool zArchivu;
        private IVarianta varArchiv;
        /// <summary>
        /// Accumulates old-to-new code pairs across dialogs when checkBox2 is checked; an old code
        /// already present keeps its first new code.
        /// </summary>
        public Hashtable Parovani = new Hashtable();

        /// <summary>
        /// Recreated on every drop-down opening; its Tag carries the grid row being edited.
        /// </summary>
        private DropDownKV_T0 dropDownKV_T0;

        #endregion Fields 

        #region Constructors (2) 

        public frmNahrazeniVadnychPKV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Use this constructor before any ShowDialog variant, since VytvorStrukturuTabulky builds
        /// its configuration key from var.KodVety.
        /// </summary>
        public frmNahrazeniVadnychPKV(IVarianta var)
        {
            InitializeComponent();

            this.var = var;
        }

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// Exposes checkBox2, which decides whether ProvedZamenu records the chosen pairs into
        /// Parovani.
        /// </summary>
        public bool ProVsechny
        {
            get { return checkBox2.Checked; }
            set { checkBox2.Checked = value; }
        }

        #endregion Properties 

        #region Methods (16) 

        // Protected Methods (2) 

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The replacement and the save run whenever the form closes, whatever DialogResult the
        /// user chose.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Replacement runs before saving, because UlozTuTabZamen resets every pouzit flag to
            // false and ProvedZamenu relies on those flags when filling Parovani.
            ProvedZamenu();

            UlozTuTabZamen();
        }

        // Private Methods (14) 

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNahrazeniVadnychPKV));
            this.flex1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flex1)).BeginInit();
            this.SuspendLayout();
            // 
            // flex1
            // 
            resources.ApplyResources(this.flex1, "flex1");
            this.flex1.BackColor = System.Drawing.SystemColors.Window;
            this.flex1.Name = "flex1";
            this.flex1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenFocused;
            this.helpProvider.SetShowHelp(this.flex1, ((bool)(resources.GetObject("flex1.ShowHelp"))));
            this.flex1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex1.Styles"));
            this.toolTip.SetToolTipTitle(this.flex1, resources.GetString("flex1.ToolTipTitle"));
            this.flex1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_CellButtonClick);
            this.flex1.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.flex1_KeyDownEdit);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Name = "checkBox2";
            this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
            // 
            // frmNahrazeniVadnychPKV
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.flex1);
            this.Controls.Add(this.button1);
            this.Name = "frmNahrazeniVadnychPKV";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flex1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Entry point for the table-0 case: the dataset is kept for ProvedZamenu, which runs when
        /// the form closes.
        /// </summary>
        public DialogResult ShowDialog(DataSet ds, int kodNeurceno)
        {
            this.ds = ds;

            // Init must run before ShowDialog so the grid is already bound to the mapping when the
            // form appears.
            Init(ds,kodNeurceno);

            return ShowDialog();
        }

        /// <summary>
        /// Adds one mapping row per distinct k_typ_pkv in table 0, with kodNeurceno as the new
        /// code, so every code there has a row for the Find in ProvedZamenu.
        /// </summary>
        private void Init(DataSet ds, int kodNeurceno)
        {
            pouzitiDialogu = PouzitiDialogu.OceneniDleDZ;

            dtZameny = VytvorStrukturuTabulky();

            // Deleted rows are not skipped here, unlike in Init2 and Init3.
            foreach (DataRow drDZ in ds.Tables[0].Rows)
            {
                // A row can already exist either from an earlier row in this loop or from a
                // mapping table restored from configuration.
                DataRow drPKZ = dtZameny.Rows.Find(drDZ["k_typ_pkv"]);

                if (drPKZ == null)
                {
                    // Values follow the column order: old code, default new code, old mark,
                    // placeholder new mark, used; passing true to LoadDataRow leaves the row
                    // Unchanged.
                    dtZameny.LoadDataRow(new object[] { drDZ["k_typ_pkv"], 
                                                        kodNeurceno,
                                                        drDZ["PKVZnacka"],
                                                        "[neurè.]",
                                                        true}, true);
                }
                else
                {
                    // Reusing a restored row keeps its earlier kod_nova; for example, a saved
                    // mapping 12 to 34 stored with pouzit false reappears in the grid already
                    // pointing at 34.
                    drPKZ["pouzit"] = true;
                }
            }

            NastaveniFlexe();
        }

        /// <summary>
        /// Entry point for taking over a budget item with its r_polozky, r_polozky_kalk and
        /// r_kv_hodnoty tables; slPouzite holds the codes to leave out, matched by value.
        /// </summary>
        public DialogResult ShowDialog2(DataSet ds, int kodNeurceno, SortedList slPouzite, bool _zArchivu)
        {
            this.ds = ds;
            zArchivu = _zArchivu;

            Init2(ds, kodNeurceno, slPouzite);

            return ShowDialog();
        }

        /// <summary>
        /// Like ShowDialog2 but collects codes only from r_polozky_kalk, through Init3.
        /// </summary>
        public DialogResult ShowDialog3(DataSet ds, int kodNeurceno, SortedList slPouzite, bool _zArchivu)
        {
            this.ds = ds;
            zArchivu = _zArchivu;

            Init3(ds, kodNeurceno, slPouzite);

            return ShowDialog();
        }

        /// <summary>
        /// pro PR archiv
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="kodNeurceno"></param>
        /// <param name="sl_kodypouzpkv">pouzite pkv</param>
        private void Init3(DataSet dt, int kodNeurceno, SortedList sl_kodypouzpkv)
        {
            pouzitiDialogu = PouzitiDialogu.PrevzetiPR;

            dtZameny = VytvorStrukturuTabulky();

            // The archive variant is fetched once here and reused for each mark lookup below.
            if (zArchivu) { varArchiv = SdileneObjekty.ModulASPESpravceArchiv.VratExistujiciVariantu(); }
            
            /* RP z databaze */
            if (ds.Tables.Contains("r_polozky_kalk"))
            {
                    foreach (DataRow drRP in ds.Tables["r_polozky_kalk"].Rows)
                    {
                        // Deleted rows cannot be read through the default row version, so they are
                        // skipped.
                        if(drRP.RowState == DataRowState.Deleted) continue;
                        
                        object kodPKV = drRP["k_typ_pkv"];

                        if (kodPKV != DBNull.Value && !sl_kodypouzpkv.ContainsValue(kodPKV)) //pokud mam definovay pkv, a lze ho pouzit
                        {
                            // Look up an existing row in the mapping table for this old code.
                            DataRow drPKZ = dtZameny.Rows.Find(drRP["k_typ_pkv"]); // v TU uz je pkv

                            // A missing row, or a restored row whose new code is not among the
                            // used codes, is loaded again; LoadDataRow finds an existing row by
                            // primary key and overwrites it, so its kod_nova goes back to
                            // kodNeurceno.
                            if (drPKZ == null || (drPKZ != null && !sl_kodypouzpkv.ContainsValue(drPKZ["kod_nova"])))
                            {
                                // When the row lacks its joined mark, it is read from c_kv_typy
                                // and written back into the source row, so the grid and later
                                // steps see it.
                                if (drRP["k_typ_pkv-c_kv_typy-znacka"] == DBNull.Value || drRP["k_typ_pkv-c_kv_typy-znacka"] == null)
                                {
                                    DataSet dsTyp = null;

                                    // The same query runs against the current variant or the
                                    // archive variant, depending on zArchivu.
                                    if (!zArchivu)
                                    {
                                        dsTyp = AktualniV.Varianta.IVar.
                                    ProvedPrikazVracejiciData(string.Format("select znacka from c_kv_typy where kod = {0}", Convert.ToInt32(kodPKV)));
                                    }
                                    else
                                    {
                                        dsTyp = varArchiv.ProvedPrikazVracejiciData(string.Format("select znacka from c_kv_typy where kod = {0}", Convert.ToInt32(kodPKV)));
                                    }

                                    // An empty or missing result leaves the mark column unfilled,
                                    // and the mapping row then gets that empty value as its old
                                    // mark.
                                    if (dsTyp != null && dsTyp.Tables.Count > 0 && dsTyp.Tables[0].Rows.Count > 0)
                                    {
                                        drRP["k_typ_pkv-c_kv_typy-znacka"] = dsTyp.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                    }
                                }

                                dtZameny.LoadDataRow(new object[] { drRP["k_typ_pkv"], 
                                                            kodNeurceno,
                                                            drRP["k_typ_pkv-c_kv_typy-znacka"],
                                                            "[neurč.]",
                                                            true}, true);
                            }
                            else
                            {
                                // Restored rows that already map to a used code are only shown
                                // again, and their new code is kept.
                                drPKZ["pouzit"] = true;
                            }
                        }
                    }
            }
            NastaveniFlexe();
        }

        /// <summary>
        /// pro PR
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="kodNeurceno"></param>
        private void Init2(DataSet ds, int kodNeurceno, SortedList sl_kodypouzpkv)
        {
            // Collects codes from three places: the calculation rows, the first r_polozky row and
            // the r_kv_hodnoty rows, skipping any code that is a value in sl_kodypouzpkv.
            pouzitiDialogu = PouzitiDialogu.PrevzetiPR;

            dtZameny = VytvorStrukturuTabulky();
            
            if(zArchivu){
                varArchiv = SdileneObjekty.ModulASPESpravceArchiv.VratExistujiciVariantu();
            }

            /* RP z databaze */
            {
                // Unlike Init3, this reads r_polozky_kalk without checking that the table exists.
                foreach (DataRow drRP in ds.Tables["r_polozky_kalk"].Rows)
                {
                    if(drRP.RowState == DataRowState.Deleted) continue;

                    object kodPKV = drRP["k_typ_pkv"];
                    if (kodPKV != DBNull.Value)
                    {
                        if (kodPKV != DBNull.Value && sl_kodypouzpkv.ContainsValue(kodPKV)) continue;
                        
                        DataRow drPKZ = dtZameny.Rows.Find(drRP["k_typ_pkv"]);
                        // A restored row that already maps to a used code is shown again with its
                        // earlier choice.
                        if(drPKZ != null && sl_kodypouzpkv.ContainsValue(drPKZ["kod_nova"]))
                        {
                            drPKZ["pouzit"] = true;
                            continue;
                        }
                        
                        // Fills the missing mark from c_kv_typy in either variant, as in Init3.
                        if (drRP["k_typ_pkv-c_kv_typy-znacka"] == DBNull.Value || drRP["k_typ_pkv-c_kv_typy-znacka"] == null)
                        {
                            DataSet dsTyp=null;

                            if (!zArchivu)
                            {
                                dsTyp = AktualniV.Varianta.IVar.
                                ProvedPrikazVracejiciData(string.Format("select znacka from c_kv_typy where kod = {0}", Convert.ToInt32(kodPKV)));
                            }
                            else
                            {
                                dsTyp = varArchiv.ProvedPrikazVracejiciData(string.Format("select znacka from c_kv_typy where kod = {0}", Convert.ToInt32(kodPKV)));
                            }

                            if (dsTyp != null && dsTyp.Tables.Count > 0 && dsTyp.Tables[0].Rows.Count > 0)
                            {
                                drRP["k_typ_pkv-c_kv_typy-znacka"] = dsTyp.Tables[0].Rows[0]["znacka"].ToString().Trim();
                            }
                        }

                        // Here too LoadDataRow overwrites an existing row with the same old code
                        // and resets its new code to kodNeurceno.
                        dtZameny.LoadDataRow(new object[] { drRP["k_typ_pkv"], 
                                                            kodNeurceno,
                                                            drRP["k_typ_pkv-c_kv_typy-znacka"],
                                                            "[neurč.]",
                                                            true}, true);
                    }
                }
            }

            // pro typ PS01
            DataRow drR0 = ds.Tables["r_polozky"].Rows[0];
            // Only the first row of r_polozky is examined; its code is added unless it is empty or
            // listed as used.
            if (drR0["k_typ_pkv"] != DBNull.Value && !sl_kodypouzpkv.ContainsValue(drR0["k_typ_pkv"]))
            {
                DataRow drPKZ = dtZameny.Rows.Find(drR0["k_typ_pkv"]);
                if (drPKZ == null)
                {
                    string typ = string.Empty;

                    // The mark lookup runs only when the stored value is an int; otherwise the row
                    // gets an empty mark.
                    if (drR0["k_typ_pkv"] is int)
                    {
                        DataSet dsTyp = null;

                        if (!zArchivu)
                        {
                            dsTyp =
                            AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(string.Format("select znacka from c_kv_typy where kod = {0}",
                                                                (int)drR0["k_typ_pkv"]));
                        }
                        else
                        {
                            dsTyp = varArchiv.ProvedPrikazVracejiciData(string.Format("select znacka from c_kv_typy where kod = {0}",
                                                    (int)drR0["k_typ_pkv"]));
                        }

                        if (dsTyp != null && dsTyp.Tables.Count > 0 && dsTyp.Tables[0].Rows.Count > 0)
                        {
                            typ = dsTyp.Tables[0].Rows[0]["znacka"].ToString();
                        }
                    }

                    // An existing row for this code is not overwritten in this branch; it is only
                    // marked as used below.
                    dtZameny.LoadDataRow(new object[] { drR0["k_typ_pkv"], 
                                                        kodNeurceno,
                                                        typ,
                                                        "[neurè.]",
                                                        true}, true);
                }
                else
                {
                    drPKZ["pouzit"] = true;
                }
            }


            // pro dalsi typy
            foreach (DataRow drVO in ds.Tables["r_kv_hodnoty"].Rows)
            {
                // Deleted value rows are skipped so their fields are never read.
                if(drVO.RowState == DataRowState.Deleted)
                    continue;

                if (drVO["k_typ_pkv"] != DBNull.Value)
                {
                    // Codes listed as used are left out of the mapping entirely.
                    if (sl_kodypouzpkv.ContainsValue(drVO["k_typ_pkv"])) continue;
                    
                    DataRow drPKZ = dtZameny.Rows.Find(drVO["k_typ_pkv"]);
                   
                    if (drPKZ == null)
                    {
                        string typ = string.Empty;

                        // The mark comes from the joined column when the table has one; otherwise
                        // it is read from c_kv_typy.
                        if (!ds.Tables["r_kv_hodnoty"].Columns.Contains("k_typ_pkv-c_kv_typy-znacka"))
                        {
                            DataSet dsTyp=null;

                            if (!zArchivu)
                            {
                                dsTyp = AktualniV.Varianta.IVar.
                                ProvedPrikazVracejiciData(string.Format("select znacka from c_kv_typy where kod = {0}",
                                                                        (int)drVO["k_typ_pkv"]));
                            }
                            else
                            {
                                dsTyp = varArchiv.ProvedPrikazVracejiciData(string.Format("select znacka from c_kv_typy where kod = {0}",
                                                        (int)drVO["k_typ_pkv"]));
                            }

                            if (dsTyp != null && dsTyp.Tables.Count > 0 && dsTyp.Tables[0].Rows.Count > 0)
                            {
                                typ = dsTyp.Tables[0].Rows[0]["znacka"].ToString().Trim();
                            }
                        }
                        else
                        {
                            typ = drVO["k_typ_pkv-c_kv_typy-znacka"].ToString().Trim();
                        }

                        dtZameny.LoadDataRow(new object[] { drVO["k_typ_pkv"], 
                                                            kodNeurceno,
                                                            typ,
                                                            "[neurè.]",
                                                            true}, true);
                    }
                    else
                    {
                        drPKZ["pouzit"] = true;
                    }
                }
            }

            NastaveniFlexe();
        }

        /// <summary>
        /// Applies dtZameny to the dataset: first it records the pairs into Parovani when
        /// requested, then it rewrites k_typ_pkv in the tables chosen by pouzitiDialogu.
        /// </summary>
        private void ProvedZamenu()
        {
            if (checkBox2.Checked)
            {
                if (Parovani == null) Parovani = new Hashtable();

                foreach (DataRow dataRow in dtZameny.Rows)
                {
                    // Only used rows are copied, and old codes already in Parovani are kept, so
                    // repeated dialogs never overwrite an earlier pairing.
                    if (!Parovani.Contains(dataRow["kod_stara"]) && dataRow["pouzit"] is Boolean && (bool)dataRow["pouzit"])
                    {
                        Parovani.Add(dataRow["kod_stara"], dataRow["kod_nova"]);
                    }
                }
            }

            switch (pouzitiDialogu)
            {
                case PouzitiDialogu.OceneniDleDZ:
                    {
                        // prejmenovani v DZ
                        foreach (DataRow drDZ in ds.Tables[0].Rows)
                        {
                            // Every row of table 0 is rewritten through Find; Init added a mapping
                            // row for each code in table 0, so the lookup finds one, and unchanged
                            // rows keep kodNeurceno.
                            drDZ["k_typ_pkv"] = dtZameny.Rows.Find(drDZ["k_typ_pkv"])["kod_nova"];
                        }
                        break;
                    }
                case PouzitiDialogu.PrevzetiPR:
                    {
                        DataRow drPKZ = null;
                        // // prejmenovani v DZ a V   
                        if (ds.Tables.Contains("r_polozky"))
                        {
                            // Only the first r_polozky row is rewritten, matching what Init2
                            // collected.
                            DataRow rv = ds.Tables["r_polozky"].Rows[0];
                            drPKZ = dtZameny.Rows.Find(rv["k_typ_pkv"]);
                            if (drPKZ != null)
                            {
                                rv["k_typ_pkv"] = drPKZ["kod_nova"];
                            }
                        }

                        // prejmenovani v RP subdodavky
                        if (ds.Tables.Contains("r_polozky_subd"))
                        {
                            foreach (DataRow drSUB in ds.Tables["r_polozky_subd"].Rows)
                            {
                                if (drSUB.RowState != DataRowState.Deleted)
                                {
                                    drPKZ = dtZameny.Rows.Find(drSUB["k_typ_pkv"]);
                                    if (drPKZ != null)
                                    {
                                        // After the code changes, the mark column is reloaded from
                                        // c_kv_typy through var so it matches the new code.
                                        drSUB["k_typ_pkv"] = drPKZ["kod_nova"];
                                        // upravuju znacku PKV dle k_typ_pkv
                                        DataSet dsTypPKV =
                                        var.VratVlastnostiZTabulky("c_kv_typy", new string[] {"znacka"}, 
                                                                    "kod=" + drSUB["k_typ_pkv"].ToString());
                                        drSUB["k_typ_pkv-c_kv_typy-znacka"] = dsTypPKV.Tables[0].Rows[0]["znacka"];
                                    }
                                }
                            }
                        }

                        // prejmenovani v kV
                        if (ds.Tables.Contains("r_kv_hodnoty") && ds.Tables.Contains("r_kv_hodnoty"))
                        {
                            // The loop runs backwards because rows are deleted inside it; deleting
                            // an added row removes it from the collection, and a forward index
                            // would then skip rows.
                            for (int i = ds.Tables["r_kv_hodnoty"].Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow drKV = ds.Tables["r_kv_hodnoty"].Rows[i];

                                if (drKV.RowState != DataRowState.Deleted)
                                {
                                    drPKZ = dtZameny.Rows.Find(drKV["k_typ_pkv"]);
                                    if (drPKZ != null)
                                    {
                                        // pokud existuje TP-nove ... DeleteZAroven
                                        DataRow drExistuje = ds.Tables["r_kv_hodnoty"].Rows.Find(drPKZ["kod_nova"]);
                                        // Rows.Find with a single value works only if r_kv_hodnoty
                                        // has k_typ_pkv as its one-column primary key; a row for
                                        // the new code found there absorbs this row.
                                        if (drExistuje != null)
                                        {
                                            // Merging adds the unit prices: old code 5 with jc 10
                                            // mapped to 7, where a row for 7 already has jc 3,
                                            // leaves the row for 7 with jc 13 and deletes the row
                                            // for 5.
                                            drExistuje["jc"] = (decimal) drExistuje["jc"] + (decimal) drKV["jc"];
                                            drKV.Delete();
                                        }
                                        else
                                        {
                                            drKV["k_typ_pkv"] = drPKZ["kod_nova"];
                                        }
                                    }
                                }
                            }
                        }

                        // prejmenovani v RP
                        if (ds.Tables.Contains("r_polozky_kalk"))
                        {
                            foreach (DataRow drRP in ds.Tables["r_polozky_kalk"].Rows)
                            {
                                if (drRP.RowState != DataRowState.Deleted)
                                {
                                    drPKZ = dtZameny.Rows.Find(drRP["k_typ_pkv"]);
                                    if (drPKZ != null)
                                    {
                                        // The new code may be kodNeurceno; the null check below
                                        // guards only DBNull.
                                        drRP["k_typ_pkv"] = drPKZ["kod_nova"];

                                        // upravuju znacku Typ PKV dle k_typ_pkv
                                        if (drRP["k_typ_pkv"] != DBNull.Value)
                                        {
                                            // The joined icon and mark columns are refreshed from
                                            // c_kv_typy so the calculation row shows the new type.
                                            int kodPKV = (int)drRP["k_typ_pkv"];

                                            DataSet dsTypPKV = 
                                            var.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka", "k_ikona" }, 
                                                                        "kod=" + kodPKV.ToString());

                                            drRP["k_typ_pkv-c_kv_typy-k_ikona"] = dsTypPKV.Tables[0].Rows[0]["k_ikona"];
                                            drRP["k_typ_pkv-c_kv_typy-znacka"] = dsTypPKV.Tables[0].Rows[0]["znacka"];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            // Only table 0 has its changes accepted; the other rewritten tables keep their pending
            // row states.
            ds.Tables[0].AcceptChanges();
        }

        /// <summary>
        /// Binds the grid to the used mapping rows, rearranges the columns and sets captions; it
        /// runs at the end of every Init variant.
        /// </summary>
        private void NastaveniFlexe()
        {
            // Styles
            CellStyle normal = flex1.Styles.Normal;
            // The styles are added by name on each call, and ChybnePKV is used later by
            // OStylujSloupce.
            CellStyle needit = flex1.Styles.Add("NeEditovatelne");
            needit.ForeColor = Color.Black;
            needit.BackColor = Color.LightGray;

            CellStyle normalni = flex1.Styles.Add("Normalni");
            normalni.ForeColor = Color.Black;

            CellStyle chybnePKV = flex1.Styles.Add("ChybnePKV");
            chybnePKV.ForeColor = Color.Red;

            // A DataView is bound rather than the table, so grid rows map back to table rows
            // through DataIndex in the editing handlers.
            DataView dataView = new DataView(dtZameny);
            // Rows restored from configuration with pouzit false stay hidden until an Init marks
            // them as used.
            dataView.RowFilter = "pouzit = true";
            flex1.DataSource = dataView;
            flex1.AllowDragging = AllowDraggingEnum.None;
            // Bound columns start at 1 in table order (kod_stara, kod_nova, znacka_stara,
            // znacka_nova, pouzit); the two moves give kod_stara, znacka_stara, znacka_nova,
            // kod_nova, so column 4 is kod_nova.
            flex1.Cols.Move(3, 2);
            flex1.Cols.Move(3, 4);

            // Sloupce
            flex1.Cols[0].Width = 0;
            // Column 0 and the old code at column 1 are hidden by zero width; the old mark at
            // column 2 identifies the row instead.
            flex1.Cols[1].Width = 0;

            // The kod_nova column is narrowed to about a scrollbar's width and given the "..."
            // combo list, which turns it into a button that flex1_CellButtonClick handles.
            flex1.Cols[4].Width = SdileneObjekty.SirkaScrollBoxu()+1;
            flex1.Cols[4].ComboList = "...";
            flex1.Cols[4].AllowResizing = false;

            flex1.Cols[4].Caption = "";
            // Column 2 holds the old mark and column 3 the editable new mark.
            flex1.Cols[2].Caption = StringResource.GetString("strPKV");
            flex1.Cols[3].Caption = StringResource.GetString("strPKVNove");

            OStylujSloupce();
        }

        /// <summary>
        /// Returns the mapping table saved by UlozTuTabZamen for this form and record when it
        /// exists, otherwise a new empty table with kod_stara as the primary key.
        /// </summary>
        private DataTable VytvorStrukturuTabulky()
        {
            DataTable dt;

            // The key is the form name plus var.KodVety, with a "-cleared" suffix for the flag
            // that UlozTuTabZamen writes together with the table.
            object clearConfig = Konfigurace.VratKonfiguraci(this.Name + "-" + var.KodVety + "-cleared", false);
            object oldConfig = Konfigurace.VratKonfiguraci(this.Name + "-" + var.KodVety, false);

            // The saved table is used only if the flag is true, so a stored table without that
            // flag is ignored.
            if (oldConfig is DataTable && clearConfig is bool && (bool)clearConfig)
            {
                dt = (DataTable)oldConfig;
            }
            else
            {
                dt = new DataTable();

                dt.Columns.Add("kod_stara", typeof(int));
                dt.Columns.Add("kod_nova", typeof(int));
                dt.Columns.Add("znacka_stara", typeof(string));
                dt.Columns.Add("znacka_nova", typeof(string));
                dt.Columns.Add("pouzit", typeof(bool));
                // The primary key lets Rows.Find and LoadDataRow locate a row by old code, and it
                // holds each old code to one row.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["kod_stara"] };
            }

            return dt;
        }

        /// <summary>
        /// OceneniDleDZ makes ProvedZamenu rewrite table 0 only; PrevzetiPR rewrites r_polozky,
        /// r_polozky_subd, r_kv_hodnoty and r_polozky_kalk.
        /// </summary>
        private enum PouzitiDialogu
        {
            OceneniDleDZ,
            PrevzetiPR
        }

        /// <summary>
        /// When checkBox1 is checked, saves the mapping under the configuration keys that
        /// VytvorStrukturuTabulky reads, so later dialogs for the same record offer the earlier new
        /// codes.
        /// </summary>
        private void UlozTuTabZamen()
        {
            if (checkBox1.Checked)
            {
                foreach (DataRow tuR in dtZameny.Rows)
                {
                    // Flags are cleared before saving so that the next Init shows only codes
                    // present in that dataset, while their earlier kod_nova values are kept.
                    tuR["pouzit"] = false;
                }
                dtZameny.AcceptChanges();

                // The flag is written first; VytvorStrukturuTabulky reuses the table only when
                // this flag is true.
                Konfigurace.ZapisKonfiguraci(this.Name + "-" + var.KodVety + "-cleared", true, true);
                Konfigurace.ZapisKonfiguraci(this.Name + "-" + var.KodVety, dtZameny, true);
            }
        }

        /// <summary>
        /// Opens the type tree for a grid row, preselecting the row's current new code, and leaves
        /// the result to dropDownKV_T0_Closing.
        /// </summary>
        private void VyvolaniTypuPKV(int row)
        {
            // The tree always reads from the current variant, even when Init used the archive
            // variant.
            dropDownKV_T0 = new DropDownKV_T0(AktualniV.Varianta.IVar);
            dropDownKV_T0.Closing += new CancelEventHandler(dropDownKV_T0_Closing);
            dropDownKV_T0.Tag = row;
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.PodleId;

            // Grid row numbers include the header row, so the row is read through DataIndex into
            // the filtered view rather than by index.
            object oid = (flex1.DataSource as DataView)[flex1.Rows[row].DataIndex].Row["kod_nova"];

            // The drop-down is placed at column 3, the new mark column.
            dropDownKV_T0.ShowFromFlexGrid(flex1, oid, row, 3);
        }

        /// <summary>
        /// Copies the picked type into both the bound row and the grid cells, then unhooks itself
        /// so the discarded drop-down keeps no handler.
        /// </summary>
        private void dropDownKV_T0_Closing(object sender, CancelEventArgs e)
        {
            if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                int r = (int)dropDownKV_T0.Tag;
                DataRow drVZ = (flex1.DataSource as DataView)[flex1.Rows[r].DataIndex].Row;

                // Nodes whose Tag is not a DataRow leave the mapping unchanged.
                DataRow drType = dropDownKV_T0.treeView1.SelectedNode.Tag as DataRow;
                if (drType != null)
                {
                    // The chained assignment writes the same value to the grid cell and to the
                    // underlying row.
                    drVZ["kod_nova"] = flex1[r, "kod_nova"] = drType["k_typ_pkv"];
                    drVZ["znacka_nova"] = flex1[r, "znacka_nova"] = drType["znacka"];
                }
            }
            dropDownKV_T0.Closing -= dropDownKV_T0_Closing;
        }

        /// <summary>
        /// Applies the red ChybnePKV style to column 1 of each data row; row 0 is the header, so
        /// the loop starts at 1.
        /// </summary>
        public void OStylujSloupce()
        {
            if (this.flex1.Rows.Count > 1)
            {
                for (int i = 1; i < flex1.Rows.Count; i++)
                {
                    flex1.SetCellStyle(i, 1, flex1.Styles["ChybnePKV"]);
                }
            }
        }

        #endregion Methods 

        #region Flex events (2) 

        /// <summary>
        /// Reacts only to the "..." button column set up in NastaveniFlexe, and only when that
        /// column is kod_nova.
        /// </summary>
        private void flex1_CellButtonClick(object sender, RowColEventArgs e)
        {
            string ComboList = flex1.Cols[e.Col].ComboList;
            if (ComboList == "...")
            {
                string colName = flex1.Cols[e.Col].Name;
                
                if (colName == "kod_nova"){ //-> z databaze
                    VyvolaniTypuPKV(e.Row);
                }
            }
        }

        /// <summary>
        /// On Enter in the new mark column, the typed text is treated as a case-insensitive mark
        /// prefix: exactly one matching type is filled in directly, and no match or several matches
        /// clear the text and open the tree.
        /// </summary>
        private void flex1_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            if (e.KeyCode == Keys.Return && flex1.Cols[e.Col].Name == "znacka_nova")
            {
                if (!flex1.Editor.Text.Equals(string.Empty))
                {
                    int kod = -1;
                    string znacka = "";

                    // Candidates are the PKV types of the variant's current calculation formula
                    // (var.KalkVzorec.k_kv) with typ_vypoctu 0, joined to their marks.
                    DataSet dsTypy = var.ProvedPrikazVracejiciData(string.Format("select p.k_typ_pkv, t.znacka from c_kv_pkv p left join c_kv_typy t on p.k_typ_pkv = t.kod where p.typ_vypoctu = 0 and p.k_kv = {0}", var.KalkVzorec.k_kv));
                    if (dsTypy != null && dsTypy.Tables.Count > 0 && dsTypy.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drType in dsTypy.Tables[0].Rows)
                        {
                            // Only string marks are compared, both upper-cased; for example, "ab"
                            // matches both "ABC" and "ABD".
                            if (drType["znacka"] is string && drType["znacka"].ToString().ToUpper().StartsWith(this.flex1.Editor.Text.ToUpper()))
                            {
                                // A second match resets kod to -1 and stops the search, so an
                                // ambiguous prefix such as "ab" above falls through to the tree.
                                if (kod > 0)
                                {
                                    kod = -1;
                                    break;
                                }
                                else
                                {
                                    kod = (int)drType["k_typ_pkv"];
                                    znacka = drType["znacka"].ToString();
                                }
                            }
                        }
                    }

                    // A type is accepted only when kod is positive, which requires exactly one
                    // match.
                    if (kod > 0)
                    {
                        DataRow drVZ = (flex1.DataSource as DataView)[flex1.Rows[e.Row].DataIndex].Row;
                        drVZ["kod_nova"] = flex1[e.Row, "kod_nova"] = kod;
                        drVZ["znacka_nova"] = flex1[e.Row, "znacka_nova"] = flex1.Editor.Text = znacka;
                    }
                    else
                    {
                        // The editor text is cleared before the tree opens.
                        flex1.Editor.Text = "";
                        VyvolaniTypuPKV(e.Row);
                    }
                }
            }
        }
        #endregion Flex events 
    }
}
