/*
 * Wraps the report embedded as CR_Cerpani_METRO.rpt in a typed ReportClass subclass, so callers
 * get a report object without naming the resource themselves. The class keeps no state of its own:
 * the three overridden properties return constants that tell the base class which embedded
 * resource to load, and the twenty-seven section properties each read one fixed position of the
 * base class's ReportDefinition.Sections. Section names and positions don't match, so callers
 * should pick a section by the property, not by the number in its name.
 */
using System.ComponentModel;
namespace AspeClient.CR_cz.Modul_06_Cerpani
{
	/// <summary>
	/// Loading, data binding, printing and export all come from ReportClass; this subclass adds
	/// only the resource identity and section shortcuts.
	/// </summary>
	public class CR_Cerpani_METRO : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		/// <summary>
		/// Empty on purpose: the base constructor does all setup, and the report file is located
		/// later through the overridden resource properties.
		/// </summary>
		public CR_Cerpani_METRO()
		{
		}

		/// <summary>
		/// Bare file name of the embedded report; the namespace-qualified name the base class needs
		/// comes from FullResourceName.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CR_Cerpani_METRO.rpt";
			}
			// The setter discards whatever is assigned, so the getter always returns the constant
			// above.
			set
			{
			}
		}

		/// <summary>
		/// Fixed at true and, like the other overrides, read-only in practice because its setter
		/// ignores writes.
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
		/// Must equal the manifest resource name of the embedded .rpt, which .NET builds from the
		/// default namespace plus the folder path. If the file is moved or renamed, this string
		/// must change with it, or the report can't be found in the assembly.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_METRO.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Both attributes keep the section out of the designer: it isn't shown in the property
		/// grid and isn't written into designer-generated code.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				// Position 0 is the first section in the report's layout order. Every accessor
				// here hard-codes its position, so reordering, adding or removing sections in the
				// .rpt shifts what these properties return.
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
				// Section6 sits at position 2 and Section17 at 3, so the numbers in the names
				// don't follow layout order.
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section17
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section7
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section18
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
		{
			get
			{
				// PageHeaderSection2 comes at position 6, one before PageHeaderSection1 at 7; here
				// too, only the index decides which section is returned.
				return ReportDefinition.Sections[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get
			{
				return ReportDefinition.Sections[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section10
		{
			get
			{
				return ReportDefinition.Sections[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section19
		{
			get
			{
				return ReportDefinition.Sections[9];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
		{
			get
			{
				return ReportDefinition.Sections[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section16
		{
			get
			{
				return ReportDefinition.Sections[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section14
		{
			get
			{
				return ReportDefinition.Sections[12];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section15
		{
			get
			{
				return ReportDefinition.Sections[13];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section11
		{
			get
			{
				return ReportDefinition.Sections[14];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section8
		{
			get
			{
				return ReportDefinition.Sections[15];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section12
		{
			get
			{
				return ReportDefinition.Sections[16];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return ReportDefinition.Sections[17];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
		{
			get
			{
				// The detail sections start at position 18, after eighteen sections that come
				// before them in the layout.
				return ReportDefinition.Sections[18];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection3
		{
			get
			{
				return ReportDefinition.Sections[19];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section22
		{
			get
			{
				return ReportDefinition.Sections[20];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section13
		{
			get
			{
				return ReportDefinition.Sections[21];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section20
		{
			get
			{
				return ReportDefinition.Sections[22];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section9
		{
			get
			{
				return ReportDefinition.Sections[23];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section21
		{
			get
			{
				return ReportDefinition.Sections[24];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return ReportDefinition.Sections[25];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				// Position 26 is the last one exposed, giving 27 sections in all (0 to 26); a
				// section added to the report past this needs its own accessor.
				return ReportDefinition.Sections[26];
			}
		}
	}
}
