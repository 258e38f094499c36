/*
 * Extends the Windows Forms tooltip with a title for each control. Titles are kept in a table
 * keyed by control, and just before each popup the shared ToolTipTitle is switched to the title of
 * the control being shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Offers ToolTipTitle as an extender property on controls in the designer, backed by
    /// GetToolTipTitle and SetToolTipTitle.
    /// </summary>
    [ProvideProperty("ToolTipTitle", typeof(Control))]
    public class AspeToolTip : System.Windows.Forms.ToolTip
    {
        /// <summary>
        /// Holds only controls with a non-empty title; a control with no entry shows an empty
        /// title.
        /// </summary>
        public Hashtable _titles;

        public AspeToolTip(IContainer control)
            : base(control)
        {
            _titles = new Hashtable();
            Popup += new System.Windows.Forms.PopupEventHandler(AspeToolTip_Popup);
        }

        private void AspeToolTip_Popup(object sender, System.Windows.Forms.PopupEventArgs e)
        {
            string value = GetToolTipTitle(e.AssociatedControl);
            if (value == null)
            {
                value = string.Empty;
            }

            // The title is assigned only when it differs, so repeated popups of the same control
            // leave it untouched.
            if (!ToolTipTitle.Equals(value))
            {
                this.ToolTipTitle = value;
            }
        }

        [Localizable(true)]
        public string GetToolTipTitle(Control ctrl)
        {
            string text = this._titles[ctrl] as string;
            if (text != null)
            {
                return text;
            }

            return string.Empty;
        }

        public void SetToolTipTitle(Control ctrl, string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }

            // A null or empty title removes the entry instead of storing an empty string.
            if (value.Length == 0)
            {
                this._titles.Remove(ctrl);
                return;
            }

            this._titles[ctrl] = value;
        }

        public new void SetToolTip(Control ctrl, string value)
        {
            // Turns the two characters backslash and n into a real line break; null or empty text
            // is passed through unchanged.
            base.SetToolTip(ctrl, (!string.IsNullOrEmpty(value) == true) ? value.Replace("\\n", "\n") : value);
        }
    }
}
