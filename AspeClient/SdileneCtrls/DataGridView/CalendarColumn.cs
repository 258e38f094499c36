/*
 * Lets a DataGridView column edit dates with a picker instead of typed text. Cells of the column
 * are CalendarCell instances; the template check keeps any other cell type out. When a cell starts
 * editing, the grid creates a CalendarEditingControl, which is a DateTimePicker, and the cell
 * loads its value into it. The control reports each change back through NotifyCurrentCellDirty and
 * returns the date as a short-date string. The grid turns that string back into the DateTime that
 * ValueType declares.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.DataGridView
{
    /// <summary>
    /// Sloupec mřížky ASPE_DataGridView pro datum: buňky se upravují výběrem z kalendáře.
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        /// <summary>
        /// The CalendarCell passed here is the template that every new cell in the column copies.
        /// </summary>
        public CalendarColumn() : base(new CalendarCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Null is accepted, but any other cell type throws, so every cell in the column
                // stays a CalendarCell.
                if (value != null && !(value is CalendarCell))
                    throw new InvalidCastException("CellTemplate musí být CalendarCell");
                base.CellTemplate = value;
            }
        }
    }

    /// <summary>Buňka s datem (krátký formát), upravovaná prvkem CalendarEditingControl.</summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
        {
            // "d" is the current culture's short date pattern, matching the picker's Short format.
            Style.Format = "d";
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The base call runs first because it prepares the grid's shared editing control
            // before the value is loaded into it.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CalendarEditingControl ctl = DataGridView.EditingControl as CalendarEditingControl;
            object hodnota = Value;
            // A cell holding no DateTime, such as DBNull, opens the picker on today's date.
            ctl.Value = hodnota is DateTime ? (DateTime)hodnota : DateTime.Today;
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override object DefaultNewRowValue
        {
            // Rows added through the grid start with today's date.
            get { return DateTime.Today; }
        }
    }

    /// <summary>Výběr data v buňce CalendarCell.</summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        /// <summary>
        /// Set to true on every picker change and exposed as EditingControlValueChanged, which the
        /// grid reads and resets.
        /// </summary>
        private bool zmeneno;

        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public object EditingControlFormattedValue
        {
            get { return Value.ToShortDateString(); }
            set
            {
                // Values that are not strings are ignored. Text that cannot be parsed makes
                // DateTime.Parse throw.
                string text = value as string;
                if (text != null)
                    Value = DateTime.Parse(text);
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops Shift, Ctrl and Alt, so Shift+Left still stays with the
            // picker. These navigation keys move between parts of the date. Any other key stays
            // with the picker only when the grid does not want it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            // The picker keeps its size when the value changes, so the grid does not reposition
            // it.
            get { return false; }
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged
        {
            get { return zmeneno; }
            set { zmeneno = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Without marking the cell dirty, the grid would not know the picker changed the date
            // and would not commit it when the user leaves the cell.
            zmeneno = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
