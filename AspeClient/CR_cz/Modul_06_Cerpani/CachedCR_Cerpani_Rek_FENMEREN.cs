/*
 * Exposes the CR_Cerpani_Rek_FENMEREN report to Crystal Reports caching through ICachedReport.
 * Three properties give fixed caching settings, GetCustomizedCacheKey supplies no request-specific
 * key, and CreateReport builds the report document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace AspeClient.CR_cz.Modul_06_Cerpani {
	#region  Class CachedCR_Cerpani_Rek_FENMEREN 

	/// <summary>
	/// Cache provider for the CR_Cerpani_Rek_FENMEREN report; every setting below is fixed and does not
	/// depend on any request.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCR_Cerpani_Rek_FENMEREN : System.ComponentModel.Component, ICachedReport {

		public CachedCR_Cerpani_Rek_FENMEREN() {
		}

		/// <summary>
		/// The attributes hide this property from the property grid and from designer-generated
		/// code; the empty setter drops any assigned value, so the getter stays true.
		/// </summary>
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
		/// Builds a new report on each call and hands it this component's Site.
		/// </summary>
		public virtual ReportDocument CreateReport() {		
			return new CR_Cerpani_Rek_FENMEREN { Site = this.Site } ;
		}


		/// <summary>
		/// The request is never read, so any request, even null, yields a null key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request) {
			string key = null;
			return key;
		}
	}
	#endregion
}
