/*
 * Shows a drop-down list of images, one per row returned by SeznamJazyku, next to a picture box
 * that repeats the selected image; clicking the picture box opens the list. Inicializuj fills the
 * combo items, imageList1 and the kodyJazyku array in step, so one position refers to the same row
 * in all three. Changing the selection updates the picture and, once initialization has finished,
 * raises CheckedChanged with that row's "kod" value. VybranyKod converts between the selected
 * position and that code in both directions.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls
{
    public partial class ComboJazyky : QuareNia.Tools.AldemexBaseControl
    {
        public ComboJazyky()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds a value from kodyJazyku, not a list position, even though the constructor
        /// parameter is named index.
        /// </summary>
        public class CheckedEventArgs : EventArgs
        {
            public int kodJazyku;

            public CheckedEventArgs(int index)
            {
                kodJazyku = index;
            }
        }

        public delegate void CheckedChangedHandler(object sender, CheckedEventArgs e);

        public event CheckedChangedHandler CheckedChanged;

        /// <summary>
        /// Only reacts when the sender is the combo box, and raises CheckedChanged with a null
        /// sender.
        /// </summary>
        private void VyhodUdalost(object sender, EventArgs e)
        {
            if (sender is QuareNia.SdileneCtrls.GALVOTO.ComboBoxImg)
            {
                CheckedEventArgs ea = new CheckedEventArgs(kodyJazyku[comboBoxImg1.SelectedIndex]);

                if (CheckedChanged != null) CheckedChanged(null, ea);
            }
        }

        public int VybranyKod
        {
            get
            {
                // For example, with kodyJazyku {5, 9} and the second item selected, this returns
                // 9; with no selection it returns -1.
                if (comboBoxImg1.SelectedIndex > -1 && comboBoxImg1.SelectedIndex < kodyJazyku.Length)
                {
                    return kodyJazyku[comboBoxImg1.SelectedIndex];
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                // A code that is not in the array is ignored. Setting 9 in the example above
                // selects position 1, and that raises CheckedChanged if initialization has
                // finished.
                int pozice = kodyJazyku == null ? -1 : Array.IndexOf(kodyJazyku, value);
                if (pozice > -1 && pozice < comboBoxImg1.Items.Count)
                {
                    comboBoxImg1.SelectedIndex = pozice;
                }
            }

        }

        public Image VytvorImage(byte[] data)
        {
            Image obr = null;

            try
            {
                if (data != null)
                {
                    MemoryStream mr = new MemoryStream(data);
                    // Returns null when the data is null or cannot be read as an image.
                    // The stream stays open: the image reads from it while in use.
                    obr = Image.FromStream(mr, true);

                    data = null;
                }
            }
            catch { return null; }

            return obr;
        }

        /// <summary>
        /// Parallel to the combo items and to imageList1: position i holds the "kod" of row i.
        /// </summary>
        private int[] kodyJazyku;
        /// <summary>
        /// Items and images are appended without clearing them first, so this is meant to be called
        /// once. CheckedItem is a "kod" value, not a position.
        /// </summary>
        public void Inicializuj(int CheckedItem)
        {
            DataSet d = AspeClient.Tools.SdileneObjekty.AspeServer.SeznamJazyku();
            // Selections made while filling the list must not raise CheckedChanged.
            inicializace = true;

            if (d != null && d.Tables.Count > 0 && d.Tables[0].Rows.Count > 0)
            {
                kodyJazyku = new int[d.Tables[0].Rows.Count];
                int i = 0;
                for (int k = 0; k < d.Tables[0].Rows.Count; k++)
                {
                    DataRow r = d.Tables[0].Rows[k];
                    comboBoxImg1.Items.Add(new QuareNia.SdileneCtrls.GALVOTO.ComboBoxImgItem(i.ToString(), i));
                    Image vlajka = VytvorImage(r["vlajka"] as byte[]);
                    // An empty bitmap of the list's image size replaces a missing or unreadable
                    // image, so image positions stay aligned with item positions.
                    imageList1.Images.Add(vlajka ?? new Bitmap(imageList1.ImageSize.Width, imageList1.ImageSize.Height));

                    kodyJazyku[i] = (int)r["kod"];

                    if ((int)r["kod"] == CheckedItem)
                    {
                        comboBoxImg1.SelectedIndex = i;
                        try
                        {
                            pictureBox1.Image = comboBoxImg1.ImageList.Images[comboBoxImg1.SelectedIndex];
                        }
                        catch
                        {
                            pictureBox1.Image = null;
                        }
                    }
                    i++;
                }

                i = 0;
                for (int k = 0; k < d.Tables[0].Rows.Count; k++)
                {
                    DataRow r = d.Tables[0].Rows[k];
                    C1.Win.C1List.ValueItem vi = new C1.Win.C1List.ValueItem();
                    vi.DisplayValue = imageList1.Images[i];
                    vi.Value = r["kod"].ToString();
                    i++;
                }
            }

            inicializace = false;
        }


        /// <summary>
        /// Starts as true, so any selection before Inicializuj runs raises no event.
        /// </summary>
        bool inicializace = true;
        private void comboBoxImg1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The catch covers a selection of -1 or a position with no image.
                pictureBox1.Image = comboBoxImg1.ImageList.Images[comboBoxImg1.SelectedIndex];
            }
            catch
            {
                pictureBox1.Image = null;
            }
            if (!inicializace) VyhodUdalost(comboBoxImg1, null);
        }

        /// <summary>
        /// Lets the user open the list by clicking the image.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            comboBoxImg1.Focus();
            comboBoxImg1.DroppedDown = true;
        }
    }
}
