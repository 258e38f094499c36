/*
 * A user control that puts the ucSubdodavky1 tree on one side of a splitter and the ucKVP1 curve
 * with a row of buttons on the other. ZobrazDetail optionally reloads data through a VPThread
 * running nactiData, then refreshes the buttons, the tree and a last-update label. Selecting a
 * tree node stores it in nodeData, redraws the curve and recomputes button states through
 * setButtonsEnabled. The button handlers first save the tree's edits, then change or recalculate
 * the curve data, reload, redraw and check for collisions. State is shared through static
 * GlobalObj fields such as selectedStavba, selectedObjekt, dsSubdodavky and vpThread. For a
 * ZakUtvary selection a year selector appears, and year changes are collected by a one-second
 * timer before the detail is rebuilt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulVyrobniPlan.Udaje
{
	public class ucDetail : AspeClient.Tools.AspeBaseControl
	{
        #region Delegates & events...

        public delegate void OnDodatkyClosed();
        /// <summary>
        /// Raised by btnDodatky_Click after the frmDodatky dialog closes and the data has been
        /// reloaded, before the curve is redrawn.
        /// </summary>
        public event OnDodatkyClosed DodatkyClosed;

        #endregion

        #region Deklarace promennych...

        private System.Windows.Forms.Splitter splitDetail;
		private System.Windows.Forms.Panel panelCurve;
		private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btnVyber;
        private System.Windows.Forms.Button btnPrepocitat;
        private System.Windows.Forms.Button btnEditovat;
        private ucKVP ucKVP1;
        private ucSubdodavky ucSubdodavky1;
        private System.Windows.Forms.Panel panelSubdTree;
        private System.Windows.Forms.Button btnTA;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.NumericUpDown nudYear;
        private System.Windows.Forms.CheckBox cbShowActual;
        /// <summary>
        /// Node data last reported by ucSubdodavky1; null until the first selection, and while it
        /// is null setButtonsEnabled leaves every curve action disabled.
        /// </summary>
        private GlobalObj.NodeDataSubd nodeData = null;
        /// <summary>
        /// Created on first use by startTimerNUDYear; it delays the rebuild until the year has
        /// stayed unchanged for a second.
        /// </summary>
        private System.Windows.Forms.Timer tmrNUDYear = null;
        /// <summary>
        /// Set by zobrazNastaveniRoku; true when the selected stavba has node type ZakUtvary, and
        /// then the curve is drawn for the year in nudYear.
        /// </summary>
        private bool proUtvary = false;
        private System.Windows.Forms.Button btnDodatky;
        private System.Windows.Forms.Label lblPosledniAktualizace;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// False only while btnTA_Click sets the year, so that change rebuilds at once instead of
        /// waiting for the timer.
        /// </summary>
        private bool updateWithWait = true;

        #endregion

        #region Properties...

        public Decimal NudValue
        {
            get
            {
                return this.nudYear.Value;
            }
            set
            {
                // The handler is detached so a value set from outside neither starts the timer nor
                // rebuilds; the finally reattaches it even when the value lies outside 1900 to
                // 2999 and the assignment throws.
                this.nudYear.ValueChanged -= nudYear_ValueChanged;
                try
                {
                    this.nudYear.Value = value;
                }
                finally
                {
                    this.nudYear.ValueChanged += nudYear_ValueChanged;
                }
            }
        }

        #endregion

        public ucDetail()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		///// <summary> 
		///// Required method for Designer support - do not modify 
		///// the contents of this method with the code editor.
		///// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDetail));
            this.panelSubdTree = new System.Windows.Forms.Panel();
            this.splitDetail = new System.Windows.Forms.Splitter();
            this.panelCurve = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnDodatky = new System.Windows.Forms.Button();
            this.cbShowActual = new System.Windows.Forms.CheckBox();
            this.btnTA = new System.Windows.Forms.Button();
            this.lblYear = new System.Windows.Forms.Label();
            this.nudYear = new System.Windows.Forms.NumericUpDown();
            this.btnEditovat = new System.Windows.Forms.Button();
            this.btnPrepocitat = new System.Windows.Forms.Button();
            this.btnVyber = new System.Windows.Forms.Button();
            this.lblPosledniAktualizace = new System.Windows.Forms.Label();
            this.ucKVP1 = new AspeClient.modulVyrobniPlan.Udaje.ucKVP();
            this.ucSubdodavky1 = new AspeClient.modulVyrobniPlan.Udaje.ucSubdodavky();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelSubdTree.SuspendLayout();
            this.panelCurve.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYear)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // panelSubdTree
            // 
            this.panelSubdTree.Controls.Add(this.ucSubdodavky1);
            resources.ApplyResources(this.panelSubdTree, "panelSubdTree");
            this.panelSubdTree.Name = "panelSubdTree";
            this.helpProvider.SetShowHelp(this.panelSubdTree, ((bool)(resources.GetObject("panelSubdTree.ShowHelp"))));
            // 
            // splitDetail
            // 
            resources.ApplyResources(this.splitDetail, "splitDetail");
            this.splitDetail.Name = "splitDetail";
            this.helpProvider.SetShowHelp(this.splitDetail, ((bool)(resources.GetObject("splitDetail.ShowHelp"))));
            this.splitDetail.TabStop = false;
            // 
            // panelCurve
            // 
            this.panelCurve.Controls.Add(this.ucKVP1);
            this.panelCurve.Controls.Add(this.panelButtons);
            resources.ApplyResources(this.panelCurve, "panelCurve");
            this.panelCurve.Name = "panelCurve";
            this.helpProvider.SetShowHelp(this.panelCurve, ((bool)(resources.GetObject("panelCurve.ShowHelp"))));
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.lblPosledniAktualizace);
            this.panelButtons.Controls.Add(this.btnDodatky);
            this.panelButtons.Controls.Add(this.cbShowActual);
            this.panelButtons.Controls.Add(this.btnTA);
            this.panelButtons.Controls.Add(this.lblYear);
            this.panelButtons.Controls.Add(this.nudYear);
            this.panelButtons.Controls.Add(this.btnEditovat);
            this.panelButtons.Controls.Add(this.btnPrepocitat);
            this.panelButtons.Controls.Add(this.btnVyber);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            this.helpProvider.SetShowHelp(this.panelButtons, ((bool)(resources.GetObject("panelButtons.ShowHelp"))));
            // 
            // btnDodatky
            // 
            resources.ApplyResources(this.btnDodatky, "btnDodatky");
            this.btnDodatky.Name = "btnDodatky";
            this.helpProvider.SetShowHelp(this.btnDodatky, ((bool)(resources.GetObject("btnDodatky.ShowHelp"))));
            this.btnDodatky.Click += new System.EventHandler(this.btnDodatky_Click);
            // 
            // cbShowActual
            // 
            resources.ApplyResources(this.cbShowActual, "cbShowActual");
            this.cbShowActual.Name = "cbShowActual";
            this.helpProvider.SetShowHelp(this.cbShowActual, ((bool)(resources.GetObject("cbShowActual.ShowHelp"))));
            this.cbShowActual.UseVisualStyleBackColor = true;
            this.cbShowActual.CheckedChanged += new System.EventHandler(this.cbShowActual_CheckedChanged);
            // 
            // btnTA
            // 
            resources.ApplyResources(this.btnTA, "btnTA");
            this.btnTA.Name = "btnTA";
            this.helpProvider.SetShowHelp(this.btnTA, ((bool)(resources.GetObject("btnTA.ShowHelp"))));
            this.btnTA.Click += new System.EventHandler(this.btnTA_Click);
            // 
            // lblYear
            // 
            resources.ApplyResources(this.lblYear, "lblYear");
            this.lblYear.Name = "lblYear";
            this.helpProvider.SetShowHelp(this.lblYear, ((bool)(resources.GetObject("lblYear.ShowHelp"))));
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
            this.helpProvider.SetShowHelp(this.nudYear, ((bool)(resources.GetObject("nudYear.ShowHelp"))));
            this.nudYear.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.nudYear.ValueChanged += new System.EventHandler(this.nudYear_ValueChanged);
            // 
            // btnEditovat
            // 
            resources.ApplyResources(this.btnEditovat, "btnEditovat");
            this.btnEditovat.Name = "btnEditovat";
            this.helpProvider.SetShowHelp(this.btnEditovat, ((bool)(resources.GetObject("btnEditovat.ShowHelp"))));
            this.btnEditovat.Click += new System.EventHandler(this.btnEditovat_Click);
            // 
            // btnPrepocitat
            // 
            resources.ApplyResources(this.btnPrepocitat, "btnPrepocitat");
            this.btnPrepocitat.Name = "btnPrepocitat";
            this.helpProvider.SetShowHelp(this.btnPrepocitat, ((bool)(resources.GetObject("btnPrepocitat.ShowHelp"))));
            this.btnPrepocitat.Click += new System.EventHandler(this.btnPrepocitat_Click);
            // 
            // btnVyber
            // 
            resources.ApplyResources(this.btnVyber, "btnVyber");
            this.btnVyber.Name = "btnVyber";
            this.helpProvider.SetShowHelp(this.btnVyber, ((bool)(resources.GetObject("btnVyber.ShowHelp"))));
            this.btnVyber.Click += new System.EventHandler(this.btnVyber_Click);
            // 
            // lblPosledniAktualizace
            // 
            resources.ApplyResources(this.lblPosledniAktualizace, "lblPosledniAktualizace");
            this.lblPosledniAktualizace.Name = "lblPosledniAktualizace";
            this.helpProvider.SetShowHelp(this.lblPosledniAktualizace, ((bool)(resources.GetObject("lblPosledniAktualizace.ShowHelp"))));
            // 
            // ucKVP1
            // 
            resources.ApplyResources(this.ucKVP1, "ucKVP1");
            this.ucKVP1.BackColor = System.Drawing.SystemColors.Control;
            this.ucKVP1.CurveVisible = true;
            this.ucKVP1.Name = "ucKVP1";
            this.helpProvider.SetShowHelp(this.ucKVP1, ((bool)(resources.GetObject("ucKVP1.ShowHelp"))));
            // 
            // ucSubdodavky1
            // 
            resources.ApplyResources(this.ucSubdodavky1, "ucSubdodavky1");
            this.ucSubdodavky1.Name = "ucSubdodavky1";
            this.helpProvider.SetShowHelp(this.ucSubdodavky1, ((bool)(resources.GetObject("ucSubdodavky1.ShowHelp"))));
            this.ucSubdodavky1.NodeSelected += new AspeClient.modulVyrobniPlan.Udaje.ucSubdodavky.OnNodeSelected(this.ucSubdodavky1_NodeSelected);
            // 
            // ucDetail
            // 
            this.Controls.Add(this.panelCurve);
            this.Controls.Add(this.splitDetail);
            this.Controls.Add(this.panelSubdTree);
            this.Name = "ucDetail";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelSubdTree.ResumeLayout(false);
            this.panelCurve.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudYear)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region Metody

        /// <summary>
        /// Rebuilds the detail and then reselects the node that was current before. NodeSelected is
        /// detached for the whole run, so any selection event raised while the tree is rebuilt is
        /// ignored. The finally reattaches it even if loading throws.
        /// </summary>
        public void ZobrazDetailANastavPozici(bool nacteniDat)
        {
            // Doresi nastaveni zobrazeni aktualni vybrane dodavky - po reloadu dat.

            GlobalObj.NodeDataSubd actData = this.nodeData;

            // Vypnuti eventu pro zacatek operace
            this.ucSubdodavky1.NodeSelected -= new ucSubdodavky.OnNodeSelected(ucSubdodavky1_NodeSelected);
            
            // VyberUzel gets the earlier node data and returns the node data actually selected,
            // which is passed straight to the handler because the event is detached.
            try
            {
                // Zobrazeni a nacteni dat
                this.ZobrazDetail(nacteniDat);

                // Vyber puvodni uzlu
                actData = this.ucSubdodavky1.VyberUzel(actData);

                // Zobrazeni KVP pro aktualni vybranou dodavku
                this.ucSubdodavky1_NodeSelected(actData);
            }
	        finally
	        {
                // Zapnuti eventu po ukonceni operace
                this.ucSubdodavky1.NodeSelected += new ucSubdodavky.OnNodeSelected(ucSubdodavky1_NodeSelected);
	        }
        }

        /// <summary>
        /// With nacteniDat false nothing is fetched and the display is rebuilt from the data
        /// already held in GlobalObj.
        /// </summary>
        public void ZobrazDetail(bool nacteniDat)
        {
            // Must run first, because it sets proUtvary, which the later steps read.
            this.zobrazNastaveniRoku();

            if (nacteniDat)
            {
                // Nacteni dat s progress chartem.
                GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.nactiData));
                // The field is set before Start so the nactiData callback can call Hotovo on it,
                // and cleared right after.
                GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strLoadingDataDetail"));
                GlobalObj.vpThread = null;

                // A null dsKrivky after loading counts as a failed load: an error box is shown and
                // the rest of the refresh is skipped.
                if (GlobalObj.dsKrivky == null)
                {
                    System.Windows.Forms.MessageBox.Show(AspeClient.modulVyrobniPlan.StringResource.GetString("strDataError"), AspeClient.modulVyrobniPlan.StringResource.GetString("strError"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
            }

            this.setButtonsEnabled();

            // setButtonsEnabled has already run above, so a hidden curve disables the curve
            // buttons only on its later calls.
            if (GlobalObj.dsSubdodavky == null)
                this.ucKVP1.CurveVisible = false;

            if (proUtvary)
            {
                // The year is passed as an int, e.g. 2024 when nudYear shows 2024, before the tree
                // shows the data.
                GlobalObj.UpravDataProDetail(Convert.ToInt32(this.nudYear.Value));

                // Example: with lblYear.Left at 600 the label goes to 450 when the year controls
                // are shown and to 550 otherwise.
                this.lblPosledniAktualizace.Left = this.lblYear.Left - 150;
            }
            else
            {
                this.lblPosledniAktualizace.Left = this.lblYear.Left - 50;
            }

            this.ucSubdodavky1.ZobrazAktualniData();

            // Table 4 must hold at least one row. A missing data set or a DBNull date shows the
            // "not current" text instead of a date.
            this.lblPosledniAktualizace.Text = string.Format(modulVyrobniPlan.StringResource.GetString("strAktualizace"),
                ((GlobalObj.dsSubdodavky == null || GlobalObj.dsSubdodavky.Tables[4].Rows[0][0] == DBNull.Value) ? modulVyrobniPlan.StringResource.GetString("strNeaktualni") : ((DateTime)GlobalObj.dsSubdodavky.Tables[4].Rows[0][0]).ToShortDateString()));

            //pro vykresleni problematicnich souhrnnych radku v gridu pri startu
            this.splitDetail.SplitPosition = this.splitDetail.SplitPosition + 1;
            // Moving the splitter one pixel out and back leaves the position unchanged but makes
            // both panels lay out again.
            this.splitDetail.SplitPosition = this.splitDetail.SplitPosition - 1;
        }

        /// <summary>
        /// Delegates to the tree; the handlers below treat a false result as a reason to stop
        /// before doing anything else.
        /// </summary>
        public bool SaveData(bool dotaz)
        {
            return ucSubdodavky1.SaveData(dotaz);
        }

        #endregion

        #region Private metody

        /// <summary>
        /// Starts from everything disabled and btnDodatky hidden, then enables only what the curve,
        /// the node and the view allow.
        /// </summary>
        private void setButtonsEnabled()
        {
            this.btnPrepocitat.Enabled = false;
            this.btnEditovat.Enabled = false;
            this.btnVyber.Enabled = false;
            this.cbShowActual.Enabled = false;
            this.btnDodatky.Visible = false;
            this.btnDodatky.Enabled = false;

            // Without a visible curve and a selected node, every control stays disabled and
            // cbShowActual ends up unchecked.
            if (ucKVP1.CurveVisible == true && this.nodeData != null)
            {
                this.btnPrepocitat.Enabled = true;

                if (this.lzeEditovatKrivku() == true && GlobalObj.readOnly == false)
                {
                    // A node of any other type may still be recalculated but not edited.
                    if (this.nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem ||
                        this.nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.DefaultNone ||
                        this.nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.ExterniSubd ||
                        this.nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd)
                    {
                        this.btnEditovat.Enabled = true;
                        // Example: a node whose Dokonceni is on or before GlobalObj.TA enables
                        // btnEditovat but leaves btnVyber disabled.
                        this.btnVyber.Enabled = (GlobalObj.readOnly == false && this.nodeData.Dokonceni > GlobalObj.TA);
                        this.btnDodatky.Enabled = true;
                    }
                }

                // This part runs even when lzeEditovatKrivku is false. cbShowActual needs a
                // Realizace stavba and either today lying strictly between the start and end
                // dates, or, for ZakUtvary, nudYear equal to the current year.
                switch (GlobalObj.typZobrazeni)
                {
                    case GlobalObj.TypZobrazeni.Prehled:
                        if (GlobalObj.selectedStavba.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZakPomucka)
                        {
                            if (GlobalObj.selectedStavba.typStavby == AspeSdilene.Enums.Zakazky_typ_stav.Realizace &&
                                GlobalObj.selectedStavba.zahajeni < DateTime.Today &&
                                GlobalObj.selectedStavba.dokonceni > DateTime.Today)
                            {
                                cbShowActual.Enabled =
                                    (GlobalObj.selectedStavba.typStavby == AspeSdilene.Enums.Zakazky_typ_stav.Realizace);
                            }
                        }
                        else if (GlobalObj.selectedStavba.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZakUtvary)
                        {
                            // Example: with the current year 2025 and nudYear at 2024,
                            // cbShowActual stays disabled.
                            if (Convert.ToInt32(this.nudYear.Value) == DateTime.Today.Year)
                            {
                                cbShowActual.Enabled =
                                    (GlobalObj.selectedStavba.typStavby == AspeSdilene.Enums.Zakazky_typ_stav.Realizace);
                            }
                        }
                        break;

                    case GlobalObj.TypZobrazeni.Stavba:
                        if (GlobalObj.selectedObjekt.zahajeni < DateTime.Today && 
                            GlobalObj.selectedObjekt.dokonceni > DateTime.Today)
                        {
                            cbShowActual.Enabled = 
                                (GlobalObj.selectedStavba.typStavby == AspeSdilene.Enums.Zakazky_typ_stav.Realizace);
                        }

                        // Outside the Stavba view btnDodatky stays hidden from the reset above.
                        if (GlobalObj.selectedObjekt.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZakStvDilcich)
                        {
                            this.btnDodatky.Visible = true;
                        }
                        else
                        {
                            this.btnDodatky.Visible = false;
                        }
                        break;

                    default:
                        break;
                }
            }

            // Unchecking a checked box raises cbShowActual_CheckedChanged, which clears
            // GlobalObj.zobrazovatCerpani and redraws the curve.
            if (this.cbShowActual.Enabled == false) this.cbShowActual.Checked = false;
        }

        /// <summary>
        /// In the Prehled view only ZakPomucka with typCenyVar equal to 0 and zapis set qualifies;
        /// in the Stavba view see the conditions below; any other view returns false.
        /// </summary>
        private bool lzeEditovatKrivku()
        {
            bool retVal = false;

            switch (GlobalObj.typZobrazeni)
            {
                case GlobalObj.TypZobrazeni.Prehled:
                    retVal = (GlobalObj.selectedStavba.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZakPomucka &&
                               (int)GlobalObj.selectedStavba.typCenyVar == 0 && GlobalObj.selectedStavba.zapis == true);
                    break;
                case GlobalObj.TypZobrazeni.Stavba:
                    if (GlobalObj.selectedStavba.typCenyVar != GlobalObj.Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCenySHgm &&
                        GlobalObj.selectedObjekt.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZakStvDilcich &&
                        GlobalObj.selectedObjekt.zapis == true)
                    {
                        retVal = true;

                        // One child node with a non-null Tag is enough to refuse editing; children
                        // without a Tag are ignored.
                        if (GlobalObj.selectedObjekt.uzel.Nodes.Count > 0)
                        {
                            foreach (TreeNode tn in GlobalObj.selectedObjekt.uzel.Nodes)
                            {
                                if (tn.Tag != null)
                                {
                                    retVal = false;
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Nacteni dat pro aktualni vybrany node
        /// </summary>
        /// <param name="_context">Context data?</param>
        /// <param name="status">Status?</param>
        private void nactiData(object _context, object status)
        {
            // Runs as a VPThread callback; the finally calls Hotovo even if loading throws, but
            // only while GlobalObj.vpThread is still set.
            try
            {
                // Nacteni KVP dat pro detail
                GlobalObj.NactiDataProDetail();
            }
	        finally
	        {
                // Ukonceni operace
                if (GlobalObj.vpThread != null)
                    GlobalObj.vpThread.Hotovo();
	        }
        }

        /// <summary>
        /// Prepocet krivky
        /// </summary>
        /// <param name="_context">Context data?</param>
        /// <param name="status">Status?</param>
        private void prepocitejKrivku(object _context, object status)
        {
            try
            {
                // One of the two keys is filled from the selection and the other stays -1: kStvVar
                // only in the Prehled view when the stavba is not ZakPomucka.
                int kDilciStrom = -1, kStvVar = -1;

                if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Prehled)
                {
                    if (GlobalObj.selectedStavba.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZakPomucka)
                    {
                        kDilciStrom = GlobalObj.selectedStavba.kodRStrom;
                    }
                    else
                    {
                        kStvVar = GlobalObj.selectedStavba.kodVarianty;
                    }
                }
                else
                {
                    kDilciStrom = GlobalObj.selectedObjekt.kodRStrom;
                }

                // Aktualizace dat
                GlobalObj.modulVyrobniPlanI.AktualizujData(kDilciStrom, kStvVar, 1);
            }
	        finally
	        {
                // Ukonceni operace
                if (GlobalObj.vpThread != null)
                    GlobalObj.vpThread.Hotovo();
	        }
        }

        /// <summary>
        /// Stop then Start restarts the countdown, so stepping quickly from 2020 to 2023 gives a
        /// single rebuild one second after the last step.
        /// </summary>
        private void startTimerNUDYear()
        {
            if (this.tmrNUDYear == null)
            {
                this.tmrNUDYear = new Timer();
                this.tmrNUDYear.Tick += new EventHandler(tmrNUDYear_Tick);
                this.tmrNUDYear.Interval = 1000; // 1 sec
            }

            if (this.tmrNUDYear.Enabled) this.tmrNUDYear.Stop();
            this.tmrNUDYear.Start();
        }

        // Zobrazi nebo skryje ovladaci prvky naprazeni.
        private void zobrazNastaveniRoku()
        {
            // A null selectedStavba counts as not ZakUtvary and hides the year controls.
            this.proUtvary = GlobalObj.selectedStavba != null && GlobalObj.selectedStavba.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.ZakUtvary;

            this.lblYear.Visible = this.proUtvary;
            this.nudYear.Visible = this.proUtvary;
            this.btnTA.Visible = this.proUtvary;
        }

        private void kontrolaKolizeKrivek()
        {
            // Pro danou stavbu se stavebnimi objekty najde zda nektery z objektu nema kolizi. Jestlize 
            // ano, pak se u stavby zobrazi prislusna ikonka a eventualne i u stavebniho objektu.
            System.Data.DataSet ds = GlobalObj.modulVyrobniPlanI.VratKolizeKrivek(GlobalObj.selectedStavba.kodRStrom);

            // A null result or one with no tables leaves every collision flag and both appearances
            // as they were.
            if (ds != null && ds.Tables.Count > 0)
            {
                GlobalObj.selectedStavba.kolizeKrivek = ds.Tables[0].Rows.Count > 0;

                if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Stavba)
                {
                    if (GlobalObj.selectedStavba.kolizeKrivek)
                    {
                        // Example: kodObjektu 42 gives the filter "k_etapa = 42", and any matching
                        // row flags the objekt.
                        System.Data.DataRow[] rows = ds.Tables[0].Select(string.Format("k_etapa = {0}", GlobalObj.selectedObjekt.kodObjektu));
                        GlobalObj.selectedObjekt.kolizeKrivek = rows.Length > 0;
                    }
                    else
                        GlobalObj.selectedObjekt.kolizeKrivek = false;

                    // The objekt's appearance is refreshed before the stavba's.
                    GlobalObj.selectedObjekt.NastavVzhled();
                }

                GlobalObj.selectedStavba.NastavVzhled();
            }
        }

        #endregion

        #region Event handlers...

        private void ucSubdodavky1_NodeSelected(GlobalObj.NodeDataSubd nodeData)
        {
            // Stored before drawing because setButtonsEnabled below reads nodeData.
            this.nodeData = nodeData;

            this.ucKVP1.Init();

            if (proUtvary)
            {
                // The curve is limited to the chosen year only for ZakUtvary; otherwise the whole
                // curve is drawn.
                this.ucKVP1.ZobrazKrivku(nodeData, Convert.ToInt32(this.nudYear.Value));
            }
            else
            {
                this.ucKVP1.ZobrazKrivku(nodeData);
            }

            this.setButtonsEnabled();
        }


        /// <summary>
        /// Order: save tree edits, pick a value in frmCisVyrobniPlan, confirm the warning, create
        /// points from it, recalculate, reload, redraw, refresh buttons and check collisions. A
        /// cancel in the dialog or a No in the warning returns before ZalozBodyZCiselniku runs.
        /// </summary>
        private void btnVyber_Click(object sender, System.EventArgs e)
        {
            // Pokud nelze ulozit vlastnosti subdodavky, pak se s touto funkci neda pokracovat.
            if (this.ucSubdodavky1.SaveData(true) == false) return;

            System.Windows.Forms.DialogResult r;
            AspeClient.modulCiselniky.frmCisVyrobniPlan frm = new AspeClient.modulCiselniky.frmCisVyrobniPlan();
            r = frm.ShowDialog();

            if (r == DialogResult.OK)
            {
                if (MessageBox.Show(
                    modulVyrobniPlan.StringResource.GetString("strNevratnaAkce") + Environment.NewLine +
                    modulVyrobniPlan.StringResource.GetString("strPokracovat"), "Aspe",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;

                // Zalozeni nove hodnoty
                AspeServer.Interface.IEditorKVP iEditorKVP = GlobalObj.VratIEditorKVP(nodeData);
                int kodHodnoty = frm.pgsCisVyrobniPlan1.KodVety;

                // For a Celkem node the oc value is passed; for every other node type nc.
                iEditorKVP.ZalozBodyZCiselniku(kodHodnoty, GlobalObj.TA, this.nodeData.Zahajeni, this.nodeData.Dokonceni, 
                    (this.nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem) ? this.nodeData.oc : this.nodeData.nc);

                // Prepocet dat
                GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.prepocitejKrivku));
                // Recalculation is started before the reload, and the curve is then redrawn from
                // the reloaded data.
                GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strPrepocetKVP"));
                GlobalObj.vpThread = null;

                // Nacteni dat s progress chartem
                GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.nactiData));
                GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strLoadingDataDetail"));
                GlobalObj.vpThread = null;

                if (proUtvary)
                {
                    this.ucKVP1.ZobrazKrivku(this.nodeData, Convert.ToInt32(this.nudYear.Value));
                }
                else
                {
                    this.ucKVP1.ZobrazKrivku(this.nodeData);
                }

                this.setButtonsEnabled();

                // Zkontroluju, zda nedoslo k vytvoreni kolize
                this.kontrolaKolizeKrivek();
            }
        }

        /// <summary>
        /// Same recalculate, reload and redraw steps as btnVyber_Click after a value is picked, but
        /// without creating new points.
        /// </summary>
        private void btnPrepocitat_Click(object sender, System.EventArgs e)
        {
            // Pokud nelze ulozit vlastnosti subdodavky, pak se s touto funkci neda pokracovat.
            if (this.ucSubdodavky1.SaveData(true) == false) return;

            // Prepocet
            GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.prepocitejKrivku));
            GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strPrepocetKVP"));
            GlobalObj.vpThread = null;

            // Nacteni dat s progress chartem
            GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.nactiData));
            GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strLoadingDataDetail"));
            GlobalObj.vpThread = null;

            if (proUtvary)
            {
                this.ucKVP1.ZobrazKrivku(nodeData, Convert.ToInt32(this.nudYear.Value));
            }
            else
            {
                this.ucKVP1.ZobrazKrivku(nodeData);
            }

            this.setButtonsEnabled();

            // Zkontroluju, zda nedoslo k vytvoreni kolize
            this.kontrolaKolizeKrivek();
        }

        private void btnEditovat_Click(object sender, System.EventArgs e)
        {
            // Pokud nelze ulozit vlastnosti subdodavky, pak se s touto funkci neda pokracovat.
            if (this.ucSubdodavky1.SaveData(true) == false) return;

            AspeClient.modulVyrobniPlan.Ostatni.frmEditaceKVP frm = new AspeClient.modulVyrobniPlan.Ostatni.frmEditaceKVP(this.nodeData);
	        try
	        {
                // Example: a node whose Dokonceni equals GlobalObj.TA opens read-only.
                frm.ReadOnly = (GlobalObj.readOnly == true || this.nodeData.Dokonceni <= GlobalObj.TA);

                frm.ShowDialog();

                // Reload, redraw and the collision check run only when the form reports a change.
                if (frm.Zmena)
                {
                    // Pokud se krivka zmenila, je treba opet vykreslit
                    // Znovu nactu data pro zobrazeni Kvp
                    GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.nactiData));
                    GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strLoadingDataDetail"));
                    GlobalObj.vpThread = null;

                    if (proUtvary)
                    {
                        this.ucKVP1.ZobrazKrivku(this.nodeData, Convert.ToInt32(this.nudYear.Value));
                    }
                    else
                    {
                        this.ucKVP1.ZobrazKrivku(this.nodeData);
                    }

                    this.setButtonsEnabled();

                    // Zkontroluju, zda nedoslo k vytvoreni kolize
                    this.kontrolaKolizeKrivek();
                }
	        }
	        finally
	        {
		        frm.Dispose();
	        }
        }

        /// <summary>
        /// The dialog gets the objekt code, the node's dates and whether the curve may be edited.
        /// Unlike the other buttons, nothing is saved first and no button refresh or collision
        /// check follows.
        /// </summary>
        private void btnDodatky_Click(object sender, System.EventArgs e)
        {
            AspeClient.modulVyrobniPlan.Ostatni.frmDodatky frm = new AspeClient.modulVyrobniPlan.Ostatni.frmDodatky(GlobalObj.selectedObjekt.kodObjektu, nodeData.Zahajeni, nodeData.Dokonceni, this.lzeEditovatKrivku());

            try
            {
                // When obnovData returns false an information box is shown and nothing is
                // reloaded.
                if(!frm.obnovData())
                {
                    System.Windows.Forms.MessageBox.Show(AspeClient.modulVyrobniPlan.StringResource.GetString("strObjBezDod"),AspeClient.modulVyrobniPlan.StringResource.GetString("strWarning"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                frm.ShowDialog();

                GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.nactiData));
                GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strLoadingDataDetail"));
                GlobalObj.vpThread = null;

                if (this.DodatkyClosed != null)
                    this.DodatkyClosed();

                if (this.proUtvary)
                {
                    this.ucKVP1.ZobrazKrivku(this.nodeData, Convert.ToInt32(this.nudYear.Value));
                }
                else
                {
                    this.ucKVP1.ZobrazKrivku(this.nodeData);
                }

            }
            finally
            {
                // Runs on the early return as well, so the form is disposed in every case.
                frm.Dispose();
            }
        }

        /// <summary>
        /// Normally the change only restarts the timer; with updateWithWait false the tick handler
        /// runs at once.
        /// </summary>
        private void nudYear_ValueChanged(object sender, System.EventArgs e)
        {
            // Aktualizace Kvp pri zmene cileho roku
            if (this.updateWithWait == true)
            {
                this.startTimerNUDYear();
            }
            else
            {
                this.tmrNUDYear_Tick(sender, e);
            }
        }

        /// <summary>
        /// Stops the timer so one change gives one rebuild; the rebuild reuses loaded data and
        /// reselects the current node. Also called directly, when the timer may still be null.
        /// </summary>
        private void tmrNUDYear_Tick(object sender, EventArgs e)
        {
            if (this.tmrNUDYear != null)
            {
                this.tmrNUDYear.Stop();
            }

            // Aktualizace Kvp pri zmene cileho roku
            this.ZobrazDetailANastavPozici(false);
        }

        /// <summary>
        /// Does nothing when the year already equals GlobalObj.TA.Year.
        /// </summary>
        private void btnTA_Click(object sender, System.EventArgs e)
        {
            // Zobrazeni Kvp pro aktualni rok.
            if (this.nudYear.Value != GlobalObj.TA.Year)
            {
                this.updateWithWait = false;
                try
                {
                    this.nudYear.Value = GlobalObj.TA.Year;
                }
	            finally
	            {
                    // Restored in the finally even if the year lies outside 1900 to 2999 and the
                    // assignment throws.
                    this.updateWithWait = true;
	            }
            }
        }

        /// <summary>
        /// The choice is stored globally; data is reloaded only when switching on, and the curve is
        /// redrawn in both cases for the current node and year.
        /// </summary>
        private void cbShowActual_CheckedChanged(object sender, System.EventArgs e)
        {
            GlobalObj.zobrazovatCerpani = cbShowActual.Checked;

            if (GlobalObj.zobrazovatCerpani)
            {
                // Nacteni dat s progress chartem
                GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.nactiData));
                GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strLoadingDataDetail"));
                GlobalObj.vpThread = null;
            }

            // Aktualizace krivky v prislusnem editoru
            if (this.proUtvary)
                this.ucKVP1.ZobrazKrivku(this.nodeData, Convert.ToInt32(this.nudYear.Value));
            else
                this.ucKVP1.ZobrazKrivku(this.nodeData);
        }

        #endregion
    }
}
