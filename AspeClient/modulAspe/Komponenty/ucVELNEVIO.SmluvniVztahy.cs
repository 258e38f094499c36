/*
 * Handles editing in the contract grid c1FGRMS_SmluvniVztahy, where grid row n shows row n - 1 of
 * the r_zakazky_smluvni_vztahy table in ds. Rows with a k_predch value are amendments that point
 * at the kod of their parent contract. The BeforeEdit handler cancels locked edits and stores the
 * old ID, registry link and gross price in the memory fields. The AfterEdit handler writes those
 * values back when it rejects an entry, so the two run as a pair for the same cell. AfterEdit also
 * numbers new contracts, checks uniqueness and the VELNEVIO allocation, derives net from gross,
 * formats links through testOdkazuVRegistrSmluv and recomputes the total boxes.
 * isRegSmluvInGridMandatory separately checks the required fields.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Drawing;
using AspeServer;
using AspeServer.Interface;
using System.Data;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.Properties;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeBaseControl
    {
        /// <summary>
        /// Runs before a cell edit starts. It refuses some edits by setting e.Cancel, and it saves
        /// the current ID, registry link or gross price into the memory fields that AfterEdit
        /// writes back when it rejects a new value. Grid row e.Row is read as table row e.Row - 1
        /// because grid row 0 is the header.
        /// </summary>
        private void c1FGRMS_SmluvniVztahy_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (e == null)
                return;
            // Detached or deleted rows are left alone: the method returns without cancelling the
            // edit and without saving any remembered value.
            if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1 &&
                (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1].RowState == System.Data.DataRowState.Detached ||
                this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1].RowState == System.Data.DataRowState.Deleted))
                return;

            if (c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "cena")
            {
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1)
                {
                    // The net price of a type 5 row cannot be typed in. When
                    // needitujiSmluvniVztahyPrimo is set, AfterEdit copies the gross price into it
                    // for that type.
                    if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["typ_smlouvy"].ToString().Trim() == "5")
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            if (c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "typ_smlouvy_popis" || c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "dodavatel")
            {
                // Type and supplier are locked on a row that has a k_predch value, that is, on an
                // amendment.
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_predch"] != DBNull.Value && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["ID"] != null)
                {
                    e.Cancel = true;
                    return;
                }

                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["kod"] != DBNull.Value && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["kod"] != null)
                {
                    // They are also locked on a parent row once another row refers to its kod
                    // through k_predch, so a contract with amendments keeps its type and supplier.
                    if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Select("k_predch = " + (int)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["kod"]).Length > 0)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            
            if (c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "ID")
            {
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1)
                {
                    // The old ID is kept so AfterEdit can put it back if the new one duplicates
                    // another row. A grid row beyond the table stores an empty string.
                    memoryID = this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["ID"].ToString().Trim();
                }
                else
                {
                    memoryID = "";
                }
            }
            
            if (c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "registr_smluv")
            {
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1)
                {
                    // The old registry link is kept for the same kind of restore after a duplicate
                    // link is refused.
                    memoryRegistrSmluv = this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["registr_smluv"].ToString().Trim();
                }
                else
                {
                    memoryRegistrSmluv = "";
                }
            }

            if (c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "cena_dph")
            {
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1 && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] != DBNull.Value && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] != null)
                {
                    // The old gross price is kept rounded to 2 decimals. An empty cell or a row
                    // beyond the table stores 0, and AfterEdit restores that value if the VELNEVIO
                    // check refuses the new price.
                    memoryCena_dph = Math.Round((decimal)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"], 2);
                }
                else
                {
                    memoryCena_dph = Math.Round(0.00M, 2);
                }
            }
        }

        /// <summary>
        /// This runs after each cell edit. It assigns IDs, enforces uniqueness of IDs and registry
        /// links, keeps the VELNEVIO floor on prices, derives net from gross, and recomputes the
        /// totals. Each rejection restores the remembered value and returns before the totals are
        /// refreshed.
        /// </summary>
        private void c1FGRMS_SmluvniVztahy_AfterEdit(object sender, RowColEventArgs e)
        {
            decimal celkemSDPH = 0.00m;
            decimal celkemSDPHBezKodu = 0.00m;
            decimal celkemBezDPH = 0.00m;
            decimal celkemBezDPHBezKodu = 0.00m;
            // zmenaDodavatelePrerusena is a one-shot flag. When it is set, this call only clears
            // it and does nothing else.
            if (e == null || zmenaDodavatelePrerusena)
            {
                zmenaDodavatelePrerusena = false;
                return;
            }

            if (this.editingBox != null)
            {
                if (c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "cena" || c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "cena_dph")
                {
                    // The price edit is over, so keystrokes in the editing box no longer reach
                    // c1FGRMS_SmluvniVztahy_Update, and the box reference is dropped.
                    this.editingBox.TextChanged -= new System.EventHandler(this.c1FGRMS_SmluvniVztahy_Update);
                    this.editingBox = null;
                }
            }

            // On every edit, each row without k_predch (a main contract, not an amendment) is
            // marked typ_smlouva = "Smlouva", whatever column changed.
            if (e != null && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1 && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_predch"] == DBNull.Value)
            {
                this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["typ_smlouva"] = "Smlouva";
                // A new ID is given only to the last table row, and only while its ID is empty,
                // which is the state of a freshly appended contract.
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count == e.Row && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["ID"].ToString().Trim() == "")
                {
                    int maxId = 0;
                    int maxIdTmp = 0;
                    foreach (DataRow dr in this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
                    {
                        if (dr != this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1])
                        {
                            if (dr["typ_smlouva"].ToString().Trim() == "Smlouva" && dr["ID"].ToString().Trim() != "")
                            {
                                // The new ID is the highest numeric ID among the other Smlouva
                                // rows plus one. For example, IDs 3, 7 and an unparsable value
                                // give 8, because TryParse yields 0 on failure. With no other
                                // numbered row the first ID is 1.
                                int.TryParse(dr["ID"].ToString().Trim(), out maxIdTmp);
                                if (maxIdTmp > maxId)
                                    maxId = maxIdTmp;
                            }
                        }
                    }
                    maxId = maxId + 1;
                    this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["ID"] = maxId;
                }
            }

            if (e != null && c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "ID" && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1)
            {
                foreach (DataRow dr in this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
                {
                    if (dr != this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1])
                    {
                        // IDs are compared as trimmed text, so " 5" and "5" clash, while empty IDs
                        // never clash. On a clash the remembered ID goes back into the grid cell
                        // and the method returns, which skips the layout restore and the totals.
                        if (dr["ID"].ToString().Trim() == this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["ID"].ToString().Trim() && dr["ID"].ToString().Trim() != "")
                        {
                            c1FGRMS_SmluvniVztahy[e.Row, e.Col] = memoryID;
                            MessageBox.Show("ID smlouvy musí být jedinečné.", "Aspe",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
            }

            if (e != null && c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "registr_smluv" && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1)
            {
                foreach (DataRow dr in this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
                {
                    // A type 5 row is exempt from the check. The loop breaks on its first pass, so
                    // the link of such a row is never compared.
                    if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["typ_smlouvy"] != DBNull.Value && (int)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["typ_smlouvy"] == 5)
                    {
                        break;
                    }
                    if (dr != this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1])
                    {
                        if (dr["registr_smluv"].ToString().Trim() != "")
                        {
                            if (dr["registr_smluv"].ToString().Trim() == this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["registr_smluv"].ToString().Trim())
                            {
                                // Another row also cannot clash if it has type 5 or a blank link.
                                // Only a match with a row of another type restores
                                // memoryRegistrSmluv and stops the method.
                                if (dr["typ_smlouvy"] == DBNull.Value || (int)dr["typ_smlouvy"] != 5)
                                {
                                    c1FGRMS_SmluvniVztahy[e.Row, e.Col] = memoryRegistrSmluv;
                                    MessageBox.Show("Odkaz na registr smluv musí být jedinečný.", "Aspe",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            if (e != null && c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "typ_smlouvy_popis")
            {
                // Choosing Výzisk or In-house fills the registry link with the fixed text
                // "nezadává se", which counts as filled in isRegSmluvInGridMandatory. Any other
                // choice on a type 5 row clears the link.
                if (c1FGRMS_SmluvniVztahy[e.Row, e.Col].ToString().Trim() == "Výzisk" || c1FGRMS_SmluvniVztahy[e.Row, e.Col].ToString().Trim() == "In-house")
                {
                    c1FGRMS_SmluvniVztahy[e.Row, c1FGRMS_SmluvniVztahy.Cols["registr_smluv"].Index] = "nezadává se";
                }
                else if (c1FGRMS_SmluvniVztahy[e.Row, "typ_smlouvy"].ToString().Trim() == "5")
                {
                    c1FGRMS_SmluvniVztahy[e.Row, c1FGRMS_SmluvniVztahy.Cols["registr_smluv"].Index] = "";
                }
            }

            if (e != null)
            {
                if (c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "typ_smlouvy_popis" || c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "dodavatel")
                {
                    // The question appears only for a main contract described as "Smlouva o
                    // realizaci" that has k_dodavatel set. It is asked again on every later edit
                    // of type or supplier while these conditions still hold.
                    if (c1FGRMS_SmluvniVztahy[e.Row, "typ_smlouvy_popis"].ToString().Trim() == "Smlouva o realizaci")
                    {
                        if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_predch"] == null || this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_predch"] == DBNull.Value)
                        {
                            if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_dodavatel"] != null && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_dodavatel"] != DBNull.Value)
                            {
                                if (MessageBox.Show("Byla přidána nová smlouva o realizaci, má se tento dodavatel doplnit na stavbu?\n\nPokud zvolíte ano, bude se přednostně doplňovat na nově založené faktury.", "Aspe",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    this.varianta.UpdateZakazkaDodavatel((int)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_dodavatel"]);
                                    // The investor lookup's OnKodXChanged handler is detached
                                    // while KodX is set, so this change made by the code does not
                                    // run ucAutoLookUp_Investor_OnKodXChanged. The handler is
                                    // attached again straight after.
                                    this.ucAutoLookUp_Investor.OnKodXChanged -= new ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_Investor_OnKodXChanged);
                                    this.ucAutoLookUp_Investor.likeTextBox.KodX = (int)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_dodavatel"];
                                    this.ucAutoLookUp_Investor.OnKodXChanged += new ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_Investor_OnKodXChanged);
                                }
                            }

                        }
                    }
                }
            }


            // The scroll position is saved here and set back after the refresh near the end, so
            // the view stays where the user was.
            Point pozice = c1FGRMS_SmluvniVztahy.ScrollPosition;
            this.c1FGRMS_SmluvniVztahy.PerformLayout();

            if (e != null && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1 && c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "cena" && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena"] is Decimal)
            {
                // A typed net price is rounded to 2 decimals.
                this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena"] = Math.Round((decimal)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena"], 2);
            }

            if (e != null && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1 && c1FGRMS_SmluvniVztahy.Cols[e.Col].Name == "cena_dph" && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] is Decimal)
            {
                int row = e.Row - 1;
                int kod = -1;
                decimal cenaSmlouvyVcDodatku = 0.00M;
                DataRow radek = null;

                // The VELNEVIO check works on the whole contract. For an amendment this means its
                // parent row, otherwise the row itself.
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row]["k_predch"] != DBNull.Value && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row]["k_predch"] != null)
                {
                    radek = this.ds.Tables["r_zakazky_smluvni_vztahy"].Select("kod = " + (int)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row]["k_predch"])[0];
                }
                else
                {
                    radek = this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row];
                }

                // kod stays -1 if the contract row has no integer kod. Below, it selects the
                // invoices linked to the contract.
                if (radek["kod"] is int)
                {
                    kod = (int)radek["kod"];
                }

                if (radek["cena_dph"] is Decimal)
                {
                    cenaSmlouvyVcDodatku = cenaSmlouvyVcDodatku + (decimal)radek["cena_dph"];
                }
                // kodSmlouvy selects the amendments. If the kod cannot be converted, the catch
                // leaves int.MinValue and no amendment is summed. The edited row already holds the
                // typed value, so the total uses the new price. Example: a contract of 100 000
                // with amendments of 15 000 and 5 000 gives 120 000.
                int kodSmlouvy = int.MinValue;
                try
                {
                    kodSmlouvy = Convert.ToInt32(radek["kod"]);
                }
                catch (Exception)
                {

                }
                foreach (DataRow dr in this.ds.Tables["r_zakazky_smluvni_vztahy"].Select("k_predch = " + kodSmlouvy))
                {
                    if (dr["cena_dph"] is Decimal)
                    {
                        cenaSmlouvyVcDodatku = cenaSmlouvyVcDodatku + (decimal)dr["cena_dph"];
                    }
                }


                // For type 5, VELNEVIO money is counted from the sources of issued investment invoices
                // tied to the contract.
                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row]["typ_smlouvy"] is Int32 && (int)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row]["typ_smlouvy"] == 5 && this.ds.Tables["f_faktury_inv_vydane"].Select("k_smlouva = " + kod).Length > 0)
                {
                    // The type is read from the edited row, not from the parent. The allocation is
                    // the net cena of every source flagged velnevio across the issued investment
                    // invoices with k_smlouva = kod. A type 5 row with no such invoice falls
                    // through to the last else, where the price is only rounded.
                    decimal rozepsanoVELNEVIO = 0.00M;
                    foreach (DataRow r in this.ds.Tables["f_faktury_inv_vydane"].Select("k_smlouva = " + kod))
                    {
                        if (r["kod"] is Int32)
                        {
                            foreach (DataRow r2 in this.ds.Tables["f_faktury_inv_vydane_zdroje"].Select("k_f_faktury_inv_vydane = " + (int)r["kod"]))
                            {
                                if ((bool)r2["velnevio"] && r2["cena"] is Decimal)
                                {
                                    rozepsanoVELNEVIO = rozepsanoVELNEVIO + (decimal)r2["cena"];
                                }
                            }
                        }
                    }

                    // A total with amendments below the allocated VELNEVIO money is refused, and the
                    // price from before the edit is restored. A zero allocation never blocks the
                    // edit.
                    if (rozepsanoVELNEVIO != 0.00M && rozepsanoVELNEVIO > cenaSmlouvyVcDodatku)
                    {
                        // This refusal does not return. The restored price is still used for the
                        // net price below and is counted in the totals. Example: a total of 120
                        // 000 against an allocation of 130 000 is refused, while against 110 000
                        // it is accepted and rounded.
                        this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] = Math.Round(memoryCena_dph, 2);
                        MessageBox.Show("Cena smlouvy včetně dodatků nemůže být nižší než hodnota rozepsaných zdrojů VELNEVIO.", "Aspe",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] = Math.Round((decimal)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"], 2);
                    }
                }
                else if(!(this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row]["typ_smlouvy"] is Int32) || (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row]["typ_smlouvy"] is Int32 && (int)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[row]["typ_smlouvy"] != 5))
                {
                    // For an empty type or any type other than 5, the allocation is the gross
                    // cena_DPH of velnevio sources on the financial invoices linked through
                    // r_zakazky_smluvni_vztahy_fa. A contract with no linked invoice sums to 0 and
                    // so always passes.
                    decimal rozepsanoVELNEVIO = 0.00M;
                    foreach (DataRow r in this.ds.Tables["r_zakazky_smluvni_vztahy_fa"].Select("k_smlouva = " + kod))
                    {
                        if (r["k_faktura"] is Int32)
                        {
                            foreach (DataRow r2 in this.ds.Tables["f_faktury_fin_zdroje"].Select("k_faktura = " + (int)r["k_faktura"]))
                            {
                                if ((bool)r2["velnevio"] && r2["cena_DPH"] is Decimal)
                                {
                                    rozepsanoVELNEVIO = rozepsanoVELNEVIO + (decimal)r2["cena_DPH"];
                                }
                            }
                        }
                    }

                    // The same rule as for type 5: the allocation must not exceed the gross total
                    // including amendments.
                    if (rozepsanoVELNEVIO != 0.00M && rozepsanoVELNEVIO > cenaSmlouvyVcDodatku)
                    {
                        this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] = Math.Round(memoryCena_dph, 2);
                        MessageBox.Show("Cena smlouvy včetně dodatků nemůže být nižší než hodnota rozepsaných zdrojů VELNEVIO.", "Aspe",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] = Math.Round((decimal)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"], 2);
                    }
                }
                else
                {
                    this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] = Math.Round((decimal)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"], 2);
                }
            }

            int rows = this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count;
            // When vyberDodSmluv is false, the net price is derived only if
            // needitujiSmluvniVztahyPrimo is set. Otherwise nothing is derived here.
            if (!this.vyberDodSmluv)
            {
                if (this.needitujiSmluvniVztahyPrimo)
                {
                    int row = -1;

                    if (e == null)
                    {
                        row = this.c1FGRMS_SmluvniVztahy.Row;
                    }
                    else
                    {
                        row = e.Row;
                    }

                    // This return skips the layout restore, the link formatting and the totals
                    // below.
                    if (row == -1)
                        return;

                    int nextRow = row;
                    int rows2 = this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count;

                    if (e != null)
                    {
                        if (e.Col == this.c1FGRMS_SmluvniVztahy.Cols["cena_dph"].Index)
                        {
                            if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count > e.Row - 1 && this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] is Decimal)
                            {

                                // The VAT rate is the third entry returned by VratSazby of the
                                // related order, used as a percentage.
                                decimal sazbaDPH = Convert.ToDecimal(this.varianta.PrislusnaZakazka.VratSazby()[2]);
                                if (this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["typ_smlouvy"].ToString().Trim() == "5")
                                {
                                    // Type 5 has no VAT split, so the net price equals the gross
                                    // price.
                                    this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena"] = (decimal)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"];
                                }
                                else
                                {
                                    // Net = gross / (100 + rate) * 100, rounded to 2 decimals.
                                    // Example: a gross price of 121 000 at a rate of 21 gives 121
                                    // 000 / 121 * 100 = 100 000.
                                    this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena"] = Math.Round((decimal)this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["cena_dph"] / (100 + sazbaDPH) * 100, 2);
                                }
                                
                            }

                        }
                    }
                }
            }
            else
            {
                {
                    // With vyberDodSmluv set, the grid is bound to the table again and the saved
                    // VELNEVIO column layout is loaded. Supplier and type then get editing with
                    // cell buttons, ID becomes read-only and the validity dates are hidden.
                    this.c1FGRMS_SmluvniVztahy.DataSource = this.ds.Tables["r_zakazky_smluvni_vztahy"];
                    this.nactiKonfiguraci(this.c1FGRMS_SmluvniVztahy, "ConfigSmluvniVztahyVELNEVIOGridFinRMS5");
                    this.c1FGRMS_SmluvniVztahy.Cols["dodavatel"].AllowEditing = true;
                    this.c1FGRMS_SmluvniVztahy.Cols["dodavatel"].ComboList = "...";
                    this.c1FGRMS_SmluvniVztahy.Cols["typ_smlouvy_popis"].AllowEditing = true;
                    this.c1FGRMS_SmluvniVztahy.Cols["typ_smlouvy_popis"].ComboList = "....";
                    this.c1FGRMS_SmluvniVztahy.Cols["ID"].AllowEditing = false;
                    this.c1FGRMS_SmluvniVztahy.Cols["platnost_od"].Visible = false;
                    this.c1FGRMS_SmluvniVztahy.Cols["platnost_do"].Visible = false;
                    this.c1FGRMS_SmluvniVztahy.CellButtonImage = AspeClient.modulAspe.Properties.Resources.VELNEVIO_ICO;
                    // The flag is cleared, so this rebuild happens once and later edits take the
                    // other branch.
                    this.vyberDodSmluv = false;
                }


            }

            // Layout resumes and the grid repaints before the scroll position saved earlier is put
            // back.
            this.c1FGRMS_SmluvniVztahy.ResumeLayout();
            this.c1FGRMS_SmluvniVztahy.Refresh();
            this.c1FGRMS_SmluvniVztahy.ScrollPosition = pozice;
            // Registry links are formatted again after every edit, not only when the link column
            // changed.
            testOdkazuVRegistrSmluv();

            foreach (DataRow r in this.ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
            {
                // The totals split rows by typ_smlouvy: type 5 rows go to the Vyzisky boxes and
                // all other rows to the Smlouvy celkem boxes. Empty prices count as 0.
                if (r["typ_smlouvy"] != DBNull.Value && r["typ_smlouvy"] != null && (int)r["typ_smlouvy"] == 5)
                {
                    celkemSDPH = celkemSDPH + (r["cena_dph"] != DBNull.Value && r["cena_dph"] != null ? (decimal)r["cena_dph"] : 0.00M);
                    celkemBezDPH = celkemBezDPH + (r["cena"] != DBNull.Value && r["cena"] != null ? (decimal)r["cena"] : 0.00M);
                }
                else
                {
                    celkemSDPHBezKodu = celkemSDPHBezKodu + (r["cena_dph"] != DBNull.Value && r["cena_dph"] != null ? (decimal)r["cena_dph"] : 0.00M);
                    celkemBezDPHBezKodu = celkemBezDPHBezKodu + (r["cena"] != DBNull.Value && r["cena"] != null ? (decimal)r["cena"] : 0.00M);
                }
            }

            this.c1tbSmlouvyCelkemBezDPH.Value = celkemBezDPHBezKodu;
            this.c1tbSmlouvyCelkemSDPH.Value = celkemSDPHBezKodu;
            this.c1tbVyziskyBezDPH.Value = celkemBezDPH;
            this.c1tbVyziskySDPH.Value = celkemSDPH;
            // The second pair is the sum of the other rows minus the type 5 sum. For example, 500
            // 000 and 80 000 give 420 000, and the result can be negative.
            this.c1tbSmlouvyCelkemBezDPH2.Value = celkemBezDPHBezKodu - celkemBezDPH;
            this.c1tbSmlouvyCelkemSDPH2.Value = celkemSDPHBezKodu - celkemSDPH;


        }

        /// <summary>
        /// Applies testStringNaOdkaz to the registry link of every data row, starting at row 1 to
        /// skip the header. Any exception silently ends the pass.
        /// </summary>
        private void testOdkazuVRegistrSmluv()
        {
            try
            {
                int col = c1FGRMS_SmluvniVztahy.Cols["registr_smluv"].Index;
                for (int i = 1; i < c1FGRMS_SmluvniVztahy.Rows.Count; i++)
                {
                    int row = i;
                    testStringNaOdkaz(row, col);
                }
            }
            catch (Exception)
            {

            }
        }

        private void testStringNaOdkaz(int row, int col)
        {
            // Cells holding DBNull or null are skipped.
            if (c1FGRMS_SmluvniVztahy[row, col] != DBNull.Value && c1FGRMS_SmluvniVztahy[row, col] != null)
            {
                string link = c1FGRMS_SmluvniVztahy[row, col].ToString();
                if (link.Length >= 4 && link.Substring(0, 4).ToLower().Equals("www.") && !link.Substring(0, 4).ToLower().Equals("http"))
                {
                    link = "https://" + link;
                    c1FGRMS_SmluvniVztahy[row, col] = link;
                }
                // Only a well-formed absolute URI gets the link style, so text such as "nezadává
                // se" stays plain. This method only sets the style and never removes it from a
                // cell.
                if (Uri.IsWellFormedUriString(link, UriKind.Absolute))
                {
                    c1FGRMS_SmluvniVztahy.SetCellStyle(row, col, c1FGRMS_SmluvniVztahy.Styles["link"]);
                }
            }
        }

        private bool isRegSmluvInGridMandatory()
        {
            // Returns false and shows one error when any data row has an empty or whitespace
            // registry link or signing date, and then sets chybovaHlaskaZobrazena. With no data
            // rows it returns true and shows nothing. Because a Výzisk or In-house row holds
            // "nezadává se", its link counts as filled.
            bool result = true;
            int col = c1FGRMS_SmluvniVztahy.Cols["registr_smluv"].Index;
            for (int i = 1; i < c1FGRMS_SmluvniVztahy.Rows.Count; i++)
            {
                if(string.IsNullOrWhiteSpace(c1FGRMS_SmluvniVztahy[i, col].ToString()))
                {
                    result = false;
                    break;
                }
                else if(string.IsNullOrEmpty(c1FGRMS_SmluvniVztahy[i, col].ToString()))
                {
                    result = false;
                    break;
                }
            }

            // The signing date is read as text through ToString and checked the same way. This
            // loop runs even after the link check has failed, but the message is shown only once.
            col = c1FGRMS_SmluvniVztahy.Cols["datum_podpisu"].Index;
            for (int i = 1; i < c1FGRMS_SmluvniVztahy.Rows.Count; i++)
            {
                if (string.IsNullOrWhiteSpace(c1FGRMS_SmluvniVztahy[i, col].ToString()))
                {
                    result = false;
                    break;
                }
                else if(string.IsNullOrEmpty(c1FGRMS_SmluvniVztahy[i, col].ToString()))
                {
                    result = false;
                    break;
                }
            }

            if(!result)
            {
                chybovaHlaskaZobrazena = true;
                MessageBox.Show("Datum podpisu a odkaz na registr smluv u smluvních vztahů je povinné pole.", "Aspe",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }
    }
}
