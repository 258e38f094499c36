/*
 * Saves and restores which nodes of a tree view are expanded and which node is selected. Sestav
 * walks the expanded part of the tree from its first root node. It files the code of each expanded
 * node into a list chosen by the node's type, and records the selected node's codes, all in confg.
 * ReadSettingsFromDB instead loads confg from a stored configuration by name. ExpandujStrom then
 * replays confg onto a tree, repeating passes of ExpandujUzel while the shared flag
 * boolBylaExpandZmena shows that a pass expanded some node.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using AspeClient;
using AspeClient.Tools;
using AspeClient.Rozpocet;
using AspeClient.modulRealizace;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.modulAspe;

using AspeSdilene;
using AspeSdilene.Enums;
using System.Collections;

using AspeClient.modulAspe.Komponenty;
using NodeType = AspeSdilene.Enums.TYP_UZLU;

namespace AspeClient.modulZBV
{
    public partial class stromZBV : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Snapshot of one tree's state: the selected node's code and its predecessor's code, plus
        /// one list of expanded node codes per node type. It is serializable, and
        /// ReadSettingsFromDB reads it back by casting the stored object.
        /// </summary>
        [Serializable]
        public struct KonfiguraceVarianty
        {
            public int KodRStromVybrane;
            public int KodRStromPredchudceVybrane;
            /// <summary>
            /// Sestav fills these lists and ExpandujUzel only tests membership in them, so a code
            /// stored twice does no harm.
            /// </summary>
            public ArrayList ExpVarianty;
            public ArrayList ExpObjekty;
            public ArrayList ExpandedZbv;
            public ArrayList ExpStavDily;
            public ArrayList ExpPolozky;
        }

        public partial class StromKonfiguraceR
        {
            /// <summary>
            /// Returns true only when the stored object for stromName casts to KonfiguraceVarianty.
            /// On an InvalidCastException, confg keeps its previous value and false is returned.
            /// </summary>
            public bool ReadSettingsFromDB(String stromName)
            {
                bool res = false;
                try
                {
                    this.confg = (KonfiguraceVarianty)Konfigurace.VratKonfiguraci(stromName);
                    res = true;
                }
                catch (InvalidCastException) { }
                return res;
            }

            /// <summary>
            /// Rebuilds confg from scratch in three steps: fresh empty lists, then the selected
            /// node's codes, then the expanded codes. If no node is selected, or the selected
            /// node's tag is neither Uzel nor Znacka, both selected codes stay 0.
            /// </summary>
            public void Sestav(TreeView strom)
            {
                this.confg = new KonfiguraceVarianty();
                this.confg.ExpVarianty = new ArrayList();
                this.confg.ExpObjekty = new ArrayList();
                this.confg.ExpandedZbv = new ArrayList();
                this.confg.ExpStavDily = new ArrayList();
                this.confg.ExpPolozky = new ArrayList();
                if (strom.SelectedNode != null)
                {
                    if (strom.SelectedNode.Tag is Uzel)
                    {
                        Uzel u = (Uzel)strom.SelectedNode.Tag;
                        this.confg.KodRStromPredchudceVybrane = u.KodPredchudceRStrom;
                        this.confg.KodRStromVybrane = u.KodRStrom;
                    }
                    else if (strom.SelectedNode.Tag is Znacka)
                    {
                        Znacka z = (Znacka)strom.SelectedNode.Tag;
                        this.confg.KodRStromPredchudceVybrane = z._KodPredchRStrom;
                        this.confg.KodRStromVybrane = z._KodRStrom;
                    }
                }
                // The walk starts at the first root only, so nodes under other roots are never
                // recorded. An AspeException is passed to modulRozpocetControl.ZpracujChybu with
                // this as sender, and confg keeps whatever was collected before it.
                try
                {
                    PridejExpUzly(strom.Nodes[0]);
                }
                catch (AspeException e)
                {
                    modulRozpocetControl.ZpracujChybu(this, new ThreadExceptionEventArgs(e));
                }
            }
            /// <summary>
            /// Expands tn when its code is in the list for its type, then recurses into its
            /// children. A Znacka tag is wrapped in a temporary Uzel so both tag kinds share one
            /// switch. Any other non-null tag is passed over and its children are walked.
            /// </summary>
            public void ExpandujUzel(TreeNode tn)
            {
                // A node without a tag ends the walk for this branch and also clears
                // boolBylaExpandZmena.
                if (tn.Tag == null)
                {
                    boolBylaExpandZmena = false;
                    return;
                }
                Uzel u = null;
                if (tn.Tag is Uzel) u = (Uzel)tn.Tag;
                else if (tn.Tag is Znacka) u = new Uzel((tn.Tag as Znacka)._Kod, (tn.Tag as Znacka)._KodRStrom, (tn.Tag as Znacka)._KodPredchRStrom, (tn.Tag as Znacka)._Typ);
                if (u == null)
                {
                    foreach (TreeNode tn_child in tn.Nodes) this.ExpandujUzel(tn_child);
                    return;
                }
                // Nodes that are already expanded are skipped together with their whole subtree.
                // Mnozstevni_Zapis nodes are the exception: they are examined again on every pass,
                // so their descendants are revisited each time.
                if (tn.IsExpanded == false || u.TypUzlu == NodeType.Mnozstevni_Zapis)
                {
                    switch (u.TypUzlu)
                    {
                        // Expanding a Mnozstevni_Zapis node does not set boolBylaExpandZmena, so
                        // this expansion alone never causes another pass in ExpandujStrom.
                        case NodeType.Mnozstevni_Zapis:
                            if (confg.ExpVarianty.Contains(u.Kod))
                            {
                                tn.Expand();
                            }
                            break;
                        case NodeType.Objekt_SpecStav:
                            if (confg.ExpObjekty.Contains(u.Kod))
                            {
                                tn.Expand();
                                this.boolBylaExpandZmena = true;
                            }
                            break;
                        case NodeType.ZBV:
                            if (confg.ExpandedZbv.Contains(u.Kod))
                            {
                                tn.Expand();
                                this.boolBylaExpandZmena = true;
                            }
                            break;
                        case NodeType.Stavebni_Dil:
                            if (confg.ExpStavDily.Contains(u.Kod))
                            {
                                tn.Expand();
                                this.boolBylaExpandZmena = true;
                            }
                            break;
                        case NodeType.Rozpoctova_Polozka:
                            if (confg.ExpPolozky.Contains(u.Kod))
                            {
                                tn.Expand();
                                this.boolBylaExpandZmena = true;
                            }
                            break;
                        // These types, and any type not listed, stop the descent: their children
                        // are neither examined nor expanded.
                        case NodeType.Rozl_Aktivni:
                        case NodeType.Oprava_ZBV:
                            return;
                        default:
                            return;
                    }
                    // Children are walked after tn.Expand(), so the children present once tn is
                    // expanded are handled in the same pass.
                    foreach (TreeNode tn_child in tn.Nodes)
                    {
                        this.ExpandujUzel(tn_child);
                    }
                }
            }

            /// <summary>
            /// Collects the codes of expanded nodes depth first. A collapsed node stops the
            /// descent, so an expanded node under a collapsed parent is not recorded. Nodes whose
            /// tag is neither Uzel nor Znacka record nothing, but their children are still walked.
            /// Codes are appended without any check, so a code found on several nodes is added once
            /// per node.
            /// </summary>
            public void PridejExpUzly(TreeNode tn)
            {
                if (tn.IsExpanded == false) return;
                if (tn.Tag is Uzel)
                {
                    Uzel u = (Uzel)tn.Tag;
                    switch (u.TypUzlu)
                    {
                        case NodeType.Mnozstevni_Zapis:
                            this.confg.ExpVarianty.Add(u.Kod);
                            break;
                        case NodeType.Objekt_SpecStav:
                            this.confg.ExpObjekty.Add(u.Kod);
                            break;
                        case NodeType.ZBV:
                            this.confg.ExpandedZbv.Add(u.Kod);
                            break;
                        case NodeType.Stavebni_Dil:
                            this.confg.ExpStavDily.Add(u.Kod);
                            break;
                        case NodeType.Rozpoctova_Polozka:
                            this.confg.ExpPolozky.Add(u.Kod);
                            break;
                        // As in ExpandujUzel, these types and any other type end the walk for this
                        // branch.
                        case NodeType.Rozl_Aktivni:
                        case NodeType.Oprava_ZBV:
                            return;
                        default:
                            return;
                    }
                }
                else if (tn.Tag is Znacka)
                {
                    Znacka z = (Znacka)tn.Tag;
                    switch (z._Typ)
                    {
                        case NodeType.Mnozstevni_Zapis:
                            this.confg.ExpVarianty.Add(z._Kod);
                            break;
                        case NodeType.Objekt_SpecStav:
                            this.confg.ExpObjekty.Add(z._Kod);
                            break;
                        case NodeType.ZBV:
                            this.confg.ExpandedZbv.Add(z._Kod);
                            break;
                        case NodeType.Stavebni_Dil:
                            this.confg.ExpStavDily.Add(z._Kod);
                            break;
                        case NodeType.Rozpoctova_Polozka:
                            this.confg.ExpPolozky.Add(z._Kod);
                            break;
                        case NodeType.Rozl_Aktivni:
                        case NodeType.Oprava_ZBV:
                            return;
                        default:
                            return;
                    }
                }

                foreach (TreeNode tn2 in tn.Nodes)
                {
                    this.PridejExpUzly(tn2);
                }
            }

            /// <summary>
            /// Runs whole-tree passes from the first root for as long as boolBylaExpandZmena is
            /// true after a pass. Example: pass one expands a ZBV node and sets the flag; pass two
            /// expands nothing new, so the flag stays false and the loop ends. Drawing is suspended
            /// during the passes and resumed in finally, even when an AspeException is swallowed.
            /// </summary>
            public void ExpandujStrom(TreeView strom)
            {
                try
                {
                    strom.BeginUpdate();
                    TreeNode tn = strom.Nodes[0];
                    // Set to true so the first pass always runs; each pass clears the flag before
                    // walking.
                    this.boolBylaExpandZmena = true;
                    while (boolBylaExpandZmena)
                    {
                        this.boolBylaExpandZmena = false;
                        this.ExpandujUzel(tn);
                    }
                }
                catch (AspeException) { }
                finally
                {
                    strom.EndUpdate();
                }
            }

        }
    }
}
