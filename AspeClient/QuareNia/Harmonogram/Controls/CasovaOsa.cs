/*
 * Draws a scrollable time-axis header of one to three rows, each labelled in its own calendar
 * unit. It also turns mouse presses and moves over the area below the header into move and
 * edge-resize gestures on items whose data belongs to the event subscribers. The bottom row's unit
 * is the base unit. It sets the pixels per unit, the scroll steps and the date-to-pixel mapping
 * shared by painting, VypocetSouradnic and the scrollbar, whose Value counts base units from
 * ZacatekKresleni. Items are not stored here: MouseHit, BefforeDragging and BefforeResize handlers
 * supply the item's dates and limits, _dragStruct tracks them while the button is held, and
 * AfterDragging or AfterResize report the result. Subscribers can paint under or over the header
 * through BeforePaintRaster and AfterPaintRaster.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Drawing2D;
using C1.Win.C1FlexGrid;

using QuareNia.Harmonogram.Definice;
using QuareNia.Harmonogram.Helper;
using QuareNia.Tools;

namespace QuareNia.Harmonogram.Controls
{
	/// <summary>
	/// Summary description for CasovaOsa.
	/// </summary>
	public sealed class CasovaOsa : UserControl
	{
		public CasovaOsa()
		{
			EnableDoubleBuffering();
            SetStyle(ControlStyles.ResizeRedraw, true);
			// The row configurations must exist before InitializeComponent and the Trvani
			// assignment, because setting Trvani rebuilds the scrollbar, and that reads the bottom
			// row's unit. The count is set while it is still 0, so the setter stores it without
			// reshaping rows that are still null.
			PocetRadkuHlavicky = 3;
			_radky[0] = new KonfiguraceRadku();
			_radky[0].JednotkaRadku = CasovaJednotka.Rok;
			_radky[1] = new KonfiguraceRadku();
			_radky[1].JednotkaRadku = CasovaJednotka.Mesic;
			_radky[2] = new KonfiguraceRadku();
			_radky[2].JednotkaRadku = CasovaJednotka.Den;

			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();

			// Default span of 730 days. It is assigned after InitializeComponent because the
			// setter configures hScrollBar, and because it differs from the zero default the
			// scrollbar range is built here.
			this.Trvani = new TimeSpan(730, 0, 0, 0, 0);
			//default
			hScrollBar.ValueChanged += new EventHandler(hScrollBar_ValueChanged);
			// A unit change on any row only invalidates, so the header repaints later; the
			// scrollbar range is not rebuilt by this handler.
			KonfiguraceDolnihoRadku.CasovaJednotkaChanged  += new EventHandler(KonfiguraceRadku_CasovaJednotkaChanged);
			KonfiguraceProstrednihoRadku.CasovaJednotkaChanged  += new EventHandler(KonfiguraceRadku_CasovaJednotkaChanged);
			KonfiguraceVrchnihoRadku.CasovaJednotkaChanged  += new EventHandler(KonfiguraceRadku_CasovaJednotkaChanged);

		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            } // if (disposing)
            base.Dispose(disposing);
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CasovaOsa));
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.SuspendLayout();
            // 
            // hScrollBar
            // 
            resources.ApplyResources(this.hScrollBar, "hScrollBar");
            this.hScrollBar.Name = "hScrollBar";
            // 
            // CasovaOsa
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.hScrollBar);
            this.Name = "CasovaOsa";
            resources.ApplyResources(this, "$this");
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CasovaOsa_Paint);
            this.DoubleClick += new System.EventHandler(this.CasovaOsa_DoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CasovaOsa_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CasovaOsa_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CasovaOsa_MouseUp);
            this.Resize += new System.EventHandler(this.CasovaOsa_Resize);
            this.ResumeLayout(false);
		}
		#endregion

		#region Komponenty
		private HScrollBar hScrollBar;
		/// <summary>
		/// Active-gesture flags, set by MouseDown when no handler cancels and cleared by MouseUp;
		/// while any is set, Paint draws the hatched rectangle and MouseMove updates _dragStruct.
		/// </summary>
		private bool _drag = false;
		private bool _resizeLeft = false;
		private bool _resizeRigt = false;
		/// <summary>
		/// Set by MouseMove from the MouseHit answer when the pointer is on an item edge; MouseDown
		/// reads them to choose a resize over a move.
		/// </summary>
		private bool _canResizeLeft = false;
		private bool _canResizeRigt = false;
		/// <summary>
		/// Working copy of the item's dates, its limits, its row and the mouse anchor, captured at
		/// MouseDown and updated on each MouseMove during a gesture.
		/// </summary>
		private DragStruct _dragStruct;
		#endregion

		#region Komponenty
		#region KonfiguraceRadku

		[Browsable(false)]
		public KonfiguraceRadku KonfiguraceVrchnihoRadku
		{
			// Null unless all three header rows are shown, so callers such as NastavZobrazeni
			// check before use.
			get
			{
				if (this.PocetRadkuHlavicky > 2)
				{
					return _radky[0];
				}
				else
				{
					return null;
				}
			}
			set
			{
				_radky[0] = value;
			}
		}

		[Browsable(false)]
		public KonfiguraceRadku KonfiguraceProstrednihoRadku
		{
			get
			{
				// Null when only one header row is shown.
				if (this.PocetRadkuHlavicky > 1)
				{
					return _radky[1];
				}
				else
				{
					return null;
				}
			}
			set
			{
				_radky[1] = value;
			}
		}

		[Browsable(false)]
		public KonfiguraceRadku	KonfiguraceDolnihoRadku
		{
			get
			{
				// The bottom row is present at any row count, and its unit is the base unit for
				// all pixel and scroll arithmetic.
				return _radky[2];
			}
			set
			{
				_radky[2] = value;
			}
		}

		#endregion

		/// <summary>
		/// Index 0 is the top row and 2 the bottom. With fewer header rows the shown rows are the
		/// last ones, since ZobrazRadekHlavicky reads _radky[3 - count + row].
		/// </summary>
		private KonfiguraceRadku[]	_radky = new KonfiguraceRadku[3];
		#endregion

		#region Vlastnosti
		/// <summary>
		/// Header row count; it is 0 only until the constructor's first assignment.
		/// </summary>
		private byte _radku = 0;
		private TimeSpan _rozsah;

		/// <summary>
		/// Axis origin: a scrollbar Value of 0 maps to this date.
		/// </summary>
		private DateTime	_zahajeniKresleni = DateTime.Now;
		#endregion

		private System.ComponentModel.Container components = null;

		#region Events
		#region DraggingCancelEventHandler
		public delegate void DraggingCancelEventHandler(object sender, DraggingCancelEventArgs e);
		#endregion

		#region DraggingEventHandler
		public delegate void DraggingEventHandler(object sender, DraggingEventArgs e);
		#endregion

		#region MouseHitEventHandler
		public delegate void MouseHitEventHandler(object sender, MouseMoveEventArgs e);
		#endregion
		#endregion

		#region Properties
		[Browsable(false)]
		public byte PocetRadkuHlavicky
		{
			get
			{
				return _radku;
			}
			set
			{
				// The first assignment, made while the count is still 0, is stored without a range
				// check. Later changes must be 1 to 3, or ArgumentOutOfRangeException is thrown.
				if (_radku == 0)
				{
					_radku = value;
				}
					// dochazi ke zmene poctu radku
				else if (value != _radku)
				{
					if (value < 4 && value > 0)
					{
						_radku = value;
						// prenastaveni casovych jednotek na radcich
						for (int i =0; i< PocetRadkuHlavicky - 1; i++)
						{
							// Keeps each row's unit from being numerically below the unit of the
							// row under it, relying on the enum's order. When it is, the lower row
							// becomes one unit below the upper one, or the same unit if the upper
							// one is Minuta. The loop walks _radky from index 0 for count - 1
							// pairs.
							if (_radky[i].JednotkaRadku < _radky[i + 1].JednotkaRadku)
							{
								if (_radky[i].JednotkaRadku > CasovaJednotka.Minuta)
								{
									_radky[i + 1].JednotkaRadku	= (CasovaJednotka)(_radky[i].JednotkaRadku - 1);
								}
								else
								{
									_radky[i + 1].JednotkaRadku =  _radky[i].JednotkaRadku;
								}
							}
						}
						this.Refresh();
					}
					else
					{
						throw new ArgumentOutOfRangeException("PocetRadku", value, Resource.VratString("hgm", "strPocetRadku"));
					}
				}

				// Raised on every assignment, including ones that leave the count unchanged.
				OnPocetRadkuHlavickyChanged(new EventArgs());
			}
		}
		
		[Browsable(false)]
		public DateTime    ZacatekKresleni
		{
			get
			{
				return _zahajeniKresleni;
			}
			set
			{
				// For units of a day or coarser, the origin is cut to midnight so it sits on a day
				// boundary. Refresh repaints at once, but the scrollbar range is not rebuilt here.
				if (this.ZakladniJednotka == CasovaJednotka.Minuta || this.ZakladniJednotka == CasovaJednotka.Hodina)
				{
					_zahajeniKresleni = value;
				}
				else
				{
					_zahajeniKresleni = new DateTime(value.Year, value.Month, value.Day);
				}
				this.Refresh();
			}
		}
		
		[Browsable(false)]
		public TimeSpan    Trvani
		{
			get
			{
				return _rozsah;
			}
			set
			{
				// Only a real change rebuilds the scrollbar range.
				if (_rozsah != value)
				{
					_rozsah = value;
					this.SetHorizontalScrollBar();
				}
			}
		}

		#endregion

        #region Metody

		/// <summary>
		/// Makes the scrollbar Value count base units from ZacatekKresleni. Maximum is the last
		/// start that still shows the end of the span, plus LargeChange, because WinForms lets the
		/// user reach only Maximum - LargeChange + 1. Example in days at 16 px with Width 800 and
		/// Trvani 730: 50 units are visible, the last start is day 680, Maximum is 710, and the
		/// user can reach 681.
		/// </summary>
		private void SetHorizontalScrollBar()
		{
			DateTime		pocatek = this.ZacatekKresleni + this.Trvani;
			int small = 1;
			int medium = 1;


			// Step sizes are in base units; Minuta, Hodina and Rok keep 1 for both.
			switch (this.ZakladniJednotka)
			{
				case CasovaJednotka.Den:
				case CasovaJednotka.Tyden:
					small = 5;
					medium = 30;
					break;
				case CasovaJednotka.Mesic:
					small = 14;
					medium = 90;
					break;
				case CasovaJednotka.Ctvrtleti:
					small = 30;
					medium = 180;
					break;
			}

			int max;

			try
			{
				// If the width covers more units than the span, the start clamps to the origin and
				// Maximum becomes just medium.
				int viditelne = (int)(this.Width / this.PixeluNaZakladniJednotku);
				DateTime viditelnyPocatek = pocatek - NasobekZakladniJednotky(viditelne);
				if (viditelnyPocatek < this.ZacatekKresleni)
				{
					viditelnyPocatek = this.ZacatekKresleni;
				}
				
				// In a checked context, a double too large for int throws OverflowException; the
				// catch below turns that into Int32.MaxValue.
				max = checked((int)this.PocetZakladnichJednotek((viditelnyPocatek - this.ZacatekKresleni)));
				max += medium;

			}
			catch (OverflowException)
			{
				max = Int32.MaxValue;
			}

			hScrollBar.Maximum = max;
			hScrollBar.SmallChange = small;
			hScrollBar.LargeChange = medium;
		}

		/// <summary>
		/// Paints one 16 px header row at y = row × 16. Starting at the first visible date, each
		/// step advances the date by CasovyPrirustek and x by one base unit's pixel width, until
		/// the row's unit changes or x passes the right edge. It then draws a separator from the
		/// row's top to the control's bottom and centres the finished period's label between the
		/// previous separator and this one.
		/// </summary>
		private void ZobrazRadekHlavicky(byte radek, Graphics grp)
		{
			// Rows are bottom-aligned in _radky: with 2 header rows, row 0 reads _radky[1] and row
			// 1 reads _radky[2].
			KonfiguraceRadku config = _radky[3 - this.PocetRadkuHlavicky + radek];
			RectangleF rect = new RectangleF(0,0,0,0);
			StringFormat format = new StringFormat();
			int y = radek * 16;
			float left = 0;
			float right = 0;

			DateTime next = this.PrvniViditelny;
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;


			DateTime previous;
			float  krok = PixeluNaZakladniJednotku;
			using (Pen penSvetla = new Pen(Constants.BARVA_LINKY_SVETLA, 1))
			using (Pen penTmava = new Pen(Constants.BARVA_LINKY_TMAVA, 1))
			using (Pen penSvatek = new Pen(Constants.BARVA_LINKY_SVATEK, 1))
			using (Font malyFont = new Font("Arial", 7F))
			using (Font velkyFont = new Font("Arial", 10F))
			using (SolidBrush brush = new SolidBrush(Color.Black))
			{
				Font font;
				// The row in the base unit has the narrowest cells, so it gets the 7 pt font;
				// coarser rows get 10 pt.
				if (this.ZakladniJednotka == config.JednotkaRadku)
				{
					font = malyFont;
				}
				else
				{
					font = velkyFont;
				}

				// One builder is reused for every label and emptied after each draw.
				StringBuilder text = new StringBuilder();
				// Each boundary test also fires once left exceeds Width, so the last cell is cut
				// at the first step past the edge and the outer loop ends.
				while (left <= this.Width)
				{
					Pen pen = penSvetla;
					previous = next;
					bool hranice = false;

					do
					{
						left = left + krok;
						next = next + CasovyPrirustek; 

						switch (config.JednotkaRadku)
						{
							case CasovaJednotka.Minuta:
								if (previous.Minute != next.Minute || left > this.Width) 
								{
									hranice = true;
								}
								break;
							case CasovaJednotka.Hodina:
								if (previous.Hour != next.Hour   || left > this.Width) 
								{
									hranice = true;
								}
								break;
							case CasovaJednotka.Den:
								// Separators after a Friday, Saturday or Sunday use the holiday
								// pen; the test looks at previous, the day just finished.
								if (previous.Day != next.Day || left > this.Width )
								{
									hranice = true;
									// vikend se vykresli barvou svatku
									if (previous.DayOfWeek == DayOfWeek.Sunday || previous.DayOfWeek == DayOfWeek.Saturday || previous.DayOfWeek == DayOfWeek.Friday)
									{
										pen = penSvatek;
									}
								}
								break;
							case CasovaJednotka.Tyden:
								// && binds before ||, so this fires on a day change into a Monday,
								// or at the right edge.
								if (previous.Day != next.Day && next.DayOfWeek == DayOfWeek.Monday || left > this.Width)
								{
									hranice = true;
								}
								break;
							case CasovaJednotka.Mesic:
								if (previous.Month != next.Month || left > this.Width)
								{
									hranice = true;
								}
								break;
							case CasovaJednotka.Ctvrtleti:
								if (DateTimeFunction.Ctvrtleti(previous) != DateTimeFunction.Ctvrtleti(next) || left > this.Width )
								{
									hranice = true;
								}
								break;
							case CasovaJednotka.Rok:
								if (previous.Year != next.Year || left > this.Width )
								{
									hranice = true;
								}
								break;
						}
					}
					while (!hranice);

					// IsVisible tests against the clip region, so a partial invalidation, such as
					// a drag strip, redraws only the lines and labels inside it.
					if (grp.IsVisible((float)left, (float)y, (float)left, (float)this.Height))
					{
						grp.DrawLine(pen, (float)left, (float)y, (float)left, (float)this.Height);
					}

					rect.X = right;

					rect.Width = left - right;
					rect.Y = (float)y;
					rect.Height = 16;

					if (grp.IsVisible(rect))
					{
						// The label names the period that just ended, taken from previous, the
						// date at the start of the cell.
						config.Formatter.TimeToString(text, previous);
						grp.DrawString(text.ToString(), font, brush, rect, format);
						text.Remove(0, text.Length);
					}

					right = left;
				}
			}
		}

		/// <summary>
		/// Fills the header band at 16 px per row and draws a separator under each row.
		/// </summary>
		private void ZobrazPozadiHlavicky(Graphics grp)
		{
			// pozadi hlavicky
			using (Brush brush = new SolidBrush(Constants.BARVA_POZADI_HLAVICKY))
			{
				grp.FillRectangle(brush, 0, 0, this.Width, 16 * this.PocetRadkuHlavicky);
			}

			// oddelovaci cara
			using(Pen pen = new Pen(Constants.BARVA_LINKY_SVETLA))
			{
				for (int h = 1; h <= this.PocetRadkuHlavicky; h++)
				{
					grp.DrawLine(pen, 0, h * 16, this.Width, h * 16);
				}
			}
		}

        /// <summary>
        /// Hatches the gesture's current extent. The Color.Empty background has zero alpha, so what
        /// Paint drew earlier shows between the hatch lines.
        /// </summary>
        private void DrawDragRectangle(Graphics grp)
        {
			using (HatchBrush gb = new HatchBrush(HatchStyle.DarkUpwardDiagonal, Color.DarkBlue, Color.Empty))
            {
				RectangleF cLocation = this.VypocetSouradnic(_dragStruct.mouseStartLine, _dragStruct.begin, _dragStruct.end);
                grp.FillRectangle(gb, cLocation);
            }
        }

		#region Zjisteni hodnot

		#region Pixel na zakladni jednotku
		private float PixeluNaZakladniJednotku
		{
			get
			{
				// Minuta falls to the default of 16 px, the same as Den.
				switch (this.ZakladniJednotka)
				{
					case CasovaJednotka.Hodina:
						return 12.8F; 
					case CasovaJednotka.Den:
						return 16; 
					case CasovaJednotka.Tyden:
						return 6.4F; 
					case CasovaJednotka.Mesic:
						return 3.2F; 
					case CasovaJednotka.Ctvrtleti:
						return 1.6F; 
					case CasovaJednotka.Rok:
						return 0.8F;
					default:
						return 16;
				}
			}
		}
		#endregion
		#region Zakladni jednotka
		private CasovaJednotka ZakladniJednotka
		{
			get
			{
				return KonfiguraceDolnihoRadku.JednotkaRadku;
			}
		}
		#endregion

		#region PrvniVditelny
		/// <summary>
		/// datum v nejlevejsim bode okna
		/// </summary>
		private DateTime PrvniViditelny
		{
			get
			{
				// Date at x = 0: the origin plus Value base units, so Value 10 with a day base
				// unit means ZacatekKresleni + 10 days.
				return this.ZacatekKresleni + NasobekZakladniJednotky(hScrollBar.Value);
			}
			set
			{
				// Clamps the date into the span, converts it to whole base units (truncating),
				// then clamps again to the scrollbar range. Setting Value raises ValueChanged,
				// which repaints.
				DateTime noveHodnota;

				if (value > this.ZacatekKresleni + this.Trvani)
				{
					noveHodnota = this.ZacatekKresleni + this.Trvani;
				}
				else if (value < this.ZacatekKresleni)
				{
					noveHodnota = this.ZacatekKresleni;
				}
				else
				{
					noveHodnota = value;
				}

				int hodnota = (int)this.PocetZakladnichJednotek(noveHodnota - this.ZacatekKresleni);

				if (hodnota > hScrollBar.Maximum)
				{
					hodnota = hScrollBar.Maximum;
				}
				else if (hodnota < hScrollBar.Minimum)
				{
					hodnota = hScrollBar.Minimum;
				}
				hScrollBar.Value = hodnota;
			}
		}
		#endregion

		#region Zadane trvani v zakladni jednotce
		/// <summary>
		/// vrati casovy interval ve time spanu pro zadany pocet zakladnich jednotek
		/// </summary>
		private TimeSpan NasobekZakladniJednotky(int nasobek)
		{
			// Every unit of a day or coarser converts as days, matching CasovyPrirustek and
			// PocetZakladnichJednotek, so a week or month axis still counts and scrolls in days.
			switch (this.ZakladniJednotka)
			{
				case CasovaJednotka.Minuta:
					return new TimeSpan(0,0,nasobek,0,0);
				case CasovaJednotka.Hodina:
					return new TimeSpan(0, nasobek, 0, 0, 0);
				case CasovaJednotka.Den:
				case CasovaJednotka.Tyden:
				case CasovaJednotka.Mesic:
				case CasovaJednotka.Ctvrtleti:
				case CasovaJednotka.Rok:
					return new TimeSpan(nasobek, 0, 0, 0, 0);
				default:
					return new TimeSpan(nasobek, 0, 0, 0, 0);
			}
		}
		#endregion

		#region casovyPrirustek
		/// <summary>
		/// vrati casovy prirustek pro vypocet vyplne obdelniku
		/// </summary>
		private TimeSpan CasovyPrirustek
		{
			get
			{
				switch (this.ZakladniJednotka)
				{
					case CasovaJednotka.Minuta:
						return Constants.PRIRUSTEK_MINUTA;
					case CasovaJednotka.Hodina:
						return Constants.PRIRUSTEK_HODINA;
					case CasovaJednotka.Den:
					case CasovaJednotka.Tyden:
					case CasovaJednotka.Mesic:
					case CasovaJednotka.Ctvrtleti:
					case CasovaJednotka.Rok:
						return Constants.PRIRUSTEK_DEN;
					default:
						return Constants.PRIRUSTEK_DEN;
				}
			}
		}
		#endregion

		#region Pocet zakladnich jednotek v zadanem intervalu
		/// <summary>
		/// Inverse of NasobekZakladniJednotky; callers that cast the result to int truncate any
		/// fraction.
		/// </summary>
		private double PocetZakladnichJednotek(TimeSpan trvani)
		{
			switch (this.ZakladniJednotka)
			{
				case CasovaJednotka.Minuta:
					return trvani.TotalMinutes;
				case CasovaJednotka.Hodina:
					return trvani.TotalHours;
				case CasovaJednotka.Den:
				case CasovaJednotka.Tyden:
				case CasovaJednotka.Mesic:
				case CasovaJednotka.Ctvrtleti:
				case CasovaJednotka.Rok:
					return trvani.TotalDays;
				default:
					return trvani.TotalDays;
			}
		}
		#endregion
		#endregion

        private void EnableDoubleBuffering()
        {
            // Set the value of the double-buffering style bits to true.
            this.SetStyle(ControlStyles.UserPaint |
               ControlStyles.AllPaintingInWmPaint |
               ControlStyles.DoubleBuffer, true);

            this.UpdateStyles();
        }
        #region OnEvents

        #region OnDragging
        /// <summary>
        /// Calls each handler in turn and stops at the first one that sets Cancel, so later
        /// subscribers are not asked once the gesture is refused.
        /// </summary>
        private void OnDragging(DraggingCancelEventArgs e)
        {
            if (onDragging != null)
            {
                foreach(Delegate d in onDragging.GetInvocationList())
                {
					DraggingCancelEventHandler handler = d as DraggingCancelEventHandler;
                    if (handler != null)
                    {
                        handler(this, e);
                        // pokud bylo zruseno prerusi dalsi zpracovani
                        if (e.Cancel)
                        {
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region OnDragged
        private void OnDragged(DraggingEventArgs e)
        {
            if (onDragged != null)
            {
                onDragged(this, e);
            }
        }
        #endregion

        #region OnResizing
        /// <summary>
        /// Same rule as OnDragging, where Cancel stops the chain, applied to edge resizing.
        /// </summary>
        private void OnResizing(DraggingCancelEventArgs e)
        {
            if (onResizing != null)
            {
                foreach(Delegate d in onResizing.GetInvocationList())
                {
					DraggingCancelEventHandler handler = d as DraggingCancelEventHandler;
                    if (handler != null)
                    {
                        handler(this, e);
                        // pokud bylo zruseno prerusi dalsi zpracovani
                        if (e.Cancel)
                        {
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region OnResized
        private void OnResized(DraggingEventArgs e)
        {
            if (onResized != null)
            {
                onResized(this, e);
            }
        }
        #endregion

        #region OnMouseHit
        /// <summary>
        /// Subscribers fill e.MouseHit to say whether the pointer is on an item's left or right
        /// edge.
        /// </summary>
        private void OnMouseHit(MouseMoveEventArgs e)
        {
            if (onMouseHit != null)
            {
                onMouseHit(this, e);
            }
        }
        #endregion
 
		#region OnPocetRadkuHlavickyChanged
		/// <summary>
		/// Occurs when changeing number of rows in header.
		/// </summary>
		private void OnPocetRadkuHlavickyChanged(EventArgs e)
		{
			if (this.onPocetRadkuHlavickyChanged != null)
			{
				this.onPocetRadkuHlavickyChanged(this, e);
			}
		}
		#endregion

		#region OnBeforePaintRaster
		private void OnBeforePaintRaster(PaintEventArgs e)
		{
			if (this.onBeforePaintRaster != null)
			{
				this.onBeforePaintRaster(this, e);
			}
		}
		#endregion

		#region OnAfterPaintRaster
		private void OnAfterPaintRaster(PaintEventArgs e)
		{
			if (this.onAfterPaintRaster != null)
			{
				this.onAfterPaintRaster(this, e);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Backing delegates for the event accessors below; the On methods invoke them.
		/// </summary>
		private EventHandler onPocetRadkuHlavickyChanged;
		private PaintEventHandler onBeforePaintRaster;
		private PaintEventHandler onAfterPaintRaster;
		private DraggingCancelEventHandler onDragging;
		private DraggingEventHandler onDragged;
		private DraggingCancelEventHandler onResizing;
		private DraggingEventHandler onResized;
		private MouseHitEventHandler onMouseHit;

		#region Events
		#region PocetRadkuHlavickyChanged
		/// <summary>
		/// Event occurs when PocetRadkuHlavickyChanged changed.
		/// </summary>
		/// <seealso cref="OnPocetRadkuHlavickyChanged"/>
		public event EventHandler PocetRadkuHlavickyChanged
		{
			add
			{
				this.onPocetRadkuHlavickyChanged += value;
			}
			remove
			{
				this.onPocetRadkuHlavickyChanged -= value;
			}
		}
		#endregion
		#region BeforePaintRaster
		/// <summary>
		/// Occurs before paint raster in CasovaOsa.Paint event.
		/// </summary>
		public event PaintEventHandler BeforePaintRaster
		{
			add
			{
				this.onBeforePaintRaster += value;
			}
			remove
			{
				this.onBeforePaintRaster -= value;
			}
		}
		#endregion
		#region AfterPaintRaster
		/// <summary>
		/// Occurs after paint raster in CasovaOsa.Paint event.
		/// </summary>
		public event PaintEventHandler AfterPaintRaster
		{
			add
			{
				this.onAfterPaintRaster += value;
			}
			remove
			{
				this.onAfterPaintRaster -= value;
			}
		}
		#endregion
		#region BefforeDragging
		/// <summary>
		/// Occurs when mouse is down, but befor Drag To event.
		/// </summary>
		public event DraggingCancelEventHandler BefforeDragging
		{
			add
			{
				this.onDragging += value;
			}
			remove
			{
				this.onDragging -= value;
			}
		}
		#endregion

		#region BefforeResize
		/// <summary>
		/// Occurs when mouse is down and bordr is hit befor Drag To event.
		/// </summary>
		public event DraggingCancelEventHandler BefforeResize
		{
			add
			{
				this.onResizing += value;
			}
			remove
			{
				this.onResizing -= value;
			}
		}
		#endregion
		#region AfterDragging
		/// <summary>
		/// Occurs when mouse is up and ready for drag
		/// </summary>
		public event DraggingEventHandler AfterDragging
		{
			add
			{
				this.onDragged += value;
			}
			remove
			{
				this.onDragged -= value;
			}
		}
		#endregion
		#region AfterResize
		/// <summary>
		/// Occurs when mouse is up and ready for drag resized
		/// </summary>
		public event DraggingEventHandler AfterResize
		{
			add
			{
				this.onResized += value;
			}
			remove
			{
				this.onResized -= value;
			}
		}

		#endregion
		#region MouseHit
		/// <summary>
		/// Occurs after mouse move event
		/// </summary>
		public event MouseHitEventHandler MouseHit
		{
			add
			{
				this.onMouseHit += value;
			}
			remove
			{
				this.onMouseHit -= value;
			}
		}

		#endregion
		#endregion

		#region public metody
		#region VypocetSouradnic
		/// <summary>
		/// Najde souradnice pro radek a datum
		/// </summary>
		public RectangleF VypocetSouradnic(int radek, DateTime zahajeni, DateTime dokonceni)
		{
			// Maps an item row and date range to its bar. x is the start's offset from the first
			// visible date, in base units times pixels. The right edge is the end's offset plus
			// one CasovyPrirustek, so the end date's own step is included. The bar sits 2 px
			// inside its 16 px row and is 12 px tall. Example in days at 16 px, with first visible
			// day 0, start day 2 and end day 4: x = 32, and the right edge is 64 plus the
			// increment's width.
			double x, y, width, height;
			x = this.PocetZakladnichJednotek(zahajeni - this.PrvniViditelny) * this.PixeluNaZakladniJednotku;
			width = (this.PocetZakladnichJednotek(dokonceni - this.PrvniViditelny) * this.PixeluNaZakladniJednotku + this.PocetZakladnichJednotek(this.CasovyPrirustek) * this.PixeluNaZakladniJednotku);
			y = this.PocetRadkuHlavicky * 16 + radek * 16  + 2;
			height = y + 16 - 4;
			
			return new RectangleF((float)x, (float)y, (float)(width - x), (float)(height - y));
		}

		/// <summary>
		/// Prevede souradnice na radek a datum pro umisteni
		/// </summary>
		public void VypocetSouradnic(double sx, double sy, out DateTime datum, out int radek)
		{
			// Integer division truncates toward zero, so points up to 15 px above the first body
			// row also give row 0. The date is truncated to whole base units.
			radek = ((int)(sy - this.PocetRadkuHlavicky * 16) / 16);
			datum = this.PrvniViditelny + NasobekZakladniJednotky((int)(sx / this.PixeluNaZakladniJednotku));
		}

		#endregion
		#region PrevedSouradniciNaDatum
		public DateTime PrevedSouradniciNaDatum(int sx)
		{
			// Uses the same truncating mapping as the two-coordinate VypocetSouradnic, for x only.
			return this.PrvniViditelny + NasobekZakladniJednotky((int)(sx / this.PixeluNaZakladniJednotku));
		}
		#endregion

		#region NastavZobrazeni
		public void NastavZobrazeni(CasovaJednotka zobrazeni)
		{
			// Saved before the units change, because the scrollbar Value means a different date
			// once the base unit changes; it is restored after the range is rebuilt.
			DateTime	prvni = this.PrvniViditelny;

			// Only Den, Tyden, Mesic and Ctvrtleti change the rows; other values only rebuild the
			// scrollbar and restore the position.
			switch (zobrazeni)
			{
				case CasovaJednotka.Den:
					this.PocetRadkuHlavicky = 3;
					if (this.KonfiguraceVrchnihoRadku != null) 
					{
						this.KonfiguraceVrchnihoRadku.JednotkaRadku = CasovaJednotka.Rok;
						this.KonfiguraceVrchnihoRadku.Format = FormatCasu.ShortFormat;
					}
					if (this.KonfiguraceProstrednihoRadku != null) 
					{
						this.KonfiguraceProstrednihoRadku.JednotkaRadku = CasovaJednotka.Mesic;
						this.KonfiguraceProstrednihoRadku.Format = FormatCasu.LongFormat;
					}
					if (this.KonfiguraceDolnihoRadku != null) 
					{
						this.KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Den;
						this.KonfiguraceDolnihoRadku.Format = FormatCasu.ShortFormat;
					}
					break;
				case CasovaJednotka.Tyden:
					this.PocetRadkuHlavicky = 3;
					if (this.KonfiguraceVrchnihoRadku != null) 
					{
						this.KonfiguraceVrchnihoRadku.JednotkaRadku = CasovaJednotka.Rok;
						this.KonfiguraceVrchnihoRadku.Format = FormatCasu.ShortFormat;
					}
					if (this.KonfiguraceProstrednihoRadku != null) 
					{
						this.KonfiguraceProstrednihoRadku.JednotkaRadku = CasovaJednotka.Mesic;
						this.KonfiguraceProstrednihoRadku.Format = FormatCasu.LongFormat;
					}
					if (this.KonfiguraceDolnihoRadku != null) 
					{
						this.KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Tyden;
						this.KonfiguraceDolnihoRadku.Format = FormatCasu.ShortFormat;
					}
					break;
				case CasovaJednotka.Mesic:
					this.PocetRadkuHlavicky = 3;
					if (this.KonfiguraceVrchnihoRadku != null) 
					{
						this.KonfiguraceVrchnihoRadku.JednotkaRadku = CasovaJednotka.Rok;
						this.KonfiguraceVrchnihoRadku.Format = FormatCasu.ShortFormat;
					}
					if (this.KonfiguraceProstrednihoRadku != null) 
					{
						this.KonfiguraceProstrednihoRadku.JednotkaRadku = CasovaJednotka.Ctvrtleti;
						this.KonfiguraceProstrednihoRadku.Format = FormatCasu.LongFormat;
					}
					if (this.KonfiguraceDolnihoRadku != null) 
					{
						this.KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Mesic;
						this.KonfiguraceDolnihoRadku.Format = FormatCasu.LongFormat;
					}
					break;
				case CasovaJednotka.Ctvrtleti:
					// With two rows, KonfiguraceVrchnihoRadku returns null, so only the middle and
					// bottom rows are set.
					this.PocetRadkuHlavicky = 2;
					if (this.KonfiguraceProstrednihoRadku != null) 
					{
						this.KonfiguraceProstrednihoRadku.JednotkaRadku = CasovaJednotka.Rok;
						this.KonfiguraceProstrednihoRadku.Format = FormatCasu.ShortFormat;
					}
					if (this.KonfiguraceDolnihoRadku != null) 
					{
						this.KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Ctvrtleti;
						this.KonfiguraceDolnihoRadku.Format = FormatCasu.LongFormat;
					}
					break;
			}
			//nastaveni horizontalniho scrollbaru
			this.SetHorizontalScrollBar();
			// Restoring through the setter clamps the saved date into the new range.
			this.PrvniViditelny = prvni;
		}
		#endregion
		#endregion

		#region eventy
		private void CasovaOsa_Paint(object sender, PaintEventArgs e)
		{
			// Order: subscribers paint under the header, then the header background and rows, then
			// subscribers paint over them, and last the gesture rectangle goes on top.
			OnBeforePaintRaster(e);
			this.ZobrazPozadiHlavicky(e.Graphics);

			for (byte i = 0; i < this.PocetRadkuHlavicky; i++)
			{
				this.ZobrazRadekHlavicky(i, e.Graphics);
			}

			OnAfterPaintRaster(e);

			if (_drag || _resizeLeft || _resizeRigt)
			{
				DrawDragRectangle(e.Graphics);
			}
		}

		private void hScrollBar_ValueChanged(object sender, EventArgs e)
		{
			// Refresh repaints synchronously, so the axis follows the thumb while scrolling.
			this.Refresh();
		}

		private void KonfiguraceRadku_CasovaJednotkaChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		private void CasovaOsa_Resize(object sender, EventArgs e)
		{
			// The visible unit count depends on Width, so the scrollbar range is rebuilt.
			this.SetHorizontalScrollBar();
		}

		#region Mouse events
		private void CasovaOsa_MouseDown(object sender, MouseEventArgs e)
		{
			int radek;
			DateTime datum;
			// zjistim na kterem radku je mys
			DraggingCancelEventArgs ee = new DraggingCancelEventArgs();
			// The header and body row 0 give radek of 0 or less, so only rows above 0 can start a
			// gesture.
			this.VypocetSouradnic((double)e.X, (double)e.Y, out datum, out radek);
			ee.MouseStartDate = datum;
			ee.MouseStartLine = radek;

			if (radek > 0)
			{
				switch(e.Button)
				{
					case MouseButtons.Left:
					{
						// The edge flags come from the last MouseMove; if either is set the press
						// starts a resize, otherwise a move.
						if (_canResizeLeft || _canResizeRigt)
						{
							OnResizing(ee);

							// Handlers fill ee.Begin, End, Min and Max with the item under the
							// pointer and its limits; these become the gesture's working copy.
							if (!ee.Cancel)
							{
								//jsme muzu zahajit resize
								_resizeRigt = _canResizeRigt;
								_resizeLeft = _canResizeLeft;

								//ulozim si vrcholy polozky ktera se bude resizeovat
								_dragStruct.begin = ee.Begin;
								_dragStruct.end = ee.End;
								_dragStruct.minBegin = ee.Min;
								_dragStruct.maxEnd = ee.Max;
								// iniciuji vychozi hodnoty
								_dragStruct.mouseStartDateNext = _dragStruct.mouseStartDate = datum;
								_dragStruct.mouseStartLine = radek;
							}
						}
						else
						{
							// vystrelim event ze chci dragovat
							OnDragging(ee);

							if (!ee.Cancel)
							{
								// pokud neni drag cancelled tak muzu dragovat
								_drag = true;
								this.Cursor = Cursors.SizeAll;

								//ulozim si vrcholy polozky ktera se bude presouvat
								_dragStruct.begin = ee.Begin;
								_dragStruct.end = ee.End;
								_dragStruct.minBegin = ee.Min;
								_dragStruct.maxEnd = ee.Max;
								// iniciuji vychozi hodnoty
								_dragStruct.mouseStartDateNext = _dragStruct.mouseStartDate = datum;
								_dragStruct.mouseStartLine = radek;
							}
						}
						break;
					}
				}
			}
		}
		#endregion

		private void CasovaOsa_MouseUp(object sender, MouseEventArgs e)
		{
			switch(e.Button)
			{
				case MouseButtons.Left:
				{
					// The final dates are built on any left release, but an event is raised only
					// when a move or resize was active.
					DraggingEventArgs ee = new DraggingEventArgs();

					ee.Begin = _dragStruct.begin;
					ee.End = _dragStruct.end;
					ee.Line = _dragStruct.mouseStartLine;

					if (_drag)
					{
						//vystrelim event ze jsem uvolnil drag&drop
						OnDragged(ee);
						// s cancelem uz se nepocita protoze je to volano jako
						// khonoverovaci
						_drag = false;
						//zmenim kurzor zpatky
						this.Cursor = Cursors.Default;
						//pokud bylo presunuto refreshnu obraz
						this.Invalidate();
					}
					else if (_resizeLeft || _resizeRigt)
					{
						//vystrelim event ze jsem uvolnil drag&drop
						OnResized(ee);
						// s cancelem uz se nepocita protoze je to volano jako
						// khonoverovaci
						_resizeRigt = _resizeLeft = false;
						//zmenim kurzor zpatky
						_canResizeLeft = _canResizeRigt = false;

						// The edge flags are cleared too, so resizing again needs a fresh edge
						// answer from MouseMove first.
						this.Cursor = Cursors.Default;
						//pokud bylo presunuto refreshnu obraz
						this.Invalidate();
					}
					break;
				}
				case MouseButtons.Right:
					break;
			}
		}

		private void CasovaOsa_MouseMove(object sender, MouseEventArgs e)
		{
			#region init
			// The cursor is reset on each move and set again by whichever branch applies.
			this.Cursor = Cursors.Default;
			//zjistim aktualini radek
			int radek;
			DateTime datum;

			this.VypocetSouradnic((double)e.X, (double)e.Y, out datum, out radek);
			#endregion
			// Shifts the item by the date difference since the previous move, clamped so begin
			// stays at or after minBegin and end at or before maxEnd, which keeps the length
			// fixed. Example: begin day 10, end day 14, maxEnd day 15, mouse moved 3 days: rozdil
			// shrinks to 1, giving days 11 to 15.
			if (_drag)
			{
				#region Uchopena polozka na kraji
				//Ve velkem zmene kurzor
				this.Cursor = Cursors.SizeAll;

				//nastavim si zacatek posunu;
				_dragStruct.mouseStartDate = _dragStruct.mouseStartDateNext;
				
				// spocitam datumovy rozdil
				TimeSpan rozdil = datum - _dragStruct.mouseStartDate;

				// hliadm zda se rozdil nedostane nad min dl
				if (_dragStruct.begin + rozdil < _dragStruct.minBegin)
				{
					rozdil = _dragStruct.minBegin - _dragStruct.begin;
				}

				if (_dragStruct.end + rozdil > _dragStruct.maxEnd)
				{
					rozdil = _dragStruct.maxEnd - _dragStruct.end;
				}

				// o rozdil posunu polozku
				_dragStruct.begin = _dragStruct.begin + rozdil;
				_dragStruct.end = _dragStruct.end + rozdil;
				//nastavim si rozsah dragovani
				_dragStruct.mouseStartDateNext = datum;

				// spocitam invalid rect

				RectangleF rrr = this.VypocetSouradnic(_dragStruct.mouseStartLine, _dragStruct.begin, _dragStruct.end);

				// The whole row width is invalidated; the row does not change during a gesture, so
				// the strip covers both the old and the new bar.
				Rectangle rr = new Rectangle(0, (int)rrr.Y, this.Width, (int)rrr.Height);

				this.Invalidate(rr);
				#endregion
			}
			else if (_resizeLeft)
			{
				#region Uchopena hrana polozky na levem kraji
				//Ve velkem zmene kurzor
				this.Cursor = Cursors.SizeWE;

				// hliadm zda se rozdil nedostane nad min dl
				if (datum < _dragStruct.minBegin)
				{
					// The left edge follows the pointer within [minBegin, end], so a zero-length
					// item is allowed.
					datum = _dragStruct.minBegin;
				}

				if (datum > _dragStruct.end)
				{
					datum = _dragStruct.end;
				}

				// o rozdil posunu polozku
				_dragStruct.begin = datum;

				// spocitam invalid rect
				RectangleF rrr = this.VypocetSouradnic(_dragStruct.mouseStartLine, _dragStruct.begin, _dragStruct.end);

				Rectangle rr = new Rectangle(0, (int)rrr.Y, this.Width, (int)rrr.Height);

				this.Invalidate(rr);
				#endregion
			}
			else if (_resizeRigt)
			{
				#region Uchopena hrana polozky na pravem kraji
				//Ve velkem zmene kurzor
				this.Cursor = Cursors.SizeWE;

				// hliadm zda se rozdil nedostane nad min dl
				if (datum > _dragStruct.maxEnd)
				{
					// The right edge follows the pointer within [begin, maxEnd].
					datum = _dragStruct.maxEnd;
				}

				if (datum < _dragStruct.begin)
				{
					datum = _dragStruct.begin;
				}

				// o rozdil posunu polozku
				_dragStruct.end = datum;

				// spocitam invalid rect
				RectangleF rrr = this.VypocetSouradnic(_dragStruct.mouseStartLine, _dragStruct.begin, _dragStruct.end);

				Rectangle rr = new Rectangle(0, (int)rrr.Y, this.Width, (int)rrr.Height);

				this.Invalidate(rr);
				#endregion
			}
			else if (radek > 0)
			{
				// With no gesture active, subscribers report what the pointer is over; an edge hit
				// shows the resize cursor and arms that edge for the next press.
				MouseMoveEventArgs ee = new MouseMoveEventArgs();
				ee.Datum = datum;
				ee.Line = radek;

				OnMouseHit(ee);

				if (ee.MouseHit == MouseMoveEventArgs.HIT.LEVY_OKRAJ)
				{
					this.Cursor = Cursors.SizeWE;
					// Only this side's flag is set; the other keeps its value until a non-edge
					// answer or a finished resize clears both.
					_canResizeLeft = true;
				}
				else if (ee.MouseHit == MouseMoveEventArgs.HIT.PRAVY_OKRAJ)
				{
					this.Cursor = Cursors.SizeWE;
					_canResizeRigt = true;
				}
				else
				{
					_canResizeRigt = _canResizeLeft = false;
				}
			}
		}
		#endregion

		private void CasovaOsa_DoubleClick(object sender, EventArgs e)
		{
		}
		#endregion
	}
}
