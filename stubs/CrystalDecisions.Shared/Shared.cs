// Stand-in for Crystal Reports' CrystalDecisions.Shared assembly (SAP Crystal Reports for .NET),
// which no registry serves. It holds only what the client calls: export options and destinations,
// the request context of cached reports, parameter values and the enumerations the client names.
namespace CrystalDecisions.Shared
{
    using System.Collections;
    using System.Collections.Generic;

    public enum ExportFormatType
    {
        NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat, HTML32, HTML40,
        ExcelRecord, Text, CharacterSeparatedValues, TabSeperatedText, EditableRTF, Xml, ExcelWorkbook
    }

    public enum ExportDestinationType { NoDestination, DiskFile, ExchangeFolder, MicrosoftMail }

    public enum ReportObjectKind { FieldObject, TextObject, LineObject, BoxObject, SubreportObject, PictureObject, ChartObject, CrossTabObject, BlobFieldObject, MapObject, OlapGridObject, FieldHeadingObject, FlashObject }

    public enum SortDirection { AscendingOrder, DescendingOrder, BottomNOrder, TopNOrder, OriginalOrder, SpecifiedOrder }

    public enum PaperOrientation { DefaultPaperOrientation, Portrait, Landscape }

    public enum PaperSize { DefaultPaperSize, PaperLetter, PaperLetterSmall, PaperTabloid, PaperLedger, PaperLegal, PaperStatement, PaperExecutive, PaperA3, PaperA4, PaperA4Small, PaperA5 }

    /// <summary>Where and how a report is exported; the engine reads these in Export().</summary>
    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }
        public ExportDestinationType ExportDestinationType { get; set; }
        public object FormatOptions { get; set; }
        public object DestinationOptions { get; set; }
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class HTMLFormatOptions
    {
        public string HTMLFileName { get; set; }
        public bool HTMLEnableSeparatedPages { get; set; }
        public bool HTMLHasPageNavigator { get; set; }
        public string HTMLBaseFolderName { get; set; }
    }

    /// <summary>What a viewer or page request asks of a cached report.</summary>
    public class RequestContext
    {
    }

    public interface IParameterField
    {
        string Name { get; }
        ParameterValues CurrentValues { get; set; }
    }

    public abstract class ParameterValue
    {
        public abstract bool IsRange { get; }
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
        public override bool IsRange => false;
    }

    public class ParameterValues : List<ParameterValue>
    {
        public void AddValue(object value) => Add(new ParameterDiscreteValue { Value = value });
    }
}
