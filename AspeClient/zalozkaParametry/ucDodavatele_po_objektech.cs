/*
 * Collects report-print options from check boxes, four radio buttons and a supplier combo box, and
 * returns them as a one-row table. The constructor receives a two-table DataSet, disables any
 * radio button whose table is empty, and fills the combo box. Every radio CheckedChanged then
 * refills the combo through cBox_dodavatel. DejParametry reads the controls when called and maps
 * the combo's selected index back to a row of the table that filled it, so the combo's item order
 * must match that table's row order.
 */
using AspeClient.SdileneCtrls;
using System;
using System.Windows.Forms;
using System.Data;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.zalozkaParametry
{
    public partial class ucDodavatele_po_objektech : UserControl, IParametrySestavy
    {
        AspeCheckBox checkBox_datum;
        AspeCheckBox checkBox_stranky;
        AspePanel asPanelTisknout;
        AspePanel asPanelTiskVykonu;
        AspeRadioButton radioButton_vse;
        AspeRadioButton radioButton_interni;
        AspeRadioButton radioButton_externi;
        AspeRadioButton radioButton_vlastni;
        private ComboBox comboBox_dodavatele;
        /// <summary>
        /// Table 0 feeds the externi choice and table 1 the interni choice; rows need znacka and
        /// nazev columns, and DejParametry returns column 0 of the selected row.
        /// </summary>
        DataSet ds_dodavatel;
        AspeCheckBox checkBox_ceny;

        public System.Windows.Forms.Control GetOptionalTab()
        {
            return null;
        }
        public ucDodavatele_po_objektech(DataSet ds_dodavatel)
        {
            InitializeComponent();
            // Assigned before the Checked changes below, because those changes fire the handlers
            // wired in InitializeComponent, and cBox_dodavatel reads this DataSet.
            this.ds_dodavatel = ds_dodavatel;
            // With no rows in table 0 the externi option has no supplier to offer, so it is
            // disabled; if it was selected, the selection first falls back to vse.
            if(ds_dodavatel.Tables[0].Rows.Count == 0)
            {                
                if (radioButton_externi.Checked)
                {
                    radioButton_vse.Checked = true;                
                }
                radioButton_externi.Enabled = false;            
            }
            if (ds_dodavatel.Tables[1].Rows.Count == 0)
            {
                if (radioButton_interni.Checked)
                {
                    radioButton_vse.Checked = true;                
                }
                radioButton_interni.Enabled = false;                     
            }
            // Fills or disables the combo box for the radio button that ended up checked.
            cBox_dodavatel();                    
        }

        /// <summary>
        /// Vrací PRVEK
        /// </summary>
        AspeServer.Interface.IPrvek prvek;
        public AspeServer.Interface.IPrvek VratPrvek { get { return prvek; } }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.Label cislo_sestavy;
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDodavatele_po_objektech));
            this.asPanelTiskVykonu = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.comboBox_dodavatele = new System.Windows.Forms.ComboBox();
            this.radioButton_interni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton_externi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton_vlastni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton_vse = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTisknout = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBox_ceny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox_datum = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox_stranky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelTiskVykonu.SuspendLayout();
            this.asPanelTisknout.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelTiskVykonu
            // 
            resources.ApplyResources(this.asPanelTiskVykonu, "asPanelTiskVykonu");
            this.asPanelTiskVykonu.BackColor = System.Drawing.Color.White;
            this.asPanelTiskVykonu.Controls.Add(this.comboBox_dodavatele);
            this.asPanelTiskVykonu.Controls.Add(this.radioButton_interni);
            this.asPanelTiskVykonu.Controls.Add(this.radioButton_externi);
            this.asPanelTiskVykonu.Controls.Add(this.radioButton_vlastni);
            this.asPanelTiskVykonu.Controls.Add(this.radioButton_vse);
            this.asPanelTiskVykonu.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelTiskVykonu.HeaderHeight = 24;
            this.asPanelTiskVykonu.HomeLocation = new System.Drawing.Point(12, 131);
            this.asPanelTiskVykonu.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.zadny;
            this.asPanelTiskVykonu.Name = "asPanelTiskVykonu";
            // 
            // comboBox_dodavatele
            // 
            resources.ApplyResources(this.comboBox_dodavatele, "comboBox_dodavatele");
            this.comboBox_dodavatele.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_dodavatele.FormattingEnabled = true;
            this.comboBox_dodavatele.Name = "comboBox_dodavatele";
            // 
            // radioButton_interni
            // 
            resources.ApplyResources(this.radioButton_interni, "radioButton_interni");
            this.radioButton_interni.Name = "radioButton_interni";
            this.radioButton_interni.UseVisualStyleBackColor = true;
            this.radioButton_interni.CheckedChanged += new System.EventHandler(this.radioButton_interni_CheckedChanged);
            // 
            // radioButton_externi
            // 
            resources.ApplyResources(this.radioButton_externi, "radioButton_externi");
            this.radioButton_externi.Name = "radioButton_externi";
            this.radioButton_externi.UseVisualStyleBackColor = true;
            this.radioButton_externi.CheckedChanged += new System.EventHandler(this.radioButton_externi_CheckedChanged);
            // 
            // radioButton_vlastni
            // 
            resources.ApplyResources(this.radioButton_vlastni, "radioButton_vlastni");
            this.radioButton_vlastni.Name = "radioButton_vlastni";
            this.radioButton_vlastni.UseVisualStyleBackColor = true;
            this.radioButton_vlastni.CheckedChanged += new System.EventHandler(this.radioButton_vlastni_CheckedChanged);
            // 
            // radioButton_vse
            // 
            resources.ApplyResources(this.radioButton_vse, "radioButton_vse");
            this.radioButton_vse.Checked = true;
            this.radioButton_vse.Name = "radioButton_vse";
            this.radioButton_vse.TabStop = true;
            this.radioButton_vse.UseVisualStyleBackColor = true;
            this.radioButton_vse.CheckedChanged += new System.EventHandler(this.radioButton_vse_CheckedChanged);
            // 
            // asPanelTisknout
            // 
            resources.ApplyResources(this.asPanelTisknout, "asPanelTisknout");
            this.asPanelTisknout.BackColor = System.Drawing.Color.White;
            this.asPanelTisknout.Controls.Add(this.checkBox_ceny);
            this.asPanelTisknout.Controls.Add(this.checkBox_datum);
            this.asPanelTisknout.Controls.Add(this.checkBox_stranky);
            this.asPanelTisknout.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelTisknout.HeaderHeight = 24;
            this.asPanelTisknout.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelTisknout.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.zadny;
            this.asPanelTisknout.Name = "asPanelTisknout";
            // 
            // checkBox_ceny
            // 
            resources.ApplyResources(this.checkBox_ceny, "checkBox_ceny");
            this.checkBox_ceny.Checked = true;
            this.checkBox_ceny.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ceny.Name = "checkBox_ceny";
            this.checkBox_ceny.UseVisualStyleBackColor = true;
            // 
            // checkBox_datum
            // 
            resources.ApplyResources(this.checkBox_datum, "checkBox_datum");
            this.checkBox_datum.Checked = true;
            this.checkBox_datum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_datum.Name = "checkBox_datum";
            // 
            // checkBox_stranky
            // 
            resources.ApplyResources(this.checkBox_stranky, "checkBox_stranky");
            this.checkBox_stranky.Checked = true;
            this.checkBox_stranky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_stranky.Name = "checkBox_stranky";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucDodavatele_po_objektech
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelTiskVykonu);
            this.Controls.Add(this.asPanelTisknout);
            this.Name = "ucDodavatele_po_objektech";
            this.asPanelTiskVykonu.ResumeLayout(false);
            this.asPanelTiskVykonu.PerformLayout();
            this.asPanelTisknout.ResumeLayout(false);
            this.asPanelTisknout.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds a fresh one-row table on each call. The datum and stranky check boxes are stored
        /// as the strings "true" or "false", but ceny is stored as a bool. vykony encodes the radio
        /// choice: vse -1, vlastni 0, externi 3, interni 4.
        /// </summary>
        public System.Data.DataTable DejParametry()
        {
            DataTable parametry = new DataTable("Parametry")
            {
                Columns =
                {
                    {"datum", typeof(string)},
                    {"stranky", typeof(string)},
                    {"vykony", typeof(int)},
                    { "ceny", typeof(bool) },
                    {"dodavatel", typeof(int)}
                }
            };
            DataRow dataRow = parametry.NewRow();
            if (checkBox_datum.Checked)
            {
                dataRow["datum"] = "true";
            }
            else
            {
                dataRow["datum"] = "false";
            }
            if (checkBox_stranky.Checked)
            {
                dataRow["stranky"] = "true";
            }
            else
            {
                dataRow["stranky"] = "false";
            }
            if (radioButton_vse.Checked)
            {
                dataRow["vykony"] = -1;
            }
            if (radioButton_vlastni.Checked)
            {
                dataRow["vykony"] = 0;
            }
            if (radioButton_externi.Checked)
            {
                dataRow["vykony"] = 3;
            }
            if (radioButton_interni.Checked)
            {
                dataRow["vykony"] = 4;
            }
            if (checkBox_ceny.Checked)
            {
                dataRow["ceny"] = true;
            }
            else
            {
                dataRow["ceny"] = false;
            }
            // The combo is disabled for vse and vlastni, so dodavatel is -1 there. Otherwise the
            // selected index picks the row of the table that filled the combo; for example, the
            // third item under externi returns column 0 of Tables[0].Rows[2]. No selection (index
            // -1) also gives -1.
            if (comboBox_dodavatele.Enabled == false)
            {
                dataRow["dodavatel"] = (int)-1;
            }
            else
            {
                int pozice = comboBox_dodavatele.SelectedIndex;
                if (radioButton_externi.Checked && pozice >= 0)
                {
                    dataRow["dodavatel"] = ds_dodavatel.Tables[0].Rows[pozice][0];
                }
                else if (radioButton_interni.Checked && pozice >= 0)
                {
                    dataRow["dodavatel"] = ds_dodavatel.Tables[1].Rows[pozice][0];
                }
                else
                {
                    dataRow["dodavatel"] = -1;
                }
            }
            
            parametry.Rows.Add(dataRow);
            return parametry;
        }

        public bool PovolTisk()
        {
            return true;
        }
        public string TextChyby { get { return "strNejsouParametry"; } }

        #endregion

        /// <summary>
        /// Rebuilds the combo box from scratch, so the previous selection is lost and SelectedIndex
        /// is -1 until the user picks again. Items are "znacka - nazev" with both parts trimmed,
        /// e.g. " AB " and "Firma " give "AB - Firma", added in table row order.
        /// </summary>
        public void cBox_dodavatel()
        {
            comboBox_dodavatele.Items.Clear();
            if (radioButton_vse.Checked || radioButton_vlastni.Checked)
            {
                comboBox_dodavatele.Enabled = false;
            }
            else if (radioButton_externi.Checked)
            {
                foreach (DataRow dataRow in ds_dodavatel.Tables[0].Rows)
                {
                    comboBox_dodavatele.Items.Add(dataRow["znacka"].ToString().Trim() + " - " + dataRow["nazev"].ToString().Trim());
                }
                comboBox_dodavatele.Enabled = true;
            }
            else if (radioButton_interni.Checked)
            {
                foreach (DataRow dataRow in ds_dodavatel.Tables[1].Rows)
                {
                    comboBox_dodavatele.Items.Add((dataRow["znacka"].ToString().Trim() + " - " + dataRow["nazev"].ToString().Trim()));
                }
                comboBox_dodavatele.Enabled = true;
            }
        }

        /// <summary>
        /// A radio switch raises CheckedChanged on both the unchecked and the newly checked button,
        /// so cBox_dodavatel can run twice per switch. Each run rebuilds the combo from the Checked
        /// states current at that moment.
        /// </summary>
        private void radioButton_vse_CheckedChanged(object sender, EventArgs e)
        {
            cBox_dodavatel();
        }

        private void radioButton_vlastni_CheckedChanged(object sender, EventArgs e)
        {
            cBox_dodavatel();
        }

        private void radioButton_externi_CheckedChanged(object sender, EventArgs e)
        {
            cBox_dodavatel();
        }

        private void radioButton_interni_CheckedChanged(object sender, EventArgs e)
        {
            cBox_dodavatel();
        }
    }
}
