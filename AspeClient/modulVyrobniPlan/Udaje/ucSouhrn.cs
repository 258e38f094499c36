/*
 * Displays two summary reports for a selected unit in tabbed Crystal Reports viewers, filtered by
 * a year the user picks. ZobrazSouhrn takes the selected tree node. Only when that node is a unit
 * does it build a one-row parameter table and two report objects; zobraz then renders both
 * reports. The two renders share that table: the type column is switched between 1 and 2 and the
 * year is refreshed before each copy is handed over. Year changes are debounced by a one-second
 * timer, except when the button jumps to the global year, which redraws at once.
 */
namespace AspeClient.modulVyrobniPlan.Udaje
{
    using AspeClient;
    using AspeClient.modulVyrobniPlan;
    using static AspeClient.SdileneCtrls.PrintForm;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using AspeSdilene.Enums;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public class ucSouhrn: AspeBaseControl
    {
        private CrystalReportViewer crvSouhrn1;
        private CrystalReportViewer crvSouhrn2;
        private IUtvar aktPrvek;
        private DataTable dtNastSestavy;
        /// <summary>
        /// These report kinds belong to the first and second tab and are passed to VratTiskObjekt
        /// in pripravNastaveni.
        /// </summary>
        private TISK_TYP_SESTAVY sestava = TISK_TYP_SESTAVY.uLISTEK_SOUHRN_11;
        private TISK_TYP_SESTAVY sestava2 = TISK_TYP_SESTAVY.uLISTEK_SOUHRN_12;

        private ISestavy tocSouhrn1;
        private ISestavy tocSouhrn2;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Print settings are shared by both reports, and the culture name is read once, when the
        /// control is constructed.
        /// </summary>
        private SdileneCtrls.PrintForm.PARAMETRY NastTisku = new PARAMETRY(SmerTisku.NaPrevzatOVenkUtvaru, 1, false, System.Threading.Thread.CurrentThread.CurrentCulture.Name);

        public ucSouhrn()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucSouhrn));
            this.crvSouhrn1 = new CrystalReportViewer();
            this.nudYear = new System.Windows.Forms.NumericUpDown();
            this.lblYear = new System.Windows.Forms.Label();
            this.btnTA = new System.Windows.Forms.Button();
            this.tcSouhrn = new TabControl();
            this.tabSouhrn1 = new TabPage();
            this.tabSouhrn2 = new TabPage();
            this.crvSouhrn2 = new CrystalReportViewer();
            this.panelTools = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYear)).BeginInit();
            this.tcSouhrn.SuspendLayout();
            this.tabSouhrn1.SuspendLayout();
            this.tabSouhrn2.SuspendLayout();
            this.panelTools.SuspendLayout();
            this.SuspendLayout();
            this.crvSouhrn1.ActiveViewIndex = -1;
            this.crvSouhrn1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crvSouhrn1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.crvSouhrn1, "crvSouhrn1");
            this.crvSouhrn1.Name = "crvSouhrn1";
            this.crvSouhrn1.SelectionFormula = "";
            this.crvSouhrn1.ViewTimeSelectionFormula = "";
            // 
            // nudYear
            // 
            resources.ApplyResources(this.nudYear, "nudYear");
            this.nudYear.Maximum = new decimal(new int[] {
            2999,
            0,
            0,
            0});
            this.nudYear.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.nudYear.Name = "nudYear";
            this.nudYear.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.nudYear.ValueChanged += new System.EventHandler(this.nudYear_ValueChanged);
            // 
            // lblYear
            // 
            resources.ApplyResources(this.lblYear, "lblYear");
            this.lblYear.Name = "lblYear";
            // 
            // btnTA
            // 
            resources.ApplyResources(this.btnTA, "btnTA");
            this.btnTA.Name = "btnTA";
            this.btnTA.Click += new System.EventHandler(this.btnTA_Click);
            // 
            // tcSouhrn
            // 
            this.tcSouhrn.Controls.Add(this.tabSouhrn1);
            this.tcSouhrn.Controls.Add(this.tabSouhrn2);
            resources.ApplyResources(this.tcSouhrn, "tcSouhrn");
            this.tcSouhrn.Name = "tcSouhrn";
            this.tcSouhrn.SelectedIndex = 0;
            // 
            // tabSouhrn1
            // 
            this.tabSouhrn1.Controls.Add(this.crvSouhrn1);
            resources.ApplyResources(this.tabSouhrn1, "tabSouhrn1");
            this.tabSouhrn1.Name = "tabSouhrn1";
            this.tabSouhrn1.UseVisualStyleBackColor = true;
            // 
            // tabSouhrn2
            // 
            this.tabSouhrn2.Controls.Add(this.crvSouhrn2);
            resources.ApplyResources(this.tabSouhrn2, "tabSouhrn2");
            this.tabSouhrn2.Name = "tabSouhrn2";
            this.tabSouhrn2.UseVisualStyleBackColor = true;
            // 
            // crvSouhrn2
            // 
            this.crvSouhrn2.ActiveViewIndex = -1;
            this.crvSouhrn2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.crvSouhrn2, "crvSouhrn2");
            this.crvSouhrn2.Name = "crvSouhrn2";
            this.crvSouhrn2.SelectionFormula = "";
            this.crvSouhrn2.ViewTimeSelectionFormula = "";
            // 
            // panelTools
            // 
            this.panelTools.Controls.Add(this.btnTA);
            this.panelTools.Controls.Add(this.nudYear);
            this.panelTools.Controls.Add(this.lblYear);
            resources.ApplyResources(this.panelTools, "panelTools");
            this.panelTools.Name = "panelTools";
            // 
            // ucSouhrn
            // 
            this.Controls.Add(this.tcSouhrn);
            this.Controls.Add(this.panelTools);
            this.Name = "ucSouhrn";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYear)).EndInit();
            this.tcSouhrn.ResumeLayout(false);
            this.tabSouhrn1.ResumeLayout(false);
            this.tabSouhrn2.ResumeLayout(false);
            this.panelTools.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public void ZobrazSouhrn(IPrvek aktivniPrvek)
        {
            // canShow gates every render, so for a null node or a node that is not a unit, zobraz
            // only clears the viewers.
            canShow = (aktivniPrvek != null) && aktivniPrvek.TypPrvku == TYP_UZLU.Utvar;
            if (canShow)
            {
                this.aktPrvek = aktivniPrvek as IUtvar;
                // This must run before zobraz, which reads dtNastSestavy and both report objects;
                // they are rebuilt for each newly selected unit.
                this.pripravNastaveni();
            }
            else
            {
                this.aktPrvek = null;
            }
            this.zobraz();
        }

        /// <summary>
        /// updateWithWait stays true except inside btnTA_Click, where turning it off makes the year
        /// change redraw immediately instead of through the timer.
        /// </summary>
        private Boolean canShow = false, updateWithWait = true;

        private void pripravNastaveni()
        {
            // A single row holds all parameters, and zobraz reads and writes only Rows[0]; the
            // global TA date is stored both as strings and as integers.
            this.dtNastSestavy = new DataTable("Parametry");
            this.dtNastSestavy.Columns.Add("rok", typeof(int));
            this.dtNastSestavy.Columns.Add("utvar", typeof(int));
            this.dtNastSestavy.Columns.Add("utvarnazev", typeof(String));

            this.dtNastSestavy.Columns.Add("taRokStr", typeof(String));
            this.dtNastSestavy.Columns.Add("taMesicStr", typeof(String));
            this.dtNastSestavy.Columns.Add("taDenStr", typeof(String));
            this.dtNastSestavy.Columns.Add("taMesic", typeof(int));
            this.dtNastSestavy.Columns.Add("taRok", typeof(int));
            this.dtNastSestavy.Columns.Add("ShowHeader", typeof(bool));
            this.dtNastSestavy.Columns.Add("type", typeof(int));

            this.dtNastSestavy.Columns.Add("mena", typeof(String));

            DataRow newRow = this.dtNastSestavy.NewRow();
            newRow["utvar"] = aktPrvek.KodVety;
            newRow["rok"] = (int)nudYear.Value;
            newRow["utvarnazev"] = aktPrvek.VratPopisDoStromu();

            newRow["taRokStr"] = GlobalObj.TA.Year.ToString();
            newRow["taMesicStr"] = GlobalObj.TA.Month.ToString();
            newRow["taDenStr"] = GlobalObj.TA.Day.ToString();
            newRow["taMesic"] = GlobalObj.TA.Month;
            newRow["taRok"] = GlobalObj.TA.Year;
            newRow["ShowHeader"] = true;
            // Type 1 selects the first report and 2 the second; every render overwrites this
            // column, so the values set while building the table matter only until then.
            newRow["type"] = 1;

            newRow["mena"] = GlobalObj.sMenaZnacka;

            this.dtNastSestavy.Rows.Add(newRow);

            this.tocSouhrn1 = TiskoveObjektyClient.VratTiskObjekt(sestava, "11.1", new object[] { aktPrvek });
            this.tocSouhrn1.WriteXMLPath = null;
            this.dtNastSestavy.Rows[0]["type"] = 2;
            this.tocSouhrn2 = TiskoveObjektyClient.VratTiskObjekt(sestava2, "11.2", new object[] { aktPrvek });
            this.tocSouhrn2.WriteXMLPath = null;
        }
        private void zobraz()
        {

            // Clearing first means that a skipped render, or one that throws, leaves empty viewers
            // rather than the previous unit's reports.
            crvSouhrn1.ReportSource = null;
            crvSouhrn2.ReportSource = null;

            if (canShow)
            {
                this.dtNastSestavy.Rows[0]["type"] = 1;
                this.dtNastSestavy.Rows[0]["rok"] = (int)nudYear.Value;
                // The first report receives an independent copy, so setting type to 2 for the
                // second report does not alter the table the first one already got.
                this.tocSouhrn1.Tisk(NastTisku, this.dtNastSestavy.Copy(), crvSouhrn1);

                this.dtNastSestavy.Rows[0]["type"] = 2;
                this.tocSouhrn2.Tisk(NastTisku, this.dtNastSestavy.Copy(), crvSouhrn2);
            }
            
        }

        public decimal NudValue
        {
            get { return this.nudYear.Value; }
            set
            {
                // Detaching the handler lets callers set the year without starting the timer or
                // redrawing; the finally block reattaches it even if a value outside 1900–2999
                // throws.
                this.nudYear.ValueChanged -= nudYear_ValueChanged;
                try
                {
                    this.nudYear.Value = value;
                }
                finally { this.nudYear.ValueChanged += nudYear_ValueChanged; }
            }
        }

        /// <summary>
        /// This performs the same two renders as zobraz but without clearing the viewers or
        /// checking canShow, so the parameter table and report objects must already exist;
        /// GlobalObj.vpThread is notified even when a render throws.
        /// </summary>
        private void zobrazSestavu(object _context, object status)
        {
            try
            {
                this.dtNastSestavy.Rows[0]["type"] = 1;
                this.dtNastSestavy.Rows[0]["rok"] = (int)nudYear.Value;
                this.tocSouhrn1.Tisk(NastTisku, this.dtNastSestavy.Copy(), crvSouhrn1);

                this.dtNastSestavy.Rows[0]["type"] = 2;
                this.tocSouhrn2.Tisk(NastTisku, this.dtNastSestavy.Copy(), crvSouhrn2);
            }
            finally
            {
                if (GlobalObj.vpThread != null)
                {
                    GlobalObj.vpThread.Hotovo();
                }
            }
        }

        System.Windows.Forms.Timer tmrNUDYear;
        System.Windows.Forms.TabControl tcSouhrn;
        System.Windows.Forms.TabPage tabSouhrn1;
        System.Windows.Forms.TabPage tabSouhrn2;
        System.Windows.Forms.NumericUpDown nudYear;
        System.Windows.Forms.Label lblYear;
        System.Windows.Forms.Panel panelTools;
        System.Windows.Forms.Button btnTA;
        /// <summary>
        /// Stopping and restarting resets the one-second countdown; for example, three quick clicks
        /// on the year arrows within a second give one redraw, a second after the last click.
        /// </summary>
        private void startTimerNUDYear()
        {
            if (tmrNUDYear == null)
            {
                tmrNUDYear = new System.Windows.Forms.Timer();
                tmrNUDYear.Tick += tmrNUDYear_Tick;
                tmrNUDYear.Interval = 1000;
            }
            if (tmrNUDYear.Enabled)
            {
                tmrNUDYear.Stop();

            }
            tmrNUDYear.Start();
        }
        private void nudYear_ValueChanged(object sender, EventArgs e)
        {
            if (updateWithWait)
            {
                this.startTimerNUDYear();
                return;
            }
            // The tick handler also stops any pending timer, so a debounce started earlier does
            // not cause a second redraw.
            tmrNUDYear_Tick(sender, e);
        }
        private void tmrNUDYear_Tick(object sender, EventArgs e)
        {
            // The timer is null when this runs through the direct call before any debounced year
            // change has created it.
            if(tmrNUDYear != null)
                tmrNUDYear.Stop();
            zobraz();
            
        }
        private void btnTA_Click(object sender, EventArgs e)
        {
            if (nudYear.Value != GlobalObj.TA.Year)
            {
                updateWithWait = false;
                try
                {
                    // With updateWithWait false, the ValueChanged handler redraws synchronously
                    // inside this assignment, before the flag is restored.
                    nudYear.Value = GlobalObj.TA.Year;
                }
                finally
                {
                    updateWithWait = true;
                }
            }
        }
    }
}
