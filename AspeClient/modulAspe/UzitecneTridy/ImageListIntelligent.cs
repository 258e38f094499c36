using System;
using System.Collections;
using System.Windows.Forms;
using AspeClient.Tools;
using System.Drawing;

namespace AspeClient.modulAspe.UzitecneTridy
{
    /// <summary>
    /// Keeps poleKoduIkon and imikList.Images aligned, so the code at index i belongs to the image
    /// at index i and IndexOf on the codes gives the image index. Adding images to imikList
    /// elsewhere breaks this.
    /// </summary>
    public class ImageListIntelligent
    {
        public ImageList imikList;
        /// <summary>
        /// pole kodu ikon, slouzi k vyhledani ikony
        /// </summary>
        private ArrayList poleKoduIkon;     

        /// <summary>
        /// instanciace tridy, zajisti imik
        /// </summary>
        public ImageListIntelligent(ref ImageList imik)
        {
            imikList = imik;
            poleKoduIkon = new ArrayList();
        }

        /// <summary>
        /// vlozi do imageListu novou ikonu, pokud v nem ikona s timto kodem jeste neni
        /// </summary>
        /// <param name="iKodIkonySQL">kod ikony, ktera se ma vlozit</param>
        /// <returns>index ikony v imageListu</returns>
        public int VlozitIkonuSKodem(int iKodIkonySQL)
        {
            int pozice = -1;
            //vyhledani zda se nachazi ikona s tim kodem v seznamu
            pozice = this.poleKoduIkon.IndexOf(iKodIkonySQL);
            Image img = null;
            if (pozice < 0)
            {
                //nenasel prida se nova ikona a vrati se jeji pozice
                poleKoduIkon.Add(iKodIkonySQL);
                img = SdileneObjekty.VratImage(iKodIkonySQL);
                if (img != null)
                {
                    imikList.Images.Add(img);
                }
                else
                {
                    // A placeholder is added when no image is found, so both lists stay the same
                    // length. The code stays recorded, so it is not looked up again.
                    imikList.Images.Add((Image)GlobalObj.prazdnaBitmapa16x16);
                }

                pozice = imikList.Images.Count - 1;
            }
            return pozice;
        }

        public int VratIndexIkonySKodem(int iKodIkonySQL)
        {
            // Returns -1 for a code not yet added; nothing is loaded.
            return poleKoduIkon.IndexOf(iKodIkonySQL);
        }

        public void Clear()
        {
            // Both lists are cleared together to keep their indices aligned.
            this.poleKoduIkon.Clear();
            this.imikList.Images.Clear();
        }
    }
}
