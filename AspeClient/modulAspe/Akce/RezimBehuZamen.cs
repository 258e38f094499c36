/*
 * Run mode with two values, RezimZmenaCeny as 0 and RezimZamenaVImportech as 1.
 */
namespace AspeClient.modulAspe.Akce
{
    public enum RezimBehuZamen
    {
        RezimZmenaCeny = 0,
        RezimZamenaVImportech = 1
    }
}
