// Written after the other Cached* report classes (CachedCR_VyporadaniProzCeny): PosouzeniCeny creates it in its designer code.
namespace AspeClient.CR_cz {
    
    
    /// <summary>
    /// Represents a cached instance of CrystalDecisions.CrystalReports.Engine.ReportDocument class.
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_Cerpani_MesicniMnCelk : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// Needs no setup; the report itself is only made in CreateReport.
        /// </summary>
        public CachedCR_Cerpani_MesicniMnCelk() {
        }
        
        /// <summary>
        /// Hidden from the property grid and from designer-generated code.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Caching is always allowed; the empty setter ignores any assignment.
                return true;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Logon info is not shared, and assignments are likewise ignored.
                return false;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                // The report engine's default timeout constant applies; it cannot be changed
                // through the setter.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Builds a fresh CR_Cerpani_MesicniMnCelk report on every call and hands it this
        /// component's Site, so the report joins the same container as this component.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            global::AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_MesicniMnCelk report = new global::AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_MesicniMnCelk();
            report.Site = this.Site;
            return report;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // Returning null leaves the choice of cache key to the engine's default.
            string key = null;
            return key;
        }
    }
}
