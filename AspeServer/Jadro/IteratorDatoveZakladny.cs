/*
 * Walks the children of a DatoveZakladny node by position and turns each child's code into an
 * IPrvek through AspeVratInterface. The position starts at -1, so IsDone stays true until Reset
 * moves it to 0. After that, Next advances it and CurrentItem reads the child at that position
 * through the indexer. Count and child codes are asked of the node on every access, so the
 * iterator keeps no rows of its own between steps.
 */
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using AspeSdilene.Enums;
using AspeServer;
using System.Data.SqlClient;
using AspeServer.Interface;
using System.Data;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Konkretni iterator Aspe
    /// </summary>
    public class IteratorDatoveZakladny : RemotingObject, IIterator
    {
        int index = -1;

        /// <summary>
        /// Holds the tick value from the previous GetTickCoun call; it starts at 0, so the first
        /// call returns the full tick count.
        /// </summary>
        int tickCount;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int GetTickCount();

        /// <summary>
        /// Returns the milliseconds elapsed since the previous call and stores the current tick for
        /// the next one.
        /// </summary>
        private int GetTickCoun()
        {
            int pom = tickCount;
            tickCount = GetTickCount();
            return tickCount - pom;
        }

        DatoveZakladny dz;
        TYP_UZLU typPrvku;
        int kodParenta; //kod parenta kterem hledame deti

        public IteratorDatoveZakladny(DatoveZakladny dz)
        {
            this.dz = dz;
            typPrvku = dz.typUzlu;
            kodParenta = dz.kodUzlu;
        }

        public IteratorDatoveZakladny(DatoveZakladny dz, TYP_UZLU typPrvku)
        {
            this.dz = dz;
            this.typPrvku = typPrvku;
            kodParenta = dz.kodUzlu;
        }

        /// <summary>
        /// Finds the code of the child at zero-based position index by selecting the first index+1
        /// codes and taking the last returned row. For index 2 the selection is "TOP 3 kod" and the
        /// third row's code is returned. Returns -1 when no row comes back, or when the node type
        /// has no case and ds stays null.
        /// </summary>
        int VratKodDetiDlePoradi(int index)
        {
            string[] pole = new string[1];
            string poleDataTabulek;
            DataSet ds = null;

            pole[0] = string.Format("TOP {0} kod", index + 1);

            switch (typPrvku)
            {
                case TYP_UZLU.DATOVA_ZAKLADNA:
                    poleDataTabulek = string.Format("k_predch={0}",kodParenta);
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", pole, poleDataTabulek);
                    break;
                case TYP_UZLU.HMOTY:
                    poleDataTabulek = string.Format("k_dz={0}", kodParenta );
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty", pole, poleDataTabulek);
                    break;
                case TYP_UZLU.PROFESE:
                    poleDataTabulek = string.Format("k_dz={0}", kodParenta);
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_profese", pole, poleDataTabulek);
                    break;
                case TYP_UZLU.STROJE:
                    poleDataTabulek = string.Format("k_dz={0}", kodParenta);
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_stroje", pole, poleDataTabulek);
                    break;
                case TYP_UZLU.ZARIZENI:
                    poleDataTabulek = string.Format("k_dz={0}", kodParenta);
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_ostatni", pole, poleDataTabulek);
                    break;
                // Aggregations come from a stored procedure instead, which gets indexPozice and
                // the same TOP clause as its @what parameter.
                case TYP_UZLU.DZ_AGREGACE:
                    SqlParameter[] sqlPomParam = new SqlParameter[3];
                    sqlPomParam[0] = new SqlParameter("@index_pozice", SqlDbType.VarChar);
                    sqlPomParam[0].Value = indexPozice;
                    sqlPomParam[0].Direction = ParameterDirection.Input;
                    sqlPomParam[1] = new SqlParameter("@what", SqlDbType.VarChar);
                    sqlPomParam[1].Value = pole[0];
                    sqlPomParam[1].Direction = ParameterDirection.Input;
                    sqlPomParam[2] = new SqlParameter("@pocet", SqlDbType.Int);
                    sqlPomParam[2].Value = 0;
                    sqlPomParam[2].Direction = ParameterDirection.Input;

                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratAgregace", sqlPomParam);
                    break;
            }

            if (ds != null && ds.Tables[0].Rows.Count != 0)
                return Convert.ToInt32(ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1][0]);
            else
                return -1;
        }

        /// <summary>
        /// Returns the first child, or null when the indexer rejects position 0.
        /// </summary>
        public IPrvek Reset()
        {
            index = 0;
            return CurrentItem();
        }

        public IPrvek Next()
        {
            index++;
            if (index < Count)
                return CurrentItem();
            else
                return null;
        }

        /// <summary>
        /// True both before Reset (index -1) and once Next has moved past the last child.
        /// </summary>
        public bool IsDone()
        {
            if (Count <= index || index < 0)
                return true;
            else
                return false;
        }

        public int Count
        {
            get { return dz.VratPocetDeti(); }
        }

        /// <summary>
        /// Returns null instead of throwing when the position is out of range or the node reports
        /// -1 for it.
        /// </summary>
        public IPrvek this[int index]
        {
            get
            {
                int kod = dz.VratKodDetiDlePoradi(index);
                if ((Count > index) && (index >= 0) && (kod != -1))
                    return AspeVratInterface.VratIPrvek(typPrvku, kod);

                return null;
            }
        }
        public string indexPozice="";
        public IPrvek CurrentItem()
        {
            return this[index];
        }
    }
}
