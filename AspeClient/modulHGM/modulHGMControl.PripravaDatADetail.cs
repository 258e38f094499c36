/*
 * Two jobs share this partial class. First, a Gantt node tree is flattened, depth first, into
 * lists of save rows: nodes, dependencies, interruption links, monthly budget rows and per-day
 * interruption or free-day records. Second, a modal detail dialog edits one node: a detail object
 * is built from the node, the dialog is shown while the grid backup is stopped, and on
 * confirmation the edits are written back to the node and to the node at the other end of each
 * dependency. Both jobs use ganttChart.GridDefdata (MinID counter, backup, VratNode lookup),
 * ganttChart.CiselnikPreruseni and GanttCalendar.
 */
using AspeClient.Tools;
using AspeServer.Interface.SharedDTO;
using AspeSdilene;
using AspeSdilene.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using WpfAspeControls.GanttChart.Detail;
using WpfAspeControls.FinPlan.FinancniPlan;
using AspeClient.modulDMS;
using WpfAspeControls.GanttChart;
using AspeClient.modulCiselniky;

namespace AspeClient.modulHGM
{
    public partial class modulHGMControl : AspeControl, IAspeModul
    {
        #region [ Práce s daty ]

        /// <summary>Připraví data HGM (uzly, vazby, přerušení a rozpis) pro uložení na server.</summary>
        private void PripravDataUloz(IEnumerable<Node> data, ref List<HGMData> listUzly, ref List<HGMVazby> listVazeb, ref List<HGMPreruseniVazby> listPreruseniVazby, ref List<HGMRozpis> listRozpis, ref List<HGMPreruseniRstrom> listPreruseni)
        {
            // {3.1.6}
            HGMData uzel;
            // Every node gives exactly one HGMData row, built here and appended at the end of the
            // iteration. Its descendants follow through the recursive call, so listUzly is in
            // depth-first pre-order, with each parent before its children.
            foreach (Node nod in data)
            {
                NodeDetail nd = nod.NodeDetail;
                // These base fields are copied for every node type; the boolean TypPozice is
                // stored as 1 or 0.
                uzel = new HGMData()
                {
                    Kod = nod.Kod,
                    KodRstrom = nod.KodRStrom,
                    KodPredchudce = nod.KodRStromPredch,
                    Typ = nd.Typ,
                    Zahajeni = nod.Start,
                    Dokonceni = nod.End,
                    Trvani = nod.Duration,
                    TypPozice = nod.TypPozice ? 1 : 0,
                    IndexPozice = nod.Index2,
                    Hotovo = nod.Hotovo,
                    //{5.5}
                    WBS = nod.WBS,
                };
                // {3.2.5}
                // {5.7}
                if (nod.IsMilestone)
                {
                    // Znacka and Nazev reach the row only for milestone or Cinnost nodes; for
                    // other node types they stay unset in the DTO.
                    uzel.Znacka = nod.Znacka;
                    uzel.Nazev = nod.Nazev;
                }
                // {3.3.3}
                if (nod.TypUzlu == AspeSdilene.Enums.TYP_UZLU.Cinnost)
                {
                    // Only Cinnost nodes also carry TypCinnosti.
                    uzel.Znacka = nod.Znacka;
                    uzel.Nazev = nod.Nazev;
                    uzel.TypCinnosti = nod.TypCinnosti;
                }

                // A dependency is held in the Dependencis of both of its end nodes, as
                // ZobrazDetail shows when it edits and removes both copies. The Exists check on
                // Kod therefore keeps the copy met first and skips the one met at the second node.
                if (nod.Dependencis != null)
                    foreach (Dependency dep in nod.Dependencis)
                    {
                        if (!listVazeb.Exists(v => v.Kod == dep.Kod))
                            listVazeb.Add(new HGMVazby()
                            {
                                Kod = dep.Kod,
                                k_r_strom_do = dep.EndNodeKodRStrom,
                                k_r_strom_od = dep.StartNodeKodRStrom,
                                MinOdstup = dep.Delay,
                                TypVazby = (byte)dep.DependencyType,
                            });
                    }
                // Předání přerušení
                if (nod.TypUzlu == TYP_UZLU.Kamen)
                {
                    // For Kamen nodes, only TerminationsVazby entries that have a KodCiselnik are
                    // sent, flagged Varianta = true and without K_rstrom; entries without a code
                    // are dropped.
                    if (nod.TerminationsVazby != null)
                        foreach (TerminationVazby term in nod.TerminationsVazby)
                        {
                            if (term.KodCiselnik != null)
                                listPreruseniVazby.Add(new HGMPreruseniVazby()
                                {
                                    Kod = term.KodVazba,
                                    K_Preruseni = (int)term.KodCiselnik,
                                    Varianta = true
                                });
                        }
                }
                else
                {
                    if (nod.Terminations != null)
                        foreach (Termination term in nod.Terminations)
                        {
                            // A termination without a catalog code gets a fresh key from the
                            // prefix decrement of MinID, so if MinID is -3 it becomes -4 and -4 is
                            // used. Each new termination in the grid therefore gets a distinct
                            // key. A new catalog entry is then created with TypPouziti 1 and Zmena
                            // 1.
                            int? kPreruseni = term.KodCiselnik;
                            if (kPreruseni == null)
                            {
                                kPreruseni = --ganttChart.GridDefdata.MinID;
                                // {6.3}
                                ganttChart.CiselnikPreruseni.Add(new Ciselnik_Preruseni_Det_Dto
                                {
                                    Kod = kPreruseni.Value,
                                    Den = term.Start.Day,
                                    Mesic = term.Start.Month,
                                    Rok = term.Start.Year,
                                    Trvani = (term.End - term.Start).Days + 1,
                                    Znacka = term.Znacka,
                                    Nazev = term.Nazev,
                                    Typ = term.Typ == Typ_Preruseni.ZmenaTrvani ? false : true,
                                    TypPouziti = (byte)1,
                                    Zmena = (byte)1
                                });
                            }
                            else
                            {
                                // {6.3}
                                Ciselnik_Preruseni_Det_Dto ciselnik = ganttChart.CiselnikPreruseni.Where(d => d.Kod == kPreruseni.Value && d.TypPouziti == (byte)1).FirstOrDefault();
                                // The lookup only matches entries with TypPouziti 1. If no entry
                                // matches, nothing is updated, but the link row below is still
                                // added with the existing code. If any of the six fields differs,
                                // Zmena is set to 0 before the fields are overwritten, so the flag
                                // records that the entry changed.
                                if (ciselnik != null)
                                {
                                    if (!(
                                        ciselnik.Den == term.Start.Day &&
                                        ciselnik.Mesic == term.Start.Month &&
                                        ciselnik.Rok == term.Start.Year &&
                                        ciselnik.Trvani == (term.End - term.Start).Days + 1 &&
                                        ciselnik.Znacka == term.Znacka &&
                                        ciselnik.Nazev == term.Nazev
                                        ))
                                        ciselnik.Zmena = (byte)0;

                                    ciselnik.Den = term.Start.Day;
                                    ciselnik.Mesic = term.Start.Month;
                                    ciselnik.Rok = term.Start.Year;
                                    ciselnik.Trvani = (term.End - term.Start).Days + 1;
                                    ciselnik.Znacka = term.Znacka;
                                    ciselnik.Nazev = term.Nazev;
                                }
                            }

                            // {4.3}
                            listPreruseniVazby.Add(new HGMPreruseniVazby { Kod = term.KodVazba, K_Preruseni = kPreruseni.Value, K_rstrom = nod.KodRStrom });
                        }
                }


                // Budget rows are produced only for nodes without HasChildrenFinPlan. The price is
                // multiplied by fZaokrouhleniCeny, with a factor of zero treated as 1: a price of
                // 12.5 with a factor of 1000 becomes 12500 for that year and month.
                foreach (NonLinearPriceClass cen in nod.NonLinearBudget)
                {
                    if (!nod.HasChildrenFinPlan)
                    {
                        HGMRozpis rozpis = new HGMRozpis
                        {
                            Kod = cen.Kod,
                            K_rstrom = nod.KodRStrom,
                            CenaPlan = cen.Price.Value * (fZaokrouhleniCeny == 0 ? 1 : fZaokrouhleniCeny),
                            Rok = cen.Date.Year, 
                            Mesic = cen.Date.Month
                        };
                        listRozpis.Add(rozpis);
                    }
                }

                // Sbíráme volné dny pouze pro úkoly.
                if (nod.IsNotMilestone && nod.TypUzlu != TYP_UZLU.Kamen)
                {
                    // Candidate days for the node are collected from three sources in this order:
                    // each day of the node's own terminations (leaf nodes only), the global
                    // FreeDayDate list, and the days inside the node's span whose weekday is in
                    // FreeDayOfWeek.
                    List<HGMPreruseniRstrom> pomList = new List<HGMPreruseniRstrom>();

                    if (nod.Terminations != null)
                    {
                        if (!nod.HasChildren)
                        {
                            foreach (Termination term in nod.Terminations)
                                for (DateTime den = term.Start.Date; den <= term.End; den = den.AddDays(1)) 
                                    pomList.Add(new HGMPreruseniRstrom() { Datum = den, TypPreruseni = term.Typ == Typ_Preruseni.ZmenaTrvani ? false : true, TypUzlu = (int)nod.TypUzlu, KodVety = nod.Kod});

                        }
                    }

                    foreach (DateTime freeDay in GanttCalendar.FreeDayDate)
                            pomList.Add(new HGMPreruseniRstrom() { Datum = freeDay, TypPreruseni = false, TypUzlu = (int)nod.TypUzlu, KodVety = nod.Kod});


                    // Weekly free days are searched only inside the node's own span, walking from
                    // its start date through End.
                    for (DateTime den = nod.Start.Date; den <= nod.End; den = den.AddDays(1))
                        if (GanttCalendar.FreeDayOfWeek.Contains(den.DayOfWeek))
                            pomList.Add(new HGMPreruseniRstrom() { Datum = den, TypPreruseni = false, TypUzlu = (int)nod.TypUzlu, KodVety = nod.Kod});

                    // Only days strictly between Start and End are kept, so a Start at midnight
                    // excludes the start day itself. Duplicates are then merged by date, keeping
                    // the first row. Because termination days are added first, a termination row
                    // wins over a free-day row for the same date; for example, a termination
                    // falling on a free Saturday keeps the termination's TypPreruseni.
                    listPreruseni.AddRange(
                        pomList.Where(s => s.Datum > nod.Start && s.Datum < nod.End)
                               .GroupBy(x => x.Datum)
                               .Select(g => g.First())
                    );

                }

                // The lists are passed by ref into the recursion, so every depth appends to the
                // same five lists.
                listUzly.Add(uzel);
                if (nod.HasChildren)
                {
                    PripravDataUloz(nod.Childs, ref listUzly, ref listVazeb, ref listPreruseniVazby, ref listRozpis, ref listPreruseni);
                }

            }
        }
        #endregion

        #region [ Události na prvku ]

        /// <summary>
        /// The dialog always opens on tab 0. An Item that is not a Node arrives as null, and
        /// VytvorDetailData then returns a null DataContext.
        /// </summary>
        private void GanttChart_GanttDetailOpen(System.Object sender, GanttChart.GanttDetailOpenEventArgs e)
        {
            // {9.4.12.9}
            // {3.4.8}
            ZobrazDetail(e.Item as Node, 0);
        }

        // {5.3.3}
        private bool ZobrazDetail(Node nod, int indexZalozky)
        {
            // Any failure while setting the process main window as the dialog's owner is ignored,
            // so the dialog still opens, just without an owner.
            WpfAspeControls.GanttChart.Detail.DetailNode n = new WpfAspeControls.GanttChart.Detail.DetailNode();
            WpfAspeControls.GanttChart.Detail.DetailNodeClass e;
            // {5.3.4}
            try { System.Windows.Interop.WindowInteropHelper x = new System.Windows.Interop.WindowInteropHelper(n); x.Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle; }
            catch { }
            // The grid backup is stopped while the modal dialog is open. It is restarted after the
            // dialog closes, whether or not the user confirmed.
            ganttChart.GridDefdata.StopBackUp();
            n.DataContext = VytvorDetailData(nod);
            n.SetTabIndex(indexZalozky);
            n.IsGanntReadOnly = ganttChart.IsGanttReadOnly;
            // {9.4.12.11}
            n.ShowDialog();
            ganttChart.GridDefdata.InitBackUp();
            if (n.DialogResult == true)
            {
                // RaisePropertyChanging here and RaisePropertyChanged further down bracket all the
                // write-backs under the name "ChangeDetail".
                nod.RaisePropertyChanging("ChangeDetail");
                e = n.DataContext as WpfAspeControls.GanttChart.Detail.DetailNodeClass;
                // Kontrola
                if (nod.Terminations != null && nod.Terminations.Count > 0)
                {
                    List<Termination> k = new List<Termination>();
                    foreach (Termination t in nod.Terminations)
                    {
                        if (!e.Preruseni.Exists(a => a.Kod == t.KodVazba))
                        {
                            k.Add(t);
                        }
                    }
                    foreach (Termination t in k)
                    {
                        nod.RemoveTermination(t);
                    }

                }

                // Dependencies deleted in the dialog are collected the same way, then removed from
                // this node and, matched by Kod, from the node at the other end. This keeps the
                // two copies consistent.
                if (nod.Dependencis != null && nod.Dependencis.Count > 0)
                {
                    List<Dependency> z = new List<Dependency>();
                    foreach (Dependency t in nod.Dependencis)
                    {
                        if (!e.Vazby.Exists(a => a.Kod == t.Kod))
                        {
                            z.Add(t);
                        }
                    }
                    foreach (Dependency p in z)
                    {
                        if (p.StartNodeKodRStrom == nod.KodRStrom)
                        {
                            // This branch handles the case where this node is the dependency's
                            // start; the branch below handles the case where it is the end.
                            Node pom = ganttChart.GridDefdata.VratNode(p.EndNodeKodRStrom);
                            if (pom.Dependencis != null)
                            {
                                Dependency mol = pom.Dependencis.FirstOrDefault(r => r.Kod == p.Kod);
                                if (mol != null) pom.Dependencis.Remove(mol);
                            }
                        }
                        if (p.EndNodeKodRStrom == nod.KodRStrom)
                        {
                            Node pom = ganttChart.GridDefdata.VratNode(p.StartNodeKodRStrom);
                            if (pom.Dependencis != null)
                            {
                                Dependency mol = pom.Dependencis.FirstOrDefault(r => r.Kod == p.Kod);
                                if (mol != null) pom.Dependencis.Remove(mol);
                            }
                        }
                        nod.Dependencis.Remove(p);
                    }
                }

                // For milestones only the start is written back, moved to the next work day
                // according to the node's terminations.
                if (nod.IsMilestone)
                {
                    nod.TypPozice = e.TypPozice;
                    nod.Znacka = e.Znacka;
                    nod.Nazev = e.Nazev;
                    nod.Start = GanttCalendar.GetNextWorkDay(e.Zahajeni.Date, nod.Terminations);
                }
                else if (nod.IsCinnost)
                {
                    nod.TypPozice = e.TypPozice;
                    nod.Znacka = e.Znacka;
                    nod.Nazev = e.Nazev;
                    nod.Hotovo = e.Hotovo;
                    // When the new end is later than the current End, End is set first; otherwise
                    // Start is set first. Between the two assignments Start therefore never lies
                    // after End. For example, moving a node from days 1–5 to days 10–15 sets End
                    // to 15 before Start to 10.
                    if (nod.End < e.Dokonceni.Date)
                    {
                        nod.End = GanttCalendar.GetPreviewWorkDay(e.Dokonceni.Date, nod.Terminations);
                        nod.Start = GanttCalendar.GetNextWorkDay(e.Zahajeni.Date, nod.Terminations);
                    }
                    else
                    {
                        nod.Start = GanttCalendar.GetNextWorkDay(e.Zahajeni.Date, nod.Terminations);
                        nod.End = GanttCalendar.GetPreviewWorkDay(e.Dokonceni.Date, nod.Terminations);
                    }
                }
                else
                {
                    // Node types other than milestones and Cinnost do not take back Znacka or
                    // Nazev; only TypPozice, Hotovo and the dates are written.
                    nod.TypPozice = e.TypPozice;
                    nod.Hotovo = e.Hotovo;
                    if (nod.End < e.Dokonceni.Date)
                    {
                        nod.End = GanttCalendar.GetPreviewWorkDay(e.Dokonceni.Date, nod.Terminations);
                        nod.Start = GanttCalendar.GetNextWorkDay(e.Zahajeni.Date, nod.Terminations);
                    }
                    else
                    {
                        nod.Start = GanttCalendar.GetNextWorkDay(e.Zahajeni.Date, nod.Terminations);
                        nod.End = GanttCalendar.GetPreviewWorkDay(e.Dokonceni.Date, nod.Terminations);
                    }
                }
                // Edited terminations are matched by KodVazba and their fields copied over. Dialog
                // entries with no matching termination are ignored.
                if (e.Preruseni != null && nod.Terminations != null)
                {
                    foreach (WpfAspeControls.GanttChart.Detail.PreruseniDetailClass p in e.Preruseni)
                    {
                        Termination Z = nod.Terminations.FirstOrDefault(t => t.KodVazba == p.Kod);
                        if (Z != null)
                        {
                            Z.Znacka = p.Znacka;
                            Z.Nazev = p.Nazev;
                            Z.Start = p.Start;
                            Z.End = p.End;
                        }

                    }
                }

                // The edited delay and type are written to both copies of the dependency. When
                // this node is the start, this node is then moved by MoveForDependencis. When it
                // is the end, the start node is moved instead, but only if that node has a
                // Dependencis list.
                if (e.Vazby != null && nod.Dependencis != null)
                {
                    foreach (WpfAspeControls.GanttChart.Detail.VazbaDetailClass v in e.Vazby)
                    {
                        Dependency d = nod.Dependencis.FirstOrDefault(d2 => d2.Kod == v.Kod);
                        if (d != null)
                        {
                            d.Delay = v.Odstup;
                            d.DependencyType = v.TypVazby;

                            if (d.StartNodeKodRStrom == nod.KodRStrom)
                            {
                                Node predchozi = ganttChart.GridDefdata.VratNode(d.EndNodeKodRStrom);
                                if (predchozi.Dependencis != null)
                                {
                                    Dependency p = predchozi.Dependencis.FirstOrDefault(r => r.Kod == v.Kod);
                                    if (p != null)
                                    {
                                        p.Delay = v.Odstup;
                                        p.DependencyType = v.TypVazby;
                                    }
                                }
                                nod.MoveForDependencis();
                            }

                            if (d.EndNodeKodRStrom == nod.KodRStrom)
                            {
                                Node predchozi = ganttChart.GridDefdata.VratNode(d.StartNodeKodRStrom);
                                if (predchozi.Dependencis != null)
                                {
                                    Dependency p = predchozi.Dependencis.FirstOrDefault(r => r.Kod == v.Kod);

                                    if (p != null)
                                    {
                                        p.Delay = v.Odstup;
                                        p.DependencyType = v.TypVazby;
                                    }
                                    predchozi.MoveForDependencis();
                                }
                            }
                        }
                    }
                }
                nod.RaisePropertyChanged("ChangeDetail");

                // The entered dates are compared with the dates after work-day adjustment. The end
                // date is checked only for non-milestones, because milestones keep only a start.
                if (nod.Start.Date != e.Zahajeni.Date || (nod.End.Date != e.Dokonceni && e.IsNotMilnik))
                {
                    MessageBox.Show("Data zahájení/dokončení byla z důvodů konzistence pozměněna!", "ASPE", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                // {3.4.9}
                ganttChart.GridDefdata.Refresh();

            }

            // Returns true only when the dialog was confirmed.
            return n.DialogResult == true;
        }

        // {5.3.5}
        WpfAspeControls.GanttChart.Detail.DetailNodeClass VytvorDetailData(Node nod)
        {
            // A null node gives a null detail object.
            if (nod == null) return null;
            WpfAspeControls.GanttChart.Detail.DetailNodeClass e = new WpfAspeControls.GanttChart.Detail.DetailNodeClass();
            e.KodRStrom = nod.KodRStrom;
            e.Znacka = nod.Znacka;
            e.Nazev = nod.Nazev;
            e.TypPozice = nod.TypPozice;
            e.Zahajeni = nod.Start;
            e.Dokonceni = nod.End;
            //{6.3.10}
            e.EnableDatum = ((nod.Childs == null || nod.Childs.Count == 0) && nod.TypUzlu != TYP_UZLU.Stavba);
            e.EnableHotovo = (nod.IsLast && nod.TypUzlu != TYP_UZLU.Stavba);
            e.EnableDatumZahajeni = (nod.Childs == null || nod.Childs.Count == 0);
            e.IsNotMilnik = nod.IsNotMilestone;
            // {5.8}
            e.IsNotCinnost = nod.TypUzlu != TYP_UZLU.Cinnost;
            e.Price = nod.Price;
            e.RealPrice = nod.RealPrice;
            e.Hotovo = nod.Hotovo;

            // The combo box offers the four dependency types, each paired with its display text.
            List<TypVazbyComboBoxItem> tvcbi = new List<TypVazbyComboBoxItem>();
            tvcbi.Add(new TypVazbyComboBoxItem { Display = "Konec - Začátek", Value = DependencyTypes.KoZa });
            tvcbi.Add(new TypVazbyComboBoxItem { Display = "Začátek - Začátek", Value = DependencyTypes.ZaZa });
            tvcbi.Add(new TypVazbyComboBoxItem { Display = "Konec - Konec", Value = DependencyTypes.KoKo });
            tvcbi.Add(new TypVazbyComboBoxItem { Display = "Začátek - Konec", Value = DependencyTypes.ZaKo });
            e.TypyVazebComboBox = tvcbi;
            // Outgoing dependencies (this node as start) are listed before incoming ones; each
            // entry shows "Znacka Nazev" of its start node and of its end node. Vazby and
            // Preruseni are left unset when the node has none, so callers must check them for
            // null.
            if (nod.Dependencis != null && nod.Dependencis.Count > 0)
            {
                // {5.7}
                e.Vazby = new List<WpfAspeControls.GanttChart.Detail.VazbaDetailClass>();
                foreach (Dependency dep in nod.Dependencis.Where(d => d.StartNodeKodRStrom == nod.KodRStrom))
                {
                    Node pom = ganttChart.GridDefdata.VratNode(dep.EndNodeKodRStrom);
                    e.Vazby.Add(new VazbaDetailClass(dep.Kod, nod.Znacka + " " + nod.Nazev, pom.Znacka + " " + pom.Nazev, dep.DependencyType, dep.Delay));
                }
                foreach (Dependency dep in nod.Dependencis.Where(d => d.EndNodeKodRStrom == nod.KodRStrom))
                {
                    Node pom = ganttChart.GridDefdata.VratNode(dep.StartNodeKodRStrom);
                    e.Vazby.Add(new VazbaDetailClass(dep.Kod, pom.Znacka + " " + pom.Nazev, nod.Znacka + " " + nod.Nazev, dep.DependencyType, dep.Delay));
                }
            }
            if (nod.Terminations != null && nod.Terminations.Count > 0)
            {
                e.Preruseni = new List<WpfAspeControls.GanttChart.Detail.PreruseniDetailClass>();
                // {5.7}
                foreach (Termination t in nod.Terminations)
                {
                    // Each termination is passed to the dialog with its KodVazba as the key.
                    // ZobrazDetail uses that key to match edits and deletions back to the
                    // termination.
                    e.Preruseni.Add(new WpfAspeControls.GanttChart.Detail.PreruseniDetailClass(t.KodVazba, t.Znacka, t.Nazev, t.Start, t.End, t.Typ));
                }
            }
            return e;
        }
        #endregion
    }
}
