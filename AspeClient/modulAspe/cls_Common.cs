using System;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.modulAspe
{
    /// <summary>
    /// class that contain display and code for Combobox
    /// </summary>
    public class ComboItem
    {
        private int _kod;
        private string _Popis;

        public ComboItem(int kod, string Popis)
        {
            _kod = kod;
            _Popis = Popis;
        }
        /// <summary>
        /// code item
        /// </summary>
        public int Kod
        {
            get
            {
                return _kod;
            }
        }

        /// <summary>
        /// text displayed in combobox for the item
        /// </summary>
        public string Popis
        {
            get
            {
                return _Popis;
            }
        }

        /// <summary>
        /// Combo text is code then label, e.g. code 7 with label "Rent" shows "7/Rent"; a null
        /// label gives "7/".
        /// </summary>
        public override string ToString()
        {
            // Generates the text shown in the combo box
            return Kod.ToString() + "/" + Popis;
        }
    }


    /// <summary>
    /// data structure that this program mounts on each node in the structure 
    /// </summary>
    public class NODEDATA : ICloneable
    {
        public AspeSdilene.Enums.TYP_UZLU TypDatUzlu;
        public int kod;
        public bool boolNacteno;            // has the node already read its children?
        public TreeNode uzel;
        public bool boolJeFiktivni;         // node is a fictive node caused by filtering
        public bool enabled;                // node is either editable or not
        public DateTime datePocatek;
        public DateTime dateKonec;
        public Zakladani_Typ_Varianta typCenyVar;

        /// <summary>
        /// Dates and typCenyVar are not set here, so the dates stay DateTime.MinValue and
        /// typCenyVar keeps its default value until the caller sets them.
        /// </summary>
        public NODEDATA(TYP_UZLU _TypDatUzlu, int _kod = -1)
        {
            TypDatUzlu = _TypDatUzlu;
            kod = _kod;
            boolNacteno = false;
            uzel = null;
            boolJeFiktivni = false;
            enabled = true;
        }

        public object Clone()
        {
            // MemberwiseClone is shallow: the copy shares the same TreeNode in uzel, so a cloned
            // record still points at the original node until uzel is reassigned.
            return MemberwiseClone();
        }

    }

    /// <summary>
    /// Communication with images in image list for Context Menu
    /// </summary>
    public class CIndexyDoImageListuContextMenu
    {
        /// <summary>
        /// Positions in the context menu image list; that list must hold at least 15 images or
        /// these indexes point past its end.
        /// </summary>
        public int iImageIndexIkony_navrat = 10;
        public int iImageIndexIkony_Novy = 11;
        public int iImageIndexIkony_odstranit = 12;
        public int iImageIndexIkony_Akce = 13;
        public int iImageIndexIkony_Kopie = 14;
    }

}
