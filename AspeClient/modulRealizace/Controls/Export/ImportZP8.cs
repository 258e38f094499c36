/*
 * Handles the button that picks an XML file of ZP records, checks it, transforms it when needed,
 * loads it into ds, and lays out two C1FlexGrid grids over the loaded tables. The file comes from
 * an OpenFileDialog. If the dialog is cancelled, the path comes from the text of
 * ucAutoLookDodavatel, and cancelling with that text empty closes the form. Both paths run the
 * same sequence: Hotovo when a format flag is set, one JesteJednaKontrola check,
 * TransformujSoubor, then NactiData. Along the way they read and write the form's shared state,
 * such as NazevSouboru, ChybyCteni, nejsouZP and ds. After a failed attempt the handler calls
 * itself again, so the file dialog reopens.
 */
#region Using Directives
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using AspeShared;
using C1.Win.C1FlexGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
#endregion

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportZP8 : AspeBaseForm
    {
        #region Private Methods
        /// <summary>
        /// Each run ends in one of two ways: configured grids followed by
        /// nastavEnablePrvniStranky(true), or a recursive call with null arguments. Sender and e
        /// are never read, so that recursive call behaves exactly like a fresh click.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Cleared at the start of every attempt so that a previous file without ZP cannot
            // block this one. Nothing in this handler sets it to true; it is read only after the
            // check, transform and load steps have run.
            nejsouZP = false;
            System.Windows.Forms.OpenFileDialog dlg = new OpenFileDialog();
            // The filter lists only .xml files, and FilterIndex 1 selects that single entry.
            // RestoreDirectory puts the process's current directory back once the dialog closes.
            dlg.InitialDirectory = "c://";
            dlg.Filter = "xml files (*.xml)|*.xml";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Transformace transform;
                // Hotovo runs only when one of the three format flags is set, and it runs before
                // the new file name and a fresh ChybyCteni are stored.
                if (XC4 || TELDAREL || XDC)
                {
                    Hotovo();
                }
                // NazevSouboru is the path that every later step reads. ChybyCteni gets a new
                // empty list so that errors from an earlier attempt are not counted again.
                NazevSouboru = dlg.FileName;
                ChybyCteni = new System.Collections.ArrayList();
                ucAutoLookUpTextBox1.AspeTextBox.Text =NazevSouboru;
                // Exactly one check runs. The XC4 check is the fallback whenever neither TELDAREL nor
                // XDC is set.
                if (TELDAREL)
                    JesteJednaKontrolaTELDAREL(out transform);
                else if (XDC)
                    JesteJednaKontrolaXDC(out transform);
                else
                    JesteJednaKontrolaXC4(out transform);
                // The check above always assigns transform, but the file is transformed only for
                // XC4, TELDAREL or XDC. With none of these set, the XC4 check still runs and its
                // transform value goes unused.
                if (XC4 || TELDAREL || XDC)
                {
                    TransformujSoubor(NazevSouboru, transform);
                }
// pokud nejsou v importovanem souboru zadni ZP, nepokracujeme v importu
                if (ChybyCteni.Count == 0 && !nejsouZP)
                {
                    // Reset to false on every load, before NactiData runs, so a value from an
                    // earlier file does not carry over.
                    JinyFormatDatumu = false;
                    // Runs only when the check and transform reported no errors and nejsouZP is
                    // still false. The SpolecneFunkce flags tested next are read right after it
                    // returns.
                    NactiData();
// viz pripad SpolecneFunkce._BylvZP = true, SpolecneFunkce._NactiValorizaci = false
                    if (!SpolecneFunkce._NactiValorizaci && SpolecneFunkce._BylVZP)
                    {
                        // This case means valorization rows were found (_BylVZP) but are not to be
                        // loaded (_NactiValorizaci false). The user is told, and tabPage5 is
                        // removed. The Contains test avoids removing a page that an earlier
                        // attempt already took away.
                        MessageBox.Show(StringResource.GetString("strRuznetypyverpani"), StringResource.GetString("strASPE"));
                        if (this.tabControl2.TabPages.Contains(this.tabPage5))
                        {
                            this.tabControl2.TabPages.Remove(this.tabPage5);
                        }
                    }
                }
                // ds is tested here as well. If any of the three conditions fails, control goes to
                // the else branch, which lists ChybyCteni when it is non-empty and then reopens
                // the dialog.
                if (ChybyCteni.Count == 0 && ds != null && !nejsouZP)
                {
                    // The valorization grid is filled only when valorizations were both found and
                    // wanted. In every other combination c1FlexGrid2 keeps whatever state it had
                    // before.
                    if (SpolecneFunkce._NactiValorizaci && SpolecneFunkce._BylVZP)
                    {
                        // nacitase is true only while the columns are cleared and the grid is
                        // rebound to z_valor_zjist_prot. It is lowered before Select moves the
                        // cursor to row 1, column 1.
                        nacitase = true;
                        // Every column is removed first, so the by-name Cols lookups below resolve
                        // against the columns of the newly bound table and not against columns
                        // left from a previous file.
                        c1FlexGrid2.Cols.RemoveRange(0, c1FlexGrid2.Cols.Count);
                        c1FlexGrid2.DataSource = ds.Tables["z_valor_zjist_prot"];
                        c1FlexGrid2.Enabled = true;
                        c1FlexGrid3.Enabled = true;
                        nacitase = false;
                        c1FlexGrid2.Select(1, 1);
                        // Runs after binding. The hard-coded captions and hidden columns below
                        // apply only when ConfigSucc is false after this call.
                        NactiConfiguraciGridu(c1FlexGrid2);
                        // Maps prenes_DPH values 0, 1 and 2 to display text. The keys are boxed
                        // bytes, and Hashtable compares type as well as value, so a cell holding
                        // the int 1 instead of the byte 1 finds no entry.
                        Hashtable list2 = new Hashtable(3);
                        list2.Add((byte)0, StringResource.GetString("strNeupl"));
                        list2.Add((byte)1, StringResource.GetString("strPlPrijemce"));
                        list2.Add((byte)2, StringResource.GetString("strPrenesDPH"));
                        c1FlexGrid2.Cols["prenes_DPH"].DataMap = list2;
                        if (!ConfigSucc)
                        {
                            c1FlexGrid2.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
                            c1FlexGrid2.Cols["prenes_DPH"].AllowEditing = false;
                            c1FlexGrid2.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;
                            c1FlexGrid2.Cols["k_provadi"].Visible = false;
                            c1FlexGrid2.Cols["ID_provadi"].Caption = StringResource.GetString("strProvadiVe");
                            // ID_dodavatel is shown only for a firm of type SDRUZENI whose
                            // typSdruzeni is not 1. For typSdruzeni 1, or for any other firm type,
                            // the column is hidden.
                            if (RoleFirmy.TypFirmy() == TYP_FIRMY.SDRUZENI && typSdruzeni != 1)
                            {
                                c1FlexGrid2.Cols["ID_dodavatel"].Caption = StringResource.GetString("strDOD");
                                c1FlexGrid2.Cols["ID_dodavatel"].Visible = true;
                            }
                            else
                            {
                                c1FlexGrid2.Cols["ID_dodavatel"].Visible = false;
                            }
                            c1FlexGrid2.Cols["ID_investor"].Caption = StringResource.GetString("strInvestor");
                            c1FlexGrid2.Cols["nazev_dod"].Visible = false;
                            c1FlexGrid2.Cols["valorizace_p"].Visible = false;
                            c1FlexGrid2.Cols["pozastavka_p"].Visible = false;
                            c1FlexGrid2.Cols["pozastavka"].Visible = false;
                            c1FlexGrid2.Cols["misto_stavby"].Visible = false;
                            c1FlexGrid2.Cols["okres"].Visible = false;
                            c1FlexGrid2.Cols["smlouva"].Visible = false;
                            c1FlexGrid2.Cols["mesic"].Visible = false;
                            c1FlexGrid2.Cols["rok"].Visible = false;
                            c1FlexGrid2.Cols["k_dodavatel"].Visible = false;
                            c1FlexGrid2.Cols["k_investor"].Visible = false;
                            c1FlexGrid2.Cols["k_dodatek"].Visible = false;
                            c1FlexGrid2.Cols["kod"].Visible = false;
                            c1FlexGrid2.Cols["typ_pozastavka"].Visible = false;
                            c1FlexGrid2.Cols["nerozl_inv"].Visible = false;
                            c1FlexGrid2.Cols["vyber"].Caption = StringResource.GetString("strVelkyVyber");
                            c1FlexGrid2.Cols["znacka"].Caption = StringResource.GetString("strVelkaZnacka");
                            c1FlexGrid2.Cols["id_ing_st"].Visible = false;
                            c1FlexGrid2.Cols["k_ing_st"].Visible = false;
                            c1FlexGrid2.Cols["smlouva_objednatel"].Visible = false;
                            c1FlexGrid2.Cols["za_zhotovitele"].Visible = false;
                            c1FlexGrid2.Cols["za_objednatele"].Visible = false;
                            c1FlexGrid2.Cols["za_zhot_f"].Visible = false;
                            c1FlexGrid2.Cols["za_obje_f"].Visible = false;
                            c1FlexGrid2.Cols["za_zhotov2"].Visible = false;
                            c1FlexGrid2.Cols["za_objedn2"].Visible = false;
                            c1FlexGrid2.Cols["za_zhot_f2"].Visible = false;
                            c1FlexGrid2.Cols["za_obje_f2"].Visible = false;
                            c1FlexGrid2.Cols["kde"].Visible = false;
                            c1FlexGrid2.Cols["zadrzne"].Visible = false;
                            c1FlexGrid2.Cols["zadrzne_p"].Visible = false;
                            c1FlexGrid2.Cols["ing_popis_f"].Visible = false;
                            c1FlexGrid2.Cols["ing_stavby"].Visible = false;
                            c1FlexGrid2.Cols["ing_funkce"].Visible = false;
                            c1FlexGrid2.Cols["mesic_dan_obdobi"].Visible = false;
                            c1FlexGrid2.Cols["rok_dan_obdobi"].Visible = false;
                            c1FlexGrid2.Cols["k_varianta"].Visible = false;
                            c1FlexGrid2.Cols["ID_dodatek"].Visible = false;
                            c1FlexGrid2.Cols["zapocitatelne"].Visible = false;
                            c1FlexGrid2.Cols["valor_vystaveni_od"].Visible = false;
                            c1FlexGrid2.Cols["valor_mesic_od"].Visible = false;
                            c1FlexGrid2.Cols["valor_rok_od"].Visible = false;
                            c1FlexGrid2.Cols["valor_k_vyr_fak_od"].Visible = false;
                            c1FlexGrid2.Cols["dod_pl"].Visible = false;
                            c1FlexGrid2.Cols["inv_pl"].Visible = false;
                            c1FlexGrid2.Cols["datum_valor_vyprac"].Caption = StringResource.GetString("strDatumValor");
                            c1FlexGrid2.Cols["komentar"].Visible = false;
                            c1FlexGrid2.Cols["teldarel_schvaleno"].Caption = StringResource.GetString("str_teldarel_schvaleno");
                            c1FlexGrid2.Cols["datum_schvaleno"].Caption = StringResource.GetString("strDat_schvaleno");
                            c1FlexGrid2.Cols["datum_neschvaleno"].Caption = StringResource.GetString("str_dat_neschval");
                        }
                        // Runs whether or not ConfigSucc was set, so editing is removed from every
                        // column except vyber, whatever the configuration allowed. Trim lets a
                        // name with padding still match.
                        foreach (Column col in c1FlexGrid2.Cols)
                        {
                            if (col.Name.Trim() != "vyber")
                                col.AllowEditing = false;
                        }
                    }
                    // c1FlexGrid1 is rebuilt on every successful load, independent of the
                    // valorization branch above.
                    c1FlexGrid1.Cols.RemoveRange(0, c1FlexGrid1.Cols.Count);

                    #region ImportSeSdruzenymyZP
                    // Reorders z_zjist_prot so that each group row with typ_zp 2 is followed
                    // directly by its member rows. Example: rows A (kod 5, typ_zp 2), B
                    // (k_ZP_sdruzeni 5) and C (kod 7, typ_zp 1, no k_ZP_sdruzeni) come back as A,
                    // B, C. A member row whose parent is absent, or whose parent has a different
                    // typ_zp, is not imported at all.
                    if (ImportSeSdruzenymyZP)
                    {
                        // prohozeni tak aby korespondovaly ZP ve sdruznych zp
                        System.Data.DataTable oldDt = ds.Tables["z_zjist_prot"].Copy();
                        // The copy keeps the original rows and their order. The live table is
                        // emptied so that ImportRow can rebuild it in the new order.
                        ds.Tables["z_zjist_prot"].Rows.Clear();
                        ds.Tables["z_zjist_prot"].AcceptChanges();


                        foreach (System.Data.DataRow row in oldDt.Rows)
                        {
                            // A DBNull k_ZP_sdruzeni is not an int, so top-level rows pass this
                            // test. Member rows are skipped here and are imported only under their
                            // parent.
                            if (row["k_ZP_sdruzeni"] is int)
                                continue;
                            else
                            {
                                ds.Tables["z_zjist_prot"].ImportRow(row);
                                // typ_zp must hold a boxed int to qualify. Another numeric type
                                // fails the is test even when its value is 2.
                                if (row["typ_zp"] is int && Convert.ToInt32(row["typ_zp"]) == 2)
                                {
                                    // The filter text is built by appending the parent's kod, so
                                    // this picks every row of the copy whose k_zp_sdruzeni equals
                                    // that value.
                                    System.Data.DataRow[] rows = oldDt.Select("k_zp_sdruzeni =" + row["kod"]);
                                    foreach (System.Data.DataRow r in rows)
                                    {
                                        // vyber is cleared on the copied row before ImportRow, so
                                        // the imported member arrives with DBNull. The greying
                                        // loop further down uses that DBNull to find member rows.
                                        r["vyber"] = DBNull.Value;
                                        ds.Tables["z_zjist_prot"].ImportRow(r);
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    c1FlexGrid1.DataSource = ds.Tables["z_zjist_prot"];
                    NactiConfiguraciGridu(c1FlexGrid1);
                    // The same byte-keyed prenes_DPH map as for c1FlexGrid2, built as a new
                    // instance for this grid.
                    Hashtable list = new Hashtable(3);
                    list.Add((byte)0, StringResource.GetString("strNeupl"));
                    list.Add((byte)1, StringResource.GetString("strPlPrijemce"));
                    list.Add((byte)2, StringResource.GetString("strPrenesDPH"));
                    c1FlexGrid1.Cols["prenes_DPH"].DataMap = list;
                    #region Nastaveni casti gridu s FazmiZP
                    // Phase descriptions are fetched for column typ_teldarel_faze_ZP of
                    // z_zjist_prot. If the result is null or has no rows, Fl stays an empty map.
                    System.Data.DataTable FazeZP_DT = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("z_zjist_prot", "typ_teldarel_faze_ZP");
                    Hashtable Fl = new Hashtable(0);
                    if (FazeZP_DT != null && FazeZP_DT.Rows.Count != 0)
                    {
                        Fl = new Hashtable(FazeZP_DT.Rows.Count);
                        // An empty filter with sort "poradi" adds the entries in poradi order. The
                        // (int) cast needs hodnota to hold an int, and Hashtable.Add throws if a
                        // hodnota value repeats.
                        foreach (System.Data.DataRow row in FazeZP_DT.Select("", "poradi"))
                        {
                            Fl.Add((int)row["hodnota"], row["popis"].ToString().Trim());
                        }
                    }
                    // Assigned even when Fl is empty, so the column always gets a map built from
                    // the current lookup.
                    c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].DataMap = Fl;
                    #endregion

                    // The default layout for c1FlexGrid1, applied only when ConfigSucc is false
                    // after NactiConfiguraciGridu has run.
                    if (!ConfigSucc)
                    {

                        c1FlexGrid1.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
                        c1FlexGrid1.Cols["prenes_DPH"].AllowEditing = false;
                        c1FlexGrid1.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;
                        c1FlexGrid1.Cols["trid"].Visible = false;
                        // The phase column is shown, captioned and locked only when TELDAREL_EU_fondy
                        // is set. Otherwise it is hidden.
                        if (TELDAREL_EU_fondy)
                        {
                            c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Visible = true;
                            c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Caption = StringResource.GetString("strCAptFazeZP");
                            c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].AllowEditing = false;
                            c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].TextAlign = TextAlignEnum.LeftCenter;
                        }
                        else
                        {
                            c1FlexGrid1.Cols["typ_teldarel_faze_ZP"].Visible = false;
                        }
                        c1FlexGrid1.Cols["k_etapa"].Visible = false;
                        c1FlexGrid1.Cols["k_provadi"].Visible = false;
                        c1FlexGrid1.Cols["k_vyr_fak"].Visible = false;
                        c1FlexGrid1.Cols["cesta_dod"].Visible = false;
                        c1FlexGrid1.Cols["etapa_dod"].Visible = false;
                        c1FlexGrid1.Cols["ID_provadi"].Caption = StringResource.GetString("strProvadiVe");
                        // Same rule as for c1FlexGrid2: the supplier column is shown only for
                        // SDRUZENI firms with typSdruzeni other than 1.
                        if (RoleFirmy.TypFirmy() == TYP_FIRMY.SDRUZENI && typSdruzeni != 1)
                        {
                            c1FlexGrid1.Cols["ID_dodavatel"].Caption = StringResource.GetString("strDOD");
                            c1FlexGrid1.Cols["ID_dodavatel"].Visible = true;
                        }
                        else
                        {
                            c1FlexGrid1.Cols["ID_dodavatel"].Visible = false;
                        }
                        c1FlexGrid1.Cols["ID_investor"].Caption = StringResource.GetString("strInvestor");
                        c1FlexGrid1.Cols["ID_dodatek"].Caption = StringResource.GetString("strDodatek");
                        c1FlexGrid1.Cols["nazev_dod"].Visible = false;
                        c1FlexGrid1.Cols["valorizace_p"].Visible = false;
                        c1FlexGrid1.Cols["pozastavka_p"].Visible = false;
                        c1FlexGrid1.Cols["pozastavka"].Visible = false;
                        c1FlexGrid1.Cols["misto_stavby"].Visible = false;
                        c1FlexGrid1.Cols["okres"].Visible = false;
                        c1FlexGrid1.Cols["smlouva"].Visible = false;
                        c1FlexGrid1.Cols["mesic"].Visible = false;
                        c1FlexGrid1.Cols["rok"].Visible = false;
                        c1FlexGrid1.Cols["k_dodavatel"].Visible = false;
                        c1FlexGrid1.Cols["dod_pl"].Visible = false;
                        c1FlexGrid1.Cols["inv_pl"].Visible = false;
                        c1FlexGrid1.Cols["k_investor"].Visible = false;
                        c1FlexGrid1.Cols["k_dodatek"].Visible = false;
                        c1FlexGrid1.Cols["kod"].Visible = false;
                        c1FlexGrid1.Cols["k_etapa2"].Visible = false;
                        c1FlexGrid1.Cols["typ_pozastavka"].Visible = false;
                        // etapazn and etapazn2 get a fixed width of 100. ComboList "..." gives
                        // each etapazn2 cell an ellipsis button instead of a drop-down list.
                        c1FlexGrid1.Cols["etapazn"].Width = 100;
                        c1FlexGrid1.Cols["etapa2"].Visible = false;
                        c1FlexGrid1.Cols["etapazn2"].ComboList = "...";
                        c1FlexGrid1.Cols["etapazn2"].Width = 100;
                        c1FlexGrid1.Cols["vyber"].Caption = StringResource.GetString("strVyber");
                        c1FlexGrid1.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
                        c1FlexGrid1.Cols["IDEtapa"].Visible = false;
                        c1FlexGrid1.Cols["etapazn"].Caption = StringResource.GetString("strEtapa");
                        c1FlexGrid1.Cols["vystaveni"].Caption = StringResource.GetString("strVystaveni");
                        c1FlexGrid1.Cols["zapocitatelne"].Caption = StringResource.GetString("strZapocit");
                        c1FlexGrid1.Cols["etapazn2"].Caption = StringResource.GetString("strPripojitKEtape");
                        c1FlexGrid1.Cols["storno"].Caption = StringResource.GetString("strStornoI");
                        // Moves by position, not by name: the column at index 42 goes to index 5.
                        // Which column that is depends entirely on the column order of the bound
                        // z_zjist_prot table.
                        c1FlexGrid1.Cols.Move(42, 5);
                        c1FlexGrid1.Cols["id_ing_st"].Visible = false;
                        c1FlexGrid1.Cols["k_ing_st"].Visible = false;
                        c1FlexGrid1.Cols["smlouva_objednatel"].Visible = false;
                        c1FlexGrid1.Cols["za_zhotovitele"].Visible = false;
                        c1FlexGrid1.Cols["za_objednatele"].Visible = false;
                        c1FlexGrid1.Cols["za_zhot_f"].Visible = false;
                        c1FlexGrid1.Cols["za_obje_f"].Visible = false;
                        c1FlexGrid1.Cols["za_zhotov2"].Visible = false;
                        c1FlexGrid1.Cols["za_objedn2"].Visible = false;
                        c1FlexGrid1.Cols["za_zhot_f2"].Visible = false;
                        c1FlexGrid1.Cols["za_obje_f2"].Visible = false;
                        c1FlexGrid1.Cols["kde"].Visible = false;
                        c1FlexGrid1.Cols["zadrzne"].Visible = false;
                        c1FlexGrid1.Cols["zadrzne_p"].Visible = false;
                        c1FlexGrid1.Cols["ing_popis_f"].Visible = false;
                        c1FlexGrid1.Cols["ing_stavby"].Visible = false;
                        c1FlexGrid1.Cols["ing_funkce"].Visible = false;
                        c1FlexGrid1.Cols["mesic_dan_obdobi"].Visible = false;
                        c1FlexGrid1.Cols["rok_dan_obdobi"].Visible = false;
                        c1FlexGrid1.Cols["komentar"].Visible = false;
                        c1FlexGrid1.Cols["teldarel_schvaleno"].Caption = StringResource.GetString("str_teldarel_schvaleno");
                        c1FlexGrid1.Cols["datum_schvaleno"].Caption = StringResource.GetString("strDat_schvaleno");
                        c1FlexGrid1.Cols["datum_neschvaleno"].Caption = StringResource.GetString("str_dat_neschval");

                        // These two columns drive the ImportSeSdruzenymyZP reordering above. They
                        // are hidden only in this branch's default layout; the cancel branch never
                        // touches them.
                        c1FlexGrid1.Cols["k_zp_sdruzeni"].Visible = false;
                        c1FlexGrid1.Cols["typ_zp"].Visible = false;
                    }

                    // Runs after the layout, so akt_zapocitat overrides both the configuration and
                    // the defaults for zapocitatelne. The column is shown only when the value is
                    // 1.
                    if (akt_zapocitat == 1)
                    {
                        c1FlexGrid1.Cols["zapocitatelne"].Visible = true;
                    }
                    else
                    {
                        c1FlexGrid1.Cols["zapocitatelne"].Visible = false;
                    }
                    // Set again outside the ConfigSucc block, so etapazn2 keeps its ellipsis
                    // button even when a configuration was loaded.
                    c1FlexGrid1.Cols["etapazn2"].ComboList = "...";
                    // Only etapazn2 and vyber remain editable. Every other column is locked,
                    // regardless of configuration.
                    foreach (Column col in c1FlexGrid1.Cols)
                    {
                        if (col.Name.Trim() != "etapazn2" && col.Name.Trim() != "vyber")
                            col.AllowEditing = false;
                    }


                    #region Nastaveni barvy pozadi prazdnych bunek pokud existuje ImportSeSdruzenymyZP
                    // Greys the vyber cell of each member row, recognised by its DBNull vyber,
                    // that was imported under a group row.
                    if (ImportSeSdruzenymyZP)
                    {
                        // j starts at 1 because grid row 0 is the header. Grid row j is matched to
                        // table row j - 1, which holds only while the grid has one fixed row and
                        // shows the rows in table order.
                        for (int j = 1; j < c1FlexGrid1.Rows.Count; j++)
                        {
                            if (ds.Tables["z_zjist_prot"].Rows[j - 1]["vyber"] == DBNull.Value)
                            {
                                CellStyle sReadOnly = c1FlexGrid1.Styles.Add("My");
                                // Every style element is marked as defined, and both colours are
                                // LightGray with Display None. The cell therefore shows neither
                                // value nor checkbox, only a grey block.
                                sReadOnly.DefinedElements = (StyleElementFlags)ushort.MaxValue;
                                sReadOnly.Display = DisplayEnum.None;
                                sReadOnly.DataType = System.Type.GetType("String");
                                sReadOnly.Format = "";
                                sReadOnly.ComboList = "";
                                sReadOnly.BackColor = Color.LightGray; // sedivkave pozadi
                                sReadOnly.ForeColor = Color.LightGray;
                                sReadOnly.ImageMap = null;

                                c1FlexGrid1.SetCellStyle(j, c1FlexGrid1.Cols["vyber"].Index, sReadOnly);
                            }
                        }
                    }
                    #endregion

                    // Enables the first page's controls only after both grids are fully
                    // configured.
                    nastavEnablePrvniStranky(true);
                }
                else
                {
                    // Reached when there are read errors, when nejsouZP is set, or when ds is
                    // null. Errors are listed one per line under the strChybyXML header; with no
                    // errors nothing is shown. In every case the handler then calls itself to
                    // reopen the dialog.
                    if (this.ChybyCteni.Count > 0)
                    {
                        string message = StringResource.GetString("strChybyXML");
                        foreach (string QWE in ChybyCteni)
                        {
                            message = message + "\n" + QWE;
                        }
                        MessageBox.Show(message, StringResource.GetString("strASPE"));
                    }
                    // The recursive call reopens the file dialog. Cancelling it there leads to the
                    // branch below, which reads ucAutoLookDodavatel, not ucAutoLookUpTextBox1,
                    // which was set above.
                    this.button1_Click(null, null);
                }
            }
            else
            {
                // Cancelling with an empty ucAutoLookDodavatel closes the form. Otherwise its text
                // is used as the file name, and the same check, transform and load sequence runs.
                if (this.ucAutoLookDodavatel.Text == string.Empty)
                    this.Close();
                else
                {
                    Transformace transform;
                    if (XC4 || TELDAREL || XDC)
                    {
                        Hotovo();
                    }
                    // In this branch the path comes from ucAutoLookDodavatel. ucAutoLookUpTextBox1
                    // is not updated here; it is changed only when a failure clears it further
                    // down.
                    NazevSouboru = this.ucAutoLookDodavatel.Text;
                    ChybyCteni = new System.Collections.ArrayList();
                    if (TELDAREL)
                        JesteJednaKontrolaTELDAREL(out transform);
                    else if (XDC)
                        JesteJednaKontrolaXDC(out transform);
                    else
                        JesteJednaKontrolaXC4(out transform);
                    if (XC4 || TELDAREL || XDC)
                    {
                        TransformujSoubor(NazevSouboru, transform);
                    }
                    // Only this branch passes the three format flags to SpolecneFunkce. It does so
                    // after the transform and before NactiData.
                    SpolecneFunkce.SpolecneFunkceImportFaZPParam(XC4, TELDAREL, XDC);
                    // As in the dialog branch, nejsouZP is tested here, and ds is checked before
                    // grid setup.
                    if (ChybyCteni.Count == 0 && !nejsouZP)
                    {
                        JinyFormatDatumu = false;
                        NactiData();
                        if (!SpolecneFunkce._NactiValorizaci && SpolecneFunkce._BylVZP)
                        {
                            MessageBox.Show(StringResource.GetString("strRuznetypyverpani"), StringResource.GetString("strASPE"));
                            if (this.tabControl2.TabPages.Contains(this.tabPage5))
                            {
                                this.tabControl2.TabPages.Remove(this.tabPage5);
                            }
                        }
                    }
                
                if (ChybyCteni.Count == 0 && ds != null && !nejsouZP)
                {
                    // On success the path is written back to ucAutoLookDodavatel, which was where
                    // it came from.
                    this.ucAutoLookDodavatel.Text = NazevSouboru;
                    if (SpolecneFunkce._NactiValorizaci && SpolecneFunkce._BylVZP)
                    {
                        nacitase = true;
                        c1FlexGrid2.Cols.RemoveRange(0, c1FlexGrid2.Cols.Count);
                        c1FlexGrid2.DataSource = ds.Tables["z_valor_zjist_prot"];
                        c1FlexGrid2.Enabled = true;
                        c1FlexGrid3.Enabled = true;
                        nacitase = false;
                        c1FlexGrid2.Select(1, 1);
                        NactiConfiguraciGridu(c1FlexGrid2);
                        Hashtable list2 = new Hashtable(3);
                        list2.Add((byte)0, StringResource.GetString("strNeupl"));
                        list2.Add((byte)1, StringResource.GetString("strPlPrijemce"));
                        list2.Add((byte)2, StringResource.GetString("strPrenesDPH"));
                        c1FlexGrid2.Cols["prenes_DPH"].DataMap = list2;
                        if (!ConfigSucc)
                        {
                            c1FlexGrid2.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
                            c1FlexGrid2.Cols["prenes_DPH"].AllowEditing = false;
                            c1FlexGrid2.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;
                            c1FlexGrid2.Cols["k_provadi"].Visible = false;
                            // This branch uses strProvadi, strDodavatel and strVyber where the
                            // dialog branch uses strProvadiVe, strDOD and strVelkyVyber. The
                            // default captions of the valorization grid therefore depend on how
                            // the file was chosen.
                            c1FlexGrid2.Cols["ID_provadi"].Caption = StringResource.GetString("strProvadi");
                            if (RoleFirmy.TypFirmy() == TYP_FIRMY.SDRUZENI && typSdruzeni != 1)
                            {
                                c1FlexGrid2.Cols["ID_dodavatel"].Caption = StringResource.GetString("strDodavatel");
                                c1FlexGrid2.Cols["ID_dodavatel"].Visible = true;
                            }
                            else
                            {
                                c1FlexGrid2.Cols["ID_dodavatel"].Visible = false;
                            }
                            c1FlexGrid2.Cols["ID_investor"].Caption = StringResource.GetString("strInvestor");
                            c1FlexGrid2.Cols["nazev_dod"].Visible = false;
                            c1FlexGrid2.Cols["valorizace_p"].Visible = false;
                            c1FlexGrid2.Cols["pozastavka_p"].Visible = false;
                            c1FlexGrid2.Cols["pozastavka"].Visible = false;
                            c1FlexGrid2.Cols["misto_stavby"].Visible = false;
                            c1FlexGrid2.Cols["okres"].Visible = false;
                            c1FlexGrid2.Cols["smlouva"].Visible = false;
                            c1FlexGrid2.Cols["mesic"].Visible = false;
                            c1FlexGrid2.Cols["rok"].Visible = false;
                            c1FlexGrid2.Cols["k_dodavatel"].Visible = false;
                            c1FlexGrid2.Cols["k_investor"].Visible = false;
                            c1FlexGrid2.Cols["k_dodatek"].Visible = false;
                            c1FlexGrid2.Cols["kod"].Visible = false;
                            c1FlexGrid2.Cols["typ_pozastavka"].Visible = false;
                            c1FlexGrid2.Cols["nerozl_inv"].Visible = false;
                            c1FlexGrid2.Cols["vyber"].Caption = StringResource.GetString("strVyber");
                            c1FlexGrid2.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
                            c1FlexGrid2.Cols["id_ing_st"].Visible = false;
                            c1FlexGrid2.Cols["k_ing_st"].Visible = false;
                            c1FlexGrid2.Cols["smlouva_objednatel"].Visible = false;
                            c1FlexGrid2.Cols["za_zhotovitele"].Visible = false;
                            c1FlexGrid2.Cols["za_objednatele"].Visible = false;
                            c1FlexGrid2.Cols["za_zhot_f"].Visible = false;
                            c1FlexGrid2.Cols["za_obje_f"].Visible = false;
                            c1FlexGrid2.Cols["za_zhotov2"].Visible = false;
                            c1FlexGrid2.Cols["za_objedn2"].Visible = false;
                            c1FlexGrid2.Cols["za_zhot_f2"].Visible = false;
                            c1FlexGrid2.Cols["za_obje_f2"].Visible = false;
                            c1FlexGrid2.Cols["kde"].Visible = false;
                            c1FlexGrid2.Cols["zadrzne"].Visible = false;
                            c1FlexGrid2.Cols["zadrzne_p"].Visible = false;
                            c1FlexGrid2.Cols["ing_popis_f"].Visible = false;
                            c1FlexGrid2.Cols["ing_stavby"].Visible = false;
                            c1FlexGrid2.Cols["ing_funkce"].Visible = false;
                            c1FlexGrid2.Cols["mesic_dan_obdobi"].Visible = false;
                            c1FlexGrid2.Cols["rok_dan_obdobi"].Visible = false;
                            c1FlexGrid2.Cols["k_varianta"].Visible = false;
                            c1FlexGrid2.Cols["ID_dodatek"].Visible = false;
                            c1FlexGrid2.Cols["zapocitatelne"].Visible = false;
                            c1FlexGrid2.Cols["valor_vystaveni_od"].Visible = false;
                            c1FlexGrid2.Cols["valor_mesic_od"].Visible = false;
                            c1FlexGrid2.Cols["valor_rok_od"].Visible = false;
                            c1FlexGrid2.Cols["valor_k_vyr_fak_od"].Visible = false;
                            c1FlexGrid2.Cols["dod_pl"].Visible = false;
                            c1FlexGrid2.Cols["inv_pl"].Visible = false;
                            c1FlexGrid2.Cols["datum_valor_vyprac"].Caption = StringResource.GetString("strDatumValor");
                            c1FlexGrid2.Cols["komentar"].Visible = false;
                            c1FlexGrid2.Cols["teldarel_schvaleno"].Caption = StringResource.GetString("str_teldarel_schvaleno");
                            c1FlexGrid2.Cols["datum_schvaleno"].Caption = StringResource.GetString("strDat_schvaleno");
                            c1FlexGrid2.Cols["datum_neschvaleno"].Caption = StringResource.GetString("str_dat_neschval");
                        }
                        foreach (Column col in c1FlexGrid2.Cols)
                        {
                            if (col.Name.Trim() != "vyber")
                                col.AllowEditing = false;
                        }
                    }
                    // This path does no ImportSeSdruzenymyZP reordering or greying, and it sets no
                    // DataMap on typ_teldarel_faze_ZP before configuring the grid.
                    c1FlexGrid1.Cols.RemoveRange(0, c1FlexGrid1.Cols.Count);
                    c1FlexGrid1.DataSource = ds.Tables["z_zjist_prot"];
                    NactiConfiguraciGridu(c1FlexGrid1);
                    Hashtable list = new Hashtable(3);
                    list.Add((byte)0, StringResource.GetString("strNeupl"));
                    list.Add((byte)1, StringResource.GetString("strPlPrijemce"));
                    list.Add((byte)2, StringResource.GetString("strPrenesDPH"));
                    c1FlexGrid1.Cols["prenes_DPH"].DataMap = list;
                    if (!ConfigSucc)
                    {

                        c1FlexGrid1.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
                        c1FlexGrid1.Cols["prenes_DPH"].AllowEditing = false;
                        c1FlexGrid1.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;
                        c1FlexGrid1.Cols["k_etapa"].Visible = false;
                        c1FlexGrid1.Cols["k_provadi"].Visible = false;
                        c1FlexGrid1.Cols["k_vyr_fak"].Visible = false;
                        c1FlexGrid1.Cols["cesta_dod"].Visible = false;
                        c1FlexGrid1.Cols["etapa_dod"].Visible = false;
                        c1FlexGrid1.Cols["ID_provadi"].Caption = StringResource.GetString("strProvadi");
                        if (RoleFirmy.TypFirmy() == TYP_FIRMY.SDRUZENI && typSdruzeni != 1)
                        {
                            c1FlexGrid1.Cols["ID_dodavatel"].Caption = StringResource.GetString("strDOD");
                            c1FlexGrid1.Cols["ID_dodavatel"].Visible = true;
                        }
                        else
                        {
                            c1FlexGrid1.Cols["ID_dodavatel"].Visible = false;
                        }
                        c1FlexGrid1.Cols["ID_investor"].Caption = StringResource.GetString("strInvestor");
                        c1FlexGrid1.Cols["ID_dodatek"].Caption = StringResource.GetString("strDodatek");
                        c1FlexGrid1.Cols["nazev_dod"].Visible = false;
                        c1FlexGrid1.Cols["valorizace_p"].Visible = false;
                        c1FlexGrid1.Cols["pozastavka_p"].Visible = false;
                        c1FlexGrid1.Cols["pozastavka"].Visible = false;
                        c1FlexGrid1.Cols["misto_stavby"].Visible = false;
                        c1FlexGrid1.Cols["okres"].Visible = false;
                        c1FlexGrid1.Cols["smlouva"].Visible = false;
                        c1FlexGrid1.Cols["mesic"].Visible = false;
                        c1FlexGrid1.Cols["rok"].Visible = false;
                        c1FlexGrid1.Cols["k_dodavatel"].Visible = false;
                        c1FlexGrid1.Cols["dod_pl"].Visible = false;
                        c1FlexGrid1.Cols["inv_pl"].Visible = false;
                        c1FlexGrid1.Cols["k_investor"].Visible = false;
                        c1FlexGrid1.Cols["k_dodatek"].Visible = false;
                        c1FlexGrid1.Cols["kod"].Visible = false;
                        // k_faktura is hidden only in this branch. trid, storno, k_zp_sdruzeni,
                        // typ_zp and typ_teldarel_faze_ZP keep whatever state binding and
                        // NactiConfiguraciGridu gave them.
                        c1FlexGrid1.Cols["k_faktura"].Visible = false;
                        c1FlexGrid1.Cols["k_etapa2"].Visible = false;
                        c1FlexGrid1.Cols["typ_pozastavka"].Visible = false;
                        c1FlexGrid1.Cols["etapazn"].Width = 100;
                        c1FlexGrid1.Cols["etapa2"].Visible = false;
                        c1FlexGrid1.Cols["etapazn2"].ComboList = "...";
                        c1FlexGrid1.Cols["etapazn2"].Width = 100;
                        c1FlexGrid1.Cols["vyber"].Caption = StringResource.GetString("strVyber");
                        c1FlexGrid1.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
                        c1FlexGrid1.Cols["IDEtapa"].Visible = false;
                        c1FlexGrid1.Cols["etapazn"].Caption = StringResource.GetString("strEtapa");
                        c1FlexGrid1.Cols["vystaveni"].Caption = StringResource.GetString("strVystaveni");
                        c1FlexGrid1.Cols["zapocitatelne"].Caption = StringResource.GetString("strZapocit");
                        c1FlexGrid1.Cols["etapazn2"].Caption = StringResource.GetString("strPripojitKEtape");


                        // The same positional move from index 42 to index 5, so it depends in the
                        // same way on the table's column order.
                        c1FlexGrid1.Cols.Move(42, 5);
                        c1FlexGrid1.Cols["id_ing_st"].Visible = false;
                        c1FlexGrid1.Cols["k_ing_st"].Visible = false;
                        c1FlexGrid1.Cols["smlouva_objednatel"].Visible = false;
                        c1FlexGrid1.Cols["za_zhotovitele"].Visible = false;
                        c1FlexGrid1.Cols["za_objednatele"].Visible = false;
                        c1FlexGrid1.Cols["za_zhot_f"].Visible = false;
                        c1FlexGrid1.Cols["za_obje_f"].Visible = false;
                        c1FlexGrid1.Cols["za_zhotov2"].Visible = false;
                        c1FlexGrid1.Cols["za_objedn2"].Visible = false;
                        c1FlexGrid1.Cols["za_zhot_f2"].Visible = false;
                        c1FlexGrid1.Cols["za_obje_f2"].Visible = false;
                        c1FlexGrid1.Cols["kde"].Visible = false;
                        c1FlexGrid1.Cols["zadrzne"].Visible = false;
                        c1FlexGrid1.Cols["zadrzne_p"].Visible = false;
                        c1FlexGrid1.Cols["ing_popis_f"].Visible = false;
                        c1FlexGrid1.Cols["ing_stavby"].Visible = false;
                        c1FlexGrid1.Cols["ing_funkce"].Visible = false;
                        c1FlexGrid1.Cols["mesic_dan_obdobi"].Visible = false;
                        c1FlexGrid1.Cols["rok_dan_obdobi"].Visible = false;
                        c1FlexGrid1.Cols["komentar"].Visible = false;
                        c1FlexGrid1.Cols["teldarel_schvaleno"].Caption = StringResource.GetString("str_teldarel_schvaleno");
                        c1FlexGrid1.Cols["datum_schvaleno"].Caption = StringResource.GetString("strDat_schvaleno");
                        c1FlexGrid1.Cols["datum_neschvaleno"].Caption = StringResource.GetString("str_dat_neschval");
                    }

                    // As in the dialog branch, akt_zapocitat alone decides whether zapocitatelne
                    // is visible, after the configuration and defaults have been applied.
                    if (akt_zapocitat == 1)
                    {
                        c1FlexGrid1.Cols["zapocitatelne"].Visible = true;
                    }
                    else
                    {
                        c1FlexGrid1.Cols["zapocitatelne"].Visible = false;
                    }
                    c1FlexGrid1.Cols["etapazn2"].ComboList = "...";
                    foreach (Column col in c1FlexGrid1.Cols)
                    {
                        if (col.Name.Trim() != "etapazn2" && col.Name.Trim() != "vyber")
                            col.AllowEditing = false;
                    }

                  

                    // Reached only after c1FlexGrid1 has been bound and configured, as in the
                    // dialog branch.
                    nastavEnablePrvniStranky(true);
                }
                else
                {
                    // This message is built and shown even when ChybyCteni is empty, for example
                    // after nejsouZP was set or ds was null. In that case the user sees only the
                    // strChybyXML header.
                    string message = StringResource.GetString("strChybyXML");
                    foreach (string QWE in ChybyCteni)
                    {
                        message = message + "\n" + QWE;
                    }
                    // NazevSouboru and the textbox are cleared before the recursive call.
                    // ucAutoLookDodavatel keeps its text, so cancelling the reopened dialog
                    // retries that same path.
                    NazevSouboru = string.Empty;
                    ucAutoLookUpTextBox1.AspeTextBox.Text =string.Empty;
                    MessageBox.Show(message, StringResource.GetString("strASPE"));
                    this.button1_Click(null, null);
                }
                }
            }

        }
        #endregion
    }
}
