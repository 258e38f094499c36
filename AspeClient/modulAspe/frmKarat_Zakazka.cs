/*
 * Lets the user review imported job rows before they are created. MyInit copies each input row
 * into the "grid" table of dsOut, resolves the unit and partner codes against lookup tables loaded
 * once from the database, looks for an existing job with the same unit, code and name, and marks
 * each row with an error text plus the enable and vyber flags. When the grid row changes, drAkt
 * points at the matching output row and the detail panel shows it; the unit combo and the two
 * lookup boxes write edits back into drAkt, and a unit change re-runs the job check. MyInit must
 * run before the form is shown, because every handler reads the datasets it fills; the buttons
 * only set DialogResult, and the caller reads the result through _dsOut.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using C1.Win.C1List;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;
using AspeClient.modulCiselniky;


namespace AspeClient.modulAspe
{
    public partial class frmKarat_Zakazka : Tools.AspeBaseForm
    {
       #region  public object

        /// <summary>
        /// The reviewed rows, with the user's choices in vyber and the resolved codes in the hidden
        /// columns; null until MyInit has run.
        /// </summary>
        public DataSet _dsOut
        {
            get { return dsOut; }
        }
       #endregion
       #region  private object
        /// <summary>
        /// Built by MyInit and exposed through _dsOut; its single table is the grid's data source,
        /// and drAkt always refers to one of its rows.
        /// </summary>
        DataSet dsOut; 
        ImodulDatoveZakladny _modulDZ;
        /// <summary>
        /// Leaf units only (znacka, nazev, kod), used both to resolve the imported unit code and as
        /// the combo's list.
        /// </summary>
        DataSet dsUt;
        DataSet dsPar;
        /// <summary>
        /// Existing jobs (znacka, nazev, k_provadi, kod), searched by DohledejZakazku to detect
        /// duplicates.
        /// </summary>
        DataSet dsZak;
        /// <summary>
        /// Output row currently shown in the detail panel; null while no data row is selected, and
        /// the combo and lookup handlers write into it.
        /// </summary>
        DataRow drAkt = null;
        C1FlexGrid _flex;

        #endregion

        #region  Public metody

        public frmKarat_Zakazka()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills dsOut from dtSt, which must have the columns read below and an integer idx that
        /// becomes kod, the key used to find a row again when the grid selection changes.
        /// </summary>
        public void MyInit(ImodulDatoveZakladny modulDZ, DataTable dtSt)
        {
            _modulDZ = modulDZ;
            dsOut = new DataSet();
            DataTable dt = new DataTable("grid");

            dsOut.Tables.Add(dt);
            dt.Columns.Add("vyber", typeof(bool));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("nazev", typeof(string));
            dt.Columns.Add("investor", typeof(string));
            dt.Columns.Add("provadi", typeof(string));
            dt.Columns.Add("zastupce", typeof(string));
            dt.Columns.Add("zahajeni", typeof(DateTime));
            dt.Columns.Add("dokonceni", typeof(DateTime));
            dt.Columns.Add("smlouva", typeof(string));

            dt.Columns.Add("za_objedn", typeof(string));
            dt.Columns.Add("za_obje_f", typeof(string));

            dt.Columns.Add("k_zakazka", typeof(int));

            dt.Columns.Add("k_investor", typeof(int));
            dt.Columns.Add("investor_org", typeof(string));

            dt.Columns.Add("k_provadi", typeof(int));
            dt.Columns.Add("provadi_org", typeof(string));

            dt.Columns.Add("k_zastupce", typeof(int));
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("enable", typeof(bool));
            dt.Columns.Add("chyba", typeof(string));



            string cmd;

            //útvary
            cmd = " select znacka,nazev,kod from c_utvary c1 where 0 = (select count(*) from c_utvary where k_predch = c1.kod) ";
            dsUt = modulDZ.SpustPrikaz(cmd);
            //partner
            cmd = " select znacka,nazev,kod from c_partneri ";
            dsPar = modulDZ.SpustPrikaz(cmd);
            //zakázky
            cmd = " select znacka,nazev,k_provadi,kod from r_zakazky ";
            dsZak = modulDZ.SpustPrikaz(cmd);



            foreach (DataRow dr in dtSt.Rows)
            {
                string chyba = StringResource.GetString("strChyby") + ":";
                string vstup="";
                //nová zakázka
                DataRow drNew = dt.NewRow();
                drNew["znacka"] = GlobalObj.VratJakoTextIDBnull(dr["cisloZakazky"]);
                drNew["nazev"] = GlobalObj.VratJakoTextIDBnull(dr["nazev"]);

                drNew["za_objedn"] = GlobalObj.VratJakoTextIDBnull(dr["kontaktosoba"]);
                drNew["za_obje_f"] = GlobalObj.VratJakoTextIDBnull(dr["funkce"]);
                drNew["smlouva"] = GlobalObj.VratJakoTextIDBnull(dr["CisloSmlouvy"]);

                // Missing planned dates fall back to the current time, so the DateTime casts in
                // ZobrazData always find a value.
                drNew["zahajeni"] = dr["datumstartplan"] == DBNull.Value ? DateTime.Now : dr["datumstartplan"];
                drNew["dokonceni"] = dr["datumkonecplan"] == DBNull.Value ? DateTime.Now : dr["datumkonecplan"];


                // provádějící středisko  zi zakázky
                if (dr["stredisko"] == DBNull.Value || (vstup = dr["stredisko"].ToString().Trim()) == "")
                {
                    drNew["provadi"] = "";
                    drNew["provadi_org"] = "";
                    drNew["k_provadi"] = -1;
                    ucAutoLookUp_ZastupceDodavatele.Enabled = false;
                }
                else
                {
                    drNew["provadi_org"] = vstup;
                    // Single quotes are doubled for the DataTable filter syntax, e.g. O'K becomes
                    // 'O''K'; the original text stays in provadi_org for the combo highlight.
                    DataRow[] drd = dsUt.Tables[0].Select("znacka = '" + vstup.Replace("'", "''") + "'");
                    if (drd.Length > 0)
                    {
                        drNew["provadi"] = drd[0]["znacka"].ToString().Trim();
                        drNew["k_provadi"] = (int)drd[0]["kod"];
                        ucAutoLookUp_ZastupceDodavatele.ExpressionFilter = string.Format("k_utvar = {0}", (int)drd[0]["kod"]);
                    }
                    else
                    {
                        ucAutoLookUp_ZastupceDodavatele.Enabled = false;
                        drNew["provadi"] = "";
                        drNew["k_provadi"] = -1;
                        chyba = "\n" + StringResource.GetString("strUtvar") + " [" + vstup + "] " + StringResource.GetString("strNezalozeny");
                    }
                }

                // investuj zi zakázky 
                if (dr["prijemce"] == DBNull.Value || (vstup = dr["prijemce"].ToString().Trim()) == "")
                {
                    drNew["investor"] = "";
                    drNew["investor_org"] = "";
                    drNew["k_investor"] = -1;
                }
                else
                {
                    drNew["investor_org"] = vstup;
                    DataRow[] drd = dsPar.Tables[0].Select("znacka = '" + vstup.Replace("'", "''") + "'");
                    if (drd.Length > 0)
                    {
                        drNew["investor"] = drd[0]["znacka"].ToString().Trim();
                        drNew["k_investor"] = (int)drd[0]["kod"];
                    }
                    else
                    {
                        drNew["investor"] = "";
                        drNew["k_investor"] = -1;
                    }
                }

                // Must come after k_provadi and znacka are set, because the job match and the
                // error flags depend on them.
                DohledejZakazku(drNew);
                //původní záznamu
                drNew["kod"] = (int)dr["idx"];
                dt.Rows.Add(drNew);
            }

            _flex.DataSource = dsOut.Tables[0];
            // Only the eight user-facing columns are shown; the codes, original texts and flags
            // stay in the table for the handlers and the caller.
            foreach (Column c in _flex.Cols)
            {
                if (c.Name == "vyber" || c.Name == "znacka" || c.Name == "nazev" ||
                          c.Name == "investor" || c.Name == "provadi" || c.Name == "zastupce" || c.Name == "zahajeni" || c.Name == "dokonceni")
                {
                    c.Visible = true;
                }
                else
                {
                    c.Visible = false;
                }
            }

            _flex.Cols["vyber"].DataType = typeof(bool);
        }

        /// <summary>
        /// Rebuilds the error text from scratch and sets enable and vyber together, so a row with
        /// any problem is both unchecked and locked. Example: empty znacka and k_provadi -1 give
        /// the header plus two lines and enable = vyber = false; a row with no problem keeps only
        /// the header line.
        /// </summary>
        private void GenerujChybu(DataRow dr)
        {
            bool b = true;
            string chyba = StringResource.GetString("strChyby") + ":";
            //Prázdné číslo zakázky
            if (dr["znacka"] == DBNull.Value || dr["znacka"].ToString().Trim() == "")
            {
                chyba = chyba + "\n" + StringResource.GetString("strCisloZakazkyPrazdne");
                b = false;
            }

            //Prázdné provádějící středisko
            if (dr["k_provadi"] == DBNull.Value || (int)dr["k_provadi"] < 1)
            {
                chyba = chyba + "\n" + StringResource.GetString("strStrediskoZakazkyNevyplneno"); 
                b = false;
            }

            //zakázka existuje
            if (dr["k_zakazka"] != DBNull.Value && (int)dr["k_zakazka"] > 0)
            {
                chyba = chyba + "\n" + StringResource.GetString("strZakazkaExistuje"); 
                b = false;
            }


            dr["chyba"] = chyba;
            dr["enable"] = b;
            dr["vyber"] = b;
        }

        /// <summary>
        /// A job counts as existing only when unit, code and name all match; when the unit is
        /// unresolved or the code empty, k_zakazka is left as it was before the error check runs.
        /// </summary>
        void DohledejZakazku(DataRow dr)
        {
            if ((int)dr["k_provadi"] > 0 && dr["znacka"].ToString() != "")
            {
                DataRow[] d = dsZak.Tables[0].Select(" k_provadi = " + dr["k_provadi"].ToString() + " AND znacka = '" + dr["znacka"].ToString().Replace("'", "''") + "' AND nazev = '" + dr["nazev"].ToString().Replace("'", "''") + "'");
                if (d.Length > 0)
                {
                    dr["k_zakazka"] = (int)d[0]["kod"];
                }
                else
                {
                    dr["k_zakazka"] = -1;
                }
            }

            GenerujChybu(dr);
        }
        #endregion

            
        #region  Eventy


        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only the vyber checkbox can be edited, and only on rows whose enable flag GenerujChybu
        /// set to true.
        /// </summary>
        private void _flex_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (_flex.Cols[e.Col].Name != "vyber" || ! (bool)_flex[e.Row, "enable"])
            {
                e.Cancel = true; ;
            }
        }

        /// <summary>
        /// Copies drAkt into the panel; the representative lookup is enabled and filtered by unit
        /// only when the row has a resolved unit, and -1 clears a lookup with no stored code.
        /// </summary>
        void ZobrazData()
        {
            aspeTextBox1.Text = drAkt["znacka"].ToString();
            aspeTextBox2.Text = drAkt["nazev"].ToString();
            dateTimePicker1.Value = (DateTime)drAkt["zahajeni"];
            dateTimePicker2.Value = (DateTime)drAkt["dokonceni"];
            richTextBox1.Text = drAkt["chyba"].ToString();

            c1Combo1.Text = drAkt["provadi"].ToString();
            if (drAkt["k_provadi"] != DBNull.Value && (int)drAkt["k_provadi"] > 0)
            {
                ucAutoLookUp_ZastupceDodavatele.Enabled = true;
                ucAutoLookUp_ZastupceDodavatele.ExpressionFilter = string.Format("k_utvar = {0}", (int)drAkt["k_provadi"]);
            }
            else
            {
                ucAutoLookUp_ZastupceDodavatele.Enabled = false;
            }

            if (drAkt["k_investor"] != DBNull.Value && (int)drAkt["k_investor"] > 0)
            {
                ucAutoLookUp_Investor.likeTextBox.KodX = (int)drAkt["k_investor"];
            }
            else
            {
                ucAutoLookUp_Investor.likeTextBox.KodX = -1;

            }
            if (drAkt["k_zastupce"] != DBNull.Value && (int)drAkt["k_zastupce"] > 0)
            {
                ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX = (int)drAkt["k_zastupce"];
            }
            else
            {
                ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX = -1;

            }

        }

 
        /// <summary>
        /// Rows above 0 are data rows; anything else hides the panel and clears drAkt.
        /// </summary>
        private void _flex_RowColChange(object sender, EventArgs e)
        {
            if (_flex.Row > 0)
            {
                // Reloading only when kod differs avoids refilling the panel on a column change
                // within the same row.
                if (drAkt == null || (int)_flex[_flex.Row, "kod"] != (int)drAkt["kod"])
                {
                    panel2.Height = 160;
                    // Unbinding here makes c1Combo1_Enter rebind the unit list for the newly shown
                    // row.
                    c1Combo1.DataSource = null;
                    DataRow[] ff = dsOut.Tables[0].Select("kod =" + _flex[_flex.Row, "kod"]);
                    if (ff.Length > 0)
                    {
                        drAkt = ff[0];
                        ZobrazData();
                    }
                }
            }
            else
            {
                panel2.Height = 0;
                drAkt = null;
            }
        }     


        /// <summary>
        /// Binds the unit list lazily on the first entry after each row change, then preselects the
        /// row's unit if it has one.
        /// </summary>
        private void c1Combo1_Enter(object sender, EventArgs e)
        {
            if (c1Combo1.DataSource == null)
            {
                 c1Combo1.DataSource = dsUt.Tables[0];
                 NastavComba(c1Combo1);

                 if ((int)drAkt["k_provadi"] > 0)
                    c1Combo1.SelectedValue = (int)drAkt["k_provadi"];
            }
        }

        /// <summary>
        /// Shows only znacka and nazev, captioned with the texts of label1 and label2, sorted by
        /// znacka; kod stays hidden as the value member.
        /// </summary>
        void NastavComba(C1.Win.C1List.C1Combo co)
        {
            co.ValueMember = "kod";
            co.AutoCompletion = true;
            co.FetchRowStyles = true;
            co.DataMember = "znacka";
            co.Sort("znacka", C1.Win.C1List.SortDirEnum.Ascending);
            foreach (C1DisplayColumn c in co.Splits[0].DisplayColumns)
            {
                c.AutoSize();
                if (c.Name == "znacka")
                {
                    c.DataColumn.Caption = this.label1.Text;
                }
                else if (c.Name == "nazev")
                {
                    c.DataColumn.Caption = this.label2.Text;
                }
                else
                {
                    c.Visible = false;
                }
            }

            co.MaxDropDownItems = 10;
        }

        /// <summary>
        /// Marks the list entry whose code equals the unit code taken from the import, white on
        /// red, so the user can compare it with the chosen unit.
        /// </summary>
        private void c1Combo1_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            if ((drAkt["provadi_org"].ToString() != "") && c1Combo1.Columns["znacka"].CellText(e.Row).ToString().Trim() == drAkt["provadi_org"].ToString())
            {
                e.CellStyle.ForeColor = System.Drawing.Color.White ;
                e.CellStyle.BackColor = System.Drawing.Color.Red;
            }

        }
        /// <summary>
        /// Only positive codes are taken; a new unit also restricts the representative lookup to
        /// that unit, clears its selection, and re-runs the job match so the error text and flags
        /// follow the change.
        /// </summary>
        private void c1Combo1_SelectedValueChanged(object sender, EventArgs e)
        {
                int k = (int)c1Combo1.SelectedValue;
                if (k > 0)
                {
                    drAkt["k_provadi"] = k;
                    DataRow[] dr = dsUt.Tables[0].Select("kod = " + k);
                    if (dr.Length > 0)
                    {
                        drAkt["provadi"] = dr[0]["znacka"];
                        ucAutoLookUp_ZastupceDodavatele.ExpressionFilter = string.Format("k_utvar = {0}", k);
                        ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX = -1;
                    }
                    DohledejZakazku(drAkt);
                    ZobrazData();
                }
        }

        /// <summary>
        /// Stores the chosen partner code and the lookup text on the current row; a null or DBNull
        /// code leaves the row unchanged.
        /// </summary>
        private void ucAutoLookUp_Investor_OnKodXChanged(object zdroj)
        {
                object k = ucAutoLookUp_Investor.likeTextBox.KodX;
                if (k != null && k != DBNull.Value)
                {
                    drAkt["k_investor"] = (int)k;
                    drAkt["investor"] = ucAutoLookUp_Investor.likeTextBox.Text;
                }
        }


        /// <summary>
        /// Same as the investor handler, but fills k_zastupce and zastupce, the only place these
        /// columns get values.
        /// </summary>
        private void ucAutoLookUp_ZastupceDodavatele_OnKodXChanged(object zdroj)
        {
            object k = ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX;
            if (k != null && k != DBNull.Value)
            {
                drAkt["k_zastupce"] = (int)k;
                drAkt["zastupce"] = ucAutoLookUp_ZastupceDodavatele.likeTextBox.Text;
            }
        }

        #endregion



    }
}
