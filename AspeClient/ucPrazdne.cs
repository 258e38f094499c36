/*
 * Report parameter panel with no inputs: it only shows an optional report number label, always
 * allows printing and supplies no parameter table.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient
{
	public class ucPrazdne : System.Windows.Forms.UserControl, AspeClient.SdileneCtrls.IParametrySestavy
	{
        
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label cislo_sestavy;
        AspeServer.Interface.IPrvek prvek;

		public ucPrazdne()
		{			
			InitializeComponent();		      
		}
        /// <summary>
        /// Puts the given text into the red label; the parameterless constructor leaves the label
        /// text as the resources set it.
        /// </summary>
        public ucPrazdne(string cislo_sestavy)
        {
            InitializeComponent();
            this.cislo_sestavy.Text = cislo_sestavy;
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        /// <summary>
        /// prvek is never assigned here, so this returns null.
        /// </summary>
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

     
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrazdne));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucPrazdne
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Name = "ucPrazdne";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion

        public DataTable DejParametry()
        {
            // Callers get null instead of a parameter table, because this panel collects nothing.
            return null;
        }

		public bool PovolTisk()
		{
			// Nothing has to be selected, so printing is always allowed.
			return true;
		}

        public string TextChyby
        {
            // Fixed string, the same one ucKontrolaPolozek returns when parameters are missing.
            get { return "strNejsouParametry"; }
        }

	}
}
