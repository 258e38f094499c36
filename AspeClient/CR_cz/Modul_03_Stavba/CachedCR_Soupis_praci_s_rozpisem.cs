using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace AspeClient.CR_cz.Modul_03_Stavba
{
    /// <summary>
    /// Summary description for CachedCR_Soupis_praci_s_rozpisem.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_Soupis_praci_s_rozpisem : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_Soupis_praci_s_rozpisem()
        {
        }
        #region ICachedReport Members

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            set
            {
            }
            get
            {
                // Caching is always enabled; the setter discards values.
                return true;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            set
            {
            }
            get
            {
                // Database logon is never shared between cached copies of this report.
                return false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            set
            {
            }
            get
            {
                // The timeout is always the library default regardless of assignments.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A fresh instance is created for every call, so reports never share state between
            // cache entries.
            CR_Soupis_praci_s_rozpisem report = new CR_Soupis_praci_s_rozpisem();
            // The Site is copied so the report sees the same container services as this wrapper.
            report.Site = this.Site;

            return report;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default implementation of GetCustomizedCacheKey will return null
            // to indicate that the default caching approach, based on the request,
            // should be used.  If the report can be cached based on a simpler key
            // or parameter values then the CachedReport subclass should return the 
            // key here given the request
            string key = null;

            // Null selects the request-based default cache key.
            return key;
        }
        #endregion
    }
}
