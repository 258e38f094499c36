/*
 * Holds one milestone as plain get/set properties over private fields, with no validation or
 * change notification, so every value is kept exactly as set.
 */
using System;
using System.Drawing;

namespace AspeClient.SdileneCtrls.Harmonogramy.Prvky
{
    /// <summary>
    /// Milnik prvku harmonogramu, jeden radek tabulky "milniky" (kod, rs_kod, rs_k_predch, datum,
    /// nazev, text, znacka, typ_pozice, barva_ram, barva_text, barva_vypln); PoziceObdelniku je
    /// misto, kam byl milnik naposledy vykreslen.
    /// </summary>
    public class BaseMilnik : IMilnik
    {
        /// <summary>
        /// Defaults for a milestone created without values: white fill with black frame and text,
        /// and empty strings rather than null for the texts.
        /// </summary>
        private Color       _BarvaVyplne = Color.White;
        private Color       _BarvaRamecku = Color.Black;
        private Color       _BarvaPisma = Color.Black;
        private string      _Nazev = "";
        private string      _Popis = "";
        private string      _Znacka = "";
        /// <summary>
        /// When unset, Datum is DateTime.MinValue, while Kod, Rs_kod, Rs_k_predch and TypPozice are
        /// 0.
        /// </summary>
        private DateTime    _Datum;
        private int         _Kod;
        private int         _Rs_kod;
        private int         _Rs_k_predch;
        private byte        _TypPozice;
        /// <summary>
        /// Stays an empty rectangle at the origin until a position is stored, and an empty
        /// rectangle contains no point.
        /// </summary>
        private RectangleF  _PoziceObdelniku = new RectangleF(0, 0, 0, 0);

        public Color BarvaVyplne
        {
            get { return _BarvaVyplne; }
            set { _BarvaVyplne = value; }
        }

        public Color BarvaRamecku
        {
            get { return _BarvaRamecku; }
            set { _BarvaRamecku = value; }
        }

        public Color BarvaPisma
        {
            get { return _BarvaPisma; }
            set { _BarvaPisma = value; }
        }

        public string Nazev
        {
            get { return _Nazev; }
            // The setters accept null, so the non-null text defaults hold only until a caller
            // assigns null.
            set { _Nazev = value; }
        }

        public string Popis
        {
            get { return _Popis; }
            set { _Popis = value; }
        }

        public string Znacka
        {
            get { return _Znacka; }
            set { _Znacka = value; }
        }

        /// <summary>
        /// Any time of day is kept as set; the milestone dialog stores only the date.
        /// </summary>
        public DateTime Datum
        {
            get { return _Datum; }
            set { _Datum = value; }
        }

        public int Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }

        /// <summary>
        /// kod radku stromu (prvku), ke kteremu milnik patri
        /// </summary>
        public int Rs_kod
        {
            get { return _Rs_kod; }
            set { _Rs_kod = value; }
        }

        public int Rs_k_predch
        {
            get { return _Rs_k_predch; }
            set { _Rs_k_predch = value; }
        }

        public byte TypPozice
        {
            get { return _TypPozice; }
            set { _TypPozice = value; }
        }

        public RectangleF PoziceObdelniku
        {
            get { return _PoziceObdelniku; }
            set { _PoziceObdelniku = value; }
        }
    }
}
