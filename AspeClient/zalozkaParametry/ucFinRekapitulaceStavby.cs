/*
 * A report-parameter panel with three check boxes whose states become the Boolean columns Stavba,
 * Zmeny and Cerpani in a one-row Parametry table. PovolTisk refuses printing unless at least one
 * box is ticked, and TextChyby returns a fixed key string. No optional tab is offered.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using AspeSdilene;
using AspeClient.SdileneCtrls.DoubleCalendar;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Summary description for ucFinRekapitulaceStavby.
    /// </summary>
    public class ucFinRekapitulaceStavby : System.Windows.Forms.UserControl, IParametrySestavy
    {
        private AspeCheckBox chbTiskRekapitulaci;
        private AspeCheckBox chBTiskZmen;
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeCheckBox chBCerpaniStavby;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private IPrvek prvek;

        /// <summary>
        /// InitializeComponent runs first so the check-box fields exist before MyInit or any
        /// interface call reads them.
        /// </summary>
        public ucFinRekapitulaceStavby()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            MyInit();
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        private void MyInit()
        {
        }

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Each call returns a new single-row table, and the three columns mirror the three check
        /// boxes one to one.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            var parametry = new DataTable("Parametry")
            {
                Columns = {
                    {"Stavba", typeof (bool)},
                    {"Zmeny", typeof (bool)},
                    {"Cerpani", typeof (bool) }
                }
            };
            var row = parametry.NewRow();
            row["Stavba"] = chbTiskRekapitulaci.Checked;
            row["Zmeny"] = chBTiskZmen.Checked;
            row["Cerpani"] = chBCerpaniStavby.Checked;
            parametry.Rows.Add(row);
            return parametry;
        }

        public bool PovolTisk()
        {
            // For example, with all three boxes unchecked the result is false, and ticking only
            // chBTiskZmen is enough to make it true.
            if (!chBCerpaniStavby.Checked && !chbTiskRekapitulaci.Checked && !chBTiskZmen.Checked)
            {
                return false;
            }
            return true;
        }

        public string TextChyby { get{return "strBezParametru";} }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only when the designer
            // created it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Unlike the other panels, the four controls are added directly to this control with no
        /// container panel. Setting UseMnemonic to false makes an ampersand in chBCerpaniStavby's
        /// caption display literally instead of marking an access key.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFinRekapitulaceStavby));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chBTiskZmen = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbTiskRekapitulaci = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBCerpaniStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chBTiskZmen
            // 
            resources.ApplyResources(this.chBTiskZmen, "chBTiskZmen");
            this.chBTiskZmen.BackColor = System.Drawing.SystemColors.Control;
            this.chBTiskZmen.Name = "chBTiskZmen";
            this.chBTiskZmen.UseVisualStyleBackColor = false;
            // 
            // chbTiskRekapitulaci
            // 
            resources.ApplyResources(this.chbTiskRekapitulaci, "chbTiskRekapitulaci");
            this.chbTiskRekapitulaci.BackColor = System.Drawing.SystemColors.Control;
            this.chbTiskRekapitulaci.Name = "chbTiskRekapitulaci";
            this.chbTiskRekapitulaci.UseVisualStyleBackColor = false;
            // 
            // chBCerpaniStavby
            // 
            resources.ApplyResources(this.chBCerpaniStavby, "chBCerpaniStavby");
            this.chBCerpaniStavby.BackColor = System.Drawing.SystemColors.Control;
            this.chBCerpaniStavby.Name = "chBCerpaniStavby";
            this.chBCerpaniStavby.UseMnemonic = false;
            this.chBCerpaniStavby.UseVisualStyleBackColor = false;
            // 
            // ucFinRekapitulaceStavby
            // 
            this.Controls.Add(this.chBCerpaniStavby);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chBTiskZmen);
            this.Controls.Add(this.chbTiskRekapitulaci);
            this.Name = "ucFinRekapitulaceStavby";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
