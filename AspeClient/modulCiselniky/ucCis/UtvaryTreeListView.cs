using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using AspeClient.Tools;

namespace AspeClient.modulCiselniky.ucCis
{
    ///<summary>
    ///Rozšírené a modifikované System.Windows.Forms.TreeListView
    ///</summary>
    public class UtvaryTreeListView : System.Windows.Forms.TreeListView
    {
        #region Variables

        protected ArrayList m_ImgIndexes;
        public Keys LastKeyCode;

        #endregion

        #region Constructors

        public UtvaryTreeListView()
        {              
        }

        #endregion

        #region Properties

        /// <summary>
        /// Pre uchovanie zoznamu indexov ikon
        /// </summary>
        /// <remarks>
        /// Pole v samotnom objekte System.Windows.Forms.TreeListView
        /// nie je verejné a bolo mi treba nejako vysuriť nasledovnú potrebu:
        /// Nie v každom formulári s TreeListView Této třídy potřebuju imagelist.
        /// Napriek tomu z tejto triedy by som ho počítal tak, aby tam bol.
        /// Preto som doplnil tuto property triedy.
        /// </remarks>
        public ArrayList ImgIndexes
        {
            get
            {
                return m_ImgIndexes;
            }
            set
            {
                if (m_ImgIndexes != value)
                {
                    m_ImgIndexes = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Naplní odpovedajúce ListView ikonami zo zoznamu stredísk
        /// </summary>
        /// <param name="ar">zoznam potrebných image zo súboru icons</param>
        public void NaplnImageListZDatabaze(ArrayList ar)
        {
            ImageList imgl = new ImageList();
            // Each id is unboxed to int, so an entry that is not an int throws here rather than
            // being skipped.
            foreach (int x in ar)
            {
                try
                {
                    Bitmap bmp = (Bitmap)SdileneObjekty.VratImage(x);
                    // An id whose image is null or fails to load adds nothing, so image positions
                    // can fall out of step with the ids in ar.
                    if (bmp != null) imgl.Images.Add(bmp);
                }
                catch
                {
                }
            }
            // The id list is stored even when some of its images were skipped.
            ImgIndexes = ar;
            // A new list replaces the previous one on every call instead of adding to it.
            SmallImageList = imgl;
        }

        #endregion

        #region Overrided

        /// <summary>
        /// Spôsobi, že TreeListView nezareaguje na stláčanie klávesu Left a Right
        /// </summary>
        /// <param name="e"></param> 
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Left and Right never reach the base handler, so they cannot expand or collapse a
            // branch; every other key is passed on unchanged.
            if ((e.KeyCode != Keys.Left) && (e.KeyCode != Keys.Right)) base.OnKeyDown(e);
        }

        #endregion
    }
}
