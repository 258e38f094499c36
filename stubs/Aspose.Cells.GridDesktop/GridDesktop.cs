// Stand-in for Aspose.Cells.GridDesktop (Aspose's Windows Forms spreadsheet grid; paid, not served).
// A working control built on Windows Forms: a DataGridView in virtual mode shows the active sheet
// (values, background, font, alignment, hidden rows and columns), edits go back into the cells, and a
// tab strip below switches sheets. Excel files are read and written through the Aspose.Cells stand-in.
namespace Aspose.Cells.GridDesktop
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class GridDesktop : UserControl
    {
        private readonly DataGridView mrizka = new DataGridView();
        private readonly TabControl zalozky = new TabControl { Dock = DockStyle.Bottom, Height = 22, Alignment = TabAlignment.Bottom };
        private int aktivni;
        private bool plnim;

        public GridDesktop()
        {
            Worksheets = new WorksheetCollection(this);
            mrizka.Dock = DockStyle.Fill;
            mrizka.VirtualMode = true;
            mrizka.AllowUserToAddRows = false;
            mrizka.AllowUserToDeleteRows = false;
            mrizka.SelectionMode = DataGridViewSelectionMode.CellSelect;
            mrizka.CellValueNeeded += (s, e) => e.Value = ActiveSheet?.Cells.Najdi(e.RowIndex, e.ColumnIndex)?.Value;
            mrizka.CellValuePushed += (s, e) => { if (ActiveSheet != null) ActiveSheet.Cells[e.RowIndex, e.ColumnIndex].PutValue(Convert.ToString(e.Value), true); };
            mrizka.CellFormatting += Formatuj;
            mrizka.CellBeginEdit += (s, e) => e.Cancel = ActiveSheet == null || ActiveSheet.Protected || (ActiveSheet.Cells.Najdi(e.RowIndex, e.ColumnIndex)?.Protected ?? false);
            mrizka.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellClick?.Invoke(this, new CellEventArgs(ActiveSheet.Cells[e.RowIndex, e.ColumnIndex])); };
            mrizka.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellDoubleClick?.Invoke(this, new CellEventArgs(ActiveSheet.Cells[e.RowIndex, e.ColumnIndex])); };
            mrizka.KeyDown += (s, e) =>
            {
                var b = mrizka.CurrentCell;
                if (b != null) CellKeyPressed?.Invoke(this, new CellKeyEventArgs(ActiveSheet.Cells[b.RowIndex, b.ColumnIndex], e.KeyData));
            };
            mrizka.SelectionChanged += (s, e) => VyberZmenen();
            zalozky.SelectedIndexChanged += (s, e) => { if (!plnim && zalozky.SelectedIndex >= 0) ActiveSheetIndex = zalozky.SelectedIndex; };
            Controls.Add(mrizka);
            Controls.Add(zalozky);
            Worksheets.Add("Sheet1");
        }

        public WorksheetCollection Worksheets { get; }
        public Font SheetNameFont { get; set; }
        public Font ActiveSheetNameFont { get; set; }
        public Font CommentDisplayingFont { get; set; }
        public bool IsVerticalScrollBarVisible { get => (mrizka.ScrollBars & ScrollBars.Vertical) != 0; set => mrizka.ScrollBars = value ? mrizka.ScrollBars | ScrollBars.Vertical : mrizka.ScrollBars & ~ScrollBars.Vertical; }
        public bool IsHorizontalScrollBarVisible { get => (mrizka.ScrollBars & ScrollBars.Horizontal) != 0; set => mrizka.ScrollBars = value ? mrizka.ScrollBars | ScrollBars.Horizontal : mrizka.ScrollBars & ~ScrollBars.Horizontal; }
        public bool SheetsBarVisible { get => zalozky.Visible; set => zalozky.Visible = value; }
        public bool RowHeaderVisible { get => mrizka.RowHeadersVisible; set => mrizka.RowHeadersVisible = value; }
        public bool ColumnHeaderVisible { get => mrizka.ColumnHeadersVisible; set => mrizka.ColumnHeadersVisible = value; }

        public event EventHandler SelectedSheetIndexChanged;
        public event CellRangeEventHandler SelectedCellRangeChanged;
        public event CellEventHandler CellClick;
        public event CellEventHandler CellDoubleClick;
        public event CellKeyEventHandler CellKeyPressed;

        private Worksheet ActiveSheet => aktivni >= 0 && aktivni < Worksheets.Count ? Worksheets[aktivni] : null;

        public int ActiveSheetIndex
        {
            get => aktivni;
            set
            {
                if (value == aktivni && ActiveSheet != null) return;
                aktivni = value;
                Zobraz();
                SelectedSheetIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Worksheet GetActiveWorksheet() => ActiveSheet;

        /// <summary>Removes every sheet and leaves one empty sheet.</summary>
        public void Clear()
        {
            Worksheets.Clear();
            Worksheets.Add("Sheet1");
            aktivni = 0;
            Zobraz();
        }

        public void ImportExcelFile(string fileName)
        {
            using (var s = File.OpenRead(fileName)) ImportExcelFile(s);
        }

        /// <summary>Replaces the sheets with those of the file.</summary>
        public void ImportExcelFile(Stream stream)
        {
            var kniha = new Workbook(stream);
            plnim = true;
            Worksheets.Clear();
            foreach (Aspose.Cells.Worksheet w in kniha.Worksheets) Prevezmi(w);
            plnim = false;
            aktivni = 0;
            ListyZmeneny();
            Zobraz();
        }

        /// <summary>Adds the sheet at the given index of the file.</summary>
        public void ImportExcelFile(string fileName, int sheetIndex)
        {
            using (var s = File.OpenRead(fileName)) ImportExcelFile(s, sheetIndex);
        }

        public void ImportExcelFile(Stream stream, int sheetIndex)
        {
            var kniha = new Workbook(stream);
            plnim = true;
            if (Worksheets.Count == 1 && Worksheets[0].Cells.Bunky.Count == 0) Worksheets.Clear();
            Prevezmi(kniha.Worksheets[sheetIndex]);
            plnim = false;
            ListyZmeneny();
            Zobraz();
        }

        /// <summary>
        /// Copies values, formulas, alignment, fill, font colour, bold, italic, column widths and
        /// hidden rows and columns. Row heights, merged areas, borders and number formats from the
        /// file are not carried over, whereas Aspose's grid imports them.
        /// </summary>
        private void Prevezmi(Aspose.Cells.Worksheet z)
        {
            var list = Worksheets.Add(z.Name);
            foreach (Aspose.Cells.Cell c in z.Cells)
            {
                var n = list.Cells[c.Row, c.Column];
                n.PutValue(c.Value);
                if (c.IsFormula) n.Formula = c.Formula;
                var s = c.GetStyle();
                var st = new Style { HAlignment = s.HorizontalAlignment == TextAlignmentType.Right ? HorizontalAlignmentType.Right : s.HorizontalAlignment == TextAlignmentType.Center ? HorizontalAlignmentType.Center : HorizontalAlignmentType.Left };
                if (s.Pattern != BackgroundType.None) st.Color = s.ForegroundColor;
                st.FontColor = s.Font.Color;
                // Only bold and italic are applied, on top of the control's own font. The file's
                // font name and size are dropped, while Aspose's grid keeps the cell's font.
                if (s.Font.IsBold || s.Font.IsItalic) st.Font = new Font(Font, (s.Font.IsBold ? FontStyle.Bold : 0) | (s.Font.IsItalic ? FontStyle.Italic : 0));
                n.Styl = st;
            }
            for (int c = 0; c <= z.Cells.MaxColumn; c++)
            {
                list.Columns[c].Width = z.Cells.GetColumnWidthPixel(c);
                if (z.Cells.Columns[c].IsHidden) list.Columns[c].Hidden = true;
            }
            for (int r = 0; r <= z.Cells.MaxRow; r++)
                if (z.Cells.Rows[r].IsHidden) list.Rows[r].Hidden = true;
        }

        /// <summary>Writes the sheets to an Excel file (.xlsx, or .xls by the name's ending).</summary>
        public void ExportExcelFile(string fileName)
        {
            // Writes values, formulas, alignment, fill, font colour, bold, italic, column widths
            // and merged areas. Row heights, hidden rows and columns, frozen rows, borders and
            // number formats are not written, whereas Aspose's grid exports them.
            var kniha = new Workbook();
            kniha.Worksheets.Clear();
            foreach (Worksheet list in Worksheets)
            {
                var w = kniha.Worksheets.Add(list.Name);
                foreach (GridCell c in list.Cells)
                {
                    var n = w.Cells[c.Row, c.Column];
                    if (c.Formula != null) n.Formula = c.Formula; else n.PutValue(c.Value);
                    if (c.Styl == null) continue;
                    var s = n.GetStyle();
                    s.HorizontalAlignment = c.Styl.HAlignment == HorizontalAlignmentType.Right ? TextAlignmentType.Right : c.Styl.HAlignment == HorizontalAlignmentType.Center ? TextAlignmentType.Center : TextAlignmentType.Left;
                    if (!c.Styl.Color.IsEmpty) { s.Pattern = BackgroundType.Solid; s.ForegroundColor = c.Styl.Color; }
                    s.Font.Color = c.Styl.FontColor;
                    if (c.Styl.Font != null) { s.Font.IsBold = c.Styl.Font.Bold; s.Font.IsItalic = c.Styl.Font.Italic; }
                    n.SetStyle(s);
                }
                foreach (var p in list.Sirky) w.Cells.SetColumnWidthPixel(p.Key, p.Value);
                foreach (var r in list.Slouceni) w.Cells.Merge(r.StartRow, r.StartColumn, r.EndRow - r.StartRow + 1, r.EndColumn - r.StartColumn + 1);
            }
            kniha.Save(fileName);
        }

        /// <summary>Formulas are kept as written; the grid computes none.</summary>
        public void RunAllFormulas() => mrizka.Invalidate();

        internal CellLocation Zamereno => mrizka.CurrentCell == null ? new CellLocation(0, 0) : new CellLocation(mrizka.CurrentCell.RowIndex, mrizka.CurrentCell.ColumnIndex);

        internal void PrvniRadek(Worksheet list, int radek)
        {
            if (list == ActiveSheet && radek >= 0 && radek < mrizka.RowCount) mrizka.FirstDisplayedScrollingRowIndex = radek;
        }

        internal void ListyZmeneny()
        {
            bool bylo = plnim;
            plnim = true;
            zalozky.TabPages.Clear();
            foreach (Worksheet w in Worksheets) zalozky.TabPages.Add(w.Name);
            if (aktivni < zalozky.TabPages.Count) zalozky.SelectedIndex = aktivni;
            plnim = bylo;
        }

        internal void Prekresli(Worksheet list, bool rozvrzeni)
        {
            if (list != ActiveSheet || plnim) return;
            if (rozvrzeni || list.ColumnsCount != mrizka.ColumnCount) Zobraz();
            else
            {
                if (list.RowsCount != mrizka.RowCount) mrizka.RowCount = list.RowsCount;
                mrizka.Invalidate();
            }
        }

        private void Zobraz()
        {
            plnim = true;
            var list = ActiveSheet;
            mrizka.RowCount = 0;
            mrizka.ColumnCount = list?.ColumnsCount ?? 0;
            if (list != null)
            {
                mrizka.RowCount = list.RowsCount;
                for (int c = 0; c < mrizka.ColumnCount; c++)
                {
                    mrizka.Columns[c].HeaderText = CellsHelper.ColumnIndexToName(c);
                    mrizka.Columns[c].Width = Math.Max(2, list.Columns[c].Width);
                    mrizka.Columns[c].Visible = !list.Columns[c].Hidden;
                    mrizka.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                foreach (var p in list.Vysky) if (p.Key < mrizka.RowCount) mrizka.Rows[p.Key].Height = Math.Max(2, p.Value);
                foreach (int r in list.SkryteRadky) if (r < mrizka.RowCount) mrizka.Rows[r].Visible = false;
                for (int r = 0; r < Math.Min(list.FrozenRows, mrizka.RowCount); r++) mrizka.Rows[r].Frozen = true;
                mrizka.GridColor = list.IsGridlinesVisible ? SystemColors.ControlDark : mrizka.DefaultCellStyle.BackColor;
            }
            if (aktivni < zalozky.TabPages.Count) zalozky.SelectedIndex = aktivni;
            plnim = false;
            mrizka.Invalidate();
        }

        /// <summary>
        /// Paints only fill, font, font colour and alignment. Borders, merged areas, wrapping and
        /// number formats are not drawn, while Aspose's grid displays them.
        /// </summary>
        private void Formatuj(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var list = ActiveSheet;
            if (list == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var c = list.Cells.Najdi(e.RowIndex, e.ColumnIndex);
            if (c?.Styl == null) return;
            if (!c.Styl.Color.IsEmpty) e.CellStyle.BackColor = c.Styl.Color;
            e.CellStyle.ForeColor = c.Styl.FontColor;
            if (c.Styl.Font != null) e.CellStyle.Font = c.Styl.Font;
            e.CellStyle.Alignment = c.Styl.HAlignment == HorizontalAlignmentType.Right ? DataGridViewContentAlignment.MiddleRight
                : c.Styl.HAlignment == HorizontalAlignmentType.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }

        private void VyberZmenen()
        {
            var list = ActiveSheet;
            if (list == null || plnim) return;
            list.Vyber.Clear();
            var bunky = mrizka.SelectedCells.Cast<DataGridViewCell>().ToList();
            if (bunky.Count == 0) return;
            var r = new CellRange(bunky.Min(b => b.RowIndex), bunky.Min(b => b.ColumnIndex), bunky.Max(b => b.RowIndex), bunky.Max(b => b.ColumnIndex));
            list.Vyber.Add(r);
            SelectedCellRangeChanged?.Invoke(this, new CellRangeEventArgs(r));
        }
    }
}
