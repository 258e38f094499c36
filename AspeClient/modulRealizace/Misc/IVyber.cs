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

    /// <summary>
    /// Uzel stromu dodatků byl vybrán (událost modulRealizaceControl.SelectedItemChanged)
    /// </summary>
    public delegate void SelectedItemDelegate(object sender, Znacka znacka);

    /// <summary>
    /// Uzel stromu dodatků se vybírá (událost modulRealizaceControl.SelectingItemChanged)
    /// </summary>
    public delegate void SelectingItemDelegate(object sender, Znacka znacka);
}
