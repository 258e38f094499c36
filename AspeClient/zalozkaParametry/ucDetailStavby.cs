/*
 * A report-parameter panel with two check boxes, implementing IParametrySestavy for the print
 * dialog that hosts it. DejParametry reads the current check-box states into a one-row DataTable
 * named Parametry. PovolTisk never blocks printing, and GetOptionalTab supplies no extra tab. Both
 * constructors build the designer layout first and then call MyInit.
 */
using System;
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
using AspeClient.zalozkaParametry.obecne;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Summary description for ucDetailStavby.
    /// </summary>
    public class ucDetailStavby : System.Windows.Forms.UserControl, IParametrySestavy
    {
        private Panel panel3;
        private ucObecnyStromDodavatelu strom;
        private AspeCheckBox checkBoxNulPol;
        private AspeCheckBox chBTiskzPoznamky;
        private Label cislo_sestavy;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private IPrvek prvek;

        /// <summary>
        /// The designer layout must be built before anything else, because NaplnTabulku reads
        /// checkBoxNulPol and chBTiskzPoznamky and they are null until InitializeComponent creates
        /// them.
        /// </summary>
        public ucDetailStavby(IPrvek prvek, bool nactiDataDodavatelu)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            MyInit(prvek, nactiDataDodavatelu);
        }

        /// <summary>
        /// Returning null means this panel adds no extra tab to the host.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
        }

        public ucDetailStavby(DateTime zah, DateTime dok, bool rozsah, IPrvek prvek)
        {
            zah = new DateTime(zah.Year, zah.Month, zah.Day);
            dok = new DateTime(dok.Year, dok.Month, dok.Day);
            InitializeComponent();
            MyInit(prvek, false);
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        private void MyInit(IPrvek prvek, bool nactiDataDodavatelu)
        {
        }

        

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Builds a fresh table on every call, with exactly one row, so earlier results never share
        /// state with later ones.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            var parametry = new DataTable("Parametry")
            {
                Columns = {
                    {"TiskNulPolozky", typeof (string)},
                    {"IAS", typeof (int)},
                    {"Od", typeof (DateTime)},
                    {"Do", typeof (DateTime)},
                    {"dodavatel", typeof (int)},
                    {"tabulka", typeof (string)},
                    {"text", typeof (string)},
                    {"garrolix", typeof (string)},
                    {"tiskZpoznamky", typeof(bool)}
                }
            };
           
            var row = parametry.NewRow();
            // This value is the text "true" or "false", not a Boolean, while tiskZpoznamky below
            // holds a real bool, so readers must handle the two columns differently.
            row["TiskNulPolozky"] = checkBoxNulPol.Checked ? "true" : "false";
            row["tiskZpoznamky"] = chBTiskzPoznamky.Checked;
            parametry.Rows.Add(row);
            return parametry;
        }

        /// <summary>
        /// No check-box combination blocks printing from this panel.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby { get { return "strRozsahDatumu"; } }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer, and only
            // when the designer created it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label and both check boxes sit inside panel3, which is the control's only direct
        /// child, and layout stays suspended while the resource values are applied.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDetailStavby));
            this.panel3 = new System.Windows.Forms.Panel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chBTiskzPoznamky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxNulPol = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.cislo_sestavy);
            this.panel3.Controls.Add(this.chBTiskzPoznamky);
            this.panel3.Controls.Add(this.checkBoxNulPol);
            this.panel3.Name = "panel3";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chBTiskzPoznamky
            // 
            resources.ApplyResources(this.chBTiskzPoznamky, "chBTiskzPoznamky");
            this.chBTiskzPoznamky.BackColor = System.Drawing.SystemColors.Control;
            this.chBTiskzPoznamky.Name = "chBTiskzPoznamky";
            this.chBTiskzPoznamky.UseVisualStyleBackColor = false;
            // 
            // checkBoxNulPol
            // 
            resources.ApplyResources(this.checkBoxNulPol, "checkBoxNulPol");
            this.checkBoxNulPol.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxNulPol.Name = "checkBoxNulPol";
            this.checkBoxNulPol.UseVisualStyleBackColor = false;
            // 
            // ucDetailStavby
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel3);
            this.Name = "ucDetailStavby";
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
