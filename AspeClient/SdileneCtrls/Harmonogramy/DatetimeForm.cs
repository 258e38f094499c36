using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Maly dialog s kalendarem pro zadani data na casove ose (posun milniku, zmena zacatku nebo
    /// konce prvku, skok na datum). Volajici ho umisti (Top, Left), nastavi SelectedDateTime
    /// a po OK si vybrane datum precte zpet.
    /// </summary>
    public class DatetimeForm : Form
    {
        private MonthCalendar kalendar;
        private Button btnOK;
        private Button btnStorno;

        public DatetimeForm()
        {
            this.kalendar = new MonthCalendar();
            this.btnOK = new Button();
            this.btnStorno = new Button();
            this.SuspendLayout();
            this.kalendar.Location = new Point(0, 0);
            this.kalendar.MaxSelectionCount = 1;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Text = "OK";
            this.btnStorno.DialogResult = DialogResult.Cancel;
            this.btnStorno.Text = "Storno";
            this.Controls.Add(this.kalendar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnStorno);
            Size velikost = this.kalendar.Size;
            this.btnOK.SetBounds(velikost.Width - 2 * 80 - 8, velikost.Height + 4, 80, 23);
            this.btnStorno.SetBounds(velikost.Width - 80 - 4, velikost.Height + 4, 80, 23);
            this.ClientSize = new Size(velikost.Width, velikost.Height + 31);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnStorno;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Vybrane datum (bez casu).
        /// </summary>
        public DateTime SelectedDateTime
        {
            get { return this.kalendar.SelectionStart.Date; }
            set { this.kalendar.SetDate(value); }
        }
    }
}
