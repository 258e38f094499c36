using System;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Základ dialogu číselníku: formulář se stránkou číselníku (pgsCisBs) přes celou plochu.
    /// CloseOnClick: výběr věty (dvojklik, OK) dialog zavře s DialogResult.OK; false nechá
    /// dialog otevřený (číselník otevřený z menu jen k úpravám). Při zavření zastaví moduly
    /// stránek, které na něm leží.
    /// </summary>
    public class frmCisBase : AspeClient.Tools.AspeBaseForm
    {
        private bool _CloseOnClick = true;

        public frmCisBase()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosed += new FormClosedEventHandler(this.frmCisBase_FormClosed);
        }

        [DefaultValue(true)]
        public bool CloseOnClick
        {
            get { return _CloseOnClick; }
            set { _CloseOnClick = value; }
        }

        /// <summary>
        /// Vloží stránku číselníku přes celou plochu formuláře (dialogy bez vlastního návrhu).
        /// </summary>
        protected void VlozStranku(pgsCisBs stranka, string jmeno, string titulek)
        {
            this.SuspendLayout();
            stranka.BackColor = System.Drawing.Color.White;
            stranka.Dock = DockStyle.Fill;
            stranka.Name = jmeno;
            stranka.TabIndex = 0;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.MinimumSize = new System.Drawing.Size(450, 280);
            this.Controls.Add(stranka);
            this.Text = titulek;
            this.ResumeLayout(false);
        }

        private void frmCisBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                pgsCisBs stranka = c as pgsCisBs;
                if (stranka != null && stranka.modulCiselnik != null)
                    stranka.StopModul();
            }
        }
    }
}
