/*
 * Shows the production-plan codebook page with its curve grid, built on pgsCisBs in the same way
 * as the other codebook pages. It also overrides saving, deleting and the unsaved-changes check.
 * UpdateVety saves through _ucBase. SmazVetu either discards an unsaved new record, or asks for
 * confirmation and then deletes the ticked grid rows through the module or the current record
 * through the control. JeTrebaUlozit adds the control's own change flag to the base check.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Summary description for pgsCisVyrobniPlan.
	/// </summary>
	public class pgsCisVyrobniPlan : pgsCisBs
	{
		#region Members
		private AspeClient.modulCiselniky.ucCis.ucCisVyrobniPlan ucCisVyrobniPlan1;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
        public pgsCisVyrobniPlan()
        {
			InitializeComponent();
            // At design time a designer host exists, so _ucBase is left unset there.
            if (null == this.GetService(typeof(IDesignerHost)))
            {// if not design time set ucBase
                _ucBase = ucCisVyrobniPlan1;
            }	
		}
        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisVyrobniPlan));
			this.ucCisVyrobniPlan1 = new AspeClient.modulCiselniky.ucCis.ucCisVyrobniPlan();
			this.tabControl1.SuspendLayout();
			this.tabPageUdaje.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// panel11
			// 
			resources.ApplyResources(this.panel11, "panel11");
			this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			// 
			// tabPageUdaje
			// 
			this.tabPageUdaje.Controls.Add(this.ucCisVyrobniPlan1);
			this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
			resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
			this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
			// 
			// tabPageSeznam
			// 
			this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
			resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
			this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
			// 
			// statusBar1
			// 
			resources.ApplyResources(this.statusBar1, "statusBar1");
			this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
			// 
			// toolBarCisBs
			// 
			this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
			resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
			this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
			// 
			// ucCisVyrobniPlan1
			// 
			resources.ApplyResources(this.ucCisVyrobniPlan1, "ucCisVyrobniPlan1");
			this.ucCisVyrobniPlan1.Name = "ucCisVyrobniPlan1";
			this.ucCisVyrobniPlan1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisVyrobniPlan1, ((bool)(resources.GetObject("ucCisVyrobniPlan1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucCisVyrobniPlan1, resources.GetString("ucCisVyrobniPlan1.ToolTipTitle"));
			this.ucCisVyrobniPlan1.Load += new System.EventHandler(this.ucCisVyrobniPlan1_Load);
			// 
			// pgsCisVyrobniPlan
			// 
            this.Name = "pgsCisVyrobniPlan";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Overriden methods

		public override void StartModul() 
		{
			// pripojime objekt ModulCiselnik			
			modulCiselnik = ModulASPESpravce.VratModulCiselnikVyrobniPlan();

			// volame base.StartModul(), kde se zalozi UserControl
			base.StartModul();

			PridejXGrid();

			// Printing is switched off for this page once it has started.
			tlbTisk.Enabled = false;
			tabControl1.SelectedIndex = 0;	//zobraz hned 1. stranku, kde jsou udaje, aby bylo videt 3.radek s aktualnim planem atd
		}

		public override void StopModul() 
		{
			base.StopModul();

			// uvolnime ModulCiselnik
			ModulASPESpravce.UvolniModulCiselnikVyrobniPlan();
		}

		#endregion

		#region Abstract base implementation
		protected override void SetXGridDS() 
		{
			CisXGrid = modulCiselnik.VratICisXGrid("CiselnikVyrobniPlanKrivkyXGrid");
			// An empty or null GridWhere keeps the grid source's default filter.
			if (GridWhere != null && GridWhere != "")  {
				CisXGrid.GridWhere = GridWhere;
			}

			xGrid.NastavArgumenty(CisXGrid, "CiselnikVyrobniPlanKrivkyXGrid");
		}

        /// <summary>
        /// Vlozi veta do contextu a pote provede aktualizaci ulozi ji do databaze.
        /// </summary>
        protected override void UpdateVety()
        {
            // For a new record, an exception from UpdateVety is not caught here. The toolbar and
            // the asNew reset then happen only after a successful save.
            if (asNew)
            {// aktualizujeme vetu pokud se jedna o novou vetu
                _ucBase.UpdateVety();
                // The New button follows the user's NovaVeta right instead of being switched on
                // unconditionally.
                tlbNovy.Enabled = U_Práva.NovaVeta;		// povol tlacitko pro pridani vety
                tlbUndo.Enabled = true;					// bez ptani zustaneme na nove vete
                NavigationBtnEnabled = true;
                asNew = false;
            }
            else
            {// aktualizujeme vetu pokud se jedna o editaci
                try
                {
                    _ucBase.UpdateVety();
                }
                catch (AspeException ex)
                {
	                // Integrity and database errors on edit get a save-failed box, anything else
	                // the general handler.
	                if (ex.ID == ErrorID.DataSourceIntegrityError)
	                {// nelze ulozit - narusuje se referencni integrita databaze
		                MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotSaveRecord"));
	                }
	                else if (ex.ID == ErrorID.GeneralDatabaseError)
	                {// database query error
		                MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotSaveRecord"));
	                }
	                else
	                {
		                // Other AspeException IDs go to the general error handler. Exceptions of
		                // other types are not caught here.
		                AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
	                }
                }
            }
        }

        protected override void SmazVetu()
        {
            if (asNew)
            {// nebyla to ulozena veta, jen smazu data z  kontrolek
                _ucBase.SmazVetu();
                tlbNovy.Enabled = true;
                tlbUndo.Enabled = true;
                NavigationBtnEnabled = true;
                asNew = false;
				xGrid.Obnov();
            }
            else
            {
				// With no current record, the method returns without any message.
				if (Veta == null) return;

				// Bulk delete is chosen only when checkboxes are shown, at least one row is ticked
				// and the list tab is active. For example, two ticked rows while the data tab is
				// open still delete just the current record.
				bool del_selected = xGrid != null &&  xGrid.ZobrazitCheckboxy 
					&& xGrid.vyberVratOznacene().Count > 0 &&	tabControl1.SelectedTab == tabPageSeznam;

				// initialize message
				string strMsg;
				if (del_selected) 
				{
					strMsg = StringResource.GetString("strReallyDeleteAllSelectedRecords_RN");
				}
				else   //jen delete
				{
					// The default-curve guard applies only to a single delete; ticked rows are
					// deleted without it.
					if (ucCisVyrobniPlan1.DefaultCurve)
					{
						MessageBox.Show(StringResource.GetString("strCanNotDeleteDefaultCurve"));
						return;
					}

					else
					{
						// The prompt ends with the first two record fields, for example "ID: 5 -
						// Plan A".
						strMsg = StringResource.GetString("strReallyDeleteRecord_RN")
							+ string.Format("ID: {0} - {1}", Veta[0], Veta[1]);
					}
				}

				// Zeptame se jestli nechce smazat
				if (MessageBox.Show(strMsg, StringResource.GetString("strRemovingRecord_s"),
					System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					try
					{
						if (del_selected)
						{
							(modulCiselnik as ImodulCiselnikVyrobniPlan).SmazVetyEx(xGrid.vyberVratOznacene());
						}
						else
						{
							_ucBase.SmazVetu();
						}
						if (xGrid != null)
						{
							xGrid.Obnov();
							// After the refresh, the current record code follows the row the grid
							// now has selected.
							m_KodVety = xGrid.KodVybranehoRadku;
						}
						// Selecting index 0 and then the list tab leaves the list showing after a
						// successful delete.
						tabControl1.SelectedIndex = 0;
						tabControl1.SelectedTab = tabPageSeznam;
					}
					catch (AspeException ex)
					{
						if (ex.ID == ErrorID.DataSourceIntegrityError)
						{// nelze zrusit - narusuje se referencni integrita databaze
							MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
						}
						else if (ex.ID == ErrorID.GeneralDatabaseError)
						{// database query error
							MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
						}
						else
						{
							AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
						}
					}
				}

            }
        }

		protected override bool JeTrebaUlozit()
		{
			// The non-short-circuit | evaluates both sides. A save is needed if either the base
			// check or the control's m_bChanged flag reports a change.
			return base.JeTrebaUlozit() | ((ucCis.ucCisVyrobniPlan) (Object) _ucBase).m_bChanged;
		}

        #endregion

		#region Event Handlers

        private void ucCisVyrobniPlan1_Load(object sender, System.EventArgs e)
		{
		}

		#endregion
	}
}
