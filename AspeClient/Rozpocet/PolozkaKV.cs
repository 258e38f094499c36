/*
 * Wraps one row of the shared calculation table r_polozky_kalk, found by its kod, as an editable
 * calculation line. The line sits under another such line or under the current budget item. Every
 * property re-reads the row through a Select on each access, so the wrapper holds only the code,
 * two filter strings, an optional daily distribution and two pending dates. Setters that change
 * quantity, factor, norm or dates call Kalkulace.Instance.PrepocitejData and then
 * AktualizujNasledniky, which clamps dates to the parent, redistributes the quantity, recurses
 * into child lines and asks the grid to redraw. In date mode the per-day quantities live in a
 * RozpocitaneMnozstvi cached in Kalkulace by code.
 */
using System;
using System.Data;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeSdilene.Utils;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
    public class PolozkaKV : IKalkulovanaPolozka, IDisposable
    {
        #region udalosti

        public event EventHandler ZnackaChanged;

        public event EventHandler NazevChanged;

        public event EventHandler KodTypPKVChanged;

        /// <summary>
        /// Raises a parameterless change event with this line as sender; a null handler means there
        /// are no subscribers and nothing is raised.
        /// </summary>
        private void FirePropertyChanged(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler AkceHandler;

        /// <summary>
        /// Raises AkceHandler with an AkceKalkulaciArg carrying this line's code, the requested
        /// action and the PrefKalkulace node type, so listeners can tell which line asked for the
        /// action.
        /// </summary>
        private void FirePropertyAkce(EventHandler handler, TypAkce akce)
        {
            if (handler != null)
            {
                AkceKalkulaciArg arg = new AkceKalkulaciArg(Kod, akce, TYP_UZLU.PrefKalkulace);
                handler(this, arg);
            }
        }

        #endregion

        #region vlastnosti

        /// <summary>
        /// Chosen at construction. When true, the line keeps a daily distribution, Doba rounds
        /// fractional durations up, and MnozstviZbyva sums the remaining days.
        /// </summary>
        private bool _praceSDatumy = false;
        public bool praceSDatumy
        {
            get { return _praceSDatumy; }
            set { _praceSDatumy = value; }
        }

        /// <summary>
        /// Set to true by the TypVykon setter when the performance type actually changes; nothing
        /// in this class clears it.
        /// </summary>
        private bool _Zmena = false;
        public bool Zmena
        {
            get { return _Zmena; }
            set { _Zmena = value; }
        }

        #endregion

        #region Konstruktory

        /// <summary>
        /// Shared by all instances. NewKod decrements it before returning, so successive calls
        /// yield -1, -2, -3 and so on.
        /// </summary>
        private static int lastNewKod = 0;

        /// <summary>
        /// Per-day quantities for the line. It is null unless dates are in use, and when present
        /// Dokonceni is derived from its length instead of from the parent's end.
        /// </summary>
        private RozpocitaneMnozstvi _mnozstvi = null;

        /// <summary>
        /// Fails with ArgumentException when the calculation data or its r_polozky_kalk table is
        /// missing, since every property reads from that table. Both filters are built once from
        /// the code: one finds this row, the other finds rows whose k_predch points at it. The
        /// distribution is loaded only in date mode.
        /// </summary>
        public PolozkaKV(int kod, bool pouzivatDatumy)
        {
            praceSDatumy = pouzivatDatumy;

            if ((Kalkulace.Instance.Data == null) || (Kalkulace.Instance.Data.Tables["r_polozky_kalk"] == null))
            {
                throw new ArgumentException();
            }

            _kod = kod;

            _filtr = string.Format("kod={0}", _kod);
            _filtrPKV = string.Format("k_predch = {0}", _kod);

            if (praceSDatumy)
            {
                NactiRozpocitaneMnozstvi();
            }
        }

        public static int NewKod
        {
            get { return --lastNewKod; }
        }

        #endregion

        #region nahled vzethy z DVPKV a ukradeny pro Kalkulaci (zacatek)

        /// <summary>
        /// Looks the row up anew on every access with the kod filter and returns the first match.
        /// It returns null when the table is missing or no row has this code; most members index
        /// the result directly, so they expect the row to exist.
        /// </summary>
        private DataRow Row
        {
            get
            {
                DataRow row = null;
                if ((Kalkulace.Instance.Data != null) && (Kalkulace.Instance.Data.Tables["r_polozky_kalk"] != null))
                {
                    DataRow[] rows = Kalkulace.Instance.Data.Tables["r_polozky_kalk"].Select(_filtr);
                    if (rows.Length != 0)
                    {
                        row = rows[0];
                    }
                }
                return row;
            }
        }

        public int TreeLevel
        {
            get
            {
                return DBHelper.VratInt(Row, "Tree-Level", 1);
            }
        }




        private int _kod = -1;
        public int Kod
        {
            get
            {
                return _kod;
            }
        }



        public TYP_UZLU Typ
        {
            get
            {
                return TYP_UZLU.PrefKalkulace;
            }
        }




        /// <summary>
        /// An empty vymera_faktor column comes back as null rather than as an empty string.
        /// </summary>
        public string VymeraFaktor
        {
            get
            {
                if (Row["vymera_faktor"] == DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return (string)Row["vymera_faktor"];
                }
            }
            set
            {
                Row["vymera_faktor"] = value;
            }
        }

        /// <summary>
        /// Also backs VymeraNormaVykon; a DBNull vymera reads as null.
        /// </summary>
        public string VymeraNV
        {
            get
            {
                if (Row["vymera"] == DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return (string)Row["vymera"];
                }
            }
            set
            {
                Row["vymera"] = value;
            }
        }





        /// <summary>
        /// Writes straight to the row and then raises ZnackaChanged, even when the value is
        /// unchanged.
        /// </summary>
        public string Znacka
        {
            get
            {
                return DBHelper.VratString(Row, "znacka", string.Empty);
            }
            set
            {
                Row["znacka"] = value;
                FirePropertyChanged(ZnackaChanged);
            }
        }


        /// <summary>
        /// Same pattern as Znacka, raising NazevChanged after every write.
        /// </summary>
        public string Nazev
        {
            get
            {
                return DBHelper.VratString(Row, "nazev", string.Empty);
            }
            set
            {
                Row["nazev"] = value;
                FirePropertyChanged(NazevChanged);
            }
        }

        /// <summary>
        /// Reads as a boxed int, -1 when empty. The setter takes DBNull.Value to clear both the
        /// unit and its cached mark, or a boxed int whose mark is looked up in c_mj, trimmed and
        /// stored alongside; an unknown code leaves an empty mark. Any other type fails the int
        /// cast.
        /// </summary>
        public object KodMJ
        {
            get
            {
                return DBHelper.VratInt(Row, "k_mj", -1); ;
            }
            set
            {
                if (value == DBNull.Value)
                {
                    Row["k_mj"] = DBNull.Value;
                    Row["k_mj-c_mj-znacka"] = "";
                }
                else
                {
                    Row["k_mj"] = (int)value;
                    object znacka = GlobalMethods.VratHodnotuPodleKodu((int)value, "c_mj", "znacka");
                    Row["k_mj-c_mj-znacka"] = znacka == null ? "" : znacka.ToString().Trim();
                }
            }
        }


        /// <summary>
        /// Aggregated lines (KodTypPKV below zero) report -1 regardless of the stored icon column.
        /// </summary>
        public int KodTypPKVIkona
        {
            get
            {
                if (KodTypPKV < 0)
                {
                    return -1;
                }
                else
                {
                    return DBHelper.VratInt(Row, "k_typ_pkv-c_kv_typy-k_ikona", -1);
                }
            }
            set
            {
                Row["k_typ_pkv-c_kv_typy-k_ikona"] = value;
            }
        }

        /// <summary>
        /// Reads -1 when the type is empty, which makes the line Agregovana. The setter acts only
        /// on a real change. It stores the code in both the code column and its denormalised copy,
        /// then refreshes the trimmed mark and the icon from c_kv_typy (a missing icon becomes 0).
        /// It recalculates, and only then raises KodTypPKVChanged, so listeners see recalculated
        /// data.
        /// </summary>
        public int KodTypPKV
        {
            get
            {
                return DBHelper.VratInt(Row, "k_typ_pkv", -1);
            }
            set
            {
                if (DBHelper.VratInt(Row, "k_typ_pkv", -1) != value)
                {
                    Row["k_typ_pkv-c_kv_typy-typ_pkv"] = value;
                    Row["k_typ_pkv"] = value;
                    object znacka = GlobalMethods.VratHodnotuPodleKodu(value, "c_kv_typy", "znacka");
                    Row["k_typ_pkv-c_kv_typy-znacka"] = znacka == null ? "" : znacka.ToString().Trim();
                    var ikona = GlobalMethods.VratHodnotuPodleKodu(value, "c_kv_typy", "k_ikona");
                    this.KodTypPKVIkona = ikona == null ? 0 : (int)ikona;
                    Kalkulace.Instance.PrepocitejData();
                    FirePropertyChanged(KodTypPKVChanged);
                }
            }
        }

        /// <summary>
        /// Returns the raw dz column, which is DBNull.Value when no DZ is assigned.
        /// </summary>
        public object ZnackaDZ
        {
            get
            {
                return Row["dz"];
            }
        }

        /// <summary>
        /// Translates the stored DZ mark to its code by scanning Kalkulace.Instance.SeznamDZ for
        /// the first entry whose trimmed mark equals the trimmed stored one; no mark or no match
        /// gives DBNull.Value. The setter does the reverse. It expects DBNull.Value or a boxed int,
        /// and stores DBNull.Value when no entry has that code.
        /// </summary>
        public object KodDZ
        {
            get
            {
                object kod = DBNull.Value;

                object znackaDZ = this.ZnackaDZ;

                DZInfo[] arr = Kalkulace.Instance.SeznamDZ();

                if (znackaDZ != DBNull.Value)
                {
                    foreach (DZInfo dzi in arr)
                    {
                        if (dzi.Znacka.ToString().Trim() == znackaDZ.ToString().Trim())
                        {
                            kod = dzi.Kod;
                            break;
                        }
                    }
                }

                return kod;
            }
            set
            {
                object hodnota = DBNull.Value;

                DZInfo[] arr = Kalkulace.Instance.SeznamDZ();

                if (value != DBNull.Value)
                {
                    foreach (DZInfo dzi in arr)
                    {
                        if ((dzi.Kod != DBNull.Value) && (int)dzi.Kod == (int)value)
                        {
                            hodnota = dzi.Znacka.ToString().Trim();
                            break;
                        }
                    }
                }

                Row["dz"] = hodnota;
            }
        }

        /// <summary>
        /// True when the type code is negative, including the -1 read for an empty type.
        /// </summary>
        public bool Agregovana
        {
            get
            {
                return (KodTypPKV < 0);
            }
        }

        public decimal JHm1
        {
            get
            {
                return DBHelper.VratDecimal(Row, "jhm1", 0);
            }
            set
            {
                Row["jhm1"] = value;
            }
        }

        public decimal JHm2
        {
            get
            {
                return DBHelper.VratDecimal(Row, "jhm2", 0);
            }
            set
            {
                Row["jhm2"] = value;
            }
        }

        /// <summary>
        /// Hm1 and Hm2 scale the per-unit values by the distributed total quantity; for example
        /// jhm1 of 2.5 with a quantity of 4 gives 10.
        /// </summary>
        public decimal Hm1
        {
            get
            {
                return JHm1 * Mnozstvi;
            }
        }

        public decimal Hm2
        {
            get
            {
                return JHm2 * Mnozstvi;
            }
        }

        /// <summary>
        /// The quantity is captured before the write so it can be compared after PrepocitejData.
        /// Child lines and the grid are refreshed only if the recalculation changed it, and setting
        /// the same factor again does nothing.
        /// </summary>
        public decimal Faktor
        {
            get
            {
                return DBHelper.VratDecimal(Row, "faktor", 0);
            }
            set
            {
                decimal mn_starej_faktor = Mnozstvi;

                if (this.Faktor != value)
                {
                    Row["faktor"] = value;
                    Kalkulace.Instance.PrepocitejData();

                    if (Mnozstvi != mn_starej_faktor)
                    {
                        this.AktualizujNasledniky(true);
                    }
                }
            }
        }

        /// <summary>
        /// -1 stands for no supplier in both directions: the getter returns it for an empty column,
        /// and the setter turns it into DBNull.Value.
        /// </summary>
        public int Dodavatel_Kod
        {
            get
            {
                return DBHelper.VratInt(Row, "k_dodavatel", -1);
            }
            set
            {
                if (value == -1)
                {
                    Row["k_dodavatel"] = DBNull.Value;
                }
                else
                {
                    Row["k_dodavatel"] = value; 
                }
            }
        }

        public string Dodavatel
        {
            get
            {
                return DBHelper.VratString(Row, "k_dodavatel-c_utvary-znacka", "");
            }
        }

        /// <summary>
        /// Unit price times MnozstviNa1Agr, the quantity per aggregate unit held in a non-database
        /// column; for example 0.5 at a price of 200 gives 100.
        /// </summary>
        public decimal CenaNa1Agr
        {
            get
            {
                return MnozstviNa1Agr * JC;
            }
        }

        public decimal MnozstviNa1Agr
        {
            get
            {
                return DBHelper.VratDecimal(Row, "nonDB_mn_na_j_agr", 0);
            }
        }

        /// <summary>
        /// Deletes child lines depth-first before this row, so no row is left pointing through
        /// k_predch at a deleted parent. Each child wrapper is built fresh by PodrizenePolozky.
        /// </summary>
        public void Delete()
        {
            foreach (PolozkaKV pkv in this.PodrizenePolozky)
            {
                pkv.Delete();
            }
            Row.Delete();
        }


        /// <summary>
        /// The setter marks Zmena only when the value changes. Zero means a norm-based line; any
        /// other value switches Mnozstvi and Doba to duration-based handling.
        /// </summary>
        public byte TypVykon
        {
            get
            {
                return DBHelper.VratByte(Row, "typ_vykon", 0); ;
            }
            set
            {
                if (DBHelper.VratByte(Row, "typ_vykon", 0) != value)
                {
                    this.Zmena = true;
                    Row["typ_vykon"] = value;
                }
            }
        }

        public string VymeraNormaVykon
        {
            get
            {
                return this.VymeraNV;
            }
            set
            {
                this.VymeraNV = value;
            }
        }

        /// <summary>
        /// The DBNull check comes first so the decimal cast never sees an empty value. As with
        /// Faktor, children are refreshed only if the recalculation moved the quantity.
        /// </summary>
        public decimal NormaVykon
        {
            get
            {
                return DBHelper.VratDecimal(Row, "norma", 0);
            }
            set
            {
                if ((Row["norma"] == DBNull.Value) || ((decimal)Row["norma"] != value))
                {
                    decimal mn_mh_starej_normy = Mnozstvi;

                    Row["norma"] = value;
                    Kalkulace.Instance.PrepocitejData();

                    if (Mnozstvi != mn_mh_starej_normy)
                    {
                        this.AktualizujNasledniky(true);
                    }
                }
            }
        }

        /// <summary>
        /// Rozpocitano Mnozstvi v kalkulacich je vlastnost nonDB_mnozstvi_celkem
        /// </summary>
        public decimal Mnozstvi
        {
            get
            {
                return DBHelper.VratDecimal(Row, "nonDB_mnozstvi_celkem", 0);
            }
            // Does nothing unless the parent is a Polozka with a non-zero quantity, so lines under
            // another PolozkaKV or under a zero parent ignore the assignment. Otherwise it
            // back-solves norm and factor for the requested quantity, and writes all three only
            // when one of them differs.
            set
            {
                decimal novaObrabka;
                decimal novyFaktor;

                decimal mnozstviNadrizene;
                if (this.NadrizenaPolozka != null && this.NadrizenaPolozka is Polozka)
                {
                    mnozstviNadrizene = this.NadrizenaPolozka.Mnozstvi;
                }
                else
                {
                    mnozstviNadrizene = 0;
                }

                if (mnozstviNadrizene != 0)
                {
                    // Norm-based line: factor = quantity / norm / parent quantity. For example,
                    // 120 / 4 / 10 gives a factor of 3. A zero norm gives a factor of 0.
                    if (TypVykon == 0)
                    {
                        novaObrabka = this.NormaVykon;
                        if (novaObrabka == 0)
                        {
                            novyFaktor = 0;
                        }
                        else
                        {
                            novyFaktor = value / novaObrabka / mnozstviNadrizene;
                        }
                    }
                    else
                    {
                        // Duration-based line: the rate is the parent quantity per day of Doba,
                        // truncated to whole days, and the factor reduces to value / doba. For
                        // example parent 10, doba 5 and value 20 give a rate of 2 and a factor of
                        // 2 * 20 / 10 = 4. A zero duration gives a rate and factor of 0.
                        int doba = (int)this.Doba;
                        if (doba == 0)
                        {
                            novaObrabka = 0;
                        }
                        else
                        {
                            novaObrabka = mnozstviNadrizene / doba;
                        }
                        novyFaktor = novaObrabka * value / mnozstviNadrizene;
                    }

                    if (Row["nonDB_mnozstvi_celkem"] == DBNull.Value ||
                            (decimal)(Row["norma"]) != novaObrabka ||
                            (decimal)(Row["faktor"]) != novyFaktor ||
                            (decimal)(Row["nonDB_mnozstvi_celkem"]) != value)
                    {
                        Row["norma"] = novaObrabka;
                        Row["faktor"] = novyFaktor;
                        Row["nonDB_mnozstvi_celkem"] = value;

                        Kalkulace.Instance.PrepocitejData();
                    }
                }
            }
        }

        /// <summary>
        /// Sums the daily quantities from the day after the closing date through Dokonceni. For
        /// example, with a closing date on the 5th and an end on the 8th it adds the 6th, 7th and
        /// 8th. Outside date mode it is 0.
        /// </summary>
        public decimal MnozstviZbyva
        {
            get
            {
                decimal hm = 0;

                if (praceSDatumy)
                {
                    for (DateTime dt = Kalkulace.Instance.DatumUzaverky.AddDays(1); dt <= this.Dokonceni; dt = dt.AddDays(1))
                    {
                        hm += this.VratMnozstviDne(dt);
                    }
                }
                return hm;
            }
        }

        public decimal JC
        {
            get
            {
                return DBHelper.VratDecimal(Row, "jc", 0); ;
            }
            set
            {
                if (Row["jc"] == DBNull.Value || (decimal)Row["jc"] != value)
                {
                    Row["jc"] = value;

                    Kalkulace.Instance.PrepocitejData();
                }
            }
        }
        
        /// <summary>
        /// Reading seeds jc_puv from the current JC when it is empty. The first read therefore
        /// records the price at that moment, and later JC changes no longer affect it.
        /// </summary>
        public decimal JCpuv
        {
            get
            {
                if ((Row["jc_puv"] == DBNull.Value))
                {
                    Row["jc_puv"] = JC;
                }

                return DBHelper.VratDecimal(Row, "jc_puv", 0); ;
            }
            set
            {
                Row["jc_puv"] = value; 
            }
        }

        public decimal CenaCelkem
        {
            get
            {
                return this.JC * this.Mnozstvi;
            }
        }

        public decimal CenaCelkemZbyva
        {
            get
            {
                return this.JC * this.MnozstviZbyva;
            }
        }

        /// <summary>
        /// Total quantity per day of Doba truncated to an int; it is 0 when that truncation is 0,
        /// for example when Doba is 0.5.
        /// </summary>
        public decimal NaDen
        {
            get
            {
                int doba = (int)Doba;
                if (doba != 0)
                {
                    return this.Mnozstvi / doba;
                }
                return 0;
            }
        }

        /// <summary>
        /// Counts both end days, so a line from the 1st to the 3rd lasts 3 days. Assignments are
        /// ignored.
        /// </summary>
        public int Trvani
        {
            get
            {
                return (this.Dokonceni - this.Zahajeni).Days + 1;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each call builds a new wrapper for the parent row, which in date mode also loads that
        /// parent's distribution. A line with no k_predch hangs directly under the current budget
        /// item. The result is null when this line's own row is missing.
        /// </summary>
        public IKalkulovanaPolozka NadrizenaPolozka
        {
            get
            {
                if (Row != null)
                {
                    if (Row["k_predch"] == DBNull.Value)
                    {
                        return Kalkulace.Instance.AktualniPolozka;
                    }
                    else
                    {
                        return new PolozkaKV((int)Row["k_predch"], praceSDatumy);
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Sets the shared DefaultView's RowFilter to k_predch equal to this code, then wraps each
        /// matching row in a new PolozkaKV with the same date mode. The view's filter is shared
        /// state of the table.
        /// </summary>
        public PolozkaKV[] PodrizenePolozky
        {
            get
            {
                int iCnt;
                System.Collections.ArrayList list = null;
                Kalkulace.Instance.Data.Tables["r_polozky_kalk"].DefaultView.RowFilter = this._filtrPKV;

                iCnt = Kalkulace.Instance.Data.Tables["r_polozky_kalk"].DefaultView.Count;

                if (iCnt > 0)
                {
                    list = new System.Collections.ArrayList();

                    for (int i = 0; i < iCnt; i++)
                    {
                        list.Add(new PolozkaKV((int)Kalkulace.Instance.Data.Tables["r_polozky_kalk"].DefaultView[i]["kod"], praceSDatumy));
                    }

                    Kalkulace.Instance.Data.Tables["r_polozky_kalk"].DefaultView.RowFilter = "";
                    return (PolozkaKV[])list.ToArray(typeof(PolozkaKV));
                }
                else
                {
                    return new PolozkaKV[0];
                }
                
            }
        }

        /// <summary>
        /// Row filters built once in the constructor: the first selects this line, the second its
        /// direct children.
        /// </summary>
        private string _filtr;
        private string _filtrPKV;

        /// <summary>
        /// The start is stored as a day offset from the current budget item's start, not from the
        /// parent's. Without a row or a current item it falls back to DateTime.Now.
        /// </summary>
        public DateTime Zahajeni
        {
            get
            {
                if (Row != null && Kalkulace.Instance.AktualniPolozka != null)
                {
                    int odstup = DBHelper.VratInt(Row, "odstup", 0); ;
                    return Kalkulace.Instance.AktualniPolozka.Zahajeni.AddDays(odstup);
                }
                return DateTime.Now;
            }
            // Clamps the requested start into the parent's range and then to no later than this
            // line's end. For example, with a parent running from the 1st to the 10th and an end
            // on the 8th, a request for the 12th becomes the 8th. Nothing happens without a
            // parent.
            set
            {
                int odstup = 0;
                DateTime z = value;
                DateTime d = this.Dokonceni;
                int doba = (int)Doba;

                IKalkulovanaPolozka parent = this.NadrizenaPolozka;

                if (parent != null)
                {
                    if (z < parent.Zahajeni)
                    {
                        z = parent.Zahajeni;
                    }
                    if (z > parent.Dokonceni)
                    {
                        z = parent.Dokonceni;
                    }
                    if (z > d)
                    {
                        z = d;
                    }
                    odstup =  (z - Kalkulace.Instance.AktualniPolozka.Zahajeni).Days;

                    // Pending dates make RozpocitejMnozstviLinearne use this range, and stop
                    // AktualizujNasledniky from re-clamping and re-entering this setter. They are
                    // cleared once propagation finishes.
                    this._zah = z;
                    this._dok = d;
                    Row["odstup"] = odstup;
                    Kalkulace.Instance.PrepocitejData();

                    // Written again after the recalculation so the stored offset is the one
                    // computed here, whatever PrepocitejData did to the row.
                    Row["odstup"] = odstup;
                    this.AktualizujNasledniky(true);

                    this._zah = null;
                    this._dok = null;
                }
            }
        }

        public DateTime Dokonceni
        {
            // In date mode the end is the start plus the distribution length minus one day;
            // otherwise the line inherits its parent's end.
            get
            {
                if (this._mnozstvi != null)
                {
                    return this.Zahajeni.AddDays(this._mnozstvi.Count - 1);
                }
                else
                {
                    return this.NadrizenaPolozka.Dokonceni;
                }
            }
            // Clamps into the parent's range and to no earlier than the start. The end is never
            // written to the row: it takes effect only through the pending range, which
            // AktualizujNasledniky turns into a distribution of that length.
            set
            {
                DateTime z = this.Zahajeni;
                DateTime d = value;
                IKalkulovanaPolozka parent = this.NadrizenaPolozka;
                if (parent != null)
                {
                    if (d < parent.Zahajeni)
                    {
                        d = parent.Zahajeni;
                    }
                    if (d > parent.Dokonceni)
                    {
                        d = parent.Dokonceni;
                    }
                    if (d < z)
                    {
                        d = z;
                    }    
                    

                    this._zah = z;
                    this._dok = d;

                    Kalkulace.Instance.PrepocitejData();

                    this.AktualizujNasledniky(true);

                    this._zah = null;
                    this._dok = null;
                }

            }
        }
        
        /// <summary>
        /// Moves the stored start offset without recalculating or touching the children.
        /// </summary>
        private void NastavZahajeniBezPosunu(DateTime zahajeni)
        {
            int odstup = (zahajeni - Kalkulace.Instance.AktualniPolozka.Zahajeni).Days;
            Row["odstup"] = odstup;
        }

        /// <summary>
        /// Norm-based lines read nonDB_doba and fall back to the parent's duration when it is empty
        /// or below 1, or to 1 when there is no parent. Other lines default to 1, and in date mode
        /// round a fractional duration up to whole days, so 2.3 becomes 3.
        /// </summary>
        public decimal Doba
        {
            get
            {
                decimal ret;

                if (TypVykon == 0)
                {
                    ret = DBHelper.VratDecimal(Row, "nonDB_doba", -1); 
                    if (ret < 1)
                    {
                        if (this.NadrizenaPolozka != null)
                        {
                            ret = this.NadrizenaPolozka.Doba;
                        }
                        else
                        {
                            ret = 1;
                        }
                    }
                }
                else
                {
                    ret = DBHelper.VratDecimal(Row, "nonDB_doba", 1);
                    decimal floor = decimal.Floor(ret);

                    if (this.praceSDatumy
                        && !decimal.Equals(ret, floor))
                    {
                        ret = floor + 1;
                    }
                }
                return ret;
            }

            // Writes only on a change. If the row had no pending changes before, AcceptChanges is
            // called so that storing this derived duration alone does not leave the row marked as
            // modified; existing edits are kept pending.
            set
            {
                if (Row["nonDB_doba"] == DBNull.Value || (decimal)Row["nonDB_doba"] != value)
                {
                    bool haveDRChanges = AspeClient.Tools.SdileneObjekty.HasDRChanges(Row);

                    Row["nonDB_doba"] = value;

                    if (!haveDRChanges)
                    {
                        Row.AcceptChanges();
                    }
                }
            }
        }
        #endregion

        #region pomocne metody

        /// <summary>
        /// Takes the distribution cached in Kalkulace for this code. Failing that, it builds one
        /// from the budget module's saved daily values, or else spreads Mnozstvi linearly. At that
        /// point _mnozstvi is still null, so the linear case ends at the parent's end. A newly
        /// built distribution is stored back in the cache.
        /// </summary>
        public void NactiRozpocitaneMnozstvi()
        {
            this._mnozstvi = Kalkulace.Instance.VratRozpocitaneMnozstviPKV(this.Kod);

            if (this._mnozstvi == null)
            {
                decimal[] data = modulRozpocetControl.AktualniModulRozpocet.VratRozpocitaneMnozstviPKV(this.Kod);
                
                if(data == null || data.Length == 0)
                {
                    this._mnozstvi = new RozpocitaneMnozstvi(this.Zahajeni, this.Dokonceni, this.Mnozstvi);
                }
                else
                {
                    this._mnozstvi = new RozpocitaneMnozstvi(this.Zahajeni, data);
                }
                Kalkulace.Instance.NastavRozpocitaneMnozstviPKV(this.Kod, ref _mnozstvi);
            }
        }

        /// <summary>
        /// Pending start and end, set only while the Zahajeni or Dokonceni setters propagate and
        /// null the rest of the time.
        /// </summary>
        private object _zah = null;
        private object _dok = null;

        /// <summary>
        /// Replaces the distribution with an even spread of the current quantity and registers it
        /// in the Kalkulace cache. It uses the pending range while a date setter is running,
        /// otherwise the current dates. Any hand-entered daily values are lost.
        /// </summary>
        public void RozpocitejMnozstviLinearne()
        {
            if (_zah != null && _zah is DateTime && _dok != null && _dok is DateTime)
            {
                _mnozstvi = new RozpocitaneMnozstvi((DateTime)_zah, (DateTime)_dok, this.Mnozstvi);
            }
            else
            {
                this._mnozstvi = new RozpocitaneMnozstvi(this.Zahajeni, this.Dokonceni, this.Mnozstvi);
            }
            Kalkulace.Instance.NastavRozpocitaneMnozstviPKV(this.Kod, ref this._mnozstvi);
        }

        /// <returns>-1 pokud datum neni v rozsahu _zahajeni az _dokonceni jinak vraci index v kterem je umisten neuzavreny den</returns>
        private int DatumNaIndex(DateTime datum)
        {
            if (datum < Zahajeni || datum > Dokonceni)
            {
                return -1;
            }
            return (datum - Zahajeni).Days;
        }

        /// <summary>
        /// Zero outside date mode; within date mode the distribution returns 0 for days outside its
        /// range.
        /// </summary>
        public decimal VratMnozstviDne(DateTime datum)
        {
            if (_mnozstvi != null)
            {
                return this._mnozstvi[datum];
            }
            return 0;
        }

        /// <summary>
        /// Adds up every day from start to end, inclusive.
        /// </summary>
        private decimal CelkoveMnozstvi()
        {
            decimal mn = 0;
            for (DateTime dt = Zahajeni; dt <= Dokonceni; dt = dt.AddDays(1))
            {
                mn += VratMnozstviDne(dt);
            }
            return mn;
        }

        /// <summary>
        /// Edits one day, which may widen or trim the distribution's range, then syncs the row. The
        /// start offset follows the distribution's first day, Doba becomes its count of non-zero
        /// days, and Mnozstvi becomes its total, which back-solves norm and factor. Needs date
        /// mode, since _mnozstvi is otherwise null.
        /// </summary>
        public void NastavMnozstviDne(DateTime datum, decimal hodnota)
        {
            _mnozstvi[datum] = hodnota;

            this.NastavZahajeniBezPosunu(_mnozstvi.Zahajeni);
            this.Doba = _mnozstvi.Doba;
            this.Mnozstvi = _mnozstvi.MnozstviCelkove;
        }



        /// <summary>
        /// Drops the subscribers of the three change events; the row and the cache are left as they
        /// are.
        /// </summary>
        public void Dispose()
        {
            this.ZnackaChanged = null;
            this.NazevChanged = null;
            this.KodTypPKVChanged = null;
        }

        #endregion

        /// <summary>
        /// Turns the line into an aggregate: quantity 1, no unit, unit price 0.1 and no type, so
        /// Agregovana becomes true. It writes straight to the row, with no recalculation and no
        /// events.
        /// </summary>
        public void ZmenNaAgregaci()
        {
            this.Row["mnozstvi"] = 1;
            this.Row["k_mj"] = DBNull.Value;
            this.Row["jc"] = 0.1m;
            this.Row["k_typ_pkv"] = DBNull.Value;
            this.Row["k_typ_pkv-c_kv_typy-k_ikona"] = DBNull.Value;
        }

        /// <summary>
        /// Outside a date setter, first pulls this line's dates inside the parent's range; those
        /// assignments re-enter the setters, which call back here with pending dates set. Then the
        /// quantity is redistributed and each child is updated recursively without a redraw, so
        /// only the outermost call raises the GRID_Prekresli action.
        /// </summary>
        public void AktualizujNasledniky(bool prekresli_grid)
        {
            if (NadrizenaPolozka != null  && this._zah == null && this._dok == null)
            {
                if (this.Zahajeni < this.NadrizenaPolozka.Zahajeni)
                {
                    this.Zahajeni = this.NadrizenaPolozka.Zahajeni;
                }
                if (this.Dokonceni > this.NadrizenaPolozka.Dokonceni)
                {
                    this.Dokonceni = this.NadrizenaPolozka.Dokonceni;
                }
            }
            this.RozpocitejMnozstviLinearne();

            foreach (PolozkaKV pkv in this.PodrizenePolozky)
            {
                pkv.AktualizujNasledniky(false);
            }

            if (prekresli_grid)
            {
                FirePropertyAkce(this.AkceHandler, TypAkce.GRID_Prekresli);
            }
        }
    }
}
