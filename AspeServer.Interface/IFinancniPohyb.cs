/*
 * IPrvek with a read-only int kod, settable znacka, nazev and skupina, and a read-only double
 * cena.
 */
namespace AspeServer.Interface
{
    public interface IFinancniPohyb :IPrvek
    {
        int kod { get; }
        string znacka { get; set; }
        string nazev { get; set; }
        bool skupina { get; set; }
        double cena { get; }
    }
    
}
