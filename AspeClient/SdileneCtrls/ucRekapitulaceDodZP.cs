/*
 * A report-parameter control. Three checkboxes build a bit mask of amendment types in kod_dod.
 * Other checkboxes set Excel output, printing and an "approved only" filter that can be narrowed
 * to a date period. Radio buttons choose the contractor in the header. DejParametry reads all of
 * these into a one-row DataTable. PovolTisk gates printing on a non-zero mask, and TextChyby
 * supplies the message key used when it fails. The constructor must run InitializeComponent before
 * syncing the enabled states, because the sync reads the designer's initial Checked values.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;

#endregion


namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Implements IParametrySestavy through DejParametry, PovolTisk, TextChyby and VratPrvek.
    /// </summary>
    public class ucRekapitulaceDodZP : UserControl, IParametrySestavy        
    {         
        /// <summary>
        /// Its Checked state feeds the TiskCerpanych column.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbSPR;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskJenSchvaleneZBV;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBExcel;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// GetOptionalTab can move this panel into another control. The radio-button fields still
        /// point at the same buttons, so DejParametry reads them wherever the panel ends up.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.Expander.AspePanel pObdobi;
        private System.Windows.Forms.Label lOd;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBVyberObdobi;
        private System.Windows.Forms.Label lDo;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtObdOd;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtObdDo;
	    private TextBoxs.AspeCheckBox chBTiskCesty;
        private IPrvek prvek;


        /// <summary>
        /// Moves the contractor-in-header panel onto the optional tab and shifts the tab's own
        /// label and combo to the right of it. Afterwards that panel belongs to the returned
        /// control, not to this one.
        /// </summary>
        public System.Windows.Forms.Control GetOptionalTab()
        {
            ZalozkaVolitelne.Volitelne v = new ZalozkaVolitelne.Volitelne();
            v.pridejControl(asPanel_Zhotovitel_v_zahlavi, new System.Drawing.Point(16, 16));
            // The panel sits at x 16, so the tab's label and combo move to x 180 to stand beside
            // it.
            v.label1.Location = new System.Drawing.Point(180, 16);
            v.comboBox1.Location = new System.Drawing.Point(180, 33);
            return v;
        }

        /// <summary>
        /// Bit mask of the chosen amendment types: checkBox1 adds 1, checkBox2 adds 2 and checkBox3
        /// adds 4, so the range is 0 to 7. It starts at 1 because the designer checks checkBox1
        /// before its handler is attached, so no event adds that bit.
        /// </summary>
        private int kod_dod = 1;
        
        public ucRekapitulaceDodZP()
        {
            InitializeComponent();
            // The designer does not raise the enable handlers for the initial states, so the
            // dependent controls are synced here once.
            pObdobi.Enabled = chBTiskJenSchvaleneZBV.Checked;
            lOd.Enabled = lDo.Enabled = dtObdOd.Enabled = dtObdDo.Enabled = chBVyberObdobi.Checked;
            NastavCisloSestavy();
        }

        public IPrvek VratPrvek
        {
            get
            {
                return this.prvek;
            }
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null here. The child controls
        /// are disposed by the base call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each call builds a new table. Column names and types form the contract with whoever
        /// consumes the parameters, so renaming one silently drops that value for the reader.
        /// </summary>
        public DataTable DejParametry()
        {            
            DataTable dtTemp = new DataTable("Parametry")
            {
                Columns =
                        {
                          {"TiskCerpanych", typeof(bool)},
                          {"Kod_dodatku", typeof (int)},
                          {"Excel", typeof (bool)},
                          {"TiskSchvalene", typeof (bool)},
                          {"ZObdobi", typeof(bool)},
                          {"ZhotovitelVZahlavi", typeof(int)},
                          {"Od", typeof(string)},
                          {"Do", typeof(string)}, 
						  {"TiskObjCesty", typeof (bool)}
                        }
            };
                                    

            DataRow dr = dtTemp.NewRow();
            dr["TiskCerpanych"] = cbSPR.Checked ? 1 : 0;

            // When no type is chosen, kod_dod is 0 and Kod_dodatku stays DBNull. PovolTisk then
            // blocks printing.
            if (kod_dod > 0 && kod_dod < 8) dr["Kod_dodatku"] = kod_dod;

            dr["Excel"] = chBExcel.Checked;
            dr["TiskObjCesty"] = chBTiskCesty.Checked;
            dr["TiskSchvalene"] = chBTiskJenSchvaleneZBV.Checked;
            // The period only applies together with "approved only". This matches pObdobi being
            // disabled while that box is unchecked.
            dr["ZObdobi"] = chBTiskJenSchvaleneZBV.Checked && chBVyberObdobi.Checked;
            // Repeats the ZObdobi condition so that the dates and the flag always agree.
            if (chBTiskJenSchvaleneZBV.Checked && chBVyberObdobi.Checked)
            {
                // Dates are passed as yyyyMMdd strings. For example, 9 Feb 2015 becomes
                // "20150209". The time of day is dropped.
                dr["Od"] = dtObdOd.box.Value.Year.ToString().PadLeft(4, '0') + dtObdOd.box.Value.Date.Month.ToString().PadLeft(2, '0') + dtObdOd.box.Value.Date.Day.ToString().PadLeft(2, '0');
                dr["Do"] = dtObdDo.box.Value.Date.Year.ToString().PadLeft(4, '0') + dtObdDo.box.Value.Date.Month.ToString().PadLeft(2, '0') + dtObdDo.box.Value.Date.Day.ToString().PadLeft(2, '0');
            }
            else
            {
                // With no period filter, the widest range is sent: "00010101" to "99991231".
                dr["Od"] = DateTime.MinValue.Date.Year.ToString().PadLeft(4, '0') + DateTime.MinValue.Date.Month.ToString().PadLeft(2, '0') + DateTime.MinValue.Date.Day.ToString().PadLeft(2, '0');
                dr["Do"] = DateTime.MaxValue.Date.Year.ToString().PadLeft(4, '0') + DateTime.MaxValue.Date.Month.ToString().PadLeft(2, '0') + DateTime.MaxValue.Date.Day.ToString().PadLeft(2, '0');
            }

            // The three radio buttons share one panel, so at most one branch applies. If none is
            // checked, the column stays DBNull. rBZKoreneZ is checked by default, giving 1.
            if (rbNetiknoutZ.Checked)
            {
                dr["ZhotovitelVZahlavi"] = 0;
            }

            if (rBZKoreneZ.Checked)
            {
                dr["ZhotovitelVZahlavi"] = 1;
            }

            if (rBZeStavbyZ.Checked)
            {
                dr["ZhotovitelVZahlavi"] = 2;
            }

            // The table always holds exactly one row, filled above.
            dtTemp.Rows.Add(dr);

            return dtTemp;
        }

        
        /// <summary>
        /// Printing needs at least one amendment type. The message key for the other case comes
        /// from TextChyby.
        /// </summary>
        public bool PovolTisk()
        {
            // pokud je vybrán dodatek, tak se může tisknout; jinak ne
             return (kod_dod!=0);
        }

        /// <summary>
        /// The key is constant and returned whatever the state. It only has meaning after PovolTisk
        /// has returned false.
        /// </summary>
        public string TextChyby
        {
            get { return "strZadnyDodatek"; }
        }


        /// <summary>
        /// Texts, positions and sizes come from the resource file through ApplyResources. Each
        /// Checked = true set here comes before its CheckedChanged handler is attached. If
        /// checkBox1's line were moved below its +=, the handler would fire and kod_dod would start
        /// at 2 instead of 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRekapitulaceDodZP));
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
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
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
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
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
            this.pObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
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
            this.lOd.Click += new System.EventHandler(this.label1_Click);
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
            // ucRekapitulaceDodZP
            // 
            this.Controls.Add(this.chBTiskCesty);
            this.Controls.Add(this.pObdobi);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.chBExcel);
            this.Controls.Add(this.chBTiskJenSchvaleneZBV);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cbSPR);
            this.Name = "ucRekapitulaceDodZP";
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

        /// <summary>
        /// The three handlers keep kod_dod equal to the sum of the checked boxes' bits. Any other
        /// code that writes kod_dod would break that sum.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // For example, starting from 0, checking boxes 1 and 3 gives 1 + 4 = 5. Unchecking box
            // 1 then gives 4.
            if (checkBox1.Checked)
            {
                kod_dod++;
            }
            else
            {
                kod_dod--;
            }
        }

        /// <summary>
        /// Bit value 2. Since each handler adds its bit on check and removes it on uncheck, the sum
        /// stays within 0 to 7.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox2.Checked)
            {
                kod_dod = kod_dod + 2;
            }
            else
            {
                kod_dod = kod_dod - 2;
            }
        }

        /// <summary>
        /// Bit value 4, the highest bit, so the largest possible mask is 7.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox3.Checked)
            {
                kod_dod = kod_dod + 4;
            }
            else
            {
                kod_dod = kod_dod - 4;
            }
        }

        /// <summary>
        /// Called once from the constructor. Nothing else in this class writes the label text.
        /// </summary>
        private void NastavCisloSestavy()
        {
            this.cislo_sestavy.Text = "3.16.2"; 
        }

        private void label1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Turning off "approved only" disables the whole period panel, including chBVyberObdobi.
        /// </summary>
        private void chBTypDodatku_CheckedChanged(object sender, System.EventArgs e)
        {
            // Disabling the panel does not clear chBVyberObdobi.Checked. That is why DejParametry
            // tests chBTiskJenSchvaleneZBV as well before sending the period.
            pObdobi.Enabled = chBTiskJenSchvaleneZBV.Checked;
        }

        /// <summary>
        /// The date pickers and their labels follow the period checkbox, and only matter while
        /// pObdobi is enabled.
        /// </summary>
        private void aspeCheckBox3_CheckedChanged(object sender, System.EventArgs e)
        {
            // These controls keep their own Enabled settings while pObdobi is disabled, so
            // re-enabling the panel restores the state chosen by the period checkbox.
            lOd.Enabled = lDo.Enabled = dtObdOd.Enabled = dtObdDo.Enabled = chBVyberObdobi.Checked;
        }
    }
}
