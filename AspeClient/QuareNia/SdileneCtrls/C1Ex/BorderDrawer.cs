using System.Drawing;

namespace QuareNia.SdileneCtrls.C1Ex
{
    /// <summary>
    /// Šířka a barva rámečku editačních prvků C1Ex (výchozí 1 bod, barva 0xCDCDCD).
    /// </summary>
    public class BorderDrawer
    {
        public int BorderWidth { get; set; } = 1;

        public Color BorderColor { get; set; } = Color.FromArgb(0xCD, 0xCD, 0xCD);
    }
}
