/*
 * Supplies Crystal Reports caching with CR_Fakturace_TORTENIX documents and a fixed set of cache
 * settings through ICachedReport. The cache reads IsCacheable, CacheTimeOut and ShareDBLogonInfo,
 * calls GetCustomizedCacheKey with the current RequestContext, and uses CreateReport to build each
 * new document. Nothing is stored apart from the Site inherited from Component.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace AspeClient.CR_cz.Modul_07_Fakturace
{

    /// <summary>
    /// Wraps CR_Fakturace_TORTENIX for caching; values below cannot be changed through their setters.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_Fakturace_TORTENIX : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_Fakturace_TORTENIX()
        {
        }

        /// <summary>
        /// Because serialization is Hidden and Browsable is false, the designer neither writes this
        /// property into generated code nor shows it in the property grid.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility
            (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
            (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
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

        [System.ComponentModel.DesignerSerializationVisibility
            (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout comes from the shared CachedReportConstants value, not from a figure
                // set for this report alone.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns a fresh CR_Fakturace_TORTENIX that carries over this component's Site.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            return new CR_Fakturace_TORTENIX() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request argument is never read, and null is returned for every request.
            return null;
        }
    }
}
