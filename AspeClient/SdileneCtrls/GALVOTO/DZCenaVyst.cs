using System;
using System.Globalization;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.SdileneCtrls.GALVOTO
{
    /// <summary>
    /// Cena položky datové základny (editor agregace fAgregace): prodejní cena OC (tbOC), nákladová
    /// cena PC (tbPC), marže v % (tbMarze), fixní cena (chbFixni), sazba DPH (cmbDPH, položky jsou
    /// sazby v %), z ní DPH (tbDPH) a cena s DPH (tbCenaSDPH), které se počítají z OC.
    /// </summary>
    public class DZCenaVyst : UserControl
    {
        public CheckBox chbFixni;
        public C1ExTextBox tbOC;
        public C1ExTextBox tbPC;
        public C1ExTextBox tbMarze;
        public C1ExTextBox tbDPH;
        public C1ExTextBox tbCenaSDPH;
        public ComboBox cmbDPH;
        private TableLayoutPanel tabulka;
        private bool readOnly;

        /// <summary>Položka je z cenové soustavy URS (ceny přebírá, nemění).</summary>
        public bool IsURC { get; set; }

        public DZCenaVyst()
        {
            this.chbFixni = new CheckBox();
            this.tbOC = new C1ExTextBox();
            this.tbPC = new C1ExTextBox();
            this.tbMarze = new C1ExTextBox();
            this.tbDPH = new C1ExTextBox();
            this.tbCenaSDPH = new C1ExTextBox();
            this.cmbDPH = new ComboBox();
            this.tabulka = new TableLayoutPanel();
            this.SuspendLayout();
            this.chbFixni.Name = "chbFixni";
            this.chbFixni.Text = "Fixní cena";
            this.cmbDPH.Name = "cmbDPH";
            this.cmbDPH.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDPH.SelectedIndexChanged += new EventHandler(this.cmbDPH_SelectedIndexChanged);
            this.tbOC.ValueChanged += new EventHandler(this.cmbDPH_SelectedIndexChanged);
            this.tbDPH.ReadOnly = true;
            this.tbCenaSDPH.ReadOnly = true;
            this.tabulka.ColumnCount = 4;
            this.tabulka.Dock = DockStyle.Fill;
            string[] popisky = { "OC", "PC", "Marže %", "Sazba DPH", "DPH", "Cena s DPH" };
            Control[] pole = { this.tbOC, this.tbPC, this.tbMarze, this.cmbDPH, this.tbDPH, this.tbCenaSDPH };
            for (int i = 0; i < pole.Length; i++)
            {
                this.tabulka.Controls.Add(new Label { Text = popisky[i], AutoSize = true, Anchor = AnchorStyles.Left }, (i % 2) * 2, i / 2);
                pole[i].Dock = DockStyle.Fill;
                this.tabulka.Controls.Add(pole[i], (i % 2) * 2 + 1, i / 2);
            }
            this.tabulka.Controls.Add(this.chbFixni, 1, 3);
            this.Controls.Add(this.tabulka);
            this.Size = new System.Drawing.Size(360, 110);
            this.ResumeLayout(false);
        }

        /// <summary>Jen pro čtení: ceny, marže, sazba i fixní cena se nedají měnit.</summary>
        public bool ReadOnly
        {
            get { return this.readOnly; }
            set
            {
                this.readOnly = value;
                this.tbOC.ReadOnly = value || !this.chbFixni.Checked;
                this.tbPC.ReadOnly = value;
                this.tbMarze.ReadOnly = value;
                this.cmbDPH.Enabled = !value;
                this.chbFixni.Enabled = !value;
            }
        }

        /// <summary>
        /// DPH a cena s DPH z OC a vybrané sazby (text položky cmbDPH je sazba v %); bez sazby
        /// nebo bez OC zůstanou prázdné.
        /// </summary>
        public void cmbDPH_SelectedIndexChanged(object sender, EventArgs e)
        {
            decimal oc, sazba;
            if (this.cmbDPH.SelectedIndex < 0
                || !decimal.TryParse(Convert.ToString(this.tbOC.Value, CultureInfo.CurrentCulture), NumberStyles.Number, CultureInfo.CurrentCulture, out oc)
                || !decimal.TryParse(Convert.ToString(this.cmbDPH.SelectedItem, CultureInfo.CurrentCulture).Replace("%", "").Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out sazba))
            {
                this.tbDPH.Value = DBNull.Value;
                this.tbCenaSDPH.Value = DBNull.Value;
                return;
            }
            decimal dph = Math.Round(oc * sazba / 100m, 2);
            this.tbDPH.Value = dph;
            this.tbCenaSDPH.Value = oc + dph;
        }
    }
}
