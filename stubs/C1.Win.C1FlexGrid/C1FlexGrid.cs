// Stand-in for ComponentOne C1.Win.C1FlexGrid.C1FlexGrid / C1FlexGridBase, the FlexGrid control.
// A plain Windows Forms control: it keeps its own rows, columns, cell values and styles (or reads and
// writes the list it is bound to), paints them, lets the user select, edit, sort and collapse outline
// nodes, and raises the events the client handles (BeforeEdit, AfterEdit, AfterRowColChange, ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase : Control, ISupportInitialize
    {
        readonly RowCollection rows;
        readonly ColumnCollection cols;
        CellStyleCollection styles;
        readonly GridTree tree;
        int row = -1, col = -1, rowSel = -1, colSel = -1;
        bool redraw = true;
        SelectionModeEnum selectionMode;

        public C1FlexGridBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            rows = new RowCollection(this);
            cols = new ColumnCollection(this);
            styles = new CellStyleCollection(null);
            styles.SetOwner(this);
            tree = new GridTree(this);
            BackColor = SystemColors.Window;
            InitView();
            rows.Count = 50; rows.Fixed = 1;
            cols.Count = 10; cols.Fixed = 1;
            row = rowSel = 1; col = colSel = 1;
        }

        // ---- settings kept as the client sets them
        public bool AllowAddNew { get; set; }
        public bool AllowDelete { get; set; }
        public AllowDraggingEnum AllowDragging { get; set; } = AllowDraggingEnum.Columns;
        public bool AllowEditing { get; set; } = true;
        public AllowFreezingEnum AllowFreezing { get; set; }
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowResizingEnum AllowResizing { get; set; } = AllowResizingEnum.Columns;
        public AllowSortingEnum AllowSorting { get; set; } = AllowSortingEnum.SingleColumn;
        public bool AutoResize { get; set; } = true;
        public AutoSearchEnum AutoSearch { get; set; }
        public Util.BaseControls.BorderStyleEnum BorderStyle { get; set; } = Util.BaseControls.BorderStyleEnum.Fixed3D;
        public Image CellButtonImage { get; set; }
        public DragModeEnum DragMode { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public DropModeEnum DropMode { get; set; }
        public bool ExtendLastCol { get; set; }
        public FocusRectEnum FocusRect { get; set; } = FocusRectEnum.Light;
        public KeyActionEnum KeyActionEnter { get; set; } = KeyActionEnum.MoveDown;
        public KeyActionEnum KeyActionTab { get; set; } = KeyActionEnum.None;
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Both;
        public ShowButtonsEnum ShowButtons { get; set; }
        public bool ShowCursor { get; set; }
        public bool ShowErrors { get; set; }
        public bool ShowSort { get; set; } = true;
        public SubtotalPositionEnum SubtotalPosition { get; set; }

        public RowCollection Rows => rows;
        public ColumnCollection Cols => cols;
        public GridTree Tree => tree;
        public CellStyleCollection Styles
        {
            get => styles;
            set { styles = value ?? new CellStyleCollection(null); styles.SetOwner(this); Invalidate(); }
        }
        public SelectionModeEnum SelectionMode
        {
            get => selectionMode;
            set { selectionMode = value; Invalidate(); }
        }
        public bool Redraw
        {
            get => redraw;
            set { redraw = value; if (value) LayoutChanged(); }
        }

        // "count,fixed,...,Columns:i{Width:w;Name:n;Caption:c;}\t..." as the designer writes it
        public string ColumnInfo
        {
            get
            {
                var sb = new System.Text.StringBuilder();
                sb.Append(cols.Count).Append(',').Append(cols.Fixed).Append(",0,0,0,100,Columns:");
                for (int i = 0; i < cols.Count; i++)
                    if (cols[i].Width >= 0 || cols[i].Name != null)
                    {
                        sb.Append(i).Append('{');
                        if (cols[i].Width >= 0) sb.Append("Width:").Append(cols[i].Width).Append(';');
                        if (cols[i].Name != null) sb.Append("Name:\"").Append(cols[i].Name).Append("\";");
                        sb.Append("}\t");
                    }
                return sb.ToString();
            }
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                int k = value.IndexOf("Columns:", StringComparison.Ordinal);
                var head = (k < 0 ? value : value.Substring(0, k)).Split(',');
                if (head.Length > 1)
                {
                    cols.Count = int.Parse(head[0], CultureInfo.InvariantCulture);
                    cols.Fixed = int.Parse(head[1], CultureInfo.InvariantCulture);
                }
                if (k < 0) return;
                foreach (var entry in value.Substring(k + 8).Split('\t'))
                {
                    int b = entry.IndexOf('{');
                    if (b <= 0 || !int.TryParse(entry.Substring(0, b), out int ci) || ci >= cols.Count) continue;
                    foreach (var part in entry.Substring(b + 1).TrimEnd('}').Split(';'))
                    {
                        int c = part.IndexOf(':');
                        if (c <= 0) continue;
                        string key = part.Substring(0, c), v = part.Substring(c + 1).Trim('"');
                        switch (key)
                        {
                            case "Width": cols[ci].Width = int.Parse(v, CultureInfo.InvariantCulture); break;
                            case "Name": cols[ci].Name = v; break;
                            case "Caption": cols[ci].Caption = v; break;
                            case "Visible": cols[ci].Visible = bool.Parse(v); break;
                            case "AllowEditing": cols[ci].AllowEditing = bool.Parse(v); break;
                            case "DataType": cols[ci].DataType = Type.GetType(v); break;
                            case "Format": cols[ci].Format = v; break;
                            case "TextAlign": cols[ci].TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), v); break;
                        }
                    }
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { LayoutChanged(); }

        // ---- cell data
        public object this[int row, int col]
        {
            get => GetData(row, col);
            set => SetData(row, col, value);
        }
        public object this[int row, string colName]
        {
            get => GetData(row, ColIndex(colName));
            set => SetData(row, ColIndex(colName), value);
        }

        int ColIndex(string name)
        {
            int i = cols.IndexOf(name);
            if (i < 0) throw new ArgumentException("Column '" + name + "' not found.");
            return i;
        }

        public object GetData(int row, int col)
        {
            var r = rows[row]; var c = cols[col];
            if (r.dataItem != null && c.prop != null)
            {
                var v = c.prop.GetValue(r.dataItem);
                return v ?? DBNull.Value;
            }
            if (row < rows.Fixed && c.prop != null && !r.data.ContainsKey(c)) return c.Caption;
            return r.data.TryGetValue(c, out var d) ? d : null;
        }

        public bool SetData(int row, int col, object value) => SetData(row, col, value, true);
        internal bool SetData(int row, int col, object value, bool coerce)
        {
            var r = rows[row]; var c = cols[col];
            if (coerce && row >= rows.Fixed && value != null && !(value is DBNull))
            {
                var t = c.DataType;
                if (t != null && !t.IsInstanceOfType(value))
                {
                    try { value = ConvertTo(value, t); }
                    catch (Exception) { return false; }
                }
            }
            if (r.dataItem != null && c.prop != null)
            {
                c.prop.SetValue(r.dataItem, value ?? DBNull.Value);
                (r.dataItem as IEditableObject)?.EndEdit();
            }
            else
                r.data[c] = value;
            Invalidate();
            OnCellChanged(new RowColEventArgs(row, col));
            return true;
        }
        public bool SetData(int row, string colName, object value) => SetData(row, ColIndex(colName), value, true);

        static object ConvertTo(object value, Type t)
        {
            if (value is string s)
            {
                if (s.Length == 0 && t != typeof(string)) return DBNull.Value;
                if (t == typeof(bool) && (s == "0" || s == "1")) return s == "1";
            }
            if (t.IsEnum) return Enum.Parse(t, value.ToString());
            return Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
        }

        public string GetDataDisplay(int row, int col)
        {
            var v = GetData(row, col);
            if (v == null || v is DBNull) return string.Empty;
            if (row < rows.Fixed || col < cols.Fixed) return v.ToString();
            var c = cols[col];
            var st = GetCellStyle(row, col);
            var map = st?.DataMap ?? rows[row].DataMap ?? c.DataMap;
            if (map != null && map.Contains(v)) return Convert.ToString(map[v]);
            var fmt = st?.Format ?? c.Format;
            if (v is bool) return string.Empty;
            if (!string.IsNullOrEmpty(fmt) && v is IFormattable f) return f.ToString(fmt, CultureInfo.CurrentCulture);
            if (v is DateTime d) return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "d" : "g", CultureInfo.CurrentCulture);
            return v.ToString();
        }

        // ---- cell checks, images, styles
        public CheckEnum GetCellCheck(int row, int col)
        {
            var r = rows[row]; var c = cols[col];
            if (r.checks.TryGetValue(c, out var ch)) return ch;
            var v = GetData(row, col);
            if (v is bool b && row >= rows.Fixed) return b ? CheckEnum.Checked : CheckEnum.Unchecked;
            return CheckEnum.None;
        }
        public void SetCellCheck(int row, int col, CheckEnum check)
        {
            var r = rows[row]; var c = cols[col];
            if (GetData(row, col) is bool && (check == CheckEnum.Checked || check == CheckEnum.Unchecked))
                SetData(row, col, check == CheckEnum.Checked);
            else
                r.checks[c] = check;
            Invalidate();
        }
        internal Image GetCellImage(int row, int col) => rows[row].images.TryGetValue(cols[col], out var i) ? i : null;
        public void SetCellImage(int row, int col, Image image) { rows[row].images[cols[col]] = image; Invalidate(); }

        public CellStyle GetCellStyle(int row, int col) => rows[row].styles.TryGetValue(cols[col], out var s) ? s : null;
        public void SetCellStyle(int row, int col, CellStyle style)
        {
            if (style == null) rows[row].styles.Remove(cols[col]);
            else rows[row].styles[cols[col]] = style;
            Invalidate();
        }
        public void SetCellStyle(int row, int col, string styleName) => SetCellStyle(row, col, styles[styleName]);

        // the style the cell is painted with: built-in style, then column, row and cell
        public CellStyle GetCellStyleDisplay(int row, int col)
        {
            var s = new CellStyle(null);
            bool isFixed = row < rows.Fixed || col < cols.Fixed;
            s.MergeWith(isFixed ? styles["Fixed"] : styles.Normal);
            var alternate = styles["Alternate"];
            if (!isFixed && (row - rows.Fixed) % 2 == 1 && alternate.values.Count > 0) s.MergeWith(alternate);
            var c = cols[col]; var r = rows[row];
            if (!isFixed)
            {
                if (c.Style != null) MergeOwn(s, c.Style);
                if (r.Style != null) MergeOwn(s, r.Style);
            }
            var cs = GetCellStyle(row, col);
            if (cs != null) MergeOwn(s, cs);
            if (!s.values.ContainsKey("TextAlign"))
            {
                var ta = isFixed ? null : c.TextAlignDefined;
                if (ta != null) s.values["TextAlign"] = ta.Value;
            }
            var hl = styles["Highlight"];
            if (!isFixed && IsCellHighlighted(row, col)) { s.values["BackColor"] = hl.BackColor; s.values["ForeColor"] = hl.ForeColor; }
            s.owner = this;
            s.transient = true;
            return s;
        }

        // a named style brings only what it defines beyond the Normal style it is based on
        static void MergeOwn(CellStyle target, CellStyle s)
        {
            var chain = new List<CellStyle>();
            for (var x = s; x != null && !(x.Name == "Normal" && x != s); x = x.basedOn) chain.Insert(0, x);
            foreach (var x in chain)
                foreach (var kv in x.values) target.values[kv.Key] = kv.Value;
        }

        public CellRange GetCellRange(int row, int col) => new CellRange(this, row, col, row, col);
        public CellRange GetCellRange(int row1, int col1, int row2, int col2) => new CellRange(this, row1, col1, row2, col2);
        /// <summary>
        /// This stub always returns just the single cell, whatever AllowMerging is set to. The
        /// library instead returns the whole block of merged cells that contains the given cell
        /// when merging applies.
        /// </summary>
        public CellRange GetMergedRange(int row, int col) => GetCellRange(row, col);

        // ---- clearing
        public void Clear()
        {
            if (rows.Count > 0 && cols.Count > 0) GetCellRange(0, 0, rows.Count - 1, cols.Count - 1).Clear(ClearFlags.All);
        }

        // ---- searching
        public int FindRow(string strFind, int rowStart, int col, bool caseSensitive, bool fullMatch, bool wrap)
        {
            var cmp = caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            int n = rows.Count;
            for (int k = 0; k < n; k++)
            {
                int r = rowStart + k;
                if (r >= n) { if (!wrap) break; r -= n; if (r < rows.Fixed) continue; }
                if (r < 0) continue;
                var v = GetData(r, col);
                var s = v == null ? string.Empty : v.ToString();
                if (fullMatch ? string.Equals(s, strFind, cmp) : s.StartsWith(strFind ?? string.Empty, cmp)) return r;
            }
            return -1;
        }
        public int FindRow(object objFind, int rowStart, int col, bool wrap)
        {
            int n = rows.Count;
            for (int k = 0; k < n; k++)
            {
                int r = rowStart + k;
                if (r >= n) { if (!wrap) break; r -= n; if (r < rows.Fixed) continue; }
                if (r < 0) continue;
                if (Equals(GetData(r, col), objFind)) return r;
            }
            return -1;
        }
    }

    public class C1FlexGrid : C1FlexGridBase
    {
        /// <summary>Removes the row at the index (same as Rows.Remove).</summary>
        public void RemoveItem(int index)
        {
            Rows.Remove(index);
        }
    }
}
