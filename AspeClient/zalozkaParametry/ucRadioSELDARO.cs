/*
 * Offers a two-way form choice and the object tree of the element's variant for two related
 * reports. The constructor builds the controls, then walks up the parents to find the variant and
 * loads the tree from its record code. Without a variant, the tree is never initialised.
 * DejParametry sends only the form choice; the checked tree objects are fetched separately through
 * GetCheckedObjects.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.SdileneCtrls;
using AspeClient.zalozkaParametry.obecne;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry sestav SELDARO (rekapitulace odpadů WasteRecapReport, další rozpočet FurtherBudgetReport): volba formuláře
    /// (Typ_sestavy 0 = pro stavební objekty, 1 = pro provozní soubory, jak ji sestavy čtou) a strom objektů varianty,
    /// ze kterého MenuTisk bere zaškrtnuté objekty (GetCheckedObjects). V žádném souboru nebyl; napsáno z volajících.
    /// </summary>
    public class ucRadioSELDARO : UserControl, IParametrySestavy
    {
        private readonly IPrvek prvek;
        private readonly RadioButton rbSO;
        private readonly RadioButton rbPS;
        private readonly ucStromObjektu ucStromObjektu1;
        private readonly Label lblCisloSestavy;

        public ucRadioSELDARO(IPrvek prvek, string cisloSestavy)
        {
            this.prvek = prvek;
            // SO starts checked, so an untouched control sends form type 0.
            rbSO = new RadioButton { Text = "SO", Checked = true, Location = new Point(16, 8), AutoSize = true };
            rbPS = new RadioButton { Text = "PS", Location = new Point(96, 8), AutoSize = true };
            // Shows the report number passed by the caller next to the choices.
            lblCisloSestavy = new Label { Text = cisloSestavy, Location = new Point(176, 10), AutoSize = true };
            ucStromObjektu1 = new ucStromObjektu { Location = new Point(16, 36), Size = new Size(375, 385), Name = "ucStromObjektu1" };
            Controls.Add(rbSO);
            Controls.Add(rbPS);
            Controls.Add(lblCisloSestavy);
            Controls.Add(ucStromObjektu1);
            Size = new Size(400, 430);

            IVarianta varianta = VratVariantu(prvek);
            // MyInit runs only after the tree is created and added. It is skipped when no ancestor
            // is a variant.
            if (varianta != null) ucStromObjektu1.MyInit(((IRstrom)varianta).KodVety);
        }

        /// <summary>
        /// Starts at the element itself and follows Parent links. Returns the first node that
        /// implements IVarianta, or null after passing the root.
        /// </summary>
        private static IVarianta VratVariantu(IPrvek p)
        {
            while (p != null && !(p is IVarianta)) p = p.Parent;
            return p as IVarianta;
        }

        /// <summary>Zaškrtnuté objekty (NODEETAPA).</summary>
        public ArrayList GetCheckedObjects()
        {
            return ucStromObjektu1.GetCheckedObjects();
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("Typ_sestavy", typeof(int));
            DataRow dr = dt.NewRow();
            // Sends 0 for SO and 1 for PS, the form numbering the reports read.
            dr["Typ_sestavy"] = rbSO.Checked ? 0 : 1;
            dt.Rows.Add(dr);
            return dt;
        }

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            // Returned as the message key even though PovolTisk never refuses printing.
            get { return "strNejsouParametry"; }
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }
    }
}
