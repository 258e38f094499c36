/*
 * Remoting object whose VratIExportNab7 returns a new ExportNab7 built on the modulSpravce passed
 * to its constructor.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;


    public class ImportExport : RemotingObject, IImportExport
    {
        private modulSpravce spravce;

        public ImportExport(modulSpravce _spravce)
        {
            this.spravce = _spravce;
        }

        IExportNab7 IImportExport.VratIExportNab7()
        {
            return new ExportNab7(this.spravce);
        }
    }
}
