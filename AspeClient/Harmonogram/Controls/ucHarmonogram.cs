/*
 * Declares the drag state used by the chart control, and the delegate that maps a row and a date
 * range to a drawing rectangle, which items call while drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient;
using AspeClient.Harmonogram.Definice;
using AspeClient.Harmonogram.Helper;
using AspeClient.Tools;
using AspeSdilene.Enums;

namespace AspeClient.Harmonogram.Controls
{
	#region Struct DragStruct
	internal struct DragStruct
	{
		public DateTime mouseStartDate;
		public DateTime mouseStartDateNext;
		public int mouseStartLine;
		public DateTime begin;
		public DateTime end;
		public DateTime maxEnd;
		public DateTime minBegin;
	}
	#endregion
}

namespace AspeClient.Harmonogram.Definice
{
	public delegate RectangleF VypocetSouradnic (int radek, DateTime zahajeni, DateTime dokonceni);
}
