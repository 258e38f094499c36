/*
 * Pricing contract whose averages come back through out parameters: a count pocet plus joc and jnc
 * as doubles.
 */
using System.Data;

namespace AspeServer.Interface
{
    /// <summary>Objekt ocenění</summary>  
    public interface IOceneni
    {
        void VratPrumerJCPodleZatrideni(out int pocet, out double joc, out double jnc);
        /// <summary>
        /// The averages are taken over the stored assignment, over explicit kody, or for a single
        /// kod in VratPrumerJCPodleKategorie.
        /// </summary>
        void VratPrumerJCPodleZatrideni(int[] kody, out int pocet, out double joc, out double jnc);
        void VratPrumerJCPodleKategorie(int kod, out int pocet, out double joc, out double jnc);
        DataSet VratKategoriePodlePredchudce(int k_predch);
        DataSet VratKategorii(int kod);
        /// <summary>
        /// Accepts joc and jnc in the same double form the averages return, plus a Sazby value.
        /// </summary>
        void NastavJednotkoveCeny(double joc, double jnc, Sazby sazba);
        void NastavZatrideni(int[] kody);
        string VratNazev();
        bool MuzuOcenovat();
        double VratMnozstvi();
        DataSet VratMozneTypyZa3deni();
        int[] VratZa3deni(IEtapa etapa);
    }
}
