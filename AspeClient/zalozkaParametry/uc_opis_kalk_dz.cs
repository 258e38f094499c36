using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
	/// <summary>
	/// UserControl v ktere se vybiraji uzivatelske parametry pro tisk.
    /// (soupisy kalkulacnich polozek)
	/// </summary>
	public class uc_opis_kalk_dz : System.Windows.Forms.UserControl, IParametrySestavy
    {
        private AspeCheckBox checkBox1;
        private AspeCheckBox checkBox2;
        private System.Windows.Forms.Label cislo_sestavy;


        private System.ComponentModel.IContainer components;

		/// <summary>
		/// PrVtek ktery ma reprezentovat dany xml rodicovy prvek.
		/// </summary>
		private IPrvek prvek;

		public uc_opis_kalk_dz()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Contstrukce Gridu
		public Control GetOptionalTab()
		{
			return null;
		}
		/// <summary>
		/// Vrati buduci Prvek, kteremu patri grid s dodatky
		/// </summary>
		public IPrvek VratPrvek 
		{
			get {return this.prvek;}
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_opis_kalk_dz));
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // uc_opis_kalk_dz
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Name = "uc_opis_kalk_dz";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region IParametrySestavy Members

		/// <summary>
		/// Returns one row holding the two checkbox states.
		/// </summary>
		public System.Data.DataTable DejParametry()
		{
            //Deklarace sloupcek
			DataTable dtParametry  = new DataTable("Parametry");
			dtParametry.Columns.Add("new_page", typeof(bool));
			dtParametry.Columns.Add("page_number", typeof(bool));

			// Vlozime parametry do radku 
			DataRow drParametry= dtParametry.NewRow () ;
			drParametry ["new_page"] = this.checkBox1.Checked;
			drParametry ["page_number"] = this.checkBox2.Checked;
			dtParametry.Rows.Add (drParametry);

			return dtParametry;
		}

		public bool PovolTisk()
		{
			return true;		
		}

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecking the page break also clears numbering, so page_number is never true while
            // new_page is false.
            if (this.checkBox1.Checked)
            {
                this.checkBox2.Enabled = true;
            }
            else
            {
                this.checkBox2.Enabled = false;
                this.checkBox2.Checked = false;

            }

        }





        #endregion

        public string TextChyby
        {
            // Unlike the amendment panel, this returns a resource key rather than an empty string.
            get { return "strNejsouParametry"; }

        }




	}

}
