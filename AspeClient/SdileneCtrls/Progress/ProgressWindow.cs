/*
 * A worker thread reports progress through the interface, and ProgressWindow shows it. Each UI
 * update is sent to the window's thread through VOkne. Storno only sets a volatile flag, which the
 * worker reads through IsAborting. End sets ukonceno and closes the window at once if its handle
 * exists; otherwise OnShown closes it when it appears.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Progress
{
    /// <summary>
    /// Hlášení průběhu práce, která běží v jiném vlákně než okno průběhu.
    /// </summary>
    public interface IProgressCallback
    {
        /// <summary>Začátek práce s rozsahem průběhu.</summary>
        void Begin(int minimum, int maximum);
        /// <summary>Začátek práce bez rozsahu.</summary>
        void Begin();
        void SetRange(int minimum, int maximum);
        void SetText(string text);
        /// <summary>Druhý řádek textu: podrobnost k textu SetText.</summary>
        void SetText2(string text);
        /// <summary>
        /// Sets an absolute position, clamped to the range.
        /// </summary>
        void StepTo(int val);
        /// <summary>
        /// Adds to the current position, clamped to the range.
        /// </summary>
        void Increment(int val);
        /// <summary>True, když uživatel práci přerušil (Storno).</summary>
        bool IsAborting { get; }
        /// <summary>Konec práce: okno průběhu se zavře.</summary>
        void End();
    }

    /// <summary>
    /// Okno průběhu: volající ho otevře ShowDialog a práci pustí ve vlákně poolu, které hlásí průběh
    /// přes IProgressCallback; End okno zavře. InfiniteMode ukazuje běžící pruh bez rozsahu.
    /// </summary>
    public class ProgressWindow : AspeClient.Tools.AspeBaseForm, IProgressCallback
    {
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// Written on the UI thread and read by the worker, hence volatile.
        /// </summary>
        private volatile bool abort;
        private bool infiniteMode;
        /// <summary>
        /// Set by the worker in End and read on the UI thread in OnShown.
        /// </summary>
        private volatile bool ukonceno;

        public ProgressWindow()
        {
            InitializeComponent();
        }

        public bool InfiniteMode
        {
            get { return infiniteMode; }
            set
            {
                infiniteMode = value;
                // Marquee ignores Value; range and step calls still change it.
                progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            }
        }

        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(12, 9);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(368, 32);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 46);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(368, 20);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(305, 74);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Storno";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ProgressWindow
            // 
            this.ClientSize = new System.Drawing.Size(392, 106);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Work does not stop here: the worker must poll IsAborting and call End. Disabling the
            // button makes further clicks do nothing.
            abort = true;
            cancelButton.Enabled = false;
        }

        /// <summary>Spustí akci ve vlákně okna; před vytvořením handle okna se provede hned.</summary>
        private void VOkne(MethodInvoker akce)
        {
            // After disposal, updates are dropped silently.
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // Invoke blocks the worker until the UI thread runs the action; if the window is
                // disposed or its handle destroyed meanwhile, the update is lost.
                try { Invoke(akce); }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }
            else
            {
                akce();
            }
        }

        public void Begin(int minimum, int maximum)
        {
            SetRange(minimum, maximum);
        }

        /// <summary>
        /// Without a range there is nothing to set up.
        /// </summary>
        public void Begin()
        {
        }

        public void SetRange(int minimum, int maximum)
        {
            VOkne(delegate
            {
                progressBar.Minimum = minimum;
                // A maximum below the minimum is raised to it: SetRange(10, 5) gives 10–10, with
                // Value 10.
                progressBar.Maximum = Math.Max(minimum, maximum);
                progressBar.Value = progressBar.Minimum;
            });
        }

        public void SetText(string text)
        {
            // Both text parts are stored outside the label so that either setter shows the latest
            // of both.
            text1 = text;
            VOkne(delegate { label.Text = SpojText(); });
        }

        public void SetText2(string text)
        {
            text2 = text;
            VOkne(delegate { label.Text = SpojText(); });
        }

        private string text1, text2;

        private string SpojText()
        {
            // For text1 "Loading" with text2 empty, the label shows "Loading"; with text2 "row 5",
            // it shows the two on separate lines.
            return string.IsNullOrEmpty(text2) ? text1 : text1 + Environment.NewLine + text2;
        }

        /// <summary>Text okna (lze nastavit i před otevřením).</summary>
        public string sttext
        {
            get { return label.Text; }
            set { SetText(value); }
        }

        /// <summary>Okno nejde přerušit: bez tlačítka Storno.</summary>
        public bool CantClose
        {
            get { return !cancelButton.Visible; }
            set { cancelButton.Visible = !value; }
        }

        public void StepTo(int val)
        {
            // Clamped to the range: with 0–100, StepTo(150) gives 100.
            VOkne(delegate { progressBar.Value = Math.Min(progressBar.Maximum, Math.Max(progressBar.Minimum, val)); });
        }

        public void Increment(int val)
        {
            // With 0–100 and Value 10, Increment(-20) gives 0.
            VOkne(delegate { progressBar.Value = Math.Min(progressBar.Maximum, Math.Max(progressBar.Minimum, progressBar.Value + val)); });
        }

        public bool IsAborting
        {
            get { return abort; }
        }

        public void End()
        {
            // Work that ends before the window is shown closes it as soon as it appears.
            ukonceno = true;
            // Without a handle there is nothing to close yet; OnShown sees ukonceno instead.
            if (IsHandleCreated)
                VOkne(delegate { Close(); });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (ukonceno)
                Close();
        }
    }
}
