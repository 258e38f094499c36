/*
 * Lets the user pick one production-invoice period of a variant and returns its code and date
 * range through param. The constructor builds the controls by hand, loads the variant's r_vyr_fak
 * rows sorted by start and end date, and shows one list line per row. OK, Enter and a double-click
 * on the list all go through Potvrd, which copies the selected row into param and closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.TiskyExcel.ParametryTiskXLS
{
    /// <summary>
    /// Parametry vyhodnocení staveb controllingu (Controling_VyhodnoceniStaveb): výběr výrobní faktury
    /// varianty (r_vyr_fak, období od–do). param = { kód výrobní faktury, začátek období, konec období },
    /// jak je volající předává do ImodulControling.TiskVratVyhodnoceniStaveb. Varianta bez výrobní faktury
    /// nemá co vyhodnotit: okno má hned DialogResult Cancel. Napsáno podle volajícího.
    /// </summary>
    public class Controlin_VyhodnoceniStaveb : Form
    {
        /// <summary>
        /// Stays an empty array unless Potvrd runs with a selection, so a caller reading it after
        /// Storno gets no elements.
        /// </summary>
        public object[] param = new object[0];

        private DataTable dtFaktury;
        private ListBox lbFaktury;
        private Button btnOK;
        private Button btnStorno;

        public Controlin_VyhodnoceniStaveb(int kodVarianty)
        {
            Text = "Vyhodnocení staveb";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 260);

            Label lbl = new Label();
            lbl.Text = "Výrobní faktura (období)";
            lbl.SetBounds(8, 8, 280, 18);
            lbFaktury = new ListBox();
            lbFaktury.SetBounds(8, 28, 284, 190);
            lbFaktury.DoubleClick += delegate { Potvrd(); };
            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(136, 226, 75, 25);
            btnOK.Click += delegate { Potvrd(); };
            btnStorno = new Button();
            btnStorno.Text = "Storno";
            btnStorno.SetBounds(217, 226, 75, 25);
            btnStorno.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lbl, lbFaktury, btnOK, btnStorno });
            AcceptButton = btnOK;
            CancelButton = btnStorno;

            IVarianta varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(kodVarianty);
            DataSet ds = varianta == null ? null : varianta.ProvedPrikazVracejiciData(
                "select kod, od, do from r_vyr_fak where k_varianta = " + kodVarianty + " order by od, do");
            if (ds != null && ds.Tables.Count > 0)
                dtFaktury = ds.Tables[0];
            // Returns before the list is filled when the variant, the query result or its rows are
            // missing, so the list stays empty and nothing is preselected.
            if (dtFaktury == null || dtFaktury.Rows.Count == 0)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // Items are added in row order, so a list index is also the row index into dtFaktury
            // that Potvrd reads.
            foreach (DataRow dr in dtFaktury.Rows)
                lbFaktury.Items.Add(Convert.ToDateTime(dr["od"]).ToShortDateString() + " – " + Convert.ToDateTime(dr["do"]).ToShortDateString());
            // poslední (nejnovější) období je předvybráno
            lbFaktury.SelectedIndex = lbFaktury.Items.Count - 1;
        }

        private void Potvrd()
        {
            // Without a selection the dialog stays open and param keeps its previous value.
            if (lbFaktury.SelectedIndex < 0)
                return;
            DataRow dr = dtFaktury.Rows[lbFaktury.SelectedIndex];
            // Element order matters to the caller: code as int first, then start and end date.
            param = new object[] { Convert.ToInt32(dr["kod"]), Convert.ToDateTime(dr["od"]), Convert.ToDateTime(dr["do"]) };
            DialogResult = DialogResult.OK;
        }
    }
}
