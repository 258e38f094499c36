/*
 * Binds the embedded CR_Soupis_JRBU_Objekty.rpt layout to a typed Crystal Reports class, and pairs
 * it with a component that produces instances for an ICachedReport cache. The report class
 * overrides the base ReportClass resource properties with literals. It also exposes sixteen
 * sections purely by their index in ReportDefinition.Sections: five group headers, a detail
 * section, four group footers, and six plain sections. The cached wrapper holds no state of its
 * own; each CreateReport call returns a new report carrying the wrapper's Site.
 */
namespace AspeClient.CR_cz.Modul_03_Stavba
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    /// <summary>
    ///Summary description for CR_Soupis_JRBU_(Objekty).
    ///</summary>
    public class CR_Soupis_JRBU_Objekty : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        /// <summary>
        /// Performs no work beyond the base ReportClass constructor; which layout is used is
        /// decided entirely by the resource-name properties.
        /// </summary>
        public CR_Soupis_JRBU_Objekty()
        {
        }
        
        /// <summary>
        /// The class name has no parentheses and matches this file name, while the summary above
        /// writes the name with parentheses. Any rename of the .rpt must update this literal and
        /// FullResourceName together.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CR_Soupis_JRBU_Objekty.rpt";
            }
            // The assigned value is discarded, so the getter keeps returning the literal whatever
            // a caller sets.
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// The getter is fixed at true, and assignments are ignored like the other overridden
        /// properties.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Namespace-qualified form of ResourceName: AspeClient.CR_cz.Modul_03_Stavba + "." +
        /// CR_Soupis_JRBU_Objekty.rpt. Neither string is derived from the other, so both must
        /// change together.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "AspeClient.CR_cz.Modul_03_Stavba.CR_Soupis_JRBU_Objekty.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Sections are fetched by zero-based position in the layout, so these getters stay correct
        /// only while the .rpt keeps its current section order. Inserting one section near the top
        /// would shift every later property by one. The attributes hide the properties from the
        /// property grid and from designer code serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// The five group headers occupy indices 3 to 7 in the order 3, 1, 2, 4, 5, which follows
        /// the layout's nesting rather than the numbers in their names.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Section3 at index 8 comes after the last group header and before DetailSection1, so it
        /// is not the first non-group section despite its low number.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// DetailSection1 sits at index 9, between the header block (3 to 7, then 8) and the footer
        /// block (10 to 13).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// Four group footers follow at indices 10 to 13 in the order 4, 3, 1, 2. There are five
        /// group-header properties but only four footer properties, so the headers and footers do
        /// not pair up by count.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Section5 reads index 15, the last index used, so the layout needs at least sixteen
        /// sections for every getter here to resolve.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }
    }

    /// <summary>
    /// This component is the cache-facing side of CR_Soupis_JRBU_Objekty. Its caching properties
    /// return constants and its setters store nothing, so instances cannot be configured
    /// individually.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_Soupis_JRBU_Objekty : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_Soupis_JRBU_Objekty()
        {
        }
        /// <summary>
        /// Reads true every time; assignments have no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Reads false every time, and the empty setter leaves it so.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        
        /// <summary>
        /// The timeout is delegated to CachedReportConstants.DEFAULT_TIMEOUT, a value shared with
        /// any other class reading that constant.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// A fresh CR_Soupis_JRBU_Objekty is created per call; the component's Site is copied onto
        /// it so that it joins the same container, or stays null if the component is not sited.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CR_Soupis_JRBU_Objekty rpt = new CR_Soupis_JRBU_Objekty();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// The request parameter is not read; null is returned unconditionally, so no
        /// report-specific cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
