/*
 * Collects the print parameters for an invoice report and hands them over as a one-row DataTable
 * from DejParametry. The constructor takes two flags that decide which of the three report types
 * can be chosen. It also shows or hides the header panels according to the firm type. The
 * CheckedChanged handlers and the Load handler keep the caption of rbKlasNapis and the report
 * number in cislo_sestavy matched to the chosen report type and language. Two pairs of check boxes
 * are kept dependent: chBObjednatele only works with chBTiskSpravce checked, and chBTiskDanDokladu
 * only works with checkBox_dd checked. GetOptionalTab passes panel1 to a Volitelne control, while
 * DejParametry keeps reading those controls through this class's fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;
using System.Text;
using AspeClient.ZalozkaVolitelne;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry
{
    public partial class ucFakturace_TORLADOR : UserControl, IParametrySestavy, IParametrySestavyNastaveni
    {
        /// <summary>
        /// bZalohovaF makes report type 2 the selection and disables type 1. bDanDoklad matters
        /// only together with bZalohovaF, and then it makes type 3 selectable but leaves it
        /// unchecked. With bZalohovaF false, only type 1 is enabled and checked.
        /// </summary>
        public ucFakturace_TORLADOR(bool bZalohovaF, bool bDanDoklad)
        {
            // Must run first, because every later line works on controls created there. Their
            // CheckedChanged handlers are also wired there, so the Checked assignments below
            // already update the caption and the report number.
            this.InitializeComponent();
            //Upravim zobrazení podle typu firmy
            if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.JESTABICE_OBJEDNATEL)
            {
                // For JESTABICE_OBJEDNATEL the orderer panel and the "from FA" choices of both
                // header panels are hidden. DejParametry matches this by always writing 3 for
                // typ_hlavicky_obj for this firm type.
                this.asPanel_zhot_zahlavi_fa.Visible = true;
                this.asPanel_zhotovitel_hlav.Visible = true;
                this.rb_zahlavi_z_FA.Visible = false;
                this.rb_zhotovitel_z_FA.Visible = false;
                this.asPanelObjednatel.Visible = false;
                this.asPanel_zhot_zahlavi_fa.Text = StringResource.GetString("strZhotovitelVZahlaviFA");
            }
            else
            {
                // For every other firm type, all header panels and their "from FA" choices are
                // shown, and the shared panel gets the orderer caption.
                this.asPanel_zhot_zahlavi_fa.Visible = true;
                this.asPanel_zhotovitel_hlav.Visible = true;
                this.asPanelObjednatel.Visible = true;
                this.rb_zahlavi_z_FA.Visible = true;
                this.rb_zhotovitel_z_FA.Visible = true;
                this.asPanel_zhot_zahlavi_fa.Text = StringResource.GetString("strObjedVZahlaviFA");
            }
            // Checking language A fires rb_jazyk_A_CheckedChanged. While type 1 is checked and
            // enabled, that handler sets the caption to strFAKdycList before the report type is
            // adjusted below.
            this.asPanelJazyk.Enabled = true;
            this.rb_jazyk_A111.Checked = true;
            this.rb_jazyk_A111.Enabled = true;
            this.rb_jazyk_B111.Enabled = true;
            this.rb_jazyk_C111.Enabled = true;
            this._bZalohovaF = bZalohovaF;
            this._bDanDoklad = bDanDoklad;

            // Checking radioButton_FA2 here fires radioButton_FA2_CheckedChanged. Because FA2 is
            // already enabled at that point, it switches the caption to the advance-invoice text
            // and the number to 7.7.2.
            if (this._bZalohovaF == true)
            {
                this.radioButton_FA1.Enabled = false;
                this.radioButton_FA2.Enabled = true;
                this.radioButton_FA1.Checked = false;
                this.radioButton_FA2.Checked = true;
                // Type 3 is only made available, never preselected. The user has to pick it, and
                // only then does DejParametry report Typ_sestavy 3.
                if (this._bDanDoklad == true)
                {
                    this.radioButton_FA3.Enabled = true;
                    this.radioButton_FA3.Checked = false;
                }
                else
                {
                    this.radioButton_FA3.Enabled = false;
                    this.radioButton_FA3.Checked = false;
                }
            }
            else
            {
                // For an ordinary invoice, types 2 and 3 are disabled. DejParametry ignores a
                // checked button if it is disabled, so only "1" can be written.
                this.radioButton_FA1.Enabled = true;
                this.radioButton_FA2.Enabled = false;
                this.radioButton_FA3.Enabled = false;
                this.radioButton_FA1.Checked = true;
                this.radioButton_FA2.Checked = false;
                this.radioButton_FA3.Checked = false;
            }
            // Called once more after the type selection has settled. If radioButton_FA1 was
            // already checked, assigning true raises no change event, so cislo_sestavy would
            // otherwise stay unset.
            NastavCisloSestavy();

            // Applies at startup the same rule that chBTiskSpravce_CheckedChanged enforces,
            // because that handler only runs when the check state changes.
            if (!this.chBTiskSpravce.Checked && this.chBObjednatele.Checked)
            {
                this.chBObjednatele.Checked = false;
            }
            this.chBObjednatele.Enabled = this.chBTiskSpravce.Checked;

            // Applies at startup the rule of checkBox_dd_CheckedChanged. When checkBox_dd is off,
            // chBTiskDanDokladu ends up unchecked and disabled.
            if (this.checkBox_dd.Checked)
            {
                this.chBTiskDanDokladu.Enabled = true;
            }
            else
            {
                this.chBTiskDanDokladu.Enabled = true;
                this.chBTiskDanDokladu.Checked = false;
                this.chBTiskDanDokladu.Enabled = false;
            }

        }

        /// <summary>
        /// Passes panel1, with the caption, language and header panels, to a new Volitelne control
        /// at (16, 16). It also moves that control's label1 and comboBox1 to x = 498 so they sit
        /// beside the panel.
        /// </summary>
        public Control GetOptionalTab()
        {
            Volitelne ctrVolitelne = new Volitelne();

            ctrVolitelne.pridejControl(this.panel1, new Point(16, 16));

            ctrVolitelne.label1.Location = new Point(498, 16);

            ctrVolitelne.comboBox1.Location = new Point(498, 34);

            return ctrVolitelne;
        }

        /// <summary>
        /// Sets both the invoice header panel and the contractor panel to "do not print", so
        /// DejParametry then writes 0 for typ_zahlavi_fa and typ_hlavicky. The orderer panel is
        /// left as it is.
        /// </summary>
        public void NastavDefaultTisk()
        {
            this.rb_zahlavi_netisknout.Checked = true;
            this.rb_zhotovitel_netisknout_h.Checked = true;
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table named "Parametry" with one row. datum, stranky and tisk_dd hold the text
        /// "true" or "false". Typ_sestavy, typ_zahlavi_fa, typ_hlavicky, typ_hlavicky_obj and Jazyk
        /// are ints, and the other flags are bools.
        /// </summary>
        public System.Data.DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("datum", typeof(String));
            dt.Columns.Add("stranky", typeof(String));
            dt.Columns.Add("Typ_sestavy", typeof(int));
            dt.Columns.Add("typ_zahlavi_fa", typeof(int));
            dt.Columns.Add("typ_hlavicky", typeof(int));
            dt.Columns.Add("typ_hlavicky_obj", typeof(int));
            dt.Columns.Add("Jazyk", typeof(int));
            dt.Columns.Add("tisk_dd", typeof(String));
            dt.Columns.Add("tisk_VS", typeof(bool));
            dt.Columns.Add("nazev", typeof(String));
            dt.Columns.Add("volba_nazev", typeof(bool));
            dt.Columns.Add("tisk_spravce", typeof(bool));
            dt.Columns.Add("tisk_objednatele", typeof(bool));
            dt.Columns.Add("tisk_DDMistoCF", typeof(bool));
            dt.Columns.Add("BankovniSpojeni", typeof(bool));

            DataRow newRow = dt.NewRow();

            if (checkBox_datum.Checked)
                newRow["datum"] = "true";
            else
                newRow["datum"] = "false";

            if (checkBox_stranky.Checked)
                newRow["stranky"] = "true";
            else
                newRow["stranky"] = "false";

            // The orderer flag needs both boxes checked. A checked chBObjednatele with
            // chBTiskSpravce unchecked writes false.
            if (chBTiskSpravce.Checked && chBObjednatele.Checked)
            {
                newRow["tisk_objednatele"] = true;
            }
            else
            {
                newRow["tisk_objednatele"] = false;
            }
            // A button counts only if it is both checked and enabled. The strings "1" to "3" are
            // converted to the int column by the DataRow. If no button qualifies, Typ_sestavy
            // stays DBNull.
            if (radioButton_FA1.Checked && radioButton_FA1.Enabled == true)
                newRow["Typ_sestavy"] = "1";
            if (radioButton_FA2.Checked && radioButton_FA2.Enabled == true)
                newRow["Typ_sestavy"] = "2";
            if (radioButton_FA3.Checked && radioButton_FA3.Enabled == true)
                newRow["Typ_sestavy"] = "3";

            // Code 0 means do not print, 1 from the unit, 2 from the construction site and 3 from
            // the invoice. The first checked button in that order wins, and if none is checked the
            // code stays 0.
            int iZahlaviFa = 0;
            if (rb_zahlavi_netisknout.Checked)
                iZahlaviFa = 0;
            else if (rb_zahlavi_z_utvaru.Checked)
                iZahlaviFa = 1;
            else if (rb_zahlavi_ze_stavby.Checked)
                iZahlaviFa = 2;
            else if (rb_zahlavi_z_FA.Checked)
                iZahlaviFa = 3;

            newRow["typ_zahlavi_fa"] = iZahlaviFa;

            int iTypHlavicky = 0;
            if (rb_zhotovitel_netisknout_h.Checked)
                iTypHlavicky = 0;
            else if (rb_zhotovitel_z_utvaru_h.Checked)
                iTypHlavicky = 1;
            else if (rb_zhotovitel_ze_stavby_h.Checked)
                iTypHlavicky = 2;
            else if (rb_zhotovitel_z_FA.Checked)
                iTypHlavicky = 3;

            newRow["typ_hlavicky"] = iTypHlavicky;

            // For JESTABICE_OBJEDNATEL the orderer panel is hidden, so its buttons are ignored and
            // 3 is always written. For other firm types the same 0 to 3 mapping as above is used.
            int iTypHlavickyObj = 0;
            if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.JESTABICE_OBJEDNATEL)
            {
                iTypHlavickyObj = 3;
            }
            else if (rb_objednatel_netisknout_h.Checked)
                iTypHlavickyObj = 0;
            else if (rb_objednatel_z_utvaru_h.Checked)
                iTypHlavickyObj = 1;
            else if (rb_objednatel_ze_stavby_h.Checked)
                iTypHlavickyObj = 2;
            else if (rb_objednatel_z_FA.Checked)
                iTypHlavickyObj = 3;

            newRow["typ_hlavicky_obj"] = iTypHlavickyObj;

            // A maps to 0 and B to 1. Anything else, C or no language checked, maps to 2.
            if (rb_jazyk_A111.Checked)
                newRow["Jazyk"] = 0;
            else if (rb_jazyk_B111.Checked)
                newRow["Jazyk"] = 1;
            else
                newRow["Jazyk"] = 2;

            // tisk_dd is "true" only when checkBox_dd is on and chBTiskDanDokladu is off. For
            // example, with both on, tisk_dd is "false" and tisk_DDMistoCF, written below, is
            // true.
            if (checkBox_dd.Checked == true && this.chBTiskDanDokladu.Checked == false)
            {
                newRow["tisk_dd"] = "true";
            }
            else
            {
                newRow["tisk_dd"] = "false";
            }

            newRow["tisk_VS"] = this.checkBox_VS.Checked;

            // With the standard caption chosen, nazev is left DBNull. Otherwise the free text from
            // textBox1 is copied, which can be an empty string.
            if (rbKlasNapis.Checked)
            {
                newRow["volba_nazev"] = false;
            }
            else
            {
                newRow["volba_nazev"] = true;
                newRow["nazev"] = textBox1.Text;
            }

            newRow["tisk_spravce"] = this.chBTiskSpravce.Checked;
            newRow["tisk_DDMistoCF"] = this.chBTiskDanDokladu.Checked;
            newRow["BankovniSpojeni"] = this.chBBankSpoj.Checked;

            dt.Rows.Add(newRow);

            return dt;
        }

        /// <summary>
        /// Always allows printing. The parameters are never checked before printing.
        /// </summary>
        public bool PovolTisk()
        {

            return true;
        }

        private void checkBox_datum_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the caption again from the report type and language when the control loads, using
        /// the same table as the type and language handlers. Type 1, 2 or 3 selects the plain
        /// invoice, advance invoice or tax document text. Language A, B or other selects the base,
        /// EN-CZ or CZ-EN variant.
        /// </summary>
        private void ucFakturace_TORLADOR_Load(object sender, EventArgs e)
        {
            if (radioButton_FA1.Checked == true && radioButton_FA1.Enabled == true)
            {
                if (rb_jazyk_A111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strFAKdycList");
                }
                else if (rb_jazyk_B111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strENCZFA");
                }
                else
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strCZENFA");
                }
            }
            if (radioButton_FA2.Checked == true && radioButton_FA2.Enabled == true)
            {
                if (rb_jazyk_A111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strZalFA");
                }
                else if (rb_jazyk_B111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strENCZZalFA");
                }
                else
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strCZENZalFA");
                }
            }
            if (radioButton_FA3.Checked == true && radioButton_FA3.Enabled == true)
            {
                if (rb_jazyk_A111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strDAnDoklad");
                }
                else if (rb_jazyk_B111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strENCZDAnDoklad");
                }
                else
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strCZENDAnDoklad");
                }
            }
        }

        /// <summary>
        /// Returns a resource key, not display text. The caller has to resolve it through
        /// StringResource.
        /// </summary>
        public string TextChyby
        {
            get
            {
                return "strNejsouParametry";
            }
        }

        #region Eventy

        /// <summary>
        /// CheckedChanged fires both on the button being checked and on the one being unchecked.
        /// Only the checked and enabled button changes the caption, but both events refresh the
        /// report number.
        /// </summary>
        private void radioButton_FA1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_FA1.Checked == true && radioButton_FA1.Enabled == true)
            {
                if (rb_jazyk_A111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strFAKdycList");
                }
                else if (rb_jazyk_B111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strENCZFA");
                }
                else
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strCZENFA");
                }
            }
            NastavCisloSestavy();
        }

        /// <summary>
        /// Same pattern as the type 1 handler, using the advance-invoice captions.
        /// </summary>
        private void radioButton_FA2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_FA2.Checked == true && radioButton_FA2.Enabled == true)
            {
                if (rb_jazyk_A111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strZalFA");
                }
                else if (rb_jazyk_B111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strENCZZalFA");
                }
                else
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strCZENZalFA");
                }
            }
            NastavCisloSestavy();
        }

        /// <summary>
        /// Same pattern as the type 1 handler, using the tax-document captions.
        /// </summary>
        private void radioButton_FA3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_FA3.Checked == true && radioButton_FA3.Enabled == true)
            {
                if (rb_jazyk_A111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strDAnDoklad");
                }
                else if (rb_jazyk_B111.Checked)
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strENCZDAnDoklad");
                }
                else
                {
                    this.rbKlasNapis.Text = StringResource.GetString("strCZENDAnDoklad");
                }
            }
            NastavCisloSestavy();
        }

        /// <summary>
        /// The event for the language being unchecked matches none of the conditions, so only the
        /// newly checked language sets the caption. Disabled report types are skipped, just as in
        /// the type handlers.
        /// </summary>
        private void rb_jazyk_A_CheckedChanged(object sender, EventArgs e)
        {
            if ((radioButton_FA1.Checked == true) && (radioButton_FA1.Enabled == true) && (rb_jazyk_A111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strFAKdycList");
            }
            if ((radioButton_FA2.Checked == true) && (radioButton_FA2.Enabled == true) && (rb_jazyk_A111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strZalFA");
            }
            if ((radioButton_FA3.Checked == true) && (radioButton_FA3.Enabled == true) && (rb_jazyk_A111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strDAnDoklad");
            }
        }

        /// <summary>
        /// Sets the EN-CZ caption for whichever report type is checked and enabled.
        /// </summary>
        private void rb_jazyk_B_CheckedChanged(object sender, EventArgs e)
        {
            if ((radioButton_FA1.Checked == true) && (radioButton_FA1.Enabled == true) && (rb_jazyk_B111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strENCZFA");
            }
            if ((radioButton_FA2.Checked == true) && (radioButton_FA2.Enabled == true) && (rb_jazyk_B111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strENCZZalFA");
            }
            if ((radioButton_FA3.Checked == true) && (radioButton_FA3.Enabled == true) && (rb_jazyk_B111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strENCZDAnDoklad");
            }
        }

        /// <summary>
        /// Sets the CZ-EN caption for whichever report type is checked and enabled.
        /// </summary>
        private void rb_jazyk_C_CheckedChanged(object sender, EventArgs e)
        {
            if ((radioButton_FA1.Checked == true) && (radioButton_FA1.Enabled == true) && (rb_jazyk_C111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strCZENFA");
            }
            if ((radioButton_FA2.Checked == true) && (radioButton_FA2.Enabled == true) && (rb_jazyk_C111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strCZENZalFA");
            }
            if ((radioButton_FA3.Checked == true) && (radioButton_FA3.Enabled == true) && (rb_jazyk_C111.Checked == true))
            {
                this.rbKlasNapis.Text = StringResource.GetString("strCZENDAnDoklad");
            }
        }
        #endregion Eventy

        #region Metody

        /// <summary>
        /// Scans the type panel for a checked control whose type is exactly AspeRadioButton and
        /// maps its Name to a report number. For example, radioButton_FA2 gives "7.7.2". If no
        /// button is checked, the label keeps its previous text.
        /// </summary>
        private void NastavCisloSestavy()
        {
            foreach (Control c in this.asPanelTypSestavy.Controls)
            {
                if (c.GetType() == typeof(AspeRadioButton) && ((AspeRadioButton)(c)).Checked)
                {
                    switch (((AspeRadioButton)(c)).Name)
                    {
                        case "radioButton_FA1":
                            this.cislo_sestavy.Text = "7.7.1";
                            break;
                        case "radioButton_FA2":
                            this.cislo_sestavy.Text = "7.7.2";
                            break;
                        case "radioButton_FA3":
                            this.cislo_sestavy.Text = "7.7.3";
                            break;

                    }
                }

            }

        }

        #endregion Metody

        /// <summary>
        /// Unchecking chBTiskSpravce clears and disables chBObjednatele. Checking it only enables
        /// chBObjednatele and leaves its value to the user.
        /// </summary>
        private void chBTiskSpravce_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chBTiskSpravce.Checked && this.chBObjednatele.Checked)
            {
                this.chBObjednatele.Checked = false;
            }
            this.chBObjednatele.Enabled = this.chBTiskSpravce.Checked;
        }

        /// <summary>
        /// Turning checkBox_dd off clears chBTiskDanDokladu before disabling it, so DejParametry
        /// cannot report tisk_DDMistoCF as true without checkBox_dd.
        /// </summary>
        private void checkBox_dd_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_dd.Checked)
            {
                this.chBTiskDanDokladu.Enabled = true;
            }
            else
            {
                this.chBTiskDanDokladu.Checked = false;
                this.chBTiskDanDokladu.Enabled = false;
            }
        }

        private void chBTiskDanDokladu_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
