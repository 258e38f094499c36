/*
 * Represents a KalkulacniVzorce node identified by kodUzlu. Its properties are read from and
 * written to the c_kv_pkv table, and its children are aggregations reached through
 * IteratorKalkulacniVzorce. Child iterators come back already reset, so callers can test IsDone
 * and read CurrentItem straight away.
 */
using System;
using AspeSdilene.Enums;
using AspeServer;
using System.Data;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public class KalkulacniVzorce : RemotingObject
    {
        internal int kodUzlu;
        internal int kodKV;

        public KalkulacniVzorce(int kodUzlu, int kodKV)
        {
            this.kodUzlu = kodUzlu;
            this.kodKV = kodKV;
        }


        /// <summary>
        /// Reuses a node already created under this code as DATOVA_ZAKLADNA when that node is a
        /// KalkulacniVzorce; otherwise it builds a new one.
        /// </summary>
        public static KalkulacniVzorce Create(int kod, int kodKV)
        {
            KalkulacniVzorce jz = AspeVratInterface.VratVytvorenyIPrvek(kod, TYP_UZLU.DATOVA_ZAKLADNA) as KalkulacniVzorce;
            if (jz == null)
                jz = new KalkulacniVzorce(kod, kodKV);
            
            return jz;
        }

        public AspeSdilene.Enums.TYP_UZLU TypPrvku
        {
            get { return AspeSdilene.Enums.TYP_UZLU.DATOVA_ZAKLADNA; }
        }

        public System.Data.DataSet VratVlastnosti()
        {
            // Selects all columns of the row whose kod matches kodUzlu; the code is written into
            // the filter as a quoted string.
            string[] atributy = new string[1] { "*" }; string where = string.Format("kod='{0}'", kodUzlu);
            DataSet dsc = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kv_pkv", atributy , where);

            return dsc;
        }

        public System.Data.DataSet VratVlastnosti(string[] pole)
        {
            string where = string.Format("kod='{0}'", kodUzlu);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kv_pkv", pole, where);
        }

        /// <summary>
        /// Requests the columns named in the first table of the given DataSet, so a DataSet with
        /// columns kod and nazev yields just those two columns of this node's row.
        /// </summary>
        public System.Data.DataSet VratVlastnosti(System.Data.DataSet pole)
        {
            string[] sloupce = new string[pole.Tables[0].Columns.Count];
            for (int i = 0; i != pole.Tables[0].Columns.Count; i++)
            {
                sloupce[i] = pole.Tables[0].Columns[i].ColumnName;
            }
            return VratVlastnosti(sloupce);
        }

        public void UlozVlastnosti(System.Data.DataSet hodnoty)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(hodnoty);
        }

        /// <summary>
        /// Deletes each child through the iterator first, then deletes its own row by passing its
        /// kod and razitko columns to SmazVety.
        /// </summary>
        public void SmazPrvek()
        {
            IIterator it = CreateChildIterator();
            while (!it.IsDone())
            {
                ((it.CurrentItem() as DatoveZakladny)).SmazPrvek();
                it.Next();
            }
            DataSet ds = VratVlastnosti(new string[2] { "kod", "razitko" });
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, true);
        }
        public IPrvek Parent
        {
            get
            {
                string[] pole = new string[1] { "k_predch" };
                DataSet ds = VratVlastnosti(pole);
                AspeVratInterface.VratIPrvek(TYP_UZLU.DATOVA_ZAKLADNA, Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0].ToString()));
                return null;
            }
        }

        public IIterator CreateChildIterator()
        {
            IteratorKalkulacniVzorce it = new IteratorKalkulacniVzorce(this);
            it.Reset();
            return it;
        }

        /// <summary>
        /// The type argument is ignored, so this returns the same iterator as the parameterless
        /// overload.
        /// </summary>
        public IIterator CreateChildIterator(TYP_UZLU typPrvku)
        {
            IteratorKalkulacniVzorce it = new IteratorKalkulacniVzorce(this);
            it.Reset();
            return it;
        }

        public TYP_UZLU[] MozneTypyNasledniku
        {
            get { return null; }
        }
    }
}
