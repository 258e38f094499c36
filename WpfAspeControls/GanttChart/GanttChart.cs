// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the schedule control: a grid of the node tree (GanttGridControl) beside the time chart (GanttControl), over GridDefData.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.GanttChart.Gantt;
using WpfAspeControls.GanttChart.GanttGrid;
using WpfAspeControls.GanttChart.GridDef;

namespace WpfAspeControls.GanttChart
{
    /// <summary>
    /// Harmonogram: mřížka uzlů vlevo, časová osa vpravo. Data drží <see cref="GridDefdata"/> (strom, zálohy pro krok zpět),
    /// mřížka ukazuje viditelné řádky (rozbalené větve).
    /// </summary>
    public partial class GanttChart : UserControl
    {
        public delegate void GanttContextMenuOpeningHandler(object sender, GanttContextMenuOpeningEventArgs e);
        public delegate void GanttGridContextMenuOpeningHandler(object sender, GanttGridContextMenuOpeningEventArgs e);
        public delegate void GanttDetailOpenHandler(object sender, GanttDetailOpenEventArgs e);

        /// <summary>Otevření detailu uzlu (dvojklik na řádek).</summary>
        public class GanttDetailOpenEventArgs : EventArgs
        {
            public GanttDetailOpenEventArgs(object item) { Item = item; }
            public object Item { get; }
        }

        public event GanttContextMenuOpeningHandler GanttContextMenuOpening;
        public event GanttGridContextMenuOpeningHandler GanttGridContextMenuOpening;
        public event GanttDetailOpenHandler GanttDetailOpen;
        public event EventHandler BackUpChange;
        public event Action<object, KeyEventArgs> GanttChartKeyDown;

        private readonly System.Windows.Controls.Grid rozlozeni = new System.Windows.Controls.Grid();
        /// <summary>
        /// The grid starts 400 px wide. VratSirkuGridu and NastavSirkuGridu read and set this
        /// column's width.
        /// </summary>
        private readonly ColumnDefinition sloupecMrizky = new ColumnDefinition { Width = new GridLength(400) };

        public GanttGridControl GanttGridControl { get; } = new GanttGridControl();
        public GanttControl GanttControl { get; } = new GanttControl();
        public GridDefData GridDefdata { get; }
        /// <summary>Vrstvy grafu: čára zpoždění, rezervy, významné body.</summary>
        public FrameworkElement GanttDelayLine { get; } = new Canvas();
        public FrameworkElement GanttSlack { get; } = new Canvas();
        public FrameworkElement GanttPoint { get; } = new Canvas();

        public List<Ciselnik_Preruseni_Det_Dto> CiselnikPreruseni { get; set; } = new List<Ciselnik_Preruseni_Det_Dto>();
        public List<GanttPoints> Points { get; private set; } = new List<GanttPoints>();
        public string StavbaZnacka { get; set; }
        public string StavbaNazev { get; set; }
        /// <summary>Fáze harmonogramu (0 plán, 1 realizace).</summary>
        public int FazeHGM { get; set; }
        public TypZobrazeniGantt TypZobrazeniGantt { get; set; }
        public DateTime? DatumAktualizace { get; private set; }
        public bool IsGanttReadOnly { get; set; }
        public bool PovolDragDrop { get; set; }
        public bool TiskniCeny { get; set; }
        public bool ZobrazKritickouCestu { get; set; }
        public bool ZobrazPorovnaniFinPlan { get; set; }
        public bool ZobrazPorovnaniSPlanem { get; set; }
        public bool ShowExceededDate { get; set; }
        public bool ShowOnlyChanged { get; set; }
        public bool ZobrazDelayLine { get; set; }
        public bool ZobrazSlack { get; set; }
        public bool ZobrazPoint { get; set; }
        public Dictionary<int, HGMFinPlanData> PorovnaniFinPlanuData { get; set; }
        /// <summary>Nastavení barev harmonogramu (uživatelské a výchozí).</summary>
        public GanttNastaveni Nastaveni { get; private set; }
        public GanttNastaveni Vychozi { get; private set; }
        /// <summary>Termíny k porovnání (kód r_strom → zahájení a dokončení), zachycené při SetDateCompare.</summary>
        public Dictionary<int, Tuple<DateTime, DateTime>> PorovnaniTerminu { get; } = new Dictionary<int, Tuple<DateTime, DateTime>>();

        /// <summary>
        /// These return GridDefdata's own lists, not copies, so changes made through them affect
        /// the undo state.
        /// </summary>
        public List<BackupData> BackUpData { get { return GridDefdata.BackUpData; } }
        public List<BackupData> BackUpDataRedo { get { return GridDefdata.BackUpDataRedo; } }

        public GanttChart()
        {
            GridDefdata = new GridDefData(this);
            rozlozeni.ColumnDefinitions.Add(sloupecMrizky);
            rozlozeni.ColumnDefinitions.Add(new ColumnDefinition());
            // Grid columns default to 0, so only the chart needs an explicit column.
            System.Windows.Controls.Grid.SetColumn(GanttControl, 1);
            rozlozeni.Children.Add(GanttGridControl);
            rozlozeni.Children.Add(GanttControl);
            Content = rozlozeni;
            GanttGridControl.ItemsSource = GridDefdata.Display;
            // Fires only when a row is selected, and passes the selected item, not necessarily the
            // row that was clicked.
            GanttGridControl.MouseDoubleClick += (s, e) =>
            {
                if (GanttGridControl.SelectedItem != null) GanttDetailOpen?.Invoke(this, new GanttDetailOpenEventArgs(GanttGridControl.SelectedItem));
            };
            GanttGridControl.ContextMenuOpening += (s, e) =>
            {
                // A fresh, empty menu is built on every opening. Subscribers fill it, and it opens
                // only if they added items. Handled always suppresses the control's own menu.
                var a = new GanttGridContextMenuOpeningEventArgs(GanttGridControl.SelectedItem, new ContextMenu());
                GanttGridContextMenuOpening?.Invoke(this, a);
                if (a.ContextMenu.Items.Count > 0) { a.ContextMenu.IsOpen = true; }
                e.Handled = true;
            };
            GanttControl.ContextMenuOpening += (s, e) =>
            {
                // The chart menu also takes the selected grid row as Item. No point is passed
                // here.
                var a = new GanttContextMenuOpeningEventArgs(GanttGridControl.SelectedItem, new ContextMenu(), null);
                GanttContextMenuOpening?.Invoke(this, a);
                if (a.ContextMenu.Items.Count > 0) { a.ContextMenu.IsOpen = true; }
                e.Handled = true;
            };
            // PreviewKeyDown tunnels, so keys are reported before child controls handle them.
            PreviewKeyDown += (s, e) => GanttChartKeyDown?.Invoke(this, e);
            GridDefdata.BackUpChanged += (s, e) => BackUpChange?.Invoke(this, e);
        }

        /// <summary>Naplní graf: strom uzlů, číselník přerušení a významné body.</summary>
        public void SetData<T>(ObservableCollection<T> uzly, List<Ciselnik_Preruseni_Det_Dto> ciselnikPreruseni, List<GanttPoints> body = null) where T : Node
        {
            // Null lists become empty ones, so later lookups need no null checks.
            CiselnikPreruseni = ciselnikPreruseni ?? new List<Ciselnik_Preruseni_Det_Dto>();
            Points = body ?? new List<GanttPoints>();
            GridDefdata.Source.Clear();
            if (uzly != null)
                foreach (T u in uzly) GridDefdata.Source.Add(u);
            // Only the first root feeds the calendar. With no nodes, NaplGlobalCalendar is not
            // called and the static calendar keeps its previous contents. Order: source, calendar,
            // backup, then display.
            if (GridDefdata.Source.Count > 0) NaplGlobalCalendar(GridDefdata.Source[0]);
            GridDefdata.InitBackUp();
            GridDefdata.Refresh();
        }

        /// <summary>
        /// Naplní globální kalendář z přerušení z číselníku přiřazených kořeni: přerušení se dnem v týdnu přidá volný den týdne,
        /// přerušení s datem přidá volná data (od data na počet dní trvání).
        /// </summary>
        public void NaplGlobalCalendar(Node koren)
        {
            // GanttCalendar is shared static state. FreeDayDate is rebuilt here, but FreeDayOfWeek
            // is only ever added to, so weekdays from earlier roots stay.
            GanttCalendar.FreeDayDate.Clear();
            // Returning after the clear means a missing root, missing links or a missing code list
            // leave no free dates.
            if (koren == null || koren.TerminationsVazby == null || CiselnikPreruseni == null) return;
            foreach (TerminationVazby v in koren.TerminationsVazby)
            {
                // Links whose code has no entry in the list are skipped. If codes are duplicated,
                // the first entry wins.
                Ciselnik_Preruseni_Det_Dto c = CiselnikPreruseni.FirstOrDefault(p => p.Kod == v.KodCiselnik);
                if (c == null) continue;
                if (c.WeekDay.HasValue)
                {
                    // % 7 maps 7 to Sunday, so both 0 and 7 mean Sunday, and 1–6 mean
                    // Monday–Saturday.
                    DayOfWeek d = (DayOfWeek)(c.WeekDay.Value % 7);
                    if (!GanttCalendar.FreeDayOfWeek.Contains(d)) GanttCalendar.FreeDayOfWeek.Add(d);
                }
                else if (c.Den.HasValue && c.Mesic.HasValue)
                {
                    // A set Rok marks that year only. Otherwise every year from the root's start
                    // year to its end year is marked, at least one year; start Y and end Y+2 give
                    // three years.
                    int rokOd = c.Rok ?? koren.Start.Year, rokDo = c.Rok ?? Math.Max(koren.End.Year, rokOd);
                    for (int rok = rokOd; rok <= rokDo; rok++)
                    {
                        // Mesic must be 1–12, or DateTime throws. The day is clamped to the
                        // month's length, so day 31 in February becomes 28 or 29.
                        DateTime od = new DateTime(rok, c.Mesic.Value, Math.Min(c.Den.Value, DateTime.DaysInMonth(rok, c.Mesic.Value)));
                        // A Trvani below 1 still marks one day. Days may run into the next month:
                        // Trvani 3 from the 30th of a 31-day month marks the 30th, the 31st and
                        // the 1st. Overlapping breaks add each date once.
                        for (int i = 0; i < Math.Max(1, c.Trvani); i++)
                            if (!GanttCalendar.FreeDayDate.Contains(od.AddDays(i))) GanttCalendar.FreeDayDate.Add(od.AddDays(i));
                    }
                }
            }
        }

        public void SetDatumAktualizace(DateTime? datum)
        {
            DatumAktualizace = datum;
            // Both copies are set together, so set the date through this method to keep them
            // equal.
            GanttControl.DatumAktualizace = datum;
        }

        public void SetTimeUnit(TimeUnits jednotka) { GanttControl.TimeUnit = jednotka; }
        public TimeUnits GetTimeUnit() { return GanttControl.TimeUnit; }

        /// <summary>Vybere řádek uzlu s daným kódem r_strom, je-li zobrazen.</summary>
        public void SetSelectedRowIfExist(int kodRStrom)
        {
            // Searches displayed rows only, so a node inside a collapsed branch is not selected.
            Node n = GridDefdata.Display.FirstOrDefault(p => p.KodRStrom == kodRStrom);
            if (n != null)
            {
                GanttGridControl.SelectedItem = n;
                GanttGridControl.ScrollIntoView(n);
            }
        }

        /// <summary>Zachytí současné termíny uzlů pro porovnání.</summary>
        public void SetDateCompare()
        {
            PorovnaniTerminu.Clear();
            // Covers every descendant of every root, not just visible rows. If KodRStrom values
            // repeat, the last node's dates are kept.
            foreach (Node n in GridDefdata.Source.SelectMany(p => p.GetNodeAndDescendants()))
                PorovnaniTerminu[n.KodRStrom] = Tuple.Create(n.Start, n.End);
        }

        public void ClearDateCompare() { PorovnaniTerminu.Clear(); }

        public void StopGantt() { GridDefdata.StopGant(); }
        /// <summary>
        /// StartGantt refreshes the display; StopGantt does not.
        /// </summary>
        public void StartGantt() { GridDefdata.StartGant(); GridDefdata.Refresh(); }

        /// <summary>Od posledního uložení (naplnění) došlo ke změně (je co vrátit).</summary>
        public bool JeZmena() { return GridDefdata.BackUpData.Count > 0; }

        /// <summary>Vrátí stav stromu před krokem bd (krok zpět).</summary>
        public void BackUp(BackupData bd) { GridDefdata.Undo(bd); }
        /// <summary>Znovu provede vrácený krok bd.</summary>
        public void BackUpRedo(BackupData bd) { GridDefdata.Redo(bd); }

        public void NastavGanttBarvy(GanttNastaveni nastaveni, GanttNastaveni vychozi)
        {
            Nastaveni = nastaveni;
            Vychozi = vychozi;
        }

        /// <summary>
        /// Width.Value is in pixels, because this column is only ever given absolute lengths.
        /// </summary>
        public GanttChartWidthSetting VratSirkuGridu() { return new GanttChartWidthSetting { WidthGrid = sloupecMrizky.Width.Value }; }
        public void NastavSirkuGridu(GanttChartWidthSetting sirka)
        {
            // A null or non-positive width keeps the current width.
            if (sirka != null && sirka.WidthGrid > 0) sloupecMrizky.Width = new GridLength(sirka.WidthGrid);
        }

        /// <summary>Uloží šířky a pořadí sloupců mřížky do souboru nastavení uživatele.</summary>
        public void UlozNastaveniSloupcuGridu(string soubor) { GanttGridControl.UlozSloupce(soubor); }
        public void NactiNastaveniSloupcuGridu(string soubor) { GanttGridControl.NactiSloupce(soubor); }
    }
}

namespace WpfAspeControls.GanttChart.Gantt
{
    /// <summary>Otevírání kontextové nabídky grafu nad uzlem (případně nad významným bodem).</summary>
    public partial class GanttContextMenuOpeningEventArgs : EventArgs
    {
        public GanttContextMenuOpeningEventArgs(object item, ContextMenu menu, GanttPoints bod) { Item = item; ContextMenu = menu; GanttPoint = bod; }
        public object Item { get; }
        public ContextMenu ContextMenu { get; }
        public GanttPoints GanttPoint { get; }
    }

    public partial class GanttTimeUnitChangedEventArgs : EventArgs
    {
        public GanttTimeUnitChangedEventArgs(TimeUnits jednotka) { TimeUnit = jednotka; }
        public TimeUnits TimeUnit { get; }
    }

    /// <summary>Časová osa harmonogramu: záhlaví s měřítkem a plátno s pruhy.</summary>
    public class GanttControl : DockPanel
    {
        public event EventHandler<GanttTimeUnitChangedEventArgs> GanttTimeUnitChanged;
        public Canvas GanttHeaderControl { get; } = new Canvas { Height = 40 };
        public Canvas GanttCanvasControl { get; } = new Canvas();
        private readonly ScrollViewer posuv = new ScrollViewer();
        public DateTime? DatumAktualizace { get; set; }

        public GanttControl()
        {
            SetDock(GanttHeaderControl, Dock.Top);
            Children.Add(GanttHeaderControl);
            posuv.Content = GanttCanvasControl;
            Children.Add(posuv);
        }

        private TimeUnits timeUnit = TimeUnits.Day;
        public TimeUnits TimeUnit
        {
            get { return timeUnit; }
            set
            {
                // Setting the current unit again does nothing: no event is raised and nothing is
                // redrawn.
                if (timeUnit == value) return;
                timeUnit = value;
                // The event is raised after the new unit is stored but before the redraw.
                GanttTimeUnitChanged?.Invoke(this, new GanttTimeUnitChangedEventArgs(value));
                GanttHeaderControl.InvalidateVisual();
                GanttCanvasControl.InvalidateVisual();
            }
        }

        public void SetScrollBars(bool zobrazit)
        {
            // Hidden, unlike Disabled, hides the bars but still lets the content scroll.
            posuv.HorizontalScrollBarVisibility = zobrazit ? ScrollBarVisibility.Auto : ScrollBarVisibility.Hidden;
            posuv.VerticalScrollBarVisibility = zobrazit ? ScrollBarVisibility.Auto : ScrollBarVisibility.Hidden;
        }
    }
}

namespace WpfAspeControls.GanttChart.GanttGrid
{
    public partial class GanttGridContextMenuOpeningEventArgs : EventArgs
    {
        public GanttGridContextMenuOpeningEventArgs(object item, ContextMenu menu) { Item = item; ContextMenu = menu; }
        public object Item { get; }
        public ContextMenu ContextMenu { get; }
    }

    /// <summary>Mřížka uzlů harmonogramu se sloupci, které volající skrývají nebo ukazují.</summary>
    public class GanttGridControl : DataGrid
    {
        private DataGridTextColumn Sloupec(string zahlavi, string cesta)
        {
            var s = new DataGridTextColumn { Header = zahlavi, Binding = new System.Windows.Data.Binding(cesta) };
            Columns.Add(s);
            return s;
        }

        public DataGridColumn ColumnWBS { get; }
        public DataGridColumn ColumnRezim { get; }
        public DataGridColumn ColumnZahajeni { get; }
        public DataGridColumn ColumnZahajeni2 { get; }
        public DataGridColumn ColumnTrvani { get; }
        public DataGridColumn ColumnZahajeniPlan { get; }
        public DataGridColumn ColumnDokonceniPlan { get; }
        public DataGridColumn ColumnZpozdeni { get; }
        public DataGridColumn ColumnStav { get; }
        public DataGridColumn ColumnHotovo { get; }
        public DataGridColumn ColumnProstaveno { get; }
        public DataGridColumn ColumnFakturovano { get; }
        public DataGridColumn ColumnCena { get; }
        public DataGridColumn ColumnCenaEdit { get; }
        public DataGridColumn ColumnNC { get; }
        public DataGridColumn ColumnPKV { get; }

        public GanttGridControl()
        {
            // Creation order defines the Columns indexes that NactiSloupce relies on. Inserting or
            // reordering columns makes older saved lines stop matching. Headers "Zahájení" and
            // "Cena" each occur twice, so only the index tells such columns apart.
            AutoGenerateColumns = false;
            IsReadOnly = true;
            ColumnWBS = Sloupec("WBS", "WBS");
            Sloupec("Značka", "Znacka");
            Sloupec("Název", "Nazev");
            ColumnRezim = Sloupec("Režim", "TypPozice");
            ColumnZahajeni = Sloupec("Zahájení", "Start");
            ColumnZahajeni2 = Sloupec("Zahájení", "Start");
            Sloupec("Dokončení", "End");
            ColumnTrvani = Sloupec("Trvání", "Duration");
            ColumnZahajeniPlan = Sloupec("Zahájení plán", "StartPuv");
            ColumnDokonceniPlan = Sloupec("Dokončení plán", "EndPuv");
            ColumnZpozdeni = Sloupec("Zpoždění", "Zpozdeni");
            ColumnStav = Sloupec("Stav", "Stav");
            ColumnHotovo = Sloupec("Hotovo", "Hotovo");
            ColumnProstaveno = Sloupec("Proinvestováno", "Prostaveno");
            ColumnFakturovano = Sloupec("Fakturováno", "CenaCerpano");
            ColumnCena = Sloupec("Cena", "Price");
            ColumnCenaEdit = Sloupec("Cena", "Price");
            ColumnNC = Sloupec("NC", "NC");
            ColumnPKV = Sloupec("PKV", "PKV");
        }

        private static string Cesta(string soubor)
        {
            // For soubor "x", the file is "x.txt" in the folder Aspe under the user's roaming
            // application data.
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Aspe", soubor + ".txt");
        }

        /// <summary>Uloží šířky a pořadí sloupců (po řádcích: záhlaví, pořadí, šířka).</summary>
        public void UlozSloupce(string soubor)
        {
            // Any failure is swallowed, and the layout is simply not saved.
            try
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Cesta(soubor)));
                // Lines are written in Columns order, not display order. DisplayIndex and
                // ActualWidth use the current culture, and the same culture is used to parse them
                // when loading.
                System.IO.File.WriteAllLines(Cesta(soubor), Columns.Select(c => c.Header + "\t" + c.DisplayIndex + "\t" + c.ActualWidth));
            }
            catch (Exception) { }
        }

        public void NactiSloupce(string soubor)
        {
            try
            {
                if (!System.IO.File.Exists(Cesta(soubor))) return;
                string[] radky = System.IO.File.ReadAllLines(Cesta(soubor));
                // Extra lines, or extra columns, beyond the shorter of the two lists are ignored.
                for (int i = 0; i < radky.Length && i < Columns.Count; i++)
                {
                    string[] p = radky[i].Split('\t');
                    // Line i applies only to column i, and only while its header text still
                    // matches. Otherwise the column keeps its defaults.
                    if (p.Length == 3 && p[0] == (Columns[i].Header ?? "").ToString())
                    {
                        // DisplayIndex is capped at the last index. A parse error or a negative
                        // value throws and stops loading, but lines already applied stay in
                        // effect.
                        Columns[i].DisplayIndex = Math.Min(int.Parse(p[1]), Columns.Count - 1);
                        Columns[i].Width = new DataGridLength(double.Parse(p[2]));
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
