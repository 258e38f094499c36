/*
 * A Windows Forms control for viewing and editing one record whose columns are kod, titul_pred,
 * titul_za, znacka, prijmeni, jmeno, e_mail, k_utvar, telefon and poznamka. DoDatabindings ties
 * each column to an edit control. The k_utvar column is read and written through the KodUtvaru
 * property, which also refreshes the lookup box text to "[znacka] nazev" from table c_utvary.
 * Whether a unit can be chosen depends on KodUtvaruDefault. A new record takes that default unit,
 * and ZobrazVetu locks the unit controls when the default is positive, so KodUtvaruDefault must be
 * set before NovaVeta or ZobrazVetu is called.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using AspeClient.SdileneCtrls.TextBoxs;
using C1.Win.C1Input;

#endregion

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Uživatel Control pro cis_prac.
    /// </summary>
    public class ucCisPrac : ucCisBase
    {
        #region declares
        private System.Windows.Forms.Label lblk_utvar;
        private System.Windows.Forms.Label lbltelefon;
        private System.Windows.Forms.Label lble_mail;
        private AspeTextBox edittelefon;
        private System.Windows.Forms.Label lblkod;
        private System.Windows.Forms.Label lblznacka;
        private AspeTextBox editznacka;
        /// <summary>
        /// Read-only box bound to k_utvar that shows the raw numeric unit code; the KodUtvaru
        /// setter compares its text to decide whether to write the row.
        /// </summary>
        private AspeTextBox editk_utvar;
        private AspeTextBox editjmeno;
        private System.Windows.Forms.Label lbltitul_pred;
        private System.Windows.Forms.Label lbltitul_za;
        private System.Windows.Forms.ComboBox cmbtitulza;
        private System.Windows.Forms.ComboBox cmbtitulpred;
        
        private System.Windows.Forms.Label lblprijmeni;
        private AspeTextBox editprijmeni;
        private System.Windows.Forms.Label lbljmeno;
        private AspeTextBox editemail;
        /// <summary>
        /// Unit lookup box; its likeTextBox shows the chosen unit as "[znacka] nazev", and its
        /// three-dot button opens the unit picker dialog.
        /// </summary>
        private ucAutoLookUpTextBox ucAutoLookUp_Utvar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox rtbPoznamka;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Konstruktor

        public ucCisPrac()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion Konstruktor
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisPrac));
			this.lblk_utvar = new System.Windows.Forms.Label();
			this.lbltelefon = new System.Windows.Forms.Label();
			this.lble_mail = new System.Windows.Forms.Label();
			this.edittelefon = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.lblkod = new System.Windows.Forms.Label();
			this.lblznacka = new System.Windows.Forms.Label();
			this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.editk_utvar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.editjmeno = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.lbltitul_pred = new System.Windows.Forms.Label();
			this.lbltitul_za = new System.Windows.Forms.Label();
			this.cmbtitulza = new System.Windows.Forms.ComboBox();
			this.cmbtitulpred = new System.Windows.Forms.ComboBox();
			this.lblprijmeni = new System.Windows.Forms.Label();
			this.editprijmeni = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.lbljmeno = new System.Windows.Forms.Label();
			this.editemail = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.ucAutoLookUp_Utvar = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rtbPoznamka = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblk_utvar
			// 
			resources.ApplyResources(this.lblk_utvar, "lblk_utvar");
			this.lblk_utvar.Name = "lblk_utvar";
			this.helpProvider.SetShowHelp(this.lblk_utvar, ((bool)(resources.GetObject("lblk_utvar.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lblk_utvar, resources.GetString("lblk_utvar.ToolTipTitle"));
			// 
			// lbltelefon
			// 
			resources.ApplyResources(this.lbltelefon, "lbltelefon");
			this.lbltelefon.Name = "lbltelefon";
			this.helpProvider.SetShowHelp(this.lbltelefon, ((bool)(resources.GetObject("lbltelefon.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lbltelefon, resources.GetString("lbltelefon.ToolTipTitle"));
			// 
			// lble_mail
			// 
			resources.ApplyResources(this.lble_mail, "lble_mail");
			this.lble_mail.Name = "lble_mail";
			this.helpProvider.SetShowHelp(this.lble_mail, ((bool)(resources.GetObject("lble_mail.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lble_mail, resources.GetString("lble_mail.ToolTipTitle"));
			// 
			// edittelefon
			// 
			this.edittelefon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.edittelefon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.edittelefon.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.edittelefon.EmptyORFull = true;
			resources.ApplyResources(this.edittelefon, "edittelefon");
			this.edittelefon.ForeColor = System.Drawing.SystemColors.WindowText;
			this.edittelefon.MaxLength = 15;
			this.edittelefon.Multiline = false;
			this.edittelefon.Name = "edittelefon";
			this.edittelefon.PasswordChar = '\0';
			this.edittelefon.PovinnePole = false;
			this.edittelefon.ReadOnly = false;
			this.edittelefon.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.edittelefon, ((bool)(resources.GetObject("edittelefon.ShowHelp"))));
			this.edittelefon.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.edittelefon.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.edittelefon, resources.GetString("edittelefon.ToolTipTitle"));
			// 
			// lblkod
			// 
			this.lblkod.ForeColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.lblkod, "lblkod");
			this.lblkod.Name = "lblkod";
			this.helpProvider.SetShowHelp(this.lblkod, ((bool)(resources.GetObject("lblkod.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
			// 
			// lblznacka
			// 
			resources.ApplyResources(this.lblznacka, "lblznacka");
			this.lblznacka.Name = "lblznacka";
			this.helpProvider.SetShowHelp(this.lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
			// 
			// editznacka
			// 
			this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.editznacka.EmptyORFull = true;
			resources.ApplyResources(this.editznacka, "editznacka");
			this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
			this.editznacka.MaxLength = 5;
			this.editznacka.Multiline = false;
			this.editznacka.Name = "editznacka";
			this.editznacka.PasswordChar = '\0';
			this.editznacka.PovinnePole = false;
			this.editznacka.ReadOnly = false;
			this.editznacka.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.editznacka, ((bool)(resources.GetObject("editznacka.ShowHelp"))));
			this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
			// 
			// editk_utvar
			// 
			this.editk_utvar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editk_utvar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editk_utvar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.editk_utvar.EmptyORFull = true;
			resources.ApplyResources(this.editk_utvar, "editk_utvar");
			this.editk_utvar.ForeColor = System.Drawing.SystemColors.WindowText;
			this.editk_utvar.MaxLength = 32767;
			this.editk_utvar.Multiline = false;
			this.editk_utvar.Name = "editk_utvar";
			this.editk_utvar.PasswordChar = '\0';
			this.editk_utvar.PovinnePole = false;
			this.editk_utvar.ReadOnly = true;
			this.editk_utvar.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.editk_utvar, ((bool)(resources.GetObject("editk_utvar.ShowHelp"))));
			this.editk_utvar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.editk_utvar.TextBoxColor = System.Drawing.SystemColors.Control;
			this.toolTip.SetToolTipTitle(this.editk_utvar, resources.GetString("editk_utvar.ToolTipTitle"));
			// 
			// editjmeno
			// 
			this.editjmeno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editjmeno.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editjmeno.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.editjmeno.EmptyORFull = true;
			resources.ApplyResources(this.editjmeno, "editjmeno");
			this.editjmeno.ForeColor = System.Drawing.SystemColors.WindowText;
			this.editjmeno.MaxLength = 30;
			this.editjmeno.Multiline = false;
			this.editjmeno.Name = "editjmeno";
			this.editjmeno.PasswordChar = '\0';
			this.editjmeno.PovinnePole = false;
			this.editjmeno.ReadOnly = false;
			this.editjmeno.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.editjmeno, ((bool)(resources.GetObject("editjmeno.ShowHelp"))));
			this.editjmeno.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.editjmeno.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.editjmeno, resources.GetString("editjmeno.ToolTipTitle"));
			// 
			// lbltitul_pred
			// 
			resources.ApplyResources(this.lbltitul_pred, "lbltitul_pred");
			this.lbltitul_pred.Name = "lbltitul_pred";
			this.helpProvider.SetShowHelp(this.lbltitul_pred, ((bool)(resources.GetObject("lbltitul_pred.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lbltitul_pred, resources.GetString("lbltitul_pred.ToolTipTitle"));
			// 
			// lbltitul_za
			// 
			resources.ApplyResources(this.lbltitul_za, "lbltitul_za");
			this.lbltitul_za.Name = "lbltitul_za";
			this.helpProvider.SetShowHelp(this.lbltitul_za, ((bool)(resources.GetObject("lbltitul_za.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lbltitul_za, resources.GetString("lbltitul_za.ToolTipTitle"));
			// 
			// cmbtitulza
			// 
			resources.ApplyResources(this.cmbtitulza, "cmbtitulza");
			this.cmbtitulza.Items.AddRange(new object[] {
            resources.GetString("cmbtitulza.Items"),
            resources.GetString("cmbtitulza.Items1"),
            resources.GetString("cmbtitulza.Items2"),
            resources.GetString("cmbtitulza.Items3"),
            resources.GetString("cmbtitulza.Items4"),
            resources.GetString("cmbtitulza.Items5"),
            resources.GetString("cmbtitulza.Items6"),
            resources.GetString("cmbtitulza.Items7"),
            resources.GetString("cmbtitulza.Items8"),
            resources.GetString("cmbtitulza.Items9"),
            resources.GetString("cmbtitulza.Items10"),
            resources.GetString("cmbtitulza.Items11"),
            resources.GetString("cmbtitulza.Items12"),
            resources.GetString("cmbtitulza.Items13")});
			this.cmbtitulza.Name = "cmbtitulza";
			this.helpProvider.SetShowHelp(this.cmbtitulza, ((bool)(resources.GetObject("cmbtitulza.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cmbtitulza, resources.GetString("cmbtitulza.ToolTipTitle"));
			// 
			// cmbtitulpred
			// 
			resources.ApplyResources(this.cmbtitulpred, "cmbtitulpred");
			this.cmbtitulpred.Items.AddRange(new object[] {
            resources.GetString("cmbtitulpred.Items"),
            resources.GetString("cmbtitulpred.Items1"),
            resources.GetString("cmbtitulpred.Items2"),
            resources.GetString("cmbtitulpred.Items3"),
            resources.GetString("cmbtitulpred.Items4"),
            resources.GetString("cmbtitulpred.Items5"),
            resources.GetString("cmbtitulpred.Items6"),
            resources.GetString("cmbtitulpred.Items7"),
            resources.GetString("cmbtitulpred.Items8"),
            resources.GetString("cmbtitulpred.Items9"),
            resources.GetString("cmbtitulpred.Items10"),
            resources.GetString("cmbtitulpred.Items11"),
            resources.GetString("cmbtitulpred.Items12"),
            resources.GetString("cmbtitulpred.Items13"),
            resources.GetString("cmbtitulpred.Items14"),
            resources.GetString("cmbtitulpred.Items15"),
            resources.GetString("cmbtitulpred.Items16"),
            resources.GetString("cmbtitulpred.Items17"),
            resources.GetString("cmbtitulpred.Items18")});
			this.cmbtitulpred.Name = "cmbtitulpred";
			this.helpProvider.SetShowHelp(this.cmbtitulpred, ((bool)(resources.GetObject("cmbtitulpred.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cmbtitulpred, resources.GetString("cmbtitulpred.ToolTipTitle"));
			// 
			// lblprijmeni
			// 
			resources.ApplyResources(this.lblprijmeni, "lblprijmeni");
			this.lblprijmeni.Name = "lblprijmeni";
			this.helpProvider.SetShowHelp(this.lblprijmeni, ((bool)(resources.GetObject("lblprijmeni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lblprijmeni, resources.GetString("lblprijmeni.ToolTipTitle"));
			// 
			// editprijmeni
			// 
			this.editprijmeni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editprijmeni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editprijmeni.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.editprijmeni.EmptyORFull = true;
			resources.ApplyResources(this.editprijmeni, "editprijmeni");
			this.editprijmeni.ForeColor = System.Drawing.SystemColors.WindowText;
			this.editprijmeni.MaxLength = 30;
			this.editprijmeni.Multiline = false;
			this.editprijmeni.Name = "editprijmeni";
			this.editprijmeni.PasswordChar = '\0';
			this.editprijmeni.PovinnePole = false;
			this.editprijmeni.ReadOnly = false;
			this.editprijmeni.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.editprijmeni, ((bool)(resources.GetObject("editprijmeni.ShowHelp"))));
			this.editprijmeni.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.editprijmeni.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.editprijmeni, resources.GetString("editprijmeni.ToolTipTitle"));
			// 
			// lbljmeno
			// 
			resources.ApplyResources(this.lbljmeno, "lbljmeno");
			this.lbljmeno.Name = "lbljmeno";
			this.helpProvider.SetShowHelp(this.lbljmeno, ((bool)(resources.GetObject("lbljmeno.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lbljmeno, resources.GetString("lbljmeno.ToolTipTitle"));
			// 
			// editemail
			// 
			this.editemail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editemail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.editemail.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.editemail.EmptyORFull = true;
			resources.ApplyResources(this.editemail, "editemail");
			this.editemail.ForeColor = System.Drawing.SystemColors.WindowText;
			this.editemail.MaxLength = 60;
			this.editemail.Multiline = false;
			this.editemail.Name = "editemail";
			this.editemail.PasswordChar = '\0';
			this.editemail.PovinnePole = false;
			this.editemail.ReadOnly = false;
			this.editemail.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.editemail, ((bool)(resources.GetObject("editemail.ShowHelp"))));
			this.editemail.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.editemail.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.editemail, resources.GetString("editemail.ToolTipTitle"));
			// 
			// ucAutoLookUp_Utvar
			// 
			this.ucAutoLookUp_Utvar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookUp_Utvar.ExpressionFilter = "";
			this.ucAutoLookUp_Utvar.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookUp_Utvar, "ucAutoLookUp_Utvar");
			this.ucAutoLookUp_Utvar.Name = "ucAutoLookUp_Utvar";
			this.ucAutoLookUp_Utvar.ReadOnly = false;
			this.ucAutoLookUp_Utvar.SecondTextBoxVisible = true;
			this.ucAutoLookUp_Utvar.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM" +
    "(ISNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookUp_Utvar, ((bool)(resources.GetObject("ucAutoLookUp_Utvar.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Utvar, resources.GetString("ucAutoLookUp_Utvar.ToolTipTitle"));
			this.ucAutoLookUp_Utvar.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisUtvary;
			this.ucAutoLookUp_Utvar.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUp_ZastupceDodavatele_OnThreeDotButtonClick);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.rtbPoznamka);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// rtbPoznamka
			// 
			this.rtbPoznamka.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.rtbPoznamka, "rtbPoznamka");
			this.rtbPoznamka.Name = "rtbPoznamka";
			this.helpProvider.SetShowHelp(this.rtbPoznamka, ((bool)(resources.GetObject("rtbPoznamka.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.rtbPoznamka, resources.GetString("rtbPoznamka.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// ucCisPrac
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ucAutoLookUp_Utvar);
			this.Controls.Add(this.editjmeno);
			this.Controls.Add(this.lbltitul_pred);
			this.Controls.Add(this.lbltitul_za);
			this.Controls.Add(this.cmbtitulza);
			this.Controls.Add(this.cmbtitulpred);
			this.Controls.Add(this.editemail);
			this.Controls.Add(this.lblprijmeni);
			this.Controls.Add(this.editprijmeni);
			this.Controls.Add(this.lbljmeno);
			this.Controls.Add(this.lble_mail);
			this.Controls.Add(this.editznacka);
			this.Controls.Add(this.lblznacka);
			this.Controls.Add(this.edittelefon);
			this.Controls.Add(this.lblkod);
			this.Controls.Add(this.lbltelefon);
			this.Controls.Add(this.lblk_utvar);
			this.Controls.Add(this.editk_utvar);
			this.Name = "ucCisPrac";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion


        /// <summary>
        /// DoDatabindings
        /// </summary>
        /// <param name="dt"> DataTable </param>
        /// <remarks>
        /// Spravidla se do zde napise metoda BindThis. 
        /// Prvni argument metody BindThis je jmeno vizualni komponenty daneho controlu, druhy argument je nazev property, ke ktere se bude vizualni komponenta bindovat,treti argument je datasource (dataset/tabulka), ctvrty argument je nazev sloupce v dane tabulce, ke kteremu se bude control bindovat.
        /// napr¡
        /// BindThis(lblNazev,"Text",dt,"Nazev"); 
        /// </remarks>
        public override void DoDatabindings(DataTable dt)
        {
            BindThis(lblkod, "Text", dt, "kod");
            // The title combos bind their Text, so a typed title not in the item list is stored as
            // typed.
            BindThis(cmbtitulpred, "Text", dt, "titul_pred");
            BindThis(cmbtitulza, "Text", dt, "titul_za");
            // Surname, first name and znacka go through BindFixedCharAsTextBox rather than
            // BindThis.
            BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
            BindFixedCharAsTextBox(editprijmeni, "Text", dt, "prijmeni");
            BindFixedCharAsTextBox(editjmeno, "Text", dt, "jmeno");
            BindThis(editemail, "Text", dt, "e_mail");
            BindThis(editk_utvar, "Text", dt, "k_utvar");
            BindThis(edittelefon, "Text", dt, "telefon");
            BindThis(rtbPoznamka, "Text", dt, "poznamka");
            // The base binding runs after this control's own bindings.
            base.DoDatabindings(dt);
        }
        /// <summary>
        /// ZobrazVetu
        /// </summary>
        /// <param name="Kod"> Kod </param>
        public override void ZobrazVetu(int Kod, bool nenacitej)
        {
            // The base call loads and shows the record first; the unit controls are then enabled
            // or disabled afterwards so the base call cannot undo the lock.
            base.ZobrazVetu(Kod, nenacitej);

            // With a default of, for example, 5, the unit box and picker button are disabled, so
            // every record shown stays tied to unit 5; a default of 0 or below leaves the unit
            // free to change.
            if (m_KodUtvaruDefault > 0)
            {
                this.editk_utvar.Enabled = false;
                ucAutoLookUp_Utvar.buttonVyber.Enabled = false;                
            }
            else
            {
                this.editk_utvar.Enabled = true;
                ucAutoLookUp_Utvar.buttonVyber.Enabled = true;
            }
        }

        public override void ZobrazDalsiDetailyVety()
        {
            try
            {
                // When k_utvar holds DBNull, unboxing it to int throws InvalidCastException, which
                // is caught below and leaves the lookup text empty.
                ZobrazDetailyPodlek_utvar((int)this.Row0["k_utvar"]);
            }
            catch(System.InvalidCastException)
            {
                this.ucAutoLookUp_Utvar.likeTextBox.Clear();
            }
        }
        #region uživatelské metody

                
        /// <summary>
        /// Default unit code; it starts at 0, which ZobrazVetu treats as no default.
        /// </summary>
        private int m_KodUtvaruDefault;

        /// <summary>
        /// Vrati, nebo nastavi KodUtvaru
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public int KodUtvaruDefault
        {
            get
            {
                return m_KodUtvaruDefault; 
            }
            set
            {
                m_KodUtvaruDefault = value;
            }
        }

        public override void NovaVeta()
        {
            this.Enabled = true;
            // A fresh default row replaces the current record data before any binding is made.
            m_VetaDS = modulCiselnik.VytvorDefaultniVetu();            
            KodUtvaru = m_KodUtvaruDefault;
            // The default is written straight into the new table as well, so the column holds it
            // before the controls bind; with a default of 0, k_utvar becomes 0 and the lookup
            // searches for code 0.
            m_VetaDS.Tables[0].Rows[0]["k_utvar"] = m_KodUtvaruDefault;
            DoDatabindings(m_VetaDS.Tables[0]);
            ZobrazDalsiDetailyVety();
            
        }

        /// <summary>
        /// delegate metody volane pri udalosti OnbtnUtvarThreeDotClick - tedy pri kliknuti na tlacitko Tri Tecky
        /// </summary>
        /// <param name="zdroj">This</param>
        ///<returns>Jakoukoliv navratovou hodnotu, v parametru false bude u udalosti prerusena dalsi cinnost</returns>
        public delegate bool btnUtvarThredot(object zdroj);
        /// <summary>
        /// delegat udalosti volane pri kliknuti na  tlacitko Tri Tecky
        /// </summary>
        public event btnUtvarThredot btnuvarThredot;

        private void btnUtvarThreDot_click(object sender, System.EventArgs e)
        {
        }



        /// <summary>
        /// delegate metody volane pri udalosti OnbtnUtvarClick - tedy pri kliknuti na tlacitko v plose
        /// </summary>
        /// <param name="zdroj">This</param>
        ///<returns>Jakoukoliv navratovou hodnotu, v parametru false bude u udalosti prerusena dalsi cinnost</returns>
        public delegate bool btnUtvarClick(object zdroj);
        /// <summary>
        /// delegat udalosti volane pri kliknuti na plose tlacitko
        /// </summary>
        public event btnUtvarClick OnbtnUtvarClick;

        /// <summary>
        /// Opens the unit picker with the current code preselected, writes the picked code back
        /// only on OK, disposes the dialog, then raises OnbtnUtvarClick and ignores its boolean
        /// result.
        /// </summary>
        private void btnUtvar_Click(object sender, System.EventArgs e)
        {
            frmCisUtvary frm;
            frm = new frmCisUtvary();
            frm.pgsCisUtvary1.KodVety = KodUtvaru;
            if(frm.ShowDialog(this)==System.Windows.Forms.DialogResult.OK)
            {
                KodUtvaru = frm.pgsCisUtvary1.KodVety;
            }
            frm.Dispose();
            if(OnbtnUtvarClick!=null)
            {
                OnbtnUtvarClick(this);
                return;
            }
            return;
        }

        private void ZobrazDetailyPodlek_utvar(int kod)
        {
            // Builds the display text in SQL; znacka "AB  " and nazev "Sales" give "[AB] Sales",
            // and a null nazev gives "[AB] ".
            object znacka = modulCiselnik.VratHodnotuPodleKodu(kod, "c_utvary", "'[' + RTRIM(znacka)+'] ' + ISNULL(nazev,'')");
            if (znacka != null)
            {
                ucAutoLookUp_Utvar.likeTextBox.Text = znacka.ToString() ;
                
            }
            else
            {
                // No matching unit clears the box rather than leaving text from the previous
                // record.
                ucAutoLookUp_Utvar.likeTextBox.Clear();
            }
        }

        /// <summary>
        /// Vrati, nebo nastavi KodUtvaru
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public int KodUtvaru
        {
            get
            {
                // EndEdit is called before k_utvar is read from Row0.
                this.EndEdit();
                object kod=this.Row0["k_utvar"];
                if (kod == null)
                {
                    return -1;
                }
                else
                {
                    try
                    {
                        // A DBNull or other non-int value makes this cast throw, so callers get -1
                        // both for an empty column and for an unreadable one.
                        return (int)kod;
                    }
                    catch (System.InvalidCastException)
                    {
                        return -1;
                    }
                    
                }

            }
            set
            {
                // The row is written only when the value differs from the bound box text; text
                // "12" and value 12 skip the write, but the lookup text is refreshed in both
                // cases.
                if (this.editk_utvar.Text != value.ToString())
                {
                    this.Row0["k_utvar"] = value;
                }
                ZobrazDetailyPodlek_utvar(value);
            }
        }

        /// <summary>
        /// Lookup text saved on entering the box, restored whenever a typed znacka cannot be
        /// resolved.
        /// </summary>
        private string old_editUtvarText;

        /// <summary>
        /// Selecting all text lets typing replace the shown "[znacka] nazev" entirely.
        /// </summary>
        private void editUtvar_Enter(object sender, System.EventArgs e)
        {
            old_editUtvarText = ucAutoLookUp_Utvar.likeTextBox.Text;
            ucAutoLookUp_Utvar.likeTextBox.SelectAll();
        }

        private void UtvarPodleZnacky(string likearg)
        {
            try
            {
                // An empty argument is thrown on purpose so the catch below restores the previous
                // text, the same as an unknown znacka.
                if (likearg=="")
                {
                    throw new System.Data.InvalidExpressionException();
                }

                object kod = modulCiselnik.VratKodPodleZnacky("c_utvary", likearg);
                if ((kod != null))
                {
                    // A found code goes through KodUtvaru, which writes k_utvar and replaces the
                    // typed znacka with the full "[znacka] nazev" text.
                    KodUtvaru = (int)kod;
                }
                else
                {
                    ucAutoLookUp_Utvar.likeTextBox.Text = old_editUtvarText;
                }
            }
            catch (Exception)
            {
                ucAutoLookUp_Utvar.likeTextBox.Text = old_editUtvarText;
            }

        }

        private void editUtvar_Leave(object sender, System.EventArgs e)
        {
            // Leaving the box resolves whatever was typed as a znacka of c_utvary.
            UtvarPodleZnacky(ucAutoLookUp_Utvar.likeTextBox.Text);
        }

        private void editUtvar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Enter)
            {
                // Enter is turned into Tab so focus moves on and the Leave handler runs the
                // lookup.
                System.Windows.Forms.SendKeys.Send("{TAB}"); 
            }
        }

        #endregion


        #region metody, ktere mozna nebudou potreba

        /// <summary>
        /// Maps a stored character to a number: "" or " " give 0, "m" gives 1, any other string
        /// gives 2 (a null value also gives 2, since the null cast succeeds); a non-string value
        /// throws on the cast and becomes 0.
        /// </summary>
        private void CharToInt(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
            try
            {
                if (Object.Equals(e.Value, "") || Object.Equals(e.Value, " "))
                    e.Value = 0;
                else if ((string)e.Value == "m")
                    e.Value = 1;
                else
                    e.Value = 2;
            }
            catch (Exception)
            {
                
                e.Value = 0;   
            }
        }

        /// <summary>
        /// Reverse of CharToInt: 1 gives 'm', 2 gives 'z', any other int gives ' '; a non-int value
        /// shows an error message and leaves the value unchanged.
        /// </summary>
        private void IntToChar(object Sender, System.Windows.Forms.ConvertEventArgs e)
        {
            try
            {
                if ((int)e.Value == 1)
                    e.Value = 'm';
                else if ((int)e.Value == 2)
                    e.Value = 'z';
                else
                    e.Value = ' ';
            }
            catch (System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strError") + exc.Message);
            }
        }


        #endregion

        /// <summary>
        /// The sender's Tag holds the number of decimal digits, converted with Convert.ToInt32; Tag
        /// "2" sets two decimal places, and an untagged box keeps the culture's default.
        /// </summary>
        private void c1BoxPrachy_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            System.Globalization.CultureInfo cultureInfo = e.CultureInfo;

            try
            {
                if ((sender as SdileneCtrls.C1Ex.C1ExTextBox).Tag != null)
                    cultureInfo.NumberFormat.NumberDecimalDigits = Convert.ToInt32((sender as SdileneCtrls.C1Ex.C1ExTextBox).Tag);
            }
            catch (InvalidCastException)
            { 
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTagC1"));
            }
        }

        private void c1BoxHodSazba_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
        {
        }

        public override int KopieVety()
        {
            // The copied record has k_uzivatel cleared to DBNull before the base copy runs, so the
            // copy does not carry that column's value over.
            m_VetaDS.Tables[0].Rows[0]["k_uzivatel"] = System.DBNull.Value;
            return base.KopieVety();
        }

        /// <summary>
        /// Wired in InitializeComponent to the lookup box's three-dot button; it opens the unit
        /// picker with the current code, writes back the picked code only on OK, disposes the
        /// dialog, then raises btnuvarThredot and ignores its boolean result.
        /// </summary>
        private void ucAutoLookUp_ZastupceDodavatele_OnThreeDotButtonClick(object sender)
        {
            frmCisUtvary frm;
            frm = new frmCisUtvary();
            frm.pgsCisUtvary1.KodVety = KodUtvaru;
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                KodUtvaru = frm.pgsCisUtvary1.KodVety;
            }
            frm.Dispose();
            if (btnuvarThredot != null)
            { 
                btnuvarThredot(this);
                return;
            }
        }

        private void lblmobil_Click(object sender, EventArgs e)
        {

        }

        private void cmbpohlavi_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }//endclass
}//endnspace
