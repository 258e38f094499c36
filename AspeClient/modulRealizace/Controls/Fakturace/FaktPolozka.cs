namespace AspeClient.modulRealizace.Controls.Fakturace
{
    /// <summary>
    /// Hodnota posledního argumentu (pokus) PrepocitejFakturu, s níž panel faktury přepočítává po změně
    /// na položce faktury (opuštění pole, zaokrouhlení DPH), tak jako ostatní běžné změny (0).
    /// </summary>
    public static class FaktPolozka
    {
        public const int POLOZKAFAKTURA = 0;
    }
}
