/*
 * Shows and edits four boolean settings kept in the first row of the first table of
 * hlavni._dsUdajeSaveVar. ZobrazAktualniData fills the checkboxes from that row, and
 * UpdateUdajeDoDataSetu writes them back. Each checkbox handler marks the owner as changed through
 * hlavni.AktivujJeZmenaVar(true). hlavni must be assigned before either method or any handler
 * runs.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_HGM : UserControl
    {
        public AspeClient.modulAspe.UdajeZakazka hlavni;

        public UdajeZakazka_HGM()
        {
            InitializeComponent();
            // These texts are set after InitializeComponent, so they replace whatever text the
            // resource file applied to these controls.
            dropDownPanel1.HeaderText = StringResource.GetString("strUdajeZakHGMZobrazCenNaStavbe");
            chbStavbaVMene.Text = StringResource.GetString("strUdajeZakHGMSledovatStavbuVM");
            dropDownPanel2.HeaderText = StringResource.GetString("strUdajeZakHGMPraceVHGM");
            cbObalKriv.Text = StringResource.GetString("strUdajeZakHGMObdobiVar");
            label1.Text = StringResource.GetString("strUdajeZakHGMZavorka");
            chbLockNow.Text = StringResource.GetString("strUdajeZakHGMZamikatKDnesDatu");
        }

        internal void ZobrazAktualniData()
        {
            // The handler is detached so that loading a stored true value does not run the HGM
            // conversion check or show its error dialog. It is attached again once the value is
            // set.
            cbObalKriv.CheckedChanged -= cbObalKriv_CheckedChanged;
            DataRow udaje = hlavni._dsUdajeSaveVar.Tables[0].Rows[0];
            // A cell that does not hold a Boolean, such as DBNull, gets a default written into the
            // row itself. The defaults are true here and false for the other three settings.
            if (!(udaje["sledovat_HGM_v_mene"] is Boolean))
                udaje["sledovat_HGM_v_mene"] = true;
            chbStavbaVMene.Checked = Convert.ToBoolean(udaje["sledovat_HGM_v_mene"]);

            if (!(udaje["hgm_jako_obal_krivka"] is Boolean))
                udaje["hgm_jako_obal_krivka"] = false;
            cbObalKriv.Checked = Convert.ToBoolean(udaje["hgm_jako_obal_krivka"]);

            if (!(udaje["hgm_zamcen_k_dnesku"] is Boolean))
                udaje["hgm_zamcen_k_dnesku"] = false;
            chbLockNow.Checked = Convert.ToBoolean(udaje["hgm_zamcen_k_dnesku"]);
            // Hidden unless TELDAREL is set, but the value is still loaded and saved.
            chbLockNow.Visible = ModulASPESpravce.TELDAREL;

            cbObalKriv.CheckedChanged += new EventHandler(cbObalKriv_CheckedChanged);


            if (!(udaje["hmg_data"] is Boolean))
                udaje["hmg_data"] = false;
            acbZobrazovatDatumyPouzeHGM.Checked = Convert.ToBoolean(udaje["hmg_data"]);
        }

        internal void UpdateUdajeDoDataSetu()
        {
            DataRow udaje = hlavni._dsUdajeSaveVar.Tables[0].Rows[0];
            udaje["sledovat_HGM_v_mene"] = chbStavbaVMene.Checked;
            udaje["hgm_jako_obal_krivka"] = cbObalKriv.Checked;
            udaje["hgm_zamcen_k_dnesku"] = chbLockNow.Checked;
            udaje["hmg_data"] = acbZobrazovatDatumyPouzeHGM.Checked;
        }

        #region Event handlery
        private void chbStavbaVMene_CheckedChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }

        private void cbObalKriv_CheckedChanged(object sender, EventArgs e)
        {
            // The check runs only when the box is being checked, the variant is not fictive, and
            // _var exists. Unchecking it in the failure branch re-enters this handler with Checked
            // false, so the check does not run again.
            if (cbObalKriv.Checked && !hlavni._boolJeFiktivniVar && hlavni._var != null)
            {
                try
                {
                    WaitingCursor(this, true);
                    //nahoreni warningu
                    if (!hlavni._var.KontrolaPrevoduNaHGMNaObalKrivku())
                    {
                        cbObalKriv.Checked = false;
                        MessageBox.Show(StringResource.GetString("strKontrolaHGMOblaKrivka"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    WaitingCursor(this, false);
                }
            }
            // This runs even after a failed check, so the reverted state still counts as a change.
            hlavni.AktivujJeZmenaVar(true);
        }

        private void chbLockNow_CheckedChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }
        #endregion

        #region Pomocne metody
        /// <summary>
        /// Wait Cursor pro Aspe9
        /// </summary>
        private void WaitingCursor(Control c, bool Waiting)
        {

            // The loop climbs to the top-level parent so the cursor applies to the whole window. A
            // control with no parent sets its own cursor.
            while (c.Parent != null)
            {
                c = c.Parent;
            }
            if (c != null)
                c.Cursor = Waiting ? Cursors.WaitCursor : Cursors.Default;
        }

        private void acbZobrazovatDatumyPouzeHGM_CheckedChanged(object sender, EventArgs e)
        {
            hlavni.AktivujJeZmenaVar(true);
        }
        #endregion
    }
}
