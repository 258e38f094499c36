/*
 * Extends ImodulCiselnik for SR list records. It mirrors the KV list contract with int copy and
 * default overloads, and adds SR creation from a DataSet and code lookup by table and znacka.
 */
using System.Data;
using AspeSdilene.Struct;

namespace AspeServer.Interface
{
    public interface ImodulCiselnikSRSeznam : ImodulCiselnik
    {
        int VytvorKopiiAktualniVety(int kod_vety);

        // vrací založený kód
        int VytvorDefaultniVetu(int typ_kv);

        object Vrat_k_typ_SRVeShode(object obj_k_typ_sr, int KodSR, bool inv_so, bool inv_ps);

        DataSet VratDatasetVyskytySR(int k_sr);

        void SmazVetuEx(int _kod, System.Collections.ArrayList al_typusr_znacka);

        int ZalozNovySR(DataSet polozky_c_sr_pol);

        int VratKodPolozky(string tabulka, string znacka);
    }
}
