using System;
using System.Windows.Forms;
using AspeSdilene;

namespace AspeClient.SdileneCtrls.GALVOTO
{
    /// <summary>
    /// Zobrazení výjimky uživateli: titulek je popis akce, při které chyba nastala,
    /// text je zpráva výjimky (a vnitřní výjimky); výjimka se zapíše i do logu klienta.
    /// </summary>
    public static class Vyjimky
    {
        public static void ZobrazVyjimku(this Exception ex, string titulek)
        {
            AspeSdilene.Tools.Publish(ex, "AspeClient.log");
            string text = ex.Message;
            if (ex.InnerException != null)
                text += Environment.NewLine + Environment.NewLine + ex.InnerException.Message;
            MessageBox.Show(text, titulek, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
