/*
 * Holds the drawing state for one curve: GDI pens, a brush and a small gradient bitmap, all built
 * from one COLORREF, plus the curve's point data and flags. The constructor creates the GDI
 * objects and paints a 256×4 strip into the bitmap through its own memory DC. Dispose, called from
 * the finalizer, puts the DC's previous bitmap back before deleting the DC and the bitmap.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace AspeClient.modulCiselniky.ucCis
{
	internal class CURVE_DESCRIPTOR
	{
		public int    m_Color;
		public IntPtr m_hPen;
		public IntPtr m_hSelectedPen;
		public IntPtr m_hBrush;
		public IntPtr m_hBitmap;
		/// <summary>
		/// Bitmap that was selected into m_hDC before m_hBitmap; Dispose selects it back so
		/// m_hBitmap is no longer selected into a DC when it is deleted.
		/// </summary>
		private IntPtr m_hPrevBitmap;
		public IntPtr m_hDC;
		public System.Data.DataSet m_ds_points;
		public DOUBLEPOINT[] m_OnlyPoints;
		public DOUBLEPOINT[] m_AllPoints;
		public Point[] m_IntAllPoints;
		public bool m_bChanged;
		public bool m_bReadOnly;
		public string m_strCaption;

		public CURVE_DESCRIPTOR(int colorref, string strCaption)
		{
			// Default end value for Y until a caller sets another.
			m_dEndY = 100.0f;
			m_Color = colorref;
			m_hPen = CurvesControl.CreatePen(CurvesControl.PS_SOLID, 0, colorref);
			m_hSelectedPen = CurvesControl.CreatePen(CurvesControl.PS_SOLID, 3, colorref);
			CurvesControl.LOGBRUSH br = new CurvesControl.LOGBRUSH();
			br.lbStyle = CurvesControl.BS_SOLID;
			br.lbColor = colorref;
			m_hBrush = CurvesControl.CreateBrushIndirect(ref br);
			CurvesControl.BITMAPINFO bmi = new CurvesControl.BITMAPINFO();
			bmi.bmiHeader.biSize = Marshal.SizeOf(bmi.bmiHeader);
			bmi.bmiHeader.biWidth = 256;
			bmi.bmiHeader.biHeight = 4;
			bmi.bmiHeader.biPlanes = 1;
			bmi.bmiHeader.biBitCount = 24;
			bmi.bmiHeader.biCompression = CurvesControl.BI_RGB;
			bmi.bmiHeader.biSizeImage = bmi.bmiHeader.biWidth * bmi.bmiHeader.biHeight * 3;// take 24bit as reference (for the compliance with bmiHeader.biBitsPixel member)
			bmi.bmiHeader.biXPelsPerMeter = bmi.bmiHeader.biWidth;
			bmi.bmiHeader.biYPelsPerMeter = bmi.bmiHeader.biHeight;
			bmi.bmiHeader.biClrUsed = 0;
			bmi.bmiHeader.biClrImportant = 0;
			bmi.bmiColors = 0;
			int lpvBits;
			m_hBitmap = CurvesControl.CreateDIBSection(IntPtr.Zero, ref bmi, CurvesControl.DIB_RGB_COLORS, out lpvBits, IntPtr.Zero, 0);
			m_hDC = CurvesControl.CreateCompatibleDC(IntPtr.Zero);
			m_hPrevBitmap = CurvesControl.SelectObject(m_hDC, m_hBitmap);
			for (int y = 0; y < 4; ++y)
			{
				for (int x = 0; x < 256; ++x)
				{
					int current_colorref = colorref;
					// COLORREF layout: red is the low byte and blue is bits 16–23, so the masks
					// and shifts split the colour into channels.
					int red   = (current_colorref & 0x000000FF);
					int green = (current_colorref & 0x0000FF00) >> 8;
					int blue  = (current_colorref & 0x00FF0000) >> 16;
					// Each column shifts all three channels by x − 127, from −127 at column 0 to
					// +128 at column 255. For example, red 200 becomes 73 at x = 0 and 328 at x =
					// 255, which is clamped to 255.
					red   += x - 127;
					green += x - 127;
					blue  += x - 127;
					// Channels are clamped to 1..255, so the lower bound is 1, not 0.
					if (red   < 1)	  red   = 1;
					if (red   > 255)  red   = 255;
					if (green < 1)	  green = 1;
					if (green > 255)  green = 255;
					if (blue  < 1)	  blue  = 1;
					if (blue  > 255)  blue  = 255;
					current_colorref = red | (green << 8) | (blue << 16);
					CurvesControl.SetPixel(m_hDC, x, y, current_colorref);
				}
			}
			m_strCaption = strCaption;
		}

		public double m_dEndY;
		/// <summary>
		/// Dispose is protected, so in this class only the finalizer releases the GDI handles.
		/// </summary>
		~CURVE_DESCRIPTOR()
		{
			Dispose();
		}
		protected virtual void Dispose()
		{
			CurvesControl.DeleteObject(m_hPen);
			CurvesControl.DeleteObject(m_hSelectedPen);
			CurvesControl.DeleteObject(m_hBrush);
			CurvesControl.SelectObject(m_hDC, m_hPrevBitmap);
			CurvesControl.DeleteDC(m_hDC);
			CurvesControl.DeleteObject(m_hBitmap);
		}
	}
}
