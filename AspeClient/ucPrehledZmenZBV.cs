/*
 * Collects options for a report on changes up to a chosen date and returns them as a one-row
 * parameter table. Outside the designer, the constructor titles the header option panel by the
 * company role, investor or supplier. NaplnTabulku copies the date, the unapproved-changes check
 * box and the header radio choice into the row, next to fixed values for the attachment columns
 * and akt_dod. The panel keeps no selection state, so printing is always permitted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;

using AspeServer.Interface;

namespace AspeClient
{
    public class ucPrehledZmenZBV : System.Windows.Forms.UserControl, AspeClient.SdileneCtrls.IParametrySestavy
    {
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPrehled;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePicker1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBNeschvalZmeny;
        private Panel gb_Zhotovitel_v_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Not assigned in this class, so VratPrvek returns null.
        /// </summary>
        private IPrvek prvek = null;
        private Label cislo_sestavy;

        public ucPrehledZmenZBV()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // The same panel gets a different resource text for an investor company than for
                // any other company type.
                if (AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.FIRMA_INVESTOR)
                {
                    gb_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv");
                }
                else
                {
                    gb_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrehledZmenZBV));
            this.asPanelPrehled = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.gb_Zhotovitel_v_zahlavi = new System.Windows.Forms.Panel();
            this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBNeschvalZmeny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelPrehled.SuspendLayout();
            this.gb_Zhotovitel_v_zahlavi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).BeginInit();
            this.SuspendLayout();
            // 
            // asPanelPrehled
            // 
            resources.ApplyResources(this.asPanelPrehled, "asPanelPrehled");
            this.asPanelPrehled.BackColor = System.Drawing.Color.White;
            this.asPanelPrehled.Controls.Add(this.gb_Zhotovitel_v_zahlavi);
            this.asPanelPrehled.Controls.Add(this.chBNeschvalZmeny);
            this.asPanelPrehled.Controls.Add(this.dateTimePicker1);
            this.asPanelPrehled.Controls.Add(this.label1);
            this.asPanelPrehled.HeaderHeight = 24;
            this.asPanelPrehled.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelPrehled.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.SystemDefault;
            this.asPanelPrehled.Name = "asPanelPrehled";
            // 
            // gb_Zhotovitel_v_zahlavi
            // 
            resources.ApplyResources(this.gb_Zhotovitel_v_zahlavi, "gb_Zhotovitel_v_zahlavi");
            this.gb_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            this.gb_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.gb_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.gb_Zhotovitel_v_zahlavi.Name = "gb_Zhotovitel_v_zahlavi";
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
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
            // chBNeschvalZmeny
            // 
            resources.ApplyResources(this.chBNeschvalZmeny, "chBNeschvalZmeny");
            this.chBNeschvalZmeny.Name = "chBNeschvalZmeny";
            this.chBNeschvalZmeny.UseVisualStyleBackColor = true;
            this.chBNeschvalZmeny.CheckedChanged += new System.EventHandler(this.chBNeschvalZmeny_CheckedChanged);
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
            this.dateTimePicker1.Value = new System.DateTime(2014, 9, 1, 14, 49, 58, 633);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucPrehledZmenZBV
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelPrehled);
            this.Name = "ucPrehledZmenZBV";
            this.asPanelPrehled.ResumeLayout(false);
            this.asPanelPrehled.PerformLayout();
            this.gb_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.gb_Zhotovitel_v_zahlavi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region IParametrySestavy Members

        public System.Data.DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private System.Data.DataTable NaplnTabulku()
        {
            // DataTable
            DataTable DTParametry = new DataTable("Parametry")
            {
                Columns =
                {
                    {"chci_dodatky", typeof(int[])},
                    {"Priloha2",typeof(int)},
                    {"Priloha3",typeof(int)},
                    {"Priloha4",typeof(int)},
                    {"Priloha5",typeof(int)},
                    {"Priloha6",typeof(int)},
                    {"Typ_sestavy",typeof(int)},
                    {"akt_dod",typeof(int)},
                    {"datum",typeof(DateTime)},
                    {"zarad_neschvalene",typeof(bool)},
                    {"ZhotovitelVZahlavi",typeof(int)}
                }
            };

            DataRow rowParametry = DTParametry.NewRow();
            // akt_dod is always -1 from this panel.
            rowParametry["akt_dod"] = -1;
            rowParametry["zarad_neschvalene"] = chBNeschvalZmeny.Checked;
            // Of the attachment flags, only Priloha4 is set to 1, and the rest are 0.
            rowParametry["Priloha2"] = 0;
            rowParametry["Priloha3"] = 0;
            rowParametry["Priloha4"] = 1;
            rowParametry["Priloha5"] = 0;
            rowParametry["Priloha6"] = 0;
            // The full picker value goes out, time of day included.
            rowParametry["datum"] = dateTimePicker1.Value;
            // The header choice maps none to 0, from the root to 1 (the designer default) and from
            // the construction to 2; if no button is checked the column stays DBNull.
            if (rbNetiknoutZ.Checked)
                rowParametry["ZhotovitelVZahlavi"] = 0;
            if (rBZKoreneZ.Checked)
                rowParametry["ZhotovitelVZahlavi"] = 1;
            if (rBZeStavbyZ.Checked)
                rowParametry["ZhotovitelVZahlavi"] = 2;
            DTParametry.Rows.Add(rowParametry);

            return DTParametry;
        }

        public System.Windows.Forms.Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        #endregion

        #region IParametrySestavy Members

        /// <summary>
        /// Nothing has to be selected here, so the report can always be printed and TextChyby is
        /// not reached through a failed check.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }

        #endregion

        private void chBNeschvalZmeny_CheckedChanged(object sender, EventArgs e)
        {

        }


    }
}
