/*
 * A WPF dialog for picking who is responsible for a task or a requested document. It works either
 * with one person or with persons and groups together, depending on the constructor flag. On load
 * it copies the current choice from the DataContext (a TaskBo, TaskReqDocBo or
 * TaskInstanceReqDocBo) into OdpOsoba and OdpovedneOsobyUlohy, then marks the matching list items
 * as Vybrano. Clicks in the grid walk the visual tree to the row's RadioButton or CheckBox and
 * update that working state. OK writes it back through nastav; Storno closes without writing
 * anything.
 */
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.PomocneTridy.OsobySkupinyWindow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace AspeClient.modulWorkflow.Komponenty.Windows
{
    public partial class OsobySkupinyWindow : Window
    {
        /// <summary>
        /// Holds the TaskBo taken from the DataContext in Window_Loaded; nastav writes the chosen
        /// responsibles back into it.
        /// </summary>
        private TaskBo zdroj;

        /// <summary>
        /// True when the dialog picks a single responsible person with radio buttons; false when it
        /// picks persons and groups.
        /// </summary>
        private bool JeToOsoba
        {
            get;
            set;
        }

        private ObservableCollection<UzivatelBo> SeznamUzivatelu
        {
            get;
            set;
        }

        private ObservableCollection<UzivateleSkupinaBo> SeznamSkupin
        {
            get;
            set;
        }

        public UzivatelBo OdpOsoba
        {
            get;
            set;
        }

        public TaskBo Zdroj
        {
            get { return zdroj; }
            set { zdroj = value; }
        }

        /// <summary>
        /// The dialog's own list of responsible entries, each holding either a person or a group.
        /// Window_Loaded fills it by adding each entry of Zdroj.OdpovedneOsobyUlohy, so adding or
        /// removing here leaves the task's collection untouched until nastav runs.
        /// </summary>
        public ObservableCollection<TaskOdpOsobyBo> OdpovedneOsobyUlohy
        {
            get;
            set;
        } = new ObservableCollection<TaskOdpOsobyBo>();

        public OsobySkupinyWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The resource flag is set to the opposite of nastavOdpOsobu. In single-person mode it is
        /// false, so clicks select through radio buttons. In person/group mode it starts true, so
        /// the person list uses checkboxes. Groups are loaded only in person/group mode, so
        /// SeznamSkupin stays null otherwise.
        /// </summary>
        public OsobySkupinyWindow(bool nastavOdpOsobu)
        {
            InitializeComponent();
            JeToOsoba = nastavOdpOsobu;
            (this.Resources["PrepinacJeToOsoba"] as PrepinacOsoby).JeToOsoba = !JeToOsoba;
            SeznamUzivatelu = DataHolder.VratSeznamUzivatelu();
            if (!JeToOsoba)
            {
                SeznamSkupin = KomunikacniKontejner.VratSeznamSkupinAspe();
            }
        }

        /// <summary>
        /// Marks only the first user whose Kod matches and stops there; an unknown code changes
        /// nothing.
        /// </summary>
        private void najdiAVyberOsobu(int kodOsoby)
        {
            foreach (UzivatelBo u in SeznamUzivatelu)
            {
                if (u.Kod == kodOsoby)
                {
                    u.Vybrano = true;
                    return;
                }
            }
        }

        private void najdiAVyberSkupinu(int kodSkupiny)
        {
            foreach (UzivateleSkupinaBo s in SeznamSkupin)
            {
                if (s.Kod == kodSkupiny)
                {
                    s.Vybrano = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Depth-first search below parent. The return after a RadioButton ends only the current
        /// level, so an ancestor's loop still continues into later siblings. For a group radio on a
        /// TaskBo, the existing group entry is removed before the new one is added, so a group pick
        /// replaces the earlier one. Any other radio sets OdpOsoba instead.
        /// </summary>
        private void najdiRadioAZaskrtniho(DependencyObject parent)
        {
            if (parent == null)
            {
                return;
            }
            int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is RadioButton)
                {
                    RadioButton radio = child as RadioButton;
                    radio.IsChecked = true;
                    UzivateleSkupinaBo skupina = radio.DataContext as UzivateleSkupinaBo;
                    if (skupina != null)
                    {
                        if (DataContext is TaskBo)
                        {
                            odeberSkupinuZOdpovednychOsob();
                            pridejSkupinuDoOdpovednychOsob(skupina);
                        }
                    }
                    else
                    {
                        OdpOsoba = radio.DataContext as UzivatelBo;
                    }
                    return;
                }
                najdiRadioAZaskrtniho(child);
            }
        }

        /// <summary>
        /// zmenIsChecked is true when the click landed elsewhere in the row, so the checkbox is
        /// flipped here and its new state is read. It is false for a click on a Rectangle, where
        /// the old state is read instead: for example, IsChecked false with zmenIsChecked false
        /// means the box is turning on, so the user is added. A user is added only when not already
        /// present and removed only when present, and the list changes only for a TaskBo
        /// DataContext.
        /// </summary>
        private void najdiCheckBoxAZaskrtniho(DependencyObject parent, bool zmenIsChecked)
        {
            if (parent == null)
            {
                return;
            }
            int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is CheckBox)
                {
                    CheckBox cb = child as CheckBox;
                    UzivatelBo uzivatelCb = cb.DataContext as UzivatelBo;
                    if (zmenIsChecked)
                    {
                        cb.IsChecked = (!cb.IsChecked); // vypni/zapni, protoze switch, pokud se prekliklo jinam
                    }
                    if (cb.IsChecked == true && zmenIsChecked || cb.IsChecked == false && !zmenIsChecked)
                    {
                        if (!jeUzivUlozenVeSkupine(uzivatelCb))
                        {
                            if (DataContext is TaskBo)
                            {
                                pridejOsobuDoOdpovednychOsob(uzivatelCb);
                            }
                        }
                    }
                    if (cb.IsChecked == false && zmenIsChecked || cb.IsChecked == true && !zmenIsChecked)
                    {
                        if (jeUzivUlozenVeSkupine(uzivatelCb))
                        {
                            if (DataContext is TaskBo)
                            {
                                odeberOsobuZOdpovednychOsob(uzivatelCb);
                            }
                        }
                    }
                    return;
                }
                najdiCheckBoxAZaskrtniho(child, zmenIsChecked);
            }
        }

        private void pridejSkupinuDoOdpovednychOsob(UzivateleSkupinaBo skupina)
        {
            TaskOdpOsobyBo odpSkupina = TaskOdpOsobyBo.VytvorNovy();
            odpSkupina.OdpSkupina = skupina;
            OdpovedneOsobyUlohy.Add(odpSkupina);
        }

        private void pridejOsobuDoOdpovednychOsob(UzivatelBo osoba)
        {
            TaskOdpOsobyBo odpSkupina = TaskOdpOsobyBo.VytvorNovy();
            odpSkupina.OdpOsoba = osoba;
            OdpovedneOsobyUlohy.Add(odpSkupina);
        }

        /// <summary>
        /// Single finds exactly one person entry with a matching Kod. The only caller checks
        /// jeUzivUlozenVeSkupine first, so at least one such entry exists.
        /// </summary>
        private void odeberOsobuZOdpovednychOsob(UzivatelBo osoba)
        {
            TaskOdpOsobyBo odpSkupina = OdpovedneOsobyUlohy.Where(X => X.OdpOsoba.VratDto() != null).Single(X => X.OdpOsoba.Kod == osoba.Kod);
            OdpovedneOsobyUlohy.Remove(odpSkupina);
        }

        /// <summary>
        /// Removes only the first entry whose group has a DTO; with nothing to remove the list
        /// stays as it is.
        /// </summary>
        private void odeberSkupinuZOdpovednychOsob()
        {
            if (OdpovedneOsobyUlohy.Count(X => X.OdpSkupina != null) > 0)
            {
                var odpovedneOsobyUlohy = OdpovedneOsobyUlohy.Where(X => X.OdpSkupina.VratDto() != null);
                if (odpovedneOsobyUlohy.Count() > 0)
                {
                    OdpovedneOsobyUlohy.Remove(odpovedneOsobyUlohy.First());
                }
            }
        }

        /// <summary>
        /// An entry counts as a person entry when OdpOsoba.VratDto() is non-null. Presence is then
        /// decided by comparing Kod.
        /// </summary>
        private bool jeUzivUlozenVeSkupine(UzivatelBo u)
        {
            return OdpovedneOsobyUlohy.Where(X => X.OdpOsoba.VratDto() != null).Any(X => X.OdpOsoba.Kod == u.Kod);
        }


        /// <summary>
        /// Clears every Vybrano flag first, so a switch between the person and group lists leaves
        /// no stale marks. It then marks the single OdpOsoba, or every person and group held in
        /// OdpovedneOsobyUlohy.
        /// </summary>
        private void najdiAVyberVseznamu()
        {
            SeznamUzivatelu.ToList().ForEach(X => X.Vybrano = false);
            if (SeznamSkupin != null)
            {
                SeznamSkupin.ToList().ForEach(X => X.Vybrano = false);
            }
            if (JeToOsoba)
            {
                UzivatelBo o = OdpOsoba;
                if (o != null)
                {
                    najdiAVyberOsobu(o.Kod);
                }
            }
            else
            {
                foreach (var o in OdpovedneOsobyUlohy)
                {
                    if (o.OdpOsoba.VratDto() != null)
                    {
                        najdiAVyberOsobu(o.OdpOsoba.Kod);
                    }
                    if (o.OdpSkupina.VratDto() != null)
                    {
                        najdiAVyberSkupinu(o.OdpSkupina.Kod);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the responsible person according to the DataContext type. Any type other than the
        /// first two is treated as TaskInstanceReqDocBo.
        /// </summary>
        private UzivatelBo vratOdpOsobu()
        {
            if (DataContext is TaskBo)
            {
                return (DataContext as TaskBo).OdpOsoba;
            }
            else if (DataContext is TaskReqDocBo)
            {
                return (DataContext as TaskReqDocBo).OdpOsobaDef;
            }
            else
            {
                return (DataContext as TaskInstanceReqDocBo).OdpOsobaDef;
            }
        }

        /// <summary>
        /// Climbs the visual parents until it reaches a DataGridCellsPanel. It returns null when
        /// the top of the tree is reached first, and the search helpers return at once on null.
        /// </summary>
        private DataGridCellsPanel najdiDataGridCellsPanelVeStromuUI(UIElement elem)
        {
            while ((elem as DataGridCellsPanel == null))
            {
                elem = VisualTreeHelper.GetParent(elem) as UIElement;
                if (elem == null)
                {
                    break;
                }
            }
            return elem as DataGridCellsPanel;
        }

        /// <summary>
        /// Only a TaskBo receives the whole responsible list; the two document types keep just one
        /// person, in OdpOsobaDef.
        /// </summary>
        private void nastav()
        {
            if (DataContext is TaskBo)
            {
                Zdroj.NastavOdpOsoby(OdpovedneOsobyUlohy);
                Zdroj.OdpOsoba = OdpOsoba;
            }
            else if (DataContext is TaskReqDocBo)
            {
                (DataContext as TaskReqDocBo).OdpOsobaDef = OdpOsoba;
            }
            else
            {
                (DataContext as TaskInstanceReqDocBo).OdpOsobaDef = OdpOsoba;
            }
        }

        /// <summary>
        /// Must run before any click handling, because the helpers rely on OdpovedneOsobyUlohy,
        /// OdpOsoba and Zdroj being set here. The grid always starts on the user list.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is TaskBo)
            {
                Zdroj = DataContext as TaskBo;
                OdpovedneOsobyUlohy.Clear();
                foreach (var o in Zdroj.OdpovedneOsobyUlohy)
                {
                    OdpovedneOsobyUlohy.Add(o);
                }
                OdpOsoba = Zdroj.OdpOsoba;
            }
            else
            {
                OdpOsoba = (DataContext is TaskReqDocBo) ? (DataContext as TaskReqDocBo).OdpOsobaDef : (DataContext as TaskInstanceReqDocBo).OdpOsobaDef;
            }
            najdiAVyberVseznamu();
            (this.Resources["GridItemsSource"] as GridItemsSource).ItemsSource = SeznamUzivatelu;
            if (JeToOsoba)
            {
                (this.Resources["PrepinacVyberOsob"] as PrepinacVyberOsob).VybranoOsoby = false;
                (this.Resources["PrepinacVyberSkupin"] as PrepinacVyberSkupin).VybranoSkupiny = false;
            }
            else
            {
                (this.Resources["PrepinacVyberOsob"] as PrepinacVyberOsob).VybranoOsoby = true;
                (this.Resources["PrepinacVyberSkupin"] as PrepinacVyberSkupin).VybranoSkupiny = false;
            }
        }

        /// <summary>
        /// Setting ItemsSource to null before assigning the new list forces the grid to rebind when
        /// the source changes. The person or group choice also switches the radio/checkbox flag
        /// that the click handler reads.
        /// </summary>
        private void chbSkupOs_Checked(object sender, RoutedEventArgs e)
        {
            if ((sender as RadioButton).IsChecked != null)
            {
                (this.Resources["GridItemsSource"] as GridItemsSource).ItemsSource = null;
                if ((this.Resources["PrepinacVyberOsob"] as PrepinacVyberOsob).VybranoOsoby.Value) //jde to o osoby
                {
                    (this.Resources["PrepinacJeToOsoba"] as PrepinacOsoby).JeToOsoba = true;
                    (this.Resources["GridItemsSource"] as GridItemsSource).ItemsSource = SeznamUzivatelu;
                }
                else
                {
                    (this.Resources["PrepinacJeToOsoba"] as PrepinacOsoby).JeToOsoba = false;
                    (this.Resources["GridItemsSource"] as GridItemsSource).ItemsSource = SeznamSkupin;
                }
            }
            // Re-marks the selection, because the newly shown list may carry Vybrano flags from an
            // earlier view.
            najdiAVyberVseznamu();
            (this.Resources["PrepinacZobrazVyber"] as PrepinacVyber).ZobrazVyber = true;
        }

        /// <summary>
        /// A click on a Rectangle goes to the checkbox logic with the state not yet flipped. Any
        /// other element is resolved to its row's cells panel. There a radio is selected in
        /// single-person mode or for groups, and a checkbox is toggled for persons.
        /// </summary>
        private void dgSeznam_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Rectangle rect = e.OriginalSource as Rectangle;
            if (rect == null)
            {
                var elem = e.OriginalSource as UIElement;
                if (elem == null)
                {
                    return;
                }
                elem = najdiDataGridCellsPanelVeStromuUI(elem);
                if (JeToOsoba)
                {
                    najdiRadioAZaskrtniho(elem);
                }
                else
                {

                    if (!(this.Resources["PrepinacJeToOsoba"] as PrepinacOsoby).JeToOsoba)
                    {
                        najdiRadioAZaskrtniho(elem);
                    }
                    else
                    {
                        najdiCheckBoxAZaskrtniho(elem, true);
                    }
                }
            }
            else
            {
                if (rect.Parent == null)
                {
                    return;
                }
                DataGridCellsPanel dgcp = najdiDataGridCellsPanelVeStromuUI(rect.Parent as UIElement);
                najdiCheckBoxAZaskrtniho(dgcp, false);
            }
        }

        /// <summary>
        /// Commits the working state to the DataContext object before closing.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            nastav();
            this.Close();
        }

        /// <summary>
        /// Closes without calling nastav, so the DataContext object is not updated. For a TaskBo,
        /// OdpovedneOsobyUlohy holds its own entries, so the task's responsible list is left as it
        /// was.
        /// </summary>
        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
