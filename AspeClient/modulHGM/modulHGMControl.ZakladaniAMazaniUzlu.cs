/*
 * Handles the context-menu actions on the Gantt tree of Node objects. It covers creating
 * milestones, activities and interruption activities either beside a node or beneath it, deleting
 * nodes, adding a technical pause, opening the detail dialog, and mapping the significant points
 * of an HGMResult to GanttPoints. Click handlers read the Node from the MenuItem's Tag and pass it
 * to a worker method. Create methods take fresh IDs by decrementing ganttChart.GridDefdata.MinID,
 * insert the node into the tree, then call ZobrazDetail and remove the node again if it returns
 * false. Each tree change is bracketed by RaisePropertyChanging and RaisePropertyChanged on the
 * node the action started from.
 */
using AspeClient.Tools;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using AspeSdilene.Enums;
using WpfAspeControls.GanttChart;

namespace AspeClient.modulHGM
{
    public partial class modulHGMControl : AspeControl, IAspeModul
    {
        /// <summary>
        /// Opens the TechPauza dialog for a node and, if confirmed, adds a VNITRNI termination
        /// built from the dialog's values, then refreshes the grid.
        /// </summary>
        private void NovaTechPauza(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                // A node without a Parent is the tree root, and no pause can be added to it.
                if (node.Parent == null)
                    return;
                WpfAspeControls.GanttChart.Detail.TechPauza tp = new WpfAspeControls.GanttChart.Detail.TechPauza();
                // Both dates start one day after the node start, so a node starting on the 10th
                // opens the dialog with the 11th as start and end.
                tp.Zahajeni = node.Start.AddDays(1);
                tp.Dokonceni = node.Start.AddDays(1);
                tp.Node = node;
                // ShowDialog returns bool?, so only an explicit true continues. Cancel (false or
                // null) leaves the node and MinID untouched.
                if (tp.ShowDialog() == true)
                {
                    node.RaisePropertyChanging("addTermination");
                    // The prefix decrement lowers MinID before it is read, so if MinID is -5 the
                    // termination gets ID -6 and MinID stays at -6.
                    node.AddTermination(tp.Znacka, tp.Nazev, tp.Zahajeni, tp.Dokonceni, --ganttChart.GridDefdata.MinID, Typ_Preruseni.VNITRNI);
                    node.RaisePropertyChanged("addTermination");
                    ganttChart.GridDefdata.Refresh();
                }
            }
        }

        private void DelMil_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            // The menu item carries its target Node in Tag. The as-cast yields null for any other
            // Tag value, and the worker method then does nothing.
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;
            SmazMilnik(node);
            // The grid is refreshed after the removal so the deleted row disappears.
            ganttChart.GridDefdata.Refresh();
            // Selection moves to the parent of the removed node so a nearby row stays selected.
            ganttChart.GanttGridControl.SelectedItem = node.Parent;
        }

        /// <summary>
        /// Removes a milestone from its parent's children inside change notifications. A root node
        /// (no Parent) is left in place.
        /// </summary>
        private void SmazMilnik(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Parent == null)
                    return;
                node.RaisePropertyChanging("delNode");
                node.Parent.RemoveChildNode(node);
                node.RaisePropertyChanged("delNode");
            }
        }

        private void DelCin_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;
            SmazCinnost(node);
            ganttChart.GridDefdata.Refresh();
            ganttChart.GanttGridControl.SelectedItem = node.Parent;
        }

        /// <summary>
        /// Same removal as SmazMilnik, used for activities. Root nodes are likewise kept.
        /// </summary>
        private void SmazCinnost(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Parent == null)
                    return;
                node.RaisePropertyChanging("delNode");
                node.Parent.RemoveChildNode(node);
                node.RaisePropertyChanged("delNode");
            }
        }

        /// <summary>
        /// Opens the detail dialog with 1 as the second argument of ZobrazDetail. delVazba_Click
        /// passes 2 and showDetail_Click passes 0.
        /// </summary>
        private void delPrerus_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;
            if (node != null && ganttChart.GridDefdata != null)
                ZobrazDetail(node, 1);
        }

        private void delVazba_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;
            if (node != null && ganttChart.GridDefdata != null)
                ZobrazDetail(node, 2);
        }

        private void showDetail_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;
            if (node != null && ganttChart.GridDefdata != null)
                ZobrazDetail(node, 0);
        }

        private void NewMilStejneUrovne_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;

            NovyMilnikStejneUrovne(node);
        }

        /// <summary>
        /// Creates a milestone as a sibling of the given node, under the same parent. It is kept
        /// only if the detail dialog for it is confirmed.
        /// </summary>
        private void NovyMilnikStejneUrovne(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Parent == null)
                    return;
                // Ensures the node has a child collection before any later use of it.
                if (node.Childs == null)
                    node.Childs = new ObservableCollection<Node>();
                node.RaisePropertyChanging("newNodeMil");

                Node newNode = new Node();
                // Two IDs are drawn in a row: with MinID at -10, Kod becomes -11 and KodRStrom
                // -12, and MinID ends at -12. A cancelled dialog does not give them back.
                newNode.Kod = --ganttChart.GridDefdata.MinID;
                newNode.KodRStrom = --ganttChart.GridDefdata.MinID;
                // A sibling copies the node's predecessor link instead of pointing at the node
                // itself.
                newNode.KodRStromPredch = node.KodRStromPredch;
                newNode.Parent = node.Parent;
                newNode.IsVisible = true;
                newNode.Znacka = "nový milník";
                newNode.TypUzlu = TYP_UZLU.MILNIK;
                newNode.Start = node.Start;
                // A milestone has no length, so End equals Start.
                newNode.End = node.Start;
                newNode.Level = node.Level;
                newNode.TypPozice = true;
                // The new position is one past the largest sibling position. With siblings at 1, 2
                // and 5 it gets 6. Parent.Childs always contains the node here, so Max has at
                // least one element.
                newNode.Pozice = node.Parent.Childs.Max(m => m.Pozice) + 1;
                newNode.Childs = new ObservableCollection<Node>();
                newNode.NodeDetail = new NodeDetail { Typ = TYP_UZLU.MILNIK, Razitko = null };

                // The node is added before the dialog opens, so the dialog works with a node that
                // is already in the tree.
                node.Parent.Childs.Add(newNode);

                // If ZobrazDetail returns false the insert is undone and the grid is refreshed.
                // Otherwise the new row is selected.
                if (!ZobrazDetail(newNode, 0))
                {
                    node.Parent.Childs.Remove(newNode);
                    ganttChart.GridDefdata.Refresh();
                }
                else
                {
                    ganttChart.GanttGridControl.SelectedItem = newNode;
                }
                node.RaisePropertyChanged("newNodeMil");
            }
        }

        private void NewMil_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;

            NovyMilnikDalsiUrovne(node);
        }

        /// <summary>
        /// Creates a milestone as the first-level child of the given node, including a root node,
        /// and undoes it if the detail dialog is not confirmed.
        /// </summary>
        private void NovyMilnikDalsiUrovne(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Childs == null)
                    node.Childs = new ObservableCollection<Node>();
                node.RaisePropertyChanging("newNodeMil");

                Node newNode = new Node();
                newNode.Kod = --ganttChart.GridDefdata.MinID;
                newNode.KodRStrom = --ganttChart.GridDefdata.MinID;
                // A child's predecessor link is the parent's own KodRStrom.
                newNode.KodRStromPredch = node.KodRStrom;
                newNode.Parent = node;
                newNode.IsVisible = true;
                newNode.Znacka = "nový milník";
                newNode.TypUzlu = TYP_UZLU.MILNIK;
                newNode.Start = node.Start;
                newNode.End = node.Start;
                newNode.TypPozice = true;
                newNode.Level = node.Level + 1;
                // The first child gets position 1. Later ones get the highest existing position
                // plus 1.
                newNode.Pozice = node.Childs != null && node.Childs.Count > 0 ? node.Childs.Max(m => m.Pozice) + 1 : 1;
                newNode.Childs = new ObservableCollection<Node>();
                newNode.NodeDetail = new NodeDetail { Typ = TYP_UZLU.MILNIK, Razitko = null };

                node.Childs.Add(newNode);
                // The parent is expanded so the new child row is visible for editing.
                node.IsExpanded = true;

                // The parent's terminations are set aside and cleared before SetDateByChild
                // recalculates the parent's dates from its children. They are put back only if
                // creation is cancelled.
                var puvodniTerminations = node.Terminations;
                node.Terminations = new List<Termination>();
                node.SetDateByChild();

                if (!ZobrazDetail(newNode, 0))
                {
                    node.Childs.Remove(newNode);
                    node.Terminations = puvodniTerminations;
                    ganttChart.GridDefdata.Refresh();
                }
                else
                {
                    ganttChart.GanttGridControl.SelectedItem = newNode;
                }
                node.RaisePropertyChanged("newNodeMil");
            }
        }

        private void newCin_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;

            NovaCinnostDalsiUrovne(node);
        }

        /// <summary>
        /// Creates an activity as a child of the given node, covering the node's whole Start to End
        /// span, with zero progress.
        /// </summary>
        private void NovaCinnostDalsiUrovne(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Childs == null)
                    node.Childs = new ObservableCollection<Node>();
                node.RaisePropertyChanging("newNodeCin");

                // All terminations of the parent are removed before the child is added. Unlike the
                // child-milestone path, they are not restored on cancel.
                node.RemoveAllTermination();

                Node newNode = new Node();
                newNode.Kod = --ganttChart.GridDefdata.MinID;
                newNode.KodRStrom = --ganttChart.GridDefdata.MinID;
                newNode.KodRStromPredch = node.KodRStrom;
                newNode.Parent = node;
                newNode.IsVisible = true;
                newNode.Znacka = "nová činnost";
                newNode.TypUzlu = TYP_UZLU.CINNOST;
                newNode.Start = node.Start;
                newNode.End = node.End;
                // Activities use TypPozice false, where the milestone methods set true.
                newNode.TypPozice = false;
                newNode.Level = node.Level + 1;
                newNode.Pozice = node.Childs != null && node.Childs.Count > 0 ? node.Childs.Max(m => m.Pozice) + 1 : 1;
                newNode.Childs = new ObservableCollection<Node>();
                newNode.NodeDetail = new NodeDetail { Typ = TYP_UZLU.CINNOST, Razitko = null };

                node.Childs.Add(newNode);
                newNode.Hotovo = 0;
                node.IsExpanded = true;

                // After the child is added, the parent gets an empty termination list and its
                // dates are recalculated from the children.
                node.Terminations = new List<Termination>();
                node.SetDateByChild();

                // Cancelling the dialog removes only the new child. The cleared terminations stay
                // cleared.
                if (!ZobrazDetail(newNode, 0))
                {
                    node.Childs.Remove(newNode);
                    ganttChart.GridDefdata.Refresh();
                }
                else
                {
                    ganttChart.GanttGridControl.SelectedItem = newNode;
                }
                node.RaisePropertyChanged("newNodeCin");
            }
        }

        private void newCinStejneUrovne_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;

            NovaCinnostStejneUrovne(node);
        }

        /// <summary>
        /// Creates an activity beside the given node under the same parent, copying its span and
        /// level. It is removed again if the dialog is cancelled.
        /// </summary>
        private void NovaCinnostStejneUrovne(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Parent == null)
                    return;
                if (node.Childs == null)
                    node.Childs = new ObservableCollection<Node>();
                node.RaisePropertyChanging("newNodeCin");

                Node newNode = new Node();
                newNode.Kod = --ganttChart.GridDefdata.MinID;
                newNode.KodRStrom = --ganttChart.GridDefdata.MinID;
                newNode.KodRStromPredch = node.KodRStromPredch;
                newNode.Parent = node.Parent;
                newNode.IsVisible = true;
                newNode.Znacka = "nová činnost";
                newNode.TypUzlu = TYP_UZLU.CINNOST;
                newNode.Start = node.Start;
                newNode.End = node.End;
                newNode.Level = node.Level;
                newNode.TypPozice = false;
                // Position is one past the highest sibling position, as in the sibling milestone
                // case.
                newNode.Pozice = node.Parent.Childs.Max(m => m.Pozice) + 1;
                newNode.Childs = new ObservableCollection<Node>();
                newNode.NodeDetail = new NodeDetail { Typ = TYP_UZLU.CINNOST, Razitko = null };

                node.Parent.Childs.Add(newNode);
                // Progress starts at zero for a new activity.
                newNode.Hotovo = 0;

                if (!ZobrazDetail(newNode, 0))
                {
                    node.Parent.Childs.Remove(newNode);
                    ganttChart.GridDefdata.Refresh();
                }
                else
                {
                    ganttChart.GanttGridControl.SelectedItem = newNode;
                }
                node.RaisePropertyChanged("newNodeCin");
            }
        }

        private void newPrerus_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;

            NovaPreruseniDalsiUrovne(node);
        }

        /// <summary>
        /// Creates an interruption as a child of the given node. It is an activity-type node marked
        /// through TypCinnosti, and the parent's terminations are cleared as for a new child
        /// activity.
        /// </summary>
        private void NovaPreruseniDalsiUrovne(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Childs == null)
                    node.Childs = new ObservableCollection<Node>();
                node.RaisePropertyChanging("newNodePre");

                node.RemoveAllTermination();

                Node newNode = new Node();
                newNode.Kod = --ganttChart.GridDefdata.MinID;
                newNode.KodRStrom = --ganttChart.GridDefdata.MinID;
                newNode.KodRStromPredch = node.KodRStrom;
                newNode.Parent = node;
                newNode.IsVisible = true;
                newNode.Znacka = "přerušení";
                newNode.TypUzlu = TYP_UZLU.CINNOST;
                newNode.Start = node.Start;
                newNode.End = node.End;
                newNode.TypPozice = false;
                // The interruption differs from a plain activity only through this TypCinnosti
                // value, stored as a byte. The node type stays CINNOST.
                newNode.TypCinnosti = (byte)TypCinnosti.Preruseni;
                newNode.Level = node.Level + 1;
                newNode.Pozice = node.Childs != null && node.Childs.Count > 0 ? node.Childs.Max(m => m.Pozice) + 1 : 1;
                newNode.Childs = new ObservableCollection<Node>();
                newNode.NodeDetail = new NodeDetail { Typ = TYP_UZLU.CINNOST, Razitko = null };

                node.Childs.Add(newNode);
                newNode.Hotovo = 0;
                node.IsExpanded = true;

                node.Terminations = new List<Termination>();
                // Parent dates are recalculated from its children after the termination list is
                // replaced.
                node.SetDateByChild();

                if (!ZobrazDetail(newNode, 0))
                {
                    node.Childs.Remove(newNode);
                    ganttChart.GridDefdata.Refresh();
                }
                else
                {
                    ganttChart.GanttGridControl.SelectedItem = newNode;
                }
                node.RaisePropertyChanged("newNodePre");
            }
        }

        private void newPrerusStejneUrovne_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null)
                return;
            Node node = ((MenuItem)e.OriginalSource).Tag as Node;

            NovaPreruseniStejneUrovne(node);
        }

        /// <summary>
        /// Creates an interruption beside the given node under the same parent, with the node's
        /// span and level. The sibling list is left as it was if the dialog is cancelled.
        /// </summary>
        private void NovaPreruseniStejneUrovne(Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Parent == null)
                    return;
                if (node.Childs == null)
                    node.Childs = new ObservableCollection<Node>();
                node.RaisePropertyChanging("newNodePre");

                Node newNode = new Node();
                newNode.Kod = --ganttChart.GridDefdata.MinID;
                newNode.KodRStrom = --ganttChart.GridDefdata.MinID;
                newNode.KodRStromPredch = node.KodRStromPredch;
                newNode.Parent = node.Parent;
                newNode.IsVisible = true;
                newNode.Znacka = "přerušení";
                newNode.TypUzlu = TYP_UZLU.CINNOST;
                newNode.Start = node.Start;
                newNode.End = node.End;
                newNode.Level = node.Level;
                newNode.TypPozice = false;
                newNode.TypCinnosti = (byte)TypCinnosti.Preruseni;
                // Position is one past the highest sibling position, so the new row sorts after
                // all existing siblings.
                newNode.Pozice = node.Parent.Childs.Max(m => m.Pozice) + 1;
                newNode.Childs = new ObservableCollection<Node>();
                newNode.NodeDetail = new NodeDetail { Typ = TYP_UZLU.CINNOST, Razitko = null };

                node.Parent.Childs.Add(newNode);
                newNode.Hotovo = 0;

                if (!ZobrazDetail(newNode, 0))
                {
                    node.Parent.Childs.Remove(newNode);
                    ganttChart.GridDefdata.Refresh();
                }
                else
                {
                    ganttChart.GanttGridControl.SelectedItem = newNode;
                }
                node.RaisePropertyChanged("newNodePre");
            }
        }

        /// <summary>
        /// Converts the significant points of an HGM result into GanttPoints one to one, copying
        /// codes, names, workflow fields and price.
        /// </summary>
        private List<GanttPoints> nactiVyznameBody(HGMResult data)
        {
            List<GanttPoints> points = new List<GanttPoints>();
            if (data.VyznamneBody != null && data.VyznamneBody.Count > 0)
            {
                // Only the date part of each point's Datum is kept, so any time of day is dropped
                // and the point falls on a whole day in the chart.
                foreach (var m in data.VyznamneBody)
                    points.Add(new GanttPoints
                    {
                        Kod = m.Kod,
                        KodRStromNode = m.KodRStromNode,
                        Datum = m.Datum.Date,
                        Znacka = m.Znacka,
                        Nazev = m.Nazev,
                        WFInstance = m.WFInstance,
                        WFSchvalen = m.WFSchvalen,
                        Cena = m.Cena
                    });
            }
            else
            {
                // Callers get null rather than an empty list when the result has no points or a
                // null collection, so they must check for null.
                return null;
            }
            return points;
        }
    }
}
