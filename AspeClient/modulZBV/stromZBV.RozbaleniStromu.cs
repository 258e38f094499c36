/*
 * Fills the ZBV tree lazily. When a branch is about to expand, the handler asks the variant for
 * the direct successors of that node. Each row becomes a coloured TreeNode tagged with a Znacka. A
 * row that has children gets one empty child so that the expand arrow shows, and expanding it
 * later runs this handler again. ParentControl._FiltrZBV picks which rows are attached to e.Node;
 * for section, building-part and item-group rows the three projdiStrom walkers query the whole
 * subtree and attach the node only if a matching budget item lies somewhere below it.
 */
using AspeClient.modulRealizace.Dodatky;
using AspeClient.Rozpocet;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeSdilene.Enums;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NodeType = AspeSdilene.Enums.TYP_UZLU;

namespace AspeClient.modulZBV
{
    /// <summary>
    /// Třída reprezentující uživatelský prvek stromové struktury zakázkobvých výkazů.
    /// </summary>
    public partial class stromZBV : AspeBaseControl, modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Metoda vyvolávaná při rozbalování větve stromu zakázkobvých výkazů.
        /// </summary>
        /// <param name="sender">Objekt, který spustil událost.</param>
        /// <param name="e">Argumenty vyvolávající při rozbalovnání větve stromu zakázkových výkazů.</param>
        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // While zakladamPolZBV is set, the existing children are kept and the fetched rows are
            // appended after them.
            if (!zakladamPolZBV)
            {
                if (zakladamNovyDod)
                {
                    // Only the first child is removed here, so any other children already under
                    // the node stay in place.
                    e.Node.Nodes.RemoveAt(0);
                }
                else
                {
                    // Clearing also drops the empty placeholder child added below, so it never
                    // shows as a blank row.
                    e.Node.Nodes.Clear();
                }
            }
            // If the tag is neither a Znacka nor a Uzel, -1 is passed on as the key for the
            // successor query.
            int uzlovyKod = -1;
            if (e.Node.Tag is Znacka)
                uzlovyKod = (e.Node.Tag as Znacka)._KodRStrom;
            else if (e.Node.Tag is Uzel)
                uzlovyKod = (e.Node.Tag as Uzel).KodRStrom;
            // Only the first table of the returned set is read; each row is one direct successor
            // of the expanded node.
            DataSet ds = ParentControl.Varianta.nasledniciStromZBV(uzlovyKod);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The rows are dispatched on k_typ_uzlu, and a row of any other node type is
                // skipped without creating a node.
                if ((NodeType)dr["k_typ_uzlu"] == NodeType.t60_oddil)
                {
                    TreeNode vetev = new TreeNode(dr["znacka"].ToString().Trim() + " - " + dr["nazev"]);
                    vetev.Tag = new Znacka((int)dr["k_vety"], (int)dr["kod"], (int)dr["k_predch"], NodeType.t60_oddil);
                    // With a filter active, the node is attached only by the walker, which adds it
                    // to e.Node once a matching budget item is found anywhere beneath this row.
                    if (ParentControl._FiltrZBV.Nove)
                    {
                        projdiStromNaNovePolozky(dr, true, e.Node, vetev);
                    }
                    else if (ParentControl._FiltrZBV.Zmena)
                    {
                        projdiStromNaZmenenePolozky(dr, true, e.Node, vetev);
                    }
                    else if (ParentControl._FiltrZBV.ZmenaANove)
                    {
                        projdiStromNaNoveAZmenenePolozky(dr, true, e.Node, vetev);
                    }
                    else
                    {
                        // Unlike the budget-item branch, this fallback adds the node even when
                        // none of the filter flags, Vse included, is set.
                        e.Node.Nodes.Add(vetev);
                    }
                    // The empty child only makes the node expandable; treeView_BeforeExpand
                    // removes it before loading the real children.
                    if ((bool)dr["f_podrizene_zanamy"])
                        vetev.Nodes.Add("");
                    vetev.BackColor = AspeColors.Objekt.BackColor;
                    vetev.ForeColor = AspeColors.Objekt.BackColorFont;
                }
                else if ((NodeType)dr["k_typ_uzlu"] == NodeType.t70_sd)
                {
                    TreeNode vetev = new TreeNode(dr["znacka"].ToString().Trim() + " - " + dr["nazev"]);
                    vetev.Tag = new Znacka((int)dr["k_vety"], (int)dr["kod"], (int)dr["k_predch"], NodeType.t70_sd);
                    if (ParentControl._FiltrZBV.Nove)
                    {
                        projdiStromNaNovePolozky(dr, true, e.Node, vetev);
                    }
                    else if (ParentControl._FiltrZBV.Zmena)
                    {
                        projdiStromNaZmenenePolozky(dr, true, e.Node, vetev);
                    }
                    else if (ParentControl._FiltrZBV.ZmenaANove)
                    {
                        projdiStromNaNoveAZmenenePolozky(dr, true, e.Node, vetev);
                    }
                    else
                    {
                        e.Node.Nodes.Add(vetev);
                    }
                    if ((bool)dr["f_podrizene_zanamy"])
                        vetev.Nodes.Add("");
                    vetev.BackColor = AspeColors.StavebniDil.BackColor;
                    vetev.ForeColor = AspeColors.StavebniDil.BackColorFont;
                }
                else if ((NodeType)dr["k_typ_uzlu"] == NodeType.t30_sdpol_zak)
                {
                    // Only trailing spaces are cut from znacka here, whereas the section and
                    // building-part branches trim both ends.
                    TreeNode vetev = new TreeNode(dr["znacka"].ToString().TrimEnd() + " - " + dr["nazev"].ToString());
                    vetev.Tag = new Znacka((int)dr["k_vety"], (int)dr["kod"], (int)dr["k_predch"], NodeType.t30_sdpol_zak);
                    if (ParentControl._FiltrZBV.Nove)
                    {
                        projdiStromNaNovePolozky(dr, true, e.Node, vetev);
                    }
                    else if (ParentControl._FiltrZBV.Zmena)
                    {
                        projdiStromNaZmenenePolozky(dr, true, e.Node, vetev);
                    }
                    else if (ParentControl._FiltrZBV.ZmenaANove)
                    {
                        projdiStromNaNoveAZmenenePolozky(dr, true, e.Node, vetev);
                    }
                    else
                    {
                        e.Node.Nodes.Add(vetev);
                    }
                    if ((bool)dr["f_podrizene_zanamy"])
                        vetev.Nodes.Add("");
                    vetev.BackColor = AspeColors.PolozkaRozpoctu.BackColor;
                    vetev.ForeColor = AspeColors.PolozkaRozpoctu.BackColorFont;
                }
                else if ((NodeType)dr["k_typ_uzlu"] == NodeType.t20_pol_rozp)
                {
                    TreeNode vetev = null;
                    // The sort type of the variant is read from the database once for every
                    // budget-item row in the loop; the value 1 selects labels prefixed with the
                    // ordinal number.
                    if ((byte)ParentControl.Varianta.ProvedPrikazVracejiciData("select typ_setrideni_rozpocty from r_zakazky_var where kod = " + ((IRstrom)ParentControl.Varianta).KodVety).Tables[0].Rows[0][0] == 1)
                    {
                        // Example: por_cislo 5, znacka "A1 ", varianta "2" and nazev "Beton" give
                        // "(5)A1.2 - Beton"; the other branch gives "A1.2 - Beton".
                        vetev = new TreeNode("(" + dr["por_cislo"] + ")" + dr["znacka"].ToString().Trim() + "." + dr["varianta"].ToString().Trim() + " - " + dr["nazev"]);
                    }
                    else
                    {
                        vetev = new TreeNode(dr["znacka"].ToString().Trim() + "." + dr["varianta"].ToString().Trim() + " - " + dr["nazev"]);
                    }
                    vetev.Tag = new Znacka((int)dr["k_vety"], (int)dr["kod"], (int)dr["k_predch"], NodeType.t20_pol_rozp);
                    // Budget items are leaves of the filter, so their own flags decide directly
                    // whether they are added, with no subtree walk.
                    if (ParentControl._FiltrZBV.Nove)
                    {//Filtr na nové pol
                        // A DBNull flag counts as false, so the row is hidden under this filter.
                        if (dr["f_pol_zalozeno_dodatkem"] != DBNull.Value && (bool)dr["f_pol_zalozeno_dodatkem"])
                        {
                            e.Node.Nodes.Add(vetev);
                        }
                    }
                    else if (ParentControl._FiltrZBV.Zmena)
                    {// Filtr nra změněné pol
                        if (dr["f_pol_zmeneno_dodatkem"] != DBNull.Value && (bool)dr["f_pol_zmeneno_dodatkem"])
                        {
                            e.Node.Nodes.Add(vetev);
                        }
                    }
                    else if (ParentControl._FiltrZBV.ZmenaANove)
                    {// Filtr na nové i změněné pol
                        if (dr["f_pol_zalozeno_dodatkem"] != DBNull.Value && (bool)dr["f_pol_zalozeno_dodatkem"]
                            || dr["f_pol_zmeneno_dodatkem"] != DBNull.Value && (bool)dr["f_pol_zmeneno_dodatkem"])
                        {
                            e.Node.Nodes.Add(vetev);
                        }
                    }
                    else if (ParentControl._FiltrZBV.Vse)
                    {
                        // If no filter flag is set at all, the budget item is not added to the
                        // tree.
                        e.Node.Nodes.Add(vetev);
                    }
                    // The placeholder is added even when the node was filtered out, in which case
                    // it has no effect on the visible tree.
                    if ((bool)dr["f_podrizene_zanamy"])
                        vetev.Nodes.Add("");
                    vetev.BackColor = AspeColors.PolozkaRozpoctu.BackColor;
                    // The colour depends on the flags: both DBNull gives the plain colour, a true
                    // "created" flag takes precedence over a true "changed" flag, and flags that
                    // are false but not DBNull leave ForeColor at its default.
                    if (dr["f_pol_zalozeno_dodatkem"] == DBNull.Value && dr["f_pol_zmeneno_dodatkem"] == DBNull.Value)
                    {
                        vetev.ForeColor = QuareNia.SdileneCtrls.Barvy.PRObycejna;
                    } 
                    else if (dr["f_pol_zalozeno_dodatkem"] != DBNull.Value && (bool)dr["f_pol_zalozeno_dodatkem"])
                    {
                        vetev.ForeColor = QuareNia.SdileneCtrls.Barvy.PRZalozenaDodatkem;
                    }
                    else if (dr["f_pol_zmeneno_dodatkem"] != DBNull.Value && (bool)dr["f_pol_zmeneno_dodatkem"])
                    {
                        vetev.ForeColor = QuareNia.SdileneCtrls.Barvy.PRCerpanaDodatkovana;
                    }
                }
            }
        }
        /// <summary>
        /// Metoda zjišťující jestli stesma obsahuje změněné polžky.
        /// </summary>
        /// <param name="dr">Záznam, ze kterého se testuje jestli dané uzli v daném podstromu byl změněn.</param>
        /// <param name="testNaZmenenePolozky">Reprezentuje hodnotu true jestli strom obsahuje změněné položky.</param>
        /// <param name="e_node">Testovaný nod stromu.</param>
        /// <param name="noud">Nadřazený uzel.</param>
        private void projdiStromNaZmenenePolozky(DataRow dr, bool testNaZmenenePolozky, TreeNode e_node, TreeNode noud)
        {
            // Each call queries the successors of one row, so the walk costs one server round trip
            // for every non-item node it visits.
            foreach (DataRow nasledni in ParentControl.Varianta.nasledniciStromZBV((int)dr["kod"]).Tables[0].Rows)
            {
                // Budget-item rows are checked against the flag, and every other node type is
                // descended into.
                if ((NodeType)nasledni["K_typ_uzlu"] == NodeType.t20_pol_rozp)
                {
                    if (nasledni["f_pol_zmeneno_dodatkem"] != DBNull.Value && (bool)nasledni["f_pol_zmeneno_dodatkem"])
                    {
                        // False here means a match was found; the flag starts as true from the
                        // caller, and the break stops scanning the remaining siblings at this
                        // level.
                        testNaZmenenePolozky = false;
                        break;
                    }
                }
                else
                {
                    // The flag is passed by value and no result is returned, so a deeper match
                    // attaches noud from inside the nested call and leaves this level's flag
                    // unchanged.
                    projdiStromNaZmenenePolozky(nasledni, testNaZmenenePolozky, e_node, noud);
                }
            }
            // The Contains check stops a second add when several levels of the recursion each find
            // a match and reach this point.
            if (!testNaZmenenePolozky && !e_node.Nodes.Contains(noud))
            {
                e_node.Nodes.Add(noud);
            }
        }
        /// <summary>
        /// Metoda zjišťující jestli strom obsahuje nové polžky.
        /// </summary>
        /// <param name="dr">Záznam, ze kterého se testuje jestli daný uzel v daném podstromu byl změněn.</param>
        /// <param name="testNaNovePolozky">Reprezentuje hodnotu true jestli strom obsahuje nové položky.</param>
        /// <param name="e_node">Testovaný nod stromu.</param>
        /// <param name="noud">Nadřazený uzel.</param>
        private void projdiStromNaNovePolozky(DataRow dr, bool testNaNovePolozky, TreeNode e_node, TreeNode noud)
        {
            // Same walk as projdiStromNaZmenenePolozky, but the test is whether an item was
            // created by an amendment.
            foreach (DataRow nasledni in ParentControl.Varianta.nasledniciStromZBV((int)dr["kod"]).Tables[0].Rows)
            {
                if ((NodeType)nasledni["K_typ_uzlu"] == NodeType.t20_pol_rozp)
                {
                    if (nasledni["f_pol_zalozeno_dodatkem"] != DBNull.Value && (bool)nasledni["f_pol_zalozeno_dodatkem"])
                    {
                        // A true f_pol_zalozeno_dodatkem ends the scan at this level; a DBNull
                        // flag counts as no match.
                        testNaNovePolozky = false;
                        break;
                    }
                }
                else
                {
                    // Any match in the nested call adds noud to e_node by itself, since the local
                    // flag here is not updated.
                    projdiStromNaNovePolozky(nasledni, testNaNovePolozky, e_node, noud);
                }
                
            }
            // Reached at every recursion level, so noud is added at most once thanks to the
            // Contains test.
            if (!testNaNovePolozky && !e_node.Nodes.Contains(noud))
            {
                e_node.Nodes.Add(noud);
            }
        }
        /// <summary>
        /// Metoda zjišťující jestli strom obsahuje jak změněné tak i nové polžky.
        /// </summary>
        /// <param name="dr">Záznam, ze kterého se testuje jestli dané uzli v daném podstromu byl změněn.</param>
        /// <param name="testNaNoveAZmenenePolozky">Reprezentuje hodnotu true jestli strom obsahuje jak změněné tak i nové polžky.</param>
        /// <param name="e_node">Testovaný nod stromu.</param>
        /// <param name="noud">Nadřazený uzel.</param>
        private void projdiStromNaNoveAZmenenePolozky(DataRow dr, bool testNaNoveAZmenenePolozky, TreeNode e_node, TreeNode noud)
        {
            // Walks the subtree in the same way, matching items that were either created or
            // changed by an amendment.
            foreach (DataRow nasledni in ParentControl.Varianta.nasledniciStromZBV((int)dr["kod"]).Tables[0].Rows)
            {
                if ((NodeType)nasledni["K_typ_uzlu"] == NodeType.t20_pol_rozp)
                {
                    // Either flag being true is enough; a DBNull flag is treated as false on each
                    // side of the OR.
                    if (nasledni["f_pol_zalozeno_dodatkem"] != DBNull.Value && (bool)nasledni["f_pol_zalozeno_dodatkem"]
                        || nasledni["f_pol_zmeneno_dodatkem"] != DBNull.Value && (bool)nasledni["f_pol_zmeneno_dodatkem"])
                    {
                        testNaNoveAZmenenePolozky = false;
                        break;
                    }
                }
                else
                {
                    // As in the other walkers, the outcome of the nested call is seen only through
                    // noud being added to e_node.
                    projdiStromNaNoveAZmenenePolozky(nasledni, testNaNoveAZmenenePolozky, e_node, noud);
                }

            }
            // If no item below this row matched, the flag stays true and the node is left out of
            // the tree.
            if (!testNaNoveAZmenenePolozky && !e_node.Nodes.Contains(noud))
            {
                e_node.Nodes.Add(noud);
            }
        }
    }
}
