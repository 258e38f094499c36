/*
 * Builds one checked row per order from the variant codes it receives. On click, bKopirovat_Click
 * works through the checked rows one at a time. In control mode it copies to the control database
 * and runs the follow-up update only when MaChyby finds no error table. In archive mode it first
 * shows the pairing dialog, then copies with the stream it returns. Each row's status column shows
 * the result, and ZapisChyby or the exception message goes to the protocol box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty
{
    /// <summary>
    /// Hromadná kopie staveb do archivní databáze, nebo (keKontrole) odeslání staveb do kontrolní databáze
    /// (StromUtvary, akce KopieStavebDoArchivu / OdeslaniStavebKeKontrole). Dostane kódy variant označených
    /// v seznamu; u každé stavby se do archivu nejdřív spárují MJ a partneři (KopieStavbyDoArchivuParovani)
    /// a pak se kopíruje serverem (ImodulRozpocet.KopirujDoArchivu / KopirujDoKontrolniDB). Chyby serveru
    /// (tabulky Chyby, ChybyZaznam, ChybyKopie) se vypíší do protokolu.
    /// </summary>
    public class frmKopieStavebDoArchivu : AspeBaseForm
    {
        /// <summary>
        /// The items are parsed through ToString, so both ints and numeric strings are accepted.
        /// Other items are skipped.
        /// </summary>
        private readonly ArrayList kodyVariant;
        private readonly bool keKontrole;
        private readonly ListView listStavby = new ListView();
        private readonly TextBox textProtokol = new TextBox();
        private readonly Button bKopirovat = new Button();
        private readonly Button bZavrit = new Button();
        private readonly Panel panelTlacitka = new Panel();
        private readonly SplitContainer split = new SplitContainer();

        public frmKopieStavebDoArchivu(ArrayList oznaceneVarianty, bool ke_kontrole)
        {
            // A null list becomes empty. NactiStavby then adds no rows and disables the copy
            // button.
            kodyVariant = oznaceneVarianty ?? new ArrayList();
            keKontrole = ke_kontrole;

            Text = ke_kontrole ? StringResource.GetString("strPresunStavbyDoArchivuDotaz1") : StringResource.GetString("strKopieSdoArch");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(600, 450);

            listStavby.Dock = DockStyle.Fill;
            listStavby.View = View.Details;
            listStavby.CheckBoxes = true;
            listStavby.FullRowSelect = true;
            // Column 0 holds the order's description and column 1 the status text of the last run.
            listStavby.Columns.Add("", 380);
            listStavby.Columns.Add("", 180);
            textProtokol.Dock = DockStyle.Fill;
            textProtokol.Multiline = true;
            textProtokol.ReadOnly = true;
            textProtokol.ScrollBars = ScrollBars.Both;
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(listStavby);
            split.Panel2.Controls.Add(textProtokol);

            bKopirovat.Text = StringResource.GetString("strKopirovatSdoArch");
            bKopirovat.Location = new System.Drawing.Point(400, 6);
            bKopirovat.Width = 100;
            bKopirovat.Click += new EventHandler(bKopirovat_Click);
            bZavrit.Text = StringResource.GetString("strStornoSdoArch");
            bZavrit.Location = new System.Drawing.Point(506, 6);
            bZavrit.Width = 90;
            bZavrit.DialogResult = DialogResult.Cancel;
            panelTlacitka.Dock = DockStyle.Bottom;
            panelTlacitka.Height = 36;
            panelTlacitka.Controls.Add(bKopirovat);
            panelTlacitka.Controls.Add(bZavrit);

            Controls.Add(split);
            Controls.Add(panelTlacitka);
            CancelButton = bZavrit;

            NactiStavby();
        }

        /// <summary>Řádek na označenou variantu: popis stavby, v Tagu kód stavby (r_zakazky).</summary>
        private void NactiStavby()
        {
            // Several marked variants of the same order must give a single row, so order codes are
            // collected here. For example, variants 10 and 11 that both belong to order 5 give one
            // row tagged 5.
            HashSet<int> pridane = new HashSet<int>();
            foreach (object o in kodyVariant)
            {
                int kodVar;
                if (o == null || !int.TryParse(o.ToString(), out kodVar))
                    continue;
                // Reads k_zakazka of the variant row whose kod matches, one server call per
                // variant.
                object kodZak = GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", string.Format("kod = {0}", kodVar));
                int kodZakazky;
                // The variant is skipped when no order is found, the value is not numeric, or the
                // order already has a row.
                if (kodZak == null || !int.TryParse(kodZak.ToString(), out kodZakazky) || !pridane.Add(kodZakazky))
                    continue;
                IZakazka z = SdileneObjekty.ModulASPESpravce.VratZakazku(kodZakazky);
                // If the order object is not available, its numeric code is shown instead of a
                // description.
                ListViewItem it = new ListViewItem(z != null ? z.VratPopisUzlu() : kodZakazky.ToString());
                it.SubItems.Add("");
                it.Tag = kodZakazky;
                it.Checked = true;
                listStavby.Items.Add(it);
            }
            // The button is usable only if at least one row was added.
            bKopirovat.Enabled = listStavby.Items.Count > 0;
        }

        private void bKopirovat_Click(object sender, EventArgs e)
        {
            // The button stays disabled for the whole run and is enabled again at the end.
            bKopirovat.Enabled = false;
            ImodulRozpocet iModulR = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
            foreach (ListViewItem it in listStavby.Items)
            {
                if (!it.Checked)
                    continue;
                // Tag always holds the boxed int set in NactiStavby, so the cast matches.
                int kodZakazky = (int)it.Tag;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    DataSet ds;
                    if (keKontrole)
                    {
                        // The follow-up update in the control database runs only when the copy
                        // returned none of the error tables.
                        ds = iModulR.KopirujDoKontrolniDB(kodZakazky, null, false);
                        if (!MaChyby(ds))
                            iModulR.ProvedAktualizaciVKontrolniDBPoKopirovani(ds);
                    }
                    else
                    {
                        MemoryStream parovani = null;
                        using (KopieStavbyDoArchivuParovani frmParovani = new KopieStavbyDoArchivuParovani(kodZakazky))
                        {
                            // If the pairing form is already disposed after construction, or the
                            // user does not confirm it, the row is marked as cancelled. The
                            // continue skips the uncheck below, so a later click retries that
                            // order.
                            if (frmParovani.IsDisposed || frmParovani.ShowDialog(this) != DialogResult.OK)
                            {
                                it.SubItems[1].Text = StringResource.GetString("strStornoSdoArch");
                                continue;
                            }
                            // The pairing stream is taken before the using block disposes the
                            // form.
                            parovani = frmParovani.ParovaneMJaPartneri;
                        }
                        ds = iModulR.KopirujDoArchivu(kodZakazky, parovani);
                    }
                    // The error rule differs between modes. For the control database only Chyby,
                    // ChybyZaznam or ChybyKopie count as errors. For the archive, any returned
                    // table counts, so a null or table-less DataSet means success.
                    bool chyba = keKontrole ? MaChyby(ds) : (ds != null && ds.Tables.Count > 0);
                    it.SubItems[1].Text = chyba ? StringResource.GetString("strKopieDoArchChyba1") : StringResource.GetString("strKopirovaniProbehloUspesne");
                    if (chyba)
                        ZapisChyby(it.Text, ds);
                }
                catch (Exception ex)
                {
                    it.SubItems[1].Text = StringResource.GetString("strKopieDoArchChyba1");
                    // A thrown exception does not stop the loop. Its message is logged and the
                    // next row is processed.
                    textProtokol.AppendText(it.Text + ": " + ex.Message + Environment.NewLine);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
                // Rows that were processed are unchecked whether they succeeded or failed, so a
                // second click does not repeat them.
                it.Checked = false;
            }
            bKopirovat.Enabled = true;
        }

        private static bool MaChyby(DataSet ds)
        {
            // A null DataSet counts as having no errors.
            return ds != null && (ds.Tables.Contains("Chyby") || ds.Tables.Contains("ChybyZaznam") || ds.Tables.Contains("ChybyKopie"));
        }

        /// <summary>Texty chyb serveru: err_txt, u nenalezených záznamů číselníku tabulka/sloupec/hodnota.</summary>
        private void ZapisChyby(string stavba, DataSet ds)
        {
            // The header line is written even if no table below yields any text.
            textProtokol.AppendText(stavba + Environment.NewLine);
            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row prints err_txt if its table has that column. Otherwise it prints
                    // the formatted table/column/value triple when all three columns exist. Rows
                    // of any other table print nothing.
                    if (dt.Columns.Contains("err_txt"))
                        textProtokol.AppendText("  " + dr["err_txt"].ToString().Trim() + Environment.NewLine);
                    else if (dt.Columns.Contains("tabulka") && dt.Columns.Contains("sloupec") && dt.Columns.Contains("hodnota"))
                        textProtokol.AppendText("  " + string.Format(StringResource.GetString("strVypisCisNenalezen"), dr["tabulka"].ToString().Trim(), dr["sloupec"].ToString().Trim(), dr["hodnota"].ToString().Trim()) + Environment.NewLine);
                }
            }
        }
    }
}
