using System;
using System.Windows.Forms;
using AspeClient.Tools;
using Aspose.Cells;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        /// <summary>
        /// Parameterless void signature, so it can be passed to Control.Invoke or BeginInvoke to
        /// run work on the UI thread.
        /// </summary>
        public delegate void InvokeDelegate();

        #region Structs, promìnné

        /// <summary>
        /// Použití ve datasource pro nové checkboxy a jejich optreno dle obsahu výbìru
        /// </summary>
        [Serializable()]
        private struct SloupecCheckbox
        {
            public string nazev_checkboxu;
            /// <summary>
            /// Typed as object so the value can be left unset (null) as well as hold a checkbox
            /// state.
            /// </summary>
            public object stav;            
        }

        #endregion

    }
}
