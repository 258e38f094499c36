using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Záložka parametrů sestavy (zalozkaParametry): PrintForm ji ukáže, z ní vezme parametry tisku
    /// a podle ní povolí tisk. Napsáno podle ovládacích prvků, které ji implementují, a podle PrintForm.
    /// </summary>
    public interface IParametrySestavy
    {
        /// <summary>Tabulka "Parametry" s jedním řádkem hodnot, které záložka sebrala.</summary>
        DataTable DejParametry();

        /// <summary>Zda jsou parametry úplné a sestavu lze tisknout.</summary>
        bool PovolTisk();

        /// <summary>Text (nebo klíč textu) chyby, když PovolTisk vrátí false.</summary>
        string TextChyby { get; }

        /// <summary>Volitelná druhá záložka parametrů, nebo null.</summary>
        Control GetOptionalTab();

        /// <summary>Prvek stromu, pro který se sestava tiskne.</summary>
        IPrvek VratPrvek { get; }
    }

    /// <summary>Záložka, která umí nastavit výchozí hodnoty tisku (PrintForm ji volá po načtení oblíbených).</summary>
    public interface IParametrySestavyNastaveni
    {
        void NastavDefaultTisk();
    }

    /// <summary>Záložka, která po načtení uložených parametrů znovu ověří své textové pole.</summary>
    public interface IParametrySestavyValidace
    {
        void ValidaceTextBoxuPoNacteniIS();
    }

    /// <summary>Záložka s výběrem dodatků: vnořený seznam dodatků jí hlásí změnu výběru.</summary>
    public interface IParametrySestavyDod
    {
        void ZPetnaVazba(bool Nastav);

        void FeedbackAppendix2(bool Nastav);
    }

    /// <summary>Okno tisku (PrintForm), kterému záložka s exportem do Excelu vypíná volbu výstupu.</summary>
    public interface IPArametryTiskXLS
    {
        void NastavEnabledVystupu(bool Nastav);
    }

    /// <summary>Záložka parametrů s exportem do Excelu: PrintForm jí předá sebe jako hlavní okno.</summary>
    public interface IParamXLS
    {
        IPArametryTiskXLS NastavHlavni { set; }
    }
}
