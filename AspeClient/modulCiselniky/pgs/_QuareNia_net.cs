/*
 * Runs a tab page, derived from pgsCisBs, for the register of activity changes of one item, whose
 * code k_polozka is given to the constructor. The grid is filtered to that item. When the selected
 * row changes, editing and the Save and Delete buttons are switched on only for the row with the
 * latest change date, and only if the user has the required role. After a delete, the item's
 * activity is recalculated through modulCiselnik.aktualizujPolAktivita from the change types of
 * the remaining rows. StartModul takes the register module from the shared manager, and StopModul
 * releases it. The file also declares the register-type enum with its aliases, a display-mode enum
 * and a struct of grid column indices.
 */
#pragma warning disable 1591

namespace AspeClient.modulCiselniky.pgs {
	using System;
	using SdileneCtrls.MR;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using SdileneCtrls;
	
	
	/// <summary>
	/// Summary description for pgsCisZmenAktivit.
	/// </summary>
	public class pgsCisZmenAktivit : modulCiselniky.pgs.pgsCisBs
	{
		/// <summary>
		/// Jestli někdo provedl změnu v číselníku.
		/// </summary>
		private bool provedenaZmena;
		/// <summary>
		/// Set to true by SmazVetu and UpdateVety and never reset in this class, so after the page
		/// closes a caller can ask whether the register was changed.
		/// </summary>
		public bool ProvedenaZmena {get {return provedenaZmena;}}

        /// <summary>
        /// True only while the selected row is editable; ucCisZmenAktivit_OnEnableButtons checks it
        /// so the child control cannot switch the buttons back on for a locked row.
        /// </summary>
        private bool jePovolenaEditace;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private AspeClient.modulCiselniky.ucCis.ucCisZmenAktivit ucCisZmenAktivit1;

		/// <summary>
		/// Stays -1 unless the constructor sets it; SetXGridDS puts it into the grid filter, and
		/// InitializeComponent passes it to the user control.
		/// </summary>
		private int kod_pol = -1;
		private object pocet_pol = -1;

		/// <summary>
		/// Both arguments must be stored before InitializeComponent, which builds ucCisZmenAktivit1
		/// from kod_pol and pocet_pol; if the order were reversed, the control would get -1 and -1.
		/// </summary>
		public pgsCisZmenAktivit(int k_polozka, object pocet_polozek) {
            this.kod_pol = k_polozka;
            this.pocet_pol = pocet_polozek;

			InitializeComponent();

            this.ucCisZmenAktivit1.OnEnableButtons 
                += new AspeClient.modulCiselniky.ucCis.ucCisZmenAktivit.enableButtons(this.ucCisZmenAktivit_OnEnableButtons);

			// Only at run time, when no designer host exists, is the base class's _ucBase bound to
			// the control; SmazVetu deletes through _ucBase.
			if (this.GetService(typeof(IDesignerHost)) == null) {
				base._ucBase = this.ucCisZmenAktivit1;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.ucCisZmenAktivit1 = new AspeClient.modulCiselniky.ucCis.ucCisZmenAktivit(this.kod_pol, this.pocet_pol);
			this.tabControl1.SuspendLayout();
			this.tabPageUdaje.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// panel11
			// 
			this.panel11.Location = new System.Drawing.Point(0, 343);
			this.panel11.Size = new System.Drawing.Size(493, 0);
			this.toolTip.SetToolTipTitle(this.panel11, "");
			// 
			// tabControl1
			// 
			this.tabControl1.Location = new System.Drawing.Point(0, 35);
			this.helpProvider.SetShowHelp(this.tabControl1, false);
			this.tabControl1.Size = new System.Drawing.Size(493, 308);
			this.toolTip.SetToolTipTitle(this.tabControl1, "");
			// 
			// tabPageUdaje
			// 
			this.tabPageUdaje.Controls.Add(this.ucCisZmenAktivit1);
			this.helpProvider.SetShowHelp(this.tabPageUdaje, false);
			this.tabPageUdaje.Size = new System.Drawing.Size(485, 267);
			this.toolTip.SetToolTipTitle(this.tabPageUdaje, "");
			// 
			// tabPageSeznam
			// 
			this.helpProvider.SetShowHelp(this.tabPageSeznam, false);
			this.tabPageSeznam.Size = new System.Drawing.Size(544, 266);
			this.toolTip.SetToolTipTitle(this.tabPageSeznam, "");
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 343);
			this.helpProvider.SetShowHelp(this.statusBar1, false);
			this.statusBar1.Size = new System.Drawing.Size(493, 22);
			this.toolTip.SetToolTipTitle(this.statusBar1, "");
			// 
			// toolBarCisBs
			// 
			this.helpProvider.SetShowHelp(this.toolBarCisBs, false);
			this.toolBarCisBs.Size = new System.Drawing.Size(493, 35);
			this.toolTip.SetToolTipTitle(this.toolBarCisBs, "");
			// 
			// ucCisZmenAktivit1
			// 
			this.ucCisZmenAktivit1.Location = new System.Drawing.Point(0, 0);
			this.ucCisZmenAktivit1.Name = "ucCisZmenAktivit1";
			this.ucCisZmenAktivit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucCisZmenAktivit1.ReadOnly = false;
			this.ucCisZmenAktivit1.Size = new System.Drawing.Size(483, 267);
			this.ucCisZmenAktivit1.TabIndex = 0;
			this.toolTip.SetToolTipTitle(this.ucCisZmenAktivit1, "");
			// 
			// pgsCisZmenAktivit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "pgsCisZmenAktivit";
			this.helpProvider.SetShowHelp(this, false);
			this.Size = new System.Drawing.Size(493, 365);
			this.toolTip.SetToolTipTitle(this, "");
			this.tabControl1.ResumeLayout(false);
			this.tabPageUdaje.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Modulove funkce

		public override void StartModul()
		{
			// The module taken here is released by UvolniModulCiselnikZmenyAktivit in StopModul,
			// so the two calls must stay paired.
			this.modulCiselnik = Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikZmenyAktivit();

			base.StartModul ();
            // Everything starts disabled until a row is selected and xGrid_RowColChangedAktivity
            // decides what may be edited.
            this.ucCisZmenAktivit1.EnableAll(false);
            this.tlbUlozit.Enabled = this.tlbDelete.Enabled = false;
			this.tlbOK.Visible = 
            this.tlbTisk.Visible = 
			this.tlbNovy.Visible = 
			this.tlbUndo.Visible =
			this.tlbMinUI.Visible = 
            this.tlbImport.Visible = 
            this.tlbExport.Visible = 
            this.tlbARES.Visible = false;
            this.PridejXGrid();

		}

		public override void StopModul()
		{
			// Removes the handler that SetXGridDS adds with +=; if SetXGridDS ran again without
			// this, each row change would call the handler twice.
			xGrid.RowColChanged -= new AspeClient.SdileneCtrls.MR.XGrid.RowColChangedHandler(xGrid_RowColChangedAktivity);
			base.StopModul();
			Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikZmenyAktivit();
		}
		
		/// <summary>
		/// Nastaveni xml pro nacteni dat pro xgrid.
		/// </summary>
		protected override void SetXGridDS ()
		{
			CisXGrid = modulCiselnik.VratICisXGrid("CiselnikZmenyAktivitXGrid");
		    // The filter is built by joining strings with the int, e.g. kod_pol 12 gives
		    // "k_polozka = 12", and the default gives "k_polozka = -1".
		    CisXGrid.GridWhere = "k_polozka = " + this.kod_pol;
			xGrid.NastavArgumenty(CisXGrid,"CiselnikZmenyAktivitXGrid");
            xGrid.RowColChanged += new AspeClient.SdileneCtrls.MR.XGrid.RowColChangedHandler(xGrid_RowColChangedAktivity);
		}

        /// <summary>
        /// Allows editing only the most recent change: it finds the selected row by kod and scans
        /// all rows for a later change date. For example, with change dates d1 &lt; d2, selecting
        /// the d1 row finds d2 and locks everything, while selecting the d2 row can unlock it.
        /// </summary>
        private void xGrid_RowColChangedAktivity(object sender, AspeClient.SdileneCtrls.MR.XGrid.SelectEventArgs e)
        {
            bool existujePoddalsi = false;
            this.jePovolenaEditace = false;
            // When no row matches the selected code, for instance when nothing is selected, the
            // final else branch disables everything.
            if (this.xGrid.DataSet.Tables[0].Select("kod = " + this.xGrid.KodVybranehoRadku).Length != 0)
            {
                DateTime datumAktualnihoRadku = (DateTime)this.xGrid.DataSet.Tables[0].Select("kod = " + this.xGrid.KodVybranehoRadku)[0]["uv_cis_historie_aktivit_datum_zmeny"];
                foreach (DataRow dr in this.xGrid.DataSet.Tables[0].Rows)
                {
                    // The comparison is strict, so rows sharing the latest date do not lock each
                    // other, and each of them can be edited.
                    if ((DateTime)dr["uv_cis_historie_aktivit_datum_zmeny"] > datumAktualnihoRadku)
                    {
                        existujePoddalsi = true;
                        break;
                    }
                }
                if (existujePoddalsi)
                {
                    this.ucCisZmenAktivit1.EnableAll(false);
                    this.tlbUlozit.Enabled = this.tlbDelete.Enabled = false;
                }
                else if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO && ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_CEF3_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                {
                    // This branch is reached only when SELDARO is set and the user's role contains
                    // "ZAK_ROZP_CEF3_edit" for the mode read from the "rezim" app setting.
                    this.ucCisZmenAktivit1.EnableAll(true);
                    this.tlbUlozit.Enabled = this.tlbDelete.Enabled = true;
                    this.jePovolenaEditace = true;
                }
                else 
                {
                    this.ucCisZmenAktivit1.EnableAll(false);
                    this.tlbUlozit.Enabled = this.tlbDelete.Enabled = false;
                }
            }
            else
            {
                this.ucCisZmenAktivit1.EnableAll(false);
                this.tlbUlozit.Enabled = this.tlbDelete.Enabled = false;
            }
            this.Refresh();
        }
		
		/// <summary>
		/// Zavola se po stisknuti tlacitka smazat - smaze vetu pomocí ucControl - z databaze.
		/// </summary>
		protected override void SmazVetu()
		{
            // If the grid holds a single row, that row is the one being deleted. The item's
            // activity is then set from its typ_zmena_z minus one, while the row still exists,
            // because afterwards there is no row left to read.
            if (this.xGrid.DataSet.Tables[0].Rows.Count == 1)
            {
                int typZmenaZ = ((int)this.xGrid.DataSet.Tables[0].Select("kod = " + this.xGrid.KodVybranehoRadku)[0]["uv_cis_historie_aktivit_typ_zmena_z"]) - 1;
                this.modulCiselnik.aktualizujPolAktivita(this.kod_pol, typZmenaZ);
            }

			// Deletes through _ucBase, which the constructor bound to ucCisZmenAktivit1.
			_ucBase.SmazVetu ();
			
			if(xGrid != null)
			{
				// The grid is reloaded before the new selection is read, so m_KodVety and the scan
				// below see the data as it is after the delete.
				xGrid.Obnov();
				m_KodVety = xGrid.KodVybranehoRadku;
			}
			
			tabControl1.SelectedIndex = 0;
			tabControl1.SelectedTab = tabPageSeznam;

            // Starting from the newly selected row, keeps whichever row has a strictly later date
            // and uses its typ_zmena_na minus one. For example, remaining rows with typ_zmena_na 3
            // (earlier) and 2 (latest) give 1. If the grid is now empty, nothing is updated here.
            if (this.xGrid.DataSet.Tables[0].Select("kod = " + this.xGrid.KodVybranehoRadku).Length != 0)
            {
                DateTime datumAktualnihoRadku = (DateTime)this.xGrid.DataSet.Tables[0].Select("kod = " + this.xGrid.KodVybranehoRadku)[0]["uv_cis_historie_aktivit_datum_zmeny"];
                int typZmena = (int)this.xGrid.DataSet.Tables[0].Select("kod = " + this.xGrid.KodVybranehoRadku)[0]["uv_cis_historie_aktivit_typ_zmena_na"] - 1;
                foreach (DataRow dr in this.xGrid.DataSet.Tables[0].Rows)
                {
                    if ((DateTime)dr["uv_cis_historie_aktivit_datum_zmeny"] > datumAktualnihoRadku)
                    {
                        datumAktualnihoRadku = (DateTime)dr["uv_cis_historie_aktivit_datum_zmeny"];
                        typZmena = (int)dr["uv_cis_historie_aktivit_typ_zmena_na"] - 1;
                    }
                }
                this.modulCiselnik.aktualizujPolAktivita(this.kod_pol, typZmena);
            }
            
            this.provedenaZmena = true;
		}

        /// <summary>
		/// Volá se po stisknutí tlačítka znovu, volá se funkce pro uložení i nového záznamu.
		/// </summary>
        protected override void UpdateVety()
        {
            // The save is delegated to the user control, and the change flag is set whatever the
            // save returns.
            this.ucCisZmenAktivit1.UpdateVetyCisZmenAktivit();
            this.provedenaZmena = true;
        }
		#endregion
 
        /// <summary>
        /// Passes the child control's enable request to Delete and Save only while
        /// jePovolenaEditace is true; otherwise the request is ignored.
        /// </summary>
        private void ucCisZmenAktivit_OnEnableButtons(object zdroj, bool enabled)
        {
            if (this.jePovolenaEditace)
            {
                this.tlbDelete.Enabled = this.tlbUlozit.Enabled = enabled;
            }
        }
	}
}
namespace AspeClient.modulCiselniky
{
	using System;

    /// <summary>
    /// Members without a value are numbered from CisPracovnici = 0 up to Zaloha. An alias has the
    /// same value as its target, so Firma == CisPartneri compares equal, and a switch cannot use
    /// both as separate case labels. A member added with no value right after an alias would take
    /// the alias value plus one, e.g. 2 after Utvary, and clash with CisBanky.
    /// </summary>
    public enum TypCiselnika
    {
        CisPracovnici,
        CisUtvary,
        CisBanky,
        CisBU,
        CisKurzy,
        CisMeny,
        CisMJ,
        CisPartneri,
        CisPartneriKO,
        CisPartneriBU,
        CisZeme,
        CisStavDily,
        CisCPV,
        CisJKSO,
        CisKVTypy,
        CisSRTypy,
        CisSRPol,
        CisKVPol,
        CisKVMatrice,
        CisSRMatrice,
        CisSRMatriceINV,
        CisKategorie,
        CisTypyUtvaru,
        CisCZCPA,
        CisFazovaniOPD,
        CisMonitoring,
        CisIsprofond,
        CisCZCC,
        CisSKP,
        // správce (031): výběr adresáře nové databáze, souboru zálohy a útvaru
        FOLDER,
        Zaloha,
        Utvary = CisUtvary,
        // dodavatelé subdodávek výrobního plánu (033, ucSubdodavky): interní jsou útvary (typ_pkv 4, c_utvary), externí partneři (typ_pkv 3, c_partneri)
        InterniSubdodavatel = CisUtvary,
        ExterniSubdodavatel = CisPartneri,
        // moduly (019, 021, 027-029, 035, 037): jména číselníků z jiných verzí (aliasy), výběr souboru a číselníky, které tu nemají tabulku (nové hodnoty od 31; členy výše jsou 0-30)
        SR_Typy = CisSRTypy,
        PS_SR_TYP = CisSRTypy,
        Partner = CisPartneri,
        Partneri = CisPartneri,
        PARTNERI = CisPartneri,
        Firma = CisPartneri,
        Firmy = CisPartneri,
        Citpartner = CisPartneri,
        Externi = CisPartneri, // jako ExterniSubdodavatel
        Dodavatele = CisPartneri,
        Dodavatel = CisPartneri,
        DODAVATEL = CisPartneri,
        FirmaDodavatel = CisPartneri,
        Zhotovitel = CisPartneri,
        Objednatele = CisPartneri,
        Subdodavatele = CisPartneri,
        ciselnikOrganizaceDodavatel = CisPartneri,
        TypPKV_Dodavatel = CisPartneri,
        Interni = CisUtvary, // jako InterniSubdodavatel
        Organizace = CisUtvary, // "provádí" jako Interni (028)
        Utvar = CisUtvary,
        Osoby = CisPartneriKO, // kontaktní osoby partnerů
        Kontakty = CisPartneriKO,
        cisZam = CisPracovnici,
        Pracovnici = CisPracovnici,
        cisPracovnici = CisPracovnici,
        tcPracovnici = CisPracovnici,
        Zamestnanec = CisPracovnici,
        Uzivatele = CisPracovnici,
        PoradatelKalkulaceCen = CisPracovnici,
        MJ = CisMJ,
        MerneJednotky = CisMJ,
        TypMernaJednotka = CisMJ,
        Kod_MJ = CisMJ,
        JednotkaMnozstviD = CisMJ,
        MJ_Zaznamy = CisMJ, // 023 UdajeCinnosti: měrná jednotka činnosti
        KalkulacniVzorce = CisKVMatrice,
        KalkulacniVzorec = CisKVMatrice,
        Kalkulace = CisKVMatrice,
        c_kv = CisKVMatrice,
        KalkulMatice = CisKVMatrice,
        C_KV_typy = CisKVTypy,
        TypPKV = CisKVTypy,
        PlanKalkCeny = CisKVTypy,
        CisloKalkKProcVety = CisKVTypy, // 037 uc_KalkulacniRozborPolozky: kalkulační procenta vybírá z typů PKV (frmCisKVTypy)
        SystemoveRizeni = CisSRMatrice, // vedle ucCiselnikKV (matice SR)
        ZaklCenSR = CisSRMatrice, // ucAutoLookUp_MatriceSR
        CZCPA = CisCZCPA,
        JKSO = CisJKSO,
        SKP = CisSKP,
        CZC = CisCZCC,
        CisOborOcenovani = CisCZCC, // týž ucAutoLookUpTextBoxCZCC
        Zeme = CisZeme,
        Fazovani = CisFazovaniOPD,
        TypMonitoring = CisMonitoring,
        Adresar = FOLDER,
        Slozky = FOLDER,
        SlozkaDIsk = FOLDER,
        /// <summary>
        /// Explicit values start here, 31 and 32, just after Zaloha; the aliases after it take
        /// these values.
        /// </summary>
        Soubor = 31, // výběr souboru (ucAutoLookSoubor)
        soubor_Excelu = Soubor,
        Soubory = Soubor,
        FileName = Soubor,
        ZPSoubor = Soubor,
        RVTY = Soubor,
        DOD = Soubor,
        Renvevo = Soubor,
        tcKatalogRozp = Soubor,
        CiselnikVyrobnichSkupin = Soubor,
        UcebniEPSnastaveni = Soubor,
        UkladaniExcelSestav = Soubor,
        ExcelSablona = Soubor,
        Zadny = 32, // žádný číselník
        None = Zadny,
        Zadne = Zadny,
        typtcSubdOdberatele = CisPartneri, // 019 Subdodavky: odběratelé subdodávky (rsObh) z partnerů
        typtcSubdVsechny = CisPartneri, // 019 Subdodavky: všichni dodavatelé
        /// <summary>
        /// The values skip 33 and 34 and resume at 35; any new explicit value should avoid those
        /// already used, up to 57.
        /// </summary>
        PKVZemniStroje = 35,
        PKVZemniPracConstr = 36,
        Smlouva = 37,
        StredniRozpady = 38,
        StromRozpoctu = 39,
        TypStavebnihoObjektu = 40,
        TypInvestice = 41,
        CenoveUrovne = 42,
        MarzeRabat = 43,
        zdrojDat = 44,
        Uzivatelsky = 45,
        Sesity = 46,
        PohybKvalifikace = 47,
        Clenenifa = 48,
        RilOdberatelIUtvarIso = 49,
        RilDodavatelIUtvarIso = 50,
        UV_sravneni_isrozp = 51,
        frmCisEvidCPC = 52,
        frmCisEvidObjednavka = 53,
        StandardniAgregace = 54,
        CENCSTAV_Typy = 55,
        TypRozpNaceneni = 56,
        RST = 57,
    }
}
namespace AspeClient.modulCiselniky.KV_SR.SR
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using SdileneCtrls;
	using System.Data.SqlClient;

    /// <summary>
    /// Dod is 0, Inv is 1 and InvPotr is 2; every alias after them equals Inv, so comparisons
    /// cannot tell them apart.
    /// </summary>
    public enum enumZobrazeniInvDod { Dod, Inv, InvPotr, InvDodavka = Inv,
        // names under which the group budget (030) asks for the investors' matrices and types
        Investicni = Inv, pouzePodnebeInvestory = Inv, zsr = Inv };
}
namespace AspeClient.modulCiselniky.ucCis {
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    // CurveChangedEventHandler: built copy in ucCis/CurvesControl.cs (beside its event).

    [Serializable]
    public struct GridCols {
        /// <summary>
        /// Each field defaults to 0 in a new struct, so an unset column index points at the first
        /// column.
        /// </summary>
        public int colZnacka;
        public int colNazev;
        public int colMJ;
    }
}
#pragma warning restore 1591
