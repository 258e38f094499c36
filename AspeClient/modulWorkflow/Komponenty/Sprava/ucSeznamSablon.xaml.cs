/*
 * Code-behind for a WPF user control around the data grid dgSeznamSablon, whose DataContext is
 * treated as an ObservableCollection of WorkflowRow_dto. Selection is set in two ways: through the
 * SelectedItemWF object kept in the control's resources under "SelectedItemGrid", or by moving the
 * grid's SelectedIndex. When the selection changes, the handler reads that resource object and
 * sets the "WFSelectedColor" brush. Pressing Delete forwards the request to the enclosing
 * spravaWorkflow.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AspeClient.modulWorkflow.Komponenty.Sprava
{
    /// <summary>
    /// Interaction logic for ucSeznamSablon.xaml
    /// </summary>
    public partial class ucSeznamSablon : UserControl
    {
        public ucSeznamSablon()
        {
            InitializeComponent();
        }

        public void SetFisrtRow()
        {
            // The DataContext must be that collection type. An empty collection leaves the
            // selection untouched.
            if ((this.DataContext as System.Collections.ObjectModel.ObservableCollection<AspeServer.Interface.SharedDTO.WorkflowRow_dto>).Count > 0)
            {
                // The row is selected by writing to the shared resource object rather than to the
                // grid itself.
                PomocneTridy.SelectedItemWF itemWF = this.Resources["SelectedItemGrid"] as PomocneTridy.SelectedItemWF;
                itemWF.Selected = (this.DataContext as System.Collections.ObjectModel.ObservableCollection<AspeServer.Interface.SharedDTO.WorkflowRow_dto>).First<AspeServer.Interface.SharedDTO.WorkflowRow_dto>();
            }
        }

        public void SetSelectedRow(AspeServer.Interface.SharedDTO.WorkflowRow_dto selected)
        {
            // A null argument keeps the current selection.
            if (selected != null)
            {
                PomocneTridy.SelectedItemWF itemWF = this.Resources["SelectedItemGrid"] as PomocneTridy.SelectedItemWF;
                itemWF.Selected = selected;
            }
        }

        public void VyberPrvni()
        {
            dgSeznamSablon.SelectedIndex = 0;
        }

        public void VyberPosledni()
        {
            // With an empty collection this sets the index to -1, which clears the grid selection.
            dgSeznamSablon.SelectedIndex = (this.DataContext as System.Collections.ObjectModel.ObservableCollection<AspeServer.Interface.SharedDTO.WorkflowRow_dto>).Count - 1;
        }

        public void VyberDalsi()
        {
            // This stops at the last row, so with 5 rows and index 4 nothing changes.
            if (dgSeznamSablon.SelectedIndex < (this.DataContext as System.Collections.ObjectModel.ObservableCollection<AspeServer.Interface.SharedDTO.WorkflowRow_dto>).Count - 1)
            {
                dgSeznamSablon.SelectedIndex = dgSeznamSablon.SelectedIndex + 1;
            }
        }

        public void VyberPredchozi()
        {
            // An index of 0, or -1 when nothing is selected, is left unchanged.
            if (dgSeznamSablon.SelectedIndex > 0)
            {
                dgSeznamSablon.SelectedIndex = dgSeznamSablon.SelectedIndex - 1;
            }
        }

        private void dgSeznamSablon_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Starts from the logical Parent, then walks the visual tree up to the nearest
                // spravaWorkflow ancestor.
                DependencyObject _parent = this.Parent;
                while (!(_parent is spravaWorkflow))
                { _parent = VisualTreeHelper.GetParent(_parent); }
                (_parent as spravaWorkflow).SmazWF();
                // Marking the event handled stops the key event from bubbling further.
                e.Handled = true;
            }
        }

        private void dgSeznamSablon_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The colour follows the resource object's Selected, not the event's added items. Null
            // means nothing is selected, and the brush stays as it is.
            AspeServer.Interface.SharedDTO.WorkflowRow_dto selected = (this.Resources["SelectedItemGrid"] as PomocneTridy.SelectedItemWF).Selected;
            if (selected == null)
            {
                return;
            }
            // Any non-null Smazano value turns the brush red.
            if (selected.Smazano != null)
            {
                this.Resources["WFSelectedColor"] = new SolidColorBrush(Colors.Red);
            }
            else
            {
                this.Resources["WFSelectedColor"] = new SolidColorBrush(Colors.Black);
            }
        }
    }
}
