/*
 * Shows a variant's building changes on two tabs: a read-only grid with the rows of r_zmeny_stavby
 * ordered by znacka, and a ZmenaStavbyUdaje control showing the selected row. The kod of the
 * current row drives the details; every move of that row, by the user or by Posun, raises
 * SelectionChanged, which offers pending edits for saving and then switches the details. _Prepni
 * reloads list and details in one pass while the prepinam flag mutes SelectionChanged. A
 * successful save reloads the list with the saved change selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    /// <summary>
    /// Záložky změn stavby varianty: seznam změn (r_zmeny_stavby varianty) a údaje vybrané změny
    /// (ZmenaStavbyUdaje). Výběr řádku seznamu přepne údaje; před přepnutím se neuložené údaje nabídnou k uložení.
    /// </summary>
    public class ZmenaStavbyTabs : UserControl
    {
        private readonly TabControl tabControl = new TabControl();
        private readonly TabPage tabSeznam = new TabPage();
        private readonly TabPage tabUdaje = new TabPage();
        private readonly DataGridView gridSeznam = new DataGridView();
        private readonly ZmenaStavbyUdaje udaje = new ZmenaStavbyUdaje();

        private modulAspe.UdajeZakazka hlavni;
        private int kodVarianty = -1;
        private DataTable dtSeznam;
        /// <summary>
        /// True only while _Prepni rebinds the grid and sets the current cell, so the
        /// SelectionChanged events this raises neither prompt for saving nor switch the details.
        /// </summary>
        private bool prepinam;

        public ZmenaStavbyTabs()
        {
            tabSeznam.Text = StringResource.GetString("strSeznam");
            tabUdaje.Text = StringResource.GetString("strUdaje");
            // Hidden from the user, yet KodVybranehoRadku still reads it from the bound rows.
            NastavSeznam(gridSeznam, new EventHandler(gridSeznam_SelectionChanged), "kod");
            tabSeznam.Controls.Add(gridSeznam);
            udaje.Dock = DockStyle.Fill;
            udaje._ITabsNadr = this;
            tabUdaje.Controls.Add(udaje);
            tabControl.TabPages.Add(tabSeznam);
            tabControl.TabPages.Add(tabUdaje);
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
        }

        /// <summary>Seznam vlevo nahoře (změny stavby, JRBU, kategorie JRBU): jen ke čtení, výběr celého řádku, skryté sloupce.</summary>
        internal static void NastavSeznam(DataGridView grid, EventHandler vyber, params string[] skryteSloupce)
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.SelectionChanged += vyber;
            // Columns are generated by data binding, so hiding has to be repeated after each
            // binding completes; names that are not among the columns are skipped.
            grid.DataBindingComplete += delegate
            {
                foreach (string sloupec in skryteSloupce)
                    if (grid.Columns.Contains(sloupec)) grid.Columns[sloupec].Visible = false;
            };
        }

        public modulAspe.UdajeZakazka NastavHlavni { set { hlavni = value; } }

        /// <summary>Kód změny stavby, jejíž údaje jsou zobrazeny (-1 žádná, -2 nová neuložená).</summary>
        public int KodZmenyStavby { get { return udaje.kodZmenyStavby; } }

        public bool _JeUzavrenaZmenaStavby() { return udaje._UzavrenZmenaStavby; }

        /// <summary>Načte seznam změn stavby varianty a vybere změnu kodZmeny (-1 = první).</summary>
        public void _Prepni(int kodVar, int kodZmeny)
        {
            kodVarianty = kodVar;
            prepinam = true;
            try
            {
                // Cleared first, so a missing main form, a negative variant or an empty result
                // leaves an empty grid.
                dtSeznam = null;
                if (kodVar >= 0 && hlavni != null && hlavni._var != null)
                {
                    DataSet ds = hlavni._var.ProvedPrikazVracejiciData("SELECT kod, znacka, nazev, uzavren FROM r_zmeny_stavby WHERE k_varianta = " + kodVar + " ORDER BY znacka");
                    if (ds != null && ds.Tables.Count > 0)
                        dtSeznam = ds.Tables[0];
                }
                gridSeznam.DataSource = dtSeznam;
                // Index 0 stays when kodZmeny is -1 or not in the list; for kodZmeny 17 and rows
                // with kod 5, 17, 20 the loop gives 1.
                int index = 0;
                if (dtSeznam != null && kodZmeny >= 0)
                    for (int i = 0; i < dtSeznam.Rows.Count; i++)
                        if (Convert.ToInt32(dtSeznam.Rows[i]["kod"]) == kodZmeny) index = i;
                if (dtSeznam != null && dtSeznam.Rows.Count > 0 && index < gridSeznam.Rows.Count)
                    gridSeznam.CurrentCell = gridSeznam.Rows[index].Cells[gridSeznam.Columns.Contains("znacka") ? gridSeznam.Columns["znacka"].Index : 0];
            }
            finally
            {
                // Reset in finally so that a failing query does not leave SelectionChanged muted
                // for good.
                prepinam = false;
            }
            // The details are switched once, after the flag is cleared, for whichever row ended up
            // current.
            PrepniUdaje();
        }

        private int KodVybranehoRadku()
        {
            if (gridSeznam.CurrentRow == null) return -1;
            DataRowView drv = gridSeznam.CurrentRow.DataBoundItem as DataRowView;
            // -1 means nothing selected: no current row, or a row not bound to a DataRowView.
            return drv == null ? -1 : Convert.ToInt32(drv["kod"]);
        }

        private void PrepniUdaje()
        {
            int kod = KodVybranehoRadku();
            udaje._GridPrazdny = kod < 0;
            if (kod >= 0) udaje._GridKodZmenyStavby = kod;
            udaje._UdajePrepni(kod);
        }

        private void gridSeznam_SelectionChanged(object sender, EventArgs e)
        {
            if (prepinam) return;
            // A selection event for the row whose code the details already show neither prompts
            // nor reloads.
            if (KodVybranehoRadku() == udaje.kodZmenyStavby) return;
            _DejSanciUlozit(true);
            PrepniUdaje();
        }

        /// <summary>Jsou údaje změněny (diff = změny k uložení)?</summary>
        public bool _DataZmenena(out DataSet diff)
        {
            return udaje._DataZmenena(out diff);
        }

        /// <summary>
        /// Uloží změněné údaje; s dotazem se uživatel nejdřív zeptá (Ne změny zahodí). Vrací false, když se
        /// uložení nepovedlo (duplicitní značka).
        /// </summary>
        public bool _DejSanciUlozit(bool sDotazem)
        {
            DataSet diff;
            if (!udaje._DataZmenena(out diff))
                return true;
            if (sDotazem)
            {
                DialogResult r = MessageBox.Show(StringResource.GetString("strUlozitZmeny"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Any answer other than Yes discards the edits and still reports success.
                if (r != DialogResult.Yes)
                {
                    udaje._OdmitniZmenyStavby();
                    return true;
                }
            }
            int kod = udaje._UlozZmenyStavby(diff, -1);
            // With -1 nothing was saved and the edits stay pending in the details.
            if (kod == -1)
                return false;
            _Prepni(kodVarianty, kod);
            return true;
        }

        /// <summary>Založí novou změnu stavby varianty a ukáže její údaje.</summary>
        public void _ZalozZmenuStavby()
        {
            if (kodVarianty < 0) return;
            // Pending edits of the shown change are offered for saving before the new one replaces
            // them.
            _DejSanciUlozit(true);
            udaje._ZalozZmenuStavby(kodVarianty);
            udaje._GridPrazdny = false;
            // The flag is raised only around switching to -2, the code of a new unsaved change.
            udaje.ZalozZmenuStavby = true;
            udaje._UdajePrepni(-2);
            udaje.ZalozZmenuStavby = false;
            tabControl.SelectedTab = tabUdaje;
        }

        /// <summary>Po dotazu smaže vybranou změnu stavby (i její navázání na dodatky); vrací její kód, 0 = nic.</summary>
        public int _OdstranZmenuStavby()
        {
            int kod = udaje.kodZmenyStavby;
            // Neither -1 (nothing shown) nor -2 (new, not yet stored) has anything on the server
            // to delete, so 0 is returned.
            if (kod < 0) return 0;
            if (MessageBox.Show(StringResource.GetString("strOpravduSmazat") + " " + udaje._VratNazevZmenyStavby(), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return 0;
            GlobalObj.modulAspeI.OdstranZmenyStavby(kod);
            _Prepni(kodVarianty, -1);
            return kod;
        }

        public void _PozicePrvni() { Posun(0, false); }
        public void _PozicePredchazejici() { Posun(-1, true); }
        public void _PoziceDalsi() { Posun(1, true); }
        /// <summary>
        /// int.MaxValue is taken as an absolute target, so it cannot overflow and is clamped to the
        /// last row.
        /// </summary>
        public void _PozicePosledni() { Posun(int.MaxValue, false); }

        private void Posun(int o, bool relativne)
        {
            if (gridSeznam.Rows.Count == 0) return;
            int akt = gridSeznam.CurrentRow == null ? 0 : gridSeznam.CurrentRow.Index;
            int cil = relativne ? akt + o : o;
            // Clamped to the grid: with 3 rows and current row 2, Dalsi gives 3 and is clamped to
            // 2; Predchazejici from row 0 gives -1 and is clamped to 0.
            cil = Math.Max(0, Math.Min(gridSeznam.Rows.Count - 1, cil));
            // Setting the current cell raises SelectionChanged, which offers to save and shows the
            // target change.
            gridSeznam.CurrentCell = gridSeznam.Rows[cil].Cells[gridSeznam.Columns.Contains("znacka") ? gridSeznam.Columns["znacka"].Index : 0];
        }
    }
}
