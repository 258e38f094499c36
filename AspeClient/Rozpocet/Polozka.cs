/*
 * Exposes one budget item of the current calculation as typed properties over the first row of the
 * r_polozky table held by the Kalkulace singleton. Getters go through DBHelper with defaults, and
 * derived figures such as totals, margins and weights multiply unit values by Mnozstvi, which
 * prefers subdivision rows when any exist. Several setters write to that shared row and raise
 * Zmena only when the value really changes. Missing start and end dates are filled once from the
 * nearest enclosing stage or variant, and date edits pass through ZkontrolujDatumy before being
 * stored and announced via DatumChanged.
 */
using System;
using System.Collections;
using System.Data;


namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Summary description for Polozka.
    /// </summary>
    public class Polozka : IKalkulovanaPolozka
    {
        /// <summary>
        /// Indikuje, zda již proběhla inicializace data zahájení a dokončení
        /// v metodě InitZahajeniADokonceni().
        /// </summary>
        bool _init;
        /// <summary>
        /// When true, Doba is rounded up to whole days of at least one; it is read and set through
        /// praceSDatumy.
        /// </summary>
        bool _praceSDatumy;

        public event EventHandler DatumChanged;
        public event EventHandler AkceHandler;

        public Polozka(bool pouzivatDatumy)
        {
            this.praceSDatumy = pouzivatDatumy;

            Kalkulace kalk = Kalkulace.Instance;
            // An item cannot be built unless the singleton already holds data with an r_polozky
            // table; otherwise ArgumentException is thrown.
            if (kalk.Data == null || kalk.Data.Tables["r_polozky"] == null)
                throw new ArgumentException();
        }

        /// <summary>
        /// indikuje zdali se v položce pracuje s datumy
        /// </summary>
        public bool praceSDatumy
        {
            get { return _praceSDatumy; }
            set { _praceSDatumy = value; }
        }

        /// <summary>
        /// Relevantní řádek
        /// </summary>
        private DataRow Row
        {
            get
            {
                // Every instance reads and writes the same row 0 of r_polozky, so instances over
                // one calculation see each other's changes; null is returned when data or table is
                // absent, DBHelper then falls back to defaults, and an empty table makes Rows[0]
                // throw.
                DataRow row = null;

                if (Kalkulace.Instance.Data != null && Kalkulace.Instance.Data.Tables["r_polozky"] != null)
                    row = Kalkulace.Instance.Data.Tables["r_polozky"].Rows[0];
                
                return row;
            }
        }

        #region IPolozkaKV
        /// <summary>
        /// Change flag raised by the setters below when a stored value actually changes; nothing in
        /// this class clears it.
        /// </summary>
        bool _Zmena;

        /// <summary>
        /// Indikuje změnu hodnot položky
        /// </summary>
        public bool Zmena
        {
            get { return _Zmena; }
            set { _Zmena = value; }
        }

        /// <summary>
        /// Byte Typ ceny
        /// </summary>
        public AspeSdilene.Enums.TypCeny_PR TypCeny
        {
            // A missing typ_ceny reads as byte 0 cast to the enum.
            get { return (AspeSdilene.Enums.TypCeny_PR)DBHelper.VratByte(Row, "typ_ceny", (byte)0); }
        }

        /// <summary>
        /// Varchar(15) Znacka položky
        /// </summary>
        public string Znacka
        {
            get { return DBHelper.VratString(Row, "znacka", string.Empty); }
        }

        public string Varianta
        {
            get { return DBHelper.VratString(Row, "varianta", string.Empty); }
        }

        /// <summary>
        /// Varchar(80) Název
        /// </summary>
        public string Nazev
        {
            get { return DBHelper.VratString(Row, "nazev", string.Empty); }
        }

        /// <summary>
        /// SMALLINT IPR.Kod
        /// </summary>
        public int Kod
        {
            // -1 marks a missing code.
            get { return DBHelper.VratInt(Row, "kod", -1); }
        }

        /// <summary>
        /// Vrací typ uzlu. (2008.03.24. Pozor není v DB)
        /// </summary>
        public AspeSdilene.Enums.TYP_UZLU Typ
        {
            get { return AspeSdilene.Enums.TYP_UZLU.POLOZKA; }
        }

        /// <summary>
        /// Decimal(16,2) Jednotková nákladová cena
        /// </summary>
        public decimal JNC
        {
            get { return DBHelper.VratDecimal(Row, "jnc", 0); }
            // Writes straight to the row without comparing first and without raising Zmena.
            set { Row["jnc"] = value; }
        }

        /// <summary>
        /// Decimal(16,2) Jednotková marže
        /// </summary>
        public decimal JMarze
        {
            // jednotková marže
            get
            {
                // Example: JC 120 and JNC 100 give a unit margin of 20.
                return this.JC - this.JNC;
            }
        }

        /// <summary>
        /// Decimal(18,2) Cena marže
        /// </summary>
        public decimal Marze
        {
            // cena marže
            get
            {
                // Equals (JC - JNC) * Mnozstvi, since both totals use the same quantity.
                return this.CenaCelkem - this.NC;
            }
        }

        /// <summary>
        /// Decimal(18,2) Cena nákladová
        /// </summary>
        public decimal NC
        {
            get
            {
                return this.JNC * this.Mnozstvi;
            }
        }


        /// <summary>
        /// Decimal(16,2) Jednotková cena v měně nabídky
        /// </summary>
        public decimal JCMena
        {
            get { return DBHelper.VratDecimal(Row, "joc_mena", 0); }
            set
            {
                // Only a real change writes the row and raises Zmena, so assigning the same price
                // again leaves the flag untouched.
                if (value != this.JCMena)
                {
                    Row["joc_mena"] = value;
                    Zmena = true;
                }
            }
        }

        /// <summary>
        /// decimal(18,2) Cena celkem v měně nabídky
        /// </summary>
        public decimal CenaCelkemMena
        {
            // Uses the subdivision-aware Mnozstvi, not the raw mnozstvi field.
            get { return this.JCMena * this.Mnozstvi; }
        }


        /// <summary>
        /// Decimal(16,2) Jednotková hmotnost
        /// </summary>
        public decimal JHm1
        {
            get { return DBHelper.VratDecimal(Row, "jhm1", 0); }
        }

        /// <summary>
        /// Decimal(16,2) Jednotková hmotnost 2
        /// </summary>
        public decimal JHm2
        {
            get { return DBHelper.VratDecimal(Row, "jhm2", 0); }
        }

        /// <summary>
        /// Decimal(18,2) Hmotnost
        /// </summary>
        public decimal Hmotnost1
        {
            get
            {
                return this.JHm1 * this.Mnozstvi;
            }
        }

        /// <summary>
        /// Decimal(18,2) Hmotnost 2
        /// </summary>
        public decimal Hmotnost2
        {
            get
            {
                return this.JHm2 * this.Mnozstvi;
            }
        }


        /// <summary>
        /// Bool
        /// </summary>
        public bool PrebiratVykon
        {
            get { return DBHelper.VratBool(Row, "prebirat_vykon", false); }
            set
            {
                // Reads the raw field, where a missing value counts as false, and writes only when
                // the new value differs.
                bool p = DBHelper.VratBool(Row, "prebirat_vykon", false);
                if (value != p)
                {
                    Zmena = true;
                    Row["prebirat_vykon"] = value;
                }
            }
        }


        /// <summary>
        /// Bool Fixace ceny položky v kalkulaci - neměnila se automaticky
        /// </summary>
        public bool FixCena
        {
            get { return DBHelper.VratBool(Row, "fix_cena", false); }
        }

        /// <summary>
        /// Int Znacka Měrné jednotky
        /// </summary>
        public object KodMJ
        {
            // Returns a boxed int, or -1 when k_mj is missing.
            get { return DBHelper.VratInt(Row, "k_mj", -1); }
            set
            {
                // DBNull clears the unit; any other value must be a boxed int or the cast throws
                // InvalidCastException.
                if (value == System.DBNull.Value)
                    Row["k_mj"] = System.DBNull.Value;
                else Row["k_mj"] = (int)value;
            }
        }

        /// <summary>
        /// Varchar(5) Znacka dodavacky
        /// </summary>
        public string ZnackaDZ
        {
            // Trailing spaces are trimmed from the stored mark.
            get { return DBHelper.VratString(Row, "dz", string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// Decimal(11,4) Výkonová norma
        /// </summary>
        public decimal NormaVykon
        {
            get { return DBHelper.VratDecimal(Row, "produktivita", 0); }
            set 
            { 
                if (value != this.NormaVykon)
                {
                    Row["produktivita"] = value;
                    Zmena = true;
                }
            }
        }

        public string VymeraNormaVykon
        {
            // Unlike the DBHelper-based getters this one indexes Row directly and returns null,
            // not an empty string, for a missing value.
            get { return Row["vymera_produktivita"] != System.DBNull.Value ? (string)Row["vymera_produktivita"] : null; }
            set { Row["vymera_produktivita"] = value; }
        }


        /// <summary>
        /// Decimal( 15,4 ) Množství
        /// </summary>
        public decimal MnozstviBezSubd
        {
            // Reads the raw mnozstvi field of the row, ignoring subdivisions; the setter writes
            // that field when the new value differs from Mnozstvi.
            get { return DBHelper.VratDecimal(Row, "mnozstvi", 0);  }
            set 
            { 
                if (value != this.Mnozstvi)
                {
                    Row["mnozstvi"] = value;
                    Zmena = true;
                }
            }
        }

        /// <summary>
        /// Vrací hodnotu množství. 
        /// </summary>
        public decimal Mnozstvi
        {
            get 
            {
                decimal mnozstvi = 0;
                if (Kalkulace.Instance.Data != null)
                {
                    // Only subdivision rows with no k_typ_pkv take part; the r_polozky_subd table
                    // must exist, since a missing table name yields null and Select then throws.
                    DataRow[] rows = Kalkulace.Instance.Data.Tables["r_polozky_subd"].Select("k_typ_pkv is null");

                    // Example: matching rows holding 2.5 and 1.5 give 4; with no matching rows the
                    // item's own mnozstvi is used.
                    if (rows.Length == 0)
                        mnozstvi = DBHelper.VratDecimal(Row, "mnozstvi", 0);
                    else
                    {
                        foreach (DataRow r in rows)
                            mnozstvi += DBHelper.VratDecimal(r, "mnozstvi", 0);
                    }
                }

                return mnozstvi; 
            }
        }

        /// <summary>
        /// Decimal(15,4) Cena jednotková
        /// </summary>
        public decimal JC
        {
            get { return DBHelper.VratDecimal(Row, "joc", 0); }
            set
            {
                if (value != this.JC)
                {
                    Row["joc"] = value;
                    Zmena = true;
                }
            }
        }

        /// <summary>
        /// Decimal(15,2) Cena celkem
        /// </summary>
        public decimal CenaCelkem
        {
            get
            {
               return this.JC * this.Mnozstvi;
            }
        }

        /// <summary>
        /// Vrátí hodnotu množství na jeden den v závislosti na Době a Množství.
        /// </summary>
        public decimal NaDen
        {
            get
            {
                // Doba is truncated to int, so 4.7 days divide as 4; Mnozstvi 10 over Doba 4 gives
                // 2.5 per day, and a truncated Doba of 0 returns 0 instead of dividing by zero.
                int d = (int)this.Doba;
                if (d == 0)
                    return 0;

                return this.Mnozstvi / d;
            }
        }

        /// <summary>
        /// Int Doba v dnech
        /// </summary>
        public int Trvani
        {
            get
            {
                // Inclusive day count: start and end on the same day give 1, start on the 1st and
                // end on the 3rd give 3.
                return (this.Dokonceni - this.Zahajeni).Days + 1;
            }
            // Assignments are ignored; the duration is only derived from the dates.
            set { }
        }

        /// <summary>
        /// Vrací odkaz na nadřízenou položku
        /// DrR generuje vždy null, protože nepoužíváme fake uzly.
        /// </summary>
        public IKalkulovanaPolozka NadrizenaPolozka
        {
            get { return null; }
        }

        /// <summary>
        /// Vrací pole položek podřízených této položce. 
        /// Prázdné pole v případě, že tato položka podřízené neobsahuje
        /// </summary>
        public PolozkaKV[] PodrizenePolozky
        {
            get
            {
                ArrayList pole = null;
                // Filters the shared DefaultView of r_polozky_kalk to rows with no predecessor;
                // any other user of that view sees this filter while it is set.
                Kalkulace.Instance.Data.Tables["r_polozky_kalk"].DefaultView.RowFilter = "k_predch is null";
                int count = Kalkulace.Instance.Data.Tables["r_polozky_kalk"].DefaultView.Count;

                if (count > 0)
                {
                    pole = new ArrayList();
                    for (int i = 0; i < count; ++i)
                    {
                        // Each matching row's kod becomes a new PolozkaKV that carries this item's
                        // date mode.
                        pole.Add(new PolozkaKV((int)Kalkulace.Instance.Data.Tables["r_polozky_kalk"].DefaultView[i]["kod"], praceSDatumy));
                    }

                    Kalkulace.Instance.Data.Tables["r_polozky_kalk"].DefaultView.RowFilter = string.Empty;
                    return (PolozkaKV[])pole.ToArray(typeof(PolozkaKV));
                }
                else
                    return new PolozkaKV[0];
            }
        }

        #endregion

        #region IPolozka_PR Members

        private void InitZahajeniADokonceni()
        {

            // Runs once per instance: _init is set after the first attempt whether or not any
            // dates were found.
            if (!_init)
            {

                string[] vlastnosti = new string[] { "zahajeni", "dokonceni" };
                DataSet ds;
                // MinValue and MaxValue serve as markers for a missing start and a missing end.
                DateTime zah = DateTime.MinValue;
                DateTime dok = DateTime.MaxValue;
                if (Row["zahajeni"] != System.DBNull.Value)
                    zah = (DateTime)Row["zahajeni"];
                if (Row["dokonceni"] != System.DBNull.Value)
                    dok = (DateTime)Row["dokonceni"];

                if (zah == DateTime.MinValue || dok == DateTime.MaxValue)
                {
                    // Walks upward from the current item's server element through its parents,
                    // looking only at stages and variants.
                    AspeServer.Interface.IPrvek prvek = AspeClient.Rozpocet.ucUdaje.PR.Aktualni.PolRozp.IPR;
                    while ((prvek = prvek.Parent) != null)
                    {
                        if (prvek is AspeServer.Interface.IEtapa || prvek is AspeServer.Interface.IVarianta)
                        {
                            ds = prvek.VratVlastnosti(vlastnosti);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                DataRow r = ds.Tables[0].Rows[0];
                                // A non-null date from this ancestor replaces whatever value was
                                // held, including one already read from the row.
                                if (r["zahajeni"] != System.DBNull.Value)
                                    zah = (DateTime)r["zahajeni"];
                                if (r["dokonceni"] != System.DBNull.Value)
                                    dok = (DateTime)r["dokonceni"];

                                if (zah != DateTime.MinValue && dok != DateTime.MaxValue)
                                {
                                    // Both dates are written back only once both are known, and
                                    // the walk stops there; if no ancestor completes the pair the
                                    // row is left as it was.
                                    Row["zahajeni"] = zah;
                                    Row["dokonceni"] = dok;
                                    
                                    break;
                                }
                            }
                        }
                    }
                }
               

                _init = true;
            }
        }

        /// <summary>
        /// DateTime datum zahájení 
        /// </summary>
        public DateTime Zahajeni
        {
            get
            {
                InitZahajeniADokonceni();
                // A start still missing after initialisation reads as the current time.
                return DBHelper.VratDateTime(this.Row, "zahajeni", DateTime.Now);
            }
            set
            {
                DateTime nz, nd;
                // Start and end both begin as the requested value; ZkontrolujDatumy may adjust
                // either one through its ref parameters.
                nd = nz = value;
                DateTime puvodni = this.Zahajeni;
                if (nz == puvodni)
                    return;

                ((AspeServer.Interface.IPrvekHarmonogram)Kalkulace.Instance.IPolozka).ZkontrolujDatumy(ref nz, ref nd, AspeServer.Interface.ZMENY_DATUMU.ZAHAJENI);
                // The row is written and DatumChanged raised only if the checked start differs
                // from the old one, so a request pushed back to the old start changes nothing.
                if (nz != puvodni)
                {
                    Row["zahajeni"] = nz;
                    Row["dokonceni"] = nd;
                    FirePropertyChanged(DatumChanged);
                }
            }
        }

        /// <summary>
        /// DateTime datum dokončení
        /// </summary>
        public DateTime Dokonceni
        {
            get
            {
                InitZahajeniADokonceni();

                // A missing end falls back to the start, which gives a Trvani of one day.
                return DBHelper.VratDateTime(this.Row, "dokonceni", this.Zahajeni);
            }
            set
            {
                DateTime nz;
                DateTime nd = nz = value;
                DateTime puvodni = this.Dokonceni;
                if (value == puvodni)
                    return;

                ((AspeServer.Interface.IPrvekHarmonogram)Kalkulace.Instance.IPolozka).ZkontrolujDatumy(ref nz, ref nd, AspeServer.Interface.ZMENY_DATUMU.DOKONCENI);
                // Here the checked end decides whether both dates are stored and DatumChanged
                // raised.
                if (nd != puvodni)
                {
                    Row["zahajeni"] = nz;
                    Row["dokonceni"] = nd;
                    FirePropertyChanged(DatumChanged);
                }
            }
        }

        /// <summary>
        /// decimal Počet dní potřebných k výstavbě
        /// </summary>
        public decimal Doba
        {
            get
            {
                // A missing pocet_dnu reads as one day.
                decimal doba = DBHelper.VratDecimal(this.Row, "pocet_dnu", 1 );

                if (_praceSDatumy)
                {
                    // Date mode rounds up to whole days: 2.3 becomes 3, while 2.0 stays 2.
                    decimal d = decimal.Floor(doba);
                    if (!decimal.Equals(doba, d))
                        doba = d + 1;
                    // Anything below one, such as 0, or -0.5 whose floor -1 rounds up to 0,
                    // becomes 1, is written back and triggers a recalculation from inside the
                    // getter.
                    if (doba < 1)
                    {
                        doba = 1;
                        Row["pocet_dnu"] = doba;
                        Kalkulace.Instance.PrepocitejData();
                    }
                }
                return doba;

            }
            set
            {
                // Compares with the getter, so in date mode the new value is checked against the
                // rounded duration.
                if (value != this.Doba)
                {
                    Row["pocet_dnu"] = value;
                    Zmena = true;
                }
            }
        }

        /// <summary>
        /// Counts calendar days from Zahajeni until Doba working days are reached; example: Doba 3
        /// starting on a Friday, with Saturday and Sunday free, counts Friday, Monday and Tuesday
        /// and returns 5.
        /// </summary>
        private int DobaVcetneSvatku()
        {
            int doba = (int)this.Doba;
            int s = 0;
            int r = default(int);
            DateTime actualDate = this.Zahajeni;

            // The loop ends only when the working-day count equals doba exactly, so a doba below 1
            // never ends it.
            while (true)
            {
                r += 1;
                if (!AspeSdilene.Kalendar.Instance.JeVolnyDen(actualDate))
                    s += 1;

                if (doba == s)
                    break;

                actualDate = actualDate.AddDays(1);
            }

            return r;
        }

        /// <summary>
        /// Vrací množstí pro zadané datum dne. 
        /// </summary>
        /// <param name="datum">datum z harmo dne</param>
        /// <returns></returns>
        public decimal VratMnozstviDne(DateTime datum)
        {

            // Both bounds are inclusive; free days inside the range get 0 and all other days get
            // the even share NaDen.
            if (datum >= this.Zahajeni && datum <= this.Dokonceni)
            {
                return (AspeSdilene.Kalendar.Instance.JeVolnyDen(datum) ? 0 : this.NaDen);
            }
            else
                return 0;
        }

        public void NastavMnozstviDne(DateTime datum, decimal hodnota)
        {
        }

        /// <summary>
        /// Prepocitava podrizene polozky a pripadne prekresli grid (v podridene metode)
        /// </summary>
        public void AktualizujNasledniky(bool prekresli_grid) 
        { 
            // Reading PodrizenePolozky constructs a PolozkaKV for each top-level calculation row
            // before the breakdown cache is cleared.
            PolozkaKV[] polozky = this.PodrizenePolozky; 
            Kalkulace.Instance.VymazHashTableRozpisu();
            // Listeners of AkceHandler receive GRID_Prekresli only when a redraw is requested.
            if(prekresli_grid)
                FirePropertyAkce(AkceHandler, TypAkce.GRID_Prekresli );
        }

        private void FirePropertyAkce(EventHandler handler, TypAkce akce)
        {
            if (handler != null)
            {
                // The event argument carries this item's Kod, the requested action and the POLOZKA
                // node type.
                AkceKalkulaciArg e = new AkceKalkulaciArg(this.Kod, akce, AspeSdilene.Enums.TYP_UZLU.POLOZKA);

                handler(this, e);
            }
        }


        /// <summary>
        /// centrální metoda pro change události
        /// </summary>
        /// <param name="handler"></param>
        private void FirePropertyChanged(EventHandler handler)
        {
            // Raised with EventArgs.Empty; with no subscribers nothing happens.
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion

     
    }
}
