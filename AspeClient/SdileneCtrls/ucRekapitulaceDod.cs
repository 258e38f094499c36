/*
 * A user control that gathers the print options for a report and hands them over through
 * IParametrySestavy. Its three amendment-type check boxes keep a bit mask in kod_dod through their
 * CheckedChanged handlers. DejParametry reads that mask, the other check boxes, the radio group
 * and the date pickers into a one-row table. PovolTisk blocks printing while the mask is zero, and
 * TextChyby gives the message key for that case. GetOptionalTab moves the header radio panel into
 * a separate tab. The constructor sets the initial enabled state of the period controls, and two
 * handlers keep that state in step afterwards.
 */
namespace AspeClient.SdileneCtrls
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using AspeClient.SdileneCtrls.TextBoxs;
	using AspeServer.Interface;

	/// <summary>
	/// Summary description for ucRekapitulaceDod.
	/// </summary>
	public class ucRekapitulaceDod : UserControl, IParametrySestavy
	{
		/// <summary>
		/// Its Checked value is written to the TiskPolozky column.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbSPR;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
		/// <summary>
		/// Ticking it enables the pObdobi panel, and its state is also needed before a period is
		/// sent.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskJenSchvaleneZBV;
		/// <summary>
		/// Checked by default, and written to the Excel column.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBExcel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the three radios whose choice becomes the ZhotovitelVZahlavi code. GetOptionalTab
		/// moves it to a different parent.
		/// </summary>
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
		private Label cislo_sestavy;
		private AspeClient.SdileneCtrls.Expander.AspePanel pObdobi;
		/// <summary>
		/// Enables the two date pickers and their labels, and together with chBTiskJenSchvaleneZBV
		/// decides whether Od and Do carry real dates.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBVyberObdobi;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtObdOd;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtObdDo;
		private Label lDo;
		private Label lOd;
		/// <summary>
		/// Written to the TiskObjCesty column.
		/// </summary>
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskCesty;
		/// <summary>
		/// Tato metoda vrátí control se záložkou volitelných parametrů
		/// </summary>
		/// <returns>AspeClient.ZalozkaVolitelne.Volitelne</returns>
		public Control GetOptionalTab()
		{
			ZalozkaVolitelne.Volitelne dojm = new ZalozkaVolitelne.Volitelne();
			// Moves the contractor-in-header panel out of this control into the optional tab.
			dojm.pridejControl(this.asPanel_Zhotovitel_v_zahlavi, new Point(16, 16));
			// The tab's own label and combo box are placed at x 180, with the combo 17 pixels
			// below the label, beside the panel added at 16, 16.
			dojm.label1.Location = new Point(180, 16);
			dojm.comboBox1.Location = new Point(180, 33);

			return dojm;
		}
        /// <summary>
        /// Bit mask of the chosen amendment types: checkBox1 adds 1, checkBox2 adds 2, checkBox3
        /// adds 4. It starts at 1 because checkBox1 is checked in the designer before its handler
        /// is attached, so that initial check never increments the mask. Keep this value in step
        /// with the designer defaults.
        /// </summary>
        int kod_dod = 1;
		public ucRekapitulaceDod()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// CheckedChanged does not fire for designer defaults, so the enabled state of the
			// period controls is synced here once.
			this.pObdobi.Enabled = this.chBTiskJenSchvaleneZBV.Checked;

			this.dtObdDo.Enabled = this.dtObdOd.Enabled = this.chBVyberObdobi.Checked;
			this.lDo.Enabled = this.lOd.Enabled = this.dtObdDo.Enabled;



			NastavCisloSestavy();
		}
		public IPrvek VratPrvek
		{
			get {return this.prvek;}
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
		/// Builds a new table named Parametry on each call, with exactly one row. For example, with
		/// checkBox1 and checkBox3 ticked the mask is 1 + 4 = 5, and Kod_dodatku is 5.
		/// </summary>
		public DataTable DejParametry()
		{
			System.Data.DataTable dt = new DataTable("Parametry")
			{
				Columns = {
					   {"TiskPolozky",typeof(bool)},
					   {"Kod_dodatku",typeof(int)},
					   {"Excel",typeof(bool)},
					   {"TiskSchvalene",typeof(bool)},
					   {"ZObdobi",typeof(bool)},
					   {"ZhotovitelVZahlavi",typeof(int)},
					   {"Od",typeof(string)},
					   {"Do",typeof(string)},
					   {"TiskObjCesty",typeof(bool)}
					}
			};
			System.Data.DataRow dr = dt.NewRow();

			dr["TiskPolozky"] = this.cbSPR.Checked ? true : false;
            // Only masks 1 to 7 are written. Anything else leaves Kod_dodatku as DBNull; PovolTisk
            // already refuses 0.
            if (kod_dod > 0 && kod_dod < 8)
            {
                dr["Kod_dodatku"] = kod_dod;
            }
			dr["Excel"] = this.chBExcel.Checked;
            dr["TiskObjCesty"] = this.chBTiskCesty.Checked;
           
			dr["TiskSchvalene"] = this.chBTiskJenSchvaleneZBV.Checked;

			// The period applies only while pObdobi is enabled, i.e. only approved amendments are
			// printed. Otherwise a ticked chBVyberObdobi is ignored.
			dr["ZObdobi"] = (this.chBTiskJenSchvaleneZBV.Checked && this.chBVyberObdobi.Checked);
			if (this.chBTiskJenSchvaleneZBV.Checked && this.chBVyberObdobi.Checked)
			{
				// Dates are sent as yyyyMMdd strings, so 9 Feb 2015 becomes "20150209". Only the
				// date part is used; the time is dropped.
				dr["Od"] = this.dtObdOd.box.Value.Date.Year.ToString().PadLeft(4, '0') + this.dtObdOd.box.Value.Date.Month.ToString().PadLeft(2, '0') + this.dtObdOd.box.Value.Date.Day.ToString().PadLeft(2, '0');
				dr["Do"] = this.dtObdDo.box.Value.Date.Year.ToString().PadLeft(4, '0') + this.dtObdDo.box.Value.Date.Month.ToString().PadLeft(2, '0') + this.dtObdDo.box.Value.Date.Day.ToString().PadLeft(2, '0'); 
			}
			else
			{
				// With no period, the full DateTime range "00010101" to "99991231" is sent, which
				// places no limit.
				dr["Od"] = DateTime.MinValue.Date.Year.ToString().PadLeft(4, '0') + DateTime.MinValue.Date.Month.ToString().PadLeft(2, '0') + DateTime.MinValue.Date.Day.ToString().PadLeft(2, '0');
				dr["Do"] = DateTime.MaxValue.Date.Year.ToString().PadLeft(4, '0') + DateTime.MaxValue.Date.Month.ToString().PadLeft(2, '0') + DateTime.MaxValue.Date.Day.ToString().PadLeft(2, '0');
			}



			// Header codes: 0 means none, 1 means from the root, 2 means from the construction.
			// The radios share one panel, so at most one applies. If none is checked, the column
			// stays DBNull.
			if (rbNetiknoutZ.Checked) { dr["ZhotovitelVZahlavi"] = 0; }
			if (rBZKoreneZ.Checked) { dr["ZhotovitelVZahlavi"] = 1; }
			if (rBZeStavbyZ.Checked) { dr["ZhotovitelVZahlavi"] = 2; }

			// The row is added only after every column it sets has been filled. Columns left unset
			// stay DBNull.
			dt.Rows.Add(dr);
			return dt;
		}

		/// <summary>
		/// For example, unticking checkBox1 while the other two boxes are clear brings the mask
		/// from 1 to 0, so this returns false.
		/// </summary>
		public bool PovolTisk()
		{
			// With no amendment type selected there is nothing to print. TextChyby supplies the
			// message key for this case.
			if (kod_dod == 0) return false;
			return true;
		}
		public string TextChyby
		{
			get {return "strZadnyDodatek";}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRekapitulaceDod));
			this.cbSPR = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBTiskJenSchvaleneZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBExcel = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanel_Zhotovitel_v_zahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.cislo_sestavy = new System.Windows.Forms.Label();
			this.pObdobi = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.dtObdOd = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.dtObdDo = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.lDo = new System.Windows.Forms.Label();
			this.lOd = new System.Windows.Forms.Label();
			this.chBVyberObdobi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBTiskCesty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.groupBox2.SuspendLayout();
			this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
			this.pObdobi.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtObdOd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtObdDo)).BeginInit();
			this.SuspendLayout();
			// 
			// cbSPR
			// 
			resources.ApplyResources(this.cbSPR, "cbSPR");
			this.cbSPR.Name = "cbSPR";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.White;
			this.groupBox2.Controls.Add(this.checkBox3);
			this.groupBox2.Controls.Add(this.checkBox2);
			this.groupBox2.Controls.Add(this.checkBox1);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.HeaderHeight = 24;
			this.groupBox2.HomeLocation = new System.Drawing.Point(24, 23);
			this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Hand;
			this.groupBox2.Name = "groupBox2";
			// 
			// checkBox3
			// 
			resources.ApplyResources(this.checkBox3, "checkBox3");
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// checkBox2
			// 
			resources.ApplyResources(this.checkBox2, "checkBox2");
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// chBTiskJenSchvaleneZBV
			// 
			resources.ApplyResources(this.chBTiskJenSchvaleneZBV, "chBTiskJenSchvaleneZBV");
			this.chBTiskJenSchvaleneZBV.Name = "chBTiskJenSchvaleneZBV";
			this.chBTiskJenSchvaleneZBV.UseVisualStyleBackColor = true;
			this.chBTiskJenSchvaleneZBV.CheckedChanged += new System.EventHandler(this.chBTypDodatku_CheckedChanged);
			// 
			// chBExcel
			// 
			resources.ApplyResources(this.chBExcel, "chBExcel");
			this.chBExcel.Checked = true;
			this.chBExcel.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBExcel.Name = "chBExcel";
			this.chBExcel.UseVisualStyleBackColor = true;
			// 
			// asPanel_Zhotovitel_v_zahlavi
			// 
			this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
			this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
			this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
			this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
			resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
			this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
			this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(382, 274);
			this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Hand;
			this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
			// 
			// rBZeStavbyZ
			// 
			resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
			this.rBZeStavbyZ.Name = "rBZeStavbyZ";
			// 
			// rBZKoreneZ
			// 
			resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
			this.rBZKoreneZ.Checked = true;
			this.rBZKoreneZ.Name = "rBZKoreneZ";
			this.rBZKoreneZ.TabStop = true;
			// 
			// rbNetiknoutZ
			// 
			resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
			this.rbNetiknoutZ.Name = "rbNetiknoutZ";
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cislo_sestavy.Name = "cislo_sestavy";
			// 
			// pObdobi
			// 
			this.pObdobi.BackColor = System.Drawing.Color.White;
			this.pObdobi.Controls.Add(this.dtObdOd);
			this.pObdobi.Controls.Add(this.dtObdDo);
			this.pObdobi.Controls.Add(this.lDo);
			this.pObdobi.Controls.Add(this.lOd);
			this.pObdobi.Controls.Add(this.chBVyberObdobi);
			resources.ApplyResources(this.pObdobi, "pObdobi");
			this.pObdobi.HeaderHeight = 24;
			this.pObdobi.HomeLocation = new System.Drawing.Point(24, 179);
			this.pObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Hand;
			this.pObdobi.Name = "pObdobi";
			// 
			// dtObdOd
			// 
			this.dtObdOd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.dtObdOd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.dtObdOd.Checked = true;
			this.dtObdOd.CustomFormat = null;
			resources.ApplyResources(this.dtObdOd, "dtObdOd");
			this.dtObdOd.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtObdOd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dtObdOd.Name = "dtObdOd";
			this.dtObdOd.NullValue = " ";
			this.dtObdOd.PovinnePole = false;
			this.dtObdOd.ReadOnly = false;
			this.dtObdOd.Value = new System.DateTime(2015, 2, 9, 13, 46, 47, 859);
			// 
			// dtObdDo
			// 
			this.dtObdDo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.dtObdDo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.dtObdDo.Checked = true;
			this.dtObdDo.CustomFormat = null;
			resources.ApplyResources(this.dtObdDo, "dtObdDo");
			this.dtObdDo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtObdDo.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dtObdDo.Name = "dtObdDo";
			this.dtObdDo.NullValue = " ";
			this.dtObdDo.PovinnePole = false;
			this.dtObdDo.ReadOnly = false;
			this.dtObdDo.Value = new System.DateTime(2015, 2, 9, 13, 46, 47, 859);
			// 
			// lDo
			// 
			resources.ApplyResources(this.lDo, "lDo");
			this.lDo.Name = "lDo";
			// 
			// lOd
			// 
			resources.ApplyResources(this.lOd, "lOd");
			this.lOd.Name = "lOd";
			// 
			// chBVyberObdobi
			// 
			resources.ApplyResources(this.chBVyberObdobi, "chBVyberObdobi");
			this.chBVyberObdobi.Name = "chBVyberObdobi";
			this.chBVyberObdobi.CheckedChanged += new System.EventHandler(this.aspeCheckBox3_CheckedChanged);
			// 
			// chBTiskCesty
			// 
			resources.ApplyResources(this.chBTiskCesty, "chBTiskCesty");
			this.chBTiskCesty.Name = "chBTiskCesty";
			// 
			// ucRekapitulaceDod
			// 
			this.Controls.Add(this.chBTiskCesty);
			this.Controls.Add(this.pObdobi);
			this.Controls.Add(this.cislo_sestavy);
			this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
			this.Controls.Add(this.chBExcel);
			this.Controls.Add(this.chBTiskJenSchvaleneZBV);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.cbSPR);
			this.Name = "ucRekapitulaceDod";
			resources.ApplyResources(this, "$this");
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
			this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
			this.pObdobi.ResumeLayout(false);
			this.pObdobi.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtObdOd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtObdDo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// A trace from the default of 1: ticking checkBox2 gives 3, ticking checkBox3 gives 7, and
		/// unticking checkBox1 then gives 6.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each box toggles its own bit. Add or subtract happens only on a real change, so the
			// mask stays within 0 to 7.
			if(this.checkBox1.Checked) kod_dod++; else kod_dod--;
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Bit value 2, matching the second amendment type in the mask.
			if(this.checkBox2.Checked) kod_dod += 2; else kod_dod -= 2;
		}

		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			// Bit value 4, matching the third amendment type, so all three together give 7.
			if(this.checkBox3.Checked) kod_dod += 4; else kod_dod -= 4;
		}

		private IPrvek prvek;

		private void NastavCisloSestavy()
		{
			// Shows the report number "3.16.1".
			this.cislo_sestavy.Text = Convert.ToString(3) + '.' + Convert.ToString(16) + '.' + Convert.ToString(1);
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Hooked to chBTiskJenSchvaleneZBV. Disabling the panel greys out the period controls but
		/// keeps their values. DejParametry ignores those values while this box is clear, because
		/// it tests the same Checked state.
		/// </summary>
		private void chBTypDodatku_CheckedChanged(object sender, System.EventArgs e)
		{
			this.pObdobi.Enabled = this.chBTiskJenSchvaleneZBV.Checked;
		}

		/// <summary>
		/// Hooked to chBVyberObdobi. The labels copy the Enabled state of the pickers, so all four
		/// controls always switch together. The same two lines also run in the constructor.
		/// </summary>
		private void aspeCheckBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dtObdDo.Enabled = this.dtObdOd.Enabled = this.chBVyberObdobi.Checked;
			this.lDo.Enabled = this.lOd.Enabled = this.dtObdDo.Enabled;
		}
	}
}
