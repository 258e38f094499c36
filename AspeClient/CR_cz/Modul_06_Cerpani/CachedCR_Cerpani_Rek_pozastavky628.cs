/*
 * Gives caching access to the CR_Cerpani_Rek_pozastavky628 report via ICachedReport. It reports
 * the report as cacheable, with the default timeout and no shared logon, and creates a fresh
 * report document whenever asked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace AspeClient.CR_cz.Modul_06_Cerpani {
	#region  Class CachedCR_Cerpani_Rek_pozastavky628 

	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCR_Cerpani_Rek_pozastavky628 : System.ComponentModel.Component, ICachedReport {

		public CachedCR_Cerpani_Rek_pozastavky628() {
		}

		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get {
				return (true);
			}
			set {
			}
		}


		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
		   }
			set
			{
            }
        }
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
		   }
			set
			{
            }
        }

		/// <summary>
		/// The new report takes this component's Site, so it shares the container the provider is
		/// sited in; with no site, null is passed on.
		/// </summary>
		public virtual ReportDocument CreateReport() {		
			return new CR_Cerpani_Rek_pozastavky628 { Site = this.Site } ;
		}


		/// <summary>
		/// The request is ignored and the key is null in every case.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request) {
			string key = null;
			return key;
		}
	}
	#endregion
}
