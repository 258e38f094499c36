/*
 * Collects the print settings for a family of variant reports. Six radio buttons choose the report
 * type, and checkboxes, a grid with a "vyber" selection column, two checked category combos and a
 * checkable object tree supply the options. The constructor climbs from the given element to its
 * variant, loads the category lists and object tree from it, and sets the starting enabled and
 * visible states. Each radio and checkbox handler then toggles its dependent controls and calls
 * NAstavCisloSestavy to refresh the report number label. PovolTisk rebuilds dtObjekty from checked
 * tree leaves for types 4–6, so it must run before DejParametry, which packs every choice into a
 * one-row "Parametry" table.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using AspeClient.SdileneCtrls.MT;
using AspeServer;
using System.Drawing;


namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    public partial class ucJRBUKategorie : UserControl, SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// The variant found by climbing Parent from the constructor's element. It supplies the
        /// category query, the object structure, the tree root code and the node-type icons.
        /// </summary>
        private IVarianta var;
        private int x_cislo_sestavy = 1;
        private string cislo_sestavy = String.Empty;

        /// <summary>
        /// Filled by NaplnImageList: five fixed icons, followed by one image for each node type of
        /// the variant's tree.
        /// </summary>
        private ImageList ImageList;
        /// <summary>
        /// The variant's object structure. Rows of its first table are linked into a hierarchy by
        /// k_predch and are read by vytvorStrom.
        /// </summary>
        private DataSet dsObj;
        /// <summary>
        /// The element exactly as passed to the constructor, before the climb to the variant.
        /// VratPrvek returns it.
        /// </summary>
        private IPrvek prvek;
        private ucOblastTisku oblastTisku;
        private int[] kodObj;
        private DataTable dt;
        /// <summary>
        /// Row i of dsTemp's first table is item i of checkedComboBox1. DejParametry maps checked
        /// indices back to category kod values through this alignment.
        /// </summary>
        private DataSet dsTemp; // pro JRBU s rozpadem
        /// <summary>
        /// Row i is item i of chBNezakategPOl. It points to the same DataSet as dsTemp, so both
        /// combos list the same categories in the same order.
        /// </summary>
        private DataSet dsTemp2; // pro Nezkategorizovane
        /// <summary>
        /// Starts as an empty table with no columns. VytvorArrayListObjektuStromu replaces it with
        /// one (kod, k_strom) row per checked leaf node. DejParametry passes it on as "Objekty" for
        /// report types 4–6.
        /// </summary>
        private System.Data.DataTable dtObjekty = new System.Data.DataTable();
        /// <summary>
        /// While true, treeViewCheck1_AfterCheck ignores events, so nodes checked by code don't
        /// start another round of parent and child updates. The bulk tree handlers set it around
        /// their loops.
        /// </summary>
        private Boolean _afterCheckBloked;

        /// <summary>
        /// The first table of dsT must contain kod, vyber, znacka, nazev and datum columns, because
        /// the grid setup below looks them up by name.
        /// </summary>
        public ucJRBUKategorie(DataSet dsT, IPrvek _prvek)
        {

            InitializeComponent();

            // The runtime setup needs a live element and database access, so it runs only when the
            // control is not hosted in the Visual Studio designer.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // prvek keeps the original element, while the parameter _prvek is reused to climb
                // parents until a node of type Varianta is reached.
                prvek = _prvek;

                while (_prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta) _prvek = _prvek.Parent;
                var = (IVarianta)_prvek;

                // Without JRBU on the variant, only report type 6 can be used, so it is checked
                // and the other five radios are disabled. Otherwise type 1 is selected. Changing
                // Checked raises the CheckedChanged handlers at once.
                if (var.JsouJRBUNaVariante() == false)
                {
                    RBZbyvakZatrideni.Checked = true;
                    rb_JRBU_01.Enabled = false;
                    rb_JRBU_02.Enabled = false;
                    rb_JRBU_03.Enabled = false;
                    rbSoupisZBVJRBU.Enabled = false;
                    rbSoupisNezkategorizovanych.Enabled = false;
                }
                else
                {
                    rb_JRBU_01.Enabled = true;
                    rb_JRBU_02.Enabled = true;
                    rb_JRBU_03.Enabled = true;
                    rbSoupisZBVJRBU.Enabled = true;
                    rbSoupisNezkategorizovanych.Enabled = true;
                    rb_JRBU_01.Checked = true;
                }
                // Fills dsTemp, dsTemp2 and both category combos before anything reads them.
                NaplnComboBoxSeznamKategorii();
                // C1FlexGrid keeps one fixed header row at index 0, so every loop over data rows
                // in this class starts at 1. Column 0 is the fixed row-header column, hidden
                // below.
                this.dataGrid1.DataSource = dsT.Tables[0];
                this.dataGrid1.Cols["kod"].Visible = false;
                this.dataGrid1.Cols["vyber"].Caption = "Výběr";
                this.dataGrid1.Cols["vyber"].Width = 50;
                this.dataGrid1.Cols["znacka"].Caption = "Značka";
                this.dataGrid1.Cols["znacka"].Width = 120;
                this.dataGrid1.Cols["nazev"].Caption = "Název";
                this.dataGrid1.Cols["nazev"].Width = 200;
                this.dataGrid1.Cols["datum"].Caption = "Datum";
                this.dataGrid1.Cols["datum"].Width = 80;
                this.dataGrid1.Cols[0].Visible = false;
               
                

                // Recomputes every dependent state from whichever radio is now checked, because
                // each handler that fired above set only part of it. Example: with JRBU present
                // and type 1 checked, groupBox2 is visible but disabled, groupBox3 is hidden, and
                // chBExcel and chBSoupisUrovne are disabled.
                this.chbTriditPodleKateg.Enabled = rb_JRBU_03.Checked;
                this.chBTiskZBV.Enabled = rb_JRBU_02.Checked;
                this.chBBezCen.Enabled = rbSoupisZBVJRBU.Checked == false && rbSoupisNezkategorizovanych.Checked == false; 
                this.gBRozdil.Enabled = rbSoupisZBVJRBU.Checked == true || rbSoupisNezkategorizovanych.Checked == true;
                this.groupBox2.Enabled = true;
                this.groupBox2.Visible = !rbSoupisZBVJRBU.Checked && !rbSoupisNezkategorizovanych.Checked;
                this.groupBox2.Enabled = !rb_JRBU_01.Checked;
                this.groupBox3.Visible = rbSoupisZBVJRBU.Checked || rbSoupisNezkategorizovanych.Checked || RBZbyvakZatrideni.Checked;
                this.chBExcel.Enabled = rbSoupisZBVJRBU.Checked || rbSoupisNezkategorizovanych.Checked || RBZbyvakZatrideni.Checked;
                this.chBSoupisUrovne.Enabled = rbSoupisZBVJRBU.Checked || rbSoupisNezkategorizovanych.Checked || RBZbyvakZatrideni.Checked;
                this.checkedComboBox1.Visible = rbSoupisZBVJRBU.Checked;
                this.chBNezakategPOl.Visible = rbSoupisNezkategorizovanych.Checked;
                this.label1.Visible = rbSoupisZBVJRBU.Checked || rbSoupisNezkategorizovanych.Checked;
                // Overrides the assignment a few lines up and also disables chBBezCen for type 6.
                this.chBBezCen.Enabled = rbSoupisZBVJRBU.Checked == false && rbSoupisNezkategorizovanych.Checked == false && RBZbyvakZatrideni.Checked == false;
                NAstavCisloSestavy();
                NaplnImageList();
                dsObj = var.VratObjStrukturu();
                // Builds the tree from rows whose k_predch equals the variant's KodRStrom.
                vytvorStrom(null, var.KodRStrom);


            }
        }

        /// <summary>
        /// Adds one node for each child row of kPredch, sorted by znacka, keeping only rows whose
        /// k_typ_uzlu is 12. Each node is labelled "znacka - nazev", starts checked, carries its
        /// DataRow in Tag, and is then filled from rows whose k_predch is its k_kod. A skipped
        /// row's subtree is never visited, because recursion follows only added nodes.
        /// </summary>
        private void vytvorStrom(TreeNode nodeParent, int kPredch)
        {
            TreeNodeCollection nodes = this.treeViewCheck1.Nodes;
            if (nodeParent != null)
            {
                nodes = nodeParent.Nodes;
            }

            // For kPredch 57 the filter reads "k_predch = 57".
            DataRow[] rows = this.dsObj.Tables[0].Select(String.Concat(new Object[] { "k_predch = ", kPredch }), "znacka ASC");
            foreach (DataRow row in rows)
            {
                if (Convert.ToInt32(row["k_typ_uzlu"]) == 12)
                {

                    TreeNode node = nodes.Add(string.Format("{0} - {1}", row["znacka"].ToString().Trim(), row["nazev"].ToString().Trim()));
                    node.ImageIndex = 6; node.SelectedImageIndex = 6;
                    node.Checked = true;
                    // NactiDoArrayPosledniUrovenObjektu later reads kod and k_kod from this row.
                    node.Tag = row;

                    this.vytvorStrom(node, (int)row["k_kod"]);

                }
            }
        }
        /// <summary>
        /// The five fixed icons take indices 0–4, and each node type from VratPoleTypuRStromu adds
        /// one bitmap after them. A type whose image is null, or whose lookup or cast throws, adds
        /// nothing, so every later image moves down one index.
        /// </summary>
        private void NaplnImageList()
        {
            ImageList imageList = new ImageList();

            imageList.Images.Add(Resource.VratIkonu("modulAspe", "icAkce"));
            imageList.Images.Add(Resource.VratIkonu("modulAspe", "icNovy"));
            imageList.Images.Add(Resource.VratIkonu("modulAspe", "icOdstranit"));
            imageList.Images.Add((Image)Resource.VratBitmapu("modulAspe", "Save"));
            imageList.Images.Add((Image)Resource.VratBitmapu("modulAspe", "Kopie"));
            foreach (int typUzlu in var.VratPoleTypuRStromu())
            {
                try
                {
                    Bitmap bm = (Bitmap)SdileneObjekty.VratImage(var.KodIkonyPodleTypuUzlu(typUzlu));
                    if (bm != null)
                        imageList.Images.Add(bm);
                }
                catch { }
            }

            ImageList = imageList;
        }

        #region IParametrySestavy Members
        #region IPrvekParametry Members

        /// <summary>
        /// This report offers no extra tab.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        /// <summary>
        /// Returns a single-row table holding the report type and every option. Typ_sestavy is 1, 2
        /// or 3 for the JRBU radios, 4 for rbSoupisZBVJRBU, 6 for RBZbyvakZatrideni and 5
        /// otherwise. These match the third part of the numbers set in NAstavCisloSestavy, for
        /// example 3.14.5.
        /// </summary>
        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");

            dt.Columns.Add("Typ_sestavy", typeof(int));
            dt.Columns.Add("tiskDatum", typeof(Boolean));
            dt.Columns.Add("seznamJRBU", typeof(Object));
            dt.Columns.Add("tridKategorie", typeof(Boolean));
            dt.Columns.Add("BezCen", typeof(Boolean));
            dt.Columns.Add("TiskViceMenePrace", typeof(Boolean));
            dt.Columns.Add("TiskZBV", typeof(Boolean));
            dt.Columns.Add("TiskRozpadu", typeof(Boolean));
            dt.Columns.Add("Objekty", typeof(Object));
            dt.Columns.Add("Kategorie", typeof(Object));
            dt.Columns.Add("TiskMnozstvi", typeof(Boolean));

            DataRow dr = dt.NewRow();
            if (this.rb_JRBU_01.Checked)
            {
                dr["Typ_sestavy"] = 1;
            }
            else if (this.rb_JRBU_02.Checked)
            {
                dr["Typ_sestavy"] = 2;
            }
            else if (this.rb_JRBU_03.Checked)
            {
                dr["Typ_sestavy"] = 3;
            }
            else if (this.rbSoupisZBVJRBU.Checked == true)
            {
                dr["Typ_sestavy"] = 4;
            }
            else if (this.RBZbyvakZatrideni.Checked == true)
            {
                dr["Typ_sestavy"] = 6;
            }
            else
            {
                // The only radio left is rbSoupisNezkategorizovanych, so 5 stands for it.
                dr["Typ_sestavy"] = 5;
            }

            dr["TiskRozpadu"] = chBSoupisUrovne.Checked;
            dr["TiskMnozstvi"] = this.rbMnozstvi.Checked;
            // For the tree-based types, dtObjekty reflects the tree as it was at the last
            // PovolTisk call, not as it is now.
            if (rbSoupisZBVJRBU.Checked == true || rbSoupisNezkategorizovanych.Checked == true || this.RBZbyvakZatrideni.Checked == true)
            {
                dr["Objekty"] = dtObjekty;

                // Walks dsTemp rows in order and compares them with the checked indices, assuming
                // these are in ascending order. Example: with four rows and indices {1,3}, i=1
                // matches and adds row 1's kod (counter 1); i=3 matches and adds row 3's kod
                // (counter 2, past the last index), so the loop breaks. PovolTisk allows this type
                // only when at least one category is checked.
                if (rbSoupisZBVJRBU.Checked == true)
                {
                    ArrayList alKategorie = new ArrayList();

                    System.Windows.Forms.CheckedListBox.CheckedIndexCollection col_Kateg_ChB = this.checkedComboBox1.CheckedIndices;
                    int checkedItemsNumbr = 0;
                    for (int i = 0; i < this.dsTemp.Tables[0].Rows.Count; i++)
                    {
                        if (i == col_Kateg_ChB[checkedItemsNumbr])
                        {
                            alKategorie.Add(Convert.ToInt32(this.dsTemp.Tables[0].Rows[i]["kod"]));
                            checkedItemsNumbr++;
                            if (checkedItemsNumbr > col_Kateg_ChB.Count - 1)
                            {
                                break;
                            }
                        }
                    }
                    dr["Kategorie"] = alKategorie;
                }

            }
            // Type 5 takes checked categories the same way from dsTemp2. When none are checked, it
            // includes every category, matching the "all categories" text shown in the combo.
            if (rbSoupisNezkategorizovanych.Checked == true)
            {
                ArrayList alKategorie = new ArrayList();

                if (chBNezakategPOl.CheckedIndices.Count > 0)
                {


                    System.Windows.Forms.CheckedListBox.CheckedIndexCollection col_Kateg_ChB = this.chBNezakategPOl.CheckedIndices;
                    int checkedItemsNumbr = 0;
                    for (int i = 0; i < this.dsTemp2.Tables[0].Rows.Count; i++)
                    {
                        if (i == col_Kateg_ChB[checkedItemsNumbr])
                        {
                            alKategorie.Add(Convert.ToInt32(this.dsTemp2.Tables[0].Rows[i]["kod"]));
                            checkedItemsNumbr++;
                            if (checkedItemsNumbr > col_Kateg_ChB.Count - 1)
                            {
                                break;
                            }
                        }
                    }
                    dr["Kategorie"] = alKategorie;
                }
                else
                {
                    for (int i = 0; i < this.dsTemp2.Tables[0].Rows.Count; i++)
                    {
                        alKategorie.Add(Convert.ToInt32(this.dsTemp2.Tables[0].Rows[i]["kod"]));

                    }
                    dr["Kategorie"] = alKategorie;
                }
                
            }

            dr["TiskZBV"] = this.chBTiskZBV.Checked;

            // For type 1 the grid is disabled and every data row's kod is listed. Other types list
            // only rows whose vyber holds true, and the cast requires a bool there.
            ArrayList alObj = new ArrayList();
            for (int j = 1; j < this.dataGrid1.Rows.Count; j++)
            {
                if (((int)dr["Typ_sestavy"]) != 1)
                {
                    if ((bool)this.dataGrid1[j, "vyber"])
                    {
                        alObj.Add(this.dataGrid1[j, "kod"]);
                    }
                }
                else
                {
                    alObj.Add(this.dataGrid1[j, "kod"]);
                }
            }
            // seznamJRBU is an ArrayList of grid kod values and may be empty.
            dr["seznamJRBU"] = alObj;
            dr["tiskDatum"] = this.chchBTiskDatum.Checked;
            dr["tridKategorie"] = this.chbTriditPodleKateg.Checked;
            dr["BezCen"] = this.chBBezCen.Checked;
            dr["TiskViceMenePrace"] = this.chBViceMenePrace.Checked;
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// Type 1 needs at least one grid data row. Types 2 and 3 need at least one row with vyber
        /// set. Types 4–6 first rebuild dtObjekty from the tree and need at least one checked leaf,
        /// and type 4 also needs a checked category.
        /// </summary>
        public bool PovolTisk()
        {
            if (this.rb_JRBU_01.Checked == true)
            {
                if (this.dataGrid1.Rows.Count > 1)
                {
                    return true;
                }
            }
            else
            {
                if (rbSoupisZBVJRBU.Checked == false && rbSoupisNezkategorizovanych.Checked == false && RBZbyvakZatrideni.Checked == false)
                {
                    for (int i = 1; i < this.dataGrid1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(this.dataGrid1[i, "vyber"]))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // This rebuild is the only place dtObjekty is refreshed from the tree before
                    // DejParametry reads it.
                    VytvorArrayListObjektuStromu();
                    if (rbSoupisZBVJRBU.Checked == true)
                    {
                        if (checkedComboBox1.CheckedIndices.Count > 0 && dtObjekty.Rows.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        if (dtObjekty.Rows.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }


                }
            }
            return false;
        }



        /// <summary>
        /// The same key is returned whichever check in PovolTisk failed.
        /// </summary>
        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }

        private void Zobrazeni_cisla_Sestavy(int cislo)
        {
        }

   

        #region IVsechnyZalozkyParametry Members
        #endregion

        #endregion

        #endregion

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void rBtnSoupisPrace_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The select-all, select-none and invert buttons change vyber on every data row and skip
        /// fixed row 0.
        /// </summary>
        private void btnVse_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < this.dataGrid1.Rows.Count; i++)
            {
                this.dataGrid1[i, "vyber"] = true;
            }
        }

        private void btnNic_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < this.dataGrid1.Rows.Count; i++)
            {
                this.dataGrid1[i, "vyber"] = false;
            }
        }

        private void btnInverze_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < this.dataGrid1.Rows.Count; i++)
            {
                // Convert.ToBoolean reads a null cell as false, so such a row becomes true.
                this.dataGrid1[i, "vyber"] = !Convert.ToBoolean(this.dataGrid1[i, "vyber"]);
            }

        }



        /// <summary>
        /// Runs on both check and uncheck. The grid is locked only while type 1 is selected,
        /// because that type lists every row regardless of vyber.
        /// </summary>
        private void rb_JRBU_01_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox2.Enabled = !this.rb_JRBU_01.Checked;
            this.chBViceMenePrace.Enabled = this.rb_JRBU_01.Checked;
            this.gBRozdil.Enabled = false;
            this.checkedComboBox1.Visible = false;
            this.label1.Visible = false;
            this.chBNezakategPOl.Visible = false;

            NAstavCisloSestavy();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sorting by category is offered only for type 3. The category controls are hidden because
        /// types 1–3 don't use them.
        /// </summary>
        private void rb_JRBU_03_CheckedChanged(object sender, EventArgs e)
        {
            this.chbTriditPodleKateg.Enabled = this.rb_JRBU_03.Checked;
            this.gBRozdil.Enabled = false;
            this.checkedComboBox1.Visible = false;
            this.label1.Visible = false;
            this.chBNezakategPOl.Visible = false;

            NAstavCisloSestavy();
        }

        private void NAstavCisloSestavy()
        {
            if (this.rb_JRBU_01.Checked)
            {
                this.cisloSestavy.Text = "3.14.1" + (this.chBViceMenePrace.Checked ? ".2" : ".1");
            }

            if (this.rb_JRBU_02.Checked)
            {
                // This value is always replaced by one of the four sub-numbers below.
                this.cisloSestavy.Text = "3.14.2";
                if (!this.chBViceMenePrace.Checked)
                {
                    if (!this.chBTiskZBV.Checked)
                    {
                        this.cisloSestavy.Text = "3.14.2.1";
                    }
                    else
                    {
                        this.cisloSestavy.Text = "3.14.2.2";
                    }
                }
                else
                    if (!this.chBTiskZBV.Checked)
                    {
                        this.cisloSestavy.Text = "3.14.2.3";
                    }
                    else
                    {
                        this.cisloSestavy.Text = "3.14.2.4";
                    }
            }

            if (this.rb_JRBU_03.Checked)
            {
                this.cisloSestavy.Text = "3.14.3";
            }
            if (this.rbSoupisZBVJRBU.Checked)
            {
                if (chBSoupisUrovne.Checked)
                {
                    this.cisloSestavy.Text = "3.14.4.2";
                }
                else
                {
                    this.cisloSestavy.Text = "3.14.4.1";
                }
                
            } 
            if (this.rbSoupisNezkategorizovanych.Checked)
            {
                if (chBSoupisUrovne.Checked)
                {
                    this.cisloSestavy.Text = "3.14.5.2";
                }
                else
                {
                    this.cisloSestavy.Text = "3.14.5.1";
                }
                
            }
            if (this.RBZbyvakZatrideni.Checked)
            {
                if (chBSoupisUrovne.Checked)
                {
                    this.cisloSestavy.Text = "3.14.6.2";
                }
                else
                {
                    this.cisloSestavy.Text = "3.14.6.1";
                }

            }
        }

        /// <summary>
        /// chBTiskZBV is enabled only while type 2 is selected. Both checkboxes feed the type 2
        /// sub-number.
        /// </summary>
        private void rb_JRBU_02_CheckedChanged(object sender, EventArgs e)
        {
            this.chBViceMenePrace.Enabled = this.rb_JRBU_02.Checked;
            this.chBTiskZBV.Enabled = this.rb_JRBU_02.Checked;
            this.gBRozdil.Enabled = false;
            this.checkedComboBox1.Visible = false;
            this.label1.Visible = false;
            this.chBNezakategPOl.Visible = false;

            NAstavCisloSestavy();
        }

        /// <summary>
        /// Keeps the report number label in step with the checkbox.
        /// </summary>
        private void chBViceMenePrace_CheckedChanged(object sender, EventArgs e)
        {
            NAstavCisloSestavy();
        }

        /// <summary>
        /// Switches type 2 between its ZBV sub-numbers.
        /// </summary>
        private void chBTiskZBV_CheckedChanged(object sender, EventArgs e)
        {
            NAstavCisloSestavy();
        }
        /// <summary>
        /// The query fetches categories linked through r_polozky_dod_kateg_dod, r_polozky_dod and
        /// r_polozky to items of this variant. It excludes znacka '0', groups to one row per
        /// category and orders by znacka. Each row becomes one "znacka-nazev" item, unchecked, so
        /// item indices match row indices.
        /// </summary>
        private void NaplnComboBoxSeznamKategorii()
        {

            string qry = "select K.kod, ltrim(K.znacka) as znacka, ltrim(K.nazev) as nazev " +
                "from c_kateg_dod K inner join  r_polozky_dod_kateg_dod P on P.k_kateg_dod = K.kod " +
                "inner join r_polozky_dod RD on P.k_polozka_dod = RD.kod " +
                "inner join r_polozky R  on  RD.k_polozka = R.kod where ltrim(rtrim(K.znacka))<>'0' and R.k_varianta =" + var.KodVety + " group by K.kod, K.znacka, K.nazev order by K.znacka";
            checkedComboBox1.Items.Clear();
            dsTemp = var.ProvedPrikazVracejiciData(qry);
            foreach (DataRow dr in dsTemp.Tables[0].Rows)
            {
                this.checkedComboBox1.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim(), false);
            }
            checkedComboBox1.ValueSeparator = ", ";

            // Reuses the same DataSet, so both combos carry the same list.
            this.dsTemp2 = this.dsTemp;
            foreach (DataRow dr in this.dsTemp2.Tables[0].Rows)
            {
                this.chBNezakategPOl.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim(), false);
            } 
            chBNezakategPOl.ValueSeparator = ", ";
            // Nothing is checked at this point, so the combo shows the "all categories" resource
            // text, which matches DejParametry's fallback.
            if (chBNezakategPOl.CheckedIndices.Count == 0)
            {
                chBNezakategPOl.Text = StringResource.GetString("strVsechnyKat");
            }

        }

        /// <summary>
        /// Runs both when type 4 is selected and when it is left. With Checked false it hides the
        /// tree, shows the grid and re-enables chBBezCen. gBRozdil is enabled in both cases, and
        /// the type 1–3 handlers disable it again.
        /// </summary>
        private void rbSoupisZBVJRBU_CheckedChanged(object sender, EventArgs e)
        {

            this.groupBox3.Visible = rbSoupisZBVJRBU.Checked;
            this.groupBox2.Visible = !rbSoupisZBVJRBU.Checked;
            this.chBExcel.Enabled = rbSoupisZBVJRBU.Checked;
            this.chBSoupisUrovne.Enabled = rbSoupisZBVJRBU.Checked;
            this.checkedComboBox1.Visible = rbSoupisZBVJRBU.Checked;
            this.label1.Visible = rbSoupisZBVJRBU.Checked;
            this.chBNezakategPOl.Visible = !rbSoupisZBVJRBU.Checked;
            this.chBBezCen.Enabled = !rbSoupisZBVJRBU.Checked;
            this.gBRozdil.Enabled = true;
            NAstavCisloSestavy();
        }

        /// <summary>
        /// Any change sets the box back to checked, so it stays checked whatever the user clicks.
        /// </summary>
        private void chBExcel_CheckedChanged(object sender, EventArgs e)
        {
            this.chBExcel.Checked = true;
        }

        private void chBExcel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Blocks AfterCheck, then checks every root and, through CheckUncheckSubNodes, each
        /// descendant that is not gray.
        /// </summary>
        private void bVse_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;
            foreach (TreeNode nodeChecked in treeViewCheck1.Nodes)
            {
                nodeChecked.Checked = true;
                CheckUncheckSubNodes(nodeChecked.Nodes, true);
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Unchecks each root that is not gray and every descendant, gray or not. A gray root keeps
        /// its state, but its children are still cleared.
        /// </summary>
        private void bNic_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;
            foreach (TreeNode nodeChecked in treeViewCheck1.Nodes)
            {
                if (nodeChecked.ForeColor != Color.Gray)
                {
                    if (nodeChecked.Parent != null)
                    {
                        nodeChecked.Parent.Checked = false;
                    }

                    nodeChecked.Checked = false;
                }
                CheckUncheckSubNodes(nodeChecked.Nodes, false);
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Gray nodes can be unchecked here but never checked. Recursion goes on into the children
        /// whether or not the node changed. Example: with val true, a gray node stays unchecked
        /// while its other children are checked.
        /// </summary>
        private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
        {
            foreach (TreeNode aNode in nodes)
            {
                if (aNode.Checked != val)
                {
                    if (aNode.ForeColor != System.Drawing.Color.Gray || val == false)
                    {
                        aNode.Checked = val;

                    }
                }
                CheckUncheckSubNodes(aNode.Nodes, val); // recursive
            }
        }

        /// <summary>
        /// Copies the sibling nodes into an array, parents first and leaves after, then flips each
        /// node that is not gray and recurses into parents. The flag is cleared just before each
        /// leaf flip and set again after it. So treeViewCheck1_AfterCheck, when it runs, updates
        /// ancestors from leaf flips but ignores parent flips.
        /// </summary>
        private void Inverze(TreeNodeCollection nodes)
        {
            
            int cislo = 0;
            // The two passes fill exactly nodes.Count slots, because every node either has
            // children or has none.
            TreeNode[] uzlySeSubnody = new TreeNode[nodes.Count];
            //nejdřív uzly se subuzli
            foreach (TreeNode nodeChecked in nodes)
            {

                if (nodeChecked.Nodes.Count != 0)
                {
                    uzlySeSubnody[cislo] = nodeChecked;
                    cislo ++;
                }

            }
            // uzly bez subuzlů  
            foreach (TreeNode nodeChecked in nodes)
            {

                if (nodeChecked.Nodes.Count == 0)
                {
                   uzlySeSubnody[cislo] = nodeChecked;
                    cislo++;

                }

            }

            foreach (TreeNode nodeXX in uzlySeSubnody)
            {

                if (nodeXX.Nodes.Count == 0)
                {
                    _afterCheckBloked = false;
                }
                if (nodeXX.ForeColor != Color.Gray)
                {
                    nodeXX.Checked = !nodeXX.Checked;
                }
                if (nodeXX.Nodes.Count != 0)
                {
                    Inverze(nodeXX.Nodes);
                }
                else
                {
                    _afterCheckBloked = true;
                }
            }
        }


        /// <summary>
        /// The flag starts true, so the top-level parent flips inside Inverze don't cascade. It is
        /// cleared after the whole pass.
        /// </summary>
        private void bInverze_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;
            Inverze(this.treeViewCheck1.Nodes);
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Checked inner nodes add nothing here; only checked leaves produce rows. Example: leaf
        /// rows tagged kod 8, k_kod 41 and kod 9, k_kod 42, both checked, give two rows (8,41) and
        /// (9,42).
        /// </summary>
        private void VytvorArrayListObjektuStromu()
        {
            this.dtObjekty = new System.Data.DataTable();
            this.dtObjekty.Columns.Add("kod", typeof(int));
            this.dtObjekty.Columns.Add("k_strom", typeof(int));

                foreach (TreeNode checkTnode in treeViewCheck1.Nodes)
                {
                    NactiDoArrayPosledniUrovenObjektu(checkTnode);
                }
               
            }

        /// <summary>
        /// projde strom a každý zaškrtnutý uzel bez poduzlů uloží do tabulky objektů
        /// </summary>
        /// <param name="tn">treeView uzel</param>
        private void NactiDoArrayPosledniUrovenObjektu(TreeNode tn)
        {
            //najti posledni uzel
            if (tn.Nodes.Count > 0)
            {
                foreach (TreeNode checkTnode in tn.Nodes)
                {

                    NactiDoArrayPosledniUrovenObjektu(checkTnode);
                }
            }
            else
            {
                if(tn.Checked && tn.Nodes.Count == 0)
                {
                    System.Data.DataRow dr = this.dtObjekty.NewRow();
                    // kod comes from the tagged object row, and k_strom from that row's tree code
                    // k_kod.
                    dr["kod"] = ((DataRow)tn.Tag)["kod"];
                    dr["k_strom"] = ((DataRow)tn.Tag)["k_kod"];
                    this.dtObjekty.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Every Checked assignment raises AfterCheck again, so the flag is set for the whole
        /// cascade. Checking a node expands it, re-evaluates its ancestors and checks its
        /// descendants. Unchecking clears its descendants and walks up the checked ancestors.
        /// </summary>
        private void treeViewCheck1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_afterCheckBloked == false)
            {
                if (e.Node.Checked == true) // zaskrtnuo to zaru dole aj hore
                {
                    _afterCheckBloked = true;
                    e.Node.ExpandAll();
                    AddParentNodes(e.Node);
                    CheckUncheckSubNodes(e.Node.Nodes, true); // all children, recursive
                    _afterCheckBloked = false;
                }
                else            //  odkli5knul to doleju
                {
                    _afterCheckBloked = true;
                    CheckUncheckSubNodes(e.Node.Nodes, false); // all children, recursive
                    UncheckParentNodes(e.Node);
                    _afterCheckBloked = false;
                }
            }


          }

        /// <summary>
        /// An ancestor is checked only when all of its children are checked. The first ancestor
        /// with an unchecked child is set unchecked, and the climb stops there. Example: P with
        /// children A and B; checking A while B is unchecked leaves P unchecked. Checking B
        /// afterwards checks P and moves on to P's parent.
        /// </summary>
        private void AddParentNodes(TreeNode tn)
        {
            TreeNode _node = tn.Parent;
            bool nextCheck = false;
            while (_node != null)
            {
                foreach (TreeNode child in _node.Nodes)
                {
                    if (!child.Checked)
                    {
                        nextCheck = true;//exists one child that is not checked
                    }
                }
                if (nextCheck == true)
                {
                    _node.Checked = false;
                    return;
                }
                if (_node.Checked != true) { _node.Checked = true; ;}
                _node = _node.Parent;
            }
        }
        /// <summary>
        /// The climb continues while the parent is checked and stops at the first unchecked one. A
        /// gray node doesn't uncheck its parent, but the climb still continues from that parent, so
        /// higher ancestors can be unchecked.
        /// </summary>
        private void UncheckParentNodes(TreeNode node)
        {
            
            if (node.Parent != null)
            {
                if (node.Parent.Checked == true)
                {
                    if (node.ForeColor != Color.Gray)
                    {
                        node.Parent.Checked = false;
                    }
                    
                    UncheckParentNodes(node.Parent);
                }
            }
        }

  

        private void NastavParametry()
        {
 
        }

        private void chBSoupisUrovne_CheckedChanged(object sender, EventArgs e)
        {
            // The object-tree report numbers switch between .1 and .2 with this box.
            NAstavCisloSestavy();
        }

        private void rbSoupisNezkategorizovanych_Click(object sender, EventArgs e)
        {
            this.groupBox3.Visible = rbSoupisNezkategorizovanych.Checked;
            this.groupBox2.Visible = !rbSoupisNezkategorizovanych.Checked;
            this.chBExcel.Enabled = rbSoupisNezkategorizovanych.Checked;
            this.gBRozdil.Enabled = rbSoupisNezkategorizovanych.Checked;
            this.chBSoupisUrovne.Enabled = rbSoupisNezkategorizovanych.Checked;
            this.chBNezakategPOl.Visible = rbSoupisNezkategorizovanych.Checked;
            this.checkedComboBox1.Visible = !rbSoupisNezkategorizovanych.Checked;
            this.chBBezCen.Enabled = !rbSoupisNezkategorizovanych.Checked;
            
            NAstavCisloSestavy();

        }

        /// <summary>
        /// Type 5 mirrors the type 4 handler, but shows chBNezakategPOl instead of
        /// checkedComboBox1. gBRozdil follows this radio's state.
        /// </summary>
        private void rbSoupisNezkategorizovanych_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox3.Visible = rbSoupisNezkategorizovanych.Checked;
            this.groupBox2.Visible = !rbSoupisNezkategorizovanych.Checked;
            this.chBExcel.Enabled = rbSoupisNezkategorizovanych.Checked;
            this.chBSoupisUrovne.Enabled = rbSoupisNezkategorizovanych.Checked;
            this.checkedComboBox1.Visible = !rbSoupisNezkategorizovanych.Checked;
            this.label1.Visible = rbSoupisNezkategorizovanych.Checked;
            this.gBRozdil.Enabled = rbSoupisNezkategorizovanych.Checked;
            this.chBNezakategPOl.Visible = rbSoupisNezkategorizovanych.Checked;
            this.chBBezCen.Enabled = !rbSoupisNezkategorizovanych.Checked;
            

            NAstavCisloSestavy();

        }

        /// <summary>
        /// An empty selection again shows the "all categories" text, since DejParametry then
        /// includes every category.
        /// </summary>
        private void chBNezakategPOl_DropDownClosed(object sender, EventArgs e)
        {

            if (chBNezakategPOl.CheckedIndices.Count == 0)
            {
                chBNezakategPOl.Text = StringResource.GetString("strVsechnyKat");
            }
        }

        /// <summary>
        /// Type 6 shows the object tree and Excel option, hides both category combos and their
        /// label, disables chBBezCen and enables gBRozdil. When the type is left, each of these is
        /// reversed.
        /// </summary>
        private void RBZbyvakZatrideni_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox3.Visible = this.RBZbyvakZatrideni.Checked;
            this.groupBox2.Visible = !this.RBZbyvakZatrideni.Checked;
            this.chBExcel.Enabled = this.RBZbyvakZatrideni.Checked;
            this.chBSoupisUrovne.Enabled = this.RBZbyvakZatrideni.Checked;
            this.checkedComboBox1.Visible = !this.RBZbyvakZatrideni.Checked;
            this.label1.Visible = !this.RBZbyvakZatrideni.Checked;
            this.chBNezakategPOl.Visible = !this.RBZbyvakZatrideni.Checked;
            this.chBBezCen.Enabled = !this.RBZbyvakZatrideni.Checked;
            this.gBRozdil.Enabled = this.RBZbyvakZatrideni.Checked;

            NAstavCisloSestavy();
        }
    }
}
