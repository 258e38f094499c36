/*
 * Shows and edits how one invoice's amount is split among financial sources of a variant. The
 * constructor stores the invoice key, payment date and amount still to split, fills the summary
 * boxes, then Init loads the split through the variant and GridSetup binds it to the grid and
 * refreshes every total. The New and Delete buttons write or remove one source row through the
 * variant and then reload. An edit of the cena column passes through BeforeEdit (old price),
 * SetupEditor and Enter (editor hooks, price at entry) and AfterEdit, which runs the limit checks
 * in a fixed order before saving the row; a failed check after the sign check reverts the dataset,
 * reloads it and rebinds the grid.
 */
using AspeClient.SdileneCtrls.Forms;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace AspeClient.modulAspe.Komponenty.VELNEVIO
{
	public partial class frmVelnevioResources : Form
    {
        #region ...Promenne...
        /// <summary>
        /// Every load and write goes through this object; it is also cast to IRstrom to read the
        /// "typ_ceny" property that picks which cost limit applies.
        /// </summary>
        IVarianta _varianta;
        /// <summary>
        /// Key of the invoice whose split is shown; passed to each load and written into each saved
        /// row.
        /// </summary>
        readonly int _k_faktury;
        /// <summary>
        /// Only the year of this date is used: it selects the split data and appears in the
        /// rozpocet caption.
        /// </summary>
        readonly DateTime _dat_platby;
        /// <summary>
        /// Replaced on every reload, and its first table is the grid's DataSource, so each reload
        /// has to be followed by GridSetup to rebind the grid to the new table.
        /// </summary>
        DataSet _rozpisVELNEVIO;
        /// <summary>
        /// Price of the row before the current edit, set in BeforeEdit; AfterEdit subtracts it so
        /// that limits are checked against the change. Example: old 100, new 150 counts as 50.
        /// </summary>
        decimal _cenaRozpis;
        /// <summary>
        /// Amount still to split, fixed at construction. The sum of the cena column may not pass
        /// it, and its sign decides which sign an edited price must have.
        /// </summary>
        decimal _zbyva;
        DataSet _ds_g_param;
        readonly ImodulRealizace _modulRealizace;
        /// <summary>
        /// True when _zbyva is negative; AfterEdit then rejects positive prices, otherwise it
        /// rejects negative ones.
        /// </summary>
        bool _negative;
        /// <summary>
        /// Price captured when the editor got focus; restored by the sign check in AfterEdit.
        /// </summary>
        decimal _originalPrice;
        /// <summary>
        /// The grid's text editor while cena is edited. Its handlers are added in SetupEditor and
        /// removed in AfterEdit, so repeated edits do not stack handlers on it.
        /// </summary>
        TextBox _editingBox;
        #endregion

        #region ...Konstruktor...

        /// <summary>
        /// VratDataRozpisNaFaktureKontrola must return at least four tables, each with a row,
        /// because the first cell of tables 0, 2 and 3 is read without checks.
        /// </summary>
        public frmVelnevioResources(IVarianta varianta, int k_faktury, DateTime dat_platby, decimal zbyva, ImodulRealizace modulRealizace, DataSet g_params)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this._varianta = varianta;
            _k_faktury = k_faktury;
            _dat_platby = dat_platby;
            _zbyva = zbyva;
            _ds_g_param = g_params;
            _modulRealizace = modulRealizace;

            // Both boxes start with the amount still to split; zajistiTextBoxyRozpisVELNEVIO later
            // replaces the second with that amount minus the grid sum.
            c1ExTextBox1.Value = aspeTextBox16.Value = _zbyva;
            _negative = _zbyva < 0;

            // A non-decimal value in ch_z or pom_vyjmec, such as DBNull, counts as 0 in the
            // formulas below.
            DataSet ds = varianta.VratDataRozpisNaFaktureKontrola();
            object cena_var = ds.Tables[0].Rows[0][0];
            object ch_z = ds.Tables[2].Rows[0][0];
            object pom_vyjmec = ds.Tables[3].Rows[0][0];

            // A nonzero integer typ_ceny takes cena_var as the base, any other value takes the
            // variant's expected cost; the box shows base − (ch_z − pom_vyjmec). Example: base
            // 1000, ch_z 300, pom_vyjmec 50 gives 1000 − 250 = 750.
            object real = ((IRstrom)varianta).VratVlastnost("typ_ceny");
            if (real is int && Convert.ToInt32(real) != 0)
            {
                if (varianta != null && cena_var is decimal)
                    c1ExTextBox2.Value = ((decimal)cena_var) - ((ch_z is decimal ? (decimal)ch_z : 0) - (pom_vyjmec is decimal ? (decimal)pom_vyjmec : 0));
                else
                    c1ExTextBox2.Value = 0;
            }
            else
            {
                if (varianta != null)
                    c1ExTextBox2.Value = varianta.VratHodnotuPredpokladaneVysiNakladu() - ((ch_z is decimal ? (decimal)ch_z : 0) - (pom_vyjmec is decimal ? (decimal)pom_vyjmec : 0));
                else
                    c1ExTextBox2.Value = 0;
            }
            //Data v gridu a nastaveni
            Init();

        }


        #endregion

        #region ...Události...

        /// <summary>
        /// Loads the split for the payment year and invoice; GridSetup then binds it and fills the
        /// summary boxes.
        /// </summary>
        private void Init()
        {
            // Nactu data pro rozpis VELNEVIO
            _rozpisVELNEVIO =  _varianta.VratDataRozpisNaFaktureVELNEVIO(_dat_platby.Year, _k_faktury);

            GridSetup();
        }

        /// <summary>
        /// Runs after every reload: puts the ten columns in a fixed order, binds the table,
        /// attaches drawing and editor handlers, sets captions, formats and editability, rounds the
        /// values and recomputes the summary boxes.
        /// </summary>
        private void GridSetup()
        {
            c1FlexGrid.SuspendLayout();
            // SetOrdinal throws if any named column is missing from the loaded table, so the load
            // has to supply all ten.
            _rozpisVELNEVIO.Tables[0].Columns["kod"].SetOrdinal(0);
            _rozpisVELNEVIO.Tables[0].Columns["kod_uprav"].SetOrdinal(1);
            _rozpisVELNEVIO.Tables[0].Columns["k_faktura"].SetOrdinal(2);
            _rozpisVELNEVIO.Tables[0].Columns["k_zdroj"].SetOrdinal(3);
            _rozpisVELNEVIO.Tables[0].Columns["znacka"].SetOrdinal(4);
            _rozpisVELNEVIO.Tables[0].Columns["nazev"].SetOrdinal(5);
            _rozpisVELNEVIO.Tables[0].Columns["rozpocet"].SetOrdinal(6);
            _rozpisVELNEVIO.Tables[0].Columns["cerpano"].SetOrdinal(7);
            _rozpisVELNEVIO.Tables[0].Columns["zbyva"].SetOrdinal(8);
            _rozpisVELNEVIO.Tables[0].Columns["cena"].SetOrdinal(9);

            c1FlexGrid.DataSource = _rozpisVELNEVIO.Tables[0];
            // Handlers are removed before being added again, so calling GridSetup after each
            // reload leaves exactly one subscription of each.
            c1FlexGrid.OwnerDrawCell -= c1FlexGridOnOwnerDrawCell;
            c1FlexGrid.SetupEditor -= c1FlexGrid3_SetupEditor;
            // White, grey and light blue backgrounds used by c1FlexGridOnOwnerDrawCell for
            // alternating and current rows.
            c1FlexGrid.Styles.Add("lichy").BackColor = Color.White;
            c1FlexGrid.Styles.Add("sudy").BackColor = Color.FromArgb(204, 204, 204);
            c1FlexGrid.Styles.Add("selected").BackColor = Color.FromArgb(209, 232, 255);
            c1FlexGrid.Styles["lichy"].ForeColor = Color.Black;
            c1FlexGrid.Styles["sudy"].ForeColor = Color.Black;
            c1FlexGrid.Styles["selected"].ForeColor = Color.Black;
            c1FlexGrid.OwnerDrawCell += c1FlexGridOnOwnerDrawCell;
            c1FlexGrid.SetupEditor += c1FlexGrid3_SetupEditor;
            c1FlexGrid.Cols[0].Visible = false;
            c1FlexGrid.Rows.DefaultSize = 20;
            // The key columns are hidden but stay in the table: k_zdroj feeds the duplicate and
            // limit checks, kod_uprav and razitko are sent on delete and save.
            c1FlexGrid.Cols["kod"].Visible = false;
            c1FlexGrid.Cols["kod_uprav"].Visible = false;
            c1FlexGrid.Cols["k_faktura"].Visible = false;
            c1FlexGrid.Cols["k_zdroj"].Visible = false;
            c1FlexGrid.Cols["znacka"].Caption = "Značka";
            c1FlexGrid.Cols["znacka"].AllowEditing = false;
            c1FlexGrid.Cols["znacka"].Width = 100;
            c1FlexGrid.Cols["znacka"].DataType = typeof(string);
            c1FlexGrid.Cols["nazev"].Caption = "Název";
            c1FlexGrid.Cols["nazev"].AllowEditing = false;
            c1FlexGrid.Cols["nazev"].Width = 250;
            c1FlexGrid.Cols["nazev"].DataType = typeof(string);
            // cena is the only shown column left editable; the others get AllowEditing false.
            c1FlexGrid.Cols["cena"].Caption = "K úhradě s DPH";
            c1FlexGrid.Cols["cena"].Format = "### ### ### ##0.00";
            c1FlexGrid.Cols["cena"].Width = 100;
            c1FlexGrid.Cols["cena"].DataType = typeof(decimal);
            c1FlexGrid.Cols["cena"].TextAlign = TextAlignEnum.RightCenter;
            c1FlexGrid.Cols["cena"].TextAlignFixed = TextAlignEnum.RightCenter;
            c1FlexGrid.Cols["rozpocet"].Caption = "Uvolněno " + _dat_platby.Year;
            c1FlexGrid.Cols["rozpocet"].Format = "### ### ### ##0.00";
            c1FlexGrid.Cols["rozpocet"].AllowEditing = false;
            c1FlexGrid.Cols["rozpocet"].Width = 100;
            c1FlexGrid.Cols["rozpocet"].DataType = typeof(decimal);
            c1FlexGrid.Cols["rozpocet"].TextAlign = TextAlignEnum.RightCenter;
            c1FlexGrid.Cols["rozpocet"].TextAlignFixed = TextAlignEnum.RightCenter;
            c1FlexGrid.Cols["cerpano"].Caption = "Čerpáno";
            c1FlexGrid.Cols["cerpano"].Format = "### ### ### ##0.00";
            c1FlexGrid.Cols["cerpano"].AllowEditing = false;
            c1FlexGrid.Cols["cerpano"].Width = 100;
            c1FlexGrid.Cols["cerpano"].DataType = typeof(decimal);
            c1FlexGrid.Cols["cerpano"].TextAlign = TextAlignEnum.RightCenter;
            c1FlexGrid.Cols["cerpano"].TextAlignFixed = TextAlignEnum.RightCenter;
            c1FlexGrid.Cols["zbyva"].Caption = "Zbývá k čerpání";
            c1FlexGrid.Cols["zbyva"].Format = "### ### ### ##0.00";
            c1FlexGrid.Cols["zbyva"].AllowEditing = false;
            c1FlexGrid.Cols["zbyva"].Width = 100;
            c1FlexGrid.Cols["zbyva"].DataType = typeof(decimal);
            c1FlexGrid.Cols["zbyva"].TextAlign = TextAlignEnum.RightCenter;
            c1FlexGrid.Cols["zbyva"].TextAlignFixed = TextAlignEnum.RightCenter;
            // Rounds to two decimals before the summary boxes are recomputed from the grid sum.
            zaokrouhleniVGridu();
            c1FlexGrid.ResumeLayout();
            zajistiTextBoxyRozpisVELNEVIO();
        }

        /// <summary>
        /// The current row gets the "selected" style; other rows alternate by row number, even rows
        /// white and odd rows grey.
        /// </summary>
        private void c1FlexGridOnOwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e == null)
                return;
            if (e.Row == c1FlexGrid.Row)
                e.Style = c1FlexGrid.Styles["selected"];
            else
                e.Style = e.Row % 2 == 0 ? c1FlexGrid.Styles["lichy"] : c1FlexGrid.Styles["sudy"];
        }

        /// <summary>
        /// Only replaces the dataset; the grid stays bound to the old table until GridSetup runs.
        /// </summary>
        private void nactiRozpisVELNEVIO()
        {
            _rozpisVELNEVIO = _varianta.VratDataRozpisNaFaktureVELNEVIO(_dat_platby.Year, _k_faktury);
        }

        /// <summary>
        /// Each of the four columns must hold a decimal in every row, because the cast throws on
        /// DBNull.
        /// </summary>
        private void zaokrouhleniVGridu()
        {
            foreach (DataRow dr in _rozpisVELNEVIO.Tables[0].Rows)
            {
                dr["cena"] = Math.Round((decimal)dr["cena"], 2);
                dr["rozpocet"] = Math.Round((decimal)dr["rozpocet"], 2);
                dr["cerpano"] = Math.Round((decimal)dr["cerpano"], 2);
                dr["zbyva"] = Math.Round((decimal)dr["zbyva"], 2);
            }
        }

        /// <summary>
        /// Opens a selection grid listing the sources available for this invoice. The query first
        /// keeps, for each source, year and isprofond, the plan row with the earliest change date
        /// on or after the payment date, a missing change date counting as one year after it. It
        /// then lists sources of the invoice's sub-action type for the payment year with planned
        /// amount, drawn amount (invoice source prices minus issued-invoice source sums) and
        /// remaining = planned − drawn, using the latest version of the additional data.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            /// Načtení dat do formuláře pro výběr zdroje
            frmSelectionGrid frm = new frmSelectionGrid(_varianta.ProvedPrikazVracejiciData
            (
                $@"declare @datum date
select @datum = dat_platby FROM f_faktury WHERE KOD = {_k_faktury}

select a.*into #plan_utvar_fin_zdroje
from r_plan_utvar_fin_zdroje a
inner
join (
select k_fin_zdroj, rok, k_isprofond, min(dz) datum_zmeny
from(
select *, ISNULL(datum_zmeny, DATEADD(YEAR, 1, @datum)) dz from r_plan_utvar_fin_zdroje where ISNULL(datum_zmeny, DATEADD(YEAR, 1, @datum)) >= @datum
) x
group by k_fin_zdroj, rok, k_isprofond
) b on b.k_fin_zdroj = a.k_fin_zdroj and b.rok = a.rok and b.k_isprofond = a.k_isprofond

    and ISNULL(a.datum_zmeny, DATEADD(YEAR,1,@datum)) = ISNULL(b.datum_zmeny, DATEADD(YEAR, 1, @datum))

SELECT cin.kod, cin.znacka, cin.nazev, ISNULL(fin.cena_DPH, 0) as cena_DPH, 
ISNULL(fin.zesmluvneno, 0) as zesmluvneno, ISNULL(ffz.cerpano, 0) - ISNULL(ffivz.cena_dph, 0) as cerpano, 
ISNULL(fin.cena_DPH, 0) - ISNULL(ffz.cerpano, 0) + ISNULL(ffivz.cena_dph, 0) as zbyva , fin.datum_zmeny
FROM f_faktury fak
INNER JOIN r_zakazky_dopln_udaje dop ON fak.k_varianta = dop.k_varianta
INNER JOIN c_cinnost_fzdroje cin ON cin.rok = YEAR(fak.dat_platby) and dop.kod_podakce = cin.k_typ_podakce
INNER JOIN r_zakazky_var vari ON fak.k_varianta = vari.kod
INNER JOIN #plan_utvar_fin_zdroje fin ON cin.kod = fin.k_fin_zdroj AND fin.k_isprofond = vari.k_isprofond AND YEAR(fak.dat_platby) = fin.rok 
LEFT JOIN(SELECT k_zdroj, SUM(ISNULL(cena, 0)) as cena_dph FROM f_faktury_inv_vydane_zdroje GROUP BY k_zdroj) ffivz ON ffivz.k_zdroj = cin.kod
LEFT JOIN(SELECT ISNULL(SUM(ffz.cena_DPH), 0) as cerpano, ffz.k_zdroj, rzv.k_isprofond FROM  f_faktury_fin_zdroje ffz
INNER JOIN f_faktury ff ON ff.kod = ffz.k_faktura
INNER JOIN r_zakazky_var rzv ON rzv.kod = ff.k_varianta
GROUP BY ffz.k_zdroj, rzv.k_isprofond) ffz on ffz.k_zdroj = fin.k_fin_zdroj AND ffz.k_isprofond = vari.k_isprofond
WHERE fak.kod = {_k_faktury}
AND dop.verze_datum = (SELECT MAX(dop.verze_datum) FROM r_zakazky_dopln_udaje dop
                                                            INNER JOIN f_faktury fak ON fak.k_varianta = dop.k_varianta

                                                            WHERE fak.kod = {_k_faktury})
drop table #plan_utvar_fin_zdroje"
            ), "RozpisVELNEVIOConfig3", 0);
         
            // ShowDialog blocks until the user closes the list; a chosen row sets KodVety above 0.
            frm.Text = "Finanční zdroje VELNEVIO";
            frm.ShowDialog();
            /// Po vyberu zdroje se znova natahnou data a prekresli se grid
            if (frm.KodVety > 0)
            {
                // A source already in the split is refused with a message and nothing is written;
                // k_zdroj is cast to int, so it has to hold an integer in every row.
                if (_rozpisVELNEVIO.Tables[0].Columns.Contains("k_zdroj"))
                {
                    foreach (DataRow dr in _rozpisVELNEVIO.Tables[0].Rows)
                    {
                        if (frm.KodVety == (int) dr["k_zdroj"])
                        {
                            MessageBox.Show("Zdroj se již nachází v rozpisu.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }

                // The new row carries only k_zdroj and k_faktura; kod stays empty and the write
                // passes false, while the save in AfterEdit passes true with kod, cena_DPH and
                // razitko.
                int id_zdroj = frm.KodVety;
                // Pridat zdroj pro fakturu do tabulky
                DataSet ds2 = new DataSet();
                DataTable dt = new DataTable("f_faktury_fin_zdroje");
                dt.Columns.Add("kod");
                dt.Columns.Add("k_zdroj");
                dt.Columns.Add("k_faktura");

                dt.Rows.Add();
                dt.Rows[0]["k_zdroj"] = id_zdroj;
                dt.Rows[0]["k_faktura"] = _k_faktury;

                ds2.Tables.Add(dt);
                _varianta.zapisDataVELNEVIOSmluvniVztahy(ds2, false);

                // The new source appears only after the reload and rebind.
                nactiRozpisVELNEVIO();
                GridSetup();
                zajistiTextBoxyRozpisVELNEVIO();
            }
        }

        /// <summary>
        /// Refreshes the boxes under the grid in three steps: contract total and remainder, split
        /// total against the invoice amount, and the amount still to split per PVN.
        /// </summary>
        private void zajistiTextBoxyRozpisVELNEVIO()
        {
            // Nastaveni textboxů pod tabulkou u VELNEVIO
            DataSet ds_smlouva = _varianta.SmlouvaFakturaVELNEVIO(_k_faktury);
            // When the contract query's first table is empty the contract boxes keep their
            // previous values; when there is no contract row with a non-null kod they are cleared
            // to DBNull.
            if (ds_smlouva.Tables[0].Rows.Count > 0)
            {
                if (ds_smlouva.Tables[1].Rows.Count > 0 && ds_smlouva.Tables[1].Rows[0]["kod"] != DBNull.Value)
                {
                    var rozpisCastky = _varianta.VELNEVIORozpisCastky((int)ds_smlouva.Tables[1].Rows[0]["k_smlouva"]);
                    if (rozpisCastky.Tables[0].Rows.Count > 0)
                    {
                        tbCelkemZaSmlouvu.Value = rozpisCastky.Tables[0].Rows[0]["cena_smlouva"];
                        tbZbyvaSmlouva.Value = rozpisCastky.Tables[0].Rows[0]["zbyva"];
                    }
                    else
                    {
                        tbCelkemZaSmlouvu.Value = DBNull.Value;
                        tbZbyvaSmlouva.Value = DBNull.Value;
                    }
                }
                else
                {
                    tbCelkemZaSmlouvu.Value = DBNull.Value;
                    tbZbyvaSmlouva.Value =  DBNull.Value;
                }
            }
            // Vyplneni labelu pro rozepsano celkem z c1FlexGrid
            decimal zaokrouhleno;
            decimal rozpisano;
            // Both start at 0, so a failed sum leaves the split total at 0.
            zaokrouhleno = rozpisano = 0;
            rozpis_zd_lbl.Value = rozpisano;
            // On an empty table SUM gives DBNull, whose text is empty, so TryParse fails and the 0
            // set above stays.
            if (decimal.TryParse(((DataTable)c1FlexGrid.DataSource).Compute("SUM(cena)", "").ToString(), out rozpisano))
            {
                rozpis_zd_lbl.Value = rozpisano;
            }
            // Example: invoice amount 1000, split 600 gives 400 left. In the else branch
            // zaokrouhleno is always 0, since either the second parse never ran or a failed
            // TryParse set it to 0.
            if (decimal.TryParse(rozpis_zd_lbl.Value.ToString(), out rozpisano) && decimal.TryParse(c1ExTextBox1.Value.ToString(), out zaokrouhleno))
            {
                aspeTextBox16.Value = zaokrouhleno - rozpisano;
            }
            else
            {
                aspeTextBox16.Value = zaokrouhleno;
            }

            //Zbyva rozepsat dle PVN
            var ds = _varianta.VratDataRozpisNaFaktureKontrola();
            object cena_var = ds.Tables[0].Rows[0][0];
            object ch_z = ds.Tables[2].Rows[0][0];
            object pom_vyjmec = ds.Tables[3].Rows[0][0];

            object real = ((IRstrom) _varianta).VratVlastnost("typ_ceny");
            if (real is int && Convert.ToInt32(real) != 0)
            {
                if (_varianta != null)
                {
                    if (cena_var is decimal)
                        c1ExTextBox2.Value = ((decimal) cena_var)-((ch_z is decimal ? (decimal) ch_z : 0) - (pom_vyjmec is decimal ? (decimal) pom_vyjmec : 0));
                    else
                        c1ExTextBox2.Value = 0;
                }
                else
                    c1ExTextBox2.Value = 0;
            }
            else
            {
                if (_varianta != null)
                    c1ExTextBox2.Value = _varianta.VratHodnotuPredpokladaneVysiNakladu() - ((ch_z is decimal ? (decimal)ch_z : 0) - (pom_vyjmec is decimal ? (decimal)pom_vyjmec : 0));
                else
                    c1ExTextBox2.Value = 0;
            }
        }

        /// <summary>
        /// Row 0 of the grid is the header, so a count of 1 means there is no source to delete.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (c1FlexGrid.Rows.Count == 1)
                return;
            /// Smazání zdroje
            DataSet ds = new DataSet();
            ds.Tables.Add("f_faktury_fin_zdroje");
            ds.Tables[0].Columns.Add("kod");
            ds.Tables[0].Columns["kod"].DataType = typeof (int);
            ds.Tables[0].Columns.Add("razitko");
            ds.Tables[0].Columns["razitko"].DataType = typeof (byte[]);

            ds.Tables[0].Rows.Add();
            // Grid row n maps to table row n − 1; the grid has sorting turned off, so the orders
            // match. kod_uprav is sent as kod together with razitko.
            ds.Tables[0].Rows[0]["kod"] = _rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["kod_uprav"];
            ds.Tables[0].Rows[0]["razitko"] = _rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["razitko"];

            _varianta.smazVELNEVIO(ds);

            nactiRozpisVELNEVIO();
            GridSetup();
            // When no data row is current after the reload, the split total is set to "0,00" and
            // only the contract boxes are refreshed.
            if (c1FlexGrid.Row - 1 > -1)
                zajistiTextBoxyRozpisVELNEVIO();
            else
            {
                rozpis_zd_lbl.Value = "0,00";
                DataSet ds_smlouva = _varianta.SmlouvaFakturaVELNEVIO(_k_faktury);
                if (ds_smlouva.Tables[0].Rows.Count > 0)
                {
                    if (ds_smlouva.Tables[1].Rows.Count > 0 && ds_smlouva.Tables[1].Rows[0]["kod"] != DBNull.Value)
                    {
                        var rozpisCastky = _varianta.VELNEVIORozpisCastky((int) ds_smlouva.Tables[1].Rows[0]["k_smlouva"]);
                        if (rozpisCastky.Tables[0].Rows.Count > 0)
                        {
                            tbCelkemZaSmlouvu.Value = rozpisCastky.Tables[0].Rows[0]["cena_smlouva"];
                            tbZbyvaSmlouva.Value = rozpisCastky.Tables[0].Rows[0]["zbyva"];
                        }
                        else
                        {
                            tbCelkemZaSmlouvu.Value = DBNull.Value;
                            tbZbyvaSmlouva.Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        tbCelkemZaSmlouvu.Value =  DBNull.Value;
                        tbZbyvaSmlouva.Value = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// The summary boxes are refreshed whenever the current cell moves onto a data row.
        /// </summary>
        private void c1FlexGrid3_RowColChange(object sender, EventArgs e)
        {
            if (c1FlexGrid.Row - 1 > -1)
                zajistiTextBoxyRozpisVELNEVIO();
        }

        /// <summary>
        /// Checks run in this order: sign, nothing left to split, grid sum against the amount to
        /// split, source limit, contract limit, cost limits; only an edit that passes all of them
        /// is saved.
        /// </summary>
        private void c1FlexGrid3_AfterEdit(object sender, RowColEventArgs e)
        {
            // The editor handlers are removed only when the cena column was edited.
            if (_editingBox != null && c1FlexGrid.Cols[e.Col].Name == "cena")
            {
                _editingBox.TextChanged -= c1FlexGrid_Update;
                _editingBox.Enter -= EditingBox_Enter;
                _editingBox = null;
            }

            // Example: with _zbyva −500, entering 100 shows an error and puts back the price from
            // when the editor got focus.
            if (_negative)
            {
                if (Convert.ToDecimal(c1FlexGrid[e.Row, "cena"]) > 0)
                {
                    MessageBox.Show("Částka faktury s DPH je záporná. Prosím zadejte zápornou částku k úhradě.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c1FlexGrid[e.Row, "cena"] = _originalPrice;
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                if (Convert.ToDecimal(c1FlexGrid[e.Row, "cena"]) < 0)
                {
                    MessageBox.Show("Částka faktury s DPH je kladná. Prosím zadejte kladnou částku k úhradě.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c1FlexGrid[e.Row, "cena"] = _originalPrice;
                    e.Cancel = true;
                    return;
                }
            }

            // With nothing left to split any edit is rejected.
            decimal finish = _zbyva;
            if (finish == 0)
            {
                MessageBox.Show(StringResource.GetString("strCastkaFA"), "Aspe");
                _rozpisVELNEVIO.RejectChanges();
                c1FlexGrid[e.Row, e.Col] = 0;
                zajistiTextBoxyRozpisVELNEVIO();
                nactiRozpisVELNEVIO();
                GridSetup();
                e.Cancel = true;
                return;
            }

            decimal castka;
            // Dots become commas before parsing, so with a comma-decimal culture both separators
            // are accepted; if parsing fails the method stops without further checks or saving.
            if (!decimal.TryParse(c1FlexGrid[e.Row, e.Col].ToString().Replace('.', ',').ToString(), out castka))
                return;

            // Example: amount to split 1000 and grid sum 1200 is rejected; with −500, a sum of
            // −600 is rejected. A sum that is not a decimal passes.
            object obj = ((DataTable)c1FlexGrid.DataSource).Compute("SUM(cena)", "");

            if (finish >= 0 ? (obj is decimal && ((decimal)obj) > finish) : (obj is decimal && ((decimal)obj) < finish) )
            {
                MessageBox.Show(StringResource.GetString("strCastkaFA"), "Aspe");
                _rozpisVELNEVIO.RejectChanges();
                c1FlexGrid[e.Row, e.Col] = 0;
                zajistiTextBoxyRozpisVELNEVIO();
                nactiRozpisVELNEVIO();
                GridSetup();
                e.Cancel = true;
                return;
            }

            DataSet ds_smlouva = _varianta.VratDataRozpisNaFaktureKontrola();

            // The new price may reach the source's remaining amount plus this row's old price.
            // Example: remaining 300, old 100, new 450 is more than 400 and is rejected.
            if (c1FlexGrid[e.Row, "zbyva"] is decimal && castka > ((decimal)c1FlexGrid[e.Row, "zbyva"]) + _cenaRozpis)
            {
                // The zdroje table must contain the source, because element [0] of the Select
                // result is read; its velnevio flag only chooses the message.
                if ((bool)ds_smlouva.Tables["zdroje"].Select("kod = " + c1FlexGrid[e.Row, "k_zdroj"])[0]["velnevio"])
                    MessageBox.Show("Překročili jste limit finančního zdroje VELNEVIO.", "Aspe");
                else
                    MessageBox.Show("Překročili jste limit finančního zdroje '" + c1FlexGrid[e.Row, "znacka"] + " - " + c1FlexGrid[e.Row, "nazev"] + "'.", "Aspe");
                _rozpisVELNEVIO.RejectChanges();
                c1FlexGrid[e.Row, e.Col] = 0;
                zajistiTextBoxyRozpisVELNEVIO();
                nactiRozpisVELNEVIO();
                GridSetup();
                e.Cancel = true;
                return;
            }

            if (c1FlexGrid.Cols[e.Col].Name == "cena" && c1FlexGrid[e.Row, e.Col] is decimal && (bool)ds_smlouva.Tables["zdroje"].Select("kod = " + c1FlexGrid[e.Row, "k_zdroj"])[0]["velnevio"])
            {
                // This runs only for sources flagged velnevio. Example: contract remaining 200, old
                // 100, new 350 gives 200 + 100 - 350 = -50, which is rejected.
                if (Convert.ToDecimal(tbZbyvaSmlouva.Value) + _cenaRozpis - Convert.ToDecimal(c1FlexGrid[e.Row, e.Col]) < 0)
                {
                    MessageBox.Show("Překročili jste limit hodnoty smlouvy.", "Aspe");
                    _rozpisVELNEVIO.RejectChanges();
                    c1FlexGrid[e.Row, e.Col] = 0;
                    nactiRozpisVELNEVIO();
                    zajistiTextBoxyRozpisVELNEVIO();
                    c1FlexGrid.DataSource = _rozpisVELNEVIO.Tables[0];
                    GridSetup();
                    e.Cancel = true;
                    return;
                }
            }

            object r_ch = ds_smlouva.Tables[0].Rows[0][0];
            object ch_z = ds_smlouva.Tables[2].Rows[0][0];
            object pom_vyjmec = ds_smlouva.Tables[3].Rows[0][0];

            // A nonzero integer typ_ceny runs two checks, against r_ch and against the variant's
            // expected cost; any other value runs one check against the expected cost.
            object real = ((IRstrom)_varianta).VratVlastnost("typ_ceny");
            if (real is int && Convert.ToInt32(real) != 0)
            {
                if (_varianta != null)
                {
                    // The new total must stay within r_ch: ch_z, plus the change when the source
                    // is velnevio, minus pom_vyjmec. If r_ch is not a decimal, the edit is always
                    // rejected.
                    if (!(r_ch is decimal) || (decimal)r_ch  < ( ch_z is decimal ? (decimal)ch_z : 0 ) + (ds_smlouva.Tables["zdroje"].Select("velnevio = 1 and kod = " + (int)c1FlexGrid[e.Row, "k_zdroj"]).Length != 0 ? (c1FlexGrid[e.Row, "cena"] is decimal ? (decimal)c1FlexGrid[e.Row, "cena"] : 0) - _cenaRozpis : 0) - (pom_vyjmec is decimal ? (decimal)pom_vyjmec : 0))
                    {
                        MessageBox.Show("Překročili jste limit předpokládané výše nákladů.", "Aspe");
                        _rozpisVELNEVIO.RejectChanges();
                        c1FlexGrid[e.Row, e.Col] = 0;
                        zajistiTextBoxyRozpisVELNEVIO();
                        nactiRozpisVELNEVIO();
                        GridSetup();
                        e.Cancel = true;
                        return;
                    }
                }

                // Example: aktCena 800, new price 300, old 100 gives 1000, which is rejected if
                // the expected cost is lower. A non-decimal aktCena counts as 0.
                object aktCena = ds_smlouva.Tables[1].Rows[0][0];
                if (_varianta != null)
                {
                    if ((aktCena is decimal ? (decimal) aktCena + (c1FlexGrid[e.Row, "cena"] is decimal ? (decimal) c1FlexGrid[e.Row, "cena"] : 0) - _cenaRozpis : (c1FlexGrid[e.Row, "cena"] is decimal ? (decimal)c1FlexGrid[e.Row, "cena"] : 0) - _cenaRozpis) > _varianta.VratHodnotuPredpokladaneVysiNakladu())
                    {
                        MessageBox.Show("Překročili jste limit aktuální ceny stavby.", "Aspe");
                        _rozpisVELNEVIO.RejectChanges();
                        c1FlexGrid[e.Row, e.Col] = 0;
                        zajistiTextBoxyRozpisVELNEVIO();
                        nactiRozpisVELNEVIO();
                        GridSetup();
                        e.Cancel = true;
                        return;
                    }
                }

            }
            else
            {
                if (_varianta != null)
                {
                    // Example: ch_z 900, change 150 on a velnevio source, pom_vyjmec 50 gives
                    // 1000, which is rejected when the expected cost is 950. Changes on other
                    // sources add nothing.
                    if ((ch_z is decimal ? (decimal)ch_z : 0) + (ds_smlouva.Tables["zdroje"].Select("velnevio = 1 and kod = " + (int)c1FlexGrid[e.Row, "k_zdroj"]).Length != 0 ? (c1FlexGrid[e.Row, "cena"] is decimal ? (decimal)c1FlexGrid[e.Row, "cena"] : 0) - _cenaRozpis : 0) - (pom_vyjmec is decimal ? (decimal)pom_vyjmec : 0) > _varianta.VratHodnotuPredpokladaneVysiNakladu())
                    {
                        MessageBox.Show("Překročili jste limit předpokládané výše nákladů.", "Aspe");
                        _rozpisVELNEVIO.RejectChanges();
                        c1FlexGrid[e.Row, e.Col] = 0;
                        zajistiTextBoxyRozpisVELNEVIO();
                        nactiRozpisVELNEVIO();
                        GridSetup();
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // The edit is committed in the dataset before the row is copied for saving.
            _rozpisVELNEVIO.AcceptChanges();

            _rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["cena"] = c1FlexGrid[e.Row, "cena"];
            // Math.Round uses banker's rounding: 12.345 becomes 12.34 and 12.355 becomes 12.36.
            _rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["cena"] = Math.Round((_rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["cena"] is decimal ? (decimal)_rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["cena"] : 0), 2);

            // Builds a one-row table with the grid table's schema, drops the display columns,
            // fills kod from kod_uprav, the invoice key, the rounded price and razitko, and
            // renames cena to cena_DPH before writing.
            DataSet ds2 = new DataSet();
            ds2.Tables.Add(_rozpisVELNEVIO.Tables[0].Clone());
            ds2.Tables[0].TableName = "f_faktury_fin_zdroje";
            ds2.Tables[0].Rows.Add();
            ds2.Tables[0].Columns.Remove("znacka");
            ds2.Tables[0].Columns.Remove("nazev");
            ds2.Tables[0].Columns.Remove("k_zdroj");
            ds2.Tables[0].Columns.Remove("rozpocet");
            ds2.Tables[0].Columns.Remove("cerpano");
            ds2.Tables[0].Columns.Remove("zbyva");
            ds2.Tables[0].Rows[0]["k_faktura"] = _k_faktury;
            ds2.Tables[0].Rows[0]["kod"] = _rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["kod_uprav"];
            ds2.Tables[0].Columns.Remove("kod_uprav");
            ds2.Tables[0].Rows[0]["cena"] = _rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["cena"];
            ds2.Tables[0].Rows[0]["razitko"] = _rozpisVELNEVIO.Tables[0].Rows[c1FlexGrid.Row - 1]["razitko"];
            ds2.Tables[0].Columns["cena"].ColumnName = "cena_DPH";
            _varianta.zapisDataVELNEVIOSmluvniVztahy(ds2, true);
            // After saving, the boxes are recomputed and the data is reloaded and rebound, so the
            // grid shows the stored values.
            zajistiTextBoxyRozpisVELNEVIO();
            nactiRozpisVELNEVIO();
            GridSetup();
        }

        /// <summary>
        /// Remembers the row's price for the change-based checks in AfterEdit; with two columns or
        /// fewer the grid has no cena column bound yet, so 0 is used.
        /// </summary>
        private void c1FlexGrid_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (c1FlexGrid.Cols.Count > 2)
                _cenaRozpis = c1FlexGrid[e.Row, "cena"] is decimal ? (decimal)c1FlexGrid[e.Row, "cena"] : 0;
            else
                _cenaRozpis = 0;
        }

        #endregion

        /// <summary>
        /// Hooks the editor only for cena. The cast throws if the grid uses an editor that is not a
        /// TextBox.
        /// </summary>
        private void c1FlexGrid3_SetupEditor(object sender, RowColEventArgs e)
        {
            if (e.Col == c1FlexGrid.Cols["cena"].Index)
            {
                _editingBox = (TextBox)c1FlexGrid.Editor;
                _editingBox.TextChanged += c1FlexGrid_Update;
                _editingBox.Enter += EditingBox_Enter;
            }
        }

        /// <summary>
        /// Keeps at most two digits after the first separator. Example: "12.345" gives ".345" of
        /// length 4, more than 3, so the last character is dropped to "12.34". Setting Text raises
        /// TextChanged again, which repeats until the text fits; the caret position is put back.
        /// </summary>
        private void c1FlexGrid_Update(object sender, EventArgs e)
        {
            if (_editingBox != null)
            {
                if (_editingBox.Text.Contains(",") || _editingBox.Text.Contains("."))
                {
                    if ((_editingBox.Text.Contains(",") ? _editingBox.Text.Substring(_editingBox.Text.IndexOf(',')).Length : _editingBox.Text.Substring(_editingBox.Text.IndexOf('.')).Length) > 3)
                    {
                        int start = _editingBox.SelectionStart;
                        _editingBox.Text = _editingBox.Text.Substring(0, _editingBox.Text.Length - 1);
                        _editingBox.SelectionStart = start;
                    }
                }
            }
        }

        /// <summary>
        /// A price that cannot be converted, such as DBNull, makes Convert throw, and 0 is stored
        /// instead.
        /// </summary>
        private void EditingBox_Enter(object sender, EventArgs e)
        {
            try
            {
                _originalPrice = Convert.ToDecimal(c1FlexGrid[c1FlexGrid.Row, "cena"]);
            }
            catch
            {
                _originalPrice = 0;
            }
        }
	}
}
