/*
 * Option sets for the HromadneAkce imports, each valued from 0 upward; VolbyUtvary has a fourth
 * choice at 3, and VolbyZakazka picks between rbZakPridat and rbZakZalozit.
 */
namespace AspeClient.modulAspe.HromadneAkce
{
    public enum VolbyIRozpoctu
    {
        rbIRZakladniRozp = 0,
        rbIRVcetneDod = 1,
        rbIRJenDodatky = 2
    }

    public enum VolbyNCKalkPol
    {
        rbPKVDleOC = 0,
        rbNCzImportuFixOC = 1,
        rbNCCenouPKV = 2
    }

    public enum VolbyUtvary
    {
        rbUtvarZarZak = 0,
        rbUtvarVybrat = 1,
        rbUtvarPridatPodleImportu = 2,
        // používá klient (019, ImportR7)
        rbUtvarNeimportovat = 3, // útvary se neimportují (019 ImportR7)
    }

    public enum VolbyZakazka
    {
        rbZakPridat = 0,
        rbZakZalozit = 1
    }
}
