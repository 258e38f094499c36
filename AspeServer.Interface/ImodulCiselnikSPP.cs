/*
 * Extends ImodulCiselnik with a single DataTable lookup, VratSPP_GRP.
 */
using System.Data;

namespace AspeServer.Interface
{
    public interface ImodulCiselnikSPP : ImodulCiselnik
    {
        DataTable VratSPP_GRP();
    }
}
