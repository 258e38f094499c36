/*
 * Drives the technology-model Gantt chart inside this control. When a link's minimum offset
 * changes, the code climbs to the root of the displayed node tree and rewrites the delay of each
 * matching dependency, re-adding it between change notifications so the node is moved and the
 * canvas redrawn. Three tree walkers flatten the hierarchy into collections of milestone, activity
 * or requirement nodes. Loading first reads a saved chart setting for the variant to set the menu
 * toggles and time scale. It then clears the deleted-record lists and builds a new tree under a
 * synthesized order root, with nacitam held true while the tree is built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.Tools;
using modulTechnologickyModel.Properties;
using WpfAspeControls.GanttChart;
using AspeSdilene.Enums;
using AspeSdilene;

namespace modulTechnologickyModel
{
    public partial class modulTechModelControl : AspeControl, AspeClient.Tools.IAspeModul
    {
        #region eventy

        /// <summary>
        /// Acts only when sender is a VazbyTM; node is checked for null but not otherwise used.
        /// Matches nodes whose own KodRStrom or whose KodRStromPredch equals the link's KodRstrom,
        /// so both ends of the link are visited.
        /// </summary>
        void Item_MinOdstupChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e, Node node)
        {
            if (sender == null || node == null || !(sender is WpfAspeControls.Grid.ConfigClasses.VazbyTM))
                return;

            WpfAspeControls.Grid.ConfigClasses.VazbyTM vazba = sender as WpfAspeControls.Grid.ConfigClasses.VazbyTM;

            // Source must hold at least one node; climbing from it to the root lets
            // GetNodeAndDescendants cover the whole tree, not just the first visible branch.
            Node parentNod = this.ganttChart.GridDefdata.Source[0];
            while (parentNod.Parent != null)
            {
                parentNod = parentNod.Parent;
            }

            foreach (Node item in parentNod.GetNodeAndDescendants().Where(q => q.KodRStromPredch == vazba.KodRstrom || q.KodRStrom == vazba.KodRstrom))
            {
                if (item.Dependencis.Any(qq => qq.KodRStrom == vazba.KodRstrom))
                {
                    // ToList takes a snapshot because the loop removes and re-adds entries in the
                    // same Dependencis list, which would otherwise break enumeration.
                    foreach (Dependency dep in item.Dependencis.Where(qw => qw.KodRStrom == vazba.KodRstrom).ToList())
                    {
                        dep.Delay = vazba.Min_Odstup;
                        // Removing and re-adding the dependency between PropertyChanging and
                        // PropertyChanged for "AddDependencis" makes listeners see it as a newly
                        // added link; MoveForDependencis runs before the changed notice so the
                        // node is repositioned first.
                        item.Dependencis.Remove(dep);
                        item.RaisePropertyChanging("AddDependencis");
                        item.Dependencis.Add(dep);
                        item.MoveForDependencis();
                        item.RaisePropertyChanged("AddDependencis");

                    }
                }
            }
            // One redraw after all dependencies are updated, rather than one per change.
            ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
        }

        /// <summary>
        /// Widens the parent's range so it covers the child, storing only the date part. Example:
        /// child Start 3 May 14:00 and parent Start 5 May gives parent Start 3 May 00:00.
        /// node.Parent must not be null.
        /// </summary>
        private void checkNodeParentDates(Node node)
        {
            if (node.Start < node.Parent.Start)
                node.Parent.Start = new DateTime(node.Start.Year, node.Start.Month, node.Start.Day);
            if (node.End > node.Parent.End)
                node.Parent.End = new DateTime(node.End.Year, node.End.Month, node.End.Day);
        }
        #endregion

        #region metody

        /// <summary>
        /// Adds a top-level item only if it is both a uzelTechMilnik and IsMilestone, then scans
        /// its subtree. The recursion visits children before adding them, so deeper nodes come
        /// before their parents.
        /// </summary>
        private ObservableCollection<Node> getAllGanttNodesMilnik(ObservableCollection<Node> data)
        {

            var destination = new ObservableCollection<Node>();

            foreach (var item in data)
            {
                if (item.TypUzlu == TYP_UZLU.uzelTechMilnik && item.IsMilestone)
                {
                    destination.Add(item);
                }
                getAllGanttNodesRecursiveMilnik(item, destination);
            }

            return destination;
        }

        /// <summary>
        /// A top-level milestone is skipped together with its whole subtree, but milestones nested
        /// deeper are still descended into. Results come in the same child-first order as the
        /// milestone walk.
        /// </summary>
        private ObservableCollection<Node> getAllGanttNodesCinnost(ObservableCollection<Node> data)
        {
            var destination = new ObservableCollection<Node>();

            foreach (var item in data)
            {
                if (item.IsMilestone)
                    continue;

                if (item.TypUzlu == TYP_UZLU.uzelTechCinnost)
                {
                    destination.Add(item);
                }

                getAllGanttNodesRecursiveCinnost(item, destination);
            }

            return destination;
        }

        /// <summary>
        /// Same top-level milestone skip as the activity walk, but the recursion adds each node
        /// before its children.
        /// </summary>
        private ObservableCollection<Node> getAllGanttNodesPotreba(ObservableCollection<Node> data)
        {
            var destination = new ObservableCollection<Node>();

            foreach (var item in data)
            {
                if (item.IsMilestone)
                    continue;

                if (item.TypUzlu == TYP_UZLU.uzelTechPotreba)
                {
                    destination.Add(item);
                }
                getAllGanttNodesRecursivePotreba(item, destination);
            }

            return destination;
        }

        /// <summary>
        /// A null Childs list ends the descent for that branch, so leaf nodes may have either a
        /// null or an empty collection.
        /// </summary>
        private void getAllGanttNodesRecursiveCinnost(Node noud, ObservableCollection<Node> destination)
        {
            if (noud.Childs == null)
                return;
            if (noud.Childs.Count > 0)
            {
                foreach (Node _noud in noud.Childs)
                {
                    getAllGanttNodesRecursiveCinnost(_noud, destination);
                    if (_noud.TypUzlu == TYP_UZLU.uzelTechCinnost)
                    {
                        destination.Add(_noud);
                    }
                }
            }
        }

        private void getAllGanttNodesRecursiveMilnik(Node noud, ObservableCollection<Node> destination)
        {
            if (noud.Childs == null)
                return;
            if (noud.Childs.Count > 0)
            {
                foreach (Node _noud in noud.Childs)
                {
                    getAllGanttNodesRecursiveMilnik(_noud, destination);
                    if (_noud.TypUzlu == TYP_UZLU.uzelTechMilnik && _noud.IsMilestone)
                    {
                        destination.Add(_noud);
                    }
                }
            }
        }

        private void getAllGanttNodesRecursivePotreba(Node noud, ObservableCollection<Node> destination)
        {
            if (noud.Childs == null)
                return;
            if (noud.Childs.Count > 0)
            {
                foreach (Node _noud in noud.Childs)
                {
                    if (_noud.TypUzlu == TYP_UZLU.uzelTechPotreba)
                    {
                        destination.Add(_noud);
                    }
                    getAllGanttNodesRecursivePotreba(_noud, destination);
                }
            }
        }
        #endregion

        #region NAČTENÍ ŘÁDKŮ PRO MODUL

        void modulTechModelControl_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The configuration key is "GanttSettingTM_" followed by kodVarianty's text, so
        /// kodVarianty must not be null. The value is read twice: once to test that it exists, then
        /// with false as the second argument. Any exception or a failed cast leaves setting null.
        /// </summary>
        private GanttSeting ReadGanttSetting(object kodVarianty)
        {
            GanttSeting setting = null;
            if (Konfigurace.VratKonfiguraci("GanttSettingTM_" + kodVarianty.ToString()) != null)
            {
                try
                {
                    setting = Konfigurace.VratKonfiguraci("GanttSettingTM_" + kodVarianty.ToString(), false) as GanttSeting;
                }
                catch { }
            }

            if (setting != null)
            {
                this.menuButtonZobrazOC.Checked = setting.CenaVisible;
                this.menuButtonZobrazNC.Checked = setting.CenaRealVisible;
                this.menuButtonKritCesta.Checked = setting.KritickaCesta;
                this.menuButtonUkazatelPrubehu.Checked = setting.Prubeh;
                this.menuButtonCasRezerva.Checked = setting.Rezerva;
                // Toggles and time scale are always set, either from the saved setting or, when
                // nothing is saved, all off with a scale of one day.
                this.ganttChart.SetTimeUnit(setting.Meritko);
            }
            else
            {
                this.menuButtonZobrazOC.Checked = false;
                this.menuButtonZobrazNC.Checked = false;
                this.menuButtonKritCesta.Checked = false;
                this.menuButtonUkazatelPrubehu.Checked = false;
                this.menuButtonCasRezerva.Checked = false;
                this.ganttChart.SetTimeUnit(WpfAspeControls.GanttChart.TimeUnits.Day);
            }

            // Returns null when nothing usable was stored, and NactiData passes that on to
            // setData.
            return setting;
        }

        /// <summary>
        /// Clears state before adding the new root, so uzlyCinnosti starts with just this root.
        /// setData receives Strom by ref and fills it starting below the root.
        /// </summary>
        private ObservableCollection<Node> NactiData(GanttSeting ganttsett)
        {
            nacitam = true;
            smazData();
            ObservableCollection<Node> Strom = new ObservableCollection<Node>();
            Node noud = this.getDefNode();
            Strom.Add(noud);
            uzlyCinnosti.Add(noud);
            setData(var.ganttTechModel(), ref Strom, noud, ganttsett);
            nacitam = false;
            return Strom;
        }


        /// <summary>
        /// Empties the four lists of deleted links and breaks for activities and requirements, plus
        /// the activity node list, so nothing from the previous load carries over.
        /// </summary>
        private void smazData()
        {
            CinnostiSmazanaPreruseni.Clear();
            CinnostiSmazaneVazby.Clear();
            PotrebySmazanaPreruseni.Clear();
            PotrebySmazaneVazby.Clear();
            uzlyCinnosti.Clear();
        }

        /// <summary>
        /// Root of the tree: Kod and KodRStrom are 0, there is no predecessor and Level is 0. Start
        /// and End are both today's date, so the range has zero length until checkNodeParentDates
        /// widens it.
        /// </summary>
        private Node getDefNode()
        {
            Node noud = new Node();
            noud.Kod = 0;
            noud.KodRStrom = 0;
            noud.KodRStromPredch = null;
            string[] info = var.znackaNazevZakazky(((AspeServer.Interface.IRstrom)var).KodVety);
            // Index 0 of the returned array is the mark and index 1 the name; with a shorter array
            // the missing field stays unset.
            if (info.Length > 1)
                noud.Nazev = info[1].ToString();
            if (info.Length > 0)
                noud.Znacka = info[0].ToString();
            noud.Parent = null;
            noud.Level = 0;
            noud.Childs = new ObservableCollection<Node>();
            noud.Terminations = new List<Termination>();
            noud.Dependencis = new List<Dependency>();
            noud.Razitko = null;
            noud.IsVisible = true;
            noud.Parent = null;
            noud.IsExpanded = true;
            noud.TypUzlu = TYP_UZLU.uzelTechZakazka;
            noud.TypPozice = true;
            noud.End = DateTime.Now.Date;
            noud.Start = DateTime.Now.Date;
            noud.HotovoZCerpani = false;
            return noud;
        }


        #endregion
    }
}
