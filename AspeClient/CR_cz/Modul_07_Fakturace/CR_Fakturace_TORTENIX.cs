/*
 * Binds the embedded layout CR_Fakturace_TORTENIX.rpt to a strongly typed ReportClass whose
 * resource names are fixed and cannot be reassigned. Twenty section properties read
 * ReportDefinition.Sections at positions 0 through 19. A final property returns the first entry of
 * DataDefinition.ParameterFields. Through these named members a caller can reach both the layout's
 * sections and its parameter. Both lookups are positional: they stay correct only while the .rpt
 * keeps the same section order and keeps that parameter first.
 */
namespace AspeClient.CR_cz.Modul_07_Fakturace {
    
    
    /// <summary>
    /// Typed wrapper around the embedded CR_Fakturace_TORTENIX.rpt. Unlike the two recap wrappers,
    /// it also exposes a parameter field declared in the layout.
    /// </summary>
    public class CR_Fakturace_TORTENIX : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Takes no arguments and sets nothing. Parameter_cislo_sestavy is the member that exposes
        /// the layout's parameter after construction.
        /// </summary>
        public CR_Fakturace_TORTENIX() {
        }
        
        /// <summary>
        /// The setter is a no-op, so this name is the same for every instance whatever a caller
        /// assigns.
        /// </summary>
        public override string ResourceName {
            get {
                return "CR_Fakturace_TORTENIX.rpt";
            }
            set {
                // Cannot set the ResourceName of a strongly typed report
            }
        }
        
        /// <summary>
        /// Reports true whatever is assigned, because the setter discards its value.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // Generator is always new
            }
        }
        
        /// <summary>
        /// Equals the namespace, a dot and ResourceName. Both strings must keep matching the
        /// embedded resource's name if the .rpt is renamed or moved.
        /// </summary>
        public override string FullResourceName {
            get {
                return "AspeClient.CR_cz.Modul_07_Fakturace.CR_Fakturace_TORTENIX.rpt";
            }
            set {
                // Cannot set the FullResourceName of a strongly typed report
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Section1 and Section2 hold indices 0 and 1 in all three wrappers. From index 2
                // onward the mappings differ.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6 {
            get {
                // Section6 is index 2 here, while in both recap wrappers index 2 is Section9. Each
                // wrapper's mapping belongs to its own layout only.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section12 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section16 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section19 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section11 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section17 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                // Named unlike the SectionN properties around it, yet fetched by position 9 like
                // the rest. Its name does not change how it is looked up.
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section20 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7 {
            get {
                // Section7 at 11 and Section10 at 12 come right after Section20 at 10. The
                // suffixes jump both up and down, which is why each index must be read from its
                // getter.
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section18 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section13 {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section27 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1 {
            get {
                // PageFooterSection1 is likewise positional, at index 17, and would shift if a
                // section were inserted earlier in the layout.
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                // Last section position, 19. Adding or removing a section in the layout shifts
                // this index and every index after the change.
                return this.ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// Typed as the shared IParameterField interface rather than as a Section. It comes from
        /// DataDefinition, not ReportDefinition, so section reordering does not affect it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_cislo_sestavy {
            get {
                // Index 0 is the first parameter field in the layout. If another parameter were
                // placed ahead of it, this property would return that one while keeping its name.
                return this.DataDefinition.ParameterFields[0];
            }
        }
    }
}
