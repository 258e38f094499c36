/*
 * Builds a one-row DataSet, binds it to a small report class, sets a formula field and exports the
 * report as HTML 4.0 to a temp file. It then reads that file back and checks that it holds both
 * the report's resource name and the row's value.
 */
using System.Data;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Xunit;

namespace AspeTests.Stubs
{
    public class CrystalStubTests
    {
        /// <summary>
        /// ResourceName is fixed and its setter ignores writes. Section3 is the section at index 2,
        /// which is the third one.
        /// </summary>
        private class CR_Zkouska : ReportClass
        {
            public override string ResourceName { get => "CR_Zkouska.rpt"; set { } }
            public Section Section3 => ReportDefinition.Sections[2];
        }

        [Fact]
        public void ExportZapiseDataSestavy()
        {
            // ReportBase sets the data source, a formula text and exports through ExportOptions to a disk file.
            var ds = new DataSet();
            var t = ds.Tables.Add("Polozky");
            t.Columns.Add("kod");
            t.Rows.Add("801-1");
            var report = new CR_Zkouska();
            Assert.NotNull(report.Section3);
            report.SetDataSource(ds);
            // The formula text keeps its inner quotes, so the formula yields the string literal
            // 3.1 rather than a number.
            report.DataDefinition.FormulaFields["cisloSestavy"].Text = "\"3.1\"";
            string soubor = Path.Combine(Path.GetTempPath(), "crystal-stub.htm");
            report.ExportOptions.DestinationOptions = new DiskFileDestinationOptions { DiskFileName = soubor };
            report.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            report.ExportOptions.ExportFormatType = ExportFormatType.HTML40;
            report.Export();

            string html = File.ReadAllText(soubor);
            // The resource name CR_Zkouska.rpt contains CR_Zkouska, so either form in the output
            // passes.
            Assert.Contains("CR_Zkouska", html);
            Assert.Contains("801-1", html);
        }
    }
}
