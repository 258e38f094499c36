/*
 * A report-parameter control holding one checkbox and a red label. GetOptionalTab hands the
 * checkbox to a Volitelne tab, and DejParametry returns its state as a one-row DataTable. The
 * constructor runs InitializeComponent first, so the checkbox exists before MyInit runs. PovolTisk
 * always allows printing, and TextChyby is always empty.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using AspeSdilene;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    using SdileneCtrls;
    using SdileneCtrls.TextBoxs;

    [ModifyAttribute("XY", "22.11.2004", TypUpravy.Uprava,
    Popis = "muze byt vraceni 1-16 polozek PKV")]
    public class ucSeznamNEzarPOl : System.Windows.Forms.UserControl, IParametrySestavy
    {
        private AspeCheckBox chBTiskDAtumCAs;
        private AspeServer.Interface.IPrvek prvek;
        private System.Windows.Forms.Label cislo_sestavy;
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        #region Constructors 
        public ucSeznamNEzarPOl()
        {
            InitializeComponent();
            // Outside a designer host no IDesignerHost service is found, so MyInit runs only at
            // runtime and not while the control is edited in the designer.
            if (GetService(typeof(IDesignerHost)) == null)
            {
                MyInit();
            }
        }
        #endregion

        #region Methods 
        public System.Windows.Forms.Control GetOptionalTab()
        {
            ZalozkaVolitelne.Volitelne vol = new ZalozkaVolitelne.Volitelne();
            // The same checkbox instance is passed on, so NaplnTabulku reads whatever the user set
            // on the optional tab.
            vol.pridejControl(chBTiskDAtumCAs, new Point(16, 16));
            // The label and combo box go to x=194, to the right of the checkbox placed at x=16.
            vol.label1.Location = new Point(194, 16);
            vol.comboBox1.Location = new Point(194, 33);
            return vol;
        }

        private void MyInit()
        {

        }
        #endregion
        #region Disposing 
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The components field is only released when disposing is true; the null check covers it
        /// staying null.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ucSeznamNEzarPOl));
            this.chBTiskDAtumCAs = new AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chBTiskDAtumCAs
            // 
            resources.ApplyResources(this.chBTiskDAtumCAs, "chBTiskDAtumCAs");
            this.chBTiskDAtumCAs.Name = "chBTiskDAtumCAs";
            this.chBTiskDAtumCAs.UseVisualStyleBackColor = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucSeznamNEzarPOl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chBTiskDAtumCAs);
            this.Name = "ucSeznamNEzarPOl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public System.Data.DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private System.Data.DataTable NaplnTabulku()
        {
            // The table has exactly one row: for example, a checked box gives tiskDatumu=true and
            // Typ_sestavy=1, which is fixed.
            System.Data.DataTable tab = new System.Data.DataTable("Parametry")
            {
                Columns =
                {
                    {"tiskDatumu",typeof (bool)},
                    {"Typ_sestavy",typeof (int)}
                }
            };
            System.Data.DataRow radek = tab.NewRow();
            radek["Typ_sestavy"] = 1;
            radek["tiskDatumu"] = chBTiskDAtumCAs.Checked;
            tab.Rows.Add(radek);
            return tab;
        }

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            get { return ""; }
        }
    }
}
