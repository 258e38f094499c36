/*
 * Exports a variant's schedule as a bar chart to an EMF metafile file. Init loads the last-used
 * settings and the variant's dates into the dialog. The export button checks the path, stores the
 * settings and calls tiskniDoEMF. Drawing runs in a fixed order: upravDataSet filters the rows and
 * rebuilds them in tree pre-order, then tiskRadku draws each row and advances the shared y cursor
 * tPozice, and then the frame, dependency arrows, footer, header and callouts are layered on top.
 * Each date position on the time axis comes from prepoctiNaPozici, and row centres are recomputed
 * from each row's poradi, which matches the y at which tiskRadku drew that row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;
using AspeClient.Tools;
using System.Data;
using System.IO;
using QuareNia.SdileneCtrls.Harmonogramy;

namespace AspeClient.SdileneCtrls.Harmonogramy.Tisky
{
    /// <summary>
    /// Modal dialog. The caller must call Init with a variant code before showing it, otherwise the
    /// Load handler closes the form at once.
    /// </summary>
    public class TiskDoEmf : Tools.AspeBaseForm
    {
        /// <summary>
        /// Variant being exported. It is set only by Init and is read by most drawing methods for
        /// data, descriptions and the company name, so it must be non-null before export.
        /// </summary>
        AspeServer.Interface.IVarianta var;
        private Button button1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelVystup;
        private Label label1;
        private AspePanel asPanelNastaveniObd;
        private Button button3;
        private Button button4;

        /// <summary>
        /// Row height in metafile units. This initial value is replaced by tiskZjistiParametry with
        /// the font height plus 2 before anything is drawn.
        /// </summary>
        int tVyskaRadku = 10;
        /// <summary>
        /// Left edges of the price, start-date and finish-date columns. The name text runs from 0
        /// to tXCeny, and the finish column ends where the time axis begins.
        /// </summary>
        int tXCeny = 1000;
        int tXTerminZah = 1240;
        int tXTerminDok = 1420;
        /// <summary>
        /// Left edge of the time axis band. The whole drawing is tXHMG + tSirkaHMG wide.
        /// </summary>
        int tXHMG = 1600;
        /// <summary>
        /// Width of the time axis band. tiskZjistiParametry recomputes it from the size slider.
        /// </summary>
        int tSirkaHMG = 1800;
        /// <summary>
        /// Y at which the row area begins. The header is drawn in the band above it, at negative
        /// row offsets from this value.
        /// </summary>
        int tVyskaLoga = 500;
        /// <summary>
        /// Running y of the next row. It starts 6 units below tVyskaLoga and grows by one row
        /// height per drawn row. After the rows it is read by the frame, footer and header code to
        /// find where the body ends.
        /// </summary>
        int tPozice = 506;
        /// <summary>
        /// First day shown on the axis, inclusive.
        /// </summary>
        DateTime tDTStart;
        /// <summary>
        /// Day after the last shown day, so the axis range is half-open.
        /// </summary>
        DateTime tDTEnd;
        Font tFont = new Font("Arial", 24);
        Font tFontBold = new Font("Arial", 24, FontStyle.Bold);
        SolidBrush tBrush = new SolidBrush(Color.Black);
        SolidBrush tBrushRed = new SolidBrush(Color.Red);
        SolidBrush tBrushBlue = new SolidBrush(Color.Blue);
        SolidBrush tBrushGreen = new SolidBrush(Color.Green);
        SolidBrush tBrushGray = new SolidBrush(Color.LightGray);
        /// <summary>
        /// Their alignments are set in tiskZjistiParametry, which must run before any text that
        /// uses them is drawn.
        /// </summary>
        StringFormat sfCenter = new StringFormat();
        StringFormat sfRight = new StringFormat();
        /// <summary>
        /// Horizontal and vertical extent of the arrow that KresliSipkuSem draws from a callout box
        /// to its day cell.
        /// </summary>
        Size sipka = new Size(25, 25);
        Font fPismo = new Font("Arial", 20);
        private Panel groupBox3;
        private Button button5;
        private AspePanel asPanelVel;
        private TrackBar trackBar1;
        private SaveFileDialog saveFileDialog1;
        private AspePanel asPanelNastaveniTisku;
        private TextBoxs.AspeCheckBox chbCinnosti;
        private TextBoxs.AspeCheckBox chbMilniky;
        private TextBoxs.AspeCheckBox chbVazby;
        private TextBoxs.AspeCheckBox chbMesicniSoucty;
        private TextBoxs.AspeCheckBox chbPopisky;
        private Label cislo_sestavy;
        TextBoxs.LookTextBox ucAutoLookSoubor;
        private TableLayoutPanel tableLayoutPanel1;
        private DoubleCalendar.DoubleCalendarPanel doubleCalendarPanel1;

        /// <summary>
        /// The default constructor
        /// </summary>
        public TiskDoEmf()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // The text box is read-only, so the path changes only through the save dialog or the
            // stored setting. The change handler keeps the export button enabled only while the
            // text is non-empty.
            ucAutoLookSoubor.likeTextBox.TextChanged += new EventHandler(textBox1_TextChanged);
            ucAutoLookSoubor.likeTextBox.ReadOnly = true;
        }

        /// <summary>
        /// Cleans up resources being used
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

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required variable for the Windows Forms designer
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Designer-built layout. The output-file panel spans the top of the table, the print
        /// options and period panels share the middle row, and the size slider (40 to 90) spans the
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(TiskDoEmf));
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.Panel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.asPanelVystup = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.ucAutoLookSoubor = new AspeClient.SdileneCtrls.TextBoxs.LookTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.asPanelVel = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.asPanelNastaveniTisku = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbPopisky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbMesicniSoucty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbVazby = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbMilniky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbCinnosti = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelNastaveniObd = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.asPanelVystup.SuspendLayout();
            this.asPanelVel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.asPanelNastaveniTisku.SuspendLayout();
            this.asPanelNastaveniObd.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cislo_sestavy);
            this.groupBox3.Controls.Add(this.button5);
            this.groupBox3.Controls.Add(this.button1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            this.helpProvider.SetShowHelp(this.cislo_sestavy, ((bool)(resources.GetObject("cislo_sestavy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cislo_sestavy, resources.GetString("cislo_sestavy.ToolTipTitle"));
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.button5.Name = "button5";
            this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "*.emf";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            this.saveFileDialog1.FilterIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.asPanelVystup, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.asPanelVel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.asPanelNastaveniTisku, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.asPanelNastaveniObd, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // asPanelVystup
            // 
            this.asPanelVystup.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.asPanelVystup, 2);
            this.asPanelVystup.Controls.Add(this.ucAutoLookSoubor);
            this.asPanelVystup.Controls.Add(this.label1);
            resources.ApplyResources(this.asPanelVystup, "asPanelVystup");
            this.asPanelVystup.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVystup.HeaderHeight = 24;
            this.asPanelVystup.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelVystup.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelVystup.Name = "asPanelVystup";
            this.helpProvider.SetShowHelp(this.asPanelVystup, ((bool)(resources.GetObject("asPanelVystup.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelVystup, resources.GetString("asPanelVystup.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.SdileneCtrls.TextBoxs.LookTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // asPanelVel
            // 
            this.asPanelVel.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.asPanelVel, 2);
            this.asPanelVel.Controls.Add(this.trackBar1);
            resources.ApplyResources(this.asPanelVel, "asPanelVel");
            this.asPanelVel.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVel.HeaderHeight = 24;
            this.asPanelVel.HomeLocation = new System.Drawing.Point(0, 242);
            this.asPanelVel.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelVel.Name = "asPanelVel";
            this.helpProvider.SetShowHelp(this.asPanelVel, ((bool)(resources.GetObject("asPanelVel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelVel, resources.GetString("asPanelVel.ToolTipTitle"));
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.LargeChange = 10;
            this.trackBar1.Maximum = 90;
            this.trackBar1.Minimum = 40;
            this.trackBar1.Name = "trackBar1";
            this.helpProvider.SetShowHelp(this.trackBar1, ((bool)(resources.GetObject("trackBar1.ShowHelp"))));
            this.trackBar1.SmallChange = 5;
            this.trackBar1.TickFrequency = 5;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.toolTip.SetToolTipTitle(this.trackBar1, resources.GetString("trackBar1.ToolTipTitle"));
            this.trackBar1.Value = 40;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // asPanelNastaveniTisku
            // 
            this.asPanelNastaveniTisku.BackColor = System.Drawing.Color.White;
            this.asPanelNastaveniTisku.Controls.Add(this.chbPopisky);
            this.asPanelNastaveniTisku.Controls.Add(this.chbMesicniSoucty);
            this.asPanelNastaveniTisku.Controls.Add(this.chbVazby);
            this.asPanelNastaveniTisku.Controls.Add(this.chbMilniky);
            this.asPanelNastaveniTisku.Controls.Add(this.chbCinnosti);
            resources.ApplyResources(this.asPanelNastaveniTisku, "asPanelNastaveniTisku");
            this.asPanelNastaveniTisku.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelNastaveniTisku.HeaderHeight = 24;
            this.asPanelNastaveniTisku.HomeLocation = new System.Drawing.Point(0, 81);
            this.asPanelNastaveniTisku.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelNastaveniTisku.Name = "asPanelNastaveniTisku";
            this.helpProvider.SetShowHelp(this.asPanelNastaveniTisku, ((bool)(resources.GetObject("asPanelNastaveniTisku.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelNastaveniTisku, resources.GetString("asPanelNastaveniTisku.ToolTipTitle"));
            // 
            // chbPopisky
            // 
            resources.ApplyResources(this.chbPopisky, "chbPopisky");
            this.chbPopisky.Checked = true;
            this.chbPopisky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbPopisky.Name = "chbPopisky";
            this.helpProvider.SetShowHelp(this.chbPopisky, ((bool)(resources.GetObject("chbPopisky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPopisky, resources.GetString("chbPopisky.ToolTipTitle"));
            // 
            // chbMesicniSoucty
            // 
            resources.ApplyResources(this.chbMesicniSoucty, "chbMesicniSoucty");
            this.chbMesicniSoucty.Checked = true;
            this.chbMesicniSoucty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMesicniSoucty.Name = "chbMesicniSoucty";
            this.helpProvider.SetShowHelp(this.chbMesicniSoucty, ((bool)(resources.GetObject("chbMesicniSoucty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbMesicniSoucty, resources.GetString("chbMesicniSoucty.ToolTipTitle"));
            // 
            // chbVazby
            // 
            resources.ApplyResources(this.chbVazby, "chbVazby");
            this.chbVazby.Checked = true;
            this.chbVazby.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbVazby.Name = "chbVazby";
            this.helpProvider.SetShowHelp(this.chbVazby, ((bool)(resources.GetObject("chbVazby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbVazby, resources.GetString("chbVazby.ToolTipTitle"));
            // 
            // chbMilniky
            // 
            resources.ApplyResources(this.chbMilniky, "chbMilniky");
            this.chbMilniky.Checked = true;
            this.chbMilniky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMilniky.Name = "chbMilniky";
            this.helpProvider.SetShowHelp(this.chbMilniky, ((bool)(resources.GetObject("chbMilniky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbMilniky, resources.GetString("chbMilniky.ToolTipTitle"));
            // 
            // chbCinnosti
            // 
            resources.ApplyResources(this.chbCinnosti, "chbCinnosti");
            this.chbCinnosti.Checked = true;
            this.chbCinnosti.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCinnosti.Name = "chbCinnosti";
            this.helpProvider.SetShowHelp(this.chbCinnosti, ((bool)(resources.GetObject("chbCinnosti.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbCinnosti, resources.GetString("chbCinnosti.ToolTipTitle"));
            // 
            // asPanelNastaveniObd
            // 
            this.asPanelNastaveniObd.BackColor = System.Drawing.Color.White;
            this.asPanelNastaveniObd.Controls.Add(this.doubleCalendarPanel1);
            this.asPanelNastaveniObd.Controls.Add(this.button4);
            this.asPanelNastaveniObd.Controls.Add(this.button3);
            resources.ApplyResources(this.asPanelNastaveniObd, "asPanelNastaveniObd");
            this.asPanelNastaveniObd.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelNastaveniObd.HeaderHeight = 24;
            this.asPanelNastaveniObd.HomeLocation = new System.Drawing.Point(197, 81);
            this.asPanelNastaveniObd.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelNastaveniObd.Name = "asPanelNastaveniObd";
            this.helpProvider.SetShowHelp(this.asPanelNastaveniObd, ((bool)(resources.GetObject("asPanelNastaveniObd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelNastaveniObd, resources.GetString("asPanelNastaveniObd.ToolTipTitle"));
            // 
            // doubleCalendarPanel1
            // 
            this.doubleCalendarPanel1.JenMesice = false;
            resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.helpProvider.SetShowHelp(this.doubleCalendarPanel1, ((bool)(resources.GetObject("doubleCalendarPanel1.ShowHelp"))));
            this.doubleCalendarPanel1.ShowText = true;
            this.toolTip.SetToolTipTitle(this.doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.ToolTipTitle"));
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // TiskDoEmf
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TiskDoEmf";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.TiskDoEmf_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TiskDoEmf_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.asPanelVystup.ResumeLayout(false);
            this.asPanelVel.ResumeLayout(false);
            this.asPanelVel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.asPanelNastaveniTisku.ResumeLayout(false);
            this.asPanelNastaveniTisku.PerformLayout();
            this.asPanelNastaveniObd.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Fills the dialog from stored settings, applying each one only if it is present. It then
        /// loads the variant and proposes a period ten days wider on each side than the variant's
        /// start and finish.
        /// </summary>
        public void Init(int kodVarianty)
        {

            object konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HMG_TISK_NAZEV_SOUBORU");
            if (konfig != null)
            {
                ucAutoLookSoubor.likeTextBox.Text = konfig.ToString();            
            }

            // Default used when nothing is stored. A stored value must lie within the slider's 40
            // to 90 range, because TrackBar rejects values outside Minimum and Maximum.
            trackBar1.Value = 55;
            konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HMG_TISK_TRACKBAR");
            if (konfig != null)
            {
                trackBar1.Value = (int)konfig;                 
            }

            // Each stored flag is unboxed as bool, so it must have been written as a bool, as
            // button1_Click does under the same key.
            konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HMG_TISK_CINNOSTI");
            if (konfig != null)
            {
                chbCinnosti.Checked = (bool)konfig;
            }

            konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HMG_TISK_MILNIKY");
            if (konfig != null)
            {
                chbMilniky.Checked = (bool)konfig;
            }

            konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HMG_TISK_VAZBY");
            if (konfig != null)
            {
                chbVazby.Checked = (bool)konfig;
            }

            konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HMG_TISK_POPISKY");
            if (konfig != null)
            {
                chbPopisky.Checked = (bool)konfig;
            }

            konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HMG_TISK_FINPLAN");
            if (konfig != null)
            {
                chbMesicniSoucty.Checked = (bool)konfig;
            }


            // The variant is looked up before its dates are read. The same object later supplies
            // the schedule data, the descriptions and the company name for the header.
            var = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratVariantu(kodVarianty);
            doubleCalendarPanel1.dateTimeOd.Value = ((DateTime)var.VratVlastnost("zahajeni")).AddDays(-10);
            doubleCalendarPanel1.dateTimeDo.Value = ((DateTime)var.VratVlastnost("dokonceni")).AddDays(10);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Export handler. An empty result from ZkontrolujNazevSouboru means the directory part is
        /// missing or does not exist; a message is shown and the dialog stays open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string nazev = ZkontrolujNazevSouboru(ucAutoLookSoubor.likeTextBox.Text);
            if (nazev == "")
            {
                System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strHarmonogramSpatnyNazevSouboru"), "Aspe", MessageBoxButtons.OK);
                return;
            }

            //ULOŽ NASTAVENÍ
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HMG_TISK_NAZEV_SOUBORU", nazev);
            // The settings are written before drawing, under the same keys Init reads, so they are
            // kept for the next opening even if the export itself throws.
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HMG_TISK_TRACKBAR", trackBar1.Value);
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HMG_TISK_CINNOSTI", chbCinnosti.Checked);
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HMG_TISK_MILNIKY", chbMilniky.Checked);
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HMG_TISK_VAZBY", chbVazby.Checked);
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HMG_TISK_POPISKY", chbPopisky.Checked);
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HMG_TISK_FINPLAN", chbMesicniSoucty.Checked);

            // Both dates come from the period panel. tiskniDoEMF treats the second one as
            // inclusive.
            tiskniDoEMF((DateTime)doubleCalendarPanel1.dateTimeOd.Value, (DateTime)doubleCalendarPanel1.dateTimeDo.Value, nazev);
            System.Windows.Forms.MessageBox.Show(string.Format(StringResource.LoadString("strHarmonogramBylUlozenDoSouboru"), nazev));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Turns a path into an .emf file in an existing directory, or returns an empty string when
        /// the directory is missing. A path ending in plan.txt in an existing folder becomes that
        /// folder plus plan.emf. A path ending in a backslash becomes noname.emf in that folder.
        /// </summary>
        private string ZkontrolujNazevSouboru(string nazev)
        {
            FileInfo fi = new FileInfo(nazev);
            if (fi != null && fi.DirectoryName != null && fi.Directory.Exists)
            {
                string d = fi.DirectoryName;
                // The directory name of a drive root already ends with a separator, so one is
                // appended only when it is missing.
                if (!d.Trim().EndsWith("\\")) { d += "\\"; }
                // The current extension is stripped, so .emf replaces it instead of being added
                // after it.
                if (fi.Extension.Length > 0)
                {
                    d += fi.Name.Replace(fi.Extension, "");
                }
                else
                {
                    d += fi.Name;
                }
                if (d.Trim().EndsWith("\\")) { d += "noname"; }
                d += ".emf";
                return d;
            }
            return "";
        }

        /// <summary>
        /// Records the whole drawing into a metafile written to the given path. The form's device
        /// context serves as the reference device for the metafile's resolution and units.
        /// </summary>
        private void tiskniDoEMF(DateTime Od, DateTime Do, string soubor)
        {
            tDTStart = Od;
            // One day is added so the finish date is included. A selection of 31 calendar days
            // gives tDTEnd 31 days after tDTStart, and prepoctiNaPozici divides by that day count.
            tDTEnd = Do.AddDays(1);
            using (Graphics gr = this.CreateGraphics())
            {
                // The device context stays acquired for as long as the metafile is being recorded.
                // The finally block releases it even if drawing throws; until then gr itself
                // cannot be drawn on.
                IntPtr hdc = gr.GetHdc();
                try
                {
                    Metafile gmf = new Metafile(soubor, hdc);
                    // The metafile Graphics is declared after the metafile in the using list, so
                    // it is disposed first. That flushes the recording before the metafile is
                    // closed and written to the file.
                    using (gmf)
                    using (Graphics mg = Graphics.FromImage(gmf))
                    {
                        mg.SmoothingMode = SmoothingMode.AntiAlias;
                        // The parameters must be computed before tiskStromu, because every
                        // position depends on tVyskaRadku and tSirkaHMG.
                        tiskZjistiParametry(mg);
                        tiskStromu(mg);
                    }
                }
                finally
                {
                    gr.ReleaseHdc(hdc);
                }
            }
        }

        /// <summary>
        /// Turns the raw schedule data into the printed row list. It filters rows by type,
        /// completes milestone rows, reattaches children of unprinted tree nodes, rebuilds the data
        /// table in sorted tree pre-order, and adds the level, poradi and cena columns.
        /// </summary>
        private void upravDataSet(DataSet ds)
        {
            // The index advances only when a row is kept, because removing a row moves the next
            // row into the same index.
            int radek = 0;
            while (radek < ds.Tables["data"].Rows.Count)
            {
                DataRow row = ds.Tables["data"].Rows[radek];
                // Types 11 and 12 are always kept. Type 15 is kept only when activities are ticked
                // and type 26 only when milestones are ticked. Every other type is removed.
                if ((((int)row["typ"] != 11) && ((int)row["typ"] != 12))
                    && (((int)row["typ"] != 15) || (!this.chbCinnosti.Checked && ((int)row["typ"] == 15)))
                    && (((int)row["typ"] != 26) || (!this.chbMilniky.Checked && ((int)row["typ"] == 26))))
                {
                    ds.Tables["data"].Rows.Remove(row);
                }
                else
                {
                    radek++;
                }
            }
            ds.AcceptChanges();
            // The order matters. Milestone completion must see the filtered rows, DoplndataProSort
            // copies the names used for sorting, and OdstranSD must reparent nodes before
            // seradData walks the tree.
            ZkompletujMilniky(ds);
            DoplndataProSort(ds);
            OdstranSD(ds);

            ds.AcceptChanges();

            // Empty copy of the data table's schema. seradData fills it in sorted tree order, and
            // it then replaces the original table under the name data.
            DataTable dt1 = ds.Tables["data"].Clone();
            dt1.TableName = "data1";
            ds.Tables.Add(dt1);

            // The walk starts from the first soucet row, which serves as the tree root.
            seradData(ds, ds.Tables["soucet"].Rows[0]);

            ds.Tables.Remove(ds.Tables["data"]);
            ds.Tables["data1"].TableName = "data";

            ds.Tables["data"].Columns.Add("level", typeof(int));
            ds.Tables["data"].Columns.Add("cena", typeof(decimal));
            ds.Tables["data"].Columns.Add("subdodavky", typeof(decimal));
            ds.Tables["data"].Columns.Add("poradi", typeof(int));
            // Row 0 is the root. It gets level 0 and supplies the total price in the footer and
            // the dates in the header.
            ds.Tables["data"].Rows[0]["level"] = 0;
            ds.Tables["data"].Rows[0]["poradi"] = 0;
            // Rows are in pre-order, so a row's parent comes before it and already has its level;
            // a parent at level 1 gives its child level 2.
            for (int i = 1; i < ds.Tables["data"].Rows.Count; i++)
            {
                // poradi equals the row index. The drawing code multiplies it by the row height to
                // recover the row's y.
                ds.Tables["data"].Rows[i]["poradi"] = i;
                DataRow[] rr = ds.Tables["data"].Select("kod_r_strom = " + ds.Tables["data"].Rows[i]["kod_predch_r_strom"]);
                if (rr.Length == 0)
                {
                    // When the direct parent was filtered out, the parent's own k_predch from
                    // soucet is used instead, which climbs one level up the tree.
                    rr = ds.Tables["soucet"].Select("kod = " + ds.Tables["data"].Rows[i]["kod_predch_r_strom"]);
                    rr = ds.Tables["data"].Select("kod_r_strom = " + rr[0]["k_predch"]);
                }
                ds.Tables["data"].Rows[i]["level"] = (int)rr[0]["level"] + 1;

            }
            object obj;
            bool sledovatHGMulCen;
            // If the variant property is not a bool, the flag stays true and the price comes from
            // suma. A false flag takes the price from cena_kc instead.
            obj = var.VratVlastnost("sledovat_HGM_v_mene");
            sledovatHGMulCen = true;
            if (obj is bool)
            {
                sledovatHGMulCen = (bool)obj;
            }
            foreach (DataRow row in ds.Tables["data"].Rows)
            {
                DataRow[] rr = ds.Tables["soucet"].Select("kod = " + row["kod_r_strom"]);

                row["cena"] = sledovatHGMulCen ? rr[0]["suma"] : rr[0]["cena_kc"];
            }

        }

        /// <summary>
        /// For each soucet node without a printed data row, its soucet children are reattached to
        /// that node's parent, so seradData sorts them among that parent's other children. In a
        /// chain A &gt; B &gt; C &gt; D where only A and D are printed, D ends up under A whichever
        /// of B or C is processed first.
        /// </summary>
        private void OdstranSD(DataSet ds1)
        {
            foreach (DataRow dr in ds1.Tables["soucet"].Rows)
            {
                if (ds1.Tables["data"].Select("kod_r_strom = " + dr["kod"]).Length == 0)
                {
                    DataRow[] dr1 = ds1.Tables["soucet"].Select("k_predch = " + dr["kod"]);
                    foreach (DataRow dr2 in dr1)
                    {
                        dr2["k_predch"] = dr["k_predch"];
                    }
                }
            }
        }

        /// <summary>
        /// Copies znacka and nazev from the data rows onto soucet so seradData can sort siblings by
        /// them. Nodes without a data row keep null in both columns.
        /// </summary>
        private void DoplndataProSort(DataSet ds1)
        {
            ds1.Tables["soucet"].Columns.Add("znacka", typeof(string));
            ds1.Tables["soucet"].Columns.Add("nazev", typeof(string));
            foreach (DataRow dr in ds1.Tables["soucet"].Rows)
            {
                DataRow[] dr1 = ds1.Tables["data"].Select(string.Format("kod_r_strom={0}", dr["kod"]));
                if (dr1.Length > 0)
                {
                    dr["znacka"] = dr1[0]["znacka"];
                    dr["nazev"] = dr1[0]["nazev"];
                }
            }
        }

        /// <summary>
        /// For each milestone whose data row exists, its mark, name and date are copied onto that
        /// row, and the date becomes both start and finish. A milestone row whose parent is not
        /// among the data rows is removed instead; this includes parents dropped earlier by the
        /// type filter.
        /// </summary>
        private void ZkompletujMilniky(DataSet ds1)
        {
            if (ds1.Tables.Contains("milniky"))
            {
                foreach (DataRow drMilnik in ds1.Tables["milniky"].Rows)
                {
                    DataRow[] dr1 = ds1.Tables["data"].Select(string.Format("kod_r_strom={0}", drMilnik["rs_kod"]));
                    if (dr1.Length > 0)
                    {
                        DataRow[] dr2 = ds1.Tables["data"].Select(string.Format("kod_r_strom={0}", dr1[0]["kod_predch_r_strom"]));
                        if (dr2.Length > 0)
                        {
                            dr1[0]["znacka"] = drMilnik["znacka"];
                            dr1[0]["nazev"] = drMilnik["nazev"];
                            dr1[0]["zahajeni"] = drMilnik["datum"];
                            dr1[0]["dokonceni"] = drMilnik["datum"];
                        }
                        else
                        {
                            ds1.Tables["data"].Rows.Remove(dr1[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pre-order walk over soucet. It appends the node's data row if one exists, then recurses
        /// into the node's children sorted by znacka and then nazev. Nodes without a data row are
        /// still descended, so their printed descendants are kept.
        /// </summary>
        private void seradData(DataSet ds, DataRow rowSoucet)
        {
            DataRow[] dr = ds.Tables["data"].Select("kod_r_strom = " + rowSoucet["kod"]);
            if (dr.Length > 0)
            {
                ds.Tables["data1"].Rows.Add(dr[0].ItemArray);
            }
            DataRow[] dr1 = ds.Tables["soucet"].Select("k_predch = " + rowSoucet["kod"],"znacka,nazev");
            foreach (DataRow dr2 in dr1)
            {
                seradData(ds, dr2);
            }

        }

        /// <summary>
        /// The slider value is the share of the total width, in percent, given to the time axis. At
        /// 55, tSirkaHMG = 55 * 1600 / 45 = 1955, so the axis takes 1955 of 3555 units, about 55
        /// percent. The slider maximum of 90 keeps the divisor at 10 or more.
        /// </summary>
        private void tiskZjistiParametry(Graphics mg)
        {
            tVyskaRadku = tFont.Height + 2;
            sfCenter.LineAlignment = StringAlignment.Center;
            sfCenter.Alignment = StringAlignment.Center;
            sfRight.LineAlignment = StringAlignment.Center;
            sfRight.Alignment = StringAlignment.Far;
            tSirkaHMG = (trackBar1.Value * tXHMG) / (100 - trackBar1.Value);
        }

        /// <summary>
        /// Draws the header band above tVyskaLoga: the title block, project and variant
        /// descriptions, root dates, column headings and the time scale. It runs after the rows and
        /// the footer, so its grid lines, which reach down to tPozice, are drawn over the bars.
        /// </summary>
        private void tiskZahlavi(Graphics mg, DataSet ds)
        {
            // r is the number of time-scale header rows (2 or 3). jLevel is the finest unit shown:
            // 0 days, 1 months, 2 quarters, 3 years only.
            int r = 2;
            Font fLevel1 = new Font("Arial", 20);
            int jLevel = 3;
            int k1 = tSirkaHMG;
            TimeSpan dd = tDTEnd - tDTStart;
            // Units per day, computed in integer arithmetic. For example, 1955 units over 365 days
            // gives 5.
            float sirkaDne = (int)k1 / dd.Days;
            // Finer units are chosen while a day is wide enough. With 5 units per day and a row
            // height of, say, 39, both 5 * 120 and 5 * 30 exceed 39 but 5 does not. That gives
            // three header rows: years, quarters and months.
            if (sirkaDne * 120 > tVyskaRadku)
            {
                jLevel = 2;
            }
            if (sirkaDne * 30 > tVyskaRadku)
            {
                r = 3;
                jLevel = 1;
            }
            if (sirkaDne > tVyskaRadku)
            {
                jLevel = 0;
            }
            // Clears the header band. It is r + 4 rows high and ends exactly at the top of the row
            // area.
            mg.FillRectangle(Brushes.White, 0, -(r + 4) * tVyskaRadku + tVyskaLoga, tXHMG + tSirkaHMG, (r + 4) * tVyskaRadku);
            Pen pcern = Pens.Gray;
            Font fz = fLevel1;
            Brush bz = Brushes.Gray;

            Font fp = new Font("Arial", 32, FontStyle.Bold);
            Font ff = new Font("Arial", 24);

            string s;
            s = "";
            mg.DrawString("Aspe", fp, Brushes.Black, new Rectangle(80, 10, 200, 80), sfCenter);
            mg.DrawLine(Pens.Black, 10, 100, tXHMG + tSirkaHMG - 10, 100);
            s = StringResource.LoadString("strFirma") + " " + var.VratNazevFirmy();
            mg.DrawString(s, ff, Brushes.Black, new Rectangle(350, 50, tXHMG + tSirkaHMG - 450, 80));
            s = StringResource.LoadString("strDatum") + " " + DateTime.Now.ToString("d").Replace(" ", "") + "   " + StringResource.LoadString("strCas") + " " + DateTime.Now.ToString("T");
            SizeF sz = mg.MeasureString(s, ff);
            mg.DrawString(s, ff, Brushes.Black, new Rectangle(tXHMG + tSirkaHMG - (int)sz.Width - 20, 110, (int)sz.Width + 5, 80));
            mg.DrawString("8.1", ff, Brushes.Black, new Rectangle(80, 110, 100, 80));
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TiskDoEmf));
            mg.DrawImage((Image)(resources.GetObject("logo")), new Rectangle(10, 10, 75, 75));
            // One cell per calendar year in range. tDTEnd is exclusive, so the last year comes
            // from the day before it. Interior boundaries sit at January 1 positions, and the
            // first and last cells are cut at the axis edges.
            for (int rok = tDTStart.Year; rok <= tDTEnd.AddDays(-1).Year; rok++)
            {
                int x = tXHMG;
                int x2 = tSirkaHMG + tXHMG;
                if (tDTStart.Year < rok)
                {
                    x = prepoctiNaPozici(new DateTime(rok, 1, 1), 0);
                }
                if (tDTEnd.Year > rok)
                {
                    x2 = prepoctiNaPozici(new DateTime(rok + 1, 1, 1), 0);
                }
                int y = -(r - 1) * tVyskaRadku;
                mg.DrawString(rok.ToString(), fz, bz,
                    new Rectangle(x, -r * tVyskaRadku + tVyskaLoga, x2 - x, tVyskaRadku + 2), sfCenter);
                if (x2 != tXHMG + tSirkaHMG) mg.DrawLine(pcern, x2, -r * tVyskaRadku + tVyskaLoga, x2, y + tVyskaLoga);
            }
            if (jLevel == 1 || jLevel == 2)
            {
                DateTime datum = new DateTime(tDTStart.Year, 1, 1);
                int i = 1;
                while (tDTEnd > datum)
                {
                    int x = tXHMG;
                    int x2 = tSirkaHMG + tXHMG;
                    if (tDTStart < datum)
                    {
                        x = prepoctiNaPozici(datum, 0);
                    }
                    if (tDTEnd > datum.AddMonths(3))
                    {
                        x2 = prepoctiNaPozici(datum.AddMonths(3), 0);
                    }
                    datum = datum.AddMonths(3);

                    string txt = "I";
                    if (i == 2) txt = "II";
                    if (i == 3) txt = "III";
                    if (i == 4) txt = "IV";
                    i++;
                    if (i > 4) i = 1;

                    if (x2 >= tXHMG)
                    {
                        mg.DrawString(txt, fz, bz,
                            new Rectangle(x, -(r - 1) * tVyskaRadku + tVyskaLoga, x2 - x, tVyskaRadku + 2), sfCenter);
                        int y = -(r - 2) * tVyskaRadku;
                        // When quarters are the finest unit, their separators run down through the
                        // body to the bottom of the footer row.
                        if (jLevel == 2) y = tPozice + tVyskaRadku - tVyskaLoga;
                        if (x2 != tXHMG + tSirkaHMG) mg.DrawLine(pcern, x2, -(r - 1) * tVyskaRadku + tVyskaLoga, x2, y + tVyskaLoga);
                    }
                }
            }
            // Months start from the first day of the start month. At jLevel 1 they take the lowest
            // header row, at jLevel 0 the row above the days. Their separators run down to the
            // bottom of the footer row.
            if (jLevel == 0 || jLevel == 1)
            {
                for (DateTime datum = new DateTime(tDTStart.Year, tDTStart.Month, 1); tDTEnd > datum; datum = datum.AddMonths(1))
                {
                    int x = tXHMG;
                    int x2 = tSirkaHMG + tXHMG;
                    if (tDTStart < datum)
                    {
                        x = prepoctiNaPozici(datum, 0);
                    }
                    if (tDTEnd > datum.AddMonths(1))
                    {
                        x2 = prepoctiNaPozici(datum.AddMonths(1), 0);
                    }
                    int y = -2 * tVyskaRadku;
                    int yc = tPozice + tVyskaRadku - tVyskaLoga;
                    if (jLevel == 1)
                    {
                        y = -1 * tVyskaRadku;
                        yc = tPozice + tVyskaRadku - tVyskaLoga;
                    }
                    mg.DrawString(datum.Month.ToString(), fz, bz,
                        new Rectangle(x, y + tVyskaLoga, x2 - x, tVyskaRadku + 2), sfCenter);
                    if (x2 != tXHMG + tSirkaHMG)
                    {
                        mg.DrawLine(pcern, x2, y + tVyskaLoga, x2, yc + tVyskaLoga);
                    }
                }
            }
            // Day cells are drawn only at the finest level. Their separators run down to the top
            // of the footer row.
            if (jLevel == 0)
            {
                for (DateTime datum = tDTStart; tDTEnd > datum; datum = datum.AddDays(1))
                {
                    int x = tXHMG;
                    int x2 = tSirkaHMG + tXHMG;
                    if (tDTStart < datum)
                    {
                        x = prepoctiNaPozici(datum, 0);
                    }
                    if (tDTEnd > datum.AddDays(1))
                    {
                        x2 = prepoctiNaPozici(datum.AddDays(1), 0);
                    }
                    int y = -1 * tVyskaRadku;
                    int yc = tPozice;
                    mg.DrawString(datum.Day.ToString(), fz, bz,
                        new Rectangle(x, y + tVyskaLoga, x2 - x, tVyskaRadku + 2), sfCenter);
                    if (x2 != tXHMG + tSirkaHMG)
                    {
                        mg.DrawLine(pcern, x2, y + tVyskaLoga, x2, yc);
                    }
                }
            }

            // Outer frame of the header plus the column separators. The finish-date separator
            // spans only the lowest header row, because the dates heading above it spans both date
            // columns.
            mg.DrawLine(Pens.Black, 0, -(r + 4) * tVyskaRadku + tVyskaLoga, tXHMG + tSirkaHMG, -(r + 4) * tVyskaRadku + tVyskaLoga);
            mg.DrawLine(Pens.Black, 0, -(r + 4) * tVyskaRadku + tVyskaLoga, 0, tVyskaLoga);
            mg.DrawLine(Pens.Black, tXHMG + tSirkaHMG, -(r + 4) * tVyskaRadku + tVyskaLoga, tXHMG + tSirkaHMG, tVyskaLoga);

            mg.DrawLine(Pens.Black, 0, -r * tVyskaRadku + tVyskaLoga, tXHMG + tSirkaHMG, -r * tVyskaRadku + tVyskaLoga);
            mg.DrawLine(Pens.Black, tXCeny, -r * tVyskaRadku + tVyskaLoga, tXCeny, tVyskaLoga);
            mg.DrawLine(Pens.Black, tXTerminZah, -r * tVyskaRadku + tVyskaLoga, tXTerminZah, tVyskaLoga);
            mg.DrawLine(Pens.Black, tXTerminDok, -1 * tVyskaRadku + tVyskaLoga, tXTerminDok, tVyskaLoga);
            mg.DrawLine(Pens.Black, tXHMG, -r * tVyskaRadku + tVyskaLoga, tXHMG, tVyskaLoga);
            mg.DrawLine(Pens.Black, tXTerminZah, -1 * tVyskaRadku + tVyskaLoga, tXHMG + tSirkaHMG, -1 * tVyskaRadku + tVyskaLoga);
            if (r == 3)
            {
                mg.DrawLine(Pens.Black, tXHMG, -2 * tVyskaRadku + tVyskaLoga, tXHMG + tSirkaHMG, -2 * tVyskaRadku + tVyskaLoga);
            }


            StringFormat sfR = new StringFormat();
            sfR.LineAlignment = StringAlignment.Center;
            sfR.Alignment = StringAlignment.Far;

            StringFormat sfL = new StringFormat();
            sfL.LineAlignment = StringAlignment.Center;
            sfL.Alignment = StringAlignment.Near;

            // With TELDAREL set, the price column heading is a single duration label, and
            // tiskZapati omits the total price.
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                mg.DrawString("Doba", fLevel1, Brushes.Black,
                 new Rectangle(tXCeny, -2 * tVyskaRadku + 2 + tVyskaLoga, tXTerminZah - tXCeny, tVyskaRadku - 2), sfCenter);
            }
            else
            {
                mg.DrawString(StringResource.LoadString("strCenaSubd"), fLevel1, Brushes.Black,
                   new Rectangle(tXCeny, -2 * tVyskaRadku + 2 + tVyskaLoga, tXTerminZah - tXCeny, tVyskaRadku - 2), sfCenter);
                mg.DrawString(StringResource.LoadString("strTis") + PrechodnaData.mena + " " + StringResource.LoadString("strBezDPH"), fLevel1, Brushes.Black,
                    new Rectangle(tXCeny, -1 * tVyskaRadku + 2 + tVyskaLoga, tXTerminZah - tXCeny, tVyskaRadku - 2), sfCenter);
            }

            mg.DrawString(StringResource.LoadString("strTerminy"), fLevel1, Brushes.Black,
                new Rectangle(tXTerminZah, -2 * tVyskaRadku + 2 + tVyskaLoga, tXHMG - tXTerminZah, tVyskaRadku - 2), sfCenter);
            mg.DrawString(StringResource.LoadString("strZah"), fLevel1, Brushes.Black,
                new Rectangle(tXTerminZah, -1 * tVyskaRadku + 2 + tVyskaLoga, tXTerminDok - tXTerminZah, tVyskaRadku - 2), sfCenter);
            mg.DrawString(StringResource.LoadString("strDok"), fLevel1, Brushes.Black,
               new Rectangle(tXTerminDok, -1 * tVyskaRadku + 2 + tVyskaLoga, tXHMG - tXTerminDok, tVyskaRadku - 2), sfCenter);


            mg.DrawString(StringResource.LoadString("strZakazka"), tFontBold, Brushes.Black,
                   new Rectangle(5, -(r + 2) * tVyskaRadku + tVyskaLoga, 400, tVyskaRadku));
            mg.DrawString(StringResource.LoadString("strVarianta"), tFontBold, Brushes.Black,
                  new Rectangle(5, -(r + 1) * tVyskaRadku + tVyskaLoga, 400, tVyskaRadku));
            mg.DrawString(((var.Parent as AspeServer.Interface.IZakazka).VratPopisDoStromu()), tFont, Brushes.Black,
                  new Rectangle(200, -(r + 2) * tVyskaRadku + tVyskaLoga, 1800, tVyskaRadku));
            mg.DrawString(var.VratPopisDoStromu(), tFont, Brushes.Black,
                  new Rectangle(200, -(r + 1) * tVyskaRadku + tVyskaLoga, 1800, tVyskaRadku));

            // The start and finish shown beside the descriptions are those of row 0, the tree
            // root.
            DateTime zah = (DateTime)ds.Tables["data"].Rows[0]["zahajeni"];
            DateTime dok = (DateTime)ds.Tables["data"].Rows[0]["dokonceni"];
            mg.DrawString(StringResource.LoadString("strZahajeni"), tFontBold, Brushes.Black,
                  new Rectangle(tXHMG + tSirkaHMG - 450, -(r + 2) * tVyskaRadku + tVyskaLoga, 250, tVyskaRadku), sfR);
            mg.DrawString(StringResource.LoadString("strDokonceni"), tFontBold, Brushes.Black,
                 new Rectangle(tXHMG + tSirkaHMG - 450, -(r + 1) * tVyskaRadku + tVyskaLoga, 250, tVyskaRadku), sfR);
            mg.DrawString(zah.ToString("d").Replace(" ", ""), tFont, Brushes.Black,
                  new Rectangle(tXHMG + tSirkaHMG - 200, -(r + 2) * tVyskaRadku + tVyskaLoga, 200, tVyskaRadku), sfL);
            mg.DrawString(dok.ToString("d").Replace(" ", ""), tFont, Brushes.Black,
                 new Rectangle(tXHMG + tSirkaHMG - 200, -(r + 1) * tVyskaRadku + tVyskaLoga, 200, tVyskaRadku), sfL);

            // The title is centred across the full width. The period below it is printed as an
            // inclusive range, so the day before tDTEnd is shown as the end.
            mg.DrawString(StringResource.LoadString("strRadkovyHarmonogramStavby"), fp, Brushes.Black, new Rectangle(0, (int)(-(r + 3.5) * tVyskaRadku) + tVyskaLoga, tXHMG + tSirkaHMG, 2 * tVyskaRadku), sfCenter);
            mg.DrawString(tDTStart.ToString("d").Replace(" ", "") + " - " + tDTEnd.AddDays(-1).ToString("d").Replace(" ", ""), tFont, Brushes.Black, new Rectangle(0, -(r + 1) * tVyskaRadku + tVyskaLoga, tXHMG + tSirkaHMG, tVyskaRadku), sfCenter);

        }

        /// <summary>
        /// Loads and prepares the schedule data, draws each row, and then draws the remaining
        /// layers in order: frame, dependencies, footer, header, callouts. The footer and header
        /// read tPozice, so they must follow the rows. Callouts come last so that they lie on top.
        /// </summary>
        private void tiskStromu(Graphics mg)
        {
            Cursor.Current = Cursors.WaitCursor;
            System.Data.DataSet ds = var.VratVlastnosti("kod", ((int)VlastnostiRozpoctu.KOD_PRVKU_PRO_HARMONOGRAM).ToString());
            System.Data.DataSet ds1 = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet().VratDataProHarmonogram(ds.Tables[0], (byte)AspeServer.Interface.ETypUsporadani.PodleStrom);
            ds1.Tables.Add(var.KompletSouctyRstrom());
            // The appended sums table must be named soucet, because upravDataSet and its helpers
            // look it up by that name.
            ds1.Tables[ds1.Tables.Count - 1].TableName = "soucet";
            upravDataSet(ds1);

            // White background for the body, from the top of the metafile down to 12 units below
            // the last row.
            mg.FillRectangle(Brushes.White, 0, 0, tXHMG + tSirkaHMG, ds1.Tables["data"].Rows.Count * this.tVyskaRadku + 12 + tVyskaLoga);
            for (int i = 0; i < ds1.Tables["data"].Rows.Count; i++)
            {
                DataRow dr = ds1.Tables["data"].Rows[i];
                tiskRadku(mg, dr, ds1);
            }

            // Adds a small margin below the last row before the frame is drawn. The footer row
            // then starts at this y.
            tPozice += 4;
            mg.DrawRectangle(Pens.Black, 0, tVyskaLoga, tXHMG + tSirkaHMG, tPozice - tVyskaLoga);
            mg.DrawLine(Pens.Black, tXCeny, tVyskaLoga, tXCeny, tPozice);
            mg.DrawLine(Pens.Black, tXTerminZah, tVyskaLoga, tXTerminZah, tPozice);
            mg.DrawLine(Pens.Black, tXTerminDok, tVyskaLoga, tXTerminDok, tPozice);
            mg.DrawLine(Pens.Black, tXHMG, tVyskaLoga, tXHMG, tPozice);

            if (chbVazby.Checked)
            {
                tiskVazeb(mg, ds1);
            }
            tiskZapati(mg, ds1);
            tiskZahlavi(mg, ds1);
            if (chbPopisky.Checked)
            {
                tiskPopisku(mg, ds1);
            }
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Draws one row at the current tPozice and then advances tPozice by one row height. The
        /// name is indented 20 units per tree level. The price is shown in rounded thousands, so
        /// 1234567 prints as 1235, and a value that is not a decimal prints as 0.
        /// </summary>
        private void tiskRadku(Graphics mg, DataRow row, DataSet ds)
        {
            string s = row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim();
            DateTime zah = (DateTime)row["zahajeni"];
            DateTime dok = (DateTime)row["dokonceni"];
            int zaho = prepoctiNaPozici(zah, 0);
            int dokon = prepoctiNaPozici(dok, 1);
            decimal cena = row["cena"] is decimal ? Math.Round((decimal)row["cena"] / 1000) : 0;
            mg.DrawString(s, tFont, tBrush, new RectangleF(5 + 20 * (int)row["level"], tPozice, tXCeny - 5 - 20 * (int)row["level"], tVyskaRadku));
            mg.DrawString(cena.ToString("#0"), tFont, tBrush, new RectangleF(tXCeny, tPozice, tXTerminZah - tXCeny - 10, tVyskaRadku), sfRight);
            mg.DrawString(zah.ToString("d").Replace(" ", ""), tFont, tBrush, new RectangleF(tXTerminZah, tPozice, tXTerminDok - tXTerminZah, tVyskaRadku), sfRight);
            mg.DrawString(dok.ToString("d").Replace(" ", ""), tFont, tBrush, new RectangleF(tXTerminDok, tPozice, tXHMG - tXTerminDok, tVyskaRadku), sfRight);

            // prepoctiNaPozici already clamps dates to the range. A bar lying wholly before or
            // after the range therefore gets zero width at the matching axis edge.
            if (zaho < 0)
            {
                zaho = 0;
            }
            if (dokon > tXHMG + tSirkaHMG)
            {
                dokon = tXHMG + tSirkaHMG + 1;
            }

            // Bar colour by type: 11 red, 12 blue, 15 green, any other type black. Type 26 is
            // drawn as a milestone diamond instead of a bar.
            switch ((int)row["typ"])
            {
                case 11:
                    mg.FillRectangle(tBrushRed, zaho, tPozice + 4, dokon - zaho, tVyskaRadku - 8);
                    break;
                case 12:
                    mg.FillRectangle(tBrushBlue, zaho, tPozice + 4, dokon - zaho, tVyskaRadku - 8);
                    break;
                case 15:
                    mg.FillRectangle(tBrushGreen, zaho, tPozice + 4, dokon - zaho, tVyskaRadku - 8);
                    break;
                case 26:
                    // The diamond is drawn only for dates in range. It is centred between the
                    // start of its day and the start of the next day, is one row high, and sits at
                    // the current row's centre.
                    if (zah >= tDTStart && zah < tDTEnd)
                    {
                        int y = (int)row["poradi"] * tVyskaRadku + tVyskaRadku / 2 + 6 + tVyskaLoga;
                        int x1 = prepoctiNaPozici(zah.AddDays(1), 0);
                        zaho = (zaho + x1) / 2;
                        Point[] points = new Point[4];
                        points[0] = new Point(zaho, y - tVyskaRadku / 2);
                        points[1] = new Point(zaho + tVyskaRadku / 2, y);
                        points[2] = new Point(zaho, y + tVyskaRadku / 2);
                        points[3] = new Point(zaho - tVyskaRadku / 2, y);

                        mg.FillPolygon(Brushes.Yellow, points);
                        Pen pcern = new Pen(Brushes.Black, 5);
                        mg.DrawPolygon(pcern, points);
                    }
                    break;
                default:
                    mg.FillRectangle(tBrush, zaho, tPozice + 4, dokon - zaho, tVyskaRadku - 8);
                    break;
            }

            // Interruptions are shaded over the bar before the outline is drawn and before tPozice
            // advances, because tiskPreruseni draws at the current tPozice.
            if ((int)row["typ"] == 15)
            {
                tiskPreruseni(mg, ds, row);
            }

            if ((int)row["typ"] != 26)
            {
                mg.DrawRectangle(Pens.Black, zaho, tPozice + 4, dokon - zaho, tVyskaRadku - 8);
            }
            tPozice += tVyskaRadku;
        }

        /// <summary>
        /// Draws the footer row at tPozice: the root row's total price and, when monthly sums are
        /// ticked, one figure under each month column.
        /// </summary>
        private void tiskZapati(Graphics mg, DataSet ds)
        {
            mg.FillRectangle(Brushes.White, 0, tPozice, tXHMG + tSirkaHMG, tVyskaRadku);
            mg.DrawLine(Pens.Black, 0, tPozice, 0, tPozice + tVyskaRadku);
            mg.DrawLine(Pens.Black, tXHMG, tPozice, tXHMG, tPozice + tVyskaRadku);
            mg.DrawLine(Pens.Black, tXHMG + tSirkaHMG, tPozice, tXHMG + tSirkaHMG, tPozice + tVyskaRadku);
            mg.DrawLine(Pens.Black, 0, tPozice + tVyskaRadku, tXHMG + tSirkaHMG, tPozice + tVyskaRadku);

            StringFormat sfR = new StringFormat();
            sfR.LineAlignment = StringAlignment.Center;
            sfR.Alignment = StringAlignment.Far;


            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL == false)
            {

                decimal cena = ds.Tables["data"].Rows[0]["cena"] is decimal ? Math.Round((decimal)ds.Tables["data"].Rows[0]["cena"] / 1000) : 0;
                mg.DrawString(StringResource.LoadString("strCena"), tFontBold, Brushes.Black, new RectangleF(0, tPozice + 2, tXCeny, tVyskaRadku), sfR);
                mg.DrawString(cena.ToString("#0"), tFontBold, Brushes.Black, new RectangleF(tXCeny, tPozice + 2, tXTerminZah - tXCeny, tVyskaRadku), sfCenter);
            }
            if (chbMesicniSoucty.Checked)
            {
                // The monthly figures come from the shared construction item in PrechodnaData, not
                // from the data set.
                BaseItem.CenyZaMesic[] cene = PrechodnaData.PrvekStavby.CenyVMesici;
                BaseItem.CenyZaMesic[] cere = PrechodnaData.PrvekStavby.CerpaniVMesici;
                for (DateTime datum = new DateTime(tDTStart.Year, tDTStart.Month, 1); tDTEnd > datum; datum = datum.AddMonths(1))
                {
                    int x = tXHMG;
                    int x2 = tSirkaHMG + tXHMG;
                    if (tDTStart < datum)
                    {
                        x = prepoctiNaPozici(datum, 0);
                    }
                    if (tDTEnd > datum.AddMonths(1))
                    {
                        x2 = prepoctiNaPozici(datum.AddMonths(1), 0);
                    }
                    string s = "";
                    double icena = 0;
                    int iicena = 0;
                    // For each month, only the first entry with the same year and month counts
                    // from each array. The CenyVMesici value and the CerpaniVMesici value are
                    // added and rounded to whole units by Matika.Round.
                    foreach (BaseItem.CenyZaMesic cenaZaMesic in cene)
                    {
                        if (cenaZaMesic.datum.Year == datum.Year)
                        {
                            if (cenaZaMesic.datum.Month == datum.Month)
                            {
                                icena = cenaZaMesic.cena;
                                break;
                            }
                        }
                    }
                    foreach (BaseItem.CenyZaMesic cenaZaMesic in cere)
                    {
                        if (cenaZaMesic.datum.Year == datum.Year)
                        {
                            if (cenaZaMesic.datum.Month == datum.Month)
                            {
                                icena += cenaZaMesic.cena;
                                break;
                            }
                        }
                    }
                    iicena = ((int)AspeClient.Tools.Matika.Round(icena, 0));
                    s = iicena.ToString();
                    SizeF sz = mg.MeasureString(s, tFont);
                    // Text that does not fit its month cell is shortened one digit per pass, so
                    // 123456 becomes 12345..., then 1234..., until it fits or only the dots
                    // remain. A single digit is never shortened.
                    if (sz.Width > x2 - x && s.Length > 1)
                    {
                        s = s + "...";
                        while (sz.Width > x2 - x && s.Length > 3)
                        {
                            s = s.Substring(0, s.Length - 4) + "...";
                            sz = mg.MeasureString(s, tFont);
                        }
                    }

                    mg.DrawString(s, tFont, Brushes.Black,
                            new Rectangle(x, tPozice + 2, x2 - x, tVyskaRadku + 2), sfCenter);
                }
            }
        }

        /// <summary>
        /// Draws one callout per popisky row whose tree node is printed, placed on that node's row.
        /// </summary>
        private void tiskPopisku(Graphics mg, DataSet ds)
        {
            foreach (DataRow dr in ds.Tables["popisky"].Rows)
            {
                DataRow[] drv = ds.Tables["data"].Select("kod_r_strom = " + dr["k_strom"]);
                if (drv.Length > 0)
                {
                    this.KresliSipkuSem(mg, (DateTime)dr["datum"], dr["nazev"].ToString(), (int)dr["zobrazeni"], (int)drv[0]["poradi"]);
                }
            }
        }

        /// <summary>
        /// Draws a callout: a boxed label with an arrow pointing to the day cell of Datum in row
        /// poradi. Typ picks the anchor and direction: 7 and 5 go from the top edge up-right and
        /// up-left, 0xB and 1 from the bottom edge down-right and down-left, 3 and 9 from the
        /// centre to the left and right. Any other value draws nothing. For leftward types the box
        /// is moved left by the text width, so it ends at the arrow tail.
        /// </summary>
        public void KresliSipkuSem(Graphics gr, DateTime Datum, string Nazev, int Typ, int poradi)
        {

            int x = prepoctiNaPozici(Datum, 0);
            // This is 2 units below the top that tiskRadku used for the same row, so the cell lies
            // in that row.
            int y = poradi * tVyskaRadku + tVyskaLoga + 8;
            SizeF sz = gr.MeasureString(Nazev, fPismo);
            RectangleF r = new RectangleF(x, y, prepoctiNaPozici(Datum, 1) - x, tVyskaRadku);
            PointF centr = new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f);
            PointF top = new PointF(r.X + r.Width / 2f, r.Y);
            PointF bot = new PointF(r.X + r.Width / 2f, r.Y + r.Height - 1);
            PointF s, e, t;
            switch (Typ)
            {
                case 7:
                    s = top;
                    e = new PointF(s.X + this.sipka.Width, s.Y - this.sipka.Height);
                    t = new PointF(e.X, e.Y - sz.Height / 2);
                    break;
                case 5:
                    s = top;
                    e = new PointF(s.X - this.sipka.Width, s.Y - this.sipka.Height);
                    t = new PointF(e.X - sz.Width, e.Y - sz.Height / 2);
                    break;
                case 0xB:
                    s = bot;
                    e = new PointF(s.X + this.sipka.Width, s.Y + this.sipka.Height);
                    t = new PointF(e.X, e.Y - sz.Height / 2);
                    break;
                case 1:
                    s = bot;
                    e = new PointF(s.X - this.sipka.Width, s.Y + this.sipka.Height);
                    t = new PointF(e.X - sz.Width, e.Y - sz.Height / 2);
                    break;
                case 3:
                    s = centr;
                    e = new PointF(s.X - this.sipka.Width, s.Y);
                    t = new PointF(e.X - sz.Width, e.Y - sz.Height / 2);
                    break;
                case 9:
                    s = centr;
                    e = new PointF(s.X + this.sipka.Width, s.Y);
                    t = new PointF(e.X, e.Y - sz.Height / 2);
                    break;
                default:
                    return;
            }
            RectangleF ramecek = new RectangleF(t, sz);
            // Visibility is tested on a copy of the box moved up by poradi rows. The box itself is
            // drawn at its unmoved position.
            RectangleF ramecek1 = new RectangleF(ramecek.X, ramecek.Y - poradi*tVyskaRadku, ramecek.Width, ramecek.Height);
            if (gr.IsVisible(ramecek1))
            {
                Vykresli(gr, ramecek, e, s, Nazev);
            }
        }

        /// <summary>
        /// The line runs from the label end to the anchor, and the end cap places the arrowhead at
        /// the anchor. The box is filled white after the line is drawn, so the line does not show
        /// through the label.
        /// </summary>
        private void Vykresli(Graphics gr, RectangleF ramecek, PointF od, PointF k, string Nazev)
        {
            using (Pen pero = new Pen(Color.Black, 2))
            using (Brush stetec = new SolidBrush(Color.Black))
            using (Brush ramBrush = new SolidBrush(Color.White))
            {
                AdjustableArrowCap cap = new AdjustableArrowCap(3, 3, true);
                pero.CustomEndCap = cap;
                gr.DrawLine(pero, od, k);
                gr.FillRectangle(ramBrush, ramecek);
                gr.DrawRectangles(pero, new RectangleF[] { ramecek });
                gr.DrawString(Nazev, this.fPismo, stetec, ramecek);
            }
        }

        /// <summary>
        /// Draws one connector per vazby row whose two ends are both printed. Type 0 starts at the
        /// predecessor's start, any other type at its finish; every connector ends at the
        /// successor's start. Links with both ends before the range, both after it, or one end
        /// before and the other after are skipped. Links with one end outside the range are drawn
        /// grey.
        /// </summary>
        private void tiskVazeb(Graphics mg, DataSet ds)
        {
            foreach (DataRow dr in ds.Tables["vazby"].Rows)
            {
                DataRow[] drod = ds.Tables["data"].Select("kod_r_strom = " + dr["k_strom_od"]);
                DataRow[] drdo = ds.Tables["data"].Select("kod_r_strom = " + dr["k_strom_do"]);
                if (drod.Length > 0 && drdo.Length > 0)
                {
                    bool pretina = false;
                    DateTime odzahajeni = (DateTime)drdo[0]["zahajeni"];
                    int k;
                    switch ((byte)dr["typ_vazby"])
                    {
                        case 0: //zac-zac
                            DateTime zah = (DateTime)drod[0]["zahajeni"];
                            if (zah < tDTStart && odzahajeni < tDTStart || zah >= tDTEnd && odzahajeni >= tDTEnd
                                || (zah < tDTStart && odzahajeni >= tDTEnd) || (odzahajeni < tDTStart && zah >= tDTEnd)) continue;
                            if (zah < tDTStart || odzahajeni < tDTStart) pretina = true;
                            if (zah >= tDTEnd || odzahajeni >= tDTEnd) pretina = true;
                            break;
                        default: //kon-zah
                            DateTime dok = (DateTime)drod[0]["dokonceni"];
                            if (dok < tDTStart && odzahajeni < tDTStart || dok >= tDTEnd && odzahajeni >= tDTEnd
                                || (dok < tDTStart && odzahajeni >= tDTEnd) || (odzahajeni < tDTStart && dok >= tDTEnd)) continue;
                            if (dok < tDTStart || odzahajeni < tDTStart) pretina = true;
                            if (dok >= tDTEnd || odzahajeni >= tDTEnd) pretina = true;
                            break;
                    }
                    k = prepoctiNaPozici((DateTime)drod[0]["dokonceni"], 1);
                    if ((byte)dr["typ_vazby"] == 0)
                    {
                        k = prepoctiNaPozici((DateTime)drod[0]["zahajeni"], 0);
                    }
                    // Row centre from poradi: poradi * height + height / 2 + 6, plus tVyskaLoga,
                    // is the middle of the row that tiskRadku drew at that index.
                    int yk = (int)drod[0]["poradi"] * tVyskaRadku + tVyskaRadku / 2 + 6;
                    int z = prepoctiNaPozici((DateTime)drdo[0]["zahajeni"], 0);
                    int yz = (int)drdo[0]["poradi"] * tVyskaRadku + tVyskaRadku / 2 + 6;
                    this.nakresliSipku(mg, new Point(k, yk + tVyskaLoga), new Point(z, yz + tVyskaLoga), (byte)dr["typ_vazby"], pretina);

                }
            }
        }

        /// <summary>
        /// Shades each interruption period of the activity grey, from the start of its first day to
        /// the end of its last day. The shading is clamped to the axis and drawn in the current
        /// row.
        /// </summary>
        private void tiskPreruseni(Graphics mg, DataSet ds, DataRow dr)
        {
            if (ds.Tables.Contains("r_polozky_preruseni"))
            {
                DataRow[] selRow = ds.Tables["r_polozky_preruseni"].Select(string.Format("k_polozka={0}", dr["kod_vety"]));
                foreach (DataRow row in selRow)
                {
                    DateTime od = (DateTime)row["od"];
                    DateTime kdy = (DateTime)row["do"];
                    int x1 = prepoctiNaPozici(od, 0);
                    int x2 = prepoctiNaPozici(kdy, 1);
                    if (x1 < 0)
                    {
                        x1 = 0;
                    }
                    if (x2 > tXHMG + tSirkaHMG)
                    {
                        x2 = tXHMG + tSirkaHMG + 1;
                    }
                    mg.FillRectangle(this.tBrushGray, x1, tPozice + 4, x2 - x1, tVyskaRadku - 8);
                }
            }
        }

        private void tiskMilniku(Graphics mg, DataSet ds)
        {
            foreach (DataRow dr in ds.Tables["milniky"].Rows)
            {
                DataRow[] drv = ds.Tables["data"].Select("kod_r_strom = " + dr["rs_k_predch"]);
                DateTime der = (DateTime)dr["datum"];
                if (der < tDTStart || der >= tDTEnd) continue;
                int x = prepoctiNaPozici((DateTime)dr["datum"], 0);
                int y = (int)drv[0]["poradi"] * tVyskaRadku + tVyskaRadku / 2 + 6 + tVyskaLoga;
                Point[] points = new Point[4];
                points[0] = new Point(x, y - tVyskaRadku / 2);
                points[1] = new Point(x + tVyskaRadku / 2, y);
                points[2] = new Point(x, y + tVyskaRadku / 2);
                points[3] = new Point(x - tVyskaRadku / 2, y);
                mg.FillPolygon(Brushes.Yellow, points);
                Pen pcern = new Pen(Brushes.Black, 5);
                mg.DrawPolygon(pcern, points);
            }
        }

        private void TiskDoEmf_Paint(object sender, PaintEventArgs e)
        {
        }

        void button2_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ucAutoLookSoubor.likeTextBox.Text = saveFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Resets the period start to the variant's own start, without the ten-day margin that Init
        /// adds.
        /// </summary>
        void button3_Click(object sender, EventArgs e)
        {
            doubleCalendarPanel1.dateTimeOd.Value = (DateTime)var.VratVlastnost("zahajeni");
        }

        /// <summary>
        /// Resets the period end to the variant's own finish, without the ten-day margin that Init
        /// adds.
        /// </summary>
        void button4_Click(object sender, EventArgs e)
        {
             doubleCalendarPanel1.dateTimeDo.Value = (DateTime)var.VratVlastnost("dokonceni");
        }

        /// <summary>
        /// Keeps the export button disabled while the path is empty, so ZkontrolujNazevSouboru
        /// never receives an empty path from it.
        /// </summary>
        void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (ucAutoLookSoubor.likeTextBox.Text != "")
                button1.Enabled = true;
            else
                button1.Enabled = false;
        }

        #region Pomocne
        /// <summary>
        /// Maps a date to an x position on the axis. konec 0 gives the start of the day, and konec
        /// 1 its end, which is the start of the next day. Dates before the range map to tXHMG, and
        /// dates from tDTEnd on map to the right edge. With a 10-day range and tSirkaHMG 1955, day
        /// 5 gives 1600 + 1955 * 5 / 10 = 2577 as a start and 1600 + 1955 * 6 / 10 = 2773 as an
        /// end.
        /// </summary>
        private int prepoctiNaPozici(DateTime d, byte konec)
        {
            if (d < tDTStart && konec == 0) d = tDTStart;
            // For an end date before the range, the day before tDTStart gives an offset of -1 + 1
            // = 0, so it lands on the axis start.
            if (d < tDTStart && konec == 1) d = tDTStart.AddDays(-1);
            if (d >= tDTEnd && konec == 1) d = tDTEnd.AddDays(-1);
            if (d >= tDTEnd && konec == 0) d = tDTEnd;

            TimeSpan ds = tDTEnd - tDTStart;
            int i = ds.Days;
            // Only whole days count, because TimeSpan.Days drops any time-of-day part.
            ds = (TimeSpan)(d - tDTStart);
            int d1 = ds.Days;
            return (int)(tSirkaHMG * ((Convert.ToDouble(d1 + konec)) / i)) + tXHMG;
        }

        /// <summary>
        /// Draws an elbow connector: horizontal to a knee, vertical to the target row, then
        /// horizontal into the target with an arrowhead. The knee lies halfway between the two x
        /// values, so 2000 and 2400 give 2200. For type 0 it lies one row height left of the start,
        /// so a start-to-start link bends out before the predecessor's bar. seda draws the link
        /// grey.
        /// </summary>
        private void nakresliSipku(Graphics mg, Point zacatek, Point konec, byte typ, bool seda)
        {
            System.Drawing.Drawing2D.AdjustableArrowCap arrowCap =
                new System.Drawing.Drawing2D.AdjustableArrowCap(tVyskaRadku / 8, tVyskaRadku / 8, false);

            Pen p = new Pen(seda ? Color.Gray : Color.Black, 4);
            int xKolena = zacatek.X + (konec.X - zacatek.X) / 2;

            if (typ == 0)
            {
                xKolena = zacatek.X - tVyskaRadku;
            }

            mg.DrawLine(p, zacatek, new Point(xKolena, zacatek.Y));
            mg.DrawLine(p, new Point(xKolena, zacatek.Y), new Point(xKolena, konec.Y));

            p.CustomEndCap = arrowCap;
            mg.DrawLine(p, new Point(xKolena, konec.Y), konec);

            // When the knee already sits at the target x, the last segment has zero length. An
            // extra arrowed line along the vertical leg then carries the arrowhead.
            if (xKolena == konec.X)
            {
                mg.DrawLine(p, new Point(xKolena, zacatek.Y), konec);
            }
        }
        #endregion

        /// <summary>
        /// Shows the current percentage after the panel title text taken from the form resources.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TiskDoEmf));
            asPanelVel.Text = resources.GetString("groupBox4.Text") + " (" + trackBar1.Value + ")";
        }

 
        /// <summary>
        /// Outside the designer, a form shown without Init has no variant and closes itself.
        /// </summary>
        private void TiskDoEmf_Load(object sender, EventArgs e)
        {
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                if (var == null) this.Close();
            }
        }
        #endregion

        /// <summary>
        /// Picks the output path through the save dialog. The text box is read-only, so this is the
        /// only interactive way to set the path.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ucAutoLookSoubor.likeTextBox.Text = saveFileDialog1.FileName;
            }
        }

    }
}
