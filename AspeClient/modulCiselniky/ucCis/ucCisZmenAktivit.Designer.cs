namespace AspeClient.modulCiselniky.ucCis
{
    partial class ucCisZmenAktivit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtpZmena = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePickerDatumVypracovani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.labelDatum = new System.Windows.Forms.Label();
            this.ucAutoLookUp_Vypracoval = new ucAutoLookUpTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aspEdbComboAktivitaZmena = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.lAktivita = new System.Windows.Forms.Label();
            this.aspEdbComboAktivita = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.dropDownPopis = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpZmena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpZmena
            // 
            this.dtpZmena.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dtpZmena.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dtpZmena.Checked = true;
            this.dtpZmena.CustomFormat = null;
            this.dtpZmena.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dtpZmena.Location = new System.Drawing.Point(363, 12);
            this.dtpZmena.Margin = new System.Windows.Forms.Padding(0);
            this.dtpZmena.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpZmena.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpZmena.Name = "dtpZmena";
            this.dtpZmena.NullValue = " ";
            this.dtpZmena.Padding = new System.Windows.Forms.Padding(1);
            this.dtpZmena.PovinnePole = false;
            this.dtpZmena.ReadOnly = false;
            this.dtpZmena.Size = new System.Drawing.Size(120, 20);
            this.dtpZmena.TabIndex = 37;
            this.toolTip.SetToolTipTitle(this.dtpZmena, "");
            this.dtpZmena.Value = new System.DateTime(2018, 5, 24, 9, 30, 14, 35);
            // 
            // label3
            // 
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(261, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 20);
            this.label3.TabIndex = 38;
            this.label3.Text = "Datum změny";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label3, "");
            // 
            // dateTimePickerDatumVypracovani
            // 
            this.dateTimePickerDatumVypracovani.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dateTimePickerDatumVypracovani.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dateTimePickerDatumVypracovani.Checked = true;
            this.dateTimePickerDatumVypracovani.CustomFormat = null;
            this.dateTimePickerDatumVypracovani.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dateTimePickerDatumVypracovani.Location = new System.Drawing.Point(105, 12);
            this.dateTimePickerDatumVypracovani.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePickerDatumVypracovani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.Name = "dateTimePickerDatumVypracovani";
            this.dateTimePickerDatumVypracovani.NullValue = " ";
            this.dateTimePickerDatumVypracovani.Padding = new System.Windows.Forms.Padding(1);
            this.dateTimePickerDatumVypracovani.PovinnePole = false;
            this.dateTimePickerDatumVypracovani.ReadOnly = false;
            this.dateTimePickerDatumVypracovani.Size = new System.Drawing.Size(120, 20);
            this.dateTimePickerDatumVypracovani.TabIndex = 35;
            this.toolTip.SetToolTipTitle(this.dateTimePickerDatumVypracovani, "");
            this.dateTimePickerDatumVypracovani.Value = new System.DateTime(2018, 5, 24, 9, 30, 14, 35);
            this.dateTimePickerDatumVypracovani.ValueChanged += new System.EventHandler(this.dateTimePickerDatumVypracovani_ValueChanged);
            // 
            // labelDatum
            // 
            this.labelDatum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDatum.Location = new System.Drawing.Point(3, 12);
            this.labelDatum.Name = "labelDatum";
            this.labelDatum.Size = new System.Drawing.Size(99, 20);
            this.labelDatum.TabIndex = 36;
            this.labelDatum.Text = "Datum platnosti od";
            this.labelDatum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.labelDatum, "");
            // 
            // ucAutoLookUp_Vypracoval
            // 
            this.ucAutoLookUp_Vypracoval.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUp_Vypracoval.ExpressionFilter = "";
            this.ucAutoLookUp_Vypracoval.FirstBoxWidth = 112;
            this.ucAutoLookUp_Vypracoval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUp_Vypracoval.Location = new System.Drawing.Point(105, 40);
            this.ucAutoLookUp_Vypracoval.Name = "ucAutoLookUp_Vypracoval";
            this.ucAutoLookUp_Vypracoval.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUp_Vypracoval.ReadOnly = false;
            this.ucAutoLookUp_Vypracoval.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Vypracoval.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
            this.ucAutoLookUp_Vypracoval.Size = new System.Drawing.Size(378, 20);
            this.ucAutoLookUp_Vypracoval.TabIndex = 39;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Vypracoval, "");
            this.ucAutoLookUp_Vypracoval.typCiselniku = TypCiselnika.CisBanky;
            this.ucAutoLookUp_Vypracoval.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUp_Vypracoval_OnThreeDotButtonClick);
            // 
            // label2
            // 
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(3, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 40;
            this.label2.Text = "Vypracoval";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label2, "");
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(258, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 21);
            this.label1.TabIndex = 44;
            this.label1.Text = "Změna aktivity";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // aspEdbComboAktivitaZmena
            // 
            this.aspEdbComboAktivitaZmena.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aspEdbComboAktivitaZmena.ItemHeight = 13;
            this.aspEdbComboAktivitaZmena.Location = new System.Drawing.Point(350, 68);
            this.aspEdbComboAktivitaZmena.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.aspEdbComboAktivitaZmena.Name = "aspEdbComboAktivitaZmena";
            this.aspEdbComboAktivitaZmena.Size = new System.Drawing.Size(133, 21);
            this.aspEdbComboAktivitaZmena.TabIndex = 43;
            this.toolTip.SetToolTipTitle(this.aspEdbComboAktivitaZmena, "");
            this.aspEdbComboAktivitaZmena.SelectedIndexChanged += new System.EventHandler(this.aspEdbComboAktivitaZmena_SelectedIndexChanged);
            // 
            // lAktivita
            // 
            this.lAktivita.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lAktivita.Location = new System.Drawing.Point(37, 67);
            this.lAktivita.Name = "lAktivita";
            this.lAktivita.Size = new System.Drawing.Size(65, 21);
            this.lAktivita.TabIndex = 42;
            this.lAktivita.Text = "Aktivita";
            this.lAktivita.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.lAktivita, "");
            // 
            // aspEdbComboAktivita
            // 
            this.aspEdbComboAktivita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aspEdbComboAktivita.ItemHeight = 13;
            this.aspEdbComboAktivita.Location = new System.Drawing.Point(105, 68);
            this.aspEdbComboAktivita.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.aspEdbComboAktivita.Name = "aspEdbComboAktivita";
            this.aspEdbComboAktivita.Size = new System.Drawing.Size(133, 21);
            this.aspEdbComboAktivita.TabIndex = 41;
            this.toolTip.SetToolTipTitle(this.aspEdbComboAktivita, "");
            // 
            // dropDownPopis
            // 
            this.dropDownPopis.Akce = false;
            this.dropDownPopis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dropDownPopis.AutoCollapseDelay = -1;
            this.dropDownPopis.BackColor = System.Drawing.Color.White;
            this.dropDownPopis.EnableHeaderMenu = false;
            this.dropDownPopis.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.dropDownPopis.Expanded = true;
            this.dropDownPopis.HeaderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dropDownPopis.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPopis.HeaderHeight = 24;
            this.dropDownPopis.HeaderIconNormal = null;
            this.dropDownPopis.HeaderIconOver = null;
            this.dropDownPopis.HeaderText = "Popis";
            this.dropDownPopis.HomeLocation = new System.Drawing.Point(12, 99);
            this.dropDownPopis.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownPopis.Location = new System.Drawing.Point(12, 99);
            this.dropDownPopis.ManageControls = false;
            this.dropDownPopis.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.dropDownPopis.MaximumSize = new System.Drawing.Size(1500, 500);
            this.dropDownPopis.MinimumSize = new System.Drawing.Size(100, 0);
            this.dropDownPopis.Moveable = false;
            this.dropDownPopis.Name = "dropDownPopis";
            this.dropDownPopis.ReadOnly = false;
            this.dropDownPopis.RoundedCorners = false;
            this.dropDownPopis.Size = new System.Drawing.Size(471, 172);
            this.dropDownPopis.TabIndex = 45;
            this.toolTip.SetToolTipTitle(this.dropDownPopis, "");
            this.dropDownPopis.TextChanged += new AspeClient.SdileneCtrls.AspeDescriptionDDP.OnTextChanged(this.dropDownPopis_TextChanged);
            // 
            // ucCisZmenAktivit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dropDownPopis);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aspEdbComboAktivitaZmena);
            this.Controls.Add(this.lAktivita);
            this.Controls.Add(this.aspEdbComboAktivita);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ucAutoLookUp_Vypracoval);
            this.Controls.Add(this.dtpZmena);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dateTimePickerDatumVypracovani);
            this.Controls.Add(this.labelDatum);
            this.Name = "ucCisZmenAktivit";
            this.helpProvider.SetShowHelp(this, false);
            this.Size = new System.Drawing.Size(495, 284);
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpZmena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpZmena;
        private System.Windows.Forms.Label label3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePickerDatumVypracovani;
        private System.Windows.Forms.Label labelDatum;
        private ucAutoLookUpTextBox ucAutoLookUp_Vypracoval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.ASPEdbCombo aspEdbComboAktivitaZmena;
        private System.Windows.Forms.Label lAktivita;
        private AspeClient.SdileneCtrls.ASPEdbCombo aspEdbComboAktivita;
        private AspeClient.SdileneCtrls.AspeDescriptionDDP dropDownPopis;
    }
}
