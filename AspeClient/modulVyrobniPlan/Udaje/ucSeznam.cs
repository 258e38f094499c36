/*
 * Draws a time chart beside a tree. Each visible node with a valid start and end gets a bar on its
 * row, over labelled unit columns, with a vertical line at GlobalObj.TA. SetHScrollBar builds the
 * axis from the visible nodes. All pixel positions go through XDatumu and DatumX, which depend on
 * zacatekOsy, the scroll value and the current time unit. A left-button drag on a writable bar is
 * tracked across mouse down, move and up. On release, the shift in whole days is confirmed in
 * frmDragOptions and sent to ProvedPosun, and RefreshNeeded is raised so the owner can reload.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulVyrobniPlan.Ostatni;
using AspeSdilene.Enums;

namespace AspeClient.modulVyrobniPlan.Udaje
{
    /// <summary>
    /// Časový seznam výrobního plánu vedle stromu přehledu nebo stavby: pro každý viditelný uzel
    /// (GlobalObj.viditelneStavby / viditelneObjekty) pruh od zahájení do dokončení na řádku uzlu, svislá
    /// čára TA, vodorovný posuv v časové jednotce GlobalObj.casovaJednotka. Tažením pruhu (střed posouvá,
    /// okraj mění zahájení nebo dokončení) se přes frmDragOptions provede posun na serveru (ProvedPosun)
    /// a ohlásí se RefreshNeeded. Napsáno podle volajícího (modulVPControl) a prvků, které používá.
    /// </summary>
    public class ucSeznam : AspeClient.Tools.AspeBaseControl
    {
        public delegate void DataRefreshNeeded(object sender, EventArgs e);
        /// <summary>
        /// Raised only after a confirmed shift has been sent to the server; the control does not
        /// reload its own data.
        /// </summary>
        public event DataRefreshNeeded RefreshNeeded;

        /// <summary>
        /// Height of the label strip at the top; every bar row and hit test is shifted down by this
        /// amount.
        /// </summary>
        private const int hlavickaVyska = 20;
        /// <summary>
        /// How many pixels either side of a bar end count as grabbing that end instead of the whole
        /// bar.
        /// </summary>
        private const int okrajTazeni = 4;
        private readonly HScrollBar hScrollBar = new HScrollBar();
        private DateTime zacatekOsy = DateTime.Today;
        /// <summary>
        /// Number of units on the axis, used as the scroll maximum; it is at least 1.
        /// </summary>
        private int pocetJednotek = 1;

        /// <summary>
        /// Non-null only while a drag is in progress; OnPaint and OnMouseMove use this to tell
        /// whether a drag is active.
        /// </summary>
        private object tazenyUzel;
        private VPDragAction akceTazeni = VPDragAction.None;
        private int xStartTazeni;
        /// <summary>
        /// Mouse x at the start of the drag and now; their difference is the preview offset OnPaint
        /// applies to the dragged bar.
        /// </summary>
        private int xAktualni;

        public ucSeznam()
        {
            DoubleBuffered = true;
            hScrollBar.Dock = DockStyle.Bottom;
            hScrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(hScrollBar);
        }

        /// <summary>Připraví osu podle načtených dat a posune ji na začátek.</summary>
        public void Init()
        {
            SetHScrollBar();
            SetHScrollBarValue(0);
        }

        /// <summary>Rozsah posuvníku: od nejdřívějšího zahájení do nejpozdějšího dokončení viditelných uzlů (a TA).</summary>
        public void SetHScrollBar()
        {
            // GlobalObj.TA is the starting range, so its line stays inside the axis even when
            // every bar lies on one side of it.
            DateTime od = GlobalObj.TA, doDne = GlobalObj.TA;
            foreach (object data in VratViditelne())
            {
                DateTime z, d;
                if (!VratTermin(data, out z, out d))
                    continue;
                if (z < od) od = z;
                if (d > doDne) doDne = d;
            }
            zacatekOsy = ZacatekJednotky(od);
            // The axis starts at the first day of the unit holding the earliest date, and the +1
            // adds the unit holding the latest date.
            pocetJednotek = Math.Max(1, PocetJednotek(zacatekOsy, doDne) + 1);
            hScrollBar.Minimum = 0;
            hScrollBar.Maximum = pocetJednotek;
            // One page is the number of whole units that fit in the width; for example, 520 px at
            // 40 px per unit gives 13.
            hScrollBar.LargeChange = Math.Max(1, SirkaGrafu / SirkaJednotky);
            Invalidate();
        }

        public void SetHScrollBarValue(int hodnota)
        {
            // Clamps the value because ScrollBar.Value throws outside Minimum..Maximum; a date
            // before the axis start gives a negative count and becomes 0.
            hScrollBar.Value = Math.Max(hScrollBar.Minimum, Math.Min(hodnota, hScrollBar.Maximum));
        }

        /// <summary>Posune osu tak, aby datum bylo v zobrazené části.</summary>
        public void SetHScrollBarValue(DateTime datum)
        {
            SetHScrollBarValue(PocetJednotek(zacatekOsy, datum));
        }

        #region kreslení

        private int SirkaJednotky
        {
            // Pixels per unit are 60 for years, 50 for quarters and 40 for months.
            get { return GlobalObj.casovaJednotka == GlobalObj.CasovaJednotka.Rok ? 60 : (GlobalObj.casovaJednotka == GlobalObj.CasovaJednotka.Ctvrtleti ? 50 : 40); }
        }

        private int SirkaGrafu
        {
            get { return Math.Max(1, ClientSize.Width); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int prvni = hScrollBar.Value;
            // Draws as many unit columns as fit in the width, starting from the unit at the scroll
            // value.
            for (int i = 0; i * SirkaJednotky < SirkaGrafu; i++)
            {
                DateTime jednotka = PridejJednotky(zacatekOsy, prvni + i);
                int x = i * SirkaJednotky;
                g.DrawLine(GlobalObj.penLinkaSvetla, x, 0, x, ClientSize.Height - hScrollBar.Height);
                g.DrawString(PopisJednotky(jednotka), GlobalObj.fontMaly, GlobalObj.brushText, x + 2, 4);
            }
            g.DrawLine(GlobalObj.penLinkaTmava, 0, hlavickaVyska, SirkaGrafu, hlavickaVyska);

            foreach (object data in VratViditelne())
            {
                DateTime z, d;
                TreeNode uzel = VratUzel(data);
                // Nodes that are not in a tree, or that have no valid dates, get no bar.
                if (uzel == null || uzel.TreeView == null || !VratTermin(data, out z, out d))
                    continue;
                Rectangle radek = uzel.Bounds;
                int x1 = XDatumu(z), x2 = XDatumu(d);
                if (data == tazenyUzel)
                {
                    int posun = xAktualni - xStartTazeni;
                    // During a drag, posunStart moves only the start, posunEnd moves only the end,
                    // and drag moves both by the mouse offset.
                    if (akceTazeni != VPDragAction.posunEnd) x1 += posun;
                    if (akceTazeni != VPDragAction.posunStart) x2 += posun;
                }
                // Min and Abs keep the rectangle valid when a dragged end passes the other end;
                // the width is at least 2 px and the height at least 4 px.
                Rectangle pruh = new Rectangle(Math.Min(x1, x2), hlavickaVyska + radek.Top + 2, Math.Max(2, Math.Abs(x2 - x1)), Math.Max(4, radek.Height - 4));
                g.FillRectangle(data == GlobalObj.selectedStavba || data == GlobalObj.selectedObjekt ? GlobalObj.brushBarProgress : GlobalObj.brushPointCelkem, pruh);
                g.DrawRectangle(GlobalObj.penLinkaTmava, pruh);
            }

            int xTA = XDatumu(GlobalObj.TA);
            g.DrawLine(GlobalObj.penLinkaActual, xTA, hlavickaVyska, xTA, ClientSize.Height - hScrollBar.Height);
        }

        private int XDatumu(DateTime datum)
        {
            DateTime jednotka = ZacatekJednotky(datum);
            // Worked example: in monthly units, day 16 of a 30-day month gives cast = 15/30 = 0.5.
            // If that month is unit 3 from zacatekOsy and the scroll value is 1, x = (3 - 1 + 0.5)
            // * 40 = 100.
            double cast = (datum - jednotka).TotalDays / Math.Max(1, (PridejJednotky(jednotka, 1) - jednotka).TotalDays);
            return (int)((PocetJednotek(zacatekOsy, jednotka) - hScrollBar.Value + cast) * SirkaJednotky);
        }

        private DateTime DatumX(int x)
        {
            // This is the inverse of XDatumu. For example, x = 100 at 40 px with scroll value 1
            // gives 3.5 units, so unit 3 plus round(30 * 0.5) = 15 days, which is day 16.
            double jednotek = (double)x / SirkaJednotky + hScrollBar.Value;
            DateTime jednotka = PridejJednotky(zacatekOsy, (int)Math.Floor(jednotek));
            double dni = (PridejJednotky(jednotka, 1) - jednotka).TotalDays * (jednotek - Math.Floor(jednotek));
            return jednotka.AddDays(Math.Round(dni));
        }

        #endregion

        #region tažení

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Nothing can be dragged when GlobalObj.readOnly is set.
            if (e.Button != MouseButtons.Left || GlobalObj.readOnly)
                return;
            foreach (object data in VratViditelne())
            {
                DateTime z, d;
                TreeNode uzel = VratUzel(data);
                if (uzel == null || uzel.TreeView == null || !VratTermin(data, out z, out d) || !VratZapis(data))
                    continue;
                // Uses the same row offset as OnPaint, so a click hits the bar that is drawn
                // there.
                int y = hlavickaVyska + uzel.Bounds.Top;
                if (e.Y < y || e.Y > y + uzel.Bounds.Height)
                    continue;
                int x1 = XDatumu(z), x2 = XDatumu(d);
                // The start edge is tested first, so on a very narrow bar it wins. The middle
                // counts only strictly between the two ends, and a click outside the bar moves on
                // to the next node.
                if (Math.Abs(e.X - x1) <= okrajTazeni) akceTazeni = VPDragAction.posunStart;
                else if (Math.Abs(e.X - x2) <= okrajTazeni) akceTazeni = VPDragAction.posunEnd;
                else if (e.X > x1 && e.X < x2) akceTazeni = VPDragAction.drag;
                else continue;
                tazenyUzel = data;
                xStartTazeni = xAktualni = e.X;
                // Capturing the mouse keeps move and up events arriving even after the pointer
                // leaves the control.
                Capture = true;
                return;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (tazenyUzel != null)
            {
                xAktualni = e.X;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (tazenyUzel == null)
                return;
            object data = tazenyUzel;
            VPDragAction akce = akceTazeni;
            // The shift is the whole-day difference between the dates under the two x positions,
            // so a move smaller than one day yields 0 and nothing is sent.
            int pocetDni = (DatumX(e.X) - DatumX(xStartTazeni)).Days;
            // The drag state is cleared and the capture released before the modal dialog, so the
            // bar snaps back to its stored dates; the new dates appear only after RefreshNeeded.
            tazenyUzel = null;
            akceTazeni = VPDragAction.None;
            Capture = false;
            Invalidate();
            if (pocetDni == 0)
                return;

            DateTime z, d;
            VratTermin(data, out z, out d);
            DateTime noveZ = akce == VPDragAction.posunEnd ? z : z.AddDays(pocetDni);
            DateTime noveD = akce == VPDragAction.posunStart ? d : d.AddDays(pocetDni);
            // In the Prehled view the dragged data is a stavba node; this flag goes to both the
            // dialog (negated) and ProvedPosun.
            bool stavba = GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Prehled;
            using (frmDragOptions frm = new frmDragOptions())
            {
                frm.Init(akce, z, d, noveZ, noveD, !stavba, false);
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
                GlobalObj.modulVyrobniPlanI.ProvedPosun(VratKodRStrom(data), akce, frm.KVPOption, pocetDni, stavba);
            }
            if (RefreshNeeded != null)
                RefreshNeeded(this, EventArgs.Empty);
        }

        #endregion

        #region data uzlů

        private static ArrayList VratViditelne()
        {
            ArrayList seznam = GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Prehled ? GlobalObj.viditelneStavby : GlobalObj.viditelneObjekty;
            // A null list becomes empty, so callers loop without null checks.
            return seznam ?? new ArrayList();
        }

        private static bool VratTermin(object data, out DateTime zahajeni, out DateTime dokonceni)
        {
            zahajeni = dokonceni = DateTime.MinValue;
            if (data is GlobalObj.NodeDataStavba)
            {
                zahajeni = ((GlobalObj.NodeDataStavba)data).zahajeni;
                dokonceni = ((GlobalObj.NodeDataStavba)data).dokonceni;
            }
            else if (data is GlobalObj.NodeDataObjekt)
            {
                zahajeni = ((GlobalObj.NodeDataObjekt)data).zahajeni;
                dokonceni = ((GlobalObj.NodeDataObjekt)data).dokonceni;
            }
            // Returns false for an unknown type, for dates left at MinValue or MaxValue, or for a
            // start after the end; such nodes get no bar, no axis range and no drag.
            return zahajeni > DateTime.MinValue && dokonceni < DateTime.MaxValue && zahajeni <= dokonceni;
        }

        private static TreeNode VratUzel(object data)
        {
            if (data is GlobalObj.NodeDataStavba) return ((GlobalObj.NodeDataStavba)data).uzel;
            if (data is GlobalObj.NodeDataObjekt) return ((GlobalObj.NodeDataObjekt)data).uzel;
            return null;
        }

        private static bool VratZapis(object data)
        {
            // A stavba is writable only if it also has a positive kodRStrom, the code that
            // ProvedPosun receives.
            if (data is GlobalObj.NodeDataStavba) return ((GlobalObj.NodeDataStavba)data).zapis && ((GlobalObj.NodeDataStavba)data).kodRStrom > 0;
            if (data is GlobalObj.NodeDataObjekt) return ((GlobalObj.NodeDataObjekt)data).zapis;
            return false;
        }

        private static int VratKodRStrom(object data)
        {
            return data is GlobalObj.NodeDataStavba ? ((GlobalObj.NodeDataStavba)data).kodRStrom : ((GlobalObj.NodeDataObjekt)data).kodRStrom;
        }

        #endregion

        #region časové jednotky

        private static int MesicuJednotky
        {
            get { return GlobalObj.casovaJednotka == GlobalObj.CasovaJednotka.Rok ? 12 : (GlobalObj.casovaJednotka == GlobalObj.CasovaJednotka.Ctvrtleti ? 3 : 1); }
        }

        private static DateTime ZacatekJednotky(DateTime datum)
        {
            // Rounds down to the first month of the unit; for quarters, month 8 gives (8 - 1) / 3
            // * 3 + 1 = 7.
            int mesic = (datum.Month - 1) / MesicuJednotky * MesicuJednotky + 1;
            return new DateTime(datum.Year, mesic, 1);
        }

        private static DateTime PridejJednotky(DateTime datum, int pocet)
        {
            return datum.AddMonths(pocet * MesicuJednotky);
        }

        private static int PocetJednotek(DateTime od, DateTime doDne)
        {
            // Integer division counts only whole units; for quarters, from month 1 to month 5 of
            // the next year gives (12 + 5 - 1) / 3 = 5.
            return ((doDne.Year - od.Year) * 12 + doDne.Month - od.Month) / MesicuJednotky;
        }

        private static string PopisJednotky(DateTime jednotka)
        {
            switch (GlobalObj.casovaJednotka)
            {
                case GlobalObj.CasovaJednotka.Rok:
                    return jednotka.Year.ToString();
                case GlobalObj.CasovaJednotka.Ctvrtleti:
                    // The quarter label is the quarter number and the two-digit year; for example,
                    // month 7 gives quarter 3.
                    return string.Format("{0}/{1}", (jednotka.Month - 1) / 3 + 1, jednotka.Year % 100);
                default:
                    return jednotka.ToString("MM/yy");
            }
        }

        #endregion
    }
}
