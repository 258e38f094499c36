using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using AspeServer;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.zalozkaParametry
{
	/// <summary>
    /// UC na parametry pro reporty 'Členěný rozpočet per member SD' a 'Rozpočet per SD se členěnou rekapitulací'
	/// </summary>
	public class ucClenenaRekapSD : System.Windows.Forms.UserControl, IParametrySestavy
    {
        private AspeCheckBox checkBoxMena;
        private System.Windows.Forms.Label cislo_sestavy;
        private System.ComponentModel.Container components;
        private IPrvek prvek;

        /// <summary>
        /// Constructor ucClenenaRekapSD
        /// </summary>
        public ucClenenaRekapSD()
        {
            this.InitializeComponent();

			// GetService returns an IDesignerHost only while the control is sited in the designer,
			// so the default is set only at run time; setting it in the designer would be
			// serialized into InitializeComponent.
			if (GetService(typeof(IDesignerHost)) == null)
			{
                checkBoxMena.Checked = true;
            }
        }

		/// <summary>
		/// Vrací panel volitelných parametrů.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.Control GetOptionalTab()
		{
            Volitelne volitelne = new Volitelne();

			// The checkbox is moved from this control onto the optional tab, since a control has
			// one parent; calling this again re-parents the same checkbox.
			volitelne.pridejControl(this.checkBoxMena, new System.Drawing.Point(16, 36));
            // The label and combo box of the tab are shifted right to x = 120 so they do not
            // overlap the checkbox placed at x = 16.
            volitelne.label1.Location = new System.Drawing.Point(120, 16);
            volitelne.comboBox1.Location = new System.Drawing.Point(120, 33);

			return volitelne;
		}

        /// <summary>
        /// Vrací objekt typu IPrvek
        /// </summary>
        public IPrvek VratPrvek
		{
			get { return prvek; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucClenenaRekapSD));
            this.checkBoxMena = new AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxMena
            // 
            resources.ApplyResources(this.checkBoxMena, "checkBoxMena");
            this.checkBoxMena.Name = "checkBoxMena";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucClenenaRekapSD
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.checkBoxMena);
            this.Name = "ucClenenaRekapSD";
            this.ResumeLayout(false);
            this.PerformLayout();

		}		
		#endregion

		/// <summary>
		/// Vrací DataTable obsahující řádky, které se mají zobrazit v hlavním reportu
		/// </summary>
		/// <returns>DataTable obsahující parametry reportu</returns>
		public System.Data.DataTable DejParametry()
		{
			System.Data.DataTable dt = NaplnTabulku();

			return dt;
		}

		#region priprava dat a jejich ukladani

		/// <summary>
		/// Slouží k naplnění tabulky dataTable pro tisk reportu
		/// </summary>
		/// <returns></returns>
		private System.Data.DataTable NaplnTabulku()
		{
			//vytvoření datové tabulky pro tisk
			System.Data.DataTable dt = new System.Data.DataTable("Parametry");
			dt.Columns.Add("TiskVMene", typeof(bool));

			//vytvoření řádků
			//tady se naplní obsah tabulky pro report z jednotlivých komponent
			System.Data.DataRow dr = dt.NewRow();
            
			// The report reads this single row, so the table always holds exactly one row and its
			// value is the checkbox state at the moment of the call.
			dr["TiskVMene"] = checkBoxMena.Checked;

			dt.Rows.Add(dr);

			return dt;
		}

		/// <summary>
		/// Podmínka povolení tisku
		/// </summary>
		/// <returns></returns>
		public bool PovolTisk()
		{
			bool vratit = true;

			return vratit;
		}

		/// <summary>
		/// Vypisuje text jakékoli chyby spojené s tiskem
		/// </summary>
		public string TextChyby
		{
			get
			{
				// An empty string goes with PovolTisk always returning true, so there is never an
				// error to show.
				string vratit = "";

				return vratit;
			}
		}
		#endregion
    }
}
