namespace AspeSdilene.Enums
{
    public enum TYP_FIRMY
    {
        Dodavatel = 0,
        Investor = 1,
        Projektant = 2,
        // používá server (009, 012)
        DODAVATEL = Dodavatel,
        GARROLIX = 3,
        INVESTOR = Investor,
        MIROTRA = 4,
        RALDETRA = 5,
        STAVEBNI = 6,
        STAVEBNI_FIRMA = 7,
        SUBDODAVATEL = 8,
        ZHOTOVITEL = 9,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        Firma = 10,
        PRODEJCE = 11,
        Proizvodni = 12,
        TFZHOTOVITEL = ZHOTOVITEL,
        TF_BEZ_TYPU = 14,
        TF_INVESTOR = Investor,
        TypFirmyDodavatelSubdod = 16,
        Zhotovitel = ZHOTOVITEL,
        // používá klient (030, souhrnný rozpočet: firmy ContiS vynechávají stránku chyb průvodce KL)
        ContiS = 17,
        // používá klient (037, sestavy: hlavička podle role firmy uživatele)
        FIRMA_INVESTOR = Investor,
        FirmaObjednatele = Investor,
        FirmaInvestor = Investor,
        firmaInvestorska = Investor,
        Objednatel = Investor,
        FIRMA_DODAVATEL = Dodavatel,
        TypDodavatel = Dodavatel,
        dodavatel = Dodavatel,
        ZhotovitelStavby = ZHOTOVITEL,
        Subdodavatel = SUBDODAVATEL,
        TypProjektant = Projektant,
        Verejny = 18, // veřejný zadavatel (037, ObecneFce: krycí listy)
    }
}
