/*
 * Declares, for this part of the ucVELNEVIO control, a fixed decimal limit and three private value
 * types: a version entry and two records of per-column settings for a C1FlexGrid.
 */
using System;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Command;

using AspeClient.modulAspe;
using AspeClient.Tools;

using Aldemex.Dms.Shared;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// static readonly rather than const; the M suffix keeps the amount an exact decimal.
        /// </summary>
        private static readonly decimal LIMITPODAKCEBEZ = 30000000.00M;
        //Struktura pouzita v ComboBoxu pro verze
        private struct Verze
        {
            public string VerzeDatum { get; set; }
            public Int32 Kod { get; set; }
        }

        /// <summary>
        /// Marked serializable so that every public field can pass through .NET runtime
        /// serialization; Verze lacks this attribute.
        /// </summary>
        [Serializable]
        private struct GridColumn
        {
            public string ColumnDataName;
            public int ColumnWidth;
            public int ColumnPositionIndex;
        }

        [Serializable]
        private struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public int iSirkaSloupce;
            /// <summary>
            /// Uses C1FlexGrid's own alignment enum.
            /// </summary>
            public TextAlignEnum TextAlign;
            public string DataType;
            public bool visible;
            public string edit;
            public int index_sloupce;
        }
    }
}
