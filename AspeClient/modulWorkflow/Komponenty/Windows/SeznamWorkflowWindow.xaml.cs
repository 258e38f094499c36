/*
 * Shows the workflows returned for a given table and record, and lets the user pick one. On load,
 * the DTOs are wrapped as business objects and bound to the grid. A mouse click in the grid stores
 * a candidate. OK or a double-click copies that candidate into SelectedWF and closes the window,
 * while Storno closes without copying.
 */
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeServer.Interface.SharedDTO;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace AspeClient.modulWorkflow.Komponenty.Windows
{
    public partial class SeznamWorkflowWindow : Window
    {
        public RunningWorkflowBo SelectedWF { get; set; }
        /// <summary>
        /// This is the row last clicked in the grid. It reaches SelectedWF only through
        /// setRunningWF.
        /// </summary>
        private RunningWorkflowBo noveVybranne;

        private string tabulka;

        private int k_vety;


        public SeznamWorkflowWindow(RunningWorkflowBo selected,string _tabulka, int _k_vety)
        {
            InitializeComponent();
            SelectedWF = selected;
            tabulka = _tabulka;
            k_vety = _k_vety;
        }


        private void setRunningWF() {
            // If nothing was clicked, or the clicked row has the same Kod, the previous SelectedWF
            // stays.
            if (noveVybranne != null && (SelectedWF == null || SelectedWF.Kod != noveVybranne.Kod))
            {
                SelectedWF = noveVybranne;
            }
            Close();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            setRunningWF();
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            // SelectedWF keeps the value passed to the constructor.
            Close();
        }

        private void seznamDataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (seznamDataGrid.SelectedItem != null && seznamDataGrid.SelectedItem is RunningWorkflowBo) {
                noveVybranne = seznamDataGrid.SelectedItem as RunningWorkflowBo;
            }
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ObservableCollection<RunningWorkflow_dto> seznam = KomunikacniKontejner.VratSeznamSablonWFPodleTabulky(tabulka,k_vety);
            ObservableCollection<RunningWorkflowBo> seznamWF = new ObservableCollection<RunningWorkflowBo>();
            // Each DTO is converted by RunningWorkflowBo.VytvorZDto, keeping the server's order.
            seznam.ToList().ForEach(X => seznamWF.Add(RunningWorkflowBo.VytvorZDto(X)));
            this.DataContext = seznamWF;
            seznamDataGrid.SelectedItem = this.SelectedWF;

        }

        private void seznamDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            setRunningWF();
        }
    }
}
