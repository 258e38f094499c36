/*
 * Contract for a data source that loads and refreshes DataSets, handles OK and Cancel, reports
 * whether an item changed, and reads or sets the DZ code.
 */
using System.Data;

namespace AspeClient.DatoveZakladny.HistorieVyskytu.UserControl
{
    public interface IdataProSkeletHistorieVyskytu
    {
        DataSet NactiData(int iKod, string iZnacka, int iDz, int ik_pkv);

        void OnOk();
        void OnCancel();

        DataSet RefreshDataFlex1();
        bool boolPolozkaZmenena();
        int iKod();
        int iGetDZ();
        int iSetDZ(int hodnota);

    }
}
