/*
 * The form exports one variant to an .xls workbook. Init stores the variant and lists its
 * lowest-level objects, all checked. bExport_Click asks for a file name, then builds up to three
 * sheets from server DataSets: Stavba, Objekty (merged from each checked object) and Rozpocet. It
 * saves the workbook and closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using GemBox.Spreadsheet;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    /// <summary>
    /// Export stavby (varianty) do Excelu pro SELDARO 2.0 (StromUtvary, akce ExportSELDARO20): uživatel vybere
    /// objekty varianty a soubor; do sešitu jdou údaje stavby (IVarianta.ExportDoExceluSELDARO20Stavba),
    /// údaje vybraných objektů (ExportDoExceluSELDARO20Objekt) a rozpočet (ExportDoExceluSELDARO).
    /// </summary>
    public class frmExportSELDARO20 : AspeBaseForm
    {
        /// <summary>
        /// Null until Init runs; in that case bExport_Click returns without doing anything.
        /// </summary>
        private IVarianta varianta;
        private readonly CheckedListBox listObjekty = new CheckedListBox();
        private readonly CheckBox chbTridit = new CheckBox();
        private readonly Button bExport = new Button();
        private readonly Button bStorno = new Button();
        private readonly Panel panelTlacitka = new Panel();
        /// <summary>
        /// Row i of this table belongs to list item i, because Init adds one item per row in the
        /// same order. The export relies on this to map checked items back to their "kod".
        /// </summary>
        private DataTable dtObjekty;

        public frmExportSELDARO20()
        {
            Text = "SELDARO 2.0";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 400);

            listObjekty.Dock = DockStyle.Fill;
            listObjekty.CheckOnClick = true;

            chbTridit.Text = StringResource.GetString("strTriditPodlePorCisla");
            chbTridit.Location = new System.Drawing.Point(8, 10);
            chbTridit.AutoSize = true;
            bExport.Text = "Export";
            bExport.Location = new System.Drawing.Point(250, 6);
            bExport.Click += new EventHandler(bExport_Click);
            bStorno.Text = StringResource.GetString("strStorno");
            bStorno.Location = new System.Drawing.Point(333, 6);
            bStorno.DialogResult = DialogResult.Cancel;
            panelTlacitka.Dock = DockStyle.Bottom;
            panelTlacitka.Height = 36;
            panelTlacitka.Controls.Add(chbTridit);
            panelTlacitka.Controls.Add(bExport);
            panelTlacitka.Controls.Add(bStorno);

            Controls.Add(listObjekty);
            Controls.Add(panelTlacitka);
            CancelButton = bStorno;
        }

        /// <summary>Naplní seznam objektů varianty (všechny zaškrtnuté).</summary>
        public void Init(IVarianta var, ImageList imageList)
        {
            varianta = var;
            listObjekty.Items.Clear();
            dtObjekty = varianta.VratSeznamObjektuNaNejnizsichUrovnich();
            // With no object table the list stays empty, and the export writes no Objekty sheet.
            if (dtObjekty == null)
                return;
            foreach (DataRow dr in dtObjekty.Rows)
            {
                // Builds the label from whichever columns exist. For example, znacka "SO 01" and
                // nazev "Most" give "SO 01 Most", and with no znacka column the label is just
                // "Most".
                string popis = (dtObjekty.Columns.Contains("znacka") ? dr["znacka"].ToString().Trim() + " " : "")
                               + (dtObjekty.Columns.Contains("nazev") ? dr["nazev"].ToString().Trim() : "");
                listObjekty.Items.Add(popis, true);
            }
        }

        private void bExport_Click(object sender, EventArgs e)
        {
            if (varianta == null)
                return;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel (*.xls)|*.xls";
            if (sfd.ShowDialog(this) != DialogResult.OK)
                return;

            // The finally block restores the cursor even if a server call or the save throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ExcelFile excel = new ExcelFile();

                DataSet dsStavba = varianta.ExportDoExceluSELDARO20Stavba();
                // Each sheet is added only when the server returns at least one table, so the
                // workbook can have fewer than three sheets.
                if (dsStavba != null && dsStavba.Tables.Count > 0)
                    excel.Worksheets.Add("Stavba").InsertDataTable(dsStavba.Tables[0], "A1", true);

                DataTable dtObj = null;
                // The null check sits in the loop condition, so a missing object table skips the
                // loop entirely.
                for (int i = 0; dtObjekty != null && i < dtObjekty.Rows.Count; i++)
                {
                    if (!listObjekty.GetItemChecked(i))
                        continue;
                    DataSet dsObj = varianta.ExportDoExceluSELDARO20Objekt(Convert.ToInt32(dtObjekty.Rows[i]["kod"]));
                    if (dsObj == null || dsObj.Tables.Count == 0)
                        continue;
                    // The first returned table is cloned for its columns only. The rows of every
                    // checked object are then appended, so two objects returning 2 rows each give
                    // one 4-row Objekty sheet.
                    if (dtObj == null)
                        dtObj = dsObj.Tables[0].Clone();
                    foreach (DataRow dr in dsObj.Tables[0].Rows)
                        dtObj.ImportRow(dr);
                }
                if (dtObj != null)
                    excel.Worksheets.Add("Objekty").InsertDataTable(dtObj, "A1", true);

                // The checkbox state is passed straight through as the argument of the budget
                // export.
                DataSet dsRozpocet = varianta.ExportDoExceluSELDARO(chbTridit.Checked);
                if (dsRozpocet != null && dsRozpocet.Tables.Count > 0)
                    excel.Worksheets.Add("Rozpocet").InsertDataTable(dsRozpocet.Tables[0], "A1", true);

                excel.SaveXls(sfd.FileName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // Reached only when the save finished without an exception.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
