// Stand-in for ComponentOne C1.Win.C1FlexGrid: layout, scrolling, painting, mouse and keyboard.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        HScrollBar hScroll;
        VScrollBar vScroll;
        int scrollX, scrollY;
        int[] rowPos = new int[1], colPos = new int[1];
        bool layoutDirty = true, scrollDirty = true;

        void InitView()
        {
            hScroll = new HScrollBar { Visible = false };
            vScroll = new VScrollBar { Visible = false };
            hScroll.Scroll += (s, e) => SetScroll(e.NewValue, scrollY);
            vScroll.Scroll += (s, e) => SetScroll(scrollX, e.NewValue);
            Controls.Add(hScroll);
            Controls.Add(vScroll);
        }

        internal void LayoutChanged()
        {
            layoutDirty = true;
            scrollDirty = true;
            if (redraw && IsHandleCreated) Invalidate();
        }

        void EnsureLayout()
        {
            if (!layoutDirty && rowPos.Length == rows.Count + 1 && colPos.Length == cols.Count + 1) return;
            layoutDirty = false;
            rowPos = new int[rows.Count + 1];
            for (int i = 0; i < rows.Count; i++) rowPos[i + 1] = rowPos[i] + (rows[i].Visible ? rows[i].HeightDisplay : 0);
            colPos = new int[cols.Count + 1];
            for (int i = 0; i < cols.Count; i++) colPos[i + 1] = colPos[i] + (cols[i].Visible ? cols[i].WidthDisplay : 0);
        }

        internal int RowTop(int index) { EnsureLayout(); return rowPos[Math.Max(0, Math.Min(index, rows.Count))]; }
        internal int ColLeft(int index) { EnsureLayout(); return colPos[Math.Max(0, Math.Min(index, cols.Count))]; }

        int FrozenRows => Math.Min(rows.Count, rows.Fixed + rows.Frozen);
        int FrozenCols => Math.Min(cols.Count, cols.Fixed + cols.Frozen);
        Rectangle DataArea => new Rectangle(0, 0, ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0), ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0));

        void UpdateScrollBars()
        {
            scrollDirty = false;
            EnsureLayout();
            int totalW = colPos[cols.Count], totalH = rowPos[rows.Count];
            bool needV = (ScrollBars & ScrollBars.Vertical) != 0 && totalH > ClientSize.Height;
            bool needH = (ScrollBars & ScrollBars.Horizontal) != 0 && totalW > ClientSize.Width - (needV ? vScroll.Width : 0);
            if (needH && !needV) needV = (ScrollBars & ScrollBars.Vertical) != 0 && totalH > ClientSize.Height - hScroll.Height;
            vScroll.Visible = needV; hScroll.Visible = needH;
            var area = DataArea;
            vScroll.SetBounds(area.Right, 0, vScroll.Width, area.Height);
            hScroll.SetBounds(0, area.Bottom, area.Width, hScroll.Height);
            int maxY = Math.Max(0, totalH - area.Height), maxX = Math.Max(0, totalW - area.Width);
            vScroll.Maximum = Math.Max(0, totalH - rowPos[FrozenRows]); vScroll.LargeChange = Math.Max(1, area.Height - rowPos[FrozenRows]); vScroll.SmallChange = rows.DefaultSize;
            hScroll.Maximum = Math.Max(0, totalW - colPos[FrozenCols]); hScroll.LargeChange = Math.Max(1, area.Width - colPos[FrozenCols]); hScroll.SmallChange = cols.DefaultSize;
            SetScroll(Math.Min(scrollX, maxX), Math.Min(scrollY, maxY));
        }

        void SetScroll(int x, int y)
        {
            x = Math.Max(0, x); y = Math.Max(0, y);
            if (x == scrollX && y == scrollY) return;
            var old = new CellRange(this, TopRow, LeftCol, TopRow, LeftCol);
            var e = new RangeEventArgs(old, old);
            BeforeScroll?.Invoke(this, e);
            if (e.Cancel) return;
            scrollX = x; scrollY = y;
            if (vScroll.Visible) vScroll.Value = Math.Min(Math.Max(vScroll.Minimum, y), vScroll.Maximum);
            if (hScroll.Visible) hScroll.Value = Math.Min(Math.Max(hScroll.Minimum, x), hScroll.Maximum);
            if (editor != null) PlaceEditor();
            Invalidate();
            AfterScroll?.Invoke(this, new RangeEventArgs(old, new CellRange(this, TopRow, LeftCol, TopRow, LeftCol)));
        }

        public Point ScrollPosition
        {
            get => new Point(-scrollX, -scrollY);
            set => SetScroll(-value.X, -value.Y);
        }
        internal int TopRow
        {
            get { EnsureLayout(); int r = FrozenRows; while (r < rows.Count - 1 && rowPos[r + 1] - rowPos[FrozenRows] <= scrollY) r++; return r; }
            set { EnsureLayout(); if (value >= FrozenRows && value < rows.Count) SetScroll(scrollX, rowPos[value] - rowPos[FrozenRows]); }
        }
        internal int LeftCol
        {
            get { EnsureLayout(); int c = FrozenCols; while (c < cols.Count - 1 && colPos[c + 1] - colPos[FrozenCols] <= scrollX) c++; return c; }
            set { EnsureLayout(); if (value >= FrozenCols && value < cols.Count) SetScroll(colPos[value] - colPos[FrozenCols], scrollY); }
        }

        // cell rectangle in client coordinates
        Rectangle CellRect(int r, int c)
        {
            EnsureLayout();
            int x = colPos[c] - (c >= FrozenCols ? scrollX : 0), y = rowPos[r] - (r >= FrozenRows ? scrollY : 0);
            int w = colPos[c + 1] - colPos[c], h = rowPos[r + 1] - rowPos[r];
            if (ExtendLastCol && c == LastVisibleCol()) w = Math.Max(w, DataArea.Width - x);
            return new Rectangle(x, y, w, h);
        }

        int LastVisibleCol()
        {
            for (int c = cols.Count - 1; c >= 0; c--) if (cols[c].Visible) return c;
            return -1;
        }

        public Rectangle GetCellRect(int row, int col, bool show)
        {
            if (show) ShowCell(row, col);
            return CellRect(row, col);
        }

        internal void ShowCell(int row, int col)
        {
            if (row < 0 || col < 0 || row >= rows.Count || col >= cols.Count) return;
            EnsureLayout();
            var area = DataArea;
            int x = scrollX, y = scrollY;
            if (row >= FrozenRows)
            {
                int top = rowPos[row] - rowPos[FrozenRows], bottom = rowPos[row + 1] - rowPos[FrozenRows], view = area.Height - rowPos[FrozenRows];
                if (top < y) y = top; else if (bottom > y + view) y = Math.Min(top, bottom - view);
            }
            if (col >= FrozenCols)
            {
                int left = colPos[col] - colPos[FrozenCols], right = colPos[col + 1] - colPos[FrozenCols], view = area.Width - colPos[FrozenCols];
                if (left < x) x = left; else if (right > x + view) x = Math.Min(left, right - view);
            }
            SetScroll(x, y);
        }

        /// <summary>Cell under the point as (column, row); negative outside the cells.</summary>
        public Point GetCellAt(int x, int y)
        {
            var hi = HitTest(x, y);
            return new Point(hi.Column, hi.Row);
        }

        public HitTestInfo HitTest(int x, int y)
        {
            var pt = new Point(x, y);
            EnsureLayout();
            var hi = new HitTestInfo { Row = -1, Column = -1, Type = HitTestTypeEnum.None };
            if (!DataArea.Contains(pt)) return hi;
            for (int r = 0; r < rows.Count && hi.Row < 0; r++)
                if (rows[r].Visible && CellRect(r, 0).Top <= pt.Y && pt.Y < CellRect(r, 0).Bottom && (r < FrozenRows || pt.Y >= rowPos[FrozenRows])) hi.Row = r;
            for (int c = 0; c < cols.Count && hi.Column < 0; c++)
            {
                var rc = CellRect(0, c);
                if (cols[c].Visible && rc.Left <= pt.X && pt.X < rc.Right && (c < FrozenCols || pt.X >= colPos[FrozenCols])) hi.Column = c;
            }
            if (hi.Row >= 0 && hi.Column >= 0)
            {
                var rc = CellRect(hi.Row, hi.Column);
                // Here a header hit within 3 pixels of the cell's right edge gives ColumnResize,
                // and every other hit gives ColumnHeader, RowHeader or Cell. RowResize, Checkbox
                // and EditButton are never returned, while the library reports those areas with
                // their own types.
                if (hi.Row < rows.Fixed) hi.Type = pt.X >= rc.Right - 3 ? HitTestTypeEnum.ColumnResize : HitTestTypeEnum.ColumnHeader;
                else if (hi.Column < cols.Fixed) hi.Type = HitTestTypeEnum.RowHeader;
                else hi.Type = HitTestTypeEnum.Cell;
            }
            return hi;
        }

        // ---- painting
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!redraw) return;
            if (scrollDirty) UpdateScrollBars();
            EnsureLayout();
            var g = pe.Graphics;
            var area = DataArea;
            using (var b = new SolidBrush(styles["EmptyArea"].BackColor)) g.FillRectangle(b, area);
            int fr = FrozenRows, fc = FrozenCols;
            // scrolling cells first, then frozen column, frozen rows and the corner over them
            PaintBlock(g, fr, rows.Count, fc, cols.Count, area);
            PaintBlock(g, fr, rows.Count, 0, fc, area);
            PaintBlock(g, 0, fr, fc, cols.Count, area);
            PaintBlock(g, 0, fr, 0, fc, area);
            if (BorderStyle != Util.BaseControls.BorderStyleEnum.None)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        void PaintBlock(Graphics g, int r1, int r2, int c1, int c2, Rectangle area)
        {
            var clip = new Rectangle(c1 < FrozenCols ? colPos[c1] : colPos[FrozenCols], r1 < FrozenRows ? rowPos[r1] : rowPos[FrozenRows], area.Width, area.Height);
            clip.Intersect(area);
            var state = g.Save();
            g.SetClip(clip);
            for (int r = r1; r < r2; r++)
            {
                if (!rows[r].Visible) continue;
                var rr = CellRect(r, 0);
                if (rr.Bottom < clip.Top) continue;
                if (rr.Top > clip.Bottom) break;
                for (int c = c1; c < c2; c++)
                {
                    if (!cols[c].Visible) continue;
                    var rc = CellRect(r, c);
                    if (rc.Right < clip.Left) continue;
                    if (rc.Left > clip.Right) break;
                    DrawOneCell(g, r, c, rc);
                }
            }
            g.Restore(state);
        }

        void DrawOneCell(Graphics g, int r, int c, Rectangle rc)
        {
            var style = GetCellStyleDisplay(r, c);
            string text = GetDataDisplay(r, c);
            var image = GetCellImage(r, c);
            if (image == null)
            {
                var map = cols[c].ImageMap;
                var v = GetData(r, c);
                if (map != null && v != null && map.Contains(v)) { image = map[v] as Image; if (!cols[c].ImageAndText) text = string.Empty; }
            }
            if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null)
            {
                var e = new OwnerDrawCellEventArgs(this, g, r, c, style, rc, text, image);
                OnOwnerDrawCell(e);
                if (e.Handled) return;
                PaintCell(g, r, c, e.Style, rc, e.Text, e.Image, DrawCellFlags.All & ~e.drawn);
            }
            else
                PaintCell(g, r, c, style, rc, text, image, DrawCellFlags.All);
        }

        internal void PaintCell(Graphics g, int r, int c, CellStyle style, Rectangle rc, string text, Image image, DrawCellFlags flags)
        {
            style = style ?? GetCellStyleDisplay(r, c);
            if ((flags & DrawCellFlags.Background) != 0)
                using (var b = new SolidBrush(style.BackColor)) g.FillRectangle(b, rc);
            if ((flags & DrawCellFlags.Content) != 0 && style.Display != DisplayEnum.None)
            {
                var content = Rectangle.Inflate(rc, -2, 0);
                if (c == tree.Column && r >= rows.Fixed) content = PaintTree(g, r, content);
                var check = GetCellCheck(r, c);
                if (check != CheckEnum.None)
                {
                    var box = new Rectangle(content.Left + (GetData(r, c) is bool ? (content.Width - 13) / 2 : 0), content.Top + (content.Height - 13) / 2, 13, 13);
                    var st = check == CheckEnum.Checked || check == CheckEnum.TSChecked ? ButtonState.Checked : check == CheckEnum.TSGrayed ? ButtonState.Inactive | ButtonState.Checked : ButtonState.Normal;
                    ControlPaint.DrawCheckBox(g, box, st | ButtonState.Flat);
                    content = new Rectangle(box.Right + 2, content.Top, Math.Max(0, content.Right - box.Right - 2), content.Height);
                }
                if (image != null)
                {
                    int ih = Math.Min(image.Height, content.Height);
                    int iw = image.Height == 0 ? 0 : image.Width * ih / image.Height;
                    g.DrawImage(image, new Rectangle(content.Left, content.Top + (content.Height - ih) / 2, iw, ih));
                    content = new Rectangle(content.Left + iw + 2, content.Top, Math.Max(0, content.Width - iw - 2), content.Height);
                }
                if (!string.IsNullOrEmpty(text))
                    TextRenderer.DrawText(g, text, style.Font, content, style.ForeColor, TextFlags(style, r, c));
                if (r >= rows.Fixed && HasButton(r, c) && (ShowButtons == ShowButtonsEnum.Always || ShowButtons == ShowButtonsEnum.AbsoluteAlways || (r == row && c == col)))
                {
                    var b = new Rectangle(rc.Right - 18, rc.Top + 1, 17, rc.Height - 2);
                    if (CellButtonImage != null) { ControlPaint.DrawButton(g, b, ButtonState.Normal); g.DrawImage(CellButtonImage, b.Left + (b.Width - Math.Min(b.Width, CellButtonImage.Width)) / 2, b.Top + (b.Height - Math.Min(b.Height, CellButtonImage.Height)) / 2); }
                    else { ControlPaint.DrawButton(g, b, ButtonState.Normal); TextRenderer.DrawText(g, "...", Font, b, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter); }
                }
                if (ShowSort && r == rows.Fixed - 1 && c == sortCol && boundOrUnsortedShown())
                {
                    int x = rc.Right - 10, y = rc.Top + rc.Height / 2;
                    var pts = (sortOrder & SortFlags.Descending) != 0
                        ? new[] { new Point(x - 3, y - 2), new Point(x + 3, y - 2), new Point(x, y + 2) }
                        : new[] { new Point(x - 3, y + 2), new Point(x + 3, y + 2), new Point(x, y - 2) };
                    g.FillPolygon(SystemBrushes.ControlDark, pts);
                }
            }
            if ((flags & DrawCellFlags.Border) != 0)
            {
                using (var p = new Pen(r < rows.Fixed || c < cols.Fixed ? SystemColors.ControlDark : style.Border.Color))
                {
                    g.DrawLine(p, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
                    g.DrawLine(p, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
                }
                if (r == row && c == col && FocusRect != FocusRectEnum.None && Focused && editor == null
                    && SelectionMode != SelectionModeEnum.Row && SelectionMode != SelectionModeEnum.ListBox)
                    ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(rc, -1, -1));
            }
        }

        bool boundOrUnsortedShown() => AllowSorting != AllowSortingEnum.None;

        static TextFormatFlags TextFlags(CellStyle style, int r, int c)
        {
            var f = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
            f |= style.WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            switch (style.TextAlign)
            {
                case TextAlignEnum.LeftTop: case TextAlignEnum.CenterTop: case TextAlignEnum.RightTop: case TextAlignEnum.GeneralTop: f |= TextFormatFlags.Top; break;
                case TextAlignEnum.LeftBottom: case TextAlignEnum.CenterBottom: case TextAlignEnum.RightBottom: case TextAlignEnum.GeneralBottom: f |= TextFormatFlags.Bottom; break;
                default: f |= TextFormatFlags.VerticalCenter; break;
            }
            switch (style.TextAlign)
            {
                case TextAlignEnum.CenterTop: case TextAlignEnum.CenterCenter: case TextAlignEnum.CenterBottom: f |= TextFormatFlags.HorizontalCenter; break;
                case TextAlignEnum.RightTop: case TextAlignEnum.RightCenter: case TextAlignEnum.RightBottom: f |= TextFormatFlags.Right; break;
            }
            return f;
        }

        Rectangle PaintTree(Graphics g, int r, Rectangle content)
        {
            var rw = rows[r];
            var node = rw.Node;
            if (node == null) return content;
            int level = rw.isNode ? rw.level : node.Level + 1;
            int x = content.Left + level * tree.Indent;
            if (rw.isNode && (tree.Style & TreeStyleFlags.Symbols) != 0 && node.LastRow() > r)
            {
                var box = new Rectangle(x + 2, content.Top + (content.Height - 9) / 2, 9, 9);
                g.FillRectangle(Brushes.White, box);
                g.DrawRectangle(Pens.Gray, box);
                g.DrawLine(Pens.Black, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                if (rw.collapsed) g.DrawLine(Pens.Black, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
            }
            x += tree.Indent;
            return new Rectangle(x, content.Top, Math.Max(0, content.Right - x), content.Height);
        }

        // ---- sizing
        public void AutoSizeCols() => AutoSizeCols(0, cols.Count - 1, 0);
        public void AutoSizeCols(int extraSpace) => AutoSizeCols(0, cols.Count - 1, extraSpace);
        void AutoSizeCols(int col1, int col2, int extraSpace)
        {
            using (var g = CreateGraphics())
                for (int c = col1; c <= col2 && c < cols.Count; c++)
                {
                    int w = 0;
                    for (int r = 0; r < rows.Count; r++)
                        if (rows[r].Visible)
                            w = Math.Max(w, TextRenderer.MeasureText(g, GetDataDisplay(r, c), GetCellStyleDisplay(r, c).Font).Width);
                    cols[c].Width = w + 4 + extraSpace;
                }
        }
        public void AutoSizeRows()
        {
            using (var g = CreateGraphics())
                for (int r = 0; r < rows.Count; r++)
                {
                    int h = rows.DefaultSize;
                    for (int c = 0; c < cols.Count; c++)
                    {
                        var st = GetCellStyleDisplay(r, c);
                        var sz = TextRenderer.MeasureText(g, GetDataDisplay(r, c), st.Font, new Size(cols[c].WidthDisplay, int.MaxValue), TextFlags(st, r, c));
                        h = Math.Max(h, sz.Height + 2);
                    }
                    rows[r].Height = h;
                }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBars();
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateScrollBars();
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        // ---- mouse
        int resizeCol = -1, resizeStart, dragCol = -1, downHeader = -1;
        Point downPoint;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused) Focus();
            if (e.Button != MouseButtons.Left) return;
            var hi = HitTest(e.X, e.Y);
            downPoint = e.Location;
            if (hi.Row < 0 || hi.Column < 0) return;
            if (hi.Type == HitTestTypeEnum.ColumnResize && AllowResizing != AllowResizingEnum.None && cols[hi.Column].AllowResizing)
            {
                resizeCol = hi.Column;
                resizeStart = cols[hi.Column].WidthDisplay - e.X;
                return;
            }
            if (hi.Type == HitTestTypeEnum.ColumnHeader) { downHeader = hi.Column; return; }
            if (hi.Row < rows.Fixed) return;
            var rc = CellRect(hi.Row, hi.Column);
            if (hi.Column == tree.Column && rows[hi.Row].isNode)
            {
                int x = rc.Left + 2 + rows[hi.Row].level * tree.Indent;
                if (e.X >= x && e.X < x + tree.Indent) { var n = rows[hi.Row].Node; n.Collapsed = !n.Collapsed; return; }
            }
            if ((ModifierKeys & Keys.Control) != 0 && SelectionMode == SelectionModeEnum.ListBox)
                rows[hi.Row].Selected = !rows[hi.Row].Selected;
            else if ((ModifierKeys & Keys.Shift) != 0)
                Select(row, col, hi.Row, hi.Column);
            else
            {
                if (SelectionMode == SelectionModeEnum.ListBox)
                    foreach (Row r in rows.items) r.Selected = false;
                Select(hi.Row, hi.Column);
                if (SelectionMode == SelectionModeEnum.ListBox) rows[hi.Row].Selected = true;
            }
            if (row != hi.Row || col != hi.Column) return;
            if (GetCellCheck(row, col) != CheckEnum.None) { StartEditing(row, col); return; }
            if (HasButton(row, col) && e.X >= rc.Right - 18) { CellButtonClick?.Invoke(this, new RowColEventArgs(row, col)); return; }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hi = HitTest(e.X, e.Y);
            MouseRow = hi.Row;
            if (resizeCol >= 0) { cols[resizeCol].Width = Math.Max(1, resizeStart + e.X); return; }
            if (downHeader >= 0 && e.Button == MouseButtons.Left && AllowDragging != AllowDraggingEnum.None && Math.Abs(e.X - downPoint.X) > 5)
                dragCol = downHeader;
            Cursor = hi.Type == HitTestTypeEnum.ColumnResize && AllowResizing != AllowResizingEnum.None ? Cursors.VSplit : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (resizeCol >= 0)
            {
                int c = resizeCol; resizeCol = -1;
                AfterResizeColumn?.Invoke(this, new RowColEventArgs(-1, c));
                return;
            }
            var hi = HitTest(e.X, e.Y);
            if (dragCol >= 0)
            {
                int from = dragCol; dragCol = -1; downHeader = -1;
                if (hi.Column >= cols.Fixed && hi.Column != from && cols[from].AllowDragging)
                {
                    var before = new DragRowColEventArgs(from, hi.Column);
                    BeforeDragColumn?.Invoke(this, before);
                    if (before.Cancel) return;
                    cols.Move(from, hi.Column);
                    AfterDragColumn?.Invoke(this, new DragRowColEventArgs(from, hi.Column));
                }
                return;
            }
            if (downHeader >= 0 && hi.Column == downHeader && hi.Type == HitTestTypeEnum.ColumnHeader) SortByHeader(downHeader);
            downHeader = -1;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var hi = HitTest(e.X, e.Y);
            if (hi.Type == HitTestTypeEnum.Cell && hi.Row == row && hi.Column == col && GetCellCheck(row, col) == CheckEnum.None)
                StartEditing(row, col);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            SetScroll(scrollX, Math.Min(scrollY - e.Delta / 120 * 3 * rows.DefaultSize, Math.Max(0, vScroll.Maximum - vScroll.LargeChange + 1)));
        }

        // ---- keyboard
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End:
                case Keys.PageUp: case Keys.PageDown: case Keys.Enter: return true;
                case Keys.Tab: return KeyActionTab != KeyActionEnum.None;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            int page = Math.Max(1, (DataArea.Height - RowTop(FrozenRows)) / Math.Max(1, rows.DefaultSize));
            switch (e.KeyCode)
            {
                case Keys.Up: MoveCursor(-1, 0, e.Shift); break;
                case Keys.Down: MoveCursor(1, 0, e.Shift); break;
                case Keys.Left: MoveCursor(0, -1, e.Shift); break;
                case Keys.Right: MoveCursor(0, 1, e.Shift); break;
                case Keys.PageUp: MoveCursor(-page, 0, e.Shift); break;
                case Keys.PageDown: MoveCursor(page, 0, e.Shift); break;
                case Keys.Home: MoveCursor(0, -cols.Count, e.Shift); break;
                case Keys.End: MoveCursor(0, cols.Count, e.Shift); break;
                case Keys.Enter: KeyAction(KeyActionEnter); break;
                case Keys.Tab: KeyAction(KeyActionTab, e.Shift); break;
                case Keys.F2: StartEditing(row, col); break;
                case Keys.Space: if (GetCellCheck(row, col) != CheckEnum.None) StartEditing(row, col); else return; break;
                case Keys.Delete:
                    if (!AllowDelete || !(boundList is IList list) || row < rows.Fixed || rows[row].dataItem == null) return;
                    list.RemoveAt(rows[row].dataIndex);
                    break;
                default: return;
            }
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || e.KeyChar < ' ' || editor != null) return;
            if (GetCellCheck(row, col) != CheckEnum.None) return;
            if (AutoSearch != AutoSearchEnum.None && !(AllowEditing && cols[col].AllowEditing && rows[row].AllowEditing))
            {
                // typing in a grid that is not edited looks for the row that starts with what was typed
                if ((DateTime.Now - lastSearchKey).TotalSeconds > 1) searchText = string.Empty;
                lastSearchKey = DateTime.Now;
                searchText += e.KeyChar;
                int from = AutoSearch == AutoSearchEnum.FromTop ? rows.Fixed : Math.Max(rows.Fixed, row);
                int found = FindRow(searchText, from, col, false, false, true);
                if (found >= 0) Select(found, col);
                e.Handled = true;
                return;
            }
            if (StartEditing(row, col) && editor is TextBoxBase tb)
            {
                tb.Text = e.KeyChar.ToString();
                tb.SelectionStart = tb.Text.Length;
            }
            else if (editor is ComboBox cb && cb.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                cb.Text = e.KeyChar.ToString();
                cb.SelectionStart = cb.Text.Length;
            }
            e.Handled = true;
        }

        string searchText = string.Empty;
        DateTime lastSearchKey;

        void KeyAction(KeyActionEnum action, bool back = false)
        {
            switch (action)
            {
                case KeyActionEnum.MoveDown: MoveCursor(1, 0, false); break;
                case KeyActionEnum.MoveAcross:
                    int c = NextVisibleCol(col, back ? -1 : 1);
                    if (c != col) Select(row, c);
                    else if (!back && row < rows.Count - 1) Select(NextVisibleRow(row, 1), NextVisibleCol(cols.Fixed - 1, 1));
                    break;
            }
        }

        int NextVisibleRow(int r, int step)
        {
            int dir = Math.Sign(step), n = Math.Abs(step), cur = r;
            for (int i = r + dir; i >= rows.Fixed && i < rows.Count && n > 0; i += dir)
                if (rows[i].Visible) { cur = i; n--; }
            return cur;
        }
        int NextVisibleCol(int c, int step)
        {
            int dir = Math.Sign(step), n = Math.Abs(step), cur = c;
            for (int i = c + dir; i >= cols.Fixed && i < cols.Count && n > 0; i += dir)
                if (cols[i].Visible) { cur = i; n--; }
            return cur;
        }

        void MoveCursor(int dr, int dc, bool extend)
        {
            int baseRow = extend ? rowSel : row, baseCol = extend ? colSel : col;
            int r = dr == 0 ? baseRow : NextVisibleRow(baseRow, dr);
            int c = dc == 0 ? baseCol : NextVisibleCol(baseCol, dc);
            if (r < rows.Fixed || c < cols.Fixed) return;
            if (extend) Select(row, col, r, c); else Select(r, c);
        }

        bool HasButton(int r, int c)
        {
            var list = GetCellStyle(r, c)?.ComboList ?? rows[r].ComboList ?? cols[c].ComboList;
            return list == "..." || (list != null && list.StartsWith("...", StringComparison.Ordinal));
        }
    }
}
