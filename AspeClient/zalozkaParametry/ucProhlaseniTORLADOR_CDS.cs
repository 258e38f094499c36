using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry prohlášení o shodě TORLADOR CDS (TorladorCdsConformityReportSetup): jediná volba TiskFaktur, kterou sestava posílá serveru.
    /// V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucProhlaseniTORLADOR_CDS : UserControl, SdileneCtrls.IParametrySestavy
    {
        private CheckBox chBTiskFaktur;

        public ucProhlaseniTORLADOR_CDS()
        {
            chBTiskFaktur = new CheckBox();
            chBTiskFaktur.Text = "Tisknout faktury";
            chBTiskFaktur.SetBounds(8, 8, 240, 20);
            Controls.Add(chBTiskFaktur);
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("TiskFaktur", typeof(bool));
            dt.Rows.Add(new object[] { chBTiskFaktur.Checked });
            return dt;
        }

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby { get { return string.Empty; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        /// <summary>Záložka prvek nezná; sestava tiskne za svůj prvek.</summary>
        public IPrvek VratPrvek { get { return null; } }
    }
}
