/*
 * Shows a modal dialog where the user picks a replacement for each invalid PKV and PSR reference
 * of a variant, then sends the chosen pairs back through that variant. ShowDialog3 stores the
 * target keys, loads both lists of invalid items and opens the form only when at least one list
 * has rows. Init copies each list into a local table with a shared schema; each table is bound to
 * a grid on its own tab, and a tab is removed when its table is empty. Replacements are chosen
 * from dropdown trees, or for PKV by typing a prefix of the mark. Once every row has a
 * replacement, ProvedZamenu passes copies of both tables to the variant and the dialog result
 * becomes Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;

using AspeClient.SdileneCtrls.CombaPKVaSR;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Buttons;
using AspeClient.SdileneCtrls.TabControls;


namespace AspeClient.modulAspe.UzitecneTridy
{
    public class frmNahrazeniVadnychPKVaPSR : AspeClient.modulCiselniky.frmCisBase
    {


        private Button button1;
        private Label label1;
        private AspeCheckBox checkBox1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private C1.Win.C1FlexGrid.C1FlexGrid flexPKV;
        private AspeTabControl2 TabControl1;
        private C1.Win.C1FlexGrid.C1FlexGrid flexPSR;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// When true, FormClosing validates the rows and performs the replacement; when false,
        /// closing without the button ends with Cancel through the Closed handler.
        /// </summary>
        private bool kontrolaPredZavrenim;

        public bool KontrolaPredZavrenim
        {
            set { kontrolaPredZavrenim = value; }
        }

        public frmNahrazeniVadnychPKVaPSR()
        {

            InitializeComponent();
        }

        /// <summary>
        /// ShowDialog3, the lookups and the dropdowns all call into the variant stored here. With
        /// the parameterless constructor var stays null, and ShowDialog3 then returns None from its
        /// first catch.
        /// </summary>
        public frmNahrazeniVadnychPKVaPSR(IVarianta var)
        {

            InitializeComponent();

            this.var = var;
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region Designer generated code

        /// <summary>
        /// Wires CellButtonClick for both grids but KeyDownEdit only for the PKV grid, plus the
        /// form's Closed and FormClosing handlers; errorProvider, helpProvider and toolTip come
        /// from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmNahrazeniVadnychPKVaPSR));
            this.flexPKV = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.TabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flexPSR = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flexPKV)).BeginInit();
            this.TabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexPSR)).BeginInit();
            this.SuspendLayout();
            // 
            // flexPKV
            // 
            this.flexPKV.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexPKV, "flexPKV");
            this.flexPKV.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.flexPKV.Name = "flexPKV";
            this.flexPKV.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenFocused;
            this.helpProvider.SetShowHelp(this.flexPKV, ((bool)(resources.GetObject("flexPKV.ShowHelp"))));
            this.flexPKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPKV.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPKV, resources.GetString("flexPKV.ToolTipTitle"));
            this.flexPKV.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPKV_CellButtonClick);
            this.flexPKV.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.flexPKV_KeyDownEdit);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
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
            // TabControl1
            // 
            resources.ApplyResources(this.TabControl1, "TabControl1");
            this.TabControl1.Controls.Add(this.tabPage1);
            this.TabControl1.Controls.Add(this.tabPage2);
            this.TabControl1.HotTrack = true;
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.TabControl1, ((bool)(resources.GetObject("TabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.TabControl1, resources.GetString("TabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flexPKV);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.flexPSR);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // flexPSR
            // 
            this.flexPSR.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexPSR, "flexPSR");
            this.flexPSR.Name = "flexPSR";
            this.flexPSR.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenFocused;
            this.helpProvider.SetShowHelp(this.flexPSR, ((bool)(resources.GetObject("flexPSR.ShowHelp"))));
            this.flexPSR.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPSR.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPSR, resources.GetString("flexPSR.ToolTipTitle"));
            this.flexPSR.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_CellButtonClick);
            // 
            // frmNahrazeniVadnychPKVaPSR
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "frmNahrazeniVadnychPKVaPSR";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closed += new System.EventHandler(this.frmNahrazeniVadnychPKVaPSR_Closed);
            this.FormClosing += new FormClosingEventHandler(this.frmNahrazeniVadnychPKVaPSR_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flexPKV)).EndInit();
            this.TabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexPSR)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private IVarianta var;

        /// <summary>
        /// ShowDialog3 checks Tables[0] of each set, while Init reads the tables by the names
        /// tab_zameny_pkv and tab_zameny_psr.
        /// </summary>
        private DataSet dsKV;
        private DataSet dsSR;

        /// <summary>
        /// Working tables edited through the grids; VratDSZamen and ProvedZamenu hand out copies of
        /// them, never the tables themselves.
        /// </summary>
        private DataTable dtZameny_SR;
        private DataTable dtZameny_KV;

        /// <summary>
        /// Target keys set by ShowDialog3; they go to the server lookups, to every dropdown and to
        /// the final update call.
        /// </summary>
        private int novy_k_kv;
        private int novy_k_sr;

        /// <summary>
        /// Chooses the key for the typed PKV lookup: true uses novy_k_kv, false uses
        /// var.KalkVzorec.k_kv. ShowDialog3 sets it to true before showing.
        /// </summary>
        private bool odkudVezmemePKV;

        private DropDownKV_T0 dropDownKV_T0;
        private DropDownKV_Subd dropDownKV_Subd;
        private DropDownT4 dropDownSR_T0;


        /// <summary>
        /// Returns None when either load throws or when both first tables are empty, so callers can
        /// tell that nothing was shown. For example, 2 invalid PKV and 0 invalid PSR opens the
        /// dialog with only the PKV tab.
        /// </summary>
        public DialogResult ShowDialog3(int novy_k_kv, int novy_k_sr)
        {
            this.novy_k_kv = novy_k_kv;
            this.novy_k_sr = novy_k_sr;


            DialogResult vysledek = DialogResult.None;

            try
            {
                // If either call throws, the dialog is never shown and None is returned.
                dsKV = var.VratVadnaPKVPrvkuEx(var, novy_k_kv, 3);
                dsSR = var.VratVadnaPSRPrvkuEx(var, novy_k_sr);
            }
            catch (Exception) { return vysledek; }

            try
            {
                if ((dsKV.Tables[0].Rows.Count > 0) || (dsSR.Tables[0].Rows.Count > 0))
                {
                    // -1 marks a row whose replacement is not chosen yet; KontrolaVyplneni refuses
                    // to finish while any row still holds it.
                    Init(-1, -1);

                    odkudVezmemePKV = true;

                    base.ShowDialog();
                    // After closing this is Yes when the replacement ran and Cancel otherwise,
                    // because the Closed handler turns every other result into Cancel.
                    vysledek = base.DialogResult;
                }
            }
            catch (Exception) { }

            return vysledek;
        }



        /// <summary>
        /// Fills both tables in the column order of VytvorStrukturuTabulky: pouzit, kod_stara,
        /// znacka_stara, znacka_nova, kod_nova, typ_pkv, inv_so_ps. Every row starts with pouzit
        /// true, the placeholder new mark and the given default key.
        /// </summary>
        private void Init(int defaultPKV, int defaultPSR)
        {
            try
            {
                //Nastaveni tabulky pro PKV a flexu
                dtZameny_KV = VytvorStrukturuTabulky();
                foreach (DataRow drPKV in dsKV.Tables["tab_zameny_pkv"].Rows)
                {
                    // Only six values are passed, so inv_so_ps gets the column default; PKV rows
                    // do not use it.
                    dtZameny_KV.Rows.Add(new object[]{   
                                            true
                                        ,   drPKV["k_typ_pkv"] 
                                        ,   drPKV["PKVZnacka"] 
                                        ,   "[neurč.]"
                                        ,   defaultPKV
                                        ,   drPKV["typ_pkv"]
                                    });
                }
                NastaveniFlexePKV();

                //karta se odstrani, pokud v prvku nejsou zadne pkv k nahrazovani
                if (dtZameny_KV.Rows.Count == 0)
                    TabControl1.TabPages.Remove(tabPage1);



                //Nastaveni tabulky pro PSR a flexu
                dtZameny_SR = VytvorStrukturuTabulky();
                foreach (DataRow drPSR in dsSR.Tables["tab_zameny_psr"].Rows)
                {
                    // An inv_so_ps of 0 adds " (SO)" to the mark and stores 0. Any other value
                    // adds " (PS)" and stores 1, so a source value of 2 also becomes "(PS)" with
                    // 1. A missing column or a null keeps the mark unchanged and stores DBNull.
                    if (dsSR.Tables["tab_zameny_psr"].Columns.Contains("inv_so_ps") &&
                        drPSR["inv_so_ps"] != null && drPSR["inv_so_ps"] != DBNull.Value)
                    {
                        // The cast requires the source column to hold int values; any other type
                        // throws and is caught at the end of Init.
                        if ((int)drPSR["inv_so_ps"] == 0) //SO
                        {
                            dtZameny_SR.Rows.Add(new object[]{   
                                            true
                                        ,   drPSR["k_typ_sr"] 
                                        ,   drPSR["PSRZnacka"] + " (SO)"
                                        ,   "[neurč.]"
                                        ,   defaultPSR
                                        ,   DBNull.Value
                                        ,   0
                                    });
                        }
                        else //PS nebo vynětí PS
                        {
                            dtZameny_SR.Rows.Add(new object[]{   
                                            true
                                        ,   drPSR["k_typ_sr"] 
                                        ,   drPSR["PSRZnacka"] + " (PS)"
                                        ,   "[neurč.]"
                                        ,   defaultPSR
                                        ,   DBNull.Value
                                        ,   1
                                    });
                        }
                    }
                    else
                    {
                        dtZameny_SR.Rows.Add(new object[]{   
                                            true
                                        ,   drPSR["k_typ_sr"] 
                                        ,   drPSR["PSRZnacka"]
                                        ,   "[neurč.]"
                                        ,   defaultPSR
                                        ,   DBNull.Value
                                        ,   DBNull.Value
                                    });
                    }
                }
                NastaveniFlexePSR();

                if (dtZameny_SR.Rows.Count == 0)
                    TabControl1.TabPages.Remove(tabPage2);
            }
            catch (Exception) { }
        }



        /// <summary>
        /// Returns copies, so a caller can change the result without touching the rows bound to the
        /// grids.
        /// </summary>
        public DataSet VratDSZamen()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(dtZameny_KV.Copy());
            ds.Tables.Add(dtZameny_SR.Copy());

            return ds;
        }


        /// <summary>
        /// Sends the PKV table first and the PSR table second, together with both target keys.
        /// </summary>
        private void ProvedZamenu()
        {
            DataSet dsZameny = new DataSet();
            dsZameny.Tables.Add(dtZameny_KV.Copy());
            dsZameny.Tables.Add(dtZameny_SR.Copy());

            var.ZaktualizujVadneOdkazyPKVaPSR(var, novy_k_kv, novy_k_sr, dsZameny);
        }



        /// <summary>
        /// One schema serves both lists: PSR rows leave typ_pkv as DBNull, and PKV rows leave
        /// inv_so_ps empty.
        /// </summary>
        private DataTable VytvorStrukturuTabulky()
        {
            return new DataTable()
            {
                Columns = 
                { 
                    { "pouzit"       , typeof(bool)   }
                ,   { "kod_stara"    , typeof(int)    }
                ,   { "znacka_stara" , typeof(string) }
                ,   { "znacka_nova"  , typeof(string) }
                ,   { "kod_nova"     , typeof(int)    }
                ,   { "typ_pkv"      , typeof(int)    }
                ,   { "inv_so_ps"    , typeof(int)    }
                }
            };
        }




        /// <summary>
        /// Binds the grid through a view sorted by the old mark. It hides the helper columns and
        /// turns kod_nova into a narrow button column whose "..." ComboList makes the grid raise
        /// CellButtonClick.
        /// </summary>
        private void NastaveniFlexePKV()
        {
            var styleNormal = flexPKV.Styles.Normal;

            C1.Win.C1FlexGrid.CellStyle cellStyleNeEditovatelne = flexPKV.Styles.Add("NeEditovatelne");
            cellStyleNeEditovatelne.ForeColor = System.Drawing.Color.Black;
            cellStyleNeEditovatelne.BackColor = System.Drawing.Color.LightGray;

            C1.Win.C1FlexGrid.CellStyle cellStyleNormalni = flexPKV.Styles.Add("Normalni");
            cellStyleNormalni.ForeColor = System.Drawing.Color.Black;

            C1.Win.C1FlexGrid.CellStyle cellStyleChybnePKV = flexPKV.Styles.Add("ChybnePKV");
            cellStyleChybnePKV.ForeColor = System.Drawing.Color.Red;

            DataView dw = new DataView(dtZameny_KV);
            dw.Sort = "znacka_stara";
            // Init adds every row with pouzit true, so this filter shows all of them unless a row
            // is later switched off.
            dw.RowFilter = "pouzit = true";
            flexPKV.DataSource = dw;
            flexPKV.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;

            flexPKV.Cols[0].Width = 0; //vybrat
            flexPKV.Cols[1].Width = 0; //kod_stara
            // The scrollbar width plus one pixel leaves room for the cell button alone.
            flexPKV.Cols[4].Width = Tools.SdileneObjekty.SirkaScrollBoxu() + 1; //kod_nova
            flexPKV.Cols[5].Width = 0; //typ_pkv

            if (flexPKV.Cols.Count > 6)
                flexPKV.Cols[6].Width = 0;

            flexPKV.Cols[4].ComboList = "...";
            flexPKV.Cols[4].AllowResizing = false;
            flexPKV.Cols[4].Caption = "";

            flexPKV.Cols[2].Caption = StringResource.GetString("strCFI");
            flexPKV.Cols[3].Caption = StringResource.GetString("strNovePKV");

            OStylujSloupcePKV();
        }

        /// <summary>
        /// Maps the grid row to its DataRow through DataIndex, because the sorted view changes row
        /// order. For typ_pkv 3 or 4 it opens the subdivision dropdown with the other type (3 → 4,
        /// 4 → 3). Otherwise it opens the grouped-formula tree preselected on the current kod_nova.
        /// The row goes into Tag so the closing handler can find it.
        /// </summary>
        private void VyvolaniTypuPKV(int row)
        {
            DataView dv = (DataView)flexPKV.DataSource;
            DataRow dr = dv[flexPKV.Rows[row].DataIndex].Row;

            if ((object.Equals(dr["typ_pkv"], 3)) || (object.Equals(dr["typ_pkv"], 4)))
            {
                int typ = object.Equals(dr["typ_pkv"], 3) ? 4 : 3;
                dropDownKV_Subd = new DropDownKV_Subd(var, novy_k_kv, typ);
                dropDownKV_Subd.Closing += new CancelEventHandler(dropDownKV_Subd_Closing);
                dropDownKV_Subd.Tag = row;

                dropDownKV_Subd.UpDropDown = false;

                dropDownKV_Subd.ShowFromFlexGrid(flexPKV, -1, row, 3);
            }
            else
            {
                dropDownKV_T0 = new DropDownKV_T0(var, novy_k_kv);
                dropDownKV_T0.Closing += new CancelEventHandler(dropDownKV_T0_Closing);
                dropDownKV_T0.Tag = row;
                dropDownKV_T0.UpDropDown = false;
                dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.VzorceAgrupovane;

                int reprezentant = (int)dr["kod_nova"];
                dropDownKV_T0.ShowFromFlexGrid(flexPKV, reprezentant, row, 3);
            }
        }

        /// <summary>
        /// On OK with a selected node whose Tag is a DataRow, it writes k_typ_pkv and znacka into
        /// both the bound row and the grid cell. Cancel or no selection leaves the row as it was.
        /// </summary>
        void dropDownKV_T0_Closing(object sender, CancelEventArgs e)
        {
            if (dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                int radek = (int)dropDownKV_T0.Tag;

                DataView dv = (DataView)flexPKV.DataSource;
                DataRow dr = dv[flexPKV.Rows[radek].DataIndex].Row;

                if (dropDownKV_T0.treeView1.SelectedNode != null)
                {
                    DataRow drCis;
                    if ((drCis = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
                    {
                        dr["kod_nova"] = flexPKV[radek, "kod_nova"] = drCis["k_typ_pkv"];
                        dr["znacka_nova"] = flexPKV[radek, "znacka_nova"] = drCis["znacka"];
                    }
                }
            }
            // A new dropdown is created on each click. Removing the handler here releases it,
            // since delegate removal matches by target and method.
            dropDownKV_T0.Closing -= new CancelEventHandler(dropDownKV_T0_Closing);
        }

        /// <summary>
        /// Same update as the T0 handler, for the dropdown used with typ_pkv 3 and 4.
        /// </summary>
        void dropDownKV_Subd_Closing(object sender, CancelEventArgs e)
        {
            if (dropDownKV_Subd.DialogResult == DialogResult.OK)
            {
                int radek = (int)dropDownKV_Subd.Tag;

                DataView dv = (DataView)flexPKV.DataSource;
                DataRow dr = dv[flexPKV.Rows[radek].DataIndex].Row;

                if (dropDownKV_Subd.treeView1.SelectedNode != null)
                {

                    DataRow drCis;
                    if ((drCis = (DataRow)dropDownKV_Subd.treeView1.SelectedNode.Tag) != null)
                    {
                        dr["kod_nova"] = flexPKV[radek, "kod_nova"] = drCis["k_typ_pkv"];
                        dr["znacka_nova"] = flexPKV[radek, "znacka_nova"] = drCis["znacka"];
                    }
                }
            }
            dropDownKV_Subd.Closing -= new CancelEventHandler(dropDownKV_Subd_Closing);
        }



        /// <summary>
        /// Paints grid column 1 of every row after the header row 0 with the red ChybnePKV style;
        /// with no data rows nothing is styled.
        /// </summary>
        public void OStylujSloupcePKV()
        {
            if (flexPKV.Rows.Count > 1)
            {
                for (int i = 1; i < flexPKV.Rows.Count; i++)
                {
                    flexPKV.SetCellStyle(i, 1, flexPKV.Styles["ChybnePKV"]);

                }
            }
        }





        /// <summary>
        /// Only the "..." button of the kod_nova column opens a dropdown; buttons in other columns
        /// do nothing.
        /// </summary>
        private void flexPKV_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (flexPKV.Cols[e.Col].ComboList == "...")
            {
                string nazevSloupce = flexPKV.Cols[e.Col].Name;
                switch (nazevSloupce)
                {
                    case "kod_nova":
                        VyvolaniTypuPKV(e.Row);
                        break;
                }
            }
        }

        /// <summary>
        /// On Enter in znacka_nova it looks up the variant's PKV types with typ_vypoctu 0 and
        /// compares the typed text as a case-insensitive prefix. With exactly one match, say "ab"
        /// matching only "ABC", that key and full mark are written. When "AB" also matches "ABD",
        /// the key returns to -1 and the dropdown opens. An empty editor changes nothing.
        /// </summary>
        private void flexPKV_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) //zadani ze klavesnice
            {
                if (flexPKV.Cols[e.Col].Name == "znacka_nova")
                {
                    if (flexPKV.Editor.Text.Equals(string.Empty)) return;

                    int reprezentant = -1;
                    string znacka = Convert.ToString(String.Empty);
                    int k_kv;
                    if (odkudVezmemePKV)
                        k_kv = novy_k_kv;
                    else
                        k_kv = (int)var.KalkVzorec.k_kv;
                    // k_kv is formatted into the SQL text as an int.
                    DataSet dsTyp = var.ProvedPrikazVracejiciData(string.Format("select p.k_typ_pkv, t.znacka from c_kv_pkv p left join c_kv_typy t on p.k_typ_pkv = t.kod where p.typ_vypoctu = 0 and p.k_kv = {0}", k_kv));
                    if (dsTyp != null && dsTyp.Tables.Count > 0 && dsTyp.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsTyp.Tables[0].Rows)
                        {
                            // Pokud je editovany text zacatek TZ
                            if (dr["znacka"] is string && dr["znacka"].ToString().ToUpper().StartsWith(flexPKV.Editor.Text.ToUpper()))
                            {

                                // a text je zacatkem vice TZ, takze neni jednoznacny
                                if (reprezentant > 0)
                                {
                                    reprezentant = -1;
                                    break;
                                }
                                reprezentant = (int)dr["k_typ_pkv"];
                                znacka = dr["znacka"].ToString();
                            }
                        }
                    }

                    if (reprezentant > 0)
                    {
                        DataView dv = (DataView)flexPKV.DataSource;
                        DataRow dr = dv[flexPKV.Rows[e.Row].DataIndex].Row;
                        dr["kod_nova"] = flexPKV[e.Row, "kod_nova"] = reprezentant;
                        // The chained assignment also replaces the typed prefix in the editor with
                        // the full mark.
                        dr["znacka_nova"] = flexPKV[e.Row, "znacka_nova"] = flexPKV.Editor.Text = znacka;
                    }
                    else
                    {
                        flexPKV.Editor.Text = "";
                        VyvolaniTypuPKV(e.Row);
                    }
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////
        //PSR

        public void OStylujSloupcePSR()
        {
            // Works like OStylujSloupcePKV, using the ChybnePKV style that NastaveniFlexePSR adds
            // to the PSR grid.
            if (flexPSR.Rows.Count > 1)
            {
                for (int i = 1; i < flexPSR.Rows.Count; i++)
                {
                    flexPSR.SetCellStyle(i, 1, flexPSR.Styles["ChybnePKV"]);
                }
            }
        }


        /// <summary>
        /// Scans all rows of both tables and returns false if any kod_nova is still -1. Two empty
        /// tables return true.
        /// </summary>
        public bool KontrolaVyplneni()
        {
            bool vysledek = true;

            foreach (DataRow dr in dtZameny_SR.Rows)
            {
                if (object.Equals(dr["kod_nova"], -1))
                    vysledek = false;
            }

            foreach (DataRow dr in dtZameny_KV.Rows)
            {
                if (object.Equals(dr["kod_nova"], -1))
                    vysledek = false;
            }


            return vysledek;
        }

        /// <summary>
        /// In this grid the button sits on znacka_nova, not kod_nova as in the PKV grid.
        /// </summary>
        private void c1FlexGrid2_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            string nazevSloupce = flexPSR.Cols[e.Col].Name;
            switch (nazevSloupce)
            {
                case "znacka_nova":
                    VyvolaniTypuPSR(e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Unlike the PKV grid, this view has no row filter. kod_nova and the type columns are
        /// hidden, and the "..." button goes on column 3.
        /// </summary>
        private void NastaveniFlexePSR()
        {
            var styleNormal = flexPSR.Styles.Normal;

            C1.Win.C1FlexGrid.CellStyle cellStyleNeEditovatelne = flexPSR.Styles.Add("NeEditovatelne");
            cellStyleNeEditovatelne.ForeColor = System.Drawing.Color.Black;
            cellStyleNeEditovatelne.BackColor = System.Drawing.Color.LightGray;

            C1.Win.C1FlexGrid.CellStyle cellStyleNormalni = flexPSR.Styles.Add("Normalni");
            cellStyleNormalni.ForeColor = System.Drawing.Color.Black;

            C1.Win.C1FlexGrid.CellStyle cellStyleChybnePKV = flexPSR.Styles.Add("ChybnePKV");
            cellStyleChybnePKV.ForeColor = System.Drawing.Color.Red;

            DataView dw = new DataView(dtZameny_SR);
            dw.Sort = "znacka_stara";
            flexPSR.DataSource = dw;

            flexPSR.Cols[0].Width = 0; //vybrat
            flexPSR.Cols[1].Width = 0; //kod_stara
            flexPSR.Cols[4].Width = 0; //kod_nova

            if (flexPSR.Cols.Count > 5)
                flexPSR.Cols[5].Width = 0;
            if (flexPSR.Cols.Count > 6)
                flexPSR.Cols[6].Width = 0;

            flexPSR.Cols[3].ComboList = "...";
            flexPSR.Cols[3].AllowResizing = false;
            flexPSR.Cols[3].AllowDragging = false;

            flexPSR.Cols[2].Caption = StringResource.GetString("strPKL");
            flexPSR.Cols[3].Caption = StringResource.GetString("strNovaPKL");


            OStylujSloupcePSR();
        }

        /// <summary>
        /// The stored inv_so_ps picks the tree: 1 opens DropDownT4 with (true, false) and any other
        /// value with (false, true). A missing value uses the plain constructor. The current
        /// kod_nova is passed as the preselected item.
        /// </summary>
        private void VyvolaniTypuPSR(C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            DataView dv = (DataView)flexPSR.DataSource;
            DataRow dr = dv[flexPSR.Rows[e.Row].DataIndex].Row;

            if (dr.Table.Columns.Contains("inv_so_ps") &&
                dr["inv_so_ps"] != null && dr["inv_so_ps"] != DBNull.Value)
            {
                // Init stores only 0 or 1 here, so the else branch handles the SO rows.
                if ((int)dr["inv_so_ps"] == 1) // pokud je zadani PSR investicni stavebni nebo vynetí z PS pak zobrazit investicni PSR i vynetí z PS
                {
                    dropDownSR_T0 = new DropDownT4(var, novy_k_sr, true, false);
                }
                else //Pokud je zadani PSR neinvesticni SO tak zobrazit neinvesticni
                {
                    dropDownSR_T0 = new DropDownT4(var, novy_k_sr, false, true);
                }
            }
            else
            {
                dropDownSR_T0 = new DropDownT4(var, novy_k_sr);
            }

            dropDownSR_T0.Closing += new CancelEventHandler(dropDownSR_T0_Closing);
            dropDownSR_T0.Tag = e.Row;

            int reprezentant = (int)dr["kod_nova"];
            dropDownSR_T0.ShowFromFlexGrid(flexPSR, reprezentant, e.Row, e.Col);
        }

        /// <summary>
        /// On OK with a selected node whose Tag is a DataRow, it copies k_typ_sr and znacka into
        /// the bound row and the grid cell, then removes its own handler.
        /// </summary>
        void dropDownSR_T0_Closing(object sender, CancelEventArgs e)
        {
            if (dropDownSR_T0.DialogResult == DialogResult.OK)
            {
                int radek = (int)dropDownSR_T0.Tag;

                DataView dv = (DataView)flexPSR.DataSource;
                DataRow dr = dv[flexPSR.Rows[radek].DataIndex].Row;

                DataRow drCis;
                if (dropDownSR_T0.treeView1.SelectedNode != null &&
                    (drCis = (DataRow)dropDownSR_T0.treeView1.SelectedNode.Tag) != null)
                {
                    dr["kod_nova"] = flexPSR[radek, "kod_nova"] = drCis["k_typ_sr"];
                    dr["znacka_nova"] = flexPSR[radek, "znacka_nova"] = drCis["znacka"];
                }
            }
            dropDownSR_T0.Closing -= new CancelEventHandler(dropDownSR_T0_Closing);
        }





        /// <summary>
        /// When a row is still unfilled, it shows the message and the form stays open. Otherwise
        /// setting DialogResult closes the modal form, and FormClosing then runs; with
        /// kontrolaPredZavrenim set, that handler validates again and calls ProvedZamenu once more.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (KontrolaVyplneni())
            {
                ProvedZamenu();
                base.DialogResult = DialogResult.Yes;
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strZadejteVsechnyPotrebneZameny"));
            }
        }

        private void frmNahrazeniVadnychPKVaPSR_Closing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Any close that did not end with Yes, such as the title-bar close, is reported as Cancel.
        /// </summary>
        private void frmNahrazeniVadnychPKVaPSR_Closed(object sender, EventArgs e)
        {
            if (base.DialogResult != System.Windows.Forms.DialogResult.Yes)
                base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// With the flag set, an unfilled row cancels the close and shows the message; a complete
        /// set runs the replacement and sets Yes. Without the flag the close goes ahead unchanged.
        /// </summary>
        private void frmNahrazeniVadnychPKVaPSR_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (kontrolaPredZavrenim)
            {
                e.Cancel = !KontrolaVyplneni();
     

                if (!e.Cancel)
                {
                    ProvedZamenu();
                    base.DialogResult = System.Windows.Forms.DialogResult.Yes;
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strZadejteVsechnyPotrebneZameny"));
                }
            }
        }
    }
}
