/*
 * Shows a tree of the variant's objects with a flag to print only drawn items, and returns the
 * codes of the chosen objects. The constructor climbs from the element to the nearest variant
 * before loading objects; without one the tree stays empty and printing is refused. DejParametry
 * expands each checked object to include everything under it, while PovolTisk needs just one
 * checked object.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.zalozkaParametry.obecne;

namespace AspeClient.zalozkaParametry.Modul_06_Cerpani
{
    /// <summary>
    /// Parametry rekapitulace rozdělení MN (CostAllocationSummaryReport): vybrané objekty varianty (Seznam_vybranych_OBJEKTU,
    /// zaškrtnuté objekty i objekty pod nimi, jako v ucVyrobniKalkulace) a tisk jen čerpaného (TiskPouzeCerpano).
    /// V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucRekapitulaceRozdeleniMN : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        private ucStromObjektu ucStromObjektu1;
        private CheckBox chBTiskPouzeCerpano;

        public ucRekapitulaceRozdeleniMN(IPrvek prvek)
        {
            this.prvek = prvek;
            chBTiskPouzeCerpano = new CheckBox();
            chBTiskPouzeCerpano.Text = "Tisknout pouze čerpané";
            chBTiskPouzeCerpano.Dock = DockStyle.Top;
            ucStromObjektu1 = new ucStromObjektu();
            ucStromObjektu1.Dock = DockStyle.Fill;
            Controls.Add(ucStromObjektu1);
            // The Fill-docked tree is added before the Top-docked box. WinForms docks the
            // later-added control first, so the box takes the top strip and the tree fills the
            // rest.
            Controls.Add(chBTiskPouzeCerpano);
            IPrvek p = prvek;
            while (p != null && p.TypPrvku != TYP_UZLU.Varianta) p = p.Parent;
            // The walk stops at a node of type Varianta. The tree loads only if that node is also
            // an IVarianta, and its KodVety selects the objects.
            if (p is IVarianta) ucStromObjektu1.MyInit(((IRstrom)p).KodVety);
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("Seznam_vybranych_OBJEKTU", typeof(int[]));
            dt.Columns.Add("TiskPouzeCerpano", typeof(bool));
            ArrayList objekty = ucStromObjektu1.GetAllCheckedObjects();
            int[] kody = new int[objekty.Count];
            // The tree's collector returns only NODEETAPA nodes, so the cast holds.
            for (int i = 0; i < objekty.Count; i++) kody[i] = ((NODEETAPA)objekty[i]).Kod;
            dt.Rows.Add(new object[] { kody, chBTiskPouzeCerpano.Checked });
            return dt;
        }

        /// <summary>Tisk s aspoň jedním vybraným objektem.</summary>
        public bool PovolTisk()
        {
            // Counts the plain checked list rather than the expanded one. Nodes beneath are added
            // only under a checked object, so both lists are empty at the same time.
            return ucStromObjektu1.GetCheckedObjects().Count > 0;
        }

        public string TextChyby { get { return "Vyberte aspoň jeden objekt."; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
