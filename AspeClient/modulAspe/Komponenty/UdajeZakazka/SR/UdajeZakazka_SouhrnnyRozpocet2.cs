/*
 * Shows and edits the SR of the current job variant held by hlavni: a lookup box picks the SR
 * matrix, SR_Control shows its tree and prices, and a button runs the formula check.
 * ZobrazAktualniData reads k_sr from hlavni._dsUdajeSaveVar and passes it to
 * AktualizujProVybranyKodSRZeSeznamu. That method fills AllDataSR, loads the grid, may
 * recalculate, then refreshes prices and the three rate headers. Picking another matrix writes
 * k_sr back, reloads, and marks the variant changed. The _boolBlok flag lets code set the lookup
 * value without running the selection handler, and hlavni must be assigned before any of these
 * methods run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using AspeServer;
using AspeShared;
using AspeShared.Vypocet_KVSR;

using Crownwood.Magic.Menus;
using UtilityLibrary;

using AspeClient.modulAspe;
using AspeClient.modulAspe.UzitecneTridy;
using AspeClient.modulCiselniky;
using AspeClient.modulDMS;

using AspeClient.SdileneCtrls;
using AspeClient.Tools;

using C1.Win.C1FlexGrid;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.SR
{
	/// <summary>
	/// Popis założky souhrnného rozpočtu dle prototypu .
	/// </summary>
	/// 

	public class UdajeZakazka_SouhrnnyRozpocet2 : AspeBaseControl
	{
        /// <summary>
        /// Grid that shows the SR tree; the constructor puts it in RezimSR mode and adds the EDIT
        /// column.
        /// </summary>
        public modulAspe.UzitecneTridy.KVSR.SR_Control sR_Control1;
        /// <summary>
        /// Lookup bound to the ZaklCenSR list; a completed selection replaces k_sr and reloads the
        /// whole tab.
        /// </summary>
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_MatriceSR;

		private System.ComponentModel.Container components = null;

        public Button buttonTestVzorce;

        #region override methods and properties

        /// <summary>
        /// Data setup runs only at run time, so the designer can open the control without creating
        /// dataSR or touching the grid.
        /// </summary>
        public UdajeZakazka_SouhrnnyRozpocet2()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			//+
			if (System.ComponentModel.LicenseManager.UsageMode != 
				System.ComponentModel.LicenseUsageMode.Designtime)
			{
                // objekt pro ukladani, plneni, nacitani dat pro SR
                AllDataSR = new dataSR();
                sR_Control1.TypKVneboSR = modulAspe.UzitecneTridy.KVSR.TypKVneboSR.RezimSR;
                sR_Control1.FlexGrid1.InitRozsireneFceFlexu(AllDataSR);
                // Inserts one 20 px column named EDIT at index 3, with editing, resizing, sorting,
                // dragging and merging all turned off, so columns from 3 on move one place right.
                sR_Control1.FlexGrid1.Cols.InsertRange(3, 1);
                sR_Control1.FlexGrid1.Cols[3].Name = "EDIT";
                sR_Control1.FlexGrid1.Cols["EDIT"].Width = 20;
                sR_Control1.FlexGrid1.Cols["EDIT"].AllowEditing = false;
                sR_Control1.FlexGrid1.Cols["EDIT"].AllowResizing = false;
                sR_Control1.FlexGrid1.Cols["EDIT"].AllowSorting = false;
                sR_Control1.FlexGrid1.Cols["EDIT"].AllowDragging = false;
                sR_Control1.FlexGrid1.Cols["EDIT"].AllowMerging = false;
                // Overrides the false value that InitializeComponent sets for PouzivatPrava.
                sR_Control1.PouzivatPrava = true;

		}
	}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_SouhrnnyRozpocet2));
            this.ucAutoLookUp_MatriceSR = new modulCiselniky.ucAutoLookUpTextBox();
            this.buttonTestVzorce = new System.Windows.Forms.Button();
            this.sR_Control1 = new modulAspe.UzitecneTridy.KVSR.SR_Control();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucAutoLookUp_MatriceSR
            // 
            this.ucAutoLookUp_MatriceSR.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_MatriceSR.ExpressionFilter = "";
            this.ucAutoLookUp_MatriceSR.FirstBoxWidth = 120;
            resources.ApplyResources(this.ucAutoLookUp_MatriceSR, "ucAutoLookUp_MatriceSR");
            this.ucAutoLookUp_MatriceSR.Name = "ucAutoLookUp_MatriceSR";
            this.ucAutoLookUp_MatriceSR.ReadOnly = false;
            this.ucAutoLookUp_MatriceSR.SecondTextBoxVisible = true;
            this.ucAutoLookUp_MatriceSR.SecondTextExpression = "nazev";
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_MatriceSR, resources.GetString("ucAutoLookUp_MatriceSR.ToolTipTitle"));
            this.ucAutoLookUp_MatriceSR.typCiselniku = modulCiselniky.TypCiselnika.ZaklCenSR;
            this.ucAutoLookUp_MatriceSR.OnKodXChanged += new modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_MatriceSR_OnKodXChanged);
            this.ucAutoLookUp_MatriceSR.OnMHDVyberUdaje += new modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucAutoLookUp_MatriceSR_OnMHDVyberUdaje);
            // 
            // buttonTestVzorce
            // 
            resources.ApplyResources(this.buttonTestVzorce, "buttonTestVzorce");
            this.buttonTestVzorce.Name = "buttonTestVzorce";
            this.toolTip.SetToolTipTitle(this.buttonTestVzorce, resources.GetString("buttonTestVzorce.ToolTipTitle"));
            this.buttonTestVzorce.Click += new System.EventHandler(this.buttonTestVzorce_Click);
            // 
            // sR_Control1
            // 
            resources.ApplyResources(this.sR_Control1, "sR_Control1");
            this.sR_Control1.Name = "sR_Control1";
            this.sR_Control1.PouzivatPrava = false;
            this.toolTip.SetToolTipTitle(this.sR_Control1, resources.GetString("sR_Control1.ToolTipTitle"));
            // 
            // UdajeZakazka_SouhrnnyRozpocet2
            // 
            this.Controls.Add(this.buttonTestVzorce);
            this.Controls.Add(this.ucAutoLookUp_MatriceSR);
            this.Controls.Add(this.sR_Control1);
            this.Name = "UdajeZakazka_SouhrnnyRozpocet2";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		//"globalni promenne" 
        
        public Int32 _iKod_do_C_SR_SEZNAM;
        
        //...plneni dat
        public dataSR AllDataSR;

		//vstup pro hlavni tridu...
		public modulAspe.UdajeZakazka hlavni;

        /// <summary>
        /// Cleared at the start of ZobrazAktualniData and set again once the tree, prices and test
        /// button have been refreshed.
        /// </summary>
        public bool _boolJizNacteno;

        // abychom v události ValueChanged v nás autolookupu omylem nevolali event OnChanged, kd ženení voláme program a nasetuju je v onValuechanged tak neidu do 
        // update Handeleru (u onchange)
        private bool _boolBlok = false;

        /// <summary>
        /// Runs when the user confirms a choice in the lookup. It does nothing while _boolBlok is
        /// set or when nothing was chosen. If the same matrix as the saved k_sr is chosen, a Yes
        /// answer keeps everything and No loads it again.
        /// </summary>
        private void ucAutoLookUp_MatriceSR_OnMHDVyberUdaje(object zdroj, bool Changed)
        {
            if (_boolBlok)
                return;

            //zjistit jestli nebyl proveden vybar
            if (ucAutoLookUp_MatriceSR.likeTextBox.KodX == DBNull.Value)
                return;

            //....jestlize nedoslo ke zmene SR a uzivatel neprovedl preobsazeni, pak mu umoznim vyber meho SR..
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"].Equals(ucAutoLookUp_MatriceSR.likeTextBox.KodX))
                if (MessageBox.Show(StringResource.GetString("strMatricesAreEqual"), StringResource.GetString("strImportant"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    return;

            // k_sr must be stored first, because the reload compares the lookup value with k_sr
            // and would otherwise reset the lookup to the old code.
            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"] = ucAutoLookUp_MatriceSR.likeTextBox.KodX;
            // The cast expects KodX to hold a boxed Int32. true is passed for boolJeZakladan, as
            // for a variant being set up.
            AktualizujProVybranyKodSRZeSeznamu((Int32)ucAutoLookUp_MatriceSR.likeTextBox.KodX, true);
            // Tells hlavni that the formula of the previous SR should be deleted, then marks the
            // variant changed and recomputes prices.
            hlavni._boolMazatStaryVzorecSR = true;

            hlavni.AktivujJeZmenaVar(true);
            
            hlavni.NastavCeny();
        }


		/// <summary>
		/// Naplni strom daty
		/// </summary>
        /// tyto parametry jsou v tomto pripade v session "figurovaly" 
		public void AktualizujProVybranyKodSRZeSeznamu(Int32 iKod_do_C_SR_SEZNAM, bool boolJeZakladan)
		{
            _iKod_do_C_SR_SEZNAM = iKod_do_C_SR_SEZNAM;

			#region Omezeni uzivatelske volby pro konkretni kalkulacni vzec
            // naplneni / nastaveni autolookupu
            if (ucAutoLookUp_MatriceSR.likeTextBox.KodX != null)
            {
                // nejedna se o prvotni zobrazovani na zalozce
                if (((Int32)ucAutoLookUp_MatriceSR.likeTextBox.KodX) != ((Int32)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"]))
                {
                    // Syncs the lookup to the saved k_sr with _boolBlok set, so the selection
                    // handler returns at once if this change raises it.
                    _boolBlok = true;
                    ucAutoLookUp_MatriceSR.likeTextBox.KodX = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"];
                    _boolBlok = false;
                }
            }

            // nacteni dodatecnych dat pro vs
            AllDataSR.InitData(this._iKod_do_C_SR_SEZNAM, hlavni._iKodVarianty, hlavni._typCenyVar, boolJeZakladan);
            
            // The tree is loaded only after InitData has filled AllDataSR for this code, variant
            // and price type.
            sR_Control1.NactiStromFlexi(AllDataSR);
            // When _boolJeFiktivniVar is set, it recalculates with the variant's rate, using a
            // default price base one above typ_sazby_def (0 gives 1).
            if (hlavni._boolJeFiktivniVar)
            {
                hlavni.vypocetKVSR._decKurz = hlavni._decKurz;
                hlavni.vypocetKVSR.iDefaultniZakladCenySR = 1 + Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_sazby_def"]);
                hlavni.vypocetKVSR.Prepocet_KVSR(null, AllDataSR._vypocetDataSetSR, hlavni._zpusobVypoctuKV, hlavni._zpusobVypoctuSR);
            }

			//Aktualizace cen
            sR_Control1.AktualizujCeny(AllDataSR.VratAktualniCeny(), true);

            #endregion

			#region UI specific code

            _boolJizNacteno = true;

            // pri zobarzeni dat zkontroluju tlačítko na pocitani vzorcu - podle toho dal_zpracovat nebo ne
            AllDataSR.OsetriTlacitkoTest();


            //Nastaveni sirky sloupcu
            sR_Control1.FlexGrid1.NactiNastaveni("Aspe", "FlexiGridSR");
            // Sorting is turned off after the saved layout loads, so no stored setting can turn it
            // back on.
            foreach (Column c in sR_Control1.FlexGrid1.Cols)
            {
                c.AllowSorting = false;
            }
            #region nastavani titulku mezisouctu

            // Headers of columns 8, 9 and 10 lose their old "(…%)" part and get sazba1, sazba2 or
            // sazba3 with no decimals, so 21.6 shows as "(22%)". Without a variant each gets 0%.
            if (hlavni._var != null)
            {
                DataTable dtSazby = null;
                dtSazby = hlavni._var.VratSazbyZakazka();

                sR_Control1.FlexGrid1[0, 8] = string.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 8].ToString()), Convert.ToDecimal(dtSazby.Rows[0]["sazba1"]).ToString("###0."));
                sR_Control1.FlexGrid1[0, 9] = string.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 9].ToString()), Convert.ToDecimal(dtSazby.Rows[0]["sazba2"]).ToString("###0."));
                sR_Control1.FlexGrid1[0, 10] = string.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 10].ToString()), Convert.ToDecimal(dtSazby.Rows[0]["sazba3"]).ToString("###0."));
            }
            else
            {
                sR_Control1.FlexGrid1[0, 8] = string.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 8].ToString()), 0);
                sR_Control1.FlexGrid1[0, 9] = string.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 9].ToString()), 0);
                sR_Control1.FlexGrid1[0, 10] = string.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 10].ToString()), 0);
            }
            #endregion

            #endregion
		}

        /// <summary>
        /// Vrati text pred zavorkou (bez mezery pred ni)
        /// </summary>
        /// <param name="s1"></param>
        private string strPredZavorkou(string s1)
        {
            // Cuts one character before the first "(", expected to be a space. "Total (21%)" gives
            // "Total". Text with no "(" or starting with one is returned as is, so the header
            // suffix never builds up.
            Int32 index = s1.IndexOf("(");
            if (index > 0)
            {
                return s1.Substring(0, index - 1);
            }
            else
            {
                return s1;
            }
        }

        /// <summary>
        /// Vrati true, pokud je vzorec v pohode
        /// Vrati false, pokud muze dojit kekonflikttu kvuli zacykleni vzorcu
        /// </summary>
        /// <returns></returns>
        public bool VratKontroluVzorce()
        {
            // With no calculation dataset there is nothing to check, and the method returns true.
            if (AllDataSR._vypocetDataSetSR != null)
            {
                // The check runs on a copy, so the shown data is left as it is.
                DataSet dsXmlToCheckFormulas = ((DataSet)AllDataSR._vypocetDataSetSR).Copy();

                // analyza vzorce
                ResultDatasetKontroly dsStatus = hlavni.vypocetKVSR.ProvedKontroluVzorce(dsXmlToCheckFormulas, hlavni._zpusobVypoctuSR);

                DataTable dtStatusTable = dsStatus.Tables["dtStatus"];
                foreach (DataRow dr in dtStatusTable.Rows)
                {
                    // One failed row is enough to report a possible circular formula.
                    if ((bool)dr["kontrola_uspesna"] == false)
                        return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Clearing the lookup puts the saved k_sr back, so the box never stays empty.
        /// </summary>
        private void ucAutoLookUp_MatriceSR_OnKodXChanged(object zdroj)
        {
            //zjistit jestli nebyl proveden vybar
            if (ucAutoLookUp_MatriceSR.likeTextBox.KodX == DBNull.Value)
                ucAutoLookUp_MatriceSR.likeTextBox.KodX = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"];
        }


		/// <summary>
		/// Zobrazi aktualizovanou zalozku s SR na zaklade aktualnich dat v hlavnim formu.
		/// </summary>
		public void ZobrazAktualniData()
		{
            this._boolJizNacteno = false;

            // The lookup's text part is set read-only on every refresh.
            ucAutoLookUp_MatriceSR.likeTextBox.ReadOnly = true;
			
			// Shows the wait cursor during the reload and puts the old cursor back at the end.
			Cursor puvodniKurzor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

            // matrice sr, ktera je aktualne vybrana + naiticeni dat pro vs
            _iKod_do_C_SR_SEZNAM = (Int32)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"];
            // For a variant with _boolJeFiktivniVar the data loads as for a variant being set up,
            // which also triggers the recalculation.
            if (hlavni._boolJeFiktivniVar)
                AktualizujProVybranyKodSRZeSeznamu(_iKod_do_C_SR_SEZNAM, true);
            else
                AktualizujProVybranyKodSRZeSeznamu(_iKod_do_C_SR_SEZNAM, false);

            // After the reload, sets the lookup to the saved k_sr with the selection handler
            // blocked.
            _boolBlok = true;
            ucAutoLookUp_MatriceSR.likeTextBox.KodX = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_sr"];
            _boolBlok = false;
            Cursor.Current = puvodniKurzor;
		}

        /// <summary>
        /// Runs the same check as VratKontroluVzorce on a copy of the data, but shows every status
        /// row in a result window instead of one yes or no.
        /// </summary>
        private void buttonTestVzorce_Click(object sender, EventArgs e)
        {
            // vzit si kopii dat pro test vzorcu
            DataSet dsXmlToCheckFormulas = ((DataSet)AllDataSR._vypocetDataSetSR).Copy();

            ResultDatasetKontroly dsStatus = hlavni.vypocetKVSR.ProvedKontroluVzorce(dsXmlToCheckFormulas, hlavni._zpusobVypoctuSR);

            AspeClient.modulAspe.Komponenty.UdajeZakazka.TestVzorcu.frmTestResult frmVysledekTestu = new AspeClient.modulAspe.Komponenty.UdajeZakazka.TestVzorcu.frmTestResult();
            frmVysledekTestu.ShowTestResultWindow(dsStatus);
        }
	}
}
