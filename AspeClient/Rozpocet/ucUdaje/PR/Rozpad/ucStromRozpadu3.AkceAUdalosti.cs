/*
 * Handles user actions on the tree grid flex1, where each data row carries its source DataRow in
 * UserData. These actions are deletion of selected rows, the toolbar expand-level buttons, cell
 * and column-drag guards, and price and weight recalculation through the server interfaces on
 * Aktualni.PolRozp. Deletion works in three passes: ChkMazator marks DataRows deleted and sets
 * their UserData to null, SmazOznaceneVFlexu removes the grid rows left without UserData, and
 * VypocetCenZPolozekRozpadu reprices what remains. NastavUdajeHlavni has to run first, because it
 * stores the parent ucPRUdaje and subscribes to its AkceHandler. Actions from that parent are
 * routed back into the same menu handlers, passing the AkceKalkulaciArg along so a handler can set
 * PovedloSe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using C1.Win.C1FlexGrid;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.DatoveZakladny;
using AspeClient.Rozpocet.ucUdaje.PR;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.PS.RuzneDefinice;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    /// <summary>
    /// стромовый вывод части конструктивных элементов 7. графы сметы smeta_clen
    /// </summary>
    public partial class ucStromRozpadu3 : System.Windows.Forms.UserControl
    {
        #region akce menu click
        /// <summary>
        /// Asks for confirmation only when at least one row is selected; the dialog text lists each
        /// selected row's znacka and nazev. After Yes, the DataRows are processed before any grid
        /// rows are removed, then prices are recalculated and zmena is set.
        /// </summary>
        private void menuItemMazani_Click(object sender, System.EventArgs e)
        {
            // Index 0 is skipped here as in every row loop of the file, so data rows start at 1;
            // the current row must also be a tree node.
            if (flex1.Row <= 0 || !flex1.Rows[flex1.Row].IsNode)
                return;

            string text = string.Format(StringResource.GetString("strSmazatZvolenePolozkyRozpadu"));

            System.Text.StringBuilder names = new System.Text.StringBuilder();

            // Scans all rows, not only the current one, so a multi-row selection is deleted as a
            // whole.
            for (int j = 1; j != flex1.Rows.Count; j++)
                if (flex1.Rows[j].Selected)
                    names.AppendFormat("{0} \t\t {1}\r\n", flex1[j, "znacka"], flex1[j, "nazev"].ToString());
            // The dialog object is created up front but shown only when names is non-empty.
            MsgTextBox f = new MsgTextBox();
            if (names.Length > 0)
            {
                text += names.ToString();
                f.ShowDialog(AspeClient.StringResource.GetString("strSmazat"), text, false);
                if (f.DialogResult == DialogResult.Yes)
                {
                    // Row 1 is taken as the first top-level node; NextSibling walks only that top
                    // level, and each node's subtree is handled inside ChkMazator through
                    // DeleteThrough.
                    Node root = flex1.Rows[1].Node;
                    while (root != null)
                    {
                        ChkMazator(root);
                        root = root.GetNode(NodeTypeEnum.NextSibling);
                    }
                    // Grid rows are removed only after every DataRow has been processed, since
                    // removing rows earlier would shift row indices and break the sibling walk.
                    SmazOznaceneVFlexu();
                    VypocetCenZPolozekRozpadu();
                    // Set only when the call came from ucPRUdaje_hlavni_AkceHandler; the toolbar
                    // passes null, which fails this test.
                    if (e is AkceKalkulaciArg)
                        ((e as AkceKalkulaciArg)).PovedloSe = true;

                    zmena = true;
                }
            }
        }

        /// <summary>
        /// pokud nechame pod uzlem, v nasem pripade agregaci, neco, co se pak odmaze, zustal nam tam tento administrativni record v nasem pripade typu agregace = 2, ktery uz nikdo pak uz neodmaze ani vs, alespon ja to drive nevedel, tak jsem to tak delal, je na case, kdy mi to doslo a opravil jsem .
        /// </summary>
        private void SmazOznaceneVFlexu()
        {
            // ted v datove strufe provedu to prochazeni a mazneni i v GRIDU
            for (int itera = flex1.Rows.Count - 1; itera >= 1; itera--)
            {
                // neni user_data, tak je to uz smazano ?? nebo co
                if (flex1.Rows[itera].UserData == null)
                {
                    // The loop runs from the last row down so that a removal does not shift rows
                    // not yet visited; with rows 2 and 3 empty, row 3 goes first, then row 2,
                    // still at index 2.
                    flex1.Rows.Remove(itera);
                }
            }//end for
        }

        /// <summary>
        /// Processes one node: its subtree goes to DeleteThrough together with the node's own
        /// selection state, then the node itself is deleted if selected. A null node does nothing.
        /// </summary>
        private void ChkMazator(Node it_nd)
        {
            if (it_nd != null)
            {
                // The DataRow is read before UserData is set to null below, because afterwards the
                // grid row no longer holds it.
                DataRow radek_dr = (DataRow)it_nd.Row.UserData;
                // rekurzivni prochazeni vsechn stromu, at se nezapomene maz i deti
                DeleteThrough(it_nd, it_nd.Row.Selected);
                
                if (it_nd.Row.Selected)
                {
                    // A null UserData is the marker SmazOznaceneVFlexu uses to remove this grid
                    // row later.
                    it_nd.Row.UserData = null;
                    radek_dr.Delete();
                }
            }//end if (it_nd != 0)
        }

        /// <summary>
        /// Sets each node's expanded state from the toolbar button for its level. Levels above 3
        /// share tbb_array[3], so a node at level 5 follows the same button as one at level 3.
        /// </summary>
        private void UdelejSpravnejExpandUrovni()
        {
            for (int ri = 1; ri != flex1.Rows.Count; ri++)
                if (flex1.Rows[ri].IsNode)
                {
                    int node_level = flex1.Rows[ri].Node.Level;
                    node_level = node_level > 3 ? 3 : node_level;
                    bool expanded = tbb_array[node_level].Pushed;
                    flex1.Rows[ri].Node.Expanded = expanded;
                }
        }

        // stiskli jsme nejaky  rozeditelny level
        private void UpravTlacitkaExpanduUrovni(ToolBarButton tbb)
        {
            // Tags "1" to "4" keep the buttons consistent. Pushing level n also pushes buttons 0
            // to n-1, and releasing it releases buttons n to 3. For tag "2", pushing sets
            // tbb_array[0] and [1], and releasing clears [2] and [3].
            int node_level = 0;
            string tag = tbb.Tag.ToString();
            if (tag == "1" | tag == "2" | tag == "3" | tag == "4")
            {
                node_level = Convert.ToInt32(tag);
                if (tbb.Pushed)
                {
                    for (int i = 0; i != node_level; i++)
                        tbb_array[i].Pushed = true;
                }
                else
                {
                    for (int i = node_level; i != 4; i++)
                        tbb_array[i].Pushed = false;
                }
            }
            // Runs for any tag, including "5", which the toolbar passes on but the check above
            // does not adjust.
            UdelejSpravnejExpandUrovni();
        }


        #region handler toolbuttonu
        /// <summary>
        /// Dispatches by button tag. Handlers receive null as EventArgs, so none of them sees an
        /// AkceKalkulaciArg from here.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            string tag = e.Button.Tag.ToString();
            switch (tag)
            {
                case "new": menuItemNovejRoot_Click(sender, null); break;
                case "copy": menuItemCopy_Click(sender, null); break;
                case "newroot": menuItemPodrizena_Click(sender, null); break;
                case "del":
                    menuItemMazani_Click(sender, null);
                    // After a toolbar delete, weights are recomputed with AktualizujZpet true, so
                    // weight listeners get the new totals.
                    ProvedSoucetHmotnosti(true);
                    break;
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                    UpravTlacitkaExpanduUrovni(e.Button);
                    break;
            }
        }
        #endregion handler toolbuttonu
        #endregion akce menu click

        private void flex1_EnterCell(object sender, System.EventArgs e)
        {
            // Only text-box editors start editing at once on entering a cell; other editor types
            // keep the grid's default behaviour.
            if (flex1.Editor is System.Windows.Forms.TextBox)
            {
                flex1.StartEditing();
            }
        }

        /// <summary>
        /// For columns whose allowEdit is pkv, editing is cancelled on rows without k_typ_pkv
        /// (aggregations). The supplier column is cancelled too when the type code is not a key of
        /// sl_kodysubd. Independently, the type column cannot be edited on a node that has
        /// children.
        /// </summary>
        private void flex1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            SloupecGridu column = (SloupecGridu)flex1.Cols[e.Col].UserData;
            if (column.allowEdit == AllowEditPKVEnum.pkv)
            {
                System.Data.DataRow clid = (System.Data.DataRow)flex1.Rows[e.Row].UserData;
                object clid_typ_pkv = null;

                // A missing k_typ_pkv column throws on the indexer; the empty catch leaves the
                // value null, which cancels the edit below.
                try
                {
                    clid_typ_pkv = clid["k_typ_pkv"];
                }
                catch { }
                if (clid_typ_pkv == System.DBNull.Value || clid_typ_pkv == null)
                {
                    e.Cancel = true;
                }
                else //у нас здесь только агрегации и пкв
                    if (column.nazev_sloupce == "k_dodavatel-c_utvary-znacka")
                        if (!sl_kodysubd.ContainsKey((int)clid_typ_pkv))
                        {
                            e.Cancel = true;
                        }
            }
            if (column.nazev_sloupce == "k_typ_pkv-c_kv_typy-znacka" && flex1.Rows[e.Row].Node.Children > 0)
                e.Cancel = true;
        }

        /// <summary>
        /// Turns the parent of nd into an aggregation: its type is cleared, mnozstvi becomes 1, jc
        /// becomes 0, and it gets image 0. It does nothing if the parent has no type already, and
        /// it expects nd to have a parent node.
        /// </summary>
        private void ZmenNadrazenouNaAgregaci(C1.Win.C1FlexGrid.Node nd)
        {
            C1.Win.C1FlexGrid.Node node_parent = nd.GetNode(NodeTypeEnum.Parent);
            DataRow dr = (DataRow)node_parent.Row.UserData;
            if (dr["k_typ_pkv"] != System.DBNull.Value)
            {
                dr["k_typ_pkv"] = System.DBNull.Value;
                dr["mnozstvi"] = 1;
                dr["jc"] = 0.0m;
                node_parent.Image = imageList2.Images[0];
                // The grid cell is cleared as well, because the grid keeps its own copy of the
                // value.
                flex1[node_parent.Row.SafeIndex, "k_typ_pkv-c_kv_typy-znacka"] = System.DBNull.Value;
            }
        }

        /// <summary>
        /// Throws away the cached _vypocetDataSetKV, then asks the server to reprice the items of
        /// the current stage. It passes the per-item totals to the recapitulation and copies
        /// aggregation prices back into the rows. OnCenyVRozpaduZmeneny fires on success and also
        /// after an AspeException.
        /// </summary>
        public void VypocetCenZPolozekRozpadu()
        {
            DataTable dt_upravene_polozky;
            if (this._vypocetDataSetKV != null)
            {
                this._vypocetDataSetKV.Dispose();
                this._vypocetDataSetKV = null;
            }

            try
            {
                DataTable zmeneneUzlyRS;
                DataTable dtSezPol;

                // The stage is looked up as the ETAPARS parent of the node last selected in
                // ucPRUdaje_hlavni.
                AspeServer.Interface.IEtapa it_etapa = AktualniV.Varianta.IVar.ParentSpecif(TYP_UZLU.ETAPARS, ucPRUdaje_hlavni.uzelPredchVybrane.KodRStrom, ucPRUdaje_hlavni.uzelPredchVybrane.KodPredchudceRStrom) as AspeServer.Interface.IEtapa;

                Aktualni.PolRozp.IPR.PosliDataPolozkyKPrepoctu(out dt_upravene_polozky, out dtSezPol, out zmeneneUzlyRS, Aktualni.PolRozp.VetaDS, AktualniV.Varianta.IVar.KodVety, (AspeServer.Interface.IPrvek)it_etapa, ucPRUdaje_hlavni.VratFixJOC);

                // предаем данные в Кал-Спец
                ucPRUdaje_hlavni.PredejVysledkyKalkulaceDoRekapitulace(dtSezPol);
                ZmenCenyNaAgrPolZVypoctu(zmeneneUzlyRS);
            }
            catch (AspeException ex)
            {
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
                // An empty table after an error keeps dt_upravene_polozky assigned, so the event
                // below can still be raised. Exceptions other than AspeException are not caught
                // here.
                dt_upravene_polozky = new System.Data.DataTable();
            }

            if (OnCenyVRozpaduZmeneny != null)
                OnCenyVRozpaduZmeneny(this, dt_upravene_polozky.Copy());
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dt_vysl"></param>
        public void ZmenCenyNaAgrPolZVypoctu(DataTable dt_vysl)
        {

            // Without a breakdown table there is nothing to update, and the grid is left untouched
            // too.
            if (dt_Rozpad == null)
                return;

            // jelikoz jsme pozadali o ceny vsech tech, co v rozpadu jsou, tak se tady muzeme kouknout uplne do vsech a aktualizovat ceny.

            foreach (DataRow it_dr in dt_Rozpad.Rows)
                if (it_dr.RowState != DataRowState.Deleted)
                    if (object.Equals(it_dr["k_typ_pkv"], DBNull.Value)) // je to agregace, no pkv
                    {
                        // Rows.Find needs a primary key on dt_vysl, so the key column must match
                        // kod; rows with no result keep their old prices.
                        DataRow r = dt_vysl.Rows.Find(it_dr["kod"]);

                        if (r != null)
                        {
                            it_dr["jc"] = r["oc"];
                            it_dr["pc"] = r["jnc"];

                        }
                    }

            #region обновим инф-цию о ценах в FlexGridex
            for (int i = 1; i != flex1.Rows.Count; i++)
            {
                DataRow dr = (DataRow)flex1.Rows[i].UserData;
                // Fields of a deleted DataRow cannot be read, so such rows are skipped.
                if (dr.RowState != DataRowState.Deleted)
                {
                    flex1[i, "jc"] = dr["jc"];
                    PrepocetMnozstvi_x_JC(i);
                }
            }
            #endregion
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="AktualizujZpet"></param>
        private void ProvedSoucetHmotnosti(bool AktualizujZpet)
        {
            decimal hmot1, hmot2;

            DataTable dt_hmot;
            Aktualni.PolRozp.IPR.PosliDataPolozkyKPrepoctuHmotnosti(out hmot1, out hmot2, Aktualni.PolRozp.VetaDS, out dt_hmot);


            foreach (DataRow dr in dt_hmot.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                // 2. Переписать данные из выборки в исходные таблицы.
                // 3. Переписать данные из таблиц в таблицу гр.
                if (Aktualni.PolRozp.VetaDS.Tables["r_polozky_kalk"].Select("kod = " + dr["kod"].ToString()).Length == 0)
                    continue;

                if (this.dt_Rozpad.Select("kod = " + dr["kod"].ToString()).Length == 0)
                {
                    continue;
                }

                DataRow it_dr = Aktualni.PolRozp.VetaDS.Tables["r_polozky_kalk"].Select("kod = " + dr["kod"].ToString())[0];
                DataRow drHrom = this.dt_Rozpad.Select("kod = " + dr["kod"].ToString())[0];

                // The chained assignment writes one server value into both tables, so the two stay
                // identical.
                it_dr["jhm1"] = drHrom["jhm1"] = dr["jhm1"];
                it_dr["jhm2"] = drHrom["jhm2"] = dr["jhm2"];
                it_dr["nonDB_hm1"] = drHrom["nonDB_hm1"] = dr["nonDB_hm1"];
                it_dr["nonDB_hm2"] = drHrom["nonDB_hm2"] = dr["nonDB_hm2"];
            }

            SynchronizujZmeneneSloupceVeFlexGridu(new string[]{"jhm1", "jhm2", "nonDB_hm1", "nonDB_hm2"});
            if (AktualizujZpet && OnHmotnostiVRozpaduZmeneny != null)
                OnHmotnostiVRozpaduZmeneny(this, hmot1, hmot2);
        }


        /// <summary>
        /// Copies the named columns from each row's DataRow into the grid cells. Every data row
        /// needs a DataRow in UserData, and every name must exist both as a grid column and as a
        /// table column.
        /// </summary>
        private void SynchronizujZmeneneSloupceVeFlexGridu(string[] sloupce)
        {
            DataRow dr;
            if (flex1.Rows.Count > 1)
            {
                for (int j = 1; j != flex1.Rows.Count; j++)
                {
                    dr = (DataRow)flex1.Rows[j].UserData;
                    foreach (string cn in sloupce)
                    {
                        flex1[j, cn] = dr[cn];
                    }
                }
            }
        }
        #region event handler

        private void flex1_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            #region формирование рамок вокруг элементов
            // Only level-0 nodes get the extra line, so it separates the top-level groups. The
            // cell is drawn first so the line stays visible on top of it.
            if (flex1.Rows[e.Row].IsNode)
                if (flex1.Rows[e.Row].Node.Level == 0)
                {
                    // draw normal cell
                    e.DrawCell();

                    // draw our extra stuff
                    Graphics g = e.Graphics;
                    Rectangle rc = e.Bounds;

                    g.DrawLine(_bdrPen, rc.X, rc.Y, rc.X + rc.Width, rc.Y);
                }
            #endregion
        }


        #region активность меню
        /// <summary>
        /// menuItem1 is enabled only when the selected row's type is undetermined
        /// (k_typ_pkv_neurceno) or empty. In every other case, including a UserData that is not a
        /// DataRow, it is disabled.
        /// </summary>
        private void flex1_SelChange(object sender, System.EventArgs e)
        {
            System.Data.DataRow dr_tmp = null;
            bool test_is_dt = false;
            if (flex1.RowSel > 0)
            {
                try
                {
                    dr_tmp = (System.Data.DataRow)flex1.Rows[flex1.RowSel].UserData;
                    test_is_dt = true;
                }
                catch (System.InvalidCastException) { }
            }

            if (test_is_dt && dr_tmp != null)
            {
                if (Object.Equals(dr_tmp["k_typ_pkv"], k_typ_pkv_neurceno) || dr_tmp["k_typ_pkv"] == System.DBNull.Value)
                {
                    this.menuItem1.Enabled = true; // удалить агрегацию можно, она пустая - выпадает из строения вида, что случается после транспонирования агрегаиций в ПКВ
                    return;
                }
            }
            this.menuItem1.Enabled = false;
        }
        #endregion активность меню

        #region управление курсором
        private void WaitingCursor(System.Windows.Forms.Control c, bool Waiting)
        {
            Control x = c;
            // The cursor is set on the outermost parent, so it applies to the whole window rather
            // than only to c.
            while (x.Parent != null)
                x = x.Parent;

            if (x != null)
            {
                x.Cursor = (Waiting ? Cursors.WaitCursor : Cursors.Default);
            }
        }
        #endregion управление курсором

        /// <summary>
        /// Maps -1 to null and boxes any other value unchanged, so 7 gives 7.
        /// </summary>
        private object NegativeTonull(int value)
        {
            if (value == -1)
                return null;
            return value;
        }

        private void flex1_AfterCollapse(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
        }


        #region ToolTipovani
        private void flex1_MouseMove(object sender, MouseEventArgs e)
        {
            // Columns 3 and 4 get their own tooltip texts; over any other column all tooltips are
            // removed.
            switch (flex1.HitTest(e.X, e.Y).Column)
            {
                case 3:
                    toolTip1.SetToolTip(flex1, AspeClient.StringResource.GetString("strVyberDZ"));
                    break;

                case 4:
                    toolTip1.SetToolTip(flex1, AspeClient.StringResource.GetString("strVynerPouzitePotreby"));
                    break;

                default:
                    toolTip1.RemoveAll();
                    break;
            }

        }
        #endregion ToolTipovani

        #endregion event handler

        #region Update vysledky

        /// <summary>
        /// Must run before any action can reach this control. Calling it again adds another
        /// subscription, and the handler then runs once per subscription.
        /// </summary>
        public void NastavUdajeHlavni(ucPRUdaje sender)
        {
            ucPRUdaje_hlavni = sender;
            ucPRUdaje_hlavni.AkceHandler += new EventHandler(ucPRUdaje_hlavni_AkceHandler);
        }



        #region kalkulacka akce
        /// <summary>
        /// AkceKalkulaciArg actions find their row by kod and reuse the menu or cell handlers with
        /// ak, so those handlers can report success. A PrebiraniArg adds one new root row per
        /// picked code and fills it from the code list.
        /// </summary>
        private void ucPRUdaje_hlavni_AkceHandler(object sender, EventArgs e)
        {
            #region kalkulacka akce
            if (e is AkceKalkulaciArg)
            {
                AkceKalkulaciArg ak = (e as AkceKalkulaciArg);
                TypAkce akce = ak.Akce;

                int row_index;

                switch (akce)
                {
                    #region TREE_Smaz
                    case TypAkce.TREE_Smaz:
                        // Makes the found row current, because menuItemMazani_Click works from
                        // flex1.Row; a code that is not found does nothing.
                        row_index = FindRowPodleKodu(ak.Kod);
                        if (row_index >= 0)
                        {
                            flex1.Row = row_index;
                            menuItemMazani_Click(sender, ak);
                        }
                        break;
                    #endregion

                    #region TREE_Zaloz
                    case TypAkce.TREE_Zaloz:
                        if (ak.Typ == TYP_UZLU.DZRIDICKA)
                        {
                            // For DZRIDICKA, the current row is cleared before
                            // menuItemPodrizena_Click runs, instead of positioning on a code.
                            flex1.Row = -1;
                            menuItemPodrizena_Click(sender, ak);
                        }
                        else
                        {
                            row_index = FindRowPodleKodu(ak.Kod);
                            flex1.Row = row_index;
                            menuItemPodrizena_Click(sender, ak);
                        }
                        break;
                    #endregion

                    #region TREE_Copy
                    case TypAkce.TREE_Copy:
                        row_index = FindRowPodleKodu(ak.Kod);
                        if (row_index >= 0)
                        {
                            flex1.Row = row_index;
                            menuItemCopy_Click(sender, ak);
                        }
                        break;
                    #endregion

                    #region PKV_Dotahnout_Z_Datovky
                    case TypAkce.PKV_Dotahnout_Z_Datovky:
                        if (ak.Typ == TYP_UZLU.PKVS_CHILD)
                        {
                            row_index = FindRowPodleKodu(ak.Kod);
                            if (row_index < 0)
                            {
                                // When the code is not in the grid, the current row is used
                                // instead.
                                row_index = flex1.Row;
                            }
                            if (row_index >= 0)
                            {
                                ClickNaButtonVeFlexu(sender, ak, row_index, "k_pol_dz");
                            }
                        }
                        break;
                    #endregion

                    #region PKV_Dotahnout_Z_Datovky_Automaticky
                    case TypAkce.PKV_Dotahnout_Z_Datovky_Automaticky:
                        if (ak.Typ == TYP_UZLU.PKVS_CHILD)
                        {
                            row_index = FindRowPodleKodu(ak.Kod);
                            if (row_index >= 0)
                            {
                                DataRow rozpad_dr = (DataRow)flex1.Rows[row_index].UserData;
                                // Automatic filling works on the row's DataRow directly, without
                                // changing the current row.
                                AutomatickePretahovaniZDZ(rozpad_dr, ak);
                            }
                        }
                        break;
                        #endregion
                        #region TREE_Selected
                    case TypAkce.TREE_Selected:
                        if (ak.Typ == TYP_UZLU.PKVS_CHILD)
                        {
                            row_index = FindRowPodleKodu(ak.Kod);
                            if (row_index >= 0)
                            {
                                flex1.Row = row_index;
                            }
                            else
                            {
                                // Clearing the current row keeps the grid from showing a row
                                // unrelated to the node selected in the parent.
                                flex1.Row = -1;
                            }
                        }
                        else
                        {
                            flex1.Row = -1;
                        }
                        break;
                    #endregion

                    #region PKV_Vlozit_Dodavatele
                    case TypAkce.PKV_Vlozit_Dodavatele:
                        if (ak.Typ == TYP_UZLU.PKVS_CHILD)
                        {
                            row_index = FindRowPodleKodu(ak.Kod);
                            if (row_index >= 0)
                            {
                                ClickNaButtonVeFlexu(sender, ak, row_index, "k_dodavatel-c_utvary-znacka");
                            }
                        }
                        break;
                    #endregion

                    #region PKV_Znena_Norma_Vykon
                    case TypAkce.PKV_Znena_Norma_Vykon:
                        if (ak.Typ == TYP_UZLU.PKVS_CHILD)
                        {
                            row_index = FindRowPodleKodu(ak.Kod);

                            // PovedloSe is set once the update call has returned.
                            AktualizujPodleZmenenychUdajuVRozpadu(e, row_index, "typ_vykon");
                            ((e as AkceKalkulaciArg)).PovedloSe = true;
                        }
                        break;
                    #endregion

                    #region PKV_Zmena_Jhm
                    case TypAkce.PKV_Zmena_Jhm:
                        if (ak.Typ == TYP_UZLU.PKVS_CHILD)
                        {
                            row_index = FindRowPodleKodu(ak.Kod);
                            AktualizujPodleZmenenychUdajuVRozpadu(e, row_index, "jhm1");
                        }

                        break;
                    #endregion

                }//end switch
            }
            #endregion kalkulacka akce

            #region výběr z číselníků
            else if (e is PrebiraniArg)
            {
                // Picking from code lists needs a breakdown table; without one the user gets an
                // error box and nothing is added.
                if (dt_Rozpad == null)
                {
                    MessageBox.Show(StringResource.GetString("strPolozkaNemaKalkRozpad"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                PrebiraniArg pa = (e as PrebiraniArg);

                // foreach evaluates pa.Kod once, so it keeps iterating the original array even
                // though pa.Kod is replaced with a single code on each pass.
                foreach (int kod in pa.Kod)
                {
                    pa.Kod = new int[] { kod };
                    // asi sem to musim vlozit, abych nemel to kurzor na jinem miste a pak se pletl. ?
                    menuItemNovejRoot_Click(null, EventArgs.Empty);

                    // The new root row is read from flex1.Row, so menuItemNovejRoot_Click is
                    // expected to leave the new row current.
                    DataRow it_dr = (DataRow)flex1.Rows[flex1.Row].UserData;
                    CiselnikDZ ciselnikDZ = new CiselnikDZ();
                    ciselnikDZ.DzKodX = kod;
                    ciselnikDZ.DzParent = pa.KodDZ;
                    ciselnikDZ.DzTypCiselniku = pa.Typ;
                    ciselnikDZ._DotahnoutDZ = true;
                    ciselnikDZ.ZnackaAgregace = ucPRUdaje_hlavni.Znacka;
                    KopieUdajuZDZ(ciselnikDZ, it_dr);

                    VyvolaniDatovek(flex1.Row, pa);
                }//end foreach 
            }
            #endregion
        }
        /// <summary>
        /// Linear search from row 1 for a DataRow whose kod equals kod, which must be boxed as int.
        /// It returns -1 when kod is -1, when nothing matches, or as soon as a row without UserData
        /// is met.
        /// </summary>
        private int FindRowPodleKodu(int kod)
        {
            int row_index = -1;
            if (kod == -1)
                return row_index;

            for (int i = 1; i < flex1.Rows.Count; i++)
            {
                DataRow dr = (DataRow)flex1.Rows[i].UserData;
                if (dr == null)
                {
                    return row_index;
                }
                if ((int)dr["kod"] == kod)
                {
                    row_index = i;
                    break;
                }
            }
            return row_index;
        }
        #endregion kalkulacka akce
        #endregion Update vysledky

        #region swap columns
        /// <summary>
        /// diseni definice vlastniho sloupce
        /// pro akceptaci vymeny sloupce je sloupec vkoceny se sloupcem emi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flex1_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            // kdyz se to presune, pak je se s tim treba nejak pohnout. Napr jestli nebudu zabudovavat check na pozici, budu to muset osetrit zde, jinak to nejak uz nikdy nerespektuju.

            if (flex1.Cols[e.Position].Name == "znacka")
            {
                // Keeps the companion column directly right of the dropped column. When the drag
                // went left, the companion is inserted at Position+1. When it went right, taking
                // the companion out shifts the dropped column left by one; inserting at Position,
                // e.g. dragging from 2 to 5, puts the companion at 5 with znacka at 4.
                if (e.Col > e.Position)
                {
                    flex1.Cols.Move(flex1.Cols["k_pol_dz"].Index, e.Position + 1);
                }
                else
                {
                    flex1.Cols.Move(flex1.Cols["k_pol_dz"].Index, e.Position);
                }
            }

            if (flex1.Cols[e.Position].Name == "k_kategorie-c_kategorie-znacka")
            {
                // The same rule keeps k_kategorie beside its display column.
                if (e.Col > e.Position)
                {
                    flex1.Cols.Move(flex1.Cols["k_kategorie"].Index, e.Position + 1);
                }
                else
                {
                    flex1.Cols.Move(flex1.Cols["k_kategorie"].Index, e.Position);
                }
            }

            if (flex1.Cols[e.Position].Name == "k_mj-c_mj-znacka")
            {
                // The same rule keeps k_mj beside its display column.
                if (e.Col > e.Position)
                {
                    flex1.Cols.Move(flex1.Cols["k_mj"].Index, e.Position + 1);
                }
                else
                {
                    flex1.Cols.Move(flex1.Cols["k_mj"].Index, e.Position);
                }
            }

            if (flex1.Cols[e.Position].Name == "DZ")
            {
                // The same rule keeps nonDB_kDZ beside the DZ column.
                if (e.Col > e.Position)
                {
                    flex1.Cols.Move(flex1.Cols["nonDB_kDZ"].Index, e.Position + 1);
                }
                else
                {
                    flex1.Cols.Move(flex1.Cols["nonDB_kDZ"].Index, e.Position);
                }
            }

            if (flex1.Cols[e.Position].Name == "faktor")
            {
                // The same rule keeps nonDB_vymera_faktor_text beside faktor.
                if (e.Col > e.Position)
                {
                    flex1.Cols.Move(flex1.Cols["nonDB_vymera_faktor_text"].Index, e.Position + 1);
                }
                else
                {
                    flex1.Cols.Move(flex1.Cols["nonDB_vymera_faktor_text"].Index, e.Position);
                }
            }
            if (flex1.Cols[e.Position].Name == "norma")
            {
                // The same rule keeps nonDB_vymera_text beside norma.
                if (e.Col > e.Position)
                {
                    flex1.Cols.Move(flex1.Cols["nonDB_vymera_text"].Index, e.Position + 1);
                }
                else
                {
                    flex1.Cols.Move(flex1.Cols["nonDB_vymera_text"].Index, e.Position);
                }
            }
        }

        /// <summary>
        /// обьяснение выше
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flex1_BeforeDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            // Columns captioned "..." cannot be dragged.
            if (flex1.Cols[e.Col].Caption == "...")
            {
                e.Cancel = true;
            }
        }
        #endregion swap columns

        /// <summary>
        /// mazani kalk spec pkv
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flex1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            #region mazani pkv
            // The Delete key (KeyValue 46) in column 1 turns the current row into an aggregation.
            // It clears the three type fields, sets the icon code to 1, empties the type cell and
            // shows image 0.
            if (e.KeyValue == 46 && flex1.Row > 0 && flex1.Col == 1)
            {
                DataRow dr = (DataRow)flex1.Rows[flex1.Row].UserData;
                dr["k_typ_pkv"] = System.DBNull.Value;
                dr["k_typ_pkv-c_kv_typy-znacka"] = System.DBNull.Value;
                dr["k_typ_pkv-c_kv_typy-typ_pkv"] = System.DBNull.Value;
                dr["k_typ_pkv-c_kv_typy-k_ikona"] = 1;
                flex1[this.flex1.Row, "k_typ_pkv-c_kv_typy-znacka"] = "";
                flex1.Rows[flex1.Row].Node.Image = this.imageList2.Images[0];
            }
            #endregion mazani pkv
        }


        private void flex1_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            #region základ pro haperlivosti
            // The grid hands out its editor per cell; tbEdit is null when the editor is not a
            // TextBox.
            tbEdit = flex1.Editor as TextBox;

            if (tbEdit != null)
            {
                // Removing the handler before adding it keeps it attached at most once, even when
                // the same TextBox comes back for later cells.
                tbEdit.TextChanged -= new System.EventHandler(this.tbEdit_SelectedValueChanged);
                tbEdit.TextChanged += new System.EventHandler(this.tbEdit_SelectedValueChanged);
            }
            #endregion základ pro haperlivosti
        }
    }
}
