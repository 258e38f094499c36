/*
 * Collects the layout choice, the data-base root and the target file for the PELDAREX work-list
 * export. The constructor stacks three radio buttons through PridejTyp, fills a drop-down from the
 * root rows of d_str_dz when the element is a variant, and wires OK to btnOK_Click. That handler
 * asks for the target file through frmTiskyExcel_ASPOSE first. It sets Path, FiltrXLS, Param and
 * DialogResult OK together, and only after the save dialog is confirmed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.TiskyExcel.ParametryTiskXLS
{
    /// <summary>
    /// Parametry soupisu prací PELDAREX do Excelu (SoupisPraciPeldarex): Param = { rozvržení (1 master ceník,
    /// 2 soupis, 3 soupis s množstvím), index_pozice zvolené datové základny (d_str_dz), podle níž server
    /// popisuje skupiny položek }, Path a FiltrXLS (1 xlsx, 2 xls, 3 ods) souboru exportu. Napsáno podle volajícího.
    /// </summary>
    public class SoupisPraciPeldarexParam : Form
    {
        /// <summary>
        /// Remains an empty array until btnOK_Click completes, so a cancelled dialog returns no
        /// parameters.
        /// </summary>
        public object[] Param = new object[0];
        public string Path = string.Empty;
        /// <summary>
        /// Keeps its default of 1 unless a save dialog is confirmed.
        /// </summary>
        public int FiltrXLS = 1;

        private RadioButton rbTyp1;
        private RadioButton rbTyp2;
        private RadioButton rbTyp3;
        private ComboBox cbDZ;
        private DataTable dtDZ;

        public SoupisPraciPeldarexParam(IPrvek prvek)
        {
            Text = "Soupis prací";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 190);

            rbTyp1 = PridejTyp("Master ceník", 12);
            rbTyp2 = PridejTyp("Soupis prací", 36);
            rbTyp3 = PridejTyp("Soupis prací s množstvím", 60);
            // Master ceník is preselected, so typ is 1 unless the user changes it.
            rbTyp1.Checked = true;
            Label lDZ = new Label();
            lDZ.Text = "Datová základna";
            lDZ.SetBounds(12, 92, 296, 18);
            cbDZ = new ComboBox();
            cbDZ.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDZ.SetBounds(12, 112, 296, 21);
            Controls.Add(lDZ);
            Controls.Add(cbDZ);

            // kořeny stromu datových základen (index_pozice bez tečky); server hledá pod 'index_pozice.%'
            IVarianta varianta = prvek as IVarianta;
            // For an element that is not a variant, dtDZ stays null and the drop-down is left
            // empty.
            if (varianta != null)
            {
                DataSet ds = varianta.ProvedPrikazVracejiciData(
                    "select index_pozice, znacka, nazev from d_str_dz where charindex('.', index_pozice) = 0 order by index_pozice");
                if (ds != null && ds.Tables.Count > 0)
                    dtDZ = ds.Tables[0];
            }
            if (dtDZ != null)
            {
                // Items follow row order, so the combo index doubles as the row index that
                // btnOK_Click reads back.
                foreach (DataRow dr in dtDZ.Rows)
                    cbDZ.Items.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
                if (cbDZ.Items.Count > 0)
                    cbDZ.SelectedIndex = 0;
            }

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(152, 156, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnStorno = new Button();
            btnStorno.Text = "Storno";
            btnStorno.SetBounds(233, 156, 75, 25);
            btnStorno.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnStorno);
            AcceptButton = btnOK;
            CancelButton = btnStorno;
        }

        /// <summary>
        /// Adds the button to the form's controls and returns it. Callers pass only the vertical
        /// position, 24 pixels apart for the three types.
        /// </summary>
        private RadioButton PridejTyp(string text, int y)
        {
            RadioButton rb = new RadioButton();
            rb.Text = text;
            rb.SetBounds(12, y, 296, 20);
            Controls.Add(rb);
            return rb;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks the third button first. With rbTyp2 checked, typ is 2, and when neither of
            // the later two is checked it falls back to 1.
            int typ = rbTyp3.Checked ? 3 : (rbTyp2.Checked ? 2 : 1);
            // bez zvolené základny je index null: volající ohlásí strChybaNeniCS
            object index = null;
            // A non-null table with no selection also leaves index null.
            if (dtDZ != null && cbDZ.SelectedIndex >= 0)
                index = dtDZ.Rows[cbDZ.SelectedIndex]["index_pozice"].ToString().Trim();

            frmTiskyExcel_ASPOSE dlg = new frmTiskyExcel_ASPOSE();
            dlg.NastavFiltrExcel10();
            // If the save dialog is cancelled, the form stays open and none of the public fields
            // change.
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            Path = dlg.Path;
            FiltrXLS = dlg.FilterIndex;
            Param = new object[] { typ, index };
            DialogResult = DialogResult.OK;
        }
    }
}
