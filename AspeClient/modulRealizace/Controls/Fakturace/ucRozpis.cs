/*
 * Provides an editing control that splits one invoice into instalments, and each instalment into
 * needs and sources with one amount column per investor. Init stores the server object and calls
 * NactiSplatky, which binds the instalment grid, restores its saved column layout and loads the
 * investors into the combo. NactiDataRozpisu then rebuilds ds_polozky into one row per item and
 * instalment. Selecting an instalment row leads through c1FGRozpisSplatek_AfterRowColChange to
 * ZmenNastaveniFormu, which binds both detail grids to views filtered by Kod_Splatky and marks
 * which cells may be edited. Edits, the add and remove buttons and the investor combo change
 * ds_polozky and the running totals cena and cena2, and set zmena. UlozRozpis flattens ds_polozky
 * back into one row per item, instalment and investor, sends it with dsSplatky to the server and
 * reloads.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Classic;

using Aldemex.Dms.Shared;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulAspe;
using AspeServer.Interface;
using AspeServer;
using Crownwood.Magic.Menus;
using static AspeClient.Tools.SdileneObjekty;


namespace AspeClient.modulRealizace.Controls.Fakturace
{
	/// <summary>
	/// Summary description for ucRozpis.
	/// </summary>
    public class ucRozpis : AspeBaseControl
	{
		/// <summary>
		/// Sources grid. It is bound to a DataView over ds_polozky "zdroje" filtered by the
		/// selected instalment, so grid row n is view row n - 1 because row 0 is the header.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
		/// <summary>
		/// Needs grid. It is bound the same way to "potreby", so handlers map grid row n to view
		/// row n - 1.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        /// <summary>
        /// Right-click menu of the needs grid. Its single item is added once, in
        /// ZmenNastaveniFormu, and runs menuItem1_Click.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Right-click menu of the sources grid. Its item is added once in ZmenNastaveniFormu and
		/// runs menuItem2_Click.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenu2;

        /// <summary>
        /// The aggregated needs table built by NactiDataRozpisu. It replaces the server's "potreby"
        /// table inside ds_polozky, so clearing its rows in NactiSplatky clears what the needs grid
        /// shows.
        /// </summary>
        private DataTable dtPotreby = new DataTable();
        /// <summary>
        /// The aggregated sources table, which replaces "zdroje" inside ds_polozky in the same way.
        /// </summary>
        private DataTable dtZdroje = new DataTable();

        /// <summary>
        /// This is the price of the selected instalment. Both "remaining" labels subtract from it.
        /// </summary>
        private decimal cena_splatky = 0;

        /// <summary>
        /// The last combo index handled, used to ignore repeats.
        /// </summary>
        private int pametCombobox = -1;

        /// <summary>
        /// The code of the selected instalment, used to filter the detail grids. It is -30000 when
        /// no data row is selected.
        /// </summary>
        private int Kod_Splatky = -1;

        /// <summary>
        /// Bound to ds_investori.Tables[0]. Item i is a DataRowView whose "kod" names investor
        /// column i in both breakdown tables. Outside TELDAREL the last item is the synthetic entry
        /// with a DBNull kod.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        /// <summary>
        /// Row selected in the needs grid, counted in grid rows where 0 is the header. The matching
        /// view row is sel_indx - 1.
        /// </summary>
        private int sel_indx=0;
        /// <summary>
        /// Row selected in the sources grid, counted the same way as sel_indx.
        /// </summary>
        private int sel_indx2=0;
        private int i=1; 
        /// <summary>
        /// Variant number passed to frmZdrojePotreby and, when the invoice has no investors of its
        /// own, to VratInvestorySR.
        /// </summary>
        private int cislo_varianty;
        private string cislo_faktury;
        /// <summary>
        /// Invoice price. Init refreshes it only for a saved invoice. A zero value blocks adding
        /// needs, and button5_Click_1 uses it to give a new instalment the unsplit rest.
        /// </summary>
        private decimal cena_faktury;
        /// <summary>
        /// After NactiDataRozpisu it holds "potreby" and "zdroje", each with one decimal column per
        /// investor code.
        /// </summary>
        public DataSet ds_polozky;
        /// <summary>
        /// Investors returned by NahrajData_Investori, with "kod" and "nazev" in Tables[0]. Outside
        /// TELDAREL it also holds the synthetic DBNull row, which every loop over it has to skip.
        /// </summary>
        public DataSet ds_investori;
        /// <summary>
        /// DBNull means "all investors". Otherwise it holds the selected investor's code.
        /// </summary>
        private object kod_cur_investor=null;
        /// <summary>
        /// Running needs total of the visible instalment. Add and delete adjust it by one row's
        /// price, and the edit handlers and menuItem1_Click set it again from a full sum.
        /// </summary>
        private decimal cena = 0;
        /// <summary>
        /// Row price captured by c1FlexGrid1_BeforeEdit before a needs cell is edited.
        /// </summary>
        private decimal stara_cena=0;
        private decimal nova_cena = 0;
        /// <summary>
        /// Running sources total of the visible instalment, kept the same way as cena.
        /// </summary>
        private decimal cena2 =0;
        private decimal stara_cena2 = 0;
        private decimal nova_cena2 = 0;
        /// <summary>
        /// Display name of the investor selected in the combo, kept in step with kod_cur_investor.
        /// </summary>
        private string cur_investor;
        /// <summary>
        /// Unsaved-changes flag for the host. Edits, buttons and combo switches set it, and
        /// NactiSplatky and a completed UlozRozpis clear it.
        /// </summary>
        public bool zmena=false;
        /// <summary>
        /// Set by a combo click. Only then does SelectedIndexChanged redistribute amounts.
        /// </summary>
        private bool zmena_comba = false;
        /// <summary>
        /// Makes the next AfterRowColChange rebind even when the top row has not changed.
        /// </summary>
        private bool prvninacteni = false;

        /// <summary>
        /// Server-side invoice object. Init assigns the same object to this field and to _thisFakt,
        /// and all data loading and saving goes through it.
        /// </summary>
        private IFakturace server;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Shows the needs total of the visible instalment. UlozRozpis reads this text back to
        /// decide whether the instalment is marked incomplete.
        /// </summary>
        private AspeTextBox rozpis_p_lbl;
        private Label l8;
        private Label label7;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button4;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRozpisPodlePotreb;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRozpisPodleZdroju;
        /// <summary>
        /// Shows the sources total of the visible instalment.
        /// </summary>
        private AspeTextBox rozpis_zd_lbl;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRozpisSplatek;
        private Button button6;
        private Label lbRozepsanoPotreb;
        /// <summary>
        /// Sum of the prices of all instalments, shown in rozepsanosplatek. button5_Click_1
        /// subtracts it from the invoice price to give a new instalment its default.
        /// </summary>
        private decimal cenaSplatek = 0;
        private Label lbRozepsanoSplatek;
        /// <summary>
        /// Shows cenaSplatek formatted with CisloFormat.
        /// </summary>
        private AspeTextBox rozepsanosplatek;
        private Button button5;
        private Label label1;
        private Label label4;
        /// <summary>
        /// Remaining needs amount of the visible instalment, which is the instalment price minus
        /// cena.
        /// </summary>
        private AspeTextBox label5;
        /// <summary>
        /// Remaining sources amount of the visible instalment, which is the instalment price minus
        /// cena2.
        /// </summary>
        private AspeTextBox label8;
        /// <summary>
        /// Instalment grid, bound to dsSplatky.Tables[0]. Its row changes drive which instalment
        /// the two detail grids show.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid c1FGRozpisSplatek;
        /// <summary>
        /// Shows the invoice price formatted with CisloFormat.
        /// </summary>
        private AspeTextBox aspeTextBox1;
        /// <summary>
        /// The same IFakturace as server. Its Kod identifies the invoice when investors are loaded,
        /// unknown investors are deleted and new instalments are allowed.
        /// </summary>
        private IFakturace _thisFakt;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Starts false. Until the host sets it, every editing button refuses with a message and
        /// the combo handler never restyles or redistributes. UlozRozpis checks it after the global
        /// GlobalObj.PravoZapisu.
        /// </summary>
        public bool PRavoZapisu = false;

        private TreeNode AktNode;
        
        // Splatky
        private DataSet dsPOl;
        /// <summary>
        /// Spaces in the pattern are literal characters, so digits are grouped by three with a
        /// space. The decimal separator still follows the current culture.
        /// </summary>
        private string CisloFormat = "### ### ### ### ##0.00";
        /// <summary>
        /// Value of the needs cell about to be edited, captured in c1FlexGrid1_BeforeEdit.
        /// </summary>
        private decimal cenaNaInvestoru = 0;
        /// <summary>
        /// Value of the sources cell about to be edited, captured in c1FlexGrid2_BeforeEdit and
        /// used in c1FlexGrid2_AfterEdit.
        /// </summary>
        private decimal cenaNaInvestoruZD = 0;
        /// <summary>
        /// Instalments of the invoice. Rows added on the client carry negative temporary keys, and
        /// the whole set goes to UlozSplatku together with the breakdown.
        /// </summary>
        private DataSet dsSplatky;
        private int akt_kod_splatky;
        /// <summary>
        /// Keeps AfterRowColChange quiet while NactiSplatky rebinds the instalments.
        /// </summary>
        private bool NacitaniConf = false;
        private bool mazani = false;
        /// <summary>
        /// True when NactiConfiguraciGridu restored a non-empty column list. NactiSplatky then
        /// skips its default captions and hidden columns.
        /// </summary>
        private bool ConfigSucc = false;
        /// <summary>
        /// True while NactiConfiguraciGridu rebuilds the columns. The drag and resize handlers
        /// check it so that rebuilding does not store the layout again.
        /// </summary>
        private bool nacitaSeKonfigurace = false;
        /// <summary>
        /// Raw object returned by Konfigurace.VratKonfiguraci. It is set back to null when reading
        /// or casting fails.
        /// </summary>
        private object obj_konfig = null;

        /// <summary>
        /// VratSirkuStr uses this device context to measure text and pairs each call with
        /// ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd); // The window handle that will have its device context retrieved. If it is NULL, GetDC retrieves the device context for the entire screen.

        /// <summary>
        /// Releases the device context taken by GetDC for the same window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC); // A device context handle to be released.

        /// <summary>
        /// Measures the pixel extent of the first cbString characters. With the default ANSI
        /// marshalling the text is passed as a byte array, one byte per character.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetTextExtentPoint32")]
        public static extern int GetTextExtentPoint32(IntPtr hdc, byte[] lpString, int cbString, out SIZE_RET lpSize); // The returned size of the string, in logical units.
        /// <summary>
        /// This is passed as out to GetTextExtentPoint32, so the field order (x, then y) must match
        /// the Win32 SIZE layout.
        /// </summary>
        public struct SIZE_RET
        {
            /// <summary>
            /// Text width in logical units. It is the only value VratSirkuStr returns.
            /// </summary>
            public int x;
            /// <summary>
            /// Text height. It must stay as the second field so that the struct keeps the SIZE
            /// layout, even though nothing here reads it.
            /// </summary>
            int y;
        }
        /// <summary>
        /// odblokuji ovlädac pri rizeni workflow
        /// </summary>
        /// <param name="Enable"></param>

        public void NastavEnable(bool Enable)
        {
            // Button1 and button2 add and remove needs, button3 and button4 remove and add
            // sources, button5 adds an instalment and button6 deletes one.
            button1.Enabled = Enable;
            button2.Enabled = Enable;
            button3.Enabled = Enable;
            button4.Enabled = Enable;
            button5.Enabled = Enable;
            button6.Enabled = Enable;

            // With AllowEditing on, the detail grids still lock cells styled "notEditable" through
            // their BeforeEdit handlers. PRavoZapisu is not changed here, so the button handlers
            // keep their own check.
            c1FGRozpisSplatek.AllowEditing = Enable;
            c1FlexGrid1.AllowEditing = Enable;
            c1FlexGrid2.AllowEditing = Enable;

            comboBox1.Enabled = Enable;
        }
		/// <summary>
		/// Only builds the controls. No data is loaded until Init is called.
		/// </summary>
		public ucRozpis()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// server must be set before the invoice price is read. NactiSplatky uses server and
        /// _thisFakt, so it comes after both. Without a saved invoice (Kod ≤ 0), cena_faktury keeps
        /// its previous value.
        /// </summary>
        public void Init(string cislo_faktury, int cislo_varianty, IFakturace modFakturace, TreeNode aktualninode)
        {
            this.cislo_varianty = cislo_varianty;
            // The combo text is cleared before NactiSplatky rebinds the combo to the investors of
            // this invoice.
            this.comboBox1.Text = "";
            this.server = modFakturace;           
            if (modFakturace.Kod > 0)
                this.cena_faktury = server.VratCenuFaktury();
            _thisFakt = modFakturace;
            // Reloads instalments, investors and breakdown for the invoice just set, and selects
            // the first instalment if there is one.
            NactiSplatky();
            this.AktNode = aktualninode;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool PridaniPotrebZdroju()
        {
            // Returns false and warns the user when the invoice price is zero. button1_Click calls
            // it before it opens the needs dialog.
            if (cena_faktury == 0)
            {
                MessageBox.Show(StringResource.GetString("strZadejCenu"), StringResource.GetString("strASPE"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        private void NactiDataRozpisu()
        {
            // Rebuilds ds_polozky from the server. It adds one decimal column per investor to both
            // tables, removes rows whose partner is unknown, collapses the partner rows into the
            // grid layout and finally picks the combo entry. Whatever ds_polozky held before is
            // replaced.
            label3.Text = StringResource.GetString("strCastF");  
            aspeTextBox1.Text = cena_faktury.ToString(CisloFormat);

            int sirkaSloupce = 0;

            // Nacteni faktury
            ds_polozky = server.VratPolozky_Faktury();

            // Pridani sloupce s daty o investorovi prislusneho pondeli
            DataColumn dc;
            // This reads ds_investori and the combo, so NahrajData_Investori must already have
            // run.
            foreach (DataRow drInvestor in ds_investori.Tables[0].Rows)
            {
                // Vyloucim spolecnou stavbu
                if (drInvestor["kod"] == System.DBNull.Value) continue;

                dc = new DataColumn();
                // The column name is the trimmed investor code. Investor 10 gives column "10", and
                // every later lookup builds the name the same way from kod.ToString().Trim().
                dc.ColumnName = drInvestor["kod"].ToString().Trim();
                dc.Caption = drInvestor["nazev"].ToString().Trim();
                dc.DataType = typeof(System.Decimal);
                dc.DefaultValue = 0;
                // DefaultValue 0 means rows created later with NewRow start with zero in every
                // investor column. The sums in the AfterEdit handlers convert these cells
                // directly.
                ds_polozky.Tables[0].Columns.Add(dc);

                // Sources get an identical column, so the same name addresses an investor in both
                // tables.
                dc = new DataColumn();
                dc.ColumnName = drInvestor["kod"].ToString().Trim();
                dc.Caption = drInvestor["nazev"].ToString().Trim();
                dc.DataType = typeof(System.Decimal);
                dc.DefaultValue = 0;
                ds_polozky.Tables[1].Columns.Add(dc);
            }

            // Pojmenovani tabulek
            ds_polozky.Tables[0].TableName = "potreby";
            ds_polozky.Tables[1].TableName = "zdroje";

            // Kontrola neznámého kód partnera
            ArrayList indexy = new ArrayList();
            // Partner values that cannot be used as a column. They are either not Int32, for
            // example DBNull, or not found among the investors.
            ArrayList neznameKody = new ArrayList();
            foreach (DataRow dr in ds_polozky.Tables["zdroje"].Rows)
            {
                // Only an Int32 partner can be looked up in the investors. Any other value goes
                // straight to the unknown list.
                if (dr["partner"] is Int32)
                {
                    // A non-empty Select result for "kod = X" means that investor X exists and has
                    // a column.
                    if (ds_investori.Tables[0].Select("kod = " + dr["partner"]).Length > 0) // Kód existuje
                    {
                        if (!indexy.Contains(((Int32)dr["partner"])))
                        {
                            indexy.Add(((Int32)dr["partner"]));
                        }
                    }
                    else
                    {
                        if (!neznameKody.Contains(dr["partner"]))
                        {
                            neznameKody.Add(dr["partner"]);
                        }
                    }
                }
                else
                {
                    if (!neznameKody.Contains(dr["partner"]))
                    {
                        neznameKody.Add(dr["partner"]);
                    }
                }
            }

            // Needs are checked the same way, so a code that occurs in both tables is collected
            // once.
            foreach (DataRow dr in ds_polozky.Tables["potreby"].Rows)
            {
                if (dr["partner"] is Int32)
                {
                    if (ds_investori.Tables[0].Select("kod = " + dr["partner"]).Length > 0) // Kód existuje
                    {
                        if (!indexy.Contains(((Int32)dr["partner"])))
                        {
                            indexy.Add(((Int32)dr["partner"]));
                        }
                    }
                    else
                    {
                        if (!neznameKody.Contains(dr["partner"]))
                        {
                            neznameKody.Add(dr["partner"]);
                        }
                    }
                }
                else
                {
                    if (!neznameKody.Contains(dr["partner"]))
                    {
                        neznameKody.Add(dr["partner"]);
                    }
                }
            }

            // Smazani databaze pro neznamé investory a smazani v DataSete
            if (neznameKody.Count > 0)
            {
                // For each unknown code, the server breakdown of this invoice is deleted, and then
                // the local rows of both tables.
                foreach (object oSmazKod in neznameKody)
                {
                    // The unknown investor's breakdown is deleted on the server straight away,
                    // before the user saves anything.
                    server.SmazNeznamehoInvestoraRozpisuFA(_thisFakt.Kod, oSmazKod);

                    String sSmazFilter = string.Empty;
                    // A partner that is not Int32 is matched with "is null", because the filter
                    // cannot hold the value itself.
                    if (oSmazKod is Int32) sSmazFilter = "partner = " + oSmazKod.ToString();
                    else sSmazFilter = "partner is null ";

                    // A null partner is matched with "partner is null". Any other non-Int32 value
                    // also falls into that filter.
                    DataRow[] smazR = ds_polozky.Tables[0].Select(sSmazFilter);
                    // Delete followed by AcceptChanges detaches the row. The query is repeated
                    // after each delete until no match remains.
                    while (smazR.Length > 0)
                    {
                        smazR[0].Delete();
                        ds_polozky.AcceptChanges();

                        smazR = ds_polozky.Tables[0].Select(sSmazFilter);
                    }

                    smazR = ds_polozky.Tables[1].Select(sSmazFilter);
                    while (smazR.Length > 0)
                    {
                        smazR[0].Delete();
                        ds_polozky.AcceptChanges();

                        smazR = ds_polozky.Tables[1].Select(sSmazFilter);
                    }
                }

                // The notice is shown once, however many codes were removed.
                MessageBox.Show("Záznam s nezatříděným investorem v rozpisu faktury byl odstraněn", "Aspe", MessageBoxButtons.OK);
            }

            #region Prace s DataSetem

            string strFilter = string.Empty;

            // Seznam kódů potřeb
            ArrayList indexyPotreby = new ArrayList();
            // kod and k_splatka must be non-null Int32 in every row. The unboxing casts throw
            // otherwise.
            foreach (DataRow dr in ds_polozky.Tables["potreby"].Rows)
            {
                if (!indexyPotreby.Contains(((Int32)dr["kod"])))
                {
                    indexyPotreby.Add(((Int32)dr["kod"]));
                }
            }

            // Seznam splátek potřeb
            ArrayList indexySplatekPotreby = new ArrayList();
            // Distinct instalment codes among the needs. Together with indexyPotreby they give
            // every need and instalment pair that is tried below.
            foreach (DataRow dr in ds_polozky.Tables["potreby"].Rows)
            {
                if (!indexySplatekPotreby.Contains(((Int32)dr["k_splatka"])))
                {
                    indexySplatekPotreby.Add(((Int32)dr["k_splatka"]));
                }
            }

            // Načtení definice sloupců v DataSetu
            dtPotreby = ds_polozky.Tables["potreby"].Clone();
            // partner and investor_cena are dropped because the partner now selects a column and
            // the amount is stored in that column.
            if (dtPotreby.Columns.Contains("investor_cena")) dtPotreby.Columns.Remove("investor_cena");
            if (dtPotreby.Columns.Contains("partner")) dtPotreby.Columns.Remove("partner");

            // Outside TELDAREL, the server rows (one per need, instalment and partner) are collapsed
            // into one row per need code and instalment. Each partner's investor_cena is added
            // into the column named by that partner's code, and cena is the sum over partners. For
            // example, need 7 in instalment 3 with partner 10 → 100 and partner 11 → 50 becomes
            // one row with "10" = 100, "11" = 50 and cena = 150. Duplicate partner rows accumulate
            // in the same column.
            if (!ModulASPESpravce.TELDAREL)
            {
                foreach (int kodPotreby in indexyPotreby)
                {
                    foreach (int k_splatka in indexySplatekPotreby)
                    {
                        // For need 7 in instalment 3 the filter reads "kod=7 and k_splatka = 3".
                        strFilter = "kod=" + kodPotreby + " and k_splatka = " + k_splatka;

                        DataRow[] dvn = ds_polozky.Tables["potreby"].Select(strFilter);
                        if (dvn.Length > 0)
                        {
                            DataRow[] existuje = dtPotreby.Select(strFilter);
                            if (existuje.Length == 0)
                            {
                                DataRow nn = dtPotreby.NewRow();
                                nn["kod"] = kodPotreby;
                                // oddil, popis and mix are taken from the first matching server
                                // row only.
                                nn["oddil"] = dvn[0]["oddil"];
                                nn["popis"] = dvn[0]["popis"];
                                nn["mix"] = dvn[0]["mix"];
                                nn["k_splatka"] = k_splatka;
                                nn["cena"] = 0;
                                foreach (DataRow vnitrni in dvn)
                                {

                                    // The partner's column starts at 0 from DefaultValue and
                                    // receives this row's investor_cena. Unknown partners were
                                    // deleted above, so the column exists.
                                    nn[vnitrni["partner"].ToString().Trim()] = GlobalObj.VratJakoDecimalIDBnull(nn[vnitrni["partner"].ToString().Trim()]) + GlobalObj.VratJakoDecimalIDBnull(vnitrni["investor_cena"]);
                                    nn["cena"] = GlobalObj.VratJakoDecimalIDBnull(nn["cena"]) + GlobalObj.VratJakoDecimalIDBnull(vnitrni["investor_cena"]);
                                }
                                dtPotreby.Rows.Add(nn);
                            }
                        }
                    }
                }
            }
            else // verze TELDAREL
            {
                // In TELDAREL the rows are not merged. Each server row becomes its own row, with the
                // amount in its partner's column and cena equal to that amount. The same need can
                // therefore appear once per partner.
                foreach (int k_splatka in indexySplatekPotreby)
                {
                    // "k_splatka = 3" takes every need of instalment 3, whatever its code, and
                    // each one becomes its own row.
                    DataRow[] dvn = ds_polozky.Tables["potreby"].Select("k_splatka = " + k_splatka);
                    if (dvn.Length > 0)
                    {
                        // New rows are built only when dtPotreby has no rows for this instalment
                        // yet.
                        DataRow[] existuje = dtPotreby.Select("k_splatka = " + k_splatka);
                        if (existuje.Length == 0)
                        {
                            foreach (DataRow vnitrni in dvn)
                            {
                                DataRow nn = dtPotreby.NewRow();
                                nn["kod"] = vnitrni["kod"];
                                nn["oddil"] = vnitrni["oddil"];
                                nn["popis"] = vnitrni["popis"];
                                nn["mix"] = vnitrni["mix"];
                                nn["k_splatka"] = k_splatka;
                                nn["cena"] = 0;
                                // Only the row's own partner column is filled. The other investor
                                // columns keep their default 0.
                                nn[vnitrni["partner"].ToString().Trim()] = GlobalObj.VratJakoDecimalIDBnull(vnitrni["investor_cena"]);
                                nn["cena"] = GlobalObj.VratJakoDecimalIDBnull(vnitrni["investor_cena"]);
                                dtPotreby.Rows.Add(nn);
                            }

                        }
                    }
                }
            }

            // The aggregated table takes over the name "potreby". Every other method finds it by
            // that name.
            ds_polozky.Tables.Remove("potreby");
            dtPotreby.TableName = "potreby";
            ds_polozky.Tables.Add(dtPotreby);

            // Kontrola pro stejné položky pro zdroje
            ArrayList indexyZdroje = new ArrayList();

            // Distinct source codes. Together with indexySPlatek they give the pairs tried below,
            // mirroring the needs handling.
            foreach (DataRow dr in ds_polozky.Tables["zdroje"].Rows)
            {
                if (!indexyZdroje.Contains(((Int32)dr["kod"])))
                {
                    indexyZdroje.Add(((Int32)dr["kod"]));
                }
            }

            string strFilterZdroje = string.Empty;

            ArrayList indexySPlatek = new ArrayList();
            foreach (DataRow dr in ds_polozky.Tables["zdroje"].Rows)
            {
                if (!indexySPlatek.Contains(((Int32)dr["k_splatka"])))
                {
                    indexySPlatek.Add(((Int32)dr["k_splatka"]));
                }
            }

            // Clone copies the columns, including the investor columns, without rows. partner and
            // investor_cena are dropped next for the same reason as for needs.
            dtZdroje = ds_polozky.Tables["zdroje"].Clone();
            if (dtZdroje.Columns.Contains("investor_cena")) dtZdroje.Columns.Remove("investor_cena");
            if (dtZdroje.Columns.Contains("partner")) dtZdroje.Columns.Remove("partner");

            // Sources follow the same two layouts as needs: merged per code and instalment outside
            // TELDAREL, one row per partner in TELDAREL.
            if (!ModulASPESpravce.TELDAREL)
            {
                foreach (int kodZdroje in indexyZdroje)
                {
                    foreach (int k_splatka in indexySPlatek)
                    {
                        // For source 4 in instalment 2 the filter reads "kod=4 and k_splatka = 2".
                        strFilterZdroje = "kod=" + kodZdroje + " and k_splatka = " + k_splatka;

                        DataRow[] dvn = ds_polozky.Tables["zdroje"].Select(strFilterZdroje);
                        if (dvn.Length > 0)
                        {
                            DataRow[] existuje = dtZdroje.Select(strFilterZdroje);
                            if (existuje.Length == 0)
                            {
                                DataRow nn = dtZdroje.NewRow();
                                nn["kod"] = kodZdroje;
                                nn["oddil"] = dvn[0]["oddil"];
                                nn["popis"] = dvn[0]["popis"];
                                nn["k_splatka"] = k_splatka;
                                nn["cena"] = 0;
                                foreach (DataRow vnitrni in dvn)
                                {
                                    // Amounts of several rows with the same partner add up in that
                                    // partner's column, and cena collects the total over all
                                    // partners.
                                    nn[vnitrni["partner"].ToString().Trim()] = GlobalObj.VratJakoDecimalIDBnull(nn[vnitrni["partner"].ToString().Trim()]) + GlobalObj.VratJakoDecimalIDBnull(vnitrni["investor_cena"]);
                                    nn["cena"] = GlobalObj.VratJakoDecimalIDBnull(nn["cena"]) + GlobalObj.VratJakoDecimalIDBnull(vnitrni["investor_cena"]);
                                }
                                dtZdroje.Rows.Add(nn);
                            }
                        }
                    }
                }
            }
            else // verze TELDAREL
            {
                foreach (int k_splatka in indexySPlatek)
                {
                    DataRow[] dvn = ds_polozky.Tables["zdroje"].Select("k_splatka = " + k_splatka);
                    if (dvn.Length > 0)
                    {
                        DataRow[] existuje = dtZdroje.Select("k_splatka = " + k_splatka);
                        if (existuje.Length == 0)
                        {
                            foreach (DataRow vnitrni in dvn)
                            {
                                DataRow nn = dtZdroje.NewRow();
                                nn["kod"] = vnitrni["kod"];
                                nn["oddil"] = vnitrni["oddil"];
                                nn["popis"] = vnitrni["popis"];
                                nn["k_splatka"] = k_splatka;
                                nn["cena"] = 0;
                                // Each source row fills only its partner's column and sets cena to
                                // the same amount.
                                nn[vnitrni["partner"].ToString().Trim()] = GlobalObj.VratJakoDecimalIDBnull(vnitrni["investor_cena"]);
                                nn["cena"] = GlobalObj.VratJakoDecimalIDBnull(vnitrni["investor_cena"]);
                                dtZdroje.Rows.Add(nn);
                            }

                        }
                    }
                }

            }

            // Replacing "zdroje" after "potreby" puts the tables back in the order potreby,
            // zdroje. Removing potreby and appending it gives [zdroje, potreby]. Removing zdroje
            // and appending it gives [potreby, zdroje]. button6_Click addresses them as Tables[0]
            // and Tables[1].
            ds_polozky.Tables.Remove("zdroje");
            dtZdroje.TableName = "zdroje";
            ds_polozky.Tables.Add(dtZdroje);

            #endregion

            #region  Nastaveni comba boxu

            // When several investors occur, the last combo item is selected and the current
            // investor code becomes DBNull. Other handlers treat DBNull as "all investors".
            if (indexy.Count > 1)
            {
                // Setting SelectedIndex raises SelectedIndexChanged. That handler moves amounts
                // only when zmena_comba has been set by a user click.
                comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
                kod_cur_investor = DBNull.Value;
                cur_investor = comboBox1.Items[comboBox1.SelectedIndex].ToString().Trim();
            }
            else if (indexy.Count == 1)
            {
                // The combo is bound to ds_investori.Tables[0], so a row's position in that table
                // equals its combo index. With no known investor, neither branch runs and the
                // selection from NahrajData_Investori stays.
                comboBox1.SelectedIndex = ds_investori.Tables[0].Rows.IndexOf(ds_investori.Tables[0].Select("kod = " + ((Int32)indexy[0]))[0]);
                kod_cur_investor = ((Int32)indexy[0]);
                cur_investor = comboBox1.Items[comboBox1.SelectedIndex].ToString().Trim();
            }


            #endregion
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="NovaSplatka"></param>
        public void ZmenNastaveniFormu(bool NovaSplatka)
        {
            // BeforeEdit identifies these styles by name. A cell styled "notEditable" cannot be
            // edited even when AllowEditing is on.
            CellStyle style = c1FlexGrid1.Styles.Add("notEditable");
            // Both styles format amounts with CisloFormat, so styled cells show digits grouped by
            // three.
            style.BackColor = Color.LightGray;
            style.Format = CisloFormat;

            style = c1FlexGrid1.Styles.Add("editable");
            style.BackColor = Color.White;
            style.Format = CisloFormat;

            style = c1FlexGrid2.Styles.Add("notEditable");
            style.BackColor = Color.LightGray;
            style.Format = CisloFormat;

            style = c1FlexGrid2.Styles.Add("editable");
            style.BackColor = Color.White;
            style.Format = CisloFormat;
           
            // Called whenever the selected instalment changes. It rebinds both grids to views
            // filtered by Kod_Splatky, sets captions and styles, and recomputes the totals and
            // remaining amounts. Grid column names come from the tables, so NactiDataRozpisu must
            // have run first.
            if (ds_polozky.Tables.Contains("potreby"))
            {
                // Each grid shows only the rows of the selected instalment. CurrentRows leaves out
                // deleted rows.
                c1FlexGrid1.DataSource = new DataView(ds_polozky.Tables["potreby"], "k_splatka = " + Kod_Splatky, "", DataViewRowState.CurrentRows);

                // Lookups by column name need the server's columns such as "cislo", "oddil" and
                // "mix" to exist in the aggregated table.
                c1FlexGrid1.Cols["cislo"].Caption = StringResource.GetString("strCislo");
                c1FlexGrid1.Cols["popis"].Caption = StringResource.GetString("strPopisVelk");
                c1FlexGrid1.Cols["cena"].Caption = StringResource.GetString("strPrice");
                c1FlexGrid1.Cols["oddil"].Caption = StringResource.GetString("strOddil");

                // k_splatka stays in the bound row and is only hidden. The view filter and
                // UlozRozpis both use it.
                c1FlexGrid1.Cols["k_splatka"].Visible = false;

                if (ModulASPESpravce.TELDAREL)
                {
                    // The map turns the stored mix values 0, 1 and 2 into display texts, while the
                    // cell still holds the integer that UlozRozpis saves.
                    Hashtable DataTypes = new Hashtable();
                    DataTypes.Add(0, StringResource.GetString("strRozpisFaktIP"));
                    DataTypes.Add(1, StringResource.GetString("strRozpisFaktBPSklad"));
                    DataTypes.Add(2, StringResource.GetString("strRozpisFaktBPNaklad"));

                    c1FlexGrid1.Cols["mix"].Caption = StringResource.GetString("strRozpisFaktMix");
                    // The drop-down offers the same three texts, in the order of their mix values.
                    c1FlexGrid1.Cols["mix"].ComboList = StringResource.GetString("strRozpisFaktIP") + "|" + StringResource.GetString("strRozpisFaktBPSklad") + "|" + StringResource.GetString("strRozpisFaktBPNaklad") + "|";
                    c1FlexGrid1.Cols["mix"].DataMap = DataTypes;
                    c1FlexGrid1.Cols["mix"].Width = 90;
                    c1FlexGrid1.Cols["mix"].TextAlign = TextAlignEnum.LeftCenter;

                }
                else c1FlexGrid1.Cols["mix"].Visible = false;

                // Investor columns take the investor name as caption. Grid column ii is assumed to
                // be table column ii.
                for (int ii = 0; ii < c1FlexGrid1.Cols.Count; ii++)
                {
                    if (c1FlexGrid1.Cols[ii].Name != "kod" && c1FlexGrid1.Cols[ii].Name != "cislo" && c1FlexGrid1.Cols[ii].Name != "popis"
                        && c1FlexGrid1.Cols[ii].Name != "cena" && c1FlexGrid1.Cols[ii].Name != "oddil" && c1FlexGrid1.Cols[ii].Name != "mix")
                        c1FlexGrid1.Cols[ii].Caption = ds_polozky.Tables["potreby"].Columns[ii].Caption.Trim();
                }

                // kod stays in the row even though it is hidden. UlozRozpis saves it as k_typ_sr.
                c1FlexGrid1.Cols["kod"].Visible = false;
                c1FlexGrid1.Cols["cena"].Width = 100;

                // The sum covers the view just bound, so it is the needs total of the current
                // instalment only.
                cena = System.Convert.ToDecimal(VypocitejCelkovouCenu(false));
                rozpis_p_lbl.Text = cena.ToString(CisloFormat);
                // Remaining is the instalment price minus what has been allocated. For example, 1
                // 000 - 750 shows 250.
                label5.Text = (cena_splatky - cena).ToString(CisloFormat);
                c1FlexGrid1.AllowDragging = AllowDraggingEnum.None;
                // Rows.Count - 1 leaves out the header row, so styling happens only when the
                // instalment has at least one need.
                if (c1FlexGrid1.Rows.Count - 1 > 0)
                {
                    // Outside TELDAREL, with "all investors" selected, the investor columns are
                    // editable and cena is locked, because cena is their sum. With one investor,
                    // cena is editable and is copied into that investor's column. In TELDAREL, cena
                    // through mix are editable.
                    if (!ModulASPESpravce.TELDAREL && comboBox1.SelectedIndex == comboBox1.Items.Count - 1)
                    {
                        // The range covers the columns to the right of cena. For example, with
                        // cena at grid index 5 and three combo items it spans columns 6 to 9.
                        CellRange cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index + comboBox1.Items.Count + 1);
                        cr.Style = c1FlexGrid1.Styles["editable"];

                        // Styling from cislo to popis assumes that the descriptive columns lie
                        // next to each other in that order.
                        cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cislo"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["popis"].Index);
                        cr.Style = c1FlexGrid1.Styles["notEditable"];

                        cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index);
                        cr.Style = c1FlexGrid1.Styles["notEditable"];
                    }
                    else
                    {
                        if (!ModulASPESpravce.TELDAREL)
                        {
                            CellRange cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index + comboBox1.Items.Count + 1);
                            cr.Style = c1FlexGrid1.Styles["notEditable"];

                            cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cislo"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["popis"].Index);
                            cr.Style = c1FlexGrid1.Styles["notEditable"];

                            cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index);
                            cr.Style = c1FlexGrid1.Styles["editable"];
                        }
                        else
                        {
                            // In TELDAREL the investor columns start right after mix and are
                            // locked, while the columns from cena to mix stay editable.
                            CellRange cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["mix"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["mix"].Index + comboBox1.Items.Count);
                            cr.Style = c1FlexGrid1.Styles["notEditable"];

                            cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cislo"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["popis"].Index);

                            cr.Style = c1FlexGrid1.Styles["notEditable"];

                            cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["mix"].Index);

                            cr.Style = c1FlexGrid1.Styles["editable"];
                        }
                    }
                }
            }

            if (ds_polozky.Tables.Contains("zdroje"))
            {
                // Nastaveni DataSource
                c1FlexGrid2.DataSource = new DataView(ds_polozky.Tables["zdroje"], "k_splatka = " + Kod_Splatky, "", DataViewRowState.CurrentRows);
                // Labely
                c1FlexGrid2.Cols["cislo"].Caption = StringResource.GetString("strCislo");
                c1FlexGrid2.Cols["popis"].Caption = StringResource.GetString("strPopisVelk");
                c1FlexGrid2.Cols["Cena"].Caption = StringResource.GetString("strPrice");
                // k_splatka is hidden but remains in the row, where the view filter and saving use
                // it.
                c1FlexGrid2.Cols["k_splatka"].Visible = false;
                c1FlexGrid2.Cols["oddil"].Caption = StringResource.GetString("strOddil");

                // Hlavicky pro nove pridane polozky
                for (int ii = 0; ii < c1FlexGrid2.Cols.Count; ii++)
                {
                    // Every other column takes its caption from the table column, which for
                    // investor columns is the investor name.
                    if (c1FlexGrid2.Cols[ii].Name != "kod" && c1FlexGrid2.Cols[ii].Name != "cislo" && c1FlexGrid2.Cols[ii].Name != "popis"
                        && c1FlexGrid2.Cols[ii].Name != "cena" && c1FlexGrid2.Cols[ii].Name != "oddil")
                        c1FlexGrid2.Cols[ii].Caption = ds_polozky.Tables["zdroje"].Columns[ii].Caption.Trim();

                }

                // Skryti ID
                c1FlexGrid2.Cols["kod"].Visible = false;

                // Prizpusobeni so
                c1FlexGrid2.Cols["cena"].Width = 100;

                // Kontextové menu
                if (contextMenu1.MenuItems.Count == 0)
                {
                    contextMenu1.MenuItems.Add(StringResource.GetString("strZmenitPOtrebu"), new EventHandler(menuItem1_Click));
                }
                if (contextMenu2.MenuItems.Count == 0)
                {
                    contextMenu2.MenuItems.Add(StringResource.GetString("strZmenitZdroj"), new EventHandler(menuItem2_Click));
                }

                // Sources total of the current instalment, summed from the newly bound view.
                cena2 = System.Convert.ToDecimal(VypocitejCelkovouCenu(true));
                rozpis_zd_lbl.Text = cena2.ToString(CisloFormat);
                label8.Text = (cena_splatky - cena2).ToString(CisloFormat);
                c1FlexGrid2.AllowDragging = AllowDraggingEnum.None;
                if (c1FlexGrid2.Rows.Count - 1 > 0)
                {
                    // Inside this branch TELDAREL is false, so the editable range ends at cena +
                    // Items.Count.
                    if (!ModulASPESpravce.TELDAREL && comboBox1.SelectedIndex == comboBox1.Items.Count - 1)
                    {
                        CellRange cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cena"].Index + 1, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index + (ModulASPESpravce.TELDAREL ? comboBox1.Items.Count + 1 : comboBox1.Items.Count));
                        cr.Style = c1FlexGrid2.Styles["editable"];

                        cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cislo"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["popis"].Index);
                        cr.Style = c1FlexGrid2.Styles["notEditable"];

                        cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cena"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index);
                        cr.Style = c1FlexGrid2.Styles["notEditable"];
                    }
                    else
                    {
                        // This branch covers a single investor outside TELDAREL and every TELDAREL
                        // case. In both, the sources investor columns are locked and cena is
                        // editable.
                        CellRange cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cena"].Index + 1, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index + (ModulASPESpravce.TELDAREL ? comboBox1.Items.Count + 1 : comboBox1.Items.Count));
                        cr.Style = c1FlexGrid2.Styles["notEditable"];

                        cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cislo"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["popis"].Index);
                        cr.Style = c1FlexGrid2.Styles["notEditable"];

                        cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cena"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index);
                        cr.Style = c1FlexGrid2.Styles["editable"];
                    }
                }
            }
            // Cleared so that combo index changes made by code after a rebind do not redistribute
            // amounts.
            zmena_comba = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="findr"></param>
        private void NastavCombo(DataRow findr)
        {
            // Selects the combo item whose kod, compared as trimmed text, equals the kod of findr,
            // and copies its name and code into the current investor fields. When nothing matches,
            // the selection and fields are left unchanged.
            zmena_comba = false;
            for (int i = 0; i < comboBox1.Items.Count; i++)
            {
                DataRowView dr = (DataRowView)comboBox1.Items[i];
                if (dr["kod"].ToString().Trim() == findr["kod"].ToString().Trim())
                {
                    comboBox1.SelectedIndex = i;
                    cur_investor = dr["nazev"].ToString().Trim();
                    kod_cur_investor = dr["kod"];
                    return;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="kod"></param>
        private void NastavCombo(int kod)
        {
            // Matches only items whose kod is Int32, so the synthetic DBNull entry is never
            // selected. zmena_comba is cleared first so that the resulting index change does not
            // redistribute amounts.
            zmena_comba = false;
            int p = comboBox1.Items.Count;
            if (ModulASPESpravce.TELDAREL)
            {
                p = comboBox1.Items.Count + 1;
            }

            for (int i = 0; i < p; i++)
            {
                DataRowView dr = (DataRowView)comboBox1.Items[i];
                if (dr["kod"] is Int32)
                {
                    if (Convert.ToInt32(dr["kod"]) == kod)
                    {
                        comboBox1.SelectedIndex = i;
                        cur_investor = dr["nazev"].ToString().Trim();
                        kod_cur_investor = dr["kod"];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Funkce z DB nahraje data pro rozpis. Nahraje informace o investorovi z odpovidajiciho pondeli
        /// a data o faktuře
        /// </summary>
        /// <returns></returns>
        private DataSet NahrajData_Investori()
        {
            // Loads the invoice's billing data into dsPOl before the investors are read.
            dsPOl = server.VratFakturaci();
            // Načte investory faktury, pokud neni pojmenována - načte investory dle SR
            DataSet dsResult = server.VratInvestoryObjektuFa(Convert.ToInt32(_thisFakt.Kod));
            // When the invoice lists no investors of its own, the investors of the variant are
            // used instead.
            if (dsResult.Tables[0].Rows.Count == 0)
            {
                dsResult = server.VratInvestorySR(cislo_varianty);
            }

            // The synthetic row is added to the bound table, so it always shows as the last combo
            // item. Other code relies on Items.Count - 1 being this entry outside TELDAREL.
            comboBox1.DataSource = dsResult.Tables[0];
            // Items display "nazev", while code elsewhere reads "kod" and "znacka" from the
            // DataRowView behind each item.
            comboBox1.DisplayMember = dsResult.Tables[0].Columns["nazev"].ColumnName;
            DataRowView dRwOr = null;
            if (!ModulASPESpravce.TELDAREL)
            {
                // The synthetic entry has a DBNull kod and a caption from the string resources.
                // Code that meets a DBNull kod treats it as "all investors".
                DataRow dr1 = dsResult.Tables[0].NewRow();
                dr1["kod"] = System.DBNull.Value;
                dr1["nazev"] = StringResource.GetString("StringRes");
                dsResult.Tables[0].Rows.Add(dr1);
            }
            // In TELDAREL with no investors the table stays empty, and the current investor fields
            // keep their previous values.
            if (dsResult.Tables[0].Rows.Count > 0)
            {
                // After binding, the first row is the selected item.
                dRwOr = (DataRowView)comboBox1.SelectedItem;
                cur_investor = dRwOr["nazev"].ToString().Trim();
                kod_cur_investor = dRwOr["kod"];
            }
            // The returned set becomes ds_investori in NactiSplatky. NactiDataRozpisu reads it to
            // build the investor columns.
            return dsResult;
        }

        /// <summary>
        /// 
        /// </summary>
        public void UlozRozpis(TreeNode node)
        {
            // The global write right is checked before the control's own PRavoZapisu. Either one
            // missing stops the save with a message.
            if (!GlobalObj.PravoZapisu)
            {
                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!PRavoZapisu)
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
                return;
            }
            else
            {
                // The current instalment is marked "!" when the needs total shown in rozpis_p_lbl
                // differs from its price. Otherwise the mark is cleared.
                if (c1FGRozpisSplatek.Row > 0)
                {
                    // Kontrola celkové ceny
                    if (GlobalObj.VratJakoDecimalIDBnull(rozpis_p_lbl.Text) != GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "cena"]))
                    {

                        // Editing is switched on only around the write, so users cannot type into
                        // the marker column.
                        c1FGRozpisSplatek.Cols["spravne"].AllowEditing = true;
                        c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "spravne"] = "!";
                        c1FGRozpisSplatek.Cols["spravne"].AllowEditing = false;
                    }
                    else if (GlobalObj.VratJakoDecimalIDBnull(rozpis_p_lbl.Text) != GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "cena"]))
                    {
                        c1FGRozpisSplatek.Cols["spravne"].AllowEditing = true;
                        c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "spravne"] = "!";
                        c1FGRozpisSplatek.Cols["spravne"].AllowEditing = false;
                    }
                    else
                    {
                        c1FGRozpisSplatek.Cols["spravne"].AllowEditing = true;
                        c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "spravne"] = string.Empty;
                        c1FGRozpisSplatek.Cols["spravne"].AllowEditing = false;
                    }
                }

                // The invoice code comes from the node passed in, not from _thisFakt. node.Tag
                // must be an IFakturace.
                int kod_faktury = (node.Tag as IFakturace).Kod;

                // The save table is flat, with one row per item, instalment and investor. This is
                // the reverse of the aggregation in NactiDataRozpisu.
                DataSet dsSave = new DataSet();
                // One table, f_inv_rozpis, holds both needs and sources. Its rows differ only in
                // k_typ_sr, which is the item code.
                DataTable dtData = new DataTable("f_inv_rozpis");
                dtData.Columns.Add("kod", typeof(Int32));
                DataColumn dc = new DataColumn("k_faktura", typeof(Int32));
                dtData.Columns.Add(dc);
                dc = new DataColumn("k_typ_sr", typeof(Int32));
                dtData.Columns.Add(dc);
                dc = new DataColumn("k_partner", typeof(Int32));
                dtData.Columns.Add(dc);
                dc = new DataColumn("cena", typeof(Decimal));
                dtData.Columns.Add(dc);
                dtData.Columns.Add("k_splatka", typeof(Int32));
                dtData.Columns.Add("mix", typeof(Int32));

                dsSave.Tables.Add(dtData);

                // Without a loaded breakdown nothing is sent and the grids are not reloaded.
                if (ds_polozky != null)
                {
                    // Ukladam POTREBY
                    if (ds_polozky.Tables.Contains("potreby"))
                    {
                        // Every needs row of every instalment is saved, not only the rows visible
                        // in the grid.
                        foreach (DataRow dr in ds_polozky.Tables["potreby"].Rows)
                        {
                            // Outside TELDAREL the last combo item is the synthetic "all investors"
                            // entry. Its DBNull kod would fail the cast below, so it is left out.
                            int iInvestoru = comboBox1.Items.Count - 1;
                            if (ModulASPESpravce.TELDAREL)
                            {
                                iInvestoru = comboBox1.Items.Count;
                            }

                            for (int i = 0; i < iInvestoru; i++)
                            {
                                DataRowView drv = (DataRowView)comboBox1.Items[i];
                                // Each real investor item has an Int32 kod, which also names its
                                // amount column.
                                int kod_i = (Int32)drv["kod"];
                                DataRow drData = dsSave.Tables[0].NewRow();

                                // Temporary keys are -1, -2, … in order of the rows actually
                                // added. Skipped zero rows use up no number, so the keys stay
                                // unique.
                                drData["kod"] = -(dsSave.Tables[0].Rows.Count + 1);
                                drData["k_faktura"] = kod_faktury;
                                // k_typ_sr receives the code of the need or source item, and
                                // k_partner the investor code.
                                drData["k_typ_sr"] = dr["kod"];
                                drData["k_partner"] = drv["kod"];
                                drData["k_splatka"] = dr["k_splatka"];
                                drData["mix"] = dr["mix"];
                                // The amount comes from the investor's own column. A row with "10"
                                // = 100 and "11" = 0 yields one saved row, with k_partner 10 and
                                // cena 100.
                                drData["cena"] = GlobalObj.VratJakoDecimalIDBnull(dr[kod_i.ToString().Trim()]);

                                // Zero amounts are not stored at all.
                                if ((decimal)drData["cena"] != 0)
                                {
                                    dsSave.Tables[0].Rows.Add(drData);
                                }
                            }
                        }
                    }

                    // Ukladám ZDROJE
                    if (ds_polozky.Tables.Contains("zdroje"))
                    {
                        // Sources are saved like needs. These rows get no kod or mix value, so
                        // those columns stay DBNull.
                        foreach (DataRow dr in ds_polozky.Tables["zdroje"].Rows)
                        {
                            int iInvestoru = comboBox1.Items.Count - 1;
                            if (ModulASPESpravce.TELDAREL)
                            {
                                iInvestoru = comboBox1.Items.Count;
                            }
                            for (int i = 0; i < iInvestoru; i++)
                            {
                                DataRowView drv = (DataRowView)comboBox1.Items[i];
                                // This loop overwrites the current investor fields with each
                                // investor in turn. NactiSplatky below sets them again through
                                // NahrajData_Investori.
                                cur_investor = (string)drv["znacka"];
                                kod_cur_investor = drv["kod"];

                                DataRow drData = dsSave.Tables[0].NewRow();

                                drData["k_faktura"] = kod_faktury;
                                drData["k_typ_sr"] = dr["kod"];
                                drData["k_partner"] = drv["kod"];
                                drData["k_splatka"] = dr["k_splatka"];

                                // Source amounts are read from the column named by the investor
                                // code just taken from the combo item.
                                if (kod_cur_investor != null) drData["cena"] = System.Convert.ToDecimal(dr[kod_cur_investor.ToString().Trim()]);
                                else drData["cena"] = 0;

                                if ((decimal)drData["cena"] != 0)
                                {
                                    dsSave.Tables[0].Rows.Add(drData);
                                }
                            }
                        }
                    }
                    dsSave.Tables[0].TableName = "f_inv_rozpis";
                    // Instalments and breakdown go to the server in one call.
                    server.UlozSplatku(dsSplatky, dsSave, kod_faktury);
                    // The instalment grid is hidden while it is reloaded, and the previously
                    // selected row index is selected again afterwards.
                    c1FGRozpisSplatek.Visible = false;
                    // The row index is read before the reload so that the same position can be
                    // selected again afterwards.
                    int indx = c1FGRozpisSplatek.Row;                    
                    NactiSplatky();
                    c1FGRozpisSplatek.Select(indx, 1);                    
                    c1FGRozpisSplatek.Visible = true;
                    // zmena is cleared only after the server call and the reload have finished.
                    zmena = false;
                }
            }
        }

        /// <param name="stara_cena"></param>
        /// <param name="nova_cena"></param>
        /// <param name="cena"></param>
        /// <returns></returns>
        private decimal VypocitejCelkovouCenu(decimal stara_cena, decimal nova_cena, decimal cena)
        {
            // Replaces one amount inside a total. A total of 500 with an old amount of 100 and a
            // new one of 150 gives 500 - 100 + 150 = 650.
            cena = cena - stara_cena + nova_cena;
            return cena;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="zdroj"></param>
        /// <returns></returns>
        private decimal VypocitejCelkovouCenu(bool zdroj)
        {
            // Sums cena over the rows of the grid's DataView, which is only the selected
            // instalment. Two rows of 100 and 50 give 150, and a grid without a bound view gives
            // 0. The local cena2 hides the field of the same name.
            decimal cena2 = 0;
            if (!zdroj)
            {
                // The argument false reads the needs grid.
                DataView dv = (DataView)c1FlexGrid1.DataSource;
                if (dv != null)
                {
                    foreach (DataRowView drv in dv)
                    {
                        cena2 += System.Convert.ToDecimal(drv["cena"]);
                    }
                }
            }
            else
            {
                // The argument true reads the sources grid.
                DataView dv = (DataView)c1FlexGrid2.DataSource;
                if (dv != null)
                {
                    foreach (DataRowView drv in dv)
                    {
                        cena2 += System.Convert.ToDecimal(drv["cena"]);
                    }
                }
            }
            return cena2;
        }
        ///<summary>
        ///zjistovani sirky grid sloupce dle sirky textu 
        ///</summary>
        private int VratSirkuStr(string str)
        {
            // Measures how wide the text draws on this control's device context, in logical units.
            // The result is used to widen grid columns so new text fits.
            IntPtr Hdc = GetDC(this.Handle);
            byte[] txa = new byte[str.Length];
            // Each character is narrowed to one byte to match the byte array the import expects.
            for (int i = 0; i < str.Length; i++)
                txa[i] = (byte)str[i];
            SIZE_RET rt = new SIZE_RET();
            GetTextExtentPoint32(Hdc, txa, txa.Length, out rt);
            // The device context is released before the width is returned.
            ReleaseDC(this.Handle, Hdc);
            return rt.x;
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when disposing is true. The base class is called in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRozpis));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.label6 = new System.Windows.Forms.Label();
            this.contextMenu2 = new System.Windows.Forms.ContextMenu();
            this.lbRozepsanoPotreb = new System.Windows.Forms.Label();
            this.rozpis_p_lbl = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.l8 = new System.Windows.Forms.Label();
            this.rozpis_zd_lbl = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.asPanelRozpisPodlePotreb = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label5 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.asPanelRozpisPodleZdroju = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label8 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.asPanelRozpisSplatek = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.aspeTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.button5 = new System.Windows.Forms.Button();
            this.rozepsanosplatek = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.lbRozepsanoSplatek = new System.Windows.Forms.Label();
            this.c1FGRozpisSplatek = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.asPanelRozpisPodlePotreb.SuspendLayout();
            this.asPanelRozpisPodleZdroju.SuspendLayout();
            this.asPanelRozpisSplatek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGRozpisSplatek)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.errorProvider.SetError(this.comboBox1, resources.GetString("comboBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.comboBox1, resources.GetString("comboBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.comboBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.comboBox1, resources.GetString("comboBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.comboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox1, ((int)(resources.GetObject("comboBox1.IconPadding"))));
            this.comboBox1.Name = "comboBox1";
            this.toolTip.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.Click += new System.EventHandler(this.comboBox1_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.label3.ForeColor = System.Drawing.Color.Firebrick;
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // c1FlexGrid2
            // 
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid2.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.errorProvider.SetError(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.Error"));
            this.c1FlexGrid2.ExtendLastCol = true;
            this.helpProvider.SetHelpKeyword(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexGrid2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexGrid2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexGrid2, ((int)(resources.GetObject("c1FlexGrid2.IconPadding"))));
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            this.toolTip.SetToolTip(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.ToolTipTitle"));
            this.c1FlexGrid2.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_BeforeEdit);
            this.c1FlexGrid2.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterEdit);
            this.c1FlexGrid2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1FlexGrid2_MouseDown);
            // 
            // c1FlexGrid1
            // 
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.errorProvider.SetError(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.Error"));
            this.c1FlexGrid1.ExtendLastCol = true;
            this.helpProvider.SetHelpKeyword(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexGrid1, ((int)(resources.GetObject("c1FlexGrid1.IconPadding"))));
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTip(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid1_AfterRowColChange);
            this.c1FlexGrid1.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid1_AfterSelChange);
            this.c1FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_BeforeEdit);
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            this.c1FlexGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1FlexGrid1_MouseDown);
            // 
            // contextMenu1
            // 
            resources.ApplyResources(this.contextMenu1, "contextMenu1");
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.errorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.label6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.helpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
            this.errorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            this.toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // contextMenu2
            // 
            resources.ApplyResources(this.contextMenu2, "contextMenu2");
            // 
            // lbRozepsanoPotreb
            // 
            resources.ApplyResources(this.lbRozepsanoPotreb, "lbRozepsanoPotreb");
            this.errorProvider.SetError(this.lbRozepsanoPotreb, resources.GetString("lbRozepsanoPotreb.Error"));
            this.helpProvider.SetHelpKeyword(this.lbRozepsanoPotreb, resources.GetString("lbRozepsanoPotreb.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbRozepsanoPotreb, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbRozepsanoPotreb.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbRozepsanoPotreb, resources.GetString("lbRozepsanoPotreb.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbRozepsanoPotreb, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbRozepsanoPotreb.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbRozepsanoPotreb, ((int)(resources.GetObject("lbRozepsanoPotreb.IconPadding"))));
            this.lbRozepsanoPotreb.Name = "lbRozepsanoPotreb";
            this.toolTip.SetToolTip(this.lbRozepsanoPotreb, resources.GetString("lbRozepsanoPotreb.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lbRozepsanoPotreb, resources.GetString("lbRozepsanoPotreb.ToolTipTitle"));
            // 
            // rozpis_p_lbl
            // 
            resources.ApplyResources(this.rozpis_p_lbl, "rozpis_p_lbl");
            this.rozpis_p_lbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozpis_p_lbl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozpis_p_lbl.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.rozpis_p_lbl.EmptyORFull = true;
            this.errorProvider.SetError(this.rozpis_p_lbl, resources.GetString("rozpis_p_lbl.Error"));
            this.rozpis_p_lbl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.rozpis_p_lbl, resources.GetString("rozpis_p_lbl.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rozpis_p_lbl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rozpis_p_lbl.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rozpis_p_lbl, resources.GetString("rozpis_p_lbl.HelpString"));
            this.errorProvider.SetIconAlignment(this.rozpis_p_lbl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rozpis_p_lbl.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rozpis_p_lbl, ((int)(resources.GetObject("rozpis_p_lbl.IconPadding"))));
            this.rozpis_p_lbl.MaxLength = 32767;
            this.rozpis_p_lbl.Multiline = false;
            this.rozpis_p_lbl.Name = "rozpis_p_lbl";
            this.rozpis_p_lbl.PasswordChar = '\0';
            this.rozpis_p_lbl.ReadOnly = false;
            this.rozpis_p_lbl.SelectionStart = 0;
            this.rozpis_p_lbl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rozpis_p_lbl.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.rozpis_p_lbl, resources.GetString("rozpis_p_lbl.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rozpis_p_lbl, resources.GetString("rozpis_p_lbl.ToolTipTitle"));
            // 
            // l8
            // 
            resources.ApplyResources(this.l8, "l8");
            this.errorProvider.SetError(this.l8, resources.GetString("l8.Error"));
            this.helpProvider.SetHelpKeyword(this.l8, resources.GetString("l8.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.l8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("l8.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.l8, resources.GetString("l8.HelpString"));
            this.errorProvider.SetIconAlignment(this.l8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("l8.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.l8, ((int)(resources.GetObject("l8.IconPadding"))));
            this.l8.Name = "l8";
            this.toolTip.SetToolTip(this.l8, resources.GetString("l8.ToolTip"));
            this.toolTip.SetToolTipTitle(this.l8, resources.GetString("l8.ToolTipTitle"));
            // 
            // rozpis_zd_lbl
            // 
            resources.ApplyResources(this.rozpis_zd_lbl, "rozpis_zd_lbl");
            this.rozpis_zd_lbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozpis_zd_lbl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozpis_zd_lbl.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.rozpis_zd_lbl.EmptyORFull = true;
            this.errorProvider.SetError(this.rozpis_zd_lbl, resources.GetString("rozpis_zd_lbl.Error"));
            this.rozpis_zd_lbl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.rozpis_zd_lbl, resources.GetString("rozpis_zd_lbl.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rozpis_zd_lbl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rozpis_zd_lbl.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rozpis_zd_lbl, resources.GetString("rozpis_zd_lbl.HelpString"));
            this.errorProvider.SetIconAlignment(this.rozpis_zd_lbl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rozpis_zd_lbl.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rozpis_zd_lbl, ((int)(resources.GetObject("rozpis_zd_lbl.IconPadding"))));
            this.rozpis_zd_lbl.MaxLength = 32767;
            this.rozpis_zd_lbl.Multiline = false;
            this.rozpis_zd_lbl.Name = "rozpis_zd_lbl";
            this.rozpis_zd_lbl.PasswordChar = '\0';
            this.rozpis_zd_lbl.ReadOnly = false;
            this.rozpis_zd_lbl.SelectionStart = 0;
            this.rozpis_zd_lbl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rozpis_zd_lbl.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.rozpis_zd_lbl, resources.GetString("rozpis_zd_lbl.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rozpis_zd_lbl, resources.GetString("rozpis_zd_lbl.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.errorProvider.SetError(this.label7, resources.GetString("label7.Error"));
            this.label7.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.helpProvider.SetHelpKeyword(this.label7, resources.GetString("label7.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label7, resources.GetString("label7.HelpString"));
            this.errorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.label7.Name = "label7";
            this.toolTip.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.errorProvider.SetError(this.button1, resources.GetString("button1.Error"));
            this.helpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
            this.errorProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding"))));
            this.button1.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11;
            this.button1.Name = "button1";
            this.toolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.errorProvider.SetError(this.button3, resources.GetString("button3.Error"));
            this.helpProvider.SetHelpKeyword(this.button3, resources.GetString("button3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button3, resources.GetString("button3.HelpString"));
            this.errorProvider.SetIconAlignment(this.button3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button3, ((int)(resources.GetObject("button3.IconPadding"))));
            this.button3.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13;
            this.button3.Name = "button3";
            this.toolTip.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.errorProvider.SetError(this.button2, resources.GetString("button2.Error"));
            this.helpProvider.SetHelpKeyword(this.button2, resources.GetString("button2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button2, resources.GetString("button2.HelpString"));
            this.errorProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding"))));
            this.button2.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13;
            this.button2.Name = "button2";
            this.toolTip.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.errorProvider.SetError(this.button4, resources.GetString("button4.Error"));
            this.helpProvider.SetHelpKeyword(this.button4, resources.GetString("button4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button4, resources.GetString("button4.HelpString"));
            this.errorProvider.SetIconAlignment(this.button4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button4, ((int)(resources.GetObject("button4.IconPadding"))));
            this.button4.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11;
            this.button4.Name = "button4";
            this.toolTip.SetToolTip(this.button4, resources.GetString("button4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // asPanelRozpisPodlePotreb
            // 
            resources.ApplyResources(this.asPanelRozpisPodlePotreb, "asPanelRozpisPodlePotreb");
            this.asPanelRozpisPodlePotreb.BackColor = System.Drawing.Color.White;
            this.asPanelRozpisPodlePotreb.Controls.Add(this.rozpis_p_lbl);
            this.asPanelRozpisPodlePotreb.Controls.Add(this.label5);
            this.asPanelRozpisPodlePotreb.Controls.Add(this.label1);
            this.asPanelRozpisPodlePotreb.Controls.Add(this.button1);
            this.asPanelRozpisPodlePotreb.Controls.Add(this.button2);
            this.asPanelRozpisPodlePotreb.Controls.Add(this.lbRozepsanoPotreb);
            this.asPanelRozpisPodlePotreb.Controls.Add(this.label6);
            this.asPanelRozpisPodlePotreb.Controls.Add(this.c1FlexGrid1);
            this.errorProvider.SetError(this.asPanelRozpisPodlePotreb, resources.GetString("asPanelRozpisPodlePotreb.Error"));
            this.asPanelRozpisPodlePotreb.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelRozpisPodlePotreb, resources.GetString("asPanelRozpisPodlePotreb.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelRozpisPodlePotreb, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelRozpisPodlePotreb.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelRozpisPodlePotreb, resources.GetString("asPanelRozpisPodlePotreb.HelpString"));
            this.asPanelRozpisPodlePotreb.HomeLocation = new System.Drawing.Point(16, 277);
            this.asPanelRozpisPodlePotreb.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelRozpisPodlePotreb, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelRozpisPodlePotreb.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelRozpisPodlePotreb, ((int)(resources.GetObject("asPanelRozpisPodlePotreb.IconPadding"))));
            this.asPanelRozpisPodlePotreb.Name = "asPanelRozpisPodlePotreb";
            this.toolTip.SetToolTip(this.asPanelRozpisPodlePotreb, resources.GetString("asPanelRozpisPodlePotreb.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelRozpisPodlePotreb, resources.GetString("asPanelRozpisPodlePotreb.ToolTipTitle"));
            this.asPanelRozpisPodlePotreb.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.label5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.label5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.label5.EmptyORFull = true;
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.label5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.MaxLength = 32767;
            this.label5.Multiline = false;
            this.label5.Name = "label5";
            this.label5.PasswordChar = '\0';
            this.label5.ReadOnly = false;
            this.label5.SelectionStart = 0;
            this.label5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.label5.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // asPanelRozpisPodleZdroju
            // 
            resources.ApplyResources(this.asPanelRozpisPodleZdroju, "asPanelRozpisPodleZdroju");
            this.asPanelRozpisPodleZdroju.BackColor = System.Drawing.Color.White;
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label8);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label4);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.button4);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.button3);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.l8);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.rozpis_zd_lbl);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label7);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.c1FlexGrid2);
            this.errorProvider.SetError(this.asPanelRozpisPodleZdroju, resources.GetString("asPanelRozpisPodleZdroju.Error"));
            this.asPanelRozpisPodleZdroju.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelRozpisPodleZdroju, resources.GetString("asPanelRozpisPodleZdroju.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelRozpisPodleZdroju, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelRozpisPodleZdroju.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelRozpisPodleZdroju, resources.GetString("asPanelRozpisPodleZdroju.HelpString"));
            this.asPanelRozpisPodleZdroju.HomeLocation = new System.Drawing.Point(16, 505);
            this.asPanelRozpisPodleZdroju.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelRozpisPodleZdroju, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelRozpisPodleZdroju.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelRozpisPodleZdroju, ((int)(resources.GetObject("asPanelRozpisPodleZdroju.IconPadding"))));
            this.asPanelRozpisPodleZdroju.Name = "asPanelRozpisPodleZdroju";
            this.toolTip.SetToolTip(this.asPanelRozpisPodleZdroju, resources.GetString("asPanelRozpisPodleZdroju.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelRozpisPodleZdroju, resources.GetString("asPanelRozpisPodleZdroju.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.label8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.label8.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.label8.EmptyORFull = true;
            this.errorProvider.SetError(this.label8, resources.GetString("label8.Error"));
            this.label8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.label8, resources.GetString("label8.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label8, resources.GetString("label8.HelpString"));
            this.errorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.label8.MaxLength = 32767;
            this.label8.Multiline = false;
            this.label8.Name = "label8";
            this.label8.PasswordChar = '\0';
            this.label8.ReadOnly = false;
            this.label8.SelectionStart = 0;
            this.label8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.label8.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.helpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // asPanelRozpisSplatek
            // 
            resources.ApplyResources(this.asPanelRozpisSplatek, "asPanelRozpisSplatek");
            this.asPanelRozpisSplatek.BackColor = System.Drawing.Color.White;
            this.asPanelRozpisSplatek.Controls.Add(this.aspeTextBox1);
            this.asPanelRozpisSplatek.Controls.Add(this.button5);
            this.asPanelRozpisSplatek.Controls.Add(this.rozepsanosplatek);
            this.asPanelRozpisSplatek.Controls.Add(this.button6);
            this.asPanelRozpisSplatek.Controls.Add(this.lbRozepsanoSplatek);
            this.asPanelRozpisSplatek.Controls.Add(this.c1FGRozpisSplatek);
            this.asPanelRozpisSplatek.Controls.Add(this.label3);
            this.errorProvider.SetError(this.asPanelRozpisSplatek, resources.GetString("asPanelRozpisSplatek.Error"));
            this.asPanelRozpisSplatek.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelRozpisSplatek, resources.GetString("asPanelRozpisSplatek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelRozpisSplatek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelRozpisSplatek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelRozpisSplatek, resources.GetString("asPanelRozpisSplatek.HelpString"));
            this.asPanelRozpisSplatek.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelRozpisSplatek.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelRozpisSplatek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelRozpisSplatek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelRozpisSplatek, ((int)(resources.GetObject("asPanelRozpisSplatek.IconPadding"))));
            this.asPanelRozpisSplatek.Name = "asPanelRozpisSplatek";
            this.toolTip.SetToolTip(this.asPanelRozpisSplatek, resources.GetString("asPanelRozpisSplatek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelRozpisSplatek, resources.GetString("asPanelRozpisSplatek.ToolTipTitle"));
            // 
            // aspeTextBox1
            // 
            resources.ApplyResources(this.aspeTextBox1, "aspeTextBox1");
            this.aspeTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox1.EmptyORFull = true;
            this.errorProvider.SetError(this.aspeTextBox1, resources.GetString("aspeTextBox1.Error"));
            this.aspeTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.aspeTextBox1, resources.GetString("aspeTextBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.aspeTextBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aspeTextBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.aspeTextBox1, resources.GetString("aspeTextBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.aspeTextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aspeTextBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.aspeTextBox1, ((int)(resources.GetObject("aspeTextBox1.IconPadding"))));
            this.aspeTextBox1.MaxLength = 32767;
            this.aspeTextBox1.Multiline = false;
            this.aspeTextBox1.Name = "aspeTextBox1";
            this.aspeTextBox1.PasswordChar = '\0';
            this.aspeTextBox1.ReadOnly = false;
            this.aspeTextBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox1, ((bool)(resources.GetObject("aspeTextBox1.ShowHelp"))));
            this.aspeTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aspeTextBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.aspeTextBox1, resources.GetString("aspeTextBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.aspeTextBox1, resources.GetString("aspeTextBox1.ToolTipTitle"));
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.errorProvider.SetError(this.button5, resources.GetString("button5.Error"));
            this.helpProvider.SetHelpKeyword(this.button5, resources.GetString("button5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button5, resources.GetString("button5.HelpString"));
            this.errorProvider.SetIconAlignment(this.button5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button5, ((int)(resources.GetObject("button5.IconPadding"))));
            this.button5.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11;
            this.button5.Name = "button5";
            this.toolTip.SetToolTip(this.button5, resources.GetString("button5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // rozepsanosplatek
            // 
            resources.ApplyResources(this.rozepsanosplatek, "rozepsanosplatek");
            this.rozepsanosplatek.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozepsanosplatek.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozepsanosplatek.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.rozepsanosplatek.EmptyORFull = true;
            this.errorProvider.SetError(this.rozepsanosplatek, resources.GetString("rozepsanosplatek.Error"));
            this.rozepsanosplatek.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.rozepsanosplatek, resources.GetString("rozepsanosplatek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rozepsanosplatek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rozepsanosplatek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rozepsanosplatek, resources.GetString("rozepsanosplatek.HelpString"));
            this.errorProvider.SetIconAlignment(this.rozepsanosplatek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rozepsanosplatek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rozepsanosplatek, ((int)(resources.GetObject("rozepsanosplatek.IconPadding"))));
            this.rozepsanosplatek.MaxLength = 32767;
            this.rozepsanosplatek.Multiline = false;
            this.rozepsanosplatek.Name = "rozepsanosplatek";
            this.rozepsanosplatek.PasswordChar = '\0';
            this.rozepsanosplatek.ReadOnly = false;
            this.rozepsanosplatek.SelectionStart = 0;
            this.rozepsanosplatek.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rozepsanosplatek.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.rozepsanosplatek, resources.GetString("rozepsanosplatek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rozepsanosplatek, resources.GetString("rozepsanosplatek.ToolTipTitle"));
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.errorProvider.SetError(this.button6, resources.GetString("button6.Error"));
            this.helpProvider.SetHelpKeyword(this.button6, resources.GetString("button6.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button6.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button6, resources.GetString("button6.HelpString"));
            this.errorProvider.SetIconAlignment(this.button6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button6, ((int)(resources.GetObject("button6.IconPadding"))));
            this.button6.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13;
            this.button6.Name = "button6";
            this.toolTip.SetToolTip(this.button6, resources.GetString("button6.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button6, resources.GetString("button6.ToolTipTitle"));
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // lbRozepsanoSplatek
            // 
            resources.ApplyResources(this.lbRozepsanoSplatek, "lbRozepsanoSplatek");
            this.errorProvider.SetError(this.lbRozepsanoSplatek, resources.GetString("lbRozepsanoSplatek.Error"));
            this.helpProvider.SetHelpKeyword(this.lbRozepsanoSplatek, resources.GetString("lbRozepsanoSplatek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lbRozepsanoSplatek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbRozepsanoSplatek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lbRozepsanoSplatek, resources.GetString("lbRozepsanoSplatek.HelpString"));
            this.errorProvider.SetIconAlignment(this.lbRozepsanoSplatek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbRozepsanoSplatek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lbRozepsanoSplatek, ((int)(resources.GetObject("lbRozepsanoSplatek.IconPadding"))));
            this.lbRozepsanoSplatek.Name = "lbRozepsanoSplatek";
            this.toolTip.SetToolTip(this.lbRozepsanoSplatek, resources.GetString("lbRozepsanoSplatek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lbRozepsanoSplatek, resources.GetString("lbRozepsanoSplatek.ToolTipTitle"));
            // 
            // c1FGRozpisSplatek
            // 
            resources.ApplyResources(this.c1FGRozpisSplatek, "c1FGRozpisSplatek");
            this.c1FGRozpisSplatek.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FGRozpisSplatek.BackColor = System.Drawing.SystemColors.Window;
            this.c1FGRozpisSplatek.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.errorProvider.SetError(this.c1FGRozpisSplatek, resources.GetString("c1FGRozpisSplatek.Error"));
            this.c1FGRozpisSplatek.ExtendLastCol = true;
            this.helpProvider.SetHelpKeyword(this.c1FGRozpisSplatek, resources.GetString("c1FGRozpisSplatek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FGRozpisSplatek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FGRozpisSplatek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FGRozpisSplatek, resources.GetString("c1FGRozpisSplatek.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FGRozpisSplatek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FGRozpisSplatek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FGRozpisSplatek, ((int)(resources.GetObject("c1FGRozpisSplatek.IconPadding"))));
            this.c1FGRozpisSplatek.Name = "c1FGRozpisSplatek";
            this.c1FGRozpisSplatek.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FGRozpisSplatek.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FGRozpisSplatek.Styles"));
            this.toolTip.SetToolTip(this.c1FGRozpisSplatek, resources.GetString("c1FGRozpisSplatek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FGRozpisSplatek, resources.GetString("c1FGRozpisSplatek.ToolTipTitle"));
            this.c1FGRozpisSplatek.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FGRozpisSplatek_AfterDragColumn);
            this.c1FGRozpisSplatek.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRozpisSplatek_AfterResizeColumn);
            this.c1FGRozpisSplatek.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FGRozpisSplatek_BeforeRowColChange);
            this.c1FGRozpisSplatek.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FGRozpisSplatek_AfterRowColChange);
            this.c1FGRozpisSplatek.EnterCell += new System.EventHandler(this.c1FGRozpisSplatek_EnterCell);
            this.c1FGRozpisSplatek.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRozpisSplatek_StartEdit);
            this.c1FGRozpisSplatek.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRozpisSplatek_AfterEdit);
            this.c1FGRozpisSplatek.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.c1FGRozpisSplatek_ValidateEdit);
            // 
            // ucRozpis
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.asPanelRozpisPodleZdroju);
            this.Controls.Add(this.asPanelRozpisPodlePotreb);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.asPanelRozpisSplatek);
            this.Controls.Add(this.label2);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucRozpis";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Click += new System.EventHandler(this.ucRozpis_Click);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.asPanelRozpisPodlePotreb.ResumeLayout(false);
            this.asPanelRozpisPodleZdroju.ResumeLayout(false);
            this.asPanelRozpisSplatek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FGRozpisSplatek)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Přidání potřeby
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Checks run in order: write right, at least one real investor, a selected instalment,
            // then a non-zero invoice price. The first check that fails shows its message and ends
            // the handler.
            if (!PRavoZapisu)
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
                return;
            }
            // Outside TELDAREL the combo always holds the synthetic "all investors" entry, so at least
            // two items are needed for one real investor.
            if ((!ModulASPESpravce.TELDAREL && comboBox1.Items.Count < 2) || (ModulASPESpravce.TELDAREL && comboBox1.Items.Count < 1))
            {
                MessageBox.Show(StringResource.GetString("strChzbiBudoucMajitele"), StringResource.GetString("strASPE"));
                return;
            }
			// Row 0 is the header, so a value below 1 means no instalment is selected.
			if (c1FGRozpisSplatek.Row <1)
			{
				MessageBox.Show(StringResource.GetString("strNemateSplatku"), StringResource.GetString("strASPE"));
                return;
			}
            // Only needs require a non-zero invoice price. Sources (button4_Click) skip this
            // check.
            if (!PridaniPotrebZdroju())
            {
                return;
            }
           
            // zmena is set before the dialog opens, so cancelling it still leaves the control
            // marked as changed.
            zmena = true;
            int sirkaSloupce = 0; // used for compute grid sizes
            // The false argument asks the dialog for needs. The code treats a null result from
            // VratVybranyRadek as no choice.
            frmZdrojePotreby frmZdrojePotreby = new frmZdrojePotreby(server, false, cislo_varianty);
            frmZdrojePotreby.ShowDialog(this);
            DataRow vybranyUkolyRadek = frmZdrojePotreby.VratVybranyRadek();
            // This is the needs total of the current instalment before the new row is added.
            decimal cc = VypocitejCelkovouCenu(false);
            if (vybranyUkolyRadek != null)
            {
                // NewRow gives every investor column its default 0, so only the column set below
                // gets the amount.
                DataRow drnova = ds_polozky.Tables["potreby"].NewRow();
                drnova["kod"] = vybranyUkolyRadek["kod"];
                drnova["cislo"] = vybranyUkolyRadek["cislo"];
                sirkaSloupce = VratSirkuStr(drnova["cislo"].ToString().Trim());
                // Columns only ever widen to fit, never shrink.
                if (sirkaSloupce > c1FlexGrid1.Cols["cislo"].Width) c1FlexGrid1.Cols["cislo"].Width = sirkaSloupce;


                drnova["oddil"] = vybranyUkolyRadek["znacka"];
                // The new row belongs to the visible instalment. The filtered view shows it as the
                // last grid row, which the styling below addresses.
                drnova["k_splatka"] = Kod_Splatky;  
                sirkaSloupce = VratSirkuStr(drnova["oddil"].ToString().Trim());
                if (sirkaSloupce > c1FlexGrid1.Cols["oddil"].Width) c1FlexGrid1.Cols["oddil"].Width = sirkaSloupce;

                drnova["popis"] = vybranyUkolyRadek["nazev"];
                sirkaSloupce = VratSirkuStr(drnova["popis"].ToString().Trim());
                if (sirkaSloupce > c1FlexGrid1.Cols["popis"].Width) c1FlexGrid1.Cols["popis"].Width = sirkaSloupce;

                // The new row takes what is still unallocated in the instalment. For example, 1
                // 000 - 750 gives 250. It is negative when the instalment is already
                // over-allocated.
                drnova["cena"] = GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "cena"]) - cc;

                // For "all investors", the amount goes to the first column whose name parses as an
                // integer, which is the first investor column. The catch just skips non-numeric
                // names.
                if (kod_cur_investor == DBNull.Value)
                {
                    for (int t = 0; t < c1FlexGrid1.Cols.Count; t++)
                        try
                        {
                            // A column name that is not numeric makes Convert.ToInt32 throw, and
                            // the loop moves on to the next column.
                            Convert.ToInt32(c1FlexGrid1.Cols[t].Name);
                            drnova[t] = drnova["cena"];
                            break;
                        }
                        catch
                        {
                        }
                }
                else
                {
                    // The current investor code, as text, is the name of its amount column.
                    drnova[kod_cur_investor.ToString()] = drnova["cena"];
                }
                // After this Add, the filtered view shows the row, and Rows.Count - 1 in the
                // styling below refers to it.
                ds_polozky.Tables["potreby"].Rows.Add(drnova);
                // After AcceptChanges the row counts as unchanged. Saving rebuilds everything from
                // the rows themselves.
                ds_polozky.AcceptChanges();

                // The new last grid row is styled by the same rules as in ZmenNastaveniFormu.
                if (!ModulASPESpravce.TELDAREL && comboBox1.SelectedIndex == comboBox1.Items.Count - 1)
                {
                    // The descriptive columns of the new row are locked from kod to popis.
                    CellRange cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["kod"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["popis"].Index);
                    cr.Style = c1FlexGrid1.Styles["notEditable"];

                    // The new row's investor columns, through the last column, follow the same
                    // rule as in ZmenNastaveniFormu.
                    cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols.Count - 1);
                    cr.Style = c1FlexGrid1.Styles["editable"];

                    cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index);
                    cr.Style = c1FlexGrid1.Styles["notEditable"];
                }
                else
                {
                    if (!ModulASPESpravce.TELDAREL)
                    {
                        CellRange cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["kod"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["popis"].Index);
                        cr.Style = c1FlexGrid1.Styles["notEditable"];

                        cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols.Count - 1);
                        cr.Style = c1FlexGrid1.Styles["notEditable"];

                        cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index);
                        cr.Style = c1FlexGrid1.Styles["editable"];
                    }
                    else
                    {
                        CellRange cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["kod"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["popis"].Index);
                        cr.Style = c1FlexGrid1.Styles["notEditable"];

                        cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["mix"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols.Count - 1);
                        cr.Style = c1FlexGrid1.Styles["notEditable"];

                        cr = c1FlexGrid1.GetCellRange(c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["mix"].Index);
                        cr.Style = c1FlexGrid1.Styles["editable"];
                    }
                }

                // The running total is adjusted rather than summed again.
                cena += AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(drnova["cena"]), 4);
                rozpis_p_lbl.Text = cena.ToString(CisloFormat);
                // Remaining needs are the instalment price minus the adjusted total.
                label5.Text = (cena_splatky - cena).ToString(CisloFormat);
            }
        }

        /// <summary>
        /// Zrušení potřeby
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, System.EventArgs e)
        {
            // The same write-right check guards removal.
            if (!PRavoZapisu)
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
                return;
            }
            // zmena is set even if the user answers No.
            zmena = true;
            // Row is the grid row, and the matching view row is Row - 1.
            sel_indx = c1FlexGrid1.Row;
            if (sel_indx >0){
                // The row is taken from the view, so the row removed is the one shown, not the
                // table row at the same position.
                DataRow drPotreba = ((DataView)c1FlexGrid1.DataSource)[sel_indx - 1].Row;
                if(MessageBox.Show(this, StringResource.GetString("strDotazPotreba")+" "+drPotreba["oddil"].ToString().Trim()+"?", StringResource.GetString("strASPE"),MessageBoxButtons.YesNo)==DialogResult.Yes){
                    // The row price is subtracted before the row is deleted.
                    cena -= System.Convert.ToDecimal(c1FlexGrid1[sel_indx, "cena"]);
                    drPotreba.Delete();
                    // AcceptChanges detaches the deleted row, so it also leaves the filtered view
                    // and the later save.
                    ds_polozky.AcceptChanges();
                    rozpis_p_lbl.Text = cena.ToString(CisloFormat);
                    label5.Text = (cena_splatky - cena).ToString(CisloFormat);
                }
            }
            else
            {
                // Nothing is removed when only the header is selected.
                MessageBox.Show(StringResource.GetString("strBezVyberu"), StringResource.GetString("strASPE"));
            }
        }

		private void c1FlexGrid1_DoubleClick(object sender, System.EventArgs e) {}

        /// <summary>
        /// Přidání zdroje
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button4_Click(object sender, System.EventArgs e)
        {
            // Sources use the same checks as needs except the invoice price check.
            if (!PRavoZapisu)
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
                return;
            }
            if ((!ModulASPESpravce.TELDAREL && comboBox1.Items.Count < 2) || (ModulASPESpravce.TELDAREL && comboBox1.Items.Count < 1))
            {
                MessageBox.Show(StringResource.GetString("strChzbiBudoucMajitele"), StringResource.GetString("strASPE"));
                return;
            }
			if (c1FGRozpisSplatek.Row <1)
			{
				MessageBox.Show(StringResource.GetString("strNemateSplatku"), StringResource.GetString("strASPE"));
                return;
			}
            zmena = true;
            int sirkaSloupce = 0; // used for compute grid sizes
            // The true argument asks the dialog for sources.
            frmZdrojePotreby frmZdrojePotreby = new frmZdrojePotreby(server, true, cislo_varianty); //True zdroje, false potreby
            frmZdrojePotreby.ShowDialog(this);
            DataRow vybranyUkolyRadek = frmZdrojePotreby.VratVybranyRadek();
            decimal cc = 0;
            // This is the sources total of the instalment before the new row is added.
            cc = VypocitejCelkovouCenu(true);
            if (vybranyUkolyRadek != null)
            {
                DataRow drnova = ds_polozky.Tables["zdroje"].NewRow();
                drnova["kod"] = vybranyUkolyRadek["kod"];
                drnova["cislo"] = vybranyUkolyRadek["cislo"];
                
                // The new source belongs to the visible instalment, so the filtered view shows it.
                drnova["k_splatka"] = Kod_Splatky;
                sirkaSloupce = VratSirkuStr(drnova["cislo"].ToString().Trim());
                if (sirkaSloupce > c1FlexGrid2.Cols["cislo"].Width) c1FlexGrid2.Cols["cislo"].Width = sirkaSloupce;

                drnova["oddil"] = vybranyUkolyRadek["znacka"];
                sirkaSloupce = VratSirkuStr(drnova["oddil"].ToString().Trim());
                if (sirkaSloupce > c1FlexGrid2.Cols["oddil"].Width) c1FlexGrid2.Cols["oddil"].Width = sirkaSloupce;

                drnova["popis"] = vybranyUkolyRadek["nazev"];
                sirkaSloupce = VratSirkuStr(drnova["popis"].ToString().Trim());
                if (sirkaSloupce > c1FlexGrid2.Cols["popis"].Width) c1FlexGrid2.Cols["popis"].Width = sirkaSloupce;

                // The new source takes what is still unallocated. With an instalment price of 1
                // 000 and 750 allocated it gets 250.
                drnova["cena"] = GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "cena"]) - cc;

                if (kod_cur_investor == DBNull.Value)
                {
                    for (int i = 0; i < c1FlexGrid2.Cols.Count; i++)
                        try
                        {
                            // As for needs, the first column whose name parses as an integer
                            // receives the amount.
                            Convert.ToInt32(c1FlexGrid2.Cols[i].Name);
                            drnova[i] = drnova["cena"];
                            break;
                        }
                        catch
                        {
                        }
                }
                else
                {
                    drnova[kod_cur_investor.ToString()] = drnova["cena"];
                }
                // After Add, the row is the last one in the filtered view, and AcceptChanges marks
                // it unchanged.
                ds_polozky.Tables["zdroje"].Rows.Add(drnova);
                ds_polozky.AcceptChanges();

                if (!ModulASPESpravce.TELDAREL && comboBox1.SelectedIndex == comboBox1.Items.Count - 1)
                {
                    CellRange cr = c1FlexGrid2.GetCellRange(c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["kod"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["popis"].Index);
                    cr.Style = c1FlexGrid2.Styles["notEditable"];

                    cr = c1FlexGrid2.GetCellRange(c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index + 1, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols.Count - 1);
                    cr.Style = c1FlexGrid2.Styles["editable"];

                    cr = c1FlexGrid2.GetCellRange(c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index);
                    cr.Style = c1FlexGrid2.Styles["notEditable"];
                }
                else
                {   
                    // This covers a single investor outside TELDAREL and every TELDAREL case:
                    // investor columns locked, cena editable.
                    CellRange cr = c1FlexGrid2.GetCellRange(c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["kod"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["popis"].Index);
                    cr.Style = c1FlexGrid2.Styles["notEditable"];

                    cr = c1FlexGrid2.GetCellRange(c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index + 1, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols.Count - 1);
                    cr.Style = c1FlexGrid2.Styles["notEditable"];

                    cr = c1FlexGrid2.GetCellRange(c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index);
                    cr.Style = c1FlexGrid2.Styles["editable"];
                }

                // The running sources total is adjusted by the new row's price, passed through
                // Round5 with 4.
                cena2 += AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(drnova["cena"]), 4);
                rozpis_zd_lbl.Text = cena2.ToString(CisloFormat);
                // Remaining sources are measured against the price in the instalment grid's
                // current row.
                label8.Text = (GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "cena"]) - cena2).ToString(CisloFormat);
            }
        }

        /// <summary>
        /// Zrušení zdroje
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, System.EventArgs e)
        {
            if (!PRavoZapisu)
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
                return;
            }
            // zmena is set even if the user answers No.
            zmena = true;
            sel_indx2 = c1FlexGrid2.Row;
            if (sel_indx2 > 0)
            {
                // The row is taken from the filtered view, matching grid row sel_indx2.
                DataRow drZdroj = ((DataView)c1FlexGrid2.DataSource)[sel_indx2 - 1].Row;
                if (MessageBox.Show(this, StringResource.GetString("strZrusitZdroj")+" "+drZdroj["oddil"].ToString().Trim()+"?", StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The row price is subtracted before the row is deleted, while the grid cell
                    // can still be read.
                    cena2 -= System.Convert.ToDecimal(c1FlexGrid2[sel_indx2, "cena"]);
                    drZdroj.Delete();
                    ds_polozky.AcceptChanges();
                    rozpis_zd_lbl.Text = cena2.ToString(CisloFormat);
                    // Remaining sources are measured against cena_splatky here.
                    label8.Text = (cena_splatky - cena2).ToString(CisloFormat);
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNevybranyZdroj"), StringResource.GetString("strASPE"));
            }
        }

		private void c1FlexGrid1_MouseDown(object sender, MouseEventArgs e)
		{

			// Only the right button opens the menu. Other clicks keep the grid's normal behaviour.
			if(e.Button == MouseButtons.Right)
			{
				// When no data row is selected yet, the menu does not open.
				sel_indx = c1FlexGrid1.RowSel;
				if(sel_indx<1)
				{
					return;
				}
				// Clicks on the header row or the first column do not open the menu.
				C1.Win.C1FlexGrid.HitTestInfo hti= c1FlexGrid1.HitTest(e.X, e.Y);
				if(hti.Row < 1 || hti.Column < 1)
				{
				}
				else
				{
					// The clicked cell is selected so the menu handler works on that row.
					c1FlexGrid1.Select(hti.Row,hti.Column,true);
					Point tmpPoint = new Point(e.X, e.Y);
					// The menu opens at the click point, relative to the grid.
					contextMenu1.Show(c1FlexGrid1, tmpPoint);
				}
			}
		}

        protected void menuItem1_Click(object sender, System.EventArgs e)
        {
            // RowSel is a grid row. It is checked against the row count of the whole needs table,
            // not of the filtered view.
            sel_indx = c1FlexGrid1.RowSel;
            if (sel_indx >0 && !(sel_indx > ds_polozky.Tables["potreby"].Rows.Count))
            {
                // The dialog lists needs, and the chosen item replaces the item in the selected
                // row.
                frmZdrojePotreby frmZdrojePotreby = new frmZdrojePotreby(server, false, cislo_varianty);
                frmZdrojePotreby.ShowDialog(this);
                DataRow vybranyUkolyRadek = frmZdrojePotreby.VratVybranyRadek();
                if (vybranyUkolyRadek != null)
                {
                    // The row to change is taken from the filtered view at RowSel - 1.
                    DataRow drZmena = ((DataView)c1FlexGrid1.DataSource)[sel_indx - 1].Row;
                    drZmena["kod"] = vybranyUkolyRadek["kod"];
                    drZmena["cislo"] = vybranyUkolyRadek["cislo"];
                    drZmena["oddil"] = vybranyUkolyRadek["znacka"];
                    drZmena["popis"] = vybranyUkolyRadek["nazev"];
                    // The replaced item starts with a zero price and a zero amount for the current
                    // investor, or for every investor when all are selected. Totals are then summed
                    // again from the grid.
                    drZmena["cena"] = 0;
                    if (kod_cur_investor == DBNull.Value)
                    {
                        foreach (DataRow drInv in ds_investori.Tables[0].Rows)
                            if (drInv["kod"] != DBNull.Value) drZmena[drInv["kod"].ToString().Trim()] = 0;
                    }
                    else drZmena[kod_cur_investor.ToString().Trim()] = 0;
                }
                for (int i = 5; i > ds_polozky.Tables["potreby"].Columns.Count; i++)
                    ds_polozky.Tables["potreby"].Rows[sel_indx-1][i] = 0;
                // The needs total and remaining amount are summed again from the current view.
                cena = VypocitejCelkovouCenu(false);
                rozpis_p_lbl.Text = cena.ToString(CisloFormat);
                label5.Text = (cena_splatky - cena).ToString(CisloFormat);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void menuItem2_Click(object sender, System.EventArgs e)
        {
            // Same flow as menuItem1_Click, applied to the sources grid and the "zdroje" table.
            sel_indx2 = c1FlexGrid2.RowSel;
            if (sel_indx2 >0 && !(sel_indx2 > ds_polozky.Tables["zdroje"].Rows.Count))
            {
                frmZdrojePotreby frmZdrojePotreby = new frmZdrojePotreby(server, true, cislo_varianty);
                frmZdrojePotreby.ShowDialog(this);
                DataRow vybranyUkolyRadek = frmZdrojePotreby.VratVybranyRadek();
                if (vybranyUkolyRadek != null)
                {
                    // The row is taken from the filtered sources view at RowSel - 1.
                    DataRow drZmena = ((DataView)c1FlexGrid2.DataSource)[sel_indx2 - 1].Row;
                    drZmena["kod"] = vybranyUkolyRadek["kod"];
                    drZmena["cislo"] = vybranyUkolyRadek["cislo"];
                    drZmena["oddil"] = vybranyUkolyRadek["znacka"];
                    drZmena["popis"] = vybranyUkolyRadek["nazev"];
                    // The replaced source starts with price 0, and the current investor's column
                    // is cleared as well.
                    drZmena["cena"] = 0;
                    drZmena[kod_cur_investor.ToString().Trim()] = 0;
                }
                for (int i = 5; i > ds_polozky.Tables["zdroje"].Columns.Count; i++)
                    ds_polozky.Tables["zdroje"].Rows[sel_indx2-1][i] = 0;
                // The sources total and remaining amount are summed again from the view.
                cena2 = VypocitejCelkovouCenu(true);
                rozpis_zd_lbl.Text = cena2.ToString(CisloFormat);
                label8.Text = (cena_splatky - cena2).ToString(CisloFormat);
            }
        }

		private void c1FlexGrid2_MouseDown(object sender, MouseEventArgs e)
		{
			// The right button opens the sources menu only on a data cell.
			if(e.Button == MouseButtons.Right)
			{
				sel_indx2 = c1FlexGrid2.RowSel;
				if(sel_indx2<1)
				{
					return;
				}
                // Hits on the header row or the first column do not open the menu.
                C1.Win.C1FlexGrid.HitTestInfo hti = c1FlexGrid2.HitTest(e.X, e.Y);
                if (hti.Row < 1 || hti.Column < 1)
                {
                }
                else
                {
                    c1FlexGrid2.Select(hti.Row, hti.Column, true);
                    Point tmpPoint = new Point(e.X, e.Y);
                    contextMenu2.Show(c1FlexGrid2, tmpPoint);
                }
			}
		}

		/// <summary>
		/// Cancelling here is what locks "notEditable" cells. The old row price and the old cell
		/// value are kept for later. Cells that do not convert are ignored by the empty catch.
		/// </summary>
		private void c1FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
            CellRange cr = c1FlexGrid1.GetCellRange(e.Row, e.Col, e.Row, e.Col);
            try
            {
                CellStyle cs = cr.Style;
                // Cancelling the edit is what keeps "notEditable" cells read-only.
                if (cs != null && cs.Name == "notEditable") e.Cancel = true;
                else stara_cena = Convert.ToDecimal(c1FlexGrid1[e.Row, "cena"]);
                // The cell value is captured even when the edit was cancelled.
                cenaNaInvestoru = Convert.ToDecimal(c1FlexGrid1[e.Row, e.Col]);
            }
            catch
            {
            }
		}

        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Any committed edit in the needs grid marks the control as changed.
            zmena = true;
            // The price column is recognised by its caption, which ZmenNastaveniFormu sets from
            // strPrice.
            if (c1FlexGrid1.Cols[e.Col].Caption == StringResource.GetString("strPrice"))
            {
                // The selected combo item is the investor whose column receives the edited price.
                DataRowView drv = (DataRowView)comboBox1.SelectedItem;
                // With a single investor, the edited price is also written into that investor's
                // column, so the two stay equal.
                c1FlexGrid1[e.Row, drv["kod"].ToString().Trim()] = Convert.ToDecimal(c1FlexGrid1[e.Row, e.Col]);
                nova_cena = Convert.ToDecimal(c1FlexGrid1[e.Row, e.Col]);
                // The total is summed again from the view rather than adjusted, so it matches the
                // grid after any edit.
                decimal cca = VypocitejCelkovouCenu(false);
                decimal pom = cena_splatky - cca;
                cena = cca;
                rozpis_p_lbl.Text = cca.ToString(CisloFormat);
                label5.Text = (cena_splatky - cca).ToString(CisloFormat);
            }
            else
            {
                // Changing mix in TELDAREL leaves the amounts alone.
                if (ModulASPESpravce.TELDAREL && c1FlexGrid1.Cols[e.Col].Caption == StringResource.GetString("strRozpisFaktMix")) return;

                DataRowView drv = (DataRowView)comboBox1.SelectedItem;
                decimal cca = 0;
                // An edited investor cell makes cena the sum of the columns from cena + 2 to the
                // end. For example, 100 and 50 give 150.
                for (int i = c1FlexGrid1.Cols["cena"].Index + 2; i < c1FlexGrid1.Cols.Count; i++)
                {
                    cca += Convert.ToDecimal(c1FlexGrid1[e.Row, i]);
                }
                // Writing cena through the grid updates the bound row in ds_polozky.
                c1FlexGrid1[e.Row, "cena"] = cca;
                nova_cena = Convert.ToDecimal(c1FlexGrid1[e.Row, e.Col]);
                decimal ccF, ab;
                // The needs total and remaining amount are then recomputed from the view.
                ccF = VypocitejCelkovouCenu(false);
                ab = cena_splatky - ccF;
                cena = ccF;
                rozpis_p_lbl.Text = ccF.ToString(CisloFormat);
                label5.Text = (cena_splatky - ccF).ToString(CisloFormat);
            }
        }

        private void c1FlexGrid2_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Any committed edit in the sources grid marks the control as changed.
            zmena = true;
            // For sources, the price is copied into the selected investor's column just as for
            // needs.
            if (c1FlexGrid2.Cols[e.Col].Caption == StringResource.GetString("strPrice"))
            {
                DataRowView drv = (DataRowView)comboBox1.SelectedItem;
                // The edited price is copied into the selected investor's column.
                c1FlexGrid2[e.Row, drv["kod"].ToString().Trim()] = Convert.ToDecimal(c1FlexGrid2[e.Row, e.Col]);
                nova_cena2 = Convert.ToDecimal(c1FlexGrid2[e.Row, e.Col]);
                decimal cca = VypocitejCelkovouCenu(true);
                decimal pom = cena_splatky - cca;
                cena2 = cca;
                rozpis_zd_lbl.Text = cca.ToString(CisloFormat);
                label8.Text = (cena_splatky - cca).ToString(CisloFormat);
            }
            else
            {
                DataRowView drv = (DataRowView)comboBox1.SelectedItem;
                decimal cca = 0;
                // Investor cells are summed from cena + 2 onward into the row's cena. For example,
                // 100 and 50 give 150.
                for (int i = c1FlexGrid2.Cols["cena"].Index + 2; i < c1FlexGrid2.Cols.Count; i++)
                {
                    cca += Convert.ToDecimal(c1FlexGrid2[e.Row, i]);
                }

                // Writing cena through the grid updates the bound row.
                c1FlexGrid2[e.Row, "cena"] = cca;
                nova_cena2 = Convert.ToDecimal(c1FlexGrid2[e.Row, e.Col]);
                // The sources total is summed again from the view and shown with the remaining
                // amount.
                decimal ccF = VypocitejCelkovouCenu(true);
                decimal ab = ccF - cenaNaInvestoruZD + nova_cena2;
                cena2 = ccF;
                rozpis_zd_lbl.Text = ccF.ToString(CisloFormat);
                label8.Text = (cena_splatky - ccF).ToString(CisloFormat);
            }
        }

		private void c1FlexGrid2_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{

            CellRange cr = c1FlexGrid2.GetCellRange(e.Row, e.Col, e.Row, e.Col);
            try
            {
                CellStyle cs = cr.Style;
                // Cancelling keeps "notEditable" sources cells read-only, as in the needs grid.
                if (cs != null && cs.Name == "notEditable") e.Cancel = true;
                else stara_cena2 = Convert.ToDecimal(c1FlexGrid2[e.Row, "cena"]);
                // The cell value is captured even when the edit was cancelled.
                cenaNaInvestoruZD = Convert.ToDecimal(c1FlexGrid2[e.Row, e.Col]);
            }
            catch
            {
            }
		}

		/// <summary>
		/// Handles every index change of the combo, whether made by code or by the user. Amounts
		/// and styles change only when the user has write rights and clicked the combo.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // A repeated index is ignored. Rebinding the combo or setting SelectedIndex to the
            // same value therefore does nothing.
            if (pametCombobox == comboBox1.SelectedIndex) return;
            // The index is stored before any check, so a later repeat of the same index is ignored
            // even when this call did nothing.
            pametCombobox = comboBox1.SelectedIndex;

            // Without write rights the index is only remembered. Styles, amounts and the current
            // investor fields stay as they are.
            if (PRavoZapisu)
            {
                // The grids are only reworked after a user click (comboBox1_Click). Index changes
                // made by code, such as in NactiDataRozpisu or NastavCombo, leave the amounts
                // alone.
                if (zmena_comba)
                {
                    // Switching to the "all investors" entry only changes cell styles. The
                    // investor columns become editable and cena is locked. Stored amounts are left
                    // as they are.
                    if (!ModulASPESpravce.TELDAREL && comboBox1.SelectedIndex == comboBox1.Items.Count - 1)
                    {
                        if (c1FlexGrid1.Rows.Count > 1)
                        {
                            // The editable range starts right after cena and is measured from the
                            // k_splatka column.
                            CellRange cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["k_splatka"].Index + (ModulASPESpravce.TELDAREL ? comboBox1.Items.Count + 1 : comboBox1.Items.Count));
                            cr.Style = c1FlexGrid1.Styles["editable"];

                            cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index);
                            cr.Style = c1FlexGrid1.Styles["notEditable"];
                        }

                        if (c1FlexGrid2.Rows.Count > 1)
                        {
                            CellRange cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cena"].Index + 1, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["k_splatka"].Index + (ModulASPESpravce.TELDAREL ? comboBox1.Items.Count : comboBox1.Items.Count - 1));
                            cr.Style = c1FlexGrid2.Styles["editable"];

                            cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cena"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index);
                            cr.Style = c1FlexGrid2.Styles["notEditable"];
                        }

                        // The current investor becomes the synthetic entry, whose DBNull kod means
                        // "all investors" to the other handlers.
                        DataRowView dr = (DataRowView)comboBox1.SelectedItem;
                        cur_investor = dr["nazev"].ToString().Trim();
                        kod_cur_investor = dr["kod"];
                        zmena = true;
                    }
                    else
                    {
                        // Switching to a single investor locks the investor columns and unlocks
                        // cena. The amounts are then moved to that investor below.
                        if (c1FlexGrid1.Rows.Count > 1)
                        {
                            // Outside TELDAREL the investor columns follow cena, and they are
                            // locked here.
                            if (!ModulASPESpravce.TELDAREL)
                            {
                                CellRange cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index + comboBox1.Items.Count + 1);
                                cr.Style = c1FlexGrid1.Styles["notEditable"];

                                cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["cena"].Index);
                                cr.Style = c1FlexGrid1.Styles["editable"];
                            }
                            else
                            {
                                // In TELDAREL the investor columns are locked from after cena to
                                // mix plus the item count, while cena to mix stays editable.
                                CellRange cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index + 1, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["mix"].Index + comboBox1.Items.Count);
                                cr.Style = c1FlexGrid1.Styles["notEditable"];

                                cr = c1FlexGrid1.GetCellRange(1, c1FlexGrid1.Cols["cena"].Index, c1FlexGrid1.Rows.Count - 1, c1FlexGrid1.Cols["mix"].Index);
                                cr.Style = c1FlexGrid1.Styles["editable"];
                            }
                        }

                        if (c1FlexGrid2.Rows.Count > 1)
                        {
                            CellRange cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cena"].Index + 1, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index + (ModulASPESpravce.TELDAREL ? comboBox1.Items.Count + 1 : comboBox1.Items.Count));
                            cr.Style = c1FlexGrid2.Styles["notEditable"];

                            cr = c1FlexGrid2.GetCellRange(1, c1FlexGrid2.Cols["cena"].Index, c1FlexGrid2.Rows.Count - 1, c1FlexGrid2.Cols["cena"].Index);
                            cr.Style = c1FlexGrid2.Styles["editable"];
                        }

                        // The newly selected investor, whose column receives every row's full
                        // price below.
                        DataRowView dr = (DataRowView)comboBox1.SelectedItem;
                        if (ds_polozky.Tables["potreby"] != null)
                        {
                            // Every needs row of every instalment is rewritten, not only the rows
                            // of the visible instalment. The whole row price moves into the newly
                            // chosen investor's column, and all other investor columns are set to
                            // zero. For example, a row with cena 150, column "10" = 100 and column
                            // "11" = 50 ends up, after switching to investor 11, with "11" = 150
                            // and "10" = 0. The previous split cannot be recovered.
                            foreach (DataRow r in ds_polozky.Tables["potreby"].Rows)
                            {
                                // The price is copied into the new investor's column before the
                                // previous investor's column is cleared. The two columns always
                                // differ here, because an unchanged index returns early at the top
                                // of the handler.
                                r[dr["kod"].ToString().Trim()] = r["cena"];
                                // When the previous selection was "all investors", no single
                                // previous column exists to clear, and the loop below zeroes the
                                // other columns.
                                if (!(kod_cur_investor == DBNull.Value))
                                {
                                    r[kod_cur_investor.ToString().Trim()] = 0;
                                }
                                if (!ModulASPESpravce.TELDAREL)
                                {
                                    // The table column index is taken from the grid column index.
                                    // This relies on the grid showing the table's columns in the
                                    // same order, with no extra columns.
                                    for (int i = c1FlexGrid1.Cols["cena"].Index + 2; i < c1FlexGrid1.Cols.Count; i++)
                                    {
                                        if (ds_polozky.Tables["potreby"].Columns[i].ColumnName.Trim() != dr["kod"].ToString().Trim())
                                        {
                                            r[i] = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // In TELDAREL the investor columns begin two places after mix,
                                    // so zeroing starts there.
                                    for (int i = c1FlexGrid1.Cols["mix"].Index + 2; i < c1FlexGrid1.Cols.Count; i++)
                                    {
                                        if (ds_polozky.Tables["potreby"].Columns[i].ColumnName.Trim() != dr["kod"].ToString().Trim())
                                        {
                                            r[i] = 0;
                                        }
                                    }
                                }
                            }
                        }
                        if (ds_polozky.Tables["zdroje"] != null)
                        {
                            // Sources get the same redistribution as needs across all instalments.
                            // There is no TELDAREL special case here.
                            foreach (DataRow r in ds_polozky.Tables["zdroje"].Rows)
                            {
                                // The sources row's whole price goes into the newly chosen
                                // investor's column.
                                r[dr["kod"].ToString().Trim()] = r["cena"];
                                if (!(kod_cur_investor == DBNull.Value))
                                {
                                    r[kod_cur_investor.ToString().Trim()] = 0;
                                }
                                // Every other investor column of the sources row is set to zero,
                                // with the table index taken from the grid index as for needs.
                                for (int i = c1FlexGrid2.Cols["cena"].Index + 2; i < c1FlexGrid2.Cols.Count; i++)
                                {
                                    if (ds_polozky.Tables["zdroje"].Columns[i].ColumnName.Trim() != dr["kod"].ToString().Trim())
                                    {
                                        r[i] = 0;
                                    }
                                }
                            }
                        }
                        // The fields are updated only after the loops, so the clearing above still
                        // sees the previous investor code.
                        cur_investor = dr["nazev"].ToString().Trim();
                        kod_cur_investor = dr["kod"];
                        zmena = true;
                    }
                }
            }
            else
            {
            }
		}

		private void comboBox1_Click(object sender, System.EventArgs e)
		{
			// Only a user with write rights arms the redistribution. The flag stays set until
			// ZmenNastaveniFormu or NastavCombo clears it.
			if(PRavoZapisu)
            {
                zmena_comba = true;
            }
            else
            {
            }
		}

		private void c1FlexGrid1_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{

		}

		private void c1FlexGrid1_AfterSelChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{

		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The total of all instalments is summed from the bound table rather than from the grid.
		/// </summary>
		private void c1FGRozpisSplatek_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
            // Prepocitani cen

            cenaSplatek = 0;
            // Sums the prices of every instalment. For example, instalments of 6 000 and 4 000
            // give 10 000.
            foreach (DataRow dr in dsSplatky.Tables[0].Rows)
            {
                cenaSplatek += GlobalObj.VratJakoDecimalIDBnull(dr["cena"]);
            }

            rozepsanosplatek.Text = cenaSplatek.ToString(CisloFormat);

            // Moving the selection to the last row raises AfterRowColChange, which rebinds the
            // detail grids when the row changes.
            c1FGRozpisSplatek.Select(c1FGRozpisSplatek.Rows.Count - 1, 1);

            // This is assigned after the selection moves to the last row, so this value is the one
            // that remains.
            cena_splatky = GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisSplatek[c1FGRozpisSplatek.Row, "cena"]);
            zmena = true;
		}

		/// <summary>
		/// Only row changes, or the first load, rebind the detail grids. Moving between cells of
		/// the same row does nothing.
		/// </summary>
		private void c1FGRozpisSplatek_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
            // While NactiSplatky rebinds the instalments, row changes do not rebind the detail
            // grids.
            if (NacitaniConf) return;
            if (e.OldRange.TopRow != e.NewRange.TopRow || prvninacteni)
            {
                prvninacteni = false;
                // TopRow is taken as a data row only between 1 and the last grid row.
                if (e.NewRange.TopRow > 0 && e.NewRange.TopRow < c1FGRozpisSplatek.Rows.Count)
                {
                    cena_splatky = Convert.ToDecimal(c1FGRozpisSplatek[e.NewRange.TopRow, "cena"]);
                    // The instalment code must be an Int32. Temporary negative codes work as well,
                    // because the view filter compares them as numbers.
                    Kod_Splatky = (int)c1FGRozpisSplatek[e.NewRange.TopRow, "kod"];
                }
                else
                {
                    // Outside the data rows (for example the header), the instalment price is 0
                    // and the code is -30000. That code filters the detail views in
                    // ZmenNastaveniFormu.
                    cena_splatky = 0;
                    Kod_Splatky = -30000;
                }
                // Rebinds and restyles both detail grids for the instalment chosen above.
                ZmenNastaveniFormu(false);
            }
		}

        /// <summary>
        /// Order matters here. NacitaniConf keeps AfterRowColChange quiet while the grid is
        /// rebound. Investors are loaded before NactiDataRozpisu, which reads ds_investori and the
        /// combo.
        /// </summary>
        public void NactiSplatky()
        {
            // NacitaniConf stays true until the grid has been rebound and its totals computed.
            NacitaniConf = true;
            prvninacteni = true;
            zmena = false;
            // The instalments are read before the breakdown so that the grid can be bound first.
            dsSplatky = server.VratSplatkyFaktury();
            // The raw breakdown is loaded here. NactiDataRozpisu loads and rebuilds it again when
            // there are instalments.
            ds_polozky = server.VratPolozky_Faktury();

            // Binding replaces the grid's columns. NactiConfiguraciGridu may then replace them
            // with the stored layout.
            c1FGRozpisSplatek.DataSource = dsSplatky.Tables[0];

            NactiConfiguraciGridu();

            // A saved configuration already carries captions and visibility. Default captions are
            // applied only without one.
            if (ConfigSucc) { }
            else
            {
                c1FGRozpisSplatek.Cols["kod"].Visible = false;
                c1FGRozpisSplatek.Cols["k_faktura"].Visible = false;
                // Column 0 is the grid's fixed column and is hidden together with the key columns.
                c1FGRozpisSplatek.Cols[0].Visible = false;

                c1FGRozpisSplatek.Cols["nazev"].Caption = StringResource.GetString("strVelkyNazev");
                c1FGRozpisSplatek.Cols["datum"].Caption = StringResource.GetString("strDatum");
                c1FGRozpisSplatek.Cols["cena"].Caption = StringResource.GetString("strPrice");
            }
            // The price format is applied whether or not a configuration was restored.
            c1FGRozpisSplatek.Cols["cena"].Format = CisloFormat;
            // The marker column's caption and read-only state are set on every load, whether or
            // not a configuration was restored.
            c1FGRozpisSplatek.Cols["spravne"].Caption = "Neúplný rozpis";
            c1FGRozpisSplatek.Cols["spravne"].AllowEditing = false;

            cenaSplatek = 0;
            // Row 0 is the header, so summing starts at row 1.
            for (int i = 1; i < c1FGRozpisSplatek.Rows.Count; i++)
            {
                cenaSplatek += GlobalObj.VratJakoDecimalIDBnull(c1FGRozpisSplatek[i, "cena"]); ;
            }
            rozepsanosplatek.Text = cenaSplatek.ToString(CisloFormat);
            // From here on, row changes in the instalment grid rebind the detail grids again.
            NacitaniConf = false;

            // Investors must be loaded before NactiDataRozpisu, which reads them to build the
            // investor columns.
            ds_investori = NahrajData_Investori();
            if (c1FGRozpisSplatek.Rows.Count > 1 && c1FGRozpisSplatek.Cols.Count > 1)
            {
                NactiDataRozpisu();
                // Selecting the header row and then row 1 forces a top-row change.
                // AfterRowColChange then binds the needs and sources grids to instalment 1.
                c1FGRozpisSplatek.Select(0, 1, true);
                c1FGRozpisSplatek.Select(1, 1, true);
            }
            else
            {
                // With no instalments the breakdown tables are emptied and every total is reset
                // against an instalment price of 0.
                dtPotreby.Rows.Clear();
                dtZdroje.Rows.Clear();

                label3.Text = StringResource.GetString("strCastF");
                aspeTextBox1.Text = cena_faktury.ToString(CisloFormat);
                cena = System.Convert.ToDecimal(VypocitejCelkovouCenu(false));
                rozpis_p_lbl.Text = cena.ToString(CisloFormat);
                // cena_splatky is reset before the remaining amounts are computed, so each shows 0
                // minus its total.
                cena_splatky = 0;
                cena2 = System.Convert.ToDecimal(VypocitejCelkovouCenu(true));
                rozpis_zd_lbl.Text = cena2.ToString(CisloFormat);
                label5.Text = (cena_splatky - cena).ToString(CisloFormat);
                label8.Text = (cena_splatky - cena2).ToString(CisloFormat);
            }
            // Cleared at the end so that later row changes rebind only when the top row actually
            // moves.
            prvninacteni = false;
        }

        private void c1FGRozpisSplatek_BeforeRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
        }

        /// <summary>
        /// A new instalment needs a saved invoice (Kod ≥ 1).
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            // Adding an instalment requires write rights and a saved invoice.
            if (!PRavoZapisu)
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
                return;
            }
            if (_thisFakt.Kod < 1)
            {
                MessageBox.Show(StringResource.GetString("strUlozFakturu"), StringResource.GetString("strASPE"));
                return;
            }

            DataRow dr = dsSplatky.Tables[0].NewRow();
            // A new instalment is dated today.
            dr["datum"] = DateTime.Today;
            // The invoice key comes from server, the same object that Init stored in _thisFakt.
            dr["k_faktura"] = server.Kod;

            // By default the new instalment takes what is left of the invoice. For example, an
            // invoice of 10 000 with instalments totalling 7 000 gives 3 000. A fully split
            // invoice gives 0.
            if (cena_faktury - cenaSplatek != 0)
            {
                dr["cena"] = cena_faktury - cenaSplatek;
            }
            else
            {
                dr["cena"] = 0;
            }

            // The temporary key is one below the lowest existing key, and at most -1. With keys 5
            // and -2 present, the new row gets -3.
            int novyKod = -1;
            foreach (DataRow d in dsSplatky.Tables[0].Rows)
                if (Convert.ToInt32(d["kod"]) <= novyKod) novyKod = Convert.ToInt32(d["kod"]) - 1;
            dr["kod"] = novyKod;
            zmena = true;
            // Adding the row to the bound table appends it as the last grid row.
            dsSplatky.Tables[0].Rows.Add(dr);

            // The total is summed again over all instalments, including the new one.
            cenaSplatek = 0;
            foreach (DataRow d in dsSplatky.Tables[0].Rows)
            {
                cenaSplatek += GlobalObj.VratJakoDecimalIDBnull(d["cena"]);
            }
            this.rozepsanosplatek.Text = cenaSplatek.ToString(CisloFormat);
            // Selecting the new last row raises AfterRowColChange, which shows its empty
            // breakdown.
            c1FGRozpisSplatek.Select(c1FGRozpisSplatek.Rows.Count - 1, 1);
            // With a single instalment the breakdown tables were never built, because NactiSplatky
            // skips NactiDataRozpisu when there are no rows. They are built here, and selecting
            // the header first forces the rebind.
            if (dsSplatky.Tables[0].Rows.Count == 1)
            {
                NactiDataRozpisu();
                c1FGRozpisSplatek.Select(0, 1, true);
                c1FGRozpisSplatek.Select(c1FGRozpisSplatek.Rows.Count - 1, 1);
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Deleting an instalment requires write rights and a selected instalment row.
            if (!PRavoZapisu)
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
                return;
            }
			if (c1FGRozpisSplatek.Row <1)
			{
				MessageBox.Show(StringResource.GetString("strNemateSplatku"), StringResource.GetString("strASPE"));
                return;
			}
            // Delete without AcceptChanges leaves rows in the Deleted state. Select skips these,
            // so the loop ends once all rows of the instalment are marked.
            while (ds_polozky.Tables[0].Select("k_splatka=" + Kod_Splatky).Length != 0) // Smazani potreb
            {
                // Each pass deletes the first needs row of the instalment that is still current.
                ds_polozky.Tables[0].Select("k_splatka=" + Kod_Splatky)[0].Delete();
            }
            while (ds_polozky.Tables[1].Select("k_splatka=" + Kod_Splatky).Length != 0) // Smazani zdroju
            {
                // Each pass deletes the first sources row of the instalment that is still current.
                ds_polozky.Tables[1].Select("k_splatka=" + Kod_Splatky)[0].Delete();
            }
            // AcceptChanges detaches every row marked above, so none of them is saved later.
            ds_polozky.AcceptChanges();
            // Grid row n is table row n - 1. Sorting is disabled in the designer, so the order
            // matches.
            dsSplatky.Tables[0].Rows[c1FGRozpisSplatek.Row - 1].Delete();
            dsSplatky.AcceptChanges();
            // The instalment is removed only on the client. It reaches the server on the next
            // UlozRozpis.
            zmena = true;
            
            mazani = true;
            mazani = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private ArrayList ZjistiKonfiguraciGirdu()
        {
            // Records one SloupecGridu per grid column in display order, hidden ones included, so
            // a restore keeps both order and visibility.
            ArrayList alKonfig = new ArrayList();
            int i = 0;
            foreach (C1.Win.C1FlexGrid.Column c in c1FGRozpisSplatek.Cols)
            {
                SloupecGridu sc = new SloupecGridu();
                sc.nazev_sloupce = c.Caption;
                sc.id = c.Name;
                sc.visible = c.Visible;
                sc.iSirkaSloupce = c.Width;
                sc.DataType = c.DataType;
                sc.TextAlign = c.TextAlign;
                alKonfig.Add(sc);
                i++;
            }
            return alKonfig;
        }


        private void UlozKonfiguraci()
        {
            // An empty column list is not stored, so an earlier saved layout stays in place.
            ArrayList alKonfigs = ZjistiKonfiguraciGirdu();
            if (alKonfigs.Count > 0)
                Konfigurace.ZapisKonfiguraci("RozpisSplatek", alKonfigs, true);
        }

        /// <summary>
        /// Any failure while reading or casting the stored configuration leaves ConfigSucc false,
        /// and the default columns are used.
        /// </summary>
        private void NactiConfiguraciGridu()
        {
            // The flags are reset first, so a failure anywhere below leaves the default layout in
            // use.
            ConfigSucc = false; 
            obj_konfig = null;
            // This flag blocks the resize and drag handlers, so rebuilding the columns does not
            // write the configuration back.
            nacitaSeKonfigurace = true;
            ArrayList seznamSloupce = new ArrayList();
            try
            {
                obj_konfig = Konfigurace.VratKonfiguraci("RozpisSplatek");
            }
            catch (Exception)
            {
                obj_konfig = null;
            }
            if (obj_konfig != null)
            {
                try
                {
                    // A stored object that is not an ArrayList fails the cast, and obj_konfig is
                    // reset.
                    seznamSloupce = (ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    obj_konfig = null;
                }
                // An empty list counts as no configuration.
                if (seznamSloupce.Count > 0)
                    ConfigSucc = true;
                else
                    ConfigSucc = false;
            }
            if (ConfigSucc)
            {
                // A non-empty stored list replaces all columns. Each column keeps its SloupecGridu
                // in UserData.
                c1FGRozpisSplatek.Cols.RemoveRange(0, c1FGRozpisSplatek.Cols.Count);
                c1FGRozpisSplatek.Clear();
                foreach (SloupecGridu sg in seznamSloupce)
                {
                    // Each restored column gets the stored name, caption, alignment, width,
                    // visibility and data type.
                    Column c = c1FGRozpisSplatek.Cols.Add();
                    c.Name = sg.id;
                    c.Caption = sg.nazev_sloupce;
                    c.TextAlign = sg.TextAlign;
                    c.Width = sg.iSirkaSloupce;
                    c.Visible = sg.visible;
                    c.DataType = sg.DataType;
                    // UserData keeps the stored record with the column.
                    c.UserData = sg;
                }
            }
            nacitaSeKonfigurace = false;
        }

        private void c1FGRozpisSplatek_AfterSort(object sender, SortColEventArgs e)
        {
        }

        /// <summary>
        /// Every column drag or resize is stored immediately under "RozpisSplatek".
        /// </summary>
        private void c1FGRozpisSplatek_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            // Dragging a column stores the new layout unless a configuration is being loaded.
            if (!nacitaSeKonfigurace)
            {
                UlozKonfiguraci();
            }
        }

        private void c1FGRozpisSplatek_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // Resizing a column stores the new layout unless a configuration is being loaded.
            if (!nacitaSeKonfigurace)
            {
                UlozKonfiguraci();
            }
        }

        private void c1FGRozpisSplatek_ValidateEdit(object sender, ValidateEditEventArgs e)
        {

        }

        private void c1FGRozpisSplatek_EnterCell(object sender, EventArgs e)
        {
        }

        private void c1FGRozpisSplatek_StartEdit(object sender, RowColEventArgs e)
        {
        }

        private void ucRozpis_Click(object sender, EventArgs e)
        {
            // Clicking the control's background gives the control focus.
            this.Focus();
        }

        /// <summary>
        /// Stored through Konfigurace under "RozpisSplatek" and read back by cast. It must stay
        /// serializable and compatible with configurations already stored.
        /// </summary>
        [System.Serializable()]
        struct SloupecGridu
        {
            /// <summary>
            /// Caption restored to the column.
            /// </summary>
            public string nazev_sloupce;
            /// <summary>
            /// Restored as Column.Name. Lookups such as Cols["cena"] and the data binding depend on
            /// it matching the data column names.
            /// </summary>
            public string id;
            /// <summary>
            /// Column width in pixels.
            /// </summary>
            public int iSirkaSloupce;
            public TextAlignEnum TextAlign;
            /// <summary>
            /// Data type restored to the column.
            /// </summary>
            public Type DataType;
            /// <summary>
            /// Visibility restored to the column, so columns hidden by the default layout stay
            /// hidden after a restore.
            /// </summary>
            public bool visible;
        }
    }

}
