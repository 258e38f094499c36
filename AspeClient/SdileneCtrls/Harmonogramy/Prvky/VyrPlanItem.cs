/*
 * Draws one bar of a production-plan schedule. The bar comes either from fixed start and end dates
 * with a node type, or from a server variant whose dates and state are read on each use.
 * VykresliZaRastr fills and outlines the bar in colours chosen by node type and, for plan states,
 * by typ_stav. VykresliPredRastr handles the label-arrow and end-text layers. Both get the bar's
 * rectangle from the supplied coordinate function for the given row, start and end.
 */
using System;
using System.Drawing;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.Harmonogramy.Popisky;
using QuareNia.SdileneCtrls.Harmonogramy;
using AspeClient.Harmonogram.Definice;

namespace AspeClient.SdileneCtrls.Harmonogramy.Prvky
{
    public class VyrPlanItem : BaseItem
    {
        public AspeServer.Interface.IVarianta m_var = null;
        private TYP_UZLU m_type;
        private DateTime _Zahajeni;
        private DateTime _Dokonceni;

        /// <summary>
        /// typ_stav is compared against these values; TS_Vysledna and any value not listed here
        /// take the last colour branch in VykresliZaRastr.
        /// </summary>
        public const int TS_Nabidka = 0;
        public const int TS_Vitezna_nabidka = 1;
        public const int TS_Realizace = 2;
        public const int TS_OP = 3;
        public const int TS_Vysledna = 4;

        /// <summary>
        /// Stays -1 until the variant constructor sets it; the field is public, so callers may
        /// change it after construction.
        /// </summary>
        public int typ_stav = -1;

        BasePopiskyNew[] descs = new BasePopiskyNew[0];

        /// <summary>
        /// Fixed-date mode: m_var stays null, so Zahajeni and Dokonceni return these values and
        /// typ_stav remains -1.
        /// </summary>
        public VyrPlanItem(DateTime commencement, DateTime completed, TYP_UZLU type) : base(0)
        {            
            _Zahajeni = commencement;
            _Dokonceni = completed;
            m_type = type;
        }
        public VyrPlanItem(AspeServer.Interface.IVarianta var) : base(0)
        {
            m_var = var;
            m_type = TYP_UZLU.HARM_PLAN_STAV;
            // The server value is unboxed as byte, so it must be stored as a byte; a DBNull here
            // throws.
            typ_stav = (byte)m_var.VratVlastnost("typ_stav");
        }
        public override DateTime Zahajeni
        {
            get {
                if (m_var == null)
                    return _Zahajeni;
                // Read from the variant on every call, so the bar follows server changes without
                // rebuilding the item.
                return (DateTime)(m_var.VratVlastnost("zahajeni"));
            }
        }

        public override DateTime Dokonceni
        {
            get
            {
                if (m_var == null)
                    return _Dokonceni;
                return (DateTime)(m_var.VratVlastnost("dokonceni"));
            }
        }
        public override string KoncovyText
        {
            get { return ""; }
        }
        public override AspeServer.Interface.IPrvekHarmonogram PrvekHarmonogram
        {
            get
            {
                return m_var as IPrvekHarmonogram;
            }
        }
        public override BasePopiskyNew[] PopiskyPH
        {
            get
            {
                return descs;
            }
            // The setter discards its value, so the POPISKY layer only ever sees the empty array
            // made at construction.
            set
            {
            }
        }
        public override void VykresliZaRastr(Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic)
        {
            // Winning-offer states are never drawn, even when visible.
            if (m_type == TYP_UZLU.HARM_PLAN_STAV && typ_stav == VyrPlanItem.TS_Vitezna_nabidka)
            {
                return;
            }
            RectangleF rec = fceVypoctuSouradnic(radek, Zahajeni, Dokonceni);
            Brush brush;
            Pen pen;
            Color pencolor = Color.Red;
            // Nothing is drawn when the rectangle lies wholly outside the visible clip region.
            if (gr.IsVisible(rec))
            {
                Color color;
                if (m_type == TYP_UZLU.HARM_PLAN_PHASE)
                {
                    pencolor = Color.Red;
                    color = Color.DodgerBlue;
                }
                else if (m_type == TYP_UZLU.CINNOST)
                {
                    pencolor = Color.Red;
                    color = Color.Blue;
                }
                else if (m_type == TYP_UZLU.HARM_PLAN_STAV)
                {
                    if (typ_stav == VyrPlanItem.TS_Nabidka)
                    {
                        pencolor = Color.LightSeaGreen;
                        color = Color.SkyBlue;
                    }
                    else if (typ_stav == VyrPlanItem.TS_Realizace)
                    {
                        // The border is orange once a closing date is set and LightSeaGreen while
                        // dat_uzaverky is DBNull. This needs m_var, which only the variant
                        // constructor sets.
                        if(m_var.VratVlastnost("dat_uzaverky")==DBNull.Value)
                            pencolor = Color.LightSeaGreen;
                        else
                            pencolor = Color.Orange;
                        color = Color.LightBlue;
                    }
                    else if (typ_stav == VyrPlanItem.TS_OP)
                    {
                        pencolor = Color.Red;
                        color = Color.LightSkyBlue;
                    }
                    else
                    {
                        pencolor = Color.Red;
                        color = Color.MediumSlateBlue;
                    }
                }
                else
                {
                    // Any other node type gets a gray fill and keeps the red pen set above.
                    color = Color.Gray;
                }

                brush = new SolidBrush(color);
                pen = new Pen(pencolor, SilaRamu);
                // Inset keeps the outline inside rec, so a thicker border stays within the filled
                // area.
                pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                
                gr.FillRectangle(brush, rec);
                gr.DrawRectangle(pen, rec.X, rec.Y, rec.Width, rec.Height);
            }
        }
        public override void VykresliPredRastr(Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic, TypyVrstev vrstva, int PocetRadkuHlavicky, CasovaJednotka CasJedn)
        {
            switch (vrstva)
            {
                case TypyVrstev.POPISKY:
                    foreach (BasePopiskyNew item in PopiskyPH)
                    {
                        item.KresliSipkuSem(gr, radek, fceVypoctuSouradnic, PocetRadkuHlavicky);
                    }
                    break;
                case TypyVrstev.KONCOVY_TEXT:
                    // KoncovyText here is always empty, so this branch draws only in a subclass
                    // that overrides it.
                    if (KoncovyText.Length > 0)
                    {
                        RectangleF rec = fceVypoctuSouradnic(radek, Zahajeni, Dokonceni);

                        using (Font fnt = new Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 9))
                        using (SolidBrush brush = new SolidBrush(Color.Black))
                        using (StringFormat frm = new StringFormat())
                        {
                            // The text starts at the bar's right edge and is centred vertically on
                            // it through LineAlignment.
                            PointF loc = new PointF(rec.Right, rec.Top + rec.Height / 2);
                            frm.LineAlignment = StringAlignment.Center;
                            gr.DrawString(KoncovyText, fnt, brush, loc, frm);
                        }
                    }
                    break;
            }
        }
    }
}
