/*
 * Edits the connector count of a split or join task in the schema designer, plus the minimum count
 * for a join. The one-argument constructor hides the minimum fields. Input is kept to a single
 * digit: KeyDown marks keys other than 1–9 as handled, PreviewTextInput drops non-digits, and
 * TextChanged keeps only the last character. On OK, nastav reads the DesignerItem from
 * DataContext, which must hold a TaskBo. It removes that side's connectors, adds new ones when the
 * count changed, writes Znacka and the Data XML, and has the parent DesignerCanvas reload the
 * schema into its WorkflowBo.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.PomocneEnumy;
using AspeClient.modulWorkflow.Komponenty.Schema;
using AspeServer.Interface.SharedDTO;

namespace AspeClient.modulWorkflow.Komponenty.Windows
{
    /// <summary>
    /// Interaction logic for JoinSplitWindow.xaml
    /// </summary>
    public partial class JoinSplitWindow : Window
    {
        /// <summary>
        /// Count the dialog opened with; new connectors are generated only when the entered count
        /// differs from it.
        /// </summary>
        private int puvodniPocet;
        private int puvodniMinPocet;
        public JoinSplitWindow(int pocet)
        {
            InitializeComponent();
            tbxPocetConnectoru.Text = pocet.ToString();
            puvodniPocet = pocet;
            tbxPocetConnectoru.KeyDown += new System.Windows.Input.KeyEventHandler(tbxPocetConnectoru_KeyDown);
            tbxPocetConnectoru.TextChanged += new System.Windows.Controls.TextChangedEventHandler(TbxPocetConnectoru_TextChanged);
            tbxPocetConnectoru.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(TbxPocetConnectoru_PreviewTextInput);

            tbMinPocet.Visibility = System.Windows.Visibility.Collapsed;
            tbxMinPocet.Visibility = System.Windows.Visibility.Collapsed;
        }

        public JoinSplitWindow(int pocet, int minPocet)
        {
            InitializeComponent();
            tbxPocetConnectoru.Text = pocet.ToString();
            tbxMinPocet.Text = minPocet.ToString();
            puvodniPocet = pocet;
            puvodniMinPocet = minPocet;

            tbxPocetConnectoru.KeyDown += new System.Windows.Input.KeyEventHandler(tbxPocetConnectoru_KeyDown);
            tbxPocetConnectoru.TextChanged += new System.Windows.Controls.TextChangedEventHandler(TbxPocetConnectoru_TextChanged);
            tbxPocetConnectoru.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(TbxPocetConnectoru_PreviewTextInput);

            tbxMinPocet.KeyDown += new System.Windows.Input.KeyEventHandler(tbxPocetConnectoru_KeyDown);
            tbxMinPocet.TextChanged += new System.Windows.Controls.TextChangedEventHandler(TbxPocetConnectoru_TextChanged);
            tbxMinPocet.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(TbxPocetConnectoru_PreviewTextInput);

        }

        private void nastav()
        {
            // The caller must set DataContext to a DesignerItem whose own DataContext is a TaskBo.
            TaskBo task = (DataContext as DesignerItem).DataContext as TaskBo;
            DesignerItem item = DataContext as DesignerItem;
            this.KeyDown -= new System.Windows.Input.KeyEventHandler(tbxPocetConnectoru_KeyDown);
            int pocet = int.Parse(tbxPocetConnectoru.Text);
            // A task whose type mark equals the ROZDĚL name is a split and works on its bottom,
            // output connectors. Any other type is treated as a join on its top, input connectors.
            if (task.TypUlohy.Znacka.Equals(TypyUlohy.ROZDĚL.ToString()))
            {

                item.ProvedOperaciSConnectory(item, ConnectorOrientation.Bottom, OperaceSKonektory.Smaz);
                // A count of 3 gives the mark "< 3".
                task.Znacka = "< " + tbxPocetConnectoru.Text;
                if (puvodniPocet != pocet)
                {
                    // Every new output connector uses the first output listed for the task type.
                    item.pridejVystupniConnectoryProSplit(pocet, task.TypUlohy.SeznamVystupu.First());
                }
                task.Data = String.Format(@"<TASK><OUT>OK</OUT></TASK>");
            }
            else
            {
                item.ProvedOperaciSConnectory(item, ConnectorOrientation.Top, OperaceSKonektory.Smaz);
                // A minimum of 2 gives the mark "2 >".
                task.Znacka =tbxMinPocet.Text+" >" ;
                if (puvodniPocet != pocet)
                {
                    item.pridejVstupniConnectoryProJoin(pocet);
                }
                // A minimum of 2 yields <TASK><JOIN>2</JOIN><OUT>OK</OUT></TASK>.
                task.Data = String.Format(@"<TASK><JOIN>{0}</JOIN><OUT>OK</OUT></TASK>", tbxMinPocet.Text);
            }
                // Reloads the schema from the canvas so the WorkflowBo reflects the changed
                // connectors and task data.
                DesignerCanvas dc = item.Parent as DesignerCanvas;
                dc.prenactiSchemaVBoWF(dc.DataContext as WorkflowBo);
        }

        void tbxPocetConnectoru_KeyDown(object sender, KeyEventArgs e)
        {
            // Only keys 1–9 on the top row or numpad pass, so 0 is rejected along with other keys.
            if ((e.Key >= Key.NumPad1 && e.Key <= Key.NumPad9) || (e.Key >= Key.D1 && e.Key <= Key.D9))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        private void TbxPocetConnectoru_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Tests the last character of the composed text.
            if (!Char.IsDigit(e.Text, e.Text.Length - 1))
            {
                e.Handled = true;
            }
        }

        private void TbxPocetConnectoru_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbx = (TextBox)sender;
            if (!string.IsNullOrWhiteSpace(tbx.Text))
            {
                // Typing 3 into a box holding 2 gives "23", which is cut to "3". Setting Text
                // fires this handler again, but the last character of "3" is still "3", so it
                // settles.
                var x = tbx.Text.Last();
                tbx.Text = x.ToString() ?? "";
                // Selects the digit so the next keystroke replaces it.
                tbx.Select(tbx.Text.Length - 1, 1);
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            nastav();
            // Closes without setting DialogResult.
            Close();
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is written to the task or connectors.
            Close();
        }
    }
}
