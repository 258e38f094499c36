namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    using System.ComponentModel;
    using System.Drawing.Printing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    /// <summary>
    /// Summary description for CR_Fakturace_RekapitulaceDPH.
    /// </summary>
    public class CR_Fakturace_RekapitulaceDPH : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CR_Fakturace_RekapitulaceDPH()
        {
        }
        
        public override string ResourceName
        {
            get => "CR_Fakturace_RekapitulaceDPH.rpt";
            set { }
        }
        
        public override bool NewGenerator
        {
            get => true;
            set { }
        }
        
        public override string FullResourceName
        {
            get => "QuareNia.CR_cz.Modul_07_Fakturace.CR_Fakturace_RekapitulaceDPH.rpt";
            set { }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 => ReportDefinition.Sections[0];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10 => ReportDefinition.Sections[1];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 => ReportDefinition.Sections[2];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section12 => ReportDefinition.Sections[3];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9 => ReportDefinition.Sections[4];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7 => ReportDefinition.Sections[5];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 => ReportDefinition.Sections[6];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2 => ReportDefinition.Sections[7];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6 => ReportDefinition.Sections[8];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8 => ReportDefinition.Sections[9];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 => ReportDefinition.Sections[10];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section11 => ReportDefinition.Sections[11];
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 => ReportDefinition.Sections[12];
    }
}
