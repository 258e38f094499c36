// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the list page of the technological model (a grid of activities) and its drawing (čerpání) page.
using System.Windows;
using System.Windows.Controls;

namespace WpfAspeControls.ModulTechnologickyModel
{
    /// <summary>Řádek činnosti v seznamu TM.</summary>
    public class CinnostiTM
    {
        public int Kod { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
    }

    /// <summary>Mřížka seznamu: DataGrid a vybraný řádek.</summary>
    public class GridCinnostiTM : UserControl
    {
        public DataGrid CustomDataGrid { get; } = new DataGrid { IsReadOnly = true };
        public GridCinnostiTM() { Content = CustomDataGrid; }
        public object SelectedGridItem { get { return CustomDataGrid.SelectedItem; } }
    }

    /// <summary>Stránka seznamu činností TM.</summary>
    public class modulTechModelMainPage : UserControl
    {
        public GridCinnostiTM GridCinnosti { get; } = new GridCinnostiTM();
        public modulTechModelMainPage()
        {
            Content = GridCinnosti;
            Unloaded += modulTechModelMainPage_Unloaded;
        }
        /// <summary>Při zavření stránky zruší výběr (volá i modul při ukončení).</summary>
        public void modulTechModelMainPage_Unloaded(object sender, RoutedEventArgs e)
        {
            GridCinnosti.CustomDataGrid.SelectedItem = null;
        }
    }

    /// <summary>Stránka čerpání TM; protokol změn se ukládá při ukončení modulu.</summary>
    public class CerpaniTM : UserControl
    {
        public string Protokol { get; set; }
        /// <summary>Uloží protokol; false, když se uložit nepodařilo (volající pak stránku neopustí).</summary>
        public bool UlozProtokol()
        {
            if (string.IsNullOrEmpty(Protokol)) return true;
            try
            {
                System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CerpaniTM.log"), Protokol);
                Protokol = null;
                return true;
            }
            catch (System.IO.IOException) { return false; }
        }
    }
}
