/*
 * Grid contract creating and updating records from DataSets, deleting by code.
 */
using System.Data;

namespace AspeServer.Interface
{
    public interface IXGridSeznamNO
    {
        int ZalozNovyZaznam(DataSet ds);
        void UlozZmenu(DataSet ds);
        void SmazZaznam(int kod);
    }
}
