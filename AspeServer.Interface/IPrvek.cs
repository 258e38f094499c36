#region Using Directives
using System;
using System.Collections;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeServer;
using AspeShared;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;

#endregion

namespace AspeServer.Interface
{
    /// <summary>
    /// Definuje metody tridy implementujici remote objekt "PolozkaKalkulace"
    /// </summary>
    public interface IPolozkaKalkulace : IPrvek
    {
        /// <summary>
        /// Returns the calculation items as a whole DataSet rather than as child objects through an
        /// iterator.
        /// </summary>
        DataSet SeznamPolozekKalkulace();
        /// <summary>
        /// Read-only count of successors. IRstrom has a separate PocetNasledniku(TYP_UZLU) method
        /// that counts only one node type.
        /// </summary>
        int PocetNasledniku { get; }
    }

    /// <summary>
    /// Definuje mety tridy implementujici remote objekt "PolozkaRozpoctu"
    /// </summary>
    public interface IPolozkaRozpoctu : IRstrom, IPrvek
    {
        /// <summary>
        /// vrati mnozstvi podle urceneho typu
        /// </summary>
        /// <param name="typMnozstvi">udava co se vraci</param>
        /// <returns></returns>
        double VratMnozstviDleTypu(int typMnozstvi);
        /// <summary>
        /// Read-only here. The price type of an item is not set through this interface.
        /// </summary>
        TypCeny_PR TypCeny {
            get;
        }
        /// <summary>
        /// Typed as object, so callers must cast or test the value before using it as a number.
        /// </summary>
        object k_etapa {
            get;
        }
        int ZalozenaDodatkem {
            get;
        }

        /// <summary>
        /// Both tree codes are passed explicitly, so the default can be resolved for a position
        /// other than the item's own.
        /// </summary>
        object VratDefaultDZ(int kod_r_strom, int k_predch_r_strom);
        DataSet VytvorNovouPolozku(DataSet ds);
        bool UpdateVlastnosti(DataSet ds);
        /// <summary>
        /// When onlyBaseTab is true, only the base table is filled. The two codes identify the tree
        /// position the new item will be placed under.
        /// </summary>
        DataSet DefaultNoveUdaje(bool onlyBaseTab, int kod_r_strom, int k_predch_r_strom);
        DataTable VratCenyVRekapitulacich();
        DataSet VratVlastnostiProUdaje();
        DataSet VratVlastnostiSkalkulovanePolozky();
        /// <summary>
        /// The DataSet is passed by ref, so the implementation may replace the instance. Callers
        /// must keep using the variable they passed, not an earlier copy of the reference.
        /// </summary>
        void ProvedKalkulaciZUdajuPR(ref DataSet ds);
        DataSet VratVlastnostiProPrimouEditaciVGridu();
        bool UpdateVlastnostiProEditaciVGridu(DataSet ds);
        /// <summary>
        /// Both out flags are always assigned on return, as C# requires. Callers read them to learn
        /// whether a new building part had to be created during the call.
        /// </summary>
        DataSet VytvorNovouPolozkuSeSD(DataSet ds, int kod_r_stromP, int k_predch_r_stromP, out bool SDNoveZalozen, out bool k_typ_sr_je_eq);
        DataTable Vrat_r_kv_hodnoty();
        object[] VratDefaultNoveUdajePolozkyRozpadu();
        int KodIkonyPodleKVTypu(int k_typ_pkv);
        /// <summary>
        /// The DataSet is passed by ref, as in ProvedKalkulaciZUdajuPR. Quantity, unit price and
        /// rate are decimal so the share split carries no binary rounding.
        /// </summary>
        int PrepoctiAUlozPodilySubd(ref DataSet ds, decimal mnozstvi, decimal joc, decimal kurz);
        /// <summary>
        /// Metoda na automatickou zmenu odbytove ceny na komplet prave prebiranych nakladu PR
        /// v pripade kdy je polozka editovana ve IXGridu
        /// </summary>
        /// <param name="joc"></param>
        /// <param name="mnozstvi"></param>
        /// <returns>joc rouzdil (novaJOC - puvodniJOC), pouze se dopocte</returns>
        decimal ZmenOdbytovouCenuPRNaklad(decimal joc, decimal mnozstvi);
        /// <summary>
        /// Unlike the neighbouring methods, this one returns nothing. Any effect of the change
        /// shows up only in stored data.
        /// </summary>
        void ZmenNaklCenuPRNakladHZ(decimal jnc_kc, decimal mnozstvix, int typ);
        /// <summary>
        /// The group number selects which cost set the new price applies to. The decimal result is
        /// the value the caller uses next.
        /// </summary>
        decimal ZmenNaklCenuVPCHZ(decimal jnc_kc, decimal mnozstvi, int Skupina);
        decimal ZmenNaklCenuPRNaklad(decimal jnc_kc, decimal mnozstvi);
        decimal ZmenNaklCenuVPC(decimal jnc_kc, decimal mnozstvi);
        #region C#232 vypocty pro ekviv dotazy

         /// <summary>
         /// All three tables are out parameters, so each is assigned on every normal return.
         /// JOC_fix is an object so it can carry either a number or nothing.
         /// </summary>
         void PosliDataPolozkyKPrepoctu(out DataTable dtVysl, out DataTable vysledkyRekapitulace, out DataTable dtVyslJCAgrPol,
                   DataSet dsMain, int iKodVarianty, IPrvek Iparent, object JOC_fix);
        /// <summary>
        /// This is a reduced variant of the method above that returns only two tables and has no
        /// fixed-price input.
        /// </summary>
        void PosliDataPolozkyKPrepoctu_PC(out DataTable dtVysl,out DataTable CenyRekapitulace,DataSet dsMain, int iKodVarianty, IPrvek Iparent);

        /// <summary>
        /// Both weights and the calculation table come back as out values. Nothing in dsMain is
        /// reported as changed.
        /// </summary>
        void PosliDataPolozkyKPrepoctuHmotnosti(out decimal hm1, out decimal hm2, DataSet dsMain, out DataTable dt_Kalk);
        #endregion
        /// <summary>
        /// The result is an object so it can hold either a found value or null. Callers must test
        /// it before casting.
        /// </summary>
        object ProvedKontroluMJnaShodnychPolozkachStavby(int kod, string znacka, string varianta, int k_mj);
        object ProvedKontroluDuplicitNaPolozkachStavby(int kod, string znacka, string varianta, int k_predch);
        /// <summary>
        /// This overload also filters by stage (k_etapa_rs), so duplicates in other stages are not
        /// reported by it.
        /// </summary>
        object ProvedKontroluDuplicitNaPolozkachStavby(int kod, string znacka, string varianta, int k_predch, int k_etapa_rs);
        /// <summary>
        /// The results are written into datasetKV. The calculation object and the calculation mode
        /// are supplied by the caller.
        /// </summary>
        void KV_VlozAktHodnotyPolozkyDoDatasetu(VypocetniDataset_KV datasetKV, CVypocet_KVSR tridaVypocet, ZpusobVypoctu zpusobVyp);
        DataSet VratPrislusneUdajeDZ(int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU);
        /// <summary>
        /// dest_ds is ref and vynut_zmenu_typu is out. The flag tells the caller that the item type
        /// must be switched after taking over the data.
        /// </summary>
        string PrevezmiPrislusneUdajeZDZ(ref DataSet dest_ds, int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU,
                   bool _vzitRozpad, bool _vzitCeny, bool _vzitUdaje, bool DotahnoutVykon, out bool vynut_zmenu_typu);
        DataSet VratDataOPKV(int k_typ_pkv);
        /// <summary>
        /// This overload adds a pairing table for the calculation item types (ParovaniPKV) and a
        /// switch to read from the archive.
        /// </summary>
        string PrevezmiPrislusneUdajeZDZ(ref DataSet dest_ds, int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU,
                   bool _vzitRozpad, bool _vzitCeny, bool _vzitUdaje, bool DotahnoutVykon, out bool vynut_zmenu_typu, Hashtable ParovaniPKV, bool zArchivu);
        /// <summary>
        /// This overload replaces the four take-over booleans with the two enums, so the
        /// calculation and fixed-price choices use the same values as IPreCenovac.
        /// </summary>
        string PrevezmiPrislusneUdajeZDZ(ref DataSet dest_ds, int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU,
                   Common_enum.Prebirani_S_Kalkulacemi prebirani_s_kalkulacemi,
                   Common_enum.Prebirani_Polozek_SFixCenou prebirani_Polozek_SFixCenou,
                   bool u_pr_bez_dotahnout, bool DotahnoutFIXzDZ, bool zArchivu, bool DotahnoutVykon, out bool vynut_zmenu_typu);
        /// <summary>
        /// The result is either an existing building part or a newly created one. SDNoveZalozen
        /// tells which, so the caller can refresh its tree.
        /// </summary>
        IStavebniDil VratNeboZalozNovyPrislusnyStavDil(int k_predch, int k_predch_r_stromP, string r_stav_dily_znacka, out bool SDNoveZalozen, out bool k_typ_sr_je_eq);
        string ZjistiUdajePRvDZ(string znackavDZ, string DZ, TYP_UZLU tu);
        void PridejPomocnaDataTabulkyRozpad(DataTable dt, bool joined_columns);
        /// <summary>
        /// The array of excluded calculation codes applies only when calculations are copied. The
        /// first array lists the target items.
        /// </summary>
        void KopirujPR_DoJinychPolozekR(int[] poleKoduCilovychPR, bool boolKopirovatAll, bool boolKopirovatRozpad, bool boolPrevzitTypCeny,
                   bool boolKopirovatSubdodRezim, bool boolSloucitKalkRozpad, int[] kodyNeprenasenychKalk);
        /// <summary>
        /// The new day count is decimal, so fractional days are accepted.
        /// </summary>
        void AktualizujDleZmenyDennihoVykonu(decimal NovyPocetDnu);
        bool JePRsUzavrenymDodatkem(int k_dodatek);
        DataTable VratMozneTypyMnozstvi();
        bool JeNadrazenaPolSeSouctemMnozstvi(int kodRStrom, int kodRStromPredchudce, int kodPolozky);
        bool JeNadrazenaPolBezSouctuMnozstvi(int kodRStrom, int kodRStromPredchudce, int kodPolozky);
        void AktualizaceDodNadpolozky(int kodRStrom, int kodRStromPredchudce, bool vyberTypSkupina);
        void SmazDodatkyPolozky(int kodPol);
        void VratVypocetniDTProOdpady(ref DataTable dt);
        void PrepocetMnozstviPoZmeneVykonuVKalkulacich();
        void ZmenaPolohyVeStromu(int kod_stary, int kod_predch_stary, int kod_predch_novy);
        /// <summary>
        /// This overload returns the sums of the dependent items for the new group.
        /// </summary>
        void PrepocetNavazujicichSlovensko(TYP_Skupiny_PR_SK nova_skupina, out decimal SoucetOC, out decimal SoucetOC_mena, out decimal SoucetMnozstvi);
        /// <summary>
        /// This overload also returns the cost sum, SoucetNC.
        /// </summary>
        void PrepocetNavazujicichSlovensko(TYP_Skupiny_PR_SK nova_skupina, out decimal SoucetOC, out decimal SoucetOC_mena, out decimal SoucetMnozstvi, out decimal SoucetNC);
        /// <summary>
        /// This overload only recalculates and returns no sums.
        /// </summary>
        void PrepocetNavazujicichSlovensko();        
        /// <summary>
        /// The result is an untyped object array, so callers must know its element order.
        /// </summary>
        object[] PrepocetMnozstviNadrazene(int KodRStromPodp, int KodPredchudceRStromPodp);
        void ProvedAutomatickePrecislovani(int aKodRStrom, int aKodPredchudceRStrom);
        /// <summary>
        /// The Hashtable is passed by ref and may be replaced. The caller's table receives whatever
        /// the implementation leaves in it.
        /// </summary>
        void ZmenaPorCislaVSynchroGridu(int pc_stare, int pc_nove, ref Hashtable ht);
        /// <summary>
        /// Read-only access to the Iza3dovac attached to this item.
        /// </summary>
        Iza3dovac VratZa3dovac {
            get;
        }
        string VratPopisPredchudceObjekty();
        DataSet VratDSNaslednikuEtHgm(DateTime Od, DateTime Do);
        int VratPocetPolozekDodatku();
        DataTable VratDataProRozpad();
        /// <summary>
        /// Metoda zkontroluje na nelinearni rozpocet a potom zkontroluje datumy. Vyveden volajici obrazovku.
        /// </summary>
        DataSet ZkontrolujDatumyVuciNelinRozpoc(ref DateTime zah, ref DateTime dok);
        /// <summary>
        /// This overload has the same ref contract but returns no DataSet.
        /// </summary>
        void ZkontrolujDatumy(ref DateTime zah, ref DateTime dok);
        DataSet VratNelinRozpoc();
        /// <summary>
        /// Protoze bylo treba pri vypoctu celkove ceny u interni slovensko kde se nepocita s celou soucty jako
        /// prubezna editace. Tak je treba dopocitat cenu nelin.rozpoctu a VO.
        /// </summary>
        decimal VratCelkCenuNelinRozpoc();
        /// <summary>
        /// metoda vrati vysledek ds z RP podle typ_uzlu(RP,CP,MK) jejichz zacatek nadrzeneho je stejny urovni jako polozka s kodem RP
        /// </summary>        
        /// <param name="typ_uzlu"></param>
        /// <param name="kod_rstrom"></param>
        /// <returns></returns>
        DataSet VratRstromSpecParent(TYP_UZLU typ_uzlu, int kod_rstrom);
        /// <summary>
        /// kod_Vety identifies the record whose supplement items are returned.
        /// </summary>
        DataSet VratPolozkyDodatku(int kod_Vety);
    }
    /// <summary>
    /// Unlike the other item interfaces, this one does not inherit IPrvek. It declares its own
    /// KodVety and VratVlastnosti.
    /// </summary>
    public interface IPolozkaZP
    {
        int KodVety { get; }
        string VratPopisUzlu();
        bool SaveUdaje(DataSet _dsUdaje);
        /// <summary>
        /// The stamp is returned as raw bytes and is compared or stored as given.
        /// </summary>
        byte[] VratRazitko();
        /// <summary>
        /// dodavatel and k_typ_pkv are typed as object so either may be absent.
        /// </summary>
        int VratKodPolozkyZP(int k_polozky, int k_zjist_protokolu, object dodavatel, object k_typ_pkv);
        DataSet VratVlastnosti(string[] pole);
        DataSet VratVlastnosti();
        /// <summary>
        /// The result is a DataSet with the added columns. Callers should use it in place of the
        /// one they passed in.
        /// </summary>
        DataSet PridejDalsiSloupce_dsSubd(DataSet ds);
        /// <summary>
        /// Udela seek a query pro datovy rozsah z C502_Polozka_ZP_SUBD_Cerpani_dodatku
        /// </summary>
        DataSet VratUdajeProPolozkuZPCerpaniDodatku(int k_polozky, int kod_ZP, int kod_dodatku);
    }
    /// <summary>
    /// Definuje interface tridy implementujici precenovac
    /// </summary>
    public interface IPreCenovac
    {
        /// <summary>
        /// Metoda provede precenění položek na základě dz.
        /// </summary>
        void PrecenUdajePodleDZ(IPrvek Start_IPrvek,
                                TYP_UZLU typPolozek,
                                ArrayList kodyPolozek,
                                int zvolenaDZ, int kodCU,
                                Common_enum.Prebirani_S_Kalkulacemi prebirani_s_kalkulacemi,
                                Common_enum.Prebirani_Polozek_SFixCenou prebirani_Polozek_SFixCenou,
                                bool u_pr_bez_dotahnout,
                                bool DotahnoutFIXzDZ,
                                bool RozliseniNavaznosti,
                                bool RozliseniMJ,
                                bool pouzivatArchiv,
                                bool DotahnoutVykon, out string log);

        /// <summary>
        /// Metoda provede aktualizaci potřeb projektu na základě dz.
        /// </summary>
        DataSet PrecenPotrebyPodleDZ(IPrvek Start_IPrvek,
                                     TYP_UZLU typPolozek,
                                     ArrayList kodyPolozek,
                                     int zvolenaDZ,
                                     int kodCU,
            ArrayList vybrane_pkv,
            bool RozliseniDodavatele,
            bool OcenitAgregace,
            bool OcenitPotreby,
            bool OcenitPotrebyAgregaci,
            bool DotahnoutVykon);

        #region preceneni
        /// <summary>
        /// Starsi metoda na dotahnutí ceny z rozhodujici varianty do zakazky - neumi pouzit variantu do SD
        /// </summary>
        void PrecenUdajePodleStavby(IPrvek Start_IPrvek,
                                    TYP_UZLU typPolozek,
                                    ArrayList kodyPolozek,
                                    int kodVarianty, int kodObjektu,
                                    int kodStavDilu,
                                    byte vicePolozek,
                                    bool dotahnoutPKV,
                                    bool dotahnoutSubdRez,
                                    Common_enum.Prebirani_S_Kalkulacemi prebirani_s_kalkulacemi,
                                    Common_enum.Prebirani_Polozek_SFixCenou prebirani_Polozek_SFixCenou,
                                    bool u_pr_bez_dotahnout,
                                    bool PodleOS,
                                    bool pouzivatArchiv,
                                    bool DotahnoutVykon,
                                    bool poznamkaKakl, out string log);
        /// <summary>
        /// Metoda provede aktualizaci cen polozek analogii prechodu 97
        /// </summary>
        void PrecenUdajeAUER(IPrvek Start_IPrvek,
                               TYP_UZLU typPolozek,
                               ArrayList kodyPolozek,
                               DataSet dsPO,
                               byte vicePolozek,
                               bool ZohlednitVariantu,
                                 Common_enum.Prebirani_Polozek_SFixCenou
                                       prebirani_Polozek_SFixCenou, DataSet dsZExcel, out string log);

        /// <summary>
        /// Metoda vrati aktualni zpravu.
        /// </summary>
        string State {
            // The current message is read by polling while the repricing runs.
            get;
        }
        /// <summary>
        /// Metoda vrati true pokud je transakce uspesne ukoncena.
        /// </summary>
        bool Done {
            // This becomes true only when the transaction has finished successfully.
            get;
        }
        /// <summary>
        /// Metoda vrati uplynuly cas v procentech.
        /// </summary>
        byte Percent {
            // The value is a byte, so the useful range is 0 to 100 out of the 0 to 255 the type
            // allows.
            get;
        }
        /// <summary>
        /// Volani true prerusi probihajici precen.
        /// </summary>
        bool Interupt {
            // This property is write-only. A caller can request a stop but cannot read back
            // whether one was requested.
            set;
        }
        #endregion
        /// <summary>
        /// Read-only counter of priced items.
        /// </summary>
        int StavbaCounterOcPR {
            get;
        }
        /// <summary>
        /// Returns the single current row. StavbaVratRowsPolozky returns the full list.
        /// </summary>
        DataTable StavbaVratRowPolozka();
        DataTable StavbaVratRowsPolozky();
        /// <summary>
        /// This is readable and writable. The caller clears it after making a choice, so the run
        /// can continue.
        /// </summary>
        bool StavbaCekaSeNaVyber {
            get;
            set;
        }
        /// <summary>
        /// This property is write-only. It is the caller's way of passing back the chosen index.
        /// </summary>
        int StavbaIndexPolozky {
            set;
        }
    }
    /// <summary>
    /// Definuje metody tridy implementujici interface tridy prevadec.
    /// </summary>
    public interface IPrevadecVariantyNaProvadenou
    {
        /// <summary>
        /// This uses the same polling contract as IPreCenovac: read State, Done and Percent, and
        /// write Interupt.
        /// </summary>
        string State {
            get;
        }
        bool Done {
            get;
        }
        byte Percent {
            get;
        }
        /// <summary>
        /// This property is write-only.
        /// </summary>
        bool Interupt {
            set;
        }

        /// <summary>
        /// The log is an out parameter and is always assigned. k_var_pro_zalohu names the variant
        /// used as the backup.
        /// </summary>
        int KopieVarianty(IVarianta var, out string log, int k_var_pro_zalohu);
        /// <summary>
        /// Three codes are given here: the contract, the revenue variant and the cost variant.
        /// </summary>
        void ZapisVynosANaklVariantu(int k_zak, int k_vynos_var, int k_nakl_var);
        void NastavVariantuJakoRealizovanou(int k_var);

    }

    /// <summary>
    /// Definuje mety tridy implementujici remote objekt "Prvek"
    /// </summary>
    public interface IPrvek
    {
        /// <summary>
        /// Read-only node type. Callers branch on it before casting to a more specific interface.
        /// </summary>
        TYP_UZLU TypPrvku {
            get;
        }
        DataSet VratVlastnosti(params string[] pole);
        /// <summary>
        /// This overload takes the requested fields as a DataSet instead of a string array.
        /// </summary>
        DataSet VratVlastnosti(DataSet pole);
        void UlozVlastnosti(DataSet hodnoty);
        /// <summary>
        /// No return value, so failure can only be signalled by an exception.
        /// </summary>
        void SmazPrvek();
        IPrvek Parent {
            get;
        }
        IIterator CreateChildIterator();
        /// <summary>
        /// This iterator yields only children of the given type. The overload without arguments
        /// yields all of them.
        /// </summary>
        IIterator CreateChildIterator(TYP_UZLU typ_prvku);
        /// <summary>
        /// Lists the node types that may be placed under this element.
        /// </summary>
        TYP_UZLU[] MozneTypyNasledniku {
            get;
        }
    }

    /// <summary>
    /// Definuje metody tridy implementujici remote objekt reprezentujici harmonogram a berouci u sabe
    /// jako objekty prvniho radu pouze "StavbaGrid" nebo "Prikaz_na_zmeny"
    /// </summary>
    [ModifyAttribute("XY", "15.3.2005", TypUpravy.Zmena, Popis = "")]
    public interface IPrvekHarmonogram
    {
        /// <summary>
        /// The current start date.
        /// </summary>
        DateTime Zahajeni {
            get;
        }
        DateTime Dokonceni {
            get;
        }

        /// <summary>
        /// The backup start and end dates are exposed separately from the current ones. Callers can
        /// compare the two pairs.
        /// </summary>
        DateTime ZahajeniZaloha {
            get;
        }
        DateTime DokonceniZaloha {
            get;
        }

        /// <summary>
        /// Parent in the schedule hierarchy. This is separate from IPrvek.Parent.
        /// </summary>
        IPrvekHarmonogram ParentPH {
            get;
        }
        /// <summary>
        /// An untyped ArrayList, so every element must be cast.
        /// </summary>
        ArrayList ChildrenPH {
            get;
        }
        /// <summary>
        /// The calendar used for date calculations.
        /// </summary>
        Kalendar Kalendar {
            get;
        }

        /// <summary>
        /// Funkce se vyuziva k vraceni datumu zahajeni da dokonceni z nadrazeneho objektu.
        /// Pokud je existuje Stavba vrati datum zahajeni stavby.
        /// Pokud je nadrazeny objekt Prikaz_na_zmeny vraci datum zahajeni da dokonceni Prikazu_na_zmeny
        /// </summary>
        /// <param name="zahajeni"></param>
        /// <param name="dokonceni"></param>
        void VratDatumyNadrizeneho(out DateTime zahajeni, out DateTime dokonceni);
        /// <summary>
        /// The three flags choose whether the current element and its successors are corrected, and
        /// whether first-level objects keep their dates.
        /// </summary>
        void OpravVsechnyDatumy(bool vcertne_aktualniho, bool oprav_nasledniky, bool ponechDatumyObjektuPrvniUrovne);
        void OpravVsechnyDatumy(bool ponechDatumyObjektuPrvniUrovne);
        void OpravVsechnyDatumyPriPrevodu();
        /// <summary>
        /// This overload also chooses whether the KV calculation is run again.
        /// </summary>
        void OpravVsechnyDatumyPriPrevodu(bool prepocetKVSR);
        void PrekontrolujAOpravDatumy();
        /// <summary>
        /// The dates are ref and may come back changed. The ArrayList lists what was affected.
        /// </summary>
        ArrayList NastavDatumy(ref DateTime zah, ref DateTime dok);
        /// <summary>
        /// This overload can skip the items when bezPolozek is true.
        /// </summary>
        ArrayList NastavDatumy(ref DateTime zah, ref DateTime dok, bool bezPolozek);
        /// <summary>
        /// This works like NastavDatumy but acts on the interruption with the given code.
        /// </summary>
        ArrayList NastavDatumyPreruseni(ref DateTime zah, ref DateTime dok, int kodPreruseni);
        /// <summary>
        /// The shift is a whole number of days. The returned list holds what moved.
        /// </summary>
        ArrayList PosunObecnyObjektSeZachStruktury(int dnu);
        void ZkontrolujDatumy(ref DateTime zah, ref DateTime dok);
        /// <summary>
        /// The akce parameter tells the check which kind of date change is being made.
        /// </summary>
        void ZkontrolujDatumy(ref DateTime zah, ref DateTime dok, ZMENY_DATUMU akce);
        /// <summary>
        /// This overload returns a bool and takes the element that moves along with the change.
        /// </summary>
        bool ZkontrolujDatumy(ref DateTime zah, ref DateTime dok, IPrvekHarmonogram pohneSe);
        DataSet KontrolaRozpisVsPreruseni();
        DataSet ZkontrolujDatumyVuciNelinRozpoc(ref DateTime zah, ref DateTime dok);
        DataSet VratDefaultniPopisku();
        void UlozPopisku(DataSet ds);
        void SmazPopisku(int kod);
        void PresunPopisku(int kod, DateTime datum);
        DataSet VratDefaultniMilnik();
        /// <summary>
        /// The milestone is supplied as a DataSet. The matching default is from
        /// VratDefaultniMilnik.
        /// </summary>
        void UlozMilnik(DataSet ds);
        void SmazMilnik(int kod);
        /// <summary>
        /// Metoda presune milnik na zadany datum,
        /// jeste posune cely harmonogram o (zda tam je) 
        /// </summary>
        ArrayList PresunMilnik(int kod, DateTime datum);
        /// <summary>
        /// Has the same signature as PresunMilnik.
        /// </summary>
        ArrayList PresunMilnik2(int kod, DateTime datum);
        DataSet VratDefaultniPreruseni();
        /// <summary>
        /// The interruption is supplied as a DataSet. The matching default is from
        /// VratDefaultniPreruseni.
        /// </summary>
        void UlozPreruseni(   DataSet ds);
        void SmazPreruseni(int kod);
        DataSet VratSouvisejiciVazby(int typ);
        DataSet VratDataProZobrazeni();
        int VratTypZakazky();
        /// <summary>
        /// vrati true jestlize fornen. projekt sleduje HGM v Mene
        /// </summary>
        bool VratSledovanioHGMVMene();
        bool VratHgmJakoObalKrovka();
        /// <summary>
        /// Both ends of the critical path are returned through out parameters.
        /// </summary>
        void VratKritickouCestu(out DateTime zahK, out DateTime dokK);

        void NastavKritickouCestu();

        void NastavObalovouKrivku();
        /// <summary>
        /// When nacti_data is true, the data are loaded before the recalculation.
        /// </summary>
        void PrepoctiNutneDatumy(bool nacti_data);

        /// <summary>
        /// vrati mku od rout umista se prave na routy kde se berou ceny, nutne pro vypocet mistnich navaznosti
        /// </summary>
        decimal VratCenyObjektVar();

    }

    #region Rozhrani rstrom
    /// <summary>
    /// This is the tree contract shared by budget items and building parts.
    /// </summary>
    public interface IRstrom : IPrvek
    {
        /// <summary>
        /// metoda vrati mozne typy naslednika
        /// </summary>
        /// <param name="kodRStromu">zde nepotreba ma to tu byt :)</param>
        /// <returns></returns>
        TYP_UZLU[] VratMozneTypyNasledniku(int kodRStromu);
        /// <summary>
        /// metoda vrati pouzity typ naslednika
        /// </summary>
        /// <param name="kodRStromu">zde nepotreba ma to tu byt :)</param>
        /// <returns></returns>
        TYP_UZLU VratPouzityTypPrvnihoNaslednika(int kodRStromu);
        /// <summary>
        /// metoda vrati pocet naslednika se specifickym typem
        /// </summary>
        /// <param name="typ_uzlu"></param>
        /// <returns></returns>
        int PocetNasledniku(TYP_UZLU typ_uzlu);
        int KodVety {
            get; 
        }
        int KodRStrom {
            get; 
        }
        int KodPredchudceRStrom {
            get;
        }
        DataSet VratDSNasledniku();
        /// <summary>
        /// Metodu pouzivat s opatrnosti nelze zanedbat souvislost s Clone metodou !!
        /// </summary>        
        DataSet VratDSNasledniku(TYP_UZLU typ);
        DataSet VratDSEtapNasledniku();
        string VratPopisUzlu();
        /// <summary>
        /// vrati ds rstromu patricnych k dodatku zadaneho kharku        
        /// </summary>
        /// <param name="kDodatku">muze byt null  - pak najde i aktualni i jejich zmeny</param>
        /// <returns>7.12 - uprava i na typ Zarazeni - 'k'</returns>
        DataSet VratPolozkyDSProStromDodatku(int krstrom, int? kDodatku);

        /// <summary>
        /// The table and field names are passed as strings, so a misspelling surfaces only at run
        /// time.
        /// </summary>
        object VratHodnotuZJineTabulky (int kod2, string nazev_tabulky2, string poleVTab2);        

        /// <summary>
        /// The field is named by a string and the result is an untyped object.
        /// </summary>
        object VratVlastnost(string poleTab);

        DataTable KompletSouctyRstrom();
        DataTable SoucetCenRstrom();
        
        /// <summary>
        /// Metoda pro vypocet skupiny cen a soucasne z kv na zakazce vypocte cerpani.
        /// </summary>
        /// <param name="data">vyzzadovana pole</param>
        /// <param name="pocitatCerpani">true - pokud mam vypocet udelat</param>
        /// <returns></returns>
        DataTable VypocetCenProSynchroGrid(DataTable data, bool pocitatCerpani);
        /// <summary>
        /// The kody and typy lists are untyped. The result is a DataSet, and the vystupni set is
        /// passed in as well.
        /// </summary>
        DataSet DataProSynchroCerpani(ArrayList kody, ArrayList typy, int kodPrvniZP, int kodVar, DataSet vystupni);

        /// <summary>
        /// Metoda prakticky pouze tenke rozhrani k metode smazat prvek.
        /// </summary>
        /// <param name="JenPodrizene"></param>
        void SmazPrvek(bool JenPodrizene);
        /// <summary>
        /// specialni metoda, ktera overi, zda se muze prizvek smazat, pokud ne prasne
        /// </summary>
        bool PreTestSmazPrvek();
        /// <summary>
        /// metoda kontroluje od aktualni pozice dolu dokud nenajde nalezny typ
        /// </summary>
        IPrvek ParentSpecif(TYP_UZLU tu, int kod_r_strom, int k_predch_r_strom);
    }
    #endregion

    /// <summary>
    /// Definuje mety tridy implementujici remote objekt "Security"
    /// </summary>
    public interface ISecurity
    {
        /// <summary>
        /// An untyped Hashtable, so its keys and values must be cast.
        /// </summary>
        Hashtable SeznamSablonRoli {
            get;
        }
        DataSet SeznamRoli {
            get;
        }
        /// <summary>
        /// Returns the role codes for the user with the given code.
        /// </summary>
        int[] SeznamRoliUzivatele(int kod);
        int[] SeznamRoliSablony(int kod);
        string[] RoleAktualnihoUzivatele {
            get;
        }
        string JmenoPracovnika(int kod);

        /// <summary>
        /// Answers only whether the name can be used. Nothing is created.
        /// </summary>
        bool JeMozneZalozitAspeUzivatele(string jmeno);

        /// <summary>
        /// The name, password and stamp come back as out values.
        /// </summary>
        void VratPrihlasovaciUdajePracovnika(int k_pracovnik, out string jmeno, out string heslo, out byte [] razitko);
                
        void AktualizujRoleUzivatele(int k_uzivatel, int[] k_roli);
        void AktualizujRoleSablony(int k_sablona, int[] k_roli);
        /// <summary>
        /// The stamp is passed back together with the new login data.
        /// </summary>
        void AktualizujLoginUzivatele(int k_uzivatel, string login, string heslo, byte[] razitko);
        int ZalozLogin(int k_pracovnik, string login, string heslo);
        void SmazLogin(int k_pracovnik);
        /// <summary>
        /// The result depends on the two strings passed in.
        /// </summary>
        bool RoleAktualnihoUzivateleObsahuje(string co, string stringLocal);
                
        /// <summary>
        /// The result reports success as a bool. Callers must check it.
        /// </summary>
        bool MazaniDatabaze(string strServer, string strDBname);
        // Windows users
        Ixgrid GetWinUsersIXGrid();
        /// <summary>
        /// Returns the code of the new login.
        /// </summary>
        int AddWinUserLogin(string strName, int k_utvar);
        void GetWinUserLogin(int iKod, out string strName, out int k_utvar);
        void SetWinUserLogin(int iKod, string strName, int k_utvar);
        bool RemoveWinUserLogin(int iKod);
        /// <summary>
        /// Returns whether the login is present.
        /// </summary>
        bool ChceckWinUserLogin(string name);
        // Right templates
        Ixgrid GetRightTemplateIXGrid();
        int AddRightTemplate(string strName);
        string GetRightTemplateName(int iKod);
        void SetRightTemplateName(int iKod, string strName);
        bool RemoveRightTemplate(int iKod);
        // Firms
        bool ConnectionIsPosible(string strConnectionString);
        bool DirFileTest(string strDirTXT, string strServer);
        bool DoDBDirTest(string strDBpath, string strConnectionString);
        bool DbExistence(string strConnectionString, string db_name);
        bool IsDBServerLocalOrRemote(string strServer);
        System.Collections.Generic.List<string> GetSingleConnInfo();
        string ServerEnvironmentMachineName();
        System.IO.DirectoryInfo[] GetDirectoryInfo(string fullPath);
        /// <summary>
        /// typSouboru selects which kind of backup file is listed.
        /// </summary>
        System.Collections.Generic.List<string> GetBackupFileInfo(string fullPath, Int32 typSouboru);
        bool FileExist(string path);
        bool FileSQLExist(string conString, string path);
        ArrayList GetDrivesInfo();
        ArrayList GetSQLDirectories(string conString, string dirNode_FullPath);
        ArrayList GetSQLDrives(string conString);
        /// <summary>
        /// typSouboru has the same role here as in GetBackupFileInfo.
        /// </summary>
        ArrayList GetSQLBackupFiles(string conString, string dirNode_FullPath, int typSouboru);
        ArrayList GetSQLServers();
        
        Ixgrid GetFirmsIXGrid();
        /// <summary>
        /// Returns the new company code. CreateFirmDone is polled afterwards.
        /// </summary>
        int CreateFirm(string nazev, string popis, string server, string db_dir, bool win_overeni, string usr, string pwd);
        bool CreateFirmDone();
        /// <summary>
        /// The single input flag, mod, comes after all the out parameters. Every other value is
        /// returned. The number of backups and the backup frequency are bytes, so each is limited
        /// to 0 to 255.
        /// </summary>
        void GetFirmSettings(int kod, out string nazev, out string popis, out string server, out bool win_overeni, out string usr, out string pwd, out string version, out bool online, out bool zalohovat, out DateTime dalsi_zaloha, out string adresar, out byte pocet_zaloh, out byte frekvence_zaloh, bool mod);
        /// <summary>
        /// This mirrors GetFirmSettings field for field but has no mod flag.
        /// </summary>
        void SetFirmSettings(int kod, string nazev, string popis, string server, bool win_overeni, string usr, string pwd, string version, bool online, bool zalohovat, DateTime dalsi_zaloha, string adresar, byte pocet_zaloh, byte frekvence_zaloh);        
        string GetFirmConnectionString(int kod);
        /// <summary>
        /// UpdateFirmDone is polled after this call, in the same way as CreateFirmDone.
        /// </summary>
        void UpdateFirm(int iKod, string strBottomVersion);
        bool UpdateFirmDone();
        /// <summary>
        /// When bDropDatabase is true, the database is removed as well. The string array carries
        /// the messages.
        /// </summary>
        string[] DeleteFirm(int iKod, bool bDropDatabase);
        string BackupFirm();
        /// <summary>
        /// This overload names the company and marks whether the backup is manual.
        /// </summary>
        string BackupFirm(int kodFirmy, bool isManual);
        void RestoreFirm(string backupPath);
        /// <summary>
        /// This overload restores into the given company. The shorter overload takes only the path.
        /// </summary>
        void RestoreFirm(string backupPath, int kodFirmy);
        string GetDBVersion(int kodFirmy);
        void SetDBVersion(string version, int kodFirmy);
        DataSet GetBackups(int kodFirmy);
    }

    /// <summary>
    /// Definuje metody tridy implementujici remote objekt "SeleGrid"
    /// </summary>
    public interface ISeleGrid
    {
        /// <summary>
        /// Every overload has a row limit given by max_pocet_vracenych_vet, a user code, and filter
        /// and sort clauses passed as text.
        /// </summary>
        DataSet VratData(int kod_uzivatele, string hlavni_tabulka, string sloupec, VAZBA_TABULEK[] vazby, string podminka, string trideni, int max_pocet_vracenych_vet);
        DataSet VratData(int kod_uzivatele, string hlavni_tabulka, string sloupec, string alias, VAZBA_TABULEK[] vazby, string podminka, string trideni, int max_pocet_vracenych_vet);
        DataSet VratData(int kod_uzivatele, string hlavni_tabulka, string[] sloupec, VAZBA_TABULEK[] vazby, string podminka, string trideni, int max_pocet_vracenych_vet);
        /// <summary>
        /// Column names and aliases are given as two separate arrays.
        /// </summary>
        DataSet VratData(int kod_uzivatele, string hlavni_tabulka, string[] sloupec, string[] alias, VAZBA_TABULEK[] vazby, string podminka, string trideni, int max_pocet_vracenych_vet);
        /// <summary>
        /// This overload describes the columns with POLE_TABULKY structures instead of strings.
        /// </summary>
        DataSet VratData(int kod_uzivatele, string hlavni_tabulka, POLE_TABULKY[] pole, VAZBA_TABULEK[] vazby, string podminka, string trideni, int max_pocet_vracenych_vet);
    }

    /// <summary>
    /// Definuje metody tridy implementujici remote objekt nazvany "StavebniDil"
    /// </summary>
    public interface IStavebniDil : IRstrom, IPrvek
    {
        int PocetPolozekRozpoctu();
        int[] VratKodyPolozekRozpoctu();
        /// <summary>
        /// Returns a budget item object for the given code.
        /// </summary>
        IPolozkaRozpoctu VratPolozkuRozpoctu(int kod_stavebniho_dilu);
        bool UpdateVlastnosti(DataSet ds);
        /// <summary>
        /// Applies k_typ_sr to the given item.
        /// </summary>
        void ZmenPolozkyKL(IPolozkaRozpoctu ipr, int k_typ_sr);
        DataSet DefaultNoveUdaje(bool onlyBaseTab);
        DataSet VytvorNovouPolozku(DataSet ds);
        /// <summary>
        /// The extra k_predch fixes the predecessor under which the new building part is created.
        /// </summary>
        DataSet VytvorNovouPolozkuSDvZBV(DataSet ds, int k_predch);
        DataSet VratVlastnostiProUdaje(int kodVar);
        /// <summary>
        /// A decimal total for the building part.
        /// </summary>
        decimal CelkemVSD();
        DataSet VratPolozkyDS();
        Iza3dovac VratZa3dovac {
            get;
        }
        /// <summary>
        /// UpdateDatasetu pro editaci v 3dogridu a editace polozky v 3dogridu.
        /// </summary>
        /// <param name="ds">dataset</param>
        void UpdateKLNaPodrizenychPolozkach(DataSet ds);
    }

    /// <summary>
    /// Definuje mety tridy objektu implementujicich remote objekt typu "Tisk"
    /// </summary>
    public interface ITisk
    {
        /// <summary>
        /// The parameters are an untyped object array, so their order and types are fixed by each
        /// implementation.
        /// </summary>
        DataSet GenerujData(object[] param);
    }

    /// <summary>
    /// Definuje metody tridy implementujici interface nazvany TvoricDodVariant.
    /// V programove kodu tato interface slouzi pro tvorbu dodavatelskych variant.
    /// </summary>
    public interface ITvoricDodVariant
    {
        /// <summary>
        /// Metoda vraci popis aktualni zpravy
        /// </summary>
        string State {
            // Uses the same polling contract as IPreCenovac.
            get;
        }

        /// <summary>
        /// Metoda vrati true pokud je pozadovana operace uspesne ukoncena
        /// </summary>				
        bool Done {
            get;
        }

        /// <summary>
        /// Metoda vraci uplynuly cas v procentech
        /// </summary>				
        byte Percent {
            get;
        }

        /// <summary>
        /// Nastavite na true pokud chcete preruset provadenou operaci
        /// </summary>				
        bool Interupt {
            set;
        }

        /// <summary>
        /// Nastavi zda se pozaduje tvorba dodavatelskych variant.
        /// </summary>
        bool OC {
            // This property is write-only. It is set before ZalozDodavatelskeVarianty is called.
            set;
        }

        /// <summary>
        /// Nastavi zda se pozaduje tvorba variant jednotkovych cen
        /// </summary>
        bool JC {
            // This property is write-only, like OC.
            set;
        }

        /// <summary>
        /// Metoda zalozi dodavatelske a/nebo jednotkove varianty
        /// </summary>		
        /// <param name="dsSez">Dataset vysledku dotazu podle kterych jsou varianty tvoreny</param>
        /// <param name="bDod">typ varianty (true - dodavatelske, false - jednotkove)</param>		
        void ZalozDodavatelskeVarianty(DataSet dsSez, bool bDod, int kodVar, int kodVarRStrom);
    }

    /// <summary>
    /// This interface has no Interupt setter, so a running cost-variant creation cannot be stopped
    /// through this interface.
    /// </summary>
    public interface ITvoricNaklVariant
    {
        string State {
            get;
        }

        bool Done {
            get;
        }

        byte Percent {
            get;
        }
        #region C70.1 variantyrealizace
        /// <summary>
        /// The input DataSet and the target variant are both supplied by the caller.
        /// </summary>
        void VytvorNakladovuVar(DataSet dsNaklVar, IVarianta var);
        #endregion
    }

    /// <summary>
    /// Definuje mety tridy implementujici remote objekt "TypUtvaru"
    /// </summary>	
    public interface ITypUtvaru
    {
        int KodVety {
            get;
        }
        int KodIkony();

        /// <summary>
        /// Read-only level of the unit type.
        /// </summary>
        int iUroven {
            get;
        }


        string VratNazev();
    }

    /// <summary>
    /// Definuje mety tridy implementujici remote objekt "Utvar"
    /// </summary>
    public interface IUtvar : IPrvek
    {
        int KodVety {
            get;
        }
        /// <summary>
        /// Returns a string array for the given unit code.
        /// </summary>
        string[] znackaNazevUtvaru(int kodUtv);
        int PocetVsechPodUtvaru();
        int[] VratKodyVsechPodUtvaru();
        IUtvar[] VratVsechnyPodUtvary();
        IZakazka[] VratVsechnyZakazky();
        int PocetZakazek();
        int[] VratKodyZakazek();
        string VratPopisDoStromu();
        int VratUroven();
        string VratNazevUrovne();
        /// <summary>
        /// The result reports success as a bool.
        /// </summary>
        bool Delete();

        /// <summary>
        /// MultiData is passed by ref and may be replaced by the implementation.
        /// </summary>
        IZakazka NovaZakazka(DataSet _dsUdajeZakazka, DataSet _dsUdajeVarianta, ref AspeShared.CSaveMultiPriprava MultiData);
        IZakazka NovaZakazka(DataSet _dsUdajeZakazka, DataSet _dsUdajeVarianta);

        /// <summary>
        /// All three rights are read-only and apply to the current user.
        /// </summary>
        bool PravoAktualnihoUzivaka_Zapis {
            get;
        }
        bool PravoAktualnihoUzivaka_Cteni {
            get;
        }
        bool PravoAktualnihoUzivaka_Mazani {
            get;
        }
        /// <summary>
        /// Metoda externího volání zařízené na připojevní se do databáze
        /// </summary>
        DataSet ProvedPrikazVracejiciData(string sql);
        bool UtvarPouzitNaLWC {
            get;
        }
        bool UtvarMaZastupce {
            get;
        }
        bool UtvarPouzitNaZP {
            get;
        }
        bool UtvarPouzitNaSpolZP {
            get;
        }
    }

    /// <summary>
    /// Definuje metody tridy implementujici remote objekt "ValorizacniZP"
    /// </summary>
    public interface IValorizacniZP
    {
        int KodVety {
            get;
        }
        string VratPopisUzlu();
        /// <summary>
        /// Read-only parent, like IPrvek.Parent. This interface itself does not inherit IPrvek.
        /// </summary>
        IPrvek Parent {
            get;
        }

        DataSet VratVlastnosti(string[] pole);
    }
}
