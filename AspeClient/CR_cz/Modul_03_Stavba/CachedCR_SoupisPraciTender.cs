using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace AspeClient.CR_cz.Modul_03_Stavba
{
    /// <summary>
    /// Summary description for CachedCR_SoupisPraciTender.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_SoupisPraciTender : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_SoupisPraciTender()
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
                // Always cacheable; whatever is assigned, the getter still returns true.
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
                // False keeps logon details separate for each cached report.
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
                // Fixed library default; assignments to the setter have no effect.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call returns a new report instance, so the viewer cache holds that copy and not
            // a shared one.
            CR_SoupisPraciTender report = new CR_SoupisPraciTender();
            // The report uses the wrapper's Site, which is null when the wrapper lives outside a
            // container.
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
            
            // Null asks the viewer to build the key from the request.
            return key;
        }
        #endregion
    }
}
