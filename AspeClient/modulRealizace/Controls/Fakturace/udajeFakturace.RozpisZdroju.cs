/*
 * Manages the funding-source breakdown of one invoice in c1FlexGrid3 and two partner lookup
 * fields. A source is added through a selection dialog fed by an SQL query, and an amount edit is
 * checked against several limits before it is written. A row can also be deleted. The invoice is
 * the first row of the field ds.Tables[0]. The breakdown lives in RozpisVELNEVIO, which is shared
 * with the validation state _negative, _originalPrice, cenaRozpis and _editingBox. Every write
 * through varianta is followed by the same steps: nactiRozpisVELNEVIO reloads the data, the grid
 * is rebound and nactiKonfigRozpisVELNEVIO reapplies the grid layout. Grid rows map to table rows
 * as Row - 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulCiselniky.pgs;
using AspeClient.modulAspe;
using C1.Win.C1FlexGrid;
using System.Runtime.Remoting.Contexts;
using AspeServer.Interface;
using System.Security.Cryptography;
using C1.Win.C1Command;
using AspeSdilene.Enums;
using AspeServer;
using AspeClient.SdileneCtrls;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.Forms;


namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class udajeFakturace : ProVypocetFA
    {
        /// <summary>
        /// Opens a lookup dialog for textBox4 based on the PKV type of the current c1FlexGrid2 row.
        /// The SDRUZENI type opens frmCisUtvary and any other byte value opens frmCisPartneri.
        /// </summary>
        private void ucAutoLookUpTextBox4_OnThreeDotButtonClick(object sender)
        {
            // najdiRow maps the grid row, shifted by one for the header row, to a row of
            // ds.Tables[2]. A null result does nothing.
            DataRow dr = najdiRow(ds.Tables[2], c1FlexGrid2.Row - 1);
            if (dr != null)
            {
                // The byte test also guards the cast below. A key missing from htPKVTyp yields
                // null, so neither dialog opens.
                if (htPKVTyp[dr["k_typ_pkv"]] is byte)
                {
                    if ((byte)htPKVTyp[dr["k_typ_pkv"]] == (byte)AspeSdilene.Enums.TYP_PKV.SDRUZENI)
                    {
                        frmCisUtvary fCisUtvar = new frmCisUtvary();
                        // Preselects the current code. A null Tag converts to 0, and a non-numeric
                        // Tag throws, which is swallowed so the dialog opens without a
                        // preselection.
                        try
                        {
                            fCisUtvar.pgsCisUtvary1.KodVety = Convert.ToInt32(textBox4.Tag);
                        }
                        catch { }
                        // Only OK writes the chosen code back through nastavTag. Cancel leaves the
                        // Tag as it was.
                        if (fCisUtvar.ShowDialog() == DialogResult.OK)
                        {
                            nastavTag(textBox4, fCisUtvar.pgsCisUtvary1.KodVety);
                        }
                    }
                    else
                    {
                        frmCisPartneri fCisPartnery = new frmCisPartneri();
                        // Same preselection as above, so a bad Tag is ignored rather than blocking
                        // the dialog.
                        try
                        {
                            fCisPartnery.pgsCisPartneri1.KodVety = Convert.ToInt32(textBox4.Tag);
                        }
                        catch { }
                        // Only OK updates textBox4. Cancel keeps the previous partner code.
                        if (fCisPartnery.ShowDialog() == DialogResult.OK)
                        {
                            nastavTag(textBox4, fCisPartnery.pgsCisPartneri1.KodVety);
                        }
                    }
                }
            }
        }

        private void tabPage2_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Offers the sources available for this invoice, rejects one already in the breakdown,
        /// then inserts a new breakdown row and refreshes the grid.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            // Keeps one plan row per k_fin_zdroj, rok and k_isprofond: the one with the earliest
            // datum_zmeny on or after the payment date, where a null date counts as one year after
            // it. For a payment on 10 May 2023, dates of 1 Mar 2023, 1 Aug 2023 and null leave 1
            // Aug 2023 against 10 May 2024, so the August row wins. cerpano subtracts
            // f_faktury_inv_vydane_zdroje totals, and zbyva equals cena_DPH minus cerpano.
            DataSet dsZdroje = varianta.ProvedPrikazVracejiciData(string.Format("declare @datum date\r\nselect @datum = dat_platby FROM f_faktury WHERE KOD = {0}\r\n" +
                "\r\nselect a.*" +
                "into #plan_utvar_fin_zdroje\r\n" +
                "from r_plan_utvar_fin_zdroje a\r\n" +
                "inner\r\n" +
                "join (\r\n" +
                "select k_fin_zdroj, rok, k_isprofond, min(dz) datum_zmeny\r\n" +
                "from(\r\n" +
                "select *, ISNULL(datum_zmeny, DATEADD(YEAR, 1, @datum)) dz from r_plan_utvar_fin_zdroje where ISNULL(datum_zmeny, DATEADD(YEAR, 1, @datum)) >= @datum\r\n" +
                ") x\r\n" +
                "group by k_fin_zdroj, rok, k_isprofond\r\n" +
                ") b on b.k_fin_zdroj = a.k_fin_zdroj and b.rok = a.rok and b.k_isprofond = a.k_isprofond\r\n" +
                "\r\n    and ISNULL(a.datum_zmeny, DATEADD(YEAR,1,@datum)) = ISNULL(b.datum_zmeny, DATEADD(YEAR, 1, @datum))\r\n" +
                "\r\n" +
                "SELECT cin.kod, cin.znacka, cin.nazev, ISNULL(fin.cena_DPH, 0) as cena_DPH, \r\n" +
                "ISNULL(fin.zesmluvneno, 0) as zesmluvneno, ISNULL(ffz.cerpano, 0) - ISNULL(ffivz.cena_dph, 0) as cerpano, \r\n" +
                "ISNULL(fin.cena_DPH, 0) - ISNULL(ffz.cerpano, 0) + ISNULL(ffivz.cena_dph, 0) as zbyva , fin.datum_zmeny\r\n" +
                "FROM f_faktury fak\r\n" +
                "INNER JOIN r_zakazky_dopln_udaje dop ON fak.k_varianta = dop.k_varianta\r\n" +
                "INNER JOIN c_cinnost_fzdroje cin ON cin.rok = YEAR(fak.dat_platby) and dop.kod_podakce = cin.k_typ_podakce\r\n" +
                "INNER JOIN r_zakazky_var vari ON fak.k_varianta = vari.kod\r\n" +
                "INNER JOIN #plan_utvar_fin_zdroje fin ON cin.kod = fin.k_fin_zdroj AND fin.k_isprofond = vari.k_isprofond AND YEAR(fak.dat_platby) = fin.rok \r\n" +
                "LEFT JOIN(SELECT k_zdroj, SUM(ISNULL(cena, 0)) as cena_dph FROM f_faktury_inv_vydane_zdroje GROUP BY k_zdroj) ffivz ON ffivz.k_zdroj = cin.kod\r\n" +
                "LEFT JOIN(SELECT ISNULL(SUM(ffz.cena_DPH), 0) as cerpano, ffz.k_zdroj, rzv.k_isprofond FROM  f_faktury_fin_zdroje ffz\r\n" +
                "INNER JOIN f_faktury ff ON ff.kod = ffz.k_faktura\r\n" +
                "INNER JOIN r_zakazky_var rzv ON rzv.kod = ff.k_varianta\r\n" +
                "GROUP BY ffz.k_zdroj, rzv.k_isprofond) ffz on ffz.k_zdroj = fin.k_fin_zdroj AND ffz.k_isprofond = vari.k_isprofond\r\n" +
                "WHERE fak.kod = {0}\r\n" +
                "AND dop.verze_datum = (SELECT MAX(dop.verze_datum) FROM r_zakazky_dopln_udaje dop\r\n" +
                "                                                            INNER JOIN f_faktury fak ON fak.k_varianta = dop.k_varianta\r\n" +
                "\r\n" +
                "                                                            WHERE fak.kod = {0})\r\ndrop table #plan_utvar_fin_zdroje",
                Convert.ToInt32(this.ds.Tables[0].Rows[0]["kod"])));

            // The dialog lists the query result with the RozpisVELNEVIOConfig3 layout. The method
            // continues only when KodVety comes back positive.
            frmSelectionGrid frm = new frmSelectionGrid(dsZdroje, "RozpisVELNEVIOConfig3", 0);
            frm.Text = StringResource.GetString("strZdrojFin");
            frm.ShowDialog();
            if (frm.KodVety > 0)
            {
                // Stops with a message if the chosen source is already in the breakdown. When the
                // table has no k_zdroj column, the duplicate check is skipped.
                if (RozpisVELNEVIO.Tables[0].Columns.Contains("k_zdroj"))
                {
                    foreach (DataRow item in RozpisVELNEVIO.Tables[0].Rows)
                    {
                        if (frm.KodVety == (int)item["k_zdroj"])
                        {
                            MessageBox.Show(StringResource.GetString("strZdroj2"));
                            return;
                        }
                    }
                }
                // The local ds shadows the field, so the invoice code is read through this.ds.
                int ind = frm.KodVety;
                // The payload is a one-row f_faktury_fin_zdroje table with only k_zdroj and
                // k_faktura set. kod is left empty and the flag passed is false, unlike the edit
                // path, which sends kod with true.
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                dt.TableName = "f_faktury_fin_zdroje";
                dt.Columns.Add("kod");
                dt.Columns.Add("k_zdroj");
                dt.Columns.Add("k_faktura");
                dt.Rows.Add();
                dt.Rows[0]["k_zdroj"] = ind;
                dt.Rows[0]["k_faktura"] = this.ds.Tables[0].Rows[0]["kod"];
                ds.Tables.Add(dt);
                varianta.zapisDataVELNEVIOSmluvniVztahy(ds, false);
                // Reload, rebind and layout run in this order after every write in this class, so
                // the grid never shows the stale DataSet.
                nactiRozpisVELNEVIO();
                c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                nactiKonfigRozpisVELNEVIO();
            }
        }

        /// <summary>
        /// Validates an edited breakdown amount in a fixed order. The steps are sign, zero
        /// remainder, sum against remainder, the source's own remainder, contract remainder, then
        /// the cost or price limits. Only if all pass is the row saved. Every rejection after the
        /// sign check rolls back changes, zeroes the cell, reloads and rebinds, and sets e.Cancel.
        /// </summary>
        private void c1FlexGrid3_AfterEdit(object sender, RowColEventArgs e)
        {
            // Detaches the handlers hooked to the cena cell editor so they stop firing once
            // editing ends. This only happens for the cena column.
            if (_editingBox != null && c1FlexGrid3.Cols[e.Col].Name == "cena")
            {
                _editingBox.TextChanged -= c1FlexGrid3_Update;
                _editingBox.Enter -= EditingBox_Enter;
                _editingBox = null;
            }
            // On every edit, whatever column was edited, null base and VAT fields on the invoice
            // row become 0m.
            if (ds.Tables[0].Rows[0]["zaklad1"] == DBNull.Value) ds.Tables[0].Rows[0]["zaklad1"] = 0m;
            if (ds.Tables[0].Rows[0]["zaklad2"] == DBNull.Value) ds.Tables[0].Rows[0]["zaklad2"] = 0m;
            if (ds.Tables[0].Rows[0]["zaklad3"] == DBNull.Value) ds.Tables[0].Rows[0]["zaklad3"] = 0m;
            if (ds.Tables[0].Rows[0]["dph1"] == DBNull.Value) ds.Tables[0].Rows[0]["dph1"] = 0m;
            if (ds.Tables[0].Rows[0]["dph2"] == DBNull.Value) ds.Tables[0].Rows[0]["dph2"] = 0m;
            if (ds.Tables[0].Rows[0]["dph3"] == DBNull.Value) ds.Tables[0].Rows[0]["dph3"] = 0m;

            // _negative sets the required sign. A value of the wrong sign is reverted to
            // _originalPrice without a reload. Zero passes either check.
            if (_negative == true)
            {
                if (Convert.ToDecimal(c1FlexGrid3[e.Row, "cena"]) > 0)
                {
                    MessageBox.Show("Částka faktury s DPH je záporná. Prosím zadejte zápornou částku k úhradě.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c1FlexGrid3[e.Row, "cena"] = _originalPrice;
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                if (Convert.ToDecimal(c1FlexGrid3[e.Row, "cena"]) < 0)
                {
                    MessageBox.Show("Částka faktury s DPH je kladná. Prosím zadejte kladnou částku k úhradě.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c1FlexGrid3[e.Row, "cena"] = _originalPrice;
                    e.Cancel = true;
                    return;
                }
            }
            // A zbyva that is not a decimal, such as DBNull, counts as 0, which rejects the edit
            // in the next branch.
            decimal zbyva = ds.Tables[0].Rows[0]["zbyva"] is decimal ? (decimal)ds.Tables[0].Rows[0]["zbyva"] : 0;

            if (zbyva == 0)
            {
                MessageBox.Show(StringResource.GetString("strCastkaFA"), "Aspe");
                // This rollback sequence repeats for every rejection below.
                // zajistiTextBoxyRozpisVELNEVIO needs the reloaded table to still contain the
                // current grid row.
                RozpisVELNEVIO.RejectChanges();
                c1FlexGrid3[e.Row, e.Col] = 0;
                nactiRozpisVELNEVIO();
                zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);


                c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                nactiKonfigRozpisVELNEVIO();

                e.Cancel = true;
            }
            else
            {
                // Replacing '.' with ',' lets "12.50" parse under a culture whose decimal
                // separator is a comma. An unparseable value returns without saving or rolling
                // back.
                object rr = (c1FlexGrid3[e.Row, e.Col]).ToString().Replace('.', ',');
                decimal hh;
                if (!decimal.TryParse(rr.ToString(), out hh))
                    return;
                // The sum covers the whole bound table, including the new value. With zbyva 500,
                // amounts of 200 and 350 give 550 > 500 and are rejected. With zbyva -500, a sum
                // of -550 < -500 is rejected. A non-decimal sum, such as on an empty table,
                // passes.
                object soucet = (c1FlexGrid3.DataSource as System.Data.DataTable).Compute("SUM(cena)", "");
                if (zbyva >= 0 ? soucet is decimal && (decimal)soucet > zbyva : soucet is decimal && (decimal)soucet < zbyva)
                {
                    MessageBox.Show(StringResource.GetString("strCastkaFA"), "Aspe");
                    RozpisVELNEVIO.RejectChanges();
                    c1FlexGrid3[e.Row, e.Col] = 0;
                    nactiRozpisVELNEVIO();
                    zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);

                    c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                    nactiKonfigRozpisVELNEVIO();

                    e.Cancel = true;
                }
                else
                {
                    // kontrola is fetched once per edit. Its "zdroje" table supplies the velnevio
                    // flag per source kod, and tables 0 to 3 supply single values used below.
                    DataSet kontrola = varianta.VratDataRozpisNaFaktureKontrola();
                    if (c1FlexGrid3[e.Row, "zbyva"] is decimal)
                    {
                        // Checks the source's own remainder, with cenaRozpis added back as the
                        // row's previous amount. With zbyva 100 and cenaRozpis 40, hh = 150
                        // exceeds 140 and is rejected. The Select(...)[0] call requires a zdroje
                        // row for the source.
                        if (hh > (decimal)c1FlexGrid3[e.Row, "zbyva"] + cenaRozpis)
                        {
                            if ((bool)kontrola.Tables["zdroje"].Select("kod = " + c1FlexGrid3[e.Row, "k_zdroj"])[0]["velnevio"])
                            {
                                MessageBox.Show("Překročili jste limit finančního zdroje VELNEVIO.", "Aspe");
                            }
                            else
                                MessageBox.Show("Překročili jste limit finančního zdroje '" + c1FlexGrid3[e.Row, "znacka"] + " - " + c1FlexGrid3[e.Row, "nazev"] + "'.", "Aspe");
                            RozpisVELNEVIO.RejectChanges();
                            c1FlexGrid3[e.Row, e.Col] = 0;
                            nactiRozpisVELNEVIO();
                            zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);

                            c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                            nactiKonfigRozpisVELNEVIO();

                            e.Cancel = true;
                            return;
                        }
                    }
                    // The contract check only runs for the cena column when the cell holds a
                    // decimal.
                    if (c1FlexGrid3.Cols[e.Col].Name == "cena" && c1FlexGrid3[e.Row, e.Col] is decimal && (bool)kontrola.Tables["zdroje"].Select("kod = " + c1FlexGrid3[e.Row, "k_zdroj"])[0]["velnevio"])
                    {
                        // Contract check applies only to sources flagged velnevio. The old amount
                        // is returned to the remainder before the new one is taken. For example
                        // remainder 100, old 50 and new 200 give -50, so the edit is rejected.
                        if (Convert.ToDecimal(tbZbyvaSmlouva.Value) + cenaRozpis - Convert.ToDecimal(c1FlexGrid3[e.Row, e.Col]) < 0)
                        {
                            MessageBox.Show("Překročili jste limit hodnoty smlouvy.", "Aspe");
                            RozpisVELNEVIO.RejectChanges();
                            c1FlexGrid3[e.Row, e.Col] = 0;
                            nactiRozpisVELNEVIO();
                            zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);
                            c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                            nactiKonfigRozpisVELNEVIO();

                            e.Cancel = true;
                            return;
                        }
                    }

                    // o1, o2 and o3 are the first cells of kontrola tables 0, 2 and 3, and any of
                    // them can be non-decimal. typCeny decides which limit set applies. A non-int
                    // value, including null, takes the else branch.
                    object o1 = kontrola.Tables[0].Rows[0][0];
                    object o2 = kontrola.Tables[2].Rows[0][0];
                    object o3 = kontrola.Tables[3].Rows[0][0];
                    object typCeny = ((AspeServer.Interface.IRstrom)varianta).VratVlastnost("typ_ceny");

                    if ((typCeny is int && Convert.ToInt32(typCeny) != 0))
                    {
                        // When the price type is non-zero, o1 must cover o2 plus this row's change
                        // minus o3. The row's change counts only for a source flagged velnevio;
                        // for example o2 = 1000, new cena 300, cenaRozpis 100 and o3 = 50 give
                        // 1250, so o1 below 1250 rejects the edit. A non-decimal o1 always
                        // rejects.
                        if (varianta != null && (!(o1 is decimal) || (decimal)o1 <
                            ((o2 is decimal ? (decimal)o2 : 0) +
                            ((kontrola.Tables["zdroje"].Select("velnevio = 1 and kod = " + (int)c1FlexGrid3[e.Row, "k_zdroj"]).Length != 0) ? (c1FlexGrid3[e.Row, "cena"] is decimal ? (decimal)c1FlexGrid3[e.Row, "cena"] : 0) - cenaRozpis : 0) - 
                            (o3 is decimal ? (decimal)o3 : 0))))
                        {
                            MessageBox.Show("Překročili jste limit předpokládané výše nákladů.", "Aspe");
                            RozpisVELNEVIO.RejectChanges();
                            c1FlexGrid3[e.Row, e.Col] = 0;
                            nactiRozpisVELNEVIO();
                            zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);
                            c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                            nactiKonfigRozpisVELNEVIO();

                            e.Cancel = true;
                            return;

                        }
                        // Second check for a non-zero price type: o0, counted as 0 when not a
                        // decimal, plus the row's change must not exceed oc_dph of the Souhrn
                        // first row. With o0 900, new 300 and old 100, the total is 1100, which
                        // exceeds an oc_dph of 1000 and is rejected. oc_dph must hold a decimal
                        // for the cast.
                        object o0 = kontrola.Tables[1].Rows[0][0];
                        if ((varianta != null && ((o0 is decimal ? (decimal)o0 +
                            ((c1FlexGrid3[e.Row, "cena"] is decimal ? (decimal)c1FlexGrid3[e.Row, "cena"] : 0) - cenaRozpis) :
                            ((c1FlexGrid3[e.Row, "cena"] is decimal ? (decimal)c1FlexGrid3[e.Row, "cena"] : 0) - cenaRozpis)) >
                            (decimal)stromFakturace.hlavni.ucVar.Souhrn.Rows[0]["oc_dph"])))
                        {
                            MessageBox.Show("Překročili jste limit aktuální ceny stavby.", "Aspe");
                            RozpisVELNEVIO.RejectChanges();
                            c1FlexGrid3[e.Row, e.Col] = 0;
                            nactiRozpisVELNEVIO();
                            zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);
                            c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                            nactiKonfigRozpisVELNEVIO();

                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                        if (varianta != null && ((o2 is decimal ? (decimal)o2 : 0) +
                            ((kontrola.Tables["zdroje"].Select("velnevio = 1 and kod = " + (int)c1FlexGrid3[e.Row, "k_zdroj"]).Length != 0) ? (c1FlexGrid3[e.Row, "cena"] is decimal ? (decimal)c1FlexGrid3[e.Row, "cena"] : 0) - cenaRozpis : 0) -
                            (o3 is decimal ? (decimal)o3 : 0) >
                            stromFakturace.hlavni.varianta.VratHodnotuPredpokladaneVysiNakladu()))
                        {
                            // Reached for a zero or non-int price type when o2 plus the velnevio
                            // row change minus o3 exceeds VratHodnotuPredpokladaneVysiNakladu.
                            // With o2 1000, a change of 200 and o3 50, the total 1150 exceeds a
                            // limit of 1100 and is rejected.
                            MessageBox.Show("Překročili jste limit předpokládané výše nákladů.", "Aspe");
                            RozpisVELNEVIO.RejectChanges();
                            c1FlexGrid3[e.Row, e.Col] = 0;
                            nactiRozpisVELNEVIO();
                            zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);
                            c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                            nactiKonfigRozpisVELNEVIO();

                            e.Cancel = true;
                            return;

                        }
                    // Commits pending changes, then writes the grid value back and rounds it to
                    // two places. Math.Round uses round-half-to-even here, so 12.345 becomes 12.34
                    // and 12.355 becomes 12.36.
                    RozpisVELNEVIO.AcceptChanges();
                    RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["cena"] = c1FlexGrid3[e.Row, "cena"];
                    RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["cena"] = Math.Round(RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["cena"] is decimal ? (decimal)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["cena"] : 0, 2);
                    // Builds the save payload from a clone of the breakdown schema, so every
                    // removed column must exist there or Remove throws. The local ds again shadows
                    // the invoice field.
                    DataSet ds = new DataSet();
                    ds.Tables.Add(RozpisVELNEVIO.Tables[0].Clone());
                    ds.Tables[0].TableName = "f_faktury_fin_zdroje";
                    ds.Tables[0].Rows.Add();
                    ds.Tables[0].Columns.Remove("znacka");
                    ds.Tables[0].Columns.Remove("nazev");
                    ds.Tables[0].Columns.Remove("k_zdroj");
                    ds.Tables[0].Columns.Remove("rozpocet");
                    ds.Tables[0].Columns.Remove("cerpano");
                    ds.Tables[0].Columns.Remove("zbyva");

                    ds.Tables[0].Rows[0]["k_faktura"] = this.ds.Tables[0].Rows[0]["kod"];
                    // The saved row key comes from kod_uprav, not from kod. razitko travels with
                    // it, and cena is renamed to cena_DPH to match the table.
                    ds.Tables[0].Rows[0]["kod"] = RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod_uprav"];
                    ds.Tables[0].Columns.Remove("kod_uprav");
                    ds.Tables[0].Rows[0]["cena"] = RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["cena"];
                    ds.Tables[0].Rows[0]["razitko"] = RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["razitko"];
                    ds.Tables[0].Columns["cena"].ColumnName = "cena_DPH";
                    // Passed with true, unlike the insert in button3_Click_1, which passes false
                    // without a kod.
                    varianta.zapisDataVELNEVIOSmluvniVztahy(ds, true);
                    nactiRozpisVELNEVIO();
                    zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);
                    c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                    nactiKonfigRozpisVELNEVIO();
                }
            }
        }

        /// <summary>
        /// Loads the breakdown for the payment year and invoice code. It requires dat_platby to
        /// hold a DateTime.
        /// </summary>
        private void nactiRozpisVELNEVIO()
        {
            RozpisVELNEVIO = varianta.VratDataRozpisNaFaktureVELNEVIO(((DateTime)ds.Tables[0].Rows[0]["dat_platby"]).Year, (int)ds.Tables[0].Rows[0]["kod"]);
            foreach (DataRow item in RozpisVELNEVIO.Tables[0].Rows)
            {
                // Rounds each amount to two places. The cast requires every cena to be a non-null
                // decimal.
                item["cena"] = Math.Round((decimal)item["cena"], 2);
            }
        }

        /// <summary>
        /// Keeps the detail text boxes in step with the selected row. Row - 1 &gt; -1 skips the
        /// case where only the header is current.
        /// </summary>
        private void c1FlexGrid3_RowColChange(object sender, EventArgs e)
        {
            if (c1FlexGrid3.Row - 1 > -1)
                zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);
        }

        /// <summary>
        /// Deletes the selected breakdown row. A grid with a single row holds only the header, so
        /// there is nothing to delete.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (c1FlexGrid3.Rows.Count == 1)
                return;

            // The delete payload carries only kod, taken from kod_uprav, and razitko, typed byte[]
            // as stored.
            DataSet ds = new DataSet();
            ds.Tables.Add("f_faktury_fin_zdroje");
            ds.Tables[0].Columns.Add("kod");
            ds.Tables[0].Columns["kod"].DataType = typeof(int);
            ds.Tables[0].Columns.Add("razitko");
            ds.Tables[0].Columns["razitko"].DataType = typeof(byte[]);
            ds.Tables[0].Rows.Add();
            ds.Tables[0].Rows[0]["kod"] = RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod_uprav"];
            ds.Tables[0].Rows[0]["razitko"] = RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["razitko"];
            varianta.smazVELNEVIO(ds);
            nactiRozpisVELNEVIO();
            c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
            // After the reload, a remaining selected row refreshes the text boxes. Otherwise the
            // totals label is reset and the contract figures are recomputed.
            if (c1FlexGrid3.Row - 1 > -1)
                zajistiTextBoxyRozpisVELNEVIO((int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"], (int)RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]);
            else
            {
                rozpis_zd_lbl.Value = "0,00";
                // The contract figures come from k_smlouva in table 1 of dsVELNEVIO. Missing
                // contract or amount rows set both boxes to DBNull, but an empty table 0 leaves
                // them untouched.
                dsVELNEVIO = varianta.SmlouvaFakturaVELNEVIO((int)this.ds.Tables[0].Rows[0]["kod"]);
                if (dsVELNEVIO.Tables[0].Rows.Count > 0)
                {
                    if (dsVELNEVIO.Tables[1].Rows.Count > 0 && dsVELNEVIO.Tables[1].Rows[0]["kod"] != DBNull.Value)
                    {
                        DataSet ds2 = varianta.VELNEVIORozpisCastky((int)dsVELNEVIO.Tables[1].Rows[0]["k_smlouva"]);
                        if (ds2.Tables[0].Rows.Count > 0)
                        {
                            tbCelkemZaSmlouvu.Value = ds2.Tables[0].Rows[0]["cena_smlouva"];
                            tbZbyvaSmlouva.Value = ds2.Tables[0].Rows[0]["zbyva"];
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
                        tbZbyvaSmlouva.Value = DBNull.Value;
                    }
                }
            }
            nactiKonfigRozpisVELNEVIO();
        }

        /// <summary>
        /// Picks the partner for tbk_investorPravy. Users whose firm type is not PRAV, with a
        /// non-zero typSdruzeni, see the partner list filtered by filtr.
        /// </summary>
        private void tbk_investorPravy_OnThreeDotButtonClick(object sender)
        {
            frmCisPartneri f = new frmCisPartneri();
            if (AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.PRAV && typSdruzeni != 0)
            {
                f.pgsCisPartneri1.GridWhere = filtr;
            }
            try
            {
                // Preselection follows the same pattern as the other lookups: a null Tag gives 0
                // and a bad Tag is ignored.
                f.pgsCisPartneri1.KodVety = Convert.ToInt32(tbk_investorPravy.likeTextBox.Tag);
            }
            catch { }
            if (f.ShowDialog() == DialogResult.OK)
            {
                // SelectedIndex is compared directly with TYP_PARTNERA_DPH values, so the combo
                // items must follow the enum order.
                if (cBTypDph.SelectedIndex == (int)AspeSdilene.Enums.TYP_PARTNERA_DPH.PRENESENI || cBTypDph.SelectedIndex == (int)AspeSdilene.Enums.TYP_PARTNERA_DPH.REVERSE_CHARGE)
                {
                    int k_dodav = -1;
                    int k_odbera = -1;

                    // For a PRAV firm the customer comes from tb_k_investor1's Tag. Otherwise
                    // k_odbera stays -1 when it reaches PreneseniDPH.
                    if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.PRAV)
                    {
                        k_dodav = GlobalObj.VratJakoIntIDBnull(f.pgsCisPartneri1.KodVety);
                        k_odbera = Convert.ToInt32(tb_k_investor1.likeTextBox.Tag);
                    }
                    else
                    {
                        k_dodav = GlobalObj.VratJakoIntIDBnull(f.pgsCisPartneri1.KodVety);
                    }

                    bool kontrola = modFakturace.PreneseniDPH(k_dodav, k_odbera);
                    // If PreneseniDPH rejects the pair, a message is shown and the previous
                    // partner code is kept.
                    if (!kontrola)
                    {
                        MessageBox.Show(StringResource.GetString("strHlas"), StringResource.GetString("strASPE"));
                        return;
                    }
                }
                // Stores the chosen code and sets Zmeneno so the form counts as changed.
                nastavTag(tbk_investorPravy.likeTextBox, f.pgsCisPartneri1.KodVety);
                Zmeneno = true;
            }

        }
    }
}
