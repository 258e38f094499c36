namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// Typ zadání potřeby v gridu hromadné změny (Limitky_HromadnaZmena, sloupec typ_zadani): 0 přímé zadání,
    /// 1 potřeba dodávky (nemění se jí dodavatel ani MJ, strom nabízí jen dodávky), 2 potřeba subdodávky
    /// (nemění se jí MJ, strom nabízí subdodávky). Hromadná změna kategorie přeskočí řádek Bez_PKV, je-li nová
    /// kategorie subdodávkou, a řádek S_PKV, není-li (Limitky_HromadnaZmena.ZmenaPKVaMJ). Napsáno podle volajících
    /// (členy, které volají; hodnoty podle Limitky_HromadnaZmena.ZmenaVRadku a .NahradaPotreb).
    /// </summary>
    public enum TypyZadaniPotrebPS
    {
        Bez_PKV = 1,
        S_PKV = 2
    }
}
