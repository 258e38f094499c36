// Stand-in for GemBox.Spreadsheet (see ExcelFile.cs): .xls/.xlsx reading and writing through NPOI 2.7.2.
namespace GemBox.Spreadsheet
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.SS.Util;
    using NPOI.XSSF.UserModel;
    using Barva = System.Drawing.Color;
    using NHorizontal = NPOI.SS.UserModel.HorizontalAlignment;
    using NVertical = NPOI.SS.UserModel.VerticalAlignment;
    using NVzor = NPOI.SS.UserModel.FillPattern;

    internal static class NpoiPrevod
    {
        private static readonly BorderStyle[] Cary = { BorderStyle.None, BorderStyle.Thin, BorderStyle.Medium, BorderStyle.Dashed, BorderStyle.Dotted, BorderStyle.Thick, BorderStyle.Double, BorderStyle.Hair };
        private static readonly NVzor[] Vzory = { NVzor.NoFill, NVzor.SolidForeground, NVzor.FineDots, NVzor.SparseDots, NVzor.AltBars, NVzor.LeastDots, NVzor.LessDots };

        internal static void Uloz(ExcelFile soubor, Stream cil, bool xlsx)
        {
            IWorkbook wb = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            var styly = new Dictionary<CellStyle, ICellStyle>();
            foreach (ExcelWorksheet list in soubor.Worksheets)
            {
                ISheet sh = wb.CreateSheet(list.Name);
                foreach (ExcelCell c in list.Bunky.Values)
                {
                    ICell n = (sh.GetRow(c.Row) ?? sh.CreateRow(c.Row)).CreateCell(c.Column);
                    var styl = c.Styl ?? (list.Rows.Styly.TryGetValue(c.Row, out var rs) ? rs : null);
                    if (styl != null) n.CellStyle = Styl(wb, styl, styly);
                    if (!string.IsNullOrEmpty(c.Formula))
                        try { n.SetCellFormula(c.Formula.TrimStart('=')); continue; }
                        catch (Exception) { }
                    switch (c.Value)
                    {
                        case null: break;
                        case string s: n.SetCellValue(s); break;
                        case bool b: n.SetCellValue(b); break;
                        case DateTime t: n.SetCellValue(t); break;
                        case IConvertible k when !(c.Value is char): n.SetCellValue(k.ToDouble(CultureInfo.InvariantCulture)); break;
                        default: n.SetCellValue(c.Value.ToString()); break;
                    }
                }
                foreach (var p in list.Columns.Sirky) sh.SetColumnWidth(p.Key, Math.Min(p.Value, 255 * 256));
                foreach (int c in list.Columns.Skryte) sh.SetColumnHidden(c, true);
                foreach (var p in list.Rows.Vysky) (sh.GetRow(p.Key) ?? sh.CreateRow(p.Key)).Height = (short)p.Value;
                foreach (int r in list.Rows.Skryte) (sh.GetRow(r) ?? sh.CreateRow(r)).ZeroHeight = true;
                foreach (var r in list.Slouceni) sh.AddMergedRegion(new CellRangeAddress(r.FirstRowIndex, r.LastRowIndex, r.FirstColumnIndex, r.LastColumnIndex));
                if (list.Panely != null) sh.CreateFreezePane(list.Panely.SplitColumn, list.Panely.SplitRow);
                if (list.Protected) sh.ProtectSheet(string.Empty);
            }
            if (wb.NumberOfSheets == 0) wb.CreateSheet("Sheet1");
            wb.Write(cil, true);
        }

        private static ICellStyle Styl(IWorkbook wb, CellStyle s, Dictionary<CellStyle, ICellStyle> styly)
        {
            if (styly.TryGetValue(s, out var st)) return st;
            st = wb.CreateCellStyle();
            IFont f = wb.CreateFont();
            f.FontName = s.Font.Name;
            f.FontHeight = s.Font.Size;
            f.IsBold = s.Font.Weight >= ExcelFont.BoldWeight;
            f.IsItalic = s.Font.Italic;
            f.IsStrikeout = s.Font.Strikeout;
            f.Underline = s.Font.UnderlineStyle == UnderlineStyle.None ? FontUnderlineType.None : s.Font.UnderlineStyle == UnderlineStyle.Double ? FontUnderlineType.Double : FontUnderlineType.Single;
            if (f is XSSFFont xf) xf.SetColor(XBarva(s.Font.Color)); else f.Color = Index(wb, s.Font.Color);
            st.SetFont(f);
            st.Alignment = (NHorizontal)(int)s.HorizontalAlignment;
            st.VerticalAlignment = (NVertical)(int)s.VerticalAlignment;
            st.WrapText = s.WrapText;
            st.ShrinkToFit = s.ShrinkToFit;
            st.Rotation = (short)s.Rotation;
            st.Indention = (short)s.Indent;
            st.IsLocked = s.Locked;
            if (s.FillPattern.PatternStyle != FillPatternStyle.None)
            {
                st.FillPattern = Vzory[(int)s.FillPattern.PatternStyle];
                if (st is XSSFCellStyle xs)
                {
                    xs.SetFillForegroundColor(XBarva(s.FillPattern.PatternForegroundColor));
                    xs.SetFillBackgroundColor(XBarva(s.FillPattern.PatternBackgroundColor));
                }
                else
                {
                    st.FillForegroundColor = Index(wb, s.FillPattern.PatternForegroundColor);
                    st.FillBackgroundColor = Index(wb, s.FillPattern.PatternBackgroundColor);
                }
            }
            CellBorder h = s.Borders[IndividualBorder.Top], d = s.Borders[IndividualBorder.Bottom], l = s.Borders[IndividualBorder.Left], p = s.Borders[IndividualBorder.Right];
            st.BorderTop = Cary[(int)h.LineStyle];
            st.BorderBottom = Cary[(int)d.LineStyle];
            st.BorderLeft = Cary[(int)l.LineStyle];
            st.BorderRight = Cary[(int)p.LineStyle];
            if (st is XSSFCellStyle x)
            {
                x.SetTopBorderColor(XBarva(h.LineColor));
                x.SetBottomBorderColor(XBarva(d.LineColor));
                x.SetLeftBorderColor(XBarva(l.LineColor));
                x.SetRightBorderColor(XBarva(p.LineColor));
            }
            else
            {
                st.TopBorderColor = Index(wb, h.LineColor);
                st.BottomBorderColor = Index(wb, d.LineColor);
                st.LeftBorderColor = Index(wb, l.LineColor);
                st.RightBorderColor = Index(wb, p.LineColor);
            }
            if (!string.IsNullOrEmpty(s.NumberFormat)) st.DataFormat = wb.CreateDataFormat().GetFormat(s.NumberFormat);
            styly[s] = st;
            return st;
        }

        private static XSSFColor XBarva(Barva c) => new XSSFColor(new[] { c.R, c.G, c.B });

        private static short Index(IWorkbook wb, Barva c)
        {
            if (c.IsEmpty) return NPOI.HSSF.Util.HSSFColor.Automatic.Index;
            var paleta = ((HSSFWorkbook)wb).GetCustomPalette();
            return (paleta.FindColor(c.R, c.G, c.B) ?? paleta.FindSimilarColor(c.R, c.G, c.B)).Indexed;
        }

        internal static void Nacti(ExcelFile soubor, Stream zdroj)
        {
            IWorkbook wb = WorkbookFactory.Create(zdroj);
            var styly = new Dictionary<short, CellStyle>();
            // Column widths, hidden rows and columns, frozen panes and sheet protection are not
            // read back on load, though Uloz writes them, unlike the library, which loads them.
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                ISheet sh = wb.GetSheetAt(i);
                ExcelWorksheet list = soubor.Worksheets.Add(sh.SheetName);
                for (int r = sh.FirstRowNum; r <= sh.LastRowNum; r++)
                {
                    IRow radek = sh.GetRow(r);
                    if (radek == null) continue;
                    if (radek.Height != sh.DefaultRowHeight) list.Rows[r].Height = radek.Height;
                    foreach (ICell n in radek.Cells)
                    {
                        ExcelCell c = list.Bunka(r, n.ColumnIndex);
                        if (n.CellStyle != null && n.CellStyle.Index != 0)
                        {
                            if (!styly.TryGetValue(n.CellStyle.Index, out var s)) styly[n.CellStyle.Index] = s = StylZ(wb, n.CellStyle);
                            c.Styl = s.Kopie();
                        }
                        CellType typ = n.CellType;
                        if (typ == CellType.Formula)
                        {
                            c.Formula = "=" + n.CellFormula;
                            typ = n.CachedFormulaResultType;
                        }
                        c.NastavVysledek(typ == CellType.Numeric ? (DateUtil.IsCellDateFormatted(n) ? (object)n.DateCellValue : n.NumericCellValue)
                            : typ == CellType.String ? n.StringCellValue : typ == CellType.Boolean ? (object)n.BooleanCellValue : null);
                    }
                }
                for (int m = 0; m < sh.NumMergedRegions; m++)
                {
                    CellRangeAddress a = sh.GetMergedRegion(m);
                    list.Cells.GetSubrangeAbsolute(a.FirstRow, a.FirstColumn, a.LastRow, a.LastColumn).Merged = true;
                }
            }
        }

        /// <summary>
        /// Only font name, size, boldness and italics, alignment, wrapping, rotation, number format
        /// and border line styles are read. Font colour, strikeout, underline, fill, border
        /// colours, shrink, indent and locking are dropped on load, while the library keeps them.
        /// </summary>
        private static CellStyle StylZ(IWorkbook wb, ICellStyle st)
        {
            var s = new CellStyle();
            IFont f = st.GetFont(wb);
            s.Font.Name = f.FontName;
            s.Font.Size = (int)f.FontHeight;
            s.Font.Weight = f.IsBold ? ExcelFont.BoldWeight : ExcelFont.NormalWeight;
            s.Font.Italic = f.IsItalic;
            s.HorizontalAlignment = (HorizontalAlignmentStyle)Math.Min((int)st.Alignment, 7);
            s.VerticalAlignment = (VerticalAlignmentStyle)Math.Min((int)st.VerticalAlignment, 4);
            s.WrapText = st.WrapText;
            s.Rotation = st.Rotation;
            s.NumberFormat = st.DataFormat == 0 ? string.Empty : st.GetDataFormatString();
            s.Borders[IndividualBorder.Top].LineStyle = Cara(st.BorderTop);
            s.Borders[IndividualBorder.Bottom].LineStyle = Cara(st.BorderBottom);
            s.Borders[IndividualBorder.Left].LineStyle = Cara(st.BorderLeft);
            s.Borders[IndividualBorder.Right].LineStyle = Cara(st.BorderRight);
            return s;
        }

        private static LineStyle Cara(BorderStyle b) => (LineStyle)Math.Max(0, Array.IndexOf(Cary, b));
    }
}
