/*
 * Handles the context-menu command for a Gantt chart node. If the node has exactly one
 * interruption, that interruption is removed directly; otherwise the modal detail dialog
 * WinNovaCinnost opens and its results are merged back. How the dialog is built depends on the
 * node type (NORMAL or MILNIK), whether the node already has a code (Kod > 0), and whether its
 * first child is a POTREBA node. After the dialog returns true, deleted interruptions and links go
 * to delPreruseniCinnosti and pridejSmazaneVazby. Edited values are copied onto the node, the
 * whole chart tree, the interruption catalogue and the shared PotrebyData list, and some branches
 * queue the node in zmeneneUzlyCinnosti or zmeneneUzlyPotreby for a later save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms.Integration;
using C1.Win.C1Command;
using WpfAspeControls.GanttChart;
using Aspose.Cells;
using WpfAspeControls;
using AspeClient.Tools;
using System.Data;
using WpfAspeControls.ModulTechnologickyModel;
using WpfAspeControls.ModulTechnologickyModel.DataClasses;
using AspeClient;
using AspeSdilene.Enums;
using System.Xml.Linq;
using AspeServer.Interface.SharedDTO;
using AspeServer.Interface;
using System.Windows.Threading;

namespace modulTechnologickyModel
{
	/// <summary>
	/// Interakční logika pro modulTechnologickyModel.xaml
	/// </summary>
	public partial class modulTechModelControl : AspeControl, IAspeModul
	{
        #region Action buttons

        /// <summary>
        /// Works only when the event source is a MenuItem whose Tag holds the clicked Node. Any
        /// other source, or a null Tag, does nothing. Node types other than NORMAL and MILNIK fall
        /// through every branch untouched.
        /// </summary>
        private void DelPrer_Click(object sender, RoutedEventArgs e)
        {
            if (e.Source is MenuItem && (e.Source as MenuItem).Tag != null)
            {
                var callNoud = (e.Source as MenuItem).Tag as Node;
                // With exactly one interruption, no dialog opens: the click removes it outright. A
                // null list or any other count goes on to the dialog branches below.
                if (callNoud.Terminations != null && callNoud.Terminations.Count == 1)  // pokud se snazíš přerušení smazat
                {
                    // Passes the node code and the codes of all its interruptions (here a single
                    // one) so the deletion is stored separately from the delay save.
                    delPreruseniCinnosti(callNoud.Kod, callNoud.Terminations.Select(p => p.Kod).ToList());
                    // The changing/changed pair named "addTermination" brackets the swap to an
                    // empty list, so listeners see the interruption set replaced as a whole.
                    callNoud.RaisePropertyChanging("addTermination");
                    callNoud.Terminations = new List<Termination>();
                    // Assigns Znacka its own value so that whatever the Znacka setter does runs
                    // again after the interruptions are cleared.
                    callNoud.Znacka = callNoud.Znacka;
                    callNoud.RaisePropertyChanged("addTermination");
                    // přidat uzel do seznamu pro uložení post save
                    if (!zmeneneUzlyCinnosti.Contains(callNoud))
                        zmeneneUzlyCinnosti.Add(callNoud);
                    else
                    {
                        // An already queued node is removed and appended again, which moves it to
                        // the end. The list therefore holds each node once, in order of its last
                        // change.
                        zmeneneUzlyCinnosti.Remove(callNoud);
                        zmeneneUzlyCinnosti.Add(callNoud);
                    }
                    // Returns here so the dialog code below never runs for a one-interruption
                    // node.
                    return;
                }
                WinNovaCinnost wnc;
                // NORMAL nodes are handled in three variants: saved with POTREBA children, saved
                // without them (Kod > 0), and not yet saved (Kod <= 0). Each variant returns, so
                // the MILNIK branch is reached only by MILNIK nodes.
                if (callNoud.TypUzlu == TYP_UZLU.NORMAL) // detail pouze na řadu 3 nebo 4
                {
                    // Saved activity whose first child is a POTREBA node. Only this variant
                    // detaches nodeN_PropertyChanged while copying values back.
                    if (callNoud.Childs != null && callNoud.Childs.Count > 0 && callNoud.Childs.First().TypUzlu == TYP_UZLU.POTREBA && callNoud.Kod > 0)
                    {
                        // The dialog is filled from the stored activity that var.VratCinnost
                        // returns for the node code and its parent code (null for a root). The
                        // last argument is false because this is not a milestone.
                        wnc = new WinNovaCinnost(var.VratCinnost(callNoud.Kod, (callNoud.Parent != null) ? callNoud.Parent.Kod : (int?)null, false), var, callNoud);
                        wnc.MinOdstupChanged += Item_MinOdstupChanged;
                        // A node with children cannot be marked done from the dialog.
                        if (callNoud.HasChildren)
                            wnc.SetHotovoEnable(false);

                        // The TbOC box can be edited only when the node has no Polozky. The TbNC
                        // box below can be edited only when it has no Potreby.
                        if (!callNoud.HasPolozky)
                        {
                            wnc.TbOC.IsReadOnly = false;
                            wnc.TbOC.IsEnabled = true;
                        }

                        if (!callNoud.HasPotreby)
                        {
                            wnc.TbNC.IsReadOnly = false;
                            wnc.TbNC.IsEnabled = true;
                        }

                        wnc.zGanttu = true;
                        // BezPotreb is set when Settings.TypZobrazovanaUroven equals 1.
                        wnc.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                        // Hands the dialog a new list holding only the PotrebyData entries whose
                        // Id is in the node's KodPotreby. The shared list itself is not passed.
                        wnc.PotrebyDataNove = new List<PotrebaDataClass>(PotrebyData.Where(p => callNoud.KodPotreby.Contains(p.Id)));
                        int minId;
                        // minId is the smallest Id in PotrebyData, or 0 when the list is empty.
                        // Only a negative minimum is passed on, one lower. Example: Ids {-3, 5, 7}
                        // give minId -3, so wnc.minId becomes -4. Ids {2, 5} leave wnc.minId at
                        // the dialog's own value.
                        if (PotrebyData != null && PotrebyData.Count > 0)
                            minId = PotrebyData.Min(p => p.Id);
                        else
                            minId = 0;
                        if (minId < 0)
                            wnc.minId = minId - 1;
                        wnc.Title = "Detail činnosti";
                        wnc.SetPreruseniSelected();
                        // ShowDialog blocks until the window closes. Everything below runs only
                        // when it returns true, so a cancel leaves the node, the chart and
                        // PotrebyData unchanged.
                        bool? session = wnc.ShowDialog();

                        if (session == true)
                        {
                            // Deleted interruptions are saved here, apart from the delay save,
                            // using the node's own code.
                            if (wnc.AnyDeletedPreruseni)  // save smazaných činností mimo save zpoždění
                            {
                                delPreruseniCinnosti(callNoud.Kod, wnc.SmazanaPreruseni);
                            }
                            if (wnc.AnyDeletedVazby)  // save smazaných činností mimo save zpoždění
                            {
                                // Deleted links are reported against the node's KodRStrom, not its
                                // Kod.
                                pridejSmazaneVazby(callNoud.KodRStrom, wnc.SmazaneVazeb);
                            }
                            if (wnc.PotrebnyRefresh)// zajen se update grid pokud byl smazán nějaký předchůdce
                            {
                                // Detaching nodeN_PropertyChanged keeps the field-by-field copy
                                // below from firing that handler once per property. It is attached
                                // again after the last field.
                                callNoud.PropertyChanged -= nodeN_PropertyChanged;
                                callNoud.Znacka = wnc.uzelVrat.Znacka;
                                callNoud.Nazev = wnc.uzelVrat.Nazev;
                                callNoud.Mnozstvi = wnc.uzelVrat.Mnozstvi;
                                callNoud.KodCiselniky = wnc.uzelVrat.KodCiselniky;
                                callNoud.Start = wnc.uzelVrat.Start;
                                callNoud.End = wnc.uzelVrat.End;
                                callNoud.Price = wnc.uzelVrat.Price;
                                callNoud.NC = wnc.uzelVrat.NC;
                                callNoud.Dependencis = wnc.uzelVrat.Dependencis;
                                callNoud.Terminations = wnc.uzelVrat.Terminations;
                                callNoud.Hotovo = wnc.uzelVrat.Hotovo;
                                callNoud.Prostaveno = wnc.uzelVrat.Prostaveno;
                                callNoud.PropertyChanged += nodeN_PropertyChanged;
                                // Walks every node from the first root of the grid source and
                                // drops dependencies that point at a deleted link code. Only the
                                // first match per code per node is removed.
                                foreach (var pom in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants()) // čištění vazeb pro smazané činnosti
                                {
                                    // This loop variable is an int link code named var. Inside the
                                    // loop it hides the field var used for VratCinnost.
                                    foreach (int var in wnc.SmazaneVazeb)
                                    {
                                        foreach (var item in pom.Dependencis)
                                        {
                                            if (item.Kod == var)
                                            {
                                                pom.Dependencis.Remove(item);
                                                // Leaving the inner loop right after Remove stops
                                                // enumeration of the collection that was just
                                                // changed.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The catalogue entry and the node's interruption are both found by
                            // the start day, month, year and length of the edited interruption.
                            // Since those same values are written back, only Znacka, Nazev and the
                            // interruption's Start/End actually change.
                            if (wnc.ZmenaPreruseni)
                            {
                                foreach (var pr in wnc.UpravenaPreruseni)
                                {
                                    // Skipping entries already flagged Zmeneno means two edited
                                    // interruptions with the same date and length update two
                                    // different catalogue entries. First throws
                                    // InvalidOperationException when nothing matches.
                                    var wncP = ganttChart.CiselnikPreruseni.First(p => !p.Zmeneno && p.Den == pr.Od.Day && p.Mesic == pr.Od.Month && p.Rok == pr.Od.Year && p.Trvani == pr.Delka);
                                    var terP = callNoud.Terminations.First(p => p.Den == pr.Od.Day && p.Mesic == pr.Od.Month && p.Rok == pr.Od.Year && p.Delka == pr.Delka);
                                    // Flags the catalogue entry as changed so a later match in
                                    // this loop skips it.
                                    wncP.Zmeneno = true;
                                    wncP.Den = pr.Od.Day;
                                    wncP.Mesic = pr.Od.Month;
                                    wncP.Rok = pr.Od.Year;
                                    wncP.Trvani = pr.Delka;
                                    // Znacka and Nazev go to both the catalogue entry and the
                                    // node's interruption in one chained assignment.
                                    terP.Znacka = wncP.Znacka = pr.Znacka;
                                    terP.Nazev = wncP.Nazev = pr.Nazev;
                                    terP.Start = pr.Od;
                                    terP.End = pr.Do;
                                }
                            }
                            // Merges the dialog's needs into the shared list by Id. A match is
                            // removed and the new item is appended at the end; a new Id is simply
                            // appended. Example: [A(1), B(2)] plus returned B'(2) and C(-1) gives
                            // [A, B', C].
                            foreach (var item in wnc.PotrebyData)
                            {
                                if (PotrebyData.Any(p => p.Id == item.Id))
                                {
                                    PotrebyData.Remove(PotrebyData.First(p => p.Id == item.Id));
                                    PotrebyData.Add(item);
                                }
                                else
                                    PotrebyData.Add(item);
                            }
                            // Clears the flag that was set before the dialog opened.
                            wnc.zGanttu = false;
                        }
                        return;
                    }
                    // Saved activity without POTREBA children. Unlike the branch above, deletions
                    // use the codes of the returned node uzelVrat, and the copy-back keeps
                    // nodeN_PropertyChanged attached.
                    if (callNoud.Kod > 0) // edit
                    {
                        wnc = new WinNovaCinnost(var.VratCinnost(callNoud.Kod, (callNoud.Parent != null) ? callNoud.Parent.Kod : (int?)null, false), var, callNoud);
                        wnc.MinOdstupChanged += Item_MinOdstupChanged;
                        if (callNoud.HasChildren)
                            wnc.SetHotovoEnable(false);

                        if (!callNoud.HasPolozky)
                        {
                            wnc.TbOC.IsReadOnly = false;
                            wnc.TbOC.IsEnabled = true;
                        }

                        if (!callNoud.HasPotreby)
                        {
                            wnc.TbNC.IsReadOnly = false;
                            wnc.TbNC.IsEnabled = true;
                        }
                        wnc.Title = "Detail činnosti";
                        wnc.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                        wnc.PotrebyDataNove = new List<PotrebaDataClass>(PotrebyData.Where(p => callNoud.KodPotreby.Contains(p.Id)));
                        int minId;
                        if (PotrebyData != null && PotrebyData.Count > 0)
                            minId = PotrebyData.Min(p => p.Id);
                        else
                            minId = 0;
                        if (minId < 0)
                            wnc.minId = minId - 1;
                        wnc.zGanttu = true;
                        wnc.SetPreruseniSelected();
                        bool? session = wnc.ShowDialog();

                        if (session == true)
                        {
                            // The code passed here is taken from uzelVrat, not callNoud.
                            if (wnc.AnyDeletedPreruseni)  // save smazaných činností mimo save zpoždění
                            {
                                delPreruseniCinnosti(wnc.uzelVrat.Kod, wnc.SmazanaPreruseni);
                            }
                            if (wnc.AnyDeletedVazby)  // save smazaných činností mimo save zpoždění
                            {
                                pridejSmazaneVazby(wnc.uzelVrat.KodRStrom, wnc.SmazaneVazeb);
                            }
                            if (wnc.PotrebnyRefresh)// zajen se update grid pokud byl smazán nějaký předchůdce
                            {
                                // Each assignment here happens with nodeN_PropertyChanged still
                                // attached.
                                callNoud.Znacka = wnc.uzelVrat.Znacka;
                                callNoud.Nazev = wnc.uzelVrat.Nazev;
                                callNoud.Mnozstvi = wnc.uzelVrat.Mnozstvi;
                                callNoud.Hotovo = wnc.uzelVrat.Hotovo;
                                callNoud.Prostaveno = wnc.uzelVrat.Prostaveno;
                                callNoud.KodCiselniky = wnc.uzelVrat.KodCiselniky;
                                callNoud.Start = wnc.uzelVrat.Start;
                                callNoud.End = wnc.uzelVrat.End;
                                callNoud.Price = wnc.uzelVrat.Price;
                                callNoud.NC = wnc.uzelVrat.NC;
                                callNoud.Dependencis = wnc.uzelVrat.Dependencis;
                                callNoud.Terminations = wnc.uzelVrat.Terminations;

                            }
                            if (wnc.ZmenaPreruseni)
                            {
                                foreach (var pr in wnc.UpravenaPreruseni)
                                {
                                    var wncP = ganttChart.CiselnikPreruseni.First(p => !p.Zmeneno && p.Den == pr.Od.Day && p.Mesic == pr.Od.Month && p.Rok == pr.Od.Year && p.Trvani == pr.Delka);
                                    var terP = callNoud.Terminations.First(p => p.Den == pr.Od.Day && p.Mesic == pr.Od.Month && p.Rok == pr.Od.Year && p.Delka == pr.Delka);
                                    wncP.Zmeneno = true;
                                    wncP.Den = pr.Od.Day;
                                    wncP.Mesic = pr.Od.Month;
                                    wncP.Rok = pr.Od.Year;
                                    wncP.Trvani = pr.Delka;
                                    terP.Znacka = wncP.Znacka = pr.Znacka;
                                    terP.Nazev = wncP.Nazev = pr.Nazev;
                                    terP.Start = pr.Od;
                                    terP.End = pr.Do;
                                }
                            }
                            foreach (var item in wnc.PotrebyData)
                            {
                                if (PotrebyData.Any(p => p.Id == item.Id))
                                {
                                    PotrebyData.Remove(PotrebyData.First(p => p.Id == item.Id));
                                    PotrebyData.Add(item);
                                }
                                else
                                    PotrebyData.Add(item);
                            }
                            wnc.zGanttu = false;
                            // In this variant the cleanup of deleted links runs on every accepted
                            // dialog, not only when PotrebnyRefresh is set. With an empty
                            // SmazaneVazeb it removes nothing.
                            foreach (var pom in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants())
                            {
                                foreach (int var in wnc.SmazaneVazeb)
                                {
                                    foreach (var item in pom.Dependencis)
                                    {
                                        if (item.Kod == var)
                                        {
                                            pom.Dependencis.Remove(item);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        return;
                    }
                    // Node without a saved code (Kod <= 0). The dialog is built from the node
                    // alone, without loading a stored activity through VratCinnost.
                    wnc = new WinNovaCinnost(var, callNoud);
                    wnc.MinOdstupChanged += Item_MinOdstupChanged;
                    if (callNoud.HasChildren)
                        wnc.SetHotovoEnable(false);

                    if (!callNoud.HasPolozky)
                    {
                        wnc.TbOC.IsReadOnly = false;
                        wnc.TbOC.IsEnabled = true;
                    }

                    if (!callNoud.HasPotreby)
                    {
                        wnc.TbNC.IsReadOnly = false;
                        wnc.TbNC.IsEnabled = true;
                    }
                    wnc.Title = "Detail činnosti";
                    wnc.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                    // Same filtering of PotrebyData by the node's KodPotreby, and the same
                    // negative-minimum rule, as in the saved-activity branches.
                    wnc.PotrebyDataNove = new List<PotrebaDataClass>(PotrebyData.Where(p => callNoud.KodPotreby.Contains(p.Id)));
                    int minId2;
                    if (PotrebyData != null && PotrebyData.Count > 0)
                        minId2 = PotrebyData.Min(p => p.Id);
                    else
                        minId2 = 0;
                    if (minId2 < 0)
                        wnc.minId = minId2 - 1;
                    wnc.zGanttu = true;
                    wnc.SetPreruseniSelected();
                    bool? session2 = wnc.ShowDialog();

                    // The result handling matches the saved-node branch, except that the link
                    // cleanup runs only inside PotrebnyRefresh.
                    if (session2 == true)
                    {
                        if (wnc.AnyDeletedPreruseni)  // save smazaných činností mimo save zpoždění
                        {
                            delPreruseniCinnosti(wnc.uzelVrat.Kod, wnc.SmazanaPreruseni);
                        }
                        if (wnc.AnyDeletedVazby)  // save smazaných činností mimo save zpoždění
                        {
                            pridejSmazaneVazby(wnc.uzelVrat.KodRStrom, wnc.SmazaneVazeb);
                        }
                        if (wnc.PotrebnyRefresh)// zajen se update grid pokud byl smazán nějaký předchůdce
                        {
                            callNoud.Znacka = wnc.uzelVrat.Znacka;
                            callNoud.Nazev = wnc.uzelVrat.Nazev;
                            callNoud.Mnozstvi = wnc.uzelVrat.Mnozstvi;
                            callNoud.Hotovo = wnc.uzelVrat.Hotovo;
                            callNoud.Prostaveno = wnc.uzelVrat.Prostaveno;
                            callNoud.KodCiselniky = wnc.uzelVrat.KodCiselniky;
                            callNoud.Start = wnc.uzelVrat.Start;
                            callNoud.End = wnc.uzelVrat.End;
                            callNoud.Price = wnc.uzelVrat.Price;
                            callNoud.NC = wnc.uzelVrat.NC;
                            callNoud.Dependencis = wnc.uzelVrat.Dependencis;
                            callNoud.Terminations = wnc.uzelVrat.Terminations;
                            foreach (var pom in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants()) // čištění vazeb pro smazané činnosti
                            {
                                foreach (int var in wnc.SmazaneVazeb)
                                {
                                    foreach (var item in pom.Dependencis)
                                    {
                                        if (item.Kod == var)
                                        {
                                            pom.Dependencis.Remove(item);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (wnc.ZmenaPreruseni)
                        {
                            foreach (var pr in wnc.UpravenaPreruseni)
                            {
                                var wncP = ganttChart.CiselnikPreruseni.First(p => !p.Zmeneno && p.Den == pr.Od.Day && p.Mesic == pr.Od.Month && p.Rok == pr.Od.Year && p.Trvani == pr.Delka);
                                var terP = callNoud.Terminations.First(p => p.Den == pr.Od.Day && p.Mesic == pr.Od.Month && p.Rok == pr.Od.Year && p.Delka == pr.Delka);
                                wncP.Zmeneno = true;
                                wncP.Den = pr.Od.Day;
                                wncP.Mesic = pr.Od.Month;
                                wncP.Rok = pr.Od.Year;
                                wncP.Trvani = pr.Delka;
                                terP.Znacka = wncP.Znacka = pr.Znacka;
                                terP.Nazev = wncP.Nazev = pr.Nazev;
                                terP.Start = pr.Od;
                                terP.End = pr.Do;
                            }
                        }
                        foreach (var item in wnc.PotrebyData)
                        {
                            if (PotrebyData.Any(p => p.Id == item.Id))
                            {
                                PotrebyData.Remove(PotrebyData.First(p => p.Id == item.Id));
                                PotrebyData.Add(item);
                            }
                            else
                                PotrebyData.Add(item);
                        }
                        wnc.zGanttu = false;
                    }
                    return;
                }
                // Milestone branch. Done is always disabled for a milestone, and a saved milestone
                // is refreshed by reloading the whole chart instead of patching the node.
                if (callNoud.TypUzlu == TYP_UZLU.MILNIK)
                {
                    // jePotomek is true when the parent has any child of type MILNIK, and false
                    // when there is no parent. It is passed to VratCinnost in place of the false
                    // used for activities.
                    bool jePotomek = callNoud.Parent != null ? callNoud.Parent.Childs.Any(p => p.TypUzlu == TYP_UZLU.MILNIK) : false;
                    if (callNoud.Kod > 0) // edit
                    {
                        wnc = new WinNovaCinnost(var.VratCinnost(callNoud.Kod, (callNoud.Parent != null) ? callNoud.Parent.Kod : (int?)null, jePotomek), var, callNoud);

                        wnc.MinOdstupChanged += Item_MinOdstupChanged;
                        wnc.Title = "Detail milníku";
                        wnc.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                        // A milestone can never be marked done from this dialog, whether or not it
                        // has children.
                        wnc.SetHotovoEnable(false);
                        wnc.SetPreruseniSelected();
                        bool? session = wnc.ShowDialog();
                        // session is bool && session.Value is true only when ShowDialog returned
                        // true. A null or false result does nothing.
                        if (session is bool && session.Value)
                        {
                            // For a saved milestone, any needed refresh reloads the whole Gantt
                            // chart through nactiGantt. No fields are copied back and no deletions
                            // are forwarded.
                            if (wnc.PotrebnyRefresh)
                                nactiGantt();
                        }
                        return;
                    }
                    // Unsaved milestone: the dialog is built from the node alone, and results are
                    // copied back locally.
                    wnc = new WinNovaCinnost(var, callNoud);

                    wnc.MinOdstupChanged += Item_MinOdstupChanged;
                    wnc.Title = "Detail milníku";
                    wnc.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                    wnc.zGanttu = true;
                    wnc.SetHotovoEnable(false);
                    wnc.SetPreruseniSelected();
                    bool? session2 = wnc.ShowDialog();
                    if (session2 is bool && session2.Value)
                    {
                        if (wnc.AnyDeletedVazby)  // save smazaných činností mimo save zpoždění
                        {
                            // For milestones, deleted links are reported against uzelVrat.Kod, not
                            // KodRStrom as in the activity branches.
                            pridejSmazaneVazby(wnc.uzelVrat.Kod, wnc.SmazaneVazeb);
                        }
                        if (wnc.PotrebnyRefresh) // zajen se update grid pokud byl smazán nějaký předchůdce
                        {
                            callNoud.Znacka = wnc.uzelVrat.Znacka;
                            callNoud.Nazev = wnc.uzelVrat.Nazev;
                            callNoud.Mnozstvi = wnc.uzelVrat.Mnozstvi;
                            callNoud.Hotovo = wnc.uzelVrat.Hotovo;
                            callNoud.Prostaveno = wnc.uzelVrat.Prostaveno;
                            callNoud.KodCiselniky = wnc.uzelVrat.KodCiselniky;
                            callNoud.Start = wnc.uzelVrat.Start;
                            callNoud.End = wnc.uzelVrat.End;
                            // Price and NC are not copied for milestones. Only schedule, identity,
                            // done state, dependencies and interruptions are.
                            callNoud.Dependencis = wnc.uzelVrat.Dependencis;
                            callNoud.Terminations = wnc.uzelVrat.Terminations;
                            foreach (var pom in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants()) // čištění vazeb pro smazané činnosti
                            {
                                foreach (int var in wnc.SmazaneVazeb)
                                {
                                    foreach (var item in pom.Dependencis)
                                    {
                                        if (item.Kod == var)
                                        {
                                            pom.Dependencis.Remove(item);
                                            break;
                                        }
                                    }
                                }
                            }
                            // The node is queued in zmeneneUzlyPotreby when its parent has any
                            // MILNIK child, otherwise in zmeneneUzlyCinnosti.
                            if (callNoud.Parent != null && callNoud.Parent.Childs.Count > 0 && callNoud.Parent.Childs.Any(p => p.TypUzlu == TYP_UZLU.MILNIK))
                            {
                                if (!zmeneneUzlyPotreby.Contains(callNoud))
                                    zmeneneUzlyPotreby.Add(callNoud);
                                else
                                {
                                    // As with zmeneneUzlyCinnosti, a node already queued is moved
                                    // to the end, so it appears once, at its latest position.
                                    zmeneneUzlyPotreby.Remove(callNoud);
                                    zmeneneUzlyPotreby.Add(callNoud);
                                }
                            }
                            else
                            {
                                if (!zmeneneUzlyCinnosti.Contains(callNoud))
                                    zmeneneUzlyCinnosti.Add(callNoud);
                                else
                                {
                                    zmeneneUzlyCinnosti.Remove(callNoud);
                                    zmeneneUzlyCinnosti.Add(callNoud);
                                }
                            }
                        }

                    }
                }
            }
        }
        #endregion
    }
}
