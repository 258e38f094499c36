/*
 * IPrvek contract offering an int array from VratKodyUseku, a successor count, two listing
 * DataSets, and DoplnCeny, which takes a DataSet and returns a DataSet.
 */
using System.Data;
using AspeSdilene.Enums;

namespace AspeServer.Interface
{
    [AspeSdilene.Modify("PS", "25.1.2005", AspeSdilene.TypUpravy.Nove, Popis = "Dopsani fce: DataSet DoplnCeny(DataSet ds);")]
    public interface ICinnost : IPrvek
    {
        int[] VratKodyUseku();
        int PocetNasledniku { get; }
        DataSet SeznamCinnosti();
        DataSet SeznamPolozekKalkulace();

        DataSet DoplnCeny(DataSet ds);
    }
}
