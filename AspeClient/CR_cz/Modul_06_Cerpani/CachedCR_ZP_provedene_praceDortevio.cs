namespace AspeClient.CR_cz.Modul_06_Cerpani {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.ReportSource;
	using CrystalDecisions.Shared;
	/// <summary>
	/// Represents a report that can be placed in the cache. 
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCR_ZP_provedene_praceDortevio : Component, ICachedReport 
	{
		public CachedCR_ZP_provedene_praceDortevio()
		{
		}

		#region ICachedReport Members

		/// <summary>
		/// Determines whether a report should be cached to disk.
		/// </summary>
		[BrowsableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			// The setter is empty, so assigned values are discarded and the getter always reports
			// the report as cacheable.
			set
			{
			}			
		}

        /// <summary>
        /// Controls whether database login information should be shared between the models contained in the report for the current user.
        /// </summary>
        [BrowsableAttribute(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            // Assignments are ignored; logon sharing stays off regardless of what callers set.
            set
            {
            }
        }
        
		/// <summary>
		/// Gets and sets the time-out value. Any cached report that has lived for
		/// a time period greater than the time-out value is eligible to be refreshed.
		/// </summary>
		[BrowsableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut 
		{ 
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			// Assignments are ignored; the timeout is always the shared default constant.
			set
			{
			}	
		}

		/// <summary>
		/// Creates a new report that can be cached to disk
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			// Each call builds a fresh report instance and passes on this component's Site, so the
			// new document shares the same design-time container.
			return new CR_cz.Modul_06_Cerpani.CR_ZP_provedene_praceDortevio(){Site = this.Site};
		}

		/// <summary>
		/// Generates a customized key that ensures uniqueness of cache entry.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Returning null means no custom key is supplied, so entries for this report are keyed
			// without any per-request value from the request context.
			return null;
		}

		#endregion
	}
}
