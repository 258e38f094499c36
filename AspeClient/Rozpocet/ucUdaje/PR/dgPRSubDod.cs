/*
 * Lists the supplier rows of a budget item, with own work first and subcontracts after it, and
 * keeps their derived quantities and prices in step. Row quantity comes from the item quantity
 * times the row percentage. Sale price is quantity times unit sale price, and margin is sale price
 * minus cost. Init, the Refresh methods and the two Vloz methods feed item values and calculation
 * results into the bound table, and cell edits recompute the edited rows. Totals of quantity,
 * cost, margin and sale price go out through OnNCMAOCChange whenever HlasSoucty runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    /// <summary>
    /// Grid dodavatelů a režimů položky rozpočtu (r_polozky_subd): první řádek je vlastní výkon (v.v.), další jsou
    /// subdodávky. Množství řádku je podíl (procento) množství položky; nákladová cena (nonDB_nc), marže (nonDB_marze,
    /// nonDB_procento_marze) a odbytová cena (nonDB_oc, jednotková nonDB_joc) se počítají z výsledků kalkulace
    /// a z jednotkové odbytové ceny položky. Změny hlásí události: množství (OnMnozstviChanged), součty NC/MA/OC
    /// položky (OnNCMAOCChange, data DataProTabCenStruct), typ PKV vlastního výkonu (OnTypPKVRow0Changed), ceny řádků
    /// podle typů PC (OnCenyVTypuPCZmeneny). Napsáno podle volajících v ucPRUdaje.
    /// </summary>
    public class dgPRSubDod : DataGridView
    {
        public delegate void NCMAOCChangeEventHandler(object sender, object data);
        public delegate void TypPKVRow0ChangedEventHandler(object sender, object obj_k_typ_pkv);
        public delegate void CenyVTypuPCZmenenyEventHandler(object sender, DataTable dtVysl);
        public delegate void MnozstviChangedEventHandler(object sender);

        public event NCMAOCChangeEventHandler OnNCMAOCChange;
        public event TypPKVRow0ChangedEventHandler OnTypPKVRow0Changed;
        public event CenyVTypuPCZmenenyEventHandler OnCenyVTypuPCZmeneny;
        public event MnozstviChangedEventHandler OnMnozstviChanged;

        /// <summary>Panel položky, jemuž grid patří.</summary>
        public ucPRUdaje ucPRUdaje_hlavni;
        /// <summary>Změna řádku se počítá (po načtení položky ho ucPRUdaje zapne).</summary>
        public bool RowChangeFlag;

        private DataTable dtSubd;
        /// <summary>
        /// Used both for rounding quantities and for the "N" display format of the quantity column.
        /// The format is built in NastavData, so Init(pocet_des_mnoz_pr) must run before it to
        /// affect the display.
        /// </summary>
        private int pocetDesMistMnozstvi = 3;
        /// <summary>
        /// Last unit sale price and item quantity received. They are kept so later recalculations
        /// and percentage edits reuse them.
        /// </summary>
        private object joc = DBNull.Value;
        private object mnozstviPolozky = DBNull.Value;
        private const string configSirky = "dgPRSubDod_sirky";

        public dgPRSubDod()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            RowHeadersWidth = 24;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            CellEndEdit += new DataGridViewCellEventHandler(dgPRSubDod_CellEndEdit);
            // Binding and format errors in cells are swallowed instead of being raised. An invalid
            // value is simply not accepted.
            DataError += delegate(object s, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
        }

        /// <summary>Počet desetinných míst množství (varianta: pocet_des_mnoz_pr).</summary>
        public void Init(object pocet_des_mnoz_pr)
        {
            if (pocet_des_mnoz_pr != null && pocet_des_mnoz_pr != DBNull.Value)
                pocetDesMistMnozstvi = Convert.ToInt32(pocet_des_mnoz_pr);
        }

        /// <summary>Jednotková odbytová cena a množství položky (soupis): podíly a odbytové ceny řádků se přepočtou.</summary>
        public void Init(object jocPolozky, object mnozstvi)
        {
            joc = jocPolozky;
            mnozstviPolozky = mnozstvi;
            // Quantities are refreshed before sale prices, because sale prices are computed from
            // the row quantities.
            RefreshMnozstviTabulkySubd2(mnozstvi);
            RefreshOCTabulkySubd(jocPolozky);
        }

        /// <summary>Napojí grid na tabulku r_polozky_subd položky.</summary>
        public void NastavData(DataTable dt)
        {
            dtSubd = dt;
            DataSource = null;
            Columns.Clear();
            if (dt == null)
                return;
            // Columns appear only when the table has the field, in this fixed order. Each column's
            // Name equals its field, which CellEndEdit relies on to tell which value was edited.
            PridejSloupec("k_typ_pkv-c_kv_typy-znacka", "Typ PKV", null, true);
            PridejSloupec("nonDB_dodavatel_znacka", "Dodavatel", null, true);
            PridejSloupec("procento", "%", "N2", false);
            PridejSloupec("mnozstvi", "Množství", "N" + pocetDesMistMnozstvi, false);
            PridejSloupec("nonDB_nc", "NC", "N2", true);
            PridejSloupec("nonDB_procento_marze", "Marže %", "N2", true);
            PridejSloupec("nonDB_marze", "Marže", "N2", true);
            PridejSloupec("nonDB_joc", "JOC", "N2", true);
            PridejSloupec("nonDB_oc", "OC", "N2", true);
            DataSource = dt;
            // Saved widths are applied after binding, so they override the default widths.
            NactiSirkySloupcu();
        }

        private void PridejSloupec(string pole, string nadpis, string format, bool jenCteni)
        {
            if (dtSubd == null || !dtSubd.Columns.Contains(pole))
                return;
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.DataPropertyName = pole;
            c.Name = pole;
            c.HeaderText = nadpis;
            c.ReadOnly = jenCteni;
            if (format != null)
            {
                c.DefaultCellStyle.Format = format;
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            Columns.Add(c);
        }

        /// <summary>Položka má jen vlastní výkon (jediný řádek).</summary>
        public bool JenVV()
        {
            return dtSubd != null && dtSubd.Rows.Count == 1;
        }

        /// <summary>Množství řádků podle jejich procenta z nového množství položky.</summary>
        public void RefreshMnozstviTabulkySubd2(object mnozstvi)
        {
            mnozstviPolozky = mnozstvi;
            // The item quantity is stored even when it is null, so a later percentage edit then
            // leaves the row quantity untouched.
            if (dtSubd == null || mnozstvi == null || mnozstvi == DBNull.Value)
                return;
            decimal mn = Convert.ToDecimal(mnozstvi);
            foreach (DataRow r in dtSubd.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                    continue;
                decimal procento = r["procento"] == DBNull.Value ? 0m : Convert.ToDecimal(r["procento"]);
                // For example, an item quantity of 12.5 with 40 percent and 3 decimals gives
                // 5.000. A null percentage counts as 0.
                r["mnozstvi"] = Math.Round(mn * procento / 100m, pocetDesMistMnozstvi);
            }
            PrepocitejOC();
        }

        /// <summary>Nová jednotková odbytová cena položky: odbytové ceny řádků (množství × JOC) se přepočtou.</summary>
        public void RefreshOCTabulkySubd(object jocPolozky)
        {
            joc = jocPolozky;
            PrepocitejOC();
        }

        private void PrepocitejOC()
        {
            if (dtSubd == null || joc == null || joc == DBNull.Value)
                return;
            decimal j = Convert.ToDecimal(joc);
            foreach (DataRow r in dtSubd.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                    continue;
                // Each row's unit sale price is replaced by the item's, overwriting any per-type
                // value set by VlozVysledneHodnotyZKalkulaceProPC. For example, a quantity of 5 at
                // 200 gives a sale price of 1000.
                r["nonDB_joc"] = j;
                decimal mn = r["mnozstvi"] == DBNull.Value ? 0m : Convert.ToDecimal(r["mnozstvi"]);
                r["nonDB_oc"] = mn * j;
                PrepocitejMarzi(r);
            }
        }

        private static void PrepocitejMarzi(DataRow r)
        {
            // Margin is left as it was until both cost and sale price exist.
            if (r["nonDB_oc"] == DBNull.Value || r["nonDB_nc"] == DBNull.Value)
                return;
            decimal oc = Convert.ToDecimal(r["nonDB_oc"]);
            decimal nc = Convert.ToDecimal(r["nonDB_nc"]);
            r["nonDB_marze"] = oc - nc;
            // The margin percent is relative to cost, not to sale price. For example, a sale price
            // of 1000 and a cost of 800 give a margin of 200 and 25 percent; a cost of 0 gives 0
            // percent.
            r["nonDB_procento_marze"] = nc != 0m ? (oc - nc) / nc * 100m : 0m;
        }

        /// <summary>
        /// Výsledky kalkulace položky (první řádek dtVysl: nc, marze, oc za jednotku) do řádků: nákladová cena, marže
        /// a odbytová cena řádku jsou jednotkové hodnoty krát jeho množství. sHlasenim ohlásí nové součty položky.
        /// </summary>
        public void VlozVysledneHodnotyZKalkulace(DataTable dtVysl, bool sHlasenim)
        {
            if (dtSubd == null || dtVysl == null || dtVysl.Rows.Count == 0)
                return;
            DataRow v = dtVysl.Rows[0];
            decimal nc = v["nc"] == DBNull.Value ? 0m : Convert.ToDecimal(v["nc"]);
            // Without an "oc" value the unit sale price is cost plus margin. For example, nc 80
            // and marze 20 give 100; a row quantity of 5 then gets cost 400, sale price 500,
            // margin 100 and 25 percent.
            decimal oc = dtVysl.Columns.Contains("oc") && v["oc"] != DBNull.Value ? Convert.ToDecimal(v["oc"]) : nc + (v["marze"] == DBNull.Value ? 0m : Convert.ToDecimal(v["marze"]));
            foreach (DataRow r in dtSubd.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                    continue;
                decimal mn = r["mnozstvi"] == DBNull.Value ? 0m : Convert.ToDecimal(r["mnozstvi"]);
                r["nonDB_nc"] = mn * nc;
                r["nonDB_joc"] = oc;
                r["nonDB_oc"] = mn * oc;
                PrepocitejMarzi(r);
            }
            if (sHlasenim)
                HlasSoucty();
        }

        /// <summary>
        /// Výsledky kalkulace podle typů PC: řádek dtVysl s k_typ_pkv patří řádku téhož typu (jinak vlastnímu výkonu);
        /// hodnoty nc, marze, oc jsou jednotkové.
        /// </summary>
        public void VlozVysledneHodnotyZKalkulaceProPC(DataTable dtVysl, bool sHlasenim)
        {
            if (dtSubd == null || dtVysl == null || dtVysl.Rows.Count == 0)
                return;
            // Without a "k_typ_pkv" column in either table the per-type split is impossible, and
            // all rows take the first result row.
            if (!dtVysl.Columns.Contains("k_typ_pkv") || !dtSubd.Columns.Contains("k_typ_pkv"))
            {
                VlozVysledneHodnotyZKalkulace(dtVysl, sHlasenim);
                return;
            }
            foreach (DataRow r in dtSubd.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                    continue;
                DataRow v = null;
                foreach (DataRow x in dtVysl.Rows)
                    if (Equals(x["k_typ_pkv"], r["k_typ_pkv"])) { v = x; break; }
                if (v == null)
                    v = dtVysl.Rows[0];
                decimal mn = r["mnozstvi"] == DBNull.Value ? 0m : Convert.ToDecimal(r["mnozstvi"]);
                decimal nc = v["nc"] == DBNull.Value ? 0m : Convert.ToDecimal(v["nc"]);
                decimal oc = v["oc"] == DBNull.Value ? 0m : Convert.ToDecimal(v["oc"]);
                r["nonDB_nc"] = mn * nc;
                r["nonDB_joc"] = oc;
                r["nonDB_oc"] = mn * oc;
                PrepocitejMarzi(r);
            }
            if (sHlasenim)
                HlasSoucty();
        }

        /// <summary>Ukončí rozepsanou editaci buňky (hodnota se zapíše do řádku).</summary>
        public void UkonciEditaciVGridu()
        {
            // EndEdit moves the typed text into the bound row view, and EndCurrentEdit then
            // commits it to the DataRow. Both are needed before the table is read.
            if (IsCurrentCellInEditMode)
                EndEdit();
            if (BindingContext != null && DataSource != null)
            {
                BindingManagerBase bm = BindingContext[DataSource];
                if (bm != null)
                    bm.EndCurrentEdit();
            }
        }

        /// <summary>Uloží šířky sloupců (konfigurace uživatele).</summary>
        public void UlozSirkySloupcu()
        {
            // An unbound grid writes nothing, so stored widths are not overwritten with an empty
            // set.
            if (Columns.Count == 0)
                return;
            Hashtable sirky = new Hashtable();
            foreach (DataGridViewColumn c in Columns)
                sirky[c.Name] = c.Width;
            // Widths are stored as a Hashtable keyed by column name.
            Konfigurace.ZapisKonfiguraci(configSirky, sirky);
        }

        private void NactiSirkySloupcu()
        {
            Hashtable sirky = null;
            try
            {
                sirky = Konfigurace.VratKonfiguraci(configSirky) as Hashtable;
            }
            catch (Exception)
            {
                sirky = null;
            }
            // A missing or unreadable configuration leaves the default widths. Entries that are
            // not an int are ignored.
            if (sirky == null)
                return;
            foreach (DataGridViewColumn c in Columns)
                if (sirky[c.Name] is int)
                    c.Width = (int)sirky[c.Name];
        }

        private void dgPRSubDod_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits count only after RowChangeFlag is set. Before that, cell edits recompute
            // nothing and raise no events.
            if (!RowChangeFlag || dtSubd == null || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            string pole = Columns[e.ColumnIndex].Name;
            DataRowView drv = Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (drv == null)
                return;
            DataRow r = drv.Row;
            if (pole == "procento" && mnozstviPolozky != null && mnozstviPolozky != DBNull.Value)
            {
                decimal procento = r["procento"] == DBNull.Value ? 0m : Convert.ToDecimal(r["procento"]);
                r["mnozstvi"] = Math.Round(Convert.ToDecimal(mnozstviPolozky) * procento / 100m, pocetDesMistMnozstvi);
            }
            if (pole == "procento" || pole == "mnozstvi")
            {
                // Any quantity-related edit recomputes sale prices and margins of all rows, then
                // announces the quantity change, then the new totals, in this order.
                PrepocitejOC();
                if (OnMnozstviChanged != null)
                    OnMnozstviChanged(this);
                HlasSoucty();
            }
            // The PKV type event fires only for the first row, the own-work row.
            if (pole == "k_typ_pkv" && e.RowIndex == 0 && OnTypPKVRow0Changed != null)
                OnTypPKVRow0Changed(this, r["k_typ_pkv"]);
        }

        /// <summary>Součty množství, NC, marže a OC řádků ohlásí panelu cen položky.</summary>
        private void HlasSoucty()
        {
            // Without a subscriber nothing is summed. Deleted rows are skipped, and null values
            // count as 0.
            if (OnNCMAOCChange == null || dtSubd == null)
                return;
            DataProTabCenStruct data = new DataProTabCenStruct();
            foreach (DataRow r in dtSubd.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                    continue;
                data.Mnozstvi += r["mnozstvi"] == DBNull.Value ? 0m : Convert.ToDecimal(r["mnozstvi"]);
                data.NC += r["nonDB_nc"] == DBNull.Value ? 0m : Convert.ToDecimal(r["nonDB_nc"]);
                data.MA += r["nonDB_marze"] == DBNull.Value ? 0m : Convert.ToDecimal(r["nonDB_marze"]);
                data.OC += r["nonDB_oc"] == DBNull.Value ? 0m : Convert.ToDecimal(r["nonDB_oc"]);
            }
            OnNCMAOCChange(this, data);
        }
    }
}
