/*
 * Makes the CR_phare_DPH_s_p report available to Crystal Reports' caching report source. The cache
 * queries fixed answers for cacheability, logon sharing and timeout, and calls CreateReport
 * whenever a fresh document is required. The component's Site is the only state copied into the
 * report.
 */
namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    using System;

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_phare_DPH_s_p : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCR_phare_DPH_s_p()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // Values written here are thrown away, so the settings read back as true, false and
            // the library default timeout in every case.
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
            // Each call makes a new report and passes on this component's Site, which is null if
            // the component was never sited.
            return new CR_phare_DPH_s_p() { Site = Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Null provides no customised cache key for any request.
            return null;
        }
    }
}
