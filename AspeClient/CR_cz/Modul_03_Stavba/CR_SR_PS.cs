using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_03_Stavba
{
    /// <summary>
    /// Summary description for CR_SR_PS.
    /// </summary>
    public class CR_SR_PS : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CR_SR_PS() : base()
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
                // Must equal the embedded layout's file name; assignments are ignored.
                return "CR_SR_PS.rpt";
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
                // This name must match the embedded resource name, meaning the namespace plus the
                // folder plus the file; moving or renaming the file breaks loading.
                return "QuareNia.CR_cz.Modul_03_Stavba.CR_SR_PS.rpt";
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
                // Sections follow the layout's stored order, Section1 to Section5 at indexes 0 to
                // 4, so the layout needs at least five sections.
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
                // The highest index read; with a shorter layout this getter throws.
                return ReportDefinition.Sections[4];
            }
        }
    }
}
