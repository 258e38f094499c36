namespace AspeClient.Tools
{
    /// <summary>
    /// Typy zpráv, které server posílá klientovi (RemoteClient.ClientReciever, RemoteEventArgs.TypZpravy).
    /// </summary>
    public static class TYP_ZPRAVY
    {
        /// <summary>Test spojení (RemoteClient.TestSpojeni): klient potvrdí, že jde o jeho proces.</summary>
        public const int _AKTUALIZACE_K = -1;

        /// <summary>Zpráva správce uživatelům.</summary>
        public const int SPRAVA_ZPRAVY = 0;

        /// <summary>Server ukončuje klienta.</summary>
        public const int UKONCOVACI_S = 1;
    }
}
