using System.IO;

namespace AspeServer.Interface
{
    // Rozhraní poskytují objekty XGridu pro export do formátu XML
    // - v parametru předávají stream pro zápis a hledaný k_str
    // - vrací k_str další položky

    public interface IZapisXML
    {
        /// <summary>
        /// Writes the XML for the item k_str_dz to the writer and returns the k_str of the next
        /// item, so that callers can walk items in sequence.
        /// </summary>
        string zapisXML(StreamWriter witer, string k_str_dz);
    }
}
