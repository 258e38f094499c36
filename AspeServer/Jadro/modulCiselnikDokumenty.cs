/*
 * Configures the document code list over c_doc, with its own CIS_DOKUMENTY permission names.
 */
using AspeSdilene;
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikDokumenty : modulCiselnik, AspeServer.Interface.ImodulCiselnik
    {

        private const MODULY _modul = MODULY.Dokumenty;

        public modulCiselnikDokumenty()
            : base(MODULY.Dokumenty)
		{
            _NazevTabulky = "c_doc";

            _UzPrava = new string[]{"CIS_DOKUMENTY", "CIS_DOKUMENTY_del", "CIS_DOKUMENTY_new", "CIS_DOKUMENTY_edit"};

		}

    }
}
