/*
 * An empty class whose only constructor does nothing.
 */
namespace AspeClient.modulSouhrnyRozpocet
{
  public class Cena
  {
    public Cena()
    {
     

    }
  }
}
