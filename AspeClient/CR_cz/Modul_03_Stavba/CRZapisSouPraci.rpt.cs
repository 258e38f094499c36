/*
 * Declares four Crystal Reports report classes and, for each one, a companion component that
 * implements ICachedReport. Each report class is tied to one embedded .rpt definition through its
 * two resource-name properties. Each report class also exposes the loaded definition's sections by
 * position through read-only properties, so every index they use must exist in that .rpt. A caller
 * can create a report class directly, or hand the companion component to a caching consumer, which
 * calls CreateReport for a fresh document. The companions hold no state of their own: each cache
 * setting returns a constant and each setter discards the value it is given.
 */
namespace AspeClient.CR_cz.Modul_03_Stavba
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Report type for the CR_ZapisSoupisPraciOMI.rpt definition. It adds no logic to ReportClass:
    /// it only names its embedded resource and gives typed access to eleven sections, at indices 0
    /// through 10.
    /// </summary>
    public class CR_ZapisSoupisPraciOMI : CrystalDecisions.CrystalReports.Engine.ReportClass
    {

        /// <summary>
        /// Empty on purpose: the base ReportClass locates the definition through ResourceName and
        /// FullResourceName, so construction needs no set-up here.
        /// </summary>
        public CR_ZapisSoupisPraciOMI()
        {
        }

		/// <summary>
		/// Short file name of the embedded definition. The setter ignores every assignment, so the
		/// binding cannot be changed at run time; if the .rpt is renamed, this string and
		/// FullResourceName must both be changed to match it.
		/// </summary>
		public override string ResourceName
        {
            get 
            { 
				return "CR_ZapisSoupisPraciOMI.rpt"; 
			}
            set
            {
				// Do nothing
            }
        }

        /// <summary>
        /// Always reports true to the base class. The setter discards what it is given, so no
        /// caller can switch this off.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Manifest resource name that the engine looks for in the assembly. It is the namespace, a
        /// dot and ResourceName, as in AspeClient.CR_cz.Modul_03_Stavba plus
        /// CR_ZapisSoupisPraciOMI.rpt. If it differs in any character from the embedded resource's
        /// name, the definition cannot be found.
        /// </summary>
        public override string FullResourceName
        {
            get 
            { 
				return "AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraciOMI.rpt"; 
			}
            set
            {
				// Do nothing
            }
        }

		/// <summary>
		/// Browsable(false) and the Hidden serialization setting keep the section properties out of
		/// the property grid and out of designer-written code, because each value is read from the
		/// loaded definition rather than stored. This getter returns the definition's first
		/// section.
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
        
		/// <summary>
		/// Returns the section at index 1; like every section getter, it reads ReportDefinition on
		/// each call and caches nothing.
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
		/// Property names do not follow section order: Section7 is the third section (index 2), and
		/// later Section3 is index 7. When code needs a particular band, it should go by the index
		/// in the getter, not by the number in the name.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
		/// <summary>
		/// Index 3 of the definition's section list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
		/// <summary>
		/// Index 4, although the property is named Section10.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
		/// <summary>
		/// Index 5, although the property is named Section9.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
		/// <summary>
		/// Index 6, although the property is named Section6's neighbour numbering; only the index
		/// decides which band is returned.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
		/// <summary>
		/// Index 7: here the name's number and the position differ, since Section3 is the eighth
		/// section.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
		/// <summary>
		/// Index 8 of the section list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
		/// <summary>
		/// Index 9, although the property is named Section13.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section13
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
		/// <summary>
		/// Highest index used by this class. The .rpt must therefore contain at least eleven
		/// sections; with fewer, reading this property fails with an index out of range instead of
		/// returning null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
    }
 
	/// <summary>
	/// Cache-aware factory for CR_ZapisSoupisPraciOMI. It derives from Component so it can be
	/// placed on a designer surface and given a Site. Its toolbox icon is the report.bmp resource
	/// taken from the assembly that holds ExportOptions.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedCR_ZapisSoupisPraciOMI : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		/// <summary>
		/// No fields are set up, because every ICachedReport member returns a constant or builds a
		/// new object.
		/// </summary>
		public CachedCR_ZapisSoupisPraciOMI()
		{
		}

		/// <summary>
		/// Always tells the caching consumer that reports from this factory may be cached. The
		/// setter is empty, so the value cannot be changed.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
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
		/// Always false, so this factory never asks for database logon details to be shared between
		/// cached reports; assignments are ignored.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns the library's DEFAULT_TIMEOUT constant and never a value of its own; the setter
		/// drops any other timeout.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		/// <summary>
		/// Builds a new report object on every call and keeps no reference to it, so reuse across
		/// calls is left to whatever cache calls this method.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() 
		{
			CR_ZapisSoupisPraciOMI rptDoc = new CR_ZapisSoupisPraciOMI();

			// Passes this component's Site on to the report, so the report sits in the same
			// container context. When the component has not been sited, this assigns null.
			rptDoc.Site = this.Site;
			return rptDoc;
		}

		/// <summary>
		/// Ignores the request entirely and returns null for every call, so nothing from the
		/// request is added to the cache key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			return key;
		}
	} 
   
    /// <summary>
    /// Same layout and section mapping as CR_ZapisSoupisPraciOMI, eleven sections at indices 0
    /// through 10, but bound to CR_ZapisSoupisPraci_2013.rpt. Only the two resource strings differ.
    /// </summary>
    public class CR_ZapisSoupisPraci_2013 : CrystalDecisions.CrystalReports.Engine.ReportClass
    {

        public CR_ZapisSoupisPraci_2013()
        {
        }

		/// <summary>
		/// File name of the embedded 2013 definition; read-only in effect, since the setter does
		/// nothing.
		/// </summary>
		public override string ResourceName
        {
            get 
            { 
				return "CR_ZapisSoupisPraci_2013.rpt"; 
			}
            set
            {
				// Do nothing
            }
        }

        /// <summary>
        /// Constant true; writes are discarded.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Namespace plus ResourceName. It must match the embedded resource exactly, or the report
        /// cannot load its definition.
        /// </summary>
        public override string FullResourceName
        {
            get 
            { 
				return "AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci_2013.rpt"; 
			}
            set
            {
				// Do nothing
            }
        }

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
        
		/// <summary>
		/// Named Section7 but returns index 2. The mapping of names to indices here matches the OMI
		/// class position for position.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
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
        public CrystalDecisions.CrystalReports.Engine.Section Section4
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
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Last index used, 10, so the 2013 .rpt needs at least eleven sections.
                return ReportDefinition.Sections[10];
            }
        }
    }
 
	/// <summary>
	/// Factory for CR_ZapisSoupisPraci_2013 with the same constant cache settings as the OMI
	/// factory.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedCR_ZapisSoupisPraci_2013 : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedCR_ZapisSoupisPraci_2013()
		{
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
			
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns a fresh 2013 report each time, carrying this component's Site, which may be
		/// null.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() 
		{
			CR_ZapisSoupisPraci_2013 rptDoc = new CR_ZapisSoupisPraci_2013();

			rptDoc.Site = this.Site;
			return rptDoc;
		}

		/// <summary>
		/// Request is unused; the key is always null.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			return key;
		}
	} 
   
    /// <summary>
    /// Bound to CR_ZapisSoupisPraci_2015.rpt and otherwise identical to the 2013 class, including
    /// the eleven-section index mapping.
    /// </summary>
    public class CR_ZapisSoupisPraci_2015 : CrystalDecisions.CrystalReports.Engine.ReportClass
    {

        public CR_ZapisSoupisPraci_2015()
        {
        }

		/// <summary>
		/// File name of the embedded 2015 definition. Keep it in step with FullResourceName.
		/// </summary>
		public override string ResourceName
        {
            get 
            { 
				return "CR_ZapisSoupisPraci_2015.rpt"; 
			}
            set
            {
				// Do nothing
            }
        }

        /// <summary>
        /// Constant true, as in the other report classes.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Must equal the namespace, a dot and ResourceName for the 2015 resource to be found.
        /// </summary>
        public override string FullResourceName
        {
            get 
            { 
				return "AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci_2015.rpt"; 
			}
            set
            {
				// Do nothing
            }
        }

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
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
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
        public CrystalDecisions.CrystalReports.Engine.Section Section4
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
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 10 is the highest one used, so the 2015 .rpt must have eleven or more
                // sections.
                return ReportDefinition.Sections[10];
            }
        }
    }
 
	/// <summary>
	/// Factory for CR_ZapisSoupisPraci_2015. It is stateless, and its cache properties return the
	/// same constants as the other factories.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedCR_ZapisSoupisPraci_2015 : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedCR_ZapisSoupisPraci_2015()
		{
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
			
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		/// <summary>
		/// Each call yields a new, independent CR_ZapisSoupisPraci_2015 instance.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() 
		{
			CR_ZapisSoupisPraci_2015 rptDoc = new CR_ZapisSoupisPraci_2015();

			rptDoc.Site = this.Site;
			return rptDoc;
		}

		/// <summary>
		/// Always null, regardless of the request contents.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			return key;
		}
	} 
   
    /// <summary>
    /// Report type for CR_Zmena_soup_mnozPril5JRBUOMI.rpt. Unlike the other three classes, it
    /// exposes twenty-three sections, at indices 0 through 22, and its name-to-index mapping is its
    /// own.
    /// </summary>
    public class CR_Zmena_soup_mnozPril5JRBUOMI : CrystalDecisions.CrystalReports.Engine.ReportClass
    {

        public CR_Zmena_soup_mnozPril5JRBUOMI()
        {
        }

		/// <summary>
		/// File name of the embedded definition for this report; the empty setter keeps it fixed.
		/// </summary>
		public override string ResourceName
        {
            get 
            { 
				return "CR_Zmena_soup_mnozPril5JRBUOMI.rpt"; 
			}
            set
            {
				// Do nothing
            }
        }

        /// <summary>
        /// Constant true; assignments have no effect.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Namespace-qualified resource name built as namespace, dot and ResourceName; a mismatch
        /// with the embedded resource prevents loading.
        /// </summary>
        public override string FullResourceName
        {
            get 
            { 
				return "AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril5JRBUOMI.rpt"; 
			}
            set
            {
				// Do nothing
            }
        }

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
        
		/// <summary>
		/// Section23 is the third section (index 2) here, so do not carry over the index mapping of
		/// the other classes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section23
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
		/// <summary>
		/// Index 3, although the property is named Section22.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section22
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
		/// <summary>
		/// Index 4, although the property is named Section21.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section21
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section10
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section9
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section12
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section17
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section15
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        
		/// <summary>
		/// Section3 is index 12 in this report, not index 7 as in the other classes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section16
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section18
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section20
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section8
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section19
        {
            get
            {
                return ReportDefinition.Sections[17];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section14
        {
            get
            {
                return ReportDefinition.Sections[18];
            }
        }
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section11
        {
            get
            {
                return ReportDefinition.Sections[19];
            }
        }
        
		/// <summary>
		/// Index 20; Section4 here is near the end of the list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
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
        
		/// <summary>
		/// Highest index, 22: the definition must have at least twenty-three sections, or reading
		/// this property fails with an index out of range.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[22];
            }
        }
    }
 
	/// <summary>
	/// Factory for CR_Zmena_soup_mnozPril5JRBUOMI, following the same pattern as the other
	/// factories: it is always cacheable, shares no logon info, uses the default timeout and has no
	/// custom key.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedCR_Zmena_soup_mnozPril5JRBUOMI : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedCR_Zmena_soup_mnozPril5JRBUOMI()
		{
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
			
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		/// <summary>
		/// Creates a new report per call; the caller or cache decides whether to keep it.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() 
		{
			CR_Zmena_soup_mnozPril5JRBUOMI rptDoc = new CR_Zmena_soup_mnozPril5JRBUOMI();

			// Copies the factory's Site, which is null when the component was never sited, onto
			// the new report.
			rptDoc.Site = this.Site;
			return rptDoc;
		}

		/// <summary>
		/// The request parameter is never read, and the method returns null every time.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			return key;
		}
	} 
}
