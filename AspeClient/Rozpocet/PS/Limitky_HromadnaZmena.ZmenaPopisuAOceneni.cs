/*
 * Validates numeric typing in c1TrueDBGrid1 and runs two bulk edits on the rows whose rozlis
 * values are in vybranePKV: a new nazev_novy text, or a new zmena_joc price from the
 * Limitky_OceneniDZ dialog. Each parent row in the nazev1 table owns child rows in nazev2 that
 * share its rozlis value. Only children whose kod is in vybranePRHromadne are affected. When a
 * parent has both picked and unpicked children, it is split: a copy keeps the old rozlis and the
 * unpicked children, and the original row gets a fresh rozlisKod, the picked children and the
 * matching part of each dtNahrazenePKV kody_PR list. The edit is then written to that original
 * row. Rows to drop from and add to the selection are collected in hromadnaSmazPKV and
 * hromadnaPridejPKV and applied only after the loop over vybranePKV ends, while hromadnaZmena
 * stays true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using AspeServer.Interface;
using AspeClient.Tools;
using C1.Win.C1TrueDBGrid;
using Crownwood.Magic.Menus;
using UtilityLibrary;

namespace AspeClient.Rozpocet.PS
{
    public partial class Limitky_HromadnaZmena : AspeBaseForm
    {
        /// <summary>
        /// Checks a cell edit before it is committed. Blank numeric cells become 0. Text that does
        /// not parse as a decimal is rejected only in the procento and zmena_joc columns, with a
        /// message and e.Cancel. Any accepted value is stored without spaces.
        /// </summary>
        private void c1TrueDBGrid1_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            // nazev_novy holds free text, so it skips every numeric rule below.
            if (this.c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == this.c1TrueDBGrid1.Splits[0].DisplayColumns["nazev_novy"])
                return;

            // A blank numeric cell is stored as 0 and returns at once, so it never reaches the
            // parse or the space stripping.
            if (this.c1TrueDBGrid1.Columns[e.ColIndex].Value.ToString().Trim() == "")
            {
                this.c1TrueDBGrid1.Columns[e.ColIndex].Value = 0;
                return;
            }

            // The parsed value is thrown away; the call only tests whether the text converts.
            // Spaces are removed first, so grouped input such as "1 250,5" is judged as "1250,5"
            // under the current culture.
            try
            {
                Convert.ToDecimal(this.c1TrueDBGrid1.Columns[e.ColIndex].Value.ToString().Replace(" ", ""));
            }
            catch
            {
                // Only procento and zmena_joc refuse bad input. In any other column a failed parse
                // falls out of the catch, and the space-stripped text is still stored below.
                if (this.c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == this.c1TrueDBGrid1.Splits[0].DisplayColumns["procento"])
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strHromZmenaLimNeplatneProc"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    e.Cancel = true;
                    return;
                }

                else if (this.c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == this.c1TrueDBGrid1.Splits[0].DisplayColumns["zmena_joc"])
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strHromZmenaLimNeplatneJC"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    e.Cancel = true;
                    return;
                }
            }
            // Reached after a good parse, or after a failed one in a column that does not reject.
            // For example, "1 250,5" is written back as "1250,5".
            this.c1TrueDBGrid1.Columns[e.ColIndex].Value = this.c1TrueDBGrid1.Columns[e.ColIndex].Value.ToString().Replace(" ", "");
        }

        /// <summary>
        /// Filters keystrokes so that numeric columns accept only digits, comma, minus and control
        /// keys. The column is taken from the colIndex field, not from the event, so this relies on
        /// colIndex following the current cell.
        /// </summary>
        private void c1TrueDBGrid1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.c1TrueDBGrid1.Splits[0].DisplayColumns[this.colIndex] == this.c1TrueDBGrid1.Splits[0].DisplayColumns["nazev_novy"])
                return;

            // Other characters are swallowed with e.Handled. While the grid's filter bar is active
            // every key passes, so filter text can be typed freely.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != '-') && !this.c1TrueDBGrid1.FilterActive)
                e.Handled = true;
        }

        /// <summary>
        /// Applies the text from frmHromadnaZmenaPopisu to every picked parent row whose typ_zadani
        /// is not 1 or 2, splitting partly picked parents first. Nothing happens unless both
        /// selections are non-empty and the dialog returns OK.
        /// </summary>
        private void bZmenaPopis_Click(object sender, EventArgs e)
        {
            // With no picked parent rows or no picked child rows there is nothing to edit, so the
            // dialog is not even shown.
            if (this.vybranePKV.Count == 0 || this.vybranePRHromadne.Count == 0)
                return;

            frmHromadnaZmenaPopisu hzp = new frmHromadnaZmenaPopisu();
            if (hzp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // hromadnaZmena stays true for the whole bulk pass and is reset only after the
                // selection lists are updated at the end. The two pending lists start empty so
                // that nothing from an earlier run is replayed.
                this.hromadnaZmena = true;
                this.hromadnaSmazPKV.Clear();
                this.hromadnaPridejPKV.Clear();
                Boolean VyberPKV = false;
                DataRow dr_pkv = null;
                Boolean nalezeno = false;

                // vybranePKV itself is not changed inside this loop. Every removal and addition
                // goes through hromadnaSmazPKV and hromadnaPridejPKV and is applied afterwards.
                foreach (int polozkaRozpisuKod in this.vybranePKV)
                {
                    nalezeno = false;
                    // Walks the grid by row index up to the nazev1 row count and stops at the
                    // first blank rozlis. A code counts only if its row is reached through the
                    // grid before that point.
                    for (int i = 0; i < this.ds_grid1.Tables[nazev1].Rows.Count; i++)
                    {
                        if (((Object)this.c1TrueDBGrid1[i, "rozlis"]).ToString() == "")
                            break;

                        if ((Int32)((Object)this.c1TrueDBGrid1[i, "rozlis"]) == polozkaRozpisuKod)
                        {
                            // A matching row with typ_zadani 1 or 2 leaves the scan with nalezeno
                            // still false, so this action never touches such rows.
                            if ((Int32)((Object)this.c1TrueDBGrid1[i, "typ_zadani"]) == 1 || (Int32)((Object)this.c1TrueDBGrid1[i, "typ_zadani"]) == 2)
                                break;

                            nalezeno = true;
                            break;
                        }
                    }
                    if (nalezeno == true)
                    {
                        // kodyPRpamet collects the picked child kods of this one parent. VyberPKV
                        // becomes true if at least one child is not picked, which marks the parent
                        // as partly picked.
                        VyberPKV = false;
                        this.kodyPRpamet.Clear();
                        // dr is the first nazev1 row with this rozlis, the row that will receive
                        // the new text.
                        DataRow dr = this.ds_grid1.Tables[nazev1].Select("rozlis = " + polozkaRozpisuKod)[0];
                        foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + polozkaRozpisuKod))
                        {
                            if (this.vybranePRHromadne.Contains((Int32)drPR["kod"]) == false)
                                VyberPKV = true;
                            else
                                this.kodyPRpamet.Add((Int32)drPR["kod"]);
                        }
                        
                        // A parent none of whose children are picked is left alone, even though
                        // its rozlis is in vybranePKV.
                        if (this.kodyPRpamet.Count != 0)
                        {
                            // Split case. The copy built here keeps the old rozlis and the
                            // unpicked children. dr is then re-keyed and keeps only the picked
                            // ones.
                            if (VyberPKV == true)
                            {
                                DataRow novyPKV = this.ds_grid1.Tables[nazev1].NewRow();
                                novyPKV["vybrano"] = false;
                                // The ternary binds to the whole && chain, so check is false only
                                // when k_mj, p_pkv_novy and k_dod_novy are each DBNull or -2, joc
                                // equals zmena_joc, and kodPolozky is set. Any other state gives
                                // true. Example: joc 100 with zmena_joc 100, all three keys -2 and
                                // kodPolozky present gives false.
                                novyPKV["check"] = (dr["k_mj"] == System.DBNull.Value || (Int32)dr["k_mj"] == -2) &&
                                                    (dr["p_pkv_novy"] == System.DBNull.Value || (Int32)dr["p_pkv_novy"] == -2) &&
                                                    (dr["k_dod_novy"] == System.DBNull.Value || (Int32)dr["k_dod_novy"] == -2) &&
                                                    (Decimal)dr["joc"] == (Decimal)dr["zmena_joc"] && dr["kodPolozky"] != System.DBNull.Value ? false : true;
                                novyPKV["znacka"] = dr["znacka"];
                                novyPKV["znacka_pkv"] = dr["znacka_pkv"];
                                novyPKV["znacka_pkv_novy"] = dr["znacka_pkv_novy"];
                                novyPKV["nazev"] = dr["nazev"];
                                novyPKV["nazev_novy"] = dr["nazev_novy"];
                                novyPKV["mnozstvi"] = dr["mnozstvi"];
                                novyPKV["joc_puv"] = dr["joc_puv"];
                                novyPKV["joc"] = dr["joc"];
                                novyPKV["procento"] = dr["procento"];
                                novyPKV["zmena_joc"] = dr["zmena_joc"];
                                novyPKV["kalk_cena"] = dr["kalk_cena"];
                                novyPKV["mj"] = dr["mj"];
                                novyPKV["mj_novy"] = dr["mj_novy"];
                                novyPKV["procento_ceny"] = dr["procento_ceny"];
                                novyPKV["dodavatel"] = dr["dodavatel"];
                                novyPKV["dodavatel_novy"] = dr["dodavatel_novy"];
                                novyPKV["k_dodavatel"] = dr["k_dodavatel"];
                                novyPKV["dodavatel_zmena"] = dr["dodavatel_zmena"];
                                novyPKV["p_znacka"] = dr["p_znacka"];
                                novyPKV["p_nazev"] = dr["p_nazev"];
                                novyPKV["p_pkv"] = dr["p_pkv"];
                                novyPKV["p_pkv_novy"] = dr["p_pkv_novy"];
                                novyPKV["p_mj"] = dr["p_mj"];
                                novyPKV["k_mj"] = dr["k_mj"];
                                novyPKV["mj_zmena"] = dr["mj_zmena"];
                                novyPKV["k_dod_novy"] = dr["k_dod_novy"];
                                novyPKV["nazev_zmena"] = dr["nazev_zmena"];
                                novyPKV["rozlis"] = dr["rozlis"];
                                novyPKV["kodPolozky"] = dr["kodPolozky"];
                                novyPKV["typ_zadani"] = dr["typ_zadani"];
                                // InsertAt at dr's current index puts the copy just before dr,
                                // which moves dr down one place. That is why dr's index is looked
                                // up again later instead of being kept in a variable.
                                this.ds_grid1.Tables[nazev1].Rows.InsertAt(novyPKV, this.ds_grid1.Tables[nazev1].Rows.IndexOf(dr));

                                // The old rozlis now belongs to the unpicked copy, so it is queued
                                // to leave vybranePKV once the loop is over.
                                if (this.vybranePKV.Contains(dr["rozlis"]))
                                    this.hromadnaSmazPKV.Add(dr["rozlis"]);

                                // rozlisKod is the shared counter for new keys. Incrementing it
                                // before use gives dr a value no earlier split in this form has
                                // used, and the same value keys the new dtNahrazenePKV rows and
                                // the re-keyed children below.
                                this.rozlisKod = this.rozlisKod + 1;
                                dr["rozlis"] = this.rozlisKod;
                                dr["vybrano"] = true;

                                #region Nahrazené skladby

                                Boolean vyber = false;
                                ArrayList kody = new ArrayList();
                                List<DataRow> lstNovePKV = new List<DataRow>();
                                List<DataRow> lstSmazPKV = new List<DataRow>();
                                // dtNahrazenePKV rows keyed by the old code carry kody_PR lists of
                                // child kods. The picked kods are moved out of those lists into
                                // new rows keyed by the new rozlisKod. Select is run again on
                                // every pass, and rows are added and removed only after the loop,
                                // so the indexes into the result do not shift while it is walked.
                                for (int cur = 0; cur < dtNahrazenePKV.Select("kodPKV = " + polozkaRozpisuKod).Length; cur++)
                                {
                                    dr_pkv = dtNahrazenePKV.Select("kodPKV = " + polozkaRozpisuKod)[cur];
                                    vyber = false;
                                    kody.Clear();

                                    foreach (int kodPR in this.kodyPRpamet)
                                    {
                                        // The kod is removed from the old row's list, which is
                                        // changed in place, and kept in kody for the new row.
                                        // vyber records that this old row gave up at least one
                                        // kod.
                                        if (((ArrayList)dr_pkv["kody_PR"]).Contains(kodPR))
                                        {
                                            ((ArrayList)dr_pkv["kody_PR"]).Remove(kodPR);
                                            kody.Add(kodPR);
                                            vyber = true;
                                        }
                                    }
                                    if (vyber)
                                    {
                                        DataRow drNahradni = dtNahrazenePKV.NewRow();
                                        drNahradni["kodPKV"] = rozlisKod;
                                        drNahradni["text"] = dr_pkv["text"];
                                        drNahradni["znacka"] = dr_pkv["znacka"];
                                        drNahradni["nazev"] = dr_pkv["nazev"];
                                        drNahradni["znacka_pkv"] = dr_pkv["znacka_pkv"];
                                        drNahradni["joc_puv"] = dr_pkv["joc_puv"];
                                        drNahradni["joc"] = dr_pkv["joc"];
                                        drNahradni["kalk_cena"] = dr_pkv["kalk_cena"];
                                        drNahradni["mj"] = dr_pkv["mj"];
                                        drNahradni["procento_ceny"] = dr_pkv["procento_ceny"];
                                        drNahradni["dodavatel"] = dr_pkv["dodavatel"];
                                        drNahradni["k_dodavatel"] = dr_pkv["k_dodavatel"];
                                        drNahradni["p_pkv"] = dr_pkv["p_pkv"];
                                        drNahradni["p_mj"] = dr_pkv["p_mj"];
                                        drNahradni["p_nazev"] = dr_pkv["p_nazev"];
                                        drNahradni["kodPolozky"] = dr_pkv["kodPolozky"];

                                        // kody is cleared and reused for the next old row, so each
                                        // new row receives its own copy. A shared reference would
                                        // leave every new row holding the last list.
                                        drNahradni["kody_PR"] = kody.Clone();
                                        lstNovePKV.Add(drNahradni);

                                        // An old row whose list was emptied has no children left
                                        // under the old code and is queued for removal.
                                        if (((ArrayList)dr_pkv["kody_PR"]).Count == 0)
                                            lstSmazPKV.Add(dr_pkv);
                                    }
                                }

                                foreach (DataRow row in lstNovePKV)
                                {
                                    dtNahrazenePKV.Rows.Add(row);
                                }
                                foreach (DataRow row in lstSmazPKV)
                                {
                                    dtNahrazenePKV.Rows.Remove(row);
                                } 

                                #endregion

                                // The new key is queued so that it and its picked children join
                                // the selection after the loop.
                                this.hromadnaPridejPKV.Add(rozlisKod);

                                // Only the picked children move to the new key. Unpicked ones keep
                                // the old rozlis and so stay with the inserted copy.
                                foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + polozkaRozpisuKod))
                                {
                                    if (this.vybranePRHromadne.Contains((Int32)drPR["kod"]))
                                    {
                                        drPR["rozlis"] = this.rozlisKod;
                                    }
                                }
                                
                                // The copy's quantity is rebuilt as the sum over the children
                                // still under the old key. For example, if children with 2 and 3
                                // moved and one with 4 stayed, the copy gets 4 and dr later gets
                                // 5.
                                novyPKV["mnozstvi"] = 0;
                                foreach (DataRow drPR in ds_grid1.Tables[nazev2].Select("rozlis = " + (Int32)novyPKV["rozlis"]))
                                {
                                    novyPKV["mnozstvi"] = (Decimal)novyPKV["mnozstvi"] + (Decimal)drPR["mnozstvi"];
                                }
                            }

                            // Reached both after a split and when every child was picked. In the
                            // second case dr keeps its rozlis and only its fields change.
                            dr["nazev_novy"] = hzp.Hodnota;
                            dr["nazev_zmena"] = true;
                            dr["check"] = true;
                            // dr's quantity is summed again from the children that now carry its
                            // rozlis, which after a split are only the picked ones.
                            dr["mnozstvi"] = 0;
                            foreach (DataRow drPR in ds_grid1.Tables[nazev2].Select("rozlis = " + (Int32)dr["rozlis"]))
                            {
                                dr["mnozstvi"] = (Decimal)dr["mnozstvi"] + (Decimal)drPR["mnozstvi"];
                            }
                            // The flag is cleared before each call. dr's index is looked up afresh
                            // because the InsertAt above moved it.
                            this.slouceniNaRadkuGridu = false;
                            SlouceniStejnychRadku(this.ds_grid1.Tables[nazev1].Rows.IndexOf(dr));
                        }
                    }
                }

                // Runs after the main loop so that vybranePKV is not changed while being
                // enumerated. Each old code is dropped, together with the kods of the children
                // that still carry it.
                foreach (int rozlisKodSmaz in this.hromadnaSmazPKV)
                {
                    this.vybranePKV.Remove(rozlisKodSmaz);
                    foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKodSmaz))
                    {
                        this.vybranePRHromadne.Remove((Int32)drPR["kod"]);
                    }
                }
                // Each new key is added once, and its children's kods are added to
                // vybranePRHromadne unless already present, so both sets point at the edited rows.
                foreach (int rozlisKodPridat in hromadnaPridejPKV)
                {
                    if (this.vybranePKV.Contains(rozlisKodPridat) == false)
                    {
                        this.vybranePKV.Add(rozlisKodPridat);
                        foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKodPridat))
                        {
                            if(this.vybranePRHromadne.Contains((Int32)drPR["kod"]) == false)
                                this.vybranePRHromadne.Add((Int32)drPR["kod"]);
                        }
                    }
                }
                // The pending lists are emptied and the bulk flag is cleared only after the
                // selection is consistent again.
                this.hromadnaSmazPKV.Clear();
                this.hromadnaPridejPKV.Clear();
                this.hromadnaZmena = false;
            }
        }

        /// <summary>
        /// Sends the picked child kods to Limitky_OceneniDZ, then writes each returned jc into
        /// zmena_joc of the matching parent row and derives procento from it. Partly picked parents
        /// are split the same way as in the name change.
        /// </summary>
        private void bOceneniPodleDZ_Click(object sender, EventArgs e)
        {
            if (this.vybranePKV.Count == 0 || this.vybranePRHromadne.Count == 0)
                return;

            Boolean VyberPKV = false;
            // Request table passed to the dialog: one row per picked child, with its kod in
            // k_limitka and its parent's rozlis.
            DataTable dtOceneniDZ = new DataTable();
            dtOceneniDZ.Columns.Add("k_limitka", typeof(Int32));
            dtOceneniDZ.Columns.Add("rozlis", typeof(Int32));
            foreach (int polozkaRozpisuKod in this.vybranePKV)
            {
                for (int i = 0; i < this.ds_grid1.Tables[nazev1].Rows.Count; i++)
                {
                    if (((Object)this.c1TrueDBGrid1[i, "rozlis"]).ToString() == "")
                        break;

                    if ((Int32)((Object)this.c1TrueDBGrid1[i, "rozlis"]) == polozkaRozpisuKod)
                    {
                        VyberPKV = true;
                        break;
                    }
                }
                if (VyberPKV == true)
                {
                    foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + polozkaRozpisuKod))
                    {
                        if (this.vybranePRHromadne.Contains((Int32)drPR["kod"]))
                        {
                            DataRow drOceneniDZ = dtOceneniDZ.NewRow();
                            drOceneniDZ["k_limitka"] = (Int32)drPR["kod"];
                            drOceneniDZ["rozlis"] = polozkaRozpisuKod;

                            dtOceneniDZ.Rows.Add(drOceneniDZ);
                        }
                    }
                }
            }

            // If no picked child was collected the dialog is not opened.
            if(dtOceneniDZ.Rows.Count == 0)
                return;

            // akt_var and the request table go to the dialog. After OK its _dtOcenenePolKalk table
            // is read, matched to parent rows by rozlis.
            Limitky_OceneniDZ oceneniDZ = new Limitky_OceneniDZ(this.akt_var, dtOceneniDZ);
            if (oceneniDZ.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.hromadnaZmena = true;
                this.hromadnaSmazPKV.Clear();
                this.hromadnaPridejPKV.Clear();
                Boolean nalezeno = false;
                DataRow dr_pkv = null;
                Decimal jc = 0;

                foreach (int polozkaRozpisuKod in this.vybranePKV)
                {
                    // A null result table stops the loop at once. The bookkeeping below then runs
                    // on empty pending lists.
                    if (oceneniDZ._dtOcenenePolKalk == null)
                        break;

                    // Only the first result row for a rozlis is used. A parent with no result row,
                    // or with a DBNull jc, is skipped.
                    if (oceneniDZ._dtOcenenePolKalk.Select("rozlis = " + polozkaRozpisuKod).Length != 0)
                    {
                        DataRow drOceneniDZ = oceneniDZ._dtOcenenePolKalk.Select("rozlis = " + polozkaRozpisuKod)[0];
                        
                        if (drOceneniDZ["jc"] != System.DBNull.Value)
                        {
                            // jc is parsed from its string form under the current culture. If
                            // parsing fails TryParse sets jc to 0, and that 0 is written into
                            // zmena_joc.
                            Decimal.TryParse(drOceneniDZ["jc"].ToString(), out jc);
                            nalezeno = false;
                            for (int i = 0; i < this.ds_grid1.Tables[nazev1].Rows.Count; i++)
                            {
                                if (((Object)this.c1TrueDBGrid1[i, "rozlis"]).ToString() == "")
                                    break;

                                if ((Int32)((Object)this.c1TrueDBGrid1[i, "rozlis"]) == polozkaRozpisuKod)
                                {
                                    nalezeno = true;
                                    break;
                                }
                            }

                            // Unlike the name change, this scan has no typ_zadani test, so rows
                            // with typ_zadani 1 or 2 are priced too.
                            if (nalezeno == true)
                            {
                                VyberPKV = false;
                                this.kodyPRpamet.Clear();
                                DataRow dr = this.ds_grid1.Tables[nazev1].Select("rozlis = " + polozkaRozpisuKod)[0];
                                foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + polozkaRozpisuKod))
                                {
                                    if (this.vybranePRHromadne.Contains((Int32)drPR["kod"]) == false)
                                        VyberPKV = true;
                                    else
                                        this.kodyPRpamet.Add((Int32)drPR["kod"]);
                                }

                                if (this.kodyPRpamet.Count != 0)
                                {
                                    if (VyberPKV == true)
                                    {
                                        // Same split as in the name change: the copy keeps the old
                                        // rozlis and unpicked children, and dr is re-keyed for the
                                        // picked ones.
                                        DataRow novyPKV = this.ds_grid1.Tables[nazev1].NewRow();
                                        novyPKV["vybrano"] = false;
                                        novyPKV["check"] = (dr["k_mj"] == System.DBNull.Value || (Int32)dr["k_mj"] == -2) &&
                                                            (dr["p_pkv_novy"] == System.DBNull.Value || (Int32)dr["p_pkv_novy"] == -2) &&
                                                            (dr["k_dod_novy"] == System.DBNull.Value || (Int32)dr["k_dod_novy"] == -2) &&
                                                            (Decimal)dr["joc"] == (Decimal)dr["zmena_joc"] && dr["kodPolozky"] != System.DBNull.Value ? false : true;
                                        novyPKV["znacka"] = dr["znacka"];
                                        novyPKV["znacka_pkv"] = dr["znacka_pkv"];
                                        novyPKV["znacka_pkv_novy"] = dr["znacka_pkv_novy"];
                                        novyPKV["nazev"] = dr["nazev"];
                                        novyPKV["nazev_novy"] = dr["nazev_novy"];
                                        novyPKV["mnozstvi"] = dr["mnozstvi"];
                                        novyPKV["joc_puv"] = dr["joc_puv"];
                                        novyPKV["joc"] = dr["joc"];
                                        novyPKV["procento"] = dr["procento"];
                                        novyPKV["zmena_joc"] = dr["zmena_joc"];
                                        novyPKV["kalk_cena"] = dr["kalk_cena"];
                                        novyPKV["mj"] = dr["mj"];
                                        novyPKV["mj_novy"] = dr["mj_novy"];
                                        novyPKV["procento_ceny"] = dr["procento_ceny"];
                                        novyPKV["dodavatel"] = dr["dodavatel"];
                                        novyPKV["dodavatel_novy"] = dr["dodavatel_novy"];
                                        novyPKV["k_dodavatel"] = dr["k_dodavatel"];
                                        novyPKV["dodavatel_zmena"] = dr["dodavatel_zmena"];
                                        novyPKV["p_znacka"] = dr["p_znacka"];
                                        novyPKV["p_pkv"] = dr["p_pkv"];
                                        novyPKV["p_pkv_novy"] = dr["p_pkv_novy"];
                                        novyPKV["p_mj"] = dr["p_mj"];
                                        novyPKV["k_mj"] = dr["k_mj"];
                                        novyPKV["mj_zmena"] = dr["mj_zmena"];
                                        novyPKV["k_dod_novy"] = dr["k_dod_novy"];
                                        novyPKV["p_nazev"] = dr["p_nazev"];
                                        novyPKV["nazev_zmena"] = dr["nazev_zmena"];
                                        novyPKV["rozlis"] = dr["rozlis"];
                                        novyPKV["kodPolozky"] = dr["kodPolozky"];
                                        novyPKV["typ_zadani"] = dr["typ_zadani"];
                                        this.ds_grid1.Tables[nazev1].Rows.InsertAt(novyPKV, this.ds_grid1.Tables[nazev1].Rows.IndexOf(dr));

                                        if (this.vybranePKV.Contains(dr["rozlis"]))
                                            this.hromadnaSmazPKV.Add(dr["rozlis"]);

                                        this.rozlisKod = this.rozlisKod + 1;
                                        dr["rozlis"] = this.rozlisKod;
                                        dr["vybrano"] = true;

                                        #region Nahrazené skladby

                                        Boolean vyber = false;
                                        ArrayList kody = new ArrayList();
                                        List<DataRow> lstNovePKV = new List<DataRow>();
                                        List<DataRow> lstSmazPKV = new List<DataRow>();
                                        for (int cur = 0; cur < dtNahrazenePKV.Select("kodPKV = " + polozkaRozpisuKod).Length; cur++)
                                        {
                                            dr_pkv = dtNahrazenePKV.Select("kodPKV = " + polozkaRozpisuKod)[cur];
                                            vyber = false;
                                            kody.Clear();

                                            foreach (int kodPR in this.kodyPRpamet)
                                            {
                                                if (((ArrayList)dr_pkv["kody_PR"]).Contains(kodPR))
                                                {
                                                    ((ArrayList)dr_pkv["kody_PR"]).Remove(kodPR);
                                                    kody.Add(kodPR);
                                                    vyber = true;
                                                }
                                            }
                                            if (vyber)
                                            {
                                                DataRow drNahradni = dtNahrazenePKV.NewRow();
                                                drNahradni["kodPKV"] = rozlisKod;
                                                drNahradni["text"] = dr_pkv["text"];
                                                drNahradni["znacka"] = dr_pkv["znacka"];
                                                drNahradni["nazev"] = dr_pkv["nazev"];
                                                drNahradni["znacka_pkv"] = dr_pkv["znacka_pkv"];
                                                drNahradni["joc_puv"] = dr_pkv["joc_puv"];
                                                drNahradni["joc"] = dr_pkv["joc"];
                                                drNahradni["kalk_cena"] = dr_pkv["kalk_cena"];
                                                drNahradni["mj"] = dr_pkv["mj"];
                                                drNahradni["procento_ceny"] = dr_pkv["procento_ceny"];
                                                drNahradni["dodavatel"] = dr_pkv["dodavatel"];
                                                drNahradni["k_dodavatel"] = dr_pkv["k_dodavatel"];
                                                drNahradni["p_pkv"] = dr_pkv["p_pkv"];
                                                drNahradni["p_mj"] = dr_pkv["p_mj"];
                                                drNahradni["p_nazev"] = dr_pkv["p_nazev"];
                                                drNahradni["kodPolozky"] = dr_pkv["kodPolozky"];

                                                drNahradni["kody_PR"] = kody.Clone();
                                                lstNovePKV.Add(drNahradni);

                                                if (((ArrayList)dr_pkv["kody_PR"]).Count == 0)
                                                    lstSmazPKV.Add(dr_pkv);
                                            }
                                        }

                                        foreach (DataRow row in lstNovePKV)
                                        {
                                            dtNahrazenePKV.Rows.Add(row);
                                        }
                                        foreach (DataRow row in lstSmazPKV)
                                        {
                                            dtNahrazenePKV.Rows.Remove(row);
                                        }

                                        #endregion

                                        // The new key is queued so it joins vybranePKV after the
                                        // loop.
                                        this.hromadnaPridejPKV.Add(rozlisKod);

                                        foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + polozkaRozpisuKod))
                                        {
                                            if (this.vybranePRHromadne.Contains((Int32)drPR["kod"]))
                                            {
                                                drPR["rozlis"] = this.rozlisKod;
                                            }
                                        }

                                        novyPKV["mnozstvi"] = 0;
                                        foreach (DataRow drPR in ds_grid1.Tables[nazev2].Select("rozlis = " + (Int32)novyPKV["rozlis"]))
                                        {
                                            novyPKV["mnozstvi"] = (Decimal)novyPKV["mnozstvi"] + (Decimal)drPR["mnozstvi"];
                                        }
                                    }

                                    // The price is written to dr whether it was split or every
                                    // child was picked.
                                    dr["zmena_joc"] = jc;
                                    // procento is the change against joc in percent. Example: joc
                                    // 200 and jc 250 give 250 / (200 / 100) - 100 = 25; jc 150
                                    // gives -25.
                                    if ((Decimal)dr["joc"] != 0)
                                        dr["procento"] = (Decimal)dr["zmena_joc"] / ((Decimal)dr["joc"] / 100) - 100;
                                    else
                                    {
                                        // A joc of 0 would divide by zero, so procento is left
                                        // unchanged and dr's rozlis is recorded in
                                        // maskujProcentoNaRadku instead.
                                        this.maskujProcentoNaRadku.Add((Int32)dr["rozlis"]);
                                        for (int i = 0; i < this.ds_grid1.Tables[nazev1].Rows.Count; i++)
                                        {
                                            if (((Object)this.c1TrueDBGrid1[i, "rozlis"]).ToString() == "")
                                                break;

                                            // Finds the grid row with vybrano true and dr's rozlis
                                            // and refetches only its Procento cell, so the grid
                                            // shows that cell again.
                                            if ((Boolean)((Object)this.c1TrueDBGrid1[i, "vybrano"]) == true && (Int32)((Object)this.c1TrueDBGrid1[i, "rozlis"]) == (Int32)dr["rozlis"])
                                            {
                                                this.c1TrueDBGrid1.Columns["Procento"].RefetchCell(i);
                                                break;
                                            }
                                        }
                                    }
                                    // dr is flagged in check after every price change, and its
                                    // quantity is then summed again from the children under its
                                    // current rozlis.
                                    dr["check"] = true;
                                    dr["mnozstvi"] = 0;
                                    foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + (Int32)dr["rozlis"]))
                                    {
                                        dr["mnozstvi"] = (Decimal)dr["mnozstvi"] + (Decimal)drPR["mnozstvi"];
                                    }
                                    // As in the name change, the flag is cleared and dr's index is
                                    // looked up afresh, because the split may have moved dr.
                                    this.slouceniNaRadkuGridu = false;
                                    SlouceniStejnychRadku(this.ds_grid1.Tables[nazev1].Rows.IndexOf(dr));
                                }
                            }
                        }
                    }
                }

                // Same deferred selection update as in the name change. Old codes are dropped with
                // their children's kods, then new keys and their children are added once.
                foreach (int rozlisKodSmaz in this.hromadnaSmazPKV)
                {
                    this.vybranePKV.Remove(rozlisKodSmaz);
                    foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKodSmaz))
                    {
                        this.vybranePRHromadne.Remove((Int32)drPR["kod"]);
                    }
                }
                foreach (int rozlisKodPridat in hromadnaPridejPKV)
                {
                    if (this.vybranePKV.Contains(rozlisKodPridat) == false)
                    {
                        this.vybranePKV.Add(rozlisKodPridat);
                        foreach (DataRow drPR in this.ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKodPridat))
                        {
                            if (this.vybranePRHromadne.Contains((Int32)drPR["kod"]) == false)
                                this.vybranePRHromadne.Add((Int32)drPR["kod"]);
                        }
                    }
                }
                this.hromadnaSmazPKV.Clear();
                this.hromadnaPridejPKV.Clear();
                this.hromadnaZmena = false;
            }
        }

        /// <summary>
        /// Standard form disposal: releases the designer components container when disposing, then
        /// lets the base form clean up.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null)
               components.Dispose();
            base.Dispose( disposing );
        }
    }
}
