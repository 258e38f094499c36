/*
 * Wraps one embedded Crystal Reports layout as a strongly typed report, and adds a companion
 * component that creates fresh instances of it for report caching. The report class finds its
 * layout through constant resource names. Loading therefore depends on an .rpt file embedded in
 * this assembly under exactly that full name. Each section property reads the loaded report
 * definition by position. The properties only work after the report has loaded, and they only
 * return the right section while the layout keeps its nineteen sections in this order. The cached
 * component builds a new report on every CreateReport call and hands it its own designer site.
 */
namespace AspeClient.CR_cz.Modul_03_Stavba {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    
    
    public class CR_EvidencniListZmenyStavby_2020pr11 : ReportClass {
        
        /// <summary>
        /// The constructor does nothing; all report-specific data comes from the overridden
        /// properties below.
        /// </summary>
        public CR_EvidencniListZmenyStavby_2020pr11() {
        }
        
        /// <summary>
        /// Short file name of the layout; the setter discards any value, so assigning a different
        /// name has no effect.
        /// </summary>
        public override string ResourceName {
            get {
                return "CR_EvidencniListZmenyStavby_2020pr11.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Fixed to true; as with the other overridden properties, the empty setter ignores
        /// assignments.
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
        /// Namespace-qualified resource name; renaming the namespace, folder or .rpt file without
        /// updating this string breaks the match with the embedded resource.
        /// </summary>
        public override string FullResourceName {
            get {
                return "AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr11.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Sections are fetched by zero-based position, not by name, and the names do not follow
        /// the positions: Section19 is index 1, Section20 is index 2 and Section14 is index 3. If
        /// the layout gains, loses or reorders a section, every index below must be rechecked, and
        /// an index past the last section fails only when the property is read.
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
        /// DetailSection2 at index 6 sits between Section2 and Section3; DetailSection9 through
        /// DetailSection16 then take indexes 8 through 15 in numeric order.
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
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection9 {
            get {
                return ((Section)(this.ReportDefinition.Sections[8]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection10 {
            get {
                return ((Section)(this.ReportDefinition.Sections[9]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection11 {
            get {
                return ((Section)(this.ReportDefinition.Sections[10]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection12 {
            get {
                return ((Section)(this.ReportDefinition.Sections[11]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection13 {
            get {
                return ((Section)(this.ReportDefinition.Sections[12]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection14 {
            get {
                return ((Section)(this.ReportDefinition.Sections[13]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection15 {
            get {
                return ((Section)(this.ReportDefinition.Sections[14]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection16 {
            get {
                return ((Section)(this.ReportDefinition.Sections[15]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return ((Section)(this.ReportDefinition.Sections[16]));
            }
        }
        
        /// <summary>
        /// ReportFooterSection12 is index 17; Section5 after it, at index 18, is the last of the
        /// nineteen sections this class expects.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection12 {
            get {
                return ((Section)(this.ReportDefinition.Sections[17]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[18]));
            }
        }
    }
    
    /// <summary>
    /// Cache-facing companion implementing ICachedReport; each of its settings returns a fixed
    /// value, and its setters ignore assignments.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_EvidencniListZmenyStavby_2020pr11 : Component, ICachedReport {
        
        public CachedCR_EvidencniListZmenyStavby_2020pr11() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set { }
        }
        
        /// <summary>
        /// Reports false for sharing database logon info; because the setter is empty, no caller
        /// can switch it on.
        /// </summary>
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
        /// Each call constructs a separate report object, so two callers never receive the same
        /// instance from this method. Copying Site places the new report in the same designer
        /// container as this component; Site is null when the component is not sited.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            CR_EvidencniListZmenyStavby_2020pr11 rpt = new CR_EvidencniListZmenyStavby_2020pr11();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returns null, so no custom cache key is supplied and the request argument is not read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
