using System.Data;

namespace AspeServer.Interface
{
    /// <summary>Rozhraní pro objekt investičního záměru</summary>
    public interface IInvZamer : IPrvek
    {
        /// <summary>Vrací kód</summary>
        int kod();
        /// <summary>Vrací dataset s investičními záměry </summary>
        DataSet VratInvZamer();
        /// <summary>Vrací dataset s grafem</summary>
        DataSet VratGraf();
        /// <summary>Vrací dataset s inflační řadou</summary>
        DataSet VratInflaci();
        /// <summary>Vrátí součet neexistujících skupin</summary>
        double VratSoucetNeexistujiciSkupiny(int kod);
    }
}
