/*
 * Draws a cumulative cost curve chart as a WinForms user control, plotted over a monthly time
 * axis. The footer shows per-month amounts from the GlobalObj.dsSubdodavky schedule table, and
 * curve points come from GlobalObj.dsKrivky. Callers run Init first, which sets running and the
 * month labels. They then call a ZobrazKrivku overload: it stores the node, lets initData choose
 * the curve rows, the y-axis ceiling cena and the date range, lets prepareCanvas size the control,
 * and then repaints. The Paint handler draws grid, footer values, curves, optional actual values
 * and the description in that order, sharing the canvas, gridStep and graphHeight fields. Hover
 * tooltips read the points that drawCurve recorded, and a double click on the footer label column
 * edits which footer lines are shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using AspeClient.modulVyrobniPlan;

namespace QuareNia.modulVyrobniPlan.Udaje
{
	/// <summary>
	/// Summary description for ucKVPCanvas.
	/// </summary>
	public class ucKVPCanvas : Tools.AldemexBaseControl
	{
		/// <summary>
		/// Screen position of one plotted curve point, with its formatted date and amount, kept so
		/// that MouseMove can show them as a tooltip.
		/// </summary>
		private struct pointInfo
		{
			public Point pos;
			public string datum;
			public string cena;
		}
		/// <summary>
		/// Pixel layout constants. priceToPosition and the y-axis labels in drawGrid use a literal
		/// 15 for the top offset, which equals this value.
		/// </summary>
		internal const int marginTop = 15;
		internal const int marginBottom = 10;
		internal const int marginLeft = 35;
		internal const int marginRight = 10;
		/// <summary>
		/// Height of the band under the plot that holds the month and year labels.
		/// </summary>
		internal const int footerDateHeight = 25;
		/// <summary>
		/// Height of one footer value line; the footer grows by this amount for each extra visible
		/// line.
		/// </summary>
		internal const int footerValuesHeight = 40;
		private const int descWidth = 180;
		private const int descLineHeight = 30;
		private const int descMargin = 15;
		private const int graphPointRadius = 4;
		internal const int minGraphHeight = 250;
		/// <summary>
		/// Minimum width of one month column, used by prepareCanvas; it also sets the width of the
		/// y-axis labels and the x position of the warning box.
		/// </summary>
		internal const int minGridStep = 90;
		/// <summary>
		/// How far the horizontal grid lines and their labels reach to the left of the plot area,
		/// into the label column.
		/// </summary>
		private const int presah = 25;
		private const int textLineSpace = 2;
		private const int textLineHeight = 10;
        /// <summary>
        /// Lower bound of the pixel spacing between y-axis steps in getYStep; it is also the length
        /// of the tick drawn above the axis in the month of GlobalObj.TA.
        /// </summary>
        private const int minYStep = 50;

		/// <summary>
		/// These stay -1 until initData and drawGrid compute them, so every draw method depends on
		/// those two running first.
		/// </summary>
		private int footerHeight = -1;
		private int graphHeight = -1;
		private int gridStepCount = -1;
		private int gridStep = -1;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Graphics of the current paint event, set in ucKVPCanvas_Paint and valid only while that
		/// handler runs.
		/// </summary>
		private System.Drawing.Graphics canvas;
		/// <summary>
		/// Twelve localized month names filled by Init, indexed by Month - 1.
		/// </summary>
		private string[] mesicePopis;
		
		private GlobalObj.NodeDataSubd nodeData;
		private int rok = 1900;
		/// <summary>
		/// dtZahajeni and dtDokonceni are the plotted start and end; dtStart and dtEnd widen them
		/// to the first day of the start month and the last day of the end month, and so bound the
		/// x axis.
		/// </summary>
		private DateTime dtZahajeni;
		private DateTime dtDokonceni;
		private DateTime dtStart;
		private DateTime dtEnd;
		/// <summary>
		/// Amount mapped to the top of the plot; every y position is scaled against it.
		/// </summary>
		private decimal cena;
		private decimal actualPlan;
		private decimal actual;
		/// <summary>
		/// Rows of the main curve, sorted by datum and fakt; dDif1 is subtracted from each fakt
		/// before plotting. kRows2 and dDif2 are the second curve, used for Celkem only.
		/// </summary>
		private DataRow[] kRows1;
		private decimal dDif1;
		private DataRow[] kRows2;
		private decimal dDif2;
		private bool running;
		/// <summary>
		/// True after the year overload of ZobrazKrivku, which limits the axis, the queries and the
		/// offsets to rok.
		/// </summary>
		private bool proUtvary;
		private Point pMouse = new Point(0, 0);
		/// <summary>
		/// Rebuilt on every drawCurves call, so tooltips always match the last painted curve.
		/// </summary>
		private ArrayList alPoints;
		/// <summary>
		/// Maps each GlobalObj.TypPopisku name to whether its footer line is shown. The constructor
		/// fills every name, which the (bool) casts elsewhere rely on.
		/// </summary>
		private Hashtable htPopisky = new Hashtable();
		/// <summary>
		/// Top-left corner of the footer label column, set by drawGrid and hit-tested on double
		/// click.
		/// </summary>
		private Point pPopisky;
		/// <summary>
		/// Comma-separated list of months with a negative amount, built by drawWarning and reset by
		/// drawFooterValues on each paint.
		/// </summary>
		private string date;
		
		public ucKVPCanvas()
		{
			// Double buffering with all painting done in WM_PAINT avoids flicker; ResizeRedraw
			// repaints the whole control when its size changes.
			SetStyle(ControlStyles.UserPaint
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer, true);
			UpdateStyles();
			SetStyle(ControlStyles.ResizeRedraw, true);
			InitializeComponent();
			// The footer settings are loaded here, once, because NactiKonfPopisky adds keys and
			// would fail if they already existed.
			NactiKonfPopisky();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			// 
			// ucKVPCanvas
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "ucKVPCanvas";
			this.Size = new System.Drawing.Size(400, 336);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucKVPCanvas_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucKVPCanvas_MouseMove);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ucKVPCanvas_MouseDoubleClick);
		}
		#endregion

		public void Init()
		{
			// Paint draws nothing until this flag is set.
			running = true;
			if (mesicePopis == null)
			{
				mesicePopis = new string[] {StringResource.GetString("strLeden"), 
											StringResource.GetString("strUnor"), 
											StringResource.GetString("strBrezen"), 
											StringResource.GetString("strDuben"),
											StringResource.GetString("strKveten"),
											StringResource.GetString("strCerven"),
											StringResource.GetString("strCervenec"),
											StringResource.GetString("strSrpen"),
											StringResource.GetString("strZari"),
											StringResource.GetString("strRijen"),
											StringResource.GetString("strListopad"),
											StringResource.GetString("strProsinec")};
			}
		}

		/// <summary>
		/// Year mode: the axis spans January through December of year. A null node is stored and
		/// the method returns before any recalculation.
		/// </summary>
		public void ZobrazKrivku(GlobalObj.NodeDataSubd nodeData, int year)
		{
			rok = year;
			proUtvary = true;
			this.nodeData = nodeData;
			if (nodeData == null) return;
			initData();
			prepareCanvas();
			Refresh();
		}

		/// <summary>
		/// Whole-period mode: the axis spans the node's or the selected item's start and end
		/// months.
		/// </summary>
		public void ZobrazKrivku(GlobalObj.NodeDataSubd nodeData)
		{
			proUtvary = false;
			this.nodeData = nodeData;
			if (nodeData == null) return;
			initData();
			prepareCanvas();
			Refresh();
		}

		/// <summary>
		/// Re-sizes and repaints with the data already loaded, without re-reading any tables.
		/// </summary>
		public void ZobrazKrivku()
		{
			if (nodeData == null) return;
			prepareCanvas();
			Refresh();
		}
#region NON-STATIC METHODS

		private void drawGrid()
		{
			// Integer division. For example, Width 400 and 12 months give (400 - 35 - 10) / 12 =
			// 29, so the right part of the plot area can stay unused.
			gridStep = (Width - marginLeft - marginRight) / gridStepCount;
			graphHeight = Height - marginTop - footerHeight - marginBottom;
			int margLeft = marginLeft;
			int margRight;
			int margTop = marginTop;
            int posun;
			// Right edge of the whole month columns, which may lie left of Width - marginRight.
			margRight = margLeft + (gridStep * gridStepCount);
            int posun2 = Height - marginBottom;
			
			StringFormat format = new StringFormat();
			format.Alignment = GlobalObj.leftAlignment;
			format.LineAlignment = GlobalObj.leftAlignment;
			format.Trimming = StringTrimming.EllipsisCharacter;
			try
			{
				// Shades the columns up to and including the month of GlobalObj.TA. For example,
				// dtStart in January and TA in March of the same year give (3 - 1 + 0 + 1) *
				// gridStep, so three columns are shaded. A TA past dtEnd shades the full width.
				if (GlobalObj.TA > dtStart)
				{
					if (GlobalObj.TA < dtEnd)
					{
						posun = ((GlobalObj.TA.Month - dtStart.Month + ((GlobalObj.TA.Year - dtStart.Year) * 12) + 1) * gridStep);
						canvas.FillRectangle(GlobalObj.brushPozadiTA, margLeft, margTop, posun, graphHeight);
					}
					else
					{
						canvas.FillRectangle(GlobalObj.brushPozadiTA, margLeft, margTop, margRight - margLeft, graphHeight);
					}
				}
				canvas.FillRectangle(GlobalObj.brushValuesBackground, margLeft, margTop + graphHeight + footerDateHeight, margRight - margLeft, footerHeight - footerDateHeight);

				canvas.DrawRectangle(GlobalObj.penLinkaTmava2, margLeft, margTop, margRight - margLeft + 1, posun2 - margTop + 1);
				// Draws a labelled tick at each multiple of yStep strictly below cena.
				decimal yStep = getYStep();
				decimal i = yStep;
				while (i < cena)
				{
					// Decimal scaling. For example, graphHeight 200, cena 1000 and i 300 give 60
					// pixels above the baseline.
					posun = Convert.ToInt32(Math.Round(graphHeight / cena * i));
					canvas.DrawLine(GlobalObj.penLinkaTmava, margLeft - presah, 15 + graphHeight - posun, margLeft, 15 + graphHeight - posun);
					canvas.DrawString(GlobalObj.FormatujCisloNaText(i, 0, true) + GlobalObj.sMena, GlobalObj.fontMaly, GlobalObj.brushText, new Rectangle(margLeft - presah, 15 + graphHeight - posun + textLineSpace, minGridStep, textLineHeight), format);
				
					i = i + yStep;
				}
				
				canvas.DrawLine(GlobalObj.penLinkaTmava, margLeft - presah, margTop + graphHeight, margRight, margTop + graphHeight);
				canvas.DrawLine(GlobalObj.penLinkaTmava, margLeft - presah, margTop + graphHeight + footerDateHeight, margRight, margTop + graphHeight + footerDateHeight);
				pPopisky.X = margLeft - presah;
				pPopisky.Y = margTop + graphHeight + footerDateHeight;
				// Only the Celkem node has several footer lines; a separator is drawn between each
				// pair of visible lines.
				if (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem)
				{
					int pocetPopisku = VratPocetPopisku();
					for (int j = 1; j < pocetPopisku; j++)
					{
						canvas.DrawLine(GlobalObj.penLinkaTmava, margLeft - presah, margTop + graphHeight + footerDateHeight + (j * footerValuesHeight), margRight, margTop + graphHeight + footerDateHeight + (j * footerValuesHeight));
					}
				}
				canvas.DrawLine(GlobalObj.penLinkaTmava, margLeft - presah, posun2, margRight, posun2);

				canvas.DrawLine(GlobalObj.penLinkaTmava, margLeft - presah, margTop + graphHeight + footerDateHeight, margLeft - presah, posun2);
			
				format.Alignment = GlobalObj.centerAlignment;
				format.LineAlignment = GlobalObj.centerAlignment;
				
				Pen penDash = (Pen)GlobalObj.penLinkaSvetla.Clone();
				penDash.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				// The start line sits at the day before dtZahajeni, which dateToPosition maps to
				// the left edge of the start day; drawCurve starts its line at the same x.
				posun = dateToPosition(dtZahajeni.AddDays(-1));
				canvas.DrawLine(penDash, posun, marginTop, posun, marginTop + graphHeight);
				posun = dateToPosition(dtDokonceni);
				canvas.DrawLine(penDash, posun, marginTop, posun, marginTop + graphHeight);
								
				// Each month before dtEnd's month gets its labels and a vertical line at its right
				// edge. dtEnd's month is labelled after the loop because its right edge is the
				// frame.
				int mesicu = 1;
				DateTime dt = new DateTime(dtStart.Year, dtStart.Month, 1);
				for (; (dt.Year < dtEnd.Year) || (dt.Year == dtEnd.Year && dt.Month < dtEnd.Month); dt = dt.AddMonths(1))
				{
					posun = (mesicu * gridStep);
					if (posun > 0)
					{
						Rectangle rect1 = new Rectangle(margLeft + textLineSpace + ((mesicu - 1) * gridStep), margTop + graphHeight + textLineSpace, gridStep - (textLineSpace * 2), textLineHeight);
						Rectangle rect2 = new Rectangle(margLeft + textLineSpace + ((mesicu - 1) * gridStep), margTop + graphHeight + (textLineSpace * 2) + textLineHeight, gridStep - (textLineSpace * 2), textLineHeight);
						canvas.DrawString(mesicePopis[dt.Month - 1], GlobalObj.fontMaly, GlobalObj.brushText, rect1, format);
						canvas.DrawString(dt.Year.ToString(), GlobalObj.fontMaly, GlobalObj.brushText, rect2, format);
						canvas.DrawLine(GlobalObj.penLinkaSvetla, margLeft + posun, margTop, margLeft + posun, margTop + graphHeight);
						// In the month of GlobalObj.TA, the date is written vertically along the
						// column edge and the footer tick reaches up into the plot.
						if (dt.Year == GlobalObj.TA.Year && dt.Month == GlobalObj.TA.Month)
						{
							StringFormat sForm = new StringFormat(StringFormatFlags.DirectionVertical);
							canvas.TranslateTransform(margLeft + posun, margTop + graphHeight - 2);
							canvas.RotateTransform(180);
							canvas.DrawString(GlobalObj.TA.ToString("d"), GlobalObj.fontMaly, GlobalObj.brushText, 0, 0, sForm);
							// After the 180-degree rotation, translating by the same offset again
							// and rotating back cancels the first translation and restores the
							// previous transform.
							canvas.TranslateTransform(margLeft + posun, margTop + graphHeight - 2);
							canvas.RotateTransform(-180);
							sForm.Dispose();
							canvas.DrawLine(GlobalObj.penLinkaTmava, margLeft + posun, margTop + graphHeight - minYStep, margLeft + posun, posun2);
						}
						else
						{
							canvas.DrawLine(GlobalObj.penLinkaTmava, margLeft + posun, margTop + graphHeight, margLeft + posun, posun2);
						}
					}
					mesicu = mesicu + 1;
				}
				// The loop leaves dt at dtEnd's month, so these rectangles label the final column.
				Rectangle rect3 = new Rectangle(margLeft + textLineSpace + ((mesicu - 1) * gridStep), margTop + graphHeight + textLineSpace, gridStep - (textLineSpace * 2), textLineHeight);
				Rectangle rect4 = new Rectangle(margLeft + textLineSpace + ((mesicu - 1) * gridStep), margTop + graphHeight + (textLineSpace * 2) + textLineHeight, gridStep - (textLineSpace * 2), textLineHeight);
				canvas.DrawString(mesicePopis[dt.Month - 1], GlobalObj.fontMaly, GlobalObj.brushText, rect3, format);
				canvas.DrawString(dt.Year.ToString(), GlobalObj.fontMaly, GlobalObj.brushText, rect4, format);
			}
			finally { format.Dispose(); }
		}

		private void drawFooterValues()
		{
			// In the Celkem case, line increases only for visible entries, so visible lines stack
			// without gaps in the fixed order below.
			int line = 1;
			switch (nodeData.typUzluDetail)
			{
				case GlobalObj.Typ_Uzlu_Detail.Celkem:
					// Clears the warning month list so each paint reports only its own negative
					// months.
					date = string.Empty;
					if((bool)htPopisky["PuvCena"])
						drawFooterValuesLine(null, line++, GlobalObj.TypPopisku.PuvCena);
					if((bool)htPopisky["Dodatky"])
						drawFooterValuesLine("typ_krivky = -1", line++, GlobalObj.TypPopisku.Dodatky);
					if((bool)htPopisky["Celkem"])
						drawFooterValuesLine("typ_krivky = 0", line++, GlobalObj.TypPopisku.Celkem);
					if((bool)htPopisky["Subdodavky"])
						drawFooterValuesLine("typ_krivky = 2", line++, GlobalObj.TypPopisku.Subdodavky);
					if((bool)htPopisky["OCNCc"])
						drawFooterValuesLine("typ_krivky <> 1 and typ_krivky >= 0", line++, GlobalObj.TypPopisku.OCNCc);
					break;
				case GlobalObj.Typ_Uzlu_Detail.VlastniVykony:
					drawFooterValuesLine("typ_krivky = 1", 1, GlobalObj.TypPopisku.Celkem);
					break;
				case GlobalObj.Typ_Uzlu_Detail.Subdodavky:
					drawFooterValuesLine("typ_krivky = 2", 1, GlobalObj.TypPopisku.Subdodavky);
					break;
				case GlobalObj.Typ_Uzlu_Detail.Interni:
				case GlobalObj.Typ_Uzlu_Detail.Externi:
					// Interni and Externi nodes filter by typ_pkv, narrowed to k_typ_pkv when that
					// is positive. initData builds the same filter.
					string sql = "typ_pkv = " + (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Interni ? (int)GlobalObj.Typ_SubDod.Interni : (int)GlobalObj.Typ_SubDod.Externi);
					if (nodeData.k_typ_pkv > 0)
						sql += " and k_typ_pkv = " + nodeData.k_typ_pkv;
					drawFooterValuesLine(sql, 1, GlobalObj.TypPopisku.Subdodavky);
					break;
				case GlobalObj.Typ_Uzlu_Detail.InterniSubd:
				case GlobalObj.Typ_Uzlu_Detail.ExterniSubd:
					// A non-positive k_dodavatel selects the rows whose supplier is null.
					if (nodeData.k_dodavatel > 0)
						drawFooterValuesLine("k_typ_pkv = " + nodeData.k_typ_pkv + " and k_dodavatel = " + nodeData.k_dodavatel, 1, GlobalObj.TypPopisku.Subdodavky);
					else
						drawFooterValuesLine("k_typ_pkv = " + nodeData.k_typ_pkv + " and k_dodavatel is null", 1, GlobalObj.TypPopisku.Subdodavky);
					break;
			}
		}

		/// <summary>
		/// Builds a table with the schedule's columns. Each PuvodniCena row becomes one row whose
		/// castka is the original amount minus the ZmenaHarmonogramu amount for the same month and
		/// year. For example, 1000 minus 1200 gives -200, which triggers a warning when warning is
		/// true. A positive month and year select a single month; otherwise all months are taken,
		/// limited to rok when it is positive.
		/// </summary>
		private DataTable VypocPuvCenu(int mesic, int rok, bool warning)
		{
			DataTable resTable = GlobalObj.dsSubdodavky.Tables[(int)GlobalObj.TableType.SD_Harmonogram].Clone();
			decimal puv = 0;
			decimal zmena = 0;

			string filterCmd;
			if (rok > 0 && mesic > 0)
			{
				filterCmd = string.Format("typ_krivky = {0} and mesic = {1} and rok = {2}", 
					(int)GlobalObj.Typ_Krivky_Subdodavky.PuvodniCena, mesic, rok);
			}
			else
			{
				filterCmd = string.Format("typ_krivky = {0} {1}", 
					(int)GlobalObj.Typ_Krivky_Subdodavky.PuvodniCena, rok > 0 ? string.Format("and rok = {0}", rok) : "");
			}
			foreach (DataRow dr in GlobalObj.dsSubdodavky.Tables[(int)GlobalObj.TableType.SD_Harmonogram].Select(filterCmd))
			{
				DataRow pdr = resTable.NewRow();
				try
				{
					// A castka that cannot be converted counts as zero, and so does a missing
					// change row below.
					puv = Convert.ToDecimal(dr["castka"]);
				}
				catch
				{
					puv = 0;
				}
				// Only the first change row for a month is subtracted.
				DataRow[] drzm = GlobalObj.dsSubdodavky.Tables[(int)GlobalObj.TableType.SD_Harmonogram].Select(string.Format("typ_krivky = {0} and mesic = '{1}' and rok = '{2}'",
					(int)GlobalObj.Typ_Krivky_Subdodavky.ZmenaHarmonogramu, dr["mesic"], dr["rok"]));
				try
				{
					zmena = Convert.ToDecimal(drzm[0]["castka"]);
				}
				catch
				{
					zmena = 0;
				}

				decimal resCastka = puv - zmena;
				if (resCastka < 0 && warning)
				{
					drawWarning(dr["mesic"].ToString().Trim(), dr["rok"].ToString().Trim());
				}
				pdr["mesic"] = dr["mesic"];
				pdr["rok"] = dr["rok"];
				pdr["mesic"] = dr["mesic"];
				// Result rows are tagged as Vse because they combine two curve types.
				pdr["typ_krivky"] = (int)GlobalObj.Typ_Krivky_Subdodavky.Vse;
				pdr["castka"] = resCastka;
				resTable.Rows.Add(pdr);
			}

			return resTable;
		}

		/// <summary>
		/// Appends the month, padded to two digits, to date, so "3" and "2021" become "03/2021". It
		/// then redraws the warning box at the same fixed spot, so the last call shows the full
		/// list.
		/// </summary>
		private void drawWarning(string mesic, string rok)
		{
			Font fontVelky = GlobalObj.fontVelky;
			if (date == string.Empty)
				date = string.Format("{0}/{1}", 
					(mesic.Length > 1 ? mesic : string.Format("0{0}", mesic)), rok);
			else
				date += string.Format(", {0}/{1}",
					(mesic.Length > 1 ? mesic : string.Format("0{0}", mesic)), rok);
			string warningDate = string.Format(StringResource.GetString("strPoklesCeny"), date);
			string warningText = StringResource.GetString("strPreplanujteDod");
			// Height allows two text lines, each measured height plus 2. The width comes from the
			// date line only.
			int textHeight = ((int)canvas.MeasureString(warningDate, fontVelky).Height + 2) * 2;
			int textWidth = (int)canvas.MeasureString(warningDate, fontVelky).Width;
			int xx = minGridStep;
			int yy = marginTop + 5;
			canvas.FillRectangle(GlobalObj.brushBarBackground, xx, yy, textWidth + 6, textHeight);
			canvas.DrawRectangle(GlobalObj.penLinkaCervena, xx, yy, textWidth, textHeight);

			StringFormat format = new StringFormat();
			format.Alignment = GlobalObj.leftAlignment;
			format.LineAlignment = GlobalObj.leftAlignment;
			format.Trimming = StringTrimming.EllipsisCharacter;
			try
			{
				Rectangle rectR = new Rectangle(xx + textLineSpace, yy + textLineSpace, textWidth + textLineSpace, textHeight);
				canvas.DrawString(warningDate, fontVelky, GlobalObj.brushWarningText, rectR, format);

				rectR = new Rectangle(xx + textLineSpace, yy + textLineSpace + (textHeight / 2), textWidth + textLineSpace, textHeight);
				canvas.DrawString(warningText, fontVelky, GlobalObj.brushWarningText, rectR, format);
			}
			finally { format.Dispose(); }
		}

		/// <summary>
		/// Draws one footer line, where line is 1-based and each line sits (line - 1) *
		/// footerValuesHeight lower. Each month column gets four cells: the running total, the
		/// month's change, a bar, and the month's share of the overall total in percent.
		/// </summary>
		private void drawFooterValuesLine(string sql, int line, GlobalObj.TypPopisku popisek)
		{
			StringFormat format = new StringFormat();
			format.Alignment = GlobalObj.centerAlignment;
			format.LineAlignment = GlobalObj.centerAlignment;
			format.Trimming = StringTrimming.EllipsisCharacter;

			StringFormat format2 = new StringFormat();
			format2.Alignment = GlobalObj.rightAlignment;
			format2.LineAlignment = GlobalObj.rightAlignment;
			format2.Trimming = StringTrimming.EllipsisCharacter;
			try
			{
				int mesicu = 1;
				DateTime dt = new DateTime(dtStart.Year, dtStart.Month, 1);
				decimal sum = 0;
				decimal suma = 0;
				decimal pomer = 0;

				// rect1 holds the running total, rect2 the signed monthly change, rect3 the bar (4
				// px taller) and rect4 the percentage. Only X changes per month.
				Rectangle rect1 = new Rectangle(marginLeft + textLineSpace, (marginTop + graphHeight + footerDateHeight + textLineSpace) + ((line - 1) * footerValuesHeight), gridStep - (textLineSpace * 2), textLineHeight);
				Rectangle rect2 = new Rectangle(marginLeft + textLineSpace, (marginTop + graphHeight + footerDateHeight + (textLineSpace * 2) + textLineHeight) + ((line - 1) * footerValuesHeight), gridStep - (textLineSpace * 2), textLineHeight);  
				Rectangle rect3 = new Rectangle(marginLeft + textLineSpace, (marginTop + graphHeight + footerDateHeight + (textLineSpace * 2) + (textLineHeight * 2)) + ((line - 1) * footerValuesHeight), gridStep - (textLineSpace * 2), textLineHeight + 4);
				Rectangle rect4 = new Rectangle(marginLeft + textLineSpace, (marginTop + graphHeight + footerDateHeight + (textLineSpace * 3) + (textLineHeight * 2)) + ((line - 1) * footerValuesHeight), gridStep - (textLineSpace * 2), textLineHeight);

				decimal celkem = 0;
				DataRow[] dre;
				if (sql == null)
				{
					// The overall total for a null filter uses VypocPuvCenu without warnings; the
					// per-month calls below pass true, so warnings appear only once per month.
					dre = VypocPuvCenu(-1, proUtvary ? rok : -1, false).Select("");
				}
				else
				{
					// In year mode, the total covers rok only.
					dre = GlobalObj.dsSubdodavky.Tables[(int)GlobalObj.TableType.SD_Harmonogram].Select(sql + (proUtvary ? " and rok = " + rok : ""));
				}
				foreach (DataRow dr in dre)
				{
					if (popisek == GlobalObj.TypPopisku.OCNCc)
					{
						if (dr["typ_krivky"] != null && (int)dr["typ_krivky"] == 0)
							celkem += dr["castka"] != null && dr["castka"] is decimal ? (decimal)dr["castka"] : 0;
						else
							celkem -= dr["castka"] != null && dr["castka"] is decimal ? (decimal)dr["castka"] : 0;
					}
					else
					{
						celkem += dr["castka"] != null && dr["castka"] is decimal ? (decimal)dr["castka"] : 0;
					}
				}
				// Unlike drawGrid, this loop includes dtEnd's month, so every column gets values.
				for (; (dt.Year < dtEnd.Year) || (dt.Year == dtEnd.Year && dt.Month <= dtEnd.Month); dt = dt.AddMonths(1))
				{
					suma = 0;
					if (mesicu * gridStep > 0)
					{
						rect1.X = marginLeft + textLineSpace + ((mesicu - 1) * gridStep);
						rect2.X = marginLeft + textLineSpace + ((mesicu - 1) * gridStep);
						rect3.X = marginLeft + textLineSpace + ((mesicu - 1) * gridStep);
						rect4.X = marginLeft + textLineSpace + ((mesicu - 1) * gridStep);
						DataRow[] dr;
						if (sql == null)
						{
							dr = VypocPuvCenu(dt.Month, dt.Year, true).Select("");
						}
						else
						{
							// The month and year are appended to sql, so sql must be a complete
							// condition on its own.
							dr = GlobalObj.dsSubdodavky.Tables[(int)GlobalObj.TableType.SD_Harmonogram].Select(sql + " and mesic = " + dt.Month + " and rok = " + dt.Year);
						}
						if (popisek != GlobalObj.TypPopisku.OCNCc)
						{
							foreach (DataRow row in dr)
							{
								suma += row["castka"] != null && row["castka"] is decimal ? (decimal)row["castka"] : 0;
							}
						}
						else
						{
							foreach (DataRow row in dr)
							{
								if (row["typ_krivky"] != null && (int)row["typ_krivky"] == 0)
									suma += row["castka"] != null && row["castka"] is decimal ? (decimal)row["castka"] : 0;
								else
									suma -= row["castka"] != null && row["castka"] is decimal ? (decimal)row["castka"] : 0;
							}
						}
						// sum is the running total. For example, with celkem 1000 and months of
						// 200 and 300, the columns read 200/+200/20.00% and 500/+300/30.00%.
						sum += suma;
						// A zero or negative total shows 0% instead of dividing.
						if (celkem > 0)
							pomer = suma / celkem * 100;
						else
							pomer = 0;

						canvas.DrawString(GlobalObj.FormatujCisloNaText(sum, 0, false) + GlobalObj.sMena + " " + GlobalObj.sMenaZnacka, GlobalObj.fontMaly, GlobalObj.brushText, rect1, format2);
						if (suma >= 0)
							canvas.DrawString("+" + GlobalObj.FormatujCisloNaText(suma, 0, false) + GlobalObj.sMena + " " + GlobalObj.sMenaZnacka, GlobalObj.fontMaly, GlobalObj.brushText, rect2, format2);
						else
							canvas.DrawString(GlobalObj.FormatujCisloNaText(suma, 0, false) + GlobalObj.sMena + " " + GlobalObj.sMenaZnacka, GlobalObj.fontMaly, GlobalObj.brushText, rect2, format2);
						canvas.FillRectangle(GlobalObj.brushBarBackground, rect3.X, rect3.Y, rect3.Width, rect3.Height);

						// The bar is drawn only for a positive month change, with a length
						// proportional to suma / celkem of the cell width.
						if (suma > 0 && celkem != 0)
							canvas.FillRectangle(GlobalObj.brushBarProgress, rect3.X, rect3.Y, Convert.ToInt32((suma / celkem) * rect3.Width), rect3.Height);

						canvas.DrawRectangle(GlobalObj.penLinkaTmava, rect3.X, rect3.Y, rect3.Width, rect3.Height);
						canvas.DrawString(GlobalObj.FormatujCisloNaText(pomer, 2, false) + "%", GlobalObj.fontMaly, GlobalObj.brushText, rect4, format);
					}
					mesicu = mesicu + 1;
				}
			}
			finally
			{
				format.Dispose();
				format2.Dispose();
			}
		}
		
		private void drawCurves()
		{
			// Without curve data this returns before alPoints is replaced, so the previous tooltip
			// points stay active.
			if (GlobalObj.dsKrivky == null || kRows1 == null) return;
			alPoints = new ArrayList();
			Pen penCurve;
			SolidBrush brushCurve;
			switch (nodeData.typUzluDetail)
			{
				case GlobalObj.Typ_Uzlu_Detail.Celkem:
					penCurve = GlobalObj.penLinkaCelkem;
					brushCurve = GlobalObj.brushPointCelkem;
					// For Celkem, the main curve is drawn with maxIsSum true and the subcontract
					// curve with false, which changes how each curve is extended to the end date.
					drawCurve(kRows1, dDif1, penCurve, brushCurve, true);
					penCurve = GlobalObj.penLinkaSubdodavky;
					brushCurve = GlobalObj.brushPointSubdodavky;
					drawCurve(kRows2, dDif2, penCurve, brushCurve, false);
					break;
				case GlobalObj.Typ_Uzlu_Detail.VlastniVykony:
					penCurve = GlobalObj.penLinkaVV;
					brushCurve = GlobalObj.brushPointVV;
					drawCurve(kRows1, dDif1, penCurve, brushCurve, true);
					break;
				case GlobalObj.Typ_Uzlu_Detail.Subdodavky:
					penCurve = GlobalObj.penLinkaSubdodavky;
					brushCurve = GlobalObj.brushPointSubdodavky;
					drawCurve(kRows1, dDif1, penCurve, brushCurve, true);
					break;
				case GlobalObj.Typ_Uzlu_Detail.ExterniSubd:
				case GlobalObj.Typ_Uzlu_Detail.Externi:
					penCurve = GlobalObj.penLinkaSubdodavkyExt;
					brushCurve = GlobalObj.brushPointSubdodavkyExt;
					drawCurve(kRows1, dDif1, penCurve, brushCurve, true);
					break;
				case GlobalObj.Typ_Uzlu_Detail.InterniSubd:
				case GlobalObj.Typ_Uzlu_Detail.Interni:
					penCurve = GlobalObj.penLinkaSubdodavkyInt;
					brushCurve = GlobalObj.brushPointSubdodavkyInt;
					drawCurve(kRows1, dDif1, penCurve, brushCurve, true);
					break;
			}
		}

		/// <summary>
		/// Draws a polyline that starts at the baseline on the day before dtZahajeni and runs
		/// through the rows in date order, each fakt reduced by dDif. The first row after
		/// dtDokonceni or above cena ends the loop. Rows before the start or with a negative amount
		/// are skipped without moving the line's origin.
		/// </summary>
		private void drawCurve(DataRow[] rows, decimal dDif, Pen pen, Brush brush, bool maxIsSum)
		{
			int xDP = dateToPosition(dtZahajeni.AddDays(-1));
			int yDP = marginTop + graphHeight;
			int xP = 0;
			int yP = 0;
			decimal fakt = 0;
			
			DateTime dt = dtZahajeni;
			if (rows.Length > 0)
			{
				foreach (DataRow row in rows)
				{
					dt = (DateTime)row["datum"];
					fakt = (decimal)row["fakt"] - dDif;
					xP = dateToPosition(dt);
					yP = priceToPosition(fakt);
					if (dt > dtDokonceni || fakt > cena)
						break;
					else if (dt >= dtZahajeni && fakt >= 0)
					{
						canvas.DrawLine(pen, xDP, yDP, xP, yP);
						if (dt < dtDokonceni)
						{
							// Dots and tooltip entries are made only for points before the end
							// date that differ from the starting corner.
							if (dt > dtZahajeni || fakt > 0)
							{
								canvas.FillEllipse(brush, xP - graphPointRadius, yP - graphPointRadius, graphPointRadius * 2, graphPointRadius * 2);
								pointInfo pi;
								pi.pos = new Point(xP, yP);
								pi.datum = dt.ToString("d");
								pi.cena = GlobalObj.FormatujCisloNaText(fakt, 0, false) + GlobalObj.sMena + " " + GlobalObj.sMenaZnacka;
								alPoints.Add(pi);
							}
						}
						xDP = xP;
						yDP = yP;
					}
				}

				int xK = dateToPosition(dtDokonceni);
				// If the line stops before the end date, it is extended to the end x. In year mode
				// it rises to cena or follows getMax's extrapolation. Otherwise yP keeps the value
				// computed for the last row examined.
				if (xDP < xK)
				{
					if (proUtvary)
						yP = maxIsSum ? priceToPosition(cena) : getMax(xDP, yDP, xP, yP);
					xP = xK;
					canvas.DrawLine(pen, xDP, yDP, xP, yP);
				}
			}
			else
			{
				// With no rows, a line runs from the start to the end: up to cena when maxIsSum is
				// true, otherwise flat along the baseline.
				xP = dateToPosition(dtDokonceni);
				yP = maxIsSum ? priceToPosition(cena) : yDP;
				canvas.DrawLine(pen, xDP, yDP, xP, yP);
			}

		}
		
		private void drawActualValues()
		{
			// Shown only when today lies inside the plotted range: the current year in year mode,
			// or strictly between the node's dates otherwise.
			if (proUtvary && rok != DateTime.Today.Year) return;
			if (!proUtvary && (nodeData.Zahajeni >= DateTime.Today || nodeData.Dokonceni <= DateTime.Today)) return;

			Font fontMaly = GlobalObj.fontMaly;
			Font fontMalyBold = GlobalObj.fontMalyBold;
			string sPlan = StringResource.GetString("strKVPPlan");
			string sCerpano = StringResource.GetString("strKVPCerpano");
			string sCerpanoPlan = StringResource.GetString("strKVPCerpanoPlan");
			string sCerpanoCelk = StringResource.GetString("strKVPCerpanoCelkem");
			
			string planVal = GlobalObj.FormatujCisloNaText(actualPlan, 0, false) + GlobalObj.sMena + " " + GlobalObj.sMenaZnacka;
			string actVal = GlobalObj.FormatujCisloNaText(actual, 0, false) + GlobalObj.sMena + " " + GlobalObj.sMenaZnacka;
			// A zero plan shows a fixed zero percentage instead of dividing.
			string cerpPlan = actualPlan > 0 ? Math.Round(((actual / actualPlan) * 100), 2) + "%" : "00,00%";
			string cerpCelk = Math.Round(((actual / cena) * 100), 2) + "%";
			
			int xDP = dateToPosition(DateTime.Today);
			// Today's x is clamped to the right margin so the marker stays inside the control.
			if (xDP > Width - marginRight) xDP = Width - marginRight;
			int yAct = priceToPosition(actual);
			int yPlan = priceToPosition(actualPlan);
			
			int textWidth = 0;
			int w = Convert.ToInt32(canvas.MeasureString(sPlan + " " + planVal, fontMaly).Width) + 5;
			if (w > textWidth) textWidth = w;
			w = Convert.ToInt32(canvas.MeasureString(sCerpano + " " + actVal, fontMaly).Width) + 5;
			if (w > textWidth) textWidth = w;
			w = Convert.ToInt32(canvas.MeasureString(sCerpanoPlan + " " + cerpPlan, fontMaly).Width) + 5;
			if (w > textWidth) textWidth = w;
			w = Convert.ToInt32(canvas.MeasureString(sCerpanoCelk + " " + cerpCelk, fontMaly).Width) + 5;
			if (w > textWidth) textWidth = w;

			// Room for five text rows (date, plan, actual, actual/plan, actual/total) plus
			// padding.
			int textHeight = GlobalObj.vyskaRadku * 5 + 5;

			int yRect1 = 0;
			int yRect2 = 0;
			// yRect1 is the upper point on screen and yRect2 the lower one, whichever of plan and
			// actual they belong to.
			if (yPlan > yAct)
			{
				yRect1 = yAct;
				yRect2 = yPlan;
			}
			else
			{
				yRect1 = yPlan;
				yRect2 = yAct;
			}
			
			int containerY, containerX;
			containerX = xDP;
			// The box goes below the lower point when it fits above the baseline. If it does not
			// fit above the upper point either, it starts just above that point. Otherwise it goes
			// fully above and to the left of today's line.
			if (yRect2 + 20 + textHeight < marginTop + graphHeight) containerY = yRect2 + 20;
			else if (yRect1 - 20 - textHeight < marginTop) containerY = yRect1 - 20;
			else 
			{
				containerY = yRect1 - 20 - textHeight;
				containerX = xDP - textWidth;
			}
			// The box moves left of the line if it would pass the right margin, and is then kept
			// right of marginLeft.
			if (containerX + textWidth > Width - marginRight) containerX = xDP - textWidth;
			if (containerX < marginLeft) containerX = marginLeft;

			canvas.DrawLine(GlobalObj.penLinkaActual, marginLeft, yAct, Width - marginRight, yAct);
			using (Pen tPen = (Pen)GlobalObj.penLinkaActual.Clone())
			{
				System.Drawing.Drawing2D.AdjustableArrowCap cap = new System.Drawing.Drawing2D.AdjustableArrowCap(8, 8, false);
				tPen.CustomEndCap = cap;
				tPen.CustomStartCap = cap;
				// A double-headed arrow shows the gap between plan and actual at today's date.
				canvas.DrawLine(tPen, xDP, yRect1, xDP, yRect2);
			}
			canvas.DrawLine(GlobalObj.penLinkaActual, xDP, yRect1, xDP, containerY);
			
			int pocS = containerY;
			int pocE = containerX;
			
			canvas.FillRectangle(GlobalObj.brushHintBackground, pocE, pocS, textWidth, textHeight);
			canvas.DrawRectangle(GlobalObj.penLinkaActual, pocE, pocS, textWidth, textHeight);
			pocS = pocS + textLineSpace;
			canvas.DrawString(DateTime.Today.ToString("d"), fontMalyBold, GlobalObj.brushText, pocE + textLineSpace, pocS + 1);
			pocS = pocS + GlobalObj.vyskaRadku;
			canvas.DrawString(sPlan, fontMaly, GlobalObj.brushText, pocE + textLineSpace, pocS + 1);
			canvas.DrawString(planVal, fontMaly, GlobalObj.brushText, pocE + textWidth - canvas.MeasureString(planVal, GlobalObj.fontMaly).Width - 2, pocS + 1);
			pocS = pocS + GlobalObj.vyskaRadku;
			canvas.DrawString(sCerpano, fontMaly, GlobalObj.brushText, pocE + textLineSpace, pocS + 1);
			canvas.DrawString(actVal, fontMaly, GlobalObj.brushText, pocE + textWidth - canvas.MeasureString(actVal, GlobalObj.fontMaly).Width - 2, pocS + 1);
			pocS = pocS + GlobalObj.vyskaRadku;
			canvas.DrawString(sCerpanoPlan, fontMaly, GlobalObj.brushText, pocE + textLineSpace, pocS + 1);
			canvas.DrawString(cerpPlan, fontMaly, GlobalObj.brushText, pocE + textWidth - canvas.MeasureString(cerpPlan, GlobalObj.fontMaly).Width - 2, pocS + 1);
			pocS = pocS + GlobalObj.vyskaRadku;
			canvas.DrawString(sCerpanoCelk, fontMaly, GlobalObj.brushText, pocE + textLineSpace, pocS + 1);
			canvas.DrawString(cerpCelk, fontMaly, GlobalObj.brushText, pocE + textWidth - canvas.MeasureString(cerpCelk, GlobalObj.fontMaly).Width - 2, pocS + 1);
		}
		
		/// <summary>
		/// Draws the footer legend in the label column and a legend box above the bottom right of
		/// the plot. Node types without a known pen draw nothing.
		/// </summary>
		private void drawDescription()
		{
			Pen pen;
			switch (nodeData.typUzluDetail)
			{
				case GlobalObj.Typ_Uzlu_Detail.Celkem:
					pen = GlobalObj.penLinkaCelkem;
					break;
				case GlobalObj.Typ_Uzlu_Detail.VlastniVykony:
					pen = GlobalObj.penLinkaVV;
					break;
				case GlobalObj.Typ_Uzlu_Detail.Subdodavky:
					pen = GlobalObj.penLinkaSubdodavky;
					break;
				case GlobalObj.Typ_Uzlu_Detail.InterniSubd:
				case GlobalObj.Typ_Uzlu_Detail.Interni:
					pen = GlobalObj.penLinkaSubdodavkyInt;
					break;
				case GlobalObj.Typ_Uzlu_Detail.ExterniSubd:
				case GlobalObj.Typ_Uzlu_Detail.Externi:
					pen = GlobalObj.penLinkaSubdodavkyExt;
					break;
				default:
					return;
			}
			int xD1 = 22;
			int yD1 = marginTop + graphHeight + footerDateHeight + 5;
			int yD2 = yD1 + footerValuesHeight - 10;

			// For Celkem, each visible footer line gets a marker. Celkem and Subdodavky get a
			// coloured stroke; the other types get a rotated caption from the string resources.
			if (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem)
			{
				int posic = 0;
				string[] stypes = Enum.GetNames(typeof(GlobalObj.TypPopisku));
				for (int i = 0; i < stypes.Length; i++)
				{
					if ((bool)htPopisky[(object)stypes[i]])
					{
						if (stypes[i].Equals(GlobalObj.TypPopisku.Celkem.ToString()) || stypes[i].Equals(GlobalObj.TypPopisku.Subdodavky.ToString()))
							canvas.DrawLine(stypes[i].Equals(GlobalObj.TypPopisku.Celkem.ToString()) ? pen : GlobalObj.penLinkaSubdodavky, xD1, yD1 + (posic * footerValuesHeight), xD1, yD2 + (posic * footerValuesHeight));
						else
						{
							StringFormat sForm = new StringFormat(StringFormatFlags.DirectionVertical);
							try
							{
								int b;
								int pozice = VratPoziciPopisku(stypes[i]);
								// b is the distance up from the footer bottom, in 40-pixel steps
								// matching footerValuesHeight. Position 5 and OCNCc sit at the
								// bottom.
								if (stypes[i].Equals(GlobalObj.TypPopisku.OCNCc.ToString()) || pozice == 5)
									b = 0;
								else
								{
									switch (pozice)
									{
										case 1:
											b = 158;
											break;
										case 2:
											b = 118;
											break;
										case 3:
											b = 78;
											break;
										case 4:
											b = 38;
											break;
										default:
											b = 0;
											break;
									}
								}
								canvas.TranslateTransform(30, marginTop + graphHeight + footerHeight - b);
								canvas.RotateTransform(180);
								canvas.DrawString(StringResource.GetString(stypes[i]), GlobalObj.fontMaly, GlobalObj.brushText, 0, 0, sForm);
								canvas.TranslateTransform(30, marginTop + graphHeight + footerHeight - b);
								canvas.RotateTransform(-180);
							}
							finally { sForm.Dispose(); }
						}
						posic++;
					}
				}
			}
			else
				canvas.DrawLine(pen, xD1, yD1, xD1, yD2);

			Font fontVelky = GlobalObj.fontVelky;
			// A description wider than 140 px gets a two-line box 30 px high.
			int lineHeight = canvas.MeasureString(nodeData.popis, fontVelky).Width > 140 ? 30 : 15;
			
			// The box is aligned 15 px inside the right edge of the month columns and ends 15 px
			// above the baseline.
			int xDesc = marginLeft + (gridStep * gridStepCount) - 15 - descWidth;
			int yDesc = marginTop + graphHeight - 15 - lineHeight - 4;
			int descH = lineHeight + 4;
			if (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem)
			{
				// Celkem adds 17 px for the second legend row naming the subcontracts.
				descH = descH + 17;
				yDesc = yDesc - 17;
			}
			canvas.FillRectangle(GlobalObj.brushBarBackground, xDesc, yDesc, descWidth, descH);
			canvas.DrawRectangle(GlobalObj.penLinkaTmava, xDesc, yDesc, descWidth, descH);
			
			StringFormat format = new StringFormat();
			format.Alignment = GlobalObj.leftAlignment;
			format.LineAlignment = GlobalObj.leftAlignment;
			format.Trimming = StringTrimming.EllipsisCharacter;
			try
			{
				Rectangle descRect = new Rectangle(xDesc + footerValuesHeight + textLineSpace, yDesc + textLineSpace, 140, lineHeight);
				canvas.DrawLine(GlobalObj.penLinkaCelkem, xDesc + 5, yDesc + 10, xDesc + footerValuesHeight - 5, yDesc + 10);
				canvas.DrawString(nodeData.popis, fontVelky, GlobalObj.brushText, descRect, format);
				if (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem)
				{
					canvas.DrawLine(GlobalObj.penLinkaSubdodavky, xDesc + 5, yDesc + 10 + lineHeight, xDesc + footerValuesHeight - 5, yDesc + 10 + lineHeight);
					descRect.Y = descRect.Y + lineHeight;
					descRect.Height = 15;
					canvas.DrawString(StringResource.GetString("strSubdodavky"), fontVelky, GlobalObj.brushText, descRect, format);
				}
			}
			finally { format.Dispose(); }
		}

		/// <summary>
		/// Picks a y-axis step about graphHeight / 10 pixels apart, but at least 50, and rounds it
		/// up to the next whole multiple of a power of ten. For example, graphHeight 300 and cena
		/// 1,000,000 give a raw step of 166,666.67, mul 100,000, floor(1.67) + 1 = 2, so the step
		/// is 200,000.
		/// </summary>
		private decimal getYStep()
		{
			int pocet = graphHeight / 10;
			if (pocet < minYStep)
				pocet = minYStep;
			decimal tYStep = cena * (Convert.ToDecimal(pocet) / graphHeight);
			long mul = 1;
			for (; tYStep > mul * 10; mul *= 10) ;

			tYStep = tYStep / mul;
			tYStep = Convert.ToDecimal(Math.Floor(Convert.ToDouble(tYStep))) + 1;
			return tYStep * mul;
		}
		
		/// <summary>
		/// Whole months from dtStart times gridStep, plus the day's fraction of its month. For
		/// example, with gridStep 30 and dtStart on 1 January, 15 March gives 60 + round(30 / 31 *
		/// 15) = 75, plus marginLeft. A month's last day lands on its right edge.
		/// </summary>
		private int dateToPosition(DateTime dt)
		{
			return (((dt.Year - dtStart.Year) * 12 + (dt.Month - dtStart.Month)) * gridStep) + Convert.ToInt32((Convert.ToDecimal(gridStep) / DateTime.DaysInMonth(dt.Year, dt.Month)) * dt.Day) + marginLeft;
		}

		/// <summary>
		/// cena maps to the top (y 15) and zero to the baseline. For example, graphHeight 200, cena
		/// 1000 and price 250 give 15 + 200 - 50 = 165.
		/// </summary>
		private int priceToPosition(decimal price)
		{
			int hgt = Convert.ToInt32((price / cena) * graphHeight);
			return 15 + graphHeight - hgt;
		}

		private DateTime positionToDate(int position)
		{
			int dx = position - marginLeft;
			DateTime dt = dtStart.AddMonths(Convert.ToInt32(Math.Floor(Convert.ToDouble(dx) / gridStep)));
			dt = dt.AddDays(Convert.ToInt32((dx % gridStep) * DateTime.DaysInMonth(dt.Year, dt.Month)));
			return dt;
		}

		private decimal positionToPrice(int position)
		{
			int dy = position - 15;
			return cena * (graphHeight - dy) / dy;
		}

		/// <summary>
		/// Selects the curve rows and their offsets for the node type. The same filter string is
		/// reused for the schedule maximum and the actual amount. cena starts as oc for Celkem and
		/// nc otherwise, and an unknown type sets it to 0, so prepareCanvas hides the control.
		/// </summary>
		private void initData()
		{
			kRows1 = null;
			kRows2 = null;
			string sortSql = "datum, fakt";
			cena = (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem ? nodeData.oc : nodeData.nc);
			string sql = "";
			switch (nodeData.typUzluDetail)
			{
				case GlobalObj.Typ_Uzlu_Detail.Celkem:
					sql = "typ_krivky = 0";
					kRows1 = GlobalObj.dsKrivky.Tables[(int)GlobalObj.TableType.KV_Krivky].Select(sql, sortSql);
					dDif1 = getDif(sql);

					kRows2 = GlobalObj.dsKrivky.Tables[(int)GlobalObj.TableType.KV_Krivky_SD].Select("", sortSql);
					dDif2 = getDif("typ_krivky = 2");
					break;
				case GlobalObj.Typ_Uzlu_Detail.VlastniVykony:
					sql = "typ_krivky = 1";
					kRows1 = GlobalObj.dsKrivky.Tables[(int)GlobalObj.TableType.KV_Krivky].Select(sql, sortSql);
					dDif1 = getDif(sql);
					break;
				case GlobalObj.Typ_Uzlu_Detail.Subdodavky:
					sql = "typ_krivky = 2";
					kRows1 = GlobalObj.dsKrivky.Tables[(int)GlobalObj.TableType.KV_Krivky_SD].Select("", sortSql);
					dDif1 = getDif(sql);
					break;
				case GlobalObj.Typ_Uzlu_Detail.Interni:
				case GlobalObj.Typ_Uzlu_Detail.Externi:
					sql = "typ_pkv = " + (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Interni ? (int)GlobalObj.Typ_SubDod.Interni : (int)GlobalObj.Typ_SubDod.Externi);
					if (nodeData.k_typ_pkv > 0)
						sql += " and k_typ_pkv = " + nodeData.k_typ_pkv;
					kRows1 = GlobalObj.dsKrivky.Tables[(int)GlobalObj.TableType.KV_Krivky_SD_Skup].Select(sql, sortSql);
					dDif1 = getDif(sql);
					break;
				case GlobalObj.Typ_Uzlu_Detail.InterniSubd:
				case GlobalObj.Typ_Uzlu_Detail.ExterniSubd:
					if (nodeData.k_dodavatel > 0)
						sql = "k_typ_pkv = " + nodeData.k_typ_pkv + " and k_dodavatel = " + nodeData.k_dodavatel;
					else
						sql = "k_typ_pkv = " + nodeData.k_typ_pkv + " and k_dodavatel is null";
					kRows1 = GlobalObj.dsKrivky.Tables[(int)GlobalObj.TableType.KV_Krivky].Select(sql, sortSql);
					dDif1 = getDif(sql);
					break;
				default:
					cena = 0;
					dDif1 = 0;
					dDif2 = 0;
					return;
			}
			// Year mode plots the whole calendar year, whatever the node's own dates are.
			if (proUtvary)
			{
				dtStart = new DateTime(rok, 1, 1);
				dtEnd = new DateTime(rok, 12, DateTime.DaysInMonth(rok, 12));
				dtZahajeni = dtStart;
				dtDokonceni = dtEnd;
			}
			else
			{
				// In whole-period mode, cena rises to the schedule total under the same filter.
				// For example, nc 800 and a schedule sum of 950 give 950, so the curve fits inside
				// the plot.
				decimal maxSubd = 0;
				foreach (DataRow dr in GlobalObj.dsSubdodavky.Tables[(int)GlobalObj.TableType.SD_Harmonogram].Select(sql))
				{
					maxSubd += (dr["castka"] is decimal ? (decimal)dr["castka"] : 0);
				}
				if (maxSubd > cena)
					cena = maxSubd;
				// Supplier-level nodes use their own dates; the others use the selected Stavba or
				// Objekt, depending on typZobrazeni.
				if (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.ExterniSubd || nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd)
				{
					dtZahajeni = nodeData.Zahajeni;
					dtDokonceni = nodeData.Dokonceni;
				}
				else
				{
					if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Stavba)
					{
						dtZahajeni = GlobalObj.selectedStavba.zahajeni;
						dtDokonceni = GlobalObj.selectedStavba.dokonceni;
					}
					else
					{
						dtZahajeni = GlobalObj.selectedObjekt.zahajeni;
						dtDokonceni = GlobalObj.selectedObjekt.dokonceni;
					}
				}
				dtStart = new DateTime(dtZahajeni.Year, dtZahajeni.Month, 1);
				dtEnd = new DateTime(dtDokonceni.Year, dtDokonceni.Month, DateTime.DaysInMonth(dtDokonceni.Year, dtDokonceni.Month));
			}
			// Runs after cena and the dates are final, because getActualPlan reads cena, kRows1
			// and dDif1.
			if (GlobalObj.zobrazovatCerpani)
			{
				actualPlan = getActualPlan(DateTime.Today);
				actual = getActual(sql);
			}
			else
			{
				actualPlan = 0;
				actual = 0;
			}
			// Inclusive month count. For example, March 2020 to February 2021 gives 2 - 3 + 12 + 1
			// = 12 columns.
			gridStepCount = dtEnd.Month - dtStart.Month + ((dtEnd.Year - dtStart.Year) * 12) + 1;

			// 65 is the date band (25) plus one value line (40). Celkem adds 40 for each further
			// visible line.
			footerHeight = 65;
			if (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem)
				footerHeight = footerHeight + ((VratPocetPopisku() - 1) * footerValuesHeight);
		}
		
		private DataRow[] getCurveRows(string sql, string sort)
		{
			DataSet ds = getDataForAddition(sql);
			DataSet resDS = null;
			AspeShared.KVP kvp = new AspeShared.KVP(GlobalObj.TA);
			try
			{
				kvp.SectiKrivky(ref resDS, ds);
			}
			finally { kvp = null; }
			if (resDS != null && resDS.Tables.Count > 0)
				return resDS.Tables[0].Select("", sort);
			return new DataRow[] {};
		}
		
		private DataSet getDataForAddition(string sql)
		{
			DataSet ds = new DataSet();
			DataTable dtn = null;
			DataRow ndr;
			int tCount = 0;
			int typ_krivky = -1;
			int typ_pkv = -1;
			int k_typ_pkv = -1;
			int k_dod = -1;
			foreach (DataRow dr in GlobalObj.dsKrivky.Tables[(int)GlobalObj.TableType.KV_Krivky].Select(sql, "typ_krivky, typ_pkv, k_typ_pkv, k_dodavatel"))
			{
				if (typ_krivky != (dr["typ_krivky"] is int ? (int)dr["typ_krivky"] : -1) || typ_pkv != (dr["typ_pkv"] is int ? (int)dr["typ_pkv"] : -1) || 
					k_typ_pkv != (dr["k_typ_pkv"] is int ? (int)dr["k_typ_pkv"] : -1) || k_dod != (dr["k_dodavatel"] is int ? (int)dr["k_dodavatel"] : -1))
				{
					typ_krivky = (dr["typ_krivky"] is int ? (int)dr["typ_krivky"] : -1);
					typ_pkv = (dr["typ_pkv"] is int ? (int)dr["typ_pkv"] : -1);
					k_typ_pkv = (dr["k_typ_pkv"] is int ? (int)dr["k_typ_pkv"] : -1);
					k_dod = (dr["k_dodavatel"] is int ? (int)dr["k_dodavatel"] : -1);
					dtn = GlobalObj.dsKrivky.Tables[(int)GlobalObj.TableType.KV_Krivky].Clone();
					dtn.TableName = tCount.ToString();
					tCount++;
					ds.Tables.Add(dtn);
				}
				ndr = dtn.NewRow();
				ndr["typ_krivky"] = (int)GlobalObj.Typ_Krivky_KV.KV;
				ndr["k_typ_pkv"] = System.DBNull.Value; 
				ndr["typ_pkv"] = System.DBNull.Value; 
				ndr["k_dodavatel"] = System.DBNull.Value; 
				ndr["datum"] = dr["datum"];
				ndr["fakt"] = dr["fakt"];
				ndr["head"] = dr["head"];
				dtn.Rows.Add(ndr);
			}
			return ds;
		}
		
		/// <summary>
		/// In year mode, sums the schedule amounts of earlier years under the same filter, so
		/// cumulative values are measured from the start of rok. For example, 300 before rok and a
		/// fakt of 500 in March plot as 200. Outside year mode it returns 0.
		/// </summary>
		private decimal getDif(string sql)
		{
			decimal dif = 0;
			if (proUtvary)
			{
				foreach (DataRow dr in GlobalObj.dsSubdodavky.Tables[(int)GlobalObj.TableType.SD_Harmonogram].Select(sql + " and rok < " + rok, "rok, mesic"))
				{
					dif = dif + (decimal)dr["castka"];
				}
			}
			return dif;  
		}

		/// <summary>
		/// Extends the segment (x1,y1)-(x2,y2) linearly to the end date's x using integer
		/// arithmetic. For example, (100,200)-(150,150) with the end at x 250 gives 200 + 150 *
		/// (-50) / 50 = 50. A vertical segment returns y2.
		/// </summary>
		private int getMax(int x1, int y1, int x2, int y2)
		{
			int xMax = dateToPosition(dtDokonceni);
			if (x2 == x1) return y2;
			else return y1 + ((xMax - x1) * (y2 - y1) / (x2 - x1));
		}
		
		/// <summary>
		/// Interpolates the planned cumulative amount at dt between the nearest curve rows before
		/// and after it. The node start with 0 and the node end with cena serve as bounds. For
		/// example, rows of 100 on 1 January and 300 on 11 January give 200 on 6 January. A row
		/// exactly on dt is returned directly, and a dt outside the node's dates returns cena.
		/// </summary>
		private decimal getActualPlan(DateTime dt)
		{
			decimal retVal = 0;
			if (nodeData.Zahajeni < dt && nodeData.Dokonceni > dt)
			{
				DateTime dt1 = nodeData.Zahajeni;
				DateTime dt2 = nodeData.Dokonceni;
				decimal fak1 = 0;
				decimal fak2 = cena;
				foreach (DataRow row in kRows1)
				{
					if ((DateTime)row["datum"] < dt)
					{
						dt1 = (DateTime)row["datum"];
						fak1 = (decimal)row["fakt"] - dDif1;
					}
					if ((DateTime)row["datum"] > dt)
					{
						dt2 = (DateTime)row["datum"];
						fak2 = (decimal)row["fakt"] - dDif1;
						break;
					}
					else if ((DateTime)row["datum"] == dt)
						return (decimal)row["fakt"] - dDif1;
				}
				if (dt2 == dt1)
					retVal = fak2;
				else
					retVal = fak1 + ((fak2 - fak1) / (dt2 - dt1).Days * (dt - dt1).Days);
			}
			else
				retVal = cena;
			return retVal;
		}
		
		/// <summary>
		/// Takes cerpano from the first matching row of the actual table, minus dDif1, or 0 when
		/// the table or the rows are missing.
		/// </summary>
		private decimal getActual(string sql)
		{
			decimal retVal = 0;
			if (GlobalObj.dsCerpani != null && GlobalObj.dsCerpani.Tables.Count > 0)
			{
				DataRow[] drs = GlobalObj.dsCerpani.Tables[0].Select(sql);
				if (drs.Length > 0)
					retVal = (decimal)drs[0]["cerpano"] - dDif1;
			}
			return retVal;
		}

		private void prepareCanvas()
		{
			// Hides the control when there is nothing to scale against, no time span, or no
			// schedule data.
			if (cena <= 0 || dtZahajeni == dtDokonceni || GlobalObj.dsSubdodavky == null)
			{
				Visible = false;
				return;
			}
			// Minimum size: 90 px per month, and a height of 15 + 250 + 65 + 10 = 340, plus 80 for
			// the two extra footer lines of Celkem.
			int sW = marginLeft + (gridStepCount * minGridStep) + marginRight;
			int sH = marginTop + minGraphHeight + 65 + marginBottom;
			if (nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem)
				sH = sH + 80;
			if (Parent == null)
			{
				Width = sW;
				Height = sH;
				Visible = true;
				return;
			}
			int pW = Parent.Width;
			int pH = Parent.Height;
			// nastaveni velikosti podle pomrru zvetsenych objektu(moznost scrollovani)
			if (pW < sW || pH < sH)
			{
				// The control fills the parent where the parent is large enough. A dimension that
				// does not fit uses the minimum, and the other dimension leaves room for the
				// scroll bar width.
				if (pW < sW && pH < sH)
				{
					Width = sW;
					Height = sH;
				}
				else if (pW < sW)
				{
					Width = sW;
					if (pH - AspeClient.Tools.SdileneObjekty.SirkaScrollBoxu() < sH)
						Height = sH;
					else
						Height = pH - AspeClient.Tools.SdileneObjekty.SirkaScrollBoxu();
				}
				else
				{
					Height = sH;
					if (pW - AspeClient.Tools.SdileneObjekty.SirkaScrollBoxu() < sW)
						Width = sW;
					else
						Width = pW - AspeClient.Tools.SdileneObjekty.SirkaScrollBoxu();
				}
			}
			else
			{
				Width = pW;
				Height = pH;
			}
			Visible = true;
		}

		private void NactiKonfPopisky()
		{
			// The stored value lists booleans separated by commas, in enum name order. A missing
			// or unreadable entry defaults to true, so "true,false" shows the first type, hides
			// the second and shows all later ones.
			object konf = Tools.Konfigurace.VratKonfiguraci("VP_popisky");
			string[] types = Enum.GetNames(typeof(GlobalObj.TypPopisku));
			if (konf != null)
			{
				string[] popisky = konf.ToString().Split(',');
				for (int i = 0; i < types.Length; i++)
				{
					try { htPopisky.Add(types[i], Convert.ToBoolean(popisky[i])); }
					catch { htPopisky.Add(types[i], true); }
				}
			}
			else
			{
				for (int i = 0; i < types.Length; i++)
				{
					htPopisky.Add(types[i], true);
				}
			}
		}

		private void ZapisKonfPopisky()
		{
			string[] types = Enum.GetNames(typeof(GlobalObj.TypPopisku));
			for (int i = 0; i < types.Length; i++)
			{
				// Overwrites the name array in place with the flags, keeping the order that
				// NactiKonfPopisky reads back.
				types[i] = (bool)htPopisky[types[i]] ? "true" : "false";
			}
			Tools.Konfigurace.ZapisKonfiguraci("VP_popisky", string.Join(",", types), true);
		}

		private int VratPocetPopisku()
		{
			int p = 0;
			string[] stypes = Enum.GetNames(typeof(GlobalObj.TypPopisku));
			for (int i = 0; i < stypes.Length; i++)
			{
				if ((bool)htPopisky[stypes[i]])
					p++;
			}
			return p;
		}

		/// <summary>
		/// Each visible name before nazev raises the position by one, and each hidden name raises
		/// the starting value by one. With everything visible the positions are 1, 2, 3 and so on;
		/// drawDescription maps higher positions nearer the footer bottom.
		/// </summary>
		private int VratPoziciPopisku(string nazev)
		{
			string[] stypes = Enum.GetNames(typeof(GlobalObj.TypPopisku));
			int pocetT = stypes.Length + 1;
			int pocetP = VratPocetPopisku();
			int pp = 0;
			for (int i = 0; i < pocetT; i++)
			{
				if (nazev.Equals(stypes[i]))
				{
					return pocetT - pocetP + pp;
				}
				if ((bool)htPopisky[stypes[i]])
					pp++;
			}
			return -1;
		}

#endregion

#region EVENTS
		private void ucKVPCanvas_Paint(object sender, PaintEventArgs e)
		{
			// running is set by Init. Dates left at their defaults, or missing schedule data, skip
			// all drawing.
			if (running && nodeData != null && dtZahajeni > DateTime.MinValue && dtDokonceni < DateTime.MaxValue && GlobalObj.dsSubdodavky != null)
			{
				canvas = e.Graphics;
				// drawGrid must run first because it computes gridStep and graphHeight, which
				// every later step reads; the curves are drawn after the grid so they appear on
				// top of it.
				drawGrid();
				drawFooterValues();
				drawCurves();
				if (GlobalObj.zobrazovatCerpani)
					drawActualValues();
				drawDescription();
			}
		}

		private void ucKVPCanvas_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (alPoints == null) return;
			pMouse.X = e.X;
			pMouse.Y = e.Y;
			foreach (pointInfo pi in alPoints)
			{
				// The 4-pixel hit square matches graphPointRadius. The first matching point sets
				// the tooltip; with no match, all tooltips are removed.
				if (pMouse.X > pi.pos.X - 4 && pMouse.X < pi.pos.X + 4 && pMouse.Y > pi.pos.Y - 4 && pMouse.Y < pi.pos.Y + 4)
				{
					toolTip.SetToolTip(this, pi.datum + System.Environment.NewLine + pi.cena);
					return;
				}
			}
			toolTip.RemoveAll();
		}

		private void ucKVPCanvas_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (nodeData != null && nodeData.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Celkem)
			{
				// The hit area is the label column from pPopisky to marginLeft, over the height of
				// the visible footer lines.
				if (e.X > pPopisky.X && e.X < marginLeft && e.Y > pPopisky.Y && e.Y < pPopisky.Y + (VratPocetPopisku() * footerValuesHeight))
				{
					AspeClient.modulVyrobniPlan.Ostatni.frmPopisky frmP = new AspeClient.modulVyrobniPlan.Ostatni.frmPopisky(htPopisky);
					if (frmP.ShowDialog() == DialogResult.OK)
					{
						frmP.VratNastaveni(ref htPopisky);
						ZapisKonfPopisky();
						// initData runs again so that footerHeight follows the new number of
						// visible lines before the repaint.
						initData();
						Refresh();
					}
				}
			}
		}
#endregion

	}
}
