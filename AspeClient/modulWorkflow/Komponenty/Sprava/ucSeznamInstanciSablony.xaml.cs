/*
 * Code-behind for a WPF user control whose constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace AspeClient.modulWorkflow.Komponenty.Sprava
{
    /// <summary>
    /// Interaction logic for ucSeznamInstanciSablony.xaml
    /// </summary>
    public partial class ucSeznamInstanciSablony : UserControl
    {
        public ucSeznamInstanciSablony()
        {
            InitializeComponent();
        }
    }
}
