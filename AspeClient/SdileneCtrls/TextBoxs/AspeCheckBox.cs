/*
 * Draws a check box entirely by hand. Each paint clears the client area with BackColor, then draws
 * a square, a two-segment tick when checked, the wrapped text and a dashed focus frame, switching
 * to gray tones when disabled. Dispose releases the optional components container before the base
 * control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace AspeClient.SdileneCtrls.TextBoxs
{
    public class AspeCheckBox : CheckBox
    {
        IContainer components = null;
        /// <summary>
        /// The base painter is never called, so none of the standard glyph shows. Everything
        /// visible comes from the steps below, and all positions follow ClientSize.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // Dash pattern in pen-width units: 1 drawn, 2 skipped, repeated. It is used only for
            // the focus frame.
            float[] dashValues = { 1, 2, 1, 2 };

            g.SmoothingMode = SmoothingMode.AntiAlias;


            if (Visible)
            {


                // The text area starts 15 pixels right of the box and leaves a 1 pixel margin on
                // the right. For example, a 100x17 client gives an 84x15 rectangle at (15,0).
                Rectangle rtg =
                    new Rectangle
                    {
                        Location = new Point(15, 0),
                        Size = new Size(ClientSize.Width - 16, ClientSize.Height - 2)
                    };

                SolidBrush pen = new SolidBrush(BackColor);
                // The fill starts at -1 and is one pixel larger, so the whole client area, edges
                // included, is covered before anything else is drawn.
                g.FillRectangle(pen, new Rectangle(-1, -1, ClientSize.Width + 1, ClientSize.Height + 1));

                // The tick runs down from point to point1, then up to point3. With a height of 17
                // that is (2,7) to (5,10) to (9,3), inside the box that spans y 1 to 13.
                Point point = new Point(2, ClientSize.Height / 2 - 1);
                Point point1 = new Point(5, ClientSize.Height / 2 + 2);
                Point point2 = new Point(5, ClientSize.Height / 2 + 2);
                Point point3 = new Point(9, ClientSize.Height / 2 - 5);

                GraphicsPath graphicsPath = new GraphicsPath();
                graphicsPath.AddLine(point, point1);
                graphicsPath.AddLine(point2, point3);

                // The enabled and disabled branches differ only in colors and in the box being 13
                // instead of 12 pixels. Disabled text uses the system GrayText color instead of
                // ForeColor.
                if (Enabled)
                {
                    g.FillRectangle(new SolidBrush(Color.White) { },
                                         new Rectangle(0, ClientSize.Height / 2 - 7, 12, 12));
                    g.DrawRectangle(new Pen(Color.Gray),
                                       new Rectangle(0, ClientSize.Height / 2 - 7, 12, 12));
                    if (this.Checked == true)
                    {
                        g.DrawPath(new Pen(new SolidBrush(Color.Black), 2.1f), graphicsPath);
                    }
                    TextRenderer.DrawText(g, Text, Font, rtg,
                                         ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                                         | TextFormatFlags.EndEllipsis);


                }
                else
                {
                    g.FillRectangle(new SolidBrush(Color.White),
                                         new Rectangle(0, ClientSize.Height / 2 - 7, 13, 13));
                    g.DrawRectangle(new Pen(Color.LightGray),
                                       new Rectangle(0, ClientSize.Height / 2 - 7, 13, 13));
                    if (this.Checked == true)
                    {

                        g.DrawPath(new Pen(new SolidBrush(Color.DarkGray), 2.1f), graphicsPath);
                    }
                    TextRenderer.DrawText(g, Text, Font, rtg,
                                        SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                                        | TextFormatFlags.EndEllipsis);

                }

                // The focus frame goes around the text rectangle, not around the box.
                if (Focused)
                {
                    Pen blackDash = new Pen(Color.Black, 1);
                    blackDash.DashPattern = dashValues;
                    g.DrawRectangle(blackDash, rtg);

                }


            }
        }

        [Browsable(false)]
        [DefaultValue(typeof(bool), "False")]
        public bool BigSquare
        {
            get;
            set;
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
}
