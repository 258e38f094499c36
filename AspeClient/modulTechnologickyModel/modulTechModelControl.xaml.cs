/*
 * Builds the tree of rows that the financial-plan grid shows for one variant, and removes plan
 * entries that fall outside an activity's start and completion. nactidataFPCallback turns server
 * rows and breakdown records into a root variant row with nested activity rows. Only leaf
 * activities get monthly upper and lower amounts, and the amount property is chosen from the
 * current display type. It then widens ancestor dates and sums prices through scitaniCen.
 * onDeleteOverTimeItems uses VratPolozkyMimoZahajeniDokonceni to collect out-of-range leaf
 * entries, subtracts them from every ancestor cell in finPlan, queues them in _rozpisSmazList and
 * reinitialises the plan.
 */
using AspeClient.Tools;
using AspeServer.Interface.SharedDTO;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Linq;
using System.Windows;
using AspeServer.Interface;
using Ceb = C1.Win.C1Command.C1CommandHolder;  // Deklarace CommandHolder ****************************
using System.Data;
using System.Windows.Input;
using System.Linq.Expressions;
using System.Security.RightsManagement;
using WpfAspeControls.FinPlan.FinancniPlan;
using WpfAspeControls.FinPlan;
using System.Windows.Threading;
using System.Data.SqlClient;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Interaction logic for modulTechModelControl.xaml
    /// </summary>
    public partial class modulTechModelControl : AspeControl
    {
        /// <summary>
        /// Returns the root variant row with IsTrue false when any leaf had upper breakdown data.
        /// It also stores the rounding factor in fZaokrouhleniCeny, which later code reads.
        /// </summary>
        DataFP_dto nactidataFPCallback(FinPlanTMData arg)
        {
            string cena_by_type = "";

            ObservableCollection<IGridTreeRow> cinnosti = new ObservableCollection<IGridTreeRow>();
            // The factor set here scales every amount read below, and it also decides their
            // decimal places.
            fZaokrouhleniCeny = Zaokrouhlovani.GetFaktor((FaktorZaokrouhleni)arg.FaktorZaokrouhleni);

            GridTreeRow varianta = new GridTreeRow();
            GridTreeRow_dto dto = new GridTreeRow_dto();
            // Element 0 is taken as the mark and element 1 as the name; when the array is shorter,
            // that field is simply left unset.
            string[] res = var.znackaNazevZakazky(this.var.KodVety);
            if (res.Length > 1)
            {
                dto.Nazev = res[1].ToString();
            }
            if (res.Length > 0)
            {
                dto.Znacka= res[0].ToString();
            }
            varianta.Data = dto;
            varianta.FZaokrouhleniCeny = fZaokrouhleniCeny;
            varianta.Data.CenaSmlouva = 0;
            varianta.SpodniRadek = new Dictionary<DateTime, DecimalEx>();
            varianta.VrchniRadek = new Dictionary<DateTime, DecimalEx>();
            varianta.VrchniRadekSmlouva = new Dictionary<DateTime, bool>();
            varianta.Children = new ObservableCollection<IGridTreeRow>();
            varianta.Nazev = dto.Nazev;
            varianta.Znacka = dto.Znacka;
            varianta.BunkaKeependParovani = new Dictionary<DateTime, bool?>();
            varianta.Visible = true;
                      
            // Pokud nemáme žádné řádky
            if (arg.Radky == null || arg.Radky.Count <= 0)
            {
                // With no activity rows, the variant's dates come from var, and the bare root is
                // returned with IsTrue true.
                DateTime[] zahajeni_dokonceni = var.zahajeniDokonceniVarianta(this.var.KodVety);
                varianta.Zahajeni = zahajeni_dokonceni[0];
                varianta.Dokonceni = zahajeni_dokonceni[1];
                return new DataFP_dto { Result = varianta, IsTrue = true};
            }
            else
            {
                // The root spans from the earliest activity start to the latest completion among
                // all rows.
                varianta.Zahajeni = arg.Radky.Min(p => p.Zahajeni);
                varianta.Dokonceni = arg.Radky.Max(p => p.Dokonceni);
            }
            // cinnosti holds only the root row; children are reached through its Children
            // collection.
            cinnosti.Add(varianta);

            // Obalovací proměnná pro výpočet Isinitialized proměnné ve filewiz controlu.
            bool isTrue = true;
            // Přidání položek do stromečku
            Dictionary<int,GridTreeRow> stromecek = new Dictionary<int, GridTreeRow>();

            foreach (var item in arg.Radky)
            {
                GridTreeRow row = new GridTreeRow();
                row.Data = item; 
                row.FZaokrouhleniCeny = fZaokrouhleniCeny;
                row.SpodniRadek = new Dictionary<DateTime, DecimalEx>();
                row.VrchniRadek = new Dictionary<DateTime, DecimalEx>();
                row.VrchniRadekSmlouva = new Dictionary<DateTime, bool>();
                row.BunkaKeependParovani = new Dictionary<DateTime, bool?>();
                row.Children = new ObservableCollection<IGridTreeRow>();
                row.STAV_AKCE = item.STAV_AKCE;
                // Rows are indexed by Kod so later rows can find their parent; a duplicate Kod
                // makes Dictionary.Add throw.
                stromecek.Add(row.Kod, row);

                // Vyplň finanční plán.
                if (arg.Radky.Where(p => p.Parent == item.Kod).Count() == 0)
                {
                    // Only rows that no other row names as parent get amounts. The property name
                    // depends on display type: OCNC reads upper from Cena and lower from CenaReal,
                    // while ROC and RNC read upper from CenaCerp.
                    cena_by_type = vratCenuVrchniDleTypu((TypFPZobrazeni)TM_FP_zobrazeni.TypZobrazeniFP);

                    // Records are picked by activity code, a non-null Cena and a display type
                    // equal to the current one.
                    var vrchniRozpis = arg.Rozpis.Where(p => p.K_cinnost == item.Kod && p.Cena != null && ((TypFPZobrazeni)p.TypZobrazeniFP == (TypFPZobrazeni)TM_FP_zobrazeni.TypZobrazeniFP));

                    if (vrchniRozpis.Count() > 0)
                    {
                    
                        // The row starts from an empty budget over its own span, and each record
                        // then replaces whatever entries exist in its month.
                        row.VrchniRadek = this.PrazdnyRozpocet(row.Zahajeni, row.Dokonceni);

                        foreach (var c in vrchniRozpis)
                        {
                            foreach (var d in row.VrchniRadek.Where(p => p.Key.Year == c.Rok && p.Key.Month == c.Mesic).ToList())
                            {
                                row.VrchniRadek.Remove(d.Key);
                            }

                            // The key is day 1 of the record's month, except in the row's
                            // completion month, where it is the last day. For a row finishing
                            // mid-month, its completion-month record lands on that month's final
                            // day.
                            DateTime datum = new DateTime(c.Rok, c.Mesic, (c.Mesic == item.Dokonceni.Month && c.Rok == item.Dokonceni.Year) ? DateTime.DaysInMonth(c.Rok, c.Mesic) : 1);
                            // The property is read by reflection and divided by the rounding
                            // factor. With factor 1000, a value of 12500 becomes 12.5 with 0
                            // decimal places; with factor 0 the value is kept as is with 2 decimal
                            // places.
                            row.VrchniRadek.Add(datum, new DecimalEx((decimal)c.GetType().GetProperty(cena_by_type).GetValue(c, null) / (fZaokrouhleniCeny == 0 ?  1 : fZaokrouhleniCeny), fZaokrouhleniCeny == 0 ? 2 : 0));
                        }

                        // Pokud máme vrchní rozpis, prohlásíme celou metodu za špatnou, syncrofile pak nevytvoří standart.
                        isTrue = false;
                    }
                    else
                        row.VrchniRadek = this.PrazdnyRozpocet(row.Zahajeni, row.Dokonceni);

                    // The lower line uses the same record filter as the upper one, including the
                    // non-null Cena test, but reads a different property.
                    cena_by_type = vratCenuSpodniDleTypu((TypFPZobrazeni)TM_FP_zobrazeni.TypZobrazeniFP);
                    var spodniRozpis = arg.Rozpis.Where(p => p.K_cinnost == item.Kod && p.Cena != null && ((TypFPZobrazeni)p.TypZobrazeniFP == (TypFPZobrazeni)TM_FP_zobrazeni.TypZobrazeniFP));
                    if (spodniRozpis.Count() > 0)
                    {
                        // As with the upper line, every entry of a record's month is removed
                        // before the record's value is added.
                        row.SpodniRadek = this.PrazdnyRozpocet(row.Zahajeni, row.Dokonceni);

                        // Naplní pouze v rozmezí rozpisů datumu.
                        foreach (var c in spodniRozpis)
                        {
                            foreach (var d in row.SpodniRadek.Where(p => p.Key.Year == c.Rok && p.Key.Month == c.Mesic).ToList())
                            {
                                row.SpodniRadek.Remove(d.Key);
                            }
                            // Lower-line keys are always day 1 of the month, unlike upper-line
                            // keys in the completion month.
                            DateTime datum = new DateTime(c.Rok, c.Mesic, 1);                            
                            row.SpodniRadek.Add(datum, new DecimalEx((decimal)c.GetType().GetProperty(cena_by_type).GetValue(c, null) / (fZaokrouhleniCeny == 0 ?  1 : fZaokrouhleniCeny), fZaokrouhleniCeny == 0 ? 2 : 0)); 
                                                            
                        }
                    }
                    else
                        row.SpodniRadek = this.PrazdnyRozpocet(row.Zahajeni, row.Dokonceni);
                }
                                

                // Přidání hotového radku.
                if (item.Parent == null || item.Parent == 0)
                {
                    // A Parent of null or 0 attaches the row directly under the variant root.
                    varianta.Children.Add(row);
                    row.Parent = varianta;
                }
                else
                {
                    // The parent must appear earlier in arg.Radky than the child; otherwise the
                    // dictionary lookup throws KeyNotFoundException.
                    row.Parent = stromecek[(int)item.Parent];
                    stromecek[(int)item.Parent].Children.Add(row);
                }
            }

            // The breakdown date range falls back to the variant's own dates when there are no
            // records. It is passed by ref into scitaniCen.
            DateTime maxRozpis = arg.Rozpis == null || arg.Rozpis.Count < 1 ? varianta.Dokonceni : arg.Rozpis.Max(p => p.Datum);
            DateTime minRozpis = arg.Rozpis == null || arg.Rozpis.Count < 1 ? varianta.Zahajeni : arg.Rozpis.Min(p => p.Datum);
                    

            // For each row in cinnosti that has children, its ancestors are walked upward and
            // widened so their start and completion cover the row's own.
            foreach (var item in cinnosti.Where(p => p.Children.Count > 0))
            {
                // Výpočet datumů od dokončení dětí.
                IGridTreeRow node = item.Parent;
                while (node != null)
                {
                    // A default DateTime counts as unset, so the ancestor copies the row's date
                    // before comparing.
                    if (node.Zahajeni == new DateTime())
                        node.Zahajeni = item.Zahajeni;
                    if (node.Dokonceni == new DateTime())
                        node.Dokonceni = item.Dokonceni;

                    if (node.Zahajeni > item.Zahajeni)
                        node.Zahajeni = item.Zahajeni;
                    if (node.Dokonceni < item.Dokonceni)
                        node.Dokonceni = item.Dokonceni;

                    node = node.Parent;
                }
            }

            // Příprava dat pro formulář
            scitaniCen(cinnosti.Where(p => p.Children.Count > 0), ref varianta, ref minRozpis, ref maxRozpis);

            // The root totals are computed after scitaniCen, so they add up its direct children's
            // already-summed Cena and CenaSkut.
            varianta.Cena = new DecimalEx(varianta.Children.Sum(p => p.Cena), (fZaokrouhleniCeny == 0 ? 2 : 0));
            varianta.CenaSkut = new DecimalEx(varianta.Children.Sum(p => p.CenaSkut), (fZaokrouhleniCeny == 0 ? 2 : 0));

            return new DataFP_dto{ Result = varianta, IsTrue = isTrue};
        }        

        /// <summary>
        /// Maps a display type to the property that lower-line amounts are read from. Any other
        /// type yields an empty string.
        /// </summary>
        string vratCenuSpodniDleTypu(TypFPZobrazeni typZobrazeniFP)
        {
            switch (typZobrazeniFP)
            {
                case TypFPZobrazeni.OCNC: return "CenaReal";
                case TypFPZobrazeni.RNC: return "CenaReal";
                case TypFPZobrazeni.ROC: return "Cena";
                default: return "";
            }
        }

        /// <summary>
        /// Maps a display type to the property that upper-line amounts are read from. Any other
        /// type yields an empty string.
        /// </summary>
        string vratCenuVrchniDleTypu(TypFPZobrazeni typZobrazeniFP)
        {
            switch (typZobrazeniFP)
            {
                case TypFPZobrazeni.OCNC: return "Cena";
                case TypFPZobrazeni.ROC: return "CenaCerp";
                case TypFPZobrazeni.RNC: return "CenaCerp";
                default: return "";
            }
        }

        /// <summary>
        /// Recurses post-order, so every child is summed through SectiCeny before its parent. The
        /// range passed down is the wider of the variant span and the breakdown range: a variant
        /// from January to June with breakdowns from February to August gives January to August.
        /// </summary>
        void scitaniCen(IEnumerable<IGridTreeRow> items, ref GridTreeRow varianta, ref DateTime min_rozpis_date, ref DateTime max_rozpis_date)
        {
            foreach (var node in items)            
            {
                if (node.Children.Count > 0)
                    scitaniCen(node.Children, ref varianta, ref min_rozpis_date, ref max_rozpis_date);
                SectiCeny(node, (varianta.Zahajeni > min_rozpis_date ? min_rozpis_date : varianta.Zahajeni), (varianta.Dokonceni < max_rozpis_date ? max_rozpis_date : varianta.Dokonceni));
            }
        }

        void onDeleteOverTimeItems(IGridTreeRow node, bool interact)
        {
            // Nothing happens without a node or a loaded plan control.
            if (node == null || finPlan == null)
                return;

            // The wait cursor is cleared either on the early return below or at ContextIdle, after
            // the asynchronous reinitialisation has been queued.
            Mouse.OverrideCursor = Cursors.Wait;
            var removedItems = new List<FPRozpisTM_dto>();
            // Collects, from every leaf under node, the entries dated outside that leaf's start
            // and completion months.
            VratPolozkyMimoZahajeniDokonceni(node, ref removedItems);

            if (removedItems.Count() == 0)
            {
                Mouse.OverrideCursor = null;
                return;
            }

            // Přeskládoání položek v finančním plánu. 
            foreach (var rozpisitem in removedItems)
            {
                var radek = finPlan.cinnosti;
                decimal? puvCenaCerp = rozpisitem.Cena;
                decimal? puvCenaReal = rozpisitem.CenaReal;
                IGridTreeRow row = new GridTreeRow();
                // The row is looked up by activity code in the plan's current rows; an entry with
                // no matching row is skipped.
                row = radek.FirstOrDefault(p => p.Kod == rozpisitem.K_cinnost);
                if (row != null)
                {

                    // Only the first plan cell in the same month and year as the removed entry is
                    // cleared.
                    var fpcell = finPlan.parovaniGNT[row].FirstOrDefault(p => p.Klic.Month == rozpisitem.Datum.Month && p.Klic.Year == rozpisitem.Datum.Year);

                    if (fpcell != null)
                    {
                        // The leaf's cell is emptied and its key is dropped from both lines, so
                        // the leaf no longer carries that month.
                        fpcell.Cislo = null;
                        fpcell.RealCislo = null;
                        row.VrchniRadek.Remove(fpcell.Klic);
                        row.SpodniRadek.Remove(fpcell.Klic);

                        // Each ancestor's cell for the same month is reduced by the removed
                        // amounts. A collected entry has only one of Cena and CenaReal set, so the
                        // other subtraction uses 0.
                        var parentnode = row.Parent;
                        while (parentnode != null)
                        {
                            var parentChildiPozice = finPlan.parovaniGNT[parentnode].FirstOrDefault(p => p.Klic.Month == rozpisitem.Datum.Month && p.Klic.Year == rozpisitem.Datum.Year);
                            if (parentChildiPozice != null)
                            {
                                // IsInitialized is false while the cell's numbers change and is
                                // set back to true once they are consistent.
                                parentChildiPozice.IsInitialized = false;

                                // An empty ancestor cell becomes 0 instead of being reduced.
                                if (parentChildiPozice.Cislo == null)
                                    parentChildiPozice.Cislo = new DecimalExEx(0, 2);
                                else
                                    parentChildiPozice.Cislo = new DecimalExEx(parentChildiPozice.Cislo.Value - (!puvCenaCerp.HasValue ? 0 : puvCenaCerp.Value), parentChildiPozice.Cislo.DecimalPlaces);

                                if (parentChildiPozice.RealCislo == null)
                                    parentChildiPozice.RealCislo = new DecimalEx(0, 2);
                                else
                                    parentChildiPozice.RealCislo = new DecimalEx(parentChildiPozice.RealCislo.Value - (!puvCenaReal.HasValue ? 0 : puvCenaReal.Value), parentChildiPozice.RealCislo.DecimalPlaces);

                                // The new totals are copied into the ancestor's own line
                                // dictionaries, but only where the month key already exists.
                                if (parentnode.VrchniRadek.ContainsKey(parentChildiPozice.Klic))
                                    parentnode.VrchniRadek[parentChildiPozice.Klic].Value = parentChildiPozice.Cislo.Value;
                                if (parentnode.SpodniRadek.ContainsKey(parentChildiPozice.Klic))
                                    parentnode.SpodniRadek[parentChildiPozice.Klic].Value = parentChildiPozice.RealCislo.Value;


                                // A total that reaches zero is cleared and its key removed. A
                                // parent cell of 500 minus a removed 200 keeps 300, while minus
                                // 500 it disappears.
                                if (parentChildiPozice.Cislo.Value == 0m)
                                {
                                    parentChildiPozice.Cislo = null;
                                    parentnode.VrchniRadek.Remove(parentChildiPozice.Klic);
                                }
                                if (parentChildiPozice.RealCislo.Value == 0m)
                                {
                                    parentChildiPozice.RealCislo = null;
                                    parentnode.SpodniRadek.Remove(parentChildiPozice.Klic);
                                }

                                parentChildiPozice.IsInitialized = true;
                            }
                            parentnode = parentnode.Parent;
                        }
                    }
                }
            }           

            // Removed entries are appended to _rozpisSmazList rather than replacing its earlier
            // contents.
            _rozpisSmazList.AddRange(removedItems);

            finPlan.InitFinPlanAsync();  
            ((DispatcherObject)finPlan).Dispatcher.BeginInvoke(new Action(() =>
            {
                Mouse.OverrideCursor = null;
            }), DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Walks down to the leaves and appends to ret one record per out-of-range entry.
        /// Upper-line entries fill Cena and lower-line entries fill CenaReal.
        /// </summary>
        void VratPolozkyMimoZahajeniDokonceni(IGridTreeRow node, ref List<FPRozpisTM_dto> ret)
        {
            DateTime zahajeni = node.Zahajeni;
            DateTime dokonceni = node.Dokonceni;

            if (node.Children.Count > 0 )
            {
                foreach (var child in node.Children)
                    VratPolozkyMimoZahajeniDokonceni(child, ref ret);
            }
            else
            {
                // zpracovani vrchniho radku FP
                if (node.VrchniRadek.Where(p => p.Key < new DateTime(zahajeni.Year, zahajeni.Month, 1) || p.Key > new DateTime(dokonceni.Year, dokonceni.Month, DateTime.DaysInMonth(dokonceni.Year, dokonceni.Month))).Count() > 0)
                {
                    // An entry is out of range when it falls before day 1 of the start month or
                    // after the last day of the completion month.
                    foreach (var item in node.VrchniRadek.Where(p => p.Key < new DateTime(zahajeni.Year, zahajeni.Month, 1) || p.Key > new DateTime(dokonceni.Year, dokonceni.Month, DateTime.DaysInMonth(dokonceni.Year, dokonceni.Month))))
                    {
                        FPRozpisTM_dto rec = new FPRozpisTM_dto();
                        DateTime datum = new DateTime(item.Key.Year, item.Key.Month, 1);

                        // When the leaf starts after the entry month's first day, the record date
                        // takes the start day, limited to that month's length; a start on the 31st
                        // gives the 30th in a 30-day month.
                        if (zahajeni.CompareTo(new DateTime(item.Key.Year, item.Key.Month, 1)) > 0)
                            datum = new DateTime(item.Key.Year, item.Key.Month, Math.Min(zahajeni.Day, DateTime.DaysInMonth(item.Key.Year, item.Key.Month)));

                        rec.K_cinnost = (int)node.Kod;
                        rec.Mesic = item.Key.Month;
                        rec.Rok = item.Key.Year;
                        rec.Cena = item.Value.Value;
                       
                        rec.Datum = datum;
                        ret.Add(rec);
                    }
                }

                    // zpracovani spodniho radku FP          
                    foreach (var item in node.SpodniRadek.Where(p => p.Key < new DateTime(zahajeni.Year, zahajeni.Month, 1) || p.Key > new DateTime(dokonceni.Year, dokonceni.Month, DateTime.DaysInMonth(dokonceni.Year, dokonceni.Month))))
                    {
                        FPRozpisTM_dto rec = new FPRozpisTM_dto();
                        // Same date rule as for the upper line; a lower-line entry is reported
                        // even when the upper line had none out of range.
                        DateTime datum = new DateTime(item.Key.Year, item.Key.Month, 1);

                        if (zahajeni.CompareTo(new DateTime(item.Key.Year, item.Key.Month, 1)) > 0)
                            datum = new DateTime(item.Key.Year, item.Key.Month, Math.Min(zahajeni.Day, DateTime.DaysInMonth(item.Key.Year, item.Key.Month)));

                        rec.K_cinnost = (int)node.Kod;
                        rec.Mesic = item.Key.Month;
                        rec.Rok = item.Key.Year;
                        rec.CenaReal = item.Value.Value;
                        
                        rec.Datum = datum;
                        ret.Add(rec);
                    }
            }
        }
    }
}
