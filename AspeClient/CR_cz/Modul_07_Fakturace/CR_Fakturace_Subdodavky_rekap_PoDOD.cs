/*
 * Wraps the embedded layout CR_Fakturace_Subdodavky_rekap_PoDOD.rpt as a strongly typed
 * ReportClass, built the same way as the recap report beside it. Its layout has ten sections
 * rather than twenty. The resource names are fixed constants whose setters ignore assignments. The
 * section properties read ReportDefinition.Sections at positions 0 through 9.
 */
namespace AspeClient.CR_cz.Modul_07_Fakturace {
    
    
    /// <summary>
    /// Keeps no state. Every getter returns a constant or reads through to the inherited report
    /// definition.
    /// </summary>
    public class CR_Fakturace_Subdodavky_rekap_PoDOD : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public CR_Fakturace_Subdodavky_rekap_PoDOD() {
        }
        
        /// <summary>
        /// As in the other wrappers, the setter discards its value, so the base class always
        /// resolves CR_Fakturace_Subdodavky_rekap_PoDOD.rpt.
        /// </summary>
        public override string ResourceName {
            get {
                return "CR_Fakturace_Subdodavky_rekap_PoDOD.rpt";
            }
            set {
                // Cannot set the ResourceName of a strongly typed report
            }
        }
        
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // Generator is always new
            }
        }
        
        /// <summary>
        /// Must equal the namespace, a dot and ResourceName. The two strings have to change
        /// together if the .rpt is renamed or moved.
        /// </summary>
        public override string FullResourceName {
            get {
                return "AspeClient.CR_cz.Modul_07_Fakturace.CR_Fakturace_Subdodavky_rekap_PoDOD.rpt";
            }
            set {
                // Cannot set the FullResourceName of a strongly typed report
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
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
        public CrystalDecisions.CrystalReports.Engine.Section Section9 {
            get {
                // Positions differ from the other recap wrapper. Here Section9 is index 2 and
                // Section4 is index 3, while there Section4 is index 5. Section properties with
                // the same name in the two classes therefore do not point at the same position.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                // Section3 sits at index 5 and Section8 at index 6. The order is the layout's, not
                // that of the numeric suffixes.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section14 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Index 9 is the last position. The class assumes exactly this count and order of
                // sections in the .rpt, and any change there shifts what these getters return.
                return this.ReportDefinition.Sections[9];
            }
        }
    }
}
