/*
 * A panel with a painted header strip HeaderHeight pixels high; the top Padding places its content
 * below that strip. OnPaint fills the header, lightened while the pointer is over it, writes
 * ZobrazenyText, draws a one-pixel border and then calls KresliZahlavi. Derived panels shift the
 * text by TextOffset and add their own header drawing in KresliZahlavi. Each setter that affects
 * the header invalidates, so the change shows at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Expander
{
    /// <summary>Styl zvýraznění záhlaví panelu při najetí myší (jména, jak je používají formuláře).</summary>
    public enum HotTrackStyle
    {
        /// <summary>
        /// None is the first member, so a panel whose style is never set gets no hover tint.
        /// </summary>
        None, Background, BackgroundImage, Border, Both, Click, ClickForColor, Color, ColorChange, ControlText,
        Default, Disabled, DottedLine, Exact, Gradient, Gripper, Hand, HeaderBorderExtended, HeaderGradient,
        HeaderOnly, HeaderSimple, HotAccent, Image, InactiveHotTrack, InternetExplorer, Lavander, LightImage,
        LinearColour, Lines, Native, Normal, Off, Office2003, Over, Repaint, SelectedHeader, SingleItemHighlight,
        Standard, Star, Style1, SystemDefault, Text, TextOnly, TopHalf, TopHeader, Underlined, VerticalBand, zadny,
        // names the report tabs (037) use: the panel tracks any style other than None the same way
        Gleam = Gradient, BackColorTrack = Background
    }

    /// <summary>Rychlost rozbalení panelu.</summary>
    public enum AnimationSpeed
    {
        Instant, TurboSpeed, Fast, Medium, Medium1, Normal, Automatic, Slow, SLOW
    }

    /// <summary>
    /// Panel se záhlavím: pruh výšky HeaderHeight s textem HeaderText (není-li zadán, Text),
    /// obsah pod ním. HomeLocation je výchozí umístění panelu na formuláři.
    /// </summary>
    public class AspePanel : Panel
    {
        /// <summary>
        /// Never null: the setter turns null into empty, and ZobrazenyText relies on that.
        /// </summary>
        private string _headerText = string.Empty;
        private int _headerHeight = 24;
        private Font _headerFont;
        private Color _headerColor = SystemColors.Control;
        private Color _headerTextColor = SystemColors.ControlText;
        private bool _hot;

        public AspePanel()
        {
            // ResizeRedraw repaints the header and border on resize; double buffering avoids
            // flicker when the header repaints on hover.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            _headerFont = new Font("Microsoft Sans Serif", 10F);
            // Top padding equal to the header keeps docked children below it; 1 px on the other
            // sides leaves the border visible.
            Padding = new Padding(1, _headerHeight, 1, 1);
        }

        [DefaultValue("")]
        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value ?? string.Empty; Invalidate(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        public int HeaderHeight
        {
            get { return _headerHeight; }
            set
            {
                _headerHeight = value;
                // Keeps Padding.Top equal to the header height, so the content moves with it.
                Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom);
                Invalidate();
            }
        }

        public Font HeaderFont
        {
            get { return _headerFont; }
            set { _headerFont = value; Invalidate(); }
        }

        public Color HeaderColor
        {
            get { return _headerColor; }
            set { _headerColor = value; Invalidate(); }
        }

        public Color HeaderTextColor
        {
            get { return _headerTextColor; }
            set { _headerTextColor = value; Invalidate(); }
        }

        public Point HomeLocation { get; set; }

        public HotTrackStyle HotTrackStyle { get; set; }

        /// <summary>Obdélník záhlaví.</summary>
        protected Rectangle HeaderRectangle
        {
            // The header is always at the top and spans the full width.
            get { return new Rectangle(0, 0, Width, _headerHeight); }
        }

        protected virtual string ZobrazenyText
        {
            // An empty HeaderText falls back to Text.
            get { return _headerText.Length > 0 ? _headerText : Text; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = HeaderRectangle;
            // A header height of zero means no header is painted.
            if (r.Height <= 0)
                return;
            // A Transparent header color means the panel's BackColor is used.
            Color barva = _headerColor == Color.Transparent ? BackColor : _headerColor;
            if (_hot && HotTrackStyle != HotTrackStyle.None)
                barva = ControlPaint.Light(barva);
            using (SolidBrush b = new SolidBrush(barva))
                e.Graphics.FillRectangle(b, r);
            // A 4 px margin plus TextOffset on the left and 4 px on the right: with AspeExpander's
            // 14 the text starts at x 18, is Width − 22 wide and is cut with an ellipsis.
            Rectangle textRect = new Rectangle(r.X + 4 + TextOffset, r.Y, r.Width - 8 - TextOffset, r.Height);
            TextRenderer.DrawText(e.Graphics, ZobrazenyText, _headerFont, textRect, _headerTextColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            // Width − 1 and Height − 1 keep the right and bottom lines of the pen inside the
            // control.
            using (Pen p = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            // Called last, so derived drawing lies over the header fill.
            KresliZahlavi(e.Graphics, r);
        }

        /// <summary>Odsazení textu záhlaví (místo pro ikonu).</summary>
        protected virtual int TextOffset
        {
            get { return 0; }
        }

        /// <summary>Doplňky záhlaví odvozených panelů.</summary>
        protected virtual void KresliZahlavi(Graphics g, Rectangle zahlavi)
        {
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The header is hot while the pointer is inside it, whatever HotTrackStyle is; the
            // style is checked only when painting.
            bool hot = HeaderRectangle.Contains(e.Location);
            if (hot != _hot)
            {
                _hot = hot;
                // Invalidating only on change, and only the header, keeps mouse moves cheap.
                Invalidate(HeaderRectangle);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the tint when the pointer leaves the panel, which OnMouseMove alone would
            // miss.
            if (_hot)
            {
                _hot = false;
                Invalidate(HeaderRectangle);
            }
        }
    }
}
