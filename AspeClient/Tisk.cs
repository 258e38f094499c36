/*
 * Maps a requested report type to the report class that handles it and creates an instance of that
 * class.
 */
using AspeServer;
using AspeSdilene;
using Interface = AspeServer.Interface;
using AspeClient.CR_cz.Modul_04_Kalkulace;
using AspeClient.CR_cz;
using AspeClient.CR_cz.Modul_01_ASPE;
using System.Data;

namespace AspeClient
{
  public class Tisk
  {
      /// <summary>
      /// Outside code cannot create instances, so the class is used only through its static method.
      /// </summary>
      private Tisk()
      {
      }

      public static void Tiskni(Interface.TISK_TYP_SESTAVY sestava, AspeClient.SdileneCtrls.PrintForm.SmerTisku vystup, DataSet data)
      {

          // Each listed report type constructs its own report class; any other type leaves the
          // switch with nothing done.
          switch (sestava)
          {
              case Interface.TISK_TYP_SESTAVY.KALKULACE : CR_TiskKV cr = new CR_TiskKV();
                  break;
              case Interface.TISK_TYP_SESTAVY.SOUHRRPR : new AspeClient.CR_cz.CR_SouhrRozp();
                  break; 
              case Interface.TISK_TYP_SESTAVY.SOUHRRPRVAZBA : new CR_SouhrRozpObjekt();
                  break;
              case Interface.TISK_TYP_SESTAVY.DOD : new AspeClient.CR_cz.Modul_01_ASPE.CR_TiskDOD();
                  break;

          }
      }
  }
}
