/*
 * Connects the CR_phare_dph report to Crystal Reports' caching report source. The cache reads
 * constant cacheability, logon-sharing and timeout values, and calls CreateReport every time it
 * needs a new document. Only the component's Site is handed to the created report.
 */
namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    using System;

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_phare_dph : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCR_phare_dph()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // The setters have empty bodies, so assigned values are lost and reads keep returning
            // true, false and the library default timeout.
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
            // A fresh CR_phare_dph is built on each call and given this component's Site, which is
            // null while the component is unsited.
            return new CR_phare_dph() { Site = Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Returning null supplies no customised key, regardless of the request.
            return null;
        }
    }
}
