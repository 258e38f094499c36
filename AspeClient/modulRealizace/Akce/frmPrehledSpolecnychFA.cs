/*
 * Shows a ucSpolecneFA control filling the whole window, created and initialized with the
 * StromFakturace handed to the constructor. When the window is closing, the control's
 * KontrolujAUloz answer decides whether it may close. Dispose releases the components container
 * before the base form is disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using AspeClient.modulRealizace.Controls;


namespace AspeClient.modulRealizace.Akce
{
    public class frmPrehledSpolecnychFA : AspeBaseForm
    {
        private ucSpolecneFA ucSpolecne;
        private IContainer components = null;

        public frmPrehledSpolecnychFA(StromFakturace _hlavni)
        {
            InitializeComponent();

            // In the designer there is no real data, so the editing control is not created or
            // filled there.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null) return;
            
            // Layout stays suspended while the control is created, docked, added and filled, so
            // the form lays it out once when ResumeLayout runs.
            SuspendLayout();
            ucSpolecne = new ucSpolecneFA(this);
            // _Nacitam stays true through Init and is cleared only after layout resumes.
            ucSpolecne._Nacitam = true;
            ucSpolecne.Dock = DockStyle.Fill;
            Controls.Add(ucSpolecne);
            // Init runs only after the control is docked and added to the form's controls.
            ucSpolecne.Init(_hlavni);
            ResumeLayout(false);
            ucSpolecne._Nacitam = false;
        }

        private void frmPrehledSpolecnychFA_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void frmPrehledSpolecnychFA_FormClosing(object sender, FormClosingEventArgs e)
        {
            // KontrolujAUloz is passed null here, and its answer decides whether closing goes
            // ahead.
            DialogResult rslt = ucSpolecne.KontrolujAUloz(null);
            // Only Cancel keeps the window open; any other answer lets it close.
            if (rslt == DialogResult.Cancel) e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires up the FormClosing and FormClosed handlers. The errorProvider, helpProvider and
        /// toolTip used here are not declared in this class, so they come from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // frmPrehledSpolecnychFA
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(685, 485);
            this.Name = "frmPrehledSpolecnychFA";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Přehled společných FA";
            this.toolTip.SetToolTipTitle(this, "");
            this.FormClosing += new FormClosingEventHandler(this.frmPrehledSpolecnychFA_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmPrehledSpolecnychFA_FormClosed);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
