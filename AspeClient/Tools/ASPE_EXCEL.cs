/*
 * Starts one Excel automation instance lazily, on the first read of excel, and shuts it down in
 * Ukoncovani. After shutdown the field is cleared, so the next read starts a fresh instance.
 */
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.Tools
{
    public class ASPE_EXCEL
    {
        private Excel.ApplicationClass _excel;
        public Excel.ApplicationClass excel
        {
            get
            {
                if (_excel == null)
                {
                    _excel = new Excel.ApplicationClass();
                }
                return _excel;
            }
        }

        public void Ukoncovani()
        {
            if (_excel != null)
            {
                // Alerts are switched off before Quit, so Excel does not stop on prompts such as
                // save-changes dialogs.
                _excel.DisplayAlerts = false;
                for (int i = 1; i <= _excel.Worksheets.Count; i++)
                { Excel.Worksheet workSheet = (Excel.Worksheet)_excel.Worksheets.get_Item(i); }

                _excel.Quit();
                _excel = null;
            }
        }
    }
}
