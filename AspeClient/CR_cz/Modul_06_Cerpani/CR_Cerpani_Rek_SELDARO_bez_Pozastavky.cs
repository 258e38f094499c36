/*
 * Binds the embedded report CR_Cerpani_Rek_SELDARO_bez_Pozastavky.rpt to a typed ReportClass
 * subclass, so it can be created and loaded like the class above but from its own resource. The
 * base class finds the report through the overridden name properties. Thirteen properties expose
 * the loaded sections by fixed position, in the same layout as the class above. Values written to
 * any settable property are ignored.
 */
namespace AspeClient.CR_cz.Modul_06_Cerpani
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    /// <summary>
    /// Summary description for CR_Cerpani_Rek_SELDARO_bez_Pozastavky.
    /// </summary>
    public class @CR_Cerpani_Rek_SELDARO_bez_Pozastavky : ReportClass
    {
        /// <summary>
        /// The empty constructor leaves all setup, including loading the .rpt, to ReportClass.
        /// </summary>
        public @CR_Cerpani_Rek_SELDARO_bez_Pozastavky()
        {
        }

        /// <summary>
        /// This file name must stay in step with the embedded .rpt and with the tail of
        /// FullResourceName below.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CR_Cerpani_Rek_SELDARO_bez_Pozastavky.rpt";
            }
            // The setter is a no-op, so the report cannot be pointed at another file through this
            // property.
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// The base class always sees true here, whatever a caller assigns.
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
        /// This is the namespace followed by the .rpt file name. It is the string used to look up
        /// the embedded resource, so a mismatch with the actual resource leaves the report
        /// unloadable.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_SELDARO_bez_Pozastavky.rpt";
            }
            set
            { 
                // do nothing
            }
        }
        #region Report Sections
        
        /// <summary>
        /// These attributes hide the property from the property grid and stop designer code
        /// generation from serializing it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Each getter indexes ReportDefinition.Sections directly, with no caching, so it
                // reflects the currently loaded definition.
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
                // The name numbering is not positional: Section9 maps to index 2. Code that picks
                // a section by its number would get the wrong one.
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
                // Section4 maps to index 11. These fixed indexes depend on the section order
                // inside the .rpt and must change with it.
                return ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Index 12 is the highest one read, so this report also needs at least thirteen
                // sections.
                return ReportDefinition.Sections[12];
            }
        }
        #endregion
    }
}
