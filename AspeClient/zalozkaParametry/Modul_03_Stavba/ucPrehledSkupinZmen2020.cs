/*
 * Shows the rows of the first table of a supplied DataSet in a grid as a pick list and turns the
 * user's choices into report parameters. The user can tick rows one at a time or use the
 * select-all, select-none and invert buttons, which write straight into the table's "vyber"
 * column. DejParametry later reads that same table, together with the four check boxes, and
 * returns a one-row DataTable. The grid, the buttons and DejParametry all share the table that the
 * DataSet-taking constructors store in dsDodatky.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing ;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;


using AspeServer;
using AspeServer.Interface;


using AspeClient.SdileneCtrls;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
	public class ucPrehledSkupinZmen2020 : Tools.AspeBaseControl ,SdileneCtrls.IParametrySestavy
	{
		private DataSet dsDodatky;
		private IVarianta iVar;
		private IPrvek prvek;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Default report number shown in the label; the three-argument constructor replaces it.
		/// </summary>
		string cislo ="3.15.1";
		private System.Windows.Forms.Label cislo_sestavy;
		private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox3;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button1;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBrazeniZBV;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTridDleDatumuSchvaleni;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbJenSchvalene;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbZobrazDatumSchvaleni;

        public ucPrehledSkupinZmen2020()
		{
			InitializeComponent();
			this.NastavCisloSestavy();

        }

		public ucPrehledSkupinZmen2020(DataSet _dsDodatky, string _cislosestavy, IVarianta _iVAr)
		{
			InitializeComponent();
			// Must be assigned before Nastaveni, because Nastaveni copies cislo into the label.
			this.cislo = _cislosestavy;
			Nastaveni(_dsDodatky);
			// Kept only for DejParametry, which passes it on as both PrvekVar and PrvekAkt; the
			// other constructors leave it null.
			this.iVar = _iVAr;
		}

		public ucPrehledSkupinZmen2020(DataSet _dsDodatky)
		{
			InitializeComponent();
			Nastaveni(_dsDodatky);
		}

		private void Nastaveni(DataSet _dsDodatky)
		{
			this.NastavCisloSestavy();
			this.dsDodatky =  _dsDodatky;

			this.dataGrid1.DataSource = this.dsDodatky.Tables[0];
			this.dataGrid1.Cols[0].Visible = false;

			// Only the vyber, znacka and cesta columns stay visible; this loop makes znacka and
			// cesta read-only but not vyber, so vyber is the column the user ticks.
			foreach (Column c in this.dataGrid1.Cols)
			{
				if (c.Name.ToString() != "vyber" && c.Name.ToString() != "znacka" && c.Name.ToString() != "cesta")
				{
					c.Visible = false;
				}
				else
				{
					if (c.Name.ToString() == "vyber")
					{
						c.Caption = "Vybráno";

						c.Width = 50;
					}
					if (c.Name.ToString() == "znacka")
					{
						c.Caption = "Značka ZBV";

						c.AllowEditing = false;
						c.Width = 120;
					}

					if (c.Name.ToString() == "cesta")
					{
						c.Caption = "Objekt ZBV";

						c.AllowEditing = false;
						c.Width = 160;
					}
				}

			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrehledSkupinZmen2020));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.dataGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBrazeniZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTridDleDatumuSchvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbJenSchvalene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbZobrazDatumSchvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            this.toolTip.SetToolTipTitle(this.cislo_sestavy, resources.GetString("cislo_sestavy.ToolTipTitle"));
            // 
            // dataGrid1
            // 
            resources.ApplyResources(this.dataGrid1, "dataGrid1");
            this.dataGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.dataGrid1.Name = "dataGrid1";
            this.helpProvider.SetShowHelp(this.dataGrid1, ((bool)(resources.GetObject("dataGrid1.ShowHelp"))));
            this.dataGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dataGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.dataGrid1, resources.GetString("dataGrid1.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.Click += new System.EventHandler(this.btnInverze_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.btnVsechno_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.dataGrid1);
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.HeaderHeight = 24;
            this.groupBox3.HomeLocation = new System.Drawing.Point(3, 3);
            this.groupBox3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // chBrazeniZBV
            // 
            resources.ApplyResources(this.chBrazeniZBV, "chBrazeniZBV");
            this.chBrazeniZBV.Name = "chBrazeniZBV";
            this.chBrazeniZBV.Tag = "";
            this.toolTip.SetToolTipTitle(this.chBrazeniZBV, resources.GetString("chBrazeniZBV.ToolTipTitle"));
            this.chBrazeniZBV.UseVisualStyleBackColor = true;
            // 
            // chBTridDleDatumuSchvaleni
            // 
            resources.ApplyResources(this.chBTridDleDatumuSchvaleni, "chBTridDleDatumuSchvaleni");
            this.chBTridDleDatumuSchvaleni.Name = "chBTridDleDatumuSchvaleni";
            this.chBTridDleDatumuSchvaleni.Tag = "X";
            this.toolTip.SetToolTipTitle(this.chBTridDleDatumuSchvaleni, resources.GetString("chBTridDleDatumuSchvaleni.ToolTipTitle"));
            this.chBTridDleDatumuSchvaleni.UseVisualStyleBackColor = true;
            // 
            // chbJenSchvalene
            // 
            resources.ApplyResources(this.chbJenSchvalene, "chbJenSchvalene");
            this.chbJenSchvalene.Name = "chbJenSchvalene";
            this.chbJenSchvalene.Tag = "X";
            this.toolTip.SetToolTipTitle(this.chbJenSchvalene, resources.GetString("chbJenSchvalene.ToolTipTitle"));
            this.chbJenSchvalene.UseVisualStyleBackColor = true;
            // 
            // chbZobrazDatumSchvaleni
            // 
            resources.ApplyResources(this.chbZobrazDatumSchvaleni, "chbZobrazDatumSchvaleni");
            this.chbZobrazDatumSchvaleni.Name = "chbZobrazDatumSchvaleni";
            this.chbZobrazDatumSchvaleni.Tag = "X";
            this.toolTip.SetToolTipTitle(this.chbZobrazDatumSchvaleni, resources.GetString("chbZobrazDatumSchvaleni.ToolTipTitle"));
            this.chbZobrazDatumSchvaleni.UseVisualStyleBackColor = true;
            // 
            // ucPrehledSkupinZmen2020
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chBTridDleDatumuSchvaleni);
            this.Controls.Add(this.chbJenSchvalene);
            this.Controls.Add(this.chbZobrazDatumSchvaleni);
            this.Controls.Add(this.chBrazeniZBV);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.cislo_sestavy);
            this.Name = "ucPrehledSkupinZmen2020";
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


		/// <summary>
		/// Each call builds a new Volitelne panel and moves its label and combo box to fixed
		/// positions.
		/// </summary>
		public Control GetOptionalTab()
		{
			Volitelne uc1 = new Volitelne();
			uc1.label1.Location = new Point(184, 16);
			uc1.comboBox1.Location = new Point(184, 33);

			return uc1;
		}
		public IPrvek VratPrvek
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Builds a table with exactly one row; the caller reads its values by column name.
		/// </summary>
		public DataTable DejParametry()
		{
			DataTable tbParam =new DataTable("Parametry");


			tbParam.Columns.Add("Dodatky", typeof (object));
			tbParam.Columns.Add("Typ_sestavy", typeof (int));

			tbParam.Columns.Add("Priloha11", typeof (int));

			tbParam.Columns.Add("TridDleZBV", typeof (bool));
			tbParam.Columns.Add("TiskDatumSchvaleni", typeof (bool));
			tbParam.Columns.Add("JenSchvalene", typeof (bool));
			tbParam.Columns.Add("TridDatumSchvaleni", typeof (bool));

			// plus PrvekVar a PrvekAkt
			tbParam.Columns.Add("PrvekVar", typeof (object));
			tbParam.Columns.Add("PrvekAkt", typeof (object));



			DataRow newRow = tbParam.NewRow();
			tbParam.Rows.Add(newRow);
			// plus PrvekVar a PrvekAkt
			newRow["PrvekVar"] =iVar;
			newRow["PrvekAkt"] = iVar;

			ArrayList arrList =new ArrayList();


			// Typ_sestavy and Priloha11 are constants here and do not depend on any control.
			newRow["Typ_sestavy"] =11;

			foreach (DataRow r in this.dsDodatky.Tables[0].Rows)
			{
				// Each vyber value must convert to bool, and each ticked row's kod must be an
				// Int32 for the cast. Example: ticked rows with kod 4 and 7 give Dodatky = [4, 7],
				// in table order.
				if (System.Convert.ToBoolean(r["vyber"]))
				{
					arrList.Add((int)r["kod"]);
				}
			}
			newRow["Dodatky"]= arrList;
			newRow["TridDleZBV"] =chBrazeniZBV.Checked;

			newRow["Priloha11"] = 1;

			newRow["TiskDatumSchvaleni"] =chbZobrazDatumSchvaleni.Checked;
			newRow["JenSchvalene"] = chbJenSchvalene.Checked;
			// Sorting by approval date only applies when approval dates are printed, so false is
			// sent whenever dates are hidden, even if that box is ticked.
			if (this.chbZobrazDatumSchvaleni.Checked)
			{
				newRow["TridDatumSchvaleni"] = chBTridDleDatumuSchvaleni.Checked;
			}
			else
			{
				newRow["TridDatumSchvaleni"] =false;
			}


			return tbParam;

		}

		/// <summary>
		/// Printing is never blocked by this panel.
		/// </summary>
		public bool PovolTisk()
		{
			return true;
		}

		public string TextChyby
		{
			get
			{
				return "strNejsouParametry";
			}
		}

		private void NastavCisloSestavy()
		{
			this.cislo_sestavy.Text=cislo;
		}

		private void btnVsechno_Click(object sender, EventArgs e)
		{
			foreach (DataRow dr in this.dsDodatky.Tables[0].Rows)
			{
				dr["vyber"] = true;

			}
		}

		private void btnNic_Click(object sender, EventArgs e)
		{
			foreach (DataRow dr in this.dsDodatky.Tables[0].Rows)
			{
				dr["vyber"] = false;

			}

		}

		private void btnInverze_Click(object sender, EventArgs e)
		{
			foreach (DataRow dr in this.dsDodatky.Tables[0].Rows)
			{
				// Flips each row's current flag, so two clicks restore the original selection.
				dr["vyber"] =! System.Convert.ToBoolean(dr["vyber"]);
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
