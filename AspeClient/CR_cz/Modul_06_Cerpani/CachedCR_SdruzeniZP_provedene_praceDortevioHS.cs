/*
 * Exposes a Crystal Reports report as a designer component that the report caching can ask for new
 * report instances. Fixed property values tell the cache how to treat the report.
 */
using System.ComponentModel;
using System.Drawing;

namespace AspeClient.CR_cz.Modul_06_Cerpani
{
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_SdruzeniZP_provedene_praceDortevioHS : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
    

        public CachedCR_SdruzeniZP_provedene_praceDortevioHS()
        {

        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // The setter discards any assigned value, so IsCacheable always reads true.
            set { ; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { ; }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            // Returns the library's default timeout, and assignments to this property are ignored.
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { ; }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call builds a new report object and copies this component's Site onto it,
            // placing it in the same container.
            return new CR_SdruzeniZP_provedene_praceDortevioHS() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // No custom key is built, so this method always returns null.
            string key = null;

            return key;
        }

    }
}
