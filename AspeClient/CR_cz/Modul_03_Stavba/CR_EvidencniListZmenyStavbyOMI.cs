/*
 * Ties one Crystal Reports layout, stored as an embedded .rpt resource, to a typed report class,
 * and wraps that class in a designer component that hands report objects to a cache.
 * CR_EvidencniListZmenyStavbyOMI answers the base ReportClass with fixed resource names and
 * exposes nine layout sections by position. CachedCR_EvidencniListZmenyStavbyOMI implements
 * ICachedReport with fixed caching settings and builds a new report on each CreateReport call,
 * copying its own Site onto it. The two classes share no state beyond that Site reference.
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
    ///Summary description for CR_EvidencniListZmenyStavbyOMI.
    ///</summary>
    public class CR_EvidencniListZmenyStavbyOMI : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        /// <summary>
        /// Adds no setup of its own to the base ReportClass constructor; the layout is identified
        /// only through the resource-name properties below.
        /// </summary>
        public CR_EvidencniListZmenyStavbyOMI()
        {
        }
        
        /// <summary>
        /// The .rpt is named by file name alone. The string is a literal, so renaming the class or
        /// namespace leaves it unchanged, and the two have to be kept in step by hand.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CR_EvidencniListZmenyStavbyOMI.rpt";
            }
            // Assigned values are dropped, so reading the property back always yields the literal
            // above.
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// The getter returns true unconditionally, and its setter ignores assignments just as the
        /// name setters do.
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
        /// Joins the namespace and ResourceName with a dot: AspeClient.CR_cz.Modul_03_Stavba plus
        /// CR_EvidencniListZmenyStavbyOMI.rpt gives exactly this string, so it has to change
        /// whenever ResourceName does.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavbyOMI.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Each section property reads ReportDefinition.Sections by position, not by name, so the
        /// number in a property name says nothing about order. Section1 is index 0, but Section19
        /// is index 1 and Section20 is index 2. Adding, removing or reordering sections in the .rpt
        /// shifts which section each property returns. The two attributes hide these properties
        /// from the property grid and keep the designer from serializing them.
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
        public CrystalDecisions.CrystalReports.Engine.Section Section19
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section20
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section14
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Section6 sits at index 4, between Section14 and Section2, another sign that order
        /// follows the layout file rather than the names.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Section5 reads index 8, the highest index used here, so the layout has to contain at
        /// least nine sections for this getter to find one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
    }
    /// <summary>
    /// This designer component supplies CR_EvidencniListZmenyStavbyOMI to a report cache. Its three
    /// settings are fixed by their getters, and every setter keeps nothing.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_EvidencniListZmenyStavbyOMI : System.ComponentModel.Component, ICachedReport
    {
        public CachedCR_EvidencniListZmenyStavbyOMI()
        {
        }
        /// <summary>
        /// The getter returns true on every read, and because the setter stores nothing there is no
        /// per-instance switch.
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
        /// ShareDBLogonInfo reads false every time and cannot be turned on through the setter.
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
        /// The timeout comes from the shared CachedReportConstants.DEFAULT_TIMEOUT rather than a
        /// value of its own, so changing that constant changes this report's timeout as well.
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
        /// Builds a new report on each call instead of reusing one, and gives it this component's
        /// Site so that it sits in the same container. For an unsited component, Site is null and
        /// the report receives null.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CR_EvidencniListZmenyStavbyOMI rpt = new CR_EvidencniListZmenyStavbyOMI();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// The request is ignored and null is returned on every call, so this report adds no
        /// customized cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
