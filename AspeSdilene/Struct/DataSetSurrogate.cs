/*
 * Converts a DataSet into a serializable snapshot and back. The constructor writes the schema as
 * XML and, per table, fills three lists in step with each row's state, current values and original
 * values, so one index describes one row. ConvertToDataSet reads the schema and replays the rows
 * with the same states and originals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace AspeSdilene.Struct
{
    /// <summary>
    /// Nahradnik datasetu pro prenos remotingem: schema jako XML a radky jako pole hodnot se
    /// stavem radku (a puvodnimi hodnotami u zmenenych a smazanych radku). Serializuje se binarne
    /// mnohem usporneji nez DataSet sam.
    /// </summary>
    [Serializable]
    public class DataSetSurrogate
    {
        private readonly string _schema;
        private readonly List<TabulkaSurrogate> _tabulky = new List<TabulkaSurrogate>();

        [Serializable]
        private class TabulkaSurrogate
        {
            public string Nazev;
            public List<DataRowState> Stavy = new List<DataRowState>();
            public List<object[]> Hodnoty = new List<object[]>();
            public List<object[]> PuvodniHodnoty = new List<object[]>();
        }

        public DataSetSurrogate(DataSet ds)
        {
            StringWriter sw = new StringWriter();
            ds.WriteXmlSchema(sw);
            _schema = sw.ToString();
            foreach (DataTable t in ds.Tables)
            {
                TabulkaSurrogate ts = new TabulkaSurrogate();
                ts.Nazev = t.TableName;
                foreach (DataRow r in t.Rows)
                {
                    ts.Stavy.Add(r.RowState);
                    // Deleted rows store null because reading a deleted row's current values
                    // throws.
                    ts.Hodnoty.Add(r.RowState == DataRowState.Deleted ? null : r.ItemArray);
                    // Added rows have no original version and store null; unchanged, modified and
                    // deleted rows keep theirs.
                    ts.PuvodniHodnoty.Add(r.HasVersion(DataRowVersion.Original) ? VratPuvodni(r) : null);
                }
                _tabulky.Add(ts);
            }
        }

        private static object[] VratPuvodni(DataRow r)
        {
            object[] hodnoty = new object[r.Table.Columns.Count];
            for (int i = 0; i < hodnoty.Length; i++)
                hodnoty[i] = r[i, DataRowVersion.Original];
            return hodnoty;
        }

        /// <summary>
        /// Sestavi dataset se stejnym schematem, daty a stavy radku.
        /// </summary>
        public DataSet ConvertToDataSet()
        {
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(new StringReader(_schema));
            bool kontrola = ds.EnforceConstraints;
            // Constraints are off while rows arrive so a child row may precede its parent;
            // restoring the saved value checks every row at once and throws if any constraint is
            // broken.
            ds.EnforceConstraints = false;
            foreach (TabulkaSurrogate ts in _tabulky)
            {
                DataTable t = ds.Tables[ts.Nazev];
                for (int i = 0; i < ts.Stavy.Count; i++)
                {
                    DataRowState stav = ts.Stavy[i];
                    object[] puvodni = ts.PuvodniHodnoty[i];
                    DataRow r;
                    if (stav == DataRowState.Added)
                    {
                        t.Rows.Add(ts.Hodnoty[i]);
                        continue;
                    }
                    // Non-added rows start from their original values and are accepted, making
                    // them Unchanged; the edit below then yields Modified with those originals
                    // (original {1, "a"}, then {1, "b"}), and Delete yields Deleted.
                    r = t.Rows.Add(puvodni ?? ts.Hodnoty[i]);
                    r.AcceptChanges();
                    if (stav == DataRowState.Modified)
                        r.ItemArray = ts.Hodnoty[i];
                    else if (stav == DataRowState.Deleted)
                        r.Delete();
                }
            }
            ds.EnforceConstraints = kontrola;
            return ds;
        }
    }
}
