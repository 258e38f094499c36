/*
 * Gives typed access to the embedded summary report CR_Cerpani_Mesicni_ZP_TORTENIX_REK.rpt,
 * following the same pattern as the other wrappers here. Constant resource-name overrides let the
 * ReportClass base load the report, and each section property returns a fixed position in
 * ReportDefinition.Sections. Nothing is cached or stored in the subclass.
 */
using System.ComponentModel;
namespace AspeClient.CR_cz.Modul_06_Cerpani
{
	/// <summary>
	/// Wrapper over the embedded CR_Cerpani_Mesicni_ZP_TORTENIX_REK.rpt, exposing its thirteen
	/// sections by position.
	/// </summary>
	public class CR_Cerpani_Mesicni_ZP_TORTENIX_REK : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		/// <summary>
		/// No setup of its own; construction is handled by ReportClass.
		/// </summary>
		public CR_Cerpani_Mesicni_ZP_TORTENIX_REK()
		{
		}

		/// <summary>
		/// Setter is a no-op, so the bare file name can't be changed at run time.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CR_Cerpani_Mesicni_ZP_TORTENIX_REK.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Always true; assignments are ignored.
		/// </summary>
		public override bool NewGenerator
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
		/// Must match the manifest resource name built from the namespace and folder of the
		/// embedded .rpt; otherwise the report won't load.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Mesicni_ZP_TORTENIX_REK.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Kept out of the property grid and out of designer-written code.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section6
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
		{
			get
			{
				// The three page headers appear in reverse name order: PageHeaderSection3 is
				// position 3, PageHeaderSection2 is 4 and PageHeaderSection1 is 5.
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section7
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section16
		{
			get
			{
				return ReportDefinition.Sections[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section17
		{
			get
			{
				return ReportDefinition.Sections[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section15
		{
			get
			{
				return ReportDefinition.Sections[9];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section9
		{
			get
			{
				return ReportDefinition.Sections[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return ReportDefinition.Sections[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				// Position 12 is the last section, so the report is expected to have at least
				// these thirteen sections in this exact order.
				return ReportDefinition.Sections[12];
			}
		}
	}
}
