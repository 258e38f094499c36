namespace AspeClient.MR.dodatky
{
    /// <summary>
    /// Záložky dodatku, jejichž první záložkou jsou údaje (DodatkyTabsUdaje drží odkaz dodatkyTabs).
    /// Žádný soubor ji nenese a nic z ní nevolá; napsáno podle deklarace v DodatkyTabsUdaje.
    /// </summary>
    public class DodatkyTabs : System.Windows.Forms.TabControl
    {
    }
}
