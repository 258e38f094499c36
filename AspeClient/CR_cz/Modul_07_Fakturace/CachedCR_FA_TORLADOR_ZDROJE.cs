/*
 * Lets the Crystal Reports cache produce CR_FA_TORLADOR_ZDROJE reports through ICachedReport. The
 * cache reads the three properties to decide whether to keep a report, for how long and with what
 * logon sharing. It calls CreateReport when it needs a document and GetCustomizedCacheKey when it
 * needs a key. Every answer is a constant or a newly built report, so no state is shared between
 * calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.CR_cz.Modul_07_Fakturace;
using CrystalDecisions.ReportSource;

namespace AspeClient.CR_cz.Modul_07_Fakturace
{
    /// <summary>
    /// Cache wrapper for the CR_FA_TORLADOR_ZDROJE layout; it keeps the same rules as the other
    /// invoice wrappers in this module.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCR_FA_TORLADOR_ZDROJE : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedCR_FA_TORLADOR_ZDROJE()
        {
        }

        /// <summary>
        /// Both attributes keep this fixed value out of the property grid and out of
        /// designer-generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return (true);
            }
            // Setting the property has no effect, and the getter still returns true.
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
                return (false);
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
                // Uses the library's default timeout rather than a value of its own.
                return (CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT);
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Builds a new CR_FA_TORLADOR_ZDROJE on every request instead of reusing an earlier
            // one.
            CR_FA_TORLADOR_ZDROJE rpt = new CR_FA_TORLADOR_ZDROJE();
            // Gives the report the wrapper's component site, which is null when the wrapper is not
            // sited.
            rpt.Site = this.Site;
            return (rpt);
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Null means no custom key is offered, and the request argument goes unused.
            string key = null;

            return (key);
        }
    }

}
