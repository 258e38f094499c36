/*
 * Holds four small dialogs used around unit plans and resource limits. MessageWindow asks before a
 * plan is sent to the control database and reports both the answer and the checkbox.
 * frmSelectStavby lets the user untick projects and then edits the caller's table in place.
 * frmSetNewLimits offers a cut-off date for the current limits and reports it only within its
 * allowed range, while frmListLimits just shows a limits table. Each dialog is built entirely in
 * its constructor and is read through properties once closed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.Utvary.VELNEVIO
{
    /// <summary>
    /// Dotaz před odesláním plánu útvaru do kontrolní databáze (frmSFDIutvar2): text Dotaz, volba
    /// „odeslat i stavby zařazené do plánu“ (ResultPrepis) a tlačítka Ano/Ne (ResultPrenos).
    /// </summary>
    public class MessageWindow : AspeClient.Tools.AspeBaseForm
    {
        private Label lblDotaz;
        private CheckBox chkPrepis;
        private Button btnAno;
        private Button btnNe;

        public MessageWindow()
        {
            this.lblDotaz = new Label();
            this.chkPrepis = new CheckBox();
            this.btnAno = new Button();
            this.btnNe = new Button();
            this.lblDotaz.Location = new Point(12, 12);
            this.lblDotaz.Size = new Size(400, 60);
            this.chkPrepis.Location = new Point(12, 78);
            this.chkPrepis.Size = new Size(400, 20);
            this.chkPrepis.Text = "Odeslat i stavby zařazené do plánu";
            // Sending the planned projects as well is the preselected choice.
            this.chkPrepis.Checked = true;
            this.btnAno.Location = new Point(246, 108);
            this.btnAno.Size = new Size(80, 24);
            this.btnAno.Text = "Ano";
            // The buttons close the form through DialogResult alone; Enter means Ano and Esc means
            // Ne.
            this.btnAno.DialogResult = DialogResult.Yes;
            this.btnNe.Location = new Point(332, 108);
            this.btnNe.Size = new Size(80, 24);
            this.btnNe.Text = "Ne";
            this.btnNe.DialogResult = DialogResult.No;
            this.AcceptButton = this.btnAno;
            this.CancelButton = this.btnNe;
            this.ClientSize = new Size(424, 142);
            this.Controls.AddRange(new Control[] { this.lblDotaz, this.chkPrepis, this.btnAno, this.btnNe });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Aspe";
            this.Name = "MessageWindow";
        }

        public string Dotaz
        {
            get { return this.lblDotaz.Text; }
            set { this.lblDotaz.Text = value; }
        }

        /// <summary>Uživatel odeslání potvrdil (Ano).</summary>
        public bool ResultPrenos
        {
            // Only Ano yields true; Ne, Esc or any other way of closing gives false.
            get { return this.DialogResult == DialogResult.Yes; }
        }

        /// <summary>Odeslat i stavby zařazené do plánu.</summary>
        public bool ResultPrepis
        {
            // Reflects the checkbox even when the answer was Ne.
            get { return this.chkPrepis.Checked; }
        }
    }

    /// <summary>
    /// Výběr staveb k odeslání do kontrolní databáze: stavby z procedury
    /// usp_velnevio_chybejici_kontrolni_db (první sloupec kód zakázky) se zaškrtnutím; OK z tabulky
    /// vyřadí nezaškrtnuté, takže volající odešle jen vybrané (ResultOK).
    /// </summary>
    public class frmSelectStavby : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Name of the checkbox column that this dialog adds to the caller's table and removes
        /// again on OK.
        /// </summary>
        private const string SloupecVyber = "vybrat";
        private readonly DataTable stavby;
        private DataGridView gridStavby;
        private Button btnOK;
        private Button btnCancel;
        private bool m_ResultOK;

        public frmSelectStavby(DataSet stavby)
        {
            // Works on the caller's first table itself rather than a copy, so the rows removed on
            // OK are gone for the caller too.
            this.stavby = stavby.Tables[0];
            // The column is added and set to true only once. A table that already has it, for
            // instance after an earlier Storno, keeps the user's previous ticks.
            if (!this.stavby.Columns.Contains(SloupecVyber))
            {
                this.stavby.Columns.Add(SloupecVyber, typeof(bool));
                foreach (DataRow r in this.stavby.Rows)
                    r[SloupecVyber] = true;
            }
            this.gridStavby = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.gridStavby.AllowUserToAddRows = false;
            this.gridStavby.AllowUserToDeleteRows = false;
            this.gridStavby.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridStavby.Location = new Point(8, 8);
            this.gridStavby.Size = new Size(576, 320);
            this.gridStavby.DataSource = this.stavby;
            // After each binding pass, every grid column except the checkbox column is made
            // read-only, so only the selection can be edited.
            this.gridStavby.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn c in this.gridStavby.Columns)
                    c.ReadOnly = c.DataPropertyName != SloupecVyber;
            };
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(418, 336);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(504, 336);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "Storno";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(592, 368);
            this.Controls.AddRange(new Control[] { this.gridStavby, this.btnOK, this.btnCancel });
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Stavby k odeslání do kontrolní databáze";
            this.Name = "frmSelectStavby";
        }

        public bool ResultOK
        {
            get { return this.m_ResultOK; }
        }

        /// <summary>
        /// Nadpisy sloupců seznamu staveb pro kontrolní databázi (kód, značka, název zakázky).
        /// </summary>
        public void ZmenNazvySloupcProStavbyKontrolni()
        {
            foreach (DataColumn c in this.stavby.Columns)
            {
                // Names are compared in lower case, so K_ZAKAZKA also matches; other columns keep
                // their captions.
                switch (c.ColumnName.ToLower())
                {
                    case "k_zakazka": c.Caption = "Kód stavby"; break;
                    case "znacka": c.Caption = "Značka"; break;
                    case "nazev": c.Caption = "Název"; break;
                    case SloupecVyber: c.Caption = "Odeslat"; break;
                }
            }
            // Copies the captions to the grid columns that exist at the time of the call, matched
            // through DataPropertyName.
            foreach (DataGridViewColumn gc in this.gridStavby.Columns)
                if (this.stavby.Columns.Contains(gc.DataPropertyName))
                    gc.HeaderText = this.stavby.Columns[gc.DataPropertyName].Caption;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a pending checkbox edit so that the last click counts in the Select below.
            this.gridStavby.EndEdit();
            // Select returns an array, so removing its rows does not disturb the loop. After the
            // column is removed, the caller gets back only the chosen rows with their original
            // columns. Storno skips all of this and leaves m_ResultOK false.
            foreach (DataRow r in this.stavby.Select(SloupecVyber + " = false"))
                this.stavby.Rows.Remove(r);
            this.stavby.Columns.Remove(SloupecVyber);
            this.m_ResultOK = true;
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Ukončení platnosti limitů zdrojů: dosavadní limity platí do zvoleného data (nejdřív den po
    /// posledním konci platnosti, nejpozději 31. 12. zvoleného roku), nové od dalšího dne.
    /// Datum je null, když zvolené datum do těch mezí nepadne.
    /// </summary>
    public class frmSetNewLimits : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// od and doKonce bound the accepted date, both inclusive; doKonce is always the last day
        /// of rok.
        /// </summary>
        private readonly DateTime od;
        private readonly DateTime doKonce;
        private DateTimePicker dtpDatum;
        private Label lblDatum;
        private Button btnOK;
        private Button btnCancel;

        public frmSetNewLimits(DateTime posledniKonec, int rok)
        {
            this.doKonce = new DateTime(rok, 12, 31);
            // If the last end falls in the chosen year, the range starts the day after it; an end
            // on 30 June, for example, gives 1 July. An end in any other year starts the range on
            // 1 January.
            this.od = posledniKonec.Year == rok ? posledniKonec.Date.AddDays(1) : new DateTime(rok, 1, 1);
            this.lblDatum = new Label();
            this.dtpDatum = new DateTimePicker();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblDatum.Location = new Point(12, 15);
            this.lblDatum.Size = new Size(170, 20);
            this.lblDatum.Text = "Dosavadní limity platí do:";
            this.dtpDatum.Format = DateTimePickerFormat.Short;
            this.dtpDatum.Location = new Point(186, 12);
            this.dtpDatum.Size = new Size(110, 20);
            // When the last end is 31 December of rok, od falls after doKonce. The picker then
            // shows 31 December, and Datum will return null.
            this.dtpDatum.Value = this.od <= this.doKonce ? this.od : this.doKonce;
            this.btnOK.Location = new Point(130, 48);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(216, 48);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "Storno";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(308, 82);
            this.Controls.AddRange(new Control[] { this.lblDatum, this.dtpDatum, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nové limity";
            this.Name = "frmSetNewLimits";
        }

        public DateTime? Datum
        {
            get
            {
                // The time of day is dropped before comparing. A date outside od..doKonce yields
                // null, and so does every date when the range is empty.
                DateTime d = this.dtpDatum.Value.Date;
                if (d < this.od || d > this.doKonce)
                    return null;
                return d;
            }
        }
    }

    /// <summary>
    /// Přehled limitů zdrojů roku a ISPROFONDu (GetVELNEVIOListLimits), jen ke čtení.
    /// </summary>
    public class frmListLimits : AspeClient.Tools.AspeBaseForm
    {
        public frmListLimits(DataSet limity)
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.Dock = DockStyle.Fill;
            // Shows the first table as it is. With AllowUserToAddRows off the grid has no empty
            // new-row line, and ReadOnly blocks editing.
            grid.DataSource = limity.Tables[0];
            this.Controls.Add(grid);
            this.ClientSize = new Size(640, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Limity zdrojů";
            this.Name = "frmListLimits";
        }
    }
}
