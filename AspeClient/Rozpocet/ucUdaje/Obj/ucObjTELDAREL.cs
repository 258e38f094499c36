/*
 * Backs a panel of building-object fields. The constructor builds the designer controls, fills the
 * object-state combo with a fixed list and sets the empty-date text of the two acceptance date
 * pickers. Two link labels read a URL template from table c_teldarel_dms and launch it with the
 * number typed in the matching text box. Each acceptance date has a delete button and a public
 * flag. Leaving a picker or clicking its delete button keeps the flag and the button visibility in
 * step, and callers can also set the visibility directly.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Rozpocet.Properties;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.modulCiselniky;


namespace AspeClient.Rozpocet.ucUdaje.Obj
{
    public partial class ucObjTELDAREL : UserControl
    {
        /// <summary>
        /// True while the acceptance date picker holds a value. It is set when focus leaves the
        /// picker and cleared by its delete button.
        /// </summary>
        public bool selectedDatumKolaudace = false;
        /// <summary>
        /// Follows the same rule for the legal-effect date picker and its delete button.
        /// </summary>
        public bool selectedDatumPravoplatnostKolaudace = false;


        public ucObjTELDAREL()
        {

            // Must run first, because the next steps use the combo and pickers it creates. The
            // localized NullValue set below replaces the "<>" the designer assigns.
            InitializeComponent();
            NaplComboStavObjektu();
            dtpDatumKolaudace.NullValue = StringResource.GetString("strNezadano");
            dtpPravoplatnostKolaudRozh.NullValue = StringResource.GetString("strNezadano");
        }

        public void NaplComboStavObjektu()
        {
            // The hodnota column holds the stored state code and popis holds the localized text
            // shown in the combo.
            DataTable dtTypStavuObjektu = new DataTable();
            dtTypStavuObjektu.Columns.Add("hodnota", typeof(int));
            dtTypStavuObjektu.Columns.Add("popis", typeof(string));
            // The first row has a DBNull code and empty text, so the combo can show no state.
            // Codes 0, 1 and 2 follow in that order.
            DataRow rowPrazdnyZaznam = dtTypStavuObjektu.NewRow();
            rowPrazdnyZaznam["hodnota"] = DBNull.Value;
            rowPrazdnyZaznam["popis"] = "";
            dtTypStavuObjektu.Rows.Add(rowPrazdnyZaznam);                      
            DataRow row1 = dtTypStavuObjektu.NewRow();
            row1["hodnota"] = 0;
            row1["popis"] = StringResource.GetString("strKolaudaceVPredcasnemUzivani");
            dtTypStavuObjektu.Rows.Add(row1);
            DataRow row2 = dtTypStavuObjektu.NewRow();
            row2["hodnota"] = 1;
            row2["popis"] = StringResource.GetString("strKolaudaceVTrvalemUzivani");
            dtTypStavuObjektu.Rows.Add(row2);
            DataRow row3 = dtTypStavuObjektu.NewRow();
            row3["hodnota"] = 2;
            row3["popis"] = StringResource.GetString("strKolaudacePrevzaty");
            dtTypStavuObjektu.Rows.Add(row3);
            aspEdbComboStavObjektu.FillCombo(dtTypStavuObjektu);
        }

        private void linkLabelKolaudRozhodnuti_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is marked visited before the lookup, so it looks visited even when no URL
            // is configured and nothing opens.
            this.linkLabelKolaudRozhodnuti.LinkVisited = true;
            DataSet nastaveniWebu = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(@"SELECT url FROM c_teldarel_dms WHERE typ = 'Objekt-CKR'");
            // If there is no 'Objekt-CKR' row, or its url is NULL, the click ends silently with no
            // message.
            if (nastaveniWebu.Tables[0].Rows.Count == 0)
                return;
            if (nastaveniWebu.Tables[0].Rows[0][0] == DBNull.Value)
                return;
            // The link URL comes from c_teldarel_dms with %ID% replaced by the trimmed number, so an
            // empty box still opens the URL with an empty ID.
            System.Diagnostics.Process.Start(nastaveniWebu.Tables[0].Rows[0][0].ToString().Trim().Replace("%ID%",this.textBoxCisloKolaudRozhod.Text.Trim()));
        }

        /// <summary>
        /// Uses the same lookup as the decision link, but reads the 'Objekt-CPP' row and fills %ID%
        /// from textBoxCisloPrebiraciProt.
        /// </summary>
        private void linkLabelPrebiraciProt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.linkLabelPrebiraciProt.LinkVisited = true;
            DataSet nastaveniWebu = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(@"SELECT url FROM c_teldarel_dms WHERE typ = 'Objekt-CPP'");
            if (nastaveniWebu.Tables[0].Rows.Count == 0)
                return;
            if (nastaveniWebu.Tables[0].Rows[0][0] == DBNull.Value)
                return;
            System.Diagnostics.Process.Start(nastaveniWebu.Tables[0].Rows[0][0].ToString().Trim().Replace("%ID%", this.textBoxCisloPrebiraciProt.Text.Trim()));
        }

        private void btSmazatDatumKolaudace_Click(object sender, EventArgs e)
        {
            // Sets the picker to null, resets the flag and hides the button itself. The button
            // shows again only when the picker has a value on Leave, or through
            // nastavVisibleBtSmazatDatumKolaudace.
            dtpDatumKolaudace.Value = null;
            this.selectedDatumKolaudace = false;
            btSmazatDatumKolaudace.Visible = false;
        }

        private void btSmazatPravoplatnostKolaudace_Click(object sender, EventArgs e)
        {
            // Follows the same steps for the legal-effect date.
            dtpPravoplatnostKolaudRozh.Value = null;
            this.selectedDatumPravoplatnostKolaudace = false;
            btSmazatPravoplatnostKolaudace.Visible = false;
        }

        private void dtpDatumKolaudace_Leave(object sender, EventArgs e)
        {
            // The chained assignment gives both the flag and the button visibility the same
            // result. For example, picking a date and tabbing away sets both to true.
            this.selectedDatumKolaudace = this.btSmazatDatumKolaudace.Visible = dtpDatumKolaudace.Value != null;
           
        }

        private void dtpPravoplatnostKolaudRozh_Leave(object sender, EventArgs e)
        {
            this.selectedDatumPravoplatnostKolaudace = this.btSmazatPravoplatnostKolaudace.Visible = dtpPravoplatnostKolaudRozh.Value != null;
        }

        /// <summary>
        /// Nastaví viditelnost tlačítka pro smazání data kolaudace.
        /// </summary>
        /// <param name="povol"></param>
        public void nastavVisibleBtSmazatDatumKolaudace(bool povol)
        {
            // Changes only the button; selectedDatumKolaudace keeps its current value.
            btSmazatDatumKolaudace.Visible = povol;
        }

        /// <summary>
        /// Nastaví viditelnost tlačítka pro smazání data právoplatnosti kolaudace.
        /// </summary>
        /// <param name="povol"></param>
        public void nastavVisibleBtSmazatPravoplatnostKolaudace(bool povol)
        {
            btSmazatPravoplatnostKolaudace.Visible = povol;
        }

        private void ucObjTELDAREL_Click(object sender, EventArgs e)
        {
            // This handler is wired to Click on both the control and tableLayoutPanel1, so a click
            // on either one's empty area calls Focus on the layout.
            tableLayoutPanel1.Focus();
        }

    }
}
