/*
 * Connects the embedded CR_Soupis_JRBU_Polozky.rpt layout to a typed Crystal Reports class and
 * supplies it to an ICachedReport cache through a companion component. The report class returns
 * literal resource names to the base ReportClass. It also exposes twenty-three sections, each
 * fetched by a fixed index into ReportDefinition.Sections: three plain sections at the top, ten
 * group headers, Section3, seven group footers, and two closing sections. The cached component
 * keeps no state; CreateReport builds a new report every time and hands it the component's Site.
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
    ///Summary description for CR_Soupis_JRBU_(Polozky).
    ///</summary>
    public class CR_Soupis_JRBU_Polozky : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        /// <summary>
        /// Nothing is done here beyond base ReportClass construction; the layout is located through
        /// ResourceName and FullResourceName.
        /// </summary>
        public CR_Soupis_JRBU_Polozky()
        {
        }
        
        /// <summary>
        /// The file name of the embedded layout, written as a literal without the parentheses that
        /// appear in the summary. It does not follow renames of the class, so changing one means
        /// changing the other by hand.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CR_Soupis_JRBU_Polozky.rpt";
            }
            // Values written here are thrown away, so reads continue to return the literal.
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// The getter answers true for every read, and the setter discards assignments.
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
        /// Namespace plus ResourceName joined by a dot: AspeClient.CR_cz.Modul_03_Stavba and
        /// CR_Soupis_JRBU_Polozky.rpt give this string. Keep the two properties consistent when
        /// either is edited.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "AspeClient.CR_cz.Modul_03_Stavba.CR_Soupis_JRBU_Polozky.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Every section property indexes ReportDefinition.Sections by position, so each getter is
        /// only as right as the current section order in the .rpt. Removing one group from the
        /// layout would make every later getter return the neighbouring section. The attributes
        /// keep these properties out of the property grid and out of designer-generated code.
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
        /// Group headers fill indices 3 to 12, ten in all, in the name order 1, 2, 4, 10, 7, 3, 6,
        /// 9, 5, 8. A property's number therefore cannot be used to work out its index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// GroupHeaderSection10 reads index 6, the fourth group header, even though its number is
        /// the highest among the headers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection10
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection7
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// GroupHeaderSection6 reads index 9, placed between GroupHeaderSection3 at 8 and
        /// GroupHeaderSection9 at 10.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection9
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection8
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        /// Section3 sits at index 13, after all ten group headers and before the first group
        /// footer, so it separates the two blocks.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        /// Group footers fill indices 14 to 20 in the name order 6, 4, 5, 2, 7, 3, 1. That is seven
        /// footers against ten headers, so headers and footers cannot be matched by count or
        /// number.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5
        {
            get
            {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection7
        {
            get
            {
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// GroupFooterSection1 is the last footer, at index 20, while GroupHeaderSection1 is the
        /// first header, at index 3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[20];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[21];
            }
        }
        
        /// <summary>
        /// Section5 reads index 22, the highest index used, so the layout needs at least
        /// twenty-three sections for every getter here to find its section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[22];
            }
        }
    }

    /// <summary>
    /// This component presents CR_Soupis_JRBU_Polozky to a report cache. All its settings are
    /// constants, every setter is empty, and each report it produces is a separate object.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_Soupis_JRBU_Polozky : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_Soupis_JRBU_Polozky()
        {
        }
        /// <summary>
        /// Returns true on every read; since the setter stores nothing, caching cannot be switched
        /// off per instance.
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
        /// Returns false on every read and cannot be changed through the setter.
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
        /// The timeout is taken from the shared CachedReportConstants.DEFAULT_TIMEOUT, so it moves
        /// with that constant rather than being tuned for this report alone.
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
        /// Each call yields a new CR_Soupis_JRBU_Polozky rather than a shared instance. Copying
        /// Site places it in the component's container, or leaves it null when the component has no
        /// site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CR_Soupis_JRBU_Polozky rpt = new CR_Soupis_JRBU_Polozky();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// The request is never inspected; null is returned on every call, so this component
        /// supplies no customized cache key of its own.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
