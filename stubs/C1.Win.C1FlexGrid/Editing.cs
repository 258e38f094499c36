// Stand-in for ComponentOne C1.Win.C1FlexGrid: cell editing (text box, combo list, check box)
// with the BeforeEdit / StartEdit / SetupEditor / ValidateEdit / AfterEdit sequence.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        Control editor;
        int editRow = -1, editCol = -1;
        IDictionary editMap;

        // the control the cell is being edited with, null when no cell is
        public Control Editor
        {
            get => editor;
            set => editor = value;
        }

        // edits the current cell (029 ucStromRozpadu3 on entering a cell)
        public bool StartEditing() => StartEditing(this.row, this.col);

        public bool StartEditing(int row, int col)
        {
            if (row < rows.Fixed || col < cols.Fixed || row >= rows.Count || col >= cols.Count) return false;
            if (editor != null && !FinishEditing(false)) return false;
            if (!AllowEditing || !cols[col].AllowEditing || !rows[row].AllowEditing) return false;
            if (row != this.row || col != this.col) Select(row, col);
            var be = new RowColEventArgs(row, col);
            OnBeforeEdit(be);
            if (be.Cancel) return false;

            var check = GetCellCheck(row, col);
            if (check != CheckEnum.None)
            {
                // a check box flips at once
                var next = check == CheckEnum.Checked || check == CheckEnum.TSChecked ? CheckEnum.Unchecked : CheckEnum.Checked;
                var ve = new ValidateEditEventArgs(row, col);
                OnValidateEdit(ve);
                if (ve.Cancel) return false;
                SetCellCheck(row, col, next);
                OnAfterEdit(new RowColEventArgs(row, col));
                return true;
            }

            editRow = row; editCol = col;
            var st = GetCellStyle(row, col);
            string list = st?.ComboList ?? rows[row].ComboList ?? cols[col].ComboList;
            editMap = st?.DataMap ?? rows[row].DataMap ?? cols[col].DataMap;
            var value = GetData(row, col);
            // A list that starts with "..." opens no combo here and falls through to a text box or
            // date picker. C1FlexGrid reads such a list as an ellipsis button that raises
            // CellButtonClick.
            if (editMap != null || (!string.IsNullOrEmpty(list) && !list.StartsWith("...", StringComparison.Ordinal)))
            {
                var cb = new ComboBox { DropDownStyle = editMap != null || !list.StartsWith("|", StringComparison.Ordinal) ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
                if (editMap != null)
                    foreach (DictionaryEntry de in editMap) cb.Items.Add(new MapItem(de.Key, de.Value));
                else
                    foreach (var s in list.TrimStart('|').Split('|')) cb.Items.Add(s);
                cb.DropDown += (s, e) => ComboDropDown?.Invoke(this, new RowColEventArgs(editRow, editCol));
                cb.DropDownClosed += (s, e) => ComboCloseUp?.Invoke(this, new RowColEventArgs(editRow, editCol));
                cb.SelectedIndexChanged += (s, e) => ChangeEdit?.Invoke(this, EventArgs.Empty);
                editor = cb;
                if (editMap != null)
                {
                    foreach (MapItem mi in cb.Items) if (Equals(mi.Key, value)) cb.SelectedItem = mi;
                }
                else
                {
                    cb.Text = value == null || value is DBNull ? string.Empty : value.ToString();
                    int i = cb.FindStringExact(cb.Text);
                    if (i >= 0) cb.SelectedIndex = i;
                }
            }
            else if (cols[col].DataType == typeof(DateTime))
            {
                // dates are edited with a date picker, as the client expects of DateTime columns
                var dtp = new DateTimePicker { Format = DateTimePickerFormat.Short };
                if (value is DateTime d && d >= dtp.MinDate && d <= dtp.MaxDate) dtp.Value = d;
                dtp.ValueChanged += (s, e) => ChangeEdit?.Invoke(this, EventArgs.Empty);
                dtp.DropDown += (s, e) => ComboDropDown?.Invoke(this, new RowColEventArgs(editRow, editCol));
                dtp.CloseUp += (s, e) => ComboCloseUp?.Invoke(this, new RowColEventArgs(editRow, editCol));
                editor = dtp;
            }
            else
            {
                var tb = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None, Multiline = false };
                tb.Text = value == null || value is DBNull ? string.Empty
                    : value is IFormattable f && !string.IsNullOrEmpty(cols[col].Format) && !(value is DateTime) ? f.ToString(null, System.Globalization.CultureInfo.CurrentCulture)
                    : GetDataDisplay(row, col);
                tb.TextChanged += (s, e) => ChangeEdit?.Invoke(this, EventArgs.Empty);
                editor = tb;
            }
            var eds = GetCellStyleDisplay(row, col);
            editor.Font = eds.Font;
            editor.KeyDown += EditorKeyDown;
            editor.KeyUp += (s, e) => KeyUpEdit?.Invoke(this, new KeyEditEventArgs(editRow, editCol, e));
            editor.KeyPress += (s, e) =>
            {
                var ke = new KeyPressEditEventArgs(editRow, editCol, e.KeyChar);
                KeyPressEdit?.Invoke(this, ke);
                e.Handled = ke.Handled;
            };
            editor.Leave += (s, e) => { if (editor == s) FinishEditing(false); };
            OnSetupEditor(new RowColEventArgs(row, col));
            if (editor == null) return false;
            PlaceEditor();
            Controls.Add(editor);
            editor.Focus();
            if (editor is TextBox t) t.SelectAll();
            OnStartEdit(new RowColEventArgs(row, col));
            return true;
        }

        void PlaceEditor()
        {
            if (editor == null || editRow < 0) return;
            var rc = CellRect(editRow, editCol);
            int button = HasButton(editRow, editCol) ? 18 : 0;
            editor.SetBounds(rc.X + 1, rc.Y + 1, Math.Max(10, rc.Width - 2 - button), Math.Max(10, rc.Height - 2));
        }

        void EditorKeyDown(object sender, KeyEventArgs e)
        {
            var ke = new KeyEditEventArgs(editRow, editCol, e);
            KeyDownEdit?.Invoke(this, ke);
            if (ke.Handled) { e.Handled = true; return; }
            switch (e.KeyCode)
            {
                case Keys.Escape: FinishEditing(true); Focus(); e.Handled = true; break;
                case Keys.Enter:
                    if (editor is ComboBox c && c.DroppedDown) return;
                    if (FinishEditing(false)) { Focus(); KeyAction(KeyActionEnter); }
                    e.Handled = true; break;
                case Keys.Tab:
                    if (FinishEditing(false)) { Focus(); KeyAction(KeyActionTab, e.Shift); }
                    e.Handled = true; break;
                case Keys.Up:
                case Keys.Down:
                    if (editor is ComboBox) return;
                    if (FinishEditing(false)) { Focus(); MoveCursor(e.KeyCode == Keys.Up ? -1 : 1, 0, false); }
                    e.Handled = true; break;
            }
        }

        public bool FinishEditing() => FinishEditing(false);
        /// <summary>
        /// This overload is internal here, whereas C1FlexGrid exposes FinishEditing(bool cancel)
        /// publicly. Client code can commit only through the parameterless form, and cancelling
        /// happens only through Escape.
        /// </summary>
        internal bool FinishEditing(bool cancel)
        {
            if (editor == null || editRow < 0) return true;
            int r = editRow, c = editCol;
            if (!cancel)
            {
                var ve = new ValidateEditEventArgs(r, c);
                OnValidateEdit(ve);
                if (ve.Cancel) return false;
            }
            var ed = editor;
            object value = null;
            if (!cancel)
            {
                if (ed is ComboBox cb && editMap != null) value = (cb.SelectedItem as MapItem)?.Key;
                else if (ed is DateTimePicker dtp) value = dtp.Value.Date;
                else value = ed.Text;
            }
            editor = null; editRow = editCol = -1;
            Controls.Remove(ed);
            ed.Dispose();
            if (!cancel && r < rows.Count && c < cols.Count)
            {
                var old = GetData(r, c);
                bool same = value is string text ? (old == null || old is DBNull ? string.Empty : old.ToString()) == text : Equals(old, value);
                if (!same)
                {
                    if (value is string s && s.Length == 0 && cols[c].DataType != null && cols[c].DataType != typeof(string)) value = null;
                    if (!SetData(r, c, value)) { Invalidate(); return true; }
                }
                OnAfterEdit(new RowColEventArgs(r, c));
            }
            Invalidate();
            return true;
        }

        sealed class MapItem
        {
            public readonly object Key, Value;
            public MapItem(object key, object value) { Key = key; Value = value; }
            public override string ToString() => Convert.ToString(Value);
        }
    }
}
