/*
 * Compares a record's name, tax number, city, street and postcode with what a public registry
 * returns for the company number, and on OK writes the differing values back. The constructor only
 * stores its inputs. On Load the XML is downloaded into a DataSet, NactiUdaje pulls the five
 * values out of it with Hodnota, and a three-column table of old and new values feeds the
 * read-only grid. btnOK_Click then walks that table, updates the record's first row and adds one
 * line per change to the list passed in.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using AspeServer.Interface;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Aktualizace údajů útvaru/partnera z registru ARES podle IČ: stáhne výpis (darv_bas, jako
    /// ucCisUtvary), ukáže dosavadní a nové hodnoty názvu, DIČ, města, ulice a PSČ; OK zapíše nové
    /// hodnoty do věty (sloupce nazev, DIC, mesto, ulice, psc, ico) a popis každé změny přidá do
    /// seznamu zmeny. Nenalezené IČ nebo nedostupný registr oznámí a větu nechá.
    /// </summary>
    public class frmAktualizaceARES : AspeClient.Tools.AspeBaseForm
    {
        private const string AdresaARES = "http://wwwinfo.mfcr.cz/cgi-bin/ares/darv_bas.cgi?ico=";
        /// <summary>
        /// Sets the row order of the grid. Each name is both the key of the table NactiUdaje
        /// returns and the record column that OK may overwrite.
        /// </summary>
        private static readonly string[] Sloupce = { "nazev", "DIC", "mesto", "ulice", "psc" };

        private readonly DataSet veta;
        private readonly ArrayList zmeny;
        private readonly ImodulCiselnik modulCiselnik;
        private readonly string ico;
        private DataTable porovnani;
        private DataGridView gridUdaje;
        private Button btnOK;
        private Button btnCancel;

        public frmAktualizaceARES(DataSet veta, ArrayList zmeny, ImodulCiselnik modulCiselnik, string ico)
        {
            this.veta = veta;
            // With a null list, changes are still recorded, but into a new list that only this
            // form holds.
            this.zmeny = zmeny ?? new ArrayList();
            this.modulCiselnik = modulCiselnik;
            // A null number becomes empty, and surrounding spaces are removed. The trimmed value
            // is used both in the query and when writing the "ico" column.
            this.ico = (ico ?? string.Empty).Trim();
            this.InitializeComponent();
            this.Load += new EventHandler(this.frmAktualizaceARES_Load);
        }

        private void frmAktualizaceARES_Load(object sender, EventArgs e)
        {
            DataSet vypis = new DataSet();
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // A response that carries a DTD makes reading throw, and it ends in the catch
                // below.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                // Escaping keeps characters in the number, such as a space or &, from altering the
                // query string; "12 34" is sent as "12%2034".
                using (XmlReader reader = XmlReader.Create(AdresaARES + Uri.EscapeDataString(this.ico), settings))
                {
                    vypis.ReadXml(reader);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this, StringResource.GetString("strPartneriNepodariloSeStahovaniARES"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            Hashtable nove = NactiUdaje(vypis);
            // Null means the response holds no company. The user gets the same warning and the
            // same Cancel close as for a failed download.
            if (nove == null)
            {
                MessageBox.Show(this, StringResource.GetString("strPartneriNepodariloSeStahovaniARES"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            this.porovnani = new DataTable("porovnani");
            this.porovnani.Columns.Add("udaj", typeof(string));
            this.porovnani.Columns.Add("dosavadni", typeof(string));
            this.porovnani.Columns.Add("ARES", typeof(string));
            // Requires the record to have a first table with at least one row; only that first row
            // is read and edited.
            DataRow r0 = this.veta.Tables[0].Rows[0];
            foreach (string sloupec in Sloupce)
            {
                // A missing column gives an empty old value, and a DBNull value also becomes empty
                // after Convert.ToString, so both compare as "".
                string dosavadni = this.veta.Tables[0].Columns.Contains(sloupec) ? Convert.ToString(r0[sloupec]).Trim() : string.Empty;
                this.porovnani.Rows.Add(sloupec, dosavadni, (string)nove[sloupec]);
            }
            this.gridUdaje.DataSource = this.porovnani;
        }

        /// <summary>
        /// Údaje z výpisu ARES (tabulky OF, DIC, AA, AD jako v ucCisUtvary): název (OF_Text),
        /// DIČ (DIC_Text), město (NMC, jinak obec z PB) s částí obce (NCO), ulice (UC) a PSČ
        /// (prvních pět znaků PB ve tvaru "123 45"). Null, když výpis firmu nemá (chyba E nebo bez OF).
        /// </summary>
        public static Hashtable NactiUdaje(DataSet vypis)
        {
            // Returns null when the response has an "E" table, or when "OF" is missing, empty or
            // lacks "OF_Text".
            if (vypis.Tables.Contains("E") || !vypis.Tables.Contains("OF") || vypis.Tables["OF"].Rows.Count == 0 || !vypis.Tables["OF"].Columns.Contains("OF_Text"))
                return null;
            Hashtable udaje = new Hashtable();
            udaje["nazev"] = vypis.Tables["OF"].Rows[0]["OF_Text"].ToString().Trim();
            udaje["DIC"] = vypis.Tables.Contains("DIC") ? vypis.Tables["DIC"].Rows[0]["DIC_Text"].ToString().Trim() : string.Empty;
            string pb = Hodnota(vypis, "AD", "PB");
            string mesto = Hodnota(vypis, "AA", "NMC");
            // With no city, the text after the first six characters of PB is used. For PB "12345
            // Obec", the city becomes "Obec".
            if (mesto.Length == 0 && pb.Length > 6)
                mesto = pb.Substring(6);
            string cast = Hodnota(vypis, "AA", "NCO");
            // The part of the town is appended with a dash: "Obec" and "Cast" give "Obec - Cast".
            if (cast.Length > 0)
                mesto += " - " + cast;
            udaje["mesto"] = mesto;
            udaje["ulice"] = Hodnota(vypis, "AD", "UC");
            // The postcode is the first five characters of PB with a space at index 3, so "12345
            // Obec" gives "123 45". A PB shorter than five characters gives an empty postcode.
            udaje["psc"] = pb.Length >= 5 ? pb.Substring(0, 5).Insert(3, " ") : string.Empty;
            return udaje;
        }

        /// <summary>
        /// Returns the trimmed first-row value, or an empty string when the table, the column or a
        /// row is missing, so callers never get null.
        /// </summary>
        private static string Hodnota(DataSet ds, string tabulka, string sloupec)
        {
            if (!ds.Tables.Contains(tabulka) || !ds.Tables[tabulka].Columns.Contains(sloupec) || ds.Tables[tabulka].Rows.Count == 0)
                return string.Empty;
            return ds.Tables[tabulka].Rows[0][sloupec].ToString().Trim();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The table stays null when Load did not fill it. OK then closes the dialog with OK
            // and changes nothing.
            if (this.porovnani != null)
            {
                DataRow r0 = this.veta.Tables[0].Rows[0];
                foreach (DataRow r in this.porovnani.Rows)
                {
                    string sloupec = (string)r["udaj"];
                    // Rows whose column the record lacks, or whose old and new text are equal, are
                    // skipped and not logged.
                    if (!this.veta.Tables[0].Columns.Contains(sloupec) || (string)r["dosavadni"] == (string)r["ARES"])
                        continue;
                    r0[sloupec] = r["ARES"];
                    // The change text has the form "column: old -> new", for example "mesto: Brno
                    // -> Obec".
                    this.zmeny.Add(string.Format("{0}: {1} -> {2}", sloupec, r["dosavadni"], r["ARES"]));
                }
                // The number is written whenever the column exists, even when no other value
                // changed.
                if (this.veta.Tables[0].Columns.Contains("ico"))
                    r0["ico"] = this.ico;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel carries DialogResult.Cancel, so it closes the dialog without running any handler.
        /// OK has no preset result; its handler sets it after writing. Enter and Escape map to OK
        /// and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridUdaje = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.gridUdaje.AllowUserToAddRows = false;
            this.gridUdaje.AllowUserToDeleteRows = false;
            this.gridUdaje.ReadOnly = true;
            this.gridUdaje.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridUdaje.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridUdaje.Location = new Point(8, 8);
            this.gridUdaje.Size = new Size(476, 180);
            this.gridUdaje.Name = "gridUdaje";
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(318, 196);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(404, 196);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "Storno";
            this.btnCancel.Name = "btnCancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(492, 228);
            this.Controls.Add(this.gridUdaje);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmAktualizaceARES";
            this.Text = "ARES";
            this.ResumeLayout(false);
        }
    }
}
