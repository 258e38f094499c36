using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Controls.ZjistovaciProtokoly
{
    /// <summary>
    /// Záložka větve Valorizace stromu čerpání (uzel VALORIZACE pod kořenem varianty s typem valorizace
    /// „valorizační objekt“). Ukáže valorizační zjišťovací protokoly varianty, jak je větev čte
    /// (GlobalObj.modulAspeI.VratValorizacniProtokoly): značka, vystavení, datum vypracování valorizace.
    /// Jen k prohlížení; protokol se zakládá z menu větve a upravuje na jeho vlastní záložce.
    /// StromCerpani ji vytvoří jednou s kódem varianty. Napsáno podle volajícího.
    /// </summary>
    public class Udaje_Valorizace : AspeBaseControl
    {
        private static readonly string[] ZobrazeneSloupce = { "znacka", "vystaveni", "datum_valor_vyprac" };

        private readonly DataGridView dgvProtokoly = new DataGridView();
        private readonly int kodVarianty;

        public Udaje_Valorizace(int kodVarianty)
        {
            this.kodVarianty = kodVarianty;
            dgvProtokoly.Dock = DockStyle.Fill;
            dgvProtokoly.ReadOnly = true;
            dgvProtokoly.AllowUserToAddRows = dgvProtokoly.AllowUserToDeleteRows = false;
            dgvProtokoly.RowHeadersVisible = false;
            dgvProtokoly.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvProtokoly.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvProtokoly.DataBindingComplete += delegate { NastavSloupce(); };
            Controls.Add(dgvProtokoly);
            VisibleChanged += delegate { if (Visible) NactiData(); };
        }

        /// <summary>
        /// Načte protokoly znovu (záložka se ukazuje při každém výběru větve).
        /// </summary>
        public void NactiData()
        {
            DataSet ds = GlobalObj.modulAspeI.VratValorizacniProtokoly(kodVarianty);
            dgvProtokoly.DataSource = (ds != null && ds.Tables.Count > 0) ? ds.Tables[0] : null;
            NastavSloupce();
        }

        private void NastavSloupce()
        {
            foreach (DataGridViewColumn c in dgvProtokoly.Columns)
            {
                c.Visible = Array.IndexOf(ZobrazeneSloupce, c.DataPropertyName) >= 0;
                if (c.Visible)
                {
                    c.HeaderText = AspeClient.SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(c.DataPropertyName);
                    if (c.ValueType == typeof(DateTime))
                        c.DefaultCellStyle.Format = "d";
                }
            }
        }
    }
}
