/*
 * Provides the long-term plan export dialog, built on frmExportExcel. It grows the base form by 30
 * pixels to fit two year spinners, which default to this year and five years ahead. It reports the
 * target format as 1 xls, 2 xlsx or 3 ods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    /// <summary>
    /// Volba exportu dlouhodobého plánu (ExportExcelDlouhodobyPlan): soubor, roky od–do a formát podle
    /// filtru dialogu Uložit (1 xls, 2 xlsx, 3 ods, jak je ukládá export).
    /// </summary>
    public class frmDlouhodobyPlan : frmExportExcel
    {
        /// <summary>
        /// Both spinners accept only whole years from 1990 to 2100.
        /// </summary>
        private readonly NumericUpDown nudRokOd = new NumericUpDown { Minimum = 1990, Maximum = 2100 };
        private readonly NumericUpDown nudRokDo = new NumericUpDown { Minimum = 1990, Maximum = 2100 };

        public frmDlouhodobyPlan()
        {
            Text = "Dlouhodobý plán";
            saveFileDialog1.Filter = "Excel 97-2003 (*.xls)|*.xls|Excel (*.xlsx)|*.xlsx|OpenDocument (*.ods)|*.ods";
            saveFileDialog1.FilterIndex = 2;
            // The buttons move down by the same 30 pixels the form grows, to make room for the
            // year row at y 42.
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 30);
            buttonOK.Top += 30;
            buttonStorno.Top += 30;
            Label labelRoky = new Label { Text = "Roky", Location = new Point(12, 45), AutoSize = true };
            nudRokOd.SetBounds(70, 42, 70, 20);
            nudRokDo.SetBounds(150, 42, 70, 20);
            nudRokOd.Value = DateTime.Today.Year;
            nudRokDo.Value = DateTime.Today.Year + 5;
            Controls.AddRange(new Control[] { labelRoky, nudRokOd, nudRokDo });
        }

        public int RokOd
        {
            get { return (int)nudRokOd.Value; }
        }

        public int RokDo
        {
            get { return (int)nudRokDo.Value; }
        }

        /// <summary>Formát souboru: filtr dialogu Uložit, jinak podle přípony napsané cesty.</summary>
        public int FilterIndex
        {
            get
            {
                // A typed extension takes priority over the chosen filter. For example, "plan.ods"
                // typed while the xlsx filter is selected returns 3. A path with none of these
                // three extensions falls back to the filter index.
                string pripona = System.IO.Path.GetExtension(Path).ToLowerInvariant();
                if (pripona == ".xls") return 1;
                if (pripona == ".ods") return 3;
                if (pripona == ".xlsx") return 2;
                return saveFileDialog1.FilterIndex;
            }
        }
    }
}
