using System;
using System.Windows.Forms;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.Tools
{
  /// <summary>
  /// License calls are passed through to the server-side administration module, cast to ILicence.
  /// </summary>
  public class HWKlice
  {
    /// <summary>
    /// Prepne pocty dostupnych licenci
    /// </summary>
    public static Boolean PrihlasLicenciModulu(ModulyHWKlice modul)
    {
      // Unlike NactiPocetLicenciModulu, there is no null check here, so this needs
      // ModulASPESpravce to be set.
      return (SdileneObjekty.ModulASPESpravce as ILicence).PrihlasLicenciModulu(modul);
    }

    /// <summary>
    /// Prepne pocty licenci po odhlaseni
    /// </summary>
    public static void OdhlasLicenciModulu(ModulyHWKlice modul)
    {
      (SdileneObjekty.ModulASPESpravce as ILicence).OdhlasLicenciModulu(modul);
    }

    /// <summary>
    /// Nacte a overi pocet licenci na modulu
    /// </summary>
    /// <param name="modul">Cislo modulu ASPE</param>
    public static int NactiPocetLicenciModulu(int modul, string protikod)
    {
      // Without a server module the count is 0, which reads as no licenses.
      if (SdileneObjekty.ModulASPESpravce != null)
        return (SdileneObjekty.ModulASPESpravce as ILicence).NactiPocetLicenciModulu(modul, protikod);
      else
        return 0;
    }

    public static int NactiPocetLicenciModulu(int modul)
    {
      return NactiPocetLicenciModulu(modul, string.Empty);
    }
    

    /// <summary>
    /// Odhlasi pocet licenci pri chybe
    /// </summary>
    public static void OdhlasLicenciVsechModulu()
    {
      (SdileneObjekty.ModulASPESpravce as ILicence).OdhlasLicenciVsechModulu();
    }
  }
}
