/*
 * A WPF user control that shows the list of unprocessed running tasks and lets the user act on
 * them. PrenactiSeznam fetches the tasks from KomunikacniKontejner and converts them to
 * RunningTaskBo. It then sets them as the DataContext and restores the highlighted row through the
 * SelectedItemGrid resource. Double-clicking a row opens StartWorkflowWindow modally, and the list
 * is reloaded when that window closes. Dropping a document onto a row stores that row in
 * DataHolder.RefDokItem and hands the work to Hlavni, so Hlavni must be set before any drag
 * reaches the grid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using AspeServer.Interface.SharedDTO;
using System.Windows.Input;
using System.Windows.Media;
using AspeClient.modulWorkflow.Komponenty.Windows;
using AspeClient.modulWorkflow.PomocneTridy;
using AspeClient.modulWorkflow.BussinesObjekty;
using System.Windows.Controls.Primitives;
using AspeClient.modulDMS;

namespace AspeClient.modulWorkflow
{
    /// <summary>
    /// Interaction logic for zpracovaniWorkflow.xaml
    /// </summary>
    public partial class zpracovaniWorkflow : UserControl
    {
        RunningTaskBo _userTask;
       
        /// <summary>
        /// Task whose Kod PrenactiSeznam looks for after a reload; while null, the first row is
        /// highlighted instead.
        /// </summary>
        RunningTaskBo UserTask
        {
            get { return _userTask; }
            set { _userTask = value; }
        }

        public modulWorkflowControl Hlavni { get; set; }

        public zpracovaniWorkflow()
        {
            // In the designer the constructor returns before InitializeComponent, so no grid
            // exists and no handlers are attached.
            if (DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()))
            {
                return;
            }

            InitializeComponent();

            this.dgSeznamUloh.MouseDoubleClick += new MouseButtonEventHandler(DgSeznamUloh_MouseDoubleClick);

            this.dgSeznamUloh.DragEnter += new DragEventHandler(DgSeznamUloh_DragEnter);
            this.dgSeznamUloh.Drop += new DragEventHandler(DgSeznamUloh_Drop);

            this.dgSeznamUloh.MouseLeftButtonUp+=new MouseButtonEventHandler(DgSeznamUloh_MouseLeftButtonUp);          
        }

        private void DgSeznamUloh_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (dgSeznamUloh.SelectedItem != null)
            {
                // Writes the clicked row into the shared DataHolder.RefDokItem slot, the same slot
                // the Drop handler fills.
                DataHolder.RefDokItem = dgSeznamUloh.SelectedItem;
            }
        }

        public void PrenactiSeznam()
        {            
            ObservableCollection<RunningTaskBo> seznam = new ObservableCollection<RunningTaskBo>();
            // Each call builds a new collection from the server list, so the grid is rebound to a
            // fresh list rather than updated in place.
            KomunikacniKontejner.VratSeznamNezpracovanychTasku().ToList<RunningTask_dto>().ForEach(X => { seznam.Add(RunningTaskBo.VytvorZDto(X)); });
            this.DataContext = seznam;

            if (UserTask == null)
            {
                SetFisrtRow();
            }
            else
            {
                // A match is looked up by Kod; if the task is gone, the highlight is left as it
                // was, and Single throws if two rows share that Kod.
                if (seznam.Any(X => X.Kod == UserTask.Kod))
                {
                    SetSelectedRow(seznam.Single(X => X.Kod == UserTask.Kod));
                }
            }
        }

        public void SetFisrtRow()
        {
            // With an empty list nothing is assigned, so the previous highlighted item stays in
            // the resource.
            if (this.DataContext is ObservableCollection<RunningTaskBo> && (this.DataContext as ObservableCollection<RunningTaskBo>).Count > 0)
            {
                (Resources["SelectedItemGrid"] as SelectedItemRT).Selected = (this.DataContext as ObservableCollection<RunningTaskBo>).First();
            }
        }

        public void SetSelectedRow(RunningTaskBo selected)
        {
            (Resources["SelectedItemGrid"] as SelectedItemRT).Selected = selected;
        }

        public void VyberPrvni()
        {
            this.dgSeznamUloh.SelectedIndex = 0;
        }

        public void VyberPosledni()
        {
            // On an empty list this sets index -1, which clears the grid selection.
            this.dgSeznamUloh.SelectedIndex = (this.DataContext as ObservableCollection<RunningTaskBo>).Count - 1;
        }

        public void VyberDalsi()
        {
            // With 5 rows, index 3 moves to 4, while index 4 stays because 4 is not below 5 - 1.
            if (this.dgSeznamUloh.SelectedIndex < (this.DataContext as ObservableCollection<RunningTaskBo>).Count - 1)
            {
                this.dgSeznamUloh.SelectedIndex++;
            }
        }

        public void VyberPredchozi()
        {
            // Stops at the first row, so index 0 is never decremented to -1.
            if (this.dgSeznamUloh.SelectedIndex > 0)
            {
                this.dgSeznamUloh.SelectedIndex--;
            }
        }

        #region EventHandlers

        private void DgSeznamUloh_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = Mouse.DirectlyOver as DependencyObject;
            // Climbs the visual tree from the element under the mouse, so double-clicks on headers
            // or empty space find no cell and open nothing.
            while ((dep != null) && !(dep is DataGridCell))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            if (this.dgSeznamUloh.SelectedItem != null && dep is DataGridCell)
            {
                RunningTaskBo userTask = this.dgSeznamUloh.SelectedItem as RunningTaskBo;

                StartWorkflowWindow oknoZpracovani = new StartWorkflowWindow(userTask);
                // Reloads the list after the dialog closes, so the grid reflects server state
                // after the task was worked on.
                oknoZpracovani.Closed += (s1, e1) =>
                {
                    PrenactiSeznam();

                    oknoZpracovani = null;
                };
                oknoZpracovani.ShowDialog();
            }
            // The event is marked handled even when no window was opened.
            e.Handled = true;
        }

        #endregion

        #region Drag&Drop prilohy
        /// <summary>
        /// Metoda zajisujici vytvoreni prilohy u dat pripravenych v runtask. Vytvoreni kombinace pro aktualni drag&drop dokumentu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgSeznamUloh_Drop(object sender, DragEventArgs e)
        {
            if (DragDropDokumentDto.InProgress)
            {
                // Starts at the parent of the drop target and climbs to the row's
                // DataGridCellsPanel, whose DataContext is the row item.
                DependencyObject obj = (DependencyObject)VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject);
                while (obj != null && !(obj is DataGridCellsPanel))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }

                if (obj != null && (obj as DataGridCellsPanel).DataContext is RunningTaskBo)
                {
                    // The drop target row replaces whatever was stored by the last click, and
                    // Hlavni then works from that stored item.
                    DataHolder.RefDokItem = (obj as DataGridCellsPanel).DataContext;
                    Hlavni.DragDropDokumentu();
                }
            }
        }

        /// <summary>
        /// Povoleni pustit drag&drop dokument na grid pokud je drag&drop zapnut a neni pokus  vytvorit prilohu na zaklade stejneho dokumentu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgSeznamUloh_DragEnter(object sender, DragEventArgs e)
        {
            if (DragDropDokumentDto.InProgress) 
            {
                Hlavni.setZdrojeProDragDropDokumentu();

                // The drop is refused when Hlavni's source check returns true or the dragged data
                // carries no text; otherwise it is offered as a copy.
                if (Hlavni.checkDokumentSource() || !e.Data.GetDataPresent(DataFormats.Text))
                {
                    e.Effects = DragDropEffects.None;
                }
                else
                {
                    e.Effects = DragDropEffects.Copy;
                }
            }
        }
        #endregion     
    }
}
