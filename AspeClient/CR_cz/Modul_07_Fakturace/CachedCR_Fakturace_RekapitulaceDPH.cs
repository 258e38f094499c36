namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Summary description for CachedCR_Fakturace_RekapitulaceDPH.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_Fakturace_RekapitulaceDPH : Component, ICachedReport
    {
        // Constructor
        public CachedCR_Fakturace_RekapitulaceDPH()
        {
        }

        #region ICachedReport implementation
        /// <summary>
        /// A flag used by clients to determine whether or not a report has actually 
        /// been cached. This allows clients to discard a cached report instance (e.g. 
        /// ReportClass) even after it has been returned by CachedReport if for some 
        /// reason the desired caching never occurred.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Constant true, so the VAT summary report is always reported as cached and
                // clients have no path to mark it otherwise through this property.
                return true;
            }
            // Writes are swallowed; the property accepts a value only so designers and callers can
            // set it without error.
            set
            {
            }
        }

        /// <summary>
        /// An advisory used by the caching framework to determine whether or not
        /// database login information should be shared with/from other instances
        /// of the report.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false, keeping database logon details of the VAT summary separate from
                // other instances; each instance needs its own logon.
                return false;
            }
            // Ignored on purpose of the getter: a true assigned here is never read back or used.
            set
            {
            }
        }

        /// <summary>
        /// An advisory used by the caching framework to determine how often refreshes
        /// should be scheduled for the specified report.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Refresh advice comes from the shared default constant, so this report's schedule
                // follows any change made to that value.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            // Assigned timeouts are discarded; only the constant is ever returned.
            set
            {
            }
        }

        /// <summary>
        /// A method called by the caching framework to refresh the specified report
        /// from its original source.
        /// </summary>
        public virtual ReportDocument CreateReport() => new CR_Fakturace_RekapitulaceDPH() { Site = this.Site };

        /// <summary>
        /// The optional GetCustomizedCacheKey method enables you to customize the 
        /// key used to identify the cached instance of the report.
        /// 
        /// <p>Specifically, the method will be called as part of servicing a Page 
        /// or WinForm request for a report. The method will receive a RequestContext instance, 
        /// which you can then examine to customize the returned report cache key. 
        /// At runtime, the ReportSource instance will check to see whether 
        /// the method exists, and if it does not the key will remain unchanged.</p>
        ///
        /// <p><b>Note</b>: If you do provide such a method, you should make sure to 
        /// augment the default value (the value provided by the reportSourceKey 
        /// parameter of the CachedReport attribute for this class) with as much 
        /// or as little of the RequestContext as your needs require. You should NOT simply 
        /// discard the default caching key, since doing so would target the same key 
        /// for all instances of this report regardless of location, which is unlikely 
        /// to be your intention.</p>
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) => null;

        #endregion
    }
}
