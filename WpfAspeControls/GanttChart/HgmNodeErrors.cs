// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// errors and warnings attached to schedule nodes (the server's check of changes before a save).
using System;
using System.Collections.Generic;
using System.Linq;

namespace WpfAspeControls.GanttChart
{
    /// <summary>Kdy chyba vznikla.</summary>
    public enum HgmErrorLoadingType
    {
        /// <summary>Kontrola změn v databázi před uložením.</summary>
        BeforeSave = 0,
        /// <summary>Načtení dat.</summary>
        Load = 1,
    }

    /// <summary>Chyba nebo varování u uzlu.</summary>
    public class HgmNodeError
    {
        /// <summary>Bez druhu načtení (null) patří chyba ke kontrole před uložením.</summary>
        public HgmNodeError(Node uzel, int typChyby, HgmErrorLoadingType[] loadingType)
        {
            Node = uzel;
            ErrorType = typChyby;
            LoadingType = loadingType ?? new[] { HgmErrorLoadingType.BeforeSave };
        }
        public Node Node { get; }
        public int ErrorType { get; }
        public HgmErrorLoadingType[] LoadingType { get; }
    }

    /// <summary>Seznam chyb (uzlu nebo celého načtení).</summary>
    public class HgmNodeErrorsList
    {
        private readonly List<HgmNodeError> chyby = new List<HgmNodeError>();
        public IEnumerable<HgmNodeError> All { get { return chyby; } }
        public int Count { get { return chyby.Count; } }
        public void Add(HgmNodeError chyba) { if (chyba != null && !chyby.Contains(chyba)) chyby.Add(chyba); }
        /// <summary>Přidá chyby; s nahradit=true nejdřív smaže ty, které jsou u stejného uzlu se stejným typem.</summary>
        public void Add(IEnumerable<HgmNodeError> nove, bool nahradit)
        {
            foreach (HgmNodeError ch in nove.ToList())
            {
                if (nahradit) chyby.RemoveAll(p => p.Node == ch.Node && p.ErrorType == ch.ErrorType);
                Add(ch);
            }
        }
        public bool Remove(HgmNodeError chyba) { return chyby.Remove(chyba); }
        public List<HgmNodeError> GetErrsWarnsByLoadingType(HgmErrorLoadingType typ)
        {
            return chyby.Where(p => p.LoadingType.Contains(typ)).ToList();
        }
    }
}
