using System;
using System.Drawing;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Stav tazeni popisku: misto stisku mysi, obdelnik a sipka popisku, kod popisku.
    /// </summary>
    internal struct DragStructPopisky
    {
        public int X;
        public int Y;
        public int kod;
        public RectangleF obdelnik;
        public PointF[] sipka;
    }

    /// <summary>
    /// Stav tazeni milniku: radek a x stisku mysi, obdelnik a kod milniku.
    /// </summary>
    internal struct DragStructMilniky
    {
        public int Line;
        public int X;
        public int kod;
        public RectangleF obdelnik;
    }

    /// <summary>
    /// Stav kresleni nove vazby: body od/k, prvky a datumy na obou koncich, typ vazby na strane "od".
    /// aktualni je true, dokud se vazba tahne.
    /// </summary>
    internal struct DragStructVazby
    {
        public bool aktualni;
        public PointF od;
        public PointF k;
        public object odPrvku;
        public object kPrvku;
        public DateTime od_datum;
        public DateTime k_datum;
        public TYP_VAZBY typ_vazby_od;
    }
}
