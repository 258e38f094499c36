/*
 * Collects report parameters from a small form: three radio buttons (rbVsechny, rbOPD,
 * rbAktualni), a checkbox that switches the period filter on and off, and a month picker for that
 * period. The constructor builds the layout and, only at runtime, sets the picker to today. The
 * host reads the choices through DejParametry, which packs them into a one-row table, and calls
 * PovolTisk to decide whether printing may go ahead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Summary description for ucFa_TORLADOR_zdroje.
    /// </summary>
    public class ucFa_TORLADOR_zdroje : System.Windows.Forms.UserControl, IParametrySestavy
    {
        /// <summary>
        /// Returns a fixed resource key, not translated text, whatever the state of the control.
        /// </summary>
        public string TextChyby
        {
            get { return "strSouborPrazdny"; }
        }


        private System.ComponentModel.Container components;
        private SdileneCtrls.TextBoxs.AspeCheckBox chkObdobi;
        private SdileneCtrls.Expander.AspePanel asPanelVyberStaveb;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbVsechny;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbOPD;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbAktualni;
        private SdileneCtrls.Expander.AspePanel asPanelVyberObdobi;
        private SdileneCtrls.TextBoxs.MonthPicker monthPicker1;
        private Label cislo_sestavy;
        private IPrvek prvek;
        /// <summary>
        /// Value returned by PovolTisk; it starts true and nothing in this control changes it.
        /// </summary>
        private bool PovoleniTisku = true;

        public ucFa_TORLADOR_zdroje()
        {
            InitializeComponent();
            // IDesignerHost is only available while the Windows Forms designer hosts the control,
            // so MyInit runs at runtime only and the designer keeps the stored picker value.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit();
            }
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        private void MyInit()
        {
            // Replaces the fixed timestamp that InitializeComponent puts in the picker, so the
            // period starts on the current month.
            monthPicker1.Value = DateTime.Today;
        }


        #region PopisyComboBoxu
        /// <summary>
        /// Appends twelve strings looked up by resource key in a fixed order, so item index i
        /// stands for month i + 1.
        /// </summary>
        void NaplnMesice(ComboBox combo)
        {
            combo.Items.Add(StringResource.GetString("strLeden"));
            combo.Items.Add(StringResource.GetString("strUnor"));
            combo.Items.Add(StringResource.GetString("strBrezen"));
            combo.Items.Add(StringResource.GetString("strDuben"));
            combo.Items.Add(StringResource.GetString("strKveten"));
            combo.Items.Add(StringResource.GetString("strCerven"));
            combo.Items.Add(StringResource.GetString("strCervenec"));
            combo.Items.Add(StringResource.GetString("strSrpen"));
            combo.Items.Add(StringResource.GetString("strZari"));
            combo.Items.Add(StringResource.GetString("strRijen"));
            combo.Items.Add(StringResource.GetString("strListopad"));
            combo.Items.Add(StringResource.GetString("strProsinec"));
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFa_TORLADOR_zdroje));
            this.asPanelVyberObdobi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.monthPicker1 = new AspeClient.SdileneCtrls.TextBoxs.MonthPicker();
            this.chkObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelVyberStaveb = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbAktualni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOPD = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbVsechny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelVyberObdobi.SuspendLayout();
            this.asPanelVyberStaveb.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelVyberObdobi
            // 
            resources.ApplyResources(this.asPanelVyberObdobi, "asPanelVyberObdobi");
            this.asPanelVyberObdobi.BackColor = System.Drawing.Color.White;
            this.asPanelVyberObdobi.Controls.Add(this.monthPicker1);
            this.asPanelVyberObdobi.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVyberObdobi.HeaderHeight = 24;
            this.asPanelVyberObdobi.HomeLocation = new System.Drawing.Point(12, 41);
            this.asPanelVyberObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Normal;
            this.asPanelVyberObdobi.Name = "asPanelVyberObdobi";
            this.asPanelVyberObdobi.Tag = "X";
            // 
            // monthPicker1
            // 
            resources.ApplyResources(this.monthPicker1, "monthPicker1");
            this.monthPicker1.Name = "monthPicker1";
            this.monthPicker1.Value = new System.DateTime(2014, 9, 17, 14, 49, 36, 890);
            // 
            // chkObdobi
            // 
            resources.ApplyResources(this.chkObdobi, "chkObdobi");
            this.chkObdobi.Checked = true;
            this.chkObdobi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkObdobi.Name = "chkObdobi";
            this.chkObdobi.CheckedChanged += new System.EventHandler(this.chkObdobi_CheckedChanged);
            // 
            // asPanelVyberStaveb
            // 
            resources.ApplyResources(this.asPanelVyberStaveb, "asPanelVyberStaveb");
            this.asPanelVyberStaveb.BackColor = System.Drawing.Color.White;
            this.asPanelVyberStaveb.Controls.Add(this.rbAktualni);
            this.asPanelVyberStaveb.Controls.Add(this.rbOPD);
            this.asPanelVyberStaveb.Controls.Add(this.rbVsechny);
            this.asPanelVyberStaveb.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVyberStaveb.HeaderHeight = 24;
            this.asPanelVyberStaveb.HomeLocation = new System.Drawing.Point(12, 119);
            this.asPanelVyberStaveb.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Normal;
            this.asPanelVyberStaveb.Name = "asPanelVyberStaveb";
            // 
            // rbAktualni
            // 
            resources.ApplyResources(this.rbAktualni, "rbAktualni");
            this.rbAktualni.Name = "rbAktualni";
            // 
            // rbOPD
            // 
            resources.ApplyResources(this.rbOPD, "rbOPD");
            this.rbOPD.Name = "rbOPD";
            // 
            // rbVsechny
            // 
            resources.ApplyResources(this.rbVsechny, "rbVsechny");
            this.rbVsechny.Checked = true;
            this.rbVsechny.Name = "rbVsechny";
            this.rbVsechny.TabStop = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucFa_TORLADOR_zdroje
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelVyberStaveb);
            this.Controls.Add(this.chkObdobi);
            this.Controls.Add(this.asPanelVyberObdobi);
            this.Name = "ucFa_TORLADOR_zdroje";
            this.asPanelVyberObdobi.ResumeLayout(false);
            this.asPanelVyberStaveb.ResumeLayout(false);
            this.asPanelVyberStaveb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public DataTable DejParametry()
        {
            // A new table is built on every call, so later UI changes never alter a table the
            // caller already holds.
            return NaplnTabulku();
        }
        private DataTable NaplnTabulku()
        {
            // The column names form the contract with the report reader; Rok and Mesic are strings
            // even though they come from numeric date parts.
            DataTable tabulka = new System.Data.DataTable("Parametry") {
                        Columns = {
                                        {"ZaVsechnyStavby",typeof(bool)},
                                        {"ZaObdobi", typeof(bool)},
                                        {"Rok", typeof(string)},
                                        {"Mesic", typeof(string)},
                                        {"OPD", typeof(bool) }
                                    }
            };

            DataRow row = tabulka.NewRow();
            row["ZaVsechnyStavby"] = this.rbVsechny.Checked;
            row["ZaObdobi"] = this.chkObdobi.Checked;
            // The int year is converted to the string column type when stored, e.g. 2024 becomes
            // "2024".
            row["Rok"] = this.monthPicker1.Value.Year;
            // The month is zero-padded to two digits: March gives "03" and November stays "11".
            row["Mesic"] = this.monthPicker1.Value.Month.ToString().PadLeft(2, '0');
            // Year and month are written even when chkObdobi is unchecked; ZaObdobi tells the
            // reader whether to use them.
            row["OPD"] = this.rbOPD.Checked;
            tabulka.Rows.Add(row);
            return tabulka;
        }

        public bool PovolTisk()
        {
            return this.PovoleniTisku;
        }

        private void chkObdobi_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment enables or disables the panel and the picker together;
            // chkObdobi starts checked, so both start enabled.
            this.asPanelVyberObdobi.Enabled = this.monthPicker1.Enabled = this.chkObdobi.Checked;
        }

        
    }

}
