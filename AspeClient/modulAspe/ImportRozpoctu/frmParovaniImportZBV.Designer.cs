namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmParovaniImportZBV
    {
        /// <summary>
        /// Průvodce párováním importu ZBV: stránky 0 objekty, 1 dodatky, 2 stavební díly, 3 položky,
        /// 4 čerpání, 5 měrné jednotky, 6 protokol (pořadí, se kterým počítá wizardControl1_NextClick).
        /// Každá mřížka s hlavičkou leží v panelu, který jí dává šířku podle sloupců.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wpObjekty = new Crownwood.Magic.Controls.WizardPage();
            this.wpDodatky = new Crownwood.Magic.Controls.WizardPage();
            this.wpSD = new Crownwood.Magic.Controls.WizardPage();
            this.wpPolozky = new Crownwood.Magic.Controls.WizardPage();
            this.wpCerpani = new Crownwood.Magic.Controls.WizardPage();
            this.wpMJ = new Crownwood.Magic.Controls.WizardPage();
            this.wpLog = new Crownwood.Magic.Controls.WizardPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.c1FlexObjekty = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGridObjektHlavicka = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGridSD = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGridSDHlavicka = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexPolozky = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexPolozkyHlavicka = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexMJ = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGridDodatky = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGridCerpani = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.labelObjekty = new System.Windows.Forms.Label();
            this.labelSD = new System.Windows.Forms.Label();
            this.labelDuplicityDod = new System.Windows.Forms.Label();
            this.labelPolozky = new System.Windows.Forms.Label();
            this.labelMJ = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chbPouzeChybDvojice = new System.Windows.Forms.CheckBox();
            this.bVse = new System.Windows.Forms.Button();
            this.bNic = new System.Windows.Forms.Button();
            this.bInverze = new System.Windows.Forms.Button();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            //
            // objekty: hlavička nahoře, mřížka (panel1) v posuvném panelu3
            //
            this.labelObjekty.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelObjekty.Height = 20;
            this.c1FlexGridObjektHlavicka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexGridObjektHlavicka.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridObjektHlavicka_AfterResizeColumn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 40;
            this.panel2.Controls.Add(this.c1FlexGridObjektHlavicka);
            this.c1FlexObjekty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexObjekty.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexObjekty_AfterResizeColumn);
            this.c1FlexObjekty.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexObjekty_CellButtonClick);
            this.c1FlexObjekty.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexObjekty_AfterEdit);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Controls.Add(this.c1FlexObjekty);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Resize += new System.EventHandler(this.panel3_Resize);
            this.wpObjekty.Controls.Add(this.panel3);
            this.wpObjekty.Controls.Add(this.panel2);
            this.wpObjekty.Controls.Add(this.labelObjekty);
            this.wpObjekty.Name = "wpObjekty";
            //
            // dodatky
            //
            this.labelDuplicityDod.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDuplicityDod.Height = 20;
            this.c1FlexGridDodatky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexGridDodatky.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridDodatky_AfterResizeColumn);
            this.c1FlexGridDodatky.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridDodatky_CellButtonClick);
            this.c1FlexGridDodatky.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridDodatky_AfterEdit);
            this.c1FlexGridDodatky.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridDodatky_BeforeEdit);
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Height = 300;
            this.panel11.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.panel11.Controls.Add(this.c1FlexGridDodatky);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.AutoScroll = true;
            this.panel10.Controls.Add(this.panel11);
            this.panel10.Resize += new System.EventHandler(this.panel10_Resize);
            this.wpDodatky.Controls.Add(this.panel10);
            this.wpDodatky.Controls.Add(this.labelDuplicityDod);
            this.wpDodatky.Name = "wpDodatky";
            //
            // stavební díly
            //
            this.labelSD.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSD.Height = 20;
            this.c1FlexGridSDHlavicka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexGridSDHlavicka.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridSDHlavicka_AfterResizeColumn);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Height = 40;
            this.panel6.Controls.Add(this.c1FlexGridSDHlavicka);
            this.c1FlexGridSD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexGridSD.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridSD_AfterResizeColumn);
            this.c1FlexGridSD.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridSD_CellButtonClick);
            this.c1FlexGridSD.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridSD_AfterEdit);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Controls.Add(this.c1FlexGridSD);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.AutoScroll = true;
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Resize += new System.EventHandler(this.panel4_Resize);
            this.wpSD.Controls.Add(this.panel4);
            this.wpSD.Controls.Add(this.panel6);
            this.wpSD.Controls.Add(this.labelSD);
            this.wpSD.Name = "wpSD";
            //
            // položky
            //
            this.labelPolozky.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPolozky.Height = 20;
            this.c1FlexPolozkyHlavicka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexPolozkyHlavicka.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPolozkyHlavicka_AfterResizeColumn);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Height = 40;
            this.panel9.Controls.Add(this.c1FlexPolozkyHlavicka);
            this.c1FlexPolozky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexPolozky.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPolozky_AfterResizeColumn);
            this.c1FlexPolozky.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPolozky_CellButtonClick);
            this.c1FlexPolozky.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPolozky_AfterEdit);
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Controls.Add(this.c1FlexPolozky);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.AutoScroll = true;
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Resize += new System.EventHandler(this.panel7_Resize);
            this.wpPolozky.Controls.Add(this.panel7);
            this.wpPolozky.Controls.Add(this.panel9);
            this.wpPolozky.Controls.Add(this.labelPolozky);
            this.wpPolozky.Name = "wpPolozky";
            //
            // čerpání: tlačítka výběru řádků nad mřížkou
            //
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Height = 20;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Height = 20;
            this.bVse.Location = new System.Drawing.Point(4, 4);
            this.bVse.Size = new System.Drawing.Size(90, 23);
            this.bVse.Click += new System.EventHandler(this.bVse_Click);
            this.bNic.Location = new System.Drawing.Point(100, 4);
            this.bNic.Size = new System.Drawing.Size(90, 23);
            this.bNic.Click += new System.EventHandler(this.bNic_Click);
            this.bInverze.Location = new System.Drawing.Point(196, 4);
            this.bInverze.Size = new System.Drawing.Size(90, 23);
            this.bInverze.Click += new System.EventHandler(this.bInverze_Click);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel19.Height = 31;
            this.panel19.Controls.Add(this.bVse);
            this.panel19.Controls.Add(this.bNic);
            this.panel19.Controls.Add(this.bInverze);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Height = 40;
            this.panel17.Controls.Add(this.label2);
            this.panel17.Controls.Add(this.label1);
            this.c1FlexGridCerpani.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexGridCerpani.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridCerpani_AfterEdit);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel18.Controls.Add(this.c1FlexGridCerpani);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel16.Controls.Add(this.panel18);
            this.panel16.Controls.Add(this.panel19);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Controls.Add(this.panel16);
            this.panel15.Controls.Add(this.panel17);
            this.wpCerpani.Controls.Add(this.panel15);
            this.wpCerpani.Name = "wpCerpani";
            //
            // měrné jednotky
            //
            this.labelMJ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbPouzeChybDvojice.Dock = System.Windows.Forms.DockStyle.Right;
            this.chbPouzeChybDvojice.Width = 250;
            this.chbPouzeChybDvojice.CheckedChanged += new System.EventHandler(this.chbPouzeChybDvojice_CheckedChanged);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Height = 24;
            this.panel12.Controls.Add(this.labelMJ);
            this.panel12.Controls.Add(this.chbPouzeChybDvojice);
            this.c1FlexMJ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexMJ.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexMJ_CellButtonClick);
            this.c1FlexMJ.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexMJ_AfterEdit);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel14.Controls.Add(this.c1FlexMJ);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Controls.Add(this.panel14);
            this.panel13.Controls.Add(this.panel12);
            this.wpMJ.Controls.Add(this.panel13);
            this.wpMJ.Name = "wpMJ";
            //
            // protokol importu
            //
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aspePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aspePanel1.Controls.Add(this.richTextBox1);
            this.wpLog.Controls.Add(this.aspePanel1);
            this.wpLog.Name = "wpLog";
            //
            // wizardControl1
            //
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
                this.wpObjekty, this.wpDodatky, this.wpSD, this.wpPolozky, this.wpCerpani, this.wpMJ, this.wpLog});
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            //
            // backgroundWorker1
            //
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            //
            // frmParovaniImportZBV
            //
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmParovaniImportZBV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmParovaniImportZBV_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
