using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace AspeClient.CR_cz.Modul_03_Stavba
{
    /// <summary>
    /// Summary description for CachedCR_SR_kryciList.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCR_SR_kryciList : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_SR_kryciList()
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
                // Always true; assigned values are ignored.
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
                // Cached copies keep their own database logon.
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
                // The library default timeout cannot be overridden through the setter.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call creates a separate report for the cache to hold.
            CR_SR_kryciList report = new CR_SR_kryciList();
            // Copying the Site gives the report the wrapper's container services, or null when it
            // has none.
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
            
            // Null keeps the default caching based on the request.
            return key;
        }
        #endregion
    }
}
