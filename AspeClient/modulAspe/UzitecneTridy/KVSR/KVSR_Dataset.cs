/*
 * Defines the serializable data set that carries a KV/SR tree: a plain PolozkyStromu table of tree
 * items plus typed Vzorce and Koeficienty tables derived from the shared calculation types.
 * VytvorTabulky creates the three tables. The three properties fetch them back by table name, so
 * the names passed to the nested table constructors must match those lookups. Each item points to
 * its parent through k_predch and to a formula through k_vzorec.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using AspeShared;
using AspeShared.Vypocet_KVSR;

namespace AspeClient.modulAspe.UzitecneTridy.KVSR
{
    /// <summary>
    /// Data stromu KV/SR pro KVSR_Control_Skelet (VratDataStromu): PolozkyStromu (kod, k_predch,
    /// znacka, popis, infocislo, k_ikona, k_vzorec), Vzorce (kod, vzorec) a Koeficienty vzorcu
    /// (k_vzorec, znacka, koef).
    /// </summary>
    [Serializable]
    public class KVSR_Dataset : TypovanyDataSet
    {
        public KVSR_Dataset() { }

        protected KVSR_Dataset(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override void VytvorTabulky()
        {
            DataSetName = "KVSR_Dataset";
            DataTable polozky = new DataTable("PolozkyStromu");
            polozky.Columns.Add("kod", typeof(int));
            polozky.Columns.Add("k_predch", typeof(int));
            polozky.Columns.Add("znacka", typeof(string));
            polozky.Columns.Add("popis", typeof(string));
            polozky.Columns.Add("infocislo", typeof(int));
            polozky.Columns.Add("k_ikona", typeof(int));
            polozky.Columns.Add("k_vzorec", typeof(int));
            Tables.Add(polozky);
            // The typed tables name themselves in their constructors ("Vzorce", "Koeficienty"),
            // and those are the names the Vzorce and Koeficienty properties look up.
            Tables.Add(new VzorceDataTable());
            Tables.Add(new KoeficientyDataTable());
        }

        public DataTable PolozkyStromu
        {
            get { return Tables["PolozkyStromu"]; }
        }

        public VzorceDataTable Vzorce
        {
            get { return (VzorceDataTable)Tables["Vzorce"]; }
        }

        public KoeficientyDataTable Koeficienty
        {
            get { return (KoeficientyDataTable)Tables["Koeficienty"]; }
        }

        [Serializable]
        public class VzorceDataTable : AspeShared.Vypocet_KVSR.VzorceDataTable
        {
            public VzorceDataTable() : base("Vzorce") { }
            protected VzorceDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            public VzorceRow AddVzorceRow(int kod, string vzorec)
            {
                // Creates the row through this table so that it has this table's columns. It then
                // sets kod and vzorec and adds the row; any other columns keep their defaults.
                VzorceRow radek = (VzorceRow)NewRow();
                radek.kod = kod;
                radek.vzorec = vzorec;
                Rows.Add(radek);
                return radek;
            }
        }

        [Serializable]
        public class KoeficientyDataTable : AspeShared.Vypocet_KVSR.KoeficientyDataTable
        {
            public KoeficientyDataTable() : base("Koeficienty") { }
            protected KoeficientyDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            public DataColumn k_vzorecColumn
            {
                // Looked up by name; the string indexer returns null when the table has no such
                // column.
                get { return Columns["k_vzorec"]; }
            }
        }
    }
}
