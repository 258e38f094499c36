/*
 * Builds a one-row parameter table for a report from a set of WinForms controls. The constructor
 * casts the passed element to IVarianta and loads a dataset of investors, and MyInit then fills
 * the investor combo box and resets both date pickers to today. NaplnTabulku reads the combo box's
 * selected index back as a row index into that same dataset, so the combo items and the table rows
 * must stay in the same order. The rbFAStavbu radio button decides whether the customer panel and
 * contractor-header panel are enabled, the investor code written, the print type and the suffix of
 * the report number label.
 */
#pragma warning disable 1591

namespace AspeClient.zalozkaParametry
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
    using AspeSdilene;


	/// <summary>
	/// Report parameters for the list of combined invoices over a period.
	/// </summary>
	[Modify("PS","10.1.2005", TypUpravy.Zmena)]
    public class ucSdruzeniFASeznamObdobi : UserControl, SdileneCtrls.IParametrySestavy
    {
        private SdileneCtrls.TextBoxs.AspeCheckBox chBoxDatumCas;

        private SdileneCtrls.Expander.AspePanel asPanelObdobi;
		private System.Windows.Forms.Label cislo_sestavy;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private SdileneCtrls.TextBoxs.AspeCheckBox chBMenu;
		private System.Windows.Forms.Panel panel1;
		private SdileneCtrls.Expander.AspePanel asPanel_zhot_zahlavi_fa;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_ze_stavby;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_z_utvaru;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zahlavi_netisknout;
        private SdileneCtrls.Expander.AspePanel asPanel_zhotovitel_hlav;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zhotovitel_ze_stavby_h;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zhotovitel_z_utvaru_h;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_zhotovitel_netisknout_h;
        private SdileneCtrls.Expander.AspePanel aspePanel1;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbStavbaObj;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbFAStavbu;
        private SdileneCtrls.Expander.AspePanel aspePanel2;
        private SdileneCtrls.Expander.AspePanel pObjednatel;
        private ComboBox cbINVESTOR;
        private System.ComponentModel.Container components;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBBanSpoj;

		/// <summary>
		/// Always returns null.
		/// </summary>
		public AspeServer.Interface.IPrvek VratPrvek
		{
			get{return null;}
		}

        /// <summary>
        /// The first table must have znacka, nazev and kod columns. It is replaced in the
        /// constructor before MyInit reads it.
        /// </summary>
        DataSet dsInvFA = new DataSet();
        public ucSdruzeniFASeznamObdobi(AspeServer.Interface.IPrvek Var)
		{
			InitializeComponent();
            // Throws InvalidCastException if Var does not implement IVarianta. This must run
            // before MyInit, which reads Tables[0].
            dsInvFA = ((AspeServer.Interface.IVarianta)Var).VratInvestoryFA();
			// A designer host is present only at design time, so the data-dependent setup is
			// skipped there.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				MyInit();
			}
		}



		public Control GetOptionalTab()
		{
			AspeClient.ZalozkaVolitelne.Volitelne volitelne = new AspeClient.ZalozkaVolitelne.Volitelne();
			// The checkbox goes to x 406, with the optional tab's label1 and comboBox1 placed
			// below it at y 44 and 62.
			volitelne.pridejControl(panel1, new Point(0, 0));
			volitelne.pridejControl(chBoxDatumCas, new Point(406, 16));
			volitelne.label1.Location = new Point(406, 44);
			volitelne.comboBox1.Location = new Point(406, 62);
			return (Control)volitelne;
		}

        void MyInit()
        {
            DateTime o = DateTime.Today;
            dateTimePicker1.Value = o;
            dateTimePicker2.Value = o;
            cbINVESTOR.Items.Clear();
            foreach (DataRow row in dsInvFA.Tables[0].Rows)
            {
                // Trimmed parts are joined with a dash, so znacka " AB " and nazev "Hall " give
                // "AB-Hall".
                string str = row["znacka"].ToString().Trim() + "-" + row["nazev"].ToString().Trim();
                cbINVESTOR.Items.Add(str);
            }
            // With no rows the index stays -1, which NaplnTabulku turns into investor -1.
            if (cbINVESTOR.Items.Count > 0)
                cbINVESTOR.SelectedIndex = 0;

			// The argument is ignored, because NastavCisloSestavy builds the text from rbFAStavbu.
			NastavCisloSestavy("7.9.4");
            // CheckedChanged is not raised for the designer default (rbStavbaObj checked), so the
            // enabled state is set here to match the handler.
            pObjednatel.Enabled = !rbFAStavbu.Checked;
            asPanel_zhotovitel_hlav.Enabled = !rbFAStavbu.Checked;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases designer components only on an explicit dispose, not during finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSdruzeniFASeznamObdobi));
            this.chBoxDatumCas = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelObdobi = new SdileneCtrls.Expander.AspePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chBMenu = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.asPanel_zhot_zahlavi_fa = new SdileneCtrls.Expander.AspePanel();
            this.rb_zahlavi_ze_stavby = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zahlavi_z_utvaru = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zahlavi_netisknout = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel_zhotovitel_hlav = new SdileneCtrls.Expander.AspePanel();
            this.rb_zhotovitel_ze_stavby_h = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zhotovitel_z_utvaru_h = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_zhotovitel_netisknout_h = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aspePanel1 = new SdileneCtrls.Expander.AspePanel();
            this.rbStavbaObj = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbFAStavbu = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aspePanel2 = new SdileneCtrls.Expander.AspePanel();
            this.pObjednatel = new SdileneCtrls.Expander.AspePanel();
            this.cbINVESTOR = new System.Windows.Forms.ComboBox();
            this.chBBanSpoj = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelObdobi.SuspendLayout();
            this.panel1.SuspendLayout();
            this.asPanel_zhot_zahlavi_fa.SuspendLayout();
            this.asPanel_zhotovitel_hlav.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.aspePanel2.SuspendLayout();
            this.pObjednatel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chBoxDatumCas
            // 
            resources.ApplyResources(this.chBoxDatumCas, "chBoxDatumCas");
            this.chBoxDatumCas.Name = "chBoxDatumCas";
            // 
            // asPanelObdobi
            // 
            this.asPanelObdobi.BackColor = System.Drawing.Color.White;
            this.asPanelObdobi.Controls.Add(this.label2);
            this.asPanelObdobi.Controls.Add(this.label1);
            this.asPanelObdobi.Controls.Add(this.dateTimePicker2);
            this.asPanelObdobi.Controls.Add(this.dateTimePicker1);
            resources.ApplyResources(this.asPanelObdobi, "asPanelObdobi");
            this.asPanelObdobi.HeaderHeight = 24;
            this.asPanelObdobi.HomeLocation = new System.Drawing.Point(270, 117);
            this.asPanelObdobi.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelObdobi.Name = "asPanelObdobi";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = "dateTimePicker2";
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chBMenu
            // 
            resources.ApplyResources(this.chBMenu, "chBMenu");
            this.chBMenu.Name = "chBMenu";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.asPanel_zhot_zahlavi_fa);
            this.panel1.Controls.Add(this.asPanel_zhotovitel_hlav);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // asPanel_zhot_zahlavi_fa
            // 
            this.asPanel_zhot_zahlavi_fa.BackColor = System.Drawing.Color.White;
            this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_ze_stavby);
            this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_z_utvaru);
            this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_netisknout);
            resources.ApplyResources(this.asPanel_zhot_zahlavi_fa, "asPanel_zhot_zahlavi_fa");
            this.asPanel_zhot_zahlavi_fa.HeaderHeight = 24;
            this.asPanel_zhot_zahlavi_fa.HomeLocation = new System.Drawing.Point(194, 12);
            this.asPanel_zhot_zahlavi_fa.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_zhot_zahlavi_fa.Name = "asPanel_zhot_zahlavi_fa";
            // 
            // rb_zahlavi_ze_stavby
            // 
            resources.ApplyResources(this.rb_zahlavi_ze_stavby, "rb_zahlavi_ze_stavby");
            this.rb_zahlavi_ze_stavby.Name = "rb_zahlavi_ze_stavby";
            this.rb_zahlavi_ze_stavby.Tag = "";
            // 
            // rb_zahlavi_z_utvaru
            // 
            resources.ApplyResources(this.rb_zahlavi_z_utvaru, "rb_zahlavi_z_utvaru");
            this.rb_zahlavi_z_utvaru.Checked = true;
            this.rb_zahlavi_z_utvaru.Name = "rb_zahlavi_z_utvaru";
            this.rb_zahlavi_z_utvaru.TabStop = true;
            this.rb_zahlavi_z_utvaru.Tag = "";
            // 
            // rb_zahlavi_netisknout
            // 
            resources.ApplyResources(this.rb_zahlavi_netisknout, "rb_zahlavi_netisknout");
            this.rb_zahlavi_netisknout.Name = "rb_zahlavi_netisknout";
            this.rb_zahlavi_netisknout.Tag = "";
            // 
            // asPanel_zhotovitel_hlav
            // 
            this.asPanel_zhotovitel_hlav.BackColor = System.Drawing.Color.White;
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_ze_stavby_h);
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_z_utvaru_h);
            this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_netisknout_h);
            resources.ApplyResources(this.asPanel_zhotovitel_hlav, "asPanel_zhotovitel_hlav");
            this.asPanel_zhotovitel_hlav.HeaderHeight = 24;
            this.asPanel_zhotovitel_hlav.HomeLocation = new System.Drawing.Point(17, 12);
            this.asPanel_zhotovitel_hlav.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_zhotovitel_hlav.Name = "asPanel_zhotovitel_hlav";
            // 
            // rb_zhotovitel_ze_stavby_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_ze_stavby_h, "rb_zhotovitel_ze_stavby_h");
            this.rb_zhotovitel_ze_stavby_h.Name = "rb_zhotovitel_ze_stavby_h";
            this.rb_zhotovitel_ze_stavby_h.Tag = "";
            // 
            // rb_zhotovitel_z_utvaru_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_z_utvaru_h, "rb_zhotovitel_z_utvaru_h");
            this.rb_zhotovitel_z_utvaru_h.Checked = true;
            this.rb_zhotovitel_z_utvaru_h.Name = "rb_zhotovitel_z_utvaru_h";
            this.rb_zhotovitel_z_utvaru_h.TabStop = true;
            this.rb_zhotovitel_z_utvaru_h.Tag = "";
            // 
            // rb_zhotovitel_netisknout_h
            // 
            resources.ApplyResources(this.rb_zhotovitel_netisknout_h, "rb_zhotovitel_netisknout_h");
            this.rb_zhotovitel_netisknout_h.Name = "rb_zhotovitel_netisknout_h";
            this.rb_zhotovitel_netisknout_h.Tag = "";
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.rbStavbaObj);
            this.aspePanel1.Controls.Add(this.rbFAStavbu);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(24, 12);
            this.aspePanel1.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // rbStavbaObj
            // 
            resources.ApplyResources(this.rbStavbaObj, "rbStavbaObj");
            this.rbStavbaObj.Checked = true;
            this.rbStavbaObj.Name = "rbStavbaObj";
            this.rbStavbaObj.TabStop = true;
            this.rbStavbaObj.Tag = "";
            // 
            // rbFAStavbu
            // 
            resources.ApplyResources(this.rbFAStavbu, "rbFAStavbu");
            this.rbFAStavbu.Name = "rbFAStavbu";
            this.rbFAStavbu.Tag = "";
            this.rbFAStavbu.CheckedChanged += new System.EventHandler(this.rbFAStavbu_CheckedChanged);
            // 
            // aspePanel2
            // 
            this.aspePanel2.BackColor = System.Drawing.Color.White;
            this.aspePanel2.Controls.Add(this.chBMenu);
            resources.ApplyResources(this.aspePanel2, "aspePanel2");
            this.aspePanel2.HeaderHeight = 24;
            this.aspePanel2.HomeLocation = new System.Drawing.Point(270, 12);
            this.aspePanel2.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel2.Name = "aspePanel2";
            // 
            // pObjednatel
            // 
            this.pObjednatel.BackColor = System.Drawing.Color.White;
            this.pObjednatel.Controls.Add(this.chBBanSpoj);
            this.pObjednatel.Controls.Add(this.cbINVESTOR);
            resources.ApplyResources(this.pObjednatel, "pObjednatel");
            this.pObjednatel.HeaderHeight = 24;
            this.pObjednatel.HomeLocation = new System.Drawing.Point(24, 116);
            this.pObjednatel.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.pObjednatel.Name = "pObjednatel";
            // 
            // cbINVESTOR
            // 
            this.cbINVESTOR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbINVESTOR.FormattingEnabled = true;
            resources.ApplyResources(this.cbINVESTOR, "cbINVESTOR");
            this.cbINVESTOR.Name = "cbINVESTOR";
            // 
            // chBBanSpoj
            // 
            resources.ApplyResources(this.chBBanSpoj, "chBBanSpoj");
            this.chBBanSpoj.Name = "chBBanSpoj";
            // 
            // ucSdruzeniFASeznamObdobi
            // 
            this.Controls.Add(this.pObjednatel);
            this.Controls.Add(this.aspePanel2);
            this.Controls.Add(this.aspePanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chBoxDatumCas);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelObdobi);
            this.Name = "ucSdruzeniFASeznamObdobi";
            resources.ApplyResources(this, "$this");
            this.asPanelObdobi.ResumeLayout(false);
            this.asPanelObdobi.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.asPanel_zhot_zahlavi_fa.ResumeLayout(false);
            this.asPanel_zhot_zahlavi_fa.PerformLayout();
            this.asPanel_zhotovitel_hlav.ResumeLayout(false);
            this.asPanel_zhotovitel_hlav.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.aspePanel1.PerformLayout();
            this.aspePanel2.ResumeLayout(false);
            this.aspePanel2.PerformLayout();
            this.pObjednatel.ResumeLayout(false);
            this.pObjednatel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public System.Data.DataTable DejParametry()
		{
			return NaplnTabulku();
		}


		private DataTable NaplnTabulku()
		{
			DataTable dt = new DataTable("Parametry");
			dt.Columns.Add("Datum_od", typeof(System.DateTime));
			dt.Columns.Add("Datum_do", typeof(System.DateTime));
			dt.Columns.Add("TiskDatumCas", typeof(bool));
			dt.Columns.Add("TiskMeny", typeof(bool));

            dt.Columns.Add("k_investor", typeof(Int32));
            dt.Columns.Add("typ_tisk", typeof(Int32));
            dt.Columns.Add("typ_hlavicky", typeof(Int32));
            dt.Columns.Add("typ_zahlavi_fa", typeof(Int32));
            dt.Columns.Add("BankovniSpojeni", typeof(bool));

			DataRow row1 = dt.NewRow();
            int typ_zhl_fa = 0;
            // Maps "do not print" to 0, "from unit" to 1 and "from construction" to 2. If none is
            // checked, the value stays 0.
            if (rb_zahlavi_netisknout.Checked) typ_zhl_fa = 0;
            else if (rb_zahlavi_z_utvaru.Checked) typ_zhl_fa = 1;
            else if (rb_zahlavi_ze_stavby.Checked) typ_zhl_fa = 2;

            // Valid because combo item i was built from row i of Tables[0].
            if (cbINVESTOR.SelectedIndex >= 0)
                row1["k_investor"] = dsInvFA.Tables[0].Rows[cbINVESTOR.SelectedIndex]["kod"];
            else row1["k_investor"] = -1;

            // Overrides any selection, since the investor panel is disabled in this mode.
            if (rbFAStavbu.Checked)
                row1["k_investor"] = -1;

            row1["typ_zahlavi_fa"] = typ_zhl_fa;

            int typ_hlavicky = 0;
            // Same 0/1/2 mapping as typ_zahlavi_fa, applied to the contractor-header radio
            // buttons.
            if (rb_zhotovitel_netisknout_h.Checked) typ_hlavicky = 0;
            else if (rb_zhotovitel_z_utvaru_h.Checked) typ_hlavicky = 1;
            else if (rb_zhotovitel_ze_stavby_h.Checked) typ_hlavicky = 2;
            
            row1["typ_hlavicky"] = typ_hlavicky;

            row1["Datum_od"] = this.dateTimePicker1.Value;
            row1["Datum_do"] = this.dateTimePicker2.Value;
            row1["TiskDatumCas"] = chBoxDatumCas.Checked;
            row1["TiskMeny"] = chBMenu.Checked;
            // 1 pairs with label suffix ".1", and 2 pairs with suffix ".2".
            row1["typ_tisk"] = (this.rbFAStavbu.Checked == true) ? 1 : 2;
            row1["BankovniSpojeni"] = chBBanSpoj.Checked;

            dt.Rows.Add(row1);
			return dt;
		}

		/// <summary>
		/// Printing is never blocked, so TextChyby's fixed key is not reached through this check.
		/// </summary>
		public bool PovolTisk()
		{
			return true;
		}
		public string TextChyby
		{
			get{return "strNejsouParametry";}
		}


        void NastavCisloSestavy(string cislo)
        {
            cislo_sestavy.Text = "7.9.4." + ((this.rbFAStavbu.Checked == true) ? "1" : "2");
        }

        /// <summary>
        /// Fires on both check and uncheck, so the panels and label follow every change between the
        /// two radio buttons.
        /// </summary>
        private void rbFAStavbu_CheckedChanged(object sender, EventArgs e)
        {
            this.pObjednatel.Enabled = !rbFAStavbu.Checked;
            asPanel_zhotovitel_hlav.Enabled = !rbFAStavbu.Checked;
            NastavCisloSestavy((rbFAStavbu.Checked == true ) ? "7.9.4.1" : "7.9.4.2");
        }
	}
}
