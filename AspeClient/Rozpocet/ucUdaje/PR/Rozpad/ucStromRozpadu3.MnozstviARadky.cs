/*
 * Recomputes the quantity, duration, price and weight columns of a breakdown tree shown in the
 * flex1 grid, and handles the context-menu actions that add, copy, rebuild and delete its rows.
 * Each grid row carries its DataRow from dt_Rozpad in UserData, and every computed value is
 * written to both the DataRow and the grid cell, so the two stay in step. Quantity recalculation
 * runs top-down: a row's own quantity is computed first, then its children recursively, and each
 * row's price and weight follow from its new total quantity. Insertion paths give new rows
 * negative codes, place them in dt_Rozpad after their siblings, attach a grid node and then
 * recompute that subtree, prices and weight sums.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Tools;
using System.Collections.Generic;
using System.Collections;
using C1.Win.C1FlexGrid;
using UtilityLibrary;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    public partial class ucStromRozpadu3 : UserControl
    {
        #region Methods
        #region Methods - výpočty množství
        /// <summary>
        /// Derives a row's per-unit aggregated quantity from faktor and norma, then its quantity
        /// and total. Values are rounded to pocet_mist_mnozstvi places. Example for a Vykon row
        /// with an empty faktor (treated as 1) and norma 4: per-unit is 0.25; with an aggregated
        /// quantity of 8, mnozstvi is 2; with MnozstviVV 3, the total is 6. Price and weight are
        /// refreshed at the end even when the calculation fails.
        /// </summary>
        private void _PrepocetMnozstviZ_VV(int e_row_num)
        {
            TYP_VYKON typ_vykon;
            // The whole-item quantity that multiplies each row's quantity into
            // nonDB_mnozstvi_celkem.
            decimal iMnozstviVV = (decimal)Aktualni.PolRozp.MnozstviVV;
            decimal mnozstviAgrPOP = StaticFce.O2D(_MnozstviAgregovane(e_row_num));
            decimal mnozstviAgrPOP_pom = StaticFce.O2D(_MnozstviAgregovanePOM(e_row_num));
            DataRow dr = (System.Data.DataRow)flex1.Rows[e_row_num].UserData;

            // A deleted DataRow's values can't be read or written, so such rows are skipped.
            if (dr.RowState == DataRowState.Deleted)
                return;

            try
            {
                // An empty typ_vykon is treated as Vykon.
                if (dr["typ_vykon"] != DBNull.Value)
                    typ_vykon = (TYP_VYKON)(byte)dr["typ_vykon"];
                else
                    typ_vykon = TYP_VYKON.Vykon;
                if (dr["norma"] != DBNull.Value)
                {
                    if (typ_vykon == TYP_VYKON.Vykon)
                    {
                        // A zero Vykon norma would make the division throw, so the per-unit value
                        // is set to zero and nonDB_doba is left as it was.
                        if (object.Equals(dr["norma"], new decimal(0, 0, 0, false, 1)))
                            dr["nonDB_mn_na_j_agr"] = flex1[e_row_num, "nonDB_mn_na_j_agr"] = new decimal(0, 0, 0, false, 1);
                        else
                        {
                            // Vykon: faktor is divided by norma, and the duration is the auxiliary
                            // aggregated quantity divided by the same norma.
                            dr["nonDB_mn_na_j_agr"] = flex1[e_row_num, "nonDB_mn_na_j_agr"] = 
                                Matika.Round(this.FO2D(dr["faktor"]) / (decimal)dr["norma"], pocet_mist_mnozstvi);
                            dr["nonDB_doba"] = flex1[e_row_num, "nonDB_doba"] =
                                Matika.Round(mnozstviAgrPOP_pom / (decimal)dr["norma"], pocet_mist_mnozstvi);
                        }
                    }
                    else if (typ_vykon == TYP_VYKON.Norma)
                    {
                        // Norma: norma is multiplied by faktor, and a duration has no meaning
                        // here, so it is cleared in both the row and the grid.
                        dr["nonDB_mn_na_j_agr"] = flex1[e_row_num, "nonDB_mn_na_j_agr"] = Matika.Round((decimal)dr["norma"] * this.FO2D(dr["faktor"]), pocet_mist_mnozstvi);
                        dr["nonDB_doba"] = DBNull.Value;
                        flex1[e_row_num, "nonDB_doba"] = null;
                    }

                    // Reads the per-unit value back from the row just written; an empty value
                    // counts as 1.
                    dr["mnozstvi"] = flex1[e_row_num, "mnozstvi"] = Matika.Round(mnozstviAgrPOP * this.FO2D(dr["nonDB_mn_na_j_agr"]), pocet_mist_mnozstvi);
                    dr["nonDB_mnozstvi_celkem"] = flex1[e_row_num, "nonDB_mnozstvi_celkem"] = Matika.Round(iMnozstviVV * this.FO2D(dr["mnozstvi"]), pocet_mist_mnozstvi);
                }
                else
                {
                    // Without a norma, no quantity can be derived, so all three quantity columns
                    // are emptied.
                    dr["nonDB_mn_na_j_agr"] = dr["nonDB_mnozstvi_celkem"] = dr["mnozstvi"] = DBNull.Value;
                    flex1[e_row_num, "nonDB_mn_na_j_agr"] = flex1[e_row_num, "nonDB_mnozstvi_celkem"] = flex1[e_row_num, "mnozstvi"] = null;
                }
            }
            catch (Exception ex)
            {
                // The error is reported and the quantities are emptied instead of being left
                // half-updated.
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
                dr["nonDB_mn_na_j_agr"] = dr["nonDB_mnozstvi_celkem"] = dr["mnozstvi"] = DBNull.Value;
                flex1[e_row_num, "nonDB_mn_na_j_agr"] = flex1[e_row_num, "nonDB_mnozstvi_celkem"] = flex1[e_row_num, "mnozstvi"] = null;
            }
            // Price and weight both depend on nonDB_mnozstvi_celkem, so they must run after it is
            // set.
            this.PrepocetMnozstvi_x_JC(e_row_num);
            this.PrepocetMnozstvi_x_Jhm(e_row_num);
        }

        public void ZmenaMnozstvi_VV()
        {
            this.AktualizujMnozstviAll();
        }

        /// <summary>
        /// Reads a decimal cell, treating DBNull as 1.0 so a missing factor leaves a product
        /// unchanged; any boxed value that isn't a decimal throws on the unboxing cast.
        /// </summary>
        private decimal FO2D(Object obj1)
        {
            if (obj1 == DBNull.Value)
                return new decimal(10, 0, 0, false, 1);
            else
                return (decimal)obj1;
        }
        private decimal O2D(Object obj1)
        {
            if (obj1 == DBNull.Value)
                return new decimal(10, 0, 0, false, 1);
            else
                return (decimal)obj1;
        }

        /// <summary>
        /// Recomputes every row: it walks the top-level siblings from grid row 1, and for each one
        /// it recomputes the node and then its whole subtree. The weight sum is refreshed once at
        /// the end. With one row or fewer, nothing is done.
        /// </summary>
        private void AktualizujMnozstviAll()
        {
            if (flex1.Rows.Count > 1)
            {
                for (C1.Win.C1FlexGrid.Node itNode = flex1.Rows[1].Node; itNode != null; itNode = itNode.GetNode(NodeTypeEnum.NextSibling))
                {
                    this._PrepocetMnozstviZ_VV(itNode.Row.SafeIndex);
                    if (itNode != null)
                        this._AktualizujMnozstviThrough(itNode);
                }
                ProvedSoucetHmotnosti(false);
            }
        }
        
        /// <summary>
        /// Recomputes the node at the given grid row and all of its descendants.
        /// </summary>
        private void AktualizujMnozstviPodleFactorNorma_Dolu(int e_row)
        {
            C1.Win.C1FlexGrid.Node itNode = flex1.Rows[e_row].Node;
            if (itNode != null)
            {
                this._PrepocetMnozstviZ_VV(itNode.Row.SafeIndex);
                this._AktualizujMnozstviThrough(itNode);
            }
        }

        /// <summary>
        /// Pre-order walk: each child is recomputed before its own children, and siblings are
        /// handled in grid order.
        /// </summary>
        private void _AktualizujMnozstviThrough(C1.Win.C1FlexGrid.Node itNode)
        {
            itNode = itNode.GetNode(NodeTypeEnum.FirstChild);
            while (itNode != null)
            {
                this._PrepocetMnozstviZ_VV(itNode.Row.SafeIndex);
                if (itNode != null)
                    this._AktualizujMnozstviThrough(itNode);
                itNode = itNode.GetNode(NodeTypeEnum.NextSibling);
            }
        }

        /// <summary>
        /// Price per aggregated unit is jc × per-unit quantity, and the total price is jc × total
        /// quantity, both passed through StaticFce.RoundNorm. Example: jc 100 and total 6 give 600.
        /// If either factor is empty, the result is emptied.
        /// </summary>
        private void PrepocetMnozstvi_x_JC(int e_row)
        {
            System.Data.DataRow dr = (System.Data.DataRow)flex1.Rows[e_row].UserData;
            if (dr.RowState == DataRowState.Deleted)
                return;

            if (dr != null)
            {
                if (dr["jc"] != DBNull.Value && dr["nonDB_mn_na_j_agr"] != DBNull.Value)
                    dr["nonDB_cena_na_j_agr"] = flex1[e_row, "nonDB_cena_na_j_agr"] = 
                        StaticFce.RoundNorm((decimal)dr["jc"] * (decimal)dr["nonDB_mn_na_j_agr"]);
                else
                    dr["nonDB_cena_na_j_agr"] = flex1[e_row, "nonDB_cena_na_j_agr"] = DBNull.Value;

                if (dr["jc"] != DBNull.Value && dr["nonDB_mnozstvi_celkem"] != DBNull.Value)
                    dr["nonDB_Cena_Celkem"] = flex1[e_row, "nonDB_Cena_Celkem"] = 
                        StaticFce.RoundNorm((decimal)dr["jc"] * (decimal)dr["nonDB_mnozstvi_celkem"]);
                else
                    dr["nonDB_Cena_Celkem"] = flex1[e_row, "nonDB_Cena_Celkem"] = DBNull.Value;
            }
        }
        /// <summary>
        /// Pepečte hmotnosti (dostačuje nahrazení hmotnosti za mj hm)
        /// </summary>
        /// <param name="e_row"></param>
        private void PrepocetMnozstvi_x_Jhm(int e_row)
        {
            System.Data.DataRow dr = (System.Data.DataRow)flex1.Rows[e_row].UserData;
            if (dr.RowState == DataRowState.Deleted)
                return;

            // Weights are jhm1/jhm2 × total quantity. Unlike prices, they are not rounded here.
            if (dr != null)
            {
                if (dr["jhm1"] != DBNull.Value && dr["nonDB_mnozstvi_celkem"] != DBNull.Value)
                    dr["nonDB_hm1"] = flex1[e_row, "nonDB_hm1"] = (decimal)dr["jhm1"] * (decimal)dr["nonDB_mnozstvi_celkem"];
                else
                    dr["nonDB_hm1"] = flex1[e_row, "nonDB_hm1"] = DBNull.Value;

                if (dr["jhm2"] != DBNull.Value && dr["nonDB_mnozstvi_celkem"] != DBNull.Value)
                    dr["nonDB_hm2"] = flex1[e_row, "nonDB_hm2"] = (decimal)dr["jhm2"] * (decimal)dr["nonDB_mnozstvi_celkem"];
                else
                    dr["nonDB_hm2"] = flex1[e_row, "nonDB_hm2"] = DBNull.Value;
            }
        }


        #endregion
        #region Metody grid

        private void flex1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void menuItemCopy_Click(object sender, EventArgs e)
        {
            // The row under the cursor (flex1.Row) is the copy source.
            if (flex1.Rows.Selected.Count > 0)
            {
                System.Data.DataRow drK = (System.Data.DataRow)flex1.Rows[flex1.Row].UserData;
                KopirovaniRozpadu wKopRoz = new KopirovaniRozpadu(this.dt_Rozpad, drK, this.ucPRUdaje_hlavni.Row0);
                if (DialogResult.OK == wKopRoz.ShowDialog())
                {
                    C1.Win.C1FlexGrid.Node ParentNode = null;
                    // VlozRadek sets ParentNode to the node it attaches to, or to the new node
                    // itself for a top-level copy; that node is selected afterwards.
                    int new_kod = VlozRadek(wKopRoz.dr, ref ParentNode);
                    // Passing new_kod as agreg_kod keeps the fresh copy from being copied again as
                    // a child of the original.
                    KopirujAgregaci(new_kod, drK["kod"], new_kod);

                    VypocetCenZPolozekRozpadu(); // nutno zavolat i z důvodů že dosavadní množstí na j jc nemusí odpovídat (pokud by existovali agregace pod vkládanou položkou
                    ProvedSoucetHmotnosti(true); //  nutno zavolat i z důvodů že dosavadní množstí na j hm nemusí odpovídat (pokud by existovali agregace pod vkládanou položkou
                    this.OStylujSloupce();

                    this.flex1.Focus();
                    this.flex1.Select(ParentNode.Row.SafeIndex, 1);

                    if (e is AkceKalkulaciArg)
                        (e as AkceKalkulaciArg).PovedloSe = true;

                    zmena = true;
                }
            }
        }

        private void KopirujAgregaci(int new_kod, Object old_kod, Object agreg_kod)
        {
            // Codes are formatted straight into the filter, so they must be plain numbers. Rows
            // inserted earlier in this copy are excluded by their codes so the copied subtree is
            // not copied into itself.
            string filtr = string.Format("k_predch = {0} and kod <> {1} and kod <> {2}",
                                                old_kod, new_kod, agreg_kod);
            C1.Win.C1FlexGrid.Node ParentNode = null;
            // Select returns a fixed array, so rows added during the loop don't change what is
            // iterated.
            foreach (DataRow dr in this.dt_Rozpad.Select(filtr))
            {
                System.Data.DataRow drVlozit = dt_Rozpad.NewRow();
                // The source row is cloned so the original keeps its parent; only the clone is
                // re-parented under the new code.
                drVlozit.ItemArray = dr.ItemArray;
                drVlozit["k_predch"] = new_kod;

                // ParentNode starts as null at each level: the first insert looks the parent up
                // and later siblings reuse it through the ref argument.
                int new_kod_new = VlozRadek(drVlozit, ref ParentNode); //ParentNode slouží pro vložení vlastní agregace(by se měla vytvořit první stále)

                // Recurses with the source child's code so its own descendants are copied under
                // the new child.
                KopirujAgregaci(new_kod_new, dr["kod"], agreg_kod);
            }
        }

        /// <summary>
        /// Inserts a copy of _row into dt_Rozpad and the grid with a fresh negative code, and
        /// returns that code. A top-level row gets a level-0 grid row. A child goes under
        /// ParentNode, which is found by matching its DataRow kod to k_predch when it is null. If
        /// no parent node is found, the row is removed again and 1 is returned.
        /// </summary>
        private int VlozRadek(System.Data.DataRow _row, ref C1.Win.C1FlexGrid.Node ParentNode)
        {
            C1.Win.C1FlexGrid.Node itNode1;
            int new_rix;
            int new_kod; // privátní sada která je v podřízenosti nové hlavičky 
            DataRow dr = dt_Rozpad.NewRow();
            // The row is cloned again so the caller's row is never attached to the table.
            dr.ItemArray = _row.ItemArray;
            dr["kod"] = new_kod = this.NewNegativeCode(this.dt_Rozpad);

            if (dr["k_predch"] == DBNull.Value)
            {
                this.VlozNaPozici(dr); // vložení a setřídění
                C1.Win.C1FlexGrid.Row itRow1 = this.flex1.Rows.Add();
                itRow1.IsNode = true; itNode1 = itRow1.Node;
                itNode1.Level = 0;
                itRow1.Visible = true;
                new_rix = itRow1.SafeIndex;

                ParentNode = itNode1;
            }
            else
            {
                this.VlozNaPozici(dr);

                if (ParentNode == null)
                {
                    foreach (C1.Win.C1FlexGrid.Row row in this.flex1.Rows)
                    {
                        // Node.Key is read as the node's DataRow, and its kod is matched to the
                        // new row's k_predch.
                        if (row.Node != null && Object.Equals(((DataRow)row.Node.Key)["kod"], dr["k_predch"]))
                        {
                            ParentNode = row.Node;
                            break;
                        }
                    }
                    if (ParentNode == null)
                    {
                        this.dt_Rozpad.Rows.Remove(dr);
                        return 1;
                    }
                }
                itNode1 = ParentNode.AddNode(NodeTypeEnum.LastChild, "");
                // Grid levels are one deeper than the parent node's.
                itNode1.Level = (int)ParentNode.Level + 1;
                new_rix = itNode1.Row.SafeIndex;
            }
            this.flex1.Rows[new_rix].UserData = dr;
            this.flex1.Rows[new_rix].IsNode = true;

            // Uses the row's type icon when it has one, otherwise the first image of imageList2.
            if (dr["k_typ_pkv-c_kv_typy-k_ikona"] != DBNull.Value)
                itNode1.Image = this.imageListProFlexiGrid.Images[this.PridejAVratIndexIkonyVImagelistu((int)dr["k_typ_pkv-c_kv_typy-k_ikona"])]; // je v souboru
            else
                itNode1.Image = this.imageList2.Images[0];



            foreach (SloupecGridu sl in sloupce)
            {
                // kod and k_hist_dz are not copied into the grid; every other configured column
                // is.
                if (sl.id != "kod" && sl.id != "k_hist_dz")
                    this.flex1[new_rix, sl.id] = dr[sl.id];
            }
            
            // Recomputes the new row's subtree, then its own price and weight.
            this.AktualizujMnozstviPodleFactorNorma_Dolu(new_rix);
            this.PrepocetMnozstvi_x_JC(new_rix);
            this.PrepocetMnozstvi_x_Jhm(new_rix);

            return new_kod;
        }

        /// <summary>
        /// Adds a row to dt_Rozpad at its place in table order, filling nonDB_setrid from the
        /// variant's type order when k_typ_pkv is listed there. The order list is loaded once and
        /// then cached in sl_setrid. A child goes after the last existing typed sibling; if none,
        /// directly after its parent; if the parent row isn't found, at the end.
        /// </summary>
        private void VlozNaPozici(System.Data.DataRow row)
        {
            if (sl_setrid == null)
                sl_setrid = AktualniV.Varianta.IVar.KalkVzorec.PouziteTypyDlePoradi();

            if (row["k_typ_pkv"] != DBNull.Value && this.sl_setrid.Contains(row["k_typ_pkv"]))
                row["nonDB_setrid"] = this.sl_setrid[row["k_typ_pkv"]];

            System.Data.DataView dv = new System.Data.DataView(dt_Rozpad);
            if (row["k_predch"] == DBNull.Value) // pokud není předchozí hodnota uložena vložím na konec
            {
                this.dt_Rozpad.Rows.Add(row);
            }
            else
            {
                // The new row isn't in the table yet, so it can't match its own sibling filter.
                dv.RowFilter = String.Format("k_predch = '{0}' and k_typ_pkv is not null", row["k_predch"]);
                if (dv.Count == 0)
                {
                    // No typed siblings yet: the row goes right after its parent.
                    DataRow[] drs = this.dt_Rozpad.Select(String.Format("kod = {0}", row["k_predch"]));
                    if (drs.Length > 0)
                    {
                        this.dt_Rozpad.Rows.InsertAt(row, this.dt_Rozpad.Rows.IndexOf(drs[0]) + 1);
                    }
                    else // vložení na konec, z důvodů různých nesrovnalostí 
                    {
                        this.dt_Rozpad.Rows.Add(row);
                    }
                }
                else
                {
                    this.dt_Rozpad.Rows.InsertAt(row, this.dt_Rozpad.Rows.IndexOf(dv[dv.Count - 1].Row) + 1);
                }
            }
        }

        /// <summary>
        /// Adds a row beside the current one: it becomes a child of the current row's parent. If
        /// there is no such parent or no row is selected, it becomes a new top-level row. The row
        /// starts from default item data with the undetermined type. Grid level is the parent's
        /// Tree-Level, because data levels start at 1 and grid levels at 0. Example: a parent at
        /// Tree-Level 1 gives the new row Tree-Level 2 and grid level 1.
        /// </summary>
        private void menuItemNovejRoot_Click(object sender, EventArgs e)
        {
            int new_rix;
            DataRow drRodic = null;
            C1.Win.C1FlexGrid.Node itNodeRodic = null;
            C1.Win.C1FlexGrid.Node itNode;
            if (flex1.Row > 0)
            {
                C1.Win.C1FlexGrid.Node itNodeAktu = flex1.Rows[flex1.Row].Node;
                System.Data.DataRow dr1 = (System.Data.DataRow)flex1.Rows[flex1.Row].UserData;
                itNodeRodic = itNodeAktu.GetNode(NodeTypeEnum.Parent);
                if (itNodeRodic != null)
                    drRodic = (System.Data.DataRow)itNodeRodic.Row.UserData;
            }

            DataRow dr = dt_Rozpad.Rows.Add(Aktualni.PolRozp.IPR.VratDefaultNoveUdajePolozkyRozpadu());
            // The parent's DataRow is passed so its odstup can raise the new row's odstup.
            dr["odstup"] = this.KontrolujDatumyPriZakladani(drRodic);
            // The code is taken after the default row is already in the table, so the minimum
            // includes it.
            dr["kod"] = this.NewNegativeCode(this.dt_Rozpad);
            dr["k_typ_pkv"] = this.k_typ_pkv_neurceno;
            dr["varianta"] = System.DBNull.Value;
            dr["DZ"] = Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["dz"];
            dr["k_typ_pkv-c_kv_typy-znacka"] = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky((int)this.k_typ_pkv_neurceno, "c_kv_typy", "znacka");
            dr["k_typ_pkv-c_kv_typy-typ_pkv"] = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky((int)this.k_typ_pkv_neurceno, "c_kv_typy", "typ_pkv");
            if (itNodeRodic != null)
            {
                dr["Tree-Level"] = (int)drRodic["Tree-Level"] + 1;
                dr["k_predch"] = (int)drRodic["kod"];
                itNode = itNodeRodic.AddNode(NodeTypeEnum.LastChild, "");
                itNode.Level = (int)drRodic["Tree-Level"];
                new_rix = itNode.Row.SafeIndex;
            }
            else
            {
                dr["Tree-Level"] = 1;
                dr["k_predch"] = System.DBNull.Value;
                C1.Win.C1FlexGrid.Row itRow = this.flex1.Rows.Add();
                itRow.IsNode = true; itNode = itRow.Node;
                itNode.Level = 0;
                itRow.Visible = true;
                new_rix = itRow.SafeIndex;
            }
            this.flex1.Rows[new_rix].UserData = dr; this.flex1.Rows[new_rix].IsNode = true;
            object hgggg = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu((int)this.k_typ_pkv_neurceno);
            // The icon is set only when the undetermined type has one; otherwise the node keeps no
            // image.
            if (hgggg != DBNull.Value)
            {
                int iconKind = (int)hgggg;
                dr["k_typ_pkv-c_kv_typy-k_ikona"] = iconKind;
                itNode.Image = this.imageListProFlexiGrid.Images[this.PridejAVratIndexIkonyVImagelistu(iconKind)]; // je v souboru
            }

            foreach (SloupecGridu sl in sloupce)
            {
                if (sl.id != "kod" && sl.id != "k_hist_dz")
                    this.flex1[new_rix, sl.id] = dr[sl.id];
            }
            this.AktualizujMnozstviPodleFactorNorma_Dolu(new_rix);
            this.PrepocetMnozstvi_x_JC(new_rix);
            this.PrepocetMnozstvi_x_Jhm(new_rix);

            // Totals, weight sums and styling are refreshed after the new row's own values are
            // set.
            this.VypocetCenZPolozekRozpadu();
            this.ProvedSoucetHmotnosti(true);
            this.OStylujSloupce();

            this.flex1.Focus();
            this.flex1.Select(new_rix, 1);

            if (e is AkceKalkulaciArg)
                (e as AkceKalkulaciArg).PovedloSe = true;
            
            zmena = true;
        }

        /// <summary>
        /// Rebuilds the tree from dt_Rozpad with layoutReaded cleared, then stores the current
        /// column configuration only when it has entries.
        /// </summary>
        private void menuItem5_Click(object sender, EventArgs e)
        {
            this.layoutReaded = false;
            this.ZrusStrom();
            this.VytvorStrom(this.dt_Rozpad, true);

            ArrayList konfigurace = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            if (konfigurace.Count > 0)
                Konfigurace.ZapisKonfiguraci(config, konfigurace, true);
        }

        /// <summary>
        /// Returns one below the lowest negative kod, or -1 when the table is empty or has no
        /// negative codes. Example: codes 5 and -3 give -4, and codes 5 and 7 give -1.
        /// </summary>
        private int NewNegativeCode(System.Data.DataTable dt)
        {
            int low = -1;

            Object nejnizsiKod = dt.Compute("min(kod)", "");
            if ((nejnizsiKod != DBNull.Value) && ((int)nejnizsiKod < 0))
                low = ((int)nejnizsiKod) - 1;

            return low;
        }

        private int KontrolujDatumyPriZakladani(DataRow drP)
        //vrací odstup, pokud se jedna o typ hgm ze zahajeni na datum z anotaci varianty
        {
            int odstup = 0;
            // Only the first row of the variant's typ_hgm and dat_uzaverky properties is used.
            // Without it, odstup stays 0.
            System.Data.DataSet dts2 = AktualniV.Varianta.IVar.VratVlastnosti(new string[] { "typ_hgm", "dat_uzaverky" });
            if (dts2 != null && dts2.Tables.Count > 0 && dts2.Tables[0].Rows.Count > 0)
            {
                int typ_hgm;
                // An empty typ_hgm counts as Rucne, which leaves odstup at 0.
                if (dts2.Tables[0].Rows[0]["typ_hgm"] != DBNull.Value)
                    typ_hgm = (byte)dts2.Tables[0].Rows[0]["typ_hgm"];
                else
                    typ_hgm = (int)Typ_Hgm.Rucne;

                // An empty closing date becomes 1/1/0001, which makes the computed offset
                // negative, so odstup stays 0 unless the parent has a larger value.
                DateTime dt_uz = dts2.Tables[0].Rows[0]["dat_uzaverky"] == DBNull.Value ? new System.DateTime(1, 1, 1) : (DateTime)dts2.Tables[0].Rows[0]["dat_uzaverky"];

                if (typ_hgm == (int)Typ_Hgm.Anotace)
                {
                    // Jestli jde o anotaci varianty tak tam se zavolam                  
                    DateTime datPredpZTeto = ucPRUdaje_hlavni.VratZahajeni();

                    // Counts both end days: if the trimmed closing date is 9 days after the
                    // trimmed start, the offset is 10.
                    int odstupPrevedeno = (Kalendar.Instance.OrezDatum(dt_uz) - Kalendar.Instance.OrezDatum(datPredpZTeto)).Days + 1;
                    if (odstupPrevedeno > 0)
                        odstup = odstupPrevedeno;
                    if (drP != null && drP.Table.Columns.Contains("odstup"))
                    {
                        int odstupRodice = drP["odstup"] == DBNull.Value ? 0 : (int)drP["odstup"];

                        // The parent's stored odstup wins when it is larger than the offset just
                        // computed.
                        if (odstupRodice > odstupPrevedeno)
                            odstup = odstupRodice; // sloupec odstup je vyuzit pro predavani datumu zahajeni podrizene polponky
                    }
                }
            }
            return odstup;
        }

        /// <summary>
        /// Adds a child under the current row, or delegates to menuItemNovejRoot_Click when no row
        /// is current. The new node is created before its DataRow, and ZmenNadrazenouNaAgregaci is
        /// given the new node. The new row takes the parent's code as k_predch and the parent's
        /// Tree-Level + 1.
        /// </summary>
        private void menuItemPodrizena_Click(object sender, EventArgs e)
        {
            if (flex1.Row < 0)
            {
                menuItemNovejRoot_Click(sender, e);
                return;
            }

            C1.Win.C1FlexGrid.Node itNodeNew;
            C1.Win.C1FlexGrid.Node itNodeAktu = flex1.Rows[flex1.Row].Node;

            System.Data.DataRow drP = (System.Data.DataRow)flex1.Rows[flex1.Row].UserData;

            itNodeNew = itNodeAktu.AddNode(NodeTypeEnum.LastChild, "");
            this.ZmenNadrazenouNaAgregaci(itNodeNew);

            DataRow dr = dt_Rozpad.Rows.Add(Aktualni.PolRozp.IPR.VratDefaultNoveUdajePolozkyRozpadu());
            dr["odstup"] = this.KontrolujDatumyPriZakladani(drP);
            dr["k_predch"] = (int)drP["kod"];
            dr["k_typ_pkv"] = this.k_typ_pkv_neurceno;
            dr["varianta"] = System.DBNull.Value;
            dr["Tree-Level"] = (int)drP["Tree-Level"] + 1;
            // The code is computed after the default row is added, so the minimum includes that
            // row.
            dr["kod"] = this.NewNegativeCode(this.dt_Rozpad);
            dr["DZ"] = Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["dz"];
            itNodeNew.Row.UserData = dr;
            object kkjdfg = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu((int)this.k_typ_pkv_neurceno);
            if (kkjdfg != DBNull.Value)
            {
                int iconKind = (int)kkjdfg;
                dr["k_typ_pkv-c_kv_typy-k_ikona"] = iconKind;
                itNodeAktu.Image = this.imageListProFlexiGrid.Images[this.PridejAVratIndexIkonyVImagelistu(iconKind)]; // je v souboru
            }
            dr["k_typ_pkv-c_kv_typy-znacka"] = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky((int)this.k_typ_pkv_neurceno, "c_kv_typy", "znacka");
            dr["k_typ_pkv-c_kv_typy-typ_pkv"] = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky((int)this.k_typ_pkv_neurceno, "c_kv_typy", "typ_pkv");

            int new_rix = itNodeNew.Row.SafeIndex;
            foreach (SloupecGridu sl in sloupce)
            {
                if (sl.id != "kod" && sl.id != "k_hist_dz")
                    this.flex1[new_rix, sl.id] = dr[sl.id];
            }
            // The subtree under the new row is recomputed before the overall price and weight
            // totals.
            int nrk = itNodeNew.Row.SafeIndex;
            this.AktualizujMnozstviPodleFactorNorma_Dolu(nrk);
            this.PrepocetMnozstvi_x_JC(nrk);
            this.PrepocetMnozstvi_x_Jhm(nrk);

            this.VypocetCenZPolozekRozpadu();
            this.ProvedSoucetHmotnosti(true);
            this.OStylujSloupce();

            this.flex1.Focus();
            this.flex1.Select(new_rix, 1);
            if (e is AkceKalkulaciArg)
                (e as AkceKalkulaciArg).PovedloSe = true;
        }

        /// <summary>
        /// Post-order deletion under itNode: a child's subtree is handled before the child itself.
        /// A selected child forces deletion of all its descendants through forceDel. itNode itself
        /// is never deleted here, only its descendants. UserData is detached before DataRow.Delete,
        /// which marks existing rows Deleted and removes newly added ones; grid nodes stay in
        /// place, so the sibling walk still works.
        /// </summary>
        private void DeleteThrough(C1.Win.C1FlexGrid.Node itNode, bool forceDel)
        {
            itNode = itNode.GetNode(NodeTypeEnum.FirstChild);
            while (itNode != null)
            {
                if (itNode != null)
                {
                    System.Data.DataRow dr = (System.Data.DataRow)itNode.Row.UserData;
                    this.DeleteThrough(itNode, forceDel | itNode.Row.Selected);
                    if (itNode.Row.Selected | forceDel)
                    {
                        itNode.Row.UserData = null;
                        dr.Delete();
                    }
                }
                itNode = itNode.GetNode(NodeTypeEnum.NextSibling);
            }
        }
        #endregion
        #endregion
    }
}
