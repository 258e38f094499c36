/*
 * Handles the module's toolbar and menu commands for its two tabs, a financial plan and a Gantt
 * schedule. Each click is routed by button kind, by the selected tab, by the event's Tag and, for
 * menu buttons, by which button instance sent it. Most schedule actions follow the same order: set
 * the wait cursor, call SaveGanttSetting, pass the KontrolaPredUlozenim check, then reload through
 * NactiDataProGantt and clear the cursor. Each menu button's Checked flag is kept equal to the
 * matching display flag on ganttChart, and that flag is what the redraw reads. Import detaches the
 * static Node WBS handlers and stops the grid's Gantt and backup tracking; only its cancel or
 * failure branch restores them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MenuControl;
using System.IO;
using System.Windows.Forms;
using System.Windows.Input;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using AspeSdilene;
using WpfAspeControls.GanttChart;
using WpfAspeControls.FinPlan;
using WpfAspeControls.modulHGM;
using Cursors = System.Windows.Input.Cursors;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.modulHGM
{
    public partial class modulHGMControl : AspeControl, IAspeModul
    {
        /// <summary>
        /// Single entry point for every toolbar and menu click. The ToolBarButton value picks the
        /// command group, and within a group each Tag or sender test is a separate if. A click
        /// therefore runs every branch it matches, not just the first.
        /// </summary>
        void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            ToolBarButton button = tbbc.Button;

            // Button kinds that have no case here are ignored.
            switch (button)
            {
                // Refresh reloads whatever the active tab shows; with any other tab selected it
                // does nothing.
                case ToolBarButton.Obnov:
                    if (TabControlHlavni.SelectedTab == tpFinPlan)
                    {
                        nactiDataFP();
                    }
                    else if (TabControlHlavni.SelectedTab == tpGantt)
                    {
                        // Cancel in the save prompt leaves the switch, so nothing is saved or
                        // reloaded. Any other answer goes on to save settings and reload.
                        if (DotazNaSave() == DialogResult.Cancel)
                        {
                            break;
                        }
                        // The wait cursor is set before the save and reload and set back to null
                        // once both return.
                        Mouse.OverrideCursor = Cursors.Wait;
                        SaveGanttSetting();
                        NactiDataProGantt();
                        Mouse.OverrideCursor = null;
                    }
                    break;
                // Ctrl+S saves the financial plan on its tab. Any other selected tab takes the
                // Gantt path, because the else branch does not check tpGantt.
                case ToolBarButton.UlozitPolozkuCtrlS:
                    if (TabControlHlavni.SelectedTab == tpFinPlan)
                    {
                        UlozFP();
                    }
                    else
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        SaveGanttSetting();
                        //aby se pribil redraw atributu po ulozeni musim nacist znovu data a bunky pregenerovat v gridu
                        if (KontrolaPredUlozenim(false))
                        {
                            NactiDataProGantt();
                        }
                        Mouse.OverrideCursor = null;
                    }
                    break;
                // The print-options menu also carries general menu items, told apart by the Tag
                // string. The two tab blocks are separate ifs, and tags such as verzeHGM and
                // ulozFP are handled in both.
                case ToolBarButton.VolbaTisku:
                    if (TabControlHlavni.SelectedTab == tpFinPlan)
                    {
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "ulozFP")
                        {
                            ulozVerziFP();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "verzeFP")
                        {
                            porovnatVerzeFP();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "verzeHGM")
                        {
                            zobrazVerzeHGM();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "zmenRealPrice")
                        {
                            zmenZobrazeniSkutecneCeny();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "nezaokrouhlovat")
                        {
                            prepnutiZaokrouhleni(WpfAspeControls.FinPlan.FinancniPlan.FaktorZaokrouhleni.bez);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "jednotky")
                        {
                            prepnutiZaokrouhleni(WpfAspeControls.FinPlan.FinancniPlan.FaktorZaokrouhleni.jednotky);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "tisice")
                        {
                            prepnutiZaokrouhleni(WpfAspeControls.FinPlan.FinancniPlan.FaktorZaokrouhleni.tisice);
                        }
                    }
                    // Gantt tab menu items. A Tag that is a TypZobrazeniGantt value is tested by
                    // type; the others are tested by their string form.
                    if (TabControlHlavni.SelectedTab == tpGantt)
                    {
                        if (tbbc.Tag != null && tbbc.Tag is TypZobrazeniGantt)
                        {
                            NastavTypZobrazeni((TypZobrazeniGantt)tbbc.Tag);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "ImportHGM")
                        {
                            importHGM(false);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "ImportHGMXC4")
                        {
                            importHGM(true);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "ImportHGMFromMSProject")
                        {
                            ImportHGMFromMSProject();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "NastavHGM")
                        {
                            nastavHGM();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "ExportHGM")
                        {
                            exportHGM(false);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "ExportHGMXC4")
                        {
                            exportHGM(true);
                        }
                        // On the Gantt tab the financial plan data is reloaded first, so the
                        // version saved reflects current data rather than what the plan tab last
                        // loaded.
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "ulozFP")
                        {
                            nactiDataFP();
                            ulozVerziFP();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "nahrajFP")
                        {
                            nahrajVerzi();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "verzeHGM")
                        {
                            zobrazVerzeHGM();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "SetUpdateDatum")
                        {
                            NastavDatumAktualizace();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "ReindexWBS")
                        {
                            ReindexWBS();
                        }
                        // Undo and redo carry the BackupData snapshot in the Tag. They must also
                        // come from the exact undo or redo menu button instance.
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonUndo) && tbbc.Tag != null && tbbc.Tag is WpfAspeControls.GanttChart.GridDef.BackupData)
                        {
                            ganttChart.BackUp(tbbc.Tag as WpfAspeControls.GanttChart.GridDef.BackupData);
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonRedo) && tbbc.Tag != null && tbbc.Tag is WpfAspeControls.GanttChart.GridDef.BackupData)
                        {
                            ganttChart.BackUpRedo(tbbc.Tag as WpfAspeControls.GanttChart.GridDef.BackupData);
                        }
                        // The five time-scale buttons each set one unit on the chart. They are
                        // matched by sender instance, not by Tag.
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonDen))
                        {
                            ganttChart.SetTimeUnit(TimeUnits.Denni);
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonTyden))
                        {
                            ganttChart.SetTimeUnit(TimeUnits.Tydenni);
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonMesic))
                        {
                            ganttChart.SetTimeUnit(TimeUnits.Mesicni);
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonCtvrtleti))
                        {
                            ganttChart.SetTimeUnit(TimeUnits.Ctvrtletni);
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonRok))
                        {
                            ganttChart.SetTimeUnit(TimeUnits.Rocni);
                        }
                        // Toggles the critical path: the button state is mirrored to the chart and
                        // to the grid's colour column, cells are recoloured, and the canvas is
                        // repainted.
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonKritCesta))
                        {
                            menuButtonKritCesta.Checked = !menuButtonKritCesta.Checked;
                            ganttChart.ZobrazKritickouCestu = menuButtonKritCesta.Checked;
                            ganttChart.GridDefdata.OznacitKritickouCestu = menuButtonKritCesta.Checked; //pro sloupec barev Kritickou cestou
                            ganttChart.GridDefdata.OznacKritickouCestu();//Barva bunek

                            ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                        }
                        // Financial plan comparison and plan comparison are mutually exclusive, so
                        // turning this one on clears the plan comparison first.
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonPorovFinPlan))
                        {
                            menuButtonPorovFinPlan.Checked = !menuButtonPorovFinPlan.Checked;
                            ganttChart.ZobrazPorovnaniFinPlan = menuButtonPorovFinPlan.Checked;
                            if (ganttChart.ZobrazPorovnaniFinPlan)
                            {
                                menuButtonPorovnaniSPlanem.Checked = false;
                                ganttChart.ZobrazPorovnaniSPlanem = false;

                                // The version dialog can switch the comparison back off if it is
                                // cancelled or no versions exist. That is why the flag is read
                                // again below instead of reusing the toggled value.
                                zobrazPorovnaniFinPlan();
                            }
                            else
                            {
                                // Turning the comparison off drops the loaded comparison data.
                                ganttChart.PorovnaniFinPlanuData = null;
                            }

                            // Date comparison follows the chart's financial plan comparison flag
                            // as it stands after the dialog.
                            if (ganttChart.ZobrazPorovnaniFinPlan)
                            {
                                ganttChart.SetDateCompare();
                            }
                            else
                            {
                                ganttChart.ClearDateCompare();
                            }
                            // Changing the comparison resets both dependent filters to off. They
                            // are enabled only while one of the comparisons is on. Example: FP on
                            // and cancelled gives FP off and plan off, so both filters end up
                            // disabled.
                            menuButtonShowOutOfDate.Checked = false;
                            ganttChart.ShowExceededDate = false;
                            menuButtonShowOutOfDate.MyEnabled = menuButtonPorovFinPlan.Checked || menuButtonPorovnaniSPlanem.Checked;
                            menuButtonShowChanged.Checked = false;
                            ganttChart.ShowOnlyChanged = false;
                            menuButtonShowChanged.MyEnabled = menuButtonPorovFinPlan.Checked || menuButtonPorovnaniSPlanem.Checked;

                            // The scrollbars are recomputed, then both the canvas and the header
                            // are invalidated so they repaint with the new comparison state.
                            ganttChart.GanttControl.SetScrollBars(true);
                            ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                            ganttChart.GanttControl.GanttHeaderControl.InvalidateVisual();
                        }
                        // Plan comparison toggle. Enabling it switches off the financial plan
                        // comparison flag, but unlike the other toggle it leaves
                        // PorovnaniFinPlanuData in place.
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonPorovnaniSPlanem))
                        {
                            menuButtonPorovnaniSPlanem.Checked = !menuButtonPorovnaniSPlanem.Checked;
                            ganttChart.ZobrazPorovnaniSPlanem = menuButtonPorovnaniSPlanem.Checked;
                            if (ganttChart.ZobrazPorovnaniSPlanem)
                            {
                                //Zobraz porovnani s planem
                                menuButtonPorovFinPlan.Checked = false;
                                ganttChart.ZobrazPorovnaniFinPlan = false;
                            }
                            // Date comparison is driven by the financial plan comparison flag, not
                            // by the plan comparison flag toggled here.
                            if (ganttChart.ZobrazPorovnaniFinPlan)
                            {
                                ganttChart.SetDateCompare();
                            }
                            else
                            {
                                ganttChart.ClearDateCompare();
                            }
                            menuButtonShowOutOfDate.Checked = false;
                            ganttChart.ShowExceededDate = false;
                            menuButtonShowOutOfDate.MyEnabled = menuButtonPorovFinPlan.Checked || menuButtonPorovnaniSPlanem.Checked;
                            menuButtonShowChanged.Checked = false;
                            ganttChart.ShowOnlyChanged = false;
                            menuButtonShowChanged.MyEnabled = menuButtonPorovFinPlan.Checked || menuButtonPorovnaniSPlanem.Checked;

                            ganttChart.GanttControl.SetScrollBars(true);
                            ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                            ganttChart.GanttControl.GanttHeaderControl.InvalidateVisual();
                        }
                        // The filter toggles below only flip a chart flag and repaint the canvas,
                        // without reloading anything.
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonShowOutOfDate))
                        {
                            menuButtonShowOutOfDate.Checked = !menuButtonShowOutOfDate.Checked;
                            ganttChart.ShowExceededDate = menuButtonShowOutOfDate.Checked;
                            ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonShowChanged))
                        {
                            menuButtonShowChanged.Checked = !menuButtonShowChanged.Checked;
                            ganttChart.ShowOnlyChanged = menuButtonShowChanged.Checked;
                            ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonZobrazeniCen))
                        {
                            menuButtonZobrazeniCen.Checked = !menuButtonZobrazeniCen.Checked;
                            ganttChart.TiskniCeny = menuButtonZobrazeniCen.Checked;
                            ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                        }
                        // The delay line, slack and point toggles each invalidate only their own
                        // layer instead of the whole canvas.
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonDelayLine))
                        {
                            menuButtonDelayLine.Checked = !menuButtonDelayLine.Checked;
                            ganttChart.ZobrazDelayLine = menuButtonDelayLine.Checked;
                            ganttChart.GanttDelayLine.InvalidateVisual();
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonSlack))
                        {
                            menuButtonSlack.Checked = !menuButtonSlack.Checked;
                            ganttChart.ZobrazSlack = menuButtonSlack.Checked;
                            ganttChart.GanttSlack.InvalidateVisual();
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonPoints))
                        {
                            menuButtonPoints.Checked = !menuButtonPoints.Checked;
                            ganttChart.ZobrazPoint = menuButtonPoints.Checked;
                            ganttChart.GanttPoint.InvalidateVisual();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString().Equals("RefDok"))
                        {
                            referencovaneDokumenty();
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "Kalendar")
                        {
                            zobrazKalendar();
                        }
                        // Switching to the plan phase (0) is offered only when the plan button is
                        // not already checked. The confirmation warns that the schedule is saved
                        // and the previous plan is deleted.
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonPlan))
                        {
                            if (!menuButtonPlan.Checked)
                            {
                                if (System.Windows.Forms.MessageBox.Show("Harmonogram bude uložen a přepnut do stavu plán "
                                    + "\"As planned\". Původní plán (\"As planned\") bude smazán.", "ASPE",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                {
                                    ZmenaFaze(0);
                                    // Both check states are read back from FazeHGM. ZmenaFaze can
                                    // return without changing the phase, and the buttons must then
                                    // still match the real phase.
                                    menuButtonPlan.Checked = ganttChart.FazeHGM == 0;
                                    menuButtonRealizace.Checked = ganttChart.FazeHGM == 1;
                                }
                            }
                        }
                        if (sender is MenuButton && ((MenuButton)sender).Equals(menuButtonRealizace))
                        {
                            if (!menuButtonRealizace.Checked)
                            {
                                // Switching to the realization phase (1) warns that the current
                                // state will be kept as the plan.
                                if (System.Windows.Forms.MessageBox.Show("Harmonogram bude uložen a přepnut do stavu realizace "
                                    + "\"As Build\". Současný stav bude uložen jako plán(\"As planned\").", "ASPE",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                {
                                    ZmenaFaze(1);
                                    menuButtonPlan.Checked = ganttChart.FazeHGM == 0;
                                    menuButtonRealizace.Checked = ganttChart.FazeHGM == 1;
                                }
                            }
                        }
                    }
                    break;
                // Print and export items are not gated by the selected tab.
                case ToolBarButton.VolbaTiskRTF:
                    if (tbbc.Tag != null && tbbc.Tag.ToString() == "TiskHgm")
                    {
                        printHgm();
                    }
                    if (tbbc.Tag != null && tbbc.Tag.ToString() == "ExportExcel")
                    {
                        exportToExcel();
                    }
                    if (tbbc.Tag != null && tbbc.Tag.ToString() == "ObecnePozadavky")
                    {
                        exportObecnePozadavky();
                    }
                    break;
                // The selected node is read from the Gantt grid whatever the tab. The commands act
                // only when the Gantt tab is active and a Node is selected.
                case ToolBarButton.Pridat:
                    //pouziti buttonu pridat jako vytvoreni cinnosti na stejne urovni
                    Node selectedNodePridat = ganttChart.GanttGridControl.SelectedItem as Node;
                    if (TabControlHlavni.SelectedTab == tpGantt && selectedNodePridat != null)
                    {
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "CinnostDalsiUrovne")
                        {
                            NovaCinnostDalsiUrovne(selectedNodePridat);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "CinnostStejneUrovne")
                        {
                            NovaCinnostStejneUrovne(selectedNodePridat);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "MilnikDalsiUrovne")
                        {
                            NovyMilnikDalsiUrovne(selectedNodePridat);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "MilnikStejneUrovne")
                        {
                            NovyMilnikStejneUrovne(selectedNodePridat);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "PreruseniDalsiUrovne")
                        {
                            NovaPreruseniDalsiUrovne(selectedNodePridat);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "PrerusenikStejneUrovne")
                        {
                            NovaPreruseniStejneUrovne(selectedNodePridat);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "NovePreruseni")
                        {
                            NovePreruseni(selectedNodePridat);
                        }
                        if (tbbc.Tag != null && tbbc.Tag.ToString() == "NovaTechPauza")
                        {
                            NovaTechPauza(selectedNodePridat);
                        }
                        // A plain button press with no Tag adds a sibling activity. PKS nodes and
                        // a read-only chart are excluded here, but the tagged items above do not
                        // make these checks.
                        if (tbbc.Tag == null)
                        {
                            //pouziti buttonu jako vytvoreni cinnosti na stejne urovni
                            if (selectedNodePridat != null && selectedNodePridat.TypUzlu != AspeSdilene.Enums.TYP_UZLU.PKS && !ganttChart.IsGanttReadOnly)
                            {
                                NovaCinnostStejneUrovne(selectedNodePridat);
                                // Focus goes back to the grid so keyboard editing continues on the
                                // new row.
                                ganttChart.GanttGridControl.Focus();
                            }
                        }
                        break;
                    }
                    break;
                // Delete accepts only milestones and activities; any other node type gets an
                // information message instead.
                case ToolBarButton.Smazat:
                    //odstraneni milniku nebo cinnosti
                    Node selectedNodeSmazat = ganttChart.GanttGridControl.SelectedItem as Node;
                    if (TabControlHlavni.SelectedTab == tpGantt && selectedNodeSmazat != null)
                    {
                        if (selectedNodeSmazat.IsMilestone)
                        {
                            // After the delete, the grid data is refreshed and selection moves to
                            // the parent, so it does not stay on the removed row.
                            SmazMilnik(selectedNodeSmazat);
                            ganttChart.GridDefdata.Refresh();
                            ganttChart.GanttGridControl.SelectedItem = selectedNodeSmazat.Parent;
                        }
                        else if (selectedNodeSmazat.IsCinnost)
                        {
                            SmazCinnost(selectedNodeSmazat);
                            ganttChart.GridDefdata.Refresh();
                            ganttChart.GanttGridControl.SelectedItem = selectedNodeSmazat.Parent;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Smazat lze pouze milník nebo činnost.", "ASPE",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Changes the schedule phase (0 is plan, 1 is realization, as the callers use them).
        /// Unsaved edits are saved first and then the chart is reloaded in the new phase.
        /// </summary>
        void ZmenaFaze(byte faze)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Settings are saved and the check runs only when the chart reports changes. An
            // unchanged chart goes straight to the phase change.
            if (ganttChart.JeZmena())
            {
                SaveGanttSetting();
                // When the check or the save fails, the phase is not changed and nothing is
                // reloaded, so the unsaved edits stay in the chart.
                if (!KontrolaPredUlozenim(false))
                {
                    Mouse.OverrideCursor = null;
                    return;
                }
            }

            // The phase is stored on the server under varianta.KodRStrom alone, whereas the
            // display type call below also passes kodVarianty.
            modulHarmonogram.Set_HGM_Faze(varianta.KodRStrom, faze);

            // A reload is needed because the server decides what the chart shows in the new phase.
            NactiDataProGantt();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the export dialog for the current variant with the harmonogram-to-variant
        /// transformation. The xc4 flag is passed through, and the name prefix is today's date as
        /// year, month and day digits followed by an underscore.
        /// </summary>
        void exportHGM(bool xc4)
        {
            Rozpocet.HromadneAkce.frmExp_v8 frm = new Rozpocet.HromadneAkce.frmExp_v8();
            frm.Init(varianta, null, xc4, false, false, AspeSdilene.Enums.Transformace.HarmonogramNaVarianta, DateTime.Now.ToString("yyyyMMdd_"), false);
            frm.ShowDialog();
        }

        void nastavHGM()
        {
            // The dialog receives the current and default settings, the module object and the
            // variant code. Nothing is applied unless it closes with DialogResult true.
            WinNastaveniHarm win = new WinNastaveniHarm(ganttChart.Nastaveni, ganttChart.Vychozi, modulHarmonogram, kodVarianty);
            win.ShowDialog();
            if (win.DialogResult == true)
            {
                // Only the colours from the saved settings are applied to the chart, followed by a
                // canvas repaint.
                ganttChart.NastavGanttBarvy(win.NastaveniUloz, null);
                ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
            }
        }

        /// <summary>
        /// Changes the level the schedule is displayed at. This is allowed only in the plan phase;
        /// any other phase shows a stop message and returns.
        /// </summary>
        void NastavTypZobrazeni(WpfAspeControls.GanttChart.TypZobrazeniGantt typZobrazeni)
        {
            if (ganttChart.FazeHGM != 0)
            {
                System.Windows.Forms.MessageBox.Show("Ve stavu realizace \"As built\" nelze měnit úroveň zobrazení.", "ASPE",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The warning is assembled from the transition. Moving from object/part to part only,
            // or down to part/item, lists which levels lose their dates, links and milestones.
            // Every other transition gets only the closing save question.
            string strMessage = "";
            //ostrej dotaz pokud je to ze SO na CD
            if (ganttChart.TypZobrazeniGantt == TypZobrazeniGantt.ObjektStavebniDil &&
                typZobrazeni == TypZobrazeniGantt.StavebniDil)
            {
                strMessage += "Přepnutím na toto zobrazení budou ztraceny všechny údaje o zahájení, dokončení, "
                    + "případných vazbách a milnících na úrovni stavebních dílů.  \n";
            }

            // Example: ObjectStavebniDil to StavebniDilPolozka warns about data at both object and
            // part levels.
            if (ganttChart.TypZobrazeniGantt == TypZobrazeniGantt.ObjektStavebniDil &&
                typZobrazeni == TypZobrazeniGantt.StavebniDilPolozka)
            {
                strMessage += "Přepnutím na toto zobrazení budou ztraceny všechny údaje o zahájení, dokončení, "
                    + "případných vazbách a milnících na úrovni objektů a stavebních dílů.  \n";
            }

            if (ganttChart.TypZobrazeniGantt == TypZobrazeniGantt.StavebniDil &&
                typZobrazeni == TypZobrazeniGantt.StavebniDilPolozka)
            {
                strMessage += "Přepnutím na toto zobrazení budou ztraceny všechny údaje o zahájení, dokončení, "
                    + "případných vazbách a milnících na úrovni objektů.  \n";
            }

            strMessage += "Rozpracovaná data budou uložena. Pokračovat?";

            if (System.Windows.Forms.MessageBox.Show(strMessage, "ASPE", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The check must pass before the server is asked to change the type. A declined
                // prompt or a failed check leaves everything as it is.
                if (KontrolaPredUlozenim(false))
                {
                    // try/finally resets the cursor even if the server call or the reload throws.
                    // The cursor is set only after the check has passed.
                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        modulHarmonogram.Set_HGM_TypZobrazeni(varianta.KodRStrom, kodVarianty, (byte)typZobrazeni);
                        NactiDataProGantt();
                    }
                    finally
                    {
                        Mouse.OverrideCursor = null;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the financial plan comparison data for the chart after the user picks a saved
        /// version. If there are no versions or the dialog is cancelled, the comparison toggle is
        /// switched back off.
        /// </summary>
        void zobrazPorovnaniFinPlan()
        {
            List<HGMFinPlanVerze> seznamVerziFinPlanu =
                modulHarmonogram.VratSeznamVerziFinPlanu(kodVarianty);
            if (seznamVerziFinPlanu != null && seznamVerziFinPlanu.Count > 0)
            {
                WpfAspeControls.GanttChart.Detail.SeznamVerzeFinPlan win = new WpfAspeControls.GanttChart.Detail.SeznamVerzeFinPlan(false);
                try
                {
                    // The owner is set to the process main window handle so the WPF dialog belongs
                    // to the main window. If this fails the error is swallowed and the dialog
                    // opens without an owner.
                    new System.Windows.Interop.WindowInteropHelper(win).Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                }
                catch
                { }
                win.Init(seznamVerziFinPlanu);
                win.ShowDialog();
                if (win.DialogResult == true)
                {
                    List<HGMFinPlanData> seznamData = modulHarmonogram.VratDataFinPlanu(win.SelectedKodFinPlan);
                    // Rows are indexed by KodRstrom and the first row for a key wins. Example: two
                    // rows with KodRstrom 5 keep only the first.
                    Dictionary<int, HGMFinPlanData> seznamHODPorovnani = new Dictionary<int, HGMFinPlanData>();
                    foreach (HGMFinPlanData planData in seznamData)
                    {
                        if (!seznamHODPorovnani.ContainsKey(planData.KodRstrom))
                        {
                            seznamHODPorovnani.Add(planData.KodRstrom, planData);
                        }
                    }
                    ganttChart.PorovnaniFinPlanuData = seznamHODPorovnani;
                }
                else
                {
                    menuButtonPorovFinPlan.Checked = false;
                    ganttChart.ZobrazPorovnaniFinPlan = menuButtonPorovFinPlan.Checked;
                }
            }
            else
            {
                menuButtonPorovFinPlan.Checked = false;
                ganttChart.ZobrazPorovnaniFinPlan = menuButtonPorovFinPlan.Checked;
                System.Windows.Forms.MessageBox.Show("Varianta nemá uložené verze finančního plánu.", "Aspe",
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs the import dialog on the root node. WBS change handlers and the grid's Gantt and
        /// backup tracking are suspended while it runs, so imported edits do not trigger them.
        /// </summary>
        void importHGM(bool jeToXc4)
        {
            Node.OnWBSChanging -= NewNode1_OnWBSChanging;
            Node.OnWBSChanged -= NewNode1_OnWBSChanged;
            // The dialog works on the root node Source[0] and is given the grid's MinID. An empty
            // Source would throw here.
            WinImportHarm win = new WinImportHarm(ganttChart.GridDefdata.Source[0], ganttChart.GridDefdata.MinID);
            // The dialog calls back into this control to save with a version and to convert XC4
            // files (see Imp_HGMImportTransform).
            win.HGMSaveGanttAndSaveVersion += Imp_HGMSaveGanttAndSaveVersion;
            win.HGMImportTransform += Imp_HGMImportTransform;
            if (jeToXc4)
            {
                win.Title = "Import harmonogramu XC4";
            }
            // The root node raises changing and changed notifications for the import before
            // tracking is stopped.
            ganttChart.GridDefdata.Source[0].RaisePropertyChanging("importHGM");
            ganttChart.GridDefdata.Source[0].RaisePropertyChanged("importHGM");
            ganttChart.GridDefdata.StopGant();
            ganttChart.GridDefdata.StopBackUp();
            win.ShowDialog();
            // Success needs both a valid import and the finish button; anything else takes the
            // restore path.
            if (win.ImportOK && win.finishClick)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The interruption catalogue is taken from the dialog unless the import covered
                // only the financial plan.
                if (!win.PouzeFinPlan)
                {
                    ganttChart.CiselnikPreruseni = win.CiselnikPreruseni;
                }
                // The result of the check is not tested here; the settings save and the reload
                // follow either way.
                KontrolaPredUlozenim(false);
                SaveGanttSetting();
                // The update date is set only when the import was not limited to the financial
                // plan and the dialog supplied a date.
                if (!win.ImpJenFinPlan && win.DatumAktualizace.HasValue)
                {
                    SetDatumAktualizace(win.DatumAktualizace);
                }
                NactiDataProGantt();
                Mouse.OverrideCursor = null;
            }
            else
            {
                //pokud byla importovana spatna data, musim vratit zpet gant. tabulku
                if (ganttChart.BackUpData.Count > 0)
                {
                    ganttChart.GridDefdata.BackUp();
                    ganttChart.GridDefdata.BackUpDataRedo.Clear();
                }
                if (win.Error)
                {
                    // The error text is built from a resource format string filled with the log
                    // folder joined with the dialog's message.
                    System.Windows.Forms.MessageBox.Show(string.Format(
                        StringResource.GetString("strErrorImport"), 
                        AspeSdilene.Tools.CestaProUkladaniLogu + "\\" + win.Message),
                        "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                // Gantt tracking and the WBS handlers are restored only on this branch.
                ganttChart.GridDefdata.StartGant();
                Node.OnWBSChanging += NewNode1_OnWBSChanging;
                Node.OnWBSChanged += NewNode1_OnWBSChanged;
            }
        }

        /// <summary>
        /// Converts an XC4 file for the import dialog. The file is read through zazipuj, sent to
        /// the server, and the returned bytes are written to a temp file whose path goes back in
        /// the event args.
        /// </summary>
        void Imp_HGMImportTransform(object sender, WinImportHarm.HGMImportTransformEventArgs e)
        {
            using (FileStream fs = new FileStream(e.FileName, FileMode.Open))
            {
                using (MemoryStream ms = zazipuj(fs, "file"))
                {
                    byte[] xml = new byte[ms.Length];
                    // The stream is rewound before reading so the copy starts at byte 0 whatever
                    // position zazipuj left it at. A MemoryStream fills the whole buffer in a
                    // single Read.
                    ms.Seek(0, SeekOrigin.Begin);
                    ms.Read(xml, 0, xml.Length);
                    fs.Close();
                    ms.Close();
                    string chyba;
                    byte[] outXml = modulHarmonogram.GetXMLFromXC4(xml, out chyba);
                    // A null result means the server rejected the file. The exception, which
                    // carries the server's error text, propagates to the dialog that raised the
                    // event.
                    if (outXml == null)
                    {
                        throw new Exception(string.Format(Resource.VratString("modulHGM", "strImportError"), chyba));
                    }
                    else
                    {
                        // GetTempFileName already creates an empty file; FileMode.Create
                        // overwrites it with the odzipuj output.
                        string tempFile = Path.GetTempFileName();
                        using (FileStream ms2 = new FileStream(tempFile, FileMode.Create))
                        {
                            odzipuj(outXml, ms2);
                        }
                        e.OutFileFullPath = tempFile;
                    }
                }
            }
        }
    }
}
