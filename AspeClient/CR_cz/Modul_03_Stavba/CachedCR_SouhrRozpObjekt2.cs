using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace AspeClient.CR_cz.Modul_03_Stavba
{
    /// <summary>
    /// Summary description for CachedCR_SouhrRozpObjekt2.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_SouhrRozpObjekt2 : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_SouhrRozpObjekt2()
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
                // Caching is always on; the setter ignores any value, so configuration cannot turn
                // it off.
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
                // Always false, so each cached report keeps its own database logon rather than
                // sharing one.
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
                // The timeout is fixed to the library default and the setter discards assignments.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            CR_SouhrRozpObjekt2 report = new CR_SouhrRozpObjekt2();
            // Passing the component's Site on lets the new report resolve designer and container
            // services the same way as this wrapper; a report made outside a container gets a null
            // Site.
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

            // Null keeps the viewer's default key built from the request.
            return key;
        }

        #endregion
    }
}
