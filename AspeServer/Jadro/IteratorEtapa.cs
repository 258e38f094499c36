/*
 * Walks the child nodes of a stage's tree record and hands out each one as an IPrvek, built from
 * the child's code and the stage's own tree code as predecessor. Reset must be called first. It
 * loads the array of child codes, optionally only those of one node type, and sets the position to
 * the first code. Next, CurrentItem, Count and the indexer then all work on the array from the
 * last Reset.
 */
using System;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    #region IteratorEtapa

    public class IteratorEtapa : RemotingObject, IIterator
    {

        #region Atributy
        /// <summary>
        /// -1 means no array is loaded, or the last Reset found no children.
        /// </summary>
        int iAktualniIndex = -1;
        Etapa _etapa;
        int[] poleKoduChild;
        /// <summary>
        /// The stage's tree code, passed with every child code so that each child is resolved under
        /// this parent.
        /// </summary>
        int _k_predch;
        TYP_UZLU _TypNaslednika;
        /// <summary>
        /// Neznamy means no filter; any other value makes Reset load only children of that type.
        /// </summary>
        TYP_UZLU _jenTenTyp;
        #endregion

        #region Konstruktory
        public IteratorEtapa(Etapa etapa)
        {
            _etapa = etapa;
            _k_predch = _etapa.KodRStrom;
            _jenTenTyp = TYP_UZLU.Neznamy;
            _TypNaslednika = _etapa.VratPouzityTypPrvnihoNaslednika(_etapa.KodRStrom);
        }

        public IteratorEtapa(Etapa etapa, TYP_UZLU jenTentoTyp)
        {
            _etapa = etapa;
            _k_predch = _etapa.KodRStrom;
            _jenTenTyp = jenTentoTyp;
            _TypNaslednika = jenTentoTyp;
        }
        #endregion


        #region Metody
        #region IIterator Members
        public bool IsDone()
        {
            // Returns true only while another item follows the current one. With three codes it is
            // true at index 1 and false at index 2. It is also false before a Reset that found
            // children.
            if (poleKoduChild != null && iAktualniIndex + 1 < poleKoduChild.Length && iAktualniIndex != -1)
            {
                return true;
            }
            else return false;
        }

        public IPrvek Reset()
        {
            // The child codes are fetched anew on each Reset.
            if (_jenTenTyp != TYP_UZLU.Neznamy) poleKoduChild = _etapa.VratKodyNaslednikuRStromu(_jenTenTyp);
            else poleKoduChild = _etapa.VratKodyNaslednikuRStromu();
            iAktualniIndex = 0;

            if (poleKoduChild != null && poleKoduChild.Length > 0)
                return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex], _k_predch);
            else
			{
				// Marks the iterator as empty so that IsDone reports false.
				iAktualniIndex = -1;
				return null;
			}
        }

        public IPrvek Next()
        {
            // After Reset on three codes, successive calls return the items at index 1, then 2,
            // then null. Without a Reset the array is null, so every call returns null.
            if (poleKoduChild != null && iAktualniIndex + 1 < poleKoduChild.Length)
            {
                iAktualniIndex = iAktualniIndex + 1;
                return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex], _k_predch);
            }
            else return null;
        }

        /// <summary>
        /// vrati aktualni prvek, pokud pole kodu neni prazdne, jinak null
        /// </summary>
        public IPrvek CurrentItem()
        {
            if (poleKoduChild != null && poleKoduChild.Length > 0)
                return AspeVratInterface.VratIPrvek(poleKoduChild[iAktualniIndex], _k_predch);
            else return null;
        }

        /// <summary>
        /// Pocet prvku kvuli nahledu na obsah iteratoru a dale ho lze vyuzit i k cyklu
        /// </summary>
        public int Count
        {
            get
            {
                if (poleKoduChild != null)
                {
                    return poleKoduChild.Length;
                }
                else return 0;
            }
        }

        /// <summary>
        /// Indexer kvuli snadnemu pouziti pri ruznych cyklech. Pri indexu mimo rozsah pole se vyhazuje IndexOutOfRangeException
        /// </summary>
        public IPrvek this[int index]
        {
            get
            {
                // Checks the index against the whole array, not the current position. A null array
                // also throws.
                if (poleKoduChild != null && index >= 0 && index <= (poleKoduChild.Length - 1))
                {
                    return AspeVratInterface.VratIPrvek(poleKoduChild[index], _k_predch);
                }
                else throw new IndexOutOfRangeException();
            }
        }
        #endregion
        #endregion

    }
    #endregion
}
