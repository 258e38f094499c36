/*
 * Two radio buttons with custom glyphs. AspeRadioButton paints everything itself: it clears the
 * area with BackColor and draws a circle, a dot when checked, the wrapped text and a dashed focus
 * frame, using gray tones when disabled. MyRadioButton instead lets the standard control paint
 * first and then covers the glyph area with its own circles at fixed positions. Both release their
 * optional components container in Dispose before disposing the base control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace AspeClient.SdileneCtrls.TextBoxs
{
    public class AspeRadioButton : RadioButton 
    {
        IContainer components = null;
        /// <summary>
        /// The base painter is not called, so the standard radio glyph never appears and all
        /// positions follow ClientSize.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            float[] dashValues = { 1, 2, 1, 2 };
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (Visible)
            {


                // The text area begins 15 pixels right of the circle with a 1 pixel top inset.
                // Since 2 + H - 4 is H - 2, a 100x17 client gives an 84x15 rectangle at (15,1).
                Rectangle rtg =
                    new Rectangle
                    {
                        Location = new Point(15, 1),
                        Size = new Size(ClientSize.Width - 16, 2 + ClientSize.Height - 4)
                    };

                SolidBrush bcolor = new SolidBrush(BackColor);
                // The fill is one pixel larger on each side, so the whole client area is cleared
                // before drawing.
                g.FillRectangle(bcolor, new Rectangle(-1, -1, ClientSize.Width + 1, ClientSize.Height + 1));


                if (Enabled)
                {
                    // The 12 pixel circle is centered on (6, H/2), and the 8 pixel dot at (2,
                    // H/2-4) shares that center; for example, H = 17 puts both at (6,8).
                    g.FillEllipse(new SolidBrush(Color.White),
                                                                 new Rectangle(0, ClientSize.Height / 2 - 6, 12, 12));
                    g.DrawEllipse(new Pen(new SolidBrush(Color.Gray), 1),
                                                                 new Rectangle(0, ClientSize.Height / 2 - 6, 12, 12));
                    if (Checked)
                    {

                        g.FillEllipse(new SolidBrush(Color.Black),
                                                                 new Rectangle(2, ClientSize.Height / 2 - 4, 8, 8));



                    }
                    TextRenderer.DrawText(g, Text, Font, rtg,
                                         ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                                         | TextFormatFlags.EndEllipsis);

                }
                else
                {
                    // Disabled drawing keeps the same geometry and swaps to a light gray outline,
                    // a dark gray dot and system GrayText for the text.
                    g.FillEllipse(new SolidBrush(Color.White),
                                         new Rectangle(0, ClientSize.Height / 2 - 6, 12, 12));
                    g.DrawEllipse(new Pen(new SolidBrush(Color.LightGray), 1),
                                       new Rectangle(0, ClientSize.Height / 2 - 6, 12, 12));

                    if (Checked)
                    {

                        g.FillEllipse(new SolidBrush(Color.DarkGray),
                                                                 new Rectangle(2, ClientSize.Height / 2 - 4, 8, 8));

                    }
                    TextRenderer.DrawText(g, Text, Font, rtg,
                                        SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                                        | TextFormatFlags.EndEllipsis);

                }

                // Focus is marked with a dashed frame around the text, not around the circle.
                if (Focused)
                {
                    Pen blackDash = new Pen(Color.Black, 1);
                    blackDash.DashPattern = dashValues;
                    g.DrawRectangle(blackDash, rtg);

                }


            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
    public class MyRadioButton : RadioButton
    {
        /// <summary>
        /// The glyph geometry is fixed in pixels and ignores the control's height. Both circles are
        /// centered on (6.5, 8.5), so the 9 pixel dot sits inside the 13 pixel circle.
        /// </summary>
        Rectangle smallCircle;
        Color smallCircleOnColour;
        Color smallCircleOffColour;
        Rectangle big_circle;
        Color big_circle_colour;
        Pen big_circle_outline;

        public MyRadioButton()
        {
            Invalidate();
            big_circle_colour = Color.White;
            smallCircleOnColour = Color.Gray;
            // Transparent has zero alpha, so filling with it leaves an unchecked button showing
            // only the white circle and its outline.
            smallCircleOffColour = Color.Transparent;
            smallCircle = new Rectangle(2, 4, 9, 9);
            big_circle = new Rectangle(0, 2, 13, 13);
            big_circle_outline = new Pen(new SolidBrush(Color.Black), 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The standard glyph and text are drawn first, and the circles below are painted over
            // the glyph area.
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillEllipse(new SolidBrush(big_circle_colour), big_circle);
            g.DrawEllipse(big_circle_outline, big_circle);

            if (Checked)
                g.FillEllipse(new SolidBrush(smallCircleOnColour), smallCircle);
            else
                g.FillEllipse(new SolidBrush(smallCircleOffColour), smallCircle);
        }

        IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
