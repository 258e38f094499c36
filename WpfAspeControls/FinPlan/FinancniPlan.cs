// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the financial plan (FinPlan): rows of the tree with monthly amounts (plan above, actual below), the grid control and rounding.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using AspeServer.Interface.SharedDTO;

namespace WpfAspeControls.FinPlan.FinancniPlan
{
    /// <summary>Zaokrouhlení cen finančního plánu (hodnota se ukládá u varianty).</summary>
    public enum FaktorZaokrouhleni
    {
        /// <summary>Bez zaokrouhlení: faktor 0, dvě desetinná místa.</summary>
        Nezaokrouhlovat = 0,
        /// <summary>Na jednotky: faktor 1, bez desetinných míst.</summary>
        Jednotky = 1,
        /// <summary>Na tisíce: faktor 1000.</summary>
        Tisice = 2,
        bez = Nezaokrouhlovat, jednotky = Jednotky, tisice = Tisice, Cele = Jednotky, Faktor1 = Jednotky,
    }

    /// <summary>Převod zaokrouhlení na faktor, kterým se dělí ceny (0 = nedělit, dvě desetinná místa).</summary>
    public static class Zaokrouhlovani
    {
        public static decimal GetFaktor(FaktorZaokrouhleni typ)
        {
            switch (typ)
            {
                case FaktorZaokrouhleni.Jednotky: return 1m;
                case FaktorZaokrouhleni.Tisice: return 1000m;
                default: return 0m;
            }
        }

        public static FaktorZaokrouhleni GetTyp(decimal faktor)
        {
            if (faktor == 1000m) return FaktorZaokrouhleni.Tisice;
            if (faktor == 1m) return FaktorZaokrouhleni.Jednotky;
            return FaktorZaokrouhleni.Nezaokrouhlovat;
        }
    }

    /// <summary>Číslo buňky s počtem desetinných míst zadaným volitelně (bez něj dvě).</summary>
    public class DecimalExEx : DecimalEx
    {
        public DecimalExEx(decimal hodnota, int? desetinnaMista) : base(hodnota, desetinnaMista ?? 2) { }
    }

    /// <summary>Řádek finančního plánu (stavba, objekt, činnost) s měsíčními částkami.</summary>
    public interface IGridTreeRow
    {
        int Kod { get; }
        int KodRStrom { get; }
        int K_Rstrom { get; }
        string Znacka { get; set; }
        string Nazev { get; set; }
        string STAV_AKCE { get; }
        int Level { get; }
        /// <summary>Faktor zaokrouhlení cen řádku (viz Zaokrouhlovani).</summary>
        decimal FZaokrouhleniCeny { get; }
        DateTime Zahajeni { get; set; }
        DateTime Dokonceni { get; set; }
        decimal Cena { get; }
        decimal CenaSkut { get; }
        IGridTreeRow Parent { get; set; }
        ObservableCollection<IGridTreeRow> Children { get; set; }
        bool HasChildren { get; }
        /// <summary>Řádek byl v mřížce upraven (ukládá se jen změněný).</summary>
        bool Changed { get; set; }
        /// <summary>Plán po měsících (klíč: den v měsíci).</summary>
        Dictionary<DateTime, DecimalEx> VrchniRadek { get; set; }
        /// <summary>Skutečnost po měsících.</summary>
        Dictionary<DateTime, DecimalEx> SpodniRadek { get; set; }
    }

    /// <summary>Řádek finančního plánu nad daty ze serveru (<see cref="GridTreeRow_dto"/>).</summary>
    public class GridTreeRow : IGridTreeRow
    {
        public GridTreeRow_dto Data { get; set; }
        public decimal FZaokrouhleniCeny { get; set; }
        private int? kod, kodRStrom, kRstrom;
        public int Kod { get { return kod ?? (Data == null ? 0 : Data.Kod); } set { kod = value; } }
        public int KodRStrom { get { return kodRStrom ?? (Data == null ? 0 : Data.KodRStrom); } set { kodRStrom = value; } }
        public int K_Rstrom { get { return kRstrom ?? (Data == null ? 0 : Data.K_Rstrom); } set { kRstrom = value; } }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string STAV_AKCE { get; set; }
        public int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }
        private DateTime? zahajeni, dokonceni;
        public DateTime Zahajeni { get { return zahajeni ?? (Data == null ? default(DateTime) : Data.Zahajeni); } set { zahajeni = value; } }
        public DateTime Dokonceni { get { return dokonceni ?? (Data == null ? default(DateTime) : Data.Dokonceni); } set { dokonceni = value; } }
        /// <summary>Součty řádku (plán a skutečnost).</summary>
        public DecimalEx Cena { get; set; }
        public DecimalEx CenaSkut { get; set; }
        decimal IGridTreeRow.Cena { get { return Cena != null ? Cena.Value : (VrchniRadek == null ? 0 : VrchniRadek.Values.Sum(p => p.Value)); } }
        decimal IGridTreeRow.CenaSkut { get { return CenaSkut != null ? CenaSkut.Value : (SpodniRadek == null ? 0 : SpodniRadek.Values.Sum(p => p.Value)); } }
        public IGridTreeRow Parent { get; set; }
        public ObservableCollection<IGridTreeRow> Children { get; set; } = new ObservableCollection<IGridTreeRow>();
        public bool HasChildren { get { return Children != null && Children.Count > 0; } }
        public bool Visible { get; set; }
        public bool Changed { get; set; }
        public Dictionary<DateTime, DecimalEx> VrchniRadek { get; set; } = new Dictionary<DateTime, DecimalEx>();
        public Dictionary<DateTime, DecimalEx> SpodniRadek { get; set; } = new Dictionary<DateTime, DecimalEx>();
        /// <summary>Měsíce plánu převzaté ze smlouvy.</summary>
        public Dictionary<DateTime, bool> VrchniRadekSmlouva { get; set; } = new Dictionary<DateTime, bool>();
        /// <summary>Párování buňky s harmonogramem (null = nepárováno).</summary>
        public Dictionary<DateTime, bool?> BunkaKeependParovani { get; set; } = new Dictionary<DateTime, bool?>();
    }

    /// <summary>Rozpis ceny do měsíců.</summary>
    public static class Price
    {
        /// <summary>
        /// Lineární rozpočet: cena rozdělená do měsíců od zahájení do dokončení podle počtu dnů v každém měsíci
        /// (klíč prvního měsíce je zahájení, ostatních první den měsíce); zaokrouhlený zbytek jde do posledního měsíce.
        /// </summary>
        public static Dictionary<DateTime, DecimalEx> LinearniRozpocet(DateTime zahajeni, DateTime dokonceni, decimal cena, int desetinnaMista)
        {
            var vysledek = new Dictionary<DateTime, DecimalEx>();
            if (dokonceni < zahajeni) return vysledek;
            decimal dnu = (decimal)(dokonceni.Date - zahajeni.Date).TotalDays + 1;
            decimal rozepsano = 0;
            DateTime od = zahajeni.Date;
            while (od <= dokonceni.Date)
            {
                DateTime konecMesice = new DateTime(od.Year, od.Month, DateTime.DaysInMonth(od.Year, od.Month));
                DateTime doMes = konecMesice < dokonceni.Date ? konecMesice : dokonceni.Date;
                decimal castka = doMes == dokonceni.Date ? cena - rozepsano
                    : Math.Round(cena * ((decimal)(doMes - od).TotalDays + 1) / dnu, desetinnaMista);
                rozepsano += castka;
                vysledek.Add(od, new DecimalEx(castka, desetinnaMista));
                od = doMes.AddDays(1);
            }
            return vysledek;
        }
    }

    /// <summary>Buňka finančního plánu: měsíc (Klic) řádku (Node).</summary>
    public class FinPlanCell
    {
        public IGridTreeRow Node { get; set; }
        public DateTime Klic { get; set; }
        public DecimalExEx Cislo { get; set; }
        public DecimalEx RealCislo { get; set; }
        public DecimalEx Rozepsano { get; set; }
        public decimal? ZbyvaRozepsat { get; set; }
        public int IdRadku { get; set; }
        public int IdSloupce { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsInitialized { get; set; }
        public bool JePrazdnaBunka { get; set; }
        public bool JeSouctovySloupec { get; set; }
        public bool ProbehlaKorekce { get; set; }
        public string Text { get; set; }
        public string Text2 { get; set; }
    }

    /// <summary>Záhlaví sloupce měsíce (dva řádky textu).</summary>
    public class HeaderObjectColumn
    {
        public string VrchniText { get; set; }
        public string SpodniText { get; set; }
        public override string ToString() { return (VrchniText ?? "") + (SpodniText ?? ""); }
    }

    /// <summary>
    /// Mřížka finančního plánu: řádek na činnost (<see cref="cinnosti"/>), sloupec na měsíc; <see cref="InitFinPlanAsync"/> z řádků
    /// sestaví buňky (<see cref="dataSource"/>, <see cref="parovaniGNT"/>).
    /// </summary>
    public class FinPlanControl : UserControl
    {
        public delegate void DeleteOverTimeItemsHandler(IGridTreeRow node, bool interact);
        public event DeleteOverTimeItemsHandler onDeleteOverTimeItems;
        public event Action onCellChanged;

        public DataGrid FPGrid { get; } = new DataGrid { AutoGenerateColumns = false, FrozenColumnCount = 2 };
        public ObservableCollection<IGridTreeRow> cinnosti { get; set; } = new ObservableCollection<IGridTreeRow>();
        public ObservableCollection<ObservableCollection<FinPlanCell>> dataSource { get; } = new ObservableCollection<ObservableCollection<FinPlanCell>>();
        public Dictionary<IGridTreeRow, ObservableCollection<FinPlanCell>> parovaniGNT { get; } = new Dictionary<IGridTreeRow, ObservableCollection<FinPlanCell>>();
        public decimal fZaokrouhleniCeny { get; set; }
        public bool IsRealPriceVisible { get; set; }

        public FinPlanControl()
        {
            Content = FPGrid;
            FPGrid.CellEditEnding += (s, e) =>
            {
                if (e.Row.Item is ObservableCollection<FinPlanCell> radek && radek.Count > 0 && radek[0].Node != null) radek[0].Node.Changed = true;
                onCellChanged?.Invoke();
            };
        }

        /// <summary>Ohlásí položky rozpisu mimo zahájení a dokončení řádku (volající je smaže).</summary>
        public void SmazPolozkyMimoTermin(IGridTreeRow radek, bool interaktivne) { onDeleteOverTimeItems?.Invoke(radek, interaktivne); }

        /// <summary>
        /// Sestaví buňky: první řádek je záhlaví (značka, název, měsíce od nejdřívějšího zahájení do nejpozdějšího dokončení),
        /// pak řádek na činnost s plánem a skutečností měsíce.
        /// </summary>
        public void InitFinPlanAsync()
        {
            dataSource.Clear();
            parovaniGNT.Clear();
            FPGrid.Columns.Clear();
            if (cinnosti == null || cinnosti.Count == 0) return;
            DateTime od = cinnosti.Min(p => p.Zahajeni), doM = cinnosti.Max(p => p.Dokonceni);
            var mesice = new List<DateTime>();
            for (DateTime m = new DateTime(od.Year, od.Month, 1); m <= doM; m = m.AddMonths(1)) mesice.Add(m);
            var zahlavi = new ObservableCollection<FinPlanCell>
            {
                new FinPlanCell { Text = "Značka", IdSloupce = 0 },
                new FinPlanCell { Text = "Název", IdSloupce = 1 },
            };
            FPGrid.Columns.Add(new DataGridTextColumn { Header = "" });
            FPGrid.Columns.Add(new DataGridTextColumn { Header = "" });
            foreach (DateTime m in mesice)
            {
                zahlavi.Add(new FinPlanCell { Klic = m, IdSloupce = zahlavi.Count, Text = m.ToString("MM"), Text2 = m.Year.ToString() });
                FPGrid.Columns.Add(new DataGridTextColumn { Header = new HeaderObjectColumn { VrchniText = m.Year.ToString(), SpodniText = m.ToString("MM") } });
            }
            dataSource.Add(zahlavi);
            int idRadku = 1;
            foreach (IGridTreeRow r in cinnosti)
            {
                var bunky = new ObservableCollection<FinPlanCell>();
                foreach (DateTime m in mesice)
                {
                    var plan = r.VrchniRadek == null ? null : r.VrchniRadek.Where(p => p.Key.Year == m.Year && p.Key.Month == m.Month).Select(p => p.Value).ToList();
                    var skut = r.SpodniRadek == null ? null : r.SpodniRadek.Where(p => p.Key.Year == m.Year && p.Key.Month == m.Month).Select(p => p.Value).ToList();
                    bunky.Add(new FinPlanCell
                    {
                        Node = r,
                        Klic = plan != null && plan.Count > 0 ? r.VrchniRadek.First(p => p.Key.Year == m.Year && p.Key.Month == m.Month).Key : m,
                        Cislo = plan == null || plan.Count == 0 ? null : new DecimalExEx(plan.Sum(p => p.Value), plan[0].DecimalPlaces),
                        RealCislo = skut == null || skut.Count == 0 ? null : new DecimalEx(skut.Sum(p => p.Value), skut[0].DecimalPlaces),
                        IdRadku = idRadku,
                        IdSloupce = bunky.Count + 2,
                        IsExpanded = true,
                        IsInitialized = true,
                        JePrazdnaBunka = m < new DateTime(r.Zahajeni.Year, r.Zahajeni.Month, 1) || m > r.Dokonceni,
                    });
                }
                dataSource.Add(bunky);
                parovaniGNT[r] = bunky;
                idRadku++;
            }
        }
    }
}

namespace WpfAspeControls.FinPlan.FinancniPlan
{
    /// <summary>Finanční plán technologického modelu (řádky jsou činnosti TM).</summary>
    public class FinPlanControlTM : FinPlanControl
    {
    }
}
