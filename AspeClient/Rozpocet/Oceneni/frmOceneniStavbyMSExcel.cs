/*
 * Wizard form that prices a construction variant from an Excel file, which is either picked from
 * disk or chosen from the documents attached to a tree node. The constructor loads that node's
 * document list into the grid. The Next handler passes the chosen path or the selected document to
 * frmUniversalImportExcel in pricing mode and then closes the form. The radio buttons control
 * whether the file picker is visible, and while the second option is checked the wizard is kept on
 * the first page. Each use of the document interface from VratDokumenty is followed by
 * UvolniDokumenty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.Oceneni
{
    public class frmOceneniStavbyMSExcel : AspeClient.Tools.AspeBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private System.Windows.Forms.Label label1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn kod;
        private System.Windows.Forms.DataGridViewTextBoxColumn soubor;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazev;
        private System.Windows.Forms.DataGridViewTextBoxColumn datum;
        private System.Windows.Forms.DataGridViewTextBoxColumn velikost;
        private System.Windows.Forms.DataGridViewTextBoxColumn typ;
        private System.Windows.Forms.DataGridViewTextBoxColumn popis;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Dodavatel;

        /// <summary>
        /// The kod and typ_uzlu arguments identify the node whose documents are listed. The picker
        /// starts hidden because InitializeComponent checks radioButton1 by default.
        /// </summary>
        public frmOceneniStavbyMSExcel(int kod, AspeSdilene.Enums.TYP_UZLU typ_uzlu)
        {
            InitializeComponent();

            wizardControl1.TabControl.Dock = DockStyle.Fill;
            ucAutoLookUp_Dodavatel.Visible = false;

            NacteniDokumentuDoGridu(kod,typ_uzlu);
        }

        /// <summary>
        /// Outside single mode, the grid is bound only if the first flag returned by Prava for the
        /// current user is true. Otherwise the grid stays empty, so RowCount is 0 and Next on the
        /// second page imports nothing. In single mode there is no rights check.
        /// </summary>
        private void NacteniDokumentuDoGridu(int Kod, AspeSdilene.Enums.TYP_UZLU typ_uzlu)
        {
            AspeServer.Interface.IDokumenty iDokumenty = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratDokumenty();
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JeToSingl == false)
            {
                if (iDokumenty.Prava(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele)[0])
                {
                    // Only the node code and its type (cast to int) are passed; the remaining
                    // filter arguments are null or zero. The first returned table becomes the grid
                    // source.
                    DataSet ds = iDokumenty.VratDokumenty(Kod, (int)typ_uzlu, false, false, null, null, null, null, null, 0, 0, new DateTime());
                    dataGridView1.DataSource = ds.Tables[0];
                }
            }
            else
            {
                DataSet ds = iDokumenty.VratDokumenty(Kod, (int)typ_uzlu, false, false, null, null, null, null, null, 0, 0, new DateTime());
                dataGridView1.DataSource = ds.Tables[0];
            }          
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniDokumenty();
        }

        /// <summary>
        /// The picker is visible exactly when radioButton1 is unchecked.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked == true)
            {
                ucAutoLookUp_Dodavatel.Visible = false;
            }
            else
            {
                ucAutoLookUp_Dodavatel.Visible = true;
            }
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// First, a local file is imported if radioButton2 is checked and the picker holds a
        /// non-empty path. Second, if the wizard is on the second page and the grid has rows, the
        /// selected document is imported. Both branches close the form even when the import dialog
        /// is not shown.
        /// </summary>
        private void wizardControl1_NextClick(object sender, CancelEventArgs e)
        {
            if (radioButton2.Checked == true && ucAutoLookUp_Dodavatel.likeTextBox.Text != "")
            {
                // Element 0 of the returned array becomes ZnackaStavby and element 1 becomes
                // NazevStavby.
                string[] retezec = AktualniV.Varianta.IVar.znackaNazevZakazky(AktualniV.Varianta.IVar.KodVety);

                AspeClient.modulAspe.ImportRozpoctu.frmUniversalImportExcel frmuie = new AspeClient.modulAspe.ImportRozpoctu.frmUniversalImportExcel();
                frmuie.RezimOceneni = true;
                frmuie.KodVarianty = AktualniV.Varianta.IVar.KodVety;
                frmuie.ZnackaStavby = retezec[0];
                frmuie.NazevStavby = retezec[1];
                frmuie.VstupniExcel = new string[] { ucAutoLookUp_Dodavatel.likeTextBox.Text };

                // ObecnyImportZrusen is read after the properties are set. The dialog opens only
                // when it is false.
                if (frmuie.ObecnyImportZrusen == false)
                {
                    wizardControl1.SelectedIndex = 0;
                    frmuie.ShowDialog();
                }

                this.Close();
            }
            else if (radioButton1.Checked==false)
            {
                // Reached when radioButton2 is checked but the path is empty, so the wizard
                // returns to the first page.
                wizardControl1.SelectedIndex = 0;
            }

            if (wizardControl1.SelectedIndex == 1 && dataGridView1.RowCount > 0)
            {
                AspeServer.Interface.IDokumenty iDokumenty = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratDokumenty();
                // The grid allows a single full-row selection, so SelectedRows[0] is the one
                // chosen document. Its "kod" cell is its key.
                DataSet solution = iDokumenty.VratDokument((int)dataGridView1.SelectedRows[0].Cells["kod"].Value);
                if (solution != null && solution.Tables.Count > 0 && solution.Tables[0].Rows.Count > 0)
                {
                    string[] retezec = AktualniV.Varianta.IVar.znackaNazevZakazky(AktualniV.Varianta.IVar.KodVety);
                    //* Uklada se jako byte[] * -BIGDATA
                    if (solution.Tables[0].Rows[0]["typ_ukladani"].ToString().Trim() == "1")
                    {
                        // In this storage mode the content is passed as bytes through BigData,
                        // together with DataExcelOcenDoc, instead of as a file path.
                        byte[] bigdata = iDokumenty.VratDokumentBIGdata((int)dataGridView1.SelectedRows[0].Cells["kod"].Value);

                        AspeClient.modulAspe.ImportRozpoctu.frmUniversalImportExcel frmuie = new AspeClient.modulAspe.ImportRozpoctu.frmUniversalImportExcel();
                        frmuie.RezimOceneni = true;
                        frmuie.KodVarianty = AktualniV.Varianta.IVar.KodVety;
                        frmuie.ZnackaStavby = retezec[0];
                        frmuie.NazevStavby = retezec[1];
                        frmuie.DataExcelOcenDoc = iDokumenty.VratDataDokOcenExcel((int)dataGridView1.SelectedRows[0].Cells["kod"].Value);
                        frmuie.BigData = bigdata;

                        if (frmuie.ObecnyImportZrusen == false)
                        {
                            frmuie.ShowDialog();
                        }

                        this.Close();
                    }
                    else// *Uklada se jako string s pripojenim na filestorage*
                    {
                        // For any typ_ukladani other than "1", the text of the "soubor" cell is
                        // passed as the input path.
                        wizardControl1.SelectedIndex = 0; 
                        AspeClient.modulAspe.ImportRozpoctu.frmUniversalImportExcel frmuie = new AspeClient.modulAspe.ImportRozpoctu.frmUniversalImportExcel();
                        frmuie.RezimOceneni = true;
                        frmuie.KodVarianty = AktualniV.Varianta.IVar.KodVety;
                        frmuie.ZnackaStavby = retezec[0];
                        frmuie.NazevStavby = retezec[1];
                        frmuie.VstupniExcel = new string[] { dataGridView1.SelectedRows[0].Cells["soubor"].Value.ToString() };

                        if (frmuie.ObecnyImportZrusen == false)
                        {
                            frmuie.ShowDialog();
                        }

                        this.Close();
                    }
                }
                // Runs whether or not a document row was found. If nothing was found, no import
                // happens and the form stays open.
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniDokumenty();
            }
        }

        /// <summary>
        /// Next is enabled on the second page because the finish button is hidden and Next is the
        /// only way to start the import. While radioButton2 is checked, every page change snaps
        /// back to page 0, so the document list cannot be reached.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 1)
            {
                wizardControl1.NextButton.Enabled = true;
            }

            if (radioButton2.Checked == true)
            {
                wizardControl1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Limits the choice to .xls and .xlsx files. If the dialog is cancelled, the existing text
        /// is kept; otherwise NextClick later reads the chosen path from likeTextBox.
        /// </summary>
        private void ucAutoLookUp_Dodavatel_OnThreeDotButtonClick(object sender)
        {
            OpenFileDialog ofdOtevri = new OpenFileDialog();
            ofdOtevri.Filter = "Office files|*.xls;*.xlsx";
            if (ofdOtevri.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ucAutoLookUp_Dodavatel.likeTextBox.Text = ofdOtevri.FileName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid columns use DataPropertyName values that match the returned dataset's columns.
        /// NextClick reads the "kod" and "soubor" cells by column name, so renaming these columns
        /// would break it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOceneniStavbyMSExcel));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.ucAutoLookUp_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.kod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.soubor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.datum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.velikost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.popis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.ucAutoLookUp_Dodavatel);
            this.wizardPage1.Controls.Add(this.radioButton2);
            this.wizardPage1.Controls.Add(this.radioButton1);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // ucAutoLookUp_Dodavatel
            // 
            resources.ApplyResources(this.ucAutoLookUp_Dodavatel, "ucAutoLookUp_Dodavatel");
            this.ucAutoLookUp_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Dodavatel.ExpressionFilter = "";
            this.ucAutoLookUp_Dodavatel.FirstBoxWidth = 112;
            this.ucAutoLookUp_Dodavatel.Name = "ucAutoLookUp_Dodavatel";
            this.ucAutoLookUp_Dodavatel.ReadOnly = false;
            this.ucAutoLookUp_Dodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Dodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Dodavatel, ((bool)(resources.GetObject("ucAutoLookUp_Dodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Dodavatel, resources.GetString("ucAutoLookUp_Dodavatel.ToolTipTitle"));
            this.ucAutoLookUp_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Dodavatele;
            this.ucAutoLookUp_Dodavatel.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUp_Dodavatel_OnThreeDotButtonClick);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.dataGridView1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.kod,
            this.soubor,
            this.nazev,
            this.datum,
            this.velikost,
            this.typ,
            this.popis});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.dataGridView1, resources.GetString("dataGridView1.ToolTipTitle"));
            // 
            // kod
            // 
            this.kod.DataPropertyName = "kod";
            resources.ApplyResources(this.kod, "kod");
            this.kod.Name = "kod";
            this.kod.ReadOnly = true;
            // 
            // soubor
            // 
            this.soubor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.soubor.DataPropertyName = "soubor";
            resources.ApplyResources(this.soubor, "soubor");
            this.soubor.Name = "soubor";
            this.soubor.ReadOnly = true;
            // 
            // nazev
            // 
            this.nazev.DataPropertyName = "nazev";
            resources.ApplyResources(this.nazev, "nazev");
            this.nazev.Name = "nazev";
            this.nazev.ReadOnly = true;
            // 
            // datum
            // 
            this.datum.DataPropertyName = "datum";
            resources.ApplyResources(this.datum, "datum");
            this.datum.Name = "datum";
            this.datum.ReadOnly = true;
            // 
            // velikost
            // 
            this.velikost.DataPropertyName = "velikost";
            resources.ApplyResources(this.velikost, "velikost");
            this.velikost.Name = "velikost";
            this.velikost.ReadOnly = true;
            // 
            // typ
            // 
            this.typ.DataPropertyName = "typ";
            resources.ApplyResources(this.typ, "typ");
            this.typ.Name = "typ";
            this.typ.ReadOnly = true;
            // 
            // popis
            // 
            this.popis.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.popis.DataPropertyName = "popis";
            resources.ApplyResources(this.popis, "popis");
            this.popis.Name = "popis";
            this.popis.ReadOnly = true;
            // 
            // frmOceneniStavbyMSExcel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOceneniStavbyMSExcel";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
