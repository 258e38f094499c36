using System.Windows.Forms;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Záložka Fakturace v parametrech zakázky (UdajeZakazka_Parametry ji jen vkládá na tabPageFakturace
    /// a nic dalšího z ní nevolá): prázdný panel záložky.
    /// </summary>
    public class UdajeZakazka_Fakturace : UserControl
    {
        public UdajeZakazka_Fakturace()
        {
            Name = "UdajeZakazka_Fakturace";
        }
    }
}
