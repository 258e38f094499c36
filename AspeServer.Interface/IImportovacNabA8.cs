/*
 * Import contract in which Init takes a zipped byte buffer, a teldarel flag and a Transformace;
 * Import returns an int; LogKontroly exposes a DataTable; the Nekontrolovat flags can only be set.
 */
using System.Data;

namespace AspeServer.Interface
{
    public interface IImportovacNabA8
    {
        bool Init(byte[] zip_buff, bool teldarel,AspeSdilene.Enums.Transformace transf);
        int Import();
        bool KontrolaXMLSouboru(int kodVarianty, bool import);
        DataTable LogKontroly { get; }
        string PopisCinnost { get; }
        void Hotovo();
        int KodDodavatele { get; set; }
        bool VyssiAgregace { get; }
        string PoznamkaVar { set; }
		bool NekontrolovatNazev { set; }
        bool NekontrolovatKL { set; }
    }
}
