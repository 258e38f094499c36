/*
 * Runs an integrity check of the monitoring currently selected in the shared order data set and
 * shows the resulting log in a rich text box. The user can save that log as a plain text file. The
 * check reads the monitoring and variant keys from the first row of
 * modulMonitoringControl.dsZakazka. It then looks up the variant's tree key through the monitoring
 * module and passes that key with the monitoring key to MonKontrolaIntegrity.
 */
namespace AspeClient.modulMonitoring.Akce
{
    using AspeClient.Tools;
    using AspeServer;
    using AspeServer.Interface;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Text;
    using System.Windows.Forms;

    public class frmMonKontrolaIntegrity : AspeBaseForm
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private RichTextBox textBox1;
        private Button btKontola;
        private Button btKonec;
        private Button btUlozit;
        /// <summary>
        /// Monitoring module fetched in the constructor; it stays null while the form is open in
        /// the designer.
        /// </summary>
        private ImodulMonitoring monitoring;
        /// <summary>
        /// Variant looked up on each check; only its tree key is used afterwards.
        /// </summary>
        private IVarianta varianta;
        private Container components;

        public frmMonKontrolaIntegrity()
        {
            this.InitializeComponent();
            // A designer host service exists only while the form is edited in the designer, so the
            // module is fetched only at run time.
            if (base.GetService(typeof(IDesignerHost)) == null)
            {
                this.monitoring = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulMonitoring();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMonKontrolaIntegrity));
            this.groupBox1 = new GroupBox();
            this.btKontola = new Button();
            this.groupBox2 = new GroupBox();
            this.btUlozit = new Button();
            this.btKonec = new Button();
            this.textBox1 = new RichTextBox();
            ((ISupportInitialize) this.errorProvider).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.btKontola);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, (bool) resources.GetObject("groupBox1.ShowHelp"));
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.btKontola, "btKontola");
            this.btKontola.Name = "btKontola";
            this.helpProvider.SetShowHelp(this.btKontola, (bool) resources.GetObject("btKontola.ShowHelp"));
            this.btKontola.Click += new EventHandler(this.btKontola_Click);
            this.groupBox2.Controls.Add(this.btUlozit);
            this.groupBox2.Controls.Add(this.btKonec);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, (bool) resources.GetObject("groupBox2.ShowHelp"));
            this.groupBox2.TabStop = false;
            resources.ApplyResources(this.btUlozit, "btUlozit");
            this.btUlozit.Name = "btUlozit";
            this.helpProvider.SetShowHelp(this.btUlozit, (bool) resources.GetObject("btUlozit.ShowHelp"));
            this.btUlozit.Click += new EventHandler(this.btUlozit_Click);
            resources.ApplyResources(this.btKonec, "btKonec");
            this.btKonec.Name = "btKonec";
            this.helpProvider.SetShowHelp(this.btKonec, (bool) resources.GetObject("btKonec.ShowHelp"));
            this.btKonec.Click += new EventHandler(this.btKonec_Click);
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.helpProvider.SetShowHelp(this.textBox1, (bool) resources.GetObject("textBox1.ShowHelp"));
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Name = "frmMonKontrolaIntegrity";
            this.helpProvider.SetShowHelp(this, (bool) resources.GetObject("$this.ShowHelp"));
            ((ISupportInitialize) this.errorProvider).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void btUlozit_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog {
                Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // PlainText writes only the text content and drops any formatting.
                this.textBox1.SaveFile(dialog.FileName, RichTextBoxStreamType.PlainText);
            }
        }

        private void btKonec_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btKontola_Click(object sender, EventArgs e)
        {
            // Both keys stay 0 unless the first row holds a positive value, so a missing table, an
            // empty table, DBNull or a non-positive key all lead to the not-selected message.
            int kodMonitoringu = 0;
            int kodVarianty = 0;
            if (((modulMonitoringControl.dsZakazka != null) && (modulMonitoringControl.dsZakazka.Tables.Count > 0)) && (modulMonitoringControl.dsZakazka.Tables[0].Rows.Count > 0))
            {
                if ((modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"] != DBNull.Value) && (((int) modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"]) > 0))
                {
                    kodMonitoringu = (int) modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"];
                }
                if ((modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_varianta"] != DBNull.Value) && (((int) modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_varianta"]) > 0))
                {
                    kodVarianty = (int) modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_varianta"];
                }
            }
            // Both keys are required: for example, k_monitoring 5 with k_varianta DBNull leaves
            // kodVarianty at 0, and the module is never called.
            if ((kodVarianty == 0) || (kodMonitoringu == 0))
            {
                this.textBox1.Text = StringResource.LoadString("strNeniVybranMonitoring");
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                this.varianta = this.monitoring.VratVariantu(kodVarianty);
                // The check takes the tree key, read through the IRstrom view of the variant,
                // rather than the variant key itself.
                int kodRStrom = ((IRstrom) this.varianta).KodRStrom;
                // Starts with a capacity of 9999 characters; the ref parameter lets the call write
                // into or replace this builder, and its final content is shown.
                StringBuilder sLog = new StringBuilder(0x270f);
                try
                {
                    this.monitoring.MonKontrolaIntegrity(kodRStrom, kodMonitoringu, ref sLog);
                    this.textBox1.Text = sLog.ToString();
                }
                catch (Exception exception)
                {
                    // On failure the localized error text replaces any log, followed by a
                    // separator line and the exception message.
                    this.textBox1.Text = StringResource.LoadString("strPriKontroleChyba");
                    RichTextBox box = this.textBox1;
                    box.Text = box.Text + "\n-------------------------------------\n" + exception.Message;
                }
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
