/*
 * Drives the summary-budget grid c1FlexGrid2: it shows and hides node rows, carries cell edits
 * into the backing DataSets, and saves those DataSets to the database. A cell edit goes through
 * ZapisRadek, which updates the row's running totals. It then changes a row in polozkyDS, queues a
 * new row in new_polozky, or sets a VAT flag in table 1 of polozkyDS. ZapisCenu adds a row's
 * amounts to its enclosing chapter. SaveAktual and SaveFZ write pending work through
 * modulSRControl.AktualniModulSR and clear the flags AKTUALIZE_DB, AKTUALIZE_VZ and
 * AKTUALIZACE_FZ; SaveAktual then reloads the data. ZobrazCiselnik_seznamPolozek offers to save
 * before it opens the type codebook, then reloads the grid.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;
using AspeClient.modulAspe;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class uc_zadavani : AspeBaseControl, AspeClient.modulAspe.UzitecneTridy.ISkeletAfter
    {
        #region OtevreniPolozek
        /// <summary>
        /// Zobrazí všechny uzlové řádky a sloupec celbut
        /// </summary>
        public void OtevriPolozky_Varianta()
        {
          // The grid is hidden while rows change and shown again at the end, so the rows are
          // switched in one pass instead of being redrawn one by one.
          this.c1FlexGrid2.Visible = false;
            // Row 2 is shown here whether or not it is a node, and Skryj_polozky_objektu hides it
            // again.
            c1FlexGrid2.Rows[2].Visible = true;

            // Only node rows are made visible; plain data rows keep whatever visibility they
            // already had.
            for (int i = 0; i < c1FlexGrid2.Rows.Count; i++)
            {
                if (c1FlexGrid2.Rows[i].IsNode)
                {
                    c1FlexGrid2.Rows[i].Visible = true;
                }
            }
            // The celbut column is shown here and by Viditelnost_polozek, and hidden by
            // Skryj_polozky_objektu.
            c1FlexGrid2.Cols["celbut"].Visible = true;
           this.c1FlexGrid2.Visible = true;
        }

        /// <summary>
        /// Uzel R Objekty - chceme skrýt položky objektů
        /// </summary>
        public void Skryj_polozky_objektu()
        {
            this.c1FlexGrid2.Visible = false;
            c1FlexGrid2.Rows[2].Visible = false;

            bool nalezeno=false;

            for (int i = 0; i < c1FlexGrid2.Rows.Count; i++)
            {
                if (c1FlexGrid2.Rows[i].IsNode)
                {
                    Node node = c1FlexGrid2.Rows[i].Node;

                    // Each node row must carry a DataRow with typ_psr in UserData; typ_psr 0 keeps
                    // the node visible, any other value hides it, and a DBNull there makes
                    // Convert.ToInt32 throw.
                    if (Convert.ToInt32(((DataRow)c1FlexGrid2.Rows[i].UserData)["typ_psr"]) == 0)
                    {
                        if (!nalezeno)
                        {
                            nalezeno = true;
                        }
                        c1FlexGrid2.Rows[i].Visible = true;
                    }
                    else
                    {
                        c1FlexGrid2.Rows[i].Visible = false;
                    }
                }
            }
            c1FlexGrid2.Cols["celbut"].Visible = false;                   
            this.c1FlexGrid2.Visible = true;
        }

        /// <summary>
        /// Zviditelní nadřazené řádky daného řádku
        /// </summary>
        /// <param name="row">řádek v gridu</param>
        /// <returns>vždycky vrací true</returns>
        private bool Viditelnost_polozek(int row)
        {
            this.c1FlexGrid2.Visible = false;
            
            // The walk starts at the parent, so the given row itself is left as it is. For
            // example, row 10 under chapter row 7 under top row 3 makes rows 7 and 3 visible, and
            // the loop ends when GetNode returns null above the top level.
            Node node = c1FlexGrid2.Rows[row]. Node.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.Parent);
            while (node != null)
            {
                c1FlexGrid2.Rows[node.Row.Index].Visible=true;
                node = node.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.Parent);
            }
            c1FlexGrid2.Cols["celbut"].Visible = true;
            this.c1FlexGrid2.Visible = true;
            return true;
        }
        #endregion

        /// <summary>
        /// Builds two tables of (variant, budget item, year) rows from the teldarel table and the
        /// years checked in treeView2, passes both to AktualizujZF and clears AKTUALIZACE_FZ.
        /// Example: 2 checked years and 3 rows with flag below 2, one of them with flag 1, give 6
        /// rows in the first set and 2 in the second.
        /// </summary>
        public void SaveFZ()
        {
            // teldarel_zf < 2 takes rows with flag 0 or 1; these are written as the first set for every
            // checked year, and rows with flag 1 alone are written as the second set.
            DataRow[] aktualizovane = polozkyDS.Tables["teldarel"].Select("teldarel_zf<2");

            // Both sets use the same shape: a table named r_teldarel_zf with three Int32 columns.
            DataSet rdzp = new DataSet();
            rdzp.Tables.Add("r_teldarel_zf");
            rdzp.Tables[0].Columns.Add("k_varianta", System.Type.GetType("System.Int32"));
            rdzp.Tables[0].Columns.Add("k_sr_pol", System.Type.GetType("System.Int32"));
            rdzp.Tables[0].Columns.Add("rok", System.Type.GetType("System.Int32"));
            
            ArrayList roky = new ArrayList();
            // Years are the child nodes of the first root in treeView2, and each checked node's
            // Text must parse as an integer. With no year checked, both tables stay empty, yet
            // AktualizujZF is still called and the flag is still cleared.
            foreach (TreeNode node in _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    roky.Add(Convert.ToInt32(node.Text));
                }
            }

            for (int i = 0; i < roky.Count; i++)
            {
                foreach (DataRow kontrola in aktualizovane)
                {
                    DataRow row_teldarel = rdzp.Tables[0].NewRow();
                    row_teldarel["k_varianta"] = _hlavni._kodVarianty;
                    // k_sr_pol takes the kod of the teldarel row.
                    row_teldarel["k_sr_pol"] = kontrola["kod"];
                    row_teldarel["rok"] = roky[i];
                    rdzp.Tables[0].Rows.Add(row_teldarel);
                }
            }

            // This replaces the earlier selection, so rows with flag 0 go only into the first set.
            aktualizovane = polozkyDS.Tables["teldarel"].Select("teldarel_zf=1");

            DataSet rdzp_teldarel = new DataSet();
            rdzp_teldarel.Tables.Add("r_teldarel_zf");
            rdzp_teldarel.Tables[0].Columns.Add("k_varianta", System.Type.GetType("System.Int32"));
            rdzp_teldarel.Tables[0].Columns.Add("k_sr_pol", System.Type.GetType("System.Int32"));
            rdzp_teldarel.Tables[0].Columns.Add("rok", System.Type.GetType("System.Int32"));

            for (int i = 0; i < roky.Count; i++)
            {
                foreach (DataRow kontrola in aktualizovane)
                {
                    DataRow row_teldarel = rdzp_teldarel.Tables[0].NewRow();
                    row_teldarel["k_varianta"] = _hlavni._kodVarianty;
                    row_teldarel["k_sr_pol"] = kontrola["kod"];
                    row_teldarel["rok"] = roky[i];
                    rdzp_teldarel.Tables[0].Rows.Add(row_teldarel);
                }
            }

            modulSRControl.AktualniModulSR.AktualizujZF(rdzp, rdzp_teldarel);
            // The flag is cleared only after AktualizujZF returns; if that call throws, it stays
            // set.
            AKTUALIZACE_FZ = false;
        }

        #region Save
        /// <summary>
        /// Aktualizace databáze. 
        /// </summary>
        /// <param name="rok">Rok souhrnného rozpočtu</param>
        /// <param name="investor">Kód partnera</param>
        /// <param name="OBJ"> Kód objektu, ve kterem se edituje (Pokud nejde o podkapitoly)</param>
        public void SaveAktual(int rok, int investor, int OBJ)
        {
            // After this line Zmenena_Matrice_SR is false whatever it was before.
            if (Zmenena_Matrice_SR) {Zmenena_Matrice_SR = false;}
           
            Cursor.Current = Cursors.WaitCursor;

            // Formulas are saved first, with the object code. RefreshData runs before the value
            // branch below, so that branch works on whatever state RefreshData leaves.
            if (AKTUALIZE_VZ)
            {
                Vzorec.UlozVzorce(_hlavni._kodVarianty, _hlavni, OBJ);
                AKTUALIZE_VZ = false;

                RefreshData();
            }

            // Values are written only when AKTUALIZE_DB is set and both DataSets have a table;
            // otherwise nothing is written and the flag stays as it was.
            if (AKTUALIZE_DB && polozkyDS.Tables.Count > 0 && new_polozky.Tables.Count > 0)
            {
                // A nonzero OBJ writes per-object values to r_sr_hodnoty_rozpis_eta with a k_etapa
                // column. OBJ 0 writes fixed articles to r_sr_hodnoty_rozpis.
                if (OBJ != 0) //objekty
                {
                    //je pouzita v objektové části
                    object prechozi_cislo = _hlavni.ucStromIR1.objekty.Select("kod=" + OBJ)[0]["k_predch"];

                    if (prechozi_cislo != null)// už tu byly vyplněny hodnoty k jinému objektu
                    {
                        //aktualizace záznamů v DB
                        DataTable Mzmenene_hodnoty = polozkyDS.Tables[0].GetChanges(DataRowState.Modified);

                        if (Mzmenene_hodnoty != null)
                        {
                            // The per-object target has no variant or provision columns but needs
                            // k_etapa, so these columns are swapped and every row gets the object
                            // currently selected in the tree.
                            Mzmenene_hodnoty.Columns.Remove("k_varianta");
                            Mzmenene_hodnoty.Columns.Remove("oc_stavobj");
                            Mzmenene_hodnoty.Columns.Remove("oc_provsoub");

                            Mzmenene_hodnoty.Columns.Add("k_etapa", Type.GetType("System.Int32"));

                            for (int i=0; i<Mzmenene_hodnoty.Rows.Count; i++)
                            {
                                Mzmenene_hodnoty.Rows[i]["k_etapa"]= _hlavni.ucStromIR1.OBJEKT;
                            }
                        }

                        // The columns are changed on a copy, so new_polozky keeps the layout that
                        // ZapisRadek fills.
                        DataSet new_polozky_docasna_ds = new_polozky.Copy();

                        new_polozky_docasna_ds.Tables[0].Columns.Remove("k_varianta");
                        new_polozky_docasna_ds.Tables[0].Columns.Remove("oc_stavobj");
                        new_polozky_docasna_ds.Tables[0].Columns.Remove("oc_provsoub");

                        new_polozky_docasna_ds.Tables[0].Columns.Add("k_etapa", Type.GetType("System.Int32"));
                        for (int i=0; i<new_polozky_docasna_ds.Tables[0].Rows.Count; i++)
                        {
                            new_polozky_docasna_ds.Tables[0].Rows[i]["k_etapa"]= _hlavni.ucStromIR1.OBJEKT;
                        }

                        // New rows are always sent, even when there are none; the changed set is
                        // sent only when it has rows, otherwise null is passed.
                        if (Mzmenene_hodnoty!= null && Mzmenene_hodnoty.Rows.Count > 0)
                        {
                            DataSet dss = new DataSet();
                            dss.Tables.Add(Mzmenene_hodnoty);
                            //ulozit do DB přímo změněné hodnoty polozkyDS_kopie
                            modulSRControl.AktualniModulSR.AktualizujDBSR(dss, new_polozky_docasna_ds, "r_sr_hodnoty_rozpis_eta");
                            Mzmenene_hodnoty.Rows.Clear();
                        }
                        else
                        {
                            modulSRControl.AktualniModulSR.AktualizujDBSR(null, new_polozky_docasna_ds, "r_sr_hodnoty_rozpis_eta");
                        }

                        new_polozky.Tables[0].Rows.Clear();

                        polozkyDS.AcceptChanges();
                        AKTUALIZE_DB = false;

                        //Nachystání druhého DataSetu
                        ArrayList objekt_investor = new ArrayList();
                        objekt_investor.Add(_hlavni.ucStromIR1.INVESTOR);

                        ArrayList objekt_rok = new ArrayList();
                        objekt_rok.Add(_hlavni.ucStromIR1.ROK);

                        // polozkyDS is replaced with fresh data for the tree's investor, year and
                        // object; the shared steps after the branch still run afterwards.
                        polozkyDS = modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], objekt_investor, objekt_rok, _hlavni.ucStromIR1.OBJEKT,true);

                    }
                }
                else//pevné články
                {
                    // Fixed-article path: modified rows are sorted into updates and inserts before
                    // they are sent.
                    DataTable Zmenene_hodnoty = polozkyDS.Tables[0].GetChanges(DataRowState.Modified);

                    if (Zmenene_hodnoty != null)
                    {
                        for (int i=0;i<Zmenene_hodnoty.Rows.Count;i++)
                        {
                            // A row with no variant, or variant -1, is a value created in this
                            // session. It gets its variant, investor and year from the arguments,
                            // and its oc is cleared. A subchapter row (kod 0) is copied into
                            // new_polozky and deleted from the change set, so it is inserted
                            // instead of updated.
                            if (Zmenene_hodnoty.Rows[i]["k_varianta"]==DBNull.Value || (int)Zmenene_hodnoty.Rows[i]["k_varianta"] == -1)// změny v nově vytvořených hodnotách
                            {
                                Zmenene_hodnoty.Rows[i]["oc"]=DBNull.Value;
                                Zmenene_hodnoty.Rows[i]["k_varianta"]=_hlavni._kodVarianty;
                                Zmenene_hodnoty.Rows[i]["k_partner"]=investor;
                                Zmenene_hodnoty.Rows[i]["rok"]=rok;
                                if (Convert.ToInt32(Zmenene_hodnoty.Rows[i]["kod"]) == 0)//podkapitola
                                {
                                    new_polozky.Tables[0].ImportRow(Zmenene_hodnoty.Rows[i]);
                                    Zmenene_hodnoty.Rows[i].Delete();
                                }
                            }
                        }

                        // Taking Modified rows again drops the ones deleted above; the result is
                        // null if none remain.
                        Zmenene_hodnoty=Zmenene_hodnoty.GetChanges(DataRowState.Modified);
                    }

                    if (Zmenene_hodnoty != null && Zmenene_hodnoty.Rows.Count > 0)
                    {
                        DataSet dss = new DataSet();
                        dss.Tables.Add(Zmenene_hodnoty);
                        //ulozit do DB přímo změněné hodnoty polozkyDS_kopie
                        modulSRControl.AktualniModulSR.AktualizujDBSR(dss, new_polozky,"r_sr_hodnoty_rozpis");
                        Zmenene_hodnoty.Rows.Clear();
                    }
                    else
                    {
                        modulSRControl.AktualniModulSR.AktualizujDBSR(null, new_polozky, "r_sr_hodnoty_rozpis");
                    }
                }

                // On either path, the queued inserts are emptied and both DataSets accept changes,
                // so the next save starts with no pending rows.
                new_polozky.Tables[0].Rows.Clear();
                new_polozky.AcceptChanges();

                polozkyDS.AcceptChanges();
                AKTUALIZE_DB = false;

                //Nachystání druhého DataSetu
                ArrayList victor_investor = new ArrayList();
                victor_investor.Add(_hlavni.ucStromIR1.INVESTOR);

                ArrayList victor_rok = new ArrayList();
                victor_rok.Add(_hlavni.ucStromIR1.ROK);

                // The reload uses the investor, year and object selected in the tree, not the rok
                // and investor arguments.
                DataSet victor = modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], victor_investor, victor_rok, _hlavni.ucStromIR1.OBJEKT,true);

                NactiDataSR(victor);
                // ZapisRadek looks rows up with Rows.Find on kod, which needs a primary key, so
                // k_psr is set as the key again after reloading.
                DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = polozkyDS.Tables[0].Columns["k_psr"];
                polozkyDS.Tables[0].PrimaryKey = PrimaryKeyColumns;

            }
            
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region ZapisCenu
        /// <summary>
        /// Přičte hodnoty řádku nInd k nadřazené kapitole řádku rInd
        /// </summary>
        /// <param name="rInd">Aktuální řádek</param>
        /// <param name="nInd">Řádek, jehož hodnoty se přičítají</param>
        private void ZapisCenu(int rInd, int nInd)
        {
            this.c1FlexGrid2.GetCellRange(rInd,this.c1FlexGrid2.Cols["oc"].Index,rInd,this.c1FlexGrid2.Cols["oc"].Index);
            // The search starts at the edited row's own node, so a row with format 3 is its own
            // target.
            Node node = c1FlexGrid2.Rows[rInd].Node;

            //Nacyklení rodiče (aktuální kapitoly)
            while (node != null)
            {
                // Walks up from the edited row to the first ancestor whose DataRow (the node key)
                // has format "3"; if no ancestor has it, node ends as null and nothing is summed.
                if (((DataRow)node.Key)["format"].ToString().Trim() == "3") break;
                node = node.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.Parent);
            }

            if (node != null)
            {
                // Every value of both rows is read before any write, and PrevodNaDecimal turns the
                // cell contents into decimals.
                decimal stavobj = SdileneFce.PrevodNaDecimal (this.c1FlexGrid2[node.Row.Index, "oc_stavobj"]);
                decimal provsoub = SdileneFce.PrevodNaDecimal (this.c1FlexGrid2[node.Row.Index, "oc_provsoub"]);
                decimal skutecnost = SdileneFce.PrevodNaDecimal (this.c1FlexGrid2[node.Row.Index, "oc_skutecnost"]);
                decimal oc = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[node.Row.Index, "oc"]);
                decimal zbyva = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[node.Row.Index, "zbyva"]);
                decimal stavobjS = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[nInd, "oc_stavobj"]);
                decimal provsoubS = SdileneFce.PrevodNaDecimal (this.c1FlexGrid2[nInd, "oc_provsoub"]);
                decimal skutecnostS = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[nInd, "oc_skutecnost"]);
                decimal ocS = SdileneFce.PrevodNaDecimal (this.c1FlexGrid2[nInd, "oc"]);
                decimal zbyvaS = SdileneFce.PrevodNaDecimal (this.c1FlexGrid2[nInd, "zbyva"]);

                this.c1FlexGrid2[node.Row.Index, "oc_stavobj"] = stavobj + stavobjS;
                this.c1FlexGrid2[node.Row.Index, "oc_provsoub"] = provsoub + provsoubS;
                this.c1FlexGrid2[node.Row.Index, "oc_skutecnost"] = skutecnost + skutecnostS;
                this.c1FlexGrid2[node.Row.Index, "oc"] = oc + ocS;
                // The remainder is computed as the new oc minus the new actual amount, not by
                // adding the two zbyva cells. Example: chapter oc 100 and actual 30, plus a row
                // with oc 20 and actual 50, gives oc 120, actual 80 and zbyva 40.
                decimal zbbyva = oc + ocS - (skutecnost+ skutecnostS);
                this.c1FlexGrid2[node.Row.Index, "zbyva"] = zbbyva;
                CellRange ra = this.c1FlexGrid2.GetCellRange(node.Row.Index, this.c1FlexGrid2.Cols["zbyva"].Index);

                
                // A negative remainder gets the chyba style. Once it is no longer negative, a cell
                // still styled chyba takes the style of the znacka cell in the same row.
                if (zbbyva < 0) ra.Style = this.c1FlexGrid2.Styles["chyba"];
                else if (ra.Style.Name == "chyba") ra.Style = this.c1FlexGrid2.GetCellRange(node.Row.Index ,this.c1FlexGrid2.Cols["znacka"].Index).Style;
            }
        }
        #endregion

        /// <summary>
        /// Scans znackyHT for the first entry whose value string equals node exactly
        /// (case-sensitive) and returns its key as int. It returns 0 when nothing matches, so a
        /// miss looks the same as a key of 0, and with duplicate values Hashtable order decides
        /// which key is found.
        /// </summary>
        public int FindKey(string node)
        {
            IDictionaryEnumerator List = znackyHT.GetEnumerator();
            while (List.MoveNext())
            {
                if (String.Compare(List.Value.ToString(), node) == 0)
                {
                    return (int)List.Key;
                }
            }
            return 0;
        }

        /// <summary>
        /// Zápis do grid, když se změní hodnota v daném řádku (uzlu) v matici souhrného rozpočtu
        /// </summary>
        /// <param name="row">řádek změněné buňky</param>
        /// <param name="col">sloupec změněné buňky</param>
        private void ZapisRadek(int row, int col)
        {
            // CoByloEditovano 1 means oc was edited and 2 means oc_skutecnost was; stara_hodnota
            // must hold the value before the edit. Example: oc_inv 500 with oc changed from 40 to
            // 70 gives oc_inv 530. Any other value leaves the totals unchanged.
            if (CoByloEditovano == 1)
            {
                this.c1FlexGrid2[row, "oc_inv"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_inv"])+ SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc"])- stara_hodnota;
                this.c1FlexGrid2[row, "oc_celkem"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_celkem"])+ SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc"])- stara_hodnota;

            }
            else
            {
                if (CoByloEditovano == 2)
                {
                    this.c1FlexGrid2[row, "oc_inv_skutecnost"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_inv_skutecnost"]) + SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_skutecnost"]) - stara_hodnota;
                    this.c1FlexGrid2[row, "oc_celkem_skutecnost"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_celkem_skutecnost"]) + SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_skutecnost"]) - stara_hodnota;
                }
            }

            // Only node rows are carried into the DataSets.
            if (this.c1FlexGrid2.Rows[row].IsNode)
            {    
                Node node = c1FlexGrid2.Rows[row].Node;
                // kod in UserData must be an Int32. Rows.Find needs a primary key on each table,
                // and SaveAktual sets it on polozkyDS.
                int PSR = (int)((DataRow)c1FlexGrid2.Rows[row].UserData)["kod"];
                DataRow polozka = polozkyDS.Tables[0].Rows.Find(PSR);
                DataRow nova_polozka = new_polozky.Tables[0].Rows.Find(PSR);

                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && col == c1FlexGrid2.Cols["ZF"].Index)
                {
                    // With TELDAREL on and the ZF column edited, only the VAT flag in table 1 changes;
                    // it reaches the database later through SaveFZ, not through SaveAktual.
                    polozkyDS.Tables[1].Rows.Find(PSR)["teldarel_zf"] = (int)this.c1FlexGrid2[row, this.c1FlexGrid2.Cols["hodnotaZF"].Index];
                    // update do DB zecela na závěr
                }
                else
                {
                    // When the item is neither loaded nor queued, a new row is queued in
                    // new_polozky. Its variant, investor and year come from the tree, and it holds
                    // only the edited amount.
                    if (polozka == null && nova_polozka == null)
                    {
                        DataRow r = new_polozky.Tables[0].NewRow();
                        r["k_psr"] = PSR;
                        r["k_varianta"] = _hlavni._kodVarianty;
                        r["k_partner"] = _hlavni.ucStromIR1.INVESTOR;
                        r["rok"] = _hlavni.ucStromIR1.ROK;

                        if (CoByloEditovano == 1) r["oc"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc"]);
                        if (CoByloEditovano == 2) r["oc_skutecnost"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_skutecnost"]);

                        new_polozky.Tables[0].Rows.Add(r);
                    }
                    else
                    {
                        // Editing a loaded row marks it Modified, so the GetChanges calls in
                        // SaveAktual send it as an update.
                        if (polozka != null)
                        {
                            if (CoByloEditovano == 1) polozka["oc"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc"]);
                            if (CoByloEditovano == 2) polozka["oc_skutecnost"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_skutecnost"]);
                        }
                        else
                        {
                            if (nova_polozka != null)
                            {
                                // A row that is already queued also takes the current provision
                                // and construction amounts from the grid.
                                nova_polozka["oc_provsoub"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_provsoub"]);
                                nova_polozka["oc_stavobj"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_stavobj"]);

                                if (CoByloEditovano == 1) nova_polozka["oc"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc"]);
                                if (CoByloEditovano == 2) nova_polozka["oc_skutecnost"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[row, "oc_skutecnost"]);
                            }
                        }
                    }
                }
            }
        }

        #region ZobrazCiselnik_seznamPolozek

        /// <summary>
        /// Funkce ovládající číselník SR typy
        /// </summary>
        public void ZobrazCiselnik_seznamPolozek()
        {
            // Saving is offered when the first tab is active with pending values, or when VAT
            // flags are pending on any tab. SaveFZ runs only while its flag is still set, since
            // SaveAktual does not clear it. Answering No leaves the edits unsaved, and
            // AKTUALIZE_DB is cleared at the end anyway.
            if ((((System.Windows.Forms.TabControl)_hlavni.TabControlHlavni).SelectedTab == _hlavni.TabControlHlavni.TabPages[0] && AKTUALIZE_DB) || AKTUALIZACE_FZ)
            {
                if (MessageBox.Show(this, StringResource.GetString("strMBSave"), "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveAktual(_hlavni.ucStromIR1.ROK, _hlavni.ucStromIR1.INVESTOR, _hlavni.ucStromIR1.OBJEKT);

                    if (AKTUALIZACE_FZ)
                    {
                        SaveFZ();
                    }
                }
            }
            // The codebook opens as a checkable grid in the investment view.
            AspeClient.modulCiselniky.frmCisSRTypy frmCisSRTypy1=new AspeClient.modulCiselniky.frmCisSRTypy();
            frmCisSRTypy1.pgsCisSRTypy1.SetCheckableGrid = true;
            frmCisSRTypy1.pgsCisSRTypy1.ZobrazeniInvDod = AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Investicni;

            try

            {
                // The codebook record whose znacka matches the selected grid row is preselected;
                // apostrophes are doubled for the SQL literal. Any exception here is swallowed,
                // and the dialog then opens without a preselected record.
                int Vabl = c1FlexGrid2.Selection.r1;
                string znacka = c1FlexGrid2[Vabl, "znacka"].ToString();
                int Vabl_SRvetamySR = -1;
                DataSet DSPomoc = _hlavni.ivar.ProvedPrikazVracejiciData("select kod from c_sr_typy where znacka='" + znacka.Trim().Replace("'", "''") + "'");

                if (DSPomoc != null)
                {
                    if (DSPomoc.Tables[0].Rows.Count > 0)
                    {
                        Vabl_SRvetamySR = Convert.ToInt32(DSPomoc.Tables[0].Rows[0]["kod"]);
                        frmCisSRTypy1.pgsCisSRTypy1.KodVety = Vabl_SRvetamySR;
                    }
                }
            }
            catch
            {
            }
            // The dialog is modal and is disposed after it closes.
            frmCisSRTypy1.ShowDialog();
            frmCisSRTypy1.Dispose();

            AktualizujGridy(true);

            // With nothing selected, the first child node is chosen, so each tree must have at
            // least one node there.
            if (_hlavni.ucStromIR1.treeView1.SelectedNode == null) _hlavni.ucStromIR1.treeView1.SelectedNode = _hlavni.ucStromIR1.treeView1.Nodes[0].Nodes[0];
            if (_hlavni.ucStromIR1.treeView2.SelectedNode == null) _hlavni.ucStromIR1.treeView2.SelectedNode = _hlavni.ucStromIR1.treeView2.Nodes[0].Nodes[0];
            if (_hlavni.ucStromIR1.treeView3.SelectedNode == null) _hlavni.ucStromIR1.treeView3.SelectedNode = _hlavni.ucStromIR1.treeView3.Nodes[0];

            ArrayList investor = new ArrayList();
            // The investor comes from the node's Tag and the year from its Text. Object 0 is
            // passed, so fixed-article data is loaded whatever object is selected.
            investor.Add(Convert.ToInt32(_hlavni.ucStromIR1.treeView1.SelectedNode.Tag));

            ArrayList rok = new ArrayList();
            rok.Add(Convert.ToInt32(_hlavni.ucStromIR1.treeView2.SelectedNode.Text));

            DataSet victor = modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], investor, rok,0,true);

            NactiDataSR(victor);

            // The data has just been reloaded, so the value flag is cleared to match.
            AKTUALIZE_DB = false;
        }
        #endregion
    }
}
