using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    partial class frmUniversalImportExcel
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUniversalImportExcel));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            this.gridDesktop1 = new Aspose.Cells.GridDesktop.GridDesktop();
            this.gridDesktop2 = new Aspose.Cells.GridDesktop.GridDesktop();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel4 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.lDni = new System.Windows.Forms.Label();
            this.lMin = new System.Windows.Forms.Label();
            this.nudDobaUchovaniDat = new System.Windows.Forms.NumericUpDown();
            this.lDobaUchovaniDat = new System.Windows.Forms.Label();
            this.lIntervalUkladani = new System.Windows.Forms.Label();
            this.nudIntervalUkladani = new System.Windows.Forms.NumericUpDown();
            this.achbPrubezneUkladani = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.achbDODBezMON = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbGridVyslednyExcel = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownPanel2 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.buttonDooznacitAutomaticky = new System.Windows.Forms.Button();
            this.buttonVolnyRadek = new System.Windows.Forms.Button();
            this.buttonTechnickaSpecPol = new System.Windows.Forms.Button();
            this.buttonVykazVymerPol = new System.Windows.Forms.Button();
            this.buttonPopisPol = new System.Windows.Forms.Button();
            this.ddbObjekt = new AspeClient.SdileneCtrls.Buttons.DropDownButton();
            this.buttonOdznacRadek = new System.Windows.Forms.Button();
            this.buttonNavazujiciPolozka = new System.Windows.Forms.Button();
            this.buttonStavebniDil = new System.Windows.Forms.Button();
            this.buttonPolozka = new System.Windows.Forms.Button();
            this.buttonZrusitVybranaOznaceni = new System.Windows.Forms.Button();
            this.buttonZrusitVsechnaOznaceni = new System.Windows.Forms.Button();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.tabPageControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPageListy = new System.Windows.Forms.TabPage();
            this.dataGridViewSesity = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.atbPocetOznacenychListu = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.atbCelkovyPocetListu = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.buttonInvertovatOznaceniListu = new System.Windows.Forms.Button();
            this.buttonOdznacitVsechnyListy = new System.Windows.Forms.Button();
            this.buttonOznacVsechnyListy = new System.Windows.Forms.Button();
            this.tabPageSablony = new System.Windows.Forms.TabPage();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonUlozitSablonu = new System.Windows.Forms.Button();
            this.buttonNovaSablona = new System.Windows.Forms.Button();
            this.dataGridViewSablony = new System.Windows.Forms.DataGridView();
            this.buttonSmazSablonu = new System.Windows.Forms.Button();
            this.buttonNactiSablonu = new System.Windows.Forms.Button();
            this.tabPageHistorie = new System.Windows.Forms.TabPage();
            this.dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel9 = new System.Windows.Forms.Panel();
            this.dataGridViewPolozka = new System.Windows.Forms.DataGridView();
            this.dataGridViewSD = new System.Windows.Forms.DataGridView();
            this.dataGridViewObjekt = new System.Windows.Forms.DataGridView();
            this.panel8 = new System.Windows.Forms.Panel();
            this.lVyberUmisteniSloupce = new System.Windows.Forms.Label();
            this.buttonImportovatRozpocet = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.bAktualizovat = new System.Windows.Forms.Button();
            this.bUlozit = new System.Windows.Forms.Button();
            this.aspeTextBoxNazevZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.label3 = new System.Windows.Forms.Label();
            this.aspeTextBoxZnackaZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.label2 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.buttonUlozit = new System.Windows.Forms.Button();
            this.buttonOcenit = new System.Windows.Forms.Button();
            this.mySplitter1 = new AspeClient.Tools.mySplitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.panel10 = new System.Windows.Forms.Panel();
            this.mySplitter2 = new AspeClient.Tools.mySplitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.lBunka = new System.Windows.Forms.Label();
            this.atbStavovyRadek = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.dropDownPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDobaUchovaniDat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalUkladani)).BeginInit();
            this.dropDownPanel2.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.tabPageControl1.SuspendLayout();
            this.tabPageListy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSesity)).BeginInit();
            this.tabPageSablony.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSablony)).BeginInit();
            this.dropDownPanel3.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPolozka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewObjekt)).BeginInit();
            this.panel8.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel12.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridDesktop1
            // 
            this.gridDesktop1.ActiveSheetIndex = 0;
            this.gridDesktop1.ActiveSheetNameFont = null;
            resources.ApplyResources(this.gridDesktop1, "gridDesktop1");
            this.gridDesktop1.CommentDisplayingFont = new System.Drawing.Font("Arial", 9F);
            this.gridDesktop1.IsHorizontalScrollBarVisible = true;
            this.gridDesktop1.IsVerticalScrollBarVisible = true;
            this.gridDesktop1.Name = "gridDesktop1";
            this.gridDesktop1.SheetNameFont = new System.Drawing.Font("Verdana", 8F);
            this.toolTip.SetToolTipTitle(this.gridDesktop1, resources.GetString("gridDesktop1.ToolTipTitle"));
            this.gridDesktop1.SelectedSheetIndexChanged += new System.EventHandler(this.gridDesktop1_SelectedSheetIndexChanged);
            this.gridDesktop1.CellDoubleClick += new Aspose.Cells.GridDesktop.CellEventHandler(this.gridDesktop1_CellDoubleClick);
            this.gridDesktop1.CellKeyPressed += new Aspose.Cells.GridDesktop.CellKeyEventHandler(this.gridDesktop1_CellKeyPressed);
            this.gridDesktop1.SelectedCellRangeChanged += new Aspose.Cells.GridDesktop.CellRangeEventHandler(this.gridDesktop1_SelectedCellRangeChanged);
            // 
            // gridDesktop2
            // 
            this.gridDesktop2.ActiveSheetIndex = 0;
            this.gridDesktop2.ActiveSheetNameFont = null;
            resources.ApplyResources(this.gridDesktop2, "gridDesktop2");
            this.gridDesktop2.CommentDisplayingFont = new System.Drawing.Font("Arial", 9F);
            this.gridDesktop2.IsHorizontalScrollBarVisible = true;
            this.gridDesktop2.IsVerticalScrollBarVisible = true;
            this.gridDesktop2.Name = "gridDesktop2";
            this.gridDesktop2.SheetNameFont = new System.Drawing.Font("Verdana", 8F);
            this.toolTip.SetToolTipTitle(this.gridDesktop2, resources.GetString("gridDesktop2.ToolTipTitle"));
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackColor = System.Drawing.SystemColors.Window;
            this.panel5.Controls.Add(this.tableLayoutPanel2);
            this.panel5.Name = "panel5";
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel3, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // dropDownPanel4
            // 
            this.dropDownPanel4.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel4.ActionIcon")));
            this.dropDownPanel4.Controls.Add(this.lDni);
            this.dropDownPanel4.Controls.Add(this.lMin);
            this.dropDownPanel4.Controls.Add(this.nudDobaUchovaniDat);
            this.dropDownPanel4.Controls.Add(this.lDobaUchovaniDat);
            this.dropDownPanel4.Controls.Add(this.lIntervalUkladani);
            this.dropDownPanel4.Controls.Add(this.nudIntervalUkladani);
            this.dropDownPanel4.Controls.Add(this.achbPrubezneUkladani);
            this.dropDownPanel4.Controls.Add(this.achbDODBezMON);
            this.dropDownPanel4.Controls.Add(this.chbGridVyslednyExcel);
            resources.ApplyResources(this.dropDownPanel4, "dropDownPanel4");
            this.dropDownPanel4.ExpandedHeight = 154;
            this.dropDownPanel4.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel4.ExpandIcon")));
            this.dropDownPanel4.Name = "dropDownPanel4";
            this.toolTip.SetToolTipTitle(this.dropDownPanel4, resources.GetString("dropDownPanel4.ToolTipTitle"));
            this.dropDownPanel4.UsingIS = false;
            this.dropDownPanel4.Resize += new System.EventHandler(this.dropDownPanel4_Resize);
            // 
            // lDni
            // 
            resources.ApplyResources(this.lDni, "lDni");
            this.lDni.Name = "lDni";
            this.helpProvider.SetShowHelp(this.lDni, ((bool)(resources.GetObject("lDni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDni, resources.GetString("lDni.ToolTipTitle"));
            // 
            // lMin
            // 
            resources.ApplyResources(this.lMin, "lMin");
            this.lMin.Name = "lMin";
            this.helpProvider.SetShowHelp(this.lMin, ((bool)(resources.GetObject("lMin.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lMin, resources.GetString("lMin.ToolTipTitle"));
            // 
            // nudDobaUchovaniDat
            // 
            resources.ApplyResources(this.nudDobaUchovaniDat, "nudDobaUchovaniDat");
            this.nudDobaUchovaniDat.Name = "nudDobaUchovaniDat";
            this.helpProvider.SetShowHelp(this.nudDobaUchovaniDat, ((bool)(resources.GetObject("nudDobaUchovaniDat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.nudDobaUchovaniDat, resources.GetString("nudDobaUchovaniDat.ToolTipTitle"));
            this.nudDobaUchovaniDat.ValueChanged += new System.EventHandler(this.nudDobaUchovaniDat_ValueChanged);
            // 
            // lDobaUchovaniDat
            // 
            resources.ApplyResources(this.lDobaUchovaniDat, "lDobaUchovaniDat");
            this.lDobaUchovaniDat.Name = "lDobaUchovaniDat";
            this.helpProvider.SetShowHelp(this.lDobaUchovaniDat, ((bool)(resources.GetObject("lDobaUchovaniDat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDobaUchovaniDat, resources.GetString("lDobaUchovaniDat.ToolTipTitle"));
            // 
            // lIntervalUkladani
            // 
            resources.ApplyResources(this.lIntervalUkladani, "lIntervalUkladani");
            this.lIntervalUkladani.Name = "lIntervalUkladani";
            this.helpProvider.SetShowHelp(this.lIntervalUkladani, ((bool)(resources.GetObject("lIntervalUkladani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lIntervalUkladani, resources.GetString("lIntervalUkladani.ToolTipTitle"));
            // 
            // nudIntervalUkladani
            // 
            resources.ApplyResources(this.nudIntervalUkladani, "nudIntervalUkladani");
            this.nudIntervalUkladani.Name = "nudIntervalUkladani";
            this.toolTip.SetToolTipTitle(this.nudIntervalUkladani, resources.GetString("nudIntervalUkladani.ToolTipTitle"));
            this.nudIntervalUkladani.ValueChanged += new System.EventHandler(this.nudIntervalUkladani_ValueChanged);
            // 
            // achbPrubezneUkladani
            // 
            resources.ApplyResources(this.achbPrubezneUkladani, "achbPrubezneUkladani");
            this.achbPrubezneUkladani.Name = "achbPrubezneUkladani";
            this.helpProvider.SetShowHelp(this.achbPrubezneUkladani, ((bool)(resources.GetObject("achbPrubezneUkladani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.achbPrubezneUkladani, resources.GetString("achbPrubezneUkladani.ToolTipTitle"));
            this.achbPrubezneUkladani.UseVisualStyleBackColor = true;
            this.achbPrubezneUkladani.CheckedChanged += new System.EventHandler(this.achbPrubezneUkladani_CheckedChanged);
            // 
            // achbDODBezMON
            // 
            resources.ApplyResources(this.achbDODBezMON, "achbDODBezMON");
            this.achbDODBezMON.Name = "achbDODBezMON";
            this.toolTip.SetToolTipTitle(this.achbDODBezMON, resources.GetString("achbDODBezMON.ToolTipTitle"));
            this.achbDODBezMON.UseVisualStyleBackColor = true;
            this.achbDODBezMON.CheckedChanged += new System.EventHandler(this.achbDODBezMON_CheckedChanged);
            // 
            // chbGridVyslednyExcel
            // 
            resources.ApplyResources(this.chbGridVyslednyExcel, "chbGridVyslednyExcel");
            this.chbGridVyslednyExcel.Name = "chbGridVyslednyExcel";
            this.toolTip.SetToolTipTitle(this.chbGridVyslednyExcel, resources.GetString("chbGridVyslednyExcel.ToolTipTitle"));
            this.chbGridVyslednyExcel.UseVisualStyleBackColor = true;
            this.chbGridVyslednyExcel.CheckedChanged += new System.EventHandler(this.chbGridVyslednyExcel_CheckedChanged);
            // 
            // dropDownPanel2
            // 
            this.dropDownPanel2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ActionIcon")));
            this.dropDownPanel2.Controls.Add(this.buttonDooznacitAutomaticky);
            this.dropDownPanel2.Controls.Add(this.buttonVolnyRadek);
            this.dropDownPanel2.Controls.Add(this.buttonTechnickaSpecPol);
            this.dropDownPanel2.Controls.Add(this.buttonVykazVymerPol);
            this.dropDownPanel2.Controls.Add(this.buttonPopisPol);
            this.dropDownPanel2.Controls.Add(this.ddbObjekt);
            this.dropDownPanel2.Controls.Add(this.buttonOdznacRadek);
            this.dropDownPanel2.Controls.Add(this.buttonNavazujiciPolozka);
            this.dropDownPanel2.Controls.Add(this.buttonStavebniDil);
            this.dropDownPanel2.Controls.Add(this.buttonPolozka);
            this.dropDownPanel2.Controls.Add(this.buttonZrusitVybranaOznaceni);
            this.dropDownPanel2.Controls.Add(this.buttonZrusitVsechnaOznaceni);
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.ExpandedHeight = 413;
            this.dropDownPanel2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ExpandIcon")));
            this.dropDownPanel2.Name = "dropDownPanel2";
            this.toolTip.SetToolTipTitle(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
            this.dropDownPanel2.Resize += new System.EventHandler(this.dropDownPanel2_Resize);
            // 
            // buttonDooznacitAutomaticky
            // 
            resources.ApplyResources(this.buttonDooznacitAutomaticky, "buttonDooznacitAutomaticky");
            this.buttonDooznacitAutomaticky.Name = "buttonDooznacitAutomaticky";
            this.toolTip.SetToolTipTitle(this.buttonDooznacitAutomaticky, resources.GetString("buttonDooznacitAutomaticky.ToolTipTitle"));
            this.buttonDooznacitAutomaticky.UseVisualStyleBackColor = true;
            this.buttonDooznacitAutomaticky.Click += new System.EventHandler(this.buttonDooznacitAutomaticky_Click);
            // 
            // buttonVolnyRadek
            // 
            resources.ApplyResources(this.buttonVolnyRadek, "buttonVolnyRadek");
            this.buttonVolnyRadek.BackColor = System.Drawing.Color.LightSlateGray;
            this.buttonVolnyRadek.Name = "buttonVolnyRadek";
            this.toolTip.SetToolTipTitle(this.buttonVolnyRadek, resources.GetString("buttonVolnyRadek.ToolTipTitle"));
            this.buttonVolnyRadek.UseVisualStyleBackColor = false;
            this.buttonVolnyRadek.Click += new System.EventHandler(this.buttonVolnyRadek_Click);
            // 
            // buttonTechnickaSpecPol
            // 
            resources.ApplyResources(this.buttonTechnickaSpecPol, "buttonTechnickaSpecPol");
            this.buttonTechnickaSpecPol.BackColor = System.Drawing.Color.Goldenrod;
            this.buttonTechnickaSpecPol.Name = "buttonTechnickaSpecPol";
            this.toolTip.SetToolTipTitle(this.buttonTechnickaSpecPol, resources.GetString("buttonTechnickaSpecPol.ToolTipTitle"));
            this.buttonTechnickaSpecPol.UseVisualStyleBackColor = false;
            this.buttonTechnickaSpecPol.Click += new System.EventHandler(this.buttonTechnickaSpecPol_Click);
            // 
            // buttonVykazVymerPol
            // 
            resources.ApplyResources(this.buttonVykazVymerPol, "buttonVykazVymerPol");
            this.buttonVykazVymerPol.BackColor = System.Drawing.Color.PaleVioletRed;
            this.buttonVykazVymerPol.Name = "buttonVykazVymerPol";
            this.toolTip.SetToolTipTitle(this.buttonVykazVymerPol, resources.GetString("buttonVykazVymerPol.ToolTipTitle"));
            this.buttonVykazVymerPol.UseVisualStyleBackColor = false;
            this.buttonVykazVymerPol.Click += new System.EventHandler(this.buttonVykazVymerPol_Click);
            // 
            // buttonPopisPol
            // 
            resources.ApplyResources(this.buttonPopisPol, "buttonPopisPol");
            this.buttonPopisPol.BackColor = System.Drawing.Color.SkyBlue;
            this.buttonPopisPol.Name = "buttonPopisPol";
            this.toolTip.SetToolTipTitle(this.buttonPopisPol, resources.GetString("buttonPopisPol.ToolTipTitle"));
            this.buttonPopisPol.UseVisualStyleBackColor = false;
            this.buttonPopisPol.Click += new System.EventHandler(this.buttonPopisPol_Click);
            // 
            // ddbObjekt
            // 
            resources.ApplyResources(this.ddbObjekt, "ddbObjekt");
            this.ddbObjekt.ButtonBackColor = System.Drawing.Color.DarkSeaGreen;
            this.ddbObjekt.ButtonText = "Objekt";
            this.ddbObjekt.ButtontextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ddbObjekt.Items = ((System.Collections.Generic.List<string>)(resources.GetObject("ddbObjekt.Items")));
            this.ddbObjekt.Name = "ddbObjekt";
            this.helpProvider.SetShowHelp(this.ddbObjekt, ((bool)(resources.GetObject("ddbObjekt.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ddbObjekt, resources.GetString("ddbObjekt.ToolTipTitle"));
            // 
            // buttonOdznacRadek
            // 
            resources.ApplyResources(this.buttonOdznacRadek, "buttonOdznacRadek");
            this.buttonOdznacRadek.Name = "buttonOdznacRadek";
            this.toolTip.SetToolTipTitle(this.buttonOdznacRadek, resources.GetString("buttonOdznacRadek.ToolTipTitle"));
            this.buttonOdznacRadek.UseVisualStyleBackColor = true;
            this.buttonOdznacRadek.Click += new System.EventHandler(this.buttonOdznacRadek_Click);
            // 
            // buttonNavazujiciPolozka
            // 
            resources.ApplyResources(this.buttonNavazujiciPolozka, "buttonNavazujiciPolozka");
            this.buttonNavazujiciPolozka.BackColor = System.Drawing.Color.Plum;
            this.buttonNavazujiciPolozka.Name = "buttonNavazujiciPolozka";
            this.toolTip.SetToolTipTitle(this.buttonNavazujiciPolozka, resources.GetString("buttonNavazujiciPolozka.ToolTipTitle"));
            this.buttonNavazujiciPolozka.UseVisualStyleBackColor = false;
            this.buttonNavazujiciPolozka.Click += new System.EventHandler(this.buttonNavazujiciPolozka_Click);
            // 
            // buttonStavebniDil
            // 
            resources.ApplyResources(this.buttonStavebniDil, "buttonStavebniDil");
            this.buttonStavebniDil.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.buttonStavebniDil.Name = "buttonStavebniDil";
            this.toolTip.SetToolTipTitle(this.buttonStavebniDil, resources.GetString("buttonStavebniDil.ToolTipTitle"));
            this.buttonStavebniDil.UseVisualStyleBackColor = false;
            this.buttonStavebniDil.Click += new System.EventHandler(this.buttonStavebniDil_Click);
            // 
            // buttonPolozka
            // 
            resources.ApplyResources(this.buttonPolozka, "buttonPolozka");
            this.buttonPolozka.BackColor = System.Drawing.Color.CornflowerBlue;
            this.buttonPolozka.Name = "buttonPolozka";
            this.toolTip.SetToolTipTitle(this.buttonPolozka, resources.GetString("buttonPolozka.ToolTipTitle"));
            this.buttonPolozka.UseVisualStyleBackColor = false;
            this.buttonPolozka.Click += new System.EventHandler(this.buttonPolozka_Click);
            // 
            // buttonZrusitVybranaOznaceni
            // 
            resources.ApplyResources(this.buttonZrusitVybranaOznaceni, "buttonZrusitVybranaOznaceni");
            this.buttonZrusitVybranaOznaceni.Name = "buttonZrusitVybranaOznaceni";
            this.toolTip.SetToolTipTitle(this.buttonZrusitVybranaOznaceni, resources.GetString("buttonZrusitVybranaOznaceni.ToolTipTitle"));
            this.buttonZrusitVybranaOznaceni.UseVisualStyleBackColor = true;
            this.buttonZrusitVybranaOznaceni.Click += new System.EventHandler(this.buttonZrusitVybranaOznaceni_Click);
            // 
            // buttonZrusitVsechnaOznaceni
            // 
            resources.ApplyResources(this.buttonZrusitVsechnaOznaceni, "buttonZrusitVsechnaOznaceni");
            this.buttonZrusitVsechnaOznaceni.Name = "buttonZrusitVsechnaOznaceni";
            this.toolTip.SetToolTipTitle(this.buttonZrusitVsechnaOznaceni, resources.GetString("buttonZrusitVsechnaOznaceni.ToolTipTitle"));
            this.buttonZrusitVsechnaOznaceni.UseVisualStyleBackColor = true;
            this.buttonZrusitVsechnaOznaceni.Click += new System.EventHandler(this.buttonZrusitVsechnaOznaceni_Click);
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.dropDownPanel1.Controls.Add(this.tabPageControl1);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ExpandedHeight = 424;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            this.dropDownPanel1.Resize += new System.EventHandler(this.dropDownPanel1_Resize);
            // 
            // tabPageControl1
            // 
            resources.ApplyResources(this.tabPageControl1, "tabPageControl1");
            this.tabPageControl1.Controls.Add(this.tabPageListy);
            this.tabPageControl1.Controls.Add(this.tabPageSablony);
            this.tabPageControl1.Controls.Add(this.tabPageHistorie);
            this.tabPageControl1.HotTrack = true;
            this.tabPageControl1.Name = "tabPageControl1";
            this.tabPageControl1.SelectedIndex = 0;
            this.toolTip.SetToolTipTitle(this.tabPageControl1, resources.GetString("tabPageControl1.ToolTipTitle"));
            // 
            // tabPageListy
            // 
            this.tabPageListy.BackColor = System.Drawing.Color.White;
            this.tabPageListy.Controls.Add(this.dataGridViewSesity);
            this.tabPageListy.Controls.Add(this.label4);
            this.tabPageListy.Controls.Add(this.label1);
            this.tabPageListy.Controls.Add(this.atbPocetOznacenychListu);
            this.tabPageListy.Controls.Add(this.atbCelkovyPocetListu);
            this.tabPageListy.Controls.Add(this.buttonInvertovatOznaceniListu);
            this.tabPageListy.Controls.Add(this.buttonOdznacitVsechnyListy);
            this.tabPageListy.Controls.Add(this.buttonOznacVsechnyListy);
            resources.ApplyResources(this.tabPageListy, "tabPageListy");
            this.tabPageListy.Name = "tabPageListy";
            this.toolTip.SetToolTipTitle(this.tabPageListy, resources.GetString("tabPageListy.ToolTipTitle"));
            // 
            // dataGridViewSesity
            // 
            this.dataGridViewSesity.AllowUserToAddRows = false;
            this.dataGridViewSesity.AllowUserToDeleteRows = false;
            this.dataGridViewSesity.AllowUserToResizeRows = false;
            this.dataGridViewSesity.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSesity.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewSesity.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSesity.ColumnHeadersVisible = false;
            resources.ApplyResources(this.dataGridViewSesity, "dataGridViewSesity");
            this.dataGridViewSesity.GridColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSesity.MultiSelect = false;
            this.dataGridViewSesity.Name = "dataGridViewSesity";
            this.dataGridViewSesity.RowHeadersVisible = false;
            this.dataGridViewSesity.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTipTitle(this.dataGridViewSesity, resources.GetString("dataGridViewSesity.ToolTipTitle"));
            this.dataGridViewSesity.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewSesity_CellPainting);
            this.dataGridViewSesity.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSesity_CellValueChanged);
            this.dataGridViewSesity.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewSesity_CurrentCellDirtyStateChanged);
            this.dataGridViewSesity.SelectionChanged += new System.EventHandler(this.dataGridViewSesity_SelectionChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // atbPocetOznacenychListu
            // 
            this.atbPocetOznacenychListu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbPocetOznacenychListu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbPocetOznacenychListu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.atbPocetOznacenychListu.EmptyORFull = true;
            resources.ApplyResources(this.atbPocetOznacenychListu, "atbPocetOznacenychListu");
            this.atbPocetOznacenychListu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbPocetOznacenychListu.MaxLength = 32767;
            this.atbPocetOznacenychListu.Multiline = false;
            this.atbPocetOznacenychListu.Name = "atbPocetOznacenychListu";
            this.atbPocetOznacenychListu.PasswordChar = '\0';
            this.atbPocetOznacenychListu.PovinnePole = false;
            this.atbPocetOznacenychListu.ReadOnly = true;
            this.atbPocetOznacenychListu.SelectionStart = 0;
            this.atbPocetOznacenychListu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.atbPocetOznacenychListu.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.atbPocetOznacenychListu, resources.GetString("atbPocetOznacenychListu.ToolTipTitle"));
            // 
            // atbCelkovyPocetListu
            // 
            this.atbCelkovyPocetListu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbCelkovyPocetListu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbCelkovyPocetListu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.atbCelkovyPocetListu.EmptyORFull = true;
            resources.ApplyResources(this.atbCelkovyPocetListu, "atbCelkovyPocetListu");
            this.atbCelkovyPocetListu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbCelkovyPocetListu.MaxLength = 32767;
            this.atbCelkovyPocetListu.Multiline = false;
            this.atbCelkovyPocetListu.Name = "atbCelkovyPocetListu";
            this.atbCelkovyPocetListu.PasswordChar = '\0';
            this.atbCelkovyPocetListu.PovinnePole = false;
            this.atbCelkovyPocetListu.ReadOnly = true;
            this.atbCelkovyPocetListu.SelectionStart = 0;
            this.atbCelkovyPocetListu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.atbCelkovyPocetListu.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.atbCelkovyPocetListu, resources.GetString("atbCelkovyPocetListu.ToolTipTitle"));
            // 
            // buttonInvertovatOznaceniListu
            // 
            resources.ApplyResources(this.buttonInvertovatOznaceniListu, "buttonInvertovatOznaceniListu");
            this.buttonInvertovatOznaceniListu.Name = "buttonInvertovatOznaceniListu";
            this.toolTip.SetToolTipTitle(this.buttonInvertovatOznaceniListu, resources.GetString("buttonInvertovatOznaceniListu.ToolTipTitle"));
            this.buttonInvertovatOznaceniListu.UseVisualStyleBackColor = true;
            this.buttonInvertovatOznaceniListu.Click += new System.EventHandler(this.buttonInvertovatOznaceniListu_Click);
            // 
            // buttonOdznacitVsechnyListy
            // 
            resources.ApplyResources(this.buttonOdznacitVsechnyListy, "buttonOdznacitVsechnyListy");
            this.buttonOdznacitVsechnyListy.Name = "buttonOdznacitVsechnyListy";
            this.toolTip.SetToolTipTitle(this.buttonOdznacitVsechnyListy, resources.GetString("buttonOdznacitVsechnyListy.ToolTipTitle"));
            this.buttonOdznacitVsechnyListy.UseVisualStyleBackColor = true;
            this.buttonOdznacitVsechnyListy.Click += new System.EventHandler(this.buttonOdznacitVsechnyListy_Click);
            // 
            // buttonOznacVsechnyListy
            // 
            resources.ApplyResources(this.buttonOznacVsechnyListy, "buttonOznacVsechnyListy");
            this.buttonOznacVsechnyListy.Name = "buttonOznacVsechnyListy";
            this.toolTip.SetToolTipTitle(this.buttonOznacVsechnyListy, resources.GetString("buttonOznacVsechnyListy.ToolTipTitle"));
            this.buttonOznacVsechnyListy.UseVisualStyleBackColor = true;
            this.buttonOznacVsechnyListy.Click += new System.EventHandler(this.buttonOznacVsechnyListy_Click);
            // 
            // tabPageSablony
            // 
            this.tabPageSablony.BackColor = System.Drawing.Color.White;
            this.tabPageSablony.Controls.Add(this.buttonExport);
            this.tabPageSablony.Controls.Add(this.buttonImport);
            this.tabPageSablony.Controls.Add(this.buttonUlozitSablonu);
            this.tabPageSablony.Controls.Add(this.buttonNovaSablona);
            this.tabPageSablony.Controls.Add(this.dataGridViewSablony);
            this.tabPageSablony.Controls.Add(this.buttonSmazSablonu);
            this.tabPageSablony.Controls.Add(this.buttonNactiSablonu);
            resources.ApplyResources(this.tabPageSablony, "tabPageSablony");
            this.tabPageSablony.Name = "tabPageSablony";
            this.toolTip.SetToolTipTitle(this.tabPageSablony, resources.GetString("tabPageSablony.ToolTipTitle"));
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.helpProvider.SetShowHelp(this.buttonExport, ((bool)(resources.GetObject("buttonExport.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonExport, resources.GetString("buttonExport.ToolTipTitle"));
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.helpProvider.SetShowHelp(this.buttonImport, ((bool)(resources.GetObject("buttonImport.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonImport, resources.GetString("buttonImport.ToolTipTitle"));
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonUlozitSablonu
            // 
            resources.ApplyResources(this.buttonUlozitSablonu, "buttonUlozitSablonu");
            this.buttonUlozitSablonu.Name = "buttonUlozitSablonu";
            this.toolTip.SetToolTipTitle(this.buttonUlozitSablonu, resources.GetString("buttonUlozitSablonu.ToolTipTitle"));
            this.buttonUlozitSablonu.UseVisualStyleBackColor = true;
            this.buttonUlozitSablonu.Click += new System.EventHandler(this.buttonUlozitSablonu_Click);
            // 
            // buttonNovaSablona
            // 
            resources.ApplyResources(this.buttonNovaSablona, "buttonNovaSablona");
            this.buttonNovaSablona.Name = "buttonNovaSablona";
            this.toolTip.SetToolTipTitle(this.buttonNovaSablona, resources.GetString("buttonNovaSablona.ToolTipTitle"));
            this.buttonNovaSablona.UseVisualStyleBackColor = true;
            this.buttonNovaSablona.Click += new System.EventHandler(this.buttonNovaSablona_Click);
            // 
            // dataGridViewSablony
            // 
            this.dataGridViewSablony.AllowUserToAddRows = false;
            this.dataGridViewSablony.AllowUserToDeleteRows = false;
            this.dataGridViewSablony.AllowUserToResizeRows = false;
            this.dataGridViewSablony.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSablony.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewSablony.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSablony.ColumnHeadersVisible = false;
            resources.ApplyResources(this.dataGridViewSablony, "dataGridViewSablony");
            this.dataGridViewSablony.GridColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSablony.MultiSelect = false;
            this.dataGridViewSablony.Name = "dataGridViewSablony";
            this.dataGridViewSablony.RowHeadersVisible = false;
            this.dataGridViewSablony.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTipTitle(this.dataGridViewSablony, resources.GetString("dataGridViewSablony.ToolTipTitle"));
            this.dataGridViewSablony.EditModeChanged += new System.EventHandler(this.dataGridViewSablony_EditModeChanged);
            this.dataGridViewSablony.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewSablony_CellBeginEdit);
            this.dataGridViewSablony.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSablony_CellEndEdit);
            this.dataGridViewSablony.RowHeaderCellChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridViewSablony_RowHeaderCellChanged);
            // 
            // buttonSmazSablonu
            // 
            resources.ApplyResources(this.buttonSmazSablonu, "buttonSmazSablonu");
            this.buttonSmazSablonu.Name = "buttonSmazSablonu";
            this.toolTip.SetToolTipTitle(this.buttonSmazSablonu, resources.GetString("buttonSmazSablonu.ToolTipTitle"));
            this.buttonSmazSablonu.UseVisualStyleBackColor = true;
            this.buttonSmazSablonu.Click += new System.EventHandler(this.buttonSmazSablonu_Click);
            // 
            // buttonNactiSablonu
            // 
            resources.ApplyResources(this.buttonNactiSablonu, "buttonNactiSablonu");
            this.buttonNactiSablonu.Name = "buttonNactiSablonu";
            this.toolTip.SetToolTipTitle(this.buttonNactiSablonu, resources.GetString("buttonNactiSablonu.ToolTipTitle"));
            this.buttonNactiSablonu.UseVisualStyleBackColor = true;
            this.buttonNactiSablonu.Click += new System.EventHandler(this.buttonNactiSablonu_Click);
            // 
            // tabPageHistorie
            // 
            resources.ApplyResources(this.tabPageHistorie, "tabPageHistorie");
            this.tabPageHistorie.Name = "tabPageHistorie";
            this.toolTip.SetToolTipTitle(this.tabPageHistorie, resources.GetString("tabPageHistorie.ToolTipTitle"));
            this.tabPageHistorie.UseVisualStyleBackColor = true;
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            this.dropDownPanel3.Controls.Add(this.panel9);
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.ExpandedHeight = 254;
            this.dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            this.dropDownPanel3.Resize += new System.EventHandler(this.dropDownPanel3_Resize);
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Controls.Add(this.dataGridViewPolozka);
            this.panel9.Controls.Add(this.dataGridViewSD);
            this.panel9.Controls.Add(this.dataGridViewObjekt);
            this.panel9.Controls.Add(this.panel8);
            this.panel9.Name = "panel9";
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            // 
            // dataGridViewPolozka
            // 
            this.dataGridViewPolozka.AllowUserToAddRows = false;
            this.dataGridViewPolozka.AllowUserToDeleteRows = false;
            this.dataGridViewPolozka.AllowUserToResizeRows = false;
            this.dataGridViewPolozka.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewPolozka.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewPolozka, "dataGridViewPolozka");
            this.dataGridViewPolozka.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridViewPolozka.MultiSelect = false;
            this.dataGridViewPolozka.Name = "dataGridViewPolozka";
            this.dataGridViewPolozka.RowHeadersVisible = false;
            this.dataGridViewPolozka.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewPolozka.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTipTitle(this.dataGridViewPolozka, resources.GetString("dataGridViewPolozka.ToolTipTitle"));
            this.dataGridViewPolozka.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPolozka_CellClick);
            // 
            // dataGridViewSD
            // 
            this.dataGridViewSD.AllowUserToAddRows = false;
            this.dataGridViewSD.AllowUserToDeleteRows = false;
            this.dataGridViewSD.AllowUserToResizeRows = false;
            this.dataGridViewSD.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewSD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewSD, "dataGridViewSD");
            this.dataGridViewSD.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridViewSD.MultiSelect = false;
            this.dataGridViewSD.Name = "dataGridViewSD";
            this.dataGridViewSD.RowHeadersVisible = false;
            this.dataGridViewSD.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewSD.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTipTitle(this.dataGridViewSD, resources.GetString("dataGridViewSD.ToolTipTitle"));
            this.dataGridViewSD.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSD_CellClick);
            // 
            // dataGridViewObjekt
            // 
            this.dataGridViewObjekt.AllowUserToAddRows = false;
            this.dataGridViewObjekt.AllowUserToDeleteRows = false;
            this.dataGridViewObjekt.AllowUserToResizeRows = false;
            this.dataGridViewObjekt.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewObjekt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewObjekt, "dataGridViewObjekt");
            this.dataGridViewObjekt.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridViewObjekt.MultiSelect = false;
            this.dataGridViewObjekt.Name = "dataGridViewObjekt";
            this.dataGridViewObjekt.RowHeadersVisible = false;
            this.dataGridViewObjekt.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewObjekt.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTipTitle(this.dataGridViewObjekt, resources.GetString("dataGridViewObjekt.ToolTipTitle"));
            this.dataGridViewObjekt.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewObjekt_CellClick);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.lVyberUmisteniSloupce);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // lVyberUmisteniSloupce
            // 
            resources.ApplyResources(this.lVyberUmisteniSloupce, "lVyberUmisteniSloupce");
            this.lVyberUmisteniSloupce.Name = "lVyberUmisteniSloupce";
            this.toolTip.SetToolTipTitle(this.lVyberUmisteniSloupce, resources.GetString("lVyberUmisteniSloupce.ToolTipTitle"));
            // 
            // buttonImportovatRozpocet
            // 
            resources.ApplyResources(this.buttonImportovatRozpocet, "buttonImportovatRozpocet");
            this.buttonImportovatRozpocet.Name = "buttonImportovatRozpocet";
            this.toolTip.SetToolTipTitle(this.buttonImportovatRozpocet, resources.GetString("buttonImportovatRozpocet.ToolTipTitle"));
            this.buttonImportovatRozpocet.UseVisualStyleBackColor = true;
            this.buttonImportovatRozpocet.Click += new System.EventHandler(this.buttonImportovatRozpocet_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.bAktualizovat);
            this.panel6.Controls.Add(this.bUlozit);
            this.panel6.Controls.Add(this.aspeTextBoxNazevZak);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Controls.Add(this.aspeTextBoxZnackaZak);
            this.panel6.Controls.Add(this.label2);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // bAktualizovat
            // 
            this.bAktualizovat.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_17;
            resources.ApplyResources(this.bAktualizovat, "bAktualizovat");
            this.bAktualizovat.Name = "bAktualizovat";
            this.helpProvider.SetShowHelp(this.bAktualizovat, ((bool)(resources.GetObject("bAktualizovat.ShowHelp"))));
            this.toolTip.SetToolTip(this.bAktualizovat, resources.GetString("bAktualizovat.ToolTip"));
            this.toolTip.SetToolTipTitle(this.bAktualizovat, resources.GetString("bAktualizovat.ToolTipTitle"));
            this.bAktualizovat.UseVisualStyleBackColor = true;
            this.bAktualizovat.Click += new System.EventHandler(this.bAktualizovat_Click);
            // 
            // bUlozit
            // 
            this.bUlozit.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_15_1;
            resources.ApplyResources(this.bUlozit, "bUlozit");
            this.bUlozit.Name = "bUlozit";
            this.toolTip.SetToolTip(this.bUlozit, resources.GetString("bUlozit.ToolTip"));
            this.toolTip.SetToolTipTitle(this.bUlozit, resources.GetString("bUlozit.ToolTipTitle"));
            this.bUlozit.UseVisualStyleBackColor = true;
            this.bUlozit.Click += new System.EventHandler(this.bUlozit_Click);
            // 
            // aspeTextBoxNazevZak
            // 
            this.aspeTextBoxNazevZak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.aspeTextBoxNazevZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxNazevZak.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxNazevZak, "aspeTextBoxNazevZak");
            this.aspeTextBoxNazevZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxNazevZak.MaxLength = 32767;
            this.aspeTextBoxNazevZak.Multiline = false;
            this.aspeTextBoxNazevZak.Name = "aspeTextBoxNazevZak";
            this.aspeTextBoxNazevZak.PovinnePole = false;
            this.aspeTextBoxNazevZak.ReadOnly = false;
            this.aspeTextBoxNazevZak.SelectionStart = 0;
            this.aspeTextBoxNazevZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxNazevZak, resources.GetString("aspeTextBoxNazevZak.ToolTipTitle"));
            this.aspeTextBoxNazevZak.Leave += new System.EventHandler(this.aspeTextBoxNazevZak_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // aspeTextBoxZnackaZak
            // 
            this.aspeTextBoxZnackaZak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.aspeTextBoxZnackaZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxZnackaZak.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxZnackaZak, "aspeTextBoxZnackaZak");
            this.aspeTextBoxZnackaZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxZnackaZak.MaxLength = 32767;
            this.aspeTextBoxZnackaZak.Multiline = false;
            this.aspeTextBoxZnackaZak.Name = "aspeTextBoxZnackaZak";
            this.aspeTextBoxZnackaZak.PovinnePole = false;
            this.aspeTextBoxZnackaZak.ReadOnly = false;
            this.aspeTextBoxZnackaZak.SelectionStart = 0;
            this.aspeTextBoxZnackaZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxZnackaZak, resources.GetString("aspeTextBoxZnackaZak.ToolTipTitle"));
            this.aspeTextBoxZnackaZak.Leave += new System.EventHandler(this.aspeTextBoxZnackaZak_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel2);
            this.panel7.Controls.Add(this.mySplitter1);
            this.panel7.Controls.Add(this.panel1);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel15);
            this.panel2.Controls.Add(this.panel14);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            this.toolTip.SetToolTipTitle(this.panel15, resources.GetString("panel15.ToolTipTitle"));
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.panel16);
            this.panel14.Controls.Add(this.panel17);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            this.toolTip.SetToolTipTitle(this.panel14, resources.GetString("panel14.ToolTipTitle"));
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.buttonImportovatRozpocet);
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.Name = "panel16";
            this.toolTip.SetToolTipTitle(this.panel16, resources.GetString("panel16.ToolTipTitle"));
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.buttonUlozit);
            this.panel17.Controls.Add(this.buttonOcenit);
            resources.ApplyResources(this.panel17, "panel17");
            this.panel17.Name = "panel17";
            this.toolTip.SetToolTipTitle(this.panel17, resources.GetString("panel17.ToolTipTitle"));
            // 
            // buttonUlozit
            // 
            resources.ApplyResources(this.buttonUlozit, "buttonUlozit");
            this.buttonUlozit.Name = "buttonUlozit";
            this.toolTip.SetToolTipTitle(this.buttonUlozit, resources.GetString("buttonUlozit.ToolTipTitle"));
            this.buttonUlozit.UseVisualStyleBackColor = true;
            this.buttonUlozit.Click += new System.EventHandler(this.buttonUlozit_Click);
            // 
            // buttonOcenit
            // 
            resources.ApplyResources(this.buttonOcenit, "buttonOcenit");
            this.buttonOcenit.Name = "buttonOcenit";
            this.toolTip.SetToolTipTitle(this.buttonOcenit, resources.GetString("buttonOcenit.ToolTipTitle"));
            this.buttonOcenit.UseVisualStyleBackColor = true;
            this.buttonOcenit.Click += new System.EventHandler(this.buttonOcenit_Click);
            // 
            // mySplitter1
            // 
            this.mySplitter1.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.mySplitter1.Gradient = true;
            resources.ApplyResources(this.mySplitter1, "mySplitter1");
            this.mySplitter1.Name = "mySplitter1";
            this.helpProvider.SetShowHelp(this.mySplitter1, ((bool)(resources.GetObject("mySplitter1.ShowHelp"))));
            this.mySplitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.mySplitter1, resources.GetString("mySplitter1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.mySplitter2);
            this.panel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel11);
            this.panel4.Controls.Add(this.panel10);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.c1TrueDBGrid1);
            this.panel11.Controls.Add(this.gridDesktop2);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.AllowColMove = false;
            this.c1TrueDBGrid1.AllowFilter = true;
            this.c1TrueDBGrid1.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.c1TrueDBGrid1.AllowSort = true;
            this.c1TrueDBGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1TrueDBGrid1.CaptionHeight = 17;
            this.c1TrueDBGrid1.CaptionStyle = style1;
            this.c1TrueDBGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.c1TrueDBGrid1.CollapseColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.DataChanged = false;
            this.c1TrueDBGrid1.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1TrueDBGrid1.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
            this.c1TrueDBGrid1.EditorStyle = style2;
            this.c1TrueDBGrid1.EvenRowStyle = style3;
            this.c1TrueDBGrid1.ExpandColor = System.Drawing.Color.Black;
            this.c1TrueDBGrid1.ExtendRightColumn = true;
            this.c1TrueDBGrid1.FilterBar = true;
            this.c1TrueDBGrid1.FilterBarStyle = style4;
            this.c1TrueDBGrid1.FooterStyle = style5;
            this.c1TrueDBGrid1.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGrid1.GroupStyle = style6;
            this.c1TrueDBGrid1.HeadingStyle = style7;
            this.c1TrueDBGrid1.HighLightRowStyle = style8;
            this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.InactiveStyle = style9;
            this.c1TrueDBGrid1.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.OddRowStyle = style10;
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75;
            this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            this.c1TrueDBGrid1.PrintInfo.ShowOptionsDialog = false;
            this.c1TrueDBGrid1.RecordSelectorStyle = style11;
            this.c1TrueDBGrid1.RecordSelectorWidth = 16;
            gridLines1.Color = System.Drawing.Color.DarkGray;
            gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1TrueDBGrid1.RowDivider = gridLines1;
            this.c1TrueDBGrid1.RowHeight = 15;
            this.c1TrueDBGrid1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1TrueDBGrid1.ScrollTips = false;
            this.c1TrueDBGrid1.SelectedStyle = style12;
            this.helpProvider.SetShowHelp(this.c1TrueDBGrid1, ((bool)(resources.GetObject("c1TrueDBGrid1.ShowHelp"))));
            this.c1TrueDBGrid1.Style = style13;
            this.toolTip.SetToolTipTitle(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.ToolTipTitle"));
            this.c1TrueDBGrid1.DoubleClick += new System.EventHandler(this.c1TrueDBGrid1_DoubleClick);
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // mySplitter2
            // 
            this.mySplitter2.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.mySplitter2, "mySplitter2");
            this.mySplitter2.Gradient = true;
            this.mySplitter2.Name = "mySplitter2";
            this.helpProvider.SetShowHelp(this.mySplitter2, ((bool)(resources.GetObject("mySplitter2.ShowHelp"))));
            this.mySplitter2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.mySplitter2, resources.GetString("mySplitter2.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel13);
            this.panel3.Controls.Add(this.panel12);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.gridDesktop1);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            this.toolTip.SetToolTipTitle(this.panel13, resources.GetString("panel13.ToolTipTitle"));
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.lBunka);
            this.panel12.Controls.Add(this.atbStavovyRadek);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            this.toolTip.SetToolTipTitle(this.panel12, resources.GetString("panel12.ToolTipTitle"));
            // 
            // lBunka
            // 
            resources.ApplyResources(this.lBunka, "lBunka");
            this.lBunka.Name = "lBunka";
            this.toolTip.SetToolTipTitle(this.lBunka, resources.GetString("lBunka.ToolTipTitle"));
            // 
            // atbStavovyRadek
            // 
            resources.ApplyResources(this.atbStavovyRadek, "atbStavovyRadek");
            this.atbStavovyRadek.BackColor = System.Drawing.Color.Black;
            this.atbStavovyRadek.BorderColor = System.Drawing.Color.Black;
            this.atbStavovyRadek.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.atbStavovyRadek.EmptyORFull = true;
            this.atbStavovyRadek.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbStavovyRadek.MaxLength = 32767;
            this.atbStavovyRadek.Multiline = false;
            this.atbStavovyRadek.Name = "atbStavovyRadek";
            this.atbStavovyRadek.PasswordChar = '\0';
            this.atbStavovyRadek.PovinnePole = false;
            this.atbStavovyRadek.ReadOnly = true;
            this.atbStavovyRadek.SelectionStart = 0;
            this.atbStavovyRadek.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.atbStavovyRadek.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.atbStavovyRadek, resources.GetString("atbStavovyRadek.ToolTipTitle"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Name = "frmUniversalImportExcel";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUniversalImportExcel_FormClosing);
            this.ResizeBegin += new System.EventHandler(this.frmUniversalImportExcel_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.frmUniversalImportExcel_ResizeEnd);
            this.Resize += new System.EventHandler(this.frmUniversalImportExcel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel5.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.dropDownPanel4.ResumeLayout(false);
            this.dropDownPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDobaUchovaniDat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalUkladani)).EndInit();
            this.dropDownPanel2.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.tabPageControl1.ResumeLayout(false);
            this.tabPageListy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSesity)).EndInit();
            this.tabPageSablony.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSablony)).EndInit();
            this.dropDownPanel3.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPolozka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewObjekt)).EndInit();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
