using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani
{
    /// <summary>
    /// Sloupec seznamu čerpání s pruhem průběhu: hodnota buňky je procento vyčerpaného množství (int, 0–100 a více),
    /// -1 nebo prázdná buňka pruh nekreslí. Napsáno podle SynchroSeznamProStromCerpani (sloupec "progress").
    /// </summary>
    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn() : base(new DataGridViewProgressCell())
        {
            ReadOnly = true;
        }
    }

    /// <summary>
    /// Buňka s pruhem průběhu a textem procent
    /// </summary>
    public class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(int); }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // pozadí a okraj jako u textové buňky, bez textu
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle,
                paintParts & ~DataGridViewPaintParts.ContentForeground);
            if (!(value is int) || (int)value < 0) return;

            int procento = (int)value;
            Rectangle pruh = new Rectangle(cellBounds.X + 2, cellBounds.Y + 3, cellBounds.Width - 6, cellBounds.Height - 8);
            if (pruh.Width <= 0 || pruh.Height <= 0) return;
            int delka = (int)(pruh.Width * Math.Min(procento, 100) / 100.0);
            using (Brush vypln = new SolidBrush(procento > 100 ? Color.IndianRed : Color.MediumSeaGreen))
                graphics.FillRectangle(vypln, pruh.X, pruh.Y, delka, pruh.Height);
            graphics.DrawRectangle(Pens.Gray, pruh);
            TextRenderer.DrawText(graphics, procento + " %", cellStyle.Font, pruh, cellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
