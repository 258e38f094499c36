/*
 * Walks the direct successors of one budget item in the tree. Reset loads their codes from the
 * item, optionally only nodes of one type, and returns the first; Next advances one step;
 * CurrentItem and the indexer turn a code into an element. Every element is resolved with the
 * item's own tree code as predecessor. Until Reset is called the code array is null, so Next and
 * CurrentItem return null, Count is zero and the indexer throws.
 */
using System;

using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    public class  IteratorPolozkaRozpoctu :RemotingObject,IIterator
    {
        private  int[] poleKoduChild;    //naslednici aktualnich nabidek
	    /// <summary>
	    /// -1 means no position: either Reset has not run yet, or it found no successors.
	    /// </summary>
	    private  int iAktualniIndex = -1; //aktualni index instance
        private  int _k_predch;
        private  PolozkaRozpoctu _pr;
        private  TYP_UZLU _TypNaslednika;
        /// <summary>
        /// Zero means no type filter; the second constructor sets it so that Reset asks only for
        /// successors of that type.
        /// </summary>
        private  TYP_UZLU _jenTenTyp;

        //konstruktor
        public IteratorPolozkaRozpoctu(PolozkaRozpoctu pr)
        {
            _pr = pr;
            _k_predch = _pr.KodRStrom;
             _TypNaslednika = _pr.VratPouzityTypPrvnihoNaslednika(_pr.KodRStrom);
             _jenTenTyp = 0;
        }
        public IteratorPolozkaRozpoctu(PolozkaRozpoctu pr, TYP_UZLU jenTentoTyp)
        {
            _pr = pr;
            _k_predch = _pr.KodRStrom;
             _jenTenTyp = jenTentoTyp;
            _TypNaslednika = jenTentoTyp;
        }

        //metody
        public Boolean IsDone() //vraci false kdyz dosel na konec pole
        {
            // True only while Reset has found codes and the current index still has a successor;
            // with 3 codes it is true at index 0 and 1 and false at index 2.
            if(poleKoduChild == null || ((this.iAktualniIndex+1) >= poleKoduChild.Length) || this.iAktualniIndex == -1) {
                    return false;
                }
                else {
                    return true;
                }
        }

        public IPrvek Reset() //vraci prvek na index vynulovani
        { 
            // The codes are reloaded on every Reset, so a new pass sees successors added or
            // removed since the last one.
            if(_jenTenTyp != 0)
                this.poleKoduChild = this._pr.VratKodyNaslednikuRStromu(_jenTenTyp);
            else
                this.poleKoduChild = this._pr.VratKodyNaslednikuRStromu();
            this.iAktualniIndex=0;
            if(poleKoduChild == null || poleKoduChild.Length == 0){
                this.iAktualniIndex = -1;
                return null;
            }
            else{
                return AspeVratInterface.VratIPrvek(this.poleKoduChild[iAktualniIndex], _k_predch);
            }
        }

        public IPrvek CurrentItem() { //vraci aktualni prvek
            if(poleKoduChild == null || poleKoduChild.Length == 0){
                return null;
            }
            else {
                return AspeVratInterface.VratIPrvek(this.poleKoduChild[iAktualniIndex], _k_predch);
            }
        }

        public IPrvek Next()
        {
            // Next never moves past the last code: at the end it returns null and leaves the index
            // where it is.
            if (poleKoduChild == null || (iAktualniIndex + 1) >= poleKoduChild.Length)
            {
                return null;
            }
            else
            {
                iAktualniIndex++;
                return AspeVratInterface.VratIPrvek(this.poleKoduChild[iAktualniIndex], _k_predch);
            }
        }

        public int Count { //vraci pocet naslednu v poly
            get {
                if (poleKoduChild == null) {
                    return 0;
                }
                else {
                    return poleKoduChild.Length;
                }
            } 
        }

        public IPrvek this[Int32 index]
        {
            get
            {
                // Access here does not depend on the current position; any index outside
                // 0..Count-1 throws, and so does every index before Reset.
                if (this.poleKoduChild == null || index < 0 || index > poleKoduChild.Length-1)
                    throw new IndexOutOfRangeException();
                else {
                    return (AspeVratInterface.VratIPrvek(this.poleKoduChild[index], _k_predch));
                }
            } 

        }    
    }
}
