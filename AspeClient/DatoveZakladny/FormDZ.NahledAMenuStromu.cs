/*
 * Drives the tree side of the data form. When a node is selected, ZobrazVybrane loads that node's
 * properties through SharedObjectsDZ.ModulDatoveZakladny, builds a one-line text for lblNahled,
 * fills the "OC" and "NC" columns of dtCU and passes the result on to dzPrebirani1. rozbalCestu
 * walks a path supplied by the server to expand the tree down to one item and select it. A right
 * click builds a fresh context menu whose entries are enabled from the node's stNodAgr flags and
 * from editovatelne and userCanChangeDZ, and every clickable entry goes to
 * c1CommandHolder1_CommandClick. Adding an item first asks each open editor in upravControls to
 * save, stops if any refuses, and then shows only the matching editor on tabPage1.
 */
using System;
using System.Windows.Forms;
using AspeSdilene;
using AspeClient.Tools;
using System.Collections;
using System.Data;
using System.Drawing;
using AspeServer.Interface;

namespace AspeClient.DatoveZakladny
{
    public partial class FormDZ : AspeBaseForm
    {
        /// <summary>
        /// Refreshes the preview label, the "OC"/"NC" columns of dtCU and the two dzPrebirani1
        /// checkboxes for the selected tree node, and does nothing while _typInicializace is 0.
        /// Most lookups sit in empty catch blocks, so a missing table, row or language entry only
        /// leaves that part of the text empty and does not stop the refresh.
        /// </summary>
        [ModifyAttribute("AB", "9.11.2004", TypUpravy.Pridani,
             Popis = "automaticke nastaveni aktivni urovne v comboboxu vyberu CU")]
        private void ZobrazVybrane()
        {
            if (_typInicializace == 0) return;
            System.Data.DataTable dt = dtCU;
            if (dt != null)
            {
                // Both value columns are cleared on every row first, so a level that the new item
                // lacks shows empty and does not keep the previous item's values.
                foreach (DataRow dataRow in dt.Rows)
                {
                    dataRow["NC"] = DBNull.Value;
                    dataRow["OC"] = DBNull.Value;
                }
            }
            // Only an UzelAgregace node with a non-null, non-zero typ_ceny sets this to true. It
            // later decides whether _chbRozpad is enabled and checked.
            bool umoznujeCleneniPraci = false;
            // With no selected node this default type matches no case of the switch, so popis
            // stays empty and both checkboxes end up disabled.
            _typUzlu typUzlu = _typUzlu.Agregace;
            if (treeView1.SelectedNode != null)
                typUzlu = (treeView1.SelectedNode.Tag as stNodAgr).typ;
            // The code starts at -1 and otherwise comes from the current poleDat item. The
            // DatovaZakladna case replaces it with the kod in the node's own tag.
            int kodPolozky = -1;
            if (poleDat != null && poleDat.Value != null)
                kodPolozky = poleDat.Value.kod;
            string popis = "";
            string mj = "";
            string nazev = "";
            DataSet dsAgregace = null;
            // Each case fetches the item's property DataSet, reads the name in _HlavniJazyk from
            // the case's language table, reads the unit from c_mj, and builds popis from resource
            // strings and columns of the first row of table 0.
            switch (typUzlu)
            {
                case _typUzlu.DatovaZakladna:
                    // A data-base node is described by the kod in its own tag and not by the
                    // poleDat item.
                    kodPolozky = (int)(treeView1.SelectedNode.Tag as stNodAgr).kod;
                    dsAgregace = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.t_DatovaZakladna, kodPolozky).VratVlastnosti();
                    try
                    {
                        // Select filters the language rows by k_jazyk. If no row matches, indexing
                        // [0] throws and the empty catch leaves nazev as "".
                        nazev = dsAgregace.Tables["d_str_dz_jazyk"].Select(String.Format("k_jazyk = {0}", this._HlavniJazyk))[0]["nazev"].ToString().Trim();
                    }
                    catch { }
                    string znackaKV = "";
                    try
                    {
                        // The c_kv_seznam row is looked up by the k_kv value of the first property
                        // row. A DBNull there makes Convert.ToInt32 throw, which leaves znackaKV
                        // empty.
                        DataSet dsKV = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_kv_seznam", new string[] { "znacka", "nazev" }, String.Format("(kod={0})", Convert.ToInt32(dsAgregace.Tables[0].Rows[0]["k_kv"])));
                        // The two columns are joined with " - ", so znacka "A1" and nazev "B" give
                        // "A1 - B".
                        znackaKV = dsKV.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - "
                                  + dsKV.Tables[0].Rows[0]["nazev"].ToString().Trim();

                    }
                    catch
                    {
                    }
                    try
                    {
                        // The text is built only when table 0 has at least one row. With an empty
                        // result popis stays "" and the label is cleared.
                        if (dsAgregace != null && dsAgregace.Tables.Count > 0 && dsAgregace.Tables[0].Rows.Count > 0)
                            popis = StringResource.GetString("strDataBase")
                                    + dsAgregace.Tables[0].Rows[0]["znacka"].ToString().Trim()
                                    + " - "
                                    + nazev
                                    + StringResource.GetString("str_N_CalculationFormula")
                                    + znackaKV;
                    }
                    catch { }
                    break;
                case _typUzlu.UzelAgregace:
                    // An aggregation node uses kodPolozky from poleDat, not the kod in the tree
                    // tag.
                    dsAgregace = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.t_Agregace, kodPolozky).VratVlastnosti();
                    try
                    {
                        nazev = dsAgregace.Tables["d_agregace_jazyk"].Select(String.Format("k_jazyk = {0}", this._HlavniJazyk))[0]["nazev"].ToString().Trim();
                    }
                    catch { }
                    try
                    {
                        // The unit symbol is read from c_mj by k_mj. Any failure leaves mj empty,
                        // and the text then ends with the unit resource string alone.
                        mj = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_mj", new string[] { "znacka" }, String.Format("(kod={0})", Convert.ToInt32(dsAgregace.Tables[0].Rows[0]["k_mj"]))).Tables[0].Rows[0]["znacka"].ToString().Trim();
                    }
                    catch
                    {
                    }

                    if (dsAgregace != null && dsAgregace.Tables.Count > 0
                        && dsAgregace.Tables[0].Rows.Count > 0)
                    {
                        // The text joins, in this order: a prefix, znacka, ".", varianta, " - ",
                        // nazev, a resource string, joc, a resource string, mj. With znacka "X",
                        // varianta 2 and nazev "Y" the middle part reads "X.2 - Y".
                        popis = StringResource.GetString("strAgregation2")
                                + dsAgregace.Tables[0].Rows[0]["znacka"].ToString().Trim()
                                + "."
                                + dsAgregace.Tables[0].Rows[0]["varianta"]
                                + " - "
                                + nazev
                                + StringResource.GetString("str_N_SP")
                                + dsAgregace.Tables[0].Rows[0]["joc"]
                                + StringResource.GetString("strCZKperUM")
                                + mj;

                        // DBNull is tested first because Convert.ToInt32 throws on it, and this
                        // check has no try around it. Any non-zero value, for example 1, sets
                        // umoznujeCleneniPraci.
                        if (dsAgregace.Tables[0].Rows[0]["typ_ceny"] != DBNull.Value
                            && Convert.ToInt32(dsAgregace.Tables[0].Rows[0]["typ_ceny"]) != 0)
                        {
                            umoznujeCleneniPraci = true;
                        }
                    }

                    try
                    {
                        // For each row of the per-level table, the dtCU row whose kod equals
                        // k_cen_uroven gets joc in "OC" and jnc in "NC". A level with no matching
                        // dtCU row is skipped.
                        if (dsAgregace != null && dsAgregace.Tables["d_agregace_cu"] != null)
                        {

                            foreach (DataRow oRow in dsAgregace.Tables["d_agregace_cu"].Rows)
                            {
                                // A direct cast to Int32 throws if the column holds DBNull or
                                // another numeric type. The catch below then ends the whole loop,
                                // and the remaining levels stay cleared.
                                Int32 iId = (Int32)oRow["k_cen_uroven"];
                                DataRow[] oFind = dt.Select(String.Format("(kod={0})", iId));
                                if (oFind.Length != 0)
                                {
                                    oFind[0]["OC"] = oRow["joc"];
                                    oFind[0]["NC"] = oRow["jnc"];
                                }
                            }
                        }
                    }
                    catch { }
                    try
                    {
                        // Row 0 of dtCU is then written with the item's own joc and jnc, replacing
                        // anything the loop put there. This throws and is swallowed when dtCU has
                        // no rows.
                        dt.Rows[0]["OC"] = dsAgregace.Tables[0].Rows[0]["joc"];
                        dt.Rows[0]["NC"] = dsAgregace.Tables[0].Rows[0]["jnc"];
                    }
                    catch { }

                    break;
                case _typUzlu.Hmoty:
                    // The Hmoty, Mzdy, Stroje and Ostatni cases follow one pattern. They differ in
                    // the node type passed, the prefix of the language and per-level tables, and
                    // the resource prefix, and they read jc and pc where the aggregation case
                    // reads joc and jnc.
                    dsAgregace = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.t_Hmoty, kodPolozky).VratVlastnosti();
                    nazev = "";
                    try
                    {
                        nazev = dsAgregace.Tables["d_hmoty_jazyk"].Select(String.Format("k_jazyk = {0}", this._HlavniJazyk))[0]["nazev"].ToString().Trim();
                    }
                    catch { }
                    mj = "";
                    try
                    {
                        // The same c_mj lookup as in the aggregation case. A DBNull k_mj or an
                        // unknown code leaves mj as "".
                        mj = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_mj", new string[] { "znacka" }, String.Format("(kod={0})", Convert.ToInt32(dsAgregace.Tables[0].Rows[0]["k_mj"]))).Tables[0].Rows[0]["znacka"].ToString().Trim();
                    }
                    catch
                    {
                    }

                    // The displayed value here is jc, and it comes from the first row of table 0.
                    if (dsAgregace != null && dsAgregace.Tables.Count > 0 && dsAgregace.Tables[0].Rows.Count > 0)
                        popis = StringResource.GetString("strMaterial")
                                + dsAgregace.Tables[0].Rows[0]["znacka"].ToString().Trim()
                                + " - "
                                + nazev
                                + StringResource.GetString("str_N_SP")
                                + dsAgregace.Tables[0].Rows[0]["jc"]
                                + StringResource.GetString("strCZKperUM")
                                + mj;
                    try
                    {
                        if (dsAgregace != null && dsAgregace.Tables["d_hmoty_cu"] != null)
                        {
                            // Each matching dtCU level row gets jc in "OC" and pc in "NC", unlike
                            // the joc/jnc pair used for aggregations.
                            foreach (DataRow oRow in dsAgregace.Tables["d_hmoty_cu"].Rows)
                            {
                                Int32 iId = (Int32)oRow["k_cen_uroven"];
                                DataRow[] oFind = dt.Select(string.Format("(kod={0})", iId));
                                if (oFind.Length != 0)
                                {
                                    oFind[0]["OC"] = oRow["jc"];
                                    oFind[0]["NC"] = oRow["pc"];
                                }
                            }
                        }
                    }
                    catch { }
                    try
                    {
                        // Row 0 again takes the item's own jc and pc after the per-level loop.
                        dt.Rows[0]["OC"] = dsAgregace.Tables[0].Rows[0]["jc"];
                        dt.Rows[0]["NC"] = dsAgregace.Tables[0].Rows[0]["pc"];
                    }
                    catch { }

                    break;
                case _typUzlu.Mzdy:
                    // Same steps as the Hmoty case, using the d_profese_jazyk and d_profese_cu
                    // tables and the strWage prefix.
                    dsAgregace = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.t_Mzdy, kodPolozky).VratVlastnosti();
                    nazev = "";
                    try
                    {
                        nazev = dsAgregace.Tables["d_profese_jazyk"].Select(String.Format("k_jazyk = {0}", this._HlavniJazyk))[0]["nazev"].ToString().Trim();
                    }
                    catch { }
                    mj = "";
                    try
                    {
                        mj = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_mj", new string[] { "znacka" }, String.Format("(kod={0})", Convert.ToInt32(dsAgregace.Tables[0].Rows[0]["k_mj"]))).Tables[0].Rows[0]["znacka"].ToString().Trim();
                    }
                    catch
                    {
                    }
                    if (dsAgregace != null && dsAgregace.Tables.Count > 0 && dsAgregace.Tables[0].Rows.Count > 0)
                        popis = StringResource.GetString("strWage")
                                + dsAgregace.Tables[0].Rows[0]["znacka"].ToString().Trim()
                                + " - "
                                + nazev
                                + StringResource.GetString("str_N_SP")
                                + dsAgregace.Tables[0].Rows[0]["jc"]
                                + StringResource.GetString("strCZKperUM")
                                + mj;
                    try
                    {
                        // Levels are matched on k_cen_uroven against the kod column of dtCU, as in
                        // the other cases.
                        if (dsAgregace != null && dsAgregace.Tables["d_profese_cu"] != null)
                        {
                            foreach (DataRow oRow in dsAgregace.Tables["d_profese_cu"].Rows)
                            {
                                Int32 iId = (Int32)oRow["k_cen_uroven"];
                                DataRow[] oFind = dt.Select(String.Format("(kod={0})", iId));
                                if (oFind.Length != 0)
                                {
                                    oFind[0]["OC"] = oRow["jc"];
                                    oFind[0]["NC"] = oRow["pc"];
                                }
                            }
                        }
                    }
                    catch { }
                    try
                    {
                        dt.Rows[0]["OC"] = dsAgregace.Tables[0].Rows[0]["jc"];
                        dt.Rows[0]["NC"] = dsAgregace.Tables[0].Rows[0]["pc"];
                    }
                    catch { }
                    break;
                case _typUzlu.Stroje:
                    // Same steps as the Hmoty case, using the d_stroje_* tables and the strMachine
                    // prefix.
                    dsAgregace = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.t_Stroje, kodPolozky).VratVlastnosti();
                    nazev = "";
                    try
                    {
                        nazev = dsAgregace.Tables["d_stroje_jazyk"].Select(String.Format("k_jazyk = {0}", this._HlavniJazyk))[0]["nazev"].ToString().Trim();
                    }
                    catch { }
                    mj = "";
                    try
                    {
                        mj = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_mj", new string[] { "znacka" }, String.Format("(kod={0})", Convert.ToInt32(dsAgregace.Tables[0].Rows[0]["k_mj"]))).Tables[0].Rows[0]["znacka"].ToString().Trim();
                    }
                    catch
                    {
                    }
                    if (dsAgregace != null && dsAgregace.Tables.Count > 0 && dsAgregace.Tables[0].Rows.Count > 0)
                        popis = StringResource.GetString("strMachine")
                                + dsAgregace.Tables[0].Rows[0]["znacka"].ToString().Trim()
                                + " - "
                                + nazev
                                + StringResource.GetString("str_N_SP")
                                + dsAgregace.Tables[0].Rows[0]["jc"]
                                + StringResource.GetString("strCZKperUM")
                                + mj;
                    try
                    {
                        // Levels that have no row in dtCU are ignored, and their columns stay
                        // cleared.
                        if (dsAgregace != null && dsAgregace.Tables["d_stroje_cu"] != null)
                        {
                            foreach (DataRow oRow in dsAgregace.Tables["d_stroje_cu"].Rows)
                            {
                                Int32 iId = (Int32)oRow["k_cen_uroven"];
                                DataRow[] oFind = dt.Select(String.Format("(kod={0})", iId));
                                if (oFind.Length != 0)
                                {
                                    oFind[0]["OC"] = oRow["jc"];
                                    oFind[0]["NC"] = oRow["pc"];
                                }
                            }
                        }
                    }
                    catch { }
                    try
                    {
                        dt.Rows[0]["OC"] = dsAgregace.Tables[0].Rows[0]["jc"];
                        dt.Rows[0]["NC"] = dsAgregace.Tables[0].Rows[0]["pc"];
                    }
                    catch { }

                    break;
                case _typUzlu.Ostatni:
                    // Same steps as the Hmoty case, using the d_ostatni_* tables and the
                    // strOthers2 prefix.
                    dsAgregace = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.t_Ostatni, kodPolozky).VratVlastnosti();
                    nazev = "";
                    try
                    {
                        nazev = dsAgregace.Tables["d_ostatni_jazyk"].Select(String.Format("k_jazyk = {0}", this._HlavniJazyk))[0]["nazev"].ToString().Trim();

                    }
                    catch { }
                    mj = "";
                    try
                    {
                        mj = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_mj", new string[] { "znacka" }, String.Format("(kod={0})", Convert.ToInt32(dsAgregace.Tables[0].Rows[0]["k_mj"]))).Tables[0].Rows[0]["znacka"].ToString().Trim();
                    }
                    catch
                    {
                    }
                    if (dsAgregace != null && dsAgregace.Tables.Count > 0 && dsAgregace.Tables[0].Rows.Count > 0)
                        popis = StringResource.GetString("strOthers2")
                                + dsAgregace.Tables[0].Rows[0]["znacka"].ToString().Trim()
                                + " - "
                                + nazev
                                + StringResource.GetString("str_N_SP")
                                + dsAgregace.Tables[0].Rows[0]["jc"]
                                + StringResource.GetString("strCZKperUM")
                                + mj;
                    try
                    {
                        // The whole loop sits in one try, so the first failing row stops the
                        // updates for all rows after it.
                        if (dsAgregace != null && dsAgregace.Tables["d_ostatni_cu"] != null)
                        {
                            foreach (DataRow oRow in dsAgregace.Tables["d_ostatni_cu"].Rows)
                            {
                                Int32 iId = (Int32)oRow["k_cen_uroven"];
                                DataRow[] oFind = dt.Select(String.Format("(kod={0})", iId));
                                if (oFind.Length != 0)
                                {
                                    oFind[0]["OC"] = oRow["jc"];
                                    oFind[0]["NC"] = oRow["pc"];
                                }
                            }
                        }
                    }
                    catch { }
                    try
                    {
                        dt.Rows[0]["OC"] = dsAgregace.Tables[0].Rows[0]["jc"];
                        dt.Rows[0]["NC"] = dsAgregace.Tables[0].Rows[0]["pc"];
                    }
                    catch { }

                    break;
            }

            // This runs after the switch, so a node type that no case handles clears the label and
            // disables both checkboxes.
            lblNahled.Text = popis;
            dzPrebirani1._chbRozpad.Enabled = umoznujeCleneniPraci;
            dzPrebirani1._chbUdajeDZ.Enabled = umoznujeCleneniPraci;
            // When dzPrebirani1 already has a selection and both tables have rows, its selection
            // moves back to the first row of its own DtCU.
            if (dzPrebirani1.SelectedRow != null)
            {
                if (dtCU.Rows.Count > 0 && dzPrebirani1.DtCU.Rows.Count > 0)
                    dzPrebirani1.SelectedRow = dzPrebirani1.DtCU.Rows[0];
            }

            // _chbUdajeDZ is checked in both branches. Only _chbRozpad follows
            // umoznujeCleneniPraci.
            if (umoznujeCleneniPraci)
            {
                dzPrebirani1._chbRozpad.Checked = true;
                dzPrebirani1._chbUdajeDZ.Checked = true;
            }
            else
            {
                dzPrebirani1._chbRozpad.Checked = false;
                dzPrebirani1._chbUdajeDZ.Checked = true;
            }
            // The level-change handler is called directly with a null sender and a new
            // CancelEventArgs, so it acts on the current SelectedRow just as after a user change.
            dzPrebirani1_CenUrovenChange(null, dzPrebirani1.SelectedRow, new System.ComponentModel.CancelEventArgs());

        }

        /// <summary>
        /// Selects the tree node for item kod by walking the path from VratCestuKDZ. The last
        /// element is matched against the kod of the root nodes, and the descent starts at that
        /// root's first child. It then goes from the second-to-last element down to element 0.
        /// Example: for the path [7, 4, 2] the root with kod 2 is found, 4 is searched among the
        /// children of its first child, and then 7 below that.
        /// </summary>
        private void rozbalCestu(int kod)
        {
            // zalezi nam jen cestu k agregaci
            ArrayList cesta = SharedObjectsDZ.ModulDatoveZakladny.VratCestuKDZ(AspeSdilene.Enums.TYP_UZLU.t_Agregace, kod);
            TreeNode prvek = null;
            //najdeme uzel dz
            foreach (TreeNode item in treeView1.Nodes)
            {
                // A root whose Tag is not stNodAgr throws on ss.kod and is skipped by the empty
                // catch. An empty path also throws here and is swallowed on every root.
                try
                {
                    stNodAgr ss = item.Tag as stNodAgr;
                    if (ss.kod == (int)cesta[cesta.Count - 1])
                    {
                        prvek = item.Nodes[0];
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }

            //hledani prvku v dz
            for (int i = cesta.Count - 2; i >= 0; i--)
            {
                // Expand runs before the children are read, so children that the tree fills in on
                // expansion are there to be searched. If no child matches, prvek stays where it is
                // and the next element is searched below the same node.
                prvek.Expand();
                foreach (TreeNode item in prvek.Nodes)
                {
                    stNodAgr prvekDZ = item.Tag as stNodAgr;
                    if (prvekDZ.kod == (int)cesta[i])
                    {
                        prvek = item;
                        break;
                    }
                }
            }
            treeView1.SelectedNode = prvek;
            // The grid is pointed at the same item, so the grid and the tree show the same
            // selection.
            this.xGrid1.KodVybranehoRadku = kod;
            // _treeInit and scroll are raised only around zmenFormular. The finally block lowers
            // them even if it throws, so later selections are not treated as part of this
            // expansion.
            _treeInit = true;
            scroll = true;
            try
            {
                zmenFormular();
            }
            finally
            {
                scroll = false;
                _treeInit = false;
            }
        }

        /// <summary>
        /// Prints report typ. For t_DZvypisProvazbyKP it passes an object array with the current
        /// data base code, the current aggregation node code and two description strings. Every
        /// other report type receives the IPrvek of the current data base.
        /// </summary>
        [ModifyAttribute("AB", "8.10.2004", TypUpravy.Uprava, Popis = "zmena kvuli vice ikonkam")]
        [ModifyAttribute("AB", "5.11.2004", TypUpravy.Uprava, Popis = "od nyni tato procedura generuje eventu")]
        private void tisk(TISK_TYP_SESTAVY typ)
        {
            if (typ == TISK_TYP_SESTAVY.t_DZvypisProvazbyKP)
            {
                int kodDZ = NajdiAktualniDZ();
                int kodAgregace = VratAktualniUzelAgregace();
                string popisDZ = VratPopisAktualniDZProTisk();
                string popisAgregace = VratPopisProTiskAktualnihoUzluAgregace();

                // An aggregation code of -1 is passed as 0. Array order matters: code, code, data
                // base text, aggregation text.
                AspeClient.Tools.Tisk.Tiskni(typ, new object[] { kodDZ, kodAgregace == -1 ? 0 : kodAgregace, popisDZ, popisAgregace });
            }
            else
            {
                int dz = NajdiAktualniDZ();
                // The data base object is fetched again by its code, so the report gets the
                // server's object and not the tree tag.
                IPrvek pDz = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.t_DatovaZakladna, dz);
                AspeClient.Tools.Tisk.Tiskni(typ, pDz);
            }
        }

        /// <summary>
        /// Clears the grid filters and reapplies them, but only when filters exist, so the grid is
        /// filtered again only when something was removed.
        /// </summary>
        [ModifyAttribute("AB", "25.2.2005", TypUpravy.Pridani)]
        private void zkusSmazatFiltry()
        {
            if (xGrid1.FiltryExistuji())
            {
                xGrid1.SmazFiltry();
                xGrid1.PouzijFiltry();
            }

        }

        /// <summary>
        /// A right click first moves the selection to the node under the cursor, so the menu and
        /// SelectedNode refer to the same node. A click on empty space leaves SelectedNode null,
        /// and four creation commands are disabled instead of showing a menu.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);

                if (treeView1.SelectedNode != null)
                {
                    ContextMenuStrip menu = ContextMenuGenerator(treeView1.SelectedNode);
                    if (menu != null)
                        menu.Show(treeView1, new Point(e.X, e.Y));
                }
                else
                {
                    c1NovaAgregace1.Enabled = false;
                    novaPolozkaToolStripMenuItem.Enabled = false;
                    c1NovaPolozka1.Enabled = false;
                    c1NovyKopii1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Builds a new menu for treeNode: a New submenu, two remove entries and an Actions submenu
        /// holding edit and history. Each clickable entry goes to c1CommandHolder1_CommandClick and
        /// carries its command name in Tag. Returns null when the node or its Tag is missing.
        /// </summary>
        private ContextMenuStrip ContextMenuGenerator(TreeNode treeNode)
        {
            if (treeNode == null || treeNode.Tag == null)
            {
                return null;
            }

            // Icon indexes used below: 0 for both remove entries, 1 for the Actions submenu, 2 for
            // history and 3 for edit.
            ImageList iml = new ImageList();
            iml.Images.Add(AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_13);//    0
            iml.Images.Add(AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_24);//    1
            iml.Images.Add(AspeClient.DatoveZakladny.Properties.Resources.stavba_ikony_27);//  2
            iml.Images.Add(AspeClient.DatoveZakladny.Properties.Resources.parametry_souteze);// 3

            ContextMenuStrip contextMenu = null;

            contextMenu = new ContextMenuStrip();
            contextMenu.Items.Add(CreateNewMenu((stNodAgr)treeNode.Tag));

            ToolStripMenuItem cmOdstranitPolozku = new ToolStripMenuItem(StringResource.GetString("strOdstranit"), iml.Images[0], new EventHandler(c1CommandHolder1_CommandClick));
            cmOdstranitPolozku.Tag = "c1Odstranit";
            ToolStripMenuItem cmOdstranitUzel = new ToolStripMenuItem(StringResource.GetString("strOdstranitUzelAgragace"), iml.Images[0], new EventHandler(c1CommandHolder1_CommandClick));
            cmOdstranitUzel.Tag = "c1OdstranitAgregaci";
            cmOdstranitUzel.Enabled = false;

            contextMenu.Items.Add(cmOdstranitPolozku);
            contextMenu.Items.Add(cmOdstranitUzel);

            ToolStripMenuItem cmAkceMenu = new ToolStripMenuItem(StringResource.GetString("strAkce"), iml.Images[1]);
            cmAkceMenu.Enabled = false;

            ToolStripMenuItem cmUpravit = new ToolStripMenuItem(StringResource.GetString("strUpravit"), iml.Images[3], new EventHandler(c1CommandHolder1_CommandClick));
            cmUpravit.Tag = "c1Upravit";
            cmUpravit.Enabled = true;
            ToolStripMenuItem cmHistorie = new ToolStripMenuItem(StringResource.GetString("strHistorieVyskytu"), iml.Images[2], new EventHandler(c1CommandHolder1_CommandClick));
            cmHistorie.Tag = "c1Historie";
            cmHistorie.Enabled = true;

            cmAkceMenu.DropDown.Items.Add(cmUpravit);
            cmAkceMenu.DropDown.Items.Add(cmHistorie);

            contextMenu.Items.Add(cmAkceMenu);

            // For a node flagged isStavDataSync or isURS, only a DatovaZakladna node keeps the
            // remove-item entry enabled. Any other such node gets the whole menu disabled.
            if (((stNodAgr)treeNode.Tag).isStavDataSync || ((stNodAgr)treeNode.Tag).isURS)
            {
                if (((stNodAgr)treeNode.Tag).typ == _typUzlu.DatovaZakladna)
                {
                    cmOdstranitPolozku.Enabled = true;
                    cmOdstranitUzel.Enabled = false;
                    cmAkceMenu.Enabled = false;
                }
                else
                {
                    contextMenu.Enabled = false;
                }
            }
            else
            {
                // This test reads treeView1.SelectedNode and not treeNode. The right-click handler
                // sets them to the same node before the call. A non-zero kodDz or a kodPredch
                // other than -1 sends the node here, where only an UzelAgregace node can get
                // remove-node and Actions, and only when both rights flags hold.
                if (((stNodAgr)treeView1.SelectedNode.Tag).kodDz != 0 || ((stNodAgr)treeView1.SelectedNode.Tag).kodPredch != -1)
                {

                    if (((stNodAgr)treeNode.Tag).typ == _typUzlu.UzelAgregace)
                    {
                        if (editovatelne && userCanChangeDZ)
                        {
                            cmOdstranitUzel.Enabled = true;
                            cmAkceMenu.Enabled = true;
                        }
                    }
                }
                else
                {
                    // With kodDz 0 and kodPredch -1, the remove-item entry and the Actions submenu
                    // follow editovatelne and userCanChangeDZ, and the edit entry is always turned
                    // off.
                    if (editovatelne && userCanChangeDZ)
                    {
                        cmOdstranitPolozku.Enabled = true;
                        cmAkceMenu.Enabled = true;
                    }
                    else
                    {
                        cmOdstranitPolozku.Enabled = false;
                        cmAkceMenu.Enabled = false;
                    }

                    cmUpravit.Enabled = false;
                }

            }
            // History is enabled only when poleDat is set and the node is below the root level
            // (Level > 0).
            if (poleDat != null)
            {
                if (treeNode.Level > 0)
                {
                    cmHistorie.Enabled = true;
                }
                else
                {
                    cmHistorie.Enabled = false;
                }
            }
            else
            {
                cmHistorie.Enabled = false;
            }
            return contextMenu;
        }

        /// <summary>
        /// Builds the New submenu: data base, aggregation node, item, and a nested submenu with
        /// Hmoty, Mzdy, Stroje and Ostatni entries. The nested submenu has no click handler, and
        /// only its four children send commands.
        /// </summary>
        private ToolStripMenuItem CreateNewMenu(stNodAgr nodeInfo)
        {
            ImageList iml = new ImageList();
            iml.Images.Add(AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_11);

            ToolStripMenuItem cmNovyMenu = new ToolStripMenuItem(StringResource.GetString("strNovy"), iml.Images[0]);

            ToolStripMenuItem cmNovaDZ = new ToolStripMenuItem(StringResource.GetString("strNovaCS"), null, new EventHandler(c1CommandHolder1_CommandClick));
            cmNovaDZ.Tag = "c1NovaDatovaZakladna";
            ToolStripMenuItem cmNovaAgregace = new ToolStripMenuItem(StringResource.GetString("strNovyUzelAgregace"), null, new EventHandler(c1CommandHolder1_CommandClick));
            cmNovaAgregace.Tag = "c1NovaAgregace";
            ToolStripMenuItem cmNovaPolozka = new ToolStripMenuItem(StringResource.GetString("strNovaPolozka"), null, new EventHandler(c1CommandHolder1_CommandClick));
            cmNovaPolozka.Tag = "c1NovaAgregacePol";
            ToolStripMenuItem cmNovyUzelPolozek = new ToolStripMenuItem(StringResource.GetString("strNovaPotreba"), null);
            ToolStripMenuItem cmHmoty = new ToolStripMenuItem(StringResource.GetString("strHmoty"), null, new EventHandler(c1CommandHolder1_CommandClick));
            cmHmoty.Tag = "c1NovaHmoty";
            ToolStripMenuItem cmMzdy = new ToolStripMenuItem(StringResource.GetString("strMzdy"), null, new EventHandler(c1CommandHolder1_CommandClick));
            cmMzdy.Tag = "c1NovaMzdy";
            ToolStripMenuItem cmStroje = new ToolStripMenuItem(StringResource.GetString("strStroje"), null, new EventHandler(c1CommandHolder1_CommandClick));
            cmStroje.Tag = "c1NovaStroje";
            ToolStripMenuItem cmOstatni = new ToolStripMenuItem(StringResource.GetString("strOstatni"), null, new EventHandler(c1CommandHolder1_CommandClick));
            cmOstatni.Tag = "c1NovaOstatni";

            // For isURS or isStavDataSync nodes, the new data base entry stays enabled only on a
            // DatovaZakladna node. The aggregation, item and nested entries are disabled.
            if (nodeInfo.isURS || nodeInfo.isStavDataSync)
            {
                if (nodeInfo.typ == _typUzlu.DatovaZakladna)
                {
                    cmNovaDZ.Enabled = true;
                }
                else
                {
                    cmNovaDZ.Enabled = false;
                }
                cmNovaAgregace.Enabled = false;
                cmNovyUzelPolozek.Enabled = false;
                cmNovaPolozka.Enabled = false;
            }
            else
            {
                // Outside that case the data base entry keeps its default enabled state, and the
                // other three follow editovatelne and userCanChangeDZ together.
                if (nodeInfo != null && editovatelne && userCanChangeDZ)
                {
                    cmNovaAgregace.Enabled = true;
                    cmNovyUzelPolozek.Enabled = true;
                    cmNovaPolozka.Enabled = true;
                }
                else
                {
                    cmNovaAgregace.Enabled = false;
                    cmNovyUzelPolozek.Enabled = false;
                    cmNovaPolozka.Enabled = false;
                }
            }

            cmNovyUzelPolozek.DropDown.Items.Add(cmHmoty);
            cmNovyUzelPolozek.DropDown.Items.Add(cmMzdy);
            cmNovyUzelPolozek.DropDown.Items.Add(cmStroje);
            cmNovyUzelPolozek.DropDown.Items.Add(cmOstatni);

            cmNovyMenu.DropDown.Items.Add(cmNovaDZ);
            cmNovyMenu.DropDown.Items.Add(cmNovaAgregace);
            cmNovyMenu.DropDown.Items.Add(cmNovaPolozka);
            cmNovyMenu.DropDown.Items.Add(cmNovyUzelPolozek);

            return cmNovyMenu;
        }

        /// <summary>
        /// Adds an italic root node with kod -1 and type DatovaZakladna, makes a new poleDat around
        /// its tag, selects it and switches to tabPage1. NovaVetev is true only while these steps
        /// run.
        /// </summary>
        private void cmNovaDatovaZakladna(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            if (SharedObjectsDZ.ModulDatoveZakladny != null)
            {
                NovaVetev = true;
                TreeNode aa = treeView1.Nodes.Add(StringResource.GetString("strNewDataBase"));
                aa.NodeFont = new System.Drawing.Font(this.Font, FontStyle.Italic);
                aa.Tag = new stNodAgr(-1, -1, "", "", "", _typUzlu.DatovaZakladna);
                poleDat = new iterData(aa.Tag as stNodAgr, xGrid1);
                treeView1.SelectedNode = aa;
                treeView1.SelectedNode = aa;
                // The index is the new node's position among the root nodes, which is the last
                // position because Add appends.
                poleDat.Index = treeView1.SelectedNode.Index;
                this.tabControlMain.SelectedTab = tabPage1;

                NovaVetev = false;
            }
        }

        /// <summary>
        /// Starts a new item under the selected node. Each open editor in upravControls is asked to
        /// save with forceUloz(false), and the method stops without adding anything if any returns
        /// false. Slot order: 0 fDatovaZakladna, 1 fHmoty, 2 fMzdy, 3 fStroje, 4 fOstatni, 5
        /// fAgregace.
        /// </summary>
        private void cmPridatPolozku(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            this.tabControlMain.SelectedTab = tabPage1;
            Control c = null;
            if (upravControls[0] != null)
            {
                if ((upravControls[0] as fDatovaZakladna).forceUloz(false) == false) return;
            }
            if (upravControls[1] != null)
            {
                if ((upravControls[1] as fHmoty).forceUloz(false) == false) return;
            }
            if (upravControls[2] != null)
            {
                if ((upravControls[2] as fMzdy).forceUloz(false) == false) return;
            }
            if ((upravControls[3] != null))
            {
                if ((upravControls[3] as fStroje).forceUloz(false) == false) return;
            }
            if ((upravControls[4] != null))
            {
                if ((upravControls[4] as fOstatni).forceUloz(false) == false) return;
            }
            if ((upravControls[5] != null))
            {
                if ((upravControls[5] as fAgregace).forceUloz(false) == false) return;
            }
            {
                stNodAgr a = treeView1.SelectedNode.Tag as stNodAgr;
                poleDat = new iterData(a, xGrid1);
                // The index is -1 for an empty list and otherwise Count, one past the last entry.
                // For Count 3 the new position is 3.
                if (poleDat.Count == 0)
                    poleDat.Index = -1;
                else
                    poleDat.Index = poleDat.Count;

                // For each item type, the matching editor is created through zmenFormular if its
                // slot is still empty. It is then tagged with a new stNodAgr built from -1, the
                // selected node's kod and indexPozice, made visible and reloaded with
                // forceNacti(true).
                switch (a.typ)
                {
                    case _typUzlu.Hmoty:
                        if (upravControls[1] == null)
                            zmenFormular();

                        if (upravControls[1] != null)
                        {
                            upravControls[1].Tag = new stNodAgr(-1, a.kod, "", "", a.indexPozice, _typUzlu.Hmoty);
                            upravControls[1].Visible = true;
                            (upravControls[1] as fHmoty).forceNacti(true);
                            c = upravControls[1];
                        }
                        break;
                    case _typUzlu.Mzdy:
                        if (upravControls[2] == null)
                            zmenFormular();
                        if (upravControls[2] != null)
                        {
                            upravControls[2].Tag = new stNodAgr(-1, a.kod, "", "", a.indexPozice, _typUzlu.Mzdy);
                            upravControls[2].Visible = true;
                            (upravControls[2] as fMzdy).forceNacti(true);
                            c = upravControls[2];
                        }
                        break;
                    case _typUzlu.Stroje:
                        if (upravControls[3] == null)
                            zmenFormular();
                        if (upravControls[3] != null)
                        {
                            upravControls[3].Tag = new stNodAgr(-1, a.kod, "", "", a.indexPozice, _typUzlu.Stroje);
                            upravControls[3].Visible = true;
                            (upravControls[3] as fStroje).forceNacti(true);
                            c = upravControls[3];
                        }
                        break;
                    case _typUzlu.Ostatni:
                        if (upravControls[4] == null)
                            zmenFormular();
                        if (upravControls[4] != null)
                        {
                            upravControls[4].Tag = new stNodAgr(-1, a.kod, "", "", a.indexPozice, _typUzlu.Ostatni);
                            upravControls[4].Visible = true;
                            (upravControls[4] as fOstatni).forceNacti(true);
                            c = upravControls[4];
                        }
                        break;
                    case _typUzlu.UzelAgregace:
                        if (upravControls[5] == null)
                            zmenFormular();
                        if (upravControls[5] != null)
                        {
                            upravControls[5].Tag = new stNodAgr(-1, a.kod, "", "", a.indexPozice, _typUzlu.UzelAgregace);
                            upravControls[5].Visible = true;
                            (upravControls[5] as fAgregace).forceNacti(true);
                            c = upravControls[5];
                        }
                        break;
                    // Any other node type leaves c null, so no editor is kept visible by the loop
                    // below.
                    default:
                        break;
                }
                // Hides every control on tabPage1 except the chosen editor when it has a Tag, and
                // label1 when upravControls[0] equals c. For a Hmoty node only the slot 1 editor
                // stays visible.
                foreach (Control cc in tabPage1.Controls)
                {
                    if (cc == c)
                    {
                        if (cc.Tag != null) continue;
                    }
                    if (upravControls[0] == c)
                    {
                        if (cc == label1) continue;
                    }

                    cc.Visible = false;
                }

            }
        }

        /// <summary>
        /// Opens the aggregation dialog for a new entry (code -1). The dialog gets the selected
        /// node's kod and the kod of its root node, which is found by climbing Parent links until
        /// none is left.
        /// </summary>
        private void cmPridatPoduroven(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            int kodAgregace = -1;
            cmNode = treeView1.SelectedNode;
            TreeNode dz = cmNode;
            while (dz.Parent != null)
            {
                dz = dz.Parent;
            }

            if (dlgZmenaAgregace.ZmenData(kodAgregace, (cmNode.Tag as stNodAgr).kod, (dz.Tag as stNodAgr).kod, this) == DialogResult.OK)
            {
                // After OK a "*" child is added, and the node is collapsed and expanded again so
                // that it shows as expandable and goes through expansion once more.
                cmNode.Nodes.Add("*");
                cmNode.Collapse();
                cmNode.Expand();
            }
        }
    }
}
