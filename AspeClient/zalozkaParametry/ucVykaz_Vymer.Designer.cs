#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QuareNia.modulAldemex;
using AspeClient.modulAspe;
using QuareNia.SdileneCtrls;
using AspeClient.SdileneCtrls;
using QuareNia.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.Expander;
using QuareNia.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeClient.ZalozkaVolitelne;
using AspeServer.Interface;
using AspeSdilene.Enums;

#endregion

namespace AspeClient.zalozkaParametry {
    public class ucVykaz_Vymer : UserControl, IParametrySestavy, IParametrySestavyNastaveni {
        private AldemexCheckBox checkBox_datum;
        private AldemexCheckBox checkBox_stranky;
        private AspePanel asPanelVlastnostiTisku;
        private AspePanel asPanelTypSestavy;
        private AspePanel asPanelJazyk;
        private AspeRadioButton rb_jazyk_C4;
        private AspeRadioButton rb_jazyk_B4;
        private AspeRadioButton rb_jazyk_A4;
        private AldemexCheckBox checkBox_bez_cen;
        private Label cislo_sestavy;
        private AldemexCheckBox checkBox_datum_sort_OojSkl;
        private AspePanel asPanel_Zhotovitel_v_zahlavi;
        private AspeRadioButton rBZeStavbyZ;
        private AspeRadioButton rBZKoreneZ;
        private AspeRadioButton rbNetiknoutZ;
        private AspeRadioButton rbVykazVymerMericiProtokol;
        private AspeRadioButton rbVykazVymer;
        private AldemexCheckBox chBPouzeCerpane;
        private AspePanel gBNadpis;
        private AldemexTextBox tBVolitelne;
        private AspeRadioButton rBVolitelne;
        private AspeRadioButton rBPuvodni;
        private AldemexCheckBox chBExportExcel;
        private AldemexCheckBox chBTiskPoradovychCiselPolozek;
        private ComboBox cbMesicN;
        private AldemexCheckBox chBISPROFIN;
        private C1ExTextBox tbRokN;
        /// <summary> 
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private            IPrvek            prvekVlastnost = null;

        private AldemexCheckBox chBSkupinyMereni;
        private AspeRadioButton rbZaznamMereni;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Metoda vyžadovaná pro podporu návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVykaz_Vymer));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.gBNadpis = new AspePanel();
            this.tBVolitelne = new AldemexTextBox();
            this.rBVolitelne = new AspeRadioButton();
            this.rBPuvodni = new AspeRadioButton();
            this.asPanel_Zhotovitel_v_zahlavi = new AspePanel();
            this.rBZeStavbyZ = new AspeRadioButton();
            this.rBZKoreneZ = new AspeRadioButton();
            this.rbNetiknoutZ = new AspeRadioButton();
            this.asPanelJazyk = new AspePanel();
            this.rb_jazyk_C4 = new AspeRadioButton();
            this.rb_jazyk_B4 = new AspeRadioButton();
            this.rb_jazyk_A4 = new AspeRadioButton();
            this.checkBox_datum = new AldemexCheckBox();
            this.asPanelTypSestavy = new AspePanel();
            this.rbZaznamMereni = new AspeRadioButton();
            this.rbVykazVymerMericiProtokol = new AspeRadioButton();
            this.rbVykazVymer = new AspeRadioButton();
            this.asPanelVlastnostiTisku = new AspePanel();
            this.dtpDatumObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dtpDatumZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.chBDatumObjednatele = new AldemexCheckBox();
            this.chBDatumZhotovitele = new AldemexCheckBox();
            this.chBBezMnozstvi = new AldemexCheckBox();
            this.chBSkupinyMereni = new AldemexCheckBox();
            this.cbMesicN = new ComboBox();
            this.tbRokN = new C1ExTextBox();
            this.chBExportExcel = new AldemexCheckBox();
            this.chBTiskPoradovychCiselPolozek = new AldemexCheckBox();
            this.chBPouzeCerpane = new AldemexCheckBox();
            this.checkBox_datum_sort_OojSkl = new AldemexCheckBox();
            this.checkBox_bez_cen = new AldemexCheckBox();
            this.checkBox_stranky = new AldemexCheckBox();
            this.chBISPROFIN = new AldemexCheckBox();
            this.gBNadpis.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.asPanelJazyk.SuspendLayout();
            this.asPanelTypSestavy.SuspendLayout();
            this.asPanelVlastnostiTisku.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumObjednatele)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumZhotovitele)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRokN)).BeginInit();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // gBNadpis
            // 
            this.gBNadpis.BackColor = System.Drawing.Color.White;
            this.gBNadpis.Controls.Add(tBVolitelne);
            this.gBNadpis.Controls.Add(rBVolitelne);
            this.gBNadpis.Controls.Add(rBPuvodni);
            resources.ApplyResources(gBNadpis, "gBNadpis");
            this.gBNadpis.HeaderHeight = 24;
            this.gBNadpis.HomeLocation = new System.Drawing.Point(16, 358);
            this.gBNadpis.HotTrackStyle = HotTrackStyle.None;
            this.gBNadpis.Name = "gBNadpis";
            // 
            // tBVolitelne
            // 
            this.tBVolitelne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBVolitelne.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBVolitelne.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBVolitelne.EmptyORFull = true;
            resources.ApplyResources(tBVolitelne, "tBVolitelne");
            this.tBVolitelne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBVolitelne.MaxLength = 32767;
            this.tBVolitelne.Multiline = false;
            this.tBVolitelne.Name = "tBVolitelne";
            this.tBVolitelne.PasswordChar = '\0';
            this.tBVolitelne.PovinnePole = false;
            this.tBVolitelne.ReadOnly = false;
            this.tBVolitelne.SelectionStart = 0;
            this.tBVolitelne.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBVolitelne.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tBVolitelne.Validated += new EventHandler(this.tBVolitelne_Validated);
            // 
            // rBVolitelne
            // 
            resources.ApplyResources(rBVolitelne, "rBVolitelne");
            this.rBVolitelne.Name = "rBVolitelne";
            this.rBVolitelne.UseVisualStyleBackColor = true;
            // 
            // rBPuvodni
            // 
            resources.ApplyResources(rBPuvodni, "rBPuvodni");
            this.rBPuvodni.Checked = true;
            this.rBPuvodni.Name = "rBPuvodni";
            this.rBPuvodni.TabStop = true;
            this.rBPuvodni.UseVisualStyleBackColor = true;
            this.rBPuvodni.CheckedChanged += new EventHandler(this.rBPuvodni_CheckedChanged);
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);

            resources.ApplyResources(asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(16, 448);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = HotTrackStyle.None;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            // 
            // rBZKoreneZ
            // 
            resources.ApplyResources(rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Checked = true;
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // asPanelJazyk
            // 
            this.asPanelJazyk.BackColor = Color.White;
            this.asPanelJazyk.Controls.Add(this.rb_jazyk_C4);
            this.asPanelJazyk.Controls.Add(this.rb_jazyk_B4);
            this.asPanelJazyk.Controls.Add(this.rb_jazyk_A4);
            resources.ApplyResources(asPanelJazyk, "asPanelJazyk");
            this.asPanelJazyk.HeaderHeight = 24;
            this.asPanelJazyk.HomeLocation = new System.Drawing.Point(287, 505);
            this.asPanelJazyk.HotTrackStyle = HotTrackStyle.None;
            this.asPanelJazyk.Name = "asPanelJazyk";
            // 
            // rb_jazyk_C4
            // 
            resources.ApplyResources(rb_jazyk_C4, "rb_jazyk_C4");
            this.rb_jazyk_C4.Name = "rb_jazyk_C4";
            // 
            // rb_jazyk_B4
            // 
            resources.ApplyResources(rb_jazyk_B4, "rb_jazyk_B4");
            this.rb_jazyk_B4.Name = "rb_jazyk_B4";
            // 
            // rb_jazyk_A4
            // 
            resources.ApplyResources(rb_jazyk_A4, "rb_jazyk_A4");
            this.rb_jazyk_A4.Checked = true;
            this.rb_jazyk_A4.Name = "rb_jazyk_A4";
            this.rb_jazyk_A4.TabStop = true;

            // 
            // checkBox_datum
            // 
            resources.ApplyResources(checkBox_datum, "checkBox_datum");
            this.checkBox_datum.Checked = true;
            this.checkBox_datum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_datum.Name = "checkBox_datum";
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = Color.White;
            this.asPanelTypSestavy.Controls.Add(this.rbZaznamMereni);
            this.asPanelTypSestavy.Controls.Add(this.rbVykazVymerMericiProtokol);
            this.asPanelTypSestavy.Controls.Add(this.rbVykazVymer);
            resources.ApplyResources(asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelTypSestavy.HotTrackStyle = HotTrackStyle.None;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // rbZaznamMereni          
            // 
            resources.ApplyResources(rbZaznamMereni, "rbZaznamMereni");
            this.rbZaznamMereni.Name = "rbZaznamMereni";
            this.rbZaznamMereni.Tag = "N";
            this.rbZaznamMereni.CheckedChanged += new EventHandler(this.rbZaznamMereni_CheckedChanged);
            this.rbZaznamMereni.Validating += new System.ComponentModel.CancelEventHandler(this.rbZaznamMereni_Validating);
            // 
            // rbVykazVymerMericiProtokol
            // 
            resources.ApplyResources(rbVykazVymerMericiProtokol, "rbVykazVymerMericiProtokol");
            this.rbVykazVymerMericiProtokol.Name = "rbVykazVymerMericiProtokol";
            this.rbVykazVymerMericiProtokol.CheckedChanged += new EventHandler(this.rbVykazVymerMericiProtokol_CheckedChanged);
            // 
            // rbVykazVymer
            // 
            resources.ApplyResources(rbVykazVymer, "rbVykazVymer");
            this.rbVykazVymer.Checked = true;
            this.rbVykazVymer.Name = "rbVykazVymer";
            this.rbVykazVymer.TabStop = true;
            this.rbVykazVymer.CheckedChanged += new EventHandler(this.rbVykazVymer_CheckedChanged);
            // 
            // asPanelVlastnostiTisku
            // 
            this.asPanelVlastnostiTisku.BackColor = Color.White;
            this.asPanelVlastnostiTisku.Controls.Add(this.chBISPROFIN);
            this.asPanelVlastnostiTisku.Controls.Add(this.dtpDatumObjednatele);
            this.asPanelVlastnostiTisku.Controls.Add(this.dtpDatumZhotovitele);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBDatumObjednatele);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBDatumZhotovitele);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBBezMnozstvi);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBSkupinyMereni);
            this.asPanelVlastnostiTisku.Controls.Add(this.cbMesicN);
            this.asPanelVlastnostiTisku.Controls.Add(this.tbRokN);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBExportExcel);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBTiskPoradovychCiselPolozek);
            this.asPanelVlastnostiTisku.Controls.Add(this.chBPouzeCerpane);
            this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_datum_sort_OojSkl);
            this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_bez_cen);
            this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_stranky);
            resources.ApplyResources(asPanelVlastnostiTisku, "asPanelVlastnostiTisku");
            this.asPanelVlastnostiTisku.HeaderHeight = 24;
            this.asPanelVlastnostiTisku.HomeLocation = new System.Drawing.Point(16, 131);
            this.asPanelVlastnostiTisku.HotTrackStyle = HotTrackStyle.None;
            this.asPanelVlastnostiTisku.Name = "asPanelVlastnostiTisku";
            // 
            // dtpDatumObjednatele
            //  
            this.dtpDatumObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumObjednatele.Checked = true;
            this.dtpDatumObjednatele.CustomFormat = null;
            resources.ApplyResources(this.dtpDatumObjednatele, "dtpDatumObjednatele");
            this.dtpDatumObjednatele.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatumObjednatele.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatumObjednatele.Name = "dtpDatumObjednatele";
            this.dtpDatumObjednatele.NullValue = " ";
            this.dtpDatumObjednatele.PovinnePole = false;
            this.dtpDatumObjednatele.ReadOnly = false;
            this.dtpDatumObjednatele.Value = new System.DateTime(2023, 3, 23, 0, 0, 0, 0);
            // 
            //  dtpDatumZhotovitele
            //   
            this.dtpDatumZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumZhotovitele.Checked = true;
            this.dtpDatumZhotovitele.CustomFormat = null;
            resources.ApplyResources(dtpDatumZhotovitele, "dtpDatumZhotovitele");
            this.dtpDatumZhotovitele.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatumZhotovitele.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatumZhotovitele.Name = "dtpDatumZhotovitele";
            this.dtpDatumZhotovitele.NullValue = " ";
            this.dtpDatumZhotovitele.PovinnePole = false;
            this.dtpDatumZhotovitele.ReadOnly = false;
            this.dtpDatumZhotovitele.Value = new System.DateTime(2014, 9, 25, 0, 0, 0, 0);
            // 
            // chBDatumObjednatele
            // 
            resources.ApplyResources(chBDatumObjednatele, "chBDatumObjednatele");
            this.chBDatumObjednatele.Name = "chBDatumObjednatele";
            this.chBDatumObjednatele.UseVisualStyleBackColor = true;
            this.chBDatumObjednatele.CheckedChanged += new EventHandler(this.chBDatumObjednatele_CheckedChanged);
            // 
            // chBDatumZhotovitele
            // 
            resources.ApplyResources(chBDatumZhotovitele, "chBDatumZhotovitele");
            this.chBDatumZhotovitele.Name = "chBDatumZhotovitele";
            this.chBDatumZhotovitele.UseVisualStyleBackColor = true;
            this.chBDatumZhotovitele.CheckedChanged += new EventHandler(this.chBDatumZhotovitele_CheckedChanged);

            // 
            // chBBezMnozstvi
            // 
            resources.ApplyResources(chBBezMnozstvi, "chBBezMnozstvi");
            this.chBBezMnozstvi.Name = "chBBezMnozstvi";
            this.chBBezMnozstvi.UseVisualStyleBackColor = true;

            // 
            // chBSkupinyMereni
            // 
            resources.ApplyResources(chBSkupinyMereni, "chBSkupinyMereni");
            this.chBSkupinyMereni.Name = "chBSkupinyMereni";
            this.chBSkupinyMereni.UseVisualStyleBackColor = true;
            this.chBSkupinyMereni.Validating += new System.ComponentModel.CancelEventHandler(this.chBSkupinyMereni_Validating);
            // 
            // cbMesicN
            // 
            this.cbMesicN.FormattingEnabled = true;
            resources.ApplyResources(cbMesicN, "cbMesicN");
            this.cbMesicN.Name = "cbMesicN";
            this.cbMesicN.Tag = "X";
            // 
            // tbRokN
            // 
            this.tbRokN.AcceptsTab = false;
            this.tbRokN.AllowDbNull = true;
            this.tbRokN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbRokN.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbRokN.CaseSensitive = false;
            this.tbRokN.CopyWithLiterals = true;
            this.tbRokN.Culture = 0;
            this.tbRokN.CurrentTimeZone = true;
            this.tbRokN.CustomFormat = "";
            this.tbRokN.DataSource = null;
            this.tbRokN.DataType = typeof(short);
            this.tbRokN.DateTimeInput = true;
            this.tbRokN.EditMask = null;
            this.tbRokN.EmptyAsNull = false;
            resources.ApplyResources(tbRokN, "tbRokN");
            this.tbRokN.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbRokN.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbRokN.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbRokN.MaxLength = 32767;
            this.tbRokN.Multiline = false;
            this.tbRokN.Name = "tbRokN";
            this.tbRokN.NullText = "";
            this.tbRokN.PasswordChar = '\0';
            this.tbRokN.PovinnePole = false;
            this.tbRokN.ReadOnly = false;
            this.tbRokN.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbRokN.Tag = "X";
            this.tbRokN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRokN.TrimEnd = true;
            this.tbRokN.TrimStart = false;
            this.tbRokN.UserCultureOverride = true;
            this.tbRokN.Value = ((short)(2005));
            this.tbRokN.WordWrap = true;
            // 
            // chBExportExcel
            // 
            resources.ApplyResources(chBExportExcel, "chBExportExcel");
            this.chBExportExcel.Name = "chBExportExcel";
            this.chBExportExcel.UseVisualStyleBackColor = true;
            this.chBExportExcel.CheckedChanged += new System.EventHandler(this.chBExportExcel_CheckedChanged);
            // 
            // chBTiskPoradovychCiselPolozek
            // 
            resources.ApplyResources(chBTiskPoradovychCiselPolozek, "chBTiskPoradovychCiselPolozek");
            this.chBTiskPoradovychCiselPolozek.Name = "chBTiskPoradovychCiselPolozek";
            this.chBTiskPoradovychCiselPolozek.UseVisualStyleBackColor = true;
            // 
            // chBPouzeCerpane
            // 
            resources.ApplyResources(chBPouzeCerpane, "chBPouzeCerpane");
            this.chBPouzeCerpane.Name = "chBPouzeCerpane";
            this.chBPouzeCerpane.UseVisualStyleBackColor = true;
            // 
            // checkBox_datum_sort_OojSkl
            // 
            resources.ApplyResources(checkBox_datum_sort_OojSkl, "checkBox_datum_sort_OojSkl");
            this.checkBox_datum_sort_OojSkl.Name = "checkBox_datum_sort_OojSkl";
            this.checkBox_datum_sort_OojSkl.UseVisualStyleBackColor = true;
            // 
            // checkBox_bez_cen
            // 
            resources.ApplyResources(checkBox_bez_cen, "checkBox_bez_cen");
            this.checkBox_bez_cen.Name = "checkBox_bez_cen";
            // 
            // checkBox_stranky
            // 
            resources.ApplyResources(checkBox_stranky, "checkBox_stranky");
            this.checkBox_stranky.Checked = true;
            this.checkBox_stranky.CheckState = System.Windows.Forms.CheckState.Checked;

            this.checkBox_stranky.Name = "checkBox_stranky";
            // 
            // chBISPROFIN
            // 
            resources.ApplyResources(chBISPROFIN, "chBISPROFIN");
            this.chBISPROFIN.Name = "chBISPROFIN";
            this.chBISPROFIN.UseVisualStyleBackColor = true;
   
            // 
            // ucVykaz_Vymer
            // 
            this.Controls.Add(this.gBNadpis);
            this.Controls.Add(this.asPanelJazyk);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.checkBox_datum);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Controls.Add(this.asPanelVlastnostiTisku);
            this.Name = "ucVykaz_Vymer";
            resources.ApplyResources(this, "$this");


            this.gBNadpis.ResumeLayout(false);
            this.gBNadpis.PerformLayout();
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.asPanelJazyk.ResumeLayout(false);
            this.asPanelJazyk.PerformLayout();
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.asPanelVlastnostiTisku.ResumeLayout(false);
            this.asPanelVlastnostiTisku.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumObjednatele)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumZhotovitele)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRokN)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region "Delegaty"

        public delegate void OnZmenaJazykaHandler(object sender, EventArgs e);

        #endregion

        private bool menimJazyk = true;
        private bool Nacitam = true;
        private bool CerpaniDodatku = false;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatumObjednatele;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatumZhotovitele;
        private AldemexCheckBox chBDatumObjednatele;
        private AldemexCheckBox chBDatumZhotovitele;
        private AldemexCheckBox chBBezMnozstvi;

        public void NastavDefaultTisk()
        {
            if (!CerpaniDodatku) rbVykazVymerMericiProtokol.Checked = true;
        }
        
        public ucVykaz_Vymer(IPrvek Temp) {
            InitializeComponent();
            this.prvekVlastnost = Temp;

            IPrvek Temp1 = Temp;
            while ((Temp1.TypPrvku != TYP_UZLU.ZAKAZKA) && (Temp1 != null))
                Temp1 = Temp1.Parent;

            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
            {

                if (RoleFirmy.TypFirmy() == TYP_FIRMY.Investor) asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv");
                else asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");

                DataSet zak = ((IZakazka)((IVarianta)Temp1).Parent).VratVlastnosti(new string[] { "isnull(alt_jazyk,0) as alt_jazyk", "isnull(k_jazyk,1) as k_jazyk", "isnull(cerpani_dodatku,0) as cerpani_dodatku" });
                menimJazyk = Convert.ToBoolean(zak.Tables[0].Rows[0]["alt_jazyk"]) && (GlobalObj.VratJakoIntIDBnull(zak.Tables[0].Rows[0]["k_jazyk"]) == 4);
                CerpaniDodatku = Convert.ToBoolean(zak.Tables[0].Rows[0]["cerpani_dodatku"]);

                asPanelJazyk.Visible = false;
                rb_jazyk_A4.Checked = true;
                rb_jazyk_A4.Enabled = true;
                rb_jazyk_B4.Enabled = true;
                rb_jazyk_C4.Enabled = true;
                NastavEnabled();

                object volitelneNazev = QuareNia.Tools.Konfigurace.VratKonfiguraci("VykazVymeVolitelne");
                if (volitelneNazev != null) { this.tBVolitelne.Text = volitelneNazev.ToString(); }

                if (prvekVlastnost.TypPrvku!= TYP_UZLU.KONTEJNER)
                {
                    tbRokN.Enabled = cbMesicN.Enabled = true;

                    tbRokN.Visible = cbMesicN.Visible = true;

                    cbMesicN.Items.Clear();

                    cbMesicN.Items.Add(StringResource.GetString("strLeden"));

                    cbMesicN.Items.Add(StringResource.GetString("strUnor"));

                    cbMesicN.Items.Add(StringResource.GetString("strBrezen"));

                    cbMesicN.Items.Add(StringResource.GetString("strDuben"));

                    cbMesicN.Items.Add(StringResource.GetString("strKveten"));

                    cbMesicN.Items.Add(StringResource.GetString("strCerven"));

                    cbMesicN.Items.Add(StringResource.GetString("strCervenec"));

                    cbMesicN.Items.Add(StringResource.GetString("strSrpen"));

                    cbMesicN.Items.Add(StringResource.GetString("strZari"));

                    cbMesicN.Items.Add(StringResource.GetString("strRijen"));

                    cbMesicN.Items.Add(StringResource.GetString("strListopad"));

                    cbMesicN.Items.Add(StringResource.GetString("strProsinec"));

                    cbMesicN.SelectedIndex = DateTime.Today.Month - 1;

                    tbRokN.box.Text = DateTime.Today.Year.ToString();

                    tbRokN.Enabled = cbMesicN.Enabled = chBExportExcel.Checked && rbVykazVymerMericiProtokol.Checked ? true : false;
                }
                else
                {
                    tbRokN.Visible = cbMesicN.Visible = false;
                }

                chBTiskPoradovychCiselPolozek.Enabled = chBExportExcel.Enabled = rbVykazVymerMericiProtokol.Checked ? true : false;
           
                checkBox_datum_sort_OojSkl.Enabled = checkBox_stranky.Enabled = checkBox_bez_cen.Enabled = !chBExportExcel.Checked;

                dtpDatumObjednatele.Value = DateTime.Today;

                dtpDatumZhotovitele.Value = DateTime.Today;

                if (CerpaniDodatku == true)
                {
                    if (rbZaznamMereni.Checked == true)
                    {
                        this.chBISPROFIN.Enabled = true;

                        this.rBPuvodni.Text = "Záznam měření položek";

                        this.chBBezMnozstvi.Enabled = true;

                        this.chBDatumObjednatele.Enabled = true;

                        this.chBDatumZhotovitele.Enabled = true;
                        
                        dtpDatumObjednatele.Enabled = chBDatumObjednatele.Checked;

                        dtpDatumZhotovitele.Enabled = chBDatumZhotovitele.Checked;

                        this.chBSkupinyMereni.Enabled = false;
                    }
                    else
                    {
                        this.chBISPROFIN.Checked = false;

                        this.chBISPROFIN.Enabled = false;

                        this.rBPuvodni.Text = "List výkazu výměr - měřící protokol";

                        this.chBBezMnozstvi.Enabled = false;

                        this.chBDatumObjednatele.Enabled = false;

                        this.chBDatumZhotovitele.Enabled = false;

                        dtpDatumObjednatele.Enabled = false;

                        dtpDatumZhotovitele.Enabled = false;

                        this.chBSkupinyMereni.Enabled = true;
                    }
                }
                else
                {
                    this.rBPuvodni.Text = "List výkazu výměr - měřící protokol";
    
                    this.chBBezMnozstvi.Enabled = false;

                    this.chBDatumObjednatele.Enabled = false;

                    this.chBDatumZhotovitele.Enabled = false;

                    dtpDatumObjednatele.Enabled = false;

                    dtpDatumZhotovitele.Enabled = false;

                    this.chBSkupinyMereni.Enabled = true;
                }

               
            }

            Nacitam = false;

            if (!CerpaniDodatku)
            {
                rbZaznamMereni.Checked = false;
                rbZaznamMereni.Enabled = false;
                rbVykazVymerMericiProtokol.Checked = true;
            }

        }

        public IPrvek VratPrvek {
            get { return prvekVlastnost; }
        }

        public DataTable DejParametry() {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("datum", typeof(bool));
            dt.Columns.Add("stranky", typeof(bool));
            dt.Columns.Add("bez_cen", typeof(bool));
            dt.Columns.Add("bez_mnozstvi", typeof(bool));

            dt.Columns.Add("TiskDatumZhotovitele", typeof(bool));
            dt.Columns.Add("TiskDatumObjednatele", typeof(bool));
            dt.Columns.Add("DatumZhotovitele", typeof(DateTime));
            dt.Columns.Add("DatumObjednatele", typeof(DateTime));

            dt.Columns.Add("Typ_sestavy", typeof(int));
            dt.Columns.Add("Jazyk", typeof(int));
            dt.Columns.Add("tridit_dle_obj_cesty", typeof(bool));
            dt.Columns.Add("ZhotovitelVZahlavi", typeof(int));
            dt.Columns.Add("pouze_cerpane", typeof(bool));
            dt.Columns.Add("puvodni_nazev", typeof(bool));
            dt.Columns.Add("volitelny_nazev", typeof(string));
            dt.Columns.Add("tiskniPorCisla", typeof(bool));
            dt.Columns.Add("Excel", typeof(bool));
            dt.Columns.Add("Mesic", typeof(int));
            dt.Columns.Add("Rok", typeof(int));

            dt.Columns.Add("TiskSkupiny", typeof(bool));

            dt.Columns.Add("TiskISPROFIN", typeof(bool));

            DataRow dr = dt.NewRow();

            dr["bez_mnozstvi"] = false;

            if (rbVykazVymer.Checked) {
                dr["Typ_sestavy"] = 1;
                dr["Excel"] = false;
            } else if (rbVykazVymerMericiProtokol.Checked) {
                dr["Typ_sestavy"] = 2;
                dr["Excel"] = chBExportExcel.Checked;
                if (chBExportExcel.Checked) dr["Typ_sestavy"] = 3;
                dr["tiskniPorCisla"] = chBTiskPoradovychCiselPolozek.Checked;
            }
            else if (rbZaznamMereni.Checked)
            {
                dr["Typ_sestavy"] = 4;

                dr["tiskniPorCisla"] = chBTiskPoradovychCiselPolozek.Checked;

                dr["bez_mnozstvi"] = chBBezMnozstvi.Checked;

                dr["TiskDatumZhotovitele"] = chBDatumZhotovitele.Checked;

                dr["TiskDatumObjednatele"] = chBDatumObjednatele.Checked;

                dr["DatumZhotovitele"] = dtpDatumZhotovitele.Value;

                dr["DatumObjednatele"] = dtpDatumObjednatele.Value;

                dr["Excel"] = false;

                dr["TiskISPROFIN"] = chBISPROFIN.Checked;
            }

            if (chBExportExcel.Checked && !string.IsNullOrEmpty(tbRokN.Text))
            {
                dr["Rok"] = tbRokN.Text;

                dr["Mesic"] = cbMesicN.SelectedIndex + 1;
            }
            else
            {
                dr["Rok"] = -1;
                dr["Mesic"] = -1;
            }

            dr["pouze_cerpane"] = chBPouzeCerpane.Checked;

            dr["puvodni_nazev"] = rBPuvodni.Checked;

            if (rBVolitelne.Checked)
                dr["volitelny_nazev"] = tBVolitelne.Text;

            if (checkBox_datum.Checked)
                dr["datum"] = true;
            else
                dr["datum"] = false;

            if (checkBox_stranky.Checked)
                dr["stranky"] = true;
            else
                dr["stranky"] = false;

            if (checkBox_bez_cen.Checked)
                dr["bez_cen"] = true;
            else
                dr["bez_cen"] = false;

            if (rb_jazyk_A4.Checked)
                dr["Jazyk"] = 0;
            else if (rb_jazyk_B4.Checked)
                dr["Jazyk"] = 1;
            else
                dr["Jazyk"] = 2;

            if (checkBox_datum_sort_OojSkl.Checked)
                dr["tridit_dle_obj_cesty"] = true;
            else
                dr["tridit_dle_obj_cesty"] = false;

            dr["TiskSkupiny"] = chBExportExcel.Checked ? false : chBSkupinyMereni.Checked ? true : false;

            if (rbNetiknoutZ.Checked) dr["ZhotovitelVZahlavi"] = 0;

            if (rBZKoreneZ.Checked) dr["ZhotovitelVZahlavi"] = 1;

            if (rBZeStavbyZ.Checked) dr["ZhotovitelVZahlavi"] = 2;

            dt.Rows.Add(dr);
            return dt;
        }

        public bool PovolTisk() {
            return true;
        }

        public string TextChyby {
            get { return "strNejsouParametry"; }
        }

        public Control GetOptionalTab() {
            Volitelne ctl = new Volitelne();
            ctl.pridejControl(this.asPanel_Zhotovitel_v_zahlavi, new Point(16, 16));
            ctl.pridejControl(this.checkBox_datum, new Point(28, 135));
            ctl.label1.Location = new Point(204, 16);
            ctl.comboBox1.Location = new Point(204, 36);

            return ctl;
        }

        private void Zobrazeni_cisla_Sestavy(int cislo) {
            cislo_sestavy.Text = "6.9." + cislo.ToString();
        }

        private void rbVykazVymerMericiProtokol_CheckedChanged(object sender, EventArgs e) {
            chBExportExcel.Checked = false;
            gBNadpis.Enabled = (rbVykazVymerMericiProtokol.Checked && !chBExportExcel.Checked);
            chBPouzeCerpane.Enabled = (rbVykazVymerMericiProtokol.Checked) ? true : false;
            Zobrazeni_cisla_Sestavy(2);
            tBVolitelne.Enabled = rBPuvodni.Checked ? false : true;

            chBTiskPoradovychCiselPolozek.Enabled = chBExportExcel.Enabled = rbVykazVymerMericiProtokol.Checked ? true : false;
        }

        private void rbVykazVymer_CheckedChanged(object sender, EventArgs e) {
            Zobrazeni_cisla_Sestavy(1);
        }

        private void rBPuvodni_CheckedChanged(object sender, EventArgs e) {
            tBVolitelne.Enabled = rBPuvodni.Checked ? false : true;
        }

        private void tBVolitelne_Validated(object sender, EventArgs e) {
            QuareNia.Tools.Konfigurace.ZapisKonfiguraci("VykazVymeVolitelne", tBVolitelne.Text, false);
        }

        private void NastavEnabled() {
            if (rbVykazVymerMericiProtokol.Checked) {
                gBNadpis.Enabled = (rbVykazVymerMericiProtokol.Checked && !chBExportExcel.Checked);
                chBPouzeCerpane.Enabled = (rbVykazVymerMericiProtokol.Checked) ? true : false;
                Zobrazeni_cisla_Sestavy(2);
                tBVolitelne.Enabled = rBPuvodni.Checked ? false : true;
            } else if (rbVykazVymer.Checked) {
                gBNadpis.Enabled = (rbVykazVymerMericiProtokol.Checked && !chBExportExcel.Checked);
                chBPouzeCerpane.Enabled = (rbVykazVymerMericiProtokol.Checked) ? true : false;
                Zobrazeni_cisla_Sestavy(1);
            }
        }

        private void chBExportExcel_CheckedChanged(object sender, EventArgs e) {
            if (chBExportExcel.Checked && prvekVlastnost.TypPrvku != TYP_UZLU.KONTEJNER)
            {
                tbRokN.Enabled = cbMesicN.Enabled = true;
            }
            else
            {
                tbRokN.Enabled = cbMesicN.Enabled = false;
            }

            if (chBExportExcel.Checked)
            {
                this.chBSkupinyMereni.Checked = false;

                this.chBSkupinyMereni.Enabled = false;
            }
            else
            {
                this.chBSkupinyMereni.Enabled = true;
            }

            checkBox_datum_sort_OojSkl.Enabled = chBTiskPoradovychCiselPolozek.Enabled = checkBox_stranky.Enabled = checkBox_bez_cen.Enabled = !chBExportExcel.Checked;

            gBNadpis.Enabled = !chBExportExcel.Checked && rbVykazVymerMericiProtokol.Checked;
        }

        private void rbZaznamMereni_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void rbZaznamMereni_CheckedChanged(object sender, EventArgs e)
        {
            if (rbZaznamMereni.Checked == true)
            {
                this.chBISPROFIN.Enabled = true;

                this.rBPuvodni.Text = "Záznam měření položek";

                this.chBBezMnozstvi.Enabled = true;

                this.chBDatumObjednatele.Enabled = true;

                this.chBDatumZhotovitele.Enabled = true;

                dtpDatumObjednatele.Enabled = chBDatumObjednatele.Checked;

                dtpDatumZhotovitele.Enabled = chBDatumZhotovitele.Checked;

                checkBox_bez_cen.Enabled = false;

                chBSkupinyMereni.Checked = true;

                chBSkupinyMereni.Enabled = false;

                gBNadpis.Enabled = true;

                chBPouzeCerpane.Enabled = true;

                chBTiskPoradovychCiselPolozek.Enabled = true;

                Zobrazeni_cisla_Sestavy(3);
            }else
            {
                this.chBISPROFIN.Checked = false;

                this.chBISPROFIN.Enabled = false;

                this.rBPuvodni.Text = "List výkazu výměr - měřící protokol";

                this.chBBezMnozstvi.Enabled = false;

                this.chBDatumObjednatele.Enabled = false;

                this.chBDatumZhotovitele.Enabled = false;

                dtpDatumObjednatele.Enabled = false;

                dtpDatumZhotovitele.Enabled = false;

                checkBox_bez_cen.Enabled = true;

                chBSkupinyMereni.Enabled = true;

                chBPouzeCerpane.Enabled = false;

                chBTiskPoradovychCiselPolozek.Enabled = false;

                gBNadpis.Enabled = false;


            }
        }

        private void chBDatumZhotovitele_CheckedChanged(object sender, EventArgs e)
        {
            dtpDatumZhotovitele.Enabled = (chBDatumZhotovitele.Enabled && chBDatumZhotovitele.Checked == true) ? true : false;
        }

        private void chBDatumObjednatele_CheckedChanged(object sender, EventArgs e)
        {
            dtpDatumObjednatele.Enabled = (chBDatumObjednatele.Enabled && chBDatumObjednatele.Checked == true) ? true : false;
        }

        private void chBSkupinyMereni_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
    }
}
