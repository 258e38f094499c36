/*
 * Shows and edits one PolozkaKV, the item currently selected in the Kalkulace singleton, as a
 * WinForms control built on AspeBaseControl. SetDataBinding binds each field to that item's
 * properties and, through AktivujPrvkyPodleTypu, shows, hides and locks fields according to the
 * item's kind. While binding runs, the _data_bindingovano flag is raised so that handlers fired by
 * the bindings do not treat loaded values as user edits. User actions are passed to the host as
 * AkceHandler events that carry the item's code and type. The two calculator buttons open a
 * measurement dialog and write its result back into the item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using AspeClient;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulCiselniky;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.MR;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// The toolTip, helpProvider and errorProvider used below are inherited from AspeBaseControl,
	/// since this class does not declare them.
	/// </summary>
	public class ucUdajePKV : AspeBaseControl
    {
        /// <summary>
        /// Last accepted type code, or -1 for none. SetDataBinding sets it from the bound lookup,
        /// ucAutoLookUpTypPKV_OnKodXChanged moves it forward, and it is written back when the
        /// lookup is emptied.
        /// </summary>
        private int oldPKVkod = -1;
        /// <summary>
        /// Code of the item as it stood at the last binding. tbZnacka_Validated compares it,
        /// trimmed, with the typed text.
        /// </summary>
        private string _posledniZnacka = "";
        /// <summary>
        /// True only between the start and the end of SetDataBinding.
        /// </summary>
        private bool _data_bindingovano = false;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbZnacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 tbNazev;
        private System.Windows.Forms.ComboBox cbTypNV;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbMnAgr;
        private System.Windows.Forms.Button btnZnacka;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbCenaAgr;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtZahajeni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtDokonceni;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbNaDen;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbTrvani;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbDoba;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbCelkemZbyva;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbJCZbyva;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbMnozstviZbyva;
        private System.Windows.Forms.ComboBox comboDZ;
        /// <summary>
        /// Drop-down whose form is ucUdaje.DropDownKV_T0. It opens from the three-dot button of the
        /// type lookup, and its chosen value becomes the new type code.
        /// </summary>
        private C1.Win.C1Input.C1DropDownControl c1Drop;
        /// <summary>
        /// Supplier lookup. Its code list is switched between suppliers and subcontractors by the
        /// type handler, and SetDataBinding fills it directly instead of binding it.
        /// </summary>
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Investor;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbJC;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbMnozstvi;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbCelkem;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbJHm1;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbHm1;
        private System.Windows.Forms.Label label14;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbJHm2;
        private System.Windows.Forms.Label label13;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbHm2;
        private System.Windows.Forms.Label label15;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbJCpuv;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTypPKVec;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUptbMJ;
        private System.Windows.Forms.Label label23;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnDoplneni;
        /// <summary>
        /// Calculator boxes. Their inner AspeNumericTextBox holds the bound value, and the button
        /// opens the measurement dialog.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeCalcButtonTextBox calcNormaVykon;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCalcButtonTextBox calcFaktor;

        /// <summary>
        /// The designer wires the Enter handler to the plain fields, so the calculator boxes get it
        /// here on their inner numeric box.
        /// </summary>
        public ucUdajePKV()
        {
            InitializeComponent();
            calcNormaVykon.AspeNumericTextBox.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            calcFaktor.AspeNumericTextBox.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);

            // Formats and the DZ list need the running calculation, so they are skipped when the
            // control is opened in the designer.
            if (this.GetService(typeof(IDesignerHost)) == null)
            {
                // These lines must follow InitializeComponent, which sets every CustomFormat to an
                // empty string; run before it, they would be overwritten. Quantity-like fields
                // share one format, and price fields share another.
                c1tbMnozstvi.CustomFormat = c1tbMnAgr.CustomFormat = c1tbJHm1.CustomFormat = c1tbJHm2.CustomFormat = c1tbHm2.CustomFormat = c1tbNaDen.CustomFormat = c1tbMnozstviZbyva.CustomFormat = c1tbHm1.CustomFormat = Kalkulace.Instance.CustomFormatMnoztviPKV;
                c1tbJCpuv.CustomFormat = c1tbJC.CustomFormat = c1tbCenaAgr.CustomFormat = c1tbCelkem.CustomFormat = c1tbJCZbyva.CustomFormat = c1tbCelkemZbyva.CustomFormat = Kalkulace.Instance.CustomFormatCena;
                // Items show Popis and carry Kod. SetDataBinding later binds SelectedValue to the
                // item's KodDZ, which works only because ValueMember is set to Kod.
                comboDZ.DataSource = Kalkulace.Instance.SeznamDZ();
                comboDZ.DisplayMember = "Popis";
                comboDZ.ValueMember = "Kod";
                ((ucUdaje.DropDownKV_T0)this.c1Drop.DropDownForm).ZpusobZobrazeni = ucUdaje.DropDownKV_T0.StromZpusobZobrazeni.typ_vypoctu_0_a_subd;
            }
            
            // Tooltip texts come from StringResource, so they follow the application's language
            // rather than the designer resources.
            toolTip.SetToolTip(this.btnZnacka, StringResource.GetString("strVyberDZ"));
            toolTip.SetToolTip(this.btnDoplneni, StringResource.GetString("strVynerPouzitePotreby"));
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucUdajePKV));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbTypNV = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.c1tbCenaAgr = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.c1tbMnAgr = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dtZahajeni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dtDokonceni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.c1tbNaDen = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.c1tbTrvani = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.c1tbDoba = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.c1tbCelkemZbyva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.c1tbJCZbyva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.c1tbMnozstviZbyva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.comboDZ = new System.Windows.Forms.ComboBox();
            this.c1Drop = new C1.Win.C1Input.C1DropDownControl();
            this.ucAutoLookUp_Investor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.c1tbJC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.c1tbMnozstvi = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1tbCelkem = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.c1tbJHm1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1tbHm1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.c1tbJHm2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.c1tbHm2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.c1tbJCpuv = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTypPKVec = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUptbMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.btnDoplneni = new System.Windows.Forms.Button();
            this.btnZnacka = new System.Windows.Forms.Button();
            this.calcNormaVykon = new AspeClient.SdileneCtrls.TextBoxs.AspeCalcButtonTextBox();
            this.calcFaktor = new AspeClient.SdileneCtrls.TextBoxs.AspeCalcButtonTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbCenaAgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnAgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtZahajeni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDokonceni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbNaDen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbTrvani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbDoba)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbCelkemZbyva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJCZbyva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstviZbyva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Drop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstvi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbCelkem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJHm1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbHm1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJHm2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbHm2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJCpuv)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // tbZnacka
            // 
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZnacka.EmptyORFull = true;
            resources.ApplyResources(this.tbZnacka, "tbZnacka");
            this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZnacka.MaxLength = 32767;
            this.tbZnacka.Multiline = false;
            this.tbZnacka.Name = "tbZnacka";
            this.tbZnacka.PasswordChar = '\0';
            this.tbZnacka.PovinnePole = false;
            this.tbZnacka.ReadOnly = false;
            this.tbZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
            this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
            this.tbZnacka.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            this.tbZnacka.Validated += new System.EventHandler(this.tbZnacka_Validated);
            // 
            // tbNazev
            // 
            this.tbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.tbNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbNazev.EmptyORFull = true;
            resources.ApplyResources(this.tbNazev, "tbNazev");
            this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbNazev.MaxLength = 32767;
            this.tbNazev.Multiline = false;
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.PovinnePole = false;
            this.tbNazev.ReadOnly = false;
            this.tbNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
            this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
            this.tbNazev.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // cbTypNV
            // 
            this.cbTypNV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTypNV, "cbTypNV");
            this.cbTypNV.Items.AddRange(new object[] {
            resources.GetString("cbTypNV.Items"),
            resources.GetString("cbTypNV.Items1")});
            this.cbTypNV.Name = "cbTypNV";
            this.helpProvider.SetShowHelp(this.cbTypNV, ((bool)(resources.GetObject("cbTypNV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbTypNV, resources.GetString("cbTypNV.ToolTipTitle"));
            this.cbTypNV.SelectedValueChanged += new System.EventHandler(this.cbTypNV_SelectedValueChanged);
            this.cbTypNV.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // c1tbCenaAgr
            // 
            this.c1tbCenaAgr.AcceptsTab = false;
            this.c1tbCenaAgr.AllowDbNull = true;
            this.c1tbCenaAgr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbCenaAgr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbCenaAgr.CaseSensitive = false;
            this.c1tbCenaAgr.CopyWithLiterals = true;
            this.c1tbCenaAgr.Culture = 0;
            this.c1tbCenaAgr.CurrentTimeZone = true;
            this.c1tbCenaAgr.CustomFormat = "";
            this.c1tbCenaAgr.DataSource = null;
            this.c1tbCenaAgr.DataType = typeof(decimal);
            this.c1tbCenaAgr.DateTimeInput = true;
            this.c1tbCenaAgr.EditMask = null;
            this.c1tbCenaAgr.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbCenaAgr, "c1tbCenaAgr");
            this.c1tbCenaAgr.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbCenaAgr.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbCenaAgr.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbCenaAgr.MaxLength = 32767;
            this.c1tbCenaAgr.Multiline = false;
            this.c1tbCenaAgr.Name = "c1tbCenaAgr";
            this.c1tbCenaAgr.NullText = "";
            this.c1tbCenaAgr.PasswordChar = '\0';
            this.c1tbCenaAgr.PovinnePole = false;
            this.c1tbCenaAgr.ReadOnly = true;
            this.c1tbCenaAgr.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbCenaAgr, ((bool)(resources.GetObject("c1tbCenaAgr.ShowHelp"))));
            this.c1tbCenaAgr.TabStop = false;
            this.c1tbCenaAgr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbCenaAgr, resources.GetString("c1tbCenaAgr.ToolTipTitle"));
            this.c1tbCenaAgr.TrimEnd = true;
            this.c1tbCenaAgr.TrimStart = false;
            this.c1tbCenaAgr.UserCultureOverride = true;
            this.c1tbCenaAgr.Value = resources.GetObject("c1tbCenaAgr.Value");
            this.c1tbCenaAgr.WordWrap = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // c1tbMnAgr
            // 
            this.c1tbMnAgr.AcceptsTab = false;
            this.c1tbMnAgr.AllowDbNull = true;
            this.c1tbMnAgr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnAgr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnAgr.CaseSensitive = false;
            this.c1tbMnAgr.CopyWithLiterals = true;
            this.c1tbMnAgr.Culture = 0;
            this.c1tbMnAgr.CurrentTimeZone = true;
            this.c1tbMnAgr.CustomFormat = "";
            this.c1tbMnAgr.DataSource = null;
            this.c1tbMnAgr.DataType = typeof(decimal);
            this.c1tbMnAgr.DateTimeInput = true;
            this.c1tbMnAgr.EditMask = null;
            this.c1tbMnAgr.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbMnAgr, "c1tbMnAgr");
            this.c1tbMnAgr.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbMnAgr.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbMnAgr.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbMnAgr.MaxLength = 32767;
            this.c1tbMnAgr.Multiline = false;
            this.c1tbMnAgr.Name = "c1tbMnAgr";
            this.c1tbMnAgr.NullText = "";
            this.c1tbMnAgr.PasswordChar = '\0';
            this.c1tbMnAgr.PovinnePole = false;
            this.c1tbMnAgr.ReadOnly = true;
            this.c1tbMnAgr.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbMnAgr, ((bool)(resources.GetObject("c1tbMnAgr.ShowHelp"))));
            this.c1tbMnAgr.TabStop = false;
            this.c1tbMnAgr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbMnAgr, resources.GetString("c1tbMnAgr.ToolTipTitle"));
            this.c1tbMnAgr.TrimEnd = true;
            this.c1tbMnAgr.TrimStart = false;
            this.c1tbMnAgr.UserCultureOverride = true;
            this.c1tbMnAgr.Value = resources.GetObject("c1tbMnAgr.Value");
            this.c1tbMnAgr.WordWrap = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // dtZahajeni
            // 
            this.dtZahajeni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtZahajeni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtZahajeni.Checked = true;
            this.dtZahajeni.CustomFormat = null;
            resources.ApplyResources(this.dtZahajeni, "dtZahajeni");
            this.dtZahajeni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtZahajeni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtZahajeni.Name = "dtZahajeni";
            this.dtZahajeni.NullValue = " ";
            this.dtZahajeni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtZahajeni, ((bool)(resources.GetObject("dtZahajeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtZahajeni, resources.GetString("dtZahajeni.ToolTipTitle"));
            this.dtZahajeni.Value = new System.DateTime(2015, 9, 8, 8, 38, 1, 873);
            // 
            // dtDokonceni
            // 
            this.dtDokonceni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtDokonceni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtDokonceni.Checked = true;
            this.dtDokonceni.CustomFormat = null;
            resources.ApplyResources(this.dtDokonceni, "dtDokonceni");
            this.dtDokonceni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtDokonceni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtDokonceni.Name = "dtDokonceni";
            this.dtDokonceni.NullValue = " ";
            this.dtDokonceni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtDokonceni, ((bool)(resources.GetObject("dtDokonceni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtDokonceni, resources.GetString("dtDokonceni.ToolTipTitle"));
            this.dtDokonceni.Value = new System.DateTime(2015, 9, 8, 8, 38, 1, 880);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // c1tbNaDen
            // 
            this.c1tbNaDen.AcceptsTab = false;
            this.c1tbNaDen.AllowDbNull = true;
            this.c1tbNaDen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbNaDen.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbNaDen.CaseSensitive = false;
            this.c1tbNaDen.CopyWithLiterals = true;
            this.c1tbNaDen.Culture = 0;
            this.c1tbNaDen.CurrentTimeZone = true;
            this.c1tbNaDen.CustomFormat = "";
            this.c1tbNaDen.DataSource = null;
            this.c1tbNaDen.DataType = typeof(decimal);
            this.c1tbNaDen.DateTimeInput = true;
            this.c1tbNaDen.EditMask = null;
            this.c1tbNaDen.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbNaDen, "c1tbNaDen");
            this.c1tbNaDen.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbNaDen.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbNaDen.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbNaDen.MaxLength = 32767;
            this.c1tbNaDen.Multiline = false;
            this.c1tbNaDen.Name = "c1tbNaDen";
            this.c1tbNaDen.NullText = "";
            this.c1tbNaDen.PasswordChar = '\0';
            this.c1tbNaDen.PovinnePole = false;
            this.c1tbNaDen.ReadOnly = true;
            this.c1tbNaDen.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbNaDen, ((bool)(resources.GetObject("c1tbNaDen.ShowHelp"))));
            this.c1tbNaDen.TabStop = false;
            this.c1tbNaDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbNaDen, resources.GetString("c1tbNaDen.ToolTipTitle"));
            this.c1tbNaDen.TrimEnd = true;
            this.c1tbNaDen.TrimStart = false;
            this.c1tbNaDen.UserCultureOverride = true;
            this.c1tbNaDen.Value = resources.GetObject("c1tbNaDen.Value");
            this.c1tbNaDen.WordWrap = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // c1tbTrvani
            // 
            this.c1tbTrvani.AcceptsTab = false;
            this.c1tbTrvani.AllowDbNull = true;
            this.c1tbTrvani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbTrvani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbTrvani.CaseSensitive = false;
            this.c1tbTrvani.CopyWithLiterals = true;
            this.c1tbTrvani.Culture = 0;
            this.c1tbTrvani.CurrentTimeZone = true;
            this.c1tbTrvani.CustomFormat = "";
            this.c1tbTrvani.DataSource = null;
            this.c1tbTrvani.DataType = typeof(string);
            this.c1tbTrvani.DateTimeInput = true;
            this.c1tbTrvani.EditMask = null;
            this.c1tbTrvani.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbTrvani, "c1tbTrvani");
            this.c1tbTrvani.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbTrvani.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1tbTrvani.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbTrvani.MaxLength = 32767;
            this.c1tbTrvani.Multiline = false;
            this.c1tbTrvani.Name = "c1tbTrvani";
            this.c1tbTrvani.NullText = "";
            this.c1tbTrvani.PasswordChar = '\0';
            this.c1tbTrvani.PovinnePole = false;
            this.c1tbTrvani.ReadOnly = true;
            this.c1tbTrvani.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbTrvani, ((bool)(resources.GetObject("c1tbTrvani.ShowHelp"))));
            this.c1tbTrvani.TabStop = false;
            this.c1tbTrvani.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.c1tbTrvani, resources.GetString("c1tbTrvani.ToolTipTitle"));
            this.c1tbTrvani.TrimEnd = true;
            this.c1tbTrvani.TrimStart = false;
            this.c1tbTrvani.UserCultureOverride = true;
            this.c1tbTrvani.Value = resources.GetObject("c1tbTrvani.Value");
            this.c1tbTrvani.WordWrap = true;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.helpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.helpProvider.SetShowHelp(this.label22, ((bool)(resources.GetObject("label22.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label22, resources.GetString("label22.ToolTipTitle"));
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.helpProvider.SetShowHelp(this.label25, ((bool)(resources.GetObject("label25.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label25, resources.GetString("label25.ToolTipTitle"));
            // 
            // c1tbDoba
            // 
            this.c1tbDoba.AcceptsTab = false;
            this.c1tbDoba.AllowDbNull = true;
            this.c1tbDoba.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbDoba.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbDoba.CaseSensitive = false;
            this.c1tbDoba.CopyWithLiterals = true;
            this.c1tbDoba.Culture = 0;
            this.c1tbDoba.CurrentTimeZone = true;
            this.c1tbDoba.CustomFormat = "";
            this.c1tbDoba.DataSource = null;
            this.c1tbDoba.DataType = typeof(string);
            this.c1tbDoba.DateTimeInput = true;
            this.c1tbDoba.EditMask = null;
            this.c1tbDoba.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbDoba, "c1tbDoba");
            this.c1tbDoba.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbDoba.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1tbDoba.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbDoba.MaxLength = 32767;
            this.c1tbDoba.Multiline = false;
            this.c1tbDoba.Name = "c1tbDoba";
            this.c1tbDoba.NullText = "";
            this.c1tbDoba.PasswordChar = '\0';
            this.c1tbDoba.PovinnePole = false;
            this.c1tbDoba.ReadOnly = true;
            this.c1tbDoba.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbDoba, ((bool)(resources.GetObject("c1tbDoba.ShowHelp"))));
            this.c1tbDoba.TabStop = false;
            this.c1tbDoba.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.c1tbDoba, resources.GetString("c1tbDoba.ToolTipTitle"));
            this.c1tbDoba.TrimEnd = true;
            this.c1tbDoba.TrimStart = false;
            this.c1tbDoba.UserCultureOverride = true;
            this.c1tbDoba.Value = resources.GetObject("c1tbDoba.Value");
            this.c1tbDoba.WordWrap = true;
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            this.helpProvider.SetShowHelp(this.label26, ((bool)(resources.GetObject("label26.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label26, resources.GetString("label26.ToolTipTitle"));
            // 
            // c1tbCelkemZbyva
            // 
            this.c1tbCelkemZbyva.AcceptsTab = false;
            this.c1tbCelkemZbyva.AllowDbNull = true;
            this.c1tbCelkemZbyva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbCelkemZbyva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbCelkemZbyva.CaseSensitive = false;
            this.c1tbCelkemZbyva.CopyWithLiterals = true;
            this.c1tbCelkemZbyva.Culture = 0;
            this.c1tbCelkemZbyva.CurrentTimeZone = true;
            this.c1tbCelkemZbyva.CustomFormat = "";
            this.c1tbCelkemZbyva.DataSource = null;
            this.c1tbCelkemZbyva.DataType = typeof(decimal);
            this.c1tbCelkemZbyva.DateTimeInput = true;
            this.c1tbCelkemZbyva.EditMask = null;
            this.c1tbCelkemZbyva.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbCelkemZbyva, "c1tbCelkemZbyva");
            this.c1tbCelkemZbyva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbCelkemZbyva.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbCelkemZbyva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbCelkemZbyva.MaxLength = 32767;
            this.c1tbCelkemZbyva.Multiline = false;
            this.c1tbCelkemZbyva.Name = "c1tbCelkemZbyva";
            this.c1tbCelkemZbyva.NullText = "";
            this.c1tbCelkemZbyva.PasswordChar = '\0';
            this.c1tbCelkemZbyva.PovinnePole = false;
            this.c1tbCelkemZbyva.ReadOnly = true;
            this.c1tbCelkemZbyva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbCelkemZbyva, ((bool)(resources.GetObject("c1tbCelkemZbyva.ShowHelp"))));
            this.c1tbCelkemZbyva.TabStop = false;
            this.c1tbCelkemZbyva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbCelkemZbyva, resources.GetString("c1tbCelkemZbyva.ToolTipTitle"));
            this.c1tbCelkemZbyva.TrimEnd = true;
            this.c1tbCelkemZbyva.TrimStart = false;
            this.c1tbCelkemZbyva.UserCultureOverride = true;
            this.c1tbCelkemZbyva.Value = resources.GetObject("c1tbCelkemZbyva.Value");
            this.c1tbCelkemZbyva.WordWrap = true;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
            // 
            // c1tbJCZbyva
            // 
            this.c1tbJCZbyva.AcceptsTab = false;
            this.c1tbJCZbyva.AllowDbNull = true;
            this.c1tbJCZbyva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJCZbyva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJCZbyva.CaseSensitive = false;
            this.c1tbJCZbyva.CopyWithLiterals = true;
            this.c1tbJCZbyva.Culture = 0;
            this.c1tbJCZbyva.CurrentTimeZone = true;
            this.c1tbJCZbyva.CustomFormat = "";
            this.c1tbJCZbyva.DataSource = null;
            this.c1tbJCZbyva.DataType = typeof(decimal);
            this.c1tbJCZbyva.DateTimeInput = true;
            this.c1tbJCZbyva.EditMask = null;
            this.c1tbJCZbyva.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbJCZbyva, "c1tbJCZbyva");
            this.c1tbJCZbyva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbJCZbyva.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbJCZbyva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbJCZbyva.MaxLength = 32767;
            this.c1tbJCZbyva.Multiline = false;
            this.c1tbJCZbyva.Name = "c1tbJCZbyva";
            this.c1tbJCZbyva.NullText = "";
            this.c1tbJCZbyva.PasswordChar = '\0';
            this.c1tbJCZbyva.PovinnePole = false;
            this.c1tbJCZbyva.ReadOnly = false;
            this.c1tbJCZbyva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbJCZbyva, ((bool)(resources.GetObject("c1tbJCZbyva.ShowHelp"))));
            this.c1tbJCZbyva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbJCZbyva, resources.GetString("c1tbJCZbyva.ToolTipTitle"));
            this.c1tbJCZbyva.TrimEnd = true;
            this.c1tbJCZbyva.TrimStart = false;
            this.c1tbJCZbyva.UserCultureOverride = true;
            this.c1tbJCZbyva.Value = resources.GetObject("c1tbJCZbyva.Value");
            this.c1tbJCZbyva.WordWrap = true;
            this.c1tbJCZbyva.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.helpProvider.SetShowHelp(this.label28, ((bool)(resources.GetObject("label28.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label28, resources.GetString("label28.ToolTipTitle"));
            // 
            // c1tbMnozstviZbyva
            // 
            this.c1tbMnozstviZbyva.AcceptsTab = false;
            this.c1tbMnozstviZbyva.AllowDbNull = true;
            this.c1tbMnozstviZbyva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnozstviZbyva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnozstviZbyva.CaseSensitive = false;
            this.c1tbMnozstviZbyva.CopyWithLiterals = true;
            this.c1tbMnozstviZbyva.Culture = 0;
            this.c1tbMnozstviZbyva.CurrentTimeZone = true;
            this.c1tbMnozstviZbyva.CustomFormat = "";
            this.c1tbMnozstviZbyva.DataSource = null;
            this.c1tbMnozstviZbyva.DataType = typeof(decimal);
            this.c1tbMnozstviZbyva.DateTimeInput = true;
            this.c1tbMnozstviZbyva.EditMask = null;
            this.c1tbMnozstviZbyva.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbMnozstviZbyva, "c1tbMnozstviZbyva");
            this.c1tbMnozstviZbyva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbMnozstviZbyva.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbMnozstviZbyva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbMnozstviZbyva.MaxLength = 32767;
            this.c1tbMnozstviZbyva.Multiline = false;
            this.c1tbMnozstviZbyva.Name = "c1tbMnozstviZbyva";
            this.c1tbMnozstviZbyva.NullText = "";
            this.c1tbMnozstviZbyva.PasswordChar = '\0';
            this.c1tbMnozstviZbyva.PovinnePole = false;
            this.c1tbMnozstviZbyva.ReadOnly = true;
            this.c1tbMnozstviZbyva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbMnozstviZbyva, ((bool)(resources.GetObject("c1tbMnozstviZbyva.ShowHelp"))));
            this.c1tbMnozstviZbyva.TabStop = false;
            this.c1tbMnozstviZbyva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbMnozstviZbyva, resources.GetString("c1tbMnozstviZbyva.ToolTipTitle"));
            this.c1tbMnozstviZbyva.TrimEnd = true;
            this.c1tbMnozstviZbyva.TrimStart = false;
            this.c1tbMnozstviZbyva.UserCultureOverride = true;
            this.c1tbMnozstviZbyva.Value = resources.GetObject("c1tbMnozstviZbyva.Value");
            this.c1tbMnozstviZbyva.WordWrap = true;
            // 
            // comboDZ
            // 
            this.comboDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboDZ, "comboDZ");
            this.comboDZ.Name = "comboDZ";
            this.helpProvider.SetShowHelp(this.comboDZ, ((bool)(resources.GetObject("comboDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboDZ, resources.GetString("comboDZ.ToolTipTitle"));
            this.comboDZ.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            // 
            // c1Drop
            // 
            this.c1Drop.DropDownFormClassName = "AspeClient.Rozpocet.ucUdaje.DropDownKV_T0";
            resources.ApplyResources(this.c1Drop, "c1Drop");
            this.c1Drop.Name = "c1Drop";
            this.helpProvider.SetShowHelp(this.c1Drop, ((bool)(resources.GetObject("c1Drop.ShowHelp"))));
            this.c1Drop.TabStop = false;
            this.toolTip.SetToolTipTitle(this.c1Drop, resources.GetString("c1Drop.ToolTipTitle"));
            this.c1Drop.DropDownClosed += new System.EventHandler(this.c1Drop_DropDownClosed_1);
            // 
            // ucAutoLookUp_Investor
            // 
            this.ucAutoLookUp_Investor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Investor.ExpressionFilter = "";
            this.ucAutoLookUp_Investor.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUp_Investor, "ucAutoLookUp_Investor");
            this.ucAutoLookUp_Investor.Name = "ucAutoLookUp_Investor";
            this.ucAutoLookUp_Investor.ReadOnly = false;
            this.ucAutoLookUp_Investor.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Investor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Investor, ((bool)(resources.GetObject("ucAutoLookUp_Investor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Investor, resources.GetString("ucAutoLookUp_Investor.ToolTipTitle"));
            this.ucAutoLookUp_Investor.typCiselniku = TypCiselnika.Dodavatel;
            this.ucAutoLookUp_Investor.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUp_Investor_OnThreeDotButtonClick);
            // 
            // c1tbJC
            // 
            this.c1tbJC.AcceptsTab = false;
            this.c1tbJC.AllowDbNull = true;
            this.c1tbJC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJC.CaseSensitive = false;
            this.c1tbJC.CopyWithLiterals = true;
            this.c1tbJC.Culture = 0;
            this.c1tbJC.CurrentTimeZone = true;
            this.c1tbJC.CustomFormat = "";
            this.c1tbJC.DataSource = null;
            this.c1tbJC.DataType = typeof(decimal);
            this.c1tbJC.DateTimeInput = true;
            this.c1tbJC.EditMask = null;
            this.c1tbJC.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbJC, "c1tbJC");
            this.c1tbJC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbJC.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbJC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbJC.MaxLength = 32767;
            this.c1tbJC.Multiline = false;
            this.c1tbJC.Name = "c1tbJC";
            this.c1tbJC.NullText = "";
            this.c1tbJC.PasswordChar = '\0';
            this.c1tbJC.PovinnePole = false;
            this.c1tbJC.ReadOnly = false;
            this.c1tbJC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbJC, ((bool)(resources.GetObject("c1tbJC.ShowHelp"))));
            this.c1tbJC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbJC, resources.GetString("c1tbJC.ToolTipTitle"));
            this.c1tbJC.TrimEnd = true;
            this.c1tbJC.TrimStart = false;
            this.c1tbJC.UserCultureOverride = true;
            this.c1tbJC.Value = resources.GetObject("c1tbJC.Value");
            this.c1tbJC.WordWrap = true;
            this.c1tbJC.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // c1tbMnozstvi
            // 
            this.c1tbMnozstvi.AcceptsTab = false;
            this.c1tbMnozstvi.AllowDbNull = true;
            this.c1tbMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbMnozstvi.CaseSensitive = false;
            this.c1tbMnozstvi.CopyWithLiterals = true;
            this.c1tbMnozstvi.Culture = 0;
            this.c1tbMnozstvi.CurrentTimeZone = true;
            this.c1tbMnozstvi.CustomFormat = "";
            this.c1tbMnozstvi.DataSource = null;
            this.c1tbMnozstvi.DataType = typeof(decimal);
            this.c1tbMnozstvi.DateTimeInput = true;
            this.c1tbMnozstvi.EditMask = null;
            this.c1tbMnozstvi.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbMnozstvi, "c1tbMnozstvi");
            this.c1tbMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbMnozstvi.MaxLength = 32767;
            this.c1tbMnozstvi.Multiline = false;
            this.c1tbMnozstvi.Name = "c1tbMnozstvi";
            this.c1tbMnozstvi.NullText = "";
            this.c1tbMnozstvi.PasswordChar = '\0';
            this.c1tbMnozstvi.PovinnePole = false;
            this.c1tbMnozstvi.ReadOnly = true;
            this.c1tbMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbMnozstvi, ((bool)(resources.GetObject("c1tbMnozstvi.ShowHelp"))));
            this.c1tbMnozstvi.TabStop = false;
            this.c1tbMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbMnozstvi, resources.GetString("c1tbMnozstvi.ToolTipTitle"));
            this.c1tbMnozstvi.TrimEnd = true;
            this.c1tbMnozstvi.TrimStart = false;
            this.c1tbMnozstvi.UserCultureOverride = true;
            this.c1tbMnozstvi.Value = resources.GetObject("c1tbMnozstvi.Value");
            this.c1tbMnozstvi.WordWrap = true;
            // 
            // c1tbCelkem
            // 
            this.c1tbCelkem.AcceptsTab = false;
            this.c1tbCelkem.AllowDbNull = true;
            this.c1tbCelkem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbCelkem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbCelkem.CaseSensitive = false;
            this.c1tbCelkem.CopyWithLiterals = true;
            this.c1tbCelkem.Culture = 0;
            this.c1tbCelkem.CurrentTimeZone = true;
            this.c1tbCelkem.CustomFormat = "";
            this.c1tbCelkem.DataSource = null;
            this.c1tbCelkem.DataType = typeof(decimal);
            this.c1tbCelkem.DateTimeInput = true;
            this.c1tbCelkem.EditMask = null;
            this.c1tbCelkem.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbCelkem, "c1tbCelkem");
            this.c1tbCelkem.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbCelkem.MaxLength = 32767;
            this.c1tbCelkem.Multiline = false;
            this.c1tbCelkem.Name = "c1tbCelkem";
            this.c1tbCelkem.NullText = "";
            this.c1tbCelkem.PasswordChar = '\0';
            this.c1tbCelkem.PovinnePole = false;
            this.c1tbCelkem.ReadOnly = true;
            this.c1tbCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbCelkem, ((bool)(resources.GetObject("c1tbCelkem.ShowHelp"))));
            this.c1tbCelkem.TabStop = false;
            this.c1tbCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbCelkem, resources.GetString("c1tbCelkem.ToolTipTitle"));
            this.c1tbCelkem.TrimEnd = true;
            this.c1tbCelkem.TrimStart = false;
            this.c1tbCelkem.UserCultureOverride = true;
            this.c1tbCelkem.Value = resources.GetObject("c1tbCelkem.Value");
            this.c1tbCelkem.WordWrap = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // c1tbJHm1
            // 
            this.c1tbJHm1.AcceptsTab = false;
            this.c1tbJHm1.AllowDbNull = true;
            this.c1tbJHm1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJHm1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJHm1.CaseSensitive = false;
            this.c1tbJHm1.CopyWithLiterals = true;
            this.c1tbJHm1.Culture = 0;
            this.c1tbJHm1.CurrentTimeZone = true;
            this.c1tbJHm1.CustomFormat = "";
            this.c1tbJHm1.DataSource = null;
            this.c1tbJHm1.DataType = typeof(decimal);
            this.c1tbJHm1.DateTimeInput = true;
            this.c1tbJHm1.EditMask = null;
            this.c1tbJHm1.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbJHm1, "c1tbJHm1");
            this.c1tbJHm1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbJHm1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbJHm1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbJHm1.MaxLength = 32767;
            this.c1tbJHm1.Multiline = false;
            this.c1tbJHm1.Name = "c1tbJHm1";
            this.c1tbJHm1.NullText = "";
            this.c1tbJHm1.PasswordChar = '\0';
            this.c1tbJHm1.PovinnePole = false;
            this.c1tbJHm1.ReadOnly = false;
            this.c1tbJHm1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbJHm1, ((bool)(resources.GetObject("c1tbJHm1.ShowHelp"))));
            this.c1tbJHm1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbJHm1, resources.GetString("c1tbJHm1.ToolTipTitle"));
            this.c1tbJHm1.TrimEnd = true;
            this.c1tbJHm1.TrimStart = false;
            this.c1tbJHm1.UserCultureOverride = true;
            this.c1tbJHm1.Value = resources.GetObject("c1tbJHm1.Value");
            this.c1tbJHm1.WordWrap = true;
            this.c1tbJHm1.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            this.c1tbJHm1.Validated += new System.EventHandler(this.c1tbJHm1_Validated);
            // 
            // c1tbHm1
            // 
            this.c1tbHm1.AcceptsTab = false;
            this.c1tbHm1.AllowDbNull = true;
            this.c1tbHm1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbHm1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbHm1.CaseSensitive = false;
            this.c1tbHm1.CopyWithLiterals = true;
            this.c1tbHm1.Culture = 0;
            this.c1tbHm1.CurrentTimeZone = true;
            this.c1tbHm1.CustomFormat = "";
            this.c1tbHm1.DataSource = null;
            this.c1tbHm1.DataType = typeof(decimal);
            this.c1tbHm1.DateTimeInput = true;
            this.c1tbHm1.EditMask = null;
            this.c1tbHm1.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbHm1, "c1tbHm1");
            this.c1tbHm1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbHm1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbHm1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbHm1.MaxLength = 32767;
            this.c1tbHm1.Multiline = false;
            this.c1tbHm1.Name = "c1tbHm1";
            this.c1tbHm1.NullText = "";
            this.c1tbHm1.PasswordChar = '\0';
            this.c1tbHm1.PovinnePole = false;
            this.c1tbHm1.ReadOnly = true;
            this.c1tbHm1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbHm1, ((bool)(resources.GetObject("c1tbHm1.ShowHelp"))));
            this.c1tbHm1.TabStop = false;
            this.c1tbHm1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbHm1, resources.GetString("c1tbHm1.ToolTipTitle"));
            this.c1tbHm1.TrimEnd = true;
            this.c1tbHm1.TrimStart = false;
            this.c1tbHm1.UserCultureOverride = true;
            this.c1tbHm1.Value = resources.GetObject("c1tbHm1.Value");
            this.c1tbHm1.WordWrap = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // c1tbJHm2
            // 
            this.c1tbJHm2.AcceptsTab = false;
            this.c1tbJHm2.AllowDbNull = true;
            this.c1tbJHm2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJHm2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJHm2.CaseSensitive = false;
            this.c1tbJHm2.CopyWithLiterals = true;
            this.c1tbJHm2.Culture = 0;
            this.c1tbJHm2.CurrentTimeZone = true;
            this.c1tbJHm2.CustomFormat = "";
            this.c1tbJHm2.DataSource = null;
            this.c1tbJHm2.DataType = typeof(decimal);
            this.c1tbJHm2.DateTimeInput = true;
            this.c1tbJHm2.EditMask = null;
            this.c1tbJHm2.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbJHm2, "c1tbJHm2");
            this.c1tbJHm2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbJHm2.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbJHm2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbJHm2.MaxLength = 32767;
            this.c1tbJHm2.Multiline = false;
            this.c1tbJHm2.Name = "c1tbJHm2";
            this.c1tbJHm2.NullText = "";
            this.c1tbJHm2.PasswordChar = '\0';
            this.c1tbJHm2.PovinnePole = false;
            this.c1tbJHm2.ReadOnly = false;
            this.c1tbJHm2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbJHm2, ((bool)(resources.GetObject("c1tbJHm2.ShowHelp"))));
            this.c1tbJHm2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbJHm2, resources.GetString("c1tbJHm2.ToolTipTitle"));
            this.c1tbJHm2.TrimEnd = true;
            this.c1tbJHm2.TrimStart = false;
            this.c1tbJHm2.UserCultureOverride = true;
            this.c1tbJHm2.Value = resources.GetObject("c1tbJHm2.Value");
            this.c1tbJHm2.WordWrap = true;
            this.c1tbJHm2.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
            this.c1tbJHm2.Validated += new System.EventHandler(this.c1tbJHm2_Validated);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // c1tbHm2
            // 
            this.c1tbHm2.AcceptsTab = false;
            this.c1tbHm2.AllowDbNull = true;
            this.c1tbHm2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbHm2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbHm2.CaseSensitive = false;
            this.c1tbHm2.CopyWithLiterals = true;
            this.c1tbHm2.Culture = 0;
            this.c1tbHm2.CurrentTimeZone = true;
            this.c1tbHm2.CustomFormat = "";
            this.c1tbHm2.DataSource = null;
            this.c1tbHm2.DataType = typeof(decimal);
            this.c1tbHm2.DateTimeInput = true;
            this.c1tbHm2.EditMask = null;
            this.c1tbHm2.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbHm2, "c1tbHm2");
            this.c1tbHm2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbHm2.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbHm2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbHm2.MaxLength = 32767;
            this.c1tbHm2.Multiline = false;
            this.c1tbHm2.Name = "c1tbHm2";
            this.c1tbHm2.NullText = "";
            this.c1tbHm2.PasswordChar = '\0';
            this.c1tbHm2.PovinnePole = false;
            this.c1tbHm2.ReadOnly = true;
            this.c1tbHm2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbHm2, ((bool)(resources.GetObject("c1tbHm2.ShowHelp"))));
            this.c1tbHm2.TabStop = false;
            this.c1tbHm2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbHm2, resources.GetString("c1tbHm2.ToolTipTitle"));
            this.c1tbHm2.TrimEnd = true;
            this.c1tbHm2.TrimStart = false;
            this.c1tbHm2.UserCultureOverride = true;
            this.c1tbHm2.Value = resources.GetObject("c1tbHm2.Value");
            this.c1tbHm2.WordWrap = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // c1tbJCpuv
            // 
            this.c1tbJCpuv.AcceptsTab = false;
            this.c1tbJCpuv.AllowDbNull = true;
            this.c1tbJCpuv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJCpuv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1tbJCpuv.CaseSensitive = false;
            this.c1tbJCpuv.CopyWithLiterals = true;
            this.c1tbJCpuv.Culture = 0;
            this.c1tbJCpuv.CurrentTimeZone = true;
            this.c1tbJCpuv.CustomFormat = "";
            this.c1tbJCpuv.DataSource = null;
            this.c1tbJCpuv.DataType = typeof(decimal);
            this.c1tbJCpuv.DateTimeInput = true;
            this.c1tbJCpuv.EditMask = null;
            this.c1tbJCpuv.EmptyAsNull = false;
            resources.ApplyResources(this.c1tbJCpuv, "c1tbJCpuv");
            this.c1tbJCpuv.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1tbJCpuv.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1tbJCpuv.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1tbJCpuv.MaxLength = 32767;
            this.c1tbJCpuv.Multiline = false;
            this.c1tbJCpuv.Name = "c1tbJCpuv";
            this.c1tbJCpuv.NullText = "";
            this.c1tbJCpuv.PasswordChar = '\0';
            this.c1tbJCpuv.PovinnePole = false;
            this.c1tbJCpuv.ReadOnly = false;
            this.c1tbJCpuv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1tbJCpuv, ((bool)(resources.GetObject("c1tbJCpuv.ShowHelp"))));
            this.c1tbJCpuv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1tbJCpuv, resources.GetString("c1tbJCpuv.ToolTipTitle"));
            this.c1tbJCpuv.TrimEnd = true;
            this.c1tbJCpuv.TrimStart = false;
            this.c1tbJCpuv.UserCultureOverride = true;
            this.c1tbJCpuv.Value = resources.GetObject("c1tbJCpuv.Value");
            this.c1tbJCpuv.WordWrap = true;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.helpProvider.SetShowHelp(this.label23, ((bool)(resources.GetObject("label23.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label23, resources.GetString("label23.ToolTipTitle"));
            // 
            // ucAutoLookUpTypPKVec
            // 
            this.ucAutoLookUpTypPKVec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTypPKVec.ExpressionFilter = null;
            this.ucAutoLookUpTypPKVec.FirstBoxWidth = 70;
            resources.ApplyResources(this.ucAutoLookUpTypPKVec, "ucAutoLookUpTypPKVec");
            this.ucAutoLookUpTypPKVec.Name = "ucAutoLookUpTypPKVec";
            this.ucAutoLookUpTypPKVec.ReadOnly = false;
            this.ucAutoLookUpTypPKVec.SecondTextBoxVisible = true;
            this.ucAutoLookUpTypPKVec.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTypPKVec, ((bool)(resources.GetObject("ucAutoLookUpTypPKVec.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTypPKVec, resources.GetString("ucAutoLookUpTypPKVec.ToolTipTitle"));
            this.ucAutoLookUpTypPKVec.typCiselniku = TypCiselnika.TypPKV;
            this.ucAutoLookUpTypPKVec.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTypPKV_OnThreeDotButtonClick);
            this.ucAutoLookUpTypPKVec.OnKodXChanged += new ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpTypPKV_OnKodXChanged);
            // 
            // ucAutoLookUptbMJ
            // 
            this.ucAutoLookUptbMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUptbMJ.ExpressionFilter = null;
            this.ucAutoLookUptbMJ.FirstBoxWidth = 70;
            resources.ApplyResources(this.ucAutoLookUptbMJ, "ucAutoLookUptbMJ");
            this.ucAutoLookUptbMJ.Name = "ucAutoLookUptbMJ";
            this.ucAutoLookUptbMJ.ReadOnly = false;
            this.ucAutoLookUptbMJ.SecondTextBoxVisible = false;
            this.ucAutoLookUptbMJ.SecondTextExpression = null;
            this.helpProvider.SetShowHelp(this.ucAutoLookUptbMJ, ((bool)(resources.GetObject("ucAutoLookUptbMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUptbMJ, resources.GetString("ucAutoLookUptbMJ.ToolTipTitle"));
            this.ucAutoLookUptbMJ.typCiselniku = TypCiselnika.MerneJednotky;
            // 
            // btnDoplneni
            // 
            this.btnDoplneni.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnDoplneni.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.btnDoplneni.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.btnDoplneni, "btnDoplneni");
            this.btnDoplneni.Image = global::AspeClient.Rozpocet.Properties.Resources.LookUp;
            this.btnDoplneni.Name = "btnDoplneni";
            this.helpProvider.SetShowHelp(this.btnDoplneni, ((bool)(resources.GetObject("btnDoplneni.ShowHelp"))));
            this.btnDoplneni.TabStop = false;
            this.toolTip.SetToolTipTitle(this.btnDoplneni, resources.GetString("btnDoplneni.ToolTipTitle"));
            this.btnDoplneni.Click += new System.EventHandler(this.btnDoplneni_Click);
            // 
            // btnZnacka
            // 
            this.btnZnacka.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnZnacka.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.btnZnacka.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.btnZnacka, "btnZnacka");
            this.btnZnacka.Image = global::AspeClient.Rozpocet.Properties.Resources.LookUp;
            this.btnZnacka.Name = "btnZnacka";
            this.helpProvider.SetShowHelp(this.btnZnacka, ((bool)(resources.GetObject("btnZnacka.ShowHelp"))));
            this.btnZnacka.TabStop = false;
            this.toolTip.SetToolTipTitle(this.btnZnacka, resources.GetString("btnZnacka.ToolTipTitle"));
            this.btnZnacka.Click += new System.EventHandler(this.btnZnacka_Click);
            // 
            // calcNormaVykon
            // 
            this.calcNormaVykon.AllowDecimals = true;
            this.calcNormaVykon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.calcNormaVykon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.calcNormaVykon.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("calcNormaVykon.ButtonIcon")));
            resources.ApplyResources(this.calcNormaVykon, "calcNormaVykon");
            this.calcNormaVykon.IsFull = false;
            this.calcNormaVykon.Name = "calcNormaVykon";
            this.helpProvider.SetShowHelp(this.calcNormaVykon, ((bool)(resources.GetObject("calcNormaVykon.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.calcNormaVykon, resources.GetString("calcNormaVykon.ToolTipTitle"));
            this.calcNormaVykon.ButtonClick += new System.EventHandler(this.CalcNormaVykon_ButtonClick);
            // 
            // calcFaktor
            // 
            this.calcFaktor.AllowDecimals = true;
            this.calcFaktor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.calcFaktor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.calcFaktor.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("calcFaktor.ButtonIcon")));
            resources.ApplyResources(this.calcFaktor, "calcFaktor");
            this.calcFaktor.IsFull = false;
            this.calcFaktor.Name = "calcFaktor";
            this.helpProvider.SetShowHelp(this.calcFaktor, ((bool)(resources.GetObject("calcFaktor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.calcFaktor, resources.GetString("calcFaktor.ToolTipTitle"));
            this.calcFaktor.ButtonClick += new System.EventHandler(this.CalcFaktor_ButtonClick);
            // 
            // ucUdajePKV
            // 
            this.Controls.Add(this.ucAutoLookUp_Investor);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.calcFaktor);
            this.Controls.Add(this.calcNormaVykon);
            this.Controls.Add(this.btnDoplneni);
            this.Controls.Add(this.ucAutoLookUpTypPKVec);
            this.Controls.Add(this.c1tbJCpuv);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.c1tbHm2);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.c1tbJHm2);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.c1tbHm1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.c1tbJHm1);
            this.Controls.Add(this.c1tbCelkem);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.c1tbMnozstvi);
            this.Controls.Add(this.c1tbJC);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.c1Drop);
            this.Controls.Add(this.comboDZ);
            this.Controls.Add(this.c1tbDoba);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.btnZnacka);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.c1tbTrvani);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.c1tbNaDen);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.dtDokonceni);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.dtZahajeni);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.c1tbCenaAgr);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.c1tbMnAgr);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbTypNV);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbNazev);
            this.Controls.Add(this.tbZnacka);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucAutoLookUptbMJ);
            this.Name = "ucUdajePKV";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbCenaAgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnAgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtZahajeni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDokonceni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbNaDen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbTrvani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbDoba)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbCelkemZbyva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJCZbyva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstviZbyva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Drop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstvi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbCelkem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJHm1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbHm1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJHm2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbHm2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1tbJCpuv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Existing bindings are cleared first. WinForms refuses a second binding to the same
        /// property, so calling this again for a newly selected item would otherwise throw.
        /// </summary>
        void SetBindingToControl(Control ctrl, string property, object source, string member)
        {
            ctrl.DataBindings.Clear();
            ctrl.DataBindings.Add(property, source, member);
        }

        /// <summary>
        /// Works like SetBindingToControl, but adds a Format handler. Format runs only from the
        /// source to the control, so text typed by the user is stored without trimming.
        /// </summary>
        protected void BindFixedCharAsTextBox(Control ctrl, string property, object source, string member)
        {
            ctrl.DataBindings.Clear();

            Binding cb = new Binding(property, source, member);
            cb.Format += new ConvertEventHandler(CharToTextProperty);
            ctrl.DataBindings.Add(cb);
        }

        /// <summary>
        /// Fixed-length char columns come padded with spaces; trailing spaces are cut for display
        /// so they do not appear in the box. DBNull is passed on unchanged.
        /// </summary>
        protected void CharToTextProperty(object sender, ConvertEventArgs e)
        {
            // Conversions to any type other than string pass through unchanged.
            if (e.DesiredType == typeof(String))
            {
                // When the bound control is not a TextBox, the handler returns and leaves the
                // value as it was.
                TextBox tb = (sender as Binding).Control as TextBox;
                if (tb == null) return;
                int max = tb.MaxLength;
                object x = e.Value;
                if (x != DBNull.Value)
                {
                    // For example, a stored "AB12  " is displayed as "AB12". Leading spaces are
                    // kept.
                    string s = (string)e.Value;
                    e.Value = s.TrimEnd(new char[] { ' ' });
                }
                return;
            }
        }

        /// <summary>
        /// If the selected item is not a PolozkaKV, no control is rebound. Only the date limits are
        /// widened and NemenitDatumy is stored, so the controls keep their previous bindings.
        /// </summary>
        public void SetDataBinding(bool _NemenitDatumy)
        {
            // Raised for the whole binding pass so that handlers fired by the bindings (type
            // lookup, code validation) can tell loading apart from user edits; cleared again at
            // the end.
            _data_bindingovano = true;

            // Date limits are widened first; otherwise the previous item's limits could reject the
            // new item's dates when they are bound.
            dtZahajeni.MinDate = DateTimePicker.MinDateTime;
            dtDokonceni.MaxDate = DateTimePicker.MaxDateTime;
            NemenitDatumy = _NemenitDatumy;

            var aktualniPolozka = Kalkulace.Instance.AktualniPolozka;

            PolozkaKV xx = Kalkulace.Instance.VybranaPolozka as PolozkaKV;
            if (xx != null)
            {
                SetBindingToControl(comboDZ, "SelectedValue", xx, "KodDZ");
                BindFixedCharAsTextBox(tbZnacka, "Text", xx, "Znacka");
                // Keeps the code as loaded so tbZnacka_Validated can detect a real change by the
                // user.
                _posledniZnacka = xx.Znacka;
                SetBindingToControl(tbNazev, "Text", xx, "Nazev");
                SetBindingToControl(calcFaktor.AspeNumericTextBox, "Value", xx, "Faktor");
                // The combo's index is bound to TypVykon, so loading an item can raise
                // cbTypNV_SelectedValueChanged.
                SetBindingToControl(cbTypNV, "SelectedIndex", xx, "TypVykon");
                SetBindingToControl(calcNormaVykon.AspeNumericTextBox, "Value", xx, "NormaVykon");
                SetBindingToControl(c1tbMnozstvi, "Value", xx, "Mnozstvi");
                // The lookups bind their inner box's KodX. Binding the type code can raise
                // ucAutoLookUpTypPKV_OnKodXChanged while _data_bindingovano is still true.
                SetBindingToControl(ucAutoLookUptbMJ.likeTextBox, "KodX", xx, "KodMJ");
                SetBindingToControl(ucAutoLookUpTypPKVec.likeTextBox, "KodX", xx, "KodTypPKV");

                // Remembers the type code bound at load so that clearing the type lookup can
                // restore it; a null or DBNull code is stored as -1.
                oldPKVkod = ucAutoLookUpTypPKVec.likeTextBox.KodX == null || ucAutoLookUpTypPKVec.likeTextBox.KodX == DBNull.Value ? -1 : (int)ucAutoLookUpTypPKVec.likeTextBox.KodX;


                // The two J fields are editable unless the item is aggregated, while the two plain
                // fields are read-only in the designer.
                SetBindingToControl(c1tbJHm1, "Value", xx, "JHm1");
                SetBindingToControl(c1tbJHm2, "Value", xx, "JHm2");
                SetBindingToControl(c1tbHm1, "Value", xx, "Hm1");
                SetBindingToControl(c1tbHm2, "Value", xx, "Hm2");

                // c1tbJC here and c1tbJCZbyva below are both bound to the item's JC, so they
                // always show the same unit price.
                SetBindingToControl(c1tbJC, "Value", xx, "JC");
                SetBindingToControl(c1tbJCpuv, "Value", xx, "JCpuv");
                SetBindingToControl(c1tbCelkem, "Value", xx, "CenaCelkem");
                // Per-aggregate quantity and price are display-only fields, read-only in the
                // designer.
                SetBindingToControl(c1tbMnAgr, "Value", xx, "MnozstviNa1Agr");
                SetBindingToControl(c1tbCenaAgr, "Value", xx, "CenaNa1Agr");

                // The supplier is set directly instead of bound; a code of zero or below is shown
                // as empty.
                if (xx.Dodavatel_Kod > 0)
                {
                    ucAutoLookUp_Investor.likeTextBox.KodX = xx.Dodavatel_Kod;
                }
                else
                {
                    ucAutoLookUp_Investor.likeTextBox.KodX = DBNull.Value;
                }

                // Doba is a string-typed, read-only field shown for every item, unlike Trvani,
                // which is bound only for items with dates.
                SetBindingToControl(c1tbDoba, "Value", xx, "Doba");

                // Remaining quantity, price, per-day values and dates are bound only for items
                // that work with dates; for other items these controls keep their old bindings and
                // AktivujPrvkyPodleTypu hides the date controls.
                if (xx.praceSDatumy)
                {
                    SetBindingToControl(c1tbJCZbyva, "Value", xx, "JC");
                    SetBindingToControl(c1tbMnozstviZbyva, "Value", xx, "MnozstviZbyva");
                    SetBindingToControl(c1tbCelkemZbyva, "Value", xx, "CenaCelkemZbyva");
                    SetBindingToControl(c1tbNaDen, "Value", xx, "NaDen");
                    SetBindingToControl(c1tbTrvani, "Value", xx, "Trvani");
                    SetBindingToControl(dtZahajeni, "Value", xx, "Zahajeni");
                    SetBindingToControl(dtDokonceni, "Value", xx, "Dokonceni");
                    // The work dates are limited to the range of the parent item, e.g. a parent
                    // running 1 to 30 March keeps the start no earlier than 1 March and the finish
                    // no later than 30 March.
                    dtZahajeni.MinDate = xx.NadrizenaPolozka.Zahajeni;
                    dtDokonceni.MaxDate = xx.NadrizenaPolozka.Dokonceni;
                }

                // Passes the number of items below so that an aggregated item without any keeps
                // its type editable.
                AktivujPrvkyPodleTypu(xx, xx.Agregovana, xx.PodrizenePolozky.Length);

                // An empty measurement for the factor or norm marks the calculator box as not
                // filled; a non-empty one marks it as calculated from the measurement.
                if (Znacky.VymeraPrazdna(xx.VymeraFaktor))
                {
                    calcFaktor.AspeNumericTextBox.EmptyORFull = false;
                    calcFaktor.IsFull = false;
                }
                else
                {
                    calcFaktor.AspeNumericTextBox.EmptyORFull = true;
                    calcFaktor.IsFull = true;
                }
                if (Znacky.VymeraPrazdna(xx.VymeraNormaVykon))
                {
                    calcNormaVykon.AspeNumericTextBox.EmptyORFull = false;
                    calcNormaVykon.IsFull = false;
                }
                else
                {
                    calcNormaVykon.AspeNumericTextBox.EmptyORFull = true;
                    calcNormaVykon.IsFull = true;
                }
            }

            _data_bindingovano = false;
        }

        /// <summary>
        /// When pkv is null, only the read-only flags at the end are changed, and visibility and
        /// date locks are left alone. For example, agregovana true with 0 items below locks the
        /// price fields but leaves the type editable, while with 3 items below both are locked.
        /// </summary>
        void AktivujPrvkyPodleTypu(PolozkaKV pkv, bool agregovana, int pocetNasledniku)
        {
            if (pkv != null)
            {
                // Date fields and their labels are visible only for items that work with dates.
                label16.Visible = label17.Visible = label18.Visible = label19.Visible = c1tbNaDen.Visible = c1tbTrvani.Visible = dtZahajeni.Visible = dtDokonceni.Visible = pkv.praceSDatumy;
                if (pkv.praceSDatumy)
                {
                    // Dates on or before the closing date are locked. This code never enables the
                    // pickers again, so it depends on them being enabled elsewhere.
                    if (pkv.Zahajeni <= Kalkulace.Instance.DatumUzaverky)
                    {
                        // For example, with a closing date of 31 January, an item starting on 15
                        // January or on 31 January gets both pickers disabled.
                        dtDokonceni.Enabled = dtZahajeni.Enabled = false;
                    }
                    // The NemenitDatumy flag from the host locks the dates as well, whatever the
                    // closing date.
                    if (NemenitDatumy)
                    {
                        dtDokonceni.Enabled = dtZahajeni.Enabled = !NemenitDatumy;
                    }
                }
            }
            // An aggregated item takes its prices from the items below it, so all unit-price
            // fields are read-only.
            c1tbJC.ReadOnly = c1tbJCpuv.ReadOnly = c1tbJCZbyva.ReadOnly = c1tbJHm1.ReadOnly = c1tbJHm2.ReadOnly = agregovana;
            // The type is locked only when the aggregated item already has items below it; with
            // none, it can still be changed.
            ucAutoLookUpTypPKVec.ReadOnly = agregovana && pocetNasledniku > 0;
        }

        /// <summary>
        /// Resolves the item's DZ code: its own value first, then a top-level DZ matching the
        /// current item's code, then the variant default. An empty code skips the lookup.
        /// </summary>
        private object KodDZ(PolozkaKV pkv)
        {
            // The item's own code wins whenever it is not DBNull.
            object oKod = pkv.KodDZ;
            if (oKod == DBNull.Value)
            {
                string znacka = Kalkulace.Instance.AktualniPolozka.ZnackaDZ;
                // The current item's ZnackaDZ is used, not the item passed in as pkv.
                if (znacka.Length > 0)
                {
                    // Single quotes in the code are doubled because the value is placed inside a
                    // quoted filter string.
                    DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("d_str_dz", new string[] { "kod" }, string.Format("k_predch is null AND znacka = '{0}'", znacka.Replace("'", "''")));
                    // Only the first matching row is used when several match.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        object oKodTMP = ds.Tables[0].Rows[0]["kod"];
                        if (oKodTMP != null) { oKod = (int)oKodTMP; }
                    }
                }
            }
            if (oKod == DBNull.Value)
            {
                // The variant default is read through the variant's IRstrom interface and cast to
                // int.
                oKod = (int)((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("k_dz_def");
            }
            return oKod;
        }

        #region Akce Handler
        /// <summary>
        /// Asks the host, through the PKV_Dotahnout_Z_Datovky action, to fill the selected item.
        /// The button's tooltip comes from strVyberDZ.
        /// </summary>
        private void btnZnacka_Click(object sender, EventArgs e)
        {
            FireProperty(TypAkce.PKV_Dotahnout_Z_Datovky);
        }
        private void ucAutoLookUpTypPKV_OnThreeDotButtonClick(object sender)
        {
            // Opens the type tree drop-down in place of the lookup's own list.
            c1Drop.OpenDropDown();
        }
        private void c1Drop_DropDownClosed_1(object sender, EventArgs e)
        {
            // A closed drop-down with no selection leaves the type unchanged.
            if (c1Drop.Value != null && c1Drop.Value != DBNull.Value)
            {
                // Any exception during the switch is caught and discarded, so the drop-down closes
                // without an error message.
                try
                {
                    // Passing null and false clears the read-only locks before the new type code
                    // is written.
                    AktivujPrvkyPodleTypu(null, false, 0);
                    // Focus is moved into the lookup box before the code is set and then on to its
                    // button, so the box's own leave and validation handling processes the new
                    // value.
                    ucAutoLookUpTypPKVec.likeTextBox.Focus();
                    ucAutoLookUpTypPKVec.likeTextBox.KodX = Convert.ToInt32(c1Drop.Value);
                    ucAutoLookUpTypPKVec.buttonVyber.Focus();
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Akce Handler
        /// <summary>
        /// Raised synchronously with this control as sender and an AkceKalkulaciArg as the
        /// arguments. The host decides what each TypAkce does.
        /// </summary>
        public event EventHandler AkceHandler;

        /// <summary>
        /// Builds the argument from the selected item's code and type; a selected item that is not
        /// a PolozkaKV makes pkv null and this throws.
        /// </summary>
        private AkceKalkulaciArg FireProperty(TypAkce akce)
        {
            PolozkaKV pkv = Kalkulace.Instance.VybranaPolozka as PolozkaKV;
            // The argument is returned so a caller can read it after all handlers have run.
            AkceKalkulaciArg e = new AkceKalkulaciArg(pkv.Kod, akce, pkv.Typ);
            FireProperty(AkceHandler, e);
            return e;
        }
        /// <summary>
        /// With no subscribers nothing happens, and a null argument is replaced by EventArgs.Empty.
        /// </summary>
        private void FireProperty(EventHandler handler, EventArgs e)
        {
            if (handler != null)
            {
                if (e == null)
                {
                    handler(this, EventArgs.Empty);
                }
                else
                {
                    handler(this, e);
                }
            }
        }

        #endregion

        /// <summary>
        /// Changing the performance type can change the quantity; only when it actually changes are
        /// the items below updated.
        /// </summary>
        private void cbTypNV_SelectedValueChanged(object sender, EventArgs e)
        {
            PolozkaKV o = null;

            if (Kalkulace.Instance.VybranaPolozka is PolozkaKV)
            {
                o = Kalkulace.Instance.VybranaPolozka as PolozkaKV;
                // The quantity is captured before the change. Because FireProperty runs its
                // handlers synchronously, any recalculation by the host has finished by the
                // comparison below; for example, 10 becoming 12 updates the items below, while 10
                // staying 10 does not.
                decimal d = o.Mnozstvi;
                // The index of the combo box is stored as the type, so the order of its two items
                // must match the type values.
                o.TypVykon = (byte)cbTypNV.SelectedIndex;
                FireProperty(TypAkce.PKV_Znena_Norma_Vykon);
                if (o.Mnozstvi != d)
                {
                    // Passes true to AktualizujNasledniky, as the handler does for every quantity
                    // change.
                    o.AktualizujNasledniky(true);
                }
            }
        }

        /// <summary>
        /// Both unit fields raise the same action after validation, so the host recalculates the
        /// same way whichever field was edited.
        /// </summary>
        private void c1tbJHm1_Validated(object sender, EventArgs e)
        {
            FireProperty(TypAkce.PKV_Zmena_Jhm);
        }

        private void c1tbJHm2_Validated(object sender, EventArgs e)
        {
            FireProperty(TypAkce.PKV_Zmena_Jhm);
        }

        /// <summary>
        /// The host handles supplier selection, since this control only raises
        /// PKV_Vlozit_Dodavatele.
        /// </summary>
        private void ucAutoLookUp_Investor_OnThreeDotButtonClick(object sender)
        {
            FireProperty(TypAkce.PKV_Vlozit_Dodavatele);
        }

        private void ucAutoLookUpTypPKV_OnKodXChanged(object zdroj)
        {
            // An emptied type lookup is not accepted: the previous code is written back and
            // nothing else in this handler runs for that change.
            if (ucAutoLookUpTypPKVec.likeTextBox.KodX == DBNull.Value || ucAutoLookUpTypPKVec.likeTextBox.KodX == null)
            {
                ucAutoLookUpTypPKVec.likeTextBox.KodX = oldPKVkod;
                return;
            }

            // The old type must be read before oldPKVkod is overwritten, because the supplier
            // reset below compares the previous type with the new one.
            TypPKV_C_KV_TYPY typStary = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV(oldPKVkod);
            // The new code is cast to int, so KodX is expected to hold an int once it is not
            // empty.
            oldPKVkod = (int)ucAutoLookUpTypPKVec.likeTextBox.KodX;
            TypPKV_C_KV_TYPY typNovy = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV(oldPKVkod);
            // The supplier lookup switches its code list to match the type, so a subcontract type
            // offers subcontractors and every other type offers suppliers.
            if (typNovy == TypPKV_C_KV_TYPY.Subdodavky)
                ucAutoLookUp_Investor.typCiselniku = TypCiselnika.Subdodavatele;
            else
                ucAutoLookUp_Investor.typCiselniku = TypCiselnika.Dodavatel;
            // While SetDataBinding is running, the type code arrives from the bound item, so the
            // stored supplier must not be cleared; the reset applies only to a user change.
            if (!_data_bindingovano)
            {
                // Moving into or out of the subcontract type clears the supplier in the lookup and
                // sets the item's Dodavatel_Kod to -1, because the chosen code belongs to the
                // other list.
                if (typStary == TypPKV_C_KV_TYPY.Subdodavky || typNovy == TypPKV_C_KV_TYPY.Subdodavky)
                {
                    ucAutoLookUp_Investor.likeTextBox.KodX = DBNull.Value;
                    ((Kalkulace.Instance.VybranaPolozka as PolozkaKV)).Dodavatel_Kod = -1;
                }
            }
            // A type code of -1 means no type, so the button that fills in used items is disabled.
            if ((int)ucAutoLookUpTypPKVec.likeTextBox.KodX == -1)
            {
                btnDoplneni.Enabled = false;
            }
            else
            {
                btnDoplneni.Enabled = true;
            }
        }

        /// <summary>
        /// A code request from the data source is raised only when a user changes the code; blanks
        /// at either end are ignored in the comparison.
        /// </summary>
        private void tbZnacka_Validated(object sender, EventArgs e)
        {
            // For example, a loaded "AB " and a typed "AB" count as equal and raise nothing, while
            // "AB" changed to "AC" raises PKV_Dotahnout_Z_Datovky_Automaticky.
            if (!_data_bindingovano && _posledniZnacka.Trim() != tbZnacka.Text.Trim())
            {
                FireProperty(TypAkce.PKV_Dotahnout_Z_Datovky_Automaticky);
            }
        }

        /// <summary>
        /// Enter acts like Tab and moves focus to the next field.
        /// </summary>
        void textboxy_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return produced by Enter. SendKeys queues a Tab to the
            // active window, and e.Handled is not set, so the control still receives the key
            // press.
            if (e.KeyChar == 13)
                SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Runs the fill of used items in the breakdown tree for the selected item's code, then
        /// refreshes the calculation. The refresh must come second so that it shows the result of
        /// the fill.
        /// </summary>
        private void btnDoplneni_Click(object sender, EventArgs e)
        {
            PolozkaKV o = Kalkulace.Instance.VybranaPolozka as PolozkaKV;
            ucUdaje.PR.Aktualni.PolRozp.ucPRUdaje.ucStromRozpadu1.VyvolaniDoplneni(o.Kod);
            ucUdaje.PR.Aktualni.PolRozp.ucPRUdaje.RefreshKalkulace();
        }

        /// <summary>
        /// Set only in SetDataBinding and read by AktivujPrvkyPodleTypu to lock both date pickers.
        /// </summary>
        private bool NemenitDatumy;
        
        /// <summary>
        /// Opens the measurement dialog with the item's stored factor measurement XML. The dialog
        /// is disposed by the using block whichever way it closes.
        /// </summary>
        private void CalcFaktor_ButtonClick(object sender, EventArgs e)
        {
            PolozkaKV o = Kalkulace.Instance.VybranaPolozka as PolozkaKV;
            using (AspeClient.Rozpocet.ucUdaje.PR.Rozpad.frmVykazVymer f = new AspeClient.Rozpocet.ucUdaje.PR.Rozpad.frmVykazVymer())
            {
                // The title joins the localised factor label with the item's name as built by
                // VratNazev from its code and name.
                f.Text = StringResource.GetString("strFactor") + " " + Kalkulace.Instance.VratNazev(o.Znacka, o.Nazev);
                f._vykazVymer.Xml = o.VymeraFaktor;
                // Six decimal places are used both for the factor and for the norm.
                f.PocetDesetinnychMist = 6;
                // The value is kept only when the dialog is confirmed and the text was edited;
                // cancelling leaves the factor and its measurement as they were.
                if (f.ShowDialog() == DialogResult.OK && f._vykazVymer.TextZmenen)
                {
                    o.VymeraFaktor = f._vykazVymer.Xml;
                    // A NaN result means the measurement gave no number, so the box is shown as
                    // not filled with a value of zero while the measurement text is still saved.
                    if (!double.IsNaN(f._vykazVymer.PosledniVysledek))
                    {
                        o.Faktor = (decimal)f._vykazVymer.PosledniVysledek;
                        calcFaktor.AspeNumericTextBox.EmptyORFull = true;
                        calcFaktor.IsFull = true;
                        // The box value is set directly as well as the item's Faktor, so it shows
                        // the result at once, and focus returns to the calculator box.
                        calcFaktor.AspeNumericTextBox.DecimalValue = o.Faktor;
                        calcFaktor.Focus();
                    }
                    else
                    {
                        calcFaktor.AspeNumericTextBox.EmptyORFull = false;
                        calcFaktor.IsFull = false;
                        calcFaktor.AspeNumericTextBox.DecimalValue = 0.0M;
                        calcFaktor.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Works like CalcFaktor_ButtonClick but reads and writes the item's VymeraNV and
        /// NormaVykon, with the localised strNV label in the title.
        /// </summary>
        private void CalcNormaVykon_ButtonClick(object sender, EventArgs e)
        {
            PolozkaKV o = Kalkulace.Instance.VybranaPolozka as PolozkaKV;
            using (AspeClient.Rozpocet.ucUdaje.PR.Rozpad.frmVykazVymer f = new AspeClient.Rozpocet.ucUdaje.PR.Rozpad.frmVykazVymer())
            {
                f.Text = StringResource.GetString("strNV") + " " + Kalkulace.Instance.VratNazev(o.Znacka, o.Nazev);
                f._vykazVymer.Xml = o.VymeraNV;
                f.PocetDesetinnychMist = 6;
                // Same rules as the factor: only a confirmed and edited measurement is saved, and
                // a NaN result shows the norm as not filled with zero.
                if (f.ShowDialog() == DialogResult.OK && f._vykazVymer.TextZmenen)
                {
                    o.VymeraNV = f._vykazVymer.Xml;
                    if (!double.IsNaN(f._vykazVymer.PosledniVysledek))
                    {
                        o.NormaVykon = (decimal)f._vykazVymer.PosledniVysledek;
                        calcNormaVykon.AspeNumericTextBox.EmptyORFull = true;
                        calcNormaVykon.IsFull = true;
                        // The norm box gets the new value directly, and focus returns to it.
                        calcNormaVykon.AspeNumericTextBox.DecimalValue = o.NormaVykon;
                        calcNormaVykon.Focus();
                    }
                    else
                    {
                        calcNormaVykon.AspeNumericTextBox.EmptyORFull = false;
                        calcNormaVykon.IsFull = false;
                        calcNormaVykon.AspeNumericTextBox.DecimalValue = 0.0M;
                        calcNormaVykon.Focus();
                    }
                }
            }
        }
    }
}
