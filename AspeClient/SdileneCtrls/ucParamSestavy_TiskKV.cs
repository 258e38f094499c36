/*
 * Report parameter control with a single checkbox. DejParametry reads the checkbox when it is
 * called and returns a one-row "Parametry" table in which TiskNulPolozky holds the string "true"
 * or "false". PovolTisk always allows printing, and GetOptionalTab offers no extra page. prvek is
 * never assigned, so VratPrvek returns null.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls
{
	/// <summary>
	/// Summary description for ucParamSestavy_TiskKV.
	/// </summary>
	public class ucParamSestavy_TiskKV : UserControl, IParametrySestavy
	{
	    AspeCheckBox checkBoxNulPol;
	    private Container components = null;
	    IPrvek prvek;

	    public ucParamSestavy_TiskKV()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        #region IParametrySestavy Members

        public IPrvek VratPrvek
        {
            get
            {
                return prvek;
            }
        }

        public System.Windows.Forms.Control GetOptionalTab()
        {
            return null;
        }

        #endregion

		public DataTable DejParametry()
		{
			return NaplnTabulku();
		}

		private DataTable NaplnTabulku()
		{
			DataTable parametryTab;
			DataRow radek_parametry;
	
			parametryTab = new DataTable("Parametry");
			parametryTab.Columns.Add("TiskNulPolozky", typeof(string));

			radek_parametry = parametryTab.NewRow();
			// The value is written as the text "true" or "false", not as a bool, and it reflects
			// the checkbox at the moment of the call.
			radek_parametry["TiskNulPolozky"] = checkBoxNulPol.Checked ? "true" : "false";

			parametryTab.Rows.Add(radek_parametry);
			return parametryTab;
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.SdileneCtrls.ucParamSestavy_TiskKV));
            this.checkBoxNulPol = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.SuspendLayout();
            // 
            // checkBoxNulPol
            // 
            resources.ApplyResources(this.checkBoxNulPol, "checkBoxNulPol");
            this.checkBoxNulPol.Name = "checkBoxNulPol";
            // 
            // ucParamSestavy_TiskKV
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkBoxNulPol);
            this.Name = "ucParamSestavy_TiskKV";
            this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
