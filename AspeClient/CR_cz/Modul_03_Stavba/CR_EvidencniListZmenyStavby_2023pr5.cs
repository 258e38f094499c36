/*
 * Wraps a second embedded Crystal Reports layout as a strongly typed report, alongside a caching
 * component that produces new instances of it. Resource names are constant strings, so the layout
 * loads only if it is embedded under exactly the full name given. The section properties index the
 * loaded report definition by position and expect sixteen sections. Any change to the layout's
 * section order or count must be matched here. The cached component's settings are fixed, and
 * CreateReport returns a new report that shares the component's site.
 */
namespace AspeClient.CR_cz.Modul_03_Stavba {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    
    
    public class CR_EvidencniListZmenyStavby_2023pr5 : ReportClass {
        
        /// <summary>
        /// Empty constructor; the report's identity comes entirely from the overridden resource
        /// properties.
        /// </summary>
        public CR_EvidencniListZmenyStavby_2023pr5() {
        }
        
        /// <summary>
        /// File name of the embedded layout; writes are ignored, so the value cannot be redirected
        /// at run time.
        /// </summary>
        public override string ResourceName {
            get {
                return "CR_EvidencniListZmenyStavby_2023pr5.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Always true; the setter drops any assigned value.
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
        /// Must equal the manifest name of the embedded .rpt, namespace included; moving or
        /// renaming the file requires changing this string too.
        /// </summary>
        public override string FullResourceName {
            get {
                return "AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2023pr5.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Each getter casts the entry at a fixed zero-based index of ReportDefinition.Sections;
        /// property names do not track the index, so go by the number in the getter.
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
        /// Unlike in the 2020pr11 report, Section3 follows Section2 directly at index 6, with no
        /// detail section between them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return ((Section)(this.ReportDefinition.Sections[6]));
            }
        }
        
        /// <summary>
        /// The detail sections occupy indexes 7 through 13 out of numeric order: DetailSection4,
        /// DetailSection5, DetailSection1, DetailSection3, DetailSection2, DetailSection6,
        /// DetailSection7. Reordering them in the layout shifts which section each name returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection4 {
            get {
                return ((Section)(this.ReportDefinition.Sections[7]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[8]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 {
            get {
                return ((Section)(this.ReportDefinition.Sections[9]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection3 {
            get {
                return ((Section)(this.ReportDefinition.Sections[10]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 {
            get {
                return ((Section)(this.ReportDefinition.Sections[11]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection6 {
            get {
                return ((Section)(this.ReportDefinition.Sections[12]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection7 {
            get {
                return ((Section)(this.ReportDefinition.Sections[13]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return ((Section)(this.ReportDefinition.Sections[14]));
            }
        }
        
        /// <summary>
        /// Index 15 is the last section; this layout has no ReportFooterSection12 property, and an
        /// index beyond 15 would fail.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[15]));
            }
        }
    }
    
    /// <summary>
    /// ICachedReport implementation whose settings are hard-coded; assignments through the empty
    /// setters have no effect.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_EvidencniListZmenyStavby_2023pr5 : Component, ICachedReport {
        
        public CachedCR_EvidencniListZmenyStavby_2023pr5() {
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
        /// Logon info sharing is reported as off and cannot be turned on through the setter.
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
            // Uses the library's default cache timeout constant.
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { }
        }

        /// <summary>
        /// Builds a new report per call and copies this component's Site, which is null when the
        /// component is not hosted in a container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            CR_EvidencniListZmenyStavby_2023pr5 rpt = new CR_EvidencniListZmenyStavby_2023pr5();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Supplies no custom key; the request is ignored.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
