/*
 * Provides a report parameter panel with one checkbox and a label; DejParametry builds a one-row
 * table named Parametry whose TiskObjCestu column holds the checkbox state at the moment of the
 * call.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;



using AspeSdilene;
using AspeSdilene.Enums;

using AspeShared;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulAspe;
using static AspeClient.Tools.SdileneObjekty;


using AspeServer.Interface;
//---------------------------------------
using C1.Win.C1List;
//---------------------


namespace AspeClient.zalozkaParametry
{
	/// <summary>
	/// Summary description for ucPolozkyZalozenyZBV.
	/// </summary>
	public class ucPolozkyZalozenyZBV : UserControl, IParametrySestavy
    {
        #region komponenty
        /// <summary>
        /// Checkbox read by NaplnTabulku; its text and placement come from the resources applied in
        /// InitializeComponent.
        /// </summary>
        private AspeCheckBox chBTiskCesty;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Label drawn in dark red by InitializeComponent, with its text and position taken from
        /// resources.
        /// </summary>
        private Label cislo_sestavy;
        
        #endregion

        #region vlastnosti
        private IPrvek prvek = null;
        #endregion
         #region funkce
        public ucPolozkyZalozenyZBV()
        {
            // Required for Windows Form Designer support          
            InitializeComponent();
        }

        /// <summary>
        /// No extra tab is offered by this panel.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }
        #endregion
         #region procedury
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPolozkyZalozenyZBV));
            this.chBTiskCesty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chBTiskCesty
            // 
            resources.ApplyResources(this.chBTiskCesty, "chBTiskCesty");
            this.chBTiskCesty.Name = "chBTiskCesty";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucPolozkyZalozenyZBV
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chBTiskCesty);
            this.Name = "ucPolozkyZalozenyZBV";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region zpracování zadaných parametrů
        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// A new table is built on every call, so repeated calls follow later changes to the
        /// checkbox.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("TiskObjCestu", typeof(bool));
            DataRow dr = dt.NewRow();
            dr["TiskObjCestu"] = chBTiskCesty.Checked;
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// Printing is never blocked by this panel, and TextChyby reports no error text.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        #endregion


        public string TextChyby
        {
            get
            {
                return "";
            }
        }
    }
}
