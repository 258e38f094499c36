using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulRealizace.Dodatky;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.SynchroSeznam_proStromDodatky
{
    /// <summary>
    /// Synchronní seznam stromu dodatků (záložka tabPageSynchroSeznamGrid): řádek po řádku k uzlům stromu,
    /// které jsou právě vidět, ukáže jejich údaje z cache stromu (StromDodatky.dsCache: CacheObjekt,
    /// CacheDodatek, CacheSD, CachePR; položka rozpočtu podle kódu a kódu dodatku, pod nímž ve stromu leží).
    /// Jen k prohlížení; řádek vybraného uzlu je zvýrazněn (ObarvitFlexiGrid). StromDodatky ho vytvoří
    /// (VytvorGridD), po každé změně stromu zavolá InitSNovymiParametry a AktualizujGrid2. Napsáno podle volajícího.
    /// </summary>
    public class DodatkySynchroSeznam : AspeBaseControl
    {
        /// <summary>Sloupce seznamu (jména sloupců cache).</summary>
        private static readonly string[] Sloupce = { "znacka", "nazev", "mj", "joc", "mnozstvi", "cena_celk", "mnozstvi_fakt", "mnozstvi_prov", "cena_fakt", "cena_prov" };
        private static readonly Color Vybrany = Color.FromArgb(240, 206, 211);

        public StromDodatky hlavni = null;

        private readonly DataGridView dataGridView1 = new DataGridView();
        private readonly DataTable dtGrid = new DataTable("SynchroDodatky");
        private ArrayList nodes = new ArrayList();

        public DodatkySynchroSeznam()
        {
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.ScrollBars = ScrollBars.Horizontal;
            dataGridView1.CellClick += dataGridView1_CellClick;
            Controls.Add(dataGridView1);
        }

        /// <summary>
        /// Založí sloupce seznamu (jednou, po vytvoření).
        /// </summary>
        public void VytvorGridD()
        {
            dtGrid.Columns.Clear();
            foreach (string s in Sloupce)
                dtGrid.Columns.Add(s, (s == "znacka" || s == "nazev" || s == "mj") ? typeof(string) : typeof(decimal));
            dataGridView1.AutoGenerateColumns = true;
            dataGridView1.DataSource = dtGrid;
            foreach (DataGridViewColumn c in dataGridView1.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.HeaderText = AspeClient.SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(c.DataPropertyName);
                if (c.ValueType == typeof(decimal))
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            if (hlavni != null && hlavni.strom != null)
                dataGridView1.RowTemplate.Height = hlavni.strom.ItemHeight;
        }

        /// <summary>
        /// Strom se změnil (filtr, rozbalení, nová data): seznam se vyprázdní, AktualizujGrid2 ho naplní znovu.
        /// </summary>
        public void InitSNovymiParametry()
        {
            nodes = new ArrayList();
            dtGrid.Rows.Clear();
        }

        /// <summary>
        /// Naplní seznam údaji viditelných uzlů (shora dolů), každý uzel jeden řádek.
        /// </summary>
        public void AktualizujGrid2(ArrayList viditelneUzly, DataSet cache, IVarianta varianta)
        {
            nodes = viditelneUzly ?? new ArrayList();
            dtGrid.BeginLoadData();
            dtGrid.Rows.Clear();
            foreach (TreeNode tn in nodes)
            {
                DataRow radek = dtGrid.NewRow();
                DataRow drCache = VratRadekCache(tn, cache);
                if (drCache != null)
                {
                    foreach (string s in Sloupce)
                        if (drCache.Table.Columns.Contains(s))
                            radek[s] = drCache[s];
                }
                else
                {
                    radek["nazev"] = tn.Text;
                }
                dtGrid.Rows.Add(radek);
            }
            dtGrid.EndLoadData();
            ObarvitFlexiGrid();
        }

        /// <summary>
        /// Zvýrazní řádek uzlu vybraného ve stromu, tučné uzly stromu píše tučně.
        /// </summary>
        public void ObarvitFlexiGrid()
        {
            TreeNode vybrany = (hlavni != null && hlavni.strom != null) ? hlavni.strom.SelectedNode : null;
            for (int r = 0; r < dataGridView1.Rows.Count && r < nodes.Count; r++)
            {
                TreeNode tn = nodes[r] as TreeNode;
                DataGridViewCellStyle styl = dataGridView1.Rows[r].DefaultCellStyle;
                styl.BackColor = (tn != null && tn == vybrany) ? Vybrany : dataGridView1.DefaultCellStyle.BackColor;
                styl.ForeColor = (tn != null && !tn.ForeColor.IsEmpty) ? tn.ForeColor : dataGridView1.DefaultCellStyle.ForeColor;
                if (tn != null && tn.NodeFont != null)
                    styl.Font = tn.NodeFont;
            }
            dataGridView1.ClearSelection();
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // klepnutí na řádek vybere jeho uzel ve stromu
            if (e.RowIndex < 0 || e.RowIndex >= nodes.Count || hlavni == null || hlavni.strom == null)
                return;
            TreeNode tn = nodes[e.RowIndex] as TreeNode;
            if (tn != null)
                hlavni.strom.SelectedNode = tn;
        }

        private static DataRow VratRadekCache(TreeNode tn, DataSet cache)
        {
            Znacka zn = tn.Tag as Znacka;
            if (zn == null || cache == null)
                return null;
            string tabulka = null;
            switch (zn._Typ)
            {
                case TYP_UZLU.ETAPA: tabulka = "CacheObjekt"; break;
                case TYP_UZLU.DODATEK: tabulka = "CacheDodatek"; break;
                case TYP_UZLU.STAVEBNI_DIL: tabulka = "CacheSD"; break;
                case TYP_UZLU.POLOZKA_ROZPOCTU: tabulka = "CachePR"; break;
            }
            if (tabulka == null || !cache.Tables.Contains(tabulka))
                return null;
            if (zn._Typ != TYP_UZLU.POLOZKA_ROZPOCTU)
                return cache.Tables[tabulka].Rows.Find(zn._Kod);
            // položka rozpočtu je v cache jednou za každý dodatek: klíč kód a kód dodatku nad ní ve stromu
            TreeNode dod = tn.Parent;
            while (dod != null && !(dod.Tag is Znacka && ((Znacka)dod.Tag)._Typ == TYP_UZLU.DODATEK))
                dod = dod.Parent;
            if (dod == null)
                return null;
            return cache.Tables[tabulka].Rows.Find(new object[] { zn._Kod, ((Znacka)dod.Tag)._Kod });
        }
    }
}
