/*
 * Small fixed-size progress window with a status label above a progress bar; both are public so
 * the caller sets the text and value, and the form only lays them out.
 */
using System.Windows.Forms;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// Ukazatel průběhu přepočtu datové základny (Prepocet): text stavu (label1) a průběh (progressBar1),
    /// které Prepocet sám nastavuje; okno se jen zobrazí a skryje.
    /// </summary>
    public class Ukazatel : QuareNia.Tools.AldemexBaseForm
    {
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.ProgressBar progressBar1;

        public Ukazatel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 36);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 50);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 20);
            // 
            // Ukazatel
            // 
            this.ClientSize = new System.Drawing.Size(384, 82);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Ukazatel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
