using System.Data;
using AspeSdilene;

namespace AspeServer.Interface
{
    /// <summary>
    /// Rozhrani pro reprezentaci polozky dodatku.
    /// </summary>
    public interface IPolozkaDodatek : IPrvek
    {
        /// <summary>
        /// Maze prvek.
        /// </summary>
        void SmazPrvek();

        /// <summary>
        /// Vraci hodnoty vlastnosti polozky dodatku.
        /// </summary>
        /// <param name="pole">Nazvy poli</param>
        DataSet VratVlastnosti(string[] pole);
    }
}
