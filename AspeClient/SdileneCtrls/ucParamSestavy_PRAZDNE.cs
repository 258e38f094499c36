/*
 * Parameter control for reports that take no input. It shows no controls of its own and always
 * allows printing. DejParametry returns a "Parametry" table with one empty row and no columns.
 * prvek is never assigned here, so VratPrvek returns null.
 */
namespace AspeClient.SdileneCtrls
{
    #region Using

using System.Data;
using System.Data.Common;

using System.Windows.Forms;
using System.ComponentModel;

using AspeServer.Interface;

using AspeServer.Interface;
using AspeSdilene;

    #endregion

    /// <summary>
    /// Summary description for ucParamSestavy_PRAZDNE.
    /// </summary>
    public class ucParamSestavy_PRAZDNE : System.Windows.Forms.UserControl, IParametrySestavy
    {
        private System.ComponentModel.Container components = null;
        IPrvek prvek;

        public ucParamSestavy_PRAZDNE()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region IParametrySestavy Members

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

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

        /// <summary>
        /// A new table is built on each call, so callers cannot change a shared instance.
        /// </summary>
        private DataTable NaplnTabulku()
		{
			DataTable parametryTab;
			DataRow radek_parametry;
			parametryTab = new DataTable("Parametry");
			// The row is added even though the table has no columns, so code that reads Rows[0]
			// still finds a row.
			radek_parametry = parametryTab.NewRow();	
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
                // The key is fixed because PovolTisk never refuses.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.SdileneCtrls.ucParamSestavy_PRAZDNE));
            this.SuspendLayout();
            // 
            // ucParamSestavy_PRAZDNE
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ucParamSestavy_PRAZDNE";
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
