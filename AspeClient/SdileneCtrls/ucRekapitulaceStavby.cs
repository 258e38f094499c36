/*
 * Report parameter control with three checkboxes. DejParametry turns them into a one-row
 * "Parametry" table of "true"/"false" strings. Outside a designer host, checkBoxMena starts out
 * checked. GetOptionalTab builds a new Volitelne page on each call and passes checkBoxMena to it
 * at a fixed point, so that box can be shown on that page. PovolTisk always allows printing, and
 * prvek is never assigned.
 */
namespace AspeClient.SdileneCtrls
{
    #region Using

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;

using AspeServer.Interface;
using AspeSdilene;
using AspeClient.ZalozkaVolitelne;

    #endregion

    /// <summary>
    /// Summary description for ucRekapitulaceStavby.
    /// </summary>
    public class ucRekapitulaceStavby : System.Windows.Forms.UserControl, IParametrySestavy
    {
        private AspeCheckBox checkBoxMena;
        private AspeCheckBox checkBox2;
        private AspeCheckBox checkBox3;
        private Label cislo_sestavy;
        private System.ComponentModel.Container components = null;
        IPrvek prvek;

        public ucRekapitulaceStavby()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The default is set only when no IDesignerHost service is found, so the checked state
            // is not written in design mode.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                checkBoxMena.Checked = true;
            }
        }

        public System.Windows.Forms.Control GetOptionalTab()
        {
            // A new page is made on each call. label1 and comboBox1 are moved to x = 180 so they
            // sit to the right of the checkbox, which is placed at 16, 16.
            Volitelne vol = new Volitelne();

            vol.pridejControl(this.checkBoxMena, new Point(16, 16));
            vol.label1.Location = new Point(180, 16);
            vol.comboBox1.Location = new Point(180, 33);
            return vol;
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.SdileneCtrls.ucRekapitulaceStavby));
            this.checkBoxMena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxMena
            // 
            resources.ApplyResources(this.checkBoxMena, "checkBoxMena");
            this.checkBoxMena.Name = "checkBoxMena";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucRekapitulaceStavby
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBoxMena);
            this.Name = "ucRekapitulaceStavby";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }


        private DataTable NaplnTabulku()
        {
            DataTable tabulkaParametru;
            DataRow radekParametru;

            tabulkaParametru = new DataTable("Parametry");
            tabulkaParametru.Columns.Add("Zaokrouhlit", typeof(string));
            tabulkaParametru.Columns.Add("TiskMena", typeof(string));
            tabulkaParametru.Columns.Add("TiskKlauzule", typeof(string));

            radekParametru = tabulkaParametru.NewRow();
            // The columns do not follow the field numbers. checkBox3 feeds Zaokrouhlit,
            // checkBoxMena feeds TiskMena and checkBox2 feeds TiskKlauzule, so keep this mapping
            // when the boxes are renamed or reordered.
            radekParametru["Zaokrouhlit"] = checkBox3.Checked ? "true" : "false";
            radekParametru["TiskMena"] = checkBoxMena.Checked ? "true" : "false";
            radekParametru["TiskKlauzule"] = checkBox2.Checked ? "true" : "false";

            tabulkaParametru.Rows.Add(radekParametru);

            return tabulkaParametru;
        }

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            get
            {
                // PovolTisk never returns false, so this key is the same in every case.
                return "strNejsouParametry";
            }
        }
    }
}
