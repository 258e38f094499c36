/*
 * Shows a report of type VYVOJ_MARZE in an embedded Crystal Reports viewer for a from/to date
 * range chosen in two date pickers. Init stores the object codes and limits both pickers to the
 * start and end dates of GlobalObj.selectedObjekt, setting them to that full span. ZobrazData runs
 * either from a direct call or from the show button. It builds a one-row parameter table and hands
 * it to a print object that renders into the viewer. The two ValueChanged handlers keep the from
 * date at least one day before the to date, and UlozPozici and NastavPosledniZnamouPozici save and
 * restore the chosen range.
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
	public class ucVyvojMarze : UserControl
	{
		/// <summary>
		/// Print object from the most recent ZobrazData call; each call replaces it.
		/// </summary>
		private ISestavy tocVyvojMarze;
		private AspeServer.Interface.TISK_TYP_SESTAVY sestava = AspeServer.Interface.TISK_TYP_SESTAVY.VYVOJ_MARZE;
		/// <summary>
		/// Object codes from Init or ZobrazData; a null list is sent to the report as an empty one.
		/// </summary>
		private ArrayList kodyObj;
		private AspeServer.Interface.IPrvek prvek;
		/// <summary>
		/// Range saved by UlozPozici; both stay at MinValue until the first save.
		/// </summary>
		private DateTime dtOd = DateTime.MinValue;
		private DateTime dtDo = DateTime.MinValue;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label lblDo;
		private System.Windows.Forms.Label lblOd;
		private System.Windows.Forms.Button btnShow;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crvVyvojMarze;
		private System.Windows.Forms.DateTimePicker dtpDo;
		private System.Windows.Forms.DateTimePicker dtpOd;

		/// <summary>
		/// Print settings built once at construction, using the culture name of the constructing
		/// thread, and reused for every render.
		/// </summary>
		private PARAMETRY NastTisku = new PARAMETRY(SmerTisku.Naborova, 1, false, System.Threading.Thread.CurrentThread.CurrentCulture.Name);

		public ucVyvojMarze()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
        /// <summary>
        /// Reads GlobalObj.selectedObjekt through nastavObdobi, so a selected object must exist
        /// before this is called.
        /// </summary>
        public void Init(ArrayList kodyObjektu)
        {
            kodyObj = kodyObjektu;

            // true also moves both pickers to the object's full start-to-end span.
            nastavObdobi(true);
        }
        public void ZobrazData(ArrayList kodyObjektu, IPrvek prv)
        {
            // Re-applies the bounds of the currently selected object but leaves the user's chosen
            // dates as they are.
            nastavObdobi(false);

            kodyObj = kodyObjektu;
            prvek = prv;

            crvVyvojMarze.ReportSource = null;
            DataTable dt = vratParametryTisku();

            tocVyvojMarze = TiskoveObjektyClient.VratTiskObjekt(sestava, "10.7", new object[] { prvek });
            tocVyvojMarze.WriteXMLPath = null;
            // A copy of the table is passed, so the print object does not hold the table built
            // here.
            tocVyvojMarze.Tisk(NastTisku, dt.Copy(), crvVyvojMarze);
        }

        public void UlozPozici()
        {
            dtOd = dtpOd.Value;
            dtDo = dtpDo.Value;
        }
        public void NastavPosledniZnamouPozici()
        {
            dtpOd.Value = dtOd;
            dtpDo.Value = dtDo;
        }
        
        /// <summary>
        /// Builds a single-row table of report parameters: the object's start and end, the chosen
        /// range (all truncated to dates), the object codes and the shared controlling DataSet.
        /// </summary>
        private DataTable vratParametryTisku()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("zahajeni", typeof(DateTime)), new DataColumn("dokonceni", typeof(DateTime)),
                new DataColumn("datumOd", typeof(DateTime)), new DataColumn("datumDo", typeof(DateTime)), new DataColumn("kodyObj", typeof(object)),
                new DataColumn("data", typeof(object)) });
		
            ArrayList kods = kodyObj != null ? kodyObj : new ArrayList();

            DataRow dr = dt.NewRow();            
            dr["zahajeni"] = GlobalObj.selectedObjekt.zahajeni.Date;
            dr["dokonceni"] = GlobalObj.selectedObjekt.dokonceni.Date;
            dr["datumOd"] = dtpOd.Value.Date;
            dr["datumDo"] = dtpDo.Value.Date;
            dr["kodyObj"] = kods;
            dr["data"] = GlobalObj.dsControlling;

            dt.Rows.Add(dr);

            return dt;
        }
        private void nastavObdobi(bool setValue)
        {
            // Both maxima are widened first because DateTimePicker rejects a MinDate above the
            // current MaxDate; without this, switching to an object that starts after the previous
            // one ended would throw.
            dtpOd.MaxDate = DateTimePicker.MaximumDateTime;
            dtpDo.MaxDate = DateTimePicker.MaximumDateTime;
            // Example: start 1 Jan, end 31 Mar gives From 1 Jan to 30 Mar and To 2 Jan to 31 Mar,
            // so a one-day gap always fits.
            dtpOd.MinDate = GlobalObj.selectedObjekt.zahajeni.Date;
            dtpOd.MaxDate = GlobalObj.selectedObjekt.dokonceni.Date.AddDays(-1);
            dtpDo.MinDate = GlobalObj.selectedObjekt.zahajeni.Date.AddDays(1);
            dtpDo.MaxDate = GlobalObj.selectedObjekt.dokonceni.Date;

            if (setValue)
            {
                dtpOd.Value = GlobalObj.selectedObjekt.zahajeni.Date;
                dtpDo.Value = GlobalObj.selectedObjekt.dokonceni.Date;
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            ZobrazData(kodyObj, prvek);
        }

        /// <summary>
        /// Example: From set to 10 Mar while To is 5 Mar moves To to 11 Mar. The handler is
        /// detached so that write does not re-enter dtpDo_ValueChanged, and finally re-attaches it
        /// even if the assignment throws.
        /// </summary>
        private void dtpOd_ValueChanged(object sender, EventArgs e)
        {
            if (dtpOd.Value >= dtpDo.Value)
            {
                dtpDo.ValueChanged -= new EventHandler(dtpDo_ValueChanged);
                try
                {
                    dtpDo.Value = dtpOd.Value.AddDays(1);
                }
                finally
                {
                    dtpDo.ValueChanged += new EventHandler(dtpDo_ValueChanged);
                }
            }
        }

        /// <summary>
        /// Mirror of dtpOd_ValueChanged: To set to 5 Mar while From is 10 Mar moves From to 4 Mar,
        /// with the other handler detached during the write.
        /// </summary>
        private void dtpDo_ValueChanged(object sender, EventArgs e)
        {
            if (dtpDo.Value <= dtpOd.Value)
            {
                dtpOd.ValueChanged -= new EventHandler(dtpOd_ValueChanged);
                try
                {
                    dtpOd.Value = dtpDo.Value.AddDays(-1);
                }
                finally
                {
                    dtpOd.ValueChanged += new EventHandler(dtpOd_ValueChanged);
                }
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVyvojMarze));
            this.panelTop = new System.Windows.Forms.Panel();
            this.dtpDo = new System.Windows.Forms.DateTimePicker();
            this.dtpOd = new System.Windows.Forms.DateTimePicker();
            this.btnShow = new System.Windows.Forms.Button();
            this.lblDo = new System.Windows.Forms.Label();
            this.lblOd = new System.Windows.Forms.Label();
            this.crvVyvojMarze = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.dtpDo);
            this.panelTop.Controls.Add(this.dtpOd);
            this.panelTop.Controls.Add(this.btnShow);
            this.panelTop.Controls.Add(this.lblDo);
            this.panelTop.Controls.Add(this.lblOd);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // dtpDo
            // 
            this.dtpDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpDo, "dtpDo");
            this.dtpDo.Name = "dtpDo";
            this.dtpDo.ValueChanged += new System.EventHandler(this.dtpDo_ValueChanged);
            // 
            // dtpOd
            // 
            this.dtpOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpOd, "dtpOd");
            this.dtpOd.Name = "dtpOd";
            this.dtpOd.ValueChanged += new System.EventHandler(this.dtpOd_ValueChanged);
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // lblDo
            // 
            resources.ApplyResources(this.lblDo, "lblDo");
            this.lblDo.Name = "lblDo";
            // 
            // lblOd
            // 
            resources.ApplyResources(this.lblOd, "lblOd");
            this.lblOd.Name = "lblOd";
            // 
            // crvVyvojMarze
            // 
            this.crvVyvojMarze.ActiveViewIndex = -1;
            this.crvVyvojMarze.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crvVyvojMarze.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.crvVyvojMarze, "crvVyvojMarze");
            this.crvVyvojMarze.Name = "crvVyvojMarze";
            this.crvVyvojMarze.SelectionFormula = "";
            this.crvVyvojMarze.ViewTimeSelectionFormula = "";
            // 
            // ucVyvojMarze
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.crvVyvojMarze);
            this.Controls.Add(this.panelTop);
            this.Name = "ucVyvojMarze";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
