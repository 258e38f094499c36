using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    /// <summary>
    /// A Button that optionally displays a focus symbol dot
    /// </summary>
    public class buttonSTeckou : System.Windows.Forms.Button
    {
        private Container components;
        /// <summary>
        /// Horizontal offset of the dot from the left edge of the painted area.
        /// </summary>
        private int SirkaTlacitka = 0;

        private bool _EmptyORFull = true;

        /// <summary>
        /// Gets or sets whether the button should be empty or full.
        /// </summary>
        public bool EmptyORFull
        {
            // Repaints only when the value changes; setting the same value does nothing more.
            set
            {
                if (this._EmptyORFull != value)
                {
                    this._EmptyORFull = value;
                    this.Invalidate();
                }
                else
                    this._EmptyORFull = value;
            }
            get { return this._EmptyORFull; }
        }

        /// <summary>
        /// Creates a buttonSTeckou.
        /// </summary>
        /// <param name="container">The container this button will be in which will own it.</param>
        public buttonSTeckou(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Creates a buttonSTeckou.
        /// </summary>
        public buttonSTeckou()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Raises the Paint event.
        /// </summary>
        /// <param name="e">A PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The dot is drawn only when EmptyORFull is true.
            if (this._EmptyORFull)
            {
                // The position comes from the clip rectangle, so a partial repaint places the dot
                // relative to the repainted area, not the button.
                Rectangle r = e.ClipRectangle;
                Graphics g = e.Graphics;

                Color sc = Color.Red;

                // Create gradient brushes to make normal and highlight controls stand out; else would not be able to tell which button widows has not yet been to
                Color bkg =  Color.White;
                // Gradient runs from red at the top to white over the clip height plus 6 pixels.
                System.Drawing.Drawing2D.LinearGradientBrush brown = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, r.Height + 6), sc, bkg);

                // For example, with SirkaTlacitka 20 and a clip rectangle at 0,0 the 4x4 dot lands
                // at x 35, y 2.
                int iX = r.X + SirkaTlacitka + 15;
                int iY = r.Y + 2;
                int iW = 4;
                int iH = 4;
                g.FillRectangle(brown, iX, iY, iW, iH);
            }
        }
        /// <summary>
        /// Takes effect at the next repaint; the button is not invalidated here.
        /// </summary>
        public void NastavLocalizaceTecky(int sirkatlacitka)
        {
            SirkaTlacitka = sirkatlacitka;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
