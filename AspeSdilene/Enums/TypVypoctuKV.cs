/*
 * Only three distinct values, 0 to 2. Koeficient and Vzorec alias 1, PKV aliases 0, and
 * SoucetHodnotSPotomky aliases 2.
 */
namespace AspeSdilene.Enums
{
    public enum TypVypoctuKV
    {
        PrimoZadavaneVKalkulacich = 0,
        DopocitaneZPredchPKV = 1,
        VyscitaneZNizsichUrovni = 2,
        Koeficient = DopocitaneZPredchPKV,
        SoucetHodnotSPotomky = VyscitaneZNizsichUrovni,
        // používá klient (020)
        Vzorec = DopocitaneZPredchPKV, // jako Koeficient
        PKV = PrimoZadavaneVKalkulacich,
    }
}
