/*
 * Walks the direct successors of a variant's root tree node and returns each one as an IPrvek
 * built from its code and the root code. Reset loads the successor codes from the Varianta,
 * optionally only those of one node type. Reset must run before Next, CurrentItem, Count or the
 * indexer see any data. Reset yields the first element and Next each later one, while the indexer
 * reads any position without moving the cursor.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using AspeSdilene;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeServer.Interface.SharedDTO;

using AspeServer.Jadro;
using NLog;

using AspeShared;



namespace AspeServer.Jadro
{
	public class IteratorVarianta: RemotingObject, IIterator
	{
        
        /// <summary>
        /// Root tree code of the variant, passed with every child code to VratIPrvek as the
        /// predecessor.
        /// </summary>
        private int _k_predch;
        private Varianta _var;
        private int[] poleKoduChild;
        private TYP_UZLU _TypNaslednika;   // promenna, ktera je rovna _jenTenTyp, pokud je ten definovany atd.
        private TYP_UZLU _jenTenTyp;    // promenna, z konstruktoru - kterou si chci projit   
        /// <summary>
        /// Cursor into poleKoduChild; it is -1 before Reset and after a Reset that found no
        /// children.
        /// </summary>
        private	int iAktualniIndex = -1;

 


        //*********************************************************************************************
        public IteratorVarianta(Varianta var)
        {
            _var = var;
            _k_predch = var.KodRStrom;
            // NEURCENO makes Reset load successors of every type.
            _jenTenTyp = TYP_UZLU.NEURCENO;
            _TypNaslednika = _var.VratPouzityTypPrvnihoNaslednika(var.KodRStrom);
        }

        //*********************************************************************************************
        public IteratorVarianta(Varianta var, TYP_UZLU jenTenTyp)
        {
            _var = var;
            _k_predch = var.KodRStrom;
            _jenTenTyp = jenTenTyp;
            _TypNaslednika = jenTenTyp;

        }

        //*********************************************************************************************
        public bool IsDone()
		{
            // True only while another element follows the current one. With 3 codes it is true at
            // index 0 and 1, false at 2, and false before Reset.
            if ((poleKoduChild == null) || (iAktualniIndex + 1 >= poleKoduChild.Length) || iAktualniIndex == -1)
                return false;
			else return true;
		}

        //*********************************************************************************************
        public IPrvek Reset()
		{
            if (_jenTenTyp != TYP_UZLU.NEURCENO)
            {
                poleKoduChild = _var.VratKodyNaslednikuRStromu(_jenTenTyp);
            }
            else
            {
                poleKoduChild = _var.VratKodyNaslednikuRStromu();
            }
			iAktualniIndex = 0;

			if (poleKoduChild == null)
			{
				iAktualniIndex = -1;
				return null;
			}
			else
			{
				if (poleKoduChild.Length > 0)
				{
                    return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex], _k_predch);
				}
				else
				{
					iAktualniIndex = -1;
					return null;
				}
			}
    
		}

        //*********************************************************************************************
        public IPrvek Next()
		{
			// Once the end is reached the cursor stays on the last index, so repeated calls keep
			// returning null. With 3 codes, Reset gives [0], Next gives [1], then [2], then null.
			if ((poleKoduChild == null) || (iAktualniIndex+1 >=poleKoduChild.Length))
			{
				return null;
			}
			else
			{
				iAktualniIndex++;
				return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex], _k_predch);
			}
		}


        //*********************************************************************************************
        public IPrvek CurrentItem()
		{
			if ((poleKoduChild == null) || poleKoduChild.Length == 0)
			{
				return null ;
			}
			else
			{
                return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex], _k_predch);
			}
		}


        //*********************************************************************************************
        public int Count
		{
			get
			{
                return poleKoduChild == null ? 0 : poleKoduChild.Length;    
			}
		}


		public IPrvek this[ int index ]  
		{
			get
			{
                // Reads by absolute position whatever the cursor is; before Reset the array is
                // null, so every index throws.
                if ((poleKoduChild == null) || (index < 0) || (index > poleKoduChild.Length - 1))
				{
					throw new IndexOutOfRangeException();
				}
				else
				{
                    return AspeVratInterface.VratIPrvek(poleKoduChild[index], _k_predch);
				}
			}
		}
	}
}
