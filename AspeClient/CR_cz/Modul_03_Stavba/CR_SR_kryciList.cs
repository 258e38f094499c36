using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_03_Stavba
{
    /// <summary>
    /// Summary description for CR_SR_kryciList.
    /// </summary>
    public class CR_SR_kryciList : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CR_SR_kryciList() : base()
        {
        }
        
        
        /// <summary>
        /// Gets or sets the report's resource name. This instructs the report engine
        /// to load the report's object model from the named resource
        /// </summary>
        public override System.String ResourceName
        {
            get
            {
                // Must be the file name of the embedded layout; the setter ignores changes.
                return "CR_SR_kryciList.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                // always use new generator
                return true;
            }
            set
            {
                // do nothing - always use new generator
            }
        }
        
        public override System.String FullResourceName
        {
            get
            {
                // The namespace and folder path in this name must match the embedded resource; a
                // mismatch stops the layout from loading.
                return "QuareNia.CR_cz.Modul_03_Stavba.CR_SR_kryciList.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Here section names follow index order, Section1 to Section5 at indexes 0 to 4,
                // so the layout needs at least five sections.
                return ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section5 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Last index used; if the layout has fewer sections, this getter throws.
                return ReportDefinition.Sections[4];
            }
        }
    }
}
