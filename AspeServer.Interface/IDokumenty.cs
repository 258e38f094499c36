using System;
using System.Data;

namespace AspeServer.Interface
{
    /// <summary>
    /// Stores, links and returns documents attached to tree nodes.
    /// </summary>
    public interface IDokumenty
    {
        /// <summary>
        /// The document to delete is identified by the values in the DataSet.
        /// </summary>
        void SmazDokument(DataSet ds_hodnoty);
        void AktualizujDokument(DataSet ds_hodnoty);
        /// <summary>
        /// Stores the zipped file, links the document to the synchro row and type, and returns the
        /// new code.
        /// </summary>
        int ZalozDokument(DataSet ds_hodnoty, int k_vety_synchro, int k_typ_synchro, byte[] zip_buff);
        /// <summary>
        /// pridat true adds the link and false removes it.
        /// </summary>
        void UpravVazbyDokumentu(int kod_dokumentu, int k_vety_synchro, int k_typ_synchro, bool pridat);

        /// <summary>
        /// Metoda vrací, zda uživatel s kodUzivatele má právo číst/zapisovat dokumenty.
        /// 0 - číst
        /// 1 - zapisovat
        /// </summary>
        /// <param name="kodUzivatele">kód uživatele</param>
        bool[] Prava(int kodUzivatele);

        /// <summary>
        /// Vrátí dokumenty navázane k danému uzlu
        /// </summary>
        /// <param name="kodVety"></param>
        /// <param name="typUzlu">Typ uzlu, na němž je vazba pro dokument</param>
        /// <returns></returns>
        DataSet VratDokumenty(int kodVety, int typUzlu, bool rozvazano, bool filtrovat, string filtrZdrojTxt, string filtrObsahuje, string filtrNazev,
            string filtrPopis, string filtrVelikost, int filtrCombo3, int filtrCombo4, DateTime filtrDatum);

        /// <summary>
        /// Returns the attribute data of the document with the given code.
        /// </summary>
        DataSet VratUdaje(int kod);
        DataSet VratDokument(int kod);
        /// <summary>
        /// Vrací soubor dokumentu podle kódu dokumentu.
        /// </summary>
        /// <param name="kod">kód dokumentu</param>
        /// <returns></returns>
        byte[] VratDokumentBIGdata(int kod);

        /// <summary>
        /// Returns the structure of the C_DOC table.
        /// </summary>
        DataSet VratStrukturuC_DOC();
        /// <summary>
        /// Stores an Excel pricing document together with its pricing data as text.
        /// </summary>
        void ZalozDokumentProOceneniExcel(DataSet ds_hodnoty, int k_vety_synchro, int k_typ_synchro, byte[] zip_buff, string dataOceneni);
        /// <summary>
        /// Returns the pricing text stored by ZalozDokumentProOceneniExcel.
        /// </summary>
        string VratDataDokOcenExcel(int kod);
    }
}
