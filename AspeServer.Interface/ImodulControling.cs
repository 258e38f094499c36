/*
 * Declares the controlling contract: five members that take a variant object or integer codes and
 * return an ArrayList, a DataSet or nothing. No implementation or call order is defined here.
 */
using System;

using AspeServer;
using System.Data;
using System.Collections;

namespace AspeServer.Interface
{
    public interface ImodulControling
    {
        ArrayList VratKodyPKVProPrepocet(IVarianta varianta);
        DataSet VratKvSPlanemASkutecnosti(IVarianta varianta, DateTime start, DateTime end);

        DataSet TiskVratVyhodnoceniStaveb(int kodVarianty, int kodVyrobniFaktury);
        DataSet VratDataProControlling(Int32 k_varianta);
        void NastavKorekci(Int32 k_korekce, decimal newKorekce);
    }
}
