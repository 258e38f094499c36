/*
 * Walks the order codes of one CUtvar and fetches each one as an IZakazka through
 * AspeVratInterface.VratIPrvek. Reset loads the code array and positions on the first entry. Next
 * and CurrentItem then move through that array, and Count and the indexer read the same array.
 * Until Reset is called the array is null, so Next returns null and Count is 0.
 */
using System;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    public class CIteratorUtvarZakazka : RemotingObject, IIterator
    {
        private CUtvar _utvar = null;
        /// <summary>
        /// -1 marks that no element is selected, either before Reset or after Reset finds no codes.
        /// </summary>
        private int iAktualniIndex = -1;
        public CIteratorUtvarZakazka(CUtvar utvar)
        {
            _utvar = utvar;
        }
        int[] poleKoduChild;

        #region IIterator Members

        /// <summary>
        /// Returns true only while the index points inside the loaded array, and CurrentItem uses
        /// this as its validity check.
        /// </summary>
        public bool IsDone()
        {
            if ((poleKoduChild == null) || (iAktualniIndex >= poleKoduChild.Length) || (iAktualniIndex == -1))
                return false;

            return true;
        }

        public IPrvek Reset()
        {
            poleKoduChild= _utvar.VratKodyZakazek();
            if (poleKoduChild != null)
            {
                iAktualniIndex = 0; 
                 return (IZakazka) AspeVratInterface.VratIPrvek(TYP_UZLU.ZAKAZKA, poleKoduChild[iAktualniIndex]);
            }
            else
            {
                iAktualniIndex = -1;
                return null;
            }
        }

        public IPrvek Next()
        {
            // The index advances even past the end, so after the last element every further call
            // keeps returning null.
            iAktualniIndex++;
            if ((poleKoduChild == null) || (iAktualniIndex >= poleKoduChild.Length))
                return null;

            return (IZakazka) AspeVratInterface.VratIPrvek(TYP_UZLU.ZAKAZKA, poleKoduChild[iAktualniIndex]);
        }

        public IPrvek CurrentItem()
        {
            if ((poleKoduChild != null) && (poleKoduChild.Length > 0) && (IsDone()))
                return (IZakazka) AspeVratInterface.VratIPrvek(TYP_UZLU.ZAKAZKA, poleKoduChild[iAktualniIndex]);

            return null;
            
         }

        public int Count
        {
            get {
                if (poleKoduChild != null)
                    return poleKoduChild.Length;
                else
                    return 0;
            }
        }

        public IPrvek this[int index]
        {
            get
            {
                if ((poleKoduChild == null) || (index < 0 || index > poleKoduChild.Length - 1))
                    throw new IndexOutOfRangeException();

                return (IZakazka) AspeVratInterface.VratIPrvek(TYP_UZLU.ZAKAZKA, poleKoduChild[index]);
            }
        }

        #endregion
    }
}
