/*
 * A DataGridView that builds its columns from a stored configuration named by GridConfig instead
 * of generating them from the data. CreateGrid first tries the saved user configuration, an object
 * array of column list, group list and header depth. If that yields no columns, it parses a
 * default XML description in which "sloupec" elements become GridColumn entries and "seskupeni"
 * elements become trees of group names. FillData runs CreateGrid until it succeeds, rebuilds the
 * grid columns from the list in order and binds the data. Group trees are drawn as extra header
 * bands above the column headers, and column widths are written back by SaveGridConfiguration,
 * which Dispose also calls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using QuareNia.SdileneCtrls;

namespace AspeClient.SdileneCtrls.DataGridView {
    public partial class ASPE_DataGridView : System.Windows.Forms.DataGridView {
        /// <summary>
        /// One configured column. The columns list holding these values is passed whole to the
        /// configuration store and read back from it by a cast.
        /// </summary>
        [Serializable]
        private struct GridColumn {
            public string column_name;
            /// <summary>
            /// id is used as the grid column Name and DataPropertyName, so the Columns[id] lookups
            /// in SaveGridConfiguration and PaintGroup depend on it.
            /// </summary>
            public string id;
            public string data_type;
            public int width;
            public bool hide;
            public DataGridViewContentAlignment align;
            public string format;
            public string ComboListCol;
            public bool allowEdit;
            /// <summary>
            /// 1 for columns read directly under the grid element; columns inside groups get the
            /// running group counter from ReadGroupConfig.
            /// </summary>
            public int depth;
        }

        /// <summary>
        /// Carries the index of the checkbox column whose header opened the context menu; the index
        /// is taken from contMenu.Tag.
        /// </summary>
        public class GridContextMenuEventArgs : EventArgs {

            public int ColumnIndex;

            public GridContextMenuEventArgs(int ColumnIndex) {
                this.ColumnIndex = ColumnIndex;
            }
        }

        public delegate void CheckAll_ClickHandler(object sender, GridContextMenuEventArgs e);
        public delegate void CheckInvert_ChickHandler(object sender, GridContextMenuEventArgs e);
        public delegate void CheckNONE_ClickHandler(object sender, GridContextMenuEventArgs e);

        /// <summary>
        /// Key used both to load and to save the configuration; null or empty makes CreateGrid
        /// return without loading anything.
        /// </summary>
        string config;
        ArrayList columns;
        ArrayList groups;
        /// <summary>
        /// Becomes true once a configuration is loaded; after that FillData no longer calls
        /// CreateGrid.
        /// </summary>
        bool confReadSucc;

        /// <summary>
        /// Number of header bands; 1 means no group bands. Header height and all band calculations
        /// divide or multiply by it.
        /// </summary>
        int depth;

        /// <summary>
        /// Write-only; it must be set before the first FillData, because CreateGrid reads it then.
        /// </summary>
        [Category("Config settings"),]
        public string GridConfig {
            set {
                this.config = value;
            }
        }

        public ASPE_DataGridView() {
            InitializeComponent();

            // Without this, binding a data source would add columns beyond the configured ones.
            this.AutoGenerateColumns = false;
            this.confReadSucc = false;

            this.depth = 1;
        }
        /// <summary>
        /// Uvolní prostředky
        /// </summary>
        /// <param name="disposing">true pokud je požadováno uvolnění i spravovaných prostředků</param>
        protected override void Dispose(bool disposing) {            
            // Saves column widths before base.Dispose, while the grid columns that
            // SaveGridConfiguration reads by id still exist.
            SaveGridConfiguration();

            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void SaveGridConfiguration() {
            if (this.columns != null && this.columns.Count > 0) {//jsou načteny sloupce, poupravím šířky sloupců, a uložím je
                for (int i = 0; i < this.columns.Count; i++) {
                    // GridColumn is a struct, so the copy is changed and then stored back into the
                    // list; otherwise the new width would be lost.
                    GridColumn col = (GridColumn)this.columns[i];
                    col.width = this.Columns[col.id].Width;
                    this.columns[i] = col;
                }

                //VŽDY UKLÁDAT V TĚCHTO STEJNÝCH POŘADÍCH
                object[] wparam = { this.columns, this.groups, this.depth };

                // The array order must match the casts in CreateGrid: [0] columns, [1] groups, [2]
                // depth.
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci(this.config, wparam, true);
            }
        }

        /// <summary>
        /// Maps an alignment name, ignoring case and surrounding spaces. For depth above 1, top and
        /// middle values move to the bottom row. For example, "middleLeft" gives MiddleLeft at
        /// depth 1 and BottomLeft at depth 2. An unknown name gives MiddleCenter.
        /// </summary>
        private DataGridViewContentAlignment ConvertToAlign(object obj, int depth) {
            DataGridViewContentAlignment align;
            switch (obj.ToString().Trim().ToUpper()) {
                case "TOPLEFT":
                    align = depth > 1? DataGridViewContentAlignment.BottomLeft: DataGridViewContentAlignment.TopLeft;
                    break;
                case "TOPCENTER":
                    align = depth > 1? DataGridViewContentAlignment.BottomCenter : DataGridViewContentAlignment.TopCenter;
                    break;
                case "TOPRIGHT":
                    align = depth > 1 ? DataGridViewContentAlignment.BottomRight : DataGridViewContentAlignment.TopRight;
                    break;
                case "MIDDLELEFT":
                    align = depth > 1 ? DataGridViewContentAlignment.BottomLeft : DataGridViewContentAlignment.MiddleLeft;
                    break;
                case "MIDDLECENTER":
                    align = depth > 1 ? DataGridViewContentAlignment.BottomCenter : DataGridViewContentAlignment.MiddleCenter;
                    break;
                case "MIDDLERIGHT":
                    align = depth > 1 ? DataGridViewContentAlignment.BottomRight : DataGridViewContentAlignment.MiddleRight;
                    break;
                case "BOTTOMLEFT":
                    align = DataGridViewContentAlignment.BottomLeft;
                    break;
                case "BOTTOMCENTER":
                    align = DataGridViewContentAlignment.BottomCenter;
                    break;
                case "BOTTOMRIGHT":
                    align = DataGridViewContentAlignment.BottomRight;
                    break;
                default:
                    align = DataGridViewContentAlignment.MiddleCenter;
                    break;
            }

            return align;
        }

        /// <remarks>
        /// Načte konfiguraci grid a připraví pro další práci
        /// </remarks>
        bool CreateGrid() {
            // With no key, nothing is read and the current flag is returned; on a first call that
            // is false.
            if (this.config == null || this.config.Equals(string.Empty)) {
                return this.confReadSucc;
            }
            
            //načtení uživatelské konfigurace
            object kfg = null;
            // A failed read only shows the stack trace; the method then falls through to the
            // default XML.
            try {
                kfg = AspeClient.Tools.Konfigurace.VratKonfiguraci(this.config, false);
            } catch (Exception ex) {
                MessageBox.Show(ex.StackTrace);
                kfg = null;
            }

            if (kfg != null) {
                try {
                    // The stored value must be an object array of three; a failed cast is caught
                    // and the default XML is used instead.
                    object[] wparam = (object[])((object[])kfg);

                    columns = (ArrayList)wparam[0];
                    groups = (ArrayList)wparam[1];
                    depth = (int)wparam[2];

                    // A stored configuration with an empty column list counts as not found.
                    if (columns.Count > 0) {
                        this.confReadSucc = true;
                    }
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.StackTrace);
                    kfg = null;
                }
            }

            XmlDocument docConfig = new XmlDocument();
            //nenalezena konfigurace
            if (!this.confReadSucc) {
                //získání verize konfigurace z databáze
                string kfgXml = (string)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratVychoziKonfiguraci(this.config);
                // Parse errors here are not caught. The flag is set even if the XML turns out to
                // contain no grid element.
                docConfig.LoadXml(kfgXml);
                this.confReadSucc = true;

                // Only the first grid element is read. Its column and group lists replace anything
                // partly read from the user configuration.
                XmlNodeList grids = docConfig.DocumentElement.GetElementsByTagName("grid");
                if (grids != null && grids.Count > 0) {
                    XmlNode nodeGrid = grids.Item(0);

                    this.columns = new ArrayList();
                    this.groups = new ArrayList();
                    
                    // Direct "sloupec" children become top-level columns of depth 1. Each
                    // "seskupeni" becomes its own tree whose root holds the localized group name.
                    foreach (XmlElement element in nodeGrid.ChildNodes) {
                        if (element.Name.Equals("sloupec")) {
                            ReadColumnConfig(element, 1);                            
                        }
                        else if (element.Name.Equals("seskupeni")) {
                            // d starts at 1 and ReadGroupConfig raises it; the grid depth keeps
                            // the largest value. For example, a group holding only columns gives d
                            // = 2, so depth is 2.
                            int d = 1;
                            Tree<string> tree = new Tree<string>();
                            TreeNode<string> root = tree;
                            root.Value = StringResource.LoadXGridString(element.Attributes["name"].Value);
                            ReadGroupConfig(element, root, ref d);
                            groups.Add(tree);
                            if (d > depth) depth = d;
                        }
                    }
                }
            }

            // With groups, a header height of h becomes h * depth, and header text sits at the
            // bottom so the bands above stay free.
            if (groups != null && groups.Count > 0) {
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                ColumnHeadersHeight = ColumnHeadersHeight * depth;
                ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
            }

            return this.confReadSucc;
        }

        /// <summary>
        /// Each attribute except Hide must exist. A missing one makes the indexer return null, and
        /// reading .Value then throws. The id is returned so a group tree can store it as a leaf.
        /// </summary>
        string ReadColumnConfig(XmlElement e, int depth) {
            GridColumn column;
            
            column.id = e.Attributes["name"].Value;
            column.data_type = e.Attributes["typ"].Value;
            column.width = Convert.ToInt32(e.Attributes["width"].Value);
            column.align = ConvertToAlign(e.Attributes["align"].Value, depth);
            column.format = e.Attributes["format"].Value;
            column.ComboListCol = e.Attributes["ComboListCol"].Value;
            column.allowEdit = Convert.ToBoolean(e.Attributes["AllowEdit"].Value);
            // Hide is optional: if it is missing or unparsable, the column is shown.
            try {
                column.hide = Convert.ToBoolean(e.Attributes["Hide"].Value);
            } catch {
                column.hide = false;
            }
            column.depth = depth;
            // An inner text of "vyber", in any case, gives the header ">"; any other text is
            // looked up as a localized string.
            column.column_name = e.InnerText.Trim().ToLower().Equals("vyber") ? ">": StringResource.LoadXGridString(e.InnerText);

            columns.Add(column);

            return column.id;
        }

        /// <summary>
        /// Adds column ids as leaves and subgroups as child nodes under rootNode, recursing into
        /// subgroups. depth is incremented on entry and passed by ref without being lowered on
        /// return, so it counts the groups entered so far.
        /// </summary>
        void ReadGroupConfig(XmlElement root, TreeNode<string> rootNode, ref int depth) {
            depth++;
            foreach (XmlElement element in root.ChildNodes) {
                if (element.Name.Equals("sloupec")) {
                    rootNode.Children.Add(ReadColumnConfig(element, depth));
                }
                else if (element.Name.Equals("seskupeni")) {
                    TreeNode<string> groupNode = rootNode.Children.Add(StringResource.LoadXGridString(element.Attributes["name"].Value));
                    ReadGroupConfig(element, groupNode, ref depth);
                }
            }
        }

        private delegate void FillGridDelegate(object DataSource);

        /// <summary>
        /// When called from another thread, the call is re-run on the grid's UI thread through
        /// Invoke and this call returns.
        /// </summary>
        public void FillData(object DataSource) {
            if (this.InvokeRequired) {
                this.Invoke(new FillGridDelegate(FillData), new object[] { DataSource });
                return;
            }

            try {
                // CreateGrid is retried on each call until it succeeds; failure throws a localized
                // message that includes the configuration key.
                if (!this.confReadSucc && !CreateGrid()) {
                    throw new Exception(String.Format(StringResource.LoadString("strKonfReadErr"), this.config));
                }

                try {
                    Columns.Clear();
                } catch {
                }
                // Setting null first forces a rebind even when the same source object is passed
                // again.
                this.DataSource = null;
                this.DataSource = DataSource;

                int visibleIdx = -1;

                // Grid columns are added in list order, so grid column index equals list index;
                // OnCellPainting relies on this. Boolean gives a checkbox column, DateTime a
                // CalendarColumn, anything else a text column.
                foreach (GridColumn column in columns) {
                    DataGridViewColumn col;
                    switch (column.data_type) {
                        case "System.Boolean":
                            col = new DataGridViewCheckBoxColumn();
                            col.SortMode = DataGridViewColumnSortMode.Automatic;
                            break;
                        case "System.DateTime":
                            col = new CalendarColumn();
                            col.SortMode = DataGridViewColumnSortMode.Automatic;
                            break;
                        default:
                            col = new DataGridViewTextBoxColumn();
                            break;
                    }
                    this.Columns.Add(col);
                    col.Width = column.width;
                    col.HeaderText = column.column_name;
                    col.Visible = !column.hide;
                    // Resolves the stored type name, for example "System.Boolean", to a Type.
                    col.ValueType = Type.GetType(column.data_type);
                    col.DefaultCellStyle.Alignment = column.align;
                    col.ReadOnly = !column.allowEdit;
                    col.DataPropertyName = column.id;
                    col.Name = column.id;

                    if (!column.allowEdit) {
                        col.DefaultCellStyle.BackColor = Color.LightYellow;
                    }

                    // Picks the first visible read-only column as the column for the starting
                    // current cell; if there is none, the loop below takes the first visible
                    // column.
                    if (visibleIdx == -1 && col.Visible && col.ReadOnly) {
                        visibleIdx = col.Index;
                    }
                }

                DgvFilterManager dgvfm = new DgvFilterManager(this);

                if (visibleIdx == -1) {
                    foreach (DataGridViewColumn col in Columns) {
                        if (col.Visible) {
                            visibleIdx = col.Index;
                            break;
                        }
                    }
                }
                            
                // The current cell is set only when there is at least one row and some visible
                // column.
                if (Rows.Count > 0 && visibleIdx > -1) {
                    this.CurrentCell = this[visibleIdx, 0];
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Recursively draws a group band and returns the header area its children span. A leaf
        /// child gives its column's header rectangle, and a subgroup gives the rectangle returned
        /// by the recursive call. Only the first and last child are used, spanning from the first
        /// child's left edge to the last child's right edge. The parent then spans its own
        /// subgroups.
        /// </summary>
        Rectangle PaintGroup(TreeNode<string> node, PaintEventArgs e) {
            Rectangle result, first, last;
            // Holds the index of the last child, used to detect the last rectangle.
            int i = 0, treeDepth = node.Children.Count - 1;

            first = new Rectangle(0, 0, 0, 0);
            last = new Rectangle(0, 0, 0, 0);

            foreach (TreeNode<string> n in node.Children) {
                if (n.Children.Count == 0) {
                    if (i == 0) {
                        first = GetCellDisplayRectangle(this.Columns[n.Value].Index, -1, true);
                    }
                    if (i == treeDepth) {
                        last = GetCellDisplayRectangle(this.Columns[n.Value].Index, -1, true);
                    }
                }
                else {
                    Rectangle rect = PaintGroup(n, e);
                    if (i == 0) {
                        first = rect;
                    }
                    if (i == treeDepth) {
                        last = rect;
                    }
                }

                i++;
            } //of foreach

            first.Width = ((last.X - first.X) + last.Width);
            result = first;
            result.X += 1;
            // The header is split into depth bands, and node.Depth chooses the band. For example,
            // with height 46 and depth 2, bands are 23 tall and drawn at 23 * node.Depth + 2, 21
            // high.
            result.Y = ((first.Height / depth) * node.Depth) + 2;
            result.Width -= 2;
            result.Height = (first.Height / depth) - 2;
            e.Graphics.DrawRectangle(new Pen(Color.LightGray, 0.2F), result);
            e.Graphics.FillRectangle(new SolidBrush(this.ColumnHeadersDefaultCellStyle.BackColor), result);

            StringFormat strFormat = new StringFormat();

            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(node.Value, this.ColumnHeadersDefaultCellStyle.Font, new SolidBrush(this.ColumnHeadersDefaultCellStyle.ForeColor), result, strFormat);

            // Returns the unshrunk span rather than the drawn band, so parent groups line up with
            // column edges.
            return first;
        }

        /// <summary>
        /// With several rows selected, a left click on a visible bool column inside one of those
        /// rows flips that row's value and writes it to every selected row. For example, three
        /// selected rows with the clicked one true all become false. Returning skips base handling,
        /// so the selection is kept.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            if (e.Button == MouseButtons.Left && SelectedRows.Count > 1) {
                foreach (DataGridViewColumn col in Columns) {
                    if (col.Visible && col.ValueType.Equals(typeof(bool))) {
                        Rectangle r = GetColumnDisplayRectangle(col.Index, false);
                        if (e.X >= r.X && e.X <= r.X + r.Width) {
                            foreach (DataGridViewRow row in SelectedRows) {
                                r = GetRowDisplayRectangle(row.Index, false);
                                if (e.Y >= r.Y && e.Y <= r.Y + r.Height) {
                                    bool val = !(bool)row.Cells[col.Index].Value;
                                    foreach (DataGridViewRow selRow in SelectedRows) {
                                        selRow.Cells[col.Index].Value = val;
                                    }

                                    return;
                                }
                            }

                            // The click was in the bool column but not on a selected row, so
                            // normal handling continues.
                            break; //porad zpet nenasel      
                        }
                    }
                }   
            }
            
            base.OnMouseDown(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e) {
            // Holding Ctrl or Shift cancels editing of editable cells, so those clicks change the
            // selection instead of opening an editor.
            if ((ModifierKeys == Keys.Control || ModifierKeys == Keys.Shift) && !Columns[e.ColumnIndex].ReadOnly) {
                e.Cancel = true;
                return;
            }

            base.OnCellBeginEdit(e);
        }

        protected override void OnColumnHeaderMouseDoubleClick(DataGridViewCellMouseEventArgs e) {
            if (Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.Button == MouseButtons.Right) {
                Rectangle rect = GetCellDisplayRectangle(e.ColumnIndex, -1, false);
                // e.X and e.Y are relative to the header cell, so they are added to the cell's
                // origin and converted to screen coordinates.
                Point locc = PointToScreen(new Point(rect.X + e.X, rect.Y + e.Y));

                // The column index is kept in Tag for contMenu_ItemClicked.
                contMenu.Tag = e.ColumnIndex;
                contMenu.Show(locc);
            }

            base.OnColumnHeaderMouseDoubleClick(e);
        }

        public event CheckAll_ClickHandler CheckAll_Click;
        public event CheckNONE_ClickHandler CheckNONE_Click;
        public event CheckInvert_ChickHandler CheckInvert_Click;

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e) {
            base.OnColumnWidthChanged(e);

            // Repaints the top depth - 1 bands after a width change so group bands follow the
            // columns. For example, height 46 at depth 2 invalidates 23 pixels.
            if (depth > 1) {
                Rectangle rect = DisplayRectangle;

                rect.Height = (ColumnHeadersHeight / depth) * (depth - 1);
                
                Invalidate(rect);
            }
        }

        protected override void OnScroll(ScrollEventArgs e) {
            base.OnScroll(e);

            // Same repaint as on a width change, so group bands move with horizontal scrolling.
            if (depth > 1) {
                Rectangle rect = DisplayRectangle;

                rect.Height = (ColumnHeadersHeight / depth) * (depth - 1);

                Invalidate(rect);
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // Group bands are drawn after the base paint, over the upper part of the header.
            if (groups != null && groups.Count > 0) {
                foreach (Tree<string> group in groups) {
                    PaintGroup(group.Root, e);
                }
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) {
            // Header cells of grouped columns are painted only in the bottom band, leaving the
            // bands above to PaintGroup. For example, a 46 pixel cell at depth 2 is painted from Y
            // + 23 with height 23.
            if (e.RowIndex == -1 && e.ColumnIndex > -1 && ((GridColumn)columns[e.ColumnIndex]).depth > 1 && depth > 1) {
                Rectangle rect = e.CellBounds;
                rect.Y += (e.CellBounds.Height/depth)*(depth - 1);
                rect.Height = e.CellBounds.Height/ depth;

                e.PaintBackground(rect, true);
                e.PaintContent(rect);
            }

            base.OnCellPainting(e);
        }

        /// <summary>
        /// Each menu item raises its own event with the column index stored in Tag; if an event has
        /// no handler, nothing happens.
        /// </summary>
        private void contMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            if (e.ClickedItem == mnVse && CheckAll_Click != null) {
                this.CheckAll_Click(sender, new GridContextMenuEventArgs((int)contMenu.Tag));
            }

            if (e.ClickedItem == mnNic && this.CheckNONE_Click != null) {
                this.CheckNONE_Click(sender, new GridContextMenuEventArgs((int)contMenu.Tag));
            }

            if (e.ClickedItem == mnInvert && this.CheckInvert_Click != null) {
                this.CheckInvert_Click(sender, new GridContextMenuEventArgs((int)contMenu.Tag));
            }
        }

        protected override void OnRowEnter(DataGridViewCellEventArgs e) {
            base.OnRowEnter(e);
        }
    }
}
