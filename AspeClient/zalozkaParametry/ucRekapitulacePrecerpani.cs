/*
 * Collects the print options for reports 6.4.1 to 6.4.4 in a Windows Forms user control and passes
 * them on as a one-row DataTable. The constructor builds the controls. Outside the designer it
 * then fills the level combo together with the parallel Kod_OBJ_OS code list, applies runtime
 * defaults and sets which option groups are enabled for the first report. After that, the
 * CheckedChanged handler shared by the four report-type buttons enables, disables, resets or hides
 * groups whenever the report changes. DejParametry reads control states at call time and ignores
 * whether a control is enabled, except for the end period, so the handler's resets of sorting and
 * grouping are what keep stale choices out of the table. PovolTisk and TextChyby test the same
 * condition on the Zapocitatelne flag, while CerpaniDod decides both whether the contract panel is
 * shown and whether its choice is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.zalozkaParametry
{


	/// <summary>
	/// This is the parameter panel for report family 6.4. The chosen options are read through
	/// DejParametry, and PovolTisk decides whether printing is allowed.
	/// </summary>
	public class ucRekapitulacePrecerpani : System.Windows.Forms.UserControl, AspeClient.SdileneCtrls.IParametrySestavy
	{
		/// <summary>
		/// These are the level codes sent as ObjektSkladba, indexed by position in CB_OBJ.
		/// </summary>
		List<int> Kod_OBJ_OS = new List<int>();

		#region První
		private AspePanel asPanelObdobiDo;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_SES_RekapPrecerpPol1;
		private System.Windows.Forms.Label cislo_sestavy;
		private AspePanel asPanelTypSestavy;
		private AspePanel asPanelTriditPolPodle;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Picks the end period. MojeInitialize sets it to the first day of the current month, and
		/// DejParametry reads only its year and month, and only while asPanelObdobiDo is enabled.
		/// </summary>
		private SdileneCtrls.MesicRokKalendar.MonthPicker2 monthPicker2;
		private SdileneCtrls.TextBoxs.AspeCheckBox cb_DatumCasVZahlavi;
		private SdileneCtrls.TextBoxs.AspeCheckBox cb_PrecerpPolVprocent;
		private SdileneCtrls.TextBoxs.AspeCheckBox cb_TretiPodpis;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb_ProcPrecerpSestupne;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb_ProcPrecerpVzestupne;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb_PodlePorCislo;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb_PodleZnacky;
		private AspePanel asPanel100procent;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb_AktualMnozstviVcDodat;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb_PuvodniRozpocet;
		private System.Windows.Forms.Label label1;
		private SdileneCtrls.TextBoxs.AspeCheckBox cb_StrankovatPoObjektech;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbDodZaObd;
		#endregion

		#region Druhý
		/// <summary>
		/// Holds the threshold sent as Procento_precerpani. Zmena_nastaveni_But and the report-type
		/// handler both set whether it is enabled, and DejParametry reads its Value only while
		/// cb_PrecerpPolVprocent is ticked.
		/// </summary>
		private SdileneCtrls.C1Ex.C1ExTextBox c1_PrecerpPolVprocent;
		#endregion
		#region Třetí
		private SdileneCtrls.TextBoxs.AspeRadioButton rb_CenyPrecerpSestupne;
		private SdileneCtrls.TextBoxs.AspeRadioButton rb_CenyPrecerpVzestupne;
		private SdileneCtrls.TextBoxs.AspeCheckBox cb_SeskupObjektu;
		#endregion
		#region Čtvrtý
		private AspePanel asPanel_obj_skladba;
		private System.Windows.Forms.ComboBox CB_OBJ;
		#endregion				  
		#region Pátý
		private int typSestavy;
		#endregion
	    #region Šestý
        private SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbZBV;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbJenSoD;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbSODaZBV;
		private SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
		private SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private AspePanel asPanel_Zhotovitel_v_zahlavi;
		#endregion
        #region Sedmý
		private SdileneCtrls.TextBoxs.AspeRadioButton rbNedocerpPol1;
		private AspePanel aspePanelNedocerp;
		private SdileneCtrls.TextBoxs.AspeRadioButton aRBJenCerpane;
		private SdileneCtrls.TextBoxs.AspeRadioButton aRBVsechnyPol;
		private SdileneCtrls.TextBoxs.AspeCheckBox chbTiskProcenty;
		#endregion

		private SdileneCtrls.TextBoxs.AspeRadioButton rbKontrolaPrecerpaniTDI1;
		/// <summary>
		/// The designer checks this box, and the code here only shows or hides it, making it
		/// visible for report 6.4.3 alone. DejParametry does not put its state into the table.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBExportXLS;

	    private SdileneCtrls.TextBoxs.AspeRadioButton rbKontrolaPrecerpani;
	    private SdileneCtrls.TextBoxs.AspeRadioButton rbJenNecerpane;
		/// <summary>
		/// Holds the three contract-filter buttons. It is visible only while report 6.4.2 is
		/// selected and CerpaniDod is true, and DejParametry reads its buttons under that same pair
		/// of conditions.
		/// </summary>
		private AspePanel PanelCerpDod;

        /// <summary>
        /// Set only by the constructor. When it is false and report 6.4.4 is selected, PovolTisk
        /// refuses printing and TextChyby switches its key.
        /// </summary>
        private bool Zapocitatelne;
        /// <summary>
        /// Set only by the constructor. It gates both whether PanelCerpDod is shown and whether
        /// DejParametry reads the SODaZBV buttons.
        /// </summary>
        private bool CerpaniDod;
        private AspeServer.Interface.IPrvek prvek;

        /// <summary>
        /// InitializeComponent must run first because MojeInitialize sets properties on the
        /// controls it creates. The IDesignerHost check keeps the string-resource lookups and the
        /// firm-role query out of design time, so in the designer the combo stays empty and the
        /// defaults stay at their designer values.
        /// </summary>
        public ucRekapitulacePrecerpani(bool cerp_Zapocitatelne, bool cerpani_dod)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // 
            // Initialize
            // Vyjimka v designeru
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MojeInitialize();
            }

            Zapocitatelne = cerp_Zapocitatelne;
            CerpaniDod = cerpani_dod;
            // This recomputes the panel visibility because MojeInitialize ran before CerpaniDod
            // was assigned. At that point CerpaniDod was still false, so the panel was always
            // hidden.
            PanelCerpDod.Visible = rbNedocerpPol1.Checked && CerpaniDod;
		}

        /// <summary>
        /// This places the sort, header and date options on the optional tab at fixed coordinates,
        /// and moves that tab's own label and combo to the right of them.
        /// </summary>
        public Control GetOptionalTab()
            {
            var tmp = new ZalozkaVolitelne.Volitelne();

            tmp.pridejControl(asPanelTriditPolPodle, new Point(16, 16));
            tmp.pridejControl(asPanel_Zhotovitel_v_zahlavi, new Point(246, 16));
            tmp.pridejControl(cb_DatumCasVZahlavi, new Point(28, 227));
            tmp.label1.Location = new Point(416, 16);
            tmp.comboBox1.Location = new Point(416, 33);

            // A new tab object is built on every call, but the three controls handed to it are the
            // same instances that this panel owns each time.
            return tmp;
        }

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

	    /// <summary>
	    /// The order matters. The combo is filled first, which hides the level panel.
	    /// InitAllButtonky then re-checks the first report and shows the level panel again. Only
	    /// after that are the enable states applied to match the checked report.
	    /// </summary>
	    private void MojeInitialize()
		{

            // Nastav label 
            Napln_CB_Objektova_Skladba();
            // Nastav controly
            monthPicker2.box.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Inicializace buttons radio
            InitAllButtonky();

            // Only the investor role gets the strZahlaviInv heading, and every other firm type
            // falls through to strZahlaviDod.
            if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Investor)
            {
                asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv");
            }
            else
            {
                asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");
            }

            // Povolod cerpani dodavateli podle prav
            PanelCerpDod.Visible = rbNedocerpPol1.Checked && CerpaniDod;

            // Only the first three report types are mirrored here, because InitAllButtonky has
            // just checked the first one.
            if (rb_SES_RekapPrecerpPol1.Checked)
            {
                asPanel100procent.Enabled = true;
                rb_ProcPrecerpSestupne.Enabled = true;
                rb_ProcPrecerpVzestupne.Enabled = true;
                rb_PuvodniRozpocet.Enabled = true;
                rb_CenyPrecerpSestupne.Enabled = true;
                rb_CenyPrecerpVzestupne.Enabled = true;
                cb_SeskupObjektu.Enabled = true;
                asPanelObdobiDo.Enabled = true;
                asPanel_obj_skladba.Enabled = true;
                // The item-filter panel belongs to report 6.4.2 only, so it starts disabled while
                // report 6.4.1 is the default.
                aspePanelNedocerp.Enabled = false;
                cb_PrecerpPolVprocent.Enabled = true;
                cb_TretiPodpis.Enabled = true;
                c1_PrecerpPolVprocent.Enabled = true;
                cislo_sestavy.Text = "6.4.1";
                chbTiskProcenty.Enabled = false;
                cb_StrankovatPoObjektech.Enabled = true;
                chBExportXLS.Visible = false;
                asPanelTriditPolPodle.Enabled = true;
                asPanel_Zhotovitel_v_zahlavi.Enabled = true;
                cb_DatumCasVZahlavi.Enabled = true;
            }
            else if (rbNedocerpPol1.Checked)
            {
                asPanel100procent.Enabled = false;
                rb_PodleZnacky.Checked = true;
                rb_ProcPrecerpSestupne.Enabled = false;
                rb_ProcPrecerpVzestupne.Enabled = false;
                rb_PuvodniRozpocet.Enabled = false;
                rb_CenyPrecerpSestupne.Enabled = false;
                rb_CenyPrecerpVzestupne.Enabled = false;
                cb_SeskupObjektu.Enabled = false;
                asPanelObdobiDo.Enabled = false;
                asPanel_obj_skladba.Enabled = false;
                aspePanelNedocerp.Enabled = true;
                cb_PrecerpPolVprocent.Enabled = false;
                cb_TretiPodpis.Enabled = false;
                c1_PrecerpPolVprocent.Enabled = false;
                cislo_sestavy.Text = "6.4.2";
                chbTiskProcenty.Enabled = true;
                cb_StrankovatPoObjektech.Enabled = true;
                asPanelTriditPolPodle.Enabled = true;
                chBExportXLS.Visible = false;
                asPanel_Zhotovitel_v_zahlavi.Enabled = true;
                cb_DatumCasVZahlavi.Enabled = true;
            }
            else if (rbKontrolaPrecerpaniTDI1.Checked)
            {
                asPanel100procent.Enabled = false;
                rb_PodleZnacky.Checked = true;
                rb_ProcPrecerpSestupne.Enabled = false;
                rb_ProcPrecerpVzestupne.Enabled = false;
                rb_PuvodniRozpocet.Enabled = false;
                rb_CenyPrecerpSestupne.Enabled = false;
                rb_CenyPrecerpVzestupne.Enabled = false;
                cb_SeskupObjektu.Enabled = false;
                asPanelObdobiDo.Enabled = true;
                asPanel_obj_skladba.Enabled = false;
                aspePanelNedocerp.Enabled = false;
                cb_PrecerpPolVprocent.Enabled = false;
                cb_TretiPodpis.Enabled = false;
                c1_PrecerpPolVprocent.Enabled = false;
                cislo_sestavy.Text = "6.4.3";
                chbTiskProcenty.Enabled = true;
                chBExportXLS.Visible = true;
                cb_StrankovatPoObjektech.Enabled = false;
                chbTiskProcenty.Enabled = false;
                asPanel_Zhotovitel_v_zahlavi.Enabled = false;
                asPanelTriditPolPodle.Enabled = false;
                cb_DatumCasVZahlavi.Enabled = false;
            }
		}


		/// <summary>
		/// This overrides the designer defaults. Most notably, the current-quantity basis becomes
		/// checked instead of the original budget, so Sto_Procent starts at 1.
		/// </summary>
		private void InitAllButtonky()
		{
			// The designer has already checked this button, so the assignment does not change its
			// state. Because of that, the shared CheckedChanged handler is not raised, which is
			// why MojeInitialize applies the matching enable states itself afterwards.
			rb_SES_RekapPrecerpPol1.Enabled = true;
            rb_SES_RekapPrecerpPol1.Checked = true;
			cb_DatumCasVZahlavi.Enabled = true;
			cb_DatumCasVZahlavi.Checked = true;
			cb_PrecerpPolVprocent.Enabled = true;
			cb_PrecerpPolVprocent.Checked = true;
			c1_PrecerpPolVprocent.Enabled = true;
			// Starts the threshold at 1 instead of the designer's 0. Because the checkbox is also
			// ticked, a first call to DejParametry sends Precerpane_Pol "true" with
			// Procento_precerpani 1.
			c1_PrecerpPolVprocent.Value = 1;
			cb_TretiPodpis.Enabled = true;
			cb_TretiPodpis.Checked = false;
			cb_StrankovatPoObjektech.Enabled = true;
			cb_StrankovatPoObjektech.Checked = false;
			asPanelObdobiDo.Enabled = true;
			asPanelObdobiDo.Visible = true;
			asPanelTriditPolPodle.Enabled = true;
			asPanel100procent.Enabled = true;
			rb_PuvodniRozpocet.Enabled = true;
			rb_PuvodniRozpocet.Checked = false;
			rb_AktualMnozstviVcDodat.Enabled = true;
			// Checking this button clears rb_PuvodniRozpocet, since both sit in asPanel100procent.
			// rbDodZaObd stays unchecked, which is why the basis code starts at 1.
			rb_AktualMnozstviVcDodat.Checked = true;
			asPanel_obj_skladba.Visible = true;
			CB_OBJ.Visible = true;

		}


		/// <summary>
		/// This builds a one-row table holding every parameter. Flags for the header, third
		/// signature, percent and paging are sent as the strings "true" and "false", not as bool.
		/// </summary>
		public DataTable DejParametry()
		{
			DataTable dt_Parametry = new DataTable("Parametry");
			dt_Parametry.Columns.Add("Typ_sestavy", typeof(System.Int32));
			dt_Parametry.Columns.Add("Datum_Cas_zahlavi", typeof(System.String));
			dt_Parametry.Columns.Add("Treti_podpis", typeof(System.String));
			dt_Parametry.Columns.Add("Precerpane_Pol", typeof(System.String));
			dt_Parametry.Columns.Add("Procento_precerpani", typeof(Decimal));
			dt_Parametry.Columns.Add("Tridit_polozky", typeof(System.Int32));
			dt_Parametry.Columns.Add("Sto_Procent", typeof(System.Int32));
			dt_Parametry.Columns.Add("Rok", typeof(System.Int32));
			dt_Parametry.Columns.Add("Mesic", typeof(System.Int32));
			dt_Parametry.Columns.Add("Rok_do", typeof(System.Int32));
			dt_Parametry.Columns.Add("Mesic_do", typeof(System.Int32));
			dt_Parametry.Columns.Add("StrankovatPoObjektech", typeof(System.String));
			dt_Parametry.Columns.Add("ObjektSkladba", typeof(System.Int32));
			dt_Parametry.Columns.Add("ZhotovitelVZahlavi", typeof(System.Int32));
			dt_Parametry.Columns.Add("VsechnyPolozky", typeof(bool));
			dt_Parametry.Columns.Add("TiskProcenta", typeof(bool));
			dt_Parametry.Columns.Add("VyberPolozky", typeof(Int32));
            dt_Parametry.Columns.Add("SODaZBV", typeof(Int32));
			// NewRow only creates a row that follows the table's schema. The row joins the table
			// when Rows.Add is called at the end, after every column has been filled.
			DataRow dr_Parametry = dt_Parametry.NewRow();

			// The four buttons sit in one group, so at most one of these assignments takes effect.
			// Codes: 1 = 6.4.1, 2 = 6.4.2, 3 = 6.4.3, 4 = 6.4.4.
			if (rb_SES_RekapPrecerpPol1.Checked)
				dr_Parametry["Typ_sestavy"] = 1;

			// If no report button were checked, Typ_sestavy would stay DBNull, because no default
			// is written for it.
			if (rbNedocerpPol1.Checked)
				dr_Parametry["Typ_sestavy"] = 2;

			if (rbKontrolaPrecerpaniTDI1.Checked)
				dr_Parametry["Typ_sestavy"] = 3;
            
            if (rbKontrolaPrecerpani.Checked)
                dr_Parametry["Typ_sestavy"] = 4;

            // Defaults are written first so that the row has a value in every column that the
            // later branches may skip.
            dr_Parametry["Datum_Cas_zahlavi"] = "false";
			dr_Parametry["Treti_podpis"] = "false";
			dr_Parametry["Precerpane_Pol"] = "false";
			dr_Parametry["Procento_precerpani"] = 0.0;
			dr_Parametry["Tridit_polozky"] = 0;
			dr_Parametry["Sto_Procent"] = 0;
			dr_Parametry["Rok"] = 0;
			dr_Parametry["Mesic"] = 0;
			dr_Parametry["Rok_do"] = 0;
			dr_Parametry["Mesic_do"] = 0;
			dr_Parametry["StrankovatPoObjektech"] = "false";
			dr_Parametry["ObjektSkladba"] = 0;

            // This is written for every report type, even though the panel is enabled only for
            // report 2.
            dr_Parametry["VsechnyPolozky"] = aRBVsechnyPol.Checked;

			dr_Parametry["Datum_Cas_zahlavi"] = (cb_DatumCasVZahlavi.Checked ? "true" : "false" );


			dr_Parametry["Treti_podpis"] = (cb_TretiPodpis.Checked ? "true" : "false");


			dr_Parametry["Precerpane_Pol"] = (cb_PrecerpPolVprocent.Checked ? "true" : "false");

			// The percentage is sent only when its checkbox is ticked. Otherwise it is 0, whatever
			// the box shows.
			if (cb_PrecerpPolVprocent.Checked)
				dr_Parametry["Procento_precerpani"] = c1_PrecerpPolVprocent.Value;
			else
				dr_Parametry["Procento_precerpani"] = 0;

			// The numbers match the Tag values that the designer gives the six sort buttons:
			// marking 0, serial number 1, percent ascending 2, percent descending 3, price
			// ascending 4, price descending 5. If no sort button is checked, the code stays 0.
			int tridit_polozky = 0;

            if (rb_PodleZnacky.Checked)
                tridit_polozky = 0;
            else if (rb_PodlePorCislo.Checked)
                tridit_polozky = 1;
            else if (rb_ProcPrecerpVzestupne.Checked)
                tridit_polozky = 2;
            else if (rb_ProcPrecerpSestupne.Checked)
                tridit_polozky = 3;
            else if (rb_CenyPrecerpVzestupne.Checked)
                tridit_polozky = 4;
            else if (rb_CenyPrecerpSestupne.Checked)
                tridit_polozky = 5;

			// Grouping by objects is encoded by adding 10 to the sort code. Example: descending
			// price (5) with grouping becomes 15. Sort codes must stay below 10 for this to
			// decode.
			if (cb_SeskupObjektu.Checked)
			tridit_polozky += 10;

			dr_Parametry["Tridit_polozky"] = tridit_polozky;

			// The 100 % basis is 0 for the original budget and 2 for rbDodZaObd. Any other state,
			// including the current-quantity button, gives 1.
			if (rb_PuvodniRozpocet.Checked)
				dr_Parametry["Sto_Procent"] = 0;
            else if (rbDodZaObd.Checked)
                dr_Parametry["Sto_Procent"] = 2;
            else
				dr_Parametry["Sto_Procent"] = 1;


			// The end period is sent only while its panel is enabled. Otherwise Rok_do and
			// Mesic_do stay 0. Rok and Mesic are always 0 here.
			if (asPanelObdobiDo.Enabled)
			{
				// The report-type handler enables this panel only for reports 6.4.1 and 6.4.3, so
				// only those two reports carry a real end period. Reports 6.4.2 and 6.4.4 send 0
				// for both Rok_do and Mesic_do.
				dr_Parametry["Rok_do"] = Convert.ToDateTime(monthPicker2.box.Value).Year;
				dr_Parametry["Mesic_do"] = Convert.ToDateTime(monthPicker2.box.Value).Month;
			}
			dr_Parametry["StrankovatPoObjektech"] = (cb_StrankovatPoObjektech.Checked ? "true" : "false");

			// Only indices 0 to 4 have a matching code in Kod_OBJ_OS. Any other index, including
			// -1 when nothing is selected, falls back to 0. Example: index 4 maps to 99, not 4.
			if ((CB_OBJ.SelectedIndex < 0) || (CB_OBJ.SelectedIndex > 4))
			{
				dr_Parametry["ObjektSkladba"] = 0;
			}
			else
			{
				dr_Parametry["ObjektSkladba"] = Kod_OBJ_OS[CB_OBJ.SelectedIndex];
			}

			// The designer checks rBZKoreneZ, so the value is 1 unless the user picks another
			// option.
			if (rbNetiknoutZ.Checked)
				dr_Parametry["ZhotovitelVZahlavi"] = 0;

            // The three header buttons share one panel, so one code wins. If none were checked,
            // ZhotovitelVZahlavi would remain DBNull.
            if (rBZKoreneZ.Checked)
                dr_Parametry["ZhotovitelVZahlavi"] = 1;

            if (rBZeStavbyZ.Checked)
                dr_Parametry["ZhotovitelVZahlavi"] = 2;

            // The value is read even while the checkbox is disabled. A tick made under report
            // 6.4.2 is therefore still sent after switching to another report.
            dr_Parametry["TiskProcenta"] = chbTiskProcenty.Checked;

            dr_Parametry["VyberPolozky"] = 0;
	        dr_Parametry["SODaZBV"] = 0;
					
			 // The item filter and contract filter apply only to report 2. For every other report
			 // they stay 0.
			 if (rbNedocerpPol1.Checked)
				{
                    // If none of the three buttons is checked, the code stays at the 0 already
                    // written above, which is the same as "all items".
                    if (aRBVsechnyPol.Checked)
                        dr_Parametry["VyberPolozky"] = 0;
				    else if (aRBJenCerpane.Checked)
                        dr_Parametry["VyberPolozky"] = 1;
				    else if (rbJenNecerpane.Checked)
                        dr_Parametry["VyberPolozky"] = 2;

                    // The contract filter is read only when supplier drawing is permitted, which
                    // is the same condition that makes its panel visible.
                    if (CerpaniDod)
                    {
                        // When CerpaniDod is false, these buttons are never read and SODaZBV stays
                        // 0, even if one of the hidden buttons holds another state.
                        if (rbSODaZBV.Checked)
                            dr_Parametry["SODaZBV"] = 0;
                        else if (rbJenSoD.Checked)
                            dr_Parametry["SODaZBV"] = 1;
                        else if (rbZBV.Checked)
                            dr_Parametry["SODaZBV"] = 2;   
                    }
				}

			dt_Parametry.Rows.Add(dr_Parametry);

			// A fresh table is built on every call and nothing is cached, so each call reflects
			// the controls as they are at that moment.
			return dt_Parametry;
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRekapitulacePrecerpani));
            this.asPanelObdobiDo = new AspePanel();
            this.monthPicker2 = new AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2();
            this.asPanelTypSestavy = new AspePanel();
            this.rbKontrolaPrecerpani = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbKontrolaPrecerpaniTDI1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNedocerpPol1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_SES_RekapPrecerpPol1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTriditPolPodle = new AspePanel();
            this.rb_CenyPrecerpSestupne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_CenyPrecerpVzestupne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cb_SeskupObjektu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rb_ProcPrecerpSestupne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_ProcPrecerpVzestupne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_PodlePorCislo = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_PodleZnacky = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel100procent = new AspePanel();
            this.rb_AktualMnozstviVcDodat = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_PuvodniRozpocet = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbDodZaObd = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cb_PrecerpPolVprocent = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cb_TretiPodpis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cb_DatumCasVZahlavi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_StrankovatPoObjektech = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.c1_PrecerpPolVprocent = new SdileneCtrls.C1Ex.C1ExTextBox();
            this.asPanel_obj_skladba = new AspePanel();
            this.CB_OBJ = new System.Windows.Forms.ComboBox();
            this.asPanel_Zhotovitel_v_zahlavi = new AspePanel();
            this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.aspePanelNedocerp = new AspePanel();
            this.aRBJenCerpane = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aRBVsechnyPol = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbTiskProcenty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBExportXLS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rbJenNecerpane = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.PanelCerpDod = new AspePanel();
            this.rbZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbJenSoD = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSODaZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelObdobiDo.SuspendLayout();
            this.asPanelTypSestavy.SuspendLayout();
            this.asPanelTriditPolPodle.SuspendLayout();
            this.asPanel100procent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1_PrecerpPolVprocent)).BeginInit();
            this.asPanel_obj_skladba.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.aspePanelNedocerp.SuspendLayout();
            this.PanelCerpDod.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelObdobiDo
            // 
            this.asPanelObdobiDo.BackColor = System.Drawing.Color.White;
            this.asPanelObdobiDo.Controls.Add(this.monthPicker2);
            resources.ApplyResources(this.asPanelObdobiDo, "asPanelObdobiDo");
            this.asPanelObdobiDo.HeaderHeight = 24;
            this.asPanelObdobiDo.HomeLocation = new System.Drawing.Point(264, 167);
            this.asPanelObdobiDo.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelObdobiDo.Name = "asPanelObdobiDo";
            // 
            // monthPicker2
            // 
            resources.ApplyResources(this.monthPicker2, "monthPicker2");
            this.monthPicker2.Name = "monthPicker2";
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.rbKontrolaPrecerpani);
            this.asPanelTypSestavy.Controls.Add(this.rbKontrolaPrecerpaniTDI1);
            this.asPanelTypSestavy.Controls.Add(this.rbNedocerpPol1);
            this.asPanelTypSestavy.Controls.Add(this.rb_SES_RekapPrecerpPol1);
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 16);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // rbKontrolaPrecerpani
            // 
            resources.ApplyResources(this.rbKontrolaPrecerpani, "rbKontrolaPrecerpani");
            this.rbKontrolaPrecerpani.Name = "rbKontrolaPrecerpani";
            this.rbKontrolaPrecerpani.Tag = "0";
            this.rbKontrolaPrecerpani.CheckedChanged += new System.EventHandler(this.rb_SES_RekapPrecerpPol_CheckedChanged);
            // 
            // rbKontrolaPrecerpaniTDI1
            // 
            resources.ApplyResources(this.rbKontrolaPrecerpaniTDI1, "rbKontrolaPrecerpaniTDI1");
            this.rbKontrolaPrecerpaniTDI1.Name = "rbKontrolaPrecerpaniTDI1";
            this.rbKontrolaPrecerpaniTDI1.Tag = "0";
            this.rbKontrolaPrecerpaniTDI1.CheckedChanged += new System.EventHandler(this.rb_SES_RekapPrecerpPol_CheckedChanged);
            // 
            // rbNedocerpPol1
            // 
            resources.ApplyResources(this.rbNedocerpPol1, "rbNedocerpPol1");
            this.rbNedocerpPol1.Name = "rbNedocerpPol1";
            this.rbNedocerpPol1.Tag = "0";
            this.rbNedocerpPol1.CheckedChanged += new System.EventHandler(this.rb_SES_RekapPrecerpPol_CheckedChanged);
            // 
            // rb_SES_RekapPrecerpPol1
            // 
            this.rb_SES_RekapPrecerpPol1.Checked = true;
            resources.ApplyResources(this.rb_SES_RekapPrecerpPol1, "rb_SES_RekapPrecerpPol1");
            this.rb_SES_RekapPrecerpPol1.Name = "rb_SES_RekapPrecerpPol1";
            this.rb_SES_RekapPrecerpPol1.TabStop = true;
            this.rb_SES_RekapPrecerpPol1.Tag = "0";
            this.rb_SES_RekapPrecerpPol1.CheckedChanged += new System.EventHandler(this.rb_SES_RekapPrecerpPol_CheckedChanged);
            // 
            // asPanelTriditPolPodle
            // 
            this.asPanelTriditPolPodle.BackColor = System.Drawing.Color.White;
            this.asPanelTriditPolPodle.Controls.Add(this.rb_CenyPrecerpSestupne);
            this.asPanelTriditPolPodle.Controls.Add(this.rb_CenyPrecerpVzestupne);
            this.asPanelTriditPolPodle.Controls.Add(this.cb_SeskupObjektu);
            this.asPanelTriditPolPodle.Controls.Add(this.rb_ProcPrecerpSestupne);
            this.asPanelTriditPolPodle.Controls.Add(this.rb_ProcPrecerpVzestupne);
            this.asPanelTriditPolPodle.Controls.Add(this.rb_PodlePorCislo);
            this.asPanelTriditPolPodle.Controls.Add(this.rb_PodleZnacky);
            resources.ApplyResources(this.asPanelTriditPolPodle, "asPanelTriditPolPodle");
            this.asPanelTriditPolPodle.HeaderHeight = 24;
            this.asPanelTriditPolPodle.HomeLocation = new System.Drawing.Point(518, 16);
            this.asPanelTriditPolPodle.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelTriditPolPodle.Name = "asPanelTriditPolPodle";
            // 
            // rb_CenyPrecerpSestupne
            // 
            resources.ApplyResources(this.rb_CenyPrecerpSestupne, "rb_CenyPrecerpSestupne");
            this.rb_CenyPrecerpSestupne.Name = "rb_CenyPrecerpSestupne";
            this.rb_CenyPrecerpSestupne.TabStop = true;
            this.rb_CenyPrecerpSestupne.Tag = "5";
            this.rb_CenyPrecerpSestupne.UseVisualStyleBackColor = true;
            // 
            // rb_CenyPrecerpVzestupne
            // 
            resources.ApplyResources(this.rb_CenyPrecerpVzestupne, "rb_CenyPrecerpVzestupne");
            this.rb_CenyPrecerpVzestupne.Name = "rb_CenyPrecerpVzestupne";
            this.rb_CenyPrecerpVzestupne.TabStop = true;
            this.rb_CenyPrecerpVzestupne.Tag = "4";
            this.rb_CenyPrecerpVzestupne.UseVisualStyleBackColor = true;
            // 
            // cb_SeskupObjektu
            // 
            resources.ApplyResources(this.cb_SeskupObjektu, "cb_SeskupObjektu");
            this.cb_SeskupObjektu.Name = "cb_SeskupObjektu";
            this.cb_SeskupObjektu.UseVisualStyleBackColor = true;
            // 
            // rb_ProcPrecerpSestupne
            // 
            resources.ApplyResources(this.rb_ProcPrecerpSestupne, "rb_ProcPrecerpSestupne");
            this.rb_ProcPrecerpSestupne.Name = "rb_ProcPrecerpSestupne";
            this.rb_ProcPrecerpSestupne.Tag = "3";
            // 
            // rb_ProcPrecerpVzestupne
            // 
            resources.ApplyResources(this.rb_ProcPrecerpVzestupne, "rb_ProcPrecerpVzestupne");
            this.rb_ProcPrecerpVzestupne.Name = "rb_ProcPrecerpVzestupne";
            this.rb_ProcPrecerpVzestupne.Tag = "2";
            // 
            // rb_PodlePorCislo
            // 
            resources.ApplyResources(this.rb_PodlePorCislo, "rb_PodlePorCislo");
            this.rb_PodlePorCislo.Name = "rb_PodlePorCislo";
            this.rb_PodlePorCislo.Tag = "1";
            // 
            // rb_PodleZnacky
            // 
            this.rb_PodleZnacky.Checked = true;
            resources.ApplyResources(this.rb_PodleZnacky, "rb_PodleZnacky");
            this.rb_PodleZnacky.Name = "rb_PodleZnacky";
            this.rb_PodleZnacky.TabStop = true;
            this.rb_PodleZnacky.Tag = "0";
            // 
            // asPanel100procent
            // 
            this.asPanel100procent.BackColor = System.Drawing.Color.White;
            this.asPanel100procent.Controls.Add(this.rb_AktualMnozstviVcDodat);
            this.asPanel100procent.Controls.Add(this.rb_PuvodniRozpocet);
            this.asPanel100procent.Controls.Add(this.rbDodZaObd);
            resources.ApplyResources(this.asPanel100procent, "asPanel100procent");
            this.asPanel100procent.HeaderHeight = 24;
            this.asPanel100procent.HomeLocation = new System.Drawing.Point(264, 16);
            this.asPanel100procent.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanel100procent.Name = "asPanel100procent";
            // 
            // rb_AktualMnozstviVcDodat
            // 
            resources.ApplyResources(this.rb_AktualMnozstviVcDodat, "rb_AktualMnozstviVcDodat");
            this.rb_AktualMnozstviVcDodat.BackColor = System.Drawing.Color.White;
            this.rb_AktualMnozstviVcDodat.Name = "rb_AktualMnozstviVcDodat";
            this.rb_AktualMnozstviVcDodat.Tag = "1";
            this.rb_AktualMnozstviVcDodat.UseVisualStyleBackColor = false;
            // 
            // rb_PuvodniRozpocet
            // 
            this.rb_PuvodniRozpocet.Checked = true;
            resources.ApplyResources(this.rb_PuvodniRozpocet, "rb_PuvodniRozpocet");
            this.rb_PuvodniRozpocet.Name = "rb_PuvodniRozpocet";
            this.rb_PuvodniRozpocet.TabStop = true;
            this.rb_PuvodniRozpocet.Tag = "0";
            // 
            // rbDodZaObd
            // 
            this.rbDodZaObd.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.rbDodZaObd, "rbDodZaObd");
            this.rbDodZaObd.Name = "rbDodZaObd";
            this.rbDodZaObd.UseVisualStyleBackColor = false;
            // 
            // cb_PrecerpPolVprocent
            // 
            resources.ApplyResources(this.cb_PrecerpPolVprocent, "cb_PrecerpPolVprocent");
            this.cb_PrecerpPolVprocent.Name = "cb_PrecerpPolVprocent";
            this.cb_PrecerpPolVprocent.CheckedChanged += new System.EventHandler(this.Zmena_nastaveni_But);
            // 
            // cb_TretiPodpis
            // 
            resources.ApplyResources(this.cb_TretiPodpis, "cb_TretiPodpis");
            this.cb_TretiPodpis.Name = "cb_TretiPodpis";
            // 
            // cb_DatumCasVZahlavi
            // 
            resources.ApplyResources(this.cb_DatumCasVZahlavi, "cb_DatumCasVZahlavi");
            this.cb_DatumCasVZahlavi.Name = "cb_DatumCasVZahlavi";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cb_StrankovatPoObjektech
            // 
            resources.ApplyResources(this.cb_StrankovatPoObjektech, "cb_StrankovatPoObjektech");
            this.cb_StrankovatPoObjektech.Name = "cb_StrankovatPoObjektech";
            // 
            // c1_PrecerpPolVprocent
            // 
            this.c1_PrecerpPolVprocent.AcceptsTab = false;
            this.c1_PrecerpPolVprocent.AllowDbNull = true;
            this.c1_PrecerpPolVprocent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1_PrecerpPolVprocent.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1_PrecerpPolVprocent.CaseSensitive = false;
            this.c1_PrecerpPolVprocent.CopyWithLiterals = true;
            this.c1_PrecerpPolVprocent.Culture = 0;
            this.c1_PrecerpPolVprocent.CurrentTimeZone = true;
            this.c1_PrecerpPolVprocent.CustomFormat = "";
            this.c1_PrecerpPolVprocent.DataSource = null;
            this.c1_PrecerpPolVprocent.DataType = typeof(decimal);
            this.c1_PrecerpPolVprocent.DateTimeInput = true;
            this.c1_PrecerpPolVprocent.EditMask = null;
            this.c1_PrecerpPolVprocent.EmptyAsNull = true;
            resources.ApplyResources(this.c1_PrecerpPolVprocent, "c1_PrecerpPolVprocent");
            this.c1_PrecerpPolVprocent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1_PrecerpPolVprocent.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1_PrecerpPolVprocent.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1_PrecerpPolVprocent.MaxLength = 32767;
            this.c1_PrecerpPolVprocent.Multiline = false;
            this.c1_PrecerpPolVprocent.Name = "c1_PrecerpPolVprocent";
            this.c1_PrecerpPolVprocent.NullText = "0";
            this.c1_PrecerpPolVprocent.PasswordChar = '\0';
            this.c1_PrecerpPolVprocent.PovinnePole = false;
            this.c1_PrecerpPolVprocent.ReadOnly = false;
            this.c1_PrecerpPolVprocent.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1_PrecerpPolVprocent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.c1_PrecerpPolVprocent.TrimEnd = true;
            this.c1_PrecerpPolVprocent.TrimStart = false;
            this.c1_PrecerpPolVprocent.UserCultureOverride = true;
            this.c1_PrecerpPolVprocent.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1_PrecerpPolVprocent.WordWrap = true;
            // 
            // asPanel_obj_skladba
            // 
            this.asPanel_obj_skladba.BackColor = System.Drawing.Color.White;
            this.asPanel_obj_skladba.Controls.Add(this.CB_OBJ);
            resources.ApplyResources(this.asPanel_obj_skladba, "asPanel_obj_skladba");
            this.asPanel_obj_skladba.HeaderHeight = 24;
            this.asPanel_obj_skladba.HomeLocation = new System.Drawing.Point(12, 265);
            this.asPanel_obj_skladba.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanel_obj_skladba.Name = "asPanel_obj_skladba";
            // 
            // CB_OBJ
            // 
            this.CB_OBJ.FormattingEnabled = true;
            resources.ApplyResources(this.CB_OBJ, "CB_OBJ");
            this.CB_OBJ.Name = "CB_OBJ";
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(748, 16);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            // 
            // rBZKoreneZ
            // 
            this.rBZKoreneZ.Checked = true;
            resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // cislo_sestavy
            // 
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // aspePanelNedocerp
            // 
            this.aspePanelNedocerp.BackColor = System.Drawing.Color.White;
            this.aspePanelNedocerp.Controls.Add(this.rbJenNecerpane);
            this.aspePanelNedocerp.Controls.Add(this.aRBJenCerpane);
            this.aspePanelNedocerp.Controls.Add(this.aRBVsechnyPol);
            resources.ApplyResources(this.aspePanelNedocerp, "aspePanelNedocerp");
            this.aspePanelNedocerp.HeaderHeight = 24;
            this.aspePanelNedocerp.HomeLocation = new System.Drawing.Point(12, 350);
            this.aspePanelNedocerp.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.aspePanelNedocerp.Name = "aspePanelNedocerp";
            // 
            // aRBJenCerpane
            // 
            resources.ApplyResources(this.aRBJenCerpane, "aRBJenCerpane");
            this.aRBJenCerpane.BackColor = System.Drawing.Color.White;
            this.aRBJenCerpane.Name = "aRBJenCerpane";
            this.aRBJenCerpane.Tag = "1";
            this.aRBJenCerpane.UseVisualStyleBackColor = false;
            // 
            // aRBVsechnyPol
            // 
            this.aRBVsechnyPol.Checked = true;
            resources.ApplyResources(this.aRBVsechnyPol, "aRBVsechnyPol");
            this.aRBVsechnyPol.Name = "aRBVsechnyPol";
            this.aRBVsechnyPol.TabStop = true;
            this.aRBVsechnyPol.Tag = "0";
            // 
            // chbTiskProcenty
            // 
            resources.ApplyResources(this.chbTiskProcenty, "chbTiskProcenty");
            this.chbTiskProcenty.Name = "chbTiskProcenty";
            this.chbTiskProcenty.CheckedChanged += new System.EventHandler(this.chbTiskProcenty_CheckedChanged);
            // 
            // chBExportXLS
            // 
            resources.ApplyResources(this.chBExportXLS, "chBExportXLS");
            this.chBExportXLS.Checked = true;
            this.chBExportXLS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBExportXLS.Name = "chBExportXLS";
            // 
            // rbJenNecerpane
            // 
            resources.ApplyResources(this.rbJenNecerpane, "rbJenNecerpane");
            this.rbJenNecerpane.BackColor = System.Drawing.Color.White;
            this.rbJenNecerpane.Name = "rbJenNecerpane";
            this.rbJenNecerpane.Tag = "1";
            this.rbJenNecerpane.UseVisualStyleBackColor = false;
            // 
            // PanelCerpDod
            // 
            this.PanelCerpDod.BackColor = System.Drawing.Color.White;
            this.PanelCerpDod.Controls.Add(this.rbZBV);
            this.PanelCerpDod.Controls.Add(this.rbJenSoD);
            this.PanelCerpDod.Controls.Add(this.rbSODaZBV);
            resources.ApplyResources(this.PanelCerpDod, "PanelCerpDod");
            this.PanelCerpDod.HeaderHeight = 24;
            this.PanelCerpDod.HomeLocation = new System.Drawing.Point(264, 265);
            this.PanelCerpDod.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.PanelCerpDod.Name = "PanelCerpDod";
            // 
            // rbZBV
            // 
            resources.ApplyResources(this.rbZBV, "rbZBV");
            this.rbZBV.BackColor = System.Drawing.Color.White;
            this.rbZBV.Name = "rbZBV";
            this.rbZBV.Tag = "1";
            this.rbZBV.UseVisualStyleBackColor = false;
            // 
            // rbJenSoD
            // 
            resources.ApplyResources(this.rbJenSoD, "rbJenSoD");
            this.rbJenSoD.BackColor = System.Drawing.Color.White;
            this.rbJenSoD.Name = "rbJenSoD";
            this.rbJenSoD.Tag = "1";
            this.rbJenSoD.UseVisualStyleBackColor = false;
            // 
            // rbSODaZBV
            // 
            this.rbSODaZBV.Checked = true;
            resources.ApplyResources(this.rbSODaZBV, "rbSODaZBV");
            this.rbSODaZBV.Name = "rbSODaZBV";
            this.rbSODaZBV.TabStop = true;
            this.rbSODaZBV.Tag = "0";
            // 
            // ucRekapitulacePrecerpani
            // 
            this.Controls.Add(this.PanelCerpDod);
            this.Controls.Add(this.chBExportXLS);
            this.Controls.Add(this.chbTiskProcenty);
            this.Controls.Add(this.aspePanelNedocerp);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.asPanel_obj_skladba);
            this.Controls.Add(this.c1_PrecerpPolVprocent);
            this.Controls.Add(this.cb_StrankovatPoObjektech);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_PrecerpPolVprocent);
            this.Controls.Add(this.cb_TretiPodpis);
            this.Controls.Add(this.cb_DatumCasVZahlavi);
            this.Controls.Add(this.asPanel100procent);
            this.Controls.Add(this.asPanelTriditPolPodle);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Controls.Add(this.asPanelObdobiDo);
            this.Name = "ucRekapitulacePrecerpani";
            resources.ApplyResources(this, "$this");
            this.asPanelObdobiDo.ResumeLayout(false);
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTriditPolPodle.ResumeLayout(false);
            this.asPanelTriditPolPodle.PerformLayout();
            this.asPanel100procent.ResumeLayout(false);
            this.asPanel100procent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1_PrecerpPolVprocent)).EndInit();
            this.asPanel_obj_skladba.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.aspePanelNedocerp.ResumeLayout(false);
            this.aspePanelNedocerp.PerformLayout();
            this.PanelCerpDod.ResumeLayout(false);
            this.PanelCerpDod.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Report 6.4.4 may be printed only when Zapocitatelne was granted in the constructor. All
        /// other reports are always allowed.
        /// </summary>
        public bool PovolTisk()
        {
            // Example: with Zapocitatelne false, printing is refused for report 6.4.4 but allowed
            // for 6.4.1. With Zapocitatelne true, every report passes.
            if (!Zapocitatelne && rbKontrolaPrecerpani.Checked)
                return false;
            else
                return true; 
        }

        /// <summary>
        /// The percentage box is usable only while its checkbox is ticked.
        /// </summary>
        private void Zmena_nastaveni_But(object sender, EventArgs e)
        {
            // The designer wires this to the checkbox's CheckedChanged event. Disabling the box
            // matches DejParametry, which sends 0 for the percentage while the checkbox is clear.
            if (cb_PrecerpPolVprocent.Checked)
                c1_PrecerpPolVprocent.Enabled = true;
            else
                c1_PrecerpPolVprocent.Enabled = false;

        }

        /// <summary>
        /// This returns a resource key, not display text. It uses the same condition as PovolTisk,
        /// so the two must change together.
        /// </summary>
        public string TextChyby
        {
            get
            {
                // Example: with Zapocitatelne false and report 6.4.4 checked, the key is
                // strNni644. In every other state it is strNejsouParametry.
                if (!Zapocitatelne && rbKontrolaPrecerpani.Checked)
                    return "strNni644";
                else
                    return "strNejsouParametry";
            }
        }

		#region Label Collapsible_panel
        /// <summary>
        /// Combo items and Kod_OBJ_OS are filled in the same order, so the item index doubles as
        /// the index into the code list. A new level must be added to both lists and to the upper
        /// bound used in DejParametry.
        /// </summary>
        private void Napln_CB_Objektova_Skladba()
        {
			asPanel_obj_skladba.Text = StringResource.GetString("strCB_OBJ_NadpisUrovenVypoctu");
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_OS"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));
            // Codes are added in the same order as the items, and the last level uses 99 rather
            // than its position.
            Kod_OBJ_OS.Add(0);
            Kod_OBJ_OS.Add(1);
            Kod_OBJ_OS.Add(2);
            Kod_OBJ_OS.Add(3);
            Kod_OBJ_OS.Add(99);
            // Selecting the first item makes ObjektSkladba default to code 0. It is set after all
            // items exist, because any index beyond the current item count would throw.
            CB_OBJ.SelectedIndex = 0;
            // The level panel is hidden here, but InitAllButtonky, called afterwards, makes it
            // visible again.
            asPanel_obj_skladba.Visible = false;
            CB_OBJ.Visible = false;
        }

		#region Controls events
		/// <summary>
		/// All four report-type radio buttons share this handler. It fires for the button being
		/// unchecked as well as the one being checked, so it acts only on whichever button is
		/// currently checked.
		/// </summary>
		private void rb_SES_RekapPrecerpPol_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the checked button's branch runs, and each branch sets the full group of
            // controls for its report. A control left out of a branch therefore keeps whatever
            // state the previous report gave it.
            if (rb_SES_RekapPrecerpPol1.Checked)
				{
					asPanel100procent.Enabled = true;
					rb_ProcPrecerpSestupne.Enabled = true;
					rb_ProcPrecerpVzestupne.Enabled = true;
					rb_PuvodniRozpocet.Enabled = true;
					rb_CenyPrecerpSestupne.Enabled = true;
					rb_CenyPrecerpVzestupne.Enabled = true;
					cb_SeskupObjektu.Enabled = true;
					asPanelObdobiDo.Enabled = true;
					asPanel_obj_skladba.Enabled = true;
					aspePanelNedocerp.Enabled = false;
					cb_PrecerpPolVprocent.Enabled = true;
					cb_TretiPodpis.Enabled = true;
					c1_PrecerpPolVprocent.Enabled = true;
					cislo_sestavy.Text = "6.4.1";
					chbTiskProcenty.Enabled = false;
					cb_StrankovatPoObjektech.Enabled = true;
					chBExportXLS.Visible = false;
                    asPanelTriditPolPodle.Enabled = true;
                    asPanel_Zhotovitel_v_zahlavi.Enabled = true;
                    cb_DatumCasVZahlavi.Enabled = true;
                    // The contract panel applies only to report 6.4.2, so it is hidden as soon as
                    // any other report is chosen.
                    this.PanelCerpDod.Visible = false;
					
				}
                else if (rbNedocerpPol1.Checked)
				{
					asPanel100procent.Enabled = false;
					// The percent and price sorts are disabled for this report, so the sort is
					// forced back to the marking. Otherwise a disabled sort that was chosen
					// earlier would still be passed on.
					rb_PodleZnacky.Checked = true;
					// Grouping is cleared before it is disabled because DejParametry reads its
					// Checked state regardless of Enabled. Example: a code of 10, meaning marking
					// with grouping, would otherwise still be sent instead of 0.
					cb_SeskupObjektu.Checked = false;
					rb_ProcPrecerpSestupne.Enabled = false;
					rb_ProcPrecerpVzestupne.Enabled = false;
					rb_PuvodniRozpocet.Enabled = false;
					rb_CenyPrecerpSestupne.Enabled = false;
					rb_CenyPrecerpVzestupne.Enabled = false;
					cb_SeskupObjektu.Enabled = false;
					asPanelObdobiDo.Enabled = false;
					asPanel_obj_skladba.Enabled = false;
					aspePanelNedocerp.Enabled = true;
					// Disabling the checkbox keeps its ticked state, so DejParametry still sends
					// Precerpane_Pol and the percentage for this report. The same holds for the
					// third signature disabled below.
					cb_PrecerpPolVprocent.Enabled = false;
					cb_TretiPodpis.Enabled = false;
					c1_PrecerpPolVprocent.Enabled = false;
					cislo_sestavy.Text = "6.4.2";
					chbTiskProcenty.Enabled = true;
					cb_StrankovatPoObjektech.Enabled = true;
					chBExportXLS.Visible = false;
					chbTiskProcenty.Enabled = true;
                    asPanelTriditPolPodle.Enabled = true;
                    asPanel_Zhotovitel_v_zahlavi.Enabled = true;
                    cb_DatumCasVZahlavi.Enabled = true;
                    // Inside this branch rbNedocerpPol1 is already checked, so the panel's
                    // visibility depends only on CerpaniDod.
                    this.PanelCerpDod.Visible = rbNedocerpPol1.Checked && CerpaniDod;
				}
                else if (rbKontrolaPrecerpaniTDI1.Checked)
				{
					asPanel100procent.Enabled = false;
					rb_PodleZnacky.Checked = true;
					cb_SeskupObjektu.Checked = false;
					rb_ProcPrecerpSestupne.Enabled = false;
					rb_ProcPrecerpVzestupne.Enabled = false;
					rb_PuvodniRozpocet.Enabled = false;
					rb_CenyPrecerpSestupne.Enabled = false;
					rb_CenyPrecerpVzestupne.Enabled = false;
					cb_SeskupObjektu.Enabled = false;
					// Unlike reports 6.4.2 and 6.4.4, this report keeps the end period enabled, so
					// DejParametry sends Rok_do and Mesic_do for it.
					asPanelObdobiDo.Enabled = true;
					asPanel_obj_skladba.Enabled = false;
					aspePanelNedocerp.Enabled = false;
					cb_PrecerpPolVprocent.Enabled = false;
					cb_TretiPodpis.Enabled = false;
					c1_PrecerpPolVprocent.Enabled = false;
					cislo_sestavy.Text = "6.4.3";
					chbTiskProcenty.Enabled = true;
					// The XLS export option is shown only for report 6.4.3.
					chBExportXLS.Visible = true;
					cb_StrankovatPoObjektech.Enabled = false;
                    chbTiskProcenty.Enabled = false;
                    cb_TretiPodpis.Enabled = false;
                    asPanelTriditPolPodle.Enabled = false;
                    asPanel_Zhotovitel_v_zahlavi.Enabled = false;
                    cb_DatumCasVZahlavi.Enabled = false;
                    this.PanelCerpDod.Visible = false;
				}
                else if (rbKontrolaPrecerpani.Checked)
                {
                    cislo_sestavy.Text = "6.4.4";
                    // Disabling the basis panel does not clear its checked button, so DejParametry
                    // still sends the Sto_Procent chosen earlier.
                    asPanel100procent.Enabled = false;
                    rb_PodleZnacky.Checked = true;
                    cb_SeskupObjektu.Checked = false;
                    rb_ProcPrecerpSestupne.Enabled = false;
                    rb_ProcPrecerpVzestupne.Enabled = false;
                    rb_PuvodniRozpocet.Enabled = false;
                    rb_CenyPrecerpSestupne.Enabled = false;
                    rb_CenyPrecerpVzestupne.Enabled = false;
                    cb_SeskupObjektu.Enabled = false;
                    asPanelObdobiDo.Enabled = false;
                    asPanel_obj_skladba.Enabled = false;
                    aspePanelNedocerp.Enabled = false;
                    cb_PrecerpPolVprocent.Enabled = false;
                    // Report 6.4.4 keeps the third signature, sorting, header and paging options,
                    // but disables the period.
                    cb_TretiPodpis.Enabled = true;
                    c1_PrecerpPolVprocent.Enabled = false;
                    chbTiskProcenty.Enabled = false;
                    chBExportXLS.Visible = false;
                    cb_StrankovatPoObjektech.Enabled = true;
                    asPanelTriditPolPodle.Enabled = true;
                    asPanel_Zhotovitel_v_zahlavi.Enabled = true;
                    cb_DatumCasVZahlavi.Enabled = true;
                    this.PanelCerpDod.Visible = false;
                }

        }

		private void chbTiskProcenty_CheckedChanged(object sender, EventArgs e)
		{
		}

		#endregion

		#endregion



    }
}
