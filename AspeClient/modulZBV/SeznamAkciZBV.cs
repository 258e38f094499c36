/*
 * Names a set of actions as an enum whose members take implicit integer values from zero, in
 * declaration order.
 */
namespace AspeClient.modulZBV
{
    public enum SeznamAkciZBV
    {
        /// <summary>
        /// Holds value zero, so it is the default for any unassigned variable of this type.
        /// </summary>
        Nic,
        ZmenaTypuZBV,
        HromadnaZmenaZBV,
        FiltrVse,
        FiltrNove,
        FiltrZmena,
        ExportZBVXC4,
        ExportZBVNDS,
        ExportZBVMMR,
        ImportZBVNDS,
        ImportZBVXC4,
        ImportZBVMMR,
        ExportZBV,
        ImportZBV,
        ExportZBVXDC,
        ImportZBVXDC,
        RefDok,
        WF,
        ZatrideniPolZBV,
        ExcelZBV,
        FiltrZmenaANove,
        DomerkaZBV

    }
}
