/*
 * StavebniDil wraps one row of r_stav_dily together with its node in r_strom, and KodRStrom (set
 * through NastavOdkazRStrom) is the tree code that most queries here filter on. Child
 * POLOZKA_ROZPOCTU elements are reached through tree lookups, raw SQL and uf_NAsledniky, and the
 * k_typ_sr value can be written onto the part and its items. The KVSR methods build KV and SR
 * calculation datasets, choosing a path by the price type of the opened variant.
 * IteratorStavebniDil loads the part's successor codes on Reset and resolves each code through
 * AspeVratInterface, with the part's tree code as predecessor; CreateChildIterator calls Reset
 * before handing the iterator out.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using AspeServer.Interface;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída reprezentující jeden stavební díl.
    /// </summary>
    public class StavebniDil : Trida, IStavebniDil, IRstrom, IDatasety_KVSR
    {
        /// <summary>
        /// Table name given to the base constructor and reused by DefaultNoveUdaje and
        /// VratPolozkyProDeleteDS.
        /// </summary>
        private const string STAVEBNIDILYTAB = "r_stav_dily";

        /// <summary>
        /// Vrátí stavební díl z cache, případně vytvoří nový.
        /// </summary>
        public static StavebniDil Create(int kod_sd, int kod_vety_r_strom, int k_predch_r_strom)
        {
            
            // The cache is asked first; when it returns a StavebniDil, the tree codes passed in
            // are ignored and the cached object is returned unchanged. Only a null result,
            // including a cached object of another class cast by as, leads to a new instance.
            StavebniDil sd = AspeVratInterface.VratVytvorenyIPrvek(kod_sd, TYP_UZLU.STAVEBNI_DIL) as StavebniDil; 
            if (sd == null)
            {
                sd = new StavebniDil(kod_sd, kod_vety_r_strom, k_predch_r_strom);   
            };
            
            return sd;

        }

        /// <summary>
        /// Unlike the public constructor, this one does not call NastavOdkazRStrom.
        /// </summary>
        private StavebniDil(int kod_stavebniho_dilu) : base(kod_stavebniho_dilu, STAVEBNIDILYTAB)
        {
        }

        /// <summary>
        /// Konstruktor - nevýhoda ? spojení CACHE polozkarozpoctů a CACHE stavebních dilů...
        /// </summary>
        public StavebniDil(int kod_sd, int kod_vety_r_strom, int k_predch_r_strom): base (kod_sd, STAVEBNIDILYTAB)
        {
            // Stores the r_strom row code and its predecessor; KodRStrom read by the queries below
            // comes from this link.
            NastavOdkazRStrom(kod_vety_r_strom, k_predch_r_strom, TYP_UZLU.STAVEBNI_DIL);
        }
        
        /// <summary>
        /// The override has an empty body, so nothing is checked here.
        /// </summary>
        protected override void OverUzivatele()
        {
        }

        public int PocetPolozekRozpoctu()
        {
            // Counts only successors of type POLOZKA_ROZPOCTU, not every child node.
            return PocetNasledniku(TYP_UZLU.POLOZKA_ROZPOCTU);
        }

        public  int [] VratKodyPolozekRozpoctu()
        {
            return base.VratKodyNasledniku(TYP_UZLU.POLOZKA_ROZPOCTU);
        }

        public IPolozkaRozpoctu VratPolozkuRozpoctu (int kod_polozky_rozpoctu)
        {
            // The item code is translated into the r_strom row code of the successor under this
            // part, then the element is loaded with this part's tree code as predecessor and
            // relinked. If the cast by as yields null, the NastavOdkazRStrom call throws
            // NullReferenceException.
            int kod_vety = VratKodVetyNaslednikaRStrom(kod_polozky_rozpoctu, TYP_UZLU.POLOZKA_ROZPOCTU);
            
            PolozkaRozpoctu pr = AspeVratInterface.VratIPrvek(TYP_UZLU.POLOZKA_ROZPOCTU,
                                                              kod_vety,KodRStrom) as PolozkaRozpoctu;
            pr.NastavOdkazRStrom(kod_vety, KodRStrom, TYP_UZLU.POLOZKA_ROZPOCTU);
            return pr;
        }

      

        public DataSet VratPolozkyDS ()
        {
            // Lists this part's successors from uf_NAsledniky joined to r_polozky on k_vety. The
            // k_typ_uzlu column is filled from the enum's int value, while the function call and
            // the subquery use the literal 15. existNasledniky is 1 when r_strom holds at least
            // one node of type 15 whose k_predch is the item's tree code, else 0.
            string sWhere = "select a.kod,a.k_predch, a.k_vety, " + (int)TYP_UZLU.POLOZKA_ROZPOCTU + @" as k_typ_uzlu, b.znacka, b.varianta, b.por_cislo, b.nazev,b.pol_dod, " +
                            "case when (SELECT COUNT(*) FROM r_strom WHERE k_predch = a.kod AND k_typ_uzlu = 15) > 0 then 1 " +
                            "else 0 END as existNasledniky from uf_NAsledniky(" + this.KodRStrom + ", 15) a inner join r_polozky b " +
                            "on a.k_vety = b.kod";
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData(sWhere);
            
            return ds;
        }

        public object VratNaslednika(TYP_UZLU t_uzlu, int kod_xxx)
        {
            // Only POLOZKA_ROZPOCTU is handled, with the same lookup as VratPolozkuRozpoctu; any
            // other type throws AspeException with CONST_POUZE_PRO_POL_ROZPOCTU.
            if (t_uzlu == TYP_UZLU.POLOZKA_ROZPOCTU)
            {
                int kod_vety = VratKodVetyNaslednikaRStrom(kod_xxx, TYP_UZLU.POLOZKA_ROZPOCTU);
                PolozkaRozpoctu pr = AspeVratInterface.VratIPrvek(TYP_UZLU.POLOZKA_ROZPOCTU,
                                                                  kod_vety,KodRStrom) as PolozkaRozpoctu;
                pr.NastavOdkazRStrom(kod_vety, KodRStrom, TYP_UZLU.POLOZKA_ROZPOCTU);
                return pr;
            }
            else throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.CONST_POUZE_PRO_POL_ROZPOCTU, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.CONST_POUZE_PRO_POL_ROZPOCTU));
        }

        public DataSet DefaultNoveUdaje(bool onlyBaseTab)
        {
            // Returns the dataset holding the default row for r_stav_dily; onlyBaseTab does not
            // change the result.
            DataSet ds = AspeTabulky.VytvorDefaultniVetu(STAVEBNIDILYTAB);
            DataRow dr = ds.Tables[0].Rows[0];

            return ds;
        }

        public DataSet VratVlastnostiProUdaje(int kodVar) 
        {
            // Parameters are filled by position: the first takes the variant code, the second this
            // part's KodVety, so their order must match the procedure. The first result table is
            // renamed R_STAV_DILY so callers can find it by that name.
            SqlParameter[] sqlParams = AspeTabulky.VratStoredParams("usp__FRM_UdajeStavebniDil");
            sqlParams[0].Value = kodVar;
            sqlParams[1].Value = KodVety;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp__FRM_UdajeStavebniDil", sqlParams);
            ds.Tables[0].TableName = "R_STAV_DILY";

            return ds;
        }

       

        public decimal CelkemVSD ()
        {
            // Sums mnozstvi*joc over uv_R_r_polozky rows whose k_predch is this part's tree code.
            // For example, rows 2×10 and 3×5 give 35; a null or DBNull result, as when nothing
            // matches, gives 0.
            string sWhere = "k_predch = " + KodRStrom.ToString();
            object hodnota = AspeTabulky.VratHodnotu("sum(mnozstvi*joc)", "uv_R_r_polozky", sWhere);

            if (hodnota != null && hodnota != DBNull.Value)
                return (decimal)hodnota;

            return 0M;
        }

        public void ZmenPolozkyKL(IPolozkaRozpoctu ipr, int k_typ_sr)
        {
           

            // One batch of two updates: {0} is this part's KodVety, {1} the item's KodVety and {2}
            // the new k_typ_sr, so the item and the part receive the same value.
            string dotaz = String.Format(
@"update r_polozky 
 set k_typ_sr = {2}
from r_polozky where kod = {1};

update r_stav_dily 
 set k_typ_sr = {2}
from r_stav_dily where kod = {0}",
                this.KodVety, ipr.KodVety, k_typ_sr);
            

           AspeTabulky.ProvedObecnyPrikaz(dotaz, "r_polozky");
                 
        }

       
        /// <summary>
        /// Static, so it needs no loaded instance. Element [0] holds kod and razitko of the
        /// r_stav_dily row with the given KodVety; element [1] holds those columns of the r_strom
        /// row matching both Kod_RS and its predecessor Kod_P_RS.
        /// </summary>
        public static DataSet[] VratPolozkyProDeleteDS(int Kod_RS, int Kod_P_RS, int KodVety)
        {
           DataSet [] datasety = new DataSet [2];
            string sWhere = string.Format("kod = {0}", KodVety);
            datasety[0] = AspeTabulky.VratDataTabulky(STAVEBNIDILYTAB, new string[] { "kod", "razitko" }, sWhere);

            sWhere = string.Format("kod = {0} AND k_predch = {1}", Kod_RS, Kod_P_RS);
            datasety[1] = AspeTabulky.VratDataTabulky("r_strom", new string[] { "kod", "razitko" }, sWhere);

            return datasety;
        }


        public void UpdateKLNaPodrizenychPolozkach(DataSet ds)
        {
            // k_typ_sr is taken from the first row of the first table of ds and written to every
            // r_polozky row returned by uf_NAsledniky for this part's tree node. A table with no
            // rows makes Rows[0] throw IndexOutOfRangeException, and a DBNull value makes
            // Convert.ToInt32 throw InvalidCastException.
            string dotaz = String.Format(
@"update r_polozky 
 set k_typ_sr = {1}
from r_polozky where kod in 
(select k_vety from uf_NAsledniky({0},15))",
            this.KodRStrom, Convert.ToInt32(ds.Tables[0].Rows[0]["k_typ_sr"]));


            AspeTabulky.ProvedObecnyPrikaz(dotaz, "r_polozky");

        }

        public Iza3dovac VratZa3dovac
        {
            get
            {
                // Zatridovavaci ma jenom metody, muzu si ho vytvorit..
                Iza3dovac iza = new Za3dovac_class();

                // A new object is built on each get; ZatridovanaTabulka is set to this part's
                // table only while it is still null.
                if (iza.ZatridovanaTabulka == null)
                    iza.ZatridovanaTabulka = this.NazevTabulky;
                return iza;

            }
        }

        public DataSet VratVlastnosti(DataSet pole)
        {
            return null;
        }

        public void UlozVlastnosti(DataSet hodnoty)
        {
        }

        public IIterator CreateChildIterator(TYP_UZLU typ_uzlu)
        {
            // The iterator is reset before it is returned, so its code array is loaded and the
            // first element is current; this overload visits only successors of the given type.
            IteratorStavebniDil sdi = new IteratorStavebniDil(this, typ_uzlu);
            sdi.Reset();
            return sdi;
        }

        public IIterator CreateChildIterator()
        {
            // Without a type filter, Reset loads successor codes of every type.
            IteratorStavebniDil sdi = new IteratorStavebniDil(this);
            sdi.Reset();
            return sdi;
        }

        #region IDatasety_KVSR implementace

        public TYP_UZLU[] MozneTypyNasledniku
        {
            get
            {
                return null;
            }
        }

        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, int Flags, int KodObjektuNO)
        {
            // KodObjektuNO is dropped; the call goes to the overload without it.
            this.KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty, Flags);
        }

        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, int flags)
        {
            // datasetSR starts as null so it stays null on a non-PRIME path that is not
            // KALKULACE_CENY. PRIME builds both datasets in KVSR_VytvorVypocetniDataset_PrimeCeny;
            // any other price type always builds KV, and SR only for KALKULACE_CENY. If the opened
            // element is not a Varianta, the as cast gives null and TypCeny throws
            // NullReferenceException.
            datasetSR = null;

            IPrvek ip = AspeAspe.OtevriVariantu(iKodVarianty);
            if ((ip as Varianta).TypCeny == TypCeny_Varianta.PRIME)
            {
                KVSR_VytvorVypocetniDataset_PrimeCeny(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
            }
            else
            {
                this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, flags);
                if ((ip as Varianta).TypCeny == TypCeny_Varianta.KALKULACE_CENY)
                {
                    this.SR_VytvorVypocetniDataset(out datasetSR, iKodMatriceSR, iKodVarianty);
                }
            }
        }

        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty)
        {
            // Uses flags 0, so no KVSR_Flags options are set.
            this.KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty, 0);
        }

        public void KVSR_VytvorVypocetniDataset_PrimeCeny(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty)
        {

            // Steps run in order: load structure and formulas, load all coefficients, load the
            // tree structure for this part, then attach them as ExtendedProperties. Each key is
            // added once per new dataset, because PropertyCollection throws ArgumentException on a
            // repeated key. The KV and SR datasets share the same Struktura table.
            datasetKV = new VypocetniDataset_KV();
            datasetKV.ExtendedProperties.Add("prvek", null);
            AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);

            datasetSR = new VypocetniDataset_SR();
            AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
            //below je doplneni datasetu o koeficienty.
            System.Data.DataSet dsCoefKV = AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
            System.Data.DataSet dsCoefSR = AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);


            System.Data.DataTable oStructureItemsDataTab
                = AspeAspe.KV_NactiStrukturuProPrvek(this);


            datasetKV.ExtendedProperties.Add("KodPartnera", null);
            datasetKV.ExtendedProperties.Add("AllKoef",
                                                        dsCoefKV);
            datasetKV.ExtendedProperties.Add("Struktura",
                                                        oStructureItemsDataTab);

            datasetSR.ExtendedProperties.Add("AllKoef",
                                                        dsCoefSR);
            datasetSR.ExtendedProperties.Add("Struktura",
                                                        oStructureItemsDataTab);

            CVypocet_KVSR vyp = new CVypocet_KVSR();

            IPrvek ip = AspeAspe.OtevriVariantu(iKodVarianty);
            vyp._decKurz = (decimal)(ip as Varianta).VratVlastnost("kurz");
            // The preferred KV and SR calculation methods are asked for PRIME, matching this path;
            // current values then go into both datasets before their coefficients are filled.
            AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.PRIME, out vyp._preferZpusobVypoctuKV, out vyp._preferZpusobVypoctuSR);

            AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2PrimeCeny(
                datasetKV, datasetSR, vyp, false, this);

            AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, null, null, KodRStrom);
            AspeAspe.SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, this);

        }

        public void SR_VytvorVypocetniDataset(out VypocetniDataset_SR datasetSR, int iKodMatriceSR, int iKodVarianty)
        {
            // SR-only counterpart of the KV path; it asks for KALKULACE_CENY methods and adds
            // current values before filling coefficients.
            datasetSR = new VypocetniDataset_SR();
            datasetSR.ExtendedProperties.Add("prvek", null);
            AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
            
            //below je doplneni datasetu o koeficienty.
            System.Data.DataSet dsCoefSR = AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);
            System.Data.DataTable oStructureItemsDataTab = AspeAspe.KV_NactiStrukturuProPrvek(this);       
            
            datasetSR.ExtendedProperties.Add("KodPartnera", null);
            datasetSR.ExtendedProperties.Add("AllKoef", dsCoefSR);
            datasetSR.ExtendedProperties.Add("Struktura", oStructureItemsDataTab);
            
            CVypocet_KVSR vyp = new CVypocet_KVSR();

            IPrvek ip = AspeAspe.OtevriVariantu(iKodVarianty);
            vyp._decKurz = (decimal)(ip as Varianta).VratVlastnost("kurz");
            AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.KALKULACE_CENY, out vyp._preferZpusobVypoctuKV, out vyp._preferZpusobVypoctuSR);
            
            AspeAspe.SR_PrictiAktHodnotyDoVypocetnihoDatasetu_KalkulaceCeny(
                datasetSR, vyp, false, this);

            AspeAspe.SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, this);
        }

        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, int flags)
        {

            datasetKV = new VypocetniDataset_KV();
            datasetKV.ExtendedProperties.Add("prvek", null);
            AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);

            System.Data.DataSet dsCoefKV = AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);

            System.Data.DataTable oStructureItemsDataTab = AspeAspe.KV_NactiStrukturuProPrvek(this); 

            datasetKV.ExtendedProperties.Add("KodPartnera", null);

            datasetKV.ExtendedProperties.Add("AllKoef", dsCoefKV);
            
            datasetKV.ExtendedProperties.Add("Struktura", oStructureItemsDataTab);

            // rowCount is read once before the loops. For each formula row, its vzorec text is
            // copied to the first POL row whose k_vzorec equals the formula's kod; break stops
            // there. For example, with POL rows 3 and 5 both pointing at formula 7, only row 3
            // gets the text. Rows with DBNull k_vzorec are skipped.
            int rowCount = datasetKV.POL.Rows.Count;

            foreach (DataRow rPodvyr_KV in datasetKV.r_kv_vzorce.Rows)
            {
                
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow polR = datasetKV.POL.Rows[i];
                    if ( (polR["k_vzorec"] != DBNull.Value) && ((int)polR["k_vzorec"] == (int)rPodvyr_KV["kod"]))
                    {
                        polR["vzorec"] = rPodvyr_KV["vzorec"];
                        break;
                    }
                }
            }

            CVypocet_KVSR vyp = new CVypocet_KVSR();

            // The exchange rate is read through IRstrom. Current values and coefficients are added
            // only for KALKULACE_CENY; for other price types the dataset returns with structure,
            // formulas and coefficients only.
            IVarianta ip = AspeAspe.OtevriVariantu(iKodVarianty);
            vyp._decKurz =(decimal) (ip as IRstrom).VratVlastnost("kurz");

            if (ip.TypCeny == TypCeny_Varianta.KALKULACE_CENY)
            {
                AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.KALKULACE_CENY,out vyp._preferZpusobVypoctuKV, out vyp._preferZpusobVypoctuSR);

                AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny(
                    datasetKV, vyp, this, flags);
                AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, null, null, KodRStrom);
               

            }

           

        }

        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty)
        {
            this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, 0 );
        }

        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, bool boolUkladatPoPrepoctuPolozky)
        {
            // true maps to FLAG_ULOZ_POLOZKY and false to 0, so this overload can set only that
            // flag.
            int flags = boolUkladatPoPrepoctuPolozky ? (int) KVSR_Flags.FLAG_ULOZ_POLOZKY :  0;
            this.KV_VytvorVypocetniDataset( out datasetKV, iKodMatriceKV, iKodVarianty,flags);
        }

        #endregion


    }

    /// <summary>
    /// Walks an array of successor codes loaded by Reset; each access resolves a code into an
    /// element under the part's tree node.
    /// </summary>
    public class IteratorStavebniDil : RemotingObject, IIterator
    {

        private StavebniDil _sd;

        /// <summary>
        /// Index properti, které obsahuje akrualni pole
        /// </summary>
        private int[] poleKoduChild;


        /// <summary>
        /// Predecessor tree code, captured once from the part at construction and passed with every
        /// lookup.
        /// </summary>
        private int _k_predch;

        /// <summary>
        /// -1 means there is no current element: before Reset, or after a Reset that found no
        /// codes.
        /// </summary>
        private int iAktualniIndex = -1;

        private TYP_UZLU _TypNaslednika;

        /// <summary>
        /// NEEXISTUJICI_UZEL means no type filter, so Reset loads successors of all types.
        /// </summary>
        private TYP_UZLU _jenTenTyp;

        public IteratorStavebniDil(StavebniDil sd)
        {
            _sd = sd;
            _k_predch = _sd.KodRStrom; 
            _jenTenTyp = TYP_UZLU.NEEXISTUJICI_UZEL;

            // Set to the type of the first successor, as reported for the part's tree code.
            _TypNaslednika = _sd.VratPouzityTypPrvnihoNaslednika(_sd.KodRStrom);
        }

        public IteratorStavebniDil(StavebniDil sd, TYP_UZLU jenTentoTyp)
        {
            _sd = sd;
            _k_predch = _sd .KodRStrom ;
            _jenTenTyp = jenTentoTyp;
            _TypNaslednika = jenTentoTyp;
        }

        #region IIterator Members

        public bool IsDone()
        {
            // Returns true only while a current element exists and at least one more follows. For
            // 3 codes, index 0 and 1 give true and index 2 gives false; an empty array or a
            // missing Reset also gives false.
            if (poleKoduChild ==null || ((iAktualniIndex +1) >= poleKoduChild.Length) || iAktualniIndex == -1)
                return false;
            else
                return true;
        }

        public IPrvek Reset()
        {
            // The codes are reloaded on every call, so tree changes made since the last Reset are
            // picked up.
            if (_jenTenTyp != TYP_UZLU.NEEXISTUJICI_UZEL)
            {
                poleKoduChild = _sd.VratKodyNaslednikuRStromu(_jenTenTyp);
            }
            else
            {
                poleKoduChild = _sd.VratKodyNaslednikuRStromu();
            }
            iAktualniIndex = 0;
            if (poleKoduChild != null && poleKoduChild.Length != 0)
                return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex],
                                                    _k_predch
                                                    );
            else
            {
                // With no codes, the index goes back to -1 and null is returned instead of a first
                // element.
                iAktualniIndex = -1;
                return null;
            }
        }

        public IPrvek Next()
        {
            // At the end, or before Reset, null is returned and the index stays unchanged;
            // otherwise the index moves by one and that element is resolved.
            if (poleKoduChild == null || ((iAktualniIndex + 1) >= poleKoduChild.Length) )
                return null;
            else
            {
                iAktualniIndex = iAktualniIndex +1;
                return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex],
                                            _k_predch
                                            );
            }
        }

        public IPrvek CurrentItem()
        {
            // Resolves the element at the current index; null is returned before Reset or when no
            // codes were found.
            if (poleKoduChild != null && poleKoduChild.Length != 0)
                return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex],
                                                _k_predch
                                                );

            return null;
            
        }

        public int Count
        {
            get
            {
                // Reports 0 until Reset has loaded the array.
                if (poleKoduChild != null)
                    return poleKoduChild.Length;
                return 0;
            }
        }

        public IPrvek this[int index]
        {
            get
            {
                // Ignores the current position; an index outside 0..Length-1, or a call before
                // Reset, throws IndexOutOfRangeException.
                if (poleKoduChild == null || (index < 0) || (index > poleKoduChild.Length -1))
                    throw new System.IndexOutOfRangeException(); 
                else
                    return AspeVratInterface.VratIPrvek(poleKoduChild[index],
                                            _k_predch
                                            );
            }
         
        }

        #endregion
    }
}
