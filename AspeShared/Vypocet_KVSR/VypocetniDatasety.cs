/*
 * Defines the typed tables and datasets that carry formula calculations and their results between
 * client and server. They cover the shared formula and coefficient tables, the KV calculation set,
 * the SR calculation set with its investor variant, and smaller price and check-result sets. Each
 * dataset builds its tables in VytvorTabulky, which the base class runs both on construction and
 * before merging deserialized data. Any table or column not created there is therefore dropped on
 * the receiving side by the Ignore schema action. Typed rows come from each table's VytvorRadek
 * through NewRow, so they are obtained with the table's New...Row methods.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace AspeShared.Vypocet_KVSR
{
    /// <summary>
    /// Tabulky, ktere maji oba vypocetni datasety spolecne: vzorce (kod, vzorec) a koeficienty
    /// vzorcu (k_vzorec, znacka, koef). Koeficient {znacka} se ve vzorci nahrazuje hodnotou koef.
    /// </summary>
    [Serializable]
    public abstract class VzorceDataTable : TypovanaTabulka<VzorceRow>
    {
        /// <summary>
        /// kod is the primary key, so the column rejects null and duplicates and Rows.Add throws
        /// for such a row; FindBykod relies on this key for Rows.Find.
        /// </summary>
        protected VzorceDataTable(string nazev) : base(nazev)
        {
            DataColumn kod = Sloupec("kod", typeof(int));
            Sloupec("vzorec", typeof(string));
            PrimaryKey = new DataColumn[] { kod };
        }

        /// <summary>
        /// Serialization constructor: columns and key come from the serialized data, not from the
        /// constructor above.
        /// </summary>
        protected VzorceDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override VzorceRow VytvorRadek(DataRowBuilder builder)
        {
            return new VzorceRow(builder);
        }

        /// <summary>
        /// Returns null when no row has the given kod.
        /// </summary>
        public VzorceRow FindBykod(int kod)
        {
            return (VzorceRow)Rows.Find(kod);
        }
    }

    public class VzorceRow : DataRow
    {
        internal VzorceRow(DataRowBuilder rb) : base(rb) { }

        /// <summary>
        /// Reading throws InvalidCastException when the cell is DBNull; of the two accessors only
        /// vzorec maps DBNull to null.
        /// </summary>
        public int kod { get { return (int)this["kod"]; } set { this["kod"] = value; } }
        /// <summary>
        /// A null value is stored as DBNull, and the as-cast reads DBNull back as null.
        /// </summary>
        public string vzorec { get { return this["vzorec"] as string; } set { this["vzorec"] = (object)value ?? DBNull.Value; } }
    }

    [Serializable]
    public abstract class KoeficientyDataTable : TypovanaTabulka<KoeficientyRow>
    {
        /// <summary>
        /// No primary key is set, so one formula (k_vzorec) can have any number of coefficient rows
        /// and the table offers no Find method; lookups have to scan or filter.
        /// </summary>
        protected KoeficientyDataTable(string nazev) : base(nazev)
        {
            Sloupec("k_vzorec", typeof(int));
            Sloupec("znacka", typeof(string));
            Sloupec("koef", typeof(decimal));
            // k_etapa has no typed accessor on KoeficientyRow, so it is read through the row
            // indexer.
            Sloupec("k_etapa", typeof(int));
        }

        protected KoeficientyDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override KoeficientyRow VytvorRadek(DataRowBuilder builder)
        {
            return new KoeficientyRow(builder);
        }
    }

    public class KoeficientyRow : DataRow
    {
        internal KoeficientyRow(DataRowBuilder rb) : base(rb) { }

        public int k_vzorec { get { return (int)this["k_vzorec"]; } set { this["k_vzorec"] = value; } }
        public string znacka { get { return this["znacka"] as string; } set { this["znacka"] = (object)value ?? DBNull.Value; } }
        /// <summary>
        /// Throws on DBNull like the other value-type accessors, so koef must be filled in every
        /// row read this way.
        /// </summary>
        public decimal koef { get { return (decimal)this["koef"]; } set { this["koef"] = value; } }
    }

    /// <summary>
    /// Vysledek kontroly vzorce (CVypocet_KVSR.ProvedKontroluVzorce): dtStatus s vyslednym stavem
    /// (posledni radek rozhoduje) a dtPodrobnosti s prubehem vypoctu po radcich.
    /// </summary>
    [Serializable]
    public class ResultDatasetKontroly : TypovanyDataSet
    {
        /// <summary>
        /// The base constructor calls VytvorTabulky, so both tables exist right after construction.
        /// </summary>
        public ResultDatasetKontroly() { }

        protected ResultDatasetKontroly(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override void VytvorTabulky()
        {
            DataSetName = "ResultDatasetKontroly";
            // dtStatus is typed, but dtPodrobnosti below is a plain DataTable, so its rows stay
            // plain DataRow locally and after deserialization and are read by column name.
            Tables.Add(new dtStatusDataTable());
            DataTable podrobnosti = new DataTable("dtPodrobnosti");
            podrobnosti.Columns.Add("znacka", typeof(string));
            podrobnosti.Columns.Add("poradi_vypoctu", typeof(int));
            podrobnosti.Columns.Add("skutecne_poradi", typeof(int));
            podrobnosti.Columns.Add("dokonceni_vypoctu", typeof(string));
            podrobnosti.Columns.Add("detail", typeof(string));
            Tables.Add(podrobnosti);
        }

        /// <summary>
        /// The cast holds because VytvorTabulky registered a dtStatusDataTable under exactly this
        /// name.
        /// </summary>
        public dtStatusDataTable dtStatus
        {
            get { return (dtStatusDataTable)Tables["dtStatus"]; }
        }

        public DataTable dtPodrobnosti
        {
            get { return Tables["dtPodrobnosti"]; }
        }

        [Serializable]
        public class dtStatusDataTable : TypovanaTabulka<dtStatusRow>
        {
            /// <summary>
            /// The public parameterless constructor is needed because
            /// TypovanaTabulka.CreateInstance creates new instances through
            /// Activator.CreateInstance(GetType()).
            /// </summary>
            public dtStatusDataTable() : base("dtStatus")
            {
                Sloupec("kontrola_uspesna", typeof(bool));
                Sloupec("poznamka", typeof(string));
            }

            protected dtStatusDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            protected override dtStatusRow VytvorRadek(DataRowBuilder builder)
            {
                return new dtStatusRow(builder);
            }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder and VytvorRadek, which is why the cast to
            /// dtStatusRow succeeds; a null poznamka is stored as DBNull.
            /// </summary>
            public dtStatusRow AdddtStatusRow(bool kontrola_uspesna, string poznamka)
            {
                dtStatusRow r = (dtStatusRow)NewRow();
                r.kontrola_uspesna = kontrola_uspesna;
                r.poznamka = poznamka;
                Rows.Add(r);
                return r;
            }
        }

        public class dtStatusRow : DataRow
        {
            internal dtStatusRow(DataRowBuilder rb) : base(rb) { }

            public bool kontrola_uspesna { get { return (bool)this["kontrola_uspesna"]; } set { this["kontrola_uspesna"] = value; } }
            public string poznamka { get { return this["poznamka"] as string; } set { this["poznamka"] = (object)value ?? DBNull.Value; } }
        }
    }
}

namespace AspeShared.Vypocet_KVSR.KV
{
    /// <summary>
    /// Vypocetni dataset kalkulacniho vzorce: POL (polozky KV, klic znacka) se stromem pres
    /// k_predch, vzorce r_kv_vzorce a koeficienty r_kv_koef.
    /// </summary>
    [Serializable]
    public class VypocetniDataset_KV : TypovanyDataSet
    {
        public VypocetniDataset_KV() { }

        protected VypocetniDataset_KV(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// The table names created here are the names the typed properties below look up; renaming
        /// one breaks its property and the merge of deserialized data into it.
        /// </summary>
        protected override void VytvorTabulky()
        {
            DataSetName = "VypocetniDataset_KV";
            Tables.Add(new POLDataTable());
            Tables.Add(new r_kv_vzorceDataTable());
            Tables.Add(new r_kv_koefDataTable());
        }

        public POLDataTable POL
        {
            get { return (POLDataTable)Tables["POL"]; }
        }

        public r_kv_vzorceDataTable r_kv_vzorce
        {
            get { return (r_kv_vzorceDataTable)Tables["r_kv_vzorce"]; }
        }

        public r_kv_koefDataTable r_kv_koef
        {
            get { return (r_kv_koefDataTable)Tables["r_kv_koef"]; }
        }

        [Serializable]
        public class POLDataTable : TypovanaTabulka<POLRow>
        {
            public POLDataTable() : base("POL")
            {
                Sloupec("kod", typeof(int));
                Sloupec("k_predch", typeof(int));
                Sloupec("k_typ_pkv", typeof(int));
                Sloupec("typ_pkv", typeof(int));
                Sloupec("typ_vypoctu", typeof(int));
                Sloupec("poradi_vypoctu", typeof(int));
                Sloupec("k_vzorec", typeof(int));
                DataColumn znacka = Sloupec("znacka", typeof(string));
                Sloupec("vzorec", typeof(string));
                // CENA defaults to 0 so new rows hold a number; CENA_FIX has no default and no
                // typed accessor, so it stays DBNull until set through the indexer.
                Sloupec("CENA", typeof(decimal)).DefaultValue = 0m;
                Sloupec("CENA_FIX", typeof(decimal));
                // stavVypoctu starts at 0 in each new row and has no typed accessor.
                Sloupec("stavVypoctu", typeof(int)).DefaultValue = 0;
                // znacka, not kod, is the key of the KV POL table, so it must be set and unique
                // before AddPOLRow or Rows.Add throws; FindByznacka looks rows up by it.
                PrimaryKey = new DataColumn[] { znacka };
            }

            protected POLDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            protected override POLRow VytvorRadek(DataRowBuilder builder)
            {
                return new POLRow(builder);
            }

            public POLRow NewPOLRow()
            {
                return (POLRow)NewRow();
            }

            public void AddPOLRow(POLRow row)
            {
                Rows.Add(row);
            }

            public POLRow FindByznacka(string znacka)
            {
                // Returns null when no row has that znacka.
                return (POLRow)Rows.Find(znacka);
            }
        }

        public class POLRow : DataRow
        {
            internal POLRow(DataRowBuilder rb) : base(rb) { }

            public int kod { get { return (int)this["kod"]; } set { this["kod"] = value; } }
            /// <summary>
            /// k_predch links a row to its parent row; call Isk_predchNull first, because reading a
            /// null k_predch throws InvalidCastException.
            /// </summary>
            public int k_predch { get { return (int)this["k_predch"]; } set { this["k_predch"] = value; } }
            public int k_typ_pkv { get { return (int)this["k_typ_pkv"]; } set { this["k_typ_pkv"] = value; } }
            public int typ_pkv { get { return (int)this["typ_pkv"]; } set { this["typ_pkv"] = value; } }
            public int typ_vypoctu { get { return (int)this["typ_vypoctu"]; } set { this["typ_vypoctu"] = value; } }
            public int k_vzorec { get { return (int)this["k_vzorec"]; } set { this["k_vzorec"] = value; } }
            /// <summary>
            /// znacka is the primary key, so changing it on a row already in the table must keep it
            /// unique.
            /// </summary>
            public string znacka { get { return this["znacka"] as string; } set { this["znacka"] = value; } }
            public string vzorec { get { return this["vzorec"] as string; } set { this["vzorec"] = (object)value ?? DBNull.Value; } }
            public decimal CENA { get { return (decimal)this["CENA"]; } set { this["CENA"] = value; } }
            public bool Isk_predchNull() { return IsNull("k_predch"); }
            /// <summary>
            /// Use before reading k_vzorec, whose getter throws on DBNull.
            /// </summary>
            public bool Isk_vzorecNull() { return IsNull("k_vzorec"); }
        }

        [Serializable]
        public class r_kv_vzorceDataTable : VzorceDataTable
        {
            /// <summary>
            /// The name passed to the base decides which table the r_kv_vzorce property finds.
            /// </summary>
            public r_kv_vzorceDataTable() : base("r_kv_vzorce") { }
            protected r_kv_vzorceDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public VzorceRow Newr_kv_vzorceRow() { return (VzorceRow)NewRow(); }
            public void Addr_kv_vzorceRow(VzorceRow row) { Rows.Add(row); }
        }

        [Serializable]
        public class r_kv_koefDataTable : KoeficientyDataTable
        {
            public r_kv_koefDataTable() : base("r_kv_koef") { }
            protected r_kv_koefDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public KoeficientyRow Newr_kv_koefRow() { return (KoeficientyRow)NewRow(); }
            public void Addr_kv_koefRow(KoeficientyRow row) { Rows.Add(row); }
        }
    }

    /// <summary>
    /// Aktualni ceny polozek KV (kod, CENA) pro zobrazeni rekapitulace na klientu.
    /// </summary>
    [Serializable]
    public class KV_Dataset : TypovanyDataSet
    {
        public KV_Dataset() { }

        protected KV_Dataset(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override void VytvorTabulky()
        {
            DataSetName = "KV_Dataset";
            // CENY is untyped, so its rows are plain DataRow read by column name.
            DataTable ceny = new DataTable("CENY");
            ceny.Columns.Add("kod", typeof(int));
            ceny.Columns.Add("CENA", typeof(decimal)).DefaultValue = 0m;
            Tables.Add(ceny);
        }

        public DataTable CENY
        {
            get { return Tables["CENY"]; }
        }
    }
}

namespace AspeShared.Vypocet_KVSR.SR
{
    /// <summary>
    /// Aktualni ceny radku SR (kod, OC_mena, OC, NC, Zaklad1-3) pro zobrazeni stromu SR na klientu
    /// (SR_Control.AktualizujCeny porovnava radky podle kod).
    /// </summary>
    [Serializable]
    public class SR_Dataset : TypovanyDataSet
    {
        public SR_Dataset() { }

        protected SR_Dataset(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override void VytvorTabulky()
        {
            DataSetName = "SR_Dataset";
            DataTable ceny = new DataTable("CENY");
            ceny.Columns.Add("kod", typeof(int));
            // Each price column defaults to 0, so a row with only kod set holds zeros rather than
            // DBNull.
            foreach (string sloupec in new string[] { "OC_mena", "OC", "NC", "Zaklad1", "Zaklad2", "Zaklad3" })
                ceny.Columns.Add(sloupec, typeof(decimal)).DefaultValue = 0m;
            Tables.Add(ceny);
        }

        public DataTable CENY
        {
            get { return Tables["CENY"]; }
        }
    }

    /// <summary>
    /// Vypocetni dataset souhrnneho rozpoctu: POL (radky SR, klic kod) se stromem pres k_predch,
    /// hodnotami oc, nc, oc_mena a zaklady 1-3, vzorce r_sr_vzorce a koeficienty r_sr_koef.
    /// </summary>
    [Serializable]
    public class VypocetniDataset_SR : TypovanyDataSet
    {
        public VypocetniDataset_SR() { }

        protected VypocetniDataset_SR(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override void VytvorTabulky()
        {
            // Takes the runtime type name, so the investor subclass is named
            // VypocetniDataset_SR_INV without overriding this method.
            DataSetName = GetType().Name;
            Tables.Add(VytvorPOL());
            Tables.Add(new r_sr_vzorceDataTable());
            Tables.Add(new r_sr_koefDataTable());
        }

        /// <summary>
        /// Called from VytvorTabulky, which runs inside the base constructor before any derived
        /// constructor body, so an override must not rely on fields of the derived class.
        /// </summary>
        protected virtual POLDataTable VytvorPOL()
        {
            return new POLDataTable();
        }

        public POLDataTable POL
        {
            get { return (POLDataTable)Tables["POL"]; }
        }

        public r_sr_vzorceDataTable r_sr_vzorce
        {
            get { return (r_sr_vzorceDataTable)Tables["r_sr_vzorce"]; }
        }

        public r_sr_koefDataTable r_sr_koef
        {
            get { return (r_sr_koefDataTable)Tables["r_sr_koef"]; }
        }

        [Serializable]
        public class POLDataTable : TypovanaTabulka<POLRow>
        {
            public POLDataTable() : base("POL")
            {
                DataColumn kod = Sloupec("kod", typeof(int));
                Sloupec("k_predch", typeof(int));
                Sloupec("k_typ_sr", typeof(int));
                Sloupec("typ_vypoctu", typeof(int));
                Sloupec("k_vzorec", typeof(int));
                Sloupec("znacka", typeof(string));
                Sloupec("vzorec", typeof(string));
                // nepocitat_skutecnost, k_vzorec, vzorec, oc_mena and the Zaklad columns have no
                // typed accessors on POLRow and are read through the indexer.
                Sloupec("nepocitat_skutecnost", typeof(bool));
                Sloupec("oc", typeof(decimal)).DefaultValue = 0m;
                Sloupec("nc", typeof(decimal)).DefaultValue = 0m;
                Sloupec("oc_mena", typeof(decimal)).DefaultValue = 0m;
                Sloupec("Zaklad1", typeof(decimal)).DefaultValue = 0m;
                Sloupec("Zaklad2", typeof(decimal)).DefaultValue = 0m;
                Sloupec("Zaklad3", typeof(decimal)).DefaultValue = 0m;
                Sloupec("stavVypoctu", typeof(int)).DefaultValue = 0;
                // Here kod is the key (the KV POL table is keyed by znacka); FindBykod uses it,
                // and a null or duplicate kod makes Rows.Add throw.
                PrimaryKey = new DataColumn[] { kod };
            }

            protected POLDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

            protected override POLRow VytvorRadek(DataRowBuilder builder)
            {
                return new POLRow(builder);
            }

            public POLRow NewPOLRow()
            {
                return (POLRow)NewRow();
            }

            public void AddPOLRow(POLRow row)
            {
                Rows.Add(row);
            }

            public POLRow FindBykod(int kod)
            {
                return (POLRow)Rows.Find(kod);
            }
        }

        public class POLRow : DataRow
        {
            internal POLRow(DataRowBuilder rb) : base(rb) { }

            public int kod { get { return (int)this["kod"]; } set { this["kod"] = value; } }
            public int k_predch { get { return (int)this["k_predch"]; } set { this["k_predch"] = value; } }
            public int k_typ_sr { get { return (int)this["k_typ_sr"]; } set { this["k_typ_sr"] = value; } }
            public int typ_vypoctu { get { return (int)this["typ_vypoctu"]; } set { this["typ_vypoctu"] = value; } }
            public string znacka { get { return this["znacka"] as string; } set { this["znacka"] = (object)value ?? DBNull.Value; } }
            public decimal oc { get { return (decimal)this["oc"]; } set { this["oc"] = value; } }
            public decimal nc { get { return (decimal)this["nc"]; } set { this["nc"] = value; } }
            /// <summary>
            /// Call before reading k_predch, whose getter throws on DBNull.
            /// </summary>
            public bool Isk_predchNull() { return IsNull("k_predch"); }
        }

        [Serializable]
        public class r_sr_vzorceDataTable : VzorceDataTable
        {
            public r_sr_vzorceDataTable() : base("r_sr_vzorce") { }
            protected r_sr_vzorceDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public VzorceRow Newr_sr_vzorceRow() { return (VzorceRow)NewRow(); }
            public void Addr_sr_vzorceRow(VzorceRow row) { Rows.Add(row); }
        }

        [Serializable]
        public class r_sr_koefDataTable : KoeficientyDataTable
        {
            public r_sr_koefDataTable() : base("r_sr_koef") { }
            protected r_sr_koefDataTable(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public KoeficientyRow Newr_sr_koefRow() { return (KoeficientyRow)NewRow(); }
            public void Addr_sr_koefRow(KoeficientyRow row) { Rows.Add(row); }
        }
    }

    /// <summary>
    /// Vypocetni dataset investorskeho SR: jako VypocetniDataset_SR, radky POL nesou navic typ_psr.
    /// </summary>
    [Serializable]
    public class VypocetniDataset_SR_INV : VypocetniDataset_SR
    {
        public VypocetniDataset_SR_INV() { }

        protected VypocetniDataset_SR_INV(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// typ_psr exists only because this override runs during construction and before the
        /// deserialization merge; if data carrying typ_psr were merged into a plain
        /// VypocetniDataset_SR, the Ignore schema action would drop that column.
        /// </summary>
        protected override POLDataTable VytvorPOL()
        {
            POLDataTable pol = new POLDataTable();
            // Added as a plain column with no typed accessor, so it is read as row["typ_psr"].
            pol.Columns.Add("typ_psr", typeof(int));
            return pol;
        }
    }
}
