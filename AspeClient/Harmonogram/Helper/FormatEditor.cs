/*
 * Supplies a drop-down list in the property grid for choosing a KonfiguraceRadku format by index.
 * EditValue fills a ListBox with the row's format descriptions, preselects the current one and
 * opens it through the editor service kept in edSvc. Picking an item closes the drop-down through
 * lb_SelectedIndexChanged, and the list's selected index becomes the new value.
 */
using System;
namespace AspeClient.Harmonogram.Helper
{
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms.Design;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for FormatEditor.
	/// </summary>
	internal class FormatEditor : UITypeEditor
	{

		private IWindowsFormsEditorService edSvc;

        /// <summary>
        /// The GetEditStyle method.
        /// </summary>
        /// <param name="context">The context parameter.</param>
        /// <returns>System.Drawing.Design.UITypeEditorEditStyle</returns>        
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}

			return base.GetEditStyle (context);
		}

        /// <summary>
        /// The EditValue method.
        /// </summary>
        /// <param name="context">The context parameter.</param>
        /// <param name="provider">The provider parameter.</param>
        /// <param name="value">The value parameter.</param>
        /// <returns>object</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = ((IWindowsFormsEditorService)provider.GetService (typeof (IWindowsFormsEditorService)));
				
				if (edSvc != null)
				{
					ListBox lb = new ListBox();
					lb.SelectedIndexChanged +=new EventHandler(lb_SelectedIndexChanged);
					
					// For any other instance type, the incoming value is returned unchanged.
					KonfiguraceRadku	r = context.Instance as KonfiguraceRadku;
					
					if (r != null)
					{
						lb.Items.AddRange (r.TextyFormatu);
						lb.SelectedIndex = r.Format;

						// Blocks until the drop-down closes, so the index read afterwards is the
						// user's choice, or the preselected one if nothing was picked.
						edSvc.DropDownControl (lb);
						
						value = (byte)(lb.SelectedIndex);
					}
				}
			}
			
			return value;
		}
		private void lb_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (edSvc != null)
			{
				edSvc.CloseDropDown ();
			}
		}
	}
}
