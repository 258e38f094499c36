using System;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeClient.SdileneCtrls;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry souhrnu výrobního plánu útvaru (tsVP_VPsouhrnvarianty): útvar, rok a typ souhrnu (1, 2),
    /// tytéž hodnoty, jaké sestavě dává souhrn v modulu VP (modulVyrobniPlan ucSouhrn).
    /// V žádném souboru nebyl; napsáno z volajícího (VpSummaryReportSetup).
    /// </summary>
    public class ucVpSouhrn : UserControl, IParametrySestavy
    {
        private readonly IPrvek prvek;
        private NumericUpDown nudRok;
        private RadioButton rbSouhrn1;
        private RadioButton rbSouhrn2;

        public ucVpSouhrn(IPrvek prvek)
        {
            this.prvek = prvek;
            Label lRok = new Label();
            lRok.Text = "Rok";
            lRok.SetBounds(8, 10, 60, 20);
            nudRok = new NumericUpDown();
            nudRok.Minimum = 1900;
            nudRok.Maximum = 2200;
            nudRok.Value = DateTime.Today.Year;
            nudRok.SetBounds(70, 8, 80, 20);
            rbSouhrn1 = new RadioButton();
            rbSouhrn1.Text = "Souhrn 1";
            rbSouhrn1.Checked = true;
            rbSouhrn1.SetBounds(8, 36, 140, 20);
            rbSouhrn2 = new RadioButton();
            rbSouhrn2.Text = "Souhrn 2";
            rbSouhrn2.SetBounds(8, 58, 140, 20);
            Controls.AddRange(new Control[] { lRok, nudRok, rbSouhrn1, rbSouhrn2 });
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("utvar", typeof(int));
            dt.Columns.Add("rok", typeof(int));
            dt.Columns.Add("utvarnazev", typeof(string));
            dt.Columns.Add("ShowHeader", typeof(bool));
            dt.Columns.Add("type", typeof(int));
            DataRow dr = dt.NewRow();
            IUtvar utvar = prvek as IUtvar;
            if (utvar != null)
            {
                dr["utvar"] = utvar.KodVety;
                dr["utvarnazev"] = utvar.VratPopisDoStromu();
            }
            dr["rok"] = (int)nudRok.Value;
            dr["ShowHeader"] = true;
            dr["type"] = rbSouhrn2.Checked ? 2 : 1;
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>Souhrn mají jen útvary.</summary>
        public bool PovolTisk()
        {
            return prvek is IUtvar;
        }

        public string TextChyby { get { return "Sestavu lze tisknout jen pro útvar."; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }

    /// <summary>
    /// Parametry souhrnu výrobního plánu útvaru, druhá úprava (tsVP_VPsouhrn_uprava2Varianty): tytéž jako ucVpSouhrn.
    /// V žádném souboru nebyl; napsáno z volajícího (VpSummary2ReportSetup).
    /// </summary>
    public class ucVpSouhrn2 : ucVpSouhrn
    {
        public ucVpSouhrn2(IPrvek prvek) : base(prvek)
        {
        }
    }
}
