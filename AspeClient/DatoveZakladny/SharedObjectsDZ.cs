/*
 * Keeps two static interface instances, one for the current data and one for the archive, shared
 * by every form. Each property fetches its instance from its own manager object on first read and
 * caches it. ResetModulyDatoveZakladny clears both caches, so the next read fetches again.
 */
using System.Windows.Forms;



namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Sdílená místa pro sdílené objekty pro různě vzdálené formuláře
    /// </summary>
    public static class SharedObjectsDZ
    {
        /// <summary>
        /// A null value means the instance has not been fetched yet, or that the cache was reset.
        /// </summary>
        private static AspeServer.Interface.ImodulDatoveZakladny _modulDatoveZakladny;
        private static AspeServer.Interface.ImodulDatoveZakladny _modulDatoveZakladnyArchiv;


        public static AspeServer.Interface.ImodulDatoveZakladny ModulDatoveZakladny
        {
            get
            {
                // If the manager returns null, the cache stays empty and the next read calls the
                // manager again.
                if (_modulDatoveZakladny == null)
                    initModulDatoveZakladny();

                return _modulDatoveZakladny;
            }
        }

        private static void initModulDatoveZakladny()
        {
            _modulDatoveZakladny = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny();
        }

        public static AspeServer.Interface.ImodulDatoveZakladny ModulDatoveZakladnyArchiv
        {
            get
            {
                if (_modulDatoveZakladnyArchiv == null)
                {
                    initModulDatoveZakladnyArchiv();
                }

                return _modulDatoveZakladnyArchiv;
            }
        }

        private static void initModulDatoveZakladnyArchiv()
        {
            _modulDatoveZakladnyArchiv = AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv.VratModulDatoveZakladny();
        }

        /// <summary>
        /// Only the cached references are cleared; the manager objects are not touched.
        /// </summary>
        public static void ResetModulyDatoveZakladny()
        {
            _modulDatoveZakladny = null;
            _modulDatoveZakladnyArchiv = null;
        }
    }
}
