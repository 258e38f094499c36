using System.Data;
using AspeSdilene.Enums;
using AspeSdilene.Struct;

namespace AspeServer.Interface
{
    public interface IDatoveZakladny : IPrvek
    {
        /// <summary>
        /// Returns the text shown for this node in the tree.
        /// </summary>
        string VratPopisDoStromu();
        /// <summary>
        /// Returns the text shown when a price list is deleted.
        /// </summary>
        string VratPopisProMazaniPR();
        DataSet VratVlastnosti();
        DataSet VratVlastnostiDeti(string[] pole);
        int VratPocetDeti();

        /// <summary>
        /// Vrati sadu hodnot vztahujici se ke kalkulacnimu vzorci v parametru
        /// </summary>
        /// <param name="kodKV">kod kv k jakemu se maji hodnoty ziskat</param>
        /// <returns></returns>
        DataSet VratKV(int kodKV);
        /// <summary>
        /// Takes the manager as an untyped object, so callers must pass the type the implementation
        /// expects.
        /// </summary>
        void setSpravce(object spravce);
    }
}
