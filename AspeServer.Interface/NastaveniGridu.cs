/*
 * Defines two typed DataSets passed between client and server. NastaveniGridu carries a user's
 * column order and width, sort states and filter arguments in three tables. VzhledGridu carries
 * the server's full column description in one table. Each DataSet adds its tables in a
 * VytvorTabulky override and reaches them through properties that look them up by table name. Each
 * table declares its columns in its constructor and builds its own typed row class in VytvorRadek,
 * which the New...Row methods cast to.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using AspeShared;

namespace AspeServer.Interface
{
    /// <summary>
    /// Nastaveni gridu, ktere klient posila serveru: zobrazene sloupce (kod a poradi), trideni
    /// (kod sloupce a stav trideni) a filtrovani (kod sloupce a argumenty filtru).
    /// Kod sloupce je kod radku VzhledGridu.NastaveniVzhledu.
    /// </summary>
    [Serializable]
    public class NastaveniGridu : TypovanyDataSet
    {
        public NastaveniGridu()
        {
        }

        /// <summary>
        /// ISerializable needs this constructor to rebuild the DataSet after transfer; it only
        /// forwards to the base.
        /// </summary>
        protected NastaveniGridu(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected override void VytvorTabulky()
        {
            DataSetName = "NastaveniGridu";
            Tables.Add(new NastaveniVzhleduDataTable());
            // The properties find these tables by name, not by position, so their order here
            // carries no meaning.
            Tables.Add(new NastaveniTrideniDataTable());
            Tables.Add(new NastaveniFiltrovaniDataTable());
        }

        public NastaveniVzhleduDataTable NastaveniVzhledu
        {
            // The lookup uses the name passed in the table's constructor; Tables returns null for
            // an unknown name, so renaming only one side makes this property return null.
            get { return (NastaveniVzhleduDataTable)Tables["NastaveniVzhledu"]; }
        }

        public NastaveniTrideniDataTable NastaveniTrideni
        {
            get { return (NastaveniTrideniDataTable)Tables["NastaveniTrideni"]; }
        }

        public NastaveniFiltrovaniDataTable NastaveniFiltrovani
        {
            get { return (NastaveniFiltrovaniDataTable)Tables["NastaveniFiltrovani"]; }
        }

        [Serializable]
        public class NastaveniVzhleduDataTable : TypovanaTabulka<NastaveniVzhleduRow>
        {
            public NastaveniVzhleduDataTable() : base("NastaveniVzhledu")
            {
                // kod is the primary key, so each column code appears at most once, adding a
                // duplicate fails, and FindBykod can use Rows.Find.
                DataColumn kod = Sloupec("kod", typeof(int));
                Sloupec("poradi", typeof(int));
                Sloupec("sirka", typeof(int));
                PrimaryKey = new DataColumn[] { kod };
            }

            protected NastaveniVzhleduDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            protected override NastaveniVzhleduRow VytvorRadek(DataRowBuilder builder)
            {
                return new NastaveniVzhleduRow(builder);
            }

            public NastaveniVzhleduRow NewNastaveniVzhleduRow()
            {
                // The cast depends on the base creating every row through VytvorRadek.
                return (NastaveniVzhleduRow)NewRow();
            }

            public NastaveniVzhleduRow FindBykod(int kod)
            {
                // Returns null when no row has this code.
                return (NastaveniVzhleduRow)Rows.Find(kod);
            }
        }

        public class NastaveniVzhleduRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so code in other assemblies gets rows only through the
            /// table's New...Row and lookup methods.
            /// </summary>
            internal NastaveniVzhleduRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Integer and boolean accessors cast the cell directly and throw InvalidCastException
            /// on DBNull, so such columns must be set before a row is read.
            /// </summary>
            public int kod { get { return (int)this["kod"]; } set { this["kod"] = value; } }
            public int poradi { get { return (int)this["poradi"]; } set { this["poradi"] = value; } }
            public int sirka { get { return (int)this["sirka"]; } set { this["sirka"] = value; } }
        }

        [Serializable]
        public class NastaveniTrideniDataTable : TypovanaTabulka<NastaveniTrideniRow>
        {
            public NastaveniTrideniDataTable() : base("NastaveniTrideni")
            {
                // There is no primary key here: several rows may share a kod, and there is no
                // lookup by code.
                Sloupec("kod", typeof(int));
                Sloupec("stav", typeof(int));
            }

            protected NastaveniTrideniDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            protected override NastaveniTrideniRow VytvorRadek(DataRowBuilder builder)
            {
                return new NastaveniTrideniRow(builder);
            }

            public NastaveniTrideniRow NewNastaveniTrideniRow()
            {
                return (NastaveniTrideniRow)NewRow();
            }
        }

        public class NastaveniTrideniRow : DataRow
        {
            internal NastaveniTrideniRow(DataRowBuilder rb) : base(rb) { }

            public int kod { get { return (int)this["kod"]; } set { this["kod"] = value; } }
            /// <summary>Stav trideni (0 nesetrideno, 1 vzestupne, 2 sestupne).</summary>
            public int stav { get { return (int)this["stav"]; } set { this["stav"] = value; } }
        }

        [Serializable]
        public class NastaveniFiltrovaniDataTable : TypovanaTabulka<NastaveniFiltrovaniRow>
        {
            public NastaveniFiltrovaniDataTable() : base("NastaveniFiltrovani")
            {
                // Also without a key; a filter row is a column code with two text arguments,
                // either of which may be null.
                Sloupec("kod", typeof(int));
                Sloupec("arg1", typeof(string));
                Sloupec("arg2", typeof(string));
            }

            protected NastaveniFiltrovaniDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            protected override NastaveniFiltrovaniRow VytvorRadek(DataRowBuilder builder)
            {
                return new NastaveniFiltrovaniRow(builder);
            }

            public NastaveniFiltrovaniRow NewNastaveniFiltrovaniRow()
            {
                return (NastaveniFiltrovaniRow)NewRow();
            }
        }

        public class NastaveniFiltrovaniRow : DataRow
        {
            internal NastaveniFiltrovaniRow(DataRowBuilder rb) : base(rb) { }

            public int kod { get { return (int)this["kod"]; } set { this["kod"] = value; } }
            /// <summary>
            /// String accessors store DBNull for null and read DBNull back as null, so a missing
            /// argument round-trips as null.
            /// </summary>
            public string arg1 { get { return this["arg1"] as string; } set { this["arg1"] = (object)value ?? DBNull.Value; } }
            public string arg2 { get { return this["arg2"] as string; } set { this["arg2"] = (object)value ?? DBNull.Value; } }
        }
    }

    /// <summary>
    /// Vzhled gridu, jak ho server sestavi z konfigurace: sloupce s nazvem, typem, sirkou,
    /// zdrojovym sloupcem SQL, jedinecnym jmenem, pripadnou funkci a priznakem klice.
    /// </summary>
    [Serializable]
    public class VzhledGridu : TypovanyDataSet
    {
        public VzhledGridu()
        {
        }

        protected VzhledGridu(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected override void VytvorTabulky()
        {
            DataSetName = "VzhledGridu";
            // This table has the same table name and class name as the client's column table in
            // NastaveniGridu, but it is a separate type with more columns, so rows of one cannot
            // be cast to the other's row class.
            Tables.Add(new NastaveniVzhleduDataTable());
        }

        public NastaveniVzhleduDataTable NastaveniVzhledu
        {
            // As in NastaveniGridu, the property returns null if the table name here and in the
            // constructor differ.
            get { return (NastaveniVzhleduDataTable)Tables["NastaveniVzhledu"]; }
        }

        [Serializable]
        public class NastaveniVzhleduDataTable : TypovanaTabulka<NastaveniVzhleduRow>
        {
            public NastaveniVzhleduDataTable() : base("NastaveniVzhledu")
            {
                DataColumn kod = Sloupec("kod", typeof(int));
                Sloupec("poradi", typeof(int));
                Sloupec("nazev", typeof(string));
                Sloupec("typ", typeof(string));
                Sloupec("sirka", typeof(int));
                Sloupec("sloupec", typeof(string));
                // skryt and opkey are read by direct cast, so they must be filled for every
                // column, unlike the text columns, which may stay null.
                Sloupec("skryt", typeof(bool));
                Sloupec("uniJmeno", typeof(string));
                Sloupec("funkce", typeof(string));
                Sloupec("opkey", typeof(bool));
                PrimaryKey = new DataColumn[] { kod };
            }

            protected NastaveniVzhleduDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            protected override NastaveniVzhleduRow VytvorRadek(DataRowBuilder builder)
            {
                return new NastaveniVzhleduRow(builder);
            }

            public NastaveniVzhleduRow NewNastaveniVzhleduRow()
            {
                return (NastaveniVzhleduRow)NewRow();
            }

            public NastaveniVzhleduRow FindBykod(int kod)
            {
                return (NastaveniVzhleduRow)Rows.Find(kod);
            }
        }

        public class NastaveniVzhleduRow : DataRow
        {
            internal NastaveniVzhleduRow(DataRowBuilder rb) : base(rb) { }

            public int kod { get { return (int)this["kod"]; } set { this["kod"] = value; } }
            public int poradi { get { return (int)this["poradi"]; } set { this["poradi"] = value; } }
            public string nazev { get { return this["nazev"] as string; } set { this["nazev"] = (object)value ?? DBNull.Value; } }
            public string typ { get { return this["typ"] as string; } set { this["typ"] = (object)value ?? DBNull.Value; } }
            public int sirka { get { return (int)this["sirka"]; } set { this["sirka"] = value; } }
            public string sloupec { get { return this["sloupec"] as string; } set { this["sloupec"] = (object)value ?? DBNull.Value; } }
            public bool skryt { get { return (bool)this["skryt"]; } set { this["skryt"] = value; } }
            public string uniJmeno { get { return this["uniJmeno"] as string; } set { this["uniJmeno"] = (object)value ?? DBNull.Value; } }
            public string funkce { get { return this["funkce"] as string; } set { this["funkce"] = (object)value ?? DBNull.Value; } }
            public bool opkey { get { return (bool)this["opkey"]; } set { this["opkey"] = value; } }
        }
    }
}
