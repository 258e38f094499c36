/*
 * Shows the category JRBU records of a variant on two tabs. The list tab shows the records, and
 * the details tab holds a JRBUkategTabsUdaje control above an XGrid of the selected record's
 * items. The selected code and its editing state live in udaje, and this class reads them instead
 * of keeping its own copy. Selecting another list row offers to save through udaje, switches the
 * details with _PrepniJRBUUdaje and then raises OnZmenaRadkuGriduSeznam. While prepinam is set,
 * the list's own reloads do not trigger these steps.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.MR;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    /// <summary>
    /// Záložky JRBU podle kategorií (JRBUkateg): seznam JRBU varianty (IVarianta.VratSeznamJRBUKategorie)
    /// a údaje vybraného JRBU (JRBUkategTabsUdaje) nad mřížkou jeho položek
    /// (IVarianta.VratIXGridJRBUkategPol pro strom varianty a JRBU). Změnu řádku seznamu hlásí OnZmenaRadkuGriduSeznam.
    /// </summary>
    public class JRBUkategTabs : UserControl
    {
        public delegate void ZmenaRadkuGriduSeznam();
        /// <summary>Uživatel vybral v seznamu jiné JRBU.</summary>
        public event ZmenaRadkuGriduSeznam OnZmenaRadkuGriduSeznam;

        private readonly TabControl tabControl = new TabControl();
        private readonly TabPage tabSeznam = new TabPage();
        private readonly TabPage tabUdaje = new TabPage();
        private readonly DataGridView gridSeznam = new DataGridView();
        /// <summary>
        /// Holds kodJRBU and the closed state, which the methods here read.
        /// </summary>
        private readonly JRBUkategTabsUdaje udaje = new JRBUkategTabsUdaje();
        private readonly XGrid gridPolozky = new XGrid();
        private readonly SplitContainer split = new SplitContainer();

        private modulAspe.UdajeZakazka hlavni;
        private int kodVarianty = -1;
        private bool prepinam;

        public JRBUkategTabs()
        {
            tabSeznam.Text = StringResource.GetString("strSeznam");
            tabUdaje.Text = StringResource.GetString("strUdaje");
            ZmenaStavbyTabs.NastavSeznam(gridSeznam, new EventHandler(gridSeznam_SelectionChanged), "kod", "vyber");
            tabSeznam.Controls.Add(gridSeznam);

            udaje.Dock = DockStyle.Fill;
            // udaje gets this control through both properties.
            udaje._ITabsNadr = this;
            udaje.NAstavhlavni = this;
            gridPolozky.Dock = DockStyle.Fill;
            split.Dock = DockStyle.Fill;
            // Horizontal orientation puts the details above and the items below.
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(udaje);
            split.Panel2.Controls.Add(gridPolozky);
            tabUdaje.Controls.Add(split);

            tabControl.TabPages.Add(tabSeznam);
            tabControl.TabPages.Add(tabUdaje);
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
        }

        public modulAspe.UdajeZakazka NastavHlavni { set { hlavni = value; } }

        /// <summary>Tlačítko automatického filtru v mřížce položek.</summary>
        public bool EnabledButtonAutoFiltrEnabled
        {
            get { return gridPolozky.FilterButtonEnabled; }
            set { gridPolozky.FilterButtonEnabled = value; }
        }

        public bool _JeUzavrenJRBU() { return udaje._UzavrenJRBU; }

        /// <summary>Načte seznam JRBU varianty a vybere kodJRBU (-1 = první).</summary>
        public void _Prepni(int kodVar, int kodJRBU)
        {
            kodVarianty = kodVar;
            prepinam = true;
            try
            {
                DataTable dt = null;
                // kodVar only decides whether the list is loaded; the rows come from the variant
                // object held by hlavni.
                if (kodVar >= 0 && hlavni != null && hlavni._var != null)
                {
                    DataSet ds = hlavni._var.VratSeznamJRBUKategorie();
                    if (ds != null && ds.Tables.Count > 0) dt = ds.Tables[0];
                }
                gridSeznam.DataSource = dt;
                // Stays 0, the first row, when kodJRBU is -1 or not in the list.
                int index = 0;
                if (dt != null && kodJRBU >= 0)
                    for (int i = 0; i < dt.Rows.Count; i++)
                        if (Convert.ToInt32(dt.Rows[i]["kod"]) == kodJRBU) index = i;
                // With an empty table, 0 < 0 is false, so no cell is selected.
                if (dt != null && index < gridSeznam.Rows.Count)
                    gridSeznam.CurrentCell = gridSeznam.Rows[index].Cells[gridSeznam.Columns.Contains("znacka") ? gridSeznam.Columns["znacka"].Index : 0];
            }
            finally
            {
                prepinam = false;
            }
            // Called after the flag is cleared, so the details follow the row selected above.
            _PrepniJRBUUdaje();
        }

        private int KodVybranehoRadku()
        {
            if (gridSeznam.CurrentRow == null) return -1;
            DataRowView drv = gridSeznam.CurrentRow.DataBoundItem as DataRowView;
            return drv == null ? -1 : Convert.ToInt32(drv["kod"]);
        }

        /// <summary>Údaje a položky JRBU vybraného v seznamu.</summary>
        public void _PrepniJRBUUdaje()
        {
            int kod = KodVybranehoRadku();
            // Marks the details as empty when the list has no current row.
            udaje._GridPrazdny = kod < 0;
            // The code is passed only for a real row; -1 leaves the previous _GridKodJRBU as it
            // is.
            if (kod >= 0) udaje._GridKodJRBU = kod;
            udaje._UdajePrepni(kod);
        }

        private void gridSeznam_SelectionChanged(object sender, EventArgs e)
        {
            if (prepinam) return;
            // Re-selecting the current record skips the save prompt and the reload.
            if (KodVybranehoRadku() != udaje.kodJRBU)
            {
                _DejSanciUlozit(true);
                _PrepniJRBUUdaje();
            }
            // Raised for every selection change not made by this class's own reloads, including on
            // the same record.
            if (OnZmenaRadkuGriduSeznam != null) OnZmenaRadkuGriduSeznam();
        }

        /// <summary>Položky JRBU (volá JRBUkategTabsUdaje při přepnutí údajů).</summary>
        public void NactiPolozkyJRBU()
        {
            // With no variant or no selected JRBU, the item grid is cleared.
            if (hlavni == null || hlavni._var == null || udaje.kodJRBU < 0)
            {
                VycistiGrid();
                return;
            }
            // The cast to IRstrom supplies the variant's tree code, and the items are loaded for
            // that tree and the selected JRBU.
            Ixgrid igrid = hlavni._var.VratIXGridJRBUkategPol(((IRstrom)hlavni._var).KodRStrom, udaje.kodJRBU);
            gridPolozky.NastavArgumenty(igrid, "JRBUkateg_polozky");
        }

        /// <summary>Vyprázdní mřížku položek.</summary>
        public void VycistiGrid()
        {
            // Assigning null to DataSet clears the grid.
            gridPolozky.DataSet = null;
        }

        /// <summary>Položky jdou upravovat jen u neuzavřeného JRBU.</summary>
        public void NastavEnablePolozek(bool povolit)
        {
            gridPolozky.Enabled = povolit;
        }

        public bool _DataZmenena(out DataSet diff)
        {
            return udaje._DataZmenena(out diff);
        }

        /// <summary>Uloží změněné údaje JRBU (s dotazem se nejdřív zeptá, Ne změny zahodí).</summary>
        public bool _DejSanciUlozit(bool sDotazem)
        {
            DataSet diff;
            if (!udaje._DataZmenena(out diff))
                return true;
            if (sDotazem && MessageBox.Show(StringResource.GetString("strUlozitZmeny"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                // Any answer other than Yes lets udaje discard the changes.
                udaje._OdmitniJRBU();
                return true;
            }
            // Returns true whether the changes were saved or discarded.
            udaje._UlozJRBU(diff, -1);
            return true;
        }

        /// <summary>Po založení JRBU (dialog frmTvorbaJRBUkateg) ukáže jeho údaje.</summary>
        public void _ZalozJRBU()
        {
            // Only switches to the details tab; this method does not create the record.
            tabControl.SelectedTab = tabUdaje;
        }

        /// <summary>Po dotazu odstraní vybrané JRBU (ImodulAspe.OdstranJRBUkateg) a načte seznam znovu.</summary>
        public void _OdstranJRBU()
        {
            int kod = udaje.kodJRBU;
            // With no selected JRBU there is nothing to delete.
            if (kod < 0) return;
            if (MessageBox.Show(StringResource.GetString("strOpravduSmazat") + " " + udaje._VratNazevJRBU(), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            GlobalObj.modulAspeI.OdstranJRBUkateg(kod);
            // Reloads the list with its first row selected, which also switches the details.
            _Prepni(kodVarianty, -1);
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
            // With 3 rows and row 2 current, next gives 3, which is clamped to 2.
            int cil = Math.Max(0, Math.Min(gridSeznam.Rows.Count - 1, relativne ? akt + o : o));
            // Setting CurrentCell raises SelectionChanged, which offers to save and switches the
            // details.
            gridSeznam.CurrentCell = gridSeznam.Rows[cil].Cells[gridSeznam.Columns.Contains("znacka") ? gridSeznam.Columns["znacka"].Index : 0];
        }
    }
}
