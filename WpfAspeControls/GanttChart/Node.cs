// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// a row of the schedule tree (construction variant, object, activity, milestone, requirement) with its dates, links and breaks.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using AspeSdilene.Enums;
using AspeServer.Interface.SharedDTO;

namespace WpfAspeControls.GanttChart
{
    /// <summary>
    /// Uzel harmonogramu. Datum dokončení se počítá z data zahájení a trvání přes pracovní dny kalendáře
    /// (<see cref="GanttCalendar"/>); nadřízený uzel pokrývá své podřízené (<see cref="SetDateByChild"/>).
    /// </summary>
    public partial class Node : INotifyPropertyChanged, INotifyPropertyChanging
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>Před a po změně WBS kteréhokoli uzlu.</summary>
        public static event EventHandler OnWBSChanging;
        public static event EventHandler OnWBSChanged;

        public void RaisePropertyChanged(string nazev)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nazev));
        }

        public void RaisePropertyChanging(string nazev)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(nazev));
        }

        public int Kod { get; set; }
        public int KodRStrom { get; set; }
        public int? KodRStromPredch { get; set; }
        public TYP_UZLU TypUzlu { get; set; }
        public int TypCinnosti { get; set; }
        public NodeDetail NodeDetail { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public string PKV { get; set; }
        /// <summary>Razítko věty uzlu (kontrola souběžné změny při uložení a mazání).</summary>
        public byte[] Razitko { get; set; }
        public Node Parent { get; set; }
        public ObservableCollection<Node> Childs { get; set; } = new ObservableCollection<Node>();
        public List<Dependency> Dependencis { get; set; }
        public List<Termination> Terminations { get; set; } = new List<Termination>();
        public List<TerminationVazby> TerminationsVazby { get; set; } = new List<TerminationVazby>();
        public int Level { get; set; }
        public int Pozice { get; set; }
        public int Index { get; set; }
        public int Index2 { get; set; }
        /// <summary>Automatický režim pozice (termíny řídí vazby).</summary>
        public bool TypPozice { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsVisible { get; set; }
        public bool IsWBSReadOnly { get; set; }
        public bool IsPotreba { get; set; }
        public bool HotovoZCerpani { get; set; }
        public int KodCiselniky { get; set; }
        public List<int> KodPotreby { get; set; } = new List<int>();
        public DecimalEx Price { get; set; } = new DecimalEx(0, 2);
        public DecimalEx NC { get; set; } = new DecimalEx(0, 2);
        public decimal RealPrice { get; set; }
        public decimal CenaCerpano { get; set; }
        public decimal Mnozstvi { get; set; }
        public decimal Hotovo { get; set; }
        public decimal Prostaveno { get; set; }
        public Dictionary<DateTime, decimal> MonthPriceOC { get; set; }
        public Dictionary<DateTime, decimal> MonthPriceNC { get; set; }
        public Dictionary<DateTime, decimal> MonthRealPrices { get; set; } = new Dictionary<DateTime, decimal>();
        public ObservableCollectionEx<NonLinearPriceClass> NonLinearBudget { get; set; }
        public HgmNodeErrorsList Errors { get; } = new HgmNodeErrorsList();
        public DateTime? StartPuv { get; set; }
        public DateTime? EndPuv { get; set; }
        /// <summary>Uzel leží na kritické cestě (viz GridDefData.OznacKritickouCestu).</summary>
        public bool NaKritickeCeste { get; set; }

        private string wbs;
        /// <summary>WBS kód; jeho změna ohlásí OnWBSChanging a OnWBSChanged.</summary>
        public string WBS
        {
            get { return wbs; }
            set
            {
                if (wbs == value) return;
                OnWBSChanging?.Invoke(this, EventArgs.Empty);
                wbs = value;
                OnWBSChanged?.Invoke(this, EventArgs.Empty);
                RaisePropertyChanged("WBS");
            }
        }

        private DateTime start;
        private DateTime end;
        public DateTime Start
        {
            get { return start; }
            set { RaisePropertyChanging("Start"); start = value; trvani = null; RaisePropertyChanged("Start"); }
        }
        public DateTime End
        {
            get { return end; }
            set { RaisePropertyChanging("End"); end = value; trvani = null; RaisePropertyChanged("End"); }
        }

        private int? trvani;
        /// <summary>
        /// Trvání v pracovních dnech od zahájení do dokončení (obojí včetně), bez přerušení uzlu. Načtené trvání (TM čte délku
        /// činnosti z databáze dřív, než z ní spočte dokončení) platí, dokud se nezmění zahájení nebo dokončení.
        /// </summary>
        public int Duration
        {
            get { return trvani ?? GanttCalendar.GetDuration(Start, End, Terminations); }
            set { trvani = value; }
        }

        public bool HasChildren { get { return Childs != null && Childs.Count > 0; } }
        /// <summary>Má podřízené uzly, které jsou ve finančním plánu (ne potřeby).</summary>
        public bool HasChildrenFinPlan { get { return Childs != null && Childs.Any(p => !p.IsPotreba); } }
        private bool? maPotreby, maPolozky;
        /// <summary>Má potřeby (podřízené uzly potřeb; TM ho nastaví z počtu potřeb v databázi, dřív než je načte).</summary>
        public bool HasPotreby { get { return maPotreby ?? (Childs != null && Childs.Any(p => p.IsPotreba)); } set { maPotreby = value; } }
        /// <summary>Má položky (kódy potřeb uzlu; TM ho nastaví z počtu položek v databázi).</summary>
        public bool HasPolozky { get { return maPolozky ?? (KodPotreby != null && KodPotreby.Count > 0); } set { maPolozky = value; } }
        /// <summary>Označení uzlu v grafu (TM: milník označený červeně).</summary>
        public CheckedEnum IsChecked { get; set; }
        public bool IsMilestone { get { return TypUzlu == TYP_UZLU.Milnik; } }
        public bool IsNotMilestone { get { return !IsMilestone; } }
        public bool IsCinnost { get { return TypUzlu == TYP_UZLU.Cinnost || TypUzlu == TYP_UZLU.HMG_Cinnost; } }
        /// <summary>Uzel bez podřízených (list stromu).</summary>
        public bool IsLast { get { return !HasChildren; } }

        /// <summary>Uzel a všichni jeho potomci (do hloubky).</summary>
        public IEnumerable<Node> GetNodeAndDescendants()
        {
            return new[] { this }.Concat((Childs ?? new ObservableCollection<Node>()).SelectMany(n => n.GetNodeAndDescendants()));
        }

        /// <summary>Hluboká kopie podstromu (rodič kořene kopie je rodič originálu).</summary>
        public Node Clone()
        {
            Node kopie = (Node)MemberwiseClone();
            kopie.PropertyChanged = null;
            kopie.PropertyChanging = null;
            kopie.Terminations = Terminations == null ? null : Terminations.Select(t => t.Clone()).ToList();
            kopie.TerminationsVazby = TerminationsVazby == null ? null : new List<TerminationVazby>(TerminationsVazby);
            kopie.Dependencis = Dependencis == null ? null : new List<Dependency>(Dependencis);
            kopie.KodPotreby = KodPotreby == null ? null : new List<int>(KodPotreby);
            kopie.Childs = new ObservableCollection<Node>();
            if (Childs != null)
                foreach (Node c in Childs)
                {
                    Node k = c.Clone();
                    k.Parent = kopie;
                    kopie.Childs.Add(k);
                }
            return kopie;
        }

        /// <summary>Přidá přerušení činnosti od zahájení do dokončení (obojí včetně).</summary>
        public void AddTermination(string znacka, string nazev, DateTime zahajeni, DateTime dokonceni, int kodVazba, Typ_Preruseni typ)
        {
            if (Terminations == null) Terminations = new List<Termination>();
            RaisePropertyChanging("addTermination");
            Terminations.Add(new Termination { Znacka = znacka, Nazev = nazev, Start = zahajeni, End = dokonceni, KodVazba = kodVazba, Typ = typ });
            RaisePropertyChanged("addTermination");
        }

        public void RemoveTermination(Termination t)
        {
            if (Terminations == null) return;
            RaisePropertyChanging("removeTermination");
            Terminations.Remove(t);
            RaisePropertyChanged("removeTermination");
        }

        public void RemoveAllTermination()
        {
            RaisePropertyChanging("removeTermination");
            Terminations = new List<Termination>();
            RaisePropertyChanged("removeTermination");
        }

        /// <summary>Odebere podřízený uzel (i s jeho podstromem).</summary>
        public void RemoveChildNode(Node uzel)
        {
            if (Childs == null || !Childs.Contains(uzel)) return;
            RaisePropertyChanging("removeChild");
            Childs.Remove(uzel);
            uzel.Parent = null;
            RaisePropertyChanged("removeChild");
        }

        /// <summary>Nastaví zahájení a dokončení podle podřízených (nejdřívější zahájení, nejpozdější dokončení); pak totéž u nadřízeného.</summary>
        public void SetDateByChild()
        {
            if (HasChildren)
            {
                Start = Childs.Min(c => c.Start);
                End = Childs.Max(c => c.End);
            }
            if (Parent != null) Parent.SetDateByChild();
        }

        /// <summary>Přečísluje WBS podřízených: WBS rodiče, tečka a pořadí (od 1) podle pozice.</summary>
        public void ReindexWBSChildren()
        {
            if (Childs == null) return;
            int i = 1;
            foreach (Node c in Childs.OrderBy(p => p.Pozice).ToList())
            {
                c.WBS = (Level == 0 || string.IsNullOrEmpty(WBS) ? "" : WBS + ".") + i++;
                c.ReindexWBSChildren();
            }
        }

        /// <summary>
        /// Posune uzel podle vazeb, kde je následníkem: zahájení (u vazby končící začátkem) nebo dokončení (končící koncem)
        /// nesmí být dřív, než dovolí předchůdce a odstup (v pracovních dnech). Trvání zůstává.
        /// </summary>
        public void MoveForDependencis()
        {
            if (Dependencis == null || Parent == null) return;
            Node koren = this;
            while (koren.Parent != null) koren = koren.Parent;
            int trvani = Duration;
            foreach (Dependency d in Dependencis.Where(p => p.EndNodeKodRStrom == KodRStrom))
            {
                Node predchudce = koren.GetNodeAndDescendants().FirstOrDefault(n => n.KodRStrom == d.StartNodeKodRStrom);
                if (predchudce == null) continue;
                DateTime od = (d.DependencyType == DependencyTypes.ZaZa || d.DependencyType == DependencyTypes.ZaKo) ? predchudce.Start : predchudce.End;
                DateTime nejdrive = d.DependencyType == DependencyTypes.ZaZa ? GanttCalendar.AddWorkDays(od, d.Delay, Terminations)
                    : GanttCalendar.AddWorkDays(od, d.Delay + 1, Terminations);
                if (d.DependencyType == DependencyTypes.KoKo || d.DependencyType == DependencyTypes.ZaKo)
                {
                    if (End < nejdrive)
                    {
                        End = GanttCalendar.GetPreviewWorkDay(nejdrive.AddDays(-1), Terminations);
                        Start = GanttCalendar.GetBeginning(End, trvani, Terminations);
                    }
                }
                else if (Start < nejdrive)
                {
                    Start = nejdrive;
                    End = GanttCalendar.GetEnding(Start, trvani, Terminations);
                }
            }
        }

        public override string ToString() { return Znacka + " " + Nazev; }
    }

    /// <summary>Detail uzlu uložený v databázi (typ a razítko).</summary>
    public partial class NodeDetail
    {
        public TYP_UZLU Typ { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>Vazba dvou uzlů (podle kódů r_strom) s odstupem ve dnech.</summary>
    public partial class Dependency
    {
        public int Kod { get; set; }
        public int StartNodeKodRStrom { get; set; }
        public int EndNodeKodRStrom { get; set; }
        /// <summary>Kód r_strom předchůdce (jak ho vede seznam vazeb uzlu, VazbyTM.KodRstrom).</summary>
        public int KodRStrom { get { return StartNodeKodRStrom; } }
        public TYP_UZLU StartNodeTyp { get; set; }
        public TYP_UZLU EndNodeTyp { get; set; }
        public DependencyTypes DependencyType { get; set; }
        public int Delay { get; set; }
        public byte[] Razitko { get; set; }
    }

    /// <summary>Přerušení (termín) činnosti: nepracovní úsek od Start do End (obojí včetně).</summary>
    public partial class Termination : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public int KodVazba { get; set; }
        public int? KodCiselnik { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        private DateTime start, end;
        public DateTime Start { get { return start; } set { start = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Start")); } }
        public DateTime End { get { return end; } set { end = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("End")); } }
        public Typ_Preruseni Typ { get; set; }
        public byte[] Razitko { get; set; }
        /// <summary>Kód přerušení (kód vazby).</summary>
        public int Kod { get { return KodVazba; } set { KodVazba = value; } }
        /// <summary>Den, měsíc a rok zahájení a délka ve dnech (obojí konce včetně).</summary>
        public int Den { get { return Start.Day; } }
        public int Mesic { get { return Start.Month; } }
        public int Rok { get { return Start.Year; } }
        public int Delka { get { return (End.Date - Start.Date).Days + 1; } }

        /// <summary>Den leží v přerušení.</summary>
        public bool Obsahuje(DateTime den) { return den.Date >= Start.Date && den.Date <= End.Date; }

        public Termination Clone() { Termination t = (Termination)MemberwiseClone(); t.PropertyChanged = null; return t; }
    }

    /// <summary>Přerušení z číselníku přiřazené uzlu (vazba na číselník přerušení).</summary>
    public partial class TerminationVazby
    {
        public int KodVazba { get; set; }
        public int KodCiselnik { get; set; }
    }

    /// <summary>Významný bod harmonogramu (datum u uzlu).</summary>
    public partial class GanttPoints
    {
        public int Kod { get; set; }
        public int KodRStromNode { get; set; }
        public DateTime Datum { get; set; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public int? WFInstance { get; set; }
        public bool? WFSchvalen { get; set; }
        public decimal? Cena { get; set; }
    }

    /// <summary>Nelineární rozpis ceny: částka v měsíci.</summary>
    public class NonLinearPriceClass
    {
        public NonLinearPriceClass(DecimalEx cena, DateTime datum)
        {
            Cena = cena;
            Datum = datum;
        }
        public int Kod { get; set; }
        public DecimalEx Cena { get; set; }
        public DateTime Datum { get; set; }
        public DecimalEx Price { get { return Cena; } }
        public DateTime Date { get { return Datum; } }
    }

    /// <summary>ObservableCollection, která se dá naplnit najednou.</summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx() { }
        public ObservableCollectionEx(IEnumerable<T> polozky) : base(polozky) { }
    }
}
