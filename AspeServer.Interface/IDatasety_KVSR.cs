/*
 * Builds VypocetniDataset_KV and VypocetniDataset_SR instances through out parameters, either both
 * in one call or one at a time, from matrix and variant codes.
 */
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using System;

namespace AspeServer.Interface
{
    public interface IDatasety_KVSR
    {
        /// <summary>
        /// Vytvori instanci vypocetnich datasetu KV a SR
        /// </summary>
        void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty);
        void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, int Flags);
        /// <summary>
        /// The KVSR overloads grow by appending Flags and then KodObjektuNO, so a caller picks the
        /// shortest one that carries the arguments it has.
        /// </summary>
        void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, int Flags, int KodObjektuNO);

        void SR_VytvorVypocetniDataset(out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodVarianty);
        void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty);
    }
}
