/*
 * Hosts a ucSpolecneZP control that fills the whole window and is initialized from the
 * StromCerpani passed in. On closing, the form asks the control to check for unsaved changes and
 * lets its answer decide whether the close goes ahead.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;

namespace AspeClient.modulRealizace.Akce
{
    /// <summary>
    /// Přehled společných zjišťovacích protokolů (akce stromu čerpání PrehledSpolecnychZP): okno s ucSpolecneZP,
    /// napsané podle volajících a jako jeho protějšek frmPrehledSpolecnychFA; při zavření nabídne uložit změny.
    /// </summary>
    public class frmPrehledSpolecnychZP : AspeBaseForm
    {
        private ucSpolecneZP ucSpolecne;
        private IContainer components = null;

        public frmPrehledSpolecnychZP(StromCerpani _hlavni)
        {
            InitializeComponent();

            // v návrháři nejsou data, ovládací prvek se nevytváří
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null) return;

            SuspendLayout();
            ucSpolecne = new ucSpolecneZP(this);
            // _Nacitam stays true through docking, adding and Init, and is cleared only after
            // ResumeLayout.
            ucSpolecne._Nacitam = true;
            ucSpolecne.Dock = DockStyle.Fill;
            Controls.Add(ucSpolecne);
            // Init runs after the control is added to Controls, so it already has this form as its
            // parent.
            ucSpolecne.Init(_hlavni);
            ResumeLayout(false);
            ucSpolecne._Nacitam = false;
        }

        private void frmPrehledSpolecnychZP_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult rslt = ucSpolecne.KontrolaUlozeni(null);
            // okno zůstane otevřené jen při Storno
            if (rslt == DialogResult.Cancel) e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates a container, so components stays null and this
            // check skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only size, name, title and the closing handler. The child control is created in the
        /// constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(685, 485);
            this.Name = "frmPrehledSpolecnychZP";
            this.Text = "Přehled společných ZP";
            this.FormClosing += new FormClosingEventHandler(this.frmPrehledSpolecnychZP_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
