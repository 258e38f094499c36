/*
 * Shows, in two grids, the activities assigned to a budget item and those that are not, and lets
 * the user move rows between them and edit the assigned percentage. Init takes a DataSet with the
 * tables "prirazene", "neprirazene" and "podpolozky". It marks which assigned rows have sub-items
 * and binds both grids. Prirad and Odeber copy a row from one table to the other and delete the
 * source row; every edit sets _boolJeZmena. SaveRozpisCinnosti or IgnoreAllChange then ends the
 * round. The region at the end reads, stores and applies grid layout settings kept in Konfigurace.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpis_Cinnosti
{
    /// <summary>
    /// Rozpis činností položky (záložka RČ panelu položky): činnosti výnosové varianty, které položce patří
    /// (tabulka "prirazene" s procentem; tlačítko "..." řádku ukazuje jeho podpoložky z tabulky "podpolozky"
    /// v okně fPodpolozky), a činnosti, které jí nepatří ("neprirazene"). Přiřazení a odebrání řádku i změna
    /// procenta je změna rozpisu (_boolJeZmena), kterou ukládá modulRozpocetControl.SavePrirazeniKCinnostem.
    /// Data dává ucPRUdaje (modulRozpocetControl.VratDataProRozpisCinnosti, server VratPolozkyRozpoctuProPrizazeniKCinnostem).
    /// Napsáno podle volajících (ucPRUdaje, modulRozpocetControl, fPodpolozky).
    /// </summary>
    public class ucRozpisCinnosti : AspeBaseControl
    {
        /// <summary>Data rozpisu: tabulky neprirazene, prirazene, podpolozky.</summary>
        public DataSet _ds;
        /// <summary>Rozpis byl změněn a ještě neuložen.</summary>
        public bool _boolJeZmena;

        private modulRozpocetControl _modulRozpocetControlRef;
        /// <summary>
        /// Set only while Init runs, so grid events raised during binding are not counted as user
        /// changes.
        /// </summary>
        private bool _probihaInit;

        private SplitContainer splitContainer1;
        private C1TrueDBGrid c1TrueDBGridPrirazene;
        private C1TrueDBGrid c1TrueDBGridNeprirazene;
        private FlowLayoutPanel panelTlacitka;
        private Button buttonPriradit;
        private Button buttonOdebrat;

        public ucRozpisCinnosti()
        {
            splitContainer1 = new SplitContainer();
            c1TrueDBGridPrirazene = new C1TrueDBGrid();
            c1TrueDBGridNeprirazene = new C1TrueDBGrid();
            panelTlacitka = new FlowLayoutPanel();
            buttonPriradit = new Button();
            buttonOdebrat = new Button();
            splitContainer1.SuspendLayout();
            SuspendLayout();

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(c1TrueDBGridPrirazene);
            splitContainer1.Panel2.Controls.Add(c1TrueDBGridNeprirazene);
            splitContainer1.Panel2.Controls.Add(panelTlacitka);

            c1TrueDBGridPrirazene.Dock = DockStyle.Fill;
            c1TrueDBGridPrirazene.Name = "c1TrueDBGridPrirazene";
            c1TrueDBGridPrirazene.AfterColEdit += new ColEventHandler(c1TrueDBGridPrirazene_AfterColEdit);
            c1TrueDBGridPrirazene.ButtonClick += new ColEventHandler(c1TrueDBGridPrirazene_ButtonClick);
            c1TrueDBGridNeprirazene.Dock = DockStyle.Fill;
            c1TrueDBGridNeprirazene.Name = "c1TrueDBGridNeprirazene";
            c1TrueDBGridNeprirazene.AllowUpdate = false;
            c1TrueDBGridNeprirazene.DoubleClick += delegate(object s, EventArgs e) { Prirad(); };

            buttonPriradit.Text = "Přiřadit";
            buttonPriradit.AutoSize = true;
            buttonPriradit.Click += delegate(object s, EventArgs e) { Prirad(); };
            buttonOdebrat.Text = "Odebrat";
            buttonOdebrat.AutoSize = true;
            buttonOdebrat.Click += delegate(object s, EventArgs e) { Odeber(); };
            panelTlacitka.Dock = DockStyle.Top;
            panelTlacitka.Height = 30;
            panelTlacitka.Controls.Add(buttonPriradit);
            panelTlacitka.Controls.Add(buttonOdebrat);

            Controls.Add(splitContainer1);
            Name = "ucRozpisCinnosti";
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>Modul rozpočtu, přes který se rozpis ukládá.</summary>
        public void SetmodulRozpocetControlRef(modulRozpocetControl mrcref)
        {
            _modulRozpocetControlRef = mrcref;
        }

        /// <summary>Zobrazí rozpis činností položky (data od serveru); rozpis pak není změněn.</summary>
        public void Init(DataSet ds)
        {
            // The flag is cleared in finally, so a failed Init cannot leave later edits ignored.
            _probihaInit = true;
            try
            {
                _ds = ds;
                DataTable prirazene = ds.Tables.Contains("prirazene") ? ds.Tables["prirazene"] : null;
                // "btn" is a helper column added on first Init only. A second Init with the same
                // DataSet reuses it.
                if (prirazene != null && !prirazene.Columns.Contains("btn"))
                    prirazene.Columns.Add("btn", typeof(string));
                if (prirazene != null && ds.Tables.Contains("podpolozky") && prirazene.Columns.Contains("kod_r_strom"))
                {
                    // Řádek s podpoložkami dostane tlačítko "...".
                    foreach (DataRow dr in prirazene.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted)
                            continue;
                        // The filter is built by formatting the key into text. For example,
                        // kod_r_strom 42 gives "k_predch = 42". A row with a null key never gets
                        // the button.
                        bool maPodpolozky = dr["kod_r_strom"] != DBNull.Value
                            && ds.Tables["podpolozky"].Select(string.Format("k_predch = {0}", dr["kod_r_strom"])).Length > 0;
                        dr["btn"] = maPodpolozky ? "..." : (object)DBNull.Value;
                    }
                    // Accepting changes makes the "btn" writes part of the baseline. Without this
                    // every row would look modified, and a later RejectChanges in IgnoreAllChange
                    // would clear the buttons again. It also commits any other pending changes
                    // already in "prirazene".
                    prirazene.AcceptChanges();
                }
                c1TrueDBGridPrirazene.DataSource = prirazene;
                c1TrueDBGridNeprirazene.DataSource = ds.Tables.Contains("neprirazene") ? ds.Tables["neprirazene"] : null;
                NastavSloupce(c1TrueDBGridPrirazene, true);
                NastavSloupce(c1TrueDBGridNeprirazene, false);
                // Init always leaves the control in the unchanged state, whatever the previous
                // data held.
                _boolJeZmena = false;
            }
            finally
            {
                _probihaInit = false;
            }
        }

        /// <summary>Sloupce klíčů se skryjí; v přiřazených se edituje jen procento, "btn" je tlačítko podpoložek.</summary>
        private void NastavSloupce(C1TrueDBGrid grid, bool prirazene)
        {
            foreach (C1DataColumn c in grid.Columns)
            {
                C1DisplayColumn d = grid.Splits[0].DisplayColumns[c];
                string pole = c.DataField;
                // Any field named "kod" or starting with "kod_" or "k_" counts as a key and is
                // hidden. For example, "kod_r_strom" and "k_predch" are hidden, while "nazev"
                // stays visible.
                bool klic = pole == "kod" || pole.StartsWith("kod_") || pole.StartsWith("k_");
                d.Visible = !klic;
                // Only "procento" in the assigned grid stays editable. Every column of the
                // unassigned grid is locked, on top of AllowUpdate being false there.
                d.Locked = !(prirazene && pole == "procento");
                if (pole == "btn")
                {
                    c.Caption = "";
                    d.Button = true;
                    d.Width = 22;
                }
            }
        }

        private void c1TrueDBGridPrirazene_AfterColEdit(object sender, ColEventArgs e)
        {
            // Any finished cell edit in the assigned grid counts as a change, even if the value
            // did not differ.
            if (!_probihaInit)
                _boolJeZmena = true;
        }

        /// <summary>Tlačítko "..." přiřazeného řádku: jeho podpoložky pod řádkem v okně fPodpolozky.</summary>
        private void c1TrueDBGridPrirazene_ButtonClick(object sender, ColEventArgs e)
        {
            if (_ds == null || !_ds.Tables.Contains("podpolozky"))
                return;
            // The clicked row's key is read through the grid's current row. A row without
            // kod_r_strom opens nothing.
            int radek = c1TrueDBGridPrirazene.Row;
            if (radek < 0)
                return;
            object kodRStrom = c1TrueDBGridPrirazene[radek, "kod_r_strom"];
            if (kodRStrom == null || kodRStrom == DBNull.Value)
                return;
            DataView dv = new DataView(_ds.Tables["podpolozky"]);
            // The same filter form as in Init, so the popup lists exactly the rows that earned the
            // "..." button.
            dv.RowFilter = string.Format("k_predch = {0}", kodRStrom);
            // The popup is placed at the left edge of the grid, at half its height, in screen
            // coordinates. It receives this point, 150, the grid width, the filtered view and this
            // control.
            System.Drawing.Point p = c1TrueDBGridPrirazene.PointToScreen(new System.Drawing.Point(0, c1TrueDBGridPrirazene.Height / 2));
            fPodpolozky frm = new fPodpolozky();
            frm.Init(p.Y, p.X, 150, c1TrueDBGridPrirazene.Width, dv, this);
            frm.Show();
        }

        /// <summary>Vybraná nepřiřazená činnost se přiřadí položce se 100 %.</summary>
        private void Prirad()
        {
            if (_ds == null || !_ds.Tables.Contains("prirazene") || !_ds.Tables.Contains("neprirazene"))
                return;
            int radek = c1TrueDBGridNeprirazene.Row;
            // The grid row index is resolved against the table's DefaultView, the view the grid is
            // bound to. An index outside that view does nothing.
            DataView zdroj = c1TrueDBGridNeprirazene.DataSource is DataTable ? ((DataTable)c1TrueDBGridNeprirazene.DataSource).DefaultView : null;
            if (zdroj == null || radek < 0 || radek >= zdroj.Count)
                return;
            DataRow drZ = zdroj[radek].Row;
            DataTable prirazene = _ds.Tables["prirazene"];
            DataRow drN = prirazene.NewRow();
            // Only columns that exist in both tables and are writable are copied. Other columns of
            // the new row keep their defaults.
            foreach (DataColumn c in prirazene.Columns)
                if (drZ.Table.Columns.Contains(c.ColumnName) && !c.ReadOnly)
                    drN[c.ColumnName] = drZ[c.ColumnName];
            if (prirazene.Columns.Contains("procento"))
                drN["procento"] = 100m;
            if (prirazene.Columns.Contains("kod_r_prev_hgm_pol"))
                drN["kod_r_prev_hgm_pol"] = DBNull.Value;
            prirazene.Rows.Add(drN);
            // Delete on a row added since the last AcceptChanges removes it at once. Otherwise the
            // row stays marked Deleted until changes are accepted or rejected.
            drZ.Delete();
            _boolJeZmena = true;
        }

        /// <summary>Vybraná přiřazená činnost se položce odebere (vrátí se mezi nepřiřazené).</summary>
        private void Odeber()
        {
            if (_ds == null || !_ds.Tables.Contains("prirazene"))
                return;
            int radek = c1TrueDBGridPrirazene.Row;
            DataView zdroj = _ds.Tables["prirazene"].DefaultView;
            if (radek < 0 || radek >= zdroj.Count)
                return;
            DataRow drZ = zdroj[radek].Row;
            // Without a "neprirazene" table the row is still removed from the assigned list, just
            // not returned anywhere.
            if (_ds.Tables.Contains("neprirazene"))
            {
                DataTable neprirazene = _ds.Tables["neprirazene"];
                DataRow drN = neprirazene.NewRow();
                // The copy back keeps only the columns the unassigned table has. A "procento"
                // value is lost unless that table has the column too.
                foreach (DataColumn c in neprirazene.Columns)
                    if (drZ.Table.Columns.Contains(c.ColumnName) && !c.ReadOnly)
                        drN[c.ColumnName] = drZ[c.ColumnName];
                neprirazene.Rows.Add(drN);
            }
            drZ.Delete();
            _boolJeZmena = true;
        }

        /// <summary>Uloží rozpis (modulRozpocetControl.SavePrirazeniKCinnostem).</summary>
        public void SaveRozpisCinnosti()
        {
            if (_ds != null && _ds.Tables.Contains("prirazene"))
                c1TrueDBGridPrirazene.UpdateData();
            if (_modulRozpocetControlRef != null)
                _modulRozpocetControlRef.SavePrirazeniKCinnostem();
            // The flag is reset even when no module reference was set and nothing was saved.
            _boolJeZmena = false;
        }

        /// <summary>Zahodí neuložené změny rozpisu.</summary>
        public void IgnoreAllChange()
        {
            if (_ds != null)
                _ds.RejectChanges();
            _boolJeZmena = false;
        }

        #region konfigurace gridu podpoložek (fPodpolozky)

        /// <summary>Uložené šířky a pořadí sloupců gridu (konfigurace config); bez ní (nebo s null) prázdné nastavení.</summary>
        public NastaveniGridu NactiKonfiguraci(string config)
        {
            NastaveniGridu nastaveni = new NastaveniGridu();
            if (config == null)
                return nastaveni;
            // Read or parse failures are swallowed, and the caller always gets a usable, possibly
            // empty, NastaveniGridu.
            object ulozene = null;
            try
            {
                ulozene = Konfigurace.VratKonfiguraci(config);
            }
            catch (Exception)
            {
                ulozene = null;
            }
            string xml = ulozene as string;
            if (!string.IsNullOrEmpty(xml))
            {
                try
                {
                    // IgnoreSchema reads only the data rows into the existing schema of
                    // NastaveniGridu. Elements it does not know are skipped.
                    nastaveni.ReadXml(new StringReader(xml), XmlReadMode.IgnoreSchema);
                }
                catch (Exception)
                {
                    nastaveni = new NastaveniGridu();
                }
            }
            return nastaveni;
        }

        /// <summary>Uloží nastavení gridu pod jménem config.</summary>
        public void UlozNastaveni(NastaveniGridu nastaveni, string config)
        {
            // Nothing is written without both the settings and a configuration name.
            if (nastaveni == null || config == null)
                return;
            Konfigurace.ZapisKonfiguraci(config, nastaveni.GetXml());
        }

        /// <summary>DataSet z XML (výchozí konfigurace gridu od serveru).</summary>
        public DataSet DATASET(string xml)
        {
            DataSet ds = new DataSet();
            // No exception is caught here. Malformed XML propagates to the caller, and a null
            // string makes the StringReader throw ArgumentNullException.
            using (StringReader rs = new StringReader(xml))
                ds.ReadXml(rs);
            return ds;
        }

        /// <summary>
        /// Vzhled gridu z výchozí konfigurace (tabulka "sloupec": nazev, typ, sirka, col = tabulka.sloupec, skryt),
        /// jako ho čte server (xgrid.ZpracujKonfiguraci): kód a pořadí podle pořadí sloupců konfigurace.
        /// </summary>
        public VzhledGridu ZpracujKonfiguraci(DataSet d)
        {
            VzhledGridu v = new VzhledGridu();
            if (d == null || !d.Tables.Contains("sloupec"))
                return v;
            DataTable sl = d.Tables["sloupec"];
            for (int i = 0; i < sl.Rows.Count; i++)
            {
                DataRow r = v.NastaveniVzhledu.NewRow();
                // "col" has the form table.column and is trimmed. An absent column yields an empty
                // string, which later matches no grid field.
                string col = sl.Columns.Contains("col") ? sl.Rows[i]["col"].ToString().Trim() : string.Empty;
                // kod and poradi are both the row's position. For example, the third "sloupec" row
                // gets kod 2 and poradi 2, and saved settings are looked up by this kod.
                r["kod"] = i;
                r["poradi"] = i;
                r["nazev"] = sl.Columns.Contains("nazev") ? sl.Rows[i]["nazev"].ToString() : col;
                r["typ"] = sl.Columns.Contains("typ") ? sl.Rows[i]["typ"].ToString().Trim() : string.Empty;
                r["sirka"] = sl.Columns.Contains("sirka") && sl.Rows[i]["sirka"] != DBNull.Value ? Convert.ToInt32(sl.Rows[i]["sirka"]) : 0;
                r["sloupec"] = col;
                // The field name is the text after the last dot. For example, "subd.nazev" gives
                // "nazev" and "a.b.cena" gives "cena"; text without a dot is used whole.
                r["uniJmeno"] = col.IndexOf('.') >= 0 ? col.Substring(col.LastIndexOf('.') + 1) : col;
                // Any non-zero "skryt" means hidden. A missing or null value means shown.
                r["skryt"] = sl.Columns.Contains("skryt") && sl.Rows[i]["skryt"] != DBNull.Value && Convert.ToInt32(sl.Rows[i]["skryt"]) != 0;
                v.NastaveniVzhledu.Rows.Add(r);
            }
            return v;
        }

        /// <summary>
        /// Nastaví sloupce gridu podle vzhledu (nadpis, skrytí) a uloženého nastavení (šířka, s nulovou šířkou
        /// skrytý); sloupec dat se hledá podle jména sloupce konfigurace, ostatní sloupce dat se skryjí.
        /// </summary>
        public void NastavGrid(C1TrueDBGrid grid, NastaveniGridu nastaveni, VzhledGridu vzhled)
        {
            foreach (C1DataColumn c in grid.Columns)
                grid.Splits[0].DisplayColumns[c].Visible = false;
            foreach (DataRow v in vzhled.NastaveniVzhledu.Rows)
            {
                string pole = v["uniJmeno"].ToString();
                C1DataColumn c = null;
                foreach (C1DataColumn x in grid.Columns)
                    if (string.Equals(x.DataField, pole, StringComparison.OrdinalIgnoreCase)) { c = x; break; }
                if (c == null)
                    continue;
                C1DisplayColumn d = grid.Splits[0].DisplayColumns[c];
                c.Caption = v["nazev"].ToString();
                int sirka = v["sirka"] == DBNull.Value ? 0 : Convert.ToInt32(v["sirka"]);
                // A saved width found by the configuration kod overrides the default. For example,
                // a default of 120 with a saved 80 gives 80, a default of 0 with a saved 80 shows
                // the column at 80, and a saved 0 hides it.
                DataRow n = nastaveni.NastaveniVzhledu.Rows.Find(v["kod"]);
                if (n != null && n["sirka"] != DBNull.Value)
                    sirka = Convert.ToInt32(n["sirka"]);
                bool skryt = v["skryt"] != DBNull.Value && Convert.ToBoolean(v["skryt"]);
                d.Visible = !skryt && sirka > 0;
                if (sirka > 0)
                    d.Width = sirka;
                // Every configured column is read-only, whether visible or not.
                d.Locked = true;
            }
        }

        #endregion
    }
}
