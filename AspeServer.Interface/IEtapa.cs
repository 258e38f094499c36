using System;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data;
using AspeSdilene.Struct;
using AspeShared;
using AspeShared.Vypocet_KVSR.KV;

namespace AspeServer.Interface
{
    public interface IEtapa : IRstrom, IPrvek
    {
        /// <summary>
        /// Creates a new item from the DataSet and returns it as stored.
        /// </summary>
        DataSet VytvorNovouPolozku(DataSet ds);
        /// <summary>
        /// Returns all descendants of the given node type.
        /// </summary>
        DataSet VratVsechnyNaslednikyTypu(TYP_UZLU typ);
        DataSet VratDSVsechPR();
        DataTable VratSeznamSDVObjektu();
        /// <summary>
        /// Walks upward to the nearest stage that holds survey protocols.
        /// </summary>
        IEtapa VratEtapuNadrizenuCoMaZP();
        bool UpdateVlastnosti(DataSet ds);
        /// <summary>
        /// Overload that adds the change to a multi-save batch instead of saving at once.
        /// </summary>
        bool UpdateVlastnosti(DataSet ds, CSaveMultiPriprava multisave);
        /// <summary>
        /// Sets the object type on this stage and all stages below it.
        /// </summary>
        void UpdateTypObjRekurzivne(byte typ_obj);
        /// <summary>
        /// onlyBaseTab limits the default data to the base table.
        /// </summary>
        DataSet DefaultNoveUdaje(bool onlyBaseTab, int kod_r_strom, int k_predch_r_strom);
        DataSet VytvorNovouPolozku(DataSet ds, CSaveMultiPriprava multisave);
        DataSet VratVlastnostiProUdaje();

        /// <summary>Pokud zjistí, že k tomuto objektu existuje PR, pak vrací true. </summary>
        bool Priraz_PR_SD { get; }

        /// <summary>
        /// Returns descendants for the schedule; the other overload limits them to the date range.
        /// </summary>
        DataSet VratDSNaslednikuEtHgm();
        DataSet VratDSNaslednikuEtHgm(DateTime Od, DateTime Do);
        /// <summary>
        /// Replaces suppliers on objects; the parameters are untyped, so pass what the
        /// implementation expects.
        /// </summary>
        void ZamenaDodavateluNaObjektech(int fixcena, object k_typ_pkv, object k_dodavatel);

        /// <summary>
        /// Vrati instanci tridy Za3dovac.
        /// </summary>
        Iza3dovac VratZa3dovac { get; }

        /// <summary>
        /// Tells whether survey protocols exist under the parent object of the given node.
        /// </summary>
        bool JsouZPPodNadObjektem(int kodRStrom);

        /// <summary>Otevře si nebo získá reference na instanci objektu pro ocenění</summary>
        IOceneni OtevriOceneni();

        /// <summary>
        /// Vraci soucet SR.
        /// </summary>
        /// <param name="k_typ_sr">NULL</param>
        /// <param name="iKodSR">k_etapa</param>
        DataTable VratCenySoucet(object k_typ_sr, int iKodSR);

        /// <summary>
        /// Vraci soucet jednoho SR.
        /// </summary>
        /// <param name="k_typ_sr">NULL</param>
        /// <param name="iKodSR">k_etapa</param>
        void VratCeny(object k_typ_sr, int iKodSR, out decimal decOC, out decimal decNC, out decimal decOC_mena);

        /// <summary>
        /// Vraci soucet SR.
        /// </summary>
        /// <param name="k_typ_sr">NULL</param>
        /// <param name="iKodSR">k_etapa</param>
        DataRow VratCeny(object k_typ_sr, int iKodSR);

        /// <summary>
        /// Vytvori vypocetni dataset KV.
        /// </summary>
        void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, bool boolUkladatPoPrepoctuPolozky);

        /// <summary>
        /// Vytvori novy zjistovaci protokol.
        /// </summary>
        /// <param name="dsZakladaciUdaje"></param>
        /// <returns></returns>
        IZjistovaciProtokol VytvorNovyZjistovaciProtokol(DataSet dsZakladaciUdaje);
        /// <summary>
        /// Tells whether a survey protocol may be created under this object.
        /// </summary>
        bool LzePodObjektZalozitZjistovaciProtokol();
        IZjistovaciProtokol[] VratVsechnyZjistovaciProtokoly();
        /// <summary>
        /// Limits the protocols to the given add-on.
        /// </summary>
        IZjistovaciProtokol[] VratVsechnyZjistovaciProtokoly(int k_dodatek);
        IZjistovaciProtokol[] VratVsechnyZjistovaciProtokolyBezDodatku();

        /// <summary>
        /// Vrací čerpání na položkách.
        /// </summary>
        decimal[] VratCerpaniNaPoloz();

        /// <summary>
        /// Vrací true, pokud na objektu existuje jiný zjišťovací protokol s daných rokem a mesícem.
        /// </summary>
        bool ExistujeJinyZjPrSRokemAMesicem(int iKodZjistovacihoProtokolu, int rok, int mesic);

        /// <summary>
        /// Returns the add-ons of this stage.
        /// </summary>
        DataSet VratDodatky();
    }
}
