using System;
using System.Data;

namespace AspeServer.Interface
{
    /// <summary>
    /// Edits the values of the KVP.
    /// </summary>
    public interface IEditorKVP
    {
        /// <summary>
        /// Ulozi upravene hodnoty.
        /// </summary>
        /// <param name="dsData">DataSet dat</param>
        void UlozKVP(DataSet dsData);

        /// <summary>
        /// Založí body z číselníku.
        /// </summary>
        /// <param name="kod">kód</param>
        /// <param name="dtTA"></param>
        /// <param name="dtZahajeni">datum zahájení</param>
        /// <param name="dtDokonceni">datum dokončení</param>
        /// <param name="cena">cena</param>
        void ZalozBodyZCiselniku(int kod, DateTime dtTA, DateTime dtZahajeni, DateTime dtDokonceni, decimal cena);
    }
}
