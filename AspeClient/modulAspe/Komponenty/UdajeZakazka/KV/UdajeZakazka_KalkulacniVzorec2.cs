/*
 * Shows the calculation formula tab of a variant: a lookup box picks the KV matrix, whose code is
 * kept in column k_kv of the first row of hlavni._dsUdajeSaveVar, and kV_Control1 shows the matrix
 * tree loaded into AllDataKV with its prices. AktualizujProVybranyKodKVZeSeznamu is the single
 * loading path, used both when the tab is shown and when the user picks another matrix; it
 * recalculates prices only for a fictive variant. The _boolBlok flag mutes the user-selection
 * handler while code sets the lookup's value. hlavni must be assigned before any of this runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using AspeServer;
using AspeShared;
using AspeShared.Vypocet_KVSR;

using AspeClient.modulAspe;
using AspeClient.modulCiselniky;

using AspeClient.SdileneCtrls;
using AspeClient.Tools;

using C1.Win.C1FlexGrid;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.KV
{
	/// <summary>
	/// Záložka kalkulačního vzorce zakázky (varianty): výběr matice KV, strom KV s cenami
	/// (KV_Control nad daty dataKV) a test vzorců. Protějšek záložky SR (UdajeZakazka_SouhrnnyRozpocet2).
	/// </summary>
	public class UdajeZakazka_KalkulacniVzorec2 : AspeBaseControl
	{
        public modulAspe.UzitecneTridy.KVSR.KV_Control kV_Control1;
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_MatriceKV;

		private System.ComponentModel.Container components = null;

        public Button buttonTestVzorce;

        public UdajeZakazka_KalkulacniVzorec2()
		{
			InitializeComponent();

			// In the designer no data object is created, so AllDataKV stays null there.
			if (System.ComponentModel.LicenseManager.UsageMode !=
				System.ComponentModel.LicenseUsageMode.Designtime)
			{
                // objekt pro ukladani, plneni, nacitani dat pro KV
                AllDataKV = new dataKV();
                kV_Control1.TypKVneboSR = modulAspe.UzitecneTridy.KVSR.TypKVneboSR.RezimKV;
                kV_Control1.FlexGrid1.InitRozsireneFceFlexu(AllDataKV);
                // Runs after InitializeComponent, so the rights setting made there is overridden
                // at run time.
                kV_Control1.PouzivatPrava = true;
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

        private void InitializeComponent()
        {
            this.ucAutoLookUp_MatriceKV = new modulCiselniky.ucAutoLookUpTextBox();
            this.buttonTestVzorce = new System.Windows.Forms.Button();
            this.kV_Control1 = new modulAspe.UzitecneTridy.KVSR.KV_Control();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // ucAutoLookUp_MatriceKV
            //
            this.ucAutoLookUp_MatriceKV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_MatriceKV.ExpressionFilter = "";
            this.ucAutoLookUp_MatriceKV.FirstBoxWidth = 120;
            this.ucAutoLookUp_MatriceKV.Location = new System.Drawing.Point(8, 8);
            this.ucAutoLookUp_MatriceKV.Size = new System.Drawing.Size(420, 21);
            this.ucAutoLookUp_MatriceKV.Name = "ucAutoLookUp_MatriceKV";
            this.ucAutoLookUp_MatriceKV.ReadOnly = false;
            this.ucAutoLookUp_MatriceKV.SecondTextBoxVisible = true;
            this.ucAutoLookUp_MatriceKV.SecondTextExpression = "nazev";
            this.ucAutoLookUp_MatriceKV.typCiselniku = modulCiselniky.TypCiselnika.c_kv;
            this.ucAutoLookUp_MatriceKV.OnKodXChanged += new modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_MatriceKV_OnKodXChanged);
            this.ucAutoLookUp_MatriceKV.OnMHDVyberUdaje += new modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(this.ucAutoLookUp_MatriceKV_OnMHDVyberUdaje);
            //
            // buttonTestVzorce
            //
            this.buttonTestVzorce.Location = new System.Drawing.Point(440, 6);
            this.buttonTestVzorce.Size = new System.Drawing.Size(140, 23);
            this.buttonTestVzorce.Name = "buttonTestVzorce";
            this.buttonTestVzorce.Text = StringResource.GetString("strFormulaTest");
            this.buttonTestVzorce.Click += new System.EventHandler(this.buttonTestVzorce_Click);
            //
            // kV_Control1
            //
            this.kV_Control1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.kV_Control1.Location = new System.Drawing.Point(0, 36);
            this.kV_Control1.Size = new System.Drawing.Size(600, 364);
            this.kV_Control1.Name = "kV_Control1";
            this.kV_Control1.PouzivatPrava = false;
            //
            // UdajeZakazka_KalkulacniVzorec2
            //
            this.Controls.Add(this.buttonTestVzorce);
            this.Controls.Add(this.ucAutoLookUp_MatriceKV);
            this.Controls.Add(this.kV_Control1);
            this.Name = "UdajeZakazka_KalkulacniVzorec2";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
		}

        public Int32 _iKod_do_C_KV_SEZNAM;

        //...plneni dat
        public dataKV AllDataKV;

		//vstup pro hlavni tridu...
		public modulAspe.UdajeZakazka hlavni;

        public bool _boolJizNacteno;

        // programové nastavení autolookupu nesmí vyvolat výběr uživatele
        private bool _boolBlok = false;

        /// <summary>
        /// Uživatel vybral matici KV. Prázdný výběr se přeskočí; výběr téže matice se jen potvrdí
        /// dotazem a matice se načte znovu jen při "Ne".
        /// </summary>
        private void ucAutoLookUp_MatriceKV_OnMHDVyberUdaje(object zdroj, bool Changed)
        {
            if (_boolBlok)
                return;

            // An empty pick is ignored.
            if (ucAutoLookUp_MatriceKV.likeTextBox.KodX == DBNull.Value)
                return;

            // Picking the stored matrix again asks first; Yes keeps everything as is, No reloads
            // it as a new choice.
            if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"].Equals(ucAutoLookUp_MatriceKV.likeTextBox.KodX))
                if (MessageBox.Show(StringResource.GetString("strMatricesAreEqual"), StringResource.GetString("strImportant"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    return;

            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"] = ucAutoLookUp_MatriceKV.likeTextBox.KodX;
            // The lookup already holds the stored code here, so the loader does not reset it.
            AktualizujProVybranyKodKVZeSeznamu((Int32)ucAutoLookUp_MatriceKV.likeTextBox.KodX, true);
            // Marks the old formula for deletion and the variant as changed, then recalculates
            // prices.
            hlavni._boolMazatStaryVzorecKV = true;

            hlavni.AktivujJeZmenaVar(true);

            hlavni.NastavCeny();
        }

		/// <summary>
		/// Načte strom KV pro vybranou matici KV a zobrazí ceny.
		/// </summary>
		public void AktualizujProVybranyKodKVZeSeznamu(Int32 iKod_do_C_KV_SEZNAM, bool boolJeZakladan)
		{
            _iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;

            if (ucAutoLookUp_MatriceKV.likeTextBox.KodX != null && ucAutoLookUp_MatriceKV.likeTextBox.KodX != DBNull.Value)
            {
                // If the lookup shows another code than the stored one, it is set back under
                // _boolBlok so the selection handler does not react.
                if (!ucAutoLookUp_MatriceKV.likeTextBox.KodX.Equals(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"]))
                {
                    _boolBlok = true;
                    ucAutoLookUp_MatriceKV.likeTextBox.KodX = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"];
                    _boolBlok = false;
                }
            }

            AllDataKV.InitData(this._iKod_do_C_KV_SEZNAM, hlavni._iKodVarianty, boolJeZakladan);

            kV_Control1.NactiStromFlexi(AllDataKV);
            // přepočet jen u rozpracované (fiktivní) varianty, ostatní ukazují uložené ceny
            if (hlavni._boolJeFiktivniVar)
            {
                hlavni.vypocetKVSR._decKurz = hlavni._decKurz;
                hlavni.vypocetKVSR.Prepocet_KVSR(AllDataKV._vypocetDataSetKV, null, hlavni._zpusobVypoctuKV, hlavni._zpusobVypoctuSR);
            }

            kV_Control1.AktualizujCeny(AllDataKV.VratAktualniCeny(), true);

            // Set once the tree and prices are shown; ZobrazAktualniData clears it before
            // reloading.
            _boolJizNacteno = true;

            AllDataKV.OsetriTlacitkoTest();

            kV_Control1.FlexGrid1.NactiNastaveni("Aspe", "FlexiGridKV");
            // Sorting is switched off after the saved grid settings are loaded, so those settings
            // cannot turn it back on.
            foreach (Column c in kV_Control1.FlexGrid1.Cols)
            {
                c.AllowSorting = false;
            }
		}

        private void ucAutoLookUp_MatriceKV_OnKodXChanged(object zdroj)
        {
            // A cleared lookup falls back to the stored code, so it never stays empty.
            if (ucAutoLookUp_MatriceKV.likeTextBox.KodX == DBNull.Value)
                ucAutoLookUp_MatriceKV.likeTextBox.KodX = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"];
        }

		/// <summary>
		/// Zobrazí záložku KV podle aktuálních dat hlavního formuláře.
		/// </summary>
		public void ZobrazAktualniData()
		{
            this._boolJizNacteno = false;

            ucAutoLookUp_MatriceKV.likeTextBox.ReadOnly = true;

			Cursor puvodniKurzor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

            // The cast expects k_kv to hold an integer; a null value would throw.
            _iKod_do_C_KV_SEZNAM = (Int32)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"];
            // The fictive-variant flag is passed on as boolJeZakladan.
            AktualizujProVybranyKodKVZeSeznamu(_iKod_do_C_KV_SEZNAM, hlavni._boolJeFiktivniVar);

            _boolBlok = true;
            ucAutoLookUp_MatriceKV.likeTextBox.KodX = hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"];
            _boolBlok = false;
            Cursor.Current = puvodniKurzor;
		}

        private void buttonTestVzorce_Click(object sender, EventArgs e)
        {
            // The check runs on a copy, so the data shown in the tree are not touched.
            DataSet dsXmlToCheckFormulas = ((DataSet)AllDataKV._vypocetDataSetKV).Copy();

            ResultDatasetKontroly dsStatus = hlavni.vypocetKVSR.ProvedKontroluVzorce(dsXmlToCheckFormulas, hlavni._zpusobVypoctuKV);

            AspeClient.modulAspe.Komponenty.UdajeZakazka.TestVzorcu.frmTestResult frmVysledekTestu = new AspeClient.modulAspe.Komponenty.UdajeZakazka.TestVzorcu.frmTestResult();
            frmVysledekTestu.ShowTestResultWindow(dsStatus);
        }
	}
}
