/*
 * Builds the right-click menus of the module's Gantt chart, handles their commands, and merges a
 * tree row's monthly plan and actual amounts into one list. The chart-area and grid menu events
 * both feed one builder. For a clicked timeline point it adds a single approval-process item; for
 * a node it adds a create, delete, renumber and detail menu. Each node item carries the node in
 * Tag, and its click handler reads it back from the clicked MenuItem. Two more handlers keep the
 * time-unit check marks and the undo/redo availability in step with the chart.
 */
using AspeServer.Interface.SharedDTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WpfAspeControls.FinPlan.FinancniPlan;

namespace AspeClient.modulHGM
{
    /// <summary>
    /// Interakční logika pro modulHGMControl.xaml
    /// </summary>
    public partial class modulHGMControl : Tools.AspeControl, Tools.IAspeModul
    {
        /// <summary>
        /// Returns one HGMRozpis per month for the node, combining plan values from VrchniRadek
        /// with actual values from SpodniRadek, matched on year and month. Every row gets the start
        /// and end dates of the chart node found by KodRStrom.
        /// </summary>
        private List<HGMRozpis> vratFinPlanUzlu(IGridTreeRow node)
        {
            // The dates come from the chart's node with the same KodRStrom, so all rows of this
            // node share one Zahajeni/Dokonceni pair.
            var gantNode = ganttChart.GridDefdata.VratNode(node.KodRStrom);

            // This is a left join from plan months to actual months. Each plan month gives a row,
            // and an actual value that is missing or null becomes zero. If SpodniRadek holds two
            // entries for one month, that plan month yields two rows.
            var planList = node.VrchniRadek
                .GroupJoin(node.SpodniRadek, n => new { n.Key.Year, n.Key.Month }, p => new { p.Key.Year, p.Key.Month }, (n, pn) => new { n, pn })
                .SelectMany(a => a.pn.DefaultIfEmpty(), (a, p) =>
                        new HGMRozpis
                        {
                            K_rstrom = node.KodRStrom,
                            Mesic = a.n.Key.Month,
                            Rok = a.n.Key.Year,
                            CenaPlan = a.n.Value.Value,
                            CenaSkut = p.Value == null ? decimal.Zero : p.Value.Value,
                            Zahajeni = gantNode.Start,
                            Dokonceni = gantNode.End
                        });
            // This is the reverse left join. It keeps actual months that have no plan month,
            // because the default element of an unmatched join has a null Value. Those rows get a
            // null CenaPlan, so no month is lost from either side.
            var planList_SpodniRadek_ext = node.SpodniRadek
                .GroupJoin(node.VrchniRadek, p => new { p.Key.Year, p.Key.Month }, n => new { n.Key.Year, n.Key.Month }, (p, pn) => new { p, pn })
                .SelectMany(a => a.pn.DefaultIfEmpty(), (a, n) => new { a.p, n })
                .Where(a => a.n.Value == null)
                .Select(a =>
                        new HGMRozpis
                        {
                            K_rstrom = node.KodRStrom,
                            Mesic = a.p.Key.Month,
                            Rok = a.p.Key.Year,
                            CenaPlan = null,
                            CenaSkut = a.p.Value.Value,
                            Zahajeni = gantNode.Start,
                            Dokonceni = gantNode.End
                        });
            // Example: plan rows for January and February with actual rows for February and March
            // give January (plan, actual 0), February (plan, actual) and then March (plan null,
            // actual). Plan-based rows come first, in plan order.
            var fin = planList.ToList();
            fin.AddRange(planList_SpodniRadek_ext.ToList());
            return fin;
        }

        #region Contextmenu

        /// <summary>
        /// Frees the GDI bitmap handle returned by Bitmap.GetHbitmap, which the garbage collector
        /// does not release.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Mirrors the chart's current time unit in the five zoom menu buttons, so at most one of
        /// them is checked. A unit outside these five leaves all of them unchecked.
        /// </summary>
        private void GanttControl_GanttTimeUnitChanged(object sender, WpfAspeControls.GanttChart.Gantt.GanttTimeUnitChangedEventArgs e)
        {
            menuButtonDen.Checked = e.TimeUnit == WpfAspeControls.GanttChart.TimeUnits.Day;
            menuButtonTyden.Checked = e.TimeUnit == WpfAspeControls.GanttChart.TimeUnits.Week;
            menuButtonMesic.Checked = e.TimeUnit == WpfAspeControls.GanttChart.TimeUnits.Month;
            menuButtonCtvrtleti.Checked = e.TimeUnit == WpfAspeControls.GanttChart.TimeUnits.Quarter;
            menuButtonRok.Checked = e.TimeUnit == WpfAspeControls.GanttChart.TimeUnits.Year;
        }

        /// <summary>
        /// Undo and redo are enabled only while their backup collections exist and are non-empty.
        /// This runs whenever the chart reports a change to its backups.
        /// </summary>
        private void GanttChart_BackUpChange(object sender, EventArgs e)
        {
            menuButtonUndo.MyEnabled = ganttChart.BackUpData != null && ganttChart.BackUpData.Count > 0;
            menuButtonRedo.MyEnabled = ganttChart.BackUpDataRedo != null && ganttChart.BackUpDataRedo.Count > 0;
        }

        /// <summary>
        /// Událost je vyvolaná před  zobrazením kontextového menu v GantChart
        /// </summary>
        /// <param name="sender">objekt volající událost. v této událostí to je GantChart </param>
        /// <param name="e">značí že je zobrazena bod na časové ose</param>
        private void GanttChart_GanttContextMenuOpening(object sender, WpfAspeControls.GanttChart.Gantt.GanttContextMenuOpeningEventArgs e)
        {
            // If e.Item is not a Node, the cast yields null, and only the point branch of the
            // builder can add anything.
            WpfAspeControls.GanttChart.Node item = e.Item as WpfAspeControls.GanttChart.Node;

            this.VytvorAZobrazContextMenu(e.ContextMenu, item, e.GanttPoint);
        }

        private void GanttChart_GanttGridContextMenuOpening(object sender, WpfAspeControls.GanttChart.GanttGrid.GanttGridContextMenuOpeningEventArgs e)
        {
            WpfAspeControls.GanttChart.Node item = e.Item as WpfAspeControls.GanttChart.Node;

            // The grid has no timeline points, so null is passed and the grid menu is built only
            // from the node.
            this.VytvorAZobrazContextMenu(e.ContextMenu, item, null);
        }

        /// <summary>
        /// Appends items to the supplied menu. A point takes priority when point display is on:
        /// then only the approval-process item is added. Otherwise, a non-null node gets the full
        /// node menu. With neither, the menu is left unchanged.
        /// </summary>
        private void VytvorAZobrazContextMenu(ContextMenu cm, WpfAspeControls.GanttChart.Node node, WpfAspeControls.GanttChart.GanttPoints point)
        {
            if (this.ganttChart.ZobrazPoint && point != null)
            {
                // The point travels in Tag so that ShowPoint_Click can read it back.
                MenuItem showPoint = new MenuItem() { Header = "Schvalovací process", IsEnabled = true, Tag = point };
                showPoint.Click += ShowPoint_Click;
                cm.Items.Add(showPoint);
            }
            else if (node != null)
            {
                #region Založit

                // The WPF menu icon is made from a WinForms resource bitmap through its GDI
                // handle, at the bitmap's own size. The icon keeps its own copy of the pixels, so
                // the handle and the bitmap are freed at once.
                System.Drawing.Bitmap bt = global::modulHGM.Properties.Resources.aspe_ikony_11;
                IntPtr hBitmap = bt.GetHbitmap();
                ImageSource src = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromWidthAndHeight(bt.Width, bt.Height));
                DeleteObject(hBitmap);
                bt.Dispose();

                MenuItem newMenuItem = new MenuItem() { Header = "Založit...", IsEnabled = true, Icon = new Image { Source = src } };
                MenuItem newCinMenu = new MenuItem() { Header = "Činnost ...", IsEnabled = true };

                // A child activity cannot be created under a milestone, in read-only mode, or
                // under an activity that is itself an interruption, which the next line checks.
                MenuItem newCin = new MenuItem() { Header = "... další úrovně", IsEnabled = !node.IsMilestone && !ganttChart.IsGanttReadOnly, Tag = node };
                if (node.IsCinnost && node.TypCinnosti == (int)WpfAspeControls.GanttChart.TypCinnosti.Preruseni) { newCin.IsEnabled = false; }
                newCin.Click += new RoutedEventHandler(this.newCin_Click);
                newCinMenu.Items.Add(newCin);

                // Creating at the same level needs a parent to insert under, so a root node has
                // this disabled.
                MenuItem newCinStejne = new MenuItem() { Header = "... stejné úrovně", IsEnabled = node.Parent != null && !ganttChart.IsGanttReadOnly, Tag = node };
                newCinStejne.Click += new RoutedEventHandler(this.newCinStejneUrovne_Click);
                newCinMenu.Items.Add(newCinStejne);
                newMenuItem.Items.Add(newCinMenu);

                MenuItem newMilMenu = new MenuItem() { Header = "Milník ...", IsEnabled = true };

                // Unlike child activities, a child milestone is also refused when the node is
                // IsLast.
                MenuItem newMil = new MenuItem() { Header = "... další úrovně", IsEnabled = !node.IsMilestone && !ganttChart.IsGanttReadOnly && !node.IsLast, Tag = node };
                if (node.IsCinnost && node.TypCinnosti == (int)WpfAspeControls.GanttChart.TypCinnosti.Preruseni) { newMil.IsEnabled = false; }
                newMil.Click += new RoutedEventHandler(this.NewMil_Click);
                newMilMenu.Items.Add(newMil);

                // The milestone same-level check uses Level > 0, while the activity and
                // interruption same-level items test Parent directly.
                MenuItem newMilStejne = new MenuItem() { Header = "... stejné úrovně", IsEnabled = node.Level > 0 && !ganttChart.IsGanttReadOnly, Tag = node };
                newMilStejne.Click += new RoutedEventHandler(this.NewMilStejneUrovne_Click);
                newMilMenu.Items.Add(newMilStejne);
                newMenuItem.Items.Add(newMilMenu);

                MenuItem newPrerusCinMenu = new MenuItem() { Header = "Přerušení jako činnost ...", IsEnabled = true };

                MenuItem newPrerus = new MenuItem() { Header = "... další úrovně", IsEnabled = !node.IsMilestone && !ganttChart.IsGanttReadOnly && !node.IsLast, Tag = node };
                if (node.IsCinnost && node.TypCinnosti == (int)WpfAspeControls.GanttChart.TypCinnosti.Preruseni) { newPrerus.IsEnabled = false; }
                newPrerus.Click += new RoutedEventHandler(this.newPrerus_Click);
                newPrerusCinMenu.Items.Add(newPrerus);

                MenuItem newPrerusStejne = new MenuItem() { Header = "... stejné úrovně", IsEnabled = node.Parent != null && !ganttChart.IsGanttReadOnly, Tag = node };
                newPrerusStejne.Click += new RoutedEventHandler(this.newPrerusStejneUrovne_Click);
                newPrerusCinMenu.Items.Add(newPrerusStejne);
                newMenuItem.Items.Add(newPrerusCinMenu);

                // A plain interruption can be added only to a last-level, non-milestone node that
                // is not already an interruption activity, and only outside read-only mode.
                MenuItem newPrer = new MenuItem() { Header = "Přerušení", IsEnabled = !node.IsMilestone && node.IsLast &&
                    (!node.IsCinnost || node.TypCinnosti != (int)WpfAspeControls.GanttChart.TypCinnosti.Preruseni) && !ganttChart.IsGanttReadOnly, Tag = node };
                newPrer.Click += new RoutedEventHandler(this.newPrer_Click);
                newMenuItem.Items.Add(newPrer);

                MenuItem newTechPauza = new MenuItem() { Header = "Technologická pauza", IsEnabled = !node.IsMilestone && node.IsLast &&
                    (!node.IsCinnost || node.TypCinnosti != (int)WpfAspeControls.GanttChart.TypCinnosti.Preruseni) && !ganttChart.IsGanttReadOnly, Tag = node };
                newTechPauza.Click += new RoutedEventHandler(this.newTechPauza_Click);
                newMenuItem.Items.Add(newTechPauza);

                cm.Items.Add(newMenuItem);

                #endregion Založit
                #region Odstranit

                bt = global::modulHGM.Properties.Resources.aspe_ikony_13;
                hBitmap = bt.GetHbitmap();
                src = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromWidthAndHeight(bt.Width, bt.Height));
                DeleteObject(hBitmap);
                bt.Dispose();

                MenuItem delMenuItem = new MenuItem() { Header = "Odstranit...", IsEnabled = true, Icon = new Image { Source = src } };
                // Delete-activity and delete-milestone entries appear only for nodes of the
                // matching kind, so the submenu differs by node type.
                if (node.IsCinnost)
                {
                    MenuItem delCin = new MenuItem() { Header = "Činnost", IsEnabled = node.IsCinnost && !ganttChart.IsGanttReadOnly, Tag = node };
                    delCin.Click += new RoutedEventHandler(this.DelCin_Click);
                    delMenuItem.Items.Add(delCin);
                }

                if (node.IsMilestone)
                {
                    MenuItem delMil = new MenuItem() { Header = "Milník", IsEnabled = node.IsMilestone && !ganttChart.IsGanttReadOnly, Tag = node };
                    delMil.Click += new RoutedEventHandler(this.DelMil_Click);
                    delMenuItem.Items.Add(delMil);
                }

                // Deleting an interruption is offered only on nodes without children; a null
                // Childs list counts as none.
                MenuItem delPrer = new MenuItem() { Header = "Přerušení", IsEnabled = !node.IsMilestone && (node.Childs == null || node.Childs.Count == 0) &&
                    !ganttChart.IsGanttReadOnly, Tag = node };
                delPrer.Click += new RoutedEventHandler(this.delPrerus_Click);
                delMenuItem.Items.Add(delPrer);

                MenuItem delVazba = new MenuItem() { Header = "Vazbu", IsEnabled = !ganttChart.IsGanttReadOnly, Tag = node };
                delVazba.Click += new RoutedEventHandler(this.delVazba_Click);
                delMenuItem.Items.Add(delVazba);

                cm.Items.Add(delMenuItem);

                #endregion Odstranit
                #region Přeindexovat

                // WBS renumbering is enabled only while the chart's FazeHGM is zero, even when the
                // chart is otherwise editable.
                MenuItem prepciMenuItem = new MenuItem() { Header = "Přečíslování WBS", IsEnabled = ganttChart.FazeHGM == 0, Tag = node };
                prepciMenuItem.Click += new RoutedEventHandler(this.ComputeWBS_Click);
                cm.Items.Add(prepciMenuItem);

                #endregion Přeindexovat
                #region Show detail

                MenuItem showDetailMenu = new MenuItem()
                {
                    Header = "Zobraz detail",
                    IsEnabled = true,
                    Tag = node
                };
                showDetailMenu.Click += new RoutedEventHandler(this.showDetail_Click);
                cm.Items.Add(showDetailMenu);

                #endregion Show detail
            }
        }

        /// <summary>
        /// Renumbers WBS codes below the clicked node, or below the tree root when the dialog asks
        /// for all nodes. The work happens only if the ReindexWBS dialog returns OK.
        /// </summary>
        private void ComputeWBS_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource is cast directly to MenuItem, so this handler relies on being
            // attached only to menu items built above.
            if (e.OriginalSource == null) return;
            WpfAspeControls.GanttChart.Node node = ((MenuItem)e.OriginalSource).Tag as WpfAspeControls.GanttChart.Node;

            if (node != null && ganttChart.GridDefdata != null)
            {
                global::modulHGM.Detail.ReindexWBS detail = new global::modulHGM.Detail.ReindexWBS();
                if (detail.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (detail.AllNode()) //přepočeti se všemi bude
                    {
                        // This climbs Parent links to the root, so the whole tree is renumbered
                        // instead of only the clicked branch.
                        while (node.Parent != null) { node = node.Parent; }
                    }

                    // The reindex is wrapped in PropertyChanging and PropertyChanged under the
                    // same name, so listeners see one change around the whole renumbering.
                    node.RaisePropertyChanging("WBS Reindex");
                    node.ReindexWBSChildren();
                    node.RaisePropertyChanged("WBS Reindex");
                }
            }
        }

        /// <summary>
        /// Opens the approval workflow linked to the clicked timeline point, or shows a message
        /// when the point has no workflow instance.
        /// </summary>
        private void ShowPoint_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null) return;
            WpfAspeControls.GanttChart.GanttPoints point = ((MenuItem)e.OriginalSource).Tag as WpfAspeControls.GanttChart.GanttPoints;

            if (point == null) return;

            if (point != null)
            {
                if (!point.WFInstance.HasValue)
                {
                    MessageBox.Show("Dodatek nemá žádné aktivní workflow.");
                    return;
                }
            }

            // The window title is built as "Znacka - Nazev" from the point's fields.
            string title = point.Znacka + " - " + point.Nazev;
            ZobrazWF(point.Kod, point.WFInstance.Value, title);
        }

        /// <summary>
        /// Opens the workflow window for record kod of "r_dodatky" as a modal dialog. The Gantt
        /// view of the instance is requested from the Loaded handler, so it runs once the window
        /// has loaded, not before ShowDialog.
        /// </summary>
        private void ZobrazWF(int kod, int kodInstanceWf, string title)
        {
            var frm = new modulWorkflow.Komponenty.Windows.StartWorkflowWindow(kod, "r_dodatky", title);
            frm.Loaded += (ss, ee) =>
            {
                frm.ZobrazGantt(kodInstanceWf);
            };
            frm.ShowDialog();
        }

        private void newPrer_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null) return;
            WpfAspeControls.GanttChart.Node node = ((MenuItem)e.OriginalSource).Tag as WpfAspeControls.GanttChart.Node;

            NovePreruseni(node);
        }

        private void newTechPauza_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == null) return;
            WpfAspeControls.GanttChart.Node node = ((MenuItem)e.OriginalSource).Tag as WpfAspeControls.GanttChart.Node;

            NovaTechPauza(node);
        }

        #endregion Contextmenu

        /// <summary>
        /// Adds an interruption under the node through the Preruseni dialog. Nothing happens for a
        /// null node, missing grid data, a root node or a cancelled dialog.
        /// </summary>
        private void NovePreruseni(WpfAspeControls.GanttChart.Node node)
        {
            if (node != null && ganttChart.GridDefdata != null)
            {
                if (node.Parent == null) return;
                WpfAspeControls.GanttChart.Detail.Preruseni detail = new WpfAspeControls.GanttChart.Detail.Preruseni();
                // Both dates start one day after the node's start, so the user begins from a
                // zero-length interruption inside the node. Example: a node starting 1 March
                // offers 2 March to 2 March.
                detail.Zahajeni = node.Start.AddDays(1);
                detail.Dokonceni = node.Start.AddDays(1);

                if (detail.ShowDialog() == true)
                {
                    node.RaisePropertyChanging("addTermination");
                    // The pre-decrement first lowers GridDefdata.MinID and then passes the new
                    // value as the ID. Example: a MinID of -3 becomes -4 and the interruption gets
                    // -4, so each call takes an ID below all earlier ones. The interruption type
                    // is left at its default value.
                    node.AddTermination(detail.Znacka, detail.Nazev, detail.Zahajeni, detail.Dokonceni, --ganttChart.GridDefdata.MinID, default(WpfAspeControls.GanttChart.Typ_Preruseni));
                    node.RaisePropertyChanged("addTermination");
                    // Refreshing the grid data after the change-notification pair makes the new
                    // interruption show in the chart.
                    ganttChart.GridDefdata.Refresh();
                }
            }
        }
    }
}
