namespace AspeClient.modulMonitoring.Akce
{
    using AspeClient.Tools;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dotaz při výměně monitoringu zakázky: co s dosavadním zatříděním položek. Vrací OK = zachovat
    /// zatřídění, Yes = zatřídění zrušit, Cancel = monitoring neměnit (tak jej čte modulMonitoringControl).
    /// </summary>
    public class frmMonitoringZmena : AspeBaseForm
    {
        private Label labelDotaz;
        private Button btZachovat;
        private Button btNezachovat;
        private Button btStorno;

        public frmMonitoringZmena()
        {
            InitializeComponent();
        }

        /// <summary>
        /// AcceptButton and CancelButton make Enter choose Zachovat (OK) and Esc choose Storno
        /// (Cancel), matching the results the caller reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDotaz = new Label();
            this.btZachovat = new Button();
            this.btNezachovat = new Button();
            this.btStorno = new Button();
            this.SuspendLayout();
            // 
            // labelDotaz
            // 
            this.labelDotaz.Location = new Point(12, 12);
            this.labelDotaz.Name = "labelDotaz";
            this.labelDotaz.Size = new Size(360, 40);
            this.labelDotaz.Text = "Monitoring zakázky se změní. Má se dosavadní zatřídění položek zachovat?";
            // 
            // btZachovat
            // 
            this.btZachovat.DialogResult = DialogResult.OK;
            this.btZachovat.Location = new Point(12, 60);
            this.btZachovat.Name = "btZachovat";
            this.btZachovat.Size = new Size(115, 23);
            this.btZachovat.Text = "Zachovat";
            // 
            // btNezachovat
            // 
            this.btNezachovat.DialogResult = DialogResult.Yes;
            this.btNezachovat.Location = new Point(135, 60);
            this.btNezachovat.Name = "btNezachovat";
            this.btNezachovat.Size = new Size(115, 23);
            this.btNezachovat.Text = "Nezachovat";
            // 
            // btStorno
            // 
            this.btStorno.DialogResult = DialogResult.Cancel;
            this.btStorno.Location = new Point(258, 60);
            this.btStorno.Name = "btStorno";
            this.btStorno.Size = new Size(115, 23);
            this.btStorno.Text = "Storno";
            // 
            // frmMonitoringZmena
            // 
            this.AcceptButton = this.btZachovat;
            this.CancelButton = this.btStorno;
            this.ClientSize = new Size(385, 95);
            this.Controls.Add(this.labelDotaz);
            this.Controls.Add(this.btZachovat);
            this.Controls.Add(this.btNezachovat);
            this.Controls.Add(this.btStorno);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMonitoringZmena";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResource.LoadString("strZmenaMonitoringu");
            this.ResumeLayout(false);
        }
    }
}
