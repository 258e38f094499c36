/*
 * Builds the drop-down menus of the schedule module's toolbar and tracks the row selected in its
 * grids. Selection changes in either the Gantt grid or the financial-plan grid store the selected
 * row's KodRStrom in selectedItem_KodRstrom. The menu-expanding handler fills the Print, Undo and
 * Properties menus according to the active tab (tpGantt or tpFinPlan), the sending menu and the
 * state of the selected node. Each menu entry is a ToolBarButtonCommand added to the event
 * arguments, carrying a caption and either a string key, a BackupData entry or a Tag value.
 */
namespace AspeClient.modulHGM
{
    using AspeClient.modulCiselniky;
    using AspeClient.modulDMS;
    using AspeClient.modulWorkflow;
    using AspeClient.Tools;
    using C1.Win.C1Command;
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using SdileneCtrls;
    using System.Linq;
    using System.Text;
    using WpfAspeControls.FinPlan.FinancniPlan;
    using WpfAspeControls.GanttChart;
    using WpfAspeControls.GanttChart.GridDef;

    public partial class modulHGMControl : AspeControl, IAspeModul
    {
        #region pretizeni_metod_AspeControl

        /// <summary>
        /// Only the first added item is examined. If it yields no node, selectedItem_KodRstrom
        /// keeps its previous value.
        /// </summary>
        private void GridControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.TabControlHlavni.SelectedTab == this.tpFinPlan)
            {
                if (e.AddedItems != null && e.AddedItems.Count > 0)
                {
                    // On the financial-plan tab a selected row is a collection of cells, so the
                    // cast yields null for any other item type and the row is ignored.
                    ObservableCollection<FinPlanCell> cells = e.AddedItems[0] as ObservableCollection<FinPlanCell>;
                    if (cells != null)
                    {
                        // Takes the first cell that has a node, because some cells in a row may
                        // have no node.
                        FinPlanCell node = cells.FirstOrDefault(p=> p.Node != null);
                        if (node != null)
                        {
                            this.selectedItem_KodRstrom = node.Node.KodRStrom;
                            return;
                        }
                    }
                }
            }
            else if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                // On any tab other than the financial plan, the selected item is expected to be a
                // Node.
                Node node = e.AddedItems[0] as Node;
                if (node != null)
                {
                    this.selectedItem_KodRstrom = node.KodRStrom;
                }
            }
        }

        /// <summary>
        /// Runs when a toolbar button's menu opens and adds commands to tbbc. Print, Undo and
        /// Properties get entries, and any other button gets none.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
        {
            ToolBarButton button = tbbc.Button;
            switch (button)
            {
                case ToolBarButton.Print:
                    {
                        ToolBarButtonCommand command = new ToolBarButtonCommand("8.1 - Tisk Harmonogramu", "TiskHgm");
                        tbbc.AddCommand(command);
                        // The XLS export is offered only on the financial-plan tab, so the Print
                        // menu has three entries there and two elsewhere.
                        if (this.TabControlHlavni.SelectedTab == this.tpFinPlan)
                        {
                            ToolBarButtonCommand command2 = new ToolBarButtonCommand("8.2 - Tisk Finančního plánu - XLS", "ExportExcel");
                            tbbc.AddCommand(command2);
                        }
                        ToolBarButtonCommand command5 = new ToolBarButtonCommand("8.3 - Obecné požadavky", "ObecnePozadavky");
                        tbbc.AddCommand(command5);
                        break;
                    }
                case ToolBarButton.Undo:
                    {
                        // The Undo case serves three different menus. The sender tells them apart:
                        // the undo menu, the redo menu, and the action menu named "c1comAkce".
                        if (this.TabControlHlavni.SelectedTab == this.tpGantt)
                        {
                            int i;
                            BackupData bd;
                            if (sender is C1CommandMenu && (sender as C1CommandMenu).Equals(this.c1CommandMenuUndo))
                            {
                                // Walks the backup list from its end so the newest change is
                                // listed first; with 3 entries the order is indices 2, 1, 0. Each
                                // command carries its BackupData object instead of a string key.
                                for (i = this.ganttChart.BackUpData.Count - 1; i >= 0; i += -1)
                                {
                                    bd = this.ganttChart.BackUpData[i];
                                    ToolBarButtonCommand command8 = new ToolBarButtonCommand(bd.ZnackaNode + " - " + this.prelozEventName(bd.EventName), bd);
                                    tbbc.AddCommand(command8);
                                }
                            }
                            // Redo entries are listed the same way from BackUpDataRedo, newest
                            // first.
                            if (sender is C1CommandMenu && (sender as C1CommandMenu).Equals(this.c1CommandMenuRedo))
                            {
                                for (i = this.ganttChart.BackUpDataRedo.Count - 1; i >= 0; i += -1)
                                {
                                    bd = this.ganttChart.BackUpDataRedo[i];
                                    ToolBarButtonCommand command9 = new ToolBarButtonCommand(bd.ZnackaNode + " - " + this.prelozEventName(bd.EventName), bd);
                                    tbbc.AddCommand(command9);
                                }
                            }
                            // The action menu is recognised by its Name string rather than by a
                            // field reference.
                            if ((sender is C1CommandMenu) && (sender as C1CommandMenu).Name == "c1comAkce")
                            {
                                ToolBarButtonCommand command10 = new ToolBarButtonCommand("Nastavení kalendáře", "Kalendar");
                                tbbc.AddCommand(command10);
                                // Commands with an empty key act only as parents for the
                                // sub-commands attached to them.
                                command10 = new ToolBarButtonCommand("Import", "");
                                command10.AddSubCommand(new ToolBarButtonCommand("Import harmonogramu", "ImportHGM"));
                                command10.AddSubCommand(new ToolBarButtonCommand("Import harmonogramu XC4", "ImportHGMXC4"));
                                command10.AddSubCommand(new ToolBarButtonCommand("Import harmonogramu z MS Project", "ImportHGMFromMSProject"));
                                tbbc.AddCommand(command10);
                                command10 = new ToolBarButtonCommand("Export", "");
                                command10.AddSubCommand(new ToolBarButtonCommand("Export harmonogramu", "ExportHGM"));
                                command10.AddSubCommand(new ToolBarButtonCommand("Export harmonogramu XC4", "ExportHGMXC4"));
                                tbbc.AddCommand(command10);
                                command10 = new ToolBarButtonCommand("Uložit verzi", "ulozFP");
                                tbbc.AddCommand(command10);
                                command10 = new ToolBarButtonCommand("Nahrát verzi", "nahrajFP");
                                tbbc.AddCommand(command10);
                                command10 = new ToolBarButtonCommand("Verze hmg", "verzeHGM");
                                tbbc.AddCommand(command10);
                                command10 = new ToolBarButtonCommand("Nastavení data aktualizace", "SetUpdateDatum");
                                tbbc.AddCommand(command10);
                                command10 = new ToolBarButtonCommand("Přečíslování WBS", "ReindexWBS");
                                tbbc.AddCommand(command10);
                                command10 = new ToolBarButtonCommand("Nastavení harmonogramu", "NastavHGM");
                                tbbc.AddCommand(command10);
                                ToolBarButtonCommand command11 = null;
                                // The assignment inside the call keeps a reference to the added
                                // parent so the three view-level items can be attached under it.
                                // Each item's Tag holds its TypZobrazeniGantt value, and Checked
                                // marks the level the chart currently shows.
                                tbbc.AddCommand(command11 = new ToolBarButtonCommand("Zobrazená úroveň"));
                                ToolBarButtonCommand command15 = new ToolBarButtonCommand("Varianta");
                                command15.Checked = this.ganttChart.TypZobrazeniGantt == TypZobrazeniGantt.Varianta;
                                command15.Tag = TypZobrazeniGantt.Varianta;
                                command11.AddSubCommand(command15);
                                ToolBarButtonCommand command16 = new ToolBarButtonCommand("Objekt");
                                command16.Checked = this.ganttChart.TypZobrazeniGantt == TypZobrazeniGantt.Objekt;
                                command16.Tag = TypZobrazeniGantt.Objekt;
                                command11.AddSubCommand(command16);
                                ToolBarButtonCommand item = new ToolBarButtonCommand("Stavební díl");
                                item.Checked = this.ganttChart.TypZobrazeniGantt == TypZobrazeniGantt.Stavebni_dil;
                                item.Tag = TypZobrazeniGantt.Stavebni_dil;
                                command11.AddSubCommand(item);
                            }
                        }
                        // This is a separate check, not an else branch. On the financial-plan tab
                        // these entries are added for any C1CommandMenu sender, regardless of
                        // which menu it is.
                        if (this.TabControlHlavni.SelectedTab == this.tpFinPlan && sender is C1CommandMenu)
                        {

                            ToolBarButtonCommand command10 = new ToolBarButtonCommand("Uložit verzi", "ulozFP");
                            tbbc.AddCommand(command10);
                            command10 = new ToolBarButtonCommand("Verze hmg", "verzeHGM");
                            tbbc.AddCommand(command10);
                            command10 = new ToolBarButtonCommand("Porovnání verzí FP", "verzeFP");
                            tbbc.AddCommand(command10);

                            // One key toggles the actual-price display. Only the caption changes
                            // with the current IsRealPriceVisible state.
                            command10 = new ToolBarButtonCommand(this.finPlanControl.IsRealPriceVisible ? "Skrýt skutečnost" : "Zobrazit skutečnost", "zmenRealPrice");
                            tbbc.AddCommand(command10);

                            ToolBarButtonCommand command = null;
                            tbbc.AddCommand(command = new ToolBarButtonCommand("Zaokrouhlení"));
                            
                            // Adds the rounding choices, passing for each one whether the static
                            // fZaokrouhleniCeny currently maps to that FaktorZaokrouhleni type.
                            this.pridejSubMenu(command, "Nezaokrouhlovat", "nezaokrouhlovat", Zaokrouhlovani.GetTyp(modulHGMControl.fZaokrouhleniCeny) == FaktorZaokrouhleni.Nezaokrouhlovat);
                            this.pridejSubMenu(command, "Jednotky", "jednotky", Zaokrouhlovani.GetTyp(modulHGMControl.fZaokrouhleniCeny) == FaktorZaokrouhleni.Jednotky);
                            this.pridejSubMenu(command, "Tisíce", "tisice", Zaokrouhlovani.GetTyp(modulHGMControl.fZaokrouhleniCeny) == FaktorZaokrouhleni.Tisice);
                        }
                    }
                    break;
                case ToolBarButton.Properties:
                    {
                        // Read before the tab check. If the grid's selection is not a Node, the
                        // cast gives null and the Properties menu stays empty.
                        Node selectedItem = this.ganttChart.GanttGridControl.SelectedItem as Node;
                        if (this.TabControlHlavni.SelectedTab == this.tpGantt && selectedItem != null)
                        {
                            ToolBarButtonCommand commandCinnost = null;
                            tbbc.AddCommand(commandCinnost = new ToolBarButtonCommand("Činnost ..."));

                            ToolBarButtonCommand cinnostDalsiUrovne = this.pridejSubMenu(commandCinnost, "... další úrovně", "CinnostDalsiUrovne", false);
                            // Child activities are disabled for milestones and for a read-only
                            // chart. The following check also disables them for activities with
                            // TypCinnosti 1.
                            cinnostDalsiUrovne.Enabled = !selectedItem.IsMilestone && !this.ganttChart.IsGanttReadOnly;
                            if (selectedItem.IsCinnost && selectedItem.TypCinnosti == 1)
                            {
                                cinnostDalsiUrovne.Enabled = false;
                            }
                            // A same-level activity needs a parent to be inserted under, so root
                            // nodes cannot take one.
                            this.pridejSubMenu(commandCinnost, "... stejné úrovně", "CinnostStejneUrovne", false).Enabled = selectedItem.Parent != null && !this.ganttChart.IsGanttReadOnly;

                            ToolBarButtonCommand commandMilnik = null;
                            tbbc.AddCommand(commandMilnik = new ToolBarButtonCommand("Milník ..."));
                            ToolBarButtonCommand milnikDalsiUrovne = this.pridejSubMenu(commandMilnik, "... další úrovně", "MilnikDalsiUrovne", false);
                            // A child milestone has the same rules as a child activity, plus the
                            // node must not be IsLast.
                            milnikDalsiUrovne.Enabled = !selectedItem.IsMilestone && !this.ganttChart.IsGanttReadOnly && !selectedItem.IsLast;
                            if (selectedItem.IsCinnost && selectedItem.TypCinnosti == 1)
                            {
                                milnikDalsiUrovne.Enabled = false;
                            }
                            // A same-level milestone requires the node to sit below the top level,
                            // so Level 0 disables it.
                            this.pridejSubMenu(commandMilnik, "... stejné úrovně", "MilnikStejneUrovne", false).Enabled = (selectedItem.Level > 0) && !this.ganttChart.IsGanttReadOnly;

                            ToolBarButtonCommand commandPreruseni = null;
                            tbbc.AddCommand(commandPreruseni = new ToolBarButtonCommand("Přerušení jako činnost ..."));
                            ToolBarButtonCommand preruseniDalsiUrovne = this.pridejSubMenu(commandPreruseni, "... další úrovně", "PreruseniDalsiUrovne", false);

                            // A child interruption is allowed only if every existing child is a
                            // technological pause or a work interruption. A node with no children
                            // passes this test, but a node with one ordinary child activity does
                            // not.
                            preruseniDalsiUrovne.Enabled = !selectedItem.IsMilestone && !this.ganttChart.IsGanttReadOnly
                                                           && !selectedItem.Childs.Any(a => a.TypUzlu != TYP_UZLU.ASPE_TYP_TECHNOLOGICKA_PAUZA && a.TypUzlu != TYP_UZLU.ASPE_TYP_PRERUSENI_PRACE)
                                                           && !selectedItem.IsLast;
                            if (selectedItem.IsCinnost && selectedItem.TypCinnosti == 1)
                            {
                                preruseniDalsiUrovne.Enabled = false;
                            }
                            // A same-level interruption is offered only when the selected node is
                            // an activity.
                            this.pridejSubMenu(commandPreruseni, "... stejné úrovně", "PreruseniStejneUrovne", false).Enabled = selectedItem.IsCinnost && !this.ganttChart.IsGanttReadOnly;

                            ToolBarButtonCommand command5 = new ToolBarButtonCommand("Přerušení", "NovePreruseni");
                            // A direct interruption or technological pause needs a non-milestone
                            // node that is IsLast and is not an activity of TypCinnosti 1. The
                            // pause command below uses the identical rule.
                            command5.Enabled = !selectedItem.IsMilestone && selectedItem.IsLast && (!selectedItem.IsCinnost || selectedItem.TypCinnosti != 1) && !this.ganttChart.IsGanttReadOnly;
                            tbbc.AddCommand(command5);
                            ToolBarButtonCommand command6 = new ToolBarButtonCommand("Technologická pauza", "NovaTechPauza");
                            command6.Enabled = !selectedItem.IsMilestone && selectedItem.IsLast && (!selectedItem.IsCinnost || selectedItem.TypCinnosti != 1) && !this.ganttChart.IsGanttReadOnly;
                            tbbc.AddCommand(command6);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Looks up the resource "strEvent_" + text, so an event named "Move" uses the key
        /// "strEvent_Move". If the lookup returns null or empty, the raw event name is shown
        /// instead.
        /// </summary>
        private string prelozEventName(string text)
        {
            string preklad = StringResource.GetString("strEvent_" + text);
            return string.IsNullOrEmpty(preklad) ? text : preklad;
        }
        #endregion
    }
}
