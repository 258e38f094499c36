/*
 * Keeps the subdelivery part of an invoice editor in step with its data set. Tables[0] holds one
 * header row, Tables[1] the invoice items, and Tables[2] the subdelivery rows, each pointing at an
 * item through k_faktura_polozka. A grid row change copies the editor values back into the row
 * being left and loads the row being entered. The add and delete buttons change the subdelivery
 * rows and set Zmeneno. Grid rows and combo entries become data rows by counting only live rows,
 * so najdiRow, nactiJmenaPolozekDoComboBoxu, jePolozkaVComboBoxu and najdiPolozkuComboBoxu must
 * filter alike; the other methods spread a header discount or retention over the items and total
 * subdelivery prices.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Text;

using C1.Win.C1FlexGrid;

using AspeClient.modulRealizace;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class udajeFakturace : ProVypocetFA
    {
        /// <summary>
        /// Runs when the grid selection moves, and does nothing unless the top row really changed
        /// and the new one lies inside the grid. The code treats grid row 1 as the first data row,
        /// hence the "- 1" before each najdiRow call. Zmeneno is saved first and restored at the
        /// end, so merely moving between rows does not mark the invoice as changed, even though
        /// both rows are written.
        /// </summary>
        [AspeSdilene.Modify("AB", "30.11.2004", AspeSdilene.TypUpravy.Add)]
        private void c1FlexGrid2_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            bool bZmeneno = Zmeneno;
            if (e.NewRange.TopRow != e.OldRange.TopRow && e.NewRange.TopRow > 0 && e.NewRange.TopRow <= c1FlexGrid2.Rows.Count)
            {
                System.Data.DataTable table = c1FlexGrid2.DataSource as System.Data.DataTable;
                // The row being left is written back only when its old index is inside the table;
                // the editors still show that row, so their values belong to it.
                if (e.OldRange.TopRow > 0 && e.OldRange.TopRow <= table.Rows.Count)
                {
                    DataRow rDetail = najdiRow(table, e.OldRange.TopRow - 1);
                    if (rDetail != null)
                    {
                        // A null Tag leaves the stored supplier as it was.
                        if(textBox4.Tag != null)
                            rDetail["k_dodavatel"] = textBox4.Tag;
                        // An empty lookup code is stored as DBNull.Value, the data set's marker
                        // for a missing value, instead of a null reference.
                        rDetail["k_typ_pkv"] = ucAutoLookUpTextBox1.likeTextBox.KodX != null ? ucAutoLookUpTextBox1.likeTextBox.KodX : DBNull.Value;
                        // The price is copied as the inner box's text, and only when the box holds
                        // a value.
                        if (c1TextBox12.Value != null)
                            rDetail["cena"] = c1TextBox12.box.Text;
                        // The combo index is turned back into an item row by
                        // najdiPolozkuComboBoxu; with no selection the stored item link is left
                        // unchanged.
                        if (comboBox3.SelectedIndex >= 0)
                        {
                            DataRow r = najdiPolozkuComboBoxu(comboBox3.SelectedIndex);
                            if (r != null)
                                rDetail["k_faktura_polozka"] = r["kod"];
                        }
                    }
                }
                if (e.NewRange.TopRow > 0 )
                {
                    DataRow r = najdiRow(table, e.NewRange.TopRow - 1);
                    if (r != null)
                    {
                        ucAutoLookUpTextBox1.likeTextBox.KodX = r["k_typ_pkv"];
                        nastavTag(textBox4, r["k_dodavatel"]);
                        // The combo index counts only rows of Tables[1] that are not deleted and
                        // are listed in the combo, in table order.
                        if (r["k_faktura_polozka"] is int)
                        {
                            // Example: live rows [item with a stage, type 0, kod 7], [item with a
                            // stage, type 1], [item without a stage, kod 9]; for a link of 9 the
                            // second row is not counted, so i is 1 when kod 9 is reached and combo
                            // entry 1 is selected. A link to an item that is not listed leaves the
                            // selection unchanged.
                            int i = 0;
                            for (int indexDrc = 0; indexDrc < ds.Tables[1].Rows.Count; indexDrc++)
                            {
                                DataRow drVychozi = ds.Tables[1].Rows[indexDrc];
                                if (drVychozi.RowState != DataRowState.Deleted && jePolozkaVComboBoxu(drVychozi))
                                {
                                    if (drVychozi["kod"] is int && (int)drVychozi["kod"] == (int)r["k_faktura_polozka"])
                                    {
                                        comboBox3.SelectedIndex = i;
                                        break;
                                    }
                                    i++;
                                }
                            }
                        }
                        else
                            comboBox3.SelectedIndex = -1;
                        // An editable, visible price box gets the text directly. A read-only one
                        // has ReadOnly lifted just for the assignment and then set again, and a
                        // hidden box is left alone.
                        if (!c1TextBox12.ReadOnly && c1TextBox12.Visible)
                            c1TextBox12.box.Text = r["cena"].ToString();
                        else
                        {
                            if (c1TextBox12.Visible)
                            {
                                c1TextBox12.ReadOnly = false;
                                c1TextBox12.box.Text = r["cena"].ToString();
                                c1TextBox12.ReadOnly = true;
                            }
                        }
                        // The first input type keeps the subdelivery editors disabled for every
                        // row; any other choice enables them.
                        if (cb_typ_zadani.SelectedIndex == 0)
                        {
                            nastavEnabledProSubdodavky(false);
                        }
                        else
                        {
                            nastavEnabledProSubdodavky(true);
                        }
                    }
                }
                else
                {
                    ucAutoLookUpTextBox1.likeTextBox.KodX = -1;
                    comboBox3.SelectedIndex = -1;
                    c1TextBox12.Text = "0.00";
                    textBox4.likeTextBox.KodX = -1;
                    nastavTag(c1TextBox12, null);
                    nastavEnabledProSubdodavky(false);
                }
            }
            Zmeneno = bZmeneno;
        }

        /// <summary>
        /// Switches the subdelivery editors and buttons 9 to 12 together; the price box is made
        /// read-only instead of being disabled.
        /// </summary>
        private void nastavEnabledProSubdodavky(bool enabled)
        {
            comboBox3.Enabled = enabled;
            ucAutoLookUpTextBox1.Enabled = enabled;
            textBox4.Enabled = enabled;
            c1TextBox12.ReadOnly = !enabled;
            button9.Enabled = enabled;
            button10.Enabled = enabled;
            button11.Enabled = enabled;
            button12.Enabled = enabled;
        }

        /// <summary>
        /// Caches a supplier label for a code in htDodavatele. Non-int codes and codes already
        /// cached return at once. Type 3 queries the codebook from VratModulCiselnikPartneri and
        /// type 4 the one from VratModulCiselnikUtvary, asking only for nazev and znacka of the row
        /// whose kod matches. The label is trimmed znacka, a dash and trimmed nazev, so " K1 " and
        /// "Stavby " give "K1-Stavby". A code the server does not find is not cached and is queried
        /// again on the next call.
        /// </summary>
        [AspeSdilene.Modify("AB", "1.12.2004", AspeSdilene.TypUpravy.Add)]
        private void nactiDodavateleDoHT(object kod, byte typ_dodavatele)
        {
            if (kod is int)
            {
                if (htDodavatele.ContainsKey(kod))
                    return;
                AspeServer.Interface.ImodulCiselnik iDodavatele = null;
                if (typ_dodavatele == 3)
                {
                    iDodavatele = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikPartneri();
                }
                else if (typ_dodavatele == 4)
                {
                    iDodavatele = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikUtvary();
                }
                DataSet dsDodavatele = iDodavatele.VratVlastnosti(new string[] { "nazev", "znacka" }, string.Format("kod={0}", kod));
                if (dsDodavatele != null && dsDodavatele.Tables.Count > 0 && dsDodavatele.Tables[0].Rows.Count > 0)
                    htDodavatele.Add(kod, dsDodavatele.Tables[0].Rows[0]["znacka"].ToString().Trim() + "-" + dsDodavatele.Tables[0].Rows[0]["nazev"].ToString().Trim());
            }
        }

        /// <summary>
        /// Adds two boxed values and treats anything that is not a decimal as absent. A non-decimal
        /// a2 returns a1 unchanged, and a non-decimal a1 returns a2. So null + 5 gives 5, 5 +
        /// DBNull gives 5, and 5 + 3 gives 8, which lets a sum start from null. Starting from boxed
        /// int 0, as the loops below do, also works; but when every operand is DBNull the result
        /// stays that int 0 rather than a decimal.
        /// </summary>
        [AspeSdilene.Modify("AB", "6.12.2004", AspeSdilene.TypUpravy.Add)]
        private object sectiObjekty(object a1, object a2)
        {
            if (a2 is decimal)
            {
                if(a1 is decimal)
                {
                    return (decimal)a1+(decimal)a2;
                }
                return a2;
            }
            return a1;
        }

        /// <summary>
        /// Subtracts a2 from a1 under the same rule: a missing a2 returns a1, and a missing a1
        /// counts as zero, so null - 4 gives -4.
        /// </summary>
        [AspeSdilene.Modify("AB", "6.12.2004", AspeSdilene.TypUpravy.Add)]
        private object odectiObjekty(object a1, object a2)
        {
            if (a2 is decimal)
            {
                if(a1 is decimal)
                {
                    return (decimal)a1 - (decimal)a2;
                }
                return decimal.Zero-(decimal)a2;
            }
            return a1;
        }

        /// <summary>
        /// Multiplies two boxed decimals, and a missing a2 returns a1 unchanged. A missing a1 with
        /// a decimal a2 returns boxed int 0, not decimal zero, so a caller testing "is decimal"
        /// sees that result as absent.
        /// </summary>
        [AspeSdilene.Modify("AB", "11.1.2005", AspeSdilene.TypUpravy.Add)]
        private object vynasobObjekty(object a1, object a2)
        {
            if (a2 is decimal)
            {
                if (a1 is decimal)
                    return (decimal)a1 * (decimal)a2;
                return 0;
            }
            return a1;
        }

        /// <summary>
        /// Expresses a2 as a percentage of a1, so a1 200 and a2 50 give 25. A zero or non-decimal
        /// a1 gives decimal zero, and a non-decimal a2 is returned as it is.
        /// </summary>
        [AspeSdilene.Modify("AB", "6.12.2004", AspeSdilene.TypUpravy.Add)]
        private object zjistiProcento(object a1, object a2)
        {
            if (a2 is decimal)
            {
                if (a1 is decimal && (decimal)a1 != decimal.Zero)
                {
                    return (decimal)a2 / (decimal)a1 * new decimal(100);
                }
                return decimal.Zero;
            }
            return a2;
        }

        /// <summary>
        /// Stores in an item row the total price of its subdeliveries, split by the type that
        /// htPKVTyp gives for each k_typ_pkv. Type 4 goes to subd_int and any other byte type to
        /// subd_ext. A subdelivery with a non-decimal price, or whose type is not found as a byte,
        /// is left out of both. Both columns are written even when nothing matches or kod is not an
        /// int, so they become zero then; with fewer than three tables the row is not touched.
        /// </summary>
        [AspeSdilene.Modify("AB", "6.12.2004", AspeSdilene.TypUpravy.Add)]
        private void sectiSubdodavky(DataRow row)
        {
            if (ds.Tables.Count > 2)
            {
                decimal subdInt2, subdExt;
                subdInt2 = subdExt = new decimal();
                if (row["kod"] is int)
                {
                    // DataTable.Select with only a filter returns current rows, so deleted
                    // subdeliveries are not counted.
                    System.Data.DataRow[] rows = ds.Tables[2].Select(string.Format("k_faktura_polozka={0}", row["kod"]));
                    if (rows.Length > 0)
                    {
                        foreach (DataRow r in rows)
                        {
                            if (r["cena"] is decimal)
                            {
                                if(htPKVTyp[r["k_typ_pkv"]] is byte)
                                {
                                    if ((byte)htPKVTyp[r["k_typ_pkv"]] == 4)
                                        subdInt2 += (decimal)r["cena"];
                                    else
                                        subdExt += (decimal)r["cena"];
                                }
                            }
                        }
                    }
                }
                row["subd_int"] = subdInt2;
                row["subd_ext"] = subdExt;
            }
        }

        /// <summary>
        /// Spreads the header discount over the items when the sender is one of the two discount
        /// controls. The base is the sum of cerpano_zaklad1 to 3 and valorizace over the live
        /// items. If the amount control changed, the percentage is amount over base; otherwise the
        /// amount is base times percentage. Each live item then gets the same fraction of its own
        /// sum. With base 1000 and amount 50 the fraction is 0.05, so an item summing 400 gets
        /// sleva 20 and sleva_p 5.
        /// </summary>
        [AspeSdilene.Modify("AB", "14.12.2004", AspeSdilene.TypUpravy.Add)]
        private void rozpocitejHodnotuDoPolozek(object sender)
        {
            if (sender is Control && ds.Tables.Count > 1 )
            {
                string name = (sender as Control).Name;
                decimal zaklad;
                zaklad = new decimal();
                int count=0;
                object sum;
                // The header row is read without a row-count check, so Tables[0] must already hold
                // it.
                DataRow rGlobal = ds.Tables[0].Rows[0];

                decimal slevaP = (rGlobal["sleva_p"] is decimal) ? (decimal)rGlobal["sleva_p"] : decimal.Zero;
                decimal slevaCislo = (rGlobal["sleva"] is decimal) ? (decimal)rGlobal["sleva"] : decimal.Zero;
                decimal zalohaP = (rGlobal["zaloha_p"] is decimal) ? (decimal)rGlobal["zaloha_p"] : decimal.Zero;
                decimal zalohaCislo = (rGlobal["zaloha"] is decimal) ? (decimal)rGlobal["zaloha"] : decimal.Zero;

                if (name == "c1procentoSleva" || name=="c1Sleva")
                {
                    sum = null;
                    // vytvoreni zakladu
                    foreach (DataRow r in ds.Tables[1].Rows)
                    {
                        if (r.RowState != DataRowState.Deleted)
                        {
                            sum = sectiObjekty(sum, r["cerpano_zaklad1"]);
                            sum = sectiObjekty(sum, r["cerpano_zaklad2"]);
                            sum = sectiObjekty(sum, r["cerpano_zaklad3"]);
                            sum = sectiObjekty(sum, r["valorizace"]);
                            count++;
                        }
                    }
                    // konec vytvoreni zakladu
                    zaklad = (sum is decimal) ? (decimal)sum : decimal.Zero;
                    decimal sleva, zlomekSlevy;
                    sleva = new decimal();
                    if (name == "c1Sleva")
                    {
                        if (zaklad == decimal.Zero)
                        {
                            slevaP = new decimal();
                        }
                        else
                        {
                            slevaP = (slevaCislo) / zaklad * new decimal(100);
                        }
                        sleva = slevaCislo;
                    }
                    else
                    {
                        slevaCislo = zaklad * (slevaP / new decimal(100));
                        sleva = slevaCislo;
                    }
                    // A zero base gives a fraction of zero, so every item discount becomes zero
                    // instead of dividing by zero.
                    zlomekSlevy = (zaklad != decimal.Zero) ? sleva / zaklad : decimal.Zero;
                    //cyklus prepocitani dalsich hodnot
                    foreach (DataRow r in ds.Tables[1].Rows)
                    {
                        if (r.RowState != DataRowState.Deleted)
                        {
                            // Each item sum restarts at int 0. An item whose four columns are all
                            // DBNull keeps that int, fails the decimal test and keeps its old
                            // discount.
                            sum = 0;
                            sum = sectiObjekty(sum, r["cerpano_zaklad1"]);
                            sum = sectiObjekty(sum, r["cerpano_zaklad2"]);
                            sum = sectiObjekty(sum, r["cerpano_zaklad3"]);
                            sum = sectiObjekty(sum, r["valorizace"]);
                            if (sum is decimal)
                            {
                                r["sleva"] = zlomekSlevy * (decimal)sum;
                                // For a non-zero item sum, sleva_p works out to the header
                                // percentage up to decimal rounding; an item summing zero gets
                                // zero.
                                r["sleva_p"] = ((decimal)sum != decimal.Zero) ? (decimal)r["sleva"] / (decimal)sum * new decimal(100) : decimal.Zero;
                            }
                        }
                    }
                    //konec cyklu
                }   
            }
        }

        /// <summary>
        /// Spreads the header retention over the items in the same way as the discount, with
        /// typ_pozastavky choosing whether each base includes dph1 to 3 as well as zaklad1 to 3. A
        /// percentage derived from an entered amount is passed through Round5 with 3, and an amount
        /// derived from a percentage through Round5 with 2. A single live item gets the header
        /// values copied unchanged. Otherwise each live item gets its rounded share, and the final
        /// row takes the rounding difference so that item amounts add up to the header amount.
        /// </summary>
        [AspeSdilene.Modify("C.D.", "2.6.2014", AspeSdilene.TypUpravy.Add)]
        public override void rozpocitejHodnotuPozastavkyDoPolozek(object sender, bool typ_pozastavky)
        {
            if (sender is Control && ds.Tables.Count > 1)
            {
                string name = (sender as Control).Name;
                decimal zaklad;
                zaklad = new decimal();
                int count = 0;
                object sum;
                DataRow rGlobal = ds.Tables[0].Rows[0];

                decimal pozastavkaP = (rGlobal["pozastavka_p"] is decimal) ? (decimal)rGlobal["pozastavka_p"] : decimal.Zero;
                decimal pozastavkaCislo = (rGlobal["pozastavka"] is decimal) ? (decimal)rGlobal["pozastavka"] : decimal.Zero;

                if (name == "c1PozastavkaProcento" || name == "c1Pozastavka")
                {
                    sum = null;
                    // vytvoreni zakladu
                    foreach (DataRow r in ds.Tables[1].Rows)
                    {
                        if (r.RowState != DataRowState.Deleted)
                        {
                            if (typ_pozastavky)  // S DPH
                            {
                                sum = sectiObjekty(sum, r["zaklad1"]);
                                sum = sectiObjekty(sum, r["zaklad2"]);
                                sum = sectiObjekty(sum, r["zaklad3"]);

                                sum = sectiObjekty(sum, r["dph1"]);
                                sum = sectiObjekty(sum, r["dph2"]);
                                sum = sectiObjekty(sum, r["dph3"]);
                            }
                            else
                            {
                                sum = sectiObjekty(sum, r["zaklad1"]);
                                sum = sectiObjekty(sum, r["zaklad2"]);
                                sum = sectiObjekty(sum, r["zaklad3"]);
                            }
                            count++;
                        }
                    }
                    // konec vytvoreni zakladu
                    zaklad = (sum is decimal) ? (decimal)sum : decimal.Zero;
                    decimal pozastavka, zlomekPozastavky;
                    pozastavka = default(decimal);
                    if (name == "c1Pozastavka")
                    {
                        if (zaklad == decimal.Zero)
                        {
                            pozastavkaP = default(decimal);
                        }
                        else
                        {
                            pozastavkaP = AspeShared.Dodatky.Znacky.Round5(pozastavkaCislo / zaklad * new decimal(100), 3);
                        }
                        pozastavka = pozastavkaCislo;
                    }
                    else
                    {
                        pozastavkaCislo = AspeShared.Dodatky.Znacky.Round5(zaklad * (pozastavkaP / new decimal(100)), 2);
                        pozastavka = pozastavkaCislo;
                    }
                    zlomekPozastavky = (zaklad != decimal.Zero) ? pozastavka / zaklad : decimal.Zero;
                    
                    //cyklus prepocitani dalsich hodnot
                    if (ds.Tables[1].Rows.Count == 1 && ds.Tables[1].Rows[0].RowState != DataRowState.Deleted)
                    {
                        ds.Tables[1].Rows[0]["pozastavka"] = pozastavkaCislo;
                        ds.Tables[1].Rows[0]["pozastavka_p"] = pozastavkaP;
                    }
                    else
                    {
                        // indexRadky counts every table row, deleted ones included, so the
                        // remainder check below fires only on the table's final row and only when
                        // that row is live.
                        int indexRadky = -1;
                        decimal vyslSoucet = 0;
                        foreach (DataRow r in ds.Tables[1].Rows)
                        {
                            indexRadky++;
                            if (r.RowState != DataRowState.Deleted)
                            {
                                sum = 0;
                                if (typ_pozastavky)
                                {
                                    sum = sectiObjekty(sum, r["zaklad1"]);
                                    sum = sectiObjekty(sum, r["zaklad2"]);
                                    sum = sectiObjekty(sum, r["zaklad3"]);
                                    
                                    sum = sectiObjekty(sum, r["dph1"]);
                                    sum = sectiObjekty(sum, r["dph2"]);
                                    sum = sectiObjekty(sum, r["dph3"]);
                                }
                                else
                                {
                                    sum = sectiObjekty(sum, r["zaklad1"]);
                                    sum = sectiObjekty(sum, r["zaklad2"]);
                                    sum = sectiObjekty(sum, r["zaklad3"]);
                                }
                                if (sum is decimal)
                                {
                                    // Example, if ZaokrDesOcPrCerp rounds to cents: amount 100
                                    // over three items of 300 each gives a base of 900 and a
                                    // fraction of 1/9, so each item gets 33.33. The running total
                                    // is 99.99, so the final row is raised by 0.01 to 33.34.
                                    r["pozastavka"] = AspeShared.Dodatky.Znacky.Round5(zlomekPozastavky * (decimal)sum, ZaokrDesOcPrCerp);
                                    
                                    vyslSoucet += AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(r["pozastavka"]);

                                    // If the amount was entered, each item percentage is
                                    // recomputed from its own rounded amount; if the percentage
                                    // was entered, the header percentage is copied to every item.
                                    if (name == "c1Pozastavka")
                                    {
                                        r["pozastavka_p"] = ((decimal)sum != decimal.Zero) ? AspeShared.Dodatky.Znacky.Round5((decimal)r["pozastavka"] / (decimal)sum * new decimal(100), 3) : decimal.Zero;
                                    }
                                    else
                                    {
                                        r["pozastavka_p"] = pozastavkaP;
                                    }
                                }
                                // The correction changes only pozastavka; pozastavka_p of that row
                                // keeps the value computed before the correction.
                                if (indexRadky + 1 == ds.Tables[1].Rows.Count && pozastavkaCislo != vyslSoucet)
                                {
                                    decimal diff = pozastavkaCislo - vyslSoucet;
                                    r["pozastavka"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(r["pozastavka"]) + diff;
                                }
                            }
                        }
                    }
                    
                    //konec cyklu
                }
            }

            // Runs on every path, so vypocetFakturace2 reloads even when the sender is neither
            // retention control or fewer than two tables exist.
            vypocetFakturace2.NactiData();

        }

        /// <summary>
        /// Adds a subdelivery when the user has write permission and otherwise shows the permission
        /// message. A row is added only when both tables exist and at least one item is live. It is
        /// linked to the first live item of Tables[1] and priced 0. Moving the grid to its last row
        /// then selects the newest line, so the row-change logic above saves the previous row's
        /// editors and loads the new one. nastavEnabledProPolozky runs whether or not a row was
        /// added.
        /// </summary>
        [AspeSdilene.Modify("AB", "9.12.2004", AspeSdilene.TypUpravy.Add)]
        private void button12_Click(object sender, System.EventArgs e)
        {
            if ((AspeClient.modulAspe.GlobalObj.PravoZapisu))
            {
                if (dtSubdodavky != null && dtPolozky != null && existujiNesmazaneRows(dtPolozky))
                {
                    DataRow r = dtSubdodavky.NewRow();
                    r["k_faktura_polozka"] = najdiRow(ds.Tables[1], 0)["kod"];
                    r["cena"] = 0;
                    dtSubdodavky.Rows.Add(r);
                    if (c1FlexGrid2.Rows.Count > 1)
                    {
                        c1FlexGrid2.Row = c1FlexGrid2.Rows.Count - 1;
                    }
                    Zmeneno = true;
                }
                nastavEnabledProPolozky();
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
            }
        }

        /// <summary>
        /// Rebuilds htPolozky from scratch. It maps each live item's kod to its stage name from
        /// htEtapy, or to an empty string when the item has no int stage or the stage is not in
        /// htEtapy. Duplicate codes keep their first entry. The loop walks dView.Table.Rows, which
        /// is the whole table, so the explicit Deleted test is what leaves deleted items out.
        /// </summary>
        [AspeSdilene.Modify("AB", "9.12.2004", AspeSdilene.TypUpravy.Add)]
        public void initHashTablePolozky()
        {
            if (htPolozky == null)
                htPolozky = new System.Collections.Hashtable();
            htPolozky.Clear();
            if (ds != null && ds.Tables.Count > 1)
            {
                DataView dView = new DataView(ds.Tables[1], "", "", DataViewRowState.CurrentRows);
                foreach (System.Data.DataRow r in dView.Table.Rows)
                {
                    if (r.RowState != System.Data.DataRowState.Deleted && !htPolozky.ContainsKey(r["kod"]))
                    {
                        if (r["k_etapa"] is int && htEtapy.ContainsKey(r["k_etapa"]))
                        {
                            htPolozky.Add(r["kod"], htEtapy[r["k_etapa"]]);
                        }
                        else
                        {
                            htPolozky.Add(r["kod"], "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected subdelivery when the user may write. Delete marks a loaded row as
        /// Deleted but detaches a row that was added and never accepted, which is why najdiRow
        /// skips both states. Afterwards the grid moves to its last row, the invoice is
        /// recalculated and Zmeneno is set, even when no row was found.
        /// </summary>
        [AspeSdilene.Modify("AB", "10.12.2004", AspeSdilene.TypUpravy.Add)]
        private void button11_Click(object sender, System.EventArgs e)
        {
            if ((AspeClient.modulAspe.GlobalObj.PravoZapisu))
            {
                if (c1FlexGrid2.DataSource is DataTable)
                {
                    DataRow r = najdiRow(c1FlexGrid2.DataSource as DataTable, c1FlexGrid2.Row - 1);
                    if (r != null)
                        r.Delete();
                    c1FlexGrid2.Row = c1FlexGrid2.Rows.Count - 1;

                    PrepocitejFakturu(sender, false, false, false, 0);

                    nastavEnabledProPolozky();
                    Zmeneno = true;
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
            }
        }

        /// <summary>
        /// Returns the row shown at zero-based position iRow, counting only rows that are neither
        /// Deleted nor Detached, because deleted rows stay in Rows while the grid no longer shows
        /// them. For rows [A live, B deleted, C live] and iRow 1, the first pass stops on A, and
        /// the second steps onto B, skips it and stops on C, which is returned. A negative index, a
        /// null table or a position past the last live row gives null.
        /// </summary>
        [AspeSdilene.Modify("AB", "10.12.2004", AspeSdilene.TypUpravy.Add)]
        private System.Data.DataRow najdiRow(DataTable table, int iRow)
        {
            if (iRow >= 0 && table != null)
            {
                int countNesmazano = -1;
                for (int i = 0; i <= iRow; i++)
                {
                    countNesmazano++;
                    while (countNesmazano < table.Rows.Count && (table.Rows[countNesmazano].RowState == DataRowState.Deleted || table.Rows[countNesmazano].RowState == DataRowState.Detached))
                        countNesmazano++;
                }

                if (countNesmazano < table.Rows.Count && table.Rows[countNesmazano].RowState != DataRowState.Deleted && table.Rows[countNesmazano].RowState != DataRowState.Detached)
                    return table.Rows[countNesmazano];
                else return null;
            }
            else return null;
        }

        [AspeSdilene.Modify("AB", "10.12.2004", AspeSdilene.TypUpravy.Add)]
        private void zalohaZmenena(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Returns true as soon as one row is not Deleted; a null or empty table gives false.
        /// </summary>
        [AspeSdilene.Modify("AB", "13.12.2004", AspeSdilene.TypUpravy.Add)]
        private bool existujiNesmazaneRows(DataTable table)
        {
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                    if (row.RowState != DataRowState.Deleted) return true;
                return false;
            }
            else
                return false;
        }


        /// <summary>
        /// Refills comboBox3 from the live items. An item with an int stage and typ_polozky_fa 0
        /// adds its stage name from htEtapy, an item without an int stage adds a single space, and
        /// other items add nothing. A typ_polozky_fa that cannot be converted is caught, and that
        /// item is skipped. The previous selection is restored only while it is still below the new
        /// item count, since clearing the list has already reset it.
        /// </summary>
        [AspeSdilene.Modify("AB", "13.12.2004", AspeSdilene.TypUpravy.Add)]
        private void nactiJmenaPolozekDoComboBoxu()
        {
            int index = comboBox3.SelectedIndex;
            comboBox3.Items.Clear();
            if (ds != null && ds.Tables.Count > 1)
            {
                foreach (DataRow r1 in ds.Tables[1].Rows)
                {
                    if (r1.RowState != DataRowState.Deleted)
                    {
                        if (r1["k_etapa"] is int)
                        {
                            try
                            {
                                if (Convert.ToInt32(r1["typ_polozky_fa"]) == 0)
                                {
                                    comboBox3.Items.Add(htEtapy[r1["k_etapa"]]);
                                }
                            }
                            catch 
                            {
                            }
                        }
                        else
                            comboBox3.Items.Add(" ");
                    }
                }
            }
            if (index < comboBox3.Items.Count)
                comboBox3.SelectedIndex = index;
        }

        /// <summary>
        /// Tells whether an item row produces a combo entry, by the same rules
        /// nactiJmenaPolozekDoComboBoxu applies, so that a combo index can be mapped back to its
        /// row. Items without an int stage always count.
        /// </summary>
        private bool jePolozkaVComboBoxu(DataRow r1)
        {
            if (!(r1["k_etapa"] is int))
                return true;
            // As in nactiJmenaPolozekDoComboBoxu, where a stage missing from htEtapy adds null,
            // which the combo refuses, so the line is skipped.
            try
            {
                return Convert.ToInt32(r1["typ_polozky_fa"]) == 0 && htEtapy[r1["k_etapa"]] != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a combo index to its item row by walking the live rows of Tables[1] and counting
        /// only those jePolozkaVComboBoxu accepts. For rows [stage item of type 0, stage item of
        /// type 1, item without a stage], index 1 returns the third row. A negative index, missing
        /// tables or an index past the last entry give null.
        /// </summary>
        private DataRow najdiPolozkuComboBoxu(int index)
        {
            if (index < 0 || ds == null || ds.Tables.Count < 2)
                return null;
            foreach (DataRow r1 in ds.Tables[1].Rows)
            {
                if (r1.RowState != DataRowState.Deleted && jePolozkaVComboBoxu(r1))
                {
                    if (index == 0)
                        return r1;
                    index--;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the newly chosen type code into the subdelivery row under the grid cursor at
        /// once, instead of waiting until that row is left. It finds the row in Tables[2] with the
        /// same grid-to-data mapping, then passes the change on to tbChanged.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnKodXChanged(object zdroj)
        {
            if (ds != null && ds.Tables.Count > 2)
            {
                DataRow r = najdiRow(ds.Tables[2], c1FlexGrid2.Row-1);
                if (r != null)
                {
                    r["k_typ_pkv"] = ucAutoLookUpTextBox1.likeTextBox.KodX != null ? ucAutoLookUpTextBox1.likeTextBox.KodX : DBNull.Value;
                }
            }
            
            tbChanged(zdroj, null);
        }
    }
}
