/*
 * Shows the variant's protocols in a grid with a tick column and lets the user choose a target
 * .dcr path. It then asks the server for the data of the ticked protocols and writes that data
 * into two newly created free tables. The column arrays SloupceDcr and SloupceDcv drive both the
 * CREATE TABLE statement and each INSERT. Hodnota resolves each column's source and converts it to
 * the column's type. Zapis uses one OLE DB connection for the whole run and writes headers before
 * items. Each item looks up its protocol header by kod to fill its CISLO and ETAPA.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// Export zjišťovacích protokolů do souborů starší verze (akce stromu čerpání Export), protějšek importu
    /// frmImportZP: volné tabulky Visual FoxPro jmeno.dcr (hlavičky protokolů) a jmeno.dcv (položky), zapsané
    /// přes OLE DB (VFPOLEDB) jako je import čte. Sloupce .dcr jsou ty, které import vybírá, sloupce .dcv ty,
    /// které čte server při importu (ImodulRealizace.ImportZP); šířky polí jako u exportu nabídek verze 7
    /// (formExportNabidky7). Data vybraných protokolů dá server (ImodulRealizace.VratDataProEzportZP: řádky
    /// z_zjist_prot s etapa.znacka, objednatel, obj_popis, rzak.zpdod, rdod.znacka, typ pozastávky o 1 vyšší,
    /// a řádky z_polozky s rpol.znacka, rpol.typ, rpol.sd). Sloupec, jehož zdroj data nemají, zůstane prázdný.
    /// Napsáno podle volajícího (StromCerpani.ProvedAkci) a importu.
    /// </summary>
    public class frmExportZP : AspeBaseForm
    {
        /// <summary>Sloupec souboru: jméno, typ VFP a zdrojový sloupec dat serveru.</summary>
        private struct SloupecDbf
        {
            /// <summary>
            /// Nazev serves as the column name in CREATE TABLE and INSERT and as the parameter
            /// name; Hodnota checks the first letters of Typ to choose the conversion.
            /// </summary>
            public string Nazev;
            public string Typ;
            /// <summary>
            /// Zdroj is one of three things: a column of the server row, one of the '#' markers
            /// below, or '#zp' followed by a column of the item's protocol header.
            /// </summary>
            public string Zdroj;
            public SloupecDbf(string nazev, string typ, string zdroj) { Nazev = nazev; Typ = typ; Zdroj = zdroj; }
        }

        /// <summary>
        /// Each marker starts with '#', so it cannot match a server column name. Instead of a row
        /// value, Hodnota supplies the job code, the variant code or today's date.
        /// </summary>
        private const string ZdrojZakazka = "#zakazka";
        private const string ZdrojVarianta = "#varianta";
        private const string ZdrojDnes = "#dnes";
        private const string ZdrojZP = "#zp";

        /// <summary>
        /// The order of this array is the column order of the created table and of every INSERT, so
        /// adding an entry adds a column to both at once.
        /// </summary>
        private static readonly SloupecDbf[] SloupceDcr =
        {
            new SloupecDbf("ZAKAZKA", "C(12)", ZdrojZakazka),
            new SloupecDbf("ETAPA", "C(15)", "etapa.znacka"),
            new SloupecDbf("CISLO", "C(20)", "znacka"),
            new SloupecDbf("CIS_ROZP", "C(12)", ZdrojVarianta),
            new SloupecDbf("MESIC", "C(2)", "mesic"),
            new SloupecDbf("ROK", "C(4)", "rok"),
            new SloupecDbf("OBJEDNATEL", "C(20)", "objednatel"),
            new SloupecDbf("MISTO_STAV", "C(60)", "misto_stavby"),
            new SloupecDbf("OKRES", "C(30)", "okres"),
            new SloupecDbf("SMLOUVA", "C(60)", "smlouva"),
            new SloupecDbf("SMLOUVA_Z", "C(60)", "smlouva_z"),
            new SloupecDbf("ZA_ZHOTOV", "C(25)", "za_zhotovitele"),
            new SloupecDbf("ZA_OBJEDN", "C(25)", "za_objednatele"),
            new SloupecDbf("ZA_ZHOT_F", "C(25)", "za_zhot_f"),
            new SloupecDbf("ZA_OBJE_F", "C(25)", "za_obje_f"),
            new SloupecDbf("ZA_ZHOTOV2", "C(25)", "za_zhotov2"),
            new SloupecDbf("ZA_OBJEDN2", "C(25)", "za_objedn2"),
            new SloupecDbf("ZA_ZHOT_F2", "C(25)", "za_zhot_f2"),
            new SloupecDbf("ZA_OBJE_F2", "C(25)", "za_obje_f2"),
            new SloupecDbf("KDE", "C(20)", "kde"),
            new SloupecDbf("DAT_ZMEN", "D", ZdrojDnes),
            new SloupecDbf("CERPANO", "N(13,2)", "cerpano"),
            new SloupecDbf("VALORIZACE", "N(13,2)", "valorizace_p"),
            new SloupecDbf("DPH_P", "N(5,2)", "dph_p"),
            new SloupecDbf("POZASTAVKA", "N(13,2)", "pozastavka_p"),
            new SloupecDbf("TYP_POZAST", "N(1,0)", "typ_pozastavka"),
            new SloupecDbf("VYSTAVENI", "D", "vystaveni"),
            new SloupecDbf("ODESLAN_N", "D", "odeslan_n"),
            new SloupecDbf("ODSOUHLAS", "D", "odsouhlas"),
            new SloupecDbf("TYP_ZP", "N(1,0)", "typ_zp"),
            new SloupecDbf("SMLOUVA_O", "C(60)", "smlouva_objednatel"),
            new SloupecDbf("ING_STAVBY", "C(40)", "ing_stavby"),
            new SloupecDbf("K_ING_ST", "C(10)", "k_ing_st"),
            new SloupecDbf("ING_FUNKCE", "C(40)", "ing_funkce"),
            new SloupecDbf("ING_POPIS_", "C(60)", "ing_popis_f"),
            new SloupecDbf("OBJ_POPIS", "C(60)", "obj_popis"),
            new SloupecDbf("ZPDODATKEM", "L", "rzak.zpdod"),
            new SloupecDbf("TYP_ZPDOD", "N(1,0)", "typ_zpdod"),
            new SloupecDbf("DODATEK", "C(15)", "rdod.znacka"),
        };

        /// <summary>Položky: CISLO a ETAPA jsou z hlavičky jejich protokolu (k_zjist_protokol).</summary>
        private static readonly SloupecDbf[] SloupceDcv =
        {
            new SloupecDbf("CISLO", "C(20)", ZdrojZP + "znacka"),
            new SloupecDbf("ETAPA", "C(15)", ZdrojZP + "etapa.znacka"),
            new SloupecDbf("POLOZKA", "C(12)", "rpol.znacka"),
            new SloupecDbf("TYP", "C(3)", "rpol.typ"),
            new SloupecDbf("STAV_DIL", "C(10)", "rpol.sd"),
            new SloupecDbf("MNOZSTVI", "N(20,6)", "mnozstvi"),
            new SloupecDbf("PROVEDENO", "N(20,6)", "provedeno"),
            new SloupecDbf("NAKL_CENA", "N(13,2)", "nakl_cena"),
            new SloupecDbf("VYRAZ", "M", "vymera"),
            new SloupecDbf("TYP_TISKU", "N(1,0)", "typ_tisku"),
            new SloupecDbf("TISK_Z_MN", "L", "tisk_z_mn"),
        };

        private readonly IVarianta varianta;
        private readonly ImodulRealizace modulRealizace;
        /// <summary>
        /// A copy of the server table, so adding the vyber column does not change the DataSet
        /// returned by VratZPExport.
        /// </summary>
        private DataTable tbZP;

        private DataGridView dgvZP;
        private TextBox tBNazevSouboru;

        public frmExportZP(IVarianta varianta, ImodulRealizace modulRealizace)
        {
            this.varianta = varianta;
            this.modulRealizace = modulRealizace;
            InitializeComponent();
            Text = varianta.VratPopisDoStromu();

            // With no data, an empty table is bound and vyber is still added. The grid then holds
            // no rows, and Export stops with the message that nothing is selected.
            DataSet ds = varianta.VratZPExport(false, false);
            tbZP = (ds != null && ds.Tables.Count > 0) ? ds.Tables[0].Copy() : new DataTable();
            if (!tbZP.Columns.Contains("vyber"))
                tbZP.Columns.Add("vyber", typeof(bool));
            dgvZP.DataSource = tbZP;
        }

        /// <summary>
        /// Builds the layout in code. After each binding, the grid hides every column except the
        /// tick and a few identifying ones, and only the tick column stays editable.
        /// </summary>
        private void InitializeComponent()
        {
            dgvZP = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            dgvZP.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn c in dgvZP.Columns)
                {
                    string n = c.DataPropertyName;
                    c.ReadOnly = n != "vyber";
                    c.Visible = n == "vyber" || n == "znacka" || n == "znacka1" || n == "mesic" || n == "rok" || n == "dodavatel";
                    c.HeaderText = n == "vyber" ? string.Empty : n == "znacka" ? "Objekt" : n == "znacka1" ? "ZP" : AspeClient.SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(n);
                    if (n == "vyber")
                        c.DisplayIndex = 0;
                }
            };

            Panel panelVyber = new Panel { Dock = DockStyle.Top, Height = 32 };
            Button btnVse = new Button { Text = "Vše", Location = new Point(8, 4), Width = 75 };
            Button btnNic = new Button { Text = "Nic", Location = new Point(88, 4), Width = 75 };
            Button btnInverze = new Button { Text = "Obrátit", Location = new Point(168, 4), Width = 75 };
            btnVse.Click += delegate { NastavVyber(r => true); };
            btnNic.Click += delegate { NastavVyber(r => false); };
            btnInverze.Click += delegate { NastavVyber(r => !(r["vyber"] is bool && (bool)r["vyber"])); };
            panelVyber.Controls.AddRange(new Control[] { btnVse, btnNic, btnInverze });

            Panel panelSoubor = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            Label label1 = new Label { Text = "Soubor:", AutoSize = true, Location = new Point(8, 9) };
            tBNazevSouboru = new TextBox { Location = new Point(80, 5), Width = 400, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
            Button btnSoubor = new Button { Text = "...", Location = new Point(486, 4), Width = 30, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnSoubor.Click += btnSoubor_Click;
            panelSoubor.Controls.AddRange(new Control[] { label1, tBNazevSouboru, btnSoubor });

            Panel panelTlacitka = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button btnExport = new Button { Text = "Export", Width = 90, Location = new Point(332, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button btnStorno = new Button { Text = StringResource.GetString("strStorno"), Width = 90, Location = new Point(428, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            btnExport.Click += btnExport_Click;
            panelTlacitka.Controls.AddRange(new Control[] { btnExport, btnStorno });

            ClientSize = new Size(530, 420);
            Controls.Add(dgvZP);
            Controls.Add(panelVyber);
            Controls.Add(panelSoubor);
            Controls.Add(panelTlacitka);
            CancelButton = btnStorno;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        /// <summary>
        /// Sets vyber on every row of the table, not only the displayed ones. EndEdit first commits
        /// a checkbox that is still in edit. Inversion treats a DBNull vyber as unticked.
        /// </summary>
        private void NastavVyber(Func<DataRow, bool> hodnota)
        {
            dgvZP.EndEdit();
            foreach (DataRow r in tbZP.Rows)
                r["vyber"] = hodnota(r);
        }

        private void btnSoubor_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "dcr files (*.dcr)|*.dcr";
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;
                // A path containing '!' is only reported, and the text box keeps its previous
                // value.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // import odmítá cesty s vykřičníkem (OLE DB FoxPro)
                    if (dlg.FileName.IndexOf("!") > -1)
                        MessageBox.Show(StringResource.GetString("strNeplZa"));
                    else
                        tBNazevSouboru.Text = dlg.FileName;
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Commits a tick that is still in edit, so it counts in the selection below.
            dgvZP.EndEdit();
            if (tBNazevSouboru.Text.Trim().Length == 0)
            {
                MessageBox.Show(StringResource.GetString("strNeniZadanaCestaExportu"), StringResource.GetString("strASPE"));
                return;
            }
            // Collects the kod of ticked rows; a row whose vyber is DBNull (never clicked) is
            // skipped.
            ArrayList kody = new ArrayList();
            foreach (DataRow r in tbZP.Rows)
                if (r["vyber"] is bool && (bool)r["vyber"])
                    kody.Add(Convert.ToInt32(r["kod"]));
            if (kody.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strNejsouZPproExport"), StringResource.GetString("strASPE"));
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                // A null result ends the export without a message and leaves the dialog open.
                DataSet ds = modulRealizace.VratDataProEzportZP(varianta, kody);
                if (ds == null)
                    return;
                // The chosen path gives both the folder, used as the OLE DB data source, and the
                // base name shared by both files. For example, X:\exp\a.dcr gives the folder
                // X:\exp\ and the files a.dcr and a.dcv; any typed extension is dropped.
                string cesta = System.IO.Path.GetDirectoryName(tBNazevSouboru.Text.Trim());
                // Zapis joins the folder and the file name by plain concatenation, so the folder
                // needs a trailing separator.
                if (!cesta.EndsWith(@"\") && !cesta.EndsWith("/"))
                    cesta += System.IO.Path.DirectorySeparatorChar;
                string jmeno = System.IO.Path.GetFileNameWithoutExtension(tBNazevSouboru.Text.Trim());
                // Only a successful write closes the dialog with OK. On failure Zapis has already
                // shown the error, so the dialog stays open.
                if (Zapis(ds, cesta, jmeno))
                {
                    MessageBox.Show(StringResource.GetString("strExportProbehlUspesne"), StringResource.GetString("strASPE"));
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            finally
            {
                // Also runs on the early return for null data and when an exception is thrown.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns false after showing its own error message. The statements it sends carry full
        /// file paths built from the same folder that is the connection's data source.
        /// </summary>
        private bool Zapis(DataSet ds, string cesta, string jmeno)
        {
            // The variant's parent is cast to the job. The job code fills ZAKAZKA and the variant
            // code fills CIS_ROZP in every row.
            string zakazka = Convert.ToString(((IZakazka)((IPrvek)varianta).Parent).VratVlastnost("znacka")).Trim();
            string znackaVarianty = Convert.ToString(varianta.VratVlastnost("znacka")).Trim();
            DataTable dtZP = ds.Tables[0];
            // Without a second table only headers are written, although the empty .dcv file is
            // still created.
            DataTable dtPol = ds.Tables.Count > 1 ? ds.Tables[1] : null;

            OleDbConnection con = new OleDbConnection(string.Format("Provider=VFPOLEDB.1; Data Source={0};", cesta));
            try
            {
                // If the connection fails to open, the method returns before any file is created.
                con.Open();
            }
            catch (Exception ex)
            {
                AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strImportFakConnError"));
                return false;
            }
            try
            {
                using (OleDbCommand cmd = new OleDbCommand("", con))
                {
                    string dcr = cesta + jmeno + ".dcr";
                    string dcv = cesta + jmeno + ".dcv";
                    // Both files are created before any row is inserted.
                    VytvorTabulku(cmd, dcr, SloupceDcr);
                    VytvorTabulku(cmd, dcv, SloupceDcv);

                    foreach (DataRow dr in dtZP.Rows)
                        Vloz(cmd, dcr, SloupceDcr, dr, null, zakazka, znackaVarianty);
                    if (dtPol != null)
                        foreach (DataRow dr in dtPol.Rows)
                        {
                            // Finds the item's header by kod, so the item's CISLO and ETAPA match
                            // its protocol. With no match, drZP is null and both columns are
                            // written as empty strings.
                            DataRow[] zp = dtZP.Select("kod = " + Convert.ToInt32(dr["k_zjist_protokol"]));
                            Vloz(cmd, dcv, SloupceDcv, dr, zp.Length > 0 ? zp[0] : null, zakazka, znackaVarianty);
                        }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}: \n\n{1}", StringResource.GetString("strFileSavingError"), ex.Message),
                    StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Closes the connection on success, on failure and after the error message.
                con.Close();
            }
        }

        /// <summary>
        /// Declares every column NULL and doubles any single quote in the path, so a'b becomes
        /// 'a''b'. FREE makes a standalone table outside any database container, for example CREATE
        /// TABLE 'X:\exp\a.dcr' FREE (ZAKAZKA C(12) NULL,ETAPA C(15) NULL,...).
        /// </summary>
        private static void VytvorTabulku(OleDbCommand cmd, string soubor, SloupecDbf[] sloupce)
        {
            StringBuilder sb = new StringBuilder();
            foreach (SloupecDbf s in sloupce)
                sb.Append(sb.Length > 0 ? "," : string.Empty).Append(s.Nazev).Append(' ').Append(s.Typ).Append(" NULL");
            // The command is shared with Vloz, so parameters left over from an earlier INSERT are
            // cleared.
            cmd.Parameters.Clear();
            cmd.CommandText = string.Format("CREATE TABLE '{0}' FREE ({1})", soubor.Replace("'", "''"), sb);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Vloží řádek; hodnoty jdou jako parametry příkazu.
        /// </summary>
        private static void Vloz(OleDbCommand cmd, string soubor, SloupecDbf[] sloupce, DataRow dr, DataRow drZP, string zakazka, string znackaVarianty)
        {
            // Builds one positional '?' per column. OLE DB binds these by order, not by name, and
            // the single loop keeps the column list and the parameters in the same order.
            StringBuilder jmena = new StringBuilder();
            StringBuilder otazniky = new StringBuilder();
            cmd.Parameters.Clear();
            foreach (SloupecDbf s in sloupce)
            {
                jmena.Append(jmena.Length > 0 ? "," : string.Empty).Append(s.Nazev);
                otazniky.Append(otazniky.Length > 0 ? "," : string.Empty).Append('?');
                cmd.Parameters.AddWithValue(s.Nazev, Hodnota(s, dr, drZP, zakazka, znackaVarianty));
            }
            cmd.CommandText = string.Format("INSERT INTO '{0}' ({1}) VALUES ({2})", soubor.Replace("'", "''"), jmena, otazniky);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Checks the markers first, then the #zp prefix, and finally a plain column of dr. A
        /// column that the data does not contain gives DBNull.
        /// </summary>
        private static object Hodnota(SloupecDbf s, DataRow dr, DataRow drZP, string zakazka, string znackaVarianty)
        {
            object o;
            if (s.Zdroj == ZdrojZakazka)
                o = zakazka;
            else if (s.Zdroj == ZdrojVarianta)
                o = znackaVarianty;
            else if (s.Zdroj == ZdrojDnes)
                o = DateTime.Today;
            else if (s.Zdroj.StartsWith(ZdrojZP))
            {
                string sloupec = s.Zdroj.Substring(ZdrojZP.Length);
                o = (drZP != null && drZP.Table.Columns.Contains(sloupec)) ? drZP[sloupec] : DBNull.Value;
            }
            else
                o = dr.Table.Columns.Contains(s.Zdroj) ? dr[s.Zdroj] : DBNull.Value;

            // DBNull becomes a typed empty value: '' for C and M, 0 for N, false for L. C values
            // are trimmed, while memo (M) text keeps its whitespace. Dates (D) pass through
            // unchanged, including DBNull. For example, a missing typ_pozastavka is written as 0.
            if (s.Typ.StartsWith("C"))
                return o == DBNull.Value ? string.Empty : Convert.ToString(o).Trim();
            if (s.Typ == "M")
                return o == DBNull.Value ? string.Empty : Convert.ToString(o);
            if (s.Typ.StartsWith("N"))
                return o == DBNull.Value ? 0M : Convert.ToDecimal(o);
            if (s.Typ == "L")
                return o == DBNull.Value ? false : Convert.ToBoolean(o);
            return o;
        }
    }
}
