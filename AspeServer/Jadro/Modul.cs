/*
 * Ties one MODULY value to the user-login bookkeeping in AspeSpravce.AspeUzivatele and keeps a
 * reference count for each caller. Login checks, log-ons, log-offs and counts are forwarded with
 * this module's MODULY value. When AspeSpravce is null they fall back to false, 0, -1 or no
 * action. Reference counts are keyed by SdileneObjekty.KodVolajicihoUzivatele, so ZvetsReferenci,
 * SnizReferenci and PocetReferenci act on whichever caller code is current at the time of the
 * call. UvolnitPamet logs off users whose client application is not reported as connected, and
 * OverUzivatele turns a failed login check into an AspeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AspeServer.Jadro
{
    public class Modul : Remote
    {
        #region Properties
        private MODULY _modul;
        public String Nazev
        {
            get { return MODULY_NAZEV.NazevModulu(_modul); }
        }

        public MODULY TypModulu
        {
            get { return _modul; }
        }

        /// <summary>
        /// Maps a caller code (int) to a boxed int count. Every read and write locks its SyncRoot,
        /// so concurrent calls on the same Modul see consistent counts, and the counts are kept at
        /// 0 or above.
        /// </summary>
        private System.Collections.SortedList _slReference = new System.Collections.SortedList();

        #endregion

        #region Constructors
        public Modul(MODULY modul)
        {
            _modul = modul;
        }
        #endregion

        #region Overrides
        public override bool JeAktualniUzivatelPrihlasen
        {
            // With no AspeSpravce this returns false instead of throwing, so OverUzivatele treats
            // every caller as not signed in.
            get { return (AspeSpravce == null ? false : AspeSpravce.AspeUzivatele.JeAktualniUzivatelPrihlasenKModulu(this.TypModulu)); }
        }

        public override bool JeUzivatelPrihlasen(int k_uzivatel)
        {
            return (AspeSpravce == null ? false : AspeSpravce.AspeUzivatele.JeUzivatelPrihlasenKModulu(k_uzivatel,this.TypModulu));
        }

        public override void PrihlasAktualnihoUzivatele()
        {
            if ( AspeSpravce != null )
            {
                // logovani
                Logging.LogOut(Switches.MemorySwitch.Enabled, "Modul.PrihlasAktualnihoUzivatele", this.ToString() + " kod uzivatele: " + SdileneObjekty.KodVolajicihoUzivatele.ToString());

                AspeSpravce.AspeUzivatele.PrihlasAktualnihoUzivateleKModulu(this.TypModulu);
            }
        }

        public override void OdhlasAktualnihoUzivatele()
        {
            if ( AspeSpravce != null )
            {
                // logovani
                Logging.LogOut(Switches.MemorySwitch.Enabled, "Modul.OdhlasAktualnihoUzivatele", this.ToString() + " kod uzivatele: " + SdileneObjekty.KodVolajicihoUzivatele.ToString());

                AspeSpravce.AspeUzivatele.OdhlasAktualnihoUzivateleZModulu(this.TypModulu);
            }
        }

        public override void OdhlasUzivatele(int k_uzivatel)
        {
            if (AspeSpravce != null)
            {
                AspeSpravce.AspeUzivatele.OdhlasUzivateleZModulu(k_uzivatel, this.TypModulu);
            }
        }

        public override int PocetPrihlasenychUzivatelu
        {
            get 
            {
                if (AspeSpravce != null)
                {
                    // The count is scoped by both this module's MODULY value and IDFirmy.
                    return (AspeSpravce.AspeUzivatele.PocetPrihlasenychUzivateluKModulu(_modul, IDFirmy));
                }
                return 0;
            }
        }

        /// <summary>
        /// Vrati kod uzivatele na zadane idx do kolekce prihlasenych uzivatelu
        /// </summary>
        public override int KodPrihlasenehoUzivatelePodleIndexu(int idx)
        {
            if (AspeSpravce != null)
            {
                return AspeSpravce.AspeUzivatele.KodPrihlasenehoUzivatelePodleIndexu(idx);
            }
            // -1 means there is no user code because no AspeSpravce is attached.
            return -1;
        }

        public override bool UvolnitPamet
        {
            get 
            {
                // odhlasi vsechny uzivatle kteri neposilali zadny pozadavek za dlouhou dobu
                for (int idx = 0; idx < PocetPrihlasenychUzivatelu; idx = idx + 1)
                {
                    // The loop bound re-reads PocetPrihlasenychUzivatelu on each pass, so it
                    // shrinks as users are logged off inside the loop.
                    int k_uzivatel = KodPrihlasenehoUzivatelePodleIndexu(idx);
                    // AspeSpravce is copied to a local so the null check and the connection query
                    // use the same reference. If the manager is null, OdhlasUzivatele then does
                    // nothing.
                    modulSpravce mSpravce = AspeSpravce;
                    if (mSpravce == null || mSpravce.AspeUzivatele.JeKlientskaAplikacePripojena(k_uzivatel, IDFirmy) == false)
                    {
                        OdhlasUzivatele(k_uzivatel);
                    }
                }

                // The result is true only when no logged-in users remain after the sweep: 0
                // remaining gives true and 1 gives false. Without AspeSpravce the count is 0, so
                // the result is true.
                if ( PocetPrihlasenychUzivatelu > 0 )
                {
                    return false;
                }
                return true;
            }
        }

        public int PocetReferenci
        { 
            get 
            {
                // Only the current caller's count is returned, and a caller with no entry gets 0.
                return GetPocetReferenci(SdileneObjekty.KodVolajicihoUzivatele);
            } 
        }

        #endregion

        #region Public Methods

        int GetPocetReferenci(int kod)
        {
            // The same lock as in SnizReferenci and ZvetsReferenci, so a read never interleaves
            // with an update.
            lock (this._slReference.SyncRoot)
            {
                if (this._slReference.Contains(kod))
                {
                    return (int)this._slReference[kod];
                }
                else
                {
                    return 0;
                }
            }
        }  

        ///<summary>
        /// Snizi pocet referenci na modul o 1.
        ///</summary>
        public int SnizReferenci()
        {
            lock (this._slReference.SyncRoot)
            {
                int kod = SdileneObjekty.KodVolajicihoUzivatele;

                // V pripade, ze modul nenajde kod v seznamu referenci (napr. nebyl zavolan konstruktor), 
                // je pro dalsi bezprobleme volani vlozeny.
                if (this._slReference.Contains(kod))
                {
                    // For example, an entry of 2 becomes 1 and an entry of 0 would become -1
                    // before the clamp below.
                    int value = (int)this._slReference[kod];
                    value -= 1;

                    // reference nesmi jit do mineza
                    if (value < 0)
                    {
                        value = 0;
                    }
                    this._slReference[kod] = value;
                }
                else
                {
                    // A caller with no entry is stored at 0, so later calls find an entry and this
                    // call returns 0.
                    this._slReference.Add(kod, 0);
                }

                return (int)this._slReference[kod];
            }
        }

        ///<summary>
        /// Zvetsi pocet referenci na modul o 1.
        ///</summary>
        public int ZvetsReferenci()
        {
            lock (this._slReference.SyncRoot)
            {
                int kod = SdileneObjekty.KodVolajicihoUzivatele;

                if (this._slReference.Contains(kod))
                {
                    int value = (int)this._slReference[kod];
                    value += 1;
                    this._slReference[kod] = value;
                }
                else
                {
                    // The first call for a caller code creates the entry at 1. Two calls give 2,
                    // and one SnizReferenci after that gives 1.
                    this._slReference.Add(kod, 1);
                }

                return (int)this._slReference[kod];
            }
        }

        /// <summary>
        /// Throws AspeException with UzivatelNePrihlasenKModulu when the calling user is not
        /// signed in to this module. The message names the module and the user code.
        /// </summary>
        public void OverUzivatele()
        {
            // The message is the text from SdileneObjekty.ChyboveHlaseni for this module, followed
            // by a newline, the MODULY name and the caller code.
            if (!this.JeAktualniUzivatelPrihlasen)
            {
                //nejsi prihlasen k modulu
                int kdo = SdileneObjekty.KodVolajicihoUzivatele;
                StringBuilder sb = new StringBuilder();
                sb.Append(SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.UzivatelNePrihlasenKModulu, _modul));
                sb.AppendFormat("\nmodul: {0} k_uzivatel: {1}", this._modul.ToString(), kdo);
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.UzivatelNePrihlasenKModulu, sb.ToString());
            }
        }

        #endregion
    }
}
