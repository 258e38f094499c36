/*
 * Shows a check result in a modal dialog. ShowTestResultWindow stores a ResultDatasetKontroly and
 * opens the form with ShowDialog. The Activated handler then passes that stored dataset to the
 * embedded ucTestResult. The field must be set before the form is shown, because Activated reads
 * it while the dialog is open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using AspeClient;
using AspeClient.Tools;
using AspeShared.Vypocet_KVSR;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.TestVzorcu
{
    public class frmTestResult : AspeClient.Tools.AspeBaseForm
    {
        private ucTestResult ucTestResult1;
        private System.ComponentModel.Container components = null;

        private ResultDatasetKontroly _dsResult;


        /// <summary>
        /// konstruktor objketu
        /// </summary>
        public frmTestResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cleanup any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTestResult));
            this.ucTestResult1 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.TestVzorcu.ucTestResult();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucTestResult1
            // 
            resources.ApplyResources(this.ucTestResult1, "ucTestResult1");
            this.ucTestResult1.Name = "ucTestResult1";
            this.toolTip.SetToolTipTitle(this.ucTestResult1, resources.GetString("ucTestResult1.ToolTipTitle"));
            // 
            // frmTestResult
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ucTestResult1);
            this.Name = "frmTestResult";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Activated += new System.EventHandler(this.frmTestResult_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region ****  PUBLIC  ****
        /// <summary>
        /// Zobrazit okno pro testovací režim
        /// </summary>
        /// <param name="dsko"></param>
        public void ShowTestResultWindow (ResultDatasetKontroly dsko)
        {
            _dsResult = dsko;
            // ShowDialog blocks until the form closes, and Activated fires during that time, so
            // _dsResult is assigned before this call.
            this.ShowDialog();
        }

        #endregion



        #region events
        private void frmTestResult_Activated(object sender, System.EventArgs e)
        {
            // Activated can fire again each time the form regains focus, so Init may run several
            // times on the same dataset.
            ucTestResult1.Init(_dsResult);
        }
        #endregion
    }
}
