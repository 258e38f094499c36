/*
 * Adds a DataTable lookup and bulk rabat update to ImodulCiselnik.
 */
using System.Data;

namespace AspeServer.Interface
{
    public interface ImodulCiselnikRabatSkup : ImodulCiselnik
    {
        DataTable VratSeznamHmot(int kRabatSkup);

        void HromadnyUpdateRabat(int k_rabat);
    }
}
