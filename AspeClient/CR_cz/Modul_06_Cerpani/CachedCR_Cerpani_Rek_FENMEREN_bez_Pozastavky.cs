/*
 * Exposes the CR_Cerpani_Rek_FENMEREN_bez_Pozastavky report through ICachedReport in the same
 * fixed pattern. The properties ignore assignment, the key method returns null, and CreateReport
 * builds a new document on each call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace AspeClient.CR_cz.Modul_06_Cerpani {
	#region  Class CachedCR_Cerpani_Rek_FENMEREN_bez_Pozastavky 

	/// <summary>
	/// Cache provider for the CR_Cerpani_Rek_FENMEREN_bez_Pozastavky report; its settings are fixed and
	/// do not depend on the request.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCR_Cerpani_Rek_FENMEREN_bez_Pozastavky : System.ComponentModel.Component, ICachedReport {

		public CachedCR_Cerpani_Rek_FENMEREN_bez_Pozastavky() {
		}

		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get {
				return (true);
			}
			set {
			}
		}


		/// <summary>
		/// Always false; the empty setter discards assignments, and the attributes keep the
		/// property out of the designer.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// The timeout comes from the shared CachedReportConstants.DEFAULT_TIMEOUT, so changing
        /// that constant changes all three providers here.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
		   }
			set
			{
            }
        }

		public virtual ReportDocument CreateReport() {		
			return new CR_Cerpani_Rek_FENMEREN_bez_Pozastavky { Site = this.Site } ;
		}


		/// <summary>
		/// Null for every request, because the argument is not used.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request) {
			string key = null;
			return key;
		}
	}
	#endregion
}
