/*
 * Attaches balloon-style tooltips to WinForms controls through one native tooltips_class32 window,
 * acting as a designer extender that gives each control a ToolTip property. Tip texts live in a
 * control-keyed table. Outside design mode, a registered control's HandleCreated adds it as a tool
 * to the native window, creating that window on first need, and its HandleDestroyed removes it.
 * While the native window is absent, the Active and ShowAlways setters only store their value, and
 * CreateWindowHandle applies both once the window exists. NativeMethods holds the user32 imports
 * and interop structs these messages need.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// The ToolTip extender property is served by the GetToolTip/SetToolTip pair below. It is
    /// offered for every object CanExtend accepts, which is any Control.
    /// </summary>
    [ProvideProperty("ToolTip", typeof(System.Windows.Forms.Control))]
    public class BallonToolTip : Component, IExtenderProvider
	{
		// Fields
		private NativeTooltipWindow m_window;
		/// <summary>
		/// Maps each registered Control to its tip text. An empty or null text is never stored, so
		/// having an entry means being registered.
		/// </summary>
		private System.Collections.Hashtable m_controls;
		private bool m_active;
		private bool m_showAlways;

		private const int TTM_TRACKACTIVATE = 1041;
		private const int TTF_CENTERTIP		= 2;
		private const int TTF_TRANSPARENT	= 256;

		private const int TTM_ACTIVATE = 1025;
		private const int TTF_SUBCLASS = 16;
		private const int TTF_IDISHWND = 1;
		private const int TTM_ADDTOOLA = 1028;
		private const int TTM_ADDTOOLW = 1074;
		private const int TTM_UPDATETIPTEXTA = 1036;
		private const int TTM_UPDATETIPTEXTW = 1081;
		private const int TTM_DELTOOLA = 1029;
		private const int TTM_DELTOOLW = 1075;

		/// <summary>
		/// Chosen in the constructor between the A and W message numbers, so the message matches
		/// how TOOLINFO.text is marshalled as LPTStr on this platform.
		/// </summary>
		private readonly int TTM_ADDTOOL;
		private readonly int TTM_UPDATETIPTEXT;
		private readonly int TTM_DELTOOL;

		private System.ComponentModel.Container components;

		// Methods
		public BallonToolTip() 
		{
			this.m_controls		= new System.Collections.Hashtable();
			this.m_active		= true;
			this.m_showAlways	= false;

			m_window = new NativeTooltipWindow();
			// A SystemDefaultCharSize of 1 means ANSI strings, so the A messages are used; a size
			// of 2 selects the W messages.
			if(Marshal.SystemDefaultCharSize == 1) 
			{
				TTM_ADDTOOL			= TTM_ADDTOOLA;
				TTM_UPDATETIPTEXT	= TTM_UPDATETIPTEXTA;
				TTM_DELTOOL			= TTM_DELTOOLA;
			} 
			else 
			{
				TTM_ADDTOOL			= TTM_ADDTOOLW; 
				TTM_UPDATETIPTEXT	= TTM_UPDATETIPTEXTW;
				TTM_DELTOOL			= TTM_DELTOOLW;
			}

			InitializeComponent();
		}

		public BallonToolTip(System.ComponentModel.IContainer container) : this()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			// Only a window that got a handle is destroyed; a tooltip that never showed has no
			// native window to release.
			if( m_window.Handle != IntPtr.Zero ) 
			{
				m_window.DestroyHandle();
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		// Properties
		[DefaultValue(true), Category("Misc"), Description("Determines if the tooltip is active.  Tips will not appear if the ToolTip is not active.")]
		public bool Active 
		{
			set 
			{
				// While the native window is absent the value is only stored, and
				// CreateWindowHandle sends it when the window is created.
				if (this.m_active != value) 
				{
					this.m_active = value;
					if (this.m_window.IsHandleCreated) 
					{
						NativeMethods.SendMessage(this.m_window.Handle, TTM_ACTIVATE, value?1:0, 0);
					}
				}
			}

			get 
			{
				return this.m_active;
			}
		}

		[DefaultValue(false), Category("Misc"), Description("If true, tips are always displayed, even if the mouse is not over the control")]
		public bool ShowAlways 
		{
			set {
				// As with Active, tracking is applied now only if the window exists; otherwise
				// CreateWindowHandle applies it later if ShowAlways is true.
				if (value != this.m_showAlways) 
				{
					this.m_showAlways = value;
					if (m_window.IsHandleCreated) 
					{
						SetTrackActive();
					}
				}
			}

			get 
			{
				return this.m_showAlways;
			}
		}

		// Methods
		[DefaultValue("")]
		public string GetToolTip(Control control) 
		{
			// The Hashtable yields null for an unregistered control, which is returned as "" so
			// callers never get null.
			string tipText = (string) this.m_controls[control];
			if (tipText == null) 
			{
				return "";
			}
			return tipText;
		}

		public void SetToolTip(Control control, string text) 
		{
			if (control == null) 
			{
				throw new ArgumentNullException("control");
			}
			// There are four outcomes. A new control with text is registered, and a new control
			// with empty or null text is ignored. A known control with empty text is removed, and
			// a known control with text gets the new text.
			bool isNewControl = !this.m_controls.ContainsKey(control);
			bool isEmptyText = (text == null) || (text.Length == 0);
			if (isNewControl) 
			{
				if (!isEmptyText) 
				{
					this.m_controls[control] = text;
					// In design mode only the text is kept, so the designer can serialize it
					// without any native window being created.
					if (!this.DesignMode) 
					{
						control.HandleCreated += new EventHandler(this.HandleCreated);
						control.HandleDestroyed += new EventHandler(this.HandleDestroyed);
						// A control whose handle already exists will not raise HandleCreated
						// again, so its tool is added right away.
						if (control.IsHandleCreated) 
						{
							this.HandleCreated(control, EventArgs.Empty);
						}
					}
				}
			} 
			else if (isEmptyText) 
			{
				this.RemoveControl(control);
			} 
			else 
			{
				this.UpdateControlText(control, text);
			}
		}

		private NativeMethods.TOOLINFO GetToolInfo(Control control, string text) 
		{
			return this.GetToolInfo(control, text, 0);
		}

		private NativeMethods.TOOLINFO GetToolInfo(Control control, string text, int flags) 
		{
			NativeMethods.TOOLINFO toolInfo = new NativeMethods.TOOLINFO(flags);
			// This sets the same bit as TTF_IDISHWND, marking uId as a window handle. For example,
			// CreateToolTip passes TTF_SUBCLASS|TTF_TRANSPARENT = 272, which becomes 273.
			toolInfo.flags |= 1;
			// A tool is identified by the control handle, so the track, update and delete messages
			// find the tool added in CreateToolTip by passing the same handle.
			toolInfo.uId = control.Handle;
			toolInfo.text = text; 
			return toolInfo;
		}

		// Explicit interface implementations
		bool IExtenderProvider.CanExtend(object extendee) 
		{
			return (extendee is Control);
		}

		// Event handlers
		private void HandleCreated(object sender, EventArgs e) 
		{
			CreateToolTip((Control)sender);
		}

		private void HandleDestroyed(object sender, EventArgs e) 
		{
			// Destroying the handle unregisters the control entirely, dropping its text and both
			// handlers, so a recreated handle gets no tip until SetToolTip is called again.
			this.RemoveControl((Control) sender);
		}

		// Helper methods
		private void SetTrackActive() 
		{
			// Sends TTM_TRACKACTIVATE with wParam 1 or 0, taken from ShowAlways, for every
			// registered control.
			foreach(Control attachedControl in this.m_controls.Keys) 
			{
				NativeMethods.TOOLINFO toolInfo = this.GetToolInfo(attachedControl, null);
				NativeMethods.SendMessage(this.m_window.Handle, TTM_TRACKACTIVATE, this.m_showAlways?1:0, ref toolInfo);
			}
		}

		private void CreateToolTip(Control control) 
		{
			// The native window must exist before TTM_ADDTOOL can be sent to it.
			CreateWindowHandle(control);
			string tipText = this.GetToolTip(control);
			// TTF_SUBCLASS lets the tooltip window watch the control's mouse messages itself, so
			// no mouse messages are relayed from here.
			NativeMethods.TOOLINFO toolInfo = this.GetToolInfo(control, tipText, TTF_SUBCLASS|TTF_TRANSPARENT);
			NativeMethods.SendMessage(this.m_window.Handle, TTM_ADDTOOL, 0, ref toolInfo);
		}

		private void UpdateControlText(Control control, string text) 
		{
			// The text is stored even when the control has no handle yet; CreateToolTip reads it
			// from the table once the handle appears.
			this.m_controls[control] = text;
			if (control.IsHandleCreated) 
			{
				NativeMethods.TOOLINFO toolInfo = this.GetToolInfo(control, text);
				NativeMethods.SendMessage(this.m_window.Handle, TTM_UPDATETIPTEXT, 0, ref toolInfo);
			}
		}

		private void RemoveControl(Control control)
		{
			// Unsubscribing with new delegates works because delegates to the same method and
			// target compare equal.
			control.HandleCreated -= new EventHandler(this.HandleCreated);
			control.HandleDestroyed -= new EventHandler(this.HandleDestroyed);
			this.m_controls.Remove(control);
			// The table entry is always removed, but the native tool is deleted only if the window
			// exists.
			if (this.m_window.IsHandleCreated) 
			{
				NativeMethods.TOOLINFO toolInfo = this.GetToolInfo(control, null);
				NativeMethods.SendMessage(this.m_window.Handle, TTM_DELTOOL, 0, ref toolInfo);
			}
		}

		private void CreateWindowHandle(Control control) 
		{
			// The first control to get a handle decides the parent: the window is owned by that
			// control's top-level control.
			if (!this.m_window.IsHandleCreated) 
			{
				this.m_window.CreateHandle(control.TopLevelControl);
				// Active and ShowAlways may have been set before the window existed, so their
				// current states are pushed to it now.
				NativeMethods.SendMessage(this.m_window.Handle, TTM_ACTIVATE, this.m_active?1:0, 0);
				if (this.m_showAlways) 
				{
					SetTrackActive();
				}
			}
		}
    }

    public sealed class NativeMethods
    {
        [
        
        DllImport("user32")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);
        [StructLayout( LayoutKind.Sequential)]
        public struct TOOLINFO 
        {
            public int cbSize;
            public int flags;
            public IntPtr hwnd;
            public IntPtr uId;
            public RECT rect;
            public IntPtr hinst;
            [MarshalAs( UnmanagedType.LPTStr)]
            public string text;
            public IntPtr lparam;
	
            public TOOLINFO( int flags) 
            {
                // cbSize is filled with the marshalled size, which the tooltip control reads to
                // know which TOOLINFO layout it receives.
                this.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                this.flags = flags;
                this.hwnd = IntPtr.Zero;
                this.uId = IntPtr.Zero;
                this.rect = new RECT(0,0,0,0);
                this.hinst = IntPtr.Zero;
                this.text = "";
                this.lparam = IntPtr.Zero;
            }
        }

        /// <summary>
        /// -1 is the Win32 HWND_TOPMOST marker used as the insert-after handle for SetWindowPos.
        /// </summary>
        public static readonly IntPtr HWND_TOPMOST = (IntPtr)(-1);
        [DllImport("user32")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, ref TOOLINFO lParam);
        [DllImport("user32")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        private NativeMethods()
        {
        }

        public static int ToIntPtr(object structure)
        {
            IntPtr ptr = IntPtr.Zero;
            // Copies the struct into newly allocated COM task memory and returns its address.
            // Nothing frees it here, so the caller owns the memory and releases it with
            // Marshal.FreeCoTaskMem.
            ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(structure));
            Marshal.StructureToPtr(structure, ptr, false);
            return (int)ptr;
        }

        public const int WS_POPUP = unchecked((int) 0x80000000);

        public const int TCM_HITTEST = 0x130D;
        [StructLayout( LayoutKind.Sequential)]
        public struct TCHITTESTINFO 
        {
            public System.Drawing.Point pt;
            public TCHITTESTFLAGS flags;

            public TCHITTESTINFO(System.Drawing.Point location) 
            {
                this.pt = location;
                // TCHT_ONITEM is 2|4 = 6, covering a hit on either the icon or the label.
                this.flags = TCHITTESTFLAGS.TCHT_ONITEM;
            }
        }

        [StructLayout (LayoutKind.Sequential)]
        public struct RECT 
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
			
            public RECT(int left, int top, int right, int bottom) 
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public RECT(System.Drawing.Point topLeft, System.Drawing.Size size)
            {
                // For example, topLeft (10,20) with size 30x40 gives left 10, top 20, right 40 and
                // bottom 60.
                this.left = topLeft.X;
                this.top = topLeft.Y;
                this.right = topLeft.X + size.Width;
                this.bottom = topLeft.Y + size.Height;
            }
        }
        [Flags]
        public enum TCHITTESTFLAGS
        {
            TCHT_NOWHERE = 0x0001,
            TCHT_ONITEMICON = 0x0002,
            TCHT_ONITEMLABEL = 0x0004,
            TCHT_ONITEM = (TCHT_ONITEMICON | TCHT_ONITEMLABEL),
        }
    }

    internal sealed class NativeTooltipWindow : NativeWindow 
    {
		// Constants
		private const string TOOLTIP_CLASS = "tooltips_class32";
		private const int TTS_BALLOON = 0x40;

		// Constructor
		public NativeTooltipWindow() : base() {
		}

		// Properties
		public bool IsHandleCreated 
		{
			get 
			{
				// Zero means no handle has been created yet, or it was destroyed.
				return (this.Handle != IntPtr.Zero);
			}
		}

		// Methods
		public void CreateHandle(IWin32Window topLevelControl) 
		{
			this.CreateHandle(this.GetCreateParams(topLevelControl));
			// After creation the window is moved to the topmost z-order, so balloons appear above
			// other windows.
			NativeMethods.SetWindowPos(Handle, NativeMethods.HWND_TOPMOST, 0, 0, 0, 0, 19);
		}

		public CreateParams GetCreateParams(IWin32Window topLevelControl) {
			// WS_POPUP with TTS_BALLOON gives a balloon-shaped popup window owned by the top-level
			// control instead of a child window.
			return new CreateParams { Parent		= topLevelControl.Handle, 
										ClassName	= TOOLTIP_CLASS, 
										Style		= NativeMethods.WS_POPUP | TTS_BALLOON, 
										ExStyle		= 0, 
										Caption		= null};
		}
    }

}
