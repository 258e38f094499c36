/*
 * Members numbered 0 to 11 and then 14. Values 12 and 13 have no name, so Enum.IsDefined returns
 * false for them.
 */
namespace AspeSdilene.Enums
{
    public enum TypZatrideni_c_typy_zatrideni
    {
        neurceno = 0,
        InvestorSR = 1,
        poradiKaratKontOsoby = 2,
        poradiKaratPartneriBU = 3,
        poradiKaratKurzy = 4,
        poradiKaratBU = 5,
        PKVUcet = 6,
        ObratyUctu = 7,
        MJSap = 8,
        DruhDodavatele = 9,
        ObdobiSR = 10,
        TypobjektuCD = 11,
        BudouciMajitelObjektu = 14
    }
}
