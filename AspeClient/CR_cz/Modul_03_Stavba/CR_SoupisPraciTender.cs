using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient.CR_cz.Modul_03_Stavba
{
    /// <summary>
    /// Summary description for CR_SoupisPraciTender.
    /// </summary>
    public class CR_SoupisPraciTender : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CR_SoupisPraciTender() : base()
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
                // The resource name must match the embedded layout file; a mismatch means the
                // engine cannot load the report.
                return "CR_SoupisPraciTender.rpt";
            }
            // Assignments are ignored so the report can only ever load its own layout.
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
                // The full name is the default namespace plus the folder path plus the file name,
                // which is how the manifest resource is named; renaming the namespace or moving
                // the file breaks loading.
                return "QuareNia.CR_cz.Modul_03_Stavba.CR_SoupisPraciTender.rpt";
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
            // Reordering, adding or removing sections in the layout shifts these indexes and makes
            // every later property return the wrong section without any error.
            get
            {
                // Each section property maps to a fixed position in ReportDefinition.Sections, not
                // to the number in its name, so Section9 is index 2 and Section13 is index 4.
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
        /// Gets a reference to the report's Section9 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section6 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
        {
            get
            {
                // Index 3 in the layout order, although the name suggests a later section.
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section13 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section13
        {
            get
            {
                return ReportDefinition.Sections[4];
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
                // Section3 sits at index 5 here, after the sections named 9, 6 and 13.
                return ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section10 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section7 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section11 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section11
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section15 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section15
        {
            get
            {
                // Sections 15 to 17 sit at indexes 9 to 11 in the order the layout stores them.
                return ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section16 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section16
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section17 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section17
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section12 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section12
        {
            get
            {
                // Index 12; the numbering in these names never predicts the index.
                return ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section23 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section23
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section18 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section18
        {
            get
            {
                // Index 14, between Section23 and Section8 in the stored order.
                return ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section8 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }
        
        /// <summary>
        /// Gets a reference to the report's Section14 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section14
        {
            get
            {
                return ReportDefinition.Sections[16];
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
                // Section4 and Section5 are the last two entries, indexes 17 and 18; a layout with
                // fewer than 19 sections makes these getters throw when accessed.
                return ReportDefinition.Sections[17];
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
                // Highest index used; the layout must keep at least 19 sections.
                return ReportDefinition.Sections[18];
            }
        }
    }
}
