namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Summary description for CachedCR_Fakturace_2013.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_Fakturace_2013 : Component, ICachedReport
    {
        // Constructor
        public CachedCR_Fakturace_2013()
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
            // The getter always returns true, so the framework treats every instance as cached;
            // the empty setter discards any assigned value, including false from the designer or a
            // client.
            get => true;
            // Kept only so the property stays settable for the designer; nothing stored here
            // survives, and reading it back still yields true.
            set { }
        }

        /// <summary>
        /// An advisory used by the caching framework to determine whether or not
        /// database login information should be shared with/from other instances
        /// of the report.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Always false, so logon details set on this report are not copied to or from other
            // cached instances; each instance must be logged on separately.
            get => false;
            // Assignments are ignored; setting true has no effect on sharing.
            set { }
        }

        /// <summary>
        /// An advisory used by the caching framework to determine how often refreshes
        /// should be scheduled for the specified report.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Refresh interval comes from the shared constant, so changing it there changes every
            // report using it; a per-report value needs a different getter.
            get => CachedReportConstants.DEFAULT_TIMEOUT;
            // Ignored setter; a timeout assigned by a client is dropped and the getter keeps
            // returning the constant.
            set { }
        }

        /// <summary>
        /// A method called by the caching framework to refresh the specified report
        /// from its original source.
        /// </summary>
        public virtual ReportDocument CreateReport() => new CR_Fakturace_2013() { Site = this.Site };

        /// <summary>
        /// The optional <code>GetCustomizedCacheKey</code> method enables you to 
        /// customize the key used to identify the cached instance of the report.
        /// 
        /// <p>Specifically, the method will be called as part of
        /// servicing a Page or WinForm request for a report. The method will receive a
        /// <code>RequestContext</code> instance, which you can then examine to customize 
        /// the returned report cache key. At runtime, the ReportSource instance will check 
        /// to see whether the method exists, and if it does not the key will remain unchanged.</p>
        ///
        /// <p><b>Note</b>: If you do provide such a method, you should make sure to augment 
        /// the default value (the value provided by the <code>reportSourceKey</code> parameter 
        /// of the <code>CachedReport</code> attribute for this class) with as much or as little 
        /// of the RequestContext as your needs require. You should NOT simply discard the default 
        /// caching key, since doing so would target the same key for all instances of this
        /// report regardless of location, which is unlikely to be your intention.<p>
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) => null;

        #endregion ICachedReport implementation
    }
}
