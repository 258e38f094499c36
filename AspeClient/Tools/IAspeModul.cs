using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.Tools
{
    /// <summary>
    /// Modul hlavního okna (záložka na liště modulů): hlavní okno ho spouští a zastavuje,
    /// vkládá jeho levý panel a záložky vpravo a ptá se ho na aktuální prvek (tisk).
    /// </summary>
    public interface IAspeModul
    {
        TYP_MODULU TypModulu { get; }

        /// <summary>Spustí modul s parametrem (kód vybraného prvku); false = nespuštěn.</summary>
        bool StartModul(object param);

        void StopModul();

        Panel ZalozkaVlevo { get; }

        TabPage[] ZalozkyVpravo { get; }

        int VybranaZalozkaVpravo { get; }

        AspeBaseTabControl PravyTabControl { get; }

        AspeBaseTabControl TabControlHlavni { get; set; }

        IPrvek Aktualni_IPrvek();

        void Refresh();
    }
}
