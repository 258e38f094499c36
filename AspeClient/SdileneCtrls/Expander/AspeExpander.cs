/*
 * A panel that collapses to its header and expands back, built on AspePanel's header painting. A
 * click on the header toggles Expanded, which switches Height between ExpandedHeight and
 * HeaderHeight and raises StatusChanged. With EnableAction, a click on the icon area raises
 * ActionClick instead. KresliZahlavi draws the icon or a triangle arrow into the space that
 * TextOffset reserves, and the mouse handlers track hovering over that area to repaint it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Expander
{
    /// <summary>Parametry změny stavu rozbalení.</summary>
    public class AspeExpanderEventArgs : EventArgs
    {
        public AspeExpanderEventArgs(bool expanded)
        {
            Expanded = expanded;
        }

        /// <summary>
        /// The state after the change for StatusChanged; the current state for ActionClick.
        /// </summary>
        public bool Expanded { get; private set; }
    }

    /// <summary>
    /// Sbalitelný panel: klik na záhlaví přepíná mezi výškou záhlaví a ExpandedHeight
    /// (pokud EnableExpand), změna se hlásí událostí StatusChanged; s EnableAction spouští ikona záhlaví ActionClick.
    /// </summary>
    public class AspeExpander : AspePanel
    {
        public delegate void AspeExpanderEventHandler(object sender, AspeExpanderEventArgs e);

        public event AspeExpanderEventHandler StatusChanged;

        /// <summary>
        /// Klik na ikonu akce v záhlaví (jen při EnableAction), např. otevření okna k úpravě textu panelu
        /// </summary>
        public event AspeExpanderEventHandler ActionClick;

        /// <summary>Ikona v záhlaví spouští akci (ActionClick) místo přepnutí rozbalení.</summary>
        public bool EnableAction { get; set; }

        /// <summary>
        /// The default of 100 is used until the panel is first collapsed or ExpandedHeight is set.
        /// </summary>
        private bool _expanded = true;
        private int _expandedHeight = 100;
        private bool _enableExpand = true;

        public Bitmap ActionIcon { get; set; }
        public Bitmap ExpandIcon { get; set; }

        /// <summary>Barva pod šipkou rozbalení, když je nad ní myš (Transparent = beze změny).</summary>
        public Color ButtonMouseHoverColor { get; set; } = Color.Transparent;

        /// <summary>
        /// The pointer is over the arrow area (x &lt; 16 inside the header).
        /// </summary>
        private bool _mysNadTlacitkem;

        /// <summary>Panel je vložen do jiného rozbalovacího panelu.</summary>
        public bool InsideExpander { get; set; }

        /// <summary>Nastavení z návrháře (019 frmUniversalImportExcel: false); vzhled panelu nemění.</summary>
        public bool UsingIS { get; set; }

        public bool EnableExpand
        {
            get { return _enableExpand; }
            set { _enableExpand = value; Invalidate(); }
        }

        public int ExpandedHeight
        {
            get { return _expandedHeight; }
            set
            {
                _expandedHeight = value;
                // While the panel is collapsed, the value is only stored and is applied at the
                // next expansion.
                if (_expanded)
                    Height = value;
            }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                // No change means no resize and no event.
                if (_expanded == value)
                    return;
                // Stores the current height before collapsing, so a height set by layout or
                // resizing comes back: a panel 180 high collapses to HeaderHeight and expands to
                // 180 again.
                if (!value)
                    _expandedHeight = Height;
                _expanded = value;
                Height = value ? _expandedHeight : HeaderHeight;
                Invalidate();
                OnStatusChanged(new AspeExpanderEventArgs(value));
            }
        }

        protected virtual void OnStatusChanged(AspeExpanderEventArgs e)
        {
            if (StatusChanged != null)
                StatusChanged(this, e);
        }

        protected override int TextOffset
        {
            // 14 px keeps the header text clear of the arrow or icon.
            get { return _enableExpand ? 14 : 0; }
        }

        protected override void KresliZahlavi(Graphics g, Rectangle zahlavi)
        {
            if (!_enableExpand)
                return;
            // An expanded panel shows ActionIcon, a collapsed one ExpandIcon.
            Bitmap ikona = _expanded ? ActionIcon : ExpandIcon;
            // Top of an 8 px arrow centered in the header: a header 24 high at Y 0 gives y = 8.
            int y = zahlavi.Y + (zahlavi.Height - 8) / 2;
            // Transparent has alpha 0, so by default no hover fill is drawn.
            if (_mysNadTlacitkem && ButtonMouseHoverColor.A != 0)
                using (SolidBrush pozadi = new SolidBrush(ButtonMouseHoverColor))
                    g.FillRectangle(pozadi, 1, zahlavi.Y + 1, 14, zahlavi.Height - 2);
            // A missing bitmap, or one 1 px wide, falls back to the drawn arrow.
            if (ikona != null && ikona.Width > 1)
            {
                g.DrawImage(ikona, 3, zahlavi.Y + (zahlavi.Height - ikona.Height) / 2);
                return;
            }
            // The triangle points down when expanded and right when collapsed, in the header text
            // color.
            Point[] sipka = _expanded
                ? new Point[] { new Point(4, y + 2), new Point(12, y + 2), new Point(8, y + 7) }
                : new Point[] { new Point(6, y), new Point(11, y + 4), new Point(6, y + 8) };
            using (SolidBrush b = new SolidBrush(HeaderTextColor))
                g.FillPolygon(b, sipka);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Base runs first, so AspePanel's hover state is kept as well.
            bool nad = _enableExpand && HeaderRectangle.Contains(e.Location) && e.X < 16;
            // Repaints only when the hover state changes, and only the header.
            if (nad != _mysNadTlacitkem)
            {
                _mysNadTlacitkem = nad;
                Invalidate(HeaderRectangle);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_mysNadTlacitkem)
            {
                _mysNadTlacitkem = false;
                Invalidate(HeaderRectangle);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // The action zone runs from x 0 to 3 px past the ActionIcon width (the icon is drawn
            // at x 3), or to 17 when there is no ActionIcon.
            if (EnableAction && HeaderRectangle.Contains(e.Location) && e.X < 3 + (ActionIcon != null ? ActionIcon.Width : 14))
            {
                if (ActionClick != null)
                    ActionClick(this, new AspeExpanderEventArgs(_expanded));
                // Returns so an action click never also toggles; with EnableAction this holds even
                // when nothing subscribes to ActionClick.
                return;
            }
            // Any other click in the header toggles; clicks below the header are ignored.
            if (_enableExpand && HeaderRectangle.Contains(e.Location))
                Expanded = !Expanded;
        }
    }
}
