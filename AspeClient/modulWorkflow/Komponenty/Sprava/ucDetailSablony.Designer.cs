using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.Komponenty.Windows;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;

namespace AspeClient.modulWorkflow.Komponenty.Sprava
{
    /// <summary>
    /// Interaction logic for ucDetailSablony.xaml
    /// </summary>
    public partial class ucDetailSablony : UserControl
    {
        public TaskBo VybrannyTask { get; set; }
        public bool JeZapnutePrenacitani { get; set; } = true;

        public ucDetailSablony()
        {
            InitializeComponent();
        }
        public void Prenacti(WorkflowBo detail)
        {
            JeZapnutePrenacitani = false;
            this.DataContext = detail;

            if (VybrannyTask != null)
            {
                TaskBo detailTask = (dgSeznamUloh.ItemsSource as ObservableCollection<TaskBo>).SingleOrDefault(X => X.Kod.Equals(VybrannyTask.Kod));

                if (detailTask != null)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.dgSeznamUloh.SelectedItem = detailTask;

                    }));
                }
            }

            JeZapnutePrenacitani = true;
        }
        /// <summary>
        /// Pri precteni sablony odpoji cmb Tabulky aby se pri nstaveni Combo uz nezavolal cmbTabulky_SelectionChanged
        /// </summary>
        public void odpojCombo()
        {
            cbTabulky.SelectionChanged -= cbTabulky_SelectionChanged;
        }
        // pripoji combo po precteni sablony
        public void pripojCombo()
        {
            cbTabulky.SelectionChanged += cbTabulky_SelectionChanged;
        }
        /// <summary>
        /// Provede nastaveni pro zobrazeni detailu tasku z Gridu Seznam Uloh a zobrazi Okneni
        /// </summary>
        private void provedNastaveniProDetailTasku()
        {
            VybrannyTask = dgSeznamUloh.SelectedItem as TaskBo;

            DesignItemWindow designItemWindow = new DesignItemWindow(VybrannyTask.TypUlohy.JeAutomaticka);
            ElementHost.EnableModelessKeyboardInterop(designItemWindow);
            designItemWindow.Closed += (ss, ee) =>
            {
                WorkflowBo detail = this.DataContext as WorkflowBo;

                this.DataContext = null;
                this.DataContext = detail;
            };
            designItemWindow.DataContext = VybrannyTask;
            designItemWindow.Show();
        }

        #region Eventy

        /// <summary>
        /// Pøi zmìnì AktivníDokument v Detailu Workflow si zapamatuje který Task je vybraný
        /// </summary>
        private void dgSeznamUloh_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(e.Source is DataGrid)) return;

            if (e.AddedItems.Count != 0)
            {
                VybrannyTask = e.AddedItems[0] as TaskBo;
            }

            e.Handled = true;
        }
        /// <summary>
        /// Pøi dvojím kliknutí na Task v Seznam Uloh otevøe detail vybraného tasku
        /// </summary>
        private void dgSeznamUloh_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if ((e.OriginalSource is TextBlock) && ((e.OriginalSource as TextBlock).Parent is DataGridCell))
            {
                if (dgSeznamUloh.SelectedItem != null)
                {
                    provedNastaveniProDetailTasku();
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Zmìní data v detailu workflow pøi výbìru jiné tabulky
        /// </summary>
        private void cbTabulky_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(e.Source is ComboBox)) return;

            if (cbTabulky.IsLoaded && JeZapnutePrenacitani && this.DataContext is WorkflowBo)
            {
                if (e.AddedItems.Count != 0)
                {
                    (this.DataContext as WorkflowBo).Tabulka = e.AddedItems[0] as TabulkaBo;
                }
            }

            e.Handled = true;
        }
        /// <summary>
        /// Tlaèítko pro zobrazení okna pro výbìr odpovìdné skupiny
        /// </summary>
        private void btnOdpOsobaSkupina_Click(object sender, RoutedEventArgs e)
        {
            int x = -1;
            int.TryParse((sender as Button).Tag.ToString(), out x);
            OsobySkupinyWindow osobySkupinyWindow = new OsobySkupinyWindow(x == 1 ? true : false);
            osobySkupinyWindow.Closed += (ss, ee) =>
            {
                WorkflowBo detail = this.DataContext as WorkflowBo;

                this.DataContext = null;
                this.DataContext = detail;
            };
            osobySkupinyWindow.DataContext = (this.DataContext as WorkflowBo).SeznamUloh.SingleOrDefault(X => X.TypUlohy.Znacka == PomocneEnumy.TypyUlohy.START.ToString());
            osobySkupinyWindow.ShowDialog();
        }

        private void dgSeznamUloh_Loaded(object sender, RoutedEventArgs e)
        {
            if (dgSeznamUloh.HasItems)
            {
                if (VybrannyTask == null)
                {
                    dgSeznamUloh.SelectedIndex = 0;
                    return;
                }

                TaskBo detailTask = (dgSeznamUloh.ItemsSource as ObservableCollection<TaskBo>).SingleOrDefault(X => X.Kod.Equals(VybrannyTask.Kod));

                if (detailTask != null)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.dgSeznamUloh.SelectedItem = detailTask;

                    }));
                }
            }
        }
        #endregion
    }
}
