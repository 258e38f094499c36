/*
 * Abstract base for one row of a schedule chart. It lazily reads its values, Popisky, Milniky,
 * Preruseni rows and monthly amounts from the dsData DataSet and draws them with GDI+. Almost
 * every getter caches its result in a private field, where a sentinel (null, -1, -2 or
 * decimal.MinusOne) means the value has not been read yet; NactiZnovuData resets those sentinels
 * and then fetches fresh data through PrvekHarmonogram. Amounts flow upward: a parent sums the
 * CenyVMesici and CerpaniVMesici of linked items in pamet whose predecessor code equals its own
 * Kod_R_Strom. Many getters also read the shared PrechodnaData.PrvekStavby, and computing a
 * Varianta's CenyVMesici reassigns it. Drawing takes two passes: VykresliZaRastr draws bars and
 * diamonds, and VykresliPredRastr draws one text layer per call.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Harmonogramy.Popisky;
using System.Drawing;
using System.Data;
using AspeServer.Interface;
using AspeClient.Tools;
using System.Drawing.Drawing2D;
using AspeSdilene;
using QuareNia.SdileneCtrls.Harmonogramy;
using AspeClient.Harmonogram.Definice;

namespace AspeClient.SdileneCtrls.Harmonogramy.Prvky
{
    /// <summary>
    /// Behaviour often depends on runtime type checks against PolozkaRozpoctu, Varianta and Milnik
    /// rather than on overrides. ServerInterface and PrvekHarmonogram return null here, so a type
    /// whose code saves, reloads or takes the Varianta paths must override them, because those
    /// paths call members on the returned object.
    /// </summary>
    public abstract class BaseItem
    {
        #region Členské prvky
        // Info o stromu
        // ID prvku stromu
        private int _kod;
        // Aktivni prerustienia
        private int _preruseni_aktivni = -1;
        /// <summary>
        /// Parallel arrays, one entry per row of r_polozky_preruseni in row order. Each stays null
        /// until its getter runs, and it also stays null when that table is missing or empty. Index
        /// them only below Preruseni_pocet, which counts the same rows.
        /// </summary>
        private DateTime[] _Preruseni_Od;
        private DateTime[] _Preruseni_Do;
        private string[] _Preruseni_Text;
        private int[] _Preruseni_Kod;
        private Color[] _Preruseni_Barva_ram;
        private Color[] _Preruseni_Barva_text;
        private Color[] _Preruseni_Barva_vypln;
        private int[] _Preruseni_Typ_Preruseni;
        /// <summary>
        /// -1 means not yet counted, while 0 is a real result for a missing or empty
        /// r_polozky_preruseni table.
        /// </summary>
        private int _Preruseni_pocet = -1;
        /// <summary>
        /// The getters reread the data row only while these fields are negative and turn DBNull
        /// into 0. After the first read they hold 0 or the stored code until NactiZnovuData sets
        /// them back to -1.
        /// </summary>
        private int _Kod_Predch_R_Strom = -1;
        private int _Kod_Predch_R_Strom2 = -1;
        private int _Kod_Predch_R_Strom3 = -1;
        private int _Typ_predch = -1;
        private int _Kod = -1;
        private int _Typ = -1;
        private int _Kod_R_Strom = -1;
        /// <summary>
        /// One byte array per r_polozky_preruseni row taken from the razitko column. It is null
        /// until Preruseni_Razitko runs or when there are no rows.
        /// </summary>
        private byte[][] _razitko = null;
        private CenyZaMesic[] _CenyVMesici;
        /// <summary>
        /// Celk_Cena rereads the row while this value is negative, so decimal.MinusOne marks it as
        /// not loaded; NactiZnovuData restores that marker.
        /// </summary>
        private decimal _Celk_Cena = decimal.MinusOne;
        private DataTable _dtVazby;
        /// <summary>
        /// These dates are stored as object so that null can mark a value not yet read, which a
        /// plain DateTime field cannot hold; the getters unbox them on return.
        /// </summary>
        private object _Zahajeni;
        private object _Dokonceni;
        private CenyZaMesic[] _CerpaniVMesici;
        private DataTable _dtCerpani;
        /// <summary>
        /// Cerpano recomputes its sum from CerpaniVMesici while this is negative.
        /// </summary>
        private double _Cerpano = -1;
        private int _TypZakazky = -1;
        private object _Datum_uzaverky;
        /// <summary>
        /// -2 means not computed, -1 means computed with no result, and 0 or more is a result. That
        /// is why the getter recomputes only for values below -1.
        /// </summary>
        private int _Kontrola_Uzaverky = -2;
        private string _KoncovyText;
        /// <summary>
        /// Linked items read by Kontrola_Uzaverky, CenyVMesici and CerpaniVMesici. Each entry's
        /// Prvek counts for this row only when one of its predecessor codes equals this item's
        /// Kod_R_Strom. When pamet is null those getters add nothing.
        /// </summary>
        public PropojovacStromOsa.VazanyPrvek[] pamet;
        private object _DodrzovatVykon;
        /// <summary>
        /// A nullable bool where null means not yet read, so the first get decides the value and
        /// later gets reuse it until NactiZnovuData clears it.
        /// </summary>
        private bool? _Sledovani_V_Mene = null;
        private bool? _HgmJakoObalKrivka = null;
        /// <summary>
        /// The Zaloha counterpart shown next to this item when PrechodnaData.ZobrazZalohaHGM is on.
        /// Drawing and the text layers check it for null before use.
        /// </summary>
        private BaseItem _zaloha = null;
        private bool? _MaRozpis = null;
        private bool _isZaloha = false;
        private BasePopiskyNew[] _Popisky;
        private BaseMilnik[] _Milniky;
        /// <summary>
        /// The only source for the data-driven getters. Most of them index Tables["data"].Rows[0]
        /// directly, so that table must exist with at least one row.
        /// </summary>
        private DataSet _dsData;
        // Vlastnosti
        private float _silaRamu = 1.0f;
        private Color _barvaRamu = Color.Black;
        private Color _barvaPozadi = Color.Green;
        /// <summary>
        /// When true, both drawing paths lay a diagonal hatch in BarvaZvyrazneni over the diamond
        /// or bar after everything else in that branch.
        /// </summary>
        private bool _Zvyrazneni = false;

        public bool Zvyrazneni
        {
            get { return this._Zvyrazneni; }
            set { this._Zvyrazneni = value; }
        }

        private Color _barvaZvyrazneni = Color.FromArgb(255, 159, 0);
        /// <summary>
        /// These defaults are separate from the per-row fallbacks in the Preruseni_Barva_* getters,
        /// which use literal LightCoral and LightGray, so changing them leaves those fallbacks
        /// unchanged.
        /// </summary>
        private Color _barvaPozadiPreruseni = Color.LightGray;
        private Color _barvaRamuPreruseni = Color.LightCoral;
        //seznam vlastnosti ktere chci vzdy preloadnout pri prvni inicializaci
        private static string[] _defVlastnosti = new string[] {"zahajeni", "dokonceni", "znacka", "nazev"};
        private static HybridDictionary _cache = new HybridDictionary();
        /// <summary>
        /// Alpha channel, 0 to 255, applied to the fill of the Zaloha diamond in VykresliZaRastr
        /// and exposed through Alpha.
        /// </summary>
        private int _alpha = 50;
        /// <summary>
        /// Cached by UrceniProVazby and left untouched by NactiZnovuData.
        /// </summary>
        private object[] _UrceniProVazby;
        #endregion


        #region ZAKLAD
        /// <summary>
        /// Inicializuje instanci objektu na zaklade Kod prvku stromu
        /// </summary>
        /// <param name="kod">Kod prvku stromu</param>
        public BaseItem(int kod)
        {
            // Only _kod is set here, and dsData stays null, so any getter that reads dsData.Tables
            // fails until dsData is assigned. Kod does not return this value, because Kod reads
            // kod_vety from the data row into the separate field _Kod.
            this._kod = kod;
        }
        /// <summary>
        /// Konstruktor pro vytvareni uzlu PozadiPH
        /// </summary>
        /// <param name="ds">dataset dodany z PozadiPH</param>
        public BaseItem(DataSet ds)
        {
            // DataSet.Copy duplicates schema and rows, so later edits to the caller's DataSet do
            // not reach this item, and primary keys set later on these tables do not affect the
            // caller.
            this._dsData = ds.Copy();
        }
        #endregion
        /// <summary>
        /// ID prvku v tabulce struktura
        /// </summary>
        public int Kod
        {
            get
            {
                // Reads kod_vety from the first data row on first use and unboxes it as int, so
                // the column must hold int values. A stored negative code fails the sentinel test
                // and is reread on every call.
                if (this._Kod < 0)
                    this._Kod = (int)this.dsData.Tables["data"].Rows[0]["kod_vety"];
                return this._Kod;
            }
        }
        /// <summary>
        /// ID ridici vetve v strukture
        /// </summary>
        public int Kod_R_Strom
        {
            get
            {
                // Same lazy pattern as Kod. This is the code that parents compare with their
                // linked items' predecessor codes, and it is not reset by NactiZnovuData.
                if (this._Kod_R_Strom < 0)
                    this._Kod_R_Strom = (int)this.dsData.Tables["data"].Rows[0]["kod_r_strom"];
                return this._Kod_R_Strom;
            }
        }
        public virtual object[] UrceniProVazby
        {
            get
            {
                // Built once from the raw column values, DBNull included, in the fixed order
                // kod_vety, typ, kod_r_strom, kod_predch_r_strom at indexes 0 to 3. Later changes
                // to dsData do not refresh it.
                if (this._UrceniProVazby == null)
                {
                    this._UrceniProVazby = new object[4];
                    this._UrceniProVazby[0] = this.dsData.Tables["data"].Rows[0]["kod_vety"];
                    this._UrceniProVazby[1] = this.dsData.Tables["data"].Rows[0]["typ"];
                    this._UrceniProVazby[2] = this.dsData.Tables["data"].Rows[0]["kod_r_strom"];
                    this._UrceniProVazby[3] = this.dsData.Tables["data"].Rows[0]["kod_predch_r_strom"];
                }
                return this._UrceniProVazby;
            }
        }

        /// <summary>
        /// Vrati popisky prvku nactene z dat pro zobrazeni
        /// </summary>
        public virtual BasePopiskyNew[] PopiskyPH
        {
            get
            {
                // When there is no popisky table the cache gets an empty array rather than null,
                // so the build runs once and callers can iterate without a null check. Every
                // column is optional: a missing or DBNull value leaves the default of
                // BasePopiskyNew. Colors are stored as ARGB ints, and Color.FromArgb turns them
                // back.
                if (this._Popisky == null)
                {
                    BasePopiskyNew[] popisky = new BasePopiskyNew[0];
                    if (this.dsData != null && this.dsData.Tables.Contains("popisky"))
                    {
                        popisky = new BasePopiskyNew[this.dsData.Tables["popisky"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["popisky"].Rows.Count; i++)
                        {
                            DataRow dr = this.dsData.Tables["popisky"].Rows[i];
                            BasePopiskyNew pop = new BasePopiskyNew();
                            if (MaHodnotu(dr, "barva_ram"))
                                pop.BarvaRamecku = Color.FromArgb((int)dr["barva_ram"]);
                            if (MaHodnotu(dr, "barva_text"))
                                pop.BarvaPisma = Color.FromArgb((int)dr["barva_text"]);
                            if (MaHodnotu(dr, "barva_vypln"))
                                pop.BarvaVyplne = Color.FromArgb((int)dr["barva_vypln"]);
                            if (MaHodnotu(dr, "datum"))
                                pop.Datum = (DateTime)dr["datum"];
                            if (MaHodnotu(dr, "zobrazeni"))
                                pop.Typ = (int)dr["zobrazeni"];
                            if (MaHodnotu(dr, "nazev"))
                                pop.Nazev = (string)dr["nazev"];
                            if (MaHodnotu(dr, "text"))
                                pop.Popis = (string)dr["text"];
                            if (MaHodnotu(dr, "kod"))
                                pop.Kod = (int)dr["kod"];
                            popisky[i] = pop;
                        }
                    }
                    this._Popisky = popisky;
                }
                return this._Popisky;
            }
            // Assigning null has the same effect as ZalozPopisku clearing the field, because the
            // next get rebuilds the array from dsData.
            set { this._Popisky = value; }
        }

        /// <summary>
        /// Vrati milniky prvku nactene z dat pro zobrazeni
        /// </summary>
        public virtual BaseMilnik[] MilnikyPH
        {
            get
            {
                // Works like PopiskyPH, with two differences. Text columns are trimmed through
                // ToString().Trim(). typ_pozice is unboxed as byte, so that column must be a byte
                // column, while kod, rs_kod and rs_k_predch must be ints.
                if (this._Milniky == null)
                {
                    BaseMilnik[] milniky = new BaseMilnik[0];
                    if (this.dsData != null && this.dsData.Tables.Contains("milniky"))
                    {
                        milniky = new BaseMilnik[this.dsData.Tables["milniky"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["milniky"].Rows.Count; i++)
                        {
                            DataRow dr = this.dsData.Tables["milniky"].Rows[i];
                            BaseMilnik mil = new BaseMilnik();
                            if (MaHodnotu(dr, "barva_ram"))
                                mil.BarvaRamecku = Color.FromArgb((int)dr["barva_ram"]);
                            if (MaHodnotu(dr, "barva_text"))
                                mil.BarvaPisma = Color.FromArgb((int)dr["barva_text"]);
                            if (MaHodnotu(dr, "barva_vypln"))
                                mil.BarvaVyplne = Color.FromArgb((int)dr["barva_vypln"]);
                            if (MaHodnotu(dr, "datum"))
                                mil.Datum = (DateTime)dr["datum"];
                            if (MaHodnotu(dr, "znacka"))
                                mil.Znacka = dr["znacka"].ToString().Trim();
                            if (MaHodnotu(dr, "nazev"))
                                mil.Nazev = dr["nazev"].ToString().Trim();
                            if (MaHodnotu(dr, "text"))
                                mil.Popis = dr["text"].ToString().Trim();
                            if (MaHodnotu(dr, "kod"))
                                mil.Kod = (int)dr["kod"];
                            if (MaHodnotu(dr, "rs_kod"))
                                mil.Rs_kod = (int)dr["rs_kod"];
                            if (MaHodnotu(dr, "rs_k_predch"))
                                mil.Rs_k_predch = (int)dr["rs_k_predch"];
                            if (MaHodnotu(dr, "typ_pozice"))
                                mil.TypPozice = (byte)dr["typ_pozice"];
                            milniky[i] = mil;
                        }
                    }
                    this._Milniky = milniky;
                }
                return this._Milniky;
            }
            set { this._Milniky = value; }
        }

        /// <summary>
        /// Kod predchudce v Ridim stromu. Kod prvku, od ktereho je nese prvek zavisly
        /// </summary>
        public int Kod_Predch_R_Strom
        {
            get
            {
                // DBNull becomes 0, which also ends the lazy read because 0 passes the sentinel
                // test. CenyVMesici, CerpaniVMesici and Kontrola_Uzaverky compare this code with a
                // parent's Kod_R_Strom whenever Typ_predch is not 14.
                if (this._Kod_Predch_R_Strom < 0)
                    this._Kod_Predch_R_Strom = this.dsData.Tables["data"].Rows[0]["kod_predch_r_strom"] == DBNull.Value ? 0 : (int)this.dsData.Tables["data"].Rows[0]["kod_predch_r_strom"];
                return this._Kod_Predch_R_Strom;
            }
        }

        /// <summary>
        /// Kod predchudce v Ridim stromu. Kod prvku, od ktereho je nese prvek zavisly
        /// </summary>
        public int Kod_Predch_R_Strom2
        {
            get
            {
                // Same pattern as Kod_Predch_R_Strom. Parents match on this second code instead of
                // the first when this item's Typ_predch is 14.
                if (this._Kod_Predch_R_Strom2 < 0)
                    this._Kod_Predch_R_Strom2 = this.dsData.Tables["data"].Rows[0]["kod_predch_r_strom2"] == DBNull.Value ? 0 : (int)this.dsData.Tables["data"].Rows[0]["kod_predch_r_strom2"];
                return this._Kod_Predch_R_Strom2;
            }
        }

        /// <summary>
        /// Kod predchudce v Ridim stromu. Kod prvku, od ktereho je nese prvek zavisly
        /// </summary>
        public int Kod_Predch_R_Strom3
        {
            get
            {
                // Parents use this third code in aggregation only when both Typ_predch and Typ of
                // this item are 15, and they test it in addition to the Kod_Predch_R_Strom match.
                if (this._Kod_Predch_R_Strom3 < 0)
                    this._Kod_Predch_R_Strom3 = this.dsData.Tables["data"].Rows[0]["kod_predch_r_strom3"] == DBNull.Value ? 0 : (int)this.dsData.Tables["data"].Rows[0]["kod_predch_r_strom3"];
                return this._Kod_Predch_R_Strom3;
            }
        }


        /// <summary>
        /// Typ predchudce v Ridim stromu.
        /// </summary>
        public int Typ_predch
        {
            get
            {
                // Selects which predecessor code a parent compares: 14 picks Kod_Predch_R_Strom2,
                // and any other value picks Kod_Predch_R_Strom. A DBNull typ_predch becomes 0,
                // which falls into the second group.
                if (this._Typ_predch < 0)
                    this._Typ_predch = this.dsData.Tables["data"].Rows[0]["typ_predch"] == DBNull.Value ? 0 : (int)this.dsData.Tables["data"].Rows[0]["typ_predch"];
                return this._Typ_predch;
            }
        }


        /// <summary>
        /// Barva ramu blokoveho objektu
        /// </summary>
        public virtual Color BarvaRamu
        {
            get
            {
                return this._barvaRamu;
            }
            set
            {
                this._barvaRamu = value;
            }
        }

        /// <summary>
        /// Barva ramu blokoveho objektu
        /// </summary>
        public virtual Color BarvaRamuZaloha
        {
            get
            {
                // Frame color of the Zaloha bar drawn by VykresliZaRastr. Here it simply follows
                // the current frame color, and it is virtual so a subclass can give the Zaloha
                // rectangle its own look.
                return this.BarvaRamu;
            }
        }

        /// <summary>
        /// Sila ramu blokoveho objektu
        /// </summary>
        public virtual float SilaRamu
        {
            get
            {
                return this._silaRamu;
            }
            set
            {
                this._silaRamu = value;
            }
        }
        /// <summary>
        /// Sila ramu blokoveho objektu
        /// </summary>
        public virtual float SilaRamuZaloha
        {
            get
            {
                // One unit thicker than SilaRamu, so 1.0 gives 2.0. VykresliZaRastr uses it for
                // the Zaloha bar frame and for the Zaloha Preruseni frames.
                return this.SilaRamu + 1;
            }
        }

        /// <summary>
        /// Barva pozadi blokoveho objektu
        /// </summary>
        public virtual Color BarvaPozadi
        {
            get
            {
                return this._barvaPozadi;
            }
            set
            {
                this._barvaPozadi = value;
            }
        }
        /// <summary>
        /// Barva pozadi blokoveho objektu
        /// </summary>
        public virtual Color BarvaPozadiZaloha
        {
            get
            {
                // Fill of the Zaloha bar. It is drawn after this item's bar, so an opaque color
                // covers the current bar where the two overlap.
                return this.BarvaPozadi;
            }
        }

        /// <summary>
        /// Barva zvyrazneni bloku
        /// </summary>
        public virtual Color BarvaZvyrazneni
        {
            get
            {
                // Color of the diagonal hatch drawn when Zvyrazneni is true, with Color.Empty as
                // the hatch background so the gaps stay transparent.
                return this._barvaZvyrazneni;
            }
            set
            {
                this._barvaZvyrazneni = value;
            }
        }
        /// <summary>
        /// Barva ramu Preruseni blokoveho objektu
        /// </summary>
        public virtual Color BarvaRamuPreruseni
        {
            get
            {
                return this._barvaRamuPreruseni;
            }
            set
            {
                this._barvaRamuPreruseni = value;
            }
        }
        /// <summary>
        /// Barva pozadi Preruseni blokoveho objektu
        /// </summary>
        public virtual Color BarvaPozadiPreruseni
        {
            get
            {
                return this._barvaPozadiPreruseni;
            }
            set
            {
                this._barvaPozadiPreruseni = value;
            }
        }

        #region ServerInterface
        /// <summary>
        /// Interface pro komunikaci se serverem, ktery pracuje s konkretnim prvkem
        /// </summary>
        protected virtual IPrvek ServerInterface
        {
            get
            {
                // Returns null in this class, so VratVlastnost(string) returns null and InitPrvek
                // returns at once unless a subclass overrides this.
                return null;
            }
        }
        /// <summary>
        /// Vrati DataSet se vsemi daty potrebnymi pro zobrazeni prvku ve varivrstvem harmonogramu
        /// </summary>
        public virtual DataSet dsData
        {
            get
            {
                // Virtual so a subclass can supply the data another way. NactiZnovuData stores the
                // reloaded DataSet through this setter, so an overriding setter also receives
                // reloads.
                return this._dsData;
            }
            set { this._dsData = value; }
        }


        /// <summary>
        /// Vrati DataTable obsahujici vazby prvku 
        /// </summary>
        public virtual DataTable Vazby
        {
            get
            {
                // On first use this sets kod as the primary key of the vazby table owned by
                // dsData, which allows Rows.Find by kod. The table is shared with dsData, not
                // copied, and it must exist because its PrimaryKey is assigned at once.
                if (this._dtVazby == null)
                {
                    this._dtVazby = dsData.Tables["vazby"];
                    this._dtVazby.PrimaryKey = new DataColumn[]{this._dtVazby.Columns["kod"]};
                }
                return this._dtVazby;
            }
        }
        /// <summary>
        /// Vrati DataTable obsahujici informace o cerpani. Pouzivano u polozek.
        /// </summary>
        public virtual DataTable Cerpani
        {
            get
            {
                // CerpaniVMesici depends on the composite key kod, rok, mesic: it calls Rows.Find
                // with an array of Kod_R_Strom, year and month in exactly that order. The table
                // must exist.
                if (this._dtCerpani == null)
                {
                    this._dtCerpani = dsData.Tables["cerpani"];
                    this._dtCerpani.PrimaryKey = new DataColumn[]{this._dtCerpani.Columns["kod"], this._dtCerpani.Columns["rok"], this._dtCerpani.Columns["mesic"]};
                }
                return this._dtCerpani;
            }
        }

        /// <summary>
        /// Vrati celkovou cenu prvku (v mene nebo v Kc)
        /// </summary>
        public virtual decimal Celk_Cena
        {
            get
            {
                // The column depends on Sledovani_V_Mene: koncovy_text when true and
                // koncovy_text_kc otherwise. Both are unboxed as decimal, and DBNull becomes 0. A
                // negative stored value fails the sentinel test and is read again on every call.
                if (this._Celk_Cena < 0)
                {
                    if (Sledovani_V_Mene)
                        this._Celk_Cena = this.dsData.Tables["data"].Rows[0]["koncovy_text"] == DBNull.Value ? 0 : (decimal)this.dsData.Tables["data"].Rows[0]["koncovy_text"];
                    else
                        this._Celk_Cena = this.dsData.Tables["data"].Rows[0]["koncovy_text_kc"] == DBNull.Value ? 0 : (decimal)this.dsData.Tables["data"].Rows[0]["koncovy_text_kc"];
                }
                return this._Celk_Cena;
            }
        }

        /// <summary>
        /// To text za konec rastru
        /// </summary>
        public virtual string KoncovyText
        {
            get
            {
                if (this._KoncovyText == null)
                {
                    // When TypCeny of PrechodnaData.PrvekStavby is not 1, a PolozkaRozpoctu shows
                    // Celk_Cena minus Cerpano rounded to whole units, so 1000.4 and 250 give
                    // "750". Other items show the rounded sum of their CenyVMesici.
                    if (PrechodnaData.PrvekStavby.TypCeny != 1)//Globalni je nastaveno ve vystavbe,importu i exportu
                    {
                        if (this is PolozkaRozpoctu)
                        {
                            this._KoncovyText = ((int)Matika.Round((double)Celk_Cena - Cerpano, 0)).ToString();
                        }
                        else
                        {
                            double cena = 0;
                            foreach (CenyZaMesic c in CenyVMesici)
                            {
                                cena += c.cena;
                            }
                            this._KoncovyText = ((int)Matika.Round(cena, 0)).ToString();
                        }
                    }
                    else
                    {
                        // With TypCeny 1, the number comes from the server call VratCenyObjektVar,
                        // and the int cast truncates it toward zero instead of rounding.
                        this._KoncovyText = ((int)(this.PrvekHarmonogram.VratCenyObjektVar())).ToString();
                    }
                }
                return this._KoncovyText;
            }
        }
        /// <summary>
        /// Interface pro komunikaci se serverem okna aplikace na kterem je zobrazen prvek
        /// </summary>
        public virtual IPrvekHarmonogram PrvekHarmonogram
        {
            get
            {
                // Returns null in this class. ZalozMilnik, UpgradeMilniku, ZalozPreruseni,
                // ZmenPreruseni, ZalozPopisku, UpgradePopisku, NactiZnovuData and the Varianta
                // branches all call members on it, so they need an override.
                return null;
            }
        }

        /// <summary>
        /// Vrati Znacku prvku stromu
        /// </summary>
        public virtual string Znacka
        {
            get
            {
                // Not cached, so each call reads the row again; DBNull turns into an empty string
                // through ToString.
                return this.dsData.Tables["data"].Rows[0]["znacka"].ToString();
            }
        }
        /// <summary>
        /// Vrati Nazev prvku stromu
        /// </summary>
        public virtual string Nazev
        {
            get
            {
                return this.dsData.Tables["data"].Rows[0]["nazev"].ToString();
            }
        }
        /// <summary>
        /// Datum zahajeni vypoctene prvku
        /// </summary>
        public virtual DateTime Zahajeni
        {
            get
            {
                if (this._Zahajeni == null)
                {
                    // Dropping the time of day makes comparisons with Milniky, Popisky and
                    // Preruseni dates and month ends work by calendar day. The column must not be
                    // DBNull, because the value is unboxed straight to DateTime.
                    DateTime tmp = (DateTime)this.dsData.Tables["data"].Rows[0]["zahajeni"];
                    this._Zahajeni = new DateTime(tmp.Year, tmp.Month, tmp.Day);
                }
                return (DateTime)this._Zahajeni;
            }
        }

        /// <summary>
        /// Datum dokonceni vypoctene prvku
        /// </summary>
        public virtual DateTime Dokonceni
        {
            get
            {
                if (this._Dokonceni == null)
                {
                    // Same day truncation as Zahajeni. Month periods in CenyVMesici are capped at
                    // this value, and PrevedIMilnikyNaDataRow and PrevedIPopiskyNaDataRow clamp
                    // dates to it.
                    DateTime tmp = (DateTime)this.dsData.Tables["data"].Rows[0]["dokonceni"];
                    this._Dokonceni = new DateTime(tmp.Year, tmp.Month, tmp.Day);
                }
                return (DateTime)this._Dokonceni;
            }
        }


        /// <summary>
        /// Datum uzaverky pro prislusnou variantu
        /// </summary>
        public virtual DateTime Datum_uzaverky
        {
            get
            {
                if (this._Datum_uzaverky == null)
                {
                    // Any type other than Varianta keeps its own Zahajeni. For a Varianta,
                    // VratTypZakazky returning 0 gives a fixed very early date; otherwise
                    // dat_uzaverky is used when the column exists and is not DBNull, and Zahajeni
                    // remains when it is missing.
                    this._Datum_uzaverky = Zahajeni;
                    if ((this is Varianta))
                    {
                        if (PrvekHarmonogram.VratTypZakazky() == 0)
                        {
                            this._Datum_uzaverky = new DateTime(1, 1, 2);
                        }
                        else if (this.dsData.Tables["data"].Columns.Contains("dat_uzaverky") && this.dsData.Tables["data"].Rows[0]["dat_uzaverky"] != DBNull.Value)
                        {
                            this._Datum_uzaverky = (DateTime)this.dsData.Tables["data"].Rows[0]["dat_uzaverky"];
                        }
                    }

                }
                return (DateTime)this._Datum_uzaverky;
            }
        }
        /// <summary>
        /// zda prvek obsahuje hodnotu sledovani_v_mene
        /// </summary>
        public virtual bool Sledovani_V_Mene
        {
            get
            {
                if (!this._Sledovani_V_Mene.HasValue)
                {
                    if ((this is Varianta))
                    {
                        // A Varianta asks its PrvekHarmonogram. Other types copy the flag of
                        // PrechodnaData.PrvekStavby, so they take whatever element is stored there
                        // when they are first read.
                        this._Sledovani_V_Mene = this.PrvekHarmonogram.VratSledovanioHGMVMene();
                    }
                    else
                    {
                        this._Sledovani_V_Mene = PrechodnaData.PrvekStavby.Sledovani_V_Mene;
                    }
                }
                // A missing value counts as true, which is the opposite of HgmJakoObalKrivka,
                // where a missing value counts as false.
                return !this._Sledovani_V_Mene.HasValue || this._Sledovani_V_Mene.Value;
            }
        }

        /// <summary>
        /// zda prvek obsahuje hodnotu HgmJakoObalKrivka
        /// vyznam : aby se nekdo nedival furt na nuly v hgm ale na krivku
        /// </summary>
        public virtual bool HgmJakoObalKrivka
        {
            get
            {
                if (!this._HgmJakoObalKrivka.HasValue)
                {
                    if ((this is Varianta))
                    {
                        this._HgmJakoObalKrivka = this.PrvekHarmonogram.VratHgmJakoObalKrovka();
                    }
                    else
                    {
                        this._HgmJakoObalKrivka = PrechodnaData.PrvekStavby.HgmJakoObalKrivka;
                    }
                }
                // A null from the source counts as false. The cached field stays null in that
                // case, so the source is asked again on the next read.
                return this._HgmJakoObalKrivka.HasValue && this._HgmJakoObalKrivka.Value;
            }
        }

        public virtual int Kontrola_Uzaverky
        {
            get
            {
                if (this._Kontrola_Uzaverky < -1)
                {
                    this._Kontrola_Uzaverky = -1;
                    // For a PolozkaRozpoctu the result is the typ of the first KontrolaUzaverky
                    // row converted to int, or -1 when that table is missing or empty.
                    if (this is PolozkaRozpoctu)
                    {
                        if (this.dsData != null && this.dsData.Tables.Contains("KontrolaUzaverky") && this.dsData.Tables["KontrolaUzaverky"].Rows.Count > 0)
                        {
                            this._Kontrola_Uzaverky = Convert.ToInt32(this.dsData.Tables["KontrolaUzaverky"].Rows[0]["typ"]);
                        }
                    }
                    else
                    {
                        // Any other type becomes 0 as soon as one linked item has a
                        // Kontrola_Uzaverky above -1 and its predecessor code equals this
                        // Kod_R_Strom; the code is Kod_Predch_R_Strom2 for Typ_predch 14 and
                        // Kod_Predch_R_Strom otherwise. This recurses through the linked item's
                        // own getter. The result stays -1 when nothing matches or pamet is null.
                        if (this.pamet != null)
                            for (int a = 0; a < this.pamet.Length; a++)
                            {
                                PropojovacStromOsa.VazanyPrvek vp = this.pamet[a];
                                if (vp.Prvek.Typ_predch == 14)
                                {
                                    if (this.Kod_R_Strom == vp.Prvek.Kod_Predch_R_Strom2)
                                    {
                                        if (vp.Prvek.Kontrola_Uzaverky > -1)
                                        {
                                            this._Kontrola_Uzaverky = 0;
                                            return this._Kontrola_Uzaverky;
                                        }
                                    }
                                }
                                else
                                {
                                    if (this.Kod_R_Strom == vp.Prvek.Kod_Predch_R_Strom)
                                    {
                                        if (vp.Prvek.Kontrola_Uzaverky > -1)
                                        {
                                            this._Kontrola_Uzaverky = 0;
                                            return this._Kontrola_Uzaverky;
                                        }
                                    }

                                }
                            }
                    }
                }
                return this._Kontrola_Uzaverky;
            }
            set
            {
                // Assigning a value below -1 makes the next get recompute. Any other value is
                // returned unchanged until NactiZnovuData resets it to -2.
                this._Kontrola_Uzaverky = value;
            }
        }

        /// <summary>
        /// Vrati pocet prerusenych
        /// Prerusene malo pro varianto - liniovy harmonogram
        /// </summary>
        public virtual int Preruseni_pocet
        {
            get
            {
                // Counts the rows of r_polozky_preruseni and returns 0 when the table is missing.
                // Each Preruseni_* array that is not null has exactly this length, because all of
                // them are built from the same rows.
                if (this._Preruseni_pocet < 0)
                {
                    int tmpCount = 0;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        tmpCount = this.dsData.Tables["r_polozky_preruseni"].Rows.Count;
                    }
                    this._Preruseni_pocet = tmpCount;
                }
                return this._Preruseni_pocet;
            }
        }
        /// <summary>
        /// Vrati aktivni prerustenie
        /// -1 neni
        /// </summary>
        public virtual int Preruseni_Aktivni { get { return this._preruseni_aktivni; } set { this._preruseni_aktivni = value; } }

        /// <summary>
        /// Vrati pole s daty zacatku preruseni - linie
        /// </summary>
        public virtual DateTime[] Preruseni_Od
        {
            get
            {
                if (this._Preruseni_Od == null)
                {
                    // Returns null rather than an empty array when there are no rows. The dates
                    // lose their time of day so they compare by day with the month boundaries in
                    // CenyVMesici.
                    DateTime[] od = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        od = new DateTime[this.dsData.Tables["r_polozky_preruseni"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            DateTime d = (DateTime)this.dsData.Tables["r_polozky_preruseni"].Rows[i]["od"];
                            od[i] = new DateTime(d.Year, d.Month, d.Day);
                        }
                    }
                    this._Preruseni_Od = od;
                }
                return this._Preruseni_Od;
            }
        }
        /// <summary>
        /// Vrati pole s daty konce preruseni - linie
        /// </summary>
        public virtual DateTime[] Preruseni_Do
        {
            get
            {
                if (this._Preruseni_Do == null)
                {
                    // Mirrors Preruseni_Od for the do column, so the value at index i ends the
                    // span that Preruseni_Od[i] begins.
                    DateTime[] doo = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        doo = new DateTime[this.dsData.Tables["r_polozky_preruseni"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            DateTime d = (DateTime)this.dsData.Tables["r_polozky_preruseni"].Rows[i]["do"];
                            doo[i] = new DateTime(d.Year, d.Month, d.Day);
                        }
                    }
                    this._Preruseni_Do = doo;
                }
                return this._Preruseni_Do;
            }
        }


        public virtual string[] Preruseni_Text
        {
            get
            {
                if (this._Preruseni_Text == null)
                {
                    string[] text = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        text = new string[this.dsData.Tables["r_polozky_preruseni"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            object tmp = this.dsData.Tables["r_polozky_preruseni"].Rows[i]["popis"];
                            string tmp2 = "";
                            // An empty or DBNull popis falls back to a localized string picked by
                            // typ_preruseni: 0 gives strPr and any other value gives
                            // strTpPrerusenie. ZalozPreruseni stores an empty text as DBNull and
                            // prerus true as 0. The (string) cast requires popis to be a string
                            // column.
                            if (tmp == null || tmp == DBNull.Value || (string)tmp == "")
                            {
                                if ((byte)this.dsData.Tables["r_polozky_preruseni"].Rows[i]["typ_preruseni"] == 0)
                                {
                                    tmp2 = StringResource.LoadString("strPr");
                                }
                                else
                                {
                                    tmp2 = StringResource.LoadString("strTpPrerusenie");
                                }
                            }
                            else
                                tmp2 = tmp.ToString();

                            text[i] = tmp2;
                        }
                    }
                    this._Preruseni_Text = text;
                }
                return this._Preruseni_Text;
            }
        }

        /// <summary>
        /// Vrati vlozene kody preranych prerusenych
        /// </summary>
        public virtual int[] Preruseni_Kod
        {
            get
            {
                if (this._Preruseni_Kod == null)
                {
                    int[] kod = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        // Key values of the rows in row order. Their kod column is what
                        // ZmenPreruseni writes into its template row.
                        kod = new int[this.dsData.Tables["r_polozky_preruseni"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            int a = (int)this.dsData.Tables["r_polozky_preruseni"].Rows[i]["kod"];
                            kod[i] = a;
                        }
                    }
                    this._Preruseni_Kod = kod;
                }
                return this._Preruseni_Kod;
            }
        }
        /// <summary>
        /// Vrati barvu ram prerusenia
        /// </summary>
        public virtual Color[] Preruseni_Barva_ram
        {
            get
            {
                if (this._Preruseni_Barva_ram == null)
                {
                    Color[] barva = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        barva = new Color[this.dsData.Tables["r_polozky_preruseni"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            object o = this.dsData.Tables["r_polozky_preruseni"].Rows[i]["barva_ram"];
                            // DBNull falls back to LightCoral. Stored values are ARGB ints, the
                            // form that ZalozPreruseni and ZmenPreruseni write with ToArgb.
                            if (o == null || o == DBNull.Value)
                                barva[i] = Color.LightCoral;
                            else
                                barva[i] = Color.FromArgb((int)o);
                        }
                    }
                    this._Preruseni_Barva_ram = barva;
                }
                return this._Preruseni_Barva_ram;
            }
        }
        /// <summary>
        /// Vrati barvu textu (popisku) prerusenia
        /// </summary>
        public virtual Color[] Preruseni_Barva_text
        {
            get
            {
                if (this._Preruseni_Barva_text == null)
                {
                    Color[] barva = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        barva = new Color[this.dsData.Tables["r_polozky_preruseni"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            object o = this.dsData.Tables["r_polozky_preruseni"].Rows[i]["barva_text"];
                            // The text color also falls back to LightCoral, the same fallback as
                            // the frame, so a row without colors shows matching frame and text.
                            if (o == null || o == DBNull.Value)
                                barva[i] = Color.LightCoral;
                            else
                                barva[i] = Color.FromArgb((int)o);
                        }
                    }
                    this._Preruseni_Barva_text = barva;
                }
                return this._Preruseni_Barva_text;
            }
        }
        /// <summary>
        /// Vrati barvu vyplne prerusenia - linie
        /// </summary>
        public virtual Color[] Preruseni_Barva_vypln
        {
            get
            {
                if (this._Preruseni_Barva_vypln == null)
                {
                    Color[] barva = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        barva = new Color[this.dsData.Tables["r_polozky_preruseni"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            object o = this.dsData.Tables["r_polozky_preruseni"].Rows[i]["barva_vypln"];
                            // The fill falls back to LightGray. VykresliZaRastr uses these colors
                            // to fill Preruseni spans over the bar.
                            if (o == null || o == DBNull.Value)
                                barva[i] = Color.LightGray;
                            else
                                barva[i] = Color.FromArgb((int)o);
                        }
                    }
                    this._Preruseni_Barva_vypln = barva;
                }
                return this._Preruseni_Barva_vypln;
            }
        }
        /// <summary>
        /// Najde milnik podle jeho rs_kod
        /// </summary>
        /// <param name="rs_kod">kod prvku ze struktury - polozky, ridici stromy</param>
        /// <returns></returns>
        public virtual BaseMilnik NajdiMilnik(int rs_kod)
        {
            // A linear scan of MilnikyPH, which triggers the lazy load. It returns the first entry
            // whose Rs_kod equals rs_kod, or null when none does.
            BaseMilnik m = null;
            foreach (BaseMilnik mm in this.MilnikyPH)
            {
                if (mm.Rs_kod == rs_kod)
                {
                    m = mm;
                    break;
                }
            }
            return m;
        }

        /// <summary>
        /// Zaregistruje milnik do tohoto prvku stromu v databazi
        /// </summary>
        /// <param name="mil">Objekt do ktereho jso u ulozena data z dialogu</param>
        public virtual void ZalozMilnik(IMilnik mil)
        {
            // The server supplies a DataSet whose first table holds one template row. That row is
            // filled and saved, and only then is the Milniky cache dropped, so MilnikyPH rebuilds
            // from dsData on the next access.
            DataSet dsMil = this.PrvekHarmonogram.VratDefaultniMilnik();
            this.PrevedIMilnikyNaDataRow(mil, dsMil.Tables[0].Rows[0]);
            this.PrvekHarmonogram.UlozMilnik(dsMil);
            this._Milniky = null;
        }

        /// <summary>
        /// Zaregistruje zmenu ve stavajicim milniku do tohoto prvku stromu v databazi
        /// </summary>
        /// <param name="mil">Objekt do ktereho jsou ulozena data z dialogu</param>
        public virtual void UpgradeMilniku(IMilnik mil)
        {
            // Setting kod as primary key is needed before Rows.Find. A row with mil.Kod must
            // exist, because the conversion below writes straight into it.
            this.dsData.Tables["milniky"].PrimaryKey = new DataColumn[] { this.dsData.Tables["milniky"].Columns["kod"] };
            DataRow dr = this.dsData.Tables["milniky"].Rows.Find(mil.Kod);
            DataSet dsMil = new DataSet();
            // Clone copies only the schema, so the DataSet sent to UlozMilnik carries just the one
            // row imported below.
            dsMil.Tables.Add(this.dsData.Tables["milniky"].Clone());
            // The conversion writes into the row held in dsData, so the local data already shows
            // the change before saving. NactiZnovuData then replaces dsData with the server's
            // copy.
            DataRow drNew = PrevedIMilnikyNaDataRow(mil, dr);

            dsMil.Tables[0].ImportRow(drNew);
            this.PrvekHarmonogram.UlozMilnik(dsMil);
            this.NactiZnovuData();
        }


        /// <summary>
        /// Metoda prevede objekt IMilnik na milnik pro vlozeni do databaze
        /// </summary>
        /// <param name="mil">Objekt popisku</param>
        public virtual DataRow PrevedIMilnikyNaDataRow(IMilnik mil, DataRow dr)
        {
            // mil.Datum is clamped to the span Zahajeni..Dokonceni and written back to mil as
            // well, so a date three days past Dokonceni becomes Dokonceni both in the row and in
            // the caller's object. Colors go in as ARGB ints, which MilnikyPH reads back with
            // Color.FromArgb.
            dr["nazev"] = mil.Nazev;
            dr["text"] = mil.Popis;
            dr["znacka"] = mil.Znacka;
            if (mil.Datum < this.Zahajeni)
                mil.Datum = this.Zahajeni;
            if (mil.Datum > this.Dokonceni)
                mil.Datum = this.Dokonceni;
            dr["datum"] = mil.Datum;
            dr["barva_ram"] = mil.BarvaRamecku.ToArgb();
            dr["barva_text"] = mil.BarvaPisma.ToArgb();
            dr["barva_vypln"] = mil.BarvaVyplne.ToArgb();
            dr["typ_pozice"] = mil.TypPozice;
            return dr;
        }
        /// <summary>
        /// Metoda prida preruseni do tohoto prvku
        /// </summary>
        /// <param name="Od"></param>
        /// <param name="Do"></param>
        /// <param name="prerus">ma se prerusit nebo ne</param>
        /// <param name="text">popisek</param>
        /// <param name="barva_ram">barva ramecku linie</param>
        /// <param name="barva_text">barva textu</param>
        /// <param name="barva_vypln">barva pozadi linie</param>
        public virtual void ZalozPreruseni(DateTime Od, DateTime Do, bool prerus, string text, Color barva_ram, Color barva_text, Color barva_vypln)
        {
            // Row 0 of the server template is filled and saved. text must not be null, because
            // Equals is called on it, and an empty string is stored as DBNull so that
            // Preruseni_Text later shows the localized default. prerus true becomes typ_preruseni
            // 0 and false becomes 1, stored as byte to match the getters' cast. No cached
            // Preruseni arrays are cleared here.
            DataSet dsMil = this.PrvekHarmonogram.VratDefaultniPreruseni();
            dsMil.Tables[0].Rows[0]["Od"] = Od;
            dsMil.Tables[0].Rows[0]["Do"] = Do;
            dsMil.Tables[0].Rows[0]["popis"] = text.Equals(string.Empty) ? (object)DBNull.Value : (object)text;
            dsMil.Tables[0].Rows[0]["barva_ram"] = barva_ram.ToArgb();
            dsMil.Tables[0].Rows[0]["barva_text"] = barva_text.ToArgb();
            dsMil.Tables[0].Rows[0]["barva_vypln"] = barva_vypln.ToArgb();
            dsMil.Tables[0].Rows[0]["typ_preruseni"] = prerus ? (object)((byte)0) : (object)((byte)1);
            this.PrvekHarmonogram.UlozPreruseni(dsMil);
        }
        /// <summary>
        /// Metoda uklada informace o preruseni do databaze
        /// </summary>
        /// <param name="kod">Kod prerusenia</param>
        /// <param name="Od">od</param>
        /// <param name="Do">do</param>
        /// <param name="prerus">ma se prerusit nebo ne</param>
        /// <param name="text">popisek</param>
        /// <param name="barva_ram">barva ramecku linie</param>
        /// <param name="barva_text">barva textu</param>
        /// <param name="barva_vypln">barva pozadi linie</param>
        public virtual void ZmenPreruseni(int kod, byte[] razitko, DateTime Od, DateTime Do, bool prerus, string text, Color barva_ram, Color barva_text, Color barva_vypln)
        {
            // Uses the same mapping as ZalozPreruseni, plus kod and razitko, which fill the kod
            // and razitko columns that Preruseni_Kod and Preruseni_Razitko read for an existing
            // row.
            DataSet dsMil = this.PrvekHarmonogram.VratDefaultniPreruseni();
            dsMil.Tables[0].Rows[0]["kod"] = kod;
            dsMil.Tables[0].Rows[0]["razitko"] = razitko;
            dsMil.Tables[0].Rows[0]["Od"] = Od;
            dsMil.Tables[0].Rows[0]["Do"] = Do;
            dsMil.Tables[0].Rows[0]["popis"] = text.Equals(string.Empty) ? (object)DBNull.Value : (object)text;
            dsMil.Tables[0].Rows[0]["barva_ram"] = barva_ram.ToArgb();
            dsMil.Tables[0].Rows[0]["barva_text"] = barva_text.ToArgb();
            dsMil.Tables[0].Rows[0]["barva_vypln"] = barva_vypln.ToArgb();
            dsMil.Tables[0].Rows[0]["typ_preruseni"] = prerus ? (object)((byte)0) : (object)((byte)1);
            this.PrvekHarmonogram.UlozPreruseni(dsMil);
        }

        /// <summary>
        /// Vrati pozici -  pole typu byte, ktera se pouziji pro overeni, ze se nezmenily 
        ///                 data behem toho, kdy uzivatel pracuje s nejakym okenkem a pak chce
        ///                 neco ulozit
        /// </summary>
        public virtual byte[][] Preruseni_Razitko
        {
            get
            {
                // Each element is the razitko byte array of one row, taken as the DataRow returns
                // it. The column must hold byte arrays, and the whole result is null when there
                // are no rows.
                if (this._razitko == null)
                {
                    byte[][] tmpRazitko = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        tmpRazitko = new byte[this.dsData.Tables["r_polozky_preruseni"].Rows.Count][];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            byte[] by = (byte[])this.dsData.Tables["r_polozky_preruseni"].Rows[i]["razitko"];
                            tmpRazitko[i] = by;
                        }
                    }
                    this._razitko = tmpRazitko;
                }
                return this._razitko;
            }
        }

        /// <summary>
        /// Vrati vlozene preruseni
        /// </summary>
        public virtual int[] Preruseni_Typ_Preruseni
        {
            get
            {
                if (this._Preruseni_Typ_Preruseni == null)
                {
                    int[] typ = null;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                    {
                        typ = new int[this.dsData.Tables["r_polozky_preruseni"].Rows.Count];
                        for (int i = 0; i < this.dsData.Tables["r_polozky_preruseni"].Rows.Count; i++)
                        {
                            // The column is a byte column: it is unboxed as byte and then widened
                            // to int. 0 and 1 are the two values that ZalozPreruseni and
                            // ZmenPreruseni write.
                            int a = (byte)this.dsData.Tables["r_polozky_preruseni"].Rows[i]["typ_preruseni"];
                            typ[i] = a;
                        }
                    }
                    this._Preruseni_Typ_Preruseni = typ;
                }
                return this._Preruseni_Typ_Preruseni;
            }
        }

        /// <summary>
        /// Urcuje, zda ma prvek zadany rozpis cen do mesicu
        /// </summary>
        public virtual bool MaRozpis
        {
            get
            {
                // True when r_polozky_rozpis has at least one row. It switches CenyVMesici to the
                // stored monthly breakdown, and drawing then uses a gray bar frame and italic
                // amounts. NactiZnovuData does not reset it.
                if (!this._MaRozpis.HasValue)
                {
                    bool tmp = false;
                    if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_rozpis"))
                    {
                        tmp = this.dsData.Tables["r_polozky_rozpis"].Rows.Count > 0;
                    }
                    this._MaRozpis = tmp;
                }
                return this._MaRozpis.Value;
            }
        }

        /// <summary>
        /// Urcuje jestli je to zaloha (true) nebo ne
        /// </summary>
        public virtual bool isZaloha
        {
            get
            {
                // When true, CenyVMesici sums the Zaloha objects of the linked items instead of
                // the items themselves.
                return this._isZaloha;
            }
            set
            {
                this._isZaloha = value;
            }
        }

        /// <summary>
        /// Vrati rozlozeni ceny do mesicu od data uzaverky do dokonceni prvku
        /// </summary>
        public CenyZaMesic[] CenyVMesici
        {
            get
            {
                if (this._CenyVMesici == null)
                {
                    // A PolozkaRozpoctu spreads its own Celk_Cena over months. The start is
                    // Zahajeni, or the day after Datum_uzaverky of PrechodnaData.PrvekStavby when
                    // Zahajeni is not later than that date, and the end is Dokonceni.
                    if (this is PolozkaRozpoctu)
                    {
                        CenyZaMesic[] ceny = null;
                        DateTime zacatek = this.Zahajeni;
                        if (this.Zahajeni <= PrechodnaData.PrvekStavby.Datum_uzaverky)
                            zacatek = PrechodnaData.PrvekStavby.Datum_uzaverky.AddDays(1);
                        int poc = 0;
                        // poc counts calendar months touched, both ends included. A start in month
                        // 3 of year Y and an end in month 5 of year Y+1 give 12 + (5 - 3) + 1 =
                        // 15. When the start falls after Dokonceni, poc stays 0.
                        if (zacatek <= this.Dokonceni)
                            poc = (this.Dokonceni.Year - zacatek.Year) * 12 + (this.Dokonceni.Month - zacatek.Month) + 1;
                        if (poc < 0)
                        {
                            this._CenyVMesici = new CenyZaMesic[0];
                            return this._CenyVMesici;
                        }
                        ceny = new CenyZaMesic[poc];
                        // Each period runs from zacatekMesice to konecMesice. The first period
                        // ends on the last day of the start month but never after Dokonceni, so a
                        // span ending mid-month is cut at Dokonceni.
                        DateTime konecMesice = new DateTime(zacatek.Year, zacatek.Month, DateTime.DaysInMonth(zacatek.Year, zacatek.Month));
                        if (konecMesice > this.Dokonceni)
                            konecMesice = this.Dokonceni;
                        double celkem = (double)this.Celk_Cena;
                        // When no month remains, the result is a single entry dated at
                        // Datum_uzaverky that holds the whole Celk_Cena; both loops below then run
                        // zero times.
                        if (poc == 0)
                        {
                            ceny = new CenyZaMesic[1];
                            ceny[0].datum = PrechodnaData.PrvekStavby.Datum_uzaverky;
                            ceny[0].cena = celkem;
                        }
                        DateTime zacatekMesice = zacatek;
                        if (this.MaRozpis)
                        {
                            double soucet = 0;
                            for (int i = 0; i < poc; i++)
                            {
                                double cena = 0;
                                if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_rozpis") && this.dsData.Tables["r_polozky_rozpis"].Rows.Count > 0)
                                {
                                    // The breakdown row is found by the year and month of the
                                    // period end. A missing row gives 0 for that month, and cena
                                    // must be a decimal column.
                                    DataRow[] rozpis = this.dsData.Tables["r_polozky_rozpis"].Select(string.Format(" rok={0} and mesic = {1}", konecMesice.Year, konecMesice.Month));
                                    if (rozpis.Length != 0)
                                        cena = Convert.ToDouble((decimal)rozpis[0]["cena"]);
                                }
                                soucet += cena;
                                // posledni mesic dorovna rozdil do celkove ceny
                                if (i == poc - 1 && soucet != celkem)
                                    cena += celkem - soucet;
                                // The last month absorbs the difference from Celk_Cena: a total of
                                // 1000 with rows 300, 500 and none over three months gives 300,
                                // 500 and 0 + 200, so the months add up to Celk_Cena.
                                ceny[i].datum = konecMesice;
                                ceny[i].cena = cena;
                                // The next period starts the day after the current end and ends at
                                // its own month end, again capped at Dokonceni.
                                zacatekMesice = konecMesice.AddDays(1);
                                konecMesice = new DateTime(zacatekMesice.Year, zacatekMesice.Month, DateTime.DaysInMonth(zacatekMesice.Year, zacatekMesice.Month));
                                if (konecMesice > this.Dokonceni)
                                    konecMesice = this.Dokonceni;
                            }
                        }
                        else
                        {
                            // Without a breakdown, Celk_Cena minus Cerpano is spread evenly over
                            // the days counted by PocetPracovnichDni from start to Dokonceni. The
                            // days of every Preruseni span are subtracted from that total first.
                            int pracDni = Kalendar.Instance.PocetPracovnichDni(zacatek, this.Dokonceni);
                            if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                            {
                                for (int j = 0; j < this.Preruseni_pocet; j++)
                                    pracDni -= Kalendar.Instance.PocetPracovnichDni(this.Preruseni_Od[j], this.Preruseni_Do[j]);
                            }
                            // naDen is 0 when no days remain, which avoids a division by zero. A
                            // total of 1000, Cerpano of 200 and 40 days give 20 per day.
                            double naDen = pracDni > 0 ? (celkem - this.Cerpano) / pracDni : 0;
                            int dni = 1;
                            for (int i = 0; i < poc; i++)
                            {
                                dni = Kalendar.Instance.PocetPracovnichDni(zacatekMesice, konecMesice);
                                if (this.dsData != null && this.dsData.Tables.Contains("r_polozky_preruseni") && this.dsData.Tables["r_polozky_preruseni"].Rows.Count > 0)
                                {
                                    for (int j = 0; j < this.Preruseni_pocet; j++)
                                    {
                                        // There are four overlap cases for each Preruseni span. A
                                        // month lying inside the span gets 0 days. A span inside
                                        // the month removes all its days. A span that begins
                                        // before the month and ends within it removes the days
                                        // from the month start to its end. A span that begins in
                                        // the month and runs past it removes the days from its
                                        // start to the month end.
                                        if (zacatekMesice >= this.Preruseni_Od[j] && konecMesice <= this.Preruseni_Do[j])
                                            dni = 0;
                                        else if (zacatekMesice <= this.Preruseni_Od[j] && konecMesice >= this.Preruseni_Do[j])
                                            dni -= Kalendar.Instance.PocetPracovnichDni(this.Preruseni_Od[j], this.Preruseni_Do[j]);
                                        else if (zacatekMesice > this.Preruseni_Od[j] && zacatekMesice <= this.Preruseni_Do[j] && konecMesice >= this.Preruseni_Do[j])
                                            dni -= Kalendar.Instance.PocetPracovnichDni(zacatekMesice, this.Preruseni_Do[j]);
                                        else if (zacatekMesice <= this.Preruseni_Od[j] && konecMesice >= this.Preruseni_Od[j] && konecMesice < this.Preruseni_Do[j])
                                            dni -= Kalendar.Instance.PocetPracovnichDni(this.Preruseni_Od[j], konecMesice);
                                    }
                                }
                                // Several overlapping spans can drive dni below zero, so it is
                                // clamped to 0 to keep the month amount from turning negative.
                                if (dni < 0)
                                    dni = 0;
                                ceny[i].datum = konecMesice;
                                // A month with 10 counted days at 20 per day gets 200. The date is
                                // the period end, which the drawing code uses to place the amount.
                                ceny[i].cena = dni * naDen;
                                zacatekMesice = konecMesice.AddDays(1);
                                konecMesice = new DateTime(zacatekMesice.Year, zacatekMesice.Month, DateTime.DaysInMonth(zacatekMesice.Year, zacatekMesice.Month));
                                if (konecMesice > this.Dokonceni)
                                    konecMesice = this.Dokonceni;
                            }
                        }
                        this._CenyVMesici = ceny;
                    }
                    else
                    {
                        // With TypCeny 1 and no ChildrenPH, VratCenyObjektVar minus Cerpano is
                        // spread by days per month in the same way, but Preruseni spans are not
                        // subtracted. Here poc has no start-after-end guard, so a negative count
                        // returns an empty array.
                        if (PrechodnaData.PrvekStavby.TypCeny == 1 && this.PrvekHarmonogram.ChildrenPH.Count == 0)
                        {
                            CenyZaMesic[] ceny = null;
                            DateTime zacatek = this.Zahajeni;
                            if (this.Zahajeni <= PrechodnaData.PrvekStavby.Datum_uzaverky)
                                zacatek = PrechodnaData.PrvekStavby.Datum_uzaverky.AddDays(1);
                            int poc = (this.Dokonceni.Year - zacatek.Year) * 12 + (this.Dokonceni.Month - zacatek.Month) + 1;
                            if (poc < 0)
                            {
                                this._CenyVMesici = new CenyZaMesic[0];
                                return this._CenyVMesici;
                            }
                            ceny = new CenyZaMesic[poc];
                            DateTime konecMesice = new DateTime(zacatek.Year, zacatek.Month, DateTime.DaysInMonth(zacatek.Year, zacatek.Month));
                            if (konecMesice > this.Dokonceni)
                                konecMesice = this.Dokonceni;
                            double celkem = (double)this.PrvekHarmonogram.VratCenyObjektVar();
                            int pracDni = Kalendar.Instance.PocetPracovnichDni(zacatek, this.Dokonceni);
                            double naDen = pracDni > 0 ? (celkem - this.Cerpano) / pracDni : 0;
                            DateTime zacatekMesice = zacatek;
                            int dni = 1;
                            for (int i = 0; i < poc; i++)
                            {
                                dni = Kalendar.Instance.PocetPracovnichDni(zacatekMesice, konecMesice);
                                if (dni < 0)
                                    dni = 0;
                                ceny[i].datum = konecMesice;
                                ceny[i].cena = dni * naDen;
                                zacatekMesice = konecMesice.AddDays(1);
                                konecMesice = new DateTime(zacatekMesice.Year, zacatekMesice.Month, DateTime.DaysInMonth(zacatekMesice.Year, zacatekMesice.Month));
                                if (konecMesice > this.Dokonceni)
                                    konecMesice = this.Dokonceni;
                            }
                            this._CenyVMesici = ceny;
                        }
                        else
                        {
                            // Otherwise each month's amount is the sum of matching entries from
                            // linked items in pamet, matched by the month and year of the period
                            // end. A linked item counts when a predecessor code equals this
                            // Kod_R_Strom: Kod_Predch_R_Strom2 for Typ_predch 14, and
                            // Kod_Predch_R_Strom for other types.
                            CenyZaMesic[] ceny = null;
                            DateTime zacatek = this.Zahajeni;
                            if (this.Zahajeni <= PrechodnaData.PrvekStavby.Datum_uzaverky)
                                zacatek = PrechodnaData.PrvekStavby.Datum_uzaverky.AddDays(1);
                            int poc = (this.Dokonceni.Year - zacatek.Year) * 12 + (this.Dokonceni.Month - zacatek.Month) + 1;
                            if (poc < 0)
                            {
                                this._CenyVMesici = new CenyZaMesic[0];
                                return this._CenyVMesici;
                            }
                            ceny = new CenyZaMesic[poc];
                            DateTime konecMesice = new DateTime(zacatek.Year, zacatek.Month, DateTime.DaysInMonth(zacatek.Year, zacatek.Month));
                            if (konecMesice > this.Dokonceni)
                                konecMesice = this.Dokonceni;
                            DateTime zacatekMesice = zacatek;
                            for (int i = 0; i < poc; i++)
                            {
                                ceny[i].datum = konecMesice;
                                ceny[i].cena = 0;
                                if (pamet != null)
                                    for (int j = 0; j < pamet.Length; j++)
                                    {
                                        BaseItem prvek = pamet[j].Prvek;
                                        // When this item is a Zaloha, the linked item's Zaloha is
                                        // used instead. A null one ends the scan of pamet for the
                                        // current month, so linked items after it add nothing to
                                        // that month.
                                        if (this.isZaloha)
                                            prvek = pamet[j].Prvek.Zaloha;
                                        if (prvek == null)
                                            break;
                                        if (prvek.Typ_predch == 14)
                                        {
                                            if (this.Kod_R_Strom == prvek.Kod_Predch_R_Strom2)
                                            {
                                                // Reading the linked item's CenyVMesici computes and
                                                // caches it first, so the sums are built recursively
                                                // from the leaves upward.
                                                foreach (CenyZaMesic czm in prvek.CenyVMesici)
                                                {
                                                    if (czm.datum.Month == konecMesice.Month && czm.datum.Year == konecMesice.Year)
                                                        ceny[i].cena += czm.cena;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (this.Kod_R_Strom == prvek.Kod_Predch_R_Strom)
                                            {
                                                foreach (CenyZaMesic czm in prvek.CenyVMesici)
                                                {
                                                    if (czm.datum.Month == konecMesice.Month && czm.datum.Year == konecMesice.Year)
                                                        ceny[i].cena += czm.cena;
                                                }
                                            }
                                            // This test runs after the Kod_Predch_R_Strom test for
                                            // the same linked item and needs both Typ_predch and
                                            // Typ to be 15, with Kod_Predch_R_Strom3 equal to this
                                            // Kod_R_Strom.
                                            if (prvek.Typ_predch == 15 && prvek.Typ == 15 && this.Kod_R_Strom == prvek.Kod_Predch_R_Strom3)
                                            {
                                                foreach (CenyZaMesic czm in prvek.CenyVMesici)
                                                {
                                                    if (czm.datum.Month == konecMesice.Month && czm.datum.Year == konecMesice.Year)
                                                        ceny[i].cena += czm.cena;
                                                }
                                            }
                                        }
                                    }
                                zacatekMesice = konecMesice.AddDays(1);
                                konecMesice = new DateTime(zacatekMesice.Year, zacatekMesice.Month, DateTime.DaysInMonth(zacatekMesice.Year, zacatekMesice.Month));
                                if (konecMesice > this.Dokonceni)
                                    konecMesice = this.Dokonceni;
                            }
                            this._CenyVMesici = ceny;
                        }
                        // Computing a Varianta's amounts stores it in PrechodnaData.PrvekStavby,
                        // which other getters read for Datum_uzaverky, TypCeny and
                        // Sledovani_V_Mene. With ZobrazZalohaHGM on, this happens only for a
                        // Varianta that has a Zaloha. The early empty returns above skip the
                        // assignment.
                        if (this is Varianta)
                        {
                            if (PrechodnaData.ZobrazZalohaHGM)
                            {
                                if (this.Zaloha != null)
                                    PrechodnaData.PrvekStavby = this;
                            }
                            else
                            {
                                PrechodnaData.PrvekStavby = this;
                            }
                        }
                    }
                }
                return this._CenyVMesici;
            }
        }

        /// <summary>
        /// Vrati realne cerpani pro casovou jednotku pro jeden ridici prvek stromu
        /// </summary>
        public virtual CenyZaMesic[] CerpaniVMesici
        {
            get
            {
                if (this._CerpaniVMesici == null)
                {
                    CenyZaMesic[] cerpani = null;
                    // Covers the months from Zahajeni to the earlier of Datum_uzaverky of
                    // PrechodnaData.PrvekStavby and Dokonceni. Zahajeni in month 2 and that end in
                    // month 6 of the same year give 5 entries. An end in an earlier month makes
                    // poc zero or negative, and the result is an empty array.
                    DateTime konecCerpanehoObdobi = (PrechodnaData.PrvekStavby.Datum_uzaverky < Dokonceni ? PrechodnaData.PrvekStavby.Datum_uzaverky : Dokonceni);
                    int poc = (konecCerpanehoObdobi.Year - this.Zahajeni.Year) * 12 + (konecCerpanehoObdobi.Month - this.Zahajeni.Month) + 1;
                    if (poc < 0)
                    {
                        this._CerpaniVMesici = new CenyZaMesic[0];
                        return this._CerpaniVMesici;
                    }
                    cerpani = new CenyZaMesic[poc];
                    // Each month is looked up in the Cerpani table by Kod_R_Strom, year and month,
                    // and a missing row gives 0. Dates are month ends, except that any date past
                    // the period end is capped at it.
                    if ((this is PolozkaRozpoctu))
                    {
                        for (int i = 0; i < poc; i++)
                        {
                            // AddMonths from Zahajeni keeps the day of the month, but only the
                            // year and month are used for the lookup and the month-end date.
                            DateTime dt = this.Zahajeni.AddMonths(i);
                            DataRow dr = this.Cerpani.Rows.Find(new object[] { this.Kod_R_Strom, dt.Year, dt.Month });
                            if (dr != null)
                            {
                                cerpani[i].datum = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month));
                                if (cerpani[i].datum > konecCerpanehoObdobi)
                                    cerpani[i].datum = konecCerpanehoObdobi;
                                // cerpano must be a decimal column: it is unboxed as decimal and
                                // then converted to double.
                                cerpani[i].cena = (double)(decimal)dr["cerpano"];
                            }
                            else
                            {
                                cerpani[i].datum = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month));
                                if (cerpani[i].datum > konecCerpanehoObdobi)
                                    cerpani[i].datum = konecCerpanehoObdobi;
                                cerpani[i].cena = 0;
                            }
                        }
                        this._CerpaniVMesici = cerpani;
                    }
                    else
                    {
                        // With TypCeny 1 and no ChildrenPH, every entry gets a month-end date and
                        // a zero amount, because the struct default is 0.
                        if (PrechodnaData.PrvekStavby.TypCeny == 1 && this.PrvekHarmonogram.ChildrenPH.Count == 0)
                        {
                            for (int i = 0; i < poc; i++)
                            {
                                DateTime dt = this.Zahajeni.AddMonths(i);
                                cerpani[i].datum = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month));
                                if (cerpani[i].datum > konecCerpanehoObdobi)
                                    cerpani[i].cena = 0;
                            }
                            this._CerpaniVMesici = cerpani;
                        }
                        else
                        {
                            // Sums the linked items' CerpaniVMesici for the same month and year,
                            // using the same predecessor-code rules as CenyVMesici. The type-15
                            // case adds that linked item's CenyVMesici entries.
                            for (int i = 0; i < poc; i++)
                            {
                                DateTime dt = this.Zahajeni.AddMonths(i);

                                cerpani[i].datum = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month));
                                if (cerpani[i].datum > konecCerpanehoObdobi)
                                    cerpani[i].datum = konecCerpanehoObdobi;

                                cerpani[i].cena = 0;
                                if (pamet != null)
                                    for (int j = 0; j < pamet.Length; j++)
                                    {
                                        PropojovacStromOsa.VazanyPrvek vp = pamet[j];
                                        if (vp.Prvek.Typ_predch == 14)
                                        {
                                            if (this.Kod_R_Strom == vp.Prvek.Kod_Predch_R_Strom2)
                                            {
                                                foreach (CenyZaMesic czm in vp.Prvek.CerpaniVMesici)
                                                {
                                                    DateTime czmDatum = czm.datum;
                                                    if (czmDatum.Month == dt.Month)
                                                    {
                                                        czmDatum = czm.datum;
                                                        if (czmDatum.Year == dt.Year)
                                                        {
                                                            cerpani[i].cena += czm.cena;

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (this.Kod_R_Strom == vp.Prvek.Kod_Predch_R_Strom)
                                            {
                                                foreach (CenyZaMesic czm in vp.Prvek.CerpaniVMesici)
                                                {
                                                    DateTime czmDatum = czm.datum;
                                                    if (czmDatum.Month == dt.Month)
                                                    {
                                                        czmDatum = czm.datum;
                                                        if (czmDatum.Year == dt.Year)
                                                        {
                                                            cerpani[i].cena += czm.cena;
                                                        }
                                                    }
                                                }
                                            }
                                            if (vp.Prvek.Typ_predch == 15 && vp.Prvek.Typ == 15 && this.Kod_R_Strom == vp.Prvek.Kod_Predch_R_Strom3)
                                            {
                                                foreach (CenyZaMesic czm in vp.Prvek.CenyVMesici)
                                                {
                                                    DateTime czmDatum = czm.datum;
                                                    if (czmDatum.Month == dt.Month)
                                                    {
                                                        czmDatum = czm.datum;
                                                        if (czmDatum.Year == dt.Year)
                                                        {
                                                            cerpani[i].cena += czm.cena;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                            }
                            this._CerpaniVMesici = cerpani;
                        }
                    }
                }
                return this._CerpaniVMesici;
            }
        }

        /// <summary>
        /// Cerpano
        /// </summary>
        public double Cerpano
        {
            get
            {
                // The sum of all CerpaniVMesici amounts, cached, with -1 meaning not computed.
                // CenyVMesici and KoncovyText subtract it, so reading them triggers CerpaniVMesici
                // first.
                if (this._Cerpano < 0)
                {
                    if (this.CerpaniVMesici != null)
                    {
                        this._Cerpano = 0;
                        foreach (CenyZaMesic cms in this.CerpaniVMesici)
                            this._Cerpano += cms.cena;
                    }
                    else
                    {
                        this._Cerpano = 0;
                    }

                }
                return this._Cerpano;
            }
        }

        /// <summary>
        /// Typ ceny varianty, do ktere patri prvek
        /// </summary>
        public byte TypCeny
        {
            get
            {
                // Not cached, so every call reads the row. Only a Varianta with a non-null
                // typ_ceny byte column yields anything other than 0. The getters above compare
                // this value, read through PrechodnaData.PrvekStavby, with 1.
                byte typCeny = 0;
                if ((this is Varianta) && this.dsData.Tables["data"].Columns.Contains("typ_ceny") && this.dsData.Tables["data"].Rows[0]["typ_ceny"] != DBNull.Value)
                {
                    typCeny = (byte)this.dsData.Tables["data"].Rows[0]["typ_ceny"];
                }

                return typCeny;
            }
        }

        public int Typ
        {
            get
            {
                // Unboxed as int from typ, with -1 as the sentinel, and reset by NactiZnovuData.
                // Parents test it against 15 when they aggregate.
                if (this._Typ < 0)
                    this._Typ = (int)this.dsData.Tables["data"].Rows[0]["typ"];
                return this._Typ;
            }
        }
        /// <summary>
        /// Typ zakazky do ktere patri prvek
        /// </summary>
        public int TypZakazky
        {
            get
            {
                // Taken from the PrvekHarmonogram of PrechodnaData.PrvekStavby, not from this
                // item, and cached on first read. VykresliPredRastr draws the red Cerpano text
                // only when this is not 0.
                if (this._TypZakazky < 0)
                    this._TypZakazky = PrechodnaData.PrvekStavby.PrvekHarmonogram.VratTypZakazky();
                return this._TypZakazky;
            }
        }

        /// <summary>
        /// Urcuje, zda se ma prvek potencialne rozesilat co nejvice (true), nebo co nejmene (false)
        /// </summary>
        public bool DodrzovatVykon
        {
            get
            {
                if (this._DodrzovatVykon == null)
                {
                    // Only a PolozkaRozpoctu reads dodrzovat_vykon, which must be a bool column
                    // when not DBNull. DBNull and every other type give false.
                    if (this is PolozkaRozpoctu)
                    {
                        this._DodrzovatVykon = (this.dsData.Tables["data"].Rows[0]["dodrzovat_vykon"] != DBNull.Value && (bool)this.dsData.Tables["data"].Rows[0]["dodrzovat_vykon"]);
                    }
                    else
                    {
                        this._DodrzovatVykon = false;
                    }
                }
                return (bool)this._DodrzovatVykon;
            }
        }

        /// <summary>
        /// Min Datum Zahajeni
        /// </summary>
        public virtual DateTime Zahajeni_Nutne
        {
            get
            {
                // When the column is missing or DBNull the result is day 1 of month 1 of year 1,
                // DateTime's smallest date. It is not cached, and the time of day is dropped.
                DateTime d = new DateTime(1, 1, 1);
                if (this.dsData.Tables["data"].Columns.Contains("zah_nutne") && this.dsData.Tables["data"].Rows[0]["zah_nutne"] != DBNull.Value)
                {
                    d = (DateTime)this.dsData.Tables["data"].Rows[0]["zah_nutne"];
                }
                return new DateTime(d.Year, d.Month, d.Day);
            }
        }

        /// <summary>
        /// Max Datum Dokonceni
        /// </summary>
        public virtual DateTime Dokonceni_Nutne
        {
            get
            {
                // Same fallback and truncation as Zahajeni_Nutne. VykresliZaRastr hatches the span
                // between the two values when NutneDatumy is true.
                DateTime d = new DateTime(1, 1, 1);
                if (this.dsData.Tables["data"].Columns.Contains("dok_nutne") && this.dsData.Tables["data"].Rows[0]["dok_nutne"] != DBNull.Value)
                {
                    d = (DateTime)this.dsData.Tables["data"].Rows[0]["dok_nutne"];
                }
                return new DateTime(d.Year, d.Month, d.Day);
            }
        }
        /// <summary>
        /// Metoda pro znovunacteni dat objektu z prvku stromu v databazi
        /// </summary>
        public virtual void NactiZnovuData()
        {
            // Every lazy field is reset to its not-loaded sentinel before new data arrives, so
            // each getter reads the new DataSet on its next use.
            this._Popisky = null;
            this._Milniky = null;
            this._preruseni_aktivni = -1;
            this._Preruseni_Od = null;
            this._Preruseni_Do = null;
            this._Preruseni_Text = null;
            this._Preruseni_Kod = null;
            this._Preruseni_Barva_ram = null;
            this._Preruseni_Barva_text = null;
            this._Preruseni_Barva_vypln = null;
            this._Preruseni_Typ_Preruseni = null;
            this._Preruseni_pocet = -1;
            this._Kod_Predch_R_Strom = -1;
            this._Kod_Predch_R_Strom2 = -1;
            this._Kod_Predch_R_Strom3 = -1;
            this._Typ_predch = -1;
            this._Typ = -1;
            this._razitko = null;
            this._CenyVMesici = null;
            this._KoncovyText = null;
            this._Celk_Cena = decimal.MinusOne;
            this._dtVazby = null;
            this._Zahajeni = null;
            this._Dokonceni = null;
            this._CerpaniVMesici = null;
            this._Cerpano = -1;
            this._TypZakazky = -1;
            this._Datum_uzaverky = null;
            this._Kontrola_Uzaverky = -2;
            this._DodrzovatVykon = null;
            this._Sledovani_V_Mene = null;
            this._HgmJakoObalKrivka = null;
            this._dtVazby = null;
            // The fresh DataSet comes from VratDataProZobrazeni and is assigned through the dsData
            // setter. Kod, Kod_R_Strom, UrceniProVazby, the Cerpani table reference and MaRozpis
            // keep their earlier cached values.
            this.dsData = this.PrvekHarmonogram.VratDataProZobrazeni();
        }

        /// <summary>
        /// Metoda prida popisek do tohoto prvku
        /// </summary>
        /// <param name="pop">Objekt do ktereho jso u ulozena data z dialogu</param>
        public virtual void ZalozPopisku(IPopisky pop)
        {
            // Follows the same template pattern as ZalozMilnik. pop.Datum is clamped to
            // Zahajeni..Dokonceni and written back to pop, colors are stored as ARGB ints, and the
            // Popisky cache is cleared after saving.
            DataSet dsPop = this.PrvekHarmonogram.VratDefaultniPopisku();
            dsPop.Tables[0].Rows[0]["nazev"] = pop.Nazev;
            dsPop.Tables[0].Rows[0]["text"] = pop.Popis;
            if (pop.Datum < this.Zahajeni)
                pop.Datum = this.Zahajeni;
            if (pop.Datum > this.Dokonceni)
                pop.Datum = this.Dokonceni;
            dsPop.Tables[0].Rows[0]["datum"] = pop.Datum;
            dsPop.Tables[0].Rows[0]["barva_ram"] = pop.BarvaRamecku.ToArgb();
            dsPop.Tables[0].Rows[0]["barva_text"] = pop.BarvaPisma.ToArgb();
            dsPop.Tables[0].Rows[0]["barva_vypln"] = pop.BarvaVyplne.ToArgb();
            dsPop.Tables[0].Rows[0]["zobrazeni"] = pop.Typ;
            this.PrvekHarmonogram.UlozPopisku(dsPop);
            this._Popisky = null;
        }
        /// <summary>
        /// Metoda je pro upgrade stavajiciho popisku v databazi
        /// </summary>
        /// <param name="pop">Objekt popisku</param>
        public virtual void UpgradePopisku(IPopisky pop)
        {
            // Follows the same steps as UpgradeMilniku. The kod primary key allows Rows.Find, a
            // row with pop.Kod must exist, the row in dsData is edited in place before being
            // copied into a schema-only clone, and everything is reloaded after the save.
            this.dsData.Tables["popisky"].PrimaryKey = new DataColumn[] { this.dsData.Tables["popisky"].Columns["kod"] };
            DataRow dr = this.dsData.Tables["popisky"].Rows.Find(pop.Kod);

            DataSet dsPop = new DataSet();
            dsPop.Tables.Add(this.dsData.Tables["popisky"].Clone());
            DataRow drNew = PrevedIPopiskyNaDataRow(pop, dr);

            dsPop.Tables[0].ImportRow(drNew);
            this.PrvekHarmonogram.UlozPopisku(dsPop);
            this.NactiZnovuData();
        }
        /// <summary>
        /// Metoda prevede objekt popisku na popisek pro vlozeni do databaze
        /// </summary>
        /// <param name="pop">Objekt popisku</param>
        public virtual DataRow PrevedIPopiskyNaDataRow(IPopisky pop, DataRow dr)
        {
            // Uses the same clamping as PrevedIMilnikyNaDataRow, so pop.Datum is changed on the
            // caller's object too. zobrazeni receives pop.Typ, which PopiskyPH reads back as an
            // int.
            dr["nazev"] = pop.Nazev;
            dr["text"] = pop.Popis;
            if (pop.Datum < this.Zahajeni)
                pop.Datum = this.Zahajeni;
            if (pop.Datum > this.Dokonceni)
                pop.Datum = this.Dokonceni;
            dr["datum"] = pop.Datum;
            dr["barva_ram"] = pop.BarvaRamecku.ToArgb();
            dr["barva_text"] = pop.BarvaPisma.ToArgb();
            dr["barva_vypln"] = pop.BarvaVyplne.ToArgb();
            dr["zobrazeni"] = pop.Typ;
            return dr;
        }

        /// <summary>
        /// Metoda vraci vsechny Vlastnosti podle predanych vlastnosti, nnebo Popisek zadane vlastnosti
        /// </summary>
        /// <param name="vlastnost">vlastnost</param>
        /// <returns></returns>
        protected object VratVlastnost(IPrvek prvek, string vlastnost)
        {
            // Asks the server for one named property and returns the first cell of the first row.
            // The result is null when prvek is null, when there are no tables or rows, or when the
            // cell is DBNull. The using block disposes the DataSet after the value is taken.
            object o = null;
            if (prvek != null)
            {
                o = null;
                if (o == null)
                {
                    using (DataSet ds = prvek.VratVlastnosti(new string[] { vlastnost }))
                    {
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            o = ds.Tables[0].Rows[0][0];
                            if (o == DBNull.Value)
                                o = null;
                        }
                    }
                }
            }
            return o;
        }
        protected virtual object VratVlastnost(string vlastnost)
        {
            // Passes this item's ServerInterface, so the result is null unless a subclass supplies
            // one.
            return VratVlastnost(this.ServerInterface, vlastnost);
        }

        protected virtual void InitPrvek()
        {
            // Returns at once when there is no ServerInterface; in this class nothing follows the
            // check.
            if (ServerInterface == null) return;
        }
        #endregion

        #region PRIVATE HELPERS
        /// <summary>
        /// Zjisti, zda radek obsahuje sloupec s vyplnenou hodnotou
        /// </summary>
        private static bool MaHodnotu(DataRow dr, string sloupec)
        {
            // Checking Columns.Contains first lets optional columns be absent from the table
            // without the indexer throwing.
            return dr.Table.Columns.Contains(sloupec) && dr[sloupec] != DBNull.Value;
        }

        /// <summary>
        /// Vykresli castku na konci casove jednotky daneho data a vrati sirku textu
        /// </summary>
        private float VykresliCastku(Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic, DateTime datum, float posun, string castka, Font font, Brush pozadi, Brush pismo, StringFormat zfor, int PocetRadkuHlavicky)
        {
            // The delegate maps one date to its cell. Shifting left by posun places the Zaloha
            // amounts to the left of this item's amounts in the same cell.
            RectangleF pozice = fceVypoctuSouradnic(radek, datum, datum);
            pozice.X -= posun;
            SizeF velikost = gr.MeasureString(castka, font);
            // The text is right-aligned to the cell's right edge with a 1-pixel margin and moved
            // down by the frame width. A cell ending at x 200 with text 30 wide starts at x 169.
            PointF bod = new PointF(pozice.Right - velikost.Width - 1, pozice.Top + this.SilaRamu);
            pozice = new RectangleF(bod.X, bod.Y, velikost.Width, velikost.Height - this.SilaRamu);
            // Visibility is tested on a copy moved up by 16 per header row, the same offset the
            // other text in VykresliPredRastr uses. A Milnik never draws amounts.
            RectangleF ylpozice = new RectangleF(pozice.X, pozice.Y - PocetRadkuHlavicky * 16, pozice.Width, pozice.Height);
            if (!(this is Milnik) && gr.IsVisible(ylpozice))
            {
                gr.FillRectangle(pozadi, pozice);
                gr.DrawString(castka, font, pismo, pozice, zfor);
            }
            // Returns the measured width even when nothing was drawn, and callers use it to track
            // the widest amount in roz2.
            return velikost.Width;
        }
        #endregion
        // Vlastnosti prvku - struktura, ridici stromy
        /// <summary>
        /// Struktura pro ukladani cen za mesic
        /// </summary>
        public struct CenyZaMesic
        {
            /// <summary>
            /// Period end date. It is a month end capped at Dokonceni or at the drawn period end,
            /// or Datum_uzaverky for the single-entry case of a PolozkaRozpoctu.
            /// </summary>
            public DateTime datum;
            /// <summary>
            /// Amount for that period as a double. The drawing code rounds it to whole units before
            /// showing it.
            /// </summary>
            public double cena;
        }
        public virtual void VykresliZaRastr(Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic)
        {
            // Draws without the NutneDatumy span and without the Kontrola_Uzaverky hatch.
            VykresliZaRastr(gr, radek, fceVypoctuSouradnic, false, false);
        }

        #region Kresleni
        /// <summary>
        /// Metoda pro ramecek kolem prvku aplikace AR/S
        /// </summary>
        /// <param name="gr">Graphic context do ktereho se ma vykreslit ramecek prvku</param>
        /// <param name="radek">cislo radku </param>
        /// <param name="fceVypoctuSouradnic">deleaget pro vypocet souradnic v grafu</param>
        public virtual void VykresliZaRastr(Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic, bool NutneDatumy, bool ZobrazKontrolaUzaverky)
        {
            RectangleF pozice;
            // A Milnik with at least one entry in MilnikyPH is drawn as a diamond at the first
            // entry's date. Any other type, or a Milnik without entries, falls through to the bar
            // branch.
            if (this is Milnik && this.MilnikyPH.Length > 0)
            {
                pozice = fceVypoctuSouradnic(radek, MilnikyPH[0].Datum, MilnikyPH[0].Datum);
                // A cell narrower than 16 is widened to 16 around the same center: width 6 gives
                // dovesku 5, so X moves left by 5.
                if (pozice.Width < 16)
                {
                    float dovesku = (16 - pozice.Width) / 2;
                    pozice.Width = 16;
                    pozice.X -= dovesku;
                }
                SizeF velikostText = gr.MeasureString(this.Nazev, Control.DefaultFont);
                this.MilnikyPH[0].PoziceObdelniku = pozice;
                int sila = 2;
                using (Pen pen = new Pen(MilnikyPH[0].BarvaRamecku, sila))
                {
                    using (Brush brush = new SolidBrush(MilnikyPH[0].BarvaVyplne))
                    {
                        float polovinaSirka = pozice.Width / 2;
                        float polovinaVyska = pozice.Height / 2;
                        // The five points trace top, right, bottom, left and back to top, which
                        // closes a diamond touching the midpoints of the cell's edges.
                        PointF[] body = new PointF[] { new PointF(pozice.X + polovinaSirka, pozice.Y), 
                                                   new PointF(pozice.X + pozice.Width, pozice.Y + polovinaVyska),
                                                   new PointF(pozice.X + polovinaSirka, pozice.Y + pozice.Height),
                                                   new PointF(pozice.X, pozice.Y + polovinaVyska),
                                                   new PointF(pozice.X + polovinaSirka, pozice.Y),                                                    
                     };
                        gr.FillPolygon(brush, body);
                        gr.DrawPolygon(pen, body);
                        if (this.Zvyrazneni)
                        {
                            // The hatch goes over both fill and frame, and Color.Empty as its
                            // background keeps the diamond visible through the gaps.
                            HatchBrush hBrush = new HatchBrush(HatchStyle.LightDownwardDiagonal, this.BarvaZvyrazneni, Color.Empty);
                            gr.FillPolygon(hBrush, body);
                        }
                    }
                }
                // With ZobrazZalohaHGM on, the Zaloha's first entry is drawn the same way, with
                // the Zaloha's frame color and this item's fill at Alpha transparency. The Zaloha
                // must have at least one MilnikyPH entry, because index 0 is read.
                if (PrechodnaData.ZobrazZalohaHGM)
                {
                    if (this.Zaloha != null)
                    {
                        pozice = fceVypoctuSouradnic(radek, this.Zaloha.MilnikyPH[0].Datum, this.Zaloha.MilnikyPH[0].Datum);
                        if (pozice.Width < 16)
                        {
                            float dovesku = (16 - pozice.Width) / 2;
                            pozice.Width = 16;
                            pozice.X -= dovesku;
                        }
                        velikostText = gr.MeasureString(this.Zaloha.Nazev, Control.DefaultFont);
                        this.Zaloha.MilnikyPH[0].PoziceObdelniku = pozice;
                        using (Pen pen = new Pen(this.Zaloha.MilnikyPH[0].BarvaRamecku, sila))
                        {
                            using (Brush brush = new SolidBrush(Color.FromArgb(this.Alpha, MilnikyPH[0].BarvaVyplne)))
                            {
                                float polovinaSirka = pozice.Width / 2;
                                float polovinaVyska = pozice.Height / 2;
                                PointF[] body = new PointF[] { new PointF(pozice.X + polovinaSirka, pozice.Y), 
                                                   new PointF(pozice.X + pozice.Width, pozice.Y + polovinaVyska),
                                                   new PointF(pozice.X + polovinaSirka, pozice.Y + pozice.Height),
                                                   new PointF(pozice.X, pozice.Y + polovinaVyska),
                                                   new PointF(pozice.X + polovinaSirka, pozice.Y),                                                    
                     };
                                gr.FillPolygon(brush, body);
                                gr.DrawPolygon(pen, body);
                            }
                        }
                    }
                }
            }
            else
            {
                // The bar spans Zahajeni..Dokonceni, and its frame turns gray when MaRozpis is
                // true. Nothing in the block below is drawn when the bar lies outside the visible
                // region.
                pozice = fceVypoctuSouradnic(radek, this.Zahajeni, this.Dokonceni);
                Brush brush;
                Pen pero = null;
                Color b2 = this.BarvaRamu;
                if (MaRozpis) b2 = Color.Gray;
                if (gr.IsVisible(pozice))
                {
                    brush = new SolidBrush(this.BarvaPozadi);
                    pero = new Pen(b2, this.SilaRamu);
                    // Inset alignment keeps the frame inside the rectangle, so a thick frame does
                    // not spill into the neighbouring rows.
                    pero.Alignment = PenAlignment.Inset;
                    gr.FillRectangle(brush, pozice);
                    gr.DrawRectangle(pero, pozice.X, pozice.Y, pozice.Width, pozice.Height);
                    // Only for a PolozkaRozpoctu, each Preruseni span is filled and framed with
                    // its own colors. This happens after the bar, so the spans stay on top of it.
                    if (Preruseni_pocet > 0 && (this is PolozkaRozpoctu))
                    {
                        {
                            RectangleF rectP;
                            for (int i = 0; i < Preruseni_pocet; i++)
                            {
                                rectP = fceVypoctuSouradnic(radek, Preruseni_Od[i], Preruseni_Do[i]);
                                if (gr.IsVisible(rectP))
                                {
                                    brush = new SolidBrush(this.Preruseni_Barva_vypln[i]);
                                    pero = new Pen(this.Preruseni_Barva_ram[i], this.SilaRamu);
                                    pero.Alignment = PenAlignment.Inset;
                                    gr.FillRectangle(brush, rectP);
                                    gr.DrawRectangle(pero, rectP.X, rectP.Y, rectP.Width, rectP.Height);
                                }
                            }
                        }
                    }
                }
                // The span from Zahajeni_Nutne to Dokonceni_Nutne gets a hatch and a frame in
                // Barvy.DatumyNutne. The pen from the bar is reused and recolored, or created when
                // the bar was not visible and no pen exists yet.
                if (NutneDatumy)
                {
                    RectangleF nutneDatumyPole = fceVypoctuSouradnic(radek, this.Zahajeni_Nutne, this.Dokonceni_Nutne);
                    if (gr.IsVisible(nutneDatumyPole))
                    {
                        using (HatchBrush nutneDatumy = new HatchBrush(HatchStyle.DarkUpwardDiagonal, Barvy.DatumyNutne, Color.Empty))
                        {
                            gr.FillRectangle(nutneDatumy, nutneDatumyPole);
                            if (pero == null)
                            {
                                pero = new Pen(b2, this.SilaRamu);
                                pero.Alignment = PenAlignment.Inset;
                            }
                            pero.Color = Barvy.DatumyNutne;
                            gr.DrawRectangle(pero, nutneDatumyPole.X, nutneDatumyPole.Y, nutneDatumyPole.Width, nutneDatumyPole.Height);
                        }
                    }
                }
                // A white hatch marks the bar when Kontrola_Uzaverky is 0 or more; for types other
                // than PolozkaRozpoctu that means a matching linked item has a result.
                if (ZobrazKontrolaUzaverky && this.Kontrola_Uzaverky >= 0)
                {
                    using (HatchBrush g = new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.White, Color.Empty))
                    {
                        gr.FillRectangle(g, pozice);
                    }
                }
                if (PrechodnaData.ZobrazZalohaHGM)
                {
                    if (this.Zaloha != null)
                    {
                        // The Zaloha rectangle is widened (X minus 1 and width plus 3), so its
                        // edges reach 1 pixel left and 2 pixels right of a bar with the same
                        // dates. It is drawn after this item's bar and lies over it.
                        RectangleF pos = fceVypoctuSouradnic(radek, this.Zaloha.Zahajeni, this.Zaloha.Dokonceni);
                        pos.X -= 1;
                        pos.Width += 3;
                        if (gr.IsVisible(pos))
                        {
                            gr.FillRectangle(new SolidBrush(this.BarvaPozadiZaloha), pos);
                            gr.DrawRectangle(new Pen(this.BarvaRamuZaloha, this.SilaRamuZaloha), pos.X, pos.Y, pos.Width, pos.Height);
                        }
                        if (this.Zaloha.Preruseni_pocet > 0 && (this is PolozkaRozpoctu))
                        {
                            RectangleF rectP;
                            Pen pero2;
                            for (int i = 0; i < this.Zaloha.Preruseni_pocet; i++)
                            {
                                rectP = fceVypoctuSouradnic(radek, this.Zaloha.Preruseni_Od[i], this.Zaloha.Preruseni_Do[i]);
                                rectP.X += 1;
                                rectP.Y += 1;
                                rectP.Height -= 2;
                                rectP.Width -= 1;
                                if (gr.IsVisible(rectP))
                                {
                                    // Alpha 0 makes the fill fully transparent, so only the frames
                                    // of the Zaloha Preruseni spans show. The rectangles are
                                    // shrunk by 1 pixel so they sit inside the Zaloha frame.
                                    brush = new SolidBrush(Color.FromArgb(0, this.Zaloha.Preruseni_Barva_vypln[i]));
                                    pero2 = new Pen(this.Zaloha.Preruseni_Barva_ram[i], this.SilaRamuZaloha);
                                    pero2.Alignment = PenAlignment.Inset;
                                    gr.FillRectangle(brush, rectP);
                                    gr.DrawRectangle(pero2, rectP.X, rectP.Y, rectP.Width, rectP.Height);
                                }
                            }
                        }
                    }
                }
                // Drawn last in this branch, so the highlight hatch covers the bar, the Preruseni
                // spans, the NutneDatumy span and the Zaloha rectangle.
                if (this.Zvyrazneni)
                {
                    HatchBrush brush2 = new HatchBrush(HatchStyle.LightDownwardDiagonal, this.BarvaZvyrazneni, Color.Empty);
                    gr.FillRectangle(brush2, pozice);
                }
            }
        }

        #endregion
        /// <summary>
        /// Draws one text layer per call, chosen by vrstva; VAZBY and MILNIKY draw nothing here.
        /// The visibility checks use rectangles moved up by 16 per header row, matching
        /// VykresliCastku.
        /// </summary>
        public virtual void VykresliPredRastr(Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic, TypyVrstev vrstva, int PocetRadkuHlavicky, CasovaJednotka CasJedn)
        {
            RectangleF pozice, ylpozice;
            switch (vrstva)
            {
                case TypyVrstev.KONCOVY_TEXT:
                    {
                        float roz = 0;
                        float roz2 = 0;
                        // Reading KoncovyText builds it on first use, which can compute
                        // CenyVMesici and Cerpano, and CerpaniVMesici in turn.
                        if (this.KoncovyText.Length > 0)
                        {
                            PointF text;
                            pozice = fceVypoctuSouradnic(radek, Zahajeni, Dokonceni);
                            Brush brush;
                            Font font;
                            using (font = new Font(Control.DefaultFont.FontFamily, 9.0f))
                            {
                                using (brush = new SolidBrush(Color.Black))
                                {
                                    Brush hBrush;
                                    using (hBrush = new SolidBrush(Color.Red))
                                    {
                                        StringFormat zfor;
                                        using (zfor = new StringFormat())
                                        {
                                            // The end text starts 2 pixels right of the bar and is
                                            // centered vertically on it through
                                            // LineAlignment.Center.
                                            text = new PointF(pozice.Right + 2, pozice.Top + pozice.Height / 2);
                                            zfor.LineAlignment = StringAlignment.Center;
                                            ylpozice = new RectangleF(pozice.X + 2, pozice.Y - PocetRadkuHlavicky * 16, pozice.Width, pozice.Height);

                                            SizeF size = gr.MeasureString(this.KoncovyText, font);
                                            roz = size.Width;

                                            if (!(this is Milnik) && gr.IsVisible(ylpozice))
                                            {
                                                gr.DrawString(this.KoncovyText, font, brush, text, zfor);
                                            }

                                            if (this.TypZakazky != 0)
                                            {
                                                // ylpozice.Right equals pozice.Right + 2, so adding
                                                // the end text's width places the red Cerpano value
                                                // right after the black end text.
                                                float poz = ylpozice.Right;
                                                size = gr.MeasureString(this.KoncovyText, font);
                                                text = new PointF(poz + size.Width, pozice.Top + pozice.Height / 2);
                                                zfor.LineAlignment = StringAlignment.Center;
                                                ylpozice = new RectangleF(pozice.X, pozice.Y - PocetRadkuHlavicky * 16, pozice.Width, pozice.Height);
                                                if (!(this is Milnik) && gr.IsVisible(ylpozice))
                                                {
                                                    gr.DrawString("/ " + (Matika.Round(this.Cerpano, 0)).ToString(), font, hBrush, text, zfor);
                                                }
                                            }

                                            // castky za casove jednotky
                                            Font malyFont;
                                            using (malyFont = new Font(Control.DefaultFont.FontFamily, 7.0f))
                                            {
                                                using (Brush bilyBrush = new SolidBrush(Color.White))
                                                {
                                                    Font fontCastky = malyFont;
                                                    // Italic marks amounts that come from a stored
                                                    // monthly breakdown rather than from the even spread
                                                    // by days.
                                                    if (MaRozpis)
                                                        fontCastky = new Font(malyFont, FontStyle.Italic);
                                                    double soucet = 0;
                                                    float sirka;
                                                    DateTime uzaverka = PrechodnaData.PrvekStavby.Datum_uzaverky;
                                                    // Yearly grouping. Entries up to Datum_uzaverky are
                                                    // skipped but still become predchozi. Whenever the
                                                    // year changes, the running sum is drawn at
                                                    // predchozi's date, the last month of the finished
                                                    // year, and the sum restarts with the current entry.
                                                    if (CasJedn == CasovaJednotka.Rok)
                                                    {
                                                        int pocet = CenyVMesici.Length;
                                                        if (pocet > 0)
                                                        {
                                                            CenyZaMesic predchozi = CenyVMesici[0];
                                                            for (int i = 0; i < pocet; i++)
                                                            {
                                                                if (CenyVMesici[i].datum <= PrechodnaData.PrvekStavby.Datum_uzaverky)
                                                                {
                                                                    predchozi = CenyVMesici[i];
                                                                }
                                                                else
                                                                {
                                                                    if (CenyVMesici[i].datum.Year == predchozi.datum.Year)
                                                                    {
                                                                        soucet += CenyVMesici[i].cena;
                                                                    }
                                                                    else
                                                                    {
                                                                        sirka = VykresliCastku(gr, radek, fceVypoctuSouradnic, predchozi.datum, 0, ((int)Matika.Round(soucet, 0)).ToString(), fontCastky, bilyBrush, brush, zfor, PocetRadkuHlavicky);
                                                                        if (sirka > roz2)
                                                                            roz2 = sirka;
                                                                        soucet = CenyVMesici[i].cena;
                                                                    }
                                                                    predchozi = CenyVMesici[i];
                                                                }
                                                            }
                                                            // The last open group is drawn at the last entry's
                                                            // date after the loop. Entries from month 10 to
                                                            // month 3 of the next year, each 100, draw 300 at
                                                            // the end of month 12 and 300 at the end of month 3.
                                                            if (CenyVMesici[CenyVMesici.Length - 1].datum >= PrechodnaData.PrvekStavby.Datum_uzaverky)
                                                                VykresliCastku(gr, radek, fceVypoctuSouradnic, CenyVMesici[CenyVMesici.Length - 1].datum, 0, ((int)Matika.Round(soucet, 0)).ToString(), fontCastky, bilyBrush, brush, zfor, PocetRadkuHlavicky);
                                                        }
                                                        // Cerpani amounts are grouped by year the same way
                                                        // in red, without skipping by Datum_uzaverky. The
                                                        // last group is drawn only when it ends on or before
                                                        // that date.
                                                        pocet = CerpaniVMesici.Length;
                                                        soucet = 0;
                                                        if (pocet > 0)
                                                        {
                                                            CenyZaMesic predchozi = CerpaniVMesici[0];
                                                            for (int i = 0; i < pocet; i++)
                                                            {
                                                                if (CerpaniVMesici[i].datum.Year == predchozi.datum.Year)
                                                                {
                                                                    soucet += CerpaniVMesici[i].cena;
                                                                }
                                                                else
                                                                {
                                                                    VykresliCastku(gr, radek, fceVypoctuSouradnic, predchozi.datum, 0, ((int)Matika.Round(soucet, 0)).ToString(), fontCastky, bilyBrush, hBrush, zfor, PocetRadkuHlavicky);
                                                                    soucet = CerpaniVMesici[i].cena;
                                                                }
                                                                predchozi = CerpaniVMesici[i];
                                                            }
                                                            if (CerpaniVMesici[CerpaniVMesici.Length - 1].datum <= PrechodnaData.PrvekStavby.Datum_uzaverky)
                                                                VykresliCastku(gr, radek, fceVypoctuSouradnic, CerpaniVMesici[CerpaniVMesici.Length - 1].datum, 0, ((int)Matika.Round(soucet, 0)).ToString(), fontCastky, bilyBrush, hBrush, zfor, PocetRadkuHlavicky);
                                                        }
                                                    }
                                                    else if (CasJedn == CasovaJednotka.Ctvrtleti)
                                                    {
                                                        int pocet = CenyVMesici.Length;
                                                        if (pocet > 0)
                                                        {
                                                            CenyZaMesic predchozi = CenyVMesici[0];
                                                            for (int i = 0; i < pocet; i++)
                                                            {
                                                                if (CenyVMesici[i].datum <= PrechodnaData.PrvekStavby.Datum_uzaverky)
                                                                {
                                                                    predchozi = CenyVMesici[i];
                                                                }
                                                                else
                                                                {
                                                                    // Quarterly grouping compares Ctvrtleti and the
                                                                    // year, so the same quarter number in different
                                                                    // years starts a new group.
                                                                    if (Ctvrtleti(CenyVMesici[i].datum) == Ctvrtleti(predchozi.datum) && CenyVMesici[i].datum.Year == predchozi.datum.Year)
                                                                    {
                                                                        soucet += CenyVMesici[i].cena;
                                                                    }
                                                                    else
                                                                    {
                                                                        sirka = VykresliCastku(gr, radek, fceVypoctuSouradnic, predchozi.datum, 0, ((int)Matika.Round(soucet, 0)).ToString(), fontCastky, bilyBrush, brush, zfor, PocetRadkuHlavicky);
                                                                        if (sirka > roz2)
                                                                            roz2 = sirka;
                                                                        soucet = CenyVMesici[i].cena;
                                                                    }
                                                                    predchozi = CenyVMesici[i];
                                                                }
                                                            }
                                                            if (CenyVMesici[CenyVMesici.Length - 1].datum >= PrechodnaData.PrvekStavby.Datum_uzaverky)
                                                                VykresliCastku(gr, radek, fceVypoctuSouradnic, CenyVMesici[CenyVMesici.Length - 1].datum, 0, ((int)Matika.Round(soucet, 0)).ToString(), fontCastky, bilyBrush, brush, zfor, PocetRadkuHlavicky);
                                                        }
                                                        pocet = CerpaniVMesici.Length;
                                                        soucet = 0;
                                                        if (pocet > 0)
                                                        {
                                                            CenyZaMesic predchozi = CerpaniVMesici[0];
                                                            for (int i = 0; i < pocet; i++)
                                                            {
                                                                if (Ctvrtleti(CerpaniVMesici[i].datum) == Ctvrtleti(predchozi.datum) && CerpaniVMesici[i].datum.Year == predchozi.datum.Year)
                                                                {
                                                                    soucet += CerpaniVMesici[i].cena;
                                                                }
                                                                else
                                                                {
                                                                    VykresliCastku(gr, radek, fceVypoctuSouradnic, predchozi.datum, 0, ((int)Matika.Round(soucet, 0)).ToString(), fontCastky, bilyBrush, hBrush, zfor, PocetRadkuHlavicky);
                                                                    soucet = CerpaniVMesici[i].cena;
                                                                }
                                                                predchozi = CerpaniVMesici[i];
                                                            }
                                                            if (CerpaniVMesici[CerpaniVMesici.Length - 1].datum <= PrechodnaData.PrvekStavby.Datum_uzaverky)
                                                                VykresliCastku(gr, radek, fceVypoctuSouradnic, CerpaniVMesici[CerpaniVMesici.Length - 1].datum, 0, ((int)Matika.Round(soucet, 0)).ToString(), fontCastky, bilyBrush, hBrush, zfor, PocetRadkuHlavicky);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Monthly: each CenyVMesici entry after
                                                        // Datum_uzaverky and each CerpaniVMesici entry not
                                                        // before Zahajeni is drawn at its own date, rounded
                                                        // to whole units.
                                                        foreach (CenyZaMesic c in CenyVMesici)
                                                        {
                                                            if (!(c.datum <= PrechodnaData.PrvekStavby.Datum_uzaverky))
                                                            {
                                                                double castka = (int)Matika.Round(c.cena, 0);
                                                                sirka = VykresliCastku(gr, radek, fceVypoctuSouradnic, c.datum, 0, castka.ToString(), fontCastky, bilyBrush, brush, zfor, PocetRadkuHlavicky);
                                                                if (sirka > roz2)
                                                                    roz2 = sirka;
                                                            }
                                                        }
                                                        foreach (CenyZaMesic c in CerpaniVMesici)
                                                        {
                                                            if (!(c.datum < Zahajeni))
                                                            {
                                                                double castka = (int)Matika.Round(c.cena, 0);
                                                                VykresliCastku(gr, radek, fceVypoctuSouradnic, c.datum, 0, castka.ToString(), fontCastky, bilyBrush, hBrush, zfor, PocetRadkuHlavicky);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The Zaloha end text is moved right by roz, the width of this item's end
                        // text measured above. It is prefixed with a slash and drawn in dark blue.
                        if (PrechodnaData.ZobrazZalohaHGM && this.Zaloha != null && this.Zaloha.KoncovyText.Length > 0)
                        {
                            pozice = fceVypoctuSouradnic(radek, this.Zaloha.Zahajeni, this.Zaloha.Dokonceni);
                            pozice.X += roz;
                            Font font;
                            using (font = new Font(Control.DefaultFont.FontFamily, 9.0f))
                            {
                                Brush brush;
                                using (brush = new SolidBrush(Color.DarkBlue))
                                {
                                    StringFormat zfor;
                                    using (zfor = new StringFormat())
                                    {
                                        PointF text = new PointF(pozice.Right, pozice.Top + pozice.Height / 2);
                                        zfor.LineAlignment = StringAlignment.Center;
                                        ylpozice = new RectangleF(pozice.X, pozice.Y - PocetRadkuHlavicky * 16, pozice.Width, pozice.Height);
                                        if (!(this is Milnik) && gr.IsVisible(ylpozice))
                                        {
                                            gr.DrawString("/" + this.Zaloha.KoncovyText, font, brush, text, zfor);
                                        }

                                        // castky zalohy za casove jednotky
                                        Font malyFont;
                                        using (malyFont = new Font(Control.DefaultFont.FontFamily, 7.0f))
                                        {
                                            using (Brush bilyBrush = new SolidBrush(Color.White))
                                            {
                                                double soucet = 0;
                                                if (CasJedn == CasovaJednotka.Rok)
                                                {
                                                    int pocet = this.Zaloha.CenyVMesici.Length;
                                                    if (pocet > 0)
                                                    {
                                                        CenyZaMesic predchozi = this.Zaloha.CenyVMesici[0];
                                                        for (int i = 0; i < pocet; i++)
                                                        {
                                                            if (this.Zaloha.CenyVMesici[i].datum.Year == predchozi.datum.Year)
                                                            {
                                                                soucet += this.Zaloha.CenyVMesici[i].cena;
                                                            }
                                                            else
                                                            {
                                                                // Zaloha amounts are wrapped in angle brackets and
                                                                // shifted left by roz2, the widest amount of this
                                                                // item, so both sets of amounts fit in the same
                                                                // cell.
                                                                VykresliCastku(gr, radek, fceVypoctuSouradnic, predchozi.datum, roz2, "<" + ((int)Matika.Round(soucet, 0)).ToString() + ">", malyFont, bilyBrush, brush, zfor, PocetRadkuHlavicky);
                                                                soucet = this.Zaloha.CenyVMesici[i].cena;
                                                            }
                                                            predchozi = this.Zaloha.CenyVMesici[i];
                                                        }
                                                    }
                                                }
                                                else if (CasJedn == CasovaJednotka.Ctvrtleti)
                                                {
                                                    int pocet = this.Zaloha.CenyVMesici.Length;
                                                    if (pocet > 0)
                                                    {
                                                        CenyZaMesic predchozi = this.Zaloha.CenyVMesici[0];
                                                        for (int i = 0; i < pocet; i++)
                                                        {
                                                            if (Ctvrtleti(this.Zaloha.CenyVMesici[i].datum) == Ctvrtleti(predchozi.datum) && this.Zaloha.CenyVMesici[i].datum.Year == predchozi.datum.Year)
                                                            {
                                                                soucet += this.Zaloha.CenyVMesici[i].cena;
                                                            }
                                                            else
                                                            {
                                                                VykresliCastku(gr, radek, fceVypoctuSouradnic, predchozi.datum, roz2, "<" + ((int)Matika.Round(soucet, 0)).ToString() + ">", malyFont, bilyBrush, brush, zfor, PocetRadkuHlavicky);
                                                                soucet = this.Zaloha.CenyVMesici[i].cena;
                                                            }
                                                            predchozi = this.Zaloha.CenyVMesici[i];
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Every monthly Zaloha entry is drawn, with no
                                                    // filter on Datum_uzaverky.
                                                    foreach (CenyZaMesic c in this.Zaloha.CenyVMesici)
                                                    {
                                                        VykresliCastku(gr, radek, fceVypoctuSouradnic, c.datum, roz2, "<" + ((int)Matika.Round(c.cena, 0)).ToString() + ">", malyFont, bilyBrush, brush, zfor, PocetRadkuHlavicky);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        return;
                    }
                case TypyVrstev.POPISKY:
                    // Each entry in PopiskyPH draws itself, so this layer only passes on the row,
                    // the coordinate delegate and the header row count.
                    foreach (BasePopiskyNew pp in this.PopiskyPH)
                    {
                        pp.KresliSipkuSem(gr, radek, fceVypoctuSouradnic, PocetRadkuHlavicky);
                    }
                    return;
                case TypyVrstev.PRERUSENI:
                    // Only a PolozkaRozpoctu draws Preruseni texts. Each one is right-aligned
                    // under the cell of its end date on a white background, and its visibility
                    // test is moved up by one more header row than the other layers.
                    if (this is PolozkaRozpoctu)
                    {
                        // Rysovat preruseni
                        Color color = Color.White;
                        for (int i = 0; i < Preruseni_pocet; i++)
                        {
                            Brush bBrush;
                            using (bBrush = new SolidBrush(color))
                            {
                                Font font;
                                using (font = new Font(Control.DefaultFont.FontFamily, 9.0f))
                                {
                                    Brush brush;
                                    using (brush = new SolidBrush(Preruseni_Barva_text[i]))
                                    {
                                        StringFormat zfor;
                                        using (zfor = new StringFormat())
                                        {
                                            pozice = fceVypoctuSouradnic(radek, Preruseni_Do[i], Preruseni_Do[i]);
                                            SizeF velikostText = gr.MeasureString(Preruseni_Text[i], font);
                                            PointF bod = new PointF((pozice.X + pozice.Width - velikostText.Width), (pozice.Y + pozice.Height + 1));
                                            pozice = new RectangleF(bod, velikostText);
                                            ylpozice = new RectangleF(pozice.X, pozice.Y - (PocetRadkuHlavicky + 1) * 16, pozice.Width, pozice.Height);
                                            if (gr.IsVisible(ylpozice))
                                            {
                                                gr.FillRectangle(bBrush, pozice);
                                                gr.DrawString(Preruseni_Text[i], font, brush, pozice, zfor);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Zobrazit pri prepnuti na zalohu preruseni
                        if (PrechodnaData.ZobrazZalohaHGM && this.Zaloha != null)
                        {
                            for (int i = 0; i < this.Zaloha.Preruseni_pocet; i++)
                            {
                                using (Brush bBrush = new SolidBrush(color))
                                {
                                    using (Font font = new Font(Control.DefaultFont.FontFamily, 9.0f))
                                    {
                                        // Zaloha texts use their text color at alpha 80, so they
                                        // appear fainter than the current ones.
                                        using (Brush brush = new SolidBrush(Color.FromArgb(80, this.Zaloha.Preruseni_Barva_text[i])))
                                        {
                                            using (StringFormat zfor = new StringFormat())
                                            {
                                                pozice = fceVypoctuSouradnic(radek, this.Zaloha.Preruseni_Do[i], this.Zaloha.Preruseni_Do[i]);
                                                SizeF velikostText = gr.MeasureString(this.Zaloha.Preruseni_Text[i], font);
                                                PointF bod = new PointF((pozice.X + pozice.Width - velikostText.Width), (pozice.Y + pozice.Height + 1));
                                                pozice = new RectangleF(bod, velikostText);
                                                ylpozice = new RectangleF(pozice.X, pozice.Y - (PocetRadkuHlavicky + 1) * 16, pozice.Width, pozice.Height);
                                                if (gr.IsVisible(ylpozice))
                                                {
                                                    gr.FillRectangle(bBrush, pozice);
                                                    gr.DrawString(this.Zaloha.Preruseni_Text[i], font, brush, pozice, zfor);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return;
                case TypyVrstev.VAZBY:
                    // Neither of these layers draws anything in this class.
                    break;
                case TypyVrstev.MILNIKY:
                    break;
            }
        }

        private int Ctvrtleti(DateTime cas)
        {
            // Integer division of Month + 2 by 3 maps months 1–3 to 1, 4–6 to 2, 7–9 to 3 and
            // 10–12 to 4. Month 5 gives 7 / 3 = 2.
            return (cas.Month + 2) / 3;
        }

        #region ZAKLAD
        /// <summary>
        /// Pruhlednost vyplne zalohy milniku
        /// </summary>
        public virtual int Alpha
        {
            // Used only for the fill of the Zaloha diamond in VykresliZaRastr, and defaults to 50.
            get { return this._alpha; }
            set { this._alpha = value; }
        }
        #endregion
        #region Prvek zLog
        /// <summary>
        /// Prvek stavby, kdy prvek je nenactena varianta, ale aktivni je jina, ktera je zaloha
        /// </summary>
        public virtual BaseItem Zaloha
        {
            get
            {
                // Set from outside. When it is null, the drawing paths and the Zaloha text layers
                // skip their Zaloha output.
                return this._zaloha;
            }
            set
            {
                this._zaloha = value;
            }
        }
        #endregion
        /// <summary>
        /// Struktura pro ukladani udaju o nastaveni zobrazeni
        /// </summary>
        [Serializable()]
        public struct NastaveniZobrazeni
        {
            /// <summary>
            /// The Serializable attribute lets instances of this struct go through standard .NET
            /// serialization together with the three values it holds.
            /// </summary>
            public int cVarianta;
            public byte rVarianta;
            public int crVarianta;
        }
    }
}
