using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.modulVyrobniPlan
{
    /// <summary>
    /// Sdílený stav modulu výrobní plán (033): spojení na server, vybraný uzel přehledu a stavby, načtená data
    /// přehledu, stavby, subdodávek a křivek, barvy a písma kreslení křivek, a volání serveru, která nad nimi
    /// dělají ovládací prvky modulu. Napsáno podle volajících (jinde ve stromu není); formátování čísel, právo
    /// zápisu a modulAspeI dědí ze sdíleného stavu modulu Aspe (019).
    /// </summary>
    public class GlobalObj : AspeClient.modulAspe.GlobalObj
    {
        #region typy

        /// <summary>Zobrazení levé části: přehled (strom) útvarů a zakázek, nebo objekty vybrané stavby.</summary>
        public enum TypZobrazeni { Prehled, Stavba, Strom = Prehled }

        /// <summary>Časová jednotka osy (příkazy roky, čtvrtletí, měsíce).</summary>
        public enum CasovaJednotka { Rok, Ctvrtleti, Mesic }

        /// <summary>Druh řádku stromu subdodávek v detailu.</summary>
        public enum Typ_Uzlu_Detail { DefaultNone, Celkem, VlastniVykony, Subdodavky, Interni, Externi, InterniSubd, ExterniSubd }

        /// <summary>Typ PKV subdodávky (c_kv_typy.typ_pkv): 3 externí, 4 interní.</summary>
        public enum Typ_SubDod { Externi = 3, Interni = 4 }

        /// <summary>Způsob ocenění varianty (r_zakazky_var.typ_ceny, u 3 podle typ_hgm); Stavba je ocenění celé stavby, tj. základní.</summary>
        public enum Zakladani_Typ_Varianta
        {
            Zakladni = 0, Objektova = 1, RozpoctovaPrimeCeny = 2, RozpoctovaKalkulovaneCeny = 3, RozpoctovaKalkulovaneCenySHgm = 4,
            Stavba = Zakladni,
            /// <summary>Varianta oceněná celkem (balíkem), bez objektů: jako Zakladni (přehled ji edituje jen s typ_ceny 0).</summary>
            balikem = Zakladni
        }

        /// <summary>Pořadí tabulek: křivky (usp_VP_vrat_krivku) v dsKrivky, harmonogram subdodávek (4. tabulka VratDataProSubdodavky) v dsSubdodavky.</summary>
        public enum TableType { KV_Krivky = 0, KV_Krivky_SD = 1, KV_Krivky_SD_Skup = 2, SD_Harmonogram = 3 }

        /// <summary>Řádky popisků pod křivkou.</summary>
        public enum TypPopisku { PuvCena, Dodatky, Celkem, Subdodavky, OCNCc }

        /// <summary>typ_krivky křivky celkem (KV).</summary>
        public enum Typ_Krivky_KV { KV = 0 }

        /// <summary>typ_krivky řádků harmonogramu subdodávek: všechny subdodávky, původní cena, změna harmonogramu.</summary>
        public enum Typ_Krivky_Subdodavky { Vse = 2, PuvodniCena = 3, ZmenaHarmonogramu = 4 }

        /// <summary>Data uzlu přehledu (útvar, zakázka, varianta).</summary>
        public class NodeDataStavba
        {
            public TYP_UZLU typDatUzlu;
            public Zakazky_typ_stav typStavby;
            public Zakladani_Typ_Varianta typCenyVar;
            public int kodVarianty;
            public int kodStavby;
            public int kodRStrom;
            public int k_kv;
            public int kOdber;
            public decimal koefUspechu;
            public DateTime zahajeni;
            public DateTime dokonceni;
            public bool zapis;
            public bool cteni;
            public bool kolizeKrivek;
            public TreeNode uzel;

            /// <summary>zapis a cteni jsou práva z přehledu; bez hodnoty (útvar) platí.</summary>
            public NodeDataStavba(TYP_UZLU typDatUzlu, Zakazky_typ_stav typStavby, Zakladani_Typ_Varianta typCenyVar, int kodVarianty,
                int kodStavby, int kodRStrom, int k_kv, int kOdber, decimal koefUspechu, DateTime zahajeni, DateTime dokonceni,
                object zapis, object cteni)
            {
                this.typDatUzlu = typDatUzlu;
                this.typStavby = typStavby;
                this.typCenyVar = typCenyVar;
                this.kodVarianty = kodVarianty;
                this.kodStavby = kodStavby;
                this.kodRStrom = kodRStrom;
                this.k_kv = k_kv;
                this.kOdber = kOdber;
                this.koefUspechu = koefUspechu;
                this.zahajeni = zahajeni;
                this.dokonceni = dokonceni;
                this.zapis = zapis == null || zapis == DBNull.Value || Convert.ToBoolean(zapis);
                this.cteni = cteni == null || cteni == DBNull.Value || Convert.ToBoolean(cteni);
            }

            /// <summary>Uzel s kolizí křivek je oranžový, jinak má barvu stromu.</summary>
            public void NastavVzhled()
            {
                NastavVzhledUzlu(uzel, kolizeKrivek);
            }
        }

        /// <summary>Data uzlu stromu stavby (stavba, objekt).</summary>
        public class NodeDataObjekt
        {
            public TYP_UZLU typDatUzlu;
            public int kodObjektu;
            public int kodRStrom;
            public DateTime zahajeni;
            public DateTime dokonceni;
            public int k_typ_pkv;
            public bool zapis;
            public bool kolizeKrivek;
            public TreeNode uzel;

            public NodeDataObjekt(TYP_UZLU typDatUzlu, int kodObjektu, int kodRStrom, DateTime zahajeni, DateTime dokonceni, int k_typ_pkv, bool zapis)
            {
                this.typDatUzlu = typDatUzlu;
                this.kodObjektu = kodObjektu;
                this.kodRStrom = kodRStrom;
                this.zahajeni = zahajeni;
                this.dokonceni = dokonceni;
                this.k_typ_pkv = k_typ_pkv;
                this.zapis = zapis;
            }

            public void NastavVzhled()
            {
                NastavVzhledUzlu(uzel, kolizeKrivek);
            }
        }

        /// <summary>Data řádku stromu subdodávek v detailu.</summary>
        public class NodeDataSubd
        {
            public Typ_Uzlu_Detail typUzluDetail;
            public int k_dodavatel;
            public int k_typ_pkv;
            public decimal oc;
            public decimal nc;
            public decimal cerpano;
            public decimal procento;
            public string popis;
            public DateTime Zahajeni;
            public DateTime Dokonceni;

            /// <summary>Řádek bez vlastního termínu má termín vybraného objektu (zobrazení stavby) nebo vybrané stavby.</summary>
            public NodeDataSubd(Typ_Uzlu_Detail typUzluDetail, int k_dodavatel, int k_typ_pkv, decimal oc, decimal nc, decimal cerpano, string popis)
                : this(typUzluDetail, k_dodavatel, k_typ_pkv, oc, nc, cerpano,
                      typZobrazeni == TypZobrazeni.Stavba && selectedObjekt != null ? selectedObjekt.zahajeni : (selectedStavba != null ? selectedStavba.zahajeni : DateTime.MinValue),
                      typZobrazeni == TypZobrazeni.Stavba && selectedObjekt != null ? selectedObjekt.dokonceni : (selectedStavba != null ? selectedStavba.dokonceni : DateTime.MinValue),
                      popis)
            {
            }

            public NodeDataSubd(Typ_Uzlu_Detail typUzluDetail, int k_dodavatel, int k_typ_pkv, decimal oc, decimal nc, decimal cerpano,
                DateTime zahajeni, DateTime dokonceni, string popis)
            {
                this.typUzluDetail = typUzluDetail;
                this.k_dodavatel = k_dodavatel;
                this.k_typ_pkv = k_typ_pkv;
                this.oc = oc;
                this.nc = nc;
                this.cerpano = cerpano;
                this.Zahajeni = zahajeni;
                this.Dokonceni = dokonceni;
                this.popis = popis;
            }
        }

        /// <summary>Požadavek na aktualizaci dat výrobního plánu pro uzel daného typu.</summary>
        public class AktualizujEventArgs : EventArgs
        {
            public TYP_UZLU typ_uzlu;

            public AktualizujEventArgs(TYP_UZLU typ_uzlu)
            {
                this.typ_uzlu = typ_uzlu;
            }
        }

        #endregion

        #region stav modulu

        public static ImodulVyrobniPlan modulVyrobniPlanI = null;
        public static VPThread vpThread = null;
        public static bool readOnly = false;
        public static bool vyvolejStopModul = false;

        public static TypZobrazeni typZobrazeni = TypZobrazeni.Prehled;
        public static CasovaJednotka casovaJednotka = CasovaJednotka.Mesic;
        public static int hloubkaZobrazeni = 1;
        public static int detailZobrazeni = 1;
        public static bool zobrazovatMozne = true;
        public static bool zobrazovatProvadene = true;
        public static bool zobrazovatCerpani = false;

        public static NodeDataStavba selectedStavba = null;
        public static NodeDataObjekt selectedObjekt = null;
        public static ArrayList viditelneStavby = null;
        public static ArrayList viditelneObjekty = null;
        /// <summary>Data všech uzlů vložených do stromů (VlozDetail), v pořadí vložení.</summary>
        public static ArrayList detaily = new ArrayList();

        public static DataSet dsPrehled = null;
        public static DataSet dsStavba = null;
        public static DataSet dsSubdodavky = null;
        public static DataSet dsKrivky = null;
        public static DataSet dsCerpani = null;
        public static DataSet dsControlling = null;
        private static DataSet dsSubdodavkyVse = null;
        private static DataSet dsKrivkyVse = null;

        /// <summary>Aktuální datum TA (hranice skutečnosti a plánu).</summary>
        public static DateTime TA = DateTime.Today;
        /// <summary>Jednotka částek na ose křivky a značka měny (z g_param).</summary>
        public static string sMena = string.Empty;
        public static string sMenaZnacka = string.Empty;

        #endregion

        #region kreslení křivek

        public static Font fontMaly = new Font("Tahoma", 7f);
        public static Font fontMalyBold = new Font("Tahoma", 7f, FontStyle.Bold);
        public static Font fontVelky = new Font("Tahoma", 9f, FontStyle.Bold);
        public static int vyskaRadku = 12;

        public static StringAlignment leftAlignment = StringAlignment.Near;
        public static StringAlignment centerAlignment = StringAlignment.Center;
        public static StringAlignment rightAlignment = StringAlignment.Far;

        public static SolidBrush brushText = new SolidBrush(Color.Black);
        public static SolidBrush brushWarningText = new SolidBrush(Color.Red);
        public static SolidBrush brushBarBackground = new SolidBrush(Color.WhiteSmoke);
        public static SolidBrush brushBarProgress = new SolidBrush(Color.SteelBlue);
        public static SolidBrush brushHintBackground = new SolidBrush(Color.LightYellow);
        public static SolidBrush brushPozadiTA = new SolidBrush(Color.FromArgb(235, 235, 235));
        public static SolidBrush brushValuesBackground = new SolidBrush(Color.FromArgb(245, 245, 245));
        public static SolidBrush brushPointCelkem = new SolidBrush(Color.Blue);
        public static SolidBrush brushPointVV = new SolidBrush(Color.Green);
        public static SolidBrush brushPointSubdodavky = new SolidBrush(Color.DarkOrange);
        public static SolidBrush brushPointSubdodavkyInt = new SolidBrush(Color.Purple);
        public static SolidBrush brushPointSubdodavkyExt = new SolidBrush(Color.Brown);

        public static Pen penLinkaTmava = new Pen(Color.DimGray);
        public static Pen penLinkaTmava2 = new Pen(Color.DimGray, 2f);
        public static Pen penLinkaSvetla = new Pen(Color.LightGray);
        public static Pen penLinkaCervena = new Pen(Color.Red);
        public static Pen penLinkaActual = new Pen(Color.Red, 2f);
        public static Pen penLinkaCelkem = new Pen(Color.Blue, 2f);
        public static Pen penLinkaVV = new Pen(Color.Green, 2f);
        public static Pen penLinkaSubdodavky = new Pen(Color.DarkOrange, 2f);
        public static Pen penLinkaSubdodavkyInt = new Pen(Color.Purple, 2f);
        public static Pen penLinkaSubdodavkyExt = new Pen(Color.Brown, 2f);

        private static void NastavVzhledUzlu(TreeNode uzel, bool kolizeKrivek)
        {
            if (uzel != null)
                uzel.ForeColor = kolizeKrivek ? Color.DarkOrange : Color.Empty;
        }

        #endregion

        #region načtení a uložení dat

        /// <summary>Načte datum TA ze serveru.</summary>
        public static void NactiTA()
        {
            TA = modulVyrobniPlanI.VratAktualniTA();
        }

        /// <summary>
        /// Načte data přehledu (útvary, zakázky, varianty, kolize křivek). Při celkovém načtení zahodí i data
        /// stavby a detailu předchozího výběru. Vrací, zda se data načetla.
        /// </summary>
        public static bool NactiDataProPrehled(bool celkove)
        {
            if (celkove)
            {
                dsStavba = dsSubdodavky = dsKrivky = dsCerpani = null;
                detaily.Clear();
            }
            dsPrehled = modulVyrobniPlanI.VratDataProPrehled();
            return dsPrehled != null && dsPrehled.Tables.Count > 0;
        }

        /// <summary>Zapamatuje data uzlu vloženého do stromu přehledu nebo stavby.</summary>
        public static void VlozDetail(object data)
        {
            detaily.Add(data);
        }

        /// <summary>
        /// Načte subdodávky, křivky a čerpání vybraného objektu (zobrazení stavby), vybrané varianty, nebo útvaru
        /// (bez varianty). Když se načíst nepodaří, zůstane dsKrivky prázdné (null).
        /// </summary>
        public static void NactiDataProDetail()
        {
            dsSubdodavky = dsKrivky = dsCerpani = null;
            if (selectedStavba == null)
                return;

            try
            {
                if (typZobrazeni == TypZobrazeni.Stavba && selectedObjekt != null)
                {
                    dsSubdodavky = modulVyrobniPlanI.VratDataProSubdodavky(selectedStavba.k_kv, selectedObjekt.kodRStrom, true);
                    dsKrivky = modulVyrobniPlanI.VratDataProKVP(selectedObjekt.kodRStrom, true, false);
                    dsCerpani = modulVyrobniPlanI.VratCerpani(selectedObjekt.kodRStrom);
                }
                else if (selectedStavba.kodRStrom > 0)
                {
                    dsSubdodavky = modulVyrobniPlanI.VratDataProSubdodavky(selectedStavba.k_kv, selectedStavba.kodRStrom, true);
                    dsKrivky = modulVyrobniPlanI.VratDataProKVP(selectedStavba.kodRStrom, true, false);
                    dsCerpani = modulVyrobniPlanI.VratCerpani(selectedStavba.kodRStrom);
                }
                else
                {
                    dsSubdodavky = modulVyrobniPlanI.VratDataProSubdodavky(selectedStavba.kodVarianty, DBNull.Value, DBNull.Value, DBNull.Value, true);
                    dsKrivky = modulVyrobniPlanI.VratDataProKVP(DBNull.Value, selectedStavba.kodVarianty, false);
                }
            }
            catch (Exception)
            {
                dsKrivky = null;
            }
            dsSubdodavkyVse = dsSubdodavky;
            dsKrivkyVse = dsKrivky;
        }

        /// <summary>Omezí načtená data detailu (křivky, harmonogram subdodávek) na řádky roku rok; načtená data zůstávají celá.</summary>
        public static void UpravDataProDetail(int rok)
        {
            dsKrivky = DataRoku(dsKrivkyVse, rok);
            dsSubdodavky = DataRoku(dsSubdodavkyVse, rok);
        }

        private static DataSet DataRoku(DataSet ds, int rok)
        {
            if (ds == null)
                return null;
            DataSet vysledek = ds.Copy();
            foreach (DataTable dt in vysledek.Tables)
            {
                if (!dt.Columns.Contains("rok"))
                    continue;
                foreach (DataRow dr in dt.Select(string.Format("rok <> {0}", rok)))
                    dr.Delete();
            }
            vysledek.AcceptChanges();
            return vysledek;
        }

        /// <summary>
        /// Editor křivky řádku detailu: křivka varianty (přehled) nebo objektu (stavba); celkem je finanční křivka,
        /// vlastní výkony druhá křivka, řádek dodavatele křivka subdodavatele.
        /// </summary>
        public static IEditorKVP VratIEditorKVP(NodeDataSubd nodeData)
        {
            bool proVariantu = typZobrazeni == TypZobrazeni.Prehled;
            typUzluSubd typUzlu;
            switch (nodeData.typUzluDetail)
            {
                case Typ_Uzlu_Detail.Celkem:
                    typUzlu = typUzluSubd.FINANCNI_KRIVKA;
                    break;
                case Typ_Uzlu_Detail.InterniSubd:
                case Typ_Uzlu_Detail.ExterniSubd:
                    typUzlu = typUzluSubd.SUBDODAVATEL;
                    break;
                default:
                    typUzlu = typUzluSubd.VV;
                    break;
            }
            return modulVyrobniPlanI.VratEditorKVP(proVariantu ? TypCeny_Varianta.CENA_VARIANTY : TypCeny_Varianta.Objektova, typUzlu,
                proVariantu ? selectedStavba.kodVarianty : selectedObjekt.kodObjektu, nodeData.k_dodavatel, nodeData.k_typ_pkv);
        }

        /// <summary>Dodatky vybraného objektu a jejich rozpis (tabulka "dodatky").</summary>
        public static DataSet NactiDodatky()
        {
            return modulVyrobniPlanI.DataProDodatky(selectedObjekt.kodObjektu, selectedObjekt.kodRStrom);
        }

        public static void UlozRozpis(DataSet ds)
        {
            modulVyrobniPlanI.UlozRozpisDod(ds);
        }

        /// <summary>Po změně rozpisu dodatků přepočte křivky vybraného objektu.</summary>
        public static void AktualizujDodatky()
        {
            modulVyrobniPlanI.AktualizujData(selectedObjekt.kodRStrom, -1, 1);
        }

        /// <summary>Nerozepsané dodatky objektů vybrané stavby (k_etapa).</summary>
        public static DataSet KontrolaNerozDodatku()
        {
            return modulVyrobniPlanI.VratNerozpisaneDodatkyNaStavbe(selectedStavba.kodRStrom);
        }

        public static DataSet VratData_KontrolaDat()
        {
            return modulVyrobniPlanI.VratData_KontrolaDat();
        }

        public static void UlozZmeny_KontrolaDat(DataSet ds)
        {
            modulVyrobniPlanI.UlozZmeny_kontrolaDat(ds);
        }

        #endregion
    }
}
