/*
 * Hosts a history-of-occurrence control in a modal window and reports whether the shown item was
 * changed. The ShowDialog(int, string, int, int) overload builds the control, links it to its data
 * object, loads the data, docks it and opens the window. The window's placement and the control's
 * splitter position live in cfg. Load restores them from the stored configuration, Resize and Move
 * keep the size and position current, and Closing writes them back. The Activated, Load and
 * Closing handlers dereference kontrol, so the overload must create it before the window is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.DatoveZakladny.HistorieVyskytu
{
    public class frmHistorieVyskytu : QuareNia.Tools.AldemexBaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Key under which cfg is read in Load and written in Closing.
        /// </summary>
        private string configName = "dz_configHistorieVyskytu";

        /// <summary>
        /// windowSize reuses Point, with X holding the width and Y the height.
        /// </summary>
        [Serializable]
        struct ConfigHistorieVyskytu
        {
            public bool windowMaximized;
            public Point windowPosition;
            public Point windowSize;
            public int splitterPosition;
        }
        /// <summary>
        /// Initialised in Load, updated by Resize and Move in the normal window state, and saved in
        /// Closing.
        /// </summary>
        ConfigHistorieVyskytu cfg;

        public UserControl.ucHistorieVyskytu kontrol;

        public frmHistorieVyskytu()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Metoda pro vyvoleni dialogu historie vyskytu
        /// </summary>
        /// <param name="iKod">kod polozky v DZ_Navrh</param>
        /// <param name="iZnacka">zacatek indexu polozkoveho rozpoctu</param>
        /// <param name="iDz">databazove zakladny</param>
        /// <param name="ik_pkv">kod oceneni</param>
        /// <returns>true, pokud byla polozka zmenena</returns>
        public bool ShowDialog(int iKod,
            string iZnacka,
            int iDz,
            int ik_pkv
        )
        {
            // Any exception is shown in a message box, and the method then returns false.
            try
            {
                // vytvoreni ovladace
                kontrol = new UserControl.ucHistorieVyskytu();
                kontrol._data = new UserControl.dataHistorieVyskytu();
                ((UserControl.dataHistorieVyskytu)kontrol._data)._hlavni = kontrol as UserControl.ucHistorieVyskytu;
                // The filter settings are initialised for the database before the data are loaded.
                kontrol.ucFiltrSettings1.Init(iDz);
                this.Text = StringResource.GetString("strOccurrenceHistory");
                if (kontrol != null)
                {
                    // nastaveni dat
                    kontrol.NactiDataFlex1(iKod, iZnacka, iDz, ik_pkv);

                    // vyvolani okna
                    kontrol.Dock = DockStyle.Fill;
                    this.Controls.Add(kontrol);
                    // The parameterless base ShowDialog blocks until the window closes, and Load,
                    // Activated and Closing all run during this call.
                    this.ShowDialog();

                    // The data object is asked only after the window has closed, so edits made
                    // while it was open count.
                    if (kontrol._data.boolPolozkaZmenena())
                        return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Source + "\n\n" + e.StackTrace + "\n\n" + e.Message);
            }

            return false;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistorieVyskytu));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "frmHistorieVyskytu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Activated += new System.EventHandler(this.frmHistorieVyskytu_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHistorieVyskytu_Closing);
            this.Load += new System.EventHandler(this.frmHistorieVyskytu_Load);
            this.Move += new System.EventHandler(this.frmHistorieVyskytu_Move);
            this.Resize += new System.EventHandler(this.frmHistorieVyskytu_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void frmHistorieVyskytu_Activated(object sender, EventArgs e)
        {
            kontrol.Obarvit();
        }

        private void frmHistorieVyskytu_Closing(object sender, CancelEventArgs e)
        {
            // ulozeni filtru
            try
            {
                // A failure to save the grids is ignored so that the window configuration below is
                // still written.
                kontrol.SaveGrids();
            }
            catch
            {
            }

            // nastaveni
            cfg.windowMaximized = (this.WindowState == FormWindowState.Maximized);
            // Position and size are not set here because Resize and Move already recorded them
            // while the window was in the normal state.
            cfg.splitterPosition = kontrol.SplitterPosition;
            QuareNia.Tools.Konfigurace.ZapisKonfiguraci(configName, cfg, false);
        }

        private void frmHistorieVyskytu_Load(object sender, EventArgs e)
        {
            object o = QuareNia.Tools.Konfigurace.VratKonfiguraci(configName);
            // If nothing is stored, or the stored value is of another type, defaults are taken
            // from the current window instead.
            if (o is ConfigHistorieVyskytu)
            {
                cfg = (ConfigHistorieVyskytu)o;

                // odebrani handleru, aby se nezavolali pri nastavovani
                this.Resize -= new System.EventHandler(this.frmHistorieVyskytu_Resize);
                this.Move -= new System.EventHandler(this.frmHistorieVyskytu_Move);
                try
                {
                    this.Left = cfg.windowPosition.X;
                    this.Top = cfg.windowPosition.Y;
                    this.Width = cfg.windowSize.X;
                    this.Height = cfg.windowSize.Y;
                    if (cfg.windowMaximized)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                }
                finally
                {
                    // Runs even if applying the geometry throws, so the tracking handlers are
                    // always reattached.
                    this.Resize += new System.EventHandler(this.frmHistorieVyskytu_Resize);
                    this.Move += new System.EventHandler(this.frmHistorieVyskytu_Move);
                }

                kontrol.SplitterPosition = cfg.splitterPosition;
            }
            else
            {
                cfg = new ConfigHistorieVyskytu();
                cfg.windowMaximized = (this.WindowState == FormWindowState.Maximized);
                cfg.windowPosition = new Point(this.Left, this.Top);
                cfg.windowSize = new Point(this.Width, this.Height);

                kontrol.SplitterPosition = kontrol.SplitterPosition;
            }
        }

        private void frmHistorieVyskytu_Resize(object sender, EventArgs e)
        {
            // Only normal-state bounds are kept, so maximizing or minimizing never replaces the
            // size restored on the next load.
            if (this.WindowState == FormWindowState.Normal)
            {
                cfg.windowSize = new Point(this.Width, this.Height);
            }
        }

        private void frmHistorieVyskytu_Move(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                cfg.windowPosition = new Point(this.Left, this.Top);
            }
        }
    }
}
