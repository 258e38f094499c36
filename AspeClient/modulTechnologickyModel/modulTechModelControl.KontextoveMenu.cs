/*
 * Context-menu and event-wiring handlers for the Gantt control. They edit the in-memory activity
 * tree and record each edit in the shared pending collections: changed nodes, the delete lists
 * `cinnostiSmaz` and `potrebySmaz`, and `PotrebyData`. These collections stay in memory until
 * `UlozGantt` saves them or a reload discards them. Handlers take their target node from the
 * clicked MenuItem's Tag. Deleting a node detaches it from its parent, queues a `NodeDeleteData`
 * only when `Kod` is positive, removes the matching row from `referencni.Tables[1]` and refreshes
 * the grid. Creating a node gives it a negative code from `GridDefdata.MinID`.
 * `RegistraceHandleru` connects the chart, tab-control and shared toolbar events that lead into
 * this code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AspeClient.Tools;
using static AspeClient.Tools.ToolBarInterpret;
using AspeServer.Interface;
using AspeSdilene.Enums;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using MenuItem = System.Windows.Controls.MenuItem;

namespace modulTechnologickyModel
{
    public partial class modulTechModelControl : AspeClient.Tools.AspeControl, IAspeModul
    {
        /// <summary>
        /// Opens the requirement accumulation dialog for the tagged node. Before the dialog opens,
        /// every pending edit must be either saved through `UlozGantt` or thrown away by a full
        /// reload, so the dialog only starts once the pending collections are empty or saved.
        /// </summary>
        private void Kumulace_Click(object sender, RoutedEventArgs e)
        {
            if (e.Source is MenuItem)
            {
                if ((e.Source as MenuItem).Tag != null)
                {
                    // Requirements with a negative `Kod` count as unsaved because new requirements
                    // get codes below zero (see `minId` in `newCinNext_Click`).
                    // `zmeneneUzlyCinnostiHotovo` and `noveUzlyPotreby` are not part of this test.
                    if(zmeneneUzlyCinnosti.Count > 0 || zmeneneUzlyPotreby.Count > 0 || zmeneneUzlyVazby.Count > 0 || PotrebyData.Where(ko => ko.Kod < 0).Count() > 0 || cinnostiSmaz.Count > 0 || potrebySmaz.Count > 0 || zmeneneUzlyVazbyPotreby.Count>0)
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show("Před pokračováním je nutné uložit ganttův diagram. Uložit změny?", "Aspe", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                            UlozGantt();
                        else
                        {
                            // Declining discards everything: all pending collections, the
                            // requirement list and the activity nodes are cleared before
                            // `nactiGantt` reloads, so none of the rejected edits survive the
                            // reload.
                            zmeneneUzlyCinnosti.Clear();
                            cinnostiSmaz.Clear();
                            potrebySmaz.Clear();
                            zmeneneUzlyCinnostiHotovo.Clear();
                            zmeneneUzlyPotreby.Clear();
                            zmeneneUzlyVazby.Clear();
                            zmeneneUzlyVazbyPotreby.Clear();
                            noveUzlyPotreby.Clear();
                            PotrebyData.Clear();
                            uzlyCinnosti.Clear();
                            nactiGantt();
                        }
                    }
                    else SaveGanttSetting();
                    // The dialog gets the current variant `var` and the tagged node. The chart is
                    // reloaded only when the dialog returns true.
                    WpfAspeControls.ModulTechnologickyModel.WinKumulacePotreb kum = new WpfAspeControls.ModulTechnologickyModel.WinKumulacePotreb(var, (e.Source as MenuItem).Tag as WpfAspeControls.GanttChart.Node);
                    if(kum.ShowDialog() == true) nactiGantt();
                }
            }
        }

        /// <summary>
        /// Removes an activity node (type CINNOST) from its parent without asking for confirmation.
        /// Tags of any other node type are ignored. The queued deletion carries `Subcinnosti =
        /// true`.
        /// </summary>
        private void DelCin_Click(object sender, RoutedEventArgs e)
        {
            if (e.Source is MenuItem)
            {
                if ((e.Source as MenuItem).Tag != null)
                {
                    WpfAspeControls.GanttChart.Node del = (e.Source as MenuItem).Tag as WpfAspeControls.GanttChart.Node;
                    if (del.TypUzlu == TYP_UZLU.CINNOST)
                    {
                        var parent = del.Parent;
                        parent.RemoveChildNode(del);
                        // Only positive codes are queued. Nodes created in `newCinNext_Click` take
                        // codes from a decremented `MinID`, so a negative code marks a node that
                        // exists only locally.
                        if (del.Kod > 0)
                        {
                            cinnostiSmaz.Add(new AspeServer.Interface.SharedDTO.NodeDeleteData { Kod = del.Kod, Razitko = del.Razitko, Subcinnosti = true });
                        }
                        // The filter is built by concatenation, e.g. `Kod` 15 gives "kod = 15".
                        // Only the first matching row is removed.
                        var dr = referencni.Tables[1].Select("kod = " + del.Kod);
                        if (dr.Any())
                        {
                            var r = dr.First();
                            referencni.Tables[1].Rows.Remove(r);
                        }
                        // Dropping the node from the changed list keeps the save from writing a
                        // node that has left the tree.
                        if (zmeneneUzlyCinnosti.Contains(del))
                        {
                            zmeneneUzlyCinnosti.Remove(del);
                        }
                        // The Changing/Changed pair brackets the selection change so the grid
                        // rebuilds the parent's rows. Selection moves to the parent because the
                        // deleted row is gone.
                        parent.RaisePropertyChanging("newNode");
                        this.ganttChart.GanttGridControl.SelectedItem = parent;
                        parent.RaisePropertyChanged("newNode");
                        this.ganttChart.GridDefdata.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a child activity under the node taken from the MenuItem Tag, or from a Node
        /// raised directly as the event source. It shows `WinNovaCinnost`, builds and attaches a
        /// new Node, recalculates prices and dates, and then merges the dialog's requirements into
        /// `PotrebyData`.
        /// </summary>
        private void newCinNext_Click(object sender, RoutedEventArgs e)
        {
            WpfAspeControls.GanttChart.Node callNoud = null;
            if (e.Source is MenuItem)
            {
                if ((e.Source as MenuItem).Tag != null)
                {
                    callNoud = (e.Source as MenuItem).Tag as WpfAspeControls.GanttChart.Node;
                }
            }
            else if (e.Source is WpfAspeControls.GanttChart.Node)
            {
                callNoud = e.Source as WpfAspeControls.GanttChart.Node;
            }

            if (callNoud != null)
            {
                // In display level 1, an activity that already has requirements may not get a
                // child activity, so the method stops here.
                if (this.Settings.TypZobrazovanaUroven == 1 && var.MaCinnostPotreby(callNoud.Kod))
                {
                    //pokud má činnost alespoň jednu potřebu, nemám založit podřízenou činnost
                    System.Windows.Forms.MessageBox.Show("Činnost má potřeby, nelze založit podřízenou činnost.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                WpfAspeControls.ModulTechnologickyModel.WinNovaCinnost win = new WpfAspeControls.ModulTechnologickyModel.WinNovaCinnost(var.VratDefaultniCinnost(), var, callNoud);
                win.MinOdstupChanged += Item_MinOdstupChanged;
                win.TbOC.IsReadOnly = false;
                win.TbOC.IsEnabled = true;
                win.TbNC.IsReadOnly = false;
                win.TbNC.IsEnabled = true;
                win.zGanttu = true;
                win.BezPotreb = this.Settings.TypZobrazovanaUroven == 1;

                //////novy///////////////////
                win.PotrebyDataNove = PotrebyData.Where(ko => ko.S_Cin == callNoud.Kod && ko.S_Pol == 0).ToList();
                // New requirement codes continue downward from the smallest existing one. For
                // example, codes {-3, 5, 8} give a minimum of -3, so `minId` becomes -4. If the
                // minimum is zero or more, `minId` is left at the dialog's own value.
                int minKodPotreby = 0;
                if (PotrebyData != null && PotrebyData.Count > 0) minKodPotreby = PotrebyData.Min(ko => ko.Kod);

                if (minKodPotreby < 0) { win.minId = --minKodPotreby; }

                win.KodParentProDuplicitu = callNoud.Kod;
                //////novy///////////////////
                bool? result = win.ShowDialog();
                if (result.Value)
                {
                    // When `PotrebnyRefresh` is false, no node is created and only the requirement
                    // merge further down runs.
                    if (win.PotrebnyRefresh)
                    {
                        CinnostiData.Add(win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass);
                        callNoud.RaisePropertyChanging("newNode");
                        callNoud.IsExpanded = false;

                        WpfAspeControls.GanttChart.Node novy = new WpfAspeControls.GanttChart.Node();
                        // `MinID` is decremented before use, e.g. -2 becomes -3, which serves as
                        // both `Kod` and `KodRStrom`.
                        novy.Kod = --this.ganttChart.GridDefdata.MinID;
                        novy.KodRStrom = novy.Kod;
                        novy.Start = callNoud.Start;
                        novy.End = callNoud.End;
                        novy.Znacka = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Znacka;
                        novy.Nazev = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Nazev;
                        novy.Price = new AspeServer.Interface.SharedDTO.DecimalEx((win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).OC, 2);//potreba novy
                        novy.NC = new AspeServer.Interface.SharedDTO.DecimalEx((win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).NC, 2);//potreba novy
                        novy.KodCiselniky = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).K_MJ;
                        novy.Mnozstvi = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Mnozstvi;//potreba novy
                        novy.Level = callNoud.Level + 1;
                        // The position is one past the largest existing child position, e.g.
                        // children at 0, 1 and 4 give 5. The first child gets 0.
                        novy.Pozice = callNoud.Childs == null || callNoud.Childs.Count == 0 ? 0 : callNoud.Childs.Max(no => no.Pozice) + 1;
                        novy.TypUzlu = TYP_UZLU.CINNOST;
                        novy.TypPozice = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Rezim_auto;
                        novy.Childs = new ObservableCollection<WpfAspeControls.GanttChart.Node>();
                        novy.Terminations = new List<WpfAspeControls.GanttChart.Termination>();
                        novy.Dependencis = new List<WpfAspeControls.GanttChart.Dependency>();
                        novy.Hotovo = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Proc_Hotovo;
                        novy.Prostaveno = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Proc_Prostaveno;
                        // The child is added before `SetDateByChild` runs on the parent, and
                        // `Parent` is assigned only afterwards.
                        callNoud.Childs.Add(novy);
                        callNoud.SetDateByChild();
                        novy.Parent = callNoud;
                        this.zmeneneUzlyCinnosti.Add(novy);
                        WpfAspeControls.GanttChart.Node pom1 = callNoud;

                        //vypocet ceny při zadání množství
                        WpfAspeControls.GanttChart.Node pom = this.ganttChart.GanttGridControl.Items.Cast<WpfAspeControls.GanttChart.Node>().Where(p => p.Childs.Contains(novy)).FirstOrDefault();
                        if (pom != null)
                        {
                            prepocitejCenyNC(pom);
                            prepocitejCenyOC(pom);
                        }

                        //vypocetDatumyNovaCinnost
                        callNoud.IsExpanded = true;
                        callNoud.RaisePropertyChanged("newNode");
                        // Both branches set Start to `Zahajeni` and End to `GetEnding(Zahajeni,
                        // Delka)`. Only the order of assignments and notifications differs: when
                        // `Zahajeni` lies before the parent's start, Start moves first; otherwise
                        // End moves first.
                        if (callNoud.Start > (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Zahajeni)
                        {
                            novy.RaisePropertyChanging("Start");
                            novy.RaisePropertyChanging("End");
                            novy.Start = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Zahajeni;
                            novy.End = WpfAspeControls.GanttChart.GanttCalendar.GetEnding(novy.Start, (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Delka, novy.Terminations);
                            novy.RaisePropertyChanged("End");
                            novy.RaisePropertyChanged("Start");
                        }
                        else
                        {
                            novy.RaisePropertyChanging("End");
                            novy.RaisePropertyChanging("Start");
                            novy.End = WpfAspeControls.GanttChart.GanttCalendar.GetEnding((win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Zahajeni, (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Delka, novy.Terminations);
                            novy.Start = (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Zahajeni;
                            novy.RaisePropertyChanged("Start");
                            novy.RaisePropertyChanged("End");
                        }
                        // Compares the dates the node ended up with against the requested ones, by
                        // date part only. If either differs, the user is warned and the parent's
                        // span is copied instead.
                        if(!(novy.Start.Date == (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Zahajeni.Date
                            && novy.End.Date == WpfAspeControls.GanttChart.GanttCalendar.GetEnding((win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Zahajeni, (win.DataContext as WpfAspeControls.ModulTechnologickyModel.DataClasses.CinnostDataClass).Delka, novy.Terminations).Date))
                        {
                            System.Windows.Forms.MessageBox.Show("Datumy nelze nastavit dle zadaných hodnot, byly nastaveny dle předchůdce.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            setDateForNewItemByParent(novy, callNoud);
                        }

                        // The new row is selected and focused so the user lands on it after the
                        // refresh.
                        this.ganttChart.GanttGridControl.SelectedItem = novy;
                        this.ganttChart.GanttGridControl.Focus();
                        this.ganttChart.GridDefdata.Refresh();

                        //registrace handleru do nového uzlu
                        novy.PropertyChanged += new PropertyChangedEventHandler(nodeN_PropertyChanged);
                    }
                    //doplnění převzatých potřeb
                    foreach (var pot in win.PotrebyData)
                    {
                        // A requirement from the dialog replaces any entry with the same `Kod`,
                        // otherwise it is appended. A replaced entry moves to the end of the list.
                        if (this.PotrebyData.Any(o => (o.Kod == pot.Kod)))
                        {
                            this.PotrebyData.Remove(this.PotrebyData.First(o => (o.Kod == pot.Kod)));
                            this.PotrebyData.Add(pot);
                        }
                        else this.PotrebyData.Add(pot);
                    }
                    // Resets the dialog's Gantt flag once the result has been processed.
                    win.zGanttu = false;
                }
            }
        }

        /// <summary>
        /// Gives the new node its parent's start and end. Each property is bracketed by
        /// Changing/Changed notifications so bound views update.
        /// </summary>
        private void setDateForNewItemByParent(WpfAspeControls.GanttChart.Node novy, WpfAspeControls.GanttChart.Node parent)
        {
            novy.RaisePropertyChanging("End");
            novy.RaisePropertyChanging("Start");
            novy.Start = parent.Start;
            novy.End = parent.End;
            novy.RaisePropertyChanged("Start");
            novy.RaisePropertyChanged("End");
        }

        /// <summary>
        /// A childless MILNIK node is deleted only after an OK confirmation, with `Subcinnosti =
        /// false`. Its code goes to `potrebySmaz` when the parent still has a POTREBA child,
        /// otherwise to `cinnostiSmaz`. Any other tagged node, including a milestone with children,
        /// goes through the else branch without confirmation and with `Subcinnosti = true`.
        /// </summary>
        private void DelMil_Click(object sender, RoutedEventArgs e)
        {
            if (e.Source is MenuItem)
            {
                if ((e.Source as MenuItem).Tag != null)
                {
                    WpfAspeControls.GanttChart.Node del = (e.Source as MenuItem).Tag as WpfAspeControls.GanttChart.Node;
                    if (del.Childs.Count == 0 && del.TypUzlu == TYP_UZLU.MILNIK)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Opravdu si přejete smazat vybraný milník?", "Aspe", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            del.Parent.RemoveChildNode(del);
                            // The node is removed from both changed lists, because a milestone may
                            // have been recorded in either one.
                            zmeneneUzlyCinnosti.Remove(del);
                            zmeneneUzlyPotreby.Remove(del);
                            if (del.Kod > 0)
                            {
                                // This check runs after `RemoveChildNode`, so only the parent's
                                // remaining children decide which delete list is used.
                                if (del.Parent != null && del.Parent.Childs.Any(p => p.TypUzlu == TYP_UZLU.POTREBA))
                                {
                                    potrebySmaz.Add(new AspeServer.Interface.SharedDTO.NodeDeleteData { Kod = del.Kod, Razitko = del.Razitko, Subcinnosti = false });
                                }
                                else cinnostiSmaz.Add(new AspeServer.Interface.SharedDTO.NodeDeleteData { Kod = del.Kod, Razitko = del.Razitko, Subcinnosti = false });
                            }
                            var dr = referencni.Tables[1].Select("kod = " + del.Kod);
                            if (dr.Any())
                            {
                                var r = dr.First();
                                referencni.Tables[1].Rows.Remove(r);
                            }
                            del.RaisePropertyChanging("newNode");
                            this.ganttChart.GanttGridControl.SelectedItem = del.Parent;
                            del.IsExpanded = true;
                            del.RaisePropertyChanged("newNode");

                            this.ganttChart.GridDefdata.Refresh();
                        }
                    }
                    else
                    {
                        // This branch mirrors `DelCin_Click` but does not check the node type and
                        // does not remove the node from the changed lists.
                        var parent = del.Parent;
                        parent.RemoveChildNode(del);
                        if (del.Kod > 0)
                        {
                            cinnostiSmaz.Add(new AspeServer.Interface.SharedDTO.NodeDeleteData { Kod = del.Kod, Razitko = del.Razitko, Subcinnosti = true });
                        }
                        var dr = referencni.Tables[1].Select("kod = " + del.Kod);
                        if (dr.Any())
                        {
                            var r = dr.First();
                            referencni.Tables[1].Rows.Remove(r);
                        }
                        del.RaisePropertyChanging("newNode");
                        this.ganttChart.GanttGridControl.SelectedItem = del.Parent;
                        del.IsExpanded = true;
                        del.RaisePropertyChanged("newNode");
                        this.ganttChart.GridDefdata.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes to the chart's context-menu, detail and time-unit events, the main tab
        /// control's events and the shared toolbar events, and disables the POVOLENI_OVERENI
        /// button. Each call adds another subscription to every event.
        /// </summary>
        private void RegistraceHandleru()
        {
            ganttChart.GanttContextMenuOpening += new WpfAspeControls.GanttChart.GanttChart.GanttContextMenuOpeningHandler(GanttChart_GanttContextMenuOpening);
            ganttChart.GanttGridContextMenuOpening += new WpfAspeControls.GanttChart.GanttChart.GanttGridContextMenuOpeningHandler(GanttChart_GanttGridContextMenuOpening);
            this.TabControlHlavni.SelectedIndexChanged += new EventHandler(TabControlHlavni_SelectedIndexChanged);
            this.TabControlHlavni.Deselecting += new TabControlCancelEventHandler(TabControlHlavni_Deselecting);
            ganttChart.GanttDetailOpen += new WpfAspeControls.GanttChart.GanttChart.GanttDetailOpenHandler(ganttChart_GanttDetailOpen);
            ganttChart.GanttControl.GanttTimeUnitChanged += GanttControl_GanttTimeUnitChanged;
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += new ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
            AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += new ToolBarButtonClicked(AppToolBar_OnToolBarButtonClickedEvent);
            AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.POVOLENI_OVERENI, false);
        }

        /// <summary>
        /// Leaving `tabPage4` is cancelled when `cerpani.UlozProtokol` returns false. With no
        /// `cerpani` object, or on any other tab, the tab switch is always allowed.
        /// </summary>
        private void TabControlHlavni_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (this.TabControlHlavni.SelectedTab == tabPage4)
            {
                if (cerpani != null)
                {
                    if (!cerpani.UlozProtokol()) e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Turns off version comparison, then loads the variant for `k_var`. The chart is reloaded
        /// only when a variant is found. Otherwise `var` stays null and the old chart remains.
        /// </summary>
        private void refreshVariantyAGanttu(int k_var)
        {
            this.mbVerze.Checked = false;
            this.ganttChart.ZobrazPorovnaniFinPlan = false;
            this.var = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratVariantu(k_var);
            if (var != null) this.nactiGantt();
        }

        /// <summary>
        /// Focuses the chart and selects the first grid row. This expects the grid to hold at least
        /// one row.
        /// </summary>
        private void selectFirstRow()
        {
            this.ganttChart.Focus();
            var o = this.ganttChart.GanttGridControl.Items[0];
            this.ganttChart.GanttGridControl.SelectedItem = o;
        }
    }
}
