/*
 * Exports a variant's measurement protocols to an XML file and can have the server convert that
 * file afterwards. The constructor decides whether the order is an association and, for allowed
 * company types, restores the joint/member choice before loading the list. The list is a copy of
 * the server table with a vyber column, which the selection buttons and the month interval write
 * into. Export splits the checked codes into joint and plain lists, fetches the data, resolves
 * duplicate marks, writes the sections in a fixed order and, with a conversion, zips the file,
 * sends it off and unzips the result over it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// Export zjišťovacích protokolů varianty do XML verze 8 (menu stromu čerpání: ExportZP8, a s převodem
    /// ExportXC4, ExportTELDAREL, ExportXDC). Protějšek exportu faktur exportF8aZP a importu ImportZP8:
    /// seznam protokolů varianty (SpolecneFunkceExportFaZP.NactiZP, tj. IVarianta.VratZPExport) s výběrem
    /// (vše, nic, obrátit, podle období měsíc/rok), u zakázky sdružení volba společných protokolů nebo protokolů
    /// členů (uložená v konfiguraci jako u faktur); data vybraných protokolů dá server
    /// (ImodulRealizace.VratDataProEzportZPDo8), soubor zapíše SpolecneFunkceExportFaZP (hlavička jen se ZP,
    /// partneři, stavba s objekty a protokoly, realizace). S převodem se zapsaný soubor zabalí a server ho
    /// převede (IVarianta.ExportVratZabalenaData, TypExportu.ZP) a vrátí výsledek kontroly.
    /// Napsáno podle volajícího (StromCerpani.ProvedAkci) a sourozenců.
    /// </summary>
    public class ExportZP8 : AspeBaseForm
    {
        private readonly modulRealizaceControl _hlavni;
        private readonly IVarianta varianta;
        private readonly ImodulRealizace modulRealizace;
        private readonly Transformace transformace;
        private readonly SpolecneFunkceExportFaZP SpolecneFunkce = new SpolecneFunkceExportFaZP();
        /// <summary>
        /// typ_sdruzeni of the parent order, 0 when null; also decides whether association members
        /// are added to the partners.
        /// </summary>
        private readonly int typSdruzeni;

        /// <summary>
        /// Starts as typSdruzeni == 1 even when the choice panel is hidden, so an association
        /// exports joint protocols without offering the choice.
        /// </summary>
        private bool ExportSeSpolecnymyZP = false;
        /// <summary>
        /// Raised while the constructor sets the radio buttons, so their handler neither writes the
        /// configuration nor reloads the list.
        /// </summary>
        private bool nacitase = false;
        /// <summary>
        /// Form-owned copy of the server list; the selection lives only in its vyber column.
        /// </summary>
        private DataTable tbZP;
        /// <summary>
        /// Filled by Export and read by VratPartneryExportu, so partners can only be gathered after
        /// the data fetch.
        /// </summary>
        private DataSet ds;

        private Panel panelSdruzeni;
        private RadioButton rbSeSpolecnymiZP;
        private RadioButton rbOdClenuSdruzeni;
        private Panel panelVyber;
        private CheckBox cbInterval;
        private DateTimePicker dtpOd;
        private DateTimePicker dtpDo;
        private Button buttonAll;
        private Button buttonNothing;
        private Button buttonRevers;
        private DataGridView dgvZP;
        private Panel panelSoubor;
        private Label label1;
        private TextBox tBNazevSouboru;
        private Button buttonSoubor;
        private Panel panelTlacitka;
        private Button btnExport;
        private Button btnStorno;

        /// <summary>
        /// Export ZP do XML verze 8 bez převodu.
        /// </summary>
        public ExportZP8(modulRealizaceControl hlavni) : this(hlavni, Transformace.bez)
        {
        }

        /// <summary>
        /// Export ZP s převodem zapsaného souboru (XC4, TELDAREL, XDC).
        /// </summary>
        public ExportZP8(modulRealizaceControl hlavni, Transformace transformace)
        {
            _hlavni = hlavni;
            varianta = hlavni.varianta;
            modulRealizace = hlavni.modulRealizace;
            this.transformace = transformace;
            // Must run before the radio buttons and the panel are used below.
            InitializeComponent();

            // SpolecneFunkce needs the variant before NactiZP or any of its writer calls.
            SpolecneFunkce._varianta = varianta;
            // typ_sdruzeni 1 je zakázka sdružení; null se bere jako 0
            typSdruzeni = Convert.ToInt32(((IZakazka)((IPrvek)varianta).Parent).VratVlastnost("isnull(typ_sdruzeni,0) as typ_sdruzeni"));
            ExportSeSpolecnymyZP = typSdruzeni == 1;
            // volba společných protokolů jen u sdružení a firmy typu VLASTNI nebo ROZPOCTAR, jako u exportu faktur
            if (typSdruzeni == 1 && (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.VLASTNI || SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.ROZPOCTAR))
            {
                nacitase = true;
                // The stored choice is kept per variant, because the key is a fixed prefix
                // followed by the variant's KodVety.
                rbSeSpolecnymiZP.Checked = Convert.ToBoolean(Konfigurace.VratKonfiguraci("FAAAZPSdruzeni" + varianta.KodVety, true));
                rbOdClenuSdruzeni.Checked = !rbSeSpolecnymiZP.Checked;
                ExportSeSpolecnymyZP = rbSeSpolecnymiZP.Checked;
                nacitase = false;
            }
            else
                panelSdruzeni.Visible = false;

            Text = varianta.VratPopisDoStromu();
            // Loaded last, once ExportSeSpolecnymyZP has its final value.
            NactiSeznam();
        }

        /// <summary>
        /// Controls are created in code. They are added grid first, then the top and bottom panels.
        /// WinForms docks in reverse order of the Controls collection, so the bottom panels and
        /// panelSdruzeni take their space first, panelVyber sits under panelSdruzeni, and the grid
        /// fills what is left. The dirty-state handler commits a checkbox click at once, so the
        /// vyber value reaches tbZP without leaving the cell. DataBindingComplete reapplies column
        /// settings after each rebinding.
        /// </summary>
        private void InitializeComponent()
        {
            panelSdruzeni = new Panel { Dock = DockStyle.Top, Height = 28 };
            rbSeSpolecnymiZP = new RadioButton { Text = "Se společnými ZP", AutoSize = true, Location = new Point(8, 5) };
            rbOdClenuSdruzeni = new RadioButton { Text = "Od členů sdružení", AutoSize = true, Location = new Point(260, 5), Checked = true };
            rbOdClenuSdruzeni.CheckedChanged += rbOdClenuSdruzeni_CheckedChanged;
            panelSdruzeni.Controls.Add(rbSeSpolecnymiZP);
            panelSdruzeni.Controls.Add(rbOdClenuSdruzeni);

            panelVyber = new Panel { Dock = DockStyle.Top, Height = 32 };
            cbInterval = new CheckBox { Text = "Interval", AutoSize = true, Location = new Point(8, 7) };
            cbInterval.CheckedChanged += cbInterval_CheckedChanged;
            dtpOd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "MM.yyyy", Width = 90, Location = new Point(110, 4), Enabled = false };
            dtpDo = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "MM.yyyy", Width = 90, Location = new Point(205, 4), Enabled = false };
            dtpOd.ValueChanged += dtp_ValueChanged;
            dtpDo.ValueChanged += dtp_ValueChanged;
            buttonAll = new Button { Text = "Vše", Location = new Point(320, 4), Width = 75 };
            buttonNothing = new Button { Text = "Nic", Location = new Point(400, 4), Width = 75 };
            buttonRevers = new Button { Text = "Obrátit", Location = new Point(480, 4), Width = 75 };
            buttonAll.Click += buttonAll_Click;
            buttonNothing.Click += buttonNothing_Click;
            buttonRevers.Click += buttonRevers_Click;
            panelVyber.Controls.AddRange(new Control[] { cbInterval, dtpOd, dtpDo, buttonAll, buttonNothing, buttonRevers });

            dgvZP = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            dgvZP.DataBindingComplete += delegate { NastavSloupce(); };
            dgvZP.CurrentCellDirtyStateChanged += delegate
            {
                if (dgvZP.IsCurrentCellDirty)
                    dgvZP.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };

            panelSoubor = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            label1 = new Label { Text = "Soubor:", AutoSize = true, Location = new Point(8, 9) };
            tBNazevSouboru = new TextBox { Location = new Point(80, 5), Width = 440, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
            buttonSoubor = new Button { Text = "...", Location = new Point(526, 4), Width = 30, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonSoubor.Click += buttonSoubor_Click;
            panelSoubor.Controls.AddRange(new Control[] { label1, tBNazevSouboru, buttonSoubor });

            panelTlacitka = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            btnExport = new Button { Text = "Export", Width = 90, Location = new Point(372, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnStorno = new Button { Text = StringResource.GetString("strStorno"), Width = 90, Location = new Point(468, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            btnExport.Click += btnExport_Click;
            panelTlacitka.Controls.Add(btnExport);
            panelTlacitka.Controls.Add(btnStorno);

            ClientSize = new Size(570, 480);
            Controls.Add(dgvZP);
            Controls.Add(panelVyber);
            Controls.Add(panelSdruzeni);
            Controls.Add(panelSoubor);
            Controls.Add(panelTlacitka);
            CancelButton = btnStorno;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        /// <summary>
        /// Seznam protokolů varianty k výběru (všechny zaškrtnuté, jak je server vrací).
        /// </summary>
        private void NactiSeznam()
        {
            // Called again whenever the joint/member choice changes, which replaces the table and
            // drops the current ticks.
            DataSet dsSeznam = SpolecneFunkce.NactiZP(false, ExportSeSpolecnymyZP);
            // The copy keeps selection edits off the server dataset; a null or table-less result
            // gives an empty table, and exporting from it reports that there are no protocols.
            tbZP = (dsSeznam != null && dsSeznam.Tables.Count > 0) ? dsSeznam.Tables[0].Copy() : new DataTable();
            // An added column starts as DBNull, which every reader treats as unchecked because
            // they test for bool, and Obrátit turns it into true.
            if (!tbZP.Columns.Contains("vyber"))
                tbZP.Columns.Add("vyber", typeof(bool));
            dgvZP.DataSource = tbZP;
            // Column settings are applied here directly as well as from DataBindingComplete.
            NastavSloupce();
        }

        /// <summary>
        /// Jde-li o společné protokoly, vybírají se jen ty (zp_sdruzeni = 1), jejich členové jdou s nimi.
        /// </summary>
        private bool JeVybiratelny(DataRow r)
        {
            // Without a zp_sdruzeni column every row is selectable, even in joint mode.
            if (ExportSeSpolecnymyZP && r.Table.Columns.Contains("zp_sdruzeni"))
                return GlobalObjInt(r["zp_sdruzeni"]) == 1;
            return true;
        }

        private static int GlobalObjInt(object o)
        {
            return AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(o);
        }

        private void NastavSloupce()
        {
            foreach (DataGridViewColumn c in dgvZP.Columns)
            {
                string n = c.DataPropertyName;
                // Only the checkbox column is editable; every other column is display only.
                c.ReadOnly = n != "vyber";
                // The TELDAREL phase column is shown only when the EU funds flag of SpolecneFunkce
                // is set.
                c.Visible = n == "vyber" || n == "znacka" || n == "znacka1" || n == "mesic" || n == "rok" || n == "prenes_DPH" || n == "dodavatel"
                    || (n == "typ_teldarel_faze_ZP" && SpolecneFunkce._TELDAREL_EU_fondy);
                if (n == "vyber")
                {
                    c.HeaderText = string.Empty;
                    // The checkbox column moves to the first position and has an empty header.
                    c.DisplayIndex = 0;
                }
                else if (n == "znacka")
                    c.HeaderText = "Objekt";
                else if (n == "znacka1")
                    c.HeaderText = "ZP";
                else if (n == "mesic")
                    c.HeaderText = StringResource.GetString("strmesicVelk");
                else if (n == "rok")
                    c.HeaderText = StringResource.GetString("strRokVelk");
                else if (n == "prenes_DPH")
                    c.HeaderText = StringResource.GetString("strCapt");
                else if (n == "typ_teldarel_faze_ZP")
                    c.HeaderText = StringResource.GetString("strCAptFazeFA");
                else
                    c.HeaderText = AspeClient.SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(n);
            }
            // řádky členů u společných protokolů se nezaškrtávají (jdou se svým společným protokolem)
            if (ExportSeSpolecnymyZP && dgvZP.Columns.Contains("vyber"))
                foreach (DataGridViewRow gr in dgvZP.Rows)
                {
                    // The underlying DataRow is reached through DataRowView so that JeVybiratelny
                    // sees the same row that the export reads.
                    DataRowView drv = gr.DataBoundItem as DataRowView;
                    if (drv != null && !JeVybiratelny(drv.Row))
                    {
                        // Member rows are locked and greyed; the buttons skip them too, so they
                        // keep whatever value they had.
                        gr.Cells["vyber"].ReadOnly = true;
                        gr.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                }
        }

        private void setSelection(bool state)
        {
            // Rows that are not selectable keep their current value.
            foreach (DataRow r in tbZP.Rows)
                if (JeVybiratelny(r))
                    r["vyber"] = state;
        }

        /// <summary>
        /// Zaškrtne protokoly, jejichž měsíc a rok leží v intervalu (obě meze včetně, porovnávají se měsíce).
        /// </summary>
        private void setSelectionByInterval(DateTime from, DateTime to)
        {
            foreach (DataRow r in tbZP.Rows)
            {
                if (!JeVybiratelny(r))
                    continue;
                // Starts false, so rows outside the interval, or with a missing or unparsable
                // month or year, are unchecked rather than left as they were.
                bool date = false;
                if (r["mesic"] != DBNull.Value && r["rok"] != DBNull.Value)
                {
                    try
                    {
                        int mesicZP = Convert.ToInt32(r["mesic"].ToString());
                        int rokZP = Convert.ToInt32(r["rok"].ToString());
                        // From month 11 of year Y to month 2 of year Y+1: 12/Y passes (same year,
                        // 12 >= 11; year below Y+1), but 3/(Y+1) fails because 3 > 2. If from is
                        // after to, no row passes.
                        date = ((rokZP > from.Year) || (rokZP == from.Year && mesicZP >= from.Month))
                            && ((rokZP < to.Year) || (rokZP == to.Year && mesicZP <= to.Month));
                    }
                    catch (FormatException)
                    {
                    }
                }
                r["vyber"] = date;
            }
        }

        private void buttonAll_Click(object sender, EventArgs e)
        {
            // Unchecking the interval box only disables the pickers, because its handler reselects
            // only when the box is checked, so the button's choice wins.
            cbInterval.Checked = false;
            setSelection(true);
        }

        private void buttonNothing_Click(object sender, EventArgs e)
        {
            cbInterval.Checked = false;
            setSelection(false);
        }

        private void buttonRevers_Click(object sender, EventArgs e)
        {
            cbInterval.Checked = false;
            foreach (DataRow r in tbZP.Rows)
                if (JeVybiratelny(r))
                    r["vyber"] = r["vyber"] is bool ? !(bool)r["vyber"] : true;
        }

        private void cbInterval_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the interval on applies it at once using the current picker values.
            dtpOd.Enabled = dtpDo.Enabled = cbInterval.Checked;
            if (cbInterval.Checked)
                setSelectionByInterval(dtpOd.Value, dtpDo.Value);
        }

        private void dtp_ValueChanged(object sender, EventArgs e)
        {
            // Either picker reapplies the interval, but only while the box is checked.
            if (cbInterval.Checked)
                setSelectionByInterval(dtpOd.Value, dtpDo.Value);
        }

        private void rbOdClenuSdruzeni_CheckedChanged(object sender, EventArgs e)
        {
            if (nacitase)
                return;
            ExportSeSpolecnymyZP = rbSeSpolecnymiZP.Checked;
            // The choice is saved before the list is reloaded, and the reload discards the current
            // ticks.
            Konfigurace.ZapisKonfiguraci("FAAAZPSdruzeni" + varianta.KodVety, ExportSeSpolecnymyZP, true);
            NactiSeznam();
        }

        private void buttonSoubor_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveXml = new SaveFileDialog())
            {
                saveXml.Filter = "xml files (*.xml)|*.xml";
                saveXml.FilterIndex = 1;
                saveXml.RestoreDirectory = true;
                if (saveXml.ShowDialog() == DialogResult.OK)
                    tBNazevSouboru.Text = saveXml.FileName;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Pushes any pending cell edit into tbZP before the selection is read.
            dgvZP.EndEdit();
            if (tBNazevSouboru.Text.Trim().Equals(string.Empty))
            {
                MessageBox.Show(StringResource.GetString("strNeniZadanaCestaExportu"), StringResource.GetString("strASPE"));
                return;
            }
            // The finally block restores the cursor even if the export throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                if (Export())
                {
                    // With a conversion, TransformujSoubor shows its own result message instead.
                    if (transformace == Transformace.bez)
                        MessageBox.Show(StringResource.GetString("strExportProbehlUspesne"), StringResource.GetString("strASPE"));
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Vybrané protokoly: společné (u exportu se společnými) jdou do kodySdruzeni, jejich členové
        /// (k_zp_sdruzeni) a ostatní vybrané protokoly do kody.
        /// </summary>
        private bool Export()
        {
            ArrayList kody = new ArrayList();
            ArrayList kodySdruzeni = new ArrayList();
            // Joint handling needs both columns; without them every checked row goes to kody, even
            // in joint mode.
            bool sdruzeneSloupce = ExportSeSpolecnymyZP && tbZP.Columns.Contains("zp_sdruzeni") && tbZP.Columns.Contains("k_zp_sdruzeni");
            // In joint mode only checked joint rows (zp_sdruzeni 1) are collected here.
            foreach (DataRow r in tbZP.Rows)
                if (r["vyber"] is bool && (bool)r["vyber"] && (!sdruzeneSloupce || GlobalObjInt(r["zp_sdruzeni"]) == 1))
                {
                    if (sdruzeneSloupce)
                        kodySdruzeni.Add(r["kod"]);
                    else
                        kody.Add(r["kod"]);
                }
            // Member rows are added whenever their parent joint code is selected, checked or not.
            // Checked joint row 10 with members 11 and 12 (k_zp_sdruzeni 10) gives kodySdruzeni
            // [10] and kody [11, 12]. ArrayList.Contains compares with Equals, so the boxed kod
            // and k_zp_sdruzeni values must have the same type to match.
            if (sdruzeneSloupce)
                foreach (DataRow r in tbZP.Rows)
                    if (GlobalObjInt(r["zp_sdruzeni"]) == 0 && kodySdruzeni.Contains(r["k_zp_sdruzeni"]))
                        kody.Add(r["kod"]);

            if (kody.Count == 0 && kodySdruzeni.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strNejsouZPproExport"), StringResource.GetString("strASPE"));
                return false;
            }

            ds = modulRealizace.VratDataProEzportZPDo8(varianta, kody, kodySdruzeni);
            // A null dataset ends the export without a message of its own.
            if (ds == null)
                return false;

            // duplicitní značky protokolů pod jedním objektem dostanou nová jména; uživatel se to dozví
            ArrayList duplicity = SpolecneFunkce.OsetriDuplicituZP(ds);
            // Messages are joined without separators; Cancel stops the export before the file is
            // created.
            if (duplicity.Count > 0)
            {
                string zprava = string.Empty;
                foreach (string s in duplicity)
                    zprava += s;
                if (MessageBox.Show(zprava, StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return false;
            }

            string nazevSouboru = tBNazevSouboru.Text.Trim();
            // Creating the writer overwrites an existing file; the text is written as UTF-16.
            using (XmlTextWriter xmlWriter = new XmlTextWriter(nazevSouboru, System.Text.Encoding.Unicode))
            {
                xmlWriter.Formatting = Formatting.Indented;
                // Set before any writer call.
                SpolecneFunkce._SeSdruzenymyZP = ExportSeSpolecnymyZP;
                // The sections are written as header, Partneri, stavba, realizace; the Partneri
                // element is opened and closed here around its contents.
                SpolecneFunkce.ZapisHlavickuXML(xmlWriter, true, false, transformace);
                xmlWriter.WriteStartElement("Partneri");
                SpolecneFunkce.ZapisPartneri(xmlWriter, VratPartneryExportu());
                xmlWriter.WriteEndElement();
                SpolecneFunkce.ZapisStavbu(xmlWriter, ds);
                SpolecneFunkce.ExportRealizaci(xmlWriter, ds);
                xmlWriter.Flush();
            }
            // The file is fully written and closed before it is reopened for conversion.
            if (transformace != Transformace.bez)
                return TransformujSoubor(nazevSouboru);
            return true;
        }

        /// <summary>
        /// Partneři, na které protokoly odkazují (dodavatel, objednatel, stavební dozor, u společných i jejich),
        /// a členové sdružení; každý jednou (značka + název).
        /// </summary>
        private DataTable VratPartneryExportu()
        {
            DataTable dtPartneri = SpolecneFunkce.VratPartneri(varianta).Tables[0];
            // Clone copies only the structure, so the result starts empty with the same columns.
            DataTable tbPartnerFinal = dtPartneri.Clone();
            ArrayList idPartneri = new ArrayList();
            ArrayList kodyPartneru = new ArrayList();
            // Partner codes come from both protocol tables; only int cells are taken, so DBNull is
            // skipped.
            foreach (string tabulka in new string[] { "z_zjist_prot", "z_zjist_prot_sdruzeni" })
                if (ds.Tables.Contains(tabulka))
                    foreach (DataRow dr in ds.Tables[tabulka].Rows)
                        foreach (string sloupec in new string[] { "k_dodavatel", "k_investor", "k_ing_st" })
                            if (dr.Table.Columns.Contains(sloupec) && dr[sloupec] is int)
                                kodyPartneru.Add(dr[sloupec]);
            // Association members are added only when typSdruzeni > 0.
            if (typSdruzeni > 0 && ds.Tables.Contains("r_zakazky_clenove_sdruzeni"))
                foreach (DataRow dr in ds.Tables["r_zakazky_clenove_sdruzeni"].Rows)
                    if (dr["kod"] is int)
                        kodyPartneru.Add(dr["kod"]);

            foreach (object kod in kodyPartneru)
            {
                DataRow[] radky = dtPartneri.Select("kod = " + Convert.ToInt32(kod));
                // Codes missing from the partner list are skipped.
                if (radky.Length == 0)
                    continue;
                // The key is the trimmed mark joined to the trimmed name; two partners with
                // different kod but mark "A" and name "B" both give "AB", so only the first is
                // kept.
                string id = radky[0]["znacka"].ToString().Trim() + radky[0]["nazev"].ToString().Trim();
                if (!idPartneri.Contains(id))
                {
                    tbPartnerFinal.ImportRow(radky[0]);
                    idPartneri.Add(id);
                }
            }
            return tbPartnerFinal;
        }

        /// <summary>
        /// Zabalí zapsaný soubor, server ho převede (XC4, TELDAREL, XDC) a vrátí zabalený výsledek, který soubor
        /// nahradí; hlášení kontroly převodu se ukáže.
        /// </summary>
        private bool TransformujSoubor(string nazevSouboru)
        {
            string kontrola;
            byte[] obsah;
            // The file is zipped under its base name with .xml appended.
            using (FileStream fs = new FileStream(nazevSouboru, FileMode.Open, FileAccess.Read))
            using (MemoryStream zip = zazipuj(fs, Path.GetFileNameWithoutExtension(nazevSouboru)))
                obsah = zip.ToArray();

            byte[] upraveneData = varianta.ExportVratZabalenaData(obsah, nazevSouboru, TypExportu.ZP, transformace, out kontrola);
            // A null or empty result leaves the written file unchanged.
            if (upraveneData != null && upraveneData.Length > 0)
            {
                using (MemoryStream ms = new MemoryStream(upraveneData))
                using (FileStream fis = File.Create(nazevSouboru))
                    odzipuj(ms, fis);
            }
            // An empty or null check report counts as success; anything else is shown after the
            // error heading.
            if (string.IsNullOrEmpty(kontrola))
                MessageBox.Show(StringResource.GetString("strExportProbehlUspesne") + Environment.NewLine + StringResource.GetString("strExportKontrolaOK"), StringResource.GetString("strASPE"));
            else
                MessageBox.Show(StringResource.GetString("strExportKontrolaErr") + Environment.NewLine + Environment.NewLine + kontrola, StringResource.GetString("strASPE"));
            // Returns true once the conversion call returns, whatever the check reported.
            return true;
        }

        private static MemoryStream zazipuj(Stream vstup, string nazev)
        {
            MemoryStream vystup = new MemoryStream();
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(vystup);
            // For "export.xml" the entry is "export.xml", for "data.txt" it is "data.xml", and an
            // empty name gives "file1.xml".
            s.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(string.IsNullOrEmpty(nazev) ? "file1.xml" : nazev + ".xml"));
            s.SetLevel(5);
            // Rewinds the input so that all of it is packed.
            vstup.Seek(0, SeekOrigin.Begin);
            byte[] data = new byte[2048];
            int size;
            while ((size = vstup.Read(data, 0, data.Length)) > 0)
                s.Write(data, 0, size);
            // Finish completes the archive without closing it, so the caller can still read
            // vystup.
            s.Finish();
            return vystup;
        }

        private static void odzipuj(Stream vstup, Stream vystup)
        {
            vstup.Seek(0, SeekOrigin.Begin);
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(vstup))
            {
                // Only the first entry of the archive is extracted.
                s.GetNextEntry();
                byte[] data = new byte[2048];
                int size;
                while ((size = s.Read(data, 0, data.Length)) > 0)
                    vystup.Write(data, 0, size);
            }
        }
    }
}
