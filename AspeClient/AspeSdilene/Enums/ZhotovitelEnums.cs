namespace AspeSdilene.Enums
{
    // Jak sestava uvádí zhotovitele (v záhlaví / sloupec zhotovitel_typ). V žádném souboru nebyly; hodnoty podle
    // parametrických panelů, které totéž zapisují číslem (ucVykaz_Vymer, ucCerpaniRSZK: 0 netiskne, 1 z kořene, 2 ze stavby).

    /// <summary>Zhotovitel v sestavách změnových listů (ucZBV_dle_SGR_18_2016_TORLADOR; 2018 ho jmenuje dodavatel).</summary>
    public enum Zhotovitel
    {
        Netiskne = 0,
        Korenovy = 1,
        ZeStavby = 2,
        // jména z jiné verze (ucZBV_dle_SGR_18_2018_TORLADOR je zná jako výčet dodavatel)
        NEUVADET = Netiskne,
        KOREN = Korenovy,
        VYHOST = ZeStavby
    }

    /// <summary>Zhotovitel v záhlaví sestavy (ucRekapitulace_Stavby_po_objektech).</summary>
    public enum ZHOTOVITELVZAHLAVI
    {
        ZhotovitelBezuvedeni = 0,
        ZhotovitelZKoreneStromu = 1,
        ZhotovitelZeStavby = 2
    }
}
