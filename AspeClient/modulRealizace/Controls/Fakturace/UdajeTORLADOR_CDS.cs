/*
 * A WinForms panel for one invoice's mark, year, month and price, tied to a shared invoice record.
 * The designer code builds and wires two text boxes, a twelve-item month combo and a decimal price
 * box, taking layout, labels and month names from resources. Mark, year and month edits are copied
 * into the record on every change. The price is copied only when focus leaves its box. The public
 * properties read and write the controls, not the record.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.Tools;

using AspeClient.SdileneCtrls.C1Ex;


namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public class UdajeTORLADOR_CDS : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// Mark box: string data, at most 15 characters, trailing spaces trimmed.
        /// </summary>
        private C1ExTextBox tb_znacka;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Year box: string data, at most 4 characters.
        /// </summary>
        private C1ExTextBox tb_rok;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_mesic;
        private System.Windows.Forms.Label label44;
        /// <summary>
        /// Price box: decimal data; an empty box yields no decimal value and shows NullText "0".
        /// </summary>
        private C1ExTextBox c1TextBox12;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set only by the constructor that takes a record; both change handlers read and write it.
        /// </summary>
        private udajeFakturace _udaje;

        /// <summary>
        /// Setting these properties changes the controls, whose change events then reach tbChanged,
        /// so the record is updated too unless its NacitamData flag is set.
        /// </summary>
        public string strZnacka
        {
            get { return (string)tb_znacka.Value; }
            set { tb_znacka.Value = value; }
        }

        public string strMesic
        {
            get { return (string)cb_mesic.SelectedItem; }
            // The value must match one of the combo's resource-loaded month items. The combo is a
            // DropDownList, so free text cannot be entered.
            set { cb_mesic.SelectedItem = value; cb_mesic.Refresh(); }
        }

        public string strRok
        {
            get { return (string)tb_rok.Value; }
            set { tb_rok.Value = value; }
        }

        /// <summary>
        /// The record's price is not touched here; it changes only in c1TextBox12_Leave, so a value
        /// set through this property reaches the record after focus leaves the box.
        /// </summary>
        public decimal dcCena
        {
            get { return (decimal)c1TextBox12.Value; }
            set { c1TextBox12.Value = value; }
        }


        public UdajeTORLADOR_CDS()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The record passed here is the one every handler writes to.
        /// </summary>
        public UdajeTORLADOR_CDS(udajeFakturace udaje)
        {
            // Assigned before InitializeComponent so that any change event raised while the
            // controls get their initial values finds the record already set.
            _udaje = udaje;
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeTORLADOR_CDS));
            this.tb_znacka = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_rok = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_mesic = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.c1TextBox12 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_znacka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox12)).BeginInit();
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
            // tb_znacka
            // 
            this.tb_znacka.AcceptsTab = false;
            resources.ApplyResources(this.tb_znacka, "tb_znacka");
            this.tb_znacka.AllowDbNull = true;
            this.tb_znacka.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.tb_znacka.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.tb_znacka.CaseSensitive = false;
            this.tb_znacka.CopyWithLiterals = true;
            this.tb_znacka.Culture = 0;
            this.tb_znacka.CurrentTimeZone = true;
            this.tb_znacka.CustomFormat = "";
            this.tb_znacka.DataSource = null;
            this.tb_znacka.DataType = typeof(string);
            this.tb_znacka.DateTimeInput = true;
            this.tb_znacka.EditMask = null;
            this.tb_znacka.EmptyAsNull = false;
            this.errorProvider.SetError(this.tb_znacka, resources.GetString("tb_znacka.Error"));
            this.tb_znacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tb_znacka.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tb_znacka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.tb_znacka, resources.GetString("tb_znacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tb_znacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tb_znacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tb_znacka, resources.GetString("tb_znacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.tb_znacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tb_znacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tb_znacka, ((int)(resources.GetObject("tb_znacka.IconPadding"))));
            this.tb_znacka.MaxLength = 15;
            this.tb_znacka.Multiline = false;
            this.tb_znacka.Name = "tb_znacka";
            this.tb_znacka.NullText = "";
            this.tb_znacka.PasswordChar = '\0';
            this.tb_znacka.ReadOnly = false;
            this.tb_znacka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_znacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTip(this.tb_znacka, resources.GetString("tb_znacka.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tb_znacka, resources.GetString("tb_znacka.ToolTipTitle"));
            this.tb_znacka.TrimEnd = true;
            this.tb_znacka.TrimStart = false;
            this.tb_znacka.UserCultureOverride = true;
            this.tb_znacka.Value = "";
            this.tb_znacka.WordWrap = true;
            this.tb_znacka.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.errorProvider.SetError(this.label10, resources.GetString("label10.Error"));
            this.helpProvider.SetHelpKeyword(this.label10, resources.GetString("label10.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label10.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label10, resources.GetString("label10.HelpString"));
            this.errorProvider.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label10, ((int)(resources.GetObject("label10.IconPadding"))));
            this.label10.Name = "label10";
            this.toolTip.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // tb_rok
            // 
            this.tb_rok.AcceptsTab = false;
            resources.ApplyResources(this.tb_rok, "tb_rok");
            this.tb_rok.AllowDbNull = true;
            this.tb_rok.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.tb_rok.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.tb_rok.CaseSensitive = false;
            this.tb_rok.CopyWithLiterals = true;
            this.tb_rok.Culture = 0;
            this.tb_rok.CurrentTimeZone = true;
            this.tb_rok.CustomFormat = "";
            this.tb_rok.DataSource = null;
            this.tb_rok.DataType = typeof(string);
            this.tb_rok.DateTimeInput = true;
            this.tb_rok.EditMask = null;
            this.tb_rok.EmptyAsNull = false;
            this.errorProvider.SetError(this.tb_rok, resources.GetString("tb_rok.Error"));
            this.tb_rok.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tb_rok.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tb_rok.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.tb_rok, resources.GetString("tb_rok.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tb_rok, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tb_rok.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tb_rok, resources.GetString("tb_rok.HelpString"));
            this.errorProvider.SetIconAlignment(this.tb_rok, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tb_rok.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tb_rok, ((int)(resources.GetObject("tb_rok.IconPadding"))));
            this.tb_rok.MaxLength = 4;
            this.tb_rok.Multiline = false;
            this.tb_rok.Name = "tb_rok";
            this.tb_rok.NullText = "";
            this.tb_rok.PasswordChar = '\0';
            this.tb_rok.ReadOnly = false;
            this.tb_rok.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_rok.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTip(this.tb_rok, resources.GetString("tb_rok.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tb_rok, resources.GetString("tb_rok.ToolTipTitle"));
            this.tb_rok.TrimEnd = true;
            this.tb_rok.TrimStart = false;
            this.tb_rok.UserCultureOverride = true;
            this.tb_rok.Value = "";
            this.tb_rok.WordWrap = true;
            this.tb_rok.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.errorProvider.SetError(this.label11, resources.GetString("label11.Error"));
            this.helpProvider.SetHelpKeyword(this.label11, resources.GetString("label11.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label11.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label11, resources.GetString("label11.HelpString"));
            this.errorProvider.SetIconAlignment(this.label11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label11.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label11, ((int)(resources.GetObject("label11.IconPadding"))));
            this.label11.Name = "label11";
            this.toolTip.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // cb_mesic
            // 
            resources.ApplyResources(this.cb_mesic, "cb_mesic");
            this.cb_mesic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cb_mesic, resources.GetString("cb_mesic.Error"));
            this.helpProvider.SetHelpKeyword(this.cb_mesic, resources.GetString("cb_mesic.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cb_mesic, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cb_mesic.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cb_mesic, resources.GetString("cb_mesic.HelpString"));
            this.errorProvider.SetIconAlignment(this.cb_mesic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cb_mesic.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cb_mesic, ((int)(resources.GetObject("cb_mesic.IconPadding"))));
            this.cb_mesic.Items.AddRange(new object[] {
            resources.GetString("cb_mesic.Items"),
            resources.GetString("cb_mesic.Items1"),
            resources.GetString("cb_mesic.Items2"),
            resources.GetString("cb_mesic.Items3"),
            resources.GetString("cb_mesic.Items4"),
            resources.GetString("cb_mesic.Items5"),
            resources.GetString("cb_mesic.Items6"),
            resources.GetString("cb_mesic.Items7"),
            resources.GetString("cb_mesic.Items8"),
            resources.GetString("cb_mesic.Items9"),
            resources.GetString("cb_mesic.Items10"),
            resources.GetString("cb_mesic.Items11")});
            this.cb_mesic.Name = "cb_mesic";
            this.toolTip.SetToolTip(this.cb_mesic, resources.GetString("cb_mesic.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cb_mesic, resources.GetString("cb_mesic.ToolTipTitle"));
            this.cb_mesic.SelectedIndexChanged += new System.EventHandler(this.tbChanged);
            this.cb_mesic.SelectionChangeCommitted += new System.EventHandler(this.cb_mesic_SelectionChangeCommitted);
            this.cb_mesic.Validated += new System.EventHandler(this.cb_mesic_Validated);
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.errorProvider.SetError(this.label44, resources.GetString("label44.Error"));
            this.label44.ForeColor = System.Drawing.Color.Black;
            this.helpProvider.SetHelpKeyword(this.label44, resources.GetString("label44.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label44, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label44.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label44, resources.GetString("label44.HelpString"));
            this.errorProvider.SetIconAlignment(this.label44, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label44.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label44, ((int)(resources.GetObject("label44.IconPadding"))));
            this.label44.Name = "label44";
            this.toolTip.SetToolTip(this.label44, resources.GetString("label44.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label44, resources.GetString("label44.ToolTipTitle"));
            // 
            // c1TextBox12
            // 
            this.c1TextBox12.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox12, "c1TextBox12");
            this.c1TextBox12.AllowDbNull = true;
            this.c1TextBox12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.c1TextBox12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.c1TextBox12.CaseSensitive = false;
            this.c1TextBox12.CopyWithLiterals = true;
            this.c1TextBox12.Culture = 0;
            this.c1TextBox12.CurrentTimeZone = true;
            this.c1TextBox12.CustomFormat = "";
            this.c1TextBox12.DataSource = null;
            this.c1TextBox12.DataType = typeof(decimal);
            this.c1TextBox12.DateTimeInput = true;
            this.c1TextBox12.EditMask = null;
            this.c1TextBox12.EmptyAsNull = true;
            this.errorProvider.SetError(this.c1TextBox12, resources.GetString("c1TextBox12.Error"));
            this.c1TextBox12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox12.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBox12.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBox12, resources.GetString("c1TextBox12.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBox12, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox12.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBox12, resources.GetString("c1TextBox12.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBox12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox12.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBox12, ((int)(resources.GetObject("c1TextBox12.IconPadding"))));
            this.c1TextBox12.MaxLength = 32767;
            this.c1TextBox12.Multiline = false;
            this.c1TextBox12.Name = "c1TextBox12";
            this.c1TextBox12.NullText = "0";
            this.c1TextBox12.PasswordChar = '\0';
            this.c1TextBox12.ReadOnly = false;
            this.c1TextBox12.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBox12, resources.GetString("c1TextBox12.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBox12, resources.GetString("c1TextBox12.ToolTipTitle"));
            this.c1TextBox12.TrimEnd = true;
            this.c1TextBox12.TrimStart = false;
            this.c1TextBox12.UserCultureOverride = true;
            this.c1TextBox12.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox12.WordWrap = true;
            this.c1TextBox12.Leave += new System.EventHandler(this.c1TextBox12_Leave);
            // 
            // UdajeTORLADOR_CDS
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.c1TextBox12);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tb_rok);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_mesic);
            this.Controls.Add(this.tb_znacka);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UdajeTORLADOR_CDS";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_znacka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox12)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Control events

        /// <summary>
        /// Shared handler for both text boxes and the month combo. Each edit copies the changed
        /// value into the shared invoice record and sets its Zmeneno flag.
        /// </summary>
        public void tbChanged(object sender, System.EventArgs e)
        {
            // While the record is being loaded, filling the controls raises these events too.
            // Returning here keeps a load from counting as a user edit.
            if (_udaje.NacitamData)
                return;

            bool zmDatum = false;

            // The branches are exclusive, so one event copies at most one field: the first one
            // that differs, checked in the order mark, year, month.
            if (tb_znacka.Text != null && _udaje.strZnacka != tb_znacka.Text)
            {
                // Runs on each keystroke: typing three characters into an empty mark box copies
                // the first one, then the first two, then all three.
                _udaje.strZnacka = tb_znacka.Text;
                zmDatum = true;
                _udaje.Zmeneno = true;
            }
            else if (tb_rok.Text != null && _udaje.strRok != tb_rok.Text)
            {
                _udaje.strRok = tb_rok.Text;
                _udaje.Zmeneno = true;
                zmDatum = true;
            }
            else if (cb_mesic.SelectedItem != null && _udaje.strMesic != (string)cb_mesic.SelectedItem)
            {
                _udaje.strMesic = (string)cb_mesic.SelectedItem;
                _udaje.Zmeneno = true;
                zmDatum = true;
            }
        }

        /// <summary>
        /// The price is copied only when focus leaves the box, not on every keystroke.
        /// </summary>
        public void c1TextBox12_Leave(object sender, System.EventArgs e)
        {
            // The box has EmptyAsNull set, so clearing it gives a null or database-null Value.
            // That case is skipped and the record keeps its previous price.
            if (c1TextBox12.Value is decimal && _udaje.dcCena != (decimal)c1TextBox12.Value)
            {
                // The record is flagged only on a real change: leaving the box unchanged, for
                // example at 12.50 against a stored 12.50, writes nothing.
                _udaje.dcCena = (decimal)c1TextBox12.Value;
                _udaje.Zmeneno = true;
            }
        }

       
        private void cb_mesic_Validated(object sender, System.EventArgs e)
        {
        }

        private void cb_mesic_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
        }

        #endregion
    }
}
