using System;
using System.Data;
using AspeClient.SdileneCtrls.MR;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Procházení položek uzlu stromu datové základny v pořadí seznamu (xGrid) okna FormDZ:
    /// Index je vybraný řádek seznamu, Value jeho položka jako stNodAgr (kod řádku, kodPredch
    /// uzel, typ uzlu). Index mimo řádky (-1 nebo Count) znamená novou, ještě neuloženou položku;
    /// Value je pak null a seznam se nehýbe.
    /// </summary>
    public class iterData
    {
        private readonly stNodAgr uzel;
        private readonly XGrid grid;
        /// <summary>Index mimo řádky seznamu (nová položka); null = index je výběr seznamu.</summary>
        private int? indexMimo;

        public iterData(stNodAgr uzel, XGrid grid)
        {
            this.uzel = uzel;
            this.grid = grid;
        }

        /// <summary>Počet načtených řádků seznamu.</summary>
        public int Count
        {
            get { return grid.PocetRadku; }
        }

        public int Index
        {
            get { return indexMimo.HasValue ? indexMimo.Value : grid.IndexVybranehoRadku; }
            set
            {
                if (value >= 0 && value < Count)
                {
                    indexMimo = null;
                    grid.IndexVybranehoRadku = value;
                }
                else
                {
                    indexMimo = value;
                }
            }
        }

        /// <summary>Položka vybraného řádku; null pro novou položku nebo prázdný seznam.</summary>
        public stNodAgr Value
        {
            get { return this[Index]; }
        }

        /// <summary>Položka řádku i seznamu (null mimo načtené řádky).</summary>
        public stNodAgr this[int i]
        {
            get
            {
                DataSet data = grid.DataSet;
                if (uzel == null || data == null || data.Tables.Count == 0 || i < 0 || i >= data.Tables[0].Rows.Count)
                    return null;
                DataRow r = data.Tables[0].Rows[i];
                if (!r.Table.Columns.Contains("kod") || r["kod"] == DBNull.Value)
                    return null;
                string nazev = r.Table.Columns.Contains("nazev") ? r["nazev"].ToString() : "";
                string popis = r.Table.Columns.Contains("popis") ? r["popis"].ToString() : "";
                string indexPozice = r.Table.Columns.Contains("index_pozice") ? r["index_pozice"].ToString() : uzel.indexPozice;
                return new stNodAgr(Convert.ToInt32(r["kod"]), uzel.kod, nazev, popis, indexPozice, uzel.typ, uzel.kodDz);
            }
        }
    }
}
