using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace AspeShared
{
    /// <summary>
    /// Zaklad typovych datasetu, ktere se predavaji mezi klientem a serverem (remoting).
    /// Tabulky a relace zaklada odvozena trida ve VytvorTabulky; pri deserializaci se nejprve
    /// zalozi typove tabulky a data (vcetne stavu radku) se do nich slouci, takze i na druhe
    /// strane jsou radky typove.
    /// </summary>
    [Serializable]
    public abstract class TypovanyDataSet : DataSet
    {
        protected TypovanyDataSet()
        {
            VytvorTabulky();
        }

        protected TypovanyDataSet(SerializationInfo info, StreamingContext context)
        {
            VytvorTabulky();
            DataSet prenesena = new PrenosovyDataSet(info, context);
            DataSetName = prenesena.DataSetName;
            bool kontrola = EnforceConstraints;
            EnforceConstraints = false;
            Merge(prenesena, false, MissingSchemaAction.Ignore);
            EnforceConstraints = kontrola;
        }

        /// <summary>
        /// Zalozi typove tabulky a relace datasetu.
        /// </summary>
        protected abstract void VytvorTabulky();

        /// <summary>
        /// Obycejny dataset, ktery umi nacist serializovana data (schema a obsah).
        /// </summary>
        [Serializable]
        private sealed class PrenosovyDataSet : DataSet
        {
            public PrenosovyDataSet(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }
        }
    }

    /// <summary>
    /// Zaklad typove tabulky s radky typu TRow.
    /// </summary>
    [Serializable]
    public abstract class TypovanaTabulka<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        protected TypovanaTabulka(string nazev) : base(nazev)
        {
        }

        protected TypovanaTabulka(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        public void AddRow(TRow row)
        {
            Rows.Add(row);
        }

        public void RemoveRow(TRow row)
        {
            Rows.Remove(row);
        }

        protected DataColumn Sloupec(string nazev, Type typ)
        {
            return Columns.Add(nazev, typ);
        }

        protected abstract TRow VytvorRadek(DataRowBuilder builder);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return VytvorRadek(builder);
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataTable CreateInstance()
        {
            return (DataTable)Activator.CreateInstance(GetType());
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (DataRow r in Rows)
                yield return (TRow)r;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Rows.GetEnumerator();
        }
    }
}
