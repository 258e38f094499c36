/*
 * Shows a report of type VYVOJ_NAKLADU in a Crystal Reports viewer. Its inputs are a cutoff date
 * picked from a combo box, the codes returned by the embedded ucStromNC control and an
 * accumulation checkbox. Init stores the object codes, initialises the tree control and fills the
 * combo from the "do" column of the first table of GlobalObj.dsControlling. ZobrazData runs from a
 * direct call or from the show button and passes a one-row parameter table to a print object that
 * renders into the viewer. ClearData empties the combo and the tree, while UlozPozici and
 * NastavPosledniZnamouPozici save and restore the tree state and the chosen date.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static AspeClient.SdileneCtrls.PrintForm;
using AspeServer.Interface;
using CrystalDecisions.Shared;

namespace AspeClient.modulVyrobniPlan.Controlling 
{
	public class ucVyvojNakladu : UserControl
	{
		private ISestavy tocVyvojNakladu;
		private AspeServer.Interface.TISK_TYP_SESTAVY sestava = AspeServer.Interface.TISK_TYP_SESTAVY.VYVOJ_NAKLADU;
		private ArrayList kodyObj;
		/// <summary>
		/// Date saved by UlozPozici; while it is MinValue it matches no combo item, so restoring
		/// changes nothing.
		/// </summary>
		private DateTime dtKDatu = DateTime.MinValue;
		private AspeServer.Interface.IPrvek prvek;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer splitVyvojNakladu;
		private ucStromNC ucStromNC1;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.CheckBox cbKumulace;
		private System.Windows.Forms.ComboBox cbKDatu;
		private System.Windows.Forms.Label lblKDatu;
		private System.Windows.Forms.Button btnShow;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crvVyvojNakladu;

		/// <summary>
		/// Print settings built once at construction from the constructing thread's culture name
		/// and shared by every render.
		/// </summary>
		private PARAMETRY NastTisku = new PARAMETRY(SmerTisku.Naborova, 1, false, System.Threading.Thread.CurrentThread.CurrentCulture.Name);

		public ucVyvojNakladu()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
        /// <summary>
        /// The tree is initialised before the combo is filled; both read shared global state.
        /// </summary>
        public void Init(ArrayList kodyObjektu)
        {
            kodyObj = kodyObjektu;

            ucStromNC1.Init();
            naplnObdobi();
        }
        public void ZobrazData(ArrayList kodyObjektu, IPrvek prv)
        {
            kodyObj = kodyObjektu;
            prvek = prv;

            // The viewer is cleared before the early return, so with no date selected it stays
            // empty instead of showing the previous report.
            crvVyvojNakladu.ReportSource = null;
            // Without a selected period there is nothing to print.
            if (cbKDatu.SelectedIndex < 0)
                return;
            DataTable dt = vratParametryTisku();

            tocVyvojNakladu = TiskoveObjektyClient.VratTiskObjekt(sestava, "10.6", new object[] { prvek });
            tocVyvojNakladu.WriteXMLPath = null;
            // A copy of the parameter table is handed to the print object.
            tocVyvojNakladu.Tisk(NastTisku, dt.Copy(), crvVyvojNakladu);
        }
        /// <summary>
        /// After this SelectedIndex is -1, so ZobrazData shows nothing until Init refills the
        /// combo.
        /// </summary>
        public void ClearData()
        {
            cbKDatu.Items.Clear();
            ucStromNC1.ClearData();
        }

        public void UlozPozici()
        {
            ucStromNC1.UlozPozici();
            // Items are DateTime values. The date is stored only while one is selected.
            if (cbKDatu.SelectedItem is DateTime)
                dtKDatu = (DateTime)cbKDatu.SelectedItem;
        }
        public void NastavPosledniZnamouPozici()
        {
            ucStromNC1.NastavPosledniZnamouPozici();
            // Exact DateTime comparison works because items are stored as whole dates and the
            // saved value was taken from an item; with no match the current selection is kept.
            for (int i = 0; i < cbKDatu.Items.Count; i++)
            {
                if ((DateTime)cbKDatu.Items[i] == dtKDatu)
                {
                    cbKDatu.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Rows whose "do" value is not a DateTime (for example DBNull) are skipped, and the last
        /// added date is selected. Example: three rows with a null middle value give two items and
        /// index 1; if no row qualifies, Count - 1 is -1 and nothing is selected.
        /// </summary>
        private void naplnObdobi()
        {
            cbKDatu.Items.Clear();
            if (GlobalObj.dsControlling != null && GlobalObj.dsControlling.Tables.Count > 0 && GlobalObj.dsControlling.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in GlobalObj.dsControlling.Tables[0].Rows)
                {
                    if (dr["do"] is DateTime)
                        cbKDatu.Items.Add(((DateTime)dr["do"]).Date);
                }
                cbKDatu.SelectedIndex = cbKDatu.Items.Count - 1;
            }
        }
        /// <summary>
        /// Builds the single-row parameter table; it needs a selected combo item, which ZobrazData
        /// checks before calling it.
        /// </summary>
        private DataTable vratParametryTisku()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("datum", typeof(DateTime)), new DataColumn("kumulace", typeof(bool)),
                new DataColumn("kodyPKV", typeof(object)), new DataColumn("kodyObj", typeof(object)), new DataColumn("data", typeof(object)) });
		
            ArrayList kod = ucStromNC1.VratVybranePKV();
            // A null code list is sent as an empty list so the report always receives a list.
            ArrayList kods = kodyObj != null ? kodyObj : new ArrayList();

            DataRow dr = dt.NewRow();
            dr["datum"] = (DateTime)cbKDatu.Items[cbKDatu.SelectedIndex];
            dr["kumulace"] = cbKumulace.Checked;
            dr["kodyPKV"] = kod;
            dr["kodyObj"] = kods;
            dr["data"] = GlobalObj.dsControlling;

            dt.Rows.Add(dr);

            return dt;
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            ZobrazData(kodyObj, prvek);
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVyvojNakladu));
            this.splitVyvojNakladu = new System.Windows.Forms.SplitContainer();
            this.ucStromNC1 = new AspeClient.modulVyrobniPlan.Controlling.ucStromNC();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.cbKumulace = new System.Windows.Forms.CheckBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.cbKDatu = new System.Windows.Forms.ComboBox();
            this.lblKDatu = new System.Windows.Forms.Label();
            this.crvVyvojNakladu = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.splitVyvojNakladu.Panel1.SuspendLayout();
            this.splitVyvojNakladu.Panel2.SuspendLayout();
            this.splitVyvojNakladu.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitVyvojNakladu
            // 
            resources.ApplyResources(this.splitVyvojNakladu, "splitVyvojNakladu");
            this.splitVyvojNakladu.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitVyvojNakladu.Name = "splitVyvojNakladu";
            // 
            // splitVyvojNakladu.Panel1
            // 
            this.splitVyvojNakladu.Panel1.Controls.Add(this.ucStromNC1);
            this.splitVyvojNakladu.Panel1.Controls.Add(this.panelBottom);
            this.splitVyvojNakladu.Panel1.Controls.Add(this.panelTop);
            // 
            // splitVyvojNakladu.Panel2
            // 
            this.splitVyvojNakladu.Panel2.Controls.Add(this.crvVyvojNakladu);
            // 
            // ucStromNC1
            // 
            resources.ApplyResources(this.ucStromNC1, "ucStromNC1");
            this.ucStromNC1.Name = "ucStromNC1";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cbKumulace);
            this.panelBottom.Controls.Add(this.btnShow);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // cbKumulace
            // 
            resources.ApplyResources(this.cbKumulace, "cbKumulace");
            this.cbKumulace.Name = "cbKumulace";
            this.cbKumulace.UseVisualStyleBackColor = true;
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.cbKDatu);
            this.panelTop.Controls.Add(this.lblKDatu);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // cbKDatu
            // 
            this.cbKDatu.FormattingEnabled = true;
            resources.ApplyResources(this.cbKDatu, "cbKDatu");
            this.cbKDatu.Name = "cbKDatu";
            // 
            // lblKDatu
            // 
            resources.ApplyResources(this.lblKDatu, "lblKDatu");
            this.lblKDatu.Name = "lblKDatu";
            // 
            // crvVyvojNakladu
            // 
            this.crvVyvojNakladu.ActiveViewIndex = -1;
            this.crvVyvojNakladu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crvVyvojNakladu.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.crvVyvojNakladu, "crvVyvojNakladu");
            this.crvVyvojNakladu.Name = "crvVyvojNakladu";
            this.crvVyvojNakladu.SelectionFormula = "";
            this.crvVyvojNakladu.ViewTimeSelectionFormula = "";
            // 
            // ucVyvojNakladu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitVyvojNakladu);
            this.Name = "ucVyvojNakladu";
            this.splitVyvojNakladu.Panel1.ResumeLayout(false);
            this.splitVyvojNakladu.Panel2.ResumeLayout(false);
            this.splitVyvojNakladu.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
