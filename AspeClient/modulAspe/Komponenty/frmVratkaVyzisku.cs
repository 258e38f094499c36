/*
 * Shows and edits how one issued invoice's profit price is split into refunds to financing
 * sources. The constructor keeps only this invoice's link rows, works out the totals that the
 * limit checks need, binds the rows to the grid and rebuilds the grid columns from a stored
 * configuration. Adding picks a source of the same year, rejects one already linked and inserts it
 * with price 0. Delete and price edits are checked against an expected-cost limit, and edits also
 * against sign, the profit price and the contract value. SetupEditor, the editor's Enter and
 * TextChanged handlers and AfterEdit share editingBox and the saved prices during one edit of the
 * price cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using System.Xml;
using AspeClient.SdileneCtrls.MR;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulAspe.Komponenty
{
    /// <summary>
    /// Zobrazuje vratku do zdroja financování.
    /// </summary>
    public partial class frmVratkaVyzisku : AspeBaseForm
    {
        /// <summary>
        /// Settings for one grid column, read from one child element of the configuration's first
        /// grid element and kept in the column's UserData.
        /// </summary>
        [Serializable]
        private struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public int iSirkaSloupce;
            public TextAlignEnum TextAlign;
            public string DataType;
            public bool visible;
            public string edit;
        }

        /// <summary>
        /// Profit price passed to the constructor; the total of all links may not exceed it in
        /// magnitude.
        /// </summary>
        private decimal cenaVyzisk;
        /// <summary>
        /// Full source catalog across all years; the add dialog filters it by rokVyzisku.
        /// </summary>
        private DataTable dtCinZdroje = null;
        /// <summary>
        /// Link rows bound to the grid; each add, delete and edit changes this table, and the
        /// dtVydaneZdroje property hands out a copy of it.
        /// </summary>
        private DataTable dtVydaneZdrojeVnitrni = null;
        /// <summary>
        /// Display format set on the column whose caption is "Cena".
        /// </summary>
        private string FormatZ = "### ### ### ##0.00";
        /// <summary>
        /// Cell value saved in BeforeEdit; AfterEdit puts it back when the total or contract check
        /// fails.
        /// </summary>
        private decimal cenaPamet = 0;
        private int kod_vyzisk = -1;
        private int rokVyzisku = -1;
        private XmlDocument xmlDocConfig = new XmlDocument();
        /// <summary>
        /// Price editor of the grid, held only between SetupEditor and the end of AfterEdit on the
        /// "cena" column.
        /// </summary>
        private TextBox editingBox;
        private IVarianta _varianta = null;
        /// <summary>
        /// Contract value with amendments; stays 0 when no invoice data is returned.
        /// </summary>
        private decimal _cenaSmlouvySDodatky = 0;
        private System.Data.DataSet _f_faktury_inv_vydane = null;
        private int _kSmlouva;
        /// <summary>
        /// Sign of the profit price, fixed at construction; a price of 0 counts as positive.
        /// </summary>
        private bool _negative = false;
        /// <summary>
        /// Price of the current row when the editor gets focus; AfterEdit restores it when the sign
        /// or limit check fails.
        /// </summary>
        private decimal _originalPrice;
        /// <summary>
        /// The three VELNEVIO totals feed the limit formula in bSmaz_Click and
        /// c1FlexGrid3_AfterEdit; they are set only in the constructor.
        /// </summary>
        private decimal pametVstupniCenaZdrojuVELNEVIO = 0;
        private decimal aktualniSoucetCenZdrojuVELNEVIOVyzisk = 0;
        private decimal _pametSoucetCenZdrojuVELNEVIOVyzisk = 0;

        #region [ vlastnosti ]

        /// <summary>
        /// Vrací vazby zdrojů k faktuře vydané.
        /// </summary>
        public DataTable dtVydaneZdroje
        {
            // Copy returns a new table with the same schema and rows, so changes made by the
            // caller do not reach the grid's table.
            get { return dtVydaneZdrojeVnitrni.Copy(); }
        }

        #endregion

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="k_f_faktury_inv_vydane">Faktura vydaná</param>
        /// <param name="dtZdroje">Zdroje financování</param>
        /// <param name="dtVydaneZdroje">Vydané zdroje</param>
        /// <param name="cena">Cena stavby</param>
        /// <param name="nelzeEditovat">Zda je možno zobrazit vazby v režimu editace</param>
        /// <param name="rok">Projektový rok</param>
        /// <param name="varianta">Varianta</param>
        /// <param name="pametSoucetCenZdrojuVELNEVIOVyzisk">paměť součtu všech cen zdroje VELNEVIO na výzisku</param>
        public frmVratkaVyzisku(int k_f_faktury_inv_vydane, DataTable dtZdroje, DataTable dtVydaneZdroje, decimal cena, bool nelzeEditovat, int rok, IVarianta varianta, decimal pametSoucetCenZdrojuVELNEVIOVyzisk)
        {
            // Must run first, because the remaining steps write to the text boxes and the grid.
            InitializeComponent();
            kod_vyzisk = k_f_faktury_inv_vydane;
            cenaVyzisk = cena;
            dtCinZdroje = dtZdroje;
            rokVyzisku = rok;
            _varianta = varianta;
            _negative = cena < 0;
            _pametSoucetCenZdrojuVELNEVIOVyzisk = pametSoucetCenZdrojuVELNEVIOVyzisk;

            // When no invoice data comes back, the contract value stays 0. Any positive VELNEVIO total
            // then fails the contract check in AfterEdit.
            _f_faktury_inv_vydane = _varianta.VratFakruryInvVydane(kod_vyzisk);
            if (_f_faktury_inv_vydane != null)
            {
                // Reads the contract key from the first row of the first table, so a non-null
                // result must hold at least one row.
                _kSmlouva = Convert.ToInt32(_f_faktury_inv_vydane.Tables[0].Rows[0]["k_smlouva"]);
                _cenaSmlouvySDodatky = _varianta.VratCenuSmlouvySDodatky(_kSmlouva, kod_vyzisk);
            }

            // Three cases: matching rows are copied into a new table, no matches give an empty
            // clone with the same schema, and an empty input is used as the same instance, so rows
            // added later go into the caller's table.
            if (dtVydaneZdroje.Rows.Count != 0)
            {
                if (dtVydaneZdroje.Select("k_f_faktury_inv_vydane = " + k_f_faktury_inv_vydane).Length != 0)
                {
                    dtVydaneZdrojeVnitrni = dtVydaneZdroje.Select("k_f_faktury_inv_vydane = " + k_f_faktury_inv_vydane).CopyToDataTable<DataRow>();
                }
                else
                {
                    dtVydaneZdrojeVnitrni = dtVydaneZdroje.Clone();
                }
            }
            else
            {
                dtVydaneZdrojeVnitrni = dtVydaneZdroje;
            }

            decimal soucetCen;
            soucetCen = 0;
            // Sum of all prices on this invoice, shown in the lower text box; each cena must be a
            // decimal value.
            foreach (DataRow dtZF in dtVydaneZdrojeVnitrni.Rows)
            {
                soucetCen = soucetCen + (decimal)dtZF["cena"];
            }

            // VELNEVIO total of this invoice's links as they were when the dialog opened.
            pametVstupniCenaZdrojuVELNEVIO = 0;
            foreach (DataRow dtVELNEVIO in dtVydaneZdrojeVnitrni.Rows)
            {
                if ((bool)dtVELNEVIO["velnevio"] == true)
                {
                    pametVstupniCenaZdrojuVELNEVIO = pametVstupniCenaZdrojuVELNEVIO + (decimal)dtVELNEVIO["cena"];
                }
            }

            // VELNEVIO total over every invoice in the input table, not just this one.
            aktualniSoucetCenZdrojuVELNEVIOVyzisk = 0;
            // Runs over the whole input table, so rows of other invoices count too; this value is
            // not refreshed by edits in this dialog.
            foreach (DataRow dtVELNEVIO in dtVydaneZdroje.Rows)
            {
                if ((bool)dtVELNEVIO["velnevio"] == true)
                {
                    aktualniSoucetCenZdrojuVELNEVIOVyzisk = aktualniSoucetCenZdrojuVELNEVIOVyzisk + (decimal)dtVELNEVIO["cena"];
                }
            }

            // Upper box shows the profit price, lower box the current total of the links.
            c1ExTextBox1.Value = cena;
            c1ExTextBox2.Value = soucetCen;

            c1FlexGrid3.DataSource = dtVydaneZdrojeVnitrni;

            // Runs after binding, as in bNovy_Click, so the configured columns are set up whenever
            // the data source is assigned.
            nactiKonfigRozpisVELNEVIO();

            if (nelzeEditovat)
            {
                // Chained assignment turns off grid editing and the add, delete and OK buttons
                // together; Storno stays enabled.
                c1FlexGrid3.AllowEditing = bNovy.Enabled = bSmaz.Enabled = bOK.Enabled = false;
            }
        }

        private void bStorno_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Přidání zdroje.
        /// </summary>
        private void bNovy_Click(object sender, EventArgs e)
        {
            DataSet dsCinZdroje = new DataSet();
            DataTable dtCinZdrojeNew;
            // Clone copies only the schema; the loop then copies six columns of each source row of
            // the profit's year.
            dtCinZdrojeNew = dtCinZdroje.Clone();
            foreach (DataRow dr in dtCinZdroje.Select(String.Format("rok = {0}", rokVyzisku)))
            {
                DataRow r = dtCinZdrojeNew.NewRow();
                r["kod"] = dr["kod"];
                r["znacka"] = dr["znacka"];
                r["nazev"] = dr["nazev"];
                r["rok"] = dr["rok"];
                r["velnevio"] = dr["velnevio"];
                r["k_typ_podakce"] = dr["k_typ_podakce"];
                dtCinZdrojeNew.Rows.Add(r);
            }

            dsCinZdroje.Tables.Add(dtCinZdrojeNew.Copy());
            // Shows the year-filtered sources with their own column configuration; the chosen key
            // is read from KodVety after the dialog closes.
            frmSelectionGrid wndZdroje = new frmSelectionGrid(dsCinZdroje, "RozpisVELNEVIOVyziskZdrojeVyberConfig", 0);
            wndZdroje.Text = "Vyberte zdroj financování dvojklikem";

            wndZdroje.ShowDialog();
            // Only a positive KodVety leads on; other values leave the table untouched.
            if (wndZdroje.KodVety > 0)
            {
                // Rejects a source already linked to this invoice; the column check covers a table
                // whose schema has no k_zdroj.
                if (dtVydaneZdrojeVnitrni.Columns.Contains("k_zdroj"))
                {
                    foreach (DataRow drZdroj in dtVydaneZdrojeVnitrni.Rows)
                    {
                        if (wndZdroje.KodVety == (int)drZdroj["k_zdroj"])
                        {
                            MessageBox.Show("Zadaný zdroj se na faktuře již nachází - nelze ho vybrat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                // Looks the source up in the full catalog and takes the first match, so the chosen
                // key must exist there.
                DataRow drZdroje = dtCinZdroje.Select(String.Format("kod = {0}", wndZdroje.KodVety))[0];
                DataRow ZdrojNovy = dtVydaneZdrojeVnitrni.NewRow();
                ZdrojNovy["k_f_faktury_inv_vydane"] = kod_vyzisk;
                ZdrojNovy["k_zdroj"] = wndZdroje.KodVety;
                ZdrojNovy["znacka"] = drZdroje["znacka"];
                ZdrojNovy["nazev"] = drZdroje["nazev"];
                // A new link starts at 0, so it changes no total until its price is edited.
                ZdrojNovy["cena"] = 0m;
                ZdrojNovy["velnevio"] = drZdroje["velnevio"];
                dtVydaneZdrojeVnitrni.Rows.Add(ZdrojNovy);
                // Rebinds and rebuilds the columns so the new row shows under the configured
                // layout.
                c1FlexGrid3.DataSource = dtVydaneZdrojeVnitrni;
                nactiKonfigRozpisVELNEVIO();
            }
        }

        private void nactiKonfigRozpisVELNEVIO()
        {
            object obj = null;
            ArrayList lstSloupceGridu = new ArrayList();
            try
            {
                // A failed load counts as no configuration; then the grid columns are left as they
                // are.
                obj = AspeClient.Tools.Konfigurace.VratKonfiguraci("RozpisVELNEVIOVyziskZdrojeConfig", true);
            }
            catch (Exception)
            {
                obj = null;
            }
            if (obj != null)
            {
                xmlDocConfig.LoadXml(obj.ToString());
                // Only the first grid element is read; each of its child elements describes one
                // column, in order.
                XmlNodeList nodeListGridy = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");
                if (nodeListGridy != null && nodeListGridy.Count > 0)
                {
                    foreach (XmlElement xe in nodeListGridy.Item(0).ChildNodes)
                    {
                        SloupecGridu sc = new SloupecGridu();
                        // The attributes name, typ, width, align and AllowEdit must be present on
                        // each element; visible is optional.
                        sc.id = xe.Attributes["name"].Value;
                        sc.DataType = xe.Attributes["typ"].Value;
                        sc.iSirkaSloupce = Convert.ToInt32(xe.Attributes["width"].Value);
                        sc.TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), xe.Attributes["align"].Value);
                        sc.nazev_sloupce = String.Format(XGrid.GetLocalizedColumnCaption(xe.InnerText));
                        sc.edit = xe.Attributes["AllowEdit"].Value;
                        if (xe.HasAttribute("visible"))
                        {
                            // Without a visible attribute the field keeps its default false, so
                            // that column is hidden.
                            sc.visible = Convert.ToBoolean(xe.Attributes["visible"].Value);
                        }
                        lstSloupceGridu.Add(sc);
                    }
                }
            }
            if (lstSloupceGridu.Count > 0)
            {
                // All existing columns are dropped before the configured ones are added, so the
                // layout matches the configuration exactly.
                c1FlexGrid3.Cols.RemoveRange(0, c1FlexGrid3.Cols.Count);
                c1FlexGrid3.Clear();

                Column sloupec;
                foreach (SloupecGridu sg in lstSloupceGridu)
                {
                    sloupec = c1FlexGrid3.Cols.Add();
                    sloupec.Name = sg.id;
                    sloupec.Caption = sg.nazev_sloupce;
                    if (sg.nazev_sloupce == "Cena")
                    {
                        sloupec.Format = FormatZ;
                    }
                    sloupec.TextAlign = sg.TextAlign;
                    sloupec.Width = sg.iSirkaSloupce;
                    sloupec.Visible = sg.visible;
                    // Type.GetType needs a name it can resolve; an unknown name gives a null data
                    // type.
                    sloupec.DataType = Type.GetType(sg.DataType);
                    // Editing is enabled only for the exact value "yes"; any other text makes the
                    // column read-only.
                    if (sg.edit == "yes")
                    {
                        sloupec.AllowEditing = true;
                    }
                    else
                    {
                        sloupec.AllowEditing = false;
                    }
                    sloupec.UserData = sg;
                }
            }
        }

        private void bSmaz_Click(object sender, EventArgs e)
        {
            // Grid row 0 is the header and a value of -1 means no row, so both return without
            // deleting.
            if (c1FlexGrid3.Row <= 0) return;
            // Sorting is off in the designer, so grid row n matches table row n-1.
            DataRow dr = dtVydaneZdrojeVnitrni.Rows[c1FlexGrid3.Row-1];
            // Tables 0, 2 and 3 of the check data each give one value in their first cell:
            // expected cost, capital expense and non-investment expense.
            DataSet dsDataRozpisNaFaktureKontrola = _varianta.VratDataRozpisNaFaktureKontrola();

            object cenaPredpokladanehoNakladu = dsDataRozpisNaFaktureKontrola.Tables[0].Rows[0][0];
            object kapitalovyVydajHodnota = dsDataRozpisNaFaktureKontrola.Tables[2].Rows[0][0];
            object neinvesticniVydajHodnota = dsDataRozpisNaFaktureKontrola.Tables[3].Rows[0][0];
            // Compute returns DBNull when no VELNEVIO row exists; the is-decimal test below turns
            // that into 0.
            object soucetZdrojuHodnota = (c1FlexGrid3.DataSource as DataTable).Compute("SUM(cena)", "velnevio = True");
            object value = _varianta.VratVlastnost("typ_ceny");

            decimal kapitalovyVydaj = kapitalovyVydajHodnota is decimal ? (decimal)kapitalovyVydajHodnota : 0;
            decimal neinvesticniVydaj = neinvesticniVydajHodnota is decimal ? (decimal)neinvesticniVydajHodnota : 0;
            decimal soucetZdroju = soucetZdrojuHodnota is decimal ? (decimal)soucetZdrojuHodnota : 0;
            // The deleted row's price counts only when that row is a VELNEVIO source.
            decimal cenaMazaneho = dr["cena"] is decimal && dr["velnevio"] is bool && (bool)dr["velnevio"] ? (decimal)dr["cena"] : 0;

            // A non-zero integer price type takes the limit from the check data, and only when
            // that value is a decimal; otherwise the limit comes from
            // VratHodnotuPredpokladaneVysiNakladu.
            if (value is Int32 && Convert.ToInt32(value) != 0)
            {
                if (_varianta != null && cenaPredpokladanehoNakladu is decimal)
                {
                    // The deleted row's price comes off the VELNEVIO sum before the check. Example:
                    // capital 1000, non-investment 200, stored sum 50, current sum 80, opening
                    // VELNEVIO 30, grid VELNEVIO 40, deleted 10 gives 200-50+80-30+40-10 = 230 and
                    // 1000-230 = 770. Deletion is refused when the expected-cost value is below
                    // 770.
                    if ((decimal)cenaPredpokladanehoNakladu < kapitalovyVydaj - (neinvesticniVydaj - _pametSoucetCenZdrojuVELNEVIOVyzisk + aktualniSoucetCenZdrojuVELNEVIOVyzisk - pametVstupniCenaZdrojuVELNEVIO + soucetZdroju - cenaMazaneho))
                    {
                        MessageBox.Show("Smazáním vratky do zdroje VELNEVIO na výzisku by došlo ke zvýšení hodnoty čerpání nad limit předpokládané výše nákladů.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else
            {
                if (_varianta != null)
                {
                    // Same formula as the branch above, compared with the limit from the variant.
                    if (_varianta.VratHodnotuPredpokladaneVysiNakladu() < kapitalovyVydaj - (neinvesticniVydaj - _pametSoucetCenZdrojuVELNEVIOVyzisk + aktualniSoucetCenZdrojuVELNEVIOVyzisk - pametVstupniCenaZdrojuVELNEVIO + soucetZdroju - cenaMazaneho))
                    {
                        MessageBox.Show("Smazáním vratky do zdroje VELNEVIO na výzisku by došlo ke zvýšení hodnoty čerpání nad limit předpokládané výše nákladů.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // The row is removed only after the limit check passes; removing it also removes it
            // from the grid.
            dtVydaneZdrojeVnitrni.Rows.Remove(dr);
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The designer sets DialogResult.OK on this button, so closing reports OK and the
            // caller reads the result through dtVydaneZdroje.
            this.Close();
        }

        /// <summary>
        /// Zachovam si cenu pred editaci.
        /// </summary>
        private void c1FlexGrid3_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Any column can be edited, so a cell that does not hold a decimal saves 0.
            if (c1FlexGrid3[e.Row, e.Col] is Decimal)
                cenaPamet = (Decimal)c1FlexGrid3[e.Row, e.Col];
            else cenaPamet = 0;
        }

        /// <summary>
        /// Kontroluji, jestli soucet odpovida cene faktury.
        /// </summary>
        private void c1FlexGrid3_AfterEdit(object sender, RowColEventArgs e)
        {
            // The new price must have the same sign as the profit price; 0 passes both checks.
            if (_negative)
            {
                if (Convert.ToDecimal(c1FlexGrid3[e.Row, "cena"]) > 0)
                {
                    MessageBox.Show("Cena výzisku je záporná. Prosím zadejte zápornou cenu.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Puts back the price saved when the editor got focus and cancels the edit.
                    c1FlexGrid3[e.Row, "cena"] = _originalPrice;
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                if (Convert.ToDecimal(c1FlexGrid3[e.Row, "cena"]) < 0)
                {
                    MessageBox.Show("Cena výzisku je kladná. Prosím zadejte kladnou cenu.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c1FlexGrid3[e.Row, "cena"] = _originalPrice;
                    e.Cancel = true;
                    return;
                }
            }
            
            DataSet dsDataRozpisNaFaktureKontrola = _varianta.VratDataRozpisNaFaktureKontrola();

            object cenaPredpokladanehoNakladu = dsDataRozpisNaFaktureKontrola.Tables[0].Rows[0][0];
            object kapitalovyVydajHodnota = dsDataRozpisNaFaktureKontrola.Tables[2].Rows[0][0];
            object neinvesticniVydajHodnota = dsDataRozpisNaFaktureKontrola.Tables[3].Rows[0][0];

            // An empty filter sums every row, VELNEVIO or not; this total is compared with the
            // profit price below.
            object soucetVratekVyzisku = (c1FlexGrid3.DataSource as DataTable).Compute("SUM(cena)", System.String.Empty);
            object soucetZdroju = (c1FlexGrid3.DataSource as DataTable).Compute("SUM(cena)", "velnevio = True");
            object value = _varianta.VratVlastnost("typ_ceny");

            decimal kapitalovyVydaj = kapitalovyVydajHodnota is decimal ? (decimal)kapitalovyVydajHodnota : 0;
            decimal neinvesticniVydaj = neinvesticniVydajHodnota is decimal ? (decimal)neinvesticniVydajHodnota : 0;
            decimal soucetZdrojuVELNEVIO = soucetZdroju is decimal ? (decimal)soucetZdroju : 0;

            // Picks the limit source the same way as bSmaz_Click.
            if (value is Int32 && Convert.ToInt32(value) != 0)
            {
                if (_varianta != null && cenaPredpokladanehoNakladu is decimal)
                {
                    // The same limit rule as on delete, using the VELNEVIO sum after the edit. The sum
                    // from BeforeEdit is not subtracted here, so the edited value is already part
                    // of soucetZdrojuVELNEVIO. On refusal the cell gets back the price saved when the
                    // editor was entered.
                    if ((decimal)cenaPredpokladanehoNakladu < kapitalovyVydaj - (neinvesticniVydaj - _pametSoucetCenZdrojuVELNEVIOVyzisk + aktualniSoucetCenZdrojuVELNEVIOVyzisk - pametVstupniCenaZdrojuVELNEVIO + soucetZdrojuVELNEVIO))
                    {
                        MessageBox.Show("Snížením vratky do zdroje VELNEVIO na výzisku by došlo ke zvýšení hodnoty čerpání nad limit předpokládané výše nákladů.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        c1FlexGrid3[e.Row, "cena"] = _originalPrice;
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else
            {
                // Same formula as the branch above, compared with the limit from the variant.
                if (_varianta != null)
                {
                    if (_varianta.VratHodnotuPredpokladaneVysiNakladu() < kapitalovyVydaj - (neinvesticniVydaj - _pametSoucetCenZdrojuVELNEVIOVyzisk + aktualniSoucetCenZdrojuVELNEVIOVyzisk - pametVstupniCenaZdrojuVELNEVIO + soucetZdrojuVELNEVIO))
                    {
                        MessageBox.Show("Snížením vratky do zdroje VELNEVIO na výzisku by došlo ke zvýšení hodnoty čerpání nad limit předpokládané výše nákladů.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        c1FlexGrid3[e.Row, "cena"] = _originalPrice;
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Checks run in order, and only the first failing one is reported. The total may not
            // exceed the profit price in magnitude, then the VELNEVIO total may not exceed the
            // contract value with amendments. The cell goes back to the value saved in BeforeEdit.
            if (soucetVratekVyzisku is decimal && (_negative ? (decimal)soucetVratekVyzisku < cenaVyzisk : (decimal)soucetVratekVyzisku > cenaVyzisk))
            {
                (sender as C1.Win.C1FlexGrid.C1FlexGrid)[e.Row, e.Col] = cenaPamet;
                MessageBox.Show("Vratka do vybraných zdrojů nesmí být vyšší než cena výzisku.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                if (soucetZdroju is decimal && (decimal)soucetZdroju > _cenaSmlouvySDodatky)
                {
                    (sender as C1.Win.C1FlexGrid.C1FlexGrid)[e.Row, e.Col] = cenaPamet;
                    MessageBox.Show("Vratka do vybraných zdrojů VELNEVIO nesmí být vyšší než hodnota smlouvy s dodatky.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Runs only when every check passes, so the lower box shows the total only
                    // after an accepted edit.
                    decimal soucetC = 0;
                    foreach (DataRow dr in dtVydaneZdrojeVnitrni.Rows)
                    {
                        soucetC += (decimal)dr["cena"];
                    }
                    c1ExTextBox2.Value = soucetC;
                }

            // Detaching after the price edit ends stops a later SetupEditor from stacking a second
            // pair of handlers on the same editor.
            if (editingBox != null && c1FlexGrid3.Cols[e.Col].Name == "cena")
            {
                editingBox.TextChanged -= new EventHandler(c1FlexGrid3_Update);
                editingBox.Enter -= new EventHandler(EditingBox_Enter);
                editingBox = null;
            }
        }

        private void c1FlexGrid3_SetupEditor(object sender, RowColEventArgs e)
        {
            // Needs a grid column named "cena"; only that column gets the editor handlers.
            if (e.Col == c1FlexGrid3.Cols["cena"].Index)
            {
                // The grid's editor for this column is taken to be a TextBox; Enter saves the
                // starting price and TextChanged limits the decimals.
                editingBox = c1FlexGrid3.Editor as TextBox;
                editingBox.TextChanged += new EventHandler(c1FlexGrid3_Update);
                editingBox.Enter += new EventHandler(EditingBox_Enter);
            }
        }

        private void EditingBox_Enter(object sender, EventArgs e)
        {
            try
            {
                // Reads the current row's price; a value that does not convert saves 0.
                _originalPrice = Convert.ToDecimal(c1FlexGrid3[c1FlexGrid3.Row, "cena"]);
            }
            catch
            {
                _originalPrice = 0;
            }
        }

        private void c1FlexGrid3_Update(object sender, EventArgs e)
        {
            if (editingBox != null)
            {
                if (editingBox.Text.Contains(",") || editingBox.Text.Contains("."))
                {
                    // The substring starts at the separator, so a length over 3 means more than
                    // two decimals; a comma wins when both are present. Example: "12,345" gives
                    // ",345", length 4, and the text becomes "12,34".
                    if ((editingBox.Text.Contains(",") ? editingBox.Text.Substring(editingBox.Text.IndexOf(',')).Length : editingBox.Text.Substring(editingBox.Text.IndexOf('.')).Length) > 3)
                    {
                        int pos = editingBox.SelectionStart;
                        // Always drops the last character, wherever the caret is; the new text
                        // raises TextChanged again, which stops once two decimals remain.
                        editingBox.Text = editingBox.Text.Substring(0, editingBox.Text.Length - 1);
                        // Assigning Text moves the caret, so the saved position is put back.
                        editingBox.SelectionStart = pos;
                    }
                }
            }
        }
    }
}
