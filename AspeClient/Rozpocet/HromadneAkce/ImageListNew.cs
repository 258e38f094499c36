namespace AspeClient.Rozpocet.HromadneAkce
{
    /// <summary>
    /// Index obrázku uzlu ve stromu exportu (frmExp_v8), jehož ImageList je ImageList stromu rozpočtu
    /// (tvRozpocet.ImageList): objekt rozpočtu má index 0, jako ho má ve stromu rozpočtu
    /// (RozpocetStrom.PriradIkonu dává značku jen položce, milníku a dodatku). Napsáno podle volajícího.
    /// </summary>
    public enum ImageListNew
    {
        Rozpocet = 0
    }
}
