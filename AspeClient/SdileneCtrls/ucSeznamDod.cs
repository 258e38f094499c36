/*
 * Collects report options from check boxes and radio buttons and returns them to the report
 * generator as a one-row DataTable through DejParametry. The three type check boxes in groupBox2
 * keep a running bit sum in kod_dod, which DejParametry and PovolTisk both read, so printing is
 * allowed only while at least one is ticked. radioButton3 chooses report type 1 or 2, enables or
 * disables chBObj and sets the report number label. The constructor flag or VolanoZVarianty
 * decides whether chBObj is shown, and GetOptionalTab places asPanel_Zhotovitel_v_zahlavi and
 * cbVMene on a Volitelne tab.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeServer.Interface;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.SdileneCtrls
{
	public partial class ucSeznamDod : UserControl, IParametrySestavy
	{
        private bool ZVarianty;//zda je sestava volana s Aktivni polozkou(ZV) nebo bez (Klasicky TP + nazev Projektu)
        private SdileneCtrls.TextBoxs.AspeCheckBox cbVMene;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbSPR;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTypDodatku;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBObj;

        /// Metoda nastaví, zda sestava bude na výstup dávat tabulku s varianty s údajem o aktivní variantě, či 
        /// tabulku klasickou s TP na výminem aktivní varianty 
        public void VolanoZVarianty()
        {
            // Switches an instance made with the parameterless constructor into variant mode
            // afterwards: chBObj becomes visible and is enabled only while radioButton3 is
            // checked, the same rule radioButton3_CheckedChanged keeps from then on.
            this.ZVarianty = true;
            chBObj.Visible = true;
            if (radioButton3.Checked)
                chBObj.Enabled = true;
            else
                chBObj.Enabled = false;
        }
        #region NovyVolitelne
        private SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        public Control GetOptionalTab()
        {
            // The tab lays out in two columns: asPanel_Zhotovitel_v_zahlavi on the left at 16,16,
            // and on the right at x 180 the tab's own label1, comboBox1 and then cbVMene, stacked
            // at y 16, 33 and 61.
            Volitelne zal = new Volitelne();
            zal.pridejControl(this.asPanel_Zhotovitel_v_zahlavi, new System.Drawing.Point(16, 16));
            zal.pridejControl(cbVMene, new System.Drawing.Point(180, 61));
            zal.label1.Location = new System.Drawing.Point(180, 16);
            zal.comboBox1.Location = new System.Drawing.Point(180, 33);
            return zal;
        }

        

        #endregion
        #region IParametrySestavy Members

        IPrvek prvek;

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }
        /// <summary>
        /// Bit sum of the ticked type boxes: checkBox1 adds 1, checkBox2 adds 2 and checkBox3 adds
        /// 4, giving 0 to 7. It starts at 1 because the designer ticks checkBox1 before attaching
        /// its CheckedChanged handler, so no event reports that first tick. Example: also ticking
        /// checkBox3 gives 1 + 4 = 5.
        /// </summary>
        private int kod_dod = 1;

        public ucSeznamDod()
        {
            InitializeComponent();

            // GetService finds no IDesignerHost when the control runs outside the designer, so
            // cbVMene is ticked by default only at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                cbVMene.Checked = true;
            }

            // In TORLADOR mode the type group and the print-type box take the ZBV captions. TORLADOR is also
            // passed to the report as its own column.
            if (ModulASPESpravce.TORLADOR)
            { 
                groupBox2.Text = StringResource.LoadString("strTiskSeznamDodTypyZBV");
                chBTypDodatku.Text = StringResource.LoadString("strTiskSeznamDodTisknoutZBV");
            }
            else
            {
                groupBox2.Text = StringResource.LoadString("strTiskSeznamDodTypyDod");
                chBTypDodatku.Text = StringResource.LoadString("strTiskSeznamDodTisknoutDod");
            }

            chBObj.Enabled = true;

            // Without the variant flag, chBObj stays hidden and disabled until VolanoZVarianty is
            // called.
            chBObj.Visible = false;
            chBObj.Enabled = false;

            //Nastavovani cisla sestavy
            this.NastavCisloSestavy();
        }

 
		/// \brief konstruktor s parametrem proměnnou která zodpovídá za to, jestli sestava je volána z 
		/// krycího listu nebo varinat
		///
		/// \param _ZVarianty logickáž proměnná true jestliže sestava je volána z varianty

		public ucSeznamDod(bool _ZVarianty)
		{
			InitializeComponent();

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                cbVMene.Checked = true;
            }

            if (ModulASPESpravce.TORLADOR)
            {
                groupBox2.Text = StringResource.LoadString("strTiskSeznamDodTypyZBV");
                chBTypDodatku.Text = StringResource.LoadString("strTiskSeznamDodTisknoutZBV");
            }
            else
            {
                groupBox2.Text = StringResource.LoadString("strTiskSeznamDodTypyDod");
                chBTypDodatku.Text = StringResource.LoadString("strTiskSeznamDodTisknoutDod");
            }
            // DejParametry reads ZVarianty later to decide whether chBObj.Checked is passed on as
            // Rady.
            ZVarianty = _ZVarianty;

            if (ZVarianty)
            {
                chBObj.Enabled = true;

                chBObj.Visible = true;
                if (radioButton3.Checked)
                    chBObj.Enabled = true;
                else
                    chBObj.Enabled = false;
            }
            else
            {
                // Outside variant mode chBObj is hidden but left enabled; DejParametry ignores its
                // state because ZVarianty is false.
                chBObj.Enabled = true;

                chBObj.Visible = false;
            }

            //Nastavovani cisla sestavy
            this.NastavCisloSestavy();

		}

        Label cislo_sestavy;

		/// \brief funkce exportující parametry sestavy typu DataTable
		///
		///	Vrací parametry sestavy scelené v tabule s jedním řádkem a sloupci indetifikujicímii jednotlivé 
		///	parametry. Funkce je volána objektem, který generuje report.

		public DataTable DejParametry()
		{
            // The row is filled from the controls at call time, so it reflects their state when
            // the report is generated rather than at construction.
            DataTable dtPar = new DataTable("Parametry");
            dtPar.Columns.Add("TisknoutCeny", typeof(System.Boolean));
            dtPar.Columns.Add("TiskMena", typeof(System.Boolean));
            dtPar.Columns.Add("TiskPolozky", typeof(System.Boolean));
            dtPar.Columns.Add("Kod_dodatku", typeof(System.Int32));
            dtPar.Columns.Add("Typ_sestavy", typeof(System.Int32));
            dtPar.Columns.Add("TORLADOR", typeof(System.Boolean));
            dtPar.Columns.Add("TiskTyp", typeof(System.Boolean));
            dtPar.Columns.Add("Rady", typeof(System.Boolean));
            dtPar.Columns.Add("ZhotovitelVZahlavi", typeof(System.Int32));

            DataRow dr = dtPar.NewRow();

            dr["TisknoutCeny"] = radioButton1.Checked ? true : false;
            dr["TiskMena"] = cbVMene.Checked ? true : false;
            dr["TiskPolozky"] = cbSPR.Checked ? true : false;
            // Only 1 to 7 is written. With every type box unticked kod_dod is 0 and Kod_dodatku
            // stays DBNull, a state in which PovolTisk returns false.
            if (kod_dod >= 1 && kod_dod <= 7)
            dr["Kod_dodatku"] = kod_dod;

            // radioButton3 selects report type 1, the only type where Rady can be true, and then
            // only in variant mode with chBObj ticked. Any other choice gives type 2 with Rady
            // false.
            if (radioButton3.Checked)
            {
                dr["Typ_sestavy"] = 1;
                if (ZVarianty) dr["Rady"] = chBObj.Checked;
                else dr["Rady"] = false;
            }
            else
            {
                dr["Typ_sestavy"] = 2;
                dr["Rady"] = false;
            }

            dr["TiskTyp"] = chBTypDodatku.Checked;
            dr["TORLADOR"] = ModulASPESpravce.TORLADOR;

            //Zhotovitel v Zahlavi
            if (rbNetiknoutZ.Checked) dr["ZhotovitelVZahlavi"] = 0;
            // The codes are 0 for rbNetiknoutZ, 1 for rBZKoreneZ (checked by default in the
            // designer) and 2 for rBZeStavbyZ. If none of the three were checked, the column would
            // stay DBNull.
            if (rBZKoreneZ.Checked) dr["ZhotovitelVZahlavi"] = 1;
            if (rBZeStavbyZ.Checked) dr["ZhotovitelVZahlavi"] = 2;

            dtPar.Rows.Add(dr);
			
			return dtPar;
		}

		public bool PovolTisk()
		{
			// Returns false only when kod_dod is 0, meaning no type box is ticked. TextChyby
			// supplies a resource key for that case rather than loaded text.
			if(kod_dod != 0)
				return true;

			return false;
		}

		public string TextChyby
		{
			get
			{
				return "strZadnyDodatek";
			}
            
		}
		#endregion

        /// <summary>
        /// Each of the three handlers adds its bit on tick and subtracts it on untick. kod_dod
        /// therefore stays equal to the sum of ticked bits only while every change raises exactly
        /// one CheckedChanged event and nothing else writes kod_dod.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
                kod_dod = kod_dod + 1;
            else
                kod_dod = kod_dod - 1;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
                kod_dod = kod_dod + 2;
            else
                kod_dod = kod_dod - 2;
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
                kod_dod = kod_dod + 4;
            else
                kod_dod = kod_dod - 4;
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            // Allows chBObj only for report type 1. It does not change visibility, so outside
            // variant mode the box stays hidden whatever is chosen here.
            if (radioButton3.Checked)
                chBObj.Enabled = true;
            else
                chBObj.Enabled = false;

            //Nastavovani cisla sestavy
            this.NastavCisloSestavy();
        }


        //Nastavovani cisla sestavy
        private void NastavCisloSestavy()
        {
            // The constructors call this directly because the designer checks radioButton3 before
            // wiring radioButton3_CheckedChanged, so no event sets the label at start-up.
            if (radioButton3.Checked == true)
                cislo_sestavy.Text = "3.6.4.1";
            else
                cislo_sestavy.Text = "3.6.4.2";
        }
	}
}
