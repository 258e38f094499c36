// Stand-in for Crystal Reports' viewer control, CrystalDecisions.Windows.Forms.CrystalReportViewer
// (SAP Crystal Reports for .NET), which no registry serves. It lays no pages out: it shows the
// report's name and the rows of the data the report was given, one table after another.
namespace CrystalDecisions.Windows.Forms
{
    using System.Data;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;

    public class CrystalReportViewer : UserControl
    {
        private readonly Label nazev = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly DataGridView radky = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(radky);
            Controls.Add(nazev);
        }

        public int ActiveViewIndex { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
        public bool EnableDrillDown { get; set; } = true;
        public bool ShowGroupTreeButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;

        /// <summary>A ReportDocument, or an ICachedReport whose CreateReport() gives one.</summary>
        public object ReportSource
        {
            get => reportSource;
            set
            {
                reportSource = value;
                ReportDocument report = value as ReportDocument ?? (value as ICachedReport)?.CreateReport();
                nazev.Text = report?.Name ?? string.Empty;
                radky.DataSource = null;
                DataSet data = report?.Data;
                if (data != null && data.Tables.Count > 0)
                {
                    var spojena = new DataTable();
                    foreach (DataTable t in data.Tables)
                        spojena.Merge(t, false, MissingSchemaAction.Add);
                    radky.DataSource = spojena;
                }
            }
        }

        /// <summary>The rows on show: the data given to the report, every table merged in turn.</summary>
        internal DataGridView Radky => radky;
    }
}
