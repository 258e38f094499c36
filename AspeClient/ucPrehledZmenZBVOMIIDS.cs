/*
 * Settings tab for the dated change overview. The constructor titles the contractor-type group
 * from the company role, and DejParametry turns the date picker, the unapproved-changes checkbox
 * and the three contractor radio buttons into a one-row Parametry table for the report setup. The
 * control keeps no state between calls: each DejParametry call reads the controls again and
 * returns a new table. GetOptionalTab adds no extra tab, and PovolTisk never blocks printing.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;

namespace AspeClient
{
    /// <summary>
    /// Settings tab for the change overview, with a date, a contractor type and the option to
    /// include unapproved changes.
    /// </summary>
    public class ucPrehledZmenZBVOMIIDS : UserControl, IParametrySestavy
    {
        public ucPrehledZmenZBVOMIIDS()
        {
            // InitializeComponent must run before gBZhot.Text is set, because gBZhot is created
            // there.
            InitializeComponent();
            // The header of the contractor-type group depends on whether the company role is
            // investor.
            if (Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Investor)
                gBZhot.Text = StringResource.GetString("strZahlaviInv");
            else
                gBZhot.Text = StringResource.GetString("strZahlaviDod");
        }

        /// <summary>
        /// Null means this report has no second settings tab.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private IPrvek prvek;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPrehlSchvalZmen;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePicker1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBNeschvalZmeny;
        private System.Windows.Forms.Panel gBZhot;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rB2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rB1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rB0;
        private System.Windows.Forms.Label cislo_sestavy;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the child controls are disposed
            // through base.Dispose.
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrehledZmenZBVOMIIDS));
            this.asPanelPrehlSchvalZmen = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.gBZhot = new System.Windows.Forms.Panel();
            this.rB2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rB1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rB0 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBNeschvalZmeny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelPrehlSchvalZmen.SuspendLayout();
            this.gBZhot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).BeginInit();
            this.SuspendLayout();
            // 
            // asPanelPrehlSchvalZmen
            // 
            resources.ApplyResources(this.asPanelPrehlSchvalZmen, "asPanelPrehlSchvalZmen");
            this.asPanelPrehlSchvalZmen.BackColor = System.Drawing.Color.White;
            this.asPanelPrehlSchvalZmen.Controls.Add(this.gBZhot);
            this.asPanelPrehlSchvalZmen.Controls.Add(this.chBNeschvalZmeny);
            this.asPanelPrehlSchvalZmen.Controls.Add(this.dateTimePicker1);
            this.asPanelPrehlSchvalZmen.Controls.Add(this.label1);
            this.asPanelPrehlSchvalZmen.HeaderHeight = 24;
            this.asPanelPrehlSchvalZmen.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelPrehlSchvalZmen.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelPrehlSchvalZmen.Name = "asPanelPrehlSchvalZmen";
            // 
            // gBZhot
            // 
            resources.ApplyResources(this.gBZhot, "gBZhot");
            this.gBZhot.Controls.Add(this.rB2);
            this.gBZhot.Controls.Add(this.rB1);
            this.gBZhot.Controls.Add(this.rB0);
            this.gBZhot.Name = "gBZhot";
            // 
            // rB2
            // 
            resources.ApplyResources(this.rB2, "rB2");
            this.rB2.Name = "rB2";
            // 
            // rB1
            // 
            resources.ApplyResources(this.rB1, "rB1");
            this.rB1.Checked = true;
            this.rB1.Name = "rB1";
            this.rB1.TabStop = true;
            // 
            // rB0
            // 
            resources.ApplyResources(this.rB0, "rB0");
            this.rB0.Name = "rB0";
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
            this.dateTimePicker1.Value = new System.DateTime(2014, 9, 3, 9, 48, 16, 672);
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
            // ucPrehledZmenZBVOMIIDS
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelPrehlSchvalZmen);
            this.Name = "ucPrehledZmenZBVOMIIDS";
            this.asPanelPrehlSchvalZmen.ResumeLayout(false);
            this.asPanelPrehlSchvalZmen.PerformLayout();
            this.gBZhot.ResumeLayout(false);
            this.gBZhot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region IParametrySestavy Members
        /// <summary>
        /// The caller gets a new table each time, so changes it makes do not reach the controls.
        /// </summary>
        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Builds the one-row parameter table. Because it has a datum column, ReportSetup takes the
        /// date path and skips the selection and current-amendment logic.
        /// </summary>
        private DataTable NaplnTabulku()
        {

            System.Data.DataTable DataParametr = new System.Data.DataTable("Parametry");
            // chci_dodatky is declared but left DBNull. ReportSetup reads it only when there is no
            // datum column, and this table always has one.
            DataParametr.Columns.Add("chci_dodatky", typeof(int[]));
            DataParametr.Columns.Add("Priloha2", typeof(int));
            DataParametr.Columns.Add("Priloha3", typeof(int));
            DataParametr.Columns.Add("Priloha4", typeof(int));
            DataParametr.Columns.Add("Priloha5", typeof(int));
            DataParametr.Columns.Add("Typ_sestavy", typeof(int));
            DataParametr.Columns.Add("akt_dod", typeof(int));
            DataParametr.Columns.Add("datum", typeof(DateTime));
            // ReportSetup passes zarad_neschvalene unchanged to the server call as its eighth
            // argument.
            DataParametr.Columns.Add("zarad_neschvalene", typeof(bool));
            DataParametr.Columns.Add("typ_firmy", typeof(int));
            /***********************/
            DataRow dr = DataParametr.NewRow();
            // -1 means that no current amendment is selected.
            dr["akt_dod"] = -1;
            dr["zarad_neschvalene"] = chBNeschvalZmeny.Checked;
            // These columns are int, and the bool values are stored as 0 or 1.
            dr["Priloha2"] =  false;
            dr["Priloha3"] =  false;
            // Of the four attachment flags, only Priloha4 is on. It is stored as 1, and the others
            // as 0.
            dr["Priloha4"] = true;
            dr["Priloha5"] =  false;
            // The picker's value becomes the datum argument that ReportSetup passes to the server
            // call.
            dr["datum"] = dateTimePicker1.Value;
            #region 16.06.2014 - TYP FIRMY
            // rB1 is checked by default. If no button is checked, typ_firmy stays DBNull.
            if (rB0.Checked)
                dr["typ_firmy"] = 0;
            // The checks are not exclusive in code. If more than one button were checked, the
            // later assignment would win.
            if (rB1.Checked)
                dr["typ_firmy"] = 1;
            if (rB2.Checked)
                dr["typ_firmy"] = 2;
            #endregion
            // The table holds this single row, and ReportSetup reads it as Rows[0].
            DataParametr.Rows.Add(dr);

            return DataParametr;
        }
        /// <summary>
        /// The tab has no required input, so printing is always allowed.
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

        /// <summary>
        /// The checkbox is read only when NaplnTabulku builds the table, and this handler does
        /// nothing when it changes.
        /// </summary>
        private void chBNeschvalZmeny_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
