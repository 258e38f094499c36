/*
 * Copies the selected monitoring under a new code and name that the user enters. On load the form
 * reads the first row of modulMonitoringControl.dsZakazka. It shows the source code and name
 * read-only and prefills the editable copy fields with the same values. The copy button is enabled
 * only for a suitable monitoring key. Clicking it passes that key and the edited code and name to
 * kopirujMonitoringJakoMatrici, then closes the form.
 */
namespace AspeClient.modulMonitoring.Akce
{
    using AspeClient.Tools;
    using AspeServer.Interface;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    public class frmMonitoringKopie : AspeBaseForm
    {
        private Label label1;
        private TextBox tbZnackaS;
        private TextBox tbNazevS;
        private TextBox tbNazevK;
        private TextBox tbZnackaK;
        private Label label2;
        private Button btKopie;
        private Button btStorno;
        /// <summary>
        /// Stays null when the form is created by the designer.
        /// </summary>
        private ImodulMonitoring monitoring;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Container components;

        public frmMonitoringKopie()
        {
            this.InitializeComponent();
            // Skipped in the designer, where the module is not available.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMonitoringKopie));
            this.label1 = new Label();
            this.tbZnackaS = new TextBox();
            this.tbNazevS = new TextBox();
            this.tbNazevK = new TextBox();
            this.tbZnackaK = new TextBox();
            this.label2 = new Label();
            this.btKopie = new Button();
            this.btStorno = new Button();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            ((ISupportInitialize) this.errorProvider).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.tbZnackaS, "tbZnackaS");
            this.tbZnackaS.Name = "tbZnackaS";
            this.tbZnackaS.ReadOnly = true;
            resources.ApplyResources(this.tbNazevS, "tbNazevS");
            this.tbNazevS.Name = "tbNazevS";
            this.tbNazevS.ReadOnly = true;
            resources.ApplyResources(this.tbNazevK, "tbNazevK");
            this.tbNazevK.Name = "tbNazevK";
            this.tbNazevK.KeyDown += new KeyEventHandler(this.tbNazevK_KeyDown);
            resources.ApplyResources(this.tbZnackaK, "tbZnackaK");
            this.tbZnackaK.Name = "tbZnackaK";
            this.tbZnackaK.KeyDown += new KeyEventHandler(this.tbZnackaK_KeyDown);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.btKopie, "btKopie");
            this.btKopie.Name = "btKopie";
            this.btKopie.Click += new EventHandler(this.btKopie_Click);
            resources.ApplyResources(this.btStorno, "btStorno");
            this.btStorno.Name = "btStorno";
            this.btStorno.Click += new EventHandler(this.btStorno_Click);
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.btStorno);
            base.Controls.Add(this.btKopie);
            base.Controls.Add(this.tbNazevK);
            base.Controls.Add(this.tbZnackaK);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.tbNazevS);
            base.Controls.Add(this.tbZnackaS);
            base.Controls.Add(this.label1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmMonitoringKopie";
            this.helpProvider.SetShowHelp(this, (bool) resources.GetObject("$this.ShowHelp"));
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.frmMonitoringKopie_Load);
            ((ISupportInitialize) this.errorProvider).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void frmMonitoringKopie_Load(object sender, EventArgs e)
        {
            // Everything starts cleared and copying disabled, so without a selected monitoring the
            // form opens empty.
            this.btKopie.Enabled = false;
            this.tbZnackaS.Text = "";
            this.tbNazevS.Text = "";
            this.tbZnackaK.Text = "";
            this.tbNazevK.Text = "";
            // The key must be greater than 1, not just positive: k_monitoring 1 keeps the button
            // disabled and the fields empty, while 2 enables it.
            if (((modulMonitoringControl.dsZakazka != null) && (modulMonitoringControl.dsZakazka.Tables.Count > 0)) && ((modulMonitoringControl.dsZakazka.Tables[0].Rows.Count > 0) && ((modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"] != DBNull.Value) && (((int) modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"]) > 1))))
            {
                this.btKopie.Enabled = true;
                this.tbZnackaS.Text = modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["m_znacka"].ToString();
                this.tbNazevS.Text = modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["m_nazev"].ToString();
                // The copy fields start with the source code and name, and the user edits them
                // before copying.
                this.tbZnackaK.Text = modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["m_znacka"].ToString();
                this.tbNazevK.Text = modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["m_nazev"].ToString();
            }
        }

        private void btKopie_Click(object sender, EventArgs e)
        {
            // Rechecks the shared data set at click time; unlike load, this accepts any non-DBNull
            // key.
            if (((modulMonitoringControl.dsZakazka != null) && (modulMonitoringControl.dsZakazka.Tables.Count > 0)) && ((modulMonitoringControl.dsZakazka.Tables[0].Rows.Count > 0) && (modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"] != DBNull.Value)))
            {
                this.monitoring.kopirujMonitoringJakoMatrici((int) modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"], this.tbZnackaK.Text, this.tbNazevK.Text);
            }
            // The form closes whether or not the copy was requested.
            base.Close();
        }

        private void btStorno_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void tbNazevK_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace clears the whole name instead of deleting a single character.
            if (e.KeyCode == Keys.Back)
            {
                this.tbNazevK.Text = string.Empty;
            }
        }

        private void tbZnackaK_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace in the code field clears both the code and the name.
            if (e.KeyCode == Keys.Back)
            {
                this.tbZnackaK.Text = string.Empty;
                this.tbNazevK.Text = string.Empty;
            }
        }
    }
}
