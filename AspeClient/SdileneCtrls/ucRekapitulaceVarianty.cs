/*
 * Collects four report options, one radio pair in groupBox1 and three checkboxes, and returns them
 * as a one-row "Parametry" table of "true"/"false" strings. The constructor checks the currency
 * box at run time. GetOptionalTab moves that box onto a new Volitelne tab, while NaplnTabulku
 * keeps reading it through its field. No choice is validated: PovolTisk always allows printing and
 * TextChyby returns one fixed key.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;

using AspeServer.Interface;
using AspeServer.Interface;
using AspeSdilene;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Summary description for ucRekapitulaceVarianty.
    /// </summary>
    public class ucRekapitulaceVarianty : UserControl, IParametrySestavy
    {
        #region Promene

        private AspeRadioButton radioButton1;
        /// <summary>
        /// Never read directly; PoObjektech checks only radioButton1.
        /// </summary>
        private AspeRadioButton radioButton2;
        private AspePanel groupBox1;
        private AspeCheckBox checkBoxZaokrouhlit;
        private AspeCheckBox checkBoxTiskMena;
        private AspeCheckBox checkBoxKlauzule;
        private Container components = null;
        /// <summary>
        /// Never assigned in this class, so VratPrvek returns null.
        /// </summary>
        IPrvek prvek;

        #endregion

        #region Inicializace
        public ucRekapitulaceVarianty()
        {

            InitializeComponent();

            // Printing currency defaults on only outside the designer.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                checkBoxTiskMena.Checked = true;
            }
        }

        #endregion

        /// <summary>
        /// Moves checkBoxTiskMena onto a fresh optional tab on each call, in the same layout as
        /// ucRekapitulaceStavby.
        /// </summary>
        public System.Windows.Forms.Control GetOptionalTab()
        {
            Volitelne vol = new Volitelne();

            // Each call builds a new tab; the checkbox moved onto it is still the one the table
            // reads.
            vol.pridejControl(this.checkBoxTiskMena, new Point(16, 16));
            // Places label1 at x=180 and comboBox1 below it, clear of the checkbox at x=16.
            vol.label1.Location = new Point(180, 16);
            vol.comboBox1.Location = new Point(180, 33);
            return vol;
        }

        public IPrvek VratPrvek
        {
            get
            {
                return prvek;
            }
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

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            // Zaokrouhlit, TiskMena and TiskKlauzule match the columns of ucRekapitulaceStavby;
            // PoObjektech is added here.
            DataTable tabulkaParametru = new DataTable("Parametry");
            tabulkaParametru.Columns.Add("PoObjektech", typeof(string));
            tabulkaParametru.Columns.Add("Zaokrouhlit", typeof(string));
            tabulkaParametru.Columns.Add("TiskMena", typeof(string));
            tabulkaParametru.Columns.Add("TiskKlauzule", typeof(string));

            DataRow radekParametru = tabulkaParametru.NewRow();

            // radioButton1 checked, the designer default, means by objects; radioButton2 gives
            // "false".
            radekParametru["PoObjektech"] = radioButton1.Checked ? "true" : "false";
            // Default run-time state gives PoObjektech "true", Zaokrouhlit "false", TiskMena
            // "true", TiskKlauzule "false".
            radekParametru["Zaokrouhlit"] = checkBoxZaokrouhlit.Checked ? "true" : "false";
            radekParametru["TiskMena"] = checkBoxTiskMena.Checked ? "true" : "false";
            radekParametru["TiskKlauzule"] = checkBoxKlauzule.Checked ? "true" : "false";

            // The row exists in Rows only after this Add, so a report that reads Rows[0] depends
            // on it.
            tabulkaParametru.Rows.Add(radekParametru);

            return tabulkaParametru;
        }

        /// <summary>
        /// Every combination of the radio pair and checkboxes is a valid selection.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            get
            {
                // A resource key, returned whatever the options are.
                return "strNejsouParametry";
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.SdileneCtrls.ucRekapitulaceVarianty));
            this.checkBoxZaokrouhlit = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxTiskMena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxKlauzule = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxZaokrouhlit
            // 
            resources.ApplyResources(this.checkBoxZaokrouhlit, "checkBoxZaokrouhlit");
            this.checkBoxZaokrouhlit.Name = "checkBoxZaokrouhlit";
            // 
            // checkBoxTiskMena
            // 
            resources.ApplyResources(this.checkBoxTiskMena, "checkBoxTiskMena");
            this.checkBoxTiskMena.Name = "checkBoxTiskMena";
            // 
            // checkBoxKlauzule
            // 
            resources.ApplyResources(this.checkBoxKlauzule, "checkBoxKlauzule");
            this.checkBoxKlauzule.Name = "checkBoxKlauzule";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(12, 12);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderOnly;
            this.groupBox1.Name = "groupBox1";
            // 
            // ucRekapitulaceVarianty
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxKlauzule);
            this.Controls.Add(this.checkBoxTiskMena);
            this.Controls.Add(this.checkBoxZaokrouhlit);
            this.Name = "ucRekapitulaceVarianty";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }

}
