/*
 * Declares the interface for reading and editing production plan data: overviews, per-building
 * data, subcontracts, KVP data with draw-down and curve collisions, suppliers, plans, TA dates,
 * shifts, data checks and G_param. Most reads return a DataSet, and most writes either take a
 * DataSet back or take keys plus values. Several reads are overloaded to select by a single key,
 * by an array or list of keys, or by object-typed keys.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;

namespace AspeServer.Interface
{
    /// <summary>
    /// Definikce rozhraní pro editaci dat ve výrobním plánu
    /// </summary>
    public interface ImodulVyrobniPlan
    {
        #region Výroba
        DataSet VratDataProPrehled();
        DataSet VratDataProStavbu(int k_rstrom);
        DataSet VratNerozpisaneDodatkyNaStavbe(int k_rstrom_var);
        #endregion
        #region Subdodávky
        /// <summary>
        /// There are three ways to select subcontracts: by object-typed keys that accept any boxed
        /// value, by k_kv with k_rstrom, or by an ArrayList of codes. Each overload takes the
        /// kontrola flag.
        /// </summary>
        DataSet VratDataProSubdodavky(object k_utvar, object k_rstrom, object k_typ_uzlu, object kod, bool kontrola);
        DataSet VratDataProSubdodavky(int k_kv, int k_rstrom, bool kontrola);
        DataSet VratDataProSubdodavky(ArrayList alKody, bool kontrola);
        #endregion
        #region KVP
        /// <summary>
        /// As with the subcontract overloads, the object form takes loosely typed keys and the
        /// others take a single k_rstrom or an int array; all three pass aktualizace.
        /// </summary>
        DataSet VratDataProKVP(object k_rstrom, object k_utvar, bool aktualizace);
        DataSet VratDataProKVP(int k_rstrom, bool kontrola, bool aktualizace);
        DataSet VratDataProKVP(int[] kody, bool kontrola , bool aktualizace);

        DataSet VratCerpani(int k_rstrom);
        DataSet VratCerpani(int[] kody);

        DataSet VratKolizeKrivek();
        DataSet VratKolizeKrivek(int k_rstrom);
        DataSet VratKolizeKrivek(int k_rstrom, int typ_zobrazeni);

        bool JeVariantaProControlling(int k_varianta);
        #endregion
        #region obecne
        void AktualizujData(int k_rstrom, int k_utvar, int kontrola);
        void SmazDodavatele(TypCeny_Varianta typCeny, int kod, int k_typ_pkv, int k_dodavatel);
        int ZalozDodavatele(TypCeny_Varianta typCeny, int kod, int k_typ_pkv, int k_dodavatel, decimal jc, DateTime dtZahajeni, DateTime dtDokonceni);
        void ZmenDodavatele(TypCeny_Varianta typCeny, int kod, int k_typ_pkv, int k_dodavatel_puv, int k_dodavatel_novy, decimal jc, DateTime dtZahajeni, DateTime dtDokonceni);
        DataSet NastavVazbuSubdodavky(int kodSubd, int kodZak);
        #region plan stavba
        DataSet VratDataProPlan(int k_utvar);
        void UlozDataProPlan(DataSet ds, int k_utvar);
        #endregion
        #region TA
        /// <summary>
        /// Sets TA and TAb together and returns a DataSet. VratAktualniTA and VratAktualniTAb read
        /// the two dates back one at a time, and UlozGparam also takes both dates with its DataSet.
        /// </summary>
        DataSet NastaveniTA(DateTime TA, DateTime TAb);
        DateTime VratAktualniTA();
        DateTime VratAktualniTAb();
        #endregion
        #region posuny
        DataSet VratOmezeniProPosun(int k_rstrom, bool stavba, bool zaklStavba);
        void ProvedPosun(int k_rstrom, VPDragAction dragAction, int KVPAction, int pocetDni, bool zaklStavba);
        #endregion
        #region Prvek
        IPrvek VratIPrvek(int kod, TYP_UZLU typUzlu);
        #endregion
        #region Editor KVP
        IEditorKVP VratEditorKVP(TypCeny_Varianta typCeny, typUzluSubd typUzlu, int kod, int k_dodavatel, int k_typ_pkv);
        #endregion
        #region Data pro dodatky
        DataSet DataProDodatky(int kod_objektu, int kodRSobjektu);
        void UlozRozpisDod(DataSet ds);
        #endregion
        #region Kontrola dat
        DataSet VratData_KontrolaDat();
        void UlozZmeny_kontrolaDat(DataSet ds);
        #endregion

        #region Datumy objektů
        /// <summary>
        /// zahajeni and dokonceni are nullable, so a caller can pass null for either Vyber. The
        /// zah/vse_zahajeni and dok/vse_dokonceni flags go alongside them.
        /// </summary>
        void UpravDatumObj(List<object> varianty, bool zah, bool vse_zahajeni, bool dok, bool vse_dokonceni, Vyber? zahajeni, Vyber? dokonceni);
        #endregion
        #region práce s G_paramem
        DataSet VratGparam();
        DataSet UlozGparam(DataSet ds, DateTime TA, DateTime TAb);
        #endregion

        void SelfTest();
        #endregion
    }
}
