/*
 * A report parameter panel whose checkboxes pick the construction phases and options to print. The
 * constructor builds the controls and then enables the early-use box only when
 * ModulASPESpravce.TELDAREL is set. DejParametry hands the current checkbox states to
 * NaplnTabulku, which returns a one-row table. PovolTisk decides from the same boxes whether
 * printing may start, and TextChyby supplies the fixed text for when it may not. TELDAREL is read
 * both at construction and again each time the table is built, so both reads see its value at that
 * moment.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using AspeServer.Interface;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Parameter panel that filters construction projects by phase. Each checkbox becomes a
    /// "true"/"false" string column in the returned table.
    /// </summary>
    public class ucStavbyPodleFaze : UserControl, IParametrySestavy
	{
        /// <summary>
        /// checkBox1 to checkBox4 feed Mozne, Provadene, Dokoncene and Neziskane and start checked
        /// in InitializeComponent. checkBox5 feeds Utvar, starts unchecked and sits outside
        /// asPanelTypy.
        /// </summary>
        private TextBoxs.AspeCheckBox checkBox1;
        private TextBoxs.AspeCheckBox checkBox2;
        private TextBoxs.AspeCheckBox checkBox3;
        private TextBoxs.AspeCheckBox checkBox4;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTypy;
        private TextBoxs.AspeCheckBox checkBox5;
        private TextBoxs.AspeCheckBox chB_v_predcas_uziv;

        private System.ComponentModel.Container components = null;
        public UserControl DoPanelu { get { return this; } }

        private Label cislo_sestavy;
        private IPrvek prvek;

        public ucStavbyPodleFaze()
        {
            // This must come before the TELDAREL check, because chB_v_predcas_uziv does not exist
            // until InitializeComponent creates it.
            InitializeComponent();
            // Early use is offered only when ModulASPESpravce.TELDAREL is set; otherwise the box is
            // disabled and cleared.
            if (ModulASPESpravce.TELDAREL)
            {
                chB_v_predcas_uziv.Enabled = true;
            }
            else
            {
                chB_v_predcas_uziv.Enabled = false;
                chB_v_predcas_uziv.Checked = false;
            }
        }
        /// <summary>
        /// Returns null, so this panel adds no extra tab.
        /// </summary>
        public Control GetOptionalTab()
        {

            return null;
        }
        public IPrvek VratPrvek { get { return prvek; } }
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
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStavbyPodleFaze));
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTypy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chB_v_predcas_uziv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelTypy.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Name = "checkBox2";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Name = "checkBox3";
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Name = "checkBox4";
            // 
            // asPanelTypy
            // 
            resources.ApplyResources(this.asPanelTypy, "asPanelTypy");
            this.asPanelTypy.BackColor = System.Drawing.Color.White;
            this.asPanelTypy.Controls.Add(this.chB_v_predcas_uziv);
            this.asPanelTypy.Controls.Add(this.checkBox1);
            this.asPanelTypy.Controls.Add(this.checkBox4);
            this.asPanelTypy.Controls.Add(this.checkBox2);
            this.asPanelTypy.Controls.Add(this.checkBox3);
            this.asPanelTypy.HeaderHeight = 24;
            this.asPanelTypy.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelTypy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.asPanelTypy.Name = "asPanelTypy";
            this.asPanelTypy.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // chB_v_predcas_uziv
            // 
            resources.ApplyResources(this.chB_v_predcas_uziv, "chB_v_predcas_uziv");
            this.chB_v_predcas_uziv.Name = "chB_v_predcas_uziv";
            this.chB_v_predcas_uziv.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucStavbyPodleFaze
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.checkBox5);
            this.Controls.Add(this.asPanelTypy);
            this.Name = "ucStavbyPodleFaze";
            this.asPanelTypy.ResumeLayout(false);
            this.asPanelTypy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        public DataTable DejParametry()
        {

            // Each call builds a fresh table from the checkbox states at that moment, so later
            // changes are not reflected in tables already returned.
            return NaplnTabulku();
        }
        /// <summary>
        /// Tabulka se bude skládat z parametrů, jež byly zvoleny přepínačy "Filtrování stavby podle"
        /// </summary>
        private DataTable NaplnTabulku()
        {
            // The table always has the same seven columns and exactly one row, whatever the
            // checkbox states.
            DataTable dt = new DataTable("Parametry");

            dt.Columns.Add("Mozne", typeof(string));
            dt.Columns.Add("Provadene", typeof(string));
            dt.Columns.Add("Dokoncene", typeof(string));
            dt.Columns.Add("Neziskane", typeof(string));
            dt.Columns.Add("Utvar", typeof(string));
            dt.Columns.Add("Typ_firmy", typeof(string));
            dt.Columns.Add("predcasne_uzivani", typeof(System.Boolean));
            
            DataRow r= dt.NewRow();
            // Phases are passed as the strings "true"/"false", while predcasne_uzivani is a real
            // Boolean column.
            r["Mozne"] = (this.checkBox1.Checked)?"true":"false";
            r["Provadene"] = (this.checkBox2.Checked)?"true":"false";
            r["Dokoncene"] = (this.checkBox3.Checked)?"true":"false";
            r["Neziskane"] = (this.checkBox4.Checked)?"true":"false";
            r["Utvar"] = (this.checkBox5.Checked) ? "true" : "false";
            if (ModulASPESpravce.TypFirmy == TYP_FIRMY.INVESTOR)
            {
                // Typ_firmy holds a localised display string, not an enum value, so its text
                // depends on the current resource language.
                r["Typ_firmy"] = StringResource.LoadString("ReportyStrings","strInvestor1");
            }
            else
            {
                r["Typ_firmy"] = StringResource.LoadString("ReportyStrings", "strProvadi");
            }
            if (ModulASPESpravce.TELDAREL)
            {
                // Without TELDAREL the early-use flag is forced to false, whatever the checkbox holds.
                r["predcasne_uzivani"] = this.chB_v_predcas_uziv.Checked;
            }
            else
            {
                r["predcasne_uzivani"] = false;
            }

            dt.Rows.Add(r);

            return dt; 
        }

        /// <summary>
        /// Example: with all four phase boxes unchecked and the early-use box checked but TELDAREL
        /// false, every operand is false and the result is false.
        /// </summary>
        public Boolean PovolTisk() 
        {
            // Printing needs at least one phase or early use under TELDAREL; checkBox5 (Utvar) alone
            // does not enable printing.
            if (this.checkBox1.Checked ||
                this.checkBox2.Checked ||
                this.checkBox3.Checked ||
                this.checkBox4.Checked || 
                (this.chB_v_predcas_uziv.Checked && ModulASPESpravce.TELDAREL))
                return true;
            else
                return false;

        }
        #region TextChyby
        /// <summary>
        /// text, pokud neni zaskrtnuto ani jedno z nastaveni
        /// </summary>
        public String TextChyby
        {
            // The same fixed string is returned whichever boxes are checked.
            get{return "strNejsouParametry";}
        }
        #endregion
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

	}
}
