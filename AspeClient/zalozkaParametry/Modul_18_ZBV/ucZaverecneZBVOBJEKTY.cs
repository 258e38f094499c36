/*
 * Report-parameter panel that copies three check boxes, all checked by default in the designer,
 * into a one-row DataTable named Parametry. DejParametry rebuilds that table from the current
 * check states on every call, so it always reflects what the user has set at that moment.
 */
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using System.Data;

namespace AspeClient.zalozkaParametry.Modul_18_ZBV
{
    public partial class ucZaverecneZBVOBJEKTY : UserControl, IParametrySestavy
    {
        private IPrvek prvek;
        public IPrvek VratPrvek { get { return prvek; } }

        public ucZaverecneZBVOBJEKTY()
        {
            InitializeComponent();
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            // Column names are matched by string when the row is filled below, so renaming one
            // here means renaming it there too.
            DataTable tab = new DataTable("Parametry") { Columns = { { "TiskDatumACas", typeof(bool) }, 
                                                                      { "JenZaverecneZBV", typeof(bool) },
                                                                      { "SDPH", typeof(bool) }
                                                                      }
            };

            DataRow radek = tab.NewRow();
            radek["TiskDatumACas"] = chBTiskDatumCas.Checked;
            radek["JenZaverecneZBV"] = chBZaverecneZBV.Checked;
            radek["SDPH"] = chBsDPH.Checked;

            tab.Rows.Add(radek);

            return tab;
        }


        /// <summary>
        /// Returns true whatever the check states are, so this panel never holds printing back.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }
    }
}
