/*
 * Exposes the embedded Crystal Reports layout CR_Fakturace_Subdodavky_rekap.rpt as a strongly
 * typed ReportClass, so callers can get a ready report with a plain constructor. The base class
 * finds the layout through the two resource-name overrides. Their setters throw away any value, so
 * the name stays fixed. Twenty read-only properties return the layout's sections by position in
 * ReportDefinition.Sections, indices 0 through 19. Those properties match their names only while
 * the .rpt keeps that number and order of sections.
 */
namespace AspeClient.CR_cz.Modul_07_Fakturace {
    
    
    /// <summary>
    /// Has no fields or state of its own. Every member either returns a constant or reads straight
    /// through to the ReportDefinition inherited from ReportClass, so an instance's results depend
    /// only on the layout it loaded.
    /// </summary>
    public class CR_Fakturace_Subdodavky_rekap : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Does no work. A bare instance is enough because the layout is found through the
        /// resource-name overrides below, not through a path passed in.
        /// </summary>
        public CR_Fakturace_Subdodavky_rekap() {
        }
        
        /// <summary>
        /// Short name of the embedded layout. The setter is empty, so an assignment such as
        /// ResourceName = "x.rpt" is silently ignored and the getter still returns this constant.
        /// </summary>
        public override string ResourceName {
            get {
                return "CR_Fakturace_Subdodavky_rekap.rpt";
            }
            set {
                // Cannot set the ResourceName of a strongly typed report
            }
        }
        
        /// <summary>
        /// Always reads true. The empty setter drops any assigned value, so false can never be
        /// stored.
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
        /// Namespace-qualified form of ResourceName: AspeClient.CR_cz.Modul_07_Fakturace, then a
        /// dot, then CR_Fakturace_Subdodavky_rekap.rpt. If the .rpt is renamed or moved to another
        /// folder or namespace, its embedded resource name changes, and this string and
        /// ResourceName must be changed together to match it.
        /// </summary>
        public override string FullResourceName {
            get {
                return "AspeClient.CR_cz.Modul_07_Fakturace.CR_Fakturace_Subdodavky_rekap.rpt";
            }
            set {
                // Cannot set the FullResourceName of a strongly typed report
            }
        }
        
        /// <summary>
        /// Browsable(false) hides the property from property grids, and Hidden serialization stops
        /// a designer from writing its value out. The same pair of attributes sits on every section
        /// property below.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are read by position, not by name. The number in a property's name does
                // not give its index, as the following properties show.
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
                // Section9 maps to index 2 and Section23 to index 3. The suffixes follow the
                // layout's own section names, so reach a section through its property and never
                // guess an index from the suffix.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section23 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section25 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section21 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section16 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section19 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section20 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section24 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section17 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section22 {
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
        public CrystalDecisions.CrystalReports.Engine.Section Section10 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6 {
            get {
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section14 {
            get {
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Last of the twenty properties, at index 19, the final position this class
                // expects. If the layout lost a section, this getter would point past the end of
                // the collection. If a section were added or reordered, every later property would
                // return a different section than its name suggests.
                return this.ReportDefinition.Sections[19];
            }
        }
    }
}
