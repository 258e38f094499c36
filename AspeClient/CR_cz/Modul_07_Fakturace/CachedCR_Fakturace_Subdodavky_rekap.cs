/*
 * Gives Crystal Reports caching a factory for CR_Fakturace_Subdodavky_rekap documents and a set of
 * fixed cache settings, by implementing ICachedReport on a designer component. The caching layer
 * reads IsCacheable, CacheTimeOut and ShareDBLogonInfo, asks GetCustomizedCacheKey for a key, and
 * calls CreateReport whenever it needs a new document. Every setting is a constant, so the only
 * state passed along is the inherited Site.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    [System.Drawing.ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_Fakturace_Subdodavky_rekap : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_Fakturace_Subdodavky_rekap()
        {
        }

        /// <summary>
        /// Hidden serialization and Browsable(false) keep this property out of designer-generated
        /// code and the property grid.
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
            // The empty setter drops any assigned value, and the getter always returns true.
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
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            return new CR_Fakturace_Subdodavky_rekap() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null is returned for every request, so no custom key is supplied.
            return null;
        }
    }
}
