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
        FirstRecord,
        PreviousRecord,
        NextRecord,
        LastRecord,
        NewRecord,
        SaveRecord,
        DeleteRecord,
        LeaveRecord,
        EditingSeznam,
        ExtractList,
        Details,
        EditingDocRights,
        ArchiveDocument,
        DocumentClipboard,
        ADD,
        Add,
        AddUser,
        AddVersion,
        Back,
        Cancel,
        Checkin,
        Count,
        DELETE,
        Delete,
        Division,
        DocumentSelections,
        EXPORT,
        Edit,
        Export,
        FIRST,
        Favorites,
        FavoritesAdd,
        Filter,
        Find,
        First,
        Forward,
        HISTORY,
        Help,
        Hierarchy,
        IMPORT,
        Info,
        LAST,
        LIST,
        Last,
        MAIL_RECIEVE,
        MAIL_SEND,
        MENU,
        MoveBack,
        MoveFirst,
        MoveLast,
        MoveNext,
        NEXT,
        New,
        Next,
        PREV,
        PRINT,
        PopUp,
        Previous,
        REFERENCED_DOCUMENTS_SPRAVA,
        REFERENCED_DOCUMENTS_ZPRAC,
        REFRESH,
        Refresh,
        Reset,
        Rights,
        Save,
        Search,
        Separator,
        ShowFolders,
        ShowPreviewContent,
        ShowPreviewFolders,
        TOOLS,
        Table,
        View,
        Zoom,
        tbb_AddDocumentToRefDoc,
        tbb_AdvancedSearch,
        tbb_Akce,
        tbb_CopyData,
        tbb_DataUpdate,
        tbb_Delete,
        tbb_Details,
        tbb_First,
        tbb_Large,
        tbb_Last,
        tbb_NewData,
        tbb_Next,
        tbb_OpenExternalApplication,
        tbb_Preview,
        tbb_Previous,
        tbb_Print,
        tbb_SaveData,
        tbb_SimpleSearch,
        tbb_Small,
        tbb_SortAndZoom,
    }

    /// <summary>Tlačítko nástrojové lišty: nese svůj klíč.</summary>
    public interface IToolBarButton
    {
        ToolBarButtonKeys ButtonKey { get; set; }
    }

    /// <summary>Tlačítko lišty s akcí po kliknutí a nabídkou, která se otevírá šipkou (getPopUpButton).</summary>
    public class ToolBarSplitButton : Xceed.Wpf.Toolkit.SplitButton, IToolBarButton
    {
        /// <summary>
        /// The arrow is its own element so that SetPopUpVisibility can hide it apart from the
        /// image.
        /// </summary>
        private readonly FrameworkElement sipka = new TextBlock { Text = "▾", Margin = new Thickness(2, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center };
        private readonly StackPanel obsah = new StackPanel { Orientation = Orientation.Horizontal };

        public ToolBarSplitButton() : this(ToolBarButtonKeys.None, null) { }
        public ToolBarSplitButton(ToolBarButtonKeys klic, Image obrazek)
        {
            ButtonKey = klic;
            // Order matters: the image, if any, goes first and the arrow always stays last, which
            // setContentImg relies on.
            if (obrazek != null) obsah.Children.Add(obrazek);
            obsah.Children.Add(sipka);
            Content = obsah;
            // Clicking the arrow flips the menu open or shut; Handled stops the mouse-up from
            // bubbling on to the button itself.
            sipka.MouseLeftButtonUp += (s, e) => { IsOpen = !IsOpen; e.Handled = true; };
        }
        public ToolBarButtonKeys ButtonKey { get; set; }
        /// <summary>Část tlačítka, která otevírá nabídku.</summary>
        public FrameworkElement getPopUpButton() { return sipka; }
        /// <summary>Vymění obrázek tlačítka.</summary>
        public void setContentImg(ImageSource obrazek)
        {
            // More than one child means an image sits at index 0; with only the arrow, nothing is
            // removed. A null image leaves the button with the arrow alone.
            if (obsah.Children.Count > 1) obsah.Children.RemoveAt(0);
            if (obrazek != null) obsah.Children.Insert(0, new Image { Source = obrazek, Width = 16, Height = 16 });
        }
    }

    /// <summary>Tlačítko lišty, které otevírá nabídku.</summary>
    public class ToolBarDropDownButtonn : Xceed.Wpf.Toolkit.DropDownButton, IToolBarButton
    {
        public ToolBarDropDownButtonn() : this(ToolBarButtonKeys.None, null) { }
        public ToolBarDropDownButtonn(ToolBarButtonKeys klic, Image obrazek)
        {
            ButtonKey = klic;
            // The image may be null, which leaves the button without content.
            Content = obrazek;
        }
        public ToolBarButtonKeys ButtonKey { get; set; }
    }

    /// <summary>Okno s nástrojovou lištou nad obsahem (druhým řádkem).</summary>
    public class AspeWindow : Window
    {
        private readonly DockPanel panel = new DockPanel();
        public ToolBarTray MainToolBarTray { get; } = new ToolBarTray();
        public ToolBar MainToolBar { get; } = new ToolBar();
        /// <summary>Obrázky tlačítka seznamu (svázaný a rozvázaný seznam).</summary>
        public ImageSource Svazano { get; set; }
        public ImageSource Rozvazano { get; set; }

        public AspeWindow()
        {
            // The tray is always the panel's first child, because nastavDruhyRadek keeps index 0
            // and replaces everything after it.
            MainToolBarTray.ToolBars.Add(MainToolBar);
            DockPanel.SetDock(MainToolBarTray, Dock.Top);
            panel.Children.Add(MainToolBarTray);
            Content = panel;
        }

        /// <summary>Vloží obsah okna pod nástrojovou lištu.</summary>
        public void nastavDruhyRadek(UIElement obsah)
        {
            while (panel.Children.Count > 1) panel.Children.RemoveAt(1);
            // As the last child of the DockPanel, which fills with its last child by default, the
            // content takes all the space under the tray.
            panel.Children.Add(obsah);
        }

        private IEnumerable<FrameworkElement> Tlacitka(ToolBarButtonKeys klic)
        {
            // Only buttons placed directly as items of a tray's tool bars are found, not ones
            // nested in menus or panels. Several buttons may share a key and all of them are
            // affected; a key with no button changes nothing.
            return MainToolBarTray.ToolBars.SelectMany(b => b.Items.OfType<FrameworkElement>()).Where(p => p is IToolBarButton && ((IToolBarButton)p).ButtonKey == klic);
        }

        public void SetItemVisibility(ToolBarButtonKeys klic, Visibility viditelnost)
        {
            foreach (var t in Tlacitka(klic)) t.Visibility = viditelnost;
        }

        /// <summary>Skryje nebo ukáže část tlačítka s daným klíčem, která otevírá nabídku.</summary>
        public void SetPopUpVisibility(ToolBarButtonKeys klic, Visibility viditelnost)
        {
            // Only split buttons have a menu part; other buttons with the key are skipped.
            foreach (var t in Tlacitka(klic).OfType<ToolBarSplitButton>()) t.getPopUpButton().Visibility = viditelnost;
        }

        public void SetItemEnabled(ToolBarButtonKeys klic, bool povoleno)
        {
            foreach (var t in Tlacitka(klic)) t.IsEnabled = povoleno;
        }
    }
}
