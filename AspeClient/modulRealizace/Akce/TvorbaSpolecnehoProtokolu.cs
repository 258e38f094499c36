/*
 * Builds the joint measurement protocols of an association from the protocols shown in the drawing
 * tree. The constructor fills the investor list from the server, and choosing an investor presets
 * the start month from that investor's last joint protocol. Načíst collects the codes of ZP nodes
 * from the tree and asks the server for a proposal, whose SpolecneZP table is bound to the grid.
 * OK commits pending grid edits, sends the whole proposal to VytvorZPSdruzeni, shows any returned
 * messages and sets DialogResult.OK.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;
using AspeServer.Interface;
using TYP_UZLU = AspeSdilene.Enums.TYP_UZLU;

namespace AspeClient.modulRealizace.Akce
{
    /// <summary>
    /// Tvorba společných zjišťovacích protokolů sdružení (akce SpolecnyZP stromu čerpání, 028 StromCerpani
    /// a ucSpolecneZP), obdoba TvorbaSpolecneFaktury: investor (VratInvestoryZPProTvorbuSZP), období od
    /// (nabídne se VratPosledniObdobiSpolecnehoProt), návrh společných ZP z protokolů stromu
    /// (VratTabulkuHromadneVytvSpolecnychZP: SpolecneZP, ZPpodSZP, Parametry) se zaškrtnutím "vyber";
    /// OK je vytvoří (VytvorZPSdruzeni), ukáže hlášení serveru a vrátí DialogResult.OK.
    /// Napsáno podle volajících.
    /// </summary>
    public class TvorbaSpolecnehoProtokolu : AspeBaseForm
    {
        private readonly StromCerpani hlavni;
        private readonly ComboBox cbInvestor = new ComboBox();
        private readonly DateTimePicker dtpOd = new DateTimePicker();
        private readonly Button btnNacti = new Button();
        private readonly DataGridView dgvSpolecneZP = new DataGridView();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();
        /// <summary>
        /// Rows line up with the combo items by position, which is how KodInvestora turns the
        /// selected index back into an investor code.
        /// </summary>
        private DataSet dsInvestory;
        /// <summary>
        /// Proposal returned by the server; the grid edits its SpolecneZP table and OK sends the
        /// whole dataset back.
        /// </summary>
        private DataSet dsNavrh;

        public TvorbaSpolecnehoProtokolu(StromCerpani _hlavni)
        {
            hlavni = _hlavni;

            Text = "Tvorba společného zjišťovacího protokolu";
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(640, 420);

            cbInvestor.DropDownStyle = ComboBoxStyle.DropDownList;
            cbInvestor.SetBounds(10, 10, 300, 21);
            // Subscribed before the items are added, so setting SelectedIndex to 0 further down
            // already runs this handler and presets the period.
            cbInvestor.SelectedIndexChanged += cbInvestor_SelectedIndexChanged;
            dtpOd.Format = DateTimePickerFormat.Custom;
            // Only month and year are shown, but the day part of Value is still sent to the
            // server.
            dtpOd.CustomFormat = "MM/yyyy";
            dtpOd.SetBounds(320, 10, 100, 21);
            btnNacti.Text = "Načíst";
            btnNacti.SetBounds(430, 9, 75, 23);
            btnNacti.Click += btnNacti_Click;
            dgvSpolecneZP.SetBounds(10, 40, 620, 340);
            dgvSpolecneZP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvSpolecneZP.AllowUserToAddRows = dgvSpolecneZP.AllowUserToDeleteRows = false;
            dgvSpolecneZP.RowHeadersVisible = false;
            btnOK.Text = "OK";
            // Stays disabled until Načíst returns a proposal with at least one row.
            btnOK.Enabled = false;
            btnOK.SetBounds(470, 388, 75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += btnOK_Click;
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(555, 388, 75, 25);
            btnStorno.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Esc triggers Storno, which closes the dialog with DialogResult.Cancel.
            CancelButton = btnStorno;
            Controls.AddRange(new Control[] { cbInvestor, dtpOd, btnNacti, dgvSpolecneZP, btnOK, btnStorno });

            dsInvestory = hlavni._hlavni.modulRealizace.VratInvestoryZPProTvorbuSZP(hlavni._var.KodVety);
            if (dsInvestory != null && dsInvestory.Tables.Count > 0)
                foreach (DataRow dr in dsInvestory.Tables[0].Rows)
                    cbInvestor.Items.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
            // With no investors, Načíst is disabled and nothing is selected, so the investor code
            // is never read without a selection.
            if (cbInvestor.Items.Count > 0)
                cbInvestor.SelectedIndex = 0;
            else
                btnNacti.Enabled = false;
        }

        private int KodInvestora
        {
            // Valid only while an item is selected; the index addresses the first table of
            // dsInvestory.
            get { return Convert.ToInt32(dsInvestory.Tables[0].Rows[cbInvestor.SelectedIndex]["kod"]); }
        }

        private void cbInvestor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Období navazuje na poslední společný protokol investora; bez něj od dneška.
            DataSet dsObdobi = hlavni._hlavni.modulRealizace.VratPosledniObdobiSpolecnehoProt(hlavni._var.KodVety, KodInvestora);
            // Each level is checked in turn (dataset, table, row, non-null cell) before the value
            // is converted.
            if (dsObdobi != null && dsObdobi.Tables.Count > 0 && dsObdobi.Tables[0].Rows.Count > 0 && dsObdobi.Tables[0].Rows[0][Sloupec(dsObdobi)] != DBNull.Value)
                dtpOd.Value = Convert.ToDateTime(dsObdobi.Tables[0].Rows[0][Sloupec(dsObdobi)]);
            else
                dtpOd.Value = DateTime.Today;
        }

        /// <summary>
        /// Uses the "datum" column when the result has one and the first column otherwise; columns
        /// (kod, datum) give 1, a single column obdobi gives 0.
        /// </summary>
        private static int Sloupec(DataSet dsObdobi)
        {
            return dsObdobi.Tables[0].Columns.Contains("datum") ? dsObdobi.Tables[0].Columns["datum"].Ordinal : 0;
        }

        private void btnNacti_Click(object sender, EventArgs e)
        {
            // Protokoly, ze kterých se společné skládají: ZP uzly stromu čerpání.
            ArrayList kodyZP = new ArrayList();
            // Only nodes tagged with NODEDATA of type ZP add their code; other node types and
            // untagged nodes are skipped.
            foreach (TreeNode tn in hlavni.VytvorSeznamViditelnychUzlu())
            {
                NODEDATA data = tn.Tag as NODEDATA;
                if (data != null && data.TypDatUzlu == TYP_UZLU.ZP)
                    kodyZP.Add(data.kod);
            }
            dsNavrh = hlavni._hlavni.modulRealizace.VratTabulkuHromadneVytvSpolecnychZP(hlavni._var.KodVety, dtpOd.Value, KodInvestora, kodyZP);
            // Binding through the DataSet plus DataMember creates the BindingContext entry for
            // (dsNavrh, "SpolecneZP") that OK commits.
            dgvSpolecneZP.DataSource = dsNavrh;
            dgvSpolecneZP.DataMember = "SpolecneZP";
            btnOK.Enabled = dsNavrh != null && dsNavrh.Tables["SpolecneZP"].Rows.Count > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The grid edit is ended first and then the binding manager's edit, so a checkbox
            // still being edited reaches its DataRow before the dataset is sent.
            dgvSpolecneZP.EndEdit();
            BindingContext[dsNavrh, "SpolecneZP"].EndCurrentEdit();
            // The entire proposal dataset goes to the server, including unchecked rows and the
            // other tables.
            ArrayList hlaseni = hlavni._hlavni.modulRealizace.VytvorZPSdruzeni(dsNavrh);
            // Messages are shown one per line; a null or empty list shows nothing.
            if (hlaseni != null && hlaseni.Count > 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (object o in hlaseni)
                    sb.AppendLine(o.ToString());
                MessageBox.Show(sb.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Set whether or not messages came back; when the form is shown modally, this ends the
            // dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
