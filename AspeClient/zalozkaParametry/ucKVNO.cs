/*
 * Builds the parameter panel for a report over ticked items. At run time the constructor loads the
 * item list from the variant through SAPVratSeznamNO, adds a tick column to it and binds it to the
 * grid, then sets which controls start enabled. The check-box and radio handlers keep control
 * enablement and the red report number consistent as options change. When the report runs,
 * DejParametry reads every control and the ticked rows into a fresh single-row "Parametry" table,
 * and PovolTisk and TextChyby answer the remaining IParametrySestavy calls.
 */
using System;
using System.Collections;

using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;

using C1.Win.C1FlexGrid;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parameter panel for the report on ticked items: report type, cut-off date, level,
    /// whole-project printing, with the report number shown in red.
    /// </summary>
    public class ucKVNO : UserControl, IParametrySestavy
	{
        /// <summary>
        /// Its state is copied into the TiskNulPolozky column of the parameter row.
        /// </summary>
        private AspeCheckBox checkBoxNulPol;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Bound to ds.Tables[0] by NaplnFlex, so ticking a cell writes straight into the "vyber"
        /// column of that table.
        /// </summary>
        private C1FlexGrid fgNO;
        private Panel panel1;
        private AspeDateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label1;
        private AspePanel asPanelTypSestavy;
        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        private AspeCheckBox checkBox1;
        private NumericUpDown numericUpDown1;
        private Label label2;
        private AspeCheckBox chbssz;
        private AspeCheckBox chBTiskZaStavbu;
        private Label cisloSestavy;
        /// <summary>
        /// Loaded only at run time, so it stays null when the control is built inside the designer.
        /// </summary>
        private DataSet ds;
        AspeServer.Interface.IPrvek prvek;
        public ucKVNO(AspeServer.Interface.IVarianta var)
		{

            

			// Must run first, since every later step in the constructor reads or writes the
			// controls it creates.
			InitializeComponent();
            // The garrolix box is shown and ticked only when the module runs with GARROLIX; otherwise it
            // stays hidden and unticked.
            if (ModulASPESpravce.GARROLIX)
            {
                chbssz.Visible = true;
                chbssz.Checked = true;
            }
            else
            {
                chbssz.Visible = false;
                chbssz.Checked = false;
            }

            // At design time no server call is made, so the grid stays unbound and only the report
            // number is set below.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // The returned table must hold a "kod" column, because NaplnTabulku reads each
                // row's code by that name.
                ds = var.SAPVratSeznamNO();
                NaplnFlex();
                // Repeats the garrolix and whole-project handlers here, because the handlers are not
                // run for states that were set before they would apply.
                if (chbssz.Checked == true)
                {
                    chBTiskZaStavbu.Enabled = true;
                }
                else
                {
                    chBTiskZaStavbu.Checked = false;
                    chBTiskZaStavbu.Enabled = false;
                }
                if (chBTiskZaStavbu.Checked == true)
                {
                    asPanelTypSestavy.Enabled = false;
                    checkBox1.Enabled = false;
                    numericUpDown1.Enabled = false;
                    fgNO.BackColor = SystemColors.ControlLight;
                    fgNO.Enabled = false;
                    dateTimePicker1.Enabled = false;
                }
                else
                {
                    asPanelTypSestavy.Enabled = true;
                    checkBox1.Enabled = true;
                    numericUpDown1.Enabled = true;
                    fgNO.BackColor = SystemColors.Window;
                    fgNO.Enabled = true;
                    dateTimePicker1.Enabled = true;
                }
            }
            // Runs outside the designer check, so the number also shows at design time; with the
            // default of type 1 ticked it reads 4.4.1.
            NastavcisloSestavy();
		}
        public Control GetOptionalTab()
        {
            return null;
        }

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }
        /// <summary>
        /// Adds a bool column "vyber" to the loaded table so each row gets a tick box; the first
        /// two columns are hidden at width zero.
        /// </summary>
        private void NaplnFlex()
        {
            // The column is added to the loaded table in place, so a second call would throw
            // because a column named "vyber" already exists; the constructor calls this method
            // once.
            ds.Tables[0].Columns.Add("vyber", typeof(bool));
           
            fgNO.DataSource = ds.Tables[0];

            // Captions are matched by column name, so only the first two positions are assumed to
            // be the hidden ones, whatever order the other columns come in.
            for (int j = 0; j < fgNO.Cols.Count; j++)
            {
                if (j == 0 || j == 1 )
                {
                    fgNO.Cols[j].Width = 0;                    
                    fgNO.Cols[j].AllowMerging = fgNO.Cols[j].AllowResizing = false;
                }
                else
                {
                    if (fgNO.Cols[j].Name == "znacka")
                        fgNO.Cols[j].Caption = "Značka";
                    else if (fgNO.Cols[j].Name == "nazev")
                        fgNO.Cols[j].Caption = "Název";
                    else if (fgNO.Cols[j].Name == "vyber")
                        fgNO.Cols[j].Caption = "";

                    fgNO.Cols[j].AllowSorting = fgNO.Cols[j].AllowMerging = fgNO.Cols[j].AllowResizing = true;
                }
            }
            // Keeps the tick column at a fixed width while the other visible columns stay
            // resizable.
            fgNO.Cols["vyber"].AllowResizing = false;
            // Relies on the added "vyber" column ending up at index 4; moving it to 1 puts the
            // tick box first after the hidden column.
            fgNO.Cols.Move(4, 1);
        }

        #region Interface
        /// <summary>
        /// Builds a new table on each call, so no parameter state is kept between report runs.
        /// </summary>
        public System.Data.DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Example: type 2 ticked, level box ticked at 5, and two rows ticked with codes A and B
        /// give Typ_sestavy 2, IAS 5 and KodNO [A, B]; with whole-project printing also ticked, the
        /// same inputs give Typ_sestavy 3 and every code in the list.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable tbl = new DataTable("Parametry");

            tbl.Columns.Add("Typ_sestavy", typeof(int));
            tbl.Columns.Add("TiskNulPolozky", typeof(string));
            tbl.Columns.Add("TiskTO", typeof(string));
            tbl.Columns.Add("KodNO", typeof(object));
            tbl.Columns.Add("K_datu", typeof(DateTime));
            tbl.Columns.Add("IAS", typeof(Int32));
            tbl.Columns.Add("garrolix",typeof(bool));
            tbl.Columns.Add("celaSt", typeof(bool));
            
            DataRow row = tbl.NewRow();
            
            // Type 1 or 2 follows the radio buttons, and whole-project printing overrides both
            // with 3.
            if (radioButton1.Checked == true)
            {
                row["Typ_sestavy"] = 1;                    
            }

            if (radioButton2.Checked == true)
            {
                row["Typ_sestavy"] = 2;                    
            }

            row["TiskNulPolozky"] = checkBoxNulPol.Checked;
            DataRow[] rows;
            ArrayList al = new ArrayList();
            // For whole-project printing every code from the list is sent, whatever is ticked;
            // otherwise only rows with "vyber" ticked. Unticked rows hold DBNull, and the filter
            // skips them.
            if (chBTiskZaStavbu.Checked == true)
            {
                row["Typ_sestavy"] = 3;
                // celaSt is set only here, so outside whole-project printing it stays DBNull
                // rather than false.
                row["celaSt"] = true;                
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    al.Add(dr["kod"]);
                }
            }
            else
            {
                rows = ds.Tables[0].Select("vyber=true");
                foreach (DataRow dr in rows)
                {
                    al.Add(dr["kod"]);
                }
            }
            // The codes travel as an ArrayList inside an object column, and the list may be empty.
            row["KodNO"] = al;
            // The date is sent even when the picker is disabled, as it is for type 1 or
            // whole-project printing.
            row["K_datu"] = dateTimePicker1.Value;
            
            if (checkBox1.Checked == true)
            {
                // The level runs from 0 to 10 (default 3); -1 means no level was chosen.
                row["IAS"] = Convert.ToInt32(numericUpDown1.Value);
            }
            else
            {
                row["IAS"] = -1;
            }
            
            // Also checks the module flag, so a hidden box can never send true.
            if (chbssz.Checked == true && ModulASPESpravce.GARROLIX)
            {
                row["garrolix"] =  true;
            }
            else
            {
                row["garrolix"] = false;
            }
            tbl.Rows.Add(row);

            return tbl;
        }

        public bool PovolTisk()
        {
            // Printing is allowed only when a data row is selected; row 0 is the header.
            if (fgNO.RowSel < 1)
                return false;
            else
                return true;
        }

        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }
	    #endregion
		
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
		
        #region "Component Designer generated code"
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKVNO));
            this.checkBoxNulPol = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.fgNO = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cisloSestavy = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.dateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.chBTiskZaStavbu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbssz = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.fgNO)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).BeginInit();
            this.asPanelTypSestavy.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxNulPol
            // 
            resources.ApplyResources(this.checkBoxNulPol, "checkBoxNulPol");
            this.checkBoxNulPol.Name = "checkBoxNulPol";
            // 
            // fgNO
            // 
            resources.ApplyResources(this.fgNO, "fgNO");
            this.fgNO.BackColor = System.Drawing.SystemColors.Window;
            this.fgNO.Name = "fgNO";
            this.fgNO.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgNO.Styles"));
            this.fgNO.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgNO_BeforeEdit);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.cisloSestavy);
            this.panel1.Controls.Add(this.numericUpDown1);
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.chBTiskZaStavbu);
            this.panel1.Controls.Add(this.chbssz);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.asPanelTypSestavy);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.checkBoxNulPol);
            this.panel1.Name = "panel1";
            // 
            // cisloSestavy
            // 
            resources.ApplyResources(this.cisloSestavy, "cisloSestavy");
            this.cisloSestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cisloSestavy.Name = "cisloSestavy";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
                                                                       10,
                                                                       0,
                                                                       0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
                                                                       3,
                                                                       0,
                                                                       0,
            0});
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.Checked = true;
            this.dateTimePicker1.CustomFormat = null;
            this.dateTimePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.NullValue = " ";
            this.dateTimePicker1.ReadOnly = false;
            this.dateTimePicker1.Value = new System.DateTime(2014, 8, 27, 9, 5, 53, 627);
            // 
            // chBTiskZaStavbu
            // 
            resources.ApplyResources(this.chBTiskZaStavbu, "chBTiskZaStavbu");
            this.chBTiskZaStavbu.Name = "chBTiskZaStavbu";
            this.chBTiskZaStavbu.UseVisualStyleBackColor = true;
            this.chBTiskZaStavbu.CheckedChanged += new System.EventHandler(this.chBTiskZaStavbu_CheckedChanged);
            // 
            // chbssz
            // 
            resources.ApplyResources(this.chbssz, "chbssz");
            this.chbssz.Name = "chbssz";
            this.chbssz.CheckedChanged += new System.EventHandler(this.chbssz_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // asPanelTypSestavy
            // 
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.radioButton2);
            this.asPanelTypSestavy.Controls.Add(this.radioButton1);
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.InternetExplorer;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucKVNO
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.fgNO);
            this.Controls.Add(this.panel1);
            this.Name = "ucKVNO";
            ((System.ComponentModel.ISupportInitialize)(this.fgNO)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).EndInit();
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only the tick box column can be edited; names and codes are read-only.
        /// </summary>
        private void fgNO_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (fgNO.Cols[e.Col].Name != "vyber")
                e.Cancel = true;
        }

        /// <summary>
        /// The cut-off date can be set only for type 2 and not while printing the whole project.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                if (chBTiskZaStavbu.Checked)
                {
                    dateTimePicker1.Enabled = false;
                }
                else
                {
                    dateTimePicker1.Enabled = true;
                }
            }
            else
            {
                dateTimePicker1.Enabled = false;
            }
            // Fires both when type 2 is ticked and when it is unticked, so switching to type 1
            // also refreshes the number through this handler.
            NastavcisloSestavy();
        }

        /// <summary>
        /// The level field is usable only while this box is ticked and whole-project printing is
        /// off; unticking it disables the field, and NaplnTabulku then sends -1.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                if (chBTiskZaStavbu.Checked)
                {
                    numericUpDown1.Enabled = false;
                }
                else
                {
                    numericUpDown1.Enabled = true;
                }
            }
            else
            {
                numericUpDown1.Enabled = false;
            }
        }

        /// <summary>
        /// Unticking garrolix forces whole-project printing off; setting Checked to false first
        /// fires chBTiskZaStavbu_CheckedChanged, which re-enables the type, level and grid controls
        /// before the whole-project box itself is disabled.
        /// </summary>
        private void chbssz_CheckedChanged(object sender, EventArgs e)
        {
            if (chbssz.Checked == true)
            {
                chBTiskZaStavbu.Enabled = true;
            }
            else
            {
                chBTiskZaStavbu.Checked = false;
                chBTiskZaStavbu.Enabled = false;
            }
        }

        /// <summary>
        /// Printing the whole project locks the type, level and list, because the parameters then
        /// ignore them; the date is left to the type handler.
        /// </summary>
        private void chBTiskZaStavbu_CheckedChanged(object sender, EventArgs e)
        {
            if (chBTiskZaStavbu.Checked == true)
            {
                asPanelTypSestavy.Enabled = false;
                checkBox1.Enabled = false;
                numericUpDown1.Enabled = false;                
                fgNO.Enabled = false;
                fgNO.BackColor = SystemColors.ControlLight;
            }
            else
            {
                asPanelTypSestavy.Enabled = true;
                checkBox1.Enabled = true;
                numericUpDown1.Enabled = true;
                fgNO.Enabled = true;
                fgNO.BackColor = SystemColors.Window;
            }
            NastavcisloSestavy();
        }
        /// <summary>
        /// Order matters: the whole-project number 4.4.3 is set last so it wins over the type
        /// number.
        /// </summary>
        private void NastavcisloSestavy()
        {
            if (radioButton1.Checked == true)
            {
                cisloSestavy.Text = "4.4.1";
            }
            if (radioButton2.Checked == true)
            {
                cisloSestavy.Text = "4.4.2";
            }
            // Example: type 2 with whole-project printing ticked sets the text to 4.4.2 and then
            // overwrites it with 4.4.3.
            if (chBTiskZaStavbu.Checked == true)
            {
                cisloSestavy.Text = "4.4.3";
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            NastavcisloSestavy();
        }
	}
}
