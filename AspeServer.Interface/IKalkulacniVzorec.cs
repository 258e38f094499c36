/*
 * Exposes k_kv and several lookups as SortedLists, plus methods that translate PKV codes into
 * types, markers and codes.
 */
using System.Collections;
using AspeSdilene.Enums;

namespace AspeServer.Interface
{
    public interface IKalkulacniVzorec
    {
        object k_kv { get; }
        SortedList PouzitePKV();
        SortedList PouzitePKVTyp0();
        SortedList PouziteTypyDlePoradi();
        SortedList KodySubdodavek();

        /// <summary>
        /// Vrati typ pkv pro dany kod pkv.
        /// </summary>
        /// <returns></returns>
        TypPKV_C_KV_TYPY VratTypPKV(object k_typ_pkv);
        /// <summary>
        /// PKV codes are passed in and returned as object rather than a fixed numeric type, so
        /// callers must handle whatever type arrives.
        /// </summary>
        TypCiselniku_C_KV_TYPY VratTypCiselniku(object k_typ_pkv);
        object Vrat_k_typ_pkv_neurceno();
        object Vrat_k_typ_pkv_vv();
        object Vrat_k_typ_pkv(int typPKV);
        object Vrat_znacka_pkv(object kodPKV);
    }
}
