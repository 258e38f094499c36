/*
 * A user control that shows the current calculation item from Kalkulace.Instance.AktualniPolozka
 * and reports the user's edits back to its host. SetDataBinding rebinds every field to that item,
 * and Enablovani sets which fields are visible and editable. Validated and CheckedChanged handlers
 * route through FireProperty(TypAkce), which raises AkceHandler only when the item's Zmena flag is
 * set and then clears the flag. The same AkceHandler event also carries an AkceEnablovani argument
 * during Enablovani, so a handler must tell the two argument types apart. Pressing Enter in the
 * editable numeric fields moves focus on as Tab does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Input;

using AspeClient.Tools;
using QuareNia.Tools;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.Rozpocet
{
   /// <summary>
   /// Usercontrol zobrazujici atributy aktualni polozky (session Kalkulace)
   /// </summary>
   public class ucUdajePolozky : AldemexBaseControl
   {
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label8;
      private AspeDateTimePicker dtZahajeni;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.Label label17;
      private System.Windows.Forms.Label label18;
      private System.Windows.Forms.Label label19;
      private System.Windows.Forms.Label label20;
      private AspeTextBox tbPolozka;
      private AspeTextBox tbPolozkaVar;
      private AspeTextBox2 tbNazev;
      /// <summary>
      /// The editable quantity field; Enablovani makes it read-only when the host's flag says so or
      /// when the variant is approved.
      /// </summary>
      private C1ExTextBox c1tbMnozstvi;
      private System.Windows.Forms.CheckBox cbVykon;
      private AspeDateTimePicker dtDokonceni;
      private C1ExTextBox c1tbHmotnostNaJednotku;
      private C1ExTextBox c1tbHmotnostCelkem;
      private C1ExTextBox c1tbSutNaJednotku;
      private C1ExTextBox c1tbSutCelkem;
      /// <summary>
      /// Fixed-price switch; its handler unlocks the two unit price fields while it is checked.
      /// </summary>
      private System.Windows.Forms.CheckBox cbFix;
      private C1ExTextBox c1tbJOCMena;
      private C1ExTextBox c1tbOCMena;
      private C1ExTextBox c1tbJOC;
      private C1ExTextBox c1tbJMarze;
      private C1ExTextBox c1tbJNC;
      private C1ExTextBox c1tbOC;
      private AspeTextBox tbTrvani;
      private C1ExTextBox c1tbNaDen;
      private C1ExTextBox c1tbMarze;
      private C1ExTextBox c1tbNC;
      private C1ExTextBox c1tbDoba;
      private System.Windows.Forms.Label label25;
      private ucAutoLookUpTextBox ucAutoLookUptbMJ;
      /// <summary>
      /// A composite field whose inner numeric box holds the value; the constructor wires that
      /// inner box's events because the designer sees only the outer control.
      /// </summary>
      private AspeCalcButtonTextBox calcVykon;
      private AspeExpander aldemexExpander1;
      private System.Windows.Forms.Label label21;
      private System.Windows.Forms.Label label24;
      private System.Windows.Forms.Label label23;
      /// <summary>
      /// Nested inside aldemexExpander1, so its collapsed state changes the outer expander's
      /// height.
      /// </summary>
      private AspeExpander aldemexExpander2;
      private System.Windows.Forms.Label label27;
      private System.Windows.Forms.Label label26;
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Carries AkceKalkulaciArg for reported edits and AkceEnablovani when Enablovani asks the
      /// host which fields may be edited.
      /// </summary>
      public event EventHandler AkceHandler;

      /// <summary>
      /// Konstruktor
      /// </summary>
      public ucUdajePolozky()
      {
         // Must run first, since the next lines subscribe to events of calcVykon, which it
         // creates.
         InitializeComponent();

         //TextBoxy prebirani enterem

         calcVykon.AspeNumericTextBox.KeyPress += new KeyPressEventHandler(textboxy_KeyPress);
         calcVykon.AspeNumericTextBox.Validated += new EventHandler(c1tbVykon_Validated);
         // The button reports PR_Vykon_Vymera and then re-runs Enablovani.
         calcVykon.ButtonClick += new EventHandler(btnFaktor_Click);

         // Formats come from the calculation settings at run time. In the designer they keep the
         // empty formats set during initialization.
         if (!this.DesignMode)
         {
            //vsechny C1ExTextBox - nastavit format pro zobrazeni desetinnych dat
            c1tbOCMena.CustomFormat = c1tbOC.CustomFormat = c1tbJOCMena.CustomFormat = c1tbJOC.CustomFormat = c1tbJMarze.CustomFormat = c1tbJNC.CustomFormat = c1tbNC.CustomFormat = c1tbMarze.CustomFormat = Kalkulace.Instance.CustomFormatCena;
            // Price fields share the price format and the quantity, weight and per-day fields
            // share the quantity format; c1tbDoba keeps its designer format "########0.00", so 3.5
            // shows as 3.50.
            c1tbSutCelkem.CustomFormat = c1tbNaDen.CustomFormat = c1tbSutNaJednotku.CustomFormat = c1tbHmotnostCelkem.CustomFormat = c1tbHmotnostNaJednotku.CustomFormat = c1tbMnozstvi.CustomFormat = Kalkulace.Instance.CustomFormatMnoztviPR;
            if (StringResource.Harmonogram)
            {
               label1.Text = StringResource.GetString("strBudgetItem");
            }
         }
      }

      /// <summary>
      /// Uvolneni prostredku
      /// </summary>
      /// <param name="disposing"></param>
      protected override void Dispose(bool disposing)
      {
         // Components are released only on an explicit Dispose, not from a finalizer pass.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Price, weight and total fields start read-only and out of the Tab order. Only JOC and
      /// JOCMena are unlocked later, by the fixed-price checkbox.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucUdajePolozky));
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.cbVykon = new System.Windows.Forms.CheckBox();
         this.label7 = new System.Windows.Forms.Label();
         this.label8 = new System.Windows.Forms.Label();
         this.label9 = new System.Windows.Forms.Label();
         this.label10 = new System.Windows.Forms.Label();
         this.label11 = new System.Windows.Forms.Label();
         this.label12 = new System.Windows.Forms.Label();
         this.c1tbHmotnostNaJednotku = new C1ExTextBox();
         this.c1tbHmotnostCelkem = new C1ExTextBox();
         this.c1tbSutNaJednotku = new C1ExTextBox();
         this.c1tbSutCelkem = new C1ExTextBox();
         this.cbFix = new System.Windows.Forms.CheckBox();
         this.label15 = new System.Windows.Forms.Label();
         this.label18 = new System.Windows.Forms.Label();
         this.label17 = new System.Windows.Forms.Label();
         this.c1tbJNC = new C1ExTextBox();
         this.c1tbJMarze = new C1ExTextBox();
         this.c1tbJOC = new C1ExTextBox();
         this.c1tbNC = new C1ExTextBox();
         this.c1tbMarze = new C1ExTextBox();
         this.c1tbOC = new C1ExTextBox();
         this.c1tbJOCMena = new C1ExTextBox();
         this.c1tbOCMena = new C1ExTextBox();
         this.label19 = new System.Windows.Forms.Label();
         this.label20 = new System.Windows.Forms.Label();
         this.label25 = new System.Windows.Forms.Label();
         this.ucAutoLookUptbMJ = new ucAutoLookUpTextBox();
         this.calcVykon = new AspeCalcButtonTextBox();
         this.c1tbDoba = new C1ExTextBox();
         this.tbPolozka = new AspeTextBox();
         this.tbPolozkaVar = new AspeTextBox();
         this.tbNazev = new AspeTextBox2();
         this.c1tbMnozstvi = new C1ExTextBox();
         this.dtZahajeni = new AspeDateTimePicker();
         this.dtDokonceni = new AspeDateTimePicker();
         this.tbTrvani = new AspeTextBox();
         this.c1tbNaDen = new C1ExTextBox();
         this.aldemexExpander1 = new AspeExpander();
         this.label27 = new System.Windows.Forms.Label();
         this.label26 = new System.Windows.Forms.Label();
         this.aldemexExpander2 = new AspeExpander();
         this.label24 = new System.Windows.Forms.Label();
         this.label23 = new System.Windows.Forms.Label();
         this.label21 = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbHmotnostNaJednotku)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbHmotnostCelkem)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbSutNaJednotku)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbSutCelkem)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbJNC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbJMarze)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbJOC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbNC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbMarze)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbOC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbJOCMena)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbOCMena)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbDoba)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstvi)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dtZahajeni)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dtDokonceni)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbNaDen)).BeginInit();
         this.aldemexExpander1.SuspendLayout();
         this.aldemexExpander2.SuspendLayout();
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
         // cbVykon
         // 
         resources.ApplyResources(this.cbVykon, "cbVykon");
         this.cbVykon.Name = "cbVykon";
         this.helpProvider.SetShowHelp(this.cbVykon, ((bool)(resources.GetObject("cbVykon.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.cbVykon, resources.GetString("cbVykon.ToolTipTitle"));
         this.cbVykon.CheckedChanged += new System.EventHandler(this.cbVykon_CheckedChanged);
         // 
         // label7
         // 
         resources.ApplyResources(this.label7, "label7");
         this.label7.Name = "label7";
         this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
         // 
         // label8
         // 
         resources.ApplyResources(this.label8, "label8");
         this.label8.Name = "label8";
         this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
         // 
         // label9
         // 
         resources.ApplyResources(this.label9, "label9");
         this.label9.Name = "label9";
         this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
         // 
         // label10
         // 
         resources.ApplyResources(this.label10, "label10");
         this.label10.Name = "label10";
         this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
         // 
         // label11
         // 
         resources.ApplyResources(this.label11, "label11");
         this.label11.Name = "label11";
         this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
         // 
         // label12
         // 
         resources.ApplyResources(this.label12, "label12");
         this.label12.Name = "label12";
         this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
         // 
         // c1tbHmotnostNaJednotku
         // 
         this.c1tbHmotnostNaJednotku.AcceptsTab = false;
         this.c1tbHmotnostNaJednotku.AllowDbNull = true;
         resources.ApplyResources(this.c1tbHmotnostNaJednotku, "c1tbHmotnostNaJednotku");
         this.c1tbHmotnostNaJednotku.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbHmotnostNaJednotku.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbHmotnostNaJednotku.CaseSensitive = false;
         this.c1tbHmotnostNaJednotku.CopyWithLiterals = true;
         this.c1tbHmotnostNaJednotku.Culture = 0;
         this.c1tbHmotnostNaJednotku.CurrentTimeZone = true;
         this.c1tbHmotnostNaJednotku.CustomFormat = "";
         this.c1tbHmotnostNaJednotku.DataSource = null;
         this.c1tbHmotnostNaJednotku.DataType = typeof(decimal);
         this.c1tbHmotnostNaJednotku.DateTimeInput = true;
         this.c1tbHmotnostNaJednotku.EditMask = null;
         this.c1tbHmotnostNaJednotku.EmptyAsNull = false;
         this.c1tbHmotnostNaJednotku.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbHmotnostNaJednotku.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbHmotnostNaJednotku.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbHmotnostNaJednotku.MaxLength = 32767;
         this.c1tbHmotnostNaJednotku.Multiline = false;
         this.c1tbHmotnostNaJednotku.Name = "c1tbHmotnostNaJednotku";
         this.c1tbHmotnostNaJednotku.NullText = "";
         this.c1tbHmotnostNaJednotku.PasswordChar = '\0';
         this.c1tbHmotnostNaJednotku.PovinnePole = false;
         this.c1tbHmotnostNaJednotku.ReadOnly = true;
         this.c1tbHmotnostNaJednotku.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbHmotnostNaJednotku, ((bool)(resources.GetObject("c1tbHmotnostNaJednotku.ShowHelp"))));
         this.c1tbHmotnostNaJednotku.TabStop = false;
         this.c1tbHmotnostNaJednotku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbHmotnostNaJednotku, resources.GetString("c1tbHmotnostNaJednotku.ToolTipTitle"));
         this.c1tbHmotnostNaJednotku.TrimEnd = true;
         this.c1tbHmotnostNaJednotku.TrimStart = false;
         this.c1tbHmotnostNaJednotku.UserCultureOverride = true;
         this.c1tbHmotnostNaJednotku.Value = resources.GetObject("c1tbHmotnostNaJednotku.Value");
         this.c1tbHmotnostNaJednotku.WordWrap = true;
         // 
         // c1tbHmotnostCelkem
         // 
         this.c1tbHmotnostCelkem.AcceptsTab = false;
         this.c1tbHmotnostCelkem.AllowDbNull = true;
         resources.ApplyResources(this.c1tbHmotnostCelkem, "c1tbHmotnostCelkem");
         this.c1tbHmotnostCelkem.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbHmotnostCelkem.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbHmotnostCelkem.CaseSensitive = false;
         this.c1tbHmotnostCelkem.CopyWithLiterals = true;
         this.c1tbHmotnostCelkem.Culture = 0;
         this.c1tbHmotnostCelkem.CurrentTimeZone = true;
         this.c1tbHmotnostCelkem.CustomFormat = "";
         this.c1tbHmotnostCelkem.DataSource = null;
         this.c1tbHmotnostCelkem.DataType = typeof(decimal);
         this.c1tbHmotnostCelkem.DateTimeInput = true;
         this.c1tbHmotnostCelkem.EditMask = null;
         this.c1tbHmotnostCelkem.EmptyAsNull = false;
         this.c1tbHmotnostCelkem.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbHmotnostCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbHmotnostCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbHmotnostCelkem.MaxLength = 32767;
         this.c1tbHmotnostCelkem.Multiline = false;
         this.c1tbHmotnostCelkem.Name = "c1tbHmotnostCelkem";
         this.c1tbHmotnostCelkem.NullText = "";
         this.c1tbHmotnostCelkem.PasswordChar = '\0';
         this.c1tbHmotnostCelkem.PovinnePole = false;
         this.c1tbHmotnostCelkem.ReadOnly = true;
         this.c1tbHmotnostCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbHmotnostCelkem, ((bool)(resources.GetObject("c1tbHmotnostCelkem.ShowHelp"))));
         this.c1tbHmotnostCelkem.TabStop = false;
         this.c1tbHmotnostCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbHmotnostCelkem, resources.GetString("c1tbHmotnostCelkem.ToolTipTitle"));
         this.c1tbHmotnostCelkem.TrimEnd = true;
         this.c1tbHmotnostCelkem.TrimStart = false;
         this.c1tbHmotnostCelkem.UserCultureOverride = true;
         this.c1tbHmotnostCelkem.Value = resources.GetObject("c1tbHmotnostCelkem.Value");
         this.c1tbHmotnostCelkem.WordWrap = true;
         // 
         // c1tbSutNaJednotku
         // 
         this.c1tbSutNaJednotku.AcceptsTab = false;
         this.c1tbSutNaJednotku.AllowDbNull = true;
         resources.ApplyResources(this.c1tbSutNaJednotku, "c1tbSutNaJednotku");
         this.c1tbSutNaJednotku.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbSutNaJednotku.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbSutNaJednotku.CaseSensitive = false;
         this.c1tbSutNaJednotku.CopyWithLiterals = true;
         this.c1tbSutNaJednotku.Culture = 0;
         this.c1tbSutNaJednotku.CurrentTimeZone = true;
         this.c1tbSutNaJednotku.CustomFormat = "";
         this.c1tbSutNaJednotku.DataSource = null;
         this.c1tbSutNaJednotku.DataType = typeof(decimal);
         this.c1tbSutNaJednotku.DateTimeInput = true;
         this.c1tbSutNaJednotku.EditMask = null;
         this.c1tbSutNaJednotku.EmptyAsNull = false;
         this.c1tbSutNaJednotku.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbSutNaJednotku.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbSutNaJednotku.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbSutNaJednotku.MaxLength = 32767;
         this.c1tbSutNaJednotku.Multiline = false;
         this.c1tbSutNaJednotku.Name = "c1tbSutNaJednotku";
         this.c1tbSutNaJednotku.NullText = "";
         this.c1tbSutNaJednotku.PasswordChar = '\0';
         this.c1tbSutNaJednotku.PovinnePole = false;
         this.c1tbSutNaJednotku.ReadOnly = true;
         this.c1tbSutNaJednotku.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbSutNaJednotku, ((bool)(resources.GetObject("c1tbSutNaJednotku.ShowHelp"))));
         this.c1tbSutNaJednotku.TabStop = false;
         this.c1tbSutNaJednotku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbSutNaJednotku, resources.GetString("c1tbSutNaJednotku.ToolTipTitle"));
         this.c1tbSutNaJednotku.TrimEnd = true;
         this.c1tbSutNaJednotku.TrimStart = false;
         this.c1tbSutNaJednotku.UserCultureOverride = true;
         this.c1tbSutNaJednotku.Value = resources.GetObject("c1tbSutNaJednotku.Value");
         this.c1tbSutNaJednotku.WordWrap = true;
         // 
         // c1tbSutCelkem
         // 
         this.c1tbSutCelkem.AcceptsTab = false;
         this.c1tbSutCelkem.AllowDbNull = true;
         resources.ApplyResources(this.c1tbSutCelkem, "c1tbSutCelkem");
         this.c1tbSutCelkem.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbSutCelkem.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbSutCelkem.CaseSensitive = false;
         this.c1tbSutCelkem.CopyWithLiterals = true;
         this.c1tbSutCelkem.Culture = 0;
         this.c1tbSutCelkem.CurrentTimeZone = true;
         this.c1tbSutCelkem.CustomFormat = "";
         this.c1tbSutCelkem.DataSource = null;
         this.c1tbSutCelkem.DataType = typeof(decimal);
         this.c1tbSutCelkem.DateTimeInput = true;
         this.c1tbSutCelkem.EditMask = null;
         this.c1tbSutCelkem.EmptyAsNull = false;
         this.c1tbSutCelkem.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbSutCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbSutCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbSutCelkem.MaxLength = 32767;
         this.c1tbSutCelkem.Multiline = false;
         this.c1tbSutCelkem.Name = "c1tbSutCelkem";
         this.c1tbSutCelkem.NullText = "";
         this.c1tbSutCelkem.PasswordChar = '\0';
         this.c1tbSutCelkem.PovinnePole = false;
         this.c1tbSutCelkem.ReadOnly = true;
         this.c1tbSutCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbSutCelkem, ((bool)(resources.GetObject("c1tbSutCelkem.ShowHelp"))));
         this.c1tbSutCelkem.TabStop = false;
         this.c1tbSutCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbSutCelkem, resources.GetString("c1tbSutCelkem.ToolTipTitle"));
         this.c1tbSutCelkem.TrimEnd = true;
         this.c1tbSutCelkem.TrimStart = false;
         this.c1tbSutCelkem.UserCultureOverride = true;
         this.c1tbSutCelkem.Value = resources.GetObject("c1tbSutCelkem.Value");
         this.c1tbSutCelkem.WordWrap = true;
         // 
         // cbFix
         // 
         resources.ApplyResources(this.cbFix, "cbFix");
         this.cbFix.Name = "cbFix";
         this.helpProvider.SetShowHelp(this.cbFix, ((bool)(resources.GetObject("cbFix.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.cbFix, resources.GetString("cbFix.ToolTipTitle"));
         this.cbFix.CheckedChanged += new System.EventHandler(this.cbFix_CheckedChanged);
         // 
         // label15
         // 
         resources.ApplyResources(this.label15, "label15");
         this.label15.Name = "label15";
         this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
         // 
         // label18
         // 
         resources.ApplyResources(this.label18, "label18");
         this.label18.Name = "label18";
         this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
         // 
         // label17
         // 
         resources.ApplyResources(this.label17, "label17");
         this.label17.Name = "label17";
         this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
         // 
         // c1tbJNC
         // 
         this.c1tbJNC.AcceptsTab = false;
         this.c1tbJNC.AllowDbNull = true;
         resources.ApplyResources(this.c1tbJNC, "c1tbJNC");
         this.c1tbJNC.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbJNC.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbJNC.CaseSensitive = false;
         this.c1tbJNC.CopyWithLiterals = true;
         this.c1tbJNC.Culture = 0;
         this.c1tbJNC.CurrentTimeZone = true;
         this.c1tbJNC.CustomFormat = "";
         this.c1tbJNC.DataSource = null;
         this.c1tbJNC.DataType = typeof(decimal);
         this.c1tbJNC.DateTimeInput = true;
         this.c1tbJNC.EditMask = null;
         this.c1tbJNC.EmptyAsNull = false;
         this.c1tbJNC.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbJNC.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbJNC.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbJNC.MaxLength = 32767;
         this.c1tbJNC.Multiline = false;
         this.c1tbJNC.Name = "c1tbJNC";
         this.c1tbJNC.NullText = "";
         this.c1tbJNC.PasswordChar = '\0';
         this.c1tbJNC.PovinnePole = false;
         this.c1tbJNC.ReadOnly = true;
         this.c1tbJNC.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbJNC, ((bool)(resources.GetObject("c1tbJNC.ShowHelp"))));
         this.c1tbJNC.TabStop = false;
         this.c1tbJNC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbJNC, resources.GetString("c1tbJNC.ToolTipTitle"));
         this.c1tbJNC.TrimEnd = true;
         this.c1tbJNC.TrimStart = false;
         this.c1tbJNC.UserCultureOverride = true;
         this.c1tbJNC.Value = resources.GetObject("c1tbJNC.Value");
         this.c1tbJNC.WordWrap = true;
         // 
         // c1tbJMarze
         // 
         this.c1tbJMarze.AcceptsTab = false;
         this.c1tbJMarze.AllowDbNull = true;
         resources.ApplyResources(this.c1tbJMarze, "c1tbJMarze");
         this.c1tbJMarze.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbJMarze.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbJMarze.CaseSensitive = false;
         this.c1tbJMarze.CopyWithLiterals = true;
         this.c1tbJMarze.Culture = 0;
         this.c1tbJMarze.CurrentTimeZone = true;
         this.c1tbJMarze.CustomFormat = "";
         this.c1tbJMarze.DataSource = null;
         this.c1tbJMarze.DataType = typeof(decimal);
         this.c1tbJMarze.DateTimeInput = true;
         this.c1tbJMarze.EditMask = null;
         this.c1tbJMarze.EmptyAsNull = false;
         this.c1tbJMarze.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbJMarze.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbJMarze.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbJMarze.MaxLength = 32767;
         this.c1tbJMarze.Multiline = false;
         this.c1tbJMarze.Name = "c1tbJMarze";
         this.c1tbJMarze.NullText = "";
         this.c1tbJMarze.PasswordChar = '\0';
         this.c1tbJMarze.PovinnePole = false;
         this.c1tbJMarze.ReadOnly = true;
         this.c1tbJMarze.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbJMarze, ((bool)(resources.GetObject("c1tbJMarze.ShowHelp"))));
         this.c1tbJMarze.TabStop = false;
         this.c1tbJMarze.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbJMarze, resources.GetString("c1tbJMarze.ToolTipTitle"));
         this.c1tbJMarze.TrimEnd = true;
         this.c1tbJMarze.TrimStart = false;
         this.c1tbJMarze.UserCultureOverride = true;
         this.c1tbJMarze.Value = resources.GetObject("c1tbJMarze.Value");
         this.c1tbJMarze.WordWrap = true;
         // 
         // c1tbJOC
         // 
         this.c1tbJOC.AcceptsTab = false;
         this.c1tbJOC.AllowDbNull = true;
         resources.ApplyResources(this.c1tbJOC, "c1tbJOC");
         this.c1tbJOC.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbJOC.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbJOC.CaseSensitive = false;
         this.c1tbJOC.CopyWithLiterals = true;
         this.c1tbJOC.Culture = 0;
         this.c1tbJOC.CurrentTimeZone = true;
         this.c1tbJOC.CustomFormat = "";
         this.c1tbJOC.DataSource = null;
         this.c1tbJOC.DataType = typeof(decimal);
         this.c1tbJOC.DateTimeInput = true;
         this.c1tbJOC.EditMask = null;
         this.c1tbJOC.EmptyAsNull = false;
         this.c1tbJOC.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbJOC.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbJOC.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbJOC.MaxLength = 32767;
         this.c1tbJOC.Multiline = false;
         this.c1tbJOC.Name = "c1tbJOC";
         this.c1tbJOC.NullText = "";
         this.c1tbJOC.PasswordChar = '\0';
         this.c1tbJOC.PovinnePole = false;
         this.c1tbJOC.ReadOnly = true;
         this.c1tbJOC.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbJOC, ((bool)(resources.GetObject("c1tbJOC.ShowHelp"))));
         this.c1tbJOC.TabStop = false;
         this.c1tbJOC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbJOC, resources.GetString("c1tbJOC.ToolTipTitle"));
         this.c1tbJOC.TrimEnd = true;
         this.c1tbJOC.TrimStart = false;
         this.c1tbJOC.UserCultureOverride = true;
         this.c1tbJOC.Value = resources.GetObject("c1tbJOC.Value");
         this.c1tbJOC.WordWrap = true;
         this.c1tbJOC.Validated += new System.EventHandler(this.c1tbJOC_Validated);
         // 
         // c1tbNC
         // 
         this.c1tbNC.AcceptsTab = false;
         this.c1tbNC.AllowDbNull = true;
         resources.ApplyResources(this.c1tbNC, "c1tbNC");
         this.c1tbNC.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbNC.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbNC.CaseSensitive = false;
         this.c1tbNC.CopyWithLiterals = true;
         this.c1tbNC.Culture = 0;
         this.c1tbNC.CurrentTimeZone = true;
         this.c1tbNC.CustomFormat = "";
         this.c1tbNC.DataSource = null;
         this.c1tbNC.DataType = typeof(decimal);
         this.c1tbNC.DateTimeInput = true;
         this.c1tbNC.EditMask = null;
         this.c1tbNC.EmptyAsNull = false;
         this.c1tbNC.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbNC.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbNC.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbNC.MaxLength = 32767;
         this.c1tbNC.Multiline = false;
         this.c1tbNC.Name = "c1tbNC";
         this.c1tbNC.NullText = "";
         this.c1tbNC.PasswordChar = '\0';
         this.c1tbNC.PovinnePole = false;
         this.c1tbNC.ReadOnly = true;
         this.c1tbNC.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbNC, ((bool)(resources.GetObject("c1tbNC.ShowHelp"))));
         this.c1tbNC.TabStop = false;
         this.c1tbNC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbNC, resources.GetString("c1tbNC.ToolTipTitle"));
         this.c1tbNC.TrimEnd = true;
         this.c1tbNC.TrimStart = false;
         this.c1tbNC.UserCultureOverride = true;
         this.c1tbNC.Value = resources.GetObject("c1tbNC.Value");
         this.c1tbNC.WordWrap = true;
         // 
         // c1tbMarze
         // 
         this.c1tbMarze.AcceptsTab = false;
         this.c1tbMarze.AllowDbNull = true;
         resources.ApplyResources(this.c1tbMarze, "c1tbMarze");
         this.c1tbMarze.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbMarze.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbMarze.CaseSensitive = false;
         this.c1tbMarze.CopyWithLiterals = true;
         this.c1tbMarze.Culture = 0;
         this.c1tbMarze.CurrentTimeZone = true;
         this.c1tbMarze.CustomFormat = "";
         this.c1tbMarze.DataSource = null;
         this.c1tbMarze.DataType = typeof(decimal);
         this.c1tbMarze.DateTimeInput = true;
         this.c1tbMarze.EditMask = null;
         this.c1tbMarze.EmptyAsNull = false;
         this.c1tbMarze.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbMarze.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbMarze.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbMarze.MaxLength = 32767;
         this.c1tbMarze.Multiline = false;
         this.c1tbMarze.Name = "c1tbMarze";
         this.c1tbMarze.NullText = "";
         this.c1tbMarze.PasswordChar = '\0';
         this.c1tbMarze.PovinnePole = false;
         this.c1tbMarze.ReadOnly = true;
         this.c1tbMarze.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbMarze, ((bool)(resources.GetObject("c1tbMarze.ShowHelp"))));
         this.c1tbMarze.TabStop = false;
         this.c1tbMarze.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbMarze, resources.GetString("c1tbMarze.ToolTipTitle"));
         this.c1tbMarze.TrimEnd = true;
         this.c1tbMarze.TrimStart = false;
         this.c1tbMarze.UserCultureOverride = true;
         this.c1tbMarze.Value = resources.GetObject("c1tbMarze.Value");
         this.c1tbMarze.WordWrap = true;
         // 
         // c1tbOC
         // 
         this.c1tbOC.AcceptsTab = false;
         this.c1tbOC.AllowDbNull = true;
         resources.ApplyResources(this.c1tbOC, "c1tbOC");
         this.c1tbOC.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbOC.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbOC.CaseSensitive = false;
         this.c1tbOC.CopyWithLiterals = true;
         this.c1tbOC.Culture = 0;
         this.c1tbOC.CurrentTimeZone = true;
         this.c1tbOC.CustomFormat = "";
         this.c1tbOC.DataSource = null;
         this.c1tbOC.DataType = typeof(decimal);
         this.c1tbOC.DateTimeInput = true;
         this.c1tbOC.EditMask = null;
         this.c1tbOC.EmptyAsNull = false;
         this.c1tbOC.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbOC.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbOC.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbOC.MaxLength = 32767;
         this.c1tbOC.Multiline = false;
         this.c1tbOC.Name = "c1tbOC";
         this.c1tbOC.NullText = "";
         this.c1tbOC.PasswordChar = '\0';
         this.c1tbOC.PovinnePole = false;
         this.c1tbOC.ReadOnly = true;
         this.c1tbOC.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbOC, ((bool)(resources.GetObject("c1tbOC.ShowHelp"))));
         this.c1tbOC.TabStop = false;
         this.c1tbOC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbOC, resources.GetString("c1tbOC.ToolTipTitle"));
         this.c1tbOC.TrimEnd = true;
         this.c1tbOC.TrimStart = false;
         this.c1tbOC.UserCultureOverride = true;
         this.c1tbOC.Value = resources.GetObject("c1tbOC.Value");
         this.c1tbOC.WordWrap = true;
         // 
         // c1tbJOCMena
         // 
         this.c1tbJOCMena.AcceptsTab = false;
         this.c1tbJOCMena.AllowDbNull = true;
         resources.ApplyResources(this.c1tbJOCMena, "c1tbJOCMena");
         this.c1tbJOCMena.BackColor = System.Drawing.Color.FromArgb(76, 125, 178);
         this.c1tbJOCMena.BorderColor = System.Drawing.Color.FromArgb(88, 177, 199);
         this.c1tbJOCMena.BorderWidth = 2;
         this.c1tbJOCMena.CaseSensitive = false;
         this.c1tbJOCMena.CopyWithLiterals = true;
         this.c1tbJOCMena.Culture = 0;
         this.c1tbJOCMena.CurrentTimeZone = true;
         this.c1tbJOCMena.CustomFormat = "";
         this.c1tbJOCMena.DataSource = null;
         this.c1tbJOCMena.DataType = typeof(decimal);
         this.c1tbJOCMena.DateTimeInput = true;
         this.c1tbJOCMena.EditMask = null;
         this.c1tbJOCMena.EmptyAsNull = false;
         this.c1tbJOCMena.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbJOCMena.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbJOCMena.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbJOCMena.MaxLength = 32767;
         this.c1tbJOCMena.Multiline = false;
         this.c1tbJOCMena.Name = "c1tbJOCMena";
         this.c1tbJOCMena.NullText = "";
         this.c1tbJOCMena.PasswordChar = '\0';
         this.c1tbJOCMena.PovinnePole = false;
         this.c1tbJOCMena.ReadOnly = true;
         this.c1tbJOCMena.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbJOCMena, ((bool)(resources.GetObject("c1tbJOCMena.ShowHelp"))));
         this.c1tbJOCMena.TabStop = false;
         this.c1tbJOCMena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbJOCMena, resources.GetString("c1tbJOCMena.ToolTipTitle"));
         this.c1tbJOCMena.TrimEnd = true;
         this.c1tbJOCMena.TrimStart = false;
         this.c1tbJOCMena.UserCultureOverride = true;
         this.c1tbJOCMena.Value = resources.GetObject("c1tbJOCMena.Value");
         this.c1tbJOCMena.WordWrap = true;
         this.c1tbJOCMena.Validated += new System.EventHandler(this.c1tbJOCMena_Validated);
         // 
         // c1tbOCMena
         // 
         this.c1tbOCMena.AcceptsTab = false;
         this.c1tbOCMena.AllowDbNull = true;
         resources.ApplyResources(this.c1tbOCMena, "c1tbOCMena");
         this.c1tbOCMena.BackColor = System.Drawing.Color.FromArgb(76, 125, 178);
         this.c1tbOCMena.BorderColor = System.Drawing.Color.FromArgb(88, 177, 199);
         this.c1tbOCMena.BorderWidth = 2;
         this.c1tbOCMena.CaseSensitive = false;
         this.c1tbOCMena.CopyWithLiterals = true;
         this.c1tbOCMena.Culture = 0;
         this.c1tbOCMena.CurrentTimeZone = true;
         this.c1tbOCMena.CustomFormat = "";
         this.c1tbOCMena.DataSource = null;
         this.c1tbOCMena.DataType = typeof(decimal);
         this.c1tbOCMena.DateTimeInput = true;
         this.c1tbOCMena.EditMask = null;
         this.c1tbOCMena.EmptyAsNull = false;
         this.c1tbOCMena.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbOCMena.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbOCMena.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbOCMena.MaxLength = 32767;
         this.c1tbOCMena.Multiline = false;
         this.c1tbOCMena.Name = "c1tbOCMena";
         this.c1tbOCMena.NullText = "";
         this.c1tbOCMena.PasswordChar = '\0';
         this.c1tbOCMena.PovinnePole = false;
         this.c1tbOCMena.ReadOnly = true;
         this.c1tbOCMena.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbOCMena, ((bool)(resources.GetObject("c1tbOCMena.ShowHelp"))));
         this.c1tbOCMena.TabStop = false;
         this.c1tbOCMena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbOCMena, resources.GetString("c1tbOCMena.ToolTipTitle"));
         this.c1tbOCMena.TrimEnd = true;
         this.c1tbOCMena.TrimStart = false;
         this.c1tbOCMena.UserCultureOverride = true;
         this.c1tbOCMena.Value = resources.GetObject("c1tbOCMena.Value");
         this.c1tbOCMena.WordWrap = true;
         // 
         // label19
         // 
         resources.ApplyResources(this.label19, "label19");
         this.label19.Name = "label19";
         this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
         // 
         // label20
         // 
         resources.ApplyResources(this.label20, "label20");
         this.label20.Name = "label20";
         this.helpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
         // 
         // label25
         // 
         resources.ApplyResources(this.label25, "label25");
         this.label25.Name = "label25";
         this.helpProvider.SetShowHelp(this.label25, ((bool)(resources.GetObject("label25.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label25, resources.GetString("label25.ToolTipTitle"));
         // 
         // ucAutoLookUptbMJ
         // 
         this.ucAutoLookUptbMJ.BorderColor = System.Drawing.Color.FromArgb(76, 125, 178);
         this.ucAutoLookUptbMJ.BorderWidth = 2;
         this.ucAutoLookUptbMJ.ExpressionFilter = null;
         this.ucAutoLookUptbMJ.FirstBoxWidth = 0;
         resources.ApplyResources(this.ucAutoLookUptbMJ, "ucAutoLookUptbMJ");
         this.ucAutoLookUptbMJ.Name = "ucAutoLookUptbMJ";
         this.ucAutoLookUptbMJ.ReadOnly = false;
         this.ucAutoLookUptbMJ.SecondTextBoxVisible = false;
         this.ucAutoLookUptbMJ.SecondTextExpression = null;
         this.helpProvider.SetShowHelp(this.ucAutoLookUptbMJ, ((bool)(resources.GetObject("ucAutoLookUptbMJ.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.ucAutoLookUptbMJ, resources.GetString("ucAutoLookUptbMJ.ToolTipTitle"));
         this.ucAutoLookUptbMJ.typCiselniku = TypCiselnika.MJ;
         this.ucAutoLookUptbMJ.Validated += new System.EventHandler(this.ucAutoLookUptbMJ_Validated);
         // 
         // calcVykon
         // 
         this.calcVykon.AllowDecimals = true;
         this.calcVykon.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.calcVykon.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.calcVykon.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("calcVykon.ButtonIcon")));
         resources.ApplyResources(this.calcVykon, "calcVykon");
         this.calcVykon.IsFull = false;
         this.calcVykon.Name = "calcVykon";
         this.helpProvider.SetShowHelp(this.calcVykon, ((bool)(resources.GetObject("calcVykon.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.calcVykon, resources.GetString("calcVykon.ToolTipTitle"));
         // 
         // c1tbDoba
         // 
         this.c1tbDoba.AcceptsTab = false;
         this.c1tbDoba.AllowDbNull = true;
         resources.ApplyResources(this.c1tbDoba, "c1tbDoba");
         this.c1tbDoba.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbDoba.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbDoba.CaseSensitive = false;
         this.c1tbDoba.CopyWithLiterals = true;
         this.c1tbDoba.Culture = 0;
         this.c1tbDoba.CurrentTimeZone = true;
         this.c1tbDoba.CustomFormat = "########0.00";
         this.c1tbDoba.DataSource = null;
         this.c1tbDoba.DataType = typeof(decimal);
         this.c1tbDoba.DateTimeInput = true;
         this.c1tbDoba.EditMask = null;
         this.c1tbDoba.EmptyAsNull = false;
         this.c1tbDoba.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbDoba.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbDoba.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbDoba.MaxLength = 32767;
         this.c1tbDoba.Multiline = false;
         this.c1tbDoba.Name = "c1tbDoba";
         this.c1tbDoba.NullText = "";
         this.c1tbDoba.PasswordChar = '\0';
         this.c1tbDoba.PovinnePole = false;
         this.c1tbDoba.ReadOnly = false;
         this.c1tbDoba.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbDoba, ((bool)(resources.GetObject("c1tbDoba.ShowHelp"))));
         this.c1tbDoba.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
         this.toolTip.SetToolTipTitle(this.c1tbDoba, resources.GetString("c1tbDoba.ToolTipTitle"));
         this.c1tbDoba.TrimEnd = true;
         this.c1tbDoba.TrimStart = false;
         this.c1tbDoba.UserCultureOverride = true;
         this.c1tbDoba.Value = resources.GetObject("c1tbDoba.Value");
         this.c1tbDoba.WordWrap = true;
         this.c1tbDoba.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textboxy_KeyPress);
         this.c1tbDoba.Validated += new System.EventHandler(this.c1tbDoba_Validated);
         // 
         // tbPolozka
         // 
         resources.ApplyResources(this.tbPolozka, "tbPolozka");
         this.tbPolozka.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.tbPolozka.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.tbPolozka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
         this.tbPolozka.EmptyORFull = true;
         this.tbPolozka.ForeColor = System.Drawing.SystemColors.WindowText;
         this.tbPolozka.MaxLength = 32767;
         this.tbPolozka.Multiline = false;
         this.tbPolozka.Name = "tbPolozka";
         this.tbPolozka.PasswordChar = '\0';
         this.tbPolozka.PovinnePole = false;
         this.tbPolozka.ReadOnly = true;
         this.tbPolozka.SelectionStart = 0;
         this.helpProvider.SetShowHelp(this.tbPolozka, ((bool)(resources.GetObject("tbPolozka.ShowHelp"))));
         this.tbPolozka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
         this.tbPolozka.TextBoxColor = System.Drawing.SystemColors.Control;
         this.toolTip.SetToolTipTitle(this.tbPolozka, resources.GetString("tbPolozka.ToolTipTitle"));
         // 
         // tbPolozkaVar
         // 
         resources.ApplyResources(this.tbPolozkaVar, "tbPolozkaVar");
         this.tbPolozkaVar.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.tbPolozkaVar.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.tbPolozkaVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
         this.tbPolozkaVar.EmptyORFull = true;
         this.tbPolozkaVar.ForeColor = System.Drawing.SystemColors.WindowText;
         this.tbPolozkaVar.MaxLength = 32767;
         this.tbPolozkaVar.Multiline = false;
         this.tbPolozkaVar.Name = "tbPolozkaVar";
         this.tbPolozkaVar.PasswordChar = '\0';
         this.tbPolozkaVar.PovinnePole = false;
         this.tbPolozkaVar.ReadOnly = true;
         this.tbPolozkaVar.SelectionStart = 0;
         this.helpProvider.SetShowHelp(this.tbPolozkaVar, ((bool)(resources.GetObject("tbPolozkaVar.ShowHelp"))));
         this.tbPolozkaVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
         this.tbPolozkaVar.TextBoxColor = System.Drawing.SystemColors.Control;
         this.toolTip.SetToolTipTitle(this.tbPolozkaVar, resources.GetString("tbPolozkaVar.ToolTipTitle"));
         // 
         // tbNazev
         // 
         resources.ApplyResources(this.tbNazev, "tbNazev");
         this.tbNazev.BackColor = System.Drawing.Color.FromArgb(76, 125, 178);
         this.tbNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
         this.tbNazev.EmptyORFull = true;
         this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
         this.tbNazev.MaxLength = 32767;
         this.tbNazev.Multiline = false;
         this.tbNazev.Name = "tbNazev";
         this.tbNazev.PovinnePole = false;
         this.tbNazev.ReadOnly = true;
         this.tbNazev.SelectionStart = 0;
         this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
         this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
         this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
         // 
         // c1tbMnozstvi
         // 
         this.c1tbMnozstvi.AcceptsTab = false;
         this.c1tbMnozstvi.AllowDbNull = true;
         resources.ApplyResources(this.c1tbMnozstvi, "c1tbMnozstvi");
         this.c1tbMnozstvi.BackColor = System.Drawing.Color.FromArgb(76, 125, 178);
         this.c1tbMnozstvi.BorderColor = System.Drawing.Color.FromArgb(88, 177, 199);
         this.c1tbMnozstvi.BorderWidth = 2;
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
         this.c1tbMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
         this.c1tbMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
         this.c1tbMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
         this.c1tbMnozstvi.MaxLength = 32767;
         this.c1tbMnozstvi.Multiline = false;
         this.c1tbMnozstvi.Name = "c1tbMnozstvi";
         this.c1tbMnozstvi.NullText = "";
         this.c1tbMnozstvi.PasswordChar = '\0';
         this.c1tbMnozstvi.PovinnePole = false;
         this.c1tbMnozstvi.ReadOnly = false;
         this.c1tbMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
         this.helpProvider.SetShowHelp(this.c1tbMnozstvi, ((bool)(resources.GetObject("c1tbMnozstvi.ShowHelp"))));
         this.c1tbMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.toolTip.SetToolTipTitle(this.c1tbMnozstvi, resources.GetString("c1tbMnozstvi.ToolTipTitle"));
         this.c1tbMnozstvi.TrimEnd = true;
         this.c1tbMnozstvi.TrimStart = false;
         this.c1tbMnozstvi.UserCultureOverride = true;
         this.c1tbMnozstvi.Value = resources.GetObject("c1tbMnozstvi.Value");
         this.c1tbMnozstvi.WordWrap = true;
         this.c1tbMnozstvi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textboxy_KeyPress);
         this.c1tbMnozstvi.Validated += new System.EventHandler(this.c1tbMnozstvi_Validated);
         // 
         // dtZahajeni
         // 
         this.dtZahajeni.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.dtZahajeni.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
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
         this.dtZahajeni.Value = new System.DateTime(2015, 9, 7, 13, 12, 29, 970);
         // 
         // dtDokonceni
         // 
         this.dtDokonceni.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.dtDokonceni.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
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
         this.dtDokonceni.Value = new System.DateTime(2015, 9, 7, 13, 12, 29, 975);
         // 
         // tbTrvani
         // 
         resources.ApplyResources(this.tbTrvani, "tbTrvani");
         this.tbTrvani.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.tbTrvani.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.tbTrvani.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
         this.tbTrvani.EmptyORFull = true;
         this.tbTrvani.ForeColor = System.Drawing.SystemColors.WindowText;
         this.tbTrvani.MaxLength = 32767;
         this.tbTrvani.Multiline = false;
         this.tbTrvani.Name = "tbTrvani";
         this.tbTrvani.PasswordChar = '\0';
         this.tbTrvani.PovinnePole = false;
         this.tbTrvani.ReadOnly = true;
         this.tbTrvani.SelectionStart = 0;
         this.helpProvider.SetShowHelp(this.tbTrvani, ((bool)(resources.GetObject("tbTrvani.ShowHelp"))));
         this.tbTrvani.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
         this.tbTrvani.TextBoxColor = System.Drawing.SystemColors.Control;
         this.toolTip.SetToolTipTitle(this.tbTrvani, resources.GetString("tbTrvani.ToolTipTitle"));
         // 
         // c1tbNaDen
         // 
         this.c1tbNaDen.AcceptsTab = false;
         this.c1tbNaDen.AllowDbNull = true;
         resources.ApplyResources(this.c1tbNaDen, "c1tbNaDen");
         this.c1tbNaDen.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
         this.c1tbNaDen.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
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
         // aldemexExpander1
         // 
         this.aldemexExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aldemexExpander1.ActionIcon")));
         this.aldemexExpander1.Controls.Add(this.label27);
         this.aldemexExpander1.Controls.Add(this.c1tbNC);
         this.aldemexExpander1.Controls.Add(this.label18);
         this.aldemexExpander1.Controls.Add(this.c1tbJNC);
         this.aldemexExpander1.Controls.Add(this.label26);
         this.aldemexExpander1.Controls.Add(this.cbFix);
         this.aldemexExpander1.Controls.Add(this.c1tbMarze);
         this.aldemexExpander1.Controls.Add(this.label17);
         this.aldemexExpander1.Controls.Add(this.c1tbJMarze);
         this.aldemexExpander1.Controls.Add(this.c1tbJOCMena);
         this.aldemexExpander1.Controls.Add(this.c1tbOCMena);
         this.aldemexExpander1.Controls.Add(this.aldemexExpander2);
         this.aldemexExpander1.Controls.Add(this.label24);
         this.aldemexExpander1.Controls.Add(this.label23);
         this.aldemexExpander1.Controls.Add(this.label21);
         this.aldemexExpander1.Controls.Add(this.label15);
         this.aldemexExpander1.ExpandedHeight = 246;
         this.aldemexExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aldemexExpander1.ExpandIcon")));
         resources.ApplyResources(this.aldemexExpander1, "aldemexExpander1");
         this.aldemexExpander1.Name = "aldemexExpander1";
         this.helpProvider.SetShowHelp(this.aldemexExpander1, ((bool)(resources.GetObject("aldemexExpander1.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.aldemexExpander1, resources.GetString("aldemexExpander1.ToolTipTitle"));
         this.aldemexExpander1.StatusChanged += new AspeExpander.AspeExpanderEventHandler(this.aldemexExpander1_StatusChanged);
         // 
         // label27
         // 
         resources.ApplyResources(this.label27, "label27");
         this.label27.Name = "label27";
         this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
         // 
         // label26
         // 
         resources.ApplyResources(this.label26, "label26");
         this.label26.Name = "label26";
         this.helpProvider.SetShowHelp(this.label26, ((bool)(resources.GetObject("label26.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label26, resources.GetString("label26.ToolTipTitle"));
         // 
         // aldemexExpander2
         // 
         this.aldemexExpander2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aldemexExpander2.ActionIcon")));
         this.aldemexExpander2.ButtonMouseHoverColor = System.Drawing.Color.Transparent;
         this.aldemexExpander2.Controls.Add(this.label12);
         this.aldemexExpander2.Controls.Add(this.label11);
         this.aldemexExpander2.Controls.Add(this.c1tbSutCelkem);
         this.aldemexExpander2.Controls.Add(this.c1tbHmotnostCelkem);
         this.aldemexExpander2.Controls.Add(this.c1tbSutNaJednotku);
         this.aldemexExpander2.Controls.Add(this.c1tbHmotnostNaJednotku);
         this.aldemexExpander2.Controls.Add(this.label10);
         this.aldemexExpander2.Controls.Add(this.label9);
         this.aldemexExpander2.ExpandedHeight = 98;
         this.aldemexExpander2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aldemexExpander2.ExpandIcon")));
         this.aldemexExpander2.HeaderColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.aldemexExpander2, "aldemexExpander2");
         this.aldemexExpander2.InsideExpander = true;
         this.aldemexExpander2.Name = "aldemexExpander2";
         this.helpProvider.SetShowHelp(this.aldemexExpander2, ((bool)(resources.GetObject("aldemexExpander2.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.aldemexExpander2, resources.GetString("aldemexExpander2.ToolTipTitle"));
         this.aldemexExpander2.StatusChanged += new AspeExpander.AspeExpanderEventHandler(this.aldemexExpander2_StatusChanged);
         // 
         // label24
         // 
         resources.ApplyResources(this.label24, "label24");
         this.label24.Name = "label24";
         this.helpProvider.SetShowHelp(this.label24, ((bool)(resources.GetObject("label24.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label24, resources.GetString("label24.ToolTipTitle"));
         // 
         // label23
         // 
         resources.ApplyResources(this.label23, "label23");
         this.label23.Name = "label23";
         this.helpProvider.SetShowHelp(this.label23, ((bool)(resources.GetObject("label23.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label23, resources.GetString("label23.ToolTipTitle"));
         // 
         // label21
         // 
         resources.ApplyResources(this.label21, "label21");
         this.label21.Name = "label21";
         this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
         this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
         // 
         // ucUdajePolozky
         // 
         this.Controls.Add(this.aldemexExpander1);
         this.Controls.Add(this.c1tbOC);
         this.Controls.Add(this.calcVykon);
         this.Controls.Add(this.ucAutoLookUptbMJ);
         this.Controls.Add(this.c1tbDoba);
         this.Controls.Add(this.label25);
         this.Controls.Add(this.c1tbNaDen);
         this.Controls.Add(this.label20);
         this.Controls.Add(this.tbTrvani);
         this.Controls.Add(this.label19);
         this.Controls.Add(this.dtDokonceni);
         this.Controls.Add(this.dtZahajeni);
         this.Controls.Add(this.label8);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.cbVykon);
         this.Controls.Add(this.label6);
         this.Controls.Add(this.c1tbMnozstvi);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.tbNazev);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.tbPolozkaVar);
         this.Controls.Add(this.tbPolozka);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.c1tbJOC);
         this.Name = "ucUdajePolozky";
         this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
         resources.ApplyResources(this, "$this");
         this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbHmotnostNaJednotku)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbHmotnostCelkem)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbSutNaJednotku)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbSutCelkem)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbJNC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbJMarze)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbJOC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbNC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbMarze)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbOC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbJOCMena)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbOCMena)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbDoba)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbMnozstvi)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dtZahajeni)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dtDokonceni)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1tbNaDen)).EndInit();
         this.aldemexExpander1.ResumeLayout(false);
         this.aldemexExpander1.PerformLayout();
         this.aldemexExpander2.ResumeLayout(false);
         this.aldemexExpander2.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      
      /// <summary>
      /// Binding
      /// </summary>
      /// <param name="ctrl"></param>
      /// <param name="property"></param>
      /// <param name="source"></param>
      /// <param name="member"></param>
      private void SetBindingToControl(System.Windows.Forms.Control ctrl, string property, Object source, string member) 
      {
         // A control can hold only one binding per property, so any binding left from the previous
         // item is removed before the new one is added.
         if (ctrl.DataBindings[property] != null)
         {
            ctrl.DataBindings.Remove(ctrl.DataBindings[property]);
         }

         // From now on the control reads and writes the member of this item object, so the
         // previous item's binding no longer drives it.
         ctrl.DataBindings.Add(property, source, member);
      }

      
      /// <summary>
      /// Napoziciovani udaju
      /// </summary>
      public void SetDataBinding()
      {
         // With no current item nothing is rebound, and the controls stay tied to the previous
         // item.
         Polozka p = Kalkulace.Instance.AktualniPolozka;

         if (p != null)
         {
            // Date fields are bound only for items that work with dates. Otherwise those controls
            // keep the values of an earlier item, and Enablovani hides them.
            if (p.praceSDatumy)
            {
               SetBindingToControl(this.dtZahajeni, "Value", p, "Zahajeni");
               SetBindingToControl(this.dtDokonceni, "Value", p, "Dokonceni");
               // Duration is a text binding, so the item's value is shown as it formats itself.
               SetBindingToControl(this.tbTrvani, "Text", p, "Trvani");
               SetBindingToControl(this.c1tbNaDen, "Value", p, "NaDen");
            }

            SetBindingToControl(this.c1tbDoba, "Value", p, "Doba");
            SetBindingToControl(this.tbPolozka, "Text", p, "Znacka");
            SetBindingToControl(this.tbPolozkaVar, "Text", p, "Varianta");
            SetBindingToControl(this.tbNazev, "Text", p, "Nazev");
            SetBindingToControl(this.c1tbMnozstvi, "Value", p, "MnozstviBezSubd");
            // The binding targets the inner numeric box, the same box whose Validated event
            // reports the productivity change.
            SetBindingToControl(this.calcVykon.AspeNumericTextBox, "Value", p, "NormaVykon");
            // A bound value different from the current one raises cbVykon_CheckedChanged, which
            // writes the same value back and reports only if the item is flagged as changed.
            SetBindingToControl(this.cbVykon, "Checked", p, "PrebiratVykon");
            // If the new item's FixCena differs from the box state, binding raises
            // cbFix_CheckedChanged, which always reports PR_Fixni and resets the unit price
            // fields' read-only state.
            SetBindingToControl(this.cbFix, "Checked", p, "FixCena");
            // The unit is bound to the inner text box of the lookup through KodX, not to the
            // lookup control itself.
            SetBindingToControl(this.ucAutoLookUptbMJ.likeTextBox, "KodX", p, "KodMJ");
            SetBindingToControl(this.c1tbJOCMena, "Value", p, "JCMena");
            SetBindingToControl(this.c1tbJOC, "Value", p, "JC");
            SetBindingToControl(this.c1tbJNC, "Value", p, "JNC");
            SetBindingToControl(this.c1tbOCMena, "Value", p, "CenaCelkemMena");
            SetBindingToControl(this.c1tbOC, "Value", p, "CenaCelkem");
            SetBindingToControl(this.c1tbJMarze, "Value", p, "JMarze");
            SetBindingToControl(this.c1tbNC, "Value", p, "NC");
            SetBindingToControl(this.c1tbMarze, "Value", p, "Marze");
            SetBindingToControl(this.c1tbHmotnostNaJednotku, "Value", p, "JHm1");
            SetBindingToControl(this.c1tbHmotnostCelkem, "Value", p, "Hmotnost1");
            SetBindingToControl(this.c1tbSutNaJednotku, "Value", p, "JHm2");
            SetBindingToControl(this.c1tbSutCelkem, "Value", p, "Hmotnost2");


            // The button-style marking of the productivity field shows whether the item has a
            // quantity for productivity. An empty one leaves it unmarked.
            if (Znacky.VymeraPrazdna(p.VymeraNormaVykon))
            {
               this.calcVykon.IsFull = false;
            }
            else 
            {
               this.calcVykon.IsFull = true;
            }
         }
      }

      /// <summary>
      /// Nastavi enable textboxu dle typu polozky a nastavenych gparametru
      /// </summary>
      public void Enablovani()
      {
         // Reads the first row of the global parameters. This throws if the table has no rows,
         // even when there is no current item.
         DataRow parametry = Tools.SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0];
         string mena = parametry["Mena"].ToString();

         Polozka p = Kalkulace.Instance.AktualniPolozka;

         // With no current item, date visibility and enabling stay as they were, but the
         // host-driven flags below are still applied.
         if (p != null)
         {
            //Datumové sloupce Gparam
            dtZahajeni.Visible = dtDokonceni.Visible = tbTrvani.Visible = c1tbNaDen.Visible = label7.Visible = label8.Visible = label19.Visible = label20.Visible = p.praceSDatumy;
            
            if (p.praceSDatumy)
            {
               // Dates can be edited only while the item starts after the closing date. An item
               // starting exactly on that date is locked.
               dtZahajeni.Enabled = dtDokonceni.Enabled = p.Zahajeni > Kalkulace.Instance.DatumUzaverky;
            }

         }   

         //konckretni nastaveni

         AkceEnablovani arg = new AkceEnablovani();
         // The host fills the AkceEnablovani flags in its handler, and the flags are read back
         // right after. With no handler attached they stay at their defaults.
         FireProperty(this.AkceHandler, arg);

         //výkon
         calcVykon.AspeNumericTextBox.TabStop = arg.ENproduktivity;
         // TabStop and ReadOnly come from one flag, so a locked field is also skipped by Tab.
         calcVykon.AspeNumericTextBox.ReadOnly = !arg.ENproduktivity;

         //doba
         c1tbDoba.TabStop = arg.ENdoby;
         c1tbDoba.ReadOnly = !arg.ENdoby;

         //množství
         c1tbMnozstvi.TabStop = arg.ENmnozstvi;
         c1tbMnozstvi.ReadOnly = !arg.ENmnozstvi;
          
         //hmotnosti a suti
         c1tbHmotnostNaJednotku.TabStop = arg.ENhmotnostiAsuti;
         // Per-unit weight and debris share one flag; the total fields stay read-only from the
         // designer.
         c1tbHmotnostNaJednotku.ReadOnly = !arg.ENhmotnostiAsuti;
         c1tbSutNaJednotku.TabStop = arg.ENhmotnostiAsuti;
         c1tbSutNaJednotku.ReadOnly = !arg.ENhmotnostiAsuti;

         //Je schvalena: množství a MJ zaidarovat
         if ((AktualniV.Varianta.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.schvalena) || (AktualniV.Varianta.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.schvalena_bez_VZ))
         {
            // Runs after the host's flags, so an approved variant locks the quantity even when
            // ENmnozstvi allowed it.
            c1tbMnozstvi.ReadOnly = true;
            ucAutoLookUptbMJ.ReadOnly = true;
         }
         else
         {
            // The unit lookup has no host flag; it is editable for any variant that is not
            // approved.
            ucAutoLookUptbMJ.ReadOnly = false;
         }
      }

      private void cbFix_CheckedChanged(object sender, EventArgs e)
      {
         // Reported whenever there is a current item, even without the Zmena flag.
         this.FireProperty(TypAkce.PR_Fixni);
         // Unit prices can be typed in only while the price is fixed. The host is told first, so
         // it sees the new Checked value before the fields unlock.
         c1tbJOC.ReadOnly = !cbFix.Checked;
         c1tbJOC.TabStop = cbFix.Checked;
         c1tbJOCMena.ReadOnly = !cbFix.Checked;
         c1tbJOCMena.TabStop = cbFix.Checked;
      }

      private void c1tbMnozstvi_Validated(object sender, EventArgs e)
      {
         // Reported only if the item is flagged as changed; a field left without an edit sends
         // nothing.
         this.FireProperty(TypAkce.PR_Zmena_Mnozstvi);
      }

      private void c1tbVykon_Validated(object sender, EventArgs e)
      {
         this.FireProperty(TypAkce.PR_Zmena_Vykonu);
      }

      private void c1tbDoba_Validated(object sender, EventArgs e)
      {
         this.FireProperty(TypAkce.PR_Zmena_Doby);
      }

      private void ucAutoLookUptbMJ_Validated(object sender, EventArgs e)
      {
         this.FireProperty(TypAkce.PR_Zmena_MJ);
      }

      private void c1tbJOCMena_Validated(object sender, EventArgs e)
      {
         this.FireProperty(TypAkce.PR_Zmena_JOC_mena);
      }

      private void c1tbJOC_Validated(object sender, EventArgs e)
      {
         FireProperty(TypAkce.PR_Zmena_JOC);
      }

      private void cbVykon_CheckedChanged(object sender, EventArgs e)
      {
         Polozka p = Kalkulace.Instance.AktualniPolozka;
         // With no current item, nothing is written or reported.
         if (p != null)
         {
            // The checkbox value is written to the item directly before reporting, rather than
            // waiting for the binding to write it back.
            p.PrebiratVykon = cbVykon.Checked;
            FireProperty(TypAkce.PR_Prebrat_Vykon);
         }
      }

      /// <summary>
      /// Raises AkceHandler directly, bypassing the Zmena check, and does nothing when no handler
      /// is attached.
      /// </summary>
      private void FireProperty(EventHandler handler, EventArgs e)
      {
         if (handler != null)
         {
            // A null argument is sent as EventArgs.Empty, so handlers never receive null.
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
      
      private void btnFaktor_Click(object sender, EventArgs e)
      {
         // Enablovani runs again afterwards, because the host may have changed which fields are
         // editable and whether a quantity is set.
         FireProperty(TypAkce.PR_Vykon_Vymera);
         // Re-running Enablovani also fires AkceHandler again with a fresh AkceEnablovani.
         this.Enablovani();
      }

      /// <summary>
      /// Every handler except the expander handlers ends up here, or in the overload above through
      /// Enablovani.
      /// </summary>
      private void FireProperty(TypAkce akce)
      {
         Polozka p = Kalkulace.Instance.AktualniPolozka;

         // The host hears of a change only when the item is flagged as changed; the fixed-price
         // toggle and the productivity-from-quantity button are always reported. The flag is
         // cleared after the host returns, so a second validation of the same field without a new
         // edit sends nothing.
         if (p != null && (p.Zmena || akce == TypAkce.PR_Fixni || akce == TypAkce.PR_Vykon_Vymera))
         {
            // The argument carries the item's code, the action and the item's type, so the host
            // can find the item and react.
            AkceKalkulaciArg arg = new AkceKalkulaciArg(p.Kod, akce, p.Typ);
            FireProperty(this.AkceHandler, arg);

            // If a handler throws, this line is not reached and the flag stays set, so the next
            // validation reports again.
            p.Zmena = false;
         }
      }

      /// <summary>
      /// Shared by c1tbDoba, c1tbMnozstvi and the inner numeric box of calcVykon.
      /// </summary>
      private void textboxy_KeyPress(object sender, KeyPressEventArgs e)
      {
         // Enter (character 13) acts as Tab, so pressing it moves focus on and triggers Validated,
         // which reports the change.
         if (e.KeyChar == (char)13)
            SendKeys.Send("{TAB}");
      }

      

      /// <summary>
      /// Both expander handlers share one rule, so toggling either one gives the same outer height.
      /// </summary>
      private void aldemexExpander2_StatusChanged(object sender, SdileneCtrls.Expander.AspeExpanderEventArgs e)
      {
          // With ExpandedHeight 246, both expanders open give 246 and the inner one collapsed
          // gives 190.
          if (aldemexExpander2.Expanded && aldemexExpander1.Expanded)
          {
              this.aldemexExpander1.Height = aldemexExpander1.ExpandedHeight;

          }
          else if (!aldemexExpander2.Expanded && aldemexExpander1.Expanded)
          {
              // With the inner expander collapsed, the outer one shrinks by 56 pixels, the part
              // the collapsed inner section no longer needs. When the outer one is collapsed its
              // height is left as it is.
              this.aldemexExpander1.Height = aldemexExpander1.ExpandedHeight - 56;
          }
      }

      /// <summary>
      /// Uses the same rule as the inner expander's handler, so the height depends only on the two
      /// Expanded states, not on which one toggled.
      /// </summary>
      private void aldemexExpander1_StatusChanged(object sender, SdileneCtrls.Expander.AspeExpanderEventArgs e)
      {
          if (aldemexExpander2.Expanded && aldemexExpander1.Expanded)
          {
              this.aldemexExpander1.Height = aldemexExpander1.ExpandedHeight;
          }
          else if (!aldemexExpander2.Expanded && aldemexExpander1.Expanded)
          {
              this.aldemexExpander1.Height = aldemexExpander1.ExpandedHeight - 56;
          }
      }
   }
}
