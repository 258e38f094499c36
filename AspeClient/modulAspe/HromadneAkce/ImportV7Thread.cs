/*
 * Builds sorted lookup tables for an import and runs one import operation through events.
 * StructPreCachedSLists fills two tables from database queries and leaves the other six empty.
 * ImportV7Thread.Starter waits half a second, raises OnOperace with the stored context, then
 * passes the value that handler returned on to OnOperaceHotova.
 */
using System.Collections;
using System.Threading;

using System.Data;

using AspeServer.Interface;


namespace AspeClient.modulAspe.HromadneAkce
{
    public struct StructPreCachedSLists
    {
        public SortedList sl_kv_typy;
        public SortedList sl_mj;
        public SortedList sl_kategorie;
        public SortedList sl_partneri;
        public SortedList sl_partneri_nazvy;

        public SortedList sl_utvaryCRC32;

        public SortedList sl_dodatky;

        public SortedList sl_odkazy_monitoringu;

        public StructPreCachedSLists(IImportHelper impHelper)
        {
            sl_mj = new SortedList();

            DataSet ds = impHelper.VratDataTabulky("c_kv_typy", new[] { "distinct znacka", "RTRIM(znacka) as _znacka", "kod" }, "LEN(znacka)>0 order by znacka");
            sl_kv_typy = new SortedList();
            // Keys are the trimmed names mapped to their codes; SortedList.Add throws on a
            // duplicate key, so the catch keeps the first code for each name and drops the rest.
            foreach (DataRow row in ds.Tables[0].Rows)
                try{ sl_kv_typy.Add(row["_znacka"], row["kod"]); }
                catch { }

            // Only categories whose parent has typ_zatrideni 9 are loaded; names are not made
            // distinct here, so duplicates fall to the catch.
            ds = impHelper.VratDataTabulky("c_kategorie", new[] { "znacka", "RTRIM(znacka) as _znacka", "kod" }, "k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9)");
            sl_kategorie = new SortedList();
            foreach (DataRow row in ds.Tables[0].Rows)
                try { sl_kategorie.Add(row["_znacka"], row["kod"]); }
                catch { }

            sl_partneri = new SortedList();
            sl_partneri_nazvy = new SortedList();
            sl_utvaryCRC32 = new SortedList();
            sl_dodatky = new SortedList();
            sl_odkazy_monitoringu = new SortedList();
        }
    }

    internal class ImportV7Thread
    {
        public delegate void OperaceCallBack(object context, object status, out object value);
        public event OperaceCallBack OnOperace;

        public delegate void OperaceHotovaCallBack(object status);
        public event OperaceHotovaCallBack OnOperaceHotova;

        AutoResetEvent napDone = new AutoResetEvent(false);

        private object _contextdata;

        private object out_value;

        public ImportV7Thread(object data)
        {
            _contextdata = data;
        }

        public void DoWork()
        {
            if (OnOperace != null)
            {
                // Status is always null here; the handler's out value is kept for OnOperaceHotova,
                // and with no handler out_value stays null on a fresh instance.
                OnOperace(_contextdata, null, out out_value);
            }

        }

        public void Starter()
        {
            System.Threading.Thread.Sleep(500);
            DoWork();
            // Signalled once the operation has returned, before the completion event is raised.
            napDone.Set();

            if (OnOperaceHotova != null)
                OnOperaceHotova(out_value);
        }
    }
}
