// Part of WpfAspeControls, the product's own WPF library (other-version name WpfAldemexControls), written from its callers:
// the window with a tool bar that the DMS (022) and workflow (034) screens open their content in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace WpfAspeControls
{
    /// <summary>Klíče tlačítek nástrojové lišty okna.</summary>
    public enum ToolBarButtonKeys
    {
        None = 0,
        FirstRecord, PreviousRecord, NextRecord, LastRecord, NewRecord, SaveRecord, DeleteRecord, LeaveRecord,
        EditingSeznam, ExtractList, Details, EditingDocRights, ArchiveDocument, DocumentClipboard
    }

    /// <summary>Tlačítko nástrojové lišty: nese svůj klíč.</summary>
    public interface IToolBarButton
    {
        ToolBarButtonKeys ButtonKey { get; set; }
    }

    /// <summary>Tlačítko lišty s rozbalovací nabídkou (klik na tlačítko, nebo otevření nabídky).</summary>
    public class ToolBarSplitButton : Button, IToolBarButton
    {
        public ToolBarButtonKeys ButtonKey { get; set; }
        public ContextMenu Menu { get; } = new ContextMenu();
        public event RoutedEventHandler Opened
        {
            add { Menu.Opened += value; }
            remove { Menu.Opened -= value; }
        }
        /// <summary>Obrázek tlačítka.</summary>
        public void setContentImg(ImageSource obrazek)
        {
            Content = obrazek == null ? null : new Image { Source = obrazek, Width = 16, Height = 16 };
        }
    }

    /// <summary>Tlačítko lišty, které otevírá nabídku.</summary>
    public class ToolBarDropDownButtonn : ToolBarSplitButton
    {
    }

    /// <summary>Okno s nástrojovou lištou nad obsahem (druhým řádkem).</summary>
    public class AspeWindow : Window
    {
        private readonly DockPanel panel = new DockPanel();
        public ToolBar MainToolBar { get; } = new ToolBar();
        /// <summary>Obrázky tlačítka seznamu (svázaný a rozvázaný seznam).</summary>
        public ImageSource Svazano { get; set; }
        public ImageSource Rozvazano { get; set; }

        public AspeWindow()
        {
            DockPanel.SetDock(MainToolBar, Dock.Top);
            panel.Children.Add(MainToolBar);
            Content = panel;
        }

        /// <summary>Vloží obsah okna pod nástrojovou lištu.</summary>
        public void nastavDruhyRadek(UIElement obsah)
        {
            while (panel.Children.Count > 1) panel.Children.RemoveAt(1);
            panel.Children.Add(obsah);
        }

        private IEnumerable<FrameworkElement> Tlacitka(ToolBarButtonKeys klic)
        {
            return MainToolBar.Items.OfType<FrameworkElement>().Where(p => p is IToolBarButton && ((IToolBarButton)p).ButtonKey == klic);
        }

        public void SetItemVisibility(ToolBarButtonKeys klic, Visibility viditelnost)
        {
            foreach (var t in Tlacitka(klic)) t.Visibility = viditelnost;
        }

        /// <summary>Skryje nebo ukáže položku nabídky tlačítek (v této liště má tlačítko svou položku, je-li v nabídce).</summary>
        public void SetPopUpVisibility(ToolBarButtonKeys klic, Visibility viditelnost)
        {
            foreach (var t in MainToolBar.Items.OfType<ToolBarSplitButton>())
                foreach (var m in t.Menu.Items.OfType<MenuItem>().Where(p => p.Tag is ToolBarButtonKeys && (ToolBarButtonKeys)p.Tag == klic))
                    m.Visibility = viditelnost;
        }

        public void SetItemEnabled(ToolBarButtonKeys klic, bool povoleno)
        {
            foreach (var t in Tlacitka(klic)) t.IsEnabled = povoleno;
        }
    }
}
