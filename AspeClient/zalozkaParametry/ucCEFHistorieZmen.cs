/*
 * Shows the parameter tab for report 3.15 and turns its control states into a one-row DataTable
 * named Parametry. GetOptionalTab places the panel of three header radio buttons on a new
 * Volitelne tab, while the currency and date/time check boxes stay on this control. DejParametry
 * reads all of them at the moment it is called. For a holding company the header value is always
 * 1, whatever the radio buttons show.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.ZalozkaVolitelne;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;

using AspeSdilene;

namespace AspeClient.zalozkaParametry
{
    [Modify("XX", "16.11.2004", TypUpravy.ZmenaPresunutiFunkcnostiMetody,
     Popis = "pridani moznosti Jazyky a Phare")]
    public class ucCEFHistorieZmen : System.Windows.Forms.UserControl, IParametrySestavy
    {
        #region Deklarace promenny
        /// <summary>
        /// Holds radioButton18–20; GetOptionalTab passes it to pridejControl, so it appears on the
        /// optional tab.
        /// </summary>
        private AspePanel asPanelZhotVZahl;
        /// <summary>
        /// NaplnTabulku maps these to header values 18→0, 19→1 and 20→2; radioButton19 starts
        /// checked, so the default value is 1.
        /// </summary>
        private AspeRadioButton radioButton18;
        private AspeRadioButton radioButton19;
        private AspeRadioButton radioButton20;

        private IPrvek prvek;
        /// <summary>
        /// Starts checked; its state is written to tisk_datetime_zahlavi.
        /// </summary>
        private AspeCheckBox checkBoxDateTime;
        /// <summary>
        /// Starts unchecked; its state is written to TiskMena.
        /// </summary>
        private AspeCheckBox checkBoxMena;
        private System.Windows.Forms.Label cislo_sestavy;
        private int pocet_aktivit;

        private System.ComponentModel.IContainer components;
        #endregion

        #region metody rozhrani IParametrySestavy

        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }
        // vrati vlastni panel vol. parametru pro ucParametrySestavy
        public System.Windows.Forms.Control GetOptionalTab()
        {
            // Each call builds a fresh Volitelne and moves its combo box and label to x=233,
            // leaving the left side for the panel added at (16,16).
            Volitelne zalozkaVolitelneParametry = new Volitelne();
            zalozkaVolitelneParametry.comboBox1.Size = new System.Drawing.Size(180, 21);
            zalozkaVolitelneParametry.comboBox1.Location = new System.Drawing.Point(233, 31);
            zalozkaVolitelneParametry.label1.Location = new System.Drawing.Point(233, 16);

            zalozkaVolitelneParametry.pridejControl(this.asPanelZhotVZahl, new System.Drawing.Point(16, 16));

            return zalozkaVolitelneParametry;
        }
        // nastavi cislo sestavy
        private void NastavCisloSestavy()
        {
            cislo_sestavy.Text = "3.15";
        }
        #endregion
        #region konstruktory

        public ucCEFHistorieZmen()
        {
            this.InitializeComponent();
            // GetService returns null when the control is not sited in a designer host, so the
            // report number is set only at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.NastavCisloSestavy();
            }
        }
        #endregion
        #region Funkce obsluhy udalosti

        /// <summary>
        /// Z parametru na zaalozce vytvori tabulku - tabulka bude pridana ke standartni
        /// </summary>
        public DataTable DejParametry()
        {
            return this.NaplnTabulku();
        }

        /// <summary>
        /// Naplni data tabulku
        /// </summary>
        private DataTable NaplnTabulku()
        {
            // vytvori the columns
            DataTable tabulka_parametru = new DataTable("Parametry") { Columns = { { "TiskMena", typeof(bool) },{ "tisk_zhotovitele_zahlavi", typeof(int) },{ "zhotovitel", typeof(string) },{ "tisk_datetime_zahlavi", typeof(bool) } } };

            // vytvori row
            DataRow dataRow = tabulka_parametru.NewRow();
            // Check-box states are stored as booleans; the row joins the table only when Rows.Add
            // runs below.
            dataRow["TiskMena"] = checkBoxMena.Checked;
            dataRow["tisk_datetime_zahlavi"] = checkBoxDateTime.Checked;

            // plni promenne row
            if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.TYP_HOLDING)
            {
                // Holding companies get 1 here, ignoring the radio buttons.
                dataRow["tisk_zhotovitele_zahlavi"] = 1;
            }
            else
            {
                /// kein udaje zhotovitele 
                if (radioButton18.Checked)
                {
                    // If none of the three is checked, no branch runs and the column keeps
                    // DBNull.Value.
                    dataRow["tisk_zhotovitele_zahlavi"] = 0;
                }
                /// holdingove udaje zhotovitele
                else if (radioButton19.Checked)
                {
                    dataRow["tisk_zhotovitele_zahlavi"] = 1;
                }
                /// udaje prihlasene firmy
                else if (radioButton20.Checked)
                {
                    dataRow["tisk_zhotovitele_zahlavi"] = 2;
                }
            }

            // prida row do tabulky
            tabulka_parametru.Rows.Add(dataRow);

            // Example: a non-holding user with currency unchecked, date/time checked and
            // radioButton20 chosen gets TiskMena=false, tisk_datetime_zahlavi=true,
            // tisk_zhotovitele_zahlavi=2.
            return tabulka_parametru;
        }
        /// <summary>
        /// funkce pro povoleni tisku
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }
        /// <summary>
        /// text chyby pokud nejsou data
        /// </summary>
        public string TextChyby
        {
            get
            {
                return "strNejsouParametry";
            }
        }
        #endregion  
        #region Vygenerovano pomoci Designer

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

        /// <summary>
        /// Creates the child controls and loads their text, size and position from this type's
        /// resources. Layout stays suspended until ResumeLayout and PerformLayout at the end, so
        /// all settings apply in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCEFHistorieZmen));
            this.asPanelZhotVZahl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton20 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton19 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton18 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBoxDateTime = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxMena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelZhotVZahl.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelZhotVZahl
            // 
            this.asPanelZhotVZahl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVZahl.Controls.Add(this.radioButton20);
            this.asPanelZhotVZahl.Controls.Add(this.radioButton19);
            this.asPanelZhotVZahl.Controls.Add(this.radioButton18);
            resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
            this.asPanelZhotVZahl.HeaderHeight = 24;
            this.asPanelZhotVZahl.HomeLocation = new System.Drawing.Point(1109, 45);
            this.asPanelZhotVZahl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZhotVZahl.Name = "asPanelZhotVZahl";
            // 
            // radioButton20
            // 
            resources.ApplyResources(this.radioButton20, "radioButton20");
            this.radioButton20.Name = "radioButton20";
            // 
            // radioButton19
            // 
            resources.ApplyResources(this.radioButton19, "radioButton19");
            this.radioButton19.Checked = true;
            this.radioButton19.Name = "radioButton19";
            this.radioButton19.TabStop = true;
            // 
            // radioButton18
            // 
            resources.ApplyResources(this.radioButton18, "radioButton18");
            this.radioButton18.Name = "radioButton18";
            // 
            // checkBoxDateTime
            // 
            resources.ApplyResources(this.checkBoxDateTime, "checkBoxDateTime");
            this.checkBoxDateTime.Checked = true;
            this.checkBoxDateTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDateTime.Name = "checkBoxDateTime";
            // 
            // checkBoxMena
            // 
            resources.ApplyResources(this.checkBoxMena, "checkBoxMena");
            this.checkBoxMena.Name = "checkBoxMena";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.Red;
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucCEFHistorieZmen
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.checkBoxDateTime);
            this.Controls.Add(this.checkBoxMena);
            this.Controls.Add(this.asPanelZhotVZahl);
            this.Name = "ucCEFHistorieZmen";
            resources.ApplyResources(this, "$this");
            this.asPanelZhotVZahl.ResumeLayout(false);
            this.asPanelZhotVZahl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
