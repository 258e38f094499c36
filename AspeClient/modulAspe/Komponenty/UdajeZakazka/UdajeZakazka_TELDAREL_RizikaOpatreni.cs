/*
 * Shows eight text fields held in row 0 of table "r_zakazky" and writes user edits back to the
 * parent's data. ZobrazAktualniData clears the expanders and fills them from a DataSet while the
 * initialization flag is set, so the TextChanged handlers skip writing back during that load.
 * Outside a load, each handler copies its expander's text into the matching column of row 0 of
 * "r_zakazky" in the parent's _dsUdajeSave and calls AktivujJeZmena(true). The parent must be
 * assigned through _hlavni before the user edits anything, because every handler dereferences it.
 */
using AspeClient.SdileneCtrls.Expander;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using static AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_TELDAREL_RizikaOpatreni : UserControl
    {
        /// <summary>
        /// While true, the TextChanged handlers do nothing, so text set from loaded data is not
        /// taken as a user edit.
        /// </summary>
        private bool initialization = false;
        /// <summary>
        /// Parent control that receives edits in its _dsUdajeSave and is told about them through
        /// AktivujJeZmena; it is set only through _hlavni.
        /// </summary>
        private modulAspe.UdajeZakazka hlavni;

        public UdajeZakazka_TELDAREL_RizikaOpatreni()
        {
            InitializeComponent();
                      
        }


        /// <summary>
        /// Needs a "r_zakazky" table with at least one row; only row 0 is read.
        /// </summary>
        public void ZobrazAktualniData(DataSet ds)
        {
            // Set before CleanForm, because clearing the fields also changes their text.
            initialization = true;
            // Clearing first means a DBNull column leaves its field empty instead of keeping the
            // previous record's text. For example, if teldarel_roFR is DBNull, DDDPFinRiz stays
            // "".
            CleanForm();
            if (ds.Tables["r_zakazky"].Rows[0]["teldarel_roTRP"] != DBNull.Value) { DDDPTechRizPoPrip.Text = ds.Tables["r_zakazky"].Rows[0]["teldarel_roTRP"].ToString(); }
            if (ds.Tables["r_zakazky"].Rows[0]["teldarel_roTRV"] != DBNull.Value) { DDDPTechRizPoVys.Text = ds.Tables["r_zakazky"].Rows[0]["teldarel_roTRV"].ToString(); }
            if (ds.Tables["r_zakazky"].Rows[0]["teldarel_roFR"] != DBNull.Value) { DDDPFinRiz.Text = ds.Tables["r_zakazky"].Rows[0]["teldarel_roFR"].ToString(); }
            if (ds.Tables["r_zakazky"].Rows[0]["teldarel_roMPVR"] != DBNull.Value) { DDDPMPVRiz.Text = ds.Tables["r_zakazky"].Rows[0]["teldarel_roMPVR"].ToString(); }
            if (ds.Tables["r_zakazky"].Rows[0]["teldarel_roTOP"] != DBNull.Value) { DDDPTechOpPoPrip.Text = ds.Tables["r_zakazky"].Rows[0]["teldarel_roTOP"].ToString(); }
            if (ds.Tables["r_zakazky"].Rows[0]["teldarel_roTOV"] != DBNull.Value) { DDDPTechOpPoVys.Text = ds.Tables["r_zakazky"].Rows[0]["teldarel_roTOV"].ToString(); }
            if (ds.Tables["r_zakazky"].Rows[0]["teldarel_roFO"] != DBNull.Value) { DDDPFinOp.Text = ds.Tables["r_zakazky"].Rows[0]["teldarel_roFO"].ToString(); }
            if (ds.Tables["r_zakazky"].Rows[0]["teldarel_roMPVO"] != DBNull.Value) { DDDPMPVOp.Text = ds.Tables["r_zakazky"].Rows[0]["teldarel_roMPVO"].ToString(); }
            initialization = false;
        }

        void CleanForm()
        {
            DDDPTechRizPoPrip.Text = "";
            DDDPTechRizPoVys.Text = "";
            DDDPFinRiz.Text = "";
            DDDPMPVRiz.Text = "";
            DDDPTechOpPoPrip.Text = "";
            DDDPTechOpPoVys.Text = "";
            DDDPFinOp.Text = "";
            DDDPMPVOp.Text = "";
        }

        /// <summary>
        /// The eight handlers share this pattern, each tied to one column. Their column must match
        /// the one ZobrazAktualniData reads for the same field, so a loaded value is saved back
        /// where it came from (teldarel_roTRP here).
        /// </summary>
        private void DDDPTechRizPoPrip_TextChanged(object sender, EventArgs e)
        {
            if (!initialization)
            {
                hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["teldarel_roTRP"] = DDDPTechRizPoPrip.Text;
                // Tells the parent that unsaved changes exist, after the new text is already in
                // its DataSet.
                hlavni.AktivujJeZmena(true);
            }
        }

        private void DDDPTechRizPoVys_TextChanged(object sender, EventArgs e)
        {
            if (!initialization)
            {
                hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["teldarel_roTRV"] = DDDPTechRizPoVys.Text;
                hlavni.AktivujJeZmena(true);
            }
        }

        private void DDDPFinRiz_TextChanged(object sender, EventArgs e)
        {
            if (!initialization)
            {
                hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["teldarel_roFR"] = DDDPFinRiz.Text;
                hlavni.AktivujJeZmena(true);
            }
        }

        private void DDDPMPVRiz_TextChanged(object sender, EventArgs e)
        {
            if (!initialization)
            {
                hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["teldarel_roMPVR"] = DDDPMPVRiz.Text;
                hlavni.AktivujJeZmena(true);
            }
        }

        private void DDDPTechOpPoPrip_TextChanged(object sender, EventArgs e)
        {
            if (!initialization)
            {
                hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["teldarel_roTOP"] = DDDPTechOpPoPrip.Text;
                hlavni.AktivujJeZmena(true);
            }
        }

        private void DDDPTechOpPoVys_TextChanged(object sender, EventArgs e)
        {
            if (!initialization)
            {
                hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["teldarel_roTOV"] = DDDPTechOpPoVys.Text;
                hlavni.AktivujJeZmena(true);
            }
        }

        private void DDDPFinOp_TextChanged(object sender, EventArgs e)
        {
            if (!initialization)
            {
                hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["teldarel_roFO"] = DDDPFinOp.Text;
                hlavni.AktivujJeZmena(true);
            }
        }

        private void DDDPMPVOp_TextChanged(object sender, EventArgs e)
        {
            if (!initialization)
            {
                hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["teldarel_roMPVO"] = DDDPMPVOp.Text;
                hlavni.AktivujJeZmena(true);
            }
        }

        /// <summary>
        /// Wired in the designer to both this control and its table, so a click on either one's
        /// empty area moves focus to the table.
        /// </summary>
        private void UdajeZakazka_TELDAREL_RizikaOpatreni_Click(object sender, EventArgs e)
        {
            tableLayoutPanel.Focus();
        }

        /// <summary>
        /// Nepřístupný designeru.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public modulAspe.UdajeZakazka _hlavni
        {
            // Write-only, and hidden from the designer and the property grid, so it has to be
            // assigned in code after construction.
            set { hlavni = value; }
        }
    }
}
