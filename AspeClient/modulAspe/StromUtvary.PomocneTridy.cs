/*
 * Finds, expands and records nodes of a WinForms TreeView whose Tag holds a NODEDATA with a
 * TYP_UZLU type and a kod. NodeLocator finds a node in one of two ways: a recursive search below
 * the first root, or a walk down an ancestor chain fetched through GlobalObj.modulAspeI that
 * expands each level on the way. Both keep their result in locatedNode. StromKonfigurace saves and
 * restores expansion state. ZapisUzly collects the kod of each expanded node into comma-delimited
 * lists per type, and ExpandujStrom reads such lists and the last selected node from an XML
 * config, then repeats ExpandujUzel passes until nothing more expands.
 */
#pragma warning disable 1591 //no XML warnings
#pragma warning disable 0162 //unreachable code
#pragma warning disable 162 //unreachable code
#pragma warning disable 414 //assigned but never used

using System;
using System.Collections;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.modulAspe.Komponenty;
using AspeSdilene;
using AspeSdilene.Enums;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using AspeClient.modulAspe;

namespace AspeClient.modulAspe
{
    /// <summary>
    /// Summary description for StromUtvary.
    /// </summary>
    public partial class StromUtvary : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        #region delegates

        public delegate void AktualizujGridCallBack(object zdroj, ArrayList nodes);
        public delegate void ObsluhaUdalostiZmenyStromu(object zdroj, ArgumentyEventuZmenyStromu e);
        public delegate void TypZobrazeniChanged(object sender, bool vsechnyFirmy);

        #endregion delegates

        #region classes

        /// <summary>
        /// Holds the TreeView and the last found node; Hledej and Hledej2 both let the search
        /// helpers write locatedNode and then return it.
        /// </summary>
        public class NodeLocator
        {
            private TreeView tv;
            private TreeNode locatedNode;
            public NodeLocator(TreeView _treeView)
            {
                tv = _treeView;
                locatedNode = null;
            }

            /// <summary>
            /// Searches recursively only below the first root node, so tv must have at least one
            /// root, and that root itself is never compared.
            /// </summary>
            public TreeNode Hledej(TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu)
            {
                NalezniUzelRek( tv.Nodes[0].Nodes, typHledanehoUzlu, iKodPrvkuUzlu );			
                return locatedNode;
            }

            public TreeNode Hledej2(TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu)
            {
                // Each row of rodokmen names one node by its "typ" and "kod" columns; "typ" must
                // unbox to TYP_UZLU and "kod" to int, or the casts throw.
                DataTable rodokmen = GlobalObj.modulAspeI.VratVetevProExpUzly( typHledanehoUzlu, iKodPrvkuUzlu );
                TreeNodeCollection rodicovskytvn = tv.Nodes;
                int iCount1 = rodokmen.Rows.Count-1;
                // Rows are walked from last to first, so the last row must be the top-level node
                // and row 0 the wanted one; e.g. rows [varianta 7, zakazka 3, utvary 1] find
                // utvary 1 in tv.Nodes and expand it, then look for zakazka 3 among its children,
                // then for varianta 7.
                for( int i=iCount1; i>=0; i--)
                {
                    NalezniUzelNorm( rodicovskytvn, 
                        (TYP_UZLU) rodokmen.Rows[i]["typ"], (int) rodokmen.Rows[i]["kod"] );
                    // If a level is not found, locatedNode still holds the previous level's node,
                    // so the next row is searched again among the same children.
                    if (locatedNode != null) 
                    {
                        locatedNode.Expand();
                        rodicovskytvn = locatedNode.Nodes;
                    }
                }
                return locatedNode;
            }


            /// <summary>
            /// Scans one level only, without recursion; a Tag that is not a NODEDATA makes the cast
            /// throw, and a null Tag is skipped.
            /// </summary>
            public void NalezniUzelNorm(TreeNodeCollection tnc, TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu)
            {
                foreach( TreeNode tn in tnc) 
                {
                    NODEDATA nodedata = (NODEDATA) tn.Tag;
                    if (nodedata != null)
                    {
                        // High priority is to collectiong objednavka (and not varianta)
                        if ((typHledanehoUzlu == TYP_UZLU.TYP_VARIANTY) &&
                            (nodedata.kod == iKodPrvkuUzlu) && (TYP_UZLU.TYP_ZAKAZKY == nodedata.TypDatUzlu))
                        {
                            // When a varianta is sought, a zakazka node with the same kod also
                            // matches.
                            locatedNode = tn;
                        }

                        // The loop never breaks, so the last match in the collection wins; e.g.
                        // seeking varianta 5 in [zakazka 5, varianta 5] ends on the varianta node,
                        // and in [varianta 5, zakazka 5] on the zakazka node.
                        if ((nodedata.kod == iKodPrvkuUzlu) && (typHledanehoUzlu == nodedata.TypDatUzlu))
                        {
                            locatedNode = tn;
                        }
                    }
                }
            }


            /// <summary>
            /// Depth-first search that goes through a node's children before comparing the node
            /// itself.
            /// </summary>
            public void NalezniUzelRek(TreeNodeCollection tnc, TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu) 
            {
                foreach( TreeNode tn in tnc) 
                {
                    // Once any call has set locatedNode, every loop still running returns at its
                    // next iteration, which ends the whole search.
                    if (locatedNode != null) return; // uz se nasel, da se pryc bez dalsiho hledani
                    NalezniUzelRek( tn.Nodes, typHledanehoUzlu, iKodPrvkuUzlu );			
                    NODEDATA nodedata = (NODEDATA) tn.Tag;
                    if (nodedata != null)
                    {
                        if ((nodedata.kod == iKodPrvkuUzlu) && (typHledanehoUzlu == nodedata.TypDatUzlu))
                        {
                            locatedNode = tn;
                        }
                    }
                }
            }
        }
        public partial class StromKonfigurace
        {
            /// <summary>
            /// obnovuje XML s naposledy vybranym uzlem
            /// </summary>
            public int NaplnNaposledyVybraneStrom(TreeView strom, string nazevXML_config)
            {
                // The strom argument is only checked for null, and -1 marks that case.
                if (strom == null) return -1;
                XMLzaklad xmlsoub = new XMLzaklad();
                xmlsoub.NactiXML(nazevXML_config);
                typAktUzlu = 0;
                iLastAktKod = -1;
                // Enum.Parse throws if the stored text is not a TYP_UZLU name or number;
                // Convert.ToInt32 turns a null string into 0 and throws on non-numeric text.
                typAktUzlu = (TYP_UZLU)Enum.Parse(typeof(TYP_UZLU), xmlsoub.CtiHodnotuZXMLRoot("typ_uzlu_last_kod"));
                iLastAktKod = 
                    Convert.ToInt32(xmlsoub.CtiHodnotuZXMLRoot("last_kod"));
                return iLastAktKod;
            }


            /// <summary>
            /// expanduj tento strom
            /// </summary>
            public void ExpandujStrom(TreeView strom, string nazevXML_config)
            {
                if (strom == null) return;

                kodyUtvary = ",";
                kodyZakazky = ",";
                kodyVarianty = ",";
                typAktUzlu = 0;
                iLastAktKod = -1;

                XMLzaklad xmlsoub = new XMLzaklad();
                xmlsoub.NactiXML(nazevXML_config);
                // Each list must begin and end with a comma, because ExpandujUzel looks for
                // ",kod,": in ",3,17," kod 17 matches while kod 7 does not.
                kodyUtvary = xmlsoub.CtiHodnotuZXMLRoot("utvary_kody");
                kodyZakazky = xmlsoub.CtiHodnotuZXMLRoot("zakazky_kody");
                kodyVarianty = xmlsoub.CtiHodnotuZXMLRoot("varianty_kody");
                typAktUzlu = 
                    (TYP_UZLU)Enum.Parse(typeof(TYP_UZLU), xmlsoub.CtiHodnotuZXMLRoot("typ_uzlu_last_kod"));
                iLastAktKod = 
                    Convert.ToInt32(xmlsoub.CtiHodnotuZXMLRoot("last_kod"));

                if (strom.Nodes.Count > 0)
                {
                    TreeNode tn = strom.Nodes[0];
                    boolBylaExpandZmena = true;
                    // Passes repeat until one expands nothing; an expanded node has IsExpanded set
                    // and is not expanded again, so the loop ends once a pass finds no collapsed
                    // listed node.
                    while( boolBylaExpandZmena )
                    {
                        boolBylaExpandZmena = false;
                        ExpandujUzel(tn);
                    }
                }
            }


            public void ExpandujUzel(TreeNode uzel)
            {                
                // Every node's Tag must be a NODEDATA, since a null Tag throws on the next line.
                NODEDATA nodedata = (NODEDATA)uzel.Tag;

                // A fiktivni node is left alone together with its whole subtree.
                if (nodedata.boolJeFiktivni)
                {
                    return;
                }

                // Only collapsed nodes whose data is not yet loaded (boolNacteno) can be expanded;
                // other nodes pass straight on to their children.
                if ((!uzel.IsExpanded) && (!nodedata.boolNacteno))
                {
                    string substrK = "," + nodedata.kod.ToString() + ",";

                    switch (nodedata.TypDatUzlu)
                    {
                        case TYP_UZLU.TYP_UTVARY:
                            if (kodyUtvary.IndexOf(substrK) != -1) 
                            {
                                // After expanding, _fokju.MyAfterExpand gets the node data, and
                                // the flag makes ExpandujStrom run another pass.
                                uzel.Expand(); // vlastni expand
                                _fokju.MyAfterExpand(nodedata);
                                boolBylaExpandZmena = true;
                            }
                            break;

                        case TYP_UZLU.TYP_ZAKAZKY:
                            if (kodyZakazky.IndexOf(substrK) != -1) 
                            {
                                uzel.Expand(); // vlastni expand
                                _fokju.MyAfterExpand(nodedata);
                                boolBylaExpandZmena = true;
                            }
                            break;

                        case TYP_UZLU.TYP_VARIANTY:
                            if (kodyVarianty.IndexOf(substrK) != -1) 
                            {
                                uzel.Expand(); // vlastni expand
                                _fokju.MyAfterExpand(nodedata);
                                boolBylaExpandZmena = true;
                            }
                            break;

                        // A TYP_DIL node that is collapsed and not loaded ends the walk on that
                        // branch.
                        case TYP_UZLU.TYP_DIL:
                            return;

                    }
                }

                // jdi nejhloubeji jak jde
                for (int i=0; i < uzel.Nodes.Count; i++)
                {
                    // Children are visited even when this node was not listed, so a listed node
                    // below an unlisted one can still be expanded.
                    TreeNode tn = uzel.Nodes[i];
                    ExpandujUzel(tn);
                }
            }


            /// <summary>
            /// Appends "kod," for each expanded node to the list of its type, parent before
            /// children; starting from "," this yields ",3,17,", the form ExpandujUzel searches. A
            /// collapsed node and everything below it are skipped.
            /// </summary>
            public void ZapisUzly(TreeNode uzel)
            {
                // this is a depth-first TreeView-traversal routine
                if (!uzel.IsExpanded) 
                {
                    return;
                }
                NODEDATA nodedata = (NODEDATA)uzel.Tag;
                {
                    TYP_UZLU typ = nodedata.TypDatUzlu;
                    switch (typ)
                    {
                        case TYP_UZLU.TYP_UTVARY:
                            kodyUtvary = kodyUtvary + nodedata.kod.ToString() + ",";
                            break;
                        case TYP_UZLU.TYP_ZAKAZKY:
                            kodyZakazky = kodyZakazky + nodedata.kod.ToString() + ",";
                            break;
                        case TYP_UZLU.TYP_VARIANTY:
                            kodyVarianty = kodyVarianty + nodedata.kod.ToString() + ",";
                            break;
                        // A TYP_DIL node adds nothing, and its children are not visited.
                        case TYP_UZLU.TYP_DIL:
                            return;
                    }


                    for (int i = 0; i < uzel.Nodes.Count; i++)
                    {
                        TreeNode tn = uzel.Nodes[i];
                        ZapisUzly(tn);
                    }
                }
            }
        }

        #endregion classes
    }
}
#pragma warning restore 1591
