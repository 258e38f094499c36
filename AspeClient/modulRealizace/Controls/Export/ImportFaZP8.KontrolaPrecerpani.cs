/*
 * Checks whether the invoice items selected for import would exceed their budgeted or performed
 * quantities, and runs the grid and wizard events of this form. LogPrecerpaniPolozek copies each
 * protocol's selection down to its item rows and sums the selected quantities per item and
 * amendment pair. It compares those sums with figures from the realization module and returns log
 * lines, together with a dsProTisk table of the offending items. NejsouPrirInvestory and
 * JeCoImportovat check the selection in f_faktury. The grid handlers keep the selection flag and
 * the replacement partners, objects and types in fg and fg_polozky in step with the dsFaktury rows
 * that the check reads.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportFaZP8 : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Returns an empty list when no hard limit is exceeded; otherwise the first entry is the
        /// header text and each further entry describes one overrun. Each call rebuilds dsProTisk
        /// from scratch and resets dsObjektovaStruktura, so both reflect only the latest call.
        /// </summary>
        private ArrayList LogPrecerpaniPolozek()
        {
            // The shared object structure supplies item keys and names for the log whenever
            // dtZalohaKlicu has no key for an item.
            this.dsObjektovaStruktura = this.SpolecneFunkce._dsVsechnyObjekty;
            // nastaveni Vyberu na polozce na hodnotu výběru na řádcích zížkových protokolů
            if (!this.dsFaktury.Tables["z_polozky"].Columns.Contains("vyber"))
            {
                this.dsFaktury.Tables["z_polozky"].Columns.Add("vyber", System.Type.GetType("System.Boolean"));
            }
            // Each protocol's selection is pushed to all items whose k_zjist_protokol equals the
            // protocol kod, so here items follow their protocol and are never selected on their
            // own.
            foreach (DataRow rw in this.dsFaktury.Tables["z_zjist_prot"].Rows)
            {
                DataRow[] rs = this.dsFaktury.Tables["z_polozky"].Select("k_zjist_protokol = " + rw["kod"]);
                foreach (DataRow rw1 in rs)
                {
                    rw1["vyber"] = rw["vyber"];
                }
            }

            ArrayList alLog = new ArrayList();

            // The first row of dtUdajeVarianta must exist; its cerpani_dodatku value is what is
            // passed to the server query as the variant code.
            int kod_varianty = GlobalObj.VratJakoIntIDBnull(this.dtUdajeVarianta.Rows[0]["cerpani_dodatku"]);

            // dataset pro tisk
            this.dsProTisk = new DataSet();
            // Polozky gets one row per (kod, id_dod) pair that broke a hard limit; id_dod stays
            // null for items without an amendment, and jeDod records which case applies.
            this.dsProTisk.Tables.Add("Polozky");
            this.dsProTisk.Tables["Polozky"].Columns.Add("kod", typeof(Int32));
            this.dsProTisk.Tables["Polozky"].Columns.Add("id_dod", typeof(String));
            this.dsProTisk.Tables["Polozky"].Columns.Add("klic", typeof(String));
            this.dsProTisk.Tables["Polozky"].Columns.Add("nazev", typeof(String));
            this.dsProTisk.Tables["Polozky"].Columns.Add("mnozstvi", typeof(decimal));
            this.dsProTisk.Tables["Polozky"].Columns.Add("cerpano", typeof(decimal));
            this.dsProTisk.Tables["Polozky"].Columns.Add("provedeno", typeof(decimal));
            this.dsProTisk.Tables["Polozky"].Columns.Add("jeDod", typeof(Boolean));

            // Only selected items that carry k_polozky2 take part; each is identified by the pair
            // k_polozky2 and ID_dodatek.
            DataRow[] rws = this.dsFaktury.Tables["z_polozky"].Select("k_polozky2 not is null and vyber = true");
            foreach (DataRow rw in rws)
            {
                DataRow[] arwtID;
                // A null amendment needs an is null filter, because an equality test in a
                // DataTable filter does not match a null id_dod.
                if (rw["ID_dodatek"] == DBNull.Value)
                {
                    arwtID = this.dsProTisk.Tables["Polozky"].Select("kod = " + rw["k_polozky2"] + " and id_dod is null");
                }
                else
                {
                    arwtID = this.dsProTisk.Tables["Polozky"].Select("kod = " + rw["k_polozky2"] + " and id_dod='" + rw["ID_dodatek"] + "'");
                }
                
                // A pair already in Polozky was logged by an earlier row and is skipped. Pairs
                // within limits are never stored, so they are evaluated again for each of their
                // rows, giving the same sums each time because the sums cover all rows of the
                // pair.
                if (arwtID.Length == 0)
                {
                    // Row 0 of the first result table must exist; it supplies mnozstvi, cerpano,
                    // mnozstvi_prov and provedeno for the pair, each read through
                    // VratJakoDecimalIDBnull below.
                    DataSet dsMnozstvi = _hlavni.modulRealizace.VratMnozstviRozpoctuACerpaniPolozky(kod_varianty, (int)rw["k_polozky2"], rw["ID_dodatek"], (Hashtable)null, false);
                    DataRow[] rwszalohy;

                    if (rw["ID_dodatek"] == DBNull.Value)
                    {
                        // These sums cover every selected row of the same pair, so the check sees
                        // the whole quantity this import brings for that item.
                        rwszalohy = this.dsFaktury.Tables["z_polozky"].Select("k_polozky2 = " + rw["k_polozky2"] + " and ID_dodatek is null and vyber = true");
                    }
                    else
                    {
                        rwszalohy = this.dsFaktury.Tables["z_polozky"].Select("k_polozky2 = " + rw["k_polozky2"] + " and ID_dodatek='" + rw["ID_dodatek"] + "' and vyber = true");
                    } 
                
                    decimal mnozstvi_faktury = 0;
                    decimal mnozstvi_prov = 0;
                    foreach (DataRow rwp in rwszalohy)
                    {
                        mnozstvi_faktury = mnozstvi_faktury + GlobalObj.VratJakoDecimalIDBnull(rwp["mnozstvi"]);
                        mnozstvi_prov = mnozstvi_prov + GlobalObj.VratJakoDecimalIDBnull(rwp["provedeno"]);
                    }
                    // Worked example: mnozstvi 100, cerpano 30 and selected invoice rows of 50 and
                    // 30 give 100 - 80 - 30 = -10, an overrun of 10. The performed side uses
                    // mnozstvi_prov and provedeno in the same way.
                    decimal mnozstvi_zbyvajici = GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["mnozstvi"]) - mnozstvi_faktury - GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["cerpano"]);
                    decimal prov_zbyvajici = GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["mnozstvi_prov"]) - mnozstvi_prov - GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["provedeno"]);

                    // A side fails only when its PovolitPrecerpani flag is false and its remainder
                    // is negative; a remainder of exactly 0 passes. If either side fails, the pair
                    // is logged and stored below; with both flags true nothing is ever logged.
                    if (!(this.PovolitPrecerpaniFakt || mnozstvi_zbyvajici >= 0) || (!(this.PovolitPrecerpaniProv  || prov_zbyvajici >= 0))) // pokud tvrdé omezení
                    {
                        Object oNewId = null;
                        String oNewIdt = String.Empty;
                        // The key comes from dtZalohaKlicu when it has a row for the item; any
                        // exception there, including no matching row, falls back to the type 15
                        // node in the object structure, which must then exist.
                        try
                        {
                            oNewId = this.dtZalohaKlicu.Select("kod =" + rw["k_polozky2"])[0]["klic"];
                            oNewIdt = oNewId.ToString().Trim();
                        }
                        catch
                        {
                            oNewIdt = this.dsObjektovaStruktura.Tables[0].Select("k_typ_uzlu = 15 and kod = " + rw["k_polozky2"])[0]["klic"].ToString().Trim();
                        }
                        this.dsFaktury.Tables["objekty"].Select("k_typ_uzlu = 15 and kod = " + rw["k_polozka"])[0]["klic"].ToString().Trim();
                        // The name always comes from the object structure, even when the key was
                        // found in dtZalohaKlicu.
                        String sNazev = this.dsObjektovaStruktura.Tables[0].Select("k_typ_uzlu = 15 and kod = " + rw["k_polozky2"])[0]["nazev"].ToString().Trim();

                        if (!PovolitPrecerpaniFakt && mnozstvi_zbyvajici < 0) // pokud tvrdé omezení na množství faktury a dojde k přečerpání
                        {
                            // The header is added only before the first overrun line, so a
                            // non-empty list always starts with it; the performed branch below
                            // keeps the same rule.
                            if (alLog.Count == 0)
                            {
                                alLog.Add(StringResource.GetString("strPrecerpaniFaZP"));
                            }

                            // Lines without an amendment use the budget wording; amendment lines
                            // also name the amendment id and use the amendment wording. The drawn
                            // figure shown is the previous cerpano plus this import, which is 110
                            // in the example above.
                            if (rw["ID_dodatek"] == DBNull.Value)
                            {
                                alLog.Add(StringResource.GetString("strPOlozka")+ " " +oNewIdt + " - [" + sNazev + "] " + StringResource.GetString("strRozpoctovano") + " " + (GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["mnozstvi"])).ToString().Trim() + ", " + StringResource.GetString("strCerpano") + " " + Convert.ToString(mnozstvi_faktury + GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["cerpano"])).Trim() + "\n");
                            }
                            else
                            {
                                alLog.Add(StringResource.GetString("strPOlozka")  +" " +oNewIdt + " - [" + sNazev + "] " + StringResource.GetString("strDodatek") + " [" + rw["ID_Dodatek"].ToString().Trim() + "] " + StringResource.GetString("strDodatkovano") + " " + (GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["mnozstvi"])).ToString().Trim() + ", " + StringResource.GetString("strCerpano") + " " + Convert.ToString(mnozstvi_faktury + GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["cerpano"])).Trim() +"\n"); 
                            }
                        }

                        // The performed check runs independently of the invoice check, so one pair
                        // can add two lines, one for each exceeded side.
                        if (!PovolitPrecerpaniProv && prov_zbyvajici < 0) // pokud tvrdé omezení na množství provedeno a dojde k přečerpání
                        {
                            if (alLog.Count == 0)
                            {                              
                                alLog.Add(StringResource.GetString("strPrecerpaniFaZP"));
                            }

                            if (rw["ID_dodatek"] == DBNull.Value)
                            {
                                alLog.Add(StringResource.GetString("strPOlozka")  +" " +oNewIdt + " - [" + sNazev + "] " + StringResource.GetString("strRozpoctovano") + " " + (GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["mnozstvi"])).ToString().Trim() + ", " + StringResource.GetString("strProvedeno") + " " + Convert.ToString(mnozstvi_prov + GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["provedeno"])).Trim() + "\n");
                            }
                            else
                            {
                                alLog.Add(StringResource.GetString("strPOlozka") + " " + oNewIdt + " - [" + sNazev + "] " + StringResource.GetString("strDodatek") + " [" + rw["ID_Dodatek"].ToString().Trim() + "] " + StringResource.GetString("strDodatkovano") + " " + (GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["mnozstvi"])).ToString().Trim() + ", " + StringResource.GetString("strProvedeno") + " " + Convert.ToString(mnozstvi_prov + GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["provedeno"])).Trim() + "\n");
                            }
                        }

                        // The print row keeps the unchanged mnozstvi next to the totals after
                        // import, which are the previous figures plus the selected amounts.
                        DataRow rwnew = this.dsProTisk.Tables["Polozky"].NewRow();
                        rwnew["kod"] = rw["k_polozky2"];
                        rwnew["klic"] = oNewIdt;
                        rwnew["nazev"] = sNazev;
                        if (rw["ID_dodatek"] == DBNull.Value)
                        {
                            rwnew["jeDod"] = false;
                        }
                        else
                        {
                            rwnew["id_dod"] = rw["ID_dodatek"];
                            rwnew["jeDod"] = true;
                        }
                        rwnew["mnozstvi"] = dsMnozstvi.Tables[0].Rows[0]["mnozstvi"];
                        rwnew["cerpano"] = GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["cerpano"]) + mnozstvi_faktury;
                        rwnew["provedeno"] = GlobalObj.VratJakoDecimalIDBnull(dsMnozstvi.Tables[0].Rows[0]["provedeno"]) + mnozstvi_prov;
                        // Tables[0] is Polozky, the only table created above; the new row makes
                        // the lookup at the top of the loop skip later rows of this pair.
                        this.dsProTisk.Tables[0].Rows.Add(rwnew);
                    }
                }

            }
            return alLog;
        }

        /// <summary>
        /// Returns true after showing a warning at the first invoice that would be imported without
        /// an investor; false means no such invoice was found.
        /// </summary>
        private bool NejsouPrirInvestory(DataSet ds)
        {
            foreach (DataRow rw in ds.Tables["f_faktury"].Rows)
            {
                // For an unselected invoice under association type 1 that points to an association
                // invoice (fa_sdruzeni = 1, kod equal to k_Fa_sdruzeni), the warning is shown when
                // that association invoice is selected and this member has no investor.
                if (!(rw["vyber"] is bool) && this.typSdruzeni == 1 && rw["k_Fa_sdruzeni"] is int)
                {
                    DataRow[] rws = ds.Tables["f_faktury"].Select(String.Format("fa_sdruzeni = 1 and kod = {0}", rw["k_Fa_sdruzeni"]));
                    foreach (DataRow rww in rws)
                    {

                        if (rw["k_investor"] == DBNull.Value && rww["vyber"] is bool && (bool)rww["vyber"])
                        {
                            System.Windows.Forms.MessageBox.Show("Na faktuře není přirazený investor", "Aspe", System.Windows.Forms.MessageBoxButtons.OK);
                            return true;
                        }
                    }
                }

                // A selected invoice is checked directly; a vyber that is DBNull or not a bool
                // counts as not selected.
                if (rw["k_investor"] == DBNull.Value && rw["vyber"] is bool && (bool)rw["vyber"])
                {
                    System.Windows.Forms.MessageBox.Show("Na faktuře není přirazený investor", "Aspe", System.Windows.Forms.MessageBoxButtons.OK);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as one invoice row has vyber set to true; an empty table, or rows whose
        /// vyber is not a true bool, give false.
        /// </summary>
        private bool JeCoImportovat(DataSet ds)
        {
            foreach (DataRow rw in ds.Tables["f_faktury"].Rows)
            {
                if (rw["vyber"] is bool && (bool)rw["vyber"])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the wizard only after the user confirms with Yes; any other answer keeps it open.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strImportFakCancel"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes) 
              Close();
        }

       

        /// <summary>
        /// With SELDARO and uzavirat_cerpani both set, the date check decides whether the variant's
        /// dat_uzaverky is set to DateTime.MinValue. That write reads all properties with "*",
        /// changes the one column and saves them back. The form closes in every case.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
          if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.SELDARO)
          {
            if (uzavirat_cerpani)
            {
              if (DateTime.MinValue.Date > dat_uzaverky.Date)
              {
                DataSet dsx = varianta.VratVlastnosti(new string[] { "*" });
                dsx.Tables[0].Rows[0]["dat_uzaverky"] = DateTime.MinValue;
                varianta.UlozVlastnosti(dsx);
              }
            }
          }

          Close();
        }

        private void fg_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Column 1 holds the selection. When TELDAREL is set, rows marked with UserData 1 cannot be
            // edited.
            if (this.TELDAREL && e.Col == 1 && object.Equals(fg.Rows[e.Row].UserData, 1))
                e.Cancel = true;
        }

        /// <summary>
        /// Ticking or clearing an invoice's selection cell copies the value, converted to int, to
        /// every protocol of that invoice. LogPrecerpaniPolozek later copies it on to the items.
        /// </summary>
        private void fg_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col == 1)
            {
                if (this.ImportSeSdruzenymyZP)
                {
                    // Grid row e.Row maps to table row e.Row - 1 because one header row sits above
                    // the data, so grid rows must stay in table order.
                    DataRow[] rws = dsFaktury.Tables["z_zjist_prot"].Select("k_faktura =" + dsFaktury.Tables["f_faktury"].Rows[e.Row - 1]["kod"].ToString());
                    foreach (DataRow rw in rws)
                    {
                        rw["vyber"] = System.Convert.ToInt32(fg[e.Row, e.Col]);
                    }
                }
                else
                {
                    DataRow[] rws = dsFaktury.Tables["z_zjist_prot"].Select("k_faktura =" + dsFaktury.Tables["f_faktury"].Rows[e.Row - 1]["kod"].ToString());
                    foreach (DataRow rw in rws)
                    {
                        rw["vyber"] = System.Convert.ToInt32(fg[e.Row, e.Col]);
                    }
                }
            }
        }

        /// <summary>
        /// Rows locked by TELDAREL with UserData 1 open no dialog. Each branch opens a picker and
        /// changes nothing unless the picker closes with OK.
        /// </summary>
        private void fg_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (this.TELDAREL && Object.Equals(fg.Rows[e.Row].UserData, 1))
            {
                e.Cancel = true;
                return;
            }

            switch (fg.Cols[e.Col].Name.Trim())
            {
                case "investor_nahrada":
                    AspeClient.modulCiselniky.frmCisPartneri partner_inv = new AspeClient.modulCiselniky.frmCisPartneri();
                    partner_inv.ShowDialog();
                    if (partner_inv.DialogResult == DialogResult.OK)
                    {
                        // The chosen investor is shown as znacka, the ICO label and the number.
                        // Its code goes to k_investor and its VAT payer flag to inv_pl, which is
                        // false when pl_dph is not a bool.
                        fg[e.Row, e.Col] = partner_inv.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_inv.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                        fg[e.Row, "k_investor"] = partner_inv.pgsCisPartneri1.KodVety;
                        fg[e.Row, "inv_pl"] = partner_inv.pgsCisPartneri1.Veta["pl_dph"] is bool ? (bool)partner_inv.pgsCisPartneri1.Veta["pl_dph"] : false;
                        // Protocols and valorization protocols are matched by id_faktura equal to
                        // the grid's znacka, so both tables receive the same investor as the
                        // invoice.
                        DataRow[] rws = dsFaktury.Tables["z_zjist_prot"].Select("id_faktura ='" + fg[e.Row, "znacka"] + "'");
                        foreach (DataRow rw in rws)
                        {
                            rw["investor_ico"] = partner_inv.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_inv.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                            rw["ID_investor_nahrada"] = partner_inv.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - IČO " + partner_inv.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                            rw["k_investor"] = partner_inv.pgsCisPartneri1.KodVety;
                            rw["inv_pl"] = fg[e.Row, "inv_pl"];
                        }

                        rws = dsFaktury.Tables["z_valor_zjist_prot"].Select("id_faktura ='" + fg[e.Row, "znacka"] + "'");
                        foreach (DataRow rw in rws)
                        {
                            rw["investor_ico"] = partner_inv.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_inv.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                            rw["ID_investor_nahrada"] = partner_inv.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_inv.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                            rw["k_investor"] = partner_inv.pgsCisPartneri1.KodVety;
                            rw["inv_pl"] = fg[e.Row, "inv_pl"];
                        }
                    }
                    break;
                case "dodavatel_nahrada":
                    AspeClient.modulCiselniky.frmCisPartneri partner_dod = new AspeClient.modulCiselniky.frmCisPartneri();                    

                    // For an association the picker is limited to the partners in sdruzeni_puv:
                    // rows with kod 5 and 9 give the filter "kod = 5 or kod = 9". With no rows the
                    // filter stays empty.
                    if (this.typSdruzeni > 0)
                    {
                        String sqlPrik = String.Empty;
                        foreach (DataRow rww in this.dsDodavatele.Tables["sdruzeni_puv"].Rows)
                        {
                            if (sqlPrik == String.Empty)
                                sqlPrik = "kod = " + rww["kod"];
                            else
                                sqlPrik += " or kod = " + rww["kod"];
                        }
                        partner_dod.pgsCisPartneri1.GridWhere = sqlPrik;
                    }
                    partner_dod.ShowDialog();
                    if (partner_dod.DialogResult == DialogResult.OK)
                    {
                        fg[e.Row, e.Col] = partner_dod.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_dod.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                        fg[e.Row, "k_dodavatel"] = partner_dod.pgsCisPartneri1.KodVety;
                        fg[e.Row, "dod_pl"] = partner_dod.pgsCisPartneri1.Veta["pl_dph"] is bool ? (bool)partner_dod.pgsCisPartneri1.Veta["pl_dph"] : false;
                        // With associated protocols the supplier changes only on the invoice row,
                        // and the protocol tables keep their own supplier.
                        if (!this.ImportSeSdruzenymyZP)
                        {
                            DataRow[] rws = dsFaktury.Tables["z_zjist_prot"].Select("id_faktura ='" + fg[e.Row, "znacka"] + "'");
                            foreach (DataRow rw in rws)
                            {
                                rw["dodavatel_ico"] = partner_dod.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_dod.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                                rw["ID_dodavatel_nahrada"] = partner_dod.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_dod.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                                rw["k_dodavatel"] = partner_dod.pgsCisPartneri1.KodVety;
                                rw["dod_pl"] = fg[e.Row, "dod_pl"];
                            }

                            rws = dsFaktury.Tables["z_valor_zjist_prot"].Select("id_faktura ='" + fg[e.Row, "znacka"] + "'");
                            foreach (DataRow rw in rws)
                            {
                                rw["dodavatel_ico"] = partner_dod.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_dod.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                                rw["ID_dodavatel_nahrada"] = partner_dod.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + StringResource.GetString("strICO") + " " + partner_dod.pgsCisPartneri1.Veta["ico"].ToString().Trim();
                                rw["k_dodavatel"] = partner_dod.pgsCisPartneri1.KodVety;
                                rw["dod_pl"] = fg[e.Row, "dod_pl"];
                            }
                        }
                    }
                    break;
                // This picker and the next one set only grid cells, the znacka text and the
                // matching code column; no dataset rows are changed.
                case "id_ucet_obj2_nahrada":
                    AspeClient.modulCiselniky.frmCisPartneriBU partner_obj2 = new AspeClient.modulCiselniky.frmCisPartneriBU();
                    partner_obj2.ShowDialog();
                    if (partner_obj2.DialogResult == DialogResult.OK)
                    {
                        fg[e.Row, e.Col] = partner_obj2.pgsCisPartneriBU1.Veta["znacka"].ToString().Trim();
                        fg[e.Row, "k_ucet_obj2"] = partner_obj2.pgsCisPartneriBU1.KodVety;
                    }
                    break;
                case "id_partner_vlastnik_cd_nahrada":
                    AspeClient.modulCiselniky.frmCisPartneri partner_dj = new AspeClient.modulCiselniky.frmCisPartneri();
                    partner_dj.ShowDialog();
                    if (partner_dj.DialogResult == DialogResult.OK)
                    {
                        fg[e.Row, e.Col] = partner_dj.pgsCisPartneri1.Veta["znacka"].ToString().Trim();
                        fg[e.Row, "k_vlastnik_cd"] = partner_dj.pgsCisPartneri1.KodVety;
                    }
                    break;
            }
        }
        /// <summary>
        /// Handles the picker buttons on item rows; results go to fg_polozky and, for objects, to
        /// the related valorization grid or protocol check.
        /// </summary>
        private void fg_polozky_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            switch (fg_polozky.Cols[e.Col].Name.Trim())
            {               
                case "id_psr_nahrada":
                        // Offers the types of the variant's k_sr whose typ_vypoctu is 1 or 2; a
                        // dialog Kod of 0 or less means nothing was chosen.
                        DataSet dsTypyPsr = varianta.ProvedPrikazVracejiciData("select b.kod, b.znacka,b.nazev from c_sr_pol a left join c_sr_typy b on a.k_typ_sr=b.kod where ((a.typ_vypoctu=1) or (a.typ_vypoctu=2)) and a.k_sr =" + varianta.VratVlastnost("k_sr"));
                        vyber_polozek dlgTypyPsr = new vyber_polozek();
                        dlgTypyPsr.Init(dsTypyPsr);
                        dlgTypyPsr.ShowDialog();
                        if (dlgTypyPsr.Kod > 0)
                        {
                            fg_polozky[e.Row, e.Col] = dlgTypyPsr.Znacka;
                            fg_polozky[e.Row, "k_typ_psr"] = dlgTypyPsr.Kod;
                        }
                        break;
                // The object tree needs _hlavni; without it the click does nothing.
                case "id_objekt_nahrada":
                        if (this._hlavni != null)
                        {
                            TreeViewKombo kombo = new TreeViewKombo(_hlavni, false);
                            kombo.ShowDialog();
                            if (kombo.kod_objektu > 0)
                            {
                                // The valorization flag comes from the selected invoice row of fg,
                                // not from the item row, and counts as false when it is not a
                                // bool.
                                bool valorizacni = fg[fg.Row, "valorizacni_f"] is bool ? System.Convert.ToBoolean(fg[fg.Row, "valorizacni_f"]) : false;
                                if (valorizacni)
                                {
                                    fg_polozky[e.Row, e.Col] = kombo.popisobjektu;
                                    fg_polozky[e.Row, "k_etapa2"] = kombo.kod_objektu;
                                    // Starts at 1 to skip the header row; every valorization item
                                    // row with the same k_etapa gets the new object, so both grids
                                    // agree.
                                    for (int i = 1; i < this.c1FGPolVaorZP.Rows.Count; i++)
                                    {
                                        if (object.Equals(this.c1FGPolVaorZP[i, "k_etapa"], fg_polozky[e.Row, "k_etapa"]))
                                        {
                                            this.c1FGPolVaorZP[i, "etapazn2"] = kombo.popisobjektu;
                                            this.c1FGPolVaorZP[i, "k_etapa2"] = kombo.kod_objektu;
                                        }
                                    }
                                }
                                else
                                {
                                    // For ordinary invoices the object is checked against each
                                    // protocol of the same stage and invoice, and the cell is set
                                    // whenever a check passes.
                                    DataRow[] dwfaktury = dsFaktury.Tables["z_zjist_prot"].Select("k_etapa = " + fg_polozky[e.Row, "k_etapa"] + " and k_faktura =" + fg_polozky[e.Row, "k_faktura"]);
                                    foreach (DataRow rw in dwfaktury)
                                    {
                                        if (KontrolaPrirazeniObjektu(kombo.kod_objektu, kombo.popisobjektu, kombo.nazevobjektu, rw, (int)fg_polozky[e.Row, "k_faktura"]))
                                        {
                                            fg_polozky[e.Row, e.Col] = kombo.popisobjektu;
                                            fg_polozky[e.Row, "k_etapa2"] = kombo.kod_objektu;
                                        }
                                        else
                                        {
                                            // The first refused protocol shows the message and
                                            // stops the loop; values already set for earlier
                                            // protocols stay in place.
                                            MessageBox.Show(StringResource.GetString("strHl1Vyber"));
                                            break;
                                        }
                                    }
                                }
                            } 
                        }
                    break;
            }
        }
    }
}
