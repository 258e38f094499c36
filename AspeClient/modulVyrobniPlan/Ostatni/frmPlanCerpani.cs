/*
 * Loads the plan rows for one node by its code through VratDataProPlan and binds the first table
 * to a grid for editing. On OK, the whole DataSet is written back with UlozDataProPlan, but only
 * if it has changes. Init must run before the dialog is shown, because btnOK_Click reads the kod
 * and dsPlan it sets; without Init, dsPlan stays null and OK saves nothing. Storno closes through
 * CancelButton without saving.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.modulVyrobniPlan.Ostatni
{
    /// <summary>
    /// Plán čerpání (vp_plan_utvaru) vybraného uzlu přehledu (modulVPControl.nastaveniPlanu): načte plán
    /// ze serveru (VratDataProPlan), ukáže ho k úpravě a OK ho uloží celý (UlozDataProPlan). Napsáno podle
    /// volajícího a serverových členů plánu.
    /// </summary>
    public class frmPlanCerpani : AspeClient.Tools.AspeBaseForm
    {
        private readonly DataGridView dgvPlan = new DataGridView();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();
        private int kod = -1;
        private DataSet dsPlan;

        public frmPlanCerpani()
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 360);

            dgvPlan.SetBounds(8, 8, 504, 308);
            dgvPlan.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnOK.Text = "OK";
            btnOK.SetBounds(356, 326, 75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(437, 326, 75, 25);
            btnStorno.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { dgvPlan, btnOK, btnStorno });
            CancelButton = btnStorno;
        }

        /// <summary>Načte plán uzlu s kódem kod; nazev jde do titulku.</summary>
        public void Init(int kod, string nazev)
        {
            this.kod = kod;
            Text = nazev;
            dsPlan = GlobalObj.modulVyrobniPlanI.VratDataProPlan(kod);
            if (dsPlan != null && dsPlan.Tables.Count > 0)
            {
                // Rows the user adds in the grid get k_utvar set to this node's code, so they
                // belong to the loaded node without the user typing it.
                dsPlan.Tables[0].Columns["k_utvar"].DefaultValue = kod;
                dgvPlan.DataSource = dsPlan.Tables[0];
                // The key columns stay in the bound table so they are saved, but they are hidden
                // in the grid; Contains skips any column the result does not have.
                foreach (string skryty in new string[] { "kod", "k_utvar" })
                    if (dgvPlan.Columns.Contains(skryty))
                        dgvPlan.Columns[skryty].Visible = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited into the DataTable first; otherwise the last
            // typed value would be missing from HasChanges and from the saved data.
            dgvPlan.EndEdit();
            if (dsPlan != null && dsPlan.HasChanges())
                GlobalObj.modulVyrobniPlanI.UlozDataProPlan(dsPlan, kod);
            DialogResult = DialogResult.OK;
        }
    }
}
