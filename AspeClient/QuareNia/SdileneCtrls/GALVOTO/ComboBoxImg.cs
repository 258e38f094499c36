/*
 * Draws a combo box whose items can show an image from an ImageList next to their text.
 * ComboBoxImgItem keeps the text and the image index, and its ToString returns the text, which
 * both the list and the drawing code use. Setting ImageList can raise ItemHeight so the images
 * fit. OnDrawItem paints the background and focus, then the image, then the text to the right of
 * the image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QuareNia.SdileneCtrls.GALVOTO
{
    /// <summary>
    /// Položka ComboBoxImg: text a index obrázku v ImageList komba.
    /// </summary>
    public class ComboBoxImgItem
    {
        private string text;
        private int imageIndex;

        public ComboBoxImgItem(string text, int imageIndex)
        {
            this.text = text;
            this.imageIndex = imageIndex;
        }

        public string Text { get { return text; } set { text = value; } }

        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; } }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// Kombo, které u každé položky kreslí obrázek z ImageList (ComboJazyky v něm ukazuje vlajky jazyků).
    /// Kreslí se při DrawMode OwnerDrawFixed; položka bez ComboBoxImgItem nebo s indexem mimo ImageList
    /// se kreslí jen textem.
    /// </summary>
    public class ComboBoxImg : ComboBox
    {
        private ImageList imageList;

        public ImageList ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                // The height only grows. Example: ItemHeight 15 with 16-pixel images becomes 16,
                // while 20 stays 20.
                if (imageList != null && ItemHeight < imageList.ImageSize.Height)
                    ItemHeight = imageList.ImageSize.Height;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // An index outside Items, such as -1, gets only the background and focus.
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                base.OnDrawItem(e);
                return;
            }

            object polozka = Items[e.Index];
            Rectangle obdelnik = e.Bounds;
            ComboBoxImgItem imgItem = polozka as ComboBoxImgItem;
            if (imgItem != null && imageList != null && imgItem.ImageIndex >= 0 && imgItem.ImageIndex < imageList.Images.Count)
            {
                Image obr = imageList.Images[imgItem.ImageIndex];
                // Centres the image vertically. Example: bounds 20 high and an image 16 high give
                // a top offset of 2.
                e.Graphics.DrawImage(obr, obdelnik.Left, obdelnik.Top + (obdelnik.Height - obr.Height) / 2, obr.Width, obr.Height);
                // The text area starts 2 pixels after the image and narrows by the same amount.
                obdelnik = new Rectangle(obdelnik.Left + obr.Width + 2, obdelnik.Top, obdelnik.Width - obr.Width - 2, obdelnik.Height);
            }
            TextRenderer.DrawText(e.Graphics, polozka.ToString(), e.Font, obdelnik, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }
}
