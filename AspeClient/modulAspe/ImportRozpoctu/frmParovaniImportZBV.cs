/*
 * Lets the user pair an imported table of objects with the object structure of a variant, and then
 * lists the addenda of the paired objects. The constructor stores the imported tables and the
 * variant, loads the units table and fills the objects page. NastavObjekty builds a grid table
 * from the imported rows and pairs each imported leaf object with a leaf of the variant's
 * structure, matching by full path, or by code alone when the import is flat. NastavDodatky reads
 * the paired codes back from that grid, asks the variant for their addenda, and builds a list of
 * ancestor, object and addendum rows with a proposed unique new code. It depends on the KodStavba
 * values in the objects grid, so it must run after the pairing; NastavPanelDodatky then sizes the
 * addenda panel to its grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using C1.Win.C1FlexGrid;
using Crownwood.Magic.Controls;
using AspeServer;
using AspeServer.Interface;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.Expander;


namespace AspeClient.modulAspe.ImportRozpoctu
{
	public partial class frmParovaniImportZBV : Tools.AspeBaseForm
	{
	    /// <summary>
	    /// Imported object rows; NastavObjekty reads their uroven, znacka, nazev, kod, cesta and
	    /// islast columns, and unboxes uroven as int and islast as bool, so those columns must hold
	    /// exactly those types.
	    /// </summary>
	    private System.Data.DataTable dtObjektyExcel;
        private System.Data.DataTable dtSDExcel;
        private System.Data.DataTable dtPolozkyExcel;
        /// <summary>
        /// First table returned by VratTabulkuMJ, loaded once in the constructor.
        /// </summary>
        private System.Data.DataTable dtMJ;
        /// <summary>
        /// Variant that the object structure, the units table and the addenda are all read from.
        /// </summary>
        private AspeServer.Interface.IVarianta var;
        /// <summary>
        /// Addenda of all paired objects, filled by NastavDodatky and filtered per object by
        /// kodObj; it stays null until NastavDodatky finds at least one paired object.
        /// </summary>
        private System.Data.DataTable dtDodVar;
        private bool existujeDuplDod;
        /// <summary>
        /// Addendum code given to the constructor; NastavDodatky compares it, trimmed, with the
        /// codes of each paired object's existing addenda.
        /// </summary>
        private string znackaDodatek = "";
        /// <summary>
        /// Addendum name given to the constructor; it becomes the proposed new name in every
        /// addendum row NastavDodatky builds.
        /// </summary>
        private string nazevDodatek = "";
        private DataSet dsKody;
        private bool hotovo;
        private bool navratNaPuvodniStranku;
        private System.IO.MemoryStream msi = new System.IO.MemoryStream();
        private string hlaska_progresu = "";

        private System.ComponentModel.IContainer components;
        private Crownwood.Magic.Controls.WizardPage wpSD;
        private Crownwood.Magic.Controls.WizardPage wpObjekty;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wpPolozky;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexObjekty;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridObjektHlavicka;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridSD;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridSDHlavicka;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexPolozky;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexPolozkyHlavicka;
        private Crownwood.Magic.Controls.WizardPage wpMJ;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexMJ;
        private Crownwood.Magic.Controls.WizardPage wpDodatky;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridDodatky;
        private System.Windows.Forms.Label labelObjekty;
        private System.Windows.Forms.Label labelSD;
        private System.Windows.Forms.Label labelDuplicityDod;
        private System.Windows.Forms.Label labelPolozky;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label labelMJ;
        private System.Windows.Forms.CheckBox chbPouzeChybDvojice;
        private Crownwood.Magic.Controls.WizardPage wpCerpani;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel18;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridCerpani;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bInverze;
        private System.Windows.Forms.Button bNic;
        private System.Windows.Forms.Button bVse;
        private System.Windows.Forms.Panel panel19;
        private Crownwood.Magic.Controls.WizardPage wpLog;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// InitializeComponent must run before NastavObjekty, which binds and formats the grids it
        /// creates, and var must be set before the units table and the object structure are read
        /// from it.
        /// </summary>
        public frmParovaniImportZBV(string znackaDOD, string nazevDOD, System.Data.DataTable objektyExcel, System.Data.DataTable sdExcel, System.Data.DataTable polozkyExcel, AspeServer.Interface.IVarianta varianta)
		{
            InitializeComponent();
            znackaDodatek = znackaDOD;
            nazevDodatek = nazevDOD;
            dtObjektyExcel = objektyExcel;
            dtSDExcel = sdExcel;
            dtPolozkyExcel = polozkyExcel;
            var = varianta;
            dtMJ = var.VratTabulkuMJ().Tables[0];
            NastavObjekty();
            wizardControl1.FinishButton.Enabled = false;
        }

        /// <summary>
        /// Builds the objects page: a header-only grid, then a table of imported objects, paired
        /// where possible with the variant's leaf objects, bound to c1FlexObjekty.
        /// </summary>
        private void NastavObjekty()
        {
            // This empty three-column table only gives the header grid its columns and captions;
            // it never gets rows.
            DataTable dt = new DataTable();
            dt.Columns.Add("ZnackaImp", typeof(string));
            dt.Columns.Add("Zalozit", typeof(bool));
            dt.Columns.Add("ZnackaPar", typeof(string));
            c1FlexGridObjektHlavicka.DataSource = dt;

            c1FlexGridObjektHlavicka.Cols[0].Caption = StringResource.GetString("strParovaniZBVImportovaneObjekty");
            c1FlexGridObjektHlavicka.Cols[1].Caption = StringResource.GetString("strParovaniZBVZalozit");
            c1FlexGridObjektHlavicka.Cols[2].Caption = StringResource.GetString("strParovaniZBVNaparovaneObjekty");
            c1FlexGridObjektHlavicka.Cols[0].Width = 450;
            c1FlexGridObjektHlavicka.Cols[1].Width = 50;
            c1FlexGridObjektHlavicka.Cols[2].Width = 350;

            c1FlexGridObjektHlavicka.Cols[0].AllowDragging = false;
            c1FlexGridObjektHlavicka.Cols[1].AllowDragging = false;
            c1FlexGridObjektHlavicka.Cols[2].AllowDragging = false;

            // The column order here fixes the grid column indexes used below: 0 to 5 are shown,
            // with 3 being the Zalozit check box, and 6 to 10 hold codes, the path, the node type
            // and the leaf flag.
            DataTable dtObjEl = new DataTable();
            dtObjEl.Columns.Add("UrovenImp", typeof(string));
            dtObjEl.Columns.Add("ZnackaImp", typeof(string));
            dtObjEl.Columns.Add("NazevImp", typeof(string));
            dtObjEl.Columns.Add("Zalozit", typeof(bool));
            dtObjEl.Columns.Add("ZnackaStavba", typeof(string));
            dtObjEl.Columns.Add("NazevStavba", typeof(string));
            dtObjEl.Columns.Add("KodImp", typeof(int));
            dtObjEl.Columns.Add("CestaImp", typeof(string));
            dtObjEl.Columns.Add("KodStavba", typeof(int));
            dtObjEl.Columns.Add("TypUzluStavba", typeof(int));
            dtObjEl.Columns.Add("IsLast", typeof(bool));

            // isOneLevel stays true only if every imported row has uroven 0; pairing then compares
            // codes alone instead of full paths.
            bool isOneLevel = true;
            // idstring counts from 1 because it is used below as a c1FlexObjekty row index, where
            // the bound rows start after the header row; aln collects these indexes for non-leaf
            // rows so they can be grayed.
            int idstring = 1;
            ArrayList aln = new ArrayList();
            foreach (DataRow dr in dtObjektyExcel.Rows)
            {
                if ((int)dr["uroven"] != 0)
                {
                    isOneLevel = false;
                }

                DataRow newObj = dtObjEl.NewRow();
                // Imported levels are zero-based and shown one-based, so uroven 0 becomes "1";
                // NastavDodatky parses this text back to compare levels.
                newObj["UrovenImp"] = ((int)dr["uroven"] + 1).ToString().Trim();
                newObj["ZnackaImp"] = dr["znacka"].ToString().Trim();
                newObj["NazevImp"] = dr["nazev"].ToString().Trim();
                // Every row starts unpaired: Zalozit unchecked, empty Stavba texts and -1 codes;
                // NastavDodatky skips rows whose KodStavba is still -1.
                newObj["Zalozit"] = 0;
                newObj["ZnackaStavba"] = "";
                newObj["NazevStavba"] = "";
                newObj["KodImp"] = dr["kod"];
                newObj["CestaImp"] = dr["cesta"];
                newObj["KodStavba"] = -1;
                newObj["TypUzluStavba"] = -1;
                newObj["IsLast"] = dr["islast"];
                if (!(bool)dr["islast"])
                {
                    aln.Add(idstring);
                }
                dtObjEl.Rows.Add(newObj);
                idstring++;
            }

            // Rows of the structure point to their parent through k_predch, which holds the
            // parent's k_kod.
            DataSet dsko = var.VratObjStrukturu();
            DataTable dtRadky = new DataTable();
            dtRadky.Columns.Add("znacka", typeof(string));
            DataRow dr1 = null;
            int k_kod = 0;
            foreach (DataRow dr in dsko.Tables[0].Rows)
            {
                // A row that no other row names as its parent is a leaf, and only leaves are
                // paired.
                if (dsko.Tables[0].Select("k_predch = " + (int)dr["k_kod"]).Length == 0)
                {
                    // Walks from the leaf upward: dtRadky gets the leaf's code first, then each
                    // ancestor's code, until k_kod names no row, which ends the walk at the top.
                    dtRadky.Clear();
                    k_kod = (int)dr["k_predch"];
                    dr1 = dtRadky.NewRow();
                    dr1["znacka"] = dr["znacka"].ToString().Trim();
                    dtRadky.Rows.Add(dr1);
                    while (dsko.Tables[0].Select("k_kod = " + k_kod).Length != 0)
                    {
                        dr1 = dtRadky.NewRow();
                        dr1["znacka"] = dsko.Tables[0].Select("k_kod = " + k_kod)[0]["znacka"].ToString().Trim();
                        dtRadky.Rows.Add(dr1);
                        k_kod = (int)dsko.Tables[0].Select("k_kod = " + k_kod)[0]["k_predch"];
                    }

                    string cestaSt = "";
                    string znackaSt = "";
                    // Reading dtRadky backwards joins the codes from top to leaf with "×": leaf 01
                    // under A under SO1 gives dtRadky 01, A, SO1, then cestaSt "SO1×A×01" and
                    // znackaSt "01", since the last pass (i = 0) is the leaf.
                    for (int i = dtRadky.Rows.Count - 1; i >= 0; i--)
                    {
                        if (i == dtRadky.Rows.Count - 1)
                        {
                            cestaSt = cestaSt + dtRadky.Rows[i][0].ToString();
                        }
                        else
                        {
                            cestaSt = cestaSt + "×" + dtRadky.Rows[i][0].ToString();
                        }
                        znackaSt = dtRadky.Rows[i][0].ToString();
                    }

                    // Each imported leaf whose code (flat import) or path (nested import) equals
                    // this structure leaf takes its code, name and key, with node type 12; a later
                    // structure leaf with the same code or path overwrites an earlier match.
                    foreach (DataRow dr2 in dtObjEl.Rows)
                    {
                        if ((bool)dr2["IsLast"] )
                        {
                            if (isOneLevel)
                            {
                                if (dr2["ZnackaImp"].ToString() == znackaSt )
                                {
                                    dr2["ZnackaStavba"] = dr["znacka"].ToString().Trim();
                                    dr2["NazevStavba"] = dr["nazev"].ToString().Trim();
                                    dr2["KodStavba"] = dr["kod"].ToString().Trim();
                                    dr2["TypUzluStavba"] = 12;
                                }
                            }
                            else
                            {
                                if (dr2["CestaImp"].ToString() == cestaSt )
                                {
                                    dr2["ZnackaStavba"] = dr["znacka"].ToString().Trim();
                                    dr2["NazevStavba"] = dr["nazev"].ToString().Trim();
                                    dr2["KodStavba"] = dr["kod"].ToString().Trim();
                                    dr2["TypUzluStavba"] = 12;
                                }
                            }
                        }
                    }
                }
            }

            // Bound only after pairing, so the grid opens with the matches already filled in.
            c1FlexObjekty.DataSource = dtObjEl;

            c1FlexObjekty.Cols[0].TextAlign = TextAlignEnum.CenterCenter;

            c1FlexObjekty.Cols[0].Caption = StringResource.GetString("strParovaniZBVUroven");
            c1FlexObjekty.Cols[1].Caption = StringResource.GetString("strParovaniZBVZnacka");
            c1FlexObjekty.Cols[2].Caption = StringResource.GetString("strParovaniZBVNazev");
            // Column 3 is the Zalozit check box, so it gets no caption.
            c1FlexObjekty.Cols[3].Caption = "";
            c1FlexObjekty.Cols[4].Caption = StringResource.GetString("strParovaniZBVZnacka");
            c1FlexObjekty.Cols[5].Caption = StringResource.GetString("strParovaniZBVNazev");

            // The level and the paired code cannot be typed into.
            c1FlexObjekty.Cols[0].AllowEditing = false;
            c1FlexObjekty.Cols[4].AllowEditing = false;

            c1FlexObjekty.Cols[0].Width = 100;
            c1FlexObjekty.Cols[1].Width = 100;
            c1FlexObjekty.Cols[2].Width = 250;
            c1FlexObjekty.Cols[3].Width = 50;
            c1FlexObjekty.Cols[4].Width = 100;
            c1FlexObjekty.Cols[5].Width = 250;

            // In C1FlexGrid a ComboList of "..." shows an ellipsis button in the cell instead of a
            // drop-down list.
            c1FlexObjekty.Cols[5].ComboList = "...";

            c1FlexObjekty.Cols[0].AllowDragging = false;
            c1FlexObjekty.Cols[1].AllowDragging = false;
            c1FlexObjekty.Cols[2].AllowDragging = false;
            c1FlexObjekty.Cols[3].AllowDragging = false;
            c1FlexObjekty.Cols[4].AllowDragging = false;
            c1FlexObjekty.Cols[5].AllowDragging = false;

            // The code, path, node type and leaf columns are hidden but remain in the data source,
            // where pairing and NastavDodatky read them.
            c1FlexObjekty.Cols[6].Visible = false;
            c1FlexObjekty.Cols[7].Visible = false;
            c1FlexObjekty.Cols[8].Visible = false;
            c1FlexObjekty.Cols[9].Visible = false;
            c1FlexObjekty.Cols[10].Visible = false;

            // StyleNew gives each non-leaf row its own style, so the gray text applies to that row
            // only.
            foreach (int iix in aln)
            {
                C1.Win.C1FlexGrid.CellStyle cs = c1FlexObjekty.Rows[iix].StyleNew;
                cs.ForeColor = Color.Gray;
                c1FlexObjekty.Rows[iix].Style = cs;
            }

            // Runs last, once the grid is bound and its columns sized.
            NastavPanelObjekty();
        }

        /// <summary>
        /// Builds the addenda page from the current pairing in c1FlexObjekty's data table. When no
        /// object is paired, or no paired object has addenda, c1FlexGridDodatky is left unbound.
        /// </summary>
        private void NastavDodatky()
        {
            // prvek marks the row kind: 0 an addendum, 1 a paired object, 2 an ancestor object
            // shown for context; kodObj is -1 on ancestor rows.
            DataTable dtDodDoc = new DataTable();
            dtDodDoc.Columns.Add("uroven", typeof(string));
            dtDodDoc.Columns.Add("znacka", typeof(string));
            dtDodDoc.Columns.Add("nazev", typeof(string));
            dtDodDoc.Columns.Add("znacka_nova", typeof(string));
            dtDodDoc.Columns.Add("nazev_nova", typeof(string));
            dtDodDoc.Columns.Add("zbv", typeof(string));
            dtDodDoc.Columns.Add("kodObj", typeof(int));
            dtDodDoc.Columns.Add("prvek", typeof(int));

            ArrayList kody = new ArrayList();
            // uroven is the level of the next ancestor to show; it starts at -1, so the ancestor
            // check below matches no row of level 1 or more until a matching object is found.
            int uroven = -1;
            int urov_n = -1;

            foreach (DataRow dr in (c1FlexObjekty.DataSource as DataTable).Rows)
            {
                if ((int)dr["KodStavba"] != -1)
                {
                    kody.Add((int)dr["KodStavba"]);
                }
            }

            if (kody.Count > 0)
            {
                dtDodVar = var.VratDodatkyObjektu(kody);

                if (dtDodVar.Rows.Count > 0)
                {
                    
                    // Rows are walked from last to first and each new row is inserted at position
                    // 0, so the result keeps the objects' top-down order. Walking upward, the
                    // first row met at level uroven is the nearest ancestor when children are
                    // listed after their parent.
                    for (int i = (c1FlexObjekty.DataSource as DataTable).Rows.Count - 1; i >= 0; i--)
                    {
                        if ((int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"] != -1)
                        {
                            if (dtDodVar.Select("kodObj = " + (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"] ).Length > 0)
                            {
                                foreach (DataRow drDoc in dtDodVar.Select("kodObj = " + (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"]))
                                {
                                    // Only an addendum whose code equals znackaDodatek produces
                                    // rows, and the break below stops at the first one per object.
                                    if (znackaDodatek.Trim() == drDoc["znackaDod"].ToString().Trim() )
                                    {
                                        DataRow dr1 = dtDodDoc.NewRow();
                                        dr1["uroven"] = "";
                                        dr1["znacka"] = drDoc["znackaDod"].ToString().Trim();
                                        dr1["nazev"] = drDoc["nazevDod"].ToString().Trim();
                                        dr1["nazev_nova"] = nazevDodatek.Trim();
                                        dr1["kodObj"] = (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"];
                                        dr1["prvek"] = 0;

                                        // The new code is the existing code, a dot and a counter,
                                        // at most 10 characters: "ZBV" gives "ZBV.1", while
                                        // "ABCDEFGHIJ" is cut to 9 characters minus the counter's
                                        // digits, giving "ABCDEFGH.1".
                                        int pocitadlo = 1;
                                        string nzk = "";
                                        bool is_ok = true;

                                        if ((drDoc["znackaDod"].ToString().Trim()+"."+pocitadlo.ToString()).Length > 10)
                                        {
                                            nzk = drDoc["znackaDod"].ToString().Trim().Substring(0,9-pocitadlo.ToString().Length)+"."+pocitadlo.ToString();
                                        }
                                        else
                                        {
                                            nzk = drDoc["znackaDod"].ToString().Trim()+"."+pocitadlo.ToString();
                                        }

                                        // Each pass compares the candidate with every addendum of
                                        // the same object, raising the counter on a clash, until a
                                        // full pass finds none: with ZBV.1 and ZBV.2 present the
                                        // result is ZBV.3.
                                        do
                                        {
                                            is_ok = true;
                                            foreach (DataRow dr2 in dtDodVar.Select("kodObj = " + (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"]))
                                            {
                                                if (nzk.Trim() == dr2["znackaDod"].ToString().Trim() )
                                                {
                                                    pocitadlo = pocitadlo + 1;
                                                    if ((drDoc["znackaDod"].ToString().Trim() + "." + pocitadlo.ToString()).Length > 10)
                                                    {
                                                        nzk = drDoc["znackaDod"].ToString().Trim().Substring(0, 9 - pocitadlo.ToString().Length) + "." + pocitadlo.ToString();
                                                    }
                                                    else
                                                    {
                                                        nzk = drDoc["znackaDod"].ToString().Trim() + "." + pocitadlo.ToString();
                                                    }
                                                    is_ok = false;
                                                }
                                            }
                                        }
                                        while (!is_ok);

                                        dr1["znacka_nova"] = nzk;
                                        // The addendum row goes in first and the object row is
                                        // then inserted above it, so the object sits directly
                                        // above its addendum.
                                        dtDodDoc.Rows.InsertAt(dr1,0);

                                        DataRow dr3 = dtDodDoc.NewRow();
                                        dr3["uroven"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim();
                                        dr3["znacka"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["ZnackaImp"].ToString().Trim();
                                        dr3["nazev"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["NazevImp"].ToString().Trim();
                                        dr3["kodObj"] = (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"];
                                        dr3["prvek"] = 1;
                                        dtDodDoc.Rows.InsertAt(dr3, 0);

                                        // uroven becomes the parent level, so an object at level 3
                                        // makes the next level-2 row above it show as its
                                        // ancestor. If the text does not parse, TryParse yields 0
                                        // and uroven becomes -1.
                                        int.TryParse((c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim(), out uroven);
                                        uroven = uroven - 1;
                                        break;
                                    }
                                }
                            }
                        }
                        // This runs for every row, the paired one included; for that row urov_n is
                        // uroven + 1, so nothing is added.
                        int.TryParse((c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim(), out urov_n);

                        // Trace: SO1 (1), A (2), 01 (3, paired). At 01 uroven becomes 2; at A it
                        // matches, A is inserted and uroven becomes 1; at SO1 the same gives 0.
                        // Final order: SO1, A, 01, addendum.
                        if (uroven == urov_n)
                        {
                            DataRow dr1 = dtDodDoc.NewRow();
                            dr1["uroven"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim();
                            dr1["znacka"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["ZnackaImp"].ToString().Trim();
                            dr1["nazev"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["NazevImp"].ToString().Trim();
                            dr1["kodObj"] = -1;
                            dr1["prvek"] = 2;
                            dtDodDoc.Rows.InsertAt(dr1, 0);
                            int.TryParse((c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim(), out uroven);
                            uroven = uroven - 1;
                        }
                    }

                    // Column indexes below follow dtDodDoc's order; only kodObj (6) is hidden
                    // here.
                    c1FlexGridDodatky.DataSource = dtDodDoc;

                    C1.Win.C1FlexGrid.CellStyle cs;
                    C1.Win.C1FlexGrid.CellStyle cs1;

                    c1FlexGridDodatky.Cols[0].TextAlign = TextAlignEnum.CenterCenter;

                    c1FlexGridDodatky.Cols[0].Caption = StringResource.GetString("strParovaniZBVUroven");
                    c1FlexGridDodatky.Cols[1].Caption = StringResource.GetString("strParovaniZBVZnacka"); ;
                    c1FlexGridDodatky.Cols[2].Caption = StringResource.GetString("strParovaniZBVNazev"); ;
                    c1FlexGridDodatky.Cols[3].Caption = StringResource.GetString("strParovaniZBVZnackaNew"); ;
                    c1FlexGridDodatky.Cols[4].Caption = StringResource.GetString("strParovaniZBVNazevNew"); ;
                    c1FlexGridDodatky.Cols[5].Caption = StringResource.GetString("strParovaniZBVPrehledZBV");


                    c1FlexGridDodatky.Cols[0].Width = 100;
                    c1FlexGridDodatky.Cols[1].Width = 100;
                    c1FlexGridDodatky.Cols[2].Width = 250;
                    c1FlexGridDodatky.Cols[3].Width = 100;
                    c1FlexGridDodatky.Cols[4].Width = 250;
                    c1FlexGridDodatky.Cols[5].Width = 100;

                    // The ellipsis button goes on the ZBV overview column.
                    c1FlexGridDodatky.Cols[5].ComboList = "...";

                    c1FlexGridDodatky.Cols[0].AllowDragging = false;
                    c1FlexGridDodatky.Cols[1].AllowDragging = false;
                    c1FlexGridDodatky.Cols[2].AllowDragging = false;
                    c1FlexGridDodatky.Cols[3].AllowDragging = false;
                    c1FlexGridDodatky.Cols[4].AllowDragging = false;
                    c1FlexGridDodatky.Cols[5].AllowDragging = false;

                    // Level, original code and name cannot be typed into; the new code and new
                    // name stay editable.
                    c1FlexGridDodatky.Cols[0].AllowEditing = false;
                    c1FlexGridDodatky.Cols[1].AllowEditing = false;
                    c1FlexGridDodatky.Cols[2].AllowEditing = false; ;


                    c1FlexGridDodatky.Cols[6].Visible = false;

                    // Every row is fixed at 17 pixels, the height NastavPanelDodatky multiplies
                    // by. Row 0 gets a regular font; the other rows are styled by prvek through
                    // the column-name indexer: italic for addenda, bold for paired objects, gray
                    // for ancestors, all in c1FlexObjekty's font family.
                    for (int i = 0; i < c1FlexGridDodatky.Rows.Count; i++)
                    {
                        c1FlexGridDodatky.Rows[i].Height = 17;
                        if (i == 0 )
                        {
                            cs = c1FlexGridDodatky.Rows[i].StyleNew;
                            cs.Font = new System.Drawing.Font(c1FlexObjekty.Font.Name, 8.25F, FontStyle.Regular);
                            c1FlexGridDodatky.Rows[i].Style = cs;
                        }
                        else
                        {
                            switch ((int)c1FlexGridDodatky[i,"prvek"])
                            {
                                case 0:
                                    cs = c1FlexGridDodatky.Rows[i].StyleNew;
                                    cs.Font = new System.Drawing.Font(c1FlexObjekty.Font.Name, 8.25F, FontStyle.Italic);
                                    c1FlexGridDodatky.Rows[i].Style = cs;
                                    break;
                                
                                case 1:
                                    cs1 = c1FlexGridDodatky.Rows[i].StyleNew;
                                    cs1.Font = new System.Drawing.Font(c1FlexObjekty.Font.Name, 8.25F, FontStyle.Bold);
                                    c1FlexGridDodatky.Rows[i].Style = cs1;
                                    break;
                                case 2:
                                    cs = c1FlexGridDodatky.Rows[i].StyleNew;
                                    cs.ForeColor = Color.Gray;
                                    cs.Font = new System.Drawing.Font(c1FlexObjekty.Font.Name, 8.25F, FontStyle.Regular);
                                    c1FlexGridDodatky.Rows[i].Style = cs;
                                    break;
                            }
                        }
                    }
                    // The panel is sized only once the rows exist and have their fixed height.
                    NastavPanelDodatky();
                }
            }
        }

        /// <summary>
        /// Width is the six shown column widths plus 4: 100+100+250+100+250+100 = 900 gives 904.
        /// Height is 17 per row, matching the height NastavDodatky sets, plus 4, so 5 rows give 89.
        /// </summary>
        private void NastavPanelDodatky()
        {
            //nastaveni velikosti panelu seznamu dodatku
            panel11.Width = c1FlexGridDodatky.Cols[0].Width + c1FlexGridDodatky.Cols[1].Width + c1FlexGridDodatky.Cols[2].Width + c1FlexGridDodatky.Cols[3].Width + c1FlexGridDodatky.Cols[4].Width + c1FlexGridDodatky.Cols[5].Width + 4;
            panel11.Height = c1FlexGridDodatky.Rows.Count * 17 + 4;
        }
	}
}
