/*
 * Serves the CR_Faktura_SELDARO report to the Crystal Reports cache. It gives fixed answers for
 * whether to cache, how long to keep the report and whether to share logons, builds a new report
 * in CreateReport and returns no custom key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.CR_cz.Modul_07_Fakturace;
using CrystalDecisions.ReportSource;

namespace AspeClient.CR_cz.Modul_07_Fakturace    {
  [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
  public class CachedCR_Faktura_SELDARO : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport  {
    public CachedCR_Faktura_SELDARO() {
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public  virtual  bool IsCacheable {
      get {
        return (true);
      }
      set {
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public  virtual  bool ShareDBLogonInfo {
      get {
        // Always false, so cached copies are not flagged as sharing database logon details.
        return (false);
      }
      set {
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public  virtual  System.TimeSpan CacheTimeOut {
      get {
        return (CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT);
      }
      set {
        }
    }

    public  virtual  CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
      // A new report is built on every call and carries over this component's site.
      CR_Faktura_SELDARO rpt = new CR_Faktura_SELDARO();
      rpt.Site = this.Site;
      return (rpt);
    }

    public  virtual  string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
      // Stays null, so the request is ignored.
      string key = null;

      return (key);
    }
  }

}
