/*
 * A borderless popup that lists sub-items from a DataView in a grid, sized to the row count, and
 * closes when it loses activation or Escape is pressed. Init must be called after construction: it
 * stores the owning ucRozpisCinnosti, binds the data and positions the window, then loads the
 * saved column layout and the default layout through that owner. The column resize and move
 * handlers edit the saved layout rows and write them back through the owner under configPod.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using QuareNia.Tools;
using AspeClient;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpis_Cinnosti
{
    public partial class fPodpolozky : AldemexBaseForm
    {
        /// <summary>
        /// Inicializace
        /// </summary>
        /// <param name="top">Top okna.</param>
        /// <param name="left">Left okna.</param>
        /// <param name="width">Sirka okna.</param>
        /// <param name="dtv">Data pro grid.</param>
        /// <param name="rc"></param>
        public void Init(int top, int left, int height, int width, DataView dtv, ucRozpisCinnosti rc)
        {
            _rc = rc;
            c1TrueDBGridPodpolozky.DataSource = dtv;
            this.Top = top;
            this.Left = left;
            // The height is the label plus one row per record and three extra rows. For example, 4
            // records with RowHeight 15 and a 20-pixel label give 20 + 7*15 = 125. Larger results
            // are capped at 150.
            int pom = label1.Height + (dtv.Count + 3) * c1TrueDBGridPodpolozky.RowHeight;
            if (pom > 150) { pom = 150; }
            this.Height = pom;
            this.Width = width - 20;
            InitPodpolozky();
        }

        /// <summary>
        /// Inicializace okna s podpoložkami
        /// </summary>
        private void InitPodpolozky()
        {
            nastaveniPod = _rc.NactiKonfiguraci(configPod);

            // nacteni dat
            string xml;
            // Without a default layout the grid cannot be configured, so initialisation stops with
            // an exception that leaves Init.
            if ((xml = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratVychoziKonfiguraci(configPod)) == null)
            {
                throw new Exception(StringResource.GetString("strNenalezenaKonfigurace"));
            }
            DataSet dseRes = _rc.DATASET(xml);

            vzhledPod = _rc.ZpracujKonfiguraci(dseRes);
            // If the saved layout's row count differs from the default's, the saved layout is
            // replaced by what NactiKonfiguraci returns for null.
            if (vzhledPod.NastaveniVzhledu.Rows.Count != nastaveniPod.NastaveniVzhledu.Rows.Count)
            {
                nastaveniPod = _rc.NactiKonfiguraci(null);
            }
            // An empty saved layout is rebuilt from the default, copying width and order and
            // numbering kod from 0. This makes kod equal the row's index, which the resize handler
            // relies on.
            if (nastaveniPod.NastaveniVzhledu.Rows.Count == 0)
            {
                int poradi = 0;
                foreach (AspeServer.Interface.VzhledGridu.NastaveniVzhleduRow _r in vzhledPod.NastaveniVzhledu.Rows)
                {
                    DataRow _nr = nastaveniPod.NastaveniVzhledu.NewRow();
                    _nr["kod"] = poradi++;
                    _nr["sirka"] = _r["sirka"];
                    _nr["poradi"] = _r["poradi"];
                    nastaveniPod.NastaveniVzhledu.Rows.Add(_nr);
                }
            }
            // Layout is suspended while NastavGrid applies both layouts, so the grid lays itself
            // out once.
            this.c1TrueDBGridPodpolozky.SuspendLayout();
            _rc.NastavGrid(c1TrueDBGridPodpolozky, nastaveniPod, vzhledPod);
            this.c1TrueDBGridPodpolozky.ResumeLayout();
        }

        private void fPodpolozky_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }

        private void c1TrueDBGridPodpolozky_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Zmena sirky bunky
        /// </summary>
        private void c1TrueDBGridPodpolozky_ColResize(object sender, C1.Win.C1TrueDBGrid.ColResizeEventArgs e)
        {
            foreach (AspeServer.Interface.NastaveniGridu.NastaveniVzhleduRow _r in nastaveniPod.NastaveniVzhledu.Rows)
            {
                // Only rows with a positive width are considered, and only the first one whose
                // poradi equals the resized column is changed. That row is then addressed by its
                // kod value used as a row index.
                if (Convert.ToInt32(_r["sirka"]) > 0 && Convert.ToInt32(_r["poradi"]) == e.ColIndex)
                {
                    nastaveniPod.NastaveniVzhledu.Rows[(int)_r["kod"]]["sirka"] = this.c1TrueDBGridPodpolozky.Splits[0].DisplayColumns[e.ColIndex].Width;
                    break;
                }
            }
            // Saving on every resize keeps the stored layout current without a separate save step.
            _rc.UlozNastaveni(nastaveniPod, configPod);
        }
        /// <summary>
        /// Zmena pozice bunky
        /// </summary>
        private void c1TrueDBGridPodpolozky_ColMove(object sender, C1.Win.C1TrueDBGrid.ColMoveEventArgs e)
        {
            // The moved column takes the new position and the columns between shift by one,
            // keeping positions contiguous. Moving 1 to 3 makes columns 2 and 3 into 1 and 2,
            // while moving 3 to 1 makes 1 and 2 into 2 and 3. Rows with zero width keep their
            // order.
            int from = e.ColIndex;
            int to = e.Position;
            foreach (AspeServer.Interface.NastaveniGridu.NastaveniVzhleduRow _r in nastaveniPod.NastaveniVzhledu.Rows)
            {
                if (Convert.ToInt32(_r["sirka"]) > 0)
                {
                    int _z = Convert.ToInt32(_r["poradi"]);
                    if (_z == from)
                    {
                        _r["poradi"] = to;
                    }
                    if (from < to)
                    {
                        if (_z > from && _z <= to)
                        {
                            _r["poradi"] = _z - 1;
                        }
                    }
                    if (from > to)
                    {
                        if (_z >= to && _z < from)
                        {
                            _r["poradi"] = _z + 1;
                        }
                    }
                }
            }
            _rc.UlozNastaveni(nastaveniPod, configPod);
        }

    }
}
