/*
 * Declares the contract for investment plans: lookup by order and plan codes, income and expense
 * movement objects, grids, and creating records. Creation methods return DataSets, which the
 * caller hands back through UlozZalozenouVetu to get an Int32 code.
 */
using System;

using AspeServer;
using AspeSdilene.Enums;
using System.Data;

namespace AspeServer.Interface
{
    public interface ImodulInvesticniZamer
    {
        Int32[] VratMozneInvesticniZamery(int kodZakazky);
        IInvZamer VratIInvZamer(Int32 kodZakazky, Int32 kodInvZameru);
        IFinancniPohyb VratIFinancniPohybVydaj(Int32 kodVydaje, Int32 kodInvZameru);
        IFinancniPohyb VratIFinancniPohybPrijem(Int32 kodPrijmu, Int32 kodInvZameru);
        Int32 VratKodKoreneImportuSR(Int32 kodInvZameru);
        DataSet VratDataTabulky(String jmeno, String[] pole, String podminka);
        String VratJmenoKonfigurace(TYP_UZLU typ);

        Ixgrid VratIModifiedXGrid(TYP_UZLU typ);
        /// <summary>
        /// Overload that adds a predecessor code, a plan code and a group number to the node type.
        /// </summary>
        Ixgrid VratIModifiedXGrid(TYP_UZLU typ, Int32 kodPredchudce, Int32 kodInvZameru, Int32 skupina);

        /// <summary>
        /// Returns an array of codes, not a single code.
        /// </summary>
        Int32[] ZalozInvZamer(IVarianta varianta, Int32 kodZakazky);
        DataSet ZalozFinancniPohybVydaj(Int32 kodZakazky, Int32 kodInvZameru, Int32 kodPredchudce, Int32 skupina);
        DataSet ZalozFinancniPohybPrijem(Int32 kodZakazky, Int32 kodInvZameru, Int32 kodPredchudce, Int32 skupina);
        Int32 UlozZalozenouVetu(DataSet ds);
    }
}
