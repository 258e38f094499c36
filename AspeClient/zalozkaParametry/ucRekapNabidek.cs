/*
 * A WinForms user control that collects print options for a report: a checkbox and a panel of
 * three radio buttons choosing a sort order. GetOptionalTab passes the panel and checkbox to a new
 * Volitelne container. DejParametry reads their current state into a one-row DataTable. PovolTisk
 * always permits printing and TextChyby is always empty.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeServer;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;
using AspeShared;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;


namespace AspeClient.zalozkaParametry
{
	public class ucRekapNabidek : UserControl, IParametrySestavy
    {
        private AspeCheckBox checkBox1;
        private AspePanel asPanelTriditPolPodle;
        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        private AspeRadioButton radioButton3;
        private System.Windows.Forms.Label cislo_sestavy;

		#region constructor
		private Container components;
        private IPrvek prvek;

        public ucRekapNabidek()
        {
            InitializeComponent();
            base.GetService(typeof(IDesignerHost));
        }

		#endregion
		#region implementace IParametrySestavy

		
		public IPrvek VratPrvek
		{
			get
			{
				return this.prvek;
			}
		}

		
		/// <summary>
		/// The panel goes at (16,16) and the checkbox at (148,61), and the container's own label
		/// and combo box sit at x=148 above the checkbox, so all four share that column.
		/// </summary>
		public Control GetOptionalTab()
		{
			ZalozkaVolitelne.Volitelne volitelne = new ZalozkaVolitelne.Volitelne();
			volitelne.pridejControl(this.asPanelTriditPolPodle, new Point(16, 16));
            volitelne.pridejControl(this.checkBox1, new Point(148, 61));
			volitelne.label1.Location = new Point(148, 16);
			volitelne.comboBox1.Location = new Point(148, 33);
			return volitelne;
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRekapNabidek));
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTriditPolPodle = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelTriditPolPodle.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // asPanelTriditPolPodle
            // 
            resources.ApplyResources(this.asPanelTriditPolPodle, "asPanelTriditPolPodle");
            this.asPanelTriditPolPodle.BackColor = System.Drawing.Color.White;
            this.asPanelTriditPolPodle.Controls.Add(this.radioButton3);
            this.asPanelTriditPolPodle.Controls.Add(this.radioButton2);
            this.asPanelTriditPolPodle.Controls.Add(this.radioButton1);
            this.asPanelTriditPolPodle.HeaderHeight = 24;
            this.asPanelTriditPolPodle.HomeLocation = new System.Drawing.Point(18, 41);
            this.asPanelTriditPolPodle.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTriditPolPodle.Name = "asPanelTriditPolPodle";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucRekapNabidek
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.asPanelTriditPolPodle);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.cislo_sestavy);
            this.Name = "ucRekapNabidek";
            this.asPanelTriditPolPodle.ResumeLayout(false);
            this.asPanelTriditPolPodle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region IParametrySestavy Members

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// The sort value comes from the radio button's position: radioButton1, checked by default,
        /// gives 0, radioButton2 gives 1 and radioButton3 gives 2. If none is checked, it stays 0.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            int cislo1 = 0;

            if ((this.radioButton2).Checked == true) cislo1 = 1;
            else if ((this.radioButton3).Checked == true) cislo1 = 2;
            

            // The table always holds exactly one row. For example, a ticked checkbox with
            // radioButton3 chosen yields TiskVMene=true and trideni=2.
            DataTable tabulkaParametry = new DataTable("Parametry");
            tabulkaParametry.Columns.Add("TiskVMene", typeof(bool));
            tabulkaParametry.Columns.Add("trideni", typeof(int));
            DataRow radek_tiskVMene = tabulkaParametry.NewRow();

            radek_tiskVMene["TiskVMene"] = checkBox1.Checked ? true : false;
            radek_tiskVMene["trideni"] = cislo1;
            tabulkaParametry.Rows.Add(radek_tiskVMene);
            return tabulkaParametry;            
        }

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            get { return ""; }
        }

        #endregion
    }
}
