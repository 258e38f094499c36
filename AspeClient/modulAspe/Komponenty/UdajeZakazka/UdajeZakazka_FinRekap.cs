using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Záložka finanční rekapitulace varianty. Data dává server (ImodulAspe.VratUdajeProZalozkuFinRekapitulace:
    /// tabulka 2 jednotkové položky, tabulka 3 jejich rekapitulace s valorizací); každá vrácená tabulka
    /// se ukáže ve vlastní mřížce. Kategorie rekapitulace (VratKategorieProZalozkuFinRekapitulace) jsou
    /// v rozbalovacím seznamu nad mřížkami. Záložka jen zobrazuje, nic neupravuje.
    /// </summary>
    public class UdajeZakazka_FinRekap : UserControl
    {
        public AspeClient.modulAspe.UdajeZakazka hlavni;

        private readonly ComboBox comboKategorie = new ComboBox();
        private readonly TabControl tabTabulky = new TabControl();
        private DataSet dsRekap;

        public UdajeZakazka_FinRekap()
        {
            comboKategorie.Dock = DockStyle.Top;
            comboKategorie.DropDownStyle = ComboBoxStyle.DropDownList;
            tabTabulky.Dock = DockStyle.Fill;
            Controls.Add(tabTabulky);
            Controls.Add(comboKategorie);
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Načte rekapitulaci aktuální varianty hlavního formuláře (fiktivní, dosud neuložená varianta nemá co ukázat).
        /// </summary>
        public void ZobrazAktualniData()
        {
            tabTabulky.TabPages.Clear();
            comboKategorie.DataSource = null;
            dsRekap = null;
            if (hlavni == null || hlavni._boolJeFiktivniVar || hlavni._iKodVarianty <= 0)
                return;

            Cursor puvodniKurzor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataSet dsKategorie = GlobalObj.modulAspeI.VratKategorieProZalozkuFinRekapitulace(hlavni._iKodVarianty);
                if (dsKategorie != null && dsKategorie.Tables.Count > 0)
                {
                    DataTable dtKat = dsKategorie.Tables[0];
                    comboKategorie.DataSource = dtKat;
                    string sloupecNazev = dtKat.Columns.Contains("nazev") ? "nazev" : (dtKat.Columns.Count > 1 ? dtKat.Columns[1].ColumnName : dtKat.Columns[0].ColumnName);
                    comboKategorie.DisplayMember = sloupecNazev;
                }

                dsRekap = GlobalObj.modulAspeI.VratUdajeProZalozkuFinRekapitulace(hlavni._iKodVarianty);
                if (dsRekap == null)
                    return;
                foreach (DataTable dt in dsRekap.Tables)
                {
                    TabPage page = new TabPage(dt.TableName);
                    DataGridView grid = new DataGridView();
                    grid.Dock = DockStyle.Fill;
                    grid.ReadOnly = true;
                    grid.AllowUserToAddRows = false;
                    grid.AllowUserToDeleteRows = false;
                    grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                    grid.DataSource = dt;
                    page.Controls.Add(grid);
                    tabTabulky.TabPages.Add(page);
                }
            }
            finally
            {
                Cursor.Current = puvodniKurzor;
            }
        }

        /// <summary>
        /// Ukládání varianty: záložka data jen zobrazuje, do datasetu varianty nic nepřenáší.
        /// </summary>
        public void UpdateUdajeDoDataSetu()
        {
        }
    }
}
