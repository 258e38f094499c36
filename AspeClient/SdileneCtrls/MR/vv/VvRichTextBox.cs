using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.MR.vv
{
	/// <summary>
	/// Textové pole výkazu výměr (VykazVymerEdit): RichTextBox, kterému lze při přebarvování značek
	/// vypnout překreslování (AllowRepaint) a zapamatovat a vrátit polohu posuvníků, aby text
	/// neposkakoval. Zprávy jdou oknu prvku přes DefWndProc; kde je prvek nezná, nic nezmění.
	/// </summary>
	public class VvRichTextBox : RichTextBox
	{
		private const int WM_SETREDRAW = 0x000B;
		private const int EM_GETSCROLLPOS = 0x0400 + 221;
		private const int EM_SETSCROLLPOS = 0x0400 + 222;

		private bool allowRepaint = true;
		private int scrollX, scrollY;

		/// <summary>Povolí (true) nebo zakáže (false) překreslování; po povolení se prvek překreslí.</summary>
		public bool AllowRepaint
		{
			get { return allowRepaint; }
			set
			{
				if (allowRepaint == value) return;
				allowRepaint = value;
				if (!IsHandleCreated) return;
				PosliZpravu(WM_SETREDRAW, value ? 1 : 0, IntPtr.Zero);
				if (value) Invalidate();
			}
		}

		/// <summary>Zapamatuje si polohu posuvníků.</summary>
		public void ZapamatujPoziciScrollbaru()
		{
			if (!IsHandleCreated) return;
			IntPtr bod = Marshal.AllocHGlobal(8);
			try
			{
				Marshal.WriteInt32(bod, 0, 0);
				Marshal.WriteInt32(bod, 4, 0);
				PosliZpravu(EM_GETSCROLLPOS, 0, bod);
				scrollX = Marshal.ReadInt32(bod, 0);
				scrollY = Marshal.ReadInt32(bod, 4);
			}
			finally
			{
				Marshal.FreeHGlobal(bod);
			}
		}

		/// <summary>Vrátí posuvníky do polohy zapamatované v ZapamatujPoziciScrollbaru.</summary>
		public void NastavZpatkyPoziciScrollbaruKterouJsiSiPredtimZapamatoval()
		{
			if (!IsHandleCreated) return;
			IntPtr bod = Marshal.AllocHGlobal(8);
			try
			{
				Marshal.WriteInt32(bod, 0, scrollX);
				Marshal.WriteInt32(bod, 4, scrollY);
				PosliZpravu(EM_SETSCROLLPOS, 0, bod);
			}
			finally
			{
				Marshal.FreeHGlobal(bod);
			}
		}

		private void PosliZpravu(int zprava, int wParam, IntPtr lParam)
		{
			Message m = Message.Create(Handle, zprava, (IntPtr)wParam, lParam);
			DefWndProc(ref m);
		}
	}
}
