/*
 * Builds a report parameter panel from designer resources: a date box, a page-number box and two
 * sort radio buttons. DejParametry packs their state into a one-row "Parametry" table.
 * GetOptionalTab moves the date box onto a separate optional tab. PovolTisk never blocks printing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;

namespace AspeClient
{
	/// <summary>
	/// Report parameter panel with date, page-number and sort options; printing is always allowed.
	/// </summary>
	public class ucPolozkyMimoNO : UserControl, AspeClient.SdileneCtrls.IParametrySestavy
	{
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox Box_datum;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox Box_stranky;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private Label cislo_sestavy;

        private System.ComponentModel.Container components = null;
        private AspeServer.Interface.IPrvek prvek;

		public ucPolozkyMimoNO()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Nothing in this class assigns prvek, so this returns null.
        /// </summary>
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

        public Control GetOptionalTab()
        {
			AspeClient.ZalozkaVolitelne.Volitelne vol = new AspeClient.ZalozkaVolitelne.Volitelne();
			
			// Box_datum is passed to the optional tab; a Control can have only one parent, so
			// adding it there moves it out of this panel.
			vol.pridejControl(this.Box_datum, new Point(16, 16));
			// The tab's label and combo box are placed at x 202, to the right of Box_datum at x
			// 16, with tops at 16 and 33.
			vol.label1.Location = new Point(202, 16);
			vol.comboBox1.Location = new Point(202, 33);
			return vol;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPolozkyMimoNO));
            this.Box_datum = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.Box_stranky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Box_datum
            // 
            resources.ApplyResources(this.Box_datum, "Box_datum");
            this.Box_datum.Checked = true;
            this.Box_datum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Box_datum.Name = "Box_datum";
            // 
            // Box_stranky
            // 
            resources.ApplyResources(this.Box_stranky, "Box_stranky");
            this.Box_stranky.Checked = true;
            this.Box_stranky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Box_stranky.Name = "Box_stranky";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(16, 45);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox1.Name = "groupBox1";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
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
            // ucPolozkyMimoNO
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Box_stranky);
            this.Controls.Add(this.Box_datum);
            this.Name = "ucPolozkyMimoNO";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        public DataTable DejParametry()
		{
			DataTable dttab = new DataTable("Parametry");
			// datum and stranky are untyped columns, so they hold the strings "true" and "false"
			// rather than Boolean values; only tridit is an Int32.
			dttab.Columns.Add("datum");
			dttab.Columns.Add("stranky");
			dttab.Columns.Add("tridit", Type.GetType("System.Int32"));
			
			DataRow dr = dttab.NewRow();
			if (Box_datum.Checked)
				dr["datum"] = "true";
			else
				dr["datum"] = "false";
			
			if (Box_stranky.Checked)
				dr["stranky"] = "true";
			else
				dr["stranky"] = "false";
			
			// The radio buttons share groupBox1, so at most one is checked: radioButton1 gives
			// tridit 0 and radioButton3 gives 1.
			if (radioButton1.Checked)
				dr["tridit"] = 0;
			if (radioButton3.Checked)
				dr["tridit"] = 1;
			
			// If neither radio button is checked, tridit stays DBNull in the added row.
			dttab.Rows.Add(dr);

			return dttab;
		}

		public bool PovolTisk()
		{
			return true;
		}
    
		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
		}

        public string TextChyby
        {
            // This is a fixed key, since PovolTisk always returns true.
            get { return "strNejsouParametry"; }
        }
	}
}
