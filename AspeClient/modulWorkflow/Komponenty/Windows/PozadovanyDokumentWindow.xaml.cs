/*
 * Edits a required-document task, given either as a definition (TaskReqDocBo) or as a desktop
 * instance (TaskInstanceReqDocBo) in DataContext. On Loaded, a definition is kept in RecDok and
 * the window rebinds to what Clonning.Clone returns. An instance is kept in RecDokInstance and
 * stays bound. OK requires a non-blank description, then nastav copies five fields from the bound
 * object into the kept one. The person/group button opens OsobySkupinyWindow on the same context
 * and rebinds afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.PomocneTridy;
using System.Windows.Forms.Integration;

namespace AspeClient.modulWorkflow.Komponenty.Windows
{
    /// <summary>
    /// Interaction logic for PozadovanyDokumentWindow.xaml
    /// </summary>
    public partial class PozadovanyDokumentWindow : Window
    {
        /// <summary>
        /// Non-null only for a definition, and this decides which branch nastav takes.
        /// </summary>
        private TaskReqDocBo RecDok { get; set; }
        /// <summary>
        /// prvek, ktery je otevren z instance v desktopu
        /// </summary>
        private TaskInstanceReqDocBo RecDokInstance { get; set; }

        public PozadovanyDokumentWindow()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PozadovanyDokumentWindow_Loaded);
        }

        private void nastav()
        {
            if (RecDok != null)
            {
                // The object bound after Loaded, whose edited values go back into RecDok.
                TaskReqDocBo tempBo = this.DataContext as TaskReqDocBo;
                RecDok.AutoStart = tempBo.AutoStart;
                RecDok.OdpOsoba = tempBo.OdpOsoba;
                RecDok.OdpOsobaDef = tempBo.OdpOsobaDef;
                RecDok.Popis = tempBo.Popis;
                RecDok.TerminDny = tempBo.TerminDny;
            }
            else
            {
                TaskInstanceReqDocBo tempInstBo = this.DataContext as TaskInstanceReqDocBo;
                RecDokInstance.AutoStart = tempInstBo.AutoStart;
                RecDokInstance.OdpOsoba = tempInstBo.OdpOsoba;
                RecDokInstance.OdpOsobaDef = tempInstBo.OdpOsobaDef;
                RecDokInstance.Popis = tempInstBo.Popis;
                RecDokInstance.TerminDny = tempInstBo.TerminDny;
            }
        }

        private bool validate()
        {
            // Checks the text box itself, not the bound Popis value.
            return !string.IsNullOrWhiteSpace(tbxPopisDok.Text);
        }

        private void PozadovanyDokumentWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // DataContext must be set before the window loads. Anything other than a TaskReqDocBo
            // falls to the instance branch.
            if (this.DataContext is TaskReqDocBo)
            {
                RecDok = this.DataContext as TaskReqDocBo;
                // Edits then land on this object, and RecDok changes only when nastav runs on OK.
                this.DataContext = Clonning.Clone(RecDok);
            }
            else
            {
                RecDokInstance = this.DataContext as TaskInstanceReqDocBo;
            }
        }

        private void btnZavrit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (validate())
            {
                // Setting DialogResult requires the window to have been opened with ShowDialog.
                DialogResult = true;
                nastav();
                Close();
            }
            else
            {
                MessageBox.Show("Není vyplněno pole popis.", "Aldemex");
            }
        }

        private void btnOdpOsobaSkupina_Click(object sender, RoutedEventArgs e)
        {
            int tag = -1;
            // A Tag of "1" passes true. If parsing fails, TryParse leaves 0, so any other value
            // passes false.
            int.TryParse((sender as Button).Tag.ToString(), out tag);
            OsobySkupinyWindow ospw = new OsobySkupinyWindow(tag == 1 ? true : false);
            // Lets the WPF dialog receive keyboard input when hosted from a Windows Forms message
            // loop.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(ospw);
            ospw.Closed += (ss, ee) =>
            {
                // Resetting through null forces every binding to re-read values the child window
                // changed; assigning the same object again would not.
                object puvodniKontext = this.DataContext;
                this.DataContext = null;
                this.DataContext = puvodniKontext;
            };
            // The child works on the same object, so its changes show here after the rebind.
            ospw.DataContext = this.DataContext;
            ospw.ShowDialog();
        }
    }
}
