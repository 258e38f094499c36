/*
 * Provides the icon code list over c_ikony. Both delete paths check the user first, and deletes
 * never send bitmap data.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikIkony : modulCiselnik, AspeServer.Interface.ImodulCiselnik
    {

        private const MODULY _modul = MODULY.Ikony;

        public modulCiselnikIkony()
            : base(MODULY.Ikony)
		{
            _NazevTabulky = "c_ikony";

            _UzPrava = new string[]{"CIS_Ikony", "CIS_Ikony_del", "CIS_Ikony_new", "CIS_Ikony_edit"};
		}
        // sejmi bitmapu z recordsetu
        public override void SmazVety(DataSet ds_vety)
        {
            OverUzivatele();
            // The bitmap column is removed before the delete, so image data is not sent along.
            // DataColumnCollection.Remove throws if the dataset lacks that column.
            ds_vety.Tables[0].Columns.Remove("bitmapa");
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds_vety);
        }

        public override void SmazVetu(int _kod, byte[] _razitko)
        {
            OverUzivatele();
            // Codes 1 and below cannot be deleted and raise strCannotDeleteRecord.
            if (_kod > 1)
            {
                // Builds a one-row dataset holding only the code and the caller's stamp, which is
                // all SmazVety receives.
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add(_NazevTabulky);

                t.Columns.Add("kod", typeof(Int32));
                t.Columns.Add("razitko", typeof(Byte[]));

                DataRow r = t.NewRow();
                r["kod"] = _kod;
                r["razitko"] = _razitko;
                t.Rows.Add(r);

                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);
            }
            else
                throw new AspeSdilene.AspeException(ErrorID.InternalFunctionalityError, StringResource.LoadString("strCannotDeleteRecord"), 0);
        }
    }
}
