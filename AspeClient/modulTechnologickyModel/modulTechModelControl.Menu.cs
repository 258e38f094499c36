/*
 * Handles the chart's context-menu action for a Gantt node and keeps the module's shared edit
 * state in step with it. A node with exactly one dependency has it cleared at once, and links with
 * the same code are removed from the nodes under the first grid root. Activities and milestones
 * with any other number of dependencies go through a WinNovaCinnost dialog. On a confirmed close
 * the handler can record deleted pauses and links, copy the dialog's node back, rewrite edited
 * pauses in both the pause catalogue and the node, recompute the end, and merge the dialog's
 * resources into PotrebyData. Deleted links collect per key in CinnostiSmazaneVazby through
 * pridejSmazaneVazby, and some paths also list the node in zmeneneUzlyCinnosti or
 * zmeneneUzlyPotreby, one entry per node. For a stored milestone, a confirmed change instead
 * reloads the chart through nactiGantt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AspeClient.Tools;
using System.Drawing;
using System.Drawing.Imaging;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
using System.Drawing.Printing;
using AspeServer.Interface.SharedDTO;
using AspeServer.Interface;
using WpfAspeControls.GanttChart;
using WpfAspeControls.ModulTechnologickyModel;
using WpfAspeControls.ModulTechnologickyModel.DataClasses;
using WpfAspeControls;
using AspeSdilene.Enums;

namespace modulTechnologickyModel
{
     public partial class modulTechModelControl : AspeControl, IAspeModul
     {
         #region Menu

          #region Právý prvek Gantu
          /// <summary>
          /// Context-menu handler for a chart item. A node with exactly one dependency simply loses
          /// it. An activity or milestone with any other number of dependencies opens the detail
          /// dialog. A confirmed dialog writes links, pauses, progress and resources back into the
          /// chart and records which nodes changed.
          /// </summary>
          private void DelVaz_Click(object sender, RoutedEventArgs e)
          {
               // Only menu items with a Tag are handled, and the Tag is read as a Node.
               if (e.Source is MenuItem)
                    if ((e.Source as MenuItem).Tag != null)
                         {
                              // The menu item's Tag must hold the Node this action is for. The
                              // `as` cast gives null for any other object, and every branch below
                              // reads members of callNoud straight away.
                              var callNoud = (e.Source as MenuItem).Tag as Node;

                              // pokud je jenom jedna vazba tak se jenom smaže
                              if (callNoud.Dependencis != null && callNoud.Dependencis.Count == 1)
                                   {

                                   // Adds to any earlier record for this node. ToList takes the
                                   // codes now, so the record does not depend on the dependency
                                   // list that is replaced below.
                                   pridejSmazaneVazby(callNoud.Kod, callNoud.Dependencis.Select(s => s.Kod).ToList());

                                   // Read the single dependency before the list is replaced below.
                                   // Once the node's list is empty, there is nothing left to match
                                   // against the other nodes.
                                   var nactenaVazba = callNoud.Dependencis.FirstOrDefault();
                                   // The Changing/Changed pair under "addDependency" brackets the
                                   // replacement of the list, so listeners see the state both
                                   // before and after it.
                                   callNoud.RaisePropertyChanging("addDependency");
                                   // A new empty list replaces the old one instead of clearing it.
                                   // Any other reference to the old list object therefore still
                                   // holds its single dependency, and nactenaVazba above was read
                                   // from that old list.
                                   callNoud.Dependencis = new List<Dependency>();
                                   // Znacka is assigned its own value. This runs the property's
                                   // setter once more, between the Changing and Changed
                                   // notifications, without changing the value.
                                   callNoud.Znacka = callNoud.Znacka;
                                   // Raised only after both assignments above, so a Changed
                                   // listener already sees the empty list in place.
                                   callNoud.RaisePropertyChanged("addDependency");
                                   // With a count of one this is that dependency. It is null only
                                   // when the stored element itself is null.
                                   if (nactenaVazba != null)
                                        foreach (var cinnost in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants())
                                             foreach (var vazba in cinnost.Dependencis)
                                                  {
                                                       // Matching is by Kod alone. Example: if the removed
                                                       // dependency has Kod 7 and two other nodes each list
                                                       // a dependency with Kod 7, both lose it. If callNoud
                                                       // is among the nodes walked, it adds nothing,
                                                       // because its list is already empty.
                                                       if (vazba.Kod == nactenaVazba.Kod)
                                                            {
                                                                 // Leave the loop right after Remove. The enumerator
                                                                 // of a List throws on its next step once the list
                                                                 // has changed. As a result, at most one dependency
                                                                 // with this code is removed from each node.
                                                                 cinnost.Dependencis.Remove(vazba);
                                                                 // The break ends only the inner loop over this
                                                                 // node's dependencies. The outer loop goes on with
                                                                 // the next node and a fresh enumerator over that
                                                                 // node's list.
                                                                 break;
                                                            }
                                                  }
                                   // Remove followed by Add keeps exactly one entry for the node.
                                   // In an ordered list it also moves the node to the end.
                                   if (!zmeneneUzlyCinnosti.Contains(callNoud))
                                        {
                                             // This path records the node whatever its TypUzlu,
                                             // because the single-dependency branch never checks
                                             // the type.
                                             zmeneneUzlyCinnosti.Add(callNoud);
                                        }
                                   else
                                        {
                                             // Example: with the list [A, B] and callNoud being A,
                                             // Remove and Add leave [B, A].
                                             zmeneneUzlyCinnosti.Remove(callNoud);
                                             zmeneneUzlyCinnosti.Add(callNoud);
                                        }
                              }
                              else
                                   {
                                        // A node that is neither an activity nor a milestone gets
                                        // no dialog at all.
                                        if (callNoud.TypUzlu == TYP_UZLU.Cinnost)
                                             {
                                                  // Existing activity whose first child is an item
                                                  // (Polozka) and whose Kod is positive. Only the
                                                  // first child is checked.
                                                  if (callNoud.Childs != null && callNoud.Childs.Count > 0 && callNoud.Childs.First().TypUzlu == TYP_UZLU.Polozka && callNoud.Kod > 0)
                                                       {
                                                            // The stored activity is loaded with the parent's
                                                            // Kod, or with null for a node at the top level.
                                                            WinNovaCinnost cinnostWin = new WinNovaCinnost(var.VratCinnost(callNoud.Kod, callNoud.Parent == null ? (int?)null : callNoud.Parent.Kod, false), var, callNoud);
                                                            // Attached before ShowDialog, so any
                                                            // MinOdstupChanged raised while the dialog is open
                                                            // runs Item_MinOdstupChanged on this control.
                                                            // Nothing in this method detaches it again.
                                                            cinnostWin.MinOdstupChanged += Item_MinOdstupChanged;

                                                            // Progress (Hotovo) cannot be edited in the dialog
                                                            // for a node that has children.
                                                            if (callNoud.HasChildren)
                                                                 cinnostWin.SetHotovoEnable(false);

                                                            // The OC box becomes editable only when the node has
                                                            // no items. The NC box below follows the same rule
                                                            // for resources (potreby).
                                                            if (!callNoud.HasPolozky)
                                                                 {
                                                                      // A WPF TextBox takes typed input only when it is
                                                                      // enabled and not read-only, so both properties are
                                                                      // changed together.
                                                                      cinnostWin.TbOC.IsReadOnly = false;
                                                                      cinnostWin.TbOC.IsEnabled = true;
                                                                 }
                                                            if (!callNoud.HasPotreby)
                                                                 {
                                                                      // Both flags are changed here as well, for the same
                                                                      // reason as for TbOC.
                                                                      cinnostWin.TbNC.IsReadOnly = false;
                                                                      cinnostWin.TbNC.IsEnabled = true;
                                                                 }

                                                            // Set ahead of ShowDialog, so the dialog already has
                                                            // the value while it is open. Where this happens
                                                            // among the other settings differs between the three
                                                            // activity branches.
                                                            cinnostWin.zGanttu = true;
                                                            // BezPotreb is set only when the displayed level
                                                            // setting is 1.
                                                            cinnostWin.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                                                            // Only resources of activity type, or with no type,
                                                            // are offered to the dialog.
                                                            cinnostWin.PotrebyDataNove = PotrebyData.Where(x => x.TypUzlu == TYP_UZLU.Cinnost || x.TypUzlu == null).ToList();
                                                            // Lowest Id among the resources, or 0 when there are
                                                            // none. Only a negative minimum is passed on, one
                                                            // lower: a lowest Id of -3 gives minId -4. With no
                                                            // negative Id the dialog keeps its own minId.
                                                            int minId = PotrebyData == null || PotrebyData.Count <= 0 ? 0 : PotrebyData.Min(x => x.Id);
                                                            if (minId < 0)
                                                                 {
                                                                      // The prefix decrement lowers the local first and
                                                                      // passes the lowered value. A postfix form would
                                                                      // pass the current minimum itself.
                                                                      cinnostWin.minId = --minId;
                                                                 }
                                                            // The other two activity branches use this same
                                                            // title. The milestone dialogs get a different one.
                                                            cinnostWin.Title = "Detail činnosti";
                                                            // Called last, after every property above is set and
                                                            // right before ShowDialog. All five dialog paths in
                                                            // this handler keep that order.
                                                            cinnostWin.SetVazbySelected();
                                                            // Everything below runs only on a true result. On
                                                            // cancel the node, the records and the resources
                                                            // stay unchanged, and zGanttu stays true.
                                                            if (cinnostWin.ShowDialog().Value)
                                                                 {
                                                                      // Deleted pauses are removed under the node's Kod
                                                                      // before any field is copied back.
                                                                      if (cinnostWin.AnyDeletedPreruseni)
                                                                           delPreruseniCinnosti(callNoud.Kod, cinnostWin.SmazanaPreruseni);
                                                                      // The deleted links are recorded under KodRStrom,
                                                                      // while the single-link path records under Kod.
                                                                      if (cinnostWin.AnyDeletedVazby)
                                                                           {
                                                                                // pridejSmazaneVazby adds only the codes not yet
                                                                                // recorded under that key, so a second deletion on
                                                                                // the same node does not duplicate the entries made
                                                                                // by the first.
                                                                                pridejSmazaneVazby(callNoud.KodRStrom, cinnostWin.SmazaneVazeb);
                                                                           }

                                                                      // Fields are copied from the dialog's node into the
                                                                      // chart node, which stays the same object.
                                                                      // Dependencis and Terminations take the dialog's
                                                                      // lists by reference.
                                                                      if (cinnostWin.PotrebnyRefresh)
                                                                           {
                                                                                // The handler is detached while the dialog's fields
                                                                                // are copied, so nodeN_PropertyChanged does not run
                                                                                // once per assignment. It is attached again after
                                                                                // the last field.
                                                                                callNoud.PropertyChanged -= nodeN_PropertyChanged;
                                                                                // Each assignment still runs the node's setter.
                                                                                // Detaching removes only nodeN_PropertyChanged, so
                                                                                // any other PropertyChanged subscriber still hears
                                                                                // every field as it is copied.
                                                                                callNoud.Znacka = cinnostWin.uzelVrat.Znacka;
                                                                                callNoud.Nazev = cinnostWin.uzelVrat.Nazev;
                                                                                callNoud.Mnozstvi = cinnostWin.uzelVrat.Mnozstvi;
                                                                                callNoud.KodCiselniky = cinnostWin.uzelVrat.KodCiselniky;
                                                                                // Start and End both come from the dialog. When
                                                                                // pauses changed, End is replaced further down, and
                                                                                // this Start is the base of that calculation.
                                                                                callNoud.Start = cinnostWin.uzelVrat.Start;
                                                                                callNoud.End = cinnostWin.uzelVrat.End;
                                                                                callNoud.Price = cinnostWin.uzelVrat.Price;
                                                                                callNoud.NC = cinnostWin.uzelVrat.NC;
                                                                                // After this the dialog's node and the chart node
                                                                                // share one list object. The deletion loop below can
                                                                                // therefore remove entries from callNoud's new list
                                                                                // as well.
                                                                                callNoud.Dependencis = cinnostWin.uzelVrat.Dependencis;
                                                                                callNoud.Terminations = cinnostWin.uzelVrat.Terminations;
                                                                                // Hotovo is copied even when SetHotovoEnable(false)
                                                                                // locked it in the dialog. The value is then
                                                                                // whatever the dialog's node holds.
                                                                                callNoud.Hotovo = cinnostWin.uzelVrat.Hotovo;
                                                                                callNoud.Prostaveno = cinnostWin.uzelVrat.Prostaveno;

                                                                                // Attached again only after Prostaveno, the last
                                                                                // copied field. From here on, any change to this
                                                                                // node runs nodeN_PropertyChanged as before.
                                                                                callNoud.PropertyChanged += nodeN_PropertyChanged;

                                                                                // Deleted dependencies are also removed from every
                                                                                // node returned for the first grid root, so no node
                                                                                // keeps a link with a deleted code. In this branch
                                                                                // that happens only when PotrebnyRefresh is set.
                                                                                foreach (var cinnost in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants())
                                                                                     foreach (int cinnostVazba in cinnostWin.SmazaneVazeb)
                                                                                          foreach (var vazba in cinnost.Dependencis)
                                                                                               {
                                                                                                    // Example: with SmazaneVazeb [4, 9], a node listing
                                                                                                    // dependencies with Kod 4 and Kod 9 loses both, one
                                                                                                    // on each pass of the middle loop. A node that lists
                                                                                                    // neither code is left unchanged.
                                                                                                    if (vazba.Kod == cinnostVazba)
                                                                                                         {
                                                                                                              cinnost.Dependencis.Remove(vazba);
                                                                                                              // This leaves only the scan for the current deleted
                                                                                                              // code. The middle loop then starts a new enumerator
                                                                                                              // over the changed list for the next code, so the
                                                                                                              // Remove above never disturbs an enumeration that is
                                                                                                              // still running.
                                                                                                              break;
                                                                                                         }
                                                                                               }
                                                                           }
                                                                      // ZmenaPreruseni controls both the pause rewrite and
                                                                      // the end recalculation. Without it, the node keeps
                                                                      // the End it already had, or the one copied from the
                                                                      // dialog above.
                                                                      if (cinnostWin.ZmenaPreruseni)
                                                                           {
                                                                                // Each edited pause is written to two places: the
                                                                                // catalogue item in ganttChart.CiselnikPreruseni and
                                                                                // the matching entry in this node's Terminations.
                                                                                foreach (var pr in cinnostWin.UpravenaPreruseni)
                                                                                     {
                                                                                          // First throws InvalidOperationException when
                                                                                          // nothing matches. Every edited pause must therefore
                                                                                          // already exist both in the chart's pause catalogue
                                                                                          // and in this node's Terminations.
                                                                                          var item = ganttChart.CiselnikPreruseni.First(x => x.Kod == pr.Kod);
                                                                                          // When the refresh above ran, this lookup uses the
                                                                                          // Terminations list just taken from the dialog, not
                                                                                          // the node's earlier one.
                                                                                          var term = callNoud.Terminations.First(x => x.Kod == pr.Kod);

                                                                                          // Only the catalogue item gets the Zmeneno flag. The
                                                                                          // node's pause entry receives no such mark here.
                                                                                          item.Zmeneno = true;
                                                                                          // The catalogue item keeps the pause start as
                                                                                          // separate day, month and year numbers, so any time
                                                                                          // of day in pr.Od is not stored on the item.
                                                                                          item.Den = pr.Od.Day;
                                                                                          item.Mesic = pr.Od.Month;
                                                                                          item.Rok = pr.Od.Year;
                                                                                          // The catalogue item stores a length taken from
                                                                                          // pr.Delka, while the node's pause below stores an
                                                                                          // end taken from pr.Do.
                                                                                          item.Trvani = pr.Delka;
                                                                                          // An assignment expression yields the value that was
                                                                                          // assigned, so zn1 is pr.Znacka. The catalogue item
                                                                                          // and the node's pause get the same mark, and the
                                                                                          // item's getter is never read.
                                                                                          var zn1 = item.Znacka = pr.Znacka;
                                                                                          term.Znacka = zn1;
                                                                                          // The same chained assignment for Nazev: the
                                                                                          // catalogue item and the node's pause both end up
                                                                                          // with pr.Nazev.
                                                                                          var zn2 = item.Nazev = pr.Nazev;
                                                                                          term.Nazev = zn2;

                                                                                          // The node's pause takes the whole Od and Do values,
                                                                                          // time of day included, unlike the split fields on
                                                                                          // the catalogue item.
                                                                                          term.Start = pr.Od;
                                                                                          term.End = pr.Do;
                                                                                     }

                                                                                // This runs only after every edited pause has been
                                                                                // written, because the end is computed from Start,
                                                                                // Duration and the current Terminations. It
                                                                                // overwrites any End copied from the dialog above.
                                                                                callNoud.End = WpfAspeControls.GanttChart.GanttCalendar.GetEnding(callNoud.Start, callNoud.Duration, callNoud.Terminations);
                                                                           }
                                                                      // Walks the dialog's resource list in its own order,
                                                                      // so entries appended to PotrebyData keep that
                                                                      // order.
                                                                      foreach (var pot in cinnostWin.PotrebyData)
                                                                           {
                                                                                // Merge by Id: an entry with the same Id is
                                                                                // replaced, anything else is appended. A replaced
                                                                                // entry is removed and re-added, so it moves to the
                                                                                // end, and only the first entry with that Id is
                                                                                // removed. Example: Ids [-1, 5] merged with [5, -2]
                                                                                // give [-1, 5 (new), -2].
                                                                                if (PotrebyData.Any(x => x.Id == pot.Id))
                                                                                     {
                                                                                          // First is evaluated before Remove runs, so the
                                                                                          // entry removed is the earliest one in PotrebyData
                                                                                          // with this Id. The dialog's object then takes its
                                                                                          // place at the end.
                                                                                          PotrebyData.Remove(PotrebyData.First(x => x.Id == pot.Id));
                                                                                          // Add always appends, so a replaced entry does not
                                                                                          // keep its earlier position in PotrebyData.
                                                                                          PotrebyData.Add(pot);
                                                                                     }
                                                                                else
                                                                                     {
                                                                                          // An entry whose Id is not yet in PotrebyData is
                                                                                          // appended without any further check.
                                                                                          PotrebyData.Add(pot);
                                                                                     }
                                                                           }
                                                                      // zGanttu is reset only on the confirmed path.
                                                                      cinnostWin.zGanttu = false;
                                                                 }
                                                       }
                                                       else
                                                            {
                                                                 // With a positive Kod the activity is loaded through
                                                                 // var.VratCinnost. Otherwise the dialog is built
                                                                 // from the chart node alone.
                                                                 if (callNoud.Kod > 0)
                                                                      {
                                                                           // Reached when Kod is positive but the first-child
                                                                           // test above failed: either there are no children or
                                                                           // the first child is not a Polozka. The dialog is
                                                                           // loaded the same way as in the branch above.
                                                                           WinNovaCinnost cinnostWin = new WinNovaCinnost(var.VratCinnost(callNoud.Kod, callNoud.Parent == null ? (int?)null : callNoud.Parent.Kod, false), var, callNoud);
                                                                           // Attached as in the branch above, before any other
                                                                           // setting, and not detached in this method.
                                                                           cinnostWin.MinOdstupChanged += Item_MinOdstupChanged;
                                                                           // Progress is locked only for a node with children.
                                                                           // For a leaf activity this method does not lock
                                                                           // Hotovo.
                                                                           if (callNoud.HasChildren)
                                                                                cinnostWin.SetHotovoEnable(false);

                                                                           // Same rule as above: with no items the OC box is
                                                                           // unlocked. Otherwise it stays as the dialog left
                                                                           // it.
                                                                           if (!callNoud.HasPolozky)
                                                                                {
                                                                                     cinnostWin.TbOC.IsReadOnly = false;
                                                                                     cinnostWin.TbOC.IsEnabled = true;
                                                                                }
                                                                           if (!callNoud.HasPotreby)
                                                                                {
                                                                                     cinnostWin.TbNC.IsReadOnly = false;
                                                                                     cinnostWin.TbNC.IsEnabled = true;
                                                                                }
                                                                           // Here the title, BezPotreb and the resource list
                                                                           // are set before zGanttu, in a different order from
                                                                           // the first branch. All of them are still in place
                                                                           // before ShowDialog.
                                                                           cinnostWin.Title = "Detail činnosti";
                                                                           cinnostWin.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                                                                           cinnostWin.PotrebyDataNove = PotrebyData.Where(x => x.TypUzlu == TYP_UZLU.Cinnost || x.TypUzlu == null).ToList();
                                                                           // Example: Ids [2, -5, 0] give a minimum of -5, so
                                                                           // the dialog receives -6. Ids [2, 3] give 2, and the
                                                                           // dialog keeps its own minId.
                                                                           int minId = PotrebyData == null || PotrebyData.Count <= 0 ? 0 : PotrebyData.Min(x => x.Id);
                                                                           if (minId < 0)
                                                                                {
                                                                                     cinnostWin.minId = --minId;
                                                                                }
                                                                           cinnostWin.zGanttu = true;
                                                                           cinnostWin.SetVazbySelected();
                                                                           // Reading .Value expects ShowDialog to return true
                                                                           // or false. The milestone branches below test the
                                                                           // result with `is bool` instead.
                                                                           if (cinnostWin.ShowDialog().Value)
                                                                                {
                                                                                     // In this branch the deleted pauses are removed
                                                                                     // under the Kod of the dialog's node.
                                                                                     if (cinnostWin.AnyDeletedPreruseni)
                                                                                          delPreruseniCinnosti(cinnostWin.uzelVrat.Kod, cinnostWin.SmazanaPreruseni);

                                                                                     // Likewise, the deleted links are keyed here by the
                                                                                     // dialog node's KodRStrom, not by callNoud's.
                                                                                     if (cinnostWin.AnyDeletedVazby)
                                                                                          {
                                                                                               pridejSmazaneVazby(cinnostWin.uzelVrat.KodRStrom, cinnostWin.SmazaneVazeb);
                                                                                          }

                                                                                     // Unlike the branch above, nodeN_PropertyChanged
                                                                                     // stays attached here and can run for each copied
                                                                                     // field.
                                                                                     if (cinnostWin.PotrebnyRefresh)
                                                                                          {
                                                                                               // Because nodeN_PropertyChanged is still attached,
                                                                                               // it can see the node part-way through this copy,
                                                                                               // for example with the new Znacka but the old Start
                                                                                               // and End.
                                                                                               callNoud.Znacka = cinnostWin.uzelVrat.Znacka;
                                                                                               callNoud.Nazev = cinnostWin.uzelVrat.Nazev;
                                                                                               callNoud.Mnozstvi = cinnostWin.uzelVrat.Mnozstvi;
                                                                                               // In this branch Hotovo and Prostaveno are copied
                                                                                               // before the dates, so a handler reacting to them
                                                                                               // still sees the old Start and End.
                                                                                               callNoud.Hotovo = cinnostWin.uzelVrat.Hotovo;
                                                                                               callNoud.Prostaveno = cinnostWin.uzelVrat.Prostaveno;
                                                                                               callNoud.KodCiselniky = cinnostWin.uzelVrat.KodCiselniky;
                                                                                               callNoud.Start = cinnostWin.uzelVrat.Start;
                                                                                               callNoud.End = cinnostWin.uzelVrat.End;
                                                                                               callNoud.Price = cinnostWin.uzelVrat.Price;
                                                                                               callNoud.NC = cinnostWin.uzelVrat.NC;
                                                                                               // The dialog's Dependencis list object now belongs
                                                                                               // to the chart node too, and the deletion loop
                                                                                               // further down works on it.
                                                                                               callNoud.Dependencis = cinnostWin.uzelVrat.Dependencis;
                                                                                               callNoud.Terminations = cinnostWin.uzelVrat.Terminations;
                                                                                          }
                                                                                     // Applied after the optional refresh, as in the
                                                                                     // first branch, so the pause edits land on whichever
                                                                                     // Terminations list the node holds at this point.
                                                                                     if (cinnostWin.ZmenaPreruseni)
                                                                                          {
                                                                                               foreach (var pr in cinnostWin.UpravenaPreruseni)
                                                                                                    {
                                                                                                         // As above, First throws when a pause is missing
                                                                                                         // from the catalogue or from the node. Nothing here
                                                                                                         // catches it, so any later pauses, the end
                                                                                                         // recalculation and the resource merge would then
                                                                                                         // not run.
                                                                                                         var item = ganttChart.CiselnikPreruseni.First(x => x.Kod == pr.Kod);
                                                                                                         var term = callNoud.Terminations.First(x => x.Kod == pr.Kod);

                                                                                                         item.Zmeneno = true;
                                                                                                         item.Den = pr.Od.Day;
                                                                                                         item.Mesic = pr.Od.Month;
                                                                                                         item.Rok = pr.Od.Year;
                                                                                                         item.Trvani = pr.Delka;
                                                                                                         var zn1 = item.Znacka = pr.Znacka;
                                                                                                         term.Znacka = zn1;
                                                                                                         var zn2 = item.Nazev = pr.Nazev;
                                                                                                         term.Nazev = zn2;

                                                                                                         term.Start = pr.Od;
                                                                                                         term.End = pr.Do;
                                                                                                    }


                                                                                               // Recomputed from the node's Start, Duration and the
                                                                                               // pause list it now holds. This replaces any End
                                                                                               // copied from the dialog a few lines above.
                                                                                               callNoud.End = WpfAspeControls.GanttChart.GanttCalendar.GetEnding(callNoud.Start, callNoud.Duration, callNoud.Terminations);
                                                                                          }
                                                                                     // Same merge by Id as in the first branch: a
                                                                                     // matching entry is replaced and moved to the end,
                                                                                     // and any other entry is appended.
                                                                                     foreach (var pot in cinnostWin.PotrebyData)
                                                                                          {
                                                                                               if (PotrebyData.Any(x => x.Id == pot.Id))
                                                                                                    {
                                                                                                         PotrebyData.Remove(PotrebyData.First(x => x.Id == pot.Id));
                                                                                                         PotrebyData.Add(pot);
                                                                                                    }
                                                                                               else
                                                                                                    {
                                                                                                         PotrebyData.Add(pot);
                                                                                                    }
                                                                                          }
                                                                                     // Reset before the link sweep below. In the first
                                                                                     // branch the sweep runs earlier, inside the refresh
                                                                                     // block.
                                                                                     cinnostWin.zGanttu = false;

                                                                                     // This runs on every confirmed close, whether or not
                                                                                     // PotrebnyRefresh was set, and only after the
                                                                                     // resources have been merged.
                                                                                     foreach (var cinnost in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants())
                                                                                          foreach (int cinnostVazba in cinnostWin.SmazaneVazeb)
                                                                                               foreach (var vazba in cinnost.Dependencis)
                                                                                                    {
                                                                                                         // Example: with SmazaneVazeb [6], every node under
                                                                                                         // the first grid root that lists a dependency with
                                                                                                         // Kod 6 loses one such entry.
                                                                                                         if (vazba.Kod == cinnostVazba)
                                                                                                              {
                                                                                                                   cinnost.Dependencis.Remove(vazba);
                                                                                                                   // As above, break ends only the scan for this code.
                                                                                                                   // The next code gets a fresh enumerator over the
                                                                                                                   // updated list.
                                                                                                                   break;
                                                                                                              }
                                                                                                    }
                                                                                }
                                                                      }
                                                                 else
                                                                      {
                                                                           // For a Kod of zero or below there is no lookup
                                                                           // through var.VratCinnost. The dialog takes only var
                                                                           // and the node.
                                                                           var cinnostWin = new WinNovaCinnost(var, callNoud);
                                                                           // Attached as in the other branches, before the
                                                                           // dialog is shown.
                                                                           cinnostWin.MinOdstupChanged += Item_MinOdstupChanged;
                                                                           // Progress is locked for a node with children here
                                                                           // too, even though this node's Kod is zero or below.
                                                                           if (callNoud.HasChildren)
                                                                                cinnostWin.SetHotovoEnable(false);

                                                                           // The same OC and NC unlocking rules apply as in the
                                                                           // two branches with a positive Kod.
                                                                           if (!callNoud.HasPolozky)
                                                                                {
                                                                                     cinnostWin.TbOC.IsReadOnly = false;
                                                                                     cinnostWin.TbOC.IsEnabled = true;
                                                                                }
                                                                           if (!callNoud.HasPotreby)
                                                                                {
                                                                                     cinnostWin.TbNC.IsReadOnly = false;
                                                                                     cinnostWin.TbNC.IsEnabled = true;
                                                                                }
                                                                           // Same title, BezPotreb and resource filter as for
                                                                           // an activity with a positive Kod. Only the
                                                                           // constructor differs.
                                                                           cinnostWin.Title = "Detail činnosti";
                                                                           cinnostWin.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                                                                           cinnostWin.PotrebyDataNove = PotrebyData.Where(x => x.TypUzlu == TYP_UZLU.Cinnost || x.TypUzlu == null).ToList();
                                                                           // Computed the same way: a negative minimum is
                                                                           // lowered by one and handed to the dialog, and any
                                                                           // other minimum is not passed on.
                                                                           int minId = PotrebyData == null || PotrebyData.Count <= 0 ? 0 : PotrebyData.Min(x => x.Id);
                                                                           if (minId < 0)
                                                                                {
                                                                                     cinnostWin.minId = --minId;
                                                                                }
                                                                           // Set before ShowDialog and cleared only on the
                                                                           // confirmed path, at the end of this branch.
                                                                           cinnostWin.zGanttu = true;
                                                                           cinnostWin.SetVazbySelected();
                                                                           // Nothing below runs on cancel, so the node,
                                                                           // PotrebyData and the deletion records keep their
                                                                           // state.
                                                                           if (cinnostWin.ShowDialog().Value)
                                                                                {
                                                                                     // Pauses are deleted under uzelVrat.Kod, which is
                                                                                     // read from the dialog's node after the dialog has
                                                                                     // closed.
                                                                                     if (cinnostWin.AnyDeletedPreruseni)
                                                                                          delPreruseniCinnosti(cinnostWin.uzelVrat.Kod, cinnostWin.SmazanaPreruseni);

                                                                                     // Deleted links are keyed by uzelVrat.KodRStrom, as
                                                                                     // in the second branch.
                                                                                     if (cinnostWin.AnyDeletedVazby)
                                                                                          pridejSmazaneVazby(cinnostWin.uzelVrat.KodRStrom, cinnostWin.SmazaneVazeb);

                                                                                     // Only with a refresh are the fields copied and the
                                                                                     // deleted links swept from the other nodes. Without
                                                                                     // one, the record made by pridejSmazaneVazby above
                                                                                     // still stands.
                                                                                     if (cinnostWin.PotrebnyRefresh)
                                                                                          {
                                                                                               // Copied in the same order as in the second branch,
                                                                                               // with nodeN_PropertyChanged still attached.
                                                                                               callNoud.Znacka = cinnostWin.uzelVrat.Znacka;
                                                                                               callNoud.Nazev = cinnostWin.uzelVrat.Nazev;
                                                                                               callNoud.Mnozstvi = cinnostWin.uzelVrat.Mnozstvi;
                                                                                               callNoud.Hotovo = cinnostWin.uzelVrat.Hotovo;
                                                                                               callNoud.Prostaveno = cinnostWin.uzelVrat.Prostaveno;
                                                                                               callNoud.KodCiselniky = cinnostWin.uzelVrat.KodCiselniky;
                                                                                               callNoud.Start = cinnostWin.uzelVrat.Start;
                                                                                               callNoud.End = cinnostWin.uzelVrat.End;
                                                                                               callNoud.Price = cinnostWin.uzelVrat.Price;
                                                                                               callNoud.NC = cinnostWin.uzelVrat.NC;
                                                                                               callNoud.Dependencis = cinnostWin.uzelVrat.Dependencis;
                                                                                               callNoud.Terminations = cinnostWin.uzelVrat.Terminations;

                                                                                               // Here the deleted links are cleared from the other
                                                                                               // nodes only together with a refresh.
                                                                                               foreach (var cinnost in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants())
                                                                                                    foreach (int cinnostVazba in cinnostWin.SmazaneVazeb)
                                                                                                         foreach (var vazba in cinnost.Dependencis)
                                                                                                              {
                                                                                                                   // Example: with SmazaneVazeb [2, 5] and a node
                                                                                                                   // listing dependencies with Kod 5 and Kod 7, the
                                                                                                                   // pass for 2 finds nothing, the pass for 5 removes
                                                                                                                   // that entry, and the Kod 7 link stays.
                                                                                                                   if (vazba.Kod == cinnostVazba)
                                                                                                                        {
                                                                                                                             cinnost.Dependencis.Remove(vazba);
                                                                                                                             // Ends only the current code's scan, so a node
                                                                                                                             // holding two links with the same deleted code keeps
                                                                                                                             // the second one.
                                                                                                                             break;
                                                                                                                        }
                                                                                                              }
                                                                                          }
                                                                                     // The same pause rewrite as in the other branches,
                                                                                     // run after the refresh and followed by the end
                                                                                     // recalculation.
                                                                                     if (cinnostWin.ZmenaPreruseni)
                                                                                          {
                                                                                               foreach (var pr in cinnostWin.UpravenaPreruseni)
                                                                                                    {
                                                                                                         // First throws if the catalogue has no pause with
                                                                                                         // this Kod. The same holds for the node's
                                                                                                         // Terminations on the next line.
                                                                                                         var item = ganttChart.CiselnikPreruseni.First(x => x.Kod == pr.Kod);
                                                                                                         var term = callNoud.Terminations.First(x => x.Kod == pr.Kod);

                                                                                                         item.Zmeneno = true;
                                                                                                         item.Den = pr.Od.Day;
                                                                                                         item.Mesic = pr.Od.Month;
                                                                                                         item.Rok = pr.Od.Year;
                                                                                                         item.Trvani = pr.Delka;
                                                                                                         var zn1 = item.Znacka = pr.Znacka;
                                                                                                         term.Znacka = zn1;
                                                                                                         var zn2 = item.Nazev = pr.Nazev;
                                                                                                         term.Nazev = zn2;

                                                                                                         term.Start = pr.Od;
                                                                                                         term.End = pr.Do;
                                                                                                    }


                                                                                               // The end is computed only after every pause entry
                                                                                               // above has been updated, so GetEnding reads the
                                                                                               // edited Start and End of each pause.
                                                                                               callNoud.End = WpfAspeControls.GanttChart.GanttCalendar.GetEnding(callNoud.Start, callNoud.Duration, callNoud.Terminations);
                                                                                          }
                                                                                     // Merge as above: the dialog's entries replace those
                                                                                     // with the same Id in PotrebyData and move to its
                                                                                     // end.
                                                                                     foreach (var pot in cinnostWin.PotrebyData)
                                                                                          {
                                                                                               if (PotrebyData.Any(x => x.Id == pot.Id))
                                                                                                    {
                                                                                                         PotrebyData.Remove(PotrebyData.First(x => x.Id == pot.Id));
                                                                                                         PotrebyData.Add(pot);
                                                                                                    }
                                                                                               else
                                                                                                    {
                                                                                                         PotrebyData.Add(pot);
                                                                                                    }
                                                                                          }
                                                                                     // Cleared after the merge, as the last step of this
                                                                                     // branch.
                                                                                     cinnostWin.zGanttu = false;
                                                                                }
                                                                      }
                                                       }
                                             }
                                        else
                                             {
                                                  // For milestones, progress is always locked and no
                                                  // resource list is passed to the dialog.
                                                  if (callNoud.TypUzlu == TYP_UZLU.Milnik)
                                                       {
                                                            // True when any child of the parent, this milestone
                                                            // included, is marked Cervena. A milestone without a
                                                            // parent gives false. The flag is passed on to
                                                            // VratCinnost.
                                                            var jiz_neco = callNoud.Parent != null && callNoud.Parent.Childs.Any(n => n.IsChecked == CheckedEnum.Cervena);

                                                            // With a positive Kod the milestone is loaded
                                                            // through var.VratCinnost. Otherwise the dialog
                                                            // works from the chart node alone, as for
                                                            // activities.
                                                            if (callNoud.Kod > 0 )
                                                                 {
                                                                      // Unlike the activity branches, the third argument
                                                                      // to VratCinnost is jiz_neco rather than false.
                                                                      WinNovaCinnost mnstonikWin = new WinNovaCinnost(var.VratCinnost(callNoud.Kod, callNoud.Parent == null ? (int?)null : callNoud.Parent.Kod, jiz_neco), var, callNoud);
                                                                      // Attached before ShowDialog, as for activities.
                                                                      mnstonikWin.MinOdstupChanged += Item_MinOdstupChanged;

                                                                      // This milestone dialog gets neither PotrebyDataNove
                                                                      // nor minId, and zGanttu is not set here.
                                                                      mnstonikWin.Title = "Detail milníku";
                                                                      // BezPotreb follows the same setting as in the
                                                                      // activity branches.
                                                                      mnstonikWin.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                                                                      // Progress stays locked for a milestone regardless
                                                                      // of children.
                                                                      mnstonikWin.SetHotovoEnable(false);
                                                                      mnstonikWin.SetVazbySelected();
                                                                      // The result is kept in x so that it can be tested
                                                                      // for null before it is read.
                                                                      var x = mnstonikWin.ShowDialog();
                                                                      // ShowDialog returns a nullable bool, and the
                                                                      // is-bool test is false for null. A dialog closed
                                                                      // without a result therefore counts as cancelled and
                                                                      // does not throw, unlike reading .Value.
                                                                      if (x is bool)
                                                                           if (((bool)x) && mnstonikWin.PotrebnyRefresh)
                                                                                {
                                                                                     // A stored milestone is not copied back field by
                                                                                     // field. After a confirmed change the whole chart is
                                                                                     // reloaded through nactiGantt.
                                                                                     nactiGantt();
                                                                                }
                                                            // Ends the handler for a stored milestone whether or
                                                            // not the dialog was confirmed.
                                                            return;
                                                            }
                                                       else
                                                                      {
                                                                           // A milestone whose Kod is zero or below is built
                                                                           // from var and the chart node only, so jiz_neco is
                                                                           // not used in this branch.
                                                                           WinNovaCinnost mnstonikWin = new WinNovaCinnost(var, callNoud);
                                                                           mnstonikWin.MinOdstupChanged += Item_MinOdstupChanged;
                                                                           mnstonikWin.Title = "Detail milníku";
                                                                           mnstonikWin.BezPotreb = Settings.TypZobrazovanaUroven == 1;
                                                                           // zGanttu is set before ShowDialog here, unlike in
                                                                           // the branch above for a milestone with a positive
                                                                           // Kod.
                                                                           mnstonikWin.zGanttu = true;

                                                                           mnstonikWin.SetHotovoEnable(false);
                                                                           mnstonikWin.SetVazbySelected();
                                                                           var x = mnstonikWin.ShowDialog();
                                                                           // The && evaluates the cast only when x holds a
                                                                           // bool, so a null result neither throws nor counts
                                                                           // as confirmed.
                                                                           if (x is bool && (bool)x)
                                                                                {
                                                                                     // Deleted links are recorded even when
                                                                                     // PotrebnyRefresh is false.
                                                                                     if (mnstonikWin.AnyDeletedVazby)
                                                                                          {
                                                                                               // For a new milestone the deleted links are recorded
                                                                                               // under the dialog node's Kod.
                                                                                               pridejSmazaneVazby(mnstonikWin.uzelVrat.Kod, mnstonikWin.SmazaneVazeb);
                                                                                          }
                                                                                     // Only with a refresh are the fields copied, the
                                                                                     // deleted links swept and the node listed as
                                                                                     // changed.
                                                                                     if (mnstonikWin.PotrebnyRefresh)
                                                                                          {
                                                                                               // Price and NC are not copied back for a milestone.
                                                                                               callNoud.Znacka = mnstonikWin.uzelVrat.Znacka;
                                                                                               // Fields are copied with nodeN_PropertyChanged still
                                                                                               // attached, as in the second and third activity
                                                                                               // branches.
                                                                                               callNoud.Nazev = mnstonikWin.uzelVrat.Nazev;
                                                                                               callNoud.Mnozstvi = mnstonikWin.uzelVrat.Mnozstvi;
                                                                                               callNoud.Hotovo = mnstonikWin.uzelVrat.Hotovo;
                                                                                               callNoud.Prostaveno = mnstonikWin.uzelVrat.Prostaveno;
                                                                                               callNoud.KodCiselniky = mnstonikWin.uzelVrat.KodCiselniky;
                                                                                               callNoud.Start = mnstonikWin.uzelVrat.Start;
                                                                                               callNoud.End = mnstonikWin.uzelVrat.End;
                                                                                               // The milestone takes the dialog's Dependencis and
                                                                                               // Terminations list objects, so the sweep and the
                                                                                               // pause loop below act on those lists.
                                                                                               callNoud.Dependencis = mnstonikWin.uzelVrat.Dependencis;
                                                                                               callNoud.Terminations = mnstonikWin.uzelVrat.Terminations;

                                                                                               // This sweep runs before the node is recorded as
                                                                                               // changed. Its result has no effect on which list
                                                                                               // gets the node, because that choice depends only on
                                                                                               // the siblings' Kod.
                                                                                               foreach (var cinnost in ganttChart.GridDefdata.Source[0].GetNodeAndDescendants())
                                                                                                    foreach (int cinnostVazba in mnstonikWin.SmazaneVazeb)
                                                                                                         foreach (var vazba in cinnost.Dependencis)
                                                                                                              {
                                                                                                                   // Matching is by Kod, with at most one removal per
                                                                                                                   // node and deleted code, as in the other sweeps.
                                                                                                                   if (vazba.Kod == cinnostVazba)
                                                                                                                        {
                                                                                                                             cinnost.Dependencis.Remove(vazba);
                                                                                                                             break;
                                                                                                                        }
                                                                                                              }

                                                                                               // Which list records the change depends on the
                                                                                               // siblings. If any child of the parent has a
                                                                                               // positive Kod, the milestone goes to
                                                                                               // zmeneneUzlyPotreby. Otherwise, or when there is no
                                                                                               // parent, it goes to zmeneneUzlyCinnosti. Each list
                                                                                               // keeps one entry per node.
                                                                                               if (callNoud.Parent != null && callNoud.Parent.Childs.Count > 0 && callNoud.Parent.Childs.Any(n => n.Kod > 0))
                                                                                                    {
                                                                                                         // Example: a parent whose children have Kod 0 and 12
                                                                                                         // sends the milestone to zmeneneUzlyPotreby. A
                                                                                                         // parent whose children all have Kod 0 or below
                                                                                                         // sends it to zmeneneUzlyCinnosti.
                                                                                                         if (!zmeneneUzlyPotreby.Contains(callNoud))
                                                                                                              zmeneneUzlyPotreby.Add(callNoud);
                                                                                                         else
                                                                                                              {
                                                                                                                   // Remove followed by Add keeps a single entry and
                                                                                                                   // moves it to the end, as with zmeneneUzlyCinnosti.
                                                                                                                   zmeneneUzlyPotreby.Remove(callNoud);
                                                                                                                   zmeneneUzlyPotreby.Add(callNoud);
                                                                                                              }
                                                                                                    }
                                                                                               else
                                                                                                    {
                                                                                                         // This branch is also taken for a milestone with no
                                                                                                         // parent.
                                                                                                         if (!zmeneneUzlyCinnosti.Contains(callNoud))
                                                                                                              {
                                                                                                                   zmeneneUzlyCinnosti.Add(callNoud);
                                                                                                              }
                                                                                                         else
                                                                                                              {
                                                                                                                   zmeneneUzlyCinnosti.Remove(callNoud);
                                                                                                                   zmeneneUzlyCinnosti.Add(callNoud);
                                                                                                              }
                                                                                                    }
                                                                                          }
                                                                                     // Pause changes are applied after the refresh, so
                                                                                     // they act on the Terminations copied from the
                                                                                     // dialog.
                                                                                     if (mnstonikWin.ZmenaPreruseni)
                                                                                          {
                                                                                               // Runs whether or not PotrebnyRefresh was set.
                                                                                               // Without a refresh, the lookups search the
                                                                                               // Terminations list the node already had.
                                                                                               foreach (var pr in mnstonikWin.UpravenaPreruseni)
                                                                                                    {
                                                                                                         // The lambda parameter is np here because x already
                                                                                                         // names the dialog result in this scope, and C# does
                                                                                                         // not allow a lambda parameter to reuse that name.
                                                                                                         var item = ganttChart.CiselnikPreruseni.First(np => np.Kod == pr.Kod);
                                                                                                         // As in the activity branches, First throws if the
                                                                                                         // node's Terminations has no pause with this Kod.
                                                                                                         var term = callNoud.Terminations.First(np => np.Kod == pr.Kod);

                                                                                                         item.Zmeneno = true;
                                                                                                         item.Den = pr.Od.Day;
                                                                                                         item.Mesic = pr.Od.Month;
                                                                                                         item.Rok = pr.Od.Year;
                                                                                                         item.Trvani = pr.Delka;
                                                                                                         var zn1 = item.Znacka = pr.Znacka;
                                                                                                         term.Znacka = zn1;
                                                                                                         var zn2 = item.Nazev = pr.Nazev;
                                                                                                         term.Nazev = zn2;

                                                                                                         term.Start = pr.Od;
                                                                                                         term.End = pr.Do;
                                                                                                    }


                                                                                               // The milestone's End is recomputed the same way,
                                                                                               // from Start, Duration and its pauses.
                                                                                               callNoud.End = WpfAspeControls.GanttChart.GanttCalendar.GetEnding(callNoud.Start, callNoud.Duration, callNoud.Terminations);
                                                                                          }
                                                                                }
                                                                 }
                                                  }
                                             }
                                   }
                         }
          }

          /// <summary>
          /// Adds the links deleted in a confirmed dialog to those recorded for the node, so a
          /// second deletion on the same node keeps the first one for the save.
          /// </summary>
          private void pridejSmazaneVazby(int kod, List<int> smazaneVazby)
          {
               // If kod already has an entry in CinnostiSmazaneVazby, that stored list is extended
               // in place. A key seen for the first time gets a copy of smazaneVazby, so later
               // changes to the caller's list do not reach the record, and any repeated codes in
               // it are kept as passed.
               List<int> zaznamenane;
               // Example: recorded [3, 5] and new [5, 8, 8] give [3, 5, 8], because Except also
               // drops repeats within the new codes. ToList finishes the Except, which reads
               // zaznamenane, before AddRange changes that same list.
               if (CinnostiSmazaneVazby.TryGetValue(kod, out zaznamenane))
                    zaznamenane.AddRange(smazaneVazby.Except(zaznamenane).ToList());
               else
                    CinnostiSmazaneVazby.Add(kod, new List<int>(smazaneVazby));
          }
          #endregion

          #endregion
     }
}
