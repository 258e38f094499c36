/*
 * Handlers in this part of the module control follow edits made in the Gantt chart. Changes to
 * requirement nodes, activity nodes and interruptions are sorted into the pending-change
 * collections that the class shares, and are mirrored into PotrebyData and the chart's
 * interruption code list. Two helpers roll monthly planned prices up the node tree and regroup
 * them by month end. Two other helpers expand date ranges and date patterns into lists of days.
 * When the module stops, StopModul asks whether to save the pending changes or discard them, then
 * stores the chart layout. A context-menu handler adds a single interruption to a node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AspeClient;
using AspeClient.Tools;
using AspeServer.Interface.SharedDTO;
using C1.Win.C1Command;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Xml.Serialization;
using Microsoft.Win32;
using WpfAspeControls.ModulTechnologickyModel;
using WpfAspeControls.ModulTechnologickyModel.DataClasses;
using WpfAspeControls.GanttChart;
using System.Xml.Linq;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Windows.Controls;

namespace modulTechnologickyModel
{
    public partial class modulTechModelControl : AspeControl, IAspeModul
    {
        /// <summary>
        /// Replaces the code-list entry whose Kod matches the termination's KodCiselnik with an
        /// edited copy, marked Zmeneno. If no entry matches, nothing changes. The termination must
        /// not be null.
        /// </summary>
        private void updatePreruseni(Termination t)
        {
            // SingleOrDefault throws if two entries share the same Kod, so codes in the list must
            // be unique.
            var pr = ganttChart.CiselnikPreruseni.SingleOrDefault(X => X.Kod.Equals(t.KodCiselnik));
            if (pr != null)
            {
                var newPr = pr.Copy();
                ganttChart.CiselnikPreruseni.Remove(pr);
                // The duration counts both end days: a termination from the 3rd to the 5th gives 2
                // + 1 = 3 days. Only whole days of the difference count.
                newPr.Trvani = (t.End - t.Start).Days + 1;
                newPr.Nazev = t.Nazev;
                newPr.Den = t.Start.Day;
                newPr.Mesic = t.Start.Month;
                newPr.Rok = t.Start.Year;
                // Typ is true for every interruption type except Scitat_Dny.
                newPr.Typ = t.Typ != Typ_Preruseni.Scitat_Dny;
                newPr.Znacka = t.Znacka;
                newPr.Zmeneno = true;

                ganttChart.CiselnikPreruseni.Add(newPr);
            }

        }

        /// <summary>
        /// Rebuilds a parent node's monthly OC and NC price dictionaries as the sum of its
        /// children's dictionaries. A node without children keeps its dictionaries as they are.
        /// </summary>
        private void countNcOc(Node node)
        {
            if (node.HasChildren)
            {
                foreach (var child in node.Childs)
                {
                    if (child.TypUzlu == TYP_UZLU.Rozpisova_polozka)
                    {
                        // Children of type Rozpisova_polozka are totalled first, so their own
                        // dictionaries are current before they are added in here. Other children
                        // contribute whatever dictionaries they already hold.
                        countNcOc(child);
                    }
                }
                // The node's totals start again from empty, so calling this twice does not
                // double-count.
                node.MonthPriceOC = new Dictionary<DateTime, decimal>();
                node.MonthPriceNC = new Dictionary<DateTime, decimal>();
                foreach (var child in node.Childs)
                {
                    // A child with no dictionary yet gets an empty one and adds nothing.
                    if (child.MonthPriceOC == null)
                        child.MonthPriceOC = new Dictionary<DateTime, decimal>();
                    if (child.MonthPriceNC == null)
                        child.MonthPriceNC = new Dictionary<DateTime, decimal>();
                    foreach (var date in child.MonthPriceOC)
                    {
                        if (node.MonthPriceOC.Keys.Contains(date.Key))
                            node.MonthPriceOC[date.Key] += date.Value;
                        else
                            node.MonthPriceOC.Add(date.Key, date.Value);
                    }
                    // Regrouping runs after each child. Keys already set to a month end or to
                    // node.End map back to themselves, so repeating it does not change the totals.
                    node.MonthPriceOC = getNewPrice(node.End, node.MonthPriceOC);

                    foreach (var date in child.MonthPriceNC)
                    {
                        if (node.MonthPriceNC.Keys.Contains(date.Key))
                            node.MonthPriceNC[date.Key] += date.Value;
                        else
                            node.MonthPriceNC.Add(date.Key, date.Value);
                    }
                    node.MonthPriceNC = getNewPrice(node.End, node.MonthPriceNC);
                }
            }
        }
        /// <summary>
        /// Sums the amounts per calendar month and keys each sum to that month's last day. Any
        /// month-end date later than dokonceni is moved to dokonceni. For example, 100 and 50 on
        /// two days of one month become 150 on that month's last day. If dokonceni falls mid-month,
        /// that sum is keyed to dokonceni instead.
        /// </summary>
        Dictionary<DateTime, decimal> getNewPrice(DateTime dokonceni, Dictionary<DateTime, decimal> dic)
        {
            Dictionary<DateTime, decimal> dictionary = new Dictionary<DateTime, decimal>();
            Dictionary<Tuple<int, int>, decimal> d2 = new Dictionary<Tuple<int, int>, decimal>();
            foreach (var m_oc in dic)
            {
                // Amounts are grouped by a (year, month) key, so days of the same month end up in
                // one bucket.
                if (d2.Keys.Any(X => X.Item1 == m_oc.Key.Year && X.Item2 == m_oc.Key.Month))
                    d2[d2.Keys.SingleOrDefault(X => X.Item1 == m_oc.Key.Year && X.Item2 == m_oc.Key.Month)] += m_oc.Value;
                else
                    d2.Add(new Tuple<int, int>(m_oc.Key.Year, m_oc.Key.Month), m_oc.Value);
            }
            foreach (var item2 in d2)
            {
                DateTime time2 = new DateTime(item2.Key.Item1, item2.Key.Item2, DateTime.DaysInMonth(item2.Key.Item1, item2.Key.Item2));
                // Every month that ends after completion moves to the same key, dokonceni.
                if (time2 > dokonceni)
                    time2 = dokonceni;
                // Several months moved to dokonceni land on one key, so their sums are added
                // together rather than added twice as separate entries.
                if (!dictionary.ContainsKey(time2))
                    dictionary.Add(time2, 0m);
                dictionary[time2] = dictionary[time2] + item2.Value;
            }
            return dictionary;
        }

        /// <summary>
        /// Any property change of a termination resynchronises its code-list entry. The sender is
        /// expected to be a Termination.
        /// </summary>
        void preruseni_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            updatePreruseni(sender as Termination);
        }

        /// <summary>
        /// Change handler for requirement nodes. It records which nodes must be saved and copies
        /// edited values into the matching PotrebyData entry.
        /// </summary>
        void nodePot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "End" || e.PropertyName == "Znacka" || e.PropertyName == "Start" || e.PropertyName == "TypPozice" ||
                e.PropertyName == "Pozice" || e.PropertyName == "Nazev" || e.PropertyName == "Hotovo" || e.PropertyName == "Index")
            {
                // A negative Kod marks a node that is not yet stored, so it is kept apart from
                // changed stored nodes. Removing a node and adding it again keeps a single entry
                // per node.
                if ((sender as Node).Kod < 0)
                {
                    if (!noveUzlyPotreby.Contains(sender as Node))
                        noveUzlyPotreby.Add(sender as Node);
                    else
                    {
                        noveUzlyPotreby.Remove(sender as Node);
                        noveUzlyPotreby.Add(sender as Node);
                    }
                }
                else
                {
                    if (!zmeneneUzlyPotreby.Contains(sender as Node))
                        zmeneneUzlyPotreby.Add(sender as Node);
                    else
                    {
                        zmeneneUzlyPotreby.Remove(sender as Node);
                        zmeneneUzlyPotreby.Add(sender as Node);
                    }
                }
                // Only some edited values are copied into an existing data entry. A Start or End
                // change updates both Zahajeni and Delka, because either one changes the duration.
                if (PotrebyData.Any(rd => rd.Kod == (sender as Node).Kod))
                {
                    if (e.PropertyName == "End" || e.PropertyName == "Start")
                    {
                        PotrebyData.First(re => re.Kod == (sender as Node).Kod).Zahajeni = (sender as Node).Start;
                        PotrebyData.First(rf => rf.Kod == (sender as Node).Kod).Delka = (sender as Node).Duration;
                    }
                    if (e.PropertyName == "Znacka")
                        PotrebyData.First(rg => rg.Kod == (sender as Node).Kod).Znacka = (sender as Node).Znacka;
                    if (e.PropertyName == "TypPozice")
                        PotrebyData.First(rh => rh.Kod == (sender as Node).Kod).Absolutni = (sender as Node).TypPozice;
                }

                // Keeps only the latest Start for each Kod. A second move of the same node
                // replaces the earlier value.
                if (e.PropertyName == "Start")
                {
                    if (!kodyZmenenychPotrebProFPPosun.ContainsKey((sender as Node).Kod))
                        kodyZmenenychPotrebProFPPosun.Add((sender as Node).Kod, (sender as Node).Start);
                    else
                    {
                        kodyZmenenychPotrebProFPPosun.Remove((sender as Node).Kod);
                        kodyZmenenychPotrebProFPPosun.Add((sender as Node).Kod, (sender as Node).Start);
                    }
                }
            }
            else if (e.PropertyName == "AddDependencis")
            {
                if (!zmeneneUzlyVazbyPotreby.Contains(sender as Node))
                    zmeneneUzlyVazbyPotreby.Add(sender as Node);
                else
                {
                    zmeneneUzlyVazbyPotreby.Remove(sender as Node);
                    zmeneneUzlyVazbyPotreby.Add(sender as Node);
                }
            }
            else if (e.PropertyName == "NC")//z potreby
            {
                // The NC total is recalculated starting from the parent of the node that changed.
                prepocitejCenyNC((sender as Node).Parent);

                if (!zmeneneUzlyPotreby.Contains(sender as Node))
                    zmeneneUzlyPotreby.Add(sender as Node);
                else
                {
                    zmeneneUzlyPotreby.Remove(sender as Node);
                    zmeneneUzlyPotreby.Add(sender as Node);
                }

                // With no data entry for this Kod yet, one is built from the stored DTO. The DTO's
                // schedule fields are first overwritten with the node's current values, so the
                // entry matches the chart and not the stored state.
                if (!PotrebyData.Any(ri => ri.Kod == (sender as Node).Kod))
                {
                    PotrebaTM_Det_Dto data = var.VratPotrebuTM((sender as Node).Kod);
                    data.Delka = (sender as Node).Duration;
                    data.Zahajeni = (sender as Node).Start;
                    data.Absolutni = (sender as Node).TypPozice;
                    data.Procent_Hotovo = (sender as Node).Hotovo;
                    data.Index = (sender as Node).Index.ToString();

                    // The WinNovaPotreba window is constructed but never shown here. Its
                    // DataContext supplies the PotrebaDataClass that is put into PotrebyData.
                    // ZGanttu stays true while it is set up and is reset afterwards.
                    WinNovaPotreba wpot = new WinNovaPotreba(var, (sender as Node).Kod, data, sender as Node);
                    wpot.MinOdstupChanged = wpot.MinOdstupChanged + Item_MinOdstupChanged;
                    wpot.ZGanttu = true;
                    wpot.Terminations = (sender as Node).Terminations;
                    wpot.Dependencies = (sender as Node).Dependencis;
                    wpot.PKV = (sender as Node).PKV;

                    PotrebaDataClass DC = ((System.Windows.FrameworkElement)wpot).DataContext as PotrebaDataClass;
                    // NC must have a value at this point, or reading Value throws.
                    DC.NC_Plan = (sender as Node).NC.Value;
                    // Any entry with the same Kod is replaced, so PotrebyData holds at most one
                    // entry per Kod.
                    if (PotrebyData.Any(rk => rk.Kod == (sender as Node).Kod))
                    {
                        PotrebyData.Remove(PotrebyData.First(rl => rl.Kod == (sender as Node).Kod));
                        PotrebyData.Add(DC);
                    }
                    else
                        PotrebyData.Add(DC);

                    wpot.ZGanttu = false;
                }
                else
                {
                    // If the entry already exists, only the planned NC is updated.
                    PotrebyData.First(rj => rj.Kod == (sender as Node).Kod).NC_Plan = (sender as Node).NC.Value;
                }
            }
        }

        /// <summary>
        /// Change handler for activity nodes. It sorts changes into the activity, dependency and
        /// Hotovo collections and starts price recalculation.
        /// </summary>
        void nodeN_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While nacitam is set, changes raised during loading are ignored and are not tracked
            // as edits.
            if (nacitam)
                return;

            if (e.PropertyName == "End" || e.PropertyName == "Znacka" || e.PropertyName == "Start" || e.PropertyName == "TypPozice" || e.PropertyName == "Pozice" || e.PropertyName == "Hotovo" || e.PropertyName == "Proc_Prostaveno")
            {
                if (!zmeneneUzlyCinnosti.Contains(sender as Node))
                    zmeneneUzlyCinnosti.Add(sender as Node);
                else
                {
                    zmeneneUzlyCinnosti.Remove(sender as Node);
                    zmeneneUzlyCinnosti.Add(sender as Node);
                }

                // A Hotovo change on a leaf is also listed separately, but only when
                // TypZobrazovanaUroven is 1. There is no duplicate check here, so each such change
                // adds another entry.
                if (e.PropertyName == "Hotovo" && !(sender as Node).HasChildren && Settings.TypZobrazovanaUroven == 1)
                {
                    zmeneneUzlyCinnostiHotovo.Add(sender as Node);
                }
            }
            else if (e.PropertyName == "AddDependencis")
            {
                if (!zmeneneUzlyVazby.Contains(sender as Node))
                    zmeneneUzlyVazby.Add(sender as Node);
                else
                {
                    zmeneneUzlyVazby.Remove(sender as Node);
                    zmeneneUzlyVazby.Add(sender as Node);
                }
            }
            else if (e.PropertyName == "Price")
            {
                // A Price change recalculates OC, and an NC change recalculates NC, both starting
                // from the node's parent.
                prepocitejCenyOC((sender as Node).Parent);

                if (!zmeneneUzlyCinnosti.Contains(sender as Node))
                    zmeneneUzlyCinnosti.Add(sender as Node);
                else
                {
                    zmeneneUzlyCinnosti.Remove(sender as Node);
                    zmeneneUzlyCinnosti.Add(sender as Node);
                }
            }
            else if (e.PropertyName == "NC")//z cinnosti
            {
                prepocitejCenyNC((sender as Node).Parent);

                if (!zmeneneUzlyCinnosti.Contains(sender as Node))
                    zmeneneUzlyCinnosti.Add(sender as Node);
                else
                {
                    zmeneneUzlyCinnosti.Remove(sender as Node);
                    zmeneneUzlyCinnosti.Add(sender as Node);
                }
            }
            else if (e.PropertyName == "delNode")
            {
                Node no = sender as Node;
                // Deleting a node that was never stored drops it from the pending collections, so
                // nothing is sent for it. The check matches by Kod, but removal uses the node
                // instance. Stored nodes are left unchanged here.
                if (no.Kod < 0)//novy nic by nemel delat
                {
                    if (zmeneneUzlyCinnosti.Any(X => X.Kod == no.Kod))
                        zmeneneUzlyCinnosti.Remove(no);
                    if (zmeneneUzlyPotreby.Any(X => X.Kod == no.Kod))
                        zmeneneUzlyPotreby.Remove(no);
                    if (zmeneneUzlyVazby.Any(X => X.Kod == no.Kod))
                        zmeneneUzlyVazby.Remove(no);
                    if (zmeneneUzlyVazbyPotreby.Any(X => X.Kod == no.Kod))
                        zmeneneUzlyVazbyPotreby.Remove(no);
                }
            }
        }

        /// <summary>
        /// Picks days from dny that match a date pattern and returns each match followed by lenght
        /// - 1 further days. The list may contain duplicates. The do-while always adds at least the
        /// matched day.
        /// </summary>
        ArrayList vratDnyVRozmezi(int day, int month, int year, int weekday, int lenght, ArrayList dny, DateTime odD, DateTime doD)
        {
            ArrayList list = new ArrayList();
            // The date rule applies when any of day, month or year is non-zero. A year narrows the
            // year range to that year. A month replaces the lower month bound only.
            if (day != 0 || month != 0 || year != 0)
            {
                int d;
                int yod = odD.Year;
                int ydo = doD.Year;
                int mod = odD.Month;
                int mdo = doD.Month;
                if (year != 0)
                {
                    yod = ydo = year;
                    d = 1;
                }
                else
                    d = 0;
                if (month != 0)
                {
                    mod = month;
                    d = 1;
                }
                // Only day decides the day of month: d becomes day, or 1 if day is 0. The values
                // set earlier are overwritten. For example, day 15 and lenght 3 turn each matching
                // 15th into the 15th, 16th and 17th.
                if (day != 0)
                {
                    d = day;
                }
                else
                    d = 1;
                foreach (DateTime item in dny)
                {
                    if (item.Year >= yod && item.Year <= ydo && item.Month >= mod && item.Month <= mdo && item.Day == d)
                    {
                        int j = 0;
                        DateTime rozp = item;
                        do
                        {
                            list.Add(rozp);
                            rozp = rozp.AddDays(1);
                            j++;
                        } while (j < lenght);
                    }
                }
            }
            // The weekday rule is applied on top of the date rule. Weekday 0 turns it off, so with
            // DayOfWeek numbering only Monday (1) to Saturday (6) can be chosen. Days added after
            // a match can lie outside dny and past doD.
            if (weekday != 0)
            {
                foreach (DateTime item in dny)
                {
                    if ((int)item.DayOfWeek == weekday)
                    {
                        int j = 0;
                        DateTime rozp = item;
                        do
                        {
                            list.Add(rozp);
                            rozp = rozp.AddDays(1);
                            j++;
                        } while (j < lenght);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Lists every day from odD up to but not including doD. For example, the 1st to the 4th
        /// gives the 1st, 2nd and 3rd. The do-while puts odD in the list even when odD is not
        /// before doD.
        /// </summary>
        ArrayList vratDateTimeVRozmezi(DateTime odD, DateTime doD)
        {
            ArrayList vse = new ArrayList();
            DateTime rozp = odD;
            do
            {
                vse.Add(rozp);
                rozp = rozp.AddDays(1);
            } while (rozp < doD);
            return vse;
        }

        /// <summary>
        /// Shuts the module down. It resets shared display state, saves the Gantt settings,
        /// unregisters handlers, then deals with unsaved chart and financial plan changes before
        /// storing the layout.
        /// </summary>
        public void StopModul()
        {
            AspeServer.Interface.SharedDTO.TM_FP_zobrazeni.TypZobrazeniFP = TypZobrazeniFP.Zadne;
            VerzeTM = null;
            KRStromOrigin = -1;

            SaveGanttSetting();

            UnRegistraceHandleru();

            // Requirements with a negative Kod in PotrebyData count as unsaved, as do queued
            // deletions.
            if (zmeneneUzlyCinnosti.Count > 0 || zmeneneUzlyPotreby.Count > 0 || zmeneneUzlyVazby.Count > 0
                || PotrebyData.Where(ko => ko.Kod < 0).Count() > 0 || cinnostiSmaz.Count > 0 || potrebySmaz.Count > 0 || zmeneneUzlyVazbyPotreby.Count > 0)
            {
                if (MessageBox.Show("Přejete si uložit ganttův diagram?", "Aspe", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    UlozGantt();
                }
                else
                {
                    // Answering No discards the listed pending collections and the delete queues.
                    zmeneneUzlyCinnosti.Clear();
                    zmeneneUzlyCinnostiHotovo.Clear();
                    zmeneneUzlyPotreby.Clear();
                    zmeneneUzlyVazby.Clear();
                    zmeneneUzlyVazbyPotreby.Clear();
                    uzlyCinnosti.Clear();
                    cinnostiSmaz.Clear();
                    potrebySmaz.Clear();
                }
            }

            // The chart is stopped after the save decision, so UlozGantt still runs against a live
            // chart.
            ganttChart.StopGantt();

            if (_saveRequired)
            {
                // Both No and Cancel skip saving the financial plan. The flag is cleared either
                // way and the shutdown goes on.
                if (System.Windows.MessageBox.Show("Finanční plán změněn, chcete uložit data?", AspeClient.StringResource.GetString("strASPE"), System.Windows.MessageBoxButton.YesNoCancel) == System.Windows.MessageBoxResult.Yes)
                {
                    UlozFP();
                }
                _saveRequired = false;
            }
            // The grid width and column layout are saved on every stop, whatever was answered
            // above.
            Konfigurace.ZapisKonfiguraci(ganttGlobalSettingFile, new GanttSettingGlobal()
            {
                GanttChartWidth = ganttChart.VratSirkuGridu(),
            }, true);
            this.ganttChart.UlozNastaveniSloupcuGridu(ganttColumnSettingFile);

            // The list page is sent its unload handler with null arguments, and the drawing
            // protocol is saved, only if those parts were created.
            if (seznam != null)
                seznam.modulTechModelMainPage_Unloaded(null, null);
            if (cerpani != null)
                cerpani.UlozProtokol ();

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds and shows the context menu for the node under the pointer at the chart point that
        /// was clicked.
        /// </summary>
        private void GanttChart_GanttContextMenuOpening(object sender, WpfAspeControls.GanttChart.Gantt.GanttContextMenuOpeningEventArgs e)
        {
            Node node = e.Item as Node;

            VytvorAZobrazContextMenu(e.ContextMenu, node, e.GanttPoint);
        }

        #region context menu
             
        /// <summary>
        /// Adds a one-time technological pause to a node. The node comes either from the Tag of the
        /// clicked menu item or from the event source itself. Both paths run the same steps.
        /// </summary>
        void NewTerm_pauza_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (e.Source is MenuItem)
            {
                if ((e.Source as MenuItem).Tag != null)
                {
                    Node callNoud = (e.Source as MenuItem).Tag as Node;
                    WinNovePreruseni newPreruseni = new WinNovePreruseni(var, callNoud.Kod, true, callNoud.Start);
                    newPreruseni.Title = @"Nové jednorázové přerušení - Technologická pauza";
                    var res = newPreruseni.ShowDialog();
                    if (res.Value)
                    {
                        // The end date counts the first day: a length of 3 starting on the 10th
                        // ends on the 12th. Pre-decrementing MinID gives the new termination an id
                        // below every one handed out before.
                        callNoud.AddTermination(newPreruseni.Znacka, newPreruseni.Nazev, newPreruseni.Zahajeni.Value, newPreruseni.Zahajeni.Value.AddDays(newPreruseni.Delka - 1),
                                                --ganttChart.GridDefdata.MinID, Typ_Preruseni.Jendotlive);
                        
                        // Any listed node with this Kod is replaced by this instance, keeping one
                        // entry per Kod. Single throws if two entries already share the Kod.
                        if (zmeneneUzlyCinnosti.Any(X => X.Kod == callNoud.Kod))
                            zmeneneUzlyCinnosti.Remove(zmeneneUzlyCinnosti.Single(X => X.Kod == callNoud.Kod));

                        zmeneneUzlyCinnosti.Add(callNoud);

                        // The grid data is refreshed and the chart redrawn so the new pause shows
                        // at once.
                        ganttChart.GridDefdata.Refresh();
                        ganttChart.InvalidateVisual();
                    }
                }
            }
            else if (e.Source is Node)
            {
                // Same steps as the menu-item path, for when the node itself is the event source.
                Node callNoud = e.Source as Node;
                WinNovePreruseni newPreruseni = new WinNovePreruseni(var, callNoud.Kod, true, callNoud.Start);
                newPreruseni.Title = @"Nové jednorázové přerušení - Technologická pauza";
                var res = newPreruseni.ShowDialog();
                if (res.Value)
                {
                    callNoud.AddTermination(newPreruseni.Znacka, newPreruseni.Nazev, newPreruseni.Zahajeni.Value, newPreruseni.Zahajeni.Value.AddDays(newPreruseni.Delka - 1),
                                           --ganttChart.GridDefdata.MinID, Typ_Preruseni.Jendotlive);
                    
                    if (zmeneneUzlyCinnosti.Any(X => X.Kod == callNoud.Kod))
                        zmeneneUzlyCinnosti.Remove(zmeneneUzlyCinnosti.Single(X => X.Kod == callNoud.Kod));

                    zmeneneUzlyCinnosti.Add(callNoud);

                    ganttChart.GridDefdata.Refresh();
                    ganttChart.InvalidateVisual();
                }
            }
        }

        #endregion

    
    }
}
