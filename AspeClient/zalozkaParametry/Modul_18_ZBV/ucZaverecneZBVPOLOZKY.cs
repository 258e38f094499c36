/*
 * Two-check-box version of the parameter panel: TiskDatumACas and JenZaverecneZBV are read from
 * the check boxes, which start checked, into a fresh one-row DataTable named Parametry each time
 * DejParametry is called; there is no SDPH column here.
 */
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using System.Data;

namespace AspeClient.zalozkaParametry.Modul_18_ZBV
{
    public partial class ucZaverecneZBVPOLOZKY : UserControl, IParametrySestavy
    {
        private IPrvek prvek;
        public IPrvek VratPrvek { get { return prvek; } }

        public ucZaverecneZBVPOLOZKY()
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
            DataTable tab = new DataTable("Parametry") { Columns = { { "TiskDatumACas", typeof(bool) }, 
                                                                      { "JenZaverecneZBV", typeof(bool) },
                                                                      }
            };

            // NewRow only builds a row that matches the schema; it joins the table at Rows.Add
            // below, and without that call an empty table would be returned.
            DataRow radek = tab.NewRow();
            radek["TiskDatumACas"] = chBTiskDatumCas.Checked;
            radek["JenZaverecneZBV"] = chBZaverecneZBV.Checked;


            tab.Rows.Add(radek);

            return tab;
        }


        /// <summary>
        /// Returns true for every check-box combination, so printing is never blocked by this
        /// panel.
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
