/*
 * Collects the report's print parameters and hands them over as a one-row "Parametry" table. The
 * inputs are three column checkboxes and two radio groups whose Tags carry 0–3. For a variant
 * element there are also a month picker and a company combo filled from ds_investor. The
 * constructor fills the combo and panel captions, and GetOptionalTab places panel1 and the print
 * settings panel on a Volitelne host. NaplnTabulku reads the current selections and maps combo
 * index n to row n-1 of ds_investor's first table. PovolTisk sets rok, which TextChyby reads
 * afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeSdilene.Enums;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Záložka s parametry sestavy
    /// </summary>
    public partial class ucVyporadaniProzCeny : UserControl, IParametrySestavy
    {
        /// <summary>
        /// The first table supplies "znacka" and "nazev" for the combo text and "kod" for the
        /// dodavatel parameter; its row order must match the combo order after the leading entry.
        /// </summary>
        private DataSet ds_investor;
        private AspeServer.Interface.IPrvek prvek;
        int typ_varianty;
        TYP_FIRMY rezim_firmy;
        /// <summary>
        /// Starts true; only PovolTisk changes it, and TextChyby uses it to choose the message key.
        /// </summary>
        private bool rok = true;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="prvek">Aktuálně vybraný prvek pro tisk</param>
        public ucVyporadaniProzCeny(AspeServer.Interface.IPrvek prvek, DataSet ds_investor)
        {
            InitializeComponent();
            this.ds_investor = ds_investor;
            this.prvek = prvek;
            // InitHromTisk runs for every element so the combo and captions are filled even while
            // the panel stays hidden; only an IVarianta shows it.
            gbHromadnyTisk.Visible = false;
            InitHromTisk();
            if (prvek is AspeServer.Interface.IVarianta)
                gbHromadnyTisk.Visible = true;
        }
        #region Nastavení Volitelného panelu
        /// <summary>
        /// Vrací User control pro volitlený panel
        /// </summary>
        /// <returns>Volitelný panel s parametry sestavy</returns>
        public Control GetOptionalTab()
        {
            Volitelne volitlenyPanel = new Volitelne();
            // Both panels keep their fixed spots: panel1 at the top and the print settings panel
            // 140 px lower.
            volitlenyPanel.pridejControl(this.panel1, new Point(16, 16));
            volitlenyPanel.pridejControl(this.asPanelNastaveniTisku, new Point(16, 156));

            // Moves the host's own label and combo to the right of the print settings panel, level
            // with its top at 156.
            volitlenyPanel.label1.Location = new Point(236, 156);
            volitlenyPanel.comboBox1.Location = new Point(236, 172);
            return volitlenyPanel;
        }
        #endregion

        #region Inicializování hromadného tisku

        private void InitHromTisk()
        {
            cb_Objednatel();
            // Cached here because NaplnTabulku later writes it to rezim_firmy as an int.
            rezim_firmy = RoleFirmy.TypFirmy();
            monthPicker1.Value = DateTime.Today;

            // Only the two panel captions depend on the firm type; the radio Tags stay the same
            // either way.
            if (rezim_firmy == TYP_FIRMY.DODAVATEL)
            {
                gbHlavicka_Dod.Text = StringResource.GetString("strInvestorZP");
                gbZahlavi_Dod.Text = StringResource.GetString("strZahlaviInv");
            }
            else
            {
                gbHlavicka_Dod.Text = StringResource.GetString("strZhotovitelZP");
                gbZahlavi_Dod.Text = StringResource.GetString("strZahlaviDod");
            }
        }

        /// <summary>
        /// comboBox s nabídkou firem
        /// </summary>
        void cb_Objednatel()
        {
            // Clearing first keeps repeated calls from duplicating entries.
            cbObjednatel.Items.Clear();
            string str_cb0;
            if (RoleFirmy.TypFirmy() == TYP_FIRMY.DODAVATEL)
                str_cb0 = StringResource.GetString("str_cbAllDodavatel");
            else
                str_cb0 = StringResource.GetString("str_cbAllObjednatel");
            // This leading entry sits at index 0, which is why NaplnTabulku subtracts one before
            // indexing ds_investor.
            cbObjednatel.Items.Add(str_cb0);
            cbObjednatel.Text = str_cb0;

            // A null dataset, one with no tables or an empty first table leaves only the leading
            // entry.
            if (ds_investor != null)
                if (ds_investor.Tables.Count > 0)
                    if (ds_investor.Tables[0].Rows.Count > 0)
                        foreach (DataRow item in ds_investor.Tables[0].Rows)
                        {
                            cbObjednatel.Items.Add(item["znacka"].ToString().Trim() + " - " + item["nazev"].ToString().Trim());
                        }
            // Always true here because the leading entry was added, so index 0 is selected.
            if (cbObjednatel.Items.Count > 0)
                cbObjednatel.SelectedIndex = 0;
        }
        #endregion

        #region Parametry sestavy

        /// <summary>
        /// Vrací tabulku dat s parametry sestavy
        /// </summary>
        /// <returns>Tabulka se jménem "Parametry" ve formátu<br/>
        /// Nazev-----------------------Typ-------Popis<br/>
        /// datum-----------------------string----Tisk sloupce datum<br/>
        /// cas-------------------------string----Tisk sloupce čas<br/>
        /// mena------------------------string----Tisk sloupce měna<br/>
        /// firma-----------------------string----Tisk sloupce firma<br/>
        /// typ_dodavatele--------------int-------Typ dodavatele<br/>
        /// typ_firmy-------------------int-------Typ firmy<br/>
        /// rezim_firmy-----------------int-------Režim firmy<br/>
        /// mesic-----------------------string----Číselná reprezentace měsíce v roce<br/>
        /// rok-------------------------string----Rok<br/>
        /// dodavatel-------------------int-------Kód zhotovitele<br/>
        /// TORLADOR-------------------------bool------TORLADOR<br/>
        /// </returns>
        /// <see cref="AspeSdilene.Enums.TYP_FIRMY">Typ firmy</see>
        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }
        private DataTable NaplnTabulku()
        {
            DataTable table = new DataTable("Parametry");
            table.Columns.Add("datum", typeof(string));
            table.Columns.Add("cas", typeof(string));
            table.Columns.Add("mena", typeof(string));
            table.Columns.Add("firma", typeof(string));
            table.Columns.Add("typ_dodavatele", typeof(Int32));
            table.Columns.Add("typ_firmy", typeof(Int32));
            table.Columns.Add("rezim_firmy", typeof(Int32));
            table.Columns.Add("mesic", typeof(string));
            table.Columns.Add("rok", typeof(string));
            table.Columns.Add("dodavatel", typeof(Int32));
            table.Columns.Add("TORLADOR", typeof(bool));

            DataRow row = table.NewRow();
            row["datum"] = chbDatum.Checked.ToString();
            row["cas"] = chbCas.Checked.ToString();
            row["mena"] = chbMena.Checked.ToString();
            // The firma column is always "False"; no control sets it.
            row["firma"] = false.ToString();
            // Both stay 0 if no radio button in a group is checked; the designer checks the Tag
            // "1" button in each group.
            Int32 dodavatel = 0, zhotovitel = 0;
            try
            {

            // If more than one button were checked, the last one in Controls order would win; the
            // string Tag "3", for example, gives 3.
            foreach (Control control in gbHlavicka_Dod.Controls)
                if (control is RadioButton && ((RadioButton)control).Checked)
                {
                    dodavatel = Convert.ToInt32(((RadioButton)control).Tag);
                }

            foreach (Control control in this.gbZahlavi_Dod.Controls)
                if (control is RadioButton && ((RadioButton)control).Checked)
                {
                    zhotovitel = Convert.ToInt32(((RadioButton)control).Tag);
                }
            }
            catch (InvalidCastException) { MessageBox.Show(StringResource.GetString("strRBTagMustBeTypeOfInt")); }

            row["typ_dodavatele"] = dodavatel;
            row["typ_firmy"] = zhotovitel;
            row["rezim_firmy"] = (Int32)rezim_firmy;
            // Example: index 3 picks row 2 of ds_investor's first table and stores its "kod";
            // index 0 (the leading entry) leaves dodavatel as DBNull.
            Int32 cb_objednatel_index = cbObjednatel.SelectedIndex;
            // For elements that are not variants, mesic, rok and dodavatel stay DBNull in the
            // returned row.
            if (prvek is AspeServer.Interface.IVarianta)
            {
                // Month and year are stored as strings, e.g. 9 and "2014", not as a date.
                row["mesic"] = System.Convert.ToString(monthPicker1.Value.Month);
                row["rok"] = System.Convert.ToString(monthPicker1.Value.Year);
                if (cb_objednatel_index > 0)
                {
                    --cb_objednatel_index;
                    row["dodavatel"] = ds_investor.Tables[0].Rows[cb_objednatel_index]["kod"];
                }
            }
            // Read from the shared static at the moment the table is built, not cached.
            row["TORLADOR"] = Tools.SdileneObjekty.ModulASPESpravce.TORLADOR;
            table.Rows.Add(row);

            return table;
        }
        /// <summary>
        /// Jestli se smí tisk sestavy spustit
        /// </summary>
        /// <returns>true, pokud je zadán rok</returns>
        public bool PovolTisk()
        {
            // Reset on every call so that an earlier failure does not keep TextChyby reporting a
            // missing year.
            rok = true;
            try
            {
                // The try also covers reading monthPicker1.Value; any exception there marks the
                // year as missing and blocks printing.
                Convert.ToInt32(this.monthPicker1.Value.Year);
            }
            catch
            {
                rok = false;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Vrací hlášku pro toLog při nepovoleném tisku sestavy
        /// </summary>
        public string TextChyby
        {
            get
            {
                // Returns a resource key, not display text; the caller must resolve it.
                if (!rok)
                    return "strNeniZadRok";

                return "strNejsouParametry";
            }
        }
        /// <summary>
        /// Vrací prvek, pro který se má nastavit právo na tisk
        /// </summary>
        public AspeServer.Interface.IPrvek VratPrvek { get { return null; } }
        #endregion

        /// <summary>
        /// Shared by the two key handlers: KeyDown sets it and the KeyPress that follows for the
        /// same key reads it.
        /// </summary>
        bool nonNumberEntered = false;

        #region Události prvků

        /// <summary>
        /// textBox pro rok povoluje vstup pouze kladných celých čísel
        /// </summary>
        private void tbRok_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
            // Top-row digits, numpad digits and Backspace pass; anything else, e.g. Keys.A or a
            // minus sign, is flagged.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                    if (e.KeyCode != Keys.Back)
                        nonNumberEntered = true;
        }
        /// <summary>
        /// textBox pro rok povoluje vstup pouze kladných celých čísel
        /// </summary>
        private void tbRok_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the event handled stops the character from reaching the text.
            if (nonNumberEntered == true)
                // Stop the character from being entered into the control since it is non-numerical.
                e.Handled = true;
        }
        #endregion
    }
}
