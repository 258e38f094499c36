/*
 * Declares the recalculation contract over a KV calculation dataset and an SR dataset, each with
 * its own ZpusobVypoctu. Besides the full recalculation, two entry points apply decNewCena to the
 * item iKodPolozky. The SR entry point also takes the kind of SR value that changed.
 */
namespace AspeServer.Interface
{
    public interface IVypocet_KVSR
    {
        void Prepocet_KVSR(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobVypoctuKV, AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobVypoctuSR);

        void Prepocet_KVSR_ZmenaKV(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobVypoctuKV, AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobVypoctuSR, decimal decNewCena, int iKodPolozky);

        void Prepocet_KVSR_ZmenaSR(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobVypoctuKV, AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobVypoctuSR, decimal decNewCena, int iKodPolozky, AspeShared.Vypocet_KVSR.enumTypZmeneneHodnotySR typZmeneneHodnoty);
    }
}
