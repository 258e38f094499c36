/*
 * Process-wide static store for the earliest start and latest end dates, the current BaseItem, a
 * currency string and a flag for showing the backup schedule. The public constructor creates
 * nothing of its own, since every field is static and all instances and callers read and write the
 * same values. The two dates can only be changed together through NastavKritickeDatumy, which
 * keeps them ordered.
 */
using System;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;

namespace QuareNia.SdileneCtrls.Harmonogramy
{
    public class PrechodnaData
    {
        /// <summary>
        /// Both dates take DateTime.Now when the type is first initialized, from two separate reads
        /// of the clock.
        /// </summary>
        private static DateTime _Zahajeni_Min = DateTime.Now;
        private static BaseItem _PrvekStavby = null;
        private static string _mena = "";
        private static DateTime _Dokonceni_Max = DateTime.Now;
        private static bool _ZobrazZalohaHGM = false;
        public static DateTime Zahajeni_Min
        {
            get { return PrechodnaData._Zahajeni_Min; }
        }
        public static DateTime Dokonceni_Max
        {
            get { return PrechodnaData._Dokonceni_Max; }
        }
        /// <summary>
        /// Stores the dates in order, so Zahajeni_Min is never later than Dokonceni_Max. With zac
        /// on day 10 and kon on day 1, Zahajeni_Min becomes day 1 and Dokonceni_Max day 10.
        /// </summary>
        public static void NastavKritickeDatumy(DateTime zac, DateTime kon)
        {
            if (zac > kon)//pokud zac je > kon , nemel by se vubec zobrat
            {
                _Dokonceni_Max = zac;
                _Zahajeni_Min = kon;
                
            }
            else
            {
                _Dokonceni_Max = kon;
                _Zahajeni_Min = zac;
            }
        }
        public static BaseItem PrvekStavby
        {
            get { return PrechodnaData._PrvekStavby; }
            set { PrechodnaData._PrvekStavby = value; }
        }
        public static string mena
        {
            get { return PrechodnaData._mena; }
            set { PrechodnaData._mena = value; }
        }







        /// <summary>
        /// nastaveni zda je zobrazena nove nebo stara HGM
        /// </summary>
        public static bool ZobrazZalohaHGM
        {
            get { return _ZobrazZalohaHGM; }
            set { _ZobrazZalohaHGM = value; }
        }


        #region konstruktor
        public PrechodnaData()
        { }
        #endregion
    }
}
