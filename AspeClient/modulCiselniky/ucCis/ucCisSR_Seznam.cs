/*
 * Shows one record of the c_sr_seznam list in a form for viewing and editing. The constructor
 * fills the type combo from the server. DoDatabindings binds the record's columns to the controls.
 * It hides the type field in the Inv display mode and locks the template checkbox as needed. The
 * link opens a dialog of where the current record occurs.
 */
using System;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene;
using static AspeClient.Tools.SdileneObjekty;
using System.Data;
using AspeClient.modulCiselniky.KV_SR.SR;

namespace AspeClient.modulCiselniky.ucCis
{
    public partial class ucCisSR_Seznam : ucCisBase
    {
        public ucCisSR_Seznam()
        {
            InitializeComponent();

            // The server call runs only outside the designer, so the designer can open the form
            // without a server connection.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                DataTable dtTSR = ModulASPESpravce.VratSeznamVyctovychTypu("c_sr_seznam", "typ_sr");
                cmbTypSR.FillCombo(dtTSR);
            }
        }

        #region Binding metody
        /// <summary>
        /// DoDatabindings reads this value to decide whether the type combo shows, so set it before
        /// binding.
        /// </summary>
        private KV_SR.SR.enumZobrazeniInvDod m_ZobrazeniInvDod;
        public KV_SR.SR.enumZobrazeniInvDod ZobrazeniInvDod
        {
            set { m_ZobrazeniInvDod = value; }
        }
        [Modify("XY", "18.10.2004", TypUpravy.Metoda, Popis = "chk sablona, nova stored procedura pro oznaceni vybraneho kv jako default - usp_NastavKVZeSeznamuJakoDefault")]
        public override void DoDatabindings(DataTable dt)
        {
            BindThis(lblkod, "Text", dt, "kod");
            BindFixedCharAsTextBox(editnazev, "Text", dt, "nazev");
            BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
            // SelectedValue matches typ_sr only against the values the constructor loaded into the
            // combo.
            BindThis(cmbTypSR, "SelectedValue", dt, "typ_sr");
            BindThis(chkSablona, "Checked", dt, "sablona");

            if (m_ZobrazeniInvDod == KV_SR.SR.enumZobrazeniInvDod.Inv)
            {
                cmbTypSR.Visible = false;
                lbltyp_sr.Visible = false;
            }
            else
            {
                cmbTypSR.Visible = true;
                lbltyp_sr.Visible = true;
            }

            // Equals is false for DBNull or false. Only a stored true locks the box; otherwise
            // write rights decide.
            if (Equals(VetaDS.Tables[0].Rows[0]["sablona"], true))
                chkSablona.Enabled = false;
            else
                chkSablona.Enabled = _U_Práva.Zapis;

            base.DoDatabindings(dt);
        }
        #endregion

        public override void ZobrazVetu(int Kod, bool nenacitej)
        {
            base.ZobrazVetu(Kod, nenacitej);
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The dialog gets the current record's code, KodVety.
            using (frmVyskytyVzorceSR f = new frmVyskytyVzorceSR(modulCiselnik as ImodulCiselnikSRSeznam, KodVety))
            {
                f.ShowDialog(this);
                f.Dispose();
            }
        }
        
    }
}
