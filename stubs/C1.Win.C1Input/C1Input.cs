// Stand-in for ComponentOne C1.Win.C1Input (C1TextBox, C1NumericEdit, C1DateEdit,
// C1DropDownControl, DropDownForm), which no registry serves. The editors are Windows Forms
// text boxes that keep a typed Value: setting Value shows it formatted (FormatType/CustomFormat
// in the control's culture, which CultureInfoSetup may adjust); typed text is parsed back to
// DataType when the box is left (or on every change with ValueChangedBehavior.OnAnyChange).
// Only the members the client calls are here.
namespace C1.Win.C1Input
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public enum FormatTypeEnum
    {
        DefaultFormat,
        NoFormat,
        None,
        CustomFormat,
        StandardNumber,
        Numeric,
        NumericNegative,
        Integer,
        FixedPoint,
        FloatingPoint,
        Currency,
        ShortDate,
    }

    public enum ValueChangedBehaviorEnum
    {
        Default,
        OnAnyChange,
    }

    [Flags]
    public enum DropDownFormOptionsFlags
    {
        AltDown = 1,
        AltUpDown = 2,
        AltMoveFocus = 4,
        DblClickClose = 8,
        DelayApply = 16,
        DelayCancel = 32,
        MoveCursorAtOpen = 64,
    }

    public enum DropDownFormAlignmentEnum
    {
        Default,
        Left,
    }

    // The designer's settings of the C1 option groups are kept as given.
    [Flags] public enum FormatInfoInheritFlags { }
    [Flags] public enum MaskInfoInheritFlags { }
    [Flags] public enum ParseInfoInheritFlags { }
    [Flags] public enum PreValidationInheritFlags { }
    [Flags] public enum PostValidationInheritFlags { }
    [Flags] public enum NumberStyleFlags { }
    [Flags] public enum DateTimeStyleFlags { }
    [Flags] public enum RegexOptionFlags { }
    public enum ShowLiteralsEnum { }
    public enum PreValidationTypeEnum { }
    public enum PostValidationTypeEnum { }

    public delegate void CultureInfoSetupEventHandler(object sender, CultureInfoSetupEventArgs e);

    public class CultureInfoSetupEventArgs : EventArgs
    {
        public CultureInfoSetupEventArgs(CultureInfo cultureInfo)
        {
            CultureInfo = cultureInfo;
        }

        // The control's culture, writable: changes made here are used for formatting and parsing.
        public CultureInfo CultureInfo { get; }
    }

    public delegate void FormatEventHandler(object sender, FormatEventArgs e);

    public class FormatEventArgs : EventArgs
    {
        internal FormatEventArgs(object value, string text)
        {
            Value = value;
            Text = text;
        }

        internal object Value { get; }

        // The text to show.
        internal string Text { get; set; }
    }

    public class FormatInfo
    {
        public string CustomFormat { get; set; } = string.Empty;

        public string NullText { get; set; } = string.Empty;

        public FormatTypeEnum FormatType { get; set; }

        public FormatInfoInheritFlags Inherit { get; set; }

        public bool EmptyAsNull { get; set; }

        public bool TrimStart { get; set; }

        public bool TrimEnd { get; set; }
    }

    public class ParseInfo
    {
        public bool CaseSensitive { get; set; }

        public string CustomFormat { get; set; } = string.Empty;

        public DateTimeStyleFlags DateTimeStyle { get; set; }

        public bool EmptyAsNull { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;

        public FormatTypeEnum FormatType { get; set; }

        public ParseInfoInheritFlags Inherit { get; set; }

        public string NullText { get; set; } = string.Empty;

        public NumberStyleFlags NumberStyle { get; set; }

        public bool TrimStart { get; set; }

        public bool TrimEnd { get; set; }
    }

    public class MaskInfo
    {
        public bool AutoTabWhenFilled { get; set; }

        public bool CaseSensitive { get; set; }

        public bool CopyWithLiterals { get; set; }

        public string EditMask { get; set; } = string.Empty;

        public bool EmptyAsNull { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;

        public MaskInfoInheritFlags Inherit { get; set; }

        public char PromptChar { get; set; } = '_';

        public ShowLiteralsEnum ShowLiterals { get; set; }

        public char StoredEmptyChar { get; set; }
    }

    public class PreValidation
    {
        public bool CaseSensitive { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;

        public PreValidationInheritFlags Inherit { get; set; }

        public string ItemSeparator { get; set; } = "|";

        public string PatternString { get; set; } = string.Empty;

        public RegexOptionFlags RegexOptions { get; set; }

        public bool TrimStart { get; set; }

        public bool TrimEnd { get; set; }

        public PreValidationTypeEnum Validation { get; set; }
    }

    public class PostValidation
    {
        public bool CaseSensitive { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;

        public PostValidationInheritFlags Inherit { get; set; }

        public PostValidationTypeEnum Validation { get; set; }

        public Array Values { get; set; }

        public Array ValuesExcluded { get; set; }

        public ValueIntervalCollection Intervals { get; } = new ValueIntervalCollection();
    }

    // An allowed range of values; the designer reads them from its resources.
    [Serializable]
    public class ValueInterval
    {
    }

    public class ValueIntervalCollection : System.Collections.ObjectModel.Collection<ValueInterval>
    {
        public void AddRange(ValueInterval[] intervals)
        {
            foreach (ValueInterval interval in intervals)
                Add(interval);
        }
    }

    public class ErrorInfo
    {
        public bool BeepOnError { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;

        public string ErrorMessageCaption { get; set; } = string.Empty;

        public bool ShowErrorMessage { get; set; } = true;

        public object ValueOnError { get; set; }
    }

    public class Margins
    {
        public Margins(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        internal int Left { get; }

        internal int Right { get; }

        internal int Top { get; }

        internal int Bottom { get; }
    }

    // Base of the C1 text editors: the typed value and its formatting.
    public class C1TextBoxBase : TextBox
    {
        private object current = DBNull.Value;
        private Type dataType = typeof(string);
        private CultureInfo cultureInfo;
        private int culture = CultureInfo.CurrentCulture.LCID;
        private bool settingText;
        private Margins margins = new Margins(0, 0, 0, 0);

        public event EventHandler ValueChanged;

        public event CultureInfoSetupEventHandler CultureInfoSetup;

        public event FormatEventHandler Formatting;

        public Type DataType
        {
            get => dataType;
            set { dataType = value ?? typeof(string); ShowValue(); }
        }

        // The value in DataType; DBNull when empty.
        public object Value
        {
            get => current;
            set
            {
                object v = value ?? DBNull.Value;
                if (v != DBNull.Value && !dataType.IsInstanceOfType(v))
                    v = ConvertTo(v);
                SetValue(v);
                ShowValue();
            }
        }

        public ValueChangedBehaviorEnum ValueChangedBehavior { get; set; }

        public FormatTypeEnum FormatType { get; set; }

        public string CustomFormat { get; set; } = string.Empty;

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        public ParseInfo ParseInfo { get; } = new ParseInfo();

        public MaskInfo MaskInfo { get; } = new MaskInfo();

        public PreValidation PreValidation { get; } = new PreValidation();

        public PostValidation PostValidation { get; } = new PostValidation();

        public ErrorInfo ErrorInfo { get; } = new ErrorInfo();

        public string NullText { get; set; } = string.Empty;

        public bool EmptyAsNull { get; set; }

        public bool AllowDbNull { get; set; } = true;

        public bool TrimStart { get; set; }

        public bool TrimEnd { get; set; }

        public bool CaseSensitive { get; set; }

        public bool CopyWithLiterals { get; set; }

        public string EditMask { get; set; } = string.Empty;

        public bool DateTimeInput { get; set; }

        public bool CurrentTimeZone { get; set; } = true;

        public TimeSpan GMTOffset { get; set; }

        public bool UserCultureOverride { get; set; } = true;

        public object DataSource { get; set; }

        public Margins Margins
        {
            get => margins;
            set => margins = value ?? new Margins(0, 0, 0, 0);
        }

        // Culture id used for formatting and parsing.
        public int Culture
        {
            get => culture;
            set { culture = value; cultureInfo = null; ShowValue(); }
        }

        // The culture after CultureInfoSetup handlers have adjusted it.
        public CultureInfo CultureInfo
        {
            get
            {
                if (cultureInfo == null)
                {
                    var ci = (CultureInfo)new CultureInfo(culture == 0 ? CultureInfo.CurrentCulture.LCID : culture, UserCultureOverride).Clone();
                    cultureInfo = ci;
                    CultureInfoSetup?.Invoke(this, new CultureInfoSetupEventArgs(ci));
                }
                return cultureInfo;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowValue();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingText && ValueChangedBehavior == ValueChangedBehaviorEnum.OnAnyChange)
                TryParseText(out _);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            ShowValue();
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!TryParseText(out _))
                ShowValue();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            ShowValue();
        }

        private void SetValue(object v)
        {
            if (Equals(current, v))
                return;
            current = v;
            OnValueChanged(EventArgs.Empty);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        // Parses the shown text into Value; false when the text is no value of DataType.
        private bool TryParseText(out object parsed)
        {
            string text = Text;
            if (TrimStart || ParseInfo.TrimStart)
                text = text.TrimStart();
            if (TrimEnd || ParseInfo.TrimEnd)
                text = text.TrimEnd();
            parsed = DBNull.Value;
            if (text.Length == 0 || (NullText.Length > 0 && text == NullText))
            {
                if (dataType != typeof(string) || EmptyAsNull)
                {
                    SetValue(DBNull.Value);
                    return true;
                }
                SetValue(string.Empty);
                parsed = string.Empty;
                return true;
            }
            try
            {
                parsed = Parse(text);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            SetValue(parsed);
            return true;
        }

        private object Parse(string text)
        {
            CultureInfo ci = CultureInfo;
            Type t = Nullable.GetUnderlyingType(dataType) ?? dataType;
            if (t == typeof(string))
                return text;
            if (t == typeof(DateTime))
                return DateTime.Parse(text, ci);
            if (t == typeof(decimal))
                return decimal.Parse(text, NumberStyles.Any, ci);
            if (t == typeof(double))
                return double.Parse(text, NumberStyles.Any, ci);
            if (t == typeof(float))
                return float.Parse(text, NumberStyles.Any, ci);
            if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte))
                return Convert.ChangeType(decimal.Parse(text, NumberStyles.Any, ci), t, ci);
            return Convert.ChangeType(text, t, ci);
        }

        private object ConvertTo(object v)
        {
            Type t = Nullable.GetUnderlyingType(dataType) ?? dataType;
            if (v is string s)
                return s.Length == 0 ? DBNull.Value : Parse(s);
            return Convert.ChangeType(v, t, CultureInfo);
        }

        // Shows Value as text: the edit format while focused, the display format otherwise.
        protected void ShowValue()
        {
            FormatInfo fi = Focused ? EditFormat : DisplayFormat;
            string text;
            if (current == null || current == DBNull.Value)
            {
                text = fi.NullText.Length > 0 ? fi.NullText : (Focused ? string.Empty : NullText);
            }
            else
            {
                string custom = fi.CustomFormat.Length > 0 ? fi.CustomFormat : CustomFormat;
                text = FormatValue(current, fi.FormatType != 0 ? fi.FormatType : FormatType, custom);
            }
            if (Formatting != null)
            {
                var e = new FormatEventArgs(current, text);
                Formatting(this, e);
                text = e.Text;
            }
            settingText = true;
            try
            {
                Text = text;
            }
            finally
            {
                settingText = false;
            }
        }

        private string FormatValue(object v, FormatTypeEnum type, string custom)
        {
            CultureInfo ci = CultureInfo;
            var f = v as IFormattable;
            if (f == null)
                return Convert.ToString(v, ci);
            switch (type)
            {
                case FormatTypeEnum.CustomFormat:
                    return custom.Length > 0 ? f.ToString(custom, ci) : f.ToString(null, ci);
                case FormatTypeEnum.StandardNumber:
                case FormatTypeEnum.Numeric:
                case FormatTypeEnum.NumericNegative:
                    return f.ToString("N", ci);
                case FormatTypeEnum.Integer:
                    return f.ToString("N0", ci);
                case FormatTypeEnum.FixedPoint:
                    return f.ToString("F", ci);
                case FormatTypeEnum.FloatingPoint:
                    return f.ToString("R", ci);
                case FormatTypeEnum.Currency:
                    return f.ToString("C", ci);
                case FormatTypeEnum.ShortDate:
                    return f.ToString("d", ci);
                default:
                    return custom.Length > 0 ? f.ToString(custom, ci) : f.ToString(null, ci);
            }
        }
    }

    public class C1TextBox : C1TextBoxBase
    {
    }

    // A text editor with a drop-down button; the drop-down is a DropDownForm shown under it.
    public class C1DropDownControl : C1TextBox
    {
        private readonly Button dropButton = new Button();
        private DropDownForm dropDownForm;
        private string dropDownFormClassName = string.Empty;

        public C1DropDownControl()
        {
            dropButton.Text = "▾";
            dropButton.Dock = DockStyle.Right;
            dropButton.Width = 18;
            dropButton.Cursor = Cursors.Default;
            dropButton.TabStop = false;
            dropButton.Click += (s, e) => OpenDropDown();
            Controls.Add(dropButton);
        }

        public event EventHandler DropDownClosed;

        // Full name of the DropDownForm class to show (created on first use).
        public string DropDownFormClassName
        {
            get => dropDownFormClassName;
            set { dropDownFormClassName = value ?? string.Empty; dropDownForm = null; }
        }

        public DropDownForm DropDownForm
        {
            get
            {
                if (dropDownForm == null && dropDownFormClassName.Length > 0)
                {
                    Type t = FindType(dropDownFormClassName);
                    if (t != null)
                    {
                        dropDownForm = (DropDownForm)Activator.CreateInstance(t);
                        dropDownForm.OwnerControl = this;
                    }
                }
                return dropDownForm;
            }
        }

        private static Type FindType(string name)
        {
            Type t = Type.GetType(name);
            if (t != null)
                return t;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = asm.GetType(name);
                if (t != null)
                    return t;
            }
            return null;
        }

        // Shows the drop-down form under the box.
        public virtual void OpenDropDown()
        {
            DropDownForm form = DropDownForm;
            if (form == null)
                return;
            form.ShowUnder(this);
        }

        internal void OnDropDownClosed()
        {
            DropDownClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class C1NumericEdit : C1DropDownControl
    {
        public C1NumericEdit()
        {
            DataType = typeof(decimal);
            TextAlign = HorizontalAlignment.Right;
        }

        public CalculatorSettings Calculator { get; } = new CalculatorSettings();

        public class CalculatorSettings
        {
            public string StoredFormat { get; set; } = string.Empty;
        }
    }

    public class DateEditMonthCalendar : MonthCalendar
    {
        public bool ShowClearButton { get; set; }

        public UIStrings UIStrings { get; } = new UIStrings();
    }

    // Holds the designer's localised calendar strings (kept, not shown).
    public class UIStrings
    {
        public string[] Content { get; set; } = new string[0];
    }

    public class C1DateEdit : C1DropDownControl
    {
        public C1DateEdit()
        {
            DataType = typeof(DateTime);
            FormatType = FormatTypeEnum.ShortDate;
            Calendar.DateSelected += (s, e) =>
            {
                Value = e.Start;
                calendarHost?.Close();
            };
        }

        private ToolStripDropDown calendarHost;

        public DateEditMonthCalendar Calendar { get; } = new DateEditMonthCalendar();

        // Without a drop-down form the calendar drops down; a picked day becomes the Value.
        public override void OpenDropDown()
        {
            if (DropDownFormClassName.Length > 0)
            {
                base.OpenDropDown();
                return;
            }
            if (Value is DateTime d && d >= Calendar.MinDate && d <= Calendar.MaxDate)
                Calendar.SetDate(d);
            if (calendarHost == null)
            {
                calendarHost = new ToolStripDropDown();
                calendarHost.Items.Add(new ToolStripControlHost(Calendar));
                calendarHost.Closed += (s, e) => OnDropDownClosed();
            }
            calendarHost.Show(this, new Point(0, Height));
        }
    }

    // A form shown as a control's drop-down. Closing with DialogResult.OK raises PostChanges
    // (which writes the choice into OwnerControl); any other close leaves the owner as it was.
    public class DropDownForm : Form
    {
        public DropDownForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public C1DropDownControl OwnerControl { get; internal set; }

        public Control FocusControl { get; set; }

        public DropDownFormOptionsFlags Options { get; set; }

        public DropDownFormAlignmentEnum DropDownAlign { get; set; }

        public event EventHandler Open;

        public event EventHandler PostChanges;

        internal void ShowUnder(C1DropDownControl owner)
        {
            OwnerControl = owner;
            DialogResult = DialogResult.None;
            Open?.Invoke(this, EventArgs.Empty);
            Location = owner.PointToScreen(new Point(0, owner.Height));
            Show(owner.FindForm());
            FocusControl?.Focus();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (Visible)
                Close();
        }

        // The form is hidden, not disposed, so it keeps its state for the next drop-down.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason != CloseReason.UserClosing && e.CloseReason != CloseReason.None)
                return;
            e.Cancel = true;
            DialogResult result = DialogResult;
            Hide();
            if (result == DialogResult.OK)
                PostChanges?.Invoke(this, EventArgs.Empty);
            OwnerControl?.OnDropDownClosed();
        }
    }
}
