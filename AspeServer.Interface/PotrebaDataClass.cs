/*
 * Defines a serializable data object for one record. Most members are plain auto-properties, and
 * Id and S_Cin are aliases that read and write Kod and K_tm_cinnost. No setter raises change
 * notification, so callers must call notifyPropertyChanged themselves. The absolute/relative state
 * is kept in a single private flag that only the Absolutni setter writes. Pn_rozpis_abs reads that
 * flag, and both Absolutni and Relativni are derived from Pn_rozpis_abs, so the two always read as
 * opposites.
 */
using System;
using System.ComponentModel;

namespace AspeServer.Interface
{
    [Serializable()]
    public class PotrebaDataClass: INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the absolute/relative state and starts as false, so a new instance reads as
        /// relative until Absolutni is set.
        /// </summary>
        private bool absolutni=false;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name, and the null check skips the raise
        /// when nothing has subscribed.
        /// </summary>
        public void notifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public int     Kod { get; set; }
        public int     K_tm_cinnost { get; set; }
        public string  Znacka { get; set; }
        public string  Nazev { get; set; }
        public string  DZ { get; set; }
        public int?    K_typ_PKV { get; set; }
        public int?    Typ_zadani { get; set; }
        public int?    K_mj { get; set; }
        public decimal? Mnozstvi { get; set; }
        public decimal? Produktivita { get; set; }
        public decimal? JNC { get; set; }
        public decimal NC_Plan { get; set; }
        /// <summary>Faktor potřeby (jak ho vrací detail potřeby ze serveru).</summary>
        public decimal? Faktor { get; set; }
        public int? Typ_sazby { get; set; }
        public DateTime Zahajeni { get; set; }
        public int     Delka { get; set; }
        public decimal Procent_Hotovo { get; set; }
        public byte[] Razitko { get; set; }
        /// <summary>Kód potřeby, jak ho klient páruje s uzly (Node.KodPotreby); nové potřeby mají záporný.</summary>
        public int Id { get { return Kod; } set { Kod = value; } }
        /// <summary>Čeho je potřeba: činnosti (Cinnost), položky; null = dosud nepřiřazená.</summary>
        public AspeSdilene.Enums.TYP_UZLU? TypUzlu { get; set; }
        /// <summary>Kód činnosti TM, u které potřeba je (K_tm_cinnost).</summary>
        public int S_Cin { get { return K_tm_cinnost; } set { K_tm_cinnost = value; } }
        /// <summary>Kód položky, u které potřeba je (0 = přímo u činnosti).</summary>
        public int S_Pol { get; set; }
        /// <summary>
        /// Although it is typed bool?, it never returns null, because it maps the private flag
        /// straight to true or false.
        /// </summary>
        public bool? Pn_rozpis_abs
        {
            get
            {
                if (absolutni)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool Absolutni
        {
            get
            {
                // Pn_rozpis_abs is never null, so this check always passes, and the getter returns
                // the private flag.
                if (Pn_rozpis_abs is bool)
                {
                    if ((bool)Pn_rozpis_abs)
                    {
                        return true;
                    }
                }
                return false;
            }
            set
            {
                absolutni = value;
            }
        }
        /// <summary>
        /// Always the negation of Absolutni, so after Absolutni = true this reads false, and on a
        /// new instance it reads true.
        /// </summary>
        public bool Relativni
        {
            get
            {
                if (Pn_rozpis_abs is bool && (bool)Pn_rozpis_abs)
                {
                    return false;
                }
                return true;
            }
            set
            {
            }
        }


        
    }
}
