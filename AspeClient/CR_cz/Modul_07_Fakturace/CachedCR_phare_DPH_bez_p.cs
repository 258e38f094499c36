/*
 * Exposes the CR_phare_DPH_bez_p report to Crystal Reports' caching report source. The cache reads
 * constant answers for cacheability, logon sharing and timeout, and calls CreateReport each time
 * it needs a fresh document. The component's Site is the only state handed on.
 */
namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    using System;

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_phare_DPH_bez_p : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCR_phare_DPH_bez_p()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // Assignments are ignored, so these three settings stay at true, false and the library
            // default timeout no matter what is written.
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
            // Every call returns a separate new report carrying this component's Site, which may
            // be null when nothing has sited the component.
            return new CR_phare_DPH_bez_p() { Site = Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Null means no customised key is supplied, for any request.
            return null;
        }
    }
}
