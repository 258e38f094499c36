/*
 * Represents a button that a parent ModulBar draws, not a control of its own. It holds a caption,
 * an enabled flag, a module value and a text margin. Changing the caption, enabled flag or margin
 * asks the parent to repaint. Width is measured from the caption in the parent's font and then
 * cached, while height comes from the parent. PaintButton fills the background, outlines or
 * underlines the button, and draws the caption.
 */
using System.Drawing;
using System.ComponentModel;


namespace AspeClient
{
	public class ModulBarButton
	{
		protected Tools.TYP_MODULU modul;
		protected ModulBar parent;
		protected string text;
		private bool enabled = true;
		protected int textMargin = 18;
		/// <summary>
		/// A value of -1 marks the width as not measured yet.
		/// </summary>
		protected int width = -1;

		public ModulBarButton()
		{
			this.parent = new ModulBar();
			this.text = "";
		}

		public ModulBarButton(ModulBar parent)
		{
			this.parent = parent;
			this.text = "";
		}

		internal ModulBar Parent
		{
			get { return this.parent; }
			set { this.parent = value; }
		}

		[Description("The text that will be displayed on the button")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Text
		{
			get { return this.text; }
			set
            {
                this.text = value;
                // Clearing the cached width makes the next Width read measure the new caption.
                this.width = -1;
                this.parent.Invalidate();
            }
		}

		[Description("Indicates wether the button is enabled")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
		{
			get { return this.enabled; }
            set
            {
                this.enabled = value;
                this.parent.Invalidate();
            }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Tools.TYP_MODULU Modul
		{
			get { return this.modul; }
			set { this.modul = value; }
		}

		[Description("Button text margin")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextMargin
		{
			get { return this.textMargin; }
			set
			{
				this.textMargin = value;
				
				this.width = -1;

				this.parent.Invalidate();
			}
		}

		public int Height
		{
			get
			{
				if (this.parent != null)
				{
					return this.parent.ButtonHeight;
				}

				// This fallback of 30 pixels is used only when there is no parent.
				return 30;
			}
		}
		
		public int Width
		{
			get
			{
				// A negative width means the value is not cached yet. It is measured once and then
				// reused until the caption or margin changes, so a font change alone does not resize the button.
				if (this.width < 0)
				{
					// The Graphics is created from the parent's window handle, so that handle must
					// be available when the width is first measured.
					System.Drawing.SizeF sz = System.Drawing.Graphics.FromHwnd(this.parent.Handle).MeasureString(this.text, this.parent.Font);

					// For example, a caption measuring 40.7 pixels with a margin of 18 gives 40 +
					// 36 = 76.
					this.width = (int)sz.Width + this.textMargin * 2;
				}

				return this.width;
			}
		}

		
		public void PaintButton(System.Drawing.Graphics graphics, int x, int y, bool IsSelected, bool IsHovering)
		{
			System.Drawing.Rectangle rc = new Rectangle(x, y, this.Width, this.Height);

			System.Drawing.Brush brush;

			// A disabled button gets the plain Control background whatever its selection or hover
			// state. An enabled button gets ControlLightLight when it is selected or hovered.
			if (this.enabled)
			{
				if (IsSelected)
				{
					if (IsHovering)
					{
						brush = new SolidBrush(System.Drawing.SystemColors.ControlLightLight);
					}
					else
					{
						brush = new SolidBrush(System.Drawing.SystemColors.ControlLightLight);
					}
				}
				else if (IsHovering)
				{
					brush = new SolidBrush(System.Drawing.SystemColors.ControlLightLight);
				}
				else
				{
					brush = new SolidBrush(System.Drawing.SystemColors.Control);
				}
			}
			else
			{
				brush = new SolidBrush(System.Drawing.SystemColors.Control);
			}

			graphics.FillRectangle(brush, x, y, this.Width, this.Height);

			// A selected button gets a full outline, while any other button gets only a line along
			// its bottom edge.
			if (IsSelected)
			{
				graphics.DrawRectangle(System.Drawing.SystemPens.ControlDark, x, y, this.Width - 1, this.Height);
			}
			else
			{
				graphics.DrawLine(System.Drawing.SystemPens.ControlDark, x, y + this.Height - 1, x + width, y + this.Height - 1);
			}

			// The brush is created on every call, so it is disposed here. The system pens and
			// brushes used here are not disposed.
			brush.Dispose();

			if (this.text.Length > 0)
			{
				// The caption is indented by textMargin and centred vertically: with height 30 and
				// font height 13, it is drawn at y + 15 - 6 = y + 9.
				graphics.DrawString( this.Text, parent.Font, this.enabled ? System.Drawing.SystemBrushes.ControlText : System.Drawing.SystemBrushes.GrayText, x + this.textMargin, y + this.Height / 2 - parent.Font.Height / 2);
			}
		}
	}
}
