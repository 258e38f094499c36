using System;
using System.Collections;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.MR;
using AspeClient.Tools;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls.Komponenty
{
    /// <summary>
    /// Seznam záložky "Seznam dle výběru" modulu Aspe (modulAspeControl.ucXGrid1): mřížka XGrid (xGrid1)
    /// nad prvky pod vybraným uzlem stromu a kontextová nabídka, kterou otevírá i pravé tlačítko ve stromu
    /// (zeStromu). Kopírování stavby je dialog KopirovaniVarianty stromu; vyjmutí si zapamatuje kódy
    /// variant (kodVariantyKAkci: označené řádky, jinak vybraná varianta stromu) a vložení na útvar
    /// přesune jejich stavby do útvaru (ImodulAspe.PresunStavbuDoUtvaru).
    /// </summary>
    public class ucXGrid : UserControl
    {
        public XGrid xGrid1;

        /// <summary>Strom modulu, nad kterým nabídka a schránka pracují.</summary>
        public StromUtvary strom;

        /// <summary>Nabídka se otevírá pro uzel stromu (pravé tlačítko ve stromu), ne pro řádek seznamu.</summary>
        public bool zeStromu;

        /// <summary>Ve schránce je kopie (true), ne vyjmutí.</summary>
        public bool kopirovat = true;

        /// <summary>Schránka je prázdná (nic k vložení).</summary>
        public bool neniKopirovano = true;

        /// <summary>Kódy variant vyjmutých pro vložení.</summary>
        public ArrayList kodVariantyKAkci = new ArrayList();

        /// <summary>Uživatel vybral v seznamu jiný řádek.</summary>
        public event XGrid.RowChangedHandler OnRowChanged;

        private readonly ContextMenuStrip menu = new ContextMenuStrip();
        private readonly ToolStripMenuItem miZalozit;
        private readonly ToolStripMenuItem miKopirovat;
        private readonly ToolStripMenuItem miVyjmout;
        private readonly ToolStripMenuItem miVlozit;
        private readonly ToolStripMenuItem miSmazat;

        public ucXGrid()
        {
            xGrid1 = new XGrid();
            xGrid1.Dock = DockStyle.Fill;
            xGrid1.RowChanged += new XGrid.RowChangedHandler(xGrid1_RowChanged);
            xGrid1.MouseDown += new XGrid.MouseDownHandler(xGrid1_MouseDown);
            Controls.Add(xGrid1);

            miZalozit = new ToolStripMenuItem(AspeClient.modulAspe.StringResource.GetString("strZalozit"), null, delegate { if (strom != null) strom.ZalozitNovyStejnehoTypu(); });
            miKopirovat = new ToolStripMenuItem(AspeClient.modulAspe.StringResource.GetString("strKopirovat"), null, new EventHandler(kopiruj));
            miVyjmout = new ToolStripMenuItem(AspeClient.modulAspe.StringResource.GetString("strVyjmout"), null, new EventHandler(vyjmout));
            miVlozit = new ToolStripMenuItem(AspeClient.modulAspe.StringResource.GetString("strVlozit"), null, new EventHandler(vlozit));
            miSmazat = new ToolStripMenuItem(AspeClient.modulAspe.StringResource.GetString("strSmazat"), null, delegate { if (strom != null) strom.MazaniAktUzlu(); });
            menu.Items.AddRange(new ToolStripItem[] { miZalozit, new ToolStripSeparator(), miKopirovat, miVyjmout, miVlozit, new ToolStripSeparator(), miSmazat });
        }

        private void xGrid1_RowChanged(object sender, XGrid.SelectEventArgs e)
        {
            if (OnRowChanged != null)
                OnRowChanged(this, e);
        }

        private void xGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                zeStromu = false;
                xGrid1_ContextGridu(xGrid1.grid, e);
            }
        }

        private NODEDATA VybranyUzel()
        {
            if (strom == null || strom.treeUtvary.SelectedNode == null)
                return null;
            return strom.treeUtvary.SelectedNode.Tag as NODEDATA;
        }

        /// <summary>
        /// Kontextová nabídka seznamu nebo (zeStromu) vybraného uzlu stromu; položky podle typu uzlu,
        /// práv modulu a obsahu schránky.
        /// </summary>
        public void xGrid1_ContextGridu(object sender, MouseEventArgs e)
        {
            NODEDATA nd = VybranyUzel();
            bool stavbaNeboVarianta = nd != null && !nd.boolJeFiktivni &&
                (nd.TypDatUzlu == TYP_UZLU.TYP_TREE_ZAKAZKA || nd.TypDatUzlu == TYP_UZLU.TYP_TREE_VARIANTA);
            bool zapis = GlobalObj.hlavniAspeControl == null || GlobalObj.hlavniAspeControl.Pravo_Zapis;
            bool cteni = GlobalObj.hlavniAspeControl == null || GlobalObj.hlavniAspeControl.Pravo_Cteni;

            miZalozit.Enabled = nd != null && zapis;
            miKopirovat.Enabled = stavbaNeboVarianta && cteni;
            miVyjmout.Enabled = (stavbaNeboVarianta || (!zeStromu && xGrid1.vyberVratOznacene().Count > 0)) && zapis;
            miVlozit.Enabled = !neniKopirovano && !kopirovat && nd != null && nd.TypDatUzlu == TYP_UZLU.TYP_TREE_UTVAR && zapis;
            miSmazat.Enabled = nd != null && zapis;

            // Souřadnice myši jsou vůči stromu (zeStromu), jinak vůči mřížce, na kterou se klepnulo.
            Control kde = zeStromu && strom != null ? (Control)strom.treeUtvary : (sender as Control ?? (Control)xGrid1);
            menu.Show(kde, e.Location);
            zeStromu = false;
        }

        /// <summary>Kopie vybrané stavby nebo varianty (dialog kopírování stromu).</summary>
        public void kopiruj(object sender, EventArgs e)
        {
            if (strom == null)
                return;
            kopirovat = true;
            neniKopirovano = true;
            kodVariantyKAkci.Clear();
            strom.KopirujUzel();
        }

        /// <summary>Zapamatuje varianty k přesunu: označené řádky seznamu, jinak vybranou variantu stromu.</summary>
        public void vyjmout(object sender, EventArgs e)
        {
            kodVariantyKAkci.Clear();
            if (!zeStromu && xGrid1.DataSet != null)
                kodVariantyKAkci.AddRange(xGrid1.vyberVratOznacene());
            if (kodVariantyKAkci.Count == 0)
            {
                NODEDATA nd = VybranyUzel();
                if (nd != null && !nd.boolJeFiktivni && nd.TypDatUzlu == TYP_UZLU.TYP_TREE_VARIANTA)
                    kodVariantyKAkci.Add(nd.kod);
            }
            kopirovat = false;
            neniKopirovano = kodVariantyKAkci.Count == 0;
        }

        /// <summary>Vyjmuté stavby přesune do útvaru vybraného ve stromu; hlášky serveru ukáže.</summary>
        public void vlozit(object sender, EventArgs e)
        {
            NODEDATA cil = VybranyUzel();
            if (neniKopirovano || kopirovat || cil == null || cil.TypDatUzlu != TYP_UZLU.TYP_TREE_UTVAR)
                return;

            System.Text.StringBuilder hlasky = new System.Text.StringBuilder();
            ArrayList presunute = new ArrayList();
            foreach (object o in kodVariantyKAkci)
            {
                int kodZakazky = GlobalObj.modulAspeI.VratKodZakazkyPodleVarianty(Convert.ToInt32(o));
                if (kodZakazky <= 0 || presunute.Contains(kodZakazky))
                    continue;
                presunute.Add(kodZakazky);
                string chyba = GlobalObj.modulAspeI.PresunStavbuDoUtvaru(kodZakazky, cil.kod);
                if (!string.IsNullOrEmpty(chyba) && chyba.Trim().Length > 0)
                    hlasky.AppendLine(chyba.Trim());
            }
            kodVariantyKAkci.Clear();
            neniKopirovano = true;
            kopirovat = true;

            if (hlasky.Length > 0)
                MessageBox.Show(hlasky.ToString(), AspeClient.modulAspe.StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (GlobalObj.hlavniAspeControl != null)
                GlobalObj.hlavniAspeControl.RefreshStromuAspe();
        }
    }
}
