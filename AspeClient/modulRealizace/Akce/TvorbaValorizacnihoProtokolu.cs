/*
 * Wizard dialog that creates indexation protocols for the current variant from an investor, a
 * period and a percentage chosen by the user. Load reads the variant's investors, fills the combo
 * box and proposes a period. Next on page 0 checks the input and asks the server for the investor
 * and tax-mode rows, which page 1 lists. Each entry to page 2 takes the next of those rows, loads
 * its objects with their drawn amounts and computes a per-object amount. Page 3 collects the issue
 * date and mark, and Finish saves one protocol. Fields such as poradi_investora, k_investor,
 * DateOd, DateDo and Prenes_DPH carry state from page to page, so the handlers rely on the pages
 * being visited in wizard order.
 */
namespace AspeClient.modulRealizace.Akce
{
	using System;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using System.Collections;
	using C1.Win.C1FlexGrid;
    using AspeClient.Tools;
    using AspeClient.SdileneCtrls.TextBoxs;

	/// <summary>
	/// Derives from AspeBaseForm. The errorProvider, helpProvider and toolTip used in
	/// InitializeComponent are not declared in this class, so they come from the base form.
	/// </summary>
	public class TvorbaValorizacnihoProtokolu : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Final wizard page, at index 3, holding the issue date picker and the protocol mark box.
		/// </summary>
		private Crownwood.Magic.Controls.WizardPage wizardPage3;
		/// <summary>
		/// Issue date entered on the last page. It is reset to the current time on each visit and
		/// saved as datum_valor_vyprac, not as the header's vystaveni.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dTPVystaveni;
		/// <summary>
		/// Mark of the new protocol. It is emptied on each visit to the last page and saved trimmed
		/// into the header's znacka column.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tBZnackaZP;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Object grid page, at index 2 in the wizard even though it is named wizardPage2.
		/// </summary>
		private Crownwood.Magic.Controls.WizardPage wizardPage2;
		/// <summary>
		/// Grid on page 2, bound to dsZobrazeniObjektu. Its column layout is saved after every move
		/// or resize, and its percentage and amount cells recalculate each other after an edit.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid c1FGRozpisValorizaci;
		/// <summary>
		/// Opens the bulk percentage dialog for the objects on page 2.
		/// </summary>
		private System.Windows.Forms.Button button4;
		/// <summary>
		/// Investor/tax list page, at index 1 in the wizard. Its place in the page list comes from
		/// the AddRange order, not from its name.
		/// </summary>
		private Crownwood.Magic.Controls.WizardPage wizardPage4;
		/// <summary>
		/// Grid on page 1, bound to dsRozpisInvHR. Only its procento column is left editable, so
		/// the user can change the percentage of each investor/tax row.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid c1RozpisInv;
		/// <summary>
		/// First wizard page, at index 0, where the investor, period and percentage are entered.
		/// </summary>
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		/// <summary>
		/// Indexation percentage typed as a decimal. Zero or an empty value blocks Next on page 0.
		/// </summary>
		private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbProcentoValorizace;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Unlocks the two period pickers so the proposed period can be changed by hand.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		/// <summary>
		/// End of the indexation period. Its value becomes DateDo, which decides the header's month
		/// and year and the period columns of the object rows.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDo;
		/// <summary>
		/// Start of the indexation period. Its value becomes DateOd, which is saved as the start
		/// date of the protocol.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker datpOd;
		/// <summary>
		/// Investor choice. The item order is built by NacteniInvestora and decoded by index in
		/// cbInvestor_SelectedIndexChanged.
		/// </summary>
		private System.Windows.Forms.ComboBox cbInvestor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

	    //Konstanty 
        private int typ_obdobi_valorizace = 0;
        /// <summary>
        /// Index into dsVsechnyObdobiZaInvestora. ZmenaInvestora only ever adds one row, so this
        /// must stay 0.
        /// </summary>
        private int k_obdobi = 0;
        /// <summary>
        /// -1 means nothing chosen yet, and NextClick refuses to go on. 0 stands for "all
        /// investors" or "no distinction between investors".
        /// </summary>
        private int k_investor = -1;
        /// <summary>
        /// True only when the extra "bez rozlišení investorů" item is selected. In that case the
        /// investor is taken from the building, not from the variant.
        /// </summary>
        private bool GrupovatPodleZnacky = false;
        /// <summary>
        /// True when dsRozpisInvHR has more than one row. Finish then loops back to the object grid
        /// once per row instead of closing.
        /// </summary>
        private bool HromadnaTvorbaVZP = false;
        /// <summary>
        /// Number of decimals for amounts, read from "pc_des_celk_oc_pr_cerp"-style property
        /// pocet_des_celk_oc_pr_cerp each time the object grid is shown.
        /// </summary>
        private int zaokr = 0;
        /// <summary>
        /// Position in dsRozpisInvHR of the next investor/tax row to process. After page 2 is
        /// entered it points one past the current row, so the current row is poradi_investora - 1.
        /// </summary>
        private int poradi_investora = 0;
        /// <summary>
        /// Tax mode of the row being processed. It is written to the protocol header and used to
        /// look for existing protocols in the same period.
        /// </summary>
        private byte Prenes_DPH = 0;

        /// <summary>
        /// Owning tree control. It supplies the server module through _hlavni.modulRealizace, the
        /// variant through _var and dsTreeCache, and the contract through _zak. It also receives
        /// the code of the saved protocol. Only the constructor that takes it sets this field.
        /// </summary>
        private AspeClient.modulRealizace.Controls.StromCerpani hlavni;

	    //data
        private DateTime DatumUkonceni; //Z aktualni smlouvy

        /// <summary>
        /// Holds the single proposed period as "dd.MM.yyyy" strings. Those strings are later parsed
        /// back with Convert.ToDateTime.
        /// </summary>
        private DataSet dsVsechnyObdobiZaInvestora;
        /// <summary>
        /// Investors found on the variant's protocols, with the columns kod, znacka and nazev.
        /// Their row order fixes the combo item order.
        /// </summary>
        private DataSet dsInvestory;
        /// <summary>
        /// Result of the last-period query. Only row 0 and its datum_od and zeVZP columns are read.
        /// </summary>
        private DataSet dsObdobi;
        /// <summary>
        /// One row per investor and tax mode to be processed, with k_investor, prenes_DPH and the
        /// added procento column. Its row count decides between single and batch mode.
        /// </summary>
        private DataSet dsRozpisInvHR;
        /// <summary>
        /// Period start used for the saved protocol. It is read from the picker on Next and again
        /// on each entry to the object grid.
        /// </summary>
        private DateTime DateOd;
        /// <summary>
        /// Period end. The header's month and year and the object rows' year, quarter, half-year or
        /// month are all taken from it.
        /// </summary>
        private DateTime DateDo;
        /// <summary>
        /// Object rows shown on page 2 and written by TvorbaZP. Only kod and procento of each row
        /// are saved.
        /// </summary>
        private DataSet dsZobrazeniObjektu;
        /// <summary>
        /// Server rows for the current investor, holding each object's drawn amount in cerpano.
        /// Every percentage and amount recalculation looks its rows up by kod.
        /// </summary>
        private DataSet dsRozpis;
        private DataSet dsRozpisInv;
        /// <summary>
        /// Code-to-label map of investors. Its keys must be equal to the k_investor values of
        /// dsRozpisInvHR, because those values are used to index it for subtitles and messages.
        /// </summary>
        private System.Collections.Hashtable htPartneri;
        
        //konfigurace gridu
        private bool nacitaSeKonfigurace = false;
        /// <summary>
        /// Raw layout object returned by the configuration store. It is treated as an ArrayList of
        /// SloupecGridu.
        /// </summary>
        private object obj_konfig = null;
        /// <summary>
        /// True after NactiConfiguraciGridu has built the grid columns from a saved layout.
        /// NastavKonfigTabulky then skips its default captions.
        /// </summary>
        private bool ConfigSucc = false;

		/// <summary>
		/// Wizard that drives the whole dialog. Its page order is set in InitializeComponent, and
		/// its Next, Back, Finish, Cancel and SelectionChanged events are handled in this class.
		/// </summary>
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Parameterless constructor. It leaves hlavni unset, while Load and later steps read
		/// hlavni.
		/// </summary>
		public TvorbaValorizacnihoProtokolu()
		{
			// Creates the wizard and its pages, so it has to run before the tab pages below are
			// touched.
			InitializeComponent();
            ((Control)this.wizardControl1.TabControl.TabPages[0]).Dock = DockStyle.Fill;
            ((Control)this.wizardControl1.TabControl.TabPages[0]).Padding = new Padding(16);
            ((Control)this.wizardControl1.TabControl.TabPages[1]).Dock = DockStyle.Fill;
            ((Control)this.wizardControl1.TabControl.TabPages[1]).Padding = new Padding(16);
            ((Control)this.wizardControl1.TabControl.TabPages[2]).Dock = DockStyle.Fill;
            ((Control)this.wizardControl1.TabControl.TabPages[2]).Padding = new Padding(16);
            ((Control)this.wizardControl1.TabControl.TabPages[3]).Dock = DockStyle.Fill;
		}

        /// <summary>
        /// Constructor used with an owning tree control. It docks the four tab pages and pads the
        /// first three by 16 pixels.
        /// </summary>
        public TvorbaValorizacnihoProtokolu(AspeClient.modulRealizace.Controls.StromCerpani _hlavni)
        {
            InitializeComponent();
            ((Control)this.wizardControl1.TabControl.TabPages[0]).Dock = DockStyle.Fill;
            ((Control)this.wizardControl1.TabControl.TabPages[0]).Padding = new Padding(16);
            ((Control)this.wizardControl1.TabControl.TabPages[1]).Dock = DockStyle.Fill;
            ((Control)this.wizardControl1.TabControl.TabPages[1]).Padding = new Padding(16);
            ((Control)this.wizardControl1.TabControl.TabPages[2]).Dock = DockStyle.Fill;
            ((Control)this.wizardControl1.TabControl.TabPages[2]).Padding = new Padding(16);
            ((Control)this.wizardControl1.TabControl.TabPages[3]).Dock = DockStyle.Fill;
            // Every server call and every contract or variant read in this form goes through this
            // reference.
            this.hlavni = _hlavni;
        }

        #region +++ Pomocne funkce +++

        /// <summary>
        /// Must run before the first ZmenaInvestora call, which clears and refills this table.
        /// NacteniInvestora triggers that call through SelectedIndex.
        /// </summary>
        private void InitVlastnichPromennych()
        {
            // A fresh DataSet, so any earlier period rows are dropped.
            dsVsechnyObdobiZaInvestora = new DataSet();
            dsVsechnyObdobiZaInvestora.Tables.Add();
            // Stored as text because ZmenaInvestora builds the dates as "day.month.year" strings.
            dsVsechnyObdobiZaInvestora.Tables[0].Columns.Add("datum_od", typeof(string));
            dsVsechnyObdobiZaInvestora.Tables[0].Columns.Add("datum_do", typeof(string));
        }

        /// <summary>
        /// Fills the combo box in a fixed order: item 0 "all investors", then item 1 "no
        /// distinction" only when LANTABEX is set and the company type is not TDS, then one item per
        /// row of dsInvestory. cbInvestor_SelectedIndexChanged depends on this offset of 1 or 2.
        /// With no investors the form is closed with Cancel, and the message tells whether the
        /// variant has any protocols at all.
        /// </summary>
        private void NacteniInvestora()
        {
            try
            {
                // Clearing the items without touching the selection, so no change event is
                // expected from this line.
                this.cbInvestor.Items.Clear();
                if (dsInvestory.Tables[0].Rows.Count > 0)
                {
                    // The label shows the number of investors, for example "(3)" when dsInvestory
                    // has three rows.
                    this.cbInvestor.Items.Add("za všechny investory (" + dsInvestory.Tables[0].Rows.Count + ")");
                    // This condition must match the one in cbInvestor_SelectedIndexChanged.
                    // Otherwise the index offset used there points at the wrong investor.
                    if (SdileneObjekty.ModulASPESpravce.LANTABEX && SdileneObjekty.ModulASPESpravce.TypFirmy != AspeSdilene.Enums.TYP_FIRMY.TDS)
                    {
                        this.cbInvestor.Items.Add("bez rozlišení investorů");
                    }
                    // Each row becomes "mark - name" with trimmed parts, in the row order of
                    // dsInvestory.
                    foreach (DataRow rowInvestor in dsInvestory.Tables[0].Rows)
                    {
                        this.cbInvestor.Items.Add(rowInvestor["znacka"].ToString().Trim() + " - " + rowInvestor["nazev"].ToString().Trim());
                    }
                }
                else
                {
                    // Chooses which warning to show. Either protocols exist but carry no
                    // investors, or there are no protocols to index at all.
                    if (this.hlavni._hlavni.modulRealizace.VratPocetZPVarianty(this.hlavni._var.KodRStrom, false) > 0)
                    {
                        // Protocols exist on the variant, but none of them has an investor.
                        MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strNejsouInvestorynaZP"), AspeClient.modulRealizace.Controls.StringResource.GetString("strUpoyorneni"));
                    }
                    else
                    {
                        // The variant has no protocols at all.
                        MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strNejsouZPProValor"), AspeClient.modulRealizace.Controls.StringResource.GetString("strUpoyorneni"));
                    }
                    // Closing from inside Load ends the dialog with Cancel before it can be used.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                // Stays false only when no investor was found, and then no period is proposed.
                if (this.cbInvestor.Items.Count > 0)
                {
                    // Setting the index raises cbInvestor_SelectedIndexChanged, which calculates
                    // the first proposed period.
                    this.cbInvestor.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
                // Any failure while filling the list, such as a missing table, gets the same
                // message as an empty variant and ends the dialog with Cancel.
                MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strNejsouZPProValor"), AspeClient.modulRealizace.Controls.StringResource.GetString("strUpoyorneni"));
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Proposes the indexation period from the last indexation protocol of the investor. If
        /// that protocol did not come from a protocol from VZP, the period containing its start
        /// date is proposed. Otherwise the period after it is proposed. Example, quarterly, last
        /// datum_od 15.05.2023: the first case gives 01.04.2023–30.06.2023, the second gives
        /// 01.07.2023–30.09.2023. With no data or an unreadable date, today is used as the start.
        /// </summary>
        private void ZmenaInvestora(int k_investor)
        {
            // Last indexation protocol for the variant and investor. With k_investor 0 ("all
            // investors" or "no distinction") code 0 is passed to the server.
            dsObdobi = hlavni._hlavni.modulRealizace.VratPosledniObdobiValorProt(hlavni._var.KodVety,k_investor);
            System.DateTime dtObdobiOd;
            // Whether the last protocol came from a protocol from VZP. It selects between the
            // period containing the last start and the period after it.
            bool bZeVZP;
            try
            {
                // A missing row or a DBNull date throws here and lands in the catch below.
                dtObdobiOd = Convert.ToDateTime(dsObdobi.Tables[0].Rows[0]["datum_od"]);
                // The flag is compared as trimmed text equal to "true", so any other spelling
                // counts as false.
                if (dsObdobi.Tables[0].Rows[0]["zeVZP"].ToString().Trim() == "true") bZeVZP = true; else bZeVZP = false;
            }
            catch
            {
                // Falls back to the current date, so the proposal becomes the period containing
                // today.
                dtObdobiOd = DateTime.Today;
                bZeVZP = false;
            }
            // Only one period row ever exists. The reassignments of dtObdobiOd below do not reach
            // that row.
            dsVsechnyObdobiZaInvestora.Tables[0].Rows.Clear();
            if (bZeVZP == false)
            {
                // The row is added first and filled afterwards. Both columns stay empty only when
                // the period type matches no case.
                DataRow row = dsVsechnyObdobiZaInvestora.Tables[0].NewRow();
                dsVsechnyObdobiZaInvestora.Tables[0].Rows.Add(row);
                switch (this.typ_obdobi_valorizace)
                {
                    // Example: 15.02.2024 gives "01.2.2024" to "29.2.2024", because DaysInMonth
                    // counts the leap day.
                    case (int)TypValorizace.Mesicni: //mesicni
                        // Month and year are not zero-padded, for example "01.3.2024". The text is
                        // read back through Convert.ToDateTime with the current culture.
                        row["datum_od"] = "01." + dtObdobiOd.Month + "." + dtObdobiOd.Year;
                        row["datum_do"] = DateTime.DaysInMonth(dtObdobiOd.Year, dtObdobiOd.Month) + "." + dtObdobiOd.Month + "." + dtObdobiOd.Year;
                        if (dtObdobiOd.Month < 12)
                        {
                            dtObdobiOd = Convert.ToDateTime("01." + dtObdobiOd.Month + "." + dtObdobiOd.Year);
                        }
                        else
                        {
                            dtObdobiOd = Convert.ToDateTime("01.01." + Convert.ToString(dtObdobiOd.Year + 1));
                        }
                        break;
                    // Quarter containing the last start. Example: 20.11.2023 gives
                    // 01.10.2023–31.12.2023.
                    case (int)TypValorizace.Kvartalni: //kvartalni
                        switch (dtObdobiOd.Month)
                        {
                            case 1:
                            case 2:
                            case 3:
                                row["datum_od"] = "01.01." + dtObdobiOd.Year;
                                row["datum_do"] = "31.03." + dtObdobiOd.Year;
                                dtObdobiOd = Convert.ToDateTime("01.04." + dtObdobiOd.Year);
                                break;
                            case 4:
                            case 5:
                            case 6:
                                row["datum_od"] = "01.04." + dtObdobiOd.Year;
                                row["datum_do"] = "30.06." + dtObdobiOd.Year;
                                dtObdobiOd = Convert.ToDateTime("01.07." + dtObdobiOd.Year);
                                break;
                            case 7:
                            case 8:
                            case 9:
                                row["datum_od"] = "01.07." + dtObdobiOd.Year;
                                row["datum_do"] = "30.09." + dtObdobiOd.Year;
                                dtObdobiOd = Convert.ToDateTime("01.10." + dtObdobiOd.Year);
                                break;
                            case 10:
                            case 11:
                            case 12:
                                row["datum_od"] = "01.10." + dtObdobiOd.Year;
                                row["datum_do"] = "31.12." + dtObdobiOd.Year;
                                dtObdobiOd = Convert.ToDateTime("01.01." + Convert.ToString(dtObdobiOd.Year + 1));
                                break;
                        }
                        break;
                    // Half-year containing the last start. Months 1 to 6 give the first half and
                    // months 7 to 12 the second. Example: 15.03.2024 gives 01.01.2024–30.06.2024.
                    case (int)TypValorizace.Pulrocni: //pulroci
                        if (dtObdobiOd.Month < 7)
                        {
                            row["datum_od"] = "01.01." + dtObdobiOd.Year;
                            row["datum_do"] = "30.06." + dtObdobiOd.Year;
                            dtObdobiOd = Convert.ToDateTime("01.07." + dtObdobiOd.Year);
                        }
                        else
                        {
                            row["datum_od"] = "01.07." + dtObdobiOd.Year;
                            row["datum_do"] = "31.12." + dtObdobiOd.Year;
                            dtObdobiOd = Convert.ToDateTime("01.01." + Convert.ToString(dtObdobiOd.Year + 1));
                        }
                        break;
                    // Calendar year of the last start. Example: 15.05.2023 gives
                    // 01.01.2023–31.12.2023.
                    case (int)TypValorizace.Rocni: //rocni
                        row["datum_od"] = "01.01." + dtObdobiOd.Year;
                        row["datum_do"] = "31.12." + dtObdobiOd.Year;
                        dtObdobiOd = Convert.ToDateTime("01.01." + Convert.ToString(dtObdobiOd.Year + 1));
                        break;
                }
            }
            else
            {
                // After a protocol from VZP the period following the last one is proposed, so the
                // next protocol does not repeat that period.
                DataRow row = dsVsechnyObdobiZaInvestora.Tables[0].NewRow();
                dsVsechnyObdobiZaInvestora.Tables[0].Rows.Add(row);
                switch (this.typ_obdobi_valorizace)
                {
                    case (int)TypValorizace.Mesicni: //mesicni
                        if (dtObdobiOd.Month < 12)
                        {
                            // Next month within the same year, for example last start 10.05.2024
                            // gives 01.06.2024–30.06.2024. December is handled below by rolling
                            // into January of the next year.
                            row["datum_od"] = "01." + Convert.ToString(dtObdobiOd.Month + 1) + "." + dtObdobiOd.Year;
                            // DaysInMonth is asked for the following month. Example: a January
                            // 2024 start gives 29 days for February.
                            row["datum_do"] = DateTime.DaysInMonth(dtObdobiOd.Year, dtObdobiOd.Month + 1) + "." + Convert.ToString(dtObdobiOd.Month + 1) + "." + dtObdobiOd.Year;
                            dtObdobiOd = Convert.ToDateTime("01." + dtObdobiOd.Month + "." + dtObdobiOd.Year);
                        }
                        else
                        {
                            // A December start rolls into January of the next year. Example:
                            // 05.12.2023 gives 01.01.2024–31.01.2024.
                            row["datum_od"] = "01.01." + Convert.ToString(dtObdobiOd.Year + 1);
                            row["datum_do"] = "31.01." + Convert.ToString(dtObdobiOd.Year + 1);
                            dtObdobiOd = Convert.ToDateTime("01.01." + Convert.ToString(dtObdobiOd.Year + 1));
                        }
                        break;
                    // Quarter after the one containing the last start. Example: 20.02.2024 gives
                    // 01.04.2024–30.06.2024.
                    case (int)TypValorizace.Kvartalni: //kvartalni
                        switch (dtObdobiOd.Month)
                        {
                            case 1:
                            case 2:
                            case 3:
                                row["datum_od"] = "01.04." + dtObdobiOd.Year;
                                row["datum_do"] = "30.06." + dtObdobiOd.Year;
                                dtObdobiOd = Convert.ToDateTime("01.07." + dtObdobiOd.Year);
                                break;
                            case 4:
                            case 5:
                            case 6:
                                row["datum_od"] = "01.07." + dtObdobiOd.Year;
                                row["datum_do"] = "30.09." + dtObdobiOd.Year;
                                dtObdobiOd = Convert.ToDateTime("01.10." + dtObdobiOd.Year);
                                break;
                            case 7:
                            case 8:
                            case 9:
                                row["datum_od"] = "01.10." + dtObdobiOd.Year;
                                row["datum_do"] = "31.12." + dtObdobiOd.Year;
                                dtObdobiOd = Convert.ToDateTime("01.01." + Convert.ToString(dtObdobiOd.Year + 1));
                                break;
                            case 10:
                            case 11:
                            case 12:
                                // Q4 rolls over to Q1 of the following year.
                                row["datum_od"] = "01.01." + Convert.ToString(dtObdobiOd.Year + 1);
                                row["datum_do"] = "31.03." + Convert.ToString(dtObdobiOd.Year + 1);
                                dtObdobiOd = Convert.ToDateTime("01.04." + dtObdobiOd.Year);
                                break;
                        }
                        break;
                    // Half-year after the one containing the last start. Example: 15.03.2024 gives
                    // 01.07.2024–31.12.2024.
                    case (int)TypValorizace.Pulrocni: //pulroci
                        if (dtObdobiOd.Month < 7)
                        {
                            row["datum_od"] = "01.07." + dtObdobiOd.Year;
                            row["datum_do"] = "31.12." + dtObdobiOd.Year;
                            dtObdobiOd = Convert.ToDateTime("01.01." + Convert.ToString(dtObdobiOd.Year + 1));
                        }
                        else
                        {
                            // The second half-year rolls over to the first half of the following
                            // year.
                            row["datum_od"] = "01.01." + Convert.ToString(dtObdobiOd.Year + 1);
                            row["datum_do"] = "30.06." + Convert.ToString(dtObdobiOd.Year + 1);
                            dtObdobiOd = Convert.ToDateTime("01.07." + dtObdobiOd.Year);
                        }
                        break;
                    // Year after the last start. Example: any date in 2023 gives
                    // 01.01.2024–31.12.2024.
                    case (int)TypValorizace.Rocni: //rocni
                        row["datum_od"] = "01.01." + Convert.ToString(dtObdobiOd.Year + 1);
                        row["datum_do"] = "31.12." + Convert.ToString(dtObdobiOd.Year + 1);
                        dtObdobiOd = Convert.ToDateTime("01.01." + Convert.ToString(dtObdobiOd.Year + 1));
                        break;
                }
            }

            // The pickers are enabled only while their values are set and are locked again
            // afterwards. Manual changes are possible only after checkBox1 is ticked, and ticking
            // it is reset here on every investor change.
            DataRow rw = dsVsechnyObdobiZaInvestora.Tables[0].Rows[k_obdobi];
            this.datpOd.Enabled = true;
            this.dtpDo.Enabled = true;
            // The stored "d.M.yyyy" text is parsed with the current culture before it reaches the
            // pickers.
            this.datpOd.Value = Convert.ToDateTime(rw["datum_od"]);
            this.dtpDo.Value = Convert.ToDateTime(rw["datum_do"]);
            this.datpOd.Enabled = false;
            this.dtpDo.Enabled = false;
            // Setting false when the box is already unticked raises no CheckedChanged, and the
            // pickers are already locked above.
            this.checkBox1.Checked = false;
        }

        #endregion

        #region +++ dispose, InitializeComponent +++
        
        /// <summary>
        /// Disposes the designer component container when called from Dispose(), then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. Most sizes and texts come from the form resources. WizardPages.AddRange
		/// fixes the page order as wizardPage1, wizardPage4, wizardPage2, wizardPage3, which are
		/// the indices 0 to 3 that the handlers test. This method also wires the grid, button,
		/// combo, checkbox and wizard events used below.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TvorbaValorizacnihoProtokolu));
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.dTPVystaveni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tBZnackaZP = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.c1FGRozpisValorizaci = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button4 = new System.Windows.Forms.Button();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.c1RozpisInv = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.tbProcentoValorizace = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dtpDo = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.datpOd = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.cbInvestor = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dTPVystaveni)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGRozpisValorizaci)).BeginInit();
            this.wizardPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1RozpisInv)).BeginInit();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbProcentoValorizace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datpOd)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.dTPVystaveni);
            this.wizardPage3.Controls.Add(this.tBZnackaZP);
            this.wizardPage3.Controls.Add(this.label7);
            this.wizardPage3.Controls.Add(this.label6);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // dTPVystaveni
            // 
            this.dTPVystaveni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dTPVystaveni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dTPVystaveni.Checked = true;
            this.dTPVystaveni.CustomFormat = null;
            resources.ApplyResources(this.dTPVystaveni, "dTPVystaveni");
            this.dTPVystaveni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dTPVystaveni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dTPVystaveni.Name = "dTPVystaveni";
            this.dTPVystaveni.NullValue = " ";
            this.dTPVystaveni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dTPVystaveni, ((bool)(resources.GetObject("dTPVystaveni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dTPVystaveni, resources.GetString("dTPVystaveni.ToolTipTitle"));
            this.dTPVystaveni.Value = new System.DateTime(2014, 11, 26, 10, 33, 55, 286);
            // 
            // tBZnackaZP
            // 
            this.tBZnackaZP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBZnackaZP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBZnackaZP.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBZnackaZP.EmptyORFull = true;
            resources.ApplyResources(this.tBZnackaZP, "tBZnackaZP");
            this.tBZnackaZP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBZnackaZP.MaxLength = 32767;
            this.tBZnackaZP.Multiline = false;
            this.tBZnackaZP.Name = "tBZnackaZP";
            this.tBZnackaZP.PasswordChar = '\0';
            this.tBZnackaZP.ReadOnly = false;
            this.tBZnackaZP.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tBZnackaZP, ((bool)(resources.GetObject("tBZnackaZP.ShowHelp"))));
            this.tBZnackaZP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBZnackaZP.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tBZnackaZP, resources.GetString("tBZnackaZP.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.c1FGRozpisValorizaci);
            this.wizardPage2.Controls.Add(this.button4);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // c1FGRozpisValorizaci
            // 
            resources.ApplyResources(this.c1FGRozpisValorizaci, "c1FGRozpisValorizaci");
            this.c1FGRozpisValorizaci.BackColor = System.Drawing.SystemColors.Window;
            this.c1FGRozpisValorizaci.ExtendLastCol = true;
            this.c1FGRozpisValorizaci.Name = "c1FGRozpisValorizaci";
            this.helpProvider.SetShowHelp(this.c1FGRozpisValorizaci, ((bool)(resources.GetObject("c1FGRozpisValorizaci.ShowHelp"))));
            this.c1FGRozpisValorizaci.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FGRozpisValorizaci.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FGRozpisValorizaci, resources.GetString("c1FGRozpisValorizaci.ToolTipTitle"));
            this.c1FGRozpisValorizaci.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FGRozpisValorizaci_AfterDragColumn);
            this.c1FGRozpisValorizaci.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRozpisValorizaci_AfterResizeColumn);
            this.c1FGRozpisValorizaci.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRozpisValorizaci_AfterEdit);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.c1RozpisInv);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // c1RozpisInv
            // 
            resources.ApplyResources(this.c1RozpisInv, "c1RozpisInv");
            this.c1RozpisInv.BackColor = System.Drawing.SystemColors.Window;
            this.c1RozpisInv.ExtendLastCol = true;
            this.c1RozpisInv.Name = "c1RozpisInv";
            this.helpProvider.SetShowHelp(this.c1RozpisInv, ((bool)(resources.GetObject("c1RozpisInv.ShowHelp"))));
            this.c1RozpisInv.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1RozpisInv.Styles"));
            this.toolTip.SetToolTipTitle(this.c1RozpisInv, resources.GetString("c1RozpisInv.ToolTipTitle"));
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.tbProcentoValorizace);
            this.wizardPage1.Controls.Add(this.label5);
            this.wizardPage1.Controls.Add(this.label4);
            this.wizardPage1.Controls.Add(this.checkBox1);
            this.wizardPage1.Controls.Add(this.dtpDo);
            this.wizardPage1.Controls.Add(this.datpOd);
            this.wizardPage1.Controls.Add(this.cbInvestor);
            this.wizardPage1.Controls.Add(this.label3);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.label2);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // tbProcentoValorizace
            // 
            this.tbProcentoValorizace.AcceptsTab = false;
            this.tbProcentoValorizace.AllowDbNull = true;
            this.tbProcentoValorizace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbProcentoValorizace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbProcentoValorizace.CaseSensitive = false;
            this.tbProcentoValorizace.CopyWithLiterals = true;
            this.tbProcentoValorizace.Culture = 0;
            this.tbProcentoValorizace.CurrentTimeZone = true;
            this.tbProcentoValorizace.CustomFormat = "";
            this.tbProcentoValorizace.DataSource = null;
            this.tbProcentoValorizace.DataType = typeof(decimal);
            this.tbProcentoValorizace.DateTimeInput = true;
            this.tbProcentoValorizace.EditMask = null;
            this.tbProcentoValorizace.EmptyAsNull = false;
            resources.ApplyResources(this.tbProcentoValorizace, "tbProcentoValorizace");
            this.tbProcentoValorizace.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbProcentoValorizace.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tbProcentoValorizace.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbProcentoValorizace.MaxLength = 32767;
            this.tbProcentoValorizace.Multiline = false;
            this.tbProcentoValorizace.Name = "tbProcentoValorizace";
            this.tbProcentoValorizace.NullText = "";
            this.tbProcentoValorizace.PasswordChar = '\0';
            this.tbProcentoValorizace.ReadOnly = false;
            this.tbProcentoValorizace.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbProcentoValorizace, ((bool)(resources.GetObject("tbProcentoValorizace.ShowHelp"))));
            this.tbProcentoValorizace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.tbProcentoValorizace, resources.GetString("tbProcentoValorizace.ToolTipTitle"));
            this.tbProcentoValorizace.TrimEnd = true;
            this.tbProcentoValorizace.TrimStart = false;
            this.tbProcentoValorizace.UserCultureOverride = true;
            this.tbProcentoValorizace.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbProcentoValorizace.WordWrap = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dtpDo
            // 
            this.dtpDo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDo.Checked = true;
            this.dtpDo.CustomFormat = null;
            resources.ApplyResources(this.dtpDo, "dtpDo");
            this.dtpDo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDo.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDo.Name = "dtpDo";
            this.dtpDo.NullValue = " ";
            this.dtpDo.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpDo, ((bool)(resources.GetObject("dtpDo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtpDo, resources.GetString("dtpDo.ToolTipTitle"));
            this.dtpDo.Value = new System.DateTime(2014, 11, 26, 10, 33, 55, 422);
            // 
            // datpOd
            // 
            this.datpOd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.datpOd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.datpOd.Checked = true;
            this.datpOd.CustomFormat = null;
            resources.ApplyResources(this.datpOd, "datpOd");
            this.datpOd.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.datpOd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.datpOd.Name = "datpOd";
            this.datpOd.NullValue = " ";
            this.datpOd.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.datpOd, ((bool)(resources.GetObject("datpOd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.datpOd, resources.GetString("datpOd.ToolTipTitle"));
            this.datpOd.Value = new System.DateTime(2014, 11, 26, 10, 33, 55, 436);
            // 
            // cbInvestor
            // 
            resources.ApplyResources(this.cbInvestor, "cbInvestor");
            this.cbInvestor.Name = "cbInvestor";
            this.helpProvider.SetShowHelp(this.cbInvestor, ((bool)(resources.GetObject("cbInvestor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbInvestor, resources.GetString("cbInvestor.ToolTipTitle"));
            this.cbInvestor.SelectedIndexChanged += new System.EventHandler(this.cbInvestor_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage4,
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "TvorbaValorizacnihoProtokolu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.TvorbaValorizacnihoProtokolu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dTPVystaveni)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FGRozpisValorizaci)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1RozpisInv)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbProcentoValorizace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datpOd)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
       
        //Vstup fomularei
        private void wizardControl1_Load(object sender, EventArgs e)
        {
            // Runs on the wizard control's Load event, separate from the form's Load, which reads
            // the same property again.
            try
            {
                // The stored value must match the TypValorizace numbers. An unreadable value
                // leaves the previous one, which is 0 (monthly) by default.
                this.typ_obdobi_valorizace = Convert.ToInt32(this.hlavni._zak.VratVlastnost("typ_obdobi_valorizace"));
            }
            catch { }
        }

        /// <summary>
        /// Maps the combo index to an investor code. This mapping must follow the item order built
        /// in NacteniInvestora. With the "no distinction" item present, rows start at index 2;
        /// without it they start at 1. Example: index 3 with the extra item means dsInvestory row
        /// 1.
        /// </summary>
        private void cbInvestor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "no distinction" item exists only under this condition, so investor rows start
            // at index 2 here and at index 1 in the other branch.
            if (SdileneObjekty.ModulASPESpravce.LANTABEX && SdileneObjekty.ModulASPESpravce.TypFirmy != AspeSdilene.Enums.TYP_FIRMY.TDS)
            {
                    // Reset on every change, so only selecting index 1 leaves grouping switched
                    // on.
                    GrupovatPodleZnacky = false;
                    if (this.cbInvestor.SelectedIndex > 1)
                    {
                        // The combo index minus the two leading items gives the dsInvestory row.
                        k_investor = Convert.ToInt32(dsInvestory.Tables[0].Rows[this.cbInvestor.SelectedIndex - 2]["kod"]);
                    }
                    else
                    {
                        k_investor = 0;
                        // "No distinction" uses code 0 here. NextClick later replaces it with the
                        // first investor of the building.
                        if (this.cbInvestor.SelectedIndex == 1) GrupovatPodleZnacky = true;

                    }
                    // Proposes a fresh period for the chosen investor, which also locks the
                    // pickers and unticks checkBox1.
                    ZmenaInvestora(k_investor);
            }
            else
            {
                // Without the "no distinction" item, grouping by mark is never on.
                GrupovatPodleZnacky = false;
                if (this.cbInvestor.SelectedIndex > 0)
                {
                    // Example: combo index 2 means dsInvestory row 1.
                    k_investor = Convert.ToInt32(dsInvestory.Tables[0].Rows[this.cbInvestor.SelectedIndex - 1]["kod"]);
                }
                else
                {
                    // Index 0, "all investors", is passed on as investor code 0.
                    k_investor = 0;
                }
                ZmenaInvestora(k_investor);
            }
        }

        /// <summary>
        /// On page 0 it validates the input and builds the investor/tax rows. On page 2 it stops
        /// the user when every amount is zero.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Page 0 is validated before leaving it. Setting e.Cancel keeps the wizard on the
            // current page.
            if (wizardControl1.SelectedIndex == 0)
            {
                // By default the labels come from the variant's investors.
                DataSet dsPartneri = dsInvestory;
                if (SdileneObjekty.ModulASPESpravce.LANTABEX && SdileneObjekty.ModulASPESpravce.TypFirmy != AspeSdilene.Enums.TYP_FIRMY.TDS)
                {
                    if (GrupovatPodleZnacky)
                    {
                        // When grouping by mark, the investors of the building are used. dsInvestory
                        // keeps the investors of the variant, so the combo box still matches its rows.
                        dsPartneri = hlavni._hlavni.modulRealizace.VratInvestoraStavby(hlavni._var.KodVety);
                        // A building without an investor blocks the step, because no investor code
                        // can be used.
                        if (dsPartneri.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strNaStavbeChybiInvestor"));

                            e.Cancel = true;
                            return;
                        }
                        else
                            { 
                                // The first investor row of the building is used as the investor
                                // code, so the k_investor check below passes.
                                k_investor = Convert.ToInt32(dsPartneri.Tables[0].Rows[0]["kod"]);
                            }
                    }
                }

                // A zero or empty percentage is refused, as is an investor that was never chosen.
                if (k_investor < 0 || 
                    AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.tbProcentoValorizace.Value) == 0)
                {
                    // Shown when no investor has been chosen or the percentage is zero or empty.
                    MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strNejsouUdajeValZP"), AspeClient.modulRealizace.Controls.StringResource.GetString("strUpoyorneni"));
                    e.Cancel = true;
                    return;
                }

                DateOd = Convert.ToDateTime(this.datpOd.Value);
                DateDo = Convert.ToDateTime(this.dtpDo.Value);
                // Equal start and end dates are accepted. Only a start after the end is refused.
                if (DateOd > DateDo)
                {
                    MessageBox.Show(this, AspeClient.modulRealizace.Controls.StringResource.GetString("strDatuODNemuzeBytVetsi"), "Aspe", MessageBoxButtons.OK);
                    e.Cancel = true;
                    return;
                }

                // Code to "mark-name" map. It serves as the DataMap of the investor column and as
                // the source of subtitles and messages. Duplicate codes are added once.
                htPartneri = new System.Collections.Hashtable(63);
                // Built from the building's investors when grouping, otherwise from the variant's
                // investors. The page-1 grid and all messages then use these labels.
                foreach (System.Data.DataRow item in dsPartneri.Tables[0].Rows)
                {
                    if (!htPartneri.Contains(item["kod"])) htPartneri.Add(item["kod"], item["znacka"].ToString().Trim() + "-" + item["nazev"].ToString().Trim());
                }

               // The server returns one row per investor and tax mode for the chosen period and
               // investor. An investor code of 0 stands for all investors of the variant.
               dsRozpisInvHR  = hlavni._hlavni.modulRealizace.VratTabulkuHromadneVytvVZP((int)hlavni.dsTreeCache.Tables["Varianta"].Rows[0]["kod"], DateOd, DateDo, k_investor,GrupovatPodleZnacky);

                    // Every investor/tax row starts with the page-0 percentage rounded to 3
                    // decimals, for example 2.34567 gives 2.346.
                    dsRozpisInvHR.Tables[0].Columns.Add("procento", typeof(decimal));

                    foreach (DataRow item in dsRozpisInvHR.Tables[0].Rows)
                    {
                        // Reads the control's Text, not its Value, so the typed text is converted
                        // again for every row.
                        item["procento"] = AspeShared.Dodatky.Znacky.Round5(AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.tbProcentoValorizace.Text), 3);
                    }

                // With more than one row the user reviews the list on page 1. With one row or
                // none, page 1 is skipped. The wizard's own step after this handler adds one more
                // index, so the next page is the object grid.
                if (dsRozpisInvHR != null && dsRozpisInvHR.Tables.Count > 0 && dsRozpisInvHR.Tables[0].Rows.Count > 1)
                {
                    // A new batch always starts from the first row.
                    poradi_investora= 0;
                    HromadnaTvorbaVZP = true;
                }
                else
                {
                    HromadnaTvorbaVZP = false;
                    // Moves to page 1 inside the handler. The wizard's own Next step then lands on
                    // page 2.
                    wizardControl1.SelectedIndex++;
                }
                
            }
            else if (wizardControl1.SelectedIndex == 2)
            {
                // dsZobrazeniObjektu is emptied when nothing can be created for this investor, so
                // this check also stops such a protocol from being saved.
                if (dsZobrazeniObjektu.Tables[0].Select("suma<>0").Length == 0)
                {
                    // Shown when the grid is empty or every amount is zero.
                    MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strNula"), AspeClient.modulRealizace.Controls.StringResource.GetString("strUpoyorneni"));
                    e.Cancel = true;
                    return;
                }
            }  
        }

        //posunuti na dalsi stranu
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            // The keys are bytes so that they match the byte values in the prenes_DPH column used
            // by the DataMap.
            if (wizardControl1.SelectedIndex == 1)
            {
                // Labels for the three tax modes stored in prenes_DPH, with the values 0, 1 and 2.
                System.Collections.Hashtable ht = new System.Collections.Hashtable(3);
                ht.Add((byte)0, AspeClient.modulRealizace.Controls.StringResource.GetString("strNeupl"));
                ht.Add((byte)1, AspeClient.modulRealizace.Controls.StringResource.GetString("strPlPrijemce"));
                ht.Add((byte)2, AspeClient.modulRealizace.Controls.StringResource.GetString("strPrenesDPH"));

                // Drops the previous binding and columns before the grid is bound to the new rows.
                c1RozpisInv.Clear();
                c1RozpisInv.DataSource = dsRozpisInvHR.Tables[0];
                // Hides the first column of the bound table.
                c1RozpisInv.Cols[0].Visible = false;
                c1RozpisInv.Cols["k_investor"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strZn");
                // The investor code is shown through htPartneri as "mark-name". A code missing
                // from the map has no label.
                c1RozpisInv.Cols["k_investor"].DataMap = htPartneri;
                c1RozpisInv.Cols["k_investor"].AllowEditing = false;
                c1RozpisInv.Cols["k_investor"].TextAlign = TextAlignEnum.LeftCenter;
                
                // Tax mode values are shown through the byte-keyed label map.
                c1RozpisInv.Cols["prenes_DPH"].DataMap = ht;
                c1RozpisInv.Cols["prenes_DPH"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strCapt");
                c1RozpisInv.Cols["prenes_DPH"].AllowEditing = false;
                c1RozpisInv.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;
                // Percentages show up to three decimals, matching the rounding applied when the
                // column is filled.
                c1RozpisInv.Cols["procento"].Width = 30;
                c1RozpisInv.Cols["procento"].Format = "### ##0.###";
          
                // Coming back to page 1 from the object grid moves the pointer back by one, so
                // that the same investor is shown again next time.
                if (poradi_investora > 0)
                {
                    // Keeps poradi_investora in step with the row shown next, because entering
                    // page 2 has already moved it past the current row.
                    poradi_investora --;
                }            
                
            }
            else if (wizardControl1.SelectedIndex == 2)
            {
                // Amounts on page 2 are rounded to this many decimals and shown with the same
                // number of decimals.
                object vlastnostZaokrZP = hlavni._zak.VratVlastnost("pocet_des_celk_oc_pr_cerp");
                zaokr = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(vlastnostZaokrZP);

                bool bOK = true;
                // Loads the object data for the current investor/tax row and then moves the
                // pointer on. When all rows are done, dsRozpis keeps its previous content.
                if (poradi_investora < dsRozpisInvHR.Tables[0].Rows.Count && bOK && dsRozpisInvHR.Tables[0].Rows.Count != 0)
                {

                    // The current investor/tax row. Its k_investor and prenes_DPH select the
                    // objects loaded below.
                    DataRow item = dsRozpisInvHR.Tables[0].Rows[poradi_investora];
                    k_investor =Convert.ToInt32(item["k_investor"]);

                    // Moved forward before loading, so everything below reads the current row as
                    // poradi_investora - 1.
                    poradi_investora++;
                    DataRow row = dsVsechnyObdobiZaInvestora.Tables[0].Rows[k_obdobi];
                    // The pickers are read again, so the period used for every investor in a batch
                    // is the one set on page 0.
                    DateOd = Convert.ToDateTime(this.datpOd.Value);
                    DateDo = Convert.ToDateTime(this.dtpDo.Value);

                    // The unboxing cast requires the column to hold byte values. Any other stored
                    // type throws InvalidCastException.
                    Prenes_DPH = (byte)item["prenes_DPH"];
                    // Loads the objects of this investor and tax mode with their drawn amounts in
                    // cerpano. The same grouping flag as on page 0 is passed.
                    dsRozpis = hlavni._hlavni.modulRealizace.VratDataProVytvoreniValorizacnehoZP((int)hlavni.dsTreeCache.Tables["Varianta"].Rows[0]["kod"], DateOd, DateDo, k_investor, (byte)item["prenes_DPH"],GrupovatPodleZnacky);

                         // The dates in the subtitle are not zero-padded. Example:
                         // 1.4.2024-30.6.2024.
                         wizardControl1.WizardPages[2].SubTitle = AspeClient.modulRealizace.Controls.StringResource.GetString("strPrvniCast") + htPartneri[dsRozpisInvHR.Tables[0].Rows[poradi_investora - 1]["k_investor"]].ToString() + AspeClient.modulRealizace.Controls.StringResource.GetString("strDruhaCast") + ((DateTime)datpOd.Value).Day.ToString() + "." + ((DateTime)datpOd.Value).Month.ToString() + "." + ((DateTime)datpOd.Value).Year.ToString() + "-" + ((DateTime)dtpDo.Value).Day.ToString() + "." + ((DateTime)dtpDo.Value).Month.ToString() + "." + ((DateTime)dtpDo.Value).Year.ToString();
                        // No objects for this investor leaves the grid empty, and NextClick on
                        // page 2 then refuses to continue.
                        if (dsRozpis.Tables[0].Rows.Count == 0)
                        {
                            bOK = true;
                            MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strNejsouDataVZP") + " " + htPartneri[dsRozpisInvHR.Tables[0].Rows[poradi_investora - 1]["k_investor"]].ToString(), AspeClient.modulRealizace.Controls.StringResource.GetString("strUpoyorneni"));
                        }
                        else
                        {
                            // If a protocol already exists for this investor, period and tax mode,
                            // the loaded rows are cleared. The grid then shows nothing and
                            // NextClick blocks the step.
                            int pocetv = hlavni._hlavni.modulRealizace.VratPocetValorZPVObdobi(hlavni._var.KodVety, k_investor, DateOd, DateDo, Prenes_DPH);

                            // No existing protocol, so the loaded objects are kept and shown.
                            if (pocetv == 0)
                            {
                                bOK = false;
                            }
                            else
                            {
                                bOK = true;
                                dsRozpis.Tables[0].Rows.Clear();
                                // AcceptChanges commits the removals, so the table is left empty
                                // with no pending deletions.
                                dsRozpis.Tables[0].AcceptChanges();
                                MessageBox.Show(string.Format(AspeClient.modulRealizace.Controls.StringResource.GetString("strExistVZP"), htPartneri[dsRozpisInvHR.Tables[0].Rows[poradi_investora - 1]["k_investor"]].ToString()), AspeClient.modulRealizace.Controls.StringResource.GetString("strUpoyorneni"));
                            }
                        }
               
                }

                // Rebuilt on every entry to page 2. Manual percentages from an earlier visit are
                // therefore lost.
                dsZobrazeniObjektu = new DataSet();
                // The table holds object identity, a single period column chosen by the period
                // type, the percentage and the computed amount.
                dsZobrazeniObjektu.Tables.Add();
                dsZobrazeniObjektu.Tables[0].Columns.Add("kod", typeof(int));
                dsZobrazeniObjektu.Tables[0].Columns.Add("znacka", typeof(string));
                dsZobrazeniObjektu.Tables[0].Columns.Add("nazev", typeof(string));
                dsZobrazeniObjektu.Tables[0].Columns.Add("rok", typeof(int));
                dsZobrazeniObjektu.Tables[0].Columns.Add("pulrok", typeof(int));
                dsZobrazeniObjektu.Tables[0].Columns.Add("kvartal", typeof(int));
                dsZobrazeniObjektu.Tables[0].Columns.Add("mesic", typeof(int));
                dsZobrazeniObjektu.Tables[0].Columns.Add("obdobiod", typeof(DateTime));
                dsZobrazeniObjektu.Tables[0].Columns.Add("obdobido", typeof(DateTime));
                dsZobrazeniObjektu.Tables[0].Columns.Add("procento", typeof(decimal));
                dsZobrazeniObjektu.Tables[0].Columns.Add("suma", typeof(decimal));
                // Empty or missing object data leaves the new table without rows.
                if (dsRozpis != null && dsRozpis.Tables.Count > 0 && dsRozpis.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow rojny in dsRozpis.Tables[0].Rows)
                    {
                        DataRow rowOb = dsZobrazeniObjektu.Tables[0].NewRow();
                        // The row is added before its values are set. Unset columns stay DBNull.
                        dsZobrazeniObjektu.Tables[0].Rows.Add(rowOb);
                        rowOb["kod"] = rojny["kod"];
                        rowOb["znacka"] = rojny["znacka"];
                        rowOb["nazev"] = rojny["nazev"];
                        // Every object starts with the percentage of the current investor/tax row,
                        // so a change made on page 1 reaches all of that investor's objects.
                        rowOb["procento"] = AspeShared.Dodatky.Znacky.Round5(AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dsRozpisInvHR.Tables[0].Rows[poradi_investora - 1]["procento"]), 3);
                        // Amount = percentage × drawn amount / 100, rounded to zaokr decimals.
                        // Example: 2.5 % of 100000 with zaokr 2 gives 2500.00.
                        rowOb["suma"] = AspeShared.Dodatky.Znacky.Round5((AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(rowOb["procento"])) * (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(rojny["cerpano"])) / 100, zaokr);
                        // Year, quarter, half-year or month are taken from the period end
                        // (DateDo). The remaining period columns stay empty.
                        rowOb["rok"] = DateDo.Year;
                        switch (this.typ_obdobi_valorizace)
                        {
                            // The month of the period end. Example: DateDo 31.05.2024 gives 5.
                            case (int)TvorbaValorizacnihoProtokolu.TypValorizace.Mesicni: //mesicni
                                rowOb["mesic"] = DateDo.Month;
                                break;
                            case (int)TvorbaValorizacnihoProtokolu.TypValorizace.Kvartalni: //kvartalni
                                // Quarter from month: 1–3 gives 1, 4–6 gives 2, 7–9 gives 3, 10–12
                                // gives 4. For example May gives 2.
                                int mesice = DateDo.Month;
                                if (mesice < 4)
                                {
                                    rowOb["kvartal"] = 1;
                                }
                                if (mesice > 3 && mesice < 7)
                                {
                                    rowOb["kvartal"] = 2;
                                }
                                if (mesice > 6 && mesice < 10)
                                {
                                    rowOb["kvartal"] = 3;
                                }
                                if (mesice > 9)
                                {
                                    rowOb["kvartal"] = 4;
                                }
                                break;
                            case (int)TvorbaValorizacnihoProtokolu.TypValorizace.Pulrocni: //pulroci
                                int mesicep = DateDo.Month;
                                // Months 1 to 6 give 1 and months 7 to 12 give 2. Example: DateDo
                                // 31.12.2024 gives 2.
                                if (mesicep < 7)
                                {
                                    rowOb["pulrok"] = 1;
                                }
                                else
                                {
                                    rowOb["pulrok"] = 2;
                                }
                                break;
                            // A yearly period fills only rok, which is set above.
                            case (int)TvorbaValorizacnihoProtokolu.TypValorizace.Rocni: //rocni
                                break;
                        }
                    }
                }

                // Old columns are removed so the grid takes its columns from the new table or from
                // the saved configuration.
                this.c1FGRozpisValorizaci.Cols.RemoveRange(0, c1FGRozpisValorizaci.Cols.Count);
                // Binding creates columns from the new table. A saved layout may replace them in
                // NastavKonfigTabulky.
                c1FGRozpisValorizaci.DataSource = dsZobrazeniObjektu.Tables[0];

                // Runs after binding because the saved layout and the default captions both refer
                // to the bound columns by name.
                NastavKonfigTabulky();
               
                

                // Finish and Back are disabled on the grid page. Leaving it is possible only
                // through Next, which checks the amounts.
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
            else if (wizardControl1.SelectedIndex == 3)
            {
                // Enabled first so that the new value is accepted.
                this.dTPVystaveni.Enabled = true;
                // The issue date resets to now and the mark is emptied each time the final page is
                // shown, for every investor in a batch.
                dTPVystaveni.Value = DateTime.Now;
                this.tBZnackaZP.Text = string.Empty;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                // Back is allowed again from page 3, and BackClick then moves poradi_investora
                // back.
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
            }
            // Finish stays off on the first page, so the form cannot be finished before a grid has
            // been built.
            if (this.wizardControl1.SelectedIndex == 0)
            {
                this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
        }

        /// <summary>
        /// Default captions and editable columns are applied only when no saved column layout
        /// exists. The number formats are applied in both cases.
        /// </summary>
        private void NastavKonfigTabulky()
        {
            NactiConfiguraciGridu();
            // Default captions and editing rights are applied only when no saved layout rebuilt
            // the columns.
            if (!ConfigSucc)
            {
                // The object code stays hidden, but it is kept because edits and the save look
                // objects up by kod.
                c1FGRozpisValorizaci.Cols["kod"].Visible = false;
                c1FGRozpisValorizaci.Cols["znacka"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strObject");
                c1FGRozpisValorizaci.Cols["znacka"].AllowEditing = false;
                c1FGRozpisValorizaci.Cols["nazev"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strPopisObjektu");
                c1FGRozpisValorizaci.Cols["nazev"].AllowEditing = false;
                c1FGRozpisValorizaci.Cols["rok"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strRokVelk");
                c1FGRozpisValorizaci.Cols["rok"].AllowEditing = false;
                c1FGRozpisValorizaci.Cols["kvartal"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strKvartal");
                c1FGRozpisValorizaci.Cols["kvartal"].AllowEditing = false;
                c1FGRozpisValorizaci.Cols["mesic"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strmesicVelk");
                c1FGRozpisValorizaci.Cols["mesic"].AllowEditing = false;
                c1FGRozpisValorizaci.Cols["pulrok"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strPulrok");
                c1FGRozpisValorizaci.Cols["pulrok"].AllowEditing = false;
                c1FGRozpisValorizaci.Cols["obdobiod"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strObdobiOd");
                c1FGRozpisValorizaci.Cols["obdobiod"].AllowEditing = false;
                c1FGRozpisValorizaci.Cols["obdobido"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strObdobiDO");
                c1FGRozpisValorizaci.Cols["obdobido"].AllowEditing = false;
                c1FGRozpisValorizaci.Cols["procento"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strProcento");
                // Only percentage and amount can be edited. AfterEdit keeps each one in step with
                // the other.
                c1FGRozpisValorizaci.Cols["procento"].AllowEditing = true;
                c1FGRozpisValorizaci.Cols["suma"].AllowEditing = true;
                c1FGRozpisValorizaci.Cols["suma"].Caption = AspeClient.modulRealizace.Controls.StringResource.GetString("strCastka");
            }

            // Format mask for amounts with zaokr decimals. For example zaokr 2 gives "### ### ###
            // ### ##0.00", and zaokr 0 leaves no decimal point.
            string mask = "### ### ### ### ##0";
            // With zaokr 0 no decimal point is added, so amounts show as whole numbers.
            if (this.zaokr > 0)
            {
                mask = mask + ".";
            }
            for (int i = 0; i < this.zaokr; i++)
            {
                mask = mask + "0";
            }

            // Example: zaokr 3 gives "### ### ### ### ##0.000".
            c1FGRozpisValorizaci.Cols["suma"].Format = mask;
            // Shows up to three decimals for percentages, matching the rounding used elsewhere.
            c1FGRozpisValorizaci.Cols["procento"].Format = "### ##0.###";
        }

        //Uzivatel je v posledni zalozce a ukoncil Tvoreni...
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            // Saves one protocol per pass. In a batch it returns to the grid page, which loads the
            // next investor, until all rows of dsRozpisInvHR are processed.
            TvorbaZP();

                // A batch continues until every investor/tax row has been saved.
                if (this.HromadnaTvorbaVZP)
                {
                    if (poradi_investora < dsRozpisInvHR.Tables[0].Rows.Count)
                    {
                        // Returning to the grid page loads the row that poradi_investora now
                        // points at.
                        wizardControl1.SelectedIndex = 2;

                    }
                    else
                    {                        
                        // The last protocol of the batch has been saved, so the dialog ends with
                        // OK.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                   
                    // Single mode saves one protocol and closes.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
        }

        //Uloznei dat
        private void TvorbaZP()
        {
            // Builds a header row and one row per object. The server links the objects to the new
            // header through the -1 codes.
            DataSet dsZapis = new DataSet();
            // Table names for the protocol header and its object rows. The server call receives
            // them in this order.
            dsZapis.Tables.Add("z_zjist_prot");
            dsZapis.Tables.Add("z_obj_valor");

            // Header columns. Most of them are filled from the contract properties requested
            // below.
            dsZapis.Tables[0].Columns.Add("kod", typeof(int));
            dsZapis.Tables[0].Columns.Add("znacka", typeof(string));
            dsZapis.Tables[0].Columns.Add("k_varianta", typeof(int));
            dsZapis.Tables[0].Columns.Add("vystaveni", typeof(DateTime));
            dsZapis.Tables[0].Columns.Add("mesic", typeof(string));
            dsZapis.Tables[0].Columns.Add("rok", typeof(string));
            dsZapis.Tables[0].Columns.Add("k_investor", typeof(int));
            dsZapis.Tables[0].Columns.Add("valor_vystaveni_od", typeof(DateTime));
            dsZapis.Tables[0].Columns.Add("valor_mesic_od", typeof(string));
            dsZapis.Tables[0].Columns.Add("valor_rok_od", typeof(string));

            dsZapis.Tables[0].Columns.Add("k_dodavatel", typeof(int));
            dsZapis.Tables[0].Columns.Add("misto_stavby", typeof(string));
            dsZapis.Tables[0].Columns.Add("okres", typeof(string));
            dsZapis.Tables[0].Columns.Add("smlouva", typeof(string));
            dsZapis.Tables[0].Columns.Add("ing_popis_f", typeof(string));
            dsZapis.Tables[0].Columns.Add("ing_stavby", typeof(string));
            dsZapis.Tables[0].Columns.Add("ing_funkce", typeof(string));
            dsZapis.Tables[0].Columns.Add("k_ing_st", typeof(int));
            dsZapis.Tables[0].Columns.Add("za_zhotovitele", typeof(string));
            dsZapis.Tables[0].Columns.Add("za_objednatele", typeof(string));
            dsZapis.Tables[0].Columns.Add("za_zhot_f", typeof(string));
            dsZapis.Tables[0].Columns.Add("za_obje_f", typeof(string));
            dsZapis.Tables[0].Columns.Add("za_zhotov2", typeof(string));
            dsZapis.Tables[0].Columns.Add("za_objedn2", typeof(string));
            dsZapis.Tables[0].Columns.Add("za_zhot_f2", typeof(string));
            dsZapis.Tables[0].Columns.Add("za_obje_f2", typeof(string));
            dsZapis.Tables[0].Columns.Add("kde", typeof(string));
            dsZapis.Tables[0].Columns.Add("k_provadi", typeof(int));
            dsZapis.Tables[0].Columns.Add("smlouva_objednatel", typeof(string));

            dsZapis.Tables[0].Columns.Add("datum_valor_vyprac", typeof(DateTime));
            // Protocol type, validity flag, tax mode and the no-distinction flag follow the header
            // data.
            dsZapis.Tables[0].Columns.Add("typ_zp", typeof(int));
            dsZapis.Tables[0].Columns.Add("varOk", typeof(int));
            dsZapis.Tables[0].Columns.Add("prenes_DPH", typeof(byte));
            dsZapis.Tables[0].Columns.Add("nerozl_inv", typeof(int));
            //Zaznamy o objektech
            dsZapis.Tables[1].Columns.Add("kod", typeof(int));
            // Each object row refers to the header through k_zjist_protokol and stores only the
            // object code and percentage.
            dsZapis.Tables[1].Columns.Add("k_zjist_protokol", typeof(int));
            dsZapis.Tables[1].Columns.Add("k_objekt", typeof(int));
            dsZapis.Tables[1].Columns.Add("procento", typeof(decimal));

            // Contract properties requested for the header. Most of them are copied column by
            // column below.
            string[] strVlastnostiZP = { "kod", "misto_stavby", "okres", "smlouva", "smlouva_objednatel",
                                         "cerpani_dodatku", "k_dodavatel", "ing_popis_f", "ing_stavby", "ing_funkce", 
                                         "k_ing_st", "za_zhotov", "za_objedn", "za_zhot_f", "za_obje_f", 
                                         "za_zhotov2", "za_objedn2", "za_zhot_f2", "za_obje_f2", "kde", 
                                         "k_provadi" };

            // Contract properties copied into the header. Row 0 of the result is required.
            DataSet dsVsechnyVlastnostiZakazky = ((AspeServer.Interface.IPrvek)hlavni._zak).VratVlastnosti(strVlastnostiZP);


            //---------------------------------Hlavicka ZP ---------------------------------------

            DataRow hRow = dsZapis.Tables[0].NewRow();
            // The header is added before it is filled, so its unset columns stay DBNull.
            dsZapis.Tables[0].Rows.Add(hRow);

            hRow["kod"] = -1; //KOD PRI ZAKLADANI ValZP je vzdy -1, z duvodu jednoznacneni pri ukladani ObjektuValZP
            // The mark is trimmed and may be empty.
            hRow["znacka"] = tBZnackaZP.Text.Trim();
            // The variant code must be present. Otherwise saving stops with an exception before
            // the server is called.
            hRow["k_varianta"] = hlavni._var.KodVety;
            // The tax mode of the current investor/tax row, set when the grid page was loaded.
            hRow["prenes_DPH"] = this.Prenes_DPH;
            // Stores the boolean into an int column.
            hRow["nerozl_inv"] = GrupovatPodleZnacky;
            if (hRow["k_varianta"] != DBNull.Value && hRow["k_varianta"] != null)
                hRow["varOk"] = 1;
            else
                throw new Exception("Neznama k_varianta");

            // The issue date of the protocol is the period end. The date the user enters is stored
            // separately as datum_valor_vyprac.
            hRow["vystaveni"] = DateDo;
            // The picker value is cast straight to DateTime, so an empty picker value throws here.
            hRow["datum_valor_vyprac"] = (DateTime)this.dTPVystaveni.Value;
            // Month is stored as two-digit text, for example May gives "05".
            hRow["mesic"] = (DateDo.Month < 10 ? "0" + DateDo.Month.ToString() : DateDo.Month.ToString());
            // The year is written into a string column, for example "2024".
            hRow["rok"] = DateDo.Year;
            // The investor of the current row. When grouping by mark, this is the first investor
            // of the building.
            hRow["k_investor"] = k_investor;
            hRow["valor_vystaveni_od"] = DateOd;
            // Every protocol saved from this wizard has type 1.
            hRow["typ_zp"] = 1;
            // Row 0 of the contract properties must exist. An empty result throws
            // IndexOutOfRangeException.
            DataRow r = dsVsechnyVlastnostiZakazky.Tables[0].Rows[0];

            // The header row is new, so this column is always empty at this point and the supplier
            // is always copied from the contract.
            if (hRow["k_dodavatel"] ==DBNull.Value)
            {
            hRow["k_dodavatel"] = r["k_dodavatel"];
            }
            hRow["misto_stavby"] = r["misto_stavby"];
            hRow["okres"] = r["okres"];
            hRow["smlouva"] = r["smlouva"];
            hRow["smlouva_objednatel"] = r["smlouva_objednatel"];
            hRow["ing_popis_f"] = r["ing_popis_f"];
            hRow["ing_stavby"] = r["ing_stavby"];
            hRow["ing_funkce"] = r["ing_funkce"];
            hRow["k_ing_st"] = r["k_ing_st"];
            // The contract's za_zhotov and za_objedn are saved under the longer header names
            // za_zhotovitele and za_objednatele.
            hRow["za_zhotovitele"] = r["za_zhotov"];
            hRow["za_objednatele"] = r["za_objedn"];
            hRow["za_zhot_f"] = r["za_zhot_f"];
            hRow["za_obje_f"] = r["za_obje_f"];
            hRow["za_zhotov2"] = r["za_zhotov2"];
            hRow["za_objedn2"] = r["za_objedn2"];
            hRow["za_zhot_f2"] = r["za_zhot_f2"];
            hRow["za_obje_f2"] = r["za_obje_f2"];
            hRow["kde"] = r["kde"];
            hRow["k_provadi"] = r["k_provadi"];
            // Start month as two-digit text. Example: DateOd 01.04.2024 gives "04".
            hRow["valor_mesic_od"] = (DateOd.Month < 10 ? "0" + DateOd.Month.ToString() : DateOd.Month.ToString());
            hRow["valor_rok_od"] = DateOd.Year;

            //-------------------------- Objekty -------------------------------------------------
            foreach (DataRow row in dsZobrazeniObjektu.Tables[0].Rows)
            {
                // One object row per grid row, including rows whose amount is zero.
                DataRow nRow = dsZapis.Tables[1].NewRow();
                dsZapis.Tables[1].Rows.Add(nRow);

                // The -1 matches the header's temporary code.
                nRow["k_zjist_protokol"] = -1;
                nRow["k_objekt"] = row["kod"];
                // Only the percentage is saved. The amount shown in the grid is not written.
                nRow["procento"] = row["procento"];


            }
            // The code of the new protocol is handed to the owning tree control.
            int kodZalozene = hlavni._hlavni.modulRealizace.ZalozValorizacniZP(dsZapis);
            // The tree control can then find the protocol that was just created.
            hlavni.kodZalozenehoValorZP = kodZalozene;
        }

        /// <summary>
        /// Ticking unlocks both period pickers for manual editing, and unticking locks them again.
        /// The values already in them are kept.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                this.datpOd.Enabled = true;
                this.dtpDo.Enabled = true;
            }
            else
            {
                this.datpOd.Enabled = false;
                this.dtpDo.Enabled = false;
            }
        }

        //V pripade kliknuti na zrusit
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            // In a batch the user must confirm cancelling. Choosing Cancel in the message box
            // leaves the DialogResult untouched.
            if (this.HromadnaTvorbaVZP)
            {
                // Only OK in the message box cancels the batch. Protocols saved earlier in the
                // batch are not touched here.
                if (MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strHromVytv"), AspeClient.modulRealizace.Controls.StringResource.GetString("strUpoyorneni"), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                }
                else
                {
                    // For a modal form, setting DialogResult also closes it.
                    this.DialogResult = DialogResult.Cancel;
                }

            }
            else
            {
                // Single mode cancels without asking.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #region+++ konfig tabulky

        /// <summary>
        /// Loads the saved column layout. ConfigSucc becomes true only for a non-empty ArrayList.
        /// nacitaSeKonfigurace is set while loading.
        /// </summary>
        private void NactiConfiguraciGridu()
        {
            // The flags are reset first, so a failed load never leaves an earlier layout marked as
            // loaded.
            this.ConfigSucc = false;
            this.obj_konfig = null;
            this.nacitaSeKonfigurace = true;
            System.Collections.ArrayList pom = new System.Collections.ArrayList();
            //zjisteni jestli jsou nactene konfigurace slozek
            try
            {
                // This key must match the one used by UlozKonfiguraci. A lookup failure counts as
                // no saved layout.
                this.obj_konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("TvorbaValorizacnigoZP", false);
            }
            catch (Exception) { this.obj_konfig = null; }
            if (this.obj_konfig != null)
            {
                try
                {
                    // If the stored object is not an ArrayList, pom stays the empty list created
                    // above and the default layout is used.
                    pom = ((System.Collections.ArrayList)this.obj_konfig);
                }
                catch (Exception) { this.obj_konfig = null; }
                // An empty saved list counts as no layout.
                if (pom.Count > 0) this.ConfigSucc = true; else this.ConfigSucc = false;
            }
            if (ConfigSucc)
            {
                // The bound columns are removed and rebuilt from the saved layout.
                this.c1FGRozpisValorizaci.Cols.RemoveRange(0, c1FGRozpisValorizaci.Cols.Count);
                this.c1FGRozpisValorizaci.Clear();
                // Each saved column is recreated with its name, caption, alignment, width,
                // visibility and data type. The bound data is matched to it by name.
                foreach (SloupecGridu item in pom)
                {
                    Column col = this.c1FGRozpisValorizaci.Cols.Add();
                    col.Name = item.id;
                    col.Caption = item.nazev_sloupce;
                    col.TextAlign = item.TextAlign;
                    col.Width = item.iSirkaSloupce;
                    col.Visible = item.visible;
                    col.DataType = item.DataType;
                    // The saved entry is kept on the column.
                    col.UserData = item;
                }
            }

            // Loading is over.
            this.nacitaSeKonfigurace = false;
        }

        /// <summary>
        /// Writes the layout only when the grid has at least one column.
        /// </summary>
        private void UlozKonfiguraci()
        {
            // Collects the current state of every grid column.
            System.Collections.ArrayList konf = ZjistiKonfiguraciGirdu();
            if (konf.Count > 0) AspeClient.Tools.Konfigurace.ZapisKonfiguraci("TvorbaValorizacnigoZP", konf, true);
        }

        //vrati pole struktur SloupecGridu
        private System.Collections.ArrayList ZjistiKonfiguraciGirdu()
        {
            // Reads back every column of the object grid, including hidden ones, in its current
            // order.
            System.Collections.ArrayList v = new System.Collections.ArrayList();
            foreach (Column item in this.c1FGRozpisValorizaci.Cols)
            {
                // All six struct fields are assigned before the value is added, so it is
                // definitely assigned.
                SloupecGridu pom;
                pom.nazev_sloupce = item.Caption;
                pom.id = item.Name;
                pom.visible = item.Visible;
                pom.iSirkaSloupce = item.Width;
                pom.DataType = item.DataType;
                pom.TextAlign = item.TextAlign;
                v.Add(pom);
            }
            return v;
        }

        /// <summary>
        /// Struktura pouzivana pro ukladani konfigurace gridu
        /// </summary>
        [System.Serializable()]
        private struct SloupecGridu
        {
            /// <summary>
            /// Column caption.
            /// </summary>
            public string nazev_sloupce;
            /// <summary>
            /// Column name, used to match the bound data.
            /// </summary>
            public string id;            
            /// <summary>
            /// Column width in pixels.
            /// </summary>
            public int iSirkaSloupce;
            public TextAlignEnum TextAlign;
            public Type DataType;
            public bool visible;       
        }

        #endregion

        //po resize nebo presunu sloupce doslo ke zmene => ulozeni
        private void c1FGRozpisValorizaci_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            // Every column move or resize saves the whole layout.
            UlozKonfiguraci();
        }

        /// <summary>
        /// Column resizes save the layout the same way as column moves.
        /// </summary>
        private void c1FGRozpisValorizaci_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            UlozKonfiguraci();
        }

        /// <summary>
        /// The DataSet has to be prepared before the investors are loaded. Selecting the first
        /// investor already fills it.
        /// </summary>
        private void TvorbaValorizacnihoProtokolu_Load(object sender, EventArgs e)
        {
            // Unticked before the investors are loaded, so the proposed period starts out locked.
            this.checkBox1.Checked = false;
            // Prepares the period table that the first investor selection fills.
            InitVlastnichPromennych();
            //Zjisti investory na variante
            dsInvestory = hlavni._hlavni.modulRealizace.VratInvestoryZP((int)hlavni.dsTreeCache.Tables["Varianta"].Rows[0]["kod"]);
            //nacti je do listu
            NacteniInvestora();
            //Z aktualni smlouvy nactu dobu dokonceni... 
            try
            {
                // Completion date of the variant. A failure to read it falls back to today.
                DatumUkonceni = Convert.ToDateTime(this.hlavni._var.VratVlastnost("dokonceni"));
            }
            catch
            {
                DatumUkonceni = DateTime.Today;
            }

            try
            {
                // Read again here because the wizard control's Load may run before hlavni holds
                // the contract.
                this.typ_obdobi_valorizace = Convert.ToInt32(this.hlavni._zak.VratVlastnost("typ_obdobi_valorizace"));
            }
            catch { }
            // Finish stays off until the final page enables it.
            wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
        }

        /// <summary>
        /// Keeps percentage and amount consistent against the drawn amount of the object, using 2
        /// decimals for amounts and 3 for percentages. Example: 3 % of 50000 gives 1500.00, and
        /// typing 1000 gives 2.000 %.
        /// </summary>
        private void c1FGRozpisValorizaci_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // A percentage edit recalculates the amount. Example: 2.5 % of 40000 gives 1000.00.
            if (c1FGRozpisValorizaci.Cols[e.Col].Name == "procento")
            {
                // The object's drawn amount is looked up in dsRozpis by the hidden kod column.
                DataRow[] nej = dsRozpis.Tables[0].Select("kod=" + c1FGRozpisValorizaci[e.Row, "kod"]);
                if (nej.Length > 0)
                    c1FGRozpisValorizaci[e.Row, "suma"] = AspeShared.Dodatky.Znacky.Round5(AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(nej[0]["cerpano"]) / 100 * AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisValorizaci[e.Row, "procento"]), 2);
            }
            // An amount edit recalculates the percentage from the same drawn amount. Example: 500
            // of 20000 gives 2.500 %.
            if (c1FGRozpisValorizaci.Cols[e.Col].Name == "suma")
            {
                DataRow[] nej = dsRozpis.Tables[0].Select("kod=" + c1FGRozpisValorizaci[e.Row, "kod"]);
                // Only rows with a matching object code in dsRozpis are recalculated.
                if (nej.Length > 0)
                    c1FGRozpisValorizaci[e.Row, "procento"] = AspeShared.Dodatky.Znacky.Round5(AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisValorizaci[e.Row, "suma"]) / AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(nej[0]["cerpano"]) * 100, 3);
            }

        }

        /// <summary>
        /// Sets percentages for several objects at once and recalculates their amounts to 2
        /// decimals. Objects missing from the returned set keep their values.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // The bulk dialog gets the current object table, so it works on the rows shown in the
            // grid.
            frmHromadneNastaveniValorizace frm = new frmHromadneNastaveniValorizace();
            frm.Init(dsZobrazeniObjektu);
            frm.ShowDialog();
            
            // Nothing changes unless the dialog ends with OK.
            if (frm.DialogResult == DialogResult.OK)
            {
               DataSet ds = frm.VratNastaveneProcento();
               foreach (DataRow row in dsZobrazeniObjektu.Tables[0].Rows)
               {
                   // Matches the returned rows by object code. Only the first match is used.
                   if (ds.Tables[0].Select("kod = " + row["kod"].ToString()).Length > 0)
                   {
                       DataRow r=ds.Tables[0].Select("kod = " + row["kod"].ToString())[0];
                       row["procento"] = r["procento"];
                       
                       // The drawn amount comes from dsRozpis. Without a match, the new percentage
                       // is kept and the amount stays as it was.
                       DataRow[] nej = dsRozpis.Tables[0].Select("kod=" + r["kod"]);
                       if (nej.Length > 0)
                           row["suma"] = AspeShared.Dodatky.Znacky.Round5(AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(nej[0]["cerpano"]) / 100 * AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(row["procento"]), 2);

                   }
               }
            }
        }

        /// <summary>
        /// In single mode page 1 was skipped on the way in, so going back from page 2 takes an
        /// extra step back to page 0. Going back from page 3 moves the pointer back, so the grid
        /// reloads the same investor.
        /// </summary>
        private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs before the wizard's own step back, so one extra decrement here skips the unused
            // page 1.
            if (wizardControl1.SelectedIndex == 2 && !this.HromadnaTvorbaVZP)
            {
                wizardControl1.SelectedIndex--;
            }
            // This test sees the index from before the wizard's own step back.
            if (wizardControl1.SelectedIndex == 3)
            {
                // Undoes the forward step made when the grid page was entered.
                this.poradi_investora--;
            }
        }

        /// <summary>
        /// The numbers must match the stored typ_obdobi_valorizace property. Jina has no period
        /// handling here.
        /// </summary>
        private enum TypValorizace : int
        {
            /// <summary>
            /// Monthly periods.
            /// </summary>
            Mesicni = 0,
            /// <summary>
            /// Quarterly periods.
            /// </summary>
            Kvartalni = 1,
            /// <summary>
            /// Half-year periods.
            /// </summary>
            Pulrocni = 2,
            /// <summary>
            /// Yearly periods.
            /// </summary>
            Rocni = 3,
            Jina = 4
        }
	}
}
