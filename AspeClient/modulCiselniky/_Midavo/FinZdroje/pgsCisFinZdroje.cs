/*
 * Provides a WinForms page for the financial-sources code list: it hosts a ucCisFinZdroje editor
 * on the details tab and turns toolbar command strings into calls on that editor and on the list
 * grid. StartModul gets the shared module from ModulASPESpravce before base start-up and grid
 * creation, and StopModul gives it back after base teardown. Commands that change data run the
 * editor operation first, then reload the grid with row-change handling switched off, and then
 * select a record or reset m_KodVety to -1 when the grid is empty. The editor's OnEnableButtons
 * event stores an enabled flag, and the navigation commands reapply it to the delete, save and
 * copy controls.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky._Midavo.FinZdroje
{
	public class pgsCisFinZdroje : AspeClient.modulCiselniky.pgs.pgsCisBs
	{
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Editor control created in InitializeComponent and placed on tabPageUdaje; at runtime the
        /// constructor also assigns it to _ucBase, so base-class code and this page share one
        /// instance.
        /// </summary>
        public ucCisFinZdroje zdroje;
        /// <summary>
        /// Last state reported by zdroje through OnEnableButtons; it starts true, so delete, save
        /// and copy stay enabled until the editor reports otherwise.
        /// </summary>
        bool enabledButtonsMenu = true;
		#region Konstruktor, Initialize, Dispose

		public pgsCisFinZdroje()
		{
			InitializeComponent();

			// A null designer host means the page is running rather than being edited in a
			// designer, and only then is the editor linked as _ucBase.
			if (this.GetService(typeof(IDesignerHost)) == null)
			{	//je runtime
				_ucBase = zdroje;
			}
		}
	
		#region Interface

		public override void StartModul()
		{
			// modulCiselnik must be set before base.StartModul and PridejXGrid run, because
			// SetXGridDS reads the grid definition from it.
			modulCiselnik = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikFinZdroje();
			base.StartModul();
			PridejXGrid();

			identifikaceVety = new string[] { "znacka", "nazev" };
		}

		public override void StopModul()
		{
			// Teardown runs in the reverse order of StartModul: base shutdown first, then the
			// shared module is released.
			base.StopModul();
			AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikFinZdroje();
		}

		#endregion Interface

		#endregion Konstruktor, Initialize, Dispose

		#region Metody

        

        protected override void SetXGridDS()
        {
            // The same configuration name is passed to VratICisXGrid and to NastavArgumenty, so
            // both must match. A filter is applied only when GridWhere is neither null nor empty.
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikFinZdrojeXGridSeznam");
            if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;
            xGrid.NastavArgumenty(CisXGrid, "CiselnikFinZdrojeXGridSeznam");
        }

        /// <summary>
		/// ovladani toolbaru
		/// </summary>
		protected override void CommandMethod(object sender, string cmd)
		{		
            switch (cmd)
            {
                case "first":	// na vetu Prvni

                        MoveFirst(sender);
                        // Each move reapplies enabledButtonsMenu, so the buttons keep the state
                        // the editor last reported.
                        tlbDelete.Enabled = tlbUlozit.Enabled = mnItemNovyKopii.Enabled = enabledButtonsMenu;
                    break;

                case "prev":	// na vetu Predchozi

                        MovePrevious(sender);
                        tlbDelete.Enabled = tlbUlozit.Enabled = mnItemNovyKopii.Enabled = enabledButtonsMenu;
                    break;

                case "next":	// na vetu Nasledujici

                        MoveNext(sender);
                        tlbDelete.Enabled = tlbUlozit.Enabled = mnItemNovyKopii.Enabled = enabledButtonsMenu;
                    break;

                case "last":	// na vetu Posledni
                        MoveLast(sender);
                        tlbDelete.Enabled = tlbUlozit.Enabled = mnItemNovyKopii.Enabled = enabledButtonsMenu;
                    break;

                case "undo":		// na puvodni radek jmenneho seznamu
                        // On the list tab the grid is reloaded and the stored record code is
                        // reselected; on any other tab the current record is reloaded through
                        // NahrajVetu.
                        if (tabControl1.SelectedTab == tabPageSeznam)
                        {
                            if (xGrid != null)
                            {
                                // IgnoreRowColChanged is true only during Obnov, so the reload
                                // does not fire the page's row-change handling; it is reset
                                // straight afterwards.
                                IgnoreRowColChanged = true;
                                xGrid.Obnov();
                                IgnoreRowColChanged = false;

                                // An empty grid has no row to select, so m_KodVety becomes -1 and
                                // the grid is refreshed once more with that state.
                                if (xGrid.PocetRadku == 0)
                                { 
                                    m_KodVety = -1;
                                    xGrid.Obnov();
                                }
                                else
                                   xGrid.KodVybranehoRadku = m_KodVety;
                            }
                            if (mdataGrid2 != null)
                                NaplnTabulku();
                        }
                        else
                            NahrajVetu();
                    break;

                case "tisk":
                    #region    // tisk
                    if (xGrid != null)
                    {
                        // For these three configurations the record dataset is printed.
                        // DataSet.Copy makes a copy, so renaming it to the configuration name
                        // leaves _ucBase.VetaDS unchanged.
                        if (xGrid.ConfigNazev == "CiselnikPKVXGrid_new_style" || xGrid.ConfigNazev == "CiselnikSRSeznamXGrid_D2" || xGrid.ConfigNazev == "CiselnikSRSeznamXGrid_I2")
                        {
                            System.Data.DataSet ds = _ucBase.VetaDS.Copy();
                            ds.DataSetName = xGrid.ConfigNazev;
                            AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.RTMSTISK, new object[] { ds });
                        }
                        else
                        {
                            // Other configurations print the first table of the data returned for
                            // the grid's current settings, renamed to the configuration name.
                            AspeServer.Interface.NastaveniGridu naseaniGridu = xGrid.NastaveniGridu;
                            System.Data.DataSet ds2 = CisXGrid.VratData(naseaniGridu);
                            ds2.Tables[0].TableName = xGrid.ConfigNazev;
                            AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.RTMSTISK, new object[] { ds2.Tables[0] });
                        }
                    }
                    else if (mdataGrid2 != null)
                    {
                        System.Data.DataSet ds = (System.Data.DataSet)mdataGrid2.DataSource;
                        // This renames the table of the dataset bound to mdataGrid2 directly, not
                        // a copy.
                        ds.Tables[0].TableName = "";
                        AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.RTMSTISK, new object[] { ds.Tables[0] });
                    }
                    else if (dsGrid != null)
                    {
                        AspeClient.Tools.Tisk.Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY.RTMSTISK, new object[] { dsGrid.Tables[0] });
                    }
                    break;

                #endregion    // konec tisku

                case "novy":		// zalozit novou vetu
                        // On the list tab the user is first asked about unsaved changes; the save
                        // button is then enabled according to the NovaVeta right, and the details
                        // tab opens with an empty record.
                        if (tabControl1.SelectedTab == tabPageSeznam)
                            if (UlozitNeulozene(sender) == DialogResult.Yes)
                                tlbNovy.Enabled = U_Práva.NovaVeta;

                        tlbUlozit.Enabled = U_Práva.NovaVeta;
                        tabControl1.SelectedIndex = 0;
                        tabControl1.SelectedTab = tabPageUdaje;
                        zdroje.NovaVeta();
                    break;

                case "novy_kopii":	// zalozit novou vetu kopirovanim
                        if (tabControl1.SelectedTab == tabPageSeznam && UlozitNeulozene(sender) == DialogResult.Yes)
                            tlbNovy.Enabled = U_Práva.NovaVeta;

                        // Copying needs a current record. KopieVety returns the code of the new
                        // record, which the grid selects after its reload.
                        if (Veta != null)
                        {
                            tabControl1.SelectedIndex = 0;
                            tabControl1.SelectedTab = tabPageUdaje;
                            int kodNoveVety = zdroje.KopieVety();

                            if (xGrid != null)
                            {
                                IgnoreRowColChanged = true;
                                xGrid.Obnov();
                                IgnoreRowColChanged = false;

                                if (xGrid.PocetRadku == 0)
                                {
                                    m_KodVety = -1;
                                    xGrid.Obnov();
                                }
                                else
                                    xGrid.KodVybranehoRadku = kodNoveVety;
                            }
                            if (mdataGrid2 != null)
                                NaplnTabulku();
                            NahrajVetu();
                        }
                    break;

                case "uloz":		// ulozit zmenenou vetu

                        // The grid is refreshed only when the editor holds a valid record code
                        // (not -1), and that saved record is then reselected.
                        zdroje.UpdateVety();

                        if (zdroje.kodAktualniVety != -1 && xGrid != null)
                        {
                            IgnoreRowColChanged = true;
                            xGrid.Obnov();
                            IgnoreRowColChanged = false;
                            if (xGrid.PocetRadku == 0)
                            {
                                m_KodVety = -1;
                                xGrid.Obnov();
                            }
                            else
                                xGrid.KodVybranehoRadku = zdroje.kodAktualniVety;
                        }
                    break;

                case "del":	// odstranit vetu

                        // After deletion the grid moves to its first row, or resets to -1 when it
                        // is empty, and the editor then shows the record of the selected row.
                        zdroje.SmazVetu();

                        if (xGrid != null)
                        {
                            IgnoreRowColChanged = true;
                            xGrid.Obnov();
                            IgnoreRowColChanged = false;

                            if (xGrid.PocetRadku == 0)
                            {
                                m_KodVety = -1;
                                xGrid.Obnov();
                            }
                            else
                                xGrid.RadekPrvni();
                        }
                        if (mdataGrid2 != null)
                            NaplnTabulku();
                        NahrajVetu();
                        _ucBase.ZobrazVetu(xGrid.KodVybranehoRadku, false);
                    break;

                // These commands, together with e, MinUI and linearni, are accepted but do nothing
                // on this page.
                case "imp":	// import, tlacitko neni pritomno, slouzi pro privolani

                    break;

                case "exp":	// export, tlacitko neni pritomno, slouzi pro privolani

                    break;

                case "e":
                    break;

                case "MinUI":
                    break;

                case "ok":			//potvrdit zadane udaje

                        // Yes or None closes the page through SimulateDialogResult. No reloads the
                        // detail and clears the modified flags, which discards the edits. Any
                        // other answer leaves the page open with no change.
                        DialogResult result = UlozitNeulozene(sender);
                        if (result == DialogResult.Yes || result == DialogResult.None)
                            SimulateDialogResult(sender);
                        else if (result == DialogResult.No)
                        {
                            _ucBase.PrectiDetail();
                            _ucBase.ResetPriznakuModifikovano();
                        }
                    break;
                case "linearni":

                    break;

                case "doplneni":		// dohledat

                    Doplneni();

                    break;
                case "ares":		// dohledat z ARES

                    AktualizaceARES();

                    break;
                default:
                    break;
            }
		}

        /// <summary>
        /// Called by the editor; the flag is stored for later navigation, and the three controls
        /// are updated at once.
        /// </summary>
        private void zdroje_OnEnableButtons(object zdroj, bool enabled)
        {
            enabledButtonsMenu = enabled;
            tlbDelete.Enabled = tlbUlozit.Enabled = mnItemNovyKopii.Enabled = enabled;
        }

		#endregion Metody

		#region Dispose, Initialize

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) 
		{
			if( disposing ) 
			{
				if( components != null ) 
				{
					components.Dispose();
				}
			}
			// The base Dispose runs after the local container has been disposed, on both disposing
			// paths.
			base.Dispose( disposing );
		}

		/// <summary>
		/// InitializeComponent
		/// </summary>
		private void InitializeComponent()
        { 
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.zdroje = new AspeClient.modulCiselniky._Midavo.FinZdroje.ucCisFinZdroje();
            zdroje.OnEnableButtons += zdroje_OnEnableButtons;

			this.tabPageUdaje.Controls.Add(this.zdroje);
        }
		#endregion Dispose, Initialize

	}
}
