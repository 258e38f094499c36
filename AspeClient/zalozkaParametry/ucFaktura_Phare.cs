/*
 * Lets the user pick one of nine report variants and fill in project fields, then returns the
 * choices as a one-row DataTable. The constructor stores the IPrvek and, outside the designer,
 * MyInit reads the invoice code and the pozastavka amount from it. It then syncs the check boxes
 * and the report-number label with the checked radio button. Each radio button's CheckedChanged
 * handler relabels, enables or disables the input fields and shows the button's Tag after the
 * "7.2." prefix. DejParametry turns the current state into the table. PovolTisk and TextChyby
 * apply the same pozastavka checks, so the two must be kept in step.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using System.Data.Common;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry
{
    public partial class ucFaktura_Phare : UserControl, AspeClient.SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// The element passed to the constructor, exposed unchanged through VratPrvek.
        /// </summary>
        IPrvek prvek;
        /// <summary>
        /// Copied to the Faktura column; stays 0 unless the element is an accounting document.
        /// </summary>
        int kod_fak=0;
        /// <summary>
        /// Read only by PovolTisk and TextChyby to block printing of variants 7 and 8; stays zero
        /// for elements that are not accounting documents.
        /// </summary>
        decimal pozastavka=decimal.Zero;
        #region Konstruktory
        public ucFaktura_Phare(IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;

            // MyInit queries the element's data, so it runs only when no designer host service is
            // found; in a design surface the control is built without touching prvek.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.MyInit(prvek);
            }
        }
        #endregion
        #region IParametrySestavy Members

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        public Control GetOptionalTab()
        {
            return null;
        }
        #endregion
                  
        /// <summary>
        /// The designer sets radioButton1.Checked before attaching its CheckedChanged handler, so
        /// that handler does not run during construction. This method does the same check-box and
        /// report-number setup instead. With the designer default, checkBox1 is shown, checkBox2 is
        /// hidden and the label reads "7.2.1".
        /// </summary>
        private void MyInit(IPrvek prvek)
        {
            // Only accounting documents are read; other element types leave kod_fak at 0 and
            // pozastavka at zero.
            if (prvek.TypPrvku == TYP_UZLU.UCETNI_DOKLAD)
            {
                DataSet ds_vlastnosti = prvek.VratVlastnosti( "kod","pozastavka");
                kod_fak = (int)ds_vlastnosti.Tables[0].Rows[0]["kod"];
                // A missing or DBNull pozastavka is written back as 0 in the row before the cast,
                // so the decimal cast below does not fail on DBNull.
                if (ds_vlastnosti.Tables[0].Rows[0]["pozastavka"] == null || ds_vlastnosti.Tables[0].Rows[0]["pozastavka"]== System.DBNull.Value)
                {
                    ds_vlastnosti.Tables[0].Rows[0]["pozastavka"]=0;
                }
                pozastavka =(decimal)ds_vlastnosti.Tables[0].Rows[0]["pozastavka"];
                
            }
            // Both VAT-breakdown options start unticked, whichever variant is preselected.
            checkBox1.Checked = false;
            checkBox2.Checked = false;
            if (radioButton1.Checked)
            {
                checkBox1.Visible = true;
            }
            else
                checkBox1.Visible = false;
            if (radioButton3.Checked)
            {
                checkBox2.Visible = true;
            }
            else
                checkBox2.Visible = false;

            // Only checked controls that are RadioButtons are used. With one checked button in the
            // panel, this sets the label exactly once, to the value of its Tag.
            foreach (Control ctrControl in asPanelTypSestavy.Controls)
            {
                if (ctrControl is RadioButton && ((RadioButton)ctrControl).Checked)
                {
                    NastavCisloSestavy(((RadioButton)ctrControl).Tag.ToString());
                    
                }
            }
                
         }

        /// <summary>
        /// Builds a new table on each call, so callers always get a snapshot of the current control
        /// state.
        /// </summary>
        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Each column is filled from one control or field, and the table holds exactly one row.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable dataTable = new DataTable("Parametry")
            {
                Columns =
                        {
                            {"Typ_sestavy",typeof(int)},
                            {"Cislo_proj",typeof(string)},   
                            {"Nazev_proj",typeof(string)},
                            {"Nazev_ENG",typeof(string)},
                            {"Datum_smlouvy",typeof(DateTime)},
                            {"Plat_podm",typeof(string)},
                            {"Torlador_cr",typeof(string)},
                            {"Zadavatel",typeof(string)},
                            {"EIB",typeof(string)},
                            {"Faktura",typeof(int)},
                            {"rozpisDPH",typeof(int)}
                        }
            };

            // Columns that are never assigned keep DBNull. rozpisDPH, for example, stays DBNull
            // unless variant 1 or 4 is checked.
            DataRow dataRow = dataTable.NewRow();
            // Each typ value chosen below equals the Tag of the matching radio button. For
            // example, radioButton3 gives typ 4, and the label reads "7.2.4". If no button is
            // checked, typ stays 0. The last matching block wins, so radioButton9 would override
            // any earlier one.
            int typ = 0;
            // Není-li faktura žádného typu
            if (radioButton1.Checked)
            {
                // Příloha
                typ = 1;
                // checkBox1 is visible only while radioButton1 is checked, and it is cleared when
                // that button is unchecked. rozpisDPH is therefore 1 only if the user ticked it
                // for this variant.
                if (checkBox1.Checked)
                {
                    dataRow["rozpisDPH"] = 1;
                }
                else
                {
                    dataRow["rozpisDPH"] = 0;
                }
            }

            if (radioButton2.Checked)
            {
                // Dílčí žádost o platbu (ŽOP) z projektu financovaného úvěrem
                typ = 2;

            }

            if (radioButton3.Checked)
            {
                // Dílčí žádost o platbu (ŽOP) z projektu financovaného grantem 
                typ = 4;
                if (checkBox2.Checked)
                {
                    dataRow["rozpisDPH"] = 1;
                }
                else
                {
                    dataRow["rozpisDPH"] = 0;
                }

            }

            if (radioButton4.Checked)
            {
                // Faktura za fidicka
                typ = 5;

            }

            if (radioButton5.Checked)
            {
                // Faktura za fidicka (Phare)
                typ = 6;
            }

            if (radioButton6.Checked)
            {
                // Faktura za odbornou pomoc Phare
                typ = 7;
            }

            if (radioButton7.Checked)
            {
                // Faktura za konzultace
                typ = 8;
            }
            if (radioButton8.Checked)
            {
                // Faktura za AD
                typ = 9;
            }

            if (radioButton9.Checked)
            {
                // Faktura nora
                typ = 3;
            }
            dataRow["Typ_sestavy"] = typ;
            // Text is copied even from disabled boxes, so values typed under an earlier variant
            // still reach the table.
            dataRow["Cislo_proj"] = textBox1.Text;
            dataRow["Nazev_proj"] = textBox2.Text;
            dataRow["Nazev_ENG"] = textBox3.Text;
            dataRow["Plat_podm"] = textBox4.Text;
            dataRow["Torlador_cr"] = textBox5.Text;
            dataRow["Zadavatel"] = textBox6.Text;
            dataRow["EIB"] = textBox7.Text;
            // 0 when the element was not an accounting document.
            dataRow["Faktura"] = kod_fak;
            // Takes the picker's Value even when the picker is disabled (variant 3).
            dataRow["Datum_smlouvy"] = dateTimePicker1.Value;
            dataTable.Rows.Add(dataRow);
            return dataTable;
        }


        /// <summary>
        /// CheckedChanged fires both when this button gains the check and when it loses it. The
        /// else branch covers losing it: it clears and hides checkBox1, so a stale VAT-breakdown
        /// choice is not sent with another variant.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                label1.Text = StringResource.GetString("strCisloProjektu");
                label2.Text = StringResource.GetString("strNazevProjektu");
                label3.Text =  StringResource.GetString("strAnglickyNazev");
                label4.Text = StringResource.GetString("strPlatebniPodminky");
                label5.Text = StringResource.GetString("strRSDCR");
                label6.Text = StringResource.GetString("strZadavatel");
                label7.Text = StringResource.GetString("strEIB");
                textBox1.Enabled = true;
                textBox2.Enabled = textBox3.Enabled = true; 
                textBox4.Enabled = textBox5.Enabled=true; ;
                textBox6.Enabled = textBox7.Enabled = true;
                dateTimePicker1.Enabled = true ;
                checkBox1.Visible = true;
                NastavCisloSestavy(radioButton1.Tag.ToString());
                }
            else
            {
                checkBox1.Checked = false;
                checkBox1.Visible = false;
            }
            
        }

        /// <summary>
        /// Same labels and enabled fields as variant 1, but there is no VAT-breakdown option and
        /// nothing changes when the button loses the check.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                label1.Text = StringResource.GetString("strCisloProjektu");
                label2.Text = StringResource.GetString("strNazevProjektu");
                label3.Text =  StringResource.GetString("strAnglickyNazev");
                label4.Text = StringResource.GetString("strPlatebniPodminky");
                label5.Text = StringResource.GetString("strRSDCR");
                label6.Text = StringResource.GetString("strZadavatel");
                label7.Text = StringResource.GetString("strEIB");
                textBox1.Enabled = true;
                textBox2.Enabled = textBox3.Enabled=true; 
                textBox4.Enabled = textBox5.Enabled=true;
                textBox6.Enabled = textBox7.Enabled = true; 
                dateTimePicker1.Enabled = true  ;
                NastavCisloSestavy(radioButton2.Tag.ToString());
            }
        }

        /// <summary>
        /// Mirrors radioButton1's handler, but controls checkBox2: it is shown when the button is
        /// checked, and cleared and hidden when the check moves to another button.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                label1.Text = StringResource.GetString("strCisloProjektu");
                label2.Text = StringResource.GetString("strNazevProjektu");
                label3.Text = StringResource.GetString("strAnglickyNazev");
                label4.Text = StringResource.GetString("strPlatebniPodminky");
                label5.Text = StringResource.GetString("strRSDCR");
                label6.Text = StringResource.GetString("strZadavatel");
                label7.Text = StringResource.GetString("strEIB");
                textBox1.Enabled = true;
                textBox2.Enabled = textBox3.Enabled = true;
                textBox4.Enabled = textBox5.Enabled = true;
                textBox6.Enabled = textBox7.Enabled = true;
                dateTimePicker1.Enabled = true ;
                checkBox2.Visible = true;
                NastavCisloSestavy(radioButton3.Tag.ToString());
            }
            else
            {
                checkBox2.Checked = false;
                checkBox2.Visible = false;
            }
        }
        
        /// <summary>
        /// label3, label6 and label7 are not reset and keep whatever text an earlier variant set.
        /// Their boxes (textBox3, textBox6, textBox7) are disabled here, and label5 switches to the
        /// "strInvestor" text.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked)
            {
                label1.Text = StringResource.GetString("strCisloProjektu");
                label2.Text = StringResource.GetString("strNazevProjektu");
                label4.Text = StringResource.GetString("strPlatebniPodminky");
                label5.Text = StringResource.GetString("strInvestor");
                textBox1.Enabled = true;
                textBox2.Enabled = true; 
                textBox3.Enabled=false;
                textBox4.Enabled = true; 
                textBox5.Enabled = true;
                textBox6.Enabled = textBox7.Enabled = false; ;
                dateTimePicker1.Enabled = true;
                NastavCisloSestavy(radioButton4.Tag.ToString());
            }
        }

        /// <summary>
        /// Same field layout and label texts as radioButton4's handler; only the Tag passed to the
        /// report-number label differs.
        /// </summary>
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton5.Checked)
            {
                label1.Text = StringResource.GetString("strCisloProjektu");
                label2.Text = StringResource.GetString("strNazevProjektu");
                label4.Text = StringResource.GetString("strPlatebniPodminky");
                label5.Text = StringResource.GetString("strInvestor");
                textBox1.Enabled = true;
                textBox2.Enabled = true;
                textBox3.Enabled = false;
                textBox4.Enabled = true;
                textBox5.Enabled = true;
                textBox6.Enabled = textBox7.Enabled = false;
                dateTimePicker1.Enabled = true;
                NastavCisloSestavy(radioButton5.Tag.ToString());
            }
        }

        /// <summary>
        /// Form 7 drops the TORLADOR/investor field (textBox5) and enables the English name, client and
        /// lender fields. label5 keeps its previous text.
        /// </summary>
        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton6.Checked)
            {
                label1.Text = StringResource.GetString("strCisloProjektu");
                label2.Text = StringResource.GetString("strNazevProjektu");
                label3.Text = StringResource.GetString("strAnglickyNazev");
                label4.Text = StringResource.GetString("strPlatebniPodminky");
                label6.Text = StringResource.GetString("strZadavatel");
                label7.Text = StringResource.GetString("strEIB");
                textBox1.Enabled = true;
                textBox2.Enabled = true;
                textBox3.Enabled = true;
                textBox4.Enabled = true;
                textBox5.Enabled = false;
                textBox6.Enabled = textBox7.Enabled = true; ;
                dateTimePicker1.Enabled = true;
                NastavCisloSestavy(radioButton6.Tag.ToString());
            }
        }

        /// <summary>
        /// Same field layout as radioButton6's handler. textBox5 is disabled and label5 keeps its
        /// previous text.
        /// </summary>
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton7.Checked)
            {
                label1.Text = StringResource.GetString("strCisloProjektu");
                label2.Text = StringResource.GetString("strNazevProjektu");
                label3.Text = StringResource.GetString("strAnglickyNazev");
                label4.Text = StringResource.GetString("strPlatebniPodminky");
                label6.Text = StringResource.GetString("strZadavatel");
                label7.Text = StringResource.GetString("strEIB");
                textBox1.Enabled = true;
                textBox2.Enabled = true;
                textBox3.Enabled = true;
                textBox4.Enabled = true;
                textBox5.Enabled = false;
                textBox6.Enabled = textBox7.Enabled = true;
                dateTimePicker1.Enabled = true;
                NastavCisloSestavy(radioButton7.Tag.ToString());
            }
        }

        /// <summary>
        /// label4 is not reset here, while textBox4 is disabled. label5 switches to the
        /// "strStavebniDozor" text and textBox5 stays enabled.
        /// </summary>
        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton8.Checked)
            {
                label1.Text = StringResource.GetString("strCisloProjektu");
                label2.Text = StringResource.GetString("strNazevProjektu");
                label3.Text = StringResource.GetString("strAnglickyNazev");
                label5.Text = StringResource.GetString("strStavebniDozor");
                label6.Text = StringResource.GetString("strZadavatel");
                label7.Text = StringResource.GetString("strEIB");
                textBox1.Enabled = true;
                textBox2.Enabled = textBox3.Enabled = true;
                textBox4.Enabled = false;
                textBox5.Enabled = true;
                textBox6.Enabled = textBox7.Enabled = true;
                dateTimePicker1.Enabled = true;
                NastavCisloSestavy(radioButton8.Tag.ToString());
            }
        }

        /// <summary>
        /// Disables every text box and the date picker but changes no label text. The table still
        /// receives whatever those controls last held.
        /// </summary>
        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton9.Checked)
            {
                textBox1.Enabled = false;
                textBox2.Enabled = textBox3.Enabled = false; 
                textBox4.Enabled = textBox5.Enabled=false; 
                textBox6.Enabled = textBox7.Enabled=false; 
                dateTimePicker1.Enabled = false;
                NastavCisloSestavy(radioButton9.Tag.ToString());
            }
        }

        /// <summary>
        /// Blocks printing in two cases: variant 7 (radioButton6) with a nonzero pozastavka, or
        /// variant 8 (radioButton7) with a zero pozastavka. For example, pozastavka 1500 with
        /// radioButton6 checked returns false, and pozastavka 0 with radioButton7 checked also
        /// returns false. Every other combination returns true.
        /// </summary>
        public bool PovolTisk()
        {
            if (radioButton6.Checked)
                if (pozastavka != decimal.Zero)
                {
                    return false;
                }
            if (radioButton7.Checked)
                if (pozastavka == decimal.Zero)
                {
                    return false;
                }
            return true;
        }

        /// <summary>
        /// Returns a resource key rather than display text. The first two branches match the two
        /// cases where PovolTisk returns false.
        /// </summary>
        public string TextChyby
        {
            get
            {
                if (radioButton6.Checked)
                    if (pozastavka != decimal.Zero)
                    {
                        return ( "strPharePozastavkaJe");
                    }
                if (radioButton7.Checked)
                    if (pozastavka == decimal.Zero)
                    {
                        return ("strPharePozastavkaNeni");
                    }
                // Returned whenever neither pozastavka condition holds, including when PovolTisk
                // returns true.
                return ("strNejsouParametry");
            }
        }
        /// <summary>
        /// Prefixes the radio button's Tag with "7.2."; for example, Tag "9" from radioButton8
        /// shows "7.2.9".
        /// </summary>
        private void NastavCisloSestavy(string cislo)
        {
            cislo_sestavy.Text = "7.2."+ cislo;
        }
    }
}
