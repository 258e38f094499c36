/*
 * Wraps the CR_KontrolaFaTORLADOR report so Crystal Reports' caching report source can build and
 * cache it. The cache reads the fixed IsCacheable, ShareDBLogonInfo and CacheTimeOut values and
 * calls CreateReport whenever it needs a fresh document. The only state passed along is the
 * component's Site.
 */
namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    using System;

    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_KontrolaFaTORLADOR : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCR_KontrolaFaTORLADOR()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // The setters discard any value, so these settings stay at true, false and the library
            // default timeout whatever a caller assigns.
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
            // Each call builds a new report and copies this component's Site onto it; that Site is
            // null when the component is not sited.
            return new CR_KontrolaFaTORLADOR() { Site = Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Null supplies no customised key, whatever the request holds.
            return null;
        }
    }
}
