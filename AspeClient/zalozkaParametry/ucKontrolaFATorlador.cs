/*
 * At run time the constructor sets the month picker to today; at design time the picker keeps the
 * value stored in InitializeComponent. DejParametry reads the picker's year and month and the
 * three check boxes each time it is called and returns them in a newly built table, so nothing is
 * cached between calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;

using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;

using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parameter panel for the monthly invoice check: a month plus three options, handed over as a
    /// one-row table.
    /// </summary>
    public class ucKontrolaFATorlador : UserControl, IParametrySestavy
	{
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Hosts only the month picker; the three check boxes sit directly on the control.
        /// </summary>
        private AspePanel groupBox1;
        private AspeCheckBox chkTiskFaktur;
        /// <summary>
        /// Ticked by default in InitializeComponent, so OPD is sent as true unless the user clears
        /// it.
        /// </summary>
        private AspeCheckBox chkOPD;
        private AspeCheckBox chkVse;
        private MonthPicker monthPicker1;
        private Label cislo_sestavy;
        AspeServer.Interface.IPrvek prvek;

        public ucKontrolaFATorlador()
		{
			InitializeComponent();

            // Without a designer host this runs only at run time, so the designer keeps the month
            // stored in InitializeComponent.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit();               
            }
        }
        
        public Control GetOptionalTab()
        {
            return null;
        }

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }
        
        #region Metody pro inicializaci
        private void MyInit()
        {
            // Only the year and month of this value reach the parameters; the day is ignored.
            monthPicker1.Value = DateTime.Today;
        }

        /// <summary>
        /// Fills the combo with the twelve month names in calendar order, so item index plus one is
        /// the month number.
        /// </summary>
        private void NaplnMesice(ComboBox combo)
        {
            combo.Items.Add(StringResource.GetString("strLeden"));
            combo.Items.Add(StringResource.GetString("strUnor"));
            combo.Items.Add(StringResource.GetString("strBrezen"));
            combo.Items.Add(StringResource.GetString("strDuben"));
            combo.Items.Add(StringResource.GetString("strKveten"));
            combo.Items.Add(StringResource.GetString("strCerven"));
            combo.Items.Add(StringResource.GetString("strCervenec"));
            combo.Items.Add(StringResource.GetString("strSrpen"));
            combo.Items.Add(StringResource.GetString("strZari"));
            combo.Items.Add(StringResource.GetString("strRijen"));
            combo.Items.Add(StringResource.GetString("strListopad"));
            combo.Items.Add(StringResource.GetString("strProsinec"));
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
		
        #region Vygenerovaný kód
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKontrolaFATorlador));
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.monthPicker1 = new AspeClient.SdileneCtrls.TextBoxs.MonthPicker();
            this.chkTiskFaktur = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chkOPD = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chkVse = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.monthPicker1);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(8, 8);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.InternetExplorer;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Tag = "X";
            // 
            // monthPicker1
            // 
            resources.ApplyResources(this.monthPicker1, "monthPicker1");
            this.monthPicker1.Name = "monthPicker1";
            this.monthPicker1.Value = new System.DateTime(2014, 9, 17, 14, 49, 36, 890);
            // 
            // chkTiskFaktur
            // 
            resources.ApplyResources(this.chkTiskFaktur, "chkTiskFaktur");
            this.chkTiskFaktur.Name = "chkTiskFaktur";
            // 
            // chkOPD
            // 
            resources.ApplyResources(this.chkOPD, "chkOPD");
            this.chkOPD.Checked = true;
            this.chkOPD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOPD.Name = "chkOPD";
            // 
            // chkVse
            // 
            resources.ApplyResources(this.chkVse, "chkVse");
            this.chkVse.Name = "chkVse";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucKontrolaFATorlador
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkVse);
            this.Controls.Add(this.chkOPD);
            this.Controls.Add(this.chkTiskFaktur);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cislo_sestavy);
            this.Name = "ucKontrolaFATorlador";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
		
		
		#region Interface
        public System.Data.DataTable DejParametry()
		{
			return NaplnTabulku();
		}

        private DataTable NaplnTabulku()
        {
            DataTable tbl = new DataTable("Parametry");

            // Year and month travel as strings rather than numbers, so whatever reads this table
            // must parse them.
            tbl.Columns.Add("Rok", typeof(string));
            tbl.Columns.Add("Mesic", typeof(string));
            tbl.Columns.Add("TiskFaktur", typeof(bool));
            tbl.Columns.Add("OPD", typeof(bool));
            tbl.Columns.Add("vse", typeof(bool));

            DataRow row = tbl.NewRow();

            // Year is always four digits here, so PadLeft(2) never pads; the month is not padded,
            // e.g. September gives "9".
            row["Rok"] = monthPicker1.Value.Year.ToString().PadLeft(2, '0');
            row["Mesic"] = monthPicker1.Value.Month.ToString();
            // The check box values are stored as bool, matching the column types declared above.
            row["TiskFaktur"] = chkTiskFaktur.Checked;
            row["OPD"] = chkOPD.Checked;
            row["vse"] = chkVse.Checked;
            
            tbl.Rows.Add(row);
            
            return tbl;
        }

        /// <summary>
        /// Never changed in the shown code, so PovolTisk always allows printing.
        /// </summary>
        bool PovoleniTisku = true;

        public bool PovolTisk()
        {
            return PovoleniTisku;
        }

        public string TextChyby
        {
            get { return "strSouborPrazdny"; }
        }
	    #endregion        
	}
}
