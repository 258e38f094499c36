namespace AspeServer.Jadro
{
    /// <summary>
    /// Export rozpočtu do výměnného formátu (ExportRozpoctuV8_v2).
    /// </summary>
    public interface ExportInterface
    {
    }
}
