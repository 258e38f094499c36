// Stand-in for Aspose.Cells (see Workbook.cs): file reading and writing. Excel files (.xls, .xlsx,
// .xlsm) go through NPOI 2.7.2; CSV, tab-separated text, HTML and SpreadsheetML 2003 are written
// here, and OpenDocument (.ods) with the cell values only. PDF is refused with NotSupportedException.
namespace Aspose.Cells
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Text;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.SS.Util;
    using NPOI.XSSF.UserModel;
    using Barva = System.Drawing.Color;
    using NFont = NPOI.SS.UserModel.IFont;
    using NCara = NPOI.SS.UserModel.FontUnderlineType;

    internal static class NpoiPrevod
    {
        internal static void Uloz(Workbook kniha, Stream cil, SaveFormat format)
        {
            switch (format)
            {
                // Unlike Aspose.Cells, this CSV uses a semicolon between fields. Aspose.Cells
                // writes a comma by default.
                case SaveFormat.CSV: UlozText(kniha, cil, ';'); return;
                case SaveFormat.TabDelimited: UlozText(kniha, cil, '\t'); return;
                case SaveFormat.Html: UlozHtml(kniha, cil); return;
                case SaveFormat.SpreadsheetML: UlozXml(kniha, cil); return;
                case SaveFormat.Ods: UlozOds(kniha, cil); return;
                // Aspose.Cells writes PDF from Workbook.Save, but here a PDF request throws
                // NotSupportedException instead.
                case SaveFormat.Pdf: throw new NotSupportedException("The Aspose.Cells stand-in writes no " + format + " files.");
            }
            IWorkbook wb = format == SaveFormat.Excel97To2003 ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var styly = new Dictionary<string, ICellStyle>();
            foreach (Worksheet list in kniha.Worksheets)
                UlozList(wb, list, styly);
            if (wb.NumberOfSheets == 0) wb.CreateSheet("Sheet1");
            wb.SetActiveSheet(Math.Max(0, Math.Min(kniha.Worksheets.ActiveSheetIndex, wb.NumberOfSheets - 1)));
            wb.Write(cil, true);
        }

        private static void UlozList(IWorkbook wb, Worksheet list, Dictionary<string, ICellStyle> styly)
        {
            ISheet sh = wb.CreateSheet(list.Name);
            Cells cells = list.Cells;
            foreach (Cell c in cells)
            {
                IRow r = sh.GetRow(c.Row) ?? sh.CreateRow(c.Row);
                ICell n = r.CreateCell(c.Column);
                if (c.Styl != null || cells.StylyRadku.ContainsKey(c.Row) || cells.StylySloupcu.ContainsKey(c.Column))
                    n.CellStyle = StylNpoi(wb, c.GetStyle(), styly);
                bool vzorec = false;
                if (c.IsFormula)
                    try
                    {
                        n.SetCellFormula(c.Formula.Substring(1));
                        vzorec = true;
                    }
                    catch (Exception) { }
                if (vzorec) continue;
                switch (c.Value)
                {
                    case null: break;
                    case string s: n.SetCellValue(s); break;
                    case bool b: n.SetCellValue(b); break;
                    case DateTime t:
                        n.SetCellValue(t);
                        if (c.Styl == null || (c.Styl.Number == 0 && c.Styl.Custom == null))
                        {
                            var s = c.GetStyle();
                            s.Number = 14;
                            n.CellStyle = StylNpoi(wb, s, styly);
                        }
                        break;
                    default: n.SetCellValue(Convert.ToDouble(c.Value, CultureInfo.InvariantCulture)); break;
                }
            }
            foreach (var p in cells.Sirky) sh.SetColumnWidth(p.Key, (int)Math.Min(255 * 256, Math.Round(p.Value * 256)));
            foreach (var p in cells.Vysky) (sh.GetRow(p.Key) ?? sh.CreateRow(p.Key)).HeightInPoints = (float)p.Value;
            foreach (int r in cells.SkryteRadky) (sh.GetRow(r) ?? sh.CreateRow(r)).ZeroHeight = true;
            foreach (int c in cells.SkryteSloupce) sh.SetColumnHidden(c, true);
            foreach (var a in cells.Slouceni) sh.AddMergedRegion(new CellRangeAddress(a.StartRow, a.EndRow, a.StartColumn, a.EndColumn));
            foreach (var g in cells.Skupiny)
                if (g.Item3) sh.GroupRow(g.Item1, g.Item2); else sh.GroupColumn(g.Item1, g.Item2);
            if (list.Zmrazeni != null)
                sh.CreateFreezePane(list.Zmrazeni[3], list.Zmrazeni[2], list.Zmrazeni[1], list.Zmrazeni[0]);
            sh.DisplayGridlines = list.IsGridlinesVisible;
            if (!string.IsNullOrEmpty(list.AutoFilter.Range)) sh.SetAutoFilter(CellRangeAddress.ValueOf(list.AutoFilter.Range));
            UlozStranku(sh, list.PageSetup);
            UlozObrazky(wb, sh, list);
            foreach (Hyperlink h in list.Hyperlinks)
            {
                var odkaz = wb.GetCreationHelper().CreateHyperlink(h.Address.StartsWith("#") ? HyperlinkType.Document : HyperlinkType.Url);
                odkaz.Address = h.Address.TrimStart('#');
                ((sh.GetRow(h.Area.StartRow) ?? sh.CreateRow(h.Area.StartRow)).GetCell(h.Area.StartColumn) ?? sh.GetRow(h.Area.StartRow).CreateCell(h.Area.StartColumn)).Hyperlink = odkaz;
            }
            foreach (var tvar in list.Shapes)
            {
                if (!(tvar is Drawing.ComboBox seznam) || string.IsNullOrEmpty(seznam.InputRange) || string.IsNullOrEmpty(seznam.LinkedCell)) continue;
                CellsHelper.CellNameToIndex(seznam.LinkedCell, out int r, out int c);
                var pomoc = sh.GetDataValidationHelper();
                var omezeni = pomoc.CreateFormulaListConstraint(seznam.InputRange);
                sh.AddValidationData(pomoc.CreateValidation(omezeni, new CellRangeAddressList(r, r, c, c)));
            }
        }

        private static void UlozStranku(ISheet sh, PageSetup ps)
        {
            sh.PrintSetup.Landscape = ps.Orientation == PageOrientationType.Landscape;
            sh.PrintSetup.PaperSize = (short)ps.PaperSize;
            if (ps.Zoom != 100) sh.PrintSetup.Scale = (short)ps.Zoom;
            sh.PrintSetup.FitWidth = (short)ps.FitToPagesWide;
            sh.PrintSetup.FitHeight = (short)ps.FitToPagesTall;
            const double palec = 2.54;
            sh.SetMargin(MarginType.LeftMargin, ps.LeftMargin / palec);
            sh.SetMargin(MarginType.RightMargin, ps.RightMargin / palec);
            sh.SetMargin(MarginType.TopMargin, ps.TopMargin / palec);
            sh.SetMargin(MarginType.BottomMargin, ps.BottomMargin / palec);
            sh.HorizontallyCenter = ps.CenterHorizontally;
            sh.PrintSetup.NoColor = false;
            sh.Header.Left = ps.GetHeader(0) ?? string.Empty;
            sh.Header.Center = ps.GetHeader(1) ?? string.Empty;
            sh.Header.Right = ps.GetHeader(2) ?? string.Empty;
            sh.Footer.Left = ps.GetFooter(0) ?? string.Empty;
            sh.Footer.Center = ps.GetFooter(1) ?? string.Empty;
            sh.Footer.Right = ps.GetFooter(2) ?? string.Empty;
        }

        private static void UlozObrazky(IWorkbook wb, ISheet sh, Worksheet list)
        {
            if (list.Pictures.Count == 0) return;
            IDrawing kresba = sh.CreateDrawingPatriarch();
            foreach (Drawing.Picture p in list.Pictures)
            {
                // Only PNG data, found by the signature letters at bytes 1 to 3, is marked as PNG.
                // Anything else is handed to NPOI as JPEG, whereas Aspose.Cells detects the
                // picture format itself.
                bool png = p.Data.Length > 3 && p.Data[1] == 'P' && p.Data[2] == 'N' && p.Data[3] == 'G';
                int i = wb.AddPicture(p.Data, png ? PictureType.PNG : PictureType.JPEG);
                IClientAnchor kotva = wb.GetCreationHelper().CreateClientAnchor();
                kotva.Col1 = p.UpperLeftColumn;
                kotva.Row1 = p.UpperLeftRow;
                // Each picture is stretched over two columns and three rows from its top-left
                // cell, whatever its own size. Aspose.Cells keeps the picture's own size.
                kotva.Col2 = p.UpperLeftColumn + 2;
                kotva.Row2 = p.UpperLeftRow + 3;
                kresba.CreatePicture(kotva, i);
            }
        }

        private static ICellStyle StylNpoi(IWorkbook wb, Style s, Dictionary<string, ICellStyle> styly)
        {
            string klic = Klic(s);
            if (styly.TryGetValue(klic, out var hotovy)) return hotovy;
            ICellStyle st = wb.CreateCellStyle();
            NFont f = wb.CreateFont();
            f.FontName = s.Font.Name;
            f.FontHeightInPoints = s.Font.Size;
            f.IsBold = s.Font.IsBold;
            f.IsItalic = s.Font.IsItalic;
            f.IsStrikeout = s.Font.IsStrikeout;
            f.Underline = s.Font.Underline == FontUnderlineType.None ? NCara.None : s.Font.Underline == FontUnderlineType.Double ? NCara.Double : NCara.Single;
            if (f is XSSFFont xf) xf.SetColor(XColor(s.Font.Color));
            else f.Color = Index(wb, s.Font.Color);
            st.SetFont(f);
            st.Alignment = Vodorovne(s.HorizontalAlignment);
            st.VerticalAlignment = Svisle(s.VerticalAlignment);
            st.WrapText = s.IsTextWrapped;
            st.ShrinkToFit = s.ShrinkToFit;
            st.IsLocked = s.IsLocked;
            st.Indention = (short)s.IndentLevel;
            st.Rotation = (short)(s.RotationAngle < 0 && s.RotationAngle >= -90 ? 90 - s.RotationAngle : s.RotationAngle > 90 ? 90 : s.RotationAngle);
            if (s.Pattern != BackgroundType.None)
            {
                st.FillPattern = s.Pattern == BackgroundType.Solid ? FillPattern.SolidForeground : (FillPattern)Math.Min((int)s.Pattern, 18);
                if (st is XSSFCellStyle xs)
                {
                    if (!s.ForegroundColor.IsEmpty) xs.SetFillForegroundColor(XColor(s.ForegroundColor));
                    if (!s.BackgroundColor.IsEmpty) xs.SetFillBackgroundColor(XColor(s.BackgroundColor));
                }
                else
                {
                    if (!s.ForegroundColor.IsEmpty) st.FillForegroundColor = Index(wb, s.ForegroundColor);
                    if (!s.BackgroundColor.IsEmpty) st.FillBackgroundColor = Index(wb, s.BackgroundColor);
                }
            }
            Border l = s.Borders[BorderType.LeftBorder], r = s.Borders[BorderType.RightBorder], t = s.Borders[BorderType.TopBorder], b = s.Borders[BorderType.BottomBorder];
            st.BorderLeft = Cara(l.LineStyle);
            st.BorderRight = Cara(r.LineStyle);
            st.BorderTop = Cara(t.LineStyle);
            st.BorderBottom = Cara(b.LineStyle);
            if (st is XSSFCellStyle x)
            {
                x.SetLeftBorderColor(XColor(l.Color));
                x.SetRightBorderColor(XColor(r.Color));
                x.SetTopBorderColor(XColor(t.Color));
                x.SetBottomBorderColor(XColor(b.Color));
            }
            else
            {
                st.LeftBorderColor = Index(wb, l.Color);
                st.RightBorderColor = Index(wb, r.Color);
                st.TopBorderColor = Index(wb, t.Color);
                st.BottomBorderColor = Index(wb, b.Color);
            }
            if (!string.IsNullOrEmpty(s.Custom)) st.DataFormat = wb.CreateDataFormat().GetFormat(s.Custom);
            else if (s.Number > 0) st.DataFormat = (short)s.Number;
            styly[klic] = st;
            return st;
        }

        private static string Klic(Style s)
        {
            var sb = new StringBuilder();
            sb.Append(s.Font.Name).Append('|').Append(s.Font.Size).Append(s.Font.IsBold).Append(s.Font.IsItalic).Append(s.Font.IsStrikeout)
              .Append(s.Font.Underline).Append(s.Font.Color.ToArgb()).Append('|').Append(s.HorizontalAlignment).Append(s.VerticalAlignment)
              .Append(s.IsTextWrapped).Append(s.ShrinkToFit).Append(s.IsLocked).Append(s.IndentLevel).Append(s.RotationAngle).Append(s.Pattern)
              .Append(s.ForegroundColor.ToArgb()).Append(s.BackgroundColor.ToArgb()).Append(s.Number).Append('|').Append(s.Custom);
            foreach (Border b in s.Borders) sb.Append(b.LineStyle).Append(b.Color.ToArgb());
            return sb.ToString();
        }

        private static XSSFColor XColor(Barva c) => new XSSFColor(new[] { c.R, c.G, c.B });

        private static short Index(IWorkbook wb, Barva c)
        {
            if (c.IsEmpty) return NPOI.HSSF.Util.HSSFColor.Automatic.Index;
            var paleta = ((HSSFWorkbook)wb).GetCustomPalette();
            var b = paleta.FindColor(c.R, c.G, c.B) ?? paleta.FindSimilarColor(c.R, c.G, c.B);
            return b.Indexed;
        }

        private static HorizontalAlignment Vodorovne(TextAlignmentType t)
        {
            switch (t)
            {
                case TextAlignmentType.Left: return HorizontalAlignment.Left;
                case TextAlignmentType.Center: return HorizontalAlignment.Center;
                case TextAlignmentType.Right: return HorizontalAlignment.Right;
                case TextAlignmentType.Justify: return HorizontalAlignment.Justify;
                case TextAlignmentType.Fill: return HorizontalAlignment.Fill;
                case TextAlignmentType.CenterAcross: return HorizontalAlignment.CenterSelection;
                case TextAlignmentType.Distributed: return HorizontalAlignment.Distributed;
                default: return HorizontalAlignment.General;
            }
        }

        private static VerticalAlignment Svisle(TextAlignmentType t)
        {
            switch (t)
            {
                case TextAlignmentType.Top: return VerticalAlignment.Top;
                case TextAlignmentType.Center: return VerticalAlignment.Center;
                case TextAlignmentType.Justify: return VerticalAlignment.Justify;
                case TextAlignmentType.Distributed: return VerticalAlignment.Distributed;
                default: return VerticalAlignment.Bottom;
            }
        }

        private static readonly BorderStyle[] Cary =
        {
            BorderStyle.None, BorderStyle.Thin, BorderStyle.Medium, BorderStyle.Dashed, BorderStyle.Dotted, BorderStyle.Thick, BorderStyle.Double,
            BorderStyle.Hair, BorderStyle.MediumDashed, BorderStyle.DashDot, BorderStyle.MediumDashDot, BorderStyle.DashDotDot,
            BorderStyle.MediumDashDotDot, BorderStyle.SlantedDashDot
        };

        private static BorderStyle Cara(CellBorderType t) => Cary[(int)t];

        private static CellBorderType Cara(BorderStyle t) => (CellBorderType)Math.Max(0, Array.IndexOf(Cary, t));

        // ---- reading ----

        internal static void Nacti(Workbook kniha, Stream zdroj)
        {
            // Reading brings in values, cached formula results, cell styles, row heights, column
            // widths, hidden rows and columns, merges, gridlines and page orientation. Pictures,
            // hyperlinks, freeze panes, auto filters, groups, combo box validations and the rest
            // of the page setup are not loaded, though Aspose.Cells loads them.
            IWorkbook wb = WorkbookFactory.Create(zdroj);
            var styly = new Dictionary<short, Style>();
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                ISheet sh = wb.GetSheetAt(i);
                Worksheet list = kniha.Worksheets.Add(sh.SheetName);
                Cells cells = list.Cells;
                int maxSloupec = -1;
                for (int r = sh.FirstRowNum; r <= sh.LastRowNum; r++)
                {
                    IRow radek = sh.GetRow(r);
                    if (radek == null) continue;
                    if (radek.IsFormatted || radek.Height != sh.DefaultRowHeight) cells.SetRowHeight(r, radek.HeightInPoints);
                    if (radek.ZeroHeight) cells.SkryteRadky.Add(r);
                    foreach (ICell n in radek.Cells)
                    {
                        Cell c = cells[r, n.ColumnIndex];
                        maxSloupec = Math.Max(maxSloupec, n.ColumnIndex);
                        if (n.CellStyle != null && n.CellStyle.Index != 0)
                        {
                            if (!styly.TryGetValue(n.CellStyle.Index, out var s))
                                styly[n.CellStyle.Index] = s = StylZNpoi(wb, n.CellStyle);
                            c.Styl = s.Kopie();
                        }
                        if (n.CellType == CellType.Formula)
                        {
                            c.Formula = n.CellFormula;
                            // Formulas are not recalculated on load. The cell takes the result
                            // NPOI cached in the file.
                            c.NastavVysledek(Hodnota(n, n.CachedFormulaResultType));
                        }
                        else
                            c.NastavVysledek(Hodnota(n, n.CellType));
                    }
                }
                for (int s = 0; s <= maxSloupec; s++)
                {
                    double w = sh.GetColumnWidth(s);
                    if (w != sh.DefaultColumnWidth * 256) cells.SetColumnWidth(s, w / 256.0);
                    if (sh.IsColumnHidden(s)) cells.SkryteSloupce.Add(s);
                }
                for (int m = 0; m < sh.NumMergedRegions; m++)
                {
                    CellRangeAddress a = sh.GetMergedRegion(m);
                    cells.Slouceni.Add(CellArea.CreateCellArea(a.FirstRow, a.FirstColumn, a.LastRow, a.LastColumn));
                }
                list.IsGridlinesVisible = sh.DisplayGridlines;
                list.PageSetup.Orientation = sh.PrintSetup.Landscape ? PageOrientationType.Landscape : PageOrientationType.Portrait;
            }
            if (wb.NumberOfSheets > 0) kniha.Worksheets.ActiveSheetIndex = wb.ActiveSheetIndex;
        }

        private static object Hodnota(ICell n, CellType typ)
        {
            switch (typ)
            {
                case CellType.Numeric: return DateUtil.IsCellDateFormatted(n) ? (object)n.DateCellValue : n.NumericCellValue;
                case CellType.String: return n.StringCellValue;
                case CellType.Boolean: return n.BooleanCellValue;
                default: return null;
            }
        }

        private static Style StylZNpoi(IWorkbook wb, ICellStyle st)
        {
            var s = new Style();
            NFont f = st.GetFont(wb);
            s.Font.Name = f.FontName;
            s.Font.Size = f.FontHeightInPoints;
            s.Font.IsBold = f.IsBold;
            s.Font.IsItalic = f.IsItalic;
            s.Font.IsStrikeout = f.IsStrikeout;
            s.Font.Underline = f.Underline == NCara.None ? FontUnderlineType.None : f.Underline == NCara.Double ? FontUnderlineType.Double : FontUnderlineType.Single;
            s.Font.Color = f is XSSFFont xf ? ZBarvy(xf.GetXSSFColor()) : ZIndexu(wb, f.Color, Barva.Black);
            s.HorizontalAlignment = st.Alignment == HorizontalAlignment.Left ? TextAlignmentType.Left : st.Alignment == HorizontalAlignment.Center ? TextAlignmentType.Center
                : st.Alignment == HorizontalAlignment.Right ? TextAlignmentType.Right : st.Alignment == HorizontalAlignment.Justify ? TextAlignmentType.Justify : TextAlignmentType.General;
            s.VerticalAlignment = st.VerticalAlignment == VerticalAlignment.Top ? TextAlignmentType.Top : st.VerticalAlignment == VerticalAlignment.Center ? TextAlignmentType.Center : TextAlignmentType.Bottom;
            s.IsTextWrapped = st.WrapText;
            s.ShrinkToFit = st.ShrinkToFit;
            s.IsLocked = st.IsLocked;
            s.IndentLevel = st.Indention;
            s.RotationAngle = st.Rotation > 90 ? 90 - st.Rotation : st.Rotation;
            if (st.FillPattern != FillPattern.NoFill)
            {
                s.Pattern = st.FillPattern == FillPattern.SolidForeground ? BackgroundType.Solid : (BackgroundType)(int)st.FillPattern;
                if (st is XSSFCellStyle xs)
                {
                    s.ForegroundColor = ZBarvy(xs.FillForegroundXSSFColor);
                    s.BackgroundColor = ZBarvy(xs.FillBackgroundXSSFColor);
                }
                else
                {
                    s.ForegroundColor = ZIndexu(wb, st.FillForegroundColor, Barva.Empty);
                    s.BackgroundColor = ZIndexu(wb, st.FillBackgroundColor, Barva.Empty);
                }
            }
            Nastav(s.Borders[BorderType.LeftBorder], st.BorderLeft, st is XSSFCellStyle x1 ? ZBarvy(x1.LeftBorderXSSFColor) : ZIndexu(wb, st.LeftBorderColor, Barva.Black));
            Nastav(s.Borders[BorderType.RightBorder], st.BorderRight, st is XSSFCellStyle x2 ? ZBarvy(x2.RightBorderXSSFColor) : ZIndexu(wb, st.RightBorderColor, Barva.Black));
            Nastav(s.Borders[BorderType.TopBorder], st.BorderTop, st is XSSFCellStyle x3 ? ZBarvy(x3.TopBorderXSSFColor) : ZIndexu(wb, st.TopBorderColor, Barva.Black));
            Nastav(s.Borders[BorderType.BottomBorder], st.BorderBottom, st is XSSFCellStyle x4 ? ZBarvy(x4.BottomBorderXSSFColor) : ZIndexu(wb, st.BottomBorderColor, Barva.Black));
            string format = st.GetDataFormatString();
            if (st.DataFormat > 0 && st.DataFormat < 50 && BuiltinFormats.GetBuiltinFormat(st.DataFormat) == format) s.Number = st.DataFormat;
            else if (st.DataFormat > 0) s.Custom = format;
            return s;
        }

        private static void Nastav(Border b, BorderStyle cara, Barva barva)
        {
            b.LineStyle = Cara(cara);
            b.Color = barva.IsEmpty ? Barva.Black : barva;
        }

        private static Barva ZBarvy(XSSFColor c)
        {
            byte[] rgb = c?.RGB;
            return rgb == null || rgb.Length < 3 ? Barva.Empty : Barva.FromArgb(rgb[rgb.Length - 3], rgb[rgb.Length - 2], rgb[rgb.Length - 1]);
        }

        private static Barva ZIndexu(IWorkbook wb, short index, Barva vychozi)
        {
            if (index == NPOI.HSSF.Util.HSSFColor.Automatic.Index || !(wb is HSSFWorkbook h)) return vychozi;
            var b = h.GetCustomPalette().GetColor(index);
            if (b == null) return vychozi;
            byte[] t = b.GetTriplet();
            return Barva.FromArgb(t[0], t[1], t[2]);
        }

        // ---- text formats written here ----

        private static void UlozText(Workbook kniha, Stream cil, char oddelovac)
        {
            var w = new StreamWriter(cil, Encoding.UTF8);
            foreach (Worksheet list in kniha.Worksheets)
            {
                Cells c = list.Cells;
                for (int r = 0; r <= c.MaxDataRow; r++)
                {
                    // Only the first worksheet is written, because the loop breaks after it.
                    // Values come from StringValue, not from any Aspose.Cells number-format export
                    // setting.
                    var pole = Enumerable.Range(0, c.MaxDataColumn + 1).Select(s => c[r, s].StringValue).Select(s => s.IndexOfAny(new[] { oddelovac, '"', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s);
                    w.WriteLine(string.Join(oddelovac.ToString(), pole));
                }
                break;
            }
            w.Flush();
        }

        private static void UlozHtml(Workbook kniha, Stream cil)
        {
            var w = new StreamWriter(cil, Encoding.UTF8);
            // The HTML is a bare bordered table per sheet, holding the text of each cell only.
            // Fonts, fills, widths and merges are dropped, whereas Aspose.Cells carries formatting
            // into its HTML output.
            w.Write("<html><head><meta charset=\"utf-8\"></head><body>");
            foreach (Worksheet list in kniha.Worksheets)
            {
                Cells c = list.Cells;
                w.Write("<h2>" + SecurityElement.Escape(list.Name) + "</h2><table border=\"1\">");
                for (int r = 0; r <= c.MaxDataRow; r++)
                {
                    w.Write("<tr>");
                    for (int s = 0; s <= c.MaxDataColumn; s++) w.Write("<td>" + SecurityElement.Escape(c[r, s].StringValue) + "</td>");
                    w.Write("</tr>");
                }
                w.Write("</table>");
            }
            w.Write("</body></html>");
            w.Flush();
        }

        /// <summary>An OpenDocument spreadsheet holding the sheets' values (no formatting).</summary>
        private static void UlozOds(Workbook kniha, Stream cil)
        {
            using (var zip = new System.IO.Compression.ZipArchive(cil, System.IO.Compression.ZipArchiveMode.Create, true))
            {
                Action<string, string, System.IO.Compression.CompressionLevel> zapis = (jmeno, text, uroven) =>
                {
                    using (var w = new StreamWriter(zip.CreateEntry(jmeno, uroven).Open(), new UTF8Encoding(false))) w.Write(text);
                };
                zapis("mimetype", "application/vnd.oasis.opendocument.spreadsheet", System.IO.Compression.CompressionLevel.NoCompression);
                zapis("META-INF/manifest.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\">"
                    + "<manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"application/vnd.oasis.opendocument.spreadsheet\"/>"
                    + "<manifest:file-entry manifest:full-path=\"content.xml\" manifest:media-type=\"text/xml\"/></manifest:manifest>", System.IO.Compression.CompressionLevel.Optimal);
                var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" "
                    + "xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" office:version=\"1.2\"><office:body><office:spreadsheet>");
                foreach (Worksheet list in kniha.Worksheets)
                {
                    Cells c = list.Cells;
                    sb.Append("<table:table table:name=\"").Append(SecurityElement.Escape(list.Name)).Append("\">");
                    for (int r = 0; r <= c.MaxDataRow; r++)
                    {
                        sb.Append("<table:table-row>");
                        for (int s = 0; s <= c.MaxDataColumn; s++)
                        {
                            Cell b = c[r, s];
                            if (b.Type == CellValueType.IsNumeric)
                                sb.Append("<table:table-cell office:value-type=\"float\" office:value=\"").Append(b.DoubleValue.ToString(CultureInfo.InvariantCulture)).Append("\"/>");
                            else if (b.Value == null)
                                sb.Append("<table:table-cell/>");
                            else
                                sb.Append("<table:table-cell office:value-type=\"string\"><text:p>").Append(SecurityElement.Escape(b.StringValue)).Append("</text:p></table:table-cell>");
                        }
                        sb.Append("</table:table-row>");
                    }
                    sb.Append("</table:table>");
                }
                zapis("content.xml", sb.Append("</office:spreadsheet></office:body></office:document-content>").ToString(), System.IO.Compression.CompressionLevel.Optimal);
            }
        }

        private static void UlozXml(Workbook kniha, Stream cil)
        {
            var w = new StreamWriter(cil, new UTF8Encoding(false));
            // The SpreadsheetML output holds cell values with their types only. Styles, widths,
            // merges and formulas are not written, unlike Aspose.Cells, which saves them.
            w.Write("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            foreach (Worksheet list in kniha.Worksheets)
            {
                Cells c = list.Cells;
                w.Write("<Worksheet ss:Name=\"" + SecurityElement.Escape(list.Name) + "\"><Table>");
                for (int r = 0; r <= c.MaxDataRow; r++)
                {
                    w.Write("<Row>");
                    for (int s = 0; s <= c.MaxDataColumn; s++)
                    {
                        Cell b = c[r, s];
                        string typ = b.Type == CellValueType.IsNumeric ? "Number" : b.Type == CellValueType.IsBool ? "Boolean" : "String";
                        string v = b.Type == CellValueType.IsNumeric ? b.DoubleValue.ToString(CultureInfo.InvariantCulture) : b.Type == CellValueType.IsBool ? (b.BoolValue ? "1" : "0") : b.StringValue;
                        w.Write("<Cell><Data ss:Type=\"" + typ + "\">" + SecurityElement.Escape(v) + "</Data></Cell>");
                    }
                    w.Write("</Row>");
                }
                w.Write("</Table></Worksheet>");
            }
            w.Write("</Workbook>");
            w.Flush();
        }
    }
}
