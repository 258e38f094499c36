using System.Collections;
using System.Data;
using AspeSdilene.Enums;

namespace AspeServer.Interface
{
    /// <summary>
    /// Objekt pro práci s licencemi
    /// </summary>
    public interface ILicence
    {
        /// <summary>
        /// Prihlasi licenci modulu.
        /// </summary>
        /// <returns></returns>
        bool PrihlasLicenciModulu(ModulyHWKlice modul);

        /// <summary>
        /// Odhlasi licenci modulu.
        /// </summary>
        void OdhlasLicenciModulu(ModulyHWKlice modul);

        /// <summary>
        /// Releases the licences of all modules at once.
        /// </summary>
        void OdhlasLicenciVsechModulu();

        /// <summary>
        /// Reads the licence codes; UlozKodyLicenci writes them back.
        /// </summary>
        DataTable VratKodyLicenci();
        void UlozKodyLicenci(DataTable table);
        /// <summary>
        /// The protikod overload counts licences against the given counter-code.
        /// </summary>
        int NactiPocetLicenciModulu(int modul, string protikod);
        int NactiPocetLicenciModulu(int modul);
        /// <summary>
        /// Lists the users holding a licence of the module.
        /// </summary>
        ArrayList PrihlaseniUzivatele(int modul);
        /// <summary>
        /// Sets the module licence from the counter-code and returns a count.
        /// </summary>
        int NastavLicenciDleProtikodu(ModulyHWKlice modul, string protikod);
        /// <summary>
        /// Lists the modules of the hardware key.
        /// </summary>
        DataTable ModulyHWKlice();
    }
}
