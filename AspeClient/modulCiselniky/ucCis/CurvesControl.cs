/*
 * Draws one or more editable cumulative curves on an upper graph panel, each stored as a table of
 * x/y percent points. A lower panel shows each curve's rise per time section as grouped bars. Both
 * panels are painted with GDI into one shared memory DC: each paint selects its own panel's DIB,
 * draws, copies the result to the panel's window DC and then puts back the bitmap that was
 * selected before. Mouse moves over the graph hit-test curves and points, drag a caught point of
 * the current curve and repaint; MouseUp and the context-menu actions then raise CurveChanged.
 * Callers add curves with AddCurve and may set each curve's end height and read-only state, plus
 * the date range and price used to show positions as dates and amounts.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using QuareNia.Tools;
using AspeShared;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.modulCiselniky.ucCis
{
	/// <summary>
	/// Raised with the index, in the curve list, of the curve whose points were edited.
	/// </summary>
	public delegate void CurveChangedEventHandler(object sender, int iCurve);

	/// <summary>
	/// Holds the curve list and all GDI state. The GDI objects are created only outside the
	/// designer, and the paint and mouse code uses them directly.
	/// </summary>
	public class CurvesControl : AldemexBaseControl
	{
        private System.Windows.Forms.Label InvLabel;
        private System.Windows.Forms.Label UpArrowLabel;
        private System.Windows.Forms.Label UpArrowPointLabel;
        private System.Windows.Forms.ComboBox FloatersMaxComboBox;
        private System.Windows.Forms.Label HundredHundredLabel;
        private System.Windows.Forms.Panel GraphPanel;
        private System.Windows.Forms.Label MouseXYLabel;
        private System.Windows.Forms.Label ZeroZeroLabel;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.Label FloatersMaximumLabel;
        private System.Windows.Forms.NumericUpDown SectionCountNUD;
        private System.Windows.Forms.Label TimeIntervalCountLabel;
        private System.Windows.Forms.Panel FloatersPanel;
        private System.Windows.Forms.ContextMenu AddPointContextMenu;
        private System.Windows.Forms.MenuItem AddPointMenuItem;
        private System.Windows.Forms.ContextMenu RemovePointContextMenu;
        private System.Windows.Forms.MenuItem RemovePointMenuItem;
        private System.Windows.Forms.ImageList PigImageList;
        private System.Windows.Forms.MenuItem menuItemPointPosition;
        private System.Windows.Forms.MenuItem menuItemAddPointWithPositionSpecification;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Switches the point-position dialogs between editing plain percents (true) and editing a
		/// date and an amount (false).
		/// </summary>
		public bool Ciselnik
		{
			get
			{
				return bCiselnik;
			}
			set 
			{
				bCiselnik = value;
			}
		}


		#region Private Fields

		// Zmack na nevolani eventu, ktory vznikne pri nastavovani hodnot vramci udalosti Text_Changed o prehadzovanie textu
		// v textboxoch.
		bool m_bEditChanging = false;

		/// <summary>
		/// Set by KeyDown and cleared by KeyUp for four key codes; holding all four at once starts
		/// the floaters animation.
		/// </summary>
		bool m_bA = false;
		bool m_bS = false;
		bool m_bP = false;
		bool m_bE = false;
		int  m_iPigImageIndex = 0;
		int  m_iPixX = 0;
    
		// Zda se, ze uzivatel prave tazi s mysi one of the curve points
		int m_iCatchedPoint = -1;		

		// Pocet vertikalnich sekci na grafech
		int m_iSectionCount = 10;

		// device contextes pro double buffering
		IntPtr m_hBackDC = IntPtr.Zero;

		// ruzne potrebne GDI objekty
		IntPtr m_hBlackPen = IntPtr.Zero;
		/// <summary>
		/// Pens and brushes shared by both panel paints, selected into m_hBackDC as needed.
		/// </summary>
		IntPtr m_hHighlightPen = IntPtr.Zero;
		IntPtr m_hRedPen = IntPtr.Zero;
		IntPtr m_hBluePen = IntPtr.Zero;
		IntPtr m_hPrevPen = IntPtr.Zero;
		IntPtr m_hWhiteBrush = IntPtr.Zero;
		IntPtr m_hOrangeBrush = IntPtr.Zero;
		IntPtr m_hNullBrush = IntPtr.Zero;
		IntPtr m_hPrevBrush = IntPtr.Zero;
		/// <summary>
		/// Per-panel DIBs, recreated on each size change. Only one at a time is selected into
		/// m_hBackDC, and each paint reselects the previous bitmap afterwards, so the SizeChanged
		/// handlers can delete them.
		/// </summary>
		IntPtr m_hGraphBackBitmap = IntPtr.Zero;
		IntPtr m_hFloatersBackBitmap = IntPtr.Zero;
		/// <summary>
		/// HBITMAPs made from the two image-list frames; they are selected into m_hBackDC only
		/// during the animation.
		/// </summary>
		IntPtr m_hPig1Bitmap = IntPtr.Zero;
		IntPtr m_hPig2Bitmap = IntPtr.Zero;

        // Flag indikujici ze je uzivatel ve chvili first OnMouseDown nad grafem 
        bool m_bLeftButtonDown = false;
        // Pozice kurzoru nad graph panelem v pixelech obrazovky
        Point m_MousePos;
        // Pozice kurzoru nad graph panelem v procentech v obou smerech
        DOUBLEPOINT m_MousePosPercents;
        // Cislo grafu nad ktermy byl grafy zvyraznen
        int m_iHighlightedCurve = -1;

        // Pozice kurzoru nad floaters panelem v pixelech obrazovky
        Point m_FloatersMousePos;
        // Flag indikujici ze uzivatel prave ma stisknuty right button nad grafem a je ve chvili pred FirstContextMenuPopup (BUGFIX: pri vyvolani context menu je poslano OnMouseDown 3x, coz vede k nekonecnemu zacyklenemu ContextMenuPopup)
        bool m_bRightButtonPreviouslyDown = false;

        // Promenna indikujici ze prave probiha nastavovani hodnot v tabulce curve points, 
        // proto by se NEMELY vykresleni grafu neprekreslovat (jinak padaji chyby o zmene zdroje pri vyvolani dialogu o vyjimce)
        bool m_bDataChanging = false;

        // Bitmapy pro pig animaci
        Bitmap m_Pig1Bitmap;
        Bitmap m_Pig2Bitmap;

        // Pole grafu k zobrazeni
        ArrayList m_Curves;

        // Cislo prave aktivniho grafu
        int m_iCurrentCurve;

        // Flag indikujici ze MouseUp musi vyvolat CurveChanged event
        bool m_bOnMouseMoveCurveChanged;

        // Zacatek, konec a cena akce
        DateTime m_Commencement;
        /// <summary>
        /// With m_Commencement, maps x percent to a date; m_Price maps y percent to an amount. A
        /// zero price keeps the cursor label in plain percents.
        /// </summary>
        DateTime m_Completed;
        decimal m_Price;


        bool bCiselnik = false;

		#endregion

		#region External functions from dlls

		// BitBlt()
		private const int SRCCOPY = 0x00CC0020;
		[DllImport("gdi32.dll") ]
		public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
		[DllImport("gdi32.dll") ]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int iWidth, int iHeight);
		[DllImport("gdi32.dll") ]
		public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
		[DllImport("gdi32.dll") ]
		public static extern int BitBlt(IntPtr hDstDC, int x, int y, int iWidth, int iHeight, IntPtr hSrcDC, int iX, int iY, int iOp);

		[DllImport("gdi32.dll")]
		public static extern int StretchBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, int dwRop);
		/// <summary>
		/// Forwards to TransparentBlt with colour key 0, so source pixels of that colour are left
		/// out; the raster operation argument is not passed on.
		/// </summary>
		public static int StretchBltEx(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, int dwRop)
		{
			return TransparentBlt(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, nHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, nHeightSrc, 0);
		}
		[DllImport("msimg32.dll")]
		public static extern int TransparentBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int hHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, int crTransparent);



		[DllImport("gdi32.dll")]
		public static extern int DeleteObject(IntPtr hObject);
		[DllImport("gdi32.dll")]
		public static extern int DeleteDC(IntPtr hObject);

		// Konstanty GDI (pero, štětec, DIB), které čte i CURVE_DESCRIPTOR.
		internal const int PS_SOLID = 0;
		internal const int BS_SOLID = 0;
		internal const int BI_RGB = 0;
		internal const int DIB_RGB_COLORS = 0;

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO pbmi, int iUsage, out int ppvBits, IntPtr hSection, int dwOffset);
		public struct BITMAPINFO
		{
			public BITMAPINFOHEADER bmiHeader;
			public int bmiColors;
		}
		public struct BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}


		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateBrushIndirect(ref LOGBRUSH lplb);
		public struct LOGBRUSH
		{
			public int lbStyle;
			public int lbColor;
			public int lbHatch;
		}

		[DllImport("gdi32.dll")]
		public static extern IntPtr SetPixel(IntPtr hDC, int x, int y, int colorref);

		[DllImport("gdi32.dll")]
		public static extern int Rectangle(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreatePen(int fnPenStyle, int nWidth, int crColor);

		[DllImport("gdi32.dll")]
		public static extern int MoveToEx(IntPtr hdc, int X, int Y, System.Drawing.Point[] lpPoint);

		[DllImport("gdi32.dll")]
		public static extern int LineTo(IntPtr hdc, int nXEnd, int nYEnd);

		[DllImport("gdi32.dll")]
		public static extern int AngleArc(IntPtr hdc, int X, int Y, int dwRadius, float eStartAngle, float eSweepAngle);

		[DllImport("gdi32.dll")]
		public static extern int Polyline(IntPtr hdc, System.Drawing.Point[] lppt, int cPoints);

		[DllImport("gdi32.dll")]
		public static extern int Ellipse(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

		[DllImport("gdi32.dll")]
		public static extern int TextOutA(IntPtr hdc, int nXStart, int nYStart, byte[] lpString, int cbString);
		/// <summary>
		/// Each UTF-16 char is cast to byte, which keeps its low eight bits, and the bytes go to
		/// the ANSI TextOut.
		/// </summary>
		public static int TextOut(IntPtr hdc, int nXStart, int nYStart, string strText)
		{
			byte[] aBytes = new byte[strText.Length];
			for (int i = 0;i < strText.Length;i++)
				aBytes[i] = (byte)strText[i];
			return TextOutA(hdc, nXStart, nYStart, aBytes, strText.Length);
		}

		[DllImport("gdi32.dll")]
		public static extern int SetTextColor(IntPtr hdc, int crColor);

		[DllImport("gdi32.dll")]
		public static extern int SetBkMode(IntPtr hdc, int iBkMode);
		/// <summary>
		/// Background modes for SetBkMode: the curve caption is drawn without a background, and the
		/// floater value with an opaque one.
		/// </summary>
		private const int TRANSPARENT = 1;
		private const int OPAQUE = 2;

		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("kernel32.dll")]
		public static extern int Beep(int dwFreq, int dwDuration);
		#endregion

		#region Public functions

///<summary>
/// Konstruktor
///</summary>
		public CurvesControl()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			// Je-li to nutne, tak tady inicializujeme GDI objekty
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				// A null DC makes the memory DC compatible with the screen. Both panel paints and
				// the animation reuse this one DC, switching the bitmap selected into it.
				m_hBackDC = CreateCompatibleDC(IntPtr.Zero);

				LOGBRUSH Brush = new LOGBRUSH();
				Brush.lbStyle = 0; // BS_SOLID
				Brush.lbColor = (255<<16)+(255<<8)+255; // RGB(255,255,255)
				Brush.lbHatch = 0;
				m_hWhiteBrush = CreateBrushIndirect(ref Brush);
				// The brush and pen found in the new DC are kept so Dispose can select them back
				// before deleting the created ones.
				m_hPrevBrush = SelectObject(m_hBackDC, m_hWhiteBrush);

				// Width 0 gives one-pixel lines. COLORREF puts red in the low byte and blue in
				// bits 16–23, so 255<<0 is red and 255<<16 is blue.
				m_hBlackPen = CreatePen(0, 0, 0); // black
				m_hPrevPen = SelectObject(m_hBackDC, m_hBlackPen);
				m_hRedPen = CreatePen(0, 0, (255)<<0); // red
				// Six pixels wide. GraphPanel_Paint draws a highlighted curve with it first and
				// then draws the normal pen on top, leaving a wide band around the line.
				m_hHighlightPen = CreatePen(0, 6, (255<<8)+(160<<0) // RGB(255,160,0)
                    ); // BGR highlight
				m_hBluePen = CreatePen(0, 0, (255)<<16); // blue

				Brush.lbColor = (127<<8)+(255); // RGB(255,127,0)
				m_hOrangeBrush = CreateBrushIndirect(ref Brush);

				// Hollow brush, used for the final border rectangle on the floaters panel so the
				// border does not cover the bars.
				Brush.lbStyle = 1; // BS_HOLLOW
				m_hNullBrush = CreateBrushIndirect(ref Brush);

				// Image-list frames 0 and 1 become the two animation sprites.
				m_hPig1Bitmap = ((Bitmap)PigImageList.Images[0]).GetHbitmap();
				m_hPig2Bitmap = ((Bitmap)PigImageList.Images[1]).GetHbitmap();
			}

		}


///<summary>
/// Uvolnovaci funkce po sobe
///</summary>
        protected override void Dispose(bool disposing)
		{
			// The created pen and brush are swapped out for the DC's original ones first, because
			// they are deleted next. This runs whether or not disposing is true, since all of
			// these are unmanaged handles.
			SelectObject(m_hBackDC, m_hPrevPen);
			SelectObject(m_hBackDC, m_hPrevBrush);
			DeleteObject(m_hBlackPen);
			DeleteObject(m_hHighlightPen);
			DeleteObject(m_hRedPen);
			DeleteObject(m_hBluePen);
			DeleteObject(m_hWhiteBrush);
			DeleteObject(m_hOrangeBrush);
			DeleteObject(m_hNullBrush);
			DeleteObject(m_hGraphBackBitmap);
			DeleteObject(m_hFloatersBackBitmap);
			DeleteDC(m_hBackDC);

			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurvesControl));
			this.InvLabel = new System.Windows.Forms.Label();
			this.UpArrowLabel = new System.Windows.Forms.Label();
			this.UpArrowPointLabel = new System.Windows.Forms.Label();
			this.FloatersMaxComboBox = new System.Windows.Forms.ComboBox();
			this.HundredHundredLabel = new System.Windows.Forms.Label();
			this.GraphPanel = new System.Windows.Forms.Panel();
			this.MouseXYLabel = new System.Windows.Forms.Label();
			this.ZeroZeroLabel = new System.Windows.Forms.Label();
			this.TimeLabel = new System.Windows.Forms.Label();
			this.FloatersMaximumLabel = new System.Windows.Forms.Label();
			this.SectionCountNUD = new System.Windows.Forms.NumericUpDown();
			this.TimeIntervalCountLabel = new System.Windows.Forms.Label();
			this.FloatersPanel = new System.Windows.Forms.Panel();
			this.AddPointContextMenu = new System.Windows.Forms.ContextMenu();
			this.AddPointMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItemAddPointWithPositionSpecification = new System.Windows.Forms.MenuItem();
			this.RemovePointContextMenu = new System.Windows.Forms.ContextMenu();
			this.RemovePointMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItemPointPosition = new System.Windows.Forms.MenuItem();
			this.PigImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.GraphPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SectionCountNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// InvLabel
			// 
			resources.ApplyResources(this.InvLabel, "InvLabel");
			this.InvLabel.Name = "InvLabel";
			this.helpProvider.SetShowHelp(this.InvLabel, ((bool)(resources.GetObject("InvLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.InvLabel, resources.GetString("InvLabel.ToolTipTitle"));
			// 
			// UpArrowLabel
			// 
			resources.ApplyResources(this.UpArrowLabel, "UpArrowLabel");
			this.UpArrowLabel.Name = "UpArrowLabel";
			this.helpProvider.SetShowHelp(this.UpArrowLabel, ((bool)(resources.GetObject("UpArrowLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.UpArrowLabel, resources.GetString("UpArrowLabel.ToolTipTitle"));
			// 
			// UpArrowPointLabel
			// 
			resources.ApplyResources(this.UpArrowPointLabel, "UpArrowPointLabel");
			this.UpArrowPointLabel.Name = "UpArrowPointLabel";
			this.helpProvider.SetShowHelp(this.UpArrowPointLabel, ((bool)(resources.GetObject("UpArrowPointLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.UpArrowPointLabel, resources.GetString("UpArrowPointLabel.ToolTipTitle"));
			// 
			// FloatersMaxComboBox
			// 
			resources.ApplyResources(this.FloatersMaxComboBox, "FloatersMaxComboBox");
			this.FloatersMaxComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FloatersMaxComboBox.Name = "FloatersMaxComboBox";
			this.helpProvider.SetShowHelp(this.FloatersMaxComboBox, ((bool)(resources.GetObject("FloatersMaxComboBox.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.FloatersMaxComboBox, resources.GetString("FloatersMaxComboBox.ToolTipTitle"));
			this.FloatersMaxComboBox.SelectedIndexChanged += new System.EventHandler(this.FloatersMaxComboBox_SelectedIndexChanged);
			this.FloatersMaxComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FloatersMaxComboBox_KeyDown);
			this.FloatersMaxComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FloatersMaxComboBox_KeyUp);
			// 
			// HundredHundredLabel
			// 
			resources.ApplyResources(this.HundredHundredLabel, "HundredHundredLabel");
			this.HundredHundredLabel.Name = "HundredHundredLabel";
			this.helpProvider.SetShowHelp(this.HundredHundredLabel, ((bool)(resources.GetObject("HundredHundredLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.HundredHundredLabel, resources.GetString("HundredHundredLabel.ToolTipTitle"));
			// 
			// GraphPanel
			// 
			resources.ApplyResources(this.GraphPanel, "GraphPanel");
			this.GraphPanel.Controls.Add(this.MouseXYLabel);
			this.GraphPanel.Name = "GraphPanel";
			this.helpProvider.SetShowHelp(this.GraphPanel, ((bool)(resources.GetObject("GraphPanel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.GraphPanel, resources.GetString("GraphPanel.ToolTipTitle"));
			this.GraphPanel.SizeChanged += new System.EventHandler(this.GraphPanel_SizeChanged);
			this.GraphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphPanel_Paint);
			this.GraphPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphPanel_MouseDown);
			this.GraphPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphPanel_MouseMove);
			this.GraphPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphPanel_MouseUp);
			// 
			// MouseXYLabel
			// 
			this.MouseXYLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.MouseXYLabel, "MouseXYLabel");
			this.MouseXYLabel.Name = "MouseXYLabel";
			this.helpProvider.SetShowHelp(this.MouseXYLabel, ((bool)(resources.GetObject("MouseXYLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.MouseXYLabel, resources.GetString("MouseXYLabel.ToolTipTitle"));
			// 
			// ZeroZeroLabel
			// 
			resources.ApplyResources(this.ZeroZeroLabel, "ZeroZeroLabel");
			this.ZeroZeroLabel.Name = "ZeroZeroLabel";
			this.helpProvider.SetShowHelp(this.ZeroZeroLabel, ((bool)(resources.GetObject("ZeroZeroLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ZeroZeroLabel, resources.GetString("ZeroZeroLabel.ToolTipTitle"));
			// 
			// TimeLabel
			// 
			resources.ApplyResources(this.TimeLabel, "TimeLabel");
			this.TimeLabel.Name = "TimeLabel";
			this.helpProvider.SetShowHelp(this.TimeLabel, ((bool)(resources.GetObject("TimeLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.TimeLabel, resources.GetString("TimeLabel.ToolTipTitle"));
			// 
			// FloatersMaximumLabel
			// 
			resources.ApplyResources(this.FloatersMaximumLabel, "FloatersMaximumLabel");
			this.FloatersMaximumLabel.Name = "FloatersMaximumLabel";
			this.helpProvider.SetShowHelp(this.FloatersMaximumLabel, ((bool)(resources.GetObject("FloatersMaximumLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.FloatersMaximumLabel, resources.GetString("FloatersMaximumLabel.ToolTipTitle"));
			// 
			// SectionCountNUD
			// 
			resources.ApplyResources(this.SectionCountNUD, "SectionCountNUD");
			this.SectionCountNUD.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.SectionCountNUD.Name = "SectionCountNUD";
			this.helpProvider.SetShowHelp(this.SectionCountNUD, ((bool)(resources.GetObject("SectionCountNUD.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.SectionCountNUD, resources.GetString("SectionCountNUD.ToolTipTitle"));
			this.SectionCountNUD.Value = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.SectionCountNUD.ValueChanged += new System.EventHandler(this.SectionCountNUD_ValueChanged);
			// 
			// TimeIntervalCountLabel
			// 
			resources.ApplyResources(this.TimeIntervalCountLabel, "TimeIntervalCountLabel");
			this.TimeIntervalCountLabel.Name = "TimeIntervalCountLabel";
			this.helpProvider.SetShowHelp(this.TimeIntervalCountLabel, ((bool)(resources.GetObject("TimeIntervalCountLabel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.TimeIntervalCountLabel, resources.GetString("TimeIntervalCountLabel.ToolTipTitle"));
			// 
			// FloatersPanel
			// 
			resources.ApplyResources(this.FloatersPanel, "FloatersPanel");
			this.FloatersPanel.Name = "FloatersPanel";
			this.helpProvider.SetShowHelp(this.FloatersPanel, ((bool)(resources.GetObject("FloatersPanel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.FloatersPanel, resources.GetString("FloatersPanel.ToolTipTitle"));
			this.FloatersPanel.SizeChanged += new System.EventHandler(this.FloatersPanel_SizeChanged);
			this.FloatersPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.FloatersPanel_Paint);
			this.FloatersPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FloatersPanel_MouseMove);
			// 
			// AddPointContextMenu
			// 
			this.AddPointContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.AddPointMenuItem,
																								 this.menuItemAddPointWithPositionSpecification});
			// 
			// AddPointMenuItem
			// 
			this.AddPointMenuItem.Index = 0;
			resources.ApplyResources(this.AddPointMenuItem, "AddPointMenuItem");
			this.AddPointMenuItem.Click += new System.EventHandler(this.AddPointMenuItem_Click);
			// 
			// menuItemAddPointWithPositionSpecification
			// 
			this.menuItemAddPointWithPositionSpecification.Index = 1;
			resources.ApplyResources(this.menuItemAddPointWithPositionSpecification, "menuItemAddPointWithPositionSpecification");
			this.menuItemAddPointWithPositionSpecification.Click += new System.EventHandler(this.menuItemAddPointWithPositionSpecification_Click);
			// 
			// RemovePointContextMenu
			// 
			this.RemovePointContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.RemovePointMenuItem,
																								   this.menuItemPointPosition});
			// 
			// RemovePointMenuItem
			// 
			this.RemovePointMenuItem.Index = 0;
			resources.ApplyResources(this.RemovePointMenuItem, "RemovePointMenuItem");
			this.RemovePointMenuItem.Click += new System.EventHandler(this.RemovePointMenuItem_Click);
			// 
			// menuItemPointPosition
			// 
			this.menuItemPointPosition.Index = 1;
			resources.ApplyResources(this.menuItemPointPosition, "menuItemPointPosition");
			this.menuItemPointPosition.Click += new System.EventHandler(this.menuItemPointPosition_Click);
			// 
			// PigImageList
			// 
			this.PigImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PigImageList.ImageStream")));
			this.PigImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.PigImageList.Images.SetKeyName(0, "");
			this.PigImageList.Images.SetKeyName(1, "");
			// 
			// CurvesControl
			// 
			this.Controls.Add(this.FloatersPanel);
			this.Controls.Add(this.TimeIntervalCountLabel);
			this.Controls.Add(this.SectionCountNUD);
			this.Controls.Add(this.FloatersMaximumLabel);
			this.Controls.Add(this.TimeLabel);
			this.Controls.Add(this.ZeroZeroLabel);
			this.Controls.Add(this.GraphPanel);
			this.Controls.Add(this.HundredHundredLabel);
			this.Controls.Add(this.FloatersMaxComboBox);
			this.Controls.Add(this.UpArrowPointLabel);
			this.Controls.Add(this.UpArrowLabel);
			this.Controls.Add(this.InvLabel);
			resources.ApplyResources(this, "$this");
			this.Name = "CurvesControl";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.CurveControl_Load);
			this.Resize += new System.EventHandler(this.CurvesControl_Resize);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.GraphPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SectionCountNUD)).EndInit();
			this.ResumeLayout(false);

		}




		//
		// BEGIN Curve fields and functions
		//

///<summary>
/// Event, ktery se vola pri kazde zmene pozice jednoho z bodu v jakekoli krivce.
///</summary>
		public event CurveChangedEventHandler CurveChanged;


///<summary>
/// Vyvola udalost CurveChanged nad instanci tridy CurvesControl.
///</summary>
///<param name="iCurve">
/// Cislo curvy, ktera byla zmenena
///</param>
		protected virtual void OnCurveChanged(int iCurve)
		{
			if (CurveChanged != null)
				CurveChanged(this, iCurve);
		}


///<summary>
/// Vrati dataset s vektory ke konkretni krivce "iCurve"
///</summary>
///<param name="iCurve">
/// Index krivky, pro kterou chceme dostat seznam bodu.
///</param>
///<returns>
/// Dataset s bodovymi infomacemi.
///</returns>
		public DataSet GetCurvePoints(int iCurve)
		{
			// Returns a copy, so changes the caller makes do not reach the drawn curve;
			// SetCurvePoints applies changes.
			if (iCurve < 0 || iCurve >= m_Curves.Count)
				return null;
			return ((CURVE_DESCRIPTOR)m_Curves[iCurve]).m_ds_points.Copy();
		}


///<summary>
/// Nastavuje hodnoty bodu u konkretni cary
///</summary>
///<param name="ds_points">
/// Dataset obsahujici body cary.
///</param>
		public void SetCurvePoints(int iCurve, DataSet ds_points, bool bRedraw)
		{
			// Returns silently while no curve list exists; AddCurve creates the list before
			// calling here.
			if (ds_points == null || m_Curves == null || iCurve >= m_Curves.Count)
				return;
			((CURVE_DESCRIPTOR)m_Curves[iCurve]).m_ds_points = ds_points.Copy();
			// Rows at exactly (0,0) or (100,100) are dropped, because painting adds its own start
			// point at 0,0 and its own end point at x 100.
			Remove_0_0_and_100_100(ref ((CURVE_DESCRIPTOR)m_Curves[iCurve]).m_ds_points);
			if (bRedraw == true)
				Redraw();
		}


///<summary>
/// Prida novou krivku na graf.
///</summary>
///<param name="ds_points">
/// Dataset obsahujici body krivky.
///</param>
///<returns>
/// Funkce vraci index krivky pridane funkci.
///</returns> 
		public int AddCurve(DataSet ds_points, int colorref, string strCaption, bool bRedraw)
		{
			if (m_Curves == null)
				m_Curves = new ArrayList();
			// ArrayList.Add returns the new index, which equals the Count-1 passed on the next
			// line.
			int iAdded = m_Curves.Add(new CURVE_DESCRIPTOR(colorref, strCaption));
			// Nastavim ji dataset s body
			SetCurvePoints(m_Curves.Count-1, ds_points, bRedraw);
			return iAdded;
		}


///<summary>
/// Odstrani krivku dle indexu
///</summary>
		public void RemoveCurve(int iCurve)
		{
			if (iCurve >= 0 && iCurve < m_Curves.Count)
				m_Curves.RemoveAt(iCurve);
			// Only an index past the new end is reset. A lower current index keeps its number, so
			// after an earlier curve is removed it names the curve that followed.
			if (m_iCurrentCurve >= m_Curves.Count)
				m_iCurrentCurve = -1;
		}


///<summary>
/// Vrati index aktivni krivky
///</summary>
		public int GetCurrentCurve()
		{
			return m_iCurrentCurve;
		}

///<summary>
/// Nastavi index aktivni krivky
///</summary>
		public void SetCurrentCurve(int iCurve)
		{
			// A read-only curve cannot become current; the selection is cleared to -1 instead.
			// Other values, including out-of-range ones, are stored as given, and
			// GraphPanel_MouseMove pulls a too-high index down to the last curve.
			if (iCurve >= 0 && iCurve < m_Curves.Count && ((CURVE_DESCRIPTOR)m_Curves[iCurve]).m_bReadOnly == true)
			{
				m_iCurrentCurve = -1;
				return;
			}
			m_iCurrentCurve = iCurve;
		}


///<summary>
/// Vrati zda bylxa krivka zmenena.
///</summary>
		public bool CurveWasChanged(int iCurve)
		{
			return ((CURVE_DESCRIPTOR)m_Curves[iCurve]).m_bChanged;
		}


///<summary>
/// Vrati pocet curves zobrazenych na grafu.
///</summary>
		public int GetCurveCount()
		{
			if (m_Curves != null)
				return m_Curves.Count;
			return 0;
		}


///<summary>
/// Vymaze vsechny krivky.
///</summary>
		public void ClearAllCurves()
		{
			// After this, GetCurveCount returns 0 and AddCurve builds a new list. The current
			// index is left unchanged.
			m_Curves = null;
		}


///<summary>
/// Nastavuje konecnou Y souradnici krivce v procentech
///</summary>
		public void SetCurveEndY(int iCurve, double dEndY, bool bRedraw)
		{
			// dEndY is the y percent of the added end point at x 100. Both the graph and the bars
			// use it.
			if (m_Curves == null || iCurve < 0 || iCurve >= m_Curves.Count)
				return;
			((CURVE_DESCRIPTOR)m_Curves[iCurve]).m_dEndY = dEndY;
			if (bRedraw)
				Redraw();
		}




///<summary>
/// Specifikuje zda-li umoznit user-ovy editovat krivku.
///</summary>
		public void SetCurveReadOnlyState(int iCurve, bool bReadOnly)
		{
			if (m_Curves == null || iCurve < 0 || iCurve >= m_Curves.Count)
				return;
			((CURVE_DESCRIPTOR)m_Curves[iCurve]).m_bReadOnly = bReadOnly;
			// Making the current curve read-only also drops the selection, matching
			// SetCurrentCurve.
			if (iCurve == m_iCurrentCurve & bReadOnly)
				m_iCurrentCurve = -1;
		}


///<summary>
/// Nastavuje datum pocatku a konce akce. Treti je cena akce.
///</summary>
		public void SetDatesAndPrice(DateTime commencement, DateTime completed, decimal price)
		{
			// These values are used only to show positions as dates and amounts; the curve data
			// itself stays in percent.
			m_Commencement = commencement;
			m_Completed = completed;
			m_Price = price;
		}

		//
		// END Curve fields and functions
		//

		#endregion

		#region Private functions

		public void Redraw()
		{  
			// The paint handlers ignore their arguments and draw straight to the panels' window
			// DCs, so null is enough here.
			GraphPanel_Paint(null, null);
			FloatersPanel_Paint(null, null);
		}

///<summary>
/// Zkontroluje bodove informace
///</summary>
		private void CheckPoints(DataSet ds_points) 
		{
			// m_bDataChanging stays raised while the point table is being rewritten.
			m_bDataChanging = true;

			// Pass one clamps both coordinates into 0–100.
			for (int i = 0; i < ds_points.Tables[0].Rows.Count; i++)
			{
				// Kontrola svislych souradnic
				if ((double)ds_points.Tables[0].Rows[i]["x"] < 0.0)
					ds_points.Tables[0].Rows[i]["x"] = 0;
				if ((double)ds_points.Tables[0].Rows[i]["x"] > 100.0)
					ds_points.Tables[0].Rows[i]["x"] = 100;
				// Kontrola vodorovnych souradnic
				if ((double)ds_points.Tables[0].Rows[i]["y"] < 0.0)
					ds_points.Tables[0].Rows[i]["y"] = 0;
				if ((double)ds_points.Tables[0].Rows[i]["y"] > 100.0)
					ds_points.Tables[0].Rows[i]["y"] = 100;
			}
			// Pass two uses n-1 bubble passes to make x and y both non-decreasing. A pair out of
			// order in both coordinates is swapped; a pair out of order in only one has the
			// earlier value lowered to the later one. Example: (30,50),(20,60) has only x out of
			// order and becomes (20,50),(20,60), while (40,70),(20,60) is swapped.
			for (int i = 0; i < ds_points.Tables[0].Rows.Count-1; i++)
			{
				for (int j = 0; j < ds_points.Tables[0].Rows.Count-1; j++)
				{
					// Swap when needed
					double x1 = (double)ds_points.Tables[0].Rows[j]["x"];
					double x2 = (double)ds_points.Tables[0].Rows[j+1]["x"];
					double y1 = (double)ds_points.Tables[0].Rows[j]["y"];
					double y2 = (double)ds_points.Tables[0].Rows[j+1]["y"];
					if (x1 > x2 && y1 > y2)
					{
						ds_points.Tables[0].Rows[j]["x"] = x2;
						ds_points.Tables[0].Rows[j+1]["x"] = x1;
						ds_points.Tables[0].Rows[j]["y"] = y2;
						ds_points.Tables[0].Rows[j+1]["y"] = y1;
					}
					else if (x1 > x2)
						ds_points.Tables[0].Rows[j]["x"] = x2;
					else if (y1 > y2)
						ds_points.Tables[0].Rows[j]["y"] = y2;
				}
			}
			m_bDataChanging = false;
		}



///<summary>
/// Odstrani body na startu a konci
///</summary>
		private void Remove_0_0_and_100_100(ref DataSet ds_points)
		{
			// Walks backwards, so removing a row does not shift rows that are still to be checked.
			for (int i = ds_points.Tables[0].Rows.Count-1; i >= 0;i--)
				if ((double)ds_points.Tables[0].Rows[i]["x"] == 0.0 && (double)ds_points.Tables[0].Rows[i]["y"] == 0.0 ||
					(double)ds_points.Tables[0].Rows[i]["x"] == 100.0 && (double)ds_points.Tables[0].Rows[i]["y"] == 100.0)
					ds_points.Tables[0].Rows.Remove(ds_points.Tables[0].Rows[i]);
		}

///<summary>
/// Udalost prichazi po nahrani ovladace.
///</summary>
		private void CurveControl_Load(object sender, System.EventArgs e)
		{
			// Skipped in the designer, like the GDI setup in the constructor.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				// Vlozim kombo s moznostmi stupnice floatersu
				for (int i = 1;i <= 20;i++)
					FloatersMaxComboBox.Items.Add("Max " + (i*5).ToString() + " %");
				// Items run from "Max 5 %" to "Max 100 %" in steps of 5. Index 9 is the 50 %
				// entry, matching the scale (index+1)*5 percent used by FloatersPanel_Paint.
				FloatersMaxComboBox.SelectedIndex = 9;
				// Setting the spinner raises ValueChanged, which copies the value into
				// m_iSectionCount and triggers the first Redraw.
				SectionCountNUD.Value = m_iSectionCount;
				FloatersMaxComboBox.Focus();
			}
		}


///<summary>
/// Prepocita pixelove souradnice na procentni. Pri prevodu uvazuje vsechny grafy vedle sebe rozdelane do odpovidajicich pruhu
///</summary>
		private DOUBLEPOINT PixelsToPercents(double x, double y)
		{
			// Adds a half-percent offset to x and flips y so the panel bottom is 0. Example: width
			// 200 and x 100 give 50.5; height 100 and y 25 give 75.
			return new DOUBLEPOINT(100.0*(x/GraphPanel.Width) + 0.5,100.0*((GraphPanel.Height-y)/GraphPanel.Height));
		}




///<summary>
/// Kresleni na Graph Panel
///</summary>
		private void GraphPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Selecting the graph DIB returns the bitmap held before, which is put back at the
			// end.
			IntPtr hPrevBackBitmap = SelectObject(m_hBackDC, m_hGraphBackBitmap);
			SelectObject(m_hBackDC, m_hWhiteBrush);
			SelectObject(m_hBackDC, m_hBlackPen);
			Rectangle(m_hBackDC, 0, 0, GraphPanel.Width, GraphPanel.Height);

			// Vykreslim svisle cary
			for (int i = 0;i < m_iSectionCount;i++)
			{
				// Lines are drawn at i*W/N for i from 0 to N-1, so the first is at the left edge
				// and none is drawn at the right edge.
				MoveToEx(m_hBackDC, (i*GraphPanel.Width)/m_iSectionCount, 0, null);
				LineTo(m_hBackDC, (i*GraphPanel.Width)/m_iSectionCount, GraphPanel.Height);
			}
      

			// Ted vykreslim jednotlive krivky
			bool bHighlightedSomething = false;
			// The highlighted curve and the curve under the pointer are worked out again on every
			// paint.
			m_iHighlightedCurve = -1;
			int iPointerCurve = -1;
			for (int i = 0;m_Curves != null && i < m_Curves.Count;i++)
			{
				CURVE_DESCRIPTOR cd = (CURVE_DESCRIPTOR)m_Curves[i];
				// Pokud je dataset naplneny
				if (cd.m_ds_points != null)
				{
					// Prealokuju array pokud neni spravna velikost
					if (cd.m_AllPoints == null || cd.m_AllPoints.Length != 2 + cd.m_ds_points.Tables[0].Rows.Count)
					{
						// Two extra slots hold the added start point at the bottom-left pixel row
						// and the end point at the right edge at m_dEndY.
						cd.m_AllPoints = new DOUBLEPOINT[2 + cd.m_ds_points.Tables[0].Rows.Count];
					}

					// Do pole vlastnich poli nahraju prepocitane souradnice
					cd.m_AllPoints[0].x = 0;
					cd.m_AllPoints[0].y = GraphPanel.Height-1.0;
					for (int j = 0;j < cd.m_ds_points.Tables[0].Rows.Count;j++)
					{
						cd.m_AllPoints[j+1].x = GraphPanel.Width * 0.01 * (double)cd.m_ds_points.Tables[0].Rows[j]["x"];
						// Pixel y counts down from the top, so percent y is flipped: with height
						// 100, y 25 gives pixel row 74.
						cd.m_AllPoints[j+1].y = GraphPanel.Height-1.0-GraphPanel.Height * 0.01 * (double)cd.m_ds_points.Tables[0].Rows[j]["y"];
					}
					cd.m_AllPoints[cd.m_AllPoints.Length-1].x = GraphPanel.Width;
					cd.m_AllPoints[cd.m_AllPoints.Length-1].y = GraphPanel.Height-1.0-GraphPanel.Height * 0.01 * (double)cd.m_dEndY;

					// Pokud je uzivatel nad danou krivkou, zvyraznim ji
					bool bHighlight = false;

					// Hit-testing runs only when there are several curves and the left button is
					// up, so a drag is not interrupted by highlighting another curve.
					if (m_Curves.Count > 1 && m_bLeftButtonDown == false)
					{
						int k;
						// Scan curve points
						for (k = 0;k < cd.m_AllPoints.Length-1;k++)
						{
							// First scan: a vertical segment is hit when the cursor is within one
							// percent of its x and between its two y values.
							DOUBLEPOINT FirstPoint = PixelsToPercents(cd.m_AllPoints[k].x, cd.m_AllPoints[k].y);
							DOUBLEPOINT SecondPoint = PixelsToPercents(cd.m_AllPoints[k+1].x, cd.m_AllPoints[k+1].y);
							// Je-li sklon cary 90 stupnu a kurzor je v rozpeti +-1, pak
							if (FirstPoint.x == SecondPoint.x && fabs(FirstPoint.x - m_MousePosPercents.x) <= 1.0 &&
								m_MousePosPercents.y >= FirstPoint.y && m_MousePosPercents.y <= SecondPoint.y)
							{
								bHighlight = true;
								break;
							}
						}
						// Scan curve points
						for (k = 0;k < cd.m_AllPoints.Length-1;k++)
						{
							// Second scan: only the first segment whose x range contains the
							// cursor is tested. Its line y at the cursor's x is compared with a
							// one-percent tolerance, and the scan stops there either way.
							DOUBLEPOINT FirstPoint = PixelsToPercents(cd.m_AllPoints[k].x, cd.m_AllPoints[k].y);
							DOUBLEPOINT SecondPoint = PixelsToPercents(cd.m_AllPoints[k+1].x, cd.m_AllPoints[k+1].y);
							if (m_MousePosPercents.x >= FirstPoint.x && m_MousePosPercents.x <= SecondPoint.x)
							{
								double dA = (SecondPoint.y - FirstPoint.y) / (SecondPoint.x - FirstPoint.x);
								double dB = FirstPoint.y - dA * FirstPoint.x;
								double dY = dA * m_MousePosPercents.x + dB;
								if (fabs(dY - m_MousePosPercents.y) <= 1.0)
								{
									// A curve is highlighted only if it is not current, not
									// read-only and the first to match, and only while no point is
									// caught. The caption is shown for any curve under the
									// pointer, including the current one.
									if (i != m_iCurrentCurve && !bHighlightedSomething && !bHighlight && m_iCatchedPoint < 0 && cd.m_bReadOnly == false)
									{
										bHighlight = true;
									}
									iPointerCurve = i;
									break;
								}
								else
									break;
							}
						}
					}
					// GDI needs integer points, so the double coordinates are truncated into a
					// reused Point array of the same length.
					if (cd.m_IntAllPoints == null || cd.m_IntAllPoints.Length != cd.m_AllPoints.Length)
						cd.m_IntAllPoints = new Point[cd.m_AllPoints.Length];
					for (int j = 0;j < cd.m_AllPoints.Length;j++)
					{
						cd.m_IntAllPoints[j].X = (int)cd.m_AllPoints[j].x;
						cd.m_IntAllPoints[j].Y = (int)cd.m_AllPoints[j].y;
					}


					// Vykreslim bod v highlighted barve pokud je uzivatel nad krivkou
					if (bHighlight)
					{
						bHighlightedSomething = true;
						// The 6-pixel pen goes down first so the curve's own pen, drawn next, sits
						// on top of it.
						SelectObject(m_hBackDC, m_hHighlightPen);
						Polyline(m_hBackDC, cd.m_IntAllPoints, cd.m_IntAllPoints.Length);
						m_iHighlightedCurve = i;
					}
					// Pokud je cara selected a neni readonly, tak vyberu selected pen
					if (i != m_iCurrentCurve || m_Curves.Count == 1 || cd.m_bReadOnly == true)
						SelectObject(m_hBackDC, cd.m_hPen);
					else 
						SelectObject(m_hBackDC, cd.m_hSelectedPen);					
					// The selected pen is used only for the current curve, and only when there are
					// several curves and that curve is editable.
					Polyline(m_hBackDC, cd.m_IntAllPoints, cd.m_IntAllPoints.Length);
					
					
					// Vykreslim body (krouzky)
					for (int k = 1;k < cd.m_AllPoints.Length-1;k++)
					{
                        // Only interior points get dots; index 0 and the last index are the added
                        // end points. AngleArc draws a line from the current position to the arc
                        // start, so moving to the centre first keeps that line inside the dot. The
                        // arcs of radius 1–3 and the shifted ones fill a small disc.
                        MoveToEx(m_hBackDC, cd.m_IntAllPoints[k].X, cd.m_IntAllPoints[k].Y, null);						
                        AngleArc(m_hBackDC, cd.m_IntAllPoints[k].X, cd.m_IntAllPoints[k].Y, 1, 0, 360);
                        AngleArc(m_hBackDC, cd.m_IntAllPoints[k].X + 1, cd.m_IntAllPoints[k].Y, 1, 0, 360);
                        AngleArc(m_hBackDC, cd.m_IntAllPoints[k].X - 1, cd.m_IntAllPoints[k].Y, 1, 0, 360);
						AngleArc(m_hBackDC, cd.m_IntAllPoints[k].X, cd.m_IntAllPoints[k].Y, 2, 0, 360);
						AngleArc(m_hBackDC, cd.m_IntAllPoints[k].X, cd.m_IntAllPoints[k].Y, 3, 0, 360);
					}
					// Je-li nejaky point catched (nelze zmenit v readonly curve), tak jej vymaluju cervene
					if (i == m_iCurrentCurve && m_iCatchedPoint >= 0 && m_iCatchedPoint + 2 < cd.m_IntAllPoints.Length && cd.m_bReadOnly == false)
					{
						// m_iCatchedPoint indexes the data rows, so its drawn position is one
						// place further on. The +2 check keeps it below the added end point.
						SelectObject(m_hBackDC, m_hRedPen);
                        MoveToEx(m_hBackDC, cd.m_IntAllPoints[m_iCatchedPoint+1].X, cd.m_IntAllPoints[m_iCatchedPoint+1].Y, null);
                        AngleArc(m_hBackDC, cd.m_IntAllPoints[m_iCatchedPoint + 1].X, cd.m_IntAllPoints[m_iCatchedPoint + 1].Y, 1, 0, 360);
                        AngleArc(m_hBackDC, cd.m_IntAllPoints[m_iCatchedPoint + 1].X + 1, cd.m_IntAllPoints[m_iCatchedPoint + 1].Y, 1, 0, 360);
                        AngleArc(m_hBackDC, cd.m_IntAllPoints[m_iCatchedPoint + 1].X - 1, cd.m_IntAllPoints[m_iCatchedPoint + 1].Y, 1, 0, 360);
                        AngleArc(m_hBackDC, cd.m_IntAllPoints[m_iCatchedPoint+1].X, cd.m_IntAllPoints[m_iCatchedPoint+1].Y, 2, 0, 360);
                        AngleArc(m_hBackDC, cd.m_IntAllPoints[m_iCatchedPoint + 1].X, cd.m_IntAllPoints[m_iCatchedPoint + 1].Y, 3, 0, 360);
                        
                        // The black pen is restored so later drawing in this paint does not come
                        // out red.
                        SelectObject(m_hBackDC, m_hBlackPen);
					}
				}
			}
			// Text pri mine ukazujici na aktualni krivku
			if (iPointerCurve >= 0 && iPointerCurve < m_Curves.Count)
			{
				// The caption goes 20 px right of the cursor, in the curve's colour and with no
				// background.
				CURVE_DESCRIPTOR cd = (CURVE_DESCRIPTOR)m_Curves[iPointerCurve];
				SetBkMode(m_hBackDC, TRANSPARENT);
				SetTextColor(m_hBackDC, cd.m_Color);
				TextOut(m_hBackDC, m_MousePos.X+20, m_MousePos.Y, cd.m_strCaption);
			}
			// Outcopiruju do widget DC
			IntPtr hWidgetDC = GetDC(GraphPanel.Handle);
			BitBlt(hWidgetDC, 0, 0, GraphPanel.Width, GraphPanel.Height, m_hBackDC, 0, 0, SRCCOPY);
			ReleaseDC(GraphPanel.Handle, hWidgetDC);
			// Deselecting the graph DIB frees m_hBackDC for the other panel and lets
			// GraphPanel_SizeChanged delete the DIB later.
			SelectObject(m_hBackDC, hPrevBackBitmap);
		}
      
      

///<summary>
/// Kresleni na Floaters Panel
///</summary>
		private void FloatersPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Same bitmap swap as the graph paint, here using the floaters DIB.
			IntPtr hPrevBackBitmap = SelectObject(m_hBackDC, m_hFloatersBackBitmap);
			SelectObject(m_hBackDC, m_hBlackPen);
			SelectObject(m_hBackDC, m_hWhiteBrush);
			Rectangle(m_hBackDC, 0, 0, FloatersPanel.Width, FloatersPanel.Height);
			bool bFoundFloater = false;
			int  iUKColor = 0;
			int  iUKValue = 0;

            for (int i = 0;m_Curves != null && i < m_Curves.Count;i++)
			{
				// Pokud je dataset naplneny
				CURVE_DESCRIPTOR cd = (CURVE_DESCRIPTOR)m_Curves[i];
				if (cd.m_ds_points == null)
					return;


				// Prepocitam procenta na pixely
				double dPrev = 0.0;
				// Bar scale: a value of (index+1)*5 percent fills the full panel height. Example:
				// index 9 gives 0.5, so a section that rises 25 percent draws a bar half the panel
				// high.
				double dDevider = (FloatersMaxComboBox.SelectedIndex+1) * 0.05;

				// Prealokuju arrays ktere obsahuji procenta floatersu
				double[] aPercents = new double[2+cd.m_ds_points.Tables[0].Rows.Count];
				double[] aPrices = new double[2+cd.m_ds_points.Tables[0].Rows.Count];
				// Arrays naplnim
				aPercents[0] = 0;
				aPrices[0] = 0;
				int j;
				for (j = 0;j < cd.m_ds_points.Tables[0].Rows.Count;j++)
				{
					aPercents[j+1] = (double)cd.m_ds_points.Tables[0].Rows[j]["x"];
					aPrices[j+1] = (double)cd.m_ds_points.Tables[0].Rows[j]["y"];
				}
				// The arrays hold the curve's cumulative points with the added start (0,0) and end
				// (100, m_dEndY), the same ends the graph draws.
				aPercents[aPercents.Length-1] = 100.0;
				aPrices[aPrices.Length-1] = cd.m_dEndY;

				// Projdu vsechny podle podelnych car
                for (int iSection = 1; iSection <= m_iSectionCount; iSection++)
				{
					// For section s of N, the cumulative value at the section's right edge,
					// s*100/N, is interpolated on the segment that contains it. Subtracting the
					// running total dPrev leaves this section's rise. Example: N = 4 and a
					// straight line to 100 give 25 for each section.
					double dPercent = 100.0 * iSection / m_iSectionCount;
					double dValue = 0;
					for (j = 0;j < aPercents.Length-1;j++)
						if (dPercent >= aPercents[j] && dPercent <= aPercents[j+1])
						{
							double dA = (aPrices[j+1]-aPrices[j])/(aPercents[j+1]-aPercents[j]);
							double dB = aPrices[j] - dA * aPercents[j];
							dValue = dA*dPercent + dB;
							dValue -= dPrev;
							dPrev += dValue;

							break;
						}

					// Malovani odpovidajiciho floateru
					SelectObject(m_hBackDC, cd.m_hBrush);
					SelectObject(m_hBackDC, cd.m_hPen);

					// Each section is split into one slot per curve, and x is the section's left
					// edge plus this curve's slot offset. Example: width 400, N = 4 and two
					// curves: section 1 spans 0–100, curve 0 draws at 0 and curve 1 at 50, both 50
					// wide.
					int iX1 = (int)((FloatersPanel.Width * 0.01 * dPercent) - (FloatersPanel.Width / m_iSectionCount)) + (i*(FloatersPanel.Width/m_iSectionCount))/m_Curves.Count;
                    // Bars stand on the bottom edge; their top and height come from the same
                    // scaled value.
                    int iY1 = (int)(FloatersPanel.Height - ((FloatersPanel.Height * 0.01 * dValue)/dDevider));
                    int iWidth = FloatersPanel.Width / m_iSectionCount / m_Curves.Count;
                    int iHeight = (int)((FloatersPanel.Height * 0.01 * dValue)/dDevider);
                    // Fills the bar by stretching a 256 by 4 area of the curve's own DC, leaving
                    // out pixels of colour key 0.
                    StretchBltEx(m_hBackDC, iX1, iY1, iWidth, iHeight, cd.m_hDC, 0, 0, 256, 4, SRCCOPY);

                    // When the cursor is inside a bar, that curve's colour and the section's rise
                    // as an amount of m_Price are kept. A later bar under the cursor overrides an
                    // earlier one.
                    if (m_FloatersMousePos.X > iX1 && m_FloatersMousePos.X < iX1+iWidth && m_FloatersMousePos.Y > iY1 && m_FloatersMousePos.Y < iY1+iHeight)
					{
						bFoundFloater = true;
						iUKColor = cd.m_Color;
						iUKValue = (int)(0.01 * dValue * (double)(double)m_Price);
					}
				}
			}

			// Podelne cary pres hotove histogramove krivky
			SelectObject(m_hBackDC, m_hBlackPen);
			// Section lines are drawn after the bars so they stay visible over them.
			for (int i = 0;i < m_iSectionCount;i++)
			{
				MoveToEx(m_hBackDC, (i*FloatersPanel.Width)/m_iSectionCount, 0, null);
				LineTo(m_hBackDC, (i*FloatersPanel.Width)/m_iSectionCount, FloatersPanel.Height);
			}
			if (bFoundFloater == true)
			{
				SetBkMode(m_hBackDC, OPAQUE);
				SetTextColor(m_hBackDC, iUKColor);
				// The hovered amount is drawn 10 px right of and 15 px above the cursor, in the
				// curve's colour.
				TextOut(m_hBackDC, m_FloatersMousePos.X+10, m_FloatersMousePos.Y-15, iUKValue.ToString());
			}
			SelectObject(m_hBackDC, m_hBlackPen);
			SelectObject(m_hBackDC, m_hNullBrush);
			// The hollow brush draws only a border around the finished panel.
			Rectangle(m_hBackDC, 0, 0, FloatersPanel.Width, FloatersPanel.Height);
			// Outcopiruju do widget DC
			IntPtr hWidgetDC = GetDC(FloatersPanel.Handle);
			BitBlt(hWidgetDC, 0, 0, FloatersPanel.Width, FloatersPanel.Height, m_hBackDC, 0, 0, SRCCOPY);
			ReleaseDC(FloatersPanel.Handle, hWidgetDC);
			SelectObject(m_hBackDC, hPrevBackBitmap);
        }


        /// <summary>
        /// Slides an 80 by 64 sprite from the right edge of the floaters panel to the left,
        /// blocking the UI thread for the whole run with a 5 ms pause per frame.
        /// </summary>
        public unsafe void StartPig()
		{
			// Outcopiruju do widget DC
			IntPtr hWidgetDC = GetDC(FloatersPanel.Handle);
			IntPtr hPrevBackBitmap = SelectObject(m_hBackDC, m_hFloatersBackBitmap);
			// A second memory DC with its own DIB composes each frame, so the floaters image in
			// m_hBackDC stays untouched and can be restored at the end.
			IntPtr hBackDC = CreateCompatibleDC(m_hBackDC);

			BITMAPINFO bmInfo = new BITMAPINFO();
			bmInfo.bmiHeader.biSize = 40; // sizeof(BITMAPINFOHEADER)
			bmInfo.bmiHeader.biWidth = FloatersPanel.Width;
			bmInfo.bmiHeader.biHeight = FloatersPanel.Height;
			bmInfo.bmiHeader.biPlanes = 1;
			bmInfo.bmiHeader.biBitCount = 24; // BI_RGB
			bmInfo.bmiHeader.biCompression = 0; // BI_RGB
			bmInfo.bmiHeader.biSizeImage = FloatersPanel.Width * FloatersPanel.Height * 3;
			bmInfo.bmiHeader.biXPelsPerMeter = FloatersPanel.Width;
			bmInfo.bmiHeader.biYPelsPerMeter = FloatersPanel.Height;
			bmInfo.bmiHeader.biClrUsed = 0;
			bmInfo.bmiHeader.biClrImportant = 0;
			bmInfo.bmiColors = 0;
			int iBits;
			IntPtr hBitmap = CreateDIBSection(IntPtr.Zero, ref bmInfo, 0, out iBits, IntPtr.Zero, 0);
			IntPtr hPrevBitmap = SelectObject(hBackDC, hBitmap);			

			int  iIndex = 0;
			// Each frame moves 2 pixels while iIndex is 0–9 and 3 pixels otherwise: the loop's own
			// decrement plus the one in the body.
			for (int i = FloatersPanel.Width-80;i >= 0;i--)
			{
				// outcopiruju pozadi
				SelectObject(m_hBackDC, m_hFloatersBackBitmap);
				// The panel image is reselected first because the sprite bitmap replaced it in
				// m_hBackDC on the previous frame.
				BitBlt(hBackDC, 0, 0, FloatersPanel.Width, FloatersPanel.Height, m_hBackDC, 0, 0, SRCCOPY);

				// napichnu floatery
				if (iIndex < 10)
					SelectObject(m_hBackDC, m_hPig1Bitmap);
				else
					SelectObject(m_hBackDC, m_hPig2Bitmap);
				// Pixels that match the colour key are left out, so the panel shows through around
				// the sprite.
				TransparentBlt(hBackDC, i, FloatersPanel.Height - 64, 80, 64, m_hBackDC, 0, 0, 80, 64, 0x00FFFFFF);

				// zobrazim
				BitBlt(hWidgetDC, 0, 0, FloatersPanel.Width, FloatersPanel.Height, hBackDC, 0, 0, SRCCOPY);

				Thread.Sleep(5);

				if (iIndex >= 0 && iIndex < 10)
					i--;
				else
					i -= 2;
				// iIndex cycles through 0–20: 10 frames of the first image, then 11 of the second.
				iIndex++;
				if (iIndex > 20)
					iIndex = 0;
			}

			// Puts the plain panel image back on screen, then releases the temporary bitmap and DC
			// and restores m_hBackDC's previous bitmap.
			SelectObject(m_hBackDC, m_hFloatersBackBitmap);
			BitBlt(hWidgetDC, 0, 0, FloatersPanel.Width, FloatersPanel.Height, m_hBackDC, 0, 0, SRCCOPY);
			SelectObject(hBackDC, hPrevBitmap);
			DeleteObject(hBitmap);
			DeleteDC(hBackDC);
			SelectObject(m_hBackDC, hPrevBackBitmap);
			ReleaseDC(FloatersPanel.Handle, hWidgetDC);
		}
      
		#endregion



		#region Event Handling Functions


		private void FloatersMaxComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Each of the four key codes raises its own flag; KeyUp clears the same flag.
			if (e.KeyValue == 65)
			{
				m_bA = true;
			}
			if (e.KeyValue == 83)
			{
				m_bS = true;
			}
			if (e.KeyValue == 80)
			{
				m_bP = true;
			}
			if (e.KeyValue == 69)
			{
				m_bE = true;
			}
			// Runs only while all four keys are held at the same time.
			if (m_bA && m_bS && m_bP && m_bE)
				StartPig();
		}


		private void FloatersMaxComboBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 65)
				m_bA = false;
			if (e.KeyValue == 83)
				m_bS = false;
			if (e.KeyValue == 80)
				m_bP = false;
			if (e.KeyValue == 69)
				m_bE = false;
		}

///<summary>
/// Absolutni hodnota ciselna
///</summary>
		private double fabs(double d)
		{
			if (d < 0)
				d = -d;
			return d;
		}


///<summary>
/// Udalost prichazi po zmene pozice mysi nad GraphPanelem
///</summary>
		private void GraphPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{ 
			// Nastavim informace o pozici mysi
			m_MousePos.X = e.X;
			m_MousePos.Y = e.Y;
			// The percent position is kept for hit-testing in the paint and for the add-point
			// menus, which read it when clicked.
			m_MousePosPercents = PixelsToPercents(e.X, e.Y);
			// With no price, the label shows the position as whole percents.
			if (m_Price == 0)
			{
				MouseXYLabel.Text = StringResource.GetString("strCursorPosition")+
					" {"+((int)m_MousePosPercents.x).ToString()+","+((int)m_MousePosPercents.y).ToString()+"}";
			}
			else
			{
				// Otherwise x maps to a date over the whole days from commencement to completion,
				// capped at completion, and y maps to an amount. Example: 100 days and x 50.5 give
				// 50.5 days after commencement; price 2000 and y 25 give 500.
				int iInterval = (m_Completed-m_Commencement).Days;
				DateTime dt = m_Commencement;
				if (m_MousePos.X > 0)
				{
					dt = dt.AddDays((0.01 * m_MousePosPercents.x) * iInterval);
					if (dt > m_Completed)
						dt = m_Completed;
				}
				string strDT = dt.ToString();
				// Drops everything from the last space in the date text onwards.
				for (int i = strDT.Length-1;i >= 0;i--)
					if (strDT[i] == ' ')
					{
						strDT = strDT.Substring(0, i);
						break;
					}
				int iY = (int)((0.01 * m_MousePosPercents.y) * (double)(double)m_Price);
				MouseXYLabel.Text = StringResource.GetString("strCursorPosition")+
					" {"+strDT+","+iY.ToString()+"}";
			}
			
			if (m_Curves == null) 
				return ;

			bool bCatchedPointCursor = false;

			// Zkontroluju zda na danou pozici kurzoru netykim
			if (m_iCurrentCurve >= m_Curves.Count)
				m_iCurrentCurve = m_Curves.Count-1;
			if (m_iCurrentCurve >= 0 && m_iCurrentCurve < m_Curves.Count)
			{
				CURVE_DESCRIPTOR cd = (CURVE_DESCRIPTOR)m_Curves[m_iCurrentCurve];
				// Pokud mam flag na prvni OnMouseDown, tak jej shodim a neprovadim tazeni
				if (m_bRightButtonPreviouslyDown == true)
				{
					// The first move after a right-button press only clears the context-menu
					// guard; no drag or repaint happens for it.
					m_bRightButtonPreviouslyDown = false;
					return ;
				}
				// Prealokuju pokud neni spravne velke pole bodu krivky
				if (cd.m_OnlyPoints == null || cd.m_OnlyPoints.Length < cd.m_ds_points.Tables[0].Rows.Count)
					cd.m_OnlyPoints = new DOUBLEPOINT[cd.m_ds_points.Tables[0].Rows.Count];
				// Tahani bodu lze provest u normalni i selected curvy
				if (cd.m_bReadOnly == false)
				{
					// Pokud je user nad nejakym bodem, tak kurzor vymenim
					if (m_bLeftButtonDown == false)
					{
						// Zjistim zda user netahne za nejaky bod
						m_iCatchedPoint = -1;
						// With the button up, the first row whose pixel position is within 3 px of
						// the cursor on both axes is caught. m_iCatchedPoint is reset first, so
						// moving away drops the catch.
						for (int i = 0;i < cd.m_ds_points.Tables[0].Rows.Count;i++)
						{
							cd.m_OnlyPoints[i].x = GraphPanel.Width * 0.01 * (double)cd.m_ds_points.Tables[0].Rows[i]["x"];
							cd.m_OnlyPoints[i].y = GraphPanel.Height-1.0-GraphPanel.Height * 0.01 * (double)cd.m_ds_points.Tables[0].Rows[i]["y"];
							if (fabs(cd.m_OnlyPoints[i].x - (double)e.X) < 3.0 && fabs(cd.m_OnlyPoints[i].y - (double)e.Y) < 3.0)
							{
								// Nastavim oznameni
								m_iCatchedPoint = i;
								GraphPanel.Cursor = Cursors.Hand;
								bCatchedPointCursor = true;
								break;
							}
						}
					}
						// V opacnem pripade je pravdepodobne user prave uprostred tazeni -> zmenit body a prekreslit
					else if (m_iCatchedPoint >= 0)
					{
						// The dragged point takes the cursor's percent position. CheckPoints then
						// clamps it and restores the order, and the held index follows the point
						// when it passes its neighbours.
						DataRowCollection rows = cd.m_ds_points.Tables[0].Rows;
						// dX and dY are the clamped target used to predict the new row; the row
						// itself gets the raw value, which CheckPoints then clamps.
						double dX = Math.Min(Math.Max(m_MousePosPercents.x, 0.0), 100.0);
						double dY = Math.Min(Math.Max(m_MousePosPercents.y, 0.0), 100.0);
						int iNewIndex = m_iCatchedPoint;
						// These walks use the same both-coordinates test as the swap in
						// CheckPoints, so iNewIndex ends where the swaps carry the point. When
						// only one coordinate passes a neighbour, CheckPoints flattens that
						// neighbour instead and the index stays the same.
						while (iNewIndex + 1 < rows.Count && (double)rows[iNewIndex + 1]["x"] < dX && (double)rows[iNewIndex + 1]["y"] < dY)
							iNewIndex++;
						while (iNewIndex > 0 && (double)rows[iNewIndex - 1]["x"] > dX && (double)rows[iNewIndex - 1]["y"] > dY)
							iNewIndex--;
						cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["x"] = m_MousePosPercents.x;
						cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["y"] = m_MousePosPercents.y;
						CheckPoints(cd.m_ds_points);
						m_iCatchedPoint = iNewIndex;
						// Only the floaters panel is repainted here; the graph repaint at the end
						// of this method covers the curve.
						FloatersPanel_Paint(null, null);
						// Nastavim flag ze jsem zmenil krivku
						cd.m_bChanged = true;
						// CurveChanged is raised once on MouseUp rather than on every move.
						m_bOnMouseMoveCurveChanged = true;
					}
				}
			}
			// Nastavim kurzor
			if (GraphPanel.Cursor == Cursors.Hand && !bCatchedPointCursor)
				GraphPanel.Cursor = Cursors.Default;
			// Nakonec prekreslim
			GraphPanel_Paint(null, null);
		}

///<summary>
/// Bezi pri klikani myssi nad grafem
///</summary>
		private void GraphPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Read by the move handler to tell hover from drag, and by the paint to suspend
				// highlighting.
				m_bLeftButtonDown = true;

				// Je-li bod uchopen, tak se do ControlCursoru da to rozhlizecko :)
				if (m_iCatchedPoint >= 0)
					GraphPanel.Cursor = Cursors.SizeAll;
				// Pokud je nektera curva highlighted, tak z ni udelam current curve
				if (m_iHighlightedCurve >= 0)
				{
					// Clicking a highlighted curve only selects it; the method returns before
					// anything else is done.
					SetCurrentCurve(m_iHighlightedCurve);
					m_iHighlightedCurve = -1;
					return;
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// The context menus act on the current curve, so nothing opens unless that curve
				// exists and is editable.
				if (m_Curves == null || m_iCurrentCurve < 0 || m_iCurrentCurve >= m_Curves.Count || 
					((CURVE_DESCRIPTOR)m_Curves[m_iCurrentCurve]).m_bReadOnly == true)
					return;
				// Pokud se vola ContextMenu, je vyvolano OnMouseDown 3x (BUGFIX)
				if (m_bRightButtonPreviouslyDown == true)
				{
					// A repeated press while the guard is up is ignored; the next
					// GraphPanel_MouseMove lowers the guard.
					m_bRightButtonPreviouslyDown = true;
					return ;
				}
				// A caught point opens the remove/position menu, otherwise the add menu opens;
				// both use the position saved by the last move.
				m_bRightButtonPreviouslyDown = true;
				// Zda-li uzivatel poklikal na bod pozen ukazat jinou menu nez na foru
				if (m_iCatchedPoint >= 0)
					RemovePointContextMenu.Show((Control)GraphPanel, new Point(e.X, e.Y));
				else
					AddPointContextMenu.Show((Control)GraphPanel, new Point(e.X, e.Y));
			}
		}

///<summary>
/// Bezi pri pusteni mysi nad grafem
///</summary>
		private void GraphPanel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				m_bLeftButtonDown = false;
				GraphPanel.Cursor = Cursors.Arrow;
				// The event is raised once per drag, on release, and only if a move changed the
				// curve.
				if (m_bOnMouseMoveCurveChanged)
				{
					OnCurveChanged(m_iCurrentCurve);
					m_bOnMouseMoveCurveChanged = false;
				}
			}
		}

///<summary>
/// Zmena poctu podelnych car
///</summary>
		private void SectionCountNUD_ValueChanged(object sender, System.EventArgs e)
		{
			// SectionCountNUD's minimum of 1 keeps the divisions by m_iSectionCount in both paints
			// away from zero.
			m_iSectionCount = (int)SectionCountNUD.Value;
			Redraw();
		}


///<summary>
/// U nove velikosti je treba realokovat graph BITMAPu
///</summary>
		private unsafe void GraphPanel_SizeChanged(object sender, System.EventArgs e)
		{
			// The old DIB is freed first; the paints deselect it after use, so m_hBackDC does not
			// hold it here. The new 24-bit DIB matches the panel's size.
			DeleteObject(m_hGraphBackBitmap);

			BITMAPINFO bmInfo = new BITMAPINFO();
			bmInfo.bmiHeader.biSize = 40; // sizeof(BITMAPINFOHEADER)
			bmInfo.bmiHeader.biWidth = GraphPanel.Width;
			bmInfo.bmiHeader.biHeight = GraphPanel.Height;
			bmInfo.bmiHeader.biPlanes = 1;
			bmInfo.bmiHeader.biBitCount = 24; // BI_RGB
			bmInfo.bmiHeader.biCompression = 0; // BI_RGB
			bmInfo.bmiHeader.biSizeImage = GraphPanel.Width * GraphPanel.Height * 3;
			bmInfo.bmiHeader.biXPelsPerMeter = GraphPanel.Width;
			bmInfo.bmiHeader.biYPelsPerMeter = GraphPanel.Height;
			bmInfo.bmiHeader.biClrUsed = 0;
			bmInfo.bmiHeader.biClrImportant = 0;
			bmInfo.bmiColors = 0;
			int iBits;
			m_hGraphBackBitmap = CreateDIBSection(IntPtr.Zero, ref bmInfo, 0, out iBits, IntPtr.Zero, 0);
		}


///<summary>
/// U nove velikosti je treba realokovat floaters BITMAPu
///</summary>
		private unsafe void FloatersPanel_SizeChanged(object sender, System.EventArgs e)
		{
			// Same as for the graph panel, with the DIB width and height taken from FloatersPanel.
			DeleteObject(m_hFloatersBackBitmap);

			BITMAPINFO bmInfo = new BITMAPINFO();
			bmInfo.bmiHeader.biSize = 40; // sizeof(BITMAPINFOHEADER)
			bmInfo.bmiHeader.biWidth = FloatersPanel.Width;
			bmInfo.bmiHeader.biHeight = FloatersPanel.Height;
			bmInfo.bmiHeader.biPlanes = 1;
			bmInfo.bmiHeader.biBitCount = 24; // BI_RGB
			bmInfo.bmiHeader.biCompression = 0; // BI_RGB
			bmInfo.bmiHeader.biSizeImage = GraphPanel.Width * GraphPanel.Height * 3;
			bmInfo.bmiHeader.biXPelsPerMeter = GraphPanel.Width;
			bmInfo.bmiHeader.biYPelsPerMeter = GraphPanel.Height;
			bmInfo.bmiHeader.biClrUsed = 0;
			bmInfo.bmiHeader.biClrImportant = 0;
			bmInfo.bmiColors = 0;
			int iBits;
			m_hFloatersBackBitmap = CreateDIBSection(IntPtr.Zero, ref bmInfo, 0, out iBits, IntPtr.Zero, 0);
		}

///<summary>
/// Zmenila se stupnice floatersu
///</summary>
		private void FloatersMaxComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FloatersPanel_Paint(null, null);
		}

///<summary>
/// Zmena velikosti celeho controlu
///</summary>
		private void CurvesControl_SizeChanged(object sender, System.EventArgs e)
		{
			Redraw();
		}


///<summary>
/// Prida bod do aktualni krivky
///</summary>
		private void AddPointMenuItem_Click(object sender, System.EventArgs e)
		{
			// m_MousePosPercents holds the position from the last move before the right-click. The
			// first CheckPoints orders the existing rows; the new row is appended at the end and
			// the second pass moves it into order. Example: rows (20,20),(60,60) plus (40,50) end
			// with a pair out of order in both coordinates, which swaps to give
			// (20,20),(40,50),(60,60).
			CURVE_DESCRIPTOR cd = (CURVE_DESCRIPTOR)m_Curves[m_iCurrentCurve];
			CheckPoints(cd.m_ds_points);
			cd.m_ds_points.Tables[0].Rows.Add(new object[] {m_MousePosPercents.x, m_MousePosPercents.y});
			CheckPoints(cd.m_ds_points);
			cd.m_bChanged = true;
			Redraw();
			OnCurveChanged(m_iCurrentCurve);
		}

///<summary>
/// Odebere bod z aktualni krivky
///</summary>
		private void RemovePointMenuItem_Click(object sender, System.EventArgs e)
		{
			CURVE_DESCRIPTOR cd = (CURVE_DESCRIPTOR)m_Curves[m_iCurrentCurve];
			// The remove menu is shown only while a point is caught, so m_iCatchedPoint indexes a
			// row here.
			cd.m_ds_points.Tables[0].Rows.Remove(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]);
			m_iCatchedPoint = -1;
			cd.m_bChanged = true;
			Redraw();
			OnCurveChanged(m_iCurrentCurve);
		}


///<summary>
/// Resize celeho ovladace
///</summary>
		private void CurvesControl_Resize(object sender, System.EventArgs e)
		{
			// The graph takes four sevenths of the space from its top to the floaters panel's
			// bottom, and the controls below it are restacked. Example: top 20 and bottom 370 give
			// a 350-pixel span and a 200-pixel graph.
			GraphPanel.Height = (4 * (FloatersPanel.Bottom - GraphPanel.Top)) / 7;
			ZeroZeroLabel.Top = GraphPanel.Bottom + 5;
			TimeLabel.Top = ZeroZeroLabel.Top;
			FloatersMaximumLabel.Top = TimeLabel.Bottom + 8;
			FloatersMaxComboBox.Top = TimeLabel.Bottom + 6;
			TimeIntervalCountLabel.Top = FloatersMaximumLabel.Top;
			SectionCountNUD.Top = FloatersMaxComboBox.Top;
			FloatersPanel.Top = SectionCountNUD.Bottom + 5;
			// The floaters panel fills the rest of the height, leaving a 5-pixel margin.
			FloatersPanel.Height = Height - FloatersPanel.Top - 5;
		}


///<summary>
/// Nastala zmena pozice kurzoru na floaters panelu
///</summary>
		private void FloatersPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_FloatersMousePos.X = e.X;
			m_FloatersMousePos.Y = e.Y;
			// Repainting updates the amount shown next to a hovered bar.
			FloatersPanel_Paint(null, null);
		}

		/// <summary>
		/// position point at defined date/time
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemPointPosition_Click(object sender, System.EventArgs e)
		{
			decimal iPrevDate = 0;
			decimal iNextDate = 0;
			bool bPointChanged = false;

			// get selected curve
			CURVE_DESCRIPTOR cd = (CURVE_DESCRIPTOR)m_Curves[m_iCurrentCurve];
			// Ciselnik mode edits plain percents; the other mode edits a date and an amount
			// derived from the commencement, completion and price.
			if (bCiselnik)
			{
				//CISELNIK
				decimal iPrevC = 0;
				// Neighbouring rows bound the dialog. Their x values give the range for the new x
				// and their y values, kept in iPrevDate and iNextDate, give the range for y; the
				// first and last rows fall back to 0 and 100.
				decimal iNextC = 100;
				decimal iPointDateC = Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["x"]);
				iNextDate = 100;
				decimal iPointPrice = Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["y"]);

				if (m_iCatchedPoint > 0)
				{
					iPrevDate = Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint - 1]["y"]);
					iPrevC = Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint - 1]["x"]);
				}
				if (m_iCatchedPoint < (cd.m_ds_points.Tables[0].Rows.Count - 1))
				{
					iNextDate = Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint + 1]["y"]);
					iNextC = Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint + 1]["x"]);
				}

				//get new position
				frmPointPosition frm = new frmPointPosition();
				frm.InitCiselnik(iPrevC, iNextC, iPrevDate, iNextDate);
				if (frm.ShowDialog(iPointDateC, iPointPrice) == DialogResult.OK)
				{
					cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["y"] = frm.NewPrice;
					cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["x"] = frm.NewDateC;
					bPointChanged = true;
				}
			}
			else
			{ 
				//ACTION
				TimeSpan tsInterval = m_Completed - m_Commencement;
				DateTime dtPrev = m_Commencement;
				DateTime dtNext = m_Completed;

				// get position in date and price format
				DateTime dtPointDate = m_Commencement.AddDays((Convert.ToDouble(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["x"])/100) * tsInterval.TotalDays);
				iNextDate = m_Price;
				decimal iPointPrice = m_Price * Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["y"]) / 100;

				if (m_iCatchedPoint > 0)
				{
					iPrevDate =  m_Price * Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint-1]["y"]) / 100;
					dtPrev = m_Commencement.AddDays((Convert.ToDouble(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint-1]["x"])/100) * tsInterval.TotalDays);
				}
				if (m_iCatchedPoint < (cd.m_ds_points.Tables[0].Rows.Count-1))
				{
					iNextDate =  m_Price * Convert.ToDecimal(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint+1]["y"]) / 100;
					dtNext = m_Commencement.AddDays((Convert.ToDouble(cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint+1]["x"])/100) * tsInterval.TotalDays);
				}

				//get new position
				frmPointPosition frm = new frmPointPosition();
				frm.Init(dtPrev, dtNext, iPrevDate, iNextDate);
				if (frm.ShowDialog(dtPointDate, iPointPrice) == DialogResult.OK)
				{
					decimal iNewPrice = frm.NewPrice;
					TimeSpan tsNewDate = frm.NewDate - m_Commencement;
					// Dialog values are converted back to percent. Example: a 200-day interval
					// with a date 50 days in, and price 4000 with amount 1000, give x 25 and y 25.
					// With a zero price, y is left as it was.
					if (m_Price != 0)
						cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["y"] = iNewPrice / m_Price * 100;
					cd.m_ds_points.Tables[0].Rows[m_iCatchedPoint]["x"] = (tsNewDate.TotalDays / tsInterval.TotalDays) * 100;
					bPointChanged = true;
				}
			}
			// Redraw and CurveChanged follow only when the dialog was confirmed.
			if (bPointChanged)
			{
				cd.m_bChanged = true;
				Redraw();
				OnCurveChanged(m_iCurrentCurve);
			}
		}

		/// <summary>
		/// Add point at defined place
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemAddPointWithPositionSpecification_Click(object sender, System.EventArgs e)
		{
			decimal iPrice;
			bool bPointAdded = false;

			CURVE_DESCRIPTOR cd = (CURVE_DESCRIPTOR)m_Curves[m_iCurrentCurve];

			if (bCiselnik)
			{
				// Defaults come from the last mouse position, and the dialog allows the full 0–100
				// range on both axes.
				decimal iDateC = Convert.ToDecimal(m_MousePosPercents.x);
				iPrice = Convert.ToDecimal(m_MousePosPercents.y);

				frmPointPosition frm = new frmPointPosition();
				frm.InitCiselnik(0, 100, 0, 100);
				if (frm.ShowDialog(iDateC, iPrice) == DialogResult.OK)
				{
					cd.m_ds_points.Tables[0].Rows.Add(new object[] {frm.NewDateC, frm.NewPrice});
					bPointAdded = true;
				}
			}
			else
			{
				TimeSpan tsInterval = m_Completed - m_Commencement;
				DateTime dtPointPosition = m_Commencement.AddDays((m_MousePosPercents.x / 100) * tsInterval.TotalDays);
				iPrice = m_Price * Convert.ToDecimal(m_MousePosPercents.y) / 100;

				frmPointPosition frm = new frmPointPosition();
				frm.Init(m_Commencement, m_Completed, 0, m_Price);
				if (frm.ShowDialog(dtPointPosition, iPrice) == DialogResult.OK)
				{
					decimal iPointPrice = frm.NewPrice;
					TimeSpan tsNewDate = frm.NewDate - m_Commencement;

					// The row stores x as a percent of the interval and the amount as a percent of
					// m_Price; with a zero price the cursor's y percent is used instead.
					cd.m_ds_points.Tables[0].Rows.Add(
						new object[] {(tsNewDate.TotalDays/tsInterval.TotalDays) * 100, m_Price == 0 ? Convert.ToDecimal(m_MousePosPercents.y) : iPointPrice/m_Price*100});
					bPointAdded = true;
				}
			}
			if (bPointAdded)
			{
				// The new row is appended last, so CheckPoints moves it into order before the
				// redraw and the event.
				CheckPoints(cd.m_ds_points);
				cd.m_bChanged = true;
				Redraw();
				OnCurveChanged(m_iCurrentCurve);
			}
		}

		#endregion
	}
}
