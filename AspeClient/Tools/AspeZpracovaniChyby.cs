/*
 * Handles unhandled thread exceptions by logging them and then showing either a plain message box
 * for SQL server errors or the error dialog. After the error dialog the application exits unless
 * the user chose Ignore.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using AspeSdilene;

using AspeClient.Tools;

namespace AspeClient.Tools
{
  public class AspeZpracovaniChyby
  {
    private AspeZpracovaniChyby()
    { }

    public static void ZpracujChybu(object sender, ThreadExceptionEventArgs t)
    {
      AspeSdilene.Tools.Publish(t.Exception, "AspeClient.log");

      // SQL server errors are recognised by a message that starts with the localized SQL-error
      // text.
      if (t.Exception.Message.StartsWith(Resource.VratString("resource_MF", "strChybaSQLServeru")))
      { MessageBox.Show(t.Exception.Message, Resource.VratString("resource_MF", "strASPE8NelzeUlozitVetu")); }
      else
      {
        // Vložena klasická obrazovka výskytu chyby.
        using (AppError2 frmError = new AppError2())
        {
          if (frmError.ShowDialog(t.Exception) != DialogResult.Ignore)
            Application.Exit();
        }
      }
    }
  }
}
