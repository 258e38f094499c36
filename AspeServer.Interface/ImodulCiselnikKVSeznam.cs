/*
 * Extends ImodulCiselnik for KV list records. Int overloads of VytvorKopiiAktualniVety and
 * VytvorDefaultniVetu sit beside the base DataSet forms.
 */
using System.Data;

namespace AspeServer.Interface
{
    public interface ImodulCiselnikKVSeznam : ImodulCiselnik
    {
        int VytvorKopiiAktualniVety(int kod_vety);

        // vrací založený kód
        int VytvorDefaultniVetu(int typ_kv);

        DataSet VratDatasetVyskytyKV(int k_kv);

        // doplňuje dset o odpovídající typy
        void DoplnDataSet(ref DataSet ds);

        void SmazVetuEx(int _kod, System.Collections.ArrayList al);

        void AktualizujZnackaNazev(int kod_puv, int kod_novy);
    }
}
