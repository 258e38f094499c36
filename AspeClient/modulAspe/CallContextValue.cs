namespace AspeClient.modulAspe
{
    /// <summary>
    /// Jména slotů CallContext, jimiž klient předává do vláken svou identitu pro volání serveru
    /// (slot "ASPE" nese AspeStorage, jak ho čte i BackOperationThread).
    /// </summary>
    public static class CallContextValue
    {
        public const string Aspe = "ASPE";
    }
}
