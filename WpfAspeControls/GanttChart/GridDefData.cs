// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the data behind the schedule control: the node tree, its visible rows and the undo/redo backups.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace WpfAspeControls.GanttChart.GridDef
{
    /// <summary>Záloha stromu před změnou (krok zpět): co se změnilo (událost) u kterého uzlu.</summary>
    public partial class BackupData
    {
        public string EventName { get; set; }
        public string ZnackaNode { get; set; }
        public int KodRStrom { get; set; }
        /// <summary>Kopie stromu před změnou.</summary>
        public List<Node> Strom { get; set; }
    }

    /// <summary>
    /// Data harmonogramu: strom uzlů (<see cref="Source"/>), jeho zobrazené řádky (<see cref="Display"/>: uzly, jejichž předci jsou rozbalení)
    /// a zálohy pro krok zpět a vpřed. Změna vlastnosti uzlu (ohlášená před změnou) uloží zálohu, není-li zálohování zastaveno.
    /// </summary>
    public class GridDefData
    {
        private readonly GanttChart graf;
        private bool zastaveno;
        private bool zalohyZastaveny;

        public GridDefData(GanttChart graf) { this.graf = graf; }

        public ObservableCollection<Node> Source { get; } = new ObservableCollection<Node>();
        public ObservableCollection<Node> Display { get; } = new ObservableCollection<Node>();
        /// <summary>Nejmenší použitý kód: nové uzly a vazby dostávají záporné kódy pod ním (--MinID).</summary>
        public int MinID { get; set; }
        public bool OznacitKritickouCestu { get; set; }
        public List<BackupData> BackUpData { get; } = new List<BackupData>();
        public List<BackupData> BackUpDataRedo { get; } = new List<BackupData>();
        public event System.EventHandler BackUpChanged;

        /// <summary>Uzel s daným kódem r_strom kdekoli ve stromu.</summary>
        public Node VratNode(int kodRStrom)
        {
            return Source.SelectMany(n => n.GetNodeAndDescendants()).FirstOrDefault(n => n.KodRStrom == kodRStrom);
        }

        /// <summary>Znovu sestaví zobrazené řádky ze stromu (není-li graf zastaven).</summary>
        public void Refresh()
        {
            if (zastaveno) return;
            Display.Clear();
            foreach (Node n in Source) Pridej(n, 0, true);
        }

        private void Pridej(Node n, int uroven, bool viditelny)
        {
            n.Level = uroven;
            n.IsVisible = viditelny;
            if (viditelny) Display.Add(n);
            if (n.Childs != null)
                foreach (Node c in n.Childs)
                {
                    c.Parent = n;
                    Pridej(c, uroven + 1, viditelny && n.IsExpanded);
                }
        }

        public void StopGant() { zastaveno = true; }
        public void StartGant() { zastaveno = false; }
        public void StopBackUp() { zalohyZastaveny = true; }

        /// <summary>Začne sledovat změny uzlů (po naplnění nebo po otevřeném dialogu) a zálohy znovu povolí.</summary>
        public void InitBackUp()
        {
            zalohyZastaveny = false;
            foreach (Node n in Source.SelectMany(p => p.GetNodeAndDescendants()))
            {
                n.PropertyChanging -= Uzel_PropertyChanging;
                n.PropertyChanging += Uzel_PropertyChanging;
            }
        }

        private void Uzel_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (zalohyZastaveny || zastaveno) return;
            Node n = sender as Node;
            Zalohuj(e.PropertyName, n);
        }

        /// <summary>Uloží zálohu celého stromu (krok zpět) a smaže kroky vpřed.</summary>
        public void BackUp()
        {
            Zalohuj("BackUp", null);
            BackUpDataRedo.Clear();
        }

        private void Zalohuj(string udalost, Node n)
        {
            BackUpData.Add(new BackupData
            {
                EventName = udalost,
                ZnackaNode = n == null ? "" : n.Znacka,
                KodRStrom = n == null ? 0 : n.KodRStrom,
                Strom = Source.Select(p => p.Clone()).ToList()
            });
            BackUpChanged?.Invoke(this, System.EventArgs.Empty);
        }

        private void Obnov(List<Node> strom)
        {
            Source.Clear();
            foreach (Node n in strom) Source.Add(n);
            InitBackUp();
            Refresh();
        }

        /// <summary>Vrátí strom do stavu zálohy bd; ta a pozdější zálohy jdou do kroků vpřed.</summary>
        public void Undo(BackupData bd)
        {
            int i = BackUpData.IndexOf(bd);
            if (i < 0) return;
            List<Node> soucasny = Source.Select(p => p.Clone()).ToList();
            for (int j = BackUpData.Count - 1; j >= i; j--)
            {
                BackupData z = BackUpData[j];
                BackUpData.RemoveAt(j);
                List<Node> pred = z.Strom;
                z.Strom = soucasny;
                soucasny = pred;
                BackUpDataRedo.Add(z);
            }
            Obnov(soucasny);
            BackUpChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>Znovu provede vrácené kroky až po bd.</summary>
        public void Redo(BackupData bd)
        {
            int i = BackUpDataRedo.IndexOf(bd);
            if (i < 0) return;
            List<Node> soucasny = Source.Select(p => p.Clone()).ToList();
            for (int j = BackUpDataRedo.Count - 1; j >= i; j--)
            {
                BackupData z = BackUpDataRedo[j];
                BackUpDataRedo.RemoveAt(j);
                List<Node> po = z.Strom;
                z.Strom = soucasny;
                soucasny = po;
                BackUpData.Add(z);
            }
            Obnov(soucasny);
            BackUpChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>Označí uzly na kritické cestě (uzly, jejichž dokončení je dokončením kořene, a jejich předchůdci po vazbách).</summary>
        public void OznacKritickouCestu()
        {
            foreach (Node n in Source.SelectMany(p => p.GetNodeAndDescendants())) n.NaKritickeCeste = false;
            if (!OznacitKritickouCestu) return;
            foreach (Node koren in Source)
            {
                var vsechny = koren.GetNodeAndDescendants().ToList();
                var fronta = new Queue<Node>(vsechny.Where(n => !n.HasChildren && n.End == koren.End));
                while (fronta.Count > 0)
                {
                    Node n = fronta.Dequeue();
                    if (n.NaKritickeCeste) continue;
                    n.NaKritickeCeste = true;
                    if (n.Dependencis == null) continue;
                    foreach (Dependency d in n.Dependencis.Where(p => p.EndNodeKodRStrom == n.KodRStrom))
                    {
                        Node pred = vsechny.FirstOrDefault(p => p.KodRStrom == d.StartNodeKodRStrom);
                        if (pred != null) fronta.Enqueue(pred);
                    }
                }
            }
        }
    }
}
