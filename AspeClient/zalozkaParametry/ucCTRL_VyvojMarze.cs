/*
 * Builds a report's parameter panel with a from-to date pair bounded by the selected element's
 * start and finish. On load it climbs to the containing project, loads its controlling data and
 * reads the element's zahajeni and dokonceni. It then sets the pickers' values and limits, or
 * disables the panel when any of this is missing. Two value handlers keep the end at least one day
 * after the start, each detaching the other while it corrects. DejParametry returns the limits,
 * the chosen dates, the leaf stage codes and the data set in one row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry
{
    public class ucCTRL_VyvojMarze : UserControl, IParametrySestavy
    {

        private IPrvek prvek;
        /// <summary>
        /// Loaded in Load and passed whole as the data column; PovolTisk needs at least two tables
        /// in it.
        /// </summary>
        private DataSet dsControlling;
        private DoubleCalendarPanel doubleCalendarPanel1;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        private System.Windows.Forms.Label cislo_sestavy;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Handlers are attached after InitializeComponent because the pickers exist only from then
        /// on; both constructors do the same.
        /// </summary>
        public ucCTRL_VyvojMarze()
        {
            InitializeComponent();
            doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dtpOd_ValueChanged);
            doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dtpDo_ValueChanged);
        }

        public ucCTRL_VyvojMarze(IPrvek prv)
		{
			InitializeComponent();
            doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dtpOd_ValueChanged);
            doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dtpDo_ValueChanged);

			prvek = prv;
		}

        public Control GetOptionalTab()
        {
            return null;
        }


        public IPrvek VratPrvek
		{
			get { return prvek; }
		}

        #region Component Designer generated code


        protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCTRL_VyvojMarze));
            this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.aspePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // doubleCalendarPanel1
            // 
            resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
            this.doubleCalendarPanel1.JenMesice = false;
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.doubleCalendarPanel1.ShowText = true;
            // 
            // aspePanel1
            // 
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.doubleCalendarPanel1);
            this.aspePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(16, 16);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucCTRL_VyvojMarze
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.aspePanel1);
            this.Name = "ucCTRL_VyvojMarze";
            this.Load += new System.EventHandler(this.ucCTRL_VyvojMarze_Load);
            this.aspePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void ucCTRL_VyvojMarze_Load(object sender, EventArgs e)
		{
            ImodulControling modulControlling = SdileneObjekty.ModulASPESpravce.VratModulControling();
            // The try/finally releases the controlling module even when a lookup or cast below
            // throws.
            try
            {
            //najdu prvek projektu
            IPrvek projekt = prvek;
            while (projekt.TypPrvku != TYP_UZLU.tuProjekt) projekt = projekt.Parent;
            // The loop stops at the first element of project type, which may be the given element
            // itself; that element's KodVety selects the data.
            dsControlling = modulControlling.VratDataProControlling(((IRstrom)(projekt as IVarianta)).KodVety);
            // vytahnu si datumy zacatku a ukonceni z vybraneho prvku
            DataSet dataVlastnosti = prvek.VratVlastnosti(new String[] { "zahajeni", "dokonceni" });
            // All of these must hold. A null start or finish alone disables the panel even when
            // controlling data exist.
            if (dsControlling != null && dsControlling.Tables.Count > 1 && dataVlastnosti != null && dataVlastnosti.Tables.Count > 0
                && dataVlastnosti.Tables[0].Rows.Count > 0 && !dataVlastnosti.Tables[0].Rows[0].IsNull("zahajeni") && !dataVlastnosti.Tables[0].Rows[0].IsNull("dokonceni"))
			{
				DateTime di = (DateTime)dataVlastnosti.Tables[0].Rows[0]["zahajeni"];
				DateTime dk = (DateTime)dataVlastnosti.Tables[0].Rows[0]["dokonceni"];
				// For example, a start of 5.3. 08:00 with a finish of 5.3. 16:00 gives a finish of
				// 6.3. 08:00.
				if (dk < di.AddDays(1)) dk = di.AddDays(1);
				// Values are set before the limits. Setting the start may fire dtpOd_ValueChanged,
				// which can move the end before it is set to dk.
				doubleCalendarPanel1.dateTimeOd.Value = di;
				doubleCalendarPanel1.dateTimeDo.Value = dk;
				//povolim rozmezi dat
				doubleCalendarPanel1.dateTimeOd.MinDate = di; 
				// Start may go up to one day before finish, and end from one day after start, so
				// the range is never empty. E.g. start 1.3. and finish 31.3. give Od 1.3.–30.3.
				// and Do 2.3.–31.3. A finish less than a day after the start is taken as one day
				// after it, so MaxDate never falls below MinDate.
				doubleCalendarPanel1.dateTimeOd.MaxDate = dk.AddDays(-1); 
				doubleCalendarPanel1.dateTimeDo.MinDate = di.AddDays(1); 
				doubleCalendarPanel1.dateTimeDo.MaxDate =dk;   
			}
			else
			{
				// Without data no range can be chosen; PovolTisk refuses printing when the controlling data are missing.
				doubleCalendarPanel1.Enabled=false;
			}
            }
            finally
            {
			SdileneObjekty.ModulASPESpravce.UvolniModulControlling();
            }
		}

		/// <summary>
		/// If the start reaches or passes the end, the end is set to one day after it; for example,
		/// a start of 10.3. with an end of 9.3. gives an end of 11.3. The end handler is detached
		/// so it does not move the start in turn.
		/// </summary>
		private void dtpOd_ValueChanged(object sender, EventArgs e)
		{
			if ((DateTime)doubleCalendarPanel1.dateTimeOd.Value >= (DateTime)doubleCalendarPanel1.dateTimeDo.Value)
			{
				doubleCalendarPanel1.dateTimeDo.ValueChanged -= new EventHandler(dtpDo_ValueChanged);
				try
				{
					doubleCalendarPanel1.dateTimeDo.Value = ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).AddDays(1);
				}
				finally
				{
					doubleCalendarPanel1.dateTimeDo.ValueChanged += new EventHandler(dtpDo_ValueChanged);
				}
			}
		}

		/// <summary>
		/// Mirror of dtpOd_ValueChanged: an end on or before the start pulls the start to one day
		/// before it. For example, an end of 8.3. with a start of 12.3. gives a start of 7.3.
		/// </summary>
		private void dtpDo_ValueChanged(object sender, EventArgs e)
		{
			if ((DateTime)doubleCalendarPanel1.dateTimeDo.Value <= (DateTime)doubleCalendarPanel1.dateTimeOd.Value)
			{
				doubleCalendarPanel1.dateTimeOd.ValueChanged -= new EventHandler(dtpOd_ValueChanged);
				try
				{
					doubleCalendarPanel1.dateTimeOd.Value = ((DateTime)doubleCalendarPanel1.dateTimeDo.Value).AddDays(-1);
				}
				finally
				{
					doubleCalendarPanel1.dateTimeOd.ValueChanged += new EventHandler(dtpOd_ValueChanged);
				}
			}
		}
		#region Metody interface IParametrySestavy
		/// <summary>
		/// zahajeni and dokonceni come from the pickers' limits, which Load set from the element's
		/// dates after the one-day adjustment.
		/// </summary>
		public DataTable DejParametry()
		{
			DataTable table = new DataTable("Parametry");

			table.Columns.Add("zahajeni", typeof(DateTime));
			table.Columns.Add("dokonceni", typeof(DateTime));
			table.Columns.Add("datumOd", typeof(DateTime));
			table.Columns.Add("datumDo", typeof(DateTime));
			table.Columns.Add("kodyObj", typeof(object));
			table.Columns.Add("data", typeof(object));
			
			System.Collections.ArrayList obj = new System.Collections.ArrayList();
			// Lists only leaf stages: a descendant stage is added by its k_vety when no row has it
			// as k_predch. Other element types send an empty list.
			if (prvek.TypPrvku == TYP_UZLU.tuEtapa)
			{
				DataSet datasetN = (prvek as IEtapa).VratVsechnyNaslednikyTypu(TYP_UZLU.tuEtapa);				
				if (datasetN != null && datasetN.Tables.Count > 0)
				{
					foreach(DataRow rowN in datasetN.Tables[0].Rows)
					{
						if (datasetN.Tables[0].Select(string.Format("k_predch = {0}", (int)rowN["kod"])).Length == 0) obj.Add((int)rowN["k_vety"]);
					}
				}
			}

			DataRow row = table.NewRow();
			row["zahajeni"] = doubleCalendarPanel1.dateTimeOd.MinDate;
			row["dokonceni"] = doubleCalendarPanel1.dateTimeDo.MaxDate;
			// .Date drops the time part of the chosen dates; the limits are written as the pickers
			// hold them.
			row["datumOd"] = ((DateTime)(doubleCalendarPanel1.dateTimeOd.Value)).Date;
			row["datumDo"] = ((DateTime)(doubleCalendarPanel1.dateTimeDo.Value)).Date;
			row["zahajeni"] = doubleCalendarPanel1.dateTimeOd.MinDate;
			row["dokonceni"] = doubleCalendarPanel1.dateTimeDo.MaxDate;
			row["datumOd"] = ((DateTime)(doubleCalendarPanel1.dateTimeOd.Value)).Date;
			row["datumDo"] = ((DateTime)(doubleCalendarPanel1.dateTimeDo.Value)).Date;
			row["kodyObj"] = obj;
			row["data"] = dsControlling;
			table.Rows.Add(row);

			return table;
		}

		/// <summary>
		/// Only the data set is checked, not the dates.
		/// </summary>
		public bool PovolTisk()
		{
			return dsControlling!=null && dsControlling.Tables.Count>1;
		}

		public string TextChyby
		{
			get {return "strNejsouParametry";}
		}
		#endregion
	}
}
