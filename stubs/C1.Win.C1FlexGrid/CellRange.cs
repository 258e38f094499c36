// Stand-in for ComponentOne C1.Win.C1FlexGrid: cell ranges, outline nodes, the tree settings and hit tests.
using System;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    // a class here: the client assigns null to a CellRange variable
    public class CellRange
    {
        internal C1FlexGridBase grid;
        /// <summary>
        /// Only r1, c1 and r2 are public here and c2 is internal, while the library exposes all
        /// four corner fields. Code outside this assembly has to read the right edge through
        /// LeftCol or RightCol.
        /// </summary>
        public int r1, c1, r2;
        internal int c2;

        internal CellRange(C1FlexGridBase grid, int r1, int c1, int r2, int c2)
        {
            this.grid = grid; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2;
        }

        public int TopRow => Math.Min(r1, r2);
        public int BottomRow => Math.Max(r1, r2);
        public int LeftCol => Math.Min(c1, c2);
        public int RightCol => Math.Max(c1, c2);
        public bool IsSingleCell => r1 == r2 && c1 == c2;
        public bool IsValid => grid != null && r1 >= 0 && c1 >= 0 && r2 >= 0 && c2 >= 0
            && BottomRow < grid.Rows.Count && RightCol < grid.Cols.Count;

        // the top-left cell answers; setting writes every cell of the range
        public object Data
        {
            get => IsValid ? grid.GetData(TopRow, LeftCol) : null;
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) grid.SetData(r, c, value); }
        }
        public CellStyle Style
        {
            get => IsValid ? grid.GetCellStyle(TopRow, LeftCol) : null;
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) grid.SetCellStyle(r, c, value); }
        }
        // a style of the range's own, made from what the top-left cell has
        public CellStyle StyleNew
        {
            get
            {
                var s = new CellStyle(null) { owner = grid };
                var old = Style;
                if (old != null) s.MergeWith(old);
                Style = s;
                return s;
            }
        }
        public CellStyle StyleDisplay => IsValid ? grid.GetCellStyleDisplay(TopRow, LeftCol) : null;
        public CheckEnum Checkbox
        {
            get => IsValid ? grid.GetCellCheck(TopRow, LeftCol) : CheckEnum.None;
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) grid.SetCellCheck(r, c, value); }
        }

        public void Clear(ClearFlags flags)
        {
            for (int r = TopRow; r <= BottomRow; r++)
                for (int c = LeftCol; c <= RightCol; c++)
                {
                    var row = grid.Rows[r]; var col = grid.Cols[c];
                    if ((flags & ClearFlags.Content) != 0) { row.data.Remove(col); row.checks.Remove(col); row.images.Remove(col); }
                    if ((flags & ClearFlags.Style) != 0) row.styles.Remove(col);
                }
            grid.Invalidate();
        }
    }

    public class Node
    {
        readonly Row row;
        internal Node(Row row) { this.row = row; }

        C1FlexGridBase Grid => row.GridInternal;
        public Row Row => row;
        public int Level { get => row.level; set { row.level = value; Grid?.LayoutChanged(); } }
        public object Data { get => Grid.GetData(row.Index, Grid.Tree.Column); set => Grid.SetData(row.Index, Grid.Tree.Column, value); }
        public object Key { get => row.UserData; set => row.UserData = value; }
        public Image Image { get => Grid.GetCellImage(row.Index, Grid.Tree.Column); set => Grid.SetCellImage(row.Index, Grid.Tree.Column, value); }

        public bool Collapsed
        {
            get => row.collapsed;
            set
            {
                var g = Grid;
                if (row.collapsed == value) return;
                if (g != null && !g.OnCollapse(row.Index, true, value)) return;
                row.collapsed = value;
                g?.ApplyOutline();
                g?.OnCollapse(row.Index, false, value);
            }
        }
        public bool Expanded { get => !Collapsed; set => Collapsed = !value; }

        // rows below this one until a node of the same or an upper level
        internal int LastRow()
        {
            var rows = Grid.Rows;
            int i = row.Index + 1;
            while (i < rows.Count && !(rows[i].isNode && rows[i].level <= row.level)) i++;
            return i - 1;
        }

        public int Children
        {
            get
            {
                int n = 0, last = LastRow(), childLevel = -1;
                for (int i = row.Index + 1; i <= last; i++)
                {
                    var r = Grid.Rows[i];
                    if (!r.isNode) continue;
                    if (childLevel < 0) childLevel = r.level;
                    if (r.level == childLevel) n++;
                }
                return n;
            }
        }

        public Node GetNode(NodeTypeEnum type)
        {
            var rows = Grid.Rows;
            int idx = row.Index;
            switch (type)
            {
                case NodeTypeEnum.Parent:
                    for (int i = idx - 1; i >= 0; i--)
                        if (rows[i].isNode && rows[i].level < row.level) return rows[i].Node;
                    return null;
                case NodeTypeEnum.FirstChild:
                case NodeTypeEnum.LastChild:
                    {
                        Node found = null; int childLevel = -1, last = LastRow();
                        for (int i = idx + 1; i <= last; i++)
                        {
                            if (!rows[i].isNode) continue;
                            if (childLevel < 0) childLevel = rows[i].level;
                            if (rows[i].level != childLevel) continue;
                            found = rows[i].Node;
                            if (type == NodeTypeEnum.FirstChild) break;
                        }
                        return found;
                    }
                case NodeTypeEnum.NextSibling:
                    for (int i = idx + 1; i < rows.Count; i++)
                        if (rows[i].isNode && rows[i].level <= row.level) return rows[i].level == row.level ? rows[i].Node : null;
                    return null;
            }
            return null;
        }

        // inserts a node in the given position relative to this one
        public Node AddNode(NodeTypeEnum position, object data)
        {
            int index, level;
            switch (position)
            {
                case NodeTypeEnum.FirstChild: index = row.Index + 1; level = row.level + 1; break;
                case NodeTypeEnum.LastChild: index = LastRow() + 1; level = row.level + 1; break;
                default: index = LastRow() + 1; level = row.level; break;
            }
            var n = Grid.Rows.InsertNode(index, level);
            if (data != null) n.Data = data;
            return n;
        }

        public void RemoveNode() => Grid.Rows.RemoveRange(row.Index, LastRow() - row.Index + 1);
    }

    public class GridTree
    {
        readonly C1FlexGridBase grid;
        int column = -1;
        internal GridTree(C1FlexGridBase grid) { this.grid = grid; }

        public int Column { get => column; set { column = value; grid.Invalidate(); } }
        public TreeStyleFlags Style { get; set; } = TreeStyleFlags.Complete;
        public int Indent { get; set; } = 16;
        public Color LineColor { get; set; } = Color.DarkGray;
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; } = System.Drawing.Drawing2D.DashStyle.Dot;

    }

    public struct HitTestInfo
    {
        public HitTestTypeEnum Type { get; internal set; }
        public int Row { get; internal set; }
        public int Column { get; internal set; }
    }
}
