using AspeClient.modulRealizace.Dodatky;

namespace AspeClient.modulRealizace.Misc
{
    /// <summary>
    /// Příjemce výběru uzlu stromu dodatků (modulRealizaceControl); StromDodatky mu hlásí vybíraný a vybraný uzel
    /// </summary>
    public interface IVyber
    {
        void SelectItem(Znacka znacka);

        void SelectingItem(Znacka znacka);
    }
}
