// Stand-in for ComponentOne C1.Win.C1TrueDBGrid.C1TrueDBGrid (True DBGrid, base class BaseGrid.Frame).
// A Windows Forms control around a DataGridView: it binds to the client's DataSet/DataTable, keeps the
// data columns and display columns the client addresses, filters and sorts through the bound DataView,
// and raises the True DBGrid events (RowColChange, BeforeColEdit, AfterColEdit, FetchRowStyle, ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid.BaseGrid
{
    public class Frame : Control, ISupportInitialize
    {
        internal readonly DataGridView view;
        readonly Dictionary<C1DataColumn, C1DisplayColumn> display = new Dictionary<C1DataColumn, C1DisplayColumn>();
        readonly Panel filterBar;
        bool filterBarOn, fetchRowStyles, dataChanged, building;
        int lastRow = -1, lastCol = -1;
        object dataSource;
        string dataMember = string.Empty;

        public Frame()
        {
            view = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersWidth = 17,
                BackgroundColor = SystemColors.AppWorkspace,
            };
            filterBar = new Panel { Dock = DockStyle.Top, Height = 20, Visible = false };
            Controls.Add(view);
            Controls.Add(filterBar);
            Columns = new C1DataColumnCollection(this);
            Splits = new SplitCollection(this);
            SelectedRows = new SelectedRowCollection(this);
            HookView();
        }

        // ---- binding
        public object DataSource { get => dataSource; set => SetDataBinding(value, dataMember, false); }
        public string DataMember { get => dataMember; set => SetDataBinding(dataSource, value, false); }
        public void SetDataBinding(object dataSource, string dataMember) => SetDataBinding(dataSource, dataMember, false);
        void SetDataBinding(object dataSource, string dataMember, bool holdFields)
        {
            if (BindingContext == null) BindingContext = new BindingContext();
            this.dataSource = dataSource;
            this.dataMember = dataMember ?? string.Empty;
            building = true;
            try
            {
                if (!holdFields || Columns.Count == 0)
                {
                    view.DataSource = null;
                    view.Columns.Clear();
                    Columns.ClearInternal();
                    display.Clear();
                    view.AutoGenerateColumns = true;
                    view.DataMember = this.dataMember;
                    view.DataSource = dataSource;
                    RebuildColumns();
                }
                else
                {
                    view.AutoGenerateColumns = false;
                    view.DataMember = this.dataMember;
                    view.DataSource = dataSource;
                }
            }
            finally { building = false; }
            lastRow = view.CurrentCell?.RowIndex ?? -1;
            lastCol = view.CurrentCell?.ColumnIndex ?? -1;
            ApplyExtendRightColumn();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        static PropertyDescriptorCollection ItemProperties(IList list)
        {
            if (list is ITypedList tl) return tl.GetItemProperties(null);
            if (list != null && list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            return null;
        }

        internal IList BoundList => dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember) as IList;

        // data columns follow the view's generated columns
        internal void ClearColumnViews()
        {
            view.Columns.Clear();
            display.Clear();
            BuildFilterBar();
        }

        void RebuildColumns()
        {
            Columns.ClearInternal();
            display.Clear();
            foreach (DataGridViewColumn vc in view.Columns)
            {
                var dc = new C1DataColumn { grid = this };
                Columns.InsertInternal(Columns.Count, dc);
                dc.DataField = vc.DataPropertyName;
                dc.DataType = vc.ValueType;
                vc.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
            BuildFilterBar();
        }

        internal void AddColumn(C1DataColumn dc)
        {
            dc.grid = this;
            view.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = dc.DataField, HeaderText = dc.Caption, SortMode = DataGridViewColumnSortMode.Programmatic });
            Columns.InsertInternal(Columns.Count, dc);
            BuildFilterBar();
        }

        internal void RemoveColumnView(int index)
        {
            if (index < view.Columns.Count) view.Columns.RemoveAt(index);
            BuildFilterBar();
        }

        internal C1DisplayColumn DisplayOf(C1DataColumn dc)
        {
            if (!display.TryGetValue(dc, out var d)) display[dc] = d = new C1DisplayColumn(this, dc);
            return d;
        }

        public C1DataColumnCollection Columns { get; }
        public SplitCollection Splits { get; }
        public SelectedRowCollection SelectedRows { get; }

        // ---- cell values
        public object this[int row, int col]
        {
            get
            {
                if (row < 0 || row >= view.Rows.Count || col < 0 || col >= view.Columns.Count) return null;
                var item = view.Rows[row].DataBoundItem;
                var field = Columns[col].DataField;
                if (item != null && !string.IsNullOrEmpty(field))
                {
                    var pd = ItemProperties(BoundList)?.Find(field, true);
                    if (pd != null) return pd.GetValue(item) ?? DBNull.Value;
                }
                return view[col, row].Value;
            }
            set
            {
                var item = view.Rows[row].DataBoundItem;
                var field = Columns[col].DataField;
                var pd = item == null || string.IsNullOrEmpty(field) ? null : ItemProperties(BoundList)?.Find(field, true);
                if (pd != null)
                {
                    pd.SetValue(item, value ?? DBNull.Value);
                    if (!(view.IsCurrentRowDirty && view.CurrentCell?.RowIndex == row)) (item as IEditableObject)?.EndEdit();
                }
                else view[col, row].Value = value;
                view.InvalidateRow(row);
            }
        }
        public object this[int row, string col]
        {
            get => this[row, Columns.IndexOf(Columns[col])];
            set => this[row, Columns.IndexOf(Columns[col])] = value;
        }

        // ---- cursor
        public int Row
        {
            get => view.CurrentCell?.RowIndex ?? (view.Rows.Count > 0 ? 0 : -1);
            set
            {
                if (value < 0 || value >= view.Rows.Count) return;
                int c = Math.Max(0, Col);
                if (c >= view.Columns.Count || !view.Columns[c].Visible) c = FirstVisibleColumn();
                if (c >= 0) view.CurrentCell = view[c, value];
            }
        }
        public int Col
        {
            get => view.CurrentCell?.ColumnIndex ?? -1;
            set { if (value >= 0 && value < view.Columns.Count && Row >= 0 && view.Columns[value].Visible) view.CurrentCell = view[value, Row]; }
        }
        int FirstVisibleColumn()
        {
            var c = view.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return c?.Index ?? -1;
        }
        public int FirstRow
        {
            get => Math.Max(0, view.FirstDisplayedScrollingRowIndex);
            set { if (value >= 0 && value < view.Rows.Count) view.FirstDisplayedScrollingRowIndex = value; }
        }
        public int VisibleRows => view.DisplayedRowCount(false);
        public void MoveFirst() => Row = 0;
        public void MoveLast() => Row = view.Rows.Count - 1;
        public void MoveNext() => Row = Row + 1;
        public void MovePrevious() => Row = Row - 1;

        public int RowContaining(int y)
        {
            var hi = view.HitTest(Math.Max(view.RowHeadersVisible ? view.RowHeadersWidth + 1 : 1, 1), y - view.Top);
            return hi.RowIndex;
        }
        /// <summary>
        /// A point over the filter bar lies above the view, so the hit test gives None and this
        /// returns NotInGrid. True DBGrid reports such a point as being on the filter bar.
        /// </summary>
        public PointAtEnum PointAt(int x, int y)
        {
            var hi = view.HitTest(x - view.Left, y - view.Top);
            switch (hi.Type)
            {
                case DataGridViewHitTestType.Cell: return PointAtEnum.AtDataArea;
                case DataGridViewHitTestType.ColumnHeader: return PointAtEnum.AtColumnHeader;
                case DataGridViewHitTestType.RowHeader: return PointAtEnum.AtRowSelect;
                case DataGridViewHitTestType.None: return PointAtEnum.NotInGrid;
                default: return PointAtEnum.AtDataArea;
            }
        }

        public bool EditActive
        {
            get => view.IsCurrentCellInEditMode;
            set { if (value) view.BeginEdit(true); else view.EndEdit(); }
        }

        // writes the edited row into the data source
        public void UpdateData()
        {
            view.EndEdit();
            if (dataSource != null && BindingContext != null)
                BindingContext[dataSource, dataMember].EndCurrentEdit();
            dataChanged = false;
        }
        public void RefreshRow(int row) { if (row >= 0 && row < view.Rows.Count) view.InvalidateRow(row); }
        public void RefetchRow() => RefreshRow(Row);

        internal void SyncSelection()
        {
            if (building) return;
            building = true;
            try
            {
                view.ClearSelection();
                foreach (int r in SelectedRows)
                    if (r >= 0 && r < view.Rows.Count) view.Rows[r].Selected = true;
            }
            finally { building = false; }
        }

        // ---- settings
        public bool AllowUpdate { get => !view.ReadOnly; set => view.ReadOnly = !value; }
        public bool AllowColMove { get => view.AllowUserToOrderColumns; set => view.AllowUserToOrderColumns = value; }
        /// <summary>
        /// AllowColSelect, AllowRowSelect and AllowArrows are only stored. The view always moves
        /// between cells with the arrow keys, whereas True DBGrid with AllowArrows off does not
        /// move by them.
        /// </summary>
        public bool AllowColSelect { get; set; } = true;
        public bool AllowRowSelect { get; set; } = true;
        public bool AllowArrows { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        /// <summary>Edit a too narrow cell in a drop-down window; cells here always edit in place.</summary>
        public bool EditDropDown { get; set; }
        // the client starts the drag itself (DoDragDrop in its mouse handlers)
        public bool AllowDrag { get; set; }
        public bool AllowFilter { get; set; } = true;
        public bool AllowUpdateOnBlur { get; set; } = true;
        public bool AllowVerticalSplit { get; set; }
        public RowSizingEnum AllowRowSizing
        {
            get => view.AllowUserToResizeRows ? RowSizingEnum.AllRows : RowSizingEnum.None;
            set => view.AllowUserToResizeRows = value != RowSizingEnum.None;
        }
        public new System.Windows.Forms.BorderStyle BorderStyle { get => view.BorderStyle; set => view.BorderStyle = value; }
        public int CaptionHeight { get; set; } = 17;
        public Color CollapseColor { get; set; }
        public Color ExpandColor { get; set; }
        public Color DeadAreaBackColor
        {
            get => view.BackgroundColor;
            set { if (!value.IsEmpty) view.BackgroundColor = value; }
        }
        public bool DataChanged { get => dataChanged || view.IsCurrentRowDirty; set => dataChanged = value; }
        public bool ColumnHeaders { get => view.ColumnHeadersVisible; set => view.ColumnHeadersVisible = value; }
        /// <summary>
        /// Stored only, so columns get no default width from it here. True DBGrid gives new columns
        /// this width.
        /// </summary>
        public int DefColWidth { get; set; }
        /// <summary>
        /// Stored only, so the view keeps its own Enter handling, which moves down whatever is set.
        /// True DBGrid moves the cursor in the chosen direction.
        /// </summary>
        public DirectionAfterEnterEnum DirectionAfterEnter { get; set; } = DirectionAfterEnterEnum.MoveDown;
        bool extendRight;
        public bool ExtendRightColumn { get => extendRight; set { extendRight = value; ApplyExtendRightColumn(); } }
        public CellTipEnum CellTips { get => view.ShowCellToolTips ? CellTipEnum.Floating : CellTipEnum.NoCellTips; set => view.ShowCellToolTips = value != CellTipEnum.NoCellTips; }
        public bool FetchRowStyles { get => fetchRowStyles; set { fetchRowStyles = value; view.Invalidate(); } }
        public bool FilterBar
        {
            get => filterBarOn;
            set { filterBarOn = value; filterBar.Visible = value; BuildFilterBar(); }
        }
        // the filter bar has the focus; setting false hands the focus back to the cells
        public bool FilterActive
        {
            get => filterBar.ContainsFocus;
            set
            {
                if (!value) { if (filterBar.ContainsFocus) view.Focus(); return; }
                if (filterBarOn && Col >= 0) FindFilterBox(Columns[Col])?.Focus();
            }
        }
        /// <summary>
        /// Stored only, so the view's look does not change. In True DBGrid this switches the cells'
        /// three-dimensional appearance.
        /// </summary>
        public FlatModeEnum FlatStyle { get; set; }
        public bool GroupByAreaVisible { get; set; }
        public string GroupByCaption { get; set; }
        public List<Image> Images { get; } = new List<Image>();
        public MarqueeEnum MarqueeStyle
        {
            get => marquee;
            set { marquee = value; view.SelectionMode = value == MarqueeEnum.HighlightRow || value == MarqueeEnum.HighlightRowRaiseCell ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect; }
        }
        MarqueeEnum marquee = MarqueeEnum.DottedCellBorder;
        /// <summary>
        /// Any value other than None turns on the view's multi-selection, and the getter then
        /// returns Simple, so Extended reads back as Simple. True DBGrid keeps the two modes apart.
        /// </summary>
        public MultiSelectEnum MultiSelect
        {
            get => view.MultiSelect ? MultiSelectEnum.Simple : MultiSelectEnum.None;
            set => view.MultiSelect = value != MultiSelectEnum.None;
        }
        public PrintInfo PrintInfo { get; } = new PrintInfo();
        public PreviewInfo PreviewInfo { get; } = new PreviewInfo();
        public string PropBag { get; set; }
        public Frame ChildGrid { get; set; }
        public bool RecordSelectors { get => view.RowHeadersVisible; set => view.RowHeadersVisible = value; }
        public int RecordSelectorWidth { get => view.RowHeadersWidth; set => view.RowHeadersWidth = Math.Max(4, value); }
        public Util.GridLines RowDivider
        {
            get => rowDivider;
            // Only the divider's color reaches the view, as GridColor, and it colors every grid
            // line there. True DBGrid also draws the divider in its set line style.
            set { rowDivider = value ?? new Util.GridLines(); view.GridColor = rowDivider.Color; }
        }
        Util.GridLines rowDivider = new Util.GridLines();
        public int RowHeight
        {
            get => view.RowTemplate.Height;
            set { view.RowTemplate.Height = Math.Max(1, value); foreach (DataGridViewRow r in view.Rows) r.Height = view.RowTemplate.Height; }
        }
        public Color RowSubDividerColor { get; set; }
        /// <summary>
        /// ScrollTips and ScrollTrack are only stored. The view always scrolls while the thumb is
        /// dragged and never shows scroll tips, while True DBGrid does each only when its property
        /// is set.
        /// </summary>
        public bool ScrollTips { get; set; }
        public bool ScrollTrack { get; set; } = true;

        Style style = new Style(), headingStyle = new Style(), highLight = new Style();
        public Style Style { get => style; set { style = value ?? new Style(); style.ApplyTo(view.DefaultCellStyle); } }
        public Style HeadingStyle { get => headingStyle; set { headingStyle = value ?? new Style(); headingStyle.ApplyTo(view.ColumnHeadersDefaultCellStyle); } }
        public Style HighLightRowStyle
        {
            get => highLight;
            set
            {
                highLight = value ?? new Style();
                if (!highLight.BackColor.IsEmpty) view.DefaultCellStyle.SelectionBackColor = highLight.BackColor;
                if (!highLight.ForeColor.IsEmpty) view.DefaultCellStyle.SelectionForeColor = highLight.ForeColor;
            }
        }
        public Style CaptionStyle { get; set; } = new Style();
        public Style EditorStyle { get; set; } = new Style();
        /// <summary>
        /// These styles, like the ones below, are only stored and never reach the view's cells.
        /// True DBGrid uses them to paint alternating rows, the filter bar, footers and selected
        /// rows.
        /// </summary>
        public Style EvenRowStyle { get; set; } = new Style();
        public Style OddRowStyle { get; set; } = new Style();
        public Style FilterBarStyle { get; set; } = new Style();
        public Style FooterStyle { get; set; } = new Style();
        public Style GroupStyle { get; set; } = new Style();
        public Style InactiveStyle { get; set; } = new Style();
        public Style RecordSelectorStyle { get; set; } = new Style();
        public Style SelectedStyle { get; set; } = new Style();

        void ApplyExtendRightColumn()
        {
            var last = view.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            foreach (DataGridViewColumn c in view.Columns)
                c.AutoSizeMode = extendRight && c == last ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
        }

        public void BeginInit() { }
        public void EndInit() { }

        // ---- events
        public event RowColChangeEventHandler RowColChange;
        public event CancelEventHandler BeforeRowColChange, SelChange, Scroll;
        public event BeforeColEditEventHandler BeforeColEdit;
        public event BeforeColUpdateEventHandler BeforeColUpdate;
        public event ColEventHandler AfterColEdit, ButtonClick, ComboSelect, HeadClick, FilterButtonClick;
        public event EventHandler AfterUpdate, FilterChange, DataSourceChanged;
        public event ColMoveEventHandler ColMove;
        public event ColResizeEventHandler ColResize;
        public event FetchRowStyleEventHandler FetchRowStyle;
        public event FetchCellStyleEventHandler FetchCellStyle;
        public event FetchCellTipsEventHandler FetchCellTips;
        public event FormatTextEventHandler FormatText;
        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event FilterEventHandler Filter, Sort;

        void HookView()
        {
            view.CurrentCellChanged += (s, e) =>
            {
                // no current cell only while the view rebuilds its rows: nothing to tell then
                if (building || view.CurrentCell == null) return;
                int r = view.CurrentCell.RowIndex, c = view.CurrentCell.ColumnIndex;
                if (r == lastRow && c == lastCol) return;
                lastRow = r; lastCol = c;
                RowColChange?.Invoke(this, new RowColChangeEventArgs());
            };
            // This is raised only when the view validates a row, not on a move between cells of
            // the same row. A handler's Cancel is never read, so the move always goes ahead,
            // whereas in True DBGrid setting Cancel keeps the current cell.
            view.RowValidating += (s, e) => { if (!building) BeforeRowColChange?.Invoke(this, new CancelEventArgs()); };
            view.RowValidated += (s, e) => { if (dataChanged || view.IsCurrentRowDirty) AfterUpdate?.Invoke(this, EventArgs.Empty); dataChanged = false; };
            view.SelectionChanged += (s, e) =>
            {
                if (building) return;
                var rows = new List<int>();
                foreach (DataGridViewRow r in view.SelectedRows) rows.Add(r.Index);
                rows.Sort();
                SelectedRows.SetFromView(rows);
                SelChange?.Invoke(this, new CancelEventArgs());
            };
            view.CellBeginEdit += (s, e) =>
            {
                var a = new BeforeColEditEventArgs(e.ColumnIndex);
                BeforeColEdit?.Invoke(this, a);
                e.Cancel = a.Cancel;
            };
            view.CellEndEdit += (s, e) => AfterColEdit?.Invoke(this, new ColEventArgs(e.ColumnIndex));
            view.CellValidating += (s, e) =>
            {
                if (!view.IsCurrentCellInEditMode || !view.IsCurrentCellDirty) return;
                var a = new BeforeColUpdateEventArgs(e.ColumnIndex);
                BeforeColUpdate?.Invoke(this, a);
                if (a.Cancel) { e.Cancel = true; view.CancelEdit(); }
            };
            view.CellValueChanged += (s, e) => { if (e.RowIndex >= 0) dataChanged = true; };
            view.ColumnWidthChanged += (s, e) => { if (!building && Control.MouseButtons != MouseButtons.None) ColResize?.Invoke(this, new ColResizeEventArgs(e.Column.Index)); PlaceFilterBoxes(); };
            view.ColumnDisplayIndexChanged += (s, e) => { if (!building) ColMove?.Invoke(this, new ColMoveEventArgs(e.Column.Index, e.Column.DisplayIndex)); };
            view.Scroll += (s, e) => { PlaceFilterBoxes(); Scroll?.Invoke(this, new CancelEventArgs()); };
            view.ColumnHeaderMouseClick += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                HeadClick?.Invoke(this, new ColEventArgs(e.ColumnIndex));
                if (AllowSort) SortBy(e.ColumnIndex);
            };
            view.CellClick += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
                var dc = DisplayOf(Columns[e.ColumnIndex]);
                if (dc.Button) ButtonClick?.Invoke(this, new ColEventArgs(e.ColumnIndex));
            };
            view.CellFormatting += ViewCellFormatting;
            view.CellPainting += ViewCellPainting;
            view.CellToolTipTextNeeded += (s, e) =>
            {
                if (FetchCellTips == null || e.RowIndex < 0) return;
                var a = new FetchCellTipsEventArgs(e.RowIndex, e.ColumnIndex);
                FetchCellTips(this, a);
                if (a.CellTip != null) e.ToolTipText = a.CellTip;
            };
            view.DataError += (s, e) => { e.ThrowException = false; };
            // the view made its columns again (the bound list changed its fields): the data columns follow
            view.DataBindingComplete += (s, e) =>
            {
                if (!building && view.AutoGenerateColumns && view.Columns.Count != Columns.Count) RebuildColumns();
            };
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyPress += (s, e) => OnKeyPress(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.MouseDown += (s, e) => OnMouseDown(Translate(e));
            view.MouseUp += (s, e) => OnMouseUp(Translate(e));
            view.MouseMove += (s, e) => OnMouseMove(Translate(e));
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.Enter += (s, e) => OnEnter(e);
            view.Leave += (s, e) => { if (AllowUpdateOnBlur) UpdateData(); OnLeave(e); };
        }

        MouseEventArgs Translate(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + view.Left, e.Y + view.Top, e.Delta);

        void ViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count) return;
            var dc = Columns[e.ColumnIndex];
            if (dc.ValueItems.Translate && e.Value != null)
            {
                var disp = dc.ValueItems.ToDisplay(e.Value);
                if (!ReferenceEquals(disp, e.Value)) { e.Value = Convert.ToString(disp); e.FormattingApplied = true; }
            }
            if (dc.numberFormat == "FormatText Event" && FormatText != null)
            {
                var a = new FormatTextEventArgs(e.RowIndex, e.ColumnIndex, Convert.ToString(e.Value));
                FormatText(this, a);
                e.Value = a.Value;
                e.FormattingApplied = true;
            }
            // This is raised once for every cell as it is formatted, so a handler runs once per
            // column of a row and sees the same Row again and again. True DBGrid raises
            // FetchRowStyle once per row.
            if (fetchRowStyles && FetchRowStyle != null)
            {
                var st = new Style();
                FetchRowStyle(this, new FetchRowStyleEventArgs(e.RowIndex, st));
                st.ApplyTo(e.CellStyle);
            }
            if (FetchCellStyle != null && DisplayOf(dc).FetchStyle)
            {
                var st = new Style();
                FetchCellStyle(this, new FetchCellStyleEventArgs(e.RowIndex, e.ColumnIndex, st));
                st.ApplyTo(e.CellStyle);
            }
        }

        void ViewCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (OwnerDrawCell == null || e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count) return;
            var d = DisplayOf(Columns[e.ColumnIndex]);
            if (!d.OwnerDraw) return;
            var st = new Style { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font };
            var a = new OwnerDrawCellEventArgs(e.RowIndex, e.ColumnIndex, st);
            OwnerDrawCell(this, a);
            e.Handled = a.Handled;
        }

        // ---- sorting and filtering through the bound DataView
        void SortBy(int col)
        {
            var dc = Columns[col];
            var dir = dc.SortDirection == SortDirEnum.Ascending ? SortDirEnum.Descending : SortDirEnum.Ascending;
            string cond = "[" + dc.DataField + "]" + (dir == SortDirEnum.Descending ? " DESC" : " ASC");
            foreach (C1DataColumn c in Columns) c.SortDirection = SortDirEnum.None;
            dc.SortDirection = dir;
            if (Sort != null) { Sort(this, new FilterEventArgs(cond)); return; }
            if (BoundList is DataView dv) dv.Sort = cond;
            else if (BoundList is IBindingList bl && bl.SupportsSorting)
            {
                var pd = ItemProperties(bl)?.Find(dc.DataField, true);
                if (pd != null) bl.ApplySort(pd, dir == SortDirEnum.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            }
            view.Columns[col].HeaderCell.SortGlyphDirection = dir == SortDirEnum.Descending ? SortOrder.Descending : SortOrder.Ascending;
        }

        internal void FilterTextChanged(C1DataColumn changed)
        {
            if (building) return;
            var tb = FindFilterBox(changed);
            if (tb != null && tb.Text != changed.FilterText) { building = true; tb.Text = changed.FilterText; building = false; }
            ApplyFilter();
        }

        void ApplyFilter()
        {
            var parts = new List<string>();
            foreach (C1DataColumn c in Columns)
            {
                if (string.IsNullOrEmpty(c.FilterText) || string.IsNullOrEmpty(c.DataField)) continue;
                var op = string.IsNullOrEmpty(c.FilterOperator) ? null : c.FilterOperator;
                var text = c.FilterText.Replace("'", "''");
                if (op == null && (c.DataType == null || c.DataType == typeof(string)))
                    parts.Add("[" + c.DataField + "] LIKE '" + text.Replace("*", "[*]").Replace("%", "[%]") + "*'");
                else if (op != null && op.Trim().ToUpperInvariant() == "LIKE")
                    parts.Add("[" + c.DataField + "] LIKE '" + text + "'");
                else
                    parts.Add("Convert([" + c.DataField + "], 'System.String') " + (op ?? "=") + " '" + text + "'");
            }
            string cond = string.Join(" AND ", parts.ToArray());
            FilterChange?.Invoke(this, EventArgs.Empty);
            if (!AllowFilter) return;
            if (Filter != null) { Filter(this, new FilterEventArgs(cond)); return; }
            if (BoundList is DataView dv) dv.RowFilter = cond;
        }

        void BuildFilterBar()
        {
            if (building && view.Columns.Count == 0) return;
            filterBar.Controls.Clear();
            if (!filterBarOn) return;
            for (int i = 0; i < Columns.Count && i < view.Columns.Count; i++)
            {
                var dc = Columns[i];
                var tb = new TextBox { Tag = dc, Text = dc.FilterText, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
                tb.TextChanged += (s, e) => { if (!building) { building = true; dc.FilterText = tb.Text; building = false; ApplyFilter(); } };
                filterBar.Controls.Add(tb);
            }
            PlaceFilterBoxes();
        }

        TextBox FindFilterBox(C1DataColumn dc)
        {
            foreach (Control c in filterBar.Controls) if (c.Tag == dc) return c as TextBox;
            return null;
        }

        void PlaceFilterBoxes()
        {
            if (!filterBarOn) return;
            foreach (Control c in filterBar.Controls)
            {
                int i = Columns.IndexOf((C1DataColumn)c.Tag);
                if (i < 0 || i >= view.Columns.Count || !view.Columns[i].Visible) { c.Visible = false; continue; }
                var r = view.GetColumnDisplayRectangle(i, false);
                c.Visible = r.Width > 0;
                c.SetBounds(r.Left, 0, r.Width, filterBar.Height);
            }
        }
    }
}

namespace C1.Win.C1TrueDBGrid
{
    public class C1TrueDBGrid : BaseGrid.Frame
    {
    }
}
