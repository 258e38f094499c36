/*
 * Hosts the workflow schema designer cDesigner together with a toolbox of user task types. On the
 * first Loaded event outside design mode, the toolbox list is rebuilt from KomunikacniKontejner's
 * task types. Each entry gets the serialized PathUzivTask resource, and the list is bound to the
 * SeznamUlohDoDesigneru resource. The Loaded handler is then detached. The remaining methods
 * forward schema loading, colour setting and deletion to cDesigner, and a double-click opens the
 * detail window of the item under the cursor while the designer is disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using AspeClient.modulWorkflow.Komponenty.Schema;
using AspeClient.modulWorkflow.PomocneTridy;
using System.Collections.ObjectModel;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeServer.Interface.SharedDTO;
using System.Windows.Markup;

namespace AspeClient.modulWorkflow.Komponenty.Sprava
{
    /// <summary>
    /// Interaction logic for ucSchema.xaml
    /// </summary>
    public partial class ucSchema : UserControl
    {
        /// <summary>
        /// Backing list, created lazily, so Ulohy is never null and keeps one instance across
        /// reloads.
        /// </summary>
        private ObservableCollection<UzivUlohaBo> _ulohy;
        public ObservableCollection<UzivUlohaBo> Ulohy
        {
            get
            {
                if (_ulohy == null)
                    _ulohy = new ObservableCollection<UzivUlohaBo>();
                return _ulohy;
            }
        }
        public ucSchema()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(UcSchema_Loaded);
            
        }
        void UcSchema_Loaded(object sender, RoutedEventArgs e)
        {
            initToolBox();
        }

        internal void NactiSchema()
        {
            cDesigner.nactiSchema();
        }
        internal void NastavBarvu(Brush barva)
        {
            cDesigner.NastavBarvuZToolBaru(barva);
        }
        /// <summary>
        /// Metoda pro nacteni novych pracovnich uloh na toolbar
        /// </summary>
        internal void PrenactiToolBox()
        {
            // Rebuilds the list in place. ItemsSource is then set to null and back to Ulohy,
            // because assigning the same collection again would not make the designer rebind.
            ObservableCollection<TaskType_dto> editovaneUlohy = KomunikacniKontejner.VratSeznamUzivatelskychUloh();
            // Serialized once to a XAML string, and every task gets the same string.
            string path = System.Windows.Markup.XamlWriter.Save(this.Resources["PathUzivTask"]);
            // Cleared first, so a repeated reload replaces the entries instead of appending
            // duplicates.
            Ulohy.Clear();
            foreach (TaskType_dto tt in editovaneUlohy)
            {
                UzivUlohaBo _uloha = UzivUlohaBo.VytvorZDto(tt);
                _uloha.Path = path;
                Ulohy.Add(_uloha);
            }

            ((this.Resources["SeznamUlohDoDesigneru"] as UzivUlohyDesigner).ItemsSource) = null;
            ((this.Resources["SeznamUlohDoDesigneru"] as UzivUlohyDesigner).ItemsSource) = Ulohy;
        }

        internal void SmazItemy()
        {
            cDesigner.DeleteCurrentSelection();
        }

        private void initToolBox()
        {
            // Don't run in design mode
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) 
                return;

            PrenactiToolBox();

            // Limits the toolbox setup to the first load, even if Loaded fires again. In design
            // mode the method returns early, so the handler stays attached.
            this.Loaded -= new RoutedEventHandler(UcSchema_Loaded);
        }

        private void ScrollViewer_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Double-click opens details only while cDesigner is disabled.
            if (!cDesigner.IsEnabled)
            {
                Point pos = e.GetPosition(cDesigner);

                // Bounding-box hit test with inclusive edges. An item at Left 100 with width 50
                // matches X from 100 to 150. An item with no Canvas.Left set yields NaN, so every
                // comparison is false and it never matches.
                IEnumerable<DesignerItem> result = cDesigner.Children.OfType<DesignerItem>().Where(X => Canvas.GetLeft(X) <= pos.X && Canvas.GetLeft(X) + X.ActualWidth >= pos.X && Canvas.GetTop(X) <= pos.Y && Canvas.GetTop(X) + X.ActualHeight >= pos.Y);
                if (result.Count() > 0)
                {
                    // With overlapping items, the first one in Children order wins.
                    result.First().OpenDetailWindow();
                }
            }
        }
    }
}
