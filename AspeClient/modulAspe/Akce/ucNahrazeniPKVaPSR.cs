/*
 * Lets the user pick a replacement for each faulty PKV, PSR and inverted PSR item of a variant
 * before the variant is changed. An Init overload loads the faulty items from the IVarianta. _Init
 * then copies them into three in-memory tables, one row per item, with kod_nova holding -1 (or
 * DBNull for PKV in direct prices) until a replacement is chosen. Each table is bound through a
 * sorted DataView to its own grid tab. A cell button, or Enter on a typed prefix in the PKV grid,
 * opens a drop-down tree whose Closing handler writes the chosen code and znacka into both the
 * DataRow and the grid cell. KontrolaVyplneni and NabizetNahrazeni read those tables, and
 * ZamenuProved sends copies back to the variant, so Init must run before any other public method.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Drawing;
using AspeClient.Tools;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;
using System.Collections.Generic;
using System.Text;
using AspeSdilene;
using AspeClient;
using AspeSdilene.Enums;

#endregion Using Directives
namespace AspeClient.modulAspe.Akce
{
    /// <summary>
    /// UserControl, který zprostředkovává náhrady PKV a SR ve variantě
    /// </summary>
    /// <history>
    /// 02. 04. 2013	upraven  pro system 10
    /// </history>

    public class ucNahrazeniPKVaPSR : AspeBaseControl
    {

        # region Controls

        /// <summary>
        /// The three pages hold the PKV, PSR and inverted PSR grids in that order; Init and _Init
        /// remove pages that do not apply, so positions in TabPages shift after any removal.
        /// </summary>
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 TabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private C1.Win.C1FlexGrid.C1FlexGrid flexPKV;
        private System.Windows.Forms.TabPage tabPage2;
        private C1.Win.C1FlexGrid.C1FlexGrid flexPSR;
        private System.Windows.Forms.TabPage tabPage3;
        private C1.Win.C1FlexGrid.C1FlexGrid flexSRInv;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Panel panel1;

        #endregion Controls

        #region Promenne

        /// <summary>
        /// Set only by the five-argument Init overload. When true, the PKV tab is removed, PKV rows
        /// get DBNull instead of -1 in kod_nova (so KontrolaVyplneni never counts them as
        /// unresolved), and NabizetNahrazeni looks only at SR rows.
        /// </summary>
        private bool StavbaVPrimychCenach; // default false;

        /// <summary>
        /// Faulty items returned by the variant; each is null when its target code is not positive,
        /// and _Init then adds no rows from it (for dsSRInv it also removes the third tab).
        /// </summary>
        private DataSet dsKV;
        private DataSet dsSR;
        private DataSet dsSRInv;

        /// <summary>
        /// Working tables edited through the grids: kod_stara and znacka_stara identify the old
        /// item, kod_nova and znacka_nova hold the chosen replacement, and kod_nova equal to -1
        /// marks a row still unresolved.
        /// </summary>
        private DataTable dtZameny_SR;
        private DataTable dtZameny_SRInv;
        private DataTable dtZameny_KV;
        /// <summary>
        /// Target codes passed to Init. novy_k_srInv starts at -1, so ZamenuProved skips the
        /// inverted PSR replacement unless the six-argument Init stored a positive code.
        /// </summary>
        private int novy_k_kv;
        private int novy_k_sr;
        private int novy_k_srInv = -1;

        /// <summary>
        /// Assigned by Init; every later query, drop-down and replacement call goes through this
        /// variant, so nothing else works before Init.
        /// </summary>
        private IVarianta var;
        /// <summary>
        /// Only RezimZamenaVImportech loads SR items, keeps the PSR tab and makes KontrolaVyplneni
        /// check the SR tables.
        /// </summary>
        private RezimBehuZamen rbz;

        /// <summary>
        /// Drop-downs are kept in fields because their Closing handlers read DialogResult, the
        /// selected tree node and the grid row stored in Tag from the same instance; each button
        /// click replaces the previous instance.
        /// </summary>
        private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0 dropDownKV_T0;
        private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_Subd dropDownKV_Subd;
        private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4 dropDownSR_T0;
        private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4Inv dropDownSRInv_T0;

        /// <summary>
        /// PPU 9.9.6 - příznak, zda se má umožnit rozdělit automaticky vynechané PS SO
        /// </summary>
        private bool rozdelit_aut_PS_SO = false;

        #endregion Promenne

        #region Konstruktor ucNahrazeniPKVaSR
        /// <summary>
        /// Konstruktor ucNahrazeniPKVaPSR.
        /// </summary>
        public ucNahrazeniPKVaPSR()
        {
            InitializeComponent();
        }
        #endregion Konstruktor ucNahrazeniPKVaSR

        #region Overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Overrides

        # region NahraditPKVaSR

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// <history>
        /// 3. 4. 2013	upraven pro system 10
        /// </history>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ucNahrazeniPKVaPSR));
            this.TabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.flexPKV = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flexPSR = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.flexSRInv = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.TabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexPKV)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexPSR)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexSRInv)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl1
            // 
            this.TabControl1.BackgroudColor = System.Drawing.SystemColors.Control;
            this.TabControl1.Controls.Add(this.tabPage1);
            this.TabControl1.Controls.Add(this.tabPage2);
            this.TabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.TabControl1, "TabControl1");
            this.TabControl1.HotTrack = true;
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.toolTip.SetToolTipTitle(this.TabControl1, resources.GetString("TabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flexPKV);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // flexPKV
            // 
            this.flexPKV.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexPKV, "flexPKV");
            this.flexPKV.Name = "flexPKV";
            this.flexPKV.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.flexPKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPKV.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPKV, resources.GetString("flexPKV.ToolTipTitle"));
            this.flexPKV.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPKV_CellButtonClick);
            this.flexPKV.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.flexPKV_KeyDownEdit);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.flexPSR);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // flexPSR
            // 
            this.flexPSR.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexPSR, "flexPSR");
            this.flexPSR.Name = "flexPSR";
            this.flexPSR.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.flexPSR.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPSR.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPSR, resources.GetString("flexPSR.ToolTipTitle"));
            this.flexPSR.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_CellButtonClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.flexSRInv);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            // 
            // flexSRInv
            // 
            this.flexSRInv.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexSRInv, "flexSRInv");
            this.flexSRInv.Name = "flexSRInv";
            this.flexSRInv.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.flexSRInv.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexSRInv.Styles"));
            this.toolTip.SetToolTipTitle(this.flexSRInv, resources.GetString("flexSRInv.ToolTipTitle"));
            this.flexSRInv.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridInv_CellButtonClick);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // ucNahrazeniPKVaPSR
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.TabControl1);
            this.Name = "ucNahrazeniPKVaPSR";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.TabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexPKV)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexPSR)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexSRInv)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code


        /// <summary>
        /// Funkce vrací DataTable s datovou strukturou pro výměny PSR (obsahuje typy PSR zadané ve variantách).
        /// </summary>
        /// <param name="k_sr">Kód PSR, pro které chceme vrátit DataTable.</param>
        /// <returns>DataTable.</returns>
        private DataTable VratdsPSR2(int k_sr)
        {
            // Joins SR items to their types for one k_sr and keeps only typ_vypoctu = 2; the ORDER
            // BY is carried at the end of the condition string, so rows come back sorted by
            // znacka.
            string dotaz1 = String.Format("c_sr_pol inner join c_sr_typy on " +
                " c_sr_pol.k_typ_sr =  c_sr_typy.kod");
            string condition = String.Format("typ_vypoctu=2 and k_sr = {0} order by znacka", k_sr);
            DataSet ds = var.VratVlastnostiZTabulky(dotaz1,
                new string[] { "c_sr_typy.kod", "c_sr_typy.znacka" }, condition);
            // Keying the table on kod lets callers use Rows.Find by type code; setting the key
            // throws if the query returned the same kod twice.
            ds.Tables[0].PrimaryKey = new System.Data.DataColumn[] { ds.Tables[0].Columns[0] };
            return ds.Tables[0];
        }

        # region MetodyInit ...............................................

        /// <summary>
        /// Metoda která inicializuje userControl
        /// </summary>
        /// <param name="novy_k_kv">Přiřazovaný KV</param>
        /// <param name="novy_k_sr">Přiřazovaný SR</param>
        /// <param name="novy_k_srInv">Přiřazovaný SR s položkou SO/PS</param>
        /// <param name="_var">varianta</param>
        /// <param name="rezim_VratVadnaPKVPrvkuEx">konstanta pro interní režim vrácení vadných NN</param>
        /// <returns>true pokud nebyla invertovaná PSR využita</returns>
        public bool Init(int novy_k_kv, int novy_k_sr, int novy_k_srInv, IVarianta _var, int rezim_VratVadnaPKVPrvkuEx)
        {
            // Indexing TabPages[2] requires the collection to still hold three pages, that is,
            // that the five-argument overload has not removed one earlier on this instance.
            TabControl1.TabPages[2].Show();   // nastavím dříve skryté opět jako viditelné
            // Stays true unless the variant reports a deleted trace element, which is the only
            // exception turned into a false result.
            bool roz = true;
            this.novy_k_kv = novy_k_kv;
            this.novy_k_sr = novy_k_sr;
            this.novy_k_srInv = novy_k_srInv;
            // This overload fixes the mode to imports, so the check below always loads SR items
            // when novy_k_sr is positive.
            rbz = RezimBehuZamen.RezimZamenaVImportech;
            var = _var;

            try
            {
                // A non-positive code means no PKV target; dsKV is cleared so _Init builds an
                // empty PKV table instead of reusing data from a previous Init.
                if (novy_k_kv > 0)
                {
                    dsKV = _var.VratVadnaPKVPrvkuEx(_var, novy_k_kv, rezim_VratVadnaPKVPrvkuEx);                    
                }
                else
                {
                    dsKV = null;
                }

                if (rbz == RezimBehuZamen.RezimZamenaVImportech)
                {
                    if (novy_k_sr > 0)
                    {
                        dsSR = _var.VratVadnaPSRPrvkuEx(_var, novy_k_sr);
                    }
                    else
                    {
                        dsSR = null;
                    }
                }
                else
                {
                    dsSR = null;
                }

                // Inverted SR items are loaded only here; the other overloads never assign
                // dsSRInv.
                if (novy_k_srInv > 0)
                {
                    dsSRInv = _var.VratVadnaPSRInvPrvkuEx(_var, novy_k_srInv);
                }
                else
                {
                    dsSRInv = null;
                }

                // Vrat_k_typ_pkv_neurceno returns an object; the pattern match passes its value
                // only when it is a boxed int and passes -1 for anything else, including null.
                _Init(_var.KalkVzorec.Vrat_k_typ_pkv_neurceno() is int kodNeurceno ? kodNeurceno : -1, 1);
            }
            catch (AspeException e)
            {
                // Only a deleted trace element is reported to the user with a message box and
                // converted into a false return; every other AspeException is rethrown unchanged.
                if (e.ID == ErrorID.smazanyTrasovaciPrvek)
                {
                    MessageBox.Show(e.Message);
                    roz = false;
                }
                else throw;
            }
            return roz;
        }
        /// <summary>
        /// Metoda která inicializuje userControl
        /// stará verze, která nelisí invertovanost PS/SO
        /// </summary>
        /// <param name="novy_k_kv">Přiřazovaný KV</param>
        /// <param name="novy_k_sr">Přiřazovaný SR</param>
        /// <param name="var">varianta</param>
        /// <returns>true pokud nebyla invertovaná PSR využita</returns>
        public bool Init(int novy_k_kv, int novy_k_sr, IVarianta var, int rezim_VratVadnaPKVPrvkuEx)
        {
            return this.Init(novy_k_kv, novy_k_sr, var, rezim_VratVadnaPKVPrvkuEx, RezimBehuZamen.RezimZamenaVImportech);

        }

        /// <summary>
        /// Metoda která inicializuje userControl
        /// </summary>
        /// <param name="novy_k_kv">Přiřazovaný KV</param>
        /// <param name="novy_k_sr">Přiřazovaný SR</param>
        /// <param name="var">varianta</param>
        /// <param name="rezim_VratVadnaPKVPrvkuEx">konstanta pro interní režim vrácení vadných NN</param>
        /// <param name="rbz">rezim Zamen</param>
        /// <returns>true pokud nebyla invertovaná PSR využita</returns>
        public bool Init(int novy_k_kv, int novy_k_sr, IVarianta var, int rezim_VratVadnaPKVPrvkuEx, RezimBehuZamen rbz)
        {
            // This overload never fills inverted SR data, so the third tab is removed before
            // anything else.
            TabControl1.TabPages.Remove(tabPage3);
            bool roz = true;
            this.novy_k_kv = novy_k_kv;
            this.novy_k_sr = novy_k_sr;
            this.rbz = rbz;
            this.var = var;

            try
            {
                // zjistím si, jestli stavba v primych cenach - nez se odstrani kv
                DataSet ds = this.var.VratVlastnostiZTabulky("r_zakazky_var", new string[] { "kod" }, "kod = " + this.var.KodVety + " AND typ_ceny = 2");
                if (ds.Tables[0].Rows.Count == 0)
                {
                    StavbaVPrimychCenach = false;
                }
                else
                {
                    StavbaVPrimychCenach = true;
                    // In direct prices PKV replacement is not offered, so the PKV tab goes away
                    // and tabPage2 becomes the first page.
                    TabControl1.TabPages.Remove(tabPage1);
                }

                if (novy_k_kv > 0)
                {
                    dsKV = var.VratVadnaPKVPrvkuEx(var, novy_k_kv, rezim_VratVadnaPKVPrvkuEx);
                }
                else
                {
                    dsKV = null;
                }

                // Outside import mode dsSR is cleared, and _Init later removes the PSR tab as
                // well.
                if (rbz == RezimBehuZamen.RezimZamenaVImportech)
                {
                    if (novy_k_sr > 0)
                    {
                        dsSR = var.VratVadnaPSRPrvkuEx(var, novy_k_sr);
                    }
                    else
                    {
                        dsSR = null;
                    }
                }
                else
                {
                    dsSR = null;
                }
                // Same handling as in the six-argument overload: the int returned by
                // Vrat_k_typ_pkv_neurceno, or -1 when the result is not an int.
                _Init(var.KalkVzorec.Vrat_k_typ_pkv_neurceno() is int kodNeurceno ? kodNeurceno : -1, 1);
            }
            catch (AspeException e)
            {
                // Only a deleted trace element is shown and turned into false; any other
                // AspeException propagates to the caller.
                if (e.ID == ErrorID.smazanyTrasovaciPrvek)
                {
                    MessageBox.Show(e.Message);
                    roz = false;
                }
                else throw;
            }
            return roz;
        }

        /// <summary>
        /// Metoda slouží pro zamenu PKV a PSR ve variante
        /// </summary>
        /// <history>
        /// 3. 4. 2013	upraven pro system 10
        /// </history>
        public void ZamenuProved()
        {
            // Sends copies of the KV and SR tables (tables 0 and 1) to the variant, then the
            // inverted SR table only when an inverted target code was set.
            var.ZmenaKVaSRVarianty(novy_k_kv, novy_k_sr, VratDSZamen());
            if (novy_k_srInv > 0)
            {
                var.ZmenaSRInvVarianty(novy_k_srInv, VratDSZamenInv());
            }
        }

        /// <summary>
        /// Metoda slouží pro zamenu PKV a PSR ve variante, PH verze parametrizovaná
        /// </summary>
        /// <history>
        /// 3. 4. 2013	upraven pro system 10
        /// </history>
        public void ZamenuProved(bool kv_smaz, bool sr_smaz, ArrayList al_typukv, ArrayList al_typusr)
        {
            // Same as the parameterless overload but forwards the delete flags and type lists to
            // the variant unchanged; the inverted SR step is identical.
            var.ZmenaKVaSRVarianty(novy_k_kv, novy_k_sr, VratDSZamen(), kv_smaz, sr_smaz, al_typukv, al_typusr);
            if (novy_k_srInv > 0)
            {
                var.ZmenaSRInvVarianty(novy_k_srInv, VratDSZamenInv());
            }
        }

        /// <summary>
        /// Metoda, která inicializuje zameny PKV a PSR.
        /// </summary>
        /// <param name="kodNeurcenoKV">Kód typu KV = Neurčeno</param>
        /// <param name="defaultPSR">Určuje, které PSR se nabídne jako defaultní</param>
        /// <history>
        /// 3. 4. 2013	upraven pro system 10
        /// </history>
        private void _Init(int kodNeurcenoKV, int defaultPSR)
        {
            // 1) Nahrazení PKV
            // Struktura DataTable pro výměny PKV.
            dtZameny_KV = VytvorStrukturuTabulky();
            // Every row starts with pouzit = true and the placeholder text in znacka_nova; the
            // object array is positional, so it must follow the column order of
            // VytvorStrukturuTabulky.
            if (dsKV != null)
            {
                // The table is keyed on kod_stara, so a k_typ_pkv value repeated in the source
                // would make Rows.Add throw a ConstraintException.
                foreach (DataRow drKV in dsKV.Tables["tab_zameny_pkv"].Rows)
                {
                    // DBNull instead of -1 keeps these rows out of the unresolved count in
                    // KontrolaVyplneni, because only the value -1 is treated as missing.
                    if (StavbaVPrimychCenach)
                    {
                        dtZameny_KV.Rows.Add(new object[] {true, drKV["k_typ_pkv"], drKV["PKVZnacka"],
                        "[nezadáno]", DBNull.Value, drKV["typ_pkv"]});
                    }
                    else
                    {
                        dtZameny_KV.Rows.Add(new object[] {true, drKV["k_typ_pkv"], drKV["PKVZnacka"],
                            "[nezadáno]", -1, drKV["typ_pkv"]});
                    }
                }
            }
            NastaveniFlexePKV();

            // 2) Nahrazení PSR
            // Struktura DataTable pro výměny SR.
            dtZameny_SR = VytvorStrukturuTabulkyKL();
            if (rbz == RezimBehuZamen.RezimZamenaVImportech)
            {
                if (dsSR != null)
                {
                    foreach (DataRow drSR in dsSR.Tables["tab_zameny_psr"].Rows)
                    {

                        // When the source carries inv_so_ps, the seventh value fills that column;
                        // with the composite key, one SR type may appear twice, for example once
                        // with inv_so_ps 0 and once with 1.
                        if (dsSR.Tables["tab_zameny_psr"].Columns.Contains("inv_so_ps"))
                        {
                            dtZameny_SR.Rows.Add(new object[] {true, drSR["k_typ_sr"], drSR["PSRZnacka"],
                            "[nezadáno]", -1, DBNull.Value,drSR["inv_so_ps"]});
                        }
                        else
                        {
                            dtZameny_SR.Rows.Add(new object[] {true, drSR["k_typ_sr"], drSR["PSRZnacka"],
                                "[nezadáno]", -1, DBNull.Value});
                        }                        
                    }
                }
                NastaveniFlexePSR();
            }
            else TabControl1.TabPages.Remove(tabPage2);

            // The inverted table uses the plain six-column layout keyed on kod_stara, without the
            // inv_so_ps split.
            if (dsSRInv != null)
            {
                dtZameny_SRInv = VytvorStrukturuTabulky();
                foreach (DataRow drSR in dsSRInv.Tables["tab_zameny_psr"].Rows)
                {
                    dtZameny_SRInv.Rows.Add(new object[] {true, drSR["k_typ_sr"], drSR["PSRZnacka"],
                    "[nezadáno]", -1, DBNull.Value});
                }
                NastaveniFlexePSRInv();
            }
            else
            {
                // With no inverted data the third tab is dropped and the first remaining relevant
                // tab is selected: tabPage2 when tabPage1 was removed for direct prices, otherwise
                // tabPage1.
                TabControl1.TabPages.Remove(tabPage3);
                if (StavbaVPrimychCenach)
                {
                    TabControl1.SelectedTab = tabPage2;
                }
                else
                {
                    TabControl1.SelectedTab = tabPage1;
                }
            }
        }

        /// <summary>
        /// Metoda zjisiťuje jestli joště  jsou vybraný hodnoty u vnořených tabulek
        /// </summary>
        /// <returns>false pokud jsou vybraný vsechny hodnoty</returns>
        public bool KontrolaVyplneni()
        {
            // Returns true only when no checked row still has kod_nova equal to -1; rows holding
            // DBNull do not count as missing.
            bool result = true;
            if (rbz == RezimBehuZamen.RezimZamenaVImportech)
            {
                foreach (DataRow dr in dtZameny_SR.Rows)
                {
                    // Equals(-1) compares boxed ints, so it matches only an int -1;
                    // DBNull.Value.Equals(-1) is false.
                    if (dr["kod_nova"].Equals(-1)) result = false;
                }
                // The inverted table exists only when _Init found inverted SR data, hence the null
                // check.
                if (dtZameny_SRInv != null)
                {
                    foreach (DataRow dr in dtZameny_SRInv.Rows)
                    {
                        if (dr["kod_nova"].Equals(-1)) result = false;
                    }
                }
            }
            // KV rows are checked in every mode, while SR rows are checked only in import mode.
            foreach (DataRow dr in dtZameny_KV.Rows)
            {
                if (dr["kod_nova"].Equals(-1)) result = false;
            }
            return result;
        }

        /// <summary>
        /// Metoda, která nám šekne jestli je nutné nabízet seznam nahrazení kvh a sr
        /// </summary>
        /// <returns>true pokud jsou položky pro výměnu</returns>
        public bool NabizetNahrazeni()
        {
            // In direct prices the PKV tab is gone, so only SR rows decide; inverted SR rows never
            // count here.
            if (StavbaVPrimychCenach)
            {
                return dtZameny_SR.Rows.Count > 0;
            }
            else
            {
                return dtZameny_KV.Rows.Count > 0 || dtZameny_SR.Rows.Count > 0;
            }
        }

        /// <summary>
        /// Metoda vrací DataSet s DataTabelama pro výměny PKV a PSR.
        /// </summary>
        /// <returns>DataSet s DataTable 0 -> výměny PKV; 1 -> výměny PSR.</returns>
        public DataSet VratDSZamen()
        {
            // Copy gives the caller a detached snapshot with schema and data; adding the originals
            // would attach them to this DataSet, and a second call would then throw because a
            // DataTable can belong to only one DataSet.
            DataSet ds = new DataSet();
            ds.Tables.Add(dtZameny_KV.Copy());
            ds.Tables.Add(dtZameny_SR.Copy());
            return ds;
        }

        /// <summary>
        /// Metoda vrací DataSet s DataTabelama pro výměny SRInv.
        /// </summary>
        /// <returns>DataSet s DataTable  -> výměny PSR.</returns>
        public DataSet VratDSZamenInv()
        {
            // Requires dtZameny_SRInv, which _Init builds only when inverted data was loaded.
            DataSet ds = new DataSet();
            ds.Tables.Add(dtZameny_SRInv.Copy());
            return ds;
        }

        /// <summary>
        /// Metoda, která vraci prazdnou naplněnou tabulku
        /// </summary>
        /// <returns>vrací DataTable</returns>
        private DataTable VytvorStrukturuTabulky()
        {
            // Column order matters: _Init adds rows by position, and NastaveniFlexePKV and
            // NastaveniFlexePSRInv format columns by index, so reordering here changes which
            // columns are hidden and which gets the button.
            DataTable dt = new DataTable();
            dt.Columns.Add("pouzit", typeof(bool));
            dt.Columns.Add("kod_stara", typeof(int));
            dt.Columns.Add("znacka_stara", typeof(string));
            dt.Columns.Add("znacka_nova", typeof(string));
            dt.Columns.Add("kod_nova", typeof(int));
            dt.Columns.Add("typ_pkv", typeof(int));
            // One row per old code; duplicate kod_stara values are rejected on insert.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["kod_stara"] };
            return dt;
        }

        /// <summary>
        /// Metoda, která vraci prazdnou naplněnou tabulku
        /// </summary>
        /// <returns>vrací DataTable</returns>
        private DataTable VytvorStrukturuTabulkyKL()
        {
            // Same six columns as VytvorStrukturuTabulky, plus an optional seventh that depends on
            // a variant property.
            DataTable dt = new DataTable();
            dt.Columns.Add("pouzit", typeof(bool));
            dt.Columns.Add("kod_stara", typeof(int));
            dt.Columns.Add("znacka_stara", typeof(string));
            dt.Columns.Add("znacka_nova", typeof(string));
            dt.Columns.Add("kod_nova", typeof(int));
            dt.Columns.Add("typ_pkv", typeof(int));
            // A DBNull property counts as false; any other value goes through Convert.ToBoolean,
            // and a true result turns on the SO/PS split for the PSR grid and drop-down.
            object param = var.VratVlastnost("rozdelit_aut_PS_SO");
            if (param != DBNull.Value && Convert.ToBoolean(param))
            {               
                rozdelit_aut_PS_SO = true;
                dt.Columns.Add("inv_so_ps", typeof(int));
                // With the split, the key is the pair (kod_stara, inv_so_ps), so the same SR type
                // can be replaced separately for each value of inv_so_ps.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["kod_stara"], dt.Columns["inv_so_ps"] };                
            }
            else
            {                
                dt.PrimaryKey = new DataColumn[] { dt.Columns["kod_stara"] };
            }
            
            return dt;
        }

        #endregion MetodyInit


        #region NahrazeniPKV

        /// <summary>
        /// Metoda, která inicializuje C1FlexGrid pro zobrazni vadných PKV.
        /// </summary>
        private void NastaveniFlexePKV()
        {
            // Styly gridu
            CellStyle styleNorm = flexPKV.Styles.Normal;
            // Registers named styles on this grid; only ChybnePKV is applied afterwards, by
            // OStylujSloupcePKV.
            CellStyle csn = this.flexPKV.Styles.Add("NeEditovatelne");
            csn.ForeColor = System.Drawing.Color.Black;
            csn.BackColor = System.Drawing.Color.LightGray;

            CellStyle csNormal = this.flexPKV.Styles.Add("Normalni");
            csNormal.ForeColor = System.Drawing.Color.Black;
            CellStyle csPKV = this.flexPKV.Styles.Add("ChybnePKV");
            csPKV.ForeColor = System.Drawing.Color.Red;

            // The grid shows rows through a view sorted by znacka_stara, so grid row order differs
            // from table order and handlers must map rows back through DataIndex.
            DataView dv = new DataView(dtZameny_KV);
            dv.Sort = "znacka_stara";
            // _Init sets pouzit to true on every row, so this filter hides nothing unless pouzit
            // is changed elsewhere.
            dv.RowFilter = "pouzit = true";
            flexPKV.DataSource = dv;
            flexPKV.AllowDragging = AllowDraggingEnum.None;

            // Columns are addressed by index here, unlike NastaveniFlexePSR, and so depend on the
            // column order of VytvorStrukturuTabulky.
            flexPKV.Cols[0].Width = 0;
            flexPKV.Cols[1].Width = 0;
            flexPKV.Cols[4].Width = SdileneObjekty.SirkaScrollBoxu() + 1;
            flexPKV.Cols[5].Width = 0;

            // The "..." ComboList turns the column into a button column; flexPKV_CellButtonClick
            // reacts only to columns with exactly this list.
            flexPKV.Cols[4].ComboList = "...";
            flexPKV.Cols[4].AllowResizing = false;
            flexPKV.Cols[4].Caption = "";
            flexPKV.Cols[2].Caption = StringResource.GetString("strCFI");
            flexPKV.Cols[3].Caption = StringResource.GetString("strNovePKV");
            OStylujSloupcePKV();
        }

        /// <summary>
        /// Metoda, která vyvolá dialog pro vybrání typu PKV, se kterým se bude vadné PKV nahrazovat.
        /// </summary>
        private void VyvolaniTypuPKV(int row)
        {
            // DataIndex maps the grid row through the sorted DataView back to its DataRow, so
            // edits reach the right row whatever the sort order.
            DataRow drCFI = (flexPKV.DataSource as DataView)[flexPKV.Rows[row].DataIndex].Row;
            // Rows of type Subdodavka or DodavkaMat get the special drop-down offering the
            // opposite type: Subdodavka opens it with DodavkaMat, and DodavkaMat with Subdodavka.
            if (Equals(drCFI["typ_pkv"], (int)TypPKV.Subdodavka) || Equals(drCFI["typ_pkv"], (int)TypPKV.DodavkaMat))
            {
                int typPKV = Equals(drCFI["typ_pkv"], (int)TypPKV.Subdodavka) ? (int)TypPKV.DodavkaMat : (int)TypPKV.Subdodavka;
                dropDownKV_Subd = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_Subd(var, novy_k_kv, typPKV);
                dropDownKV_Subd.Closing += new System.ComponentModel.CancelEventHandler(dropDownKV_Subd_Closing);
                // Tag carries the grid row to the Closing handler, which has no other link to the
                // clicked row.
                dropDownKV_Subd.Tag = row;
                dropDownKV_Subd.UpDropDown = false;
                dropDownKV_Subd.ShowFromFlexGrid(flexPKV, -1, row, 3);
            }
            else
            {
                dropDownKV_T0 = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0(var, novy_k_kv);
                dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownKV_T0_Closing);
                dropDownKV_T0.Tag = row;
                dropDownKV_T0.ZpusobZobrazeni = AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0.StromZpusobZobrazeni.TypyPrvku;

                // The cast expects kod_nova to hold an int, as it does when Init leaves direct
                // prices off; the drop-down opens with that code, or -1 when nothing has been
                // chosen yet.
                int kod = (int)drCFI["kod_nova"];
                dropDownKV_T0.ShowFromFlexGrid(flexPKV, kod, row, 3);
            }
        }

        /// <summary>
        /// Obsluha události po zavření komponenty dropDownKV_T0. Pokud je dialogové okno ukončeno ve stavu OK, je nastavena nová hodnota komponenty flexPKV.
        /// </summary>
        /// <param name="sender">Zdroj události.</param>
        /// <param name="e">Data události.</param>
        /// <history>
        /// 3. 4. 2013	upraven pro system 10
        /// </history>
        private void dropDownKV_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // NULL - nemelo by nastat
            if (dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                // The row stored in Tag at open time is used to find the DataRow again through the
                // view.
                int row = (int)dropDownKV_T0.Tag;
                DataRow drCFI = (flexPKV.DataSource as DataView)[flexPKV.Rows[row].DataIndex].Row;
                // The tree node must exist and carry a DataRow in Tag; otherwise nothing is
                // written even though the result is OK.
                if ((dropDownKV_T0.treeView1.SelectedNode != null) &&
                    (dropDownKV_T0.treeView1.SelectedNode.Tag is DataRow))
                {
                    if ((dropDownKV_T0.treeView1.SelectedNode.Tag as DataRow) != null)
                    {
                        DataRow drT = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag;
                        // Each chained assignment writes the value to both the grid cell and the
                        // DataRow, keeping the table used by KontrolaVyplneni and ZamenuProved in
                        // step with the display.
                        drCFI["kod_nova"] = flexPKV[row, "kod_nova"] = drT["k_typ_pkv"];
                        drCFI["znacka_nova"] = flexPKV[row, "znacka_nova"] = drT["znacka"];
                    }
                }
            }
            // Removing the handler works with a new delegate instance because delegates compare by
            // target and method; each drop-down instance receives exactly one subscription.
            dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownKV_T0_Closing);
        }

        /// <summary>
        /// Obsluha události po zavření komponenty dropDownKV_Subd. Pokud je dialogové okno ukončeno ve stavu OK, je nastavena nová hodnota komponenty flexPKV.
        /// </summary>
        /// <param name="sender">Zdroj události.</param>
        /// <param name="e">Data události.</param>
        private void dropDownKV_Subd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // NULL - nemelo by nastat
            if (dropDownKV_Subd.DialogResult == DialogResult.OK)
            {
                // Same write-back as the T0 handler, but the selected node's Tag is cast directly,
                // so an OK result expects a selected node whose Tag is a DataRow.
                int row = (int)dropDownKV_Subd.Tag;
                DataRow drCFI = (flexPKV.DataSource as DataView)[flexPKV.Rows[row].DataIndex].Row;
                DataRow drT;
                if ((drT = (DataRow)dropDownKV_Subd.treeView1.SelectedNode.Tag) != null)
                {
                    drCFI["kod_nova"] = flexPKV[row, "kod_nova"] = drT["k_typ_pkv"];
                    drCFI["znacka_nova"] = flexPKV[row, "znacka_nova"] = drT["znacka"];
                }
            }
            dropDownKV_Subd.Closing -= new System.ComponentModel.CancelEventHandler(dropDownKV_Subd_Closing);
        }


        /// <summary>
        /// Colours the cells of grid column 1 red for every data row; the loop starts at 1 to skip
        /// the single header row.
        /// </summary>
        public void OStylujSloupcePKV()
        {
            if (flexPKV.Rows.Count > 1)
            {
                for (int i = 1; i < flexPKV.Rows.Count; i++)
                {
                    this.flexPKV.SetCellStyle(i, 1, this.flexPKV.Styles["ChybnePKV"]);
                }
            }
        }

        #endregion NahrazeniPKV

        #region EventHandlerNahrazeniPKV

        /// <summary>
        /// Obsluha události po kliknutí na tlačítko v sloupci datové mřížky.
        /// </summary>
        /// <param name="sender">Zdroj události.</param>
        /// <param name="e">Data události.</param>
        private void flexPKV_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only button columns marked with "..." are handled, and of those only kod_nova opens
            // the picker.
            if (flexPKV.Cols[e.Col].ComboList == "...")
            {
                string colName = flexPKV.Cols[e.Col].Name;
                switch (colName)
                {
                    case "kod_nova":
                        this.VyvolaniTypuPKV(e.Row);
                        break;
                    default:
                        break;
                }
                return;
            }
        }

        private void flexPKV_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
        {

            // Enter in the znacka_nova editor tries to resolve the typed text as a prefix; any
            // other column, or empty text, leaves the edit alone.
            if (e.KeyCode == Keys.Return)
            {
                if (flexPKV.Cols[e.Col].Name != "znacka_nova") return;
                if (flexPKV.Editor.Text.Equals(string.Empty)) return;
                int kodKV = -1;
                string znackaKV = "";
                // Lists PKV types of the target KV with typ_vypoctu = 0 together with their
                // znacka, the candidates for prefix matching.
                DataSet ds = var.ProvedPrikazVracejiciData(
                    string.Format("select p.k_typ_pkv, t.znacka from c_kv_pkv p " +
                                  "left join c_kv_typy t on p.k_typ_pkv = t.kod " +
                                  "where p.typ_vypoctu = 0 and p.k_kv = {0}",
                                    novy_k_kv)
                                );
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Matching is a case-insensitive prefix test, and rows whose znacka is not
                        // a string are skipped.
                        if (dr["znacka"] is string && dr["znacka"].ToString().ToUpper().StartsWith(flexPKV.Editor.Text.ToUpper()))
                        {
                            // A second match makes the input ambiguous: for example, typing "ab"
                            // against "ABC" and "ABD" resets kodKV to -1 and stops the search,
                            // while "ab" against only "ABC" selects it.
                            if (kodKV > 0)
                            {
                                kodKV = -1;
                                break;
                            }
                            kodKV = (int)dr["k_typ_pkv"];
                            znackaKV = dr["znacka"].ToString();
                        }
                    }
                }
                // A single match with a positive code is accepted directly; no match or an
                // ambiguous one falls through to the drop-down.
                if (kodKV > 0)
                {
                    DataRow drCFI = (flexPKV.DataSource as DataView)[flexPKV.Rows[e.Row].DataIndex].Row;
                    drCFI["kod_nova"] = flexPKV[e.Row, "kod_nova"] = kodKV;
                    // Besides the row and the cell, the editor text is replaced with the full
                    // znacka, so the value completed from the prefix is what the edit commits.
                    drCFI["znacka_nova"] = flexPKV[e.Row, "znacka_nova"] = flexPKV.Editor.Text = znackaKV;
                }
                else
                {
                    // Clearing the editor first keeps the unresolved prefix out of the cell while
                    // the user picks from the tree.
                    flexPKV.Editor.Text = "";
                    VyvolaniTypuPKV(e.Row);
                }
            }

        }
        #endregion EventHandlerNahrazeniPKV

        #endregion NahradPKVaSR



        # region NahradPSR

        /// <summary>
        /// Metoda, která inicializuje C1Flexgrid pro zobrazní vadných SR
        /// </summary>
        private void NastaveniFlexePSR()
        {
            // Maps the values 0 and 1 of inv_so_ps to readable labels through the grid column's
            // DataMap.
            Hashtable items = new Hashtable(2);
            items.Add(0, "Provozní soubor");
            items.Add(1, "Stavební objekt");


            // Styly gridu
            CellStyle styleNorm = flexPSR.Styles.Normal;

            CellStyle csn = this.flexPSR.Styles.Add("NeEditovatelne");
            csn.ForeColor = System.Drawing.Color.Black;
            csn.BackColor = System.Drawing.Color.LightGray;

            CellStyle csNormal = this.flexPSR.Styles.Add("Normalni");
            csNormal.ForeColor = System.Drawing.Color.Black;

            CellStyle csPKV = this.flexPSR.Styles.Add("ChybnePKV");
            csPKV.ForeColor = System.Drawing.Color.Red;

            // Unlike the PKV grid, no pouzit filter is applied, so all SR rows are shown.
            DataView dv = new DataView(dtZameny_SR);
            dv.Sort = "znacka_stara";
            flexPSR.DataSource = dv;
            flexPSR.AllowDragging = AllowDraggingEnum.None;

            // Columns are addressed by name here, so this setup does not depend on column
            // positions, including the optional inv_so_ps column.
            flexPSR.Cols["kod_stara"].Width = 0;
            flexPSR.Cols["pouzit"].Width = 0;
            flexPSR.Cols["kod_nova"].Width = SdileneObjekty.SirkaScrollBoxu() + 2;
            flexPSR.Cols["typ_pkv"].Width = 0;

            // The SO/PS column exists only when VytvorStrukturuTabulkyKL enabled the split; it is
            // moved next to znacka_stara and made read-only because it is part of the row key.
            if (rozdelit_aut_PS_SO)
            {
                flexPSR.Cols["inv_so_ps"].Caption = "SO/PS";                
                flexPSR.Cols["inv_so_ps"].DataMap = items; 
                flexPSR.Cols.Move(flexPSR.Cols["inv_so_ps"].Index, flexPSR.Cols["znacka_stara"].Index + 1);
                flexPSR.Cols["inv_so_ps"].AllowEditing = false;
                flexPSR.Cols["inv_so_ps"].Width = 120;
            }
            
            // The kod_nova button column opens VyvolaniTypuPSR through
            // c1FlexGrid2_CellButtonClick.
            flexPSR.Cols["kod_nova"].ComboList = "...";
            flexPSR.Cols["kod_nova"].AllowResizing = false;
            flexPSR.Cols["kod_nova"].Caption = "";
            flexPSR.Cols["znacka_stara"].Caption = StringResource.GetString("strPKL");
            flexPSR.Cols["znacka_nova"].Caption = StringResource.GetString("strNovaPKL");
            OStylujSloupcePSR();
        }

        /// <summary>
        /// Only "..." button columns are handled, and only kod_nova opens the SR picker.
        /// </summary>
        private void c1FlexGrid2_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (flexPSR.Cols[e.Col].ComboList == "...")
            {
                string colName = flexPSR.Cols[e.Col].Name;
                switch (colName)
                {
                    case "kod_nova":
                        this.VyvolaniTypuPSR(e.Row);
                        break;
                    default:
                        break;
                }
                return;
            }
        }

        /// <summary>
        /// Metoda, která vyvolá dialog pro vybrání typu PKV, se kterým se bude vadné PKV nahrazovat.
        /// </summary>
        private void VyvolaniTypuPSR(int row)
        {
            // Finds the DataRow behind the clicked grid row through the sorted view.
            DataRow drCFI = (flexPSR.DataSource as DataView)[flexPSR.Rows[row].DataIndex].Row;
            if (rozdelit_aut_PS_SO)
            {               
                // With the split, the row's inv_so_ps goes to DropDownT4 as a bool and as its
                // negation, so 1 gives (true, false) and 0 gives (false, true).
                dropDownSR_T0 = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4(var, novy_k_sr, Convert.ToBoolean(drCFI["inv_so_ps"]),!Convert.ToBoolean(drCFI["inv_so_ps"]));                                        
            }
            else
            {
                dropDownSR_T0 = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4(var, novy_k_sr); 
            }                   

            dropDownSR_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownSR_T0_Closing);
            dropDownSR_T0.Tag = row;
            dropDownSR_T0.UpDropDown = false;
            // Passes -1 where the T0 branch of VyvolaniTypuPKV passes the current kod_nova.
            dropDownSR_T0.ShowFromFlexGrid(flexPSR, -1, row, 3);
        }

        /// <summary>
        /// Writes the chosen k_typ_sr and znacka back to both the DataRow and the grid cell, then
        /// unsubscribes itself.
        /// </summary>
        private void dropDownSR_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // NULL - nemelo by nastat
            if (dropDownSR_T0.DialogResult == DialogResult.OK)
            {
                int row = (int)dropDownSR_T0.Tag;
                DataRow drCFI = (flexPSR.DataSource as DataView)[flexPSR.Rows[row].DataIndex].Row;
                DataRow drT;
                // The cast expects a selected node tagged with a DataRow whenever the result is
                // OK.
                if ((drT = (DataRow)dropDownSR_T0.treeView1.SelectedNode.Tag) != null)
                {
                    drCFI["kod_nova"] = flexPSR[row, "kod_nova"] = drT["k_typ_sr"];
                    drCFI["znacka_nova"] = flexPSR[row, "znacka_nova"] = drT["znacka"];
                }
            }
            dropDownSR_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownSR_T0_Closing);
        }

        /// <summary>
        /// Same red styling of column 1 as for PKV, applied to every PSR data row below the header.
        /// </summary>
        public void OStylujSloupcePSR()
        {
            if (flexPSR.Rows.Count > 1)
            {
                for (int i = 1; i < flexPSR.Rows.Count; i++)
                {
                    this.flexPSR.SetCellStyle(i, 1, this.flexPSR.Styles["ChybnePKV"]);
                }
            }
        }

        #endregion NahradPSR

        #region NahradPSRInv

        #region NahrazeniPSR


        /// <summary>
        /// Same red styling of column 1 for the inverted SR grid, skipping the header row.
        /// </summary>
        public void OStylujSloupcePSRInv()
        {
            if (flexSRInv.Rows.Count > 1)
            {
                for (int i = 1; i < flexSRInv.Rows.Count; i++)
                {
                    this.flexSRInv.SetCellStyle(i, 1, this.flexSRInv.Styles["ChybnePKV"]);
                }
            }
        }

        #endregion NahrazeniPKV

        #region EventHandlerNahrazeniPSRInv

        /// <summary>
        /// Obsluha události po kliknutí na tlačítko v sloupci datové mřížky.
        /// </summary>
        /// <param name="sender">Zdroj události.</param>
        /// <param name="e">Data události.</param>
        private void c1FlexGridInv_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only "..." button columns are handled, and only kod_nova opens the inverted SR
            // picker.
            if (flexSRInv.Cols[e.Col].ComboList == "...")
            {
                string colName = flexSRInv.Cols[e.Col].Name;
                switch (colName)
                {
                    case "kod_nova":
                        this.VyvolaniTypuSRInv(e.Row);
                        break;
                    default:
                        break;
                }
                return;
            }
        }

        /// <summary>
        /// The same positional setup as the PKV grid, over the six-column table built in _Init for
        /// inverted SR items, with SR captions.
        /// </summary>
        private void NastaveniFlexePSRInv()
        {
            // Styly gridu
            CellStyle styleNorm = flexSRInv.Styles.Normal;
            CellStyle csn = this.flexSRInv.Styles.Add("NeEditovatelne");
            csn.ForeColor = System.Drawing.Color.Black;
            csn.BackColor = System.Drawing.Color.LightGray;

            CellStyle csNormal = this.flexSRInv.Styles.Add("Normalni");
            csNormal.ForeColor = System.Drawing.Color.Black;
            CellStyle csPKV = this.flexSRInv.Styles.Add("ChybnePKV");
            csPKV.ForeColor = System.Drawing.Color.Red;

            // Sorted by znacka_stara with no pouzit filter; handlers map rows back through
            // DataIndex.
            DataView dv = new DataView(dtZameny_SRInv);
            dv.Sort = "znacka_stara";
            flexSRInv.DataSource = dv;
            flexSRInv.AllowDragging = AllowDraggingEnum.None;

            // Indexed access depends on the column order of VytvorStrukturuTabulky.
            flexSRInv.Cols[0].Width = 0;
            flexSRInv.Cols[1].Width = 0;
            flexSRInv.Cols[4].Width = SdileneObjekty.SirkaScrollBoxu() + 2;
            flexSRInv.Cols[5].Width = 0;

            flexSRInv.Cols[4].ComboList = "...";
            flexSRInv.Cols[4].AllowResizing = false;
            flexSRInv.Cols[4].Caption = "";
            flexSRInv.Cols[2].Caption = StringResource.GetString("strPSR");
            flexSRInv.Cols[3].Caption = StringResource.GetString("strNovaPSR");
            OStylujSloupcePSRInv();
        }

        /// <summary>
        /// Metoda, která vyvolá dialog pro vybrání typu PKV, se kterým se bude vadné PKV nahrazovat.
        /// </summary>
        private void VyvolaniTypuSRInv(int row)
        {
            DataRow drCFI = (flexSRInv.DataSource as DataView)[flexSRInv.Rows[row].DataIndex].Row;
            // Looks up typ_psr of the old SR type by kod_stara, so the picker offers types
            // compatible with the item being replaced.
            DataTable dtPSR = var.ProvedPrikazVracejiciData("select typ_psr from c_sr_typy where kod = " + drCFI["kod_stara"]).Tables[0];

            // Reading Rows[0] requires the old type to still exist in c_sr_typy; an empty result
            // throws here.
            int typ = Convert.ToInt32(dtPSR.Rows[0]["typ_psr"]);
            // The inverted drop-down is built for the inverted target code and the looked-up
            // typ_psr.
            dropDownSRInv_T0 = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4Inv(var, novy_k_srInv, typ);
            dropDownSRInv_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownSRInv_T0_Closing);
            dropDownSRInv_T0.Tag = row;
            dropDownSRInv_T0.UpDropDown = false;
            drCFI = (flexSRInv.DataSource as DataView)[flexSRInv.Rows[row].DataIndex].Row;

            dropDownSRInv_T0.ShowFromFlexGrid(flexSRInv, -1, row, 3);
        }

        /// <summary>
        /// Obsluha události po zavření komponenty dropDownSR_T0. Pokud je dialogové okno ukončeno ve stavu OK, je nastavena nová hodnota komponenty flexPSR.
        /// </summary>
        /// <param name="sender">Zdroj události.</param>
        /// <param name="e">Data události.</param>
        private void dropDownSRInv_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // NULL - nemelo by nastat
            if (dropDownSRInv_T0.DialogResult == DialogResult.OK)
            {
                // Writes the chosen k_typ_sr and znacka into the row stored in Tag, in both the
                // DataRow and the grid, then unsubscribes.
                int row = (int)dropDownSRInv_T0.Tag;
                DataRow drCFI = (flexSRInv.DataSource as DataView)[flexSRInv.Rows[row].DataIndex].Row;
                DataRow drT;
                // The cast expects a selected node tagged with a DataRow whenever the result is
                // OK.
                if ((drT = (DataRow)dropDownSRInv_T0.treeView1.SelectedNode.Tag) != null)
                {
                    drCFI["kod_nova"] = flexSRInv[row, "kod_nova"] = drT["k_typ_sr"];
                    drCFI["znacka_nova"] = flexSRInv[row, "znacka_nova"] = drT["znacka"];
                }
            }
            dropDownSRInv_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownSRInv_T0_Closing);
        }

        #endregion EventHandlerNahrazeniPSR
        #endregion NahradPSRInv

    }
}
