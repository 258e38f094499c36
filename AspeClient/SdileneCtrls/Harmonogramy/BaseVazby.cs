using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;
using AspeClient.Harmonogram.Definice;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Vazba mezi dvěma prvky harmonogramu, jeden řádek tabulky "vazby" (r_vazby: kod, k_strom_od, k_strom_predch_od,
    /// k_strom_do, k_strom_predch_do, typ_vazby, odstup). Kreslí se jako lomená čára od začátku (typ 0) nebo od konce
    /// (ostatní typy) prvku Od k začátku prvku K, zakončená šipkou. Body jsou body čáry z posledního kreslení; podle nich
    /// se vazba hledá pod myší. Vazba, jejíž prvek není v paměti nebo se nekreslí, nemá body.
    /// </summary>
    public abstract class BaseVazby
    {
        /// <summary>O kolik bodů čára vybíhá před začátek nebo za konec prvku, než se lomí.</summary>
        public const float Presah = 6f;

        public int Kod { get; set; }
        public int Od_kod { get; set; }
        public int K_kod { get; set; }
        public int Od_radek { get; set; }
        public int K_radek { get; set; }
        /// <summary>Odstup ve dnech.</summary>
        public int Odstup { get; set; }
        /// <summary>Typ vazby (TYP_VAZBY): 0 od začátku k začátku, 1 od konce k začátku.</summary>
        public byte Typ { get; set; }
        public BaseItem Od { get; set; }
        public BaseItem K { get; set; }
        /// <summary>Vazba záložního harmonogramu; kreslí se šedě.</summary>
        public bool isZaloha { get; set; }
        /// <summary>Body lomené čáry z posledního kreslení.</summary>
        public PointF[] Body { get; set; } = new PointF[0];

        public abstract TYP_VAZBY_CHYBY ZalozVazbu();
        /// <summary>Založí vazbu, jejíž konec je místo prvku jeho milník (rs_kod milníku; 0 = prvek sám).</summary>
        public abstract TYP_VAZBY_CHYBY ZalozVazbu(int kodMilnikuOd, int kodMilnikuK);
        public abstract TYP_VAZBY_CHYBY ZmenVazbu();
        public abstract void ZrusVazbu();
        /// <summary>Uzly, kterým server při poslední změně vazby posunul data.</summary>
        public abstract ArrayList Vrat_retUpdateVazby();

        /// <summary>
        /// Body lomené čáry vazby mezi obdélníky prvků: od levého (typ 0) nebo pravého okraje prvku Od, ve výšce
        /// jeho středu, k levému okraji prvku K. Začíná-li K dřív, než čára vyběhne z Od, vede čára mezi řádky zpět.
        /// </summary>
        public static PointF[] SpocitejBody(RectangleF od, RectangleF k, byte typ)
        {
            float yOd = od.Y + od.Height / 2;
            float yK = k.Y + k.Height / 2;
            if (typ == (byte)TYP_VAZBY.Z_ZAHAJENI)
            {
                float x = Math.Min(od.Left, k.Left) - Presah;
                return new PointF[] { new PointF(od.Left, yOd), new PointF(x, yOd), new PointF(x, yK), new PointF(k.Left, yK) };
            }
            float x1 = od.Right + Presah;
            if (k.Left >= x1)
                return new PointF[] { new PointF(od.Right, yOd), new PointF(x1, yOd), new PointF(x1, yK), new PointF(k.Left, yK) };
            // Mezi řádky: prvek má nad i pod sebou 3 body mezery (CasovaOsa.VypocetSouradnic).
            float yMezi = yK > yOd ? k.Top - 3 : k.Bottom + 3;
            float x2 = k.Left - Presah;
            return new PointF[] { new PointF(od.Right, yOd), new PointF(x1, yOd), new PointF(x1, yMezi),
                                  new PointF(x2, yMezi), new PointF(x2, yK), new PointF(k.Left, yK) };
        }

        /// <summary>Obdélník prvku na řádku; milník je kosočtverec široký nejméně 16 bodů (BaseItem.VykresliZaRastr).</summary>
        protected static RectangleF ObdelnikPrvku(BaseItem prvek, int radek, VypocetSouradnic odkaz)
        {
            if (prvek is Milnik && prvek.MilnikyPH.Length > 0)
            {
                RectangleF r = odkaz(radek, prvek.MilnikyPH[0].Datum, prvek.MilnikyPH[0].Datum);
                if (r.Width < 16)
                {
                    r.X -= (16 - r.Width) / 2;
                    r.Width = 16;
                }
                return r;
            }
            return odkaz(radek, prvek.Zahajeni, prvek.Dokonceni);
        }

        /// <summary>
        /// Spočte body a nakreslí tenkou tmavou čarou vazbu i s odstupem (je-li nenulový); pod hlavičkou osy se nekreslí.
        /// </summary>
        public virtual void VykresliVazbu(Graphics gr, VypocetSouradnic odkaz, int vyskaRadkuHlavicky)
        {
            if (Od == null || K == null || Od_radek < 0 || K_radek < 0)
            {
                Body = new PointF[0];
                return;
            }
            Body = SpocitejBody(ObdelnikPrvku(Od, Od_radek, odkaz), ObdelnikPrvku(K, K_radek, odkaz), Typ);

            GraphicsState stav = gr.Save();
            try
            {
                OrizniPodHlavickou(gr, vyskaRadkuHlavicky);
                using (Pen pero = new Pen(isZaloha ? Color.Gray : Color.Black, 1))
                {
                    gr.DrawLines(pero, Body);
                }
                if (Odstup != 0)
                {
                    using (Brush stetec = new SolidBrush(isZaloha ? Color.Gray : Color.Black))
                    {
                        gr.DrawString(Odstup.ToString(), System.Windows.Forms.Control.DefaultFont, stetec, Body[1].X + 2, Math.Min(Body[1].Y, Body[2].Y));
                    }
                }
            }
            finally
            {
                gr.Restore(stav);
            }
        }

        /// <summary>
        /// Druhý krok kreslení: silnější šipka na konci vazby, kreslená až po všech čarách, aby ji žádná nepřekryla.
        /// </summary>
        public virtual void VykresliVazbuNeviditelnou(Graphics gr, VypocetSouradnic odkaz, int vyskaRadkuHlavicky)
        {
            if (Body.Length < 2)
                return;
            PointF hrot = Body[Body.Length - 1];
            GraphicsState stav = gr.Save();
            try
            {
                OrizniPodHlavickou(gr, vyskaRadkuHlavicky);
                using (Brush stetec = new SolidBrush(isZaloha ? Color.Gray : Color.Black))
                {
                    gr.FillPolygon(stetec, new PointF[] { hrot, new PointF(hrot.X - 5, hrot.Y - 3), new PointF(hrot.X - 5, hrot.Y + 3) });
                }
            }
            finally
            {
                gr.Restore(stav);
            }
        }

        private static void OrizniPodHlavickou(Graphics gr, int vyskaRadkuHlavicky)
        {
            RectangleF plocha = gr.VisibleClipBounds;
            gr.IntersectClip(new RectangleF(plocha.X, vyskaRadkuHlavicky, plocha.Width, Math.Max(0, plocha.Bottom - vyskaRadkuHlavicky)));
        }
    }
}
