namespace AspeClient.modulAspe.Komponenty.VELNEVIO
{
    partial class frmVelnevioResources
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVelnevioResources));
            this.asPanelRozpisPodleZdroju = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label57 = new System.Windows.Forms.Label();
            this.c1ExTextBox2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.c1ExTextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbZbyvaSmlouva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.tbCelkemZaSmlouvu = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.aspeTextBox16 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.l8 = new System.Windows.Forms.Label();
            this.rozpis_zd_lbl = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.asPanelRozpisPodleZdroju.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZbyvaSmlouva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCelkemZaSmlouvu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aspeTextBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rozpis_zd_lbl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // asPanelRozpisPodleZdroju
            // 
            this.asPanelRozpisPodleZdroju.BackColor = System.Drawing.Color.White;
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label57);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.c1ExTextBox2);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label55);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.c1ExTextBox1);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.tbZbyvaSmlouva);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label51);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label52);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.tbCelkemZaSmlouvu);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.aspeTextBox16);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label49);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.buttonNew);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.buttonDelete);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.l8);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.rozpis_zd_lbl);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.c1FlexGrid);
            this.asPanelRozpisPodleZdroju.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.asPanelRozpisPodleZdroju.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelRozpisPodleZdroju.HeaderHeight = 24;
            this.asPanelRozpisPodleZdroju.HeaderText = "Rozpis podle zdrojů";
            this.asPanelRozpisPodleZdroju.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelRozpisPodleZdroju.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelRozpisPodleZdroju.Location = new System.Drawing.Point(12, 12);
            this.asPanelRozpisPodleZdroju.Name = "asPanelRozpisPodleZdroju";
            this.asPanelRozpisPodleZdroju.Size = new System.Drawing.Size(938, 266);
            this.asPanelRozpisPodleZdroju.TabIndex = 6;
            this.asPanelRozpisPodleZdroju.Text = "Rozpis podle zdrojů :";
            // 
            // label57
            // 
            this.label57.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label57.Location = new System.Drawing.Point(228, 44);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(150, 13);
            this.label57.TabIndex = 15;
            this.label57.Text = "Zbývá rozepsat dle PVN";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // c1ExTextBox2
            // 
            this.c1ExTextBox2.AcceptsTab = false;
            this.c1ExTextBox2.AllowDbNull = true;
            this.c1ExTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox2.CaseSensitive = false;
            this.c1ExTextBox2.CopyWithLiterals = true;
            this.c1ExTextBox2.Culture = 0;
            this.c1ExTextBox2.CurrentTimeZone = true;
            this.c1ExTextBox2.CustomFormat = "";
            this.c1ExTextBox2.DataSource = null;
            this.c1ExTextBox2.DataType = typeof(string);
            this.c1ExTextBox2.DateTimeInput = true;
            this.c1ExTextBox2.EditMask = null;
            this.c1ExTextBox2.EmptyAsNull = false;
            this.c1ExTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1ExTextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBox2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.c1ExTextBox2.Location = new System.Drawing.Point(381, 40);
            this.c1ExTextBox2.MaxLength = 32767;
            this.c1ExTextBox2.Multiline = false;
            this.c1ExTextBox2.Name = "c1ExTextBox2";
            this.c1ExTextBox2.NullText = "";
            this.c1ExTextBox2.Padding = new System.Windows.Forms.Padding(1);
            this.c1ExTextBox2.PasswordChar = '\0';
            this.c1ExTextBox2.PovinnePole = false;
            this.c1ExTextBox2.ReadOnly = true;
            this.c1ExTextBox2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1ExTextBox2.Size = new System.Drawing.Size(192, 20);
            this.c1ExTextBox2.TabIndex = 14;
            this.c1ExTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.c1ExTextBox2.TrimEnd = true;
            this.c1ExTextBox2.TrimStart = false;
            this.c1ExTextBox2.UserCultureOverride = true;
            this.c1ExTextBox2.Value = resources.GetObject("c1ExTextBox2.Value");
            this.c1ExTextBox2.WordWrap = true;
            // 
            // label55
            // 
            this.label55.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label55.Location = new System.Drawing.Point(611, 44);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(120, 13);
            this.label55.TabIndex = 9;
            this.label55.Text = "Částka faktury s DPH";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // c1ExTextBox1
            // 
            this.c1ExTextBox1.AcceptsTab = false;
            this.c1ExTextBox1.AllowDbNull = true;
            this.c1ExTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox1.CaseSensitive = false;
            this.c1ExTextBox1.CopyWithLiterals = true;
            this.c1ExTextBox1.Culture = 0;
            this.c1ExTextBox1.CurrentTimeZone = true;
            this.c1ExTextBox1.CustomFormat = "";
            this.c1ExTextBox1.DataSource = null;
            this.c1ExTextBox1.DataType = typeof(string);
            this.c1ExTextBox1.DateTimeInput = true;
            this.c1ExTextBox1.EditMask = null;
            this.c1ExTextBox1.EmptyAsNull = false;
            this.c1ExTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1ExTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.c1ExTextBox1.Location = new System.Drawing.Point(734, 40);
            this.c1ExTextBox1.MaxLength = 32767;
            this.c1ExTextBox1.Multiline = false;
            this.c1ExTextBox1.Name = "c1ExTextBox1";
            this.c1ExTextBox1.NullText = "";
            this.c1ExTextBox1.Padding = new System.Windows.Forms.Padding(1);
            this.c1ExTextBox1.PasswordChar = '\0';
            this.c1ExTextBox1.PovinnePole = false;
            this.c1ExTextBox1.ReadOnly = true;
            this.c1ExTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1ExTextBox1.Size = new System.Drawing.Size(192, 20);
            this.c1ExTextBox1.TabIndex = 8;
            this.c1ExTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.c1ExTextBox1.TrimEnd = true;
            this.c1ExTextBox1.TrimStart = false;
            this.c1ExTextBox1.UserCultureOverride = true;
            this.c1ExTextBox1.Value = resources.GetObject("c1ExTextBox1.Value");
            this.c1ExTextBox1.WordWrap = true;
            // 
            // tbZbyvaSmlouva
            // 
            this.tbZbyvaSmlouva.AcceptsTab = false;
            this.tbZbyvaSmlouva.AllowDbNull = true;
            this.tbZbyvaSmlouva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZbyvaSmlouva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZbyvaSmlouva.CaseSensitive = false;
            this.tbZbyvaSmlouva.CopyWithLiterals = true;
            this.tbZbyvaSmlouva.Culture = 0;
            this.tbZbyvaSmlouva.CurrentTimeZone = true;
            this.tbZbyvaSmlouva.CustomFormat = "";
            this.tbZbyvaSmlouva.DataSource = null;
            this.tbZbyvaSmlouva.DataType = typeof(string);
            this.tbZbyvaSmlouva.DateTimeInput = true;
            this.tbZbyvaSmlouva.EditMask = null;
            this.tbZbyvaSmlouva.EmptyAsNull = false;
            this.tbZbyvaSmlouva.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbZbyvaSmlouva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZbyvaSmlouva.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.tbZbyvaSmlouva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbZbyvaSmlouva.Location = new System.Drawing.Point(228, 233);
            this.tbZbyvaSmlouva.MaxLength = 32767;
            this.tbZbyvaSmlouva.Multiline = false;
            this.tbZbyvaSmlouva.Name = "tbZbyvaSmlouva";
            this.tbZbyvaSmlouva.NullText = "";
            this.tbZbyvaSmlouva.Padding = new System.Windows.Forms.Padding(1);
            this.tbZbyvaSmlouva.PasswordChar = '\0';
            this.tbZbyvaSmlouva.PovinnePole = false;
            this.tbZbyvaSmlouva.ReadOnly = true;
            this.tbZbyvaSmlouva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbZbyvaSmlouva.Size = new System.Drawing.Size(179, 20);
            this.tbZbyvaSmlouva.TabIndex = 1;
            this.tbZbyvaSmlouva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbZbyvaSmlouva.TrimEnd = true;
            this.tbZbyvaSmlouva.TrimStart = false;
            this.tbZbyvaSmlouva.UserCultureOverride = true;
            this.tbZbyvaSmlouva.Value = resources.GetObject("tbZbyvaSmlouva.Value");
            this.tbZbyvaSmlouva.WordWrap = true;
            // 
            // label51
            // 
            this.label51.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label51.Location = new System.Drawing.Point(127, 208);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(100, 23);
            this.label51.TabIndex = 2;
            this.label51.Text = "Celkem za smlouvu (s DPH) ";
            // 
            // label52
            // 
            this.label52.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label52.Location = new System.Drawing.Point(8, 235);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(219, 23);
            this.label52.TabIndex = 3;
            this.label52.Text = "Zbývá rozepsat zdroje VELNEVIO dle sml. (s DPH) ";
            // 
            // tbCelkemZaSmlouvu
            // 
            this.tbCelkemZaSmlouvu.AcceptsTab = false;
            this.tbCelkemZaSmlouvu.AllowDbNull = true;
            this.tbCelkemZaSmlouvu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCelkemZaSmlouvu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCelkemZaSmlouvu.CaseSensitive = false;
            this.tbCelkemZaSmlouvu.CopyWithLiterals = true;
            this.tbCelkemZaSmlouvu.Culture = 0;
            this.tbCelkemZaSmlouvu.CurrentTimeZone = true;
            this.tbCelkemZaSmlouvu.CustomFormat = "";
            this.tbCelkemZaSmlouvu.DataSource = null;
            this.tbCelkemZaSmlouvu.DataType = typeof(string);
            this.tbCelkemZaSmlouvu.DateTimeInput = true;
            this.tbCelkemZaSmlouvu.EditMask = null;
            this.tbCelkemZaSmlouvu.EmptyAsNull = false;
            this.tbCelkemZaSmlouvu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbCelkemZaSmlouvu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCelkemZaSmlouvu.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.tbCelkemZaSmlouvu.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbCelkemZaSmlouvu.Location = new System.Drawing.Point(228, 205);
            this.tbCelkemZaSmlouvu.MaxLength = 32767;
            this.tbCelkemZaSmlouvu.Multiline = false;
            this.tbCelkemZaSmlouvu.Name = "tbCelkemZaSmlouvu";
            this.tbCelkemZaSmlouvu.NullText = "";
            this.tbCelkemZaSmlouvu.Padding = new System.Windows.Forms.Padding(1);
            this.tbCelkemZaSmlouvu.PasswordChar = '\0';
            this.tbCelkemZaSmlouvu.PovinnePole = false;
            this.tbCelkemZaSmlouvu.ReadOnly = true;
            this.tbCelkemZaSmlouvu.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbCelkemZaSmlouvu.Size = new System.Drawing.Size(179, 20);
            this.tbCelkemZaSmlouvu.TabIndex = 4;
            this.tbCelkemZaSmlouvu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCelkemZaSmlouvu.TrimEnd = true;
            this.tbCelkemZaSmlouvu.TrimStart = false;
            this.tbCelkemZaSmlouvu.UserCultureOverride = true;
            this.tbCelkemZaSmlouvu.Value = resources.GetObject("tbCelkemZaSmlouvu.Value");
            this.tbCelkemZaSmlouvu.WordWrap = true;
            // 
            // aspeTextBox16
            // 
            this.aspeTextBox16.AcceptsTab = false;
            this.aspeTextBox16.AllowDbNull = true;
            this.aspeTextBox16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox16.CaseSensitive = false;
            this.aspeTextBox16.CopyWithLiterals = true;
            this.aspeTextBox16.Culture = 0;
            this.aspeTextBox16.CurrentTimeZone = true;
            this.aspeTextBox16.CustomFormat = "";
            this.aspeTextBox16.DataSource = null;
            this.aspeTextBox16.DataType = typeof(string);
            this.aspeTextBox16.DateTimeInput = true;
            this.aspeTextBox16.EditMask = null;
            this.aspeTextBox16.EmptyAsNull = false;
            this.aspeTextBox16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.aspeTextBox16.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox16.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.aspeTextBox16.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.aspeTextBox16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.aspeTextBox16.Location = new System.Drawing.Point(734, 233);
            this.aspeTextBox16.MaxLength = 32767;
            this.aspeTextBox16.Multiline = false;
            this.aspeTextBox16.Name = "aspeTextBox16";
            this.aspeTextBox16.NullText = "";
            this.aspeTextBox16.Padding = new System.Windows.Forms.Padding(1);
            this.aspeTextBox16.PasswordChar = '\0';
            this.aspeTextBox16.PovinnePole = false;
            this.aspeTextBox16.ReadOnly = true;
            this.aspeTextBox16.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.aspeTextBox16.Size = new System.Drawing.Size(192, 20);
            this.aspeTextBox16.TabIndex = 7;
            this.aspeTextBox16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aspeTextBox16.TrimEnd = true;
            this.aspeTextBox16.TrimStart = false;
            this.aspeTextBox16.UserCultureOverride = true;
            this.aspeTextBox16.Value = resources.GetObject("aspeTextBox16.Value");
            this.aspeTextBox16.WordWrap = true;
            // 
            // label49
            // 
            this.label49.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label49.Location = new System.Drawing.Point(611, 237);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(120, 13);
            this.label49.TabIndex = 6;
            this.label49.Text = "Zbývá rozepsat celkem";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonNew
            // 
            this.buttonNew.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNew.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_11;
            this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(8, 34);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(40, 30);
            this.buttonNew.TabIndex = 0;
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonDelete.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_13;
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(56, 34);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(40, 30);
            this.buttonDelete.TabIndex = 1;
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // l8
            // 
            this.l8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.l8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.l8.Location = new System.Drawing.Point(610, 209);
            this.l8.Name = "l8";
            this.l8.Size = new System.Drawing.Size(121, 16);
            this.l8.TabIndex = 4;
            this.l8.Text = "Rozepsáno podle zdrojů";
            // 
            // rozpis_zd_lbl
            // 
            this.rozpis_zd_lbl.AcceptsTab = false;
            this.rozpis_zd_lbl.AllowDbNull = true;
            this.rozpis_zd_lbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozpis_zd_lbl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozpis_zd_lbl.CaseSensitive = false;
            this.rozpis_zd_lbl.CopyWithLiterals = true;
            this.rozpis_zd_lbl.Culture = 0;
            this.rozpis_zd_lbl.CurrentTimeZone = true;
            this.rozpis_zd_lbl.CustomFormat = "";
            this.rozpis_zd_lbl.DataSource = null;
            this.rozpis_zd_lbl.DataType = typeof(string);
            this.rozpis_zd_lbl.DateTimeInput = true;
            this.rozpis_zd_lbl.EditMask = null;
            this.rozpis_zd_lbl.EmptyAsNull = false;
            this.rozpis_zd_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rozpis_zd_lbl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rozpis_zd_lbl.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.rozpis_zd_lbl.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.rozpis_zd_lbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rozpis_zd_lbl.Location = new System.Drawing.Point(734, 205);
            this.rozpis_zd_lbl.MaxLength = 32767;
            this.rozpis_zd_lbl.Multiline = false;
            this.rozpis_zd_lbl.Name = "rozpis_zd_lbl";
            this.rozpis_zd_lbl.NullText = "";
            this.rozpis_zd_lbl.Padding = new System.Windows.Forms.Padding(1);
            this.rozpis_zd_lbl.PasswordChar = '\0';
            this.rozpis_zd_lbl.PovinnePole = false;
            this.rozpis_zd_lbl.ReadOnly = true;
            this.rozpis_zd_lbl.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rozpis_zd_lbl.Size = new System.Drawing.Size(192, 20);
            this.rozpis_zd_lbl.TabIndex = 5;
            this.rozpis_zd_lbl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rozpis_zd_lbl.TrimEnd = true;
            this.rozpis_zd_lbl.TrimStart = false;
            this.rozpis_zd_lbl.UserCultureOverride = true;
            this.rozpis_zd_lbl.Value = resources.GetObject("rozpis_zd_lbl.Value");
            this.rozpis_zd_lbl.WordWrap = true;
            // 
            // c1FlexGrid
            // 
            this.c1FlexGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.c1FlexGrid.ColumnInfo = "10,1,0,0,0,85,Columns:";
            this.c1FlexGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGrid.ExtendLastCol = true;
            this.c1FlexGrid.Location = new System.Drawing.Point(1, 75);
            this.c1FlexGrid.Name = "c1FlexGrid";
            this.c1FlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid.Size = new System.Drawing.Size(937, 122);
            this.c1FlexGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid.Styles"));
            this.c1FlexGrid.TabIndex = 10;
            this.c1FlexGrid.RowColChange += new System.EventHandler(this.c1FlexGrid3_RowColChange);
            this.c1FlexGrid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid_BeforeEdit);
            this.c1FlexGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_AfterEdit);
            // 
            // frmVelnevioResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 291);
            this.Controls.Add(this.asPanelRozpisPodleZdroju);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(978, 330);
            this.MinimumSize = new System.Drawing.Size(978, 330);
            this.Name = "frmVelnevioResources";
            this.Text = "Zdroje";
            this.asPanelRozpisPodleZdroju.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZbyvaSmlouva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCelkemZaSmlouvu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aspeTextBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rozpis_zd_lbl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRozpisPodleZdroju;

        private System.Windows.Forms.Label label55;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox1;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbZbyvaSmlouva;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbCelkemZaSmlouvu;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox aspeTextBox16;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label l8;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox rozpis_zd_lbl;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid;
        private System.Windows.Forms.Label label57;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox2;
    }
}
