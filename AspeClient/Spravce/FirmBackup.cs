/*
 * Settings panel for a firm's automatic backup, whose values are read and written through typed
 * properties. Setting a property from code goes through Nastav, which raises the nastavuji flag
 * while the control changes. As a result, the shared Zmena handler raises OnDataChanged only for
 * edits made by the user. The three buttons raise their own events with this panel as sender, and
 * SetButtons enables or disables backup and restore.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Spravce
{
    /// <summary>
    /// Nastavení automatického zálohování databáze firmy (stránka nastavení FirmsControl): zálohovat
    /// ano/ne, další spuštění, adresář záloh na SQL serveru, počet uchovávaných záloh (1–100) a
    /// opakování po dnech; tlačítka zálohy, obnovy a výběru adresáře. Každou změnu údaje ohlásí
    /// OnDataChanged, tlačítka ohlásí svými událostmi; práci dělá FirmsControl.
    /// </summary>
    public class FirmBackup : UserControl
    {
        /// <summary>
        /// The four delegate types share the EventHandler signature, and each event is raised only
        /// when it has subscribers.
        /// </summary>
        public delegate void DataChanged(object sender, EventArgs e);
        public delegate void ZalohaStisknuto(object sender, EventArgs e);
        public delegate void ObnovaStisknuto(object sender, EventArgs e);
        public delegate void VyberAdtresareStisknuto(object sender, EventArgs e);

        public event DataChanged OnDataChanged;
        public event ZalohaStisknuto OnZalohaStisknuto;
        public event ObnovaStisknuto OnObnovaStisknuto;
        public event VyberAdtresareStisknuto OnVyberAdtresareStisknuto;

        private CheckBox chkZalohovat;
        private Label lblDalsi;
        private DateTimePicker dtpDalsi;
        private Label lblAdresar;
        private TextBox tbAdresar;
        private Button btnAdresar;
        private Label lblPocet;
        private NumericUpDown numPocet;
        private Label lblOpakovani;
        private NumericUpDown numOpakovani;
        private Button btnZaloha;
        private Button btnObnova;
        /// <summary>
        /// True only while Nastav runs a programmatic change; Zmena checks it so that loading a
        /// firm is not reported as a change.
        /// </summary>
        private bool nastavuji;

        public FirmBackup()
        {
            this.chkZalohovat = new CheckBox();
            this.lblDalsi = new Label();
            this.dtpDalsi = new DateTimePicker();
            this.lblAdresar = new Label();
            this.tbAdresar = new TextBox();
            this.btnAdresar = new Button();
            this.lblPocet = new Label();
            this.numPocet = new NumericUpDown();
            this.lblOpakovani = new Label();
            this.numOpakovani = new NumericUpDown();
            this.btnZaloha = new Button();
            this.btnObnova = new Button();
            this.SuspendLayout();
            this.chkZalohovat.Location = new Point(4, 4);
            this.chkZalohovat.Size = new Size(200, 20);
            this.chkZalohovat.Text = "Automaticky zálohovat";
            // Zmena is the single handler for all five editable fields: the check box, the date,
            // the folder text and both numbers.
            this.chkZalohovat.CheckedChanged += new EventHandler(this.Zmena);
            this.lblDalsi.Location = new Point(4, 32);
            this.lblDalsi.Size = new Size(110, 20);
            this.lblDalsi.Text = "Další spuštění";
            this.dtpDalsi.Format = DateTimePickerFormat.Custom;
            // Shows day, month, year and 24-hour time, so the next run can be set to the minute.
            this.dtpDalsi.CustomFormat = "d.M.yyyy HH:mm";
            this.dtpDalsi.Location = new Point(118, 30);
            this.dtpDalsi.Size = new Size(150, 20);
            this.dtpDalsi.ValueChanged += new EventHandler(this.Zmena);
            this.lblAdresar.Location = new Point(4, 58);
            this.lblAdresar.Size = new Size(110, 20);
            this.lblAdresar.Text = "Adresář záloh";
            this.tbAdresar.Location = new Point(118, 56);
            this.tbAdresar.Size = new Size(230, 20);
            this.tbAdresar.TextChanged += new EventHandler(this.Zmena);
            this.btnAdresar.Location = new Point(352, 55);
            this.btnAdresar.Size = new Size(26, 22);
            this.btnAdresar.Text = "...";
            this.btnAdresar.Click += new EventHandler(this.btnAdresar_Click);
            this.lblPocet.Location = new Point(4, 84);
            this.lblPocet.Size = new Size(110, 20);
            this.lblPocet.Text = "Počet záloh";
            this.numPocet.Location = new Point(118, 82);
            this.numPocet.Size = new Size(60, 20);
            // Allows 1–100 backups; PocetZaloh clamps its input into this range.
            this.numPocet.Minimum = 1;
            this.numPocet.Maximum = 100;
            this.numPocet.ValueChanged += new EventHandler(this.Zmena);
            this.lblOpakovani.Location = new Point(4, 110);
            this.lblOpakovani.Size = new Size(110, 20);
            this.lblOpakovani.Text = "Opakovat po dnech";
            this.numOpakovani.Location = new Point(118, 108);
            this.numOpakovani.Size = new Size(60, 20);
            // 0–255 is the full byte range, so Opakovani never needs clamping.
            this.numOpakovani.Minimum = 0;
            this.numOpakovani.Maximum = 255;
            this.numOpakovani.ValueChanged += new EventHandler(this.Zmena);
            this.btnZaloha.Location = new Point(4, 138);
            this.btnZaloha.Size = new Size(110, 24);
            this.btnZaloha.Text = "Zálohovat";
            this.btnZaloha.Click += new EventHandler(this.btnZaloha_Click);
            this.btnObnova.Location = new Point(118, 138);
            this.btnObnova.Size = new Size(110, 24);
            this.btnObnova.Text = "Obnovit";
            this.btnObnova.Click += new EventHandler(this.btnObnova_Click);
            this.Controls.AddRange(new Control[] { this.chkZalohovat, this.lblDalsi, this.dtpDalsi, this.lblAdresar, this.tbAdresar, this.btnAdresar,
                this.lblPocet, this.numPocet, this.lblOpakovani, this.numOpakovani, this.btnZaloha, this.btnObnova });
            this.Size = new Size(384, 168);
            this.Name = "FirmBackup";
            this.ResumeLayout(false);
        }

        [DefaultValue(false)]
        public bool Zalohovat
        {
            get { return this.chkZalohovat.Checked; }
            // Each property setter wraps its assignment in Nastav, so values loaded from a firm
            // are not reported back as user edits.
            set { this.Nastav(delegate { this.chkZalohovat.Checked = value; }); }
        }

        public DateTime DalsiSpusteni
        {
            get { return this.dtpDalsi.Value; }
            set
            {
                // DateTimePicker throws when Value lies outside MinDate–MaxDate, so the value is
                // clamped first. For example, DateTime.MinValue becomes the picker's MinDate.
                DateTime d = value < this.dtpDalsi.MinDate ? this.dtpDalsi.MinDate : value > this.dtpDalsi.MaxDate ? this.dtpDalsi.MaxDate : value;
                this.Nastav(delegate { this.dtpDalsi.Value = d; });
            }
        }

        [DefaultValue("")]
        public string Adresar
        {
            get { return this.tbAdresar.Text; }
            // Null is stored as an empty string.
            set { this.Nastav(delegate { this.tbAdresar.Text = value ?? string.Empty; }); }
        }

        /// <summary>Počet uchovávaných záloh, 1–100 (mimo rozsah se omezí).</summary>
        public byte PocetZaloh
        {
            // The picker's 1–100 range keeps the value within a byte, so the cast does not change
            // it.
            get { return (byte)this.numPocet.Value; }
            // Clamped between Minimum and Maximum, so 0 becomes 1 and 200 becomes 100, and the
            // assignment stays in range.
            set { this.Nastav(delegate { this.numPocet.Value = Math.Max(this.numPocet.Minimum, Math.Min(this.numPocet.Maximum, value)); }); }
        }

        /// <summary>Opakování zálohy po dnech (0–255).</summary>
        public byte Opakovani
        {
            get { return (byte)this.numOpakovani.Value; }
            set { this.Nastav(delegate { this.numOpakovani.Value = value; }); }
        }

        /// <summary>
        /// Povolí tlačítka zálohy a obnovy (podle role uživatele; obnova ne u používané firmy).
        /// </summary>
        public void SetButtons(bool zaloha, bool obnova)
        {
            // The directory button is not affected by this method.
            this.btnZaloha.Enabled = zaloha;
            this.btnObnova.Enabled = obnova;
        }

        /// <summary>Nastavení údaje zvenku (načtení firmy) se jako změna nehlásí.</summary>
        private void Nastav(MethodInvoker nastaveni)
        {
            // The flag is set before the change, so the control's change event, raised inside the
            // setter, reaches Zmena while the flag is still true.
            this.nastavuji = true;
            try
            {
                nastaveni();
            }
            finally
            {
                // Reset in finally so that an exception in the setter does not leave change
                // reporting switched off.
                this.nastavuji = false;
            }
        }

        private void Zmena(object sender, EventArgs e)
        {
            // User edits arrive here with nastavuji false and are passed on with the original
            // EventArgs; changes made through the properties are dropped.
            if (!this.nastavuji && this.OnDataChanged != null)
                this.OnDataChanged(this, e);
        }

        private void btnZaloha_Click(object sender, EventArgs e)
        {
            // Raised with this panel as sender; the backup itself is done by the subscriber.
            if (this.OnZalohaStisknuto != null)
                this.OnZalohaStisknuto(this, e);
        }

        private void btnObnova_Click(object sender, EventArgs e)
        {
            if (this.OnObnovaStisknuto != null)
                this.OnObnovaStisknuto(this, e);
        }

        private void btnAdresar_Click(object sender, EventArgs e)
        {
            // Only announces the request; choosing the folder and filling Adresar is left to the
            // subscriber.
            if (this.OnVyberAdtresareStisknuto != null)
                this.OnVyberAdtresareStisknuto(this, e);
        }
    }
}
