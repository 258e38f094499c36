/*
 * Binds the embedded Crystal Reports definition CR_Cerpani_Rek_SELDARO.rpt to a typed ReportClass
 * subclass, so callers can create and load the report without naming the file. The base class
 * reads the overridden name properties to find the embedded resource. Thirteen read-only
 * properties give typed access to the sections of the loaded ReportDefinition by position. Every
 * setter discards what is assigned, so the report's identity cannot be changed at run time.
 */
namespace AspeClient.CR_cz.Modul_06_Cerpani
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    /// <summary>
    /// Summary description for CR_Cerpani_Rek_SELDARO.
    /// </summary>
    public class @CR_Cerpani_Rek_SELDARO : ReportClass
    {
        /// <summary>
        /// The constructor adds nothing, and loading the report definition is left to the base
        /// ReportClass.
        /// </summary>
        public @CR_Cerpani_Rek_SELDARO()
        {
        }

        /// <summary>
        /// This is the short file name of the report. It must match the .rpt embedded beside this
        /// class, or the report cannot be found when it is loaded.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CR_Cerpani_Rek_SELDARO.rpt";
            }
            // Assignments are thrown away, so the getter's fixed name always wins. Code that sets
            // this property sees neither a change nor an error.
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// This value is fixed to true for the base class. As with the name properties, any value
        /// written to it is ignored.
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
        /// The full resource name is this class's namespace followed by the file name from
        /// ResourceName. Renaming the folder, the namespace or the .rpt file means updating both
        /// strings together.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_SELDARO.rpt";
            }
            set
            { 
                // do nothing
            }
        }
        #region Report Sections
        
        /// <summary>
        /// Both attributes keep the section properties out of the designer, so they are not shown
        /// in the property grid and not written into designer-generated code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Each section is fetched by position, not by name, every time its property is
                // read. The positions run from 0 to 12 in declaration order, but the numbers in
                // the property names do not follow them: Section9 is position 2 and Section6 is
                // position 3.
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section9
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section6
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section7
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section11
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section12
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section8
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section10
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section13
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                // Section4 is position 11. Adding, removing or reordering sections in the .rpt
                // shifts these positions, so the indexes here must be checked against the report
                // again.
                return ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Section5 reads the last position, 12, so the report needs at least thirteen
                // sections.
                return ReportDefinition.Sections[12];
            }
        }
        #endregion
    }
}
