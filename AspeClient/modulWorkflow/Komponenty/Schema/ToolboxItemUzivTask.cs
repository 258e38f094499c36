/*
 * Supplies the command handlers for toolbox items that stand for user task types (UzivUlohaBo).
 * New and Edit open a modal UzivTaskToolBoxWindow over a newly created or an existing task, and
 * its Closed event reloads the toolbox. Delete asks for confirmation, removes the task, saves it
 * through KomunikacniKontejner and reloads. Reloading walks up the visual tree to the enclosing
 * ucSchema.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.Komponenty.Windows;
using AspeClient.modulWorkflow.Resources;
using AspeClient.modulWorkflow.Komponenty.Sprava;
using System.Windows.Media;

namespace AspeClient.modulWorkflow.Komponenty.Schema
{
    public class ToolboxItemUzivTask : ToolboxItemBase
    {
        static ToolboxItemUzivTask()
        {

        }

        protected override void Edit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var w = new UzivTaskToolBoxWindow();
            w.Closed += new EventHandler(W_Closed);
            // The task to edit is the DataContext of the Grid the command was raised on, not this
            // item's own.
            w.DataContext = (e.Source as Grid).DataContext;
            // Lets keyboard input reach the WPF window when it is shown from a Windows Forms host.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(w);   
            w.ShowDialog();
        }

        protected override void New_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var w = new UzivTaskToolBoxWindow();
            w.Closed += new EventHandler(W_Closed);
            w.DataContext = UzivUlohaBo.VytvorNovy();
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(w);   
            w.ShowDialog();
        }

        protected override void Smazat_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Delete takes the task from this item's DataContext, unlike Edit.
            UzivUlohaBo u = this.DataContext as UzivUlohaBo;
            try
            {
                if (MessageBox.Show(string.Format(WorkflowStrings.wfStrings_smazatTypUzivUlohy, u.Znacka),WorkflowStrings.Aldemex, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // Remove, then save the DTO, then reload, so the toolbox shows the saved
                    // state; an exception at any step shows an error naming the task's Znacka and
                    // Nazev.
                    u.SmazUlohu();
                    KomunikacniKontejner.ProvedUlozeni(u.VratDto());
                    prenactiToolBox();
                } 
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(WorkflowStrings.wfStrings_userTaskChybaMazani, u.Znacka, u.Nazev), WorkflowStrings.Aldemex);
            }

        }

        protected override void W_Closed(object sender, EventArgs e)
        {
            prenactiToolBox();
        }

        /// <summary>
        /// Climbs visual parents until a ucSchema is found or the root is passed; with no ucSchema
        /// above, nothing is reloaded.
        /// </summary>
        private void prenactiToolBox()
        {
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            while (((parent is ucSchema) == false) && (parent != null))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            if (parent != null)
                (parent as ucSchema).PrenactiToolBox();
        }
       
    }
}
