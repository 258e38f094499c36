namespace AspeClient.Rozpocet.ucUdaje.Obj
{
    partial class ucObjTELDAREL
    {
        /// <summary> 
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Uvolněte všechny používané prostředky.
        /// </summary>        
        /// <param name="disposing">hodnota true, když by se měl spravovaný prostředek odstranit; jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře součástí

        /// <summary> 
        /// Metoda vyžadovaná pro podporu návrháře - neupravujte
        /// její obsah v editoru zdrojového kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucObjTELDAREL));
            this.aspEdbCTypObjektu = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.aspeDbCKomponent = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbVseobecnePolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpDokonceni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dtpZahajeni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.cbVyvolanaInvestive = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownStavPovol = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.dtpSPdatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tbSPcislo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpDatumKolaudace = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpPravoplatnostKolaudRozh = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.linkLabelPrebiraciProt = new System.Windows.Forms.LinkLabel();
            this.textBoxCisloPrebiraciProt = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.aspEdbComboStavObjektu = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.linkLabelKolaudRozhodnuti = new System.Windows.Forms.LinkLabel();
            this.textBoxCisloKolaudRozhod = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btSmazatDatumKolaudace = new System.Windows.Forms.Button();
            this.btSmazatPravoplatnostKolaudace = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPopis = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.dropDownKoment = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ucAutoLookSpravce = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookSPP = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokonceni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpZahajeni)).BeginInit();
            this.dropDownStavPovol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSPdatum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumKolaudace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpPravoplatnostKolaudRozh)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // aspEdbCTypObjektu
            // 
            resources.ApplyResources(this.aspEdbCTypObjektu, "aspEdbCTypObjektu");
            this.aspEdbCTypObjektu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aspEdbCTypObjektu.Name = "aspEdbCTypObjektu";
            // 
            // aspeDbCKomponent
            // 
            resources.ApplyResources(this.aspeDbCKomponent, "aspeDbCKomponent");
            this.aspeDbCKomponent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aspeDbCKomponent.Name = "aspeDbCKomponent";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbVseobecnePolozky
            // 
            resources.ApplyResources(this.cbVseobecnePolozky, "cbVseobecnePolozky");
            this.cbVseobecnePolozky.Name = "cbVseobecnePolozky";
            this.cbVseobecnePolozky.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dtpDokonceni
            // 
            resources.ApplyResources(this.dtpDokonceni, "dtpDokonceni");
            this.dtpDokonceni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDokonceni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDokonceni.Checked = true;
            this.dtpDokonceni.CustomFormat = "d.M.yyyy";
            this.dtpDokonceni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDokonceni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDokonceni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDokonceni.Name = "dtpDokonceni";
            this.dtpDokonceni.NullValue = " ";
            this.dtpDokonceni.ReadOnly = false;
            this.dtpDokonceni.Value = new System.DateTime(2014, 11, 4, 12, 50, 21, 405);
            // 
            // dtpZahajeni
            // 
            resources.ApplyResources(this.dtpZahajeni, "dtpZahajeni");
            this.dtpZahajeni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpZahajeni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpZahajeni.Checked = true;
            this.dtpZahajeni.CustomFormat = "d.M.yyyy";
            this.dtpZahajeni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpZahajeni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpZahajeni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpZahajeni.Name = "dtpZahajeni";
            this.dtpZahajeni.NullValue = " ";
            this.dtpZahajeni.ReadOnly = false;
            this.dtpZahajeni.Value = new System.DateTime(2014, 11, 4, 12, 50, 21, 417);
            // 
            // cbVyvolanaInvestive
            // 
            resources.ApplyResources(this.cbVyvolanaInvestive, "cbVyvolanaInvestive");
            this.cbVyvolanaInvestive.Name = "cbVyvolanaInvestive";
            this.cbVyvolanaInvestive.UseVisualStyleBackColor = true;
            // 
            // dropDownStavPovol
            // 
            resources.ApplyResources(this.dropDownStavPovol, "dropDownStavPovol");
            this.dropDownStavPovol.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownStavPovol.ActionIcon")));
            this.dropDownStavPovol.Controls.Add(this.dtpSPdatum);
            this.dropDownStavPovol.Controls.Add(this.tbSPcislo);
            this.dropDownStavPovol.Controls.Add(this.label3);
            this.dropDownStavPovol.Controls.Add(this.label2);
            this.dropDownStavPovol.ExpandedHeight = 68;
            this.dropDownStavPovol.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownStavPovol.ExpandIcon")));
            this.dropDownStavPovol.Name = "dropDownStavPovol";
            // 
            // dtpSPdatum
            // 
            resources.ApplyResources(this.dtpSPdatum, "dtpSPdatum");
            this.dtpSPdatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpSPdatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpSPdatum.Checked = true;
            this.dtpSPdatum.CustomFormat = "d.M.yyyy";
            this.dtpSPdatum.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSPdatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpSPdatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpSPdatum.Name = "dtpSPdatum";
            this.dtpSPdatum.NullValue = " ";
            this.dtpSPdatum.ReadOnly = false;
            this.dtpSPdatum.Value = new System.DateTime(2014, 11, 4, 11, 54, 24, 122);
            // 
            // tbSPcislo
            // 
            resources.ApplyResources(this.tbSPcislo, "tbSPcislo");
            this.tbSPcislo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSPcislo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSPcislo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbSPcislo.EmptyORFull = true;
            this.tbSPcislo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSPcislo.MaxLength = 32767;
            this.tbSPcislo.Multiline = false;
            this.tbSPcislo.Name = "tbSPcislo";
            this.tbSPcislo.PasswordChar = '\0';
            this.tbSPcislo.ReadOnly = false;
            this.tbSPcislo.SelectionStart = 0;
            this.tbSPcislo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSPcislo.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dtpDatumKolaudace
            // 
            resources.ApplyResources(this.dtpDatumKolaudace, "dtpDatumKolaudace");
            this.dtpDatumKolaudace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumKolaudace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumKolaudace.Checked = true;
            this.dtpDatumKolaudace.CustomFormat = null;
            this.dtpDatumKolaudace.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.dtpDatumKolaudace.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatumKolaudace.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatumKolaudace.Name = "dtpDatumKolaudace";
            this.dtpDatumKolaudace.NullValue = "<>";
            this.dtpDatumKolaudace.ReadOnly = false;
            this.dtpDatumKolaudace.Value = new System.DateTime(2014, 11, 4, 10, 52, 36, 506);
            this.dtpDatumKolaudace.Leave += new System.EventHandler(this.dtpDatumKolaudace_Leave);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dtpPravoplatnostKolaudRozh
            // 
            resources.ApplyResources(this.dtpPravoplatnostKolaudRozh, "dtpPravoplatnostKolaudRozh");
            this.dtpPravoplatnostKolaudRozh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpPravoplatnostKolaudRozh.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpPravoplatnostKolaudRozh.Checked = true;
            this.dtpPravoplatnostKolaudRozh.CustomFormat = null;
            this.dtpPravoplatnostKolaudRozh.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.dtpPravoplatnostKolaudRozh.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpPravoplatnostKolaudRozh.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpPravoplatnostKolaudRozh.Name = "dtpPravoplatnostKolaudRozh";
            this.dtpPravoplatnostKolaudRozh.NullValue = "<>";
            this.dtpPravoplatnostKolaudRozh.ReadOnly = false;
            this.dtpPravoplatnostKolaudRozh.Value = new System.DateTime(2014, 11, 4, 10, 52, 36, 496);
            this.dtpPravoplatnostKolaudRozh.Leave += new System.EventHandler(this.dtpPravoplatnostKolaudRozh_Leave);
            // 
            // linkLabelPrebiraciProt
            // 
            resources.ApplyResources(this.linkLabelPrebiraciProt, "linkLabelPrebiraciProt");
            this.linkLabelPrebiraciProt.Name = "linkLabelPrebiraciProt";
            this.linkLabelPrebiraciProt.TabStop = true;
            this.linkLabelPrebiraciProt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPrebiraciProt_LinkClicked);
            // 
            // textBoxCisloPrebiraciProt
            // 
            resources.ApplyResources(this.textBoxCisloPrebiraciProt, "textBoxCisloPrebiraciProt");
            this.textBoxCisloPrebiraciProt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxCisloPrebiraciProt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxCisloPrebiraciProt.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxCisloPrebiraciProt.EmptyORFull = true;
            this.textBoxCisloPrebiraciProt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxCisloPrebiraciProt.MaxLength = 32767;
            this.textBoxCisloPrebiraciProt.Multiline = false;
            this.textBoxCisloPrebiraciProt.Name = "textBoxCisloPrebiraciProt";
            this.textBoxCisloPrebiraciProt.PasswordChar = '\0';
            this.textBoxCisloPrebiraciProt.ReadOnly = false;
            this.textBoxCisloPrebiraciProt.SelectionStart = 0;
            this.textBoxCisloPrebiraciProt.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxCisloPrebiraciProt.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // aspEdbComboStavObjektu
            // 
            resources.ApplyResources(this.aspEdbComboStavObjektu, "aspEdbComboStavObjektu");
            this.aspEdbComboStavObjektu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aspEdbComboStavObjektu.Name = "aspEdbComboStavObjektu";
            // 
            // linkLabelKolaudRozhodnuti
            // 
            resources.ApplyResources(this.linkLabelKolaudRozhodnuti, "linkLabelKolaudRozhodnuti");
            this.linkLabelKolaudRozhodnuti.Name = "linkLabelKolaudRozhodnuti";
            this.linkLabelKolaudRozhodnuti.TabStop = true;
            this.linkLabelKolaudRozhodnuti.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelKolaudRozhodnuti_LinkClicked);
            // 
            // textBoxCisloKolaudRozhod
            // 
            resources.ApplyResources(this.textBoxCisloKolaudRozhod, "textBoxCisloKolaudRozhod");
            this.textBoxCisloKolaudRozhod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxCisloKolaudRozhod.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxCisloKolaudRozhod.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxCisloKolaudRozhod.EmptyORFull = true;
            this.textBoxCisloKolaudRozhod.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxCisloKolaudRozhod.MaxLength = 32767;
            this.textBoxCisloKolaudRozhod.Multiline = false;
            this.textBoxCisloKolaudRozhod.Name = "textBoxCisloKolaudRozhod";
            this.textBoxCisloKolaudRozhod.PasswordChar = '\0';
            this.textBoxCisloKolaudRozhod.ReadOnly = false;
            this.textBoxCisloKolaudRozhod.SelectionStart = 0;
            this.textBoxCisloKolaudRozhod.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxCisloKolaudRozhod.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btSmazatDatumKolaudace
            // 
            resources.ApplyResources(this.btSmazatDatumKolaudace, "btSmazatDatumKolaudace");
            this.btSmazatDatumKolaudace.FlatAppearance.BorderSize = 0;
            this.btSmazatDatumKolaudace.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btSmazatDatumKolaudace.Image = global::AspeClient.Rozpocet.Properties.Resources.Delete1;
            this.btSmazatDatumKolaudace.Name = "btSmazatDatumKolaudace";
            this.btSmazatDatumKolaudace.UseVisualStyleBackColor = false;
            this.btSmazatDatumKolaudace.Click += new System.EventHandler(this.btSmazatDatumKolaudace_Click);
            // 
            // btSmazatPravoplatnostKolaudace
            // 
            resources.ApplyResources(this.btSmazatPravoplatnostKolaudace, "btSmazatPravoplatnostKolaudace");
            this.btSmazatPravoplatnostKolaudace.FlatAppearance.BorderSize = 0;
            this.btSmazatPravoplatnostKolaudace.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btSmazatPravoplatnostKolaudace.Image = global::AspeClient.Rozpocet.Properties.Resources.Delete1;
            this.btSmazatPravoplatnostKolaudace.Name = "btSmazatPravoplatnostKolaudace";
            this.btSmazatPravoplatnostKolaudace.UseVisualStyleBackColor = false;
            this.btSmazatPravoplatnostKolaudace.Click += new System.EventHandler(this.btSmazatPravoplatnostKolaudace_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownPopis, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.dropDownKoment, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownStavPovol, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Click += new System.EventHandler(this.ucObjTELDAREL_Click);
            // 
            // dropDownPopis
            // 
            resources.ApplyResources(this.dropDownPopis, "dropDownPopis");
            this.dropDownPopis.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopis.ActionIcon")));
            this.dropDownPopis.ExpandedHeight = 111;
            this.dropDownPopis.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopis.ExpandIcon")));
            this.dropDownPopis.Name = "dropDownPopis";
            this.dropDownPopis.TextColor = System.Drawing.SystemColors.WindowText;
            this.dropDownPopis.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // dropDownKoment
            // 
            resources.ApplyResources(this.dropDownKoment, "dropDownKoment");
            this.dropDownKoment.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownKoment.ActionIcon")));
            this.dropDownKoment.ExpandedHeight = 109;
            this.dropDownKoment.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownKoment.ExpandIcon")));
            this.dropDownKoment.Name = "dropDownKoment";
            this.dropDownKoment.TextColor = System.Drawing.SystemColors.WindowText;
            this.dropDownKoment.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.aspEdbCTypObjektu);
            this.panel3.Controls.Add(this.ucAutoLookSpravce);
            this.panel3.Controls.Add(this.aspeDbCKomponent);
            this.panel3.Controls.Add(this.ucAutoLookSPP);
            this.panel3.Controls.Add(this.dtpZahajeni);
            this.panel3.Controls.Add(this.cbVseobecnePolozky);
            this.panel3.Controls.Add(this.dtpDokonceni);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.cbVyvolanaInvestive);
            this.panel3.Name = "panel3";
            // 
            // ucAutoLookSpravce
            // 
            resources.ApplyResources(this.ucAutoLookSpravce, "ucAutoLookSpravce");
            this.ucAutoLookSpravce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSpravce.ExpressionFilter = null;
            this.ucAutoLookSpravce.FirstBoxWidth = 80;
            this.ucAutoLookSpravce.Name = "ucAutoLookSpravce";
            this.ucAutoLookSpravce.ReadOnly = false;
            this.ucAutoLookSpravce.SecondTextBoxVisible = true;
            this.ucAutoLookSpravce.SecondTextExpression = "nazev";
            this.ucAutoLookSpravce.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.frmCisEvidCPC;
            // 
            // ucAutoLookSPP
            // 
            resources.ApplyResources(this.ucAutoLookSPP, "ucAutoLookSPP");
            this.ucAutoLookSPP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSPP.ExpressionFilter = null;
            this.ucAutoLookSPP.FirstBoxWidth = 80;
            this.ucAutoLookSPP.Name = "ucAutoLookSPP";
            this.ucAutoLookSPP.ReadOnly = false;
            this.ucAutoLookSPP.SecondTextBoxVisible = true;
            this.ucAutoLookSPP.SecondTextExpression = "nazev";
            this.ucAutoLookSPP.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.frmCisEvidObjednavka;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Name = "panel2";
            // 
            // dropDownPanel1
            // 
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.dropDownPanel1.Controls.Add(this.btSmazatPravoplatnostKolaudace);
            this.dropDownPanel1.Controls.Add(this.dtpPravoplatnostKolaudRozh);
            this.dropDownPanel1.Controls.Add(this.linkLabelPrebiraciProt);
            this.dropDownPanel1.Controls.Add(this.btSmazatDatumKolaudace);
            this.dropDownPanel1.Controls.Add(this.label4);
            this.dropDownPanel1.Controls.Add(this.label10);
            this.dropDownPanel1.Controls.Add(this.dtpDatumKolaudace);
            this.dropDownPanel1.Controls.Add(this.textBoxCisloPrebiraciProt);
            this.dropDownPanel1.Controls.Add(this.aspEdbComboStavObjektu);
            this.dropDownPanel1.Controls.Add(this.label13);
            this.dropDownPanel1.Controls.Add(this.textBoxCisloKolaudRozhod);
            this.dropDownPanel1.Controls.Add(this.label11);
            this.dropDownPanel1.Controls.Add(this.linkLabelKolaudRozhodnuti);
            this.dropDownPanel1.Controls.Add(this.label12);
            this.dropDownPanel1.ExpandedHeight = 123;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            // 
            // ucObjTELDAREL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucObjTELDAREL";
            this.Click += new System.EventHandler(this.ucObjTELDAREL_Click);
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokonceni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpZahajeni)).EndInit();
            this.dropDownStavPovol.ResumeLayout(false);
            this.dropDownStavPovol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSPdatum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumKolaudace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpPravoplatnostKolaudRozh)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.dropDownPanel1.ResumeLayout(false);
            this.dropDownPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private SdileneCtrls.Expander.AspeExpander dropDownStavPovol;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDokonceni;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpZahajeni;
        public SdileneCtrls.TextBoxs.AspeCheckBox cbVyvolanaInvestive;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatumKolaudace;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpSPdatum;
        public SdileneCtrls.TextBoxs.AspeTextBox tbSPcislo;
        public System.Windows.Forms.Label label1;
        public SdileneCtrls.TextBoxs.AspeCheckBox cbVseobecnePolozky;
        public SdileneCtrls.ASPEdbCombo aspEdbCTypObjektu;
        public SdileneCtrls.ASPEdbCombo aspeDbCKomponent;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel linkLabelPrebiraciProt;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxCisloPrebiraciProt;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        public SdileneCtrls.ASPEdbCombo aspEdbComboStavObjektu;
        private System.Windows.Forms.LinkLabel linkLabelKolaudRozhodnuti;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxCisloKolaudRozhod;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpPravoplatnostKolaudRozh;
        private System.Windows.Forms.Button btSmazatDatumKolaudace;
        private System.Windows.Forms.Button btSmazatPravoplatnostKolaudace;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        public SdileneCtrls.Expander.AspeDescriptionExpander dropDownPopis;
        public SdileneCtrls.Expander.AspeDescriptionExpander dropDownKoment;
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookSpravce;
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookSPP;
                            



    }
}
