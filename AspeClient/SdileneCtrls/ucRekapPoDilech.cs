/*
 * Collects two report options, currency and cost price, and returns them as a one-row "Parametry"
 * table of "true"/"false" strings. The constructor checks currency at run time, and its
 * CheckedChanged handler then clears and disables cost price. GetOptionalTab moves the currency
 * box onto a new Volitelne tab, but the field still points at it, so NaplnTabulku reads its state
 * wherever it is shown. PovolTisk always allows printing and TextChyby returns one fixed key.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.ZalozkaVolitelne;

using AspeServer.Interface;
using AspeServer.Interface;
using AspeSdilene;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Položky pro sestavu rekapitulace dílů
    /// </summary>
    public class ucRekapPoDilech : System.Windows.Forms.UserControl, IParametrySestavy
    {
        /// <summary>
        /// Its CheckedChanged handler is wired in InitializeComponent and controls whether
        /// checkBoxNaklCena can be used.
        /// </summary>
        private AspeCheckBox checkBoxMena;
        private AspeCheckBox checkBoxNaklCena;
        private Label cislo_sestavy;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Never assigned in this class, so VratPrvek returns null.
        /// </summary>
        IPrvek prvek;

        public ucRekapPoDilech()
        {
            InitializeComponent();
            // Setting Checked here also fires checkBoxMena_CheckedChanged, so the cost-price box
            // starts disabled.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                checkBoxMena.Checked = true;
            }
        }

        #region IParametrySestavy Members

        public IPrvek VratPrvek
        {
            get
            {
                return prvek;
            }
        }

        #endregion

        /// <summary>
        /// Reparents checkBoxMena into a new Volitelne. Its handler stays attached, so toggling
        /// there still drives checkBoxNaklCena.
        /// </summary>
        public System.Windows.Forms.Control GetOptionalTab()
        {
            Volitelne vol = new Volitelne();

            vol.pridejControl(this.checkBoxMena, new Point(16, 16));
            // label1 and comboBox1 belong to Volitelne; shifted to x=180 beside the checkbox at
            // x=16, with the combo 17 pixels below the label.
            vol.label1.Location = new Point(180, 16);
            vol.comboBox1.Location = new Point(180, 33);
            return vol;
        }

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Default run-time state gives TiskNaklCena "false" and TiskMena "true".
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable parametryTab;
            DataRow radekParametry;

            parametryTab = new DataTable("Parametry");
            parametryTab.Columns.Add("TiskNaklCena", typeof(string));
            parametryTab.Columns.Add("TiskMena", typeof(string));

            radekParametry = parametryTab.NewRow();
            // While currency is checked the handler has forced this box off and disabled it, so
            // user clicks cannot make both columns "true".
            radekParametry["TiskNaklCena"] = checkBoxNaklCena.Checked ? "true" : "false";
            radekParametry["TiskMena"] = checkBoxMena.Checked ? "true" : "false";

            parametryTab.Rows.Add(radekParametry);
            return parametryTab;
        }

        #region Destroy
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Two plain checkboxes have no invalid combination to refuse.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            get
            {
                return "strNejsouParametry";
            }
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.SdileneCtrls.ucRekapPoDilech));
            this.checkBoxMena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxNaklCena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxMena
            // 
            resources.ApplyResources(this.checkBoxMena, "checkBoxMena");
            this.checkBoxMena.Name = "checkBoxMena";
            this.checkBoxMena.CheckedChanged += new System.EventHandler(this.checkBoxMena_CheckedChanged);
            // 
            // checkBoxNaklCena
            // 
            resources.ApplyResources(this.checkBoxNaklCena, "checkBoxNaklCena");
            this.checkBoxNaklCena.Name = "checkBoxNaklCena";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucRekapPoDilech
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkBoxNaklCena);
            this.Controls.Add(this.checkBoxMena);
            this.Controls.Add(this.cislo_sestavy);
            this.Name = "ucRekapPoDilech";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Currency and cost price are mutually exclusive. Turning currency on clears and disables
        /// cost price, and turning it off only re-enables the box without restoring its old value.
        /// </summary>
        private void checkBoxMena_CheckedChanged(object sender, System.EventArgs e)
        {
            // Enabled is the inverse of currency: checking currency disables cost price, and
            // unchecking enables it.
            checkBoxNaklCena.Enabled = !checkBoxMena.Checked;
            if (checkBoxMena.Checked)
            {
                // Nothing handles this box's own change, so clearing it has no further effect.
                checkBoxNaklCena.Checked = false;
            }
            
        }
    }

}
