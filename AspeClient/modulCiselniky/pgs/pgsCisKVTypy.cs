/*
 * Builds the controls and, outside the designer, makes _ucBase refer to the embedded
 * ucCisKV_Typy1.
 */
using System.ComponentModel.Design;

namespace AspeClient.modulCiselniky.pgs
{
    public partial class pgsCisKVTypy : pgsCisBs
    {
        public pgsCisKVTypy()
        {
            InitializeComponent();
            if (this.GetService(typeof(IDesignerHost)) == null)
            {
                _ucBase = ucCisKV_Typy1;
            }
        }
    }
}
