using System.Data;

namespace AspeServer.Interface
{
    public interface ImodulCiselnikMonitoring : ImodulCiselnik
    {
        // vrátí data do XGridu u modulu Řídící člen 
        DataSet VratPolozkyMonitoringu(int kod);

        DataSet VratDefaultPolozku(int k_monitoring);

        // aktualizuje data v xgridu u modulu Řídící člen
        void UpdatePolozky(DataSet ds, bool NovaTransakce);

        bool KontrolaZatridenychPolozek(string kodMon);

        bool KontrolaZatrideniPolozekNaPolozce(string kod);

        /// <summary>
        /// Copies the item structure from monitoring kodOdkud to kodKam.
        /// </summary>
        void KopirujStrukturu(int kodOdkud, int kodKam);
    }
}
