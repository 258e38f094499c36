namespace AspeDbFactory
{
    /// <summary>
    /// Navratove kody programu (Main je vraci jako exit code). Server povazuje za uspech jen 0.
    /// </summary>
    public enum EXcodes
    {
        /// <summary>vse probehlo</summary>
        eOK = 0,
        /// <summary>chybne argumenty prikazove radky</summary>
        eInvalidCommandArgs = 1,
        /// <summary>vyjimka behem prace s databazi</summary>
        eSQLException = 2
    }
}
