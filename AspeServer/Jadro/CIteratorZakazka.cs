using System;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Iterates over the variant codes of one job; each variant is opened only when it is asked
    /// for, so every call returns an object freshly obtained from the manager.
    /// </summary>
    public class CIteratorZakazka : RemotingObject, IIterator
    {
        // reference na instanci zakázky, pro kterou je vytvořen iterátor   
        private CZakazka _zak;
        // pole kódù child objektù
        private Int32[] poleKoduChild;
        // aktuální index ve struktuøe agregace
        private int iAktualniIndex = -1;

        // konstruktor
        public CIteratorZakazka(CZakazka zak)
            : base()
        {
            _zak = zak;
        }

        // zjištìní jestli je konec prochození agregace
        public bool IsDone()
        {
            if (poleKoduChild == null || iAktualniIndex >= poleKoduChild.Length || iAktualniIndex == -1)
                return false;
            else
                return true;

        }

        // vrací první prvek z agregace
        public IPrvek Reset()
        {
            //naplnìní pole kódù variant pro danou zakázku
            poleKoduChild = _zak.VratKodyVariant();
            // Codes are read again on each Reset, so variants added since the previous pass are
            // included.
            if (poleKoduChild != null)
            {
                //inicializace indexu aktuální položky
                iAktualniIndex = 0;
                //pozicování do objektu aspe → metoda v objektu aspe získá instanci objektu s daným kódem
                return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(poleKoduChild[iAktualniIndex]);
            }
            else
            {
                //nastavuji aktuální index zpìt na inicializaèní hodnotu
                iAktualniIndex = -1;
                // Index -1 makes CurrentItem return null and IsDone false until the next
                // successful Reset.
                return null;
            }
                
        }

        // vrací následující prok v agregaci
        public IPrvek Next()
        {
            //zvednutí aktuálního indexu o jedna
            iAktualniIndex = iAktualniIndex + 1;

            //pokud je index menší než poèet prvkù, pak se vrací prvek
            if (poleKoduChild != null && iAktualniIndex < poleKoduChild.Length)
                return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(poleKoduChild[iAktualniIndex]);
            else
                return null;
        }

        // zjištìní aktuálního prvku v agregaci
        public IPrvek CurrentItem()
        {
            // IsDone is true only while the index lies inside the array, so this guards the array
            // access; after Next runs past the end, null is returned.
            if (poleKoduChild != null &&  poleKoduChild.Length > 0 && IsDone())
                return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(poleKoduChild[iAktualniIndex]);
            else
                return null;
        }

        //vlastnost pocet kolik je v agregaci prvkù
        public int Count
        {
            get
            {
                // Before the first Reset, or when the job returned no codes, the count is 0.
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
                // Positions are zero-based, for example 0 to 2 for three variants, and do not move
                // the current index.
                if (index < 0 || poleKoduChild == null || index > poleKoduChild.Length - 1)
                    throw new IndexOutOfRangeException();
                return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(poleKoduChild[index]);
            }
        }
    }
}
