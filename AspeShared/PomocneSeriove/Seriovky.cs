/*
 * Walks the structure tree below one node and deletes the matching coefficient rows from r_kv_koef
 * for each descendant stage or end node, handling the deepest levels first.
 */
using System.Data;

namespace AspeShared.PomocneSeriove
{
    [System.Serializable]
    public class Seriovky
    {
        /// <summary>
        /// Each child of KodStrom is recursed into before its own rows are deleted, so deletion
        /// starts at the lowest level. An ETAPA child with a code sets the stage filter and a KONEC
        /// child clears it. Any other child, including an ETAPA without a code, ends the whole
        /// method and skips the remaining siblings.
        /// </summary>
        public static void OdstranKoefNizsichUrovniZDatasetu(DataTable tableStruktura, ref DataSet dsKoef, int KodStrom, object KodEtapy, object KodPartnera, object KodDodavatele, int KodVzorce, string Znacka)
        {
            DataRow[] Radky = tableStruktura.Select("k_predch_strom = " + KodStrom);
            for (int i = 0; i < Radky.Length; i++)
            {
                object Etapa;
                if (Radky[i]["kod"] != System.DBNull.Value && (int)Radky[i]["typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.ETAPA)
                    Etapa = Radky[i]["kod"];
                else if ((int)Radky[i]["typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.KONEC)
                    Etapa = null;
                else
                    return;
                OdstranKoefNizsichUrovniZDatasetu(tableStruktura, ref dsKoef, (int)Radky[i]["k_strom"], Etapa, KodPartnera, KodDodavatele, KodVzorce, Znacka);
                // A null partner, supplier or stage matches rows where that column is null or 0.
                // An empty Znacka adds no mark filter, and quotes inside it are doubled for the
                // filter expression.
                string podminka = "k_vzorec=" + KodVzorce;
                if (KodPartnera == null)
                    podminka += " AND isnull(k_partner,0)=0";
                else
                    podminka += " AND k_partner=" + ((int)KodPartnera);
                if (KodDodavatele == null)
                    podminka += " AND isnull(k_utvar,0)=0";
                else
                    podminka += " AND k_utvar=" + ((int)KodDodavatele);
                if (Etapa == null)
                    podminka += " AND isnull(k_etapa,0)=0";
                else
                    podminka += " AND k_etapa=" + ((int)Etapa);
                if (Znacka != "")
                    podminka += " AND znacka='" + Znacka.Trim().Replace("'", "''") + "'";
                DataRow[] Zaradky = dsKoef.Tables["r_kv_koef"].Select(podminka);
                if (Zaradky.Length != 0)
                {
                    for (int j = 0; j < Zaradky.Length; j++)
                        Zaradky[j].Delete();
                    // AcceptChanges commits the deletes, so the rows leave the table at once
                    // instead of staying in the Deleted state.
                    dsKoef.AcceptChanges();
                }
            }
        }

    }
}
