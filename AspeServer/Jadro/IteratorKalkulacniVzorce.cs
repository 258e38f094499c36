/*
 * Iterates the aggregations stored under a KalkulacniVzorce node. Reset queries d_agregace for
 * rows whose k_str_dz equals the node code and caches the resulting DataSet. Count, Next and the
 * indexer all read that cached table, so Reset must run before any item can be returned.
 */
using System;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Interface;
using System.Data;

namespace AspeServer.Jadro
{
    public class IteratorKalkulacniVzorce : RemotingObject, IIterator
    {
        private DataSet ds;
        private KalkulacniVzorce dz;
        private int index = -1;

        public IteratorKalkulacniVzorce(KalkulacniVzorce dz)
        {
            this.dz = dz;
        }

        /// <summary>
        /// The type argument is ignored; items are always resolved as AGREGACE.
        /// </summary>
        public IteratorKalkulacniVzorce(KalkulacniVzorce dz, TYP_UZLU typPrvku)
        {
            this.dz = dz;
        }

        public IPrvek Reset()
        {
            
            string[] pole = new string[3]{"kod", "znacka", "nazev"};
            string word = string.Format("k_str_dz={0}", dz.kodUzlu);
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_agregace", pole, word);
            if (ds.Tables[0].Rows.Count > 0)
            {
                index = 0;
                return CurrentItem();
            }
            else
            {
                // With no rows the position goes back to -1, so IsDone reports true.
                index = -1;
                return null;
            }
        }

        public IPrvek Next()
        {
            index++;
            if (index < Count)
                return CurrentItem();
            else
                return null;
        }

        public bool IsDone()
        {
            if (Count <= index || index < 0)
                return true;
            else
                return false;
        }

        public int Count
        {
            get 
            {
                // Stays zero before the first Reset, while no DataSet has been loaded.
                int a = 0;
                if (ds != null)
                    a = ds.Tables[0].Rows.Count;
                return a;
            }
        }

        public IPrvek this[int index]
        {
            get
            {
                int kod = 0;
                if ((Count > index) && (index >= 0))
                {
                    // Column 0 is kod, the first of the three requested columns, and it is cast
                    // directly to int.
                    kod = (int)ds.Tables[0].Rows[index].ItemArray[0];
                    return AspeVratInterface.VratIPrvek(TYP_UZLU.AGREGACE, kod);
                }

                throw new IndexOutOfRangeException(
                    string.Format("není vybraný správný index, count : {0}, index: {1}", Count, this.index));
            }
        }

        public IPrvek CurrentItem()
        {
            return this[index];
        }
    }
}
