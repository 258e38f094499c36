using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Spravce
{
    /// <summary>
    /// Okno „čekejte“ nad dlouhou operací správce (založení, aktualizace, obnova databáze
    /// firmy): text v MessageLabel; uživatel ho nezavře, dokud vlákno operace nenastaví
    /// bCanClose a nezavolá Close (to smí i z jiného vlákna).
    /// </summary>
    public class WaitForm : AspeClient.Tools.AspeBaseForm
    {
        public Label MessageLabel;
        /// <summary>Okno se smí zavřít (operace doběhla).</summary>
        public bool bCanClose;

        public WaitForm()
        {
            this.MessageLabel = new Label();
            this.MessageLabel.Dock = DockStyle.Fill;
            this.MessageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.MessageLabel.Name = "MessageLabel";
            this.ClientSize = new Size(360, 90);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Controls.Add(this.MessageLabel);
            this.Name = "WaitForm";
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (!bCanClose)
                e.Cancel = true;
            base.OnClosing(e);
        }

        /// <summary>Zavře okno; z vlákna operace přes vlákno okna.</summary>
        public new void Close()
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(base.Close));
            else
                base.Close();
        }
    }
}
