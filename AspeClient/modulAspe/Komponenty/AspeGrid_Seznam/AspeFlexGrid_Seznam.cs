using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty.AspeGrid_Seznam
{
    /// <summary>
    /// Seznam vedle stromu modulu Aspe (záložka Seznam): pro uzly stromu, které jsou právě vidět
    /// (StromUtvary.AktualizujGrid → OnAktualizujGridAspe), ukáže ve stejném pořadí termíny a ceny
    /// z cenového stromu serveru (ImodulAspe.VratCenyAspeKompletTree, tabulka prvky_stromu s klíčem
    /// kod_vety + typ_uzlu). Cenový strom se drží v dsAspeStromCeny; null (po změně dat) ho načte znovu.
    /// </summary>
    public class AspeFlexGrid_Seznam : UserControl
    {
        /// <summary>Cenový strom ze serveru; null = načíst při příští aktualizaci.</summary>
        public DataSet dsAspeStromCeny;

        private DataGridView grid;

        private static readonly string[] Sloupce = { "znacka", "nazev", "zahajeni", "dokonceni", "cena_puv", "cena_dod", "cena", "cena_cerp", "tento_rok", "pristi_rok" };

        public AspeFlexGrid_Seznam()
        {
            Name = "AspeFlexGrid_Seznam";
        }

        /// <summary>Založí mřížku (při startu modulu).</summary>
        public void VytvorGrid()
        {
            if (grid != null)
                return;
            grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            foreach (string s in Sloupce)
            {
                int i = grid.Columns.Add(s, XGridPopisek(s));
                if (s.StartsWith("cena") || s.EndsWith("_rok"))
                {
                    grid.Columns[i].DefaultCellStyle.Format = "N2";
                    grid.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (s == "zahajeni" || s == "dokonceni")
                    grid.Columns[i].DefaultCellStyle.Format = "d";
            }
            Controls.Add(grid);
        }

        private static string XGridPopisek(string sloupec)
        {
            string s = AspeClient.SdileneCtrls.StringResource.LoadXGridString(sloupec);
            return string.IsNullOrEmpty(s) ? sloupec : s;
        }

        /// <summary>Zruší mřížku a zapomene cenový strom (při ukončení modulu).</summary>
        public void ZrusGrid()
        {
            if (grid != null)
            {
                Controls.Remove(grid);
                grid.Dispose();
                grid = null;
            }
            dsAspeStromCeny = null;
        }

        /// <summary>Řádky pro viditelné uzly stromu (TreeViewVisibleNodes) v jejich pořadí.</summary>
        public void AktualizujGrid(ArrayList nodes)
        {
            if (grid == null)
                VytvorGrid();
            if (dsAspeStromCeny == null)
            {
                DateTime od = new DateTime(DateTime.Today.Year, 1, 1);
                dsAspeStromCeny = GlobalObj.modulAspeI.VratCenyAspeKompletTree(0, od, od.AddYears(1).AddDays(-1));
            }
            DataTable dt = dsAspeStromCeny != null && dsAspeStromCeny.Tables.Count > 0 ? dsAspeStromCeny.Tables[0] : null;

            grid.SuspendLayout();
            grid.Rows.Clear();
            if (nodes != null)
            {
                foreach (object o in nodes)
                {
                    TreeViewVisibleNodes uzel = (TreeViewVisibleNodes)o;
                    DataRow dr = null;
                    if (dt != null && dt.PrimaryKey.Length == 2)
                        dr = dt.Rows.Find(new object[] { uzel.kod_vety, (int)uzel.typ_uzlu });
                    object[] hodnoty = new object[Sloupce.Length];
                    for (int i = 0; i < Sloupce.Length; i++)
                        hodnoty[i] = dr != null && dt.Columns.Contains(Sloupce[i]) && dr[Sloupce[i]] != DBNull.Value ? dr[Sloupce[i]] : null;
                    grid.Rows.Add(hodnoty);
                }
            }
            grid.ResumeLayout();
        }
    }
}
