/*
 * Implements ICachedReport so that Crystal Reports caching can produce
 * CR_Fakturace_Subdodavky_rekap_PoDOD documents on demand. The caching layer reads the three
 * constant settings, requests a key through GetCustomizedCacheKey, and calls CreateReport for each
 * new document it needs. Values assigned to the settings are discarded, which leaves the inherited
 * Site as the only state passed on.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    /// <summary>
    /// ToolboxBitmap finds the embedded resource report.bmp in the assembly that defines
    /// ExportOptions and uses it as the component's toolbox icon.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_Fakturace_Subdodavky_rekap_PoDOD : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_Fakturace_Subdodavky_rekap_PoDOD()
        {
        }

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
                // Returning false tells the cache not to share database logon information for this
                // report.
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
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Copying Site gives the new report the same container as this component.
            return new CR_Fakturace_Subdodavky_rekap_PoDOD() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
