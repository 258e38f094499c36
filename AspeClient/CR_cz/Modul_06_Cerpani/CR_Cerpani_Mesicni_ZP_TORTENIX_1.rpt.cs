/*
 * Gives typed access to the embedded monthly report CR_Cerpani_Mesicni_ZP_TORTENIX_1.rpt. The
 * resource-name overrides are constants that the ReportClass base uses to find the report in the
 * assembly. The sixteen section accessors are fixed positions 0 to 15 in
 * ReportDefinition.Sections, and the numbers in their names don't follow that order.
 */
using System.ComponentModel;
namespace AspeClient.CR_cz.Modul_06_Cerpani
{
	/// <summary>
	/// Typed wrapper over the embedded report CR_Cerpani_Mesicni_ZP_TORTENIX_1.rpt. Its members
	/// only name that resource and expose its sections by position.
	/// </summary>
	public class CR_Cerpani_Mesicni_ZP_TORTENIX_1 : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		/// <summary>
		/// Left empty because ReportClass does all initialisation.
		/// </summary>
		public CR_Cerpani_Mesicni_ZP_TORTENIX_1()
		{
		}

		/// <summary>
		/// Short file name only; the setter below ignores assignments.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CR_Cerpani_Mesicni_ZP_TORTENIX_1.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns true whatever is assigned, since the setter does nothing.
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
		/// Has to match the embedded resource's namespace-and-folder name exactly, or the base
		/// class can't load the report; move or rename the .rpt and this string must change too.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "AspeClient.CR_cz.Modul_06_Cerpani.CR_Cerpani_Mesicni_ZP_TORTENIX_1.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Hidden from the property grid and from designer serialization, like every section
		/// accessor in this class.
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
		public CrystalDecisions.CrystalReports.Engine.Section Section7
		{
			get
			{
				// Section7 is position 3 in this report, while the same name is position 4 in
				// CR_Cerpani_METRO, so indices must never be carried over from one wrapper to
				// another.
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section16
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section17
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section15
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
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
		public CrystalDecisions.CrystalReports.Engine.Section Section13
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
		public CrystalDecisions.CrystalReports.Engine.Section Section14
		{
			get
			{
				return ReportDefinition.Sections[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section11
		{
			get
			{
				return ReportDefinition.Sections[12];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section8
		{
			get
			{
				return ReportDefinition.Sections[13];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return ReportDefinition.Sections[14];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				// Position 15 is the last accessor; reordering the report's sections would
				// silently change what each of these returns.
				return ReportDefinition.Sections[15];
			}
		}
	}
}
