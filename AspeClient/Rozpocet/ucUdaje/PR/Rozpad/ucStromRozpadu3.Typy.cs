
/*
 * Keeps the grid's inline edit box from holding more decimal places than the selected column
 * allows, and declares the column-setting structs, enums and event delegates used by the rest of
 * the control.
 */
using AspeSdilene;
using AspeShared;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Crownwood.Magic.Menus;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using UtilityLibrary;
using TextBox = System.Windows.Forms.TextBox;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    /// <summary>
    /// Summary description for ucStromRozpadu.
    /// </summary>
    public partial class ucStromRozpadu3 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Cuts the digits after the comma in tbEdit. The caret position is saved first and put
        /// back afterwards so that typing continues where it was.
        /// </summary>
        private void tbEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            if (tbEdit == null)
                return;

            int i = tbEdit.SelectionStart;

            //Poèet desetinných míst u c.práce
            if (flex1.ColSel == 15) //c.práce - malý
            {
                // Example: in "12,3456" the comma is at index 2, and 2+3=5 is less than the length
                // of 7, so the text becomes "12,34". Text with no comma, or with at most two
                // decimals, returns unchanged.
                if (tbEdit.Text.Length <= tbEdit.Text.IndexOf(',') + 3 || tbEdit.Text.IndexOf(',') == -1)
                    return;

                tbEdit.Text = tbEdit.Text.Substring(0, tbEdit.Text.IndexOf(',') + 3);
            }

            //Poèet desetinných míst u celkové ceny a MŽ celkem a DPH celkem
            if ((flex1.ColSel == 9) || (flex1.ColSel == 11) || (flex1.ColSel == 19) || (flex1.ColSel == 20)) //celková cena nebo MŽ celkem nebo DPH celkem
            {
                // Same cut with six decimals kept; "1,12345678" becomes "1,123456".
                if (tbEdit.Text.Length <= tbEdit.Text.IndexOf(',') + 7 || tbEdit.Text.IndexOf(',') == -1)
                    return;

                tbEdit.Text = tbEdit.Text.Substring(0, tbEdit.Text.IndexOf(',') + 7);
            }

            tbEdit.SelectionStart = i;
        }

        private static string config = "R-RozpadFlexGrid17062016a";

        /// <summary>
        /// Marked serializable like KonfiguraceGridu, so values of both can go through .NET
        /// serialization.
        /// </summary>
        [Serializable]
        private struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public string DataType;
            public int width;
            public C1.Win.C1FlexGrid.TextAlignEnum align;
            public string format;
            public string ComboListCol;
            public AllowEditPKVEnum allowEdit;
        }
        [Serializable]
        public struct KonfiguraceGridu
        {
            /// <summary>
            /// Untyped list, so the compiler does not enforce the element type and readers must
            /// cast each item.
            /// </summary>
            public System.Collections.ArrayList Sloupce;
        }

        private enum TYP_VYKON { Norma = 0, Vykon = 1 }
        private enum PrevzetiPKV
        {
            PrevzitPrimo = 0,  // pøevzít pøímo
            PrevzitZVyberu = 1,   // pøevzít ze zdrojové tabulky na pozici výbìru
            NastavNaDBNull = 2    // nastavit do pole zdrojové, èíslo nezadáno
        }

        public delegate void CenyVRozpaduZmenenyEventHandler(object sender, DataTable dt_vysl);
        public delegate void HmotnostiVRozpaduZmenenyEventHandler(object sender, Object objjhm1, Object objjhm2);
    }
}
