/*
 * Wraps a server variant and keeps in memory what has been read from it. The type/state and record
 * code are copied once at construction. The k_kv value and the price type are fetched from the
 * server on first read and cached. A static property holds one selected variant, shared by the
 * whole process.
 */
using System;
using System.Windows.Forms;


namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Due to minimalisation of iteration in server
    /// And to reduce the lifetime of IVariant objects
    /// Unnecessary iteration though the table is avoided.
    /// </summary>
    public class AktualniV
    {
        /// <summary>
        /// Backs the shared Varianta property and stays null until something assigns it.
        /// </summary>
        static AktualniV m_VybranaVar;
        AspeServer.Interface.IVarianta m_IVar;
        AspeSdilene.Enums.Zakazky_VAR_typ_stav m_TypStav;
        int m_KodVety;
        int m_K_kv;
        byte? m_typ_ceny_var;

        public static AktualniV Varianta
        {
            get { return m_VybranaVar; }
            set { m_VybranaVar = value; }
        }

        /// <summary>
        /// Replacing IVar later does not refresh TypStav, KodVety or any cached K_KV and TypCeny
        /// values.
        /// </summary>
        public AktualniV(AspeServer.Interface.IVarianta var)
        {
            m_IVar = var;
            m_TypStav = var.TypStav;
            m_KodVety = var.KodVety;
            m_K_kv = -1;
            m_typ_ceny_var = null;
        }

        public AspeServer.Interface.IVarianta IVar
        {
            get { return m_IVar; }
            set { m_IVar = value; }
        }

        public AspeSdilene.Enums.Zakazky_VAR_typ_stav TypStav
        {
            get { return m_TypStav; }
        }

        public int KodVety
        {
            get { return m_KodVety; }
        }

        public int K_KV
        {
            get
            {
                // The value -1 means not yet loaded. If the server itself returns -1, every read
                // calls VratVlastnost again. Assigning -1 forces a reload on the next read.
                if (m_K_kv == -1)
                {
                    m_K_kv = (int)IVar.VratVlastnost("k_kv");
                }
                return m_K_kv;
            }
            set { m_K_kv = value; }
        }

        public byte TypCeny
        {
            get
            {
                // Null means not yet loaded. Assigning a value through the setter skips the server
                // call.
                if (m_typ_ceny_var == null)
                {
                    m_typ_ceny_var = (byte)IVar.TypCeny;
                }
                return Convert.ToByte(m_typ_ceny_var);
            }
            set { m_typ_ceny_var = value; }
        }
    }
}
