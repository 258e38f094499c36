/*
 * Lets Crystal Reports' caching report source create and cache the CR_phare report. The cache
 * reads fixed answers for cacheability, logon sharing and timeout, then calls CreateReport for
 * each new document it needs. The only state carried over is the component's Site.
 */
namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    using System;

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_phare : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCR_phare()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // The empty setters drop assigned values, so reads always return true, false and the
            // library's default timeout.
            set { }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new CR_phare is created on every call and given this component's Site, which is
            // null if the component has not been sited.
            return new CR_phare() { Site = Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Returning null gives no request-specific key, whatever the request contains.
            return null;
        }
    }
}
