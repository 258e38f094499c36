using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary>
    /// Okénko s ukazatelem průběhu dlouhé akce (export do Excelu); volající nastavuje progressBar1.
    /// </summary>
    public class Progress : AspeClient.Tools.AspeBaseForm
    {
        public ProgressBar progressBar1;

        public Progress()
        {
            progressBar1 = new ProgressBar();
            progressBar1.Location = new Point(12, 12);
            progressBar1.Size = new Size(360, 23);
            progressBar1.Name = "progressBar1";
            ClientSize = new Size(384, 47);
            Controls.Add(progressBar1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Probíhá export…";
        }
    }
}
