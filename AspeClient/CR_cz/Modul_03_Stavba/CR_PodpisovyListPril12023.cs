/*
 * Strongly typed wrapper for a further embedded Crystal Reports layout, plus a caching component
 * that creates instances of it. The report class resolves its layout through fixed resource names
 * and exposes twelve sections by fixed position in the loaded definition. Those positions must
 * stay in step with the layout's actual section order. The cached component always reports itself
 * cacheable and builds a fresh report, with its own site, on each CreateReport call.
 */
namespace AspeClient.CR_cz.Modul_03_Stavba {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    
    
    public class CR_PodpisovyListPril12023 : ReportClass {
        
        /// <summary>
        /// Nothing is initialised here; the resource-name overrides below identify the layout.
        /// </summary>
        public CR_PodpisovyListPril12023() {
        }
        
        /// <summary>
        /// Layout file name; assignments are discarded.
        /// </summary>
        public override string ResourceName {
            get {
                return "CR_PodpisovyListPril12023.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Returns true regardless of any value assigned.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Full embedded resource name; it must change together with the namespace or file name, or
        /// the name no longer matches the embedded .rpt.
        /// </summary>
        public override string FullResourceName {
            get {
                return "AspeClient.CR_cz.Modul_03_Stavba.CR_PodpisovyListPril12023.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Sections are read by zero-based index, not by name, and a missing index fails only when
        /// the property is read.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                return ((Section)(this.ReportDefinition.Sections[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section19 {
            get {
                return ((Section)(this.ReportDefinition.Sections[1]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section20 {
            get {
                return ((Section)(this.ReportDefinition.Sections[2]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section14 {
            get {
                return ((Section)(this.ReportDefinition.Sections[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section6 {
            get {
                return ((Section)(this.ReportDefinition.Sections[4]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return ((Section)(this.ReportDefinition.Sections[5]));
            }
        }
        
        /// <summary>
        /// DetailSection2 at index 6 lies between Section2 and Section3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 {
            get {
                return ((Section)(this.ReportDefinition.Sections[6]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return ((Section)(this.ReportDefinition.Sections[7]));
            }
        }
        
        /// <summary>
        /// DetailSection16 at index 8 is the only detail section after Section3 in this layout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection16 {
            get {
                return ((Section)(this.ReportDefinition.Sections[8]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return ((Section)(this.ReportDefinition.Sections[9]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection12 {
            get {
                return ((Section)(this.ReportDefinition.Sections[10]));
            }
        }
        
        /// <summary>
        /// Index 11 is the last of the twelve sections, following ReportFooterSection12 at index
        /// 10.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[11]));
            }
        }
    }
    
    /// <summary>
    /// Caching companion with fixed settings; its setters are empty.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_PodpisovyListPril12023 : Component, ICachedReport {
        
        public CachedCR_PodpisovyListPril12023() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set { }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set { }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { }
        }

        /// <summary>
        /// Returns a new report each time and passes on this component's Site, which may be null.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            CR_PodpisovyListPril12023 rpt = new CR_PodpisovyListPril12023();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Null means no custom cache key is given; the request is unused.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
