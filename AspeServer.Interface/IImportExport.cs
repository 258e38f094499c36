/*
 * Single member that hands out an IExportNab7 instance.
 */
using AspeSdilene;

namespace AspeServer.Interface
{
    public interface IImportExport
    {
        IExportNab7 VratIExportNab7();
    }
}
