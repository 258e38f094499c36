/*
 * A WinForms user control that edits one record of a code list. It uses labels, text boxes, a
 * decimal quantity box and three expandable description panels, arranged in a table layout, and
 * loads their captions, help, tooltips and error icon settings from resources. DoDatabindings
 * binds each editor to a named column of the DataTable it is given, then passes the table to the
 * base class. The quantity box raises CultureInfoSetup, and its handler sets the number of decimal
 * places from the box's Tag.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;

#endregion

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Uzivatelsky ovladani plnici funkci ciselniku KZP
    /// </summary>
    public class ucCisKZP : ucCisBase
    {
        private System.Windows.Forms.Label lblkod;
        private System.Windows.Forms.Label lblznacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private System.Windows.Forms.Label lblnazev;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private System.Windows.Forms.Label lbKcniPrvek;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editKcniPrvek;
        private System.Windows.Forms.Label lbCetnostTyp;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editCetnostTyp;
        /// <summary>
        /// This is the only public control, so code outside this class can read or change it. It
        /// holds a decimal, and its Tag "3" is the decimal digit count read by the culture handler.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1BoxMnozstviCetnosti;
        private System.Windows.Forms.Label lbMnozstviCetnosti;
        private System.Windows.Forms.Label lbProvadi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editProvadi;
        private System.Windows.Forms.Label lbZodpovida;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editZodpovida;
        /// <summary>
        /// For the three description panels, DoDatabindings binds each panel's inner txtBox rather
        /// than the panel itself.
        /// </summary>
        private AspeClient.SdileneCtrls.AspeDescriptionDDP descDDPText;
        private AspeClient.SdileneCtrls.AspeDescriptionDDP descDDPCetnost;
        private AspeClient.SdileneCtrls.AspeDescriptionDDP descDDPPredpisy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The InitializeComponent shown here never assigns this container, which is why Dispose
        /// checks it for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The controls and their layout exist only after InitializeComponent returns, and
        /// DoDatabindings relies on them.
        /// </summary>
        public ucCisKZP()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, then lets the base class
        /// release its own parts.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisKZP));
            this.lblkod = new System.Windows.Forms.Label();
            this.lblznacka = new System.Windows.Forms.Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbKcniPrvek = new System.Windows.Forms.Label();
            this.editKcniPrvek = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbCetnostTyp = new System.Windows.Forms.Label();
            this.editCetnostTyp = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.c1BoxMnozstviCetnosti = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.lbMnozstviCetnosti = new System.Windows.Forms.Label();
            this.lbProvadi = new System.Windows.Forms.Label();
            this.editProvadi = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbZodpovida = new System.Windows.Forms.Label();
            this.editZodpovida = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.descDDPText = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.descDDPCetnost = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.descDDPPredpisy = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxMnozstviCetnosti)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // lblkod
            // 
            resources.ApplyResources(this.lblkod, "lblkod");
            this.errorProvider.SetError(this.lblkod, resources.GetString("lblkod.Error"));
            this.helpProvider.SetHelpKeyword(this.lblkod, resources.GetString("lblkod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblkod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblkod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblkod, resources.GetString("lblkod.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblkod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblkod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblkod, ((int)(resources.GetObject("lblkod.IconPadding"))));
            this.lblkod.Name = "lblkod";
            this.helpProvider.SetShowHelp(this.lblkod, ((bool)(resources.GetObject("lblkod.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
            this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
            // 
            // lblznacka
            // 
            resources.ApplyResources(this.lblznacka, "lblznacka");
            this.errorProvider.SetError(this.lblznacka, resources.GetString("lblznacka.Error"));
            this.helpProvider.SetHelpKeyword(this.lblznacka, resources.GetString("lblznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblznacka, resources.GetString("lblznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblznacka, ((int)(resources.GetObject("lblznacka.IconPadding"))));
            this.lblznacka.Name = "lblznacka";
            this.helpProvider.SetShowHelp(this.lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
            // 
            // editznacka
            // 
            resources.ApplyResources(this.editznacka, "editznacka");
            this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editznacka.EmptyORFull = true;
            this.errorProvider.SetError(this.editznacka, resources.GetString("editznacka.Error"));
            this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editznacka, resources.GetString("editznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editznacka, resources.GetString("editznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.editznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editznacka, ((int)(resources.GetObject("editznacka.IconPadding"))));
            this.editznacka.MaxLength = 32767;
            this.editznacka.Multiline = false;
            this.editznacka.Name = "editznacka";
            this.editznacka.PasswordChar = '\0';
            this.editznacka.ReadOnly = false;
            this.editznacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editznacka, ((bool)(resources.GetObject("editznacka.ShowHelp"))));
            this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
            // 
            // lblnazev
            // 
            resources.ApplyResources(this.lblnazev, "lblnazev");
            this.errorProvider.SetError(this.lblnazev, resources.GetString("lblnazev.Error"));
            this.helpProvider.SetHelpKeyword(this.lblnazev, resources.GetString("lblnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblnazev, resources.GetString("lblnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblnazev, ((int)(resources.GetObject("lblnazev.IconPadding"))));
            this.lblnazev.Name = "lblnazev";
            this.helpProvider.SetShowHelp(this.lblnazev, ((bool)(resources.GetObject("lblnazev.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
            // 
            // editnazev
            // 
            resources.ApplyResources(this.editnazev, "editnazev");
            this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editnazev.EmptyORFull = true;
            this.errorProvider.SetError(this.editnazev, resources.GetString("editnazev.Error"));
            this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editnazev, resources.GetString("editnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editnazev, resources.GetString("editnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.editnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editnazev, ((int)(resources.GetObject("editnazev.IconPadding"))));
            this.editnazev.MaxLength = 32767;
            this.editnazev.Multiline = false;
            this.editnazev.Name = "editnazev";
            this.editnazev.PasswordChar = '\0';
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
            // 
            // lbKcniPrvek
            // 
            resources.ApplyResources(this.lbKcniPrvek, "lbKcniPrvek");
            this.errorProvider.SetError(this.lbKcniPrvek, resources.GetString("lbKcniPrvek.Error"));
            this.helpProvider.SetHelpKeyword(this.lbKcniPrvek, resources.GetString("lbKcniPrvek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbKcniPrvek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbKcniPrvek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbKcniPrvek, resources.GetString("lbKcniPrvek.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbKcniPrvek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbKcniPrvek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbKcniPrvek, ((int)(resources.GetObject("lbKcniPrvek.IconPadding"))));
            this.lbKcniPrvek.Name = "lbKcniPrvek";
            this.helpProvider.SetShowHelp(this.lbKcniPrvek, ((bool)(resources.GetObject("lbKcniPrvek.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbKcniPrvek, resources.GetString("lbKcniPrvek.ToolTip"));
            this.toolTip1.SetToolTip(this.lbKcniPrvek, resources.GetString("lbKcniPrvek.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbKcniPrvek, resources.GetString("lbKcniPrvek.ToolTipTitle"));
            // 
            // editKcniPrvek
            // 
            resources.ApplyResources(this.editKcniPrvek, "editKcniPrvek");
            this.editKcniPrvek.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editKcniPrvek.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editKcniPrvek.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editKcniPrvek.EmptyORFull = true;
            this.errorProvider.SetError(this.editKcniPrvek, resources.GetString("editKcniPrvek.Error"));
            this.editKcniPrvek.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editKcniPrvek, resources.GetString("editKcniPrvek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editKcniPrvek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editKcniPrvek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editKcniPrvek, resources.GetString("editKcniPrvek.HelpString"));
            this.errorProvider.SetIconAlignment(this.editKcniPrvek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editKcniPrvek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editKcniPrvek, ((int)(resources.GetObject("editKcniPrvek.IconPadding"))));
            this.editKcniPrvek.MaxLength = 32767;
            this.editKcniPrvek.Multiline = false;
            this.editKcniPrvek.Name = "editKcniPrvek";
            this.editKcniPrvek.PasswordChar = '\0';
            this.editKcniPrvek.ReadOnly = false;
            this.editKcniPrvek.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editKcniPrvek, ((bool)(resources.GetObject("editKcniPrvek.ShowHelp"))));
            this.editKcniPrvek.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editKcniPrvek.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editKcniPrvek, resources.GetString("editKcniPrvek.ToolTip"));
            this.toolTip1.SetToolTip(this.editKcniPrvek, resources.GetString("editKcniPrvek.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editKcniPrvek, resources.GetString("editKcniPrvek.ToolTipTitle"));
            // 
            // lbCetnostTyp
            // 
            resources.ApplyResources(this.lbCetnostTyp, "lbCetnostTyp");
            this.errorProvider.SetError(this.lbCetnostTyp, resources.GetString("lbCetnostTyp.Error"));
            this.helpProvider.SetHelpKeyword(this.lbCetnostTyp, resources.GetString("lbCetnostTyp.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbCetnostTyp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbCetnostTyp.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbCetnostTyp, resources.GetString("lbCetnostTyp.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbCetnostTyp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbCetnostTyp.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbCetnostTyp, ((int)(resources.GetObject("lbCetnostTyp.IconPadding"))));
            this.lbCetnostTyp.Name = "lbCetnostTyp";
            this.helpProvider.SetShowHelp(this.lbCetnostTyp, ((bool)(resources.GetObject("lbCetnostTyp.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbCetnostTyp, resources.GetString("lbCetnostTyp.ToolTip"));
            this.toolTip1.SetToolTip(this.lbCetnostTyp, resources.GetString("lbCetnostTyp.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbCetnostTyp, resources.GetString("lbCetnostTyp.ToolTipTitle"));
            // 
            // editCetnostTyp
            // 
            resources.ApplyResources(this.editCetnostTyp, "editCetnostTyp");
            this.editCetnostTyp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editCetnostTyp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editCetnostTyp.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editCetnostTyp.EmptyORFull = true;
            this.errorProvider.SetError(this.editCetnostTyp, resources.GetString("editCetnostTyp.Error"));
            this.editCetnostTyp.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editCetnostTyp, resources.GetString("editCetnostTyp.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editCetnostTyp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editCetnostTyp.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editCetnostTyp, resources.GetString("editCetnostTyp.HelpString"));
            this.errorProvider.SetIconAlignment(this.editCetnostTyp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editCetnostTyp.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editCetnostTyp, ((int)(resources.GetObject("editCetnostTyp.IconPadding"))));
            this.editCetnostTyp.MaxLength = 32767;
            this.editCetnostTyp.Multiline = false;
            this.editCetnostTyp.Name = "editCetnostTyp";
            this.editCetnostTyp.PasswordChar = '\0';
            this.editCetnostTyp.ReadOnly = false;
            this.editCetnostTyp.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editCetnostTyp, ((bool)(resources.GetObject("editCetnostTyp.ShowHelp"))));
            this.editCetnostTyp.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editCetnostTyp.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editCetnostTyp, resources.GetString("editCetnostTyp.ToolTip"));
            this.toolTip1.SetToolTip(this.editCetnostTyp, resources.GetString("editCetnostTyp.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editCetnostTyp, resources.GetString("editCetnostTyp.ToolTipTitle"));
            // 
            // c1BoxMnozstviCetnosti
            // 
            this.c1BoxMnozstviCetnosti.AcceptsTab = false;
            resources.ApplyResources(this.c1BoxMnozstviCetnosti, "c1BoxMnozstviCetnosti");
            this.c1BoxMnozstviCetnosti.AllowDbNull = true;
            this.c1BoxMnozstviCetnosti.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxMnozstviCetnosti.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxMnozstviCetnosti.CaseSensitive = false;
            this.c1BoxMnozstviCetnosti.CopyWithLiterals = true;
            this.c1BoxMnozstviCetnosti.Culture = 1029;
            this.c1BoxMnozstviCetnosti.CurrentTimeZone = true;
            this.c1BoxMnozstviCetnosti.CustomFormat = "";
            this.c1BoxMnozstviCetnosti.DataSource = null;
            this.c1BoxMnozstviCetnosti.DataType = typeof(decimal);
            this.c1BoxMnozstviCetnosti.DateTimeInput = true;
            this.c1BoxMnozstviCetnosti.EditMask = null;
            this.c1BoxMnozstviCetnosti.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1BoxMnozstviCetnosti, resources.GetString("c1BoxMnozstviCetnosti.Error"));
            this.c1BoxMnozstviCetnosti.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxMnozstviCetnosti.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1BoxMnozstviCetnosti.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1BoxMnozstviCetnosti, resources.GetString("c1BoxMnozstviCetnosti.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1BoxMnozstviCetnosti, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1BoxMnozstviCetnosti.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1BoxMnozstviCetnosti, resources.GetString("c1BoxMnozstviCetnosti.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1BoxMnozstviCetnosti, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1BoxMnozstviCetnosti.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1BoxMnozstviCetnosti, ((int)(resources.GetObject("c1BoxMnozstviCetnosti.IconPadding"))));
            this.c1BoxMnozstviCetnosti.MaxLength = 32767;
            this.c1BoxMnozstviCetnosti.Multiline = false;
            this.c1BoxMnozstviCetnosti.Name = "c1BoxMnozstviCetnosti";
            this.c1BoxMnozstviCetnosti.NullText = "";
            this.c1BoxMnozstviCetnosti.PasswordChar = '\0';
            this.c1BoxMnozstviCetnosti.ReadOnly = false;
            this.c1BoxMnozstviCetnosti.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxMnozstviCetnosti, ((bool)(resources.GetObject("c1BoxMnozstviCetnosti.ShowHelp"))));
            this.c1BoxMnozstviCetnosti.Tag = "3";
            this.c1BoxMnozstviCetnosti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1BoxMnozstviCetnosti, resources.GetString("c1BoxMnozstviCetnosti.ToolTip"));
            this.toolTip1.SetToolTip(this.c1BoxMnozstviCetnosti, resources.GetString("c1BoxMnozstviCetnosti.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.c1BoxMnozstviCetnosti, resources.GetString("c1BoxMnozstviCetnosti.ToolTipTitle"));
            this.c1BoxMnozstviCetnosti.TrimEnd = true;
            this.c1BoxMnozstviCetnosti.TrimStart = false;
            this.c1BoxMnozstviCetnosti.UserCultureOverride = true;
            this.c1BoxMnozstviCetnosti.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1BoxMnozstviCetnosti.WordWrap = true;
            this.c1BoxMnozstviCetnosti.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1BoxMnozstviCetnosti_CultureInfoSetup);
            // 
            // lbMnozstviCetnosti
            // 
            resources.ApplyResources(this.lbMnozstviCetnosti, "lbMnozstviCetnosti");
            this.errorProvider.SetError(this.lbMnozstviCetnosti, resources.GetString("lbMnozstviCetnosti.Error"));
            this.helpProvider.SetHelpKeyword(this.lbMnozstviCetnosti, resources.GetString("lbMnozstviCetnosti.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbMnozstviCetnosti, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbMnozstviCetnosti.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbMnozstviCetnosti, resources.GetString("lbMnozstviCetnosti.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbMnozstviCetnosti, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbMnozstviCetnosti.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbMnozstviCetnosti, ((int)(resources.GetObject("lbMnozstviCetnosti.IconPadding"))));
            this.lbMnozstviCetnosti.Name = "lbMnozstviCetnosti";
            this.helpProvider.SetShowHelp(this.lbMnozstviCetnosti, ((bool)(resources.GetObject("lbMnozstviCetnosti.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbMnozstviCetnosti, resources.GetString("lbMnozstviCetnosti.ToolTip"));
            this.toolTip1.SetToolTip(this.lbMnozstviCetnosti, resources.GetString("lbMnozstviCetnosti.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbMnozstviCetnosti, resources.GetString("lbMnozstviCetnosti.ToolTipTitle"));
            // 
            // lbProvadi
            // 
            resources.ApplyResources(this.lbProvadi, "lbProvadi");
            this.errorProvider.SetError(this.lbProvadi, resources.GetString("lbProvadi.Error"));
            this.helpProvider.SetHelpKeyword(this.lbProvadi, resources.GetString("lbProvadi.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbProvadi, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbProvadi.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbProvadi, resources.GetString("lbProvadi.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbProvadi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbProvadi.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbProvadi, ((int)(resources.GetObject("lbProvadi.IconPadding"))));
            this.lbProvadi.Name = "lbProvadi";
            this.helpProvider.SetShowHelp(this.lbProvadi, ((bool)(resources.GetObject("lbProvadi.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbProvadi, resources.GetString("lbProvadi.ToolTip"));
            this.toolTip1.SetToolTip(this.lbProvadi, resources.GetString("lbProvadi.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbProvadi, resources.GetString("lbProvadi.ToolTipTitle"));
            // 
            // editProvadi
            // 
            resources.ApplyResources(this.editProvadi, "editProvadi");
            this.editProvadi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editProvadi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editProvadi.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editProvadi.EmptyORFull = true;
            this.errorProvider.SetError(this.editProvadi, resources.GetString("editProvadi.Error"));
            this.editProvadi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editProvadi, resources.GetString("editProvadi.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editProvadi, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editProvadi.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editProvadi, resources.GetString("editProvadi.HelpString"));
            this.errorProvider.SetIconAlignment(this.editProvadi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editProvadi.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editProvadi, ((int)(resources.GetObject("editProvadi.IconPadding"))));
            this.editProvadi.MaxLength = 32767;
            this.editProvadi.Multiline = false;
            this.editProvadi.Name = "editProvadi";
            this.editProvadi.PasswordChar = '\0';
            this.editProvadi.ReadOnly = false;
            this.editProvadi.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editProvadi, ((bool)(resources.GetObject("editProvadi.ShowHelp"))));
            this.editProvadi.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editProvadi.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editProvadi, resources.GetString("editProvadi.ToolTip"));
            this.toolTip1.SetToolTip(this.editProvadi, resources.GetString("editProvadi.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editProvadi, resources.GetString("editProvadi.ToolTipTitle"));
            // 
            // lbZodpovida
            // 
            resources.ApplyResources(this.lbZodpovida, "lbZodpovida");
            this.errorProvider.SetError(this.lbZodpovida, resources.GetString("lbZodpovida.Error"));
            this.helpProvider.SetHelpKeyword(this.lbZodpovida, resources.GetString("lbZodpovida.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbZodpovida, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbZodpovida.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbZodpovida, resources.GetString("lbZodpovida.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbZodpovida, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbZodpovida.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbZodpovida, ((int)(resources.GetObject("lbZodpovida.IconPadding"))));
            this.lbZodpovida.Name = "lbZodpovida";
            this.helpProvider.SetShowHelp(this.lbZodpovida, ((bool)(resources.GetObject("lbZodpovida.ShowHelp"))));
            this.toolTip.SetToolTip(this.lbZodpovida, resources.GetString("lbZodpovida.ToolTip"));
            this.toolTip1.SetToolTip(this.lbZodpovida, resources.GetString("lbZodpovida.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lbZodpovida, resources.GetString("lbZodpovida.ToolTipTitle"));
            // 
            // editZodpovida
            // 
            resources.ApplyResources(this.editZodpovida, "editZodpovida");
            this.editZodpovida.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editZodpovida.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editZodpovida.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editZodpovida.EmptyORFull = true;
            this.errorProvider.SetError(this.editZodpovida, resources.GetString("editZodpovida.Error"));
            this.editZodpovida.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editZodpovida, resources.GetString("editZodpovida.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editZodpovida, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editZodpovida.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editZodpovida, resources.GetString("editZodpovida.HelpString"));
            this.errorProvider.SetIconAlignment(this.editZodpovida, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editZodpovida.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editZodpovida, ((int)(resources.GetObject("editZodpovida.IconPadding"))));
            this.editZodpovida.MaxLength = 32767;
            this.editZodpovida.Multiline = false;
            this.editZodpovida.Name = "editZodpovida";
            this.editZodpovida.PasswordChar = '\0';
            this.editZodpovida.ReadOnly = false;
            this.editZodpovida.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editZodpovida, ((bool)(resources.GetObject("editZodpovida.ShowHelp"))));
            this.editZodpovida.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editZodpovida.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editZodpovida, resources.GetString("editZodpovida.ToolTip"));
            this.toolTip1.SetToolTip(this.editZodpovida, resources.GetString("editZodpovida.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editZodpovida, resources.GetString("editZodpovida.ToolTipTitle"));
            // 
            // descDDPText
            // 
            resources.ApplyResources(this.descDDPText, "descDDPText");
            this.descDDPText.Akce = false;
            this.descDDPText.AutoCollapseDelay = -1;
            this.descDDPText.BackColor = System.Drawing.Color.White;
            this.descDDPText.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.descDDPText, resources.GetString("descDDPText.Error"));
            this.descDDPText.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Slow;
            this.descDDPText.Expanded = true;
            this.descDDPText.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.descDDPText.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.descDDPText.HeaderHeight = 24;
            this.descDDPText.HeaderIconNormal = null;
            this.descDDPText.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.descDDPText, resources.GetString("descDDPText.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.descDDPText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("descDDPText.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.descDDPText, resources.GetString("descDDPText.HelpString"));
            this.descDDPText.HomeLocation = new System.Drawing.Point(96, 0);
            this.descDDPText.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.descDDPText, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descDDPText.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.descDDPText, ((int)(resources.GetObject("descDDPText.IconPadding"))));
            this.descDDPText.ManageControls = false;
            this.descDDPText.Moveable = false;
            this.descDDPText.Name = "descDDPText";
            this.descDDPText.ReadOnly = false;
            this.descDDPText.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.descDDPText, ((bool)(resources.GetObject("descDDPText.ShowHelp"))));
            this.toolTip1.SetToolTip(this.descDDPText, resources.GetString("descDDPText.ToolTip"));
            this.toolTip.SetToolTip(this.descDDPText, resources.GetString("descDDPText.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.descDDPText, resources.GetString("descDDPText.ToolTipTitle"));
            // 
            // descDDPCetnost
            // 
            resources.ApplyResources(this.descDDPCetnost, "descDDPCetnost");
            this.descDDPCetnost.Akce = false;
            this.descDDPCetnost.AutoCollapseDelay = -1;
            this.descDDPCetnost.BackColor = System.Drawing.Color.White;
            this.descDDPCetnost.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.descDDPCetnost, resources.GetString("descDDPCetnost.Error"));
            this.descDDPCetnost.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Slow;
            this.descDDPCetnost.Expanded = true;
            this.descDDPCetnost.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.descDDPCetnost.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.descDDPCetnost.HeaderHeight = 24;
            this.descDDPCetnost.HeaderIconNormal = null;
            this.descDDPCetnost.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.descDDPCetnost, resources.GetString("descDDPCetnost.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.descDDPCetnost, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("descDDPCetnost.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.descDDPCetnost, resources.GetString("descDDPCetnost.HelpString"));
            this.descDDPCetnost.HomeLocation = new System.Drawing.Point(96, 100);
            this.descDDPCetnost.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.descDDPCetnost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descDDPCetnost.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.descDDPCetnost, ((int)(resources.GetObject("descDDPCetnost.IconPadding"))));
            this.descDDPCetnost.ManageControls = false;
            this.descDDPCetnost.Moveable = false;
            this.descDDPCetnost.Name = "descDDPCetnost";
            this.descDDPCetnost.ReadOnly = false;
            this.descDDPCetnost.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.descDDPCetnost, ((bool)(resources.GetObject("descDDPCetnost.ShowHelp"))));
            this.toolTip1.SetToolTip(this.descDDPCetnost, resources.GetString("descDDPCetnost.ToolTip"));
            this.toolTip.SetToolTip(this.descDDPCetnost, resources.GetString("descDDPCetnost.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.descDDPCetnost, resources.GetString("descDDPCetnost.ToolTipTitle"));
            // 
            // descDDPPredpisy
            // 
            resources.ApplyResources(this.descDDPPredpisy, "descDDPPredpisy");
            this.descDDPPredpisy.Akce = false;
            this.descDDPPredpisy.AutoCollapseDelay = -1;
            this.descDDPPredpisy.BackColor = System.Drawing.Color.White;
            this.descDDPPredpisy.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.descDDPPredpisy, resources.GetString("descDDPPredpisy.Error"));
            this.descDDPPredpisy.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Slow;
            this.descDDPPredpisy.Expanded = true;
            this.descDDPPredpisy.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.descDDPPredpisy.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.descDDPPredpisy.HeaderHeight = 24;
            this.descDDPPredpisy.HeaderIconNormal = null;
            this.descDDPPredpisy.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.descDDPPredpisy, resources.GetString("descDDPPredpisy.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.descDDPPredpisy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("descDDPPredpisy.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.descDDPPredpisy, resources.GetString("descDDPPredpisy.HelpString"));
            this.descDDPPredpisy.HomeLocation = new System.Drawing.Point(96, 232);
            this.descDDPPredpisy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.descDDPPredpisy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descDDPPredpisy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.descDDPPredpisy, ((int)(resources.GetObject("descDDPPredpisy.IconPadding"))));
            this.descDDPPredpisy.ManageControls = false;
            this.descDDPPredpisy.Moveable = false;
            this.descDDPPredpisy.Name = "descDDPPredpisy";
            this.descDDPPredpisy.ReadOnly = false;
            this.descDDPPredpisy.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.descDDPPredpisy, ((bool)(resources.GetObject("descDDPPredpisy.ShowHelp"))));
            this.toolTip1.SetToolTip(this.descDDPPredpisy, resources.GetString("descDDPPredpisy.ToolTip"));
            this.toolTip.SetToolTip(this.descDDPPredpisy, resources.GetString("descDDPPredpisy.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.descDDPPredpisy, resources.GetString("descDDPPredpisy.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.descDDPPredpisy, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.descDDPText, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.descDDPCetnost, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 4);
            this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            this.toolTip1.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.editZodpovida);
            this.panel4.Controls.Add(this.editProvadi);
            this.errorProvider.SetError(this.panel4, resources.GetString("panel4.Error"));
            this.helpProvider.SetHelpKeyword(this.panel4, resources.GetString("panel4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel4, resources.GetString("panel4.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel4, ((int)(resources.GetObject("panel4.IconPadding"))));
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.editCetnostTyp);
            this.panel2.Controls.Add(this.c1BoxMnozstviCetnosti);
            this.panel2.Controls.Add(this.lbMnozstviCetnosti);
            this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lbCetnostTyp);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.lbZodpovida);
            this.panel3.Controls.Add(this.lbProvadi);
            this.errorProvider.SetError(this.panel3, resources.GetString("panel3.Error"));
            this.helpProvider.SetHelpKeyword(this.panel3, resources.GetString("panel3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel3, resources.GetString("panel3.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel3, ((int)(resources.GetObject("panel3.IconPadding"))));
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // ucCisKZP
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lbKcniPrvek);
            this.Controls.Add(this.editKcniPrvek);
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editnazev);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisKZP";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxMnozstviCetnosti)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Data binding

        /// Metoda navazujici ovladaci prvky na sloupce tabulky
        public override void DoDatabindings(DataTable dt)
        {
            // The code column is bound to a label, so this screen shows it but never edits it.
            BindThis(this.lblkod, "Text", dt, "kod");
            // The mark, name and element columns go to plain editable boxes placed directly on the
            // control, outside the table layout.
            BindFixedCharAsTextBox(this.editznacka, "Text", dt, "znacka");
            BindFixedCharAsTextBox(this.editnazev, "Text", dt, "nazev");
            BindFixedCharAsTextBox(this.editKcniPrvek, "Text", dt, "kcni_prvek");

            // The text and frequency columns fill the first two description panels, which sit in
            // table cells (1,0) and (1,1).
            BindFixedCharAsTextBox(this.descDDPText.txtBox, "Text", dt, "text");
            BindFixedCharAsTextBox(this.descDDPCetnost.txtBox, "Text", dt, "cetnost");

            // The frequency type is bound with BindThis, unlike the other text fields, which go
            // through BindFixedCharAsTextBox.
            BindThis(this.editCetnostTyp, "Text", dt, "cetnost_typ");
            // The quantity is bound through Value rather than Text so the column gets a decimal;
            // AllowDbNull on the box lets an empty column load without a value.
            BindThisAsDecimalTextBox(this.c1BoxMnozstviCetnosti, "Value", dt, "cetnost_mnozstvi");

            // The regulations column sits in the third panel at cell (1,3). The two columns that
            // follow are edited in panel4 on the last row, next to their labels in panel3.
            BindFixedCharAsTextBox(this.descDDPPredpisy.txtBox, "Text", dt, "predpisy");
            BindFixedCharAsTextBox(this.editProvadi, "Text", dt, "provadi");
            BindFixedCharAsTextBox(this.editZodpovida, "Text", dt, "zodpovida");

            // The base call comes last, after all of this control's own bindings are in place.
            base.DoDatabindings(dt);
        }
        #endregion
        #region c1BoxMnozstviCetnosti_CultureInfoSetup
        /// <summary>
        /// Runs whenever the quantity box builds its culture, which the designer set to 1029. This
        /// handler is the only place the decimal digit count gets changed.
        /// </summary>
        private void c1BoxMnozstviCetnosti_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {

            #region Set new decimal digits
            // The setting is written into the culture the event hands over, so it only takes
            // effect while this handler is attached to the box's CultureInfoSetup.
            CultureInfo confCulture = e.CultureInfo;
            // The try covers only reading the Tag and assigning the digit count. If anything is
            // thrown, the culture keeps the digit count it already had.
            try
            {
                // With a null Tag the culture keeps its own decimal digit count and nothing is
                // changed.
                if ((sender as C1.Win.C1Input.C1TextBox).Tag != null)
                {
                    // The Tag string sets how many decimal places the quantity box shows; the
                    // designer sets Tag to "3", so a value such as 2.5 is shown as 2,500 under the
                    // Czech culture (1029). Convert.ToInt32 throws FormatException, not
                    // InvalidCastException, for a non-numeric Tag.
                    confCulture.NumberFormat.NumberDecimalDigits = Convert.ToInt32((sender as C1.Win.C1Input.C1TextBox).Tag);
                }
            }
            catch (InvalidCastException)
            {
                // The user is told through a localized resource string, and the box goes on
                // working with its default decimal digits.
                MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTagC1"));
            }
            #endregion Set new decimal digits
        }
        #endregion
    }
}
