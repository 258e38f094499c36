/*
 * Builds the tabs of a DMS document detail in code, with no XAML. A shared base lays out label and
 * control rows in a two-column grid inside a scroll viewer. The tab classes add controls bound by
 * path to their DataContext, so values appear only once a DataContext is set. The Verze and
 * Reference tabs each wrap a read-only DataGrid that their init methods fill. ucZpravy loads,
 * shows and saves the messages of one document code through CommunicationsContainer and keeps that
 * code between calls.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using Xceed.Wpf.Toolkit;

namespace AspeClient.modulDMS.ucDetail
{
    /// <summary>
    /// Společné rozvržení záložek detailu dokumentu (Detail.xaml): řádky popisek – prvek.
    /// Prvky se vážou na DataContext, který Detail nastavuje na otevřený DocumentBo.
    /// </summary>
    public abstract class ucDetailBase : UserControl
    {
        /// <summary>
        /// Every row that Radek adds goes into this grid, which is the scroll viewer's only
        /// content.
        /// </summary>
        protected readonly Grid mrizka = new Grid { Margin = new Thickness(6) };
        /// <summary>Posuvná oblast záložky (okna DMS jí posouvají kolečkem myši nad zprávami).</summary>
        public readonly ScrollViewer dokumentDetailScroll = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto };

        protected ucDetailBase()
        {
            // Column 0 holds the labels at a fixed width of 110. Column 1 takes all the remaining
            // width.
            mrizka.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(110) });
            mrizka.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            dokumentDetailScroll.Content = mrizka;
            Content = dokumentDetailScroll;
        }

        /// <summary>
        /// The new row's index is the current row count, so rows appear in the order of the calls.
        /// For example, the third call places its control in row 2. With a label, the label goes in
        /// column 0 and the control in column 1. With a null label, the control spans both columns.
        /// Every call overwrites the control's Margin with 2.
        /// </summary>
        protected T Radek<T>(string popisek, T prvek, GridLength vyska) where T : FrameworkElement
        {
            int radek = mrizka.RowDefinitions.Count;
            mrizka.RowDefinitions.Add(new RowDefinition { Height = vyska });
            if (popisek != null)
            {
                var lbl = new Label { Content = popisek };
                Grid.SetRow(lbl, radek);
                mrizka.Children.Add(lbl);
            }
            Grid.SetRow(prvek, radek);
            Grid.SetColumn(prvek, popisek == null ? 0 : 1);
            if (popisek == null) Grid.SetColumnSpan(prvek, 2);
            prvek.Margin = new Thickness(2);
            mrizka.Children.Add(prvek);
            return prvek;
        }

        /// <summary>
        /// The binding path is relative to the DataContext, and the source is written on every
        /// keystroke rather than when focus is lost.
        /// </summary>
        protected static TextBox Text(string cesta)
        {
            var tb = new TextBox();
            tb.SetBinding(TextBox.TextProperty, new Binding(cesta) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            return tb;
        }
    }

    /// <summary>
    /// Záložka Dokument: jméno, popis, verze, typ, platnost, zdroj, tlačítka stáhnout a oblíbené,
    /// mřížka vlastností typu (plní ji Detail) a zprávy k dokumentu.
    /// </summary>
    public class ucDetail_Dokument : ucDetailBase
    {
        /// <summary>
        /// These initializers run before the constructor body, so the bindings already exist when
        /// the controls are placed into rows.
        /// </summary>
        public readonly TextBox tb_Dok_Nazev = Text("Name");
        public readonly TextBox tb_Dok_Popis = Text("Description");
        public readonly TextBox tb_Dok_Verze = Text("SelectedVersion.Version");
        public readonly ComboBox cbTyp = new ComboBox();
        public readonly DatePicker dp_Dok_Platnost = new DatePicker();
        /// <summary>
        /// Unlike dp_Dok_Platnost, the time picker gets no binding here.
        /// </summary>
        public readonly TimePicker tp_Dok_Platnost = new TimePicker { Width = 85, HorizontalAlignment = HorizontalAlignment.Left };
        public readonly TextBlock desc_Dok_ZdrojOdkaz = new TextBlock { Foreground = Brushes.Blue, Cursor = System.Windows.Input.Cursors.Hand };
        public readonly Button but_Dok_Stahnout = new Button { Content = "Stáhnout", HorizontalAlignment = HorizontalAlignment.Left, MinWidth = 80 };
        public readonly Button but_Dok_Oblibene = new Button { HorizontalAlignment = HorizontalAlignment.Left };
        public readonly Grid gridProperties = new Grid();
        public readonly ucZpravy ctrlZpravy = new ucZpravy();

        public ucDetail_Dokument()
        {
            // styly hvězdičky oblíbeného dokumentu, které Detail.SetBtnFavoriteStyle bere z Resources
            Resources.Add("StarFullButtonStyle", hvezda("★"));
            Resources.Add("StarEmptyButtonStyle", hvezda("☆"));
            but_Dok_Oblibene.Style = (Style)Resources["StarEmptyButtonStyle"];

            tb_Dok_Popis.AcceptsReturn = true;
            tb_Dok_Popis.TextWrapping = TextWrapping.Wrap;
            dp_Dok_Platnost.SetBinding(DatePicker.SelectedDateProperty, new Binding("ValidUntil") { Mode = BindingMode.TwoWay });
            desc_Dok_ZdrojOdkaz.SetBinding(TextBlock.TextProperty, new Binding("SelectedVersion.SourceFileAndSize"));
            // Because this button's DataContext is bound to the selected version, a handler that
            // reads the button's DataContext gets a version rather than the document.
            but_Dok_Stahnout.SetBinding(FrameworkElement.DataContextProperty, new Binding("SelectedVersion"));

            Radek("Název", tb_Dok_Nazev, GridLength.Auto);
            Radek("Popis", tb_Dok_Popis, new GridLength(60));
            Radek("Verze", tb_Dok_Verze, GridLength.Auto);
            Radek("Typ", cbTyp, GridLength.Auto);
            var platnost = new StackPanel { Orientation = Orientation.Horizontal };
            platnost.Children.Add(dp_Dok_Platnost);
            platnost.Children.Add(tp_Dok_Platnost);
            Radek("Platnost do", platnost, GridLength.Auto);
            Radek("Zdroj", desc_Dok_ZdrojOdkaz, GridLength.Auto);
            var tlacitka = new StackPanel { Orientation = Orientation.Horizontal };
            tlacitka.Children.Add(but_Dok_Stahnout);
            tlacitka.Children.Add(but_Dok_Oblibene);
            // A null label makes the button panel span both grid columns.
            Radek(null, tlacitka, GridLength.Auto);
            gridProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridProperties.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            Radek(null, gridProperties, GridLength.Auto);
            // This is the only star-sized row. The other rows are Auto-sized, except for the
            // description row, which has a fixed height of 60.
            Radek("Zprávy", ctrlZpravy, new GridLength(1, GridUnitType.Star));
        }

        /// <summary>
        /// Both star styles differ only in the glyph. Each also sets the font size to 16 and the
        /// minimum width to 28.
        /// </summary>
        private static Style hvezda(string znak)
        {
            var styl = new Style(typeof(Button));
            styl.Setters.Add(new Setter(ContentControl.ContentProperty, znak));
            styl.Setters.Add(new Setter(Control.FontSizeProperty, 16d));
            styl.Setters.Add(new Setter(FrameworkElement.MinWidthProperty, 28d));
            return styl;
        }
    }

    /// <summary>
    /// Záložka Obsah: klíčová slova a text vybrané verze a zaškrtávací atributy (plní je Detail
    /// do grid_Obs_Atr).
    /// </summary>
    public class ucDetail_Obsah : ucDetailBase
    {
        public readonly TextBox tb_Obs_KeyWords = Text("SelectedVersion.Keywords");
        public readonly TextBox tb_Obs_PlainText = Text("SelectedVersion.PlainText");
        public readonly Grid grid_Obs_Atr = new Grid();

        public ucDetail_Obsah()
        {
            tb_Obs_PlainText.AcceptsReturn = true;
            tb_Obs_PlainText.TextWrapping = TextWrapping.Wrap;
            tb_Obs_PlainText.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // These are five equal-width columns.
            for (int i = 0; i < 5; i++)
                grid_Obs_Atr.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            Radek("Klíčová slova", tb_Obs_KeyWords, GridLength.Auto);
            Radek("Text", tb_Obs_PlainText, new GridLength(120));
            Radek("Atributy", grid_Obs_Atr, GridLength.Auto);
        }
    }

    /// <summary>
    /// Záložka Verze: seznam verzí dokumentu; u každé verze tlačítko stažení jejího souboru.
    /// </summary>
    public class ucDetail_Verze : UserControl
    {
        /// <summary>
        /// The columns are defined by hand below, and the grid allows viewing and selecting a
        /// single row only.
        /// </summary>
        public readonly DataGrid dg_Verze = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, SelectionMode = DataGridSelectionMode.Single };

        public ucDetail_Verze()
        {
            dg_Verze.Columns.Add(new DataGridTextColumn { Header = "Verze", Binding = new Binding("Version") });
            dg_Verze.Columns.Add(new DataGridTextColumn { Header = "Soubor", Binding = new Binding("SourceFileName") });
            dg_Verze.Columns.Add(new DataGridTextColumn { Header = "Velikost", Binding = new Binding("FileSizeString") });
            // The "g" format shows the short date and short time of the current culture.
            dg_Verze.Columns.Add(new DataGridTextColumn { Header = "Vytvořeno", Binding = new Binding("Created") { StringFormat = "g" } });
            dg_Verze.Columns.Add(new DataGridTextColumn { Header = "Autor", Binding = new Binding("CreatedBy.Name") });
            dg_Verze.Columns.Add(new DataGridCheckBoxColumn { Header = "Aktuální", Binding = new Binding("IsActual") });
            Content = dg_Verze;
        }

        /// <summary>
        /// Naplní seznam verzemi dokumentu (prázdný bez dokumentu) a vybere jeho vybranou verzi;
        /// tlačítko Stáhnout v řádku žádá detail o stažení souboru té verze.
        /// </summary>
        public void init_GridVerze(AspeClient.modulDMS.Detail.Detail detail, DocumentBo document)
        {
            // The versions are copied into a new collection, so later changes to VersionsList show
            // only after this method is called again. A null document clears both the items and
            // the selection.
            dg_Verze.ItemsSource = document == null ? null : new ObservableCollection<VersionBo>(document.VersionsList);
            dg_Verze.SelectedItem = document == null ? null : document.SelectedVersion;
            // The download column is added only on the first call, which is detected by the
            // absence of any template column. Later calls keep that column, so its handler keeps
            // the detail passed on the first call.
            if (!dg_Verze.Columns.OfType<DataGridTemplateColumn>().Any())
            {
                var tlacitko = new FrameworkElementFactory(typeof(Button));
                tlacitko.SetValue(ContentControl.ContentProperty, "Stáhnout");
                // The sender is the button in the clicked row, and its DataContext is that row's
                // version.
                tlacitko.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => detail.clickDownloadFile(s)));
                dg_Verze.Columns.Add(new DataGridTemplateColumn { Header = string.Empty, CellTemplate = new DataTemplate { VisualTree = tlacitko } });
            }
        }
    }

    /// <summary>
    /// Záložka Reference: záznamy jiných tabulek, na které dokument odkazuje (LinksList otevřeného
    /// dokumentu).
    /// </summary>
    public class ucDetail_Reference : UserControl
    {
        public readonly DataGrid dg_Reference = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, SelectionMode = DataGridSelectionMode.Single };

        public ucDetail_Reference()
        {
            Content = dg_Reference;
        }

        public void init_GridReference()
        {
            // The columns are created only once, which makes repeated calls safe for the columns.
            if (dg_Reference.Columns.Count == 0)
            {
                dg_Reference.Columns.Add(new DataGridTextColumn { Header = "Tabulka", Binding = new Binding("TableName") });
                dg_Reference.Columns.Add(new DataGridTextColumn { Header = "Typ", Binding = new Binding("Type") });
                dg_Reference.Columns.Add(new DataGridTextColumn { Header = "Značka", Binding = new Binding("Sign") });
                dg_Reference.Columns.Add(new DataGridTextColumn { Header = "Název", Binding = new Binding("Name") });
                dg_Reference.Columns.Add(new DataGridTextColumn { Header = "Cesta", Binding = new Binding("Path") });
            }
            // ItemsSource is bound to LinksList rather than assigned directly, so
            // refreshReferenceBinding can re-read the property later.
            dg_Reference.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("LinksList"));
        }

        /// <summary>Znovu načte odkazy z otevřeného dokumentu (po přidání nebo odebrání odkazu).</summary>
        public void refreshReferenceBinding()
        {
            // UpdateTarget picks up a LinksList property that now refers to a different list.
            // Items.Refresh then re-reads a list that was changed in place. Before
            // init_GridReference has run there is no binding, and only the refresh happens.
            var vazba = BindingOperations.GetBindingExpression(dg_Reference, ItemsControl.ItemsSourceProperty);
            if (vazba != null)
                vazba.UpdateTarget();
            dg_Reference.Items.Refresh();
        }
    }

    /// <summary>
    /// Zprávy k dokumentu: načte je ze serveru (CommunicationsContainer.MessagesLst), ukáže je
    /// a novou zprávu uloží (MessageSave).
    /// </summary>
    public class ucZpravy : UserControl
    {
        public readonly ListBox lbMessages = new ListBox { MinHeight = 60 };
        private readonly TextBox tbNova = new TextBox();
        private readonly Button btnPridat = new Button { Content = "Přidat", MinWidth = 60 };
        /// <summary>
        /// This stays null while no document is loaded, and in that state pridejZpravu does
        /// nothing.
        /// </summary>
        private int? kodDokumentu;
        private UserDto uzivatel;

        public ucZpravy()
        {
            var dock = new DockPanel();
            var nova = new DockPanel();
            // The button docked right is added first, so the text box fills the rest of its row.
            // The input row is docked at the bottom, and the list, added last, fills the remaining
            // space.
            DockPanel.SetDock(btnPridat, Dock.Right);
            nova.Children.Add(btnPridat);
            nova.Children.Add(tbNova);
            DockPanel.SetDock(nova, Dock.Bottom);
            dock.Children.Add(nova);
            dock.Children.Add(lbMessages);
            Content = dock;
            btnPridat.Click += (s, e) => pridejZpravu();
        }

        public void ClearMessages()
        {
            // Only the code, the list and the input are reset. uzivatel keeps its last value.
            kodDokumentu = null;
            lbMessages.Items.Clear();
            tbNova.Text = string.Empty;
        }

        public void LoadMessages(int documentCode, UserDto user)
        {
            // Clearing first also empties any unsent text in the input.
            ClearMessages();
            kodDokumentu = documentCode;
            uzivatel = user;
            // A null result or null Items leaves the list empty. The document code stays set, so a
            // new message can still be added.
            var zpravy = CommunicationsContainer.MessagesLst(documentCode);
            if (zpravy == null || zpravy.Items == null)
                return;
            // Deleted messages are hidden, and the rest are shown oldest first. Each entry shows
            // the header on one line and the text below it.
            foreach (var zprava in zpravy.Items.Select(d => MessageBo.CreateFromDto(d, user)).Where(z => !z.IsDeleted).OrderBy(z => z.Created))
                lbMessages.Items.Add(new TextBlock { Text = zprava.Header + Environment.NewLine + zprava.Text, TextWrapping = TextWrapping.Wrap });
        }

        public void EnableMessages(bool enabled)
        {
            tbNova.IsEnabled = enabled;
            btnPridat.IsEnabled = enabled;
        }

        private void pridejZpravu()
        {
            // The input is trimmed, so text made only of whitespace is ignored.
            if (!kodDokumentu.HasValue || tbNova.Text.Trim().Length == 0)
                return;
            // On success, the whole list is reloaded from the server. That reload also empties the
            // input through ClearMessages. On failure, the typed text is kept and an error box is
            // shown.
            var vysledek = CommunicationsContainer.MessageSave(MessageBo.CreateNew(kodDokumentu.Value, uzivatel, tbNova.Text.Trim()).GetDto());
            if (vysledek != null && vysledek.Result == SaveResult.Success)
                LoadMessages(kodDokumentu.Value, uzivatel);
            else
                MessageBox.Show("Zprávu se nepodařilo uložit.", "Aspe");
        }
    }
}
