/*
 * Shows one record of the modulCiselnikKVSeznam list on a page derived from pgsCisBs, with a
 * record editor on the data tab, a grid on the list tab and a formula panel (ucFlexSeVzorcem2)
 * below them. StartModul gets the server module, restores the saved panel heights, sets up the
 * grid and loads or looks up the current record. StopModul releases the module and saves the panel
 * heights. Saving through UpdateVety first builds a calculation dataset from the c_kv_pkv and
 * c_kv_koef tables and runs the shared formula check. New records are created on the server with
 * argument 0 or 1, or as a copy of the current record, and then reloaded into VetaDS.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1TrueDBGrid;

using AspeClient.Tools;
using AspeSdilene;


namespace AspeClient.modulCiselniky.pgs
{
	[ModifyAttribute( "XY", "29.12.2004", TypUpravy.PridaniFunkce, Popis = "opraveny problemy pri ukladani nekterych textboxu, pripraveny a napojeny funkce pro vyvolani tiskovych sestav." ),]

	public class pgsCisPKV2 : pgsCisBs
	{

		#region CONTROLS+VARIABLES

		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel2;
    private Tools.mySplitter splitter2;
		private System.ComponentModel.IContainer components;
		private AspeClient.modulCiselniky.ucCis.ucCisKV_Seznam2 ucCisKV_Seznam1;
		private System.Windows.Forms.MenuItem mnItemNovyRozv;
		private System.Windows.Forms.MenuItem mnItemNovyNerozv;
    private ucFlexSeVzorcem ucFlexSeVzorcem2;
    /// <summary>
    /// Server module for this list; StartModul also stores it in base.modulCiselnik, and every
    /// create, copy and check below goes through it.
    /// </summary>
    AspeServer.Interface.ImodulCiselnikKVSeznam modulCiselnikKVSeznam;
    /// <summary>
    /// Settings keys, under the "MODULROZPOCET" section, that InicializujSplitter reads and
    /// StopModul writes for the two panel heights.
    /// </summary>
    private const string SpliterPosKey = "pgsCisKV.tabControl1";
    private const string SpliterPosKey2 = "pgsCisKV.ucFlexSeVzorcem2.panel1";
    private int PKV_kod;

		#endregion CONTROLS+VARIABLES

		#region CTOR

		public pgsCisPKV2()
		{
			InitializeComponent();

            // GetService returns null at run time, so these controls are built only outside the
            // designer and the design surface shows only what InitializeComponent creates.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.ucFlexSeVzorcem2.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucFlexSeVzorcem2.Name = "ucFlexSeVzorcem2";

                this.panel11.Controls.Add(this.ucFlexSeVzorcem2);

                this.ucCisKV_Seznam1 = new AspeClient.modulCiselniky.ucCis.ucCisKV_Seznam2();
                this.ucCisKV_Seznam1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucCisKV_Seznam1.Location = new System.Drawing.Point(2, 2);
                this.ucCisKV_Seznam1.Name = "ucCisKV_Seznam1";
                this.ucCisKV_Seznam1.ReadOnly = false;
                this.ucCisKV_Seznam1.Size = new System.Drawing.Size(620, 74);
                this.ucCisKV_Seznam1.TabIndex = 0;

                this.tabPageUdaje.Controls.Add(this.ucCisKV_Seznam1);

                // _ucBase is the editor the base class works with, so PrectiDetail calls further
                // down go to this ucCisKV_Seznam2.
                this._ucBase = this.ucCisKV_Seznam1;


                // The inherited "new" drop-down is emptied and refilled with three items in the
                // order not-extended, extended, copy.
                this.contextMenuNovy.MenuItems.Clear();
                this.tlbNovy.ToolTipText = "";
                this.mnItemNovyRozv = new System.Windows.Forms.MenuItem();
                this.mnItemNovyNerozv = new System.Windows.Forms.MenuItem();
                this.mnItemNovyKopii = new System.Windows.Forms.MenuItem();
                this.mnItemNovyKopii.Index = 1;
                this.mnItemNovyKopii.Text = StringResource.GetString("strNewByCopy");
                this.mnItemNovyKopii.Click += new System.EventHandler(this.mnItemNovyKopii_Click);

                this.mnItemNovyRozv.Index = 0;
                this.mnItemNovyRozv.Text = StringResource.GetString("strNewExtended"); ;
                this.mnItemNovyRozv.Click += new System.EventHandler(this.mnItemNovyRozv_Click);

                this.mnItemNovyNerozv.Index = 1;
                this.mnItemNovyNerozv.Text = StringResource.GetString("strNewNotExtended");
                this.mnItemNovyNerozv.Click += new System.EventHandler(this.mnItemNovyNerozv_Click);

                // mnItemNovyNerozv creates with argument 1 and mnItemNovyRozv with argument 0,
                // which is the same pairing SetXGridDS uses when it enables them for the "typ_kv =
                // 1" and "typ_kv = 0" filters.
                this.contextMenuNovy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                     this.mnItemNovyNerozv,
                                                                                                     this.mnItemNovyRozv,
                                                                                                     this.mnItemNovyKopii });

            }

        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion CTOR

		#region COMPONENT DESIGNER

		/// <summary>
		/// Designer layout: the ComponentResourceManager applies localised sizes, positions and
		/// texts from the form's resources, and each inherited control only gets its help and
		/// tooltip settings here.
		/// </summary>
		private void InitializeComponent()
		{
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisPKV2));
          this.panel2 = new System.Windows.Forms.Panel();
          this.splitter2 = new AspeClient.Tools.mySplitter();
          this.ucFlexSeVzorcem2 = new AspeClient.modulCiselniky.pgs.ucFlexSeVzorcem();
          this.tabControl1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
          this.SuspendLayout();
          // 
          // panel11
          // 
          resources.ApplyResources(this.panel11, "panel11");
          this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
          // 
          // tabControl1
          // 
          resources.ApplyResources(this.tabControl1, "tabControl1");
          this.tabControl1.SelectedIndex = 1;
          this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
          this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
          // 
          // tabPageUdaje
          // 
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
          // panel2
          // 
          resources.ApplyResources(this.panel2, "panel2");
          this.panel2.Name = "panel2";
          this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
          // 
          // splitter2
          // 
          this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          resources.ApplyResources(this.splitter2, "splitter2");
          this.splitter2.Name = "splitter2";
          this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
          this.splitter2.TabStop = false;
          this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
          // 
          // ucFlexSeVzorcem2
          // 
          this.ucFlexSeVzorcem2.ImgIndexes = null;
          resources.ApplyResources(this.ucFlexSeVzorcem2, "ucFlexSeVzorcem2");
          this.ucFlexSeVzorcem2.Name = "ucFlexSeVzorcem2";
          this.helpProvider.SetShowHelp(this.ucFlexSeVzorcem2, ((bool)(resources.GetObject("ucFlexSeVzorcem2.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.ucFlexSeVzorcem2, resources.GetString("ucFlexSeVzorcem2.ToolTipTitle"));
          // 
          // pgsCisPKV2
          // 
          this.Controls.Add(this.splitter2);
          this.Name = "pgsCisPKV2";
          this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
          resources.ApplyResources(this, "$this");
          this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
          this.Controls.SetChildIndex(this.statusBar1, 0);
          this.Controls.SetChildIndex(this.toolBarCisBs, 0);
          this.Controls.SetChildIndex(this.tabControl1, 0);
          this.Controls.SetChildIndex(this.splitter2, 0);
          this.Controls.SetChildIndex(this.panel11, 0);
          this.tabControl1.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

		}

		#endregion COMPONENT DESIGNER

		#region BASE METHODS

        public override void StartModul()
        {


            // The module is assigned before base.StartModul runs, so it is already set when the
            // base starts, and it is kept in a typed field for the list-specific calls.
            base.modulCiselnik = modulCiselnikKVSeznam = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVSeznam();
            base.StartModul();
            InicializujSplitter();
            // Restoring the heights first means the grid and the formula panel are created at
            // their saved sizes.
            PridejXGrid();

            this.ucFlexSeVzorcem2.Init(modulCiselnikKVSeznam, U_Práva);
            this.ucFlexSeVzorcem2.btnEdit.Click += new EventHandler(btnEdit_Click);

            // A negative KodVety means no record was chosen yet, so ZjistiKod picks one; otherwise
            // the given record's detail is read into the editor.
            if (KodVety < 0)
            {
                KodVety = ZjistiKod();
            }
            else
            { _ucBase.PrectiDetail(); }

            // Hooking the editor's before-end-edit event makes pending bound values get committed
            // into VetaDS before the editor finishes editing.
            ucCisKV_Seznam1.OnBeforeEndEdit += new AspeClient.modulCiselniky.ucCis.ucCisBase.BeforeEndEditEventHandler(ucCisKV_Seznam1_OnBeforeEndEdit);
        }

		public override void StopModul()
		{
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVSeznam();
                // The heights are stored as plain ints, and InicializujSplitter casts them
                // straight back with (int).
                AspeClient.Tools.SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET", SpliterPosKey, this.tabControl1.Height);
                AspeClient.Tools.SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET", SpliterPosKey2, this.ucFlexSeVzorcem2.panel1.Height);
			base.StopModul();
		}
        private void InicializujSplitter()
        {
            // A missing setting returns null and keeps the designer height; a stored value that is
            // not a boxed int would make the cast throw.
            object o = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("MODULROZPOCET", SpliterPosKey);
            if (o != null)
            {
                this.tabControl1.Height = (int)o;
            }
            o = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("MODULROZPOCET", SpliterPosKey2);
            if (o != null)
            {
                this.ucFlexSeVzorcem2.panel1.Height = (int)o;
            }

        }



		[ModifyAttribute( "XY", "20.10.2004", TypUpravy.PridaniFunkce, Popis = "vytvoreno nove uv_, uf_, pridany sloupce, zmenena konfigurace" )]
		protected override void SetXGridDS()
		{
            // The grid always uses the "CiselnikPKVXGrid_new_style" definition, and a non-empty
            // GridWhere is copied onto it before the grid is given its arguments.
            this.CisXGrid = modulCiselnik.VratICisXGrid("CiselnikPKVXGrid_new_style");
            if (this.GridWhere != null && this.GridWhere != "")
            {
                this.CisXGrid.GridWhere = this.GridWhere;
                
            }
            this.xGrid.NastavArgumenty(CisXGrid,"CiselnikPKVXGrid_new_style");

            // Only the exact filter strings "typ_kv = 1" and "typ_kv = 0" change the menu; with
            // any other filter both items keep their current Enabled state.
            if (this.GridWhere == "typ_kv = 1")
            {
                this.mnItemNovyNerozv.Enabled = true;
                this.mnItemNovyRozv.Enabled = false;
            }
            else if (this.GridWhere == "typ_kv = 0")
            {
                this.mnItemNovyNerozv.Enabled = false;
                this.mnItemNovyRozv.Enabled = true;
            }
		}

        protected override void UkazDetaily()
        {
            // The formula panel is redrawn from the current key and the whole record dataset.
            this.ucFlexSeVzorcem2.UkazDetaily(this.KodVety, this.VetaDS);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // The dialog receives VetaDS itself, so a copy is taken first; on any result other
            // than OK, that copy is merged back in and the dialog's edits are dropped.
            DataSet zalVetaDS = VetaDS.Copy();

            using (frmCisSkladaniKV2 cisForm = new frmCisSkladaniKV2(VetaDS))
            {
                cisForm.k_kv = this.KodVety;
                this.Cursor = Cursors.Default;

                if (cisForm.ShowDialog(this) == DialogResult.OK)
                {
                    this.UkazDetaily();
                }
                else
                {
                    //byly zde zmeny -> pri odchodu pouze zrus
                    ObnovZeZalohy(zalVetaDS);
                    this.UkazDetaily();
                }

                cisForm.Dispose();
            }
        }

        private void ObnovZeZalohy(DataSet zalVetaDS)
        {
            DataSet vysledekDS = this.VetaDS;
            // Clear keeps the tables and their schema but removes all rows, so the merge refills
            // them from the copy with the row states the copy had when it was taken.
            vysledekDS.Clear();
            vysledekDS.Merge(zalVetaDS, true);
        }


        /// <summary>
        /// Always reports false to the base class.
        /// </summary>
        protected override bool JeTrebaUlozit()
        {

            return false;

        }


        protected override void UpdateVety()
        {
            if (!this.U_Práva.Zapis)
            {
                MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToSave"));
                return;
            }
            // Ends editing in the formula panel first, so the values being typed are in VetaDS
            // before they are checked and saved.
            ucFlexSeVzorcem2.UkonciEditaci();
            // The base save and the refresh run only when the formula check passes; otherwise
            // nothing is written and a generic error is shown.
            if (KontrolaVzorce())
            {
                base.UpdateVety();
                UkazDetaily();
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strChybaNew"));
            }
        }

        /// <summary>
        /// Same permission check and end of editing as UpdateVety, but saves without running
        /// KontrolaVzorce.
        /// </summary>
        protected override void JenUlozit()
        {
            if (!this.U_Práva.Zapis)
            {
                MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToSave"));
                return;
            }
            ucFlexSeVzorcem2.UkonciEditaci();

            base.UpdateVety();
            UkazDetaily();
        }

        protected override bool KontrolaVzorce()
        {

            // Stays false unless the calculation reports a failed check, so skipped checks and
            // caught exceptions both end in true.
            bool VzorecJeChybny = false;

            try
            {

                // The check runs only when the fourth column of the first c_kv_seznam row reads
                // "0" and a c_kv_pkv table exists; otherwise the method returns true untouched. An
                // empty c_kv_seznam table throws here and lands in the catch.
                if (VetaDS.Tables["c_kv_seznam"].Rows[0][3].ToString().Trim() == "0" && VetaDS.Tables.Contains("c_kv_pkv"))
                {
                    AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV kv_ds = new AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV();


                    // Reading Rows[0] before the loop means an empty c_kv_pkv table also ends in
                    // the catch below.
                    DataRow pkv = VetaDS.Tables["c_kv_pkv"].Rows[0];

                    for (int i = 0; i < VetaDS.Tables["c_kv_pkv"].Rows.Count; i++)
                    {
                        // Deleted rows are skipped because reading their fields would throw.
                        if (VetaDS.Tables["c_kv_pkv"].Rows[i].RowState != DataRowState.Deleted)
                        {
                            pkv = VetaDS.Tables["c_kv_pkv"].Rows[i];

                            DataRow r_kv_v = kv_ds.Tables["r_kv_vzorce"].NewRow();
                            DataRow pol = kv_ds.Tables["POL"].NewRow();

                            //znaceni vzorce
                            if (pkv["typ_vypoctu"].ToString().Trim() == "1")
                            {
                                // For a row with typ_vypoctu "1", every live c_kv_koef row whose
                                // k_pkv equals the row's kod is copied as a coefficient of that
                                // formula; e.g. kod 5 picks up all coefficient rows with k_pkv 5,
                                // each stored with k_vzorec 5.
                                if (VetaDS.Tables.Contains("c_kv_koef") && VetaDS.Tables["c_kv_koef"].Rows.Count != 0)
                                {
                                    DataRow ck = VetaDS.Tables["c_kv_koef"].Rows[0];
                                    for (int j = 0; j < VetaDS.Tables["c_kv_koef"].Rows.Count; j++)
                                    {
                                        if (VetaDS.Tables["c_kv_koef"].Rows[j].RowState != DataRowState.Deleted)
                                        {
                                            ck = VetaDS.Tables["c_kv_koef"].Rows[j];
                                            if ((int)ck["k_pkv"] == (int)pkv["kod"])
                                            {
                                                DataRow r_kv_k = kv_ds.Tables["r_kv_koef"].NewRow();
                                                r_kv_k["k_vzorec"] = ck["k_pkv"];
                                                r_kv_k["znacka"] = ck["znacka"];
                                                r_kv_k["koef"] = ck["koef"];
                                                kv_ds.Tables["r_kv_koef"].Rows.Add(r_kv_k);
                                            }
                                        }

                                    }
                                }

                                pol["k_vzorec"] = pkv["kod"];
                                r_kv_v["kod"] = pkv["kod"];
                                // A null or blank formula is passed on as an empty string.
                                if ((pkv["vzorec"] != DBNull.Value) && (pkv["vzorec"].ToString().Trim() != ""))
                                    r_kv_v["vzorec"] = pkv["vzorec"];
                                else
                                    r_kv_v["vzorec"] = "";

                                kv_ds.Tables["r_kv_vzorce"].Rows.Add(r_kv_v);
                            }

                            else
                                pol["k_vzorec"] = DBNull.Value;


                            pol["k_predch"] = pkv["k_predch"];
                            pol["kod"] = pkv["kod"];
                            pol["typ_vypoctu"] = pkv["typ_vypoctu"];
                            pol["poradi_vypoctu"] = pkv["poradi_vypoctu"];
                            // The type and mark are taken from the joined lookup columns of
                            // c_kv_pkv, and CENA is set to 0 so only the formulas and their order
                            // are checked, with no real prices.
                            pol["typ_pkv"] = pkv["k_typ_pkv-c_kv_typy-typ_pkv"];
                            pol["CENA"] = 0;
                            pol["znacka"] = pkv["k_typ_pkv-c_kv_typy-znacka"];
                            pol["k_typ_pkv"] = pkv["k_typ_pkv"];
                            pol["vzorec"] = pkv["vzorec"];
                            pol["stavVypoctu"] = DBNull.Value;

                            kv_ds.Tables["POL"].Rows.Add(pol);
                        }
                    }

                    AspeShared.Vypocet_KVSR.ResultDatasetKontroly resultKontroly = new AspeShared.Vypocet_KVSR.ResultDatasetKontroly();
                    // The check runs from the first item onward, and dtStatus gets one success
                    // flag per checked item.
                    resultKontroly = new global::AspeShared.Vypocet_KVSR.CVypocet_KVSR().ProvedKontroluVzorce(kv_ds, AspeShared.Vypocet_KVSR.ZpusobVypoctu.VypoctiOdPrvniPolozky);

                    foreach (DataRow row in resultKontroly.Tables["dtStatus"].Rows)
                    {
                        if ((bool)(row["kontrola_uspesna"]) == false)
                        {
                            VzorecJeChybny = true;
                            break;
                        }
                    }
                    // A failure is handed to the formula panel to show; only a fully passed check
                    // renumbers the calculation order.
                    if (VzorecJeChybny)
                    {
                        ucFlexSeVzorcem2.Kontrola(resultKontroly);
                    }
                    else
                    {
                        // For each live item, every detail row with the same trimmed mark and a
                        // non-null skutecne_poradi overwrites poradi_vypoctu; e.g. mark "A" with
                        // skutecne_poradi 3 sets that item's order to 3, and if several rows
                        // match, the last one wins.
                        foreach (DataRow row in VetaDS.Tables["c_kv_pkv"].Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                foreach (DataRow rowK in resultKontroly.Tables["dtPodrobnosti"].Rows)
                                {
                                    if (rowK["znacka"] != DBNull.Value)
                                    {
                                        if (row["k_typ_pkv-c_kv_typy-znacka"].ToString().Trim() == rowK["znacka"].ToString().Trim())
                                        {
                                            if (rowK["skutecne_poradi"] != DBNull.Value)
                                                row["poradi_vypoctu"] = rowK["skutecne_poradi"];
                                        }
                                    }
                                }
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown, and the method then returns on whatever
                // VzorecJeChybny held at that point.
                MessageBox.Show(ex.ToString());
            }

            if (VzorecJeChybny)
                return false;

            return true;
        }

        protected override void CommandMethod(object sender, string cmd)
        {
            // The "novy" command is ignored here; new records are created only through NovaVeta
            // and the context menu items.
            if (cmd == "novy")
                return;
            base.CommandMethod(sender, cmd);
        }

        //zakazani otevreni noveho formulare pomoci ctrl+n v detailu
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning false without calling the base means the base's Ctrl+N shortcut handling
            // never runs on this page.
            if (keyData == (Keys.N | Keys.Control))
                return false;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void NovaVeta()
        {

          if (!this.U_Práva.NovaVeta)
          {
            MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToAdd"));
            return; 
          }

            // Creates with argument 0 through the menu handler, which checks the permission again.
            this.mnItemNovyRozv_Click(null, null);
        }


        #endregion BASE METHODS

        #region METHODS

        private void mnItemNovyRozv_Click(object sender, System.EventArgs e)
        {
          if (!this.U_Práva.NovaVeta)
          {
            MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToAdd"));
            return;
          }

            // Switches to the data tab first, so the new record opens in the editor.
            this.PrepniNaTabPageUdaje();
            int ID = -1;

            try
            {
                // Argument 0 is the value used for the menu item labelled by strNewExtended. The
                // returned key becomes KodVety, and the record is read back from the server before
                // it is shown.
                ID = modulCiselnikKVSeznam.VytvorDefaultniVetu(0);
                MessageBox.Show(StringResource.GetString("strNewExtended_CF_WasCreated"));
                this.KodVety = ID;

                this._ucBase.PrectiDetail();
                this.UkazDetaily();
            }
            catch (AspeSdilene.AspeException AEEx)
            {
                if (AEEx.ID == AspeSdilene.ErrorID.ExecuteProcError)
                {
                    System.Windows.Forms.MessageBox.Show(AEEx.Message, StringResource.GetString("strErrorCannotCreateRecord"));
                }
                else if (AEEx.ID == AspeSdilene.ErrorID.DSProcError)
                {
                    System.Windows.Forms.MessageBox.Show(AEEx.Message, StringResource.GetString("strErrorCannotCreateRecord"));
                }

            }
        }

        private void mnItemNovyNerozv_Click(object sender, System.EventArgs e)
        {
          if (!this.U_Práva.NovaVeta)
          {
            MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToAdd"));
            return;
          }

            this.PrepniNaTabPageUdaje();
            int ID = -1;

            try
            {
                // Same flow as mnItemNovyRozv_Click with argument 1, the value used for the
                // strNewNotExtended item.
                ID = modulCiselnikKVSeznam.VytvorDefaultniVetu(1);
                MessageBox.Show(StringResource.GetString("strNewUnextended_CF_WasCreated"));
                this.KodVety = ID;

                this._ucBase.PrectiDetail();
                this.UkazDetaily();
            }
            catch (AspeSdilene.AspeException AEEx)
            {
                if (AEEx.ID == AspeSdilene.ErrorID.ExecuteProcError)
                {
                    System.Windows.Forms.MessageBox.Show(AEEx.Message, StringResource.GetString("strErrorCannotCreateRecord"));
                }
                else if (AEEx.ID == AspeSdilene.ErrorID.DSProcError)
                {
                    System.Windows.Forms.MessageBox.Show(AEEx.Message, StringResource.GetString("strErrorCannotCreateRecord"));
                }

            }
        }

        private void mnItemNovyKopii_Click(object sender, System.EventArgs e)
        {
          if (!this.U_Práva.NovaVeta)
          {
            MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToAdd"));
            return;
          }

            this.PrepniNaTabPageUdaje();
            int ID = -1;

            // The copy is made from the current KodVety, and AktualizujZnackaNazev gets the old
            // and new keys before KodVety moves to the copy; exceptions from these calls are not
            // caught here.
            ID = modulCiselnikKVSeznam.VytvorKopiiAktualniVety(this.KodVety);
            modulCiselnikKVSeznam.AktualizujZnackaNazev(this.KodVety, ID);
            this.KodVety = ID;
            MessageBox.Show(StringResource.GetString("strCopyOfCurrentRecordWasCreated"));


            this._ucBase.PrectiDetail();
            this.UkazDetaily();
            // When the list tab is showing, the grid's selected row is moved to the current
            // record.
            if (tabControl1.SelectedTab == tabPageSeznam)
                xGrid.IndexVybranehoRadku = m_KodVety;
        }

        #endregion METHODS

        #region EVENTHANDLERS

        private void ucCisKV_Seznam1_OnBeforeEndEdit(object sender)
        {
            // Validate pushes the value of the focused control into its binding, and
            // EndCurrentEdit then commits the pending row edit on VetaDS.
            this.Validate();
            BindingContext[VetaDS].EndCurrentEdit();
        }

        private void tabControl1_SelectionChanged(object sender, EventArgs e)
        {
        }

        #endregion EVENTHANDLERS
    }
}
