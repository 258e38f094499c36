/*
 * A WinForms panel that supplies the parameters for one report. The designer code builds a red
 * label and two check boxes, and the constructor then sets the label text. The interface members
 * give fixed answers: no extra tab, printing always allowed, a constant error key, and a one-row
 * parameter table.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry.Modul_01_ASPE
{
    /// <summary>
    /// Summary description for ucZarazeniStavby.
    /// </summary>
    public class ucZarazeniStavby : UserControl, IParametrySestavy
    {
        #region private variables

        private System.ComponentModel.Container components = null;
        private Label cislo_sestavy;
        private AspeCheckBox chBXLS;
        private AspeCheckBox aspeCheckBox1;
        private IPrvek prvek;

        #endregion private variables

        public ucZarazeniStavby()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it replaces any label text applied from the
            // resource file.
            cislo_sestavy.Text = "1.12";
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZarazeniStavby));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chBXLS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspeCheckBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chBXLS
            // 
            resources.ApplyResources(this.chBXLS, "chBXLS");
            this.chBXLS.Checked = true;
            this.chBXLS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBXLS.Name = "chBXLS";
            this.chBXLS.UseVisualStyleBackColor = true;
            // 
            // aspeCheckBox1
            // 
            resources.ApplyResources(this.aspeCheckBox1, "aspeCheckBox1");
            this.aspeCheckBox1.Name = "aspeCheckBox1";
            this.aspeCheckBox1.UseVisualStyleBackColor = true;
            // 
            // ucZarazeniStavby
            // 
            this.Controls.Add(this.aspeCheckBox1);
            this.Controls.Add(this.chBXLS);
            this.Controls.Add(this.cislo_sestavy);
            this.Name = "ucZarazeniStavby";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code

        public System.Data.DataTable DejParametry()
        {
            // The table has no columns, so its single added row holds no values, yet callers still
            // receive one row rather than none.
            System.Data.DataTable dt = new System.Data.DataTable("Parametry");
            System.Data.DataRow r = dt.NewRow();
            dt.Rows.Add(r);
            return dt;
        }

        #region IParametry Members

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            // This returns the same key string every time, whatever the control's state.
            get { return "strNejsouParametry"; }
        }

        #endregion IParametry Members
    }
}
