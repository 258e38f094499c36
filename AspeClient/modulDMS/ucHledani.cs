using System.Windows;
using System.Windows.Controls;

namespace AspeClient.modulDMS
{
    /// <summary>
    /// Pole hledání dokumentů: text a tlačítko. Hlavní okno ho hostí v ElementHost o jeho pevné
    /// velikosti; modul DMS (wpfModulDMSControl) na TbxSearch a BtnSearch věší hledání v obsahu.
    /// </summary>
    public class ucHledani : UserControl
    {
        public TextBox TbxSearch { get; private set; }

        public Button BtnSearch { get; private set; }

        public ucHledani()
        {
            Width = 250;
            Height = 26;
            TbxSearch = new TextBox { VerticalContentAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 4, 0) };
            BtnSearch = new Button { Content = "Hledat", MinWidth = 60 };
            var dock = new DockPanel();
            DockPanel.SetDock(BtnSearch, Dock.Right);
            dock.Children.Add(BtnSearch);
            dock.Children.Add(TbxSearch);
            Content = dock;
        }
    }
}
