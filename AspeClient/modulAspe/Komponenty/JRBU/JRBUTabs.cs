/*
 * Edits the JRBU records of one variant on two tabs. The list tab shows the variant's
 * r_dodatky_jrbu rows. The details tab shows the selected record's fields, a checked list of the
 * variant's objects and a price total. _Prepni fills the list and selects a row, NactiUdaje loads
 * that row into data, and ZobrazUdaje fills the controls, checks objects from VratDodatkyJRBU and
 * shows the total from VratSoucetCenJRBU. _DataZmenena writes the controls back into the row and
 * builds the change set, and _DejSanciUlozit asks, checks the mark, saves and reloads. While
 * prepinam is set, handlers ignore changes the code itself makes; kodJRBU is -1 for no record and
 * -2 for a new, unsaved one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    /// <summary>
    /// Záložky JRBU (jednotkové ceny dodatků, r_dodatky_jrbu) varianty pro panel JRBU: seznam JRBU varianty
    /// a údaje vybraného (značka, název, uzavřen, datum vypracování, objekty, na které se JRBU vztahuje;
    /// součty cen ze serveru VratSoucetCenJRBU). Uložení jde serveru jako hlavička r_dodatky_jrbu s tabulkou
    /// objekty (kod_O), jak ji čte ImodulAspe.UlozJRBU; nové JRBU dává ImodulAspe.ZalozJRBU.
    /// </summary>
    public class JRBUTabs : UserControl
    {
        /// <summary>Změna údajů (zaškrtnutí uzavřen, objekty), podle níž panel přepočte dostupnost tlačítek.</summary>
        public event EventHandler _ComboBoxChanged;

        private readonly TabControl tabControl = new TabControl();
        private readonly TabPage tabSeznam = new TabPage();
        private readonly TabPage tabUdaje = new TabPage();
        private readonly DataGridView gridSeznam = new DataGridView();
        private readonly TextBox textZnacka = new TextBox();
        private readonly TextBox textNazev = new TextBox();
        private readonly CheckBox chbUzavren = new CheckBox();
        private readonly DateTimePicker dtpVyprac = new DateTimePicker();
        /// <summary>
        /// Items are added in the same order as dtObjekty rows, and _DataZmenena relies on item i
        /// matching row i.
        /// </summary>
        private readonly CheckedListBox listObjekty = new CheckedListBox();
        private readonly Label labelCena = new Label();
        private readonly Label labelMena = new Label();

        /// <summary>
        /// Its _var runs the list and header queries; while it is null, the list and details stay
        /// empty.
        /// </summary>
        private modulAspe.UdajeZakazka hlavni;
        private int kodVarianty = -1;
        /// <summary>
        /// -1 means no record is loaded, -2 means a new record from _ZalozJRBU that is not saved
        /// yet, and any other value is the code of the loaded record.
        /// </summary>
        private int kodJRBU = -1;
        /// <summary>
        /// The first table holds the loaded header row; after AcceptChanges, HasChanges reports
        /// only edits copied back in _DataZmenena.
        /// </summary>
        private DataSet data;
        private DataTable dtObjekty;
        /// <summary>
        /// Checking objects does not touch data, so HasChanges cannot see it and this flag tracks
        /// it instead.
        /// </summary>
        private bool objektyZmeneny;
        /// <summary>
        /// Set while the code repopulates the grid or controls, so SelectionChanged and ZmenaUdaju
        /// return early and do not prompt or raise events.
        /// </summary>
        private bool prepinam;

        public JRBUTabs()
        {
            tabSeznam.Text = StringResource.GetString("strSeznam");
            tabUdaje.Text = StringResource.GetString("strUdaje");
            ZmenaStavbyTabs.NastavSeznam(gridSeznam, new EventHandler(gridSeznam_SelectionChanged), "kod");
            tabSeznam.Controls.Add(gridSeznam);

            TableLayoutPanel t = new TableLayoutPanel();
            t.Dock = DockStyle.Fill;
            t.ColumnCount = 2;
            t.RowCount = 6;
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Five auto-sized rows hold the fields and the price line, and the sixth row takes the
            // remaining height for the object list.
            for (int i = 0; i < 5; i++) t.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            t.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            PridejRadek(t, 0, StringResource.GetString("strJRBUKategZnacka"), textZnacka);
            PridejRadek(t, 1, StringResource.GetString("strJRBUKategPopis"), textNazev);
            PridejRadek(t, 2, StringResource.GetString("strJRBUKategDatVyprac"), dtpVyprac);
            chbUzavren.Text = StringResource.GetString("strJRBUKategUzavren");
            chbUzavren.CheckedChanged += new EventHandler(ZmenaUdaju);
            t.Controls.Add(chbUzavren, 1, 3);
            FlowLayoutPanel ceny = new FlowLayoutPanel();
            ceny.AutoSize = true;
            labelCena.AutoSize = true;
            labelMena.AutoSize = true;
            ceny.Controls.Add(labelCena);
            ceny.Controls.Add(labelMena);
            PridejRadek(t, 4, StringResource.GetString("strJRBUKategCelkova"), ceny);
            listObjekty.Dock = DockStyle.Fill;
            listObjekty.CheckOnClick = true;
            // ItemCheck fires before the item's checked state changes, so the notification is
            // posted with BeginInvoke and listeners see the new state; the flag is set at once so
            // a save in progress counts the change.
            listObjekty.ItemCheck += delegate { objektyZmeneny = true; BeginInvoke((MethodInvoker)delegate { ZmenaUdaju(listObjekty, EventArgs.Empty); }); };
            t.Controls.Add(listObjekty, 0, 5);
            t.SetColumnSpan(listObjekty, 2);
            tabUdaje.Controls.Add(t);

            tabControl.TabPages.Add(tabSeznam);
            tabControl.TabPages.Add(tabUdaje);
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
        }

        private static void PridejRadek(TableLayoutPanel t, int radek, string popis, Control c)
        {
            Label l = new Label();
            l.Text = popis;
            l.AutoSize = true;
            t.Controls.Add(l, 0, radek);
            c.Dock = DockStyle.Fill;
            t.Controls.Add(c, 1, radek);
        }

        private void ZmenaUdaju(object sender, EventArgs e)
        {
            // Changes made while the code repopulates controls are not reported to the panel.
            if (prepinam) return;
            if (_ComboBoxChanged != null) _ComboBoxChanged(this, EventArgs.Empty);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public modulAspe.UdajeZakazka _hlavni { set { hlavni = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public modulAspe.UdajeZakazka NastavHlavni { set { hlavni = value; } }

        /// <summary>Měna cen JRBU.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NastavMenu { set { labelMena.Text = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _SelectedIndex
        {
            // Index 0 is the list tab and 1 the details tab.
            get { return tabControl.SelectedIndex; }
            set { tabControl.SelectedIndex = value; }
        }

        /// <summary>Má varianta ve struktuře následníky typu objekt (ImodulAspe.VratObjStrukturuJRBU)?</summary>
        public bool NaslednikTypuObjekt(int kodVar)
        {
            DataSet ds = GlobalObj.modulAspeI.VratObjStrukturuJRBU(kodVar);
            // True only when the object structure has a first table with at least one row.
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        /// <summary>Načte seznam JRBU varianty a vybere kodJRBU (-1 = první).</summary>
        public void _Prepni(int kodVar, int kodJRBUVyber)
        {
            kodVarianty = kodVar;
            // Setting DataSource and CurrentCell below raises SelectionChanged, which this flag
            // silences.
            prepinam = true;
            try
            {
                DataTable dt = null;
                if (kodVar >= 0 && hlavni != null && hlavni._var != null)
                {
                    DataSet ds = hlavni._var.ProvedPrikazVracejiciData("SELECT kod, znacka, nazev, uzavren, dat_vyprac FROM r_dodatky_jrbu WHERE k_varianta = " + kodVar + " ORDER BY znacka");
                    if (ds != null && ds.Tables.Count > 0) dt = ds.Tables[0];
                }
                gridSeznam.DataSource = dt;
                // Stays 0, the first row, when kodJRBUVyber is -1 or no row has that code.
                int index = 0;
                if (dt != null && kodJRBUVyber >= 0)
                    for (int i = 0; i < dt.Rows.Count; i++)
                        if (Convert.ToInt32(dt.Rows[i]["kod"]) == kodJRBUVyber) index = i;
                // With an empty table, 0 < 0 is false, so no cell is selected.
                if (dt != null && index < gridSeznam.Rows.Count)
                    gridSeznam.CurrentCell = gridSeznam.Rows[index].Cells[gridSeznam.Columns.Contains("znacka") ? gridSeznam.Columns["znacka"].Index : 0];
            }
            finally
            {
                prepinam = false;
            }
            // Runs after the flag is cleared, with the code of whatever row is current, or -1 for
            // an empty list.
            NactiUdaje(KodVybranehoRadku());
        }

        private int KodVybranehoRadku()
        {
            if (gridSeznam.CurrentRow == null) return -1;
            DataRowView drv = gridSeznam.CurrentRow.DataBoundItem as DataRowView;
            return drv == null ? -1 : Convert.ToInt32(drv["kod"]);
        }

        /// <summary>Hlavička JRBU (r_dodatky_jrbu), objekty varianty a zaškrtnutí těch, na které se vztahuje.</summary>
        private void NactiUdaje(int kod)
        {
            prepinam = true;
            try
            {
                // Set first, so SelectionChanged can compare a newly selected row against it.
                kodJRBU = kod;
                data = null;
                if (kod >= 0 && hlavni != null && hlavni._var != null)
                {
                    data = hlavni._var.ProvedPrikazVracejiciData("SELECT * FROM r_dodatky_jrbu WHERE kod = " + kod);
                    if (data != null && data.Tables.Count > 0)
                    {
                        // Names the table for the change set and sets a clean baseline, so only
                        // later edits count as changes.
                        data.Tables[0].TableName = "r_dodatky_jrbu";
                        data.AcceptChanges();
                    }
                }
                // Runs while prepinam is set, so setting chbUzavren.Checked does not raise
                // _ComboBoxChanged.
                ZobrazUdaje();
            }
            finally
            {
                prepinam = false;
            }
        }

        private void ZobrazUdaje()
        {
            DataRow dr = data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0 ? data.Tables[0].Rows[0] : null;
            textZnacka.Text = dr != null ? dr["znacka"].ToString().Trim() : "";
            textNazev.Text = dr != null && dr.Table.Columns.Contains("nazev") ? dr["nazev"].ToString().Trim() : "";
            // DBNull or any non-bool value shows as unchecked.
            chbUzavren.Checked = dr != null && dr["uzavren"] is bool && (bool)dr["uzavren"];
            // A missing date shows as today, and _DataZmenena will then write today's date into
            // the row.
            dtpVyprac.Value = dr != null && dr["dat_vyprac"] is DateTime ? (DateTime)dr["dat_vyprac"] : DateTime.Today;
            // Fields can be edited only for a loaded record that is not closed.
            textZnacka.Enabled = textNazev.Enabled = dtpVyprac.Enabled = listObjekty.Enabled = dr != null && !chbUzavren.Checked;
            // The checkbox stays enabled for any loaded record, so a closed record can be
            // unchecked again.
            chbUzavren.Enabled = dr != null;

            listObjekty.Items.Clear();
            dtObjekty = null;
            // The object list is rebuilt from the server, so any earlier check changes are dropped
            // here.
            objektyZmeneny = false;
            labelCena.Text = "";
            // Without a record or a variant, the object list stays empty and no total is shown.
            if (dr == null || kodVarianty < 0)
                return;
            DataSet dsObj = GlobalObj.modulAspeI.VratObjStrukturuJRBU(kodVarianty);
            if (dsObj != null && dsObj.Tables.Count > 0)
            {
                dtObjekty = dsObj.Tables[0];
                // Codes of objects that already have dodatky in this JRBU; their items are shown
                // checked.
                System.Collections.Generic.HashSet<int> seDodatkem = new System.Collections.Generic.HashSet<int>();
                // A new record (-2) has no dodatky, so no object is checked.
                if (kodJRBU >= 0)
                {
                    DataSet dsDod = GlobalObj.modulAspeI.VratDodatkyJRBU(kodJRBU);
                    if (dsDod != null && dsDod.Tables.Count > 0 && dsDod.Tables[0].Columns.Contains("kodObj"))
                        foreach (DataRow d in dsDod.Tables[0].Rows)
                            if (d["kodObj"] != DBNull.Value) seDodatkem.Add(Convert.ToInt32(d["kodObj"]));
                }
                foreach (DataRow o in dtObjekty.Rows)
                {
                    // The label joins the trimmed znacka and nazev, using only the columns that
                    // exist.
                    string popis = (dtObjekty.Columns.Contains("znacka") ? o["znacka"].ToString().Trim() + " " : "") + (dtObjekty.Columns.Contains("nazev") ? o["nazev"].ToString().Trim() : "");
                    listObjekty.Items.Add(popis, seDodatkem.Contains(KodObjektu(o)));
                }
            }
            if (kodJRBU >= 0)
            {
                // The first cell of the first row is shown with two decimals, e.g. 1234.5 becomes
                // 1,234.50 under an English culture.
                DataSet dsCeny = GlobalObj.modulAspeI.VratSoucetCenJRBU(kodJRBU, kodVarianty);
                if (dsCeny != null && dsCeny.Tables.Count > 0 && dsCeny.Tables[0].Rows.Count > 0 && dsCeny.Tables[0].Columns.Count > 0)
                    labelCena.Text = GlobalObj.VratJakoDecimalIDBnull(dsCeny.Tables[0].Rows[0][0]).ToString("N2");
            }
        }

        private int KodObjektu(DataRow o)
        {
            // Uses kod_O when the table has that column and falls back to kod; DBNull gives -1.
            string sloupec = o.Table.Columns.Contains("kod_O") ? "kod_O" : "kod";
            return o[sloupec] == DBNull.Value ? -1 : Convert.ToInt32(o[sloupec]);
        }

        private void gridSeznam_SelectionChanged(object sender, EventArgs e)
        {
            if (prepinam) return;
            int kod = KodVybranehoRadku();
            // Clicking another cell of the same row changes nothing.
            if (kod == kodJRBU) return;
            // Offers to save the previous record before its details are replaced.
            _DejSanciUlozit(true);
            NactiUdaje(kod);
            if (_ComboBoxChanged != null) _ComboBoxChanged(this, EventArgs.Empty);
        }

        /// <summary>Přenese ovládací prvky do hlavičky; vrací, zda jsou změny (data = hlavička s objekty k uložení).</summary>
        public bool _DataZmenena(out DataSet zmeny)
        {
            zmeny = null;
            // With no loaded header row there is nothing to save.
            if (data == null || data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0)
                return false;
            DataRow dr = data.Tables[0].Rows[0];
            // Values are written only when they differ after trimming, so unchanged fields do not
            // mark the row as modified.
            if (dr["znacka"].ToString().Trim() != textZnacka.Text.Trim()) dr["znacka"] = textZnacka.Text.Trim();
            if (dr.Table.Columns.Contains("nazev") && dr["nazev"].ToString().Trim() != textNazev.Text.Trim()) dr["nazev"] = textNazev.Text.Trim();
            // A DBNull uzavren is always replaced with the checkbox state and therefore counts as
            // a change.
            if (!(dr["uzavren"] is bool) || (bool)dr["uzavren"] != chbUzavren.Checked) dr["uzavren"] = chbUzavren.Checked;
            // Only the date parts are compared and stored; the time is dropped.
            if (!(dr["dat_vyprac"] is DateTime) || ((DateTime)dr["dat_vyprac"]).Date != dtpVyprac.Value.Date) dr["dat_vyprac"] = dtpVyprac.Value.Date;
            // A new record (-2) always counts as changed, even with no edits.
            bool zmena = data.HasChanges() || objektyZmeneny || kodJRBU == -2;
            if (!zmena)
                return false;

            zmeny = new DataSet();
            // The copied header table keeps its row states; the objekty table is built from the
            // checked items.
            zmeny.Tables.Add(data.Tables[0].Copy());
            DataTable objekty = zmeny.Tables.Add("objekty");
            objekty.Columns.Add("kod_O", typeof(int));
            // Pairs items with rows by index and stops at the shorter of the two.
            for (int i = 0; dtObjekty != null && i < dtObjekty.Rows.Count && i < listObjekty.Items.Count; i++)
                if (listObjekty.GetItemChecked(i))
                    objekty.Rows.Add(KodObjektu(dtObjekty.Rows[i]));
            return true;
        }

        /// <summary>Uloží změny JRBU (s dotazem se nejdřív zeptá; Ne změny zahodí). Vrací true, když je uloženo nebo nebylo co.</summary>
        public bool _DejSanciUlozit(bool sDotazem)
        {
            DataSet zmeny;
            if (!_DataZmenena(out zmeny))
                return true;
            // Any answer other than Yes discards the changes.
            if (sDotazem && MessageBox.Show(StringResource.GetString("strUlozitZmeny"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                data.RejectChanges();
                // Reloads from the database; for a new record (-2), the query is skipped and the
                // details end up empty.
                NactiUdaje(kodJRBU);
                return true;
            }
            DataRow dr = data.Tables[0].Rows[0];
            // If the mark check fails, nothing is saved, the edits stay in the controls and false
            // is returned.
            if (!GlobalObj.modulAspeI.KontrolaZnackyJRBU(kodVarianty, dr["znacka"].ToString().Trim(), kodJRBU))
            {
                MessageBox.Show(StringResource.GetString("strZmenaStavbyZnackaExistuje"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            GlobalObj.modulAspeI.UlozJRBU(zmeny, kodJRBU);
            // The mark is read before _Prepni replaces data.
            string znacka = dr["znacka"].ToString().Trim();
            _Prepni(kodVarianty, kodJRBU);
            // A new record's code is not known here, so _Prepni selected the first row; the saved
            // record is then found by its mark.
            if (kodJRBU < 0)
                VyberPodleZnacky(znacka);
            return true;
        }

        private void VyberPodleZnacky(string znacka)
        {
            // Selects the first row whose trimmed mark matches; setting CurrentCell raises
            // SelectionChanged, which loads its details. If no row matches, the selection stays as
            // it is.
            foreach (DataGridViewRow r in gridSeznam.Rows)
            {
                DataRowView drv = r.DataBoundItem as DataRowView;
                if (drv != null && drv["znacka"].ToString().Trim() == znacka)
                {
                    gridSeznam.CurrentCell = r.Cells[gridSeznam.Columns["znacka"].Index];
                    return;
                }
            }
        }

        /// <summary>Lze vybrané JRBU odstranit (je vybrané a neuzavřené)?</summary>
        public bool _UpdateEnabledStatus()
        {
            // False both when nothing is loaded (-1) and for an unsaved new record (-2).
            return kodJRBU >= 0 && !chbUzavren.Checked;
        }

        /// <summary>Nové JRBU varianty (ImodulAspe.ZalozJRBU), neuložené, na záložce údajů.</summary>
        public void _ZalozJRBU()
        {
            if (kodVarianty < 0) return;
            _DejSanciUlozit(true);
            prepinam = true;
            try
            {
                // The server returns the header of a new record, which stays unsaved until
                // _DejSanciUlozit; -2 marks it.
                data = GlobalObj.modulAspeI.ZalozJRBU(kodVarianty);
                kodJRBU = -2;
                ZobrazUdaje();
                // Editing is enabled whatever uzavren value the new header holds.
                chbUzavren.Enabled = textZnacka.Enabled = textNazev.Enabled = dtpVyprac.Enabled = listObjekty.Enabled = true;
            }
            finally
            {
                prepinam = false;
            }
            tabControl.SelectedTab = tabUdaje;
        }

        /// <summary>Po dotazu smaže vybrané JRBU i s jeho dodatky; vrací jeho kód, 0 = nic nesmazáno.</summary>
        public int _OdstranDodatek()
        {
            // Neither no record (-1) nor an unsaved new one (-2) can be deleted.
            if (kodJRBU < 0) return 0;
            if (MessageBox.Show(StringResource.GetString("strOpravduSmazat") + " " + textZnacka.Text.Trim(), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return 0;
            int kod = kodJRBU;
            GlobalObj.modulAspeI.SmazJRBU(kod);
            // Reloads the list with its first row selected; the panel gets the deleted code back.
            _Prepni(kodVarianty, -1);
            return kod;
        }

        public void _PozicePrvni() { Posun(0, false); }
        public void _PozicePredchazejici() { Posun(-1, true); }
        public void _PoziceDalsi() { Posun(1, true); }
        /// <summary>
        /// int.MaxValue is clamped to the last row index in Posun.
        /// </summary>
        public void _PozicePosledni() { Posun(int.MaxValue, false); }

        private void Posun(int o, bool relativne)
        {
            if (gridSeznam.Rows.Count == 0) return;
            int akt = gridSeznam.CurrentRow == null ? 0 : gridSeznam.CurrentRow.Index;
            // With 5 rows and row 4 current, next gives 5, which is clamped to 4; previous from
            // row 0 gives -1, which is clamped to 0.
            int cil = Math.Max(0, Math.Min(gridSeznam.Rows.Count - 1, relativne ? akt + o : o));
            // Setting CurrentCell raises SelectionChanged, which offers to save and loads the new
            // row's details.
            gridSeznam.CurrentCell = gridSeznam.Rows[cil].Cells[gridSeznam.Columns.Contains("znacka") ? gridSeznam.Columns["znacka"].Index : 0];
        }
    }
}
